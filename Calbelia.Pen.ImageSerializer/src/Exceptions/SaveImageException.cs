/*
 * Exception type that the image-saving code wraps its failures in; each constructor passes
 * straight through to ApplicationException.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.ImageSerializer.Exceptions
{
	public class SaveImageException : ApplicationException
	{
		public SaveImageException() : base(){}
		public SaveImageException(string message) : base(message){}
		public SaveImageException(string message, Exception innerException) : base(message, innerException){}
		public SaveImageException(SerializationInfo info, StreamingContext context) : base(info, context){}
	}
}
