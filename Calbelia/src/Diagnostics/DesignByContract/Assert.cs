using System;
using System.Runtime.Serialization;



namespace Calbelia.Diagnostics.DesignByContract
{
	#region Exceptions
	
	/// <summary>
	/// Exception thrown when a contract is broken.
	/// </summary>
	[Serializable()]
	public abstract class DesignByContractException : ApplicationException
	{
		/// <summary>
		/// Default protected constructor of the
		/// <see cref="DesignByContractException"/> class.
		/// </summary>
		protected DesignByContractException() : base()
		{}
		
		/// <summary>
		/// Protected constructor of the
		/// <see cref="DesignByContractException"/> class.
		/// </summary>
		/// <param name="message">
		/// A message to add to the exception.
		/// </param>
		protected DesignByContractException( string message ) : base(message)
		{}
		
		/// <summary>
		/// Protected constructor of the
		/// <see cref="DesignByContractException"/> class.
		/// </summary>
		/// <param name="message">
		/// A message to add to the exception.
		/// </param>
		/// <param name="inner">
		/// An inner exception to add to the exception.
		/// </param>
		protected DesignByContractException( string message, Exception inner ) : base( message, inner )
		{}
		
	    /// <summary>
		/// Protected constructor of the
		/// <see cref="DesignByContractException"/> class.
		/// </summary>
		/// <param name="info">
		/// Serialization information.
		/// </param>
		/// <param name="context">
		/// Streaming context.
		/// </param>
        protected DesignByContractException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{}
	}


	/// <summary>
	/// Exception thrown when an assertion fails.
	/// </summary>
	[Serializable()]
	public class AssertionException : DesignByContractException
	{
		/// <summary>
		/// Default constructor of the
		/// <see cref="AssertionException"/> class.
		/// </summary>
		public AssertionException() : base()
		{}
		
		/// <summary>
		/// Constructor of the
		/// <see cref="AssertionException"/> class.
		/// </summary>
		/// <param name="message">
		/// A message to add to the exception.
		/// </param>
		public AssertionException( string message ) : base(message)
		{}
		
		/// <summary>
		/// Constructor of the
		/// <see cref="AssertionException"/> class.
		/// </summary>
		/// <param name="message">
		/// A message to add to the exception.
		/// </param>
		/// <param name="inner">
		/// An inner exception to add to the exception.
		/// </param>
		public AssertionException( string message, Exception inner ) : base( message, inner )
		{}

	    /// <summary>
		/// Protected constructor of the
		/// <see cref="AssertionException"/> class.
		/// </summary>
		/// <param name="info">
		/// Serialization information.
		/// </param>
		/// <param name="context">
		/// Streaming context.
		/// </param>
		protected AssertionException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{}
	}

	/// <summary>
	/// Exception thrown when a precondition fails.
	/// </summary>
	[Serializable()]
	public class PreconditionException : DesignByContractException
	{
		/// <summary>
		/// Default constructor of the
		/// <see cref="PreconditionException"/> class.
		/// </summary>
		public PreconditionException() : base()
		{}

		/// <summary>
		/// Constructor of the
		/// <see cref="PreconditionException"/> class.
		/// </summary>
		/// <param name="message">
		/// A message to add to the exception.
		/// </param>
		public PreconditionException( string message ) : base(message)
		{}

		/// <summary>
		/// Constructor of the
		/// <see cref="PreconditionException"/> class.
		/// </summary>
		/// <param name="message">
		/// A message to add to the exception.
		/// </param>
		/// <param name="inner">
		/// An inner exception to add to the exception.
		/// </param>
		public PreconditionException( string message, Exception inner ) : base( message, inner )
		{}

		/// <summary>
		/// Protected constructor of the
		/// <see cref="PreconditionException"/> class.
		/// </summary>
		/// <param name="info">
		/// Serialization information.
		/// </param>
		/// <param name="context">
		/// Streaming context.
		/// </param>
		protected PreconditionException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{}
	}
	
	#endregion
}
