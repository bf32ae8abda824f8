using Calbelia.CommandManagement;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Recolours the selected strokes as an undoable edit and mirrors the colour in the toolbar
    /// unless the stroke or background tool owns it.
    /// </summary>
    public class CommandSetSelectionStrokesColor : GenericReversibleCommand
	{
		public CommandSetSelectionStrokesColor (IDocumentPreview controller)
			: base (PageControlCommands.SetSelectionColor, controller)
		{
		}

        public override void SetUp(object commandArgs)
        {
            base.SetUp (commandArgs);
            // Don't change the stroke width for the selection
            // when you select a new draw width, there is no reason
            // to change the selection
            if (m_controller.SelectedPageControl.UserSelectionTool != Pen.PageEditor.PageControl.SelectionToolEnum.Pen
                && m_controller.SelectedPageControl.UserSelectionTool != Pen.PageEditor.PageControl.SelectionToolEnum.Line)
            {
                // commandArgs must be a boxed System.Drawing.Color, or this cast throws.
                m_controller.EditionToolBar.PenColor = (System.Drawing.Color)commandArgs;
            }
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandSetSelectionStrokesColorToolTip");
            }
        }
	}
}
