using Calbelia.CommandManagement;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Command for moving the selection by an offset given as a Point.
	/// </summary>
	public class CommandTranslateSelection :  AbstractReversibleCommand
	{
		private PageControl m_pageControl;
		private Point m_translation;
		private bool m_previouslySynchronizable;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CommandTranslateSelection(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		/// <summary>
		/// Implements <see cref="ICommand.Runnable"/>. This command is runnable WHEN the current drawing manager's selection isn't empty,
		/// and the current drawing manager isn't null and <see cref="PageControl.IsReadOnly"/> is false
		/// </summary>
		public override bool Runnable
		{
			get
			{
				if (m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
				{
					return false;
				}
				return (! m_pageControl.DrawingManager.Selection.IsEmpty);
			}
		}

		/// <summary>
		/// Stores the translation and the page's synchronizable state.
		/// </summary>
		public override void SetUp(object commandArgs)
		{
			// A non-Point argument leaves the earlier translation unchanged, which starts out as
			// (0,0).
			if (commandArgs is Point)
			{
				m_translation = (Point)commandArgs;
			}
			// The flag is stored even when the argument is ignored.
			m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
		}
	}
}
