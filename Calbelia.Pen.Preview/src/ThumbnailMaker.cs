using System;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData;
using Calbelia.Pen.PageEditor;
using System.Drawing;

namespace Calbelia.Pen.Preview
{
  /// <summary>
  /// Creates thumbnail images of pages and documents.
  /// </summary>
  public class ThumbnailMaker
  {
    /// <summary>
    /// Height of the thumbnail
    /// </summary>
    public const int THUMBNAIL_EFFECTIVE_HEIGHT = 140;
    /// <summary>
    /// Width of the thumbnail
    /// </summary>
    public const int THUMBNAIL_EFFECTIVE_WIDTH = 110;

    /// <summary>
    /// Height used when generating the first page image of a composite thumbnail
    /// </summary>
    protected const int THUMBNAIL_GENERATION_HEIGHT = 350;
    /// <summary>
    /// Width used when generating the first page image of a composite thumbnail
    /// </summary>
    protected const int THUMBNAIL_GENERATION_WIDTH = 350;
    /// <summary>
    /// Index of the first page of a document
    /// </summary>
    protected const int FIRST_PAGE = 0;
    /// <summary>
    /// Maximum number of pages drawn in a composite thumbnail
    /// </summary>
    protected const int PAGES_PER_COMPOSITE_THUMBNAIL = 4;
    /// <summary>
    /// Whether strokes are included in thumbnails
    /// </summary>
    protected const bool INCLUDE_STROKES = true;

    /// <summary>
    /// Height used when generating a page image of a composite thumbnail
    /// </summary>
    protected static readonly int COMPOSITE_THUMBNAIL_GENERATION_HEIGHT = THUMBNAIL_GENERATION_HEIGHT / 2;
    /// <summary>
    /// Width used when generating a page image of a composite thumbnail
    /// </summary>
    protected static readonly int COMPOSITE_THUMBNAIL_GENERATION_WIDTH = COMPOSITE_THUMBNAIL_GENERATION_HEIGHT;
    /// <summary>
    /// Effective height of a page image in a composite thumbnail
    /// </summary>
    protected static readonly int COMPOSITE_THUMBNAIL_EFFECTIVE_HEIGTH = THUMBNAIL_EFFECTIVE_HEIGHT / 2;
    /// <summary>
    /// Effective width of a page image in a composite thumbnail
    /// </summary>
    protected static readonly int COMPOSITE_THUMBNAIL_EFFECTIVE_WIDTH = COMPOSITE_THUMBNAIL_EFFECTIVE_HEIGTH;

    /// <summary>
    /// Action of making an thumbinail from an document
    /// </summary>
    /// <param name="document">Document from which thumbinail is created</param>
    /// <returns>An thumbnail of document in an image format</returns>
    public static Image MakeThumbnail(Document document)
    {
      Image thumbnail = null;
      switch (document.Pages.Length)
      {
        // An empty document fails the contract check; if the check does not throw, null is
        // returned.
        case 0:
          Check.Require.IsTrue(false, "Empty Document");
          break;
        // A single page gets a plain page thumbnail; two or more pages get the tiled composite.
        case 1:
          thumbnail = MakeThumbnail(document.Pages[0]);
          break;
        default:
          thumbnail = MakeCompositeThumbnail(document);
          break;
      }
      return thumbnail;
    }

