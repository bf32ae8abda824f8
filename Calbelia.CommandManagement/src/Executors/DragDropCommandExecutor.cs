using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// Forward drag&drop events to registered AbstractCommand
    /// </summary>
    public class DragDropCommandExecutor : AbstractCommandExecutor
    {
        #region Overridden implementation of AbstractCommandExecutor
        /// <summary>
        /// Helper function used to link the proxy handler to control. This function is called automatically by 
        /// AbstractCommandExecutor::RegisterCommand
        /// for each pair (controlInstance, eventType).
        /// </summary>
        /// <param name="controlInstance">Windows Form control registered with this executor</param>
        /// <param name="eventType">Form event associated with controlInstance</param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            // Both preconditions must hold before the cast below; the instance must be a DragDrop
            // wrapper, not the raw control.
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof (ArgumentNullException));
            Check.Require.IsTrue(controlInstance is DragDrop);

            DragDrop ddControl = controlInstance as DragDrop;

            // A Drop registration wires four events on the wrapped control. Enter and Over choose
            // the candidate that Leave and DragDrop later use.
            if (eventType == DragDropEvents.Drop)
            {
                DragEventHandler dragEnterHandler = OnDragEnter;
                // Removing before adding keeps exactly one subscription when the same pair is
                // registered twice. Removing a delegate that was never added does nothing.
                ddControl.AssociatedControl.DragEnter -= dragEnterHandler;
                ddControl.AssociatedControl.DragEnter += dragEnterHandler;

                DragEventHandler dragOverHandler = OnDragOver;
                ddControl.AssociatedControl.DragOver -= dragOverHandler;
                ddControl.AssociatedControl.DragOver += dragOverHandler;

                EventHandler dragLeaveHandler = OnDragLeave;
                ddControl.AssociatedControl.DragLeave -= dragLeaveHandler;
                ddControl.AssociatedControl.DragLeave += dragLeaveHandler;

                DragEventHandler dragDropHandler = OnDragDrop;
                ddControl.AssociatedControl.DragDrop -= dragDropHandler;
                ddControl.AssociatedControl.DragDrop += dragDropHandler;
            }
            else if (eventType == DragDropEvents.Drag)
            {
                // A Drag registration uses the mouse instead. Down records the start point, and
                // Move fires the command once the pointer has gone past the hysteresis distance.
                MouseEventHandler downHandler = OnMouseDown;
                ddControl.AssociatedControl.MouseDown -= downHandler;
                ddControl.AssociatedControl.MouseDown += downHandler;

                MouseEventHandler moveHandler = OnMouseMove;
                ddControl.AssociatedControl.MouseMove -= moveHandler;
                ddControl.AssociatedControl.MouseMove += moveHandler;
            }
            else
            {
                // Any other event type fails the precondition.
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Helper function used to link the proxy handler to control. This function is called automatically by 
        /// AbstractCommandExecutor::UnregisterCommand method,
        /// for each pair (controlInstance, eventType).
        /// </summary>
        /// <param name="controlInstance">Windows Form control registered with this executor</param>
        /// <param name="eventType">Form event associated with controlInstance</param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof (ArgumentNullException));
            Check.Require.IsTrue(controlInstance is DragDrop);

            DragDrop ddControl = controlInstance as DragDrop;

            // Unlinking only removes handlers, so it does nothing if the pair was never linked.
            if (eventType == DragDropEvents.Drop)
            {
                DragEventHandler dragEnterHandler = OnDragEnter;
                ddControl.AssociatedControl.DragEnter -= dragEnterHandler;

                DragEventHandler dragOverHandler = OnDragOver;
                ddControl.AssociatedControl.DragOver -= dragOverHandler;

                EventHandler dragLeaveHandler = OnDragLeave;
                ddControl.AssociatedControl.DragLeave -= dragLeaveHandler;

                DragEventHandler dragDropHandler = OnDragDrop;
                ddControl.AssociatedControl.DragDrop -= dragDropHandler;
            }
            else if (eventType == DragDropEvents.Drag)
            {
                MouseEventHandler downHandler = OnMouseDown;
                ddControl.AssociatedControl.MouseDown -= downHandler;

                MouseEventHandler moveHandler = OnMouseMove;
                ddControl.AssociatedControl.MouseMove -= moveHandler;
            }
            else
            {
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof (ArgumentException));
            }
        }

        /// <summary>
        /// Update the visibility of the class instance/Windows form control associated to this executor.
        /// </summary>
        /// <param name="controlInstance">Class instance/Windows form control to update</param>
        /// <param name="visible">Visibility state to apply</param>
        /// <remarks>Has no effect on this DragDrop control.</remarks>
        public sealed override void SetVisible(object controlInstance, bool visible)
        {
            // Visibility is left unchanged; only the type is checked.
            Check.Require.IsTrue(controlInstance is DragDrop);
        }
		
        /// <summary>
        /// Update the availability (Enable/Disable) state of the class instance/Windows form control associated to this executor.
        /// </summary>
        /// <param name="controlInstance">class instance/Windows form control to update</param>
        /// <param name="enable">Enable state to apply</param>
        public sealed override void Enable(object controlInstance, bool enable)
        {
            // Enable drives AllowDrop, the same property as AllowDrop below. Disabling therefore
            // makes the control refuse drops.
            Check.Require.IsTrue(controlInstance is DragDrop);
            ((DragDrop)controlInstance).AssociatedControl.AllowDrop = enable;
        }

        /// <summary>
        /// Update the mark state of the class instance/Windows form control associated to this executor.
        /// </summary>
        /// <param name="controlInstance">Class instance/Windows form control to update</param>
        /// <param name="mark">Enable state to apply</param>
        /// <remarks>Has no effect on this drag&drop control.</remarks>
        public sealed override void Mark(object controlInstance, bool mark)
        {
            // Mark has no effect here; only the type is checked.
            Check.Require.IsTrue(controlInstance is DragDrop);
        }

        /// <summary>
        /// Indicates if the client/server is allowed to drop data into the controlInstance
        /// </summary>
        /// <param name="controlInstance">control to update</param>
        /// <param name="allowDrop">the new allow drop state of the controlInstance</param>
        public sealed override void AllowDrop(object controlInstance, bool allowDrop)
        {
            Check.Require.IsTrue(controlInstance is DragDrop);
            ((DragDrop)controlInstance).AssociatedControl.AllowDrop = allowDrop;
        }

        #endregion

        protected virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. Other buttons leave the stored start point
            // unchanged.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Screen coordinates from Control.MousePosition are stored, not e.Location.
            // MouseMoveMoreThan compares in the same screen frame.
            m_mousePositionAtMouseDown = Control.MousePosition;
        }

        protected virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

           
            // Check the hysteresis distance before trigering command execution
            if (!MouseMoveMoreThan(Manager.DragHysteresis))
            {
                return; // ignore current event
            }

            // This fires on every left-button move past the threshold, not once per drag. It
            // passes a new DragDrop wrapper around the sender.
            AttemptCommandExecution(new DragDrop((Control)sender),e,DragDropEvents.Drag);
        }

        /// <summary>
        /// Uses the sum of X and Y distance, inclusive. Start (100,100) and now (103,104) give
        /// 3+4=7, so a delta of 5 returns true and 8 returns false.
        /// </summary>
        protected bool MouseMoveMoreThan(int delta)
        {
            int deltaX = System.Math.Abs(Control.MousePosition.X - m_mousePositionAtMouseDown.X);
            int deltaY = System.Math.Abs(Control.MousePosition.Y - m_mousePositionAtMouseDown.Y);
            return ((deltaX + deltaY) >= delta);
        }
        
        protected void OnDragEnter(object sender, DragEventArgs e)
        {
            // forward to the command associated. (returns false to the handle that is called during the event raising)
            DragDropEffects effect = DragDropEffects.None;
            // Pairs are looked up under the Drop event, because Enter and Over are only wired by a
            // Drop registration.
            CommandContextPair[] list = GetCommandContextPairsForControlEventPair(new DragDrop((Control)sender),
                                                                                  DragDropEvents.Drop);
            // At least one (command, context) pair must be registered for this control.
            Check.Require.IsTrue(list.Length > 0, "No (command,context) associated to: " + sender.ToString());

            // as notification and associated query to the current status over current item
            // are realized at the same time, (DragEnter followed by DragOver), and both third
            // party API for notification and query uses a throw to go back to original
            // items, there will never be an assignment of an effect here
            // as throw are realized at each end of call to command.
            for (int cpt = 0; cpt < list.Length && effect==DragDropEffects.None; ++cpt)
            {
                ICommandInvocationContext ctxt = list[cpt].Context;
                
                // The first context that returns an effect other than None wins, and the loop
                // stops there. If every context returns None, e.Effect ends as None and the
                // candidate is not changed.
                effect = ctxt.DragEnter(sender, e);
                if (effect != DragDropEffects.None)
                {
                    // This pair is the one OnDragLeave and OnDragDrop use until a DragOver
                    // chooses another.
                    m_candidateCommand = list[cpt].Command;
                    m_candidateContext = list[cpt].Context;
                }
                e.Effect = effect;
            }
            // here effect is either the one returned by the last command (and command man was not able to find a command that could handle the event)
            // or empty (because command manager went over the last command, and was able to find one that was interested by the event)
            // so at this stage, effect gives the last effect avaiblable and valid for this command.
        }

        protected void OnDragOver(object sender, DragEventArgs e)
        {
            // forward to the command associated. (returns false to the handle that is called during the event raising)
            DragDropEffects effect = DragDropEffects.None;
            CommandContextPair[] list = GetCommandContextPairsForControlEventPair(new DragDrop((Control)sender),
                                                                                  DragDropEvents.Drop);
            Check.Require.IsTrue(list.Length > 0, "No (command,context) associated to: " + sender.ToString());

            // as notification and associated query to the current status over current item
            // are realized at the same time, (DragEnter followed by DragOver), and both third
            // party API for notification and query uses a throw to go back to original
            // items, there will never be an assignment of an effect here
            // as throw are realized at each end of call to command.
            for (int cpt = 0; cpt < list.Length && effect==DragDropEffects.None; ++cpt)
            {
                ICommandInvocationContext ctxt = list[cpt].Context;
                // Same first-wins rule as DragEnter, applied again on each DragOver.
                effect = ctxt.DragOver(sender, e);
                if (effect!=DragDropEffects.None)
                {
                    // The pair chosen here runs on drop, with its context's arguments, and its
                    // context receives DragLeave.
                    m_candidateCommand = list[cpt].Command;
                    m_candidateContext = list[cpt].Context;
                }
                e.Effect = effect ;
            }
            // here effect is either the one returned by the last command (and command man was not able to find a command that could handle the event)
            // or empty (because command manager went over the last command, and was able to find one that was interested by the event)
            // so at this stage, effect gives the last effect avaiblable and valid for this command.
        }

        protected void OnDragLeave(object sender, EventArgs e)
        {
            // forward to the command associated.   
            Check.Require.IsTrue(m_candidateCommand != null, "No command associated to drop event");
            // Leave goes only to the context chosen by the latest accepting DragEnter or
            // DragOver, not to every registered context.
            m_candidateContext.DragLeave( sender, e );
        }

        protected void OnDragDrop(object sender, DragEventArgs e)
        {
            // forward to the command associated.   
            Check.Require.IsTrue(m_candidateCommand != null, "No command associated to drop event");
            // SetUp must run before ExecuteCommand so the command runs with the arguments of the
            // context that accepted the drag.
            m_candidateCommand.SetUp(m_candidateContext.CommandArgs);
            m_candidateCommand.ExecuteCommand(sender, e);
        }
        
        /// <summary>
        /// The candidates are never reset after a drop or leave, so they carry over to the next
        /// drag on this executor.
        /// </summary>
        private AbstractCommand m_candidateCommand = null;
        private ICommandInvocationContext m_candidateContext  = null;
        /// <summary>
        /// Static, so one start point is shared by every executor instance.
        /// </summary>
        private static Point m_mousePositionAtMouseDown;
    }
}
