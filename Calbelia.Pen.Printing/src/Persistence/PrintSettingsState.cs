/*
 * Serializable, read-only snapshot taken by PrintSettings.Save and read back by
 * PrintSettings.Restore. It records the document's page-range, copy, collation, duplex and
 * file-output printer settings, its landscape flag, and the PrintSettings content options, all
 * copied by value at construction. CurrentPage, Action, the PrintDocument itself and the margins
 * are not part of it.
 */
namespace Calbelia.Pen.Printing.Persistence
{
	using System;
	using System.Drawing.Printing;

	using Calbelia.Pen.Printing.Applicative;
	

	[Serializable]
	public class PrintSettingsState
	{
		#region Fields
		// printSettings.PrintDocument.PrinterSettings
		protected Duplex m_duplex;
		protected bool m_collate;
		/// <summary>
		/// short because PrinterSettings.Copies is a short.
		/// </summary>
		protected short m_copies;
		protected int m_fromPage;
		protected int m_maximumPage;
		protected int m_minimumPage;
		protected PrintRange m_printRange;
		/// <summary>
		/// Comes from PrinterSettings.PrintToFile, not from PrintSettings.PrintToFile.
		/// </summary>
		protected bool m_printToFile;
		protected int m_toPage;

		// printSettings.PrintDocument.DefaultPageSettings
		protected bool m_landscape;

		// printSettings (PrintSettings)
		protected PrintSettings.PrintWhatEnum m_printWhat;
		
		protected bool m_printBackground;
		protected bool m_printFrame;
		protected bool m_printProperties;
		protected PrintSettings.UsePhysicalPageBoundsEnum m_usePhysicalPageBounds;		
		
		#endregion

		#region Properties
		// printSettings.PrintDocument.PrinterSettings
		public Duplex Duplex
		{
			get {return m_duplex;}
		}

		public bool Collate
		{
			get {return m_collate;}
		}
		
		public short Copies
		{
			get {return m_copies;}
		}
		
		public int FromPage
		{
			get {return m_fromPage;}
		}

		public int MaximumPage
		{
			get {return m_maximumPage;}
		}

		public int MinimumPage
		{
			get {return m_minimumPage;}
		}

		public PrintRange  PrintRange
		{
			get {return m_printRange;}
		}

		public bool PrintToFile
		{
			get {return m_printToFile;}
		}

		public int ToPage
		{
			get {return m_toPage;}
		}


		// printSettings.PrintDocument.DefaultPageSettings
		public bool Landscape
		{
			get {return m_landscape;}
		}
		
		
		// printSettings (PrintSettings)
		public PrintSettings.PrintWhatEnum PrintWhat
		{
			get {return m_printWhat;}
		}

		public bool PrintBackground
		{
			get { return this.m_printBackground; }
		}

		public bool PrintFrame
		{
			get {return m_printFrame;}
		}
 
		public bool PrintProperties
		{
			get {return m_printProperties;}
		}
	
		public PrintSettings.UsePhysicalPageBoundsEnum UsePhysicalPageBounds
		{
			get {return m_usePhysicalPageBounds;}
		}		
		#endregion

		#region Constructors
		/// <summary>
		/// printSettings and its PrintDocument must be non-null; every value read here is a bool,
		/// number or enum, so later changes to the live settings leave the snapshot as it was.
		/// </summary>
		public PrintSettingsState(PrintSettings printSettings)
		{
			m_duplex					= printSettings.PrintDocument.PrinterSettings.Duplex;
			m_collate					= printSettings.PrintDocument.PrinterSettings.Collate;
			m_copies					= printSettings.PrintDocument.PrinterSettings.Copies;
			m_fromPage					= printSettings.PrintDocument.PrinterSettings.FromPage;
			m_maximumPage				= printSettings.PrintDocument.PrinterSettings.MaximumPage;
			m_minimumPage				= printSettings.PrintDocument.PrinterSettings.MinimumPage;
			m_printRange				= printSettings.PrintDocument.PrinterSettings.PrintRange;
			m_printToFile				= printSettings.PrintDocument.PrinterSettings.PrintToFile;
			m_toPage					= printSettings.PrintDocument.PrinterSettings.ToPage;
			
			// Only orientation is taken from the page settings.
			m_landscape					= printSettings.PrintDocument.DefaultPageSettings.Landscape;
			
			// These five mirror PrintSettings properties and Restore puts them back onto the
			// PrintSettings object, not onto the document.
			m_printWhat					= printSettings.PrintWhat;
			m_printBackground			= printSettings.PrintBackground;
			m_printFrame				= printSettings.PrintFrame;
			m_printProperties			= printSettings.PrintProperties;
			m_usePhysicalPageBounds		= printSettings.UsePhysicalPageBounds;
		}
		#endregion
	}
}
