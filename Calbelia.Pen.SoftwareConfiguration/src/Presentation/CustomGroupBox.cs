/*
 * GroupBox that may take a transparent BackColor, letting its parent show through.
 */
using System.Windows.Forms;
namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	internal class CustomGroupBox : GroupBox
	{
		public CustomGroupBox()
			:base()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true); 
		} 
	}
}
