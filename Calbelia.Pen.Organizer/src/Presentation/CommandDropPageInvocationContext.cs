/*
 * Drag-and-drop invocation context for the film strip. DragEnter accepts only data holding
 * DraggedPages. It picks a Copy or Move effect from where the drag started and which modifier key
 * is held. It also caches the dragged pages. CommandArgs turns those cached pages and a drop
 * position into the DropPageArgs that CommandDropPage.SetUp consumes. DragEnter must therefore
 * have accepted the data before CommandArgs is read, or m_pages is still null.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentPreview.Applicative;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.Pen.DocumentPreview.Presentation;
using Calbelia.Pen.HandwrittenData.Utilities;
using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandDropPageInvocationContext.
	/// </summary>
	public class CommandDropPageInvocationContext:DefaultCommandInvocationContext
	{
		#region Fields
		protected IFilmStrip m_filmStrip;
		protected DraggedPages m_pages;
		protected Point m_screenPoint;
		/// <summary>
		/// One trace shared by all instances, used to record failures when the dragged data is
		/// read.
		/// </summary>
		static protected LogTrace t = new LogTrace (System.Diagnostics.TraceLevel.Warning);
		#endregion
		#region Constructors
		public CommandDropPageInvocationContext(object control, DragDropEvents eventType,IFilmStrip filmStrip) : base (control, eventType)
		{
			m_filmStrip = filmStrip;
		}
		#endregion
		#region Methods

		public override System.Windows.Forms.DragDropEffects DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Cleared on entry, so a DropOccured value left from an earlier drop is not taken for
			// this one.
			m_filmStrip.DropOccured = false;
			if(!e.Data.GetDataPresent(typeof(DraggedPages)))
			{
				return DragDropEffects.None;
			}
			SetDragDropEffect(e);
			try
			{
				m_pages = (DraggedPages)e.Data.GetData(typeof(DraggedPages));
			}
			catch(Exception ex)
			{
				// If the data cannot be read, the effect becomes None and the drop is refused.
				t.Error("Failed to get the dragged Pages : " + ex.Message);				 
				e.Effect = DragDropEffects.None;
			}
			return e.Effect;
		}
		#endregion

		
		protected void SetDragDropEffect(DragEventArgs e)
		{
			// A drag that started in this strip moves by default and copies when Ctrl is held. A
			// drag from elsewhere copies by default and moves when Shift is held. ModifierKeys is
			// compared for equality, so Ctrl+Shift gives the default in both cases.
			if (m_filmStrip.DragDropInitiated)
			{	
				if (Control.ModifierKeys == Keys.Control)
				{
					e.Effect = DragDropEffects.Copy;
				}
				else
				{
					e.Effect = DragDropEffects.Move;
				}
			}
			else
			{
				if (Control.ModifierKeys == Keys.Shift)
				{
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.Copy;
				}
			} 			
		}

		#region Accessors
		
		public override object CommandArgs
		{
			get
			{	
				bool isRightSide = false;
				DropPageArgs dropPageArgs = new DropPageArgs();
				dropPageArgs.pages = m_pages.Pages;
				// Whether the point falls on the right side of a page is returned but not used;
				// only the page index becomes the insertion point.
				dropPageArgs.insertAt = m_filmStrip.GetPageIndexAt(m_screenPoint,out isRightSide);
				return dropPageArgs;
			}
		}
		#endregion
		
	}
}
