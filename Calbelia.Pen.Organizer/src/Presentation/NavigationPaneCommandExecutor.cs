/*
 * Connects navigation-pane notifications to the command framework. When asked to link an event key
 * to a pane, it subscribes one of three handlers to the matching pane event. Each handler then
 * forwards its notification to AttemptCommandExecution with the same event key. Unlinking removes
 * the handler for a key, and keys this class does not recognise go to the base executor in both
 * directions. Every handler is built from a method of this instance, so delegate equality lets a
 * later removal match an earlier subscription.
 */
using System;
using FolderViewBDO=Calbelia.Pen.HandwrittenData.Business.FolderView;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Organizer.Applicative;
using Calbelia.Notifications;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Executors;

namespace Calbelia.Pen.Organizer.Presentation
{
    public class NavigationPaneCommandExecutor : UserControlCommandExecutor
    {
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            // Both preconditions run before the event key is examined, so a control that is not a
            // pane fails here even for keys the base class would handle.
            Check.Require.IsTrue (controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue (controlInstance is INavigationPane);

            if (eventType == NavigationPaneEvents.DocumentSelected)
            {
                INavigationPane navigationPane = controlInstance as INavigationPane;

                NotificationHandler eventHandler = new NotificationHandler (OnDocumentSelected);
                // Removing an equal delegate first keeps a repeated link from subscribing twice;
                // without it each extra link would add one more call to AttemptCommandExecution
                // per notification.
                navigationPane.DocumentSelected -= eventHandler;
                navigationPane.DocumentSelected += eventHandler;
                return;
            }
            else if (eventType == NavigationPaneEvents.DocumentSelectedForEdition)
            {
                INavigationPane navigationPane = controlInstance as INavigationPane;

                NotificationHandler eventHandler = new NotificationHandler (OnDocumentSelectedForEdition);
                navigationPane.DocumentSelectedForEdition -= eventHandler;
                navigationPane.DocumentSelectedForEdition +=eventHandler;
                return;
            }
            else if (eventType == NavigationPaneEvents.DocumentRenamed)
            {
                INavigationPane navigationPane = controlInstance as INavigationPane;

                NotificationHandler eventHandler = new NotificationHandler (OnDocumentRenamed);
                navigationPane.DocumentRenamed -= eventHandler;
                navigationPane.DocumentRenamed += eventHandler;
                return;
            }
			// Keys other than the three pane events fall through to the base executor.
			base.LinkEventHandlerForControlEventPair (controlInstance, eventType);
		}

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Check.Require.IsTrue (controlInstance != null, "controlInstance", typeof(ArgumentNullException));
			Check.Require.IsTrue (controlInstance is INavigationPane);
            
			if (eventType == NavigationPaneEvents.DocumentSelected)
			{
                INavigationPane navigationPane = controlInstance as INavigationPane;
				
                NotificationHandler eventHandler = new NotificationHandler (OnDocumentSelected);
                // A new delegate built from the same method on the same instance compares equal to
                // the one added when linking, so this removes it; removing one that was never
                // added does nothing.
                navigationPane.DocumentSelected -= eventHandler;
				return;
			}
			else if (eventType == NavigationPaneEvents.DocumentSelectedForEdition)
			{
                INavigationPane navigationPane = controlInstance as INavigationPane;
				
                NotificationHandler eventHandler = new NotificationHandler (OnDocumentSelectedForEdition);
                navigationPane.DocumentSelectedForEdition -= eventHandler;
				return;
			}
			else if (eventType == NavigationPaneEvents.DocumentRenamed)
			{
                INavigationPane navigationPane = controlInstance as INavigationPane;
				
                NotificationHandler eventHandler = new NotificationHandler (OnDocumentRenamed);
                navigationPane.DocumentRenamed -= eventHandler;
				return;
			}
			base.UnlinkEventHandlerForControlEventPair (controlInstance, eventType);
		}

        protected virtual void OnDocumentSelected(object sender, NotificationEventArgs e)
        {
			Check.Require.IsTrue (sender is INavigationPane);
			// Passes on the same key this handler was linked under, so the base executor receives
			// the pane event that fired.
			AttemptCommandExecution (sender, e, NavigationPaneEvents.DocumentSelected);
        }


		protected virtual void OnDocumentSelectedForEdition(object sender, NotificationEventArgs e)
        {
			Check.Require.IsTrue (sender is INavigationPane);
			AttemptCommandExecution (sender, e, NavigationPaneEvents.DocumentSelectedForEdition);
        }
        
		protected virtual void OnDocumentRenamed(object sender, NotificationEventArgs e)
        {
			Check.Require.IsTrue (sender is INavigationPane);
			AttemptCommandExecution (sender, e, NavigationPaneEvents.DocumentRenamed);
        }
   }
}
