using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// A constant value.
	/// </summary>
	public class Constant : IValuable
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="val">Value of the variable.</param>
		public Constant(object val)
		{
			// A null value is accepted here, but ShortTypeName then throws.
			m_val = val;
		}

		/// <summary>
		/// Value of the variable.
		/// </summary>
		public object Value
		{
			get {return m_val;}
		}

		/// <summary>
		/// Return the short type name.
		/// </summary>
		public string ShortTypeName
		{
			get {return m_val.GetType().Name;}
		}

		#region IValuable support methods
		// Override method from IValuable
		object IValuable.Value
		{
			get {return Value;}
		}
		#endregion

		// Value
		private object m_val;
	}
}
