using System;
using System.Xml;

namespace SmartStart.Plugin.Rss
{
	#region Event Handler Delegator.
	/// <summary>
	/// Manages the parsing error event.
	/// </summary>
	public delegate void RssReaderErrorEventHandler(Object sender, RssReaderErrorEventArgs e);

	#endregion

	/// <summary>
	/// Reads an RSS 2.0 document into an RssFeed.
	/// </summary>
	public static class RssReader
	{
		/// <summary>
		/// Loads the document at path (a file or a URL) and reads its channel and items, in
		/// document order. A missing element reads as an empty string.
		/// </summary>
		public static RssFeed GetFeed(string path)
		{
			XmlDocument document = new XmlDocument();
			document.Load(path);
			XmlNode channel = document.SelectSingleNode("/rss/channel");

			RssFeed feed = new RssFeed();
			feed.Title = GetText(channel, "title");
			feed.Description = GetText(channel, "description");
			feed.Link = GetText(channel, "link");
			feed.Language = GetText(channel, "language");
			feed.Copyright = GetText(channel, "copyright");
			feed.Webmaster = GetText(channel, "webMaster");
			feed.PubDate = GetText(channel, "pubDate");
			feed.LastBuildDate = GetText(channel, "lastBuildDate");
			feed.Category = GetText(channel, "category");
			feed.Generator = GetText(channel, "generator");
			feed.Ttl = GetText(channel, "ttl");
			feed.Rating = GetText(channel, "rating");
			feed.Skiphours = GetText(channel, "skipHours");
			feed.Skipdays = GetText(channel, "skipDays");
			feed.ManagingEditor = GetText(channel, "managingEditor");

			foreach (XmlNode node in channel.SelectNodes("item"))
			{
				RssItem item = new RssItem();
				item.Title = GetText(node, "title");
				item.Description = GetText(node, "description");
				item.Link = GetText(node, "link");
				item.Author = GetText(node, "author");
				item.Comments = GetText(node, "comments");
				item.Pubdate = GetText(node, "pubDate");
				item.Guid = GetText(node, "guid");
				feed.Items.Add(item);
			}
			return feed;
		}

		private static string GetText(XmlNode parent, string name)
		{
			XmlNode node = parent.SelectSingleNode(name);
			return node == null ? string.Empty : node.InnerText;
		}
	}
}
