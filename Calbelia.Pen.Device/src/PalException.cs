/*
 * Application exception for pen failures that can carry a numeric code, which starts at 0x8000FFFF
 * and is replaced only by the long constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Device
{
	[Serializable]
  public class PalException : ApplicationException
  {
    long m_code = (long)0x8000FFFF;

    public PalException()
      : base()
    { }

    /// <summary>
    /// This constructor sets only the code, so the message stays the base default.
    /// </summary>
    public PalException(long code)
      : base()
    {
      m_code = code;
    }

    public PalException(string message)
      : base(message)
    { }

    public PalException(string message, Exception innerException)
      : base (message, innerException)
    { }

    public PalException(SerializationInfo info, StreamingContext context)
      : base(info, context) 
    { }
	} // class
} // ns
