/*
 * Shows a document properties dialog for the first selected file on a separate thread, so Invoke
 * returns without waiting for the dialog to close.
 */
using System;
using System.Collections;
using System.Threading;

using Calbelia.Pen.DocumentProperties.Presentation;
using System.Windows.Forms;

namespace Calbelia.Pen.ShellExtension
{
	class DocumentInfoCmd : FileCmd
	{
		public DocumentInfoCmd(ArrayList files) : base(files)
		{
		}

		///////////////////////////////////////////////////////////////////////
		//***	Inherited ICmd members								***//
		///////////////////////////////////////////////////////////////////////

		public override void Invoke()
		{
			try
			{
				// Only the first entry of m_files is used; an empty list throws here and ends in
				// the error message below.
				ShowDialog thread=new ShowDialog(m_files[0].ToString());
				// The catch below covers only creating and starting the thread; exceptions thrown
				// while the dialog runs are outside it.
				new Thread(new ThreadStart(thread.RunThread)).Start();
			}
			catch(Exception)
			{
				// Handwritten file Version is not supported or file is corrupted.
				MessageBox.Show( Resources.Manager.GetString( "ErrorInvalidFile" ), Resources.Manager.GetString( "ErrorDocumentInfo" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
		}

		private class ShowDialog
		{
			private string m_fileName;
			public ShowDialog(string fileName)
			{
				m_fileName=fileName;
			}
			public void RunThread()
			{
				Configuration.SetCurrentUICulture();
				PropertyPageForm uc=new PropertyPageForm();
				uc.FileName=m_fileName;
				uc.ShowDialog();
				uc.Dispose();
			}
		}
	}
}
