using System;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// Not (!) logical operator.
	/// </summary>
	public class NotLogicalOperator: LogicalOperator, ICloneable, IVerifiable
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public NotLogicalOperator()
		{
		}

		#region ICloneable support methods
		/// <summary>
		/// Return a new object being a clone of the current object.
		/// </summary>
		/// <returns>A clone of the current object.</returns>
		object ICloneable.Clone()
		{
			LogicalOperator clone = new NotLogicalOperator();
			CopyTo(clone);
			return clone;
		}
		#endregion

		#region IVerifiable support methods
		// Override method from IVerifiable
		bool IVerifiable.IsSatisfied()
		{
			bool isSatisfied = false;
			// Only the first subcondition is evaluated and any others are ignored. At least one
			// must have been added, or indexing throws.
			isSatisfied = !((IVerifiable)m_subConditionList[0]).IsSatisfied();
			return isSatisfied;
		}
		#endregion
	}
}
