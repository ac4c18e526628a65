namespace Velvino.PInvoke;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Named shared memory (a paging-file backed mapping) holding one window handle.
/// </summary>
public class MemoryMappedFile
{
	public enum FileAccess
	{
		PageReadWrite = 0x04
	}

	private const uint FileMapWrite = 0x02;
	private const uint FileMapRead = 0x04;

	private readonly IntPtr _mapping;
	private readonly IntPtr _view;

	private MemoryMappedFile(IntPtr mapping, IntPtr view)
	{
		_mapping = mapping;
		_view = view;
	}

	/// <summary>
	/// Creates the mapping, or opens it when it exists, and keeps a view of it for this object's life.
	/// </summary>
	public static MemoryMappedFile CreateMMF(string name, FileAccess access, int size)
	{
		IntPtr mapping = CreateFileMapping(new IntPtr(-1), IntPtr.Zero, (uint)access, 0, (uint)size, name);
		return new MemoryMappedFile(mapping, MapViewOfFile(mapping, FileMapWrite, 0, 0, (UIntPtr)size));
	}

	/// <summary>
	/// Stored as 8 bytes whatever the process's pointer size.
	/// </summary>
	public void WriteHandle(IntPtr handle)
	{
		Marshal.WriteInt64(_view, handle.ToInt64());
	}

	/// <summary>
	/// IntPtr.Zero when no mapping of that name exists.
	/// </summary>
	public static IntPtr ReadHandle(string name)
	{
		IntPtr mapping = OpenFileMapping(FileMapRead, false, name);
		if (mapping == IntPtr.Zero)
		{
			return IntPtr.Zero;
		}
		IntPtr view = MapViewOfFile(mapping, FileMapRead, 0, 0, UIntPtr.Zero);
		IntPtr handle = new IntPtr(Marshal.ReadInt64(view));
		UnmapViewOfFile(view);
		CloseHandle(mapping);
		return handle;
	}

	[DllImport("kernel32.dll")]
	private static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);

	[DllImport("kernel32.dll")]
	private static extern IntPtr OpenFileMapping(uint dwDesiredAccess, bool bInheritHandle, string lpName);

	[DllImport("kernel32.dll")]
	private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, UIntPtr dwNumberOfBytesToMap);

	[DllImport("kernel32.dll")]
	private static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

	[DllImport("kernel32.dll")]
	private static extern bool CloseHandle(IntPtr hObject);
}
