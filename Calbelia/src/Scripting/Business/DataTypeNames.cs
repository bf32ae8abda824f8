using System;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// Short hand name for basic .NET types.
	/// </summary>
	internal class DataTypeNames
	{
		/// <summary>
		/// These strings must equal Type.Name, because parameter and return-type checks compare
		/// against GetType().Name. The only exception is "void", which is a marker.
		/// </summary>
		public const string VOID = "void";
		public const string BOOLEAN = "Boolean";
		public const string STRING = "String";
		public const string INT32 = "Int32";
		public const string SINGLE = "Single";
	}
}
