/*
 * Drives Outlook through late-bound COM calls to turn pages of pen data into mail items, tasks or
 * appointments, each page rendered to a temporary JPEG and attached. The constructor reads a MAPI
 * profile from the registry, creates the Outlook application, gets the MAPI namespace and logs on,
 * and the Create methods then reuse that shared application and namespace. Each Create method
 * loops over page batches from the PluginsData, creates one item per batch, sets its properties
 * and stores the item's attachments collection in a field that AddAttachments then fills. For
 * mail, when CDO is present, the item is saved, closed, handed to CDO by entry ID, reopened after
 * a new logon and given an HTML body that refers to the images by content ID.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;

using Calbelia.Core;
using Calbelia.Configuration;
using Calbelia.Diagnostics.Traces;
using Calbelia.Configuration.Registry;
using Calbelia.Pen.Actions.MicrosoftActions.Cdo;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.ImageSerializer;

namespace Calbelia.Pen.Actions.MicrosoftActions.Outlook
{
	/// <summary>
	/// Outlook objects are held as plain object fields, and every member is reached by name through
	/// Type.InvokeMember with the string constants below rather than through typed interop.
	/// </summary>
	public class OutlookHelper
	{
		# region Declaration Section
		# region Outlook Variables

		private object		m_olApplication		= null;
		private object		m_olMailItem		= null;
		private object		m_olAppointment		= null;
		private object		m_olTaskItem		= null;
		private object		m_olNameSpace		= null;
		/// <summary>
		/// Set by each Create method just before AddAttachments, which adds files to it;
		/// m_olAttachment below keeps the last attachment returned by Add.
		/// </summary>
		private object		m_olAttachments		= null;
		private object		m_olAttachment		= null;
    	/// <summary>
    	/// Readonly, so it is assigned only in the constructor; it stays empty unless
    	/// Configuration.Advertise is true, and is then used as the plain mail body or, with
    	/// newlines turned into &lt;BR&gt;, as the tail of the HTML body.
    	/// </summary>
    	private readonly	string 	m_mailAdvertisement	= String.Empty;

		/// <summary>
		/// Entry ID of the saved mail item, passed to CDO and then used with GetItemFromID to
		/// reopen the same item after logging on again.
		/// </summary>
		private string		m_olMailEntryId		= string.Empty;
		/// <summary>
		/// Profile name passed to Logon; left empty when the registry lookup fails or the system
		/// matches none of the checked Windows versions.
		/// </summary>
		private string		m_olProfile			= string.Empty;

		private PluginsData	m_data				= null;

        # endregion

		# region Private Constants
		private const string COutlookApplication				= "Outlook.Application";
		/// <summary>
		/// Read by IsOutlookInstalled; a value such as "Outlook.Application.11" yields 11, the part
		/// after the last dot.
		/// </summary>
		private const string COutlookRegistry					= @"HKEY_CLASSES_ROOT\Outlook.Application\CurVer\";
		/// <summary>
		/// Static and written only by IsOutlookInstalled.
		/// </summary>
		static int m_olVersion = 0;


		//Profiles
		private const string CProfileWin98AndMe				= @"HKEY_CURRENT_USER\Software\Microsoft\Windows Messaging Subsystem\Profiles\";
		private const string CProfileWin2kAndXp				= @"HKEY_CURRENT_USER\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\";
		private const string CDefaultProfile				= "DefaultProfile";

		//Mail Client
		private const string CDefaultMailPath					= "HKEY_LOCAL_MACHINE\\SOFTWARE\\Clients\\Mail\\";
		/* Create Object Type */
		private const string CGetNamespace						= "GetNamespace";
		/// <summary>
		/// Only argument passed to GetNamespace, both in the constructor and when CreateEmail logs
		/// on again.
		/// </summary>
		private const string CMapi								= "MAPI";
		
		/// <summary>
		/// Called with the entry ID and Type.Missing in place of the optional store ID.
		/// </summary>
		private const string CGetItemFromID = "GetItemFromID";
		private const string CCreateItem						= "CreateItem";
		private const string COlAttachments						= "Attachments";
		private const string CDisplay							= "Display";
		private const string CSubject							= "Subject";
		private const string CTo								= "To";
		private const string CCC								= "CC";
		private const string CBCC								= "BCC";
		private const string CNoAging							= "NoAging";
		private const string CLogon								= "Logon";
		private const string COlAdd								= "Add";
		private const string CBody								= "Body";
		private const string CHTMLBody							= "HTMLBody";
		private const string CDueDate							= "DueDate";
		private const string CReminderSet						= "ReminderSet";
		private const string CSave								= "Save";
		private const string CLogoff							= "Logoff";
		private const string CStart								= "Start";
		private const string CEnd								= "End";
		private const string CClose								= "Close";
		private const string CEntryID							= "EntryID";
		private const string CQuit								= "Quit";

		/*Default Client*/
		private const string CDefaultClientName					= "Microsoft Outlook";


		/* Import Constants */
		private const int olVisible								= 0;
		
		/* Common Constants */
		private const int olMailItem							= 0;
		private const int olAppointmentItem						= 1;
		private const int olTaskItem							= 3;
		private const int olByValue								= 1;
		/// <summary>
		/// Passed to Close so the item is saved before it is closed.
		/// </summary>
		private const int	olSave								= 0;

		# endregion
		# endregion

		#region Helpers

		/// <summary>
		/// Trace object for this class.
		/// </summary>
		private static LogTrace m_logTrace = new LogTrace(System.Diagnostics.TraceLevel.Error);
        		
		# endregion

		# region Constructors

		/// <summary>
		/// GetDefaultProfile must run before Logon because Logon passes m_olProfile, along with a
		/// null password, true to show the profile dialog and true for a new session. Any failure
		/// is only logged, so the object can still be built with m_olApplication or m_olNameSpace
		/// left null.
		/// </summary>
		public OutlookHelper(PluginsData data)
		{
			try
			{
				//Set the profile on which outlook is having default account
				GetDefaultProfile();
                m_data = data;

				//Create a Outlook Application
				m_olApplication = Activator.CreateInstance(Type.GetTypeFromProgID(COutlookApplication));

				//'Get the Outlook namespace
				m_olNameSpace = m_olApplication.GetType( ).InvokeMember(CGetNamespace, BindingFlags.InvokeMethod, null,
                    m_olApplication, new object[] { CMapi });

				//'Enable "Security" and enter your profile ID. 
                m_olNameSpace.GetType().InvokeMember(CLogon, BindingFlags.InvokeMethod, null, m_olNameSpace, new Object[] { 
                    m_olProfile, null, true, true });

				// The text is three newlines, then the four resource lines each ended by a
				// newline, then one more blank line.
				if (Configuration.Advertise)
				{
					m_mailAdvertisement = "\n\n\n"
										+ Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine1") + "\n"
										+ Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine2") + "\n"
										+ Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine3") + "\n"
										+ Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine4") + "\n\n";
				}

			}
			catch(Exception ex)
			{
				m_logTrace.Error("OutlookHelper() : " + ex.Message + ex.StackTrace);
			}
		}


		# endregion

		# region Public Methods

		/// <summary>
		/// Makes Outlook the default mail client while the items are built and writes the previous
		/// value back afterwards; the restore sits after the catch, so it also runs when building
		/// an item throws.
		/// </summary>
		public void CreateEmail()
		{
			string defaultMailClient = MakeDefaultMailClient(CDefaultClientName);
			
			try
			{
			    // A null batch ends the loop; only this first call passes true, later calls pass
			    // nothing.
			    Page[] pages = m_data.GetNextPages(true);

				while(pages != null)
				{
					//Base OutlookMailMessage
					m_olMailItem = m_olApplication.GetType( ).InvokeMember(CCreateItem, BindingFlags.InvokeMethod, null,
						m_olApplication, new Object[] {olMailItem});

					m_olMailItem.GetType().InvokeMember(CSubject, BindingFlags.PutDispProperty, null, m_olMailItem, new Object[] {m_data.DocInfo.Subject});
					m_olMailItem.GetType().InvokeMember(CTo, BindingFlags.PutDispProperty, null, m_olMailItem, new Object[] {m_data.DocInfo.To});
					m_olMailItem.GetType().InvokeMember(CCC, BindingFlags.PutDispProperty, null, m_olMailItem, new Object[] {m_data.DocInfo.Cc});
					m_olMailItem.GetType().InvokeMember(CBCC, BindingFlags.PutDispProperty, null, m_olMailItem, new Object[] {m_data.DocInfo.Bcc});
					m_olMailItem.GetType().InvokeMember(CNoAging, BindingFlags.PutDispProperty, null, m_olMailItem, new Object[] {true});
					
					// Stored in the field because AddAttachments reads the collection from there
					// rather than from a parameter.
					m_olAttachments = m_olMailItem.GetType().InvokeMember(COlAttachments, BindingFlags.GetProperty, null, m_olMailItem, null);

                    AddAttachments(pages, m_data.DocumentName);

					//Create an email with CDO
					if (CdoHelper.IsCdoInstalled())
					{
						//MAPIItemClose with save
						m_olMailItem.GetType( ).InvokeMember(CClose, BindingFlags.InvokeMethod, null, m_olMailItem, new Object[] {olSave});
                    	
						//MAPIItemGetEntryID, used to access to the email by CDO
						m_olMailEntryId = (string)m_olMailItem.GetType().InvokeMember(CEntryID, BindingFlags.GetProperty, null, m_olMailItem, null);
						//MAPISessionLogoff
						m_olNameSpace.GetType().InvokeMember(CLogoff, BindingFlags.InvokeMethod, null, m_olNameSpace, null);
						//Release all the objects 
						Marshal.ReleaseComObject(m_olMailItem);
						Marshal.ReleaseComObject(m_olAttachment);
						Marshal.ReleaseComObject(m_olAttachments);
						Marshal.ReleaseComObject(m_olNameSpace);
						m_olMailItem = null;
						m_olAttachment = null;
						m_olAttachments = null;
						m_olNameSpace = null;
						// Collects after every reference to the saved item and the namespace has
						// been dropped, before CDO opens the item by its entry ID.
						GC.Collect(GC.MaxGeneration);
						
						// Both branches log on again and reopen the item by entry ID, because the
						// namespace was logged off and released above; only when CDO reports
						// success does the item get an HTML body, otherwise it gets the plain
						// advertisement text.
						if (CdoHelper.AddCustomProperty(m_olMailEntryId, m_olProfile))
						{

							//'Get the Outlook namespace
							m_olNameSpace = m_olApplication.GetType( ).InvokeMember(CGetNamespace, BindingFlags.InvokeMethod, null,
								m_olApplication, new Object[] { CMapi });
							//'Enable "Security" and enter your profile ID. 
							m_olNameSpace.GetType().InvokeMember(CLogon, BindingFlags.InvokeMethod, null, m_olNameSpace, new Object[] { 
								m_olProfile, null, true, true});
							m_olMailItem = m_olNameSpace.GetType( ).InvokeMember(CGetItemFromID, BindingFlags.InvokeMethod, null,
								m_olNameSpace, new Object[] { m_olMailEntryId, System.Type.Missing});
                            
							string advertisement = "";
							// For two pages this builds an IMG tag for cid:Image-0 and another for
							// cid:Image-1, each followed by two paragraph tags, and then the
							// advertisement with every newline replaced by <BR>.
							for (int indexImage = 0; indexImage < pages.Length; indexImage++)
							{
								advertisement += @"<IMG align=baseline border=0 hspace=0 src=cid:Image-" + indexImage.ToString() + "> <P><P>";
							}
							advertisement += m_mailAdvertisement.Replace("\n", "<BR>");
                            
							m_olMailItem.GetType().InvokeMember(CHTMLBody, BindingFlags.PutDispProperty, null, m_olMailItem, 
								new Object[] {advertisement});
						}
						else
						{
							//'Get the Outlook namespace
							m_olNameSpace = m_olApplication.GetType( ).InvokeMember(CGetNamespace, BindingFlags.InvokeMethod, null,
								m_olApplication, new Object[] { CMapi });
							//'Enable "Security" and enter your profile ID. 
							m_olNameSpace.GetType().InvokeMember(CLogon, BindingFlags.InvokeMethod, null, m_olNameSpace, new Object[] { 
								m_olProfile, null, true, true});
							m_olMailItem = m_olNameSpace.GetType( ).InvokeMember(CGetItemFromID, BindingFlags.InvokeMethod, null,
								m_olNameSpace, new Object[] { m_olMailEntryId, System.Type.Missing});

							m_olMailItem.GetType().InvokeMember(CBody, BindingFlags.PutDispProperty, null, m_olMailItem, new Object[] {m_mailAdvertisement});
						}
					}
					else
					{
						// Without CDO the item created above stays open and gets the plain
						// advertisement text as its body, which is empty when advertising is off.
						m_olMailItem.GetType().InvokeMember(CBody, BindingFlags.PutDispProperty, null, m_olMailItem, new Object[] {m_mailAdvertisement});					
					}
					// The item is saved and closed, then shown; the 0 argument to Display asks for
					// a non-modal window.
					m_olMailItem.GetType( ).InvokeMember(CClose, BindingFlags.InvokeMethod, null, m_olMailItem, new Object[] {olSave});
					m_olMailItem.GetType().InvokeMember(CDisplay, BindingFlags.InvokeMethod, null, m_olMailItem, new Object[] { olVisible });
					
					pages = m_data.GetNextPages();
				}
				
				// Logs off once after every batch has been handled, using the namespace from the
				// constructor or from the last reopen.
				m_olNameSpace.GetType().InvokeMember(CLogoff, BindingFlags.InvokeMethod, null, m_olNameSpace, null);
			}
			catch(Exception ex)
			{
				m_logTrace.Error("OutlookHelper.CreateEmail() : " + ex.Message + ex.StackTrace);
			}
			MakeDefaultMailClient(defaultMailClient);
        }

		
		/// <summary>
		/// Creates one task per page batch; each task is shown before its properties are set, then
		/// saved and left open in that window.
		/// </summary>
		public void CreateTask()
		{
			try
			{
                Page[] pages = m_data.GetNextPages(true);

				while(pages != null)
				{
					m_olTaskItem = m_olApplication.GetType( ).InvokeMember(CCreateItem, BindingFlags.InvokeMethod, null,
						m_olApplication, new Object[] {olTaskItem});

					//Open to edit before save
					m_olTaskItem.GetType().InvokeMember(CDisplay, BindingFlags.InvokeMethod, null, m_olTaskItem, new Object[] { 0 });
                	
					// DateTime.MinValue marks a missing due date, in which case DueDate is not set
					// at all.
					if (m_data.DocInfo.ToDoDueDate != DateTime.MinValue)
					{
						m_olTaskItem.GetType().InvokeMember(CDueDate, BindingFlags.PutDispProperty, null, m_olTaskItem, new Object[] {m_data.DocInfo.ToDoDueDate});
					}
					m_olTaskItem.GetType().InvokeMember(CSubject, BindingFlags.PutDispProperty, null, m_olTaskItem, new Object[] {m_data.DocInfo.Subject});
					m_olTaskItem.GetType().InvokeMember(CReminderSet, BindingFlags.PutDispProperty, null, m_olTaskItem, new Object[] {m_data.DocInfo.Reminder});
					m_olTaskItem.GetType().InvokeMember(CNoAging, BindingFlags.PutDispProperty, null, m_olTaskItem, new Object[] {true});
					m_olAttachments = m_olTaskItem.GetType().InvokeMember(COlAttachments, BindingFlags.GetProperty, null, m_olTaskItem, null);
					
					AddAttachments(pages, m_data.DocumentName);
					
					m_olTaskItem.GetType().InvokeMember(CSave, BindingFlags.InvokeMethod, null, m_olTaskItem, null);
					
					pages = m_data.GetNextPages();
				}

				m_olNameSpace.GetType().InvokeMember(CLogoff, BindingFlags.InvokeMethod, null, m_olNameSpace, null);
			}
			catch(Exception ex)
			{
				m_logTrace.Error("OutlookHelper.CreateTask() : " + ex.Message + ex.StackTrace);
			}
        }


		/// <summary>
		/// Creates one appointment per page batch, shown before its properties are set and saved
		/// after the pages are attached.
		/// </summary>
		public void CreateAppointment()
		{
			try
			{
                Page[] pages = m_data.GetNextPages(true);
				
				while(pages != null)
				{
					// Start and end both default to the current time, so an appointment with no
					// chosen date starts now.
					DateTime start = DateTime.Now;
					DateTime end = DateTime.Now;

					m_olAppointment = m_olApplication.GetType().InvokeMember(CCreateItem, BindingFlags.InvokeMethod, null,
						m_olApplication, new Object[] {olAppointmentItem});

					//Open to edit before save
					m_olAppointment.GetType( ).InvokeMember(CDisplay, BindingFlags.InvokeMethod, null, m_olAppointment,
						new Object[] { 0 });

					m_olAppointment.GetType().InvokeMember(CSubject, BindingFlags.PutDispProperty, null, m_olAppointment, new Object[] {m_data.DocInfo.Subject});
					m_olAppointment.GetType().InvokeMember(CReminderSet, BindingFlags.PutDispProperty, null, m_olAppointment, new Object[] {m_data.DocInfo.Reminder});
					m_olAppointment.GetType().InvokeMember(CNoAging, BindingFlags.PutDispProperty, null, m_olAppointment, new Object[] {true});

					// DateTime.MinValue in CalendarDate means no date was chosen, so the defaults
					// above are kept.
					if (m_data.DocInfo.CalendarDate != DateTime.MinValue)
					{
						start = m_data.DocInfo.CalendarStartDateTime;
						end = m_data.DocInfo.CalendarEndDateTime;
					}
					//Start
					m_olAppointment.GetType().InvokeMember(CStart, BindingFlags.PutDispProperty, null, m_olAppointment, new Object[] {start});
					//End
					if (end >= start)
					{
						// End is written only when it is not before Start; for a start of 10:00
						// and an end of 09:00 it is skipped and Outlook's own End is kept.
						m_olAppointment.GetType().InvokeMember(CEnd, BindingFlags.PutDispProperty, null, m_olAppointment, new Object[] {end});
					}
					
					m_olAttachments = m_olAppointment.GetType().InvokeMember(COlAttachments, BindingFlags.GetProperty, null, m_olAppointment, null);

					AddAttachments(pages, m_data.DocumentName);
					
					m_olAppointment.GetType().InvokeMember(CSave, BindingFlags.InvokeMethod, null, m_olAppointment, null);
					
					pages = m_data.GetNextPages();
				}

				m_olNameSpace.GetType().InvokeMember(CLogoff, BindingFlags.InvokeMethod, null, m_olNameSpace, null);
			}
			catch(Exception ex)
			{
				m_logTrace.Error("OutlookHelper.CreateAppointment() : " + ex.Message + ex.StackTrace);
			}
        }


		# endregion

		# region Private Methods

		/// <summary>
		/// Renders each page to a file numbered from 1 and adds it to m_olAttachments, skipping a
		/// page whose file name comes back empty. Any exception ends the loop silently, so
		/// attachments already added stay on the item.
		/// </summary>
		private void AddAttachments(Page[] pages, string documentName)
		{
			try
			{
				for (int index = 0; index < pages.Length; index++)
				{
					string fileName = GenerateImage(documentName, pages[index], index + 1);

					if (fileName.Length != 0)
					{
						// Only the source path is given; Type.Missing fills the optional type,
						// position and display name.
						m_olAttachment = m_olAttachments.GetType().InvokeMember(COlAdd, BindingFlags.InvokeMethod, null, m_olAttachments, new Object[] {
							fileName, System.Type.Missing, System.Type.Missing, System.Type.Missing});
					}
				}
			}
			catch(Exception)
			{
			}
		}


		/// <summary>
		/// For document "Notes.pen" and page 3 the name is "Notes 003.jpg" in the temp folder;
		/// every ".pen" in the name is removed, and Path.GetFileName drops any folder part before
		/// the temp path is joined. Internal static, so other code in the assembly can render pages
		/// the same way.
		/// </summary>
		internal static string GenerateImage(string documentName, Page page, int pageIndex)
		{
			string fileName = documentName.Replace(".pen", string.Empty) + " " + pageIndex.ToString("000") + ".jpg";
            fileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(fileName));
                        
			DrawingManager drawingManager = new DrawingManager(page);

			// A page with layers is cropped to the bounds of its drawing areas; a page without
			// layers is drawn whole, with no background image.
			if (page.DrawingArea.Layers.Count > 0)
			{
				drawingManager.GraphicsPage.Settings = new GraphicsPageSettings((int)Area.AreaType.Drawing);
				drawingManager.DrawingContext.Bounds = DrawingContext.BoundsType.AreasBounds;
                drawingManager.CalculateBounds();
			}
			else
			{
				drawingManager.BackgroundImage = null;
                drawingManager.DrawingContext.Bounds = DrawingContext.BoundsType.PageBounds;
			}
			
			ImageGenerator imageGenerator = new ImageGenerator(drawingManager);

            Bitmap bitmap = imageGenerator.GetBitmap();

            // The bitmap is written as JPEG to the temp path, which is returned for AddAttachments
            // to attach.
            Calbelia.Pen.ImageSerializer.ImageSerializer.SaveAs(bitmap, fileName, System.Drawing.Imaging.ImageFormat.Jpeg);

            return fileName;
        }

        
		/// <summary>
		/// This method permits to know whether the user have installed Microsoft Outlook
		/// (Support Outlook since 97)
		/// </summary>
		public static bool IsOutlookInstalled()
		{
			bool zRes = false;
			string strRegValue = string.Empty;
            IConfiguration registryManager = new RegistryManager();
            // "-1" is the default returned when the CurVer value is missing, and it is the only
            // result that means Outlook is absent.
            strRegValue = registryManager.GetString(COutlookRegistry, "-1");

			if (!strRegValue.Equals("-1"))
			{
				zRes = true;
                // Convert.ToInt32 throws when the text after the last dot is not a number, and
                // this method does not catch it.
                m_olVersion = Convert.ToInt32(strRegValue.Substring(strRegValue.LastIndexOf(@".") + 1));
			}
				
			return zRes;
		}

		/// <summary>
		/// This method permits to get the default user profile, on which Outlook uses
		/// the default account.
		/// </summary>
		private void GetDefaultProfile()
		{
			try
			{
                IConfiguration registryManager = new RegistryManager();
                
				// Windows 98 and ME keep profiles under one key, and 2000 and XP under another; on
				// any other system m_olProfile keeps its earlier value.
				if(Calbelia.Core.Environment.Win98 || Calbelia.Core.Environment.WinME)
				{
					m_olProfile = registryManager.GetString(CProfileWin98AndMe + CDefaultProfile, "");
					if (m_olProfile.Equals(string.Empty))
					{
						// With no DefaultProfile value the first profile subkey is used; when
						// there are none, the index throws and the catch leaves the profile empty.
						m_olProfile = registryManager.GetSubKeyNames(CProfileWin98AndMe)[0];
					}
				}
				else if(Calbelia.Core.Environment.WinXP || Calbelia.Core.Environment.Win2K)
				{
					m_olProfile = registryManager.GetString(CProfileWin2kAndXp + CDefaultProfile, "");
					if (m_olProfile.Equals(string.Empty))
					{
						m_olProfile = registryManager.GetSubKeyNames(CProfileWin2kAndXp)[0];
					}
				}
			}
			catch
			{
				m_olProfile = "";
			}
		}


		/// <summary>
		/// This method permits to set the the Outlook as the default mail application
		/// </summary>
		/// <returns>Old Mail Client</returns>
		private string MakeDefaultMailClient(string newMailClient)
		{
			// Reads the current value before writing, so the caller gets back what to restore; an
			// empty new name skips the write but still returns the current value, which is how
			// CreateEmail's final call leaves an empty old setting untouched.
			string oldMailClient = string.Empty;
            IConfiguration registryManager = new RegistryManager();
            oldMailClient = registryManager.GetString(CDefaultMailPath, "");

			try
			{
				if (newMailClient.Length != 0)
				{
                    registryManager.SetString(CDefaultMailPath, newMailClient);
				}
			}
			catch(Exception ex)
			{
				m_logTrace.Error("OutlookHelper.MakeDefaultMailClient() : " + ex.Message + ex.StackTrace);
			}
			return oldMailClient;
		}
		#endregion
	}
}
