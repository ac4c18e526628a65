namespace Velvino.Util;

using System;
using System.Drawing;
using System.IO;

public enum IconSize
{
	Small,
	Large
}

public static class IconHandler
{
	public static Icon IconFromDirectory(string path, IconSize size)
	{
		return IconFromFile(path, size, 0);
	}

	/// <summary>
	/// An .ico loads as it is, another existing file gives its associated icon, anything else
	/// (or an unreadable file) gives null. Only the first icon of a file is read.
	/// </summary>
	public static Icon IconFromFile(string path, IconSize size, int index)
	{
		try
		{
			if (!File.Exists(path))
			{
				return null;
			}
			var pixels = size == IconSize.Small ? 16 : 32;
			if (StringUtils.InvariantCultureIgnoreCaseEquals(Path.GetExtension(path), ".ico"))
			{
				return new Icon(path, pixels, pixels);
			}
			return Icon.ExtractAssociatedIcon(path);
		}
		catch (Exception)
		{
			return null;
		}
	}
}
