using System;

namespace Calbelia.Diagnostics.DesignByContract
{
	/// <summary>
	/// Design by contract checks.
	/// </summary>
	public sealed class Check
	{
		private Check()
		{}

		/// <summary>
		/// Preconditions: a failed check throws a <see cref="PreconditionException"/>, or an
		/// instance of the exception type the caller names.
		/// </summary>
		public sealed class Require
		{
			private Require()
			{}

			/// <summary>
			/// Requires the condition to be true.
			/// </summary>
			public static void IsTrue( bool condition )
			{
				IsTrue( condition, "Precondition failed." );
			}

			/// <summary>
			/// Requires the condition to be true.
			/// </summary>
			public static void IsTrue( bool condition, string message )
			{
				IsTrue( condition, message, typeof(PreconditionException) );
			}

			/// <summary>
			/// Requires the condition to be true, else throws an instance of
			/// <paramref name="exceptionType"/> carrying the message.
			/// </summary>
			public static void IsTrue( bool condition, string message, Type exceptionType )
			{
				if( !condition )
				{
					throw (Exception) Activator.CreateInstance( exceptionType, new object[] { message } );
				}
			}

			/// <summary>
			/// Requires both values to be equal.
			/// </summary>
			public static void AreEqual( object expected, object actual )
			{
				AreEqual( expected, actual, String.Format( "Expected '{0}' but was '{1}'.", expected, actual ) );
			}

			/// <summary>
			/// Requires both values to be equal.
			/// </summary>
			public static void AreEqual( object expected, object actual, string message )
			{
				AreEqual( expected, actual, message, typeof(PreconditionException) );
			}

			/// <summary>
			/// Requires both values to be equal, else throws an instance of
			/// <paramref name="exceptionType"/> carrying the message.
			/// </summary>
			public static void AreEqual( object expected, object actual, string message, Type exceptionType )
			{
				IsTrue( Object.Equals( expected, actual ), message, exceptionType );
			}

			/// <summary>
			/// Requires the value not to be null.
			/// </summary>
			public static void IsNotNull( object value, string message )
			{
				IsTrue( value != null, message );
			}
		}
	}
}
