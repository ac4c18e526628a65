/*
 * Builds search entities from the comma-delimited "Mappings" assembly setting, caches them in an
 * index file beside the plugin assembly, and reads them back. The constructor fixes the metadata
 * and index path. Init rebuilds the index from the setting through CreateEntities. Load reads that
 * index, so it returns entities only after Init has written the file.
 */
using System;
using System.IO;
using System.Reflection;
using SmartStart.Plugin.Interface;
using System.Collections.Specialized;
using System.Collections.Generic;
using Velvino.Util;

namespace SmartStart.Plugin.Mappings {
    public class MappingPlugin : MarshalByRefObject, IEntityPlugin {

        PluginMetadata _metadata;
        string _indexFilename;

        public MappingPlugin() {
            Assembly executing = Assembly.GetExecutingAssembly();
            _metadata = new PluginMetadata(executing);
            // The index sits in the same directory as the plugin assembly, with a file name
            // derived from the plugin name.
            _indexFilename = Path.Combine(Path.GetDirectoryName(executing.Location), Entity.GetEntityIndexFileName(_metadata.Name));
        }
        public PluginMetadata Metadata {
            get { return _metadata; }
        }

        public bool HasOptionDialog {
            get { return true; }
        }

        public void ShowOptionDialog() {
            using (OptionsDialog dlg = new OptionsDialog()) {
                dlg.Text = string.Format("{0} Options", _metadata.Name);
                dlg.ShowDialog();
            }
        }

        public void Init() {
            // Setting changes reach Load only after this rebuilds the index.
            new EntitySerializer(_indexFilename).Serialize(CreateEntities());
        }

        public Entity[] Load() {
            // With no index yet, Load returns an empty array instead of trying to deserialize a
            // missing file.
            if (!File.Exists(_indexFilename))
                return Entity.EmptyArray;
            return new EntitySerializer(_indexFilename).Deserialize();
        }

        public override string ToString() {
            return _metadata.Name;
        }

        static Entity[] CreateEntities() {
            // Each name=value pair parsed from the setting becomes one entity.
            NameValueCollection nvc = StringUtils.CommaDelimitedEquation2NVCollection(new AssemblySettings()["Mappings"]);
            List<Entity> entities = new List<Entity>(nvc.Count);
            foreach (string key in nvc) {
                Entity entity = Entity.CreateFromString(key, nvc[key]);
                // Every mapped entity gets High priority.
                entity.Priority = (int)EntityPriority.High;
                entities.Add(entity);
            }
            return entities.ToArray();
        }
    }
}
