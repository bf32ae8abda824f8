/*
 * Global command that sets the drawing pen width on both page controls. It then copies the
 * selected page control's resulting pen width back into the edition toolbar, unless strokes are
 * selected while a tool other than Pen or Line is active.
 */
using System;


using Calbelia.CommandManagement;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    public class CommandSetDrawingPenWidth : GlobalDocumentGenericCommand
	{
		public CommandSetDrawingPenWidth (IDocumentPreview controller)
			: base (PageControlCommands.SetDrawingPenWidth, controller)
		{
		}

        public override void Execute(object sender, EventArgs e)
        {
            base.Execute (sender, e);
            // Don't change the stroke width for the selection
            // when you select a new draw width, there is no reason
            // to change the selection
            if (m_controller.SelectedPageControl.DrawingManager == null
                || !m_controller.SelectedPageControl.DrawingManager.Selection.ContainsStrokes
                || m_controller.SelectedPageControl.UserSelectionTool == PageControl.SelectionToolEnum.Pen
                || m_controller.SelectedPageControl.UserSelectionTool == PageControl.SelectionToolEnum.Line)
            {
                // Reached when there is no drawing manager, the selection has no strokes, or Pen
                // or Line is the current tool; otherwise the toolbar keeps showing the selection's
                // width.
                m_controller.EditionToolBar.PenWidth = m_controller.SelectedPageControl.DrawingPen.Width;
            }
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandSetDrawingPenWidthToolTip");
            }
        }
	}
}
