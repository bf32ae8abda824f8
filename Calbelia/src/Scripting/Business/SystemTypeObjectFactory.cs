using System;
using System.Globalization;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// Factory that creates basic types from the declared .NET type.
	/// </summary>
	public class SystemTypeObjectFactory
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public SystemTypeObjectFactory()
		{
		}

		/// <summary>
		/// Create an an immediate object from a short type name and a value.
		/// </summary>
		public object Create(string shortTypeName, string val)
		{
			object valObj = null;
			// An unknown type name leaves valObj null. Callers such as CustomTypeObjectFactory use
			// null to mean "not a built-in type".
			switch (shortTypeName)
			{
				// The invariant culture makes parsing independent of the machine's locale, so
				// "1.5" parses the same everywhere.
				case DataTypeNames.BOOLEAN: valObj = Convert.ToBoolean(val, CultureInfo.InvariantCulture); break;
				case DataTypeNames.STRING: valObj = val; break;
				case DataTypeNames.INT32: valObj = Convert.ToInt32(val, CultureInfo.InvariantCulture); break;
				case DataTypeNames.SINGLE: valObj = Convert.ToSingle(val, CultureInfo.InvariantCulture); break;
			}
			return valObj;
		}
	}
}
