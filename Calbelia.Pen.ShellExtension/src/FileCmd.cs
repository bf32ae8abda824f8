/*
 * Base commands run from the context menu; FileCmd keeps the list of selected files for its
 * subclasses.
 */
using System.Collections;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Persistence;


namespace Calbelia.Pen.ShellExtension
{
	abstract class Cmd
	{
		abstract public void Invoke();	
	}

	abstract class FileCmd : Cmd
	{
		protected ArrayList    m_files;
		public    FileCmd(ArrayList files) : base()
		{
			m_files = files;
		}
	}
}
