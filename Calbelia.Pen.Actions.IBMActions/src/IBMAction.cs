using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Calbelia.Pen.Actions.IBMActions.LotusNotes;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PlugIns.Business;

namespace Calbelia.Pen.Actions.IBMActions
{
	/// <summary>
	/// IBMAction provides the Lotus Notes e-mail, to-do and calendar actions.
	/// </summary>
	public class IBMAction : Calbelia.Pen.PlugIns.IPenActions, 			
		Calbelia.Pen.PlugIns.IPenActionsModel, 
		Calbelia.Pen.PlugIns.IPenActionsView, 
		Calbelia.Pen.PlugIns.IPenActionsController
	{		
		/// <summary>
		/// These ids are what the host passes back to InvokeAction, ActionImage, ActionText and
		/// ActionToolTip, so all four switches must use the same values.
		/// </summary>
		private const int NotesEmail = 0x20;
		private const int NotesTodo = 0x21;
		private const int NotesCalendar = 0x22;

		private readonly IO_ACTIONTYPE[] m_supportedActions = new IO_ACTIONTYPE[]{IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL, IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR, IO_ACTIONTYPE.IO_EXPORT_AS_TODO};
		private readonly bool m_versionSupported = true;
		/// <summary>
		/// ActionID indexes this array directly. An index outside 0 to 2 throws, and the index
		/// alone picks the id because actionType is ignored.
		/// </summary>
		private readonly int[] m_supportedActionIds = new int[]{NotesEmail, NotesCalendar, NotesTodo};

		/// <summary>
		/// Constructor
		/// </summary>
		public IBMAction()
		{}
		
		#region IPenActions Members

		/// <summary>
		/// Verifies if the specified action is supported by the plug-in
		/// </summary>
		/// <param name="actionType"></param>
		/// <returns></returns>
		public bool Introspection( IO_ACTIONTYPE actionType )
		{			
			try
			{				
				// Every action type gets the same answer, which depends only on whether Notes is
				// installed.
				return LotusNotesHelper.IsNotesInstalled();
			}
			catch(Exception)
			{
				return false;
			}			
		}

		/// <summary>
		/// Check for version.
		/// </summary>
		/// <param name="ver"></param>
		/// <returns></returns>
		public bool IsCurrentVersionSupported( string ver )
		{
			// Every host version is accepted; the argument is ignored.
			return m_versionSupported;
		}
		
		/// <summary>
		/// Invoke's the action
		/// </summary>
		/// <param name="actionId"></param>
		/// <param name="parentWindow"></param>
		/// <param name="data"></param>
		/// <param name="args"></param>
		public void InvokeAction(int actionId, IWin32Window parentWindow, PluginsData data, object[] args)
		{
			switch (actionId)
			{
				case NotesEmail:
				{
					// A new helper is made for each invocation, because the Create methods release
					// the helper's COM objects when they finish and the helper cannot be used
					// again.
					LotusNotesHelper lnHelper = new LotusNotesHelper();
					lnHelper.CreateEmail(data);
					break;
				}

				case NotesTodo:
				{
					LotusNotesHelper lnHelper = new LotusNotesHelper();
					lnHelper.CreateTask(data);
					break;
				}

				case NotesCalendar:
				{
					LotusNotesHelper lnHelper = new LotusNotesHelper();
					lnHelper.CreateAppointment(data);
					break;
				}
			}
		}

		/// <summary>
		/// Load's plug-in user interface
		/// </summary>
		/// <param name="ioCulture"></param>
		/// <param name="actionId"></param>
		/// <returns></returns>
		public System.Windows.Forms.UserControl LoadUIComponent( CultureInfo ioCulture, int actionId)
		{
			// No settings UI is offered for any action.
			return null;
		}

		/// <summary>
		/// Close any open resources if any. 
		/// </summary>
		public void UnLoad()
		{
			Resources.Close();
		}	
		#endregion

		#region IPenActionsModel Members
		/// <summary>
		/// Overall actions supported by a plug-in
		/// </summary>
		/// <returns></returns>
		public IO_ACTIONTYPE[] ActionCount()
		{
			return m_supportedActions;
		}

		/// <summary>
		/// Unique ID for each action supported by a plug-in
		/// </summary>
		/// <param name="actionType"></param>
		/// <param name="actionIndex"></param>
		/// <returns></returns>
		public int ActionID(IO_ACTIONTYPE actionType, int actionIndex)
		{
			return m_supportedActionIds[actionIndex];
		}

		/// <summary>
		/// Gets the images for the specified action type
		/// </summary>
		/// <param name="actionId"></param>
		/// <param name="ioCulture"></param>
		/// <returns></returns>
		public Image ActionImage( int actionId, CultureInfo ioCulture)
		{
			switch (actionId)
			{
				case NotesEmail:
				{
					return Resources.Manager.GetImage("10_create_email.bmp", ioCulture);
				}

				case NotesTodo:
				{
					return Resources.Manager.GetImage("12_create_todo.bmp", ioCulture);
				}

				case NotesCalendar:
				{
					return Resources.Manager.GetImage("11_create_calendar.bmp", ioCulture);
				}												
			}

			return null;
		}

		/// <summary>
		/// Gets the action text for the specified action type
		/// </summary>
		/// <param name="actionId"></param>
		/// <param name="ioCulture"></param>
		/// <returns></returns>
		public string ActionText( int actionId, CultureInfo ioCulture)
		{
			switch (actionId)
			{
				case NotesEmail:
				{
					return Resources.Manager.GetString("NotesMail", ioCulture);
				}

				case NotesTodo:
				{
					return Resources.Manager.GetString("NotesTodo", ioCulture);
				}

				case NotesCalendar:
				{
					return Resources.Manager.GetString("NotesCalendar", ioCulture);
				}					
			}

			return string.Empty;
		}

		/// <summary>
		/// Gets the action tool tip for the specified action type
		/// </summary>
		/// <param name="actionId"></param>
		/// <param name="ioCulture"></param>
		/// <returns></returns>
		public string ActionToolTip( int actionId, CultureInfo ioCulture)
		{
			switch (actionId)
			{
				case NotesEmail:
				{
					return Resources.Manager.GetString("NotesMailToolTip", ioCulture);
				}

				case NotesTodo:
				{
					return Resources.Manager.GetString("NotesTodoToolTip", ioCulture);
				}

				case NotesCalendar:
				{
					return Resources.Manager.GetString("NotesCalendarToolTip", ioCulture);
				}			
			}

			return string.Empty;
		}
				
		#endregion

		#region IPenActionsController Members
		/// <summary>
		/// Event handler to capture the event when user has modified the
		/// configuration values
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		public void OnPropertyChanged(object sender, EventArgs eventArgs)
		{			
		}
		#endregion

		#region IPenActionsView Members
		/// <summary>
		/// Saves the updated settings if there is any
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		public void OnSaveSettings(object sender, EventArgs eventArgs)
		{
		}
		#endregion
	}
}
