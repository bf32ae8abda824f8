using System;
using System.Collections;

using Calbelia.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Traces;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// EditableDocumentInformation encapsulates the EditableDocumentInformation image component.
	/// It is used as a generic EditableDocumentInformation to be companion of a content version.
	/// </summary>
	[Serializable]
	public class EditableDocumentInformation: ICloneable
	{
		/// <summary>
		/// No language (abstract language)
		/// </summary>
		public const string IsoLanguageCodeNone = "";

		/// <summary>
		/// The Iso code for the french language.
		/// </summary>
		public const string IsoLanguageCodeFr		= "fr";

		/// <summary>
		/// The Iso code for the english language.
		/// </summary>
		public const string IsoLanguageCodeEn		= "en";

		/// <summary>
		/// The Iso code for the german language.
		/// </summary>
		public const string IsoLanguageCodeDe		= "de";

		#region Members
		/// <summary>
		/// The document status.
		/// </summary>
		public enum StatusType : uint
		{
			/// <summary></summary>
			None			= 0,
			/// <summary></summary>
			Draft			= 1,
			/// <summary></summary>
			Done			= 2,
			/// <summary></summary>
			All				= 3
		}

		/// <summary>
		/// The document status.
		/// </summary>		
		protected bool m_isDone							= false;

		/// <summary>
		/// The document activity.
		/// </summary>
		protected ActivityType m_activity				= ActivityType.None;

		/// <summary>
		/// The email subject.
		/// </summary>
		protected string m_subject						= String.Empty;

		/// <summary>
		/// The email "To" recipients.
		/// </summary>
		protected string m_to							= String.Empty;

		/// <summary>
		/// The email "Cc" recipients.
		/// </summary>
		protected string m_cc							= String.Empty;

		/// <summary>
		/// The email "Bcc" recipients.
		/// </summary>
		protected string m_bcc							= String.Empty;

		/// <summary>
		/// The "To Do" reminder.
		/// </summary>
		protected bool m_reminder						= false;

		/// <summary>
		/// The "To Do" due date.
		/// </summary>
		protected DateTime m_toDoDueDate				= DateTime.MinValue;

		/// <summary>
		/// The "Calendar" date.
		/// </summary>
		protected DateTime m_calendarDate				= DateTime.MinValue;

		/// <summary>
		/// The "Calendar" start time.
		/// </summary>
		protected TimeSpan m_calendarStartTime			= TimeSpan.MinValue;

		/// <summary>
		/// The "Calendar" end time.
		/// </summary>
		protected TimeSpan m_calendarEndTime			= TimeSpan.MinValue;

		/// <summary>
		/// The document iso language.
		/// </summary>
		protected string m_isoLanguage					= IsoLanguageCodeNone;

		/// <summary>
		/// The current thesaurus.
		/// </summary>
		private Calbelia.Collections.CaseInsensitiveStringSet m_keywords	= new Calbelia.Collections.CaseInsensitiveStringSet();

		/// <summary>
		/// The document orientation.
		/// </summary>
		protected Page.OrientationType m_orientation	= Page.OrientationType.Angle_0;

		/// <summary>
		/// The content author.
		/// </summary>
		protected string m_author						= String.Empty;

		/// <summary>
		/// The content company.
		/// </summary>
		protected string m_company						= String.Empty;

		/// <summary>
		/// The content comment.
		/// </summary>
		protected string m_comment						= String.Empty;
		
		/// <summary>
		/// Default trace.
		/// </summary>
		static protected LogTrace t						= new LogTrace(System.Diagnostics.TraceLevel.Warning);
		#endregion

		#region Methods
		/// <summary>
		/// Constructs a default instance.
		/// </summary>
		public EditableDocumentInformation()
		{
		}

		#region ICloneable
		/// <summary>
		/// Copies every property into a new instance; Keywords gets its own clone so edits to one
		/// copy's keyword set do not show in the other, while string, date and enum values are
		/// assigned as they are.
		/// </summary>
		object ICloneable.Clone()
		{
			EditableDocumentInformation eEditableDocumentInformation	= new EditableDocumentInformation();
			eEditableDocumentInformation.Activity						= this.Activity;
			eEditableDocumentInformation.Author							= this.Author;
			eEditableDocumentInformation.Bcc							= this.Bcc;
			eEditableDocumentInformation.CalendarDate					= this.CalendarDate;
			eEditableDocumentInformation.CalendarStartTime				= this.CalendarStartTime;
			eEditableDocumentInformation.CalendarEndTime				= this.CalendarEndTime;
			eEditableDocumentInformation.Cc								= this.Cc;
			eEditableDocumentInformation.Comment						= this.Comment;
			eEditableDocumentInformation.Company						= this.Company;
			eEditableDocumentInformation.IsDone							= this.IsDone;
			eEditableDocumentInformation.Keywords						= this.Keywords.Clone();
			eEditableDocumentInformation.IsoLanguage					= this.IsoLanguage;
			eEditableDocumentInformation.Orientation					= this.Orientation;
			eEditableDocumentInformation.Reminder						= this.Reminder;
			eEditableDocumentInformation.Subject						= this.Subject;
			eEditableDocumentInformation.To								= this.To;
			eEditableDocumentInformation.ToDoDueDate					= this.ToDoDueDate;
			return eEditableDocumentInformation;
		}

		/// <summary>
		/// Clones the object.
		/// </summary>
		/// <returns></returns>
        public EditableDocumentInformation Clone()
		{
			return (EditableDocumentInformation)(this as ICloneable).Clone();
		}
		#endregion
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the activity.
		/// </summary>
		/// <value>The activity.</value>
		public ActivityType Activity
		{
			get
			{
				return m_activity;
			}
			set
			{
				m_activity = value;
			}
		}

		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>The status.</value>
		public bool IsDone
		{
			get
			{
				return m_isDone;
			}
			set
			{
				m_isDone = value;
			}
		}

		/// <summary>
		/// Gets or sets the subject.
		/// </summary>
		/// <value>The subject.</value>
        public string Subject
        {
            get
            {
                return m_subject;
            }
            set
            {
                m_subject = value;
            }
        }

		/// <summary>
		/// Gets or sets the recipients 'To'.
		/// </summary>
		/// <value>The recipients 'To'.</value>
		public string To
		{
			get
			{
				return m_to;
			}
			set
			{
				m_to = value;
			}
		}

		/// <summary>
		/// Gets or sets the recipients 'Cc'.
		/// </summary>
		/// <value>The recipients 'Cc'.</value>
		public string Cc
		{
			get
			{
				return m_cc;
			}
			set
			{
				m_cc = value;
			}
		}

		/// <summary>
		/// Gets or sets the recipients 'Bcc'.
		/// </summary>
		/// <value>The recipients 'Bcc'.</value>
		public string Bcc
		{
			get
			{
				return m_bcc;
			}
			set
			{
				m_bcc = value;
			}
		}

		/// <summary>
		/// Gets or sets the reminder.
		/// </summary>
		/// <value></value>
		public bool Reminder
		{
			get
			{
				return m_reminder;
			}
			set
			{
				m_reminder = value;
			}
		}

		/// <summary>
		/// Gets or sets the date.
		/// </summary>
		/// <value></value>
		public DateTime ToDoDueDate
		{
			get
			{
				return m_toDoDueDate;
			}
			set
			{
				m_toDoDueDate = value;
			}
		}

		/// <summary>
		/// Gets or sets the date.
		/// </summary>
		/// <value>The date.</value>
		public DateTime CalendarDate
		{
			get
			{
				return m_calendarDate;
			}
			set
			{
				m_calendarDate = value;
			}
		}

		/// <summary>
		/// Gets or sets the start time.
		/// </summary>
		/// <value>The start time.</value>
		public TimeSpan CalendarStartTime
		{
			get
			{
				return m_calendarStartTime;
			}
			set
			{
				m_calendarStartTime = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the start date.
		/// </summary>
		/// <value>The start date.</value>
		public DateTime CalendarStartDateTime
		{
			get
			{
				// TimeSpan.MinValue marks "no start time set", so the hours and minutes fall back
				// to zero and the result is midnight of CalendarDate.
				int nHours = CalendarStartTime != TimeSpan.MinValue ? CalendarStartTime.Hours : 0;
				TimeSpan wholeHours = new TimeSpan( nHours, 0, 0 );
				// Only the minutes part of the remainder is used; seconds and days in the stored
				// TimeSpan are dropped. Example: 14:35:20 gives hours 14 and minutes 35, seconds
				// become 0.
				TimeSpan remainingTime = (CalendarStartTime != TimeSpan.MinValue )? CalendarStartTime - wholeHours : new TimeSpan( 0, 0, 0 );
				int nMinutes = remainingTime.Minutes;
				// The date part always comes from CalendarDate, so with CalendarDate still at
				// DateTime.MinValue this yields 0001-01-01 at the derived hour.
				return new System.DateTime( CalendarDate.Year, CalendarDate.Month, CalendarDate.Day, nHours, nMinutes, 0 );
			}
		}

		/// <summary>
		/// Gets or sets the end time.
		/// </summary>
		/// <value>The end time.</value>
		public TimeSpan CalendarEndTime
		{
			get
			{
				return m_calendarEndTime;
			}
			set
			{
				m_calendarEndTime = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the end date.
		/// </summary>
		/// <value>The end date.</value>
		public DateTime CalendarEndDateTime
		{
			get
			{
				// Same rule as the start time: TimeSpan.MinValue means unset and yields midnight
				// of CalendarDate.
				int nHours = CalendarEndTime != TimeSpan.MinValue ? CalendarEndTime.Hours : 0;
				TimeSpan wholeHours = new TimeSpan( nHours, 0, 0 );
				TimeSpan remainingTime = ( CalendarEndTime != TimeSpan.MinValue ) ? CalendarEndTime - wholeHours : new TimeSpan( 0, 0, 0 );
				int nMinutes = remainingTime.Minutes;
				return new System.DateTime( CalendarDate.Year, CalendarDate.Month, CalendarDate.Day, nHours, nMinutes, 0 );
			}
		}

		/// <summary>
		/// Gets or sets the keywords.
		/// </summary>
		/// <value>The keywords.</value>
		public Calbelia.Collections.CaseInsensitiveStringSet Keywords
		{
			get
			{
				return m_keywords;
			}
			set
			{
				m_keywords = value;
			}
		}

		/// <summary>
		/// Gets or sets the iso language.
		/// </summary>
		/// <value>The iso language.</value>
		public string IsoLanguage
		{
			get
			{
				return m_isoLanguage;
			}
			set
			{
				m_isoLanguage = value;
			}
		}

		/// <summary>
		/// Gets or sets the orientation.
		/// </summary>
		/// <value>The orientation.</value>
        public Page.OrientationType Orientation
        {
            get
            {
                return m_orientation;
            }
            set
            {
                m_orientation = value;
            }
        }

		/// <summary>
		/// Gets or sets the author.
		/// </summary>
		/// <value>The author.</value>
        public string Author
        {
            get
            {
                return m_author;
            }
            set
            {
                m_author = value;
            }
        }

        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        /// <value>The company.</value>
        public string Company
        {
            get
            {
                return m_company;
            }
            set
            {
                m_company = value;
            }
        }

		/// <summary>
		/// Gets or sets the comment.
		/// </summary>
		/// <value>The comment.</value>
		public string Comment
		{
			get
			{
				return m_comment;
			}
			set
			{
				m_comment = value;
			}
		}
        #endregion 

		#region UpdateWithICRResults
		/// <summary>
		/// Updates the EditableDocumentInformation with ICR results.
		/// </summary>
		/// <param name="page">The page on which we want to update the EditableDocumentInformation.</param>
		public void UpdateWithICRResults( Page page )
		{
			//Don't update the EditableDocumentInformation if no layer
			if( page.Layers.Count == 0 )
				return;

			// These flags are reset for every area inside the loop, so each multi-field group is
			// updated once per area it matches rather than once per page.
			bool bToUpdated;
			bool bDueDateUpdated;
			bool bCalendarDateUpdated;
			bool bCalendarStartTimeUpdated;
			bool bCalendarEndTimeUpdated;

			// Browse the page areas
			foreach( Area currentArea in page.Areas )
			{
				//Re-init booleans
				bToUpdated					= false;
				bDueDateUpdated				= false;
				bCalendarDateUpdated		= false;
				bCalendarStartTimeUpdated	= false;
				bCalendarEndTimeUpdated		= false;

				// Only areas carrying ink from the most recent download layer are re-read; areas
				// untouched in that download keep their earlier values.
				if( currentArea.GetLayer( page.LastLayer.DownloadId ) != null )
				{
					switch( currentArea.Name )
					{
						// Update the subject
						case "subject":
							// Assumes the recognition attribute is present on the subject area; a
							// missing entry throws here and is not caught in this method.
							Subject = currentArea.CustomAttributes[ "calbelia_recognition_result" ].ToString();
							break;
						// Update the recipients "more than one field"
						case "to":
						case "to2":
							if( !bToUpdated )
							{
								UpdateTo( page );
								bToUpdated = true;
							}
							break;
						// Update the due date "more than one field"
						case "dueday":
						case "duemonth":
						case "dueyear":
							if( !bDueDateUpdated )
							{
								UpdateDueDate( page );
								bDueDateUpdated = true;
							}
							break;
						// Update the calendar Date "more than one field"
						case "startday":
						case "startmonth":
						case "startyear":
							if( !bCalendarDateUpdated )
							{
								UpdateCalendarDate( page );
								bCalendarDateUpdated = true;
							}
							break;
						// Update the calendar Start time "more than one field"
						case "startminute":
						case "starthour":
						case "startam":
						case "startpm":
							if( !bCalendarStartTimeUpdated )
							{
								UpdateCalendarStartTime( page );
								bCalendarStartTimeUpdated = true;
							}
							break;
						// Update the calendar End time "more than one field"
						case "endminute":
						case "endhour":
						case "endam":
						case "endpm":
							if( !bCalendarEndTimeUpdated )
							{
								UpdateCalendarEndTime( page );
								bCalendarEndTimeUpdated = true;
							}
							break;
					}
				}
			}
		}
		#endregion

		#region UpdateTo
		/// <summary>
		///Set the To field in EditableDocumentInformation with regard to the To2 field.
		/// </summary>
		/// <param name="page">current page</param>
		protected void UpdateTo( Page page )
		{
			// Any failure while reading the areas is logged and leaves To unchanged.
			try
			{
				// Determine the boxes count and the To fields result
				Area areaTo = page.GetArea( "to" );
				int nBoxCount	= areaTo.GetICRBoxCount();
				string sTo		= areaTo.CustomAttributes[ "calbelia_recognition_result" ].ToString();

				// Determine the To2 field result
				Area areaTo2	= page.GetArea( "to2" );
				string sTo2		= String.Empty;

				if( areaTo2 == null )
					t.Warning( "To2 field doesn't exist!" );
				else
					sTo2 = areaTo2.CustomAttributes[ "calbelia_recognition_result" ].ToString();

				// When the second field has text, the first is joined to it with one space only if
				// the first field did not fill all its boxes. Example: 10 boxes holding "john"
				// gives "john " + sTo2; 4 boxes holding "john" gives "john" + sTo2 with no space.
				if( sTo2.Length > 0 )
				{
					int nToChange = 0;

					if( nBoxCount - sTo.Length > 0 )
						nToChange = 1;

					To = sTo.PadRight( sTo.Length + nToChange ) + sTo2;
				}
				else 
					To = sTo;
			}
			catch( Exception excp )
			{
				t.Error( "Failed to update the 'To' field : " + excp.Message );
			}
		}
		#endregion

		#region UpdateDueDate
		/// <summary>
		/// Set the DueDate field in EditableDocumentInformation
		/// </summary>
		/// <param name="page">current page</param>
		protected void UpdateDueDate( Page page )
		{
			try
			{
				int nDay	= Convert.ToInt32( page.GetArea( "dueday" ).CustomAttributes[ "calbelia_recognition_result" ].ToString() );
				int nMonth	= Convert.ToInt32( page.GetArea( "duemonth" ).CustomAttributes[ "calbelia_recognition_result" ].ToString() );
				int nYear	= Convert.ToInt32( page.GetArea( "dueyear" ).CustomAttributes[ "calbelia_recognition_result" ].ToString() );

				// The year field holds two digits added to 2000, so "7" becomes 2007.
				ToDoDueDate = new DateTime( 2000 + nYear, nMonth, nDay, 0, 0, 0, 0 );
			}
			catch( Exception excp )
			{
				t.Error( "Failed to update the 'DueDate' field : " + excp.Message );
			}
		}
		#endregion

		#region UpdateCalendarDate
		/// <summary>
		/// Set the CalendarDate field in EditableDocumentInformation
		/// </summary>
		/// <param name="page">current page</param>
		protected void UpdateCalendarDate( Page page )
		{
			try
			{
				int nDay	= Convert.ToInt32( page.GetArea( "startday" ).CustomAttributes[ "calbelia_recognition_result" ].ToString() );
				int nMonth	= Convert.ToInt32( page.GetArea( "startmonth" ).CustomAttributes[ "calbelia_recognition_result" ].ToString() );
				int nYear	= Convert.ToInt32( page.GetArea( "startyear" ).CustomAttributes[ "calbelia_recognition_result" ].ToString() );

				// Same two-digit year rule as the due date: 2000 plus the recognised year.
				CalendarDate = new DateTime( 2000 + nYear, nMonth, nDay, 0, 0, 0, 0 );
			}
			catch( Exception excp )
			{
				t.Error( "Failed to update the 'CalendarDate' field : " + excp.Message );
			}
		}
		#endregion

		#region UpdateCalendarStartTime
		/// <summary>
		/// Set the StartTime field in EditableDocumentInformation
		/// </summary>
		/// <param name="page">current page</param>
		protected void UpdateCalendarStartTime( Page page )
		{
			try
			{
				int nMinute	= Convert.ToInt32( page.GetArea( "startminute" ).CustomAttributes[ "calbelia_recognition_result" ].ToString() );
				int nHour	= Convert.ToInt32( page.GetArea( "starthour" ).CustomAttributes[ "calbelia_recognition_result" ].ToString() );
				
				ArrayList alAreaAMPM = new ArrayList(2);
				alAreaAMPM.Add( page.GetArea( "startam" ) );
				alAreaAMPM.Add( page.GetArea( "startpm" ) );

				// Whichever of the AM and PM boxes was written last decides the half of the day;
				// if neither was written, the hour is taken as AM.
				Area areaLastModified = page.GetLastModifiedArea( alAreaAMPM );

				int nAMPM = 0;
				if( (areaLastModified != null) &&
					(areaLastModified.Name == "startpm") && (nHour != 12) )
					nAMPM = 12;

				// PM adds 12 hours to an hour other than 12. The result is not range-checked; a TimeSpan built from
				// out-of-range values carries over into days.
				CalendarStartTime =  new TimeSpan( nHour + nAMPM, nMinute, 0);
			}
			catch( Exception excp )
			{
				t.Error( "Failed to update the 'CalendarStartTime' field : " + excp.Message );
			}
		}
		#endregion

		#region UpdateCalendarEndTime
		/// <summary>
		/// Set the EndTime field in EditableDocumentInformation
		/// </summary>
		/// <param name="page">current page</param>
		protected void UpdateCalendarEndTime( Page page )
		{
			try
			{
				int nMinute	= Convert.ToInt32( page.GetArea( "endminute" ).CustomAttributes[ "calbelia_recognition_result" ].ToString() );
				int nHour	= Convert.ToInt32( page.GetArea( "endhour" ).CustomAttributes[ "calbelia_recognition_result" ].ToString() );

				ArrayList alAreaAMPM = new ArrayList(2);
				alAreaAMPM.Add( page.GetArea( "endam" ) );
				alAreaAMPM.Add( page.GetArea( "endpm" ) );
				
				Area areaLastModified = page.GetLastModifiedArea( alAreaAMPM );

				// PM adds 12 to the hour before the range check, except for a written 12, which
				// stays 12.
				if( (areaLastModified != null) &&
					(areaLastModified.Name == "endpm") && (nHour != 12) )
					nHour += 12;

				// Check that hours and minutes are valid before to construct the TimeSpan object
				if( ( nHour < 0 ) || ( nHour > 23 ) || ( nMinute < 0 ) || ( nMinute > 59) )
					t.Warning( "Recognized time is not valid : " + nHour + ":" + nMinute );
				else
					CalendarEndTime = new TimeSpan( nHour, nMinute, 0);
			}
			catch( Exception excp )
			{
				t.Error( "Failed to update the 'CalendarEndTime' field : " + excp.Message );
			}
		}
		#endregion
	}
}
