using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Traces;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.SoftwareConfiguration.Presentation;
using Calbelia.Pen.Printing;

using pen1000Resource = Calbelia.Pen.Resources;
using Calbelia.Pen.Utilities;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.SoftwareConfiguration.Applicative;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Printing.Presentation;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentEditor.Applicative
{
	/// <summary>
	/// The controller of this component.
	/// </summary>
	public class Controller
	{
        #region Private members
        /// <summary>
        /// Set from outside through View before Start runs; nearly every member reads View without
        /// a null check.
        /// </summary>
        IEditorView   m_view = null;
        /// <summary>
        /// Stays null until Start creates it, so the print commands and PrinterAvailable rely on
        /// Start having run first.
        /// </summary>
        IPrint        m_printComponent = null;
        /// <summary>
        /// Page index passed to SelectPage when the launch file is opened; it is not range-checked
        /// here.
        /// </summary>
        int           m_selectedPage;

        /// <summary>
        /// Path handed over by the shell at launch; may be null, in which case nothing is opened at
        /// start.
        /// </summary>
        string m_filePath;

        /// <summary>
        /// Warning level, so the Error trace in ControlPanel still reaches the log.
        /// </summary>
        private static LogTrace TRACE = new LogTrace( TraceLevel.Warning );
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filePath">The path of the file to open</param> 
        /// <param name="selectedPage">The page currently selected</param> 
        public Controller(string filePath, int selectedPage)
        {
            // Only stored here; the file is opened later, in Start, once the view exists.
            m_filePath = filePath;
            m_selectedPage = selectedPage;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get the main user interface object
        /// </summary>
        public IEditorView View
		{
			get 
			{
				return m_view;
			}
			set
			{
				m_view = value;
			}
		}

        /// <summary>
        /// Reference to Print controller
        /// </summary>
        protected IPrint PrintComponent
        {
            get
            {
                return m_printComponent;
            }
            set
            {
                m_printComponent = value;
            }
        }
        #endregion

        #region UserCommandInterface
        #region Files handling
        /// <summary>
        /// Print the active document
        /// </summary>
        public void Print()
        {
            // Precondition shared by the three print entry points: a document must be loaded.
            // CommandPrintingContext keeps the menu disabled otherwise.
            Check.Require.IsTrue(View.DocumentPreview.Document != null, "No active document");
            // Print the active document
            PrintComponent.Documents = new Document[] { View.DocumentPreview.Document};
            // Select the currently displayed page
            PrintComponent.CurrentPageIndex = View.DocumentPreview.SelectedPageIndex;
            // Print the Document
            PrintComponent.Print();
        }

        /// <summary>
        /// Print Setup
        /// </summary>
        public void PrintSetup()
        {
            // Same precondition as Print; page setup is bound to the active document.
            Check.Require.IsTrue(View.DocumentPreview.Document != null, "No active document");

            // Print the active document
            PrintComponent.Documents = new  Document[] { View.DocumentPreview.Document };
            // No page index is set here, unlike Print and PrintPreview, because page setup does
            // not depend on the displayed page.
            PrintComponent.PageSetup();
        }

        /// <summary>
        /// Print preview the active document
        /// </summary>
        public void PrintPreview()
        {
            // Same precondition as Print.
            Check.Require.IsTrue(View.DocumentPreview.Document != null, "No active document");

            // The documents are set again on every call, so the preview always reflects the
            // document active at that moment.
            PrintComponent.Documents = new  Document[] { View.DocumentPreview.Document};
            // Select the currently displayed page
            PrintComponent.CurrentPageIndex = View.DocumentPreview.SelectedPageIndex;
            // Documents and page index must both be set before this call, in this order.
            PrintComponent.PrintPreview();
        }

        /// <summary>
        /// Returns wheter or not at least one printer is available
        /// </summary>
        public bool PrinterAvailable
        {
            get
            {
                // Read by CommandPrintingContext on each enable check; it needs PrintComponent, so
                // it must not be queried before Start.
                return PrintComponent.PrinterAvailable;
            }
        }
        #endregion

        #region Document Editor
        /// <summary>
        /// Display the form
        /// </summary>
        public void Show()
        {
            // Non-modal; control returns at once.
            View.Show();
        }

        /// <summary>
        /// Show the form as a modal dialog box.
        /// </summary>
        public void ShowDialog()
        {
            View.ShowDialog();
        }

        /// <summary>
        /// Hide the form.
        /// </summary>
        public void Hide()
        {
            View.Hide();
        }

        /// <summary>
        /// Show/Hide the StatusBar
        /// </summary>
        public void ShowHideStatusBar()
        {
            // Toggles, so two calls in a row leave the bar as it was.
            // CommandShowHideStatusBarContext and the tooltip both read the same flag.
            View.StatusBarVisible = !View.StatusBarVisible;
        }

        /// <summary>
        /// Open the Options Dialog Box
        /// </summary>
        public void  Options()
        {
            // A fresh options view is built on every call, so no state carries over between
            // openings.
            ConfigurationSoftwareView optionsView = new ConfigurationSoftwareView();
            // The controller is given the view before ShowDialog, so it is in place while the
            // dialog runs.
            ConfigurationSoftwareController controller = new ConfigurationSoftwareController(optionsView);
            // Show the Options Box
            optionsView.ShowDialog();
        }

        /// <summary>
        /// Open the Control Panel Dialog Box
        /// </summary>
        public void ControlPanel()
        {
            // The executable is looked up beside the running assembly, not on the PATH, so the two
            // must be deployed in the same folder.
            string pathControlPanel =  Path.Combine( Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ), "Calbelia.Pen.ControlPanel.exe" );
            // A failure to start the process is only traced; the user sees nothing and the editor
            // keeps running.
            try
            {
                Process.Start(pathControlPanel);
            }
            catch
            {
                TRACE.Error("Could not open control panel: {0}", pathControlPanel);
            }
        }

        /// <summary>
        /// Sets the active document.
        /// </summary>
        public Document Document
        {
            set
            {
                // Setting this replaces the preview document directly, without
                // AttemptClosingDocument, unlike OpenDocument.
                View.DocumentPreview.Document = value;
            }
        }

        /// <summary>
        /// Returns whether or not one file is opened
        /// </summary>
        public bool OneFileIsOpen
        {
            get
            {
                // The single test used to enable commands on the active document and the print
                // commands.
                return View.DocumentPreview.Document != null ;
            }
        }

        /// <summary>
        /// Starts the controller
        /// </summary>
        public void Start()
        {
            // first, open file intent from shell launch
            OpenDroppedFile();
            
            // It is only after this view has been constructed that we definitively have access to the objects
            PrintComponent = new PrintComponent();
            // This must come after the view has been built, because the preview shares the view's
            // help panel for its tooltips.
            View.DocumentPreview.ContextualHelpPanel = View.ContextualHelpPanel;
        }
        #endregion
        #endregion

        #region DocumentEditorCommands
        #region Files
        //---------------------------------------------------------------------------
        //							OpenDocument
        //---------------------------------------------------------------------------
        /// <summary>
        /// Open a new document with the File Open Dialog box. If successful, the 
        /// resulting document is shown on the screen
        /// </summary>
        public void OpenDocument()
        {
            // If the user refuses to close the current document, nothing is opened and the old one
            // stays active.
            if (!View.DocumentPreview.AttemptClosingDocument()) 
            { 
                return; 
            }

            // The preview shows its own file dialog; if that is cancelled, Document may stay null
            // and is copied as such.
            View.DocumentPreview.OpenDocument();
            // The view's ActiveDocument is kept in step with the preview after every open.
            View.ActiveDocument = View.DocumentPreview.Document;
        }

        /// <summary>
        /// Open a new document pointed to by its path
        /// </summary>
        /// <param name="filePath">The path of the document to open</param>
        public void OpenDocument( string filePath )
        {
            // Same close guard as the parameterless overload.
            if (!View.DocumentPreview.AttemptClosingDocument()) 
            { 
                return; 
            }

            // Unlike OpenDroppedFile, the path is not checked for existence here.
            View.DocumentPreview.OpenDocument( filePath );
            // Keeps the view's ActiveDocument the same as the preview's.
            View.ActiveDocument = View.DocumentPreview.Document;
        }
        #endregion

        #region Help
        //---------------------------------------------------------------------------
        //							About
        //---------------------------------------------------------------------------
        /// <summary>
        /// Pop up the About Dialog box
        /// </summary>
        public void About()
        {
            // Modal and owned by the main view, so it stays in front of the editor.
            AboutBox aboutbox = new AboutBox();
            aboutbox.ShowDialog( View );
        }

        //---------------------------------------------------------------------------
        //							Help
        //---------------------------------------------------------------------------
        /// <summary>
        /// Show the online help
        /// </summary>
        public void Help()
        {
            // A null path means the help location could not be resolved, so an error box is shown
            // instead of calling ShowHelp with null.
            string HelpFilePath = Configuration.HelpFilePath;
            // Could not retrieve URI
            if( HelpFilePath == null )
            {
                // Both message and title come from localized resources.
                MessageBox.Show( pen1000Resource.Manager.GetString( "ErrorHelpMessage" ),
                    pen1000Resource.Manager.GetString( "ErrorHelpWindowTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            else
            {
                // Here View must be a Form; the cast fails for any other IEditorView.
                System.Windows.Forms.Help.ShowHelp( (Form)View, HelpFilePath );
            }
        }

        //---------------------------------------------
        //						InfoPaper
        //---------------------------------------------

        /// <summary>
        /// Show the paper information page
        /// </summary>
        public void InfoPaper()
        {
            // The URL comes from configuration and opens in the shell's default handler.
            ProcessStartInfo startInfo = new ProcessStartInfo( Configuration.PaperInkMoreUrl );
            // Shell execute is needed so that a URL, not only an executable path, can be started.
            startInfo.UseShellExecute = true;

            // Exceptions are not caught here, unlike in ControlPanel.
            Process.Start( startInfo );
        }
        #endregion
        #region Exit
        //---------------------------------------------------------------------------
        //							Exit
        //---------------------------------------------------------------------------
        /// <summary>
        /// attempt closing the application.
        /// </summary>
        public bool AttemptClosing()
        {
            // Application.Exit closes the window, whose Closing runs this again: .NET ignores that
            // nested Exit, Mono does not (endless recursion).
            if (m_exiting)
            {
                return true;
            }
            // Returns false when the user keeps the document open; CommandClosing then cancels the
            // form closing.
            if (!View.DocumentPreview.AttemptClosingDocument()) 
            { 
                return false; 
            }
            m_exiting = true;
            // Exit the application
            Application.Exit();
            // true means the exit went ahead, so the closing event may proceed.
            return true;
        }

        /// <summary>
        /// Exit the application
        /// </summary>
        public void Exit()
        {
            // Same guard as AttemptClosing, but for the menu command, where no result is needed.
            if (!View.DocumentPreview.AttemptClosingDocument()) 
            { 
                return; 
            }

            m_exiting = true;
            // Exit the application
            Application.Exit();
        }

        /// <summary>
        /// Set once the application exits, so the window's closing does not ask again.
        /// </summary>
        private bool m_exiting = false;
        #endregion
        #endregion

        /// <summary>
        /// Opens the file given at launch. It returns false, with nothing opened, when there is no
        /// path or the file does not exist.
        /// </summary>
        protected bool OpenDroppedFile()
        {
            // No launch path, so the editor starts empty.
            if ( m_filePath == null ) { return false; }
            // A missing file is skipped silently rather than reported.
            if ( !File.Exists( m_filePath ) ) { return false; }

            // The page is selected only after the document has loaded, since selection depends on
            // its pages.
            View.DocumentPreview.OpenDocument( m_filePath );
            View.DocumentPreview.SelectPage( m_selectedPage );
            // Keeps the view's ActiveDocument the same as the preview's, as the OpenDocument
            // methods do.
            View.ActiveDocument = View.DocumentPreview.Document;

            return true;
        }
    }
}
