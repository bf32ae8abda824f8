/*
 * Adds TrackBar support to the command framework on top of ControlCommandExecutor. The Scroll
 * event is wired to OnScroll, which passes the track bar to AttemptCommandExecution. Every other
 * event type is forwarded to the base class link and unlink logic. Linking removes an equal
 * handler before adding one, so repeated linking leaves a single subscription.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
    public class TrackBarCommandExecutor : ControlCommandExecutor
    {
        protected override void LinkEventHandlerForControlEventPair (object controlInstance, 
                                                              AbstractEvents eventType)
        {
        // assert arguments
        Check.Require.IsTrue (controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
        Check.Require.IsTrue (controlInstance is TrackBar);

        // Only Scroll is handled here; other event types fall through to the base implementation,
        // after the preconditions have already required a TrackBar.
        if (eventType==TrackBarEvents.Scroll)
        {
            // cast control object
            TrackBar trackBar= (TrackBar) controlInstance;

            // Create event handlers
            EventHandler updateHandler = new EventHandler(OnScroll);

            // Unsubscribe to events
            trackBar.Scroll -= updateHandler;

            // Subscribe to events
            trackBar.Scroll += updateHandler;
            return;
        }

        base.LinkEventHandlerForControlEventPair(controlInstance,eventType);
        }

        protected override void UnlinkEventHandlerForControlEventPair (object controlInstance, 
                                                                AbstractEvents eventType)
        {
        // assert arguments
        Check.Require.IsTrue (controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
        Check.Require.IsTrue (controlInstance is TrackBar);

        // A new EventHandler over the same method and instance equals the one added when linking,
        // so it removes that subscription; if none is attached, the removal has no effect.
        if (eventType==TrackBarEvents.Scroll)
        {
            // cast control object
            TrackBar trackBar= (TrackBar) controlInstance;

            // Create event handlers
            EventHandler updateHandler = new EventHandler(OnScroll);

            // Unsubscribe to events
            trackBar.Scroll -= updateHandler;
            return;
        }

        base.UnlinkEventHandlerForControlEventPair(controlInstance,eventType);
        }    
        
        /// <summary>
        /// Being virtual, this can be overridden by a derived executor; the TrackBar itself is
        /// passed on as the control, with Scroll as the event type.
        /// </summary>
        protected virtual void OnScroll (object sender, EventArgs e)
        {
            Check.Require.IsTrue (sender is TrackBar);
            
            // execute action
            AttemptCommandExecution(sender, e, TrackBarEvents.Scroll);
        }  

    }
}
