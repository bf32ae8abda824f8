/*
 * An ApplicationException subtype with the four usual constructors; the SerializationInfo one lets
 * the [Serializable] type be rebuilt on deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Pal
{
    [Serializable]
    public class CrtDllException : ApplicationException
    {
        public CrtDllException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public CrtDllException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public CrtDllException(string message)
            : base(message)
        {
        }

        public CrtDllException()
        {
        }
    }
}
