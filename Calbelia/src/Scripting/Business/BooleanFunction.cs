namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// An abstract class what defines how to call a function that returns a boolean.
	/// </summary>
	public abstract class BooleanFunction: Function
	{
		/// <summary>
		/// Protected default constructor.
		/// </summary>
		/// <param name="name">The function's name.</param>
		/// <param name="parameters">The function's parameters.</param>
		public BooleanFunction(string name, ParameterTable parameters)
			: base(name, DataTypeNames.BOOLEAN, parameters)
		{
		}

		/// <summary>
		/// Execute the function with the current parameters and return the value.
		/// </summary>
		public abstract override object Execute(object[] values);
	}
}
