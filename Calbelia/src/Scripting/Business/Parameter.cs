using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// Definition of a parameter of a function.
	/// </summary>
	public class Parameter
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="name">Name of the parameter.</param>
		/// <param name="type">Type name of the parameter as known in the parent interpreter.</param>
		public Parameter(string name, string type)
		{
			m_name = name;
			m_type = type;
		}

		/// <summary>
		/// The parameter's name.
		/// </summary>
		public string Name
		{
			get {return m_name;}
		}

		/// <summary>
		/// The parameter's shortTypeName as personalized by the interpreter.
		/// </summary>
		public string Type
		{
			get {return m_type;}
		}

		// Parameter name
		private string m_name;
		// Parameter type name
		private string m_type;
	}

	/// <summary>
	/// A collection of parameters defined to a function.
	/// </summary>
	public class ParameterTable : IEnumerable
	{
		internal const int INITIAL_CAPACITY = 5;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="shortTypeNames">Array of the function's parameter type names.</param>
		/// <param name="names">Array of the function's parameter names.</param>
		public ParameterTable(string[] shortTypeNames, string[] names)
		{
			// The two arrays are matched by position: shortTypeNames[i] is the type of names[i].
			Check.Require.IsTrue(names.Length == shortTypeNames.Length);
			for (int i=0; i < names.Length; ++i)
			{
				// Enforce a generic functions can have differently named parameters
				for (int j=i + 1; j < names.Length; ++j)
					Check.Require.IsTrue(names[i] != names[j], "Parameters " + i + "and" + j + " have the same name");
				// The parameter order is kept, and the function key and CheckParameters rely on
				// that order.
				m_parameters.Add(new Parameter(names[i], shortTypeNames[i]));
			}
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="parameters">Package of parameters.</param>
		public ParameterTable(Parameter[] parameters)
		{
			// The duplicate-name check compares every pair, so it is quadratic in the number of
			// parameters. That is acceptable for short lists.
			for (int i=0; i < parameters.Length; ++i)
			{
				// Enforce a generic functions can have differently named parameters
				for (int j=i + 1; j < parameters.Length; ++j)
					Check.Require.IsTrue(parameters[i].Name != parameters[j].Name, "Parameters " + i + "and" + j + " have the same name");
				m_parameters.Add(parameters[i]);
			}
		}

		/// <summary>
		/// The number of parameters declared in the table.
		/// </summary>
		public int Count
		{
			get {return m_parameters.Count;}
		}

		/// <summary>
		/// Return the declaration of a parameter by index.
		/// </summary>
		public Parameter this[int index]
		{
			get
			{
				// An index out of range fails the contract before ArrayList would throw.
				Check.Require.IsTrue(index >= 0 && index < Count);
				return (Parameter)m_parameters[index];
			}
		}

		/// <summary>
		/// Return the declaration of a parameter by name.
		/// </summary>
		/// <param name="parameterName">Name of the parameter.</param>
		/// <returns>The parameter definition.</returns>
		public Parameter this[string parameterName]
		{
			get
			{
				Parameter parameter = null;
				// The loop does not stop early, so the last match would win. Names are unique by
				// construction, so at most one matches. An unknown name returns null.
				for (int i=0; i < m_parameters.Count; ++i)
					if (((Parameter)m_parameters[i]).Name == parameterName)
						parameter= (Parameter)m_parameters[i];
				return parameter;
			}
		}

		/// <summary>
		/// Returns an enumerator for the current length.
		/// </summary>
		/// <returns>An enumerator over the parameters.</returns>
		public IEnumerator GetEnumerator()
		{
			return m_parameters.GetEnumerator();
		}

		// A collection of parameters per function
		private ArrayList m_parameters = new ArrayList(INITIAL_CAPACITY);
	}
}
