/*
 * Runs one named page-control command on both the selected and the unselected page control as a
 * single command. Runnable requires the command to be runnable on both controls. SetUp fetches
 * both sub-commands and passes them the same arguments. Execute runs the selected control's
 * sub-command first, then the unselected one's, and then refreshes the UI.
 */
using System;


using Calbelia.CommandManagement;
using Calbelia.Notifications;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class GlobalDocumentGenericCommand : AbstractCommand
	{
        private AbstractCommand m_subCommand1;
        private AbstractCommand m_subCommand2;
		private string m_subCommandName;
		
		protected IDocumentPreview m_controller = null;

		public GlobalDocumentGenericCommand (string commandName, IDocumentPreview controller)
			: base (commandName)
		{
			m_subCommandName = commandName;
			m_controller = controller;
		}

		public override bool Runnable                 
		{                                             
			get
			{                     
				return m_controller.SelectedPageControl.GetCommand(m_subCommandName).Runnable && m_controller.UnselectedPageControl.GetCommand(m_subCommandName).Runnable;  
			}                           
		}

		public override void SetUp(object commandArgs)                                                                       
		{
            // SetUp must precede Execute, which uses the sub-commands stored here without fetching
            // them again.
            m_subCommand1 = m_controller.SelectedPageControl.GetCommand(m_subCommandName);
            m_subCommand2 = m_controller.UnselectedPageControl.GetCommand(m_subCommandName);

            m_subCommand1.SetUp(commandArgs);
            m_subCommand2.SetUp(commandArgs);
		}

		public override void Execute(object sender, EventArgs e)
        {
            m_subCommand1.Execute(sender, e);
            m_subCommand2.Execute(sender, e);
            
            m_controller.UpdateUI();
		}

		public override string ToolTip
		{
			get
			{
                // Fetches from the selected page control only and overwrites the sub-command
                // stored by SetUp; the unselected control has no say in the tooltip.
                m_subCommand1 = m_controller.SelectedPageControl.GetCommand(m_subCommandName);

                return m_subCommand1.ToolTip;
			}
		}
	}
}
