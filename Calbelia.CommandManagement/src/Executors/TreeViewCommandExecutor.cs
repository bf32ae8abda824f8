/*
 * Routes TreeView events into the command framework. Linking subscribes this executor's handler to
 * AfterSelect, BeforeLabelEdit or AfterLabelEdit on the given tree. Each handler forwards the
 * sender, the args and the matching event kind to AttemptCommandExecution. Unlinking mirrors
 * linking, and any other event kind falls through to the ControlCommandExecutor base.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Summary description for TreeViewCommandExecutor.
	/// </summary>
	public class TreeViewCommandExecutor : ControlCommandExecutor
	{
		// ControlCommandExecutor members

		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			// Both checks run before the dispatch, so event kinds that the base handles still
			// require a TreeView here.
			Check.Require.IsTrue(null != controlInstance, "controlInstance",typeof(ArgumentNullException));         
			Check.Require.IsTrue(controlInstance is TreeView);

			if (eventType == TreeViewEvents.AfterSelect)
			{
				TreeView tv = (TreeView)controlInstance;
				TreeViewEventHandler tvAfterSel= new TreeViewEventHandler(OnAfterSelect);
				// Removing before adding keeps a single subscription when linking is repeated; the
				// fresh delegate removes the earlier one because delegates compare by target and
				// method.
				tv.AfterSelect -= tvAfterSel;
				tv.AfterSelect += tvAfterSel;		
				return;
			}
			else if (eventType == TreeViewEvents.BeforeLabelEdit)
			{
				TreeView tv = (TreeView)controlInstance;
				NodeLabelEditEventHandler tvbeforelabeledit= new NodeLabelEditEventHandler(OnBeforeLabelEdit);
				tv.BeforeLabelEdit -= tvbeforelabeledit;
				tv.BeforeLabelEdit += tvbeforelabeledit;		
				return;
			}
			else if (eventType == TreeViewEvents.AfterLabelEdit)
			{
				TreeView tv = (TreeView)controlInstance;
				NodeLabelEditEventHandler tvafterlabeledit = new NodeLabelEditEventHandler(OnAfterLabelEdit);
				tv.AfterLabelEdit -= tvafterlabeledit;
				tv.AfterLabelEdit += tvafterlabeledit;		
				return;
			}
	
			// Reached only for event kinds that none of the TreeView branches matched.
			base.LinkEventHandlerForControlEventPair(controlInstance,eventType);

			return;
		} /* LinkEventHandlerForControlEventPair() */

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Check.Require.IsTrue(null != controlInstance, "controlInstance",typeof(ArgumentNullException));         
			Check.Require.IsTrue(controlInstance is TreeView);

			if (eventType == TreeViewEvents.AfterSelect)
			{
				TreeView tv = (TreeView)controlInstance;
				// A newly built delegate still removes the one added during linking, since both
				// have the same target and method.
				TreeViewEventHandler tvAfterSel= new TreeViewEventHandler(OnAfterSelect);
				tv.AfterSelect -= tvAfterSel;
				return;
			}
			else if (eventType == TreeViewEvents.BeforeLabelEdit)
			{
				TreeView tv = (TreeView)controlInstance;
				NodeLabelEditEventHandler tvbeforelabeledit= new NodeLabelEditEventHandler(OnBeforeLabelEdit);
				tv.BeforeLabelEdit -= tvbeforelabeledit;
				return;
			}
			else if (eventType == TreeViewEvents.AfterLabelEdit)
			{
				TreeView tv = (TreeView)controlInstance;
				NodeLabelEditEventHandler tvafterlabeledit = new NodeLabelEditEventHandler(OnAfterLabelEdit);
				tv.AfterLabelEdit -= tvafterlabeledit;
				return;
			}
	
			base.UnlinkEventHandlerForControlEventPair(controlInstance,eventType);

			return;
		} /* UnlinkEventHandlerForControlEventPair()*/

		// protected event handlers
	
		protected virtual void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			Check.Require.IsTrue(sender is TreeView);
			// The event kind is passed explicitly because the args type cannot tell the two
			// label-edit events apart; both use NodeLabelEditEventArgs.
			AttemptCommandExecution(sender,e,TreeViewEvents.AfterSelect);
		}

		protected virtual void OnBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{

			Check.Require.IsTrue(sender is TreeView);
			AttemptCommandExecution(sender,e,TreeViewEvents.BeforeLabelEdit);
		}

		protected virtual void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			Check.Require.IsTrue(sender is TreeView);
			AttemptCommandExecution(sender,e,TreeViewEvents.AfterLabelEdit);
		}
	} /* TreeViewCommandExecutor() */
} /* namespace Calbelia.CommandManagement.Executors */
