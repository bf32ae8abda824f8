using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// A table of functions. This object controls the uniqueness of functions in the scope of the interpreter.
	/// </summary>
	public class FunctionTable
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public FunctionTable()
		{
		}

		/// <summary>
		/// Clears all the function in the table.
		/// </summary>
		public void Clear()
		{
			// Clearing removes all functions, so keys built before the call can no longer be
			// looked up.
			m_functions.Clear();
		}

		/// <summary>
		/// Declare a function to the table.
		/// </summary>
		/// <param name="function">Function to declare.</param>
		public void Declare(Function function)
		{
			// Get the key
			string key = function.BuildKey();
			// Enforce unicity
			Check.Require.IsTrue(!m_functions.Contains(key));
			// Declare function in current context
			m_functions.Add(key, function);
		}

		/// <summary>
		/// Access a function by its full declaration.
		/// </summary>
		/// <param name="key">Full declaration key.</param>
		/// <returns>The declared function.</returns>
		public Function this[string key]
		{
			get
			{
				// A lookup with an undeclared key fails the contract instead of returning null.
				Check.Require.IsTrue(m_functions.ContainsKey(key), "Key=\"" + key + "\" does not exist");
				return (Function)m_functions[key];
			}
		}

		// A collection of functions per declaration key
		private SortedList m_functions = new SortedList();
	}
}
