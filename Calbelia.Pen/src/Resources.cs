/*
 * Exposes branded icons, a bitmap, cursors and localized strings through static properties backed
 * by one ResourceStacks built from the executing assembly. Lookups go through All (the whole
 * stack), Manager (used here for strings), Utils (the last table) or Base (that table's
 * BaseTable). Each getter queries the table on every access, and this class keeps no copies. Close
 * disposes the shared stacks, so it belongs after the last resource read.
 */
using System.Drawing;
using System.Text;
using System.Resources;
using System.Reflection;
using Calbelia.Resources;
using System.Windows.Forms;

namespace Calbelia.Pen {
	/// <summary>
	/// Summary description for Resources.
	/// </summary>
	public class Resources {
		/// <summary>
		/// Set once in the static constructor and never replaced.
		/// </summary>
		private static ResourceStacks m_stacks;
		#region Constructors
		static Resources() {
			m_stacks = new ResourceStacks(Assembly.GetExecutingAssembly(), true);
			// Runs on first use of any Resources member, so Configuration.Brand must be readable
			// then; if this throws, every later access throws TypeInitializationException.
			m_stacks.Push(Configuration.Brand);
		}
		public static void Close() {
			m_stacks.Dispose();
		}
		#endregion
		public static ResourceStacks Manager {
			get {
				return m_stacks;
			}
		}
		public static IResourceTable All {
			get {
				return m_stacks;
			}
		}
		public static IResourceTable Utils {
			get {
				// Count-1 selects the last entry of the stacks.
				return m_stacks[m_stacks.Count-1];
			}
		}
		public static IResourceTable Base {
			get {
				return m_stacks[m_stacks.Count-1].BaseTable;
			}
		}
		
		// Application.ico
		public static Icon ApplicationIcon {
			get {
				// Only this icon is looked up through All rather than Base.
				return All.GetIcon("Application.ico");
			}
		}

		// PenBatteryFull.ico
		public static Icon PenBatteryFullIcon {
			get {
				return Base.GetIcon("PenBatteryFull.ico");
			}
		}

		// PenBattery75.ico
		public static Icon PenBattery75Icon {
			get {
				return Base.GetIcon("PenBattery75.ico");
			}
		}

		// PenBattery50.ico
		public static Icon PenBattery50Icon {
			get {
				return Base.GetIcon("PenBattery50.ico");
			}
		}

		// PenBattery25.ico
		public static Icon PenBattery25Icon {
			get {
				return Base.GetIcon("PenBattery25.ico");
			}
		}

		//PenDocFile.ico
		public static Icon PenDocFileIcon {
			get {
				return Base.GetIcon("PenDocFile.ico");
			}
		}

		public static Icon SearchIcon {
			get {
				return Base.GetIcon("Icons.mini.search.ico");
			}
		}

		public static Icon OrganizerIcon {
			get {
				return Base.GetIcon("Icons.app_icon_io.ico");
			}
		}

		public static Icon EditorIcon {
			get {
				// Same resource name as OrganizerIcon.
				return Base.GetIcon("Icons.app_icon_io.ico");
			}
		}

		public static Icon RecentDocumentsIcon {
			get {
				return Base.GetIcon("Icons.mini.recent_documents.ico");
			}
		}

		public static Icon AllDocumentsIcon {
			get {
				return Base.GetIcon("Icons.mini.all_documents.ico");
			}
		}

		public static Icon DocumentIcon {
			get {
				return Base.GetIcon("Icons.mini.document(pen).ico");
			}
		}

		public static Icon EditIcon {
			get {
				return Base.GetIcon("Icons.mini.edit.ico");
			}
		}

		public static Icon TrashIcon {
			get {
				return Base.GetIcon("Icons.mini.trash.ico");
			}
		}

		public static Icon PenFolderIcon {
			get {
				return Base.GetIcon("Icons.mini.folder.ico");
			}
		}

		public static Icon SearchResultsIcon {
			get {
				return Base.GetIcon("Icons.mini.search_results.ico");
			}
		}

		// Blank background
		public static Image BlankImage {
			get {
				return Base.GetBitmap("BlankImage.bmp");
			}
		}

		/// <summary>
		/// Includes the leading dot; PenFileWildCard and PenFileFilter spell the pattern
		/// separately, so changing the extension means updating all three.
		/// </summary>
		public const string PenFileExtension = ".pen";
		public static string PenFileFilter {
			get {
				// Produces the dialog "label|pattern" form: a label X yields "X (*.pen)|*.pen".
				return Manager.GetString("PenDocumentFileFilter")+" (*.pen)|*.pen";
			}
		}
		public static string PenFileWildCard {
			get {
				return "*.pen";
			}
		}
		public static string MyIoDocuments {
			get {
				return Manager.GetString("MyIoDocuments");
			}
		}

		//
		// Predefined filenames
		//
		public static string PostItFileName {
			get {
				// Read from Manager by key, so the name depends on the loaded tables rather than
				// being fixed here.
				return Manager.GetString("FileNamePostIt");
			}
		}
		public static string TrainingFileName {
			get {
				return Manager.GetString("FileNameTraining");
			}
		}

		public static string StringSampleFilename {
			get {
				// Unlike the two names above, this reads Base, not Manager.
				return Base.GetString("SampleFilename");
			}
		}
		//
		// Application cursors
		//
		public static Cursor DragCursor {
			get {
				return Base.GetCursor("Cursors.Drag.cur");
			}
		}
		public static Cursor LassoCursor {
			get {
				return Base.GetCursor("Cursors.Lasso.cur");
			}
		}
		public static Cursor RectangleCursor {
			get {
				return Base.GetCursor("Cursors.Rectangle.cur");
			}
		}
		public static Cursor LineCursor {
			get {
				return Base.GetCursor("Cursors.Line.cur");
			}
		}
		public static Cursor StrokeCursor {
			get {
				return Base.GetCursor("Cursors.Stroke.cur");
			}
		}
		public static Cursor TextCursor {
			get {
				return Base.GetCursor("Cursors.Text.cur");
			}
		}
	}
}
