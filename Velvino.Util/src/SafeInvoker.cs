namespace Velvino.Util;

using System.Windows.Forms;

public static class SafeInvoker
{
	/// <summary>
	/// Runs the control's public method on the control's own thread.
	/// </summary>
	public static object Invoke(Control control, string methodName, object[] args)
	{
		return control.Invoke(new MethodInvoker(delegate
		{
			control.GetType().GetMethod(methodName).Invoke(control, args);
		}));
	}
}
