/*
 * Defines 34 command identifiers for the page editor as public static strings on a class derived
 * from PredefinedCommands. Each identifier is the class's full type name, a dot and a suffix equal
 * to the field's own name. Because of this every value is distinct and is tied to this class's
 * namespace and name.
 */
using Calbelia.CommandManagement;
namespace Calbelia.Pen.PageEditor {
	/// <summary>
	/// Holds only static string identifiers. It adds no instance members to PredefinedCommands, so
	/// its use lies in the values its fields expose.
	/// </summary>
	public class PageControlCommands : PredefinedCommands
	{
        /// <summary>
        /// For this non-nested, non-generic class, FullName is namespace plus class name, so this
        /// value is "Calbelia.Pen.PageEditor.PageControlCommands.SelectRegion". Renaming the class
        /// or namespace changes every identifier below.
        /// </summary>
        public static string SelectRegion = typeof(PageControlCommands).FullName + ".SelectRegion";
        public static string SelectPoint = typeof(PageControlCommands).FullName + ".SelectPoint";
        public static string DeleteSelection = typeof(PageControlCommands).FullName + ".DeleteSelection";
        public static string StretchSelection = typeof(PageControlCommands).FullName + ".StretchSelection";
        public static string AddStroke = typeof(PageControlCommands).FullName + ".AddStroke";
        public static string SetSelectionColor = typeof(PageControlCommands).FullName + ".SetSelectionColor";
        public static string SetSelectionStrokesWidth = typeof(PageControlCommands).FullName + ".SetSelectionStrokesWidth";
        public static string RotateSelection = typeof(PageControlCommands).FullName + ".RotateSelection";
        /// <summary>
        /// RotatePage, RescalePage, ResizePage and RotateResizePage are four separate identifiers.
        /// The combined name is not built from the other two, so a string comparison against
        /// RotatePage never matches it.
        /// </summary>
        public static string RotatePage = typeof(PageControlCommands).FullName + ".RotatePage";
        public static string InflateSelection = typeof(PageControlCommands).FullName + ".InflateSelection";
        public static string RescalePage = typeof(PageControlCommands).FullName + ".RescalePage";
        public static string ResizePage = typeof(PageControlCommands).FullName + ".ResizePage";
        public static string RotateResizePage = typeof(PageControlCommands).FullName + ".RotateResizePage";
        
        /// <summary>
        /// No initializer here reads another field. typeof is resolved without this class's static
        /// state, so reordering these fields leaves every value unchanged.
        /// </summary>
        public static string SelectType = typeof(PageControlCommands).FullName + ".SelectType";
        public static string InvertSelection = typeof(PageControlCommands).FullName + ".InvertSelection";
        public static string SetAreaFilter = typeof(PageControlCommands).FullName + ".SetAreaFilter";
        public static string SetBounds = typeof(PageControlCommands).FullName + ".SetBounds";
		public static string TranslateSelection = typeof(PageControlCommands).FullName + ".TranslateSelection";
		public static string SelectTimeSpan = typeof(PageControlCommands).FullName + ".SelectTimeSpan";
		public static string DragSelection = typeof(PageControlCommands).FullName + ".DragSelection";
		public static string DropSelection = typeof(PageControlCommands).FullName + ".DropSelection";
		public static string AddComment = typeof(PageControlCommands).FullName + ".AddComment";
		public static string ModifyComment = typeof(PageControlCommands).FullName + ".ModifyComment";
		public static string SelectComment = typeof(PageControlCommands).FullName + ".SelectComment";
		public static string SetSelectionFont = typeof(PageControlCommands).FullName + ".SetSelectionFont";
		public static string CopySelection = typeof(PageControlCommands).FullName + ".CopySelection";
		public static string CutSelection = typeof(PageControlCommands).FullName + ".CutSelection";
		public static string PasteSelection = typeof(PageControlCommands).FullName + ".PasteSelection";

        /// <summary>
        /// The suffix must stay identical to the field name. If two fields were given the same
        /// suffix, they would become equal strings and could no longer be told apart.
        /// </summary>
        public static string SelectUserTool = typeof(PageControlCommands).FullName + ".SelectUserTool";
        public static string SetSelectionTextStyle = typeof(PageControlCommands).FullName + ".SetSelectionTextStyle";
        public static string SetDrawingPen = typeof(PageControlCommands).FullName + ".SetDrawingPen";
        public static string SetDrawingPenColor = typeof(PageControlCommands).FullName + ".SetDrawingPenColor";
        public static string SetDrawingPenWidth = typeof(PageControlCommands).FullName + ".SetDrawingPenWidth";
		public static string SetDefaultTextStyle = typeof(PageControlCommands).FullName + ".SetDefaultTextStyle";
    }
}
