/*
 * Drives an installed Lotus Notes client through COM late binding to compose a mail memo, a to-do
 * or a calendar entry from pen document pages. The constructor creates the Notes session and UI
 * workspace, reads the mail server, mail file and location from the Notes environment, makes that
 * location current, opens the mail database and restores a minimized Notes window. Each public
 * Create method asks PluginsData for batches of pages and builds one compose document per batch.
 * It fills fields through FieldSetText and imports each page, rendered to a JPEG in the temp
 * folder, into Body. Its finally block releases the document, workspace and session, so a helper
 * serves a single Create call, and IBMAction.InvokeAction builds a new helper per action.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using Calbelia.Configuration;
using Calbelia.Configuration.Registry;
using Calbelia.OS;
using Calbelia.Pen.ImageSerializer;
using Calbelia.Pen.Utilities;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.PlugIns.Business;

namespace Calbelia.Pen.Actions.IBMActions.LotusNotes
{
	/// <summary>
	/// ActiveX object parameter list
	/// </summary>
	public class LotusNotesHelper
	{
		#region ActiveX parameters		
		/// <summary>
		/// ActiveX interface names
		/// </summary>
		private const string NotesSession = "Notes.NotesSession";
		private const string NotesWorkspace = "Notes.NotesUIWorkspace";

		/// <summary>
		/// Method/Property names
		/// </summary>
		private const string GetEnvironmentString = "GetEnvironmentString";
		private const string SetCurrentLocation = "SetCurrentLocation";

		/// <summary>
		/// Location names
		/// </summary>
		private const string Location = "Location";

		/// <summary>
		/// Compose object names
		/// </summary>
		private const string ComposeDocument = "ComposeDocument";
		private const string CurrentDocument = "CurrentDocument";

		/// <summary>
		/// ActiveX type names
		/// </summary>
		private const string Memo = "Memo";
		private const string Todo = "To Do";
		private const string Calendar = "Calendar Entry";

		/// <summary>
		/// Field names
		/// </summary>
		private const string Subject = "Subject";
		private const string EnterSendTo = "EnterSendTo";
		private const string EnterCopyTo = "EnterCopyTo";
		private const string EnterBlindCopyTo = "EnterBlindCopyTo";
		private const string MailServer = "MailServer";
		private const string MailFile = "MailFile";
		private const string GotoField = "GotoField";
		private const string Import = "Import";
		private const string Body = "Body";
		private const string DueDate = "DueDate";
		private const string Alarms = "Alarms";
		private const string StartDate = "StartDate";
		private const string StartTime = "StartTime";
		private const string EndDate = "EndDate";
		private const string EndTime = "EndTime";

		/// <summary>
		/// Method names
		/// </summary>
		private const string FieldSetText = "FieldSetText";
		private const string Close = "Close";

		/// <summary>
		/// Image format type
		/// </summary>
		private const string JpegImage = "JPEG IMAGE";

		/// <summary>
		/// Notes registry path
		/// </summary>
		private const string NotesRegistry = @"HKEY_CLASSES_ROOT\Notes.NotesSession\CLSID\";
		#endregion

		/// <summary>
		/// ActiveX objects
		/// </summary>
		private object m_lnSession = null;
		private object m_lnWorkspace = null;
		private object m_lnDocument = null;
		private object m_lnMailServer = null;
		private object m_lnMailFile = null;
		private object m_lnLocation = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public LotusNotesHelper()
		{
			try
			{
				// GetTypeFromProgID returns null for an unregistered ProgID, so CreateInstance
				// then throws; the catch below swallows it and leaves these fields null, and later
				// Create calls fail inside their own try blocks.
				m_lnSession = Activator.CreateInstance(Type.GetTypeFromProgID(NotesSession));
				m_lnWorkspace = Activator.CreateInstance(Type.GetTypeFromProgID(NotesWorkspace));  

				// One two-slot array is reused for all three GetEnvironmentString calls; only the
				// variable name in slot 0 changes, and the flag in slot 1 stays true.
				object[] args = new object[2];
				args[0] = MailServer;
				args[1] = true;
				m_lnMailServer = m_lnSession.GetType().InvokeMember(GetEnvironmentString, BindingFlags.InvokeMethod, null, m_lnSession, args);

				args[0] = MailFile;
				args[1] = true;
				m_lnMailFile = m_lnSession.GetType().InvokeMember(GetEnvironmentString, BindingFlags.InvokeMethod, null, m_lnSession, args);

				args[0] = Location;
				args[1] = true;
				m_lnLocation = m_lnSession.GetType().InvokeMember(GetEnvironmentString, BindingFlags.InvokeMethod, null, m_lnSession, args);
				
				// The location read from the environment is made current before the mail database
				// is opened below.
				args = new object[1];
				args[0] = m_lnLocation;
				m_lnWorkspace.GetType().InvokeMember(SetCurrentLocation, BindingFlags.InvokeMethod, null, m_lnWorkspace, args);

				// OpenDatabase receives the server and file read above, two empty strings and two
				// false flags.
				args = new object[6];
				args[0] = m_lnMailServer;
				args[1] = m_lnMailFile;
				args[2] = string.Empty;
				args[3] = string.Empty;
				args[4] = false;
				args[5] = false;
				m_lnWorkspace.GetType().InvokeMember("OpenDatabase", BindingFlags.InvokeMethod, null, m_lnWorkspace, args);

				ShowLotusNotes();

			}
			catch (Exception)
			{ 
			}
		}

		/// <summary>
		/// Compose email
		/// </summary>
		/// <param name="data"></param>
		public void CreateEmail(PluginsData data)
		{
			Page[] pages;
			try
			{
				// GetNextPages(true) starts the iteration and the parameterless calls continue it
				// until null. Each non-null batch composes a separate memo; if the first call
				// returns null, nothing is composed but cleanup still runs.
				for(pages = data.GetNextPages(true); pages != null; pages = data.GetNextPages())
				{
					BuildEmail(pages, data.DocumentName, data.DocInfo);
				}
			}
			catch(Exception) 
			{
			}
			finally
			{
				// This cleanup runs on success and on failure. Once the workspace and session are
				// released, this helper cannot compose again.
				if (m_lnDocument != null)
					Marshal.ReleaseComObject(m_lnDocument);
				if (m_lnWorkspace != null)
					Marshal.ReleaseComObject(m_lnWorkspace);
				if (m_lnSession != null)
					Marshal.ReleaseComObject(m_lnSession);
				GC.Collect(GC.MaxGeneration);
			}
		}

		private void BuildEmail(Page[] pages, string documentName, EditableDocumentInformation edi)
		{
			object[] args = new object[3];
			args[0] = m_lnMailServer;
			args[1] = m_lnMailFile;
			args[2] = Memo;
			// The Memo form is composed in the mail database found by the constructor.
			// m_lnDocument is overwritten per batch, so the finally block in CreateEmail releases
			// the most recent one.
			m_lnDocument = m_lnWorkspace.GetType().InvokeMember(ComposeDocument, BindingFlags.InvokeMethod, null, m_lnWorkspace, args);
			
			// The array is reallocated once and reused for each FieldSetText call: slot 0 holds
			// the field name and slot 1 the text.
			args = new object[2];
			args[0] = Subject;
			args[1] = edi.Subject;
			m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);		

			args[0] = EnterSendTo;
			args[1] = edi.To;
			m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);
			
			args[0] = EnterCopyTo;
			args[1] = edi.Cc;
			m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);

			args[0] = EnterBlindCopyTo;
			args[1] = edi.Bcc;
			m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);

			// The body text is added only when Configuration.Advertise is true. It is three blank
			// lines followed by four resource strings joined by newlines, and it is written before
			// the page images are imported.
			if (Configuration.Advertise == true)
			{
				string bodyContent = "\n\n\n" +
					Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine1")+
					"\n"+
					Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine2")+
					"\n"+
					Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine3")+
					"\n"+
					Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine4");

				args[0] = Body;
				args[1] = bodyContent;
				m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);
			}

			AddAttachments(ref m_lnDocument, pages, documentName);
		}

		/// <summary>
		/// Compose task
		/// </summary>
		/// <param name="data"></param>
		public void CreateTask(PluginsData data)
		{
			Page[] pages;
			try
			{
				for(pages = data.GetNextPages(true); pages != null; pages = data.GetNextPages())
				{
					BuildTask(pages, data.DocumentName, data.DocInfo);
				}
			}
			catch(Exception) 
			{
			}
			finally
			{
				if (m_lnDocument != null)
					Marshal.ReleaseComObject(m_lnDocument);
				if (m_lnWorkspace != null)
					Marshal.ReleaseComObject(m_lnWorkspace);
				if (m_lnSession != null)
					Marshal.ReleaseComObject(m_lnSession);
				GC.Collect(GC.MaxGeneration);
			}
		}

		private void BuildTask(Page[] pages, string documentName, EditableDocumentInformation edi)
		{
			object[] args = new object[5];
			args[0] = m_lnMailServer;
			args[1] = m_lnMailFile;
			args[2] = Todo;
			args[3] = 500;
			args[4] = 500;
			m_lnDocument = m_lnWorkspace.GetType().InvokeMember(ComposeDocument, BindingFlags.InvokeMethod, null, m_lnWorkspace, args);
			
			args = new object[2];
			args[0] = Subject;
			args[1] = edi.Subject;
			m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);
			
			// DateTime.MinValue marks an unset due date, and the field is then left blank.
			// ToLongDateString formats with the current culture.
			if (edi.ToDoDueDate != DateTime.MinValue)
			{
				args[0] = DueDate;
				args[1] = edi.ToDoDueDate.ToLongDateString();
				m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);
			}

			// Alarms is written as the text "1" only when a reminder is requested; otherwise the
			// form keeps its own value.
			if (edi.Reminder == true)
			{
				args[0] = Alarms;
				args[1] = "1";
				m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);				
			}

			AddAttachments(ref m_lnDocument, pages, documentName);
		}

		/// <summary>
		/// Compose calendar appointment
		/// </summary>
		/// <param name="data"></param>
		public void CreateAppointment(PluginsData data)
		{
			Page[] pages;
			try
			{
				for(pages = data.GetNextPages(true); pages != null; pages = data.GetNextPages())
				{
					BuildAppointment(pages, data.DocumentName, data.DocInfo);
				}
			}
			catch(Exception) 
			{
			}
			finally
			{
				if (m_lnDocument != null)
					Marshal.ReleaseComObject(m_lnDocument);
				if (m_lnWorkspace != null)
					Marshal.ReleaseComObject(m_lnWorkspace);
				if (m_lnSession != null)
					Marshal.ReleaseComObject(m_lnSession);
				GC.Collect(GC.MaxGeneration);
			}
		}

		private void BuildAppointment(Page[] pages, string documentName, EditableDocumentInformation edi)
		{
			object[] args = new object[5];
			args[0] = m_lnMailServer;
			args[1] = m_lnMailFile;
			args[2] = Calendar;
			args[3] = 500;
			args[4] = 500;
			m_lnDocument = m_lnWorkspace.GetType().InvokeMember(ComposeDocument, BindingFlags.InvokeMethod, null, m_lnWorkspace, args);				
			
			args = new object[2];
			args[0] = Subject;
			args[1] = edi.Subject;
			m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);
			
			// The single calendar date goes into both StartDate and EndDate, so the entry begins
			// and ends on the same day.
			if (edi.CalendarDate != DateTime.MinValue)
			{
				args[0] = StartDate;
				args[1] = edi.CalendarDate.ToLongDateString();
				m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);
				args[0] = EndDate;
				args[1] = edi.CalendarDate.ToLongDateString();
				m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);
			}

			// Each time field is written only when the corresponding DateTime property is not
			// MinValue. The text is the ToString output of the matching time property.
			if (edi.CalendarStartDateTime != DateTime.MinValue)
			{
				args[0] = StartTime;
				args[1] = edi.CalendarStartTime.ToString();
				m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);						
			}

			if (edi.CalendarEndDateTime != DateTime.MinValue)
			{
				args[0] = EndTime;
				args[1] = edi.CalendarEndTime.ToString();
				m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);
			}

			if (edi.Reminder == true)
			{
				args[0] = Alarms;
				args[1] = "1";
				m_lnDocument.GetType().InvokeMember(FieldSetText, BindingFlags.InvokeMethod, null, m_lnDocument, args);				
			}
			
			AddAttachments(ref m_lnDocument, pages, documentName);
		}

		private void AddAttachments(ref object lnDocument, Page[] pages, string documentName)
		{
			try
			{
				// Pages are visited from last to first. For example, with three pages the indices
				// are 2, 1, 0, and each image is imported after moving to Body. An exception stops
				// the remaining pages and is swallowed, so the document keeps the images imported
				// so far.
				for (int i = pages.Length; i > 0; i--)
				{					
					string filePath = GenerateImage(documentName, pages[i - 1], i - 1);

					if (filePath.Length != 0)
					{
						object[] args = new object[1];
						args[0] = Body;
						lnDocument.GetType().InvokeMember(GotoField, BindingFlags.InvokeMethod, null, lnDocument, args);
		
						args = new object[2];
						args[0] = JpegImage;
						args[1] = filePath;
						lnDocument.GetType().InvokeMember(Import, BindingFlags.InvokeMethod, null, lnDocument, args);
					}
				}
			}
			catch(Exception) 
			{
			}
		}

		private string GenerateImage(string documentName, Page page, int pageIndex)
		{
			// The file name is the document name with every ".pen" removed, a space and a
			// three-digit page index. For example, "C:\Docs\Trip.pen" with index 4 gives "Trip
			// 004.jpg". GetFileName drops the directory, so the file lands in the temp folder and
			// overwrites any earlier file of that name.
			string imgPath = documentName.Replace(".pen", string.Empty) + " " + pageIndex.ToString("000") + ".jpg";

			imgPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(imgPath));			

			try
			{
				DrawingManager drawing = new DrawingManager(page);
		 
				// A page with layers is rendered as its drawing areas only, cropped to the area
				// bounds. A page without layers drops the background image and uses the full page
				// bounds.
				if (page.DrawingArea.Layers.Count > 0)
				{
					drawing.GraphicsPage.Settings = new GraphicsPageSettings((int)Area.AreaType.Drawing);
					drawing.DrawingContext.Bounds = DrawingContext.BoundsType.AreasBounds;
					drawing.CalculateBounds();
				}
				else
				{
					drawing.BackgroundImage = null;
					drawing.DrawingContext.Bounds = DrawingContext.BoundsType.PageBounds;
				}			

				ImageGenerator imageGenerator = new ImageGenerator(drawing);
				Bitmap image = imageGenerator.GetBitmap();	
				// Rendering or saving errors are swallowed, and the path is returned either way.
				ImageSerializer.ImageSerializer.SaveAs(image, imgPath, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			catch(Exception)
			{
			}
			
			return imgPath;
		}
		/// <summary>
		/// Shows lotus notes where it is minimized
		/// Moves Lotus Notes to foreground if it is not already in foreground.
		/// </summary>
		public void ShowLotusNotes()
		{			
			try
			{
				// Only the first process named NLNOTES is examined. Its main window is restored
				// only when GetWindowLong shows the minimized style bit set.
				System.Diagnostics.Process[] allProcess = System.Diagnostics.Process.GetProcessesByName("NLNOTES");
				if(allProcess.Length > 0)
				{
					long val =  User32.GetWindowLong(allProcess[0].MainWindowHandle,User32.GWL_STYLE);
					if((val&User32.WS_MINIMIZED) == User32.WS_MINIMIZED)
						User32.ShowWindow(allProcess[0].MainWindowHandle,User32.SW_RESTORE);
				}
			}
			catch(Exception)
			{
			}
			finally
			{
				GC.Collect(GC.MaxGeneration);
			}
		}

		/// <summary>
		/// Check if Notes is installed
		/// </summary>
		/// <returns></returns>
		public static bool IsNotesInstalled()
		{
			IConfiguration configuration = new RegistryManager();
			// Notes counts as installed when the registry holds the CLSID key under
			// Notes.NotesSession in HKEY_CLASSES_ROOT. IBMAction.Introspection turns any exception
			// from this check into false.
			return configuration.ContainsKey(NotesRegistry);			
		}
	}
}
