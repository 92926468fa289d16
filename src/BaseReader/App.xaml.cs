/*
 * Starts the application by keeping the command-line arguments in the application properties, then
 * loading plugin assemblies from a Plugins folder beside the executable and registering each
 * plugin type found with PluginManager. Load failures are gathered per file and shown together in
 * one message box, and startup continues.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using BaseReader.Managers;
using BaseReaderPluginInterfaces;

namespace BaseReader
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Directory of the entry assembly, used as the base for the Plugins folder.
        /// </summary>
        public static string GetAppLocation
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Args always holds an array, empty when no arguments are given, so readers need no
            // null check.
            this.Properties["Args"] = new string[0];

            if (e.Args != null && e.Args.Count() > 0)
            {
                this.Properties["Args"] = e.Args;
            }

            base.OnStartup(e);

            string errors = string.Empty;
            Type pluginInterface = typeof(IBaseReaderPlugin);
            string pluginDirectory = Path.Combine(App.GetAppLocation, "Plugins");

            if (Directory.Exists(pluginDirectory))
            {
                foreach (string dllPath in Directory.GetFiles(pluginDirectory, "*.dll"))
                {
                    try
                    {
                        Assembly assembly = Assembly.LoadFile(dllPath);

                        foreach (Type type in assembly.GetExportedTypes())
                        {
                            // Each exported type assignable to the plugin interface is created
                            // through its public parameterless constructor. An exception skips the
                            // rest of that DLL's types, but plugins already added from it stay
                            // registered.
                            if (pluginInterface.IsAssignableFrom(type))
                            {
                                IBaseReaderPlugin plugin = assembly.CreateInstance(type.FullName) as IBaseReaderPlugin;

                                if (plugin == null)
                                {
                                    throw new Exception("Unable to load, instancing failed");
                                }

                                PluginManager.Add(plugin);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // Each failing DLL adds its file name and exception message, so one box
                        // lists every failure.
                        errors = errors + Path.GetFileName(dllPath) + ":\r\n" + exp.Message + "\r\n";
                    }
                }

                if (string.IsNullOrEmpty(errors) == false)
                {
                    MessageBox.Show(errors, "Error while loading the following plugins");
                }
            }
        }
    }
}
