/*
 * Drives the organizer window by turning user commands into file operations on pen documents, then
 * reloading the folder and navigation panes to match the disk. It holds the view, persistence,
 * broadcast, print and search components and the loaded repository. SelectFolder dispatches on the
 * special folder names (inbox, unfiled, all, search, trash) and otherwise on the directory on
 * disk, and fills the navigation pane through recursive or non-recursive searches. Trashing
 * documents, including the sources removed after grouping or ungrouping, ends in
 * MoveDocumentToFolder, as does MoveDocuments. Start needs View and DocumentGroupingView assigned
 * first, because it loads the repository and restores window settings through them; Stop writes
 * those settings back. Fields record the selected folder and document so a reload can reselect
 * them, and GroupingDocumentComparer orders documents so that grouping merges them into the first
 * one.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.IO;
using Calbelia.Notifications;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.HandwrittenData.Utilities;
using Calbelia.Pen.Organizer.Presentation;
using Calbelia.Pen.Search.Applicative;
using Calbelia.Pen.Search.Business;
using Calbelia.Pen.Utilities.UI;
using static Calbelia.Pen.Resources;
using Calbelia.UI;
using Calbelia.UI.Wrappers;

using Configuration = Calbelia.Pen.Configuration;
using File = System.IO.File;
using IPrint = Calbelia.Pen.Printing.IPrint;
using ISearch = Calbelia.Pen.Search.ISearch;
using PrintComponent = Calbelia.Pen.Printing.PrintComponent;
using ResultItem = Calbelia.Pen.Search.Applicative.ResultItem;
using SearchComponent = Calbelia.Pen.Search.SearchComponent;
using SearchController = Calbelia.Pen.Search.Applicative.SearchController;
using Calbelia.Diagnostics.Traces;


namespace Calbelia.Pen.Organizer.Applicative {
	// -----------------------------------------------------------------------------
	/// <summary>
	/// Organizer Controller.
	/// </summary>
	// -----------------------------------------------------------------------------
	public class Controller {

		// ---- DEBUG
		private static LogTrace TRACE = new LogTrace(TraceLevel.Warning);
		// ---- DEBUG END

		#region Constants
		private const int FIRST_PAGE = 0;
		/// <summary>
		/// Lower bounds for the window size, applied both when the size is saved in Stop and when
		/// it is restored in RestituteUIFromConfiguration.
		/// </summary>
		private const int APPLICATION_MIN_WIDTH = 640;
		private const int APPLICATION_MIN_HEIGHT = 480;
		/// <summary>
		/// Page addresses are split on this character; the first three fields identify a book and
		/// the field at PAGE_NUMBER_FIELD_INDEX, the fourth, holds the page number.
		/// </summary>
		private const char PAGE_ADDRESS_SEPARATOR_CHAR = '.';
		private const int PAGE_NUMBER_FIELD_INDEX = 3;
		#endregion


		#region class GroupingDocumentComparer
		// -------------------------------------------------------------------------
		/// <summary>
		/// Sorts documents before grouping them.
		/// </summary>
		// -------------------------------------------------------------------------
		protected class GroupingDocumentComparer : IComparer {
			/// <summary>
			/// Replaced by the constructor argument, so this initial value only matters if the
			/// field is read before construction completes.
			/// </summary>
			private SortOrder m_order = SortOrder.Ascending;


			public GroupingDocumentComparer(SortOrder order) {
				m_order = order;
			}


			/// <summary>
			/// Compares two documents, taking the sort order into account.
			/// </summary>
			public int Compare(object o1, object o2) {
				// Descending order negates the ascending result: a one-page document against a
				// three-page one gives -1 ascending and +1 descending, so the larger document
				// comes first.
				int orderFactor = (m_order == SortOrder.Ascending ? 1 : -1);
				return CompareWithoutOrderCorrection(o1, o2)*orderFactor;
			}


			/// <summary>
			/// Documents with fewer pages sort first. Ties between single-page documents from the
			/// same book are ordered by page number. All other ties fall back to
			/// the last download time, oldest first when ascending.
			/// </summary>
			protected int CompareWithoutOrderCorrection(object o1, object o2) {
				// Both arguments are cast to Document, so sorting a list that holds anything else
				// throws InvalidCastException.
				Document d1 = (Document)o1;
				Document d2 = (Document)o2;

				// Main key
				int pageCountComparison = d1.Pages.Length.CompareTo(d2.Pages.Length);
				// Page count is the main key: with two pages against five, the comparison returns
				// negative before any address is read.
				if (pageCountComparison != 0)
					return pageCountComparison;

				// Secondary keys
				Check.Require.IsTrue(d1.Pages.Length == d2.Pages.Length);

				// Address-based ordering is attempted only when both documents hold exactly one
				// page; equal counts above one go straight to the download time.
				if (d1.Pages.Length == 1) {
					Check.Require.IsTrue(d1.Pages.Length == 1 && d2.Pages.Length == 1);

					string p1 = d1.Pages[0].Address;
					string p2 = d2.Pages[0].Address;
					string[] d1Fields = p1.Split(PAGE_ADDRESS_SEPARATOR_CHAR);
					string[] d2Fields = p2.Split(PAGE_ADDRESS_SEPARATOR_CHAR);
					// Addresses with fewer than three fields cannot name a book, so such pairs
					// skip to the download-time comparison.
					if ((d1Fields.Length >= 3) && (d2Fields.Length >= 3)) {
						string d1Book = BookAddress(d1Fields);
						// These page numbers order two pages of the same book. PageNumber
						// converts field 3, so Convert.ToInt32 throws on an address with fewer
						// than four fields or with a non-numeric fourth field.
						int d1PageNumber = PageNumber(d1Fields);
						string d2Book = BookAddress(d2Fields);
						int d2PageNumber = PageNumber(d2Fields);
						// Pages of different books fall through to the download time. For
						// "a.b.c.7" against "a.b.c.12" both books are "a.b.c." and the result is 7
						// compared with 12, negative.
						if (d1Book == d2Book) {
							// For two pages of the same book the page numbers are compared
							// numerically.
							return d1PageNumber.CompareTo(d2PageNumber);
						}
					}
				}
				// A description is not suitable for comparison (ex: created by the user) or does not refer to a notebook
				return d1.HistoryInformation.LastDownloaded.CompareTo(d2.HistoryInformation.LastDownloaded);
			}


			/// <summary>
			/// Joins the first three fields, each followed by the separator, so fields [a, b, c,
			/// 12] give "a.b.c."; the trailing separator is kept and only matters for equality
			/// between two results.
			/// </summary>
			protected string BookAddress(string[] pageAddressFields) {
				Check.Require.IsTrue(pageAddressFields.Length >= 3, "pageAddressFields", typeof(ArgumentOutOfRangeException));
				string bookAddress = string.Empty;

				for (int i = 0; i < 3; i++) {
					bookAddress += pageAddressFields[i] + PAGE_ADDRESS_SEPARATOR_CHAR;
				}

				return bookAddress;
			}


			/// <summary>
			/// Reads the fourth field as an integer; the precondition rejects arrays of four or
			/// fewer entries with ArgumentOutOfRangeException before the conversion runs.
			/// </summary>
			protected int PageNumber(string[] pageAddressFields) {
				Check.Require.IsTrue(pageAddressFields.Length > PAGE_NUMBER_FIELD_INDEX, "pageAddressFields", typeof(ArgumentOutOfRangeException));
				return Convert.ToInt32(pageAddressFields[PAGE_NUMBER_FIELD_INDEX]);
			}
		}
		#endregion


		#region Member variables
		/// <summary>
		/// Command-line arguments; Start requires them non-null, and OpenDroppedFile reads only the
		/// first.
		/// </summary>
		private string[] m_args = null;

		/// <summary>
		/// Collaborators assigned from outside through the properties below; none is created by the
		/// constructor, and PrintComponent and SynchronizerClient are created in Start.
		/// </summary>
		private IOrganizerView m_view = null;
		private IOrganizerPersistence m_persistence = null;
		private IBroadcast m_broadcast = null;
		private Repository m_repository = null;
		private SynchronizerClient m_synchronizerClient = null;
		private IPrint m_printComponent = null;
		private ISearch m_searchComponent = null;
		private IDocumentGroupingView m_documentGroupingView = null;
		private Calbelia.Pen.SoftwareConfiguration.Presentation.ConfigurationSoftwareView m_configurationSoftwareView = null;

		/// <summary>
		/// Set by Options while the configuration dialog is open; the controller field csc is
		/// cleared again once the dialog closes.
		/// </summary>
		public Calbelia.Pen.SoftwareConfiguration.Presentation.ConfigurationSoftwareView csv;
		private Calbelia.Pen.SoftwareConfiguration.Applicative.ConfigurationSoftwareController csc;

		/// <summary>
		/// Written by UnselectFolder from the first selected folder in the pane.
		/// </summary>
		private string m_previouslySelectedFolderName = null;
		/// <summary>
		/// Last folder name passed to SelectFolder or set by a Select*Folder method;
		/// SelectDocumentForDisplay reselects it when the folder pane has no selection.
		/// </summary>
		private string m_lastSelectedFolderName = null;

		/// <summary>
		/// Called from OnDisplaySearchResults with the navigation pane as its control; nothing is
		/// raised while it is null.
		/// </summary>
		public SearchEndedEventHandler SearchEndedHandler = null;

		/// <summary>
		/// Paths from the last download, empty until OnDownloadComplete runs, so RefreshInboxFolder
		/// works before any download and then finds nothing to add.
		/// </summary>
		protected string[] m_updatedDocuments = new string[0];
		protected string[] m_newDocuments = new string[0];
		/// <summary>
		/// Selection recorded by RecordSelectedFolderAndDocument and restored by
		/// SelectFolderAndDocument; an empty string stands for no selection.
		/// </summary>
		private string m_selectedFolderPath = null;
		private string m_selectedDocumentPath = null;
		#endregion

		#region Search Results
		/// <summary>
		/// Documents shown by the search folder; RefreshSearchFolderView copies them into the
		/// repository's search folder view.
		/// </summary>
		private Document[] m_searchResults = new Document[0];

		public Document[] SearchResults {
			get { return m_searchResults; }

			set { m_searchResults = value; }
		}

		public void OnDisplaySearchResults(object sender, NotificationEventArgs e) {
			// Forwards each search progress notification to the handler, passing the navigation
			// pane as the control to update.
			if (this.SearchEndedHandler != null) {
				SearchEndedHandler.Invoke(this, e, true, (Control)this.View.NavigationPane);
			}
		}

		public void DisplaySearchResult() {
			// The search folder view is refilled from SearchResults before it is selected, so the
			// pane shows the current results.
			RefreshSearchFolderView();
			SelectSearchFolder();
		}

		public void OnClosed(object sender, EventArgs e) {
			// Clearing the reference makes the next Search or SearchInFolder call build and show a
			// new search component instead of bringing this one to front.
			m_searchComponent = null;
		}
		#endregion

		#region Print stuffs
		public void Print() {
			// Requires an active document, but prints the documents selected in the navigation
			// pane, each loaded again from disk through a new serializer.
			Check.Require.IsTrue(View.ActiveDocument != null);

			DocumentSerializer serializer = DocumentSerializerFactory.Create();
			ArrayList selectedDocuments = new ArrayList();
			// A file that fails to load throws out of the loop, and nothing is printed.
			foreach (string path in View.SelectedDocumentNames) {
				selectedDocuments.Add(serializer.Load(path));
			}
			Document[] documents = (Document[])selectedDocuments.ToArray(typeof (Document));

			PrintComponent.Documents = documents;
			// The preview's selected page is used as the starting page only for a single document;
			// with several documents the component's current index is left as it was.
			if (documents.Length == 1) {
				PrintComponent.CurrentPageIndex = View.DocumentPreview.SelectedPageIndex;
			}
			PrintComponent.Print();
		}

		public void PrintSetup() {
			Check.Require.IsTrue(View.ActiveDocument != null);

			// Page setup and preview work only on the document shown in the preview, not on the
			// whole selection.
			PrintComponent.Documents = new Document[] {View.DocumentPreview.Document};
			PrintComponent.PageSetup();
		}

		public void PrintPreview() {
			Check.Require.IsTrue(View.ActiveDocument != null);

			// Starts the preview on the page selected in the preview pane.
			PrintComponent.Documents = new Document[] {View.DocumentPreview.Document};
			PrintComponent.CurrentPageIndex = View.DocumentPreview.SelectedPageIndex;
			PrintComponent.PrintPreview();
		}

		public bool PrinterAvailable {
			get { return PrintComponent.PrinterAvailable; }
		}
		#endregion


		#region Construction
		// -------------------------------------------------------------------------
		/// <summary>
		/// Initializes a new instance of the Controller class.
		/// </summary>
		/// <param name="args">Arguments</param>
		// -------------------------------------------------------------------------
		public Controller(string[] args) {
			// Only stores the arguments; views, persistence and components are assigned through
			// properties before Start is called.
			m_args = args;
		}
		#endregion


		#region Public interface
		// -------------------------------------------------------------------------
		/// <summary>
		/// View.
		/// </summary>
		// -------------------------------------------------------------------------
		public IOrganizerView View {
			get { return m_view; }

			set { m_view = value; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Persistence.
		/// </summary>
		// -------------------------------------------------------------------------
		public IOrganizerPersistence Persistence {
			get { return m_persistence; }

			set { m_persistence = value; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Broadcast.
		/// </summary>
		// -------------------------------------------------------------------------
		public IBroadcast Broadcast {
			get { return m_broadcast; }

			set { m_broadcast = value; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Repository.
		/// </summary>
		// -------------------------------------------------------------------------
		protected Repository Repository {
			get { return m_repository; }

			set { m_repository = value; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// SynchronizerClient.
		/// </summary>
		// -------------------------------------------------------------------------
		protected SynchronizerClient SynchronizerClient {
			get { return m_synchronizerClient; }

			set { m_synchronizerClient = value; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Print component.
		/// </summary>
		// -------------------------------------------------------------------------
		protected IPrint PrintComponent {
			get { return m_printComponent; }

			set { m_printComponent = value; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Search component.
		/// </summary>
		// -------------------------------------------------------------------------
		protected ISearch SearchComponent {
			get { return m_searchComponent; }

			set { m_searchComponent = value; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Document grouping view.
		/// </summary>
		// -------------------------------------------------------------------------
		public IDocumentGroupingView DocumentGroupingView {
			get { return m_documentGroupingView; }

			set { m_documentGroupingView = value; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Configuration Software View.
		/// </summary>
		// -------------------------------------------------------------------------
		public Calbelia.Pen.SoftwareConfiguration.Presentation.ConfigurationSoftwareView ConfigurationSoftwareView {
			get { return m_configurationSoftwareView; }

			set { m_configurationSoftwareView = value; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Starts the organizer.
		/// </summary>
		// -------------------------------------------------------------------------
		public void Start() {
			// Start reads m_args[0] when arguments exist, so a null array is rejected here.
			Check.Require.IsTrue(m_args != null, "Args is null");

			// The cursor in place before the wait cursor is restored at the end of Start.
			Cursor previousCursor = View.Cursor;
			View.Cursor = Cursors.WaitCursor;

            // The instance is created and not kept; only its construction is needed here.
            new Startup();

			PrintComponent = new PrintComponent();

			// The repository must be loaded before the UI settings are restored and before the
			// inbox is selected, since those read Repository and the folder pane it builds.
			LoadRepository();
			InitializeUI();
			// Reads DocumentGroupingView, so that view must be assigned before Start.
			RestituteUIFromConfiguration();

			// When the first argument names an existing file, that document is shown instead of
			// the inbox.
			if (m_args.Length > 0 && OpenDroppedFile()) {
				// A pen file was dropped (and opened) on Organizer executable
			} else {
				SelectInboxFolder(false);		// popuateItems == false: there's no reason to search anything (quick start)
			}
			// Created last, after the repository and UI are ready, and given this controller.
			this.SynchronizerClient = new SynchronizerClient(this);
			
			View.Cursor = previousCursor;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Stop the organizer.
		/// </summary>
		// -------------------------------------------------------------------------
		public void Stop() {
			// Saves film strip visibility, the grouping question flag, window size and location
			// into the configuration, but not the window state, which PersistWindowState stores
			// separately.
			Pen.Configuration.Organizer.FilmStripVisible = View.DocumentPreview.FilmStripVisible;
			Pen.Configuration.Organizer.AskMeWhereToGroup = DocumentGroupingView.AskMeWhereToGroup;

			// A 500 by 700 window is saved as 640 by 700, so the next start never restores a
			// window below the minimum.
			Size savedViewSize = new Size(Math.Max(View.Size.Width, APPLICATION_MIN_WIDTH), Math.Max(View.Size.Height, APPLICATION_MIN_HEIGHT));
			Configuration.Size = savedViewSize;

			Point savedViewLocation = View.Location;
			Configuration.Location = savedViewLocation;
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Options. 
		/// </summary> 
		// -------------------------------------------------------------------------
		public void Options() {
			// The configuration dialog gets its own view and controller for each call; the view is
			// disposed and the controller released as soon as the modal dialog returns.
			csv = new Calbelia.Pen.SoftwareConfiguration.Presentation.ConfigurationSoftwareView();
			csc = new Calbelia.Pen.SoftwareConfiguration.Applicative.ConfigurationSoftwareController(csv);
			// The documents directory is captured before the dialog so a change made inside it can
			// be detected afterwards.
			string originalDocumentsDirectory = PathServices.MakeNiceDirectoryName(Pen.Configuration.DocumentsDir);
			DialogResult result = csv.ShowDialog();
			csv.Dispose();
			csc = null;

			// On cancel nothing is reapplied; otherwise the UI is refreshed from the configuration
			// the dialog may have changed.
			if (DialogResult.Cancel == result)
				return;


			RestituteUIFromConfiguration();

			// PathServices.Compare decides whether the documents directory changed; only then are
			// the writability check, desktop.ini removal and refresh done.
			if (PathServices.Compare(originalDocumentsDirectory, Pen.Configuration.DocumentsDir) != 0) {
				// Documents directory was changed

				// Verify that the path is writable
				if (!FileServices.IsWritable(Pen.Configuration.DocumentsDir)) {
					// An unwritable new directory is reported and the setting is put back to the
					// previous directory before returning, so the repository is never loaded from
					// it.
					View.ShowErrorMessage(Manager.GetString("ErrorRepositoryChoice"), Manager.GetString("ErrorRepositoryChoiceWindowTitle"));
					Pen.Configuration.DocumentsDir = originalDocumentsDirectory;
					return;
				}

				string newDir = HandwrittenData.Utilities.Startup.DocumentsDir;

				// Erase desktop.ini from the previous documents directory, if any 
				try {
					// Removing desktop.ini from the old documents directory is best effort: any
					// failure is traced and the refresh still runs.
					string desktopIniFilePath = Path.Combine(originalDocumentsDirectory, "desktop.ini");

					if (File.Exists(desktopIniFilePath)) {
						this.Persistence.DeleteDocument(desktopIniFilePath);
					}
				} 
				catch(Exception e) {
					string errorMessage = string.Format("Unable to delete desktop.ini, reason {0}", e.Message);
					TRACE.Error(errorMessage);
				}

				// Refresh reloads the repository from the configured directory, so the folder pane
				// shows the new location.
				Refresh();
			}
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Open control panel.
		/// </summary>
		// -------------------------------------------------------------------------
		public void ControlPanel() {
			// The control panel executable is expected in the same directory as the running
			// assembly.
			string tabletManagerPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Calbelia.Pen.ControlPanel.exe");

			// A failed launch is only traced; the user sees no error message.
			try {
				Process.Start(tabletManagerPath);
			}
			catch(Exception e) {
				string errorMessage = string.Format("Could not open control panel: {0}, reason {1}", tabletManagerPath, e.Message);
				TRACE.Error(errorMessage);
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Choose next folder mode All / Main.
		/// </summary>
		// -------------------------------------------------------------------------
		public void AllFoldersMainFolders() {
			// Toggles between showing all folders and only main folders, using the view's current
			// mode.
			SelectAllFoldersMode(!View.ViewAllFolders);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Choose All mode.
		/// </summary>
		// -------------------------------------------------------------------------
		public void AllFolders() {
			SelectAllFoldersMode(true);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Choose Main mode.
		/// </summary>
		// -------------------------------------------------------------------------
		public void MainFolders() {
			SelectAllFoldersMode(false);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Show / Hide status bar.
		/// </summary>
		// -------------------------------------------------------------------------
		public void ShowHideStatusBar() {
			View.StatusBarVisible = !View.StatusBarVisible;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select one folder.
		/// </summary>
		/// <param name="folderName">Path of the folder.</param>
		// -------------------------------------------------------------------------
		public void SelectFolder(string folderName) {
			// The special folder names are tested before Directory.Exists, so they never reach
			// SelectCustomFolder even if a directory of that name exists.
			if (folderName == null) {
				UnselectFolder();
			} else if (FolderView.IsInboxFolder(folderName)) {
				SelectInboxFolder();
			} else if (FolderView.IsUnfiledFolder(folderName)) {
				SelectUnfiledFolder();
			} else if (FolderView.IsAllFolder(folderName)) {
				SelectAllFolder();
			} else if (FolderView.IsSearchFolder(folderName)) {
				SelectSearchFolder();
			} else if (Calbelia.Pen.HandwrittenData.Business.Folder.IsTrashFolder(folderName)) {
				SelectTrashFolder();
			} else if (Directory.Exists(folderName)) {
				SelectCustomFolder(new Calbelia.Pen.HandwrittenData.Business.Folder(folderName));
			} else {
				// A name that is neither special nor an existing directory (for example a folder
				// deleted since it was recorded) falls back to the all-documents folder.
				SelectAllFolder();
			}
			// Every folder change, including a null name, leaves no document active and clears the
			// preview.
			UnselectDocument();
			// Stores the name as passed, so a null name or a missing directory is recorded even
			// though something else may be shown.
			m_lastSelectedFolderName = folderName;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Unselect folder.
		/// </summary>
		// -------------------------------------------------------------------------
		public void UnselectFolder() {
			// Remembers the first selected folder, or null when none, before the pane selection is
			// cleared.
			m_previouslySelectedFolderName = (View.FolderPane.SelectedFolderNames.Length > 0 ? View.FolderPane.SelectedFolderNames[0] : null);
			// Override unfiled folder in "inbox"
			if (FolderView.IsInboxFolder(m_previouslySelectedFolderName) && NavigationPaneStyle.Unfilled == View.NavigationPane.Style) {
				m_previouslySelectedFolderName = FolderView.UnfiledFolderName;
			}

			// Clearing the folder selection also clears the document selection and preview through
			// UnselectDocument.
			View.FolderPane.ClearSelection();
			UnselectDocument();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Unselect document.
		/// </summary>
		// -------------------------------------------------------------------------
		public void UnselectDocument() {
			// Clears the active document first, then the list selection and preview, and hides the
			// edition toolbar.
			View.ActiveDocument = null;
			View.NavigationPane.ClearSelection();
			View.DocumentPreview.Clear();
			View.DocumentPreview.EditionToolBarVisible = false;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select a document (for display only).
		/// </summary>
		/// <param name="document">Document.</param>
		// -------------------------------------------------------------------------
		public void SelectDocumentForDisplay(Document document) {
			// A null document throws ArgumentNullException through the precondition.
			Check.Require.IsTrue(document != null, "document", typeof(ArgumentNullException));

			// With no folder selected, the last selected folder name is put back into the pane; if
			// none was recorded, the document's own directory is selected, mapped through
			// AdaptSelectedFolder.
			if (View.FolderPane.SelectedFolderNames.Length == 0) {
				if (m_lastSelectedFolderName != null) {
					View.FolderPane.SelectedFolderNames = new string[] {m_lastSelectedFolderName};
				} else {
					SelectFolder(AdaptSelectedFolder(Path.GetDirectoryName(document.Name)));
				}
			} else if (SelectedFolderIsInbox && View.NavigationPane.UnfiledDocumentContainer.ContainsDocument(document.Name)) {
				// A document that is unfiled while the inbox is selected is only visible in the
				// Unfilled style, so the pane switches to it.
				View.NavigationPane.Style = NavigationPaneStyle.Unfilled;
			}

			// The document is reopened only when it differs by name from the active one, which
			// avoids reloading the preview for a repeated click.
			if (View.ActiveDocument == null || View.ActiveDocument.Name != document.Name) {
				SelectDocument(document);
			} else if (View.NavigationPane.SelectedDocumentNames.Length == 0) {
				// Clicking the already active document when the list no longer has a selection
				// clears the preview instead.
				UnselectDocument();
			}
		}


		private bool IsNotInTrashFolder(string path) {
			// A path counts as outside the trash when PathServices.HasSameRoot does not match it
			// against TrashPath.
			return !PathServices.HasSameRoot(path, TrashPath);
		}


		// PRIVATE METHODS
		// -------------------------------------------------------------------------
		/// <summary>
		/// Select a document.
		/// </summary>
		/// <param name="document">Document.</param>
		// -------------------------------------------------------------------------
		protected void SelectDocument(Document document) {
			Check.Require.IsTrue(document != null, "Document is null");

			// The edition toolbar is hidden and the preview shown before the file is opened, so
			// the preview is in display mode whatever state it was left in.
			View.DocumentPreview.EditionToolBarVisible = false;
			View.DocumentPreview.Visible = true;
			View.DocumentPreview.OpenDocument(document.Name);
			// ActiveDocument takes the document the preview loaded, not the argument, so callers
			// may pass a Document built from a name only.
			View.ActiveDocument = View.DocumentPreview.Document;
		}
		// END PRIVATE METHODS


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select one or several documents for edition.
		/// </summary>
		/// <param name="documentNames">Document names.</param>
		// -------------------------------------------------------------------------
		public void SelectDocumentForEdition(string[] documentNames) {
			// Reads View.DocumentPreview.Document.Name, so the preview must hold a document when
			// this runs.
			int pageIndex = 0;
			foreach (string documentName in documentNames) {
				// The document currently in the preview opens at its selected page; any other
				// opens at the first page. With the preview on page 3 of memo.pen, memo.pen opens
				// at page 3 and the rest at page 0.
				if (View.DocumentPreview.Document.Name == documentName) {
					pageIndex = View.DocumentPreview.SelectedPageIndex;
				} else {
					pageIndex = FIRST_PAGE;
				}
				LaunchEditorAsAutonomousProcess(documentName, pageIndex);
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Launch the pen file viewer/editor (bundled application).
		/// </summary>
		// -------------------------------------------------------------------------
		public void LaunchEditor() {
			// Passing null starts the editor with no document and no page argument.
			LaunchEditorAsAutonomousProcess(null, FIRST_PAGE);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select one page.
		/// </summary>
		/// <param name="pageIndex">Page index.</param>
		// -------------------------------------------------------------------------
		public void SelectPage(int pageIndex) {
			View.DocumentPreview.SelectPage(pageIndex);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select next document.
		/// </summary>
		// -------------------------------------------------------------------------
		public void NextDocument() {
			// Builds a Document from the next name only; SelectDocument lets the preview load the
			// actual file.
			Document document = new Document(View.NavigationPane.NextDocumentName);
			View.NavigationPane.ClearSelection();
			SelectDocument(document);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select previous document.
		/// </summary>
		// -------------------------------------------------------------------------
		public void PreviousDocument() {
			Document document = new Document(View.NavigationPane.PreviousDocumentName);
			View.NavigationPane.ClearSelection();
			SelectDocument(document);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Exit.
		/// </summary>
		// -------------------------------------------------------------------------
		public void Exit() {
			// Application.Exit closes the window, whose Closing runs this command again: .NET
			// ignores that nested Exit, Mono does not (endless recursion).
			if (m_exiting)
				return;
			// Set before Stop and Application.Exit, so the nested call raised while the window
			// closes returns at once.
			m_exiting = true;
			Stop();
			Application.Exit();
		}
		/// <summary>
		/// Guards Exit against re-entry; once set it is never cleared.
		/// </summary>
		private bool m_exiting = false;


		// -------------------------------------------------------------------------
		/// <summary>
		/// Search.
		/// </summary>
		// -------------------------------------------------------------------------
		public void Search() {
			// Only one search component exists at a time: a new one is created and shown only when
			// none is open, otherwise the open one is brought to front.
			if (null == SearchComponent) {
				SearchComponent = new SearchComponent();

				// Progress notifications feed the search results handler, and closing the
				// component clears the reference through OnClosed.
				SearchComponent.SearchProgress += new NotificationHandler(OnDisplaySearchResults);
				SearchComponent.Closed 		+= new EventHandler(OnClosed);

				SearchComponent.ShowDialog(View);
			} else {
				// An open search keeps its settings; it is only brought to the front.
				SearchComponent.BringToFront();
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Search in folder.
		/// </summary>
		// -------------------------------------------------------------------------
		public void SearchInFolder() {
			// Scopes the search to the first selected folder, so at least one folder must be
			// selected.
			if (null == SearchComponent) {
				SearchComponent = new SearchComponent();

				SearchComponent.Folder = View.FolderPane.SelectedFolderNames[0];
				SearchComponent.SearchProgress += new NotificationHandler(OnDisplaySearchResults);
				SearchComponent.Closed 		+= new EventHandler(OnClosed);

				SearchComponent.ShowDialog(View);
			} else {
		    	// The folder of a running search is not changed; only an idle search is retargeted
		    	// to the selected folder.
		    	if (!SearchComponent.IsRunning) {
					SearchComponent.Folder = View.FolderPane.SelectedFolderNames[0];
		    	}
				SearchComponent.BringToFront();
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Choose explore folder.
		/// </summary>
		// -------------------------------------------------------------------------
		public void Explore() {
			// Requires a selected folder and reselects it, which reloads its documents.
			Check.Require.IsTrue(OneFolderAtLeastIsSelected);

			SelectFolder(View.FolderPane.SelectedFolderNames[0]);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Download complete: refresh the inbox and the selection.
		/// </summary>
		/// <param name="newDocumentPaths">Paths of the new documents.</param>
		/// <param name="updatedDocumentPaths">Paths of the updated documents.</param>
		// -------------------------------------------------------------------------
		public void OnDownloadComplete(string[] newDocumentPaths, string[] updatedDocumentPaths) {
			// The wait cursor is shown during the refresh and the previous cursor put back at the
			// end, unless it was already the wait cursor.
			Cursor previousCursor = View.Cursor;
			View.Cursor = Cursors.WaitCursor;

			// The paths are copied so later changes to the caller's arrays do not alter what
			// RefreshInboxFolder reads.
			m_newDocuments = (string[])newDocumentPaths.Clone();
			m_updatedDocuments = (string[])updatedDocumentPaths.Clone();

			Document activeDocument = View.ActiveDocument;
			// The selection is updated only when the inbox or no folder is selected; otherwise the
			// user's folder is left alone and only refreshed.
			if (SelectedFolderIsInbox || View.FolderPane.SelectedFolderNames.Length == 0) {
				SelectFolder(AdaptSelectedFolder(FolderView.InboxFolderName));
				// With no active document the first inbox document is shown; an active document
				// still in the inbox is reselected; one that is now unfiled switches the pane to
				// the Unfilled style first.
				if (activeDocument == null) {
					FolderView inboxFolderView = Repository.GetFolderView(FolderView.InboxFolderName);
					if (inboxFolderView.Documents.Length != 0) {
						SelectDocumentForDisplay(inboxFolderView.Documents[0]);
					}
				} else if (Repository.GetFolderView(FolderView.InboxFolderName).ContainsDocument(activeDocument.Name)) {
					SelectDocumentForDisplay(activeDocument);
				} else if (View.NavigationPane.UnfiledDocumentContainer.ContainsDocument(activeDocument.Name)) {
					View.NavigationPane.Style = NavigationPaneStyle.Unfilled;
					SelectDocumentForDisplay(activeDocument);
				}
			}

			// When the cursor was already the wait cursor, an outer operation set it, so it is
			// left for that operation to restore.
			if (previousCursor != Cursors.WaitCursor) {
				View.Cursor = previousCursor;
			}
			// Refresh reloads the repository and reselects the recorded folder and document, and
			// the command manager then updates enabled commands to the new state.
			Refresh();
			View.CommandManager.RefreshUserInterface();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Create a new folder.
		/// </summary>
		// -------------------------------------------------------------------------
		public void NewFolder() {
			// The new folder goes under the first selected folder, or the repository root when
			// none is selected.
			string parentFolder = OneFolderAtLeastIsSelected ? View.FolderPane.SelectedFolderNames[0] : Repository.Name;
			parentFolder = PathServices.ForceDirectory(parentFolder);

			// The tentative path is the parent plus the localized default name, passed through
			// NewFolderName before the folder is saved to disk.
			Calbelia.Pen.HandwrittenData.Business.Folder folder = new Calbelia.Pen.HandwrittenData.Business.Folder(NewFolderName(parentFolder + Manager.GetString("NewFolderName")));
			FolderSerializer folderSerializer = new FolderSerializer();
			folderSerializer.Save(folder, folder.Name);
			View.FolderPane.AddCustomFolder(folder);

			// In main-folders mode the pane is rebuilt by Refresh before selection; in all-folders
			// mode AddCustomFolder has already placed the folder in the pane.
			if (!View.FolderPane.ViewAllFolders) {
				Refresh();
			}
			SelectFolder(folder.Name);

			// Renaming starts on the first selected folder, so it must follow SelectFolder on the
			// new folder.
			BeginRenameFolder();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Begin folder renaming.
		/// </summary>
		// -------------------------------------------------------------------------
		public void BeginRenameFolder() {
			// Needs at least one selected folder; the first one is put into rename mode.
			View.FolderPane.BeginRenameFolder(View.FolderPane.SelectedFolderNames[0]);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Attempt to rename a folder.
		/// </summary>
		/// <param name="folder">Folder.</param>
		/// <param name="tentativeNewFolderPath">Tentative new folder path.</param>
		// -------------------------------------------------------------------------
		public bool AttemptRenameFolder(Calbelia.Pen.HandwrittenData.Business.Folder folder, string tentativeNewFolderPath) {
			// Renaming to the same path is rejected by the precondition.
			Check.Require.IsTrue(tentativeNewFolderPath != folder.Name, "Internal Error, Please contact support team");

			// Only custom folders other than the repository root can be renamed; any other
			// selection returns false without a message.
			if (!SelectedFolderIsCustomFolder || SelectedFolderIsRepository) {
				return false;
			}

			// An existing target directory is reported and refused, so Directory.Move never merges
			// into or replaces a folder.
			if (Directory.Exists(tentativeNewFolderPath)) {
				View.ShowErrorMessage(string.Format(Manager.GetString("ErrorRenamingMessage"), Path.GetFileName(tentativeNewFolderPath)), Manager.GetString("ErrorRenamingWindowTitle"));
				return false;
			}

			try {
				// folder.Name is updated only after the move succeeded, so a failed move leaves
				// the object pointing at the existing directory.
				Directory.Move(folder.Name, tentativeNewFolderPath);
				folder.Name = tentativeNewFolderPath; 
			} catch (Exception e) {
				View.ShowErrorMessage(string.Format(Manager.GetString("ErrorRenamingFolderMessage"), Path.GetFileName(tentativeNewFolderPath), e.Message), Manager.GetString("ErrorRenamingFolderTitle"));
				return false;
			}

			// The panes are rebuilt so the renamed directory appears under its new name.
			Refresh();
			return true;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Empty the trash.
		/// </summary>
		// -------------------------------------------------------------------------
		public void EmptyTrash() {
			// Nothing is deleted unless the user confirms.
			DialogBoxResult result = View.ShowSimpleQuestionMessage(Manager.GetString("EmptyTrashMessage"), Manager.GetString("EmptyTrashWindowTitle"));
			if (DialogBoxResult.Cancel == result)
				return;

			// The trash directory is built from the repository root and the trash folder name.
			DirectoryInfo trashDirectory = new DirectoryInfo(PathServices.ForceDirectory(Repository.Name) + Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName);
			// Only files directly in the trash directory are deleted, through Persistence; one
			// that fails is traced and the loop goes on with the next.
			foreach (FileInfo trashFile in trashDirectory.GetFiles()) {
				try {
					Persistence.DeleteDocument(trashFile.FullName);
				} catch(Exception e) {
					string errorMessage = string.Format("Could not delete file {0}, reason {1}", trashFile.FullName, e.Message);
					TRACE.Error(errorMessage);
				}
			}
			// The trash is reselected so its now empty list is reloaded, and the preview is
			// cleared.
			SelectTrashFolder();
			UnselectDocument();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Delete the selected folder after confirmation.
		/// </summary>
		/// <param name="folderNames">Paths of the folders.</param>
		// -------------------------------------------------------------------------
		public void DeleteFolders(string[] folderNames) {
			// Get folder path
			string folderPath = folderNames[0];

			// Get name and parent folder before deletion
			DirectoryInfo folder = new DirectoryInfo(folderPath);
			// Only the first path in folderNames is deleted. Its parent is captured before
			// anything is removed so the parent can be selected afterwards.
			string parent = PathServices.MakeNiceDirectoryName(folder.Parent.FullName);

			// ask user
			DialogBoxResult result = View.ShowSimpleQuestionMessage(string.Format(Manager.GetString("DeleteFoldersMessage"), Path.GetFileName(folderPath)), Manager.GetString("DeleteFoldersWindowTitle"));

			// Cancel leaves the folder and its files untouched.
			if (DialogBoxResult.Cancel == result)
				return;

			// Any exception from clearing attributes, trashing, deleting or reloading is shown to
			// the user, and the panes then keep their previous content.
			try {
				// Delete the contents
				this.RemoveReadOnly(folderPath);
			
				// Each pen file in the folder tree is trashed on its own, without confirmation, so
				// files from subfolders also land in the trash.
				foreach (string files in GetFilesRecursively(folderPath)) {
					this.MoveDocumentsToTrash(new string[] { files }, false);
				}

				// Delete the folder
				if (GetFilesRecursively(folderPath).Length == 0) {
					// The folder is deleted only when no pen file is left in its tree, for example
					// when a file could not be trashed.
					Persistence.DeleteFolder(folderPath, true);
				}

				// Refresh Repository
				LoadRepository();

				// Select the folder's parent folder
				SelectFolder(parent);

			} catch (Exception e) {
				// Folders are not removed from view.
				View.ShowErrorMessage(string.Format(Manager.GetString("ErrorDeletingFoldersMessage"), Path.GetFileName(folderPath), e.Message), Manager.GetString("ErrorDeletingFoldersTitle"));
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Create a new document.
		/// </summary>
		// -------------------------------------------------------------------------
		public void NewDocument() {

			// The tentative path joins the first selected folder, the localized default name and
			// the .pen extension, and goes through NewDocumentName before use.
			Document document = new Document(NewDocumentName(View.FolderPane.SelectedFolderNames[0] + Path.DirectorySeparatorChar + Manager.GetString("NewDocumentName") + ".pen"));
			// A new document starts with one blank page of the configured page size, read as a
			// PaperKind.
			document.AddPage(Page.BlankPage((PaperKind)Pen.Configuration.PageEditor.PageSize));
			
			// The editor is launched only when the save through the preview succeeded.
			if (SaveAndSelectDocument(document)) {
                LaunchEditorAsAutonomousProcess(document.Name, FIRST_PAGE);
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Create a new document with the given pages.
		/// </summary>
		// -------------------------------------------------------------------------
		public void CreateNewDocumentWithPages(Page[] pages, string recipientFolderName) {
			// Same naming as NewDocument, but in the given folder and with the supplied pages; no
			// editor is launched.
			Document document = new Document(NewDocumentName(recipientFolderName + Path.DirectorySeparatorChar + Manager.GetString("NewDocumentName") + ".pen"));

			foreach (Page page in pages) {
				document.AddPage(page);
			}
			SaveAndSelectDocument(document);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Copy documents.
		/// </summary>
		/// <param name="documentNames">Document paths.</param>
		/// <param name="recipientFolderName">Recipient folder name.</param>
		// -------------------------------------------------------------------------
		public void CopyDocuments(string[] documentNames, string recipientFolderName) {
			// Copying into the trash is rejected with ArgumentException.
			Check.Require.IsTrue(!HandwrittenData.Business.Folder.IsTrashFolder(recipientFolderName), "recipientFolderName", typeof(ArgumentException));
			View.NavigationPane.BeginUpdate();

			try {
				foreach (string documentName in documentNames) {
					// Each copy gets a name derived from the source file name in the recipient
					// folder through NewDocumentName.
					string newPath = NewDocumentName(PathServices.ForceDirectory(recipientFolderName) + Path.GetFileName(documentName));
						
					Persistence.CopyDocument(documentName, newPath, false);
				}

				// The selected folder is reselected to reload its list. An exception stops the
				// remaining copies and is only traced.
				SelectFolder(View.FolderPane.SelectedFolderNames[0]);
			} catch (Exception e)	{
				string errorMessage = string.Format("Error during file copy, reason {0}", e.Message);
				TRACE.Error(errorMessage);
			}
			View.NavigationPane.EndUpdate();
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Dispatch Move Documents.
		/// </summary> 
		/// <param name="documentPaths">Document paths.</param> 
		/// <param name="recipientFolderPath">Recipient folder.</param> 
		// -------------------------------------------------------------------------
		public void MoveDocuments(string[] documentPaths, string recipientFolderPath) {
			// The trash folder name is replaced by the full TrashPath; any other recipient is used
			// as given.
			string trashFolderPath = Calbelia.Pen.HandwrittenData.Business.FolderView.IsTrashFolder(recipientFolderPath) ? TrashPath : recipientFolderPath;
			try {
				MoveDocumentsCore(documentPaths, trashFolderPath);
				View.NavigationPane.BeginUpdate();
			}
			catch (Exception e) {
				string errorMessage = string.Format("Failed to move documents to '{0}', reason{1}", trashFolderPath, e.Message);
				TRACE.Error(errorMessage);
			}
			finally {
				View.NavigationPane.EndUpdate();
			}
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Initiate Move Documents.
		/// </summary> 
		/// <exception cref="ArgumentNullException">documents is null reference.</exception> 
		/// <param name="documentPaths">Documents.</param> 
		// -------------------------------------------------------------------------
		protected void MoveDocumentsCore(string[] documentPaths, string recipientFolderPath) {
			// A null array throws ArgumentNullException, an empty one does nothing, and one
			// document uses the single-file dialog while several use the iterative one.
			Check.Require.IsTrue(documentPaths != null, "documentPaths", typeof(ArgumentNullException));

			if (documentPaths.Length <= 0)
				return;
			if (documentPaths.Length == 1) {
				MoveSingleDocumentCore(documentPaths[0], recipientFolderPath);
			}
			else {
				MoveMultipleDocumentsCore(documentPaths, recipientFolderPath);
			}
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Move single document.
		/// </summary> 
		/// <param name="documentPath">Paths.</param> 
		/// <param name="recipientFolderPath">Recipient folder path.</param> 
		// -------------------------------------------------------------------------
		protected void MoveSingleDocumentCore(string documentPath, string recipientFolderPath) {
			// A read-only file is moved only after the user confirms, and the flag lets the move
			// put the read-only attribute back on the moved file.
			DialogBoxResult result;
			bool readOnly = false;
			if (FileServices.IsReadOnly(documentPath)) {
				readOnly = true;
				result = View.ShowSimpleQuestionMessage(string.Format(Manager.GetString("MoveFileMessage"), Path.GetFileName(documentPath)), Manager.GetString("MoveFileWindowTitle"));
				if (DialogBoxResult.Cancel == result)
					return;
			} 
			// A file that persistence reports unwritable is reported and left in place.
			if (!Persistence.IsWritable(documentPath)) {
				result = View.ShowErrorMessage(string.Format(Manager.GetString("DeleteReadOnlyMediumFileMessage"), Path.GetFileName(documentPath)), Manager.GetString("ErrorDeletingFilesTitle"));
				return;
			}
			// The boolean returned by the move is not used here; failures have already been shown
			// by MoveDocumentToFolder.
			this.MoveDocumentToFolder(documentPath, recipientFolderPath, readOnly);
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Move multiple documents.
		/// </summary> 
		/// <param name="documentPaths">Paths.</param> 
		/// <param name="recipientFolderPath">Recipient folder path.</param> 
		// -------------------------------------------------------------------------
		protected void MoveMultipleDocumentsCore(string[] documentPaths, string recipientFolderPath) {
			// Remove Confirmation
			bool requestMoveConfirmationOnReadOnlyFile = true;
			// Each read-only file is confirmed one by one until the user picks Yes to all.
			foreach (string documentPath in documentPaths) {
				bool removeThisFile = true;
				bool readOnly = false;
				// While confirmation is still requested, a read-only file triggers a dialog; other
				// files are moved directly.
				if (requestMoveConfirmationOnReadOnlyFile && FileServices.IsReadOnly(documentPath)) {
					readOnly = true;
					DialogBoxResult result = View.ShowPositiveIterativeQuestionMessage(string.Format(Manager.GetString("MoveFileMessage"), Path.GetFileName(documentPath)), Manager.GetString("MoveFileWindowTitle"));
					// Cancel stops the whole batch; files already moved stay moved.
					if (DialogBoxResult.Cancel == result) {
						break;
					}
					// Yes to all turns off the question for the remaining files.
					requestMoveConfirmationOnReadOnlyFile = (DialogBoxResult.YesToAll == result ? false : true);
					removeThisFile = (DialogBoxResult.Yes == result || DialogBoxResult.YesToAll == result) && DialogBoxResult.No != result;
				} 
				// A file is moved only when confirmed or not read-only, and the first failed move
				// stops the rest of the batch.
				if ((removeThisFile) && !(this.MoveDocumentToFolder(documentPath, recipientFolderPath, readOnly))) {
					break;
				}
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Begin document renaming.
		/// </summary>
		// -------------------------------------------------------------------------
		public void BeginRenameDocument() {
			// Needs at least one selected document; the first is put into rename mode.
			View.NavigationPane.BeginRenameDocument(View.NavigationPane.SelectedDocumentNames[0]);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Attempt to rename a document.
		/// </summary>
		/// <param name="document">Document.</param>
		/// <param name="tentativeNewFilePath">Tentative new file path.</param>
		// -------------------------------------------------------------------------
		public bool AttemptRenameFile(Document document, string tentativeNewFilePath) {
			// Renaming a document to its own path is rejected by the precondition.
			Check.Require.IsTrue(tentativeNewFilePath != document.Name, "Internal Error, Please contact support team");

			// An existing target is refused only when the file names differ ignoring case.
			// Renaming memo.pen to Memo.pen finds the file but names match case-insensitively, so
			// the rename proceeds.
			if (File.Exists(tentativeNewFilePath) && String.Compare(Path.GetFileName(tentativeNewFilePath), Path.GetFileName(document.Name), true) != 0) {
				View.ShowErrorMessage(string.Format(Manager.GetString("ErrorRenamingMessage"), Path.GetFileName(tentativeNewFilePath)), Manager.GetString("ErrorRenamingWindowTitle"));
				return false;
			}

			try {
				// document.Name changes only after the move succeeded, and any failure is shown
				// and returns false.
				Persistence.MoveDocument(document.Name, tentativeNewFilePath, false);
				document.Name = tentativeNewFilePath; 
			} catch (Exception e) {
				View.ShowErrorMessage(string.Format(Manager.GetString("ErrorRenamingFileMessage"), Path.GetFileName(tentativeNewFilePath), e.Message), Manager.GetString("ErrorRenamingWindowTitle"));
				return false;
			}

			return true;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Make a file name valid.
		/// </summary>
		/// <param name="name">Name.</param>
		// -------------------------------------------------------------------------
		public string MakeFileNameValid(string name) {
			// A name of ".pen" has an empty name without extension, so it is rejected like an
			// empty string; the error dialog is shown and null returned.
			string fileName = name;

			// Empty name
			if (name.Length == 0 || Path.GetFileNameWithoutExtension(name).Length == 0) {
				string title = Manager.GetString("ErrorRenamingWindowTitle");
				string message = string.Format(Manager.GetString("ErrorRenamingFileMessage"), name, Manager.GetString("ReasonEmptyName"));
				View.ShowErrorMessage(message, title);
				return null;
			}

			// Characters
			PathServices.MakeValidFileName(ref fileName, '-');
			// PathServices.MakeValidFileName may rewrite the name, with '-' given as the
			// replacement character; an unchanged name skips this check.
			if (fileName.CompareTo(name) != 0) {	// File name was changed
				// The change is tolerated only when the result equals the input with leading
				// spaces trimmed; any other change counts as invalid characters.
				if (fileName != name.TrimStart(' ')) {
					// It's not only the first space that was removed
					string title = Manager.GetString("ErrorRenamingWindowTitle");
					string message = string.Format(Manager.GetString("ErrorRenamingFileMessage"), name, Manager.GetString("ReasonInvalidCharsInName"));
					View.ShowErrorMessage(message, title);
					return null;
				}
			}

			// Extension
			if (Path.GetExtension(name) != ".pen") {
				// A case variant of ".pen" is normalised: "Memo.PEN" becomes "Memo.pen".
				if (String.Compare(Path.GetExtension(name), ".pen", true) == 0) {
					// File extension was in lower case
					fileName = Path.GetFileNameWithoutExtension(name) + ".pen";
				} else {
					// Any other extension is kept and ".pen" appended: "memo.txt" becomes
					// "memo.txt.pen".
					fileName += ".pen";
				}
			}
			return fileName;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Add pages to a file.
		/// </summary>
		/// <param name="pages">pages.</param>
		/// <param name="recipientFileName">Recipient file name.</param>
		// -------------------------------------------------------------------------
		public void AddPagesToFile(Page[] pages, string recipientFileName) {
			// The recipient is loaded from disk, gets the pages appended in order, and is saved
			// and shown through SaveAndSelectDocument.
			DocumentSerializer serializer = DocumentSerializerFactory.Create();
			Document recipientDocument = serializer.Load(recipientFileName);

			foreach (Page page in pages) {
				recipientDocument.AddPage(page);
			}
			SaveAndSelectDocument(recipientDocument);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Delete a document (If it's not read-only).
		/// </summary>
		/// <param name="documentNames">Document paths.</param>
		// -------------------------------------------------------------------------
		protected void DeleteDocumentsIfNotReadOnlyCore(string[] documentNames) {
			// Documents are deleted through persistence rather than moved to the trash, and
			// read-only ones are skipped without notice.
			foreach (string documentName in documentNames) {
				if (!FileServices.IsReadOnly(documentName)) {
					Persistence.DeleteDocument(documentName);
				}
			}
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Move documents to the trash ("Delete" operation).
		/// </summary>
		/// <param name="documents">An ArrayList of Document.</param>
		// -------------------------------------------------------------------------
		public void MoveDocumentsToTrash(ArrayList documents) {
			// Collects the names of the Document objects and trashes them without confirmation.
			string[] documentNames = new string[documents.Count];
			for (int i = 0; i < documents.Count; i++) {
				documentNames[i] = ((Document)documents[i]).Name;
			}
			this.MoveDocumentsToTrash(documentNames, false);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Move documents to the trash ("Delete" operation).
		/// </summary>
		/// <param name="documentPaths">File paths.</param>
		/// <param name="confirmationRequired">Confirmation required.</param>
		// -------------------------------------------------------------------------
		public void MoveDocumentsToTrash(string[] documentPaths, bool confirmationRequired) {
			// The trash path is computed once and used for every document in the call.
			string trashPath = TrashPath;

			try {
				MoveDocumentsToTrashCore(documentPaths, trashPath, confirmationRequired);
				// View may be null when running without a window, so every view call here is
				// guarded.
				if (View != null)
					View.NavigationPane.BeginUpdate();
			} catch (Exception e) {
				string errorMessage = string.Format("Failed to move documents to trash, reason{0}", e.Message);
				TRACE.Error(errorMessage);
			}
			finally {
				if (View != null)
					View.NavigationPane.EndUpdate();
			}
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Initiate Move Documents to trash.
		/// </summary> 
		/// <exception cref="ArgumentNullException">documents is null reference.</exception> 
		/// <param name="documentPaths">Documents.</param> 
		/// <param name="confirmationRequired">Confirmation required.</param> 
		// -------------------------------------------------------------------------
		protected void MoveDocumentsToTrashCore(string[] documentPaths, string trashPath, bool confirmationRequired) {
			// Null throws ArgumentNullException, empty returns, and the single or multiple path is
			// chosen by count.
			Check.Require.IsTrue(documentPaths != null, "documentPaths", typeof(ArgumentNullException));

			if (documentPaths.Length <= 0)
				return;
			if (documentPaths.Length == 1) {
				MoveSingleDocumentToTrashCore(documentPaths[0], trashPath, confirmationRequired);
			}
			else {
				MoveMultipleDocumentsToTrashCore(documentPaths, trashPath, confirmationRequired);
			}
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Move single document to the trash.
		/// </summary> 
		/// <param name="documentPath">File paths.</param> 
		/// <param name="trashPath">Trash path.</param> 
		/// <param name="confirmationRequired">Confirmation required.</param> 
		// -------------------------------------------------------------------------
		protected void MoveSingleDocumentToTrashCore(string documentPath, string trashPath, bool confirmationRequired) {
			// The result starts as None, so when no dialog is shown the file is trashed without a
			// question.
			DialogBoxResult result = DialogBoxResult.None;
			bool readOnly = false;
			if (FileServices.IsReadOnly(documentPath)) {
				readOnly = true;
				// Without a window (group/ungroup from the command line) nobody is asked.
				if (View != null)
					result = View.ShowSimpleQuestionMessage(string.Format(Manager.GetString("DeleteReadOnlyFileMessage"), Path.GetFileName(documentPath)), Manager.GetString("DeleteFileWindowTitle"));
			} else if (confirmationRequired) {
				result = View.ShowSimpleQuestionMessage(string.Format(Manager.GetString("DeleteFileMessage"), Path.GetFileName(documentPath)), Manager.GetString("DeleteFileWindowTitle"));
			} 
			// Cancel on either question leaves the file where it is and broadcasts nothing.
			if (DialogBoxResult.Cancel == result)
				return;

			// An unwritable file is reported and neither moved nor broadcast.
			if (!Persistence.IsWritable(documentPath)) {
				result = View.ShowErrorMessage(string.Format(Manager.GetString("DeleteReadOnlyMediumFileMessage"), Path.GetFileName(documentPath)), Manager.GetString("ErrorDeletingFilesTitle"));
				return;
			}
			this.MoveDocumentToFolder(documentPath, trashPath, readOnly);	
			
			// Listeners are told of the deletion using the original path.
			BroadCastDocumentDeletion(documentPath);
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Move multiple documents to trash.
		/// </summary> 
		/// <param name="documentPaths">File paths.</param> 
		/// <param name="trashPath">Trash path.</param> 
		/// <param name="confirmationRequired">Confirmation required.</param> 
		// -------------------------------------------------------------------------
		protected void MoveMultipleDocumentsToTrashCore(string[] documentPaths, string trashPath, bool confirmationRequired) {
			// Remove Confirmation
			DialogBoxResult result = DialogBoxResult.None;
			// With confirmation required, one question covers the whole batch and shows the number
			// of documents.
			if (confirmationRequired) {
				result = View.ShowSimpleQuestionMessage(string.Format(Manager.GetString("DeleteFilesMessage"), documentPaths.Length), Manager.GetString("DeleteFileWindowTitle"));
				if (DialogBoxResult.Cancel == result)
					return;
			} 
			// While this flag stays true, each read-only file gets its own iterative question; Yes
			// to all sets it false for the rest.
			bool forceReadOnlyDeletionSilently = true;
			foreach (string documentPath in documentPaths) {
				bool removeThisFile = true;
				bool readOnly = false;
				// Non-read-only files skip the question and are trashed directly.
				if ( (forceReadOnlyDeletionSilently) && (FileServices.IsReadOnly(documentPath)) ) {
					readOnly = true;
					result = View.ShowPositiveIterativeQuestionMessage(string.Format(Manager.GetString("DeleteReadOnlyFileMessage"), Path.GetFileName(documentPath)), Manager.GetString("DeleteFileWindowTitle"));
					// Check in removal 
					if (DialogBoxResult.Cancel == result) {
						break;
					}
					// Only Yes to all ends the per-file questions; Yes and No keep them for the
					// next read-only file.
					forceReadOnlyDeletionSilently = !(DialogBoxResult.YesToAll == result);
					removeThisFile = ((DialogBoxResult.Yes == result || DialogBoxResult.YesToAll == result) && DialogBoxResult.No != result);
				} 
				// Each trashed file is broadcast right after its move, and the first failed move
				// stops the loop, so later files are neither moved nor broadcast.
				if (removeThisFile) {
					bool documentFileMoved = MoveDocumentToFolder(documentPath, trashPath, readOnly);
					if (!documentFileMoved) {
						break;
					} else {
						BroadCastDocumentDeletion(documentPath);
					}
				}
			}
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Move file to a folder.
		/// </summary> 
		/// <param name="documentPath">File path.</param> 
		/// <param name="trashPath">Recipient folder path.</param> 
		/// <param name="readOnly">File read only flag.</param> 
		// -------------------------------------------------------------------------
		protected bool MoveDocumentToFolder(string documentPath, string trashPath, bool readOnly) {
			// verify that it is not too late to remove the file (for instance, the file may be opened in an application)
			if (!Persistence.IsWritable(documentPath)) {
				View.ShowErrorMessage(string.Format(Manager.GetString("DeleteReadOnlyMediumFileMessage"), Path.GetFileName(documentPath)), Manager.GetString("ErrorDeletingFilesTitle"));
				return false;
			}
			// The target keeps the source file name inside the recipient folder and goes through
			// NewDocumentName. For a file memo.pen sent to the trash, the tentative path is the
			// trash directory plus memo.pen.
			string newDocumentPath = NewDocumentName(PathInFolder(documentPath, trashPath));

			Persistence.MoveDocument(documentPath, newDocumentPath, false);
			// The read-only attribute is set again on the moved file when the caller found it
			// read-only.
			if (readOnly) {
				Persistence.SetReadOnly(newDocumentPath);
			}

			// UI refresh
			if (View != null) {	// Not while downloading
				// The moved document is removed from the view by its old path.
				View.RemoveDocument(documentPath);
			}
			return true;
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Broadcast the deletion of a document.
		/// </summary> 
		/// <param name="documentPath">File path.</param> 
		// -------------------------------------------------------------------------
		protected void BroadCastDocumentDeletion(string documentPath) {
			// Nothing is sent while no broadcast component is assigned.
			if (Broadcast != null)
				Broadcast.DocumentWasDeleted(documentPath);
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Document deleted event handler.
		/// </summary> 
		// -------------------------------------------------------------------------
		public void DocumentDeleted() {
			// Only sets InternalSave on the preview; no file is touched here.
			View.DocumentPreview.InternalSave = true;
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Restore documents.
		/// </summary> 
		/// <param name="documentNames">Document paths.</param> 
		// -------------------------------------------------------------------------
		public void RestoreDocuments(string[] documentNames) {
			// Restored documents go to the root of the documents directory, not to the folder they
			// came from.
			foreach (string documentName in documentNames) {
				string newPath = NewDocumentName(PathInFolder(documentName, Pen.Configuration.DocumentsDir));
				// If the name from NewDocumentName already exists, it goes through NewDocumentName
				// once more before the move.
				if (new FileInfo(newPath).Exists) {
					newPath = NewDocumentName(newPath);
				}
				Persistence.MoveDocument(documentName, newPath, false);
			}
			// The selected folder, usually the trash, is reselected so its list no longer shows
			// the restored files.
			SelectFolder(View.FolderPane.SelectedFolderNames[0]);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Display the document grouping view with selected documents.
		/// </summary>
		// -------------------------------------------------------------------------
		public void ShowDocumentGroupingView() {
			// Requires at least one selected document, because the first sorted document is used
			// as the recipient.
			ArrayList selectDocumentNames = new ArrayList(View.NavigationPane.SelectedDocumentNames);
			ArrayList selectedDocuments = LoadDocuments(selectDocumentNames);
			// Sorting puts the documents with fewest pages and, among single pages of one book,
			// the lowest page number first, and that first document is proposed as the recipient.
			selectedDocuments.Sort(new GroupingDocumentComparer(SortOrder.Ascending));

			DocumentGroupingView.Clear();
			foreach (Document document in selectedDocuments) {
				DocumentGroupingView.AddDocument(document);
			}
			// The recipient path is set after all documents are added, using the first one in
			// sorted order.
			DocumentGroupingView.RecipientDocumentPath = ((Document)selectedDocuments[0]).Name;
			View.CommandManager.RefreshUserInterface();
			// The file combo box is focused before the modal dialog opens.
			DocumentGroupingView.FileComboBox.Focus();
			DocumentGroupingView.ShowDialog(View);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Load documents and display the document grouping view with them.
		/// </summary>
		// -------------------------------------------------------------------------
		public void ShowDocumentGroupingView(string[] documentNames, string recipientDocumentName) {
			// The recipient is placed first and the others follow in the given order, without
			// sorting.
			ArrayList documentNameList = new ArrayList();
			documentNameList.Add (recipientDocumentName);
			documentNameList.AddRange (documentNames);
			
			ArrayList loadedDocuments = LoadDocuments(documentNameList);
			
			DocumentGroupingView.Clear();
			foreach (Document document in loadedDocuments) {
				DocumentGroupingView.AddDocument(document);
			}
			// The recipient path is the given name, not the name of the loaded document.
			DocumentGroupingView.RecipientDocumentPath = recipientDocumentName;
			View.CommandManager.RefreshUserInterface();
			DocumentGroupingView.ShowDialog(View);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Display the folder picker to choose recipient folder for grouped documents.
		/// </summary>
		// -------------------------------------------------------------------------
		public void BrowseForRecipientFolder() {
			// FolderBrowserDialog must be used because it has this message parameter to ask for a destination folder and not selecting a file.
			IFolderBrowserDialog folderDialog = new FolderBrowserDialogWrapper();
			
			// A folder browser is used because the user chooses a destination folder, not a file.
			folderDialog.Description = Resources.Manager.GetString("SaveGroupMessage");
			
			int result = folderDialog.ShowDialog();

			// Cancel leaves the recipient folder unchanged.
			if (result == DialogResultWrapper.Cancel)
				return;

			DocumentGroupingView.RecipientFolderPath = folderDialog.SelectedPath;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Add a document into the document grouping view (while grouping documents)
		/// </summary>
		// -------------------------------------------------------------------------
		public void AddDocumentIntoGroup() {

			// The open dialog is limited to pen files by the resource filter.
			IOpenFileDialog fileDialog = new OpenFileDialogWrapper();

			fileDialog.Title = Resources.Manager.GetString("AddDocumentGroupMessage");
			fileDialog.Filter = Pen.Resources.PenFileFilter;
		
			int result = fileDialog.ShowDialog();

			if (result == DialogResultWrapper.Cancel)
				return;
			
			DocumentSerializer serializer = DocumentSerializerFactory.Create();

			// The chosen file is loaded fully and added to the group; a load failure throws out of
			// this method.
			Document selectedDocument = serializer.Load (fileDialog.FileName, Document.ModelType.All);

			DocumentGroupingView.AddDocument(selectedDocument);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Change recipient document
		/// </summary>
		// -------------------------------------------------------------------------
		public void ChangeRecipientDocument() {
			// The selected name goes through MakeFileNameValid, which shows an error and returns
			// null for an unusable name.
			string fileName = DocumentGroupingView.SelectedDocumentName;
			fileName = MakeFileNameValid(fileName);
			// The recipient path is the recipient folder joined with the validated file name.
			DocumentGroupingView.RecipientDocumentPath = PathServices.ForceDirectory(DocumentGroupingView.RecipientFolderPath) + fileName;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Group documents from Grouping Document View.
		/// </summary>
		// -------------------------------------------------------------------------
		public void GroupFromGroupingDocumentView() {
			// The tentative grouping question flag becomes the committed one only when grouping is
			// confirmed; CloseGroupingDocumentView reverts it.
			DocumentGroupingView.AskMeWhereToGroup = DocumentGroupingView.AskMeWhereToGroupTentative;

			Document recipientDocument = DocumentGroupingView.RecipientDocument;

			// No recipient means nothing is grouped and the dialog stays open.
			if (recipientDocument == null)
				return;

			// The recipient is saved through the preview; a failed or cancelled save returns
			// before any source is trashed.
			View.DocumentPreview.Document = recipientDocument;
			if (!View.DocumentPreview.SaveDocument())
				return;

			// The recipient path is reread from the preview, since saving may leave the document
			// under another name.
			DocumentGroupingView.RecipientDocumentPath = View.DocumentPreview.Document.Name;

			// Remove documents
			View.NavigationPane.BeginUpdate();
			try {

				// Non-recipient sources are trashed without confirmation only after the recipient
				// is saved.
				MoveDocumentsToTrash(DocumentGroupingView.NonRecipientDocumentPaths, false);

				// When the recipient is not in the current list, and not visible as unfiled, its
				// directory is selected so it can be shown.
				if (!View.NavigationPane.DocumentContainer.ContainsDocument(recipientDocument.Name)) {
					if (!SelectedFolderIsUnfiled || !View.NavigationPane.UnfiledDocumentContainer.ContainsDocument(recipientDocument.Name)) {
						SelectFolder(AdaptSelectedFolder(Path.GetDirectoryName(recipientDocument.Name)));
					}
				} 
				SelectDocument(recipientDocument);
				// The list is read again, as the recipient's pages and the Inbox's counts have changed.
				Refresh();
			}
			catch	(Exception e)	{
				string errorMessage = string.Format("Error during document group, reason {0}", e.Message);
				TRACE.Error(errorMessage);
			}

			// Setting DialogResult on the modal form closes it; the navigation pane update ends
			// after that.
			DocumentGroupingView.FileComboBox.Focus();
			((Form)DocumentGroupingView).DialogResult = DialogResult.OK;
			View.NavigationPane.EndUpdate();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Close document grouping view without applying changes.
		/// </summary>
		// -------------------------------------------------------------------------
		public void CloseGroupingDocumentView() {
			// The tentative grouping flag is put back to the committed value and the dialog is
			// hidden, not closed.
			DocumentGroupingView.AskMeWhereToGroupTentative = DocumentGroupingView.AskMeWhereToGroup;
			DocumentGroupingView.FileComboBox.Focus();
			DocumentGroupingView.Hide();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Group silently
		/// </summary>
		// -------------------------------------------------------------------------
		public void GroupSilently() {
			// Groups the selected documents into the first one after sorting, without the dialog.
			ArrayList selectDocumentNames = new ArrayList(View.NavigationPane.SelectedDocumentNames);
			ArrayList selectedDocuments = LoadDocuments(selectDocumentNames);
			selectedDocuments.Sort(new GroupingDocumentComparer(SortOrder.Ascending));
			View.NavigationPane.BeginUpdate();

			try {
				// Any failure is only traced; the panes are then reenabled.
				DoGroup(selectedDocuments);
			} catch (Exception e) {
				string errorMessage = string.Format("Error during document group, reason {0}", e.Message);
				TRACE.Error(errorMessage);
			}
			View.NavigationPane.EndUpdate();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Load documents and group into one without displaying then document grouping view.
		/// </summary>
		// -------------------------------------------------------------------------
		public void GroupSilently(string[] documentNames, string recipientDocumentName) {
			// The recipient comes first so GroupDocuments merges the other documents into it.
			ArrayList documentNameList = new ArrayList();
			documentNameList.Add (recipientDocumentName);
			documentNameList.AddRange (documentNames);
			
			ArrayList loadedDocuments = LoadDocuments(documentNameList);

			// Unlike the overload without arguments, no sorting is done and exceptions are not
			// caught here.
			DoGroup(loadedDocuments);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Group document pages given document names (called from Shell Handler)
		/// </summary>
		/// <param name="documentNames">List of documents to group</param>
		/// <exception cref="ArgumentNullException">Parameter is null.</exception>
		/// <exception cref="ArgumentNullException">Parameter is empty.</exception>
		/// <exception cref="ArgumentNullException">Group needs at least two documents to create a new one.</exception>
		/// <exception cref="ArgumentNullException">All files has to exist.</exception>
		/// <returns>The grouped document.</returns>
		// -------------------------------------------------------------------------
		public Document Group(string[] documentNames) {
			// Needs at least two existing files; each check throws through the precondition before
			// anything is loaded.
			Check.Require.IsTrue(documentNames != null, "Parameter is null");
			Check.Require.IsTrue(documentNames.Length >= 2, "Group needs at least 2 files, effective number of files:" + documentNames.Length);

			foreach (string documentName in documentNames) {
				Check.Require.IsTrue(File.Exists(documentName), "File does not exist:" + documentName);
			}

			// Load all documents
			ArrayList loadedDocuments = LoadDocuments(new ArrayList(documentNames));
			// After sorting, the first document receives the pages of the others and keeps its own
			// path.
			loadedDocuments.Sort(new GroupingDocumentComparer(SortOrder.Ascending));

			// Group documents
			Document document = GroupDocuments(loadedDocuments);
			
			// Save and select the result
			DocumentSerializer serializer = DocumentSerializerFactory.Create();

			// A failed save is traced, and the sources are then left in place.
			try {
				// The result is saved directly through the serializer without the preview or
				// selection; on failure null is returned and no source is trashed.
				serializer.Save(document.Name, document);
			} catch (Exception e) {
				string errorMessage = string.Format("Failed to save document {0}, reason {1}", document.Name, e.Message);
				TRACE.Error(errorMessage);
				return null;
			}

			// Remove documents
			loadedDocuments.Remove(document);
			// With three inputs, the result is removed from the list and the two remaining names
			// are trashed.
			string[] documentNamesToMove = new string[documentNames.Length - 1];

			for (int i = 0; i < documentNamesToMove.Length; i++) {
				documentNamesToMove[i] = ((Document)loadedDocuments[i]).Name;
			}

			// Sources are trashed without confirmation once the grouped document is on disk.
			MoveDocumentsToTrash(documentNamesToMove, false);

			return document;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Ungroup document, affectaing the current view
		/// </summary>
		// -------------------------------------------------------------------------
		public void Ungroup() {
			// The split is computed first so the confirmation can state how many documents will be
			// created.
			Document[] documents = Ungroup(View.ActiveDocument);

			string message = string.Format(Manager.GetString("UngroupWindowMessage"), Path.GetFileName(View.ActiveDocument.Name), documents.Length, Path.GetDirectoryName(View.ActiveDocument.Name));
			DialogBoxResult result = View.ShowExclamationMessage(message, Manager.GetString("UngroupWindowTitle"));

			// Cancel returns before anything is saved or trashed.
			if (result == DialogBoxResult.Cancel)
				return;

			// The new documents are saved before the original is trashed, and the folder is
			// reselected to show them.
			SaveUngroupedDocuments(documents);
			MoveDocumentsToTrash(new string[] {View.ActiveDocument.Name}, false);
			SelectFolder(View.FolderPane.SelectedFolderNames[0]);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Ungroup document given document names (called from Shell Handler, silently) 
		/// </summary>
		/// <param name="documentNames">List of documents to ungroup</param>
		/// <exception cref="ArgumentNullException">Parameter is null.</exception>
		/// <exception cref="ArgumentNullException">Parameter is empty.</exception>
		/// <exception cref="ArgumentNullException">Ungroup needs at least one document.</exception>
		/// <exception cref="ArgumentNullException">All files has to exist.</exception>
		// -------------------------------------------------------------------------
		public void Ungroup(string[] documentNames) {
			// Each name must exist; a document with a single page fails the precondition in
			// Ungroup(Document) after earlier documents in the array were already split and
			// trashed.
			Check.Require.IsTrue(documentNames != null, "Parameter is null");
			Check.Require.IsTrue(documentNames.Length >= 1, "Ungroup needs at least 1 file, effective number of files:" + documentNames.Length);

			foreach (string documentName in documentNames) {
				Check.Require.IsTrue(File.Exists(documentName), "File does not exist:" + documentName);
			}

			// Load all documents
			ArrayList loadedDocuments = LoadDocuments(new ArrayList(documentNames));

			// Ungroup each document
			foreach (Document document in loadedDocuments) {
				// Each document is split, its pieces saved and the original trashed before the
				// next one is processed.
				Document[] documents = Ungroup(document);
				SaveUngroupedDocuments(documents);
				MoveDocumentsToTrash(new string[] {document.Name}, false);
			}
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Open and display document
		/// </summary>
		// -------------------------------------------------------------------------
		public void OpenDocument() {
			// A null name means the user cancelled the choice.
			string documentName = View.DocumentPreview.SelectDocumentToOpen();

			if (documentName == null)
				return;

			LaunchEditorAsAutonomousProcess(documentName, 0);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Load and display an external document given it's complete file path
		/// Called from Shell Handler
		/// </summary>
		/// <param name="filePath">The file path (ex: c:\Documents\foo.pen)</param>
        // -------------------------------------------------------------------------
        public void OpenDocument(string filePath) {
            // Opens the file in the preview in this process and makes it the active document,
            // without touching folder selection.
            View.DocumentPreview.OpenDocument(filePath);
            View.ActiveDocument = View.DocumentPreview.Document;
        }


		// -------------------------------------------------------------------------
		/// <summary>
		/// Saves a modified document, even if it's not current one
        /// MUST NOT BE CALLED WHILE AN EDITOR IS STILL OPENED
		/// </summary>
		// -------------------------------------------------------------------------
		public void SaveModifiedDocument(Document document) {
			// Preview layout and selected page are read before saving, because
			// SaveAndSelectDocument reopens the document in the preview.
			int pagesDisplayed = View.DocumentPreview.PagesDisplayed;
			bool isFilmStripVisible = View.DocumentPreview.FilmStripVisible;

			int savedPageIndex = View.DocumentPreview.SelectedPageIndex;

			// After the save the saved page index is selected again and the layout settings put
			// back.
			SaveAndSelectDocument(document);
			SelectPage(savedPageIndex);

			View.DocumentPreview.PagesDisplayed = pagesDisplayed;
			View.DocumentPreview.FilmStripVisible = isFilmStripVisible;
		}

		
		// -------------------------------------------------------------------------
		/// <summary>
		/// Save the window state.
		/// </summary>
		// -------------------------------------------------------------------------
		public void PersistWindowState() {
			// Only the window state is stored here; size and location are stored by Stop.
			Configuration.WindowState = View.WindowState;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Refresh whole ui.
		/// </summary>
		// -------------------------------------------------------------------------
		public void Refresh() {
			// Both panes stay in update mode during the reload, and any exception is traced so
			// that EndUpdate still runs.
			View.FolderPane.BeginUpdate();
			View.NavigationPane.BeginUpdate();
			try {
				// Reapplying the current folder mode reloads the repository from disk and
				// reselects what was selected before.
				SelectAllFoldersMode(View.ViewAllFolders);
				// The selection is recorded again after the reload, then the search folder is
				// refilled and the selection restored.
				RecordSelectedFolderAndDocument();
				// The search folder is refilled from SearchResults, since the reloaded repository
				// does not carry the previous results.
				RefreshSearchFolderView();
				SelectFolderAndDocument();

				View.NavigationPane.CurrentListView.Focus();
			}
			catch	(Exception e)	{
				string errorMessage = string.Format("Failed to refresh UI, reason {0}", e.Message);
				TRACE.Error(errorMessage);
			}

			// The folder pane ends its update before the navigation pane, the reverse of the order
			// they began.
			View.FolderPane.EndUpdate();
			View.NavigationPane.EndUpdate();
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Display aboutBox.
		/// </summary> 
		// -------------------------------------------------------------------------
		public void About() {
			// Shown modally over the organizer window.
			AboutBox aboutBox = new AboutBox();
			aboutBox.ShowDialog(View);
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Display help.
		/// </summary> 
		// -------------------------------------------------------------------------
		public void Help() {
			// With no configured help file path an error message is shown instead.
			string helpFile = Pen.Configuration.HelpFilePath;
			if (null != helpFile) {
				System.Windows.Forms.Help.ShowHelp((Form)View, helpFile);
				return;
			}
			View.ShowErrorMessage(Calbelia.Pen.Resources.Manager.GetString("ErrorHelpMessage"), Calbelia.Pen.Resources.Manager.GetString("ErrorHelpWindowTitle"));
		}


		// -------------------------------------------------------------------------
		/// <summary> 
		/// Display Infos on paper waiting for URL.
		/// </summary> 
		// -------------------------------------------------------------------------
		public void InfoPaper() {
			// The configured URL is opened through the shell, so the system's handler for it is
			// used.
			ProcessStartInfo Info = new ProcessStartInfo(Pen.Configuration.PaperInkMoreUrl);
			Info.UseShellExecute = true;

			Process.Start(Info);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// A folder is selected (or the view mode makes another one selected).
		/// </summary>
		// -------------------------------------------------------------------------
		public bool OneFolderAtLeastIsSelected {
			// Most selection predicates below start with this test, so with nothing selected they
			// read false without indexing an empty array.
			get { return View.FolderPane.SelectedFolderNames.Length >= 1; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is inbox.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsInbox {
			// Only the first selected folder is compared with the inbox name.
			get { return OneFolderAtLeastIsSelected && FolderView.IsInboxFolder(View.FolderPane.SelectedFolderNames[0]); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is not inbox.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsNotInbox {
			get { return OneFolderAtLeastIsSelected && !FolderView.IsInboxFolder(View.FolderPane.SelectedFolderNames[0]); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is unfiled.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsUnfiled {
			// Unfiled is not a folder of its own but the inbox shown in the Unfilled style.
			get { return SelectedFolderIsInbox && NavigationPaneStyle.Unfilled == View.NavigationPane.Style; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is not unfiled.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsNotUnfiled {
			// With nothing selected and the pane in Inbox style, both SelectedFolderIsUnfiled and
			// this property are false... this property is true, since the style test alone
			// decides.
			get { return SelectedFolderIsNotInbox || NavigationPaneStyle.Unfilled != View.NavigationPane.Style; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is all documents.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsAllDocuments {
			get { return OneFolderAtLeastIsSelected && FolderView.IsAllFolder(View.FolderPane.SelectedFolderNames[0]); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is not all documents.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsNotAllDocuments {
			// With no folder selected both this property and SelectedFolderIsAllDocuments are
			// false.
			get { return OneFolderAtLeastIsSelected && !FolderView.IsAllFolder(View.FolderPane.SelectedFolderNames[0]); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is trash.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsTrash {
			get { return OneFolderAtLeastIsSelected && Calbelia.Pen.HandwrittenData.Business.Folder.IsTrashFolder(View.FolderPane.SelectedFolderNames[0]); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is not trash.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsNotTrash {
			get { return OneFolderAtLeastIsSelected && !Calbelia.Pen.HandwrittenData.Business.Folder.IsTrashFolder(View.FolderPane.SelectedFolderNames[0]); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is search.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsSearch {
			get { return OneFolderAtLeastIsSelected && FolderView.IsSearchFolder(View.FolderPane.SelectedFolderNames[0]); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is not search.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsNotSearch {
			// Also false when the trash is selected, so it excludes both the search and trash
			// folders.
			get { return OneFolderAtLeastIsSelected && !FolderView.IsSearchFolder(View.FolderPane.SelectedFolderNames[0]) && !FolderView.IsTrashFolder(View.FolderPane.SelectedFolderNames[0]); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is repository.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsRepository {
			// An exact string comparison against the documents directory after
			// MakeNiceDirectoryName.
			get { return OneFolderAtLeastIsSelected && View.FolderPane.SelectedFolderNames[0] == PathServices.MakeNiceDirectoryName(Pen.Configuration.DocumentsDir); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is not repository.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsNotRepository {
			get { return OneFolderAtLeastIsSelected && View.FolderPane.SelectedFolderNames[0] != PathServices.MakeNiceDirectoryName(Pen.Configuration.DocumentsDir); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folder is a custom folder.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFolderIsCustomFolder { 
			get { return OneFolderAtLeastIsSelected && Calbelia.Pen.HandwrittenData.Business.Folder.IsCustomFolder(View.FolderPane.SelectedFolderNames[0]); }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected folders are all custom folders.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFoldersAreCustomFolders { 
			get {
				// The emptiness check is taken first; with no selection the loop does not run and
				// the result is false.
				bool atLeastOneFolderSelected = OneFolderAtLeastIsSelected;
				foreach (string folderName in View.FolderPane.SelectedFolderNames) {
					// One folder that is not custom, or the repository root itself, makes the
					// whole selection fail.
					if (!Calbelia.Pen.HandwrittenData.Business.Folder.IsCustomFolder(folderName) || folderName == PathServices.MakeNiceDirectoryName(Pen.Configuration.DocumentsDir)) return false;
				}
				return atLeastOneFolderSelected;
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Exactly one file is selected.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool ExactlyOneFileIsSelected {
			get { return View.NavigationPane.SelectedDocumentNames.Length == 1; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// At least one file is selected.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool OneFileAtLeastIsSelected {
			get { return View.NavigationPane.SelectedDocumentNames.Length >= 1; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Two files at least are selected.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool TwoFilesAtLeastAreSelected {
			get { return View.NavigationPane.SelectedDocumentNames.Length >= 2; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// At least one file is selected and not in Trash.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFileIsNotInTrash {
			// Needs at least one selected file and a selected folder other than the trash.
			get { return OneFileAtLeastIsSelected && SelectedFolderIsNotTrash; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// At least two files are selected and not in Trash.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFilesAreNotInTrash {
			get { return TwoFilesAtLeastAreSelected && SelectedFolderIsNotTrash; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Selected file has two or more pages.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool SelectedFilesHasAtLeastTwoPages {
			// False when no document is active; otherwise reads the page count of the active
			// document.
			get { return View.ActiveDocument == null ? false : View.ActiveDocument.Pages.Length >= 2; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Trash is not empty.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool TrashIsNotEmpty {
			// Reads the trash folder as last filled in the repository, not the directory on disk.
			get { return Repository.GetFolder(Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName).Documents.Length >= 1; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Renaming a document.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool RenamingDocument {
			get { return View.NavigationPane.RenamingDocument; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Renaming a folder.
		/// </summary>
		// -------------------------------------------------------------------------
		public bool RenamingFolder {
			get { return View.FolderPane.RenamingFolder; }
		}


		#endregion


		// PRIVATE METHODS
		// -------------------------------------------------------------------------
		/// <summary>
		/// Load Repository.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void LoadRepository() {
			// The repository is rebuilt from the documents directory after MakeNiceDirectoryName,
			// replacing the previous one.
			RepositorySerializer repositorySerializer = new RepositorySerializer();
			Repository = repositorySerializer.LoadFolders(PathServices.MakeNiceDirectoryName(Pen.Configuration.DocumentsDir));
			// The view gets the new repository before the folder pane is rebuilt from it.
			View.Repository = Repository;
			TRACE.Info("Repository loaded: {0}", Repository.Name);
			// BuildUI clears and refills the folder pane, so any selection in it is lost and
			// callers must restore it.
			BuildUI();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Refresh search folder in folder pane
		/// </summary>
		// -------------------------------------------------------------------------
		protected void RefreshSearchFolderView() {
			// The search view is cleared first so it holds only the current results.
			Repository.GetFolderView(FolderView.SearchFolderName).ClearDocuments();
			foreach (Document document in SearchResults) {
				Repository.GetFolderView(FolderView.SearchFolderName).AddDocument(document);
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Build UI.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void BuildUI() {
			// The pane is rebuilt in this order: inbox, all documents, search, repository tree,
			// trash.
			View.FolderPane.Clear();
			View.FolderPane.AddInboxFolder();
			View.FolderPane.AddAllFolder();
			View.FolderPane.AddSearchFolder();
			View.FolderPane.AddRepositoryFolder(Repository);
			View.FolderPane.AddTrashFolder();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Set the visibility value on the differents part of UI
		/// </summary>
		// -------------------------------------------------------------------------
		protected void InitializeUI() {
			// Puts the preview in display mode: no time line, no edition toolbar and no editing.
			View.MainToolBar.Visible = true;
			View.FolderPane.Visible = true;
			View.NavigationPane.Visible = true;
			View.DocumentPreview.Visible = true;
			View.DocumentPreview.TimeLineVisible = false;
			View.DocumentPreview.EditionToolBarVisible = false;
			View.DocumentPreview.IsEditor = false;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Restitute UI from configuration.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void RestituteUIFromConfiguration() {
			// Reads DocumentGroupingView, so that view must exist before this runs.
			View.ViewAllFolders = Pen.Configuration.Organizer.ViewAllFolders;
			View.DocumentPreview.FilmStripVisible = Pen.Configuration.Organizer.FilmStripVisible;
			View.TwoPagePreview = Pen.Configuration.Organizer.TwoPage;
			DocumentGroupingView.AskMeWhereToGroup = Pen.Configuration.Organizer.AskMeWhereToGroup;

			View.WindowState = Configuration.WindowState;

			// Size and location are restored only for a normal window; a maximized or minimized
			// window keeps its own geometry.
			if (FormWindowState.Normal == View.WindowState) {
				View.Size = new Size(Math.Max(Configuration.Size.Width, APPLICATION_MIN_WIDTH), Math.Max(Configuration.Size.Height, APPLICATION_MIN_HEIGHT));
				View.Location = Configuration.Location;

				// Overflow past the right and bottom edges of the primary monitor: a window at X
				// 1500 and 800 wide on a 1920-wide screen gives 380.
				int right = View.Location.X + View.Size.Width - SystemInformation.PrimaryMonitorSize.Width;
				int bottom = View.Location.Y + View.Size.Height - SystemInformation.PrimaryMonitorSize.Height;

				// A window reaching beyond the primary monitor is moved to the top-left corner;
				// its size is kept.
				if (right > 0 || bottom > 0) {
					View.Location = new Point(0, 0);
				}
			}

		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Choose next folder mode All / Main.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void SelectAllFoldersMode(bool allFolders) {
			// The selection is recorded before LoadRepository clears the folder pane.
			RecordSelectedFolderAndDocument();

			View.ViewAllFolders = allFolders;
			// The chosen mode is stored in the configuration so the next start uses it.
			Pen.Configuration.Organizer.ViewAllFolders = View.ViewAllFolders;

			LoadRepository();			// BuildUI() is called in LoadRepository()

			SelectFolderAndDocument();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Record selected folder and document for reselection later on.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void RecordSelectedFolderAndDocument() {
			// Only the first selected folder and document are kept, and empty strings stand for no
			// selection.
			m_selectedFolderPath		= OneFolderAtLeastIsSelected		? View.FolderPane.SelectedFolderNames[0]	: String.Empty;
			m_selectedDocumentPath	= OneFileAtLeastIsSelected			? View.NavigationPane.SelectedDocumentNames[0]		: string.Empty;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select recorded folder and document (see RecordSelectedFolderAndDocument).
		/// </summary>
		// -------------------------------------------------------------------------
		protected void SelectFolderAndDocument() {
			// The folder is adapted to the current mode first, since a deep custom folder may no
			// longer be shown in the pane.
			m_selectedFolderPath = AdaptSelectedFolder(m_selectedFolderPath);

			if (m_selectedFolderPath != String.Empty) {
				SelectFolder(m_selectedFolderPath);
			}
			// The document is reselected by path only; the preview loads the file itself.
			if (m_selectedDocumentPath != String.Empty) {
				SelectDocumentForDisplay(new Document(m_selectedDocumentPath));
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Get the folder to select for the given folder path, depending on the view mode.
		/// </summary>
		/// <param name="folderPath">Path of the folder to adapt next time it is selected.</param>
		/// <returns>The folder path to select.</returns>
		// -------------------------------------------------------------------------
		protected string AdaptSelectedFolder(string folderPath) {
			// In main-folders mode a custom folder that is neither the repository nor directly
			// inside it maps to the all-documents folder, since only the first level appears in
			// the pane; any other path is returned unchanged.
			string selectedFolder = folderPath;

			// With a repository holding Work, the path of Work is kept, while a folder inside Work
			// becomes the all-documents folder.
			if (!View.ViewAllFolders && Calbelia.Pen.HandwrittenData.Business.Folder.IsCustomFolder(folderPath) && !Pen.Configuration.IsRepository(folderPath) && !Pen.Configuration.IsFirstLevelFolderInsideRepository(folderPath)) {
				selectedFolder = FolderView.AllFolderName;
			}
			return selectedFolder;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select inbox folder.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void SelectInboxFolder() {
			// Selecting the inbox by default also fills the unfiled list.
			SelectInboxFolder(true);
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Select inbox folder.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void SelectInboxFolder(bool populateItems) {
			// Both panes are held in update mode while the inbox is rebuilt, and a failure is
			// traced before updates end.
			View.NavigationPane.BeginUpdate();
			View.FolderPane.BeginUpdate();

			try	{
				// The previous style is kept so an Unfilled view returns to Unfilled after the
				// rebuild.
				NavigationPaneStyle previousNavigationPaneStyle = View.NavigationPane.Style;
				View.NavigationPane.Style = NavigationPaneStyle.Inbox;
				View.NavigationPane.Clear();
				// The inbox view is refilled from the last download's new and updated paths.
				RefreshInboxFolder();

				View.FolderPane.SelectedFolderNames = new string[] {FolderView.InboxFolderName};
				View.NavigationPane.DocumentContainer = Repository.GetFolderView(FolderView.InboxFolderName);

				Calbelia.Pen.HandwrittenData.Business.Folder unfiledFolder = new Calbelia.Pen.HandwrittenData.Business.Folder(FolderView.UnfiledFolderName);
				// With populateItems false the unfiled list stays empty, avoiding a search of the
				// repository at start-up.
				if (populateItems) {
					SearchController searchController = new SearchController(Repository.Name);
					searchController.Configuration.IsRecursive = false;
					searchController.LoadingModel = Document.ModelType.ShortInfoOnly;
					searchController.Execution.Start();
					// A non-recursive search of the repository root; each result that is not in
					// the inbox view goes into the unfiled list.
					foreach (ResultItem resultItem in searchController.Results) {
						if (!Repository.GetFolderView(FolderView.InboxFolderName).ContainsDocument(resultItem.Document.Name)) {
							unfiledFolder.AddDocument(resultItem.Document);
						}
					}
				}
				View.NavigationPane.UnfiledDocumentContainer = unfiledFolder;

				// The recorded folder name follows the style, unfiled or inbox, so a later
				// SelectDocumentForDisplay reselects the same view.
				if (previousNavigationPaneStyle == NavigationPaneStyle.Unfilled) {
					View.NavigationPane.Style = NavigationPaneStyle.Unfilled;
					m_lastSelectedFolderName = FolderView.UnfiledFolderName;
				} else {
					m_lastSelectedFolderName = FolderView.InboxFolderName;
				}
			}
			catch	(Exception e)	{
				string errorMessage = string.Format("Failed to select folder, reason {0}", e.Message);
				TRACE.Error(errorMessage);
			}

			View.NavigationPane.EndUpdate();
			View.FolderPane.EndUpdate();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Refresh inbox folder
		/// </summary>
		// -------------------------------------------------------------------------
		protected void RefreshInboxFolder() {
			// The inbox view holds only documents from the last download, rebuilt each time from
			// the two path lists.
			Repository.GetFolderView(FolderView.InboxFolderName).ClearDocuments();

			DocumentSerializer serializer = DocumentSerializerFactory.Create();
			Document document;

			// add new documents
			foreach (string documentPath in m_newDocuments) {
				
				// Paths of files that no longer exist, for example moved or deleted since the
				// download, are skipped.
				if (File.Exists(documentPath)) {

					document = serializer.Load(documentPath, Document.ModelType.ShortInfoOnly);
					document.DownloadStatus = Document.DownloadStatusType.New;
					Repository.GetFolderView(FolderView.InboxFolderName).AddDocument(document);
				}
			}

			// add updated documents
			foreach (string documentPath in m_updatedDocuments) {

				if (File.Exists(documentPath)) {
					// Updated documents are tagged Updated, after the new ones tagged New; only
					// short information is loaded.
					document = serializer.Load(documentPath, Document.ModelType.ShortInfoOnly);
					document.DownloadStatus = Document.DownloadStatusType.Updated;
					Repository.GetFolderView(FolderView.InboxFolderName).AddDocument(document);
				}
			}

		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select unfiled folder.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void SelectUnfiledFolder() {
			// The inbox is rebuilt with the unfiled list filled, then the style is forced to
			// Unfilled.
			SelectInboxFolder();
			View.NavigationPane.Style = NavigationPaneStyle.Unfilled;
			m_lastSelectedFolderName = FolderView.UnfiledFolderName;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select all folder.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void SelectAllFolder() {
			// Both panes are held in update mode while the repository is searched.
			View.NavigationPane.BeginUpdate();
			View.FolderPane.BeginUpdate();

			try	{
				View.NavigationPane.Style = NavigationPaneStyle.All;
				View.NavigationPane.Clear();

				// A recursive search of the whole repository fills the all-documents view.
				SearchController searchController = new SearchController(Repository.Name);
				searchController.Configuration.IsRecursive = true;
				// Documents in the trash directory are excluded from the all-documents view.
				searchController.Configuration.Add(new NotInDirectoryCriterion(Pen.Configuration.DocumentsDir + Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName));
				searchController.LoadingModel = Document.ModelType.ShortInfoOnly;
				searchController.Execution.Start();
				// The view is cleared after the search runs and before the results are added.
				Repository.GetFolderView(FolderView.AllFolderName).ClearDocuments();
				foreach (Calbelia.Pen.Search.Applicative.ResultItem resultItem in searchController.Results) {
					Repository.GetFolderView(FolderView.AllFolderName).AddDocument(resultItem.Document);
				}

				View.FolderPane.SelectedFolderNames = new string[] {FolderView.AllFolderName};
				View.NavigationPane.DocumentContainer = Repository.GetFolderView(FolderView.AllFolderName);
				m_lastSelectedFolderName = FolderView.AllFolderName;
			}
			catch	(Exception e)	{

				string errorMessage = string.Format("Failed to select folder, reason {0}", e.Message);
				TRACE.Error(errorMessage);
			}

			View.NavigationPane.EndUpdate();
			View.FolderPane.EndUpdate();
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select trash folder.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void SelectTrashFolder() {
			View.NavigationPane.BeginUpdate();
			View.FolderPane.BeginUpdate();

			try	{
				// The trash list is reloaded from disk before it is selected.
				View.NavigationPane.Style = NavigationPaneStyle.Trash;
				View.NavigationPane.Clear();
				RefreshTrashFolder();
				View.FolderPane.SelectedFolderNames = new string[] {Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName};
				// The trash is held as a Folder from GetFolder, unlike the inbox, all and search
				// views from GetFolderView.
				View.NavigationPane.DocumentContainer = Repository.GetFolder(Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName);
				m_lastSelectedFolderName = Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName;
			}
			catch	(Exception e)	{
				string errorMessage = string.Format("Failed to select folder, reason {0}", e.Message);
				TRACE.Error(errorMessage);
			}

			View.NavigationPane.EndUpdate();
			View.FolderPane.EndUpdate();
		}
		
		
		// -------------------------------------------------------------------------
		/// <summary>
		/// Refresh trash folder.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void RefreshTrashFolder() {
			// Only files directly in the trash directory are found, and only short information is
			// loaded.
			SearchController searchController = new SearchController(Pen.Configuration.DocumentsDir + Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName);
			searchController.Configuration.IsRecursive = false;
			searchController.LoadingModel = Document.ModelType.ShortInfoOnly;
			searchController.Execution.Start();
			// The trash folder is cleared after the search and then refilled with its results.
			Repository.GetFolder(Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName).ClearDocuments();
			foreach (Calbelia.Pen.Search.Applicative.ResultItem resultItem in searchController.Results) {
				Repository.GetFolder(Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName).AddDocument(resultItem.Document);
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select search folder.
		/// </summary>
		// -------------------------------------------------------------------------
		protected void SelectSearchFolder() {
			// Shows the search view as it stands; nothing is searched or reloaded here, which is
			// why callers refill it with RefreshSearchFolderView first.
			View.NavigationPane.Style = NavigationPaneStyle.Search;
			View.NavigationPane.Clear();
			View.FolderPane.SelectedFolderNames = new string[] {FolderView.SearchFolderName};
			View.NavigationPane.DocumentContainer = Repository.GetFolderView(FolderView.SearchFolderName);
			m_lastSelectedFolderName = FolderView.SearchFolderName;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Select custom folder.
		/// </summary>
		/// <param name="folder">The folder to be selected.</param>
		// -------------------------------------------------------------------------
		protected void SelectCustomFolder(Calbelia.Pen.HandwrittenData.Business.Folder folder) {
			// The folder's documents are searched again each time it is selected.
			View.NavigationPane.BeginUpdate();
			View.FolderPane.BeginUpdate();

			try	{
				View.NavigationPane.Style = NavigationPaneStyle.User;
				View.NavigationPane.Clear();
				
				// The search is limited to files directly in the folder, not its subfolders.
				SearchController searchController = new SearchController(folder.Name);
				searchController.Configuration.IsRecursive = false;
				searchController.LoadingModel = Document.ModelType.ShortInfoOnly;
				searchController.Execution.Start();
				folder.ClearDocuments();
				foreach (Calbelia.Pen.Search.Applicative.ResultItem resultItem in searchController.Results) {
					folder.AddDocument(resultItem.Document);
				}

				View.FolderPane.SelectedFolderNames = new string[] {folder.Name};
				View.NavigationPane.DocumentContainer = folder;
				m_lastSelectedFolderName = folder.Name;
			}
			catch	(Exception e)	{
				TRACE.Error("Failed to select folder :", e.Message);
			}

			View.NavigationPane.EndUpdate();
			View.FolderPane.EndUpdate();
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Launch the pen file viewer/editor (bundled application).
		/// </summary>
		// -------------------------------------------------------------------------
		protected void LaunchEditorAsAutonomousProcess(string documentName, int selectedPage) {

			// The editor launcher executable is expected next to the running assembly.
			string filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Calbelia.Pen.DocumentEditor.Launcher.exe");
			
			try {
				
				if (documentName != null) {
					// The path is quoted so spaces survive, and the page index is passed as a
					// switch: page 2 of memo.pen gives the quoted path of memo.pen followed by
					// /page=2.
					string parameters = string.Format ("\"{0}\" /page={1}", documentName, selectedPage);
					Process.Start (filePath, parameters);
				} 
				else {
					Process.Start (filePath);
				}
			}
			catch(Exception e) {
				// A failed launch is only traced, not shown to the user.
				string errorMessage = string.Format("Could not open editor: {0} on document{1}, reason {2}", filePath, string.Format("\"{0}\"", documentName), e.Message);
				TRACE.Error(errorMessage);

			}
		}

		
		// -------------------------------------------------------------------------
		/// <summary>
		/// Open dropped file if arguments seems compatible.
		/// </summary>
		// -------------------------------------------------------------------------
		protected bool OpenDroppedFile() {
			// Only the first argument is used as a dropped file.
			string fileName = m_args[0];
			// A missing file makes Start fall back to the inbox.
			if (!File.Exists(fileName)) {
				return false;
			}
			// The document is shown starting on its first page.
			SelectDocumentForDisplay(new Document(fileName));
			SelectPage(FIRST_PAGE);
			return true;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Load documents from their name.
		/// </summary>
		/// <param name="documentNames">Document names to be loaded</param>
		/// <returns>The list of loaded document</returns>
		// -------------------------------------------------------------------------
		protected ArrayList LoadDocuments(ArrayList documentNames) {
			// Documents are loaded fully and in the order of the names; a failing load throws and
			// no list is returned.
			ArrayList loadedDocuments = new ArrayList();
			DocumentSerializer serializer = DocumentSerializerFactory.Create();
			Document document;
			foreach	(string documentName in documentNames) {
				// The full model is loaded because grouping and ungrouping need every page.
				document = serializer.Load(documentName, Document.ModelType.All);
				loadedDocuments.Add(document);
			}
			return loadedDocuments;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Group documents into the first one (does not save it).
		/// </summary>
		/// <param name="documents">An array list of documents</param>
		/// <returns>Result document</returns>
		// -------------------------------------------------------------------------
		protected Document GroupDocuments(ArrayList documents) {
			// The first document receives everything and is changed in place; no file is written
			// here.
			Document result = (Document) documents[0];

			// Pages are appended in list order: with A (1 page), B (1 page) and C (2 pages), A
			// ends with four pages in that order.
			for (int i = 1; i < documents.Count; i++){
				foreach (Page documentsPage in ((Document)documents[i]).Pages) {
					result.AddPage(documentsPage);
				}

				// The keywords of each merged document are united into the result's keywords.
				result.EditableDocumentInformation.Keywords = result.EditableDocumentInformation.Keywords.Union(((Document) documents[i]).EditableDocumentInformation.Keywords);
			}
			return result;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Group documents and save the result into a generated file name
		/// </summary>
		/// <param name="documents">An array list of documents</param>
		/// <returns>Result document</returns>
		// -------------------------------------------------------------------------
		protected Document DoGroup(ArrayList documents) {
			// The result keeps the first document's name, remembered to see whether the save moved
			// it.
			Document result = GroupDocuments(documents);
			// Holds the name before saving, not a description, despite the variable's name.
			string oldDescription = result.Name;

			if (SaveAndSelectDocument(result)) {
				// Walking backwards lets RemoveAt delete entries without skipping the next one.
				for (int i = documents.Count - 1; i >= 0; i--) {
					if (((Document)documents[i]).Name == result.Name) {
						documents.RemoveAt(i);
					}
				}

				MoveDocumentsToTrash(documents);

				// When saving left the result under a new name, the file of the first document
				// still holds its old content and is trashed too.
				if (result.Name != oldDescription) {
					MoveDocumentsToTrash(new string[] {oldDescription}, false);
				}
				return result;
			}

			// A failed save returns null and trashes nothing.
			return null;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Ungroup a document
        /// Does not save !
		/// </summary>
		/// <param name="document">The document to ungroup</param>
		/// <returns>An array of ungrouped documents</returns>
		// -------------------------------------------------------------------------
		protected Document[] Ungroup(Document document) {
			// A document needs at least two pages to be split.
			Check.Require.IsTrue(document.Pages.Length > 1, "Document to be ungrouped has insufficient pages:" + document.Pages.Length);

			Document[] result = new Document[document.Pages.Length];

			// One name per page is built from the document according to the configured file naming
			// mode.
			string[] fileNames = FileNameBuilder.BuildUngroupedFilesNames(document, (FileNamingMode)Pen.Configuration.Organizer.FileNaming);

			for (int i = 0; i < document.Pages.Length; i++) {

				Document newDocument = new Document();

				newDocument.Name = fileNames[i];
				newDocument.AddPage(document.Pages[i]);
				// Each new document takes the download time and editable information of its page.
				newDocument.HistoryInformation.LastDownloaded = document.Pages[i].HistoryInformation.LastDownloaded;
				newDocument.EditableDocumentInformation = document.Pages[i].EditableDocumentInformation.Clone();
				// The whole document's keywords are cloned onto both the new document and its only
				// page, replacing the page's own keywords.
				newDocument.Pages[0].EditableDocumentInformation.Keywords = document.EditableDocumentInformation.Keywords.Clone();
				newDocument.EditableDocumentInformation.Keywords = document.EditableDocumentInformation.Keywords.Clone();

				result[i] = newDocument;
			}
			return result;
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Save and select document.
		/// </summary>
		/// <param name="document">Document to be saved.</param>
		// -------------------------------------------------------------------------
		protected bool SaveAndSelectDocument(Document document) {
			// A null document returns false without touching the view.
			if (document == null) {
				return false;
			}

			// The active document's name is kept so it can be reloaded if the save fails.
			string lastSelectedDocument = string.Empty;
			if (View.ActiveDocument != null) {
				lastSelectedDocument = View.ActiveDocument.Name;
			}

			// Saving goes through the preview, which must hold the document first.
			View.DocumentPreview.Document = document;
			if (View.DocumentPreview.SaveDocument()) {
				// When the saved file is missing from the current list and is not visible as
				// unfiled, its own directory is selected; otherwise the current folder stays and
				// only the preview is cleared.
				if (!View.NavigationPane.DocumentContainer.ContainsDocument(document.Name)) {
					if (!SelectedFolderIsUnfiled || !View.NavigationPane.UnfiledDocumentContainer.ContainsDocument(document.Name)) {
						SelectFolder(AdaptSelectedFolder(Path.GetDirectoryName(document.Name)));
					} else {
						UnselectDocument();
					}
				} else {
					UnselectDocument();
				}
				SelectDocument(document);
				return true;
			}

			// After a failed save the previously active document is loaded again fully and shown,
			// or the preview is cleared when there was none.
			if (lastSelectedDocument != string.Empty) {
				DocumentSerializer serializer = DocumentSerializerFactory.Create();
				Document newDocument = serializer.Load(lastSelectedDocument, Document.ModelType.All);
				SelectDocument(newDocument);
			} else {
				UnselectDocument();
			}
			return false;
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Save ungrouped documents in new destination folder
		/// </summary>
		/// <param name="documents"></param>
		// -------------------------------------------------------------------------
		protected void SaveUngroupedDocuments(Document[] documents) {
			// Documents are saved in order; an exception stops the loop with earlier ones already
			// written.
			DocumentSerializer serializer = DocumentSerializerFactory.Create();

			foreach (Document document in documents) {
				serializer.Save(document.Name, document);
			}
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// Get files recursively.
		/// </summary>
		/// <param name="folderPath">Path of the folder.</param>
		// -------------------------------------------------------------------------
		protected string[] GetFilesRecursively (string folderPath) {
			// Pen files of this folder come first, then those of each subfolder, depth first.
			string[] result = null;
			ArrayList fileNames = new ArrayList();
			DirectoryInfo directory = new DirectoryInfo(folderPath);
			FileInfo[] files = directory.GetFiles(Calbelia.Pen.Resources.PenFileWildCard);
			foreach (FileInfo file in files) {
				fileNames.Add (file.FullName);
			}
			// Subfolders are walked recursively.
			DirectoryInfo[] folders = directory.GetDirectories();
			foreach (DirectoryInfo folder in folders) {
				fileNames.AddRange (GetFilesRecursively (folder.FullName));
			}

			result = new string[fileNames.Count];
			fileNames.CopyTo(result);

			return result;
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Returns document path after moving it.
		/// </summary>
		/// <param name="documentPath">Document path.</param>
		/// <param name="folderPath">Folder path.</param>
		// -------------------------------------------------------------------------
		protected string PathInFolder(string documentPath, string folderPath) {
			// Joins the folder with the document's file name; the directory part of the source is
			// dropped.
			return PathServices.ForceDirectory(folderPath) + Path.GetFileName(documentPath);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// TrashPath property.
		/// </summary>
		// -------------------------------------------------------------------------
		protected string TrashPath {
			// Joins the documents directory, the trash folder name and a trailing separator.
			get { return Pen.Configuration.DocumentsDir + Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName + Path.DirectorySeparatorChar; }
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// NewDocumentName.
		/// </summary>
		/// <param name="originalDocumentName">original document name</param>
		/// <returns>new document name</returns>
		// -------------------------------------------------------------------------
		protected string NewDocumentName(string originalDocumentName) {
			// Delegates the naming of a new file to FileNameBuilder.
			return FileNameBuilder.BuildNewFileFullName(originalDocumentName);
		}


		// -------------------------------------------------------------------------
		/// <summary>
		/// NewFolderName.
		/// </summary>
		/// <param name="originalFolderName">original folder name</param>
		/// <returns>new folder name</returns>
		// -------------------------------------------------------------------------
		protected string NewFolderName(string originalFolderName) {
			// Delegates the naming of a new folder to FolderNameBuilder.
			return FolderNameBuilder.BuildNewFolderFullName(originalFolderName);
		}


		/// <summary>
		/// Works on directories only: files inside the folders keep their attributes.
		/// </summary>
		protected void RemoveReadOnly(string folderPath)
		{
			// Replaces every attribute of the folder with Archive alone, which also drops ReadOnly
			// and Hidden, and then does the same for each subfolder.
			File.SetAttributes(folderPath, FileAttributes.Archive);
			DirectoryInfo directory = new DirectoryInfo(folderPath);
			foreach (DirectoryInfo folder in directory.GetDirectories())
			{
				RemoveReadOnly(folder.FullName);
			}
		}
	}
}
