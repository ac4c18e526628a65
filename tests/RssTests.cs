/*
 * Tests the RSS plugin. It reads a feed file into RssFeed, renders it through RssHtmlMaker
 * templates, and checks the plugin's keyword queries before and after a feed is added through
 * OptionDialog. The static constructor writes three local feed files and the plugin's config
 * before any test runs. The dialog test saves a changed feed list into that same config and then
 * reads it back in a fresh app domain. Feed locations are local file paths, so no network is
 * needed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SmartStart.Plugin.Interface;
using SmartStart.Plugin.Rss;
using Xunit;

namespace SmartStart.Tests
{
    public class RssTests
    {
        /// <summary>
        /// A unique folder per run, shared by the feed files of all tests here.
        /// </summary>
        static readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        static readonly string ConfigFile = typeof(RssPlugin).Assembly.Location + ".config";

        /// <summary>
        /// The plugin reads its feed list once per process from the config beside its dll: two feeds
        /// on local files, written as the plugin writes them, and one whose name holds a comma.
        /// </summary>
        static RssTests()
        {
            Directory.CreateDirectory(Folder);
            foreach (string name in new[] { "A", "B", "C" })
                File.WriteAllText(Path.Combine(Folder, name + ".xml"), Rss(name, name + "1", name + "2"));
            File.WriteAllText(ConfigFile, "<configuration><assemblySettings><add key=\"Rss\" value=\"" +
                string.Format("${{A,{0},12/31/2024 23:00:00,60}}${{B, 2,{1},01/01/0001 00:00:00,5}}${{B,{1},01/01/0001 00:00:00,5}}", Path.Combine(Folder, "A.xml"), Path.Combine(Folder, "B.xml")) +
                "\"/></assemblySettings></configuration>");
        }

        static string Rss(string title, params string[] items)
        {
            // There is no language element, so Language is expected to read back empty.
            string xml = "<rss version=\"2.0\"><channel><title>" + title + "</title><link>http://localhost/</link><ttl>30</ttl><managingEditor>ed</managingEditor>";
            foreach (string item in items)
                xml += "<item><title>" + item + "</title><link>http://localhost/" + item + "</link><guid>g" + item + "</guid></item>";
            return xml + "</channel></rss>";
        }

        static string[] Names(Entity[] entities)
        {
            return Array.ConvertAll(entities, e => e.Name);
        }

        [Fact]
        public void GetFeedReadsChannelAndItemsInOrderForTheHtmlMaker()
        {
            RssFeed feed = RssReader.GetFeed(Path.Combine(Folder, "A.xml"));
            // Missing channel elements read as empty strings, not null.
            Assert.Equal(new[] { "A", "http://localhost/", "30", "ed", "" }, new[] { feed.Title, feed.Link, feed.Ttl, feed.ManagingEditor, feed.Language });
            Assert.Equal(2, feed.Items.Count);
            Assert.Equal(new[] { "A2", "http://localhost/A2", "gA2" }, new[] { feed.Items[1].Title, feed.Items[1].Link, feed.Items[1].Guid });

            var maker = new RssHtmlMaker { MaxItems = 1 };
            // MaxItems = 1 keeps only A1. The third argument is appended after every item,
            // including the last: with ";" and two items the result is "A1;A2;".
            Assert.Equal("<h1>A</h1><li>A1</li>", maker.GetHtmlContents(feed, "<h1>%Title%</h1>%Items%", "<li>%Title%", "</li>"));
            maker.MaxItems = 5;
            Assert.Equal("A1;A2;", maker.GetHtmlContents(feed, "%Items%", "%Title%", ";"));
        }

        [Fact]
        public void DialogFetchesFeedsForInitAndSavesThemForTheNextProcess()
        {
            // The saved list must read back under any culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // A culture whose date format differs from the one in the config. The saved list must
            // still parse afterwards.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            var plugin = new RssPlugin();
            // The keyword "RSS" lists the feed names. Before Init a feed name returns no items.
            Assert.Equal(new[] { "A", "B" }, Names(plugin.Process("RSS")));
            Assert.Empty(plugin.Process("A"));

            using (var dialog = new OptionDialog())
            {
                dialog.Show();
                // Adds feed C, and OK saves the whole list to the config.
                dialog.Controls["textBoxName"].Text = "C";
                dialog.Controls["textBoxLocation"].Text = Path.Combine(Folder, "C.xml");
                ((Button)dialog.Controls["buttonAdd"]).PerformClick();
                ((Button)dialog.Controls["buttonOK"]).PerformClick();
            }
            // Init fetches the feeds. After that a feed name matched in any case lists its items,
            // whose target is the item link.
            plugin.Init();
            Assert.Equal(new[] { "A", "B", "C" }, Names(plugin.Process("rss")));
            Assert.Equal(new[] { "B1", "B2" }, Names(plugin.Process("b")));
            Assert.Equal("http://localhost/C2", plugin.Process("C")[1].TargetPath);

            // Restored before the new domain is created.
            Thread.CurrentThread.CurrentCulture = culture;
            // The saved list reads back in a new domain.
            AppDomain domain = AppDomain.CreateDomain("rss", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var fresh = (RssPlugin)domain.CreateInstanceFromAndUnwrap(typeof(RssPlugin).Assembly.Location, typeof(RssPlugin).FullName);
                Assert.Equal(new[] { "A", "B", "C" }, Names(fresh.Process("rss")));
                Assert.Equal(new[] { "C1", "C2" }, Names(fresh.Process("c")));
            }
            finally
            {
                // Unloaded in finally, so the domain is removed even when an assertion fails.
                AppDomain.Unload(domain);
            }
        }
    }
}
