/*
 * Opens one page of the previewed document in a separate editor process. SetUp takes the page
 * index and casts it directly, so any argument other than a boxed Int32 throws. Execute starts the
 * launcher executable from this assembly's folder, passing the quoted document name and a /page=
 * switch. If starting the process fails, it logs the failure instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

using Calbelia.CommandManagement;
using Calbelia.Diagnostics.Traces;
using Calbelia.Notifications;
using Calbelia.Pen.Utilities;
using Calbelia.Pen.HandwrittenData.Business;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.FileSystem.AccessManager;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandEditPage.
	/// </summary>
	public class CommandEditPage : AbstractCommand
	{
		protected IDocumentPreview	m_controller = null;
		protected int m_pageIndex;

		private static Calbelia.Diagnostics.Traces.LogTrace TRACE = new LogTrace(System.Diagnostics.TraceLevel.Warning);

		public CommandEditPage(string commandName, IDocumentPreview controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override bool Runnable
		{
			get
			{
				return m_controller.Document != null;
			}
		}
		public override void SetUp(object commandArgs)
		{
			m_pageIndex		= (Int32)commandArgs;
		}
			
		public override void Execute(object sender, EventArgs e)
		{
			Document doc = m_controller.Document;
			string cmd = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Calbelia.Pen.DocumentEditor.Launcher.exe");
			try
			{
				// For example, document "my notes.pen" and index 2 produce "my notes.pen" /page=2.
				// The quotes keep a name with spaces as a single argument. With no document, an
				// empty quoted name is passed.
				string arguments = String.Format("\"{0}\" /page={1}", doc != null ? doc.Name : String.Empty, m_pageIndex);
				Process.Start(cmd, arguments);
			} 
			catch
			{
				TRACE.Error("Could not open editor: {0} on document: {1}", cmd, String.Format("\"{0}\"",doc.Name));
			}
		}
		/// <summary>
		/// Get the tooltip for the command.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandEditPageToolTip");
			}
		}
	}
}
