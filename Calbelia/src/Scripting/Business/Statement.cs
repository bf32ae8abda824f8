using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// Declaration of a statement.
	/// </summary>
	public class Statement: ICloneable
	{
		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="function">Function from where the statement can be evaluated.</param>
		/// <param name="arguments">Arguments for that function.</param>
		public Statement(Function function, object[] arguments)
		{
			// A null arguments array throws on .Length before any contract message is produced.
			Check.Require.IsTrue(function != null);
			Check.Require.IsTrue(function.Parameters.Count == arguments.Length);
			m_function = function;
			m_arguments = arguments;
		}

		/// <summary>
		/// Protected default constructor.
		/// </summary>
		protected Statement()
		{
		}

		#region ICloneable support methods
		/// <summary>
		/// Clone a statement.
		/// </summary>
		/// <returns>Clone of the current statement.</returns>
		object ICloneable.Clone()
		{
			Statement statement = new Statement();
			CopyTo(statement);
			return statement;
		}
		#endregion

		/// <summary>
		/// Protected copy to another statement.
		/// </summary>
		/// <param name="statement">Statement to copy to.</param>
		public void CopyTo(Statement statement)
		{
			// This is a shallow copy. The clone gets its own array, but it shares the argument
			// objects and the Function instance with the source.
			object[] arguments = new object[Arguments.Length];
			int index = 0;
			foreach (object argument in Arguments)
			{
				arguments[index] = argument;
				index++;
			}
			statement.m_arguments = arguments;
			statement.m_function = this.Function;
		}

		/// <summary>
		/// Function of the conditional variable.
		/// </summary>
		public Function Function
		{
			get {return m_function;}
		}

		/// <summary>
		/// Arguments of the conditional variable.
		/// </summary>
		public object[] Arguments
		{
			get {return m_arguments;}
		}

		/// <summary>
		/// Executes the statement.
		/// </summary>
		/// <returns>The function's return type.</returns>
		public object Execute()
		{
			object[] values = new object[m_arguments.Length];
			for (int i=0; i < m_arguments.Length; ++i)
				values[i] = ((IValuable) m_arguments[i]).Value;
			return m_function.Execute(values);
		}

		// Function
		private Function m_function;
		// List of arguments
		private object[] m_arguments;
	}
}
