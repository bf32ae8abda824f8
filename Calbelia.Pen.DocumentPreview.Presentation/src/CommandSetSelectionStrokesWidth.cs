using Calbelia.CommandManagement;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Changes the width of the selected strokes as an undoable edit and mirrors the width in the
	/// toolbar unless the stroke or background tool owns it.
	/// </summary>
	public class CommandSetSelectionStrokesWidth : GenericReversibleCommand
	{
		public CommandSetSelectionStrokesWidth (IDocumentPreview controller)
			: base (PageControlCommands.SetSelectionStrokesWidth, controller)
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
                // commandArgs must be a boxed float, so a double or int here throws
                // InvalidCastException.
                m_controller.EditionToolBar.PenWidth = (float)commandArgs;
            }
        }
                
        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandSetSelectionStrokesWidthToolTip");
            }
        }
	}
}
