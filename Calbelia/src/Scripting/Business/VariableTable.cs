using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// A table of variables. This controls the uniqueness of variables in the scope of the interpreter.
	/// </summary>
	public class VariableTable
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public VariableTable()
		{
		}

		/// <summary>
		/// Clear all declared variables.
		/// </summary>
		public void Clear()
		{
			m_variables.Clear();
		}

		/// <summary>
		/// Declares a variable to the table.
		/// </summary>
		/// <param name="variable">Variable to delcare.</param>
		public void Declare(Variable variable)
		{
			// Get the key
			string key = variable.BuildKey();
			// Enforce unicity
			Check.Require.IsTrue(!m_variables.Contains(key));
			// Declare variable in current context
			m_variables.Add(key, variable);
		}

		/// <summary>
		/// Accesses a variable by its full declaration name.
		/// </summary>
		/// <param name="shortTypeName">Declaration type of the variable.</param>
		/// <param name="variableName">Name of the variable.</param>
		/// <returns>The declared variable.</returns>
		public Variable this[string shortTypeName, string variableName]
		{
			get
			{
				string key = Variable.BuildKey(shortTypeName, variableName);
				// Lookup needs the declared type as well as the name.
				Check.Require.IsTrue(m_variables.ContainsKey(key), "Key=\"" + key + "\" does not exist");
				return (Variable) m_variables[key];
			}
			set
			{
				string key = Variable.BuildKey(shortTypeName, variableName);
				Check.Require.IsTrue(m_variables.ContainsKey(key), "Key=\"" + key + "\" does not exist");
				// The assigned variable replaces the old one under the same key. It is not
				// re-keyed, so its own type and name may differ from the key.
				m_variables[key] = value;
			}
		}

		// The table of variables accesible by their complete name typeName:variableName e.g. Int32:counter
		private Hashtable m_variables = new Hashtable();
	}
}
