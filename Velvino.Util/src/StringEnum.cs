namespace Velvino.Util;

using System;

public static class StringEnum<T> where T : struct
{
	/// <summary>
	/// Parses by the enum's names, ignoring case; value is left alone when no name matches.
	/// </summary>
	public static bool TryParse(string text, ref T value)
	{
		foreach (var name in Enum.GetNames(typeof(T)))
		{
			if (StringUtils.InvariantCultureIgnoreCaseEquals(name, text))
			{
				value = (T)Enum.Parse(typeof(T), name);
				return true;
			}
		}
		return false;
	}
}
