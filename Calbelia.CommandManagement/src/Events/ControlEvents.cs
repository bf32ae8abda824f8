/*
 * Defines the fixed set of event keys that commands can be bound to, with one class per kind of
 * source: controls, buttons, check boxes, forms, link labels, list boxes, list views, scroll bars,
 * drag and drop, menu items, notify icons, programmatic calls and text options. Each class's
 * static constructor builds one instance per event name and stores it in the shared AbstractEvents
 * table under that name, and each static property reads it back, so every read of, say,
 * ControlEvents.Click returns the same object. Because equality and hashing use only the name,
 * these objects work as dictionary keys.
 */
namespace Calbelia.CommandManagement.Events
{
	/// <summary>
	/// Every name is prefixed with the declaring type's full name. For example, CLICK here is
	/// "Calbelia.CommandManagement.Events.ControlEvents.Click", so ControlEvents.Click and
	/// MenuItemEvents.Click are different keys.
	/// </summary>
	public class ControlEvents : AbstractEvents
	{
		/// <summary>
		/// Static field initializers run in textual order before the static constructor body, so
		/// all these names are set by the time they are used as table keys below.
		/// </summary>
		private static string CLICK = typeof(ControlEvents).FullName + ".Click";
		private static string DOUBLE_CLICK = typeof(ControlEvents).FullName + ".DoubleClick";
		private static string KEY_DOWN = typeof(ControlEvents).FullName + ".KeyDown";
		private static string KEY_PRESS = typeof(ControlEvents).FullName + ".KeyPress";
		private static string KEY_UP = typeof(ControlEvents).FullName + ".KeyUp";
		private static string LEAVE = typeof(ControlEvents).FullName + ".Leave";
		private static string MOUSE_DOWN = typeof(ControlEvents).FullName + ".MouseDown";
		private static string MOUSE_MOVE = typeof(ControlEvents).FullName + ".MouseMove";
		private static string MOUSE_UP = typeof(ControlEvents).FullName + ".MouseUp";
		private static string MOUSE_WHEEL = typeof(ControlEvents).FullName + ".MouseWheel";
		private static string PAINT = typeof(ControlEvents).FullName + ".Paint";
		private static string RESIZE = typeof(ControlEvents).FullName + ".Resize";
		private static string SIZE_CHANGED = typeof(ControlEvents).FullName + ".SizeChanged";
		private static string TEXT_CHANGED = typeof(ControlEvents).FullName + ".TextChanged";
		private static string VISIBLE_CHANGED = typeof(ControlEvents).FullName + ".VisibleChanged";

		/// <summary>
		/// Runs once, before the first use of any static member of ControlEvents, so a property
		/// such as Click always finds its entry. Hashtable.Add throws on a key already present, and
		/// the type-name prefix keeps keys from different classes apart.
		/// </summary>
		static ControlEvents()
		{
			// Each entry is stored under the same string the object is named with, so ToString on
			// a retrieved event gives back its table key.
			AbstractEvents.m_flyWeights.Add(CLICK, new ControlEvents(CLICK));
			AbstractEvents.m_flyWeights.Add(DOUBLE_CLICK, new ControlEvents(DOUBLE_CLICK));
			AbstractEvents.m_flyWeights.Add(KEY_DOWN, new ControlEvents(KEY_DOWN));
			AbstractEvents.m_flyWeights.Add(KEY_PRESS, new ControlEvents(KEY_PRESS));
			AbstractEvents.m_flyWeights.Add(KEY_UP, new ControlEvents(KEY_UP));
			AbstractEvents.m_flyWeights.Add(LEAVE, new ControlEvents(LEAVE));
			AbstractEvents.m_flyWeights.Add(MOUSE_DOWN, new ControlEvents(MOUSE_DOWN));
			AbstractEvents.m_flyWeights.Add(MOUSE_MOVE, new ControlEvents(MOUSE_MOVE));
			AbstractEvents.m_flyWeights.Add(MOUSE_UP, new ControlEvents(MOUSE_UP));
			AbstractEvents.m_flyWeights.Add(MOUSE_WHEEL, new ControlEvents(MOUSE_WHEEL));
			AbstractEvents.m_flyWeights.Add(PAINT, new ControlEvents(PAINT));
			AbstractEvents.m_flyWeights.Add(RESIZE, new ControlEvents(RESIZE));
			AbstractEvents.m_flyWeights.Add(SIZE_CHANGED, new ControlEvents(SIZE_CHANGED));
			AbstractEvents.m_flyWeights.Add(TEXT_CHANGED, new ControlEvents(TEXT_CHANGED));
			AbstractEvents.m_flyWeights.Add(VISIBLE_CHANGED, new ControlEvents(VISIBLE_CHANGED));
		}

