namespace Velvino.Util;

using System.IO;

public static class PathUtils
{
	/// <summary>
	/// Splits a command line into {file, arguments}: a quoted file ends at its closing quote;
	/// otherwise the longest leading run of words naming an existing file is the file, else the
	/// first word. E.g. "notepad a.txt" gives {"notepad", "a.txt"}.
	/// </summary>
	public static string[] GetFilenameArgumentPair(string text)
	{
		text = text.Trim();
		if (text.StartsWith("\""))
		{
			var close = text.IndexOf('"', 1);
			if (close > 0)
			{
				return new[] { text.Substring(1, close - 1), text.Substring(close + 1).Trim() };
			}
		}

		for (var end = text.Length; end > 0; end = text.LastIndexOf(' ', end - 1))
		{
			if (File.Exists(text.Substring(0, end)))
			{
				return new[] { text.Substring(0, end), text.Substring(end).Trim() };
			}
		}

		var space = text.IndexOf(' ');
		return space < 0 ? new[] { text, string.Empty } : new[] { text.Substring(0, space), text.Substring(space + 1).Trim() };
	}

	public static bool IsFile(string text)
	{
		return !string.IsNullOrEmpty(text) && File.Exists(GetFilenameArgumentPair(text)[0]);
	}

	public static bool IsUrl(string text)
	{
		return NetUtils.IsValidUrl(text);
	}

	/// <summary>
	/// A UNC path such as \\server\share.
	/// </summary>
	public static bool IsNetworkPath(string text)
	{
		return text != null && text.Length > 2 && text.StartsWith(@"\\");
	}

	/// <summary>
	/// Shaped like a folder: ends with a separator.
	/// </summary>
	public static bool IsDirectory(string text)
	{
		return text != null && text.EndsWith(@"\");
	}
}
