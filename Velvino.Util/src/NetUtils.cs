namespace Velvino.Util;

using System;
using System.Net.NetworkInformation;

public static class NetUtils
{
	public static string GetHostName(string url)
	{
		return new Uri(url).Host;
	}

	/// <summary>
	/// scheme://host[:port], e.g. "http://a.com:8080/x" gives "http://a.com:8080".
	/// </summary>
	public static string GetAuthority(string url)
	{
		return new Uri(url).GetLeftPart(UriPartial.Authority);
	}

	/// <summary>
	/// An absolute http, https or ftp address; a local path (a file: URI under Mono) is not one.
	/// </summary>
	public static bool IsValidUrl(string text)
	{
		Uri uri;
		return Uri.TryCreate(text, UriKind.Absolute, out uri) &&
		       (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp);
	}

	public static bool IsNetConnected()
	{
		return NetworkInterface.GetIsNetworkAvailable();
	}
}
