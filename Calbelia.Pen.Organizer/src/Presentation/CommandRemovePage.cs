/*
 * Removes the pages selected in the grouping view's film strip. The indexes are captured and
 * sorted in SetUp, then removed from highest to lowest in Execute. Runnable blocks removal unless
 * a recipient folder and document are set and at least one page would remain.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;
using System.Collections;
using Calbelia.Pen.HandwrittenData.Utilities;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandRemovePage.
	/// </summary>
	public class CommandRemovePage : AbstractCommand
	{
		#region Fields
		protected ArrayList m_indexes;
		protected IDocumentGroupingView m_controller = null;
		#endregion
		#region Constructors
		public CommandRemovePage(string commandName, IDocumentGroupingView controller) : base (commandName)
		{
			m_controller = controller;
		}
		#endregion
		#region Methods
		#region Accessors
		public override bool Runnable
		{
			get
			{
				if(m_controller.RecipientFolderPath == null ||  m_controller.RecipientDocumentPath == null)
				{
					return false;
				}
				// With 5 pages and all 5 selected this returns false; with 4 selected it returns
				// true.
				return m_controller.FilmStrip.AllPages.Length > m_controller.FilmStrip.SelectedPageIndexes.Length ;	
			}
		}
		#endregion


		public override void SetUp(object commandArgs)
		{
			// A sorted copy of the indexes, so that later changes to the strip's selection do not
			// alter what gets removed.
			m_indexes = new ArrayList(m_controller.FilmStrip.SelectedPageIndexes);
			m_indexes.Sort();
		}
		
		public override void Execute(object sender, EventArgs e)
		{
			// Working from the highest index keeps the lower indexes valid. For indexes 1 and 3,
			// page 3 is removed before page 1.
			for(int i=m_indexes.Count-1;i>=0;i--) 
			{
				m_controller.RemovePage((int)m_indexes[i]);	
			}
		}
		#endregion
	}
}
