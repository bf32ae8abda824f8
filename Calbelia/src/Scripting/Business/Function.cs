using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business

{
	/// <summary>
	/// An abstract class that defines how to call a function.
	/// </summary>
	abstract public class Function
	{
		/// <summary>
		/// Protected constructor method.
		/// </summary>
		/// <param name="name">The function's name.</param>
		/// <param name="parameters">The function's parameters.</param>
		protected Function(string name, ParameterTable parameters)
		{
			m_name = name;
			m_returnTypeName = DataTypeNames.VOID;
			m_parameters = parameters;
		}

		/// <summary>
		/// Protected constructor method.
		/// </summary>
		/// <param name="name">The function's name.</param>
		/// <param name="returnTypeName">The function's return type.</param>
		/// <param name="parameters">The function's parameters.</param>
		protected Function(string name, string returnTypeName, ParameterTable parameters)
		{
			m_name = name;
			m_returnTypeName = returnTypeName;
			m_parameters = parameters;
		}

		/// <summary>
		/// The function's name
		/// </summary>
		public string Name
		{
			get {return m_name;}
		}

		/// <summary>
		/// The function's parameter table.
		/// </summary>
		public ParameterTable Parameters
		{
			get {return m_parameters;}
		}

		/// <summary>
		/// The function's return type.
		/// </summary>
		public string ReturnTypeName
		{
			get {return m_returnTypeName;}
		}

		/// <summary>
		/// Return a key that uniquely identify the function.
		/// </summary>
		/// <returns>Cannonical function key e.g. Boolean:Function(Int32,Int32,String).</returns>
		internal string BuildKey()
		{
			return BuildKey(ReturnTypeName, Name, Parameters);
		}

		/// <summary>
		/// Return a key that uniquely identify the function.
		/// </summary>
		/// <param name="shortReturnTypeName">The return type's name as in the .NET type system.</param>
		/// <param name="functionName">The function's name</param>
		/// <param name="parameters">The parameter's table.</param>
		/// <returns>Cannonical function key e.g. Boolean:Function(Int32,Int32,String).</returns>
		internal static string BuildKey(string shortReturnTypeName, string functionName, ParameterTable parameters)
		{
			// For example, return type Boolean, name F and parameters Int32 and String give
			// "Boolean:F(Int32,String)". The key depends on types only, not parameter names.
			string functionKey = shortReturnTypeName + TYPE_SEPARATOR + functionName + "(";
			// With no parameters the result is "Boolean:F()". The first type is written without a
			// leading separator.
			if (parameters.Count > 0)
				functionKey += parameters[0].Type;
			for (int i=1; i < parameters.Count; ++i)
				functionKey += PARAMETER_SEPARATOR + parameters[i].Type;
			functionKey += ")";
			return functionKey;
		}

		/// <summary>
		/// Execute the function with the current parameters and return the value.
		/// </summary>
		/// <param name="values"></param>
		/// <returns>Returns the function's return value.</returns>
		public abstract object Execute(object[] values);

		#region Check methods
		/// <summary>
		/// Check whether the supplied parameter values match the function in a DBC manner.
		/// </summary>
		/// <param name="values">Parameter array.</param>
		protected void CheckParameters(object[] values)
		{
			// Check that the input is of the good length
			Check.Require.AreEqual(Parameters.Count, values.Length, "Bad number of parameters");
			// Check that the input parameters are of the good type
			int index = 0;
			// A null value throws on GetType. The type check compares short names only, so types
			// with the same name from different namespaces pass.
			foreach (object parameter in values)
			{
				Check.Require.AreEqual(Parameters[index].Type, parameter.GetType().Name, "Bad type for parameter[" + index + "]");
				index++;
			}
		}

		/// <summary>
		/// Check whether the supplied return value match the function's return type in a DBC manner.
		/// </summary>
		/// <param name="returnValue">Return value received from function invocation.</param>
		protected void CheckReturnType(object returnValue)
		{
			// A null return value throws here instead of failing the contract.
			Check.Require.AreEqual(ReturnTypeName, returnValue.GetType().Name, "Bad return type");
		}

		/// <summary>
		/// Check whether the return type is void in a DBC manner.
		/// </summary>
		protected void CheckReturnTypeVoid()
		{
			// This compares against "void", the constant that the two-argument constructor stores.
			Check.Require.AreEqual(ReturnTypeName, DataTypeNames.VOID, "Should return void");
		}
		#endregion

		private const string TYPE_SEPARATOR = ":";
		private const string PARAMETER_SEPARATOR = ",";

		private string m_name;
		private string m_returnTypeName;
		private ParameterTable m_parameters;
	}
}
