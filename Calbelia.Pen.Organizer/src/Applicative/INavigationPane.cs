namespace Calbelia.Pen.Organizer.Applicative
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Calbelia.Notifications;
    using Calbelia.Pen.HandwrittenData.Business;

    /// <summary>
    /// Navigation pane mode
    /// </summary>
    public enum NavigationPaneStyle
    {
        /// <summary>
        /// The order defines the enum's integer values; inserting or reordering changes them for
        /// any code that stores these numerically.
        /// </summary>
        Inbox,      // Always displays the Inbox folder
        All,        // Always displays all the documents of Organizer (excluding Trash)
        Search,     // Displays the results of the last search
        Unfilled,   // Always displays the Unfilled documents of Organizer
        User,       // Always displays the contents of the currently selected folder in the FolderPane
        Trash       // Always displays the Trashed documents of Organizer
    };

    /// <summary>
    /// User Interface of the navigation pane.
    /// </summary>
    public interface INavigationPane
    {
        #region Properties

        /// <summary>
        /// Visibility of the navigation pane
        /// </summary>
        bool Visible
        {
            // Visibility of the whole pane, separate from the selection or content it holds.
            get;
            set;
        }

        /// <summary>
        /// Cleans the navigation pane.
        /// </summary>
        void Clear();

        /// <summary>
        /// Remove the selection(s) in navigation pane.
        /// </summary>
        void ClearSelection();

        /// <summary>
        /// Set focus 
        /// </summary>
        /// <returns>Focus</returns>
        bool Focus();

        /// <summary>
        /// BeginUpdate notification.
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// EndUpdate notification.
        /// </summary>
        void EndUpdate();

        /// <summary>
        /// Display style property.
        /// </summary>
        NavigationPaneStyle Style
        {
            // Changing the style selects which set of documents the pane displays, as listed on
            // the enum.
            get;
            set;
        }

        /// <summary>
        /// Controller property.
        /// </summary>
        Controller Controller
        {
            // The controller receives the pane's events and drives its content.
            get;
            set;
        }

        /// <summary>
        /// ContextHelp panel.
        /// </summary>
        StatusBarPanel ContextualHelpPanel
        {
            // Status bar panel the pane writes hover help into; it may be set after construction.
            get;
            set;
        }
        
        #region Contextual menu items

        /// <summary>
        /// Menu for right click
        /// </summary>
        ContextMenu ContextualMenu
        {
            // Shared right-click menu; the item accessors below expose its entries so the
            // controller can enable or hide them.
            get;
        }
		
        /// <summary>
        /// Edit selected file contextual menu item.
        /// </summary>
        MenuItem EditFileMenuItem
        {
            get;
        }

        /// <summary>
        /// Properties of selected file contextual menu item.
        /// </summary>
        MenuItem PropertiesMenuItem
        {
            get;
        }

        /// <summary>
        /// Add keywords to selected file contextual menu item.
        /// </summary>
        MenuItem AddKeywordsMenuItem
        {
            get;
        }

        /// <summary>
        /// Print selected contextual menu item.
        /// </summary>
        MenuItem PrintFileMenuItem
        {
            get;
        }
		
        /// <summary>
        /// Empty trash contextual menu item.
        /// </summary>
        MenuItem EmptyTrashMenuItem
        {
            get;
        }
		
        /// <summary>
        /// Delete selected files contextual menu item.
        /// </summary>
        MenuItem DeleteFilesMenuItem
        {
            get;
        }

        /// <summary>
        /// Restore selected trashed files contextual menu item.
        /// </summary>
        MenuItem RestoreFilesMenuItem
        {
            get;
        }
        
        /// <summary>
        /// Rename selected file contextual menu item.
        /// </summary>
        MenuItem RenameFileMenuItem
        {
            get;
        }

        /// <summary>
        /// Group selected files contextual menu item.
        /// </summary>
        MenuItem GroupFilesMenuItem
        {
            get;
        }

        /// <summary>
        /// Ungroup selected files contextual menu item.
        /// </summary>
        MenuItem UngroupFileMenuItem
        {
            get;
        }

        /// <summary>
        /// Current list view.
        /// </summary>
        ListView CurrentListView
        {
            // The list view currently shown, which can change with Style.
            get;
        }
		
        #endregion

        /// <summary>
        /// Container for unfiled documents.
        /// </summary>
        IDocumentContainer UnfiledDocumentContainer
        {
            // Unfiled documents are kept in a separate container from the current one.
            get;
            set;
        }

        /// <summary>
        /// Container for current documents.
        /// </summary>
        IDocumentContainer DocumentContainer
        {
            get;
            set;
        }

        /// <summary>
        /// Remove document from navigation pane.
        /// </summary>
        void RemoveDocument(Document document);

        /// <summary>
        /// Active document property.
        /// </summary>
        Document ActiveDocument
        {
            // Read-only here; selection is changed through SelectedDocumentNames.
            get;
        }

        /// <summary>
        /// Selected document name property.
        /// </summary>
        string[] SelectedDocumentNames
        {
            // Setting replaces the whole selection with the given names.
            get;
            set;
        }

        /// <summary>
        /// Next document name to display.
        /// </summary>
        string NextDocumentName
        {
            // Navigation helpers for stepping through documents in display order.
            get;
        }

        /// <summary>
        /// Previous document name to display.
        /// </summary>
        string PreviousDocumentName
        {
            get;
        }

        /// <summary>
        /// Returns the name of the document hovered by the cursor in parameter
        /// Name can be empty which means no document is hovered at all
        /// </summary>
        string GetHoveredDocumentName(Point cursorPosition);

        /// <summary>
        /// Clear the hover selection
        /// </summary>
        void ClearHoverSelection();

        /// <summary>
        /// Invokes the renaming operation on the document of supplied path
        /// </summary>
        /// <param name="filePath">document to rename</param>
        void BeginRenameDocument(string filePath);

        /// <summary>
        /// Getter on renaming boolean
        /// </summary>
        bool RenamingDocument
        {
            // True while an in-place rename started by BeginRenameDocument is in progress.
            get;
        }

        /// <summary>
        /// Getter on the boolean marking if a drag'n'drop took place
        /// </summary>
        bool DropOccured
        {
            // Set once a drop completes so the end of the drag can tell a completed drop from a
            // cancelled one.
            get;
            set;
        }

        /// <summary>
        /// Getter on the boolean marking if a drag'n'drop was inited
        /// </summary>
        bool DragDropInitiated
        {
            // Set when a drag starts from this pane, so drops onto itself can be recognized.
            get;
            set;
        }
		
        #endregion

        #region Events

        /// <summary>
        /// Notification of document selected event.
        /// </summary>
        event NotificationHandler DocumentSelected;

        /// <summary>
        /// Notification of document selected for edition event.
        /// </summary>
        event NotificationHandler DocumentSelectedForEdition;

        /// <summary>
        /// Notification of document rename OK event.
        /// </summary>
        event NotificationHandler DocumentRenamed;

        /// <summary>
        /// Notification of displaying a search result on the interface event.
        /// </summary>
        void OnSearchDisplayResults(object sender, System.EventArgs e);

        #endregion
    } // interface INavigationPane
} // namespace Calbelia.Pen.Organizer.Applicative
