/*
 * Adds or removes an appName.lnk shortcut to the running executable in the current user's Startup
 * folder.
 */
namespace Velvino.Util;

using System;
using System.IO;
using System.Reflection;
using IWshRuntimeLibrary;
using File = System.IO.File;

public static class AutoRunManagement
{
	public static void Manage(string appName, bool register)
	{
		if (register)
		{
			Register(appName);
		}
		else
		{
			UnRegister(appName);
		}
	}

	private static void Register(string appName)
	{
		// CleanUp deletes any old shortcut first and returns its path, so the new one replaces it.
		var lnkPath = CleanUp(appName);

		var shell = new WshShell();
		var link = (IWshShortcut)shell.CreateShortcut(lnkPath);
		var entryPath = Assembly.GetEntryAssembly().Location;
		link.TargetPath = entryPath;
		link.WorkingDirectory = Path.GetDirectoryName(entryPath);
		link.Description = "SmartStart";
		link.IconLocation = ",0";
		link.Save();
	}

	private static void UnRegister(string appName)
	{
		CleanUp(appName);
	}

	private static string CleanUp(string appName)
	{
		var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), appName + ".lnk");
		// Deleting a missing file doesn't throw, so unregistering twice does no harm.
		File.Delete(path);
		return path;
	}
}
