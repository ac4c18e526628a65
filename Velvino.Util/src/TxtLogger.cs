namespace Velvino.Util;

using System;
using System.IO;

/// <summary>
/// Appends to one log file in the application folder.
/// </summary>
public static class TxtLogger
{
	private static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmartStart.log");
	private static readonly object SyncRoot = new object();

	public static void AppendStringToTextFile(string text)
	{
		lock (SyncRoot)
		{
			File.AppendAllText(LogFile, text + Environment.NewLine);
		}
	}

	public static void DumpException(Exception e)
	{
		AppendStringToTextFile(DateTime.Now + " " + e);
	}

	/// <summary>
	/// False when nothing is logged.
	/// </summary>
	public static bool GetAllExceptionString(out string text)
	{
		lock (SyncRoot)
		{
			text = File.Exists(LogFile) ? File.ReadAllText(LogFile) : string.Empty;
		}
		return text.Length > 0;
	}

	public static void CleanUp()
	{
		lock (SyncRoot)
		{
			File.Delete(LogFile);
		}
	}
}
