using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Ink;
using Calbelia.Configuration;
using Calbelia.Configuration.Registry;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Actions.MicrosoftActions.Journal
{
	/// <summary>
	/// This class just calls Journal to do the sending.
	/// </summary>
	public class JournalHelper
	{
		#region constants
		const string Drawing = "drawing";
		const string JournalWindow = "JournalApp";
		const string JournalRegistry = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Journal.exe\";
		const string InkCollectorCLSID = "{43FB1553-AD74-4EE8-88E4-3E6DAAC915DB}";
		#endregion
		
		#region fields
		InkCollector m_inkCollector = null;
		PluginsData m_data = null;
		Form m_form = new Form();
		System.Drawing.Graphics m_graphics = null;
		static string JournalApp = string.Empty;
		#endregion

		#region constructor & initialization
		/// <summary>
		/// Construction failures are swallowed, so the collector and graphics may be left null.
		/// </summary>
		public JournalHelper(PluginsData data)
		{
			try
			{
				m_data = data;
				m_inkCollector = new InkCollector();
				m_graphics = m_form.CreateGraphics();
			}
			catch(Exception){}
		}
		#endregion

		#region methods
		/// <summary>
		/// Opens each page in Journal: the page is saved as an image in the temp folder
		/// ("&lt;document&gt; NNN.jpg") and Journal is started on that file.
		/// </summary>
		public void CreateJournalNote()
		{
			try
			{
				int pageIndex = 1;
				for (Page page = m_data.GetNextPage(true); page != null; page = m_data.GetNextPage())
				{
					string imagePath = Outlook.OutlookHelper.GenerateImage(m_data.DocumentName, page, pageIndex);
					Process.Start(new ProcessStartInfo(JournalApp, "\"" + imagePath + "\""));
					pageIndex++;
				}
			}
			catch(Exception){}
		}

		/// <summary>
		/// Also caches the Journal path in the static JournalApp as a side effect; an empty
		/// registry value counts as not installed.
		/// </summary>
		public static bool IsJournalInstalled()
		{
			IConfiguration config = new RegistryManager();
			JournalApp = config.GetString(JournalRegistry,"");
			if(JournalApp.Length == 0)
				return false;
			else
				return true;
		}
		#endregion	
	}
}
