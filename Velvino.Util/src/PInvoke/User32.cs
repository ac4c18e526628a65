/*
 * Direct Win32 imports for registering and removing a system-wide hotkey on a window, and for
 * sending a window a message with string parameters.
 */
namespace Velvino.PInvoke;

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public static class User32
{
	[DllImport("user32.dll")]
	public static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifier fsModifiers, Keys vk);

	[DllImport("user32.dll")]
	public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

	[DllImport("user32.dll")]
	public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, string wParam, string lParam);
}
