namespace Velvino.Util;

using System;

public static class ReflectionUtils
{
	/// <summary>
	/// "Type.FullName,AssemblyName": the assembly is loaded by name from the application folder.
	/// Null when the type or its assembly cannot be found.
	/// </summary>
	public static Type GetType(string typeAndAssemblyName)
	{
		return Type.GetType(typeAndAssemblyName, false);
	}
}
