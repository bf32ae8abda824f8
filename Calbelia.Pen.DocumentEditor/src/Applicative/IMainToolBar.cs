using System.Windows.Forms;

namespace Calbelia.Pen.DocumentEditor.Applicative
{
    /// <summary>
    /// User Interface of the editor's main toolbar.
    /// </summary>
    public interface IMainToolBar
    {
        /// <summary>
        /// Whether the toolbar is shown.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// The toolbar holding the buttons.
        /// </summary>
        ToolBar ParentToolBar { get; }

        ToolBarButton PrintButton { get; }
        ToolBarButton OpenButton { get; }
        ToolBarButton SaveButton { get; }
        ToolBarButton CutButton { get; }
        ToolBarButton CopyButton { get; }
        ToolBarButton PasteButton { get; }
        ToolBarButton UndoButton { get; }
        ToolBarButton RedoButton { get; }
        ToolBarButton InsertBlankPageButton { get; }
        ToolBarButton InsertPageFromFileButton { get; }
        ToolBarButton RotatePageLeftButton { get; }
        ToolBarButton RotatePageRightButton { get; }
    }
}
