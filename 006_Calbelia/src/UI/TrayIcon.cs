using System;
using System.Windows.Forms;
using MenuForms = System.Windows.Forms;
using Calbelia.UI;


using Calbelia;


namespace Calbelia.UI
{
	/// <summary>
	/// The NotifyIcon class is used to expose the shell_NotifyIcon functions.
	/// </summary> 
	/// <remarks>
	/// Applications use this class to create an icon in the notification area.
	/// </remarks>
	public class NotifyIcon 
	{
		// To cache shell32.dll version information: determines whether NOTIFYICONDATA cbSize should 
		// be 'System' (shell32.dll version 5.0 and later) or 'Win95' (earlier shell32.dll versions)
		private static uint _shell32MajorVersion;    // Major version of shell32.dll

		/// <summary>
		/// Window that owns the icon; together with _iconId it identifies one icon in the
		/// notification area.
		/// </summary>
		private IntPtr _hWndNI;						// Wnd for tray icon
		/// <summary>
		/// Two icons on the same window must have different ids.
		/// </summary>
		private uint _iconId;						// Internal ID of specific tray icon
	}
	/// <summary>
	/// Flags that annotate the balloon notification icon in the notification balloon.
	/// </summary>
	public enum NotifyIconInfoTip
	{
		/// <summary>
		/// Info flag
		/// </summary>
		Info			= 0x01,
		/// <summary>
		/// Warning flag
		/// </summary>
		Warning			= 0x02,
		/// <summary>
		/// Error flag
		/// </summary>
		Error			= 0x03,
		/// <summary>
		/// No icon flag
		/// </summary>
		None			= 0x00,
		/// <summary>
		/// No sound flag
		/// </summary>
		NoSound			= 0x10
	}
}
