using System;

namespace SmartStart.Plugin.Rss
{
	#region Event Handler Delegator.
	/// <summary>
	/// Manages the parsing error event.
	/// </summary>
	public delegate void RssReaderErrorEventHandler(Object sender, RssReaderErrorEventArgs e);

	#endregion
}
