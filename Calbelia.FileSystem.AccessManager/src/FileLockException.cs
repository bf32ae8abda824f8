using System;
using System.Runtime.Serialization;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// This exception is thrown when a file is trying to change a locked file,
	/// but is not lock owner.
	/// </summary>
	[Serializable]
	public class FileLockException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FileLockException"/> class.
		/// </summary>
		public FileLockException() 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileLockException"/> class.
		/// </summary>
		/// <param name="message">Descriptive message to exception</param>
		public FileLockException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileLockException"/> class.
		/// </summary>
		/// <param name="message">Descriptive message to exception</param>
		/// <param name="innerException">Other exception causing this exception</param>
		public FileLockException(string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileLockException"/> class.
		/// </summary>
		/// <param name="info">Serialize info</param>
		/// <param name="context">Streaming context</param>
		public FileLockException(SerializationInfo info, StreamingContext context)  : base(info, context)
		{
		}
	}
}
