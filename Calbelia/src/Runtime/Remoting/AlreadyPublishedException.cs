/*
 * Exception that LocalServer.Publish throws when an object is already available under the URI it
 * was asked to publish; all four constructors just forward to ApplicationException.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Exception thrown when an object is already published.
	/// </summary>
	[Serializable]
	public class AlreadyPublishedException : ApplicationException
	{
		// constructors
		public AlreadyPublishedException() 
		{
		}

		public AlreadyPublishedException(string message) : base(message) 
		{
		}

		public AlreadyPublishedException(string message, Exception innerException) : base (message, innerException) 
		{
		}

		public AlreadyPublishedException(SerializationInfo info, StreamingContext context) : base (info, context) 
		{
		}
	}
}
