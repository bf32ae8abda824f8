/*
 * Label that draws its own text, left-aligned and vertically centred, and adopts its parent's
 * background colour on each paint.
 */
using System.Windows.Forms;
namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	internal class CustomLabel : Label
	{
		public CustomLabel()
			:base()
		{
			SetStyle(ControlStyles.UserPaint, true); 
		}

		protected override void OnPaint(PaintEventArgs e)
		{		
			System.Drawing.SolidBrush s = new System.Drawing.SolidBrush(this.ForeColor);
			
			this.BackColor = this.Parent.BackColor;

			// The text top is the middle of the client area minus half the font height. For
			// example, height 20 and font height 12 give 4.
			e.Graphics.DrawString(this.Text,this.Font,s, 0,this.ClientRectangle.Y + this.ClientRectangle.Height / 2 -
				this.Font.GetHeight(e.Graphics) /2);
		}
	}
}
