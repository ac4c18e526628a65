/*
 * Suggests folders, files and drives for a typed path. The constructor places the index file next
 * to the plugin's assembly, and Init writes the logical drives into it. Each Process call lists
 * the folder named by the input and then appends the entries read back from that index file. Drive
 * entries therefore appear only once Init has written the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SmartStart.Plugin.Interface;

namespace SmartStart.Plugin.FileSystemBrowserPlugin
{
    public class FileSystemBrowserPlugin : MarshalByRefObject, IDynamicEntityPlugin
    {
        private PluginMetadata _metadata;
        private string _indexFilename;

        public FileSystemBrowserPlugin()
        {
            var asm = Assembly.GetExecutingAssembly();
            _metadata = new PluginMetadata(asm);
            // The index file name comes from the plugin name and sits in the assembly's own
            // directory.
            _indexFilename = Path.Combine(Path.GetDirectoryName(asm.Location), Entity.GetEntityIndexFileName(_metadata.Name));
        }

        public Entity[] Process(string input)
        {
            string folder;
            var filter = string.Empty;

            // An existing folder is listed in full with an empty filter.
            if (Directory.Exists(input))
                folder = input;
            else
            {
                // Other input is split at its last backslash: "C:\Win" gives folder "C:\" and
                // filter "Win". Input without a backslash yields no entries.
                var filterPosition = input.LastIndexOf("\\");
                if (filterPosition == -1) return Entity.EmptyArray;
                folder = input.Substring(0, filterPosition + 1);
                filter = input.Substring(filterPosition + 1);
            }

            var entities = new List<Entity>(EntityProvider.FromFolder(folder, filter));
            // The index entries are added after the folder entries on every call, whatever the
            // input.
            entities.AddRange(EntityProvider.FromIndexFile(_indexFilename));
            return entities.ToArray();
        }

        public void Active(string key)
        {
        }

        public bool HasOptionDialog
        {
            get { return false; }
        }

        public void Init()
        {
            var serializer = new EntitySerializer(_indexFilename);
            // This stores the current logical drives in the index file that Process reads back.
            serializer.Serialize(EntityProvider.FromLogicalDrives());
        }

        public PluginMetadata Metadata
        {
            get { return _metadata; }
        }

        public void ShowOptionDialog()
        {
        }

        public override string ToString()
        {
            return _metadata.Name;
        }
    }
}
