/*
 * Contract shared by the same-domain and separate-domain plugin loaders: load one assembly file,
 * expose the T instances created from it, and unload them.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Velvino.Plugin
{
    public interface IPluginAssembly<T> :IDisposable
    {
        event FileSystemEventHandler AssemblyFileChanged;

        string FriendlyName { get; set; }

        bool ShadowCopy { get; set; }

        string AssemblyFile { get; }

        string AssemblyLocation { get; }

        IList<T> Plugins { get; }

        void LoadAssembly(string assemblyFile);

        void Unload();
    }
}
