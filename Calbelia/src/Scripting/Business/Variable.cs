using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// Generic variables.
	/// </summary>
	public class Variable : IVerifiable, IValuable
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">Name of the variable.</param>
		/// <param name="val">Value of the variable.</param>
		public Variable(string name, object val)
		{
			m_name = name;
			m_val = val;
		}

		/// <summary>
		/// Name of the variable.
		/// </summary>
		public string Name
		{
			get {return m_name;}
		}

		/// <summary>
		/// Value of the variable.
		/// </summary>
		public object Value
		{
			get {return m_val;}
			set {m_val = value;}
		}

		/// <summary>
		/// Return the short type name of the variable is as is known in the context of the interpreter.
		/// </summary>
		public string ShortTypeName
		{
			// A null value throws on GetType. The name is short, so "Int32", not "System.Int32".
			get {return m_val.GetType().Name;}
		}

		/// <summary>
		/// Creates a cannonical variable key.
		/// </summary>
		public string BuildKey()
		{
			// The key depends on the type of the current value. If Value is later set to another
			// type, the key no longer matches the one the variable was declared under.
			return BuildKey(Value.GetType().Name, Name);
		}

		/// <summary>
		/// Creates a cannonical variable key from the supplied information.
		/// </summary>
		/// <returns>Cannonical key e.g. Int32:counter.</returns>
		internal static string BuildKey(string shortTypeName, string variableName)
		{
			// For example, ("Int32", "counter") gives "Int32:counter".
			return shortTypeName + TYPE_SEPARATOR + variableName;
		}

		#region IVerifiable support methods
		// Override method from IVerifiable
		bool IVerifiable.IsSatisfied()
		{
			// The value must be a Boolean when it is evaluated, not only when the variable is
			// constructed.
			Check.Require.AreEqual(DataTypeNames.BOOLEAN, ShortTypeName);
			return (bool)Value;
		}
		#endregion

		#region IValuable support methods
		// Override method from IValuable
		object IValuable.Value
		{
			get {return Value;}
		}
		#endregion

		private const string TYPE_SEPARATOR = ":";

		// Variable name
		private string m_name;
		// Variable value
		private object m_val;
	}
}
