/*
 * Adapts a Windows Forms menu item into a command whose Invoke simulates a click on it.
 */
using System.Windows.Forms;

namespace Calbelia.Pen.ShellExtension
{
	class ActionCmd : Cmd
	{
		private MenuItem m_item;

		public ActionCmd( MenuItem item ) 
		{
			m_item = item;
		}
		public override void Invoke()
		{
			m_item.PerformClick();
		}
	}
}
