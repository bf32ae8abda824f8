/*
 * Declares the preview as a set of settable display flags, the film strip, toolbars, context menus
 * and buttons it contains, page selection and editing by page index, and document operations for
 * opening, saving and closing. Alongside these come calls that refresh the time line, title,
 * status bar and scroll position, and a DocumentModified notification. Hosts and commands work
 * only through these members.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.FileSystem.AccessManager;
using Calbelia.Notifications;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Applicative
{
	/// <summary>
	/// The document preview as its commands and its hosts (the editor and the Organizer) see it.
	/// </summary>
	public interface IDocumentPreview
	{
		bool Visible { get; set; }
		Document Document { get; set; }
		bool DocumentIsModified { get; set; }
		bool SomePagesAreModified { get; set; }
		bool InternalSave { get; set; }
		bool IsEditor { get; set; }
		bool FilmStripVisible { get; set; }
		bool SelectionToolBarVisible { get; set; }
		bool EditionToolBarVisible { get; set; }
		bool TimeLineVisible { get; set; }
		bool FitToWindow { get; set; }
		int PagesDisplayed { get; set; }
		/// <summary>
		/// Unlike the editor view, which only exposes its own panel, the preview lets this panel be
		/// assigned, so it can be handed a panel from its host window.
		/// </summary>
		StatusBarPanel ContextualHelpPanel { get; set; }

		IFilmStrip FilmStrip { get; }
		IEditionToolBar EditionToolBar { get; }
		ITimeSpanSelector TimeSpanSelector { get; }
		ContextMenu FilmStripItemContextMenu { get; }
		ContextMenu PreviewContextMenu { get; }
		ContextMenu PageContextMenu { get; }
		Button PreviousDocumentButton { get; }
		Button NextDocumentButton { get; }
		AccessEngineContainer AccessEngine { get; }
		CommandManager CommandManager { get; }
		/// <summary>
		/// An untyped list; the interface does not fix the type of its elements.
		/// </summary>
		ArrayList DrawingManagerList { get; }

		int SelectedPageIndex { get; }
		int SelectedPageControlIndex { get; }
		PageControl SelectedPageControl { get; }
		PageControl UnselectedPageControl { get; }
		bool VScrollBarVisible { get; }
		PointF ScrollRelativePosition { get; set; }

		void Clear();
		/// <summary>
		/// The overloads widen step by step: a page index, then a keepPosition flag, then also a
		/// page control index.
		/// </summary>
		void SelectPage(int pageIndex);
		void SelectPage(int pageIndex, bool keepPosition);
		void SelectPage(int pageIndex, int pageControlIndex, bool keepPosition);
		void InsertPage(DrawingManager drawingManager, int pageIndex);
		void RemovePage(int pageIndex);
		void UpdatePage(int index, Page page);
		int GetPageIndexAt(Point screenPoint);
		Page GetPage(int pageIndex);

		string SelectDocumentToOpen();
		void OpenDocument();
		void OpenDocument(string documentPath);
		bool AttemptClosingDocument();
		/// <summary>
		/// The save and close operations report their outcome as a bool; what false means depends
		/// on the implementation.
		/// </summary>
		bool SaveDocument();
		bool SaveDocumentAs();
		bool IsInTrashFolder(string path);

		void InitializeCommands();
		void UpdateUI();
		void UpdateTimeLine();
		void UpdateTitle();
		void UpdateStatusBar();
		void VScrollPage();
		void HScrollPage();
		void VLargeScrollPage(float scrollVal);

		/// <summary>
		/// DocumentPreviewCommandExecutor subscribes to this event so that the commands bound to
		/// DocumentPreviewEvents.DocumentModified run when it is raised.
		/// </summary>
		event NotificationHandler DocumentModified;
	}
}
