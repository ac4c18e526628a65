using System;
using System.IO;

using SmartStart.Plugin.Interface;

namespace SmartStart.Plugins
{
    /// <summary>
    /// The IEntityPlugin half of the plugin: metadata field, index writing and reading.
    /// </summary>
    public partial class FireFoxBookmarkPlugin : IEntityPlugin
    {
        private PluginMetadata _metadata;

        /// <summary>
        /// Rebuilds the index file from CreateEntities, overwriting the previous one.
        /// </summary>
        public void Init()
        {
            new EntitySerializer(_indexFilename).Serialize(CreateEntities());
        }

        public Entity[] Load()
        {
            // Before Init has written an index, loading returns an empty set.
            if (!File.Exists(_indexFilename))
                return Entity.EmptyArray;
            return new EntitySerializer(_indexFilename).Deserialize();
        }
    };
};
