/*
 * Loads every selected file as a complete document and hands them all to a single print manager.
 */
using System;
using Calbelia.Pen.Printing.Applicative;
using Calbelia.Pen.HandwrittenData.Business;
using System.Collections;
using System.IO;
using Calbelia.Pen.HandwrittenData.Persistence;
using System.Windows.Forms;
using System.Drawing;

namespace Calbelia.Pen.ShellExtension
{
	class PrintCmd : FileCmd
	{
		public PrintCmd(ArrayList files) : base(files)
		{
		}
		
		//////////////////////////////////////////////////////////////////////
		//***	Inherited ICmd members								***//
		//////////////////////////////////////////////////////////////////////

		public override void Invoke()
		{
			try
			{
				int index;
				Document[] documents ;

				DocumentSerializer documentSerializer = DocumentSerializerFactory.Create();
				
				// One slot per file, in the same order as m_files.
				documents = new Document[m_files.Count] ;
				// All files are loaded before printing starts, so one unreadable file aborts the
				// whole print with a single error box and nothing is printed.
				for ( index = 0 ; index < m_files.Count ; index++ )
					documents[ index ] = documentSerializer.Load( m_files[index].ToString( ), Document.ModelType.All ) ;
				PrintManager printManager = new PrintManager( documents , null , null ) ;
				printManager.Print();
			}
			catch(Exception)
			{
				// Handwritten file Version is not supported or file is corrupted.
				MessageBox.Show( Resources.Manager.GetString( "ErrorInvalidFile" ), Resources.Manager.GetString( "ErrorPrint" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
		}
	}
}