		/// <summary>
		/// Protected so that instances come only from these classes, which keeps one instance per
		/// name in the shared table.
		/// </summary>
		protected ControlEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static ControlEvents Click
		{
			get
			{
				// Every property follows this pattern: look up the private name in the shared
				// table and cast the result back to the declaring class; a name that was never
				// registered would give null.
				return (ControlEvents) m_flyWeights[CLICK];
			}
		}

		public static ControlEvents DoubleClick
		{
			get
			{
				return (ControlEvents) m_flyWeights[DOUBLE_CLICK];
			}
		}

		public static ControlEvents KeyDown
		{
			get
			{
				return (ControlEvents) m_flyWeights[KEY_DOWN];
			}
		}

		public static ControlEvents KeyPress
		{
			get
			{
				return (ControlEvents) m_flyWeights[KEY_PRESS];
			}
		}

		public static ControlEvents KeyUp
		{
			get
			{
				return (ControlEvents) m_flyWeights[KEY_UP];
			}
		}

		public static ControlEvents Leave
		{
			get
			{
				return (ControlEvents) m_flyWeights[LEAVE];
			}
		}

		public static ControlEvents MouseDown
		{
			get
			{
				return (ControlEvents) m_flyWeights[MOUSE_DOWN];
			}
		}

		public static ControlEvents MouseMove
		{
			get
			{
				return (ControlEvents) m_flyWeights[MOUSE_MOVE];
			}
		}

		public static ControlEvents MouseUp
		{
			get
			{
				return (ControlEvents) m_flyWeights[MOUSE_UP];
			}
		}

		public static ControlEvents MouseWheel
		{
			get
			{
				return (ControlEvents) m_flyWeights[MOUSE_WHEEL];
			}
		}

		public static ControlEvents Paint
		{
			get
			{
				return (ControlEvents) m_flyWeights[PAINT];
			}
		}

		public static ControlEvents Resize
		{
			get
			{
				return (ControlEvents) m_flyWeights[RESIZE];
			}
		}

		public static ControlEvents SizeChanged
		{
			get
			{
				return (ControlEvents) m_flyWeights[SIZE_CHANGED];
			}
		}

		public static ControlEvents TextChanged
		{
			get
			{
				return (ControlEvents) m_flyWeights[TEXT_CHANGED];
			}
		}

		public static ControlEvents VisibleChanged
		{
			get
			{
				return (ControlEvents) m_flyWeights[VISIBLE_CHANGED];
			}
		}
	}

	/// <summary>
	/// Registers no names of its own; ButtonEvents.Click binds to the inherited
	/// ControlEvents.Click, so both the key and the returned object belong to ControlEvents.
	/// </summary>
	public class ButtonEvents : ControlEvents
	{
		static ButtonEvents()
		{
		}

		protected ButtonEvents(string eventName) : base(eventName)
		{
		}
	}

	public class CheckBoxEvents : ControlEvents
	{
		/// <summary>
		/// Example: this key is "Calbelia.CommandManagement.Events.CheckBoxEvents.CheckedChanged".
		/// </summary>
		private static string CHECKED_CHANGED = typeof(CheckBoxEvents).FullName + ".CheckedChanged";

		/// <summary>
		/// Only this static constructor adds CheckedChanged, and it runs on the first use of a
		/// CheckBoxEvents static member such as CheckedChanged.
		/// </summary>
		static CheckBoxEvents()
		{
			AbstractEvents.m_flyWeights.Add(CHECKED_CHANGED, new CheckBoxEvents(CHECKED_CHANGED));
		}

		protected CheckBoxEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static CheckBoxEvents CheckedChanged
		{
			get
			{
				return (CheckBoxEvents) m_flyWeights[CHECKED_CHANGED];
			}
		}
	}

	/// <summary>
	/// Derives from AbstractEvents directly, so it exposes only Drag and Drop and none of the
	/// control events.
	/// </summary>
	public class DragDropEvents : AbstractEvents
	{
		private static string DROP = typeof(DragDropEvents).FullName + ".Drop";
		private static string DRAG = typeof(DragDropEvents).FullName + ".Drag";

		static DragDropEvents()
		{
			AbstractEvents.m_flyWeights.Add(DROP, new DragDropEvents(DROP));
			AbstractEvents.m_flyWeights.Add(DRAG, new DragDropEvents(DRAG));
		}

		protected DragDropEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static DragDropEvents Drag
		{
			get
			{
				return (DragDropEvents) m_flyWeights[DRAG];
			}
		}

		public static DragDropEvents Drop
		{
			get
			{
				return (DragDropEvents) m_flyWeights[DROP];
			}
		}
	}

