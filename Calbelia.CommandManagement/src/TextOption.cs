using System.Windows.Forms;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Summary description for TextOption.
	/// </summary>
	public class TextOption : Control
	{
		public TextOption()
		{
		}

		public void Choose()
		{
			// Raises Click as if the option had been chosen. Handlers receive null EventArgs.
			OnClick(null);
		}
	}
}
