/*
 * Holds the options for one print job together with the PrintDocument they apply to: what to
 * print, which action was chosen, and flags for background, frame, properties, file output and
 * physical page bounds. Save captures these options in a PrintSettingsState, along with several of
 * the document's printer settings and its landscape flag. Restore writes such a state back into
 * this object and the same document. Clone and the copy constructor copy the values but share the
 * PrintDocument reference.
 */
namespace Calbelia.Pen.Printing.Applicative
{
	using System;
	using System.Drawing;
	using System.Drawing.Printing;

	using Calbelia.Pen.Printing.Persistence;


	public class PrintSettings
	{

		#region Enumerations
		public enum ActionEnum
		{
			Print,
			Cancel,
			Preview,
			PrintFromPreview
		}
		
		public enum PrintWhatEnum 
		{ 
			FullPage,
			Handout
		}

		public enum UsePhysicalPageBoundsEnum
		{
			NeverAsk,
			Yes,
			No
		}
		#endregion
		
		#region Fields
		/// <summary>
		/// Shared, not copied, by the copy constructor and Clone, so changes made through a clone
		/// reach this document too; Save and Restore both read or write through it.
		/// </summary>
		protected PrintDocument m_printDocument;
		/// <summary>
		/// Starts at 1 and is neither saved nor restored.
		/// </summary>
		protected int m_currentPage;					// current page

		protected PrintWhatEnum m_printWhat;
		protected ActionEnum m_action;

		protected bool m_printBackground;
		protected bool m_printFrame;
		protected bool m_printProperties;
		protected bool m_printToFile;
		protected UsePhysicalPageBoundsEnum m_usePhysicalPageBounds;
		#endregion

		#region Properties
		public PrintDocument PrintDocument
		{
			get {return m_printDocument;}
			set {m_printDocument = value;}
		}

		public int CurrentPage
		{
			get {return m_currentPage;}
			set {m_currentPage = value;}
		}
		
		public PrintWhatEnum PrintWhat
		{
			get {return m_printWhat;}
			set {m_printWhat = value;}
		}
		
		public ActionEnum Action
		{
			get {return m_action;}
			set {m_action = value;}
		}
		
		public bool PrintBackground
		{
			get {return m_printBackground;}
			set {m_printBackground = value;}
		}

		public bool PrintFrame
		{
			get {return m_printFrame;}
			set {m_printFrame = value;}
		}

		public bool PrintProperties
		{
			get {return m_printProperties;}
			set {m_printProperties = value;}
		}

		public bool PrintToFile
		{
			get {return m_printToFile;}
			set {m_printToFile = value;}
		}

		public UsePhysicalPageBoundsEnum UsePhysicalPageBounds
		{
			get {return m_usePhysicalPageBounds;}
			set {m_usePhysicalPageBounds = value;}
		}
		#endregion

		#region Constructors
        /// <summary>
        /// Stores the given document as is; the defaults print the full page with a frame, without
        /// background or properties, and not to a file.
        /// </summary>
        public PrintSettings(PrintDocument printDocument)
		{
			m_printDocument				= printDocument;
			CurrentPage					= 1;

			PrintWhat					= PrintWhatEnum.FullPage;
			Action						= ActionEnum.Print;
			
			PrintBackground				= false;
			PrintFrame					= true;
			PrintProperties				= false;
			PrintToFile					= false;

			UsePhysicalPageBounds		= UsePhysicalPageBoundsEnum.NeverAsk;
		}

		/// <summary>
		/// ps must not be null; enum and bool fields are copied by value while the document
		/// reference is shared.
		/// </summary>
		public PrintSettings(PrintSettings ps)
		{
			m_currentPage				= ps.CurrentPage;

			m_printDocument				= ps.PrintDocument;
			m_printWhat					= ps.PrintWhat;
			m_action					= ps.Action;
			m_printBackground			= ps.PrintBackground;
			m_printFrame				= ps.PrintFrame;
			m_printProperties			= ps.PrintProperties;
			m_printToFile				= ps.PrintToFile;
			m_usePhysicalPageBounds		= ps.UsePhysicalPageBounds;
		}
		#endregion

		#region Persistance
		public PrintSettingsState Save()
		{
			return new PrintSettingsState(this);
		}

		/// <summary>
		/// Printer settings and landscape go to the document, the rest to this object; CurrentPage,
		/// Action and this object's own PrintToFile flag stay unchanged, since the saved
		/// PrintToFile feeds only PrinterSettings.
		/// </summary>
		public void Restore(PrintSettingsState pss)
		{
			PrintDocument.PrinterSettings.Duplex		= pss.Duplex;
			PrintDocument.PrinterSettings.Collate		= pss.Collate;
			PrintDocument.PrinterSettings.Copies		= pss.Copies;
			PrintDocument.PrinterSettings.FromPage		= pss.FromPage;
			PrintDocument.PrinterSettings.MaximumPage	= pss.MaximumPage;
			PrintDocument.PrinterSettings.MinimumPage	= pss.MinimumPage;
			PrintDocument.PrinterSettings.PrintRange	= pss.PrintRange;
			PrintDocument.PrinterSettings.PrintToFile	= pss.PrintToFile;
			PrintDocument.PrinterSettings.ToPage		= pss.ToPage;

			PrintDocument.DefaultPageSettings.Landscape = pss.Landscape;
			PrintWhat					= pss.PrintWhat;
			PrintBackground				= pss.PrintBackground;
			PrintFrame					= pss.PrintFrame;
			PrintProperties				= pss.PrintProperties;
			UsePhysicalPageBounds		= pss.UsePhysicalPageBounds;
		}
		#endregion
	
		#region Methods
		public PrintSettings Clone()
		{
			return new PrintSettings(this);
		}
		#endregion
	}
}
