/*
 * Names three module executables as const strings, which C# copies into calling assemblies at
 * compile time.
 */
namespace Calbelia.Pen {
	/// <summary>
	/// Summary description for PenModules.
	/// </summary>
	public class PenModules {
		public const string ControlPanel = "Calbelia.Pen.ControlPanel.exe";
		public const string Organizer = "Calbelia.Pen.Organizer.Launcher.exe";
		public const string DocumentEditor = "Calbelia.Pen.DocumentEditor.Launcher.exe";
	}
}
