/*
 * Guard helpers that throw at once when a file is missing, a string is null or empty, or an
 * argument is null, naming the path or parameter in the exception.
 */
namespace Velvino.Util;

using System;
using System.IO;

public static class CheckUtils
{
	public static void ReqireFileExist(string path)
	{
		if (!File.Exists(path))
		{
			throw new FileNotFoundException("File not found: " + path, path);
		}
	}

	public static void ReqireStringNotNullOrEmpty(string value, string name)
	{
		if (string.IsNullOrEmpty(value))
		{
			throw new ArgumentException(name + " must not be null or empty.", name);
		}
	}

	public static void ReqireArgumentNotNull(object value, string name)
	{
		if (value == null)
		{
			throw new ArgumentNullException(name);
		}
	}
}
