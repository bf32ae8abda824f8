using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentEditor.Applicative
{
	/// <summary>
	/// Summary description for Commands.
	/// </summary>
	public class DocumentEditorCommands : DocumentPreviewCommands
	{
        /// <summary>
        /// SHOW_HIDE_STATUSBAR
        /// </summary>
        public static string ShowHideStatusBar = typeof( DocumentEditorCommands ).FullName + ".ShowHideStatusBar";
    
        /// <summary>
        /// COMMAND_CLOSING
        /// </summary>
        public static string Closing = typeof( DocumentEditorCommands ).FullName + ".Closing";
    
        /// <summary>
        /// COMMAND_EXIT
        /// </summary>
        public static string Exit = typeof( DocumentEditorCommands ).FullName + ".Exit";

        /// <summary>
        /// COMMAND_OPTIONS
        /// </summary>
        public static string Options = typeof( DocumentEditorCommands ).FullName + ".Options";

        /// <summary>
        /// Control Panel menu command 
        /// </summary>
        public static string ControlPanel = typeof( DocumentEditorCommands ).FullName + ".ControlPanel";

        /// <summary>
        /// COMMAND_ABOUT_BOX
        /// </summary>
        public static string About = typeof( DocumentEditorCommands ).FullName + ".About";

        /// <summary>
        /// COMMAND_HELP
        /// </summary>
        public static string Help = typeof( DocumentEditorCommands ).FullName + ".Help";

        /// <summary>
        /// COMMAND_INFO_PAPER
        /// </summary>
        public static string InfoPaper = typeof( DocumentEditorCommands ).FullName + ".InfoPaper";

        /// <summary>
        /// Command Print
        /// </summary>
        public static string Print = typeof( DocumentEditorCommands ).FullName + ".Print";

        /// <summary>
        /// Command Page Setup
        /// </summary>
        public static string PrintSetup = typeof( DocumentEditorCommands ).FullName + ".PrintSetup";

        /// <summary>
        /// Command Print Preview
        /// </summary>
        public static string PrintPreview = typeof( DocumentEditorCommands ).FullName + ".PrintPreview";

        /// <summary>
        /// Command Open File
        /// </summary>
        public static string Open = typeof( DocumentEditorCommands ).FullName + ".Open";
	}
}
