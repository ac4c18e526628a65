using System;
using System.IO;
using System.Reflection;

using SmartStart.Plugin.Interface;

namespace SmartStart.Plugins
{
    /// <summary>
    /// Plugin class MUST be a MarshalByRefObject
    /// </summary>
    public partial class FireFoxBookmarkPlugin : MarshalByRefObject
    {
        /// <summary>
        /// Absolute path of the item index file, fixed once in the constructor from the assembly's
        /// folder and the metadata name.
        /// </summary>
        private string _indexFilename;

        /// <summary>
        /// Constructor must has no parameter (aka default constructor)
        /// </summary>
        public FireFoxBookmarkPlugin()
        {
            // The executing assembly is this plugin's own library, so both the metadata and the
            // index location describe the plugin rather than the host.
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            // Must be set before the index filename below, which reads the metadata name.
            _metadata = new PluginMetadata(thisAssembly);

            // Get the entity index filename from the dll path
            _indexFilename = Path.Combine(
                Path.GetDirectoryName(thisAssembly.Location),
                Entity.GetEntityIndexFileName(_metadata.Name)
                );
        }

        /// <summary>
        /// Plugin must provide a PluginMetadata
        /// </summary>
        public PluginMetadata Metadata
        {
            get
            {
                return _metadata;
            }
        }

        /// <summary>
        /// This plugin does not support any options
        /// </summary>
        public bool HasOptionDialog
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This plugin does not support any options
        /// </summary>
        public void ShowOptionDialog()
        {
        }

        /// <summary>
        /// Override ToString method to make life easier.
        /// </summary>
        /// <returns>The name of this plugin</returns>
        public override string ToString()
        {
            return _metadata.Name;
        }

        /// <summary>
        /// Currently always returns an empty array, so the plugin supplies no items.
        /// </summary>
        private Entity[] CreateEntities()
        {
            return Entity.EmptyArray;
        }
    };
};
