/*
 * Holds a text file's contents and shows them in a read-only, scrollable TextBox that is built on
 * first access to ViewItem. Equality compares the owner plugin and the full path, ignoring case,
 * so two items opened from the same file by the same plugin are equal.
 */
using System;
using System.IO;
using System.Windows.Controls;
using BaseReaderPluginInterfaces;

namespace TextReader
{
    public class TextReaderItem : IBaseReaderItem
    {
        private string m_Text;
        private TextBox m_ViewItem;

        public TextReaderItem(string _Text)
        {
            this.m_Text = _Text;
        }

        public string FilePath { get; set; }

        public IBaseReaderPlugin Owner { get; set; }

        public object ViewItem
        {
            get
            {
                // The control is built once and then reused, so every read returns the same
                // TextBox.
                if (this.m_ViewItem == null)
                {
                    this.m_ViewItem = new TextBox()
                    {
                        Text = this.m_Text,
                        IsReadOnly = true,
                        HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                        VerticalScrollBarVisibility = ScrollBarVisibility.Auto
                    };
                }

                return this.m_ViewItem;
            }
        }

        public override bool Equals(object _Other)
        {
            TextReaderItem other = _Other as TextReaderItem;

            // Path.GetFullPath resolves relative paths against the current directory, so "doc.txt"
            // and its absolute form compare equal; it throws if either FilePath is null.
            return other != null && other.Owner == this.Owner && string.Equals(Path.GetFullPath(other.FilePath), Path.GetFullPath(this.FilePath), StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Hashes only the full path with the same case-insensitive comparer that Equals uses,
            // so equal items get the same hash.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Path.GetFullPath(this.FilePath));
        }

        public void Dispose()
        {
        }
    }
}
