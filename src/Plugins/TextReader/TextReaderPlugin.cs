/*
 * Plugin that accepts paths ending in ".txt" in any letter case and opens each one by reading its
 * whole contents into a TextReaderItem; it does nothing on close and select notifications.
 */
using System;
using System.IO;
using BaseReaderPluginInterfaces;

namespace TextReader
{
    /// <summary>
    /// Example plugin: reads .txt files as plain text.
    /// </summary>
    public class TextReaderPlugin : IBaseReaderPlugin
    {
        public string Name
        {
            get
            {
                return "Text reader";
            }
        }

        public bool IsExtensionSupported(string _FilePath)
        {
            return string.Equals(Path.GetExtension(_FilePath), ".txt", StringComparison.OrdinalIgnoreCase);
        }

        public IBaseReaderItem OpenFile(string _FilePath)
        {
            // The item's FilePath and Owner are not set here, and exceptions from File.ReadAllText
            // reach the caller.
            return new TextReaderItem(File.ReadAllText(_FilePath));
        }

        public void OnFileClosed(IBaseReaderItem _Item)
        {
        }

        public void OnFileSelected(IBaseReaderItem _Item)
        {
        }
    }
}
