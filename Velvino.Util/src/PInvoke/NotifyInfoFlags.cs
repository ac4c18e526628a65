namespace Velvino.PInvoke;

/// <summary>
/// The icon of a tray balloon (NIIF_*).
/// </summary>
public enum NotifyInfoFlags
{
	None = 0,
	Info = 1,
	Warning = 2,
	Error = 3
}
