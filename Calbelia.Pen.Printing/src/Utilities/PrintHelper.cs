using System;
using System.Drawing;
using System.Drawing.Printing;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Printing.Applicative;

namespace Calbelia.Pen.Printing.Utilities
{
	/// <summary>
	/// Summary description for PrintHelper.
	/// </summary>
	public class PrintHelper
	{
		// the number of images to be printed per page for "Full page" printing mode
		const int IMAGE_PER_PAGE_FULLPAGE = 1;
		// the number of images to be printed per page for "Handout" printing mode
		const int IMAGE_PER_PAGE_HANDOUT_LANDSCAPE = 6;
		// the number of images to be printed per page for "Handout" printing mode
		const int IMAGE_PER_PAGE_HANDOUT_PORTRAIT = 4;

		protected PrintSettings m_printSettings;
		protected PageSetup m_pageSetup;

		public PrintHelper(PrintSettings printSettings, PageSetup pageSetup)
        {
			m_printSettings = printSettings;
			m_pageSetup = pageSetup;
        }

		/// <summary>
		/// Return the required number of sheets for any document print job.
		/// </summary>
		/// <returns></returns>
		public int GetNumberOfSheets(int pagesCount)
		{
			// Zero or negative counts fail the contract here, so the ceiling division below never
			// sees them.
			Check.Require.IsTrue(pagesCount > 0, "Number of pages must be greater than 0, PrintHelper.GetNumberOfSheets()", typeof(PreconditionException));

            int numberOfSeets = -1;
			// Full page puts one page on each sheet, so the sheet count equals the page count.
			if (m_printSettings.PrintWhat == PrintSettings.PrintWhatEnum.FullPage)
			{
				numberOfSeets = pagesCount;
			}
			else if (m_pageSetup.PrintDocument.DefaultPageSettings.Landscape)
			{
				// Ceiling division by the six-per-sheet landscape handout layout: 13 pages give 2
				// full sheets plus 1 partial, 3 sheets.
				int nbLandscape = pagesCount / 6;
                int nbModulo = (pagesCount % 6) == 0 ? 0 : 1;
				numberOfSeets = nbLandscape + nbModulo;
			}
			else
			{
				// Ceiling division by the four-per-sheet portrait layout: 9 pages give 2 + 1 = 3
				// sheets.
				int nbPortrait = pagesCount / 4;
				int nbModulo = (pagesCount % 4) == 0 ? 0 : 1;
				numberOfSeets = nbPortrait + nbModulo; 
			}

			// The properties page always takes one extra sheet of its own, after the layout count.
			if (m_printSettings.PrintProperties)
			{
				numberOfSeets++;
			}
			
			return numberOfSeets;
		}

		/// <summary>
		/// Returns the number of images to print per page.
		/// </summary>
		/// <returns></returns>
		public int GetNumberOfPagesPerSheet()
		{
			// Must agree with the divisors used in GetNumberOfSheets, or sheet counts and page
			// placement will drift apart.
			int nbImages = -1;

			if (m_printSettings.PrintWhat == PrintSettings.PrintWhatEnum.FullPage)
			{
				nbImages = IMAGE_PER_PAGE_FULLPAGE;
			}
			else if (m_pageSetup.PrintDocument.DefaultPageSettings.Landscape)
			{
				nbImages = IMAGE_PER_PAGE_HANDOUT_LANDSCAPE;
			}
			else
			{
				nbImages = IMAGE_PER_PAGE_HANDOUT_PORTRAIT;
			}

			return nbImages;
		}

		/// <summary>
		/// Splits the available print area into one slot per page of the sheet, row by row from
		/// the top left: 1 for full page, 2 x 2 for portrait handouts, 3 x 2 for landscape ones,
		/// with the given space between slots.
		/// </summary>
		public RectangleF[] GetImageAreas(RectangleF availablePrintArea, float space)
		{
			int nbImages = GetNumberOfPagesPerSheet();
			int columns = (nbImages == IMAGE_PER_PAGE_HANDOUT_LANDSCAPE) ? 3 : (nbImages == IMAGE_PER_PAGE_HANDOUT_PORTRAIT) ? 2 : 1;
			int rows = nbImages / columns;
			float width = (availablePrintArea.Width - (columns - 1) * space) / columns;
			float height = (availablePrintArea.Height - (rows - 1) * space) / rows;

			RectangleF[] areas = new RectangleF[nbImages];
			for (int i = 0; i < nbImages; i++)
			{
				areas[i] = new RectangleF(
					availablePrintArea.X + (i % columns) * (width + space),
					availablePrintArea.Y + (i / columns) * (height + space),
					width,
					height);
			}
			return areas;
		}

