/*
 * Routes the FilmStrip's PageSelected event into the command framework. Linking that event for a
 * control subscribes OnPageSelected to it and unlinking removes it, while every other event type
 * is left to UserControlCommandExecutor. OnPageSelected passes the sender and arguments to
 * AttemptCommandExecution under FilmStripEvents.PageSelected.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using Calbelia.Notifications;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.UI.Wrappers;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.DocumentPreview.Presentation;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class FilmStripCommandExecutor : UserControlCommandExecutor
	{
		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Check.Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			Check.Require.IsTrue(controlInstance is IFilmStrip);

			if (eventType == FilmStripEvents.PageSelected)
			{
				IFilmStrip filmStrip = controlInstance as IFilmStrip;
				NotificationHandler pageSelectedNotificationHandler = new NotificationHandler(OnPageSelected);
				// A new delegate over the same instance method equals the earlier one, so removing
				// first keeps repeated linking from subscribing twice.
				filmStrip.PageSelected -= pageSelectedNotificationHandler;
				filmStrip.PageSelected += pageSelectedNotificationHandler;
			}
			else
			{
				base.LinkEventHandlerForControlEventPair (controlInstance, eventType);
			}
		}


		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Check.Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			Check.Require.IsTrue(controlInstance is IFilmStrip);

			if (eventType == FilmStripEvents.PageSelected)
			{
				IFilmStrip filmStrip = controlInstance as IFilmStrip;
				NotificationHandler pageSelectedNotificationHandler = new NotificationHandler(OnPageSelected);
				// The fresh delegate matches the one added when linking, because its target and
				// method are the same.
				filmStrip.PageSelected -= pageSelectedNotificationHandler;
			}
			else
			{
				base.UnlinkEventHandlerForControlEventPair (controlInstance, eventType);
			}
		}

		protected virtual void OnPageSelected(object sender, NotificationEventArgs e)
		{
			Check.Require.IsTrue(sender is IFilmStrip);
			AttemptCommandExecution(sender, e, FilmStripEvents.PageSelected);
		}
	}
}
