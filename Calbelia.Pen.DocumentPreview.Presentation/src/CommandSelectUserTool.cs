/*
 * Global command that switches the user selection tool and first brings the preview's widgets in
 * line with the chosen tool. When the arguments are a SelectionToolEnum, SetUp hides the time
 * line. For TimeLine it shows the time line again, resets the selector's minimum and both cursors
 * to zero, and refreshes it. For Pen or Line it copies the selected page control's drawing pen
 * color and width into the edition toolbar. Only after that does the base SetUp prepare the
 * sub-commands of both page controls.
 */
using System;


using Calbelia.CommandManagement;
using Calbelia.Notifications;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    public class CommandSelectUserTool : GlobalDocumentGenericCommand
	{
		public CommandSelectUserTool (IDocumentPreview controller)
			: base (PageControlCommands.SelectUserTool, controller)
		{
		}

        public override void SetUp(object commandArgs)
        {
            if (commandArgs is PageControl.SelectionToolEnum)
            {
                // Hidden first so that only the TimeLine case leaves the time line visible.
                m_controller.TimeLineVisible = false;

                switch ((PageControl.SelectionToolEnum)commandArgs)
                {
                    case PageControl.SelectionToolEnum.TimeLine:
                        m_controller.TimeLineVisible = true;
                        m_controller.TimeSpanSelector.Minimum = 0;
                        m_controller.TimeSpanSelector.ValueC1 = 0;                     
                        m_controller.TimeSpanSelector.ValueC2 = 0;
                        m_controller.UpdateTimeLine();
                        break;

                    case PageControl.SelectionToolEnum.Pen:
                    case PageControl.SelectionToolEnum.Line:
                        m_controller.EditionToolBar.PenColor = m_controller.SelectedPageControl.DrawingPen.Color;
                        m_controller.EditionToolBar.PenWidth = m_controller.SelectedPageControl.DrawingPen.Width;
                        break;
                }
            }
            base.SetUp(commandArgs);
        }

        public override void Execute(object sender, EventArgs e)
        {
            base.Execute(sender, e);
        }
	}
}
