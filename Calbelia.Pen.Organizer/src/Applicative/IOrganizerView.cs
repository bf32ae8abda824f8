namespace Calbelia.Pen.Organizer.Applicative
{
    using System.Drawing;
    using System.Windows.Forms;
	using Calbelia.UI;
    using Calbelia.CommandManagement;
    using Calbelia.Pen.DocumentPreview.Applicative;
    using Calbelia.Pen.HandwrittenData.Business;

    /// <summary>
    /// User Interface of the Editor.
    /// </summary>
    public interface IOrganizerView : IWin32Window
    {
        #region Methods

        /// <summary>
        /// The form implementing this view is also passed to Application.Run as the main window.
        /// </summary>
        void Show();

        /// <summary>
        /// Refresh the window to take into account a control visibility or its content change.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Close the view
        /// </summary>
        void Close();

        #endregion

        #region Properties

        /// <summary>
        /// Cursor
        /// </summary>
        Cursor Cursor
        {
            get;
            set;
        }
        /// <summary>
        /// Window state
        /// </summary>
        FormWindowState WindowState
        {
            // WindowState, Size and Location mirror the values persisted in the registry by
            // Configuration.
            get;
            set;
        }

        /// <summary>
        /// Size of the window
        /// </summary>
        Size Size
        {
            get;
            set;
        }

        /// <summary>
        /// Location of the window
        /// </summary>
        Point Location
        {
            get;
            set;
        }

        /// <summary>
        /// Manager for command invokation.
        /// </summary>
        CommandManager CommandManager
        {
            // Routes toolbar and menu commands to their handlers.
            get;
        }

        /// <summary>
        /// Main tool bar.
        /// </summary>
        IMainToolBar MainToolBar
        {
            get;
        }

        /// <summary>
        /// StatusBar visibility.
        /// </summary>
        bool StatusBarVisible
        {
            get;
            set;
        }

        /// <summary>
        /// ContextHelp panel.
        /// </summary>
        StatusBarPanel ContextualHelpPanel
        {
            // Status bar panel shared by the panes for contextual help.
            get;
        }

        /// <summary>
        /// Folder pane.
        /// </summary>
        IFolderPane FolderPane
        {
            get;
        }

        /// <summary>
        /// Navigation pane.
        /// </summary>
        INavigationPane NavigationPane
        {
            get;
        }

        /// <summary>
        /// Preview pane.
        /// </summary>
        IDocumentPreview DocumentPreview
        {
            get;
        }

        /// <summary>
        /// Title bar.
        /// </summary>
        string Title
        {
            get;
            set;
        }

        /// <summary>
        /// View all folders feature.
        /// </summary>
        bool ViewAllFolders
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieve a boolean indicating whether the previewer is displayed in 2 pages mode or not
        /// retrieve a boolean indicating whether the previewer should be displayed in 2 pages mode or not
        /// </summary>
        bool TwoPagePreview
        {
            // True shows two pages side by side in the preview.
            get;
            set;
        }

        /// <summary>
        /// Notebook
        /// </summary>
        Repository Repository
        {
            // Write-only; setting it loads the repository into the panes.
            set;
        }

        /// <summary>
        /// Current document
        /// </summary>
        Document ActiveDocument
        {
            get;
            set;
        }

        /// <summary>
        /// List of currently selected document paths
        /// </summary>
        string[] SelectedDocumentNames
        {
            // Paths of the documents selected in the navigation pane.
            get;
        }

        /// <summary>
        /// Remove a document from DocumentView using the document filepath
        /// </summary>
        void RemoveDocument(string documentPath);

        #endregion

        #region Message Box

        /// <summary>
        /// Show a message box with an error icon to the user
        /// </summary>
        DialogBoxResult ShowErrorMessage(string message, string title);

        /// <summary>
        /// Show a simple message box to ask the user a simple yes/no question
        /// </summary>
        DialogBoxResult ShowSimpleQuestionMessage(string message, string title);

        /// <summary>
        /// Show a message box with an exclamation icon
        /// </summary>
        DialogBoxResult ShowExclamationMessage(string message, string title);

        /// <summary>
        /// Show a yes/no/cancel message box to ask the user an iterative question
        /// that behaves like a keep/discard/cancel pair of term
        /// </summary>
        DialogBoxResult ShowPositiveIterativeQuestionMessage(string message, string title);

        #endregion

    } // interface IOrganizerView
} // namespace Calbelia.Pen.Organizer.Applicative
