using System.Drawing;

namespace Calbelia.Pen.Printing.Applicative
{
	/// <summary>
	/// Interface for testing.
	/// </summary>
	public interface IPageSetupManager
	{
		/// <summary>
		/// Returns the page setup to use, allowing a test double in place of the dialog.
		/// </summary>
		PageSetup CustomizePageSetup(PageSetup ps);
	}
}
