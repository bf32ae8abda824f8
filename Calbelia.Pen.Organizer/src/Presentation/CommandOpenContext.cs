using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
    /// This context is used when command Open is sent.
	/// </summary>
	public class CommandOpenContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandOpenContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                          {
		}
		#endregion

        public override System.Boolean Enabled(Boolean commandRunnable)
        {
		  // Always enabled; whether a drop is accepted is decided in DragEnter instead.
		  return true;
		}

		#region DefaultCommandContext implementation
		/// <summary>
		/// DragEnter implementation
		/// </summary>
		/// <param name="sender">Sender settings</param>
        /// <param name="e">DragEvent args</param>
		/// <returns>DragDropEffects if drop is allowed</returns>
		public override System.Windows.Forms.DragDropEffects DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Both fields are reset on every DragEnter, so a drag of non-file data never reuses
			// the paths or effect of an earlier drag.
			m_dragEnterEffects = System.Windows.Forms.DragDropEffects.None;
			m_commandArgs = null;

			// Only file drops (Explorer file lists) are accepted; any other data format leaves the
			// effect at None.
			if(e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
			{
				// FileDrop data is a string array of full paths, which CommandOpen.SetUp casts
				// back.
				m_commandArgs = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
				// Copy rather than Move, so the dropped source files are shown as not being moved.
				m_dragEnterEffects = System.Windows.Forms.DragDropEffects.Copy;
			}
			return m_dragEnterEffects;
		}
		/// <summary>
		/// DragOver implementation
		/// </summary>
		/// <param name="sender">Sender settings</param>
        /// <param name="e">DragEvent args</param>
		/// <returns>DragDropEffects if drop is allowed</returns>
		public override System.Windows.Forms.DragDropEffects DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Returns the result decided at DragEnter, so the cursor stays the same for the whole
			// drag over this control.
			return m_dragEnterEffects;
		}
		/// <summary>
		/// Gets command args for this context
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				// Null unless the last DragEnter carried file-drop data.
				return m_commandArgs;
			}
		}
		#endregion

		#region members
		private System.Windows.Forms.DragDropEffects m_dragEnterEffects = System.Windows.Forms.DragDropEffects.None;
		private object m_commandArgs = null;
		#endregion
	}
}
