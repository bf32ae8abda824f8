/*
 * Holds one resource stack for the whole process, built from the executing assembly in the static
 * constructor, and exposes it as Manager and its base table as Base. GetString and GetActivity
 * translate between ActivityType values and localized strings through fixed resource keys, so the
 * two methods must use the same key for each activity. Close disposes the shared stack.
 */
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Utilities
{
	/// <summary>
	/// Summary description for Resources.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Shared by every caller of the class and assigned once, by the static constructor, before
		/// any member is first used.
		/// </summary>
		private static Calbelia.Resources.ResourceStack m_stack; 

		static Resources()
        {
			m_stack = new Calbelia.Resources.ResourceStack( System.Reflection.Assembly.GetExecutingAssembly(), false);
		}
		
	    public static void Close()
        {
		    m_stack.Dispose();
	    }
 
 
		public static Calbelia.Resources.IResourceTable Manager
        {
			get
			{
                return m_stack;
			}
		}

		public static Calbelia.Resources.IResourceTable Base
		{
			get
			{
				return (Calbelia.Resources.IResourceTable) m_stack.BaseTable;
			}
		}
		
		public static string GetString( ActivityType activity )
		{
			string loc = string.Empty;
			switch(activity)
			{
				case ActivityType.Calendar:
					loc = Resources.Manager.GetString("ActivityCalend");
					break;
				case ActivityType.Custom:
					loc = Resources.Manager.GetString("ActivityCustom");
					break;
				case ActivityType.EMail:
					loc = Resources.Manager.GetString("ActivityEMail");
					break;
				case ActivityType.None:
					loc = Resources.Manager.GetString("ActivityNone");
					break;
				case ActivityType.Note:
					loc = Resources.Manager.GetString("ActivityNote");
					break;
				case ActivityType.PostIt:
					loc = Resources.Manager.GetString("ActivityPostIt");
					break;
				case ActivityType.ToDo:
					loc = Resources.Manager.GetString("ActivityToDo");
					break;
				case ActivityType.Drawing:
					loc = Resources.Manager.GetString("ActivityDrawing");
					break;
			}
			return loc;
		}

		/// <summary>
		/// Compares the text with each localized string in turn and returns the first match. Text
		/// that matches none of them yields None, so Training, Custom|Note and similar values
		/// cannot be recovered from text.
		/// </summary>
		public static ActivityType GetActivity( string localizedActivity )
		{
			ActivityType activity = ActivityType.None;
			if(localizedActivity == Resources.Manager.GetString("ActivityCalend"))
			{
				activity = ActivityType.Calendar;
			}
			else if(localizedActivity == Resources.Manager.GetString("ActivityCustom"))
			{
				activity = ActivityType.Custom;
			}
			else if(localizedActivity == Resources.Manager.GetString("ActivityEMail"))
			{
				activity = ActivityType.EMail;
			}
			else if(localizedActivity == Resources.Manager.GetString("ActivityNone"))
			{
				activity = ActivityType.None;
			}
			else if(localizedActivity == Resources.Manager.GetString("ActivityNote"))
			{
				activity = ActivityType.Note;
			}
			else if(localizedActivity == Resources.Manager.GetString("ActivityPostIt"))
			{
				activity = ActivityType.PostIt;
			}
			else if(localizedActivity == Resources.Manager.GetString("ActivityToDo"))
			{
				activity = ActivityType.ToDo;
			}
			else if(localizedActivity == Resources.Manager.GetString("ActivityDrawing"))
			{
				activity = ActivityType.Drawing;
			}
			return activity;
		}
	}
}
