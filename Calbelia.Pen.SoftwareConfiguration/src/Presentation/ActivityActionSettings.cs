/*
 * Holds the action configured for each kind of handwritten entry and shows those actions for
 * editing in a property grid, one property per kind under an Activity category. The constructor
 * fills every field from the default rule set. SetActionValues copies each rule's action into the
 * field for that rule's kind. GetAction reads the action for a kind back out. Properties and rule
 * loading share the same backing fields, so an edit through the grid and a later SetActionValues
 * call overwrite each other.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Diagnostics;

using Calbelia.Pen.SoftwareConfiguration.Utilities;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Rules;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	[DefaultPropertyAttribute("ToDoEntry")]
    internal class ActivityActionSettings : GlobalizedObject
	{
		/// <summary>
		/// Each field backs one property and is also written directly by SetActionValues. A kind
		/// that no applied rule mentions keeps whatever value its field already had.
		/// </summary>
		private ActionType m_emailActivity;
		private ActionType m_noteActivity;
		private ActionType m_toDoEntryActivity;
		private ActionType m_calendarEntryActivity;
		private ActionType m_postItNoteActivity;
		private ActionType m_noneActivity;
		private ActionType m_customActivity;
        private ActionType m_drawingActivity;
		private ActionType m_allActivity;

		#region Properties
		/// <summary>
		/// Every property below follows this pattern. Category puts it under Activity,
		/// ActionTypeConverter converts the ActionType value for display and editing in the grid,
		/// and GlobalizedProperty receives the display-name key and the description key.
		/// </summary>
		[
			CategoryAttribute("Activity"),
            GlobalizedProperty("ActivityEMail", Description = "EmailRulesDescription"),
			TypeConverterAttribute(typeof(ActionTypeConverter))
		]
		public ActionType Email
		{
			get
			{
				return m_emailActivity;
			}
			set
			{
				m_emailActivity = value;
			}
		}

		[
			CategoryAttribute("Activity"),
            GlobalizedProperty("ActivityNote", Description = "NoteRulesDescription"),
			TypeConverterAttribute(typeof(ActionTypeConverter))
		]
		public ActionType Note
		{
			get
			{
				return m_noteActivity;
			}
			set
			{
				m_noteActivity = value;
			}
		}

		[
			CategoryAttribute("Activity"),
            GlobalizedProperty("ActivityToDo", Description = "ToDoEntryRulesDescription"),
			TypeConverterAttribute(typeof(ActionTypeConverter))
		]
		public ActionType ToDoEntry
		{
			get
			{
				return m_toDoEntryActivity;
			}
			set
			{
				m_toDoEntryActivity = value;
			}
		}

		[
			CategoryAttribute("Activity"),
            GlobalizedProperty("ActivityCalend", Description = "CalendarEntryRulesDescription"),
			TypeConverterAttribute(typeof(ActionTypeConverter))
		]
		public ActionType CalendarEntry
		{
			get
			{
				return m_calendarEntryActivity;
			}
			set
			{
				m_calendarEntryActivity = value;
			}
		}

        [
			CategoryAttribute("Activity"),
            GlobalizedProperty("ActivityPostIt", Description = "PostItNoteRulesDescription"),
			TypeConverterAttribute(typeof(ActionTypeConverter))
		]
		public ActionType PostItNote
		{
			get
			{
				return m_postItNoteActivity;
			}
			set
			{
				m_postItNoteActivity = value;
			}
		}

		[
			CategoryAttribute("Activity"),
            GlobalizedProperty("ActivityNone", Description = "NoneRulesDescription"),
			TypeConverterAttribute(typeof(ActionTypeConverter))
		]
		public ActionType None
		{
			get
			{
				return m_noneActivity;
			}
			set
			{
				m_noneActivity = value;
			}
		}

		[
			CategoryAttribute("Activity"),
            GlobalizedProperty("ActivityCustom", Description = "CustomRulesDescription"),
			TypeConverterAttribute(typeof(ActionTypeConverter))
		]
		public ActionType Custom
		{
			get
			{
				return m_customActivity;
			}
			set
			{
				m_customActivity = value;
			}
		}

        [
			CategoryAttribute("Activity"),
            GlobalizedProperty("ActivityDrawing", Description = "DrawingRulesDescription"),
			TypeConverterAttribute(typeof(ActionTypeConverter))
		]
		public ActionType Drawing
		{
			get
			{
				return m_drawingActivity;
			}
			set
			{
				m_drawingActivity = value;
			}
		}

		/// <summary>
		/// Hidden from the grid but still filled by an All rule in SetActionValues.
		/// </summary>
		[
			CategoryAttribute("Activity"),
			BrowsableAttribute(false),
            GlobalizedProperty("ActivityAny", Description = "AllRulesDescription"),
			TypeConverterAttribute(typeof(ActionTypeConverter))
		]
		public ActionType All
		{
			get
			{
				return m_allActivity;
			}
			set
			{
				m_allActivity = value;
			}
		}

		#endregion	//Properties

		#region Methods

		#region Constructors
		/// <summary>
		/// Seeding from the defaults here means a new instance never shows blank actions for kinds
		/// the default rules cover.
		/// </summary>
		public ActivityActionSettings()
		{
			SetDefaultActionValues();
		}
		#endregion	//Constructors

		/// <summary>
		/// Maps an entry kind to its configured action. ActivityType.All and any kind not listed
		/// fall to the default branch, so the All value is never returned here.
		/// </summary>
		public ActionType GetAction( ActivityType activity )
		{
			// For example, after applying a rule with Activity EMail and action X,
			// GetAction(ActivityType.EMail) returns X through the Email property.
			switch( activity )
			{
				case ActivityType.EMail:
					return Email;
				case ActivityType.ToDo:
					return ToDoEntry;
				case ActivityType.Calendar:
					return CalendarEntry;
				case ActivityType.Note:
					return Note;
                case ActivityType.PostIt:
					return PostItNote;
				case ActivityType.None:
					return None;
				case ActivityType.Custom:
					return Custom;
                case ActivityType.Drawing:
					return Drawing;
				// Unlisted kinds give ActionType.NoAction, not the None property, which holds whatever
				// action the rules set for ActivityType.None.
				default:
					return ActionType.NoAction;
			}
		}

		/// <summary>
		/// Also usable after construction to reset to the defaults. It only overwrites kinds that
		/// the default rules list, so values for unlisted kinds survive the reset.
		/// </summary>
		public void SetDefaultActionValues()
		{
			SetActionValues( RulesSerializer.DefaultRules.Rules );
		}

		/// <summary>
		/// Rules are applied in array order, so if two rules name the same kind, the later one
		/// wins. Kinds absent from the array are left unchanged, and an activity value with no case
		/// is skipped. A null array or a null element throws when it is enumerated or read.
		/// </summary>
		public void SetActionValues( Rule[] rules )
		{
			foreach( Rule r in rules )
			{
				switch( r.Activity )
				{
					case ActivityType.EMail:
						m_emailActivity = r.Action;
						break;
					case ActivityType.ToDo:
						m_toDoEntryActivity = r.Action;
						break;
					case ActivityType.Calendar:
						m_calendarEntryActivity = r.Action;
						break;
					case ActivityType.Note:
						m_noteActivity = r.Action;
						break;
					case ActivityType.PostIt:
						m_postItNoteActivity = r.Action;
						break;
					case ActivityType.None:
						m_noneActivity = r.Action;
						break;
					case ActivityType.Custom:
						m_customActivity = r.Action;
						break;
                    case ActivityType.Drawing:
						m_drawingActivity = r.Action;
						break;
                    // An All rule only sets the hidden All value. It does not copy its action into
                    // the specific kinds, so their fields and GetAction results stay as they were.
                    case ActivityType.All:
						m_allActivity = r.Action;
						break;
				}
			}
		}
		#endregion	//Methods
	}
}
