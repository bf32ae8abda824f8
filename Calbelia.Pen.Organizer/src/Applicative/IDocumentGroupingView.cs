namespace Calbelia.Pen.Organizer.Applicative
{
    using System.Windows.Forms;
    using Calbelia.Pen.DocumentPreview.Presentation;
    using Calbelia.Pen.HandwrittenData.Business;

    /// <summary>
    /// Document Grouping user interface.
    /// </summary>
    public interface IDocumentGroupingView
    {
        #region Methods

        /// <summary>
        /// Show without blocking the client
        /// </summary>
        void Show();

        /// <summary>
        /// Show and block the client
        /// </summary>
        DialogResult ShowDialog(IWin32Window parentWindow);

        /// <summary>
        /// Close
        /// </summary>
        void Hide();

        /// <summary>
        /// Clean view.
        /// </summary>
        void Clear();

        /// <summary>
        /// Add an original document to group and its associated recipients.
        /// The original document will be displayed in the RecipientView.
        /// </summary>
        void AddDocument(Document document);

        /// <summary>
        /// Add a page to the recipient document.
        /// </summary>
        void AddPage(Page page);

        /// <summary>
        /// Insert a page in FilmStrip control
        /// </summary>
        /// <param name="page">Page to be inserted</param>
        /// <param name="pageIndex">Page index</param>
        void InsertPage(Page page, int pageIndex);

        /// <summary>
        /// Remove a page in FilmStrip control
        /// </summary>
        /// <param name="pageIndex">Page index to be removed</param>
        void RemovePage(int pageIndex);

        #endregion

        #region Properties

        /// <summary>
        /// Indicate whether the user wants or not to display the group Document dialog box.
        /// </summary>
        bool AskMeWhereToGroup
        {
            // Persisted choice of whether to ask the user where to group.
            set;
            get;
        }

        /// <summary>
        /// Indicate whether the user wants or not to display the group Document dialog box.
        /// </summary>
        bool AskMeWhereToGroupTentative
        {
            // Pending value of AskMeWhereToGroup, kept apart so it can be applied or dropped when
            // the dialog closes.
            set;
            get;
        }

        /// <summary>
        /// Path where to group.
        /// </summary>
        string RecipientDocumentPath
        {
            // Target document that receives the grouped pages.
            get;
            set;
        }

        /// <summary>
        /// Folder path where to group.
        /// </summary>
        string RecipientFolderPath
        {
            // Folder in which the grouped recipient document is placed.
            get;
            set;
        }

        /// <summary>
        /// Name of the document currently selected in the file view
        /// </summary>
        string SelectedDocumentName
        {
            get;
        }

        /// <summary>
        /// Name of the unselected documents or an empty array when no unselected doc exists.
        /// </summary>
        string[] NonRecipientDocumentPaths
        {
            // Never null; an empty array means every document is the recipient.
            get;
        }

        /// <summary>
        /// Recipient document on for the document grouping.
        /// </summary>
        Document RecipientDocument
        {
            get;
        }

        /// <summary>
        /// FilmStrip control.
        /// </summary>
        FilmStrip FilmStrip
        {
            // Strip holding the recipient's pages; page indexes used by InsertPage and RemovePage
            // refer to it.
            get;
        }

        /// <summary>
        /// Getter for the combobox that contains the list of documents
        /// </summary>
        ComboBox FileComboBox
        {
            // Lists the documents offered as grouping targets.
            get;
        }

        #endregion

    } // interface IDocumentGroupingView
} // namespace Calbelia.Pen.Organizer.Applicative
