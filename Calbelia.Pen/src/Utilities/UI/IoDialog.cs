using System.Windows.Forms;

namespace Calbelia.Pen.Utilities.UI
{
	/// <summary>
	/// Base form of the dialogs and windows of the suite.
	/// </summary>
	public class IoDialog : System.Windows.Forms.Form
	{
	}
}
