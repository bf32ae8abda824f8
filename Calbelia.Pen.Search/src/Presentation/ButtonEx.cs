using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Search.Presentation
{
	/// <summary>
	/// Summary description for ButtonEx.
	/// </summary>
	public class ButtonEx : System.Windows.Forms.Button
	{
		/// <summary>
		/// A button that always draws with the system flat style.
		/// </summary>
		public ButtonEx() : base()
		{
            // System style hands painting to the operating system, so visual styles apply; Image
            // and BackColor settings are then not drawn.
            this.FlatStyle = System.Windows.Forms.FlatStyle.System;
		}
	}
}
