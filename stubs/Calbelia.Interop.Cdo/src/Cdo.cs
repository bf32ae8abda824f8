// Stands in for Calbelia.Interop.Cdo, the interop assembly of the CDO 1.21 COM library (MAPI.Session),
// with the members that Calbelia.Pen.Actions.MicrosoftActions's CdoHelper calls. CDO's COM server is not here: creating a session fails
// as COM activation of an unregistered class does.
using System;
using System.Runtime.InteropServices;

namespace Calbelia.Interop.Cdo
{
    /// <summary>
    /// A MAPI session.
    /// </summary>
    public interface Session
    {
        object Logon(object profileName, object profilePassword, object showDialog, object newSession, object parentWindow, object noMail, object profileInfo);
        object Logoff();
        object GetMessage(object messageId, object storeId);
    }

    /// <summary>
    /// The MAPI.Session class.
    /// </summary>
    public class SessionClass : Session
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int) 0x80040154);

        public SessionClass()
        {
            throw new COMException("MAPI.Session is not registered.", REGDB_E_CLASSNOTREG);
        }

        public object Logon(object profileName, object profilePassword, object showDialog, object newSession, object parentWindow, object noMail, object profileInfo)
        {
            throw new NotSupportedException();
        }

        public object Logoff()
        {
            throw new NotSupportedException();
        }

        public object GetMessage(object messageId, object storeId)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// A message of the store.
    /// </summary>
    public interface Message
    {
        object Attachments { get; }
        object Fields { get; }
        object Update(object makePermanent, object refreshObject);
    }

    /// <summary>
    /// The attachments of a message, indexed from 1.
    /// </summary>
    public interface Attachments
    {
        object Count { get; }
        object this[object index] { get; }
    }

    /// <summary>
    /// An attachment of a message.
    /// </summary>
    public interface Attachment
    {
        object Fields { get; }
    }

    /// <summary>
    /// The MAPI properties of a message or attachment.
    /// </summary>
    public interface Fields
    {
        object Add(object name, object fieldClass, object value, object propertySetId);
    }

    /// <summary>
    /// A MAPI property.
    /// </summary>
    public interface Field
    {
    }

    /// <summary>
    /// MAPI property tags.
    /// </summary>
    public enum CdoPropTags
    {
        CdoPR_ATTACH_MIME_TAG = 0x370E001E
    }
}
