/*
 * Extends the user-control command executor with the DocumentModified event of IDocumentPreview.
 * Linking subscribes OnDocumentModified, unlinking removes it, and any other event type goes to
 * the base class. When the preview raises the event, the handler hands it to
 * AttemptCommandExecution under the DocumentPreviewEvents.DocumentModified key.
 */
using System;

using Calbelia.Notifications;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Runs the commands bound to the DocumentModified event of a document preview.
	/// </summary>
	public class DocumentPreviewCommandExecutor : UserControlCommandExecutor
	{
		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			// Both checks run before the event type is examined, so even events handled by the
			// base class must come from an IDocumentPreview.
			Check.Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			Check.Require.IsTrue(controlInstance is IDocumentPreview);

			if (eventType == DocumentPreviewEvents.DocumentModified)
			{
				IDocumentPreview documentPreview = controlInstance as IDocumentPreview;
				NotificationHandler handler = new NotificationHandler(OnDocumentModified);
				// Removing before adding keeps a single subscription when the same pair is linked
				// twice. Delegates to the same method on the same instance compare equal, so the
				// removal finds the earlier one.
				documentPreview.DocumentModified -= handler;
				documentPreview.DocumentModified += handler;
			}
			else
			{
				base.LinkEventHandlerForControlEventPair (controlInstance, eventType);
			}
		}

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Check.Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			Check.Require.IsTrue(controlInstance is IDocumentPreview);

			if (eventType == DocumentPreviewEvents.DocumentModified)
			{
				IDocumentPreview documentPreview = controlInstance as IDocumentPreview;
				// A fresh delegate can remove the old one because delegate equality compares the
				// target and the method.
				documentPreview.DocumentModified -= new NotificationHandler(OnDocumentModified);
			}
			else
			{
				base.UnlinkEventHandlerForControlEventPair (controlInstance, eventType);
			}
		}

		protected virtual void OnDocumentModified(object sender, NotificationEventArgs e)
		{
			Check.Require.IsTrue(sender is IDocumentPreview);
			// Passes the sender and arguments on together with the event key that selects the
			// bound commands.
			AttemptCommandExecution(sender, e, DocumentPreviewEvents.DocumentModified);
		}
	}
}
