/*
 * A Windows Forms dialog that gathers the pages of several handwritten documents into one film
 * strip and lets the user choose the recipient document that will receive them all. The
 * constructor builds the controls, then registers commands in the shared CommandManager singleton
 * and binds each one to a control event; most commands get the controller, while the page commands
 * get the view itself. A caller empties the dialog with Clear, fills it through AddDocument and
 * AddPage, and sets RecipientDocumentPath. The RecipientDocument getter then builds the merged
 * document from the film strip pages and the gathered keywords, and may ask the user for a save
 * location first.
 */
namespace Calbelia.Pen.Organizer.Presentation
{
    using Calbelia.IO;
    using Calbelia.Pen.Utilities.UI;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Also implements IDocumentGroupingView, so the controller can work with it through that
    /// interface; Show, ShowDialog and Hide are forwarded explicitly at the end of the class.
    /// </summary>
    public class DocumentGroupingView : IoDialog, Calbelia.Pen.Organizer.Applicative.IDocumentGroupingView
    {
        private Button m_addFileButton;
        /// <summary>
        /// The saved "ask me where to group" choice; Clear copies it into the tentative value
        /// below.
        /// </summary>
        private bool m_askMeWhereToGroup = true;
        /// <summary>
        /// The choice for the current session only, reset from m_askMeWhereToGroup on every Clear.
        /// </summary>
        private bool m_askMeWhereToGroupTentative = true;
        private Button m_browseButton;
        private TextBox m_browseTextBox;
        private Button m_cancelButton;
        private Calbelia.Pen.Organizer.Applicative.Controller m_controller = null;
        private IContainer m_Container = null;
        private Calbelia.Pen.DocumentPreview.Presentation.FilmStrip m_filmStrip;
        private ComboBox m_fileComboBox;
        /// <summary>
        /// Case-insensitive union of the keywords of every added document; RecipientDocument
        /// assigns it to the merged result.
        /// </summary>
        private Calbelia.Collections.CaseInsensitiveStringSet m_keywords = new Calbelia.Collections.CaseInsensitiveStringSet();
        /// <summary>
        /// Full document names, in the same order as m_fileComboBox.Items; index-based lookups
        /// depend on both lists being appended together in AddDocument.
        /// </summary>
        private ArrayList m_documentNameList = new ArrayList();
        private CheckBox m_nextTimeCheckBox;
        private Button m_okButton;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        /// <summary>
        /// Stays null until RecipientDocumentPath is set; RecipientFolderPath returns null in that
        /// case and RecipientDocument rejects it.
        /// </summary>
        private string m_recipientDocumentPath = null;
        private Label m_recipientFileNameLabel;
        private Label m_saveInLabel;
        private ToolTip m_toolTip;

        public DocumentGroupingView(Calbelia.Pen.Organizer.Applicative.Controller controller)
        {
            this.m_controller = controller;
            // Must run before InitializeCommands, because the command bindings need the controls
            // it creates; InitializeUI then changes film strip settings on those controls.
            this.InitializeComponent();
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.UserPaint, true);
            this.InitializeCommands();
            this.InitializeUI();
            m_fileComboBox.Select();
        }
        protected CommandManagement.CommandManager CommandManager
        {
            get
            {
                return Calbelia.CommandManagement.CommandManager.Instance;
            }
        }

        protected CommandManagement.AbstractCommand GetCommand(string command)
        {
            return this.CommandManager.Commands[command];
        }

