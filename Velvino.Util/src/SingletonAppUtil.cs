namespace Velvino.Util;

using System;
using System.IO;
using System.Reflection;

public static class SingletonAppUtil
{
	/// <summary>
	/// Held until the process ends; the lock goes with it.
	/// </summary>
	private static FileStream _lock;

	/// <summary>
	/// True when no other process of the entry executable holds its lock file, in the temp folder
	/// or, when global, in the folder shared by all users. A file lock is used because a named
	/// Mutex does not keep out another process under Mono.
	/// </summary>
	public static bool FirstRun(bool global)
	{
		string folder = global ? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) : Path.GetTempPath();
		string file = Path.Combine(folder, Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location) + ".lock");
		FileStream stream = new FileStream(file, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
		try
		{
			stream.Lock(0, 1);
		}
		catch (IOException)
		{
			stream.Close();
			return false;
		}
		_lock = stream;
		return true;
	}
}
