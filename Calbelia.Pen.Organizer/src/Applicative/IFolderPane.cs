namespace Calbelia.Pen.Organizer.Applicative
{
    using System.Drawing;
    using System.Windows.Forms;
    using Calbelia.Notifications;
    using Calbelia.Pen.HandwrittenData.Business;

    /// <summary>
    /// User Interface of the Folder pane.
    /// </summary>
    public interface IFolderPane
    {
        /// <summary>
        /// Visibility of the Folder pane.
        /// </summary>
        bool Visible
        {
            // Visibility of the pane as a whole.
            get;
            set;
        }

        /// <summary>
        /// Clear the Folder pane.
        /// </summary>
        void Clear();

        /// <summary>
        /// Title.
        /// </summary>
        string Title { set; }

        /// <summary>
        /// ContextHelp panel.
        /// </summary>
        StatusBarPanel ContextualHelpPanel
        {
            // Status bar panel that receives the pane's contextual help text.
            get;
            set;
        }

        #region Contextual menu items

        /// <summary>
        /// Toolbar button : View main folders.
        /// </summary>
        ToolBarButton ViewMainButton
        {
            // Toolbar buttons switching between the main folders and all folders, matching
            // ViewAllFolders.
            get;
        }

        /// <summary>
        /// Toolbar button : View all folders.
        /// </summary>
        ToolBarButton ViewAllButton
        {
            get;
        }

        /// <summary>
        /// Contextual menu item : Empty trash folder.
        /// </summary>
        MenuItem EmptyTrashMenuItem
        {
            // Context menu entries exposed so the controller can enable them per selected folder.
            get;
        }

        /// <summary>
        /// Contextual menu item : Search.
        /// </summary>
        MenuItem SearchMenuItem
        {
            get;
        }

        /// <summary>
        /// Contextual menu item : New folder.
        /// </summary>
        MenuItem NewFolderMenuItem
        {
            get;
        }

        /// <summary>
        /// Contextual menu item : Delete previously selected folder.
        /// </summary>
        MenuItem DeleteFolderMenuItem
        {
            get;
        }

		/// <summary>
		/// Contextual menu item : Rename previously selected folder.
		/// </summary>
        MenuItem RenameFolderMenuItem
        {
            get;
        }

        #endregion
        
        /// <summary>
        /// View all folders?
        /// </summary>
        bool ViewAllFolders
        {
            // True shows every folder; false only the main ones.
            get;
            set;
        }

        /// <summary>
        /// BeginUpdate notification.
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// EndUpdate notification.
        /// </summary>
        void EndUpdate();

        /// <summary>
        /// Add the Inbox folder.
        /// </summary>
        void AddInboxFolder();

        /// <summary>
        /// Add the All folder.
        /// </summary>
        void AddAllFolder();

        /// <summary>
        /// Add the search folder.
        /// </summary>
        void AddSearchFolder();

        /// <summary>
        /// Add the trash folder.
        /// </summary>
        void AddTrashFolder();

        /// <summary>
        /// Add a repository node.
        /// </summary>
        void AddRepositoryFolder(Folder folder);

        /// <summary>
        /// Add a custom folder.
        /// </summary>
        void AddCustomFolder(Folder folder);

        /// <summary>
        /// Clear the selection.
        /// </summary>
        void ClearSelection();

        /// <summary>
        /// List of selected folder paths.
        /// </summary>
        string[] SelectedFolderNames
        {
            // Setting replaces the current folder selection.
            get;
            set;
        }

        /// <summary>
        /// Returns the name of the document hovered by the cursor in parameter
        /// Name can be empty which means no document is hovered at all
        /// </summary>
        string GetHoveredFolderName(Point cursorPosition);

        /// <summary>
        /// Clear the hover selection
        /// </summary>
        void ClearHoverSelection();
       
        /// <summary>
        /// Invokes the renaming operation on the folder of supplied path
        /// </summary>
        /// <param name="filePath">document to rename</param>
        void BeginRenameFolder(string filePath);

        /// <summary>
        /// Getter on renaming boolean
        /// </summary>
        bool RenamingFolder
        {
            // True while an in-place folder rename started by BeginRenameFolder is running.
            get;
        }

        /// <summary>
        /// Getter on the boolean marking if a drag'n'drop took place
        /// </summary>
        bool DropOccured
        {
            // Set once a drop onto the folder pane completes.
            get;
            set;
        }

        /// <summary>
        /// Getter on the boolean marking if a drag'n'drop was inited
        /// </summary>
        bool DragDropInitiated
        {
            // Set when a drag starts from the folder pane.
            get;
            set;
        }

        #region Events

        /// <summary>
        /// Folder selected event.
        /// </summary>
        event NotificationHandler FolderSelected;

        /// <summary>
        /// Folder renamed event.
        /// </summary>
        event NotificationHandler FolderRenamed;

        #endregion

    } // interface IFolderPane
} // namespace Calbelia.Pen.Organizer.Applicative
