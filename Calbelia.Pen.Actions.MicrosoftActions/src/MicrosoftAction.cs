/*
 * Exposes Word, Outlook, Journal and OneNote export actions to the pen host through the plug-in
 * action interfaces. Introspection, given an action type, checks whether the matching application
 * is installed and, on success, appends a numeric action id to m_supportedActionIds; ActionID
 * later reads those ids back by position. The same ids drive ActionImage, ActionText and
 * ActionToolTip, which pick localized resources. They also drive InvokeAction, which hands the pen
 * data to the matching helper and starts a separate STA thread for email, Journal and OneNote.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.Actions.MicrosoftActions.Word;
using Calbelia.Pen.Actions.MicrosoftActions.Outlook;
using Calbelia.Pen.Actions.MicrosoftActions.Journal;
using Calbelia.Pen.Actions.MicrosoftActions.OneNote;
using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.Actions.MicrosoftActions
{
    /// <summary>
    ///  This plugin exports the pen data to Word, Outlook (email, task, appointment),
    ///  Journal and OneNote, depending on which of these applications are installed.
    /// </summary>
    public class MicrosoftAction : IPenActions, IPenActionsModel, IPenActionsView, IPenActionsController
    {
        #region Constructors
        public MicrosoftAction()
        {

        }
        #endregion

		/// <summary>
		/// Action ids handed out through ActionID and switched on in InvokeAction, ActionImage,
		/// ActionText and ActionToolTip; each must stay distinct so that every switch resolves to
		/// one application.
		/// </summary>
		const int OutlookEmail = 16;
		const int OutlookTodo = 17;
		const int OutlookCalendar = 18;

		const int WordDocument = 80;

        const int JournalNote = 96;
        const int OneNote = 112;

		private readonly bool m_versionSupported = true;

		#region IPenActions Members

		#region SupportedActions

		/// <summary>
		/// IO_EXPORT_AS_NOTE appears twice on purpose: the first query checks Journal and the second
		/// checks OneNote.
		/// </summary>
		readonly IO_ACTIONTYPE [] m_supportedActions = { IO_ACTIONTYPE.IO_EXPORT_AS_DOCUMENT,
													   IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL,
													   IO_ACTIONTYPE.IO_EXPORT_AS_TODO,
													   IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR,
													   IO_ACTIONTYPE.IO_EXPORT_AS_NOTE,
													   IO_ACTIONTYPE.IO_EXPORT_AS_NOTE};

        /// <summary>
        /// Filled in the order Introspection succeeds, one slot per success; six slots match the
        /// six entries of m_supportedActions. Example: with Word, Outlook and OneNote present but
        /// Journal absent, querying every entry in array order yields 80, 16, 17, 18, 112 at
        /// indices 0 to 4.
        /// </summary>
        readonly int[] m_supportedActionIds = new int[6]; //max number of supported action ids.

		/// <summary>
		/// Next free slot in m_supportedActionIds and so the count of ids recorded so far; it is
		/// never reset.
		/// </summary>
		int m_supportedIndex = 0;

		/// <summary>
		/// Set by the first note query whether or not Journal is found, so that every later note
		/// query checks OneNote instead.
		/// </summary>
		private bool m_isJournalInspected = false;


        /// <summary>
        /// Only a true result records an id, so the index later passed to ActionID counts
        /// successful queries, not entries of m_supportedActions.
        /// </summary>
        public bool Introspection(IO_ACTIONTYPE actionType)
		{
			bool fSupported = false;

			switch (actionType)
			{
				case IO_ACTIONTYPE.IO_EXPORT_AS_DOCUMENT:
					if ( WordHelper.IsWordInstalled() == true )
					{
						m_supportedActionIds[m_supportedIndex] = WordDocument;
						m_supportedIndex++;
						fSupported = true;
					}
					break;
				case IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL:
					if (OutlookHelper.IsOutlookInstalled() == true)
					{
						m_supportedActionIds[m_supportedIndex] = OutlookEmail;
						m_supportedIndex++;
						fSupported = true;
					}
					break;
				case IO_ACTIONTYPE.IO_EXPORT_AS_TODO:
					if (OutlookHelper.IsOutlookInstalled() == true)
					{
						m_supportedActionIds[m_supportedIndex] = OutlookTodo;
						m_supportedIndex ++;
						fSupported = true;
					}
					break;
				case IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR:
					if (OutlookHelper.IsOutlookInstalled() == true)
					{
						m_supportedActionIds[m_supportedIndex] = OutlookCalendar;
						m_supportedIndex++;
						fSupported = true;
					}
					break;
				case IO_ACTIONTYPE.IO_EXPORT_AS_NOTE:
					if (m_isJournalInspected == false)
					{
						if (JournalHelper.IsJournalInstalled() == true)
						{
							m_supportedActionIds[m_supportedIndex] = JournalNote;
                            m_supportedIndex ++;
							fSupported = true;
						}
						m_isJournalInspected = true;
					}
					else
					{
						if( OneNoteHelper.IsOneNoteInstalled() == true )
						{
							m_supportedActionIds[m_supportedIndex] = OneNote;
							m_supportedIndex ++;
							fSupported = true;
						}
					}
					break;
				default:
					break;
			}

			return fSupported;
		}
	#endregion
		
		

		/// <summary>
		/// The ver argument is ignored; m_versionSupported is readonly and initialized to true, so
		/// every version is accepted.
		/// </summary>
		public bool IsCurrentVersionSupported(string ver)
        {
			return(m_versionSupported);
        }

        /// <summary>
        /// Ids not listed here fall through and nothing happens. Word, task and appointment work
        /// run on the calling thread. Email, Journal and OneNote each start a new STA thread, so
        /// the helper runs in a single-threaded apartment and this method returns without waiting
        /// for it.
        /// </summary>
        public void InvokeAction(int actionId, IWin32Window parentWindow, PluginsData data, object[] args)
		{
			switch(actionId)
			{
				case WordDocument:
					WordHelper helper = new WordHelper();
					// When args is supplied, its first element is cast to the save folder; a null
					// args leaves the location null, which makes WordHelper show Word instead of
					// saving.
					if ( args != null )
						helper.CreateWordDocument(data, (string)args[0]);
					else
						helper.CreateWordDocument(data, null);
					break;
				case OutlookEmail:
					OutlookHelper outlookHelper = new OutlookHelper(data);
					Thread newEmailThread = new Thread(new ThreadStart(outlookHelper.CreateEmail));
					newEmailThread.ApartmentState = ApartmentState.STA;
					newEmailThread.Start();
					break;
				case OutlookTodo:
					OutlookHelper todoHelper = new OutlookHelper(data);
					todoHelper.CreateTask();
					break;
				case OutlookCalendar:
					OutlookHelper calendarHelper = new OutlookHelper(data);
					calendarHelper.CreateAppointment();
					break;
				case JournalNote:
                    try
                    {
                        JournalHelper journalHelper = new JournalHelper(data);
                        Thread journalThread = new Thread(new ThreadStart(journalHelper.CreateJournalNote));
                        journalThread.ApartmentState = ApartmentState.STA;
                        journalThread.Start();
                    }
                    catch (Exception)
                    { }
                    break;
                case OneNote:
                    OneNoteHelper oneNoteHelper = new OneNoteHelper(data);
                    Thread oneNoteThread = new Thread(new ThreadStart(oneNoteHelper.CreateOneNote));
                    oneNoteThread.ApartmentState = ApartmentState.STA;
                    oneNoteThread.Start();
                    break;
			}
		}

		/// <summary>
		/// Returns null for every id, so no action offers a settings control.
		/// </summary>
		public UserControl LoadUIComponent(CultureInfo ioCulture, int actionId)
		{
			return null;
		}

		public void UnLoad()
		{
			Resources.Close();
		}

		public IO_ACTIONTYPE [] ActionCount()
		{
			return m_supportedActions;
		}

		/// <summary>
		/// actionType is not used: the result depends only on actionIndex, which must be below
		/// m_supportedIndex to hit a recorded id; higher indices inside the array return 0, and
		/// indices of six or more throw IndexOutOfRangeException.
		/// </summary>
		public int ActionID( IO_ACTIONTYPE actionType, int actionIndex )
		{ 
			return m_supportedActionIds[actionIndex];
		}

		/// <summary>
		/// Unknown ids get null here, while ActionText and ActionToolTip below return String.Empty
		/// in that case.
		/// </summary>
		public Image ActionImage(int actionId, CultureInfo ioCulture)
		{
			switch(actionId)
			{
				case WordDocument:
					return (Resources.Manager.GetImage( "14_export_word.bmp" , ioCulture));
				case OutlookEmail:
					return (Resources.Manager.GetImage( "10_create_email.bmp" , ioCulture));
				case OutlookTodo:
					return (Resources.Manager.GetImage( "12_create_todo.bmp" , ioCulture));
				case OutlookCalendar:
					return (Resources.Manager.GetImage( "11_create_calendar.bmp" , ioCulture));
                case JournalNote:
                    return (Resources.Manager.GetImage("15_export_journal.bmp", ioCulture));
                case OneNote:
                    return (Resources.Manager.GetImage("16_export_onenote.bmp", ioCulture));

                   
			}
			return null;
		}

		public string ActionText(int actionId, CultureInfo ioCulture)
		{
			switch(actionId)
			{
				case WordDocument:
					return (Resources.Manager.GetString("WordDocument", ioCulture));
				case OutlookEmail:
					return (Resources.Manager.GetString("OutlookEmail", ioCulture));
				case OutlookTodo:
					return (Resources.Manager.GetString("OutlookTodo", ioCulture));
				case OutlookCalendar:
					return (Resources.Manager.GetString("OutlookCalendar", ioCulture));
                case JournalNote:
                    return (Resources.Manager.GetString("JournalNote", ioCulture));
                case OneNote:
                    return (Resources.Manager.GetString("OneNote", ioCulture));
			}
			
			return String.Empty;
		}

		public string ActionToolTip(int actionId, CultureInfo ioCulture)
		{
			switch(actionId)
			{
				case WordDocument:
					return (Resources.Manager.GetString("WordDocumentToolTip", ioCulture));
				case OutlookEmail:
					return (Resources.Manager.GetString("OutlookEmailToolTip", ioCulture));
				case OutlookTodo:
					return (Resources.Manager.GetString("OutlookTodoToolTip", ioCulture));
				case OutlookCalendar:
					return (Resources.Manager.GetString("OutlookCalendarToolTip", ioCulture));
                case JournalNote:
                    return (Resources.Manager.GetString("JournalNoteToolTip", ioCulture));
                case OneNote:
                    return (Resources.Manager.GetString("OneNoteToolTip", ioCulture));
			}
			return String.Empty;
		}

		#endregion

		#region IPenActionsModel Members

		public void OnPropertyChanged(object sender, EventArgs eventArgs)
		{
		}

		#endregion

		#region IPenActionsController Members

		public void OnSaveSettings(object sender, EventArgs eventArgs)
		{
			// nothing to save at the moment
		}


		#endregion
    }
}
