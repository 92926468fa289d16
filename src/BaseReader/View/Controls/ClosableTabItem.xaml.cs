/*
 * Tab item with a title, a modified flag and a close request raised from its close button or a
 * middle-click on its header. A close first raises OnClosing, which may cancel, and only then
 * Close, which the owner handles to act on the tab.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BaseReader.View.Controls
{
    /// <summary>
    /// Interaction logic for ClosableTabItem.xaml
    /// </summary>
    public partial class ClosableTabItem : TabItem
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(ClosableTabItem));

        public string Title
        {
            get
            {
                return GetValue(ClosableTabItem.TitleProperty) as string;
            }
            set
            {
                SetValue(ClosableTabItem.TitleProperty, value);
            }
        }

        public static readonly DependencyProperty IsModifiedProperty = DependencyProperty.Register("IsModified", typeof(bool), typeof(ClosableTabItem));

        public bool IsModified
        {
            get
            {
                return (bool)GetValue(ClosableTabItem.IsModifiedProperty);
            }
            set
            {
                SetValue(ClosableTabItem.IsModifiedProperty, value);
            }
        }

        /// <summary>
        /// Close is raised only when at least one OnClosing handler is attached and none sets
        /// Cancel.
        /// </summary>
        public event CancelEventHandler OnClosing;

        public event Action<ClosableTabItem> Close;

        /// <summary>
        /// Header element that received the last middle-button press; cleared on every preview
        /// mouse-up.
        /// </summary>
        private object m_WheelDownSender;

        /// <summary>
        /// True from any mouse press on the header until the next preview mouse-up on it.
        /// </summary>
        public bool HeaderGrabbed
        {
            get
            {
                return this.m_HeaderGrabbed;
            }
            set
            {
                this.m_HeaderGrabbed = value;
            }
        }
        private bool m_HeaderGrabbed = false;

        public ClosableTabItem()
        {
            this.Title = string.Empty;
            this.IsModified = false;

        	this.InitializeComponent();
        }

        private void TryClose()
        {
            if (this.OnClosing != null)
            {
                // Cancel starts false; any handler may set it to keep the tab open.
                CancelEventArgs e = new CancelEventArgs(false);
                this.OnClosing(this, e);

                if (e.Cancel == false && this.Close != null)
                {
                    this.Close(this);
                }
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.TryClose();
        }

        private void HeaderGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a middle press is recorded and marked handled; other presses are left unhandled
            // but still set HeaderGrabbed.
            if (e.ChangedButton == MouseButton.Middle)
            {
                this.m_WheelDownSender = sender;
                e.Handled = true;
            }

            this.HeaderGrabbed = true;
        }

        private void HeaderGrid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Closes only when the release comes from the same element that got the middle press.
            if (this.m_WheelDownSender == sender)
            {
                this.TryClose();
            }

            this.m_WheelDownSender = null;
            this.HeaderGrabbed = false;
        }
    }
}