        /// <summary>
        /// Each command is registered under a key from the nested Commands class and then attached
        /// to a control and event through an invocation context. The Group context also gets
        /// m_browseTextBox, and the DropPage context gets the film strip a second time as the drop
        /// target.
        /// </summary>
        protected void InitializeCommands()
        {
            CommandManager.Commands.Add(
                new CommandClose(Commands.Close, this.Controller));
            GetCommand(Commands.Close).InvocationContexts.Add(
                this, CommandManagement.Events.FormEvents.Closing);

            CommandManager.Commands.Add(
                new CommandCancel(Commands.Cancel, this.Controller));
            GetCommand(Commands.Cancel).InvocationContexts.Add(
                this.m_cancelButton, CommandManagement.Events.ControlEvents.Click);
            
            CommandManager.Commands.Add(
                new CommandGroup(Commands.Group, this.Controller));
            GetCommand(Commands.Group).InvocationContexts.Add(
                new CommandGroupContext(
                    this.m_okButton, CommandManagement.Events.ControlEvents.Click,
                    this.m_browseTextBox));

            CommandManager.Commands.Add(
                new CommandDontAsk(Commands.DontAsk, this.Controller));
            GetCommand(Commands.DontAsk).InvocationContexts.Add(
                new CommandDontAskContext(
                    this.m_nextTimeCheckBox, CommandManagement.Events.CheckBoxEvents.CheckedChanged, this.Controller));

            CommandManager.Commands.Add(
                new CommandAddDocumentIntoGroup(Commands.AddDocument, this.Controller));
            GetCommand(Commands.AddDocument).InvocationContexts.Add(
                this.m_addFileButton, CommandManagement.Events.ControlEvents.Click);

            CommandManager.Commands.Add(
                new CommandChangeRecipientDocument(Commands.ChangeRecipientDocument, this.Controller));
            // A name typed into the combo box is committed when focus leaves it; choosing from the
            // list goes through OnFileComboBoxSelectedIndexChanged instead.
            GetCommand(Commands.ChangeRecipientDocument).InvocationContexts.Add(
                this.m_fileComboBox, CommandManagement.Events.ControlEvents.Leave);

            CommandManager.Commands.Add(
                new CommandBrowse(Commands.Browse, this.Controller));
            GetCommand(Commands.Browse).InvocationContexts.Add(
                this.m_browseButton, CommandManagement.Events.ControlEvents.Click);

            CommandManager.Commands.Add(
                new CommandDragPage(Commands.DragPage, this));
            GetCommand(Commands.DragPage).InvocationContexts.Add(
                this.m_filmStrip, CommandManagement.Events.DragDropEvents.Drag);

            CommandManager.Commands.Add(
                new CommandDropPage(Commands.DropPage, this));
            GetCommand(Commands.DropPage).InvocationContexts.Add(
                new CommandDropPageInvocationContext(
                this.m_filmStrip, CommandManagement.Events.DragDropEvents.Drop, this.m_filmStrip));

            CommandManager.Commands.Add(
                new CommandRemovePage(Commands.RemovePage, this));
            // A KeyUp on the film strip goes through the default delete-key context, which leads
            // to RemovePage.
            GetCommand(Commands.RemovePage).InvocationContexts.Add(
                new CommandManagement.DefaultDeleteCommandInvocationContext(
                    this.m_filmStrip, CommandManagement.Events.ControlEvents.KeyUp));
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip, so disposing it releases the tooltip as well.
            if (disposing && this.m_Container != null)
            {
                this.m_Container.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, text and tooltip strings come from the form's resources under each control's
        /// name. The browse text box is read-only, so the folder can change only through the Browse
        /// command. The Cancel button doubles as the form's CancelButton and sets
        /// DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_Container = new System.ComponentModel.Container();
            ComponentResourceManager ressouceManager = new ComponentResourceManager(typeof(DocumentGroupingView));
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_nextTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.m_browseButton = new System.Windows.Forms.Button();
            this.m_browseTextBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_recipientFileNameLabel = new System.Windows.Forms.Label();
            this.m_fileComboBox = new System.Windows.Forms.ComboBox();
            this.m_saveInLabel = new System.Windows.Forms.Label();
            this.m_addFileButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_filmStrip = new Calbelia.Pen.DocumentPreview.Presentation.FilmStrip();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.m_Container);

            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            ressouceManager.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_toolTip.SetToolTip(this.m_cancelButton, ressouceManager.GetString("m_cancelButton.ToolTip"));

            ressouceManager.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.Name = "m_okButton";
            this.m_toolTip.SetToolTip(this.m_okButton, ressouceManager.GetString("m_okButton.ToolTip"));

            ressouceManager.ApplyResources(this.m_nextTimeCheckBox, "m_nextTimeCheckBox");
            this.m_nextTimeCheckBox.Name = "m_nextTimeCheckBox";
            this.m_toolTip.SetToolTip(this.m_nextTimeCheckBox, ressouceManager.GetString("m_nextTimeCheckBox.ToolTip"));

            ressouceManager.ApplyResources(this.m_browseButton, "m_browseButton");
            this.m_browseButton.Name = "m_browseButton";
            this.m_toolTip.SetToolTip(this.m_browseButton, ressouceManager.GetString("m_browseButton.ToolTip"));

            ressouceManager.ApplyResources(this.m_browseTextBox, "m_browseTextBox");
            this.m_browseTextBox.Name = "m_browseTextBox";
            this.m_browseTextBox.ReadOnly = true;
            this.m_toolTip.SetToolTip(this.m_browseTextBox, ressouceManager.GetString("m_browseTextBox.ToolTip"));

            ressouceManager.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.m_recipientFileNameLabel);
            this.panel1.Controls.Add(this.m_fileComboBox);
            this.panel1.Controls.Add(this.m_saveInLabel);
            this.panel1.Controls.Add(this.m_browseTextBox);
            this.panel1.Controls.Add(this.m_browseButton);
            this.panel1.Name = "panel1";
            this.m_toolTip.SetToolTip(this.panel1, ressouceManager.GetString("panel1.ToolTip"));