    /// <summary>
    /// Action of making an thumbinail from an page
    /// </summary>
    /// <param name="page">Page from which thumbinail is created</param>
    /// <returns>An thumbnail of page in an image format</returns>
    public static Image MakeThumbnail(Page page)
    {
      Image image = null;
      DrawingManager drawer = new DrawingManager(page);
      drawer.BackgroundBrush = Brushes.White;
      // Pages without a pad file are limited to the area bounds; others keep the bounds the
      // drawing manager already has.
      drawer.Bounds = drawer.GraphicsPage.Page.PadFileProvided ? drawer.Bounds : DrawingContext.BoundsType.AreasBounds;
      drawer.Rescale(new Size(THUMBNAIL_EFFECTIVE_WIDTH, THUMBNAIL_EFFECTIVE_HEIGHT));
      
      ImageGenerator imageGenerate = new ImageGenerator(drawer);
      image = imageGenerate.GetBitmap();
      imageGenerate.Dispose();

      // A failed render still yields an image, so callers always get a non-null result, though
      // this fallback is 350 x 350 rather than the 110 x 140 thumbnail size.
      if (image == null)
      {
        image = new Bitmap(350, 350);
      }
      return image;
    }

    /// <summary>
    /// Creates a filmstrip thumbnail out of a page draw in a an image of size totalSize 
    /// </summary>
    /// <param name="page">Page from which thumbinail is created</param>
    /// <param name="totalSize">Final image size</param>
    /// <returns>An thumbnail of page in an image format</returns>
    public static Image MakeFilmStripThumbnail(Page page, Size totalSize)
    {
      // Leaves a 4-pixel margin on each side for the frame; a 100 x 80 total gives a 92 x 72 page
      // image. Totals of 8 or less give a zero or negative page size.
      Size pageImageSize = new Size(totalSize.Width - 8,  totalSize.Height - 8);

      DrawingManager drawer = new DrawingManager(page);

      if (drawer.GraphicsPage.Page.PadFileProvided)
      {
        if (drawer.BackgroundImage != null)
        {
          drawer.BackgroundBrush = new SolidBrush(Color.FromArgb(143, 174, 204));
        }
      }

      drawer.Bounds = drawer.GraphicsPage.Page.PadFileProvided ? drawer.Bounds : DrawingContext.BoundsType.AreasBounds;

      drawer.Rescale(pageImageSize);

      ImageGenerator imageGenerate = new ImageGenerator(drawer);

      Image pageImage = imageGenerate.GetBitmap();
      imageGenerate.Dispose();

      return FinalizeFilmStripImage(pageImage, totalSize);
    }

    /// <summary>
    /// Creates a filmstrip thumbnail out of a page draw in a an image of size totalSize
    /// </summary>
    /// <param name="drawingManager">The drawing manager of the page from which thumbinail is created</param>
    /// <param name="totalSize">Final image size</param>
    /// <returns>An thumbnail of page in an image format</returns>
    public static Image MakeFilmStripThumbnail(DrawingManager drawingManager, Size totalSize)
    {
      Size pageImageSize = new Size(totalSize.Width - 8, totalSize.Height - 8);

      //Don't modify the drawing manager directly
      DrawingManager drawer = drawingManager.Clone();

      if (drawingManager.GraphicsPage.Page.PadFileProvided)
      {
        if (drawingManager.BackgroundImage != null)
        {
          drawer.BackgroundBrush = new SolidBrush(Color.FromArgb(143, 174, 204));
        }
      }

      ImageGenerator imageGenerate = new ImageGenerator(drawer);

      // Bounds are set on the generator's drawing context rather than on the clone, and the size
      // is passed to GetBitmap instead of rescaling the drawer.
      imageGenerate.ImageSettings.DrawingContext.Bounds = drawingManager.GraphicsPage.Page.PadFileProvided ? drawingManager.Bounds : DrawingContext.BoundsType.AreasBounds;

      Image pageImage = imageGenerate.GetBitmap(imageGenerate.ImageSettings, pageImageSize);
      imageGenerate.Dispose();

      return FinalizeFilmStripImage(pageImage, totalSize);
    }

