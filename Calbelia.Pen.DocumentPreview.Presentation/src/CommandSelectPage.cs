/*
 * Switches the preview to the page index carried by a notification event. The command is runnable
 * only while the film strip has at least one selected page. Execute takes the index from the event
 * data and hands it to the controller's SelectPage with true as the second argument.
 */
using System;

using System.Windows.Forms;

using Calbelia.Notifications;
using Calbelia.CommandManagement;
using Calbelia.Pen.PageEditor;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData;

using Calbelia.Pen.DocumentProperties;
using Calbelia.Pen.DocumentPreview.Applicative;


namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandSelectPage : AbstractCommand
	{
		protected IDocumentPreview m_controller = null;
		
		public CommandSelectPage (string commandName, IDocumentPreview controller)
			: base (commandName)
		{
			m_controller = controller;
		}

		public override bool Runnable                 
		{                                             
			get
			{                     
				return m_controller.FilmStrip.SelectedPages.Length > 0;  
			}                           
		}

		#region AverageEvents

		public override void Execute(object sender, EventArgs e)
		{
			// Execute requires NotificationEventArgs whose Data is a boxed int; otherwise the
			// contract check fails before the cast below is reached.
			Check.Require.IsTrue(e is NotificationEventArgs);
			Check.Require.IsTrue((e as NotificationEventArgs).Data is int);

			int newPageIndex = (int)(e as NotificationEventArgs).Data;
			m_controller.SelectPage(newPageIndex, true);
		}
		
		#endregion

	}
}
