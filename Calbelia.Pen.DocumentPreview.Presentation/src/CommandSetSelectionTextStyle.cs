using System.Drawing;

using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Presentation
{ 
    /// <summary>
    /// Applies a text style to the selection as an undoable edit and mirrors it in the toolbar
    /// unless the text tool is active.
    /// </summary>
    public class CommandSetSelectionTextStyle : GenericReversibleCommand
	{
		public CommandSetSelectionTextStyle (IDocumentPreview controller)
			: base (PageControlCommands.SetSelectionTextStyle, controller)
		{
		}

        public override void SetUp(object commandArgs)
        {
            base.SetUp(commandArgs);
            // Don't change the text width for the selection
            // when you click the Text button, there is no reason
            // to change the selection
            if (m_controller.SelectedPageControl.UserSelectionTool != Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Text)
            {
                // commandArgs must be a TextStyleParam, as built by the text-style invocation
                // contexts.
                m_controller.EditionToolBar.TextStyle = new Utilities.UI.TextStyle(((TextStyleParam)commandArgs).color, ((TextStyleParam)commandArgs).font);
            }
        }

		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandSetSelectionTextStyleToolTip");
			}
		}
	}
}
