namespace Velvino.Util;

using System;
using System.IO;
using System.Net;
using System.Threading;

public static class DownloadManager
{
	/// <summary>
	/// Fetches url into filename in the background unless the file is already there; a failed
	/// fetch leaves no file and never reaches the caller.
	/// </summary>
	public static void Manage(string url, string filename)
	{
		if (File.Exists(filename))
		{
			return;
		}

		ThreadPool.QueueUserWorkItem(delegate
		{
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(filename));
				using (var client = new WebClient())
				{
					client.DownloadFile(url, filename);
				}
			}
			catch (Exception)
			{
				try
				{
					File.Delete(filename);
				}
				catch (Exception)
				{
				}
			}
		});
	}
}
