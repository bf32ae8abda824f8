namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Predefined abstract commands class. Contains all runtime management infrastructure commands well known-known names
	/// </summary>
	public class PredefinedCommands
	{
		/// <summary>
		/// Undo command
		/// </summary>
        public static string Undo = typeof(PredefinedCommands).FullName + ".Undo";
		
		/// <summary>
		/// Redo command
		/// </summary>
		public static string Redo = typeof(PredefinedCommands).FullName + ".Redo";
		
		/// <summary>
		/// Nop command
		/// </summary>
        public static string Nop = typeof(PredefinedCommands).FullName + ".Nop";
	}
}
