/*
 * Loads a plugin assembly into the application domain this object lives in and keeps an instance
 * of each class in it that is assignable to T and can be created. LoadAssembly first clears any
 * earlier state, adjusts the domain setup, loads the file, then creates the instances through the
 * domain held in Domain. Unload clears the instances and also drops this object from
 * PluginManager's registry, so the registry stays in step after both reloads and explicit unloads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Velvino.Util;

namespace Velvino.Plugin
{
    /// <summary>
    /// Marshalled by reference, so an instance created in another application domain loads and
    /// scans the plugin there and the caller works through a proxy.
    /// </summary>
    [Serializable()]
    internal class PluginAssembly<T> : MarshalByRefObject, IPluginAssembly<T>, IDisposable
    {
        private string _assemblyFilePath = string.Empty;
        private bool _useShadowCopy;
        private string _friendlyName;
        private string _assemblyLocation;

        private IList<T> _plugins = new List<T>();
        private AppDomain _domain = AppDomain.CurrentDomain;


        public event FileSystemEventHandler AssemblyFileChanged;

        #region  IPluginAssembly<T> Members

        public string FriendlyName
        {
            get { return _friendlyName; }
            set { _friendlyName = value; }
        }

        public bool ShadowCopy
        {
            get { return _useShadowCopy; }
            set { _useShadowCopy = value; }
        }

        public AppDomain Domain
        {
            get { return _domain; }
            set
            {
                // Unload runs before the switch so that instances created through the previous
                // domain are cleared first.
                Unload();
                _domain = value;
            }
        }

        public string AssemblyFile
        {
            get { return _assemblyFilePath; }
        }

        public string AssemblyLocation
        {
            get { return _assemblyLocation; }
        }

        public IList<T> Plugins
        {
            get { return _plugins; }
        }

        public void LoadAssembly(string assemblyFile)
        {
            CheckUtils.ReqireFileExist(assemblyFile);

            // Unloading first means a second load replaces the earlier plugin list instead of
            // appending to it.
            Unload();
            _assemblyFilePath = assemblyFile;
            // The name is reset to the file name on every load: Foo.Bar.dll gives Foo.Bar.
            // PluginManager sets its own name afterwards.
            _friendlyName = Path.GetFileNameWithoutExtension(assemblyFile);

            // These setup values are written only when the domain has no application name yet.
            if (string.IsNullOrEmpty(_domain.SetupInformation.ApplicationName))
            {
                _domain.SetupInformation.ApplicationName = "Velvino.Plugin";
                _domain.SetupInformation.ApplicationBase = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                _domain.SetupInformation.PrivateBinPath = _domain.SetupInformation.ApplicationBase;
            }

            if (_useShadowCopy)
            {
                _domain.SetupInformation.ShadowCopyDirectories = Path.GetDirectoryName(assemblyFile) + ";";
                _domain.SetupInformation.ShadowCopyFiles = "true";
            }

            Assembly assembly = Assembly.LoadFile(assemblyFile);
            _assemblyLocation = assembly.Location;
            foreach (Type type in assembly.GetTypes())
            {
                // IsClass also admits abstract classes. Any type whose creation throws is skipped
                // by the empty catch, so Plugins holds only the instances that could be created.
                if (type.IsClass && typeof(T).IsAssignableFrom(type))
                {
                    try
                    {
                        T plugin = (T)_domain.CreateInstanceFromAndUnwrap(assembly.Location, type.FullName);
                        _plugins.Add(plugin);
                    }
                    catch (Exception) { }
                }
            }
        }

        public void Unload()
        {
            // Removing from the registry here keeps the list consistent even when callers unload
            // through this object rather than through PluginManager.
            PluginManager.RemoveAssemblyFromList<T>(this);
            if (_plugins != null)
            {
                _plugins.Clear();
                _assemblyFilePath = string.Empty;
                GC.Collect();
                
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Unload();
        }

        #endregion

        private void watcher_FileChanged(object sender, FileSystemEventArgs e)
        {
            if (AssemblyFileChanged != null)
            {
                AssemblyFileChanged(this, e);
            }
        }
    }
}
