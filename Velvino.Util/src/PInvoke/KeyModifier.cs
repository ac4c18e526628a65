namespace Velvino.PInvoke;

using System;

/// <summary>
/// RegisterHotKey's modifier flags.
/// </summary>
[Flags]
public enum KeyModifier
{
	Alt = 1,
	Control = 2,
	Shift = 4,
	Windows = 8
}