		/// <summary>
		/// Returns an available client area considering the physical printer hard margins.
		/// 
		/// The printable area is taken on print area
		/// with an horizontal (left + right) drift and a vertical (top + bottom) drift
		/// considering the difference of printable area and physical area in the print areas.
		/// Therefore, the resulting printable area does not exceeds the hard margins.
		/// </summary>
		/// <remarks>
		/// The method doesn't check that the printable area is actually returning a clipped
		/// area (i.e. smaller) than the print area. If the physical printable area is larger
		/// than the print area, the returned width or height will be negatives.
		/// </remarks>
		/// <param name="ppea">Curremt PrintPageEventArgs</param>
		/// <returns></returns>
		public RectangleF GetPrintArea(PrintPageEventArgs ppea)
		{
			// Half the gap between the page and the visible clip is taken off each side, assuming
			// the hard margins are equal. Page width 850 with clip width 800 moves a left margin
			// of 100 to 75.
			RectangleF printArea = new RectangleF (
				ppea.MarginBounds.Left - (ppea.PageBounds.Width - ppea.Graphics.VisibleClipBounds.Width) / 2,
				ppea.MarginBounds.Top - (ppea.PageBounds.Height - ppea.Graphics.VisibleClipBounds.Height) / 2,
				ppea.MarginBounds.Width,
				ppea.MarginBounds.Height
              );
			return printArea;
		}

		/// <summary>
		/// From printArea, return the available print area : a rectangle starting at
		/// (0,0) and its width and height are print area width and height.
		/// </summary>
		/// <param name="printArea"></param>
		/// <returns></returns>
		public RectangleF GetAvailablePrintArea(RectangleF printArea)
		{
			// Keeps only the size, so drawing code can work in coordinates relative to the print
			// area's own corner.
			RectangleF availableArea = new RectangleF (
                new PointF(0,0), printArea.Size
                );

			return availableArea;
		}
		
		/// <summary>
		/// Return the scaled image bounds whithin the given destination rect.
		/// </summary>
		/// <param name="imageBounds">Image original bounding box before scaling.</param>
		/// <param name="hResolution">Image horizontal resolution.</param>
		/// <param name="vResolution">Image vertical resolution.</param>
		/// <param name="destinationRect">Destination rect the image will be scaled onto.</param>
		/// <returns></returns>
		public RectangleF GetScaledImageRect(RectangleF imageBounds, float hResolution, float vResolution, RectangleF destinationRect)
		{
			RectangleF scaledRectangle;

            // Check if centering is necessary (no scaling)
            if (imageBounds.Width <= destinationRect.Width &&
                imageBounds.Height <= destinationRect.Height)
            {
                // An image that already fits is centred at its original size and never enlarged.
                scaledRectangle = new RectangleF(
                    new PointF(destinationRect.Location.X +
                        (destinationRect.Width - imageBounds.Width) / 2.0f,
                        destinationRect.Location.Y +
                        (destinationRect.Height - imageBounds.Height) / 2.0f),
                    new SizeF(imageBounds.Width, imageBounds.Height)
                    );
            }
            else
            {
                // Dividing by resolution turns the bounds into physical size; a zero resolution
                // gives infinity and breaks the scale.
                SizeF imageSize = new SizeF(
                    imageBounds.Width / hResolution,
                    imageBounds.Height / vResolution);

                // The smaller ratio keeps the aspect ratio and makes both sides fit inside the
                // destination.
                float scale = Math.Min(
                    destinationRect.Width / imageSize.Width,
                    destinationRect.Height / imageSize.Height);

                imageSize.Width *= scale;
                imageSize.Height *= scale;

                // The scaled image is centred on the axis that has room left over.
                scaledRectangle = new RectangleF(
                    destinationRect.X + (destinationRect.Width - imageSize.Width) / 2.0f,
                    destinationRect.Y + (destinationRect.Height - imageSize.Height) / 2.0f,
                    imageSize.Width,
                    imageSize.Height);
            }

            return scaledRectangle;
		}
	}
}
