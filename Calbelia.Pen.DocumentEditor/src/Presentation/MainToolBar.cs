using Calbelia.Pen.Utilities;
using Calbelia.Pen.Utilities.UI;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentEditor.Applicative;

namespace Calbelia.Pen.DocumentEditor.Presentation {
    /// <summary>
    /// Main toolbar of the document editor.
    /// </summary>
    public partial class MainToolBar {
        public MainToolBar() {
            // InitializeComponent sets up panels inherited from ScrollingToolBar and adds
            // m_toolBar to m_toolBarContainer, so the base constructor must already have created
            // them.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components owns the image list, which was created with this container, so disposing
            // it also releases the button images. The null check covers a failure before
            // InitializeComponent assigned it.
            if (disposing && components != null) {
                components.Dispose();
            }
            // Always called, even when components is null, so the base toolbar and its panels are
            // still released.
            base.Dispose(disposing);
        }

        #region Properties to access buttons
        /// <summary>
        /// Get access the ParentToolBar for this application specific toolbar.
        /// </summary>
        public System.Windows.Forms.ToolBar ParentToolBar {
            get {
                // Returns the inner button strip, not this scrolling wrapper.
                return this.m_toolBar;
            }
        }

        /// <summary>
        /// Get access the Print toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton PrintButton {
            get {
                return this.m_printToolBarButton;
            }
        }

        /// <summary>
        /// Get access the Open toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton OpenButton {
            get {
                return this.m_openToolBarButton;
            }
        }

        /// <summary>
        /// Get access the Save toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton SaveButton {
            get {
                return this.m_saveToolBarButton;
            }
        }

        /// <summary>
        /// Get access the Cut toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton CutButton {
            get {
                return this.m_cutToolBarButton;
            }
        }

        /// <summary>
        /// Get access the Copy toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton CopyButton {
            get {
                return this.m_copyToolBarButton;
            }
        }

        /// <summary>
        /// Get access the Paste toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton PasteButton {
            get {
                return this.m_pasteToolBarButton;
            }
        }

        /// <summary>
        /// Get access the Undo toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton UndoButton {
            get {
                return this.m_undoToolBarButton;
            }
        }

        /// <summary>
        /// Get access the Redo toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton RedoButton {
            get {
                return this.m_redoToolBarButton;
            }
        }

        /// <summary>
        /// Get access the insert blank page toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton InsertBlankPageButton {
            get {
                return this.m_insertBlankPageToolBarButton;
            }
        }

        /// <summary>
        /// Get access the Insert Page from file toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton InsertPageFromFileButton {
            get {
                return this.m_insertFromFileToolBarButton;
            }
        }

        /// <summary>
        /// Get access the Rotate page left toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton RotatePageLeftButton {
            get {
                return this.m_rotatePageLeftToolBarButton;
            }
        }

        /// <summary>
        /// Get access the Rotate page right toolbar button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton RotatePageRightButton {
            get {
                return this.m_rotatePageRightToolBarButton;
            }
        }

        /// <summary>
        /// Sums the widths of every entry in m_toolBar.Buttons, separators included, so the
        /// scrolling base knows how far the content extends. For example, three 23-pixel buttons
        /// and one 8-pixel separator report 77. An empty button collection reports 0.
        /// </summary>
        public override int ActualToolBarWidth {
            get {
                int w = 0;
                // Entries are summed in collection order, but the order does not change the total;
                // only adding or removing entries does.
                foreach (ToolBarButton b in m_toolBar.Buttons)
                    w += b.Rectangle.Width;
                return w;
            }
        }
        #endregion

        /// <summary>
        /// Explicit implementation so callers holding only IMainToolBar can show or hide the whole
        /// toolbar control; both accessors go straight to the control's own Visible.
        /// </summary>
        bool IMainToolBar.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }
    }
}
