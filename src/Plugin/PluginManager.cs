/*
 * Keeps a static, process-wide list of loaded plugins, each paired with the PluginLibrary it was
 * given. LoadPlugin loads an assembly from a file, then creates and initializes every plugin type
 * in it and appends them. UnloadPlugin and UnloadAllPlugins call Uninitialize and take entries off
 * the list. OnIncomingData fans received bytes out to every entry's library in list order, and
 * PluginList hands out the live list itself.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace ClearTerminal.Plugin
{
    public class PluginListEntry
    {
        public IPlugin plugin;
        public PluginLibrary lib;
        public PluginListEntry(IPlugin p, PluginLibrary l)
        {
            plugin = p;
            lib = l;
        }
    }

    public class PluginManager
    {
        static List<PluginListEntry> pluginList = new List<PluginListEntry>();

        /// <summary>
        /// Matches only IPlugin itself. FindInterfaces applies this filter to every interface the
        /// type implements, inherited ones included.
        /// </summary>
        static bool IPluginTypeFilter(Type type, object param)
        {
            return type == typeof(IPlugin);
        }

        /// <summary>
        /// Every non-abstract type in the assembly that implements IPlugin gets its own instance and
        /// library, so one file can add several plugins. A failure part way through throws, but the
        /// plugins already added stay loaded.
        /// </summary>
        public static void LoadPlugin(string path)
        {
            Logger.sysLog.LogInfo("Loading plugin " + path);

            Assembly pluginAssembly;
            if (File.Exists(path))
            {
                pluginAssembly = Assembly.LoadFrom(path);
            }
            else
            {
                throw new Exception("The file '" + path + "' does not exist (or permission denied).");
            }

            bool pluginInterfaceFound = false;

            foreach (Type type in pluginAssembly.GetTypes())
            {
                Logger.sysLog.LogInfo(string.Format("Checking {0} for compatibility.", type.ToString()));

                Type[] IPluginInterface = type.FindInterfaces(new TypeFilter(IPluginTypeFilter), null);

                if (IPluginInterface.Length > 0 && !type.IsAbstract)
                {
                    Logger.sysLog.LogInfo(string.Format("Loading {0}", type.ToString()));

                    IPlugin newInstance;
                    try
                    {
                        newInstance = (IPlugin)Activator.CreateInstance(type);
                    }
                    catch (TargetInvocationException e)
                    {
                        throw new InvalidOperationException(e.InnerException.ToString(), e.InnerException);
                    }

                    PluginLibrary library = new PluginLibrary(newInstance);

                    library.log = new Logger(type.FullName);
                    library.err = new ErrorUtils(library.log);

                    // The library must have its logger and error helper set before Initialize,
                    // since the plugin receives it here. A false result throws, and the instance
                    // is never added to the list.
                    bool iniSuccess = newInstance.Initialize(library);

                    if (iniSuccess == false)
                    {
                        newInstance = null;
                        throw new Exception("Plugin initialization failed.");
                    }

                    pluginList.Add(new PluginListEntry(newInstance, library));

                    pluginInterfaceFound = true;
                }
            }

            if (pluginInterfaceFound == false)
            {
                throw new Exception("Invalid ClearTerminal plugin. No implementation of IPlugin found in the assembly.");
            }
        }

        public static void UnloadPlugin(IPlugin plugin)
        {
            Logger.sysLog.LogInfo("Unloading plugin " + plugin.ToString());

            PluginListEntry entry = null;

            foreach (PluginListEntry e in PluginList)
            {
                if (Object.ReferenceEquals(e.plugin, plugin))
                {
                    entry = e; break;
                }
            }

            if (entry != null)
            {
                // Uninitialize runs before removal, so if it throws, the entry stays listed and
                // the exception propagates.
                plugin.Uninitialize();
                pluginList.Remove(entry);
            }
            else
            {
                throw new Exception("Plugin is not in the plugin list.");
            }
        }

        public static void UnloadAllPlugins()
        {
            // Always takes index 0 instead of iterating, because each UnloadPlugin call removes
            // the entry it unloads. An exception from Uninitialize stops the loop with that plugin
            // still listed.
            while (pluginList.Count > 0)
            {
                UnloadPlugin(pluginList[0].plugin);
            }
        }

        public static bool PluginLoaded
        {
            get { return pluginList.Count > 0; }
        }

        public static List<PluginListEntry> PluginList
        {
            get { return pluginList; }
        }

        internal static void OnIncomingData(byte[] data, int count)
        {
            foreach (PluginListEntry page in pluginList)
            {
                // Each plugin gets a fresh copy of the first count bytes, so one plugin changing
                // its array cannot alter what the next one sees.
                byte[] dataCopy = new byte[count];

                Buffer.BlockCopy(data, 0, dataCopy, 0, count);

                page.lib.InvokeOnDataReceived(dataCopy);
            }
        }
    }
}
