/*
 * Defines shared event identifiers for tree views. The static constructor builds each name from
 * the type's full name plus an event suffix and registers one instance per name in the inherited
 * m_flyWeights table. The static properties fetch and cast those instances, so callers always get
 * the same object for an event. UserControlEvents registers nothing of its own.
 */
namespace Calbelia.CommandManagement.Events
{
	/// <summary>
	/// Events raised by tree views.
	/// </summary>
	public class TreeViewEvents : ControlEvents
	{
		private static string AFTER_SELECT;
		private static string BEFORE_LABEL_EDIT;
		private static string AFTER_LABEL_EDIT;

		/// <summary>
		/// Runs once, before the first use of any static property, so each lookup below finds its
		/// entry.
		/// </summary>
		static TreeViewEvents()
		{
			AFTER_SELECT = typeof(TreeViewEvents).FullName + ".AfterSelect";
			BEFORE_LABEL_EDIT = typeof(TreeViewEvents).FullName + ".BeforeLabelEdit";
			AFTER_LABEL_EDIT = typeof(TreeViewEvents).FullName + ".AfterLabelEdit";

			AbstractEvents.m_flyWeights.Add(AFTER_SELECT, new TreeViewEvents(AFTER_SELECT));
			AbstractEvents.m_flyWeights.Add(BEFORE_LABEL_EDIT, new TreeViewEvents(BEFORE_LABEL_EDIT));
			AbstractEvents.m_flyWeights.Add(AFTER_LABEL_EDIT, new TreeViewEvents(AFTER_LABEL_EDIT));
		}

		/// <summary>
		/// Protected, so instances come only from this class's static constructor or from
		/// subclasses.
		/// </summary>
		protected TreeViewEvents(string eventName) : base(eventName)
		{
		}

		public static TreeViewEvents AfterSelect
		{
			get
			{
				// The cast holds because the entry under this key was registered as a
				// TreeViewEvents.
				return (TreeViewEvents) AbstractEvents.m_flyWeights[AFTER_SELECT];
			}
		}

		public static TreeViewEvents BeforeLabelEdit
		{
			get
			{
				return (TreeViewEvents) AbstractEvents.m_flyWeights[BEFORE_LABEL_EDIT];
			}
		}

		public static TreeViewEvents AfterLabelEdit
		{
			get
			{
				return (TreeViewEvents) AbstractEvents.m_flyWeights[AFTER_LABEL_EDIT];
			}
		}
	}

	/// <summary>
	/// Events raised by user controls.
	/// </summary>
	public class UserControlEvents : ControlEvents
	{
		static UserControlEvents()
		{
		}

		protected UserControlEvents(string eventName) : base(eventName)
		{
		}
	}
}
