namespace Velvino.Util;

using System;
using System.IO;
using System.Reflection;
using IWshRuntimeLibrary;

public static class ShortcutUtil
{
	/// <summary>
	/// SendTo\appName.lnk to the entry executable, replaced when it is already there.
	/// </summary>
	public static void CreateInSendTo(string appName)
	{
		var entryPath = Assembly.GetEntryAssembly().Location;
		var link = (IWshShortcut)new WshShell().CreateShortcut(
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.SendTo), appName + ".lnk"));
		link.TargetPath = entryPath;
		link.WorkingDirectory = Path.GetDirectoryName(entryPath);
		link.Description = appName;
		link.Save();
	}
}
