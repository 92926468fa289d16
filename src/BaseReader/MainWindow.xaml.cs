/*
 * Hosts the main window of a document reader that opens files through plugins and shows each
 * opened document in a closable tab. Paths from the command line, the open dialog, the history
 * menu, drag-and-drop and the previous session all pass through OpenFiles, which asks the plugin
 * manager for reader items and then builds or reselects tabs for them. The list m_OpenedReaders,
 * each tab's DataContext and the persisted settings (history, opened files, window size) are kept
 * in step as documents open and close. Tabs can also be reordered by dragging one header onto
 * another, which swaps their positions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace BaseReader
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Public members
        /// <summary>
        /// Raised through NotifyChange so that bindings to StatusDescription refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;   // Class data update notification  
        /// <summary>
        /// Text about the last action shown to the user; every assignment raises PropertyChanged,
        /// even when the text is unchanged.
        /// </summary>
        public string StatusDescription
        {
            get { return m_StatusDescription; }
            set { m_StatusDescription = value; NotifyChange("StatusDescription"); }
        }
        #endregion


        #region Private members
        /// <summary>
        /// Reader items that currently have a tab, in the order they were opened; used with Equals
        /// to detect a document that is already open, and saved as the session's file list on
        /// close.
        /// </summary>
        private List<BaseReaderPluginInterfaces.IBaseReaderItem> m_OpenedReaders = new List<BaseReaderPluginInterfaces.IBaseReaderItem>();
        private string m_StatusDescription = String.Empty;
        /// <summary>
        /// Tab currently shifted right as the drop target during a tab drag; null when no tab is
        /// highlighted.
        /// </summary>
        private TabItem m_lastTabItemTarget;
        #endregion


        #region Constructor
        public MainWindow()
        {
            // The settings collections are created before anything reads them, because
            // UpdateHistory and AddNewHistory index into HISTORY_ENTRIES without null checks.
            if (Properties.Settings.Default.HISTORY_ENTRIES == null) Properties.Settings.Default.HISTORY_ENTRIES = new System.Collections.Specialized.StringCollection();
            if (Properties.Settings.Default.OPENED_FILES == null) Properties.Settings.Default.OPENED_FILES = new System.Collections.Specialized.StringCollection();

            // Must run before UpdateHistory and OpenFiles, which use FileMenuItem and
            // MainTabControl defined in the XAML.
            InitializeComponent();
            Width = Properties.Settings.Default.MAINWINDOW_WIDTH;
            Height = Properties.Settings.Default.MAINWINDOW_HEIGHT;
            UpdateHistory();
            // Files from the previous session are reopened first, then whatever string array is
            // stored under "Args", so a tab opened from the arguments ends up selected.
            RestoreOpenedFiles();
            OpenFiles(Application.Current.Properties["Args"] as string[]);

            // For example, 3 plugins gives "3 plugins loaded" and 1 gives "1 plugin loaded".
            StatusDescription = String.Format("{0} plugin{1} loaded", Managers.PluginManager.Plugins.Count, Managers.PluginManager.Plugins.Count > 1 ? "s" : "");
        }
        #endregion


        #region Private methods
        private void NotifyChange(string _PropertyName) { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName)); }

        /// <summary>
        /// For each file, the plugin manager picks the matching plugins, the user chooses among
        /// them when more than one matches, and the chosen plugins open the file. Error messages
        /// from all files are joined into _Errors, one per line; an empty string means no plugin
        /// reported an error. With _SkipMissingFiles set, paths that do not exist are dropped
        /// silently before any plugin sees them.
        /// </summary>
        private List<BaseReaderPluginInterfaces.IBaseReaderItem> GetReaderItems(string[] _Files, out string _Errors, bool _SkipMissingFiles)
        {
            _Errors = String.Empty;

            List<BaseReaderPluginInterfaces.IBaseReaderItem> result = new List<BaseReaderPluginInterfaces.IBaseReaderItem>();
            foreach (string filePath in _Files)
            {
                if (_SkipMissingFiles && !File.Exists(filePath)) continue;


                List<BaseReaderPluginInterfaces.IBaseReaderPlugin> matchPlugins = Managers.PluginManager.MatchPlugins(filePath);
                if (matchPlugins.Count > 1)
                {
                    List<BaseReaderPluginInterfaces.IBaseReaderPlugin> selectedPlugins = View.PluginSelector.ShowDialog(this,
                                                                                                                        matchPlugins,
                                                                                                                        String.Format("There is {0} plugins able to read the file \"{1}\".\r\nChoose plugin(s) that will open it:", matchPlugins.Count, Path.GetFileName(filePath)),
                                                                                                                        "Available plugins",
                                                                                                                        true);
                    // A null result, or the very same list instance handed back, counts as no
                    // choice: the file is skipped without an error message. Otherwise only the
                    // selected plugins open it.
                    if (selectedPlugins == matchPlugins || selectedPlugins == null) continue;

                    matchPlugins = selectedPlugins;
                }

                List<string> pluginsErrors;
                List<BaseReaderPluginInterfaces.IBaseReaderItem> opened = Managers.PluginManager.OpenFile(filePath,
                                                                                                            out pluginsErrors,
                                                                                                            matchPlugins);

                // One file may yield several items, one per plugin that opened it, and each gets
                // its own tab later.
                if (opened != null && opened.Count > 0) result.AddRange(opened);
                foreach (string error in pluginsErrors) _Errors += error + "\r\n";
            }

            return result;
        }

        /// <summary>
        /// Adds one tab per new reader item and returns the tab index to select. That index belongs
        /// to the last item processed: either its newly appended tab or the existing tab of an
        /// equal open item. It is -1 when the list is empty or no tab was found. For example, with
        /// two tabs open, opening [x, y] where y is already in tab 0 gives x index 2, then returns
        /// 0.
        /// </summary>
        private int GenerateReaderControls(List<BaseReaderPluginInterfaces.IBaseReaderItem> _ReaderItems)
        {
            int result = -1;

            foreach (BaseReaderPluginInterfaces.IBaseReaderItem elem in _ReaderItems)
            {
                // Every item is recorded in history, including ones already open, so reopening a
                // file moves it to the most recent entry.
                AddNewHistory(elem.FilePath);


                // Duplicate detection relies on the item's Equals; an equal item is not added
                // again, and its existing tab is reused.
                BaseReaderPluginInterfaces.IBaseReaderItem resultItem = m_OpenedReaders.Find(o => o.Equals(elem));
                if (resultItem == null)
                {
                    m_OpenedReaders.Add(elem);

                    View.Controls.ClosableTabItem item = new View.Controls.ClosableTabItem()
                    {
                        Title = System.IO.Path.GetFileName(elem.FilePath),
                        Content = elem.ViewItem,
                        DataContext = elem
                    };

                    // The closing handler can cancel the close for modified documents; Close does
                    // the actual removal and cleanup.
                    item.OnClosing += new System.ComponentModel.CancelEventHandler(PreviewTabItem_Closing);
                    item.Close += new Action<View.Controls.ClosableTabItem>(TabItem_Close);

                    MainTabControl.Items.Add(item);
                    result = MainTabControl.Items.Count - 1;
                }
                else
                {
                    int res = FindReaderIndexInTab(resultItem);
                    // If the equal item's tab cannot be found, the previous result is kept.
                    result = res == -1 ? result : res;
                }
            }


            if (_ReaderItems.Count > 0)
            {
                // The menu is rebuilt once, after all the AddNewHistory calls, rather than once
                // per item.
                UpdateHistory();
                // The count includes items that were already open; for example, reopening one open
                // file reports "1 document opened".
                StatusDescription = String.Format("{0} document{1} opened", _ReaderItems.Count, _ReaderItems.Count > 1 ? "s" : "");
            }
            else
            {
                StatusDescription = "No document opened";
            }

            return result;
        }

        /// <summary>
        /// Single entry point for opening paths: the tabs are created first, then all errors are
        /// shown together in one warning box, then the returned tab is selected.
        /// </summary>
        private void OpenFiles(string[] _Files, bool _SkipMissingFiles = false)
        {
            string errors;
            List<BaseReaderPluginInterfaces.IBaseReaderItem> readerItems = GetReaderItems(_Files, out errors, _SkipMissingFiles);
            int index = GenerateReaderControls(readerItems);

            if (!String.IsNullOrEmpty(errors)) MessageBox.Show(this, errors, "Unable to load the following file(s):", MessageBoxButton.OK, MessageBoxImage.Warning);
            if (index != -1) MainTabControl.SelectedIndex = index;
        }

        /// <summary>
        /// Finds the tab whose DataContext equals the item, using the item's Equals; returns -1
        /// when the item is null or no tab matches.
        /// </summary>
        private int FindReaderIndexInTab(BaseReaderPluginInterfaces.IBaseReaderItem _ItemToFind)
        {
            if (_ItemToFind != null)
            {
                foreach (TabItem item in MainTabControl.Items)
                {
                    if (item != null && item.DataContext != null && item.DataContext is BaseReaderPluginInterfaces.IBaseReaderItem && (item.DataContext as BaseReaderPluginInterfaces.IBaseReaderItem).Equals(_ItemToFind))
                    {
                        return MainTabControl.Items.IndexOf(item);
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected tab holds no reader item; the menu
        /// handlers then do nothing.
        /// </summary>
        private BaseReaderPluginInterfaces.IBaseReaderItem GetSelectedReaderItem()
        {
            View.Controls.ClosableTabItem item = MainTabControl.SelectedItem as View.Controls.ClosableTabItem;
            return item != null ? item.DataContext as BaseReaderPluginInterfaces.IBaseReaderItem : null;
        }

        /// <summary>
        /// Undoes the drop-target highlight set in TabItem_DragOver and forgets that tab.
        /// </summary>
        private void RestoreTabItem()
        {
            if (m_lastTabItemTarget != null)
            {
                m_lastTabItemTarget.Margin = new Thickness(0, 0, 0, 0);
                m_lastTabItemTarget = null;
            }
        }

        /// <summary>
        /// Missing files are not skipped here, so a file deleted since the last session still
        /// reaches the plugin manager, and any error it reports is shown.
        /// </summary>
        private void RestoreOpenedFiles()
        {
            if (Properties.Settings.Default.OPENED_FILES != null && Properties.Settings.Default.OPENED_FILES.Count > 0)
            {
                string[] files_paths = new string[Properties.Settings.Default.OPENED_FILES.Count];
                Properties.Settings.Default.OPENED_FILES.CopyTo(files_paths, 0);
                OpenFiles(files_paths, false);
            }
        }

        /// <summary>
        /// Rebuilds the history entries of the File menu: every item tagged "History" is removed,
        /// then one item per saved entry is inserted just after HistorySeparator. Each insert goes
        /// to the same position, so later entries end up higher. With entries [a, b, c] the menu
        /// reads "1: c", "2: b", "3: a", newest first. Nothing is inserted when the separator is
        /// absent.
        /// </summary>
        private void UpdateHistory()
        {
            int index = FileMenuItem.Items.IndexOf(HistorySeparator);

            for (int i = 0; i < FileMenuItem.Items.Count; i++)
            {
                MenuItem mi = FileMenuItem.Items[i] as MenuItem;
                if (mi != null && mi.Tag is String && mi.Tag as String == "History")
                {
                    FileMenuItem.Items.RemoveAt(i);
                    // Steps back after RemoveAt so the item that slid into position i is not
                    // skipped.
                    i--;
                }
            }

            if (index != -1)
            {
                for (int i = 0; i < Properties.Settings.Default.HISTORY_ENTRIES.Count; i++)
                {
                    int count = Properties.Settings.Default.HISTORY_ENTRIES.Count - i;
                    MenuItem item = new MenuItem()
                    {
                        Header = String.Format("{0}: {1}", count, System.IO.Path.GetFileName(Properties.Settings.Default.HISTORY_ENTRIES[i])),
                        Tag = "History",
                        ToolTip = Properties.Settings.Default.HISTORY_ENTRIES[i],
                        DataContext = Properties.Settings.Default.HISTORY_ENTRIES[i]
                    };
                    item.Click += new RoutedEventHandler(MenuItem_HistoryOpen_Click);
                    FileMenuItem.Items.Insert(index + 1, item);
                }
            }
        }

        /// <summary>
        /// Moves or appends a path to the end of the saved history, which holds entries oldest
        /// first, and saves the settings at once.
        /// </summary>
        private void AddNewHistory(string _NewEntry)
        {
            FileInfo newEntryInfo = new FileInfo(_NewEntry);
            for (int i = 0; i < Properties.Settings.Default.HISTORY_ENTRIES.Count; i++)
            {
                FileInfo info = new FileInfo(Properties.Settings.Default.HISTORY_ENTRIES[i]);
                // Paths are compared as full paths ignoring case, so two spellings of the same
                // file leave a single entry.
                if (info.FullName.Equals(newEntryInfo.FullName, System.StringComparison.OrdinalIgnoreCase))
                {
                    Properties.Settings.Default.HISTORY_ENTRIES.RemoveAt(i);
                    break;
                }
            }


            // The oldest entries are dropped from the front until there is room for one more; for
            // example, with a maximum of 5 and 5 entries, one is removed before the append.
            while (Properties.Settings.Default.HISTORY_ENTRIES.Count >= Properties.Settings.Default.HISTORY_MAX_ENTRIES)
            {
                Properties.Settings.Default.HISTORY_ENTRIES.RemoveAt(0);
            }

            Properties.Settings.Default.HISTORY_ENTRIES.Add(_NewEntry);
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Ends any tab drag: clears every tab's HeaderGrabbed flag and the drop-target highlight.
        /// </summary>
        private void RestoreDnDState()
        {
            foreach (View.Controls.ClosableTabItem tabItem in MainTabControl.Items) tabItem.HeaderGrabbed = false;
            RestoreTabItem();
        }

        /// <summary>
        /// Calls the given interface method by reflection on every non-null plugin, with the item
        /// as its only argument. A null method, which GetMethod returns when no method of that name
        /// exists, makes this do nothing.
        /// </summary>
        private void BroadcastToPlugins(System.Reflection.MethodInfo _Broadcaster, BaseReaderPluginInterfaces.IBaseReaderItem _Item)
        {
            if (_Broadcaster == null) return;

            foreach (BaseReaderPluginInterfaces.IBaseReaderPlugin plugin in Managers.PluginManager.Plugins)
                if (plugin != null)
                    _Broadcaster.Invoke(plugin, new object[] { _Item });
        }
        #endregion




        #region Event handlers
        private void MenuItem_Open_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "All Supported File |*.*";
            dialog.Multiselect = true;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;

            bool? result = dialog.ShowDialog();
            if (result == true) OpenFiles(dialog.FileNames);
        }

        private void MenuItem_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MenuItem_FileInfo_Click(object sender, RoutedEventArgs e)
        {
            BaseReaderPluginInterfaces.IBaseReaderItem readerItem = GetSelectedReaderItem();
            if (readerItem != null)
            {
                FileInfo info = new FileInfo(readerItem.FilePath);
                MessageBox.Show(this,
                                String.Format("Path: {0}\r\nSize: {1} bytes\r\nCreated: {2}\r\nLast modified: {3}", info.FullName, info.Length, info.CreationTime, info.LastWriteTime),
                                "File info",
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// History menu items carry their full path in DataContext, set by UpdateHistory.
        /// </summary>
        private void MenuItem_HistoryOpen_Click(object sender, RoutedEventArgs e)
        {
            MenuItem originalSender = sender as MenuItem;
            if (originalSender != null && originalSender.DataContext is String)
            {
                string filePath = originalSender.DataContext as String;
                OpenFiles(new string[] { filePath });
            }
        }

        /// <summary>
        /// Lets the user cancel closing a tab whose document is marked modified; unmodified tabs
        /// close without asking.
        /// </summary>
        private void PreviewTabItem_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (sender is View.Controls.ClosableTabItem)
            {
                View.Controls.ClosableTabItem item = sender as View.Controls.ClosableTabItem;
                if (item.IsModified &&
                    MessageBox.Show(this,
                                    String.Format("The document \"{0}\" have modification.\r\nDo you really want to close this document?", item.Title),
                                    "Closing modified document",
                                    MessageBoxButton.OKCancel,
                                    MessageBoxImage.Question) == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Closes a tab only if it still belongs to MainTabControl, so a repeated or stray Close
        /// does nothing. The order matters: the tab is removed, plugins get OnFileClosed while the
        /// item is still undisposed, then the item is disposed and dropped from m_OpenedReaders so
        /// it is not saved as an open file.
        /// </summary>
        private void TabItem_Close(View.Controls.ClosableTabItem _Sender)
        {
            bool sentByTabItem = false;
            foreach (View.Controls.ClosableTabItem tabItem in MainTabControl.Items)
            {
                if (tabItem == _Sender)
                {
                    sentByTabItem = true;
                    break;
                }
            }


            if (sentByTabItem)
            {
                MainTabControl.Items.Remove(_Sender);
                if (_Sender.DataContext is BaseReaderPluginInterfaces.IBaseReaderItem)
                {
                    BaseReaderPluginInterfaces.IBaseReaderItem closedReaderItem = _Sender.DataContext as BaseReaderPluginInterfaces.IBaseReaderItem;

                    BroadcastToPlugins(typeof(BaseReaderPluginInterfaces.IBaseReaderPlugin).GetMethod("OnFileClosed"), closedReaderItem);

                    closedReaderItem.Dispose();
                    m_OpenedReaders.Remove(closedReaderItem);
                }
            }
        }

        private void MenuItem_OpenContainingFolder_Click(object sender, RoutedEventArgs e)
        {
            BaseReaderPluginInterfaces.IBaseReaderItem readerItem = GetSelectedReaderItem();
            if (readerItem != null)
            {
                Tools.ToolIO.OpenDirectoryAndSelectFile(readerItem.FilePath);
            }
        }

        /// <summary>
        /// Saves the paths of the documents still open, in the order they were opened rather than
        /// the current tab order, along with the window size; RestoreOpenedFiles and the
        /// constructor read these on the next start.
        /// </summary>
        private void Window_Closed(object sender, System.EventArgs e)
        {
            Properties.Settings.Default.OPENED_FILES.Clear();
            foreach (BaseReaderPluginInterfaces.IBaseReaderItem elem in m_OpenedReaders)
            {
                Properties.Settings.Default.OPENED_FILES.Add(elem.FilePath);
            }


            Properties.Settings.Default.MAINWINDOW_WIDTH = this.Width;
            Properties.Settings.Default.MAINWINDOW_HEIGHT = this.Height;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// At window level only file drops are accepted; other data, such as a dragged tab, is
        /// refused unless a tab handler marks the event handled.
        /// </summary>
        private void Window_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effects = DragDropEffects.Copy;
            else e.Effects = DragDropEffects.None;
        }

        private void Window_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.Copy;
                string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
                OpenFiles(files);
            }
            else e.Effects = DragDropEffects.None;

            // Any drop on the window also ends a tab drag.
            RestoreDnDState();
        }

        /// <summary>
        /// Starts a drag, with the tab itself as the data, once its header is grabbed and the left
        /// button is held; DoDragDrop blocks until the drop or the cancel.
        /// </summary>
        private void TabItem_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            View.Controls.ClosableTabItem tabItem = null;
            DependencyObject objectItem = e.Source as DependencyObject;
            if (objectItem != null) tabItem = BaseReaderPluginInterfaces.ControlsInfo.TryFindParent<View.Controls.ClosableTabItem>(objectItem);


            if (tabItem != null && tabItem.HeaderGrabbed && System.Windows.Input.Mouse.PrimaryDevice.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragDrop.DoDragDrop(tabItem, tabItem, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Highlights the tab under the pointer as the drop target, by shifting it 4 pixels right,
        /// when a different tab is dragged over it; in any other case the highlight is cleared.
        /// </summary>
        private void TabItem_DragOver(object sender, DragEventArgs e)
        {
            View.Controls.ClosableTabItem currentTabItem = null;
            View.Controls.ClosableTabItem tabItem = e.Data.GetData(typeof(View.Controls.ClosableTabItem)) as View.Controls.ClosableTabItem;


            DependencyObject objectItem = e.Source as DependencyObject;
            if (objectItem != null) currentTabItem = BaseReaderPluginInterfaces.ControlsInfo.TryFindParent<View.Controls.ClosableTabItem>(objectItem);



            if (currentTabItem != tabItem && tabItem != null && currentTabItem != null)
            {
                // Only one tab stays highlighted: the previous target is reset before the new one
                // is shifted.
                if (m_lastTabItemTarget != currentTabItem) RestoreTabItem();

                currentTabItem.Margin = new Thickness(4, 0, 0, 0);
                m_lastTabItemTarget = currentTabItem;
                e.Handled = true; // Window_DragOver would refuse the tab, and no Drop would follow
            }
            else RestoreTabItem();

        }

        /// <summary>
        /// Swaps the dragged tab with the tab it is dropped on. Both indices are read before any
        /// change, and the moves rely on that. For example, with [A, B, C, D] and A dropped on C
        /// (indices 0 and 2), removing A and inserting it at 2 gives [B, C, A, D]; removing C and
        /// inserting it at 0 then gives [C, B, A, D].
        /// </summary>
        private void TabItem_Drop(object sender, DragEventArgs e)
        {
            View.Controls.ClosableTabItem currentTabItem = null;
            View.Controls.ClosableTabItem tabItem = e.Data.GetData(typeof(View.Controls.ClosableTabItem)) as View.Controls.ClosableTabItem;

            DependencyObject objectItem = e.Source as DependencyObject;
            if (objectItem != null) currentTabItem = BaseReaderPluginInterfaces.ControlsInfo.TryFindParent<View.Controls.ClosableTabItem>(objectItem);




            if (currentTabItem != tabItem && tabItem != null && currentTabItem != null)
            {
                tabItem.HeaderGrabbed = false;
                currentTabItem.HeaderGrabbed = false;


                TabControl tabControl = currentTabItem.Parent as TabControl;
                int sourceIndex = tabControl.Items.IndexOf(tabItem);
                int currentIndex = tabControl.Items.IndexOf(currentTabItem);

                tabControl.Items.Remove(tabItem);
                tabControl.Items.Insert(currentIndex, tabItem);
                tabControl.Items.Remove(currentTabItem);
                tabControl.Items.Insert(sourceIndex, currentTabItem);
            }


            RestoreTabItem();
        }

        /// <summary>
        /// Releasing the left button anywhere cancels a pending header grab, so a later mouse move
        /// does not start a drag.
        /// </summary>
        private void Window_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (System.Windows.Input.Mouse.PrimaryDevice.LeftButton != System.Windows.Input.MouseButtonState.Pressed) RestoreDnDState();
        }

        private void MainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors inside the tab content; the Source check
            // keeps those events from reaching plugins as tab switches.
            if (sender == MainTabControl && e.Source == MainTabControl && MainTabControl.SelectedItem is FrameworkElement)
            {
                FrameworkElement item = MainTabControl.SelectedItem as FrameworkElement;
                if (item.DataContext is BaseReaderPluginInterfaces.IBaseReaderItem)
                {
                    BaseReaderPluginInterfaces.IBaseReaderItem selectedReaderItem = item.DataContext as BaseReaderPluginInterfaces.IBaseReaderItem;
                    BroadcastToPlugins(typeof(BaseReaderPluginInterfaces.IBaseReaderPlugin).GetMethod("OnFileSelected"), selectedReaderItem);
                }
            }
        }
        #endregion
    }
}
