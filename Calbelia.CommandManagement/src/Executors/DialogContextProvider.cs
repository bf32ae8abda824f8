namespace Calbelia.CommandManagement.Executors
{
	using System;
	using System.Windows.Forms;
	using drawing = System.Drawing;

	using Calbelia.CommandManagement.Events;
	using Calbelia.CommandManagement.Executors;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.Collections;

    /// <summary>
    /// Provides dialog control / command execution capability
    /// </summary>
    ///
	///	<!--	
	///	SUMMARY
	///	This is used to abstract away the link to the actual command executing system.
	///	The mediator system is left ignorant of the specific instances of commands.  
	///	It associates controls with events for which it listens, assigns relevant Command and ICommandInvocationContext pair to 
	///	be invoked when said events are triggered and does so upon a listened event fired, testing the Activated and Runnable conditions 
	///	on each command in its list in the order it was added.
	///	
	///	Responsibilities
	///	Associate Control/event pair with command and context pair
	///	Execute associated command upon control event
    ///	-->
	public abstract class AbstractCommandExecutor : IDisposable
	{
		#region Declarartions
			/// <summary>
			/// Maps each control/event key to every command/context pair registered for it. Lookups
			/// hand the pairs back in an object array, and that order decides which command runs,
			/// because the first pair that qualifies wins.
			/// </summary>
			MultipleHashtable m_commandContextPairsForControlEventPair = new MultipleHashtable();
			CommandManager m_manager;
			#endregion

		protected AbstractCommandExecutor()
			{
			}

		#region Dispose

		~AbstractCommandExecutor()
			{
			Dispose(false);
			}

		public void Dispose()
			{
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		protected virtual void Dispose(bool disposing)
			{
			}

		#endregion Dispose

		public CommandManager Manager
			{
			get
				{
				return m_manager;
				}
			set
				{
				m_manager = value;
				}
			}

		protected MultipleHashtable CommandContextPairsForControlEventPair
			{
			get{return m_commandContextPairsForControlEventPair;}
			}


		/// <summary>
		///   Link an event handler to a control for a specified event and associates a command and a context for execution. Upon
		///   event interception, the command will be executed if the context activates it.
		/// </summary>
		/// <param name="controlInstance">Instance of the control to link the handler to.</param>
		/// <param name="eventType">The event to link the handler to.</param>
		/// <param name="command">The ConcreteCommand to execute upon event interception.</param>
		/// <param name="context">The ICommandInvocationContext associated to the given command that is associated to the
		/// control. Execution only occurs for the first command whose context is activated and which is runnable.</param>
		public void AddCommandContextPairForControlEventPair(object controlInstance, 
																							CommandManagement.Events.AbstractEvents eventType , 
																			AbstractCommand command, 
																							ICommandInvocationContext context)
			{
			Check.Require.IsNotNull(controlInstance,"controlInstance");
			Check.Require.IsNotNull(command,"command");
			Check.Require.IsNotNull(context, "context");

			// Linking comes first, so an event type the executor cannot hook fails before anything
			// is stored. Link is called again for every pair added to the same control and event.
			// The concrete executors remove the handler before adding it, so it stays attached
			// only once.
			LinkEventHandlerForControlEventPair(controlInstance, eventType);

			//Update control/event/command structures
			RegisterCommandContextPairForControlEventPair(controlInstance, eventType, command, context);

			return;
			}

		/// <summary>
		/// Registers a command context pair for a given control and event.
		/// </summary>
		protected void RegisterCommandContextPairForControlEventPair(object controlInstance, 
																AbstractEvents eventType, 
																				AbstractCommand command, 
																				ICommandInvocationContext context)
			{
			// Keys are built again at lookup time from the same control and event, so Create must
			// yield a key that matches this registered one.
			ControlEventPair controlEventPair 
				= ControlEventPair.Create(controlInstance,eventType);
			CommandContextPair commandContextPair 
				= new CommandContextPair(command, context);

			CommandContextPairsForControlEventPair.Add(controlEventPair,commandContextPair);
			}

		/// <summary>
		///   Look up specified control and event pair. If the pair is found or if the control is a
		///   ToolBarButton(permissible exception) it iterates through the list of commands associated to the pair until it finds
		///   at least one that returns TRUE from its ICommandInvocationContext.Activated. It then checks if the event sender is a
		///   DragDrop, in which case it sets the command sender to the DragDrop's associated control. Once this is done, it
		///   fires the first Command in the list that returned TRUE.
		/// </summary>
		/// <param name="sender">Object that fired the intercepted event.</param>
		/// <param name="e">EventArgs EventArgs associated to the intercepted event.</param>
		/// <param name="eventValue">Type of intercepted event.</param>
		protected void AttemptCommandExecution(object sender,
																			EventArgs e, 
																			AbstractEvents eventValue)
			{
			CommandContextPair[] commandContextPairs = GetCommandContextPairsForControlEventPair(sender,eventValue);

			AttemptCommandExecution(commandContextPairs,sender,e);
			}

		/// <summary>
		///   Look up specified control and event pair. If the pair is found or if the control is a
		///   ToolBarButton(permissible exception) it iterates through the list of commands associated to the pair until it finds
		///   at least one that returns TRUE from its ICommandInvocationContext.Activated. It then checks if the event sender is a
		///   DragDrop, in which case it sets the command sender to the DragDrop's associated control. Once this is done, it
		///   fires the first Command in the list that returned TRUE.
		/// </summary>
		/// <param name="key">ControlEventPair used as a key into the list of commands to attempt to execute</param>
		/// <param name="sender">Object that fired the intercepted event.</param>
		/// <param name="e">EventArgs EventArgs associated to the intercepted event.</param>
		protected void AttemptCommandExecution(ControlEventPair key, 
																			object sender,
																			EventArgs e)
			{
			CommandContextPair[] commandContextPairs = GetCommandContextPairsForControlEventPair(key);

			AttemptCommandExecution(commandContextPairs,sender,e);
			}


		private void AttemptCommandExecution(CommandContextPair[] commandContextPairs, 
																			object sender,
																			EventArgs e)
			{
				
			// An unregistered ToolBarButton gets an empty array and passes, and the loop then runs
			// nothing. Any other sender must have at least one pair.
			Check.Require.IsTrue((commandContextPairs.Length > 0 || sender is ToolBarButton),"No (command,context) associated to: " + sender.ToString());
			bool commandExecuted = false;
			// Stops after the first executed command, so later pairs are never asked. When no pair
			// qualifies, the event is dropped without error.
			for (int i = 0;
				i < commandContextPairs.Length && !commandExecuted;
				i++)
				{
				// Activated is evaluated before Runnable, so a context is consulted even when its
				// command cannot run. It sees the original sender, including a DragDrop.
				if (commandContextPairs[i].Context.Activated(sender,e)
					&&
					commandContextPairs[i].Command.Runnable)
					{
					// Arguments from the context are handed to the command before it executes.
					commandContextPairs[i].Command.SetUp(commandContextPairs[i].Context.CommandArgs);

					// The command receives the control a DragDrop belongs to, not the DragDrop
					// itself.
					object associatedControl = 
						sender is DragDrop 
						? ((DragDrop) sender).AssociatedControl 
						: sender;

					commandContextPairs[i].Command.ExecuteCommand(associatedControl, e);
					commandExecuted = true;
					}
				}
			}


		/// <summary>
		///  Clears the status bar panels used as tooltip targets, then shows the tooltip of the first command context pair
		///  whose context is activated, whose command is runnable and whose tooltip target is a status bar panel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventValue"></param>
		/// <param name="e"></param>
		protected void SetMenuItemToolTip(object sender, AbstractEvents eventValue, EventArgs e)
		{
			CommandContextPair[] commandContextPairs = 
				GetCommandContextPairsForControlEventPair(sender,eventValue);

			// There is no ToolBarButton exception here, so a sender without registered pairs fails
			// this precondition.
			Check.Require.IsTrue((commandContextPairs.Length > 0),"No (command,context) associated to: " + sender.ToString());

			//first clear
			for (int i = 0; i < commandContextPairs.Length; i++)
				{
				// Every status bar panel used by any pair is blanked first, so a stale hint never
				// survives when no pair qualifies below.
				if (commandContextPairs[i].Context.ToolTipTarget is StatusBarPanel)
					{
					((StatusBarPanel) commandContextPairs[i].Context.ToolTipTarget).Text = String.Empty;
					}
				}

			// Only the first pair that is activated, runnable and aimed at a StatusBarPanel writes
			// its text. Targets of any other type are skipped.
			bool toolTipSet = false;
			for (int i = 0;
				i < commandContextPairs.Length && !toolTipSet;
				i++)
				{
				CommandContextPair pair = commandContextPairs[i];

				if (pair.Context.Activated(sender,e)
					&&
					pair.Command.Runnable
					&&
					pair.Context.ToolTipTarget is StatusBarPanel)
					{
					// The context text wins over the command text. An empty string from the
					// context still counts and blocks the fallback.
					String toolTip = pair.Context.ToolTip;
					if (toolTip == null)
						toolTip = pair.Command.ToolTip;

					if (toolTip != null)
						{
						((StatusBarPanel) pair.Context.ToolTipTarget).Text = toolTip;
						}
					
					// This is set even when both texts were null, so the search ends with that
					// panel left blank.
					toolTipSet = true;
					}
				}
		}



		/// <summary>
		/// Returns an array of command context pairs for a given control event pair.
		/// </summary>
		protected CommandContextPair[] GetCommandContextPairsForControlEventPair(object controlInstance,
																														AbstractEvents eventType)
			{
			ControlEventPair key = ControlEventPair.Create(controlInstance,eventType);

			return GetCommandContextPairsForControlEventPair(key);
			}

		/// <summary>
		///   Return the command/context pairs registered for a control/event pair.
		/// </summary>
		protected CommandContextPair[] GetCommandContextPairsForControlEventPair(ControlEventPair key)
			{
			bool commandContextsPairFound = 
				m_commandContextPairsForControlEventPair.Contains(key);

			// Only a ToolBarButton may be absent from the table, and it yields an empty array
			// instead of failing.
			Check.Require.IsTrue(commandContextsPairFound || key.Control is ToolBarButton,
			                     "No command is associated to control:" + key.Control.ToString() +
			                     " for event:" + key.EventType.ToString());

			if (!commandContextsPairFound)
			{
				CommandContextPair[] noCommandContextPairs = new CommandContextPair[0];
				return noCommandContextPairs;
			}
			else
				{
				// Values are stored as object arrays, and each element is cast to
				// CommandContextPair, so anything else stored under the key throws. Callers get a
				// new array, not the stored one.
				CommandContextPair[] commandContextPairs 
					= new CommandContextPair[((object[]) m_commandContextPairsForControlEventPair[key]).Length];

				int ndx = 0;
				foreach (CommandContextPair pair
					in (object[]) m_commandContextPairsForControlEventPair[key])
					{
					commandContextPairs[ndx] = pair;
					++ndx;
					}

				return commandContextPairs;
				}
			}

		#region CommandExecutor management API

		/// <summary>
		/// By default the request is ignored, so an executor honours only the display operations
		/// its control type overrides. For example, Mark does nothing on ControlCommandExecutor.
		/// </summary>
		public virtual void SetVisible(object controlInstance, bool visible)
		{
			;
		}

		public virtual void Enable(object controlInstance, bool enable)
		{
			;
		}

		public virtual void Mark(object controlInstance, bool mark)
		{
			;
		}
			
		public virtual void AllowDrop(object controlInstance, bool allowDrop)
		{
			;
		}
		

		public virtual void SetToolTip(object controlInstance, string toolTip)
		{
			;
		}


		public virtual void SetText(object controlInstance, string text)
		{
			;
		}

		public virtual void SetImageIndex(object controlInstance, int imageIndex)
		{
			;
		}

		public virtual void SetColor(object controlInstance, drawing.Color color)
		{
			;
		}

		#endregion CommandExecutor management API

		/// <summary>
		/// Called once per registered pair, possibly many times for the same control and event, so
		/// implementations must not attach a handler twice.
		/// </summary>
		protected abstract void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType);
		protected abstract void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType);


		/// <summary>
		/// Removes any knowledge of the usage of this control. This includes all links to commands and tooltips.
		/// </summary>
		/// <param name="controlInstance"></param>
		public void RemoveControl(object controlInstance)
		{
			//1 clear the control of its current display properties
			Enable(controlInstance, false);
			// The control is disabled and its tooltip blanked before its links are dropped.
			SetToolTip(controlInstance, string.Empty);

			// Keys are copied out first because entries are removed inside the loop, which would
			// otherwise change the collection being enumerated.
			Array controlEventPairs = 
				Array.CreateInstance(typeof(object),CommandContextPairsForControlEventPair.Keys.Count);
						
			CommandContextPairsForControlEventPair.Keys.CopyTo(controlEventPairs,0);
			foreach (ControlEventPair pair in controlEventPairs)
			{
			// This is a reference comparison: only the very instance passed in matches, not an
			// equal object.
			if (pair.Control == controlInstance)
				{
				// Each event is unhooked from the control before its entry is removed, dropping
				// all commands for that control/event at once.
				UnlinkEventHandlerForControlEventPair(pair.Control,pair.EventType);
				
				CommandContextPairsForControlEventPair.Remove(pair);
				}
			}
			
		}

	}

    /// <summary>
    /// Command executor for generic controls.
    /// </summary>
    public class ControlCommandExecutor : AbstractCommandExecutor
        {
        protected override void LinkEventHandlerForControlEventPair(object controlInstance,
            AbstractEvents eventType)
            {
            Check.Require.IsNotNull(controlInstance, "controlInstance");
            // Only Control instances can be hooked here; subclasses narrow this further.
            Check.Require.IsTrue(controlInstance is Control);

            Control control = controlInstance as Control;
				
            if (eventType == ControlEvents.Click)
                {
                // Delegates built from the same method and target compare equal, so removing first
                // keeps exactly one subscription however often this runs. The same pattern repeats
                // for each event below.
                EventHandler handler = new EventHandler(OnClick);

                control.Click -= handler;
                control.Click += handler;
                }
            else if (eventType == ControlEvents.DoubleClick)
            {
                EventHandler handler = new EventHandler(OnDoubleClick);

                control.DoubleClick -= handler;
                control.DoubleClick += handler;
            }
            else if (eventType == ControlEvents.KeyDown)
                {
                KeyEventHandler handler = new KeyEventHandler(OnKeyDown);

                control.KeyDown -= handler;
                control.KeyDown += handler;
                }
            else if (eventType == ControlEvents.KeyPress)
                {
                KeyPressEventHandler handler = new KeyPressEventHandler(OnKeyPress);

                control.KeyPress -= handler;
                control.KeyPress += handler;
                }
            else if (eventType == ControlEvents.KeyUp)
                {
                KeyEventHandler handler = new KeyEventHandler(OnKeyUp);

                control.KeyUp -= handler;
                control.KeyUp += handler;
                }
            else if (eventType == ControlEvents.Leave)
                {
                EventHandler handler = new EventHandler(OnLeave);

                control.Leave -= handler;
                control.Leave += handler;
                }
            else if (eventType == ControlEvents.Paint)
                {
                PaintEventHandler handler = new PaintEventHandler(OnPaint);

                control.Paint -= handler;
                control.Paint += handler;
                }
            else if (eventType == ControlEvents.MouseDown)
                {
                MouseEventHandler handler = new MouseEventHandler(OnMouseDown);

                control.MouseDown -= handler;
                control.MouseDown += handler;
                }
            else if (eventType == ControlEvents.MouseMove)
                {
                MouseEventHandler handler = new MouseEventHandler(OnMouseMove);

                control.MouseMove -= handler;
                control.MouseMove += handler;
                }
            else if (eventType == ControlEvents.MouseUp)
                {
                MouseEventHandler handler = new MouseEventHandler(OnMouseUp);

                control.MouseUp -= handler;
                control.MouseUp += handler;
                }
            else if (eventType == ControlEvents.MouseWheel)
                {
                MouseEventHandler handler = new MouseEventHandler(OnMouseWheel);

                control.MouseWheel -= handler;
                control.MouseWheel += handler;
                }
            else if (eventType == ControlEvents.Resize)
                {
                EventHandler handler = new EventHandler(OnResize);

                control.Resize -= handler;
                control.Resize += handler;
                }
            else if (eventType == ControlEvents.SizeChanged)
                {
                EventHandler handler = new EventHandler(OnSizeChanged);

                control.SizeChanged -= handler;
                control.SizeChanged += handler;
                }
            else if (eventType == ControlEvents.TextChanged)
                {
                EventHandler handler = new EventHandler(OnTextChanged);

                control.TextChanged -= handler;
                control.TextChanged += handler;
                }
            else if (eventType == ControlEvents.VisibleChanged)
                {
                EventHandler handler = new EventHandler(OnVisibleChanged);

                control.VisibleChanged -= handler;
                control.VisibleChanged += handler;
                }
            else
                {
                // Event types with no branch fail the precondition, reported as ArgumentException.
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
                }
            }

        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance,
            AbstractEvents eventType)
            {
			Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is Control);
            Control control = controlInstance as Control;

            // Removing a handler that was never attached has no effect on the event, so unlinking
            // a pair that was never hooked changes nothing.
            if (eventType == ControlEvents.Click)
                {
                EventHandler handler = new EventHandler(OnClick);

                control.Click -= handler;
                }
            else if (eventType == ControlEvents.DoubleClick)
            {
                EventHandler handler = new EventHandler(OnDoubleClick);

                control.DoubleClick -= handler;
            }
            else if (eventType == ControlEvents.KeyDown)
                {
                KeyEventHandler handler = new KeyEventHandler(OnKeyDown);

                control.KeyDown -= handler;
                }
            else if (eventType == ControlEvents.KeyPress)
                {
                KeyPressEventHandler handler = new KeyPressEventHandler(OnKeyPress);

                control.KeyPress -= handler;
                }
            else if (eventType == ControlEvents.KeyUp)
                {
                KeyEventHandler handler = new KeyEventHandler(OnKeyUp);

                control.KeyUp -= handler;
                }
            else if (eventType == ControlEvents.Leave)
                {
                EventHandler handler = new EventHandler(OnLeave);

                control.Leave -= handler;
                }
            else if (eventType == ControlEvents.Paint)
                {
                PaintEventHandler handler = new PaintEventHandler(OnPaint);

                control.Paint -= handler;
                }
            else if (eventType == ControlEvents.MouseDown)
                {
                MouseEventHandler handler = new MouseEventHandler(OnMouseDown);

                control.MouseDown -= handler;
                }
            else if (eventType == ControlEvents.MouseMove)
                {
                MouseEventHandler handler = new MouseEventHandler(OnMouseMove);

                control.MouseMove -= handler;
                }
            else if (eventType == ControlEvents.MouseUp)
                {
                MouseEventHandler handler = new MouseEventHandler(OnMouseUp);

                control.MouseUp -= handler;
                }
            else if (eventType == ControlEvents.MouseWheel)
                {
                MouseEventHandler handler = new MouseEventHandler(OnMouseWheel);

                control.MouseWheel -= handler;
                }
            else if (eventType == ControlEvents.Resize)
                {
                EventHandler handler = new EventHandler(OnResize);

                control.Resize -= handler;
                }
            else if (eventType == ControlEvents.SizeChanged)
                {
                EventHandler handler = new EventHandler(OnSizeChanged);

                control.SizeChanged -= handler;
                }
            else if (eventType == ControlEvents.TextChanged)
                {
                EventHandler handler = new EventHandler(OnTextChanged);

                control.TextChanged -= handler;
                }
            else if (eventType == ControlEvents.VisibleChanged)
                {
                EventHandler handler = new EventHandler(OnVisibleChanged);

                control.VisibleChanged -= handler;
                }
            else
                {
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
                }
            }




		#region CommandExecutor management API

		public override void SetVisible(object controlInstance, bool visible)
		{
			Check.Require.IsTrue(controlInstance is Control);
			Control control = (Control) controlInstance;

			control.Visible = visible;
		}

		public override void Enable(object controlInstance, bool enable)
		{
			Check.Require.IsTrue(controlInstance is Control);
			Control control = (Control) controlInstance;

			control.Enabled = enable;			
		}

		public override void AllowDrop(object controlInstance, bool allowDrop)
		{
			Check.Require.IsTrue(controlInstance is Control);
			((Control) controlInstance).AllowDrop = allowDrop;
		}


		public override void SetText(object controlInstance, string text)
		{
			Check.Require.IsTrue(controlInstance is Control);
			Control control = (Control) controlInstance;

			control.Text = text;
		}

		#endregion CommandExecutor management API




		#region Event OnHandlers

		protected virtual void OnClick(object sender, EventArgs e)
			{
			Check.Require.IsTrue(sender is Control);
			// The event type passed must be the one used when linking, or the lookup finds no pair
			// and the precondition fails. The same holds for every handler below.
			AttemptCommandExecution(sender, e, ControlEvents.Click);
			}


        protected virtual void OnDoubleClick(object sender, EventArgs e)
        {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.DoubleClick);
        }

        protected void OnKeyDown(object sender, KeyEventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.KeyDown);
            }

        protected void OnKeyPress(object sender, KeyPressEventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.KeyPress);
            }

        protected void OnKeyUp(object sender, KeyEventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.KeyUp);
            }

        protected virtual void OnLeave(object sender, EventArgs e)
            {
            // Unlike the other handlers, no sender type is required here.
            AttemptCommandExecution(sender, e, ControlEvents.Leave);
            }

        protected virtual void OnMouseDown(object sender, MouseEventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.MouseDown);
            }

        protected virtual void OnMouseMove(object sender, MouseEventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.MouseMove);
            }

        protected virtual void OnMouseUp(object sender, MouseEventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.MouseUp);
            }

        protected virtual void OnMouseWheel(object sender, MouseEventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.MouseWheel);
            }

        protected virtual void OnPaint(object sender, PaintEventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.Paint);
            }

        protected virtual void OnResize(object sender, EventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.Resize);
            }

        protected virtual void OnSizeChanged(object sender, EventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.SizeChanged);
            }

        protected virtual void OnTextChanged(object sender, EventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.TextChanged);
            }

        protected virtual void OnVisibleChanged(object sender, EventArgs e)
            {
            Check.Require.IsTrue(sender is Control);
            AttemptCommandExecution(sender, e, ControlEvents.VisibleChanged);
            }
		
		#endregion Event OnHandlers
		}

    internal class ButtonCommandExecutor : ControlCommandExecutor
        {
				#region LinkEventHandlerForControlEventPair, UnlinkEventHandlerForControlEventPair

        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
            {
            Check.Require.IsTrue(controlInstance != null,"controlInstance", typeof(ArgumentNullException));
            // Buttons only; the base then links the event as for any Control.
            Check.Require.IsTrue(controlInstance is Button);

			base.LinkEventHandlerForControlEventPair(controlInstance, eventType);

			// SetToolTip uses this instance, so it works only after at least one Link call. The
			// first Link creates it and later Link calls reuse it.
			if (m_toolTip == null)
				m_toolTip = new ToolTip();
            }

        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
            {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is Button);
				
            base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }

				#region --- ButtonCommandExecutor ---

				#region CommandExecutor management API

		public override void SetColor(object controlInstance, drawing.Color color)
		{
			Check.Require.IsTrue(controlInstance is Button);
			Button control = (Button) controlInstance;

			control.BackColor = color;
		}

		public override void SetImageIndex(object controlInstance, int imageIndex)
		{
			Check.Require.IsTrue(controlInstance is Button);
			Button control = (Button) controlInstance;

			control.ImageIndex = imageIndex;
		}

		private ToolTip m_toolTip =null;
		public override void SetToolTip(object controlInstance, string toolTip)
		{
			Check.Require.IsTrue(controlInstance is Button);
			Button control = (Button) controlInstance;

			if (m_toolTip.GetToolTip(control) == toolTip)
				return;

			m_toolTip.SetToolTip(control, toolTip);
		}
				#endregion CommandExecutor management API
				#endregion ButtonCommandExecutor
				#endregion LinkEventHandlerForControlEventPair, UnlinkEventHandlerForControlEventPair

        }


    /// <summary>
    /// Command executor for check boxes.
    /// </summary>
    public class CheckBoxCommandExecutor : ControlCommandExecutor
        {
        /// <summary>
        /// Set while Mark or SetVisible changes the box, so changes made from the command side do
        /// not run a command again. Only OnCheckedChanged reads it, so visibility changes still
        /// reach OnVisibleChanged.
        /// </summary>
        private bool m_programmaticChange = false;

				#region LinkEventHandlerForControlEventPair, UnlinkEventHandlerForControlEventPair

		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Check.Require.IsTrue(controlInstance is CheckBox);

			// CheckedChanged is handled here. Every other event type goes to the Control handlers,
			// which reject the ones they do not know.
			if (eventType == CheckBoxEvents.CheckedChanged)
			{
				CheckBox checkBox = (CheckBox)controlInstance;
				EventHandler handler = new EventHandler(OnCheckedChanged);

				checkBox.CheckedChanged -= handler;
				checkBox.CheckedChanged += handler;
				return;
			}

			base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
		}

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Check.Require.IsTrue(controlInstance is CheckBox);

			if (eventType == CheckBoxEvents.CheckedChanged)
			{
				CheckBox checkBox = (CheckBox)controlInstance;
				EventHandler handler = new EventHandler(OnCheckedChanged);

				checkBox.CheckedChanged -= handler;
				return;
			}

			base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
		}

				#endregion LinkEventHandlerForControlEventPair, UnlinkEventHandlerForControlEventPair

				#region CommandExecutor management API
				public override void SetVisible(object controlInstance, bool visible)
				{
					Check.Require.IsTrue(controlInstance is CheckBox);
					CheckBox control = (CheckBox) controlInstance;

					//Suspend automatic handling of visibility change.
					m_programmaticChange = true;

					control.Visible = visible;

					//Resume automatic handling of visibility change.
					m_programmaticChange = false;
				}

		public override void Mark(object controlInstance, bool mark)
		{
			Check.Require.IsTrue(controlInstance is CheckBox);
			CheckBox control = (CheckBox) controlInstance;

			//Suspend automatic handling of checked change.
			m_programmaticChange = true;

			control.Checked = mark;

			//Resume automatic handling of checked change.
			m_programmaticChange = false;
		}

				#endregion CommandExecutor management API

				#region Event OnHandlers

		protected virtual void OnCheckedChanged(object sender, EventArgs e)
		{
			Check.Require.IsTrue(sender is CheckBox);

			// Check changes made by Mark stop here, so a command that updates the check state does
			// not trigger itself.
			if (m_programmaticChange)
			{
				return;
			}

			AttemptCommandExecution(sender, e, CheckBoxEvents.CheckedChanged);
		}
				#endregion Event OnHandlers
        }
    }
