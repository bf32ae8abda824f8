using System.Windows.Forms;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// A read-only text box for help texts: it takes no focus, so no caret or selection shows.
	/// </summary>
	public class CustomTextBox : TextBox
	{
		public CustomTextBox()
		{
			SetStyle(ControlStyles.Selectable, false);
		}
	}
}
