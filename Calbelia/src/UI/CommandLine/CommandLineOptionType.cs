namespace Calbelia.UI.CommandLine {
	/// <summary>
	/// The CommandLineOptionType identifies the kind
	/// of command line option to parse.
	/// </summary>
	public enum CommandLineOptionType {
		/// <summary>
		/// The BooleanOption constant to inform the
		/// calling method to parse a boolean option.
		/// </summary>
		BooleanOption,
		/// <summary>
		/// The DoubleOption constant to inform the
		/// calling method to parse a double one.
		/// </summary>
		DoubleOption,
		/// <summary>
		/// The IntegerOption constant to inform the
		/// calling method to parse an integer one.
		/// </summary>
		IntegerOption,
		/// <summary>
		/// The StringOption constant to inform the
		/// calling method to parse a string option.
		/// </summary>
		StringOption
	}
}
