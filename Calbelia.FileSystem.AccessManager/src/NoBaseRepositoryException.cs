using System;
using System.Runtime.Serialization;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// This exception is thrown when tryng to create a IFile or IFolder item
	/// that has no specified folder for RepositoryAbsRelativeBehavor
	/// </summary>
	[Serializable]
	public class NoBaseRepositoryException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NoBaseRepositoryException"/> class.
		/// </summary>
		public NoBaseRepositoryException() 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NoBaseRepositoryException"/> class.
		/// </summary>
		/// <param name="message">Descriptive message to exception</param>
		public NoBaseRepositoryException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NoBaseRepositoryException"/> class.
		/// </summary>
		/// <param name="message">Descriptive message to exception</param>
		/// <param name="innerException">Other exception causing this exception</param>
		public NoBaseRepositoryException(string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NoBaseRepositoryException"/> class.
		/// </summary>
		/// <param name="info">Serialize info</param>
		/// <param name="context">Streaming context</param>
		public NoBaseRepositoryException(SerializationInfo info, StreamingContext context)  : base(info, context)
		{
		}
	}
}
