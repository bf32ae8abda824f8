using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// The logical state (True or False) of a variable.
	/// </summary>
	public class BooleanVariableCondition : ICloneable, IVerifiable
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="booleanVariable">Boolean variable to use.</param>
		public BooleanVariableCondition(Variable booleanVariable)
		{
			// The variable's type is checked once, at construction. A later change to its value is
			// caught only when IsSatisfied runs on Variable.
			Check.Require.IsTrue(booleanVariable != null);
			Check.Require.AreEqual(DataTypeNames.BOOLEAN, booleanVariable.ShortTypeName);
			m_booleanVariable = booleanVariable;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="booleanVariable">Boolean variable to use.</param>
		public BooleanVariableCondition(BooleanVariable booleanVariable)
		{
			// No null check is made here, unlike in the Variable overload.
			m_booleanVariable = booleanVariable;
		}

		/// <summary>
		/// Boolean variable used in the condition.
		/// </summary>
		public Variable Variable
		{
			get {return m_booleanVariable;}
		}

		#region ICloneable support methods
		/// <summary>
		/// Clone a boolean variable condition.
		/// </summary>
		/// <returns>Clone of the current condition.</returns>
		object ICloneable.Clone()
		{
			// The clone shares the same Variable instance, so both conditions see the same value
			// changes.
			return new BooleanVariableCondition(m_booleanVariable);
		}
		#endregion

		#region IVerifiable support methods
		/// <summary>
		/// Tests whether a condition is satisfied.
		/// </summary>
		/// <returns>'true' if condition is satisfied.</returns>
		bool IVerifiable.IsSatisfied()
		{
			// The call goes through IVerifiable, so a BooleanVariable uses its own implementation
			// without the type contract.
			return ((IVerifiable)m_booleanVariable).IsSatisfied();
		}
		#endregion

		// Boolean variable
		private Variable m_booleanVariable;
	}
}
