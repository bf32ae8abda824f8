/*
 * Defines the Organizer's command identifiers as public static strings. Each one is built once,
 * when the type is initialized, by adding a dot and a suffix to this class's full name. Every key
 * therefore shares the OrganizerCommands prefix, and no two suffixes in this class are the same.
 * The class derives from DocumentPreviewCommands and adds no methods.
 */
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.Organizer.Applicative
{
	/// <summary>
	/// This class list all the commands supported by the Organizer.
	/// </summary>
	public class OrganizerCommands : DocumentPreviewCommands
	{
		#region Organizer.Commands

		/// <summary>
		/// The prefix comes from typeof(...).FullName, so renaming the class or moving its
		/// namespace changes every key at once. Literal copies of a key stored elsewhere would not
		/// follow that change.
		/// </summary>
		public static string	PersistWindowState 	= typeof (OrganizerCommands).FullName + ".PersistWindowState";
		public static string	AllFoldersMainFolders 	= typeof (OrganizerCommands).FullName + ".AllFoldersMainFolders";
		/// <summary>
		/// Keys must be compared as whole strings. For example, the AllFolders key ends in
		/// .AllFolders, which is a prefix of the AllFoldersMainFolders key. Print is likewise a
		/// prefix of PrintSetup and PrintPreview, so matching by StartsWith would confuse them.
		/// </summary>
		public static string	AllFolders 	= typeof (OrganizerCommands).FullName + ".AllFolders";
		public static string	MainFolders 	= typeof (OrganizerCommands).FullName + ".MainFolders";
		public static string	ShowHideStatusBar 	= typeof (OrganizerCommands).FullName + ".ShowHideStatusBar";
		public static string	Print 	= typeof (OrganizerCommands).FullName + ".Print";
		public static string	PrintSetup 	= typeof (OrganizerCommands).FullName + ".PrintSetup";
		public static string	PrintPreview 	= typeof (OrganizerCommands).FullName + ".PrintPreview";

		/// <summary>
		/// These fields are not readonly, so any code can replace a key at run time. Anything that
		/// kept the earlier string would then stop matching.
		/// </summary>
		public static string SelectInboxFolder = typeof(OrganizerCommands).FullName + ".SelectInboxFolder";
		public static string UnselectFolder = typeof(OrganizerCommands).FullName + ".UnselectFolder";
		public static string SelectFolder = typeof(OrganizerCommands).FullName + ".SelectFolder";
		public static string	NextDocument 	= typeof (OrganizerCommands).FullName + ".NextDocument";
		public static string	PreviousDocument 	= typeof (OrganizerCommands).FullName + ".PreviousDocument";
		public static string	NewFolder 	= typeof (OrganizerCommands).FullName + ".NewFolder";
		/// <summary>
		/// Renaming uses two keys, a begin key and an end key. There is one such pair for folders
		/// here and another for documents further down.
		/// </summary>
		public static string	BeginRenameFolder	= typeof (OrganizerCommands).FullName + ".BeginRenameFolder";
		public static string	EndRenameFolder	= typeof (OrganizerCommands).FullName + ".EndRenameFolder";
		public static string	DeleteFolders = typeof (OrganizerCommands).FullName + ".DeleteFolders";
		public static string	SaveModifiedDocument 	= typeof (OrganizerCommands).FullName + ".SaveModifiedDocument";
		public static string	SaveAs 	= typeof (OrganizerCommands).FullName + ".SaveAs";
		public static string	NewFile 	= typeof (OrganizerCommands).FullName + ".NewFile";
		public static string	OpenFile 	= typeof (OrganizerCommands).FullName + ".OpenFile";
		public static string	BeginRenameDocument	= typeof (OrganizerCommands).FullName + ".BeginRenameDocument";
		public static string	EndRenameDocument	= typeof (OrganizerCommands).FullName + ".EndRenameDocument";
		public static string	DeleteFiles = typeof (OrganizerCommands).FullName + ".DeleteFiles";
		public static string	EmptyTrash = typeof (OrganizerCommands).FullName + ".EmptyTrash";
		public static string	RestoreFiles = typeof (OrganizerCommands).FullName + ".RestoreFiles";
		public static string	ShowDocumentGroupingView = typeof (OrganizerCommands).FullName + ".ShowDocumentGroupingView";
		public static string		GroupSilently 	= typeof (OrganizerCommands).FullName + ".GroupSilently";
		public static string	Ungroup 	= typeof (OrganizerCommands).FullName + ".Ungroup";
		public static string	Refresh 	= typeof (OrganizerCommands).FullName + ".Refresh";
		public static string	UnselectDocument 	= typeof (OrganizerCommands).FullName + ".UnselectDocument";
		public static string	SelectDocumentForDisplay 	= typeof (OrganizerCommands).FullName + ".SelectDocumentForDisplay";
		public static string	SelectDocumentForEdition 	= typeof (OrganizerCommands).FullName + ".SelectDocumentForEdition";
		public static string LaunchEditor = typeof(OrganizerCommands).FullName + ".LaunchEditor";
		public static string	Options 	= typeof (OrganizerCommands).FullName + ".Options";
		public static string	ControlPanel 	= typeof (OrganizerCommands).FullName + ".ControlPanel";
		/// <summary>
		/// Search is a prefix of SearchInFolder's key, another pair that only an exact comparison
		/// keeps apart.
		/// </summary>
		public static string	Search 	= typeof (OrganizerCommands).FullName + ".Search";
		public static string SearchInFolder = typeof(OrganizerCommands).FullName + ".SearchInFolder";
		public static string		Explore 	= typeof (OrganizerCommands).FullName + ".Explore";
		public static string	InfoPaper 	= typeof (OrganizerCommands).FullName + ".InfoPaper";
		public static string	About 	= typeof (OrganizerCommands).FullName + ".About";
		public static string	Help 	= typeof (OrganizerCommands).FullName + ".Help";
		public static string	Exit 	= typeof (OrganizerCommands).FullName + ".Exit";
		/// <summary>
		/// The four drop keys below pair each dropped item kind, documents or pages, with each
		/// target pane. Each pairing is its own key rather than one key with a parameter.
		/// </summary>
		public static string	DragDocuments	= typeof (OrganizerCommands).FullName + ".DragDocuments";
		public static string	DropDocumentsOnFolderPane	= typeof (OrganizerCommands).FullName + ".DropDocumentsOnFolderPane";
		public static string	DropDocumentsOnNavigationPane		= typeof (OrganizerCommands).FullName + ".DropDocumentsOnNavigationPane";
		public static string	DropPagesOnFolderPane	= typeof (OrganizerCommands).FullName + ".DropPagesOnFolderPane";
		public static string	DropPagesOnNavigationPane	= typeof (OrganizerCommands).FullName + ".DropPagesOnNavigationPane";
		/// <summary>
		/// No initializer reads another field, so a new key can go anywhere in the list. Its suffix
		/// only needs to differ from every suffix already used in this class.
		/// </summary>
		public static string	FileChanged 	= typeof (OrganizerCommands).FullName + ".FileChanged";
		public static string	FileDeleted 	= typeof (OrganizerCommands).FullName + ".FileDeleted";
		#endregion
	}
}
