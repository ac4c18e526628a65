using System;

namespace SmartStart.Plugin.Rss {
	#region RssReaderErrorEventArgs
	/// <summary>
	/// Error Event argument class for the RssReader class
	/// </summary>
	public class RssReaderErrorEventArgs : EventArgs {

		/// <summary>Store place for the message string</summary>
		private string message;

		/// <value>
		/// Member variable that stores a short description about the error. 
		/// </value>
		/// <remarks>
		/// To be most effective, the message should not be longer than a few sentences.
		/// </remarks>
		public string Message {
			// This is null until set. Handlers should not assume a message is present.
			get { return message; } set { message = value; }
		}
	}
	#endregion
}
