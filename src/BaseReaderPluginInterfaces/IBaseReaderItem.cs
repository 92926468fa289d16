/*
 * Describes one opened file: its path, the plugin that owns it, and the object shown for it.
 */
using System;

namespace BaseReaderPluginInterfaces
{
    public interface IBaseReaderItem : IDisposable
    {
        string FilePath { get; set; }

        IBaseReaderPlugin Owner { get; set; }

        object ViewItem { get; }
    }
}
