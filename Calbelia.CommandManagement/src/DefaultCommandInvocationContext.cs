/*
 * Base invocation context that ties a control, or null, to an event kind and answers how the
 * command should look and react for it. Visibility and marking come from fixed constants, while
 * Enabled and AllowDrop pass through whether the command can run. Drag feedback offers every
 * effect plus Link. Text, tooltip, image, color and argument properties return null, -1 or
 * Color.Empty unless a subclass overrides them. Subclasses override Activated to choose which
 * events fire the command.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	public class DefaultCommandInvocationContext : ICommandInvocationContext
	{
		#region Constants

		public const bool ActivatedDefault	= true;
		public const bool VisibleDefault	= true;
		public const bool EnabledDefault	= true;
		public const bool MarkedDefault		= false;
		public const bool AllowDropDefault	= true;

		#endregion

		#region Data members	
	
		/// <summary>
		/// Holds either a plain control or, for drag-and-drop events, the DragDrop wrapper that
		/// InvocationContextList puts in its place.
		/// </summary>
		private Object							m_control	= null;
		private Calbelia.CommandManagement.Events.AbstractEvents	m_eventType	= null;

		#endregion

		#region Constructors/destructors
	
		// To allow derived types to invokke the default construct without initiliazing member variables.
		protected DefaultCommandInvocationContext()
		{}
	
		/// <summary>
		/// Builds a context with no control, so ControlInstance stays null until it is set.
		/// </summary>
		public DefaultCommandInvocationContext(Calbelia.CommandManagement.Events.AbstractEvents eventType)
			: this(null, eventType)
		{}
	
		public DefaultCommandInvocationContext(Object control, Calbelia.CommandManagement.Events.AbstractEvents eventType)
		{			
			m_control = control;
			m_eventType = eventType;
		}
	
		#endregion	
	
		#region Properties

		public Object ControlInstance
		{
			get
			{
				return m_control;
			}
			// Settable so that InvocationContextList can swap a raw Control for its DragDrop
			// wrapper after the context is built.
			set
			{
				m_control = value;	
			}
		}
		
		public Calbelia.CommandManagement.Events.AbstractEvents EventType
		{
			get
			{
				return m_eventType;
			}
		}
	
		#endregion	
	
		#region Invocation methods
	
		public virtual bool Visible(bool commandRunnable)
		{
			return VisibleDefault;
		}
	
		/// <summary>
		/// Mirrors commandRunnable, so a command that cannot run is shown disabled; AllowDrop
		/// follows the same rule and refuses drops.
		/// </summary>
		public virtual bool Enabled(bool commandRunnable)
		{
			return commandRunnable;
		}
	
		public virtual bool Marked(bool commandRunnable)
		{
			return MarkedDefault;
		}

		public virtual bool AllowDrop(bool commandRunnable)
		{
			return commandRunnable;
		}

		public virtual DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			// DragDropEffects.All covers Copy, Move and Scroll but not Link, so Link is added to
			// accept link drags as well.
			return DragDropEffects.All | DragDropEffects.Link;
		}

		public virtual DragDropEffects DragOver(object sender, DragEventArgs e)
		{
			return DragDropEffects.All | DragDropEffects.Link;
		}

		public virtual void DragLeave(object sender, EventArgs e)
		{
			return;
		}

		/// <summary>
		/// With the base Enabled, every event activates the command because Enabled(true) returns
		/// true; the key and mouse subclasses narrow this.
		/// </summary>
		public virtual bool Activated(object sender, EventArgs args)
		{
			return Enabled(true);
		}

		#endregion

		#region Properties managed per context

		public virtual object CommandArgs
		{
			get
			{
				return null;
			}
		}
	
		public virtual object ToolTipTarget
		{
			get
			{
				return null;
			}
		}

		public virtual string ToolTip
		{
			get
			{
				return null;
			}
		}

		public virtual string Text
		{
			get
			{
				return null;
			}
		}

		public virtual string DefaultText
		{
			get
			{
				return null;
			}
		}

		public virtual int ImageIndex
		{
			get
			{
				return -1;
			}
		}

		public virtual int DefaultImageIndex
		{
			get
			{
				return -1;
			}
		}

		public virtual Color Color
		{
			get
			{
				return Color.Empty;
			}
		}

		public virtual Color DefaultColor
		{
			get
			{
				return Color.Empty;
			}
		}

		#endregion
	}	
}
