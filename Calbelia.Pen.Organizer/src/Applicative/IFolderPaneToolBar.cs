namespace Calbelia.Pen.Organizer.Applicative
{
	using System.Windows.Forms;

	/// <summary>
	/// User Interface of the folder pane.
	/// </summary>
	public interface IFolderPaneToolBar
	{
		#region Properties

		/// <summary>
		/// Main view command.
		/// </summary>
		ToolBarButton ViewMainButton
		{
			// Switches the folder pane to the main folders.
			get;
		}

		/// <summary>
		/// All view command.
		/// </summary>
		ToolBarButton ViewAllButton
		{
			// Switches the folder pane to all folders.
			get;
		}
		
		#endregion

	} // interface IFolderPaneToolBar
} // namespace Calbelia.Pen.Organizer.Applicative
