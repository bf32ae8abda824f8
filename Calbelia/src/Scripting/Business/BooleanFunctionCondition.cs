using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// A boolean function with parameters.
	/// </summary>
	public class BooleanFunctionCondition : Statement, ICloneable, IVerifiable
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="booleanFunction">Boolean function from where the verify will be evaluated.</param>
		/// <param name="arguments">Arguments for that function.</param>
		public BooleanFunctionCondition(Function booleanFunction, object[] arguments)
			: base(booleanFunction, arguments)
		{
			// The return type is checked only after the base constructor has stored the function
			// and arguments.
			Check.Require.AreEqual(DataTypeNames.BOOLEAN, booleanFunction.ReturnTypeName);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="booleanFunction">Boolean function from where the verify will be evaluated.</param>
		/// <param name="arguments">Arguments for that function.</param>
		public BooleanFunctionCondition(BooleanFunction booleanFunction, object[] arguments)
			: base(booleanFunction, arguments)
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected BooleanFunctionCondition()
		{
		}

		#region ICloneable support methods
		/// <summary>
		/// Clone a boolean function condition.
		/// </summary>
		/// <returns>Clone of the current condition.</returns>
		object ICloneable.Clone()
		{
			BooleanFunctionCondition condition = new BooleanFunctionCondition();
			CopyTo(condition);
			return condition;
		}
		#endregion

		#region IVerifiable support methods
		/// <summary>
		/// Tests whether a condition is satisfied.
		/// </summary>
		/// <returns>'true' if condition is satisfied.</returns>
		bool IVerifiable.IsSatisfied()
		{
			// The function must return a boxed bool. Any other return value throws
			// InvalidCastException.
			return (bool)Execute();
		}
		#endregion
	}
}
