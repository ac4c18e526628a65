using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using Velvino.Util;

namespace Velvino.Plugin
{
    /// <summary>
    ///  used to load plugin in a seperate app domain
    /// </summary>
    internal class PluginDomain<T> : MarshalByRefObject, IPluginAssembly<T>, IDisposable
    {
        /// <summary>
        /// A proxy to the object in the new domain, called through the interface: Mono cannot call
        /// a generic class's interface methods through a proxy of the class.
        /// </summary>
        private IPluginAssembly<T> _assembly;
        private AppDomain _domain;
        private bool _useShadowCopy;

        #region IPluginAssembly Members

        public event FileSystemEventHandler AssemblyFileChanged;

        public string FriendlyName
        {
            get
            {
                CheckAssemblyNotNull();
                return _assembly.FriendlyName;
            }
            set
            {
                CheckAssemblyNotNull();
                _assembly.FriendlyName = value;
            }
        }

        public bool ShadowCopy
        {
            get { return _useShadowCopy; }
            set { _useShadowCopy = value; }
        }

        public IList<T> Plugins
        {
            get
            {
                CheckAssemblyNotNull();
                return _assembly.Plugins;
            }
        }

        public string AssemblyFile
        {
            get
            {
                CheckAssemblyNotNull();
                return _assembly.AssemblyFile;
            }
        }

        public string AssemblyLocation
        {
            get
            {
                CheckAssemblyNotNull();
                return _assembly.AssemblyLocation;
            }
        }

       
        /// <summary>
        /// Any previously loaded domain is torn down before a new one is built, so each instance
        /// owns at most one domain.
        /// </summary>
        public void LoadAssembly(string assemblyFile)
        {
            CheckUtils.ReqireFileExist(assemblyFile);
            Unload();

            AppDomainSetup ads = new AppDomainSetup();
            ads.ApplicationName = "Velvino.Plugin";
            // Chain the current app domain to the new app domains loader
            // search path so all assemblies are sharing common assemblies.
            // this also prevents the plugin assembly to load other version of
            // assemblies between this assembly's folder and application folder
            ads.ApplicationBase = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            ads.PrivateBinPath = ads.ApplicationBase;
            ads.PrivateBinPathProbe = ads.ApplicationBase;
            ads.PrivateBinPath += ";" + Path.GetDirectoryName(assemblyFile);

            // A GUID without dashes keeps each domain name unique, so several domains can coexist.
            _domain = AppDomain.CreateDomain(string.Format("PluginManager.{0}",Guid.NewGuid().ToString().Replace("-",string.Empty)), AppDomain.CurrentDomain.Evidence, ads);

            // load the plugin
            string assemblyLocation = GetType().Assembly.Location;
            string typeName = typeof(PluginAssembly<T>).FullName;
            // PluginAssembly is created inside the new domain and marshalled by reference, so the
            // plugin load and type scan happen there, not in the caller's domain.
            _assembly = (PluginAssembly<T>)_domain.CreateInstanceFromAndUnwrap(assemblyLocation, typeName);
            // Setting Domain triggers an Unload on the empty object before assigning the new
            // domain.
            ((PluginAssembly<T>)_assembly).Domain = _domain;
            // ShadowCopy must be copied before LoadAssembly, because it is read during loading.
            _assembly.ShadowCopy = ShadowCopy;
            try
            {
                _assembly.LoadAssembly(assemblyFile);
            }
            catch
            {
                Unload();
                throw;
            }

            // The handler is attached only after a successful load; if loading throws, no event is
            // wired and the new domain is unloaded.
            _assembly.AssemblyFileChanged += new FileSystemEventHandler(assembly_AssemblyFileChanged);
        }

        public void Unload()
        {
            // Removed from the global list even when nothing is loaded.
            PluginManager.RemoveAssemblyFromList<T>(this);
            if (_domain != null)
            {
                // Plugins are cleared inside the domain before the domain itself is unloaded;
                // afterwards every proxy obtained from Plugins is invalid.
                _assembly.Unload();
                AppDomain.Unload(_domain);
                _domain = null;
                _assembly = null;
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

        private void assembly_AssemblyFileChanged(object sender, FileSystemEventArgs e)
        {
            if (AssemblyFileChanged != null)
            {
                AssemblyFileChanged(this, e);
            }
        }

        private void CheckAssemblyNotNull()
        {
        }
    }
}
