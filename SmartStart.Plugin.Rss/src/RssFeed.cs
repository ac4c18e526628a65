using System.Collections.ObjectModel;

namespace SmartStart.Plugin.Rss
{
	/// <summary>
	/// An RSS 2.0 channel as RssReader reads it.
	/// </summary>
	public class RssFeed
	{
		public string Title, Description, Link, Language, Copyright, Webmaster, PubDate, LastBuildDate,
			Category, Generator, Ttl, Rating, Skiphours, Skipdays, ManagingEditor;
		public RssItems Items = new RssItems();
	}

	/// <summary>
	/// A feed's items in document order.
	/// </summary>
	public class RssItems : Collection<RssItem>
	{
	}

	/// <summary>
	/// One item of a feed.
	/// </summary>
	public class RssItem
	{
		public string Title, Description, Link, Author, Comments, Pubdate, Guid;
	}
}
