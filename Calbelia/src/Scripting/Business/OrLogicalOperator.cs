using System;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// Or (||) logical operator.
	/// </summary>
	public class OrLogicalOperator: LogicalOperator, ICloneable, IVerifiable
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public OrLogicalOperator()
		{
		}

		#region ICloneable support methods
		/// <summary>
		/// Return a new object being a clone of the current object.
		/// </summary>
		/// <returns>A clone of the current object.</returns>
		object ICloneable.Clone()
		{
			LogicalOperator clone = new OrLogicalOperator();
			CopyTo(clone);
			return clone;
		}
		#endregion

		#region IVerifiable support methods
		// Override method from IVerifiable
		bool IVerifiable.IsSatisfied()
		{
			// By default the last condition to be added is not fired
			bool isSatisfied = false;
			// With no subconditions the result is false. Evaluation stops at the first true child.
			foreach (IVerifiable subCondition in m_subConditionList)
			{
				if (subCondition.IsSatisfied())
				{
					isSatisfied = true;
					break;
				}
			}
			return isSatisfied;
		}
		#endregion
	}
}
