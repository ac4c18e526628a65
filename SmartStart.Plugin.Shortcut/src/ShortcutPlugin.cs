/*
 * Exposes the shortcut scan as a plugin. Init runs EntityProvider and writes the resulting
 * entities to an index file beside the plugin assembly, and Load later reads them back from that
 * file. Deriving from MarshalByRefObject lets a host call the plugin through a proxy across
 * application-domain boundaries.
 */
using System;
using System.Reflection;
using System.IO;
using SmartStart.Plugin.Interface;

namespace SmartStart.Plugin.Shortcut
{
    public class ShortcutPlugin : MarshalByRefObject, IEntityPlugin
    {
        private PluginMetadata _metadata;

        /// <summary>
        /// Index file name, full path.
        /// </summary>
        private string _indexFilename;

        #region Constructors
        public ShortcutPlugin()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            _metadata = new PluginMetadata(assembly);
            // The index file name is derived from the plugin's metadata name, so it is fixed for
            // each plugin.
            _indexFilename = Path.Combine(Path.GetDirectoryName(assembly.Location), Entity.GetEntityIndexFileName(_metadata.Name));
        }
        #endregion

        #region IPlugin interface

        #region Properties
        public PluginMetadata Metadata
        {
            get
            {
                return _metadata;
            }
        }

        public bool HasOptionDialog
        {
            get { return true; }
        }
        #endregion

        #region Methods
        public void ShowOptionDialog()
        {
            // The using block disposes the form once the modal dialog closes.
            using (OptionDialog dlg = new OptionDialog())
            {
                dlg.Text = string.Format("{0} Options", _metadata.Name);
                dlg.ShowDialog();
            }
        }

        public void Init()
        {
            EntityProvider provider = new EntityProvider();
            EntitySerializer serializer = new EntitySerializer(_indexFilename);
            serializer.Serialize(provider.CreateEntities());
        }

        public Entity[] Load()
        {
            // Before Init has written an index, Load returns an empty array instead of failing.
            if (!File.Exists(_indexFilename))
                return Entity.EmptyArray;

            EntitySerializer serializer = new EntitySerializer(_indexFilename);
            return serializer.Deserialize();
        }
 
        #endregion
        #endregion

        public override string ToString()
        {
            return _metadata.Name;
        }
    }
}
