/*
 * Renders an RSS feed into HTML by filling a page template, then appending one filled prefix and
 * one filled suffix per item. All of that item markup replaces the %Items% placeholder.
 * RssFeedSettings stores a feed's name, location, last update time and TTL as a comma-delimited
 * string and reads them back with Parse.
 */
using System;
using SmartStart.Plugin.Rss;

namespace SmartStart.Plugin.Rss
{
    /// <summary>
    /// Builds HTML contents from an RSS feed using templates
    /// </summary>
    public class RssHtmlMaker
    {
        /// <summary>
        /// Zero means no limit, so every item in the feed is rendered.
        /// </summary>
        private int maxItems = 0;

        /// <summary>
        /// Maximum feed to be displayed
        /// </summary>
        public int MaxItems
        {
            get { return maxItems; }
            set { maxItems = value; }
        }

        /// <summary>
        /// Fills the template placeholders with the feed's values and items
        /// </summary>
        /// <param name="Feed">Feed to render</param>
        /// <param name="Template">Page template</param>
        /// <param name="ItemPrefix">Template placed before each item</param>
        /// <param name="ItemSuffix">Template placed after each item</param>
        /// <returns>The rendered HTML</returns>
        public string GetHtmlContents(RssFeed Feed, string Template, string ItemPrefix, string ItemSuffix )
        {
            String html = Template;
            // String.Replace is case-sensitive, and a null property value removes the placeholder
            // instead of throwing.
            html = html.Replace(@"%Title%", Feed.Title);
            html = html.Replace(@"%Description%", Feed.Description);
            html = html.Replace(@"%Link%", Feed.Link);
            html = html.Replace(@"%Language%", Feed.Language);
            html = html.Replace(@"%Copyright%", Feed.Copyright);
            html = html.Replace(@"%Webmaster%", Feed.Webmaster);
            html = html.Replace(@"%PubDate%", Feed.PubDate);
            html = html.Replace(@"%LastBuildDate%", Feed.LastBuildDate);
            html = html.Replace(@"%Category%", Feed.Category);
            html = html.Replace(@"%Generator%", Feed.Generator);
            html = html.Replace(@"%Ttl%", Feed.Ttl);
            html = html.Replace(@"%Rating%", Feed.Rating);

            html = html.Replace(@"%Skiphours%", Feed.Skiphours);
            html = html.Replace(@"%Skipdays%", Feed.Skipdays);
            html = html.Replace(@"%ManagingEditor%", Feed.ManagingEditor);

            // Default Values
            String strStories = "";
            int itemCount = maxItems;
            // Example: MaxItems 5 with 3 items renders 3; MaxItems 2 with 10 items renders 2. A
            // negative value falls through both checks, so the loop renders no items.
            if (itemCount == 0 || itemCount > Feed.Items.Count)
                itemCount = Feed.Items.Count;
            //Item Prefix and Suffix
            String strItems;
            for (int i = 0; i < itemCount; i++)
            {
                strItems = ItemPrefix;
                strItems = strItems.Replace(@"%Title%", Feed.Items[i].Title);
                strItems = strItems.Replace(@"%Description%", Feed.Items[i].Description);
                strItems = strItems.Replace(@"%Link%", Feed.Items[i].Link);
                strItems = strItems.Replace(@"%Author%", Feed.Items[i].Author);
                strItems = strItems.Replace(@"%Comments%", Feed.Items[i].Comments);
                // The item placeholder is %Pubdate% with a lowercase d, unlike the feed-level
                // %PubDate%.
                strItems = strItems.Replace(@"%Pubdate%", Feed.Items[i].Pubdate);
                strItems = strItems.Replace(@"%Guid%", Feed.Items[i].Guid);
                // Each item's prefix and suffix are appended back to back, so the output runs
                // prefix1, suffix1, prefix2, suffix2.
                strStories += strItems;

                strItems = ItemSuffix;
                strItems = strItems.Replace(@"%Title%", Feed.Items[i].Title);
                strItems = strItems.Replace(@"%Description%", Feed.Items[i].Description);
                strItems = strItems.Replace(@"%Link%", Feed.Items[i].Link);
                strItems = strItems.Replace(@"%Author%", Feed.Items[i].Author);
                strItems = strItems.Replace(@"%Comments%", Feed.Items[i].Comments);
                strItems = strItems.Replace(@"%Pubdate%", Feed.Items[i].Pubdate);
                strItems = strItems.Replace(@"%Guid%", Feed.Items[i].Guid);
                strStories += strItems;
            }

            // This runs after the feed-level replacements. Placeholders such as %Title% inside
            // item text are therefore left as they are.
            html = html.Replace(@"%Items%", strStories);
            return html;
        }   
    }
    internal class RssFeedSettings
    {
        public string Name, Location;
        public DateTime LastUpdatedTime;
        public int TTL;
        public override string ToString()
        {
            // The invariant culture is used so that Parse, which also uses the invariant culture,
            // can read the time back.
            return Velvino.Util.StringUtils.FormatAntExpression(Velvino.Util.StringUtils.ArrayToCommaDelimitedString(Name,Location,LastUpdatedTime.ToString(System.Globalization.CultureInfo.InvariantCulture),TTL));
        }
        internal static RssFeedSettings Parse(string str)
        {
            string[] args = Velvino.Util.StringUtils.Split(str, ",", true, true);
            // Input that does not split into exactly four fields returns null rather than a
            // partial object.
            if (args.Length != 4)
                return null;
            RssFeedSettings settings = new RssFeedSettings();
            settings.Name = args[0];
            settings.Location = args[1];
            // A malformed date or TTL field throws a FormatException here instead of returning
            // null.
            settings.LastUpdatedTime = DateTime.Parse(args[2], System.Globalization.CultureInfo.InvariantCulture);
            settings.TTL = int.Parse(args[3]);
            return settings;
        }
    }
}
