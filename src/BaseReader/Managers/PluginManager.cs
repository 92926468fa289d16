/*
 * Keeps the process-wide list of loaded plugins and routes files to them. A plugin is chosen for a
 * path when its IsExtensionSupported returns true, and OpenFile lets each such plugin open the
 * file, optionally limited to a caller-chosen subset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using BaseReaderPluginInterfaces;

namespace BaseReader.Managers
{
    public static class PluginManager
    {
        /// <summary>
        /// Filled by App at startup; list order sets the order of items that OpenFile returns.
        /// </summary>
        public static List<IBaseReaderPlugin> Plugins = new List<IBaseReaderPlugin>() ;

        public static void Add(IBaseReaderPlugin _Plugin)
        {
            if (_Plugin == null)
            {
                throw new ArgumentNullException("_Plugin");
            }

            PluginManager.Plugins.Add(_Plugin);
        }

        public static List<IBaseReaderPlugin> MatchPlugins(string _FilePath)
        {
            return PluginManager.Plugins.FindAll(p => p.IsExtensionSupported(_FilePath));
        }

        /// <summary>
        /// A file can yield several items, one per supporting plugin. For example, if two plugins
        /// support a path and one throws, one item and one error come back. _AllowedPlugins is
        /// matched by reference: null allows all, and an empty list allows none.
        /// </summary>
        public static List<IBaseReaderItem> OpenFile(string _FilePath, out List<string> _Errors, List<IBaseReaderPlugin> _AllowedPlugins = null)
        {
            List<IBaseReaderItem> items = new List<IBaseReaderItem>();
            _Errors = new List<string>();

            bool ableToOpen = false;
            foreach (IBaseReaderPlugin plugin in PluginManager.Plugins)
            {
                if (_AllowedPlugins != null && _AllowedPlugins.Find(p => p == plugin) == null)
                {
                    continue;
                }

                if (plugin.IsExtensionSupported(_FilePath) == true)
                {
                    // Set before the open attempt, so a plugin that fails still counts and only
                    // its own error is reported, not the no-plugin message.
                    ableToOpen = true;

                    try
                    {
                        IBaseReaderItem item = plugin.OpenFile(_FilePath);
                        item.FilePath = _FilePath;
                        item.Owner = plugin;

                        items.Add(item);
                    }
                    catch (Exception exp)
                    {
                        _Errors.Add("Plugin: " + plugin.Name + "\r\nFile: " + _FilePath + "\r\n\r\nError:\r\n" + exp.Message);
                    }
                }
            }

            if (ableToOpen == false)
            {
                _Errors.Add("There is no available plugin to read the following file:" + "\r\n" + Path.GetFileName(_FilePath));
            }

            return items;
        }
    }
}
