namespace Velvino.Util;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

public static class StringUtils
{
	private static readonly Regex AntExpression = new Regex(@"\$\{(.*?)\}");

	/// <summary>
	/// Null or empty text gives an empty array; ",3" with empty tokens kept gives {"", "3"}.
	/// </summary>
	public static string[] Split(string text, string delimiter, bool trimTokens, bool ignoreEmptyTokens)
	{
		if (string.IsNullOrEmpty(text))
		{
			return new string[0];
		}

		var tokens = new List<string>();
		foreach (var token in text.Split(new[] { delimiter }, StringSplitOptions.None))
		{
			var value = trimTokens ? token.Trim() : token;
			if (!ignoreEmptyTokens || value.Length > 0)
			{
				tokens.Add(value);
			}
		}
		return tokens.ToArray();
	}

	public static string[] CommaDelimitedListToStringArray(string text)
	{
		return Split(text, ",", true, true);
	}

	public static string CollectionToCommaDelimitedString(ICollection collection)
	{
		var items = new List<string>(collection.Count);
		foreach (var item in collection)
		{
			items.Add(Convert.ToString(item));
		}
		return ArrayToDelimitedString(items.ToArray(), ",");
	}

	public static string ArrayToCommaDelimitedString(params object[] items)
	{
		return CollectionToCommaDelimitedString(items);
	}

	public static string ArrayToDelimitedString(string[] items, string delimiter)
	{
		return string.Join(delimiter, items);
	}

	public static bool InvariantCultureIgnoreCaseEquals(string left, string right)
	{
		return StringComparer.InvariantCultureIgnoreCase.Equals(left, right);
	}

	public static string Surround(string with, string text)
	{
		return with + text + with;
	}

	public static string FormatAntExpression(string text)
	{
		return "${" + text + "}";
	}

	/// <summary>
	/// The bodies of every ${...} in the text, in order: "${a}${b}" gives {"a", "b"}.
	/// </summary>
	public static string[] GetAntExpressions(string text)
	{
		var bodies = new List<string>();
		if (!string.IsNullOrEmpty(text))
		{
			foreach (Match match in AntExpression.Matches(text))
			{
				bodies.Add(match.Groups[1].Value);
			}
		}
		return bodies.ToArray();
	}

	/// <summary>
	/// "a=b,c=d" gives a=b and c=d; a name given twice keeps its last value, and a pair without
	/// '=' is skipped.
	/// </summary>
	public static NameValueCollection CommaDelimitedEquation2NVCollection(string text)
	{
		var nvc = new NameValueCollection();
		foreach (var pair in Split(text, ",", true, true))
		{
			var equal = pair.IndexOf('=');
			if (equal > 0)
			{
				nvc[pair.Substring(0, equal).Trim()] = pair.Substring(equal + 1).Trim();
			}
		}
		return nvc;
	}
}
