using System;
using System.Collections;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// Logical operator abstract class for AND(&amp;&amp;), OR(||), NOT(!) operators.
	/// </summary>
	abstract public class LogicalOperator
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public LogicalOperator()
		{
		}

		/// <summary>
		/// Protected copy to another object.
		/// </summary>
		/// <param name="cond">Logical operator to copy to.</param>
		public void CopyTo(LogicalOperator cond)
		{
			// Each subcondition is cast to ICloneable and cloned, so every IVerifiable added must
			// also implement ICloneable or this throws InvalidCastException. The copy replaces the
			// target's existing list.
			cond.m_subConditionList = new ArrayList(m_subConditionList.Capacity);
			foreach (IVerifiable subCondition in m_subConditionList)
				cond.m_subConditionList.Add(((ICloneable)subCondition).Clone());
		}

		/// <summary>
		/// Add a verifiable subCondition.
		/// </summary>
		/// <param name="subCondition">Subcondition to add.</param>
		public void AddSubCondition(IVerifiable subCondition)
		{
			// Order matters: And and Or stop at the first deciding child, and Not reads only the
			// first one.
			m_subConditionList.Add(subCondition);
		}

		/// <summary>
		/// Return an enumerator for subconditions.
		/// </summary>
		/// <returns>Children subconditions enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
			return m_subConditionList.GetEnumerator();
		}

		/// <summary>
		/// Child conditions list.
		/// </summary>
		protected ArrayList m_subConditionList = new ArrayList();
	}
}
