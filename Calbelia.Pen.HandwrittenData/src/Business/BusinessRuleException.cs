using System;
using System.Runtime.Serialization;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Raised when an operation on the repository model breaks one of its rules (an existing or
	/// absent item, a predefined folder...).
	/// </summary>
	[Serializable]
	public class BusinessRuleException : DesignByContractException
	{
		public BusinessRuleException() : base()
		{}

		public BusinessRuleException( string message ) : base(message)
		{}

		public BusinessRuleException( string message, Exception inner ) : base( message, inner )
		{}

		protected BusinessRuleException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{}
	}
}