	/// <summary>
	/// Closing is added on top of the inherited control events, under the FormEvents prefix.
	/// </summary>
	public class FormEvents : ControlEvents
	{
		private static string CLOSING = typeof(FormEvents).FullName + ".Closing";

		static FormEvents()
		{
			AbstractEvents.m_flyWeights.Add(CLOSING, new FormEvents(CLOSING));
		}

		protected FormEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static FormEvents Closing
		{
			get
			{
				return (FormEvents) m_flyWeights[CLOSING];
			}
		}
	}

	/// <summary>
	/// LinkClicked is absent from the shared table until the first use of a LinkLabelEvents static
	/// member runs this class's static constructor.
	/// </summary>
	public class LinkLabelEvents : ControlEvents
	{
		private static string LINK_CLICKED = typeof(LinkLabelEvents).FullName + ".LinkClicked";

		static LinkLabelEvents()
		{
			AbstractEvents.m_flyWeights.Add(LINK_CLICKED, new LinkLabelEvents(LINK_CLICKED));
		}

		protected LinkLabelEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static LinkLabelEvents LinkClicked
		{
			get
			{
				return (LinkLabelEvents) m_flyWeights[LINK_CLICKED];
			}
		}
	}

	public class ListBoxEvents : ControlEvents
	{
		/// <summary>
		/// ListBoxEvents and ListViewEvents both define SelectedIndexChanged, but their different
		/// type prefixes give two keys, so both Hashtable.Add calls succeed and the two objects are
		/// not equal.
		/// </summary>
		private static string SELECTED_INDEX_CHANGED = typeof(ListBoxEvents).FullName + ".SelectedIndexChanged";

		static ListBoxEvents()
		{
			AbstractEvents.m_flyWeights.Add(SELECTED_INDEX_CHANGED, new ListBoxEvents(SELECTED_INDEX_CHANGED));
		}

		protected ListBoxEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static ListBoxEvents SelectedIndexChanged
		{
			get
			{
				return (ListBoxEvents) m_flyWeights[SELECTED_INDEX_CHANGED];
			}
		}
	}

	public class ListViewEvents : ControlEvents
	{
		private static string SELECTED_INDEX_CHANGED = typeof(ListViewEvents).FullName + ".SelectedIndexChanged";
		private static string BEFORE_LABEL_EDIT = typeof(ListViewEvents).FullName + ".BeforeLabelEdit";
		private static string AFTER_LABEL_EDIT = typeof(ListViewEvents).FullName + ".AfterLabelEdit";

		/// <summary>
		/// Registers all three list view names at once, so reading any one of the three properties
		/// first adds all three.
		/// </summary>
		static ListViewEvents()
		{
			AbstractEvents.m_flyWeights.Add(SELECTED_INDEX_CHANGED, new ListViewEvents(SELECTED_INDEX_CHANGED));
			AbstractEvents.m_flyWeights.Add(BEFORE_LABEL_EDIT, new ListViewEvents(BEFORE_LABEL_EDIT));
			AbstractEvents.m_flyWeights.Add(AFTER_LABEL_EDIT, new ListViewEvents(AFTER_LABEL_EDIT));
		}

		protected ListViewEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static ListViewEvents SelectedIndexChanged
		{
			get
			{
				return (ListViewEvents) m_flyWeights[SELECTED_INDEX_CHANGED];
			}
		}

		public static ListViewEvents BeforeLabelEdit
		{
			get
			{
				return (ListViewEvents) m_flyWeights[BEFORE_LABEL_EDIT];
			}
		}

		public static ListViewEvents AfterLabelEdit
		{
			get
			{
				return (ListViewEvents) m_flyWeights[AFTER_LABEL_EDIT];
			}
		}
	}

	/// <summary>
	/// MenuItemEvents.Click and ControlEvents.Click hold different names, so Equals returns false
	/// between them and they are distinct keys in any hashed collection.
	/// </summary>
	public class MenuItemEvents : AbstractEvents
	{
		private static string CLICK = typeof(MenuItemEvents).FullName + ".Click";
		private static string SELECT = typeof(MenuItemEvents).FullName + ".Select";

		static MenuItemEvents()
		{
			AbstractEvents.m_flyWeights.Add(CLICK, new MenuItemEvents(CLICK));
			AbstractEvents.m_flyWeights.Add(SELECT, new MenuItemEvents(SELECT));
		}

		protected MenuItemEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static MenuItemEvents Click
		{
			get
			{
				return (MenuItemEvents) m_flyWeights[CLICK];
			}
		}

		public static MenuItemEvents Select
		{
			get
			{
				return (MenuItemEvents) m_flyWeights[SELECT];
			}
		}
	}

