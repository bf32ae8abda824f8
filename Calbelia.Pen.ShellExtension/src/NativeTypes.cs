using System;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.ShellExtension
{
	/// <summary>
	/// The HRESULT values the handlers return.
	/// </summary>
	static class ComCodes
	{
		public const int  S_OK      = 0;
		public const int  S_FALSE   = 1;
		public const uint E_FAIL    = 0x80004005;
		public const uint E_NOTIMPL = 0x80004001;
	}

	// The native shell and Win32 structures the handlers read and fill, in the platform's layout.

	/// <summary>GUID.</summary>
	public struct _GUID { public Guid Value; }

	/// <summary>FILETIME.</summary>
	public struct _FILETIME { public uint dwLowDateTime; public uint dwHighDateTime; }

	/// <summary>SIZE.</summary>
	public struct tagSIZE { public int cx; public int cy; }

	/// <summary>VARIANT (16 bytes on 32-bit, 24 on 64-bit).</summary>
	public struct tagVARIANT { public ushort vt; public ushort wReserved1, wReserved2, wReserved3; public IntPtr data1; public IntPtr data2; }

	/// <summary>SHCOLUMNID.</summary>
	public struct SHCOLUMNID { public Guid fmtid; public uint pid; }

	/// <summary>SHCOLUMNINIT.</summary>
	public unsafe struct SHCOLUMNINIT { public uint dwFlags; public uint dwReserved; public fixed char wszFolder[260]; }

	/// <summary>SHCOLUMNINFO.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct SHCOLUMNINFO
	{
		public SHCOLUMNID scid;
		public ushort vt;
		public uint fmt;
		public uint cChars;
		public uint csFlags;
		public fixed char wszTitle[80];
		public fixed char wszDescription[128];
	}

	/// <summary>SHCOLUMNDATA.</summary>
	public unsafe struct SHCOLUMNDATA
	{
		public uint dwFlags;
		public uint dwFileAttributes;
		public uint dwReserved;
		public char* pwszExt;
		public fixed char wszFile[260];
	}

	/// <summary>CMINVOKECOMMANDINFO; lpVerb holds the command's offset when it is not a verb name.</summary>
	public unsafe struct _CMINVOKECOMMANDINFO
	{
		public uint cbSize;
		public uint fMask;
		public void* hwnd;
		public sbyte* lpVerb;
		public sbyte* lpParameters;
		public sbyte* lpDirectory;
		public int nShow;
		public uint dwHotKey;
		public void* hIcon;
	}

	/// <summary>An item id list (PIDL); only passed through.</summary>
	public struct _ITEMIDLIST { public ushort cb; }

	/// <summary>A native COM IDataObject, read through Marshal.GetObjectForIUnknown.</summary>
	public struct IDataObject { public IntPtr lpVtbl; }

	/// <summary>A native COM IMalloc.</summary>
	public struct IMalloc { public IntPtr lpVtbl; }

	/// <summary>OSVERSIONINFOA.</summary>
	public unsafe struct _OSVERSIONINFOA
	{
		public uint dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
		public fixed sbyte szCSDVersion[128];
	}

	/// <summary>MENUITEMINFOA.</summary>
	public unsafe struct tagMENUITEMINFOA
	{
		public uint cbSize, fMask, fType, fState, wID;
		public void* hSubMenu, hbmpChecked, hbmpUnchecked;
		public UIntPtr dwItemData;
		public sbyte* dwTypeData;
		public uint cch;
		public void* hbmpItem;
	}

	/// <summary>SECURITY_ATTRIBUTES.</summary>
	public unsafe struct _SECURITY_ATTRIBUTES { public uint nLength; public void* lpSecurityDescriptor; public int bInheritHandle; }

	/// <summary>STARTUPINFOA.</summary>
	public unsafe struct _STARTUPINFOA
	{
		public uint cb;
		public sbyte* lpReserved, lpDesktop, lpTitle;
		public uint dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
		public ushort wShowWindow, cbReserved2;
		public byte* lpReserved2;
		public void* hStdInput, hStdOutput, hStdError;
	}

	/// <summary>PROCESS_INFORMATION.</summary>
	public unsafe struct _PROCESS_INFORMATION { public void* hProcess, hThread; public uint dwProcessId, dwThreadId; }

	/// <summary>A 32-bit slot holding a GCHandle to a RegistryKey (Module.AttachRegistryKey).</summary>
	public struct PRegistryKey { public int handle; }

	/// <summary>The same slot, as Module.FreeHandle takes it.</summary>
	public struct HandleSlot { public int handle; }
}
