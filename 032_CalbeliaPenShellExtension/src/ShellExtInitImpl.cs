using Microsoft.Win32;
using System.Windows.Forms;

namespace Calbelia.Pen.ShellExtension
{
	public class ShellExtInitImpl : gcIShellExtInit
	{
		/// <summary>
		/// Drop handle from shell initialization, exposed read-only to subclasses.
		/// </summary>
		private unsafe void *m_hDrop;
		
		public  ShellExtInitImpl() : base()
		{

		}

		// Properties
		protected unsafe void* HandleDrop    { get { return m_hDrop; } }
	}
}
