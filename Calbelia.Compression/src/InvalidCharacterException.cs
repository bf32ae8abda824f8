using System;

namespace Calbelia.Compression
{
	/// <summary>
	/// Thrown when a character of a string can not be represented in 8 bits. 
	/// </summary>
	public class InvalidCharacterException : ApplicationException
	{
		/// <summary> Constructor </summary>
		public InvalidCharacterException() 
			: base()
		{}

		/// <summary> Constructor </summary>
		public InvalidCharacterException(string message) 
			: base(message)
		{}

		/// <summary> Constructor </summary>
		public InvalidCharacterException(
            System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context) 
			: base(info, context) 
		{}
	}
}
