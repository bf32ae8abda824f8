/*
 * Connects toolbar buttons to the command framework. Link and Unlink attach OnClick to the parent
 * ToolBar's ButtonClick event, because a ToolBarButton raises no click of its own. OnClick then
 * hands the clicked button to AttemptCommandExecution from the base executor. The remaining
 * overrides take the control as object, require a ToolBarButton, and copy one state value onto it,
 * or, for AllowDrop, onto its parent toolbar. Only the Click event type is handled, and any other
 * fails the precondition.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
    public class ToolBarButtonCommandExecutor : AbstractCommandExecutor
    {
        /// <summary>
        /// The subscription sits on the whole toolbar, so a single handler per executor and toolbar
        /// serves every button on it, and the event's Button property tells them apart.
        /// </summary>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance,
                                                                   AbstractEvents eventType)
        {
            // assert arguments
            Check.Require.IsTrue (controlInstance!=null, 
                                            "controlInstance", 
                                            typeof(ArgumentNullException));
            Check.Require.IsTrue (controlInstance is ToolBarButton);
            
            if (eventType==ToolBarButtonEvents.Click)
            {
                // cast control instance
                ToolBarButton toolBarbutton=(ToolBarButton) controlInstance;
                
                // Delegates built from the same instance and method compare equal, so removing
                // this new one drops any earlier identical subscription; without that removal,
                // linking twice would attempt the command twice per click.
                ToolBarButtonClickEventHandler handler=new ToolBarButtonClickEventHandler (OnClick);
            
                // force unlinking, to ensure one subscribe only
                toolBarbutton.Parent.ButtonClick -= handler;
            
                // subscribe event
                toolBarbutton.Parent.ButtonClick += handler;
                
                return;
            }
            
            // Reached only for event types other than Click; the always-false check reports the
            // unsupported type, passing ArgumentException as the exception type.
            Check.Require.IsTrue (false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
        }
        
        /// <summary>
        /// Removing a freshly created handler works because delegate equality is by target and
        /// method, so it matches the one added when linking; removing when none is attached does
        /// nothing.
        /// </summary>
        protected override void UnlinkEventHandlerForControlEventPair (object controlInstance,
                                                                       AbstractEvents eventType)
        {
            // assert arguments
            Check.Require.IsTrue (controlInstance!=null, 
                                            "controlInstance", 
                                            typeof(ArgumentNullException));
            Check.Require.IsTrue (controlInstance is ToolBarButton);
            
            if (eventType==ToolBarButtonEvents.Click)
            {
                // cast control instance
                ToolBarButton toolBarbutton=(ToolBarButton) controlInstance;
            
                // unsubscribe event
                toolBarbutton.Parent.ButtonClick -= new ToolBarButtonClickEventHandler (OnClick);
                
                return;
            }
            
            Check.Require.IsTrue (false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
        }
        
        public override void SetVisible(object controlInstance, bool visible)
        {
            Check.Require.IsTrue (controlInstance is ToolBarButton);                
            
            // cast control instance
            ToolBarButton button = (ToolBarButton) controlInstance;
            button.Visible = visible;
        }
        
        public override void Enable(object controlInstance, bool enable)
        {
            Check.Require.IsTrue (controlInstance is ToolBarButton);                
            
            // cast control instance
            ToolBarButton button = (ToolBarButton) controlInstance;
            button.Enabled = enable;
        }
        
        public override void Mark(object controlInstance, bool mark)
        {
            Check.Require.IsTrue (controlInstance is ToolBarButton);
            
            // cast control instance
            ToolBarButton button = (ToolBarButton) controlInstance;
            // Pushed draws the button as pressed, which is how a marked state shows on a toolbar
            // button.
            button.Pushed = mark;
        }
        
        public override void AllowDrop (object controlInstance, bool allowDrop)
        {
            try
            {
                // cast control instance
                ToolBarButton button = (ToolBarButton) controlInstance;
                // AllowDrop belongs to the parent ToolBar, so this changes drop behaviour for
                // every button on that toolbar, not just this one.
                button.Parent.AllowDrop = allowDrop;
            }
            catch (Exception ex)
            {
                    string exception=ex.Message;
            }
            
        }
        
        public override void SetToolTip (object controlInstance, String toolTip)
        {
            Check.Require.IsTrue (controlInstance is ToolBarButton);
            
            // cast control instance
            ToolBarButton button = (ToolBarButton) controlInstance;
            button.ToolTipText = toolTip;
        }
        
        public override void SetText (object controlInstance, String text)
        {
            Check.Require.IsTrue (controlInstance is ToolBarButton);
            
            // cast control instance
            ToolBarButton button = (ToolBarButton) controlInstance;
            // On a toolbar with Flat appearance the text is left unchanged and the call returns
            // early.
            if (button.Parent.Appearance == ToolBarAppearance.Flat)
                return;
            button.Text = text;
        }
        
        public override void SetImageIndex (object controlInstance, int imageIndex)
        {
            Check.Require.IsTrue (controlInstance is ToolBarButton);
            
            // cast control instance
            ToolBarButton button = (ToolBarButton) controlInstance;
            // The index refers to an image in the parent toolbar's ImageList.
            button.ImageIndex = imageIndex;    
        }
        
        protected void OnClick (object sender, ToolBarButtonClickEventArgs e)
        {
            Check.Require.IsTrue (sender is ToolBar);
            
            // e.Button, not the sender toolbar, is passed as the control, so execution is
            // attempted for the specific button that was clicked.
            AttemptCommandExecution (e.Button, e, ToolBarButtonEvents.Click);
        }
    }    
}
