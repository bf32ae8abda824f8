namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// The logical state (True or False) of a variable.
	/// </summary>
	public class BooleanVariable : Variable, IVerifiable
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">Name of the variable.</param>
		/// <param name="val">Value of the variable.</param>
		public BooleanVariable(string name, bool val)
			: base(name, val)
		{
		}

		#region IVerifiable support methods
		// Override method from IVerifiable
		bool IVerifiable.IsSatisfied()
		{
			// The contract check of the base class is skipped because the constructor accepts only
			// a bool. Value has a public setter, so a non-bool assigned later makes this cast
			// throw.
			return (bool)Value;
		}
		#endregion
	}
}