            ressouceManager.ApplyResources(this.m_recipientFileNameLabel, "m_recipientFileNameLabel");
            this.m_recipientFileNameLabel.Name = "m_recipientFileNameLabel";
            this.m_toolTip.SetToolTip(this.m_recipientFileNameLabel, ressouceManager.GetString("m_recipientFileNameLabel.ToolTip"));

            ressouceManager.ApplyResources(this.m_fileComboBox, "m_fileComboBox");
            this.m_fileComboBox.Name = "m_fileComboBox";
            this.m_toolTip.SetToolTip(this.m_fileComboBox, ressouceManager.GetString("m_fileComboBox.ToolTip"));
            this.m_fileComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFileComboBoxSelectedIndexChanged);

            ressouceManager.ApplyResources(this.m_saveInLabel, "m_saveInLabel");
            this.m_saveInLabel.Name = "m_saveInLabel";
            this.m_toolTip.SetToolTip(this.m_saveInLabel, ressouceManager.GetString("m_saveInLabel.ToolTip"));

            ressouceManager.ApplyResources(this.m_addFileButton, "m_addFileButton");
            this.m_addFileButton.Name = "m_addFileButton";
            this.m_toolTip.SetToolTip(this.m_addFileButton, ressouceManager.GetString("m_addFileButton.ToolTip"));

            ressouceManager.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.m_cancelButton);
            this.panel2.Controls.Add(this.m_okButton);
            this.panel2.Controls.Add(this.m_nextTimeCheckBox);
            this.panel2.Controls.Add(this.m_addFileButton);
            this.panel2.Name = "panel2";
            this.m_toolTip.SetToolTip(this.panel2, ressouceManager.GetString("panel2.ToolTip"));

            ressouceManager.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.m_filmStrip);
            this.panel3.Name = "panel3";
            this.m_toolTip.SetToolTip(this.panel3, ressouceManager.GetString("panel3.ToolTip"));

            ressouceManager.ApplyResources(this.m_filmStrip, "m_filmStrip");
            this.m_filmStrip.BackColor = System.Drawing.SystemColors.Control;
            this.m_filmStrip.DragDropInitiated = false;
            this.m_filmStrip.DropOccured = false;
            this.m_filmStrip.Name = "m_filmStrip";
            this.m_filmStrip.SelectedPageIndexes = new int[0];
            this.m_filmStrip.TabStop = false;
            this.m_filmStrip.Title = "";
            this.m_toolTip.SetToolTip(this.m_filmStrip, ressouceManager.GetString("m_filmStrip.ToolTip"));

            ressouceManager.ApplyResources(this, "$this");
            this.AcceptButton = this.m_okButton;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentGroupingView";
            this.ShowInTaskbar = false;
            this.m_toolTip.SetToolTip(this, ressouceManager.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.OnLoad);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the film strip without its header or hide button, since the dialog uses it only as
        /// a page list.
        /// </summary>
        protected void InitializeUI()
        {
            ((DocumentPreview.Applicative.IFilmStrip)this.m_filmStrip).ShowHeader = false;
            ((DocumentPreview.Applicative.IFilmStrip)m_filmStrip).HideButton.Visible = false;
        }

        /// <summary>
        /// Empties every list that AddDocument fills, so the dialog can be reused for a new
        /// grouping.
        /// </summary>
        public void Clear()
        {
            this.m_filmStrip.Clear();
            this.m_fileComboBox.Items.Clear();
            this.m_documentNameList.Clear();
            this.m_keywords.Clear();
            AskMeWhereToGroupTentative = AskMeWhereToGroup;
        }

        /// <summary>
        /// The combo box shows only the file name while m_documentNameList keeps the full name. If
        /// two documents share a file name in different folders, the combo box holds duplicate
        /// entries and IndexOf finds the first one.
        /// </summary>
        public void AddDocument(HandwrittenData.Business.Document document)
        {
            this.m_documentNameList.Add(document.Name);
            ((DocumentPreview.Applicative.IFilmStrip)this.m_filmStrip).AddDocument(document);
            this.m_fileComboBox.Items.Add(Path.GetFileName(document.Name));
            this.m_keywords.Add(document.EditableDocumentInformation.Keywords);
        }

        public void AddPage(HandwrittenData.Business.Page page)
        {
            ((DocumentPreview.Applicative.IFilmStrip)this.m_filmStrip).AddPage(page);
        }

        /// <summary>
        /// The index may equal the page count, which appends: with 3 pages, index 3 adds a fourth
        /// page at the end. The inserted page becomes the only selected page.
        /// </summary>
        public void InsertPage(HandwrittenData.Business.Page page, int pageIndex)
        {
            Diagnostics.DesignByContract.Check.Require.IsTrue(
                (pageIndex >= 0 &&
                pageIndex <= m_filmStrip.AllPages.Length),
                "Failed to add a page at the index : " + pageIndex);

            m_filmStrip.InsertPage(page, pageIndex);
            m_filmStrip.SelectedPageIndexes = new int[] { pageIndex };
        }

        /// <summary>
        /// Requires at least two pages, so the strip never becomes empty. Removal works by
        /// selecting the target page and calling RemoveSelectedPages, then the selection moves to
        /// the previous page. For example, removing index 2 of 5 selects index 1, and removing
        /// index 0 selects the page that moved into slot 0.
        /// </summary>
        public void RemovePage(int pageIndex)
        {
            Diagnostics.DesignByContract.Check.Require.IsTrue(
                (m_filmStrip.AllPages.Length > 1),
                "Failed to remove a page from a one page document");
            Diagnostics.DesignByContract.Check.Require.IsTrue(
                (pageIndex >= 0 &&
                pageIndex < m_filmStrip.AllPages.Length),
                "Failed to remove a page at the index : " + pageIndex);

            m_filmStrip.SelectedPageIndexes = new int[] { pageIndex };
            m_filmStrip.RemoveSelectedPages();
            if (pageIndex > 0)
            {
                m_filmStrip.SelectedPageIndexes = new int[] { pageIndex - 1 };                
            }
            else 
            {
                m_filmStrip.SelectedPageIndexes = new int[] { pageIndex };
            }
        }
                
        public bool AskMeWhereToGroup
        {
            set
            {
                m_askMeWhereToGroup = value;
            }
            get
            {
                return m_askMeWhereToGroup;
            }
        }
        public bool AskMeWhereToGroupTentative
        {
            set
            {
                m_askMeWhereToGroupTentative = value;
            }
            get
            {
                return m_askMeWhereToGroupTentative;
            }
        }

        /// <summary>
        /// The setter keeps the combo box and the browse box in step with the path. If the file
        /// name is in the list, that item is selected; otherwise the name is shown as free text.
        /// </summary>
        public string RecipientDocumentPath
        {
            get
            {
                return m_recipientDocumentPath;
            }
            set
            {
                m_recipientDocumentPath = value;
                string recipientFileName = Path.GetFileName(m_recipientDocumentPath);
                int recipientFileIndex = m_fileComboBox.Items.IndexOf(recipientFileName);
                if (recipientFileIndex != -1)
                {
                    // OnFileComboBoxSelectedIndexChanged itself sets this property, so the handler
                    // is detached while the index changes to avoid re-entering this setter.
                    m_fileComboBox.SelectedIndexChanged -= new EventHandler(OnFileComboBoxSelectedIndexChanged);
                    this.m_fileComboBox.SelectedIndex = recipientFileIndex;
                    m_fileComboBox.SelectedIndexChanged += new EventHandler(OnFileComboBoxSelectedIndexChanged);
                }
                else
                {
                    this.m_fileComboBox.Text = recipientFileName;
                }
                // Shows only the innermost folder name: for "C:\Notes\Work\a.pen" the box shows
                // "Work".
                this.m_browseTextBox.Text = Path.GetFileName(Path.GetDirectoryName(m_recipientDocumentPath));
            }            
        }

        /// <summary>
        /// Both accessors work through RecipientDocumentPath. The setter keeps the current file
        /// name and puts the new folder in front of it, joining the two strings without adding a
        /// separator.
        /// </summary>
        public string RecipientFolderPath
        {
            get
            {
                if (RecipientDocumentPath == null)
                {
                    return null;
                }
                return PathServices.ForceDirectory(Path.GetDirectoryName(RecipientDocumentPath));
            }
            set
            {
                RecipientDocumentPath = PathServices.ForceDirectory(value) + Path.GetFileName(RecipientDocumentPath);
            }
        }

        /// <summary>
        /// Returns whatever the combo box shows, which may be a typed name that is not in the list.
        /// </summary>
        public string SelectedDocumentName
        {
            get
            {
                return this.m_fileComboBox.Text;
            }
        }

        /// <summary>
        /// Every added document name except the recipient, in the order they were added, found by
        /// plain string inequality. Names that differ only in case or form from
        /// RecipientDocumentPath are still counted as non-recipients.
        /// </summary>
        public string[] NonRecipientDocumentPaths
        {
            get
            {
                ArrayList nonRecipientDocumentPaths = new ArrayList();
                for (int documentIndex = 0; documentIndex < m_documentNameList.Count; documentIndex++)
                {
                    string documentName = (string)m_documentNameList[documentIndex];
                    if (documentName != RecipientDocumentPath)
                    {
                        nonRecipientDocumentPaths.Add(documentName);
                    }
                }
                string[] documents = new string[nonRecipientDocumentPaths.Count];
                nonRecipientDocumentPaths.CopyTo(documents);
                return documents;
            }
        }

        /// <summary>
        /// Builds the merged document in three steps: pick a target path, load or create the
        /// document, then append every film strip page in strip order.
        /// </summary>
        public HandwrittenData.Business.Document RecipientDocument
        {
            get
            {
                Diagnostics.DesignByContract.Check.Require.IsTrue(
                    RecipientDocumentPath != null,
                    "RecipientDocumentPath", typeof(ArgumentNullException));

                // Set only if the path exists on disk and matches one of the grouped documents
                // according to PathServices.Compare.
                bool recipientDocumentExists = false;
                if (File.Exists(RecipientDocumentPath))
                {
                    foreach (string documentName in m_documentNameList)
                    {
                        if (Calbelia.IO.PathServices.Compare(RecipientDocumentPath, documentName) == 0)
                        {
                            recipientDocumentExists = true;
                            break;
                        }
                    }
                }

                string recipientDocumentPath = RecipientDocumentPath;

                // An existing file that is not part of the group would lose its pages, so the user
                // must confirm or choose another name. Cancelling the dialog returns null, and
                // callers must handle that.
                if (!recipientDocumentExists &&
                    File.Exists(RecipientDocumentPath))
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.OverwritePrompt = true;
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(RecipientDocumentPath);
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.DefaultExt = ".pen";
                    saveFileDialog.FileName = recipientDocumentPath;
                    // The dialog's owner is the controller's view, cast to IWin32Window.
                    if (saveFileDialog.ShowDialog((IWin32Window)this.m_controller.View) == DialogResult.OK)
                    {
                        recipientDocumentPath = saveFileDialog.FileName;
                    }
                    else
                    {
                        return null;
                    }
                }
                HandwrittenData.Business.Document recipientDocument;
                // An existing file is loaded so it keeps its document information, but all of its
                // pages are removed before the grouped pages are added. A path that does not exist
                // yet produces a new, empty document.
                if (File.Exists(recipientDocumentPath))
                {
                    HandwrittenData.Persistence.DocumentSerializer serializer = HandwrittenData.Persistence.DocumentSerializerFactory.Create();
                    recipientDocument = serializer.Load(recipientDocumentPath, HandwrittenData.Business.Document.ModelType.All);
                    recipientDocument.Model = HandwrittenData.Business.Document.ModelType.All;
                    // Removes page 0 again and again until none are left, so the indexes never
                    // shift past the pages that remain.
                    while (recipientDocument.Pages.Length > 0)
                    {
                        recipientDocument.DoRemovePageAt(0);
                    }
                    recipientDocument.Model = HandwrittenData.Business.Document.ModelType.All;
                }
                else
                {
                    recipientDocument = new HandwrittenData.Business.Document(recipientDocumentPath);
                }
                foreach (HandwrittenData.Business.Page page in m_filmStrip.AllPages)
                {
                    recipientDocument.AddPage(page);
                }
                // Replaces the recipient's keywords with the union gathered from all added
                // documents.
                recipientDocument.EditableDocumentInformation.Keywords = m_keywords;
                return recipientDocument;
            }
        }

        public Calbelia.Pen.Organizer.Applicative.Controller Controller
        {
            get
            {
                return m_controller;
            }
        }

        public Calbelia.Pen.DocumentPreview.Presentation.FilmStrip FilmStrip
        {
            get
            {
                return m_filmStrip;
            }
        }

        public ComboBox FileComboBox
        {
            get
            {
                return m_fileComboBox;
            }
        }

        private void OnFileComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Works only because combo box items and m_documentNameList share indexes; the full
            // path is read back through that shared index.
            RecipientDocumentPath = (string)m_documentNameList[m_fileComboBox.SelectedIndex];
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Puts keyboard focus on the file selector when the form first appears.
            FileComboBox.Focus();
        }
        /// <summary>
        /// These explicit implementations forward to the Form members with the same names.
        /// </summary>
        void Applicative.IDocumentGroupingView.Show()
        {
            Show();
        }
        DialogResult Applicative.IDocumentGroupingView.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }
        void Applicative.IDocumentGroupingView.Hide()
        {
            Hide();
        }

        /// <summary>
        /// Command keys are prefixed with the view's full type name, which keeps them apart from
        /// other commands in the shared CommandManager.
        /// </summary>
        protected class Commands
        {
            public static string Close = typeof(DocumentGroupingView).FullName + ".Close";
            public static string Cancel = typeof(DocumentGroupingView).FullName + ".Cancel";
            public static string Group = typeof(DocumentGroupingView).FullName + ".Group";
            public static string DontAsk = typeof(DocumentGroupingView).FullName + ".DontAsk";
            public static string Browse = typeof(DocumentGroupingView).FullName + ".Browse";
            public static string AddDocument = typeof(DocumentGroupingView).FullName + ".AddDocument";
            public static string ChangeRecipientDocument = typeof(DocumentGroupingView).FullName + ".ChangeRecipientDocument"; 
            public static string DragPage = typeof(DocumentGroupingView).FullName + ".DragPage";
            public static string DropPage = typeof(DocumentGroupingView).FullName + ".DropPage";
            public static string RemovePage = typeof(DocumentGroupingView).FullName + ".RemovePage";
        }
    }
}
