/*
 * Adds MAPI properties to every attachment of a stored message through a CDO COM session.
 * AddCustomProperty first checks a registry key via IsCdoInstalled, then logs on with the given
 * profile and fetches the message by its entry id. For each attachment it sets an "image/jpeg"
 * MIME tag and an "Image-<n>" content id, adds a named property to the message and saves the
 * message. Any exception is logged and reported as false, and the finally block drops every
 * reference and forces a garbage collection.
 */
using System;
using Calbelia.Diagnostics.Traces;
using Calbelia.Configuration;
using Calbelia.Configuration.Registry;
using Calbelia.Interop.Cdo;


namespace Calbelia.Pen.Actions.MicrosoftActions.Cdo
{
	public class CdoHelper
	{
		#region constants
		/// <summary>
		/// IsCdoInstalled treats the mere presence of this key as meaning CDO is available.
		/// </summary>
		const string CdoRegistry = @"HKEY_CLASSES_ROOT\MAPI.Session\";
		#endregion
		
		#region fields
		private static LogTrace m_logTrace = new LogTrace(System.Diagnostics.TraceLevel.Error);
		#endregion

		#region methods
        /// <summary>
        /// Returns false when CDO is absent or any COM call throws, otherwise true.
        /// </summary>
        public static bool AddCustomProperty(string olMailEntryId, string olProfile)
        {
            // Declared outside the try so the finally block can clear them on both paths.
            Calbelia.Interop.Cdo.Session session = null;
            Calbelia.Interop.Cdo.Attachments attachments = null;
            Calbelia.Interop.Cdo.Attachment attachment = null;
            Calbelia.Interop.Cdo.Fields fields = null;
            Calbelia.Interop.Cdo.Fields outlookFields = null;
            Calbelia.Interop.Cdo.Field field = null;
            Calbelia.Interop.Cdo.Message olMessage = null;
            bool bReturn = true;
            // Runs before any COM object is created, so a missing registration returns false
            // without opening a session.
            if(!IsCdoInstalled())
                return false;
            try
            {                
                session = new SessionClass();
                // Opens a session on the named profile with an empty password; the remaining
                // arguments are passed as literal values.
                session.Logon(olProfile, "", true, true, 0, false, System.Reflection.Missing.Value);
                olMessage = (Message) session.GetMessage(olMailEntryId, null);
                attachments = (Attachments) olMessage.Attachments;

                // CDO collections are one-based, hence index i + 1, while the content id uses the
                // zero-based i: three attachments get "Image-0" to "Image-2".
                for (int i = 0; i < (int) attachments.Count; i++)
                {
                    attachment = (Attachment) attachments[i + 1];
                    fields = (Fields) attachment.Fields;

                    //Set attachment type
                    field = (Field)fields.Add(CdoPropTags.CdoPR_ATTACH_MIME_TAG, "image/jpeg", 
                        System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                    //Set attachment content id
                    field = (Field) fields.Add(0x3712001E, "Image-" + i.ToString(), 
                        System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                    //Set metadata
                    outlookFields = (Fields) olMessage.Fields;
                    // Added to the message rather than the attachment, so it is repeated on every
                    // pass, and Update then saves the message together with its attachment
                    // changes.
                    outlookFields.Add("{0820060000000000C000000000000046}0x8514", 
                        11, true, System.Reflection.Missing.Value);

                    //Save changes
                    olMessage.Update(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                }   

                //Logoff
                session.Logoff();

                //Release objects
                System.Runtime.InteropServices.Marshal.ReleaseComObject(olMessage);
                // These variables hold only the objects from the final loop pass.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(attachment);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(attachments);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(fields);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(field);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookFields);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(session);
            }
            catch(Exception ex)
            {
                m_logTrace.Error("CdoHelper.AddCustomProperty() : " + ex.Message + ex.StackTrace);
                bReturn = false;
            }
            finally
            {
                //Release reference objects just to be safe
                olMessage = null;
                attachment = null;
                attachments = null;
                fields = null;
                field = null;
                outlookFields = null;
                session = null;

                // Forces a full collection once the locals are cleared, so wrappers that are no
                // longer referenced can be reclaimed.
                GC.Collect(GC.MaxGeneration);
            }

            return bReturn;
        }

		/// <summary>
		/// Builds a new RegistryManager on each call and only tests for the key, not for any value
		/// under it.
		/// </summary>
		public static bool IsCdoInstalled()
		{
			IConfiguration config = new RegistryManager();
			return config.ContainsKey(CdoRegistry);
		}
		#endregion

	}
}
