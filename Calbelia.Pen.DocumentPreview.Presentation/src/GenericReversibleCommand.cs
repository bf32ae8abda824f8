/*
 * Wraps a reversible command of the selected page control so the preview can run, undo and redo it
 * while keeping the page, the modification flags and the view in step. SetUp fetches the
 * sub-command, records the page index, page control index and scroll position, and captures the
 * modification flags. Execute runs the sub-command, writes the page back into the document and,
 * according to the Effect, marks the document or some pages as modified. Undo and Redo reselect
 * the recorded page, replay the sub-command, copy the drawing manager back into the list, adjust
 * the flags and restore the scroll position.
 */
using System;

using Calbelia.Diagnostics.DesignByContract;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Notifications;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class GenericReversibleCommand : AbstractReversibleCommand
	{
		/// <summary>
		/// Set in SetUp, or by the ToolTip getter when still null; Execute, Undo, Redo and Clone
		/// dereference it, so SetUp must run before them.
		/// </summary>
		private AbstractReversibleCommand m_subCommand;
		private string m_subCommandName;

		/// <summary>
		/// Page index and page control index recorded in SetUp; Undo and Redo reselect this page
		/// before replaying so the change lands on it even after the user has moved elsewhere.
		/// </summary>
		private int m_currentIndex;
		private int m_selectedPageControlIndex;
		/// <summary>
		/// Flag values captured in SetUp; Undo writes these back rather than clearing the flags, so
		/// a change made before this command stays flagged.
		/// </summary>
		private bool m_documentPreviouslyModified = false;
		private bool m_somePagesPreviouslyModified = false;
		/// <summary>
		/// When true, the film strip thumbnail of the recorded page is redrawn after Execute, Undo
		/// and Redo.
		/// </summary>
		private bool m_refreshFilmstrip = false;
		private System.Drawing.PointF m_scrollRelativePosition;

		protected IDocumentPreview m_controller = null;

		/// <summary>
		/// Stays PageIsUnsynchronizable when the two-argument constructor is used.
		/// </summary>
		private Effect m_effect = Effect.PageIsUnsynchronizable;

		public GenericReversibleCommand (string commandName, IDocumentPreview controller)
			: base (commandName)
		{
			// Each constructor requires that the selected page control return a reversible command
			// for commandName; the lookup happens here, so a selected page control must already
			// exist.
			Check.Require.IsTrue (controller.SelectedPageControl.GetCommand(commandName) is AbstractReversibleCommand, "Failed to build a reversibleGenericCommand from a non reversible command :" + commandName);

			m_subCommandName = commandName;
			m_controller = controller;
		}

		public GenericReversibleCommand (string commandName, IDocumentPreview controller, Effect effect)
			: base (commandName)
		{
			Check.Require.IsTrue (controller.SelectedPageControl.GetCommand(commandName) is AbstractReversibleCommand, "Failed to build a reversibleGenericCommand from a non reversible command :" + commandName);

			m_subCommandName = commandName;
			m_controller = controller;
			m_effect = effect;
		}

		public GenericReversibleCommand (string commandName, IDocumentPreview controller, Effect effect, bool refreshFilmstrip)
			: base (commandName)
		{
			Check.Require.IsTrue (controller.SelectedPageControl.GetCommand(commandName) is AbstractReversibleCommand, "Failed to build a reversibleGenericCommand from a non reversible command :" + commandName);

			m_subCommandName = commandName;
			m_controller = controller;
			m_effect = effect;
			m_refreshFilmstrip = refreshFilmstrip;
		}

		public override bool Runnable                 
		{                                             
			get
			{                     
				// Queries the command looked up afresh on the page control selected now, not the
				// one stored by SetUp.
				return m_controller.SelectedPageControl.GetCommand(m_subCommandName).Runnable;                         
			}                           
		}
                  
		#region AverageEvents

		public override void SetUp(object commandArgs)                                                                       
		{                                                                                                             
			m_subCommand = (AbstractReversibleCommand) (m_controller.SelectedPageControl.GetCommand(m_subCommandName));
			m_currentIndex = m_controller.SelectedPageIndex;
			m_selectedPageControlIndex = m_controller.SelectedPageControlIndex;
			m_scrollRelativePosition = m_controller.ScrollRelativePosition;

			// Runs after the page index, page control index and scroll position have been
			// recorded.
			m_subCommand.SetUp (commandArgs);

			// Read after the sub-command's SetUp, so any flag change made by that SetUp counts as
			// the prior state that Undo restores.
			m_documentPreviouslyModified = m_controller.DocumentIsModified;
			m_somePagesPreviouslyModified = m_controller.SomePagesAreModified;
		}                                                                                                             
		
		public override void Execute(object sender, EventArgs e)
		{
			// Read before the sub-command runs; it decides whether the PageIsUnsynchronizable
			// effect marks only some pages or the whole document.
			bool pageWasSynchronizable = m_controller.GetPage(m_currentIndex).Synchronizable;
			// Forced to true before running; the sub-command may clear it. If it ends false, this
			// wrapper reports itself non-reversible and sets no modification flag.
			m_subCommand.Reversible = true;
			m_subCommand.Execute(sender, e);
			if(m_controller.Document != null)
			{
				// The edited page is pushed back into the document only when a document is loaded.
				m_controller.UpdatePage(m_currentIndex, m_controller.GetPage(m_currentIndex));
			}

			Reversible = m_subCommand.Reversible;
			if(Reversible)
			{
				switch (m_effect)
				{
					case Effect.DocumentIsModified:
					{
						m_controller.DocumentIsModified = true;
						break;
					}
					
					case Effect.PageIsUnsynchronizable:
					{
						// A page that was synchronizable sets SomePagesAreModified; a page that
						// was already unsynchronizable escalates to DocumentIsModified.
						if (pageWasSynchronizable)
						{
							m_controller.SomePagesAreModified = true;
						}
						else
						{
							m_controller.DocumentIsModified = true;
						}
						break;
					}
				}
			}
			m_controller.UpdateUI();

			if (m_refreshFilmstrip)
			{
				// Execute reads the drawing manager for the thumbnail from DrawingManagerList,
				// whereas Undo and Redo take it from the selected page control after storing it in
				// the list.
				m_controller.FilmStrip.RefreshPage(m_currentIndex, (DrawingManager)m_controller.DrawingManagerList[m_currentIndex]);
			}
		}
		
		public override string ToolTip
		{
			get
			{
				// Fetches the sub-command when none is recorded yet. If it is missing, this getter
				// returns an empty tooltip instead of throwing.
				if(m_subCommand == null) m_subCommand = (AbstractReversibleCommand) (m_controller.SelectedPageControl.GetCommand(m_subCommandName));

				if(m_subCommand == null)
				{
					return String.Empty;
				}

				return m_subCommand.ToolTip;
			}
		}

		/// <summary>
		/// Unlike ToolTip, this getter does not fetch the sub-command, so it returns an empty
		/// string until SetUp or ToolTip has set it.
		/// </summary>
		public override string Description
		{
			get
			{
				if(m_subCommand == null)
				{
					return String.Empty;
				}

				return m_subCommand.Description;
			}
		}

		public override void Undo()                         
		{
			// The recorded page and page control are reselected first so that the sub-command's
			// Undo acts on the control that showed the page when the command ran.
			m_controller.SelectPage(m_currentIndex, m_selectedPageControlIndex, true);
			m_subCommand.Undo();                                    

			// Stores the selected page control's drawing manager in the recorded page's list slot
			// so the list matches what Undo left on screen.
			m_controller.DrawingManagerList[m_currentIndex] = m_controller.SelectedPageControl.DrawingManager;
			if(m_controller.Document != null)
			{
				m_controller.UpdatePage(m_currentIndex, m_controller.SelectedPageControl.DrawingManager.GraphicsPage.Page);
			}

			// For DocumentIsModified only the document flag is restored; for
			// PageIsUnsynchronizable both flags are, covering either flag Execute could have set.
			switch (m_effect)
			{
				case Effect.DocumentIsModified:
				{
					m_controller.DocumentIsModified = m_documentPreviouslyModified;
					break;
				}
				
				case Effect.PageIsUnsynchronizable:
				{
					m_controller.SomePagesAreModified = m_somePagesPreviouslyModified;
					m_controller.DocumentIsModified = m_documentPreviouslyModified;
					break;
				}
			}
			
			m_controller.UpdateUI();

			if (m_refreshFilmstrip)
			{
				m_controller.FilmStrip.RefreshPage(m_currentIndex, m_controller.SelectedPageControl.DrawingManager);
			}

			// The scroll position is restored last, after UpdateUI and the film strip refresh.
			m_controller.ScrollRelativePosition = m_scrollRelativePosition;
		}
		
		public override void Redo()                         
		{
			m_controller.SelectPage(m_currentIndex, m_selectedPageControlIndex, true);
			// Read after reselecting but before the sub-command's Redo, the same check Execute
			// makes.
			bool pageWasSynchronizable = m_controller.GetPage(m_currentIndex).Synchronizable;
			
			m_subCommand.Redo();

			m_controller.DrawingManagerList[m_currentIndex] = m_controller.SelectedPageControl.DrawingManager;
			if(m_controller.Document != null)
			{
				m_controller.UpdatePage(m_currentIndex, m_controller.SelectedPageControl.DrawingManager.GraphicsPage.Page);
			}

			// Unlike Execute, Redo does not consult Reversible; the flags are set by effect every
			// time.
			switch (m_effect)
			{
				case Effect.DocumentIsModified:
				{
					m_controller.DocumentIsModified = true;
					break;
				}
				
				case Effect.PageIsUnsynchronizable:
				{
					if (pageWasSynchronizable)
					{
						m_controller.SomePagesAreModified = true;
					}
					else
					{
						m_controller.DocumentIsModified = true;
					}
					break;
				}
			}
			
			m_controller.UpdateUI();

			if (m_refreshFilmstrip)
			{
				m_controller.FilmStrip.RefreshPage(m_currentIndex, m_controller.SelectedPageControl.DrawingManager);
			}

			m_controller.ScrollRelativePosition = m_scrollRelativePosition;
		}
		
		#endregion AverageEvents

		#region ICloneable Members

		public override object Clone()
		{
			// Built through the four-argument constructor, which repeats the reversible check. The
			// copy then receives a clone of the sub-command and the recorded indexes, flags and
			// scroll position, so Clone needs m_subCommand to have been set.
			GenericReversibleCommand newGenericReversibleCommand = new GenericReversibleCommand(m_subCommandName, m_controller, m_effect, m_refreshFilmstrip);

			newGenericReversibleCommand.m_subCommand = (AbstractReversibleCommand)(m_subCommand.Clone ());
			newGenericReversibleCommand.m_currentIndex = m_currentIndex;
			newGenericReversibleCommand.m_selectedPageControlIndex = m_selectedPageControlIndex;
			newGenericReversibleCommand.m_documentPreviouslyModified = m_documentPreviouslyModified;
			newGenericReversibleCommand.m_somePagesPreviouslyModified = m_somePagesPreviouslyModified;
			newGenericReversibleCommand.m_scrollRelativePosition = m_scrollRelativePosition;

			CopyTo (newGenericReversibleCommand);
			return newGenericReversibleCommand;
		}

		#endregion
	}
}
