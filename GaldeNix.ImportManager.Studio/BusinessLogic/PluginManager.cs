/*
 * Finds plugin types in the DLL files of the Plugins folder under the application's startup path
 * and keeps one instance per plugin Id. The single manager is built on the first read of Instance,
 * and its constructor runs the scan, so that first caller pays for loading every assembly and
 * receives any exception the scan raises. AddPlugin loads each file and instantiates every public,
 * non-abstract type that implements IPlugin, recording it in an Id map and in an ordered list.
 */
namespace GaldeNix.ImportManager.Studio.BusinessLogic
{
    using System;
    using System.Collections.Generic;      

    using System.IO;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Security.Permissions;

    using GaldeNix.ImportManager.Interfaces;

    class PluginManager
    {
        /// <summary>
        /// Plugin instances keyed by their Id; when two types report the same Id, only the first
        /// one loaded is kept.
        /// </summary>
        private Dictionary<Guid, IPlugin> _AvailablePlugins;
        private List<IPlugin> _PluginList;

        /// <summary>
        /// Created lazily by Instance, since the constructor is private.
        /// </summary>
        static PluginManager _Instance = null;

        private PluginManager()
        {
            _AvailablePlugins = new Dictionary<Guid, IPlugin>();
            _PluginList = new List<IPlugin>();
            this.FindPlugins();
        }

        public static PluginManager Instance
        {
            get
            {
                if (_Instance == null) _Instance = new PluginManager();

                return _Instance;
            }
        }

        public IPlugin this[Guid Id]
        {
            // Dictionary indexing throws KeyNotFoundException for an Id that was not loaded.
            get { return this._AvailablePlugins[Id]; }
        }

        public Dictionary<Guid, IPlugin> Plugins
        {
            get { return _AvailablePlugins; }
        }

        public List<IPlugin> PluginList
        {
            get { return _PluginList; }
            set 
            {
                // Compares references, so adding to or removing from the current list raises no
                // event; only assigning a different list does.
                if (_PluginList != value)
                {
                    _PluginList = value;
                    this.OnPluginListChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler PluginListChanged;
        protected virtual void OnPluginListChanged(EventArgs e)
        {
            if (null != this.PluginListChanged) this.PluginListChanged(this, e);
        }

        public void FindPlugins()
        {
            // Only the Id map is cleared here; _PluginList keeps whatever it already holds.
            _AvailablePlugins.Clear();

            // GetFiles throws if the Plugins folder does not exist, and returns files from that
            // folder only, not from subfolders.
            string[] pluginFiles = Directory.GetFiles(Application.StartupPath + "\\Plugins");
            
            foreach (string file in pluginFiles)
            {
                FileInfo fileInfo = new FileInfo(file);

                // If this is a .DLL file, load all plugins the file contains
                if (fileInfo.Extension.Equals(".dll", StringComparison.OrdinalIgnoreCase) && !fileInfo.Name.Equals(""))
                {
                    // The extension test ignores case, so a file ending in ".DLL" is loaded too.
                    this.AddPlugin(file);
                }
            }
        }

        private void AddPlugin(string FileName)
        {
            Assembly pluginAssembly = Assembly.LoadFrom(FileName);

            // Go through the publicly exported types (exe/dll files)
            foreach (Type pluginType in pluginAssembly.GetTypes() )
            {
                if (pluginType.IsPublic)
                {
                    if (!pluginType.IsAbstract)
                    {
                        try
                        {
                            // Matches the interface by its full name, ignoring case, rather than
                            // by type identity.
                            Type typeInterface = pluginType.GetInterface("GaldeNix.ImportManager.Interfaces.IPlugin", true);

                            if (typeInterface != null)
                            {
                                // CreateInstance needs a public parameterless constructor;
                                // otherwise it throws and the scan stops.
                                IPlugin plugin = (IPlugin)Activator.CreateInstance( pluginAssembly.GetType( pluginType.ToString() ) );

                                if (!this._AvailablePlugins.ContainsKey(plugin.Id))
                                {
                                    this._AvailablePlugins.Add(plugin.Id, plugin);
                                    this._PluginList.Add(plugin);
                                }

                                plugin = null;
                            }

                            typeInterface = null;
                        }
                        catch
                        {
                            // Rethrows unchanged, so one failing type aborts the rest of this file
                            // and all remaining files.
                            throw;
                        }
                    }
                }
            }

            pluginAssembly = null;
        }
    }
}
