using System;
using System.Threading;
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

		/// <summary>
		/// The tray program's icon the balloons show over.
		/// </summary>
		private MenuForms.NotifyIcon _trayIcon;

		/// <summary>
		/// The thread that made the tray program's icon, where the balloons are shown and hidden.
		/// </summary>
		private SynchronizationContext _context;

		/// <summary>
		/// Gets or sets the tray program's icon the balloons show over; without one, no balloon is shown.
		/// </summary>
		public MenuForms.NotifyIcon TrayIcon
		{
			get { return _trayIcon; }
			set { _trayIcon = value; _context = SynchronizationContext.Current; }
		}

		/// <summary>
		/// Shows a balloon tip over the tray icon.
		/// </summary>
		/// <param name="icon">The icon of the balloon; NoSound is ignored.</param>
		/// <param name="title">The title of the balloon.</param>
		/// <param name="text">The text of the balloon.</param>
		/// <param name="timeout">The display time in milliseconds, or -1 for the longest time the shell allows (30 s).</param>
		public void ShowBalloon(NotifyIconInfoTip icon, string title, string text, int timeout)
		{
			if (_trayIcon == null)
				return;
			MenuForms.ToolTipIcon tipIcon = MenuForms.ToolTipIcon.None;
			switch ((NotifyIconInfoTip)((int)icon & 0x0F))
			{
				case NotifyIconInfoTip.Info: tipIcon = MenuForms.ToolTipIcon.Info; break;
				case NotifyIconInfoTip.Warning: tipIcon = MenuForms.ToolTipIcon.Warning; break;
				case NotifyIconInfoTip.Error: tipIcon = MenuForms.ToolTipIcon.Error; break;
			}
			// Mono's X driver deadlocks when a NotifyIcon is changed off the thread that made it (the balloons'
			// timer calls here): the change is posted to that thread.
			_context.Post(delegate { _trayIcon.ShowBalloonTip(timeout < 0 ? 30000 : timeout, title, text, tipIcon); }, null);
		}

		/// <summary>
		/// Hides the balloon tip shown over the tray icon.
		/// </summary>
		public void HideBalloon()
		{
			if (_trayIcon == null || !_trayIcon.Visible)
				return;
			// The shell drops an icon's balloon when the icon is removed and added again (on the icon's thread, as above).
			_context.Post(delegate { _trayIcon.Visible = false; _trayIcon.Visible = true; }, null);
		}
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
