/*
 * Global command that applies the default text style on both page controls. It then refreshes the
 * edition toolbar's text style from the selected page control's comment color and font, unless the
 * toolbar is showing the text style of a selection.
 */
using System;
using System.Drawing;

using Calbelia.CommandManagement;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    public class CommandSetDefaultTextStyle : GlobalDocumentGenericCommand
	{
		public CommandSetDefaultTextStyle (IDocumentPreview controller)
			: base (PageControlCommands.SetDefaultTextStyle, controller)
		{
		}

        public override void Execute(object sender, EventArgs e)
        {
            base.Execute(sender, e);

            // Don't change the text width for the selection
            // when you click the Text button, there is no reason
            // to change the selection
            if (m_controller.SelectedPageControl.DrawingManager == null
                || m_controller.SelectedPageControl.UserSelectionTool == Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Text
                || !m_controller.SelectedPageControl.DrawingManager.Selection.ContainsText)
            {
                // Reached when there is no drawing manager, the Text tool is active, or the
                // selection holds no text; in the remaining case the toolbar keeps the selection's
                // style.
                m_controller.EditionToolBar.TextStyle = new Utilities.UI.TextStyle(m_controller.SelectedPageControl.CommentColor, m_controller.SelectedPageControl.Font);
            }
        }
		
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandSetDefaultTextStyleToolTip");
			}
		}		
	}
}
