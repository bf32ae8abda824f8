using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// A table of statements.
	/// </summary>
	public class StatementTable: ICloneable
	{
		internal const int INITIAL_CAPACITY = 5;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public StatementTable()
		{
		}

		/// <summary>
		/// Add a statement to the table.
		/// </summary>
		/// <param name="statement">Statement to add.</param>
		public void Add(Statement statement)
		{
			m_statements.Add(statement);
		}

		#region ICloneable support methods
		/// <summary>
		/// Clone a statement table.
		/// </summary>
		/// <returns>Clone of the current table.</returns>
		object ICloneable.Clone()
		{
			StatementTable statementTable = new StatementTable();
			foreach (Statement statement in this)
				statementTable.Add((Statement)((ICloneable)statement).Clone());
			return statementTable;
		}
		#endregion

		/// <summary>
		/// The number of statements in the statement table container.
		/// </summary>
		public int Count
		{
			get {return m_statements.Count;}
		}

		/// <summary>
		/// Return the statement by index.
		/// </summary>
		public Statement this[int index]
		{
			get
			{
				// An index out of range fails the contract.
				Check.Require.IsTrue(index >= 0 && index < Count);
				return (Statement)m_statements[index];
			}
		}

		/// <summary>
		/// Returns an an enumerator for the current statement container.
		/// </summary>
		/// <returns>An enumerator over the statements.</returns>
		public IEnumerator GetEnumerator()
		{
			return m_statements.GetEnumerator();
		}

		// The collection of statements
		private ArrayList m_statements = new ArrayList(INITIAL_CAPACITY);
	}
}
