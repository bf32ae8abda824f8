/*
 * Switches the page control's user selection tool to the SelectionToolEnum value passed as
 * argument. The class derives from AbstractCommand rather than the reversible base and has no
 * Undo, so the switch is not recorded for undoing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// CommandSelectUserTool.
	/// </summary>
	public class CommandSelectUserTool : AbstractCommand
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public CommandSelectUserTool(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				return true;
			}
		}


		public override void SetUp(object commandArgs)
		{
			// Arguments of any other type are ignored. Execute then applies the tool from an
			// earlier SetUp, or the enum's default value on first use.
			if (commandArgs is PageControl.SelectionToolEnum)
			{
				m_userTool = (PageControl.SelectionToolEnum) commandArgs;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_pageControl.UserSelectionTool = m_userTool;
		}

		public override string ToolTip
		{
			get
			{
				return "ERROR:this tooltip should be redefined in invocation contexts!!!";
			}
		}

		#region Private members

		private PageControl m_pageControl;
		private PageControl.SelectionToolEnum m_userTool;

		#endregion Private members
	}
}
