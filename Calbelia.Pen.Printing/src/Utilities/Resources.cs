/*
 * Serves the printing layer's images and strings from one static ResourceStack, built over this
 * assembly the first time the class is touched. Manager exposes the whole stack and Base its base
 * table. Every named property asks Base for a fixed key at each get, so nothing is cached here and
 * each read is a fresh lookup. Close disposes the shared stack, and because a static constructor
 * runs only once per application domain, nothing rebuilds it afterwards.
 */
using System.Reflection;
using System.Resources;
using System.Drawing;
using Calbelia.Resources;

namespace Calbelia.Pen.Printing.Utilities
{
    /// <summary>
    /// Provides the Printing Layer with Common Resources.
    /// </summary>
	public class Resources
	{
		/// <summary>
		/// Shared by every accessor below; it exists from the static constructor onward and is the
		/// object Close disposes.
		/// </summary>
		static ResourceStack m_stack;

		static Resources()
		{
			// Need to close the resource stack sometimes.
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}
		/// <summary>
		/// After this call the properties below still go through the same disposed stack, so call
		/// it only when no more resources will be read.
		/// </summary>
		public static void Close()
		{
			m_stack.Dispose();
		}

		/// <summary>
		/// Returns the stack itself typed as IResourceTable, while Base returns only its base
		/// table, which is what all the named accessors below use.
		/// </summary>
		public static IResourceTable Manager
		{
			get { return m_stack; }
		}
		public static IResourceTable Base
		{
			get{return m_stack.BaseTable;}
		}

		/// <summary>
		/// Image keys are file names looked up in the base table; each get makes a new GetImage
		/// call, so whether the same Image instance comes back depends on the table.
		/// </summary>
		public static Image ImageCollate { get {return Base.GetImage("print_collate_on.png");} }
		public static Image ImageNotCollate { get {return Base.GetImage("print_collate_off.png");} }
		public static Image ImageHandoutLandscape { get {return Base.GetImage("print_handout_landscape.png");} }
		public static Image ImageHandoutPortrait { get {return Base.GetImage("print_handout_portrait.png");} }
		/// <summary>
		/// Labels for the two print modes, handout and full page.
		/// </summary>
		public static string StringHandout { get {return Base.GetString("Handout");} }
		public static string StringFullPage { get {return Base.GetString("FullPage");} }
		public static string StringPropertiesPageTitle {get { return Base.GetString("PropertiesPageTitle"); } }
		public static string StringPropertyAuthor {get { return Base.GetString("PropertyAuthor"); } }
		public static string StringPropertyCompany {get { return Base.GetString("PropertyCompany"); } }
		public static string StringPropertySubject {get { return Base.GetString("PropertySubject"); } }
		public static string StringPropertyKeywords {get { return Base.GetString("PropertyKeywords"); } }
		public static string StringPropertyComment {get { return Base.GetString("PropertyComment"); } }
		public static string StringPropertyNumberOfPages {get { return Base.GetString("PropertyNumberOfPages"); } }
		public static string StringPropertyTo {get { return Base.GetString("PropertyTo"); } }
		public static string StringPrinterInformationNotAvailable {get { return Base.GetString("PrinterInformationNotAvailable"); } }
		/// <summary>
		/// The status keys drop the StringPrinterStatus prefix; for example,
		/// StringPrinterStatusPaperJam reads the key PaperJam, and PrinterInfo picks one of these
		/// per status value.
		/// </summary>
		public static string StringPrinterStatusReady {get {return Base.GetString("Ready");} }
		/// <summary>
		/// Also the fallback text PrinterInfo returns for any status that is not exactly one known
		/// value.
		/// </summary>
		public static string StringPrinterStatusNotReady {get {return Base.GetString("NotReady");} }		
		public static string StringPrinterStatusPaused {get {return Base.GetString("Paused");} }		
		public static string StringPrinterStatusError {get {return Base.GetString("Error");} }		
		public static string StringPrinterStatusPendingDeletion {get {return Base.GetString("PendingDeletion");} }		
		public static string StringPrinterStatusPaperJam {get {return Base.GetString("PaperJam");} }		
		public static string StringPrinterStatusPaperOut {get {return Base.GetString("PaperOut");} }		
		public static string StringPrinterStatusManualFeed {get {return Base.GetString("ManualFeed");} }		
		public static string StringPrinterStatusPaperProblem {get {return Base.GetString("PaperProblem");} }		
		public static string StringPrinterStatusOffline {get {return Base.GetString("Offline");} }		
		public static string StringPrinterStatusIoActive {get {return Base.GetString("IoActive");} }		
		public static string StringPrinterStatusBusy {get {return Base.GetString("Busy");} }
		public static string StringPrinterStatusPrinting {get {return Base.GetString("Printing");} }
		public static string StringPrinterStatusOutputBinFull {get {return Base.GetString("OutputBinFull");} }
		public static string StringPrinterStatusNotAvailable {get {return Base.GetString("NotAvailable");} }
		public static string StringPrinterStatusWaiting {get {return Base.GetString("Waiting");} }
		public static string StringPrinterStatusProcessing {get {return Base.GetString("Processing");} }
		public static string StringPrinterStatusInitializing {get {return Base.GetString("Initializing");} }
		public static string StringPrinterStatusWarmingUp {get {return Base.GetString("WarmingUp");} }
		public static string StringPrinterStatusTonerLow {get {return Base.GetString("TonerLow");} }
		public static string StringPrinterStatusNoToner {get {return Base.GetString("NoToner");} }
		public static string StringPrinterStatusPagePunt {get {return Base.GetString("PagePunt");} }
		public static string StringPrinterStatusUserIntervention {get {return Base.GetString("UserIntervention");} }
		public static string StringPrinterStatusOutOfMemory {get {return Base.GetString("OutOfMemory");} }
		public static string StringPrinterStatusDoorOpen {get {return Base.GetString("DoorOpen");} }
		/// <summary>
		/// Title and body text sharing the CropToPhysicalPageBounds key stem.
		/// </summary>
		public static string StringCropToPhysicalPageBoundsText {get {return Base.GetString("CropToPhysicalPageBoundsText");} }
		public static string StringCropToPhysicalPageBoundsTitle {get {return Base.GetString("CropToPhysicalPageBoundsTitle");} }
	}
}
