/*
 * Defines the string identifiers for the document preview's commands, and an event argument type
 * that carries a pair of integers. Each identifier is computed once, when the type is initialized.
 * It is this class's full name, a dot and the command name, so every identifier shares one prefix
 * and they differ only in the suffix. For example, NextPage becomes the full name of
 * DocumentPreviewCommands followed by ".NextPage". TimeSpanSelectorEventArgs reads both of its
 * values from the notification payload, which it expects to be an int array of at least two
 * elements.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;

using Calbelia.Notifications;
using Calbelia.FileSystem.AccessManager;
using Calbelia.CommandManagement;
using Calbelia.Pen.Utilities;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.DocumentPreview.Presentation;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Applicative {
	/// <summary>
	/// Summary description for DocumentPreviewCommands.
	/// </summary>
	public class DocumentPreviewCommands : PageControlCommands {
		// Selection
		public static string SelectPage			= typeof(DocumentPreviewCommands).FullName + ".SelectPage";
		/// <summary>
		/// Each identifier is built the same way as SelectPage. Changing a suffix changes the
		/// string that every user of the field sees, so keep suffixes distinct within the class.
		/// </summary>
		public static string NextPage				= typeof(DocumentPreviewCommands).FullName + ".NextPage";
		public static string PreviousPage			= typeof(DocumentPreviewCommands).FullName + ".PreviousPage";

		// View
		public static string ShowHideFilmStrip		= typeof(DocumentPreviewCommands).FullName + ".ShowHideFilmStrip";
		public static string ShowHideSelectionToolBar	= typeof(DocumentPreviewCommands).FullName + ".ShowHideSelectionToolBar";
		public static string TwoPage				= typeof(DocumentPreviewCommands).FullName + ".TwoPage";
		public static string ToggleFitToWindow		= typeof(DocumentPreviewCommands).FullName + ".ToggleFitToWindow";
		public static string FitToWindow			= typeof(DocumentPreviewCommands).FullName + ".FitToWindow";
		public static string CenterPages			= typeof(DocumentPreviewCommands).FullName + ".CenterPages";
		// File
		public static string AddPage				= typeof(DocumentPreviewCommands).FullName + ".AddPage";
		public static string RemovePage			= typeof(DocumentPreviewCommands).FullName + ".RemovePage";
		public static string Open					= typeof(DocumentPreviewCommands).FullName + ".Open";
		public static string Save					= typeof(DocumentPreviewCommands).FullName + ".Save";
		public static string SaveAs				= typeof(DocumentPreviewCommands).FullName + ".SaveAs";
		public static string SplitPage				= typeof(DocumentPreviewCommands).FullName + ".SplitPage";
		public static string AddPagesFromFile		= typeof(DocumentPreviewCommands).FullName + ".AddPagesFromFile";

		// DragAndDrop
		public static string DragPage				= typeof(DocumentPreviewCommands).FullName + ".DragPage";
		public static string DropPage				= typeof(DocumentPreviewCommands).FullName + ".DropPage";

		// DocumentProperties
		public static string DocumentProperties	= typeof(DocumentPreviewCommands).FullName + ".DocumentProperties";
		public static string AddKeywords			= typeof(DocumentPreviewCommands).FullName + ".AddKeywords";


		// Edition
		public static string EditPage				= typeof(DocumentPreviewCommands).FullName + ".EditPage";

		// Misc
		public static string Refresh				= typeof(DocumentPreviewCommands).FullName + ".Refresh";
		public static string FileChanged			= typeof(DocumentPreviewCommands).FullName + ".FileChanged";
		public static string FileDeleted			= typeof(DocumentPreviewCommands).FullName + ".FileDeleted";
		public static string Infos					= typeof(DocumentPreviewCommands).FullName + ".Infos";

		// Scroll
		public static string VScrollPage			= typeof(DocumentPreviewCommands).FullName + ".VScrollPage";
		public static string HScrollPage			= typeof(DocumentPreviewCommands).FullName + ".HScrollPage";
		public static string PageUp				= typeof(DocumentPreviewCommands).FullName + ".PageUp";
		public static string PageDown				= typeof(DocumentPreviewCommands).FullName + ".PageDown";
		public static string VLargeScrollPage		= typeof(DocumentPreviewCommands).FullName + ".VLargeScrollPage";
	}
    //在预览窗口中选择时间
    public class TimeSpanSelectorEventArgs : NotificationEventArgs {
        /// <summary>
        /// The payload goes to the base class and the getters below read it back through Data. It
        /// is not checked here, so a wrong payload only fails when a value is read.
        /// </summary>
        public TimeSpanSelectorEventArgs(object data)
            : base(data) {
        }
        /// <summary>
        /// The value is returned boxed as object, although the array holds ints.
        /// </summary>
        public object ValueC1 {
            get {
                // Data must be an int array. Any other payload makes this cast throw
                // InvalidCastException, and an empty array throws IndexOutOfRangeException.
                return ((int[])Data)[0];
            }
        }
        public object ValueC2 {
            get {
                // Reads index 1, so an array with fewer than two elements throws
                // IndexOutOfRangeException here.
                return ((int[])Data)[1];
            }
        }
        public override string ToString() {
            // For Data = {3, 7} this returns the base text followed by ":3,7". Both getters run,
            // so an invalid payload throws here as well.
            return (base.ToString() + ":" + ValueC1.ToString() +  "," + ValueC2.ToString());
        }
    }
}
