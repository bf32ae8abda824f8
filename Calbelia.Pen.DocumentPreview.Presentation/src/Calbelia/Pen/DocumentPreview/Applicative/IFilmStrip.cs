/*
 * Declares the film strip as its visibility, page selection read and written by index, the pages
 * shown, editing by index, hit-testing of screen points and drag-and-drop flags. It also raises a
 * PageSelected notification.
 */
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Notifications;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Applicative
{
	/// <summary>
	/// The strip of page thumbnails as the preview, its commands and the Organizer see it.
	/// </summary>
	public interface IFilmStrip
	{
		bool Visible { get; set; }
		Button HideButton { get; }
		bool ShowHeader { set; }
		/// <summary>
		/// Settable, so a caller can select pages by index as well as read the selection.
		/// </summary>
		int[] SelectedPageIndexes { get; set; }
		Page[] SelectedPages { get; }
		Page[] AllPages { get; }
		bool DropOccured { get; set; }
		bool DragDropInitiated { get; set; }

		void Clear();
		void AddDocument(Document document);
		void AddPage(Page page);
		void InsertPage(Page page, int index);
		void RemoveSelectedPages();
		void ReplacePage(int index, Page page);
		int GetPageIndex(Page page);
		/// <summary>
		/// Returns an index and also sets the insideItem flag for the given screen point.
		/// </summary>
		int GetPageIndexAt(Point screenPoint, out bool insideItem);
		void RefreshPage(int index, DrawingManager drawingManager);
		void RefreshUI(Document document);
		DragDropEffects DoDragDrop(object data, DragDropEffects allowedEffects);

		event NotificationHandler PageSelected;
	}
}
