/*
 * Serializable snapshot of a PageSetup document's colour, orientation and margins, taken once in
 * the constructor and exposed read-only.
 */
namespace Calbelia.Pen.Printing.Persistence
{
	using System;
	using System.Drawing.Printing;

	using Calbelia.Pen.Printing.Applicative;

	[Serializable]
	public class PageSetupState
	{
		#region Fields
		protected bool m_color;
		protected bool m_landscape;
		protected Margins m_margins;
		#endregion

		#region Properties
		public bool Color
		{
			get {return m_color;}
		}
		
		public bool Landscape
		{
			get {return m_landscape;}
		}
		
		public Margins Margins
		{
			get {return m_margins;}
		}
		#endregion

		#region Constructors
		public PageSetupState(PageSetup pageSetup)
		{
			m_color						= pageSetup.PrintDocument.DefaultPageSettings.Color;
			m_landscape					= pageSetup.PrintDocument.DefaultPageSettings.Landscape;
			// A new Margins built from the four values keeps the snapshot apart from the
			// document's own Margins object, which later edits would otherwise change too.
			m_margins					= new Margins(
				pageSetup.PrintDocument.DefaultPageSettings.Margins.Left,
				pageSetup.PrintDocument.DefaultPageSettings.Margins.Right,
				pageSetup.PrintDocument.DefaultPageSettings.Margins.Top,
				pageSetup.PrintDocument.DefaultPageSettings.Margins.Bottom
				);
		}
		#endregion
	}
}
