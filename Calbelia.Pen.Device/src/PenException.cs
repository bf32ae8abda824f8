using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Device
{
	/// <summary>
	/// General Pen engine exception class.
	/// </summary>
	[Serializable()]
	public class PenException : System.ApplicationException
	{
		/// <summary>
		/// Each exception here derives from ApplicationException directly, not from PenException,
		/// so a catch of PenException does not catch the password or availability exceptions.
		/// </summary>
		public PenException()
		{}

		public PenException(string message) : base (message)
		{}

		public PenException(string message, System.Exception innerException) : base (message, innerException)
		{}
		
		/// <summary>
		/// Needed with [Serializable] so the runtime can rebuild the exception when it is
		/// deserialized; the same holds for the matching constructor in each class below.
		/// </summary>
		public PenException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}

	/// <summary>
	/// Exception class for when physical pen could not be enumerated/accessed.
	/// </summary>
	[Serializable()]
	public class PenNotAvailableException : System.ApplicationException
	{
		/// <summary>
		/// A separate type, so a handler can tell a missing pen apart from other engine errors.
		/// </summary>
		public PenNotAvailableException()
		{}

		public PenNotAvailableException(string message) : base (message)
		{}

		public PenNotAvailableException(string message, System.Exception innerException) : base (message, innerException)
		{}

		public PenNotAvailableException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}

	/// <summary>
	/// General password exception class.
	/// </summary>
	[Serializable()]
	public class PasswordException : System.ApplicationException
	{
		/// <summary>
		/// InvalidPasswordException and the change, remove and cancel exceptions do not derive from
		/// this class; catch each one or catch ApplicationException.
		/// </summary>
		public PasswordException()
		{}

		public PasswordException(string message) : base (message)
		{}

		public PasswordException(string message, System.Exception innerException) : base (message, innerException)
		{}

		public PasswordException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}

	/// <summary>
	/// Exception class for when user provided password is not valid.
	/// </summary>
	[Serializable()]
	public class InvalidPasswordException : System.ApplicationException
	{
		public InvalidPasswordException()
		{}

		public InvalidPasswordException(string message) : base (message)
		{}

		public InvalidPasswordException(string message, System.Exception innerException) : base (message, innerException)
		{}
		
		public InvalidPasswordException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}

	/// <summary>
	/// Exception class for when pen password could not be changed.
	/// </summary>
	[Serializable()]
	public class PasswordChangeException : System.ApplicationException
	{
		public PasswordChangeException()
		{}

		public PasswordChangeException(string message) : base (message)
		{}

		public PasswordChangeException(string message, System.Exception innerException) : base (message, innerException)
		{}

		public PasswordChangeException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}

	/// <summary>
	/// Exception class for when pen password could not be removed.
	/// </summary>
	[Serializable()]
	public class PasswordRemoveException : System.ApplicationException
	{
		public PasswordRemoveException()
		{}

		public PasswordRemoveException(string message) : base (message)
		{}

		public PasswordRemoveException(string message, System.Exception innerException) : base (message, innerException)
		{}
		
		public PasswordRemoveException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}

	/// <summary>
	/// Exception class for when pen password set/remove is cancelled by
	/// user pressing CANCEL button on the dialog called to request a 
	//  password from user.
	/// </summary>
	[Serializable()]
	public class PasswordCanceledException : System.ApplicationException
	{
		/// <summary>
		/// Cancellation has its own type so callers can treat a user's choice to cancel apart from
		/// a failed change or removal.
		/// </summary>
		public PasswordCanceledException()
		{}

		public PasswordCanceledException(string message) : base (message)
		{}

		public PasswordCanceledException(string message, System.Exception innerException) : base (message, innerException)
		{}

		public PasswordCanceledException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