	/// <summary>
	/// Derives from AbstractEvents, so it repeats the click and mouse names under its own prefix
	/// instead of inheriting those of ControlEvents.
	/// </summary>
	public class NotifyIconEvents : AbstractEvents
	{
		private static string CLICK = typeof(NotifyIconEvents).FullName + ".Click";
		private static string DOUBLE_CLICK = typeof(NotifyIconEvents).FullName + ".DoubleClick";
		private static string MOUSE_DOWN = typeof(NotifyIconEvents).FullName + ".MouseDown";
		private static string MOUSE_MOVE = typeof(NotifyIconEvents).FullName + ".MouseMove";
		private static string MOUSE_UP = typeof(NotifyIconEvents).FullName + ".MouseUp";

		static NotifyIconEvents()
		{
			AbstractEvents.m_flyWeights.Add(CLICK, new NotifyIconEvents(CLICK));
			AbstractEvents.m_flyWeights.Add(DOUBLE_CLICK, new NotifyIconEvents(DOUBLE_CLICK));
			AbstractEvents.m_flyWeights.Add(MOUSE_DOWN, new NotifyIconEvents(MOUSE_DOWN));
			AbstractEvents.m_flyWeights.Add(MOUSE_MOVE, new NotifyIconEvents(MOUSE_MOVE));
			AbstractEvents.m_flyWeights.Add(MOUSE_UP, new NotifyIconEvents(MOUSE_UP));
		}

		protected NotifyIconEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static NotifyIconEvents Click
		{
			get
			{
				return (NotifyIconEvents) m_flyWeights[CLICK];
			}
		}

		public static NotifyIconEvents DoubleClick
		{
			get
			{
				return (NotifyIconEvents) m_flyWeights[DOUBLE_CLICK];
			}
		}

		public static NotifyIconEvents MouseDown
		{
			get
			{
				return (NotifyIconEvents) m_flyWeights[MOUSE_DOWN];
			}
		}

		public static NotifyIconEvents MouseMove
		{
			get
			{
				return (NotifyIconEvents) m_flyWeights[MOUSE_MOVE];
			}
		}

		public static NotifyIconEvents MouseUp
		{
			get
			{
				return (NotifyIconEvents) m_flyWeights[MOUSE_UP];
			}
		}
	}

	/// <summary>
	/// Like ButtonEvents, it adds no names, and its inherited properties return ControlEvents
	/// objects.
	/// </summary>
	public class PanelEvents : ControlEvents
	{
		static PanelEvents()
		{
		}

		protected PanelEvents(string eventName) : base(eventName)
		{
		}
	}

	/// <summary>
	/// Derives from AbstractEvents and registers only Call, under the ProgrammaticEvents prefix.
	/// </summary>
	public class ProgrammaticEvents : AbstractEvents
	{
		private static string CALL = typeof(ProgrammaticEvents).FullName + ".Call";

		static ProgrammaticEvents()
		{
			AbstractEvents.m_flyWeights.Add(CALL, new ProgrammaticEvents(CALL));
		}

		protected ProgrammaticEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static ProgrammaticEvents Call
		{
			get
			{
				return (ProgrammaticEvents) m_flyWeights[CALL];
			}
		}
	}

	/// <summary>
	/// Adds Scroll on top of the inherited control events.
	/// </summary>
	public class ScrollBarEvents : ControlEvents
	{
		private static string SCROLL = typeof(ScrollBarEvents).FullName + ".Scroll";

		static ScrollBarEvents()
		{
			AbstractEvents.m_flyWeights.Add(SCROLL, new ScrollBarEvents(SCROLL));
		}

		protected ScrollBarEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static ScrollBarEvents Scroll
		{
			get
			{
				return (ScrollBarEvents) m_flyWeights[SCROLL];
			}
		}
	}

	/// <summary>
	/// Registers nothing; TextBoxBaseEvents.TextChanged resolves to ControlEvents.TextChanged.
	/// </summary>
	public class TextBoxBaseEvents : ControlEvents
	{
		static TextBoxBaseEvents()
		{
		}

		protected TextBoxBaseEvents(string eventName) : base(eventName)
		{
		}
	}

	/// <summary>
	/// Registers only Click, under the TextOptionEvents prefix, so it is apart from both the
	/// control and the menu item clicks.
	/// </summary>
	public class TextOptionEvents : AbstractEvents
	{
		private static string CLICK = typeof(TextOptionEvents).FullName + ".Click";

		static TextOptionEvents()
		{
			AbstractEvents.m_flyWeights.Add(CLICK, new TextOptionEvents(CLICK));
		}

		protected TextOptionEvents(string eventName) : base(eventName)
		{
		}

		// the events
		public static TextOptionEvents Click
		{
			get
			{
				return (TextOptionEvents) m_flyWeights[CLICK];
			}
		}
	}
}
