/*
 * Handles drags over the film strip. On enter, it accepts only DraggedPages data, picks copy or
 * move from the modifier keys, and keeps the dragged pages. CommandArgs then packs those pages,
 * together with the film strip index under m_screenPoint, into DropPageArgs for the drop command.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Calbelia.Notifications;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Utilities;

using Calbelia.Pen.PageEditor;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandDropPageInvocationContext.
	/// </summary>
	public class CommandDropPageInvocationContext : DefaultCommandInvocationContext
	{
		protected static LogTrace t	= new LogTrace(System.Diagnostics.TraceLevel.Warning);
		protected IDocumentPreview	m_documentPreview;
		protected DraggedPages m_pages;
		protected Point	m_screenPoint;
	
		public CommandDropPageInvocationContext(object control, DragDropEvents eventType, IDocumentPreview documentPreview) : base(control, eventType)
		{
			m_documentPreview = documentPreview;
		}

		public override DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			// The flag is cleared on every enter, so it only reports drops made after this drag
			// entered.
			m_documentPreview.FilmStrip.DropOccured = false;
			if (!e.Data.GetDataPresent(typeof(DraggedPages)))
			{
				return DragDropEffects.None;
			}
			
			SetDragDropEffect(e);

			try 
			{
				// If the data cannot be read, the error is logged and the effect becomes None.
				// m_pages then keeps any earlier value.
				m_pages = (DraggedPages)e.Data.GetData(typeof(DraggedPages));
			} 
			catch (Exception exception)
			{
				t.Error("Failed to get the dragged Pages : " + exception.Message);
				e.Effect = DragDropEffects.None;
			}
			return e.Effect;
		}
		
		/// <summary>
		/// For an internal drag, the default is Move and Ctrl alone gives Copy. For an external
		/// drag, the default is Copy and Shift alone gives Move. The equality test means any other
		/// combination, such as Ctrl+Shift, falls back to the default.
		/// </summary>
		protected void SetDragDropEffect(DragEventArgs e)
		{
			// If it is inner drag
			if (m_documentPreview.FilmStrip.DragDropInitiated)
			{	
				//if ctrl is pressed, do the copy instead of move
				if (Control.ModifierKeys == Keys.Control)
				{
					e.Effect = DragDropEffects.Copy;
				}
				else
				{
					e.Effect = DragDropEffects.Move;
				}
				return;
			}
			// Else for external drag
			if (Control.ModifierKeys == Keys.Shift)
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.Copy;
			}
		}
				
		public override object CommandArgs
		{
			get
			{
				bool insideItem;
				DropPageArgs args	= new DropPageArgs();
				args.pages			= m_pages.Pages;
				// insideItem is ignored, so dropping anywhere on a page inserts the pages before
				// it.
				args.insertAt		= m_documentPreview.FilmStrip.GetPageIndexAt(m_screenPoint, out insideItem);
				return args;
			}
		}
	}
}
