/*
 * Turns each configured RSS feed into launchable entities in two stages. Init reads each feed's
 * XML file through RssReader and writes the feed's items as entities to that feed's index file.
 * Process later reads those index files back. An input equal to the keyword lists every feed by
 * name, while an input equal to a feed's name returns that feed's stored items. Confirming the
 * option dialog reruns Init, so the index files are rebuilt after the settings change.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SmartStart.Plugin.Interface;
using System.IO;
using System.Windows.Forms;

namespace SmartStart.Plugin.Rss
{
    /// <summary>
    /// RssPlugin : IPlugin
    /// </summary>
    public class RssPlugin : MarshalByRefObject, IDynamicEntityPlugin
    {
        #region PRIVATE STATIC FIELDS
        private PluginMetadata _metadata;
        private static readonly string KEYWORD;
        #endregion

        #region INITIALIZER
        static RssPlugin()
        {
            KEYWORD = "Rss";
        }

        /// <summary>
        ///  Overloaded constructor.
        /// </summary>
        public RssPlugin()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            _metadata = new PluginMetadata(assembly);
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// This member implements the IPlugin interface, It is not very useful but it exists.
        /// </summary>
        /// <param name="key"></param>
        public void Active(string key)
        {
        }

        /// <summary>
        /// This is the action
        /// </summary>
        /// <param name="input"></param>
        /// <returns>Entity</returns>
        public Entity[] Process(string input)
        {
            List<Entity> rss = new List<Entity>();
            // The keyword match ignores case under the invariant culture, so "rss" and "RSS" both
            // list the feeds.
            bool isKeyword = StringComparer.InvariantCultureIgnoreCase.Equals(input, KEYWORD);

            foreach (RssFeedSettings settings in Settings.RssList) {
                if (isKeyword) {
                    // These entities have an empty target path, so they only name a feed the user
                    // can type next.
                    rss.Add(new Entity {
                        Name = settings.Name,
                        TargetPath = string.Empty,
                        IconLocation = StartProcessUtils.IEPath,
                    });
                }
                // This check runs for every feed regardless of the keyword check, so a feed named
                // "Rss" would add both its name entry and its items.
                if (StringComparer.InvariantCultureIgnoreCase.Equals(input, settings.Name)) {
                    string path = Consts.GetRssIndexFilePath(settings.Location);
                    // A feed whose index file Init has not written yet is skipped instead of
                    // failing the whole lookup.
                    if (!File.Exists(path))
                        continue;
                    rss.AddRange(new EntitySerializer(path).Deserialize());
                }
            }
            return rss.ToArray();
        }

        public bool HasOptionDialog { get { return true; } }
        #endregion

        public void Init()
        {
            foreach (RssFeedSettings settings in Settings.RssList) {
                // An exception from reading one feed ends the loop, so later feeds keep their old
                // index files.
                var feed = RssReader.GetFeed(Consts.GetRssXmlFilePath(settings.Location));
                new EntitySerializer(Consts.GetRssIndexFilePath(settings.Location)).Serialize(CreateEntity(feed.Items));
            }
        }
        private static Entity[] CreateEntity(RssItems rssItems)
        {
            // The capacity matches the item count, since each item becomes exactly one entity.
            List<Entity> entityList = new List<Entity>(rssItems.Count);
            foreach (RssItem rssItem in rssItems) {
                entityList.Add(new Entity {
                    Name = rssItem.Title,
                    TargetPath = rssItem.Link,
                    IconLocation = StartProcessUtils.IEPath,
                });
            }
            return entityList.ToArray();
        }

        #region PROPERTIES
        public PluginMetadata Metadata { get { return _metadata; } }
        #endregion

        #region Overrided Methods

        public void ShowOptionDialog()
        {
            using (var form = new OptionDialog()) {
                form.Text = string.Format("{0} Options", _metadata.Name);
                // Only OK rebuilds the index files; cancelling leaves them as they were.
                if (form.ShowDialog() == DialogResult.OK)
                    Init();
            }
        }

        /// <summary>
        /// Different then the default
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _metadata.Name;
        }
        #endregion
    }
}
