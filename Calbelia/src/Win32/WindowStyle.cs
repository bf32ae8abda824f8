/*
 * Collects Win32 window style bits and extended style bits (the Ex members) in one int-backed enum
 * whose members are combined with bitwise OR. The two groups reuse the same bits; for example,
 * ExLayered and SysMenu are both 0x80000. Ex members therefore belong in the extended-style value
 * and the others in the basic one.
 */
namespace Calbelia.Win32 {
	#region WindowStyleNote
	/// <summary>
	/// WinUser.h 
	/// 
	/// WS_ equates taken from winuser.h
	/// </summary>
	#endregion
	public enum WindowStyle {
		Visible = 0x10000000, // 268435456
		TiledWindow = 0xCF0000, // 13565952
		Tiled = 0x0, // 0
		ThickFrame = 0x40000, // 262144
		TabStop = 0x10000, // 65536
		SysMenu = 0x80000, // 524288
		SizeBox = 0x40000, // 262144
		VScroll = 0x200000, // 2097152
		/// <summary>
		/// Popup | Border | SysMenu; the unchecked cast is needed because 0x80880000 is above
		/// int.MaxValue, so it wraps to the negative value.
		/// </summary>
		PopupWindow = unchecked((int)0x80880000), // -2138570752
		Popup = unchecked((int)0x80000000), // -2147483648
		/// <summary>
		/// Caption 0xC00000 | SysMenu 0x80000 | ThickFrame 0x40000 | MinimizeBox 0x20000 |
		/// MaximizeBox 0x10000 = 0xCF0000.
		/// </summary>
		OverlappedWindow = 0xCF0000, // 13565952
		Overlapped = 0x0, // 0
		MinimizeBox = 0x20000, // 131072
		Minimize = 0x20000000, // 536870912
		MaximizeBox = 0x10000, // 65536
		Maximize = 0x1000000, // 16777216
		Iconic = 0x20000000, // 536870912
		HScroll = 0x100000, // 1048576
		Group = 0x20000, // 131072
		ExWindowEdge = 0x100, // 256
		ExTransparent = 0x20, // 32
		ExTopmost = 0x8, // 8
		ExToolWindow = 0x80, // 128
		ExStaticEdge = 0x20000, // 131072
		ExRtlReading = 0x2000, // 8192
		ExRightScrollBar = 0x0, // 0
		ExRight = 0x1000, // 4096
		ExPaletteWindow = 0x188, // 392
		ExOverlappedWindow = 0x300, // 768
		ExNoParentNotify = 0x4, // 4
		ExNoInheritLayout = 0x100000, // 1048576
		ExNoActivate = 0x8000000, // 134217728
		ExMdiChild = 0x40, // 64
		ExLtrReading = 0x0, // 0
		ExLeftScrollBar = 0x4000, // 16384
		ExLeft = 0x0, // 0
		ExLayoutRtl = 0x400000, // 4194304
		ExLayered = 0x80000, // 524288
		ExDlgModalFrame = 0x1, // 1
		ExControlParent = 0x10000, // 65536
		ExContextHelp = 0x400, // 1024
		ExComposited = 0x2000000, // 33554432
		ExClientEdge = 0x200, // 512
		ExAppWindow = 0x40000, // 262144
		ExAcceptFiles = 0x10, // 16
		DlgFrame = 0x400000, // 4194304
		Disabled = 0x8000000, // 134217728
		ClipSiblings = 0x4000000, // 67108864
		ClipChildren = 0x2000000, // 33554432
		ChildWindow = 0x40000000, // 1073741824
		Child = 0x40000000, // 1073741824
		Caption = 0xC00000, // 12582912
		Border = 0x800000, // 8388608
		ActiveCaption = 0x1, // 1
	}
}
