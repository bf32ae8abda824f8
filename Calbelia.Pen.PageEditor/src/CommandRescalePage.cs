using System;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Command to rescale the page.
	/// </summary>
	public class CommandRescalePage : AbstractReversibleCommand
	{
		/// <summary>
		/// Construct a command to update the scale of a page.
		/// </summary>
		/// <param name="tag">Command name tag.</param>
		/// <param name="pageControl">Page to update.</param>
		public CommandRescalePage(string tag, PageControl pageControl) : base(tag)
		{
			// The page control is held, not copied, so every later Execute and Undo acts on the
			// live control.
			m_pageControl = pageControl;
		}

		/// <summary>
		/// Use to determine whether or not this command can execute
		/// in its present state.
		/// </summary>
		/// <returns>True if the command can execute. False otherwise.</returns>
		public override bool Runnable
		{
			get
			{
				return (m_pageControl.DrawingManager != null);
			}
		}

		/// <summary>
		/// Setups command internals.
		/// Will be called prior any command execution (execution is triggered
		/// by a command invocation context).
		/// </summary>
		/// <param name="commandArgs">Type of argument depends on context in which the command gets
		/// executed (for instance context menu, menu command, button command...). Could also be one
		/// object or a collection of objects. Use dynamic cast and test if arguments are valid inside
		/// this method because it's the only common place.</param>
		public override void SetUp(object commandArgs)
		{
			if (commandArgs == null)
			{
				return;
			}

			// The cast throws unless the argument is a boxed float; a double or int argument fails
			// here.
			m_scale = (float)commandArgs;
			// The old scale is captured at setup time, so Undo restores the scale from just before
			// this command was prepared.
			m_previousScale = m_pageControl.Scale;
		}

		/// <summary>
		/// Applies the new scale to the page control.
		/// </summary>
		public override void Execute(object sender, EventArgs e)
		{
			m_pageControl.Scale = m_scale;
			// Changing the scale alone does not repaint, so the control is invalidated to show the
			// new scale.
			m_pageControl.Invalidate();
		}

		/// <summary>
		/// Restores the previous scale of the page control.
		/// </summary>
		public override void Undo()
		{
			m_pageControl.Scale = m_previousScale;
			m_pageControl.Invalidate();
		}

		/// <summary>
		/// Needed by the CommandManager when a command is added to a new redo list.
		/// </summary>
		/// <returns>A clone of the command.</returns>
		public override object Clone()
		{
			// The clone shares the same page control but carries its own copy of both scales, so
			// it undoes and redoes the same way.
			CommandRescalePage result = new CommandRescalePage(base.CommandName, m_pageControl);
			result.m_previousScale = m_previousScale;
			result.m_scale = m_scale;
			base.CopyTo(result);
			return result;
		}

        #region private data

        private PageControl m_pageControl;
        /// <summary>
        /// Scale of page control before executing the command.
        /// </summary>
		private float m_previousScale;
        /// <summary>
        /// Scale of page control after executing the command.
        /// </summary>
        private float m_scale;
        #endregion private data
    }
}
