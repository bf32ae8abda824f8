using System;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// And(&amp;&amp;) logical operator.
	/// </summary>
	public class AndLogicalOperator: LogicalOperator, ICloneable, IVerifiable
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public AndLogicalOperator()
		{
		}

		#region ICloneable support methods
		/// <summary>
		/// Return a new object being a clone of the current object.
		/// </summary>
		/// <returns>A clone of the current object.</returns>
		object ICloneable.Clone()
		{
			// The clone deep-copies the children through CopyTo, so changing the clone's tree does
			// not affect this one.
			LogicalOperator clone = new AndLogicalOperator();
			CopyTo(clone);
			return clone;
		}
		#endregion

		#region IVerifiable support methods
		// Override method from IVerifiable
		bool IVerifiable.IsSatisfied()
		{
			// With no subconditions the result is true. Evaluation stops at the first false child,
			// so later children are not run.
			bool isSatisfied = true;
			foreach (IVerifiable subCondition in m_subConditionList)
			{
				if (!subCondition.IsSatisfied())
				{
					isSatisfied = false;
					break;
				}
			}
			return isSatisfied;
		}
		#endregion
	}
}
