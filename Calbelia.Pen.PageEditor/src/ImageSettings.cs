namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Settings used to generate an image of a page.
	/// </summary>
	public class ImageSettings
    {

        #region Attributes
        protected DrawingContext m_drawingContext = null;
        #endregion
      
        #region Public
        /// <summary>
        /// Create a default instance of ImageSettings
        /// </summary>
        public ImageSettings()
        {
            DrawingContext = new DrawingContext();
        }

        /// <summary>
        /// Create an instance of ImageSettings with the drawingManager params
        /// </summary>
        public ImageSettings(DrawingManager drawingManager)
		{
            // Takes a clone of the manager's context, not the context itself.
            this.DrawingContext = drawingManager.DrawingContext.Clone();
		}

        /// <summary>
        /// Create an instance of ImageSettings
        /// </summary>
        /// <param name="drawingContext"> DrawingContext to use</param>
        public ImageSettings(DrawingContext drawingContext)
        {
            // Keeps the given context by reference. The caller shares it, and ImageGenerator
            // writes the rescaled ScaleFactor into it.
            this.DrawingContext = drawingContext;
        }
        #endregion

        #region Properties

        public DrawingContext DrawingContext
        {
            get { return m_drawingContext; }
            set { m_drawingContext = value; }
        }
		#endregion
    }
}
