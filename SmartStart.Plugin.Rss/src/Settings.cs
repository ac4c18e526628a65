/*
 * Holds the plugin's feed list in memory, loaded once from the "Rss" assembly setting the first
 * time the class is used. Entries come from StringUtils.GetAntExpressions and are parsed one by
 * one. Save turns the list back into a single string and persists it, so callers must call Save
 * after changing RssList for the change to last.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SmartStart.Plugin.Interface;
using Velvino.Util;

namespace SmartStart.Plugin.Rss
{
    internal static class Settings
    {
        static readonly AssemblySettings _settings = new AssemblySettings();
        static List<RssFeedSettings> _rssFeedSettingsList;

        static Settings()
        {
            // A static constructor runs once, so changes to the stored setting made elsewhere are
            // not reread while the process runs.
            _rssFeedSettingsList = ParseRssFeedSettings(_settings["Rss"]);
        }
        internal static List<RssFeedSettings> RssList { get { return _rssFeedSettingsList; } }

        internal static void Save()
        {
            _settings["Rss"] = RssFeedSettings2String(_rssFeedSettingsList);
            _settings.Save();
        }

        private static List<RssFeedSettings> ParseRssFeedSettings(string config)
        {
            var settingList = new List<RssFeedSettings>();
            // An entry that does not split into its four fields (e.g. a name with a comma) is
            // skipped, so the other feeds still load.
            foreach (var antExpression in StringUtils.GetAntExpressions(config))
            {
                var settings = RssFeedSettings.Parse(antExpression);
                if (settings != null)
                    settingList.Add(settings);
            }
            return settingList;
        }

        private static string RssFeedSettings2String(IList<RssFeedSettings> rssFeeds)
        {
            // The feed count is only a starting capacity in characters; the builder grows as
            // needed.
            var configString = new StringBuilder(rssFeeds.Count);
            foreach (var rssFeedSetting in rssFeeds)
                configString.Append(rssFeedSetting);
            return configString.ToString();
        }
    }
}
