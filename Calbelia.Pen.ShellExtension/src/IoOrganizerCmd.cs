/*
 * Turns the selected files into command-line arguments for grouping or ungrouping and passes them
 * to the base class's RunIoOrganizer, showing an error box when the result is nonzero. GroupCmd
 * sends every file, UngroupCmd only the first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.Utilities;
using Microsoft.Win32;

namespace Calbelia.Pen.ShellExtension
{
	abstract partial class IoOrganizerCmd : FileCmd
	{
		public IoOrganizerCmd(ArrayList files) : base(files)
		{
		}
	}

	class GroupCmd : IoOrganizerCmd
	{
		public GroupCmd(ArrayList files) : base(files)
		{
		}	
		
		//////////////////////////////////////////////////////////////
		//***	Methodds ***//
		//////////////////////////////////////////////////////////////		

		public override void Invoke()
		{
			int i;
			String args="/group";
			// Each file is quoted and appended, so files a.x and b y.x give /group "a.x" "b y.x";
			// the quotes keep paths with spaces whole.
			for ( i = 0 ; i < m_files.Count ; i++ )
				args = String.Format( "{0} \"{1}\"" , args , m_files[i].ToString( )) ;
			if (RunIoOrganizer( args )!=0)
			{
				// Handwritten file Version is not supported or file is corrupted.
				MessageBox.Show( Resources.Manager.GetString( "ErrorInvalidFile" ), Resources.Manager.GetString( "ErrorGroup" ), MessageBoxButtons.OK, MessageBoxIcon.Error );	
			}
		}
	}

	class UngroupCmd : IoOrganizerCmd
	{
		public UngroupCmd(ArrayList files) : base(files)
		{
		}	
		
		//////////////////////////////////////////////////////////////
		//***	Methodds ***//
		//////////////////////////////////////////////////////////////		

		public override void Invoke()
		{
			String args="/ungroup";
			// Only the first file is passed, so selecting a.x gives /ungroup "a.x".
			args = String.Format( "{0} \"{1}\"" , args , m_files[0].ToString( )) ;
			if (RunIoOrganizer( args )!=0)
			{
				// Handwritten file Version is not supported or file is corrupted.
				MessageBox.Show( Resources.Manager.GetString( "ErrorInvalidFile" ), Resources.Manager.GetString( "ErrorUngroup" ), MessageBoxButtons.OK, MessageBoxIcon.Error );	
			}
		}
	}
}