    /// <summary>
    /// Finalize a filmStrip thumbnail (e.g. centers the pageImage with a frame at its borders)
    /// </summary>
    /// <param name="pageImage">Page Image</param>
    /// <param name="totalSize">Total image size</param>
    /// <returns>A filmStrip thumbnail of the input page image</returns>
    protected static Image FinalizeFilmStripImage(Image pageImage, Size totalSize)
    {
      Image finalImage = new Bitmap(totalSize.Width, totalSize.Height);
      Graphics graphics = Graphics.FromImage(finalImage);

      // The frame colour matches the background brush used for pages with a pad file and
      // background image, so that page background blends into the frame.
      graphics.FillRectangle(new SolidBrush(Color.FromArgb(143, 174, 204)), 0, 0, totalSize.Width, totalSize.Height);

      // Centres the page on the frame; integer division puts any odd leftover pixel on the right
      // or bottom. A 92-wide image on 100 gives a shift of 4.
      int xShift = ((totalSize.Width - pageImage.Width) / 2);
      int yShift = ((totalSize.Height - pageImage.Height) / 2);

      graphics.DrawImage(pageImage, xShift, yShift);
      // Outlines the page in black; the rectangle's right and bottom edges fall one pixel outside
      // the drawn image.
      graphics.DrawRectangle(Pens.Black, xShift, yShift, pageImage.Width, pageImage.Height);
      
      return finalImage;
    }

    /// <summary>
    /// Action of making an composite thumbinail from an document
    /// </summary>
    /// <param name="document">Document from which thumbinail is created</param>
    /// <returns>An composite thumbnail of docuement in an image format</returns>
    protected static Image MakeCompositeThumbnail(Document document)
    {
      Image compositeThumbnail;

      DrawingManager drawer = new DrawingManager(document.Pages[FIRST_PAGE]);
      drawer.BackgroundBrush = Brushes.LightGray;
      drawer.Rescale(new Size(THUMBNAIL_GENERATION_WIDTH, THUMBNAIL_GENERATION_HEIGHT));

      ImageGenerator imageGenerate = new ImageGenerator(drawer);
      // The bitmap from this first-page pass is discarded; only the four-page loop below
      // contributes pixels to the composite.
      imageGenerate.GetBitmap();
      imageGenerate.Dispose();

      compositeThumbnail = new Bitmap(THUMBNAIL_EFFECTIVE_WIDTH, THUMBNAIL_EFFECTIVE_HEIGHT);

      // At most four pages are drawn; pages beyond the fourth are left out of the composite, and
      // with fewer than four the remaining cells keep the blank bitmap background.
      for (int index = 0; index < Math.Min(document.Pages.Length, PAGES_PER_COMPOSITE_THUMBNAIL); index++)
      {
        drawer = new DrawingManager(document.Pages[index]);
        drawer.Bounds = drawer.GraphicsPage.Page.PadFileProvided ? drawer.Bounds : DrawingContext.BoundsType.AreasBounds;
        // Each page is rendered at 175 x 175 and then drawn scaled down into its 55 x 70 cell.
        drawer.Rescale(new Size(COMPOSITE_THUMBNAIL_GENERATION_WIDTH, COMPOSITE_THUMBNAIL_GENERATION_HEIGHT));

        imageGenerate = new ImageGenerator(drawer);
        Image scaledBitmap = imageGenerate.GetBitmap();
        imageGenerate.Dispose();

        Graphics graphics = Graphics.FromImage(compositeThumbnail);
        // Pages fill a 2x2 grid in reading order: even indices go in the left column and odd ones
        // in the right, and index / 2 picks the row. Each cell is 55 x 70, so index 3 lands at x =
        // 55, y = 70.
        graphics.DrawImage(scaledBitmap,
                           (index % 2 == 0 ? 0 : THUMBNAIL_EFFECTIVE_WIDTH / 2),
                           index / 2 * COMPOSITE_THUMBNAIL_EFFECTIVE_HEIGTH,
                           THUMBNAIL_EFFECTIVE_WIDTH / 2,
                           COMPOSITE_THUMBNAIL_EFFECTIVE_HEIGTH
                           );
      }
      return compositeThumbnail;
    }
  }
}
