/*
 * Sends each page of the plugin data to OneNote as a side note. Each page is rendered to an
 * enhanced metafile, a copy is placed on the clipboard, and the OneNote executable is started with
 * options that paste it. IsOneNoteInstalled fills the static executable path from the registry, so
 * it must run first; otherwise Process.Start receives an empty path and the per-page catch hides
 * the failure.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Calbelia.OS;
using Calbelia.Configuration;
using Calbelia.Configuration.Registry;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.Actions.MicrosoftActions.OneNote
{
	/// <summary>
	/// This class pastes each page as a side note into OneNote.
	/// </summary>
	public class OneNoteHelper
	{
		#region constants
		const string OneNoteRegistry = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\OneNote.exe\";
		const string OneNoteOptions = "/sidenote /paste";
		#endregion

		#region fields
		private PluginsData m_data = null;
		static string OneNoteApplication = string.Empty;
		#endregion

		#region constructor & initialization
		public OneNoteHelper(PluginsData data)
		{
			m_data = data;
		}
		#endregion

		#region methods
		/// <summary>
		/// The loop stops when GetNextPage returns null. Failures inside PasteImage are swallowed
		/// per page, while an exception from fetching a page ends the loop.
		/// </summary>
		public void CreateOneNote()
		{
			try
			{
				Page page = m_data.GetNextPage(true);
				while(page != null)
				{
					PasteImage(page);
					page = m_data.GetNextPage();
				}
			}
			catch(Exception){}
		}

		private void PasteImage(Page page)
		{
			try
			{
				DrawingManager dm = new DrawingManager(page);
				// Pages with layers are cropped to their drawing areas on a transparent
				// background; pages without layers use the full page bounds and no background
				// image.
				if(page.DrawingArea.Layers.Count > 0)
				{
					dm.BackgroundBrush = new SolidBrush(Color.Transparent);
					dm.GraphicsPage.Settings = new GraphicsPageSettings((int)Area.AreaType.Drawing);
					dm.DrawingContext.Bounds = DrawingContext.BoundsType.AreasBounds;
					dm.CalculateBounds();
				}
				else
				{
					dm.BackgroundImage = null;
					dm.DrawingContext.Bounds = DrawingContext.BoundsType.PageBounds;
				}

				ImageGenerator image = new ImageGenerator(dm);
				Metafile metafile = image.GetMetafile();
				CopyMetaFileToClipboard(metafile);
				Process.Start(new ProcessStartInfo(OneNoteApplication, OneNoteOptions));
				// Pauses three seconds per page before the next page's metafile replaces the
				// clipboard.
				Thread.Sleep(3000);
			}
			catch(Exception){}
		}

		/// <summary>
		/// Copies the handle because the clipboard takes ownership of data passed to
		/// SetClipboardData. The original handle is deleted whether or not the copy succeeded.
		/// </summary>
		private void CopyMetaFileToClipboard(Metafile image)
		{
			//Get the handle for the metafile
			IntPtr mfh = image.GetHenhmetafile();

			//Create a copy in memory for the clipboard
			IntPtr mfh_copy = Gdi32.CopyEnhMetaFile(mfh, new IntPtr(0));
			if(!mfh_copy.Equals(new IntPtr(0)))
			{
				//Copy it to the clipboard
				Form form = new Form();
				// A new form's window handle serves as the clipboard owner.
				if(User32.OpenClipboard(form.Handle))
				{
					if(User32.EmptyClipboard() != 0)
					{
						User32.SetClipboardData(14, mfh_copy);
						User32.CloseClipboard();
					}
				}
			}

			//Get rid of the original handle
			Gdi32.DeleteEnhMetaFile(mfh);
		}

		/// <summary>
		/// Fills the static path used by every instance; an empty registry value gives false.
		/// </summary>
		public static bool IsOneNoteInstalled()
		{
			IConfiguration config = new RegistryManager();
			OneNoteApplication = config.GetString(OneNoteRegistry,"");
			if(OneNoteApplication.Length == 0)
				return false;
			else
				return true;
		}
		#endregion	
	}
}
