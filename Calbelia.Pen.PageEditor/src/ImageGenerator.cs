using System;
using System.Diagnostics;
using Gdi=System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Class used to generate image of the current page
	/// You can use it with different settings for each generation
	/// </summary>
	public class ImageGenerator : System.Windows.Forms.Form
	{
        #region Attributes

        protected static LogTrace t = new LogTrace(TraceLevel.Error);

		protected ImageSettings     m_imageSettings = null;

        protected DrawingManager    m_originalDrawingManager = null;        
        /// <summary>
        /// Drawing Manager used to calculate the images
        /// This one should be like the original one (m_originalDrawingManager) but with different settings (DrawingContext)
        /// </summary>
        protected DrawingManager    m_drawingManager = null;
        protected Metafile          m_metafile = null;
        protected float             m_bitmapResolution;
        #endregion

        #region Public

        /// <summary>
        /// Create a new instance of the ImageGenerator
        /// </summary>
        /// <param name="drawingManager">
        /// DrawinManager used to get the page and settings
        /// </param>
		public ImageGenerator(DrawingManager drawingManager)
		{
			Check.Require.IsTrue( (null != drawingManager), "Failed to build an ImageGenerator with a null DrawingManager");
			InitializeComponent();
            // Keep a ref
            m_originalDrawingManager = drawingManager;
            // Both fields start as the same manager. Each settings-taking Get call rebuilds
            // m_drawingManager from the original and the given settings.
            m_drawingManager = drawingManager;
            // Default settings start from a clone of the original manager's context.
            m_imageSettings = new ImageSettings(m_originalDrawingManager);
        }    

        public ImageSettings ImageSettings
        {
            get { return m_imageSettings; }
        }

        /// <summary>
        /// Return the image already created at this size
        /// </summary>
        /// <param name="imageSettings">Generation Settings</param>
        /// <param name="maxSize">The bitmap must match in this size</param>
        /// <returns>The bitmap if success. Null if failure</returns>
        public Gdi.Bitmap GetBitmap(ImageSettings imageSettings, Gdi.Size maxSize)
        {
            // The given settings are stored and stay exposed through ImageSettings. They must be
            // set before SetupDrawingManager reads their DrawingContext, and the rescaled
            // ScaleFactor is written back into them. Any exception gives null.
            try
            {
                // Get the associated settings
                m_imageSettings = imageSettings;

                // Setup our DrawingManager (New size and context)
                SetupDrawingManager();
                // Rescale our DrawingManager, it will rescale the graphic page
                m_drawingManager.Rescale(maxSize);
                
                // Keep modifications due to the rescaling
                m_imageSettings.DrawingContext.ScaleFactor = m_drawingManager.DrawingContext.ScaleFactor;
                // Go for bitmap
                return GetBitmap(false);
            }
            catch
            {
                t.Error("Failed to get the image");
                return null;
            }
        }

        /// <summary>
        /// Return the image already created at this resolution
        /// </summary>
        /// <param name="imageSettings">Generation Settings</param>
        /// <param name="bitmapResolution">Bitmap resolution (ie Resolution depends on the Scale Factor)</param>
        /// <returns>The bitmap if success. Null if failure</returns>
        public Gdi.Bitmap GetBitmap(ImageSettings imageSettings, float bitmapResolution)
        {
            // m_bitmapResolution must be set before GetBitmap(true) reads it. Page scale is left
            // as set; only the pixel size follows the resolution.
            try
            {
                // Get the associated settings
                m_imageSettings = imageSettings;
                // Setup our DrawingManager (New size and context)
                SetupDrawingManager();
                // Keep resolution
                m_bitmapResolution = bitmapResolution;
                // Go bitmap
                return GetBitmap(true);
            }
            catch
            {
                t.Error("Failed to get the image");
                return null;
            }
        }

		/// <summary>
		/// Return the image already created
		/// This method is used for internal purpose
		/// </summary>
		/// <returns>The image if success. Null if failure</returns>
		public Gdi.Bitmap GetBitmap()
		{
            // Uses the current manager as it stands, with no setup or rescale, and ignores
            // m_bitmapResolution.
            return (GetBitmap(false));
		}

        /// <summary>
        /// Return the image already created at this size
        /// </summary>
        /// <param name="imageSettings">Generation Settings</param>
        /// <param name="maxSize">The metafile must match in this size</param>
        /// <returns>The metafile if success. Null if failure</returns>
        public Metafile GetMetafile(ImageSettings imageSettings, Gdi.Size maxSize)
        {
            // Same order as the size-based GetBitmap, but returns the metafile itself.
            try
            {
                // Get the associated settings
                m_imageSettings = imageSettings;

                // Setup our DrawingManager (New size and context)
                SetupDrawingManager();
                // Rescale our DrawingManager, it will rescale the graphic page
                m_drawingManager.Rescale(maxSize);

                // Keep modifications due to the rescaling
                m_imageSettings.DrawingContext.ScaleFactor = m_drawingManager.DrawingContext.ScaleFactor;
                // Go for Metafile
                return GetMetafile();
            }
            catch
            {
                t.Error("Failed to get the image");
                return null;
            }
        }

        /// <summary>
        /// Return the image already created
        /// </summary>
        /// <param name="imageSettings">Generation Settings</param>
        /// <returns>The metafile if success. Null if failure</returns>
        public Metafile GetMetafile(ImageSettings imageSettings)
        {
            try
            {
                // Get the associated settings
			    m_imageSettings = imageSettings;

                // Setup our DrawingManager
                SetupDrawingManager();
                // Go metafile
                return GetMetafile();
            }
            catch
            {
                t.Error("Failed to get the image");
                return null;
            }
        }

        /// <summary>
        /// Return the metafile already created
        /// This method is used for internal purpose
        /// </summary>
        /// <returns>The metafile if success. Null if failure</returns>
        public Metafile GetMetafile()
        {
            // Generate it
            GenerateMetafile();
            // Each call records a new metafile and replaces the previous reference.
            return m_metafile;
        }
		#endregion	
	
        #region Private

        /// <summary>
        /// Return the image already created
        /// </summary>
        /// <param name="useResolution">Indicate to keep the resolution or not</param>
        /// <returns>The image if success. Null if failure</returns>
        protected Gdi.Bitmap GetBitmap(bool useResolution)
        {
            // First get a metafile to be useful for zoom&scroll
            float metafileResolution = GenerateMetafile();

            // Check
            if (null == m_metafile)
            {
                // No metafile means no bitmap, so callers get null.
                return null;
            }

            // Where the resolution is not considerated, the image is the same size as the metafile
            // Calculate a scale factor fit the size of the metafile
            float scaleFactor = 1f;
            int width = m_metafile.Width;
            int height = m_metafile.Height;

            // Resolution consideration
            if (useResolution)
            {
                // Calculate a scale factor fit the resolution necessary
                scaleFactor = m_bitmapResolution / metafileResolution;
                // Calculate the new size
                width = Convert.ToInt32(m_metafile.Width * scaleFactor);
                // Convert.ToInt32 rounds to the nearest integer. A 1000x800 metafile at 96 dpi
                // asked for at 300 dpi scales by 3.125, giving 3125x2500.
                height = Convert.ToInt32(m_metafile.Height * scaleFactor);
            }

            // Generate a bitmap (size into calculted size above)
            Gdi.Bitmap bitmap = new Gdi.Bitmap(width, height);

            // Init it with the background color
            Gdi.Graphics bitmapGraphics = Gdi.Graphics.FromImage(bitmap);
            // A new Bitmap is transparent. Filling first makes areas the drawing leaves empty show
            // the background.
            bitmapGraphics.FillRectangle(m_drawingManager.BackgroundBrush, 0, 0, width, height);

            // Give him the good resolution
            if (useResolution)
            {
                // Only sets the stored dpi. The pixel size was already fixed above.
                bitmap.SetResolution(m_bitmapResolution, m_bitmapResolution);
            }

            // Draw the page into it at the bitmap's scale
            bitmapGraphics.ScaleTransform(scaleFactor, scaleFactor);
            m_drawingManager.Draw(bitmapGraphics, Extractor.StrokesFilterType.AllStrokes);

            // Finish the graphics
            bitmapGraphics.Dispose();

            return bitmap;
        }

        /// <summary>
        /// Set the drawing manager 
        /// </summary>
        protected void SetupDrawingManager()
        {
            // The background image and brush are cloned so the export manager does not share these
            // objects with the original. A failure is only logged, and m_drawingManager then keeps
            // its previous value.
            try
            {
                // Clone the original drawing manager
                Gdi.Image bgImage = null;
                if (null != m_originalDrawingManager.BackgroundImage)
                {
                    bgImage = (Gdi.Image)m_originalDrawingManager.BackgroundImage.Clone();
                }
                m_drawingManager = new DrawingManager(m_originalDrawingManager.GraphicsPage,
                                                                 m_imageSettings.DrawingContext, bgImage);
                m_drawingManager.BackgroundBrush = (Gdi.Brush)m_originalDrawingManager.BackgroundBrush.Clone();
            }
            catch
            {
                t.Error("Failed setup the DrawingManager");
            }
        }

        /// <summary>
        /// Upadate the graphicPath the graph the metafile and returns the resolution of the metafile
        /// </summary>
        /// <returns>The resolution of the metafile</returns>
        protected float GenerateMetafile()
        {
            // Fallback resolution, returned when generation throws.
            float metafileResolution = 150f;
            MemoryStream memoStream = new MemoryStream();
            
            try 
            {
                // Size in pixels is drawing size times Scale. For example, 800x600 at Scale 1.5
                // gives 1200x900.
                Gdi.SizeF ImageSize = new Gdi.SizeF( m_drawingManager.CurrentDrawingSize.Width * m_drawingManager.Scale,
                                                     m_drawingManager.CurrentDrawingSize.Height * m_drawingManager.Scale);    
                // The image size is different of the page size....

                // Initialize the metafile
                m_metafile = InitializeMetafile(memoStream, ImageSize);
                // Get few needs for the metafile drawing. We don't need to link it with a hWnd
                Gdi.Graphics imgGraphics = Gdi.Graphics.FromImage(m_metafile);
                
                // Draw into the metafile
                m_drawingManager.Draw(imgGraphics, Extractor.StrokesFilterType.AllStrokes);

                // Return the metafile resolution for following operations
                Gdi.Graphics referenceGraphics = CreateGraphics();
                metafileResolution = referenceGraphics.DpiX;
                referenceGraphics.Dispose();

                // Close the graphics used to draw into the metafile
                imgGraphics.Dispose();
            }
            catch
            {
                t.Error("Failed to generate the image");
            }
            
            return metafileResolution;
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageGenerator));
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ImageGenerator";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        }

        /// <summary>
        /// Dedicated to initialize a metafile
        /// </summary>
        /// <returns>A metafile instance if success, else null</returns>
        protected Metafile InitializeMetafile( MemoryStream memoStream, Gdi.SizeF imageSize)
		{
			// A zero width or height fails the precondition.
			Check.Require.IsTrue( (imageSize.Width != 0) && (imageSize.Height != 0), "cannot generate a metafile of null size");
            // Initialize this zone used to generate the image
            Gdi.Graphics graph = CreateGraphics();
            // The form's device context is the reference for the metafile's resolution, which
            // GenerateMetafile reads back as DpiX. GetHdc must be matched by ReleaseHdc before the
            // Graphics is disposed.
            IntPtr hdc = graph.GetHdc();
			// EmfPlusDual writes both EMF+ and plain EMF records, so GDI-only readers can still
			// play it.
			Metafile metafile = 
				new Metafile(memoStream, hdc, 
                             new Gdi.RectangleF(0,0,imageSize.Width,imageSize.Height), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
			graph.ReleaseHdc(hdc);
			graph.Dispose();
            return metafile;
		}

        #endregion
    }
}
