using System.Windows.Forms;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.DocumentEditor.Applicative
{
    /// <summary>
    /// User Interface of the editor's main window.
    /// </summary>
    public interface IEditorView : IWin32Window
    {
        /// <summary>
        /// Display the window.
        /// </summary>
        void Show();

        /// <summary>
        /// Show the window as a modal dialog box.
        /// </summary>
        void ShowDialog();

        /// <summary>
        /// Hide the window.
        /// </summary>
        void Hide();

        /// <summary>
        /// Close the window.
        /// </summary>
        void Close();

        /// <summary>
        /// Whether the status bar is shown.
        /// </summary>
        bool StatusBarVisible { get; set; }

        /// <summary>
        /// The main toolbar.
        /// </summary>
        IMainToolBar MainToolBar { get; }

        /// <summary>
        /// The status bar panel showing contextual help.
        /// </summary>
        StatusBarPanel ContextualHelpPanel { get; }

        /// <summary>
        /// The document preview the editor hosts.
        /// </summary>
        IDocumentPreview DocumentPreview { get; }

        /// <summary>
        /// The document being edited.
        /// </summary>
        Document ActiveDocument { get; set; }
    }
}
