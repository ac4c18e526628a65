/*
 * Keeps a process-wide registry of loaded plugin assemblies and offers loading, lookup and
 * unloading over it. LoadFromFile picks a same-domain or separate-domain loader, loads the file,
 * names the loader and registers it. The shorter overloads fill in defaults: the file name as the
 * friendly name, no shadow copy, and the current domain. Loaders for every T share one ArrayList,
 * and the generic readers filter it by IPluginAssembly<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velvino.Util;

namespace Velvino.Plugin
{
	public static class PluginManager
	{
		static ArrayList assemblies;

		static PluginManager()
		{
			assemblies = new ArrayList();
		}


        public static ICollection LoadedAssemblies
        {
            get { return assemblies; }
        }

        public static IEnumerable<T> LoadedPlugins<T>()
        {
            List<T> allPlugins = new List<T>();
            // Only entries loaded for this T are read; entries loaded with a different T are left out.
            foreach (IPluginAssembly<T> assembly in assemblies.OfType<IPluginAssembly<T>>())
            {
                allPlugins.AddRange(assembly.Plugins);
            }
            return allPlugins;
        }

        public static IPluginAssembly<T> LoadFromFile<T>(string assemblyPath, string friendlyName, bool shadowCopy, bool loadInNewAppDomain)
        {
            CheckUtils.ReqireFileExist(assemblyPath);
            CheckUtils.ReqireStringNotNullOrEmpty(friendlyName, friendlyName);

            IPluginAssembly<T> assembly;
            if (loadInNewAppDomain)
            {
                assembly = new PluginDomain<T>();
            }
            else
            {
                assembly = new PluginAssembly<T>();
            }

            assembly.ShadowCopy = shadowCopy;

            assembly.LoadAssembly(assemblyPath);

            // The name is set after LoadAssembly, which resets it to the file name. For a
            // separate-domain loader, the name lives in the inner object, which exists only after
            // loading.
            assembly.FriendlyName = friendlyName;

            // The loader is registered only after a successful load, so an exception from
            // LoadAssembly leaves the registry unchanged.
            assemblies.Add(assembly);

            return assembly;
        }

        public static IPluginAssembly<T> LoadFromFile<T>(string assemblyPath, bool shadowCopy, bool loadInNewAppDomain)
        {
            return LoadFromFile<T>(assemblyPath, Path.GetFileNameWithoutExtension(assemblyPath), shadowCopy, loadInNewAppDomain);
        }

        public static IPluginAssembly<T> LoadFromFile<T>(string assemblyPath, bool shadowCopy)
        {
            return LoadFromFile<T>(assemblyPath, shadowCopy, false);
        }

        public static IPluginAssembly<T> LoadFromFile<T>(string assemblyPath)
        {
            return LoadFromFile<T>(assemblyPath, false, false);
        } 


		public static void LoadFromFolders<T>(string[] folderPaths, string searchPattern, bool includeSubFolders, bool shadowCopy, bool loadInNewAppDomain)
		{
			foreach(string folderPath in folderPaths)
			{
				if(Directory.Exists(folderPath))
				{
                    // Only the folder's own files are matched here; subfolders are handled by the
                    // recursive call below.
                    string[] files = Directory.GetFiles(folderPath, searchPattern);
                    foreach (string file in files)
                    {
                        IPluginAssembly<T> assembly = LoadFromFile<T>(file, shadowCopy, loadInNewAppDomain);
                        // An assembly with no T plugins is still loaded and registered first.
                        // Unload then removes it from the registry again.
                        if (assembly.Plugins.Count == 0)
                        {
                            assembly.Unload();
                        }
                    }
					
					
					if(includeSubFolders)
					{
						LoadFromFolders<T>(Directory.GetDirectories(folderPath), searchPattern, includeSubFolders, shadowCopy, loadInNewAppDomain);
					}
				}
			}
		}

		
		public static IPluginAssembly<T> FindAssembly<T>(string friendlyName)
		{
            foreach (IPluginAssembly<T> assembly in assemblies.OfType<IPluginAssembly<T>>())
            {
                // The match ignores case, and the first registered loader with that name wins:
                // "foo" finds a loader named "Foo".
                if (StringComparer.InvariantCultureIgnoreCase.Equals(assembly.FriendlyName, friendlyName))
                {
                    return assembly;
                }
            }
            return null;
		}

        public static IList<T> GetPlugins<T>(bool exactTypeOnly)
        {
            List<T> instances = new List<T>();
            foreach (T plugin in LoadedPlugins<T>())
            {
                if (exactTypeOnly)
                {
                    // Only instances whose runtime type is exactly T are kept. When T is an
                    // interface, no plugin class can match, so the result is empty.
                    if (plugin.GetType().Equals(typeof(T)))
                    {
                        instances.Add(plugin);
                    }
                }
                else
                {
                    instances.Add(plugin);
                }
            }
            return instances;
        }


        public static void Unload<T>(IPluginAssembly<T> assembly)
        {           
            RemoveAssemblyFromList<T>(assembly);
            // The loader's own Unload removes it again; the second removal has no effect because
            // ArrayList.Remove ignores absent items.
            assembly.Unload();            
        }

        public static void Unload<T>(string friendlyName)
        {
            IPluginAssembly<T> assembly = FindAssembly<T>(friendlyName);
            if (assembly != null)
            {
                assembly.Unload();
            }
        }

        public static void UnloadAll<T>()
        {
            // The loop runs over a copy because each Unload removes an entry from the registry,
            // and changing an ArrayList while enumerating it makes the enumerator throw.
            foreach (IPluginAssembly<T> assembly in ((ArrayList)assemblies.Clone()).OfType<IPluginAssembly<T>>())
            {
                Unload<T>(assembly);
            }
        }

        internal static void RemoveAssemblyFromList<T>(IPluginAssembly<T> assembly)
        {
            assemblies.Remove(assembly);
        }
    }

}
