/*
 * Names the numeric Win32 window message identifiers as members of one int-backed enum, so a
 * message number can be cast to or from WindowMessage and compared against a named value. The type
 * holds no state or behavior. Several names share one value, and the First/Last pairs mark
 * inclusive ranges rather than single messages, so one received number may match more than one
 * name.
 */
using System;

namespace Calbelia.Win32 {
	/// <summary>
	/// Because members share values, Enum.ToString or Enum.GetName on such a number may return any
	/// of the sharing names. A switch also cannot list two of them as separate case labels, since
	/// the compiler rejects duplicate case values.
	/// </summary>
	public enum WindowMessage {
		/// <summary>
		/// Start of the range open to a window class's own private messages; a custom message is
		/// formed as User plus an offset, for example (int)WindowMessage.User + 5 gives 0x0405
		/// (1029).
		/// </summary>
		User = 0x0400, // 1024
		MenuCommand = 0x0126, // 294
		GetObjectA = 0x003D, // 61
		Enable = 0x000A, // 10
		Create = 0x0001, // 1
		Char = 0x0102, // 258
		ShowWindow = 0x0018, // 24
		SetFocus = 0x0007, // 7
		SetCursor = 0x0020, // 32
		Size = 0x0005, // 5
		Help = 0x0053, // 83
		ContextMenu = 0x007B, // 123
		Command = 0x0111, // 273
		XButtonUp = 0x020C, // 524
		XButtonDown = 0x020B, // 523
		XButtonDblClk = 0x020D, // 525
		WinIniChange = 0x001A, // 26
		WindowPosChanging = 0x0046, // 70
		WindowPosChanged = 0x0047, // 71
		VScrollClipboard = 0x030A, // 778
		VScroll = 0x0115, // 277
		VKeyToItem = 0x002E, // 46
		UserChanged = 0x0054, // 84
		UpdateUIState = 0x0128, // 296
		UninitMenuPopup = 0x0125, // 293
		Undo = 0x0304, // 772
		Timer = 0x0113, // 275
		TimeChange = 0x001E, // 30
		TCard = 0x0052, // 82
		SysKeyUp = 0x0105, // 261
		SysKeyDown = 0x0104, // 260
		SysDeadChar = 0x0107, // 263
		SysCommand = 0x0112, // 274
		SysColorChange = 0x0015, // 21
		SysChar = 0x0106, // 262
		SyncPaint = 0x0088, // 136
		StyleChanging = 0x007C, // 124
		StyleChanged = 0x007D, // 125
		SpoolerStatus = 0x002A, // 42
		Sizing = 0x0214, // 532
		SizeClipboard = 0x030b, // 779
		/// <summary>
		/// Shares 0x001A with WinIniChange, so a check against either name matches the same
		/// message.
		/// </summary>
		SettingChange = 0x001A, // 26
		SetText = 0x000C, // 12
		SetRedraw = 0x000B, // 11
		SetIcon = 0x0080, // 128
		SetHotKey = 0x0032, // 50
		SetFont = 0x0030, // 48
		RenderFormat = 0x0305, // 773
		RenderAllFormats = 0x0306, // 774
		RButtonUp = 0x0205, // 517
		RButtonDown = 0x0204, // 516
		RButtonDblClk = 0x0206, // 518
		Quit = 0x0012, // 18
		QueueSync = 0x0023, // 35
		QueryUIState = 0x0129, // 297
		QueryOpen = 0x0013, // 19
		QueryNewPalette = 0x030F, // 783
		QueryEndSession = 0x0011, // 17
		QueryDragIcon = 0x0037, // 55
		PrintClient = 0x0318, // 792
		Print = 0x0317, // 791
		PowerBroadcast = 0x0218, // 536
		Power = 0x0048, // 72
		PenWinLast = 0x038F, // 911
		PenWinFirst = 0x0380, // 896
		Paste = 0x0302, // 770
		ParentNotify = 0x0210, // 528
		PaletteIschanging = 0x0310, // 784
		PaletteChanged = 0x0311, // 785
		PaintIcon = 0x0026, // 38
		PaintClipboard = 0x0309, // 777
		Paint = 0x000F, // 15
		Null = 0x0000, // 0
		NotifyFormat = 0x0055, // 85
		Notify = 0x004E, // 78
		NextMenu = 0x0213, // 531
		NextDlgCtl = 0x0028, // 40
		NcXButtonUp = 0x00AC, // 172
		NcXButtonDown = 0x00AB, // 171
		NcXButtonDblClk = 0x00AD, // 173
		NcRButtonUp = 0x00A5, // 165
		NcRButtonDown = 0x00A4, // 164
		NcRButtonDblClk = 0x00A6, // 166
		NcPaint = 0x0085, // 133
		NcMouseMove = 0x00A0, // 160
		NcMouseLeave = 0x02A2, // 674
		NcMouseHover = 0x02A0, // 672
		NcMButtonUp = 0x00A8, // 168
		NcMButtonDown = 0x00A7, // 167
		NcMButtonDblclk = 0x00A9, // 169
		NcLButtonUp = 0x00A2, // 162
		NcLButtonDown = 0x00A1, // 161
		NcLButtonDblclk = 0x00A3, // 163
		NcHittest = 0x0084, // 132
		NcDestroy = 0x0082, // 130
		NcCreate = 0x0081, // 129
		NcCalcsize = 0x0083, // 131
		NcActivate = 0x0086, // 134
		Moving = 0x0216, // 534
		Move = 0x0003, // 3
		MouseWheel = 0x020A, // 522
		MouseMove = 0x0200, // 512
		MouseLeave = 0x02A3, // 675
		/// <summary>
		/// Ends the mouse range at the same value as XButtonDblClk; a message m is in range when
		/// MouseFirst &lt;= m &lt;= MouseLast, so 0x0201 (LButtonDown) is inside and 0x020E is
		/// outside. MouseHover and MouseLeave (0x02A1, 0x02A3) lie past this bound, so a range test
		/// alone misses them.
		/// </summary>
		MouseLast = 0x020D, // 525
		MouseHover = 0x02A1, // 673
		MouseFirst = 0x0200, // 512
		MouseActivate = 0x0021, // 33
		MenuSelect = 0x011F, // 287
		MenuRButtonUp = 0x0122, // 290
		MenuGetObject = 0x0124, // 292
		MenuDrag = 0x0123, // 291
		MenuChar = 0x0120, // 288
		MeasureItem = 0x002C, // 44
		MdiTile = 0x0226, // 550
		MdiSetMenu = 0x0230, // 560
		MdiRestore = 0x0223, // 547
		MdiRefreshMenu = 0x0234, // 564
		MdiNext = 0x0224, // 548
		MdiMaximize = 0x0225, // 549
		MdiIconArrange = 0x0228, // 552
		MdiGetActive = 0x0229, // 553
		MdiDestroy = 0x0221, // 545
		MdiCreate = 0x0220, // 544
		MdiCascade = 0x0227, // 551
		MdiActivate = 0x0222, // 546
		MButtonUp = 0x0208, // 520
		MButtonDown = 0x0207, // 519
		MButtonDblClk = 0x0209, // 521
		LButtonUp = 0x0202, // 514
		LButtonDown = 0x0201, // 513
		LButtonDblClk = 0x0203, // 515
		KillFocus = 0x0008, // 8
		KeyUp = 0x0101, // 257
		/// <summary>
		/// KeyFirst equals KeyDown, so the inclusive key range 0x0100 to 0x0108 covers KeyDown
		/// through SysDeadChar plus 0x0108 itself, which no other member names.
		/// </summary>
		KeyLast = 0x0108, // 264
		KeyFirst = 0x0100, // 256
		KeyDown = 0x0100, // 256
		InputLangChangeRequest = 0x0050, // 80
		InputLangChange = 0x0051, // 81
		InitMenuPopup = 0x0117, // 279
		InitMenu = 0x0116, // 278
		InitDialog = 0x0110, // 272
		ImeStartComposition = 0x010D, // 269
		ImeSetContext = 0x0281, // 641
		ImeSelect = 0x0285, // 645
		ImeRequest = 0x0288, // 648
		ImeNotify = 0x0282, // 642
		ImeKeyUp = 0x0291, // 657
		/// <summary>
		/// Shares 0x010F with ImeComposition; it closes the run 0x010D to 0x010F formed by
		/// ImeStartComposition, ImeEndComposition and ImeComposition.
		/// </summary>
		ImeKeyLast = 0x010F, // 271
		ImeKeyDown = 0x0290, // 656
		ImeEndComposition = 0x010E, // 270
		ImeControl = 0x0283, // 643
		ImeCompositionFull = 0x0284, // 644
		ImeComposition = 0x010F, // 271
		ImeChar = 0x0286, // 646
		IconEraseBkgnd = 0x0027, // 39
		HScrollClipboard = 0x030E, // 782
		HScroll = 0x0114, // 276
		HotKey = 0x0312, // 786
		HandHeldLast = 0x035F, // 863
		HandHeldFirst = 0x0358, // 856
		GetTextLength = 0x000E, // 14
		GetText = 0x000D, // 13
		GetMinMaxInfo = 0x0024, // 36
		GetIcon = 0x007F, // 127
		GetHotKey = 0x0033, // 51
		GetFont = 0x0031, // 49
		GetDlgCode = 0x0087, // 135
		FontChange = 0x001D, // 29
		ExitSizeMove = 0x0232, // 562
		ExitMenuLoop = 0x0212, // 530
		EraseBkgnd = 0x0014, // 20
		EnterSizeMove = 0x0231, // 561
		EnterMenuLoop = 0x0211, // 529
		EnterIdle = 0x0121, // 289
		EndSession = 0x0016, // 22
		DropFiles = 0x0233, // 563
		DrawItem = 0x002B, // 43
		DrawClipboard = 0x0308, // 776
		DisplayChange = 0x007E, // 126
		DevModeChange = 0x001B, // 27
		DeviceChange = 0x0219, // 537
		DestroyClipboard = 0x0307, // 775
		Destroy = 0x0002, // 2
		DeleteItem = 0x002D, // 45
		DeadChar = 0x0103, // 259
		Cut = 0x0300, // 768
		CtlColorStatic = 0x0138, // 312
		CtlColorScrollbar = 0x0137, // 311
		CtlColorMsgbox = 0x0132, // 306
		CtlColorListbox = 0x0134, // 308
		CtlColorEdit = 0x0133, // 307
		CtlColorDlg = 0x0136, // 310
		CtlColorBtn = 0x0135, // 309
		CopyData = 0x004A, // 74
		Copy = 0x0301, // 769
		CompareItem = 0x0039, // 57
		Compacting = 0x0041, // 65
		CommNotify = 0x0044, // 68
		Close = 0x0010, // 16
		Clear = 0x0303, // 771
		ChildActivate = 0x0022, // 34
		CharToItem = 0x002F, // 47
		ChangeUIState = 0x0127, // 295
		ChangeCBChain = 0x030D, // 781
		CaptureChanged = 0x0215, // 533
		CancelMode = 0x001F, // 31
		CancelJournal = 0x004B, // 75
		AskCBFormatName = 0x030C, // 780
		AppCommand = 0x0319, // 793
		/// <summary>
		/// Start of a second private range above the User range, for messages defined within one
		/// application; App + 1 gives 0x8001 (32769).
		/// </summary>
		App = 0x8000, // 32768
		/// <summary>
		/// AfxFirst/AfxLast, HandHeldFirst/HandHeldLast and PenWinFirst/PenWinLast are inclusive
		/// bounds; AfxFirst 0x0360 to AfxLast 0x037F spans 32 values.
		/// </summary>
		AfxLast = 0x037F, // 895
		AfxFirst = 0x0360, // 864
		ActivateApp = 0x001C, // 28
		Activate = 0x0006, // 6
	}
}
