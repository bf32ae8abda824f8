using System.Runtime.InteropServices;

/// <summary>
/// The C runtime's FILE, only ever handled through pointers returned by fopen.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct _iobuf
{
}

/// <summary>
/// Win32 OSVERSIONINFOA, as GetVersionExA fills it.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _OSVERSIONINFOA
{
	public uint dwOSVersionInfoSize;
	public uint dwMajorVersion;
	public uint dwMinorVersion;
	public uint dwBuildNumber;
	public uint dwPlatformId;
	public fixed sbyte szCSDVersion[128];
}

/// <summary>
/// Win32 module handle (HINSTANCE), only ever handled through pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct HINSTANCE__
{
	public int unused;
}
