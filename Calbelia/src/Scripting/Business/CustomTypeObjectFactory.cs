using System;
using System.Reflection;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// Factory that creates basic and custom types from the declared .NET type.
	/// </summary>
	public class CustomTypeObjectFactory : SystemTypeObjectFactory
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CustomTypeObjectFactory()
		{
		}

		/// <summary>
		/// Clears all custom types.
		/// </summary>
		public void Clear()
		{
			// Clear all custom types
			m_types.Clear();
		}

		/// <summary>
		/// Create an an immediate object from a short type name and a value.
		/// </summary>
		public new object Create(string shortTypeName, string val)
		{
			// This hides the base method with new, not override, so a call through a
			// SystemTypeObjectFactory reference never reaches custom types.
			object valObj = base.Create(shortTypeName, val);
			if (valObj == null)
			{
				// The type must have been declared with Declare, otherwise the contract fails.
				Check.Require.IsTrue(m_types.Contains(shortTypeName));
				Type type = (Type)m_types[shortTypeName];
				// Enum.Parse here is case-sensitive and also accepts numeric strings.
				if (type.IsEnum)
					valObj = Enum.Parse(type, val);
				else
				{
					// For a value type, val is ignored and a default instance is created. For a
					// non-value type, the result stays null.
					if (type.IsValueType)
						valObj = type.InvokeMember(string.Empty, BindingFlags.CreateInstance, null, null, new object[0]);
				}
			}
			return valObj;
		}

		/// <summary>
		/// Declare a custom type to the factory.
		/// </summary>
		/// <param name="type">New serializable type to declare.</param>
		public void Declare(Type type)
		{
			// Name of the variable
			string shortTypeName = type.Name;
			// Enforce no overriding
			Check.Require.IsTrue(
				!m_types.Contains(shortTypeName));
			// Assert the variable is serializable
			Check.Require.IsTrue(
				type.IsSerializable);
			// Declare custom type
			m_types.Add(
				shortTypeName,
				type);

		}

		// Hashtable of custom serializable enumerations or structs
		private Hashtable m_types = new Hashtable();
	}
}
