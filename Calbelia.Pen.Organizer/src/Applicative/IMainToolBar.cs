namespace Calbelia.Pen.Organizer.Applicative
{
    using System.Windows.Forms;

    /// <summary>
    /// User Interface of the main toolbar.
    /// </summary>
    public interface IMainToolBar
    {
        /// <summary>
        /// New command.
        /// </summary>
        ToolBarButton NewButton
        {
            // Buttons exposed so the controller can enable each command according to the
            // selection.
            get;
        }

        /// <summary>
        /// Delete command.
        /// </summary>
        ToolBarButton DeleteButton
        {
            get;
        }

        /// <summary>
        /// Edit command.
        /// </summary>
        ToolBarButton EditButton
        {
            get;
        }

        /// <summary>
        /// Rename command.
        /// </summary>
        ToolBarButton RenameButton
        {
            get;
        }

        /// <summary>
        /// Print command.
        /// </summary>
        ToolBarButton PrintButton
        {
            get;
        }

        /// <summary>
        /// Group command.
        /// </summary>
        ToolBarButton GroupButton
        {
            get;
        }

        /// <summary>
        /// Ungroup command.
        /// </summary>
        ToolBarButton UngroupButton
        {
            get;
        }

        /// <summary>
        /// Properties command.
        /// </summary>
        ToolBarButton PropertiesButton
        {
            get;
        }

        /// <summary>
        /// Add keywords command.
        /// </summary>
        ToolBarButton AddKeywordsButton
        {
            get;
        }

        /// <summary>
        /// Search command.
        /// </summary>
        ToolBarButton SearchButton
        {
            get;
        }

        /// <summary>
        /// Visibility of the main tool bar.
        /// </summary>
        bool Visible
        {
            // Visibility of the whole toolbar.
            get;
            set;
        }

        /// <summary>
        /// Parent toolbar of all the buttons in this toolbar
        /// </summary>
        ToolBar ParentToolBar
        {
            // Toolbar hosting the buttons, needed to handle their click events.
            get;
        }

        /// <summary>
        /// Updates the member variable
        /// </summary>
        void UpdateSize();
    } // interface IMainToolBar
} // namespace Calbelia.Pen.Organizer.Applicative
