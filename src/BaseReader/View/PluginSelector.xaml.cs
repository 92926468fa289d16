/*
 * Modal dialog that lists plugins with a checkbox each and returns the ones left checked. The
 * static ShowDialog builds the window, wraps each plugin in a SelectablePlugin, shows it modally
 * and reads Validated once it closes. OK sets Validated before closing, while Cancel or closing
 * the window leaves it false and hands back the original list. Properties raise PropertyChanged so
 * the window's bindings refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using BaseReaderPluginInterfaces;

namespace BaseReader.View
{
    /// <summary>
    /// Interaction logic for PluginSelector.xaml
    /// </summary>
    public partial class PluginSelector : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Row model pairing a plugin with its checked state; new rows start selected.
        /// </summary>
        public class SelectablePlugin : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;

            private void NotifyChange(string _PropertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
                }
            }

            public IBaseReaderPlugin Plugin
            {
                get
                {
                    return this.m_Plugin;
                }

                set
                {
                    this.m_Plugin = value;
                    this.NotifyChange("Plugin");
                }
            }
            private IBaseReaderPlugin m_Plugin;

            public bool IsSelected
            {
                get
                {
                    return this.m_IsSelected;
                }

                set
                {
                    this.m_IsSelected = value;
                    this.NotifyChange("IsSelected");
                }
            }

            private bool m_IsSelected = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChange(string _PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        /// <summary>
        /// Plain auto-property that raises no change notice, so Initialize announces it after
        /// filling. It stays null until Initialize runs, and reading SelectedPluginCount before
        /// then would throw.
        /// </summary>
        public List<SelectablePlugin> ObservablePlugins { get; set; }

        public bool AllowSelection
        {
            get
            {
                return this.m_AllowSelection;
            }

            set
            {
                this.m_AllowSelection = value;
                this.NotifyChange("AllowSelection");
            }
        }
        private bool m_AllowSelection;

        public bool Validated
        {
            get
            {
                return this.m_Validated;
            }

            set
            {
                this.m_Validated = value;
                this.NotifyChange("Validated");
            }
        }
        private bool m_Validated;

        public string Description
        {
            get
            {
                return this.m_Description;
            }
            set
            {
                this.m_Description = value;
                this.NotifyChange("Description");
            }
        }

        /// <summary>
        /// Computed from the rows, so it has no setter to notify; the checkbox handlers raise its
        /// change instead.
        /// </summary>
        public int SelectedPluginCount
        {
            get
            {
                return ObservablePlugins.Count(p => p.IsSelected == true);
            }
        }

        private string m_Description = "Plugin List";

        public PluginSelector()
        {
        	this.InitializeComponent();
        }

        /// <summary>
        /// Returns a new list of the checked plugins after OK, possibly empty, or the same
        /// _PluginList instance otherwise. A null or empty caption keeps the window's default
        /// title.
        /// </summary>
        public static List<IBaseReaderPlugin> ShowDialog(Window _Owner, List<IBaseReaderPlugin> _PluginList, string _Description, string _Caption = null, bool _AllowSelection = true)
        {
            PluginSelector selector = new PluginSelector();
            selector.Initialize(_PluginList);
            selector.AllowSelection = _AllowSelection;
            selector.Description = _Description;

            if (_Caption != null && _Caption != string.Empty)
            {
                selector.Title = _Caption;
            }

            if (_Owner != null)
            {
                selector.Owner = _Owner;
                selector.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            // With no arguments this resolves to Window.ShowDialog, which blocks until the window
            // closes.
            selector.ShowDialog();

            if (selector.Validated == true)
            {
                // Keeps the order of _PluginList, since the rows were built in that order.
                return selector.ObservablePlugins.FindAll(s => s.IsSelected == true).Select(s => s.Plugin).ToList();
            }
            else
            {
                // Cancel is treated as accepting every plugin rather than none.
                return _PluginList;
            }
        }

        private void Initialize(List<IBaseReaderPlugin> _PluginList)
        {
            this.ObservablePlugins = new List<SelectablePlugin>();

            foreach (IBaseReaderPlugin plugin in _PluginList)
            {
                this.ObservablePlugins.Add(new SelectablePlugin() { Plugin = plugin, IsSelected = true });
            }

            this.NotifyChange("ObservablePlugins");
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Must be set before Close, because the static ShowDialog reads it only after the
            // modal loop ends.
            this.Validated = true;

            this.Close();
        }

        /// <summary>
        /// Checked and Unchecked both signal SelectedPluginCount so bindings to it re-read the
        /// count.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            this.NotifyChange("SelectedPluginCount");
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            this.NotifyChange("SelectedPluginCount");
        }
    }
}
