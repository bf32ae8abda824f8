using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;

using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.UI.Drawing;
using Require = Calbelia.Diagnostics.DesignByContract.Check.Require;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// The DrawingManager class allow to draw the file using Graphics
	/// API. It also contains tools to manage the drawing (rotation, ratio, ...)
	/// </summary>
	public class DrawingManager
	{
		#region protected attributes
		/// <summary>
		/// Contains toutes the graphics informations
		/// </summary>
		protected GraphicsPage m_graphicsPage;        
		/// <summary>
		/// Drawing parameters
		/// </summary>
		protected DrawingContext m_drawingContext;
		/// <summary>
		/// Image object might stores the bitmap of the background image
		/// </summary>
		protected Image m_backgroundImage;        
		/// <summary>
		/// Brush used to draw the background (if m_backgroundImage is null)
		/// </summary>
		protected Brush m_backgroundBrush;        
		/// <summary>
		/// Rectangle fixed by content of m_drawingContext.Bounds for the
		/// final drawing
		/// </summary>
		protected Rectangle m_drawingRect;
		/// <summary>
		/// The bounding rectangle of all the objects (strokes and areas)
		/// </summary>
		protected Rectangle m_pageRect;
		/// <summary>
		/// The bounding rectangle of areas
		/// </summary>
		protected Rectangle m_areasRect;
		/// <summary>
		/// The bounding rectangle of strokes
		/// </summary>
		protected Rectangle m_srtokesRect;
		/// <summary>
		/// The rectangle of the physical page when the page contain a Pad file.
		/// </summary>
		protected RectangleF m_physicalPageRect;

		/// <summary>
		/// The graphics mode of drawing
		/// </summary>
		protected SmoothingMode m_smoothingMode;

		/// <summary>
		/// The graphics pixel modeof drawing
		/// </summary>
		protected PixelOffsetMode m_pixelOffsetMode;

		/// <summary>
		/// The user selection
		/// </summary>
		protected Selection m_selection;

		/// <summary>
		/// The edition layer id
		/// </summary>
		protected int m_editionLayerId;
		#endregion

		#region private attributes
		/// <summary>
		/// Size of the image in Anoto Dot.
		/// </summary>
		protected SizeF m_backgroundImageAnotoDotSize = SizeF.Empty;
		#endregion

		#region constructor
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="page">The page.</param>
        public DrawingManager(Page page)
		{
			// Create the background image
			this.BackgroundImage = BackgroundManager.GetBackGroundImage(page);

			// Set the background brush
			this.m_backgroundBrush = Brushes.White;

			//force defaut drawing context
			this.m_drawingContext = new DrawingContext();
			// The page orientation is only the initial rotation; callers may change it afterwards
			// through RotationAngle.
			this.m_drawingContext.RotationAngle = page.EditableDocumentInformation.Orientation;
			GraphicsPageSettings graphicsPageSetting;
			if (this.m_backgroundImage == null)
			{
				// Without a background image the drawing is framed on the area bounds, and the
				// graphics page settings include only drawing areas.
				this.m_drawingContext.Bounds = DrawingContext.BoundsType.AreasBounds;
				graphicsPageSetting = new GraphicsPageSettings((int)Area.AreaType.Drawing);
			}
			else
			{
				// With a background image every area type bit is included, so all areas are kept
				// in the graphics page.
				graphicsPageSetting = new GraphicsPageSettings((int)Area.AreaType.AllAreas);
			}

			// Create the graphics page
			this.m_graphicsPage = new GraphicsPage(page, graphicsPageSetting);

			// Create smoothing mode
			this.m_smoothingMode = SmoothingMode.AntiAlias;

			// Create pixel offset mode
			this.m_pixelOffsetMode = PixelOffsetMode.HighQuality;

			// Calculate the different bounds
			CalculateBounds();

			// Create an empty selection
			this.m_selection = new Selection(this.GraphicsPage.Page, Selection.SelectionType.None);

			// A page without layers makes LastLayer or its DownloadId fail; the edition layer then
			// falls back to id 0. Otherwise new strokes go on a layer one above the last
			// downloaded one.
			try
			{	
				this.m_editionLayerId = this.m_graphicsPage.Page.LastLayer.DownloadId + 1;
			}
			catch(Exception)
			{
				this.m_editionLayerId = 0;
			}
		}

		/// <summary>
		/// The constructor
		/// </summary>
		/// <param name="graphicsPage"></param>
		/// <param name="drawingContext"></param>
		/// <param name="backgroundImage"></param>
		public DrawingManager(GraphicsPage graphicsPage, DrawingContext drawingContext, Image backgroundImage)
		{
			Require.IsTrue(graphicsPage != null, "Failed to build a drawingManager with a null graphicsPage!");
			Require.IsTrue(drawingContext != null, "Failed to build a drawingManager with a null drawingContext!");

			this.m_graphicsPage = graphicsPage;
			// Goes through the property so the caller's context is cloned, and later scale or
			// rotation changes here do not affect the source context.
			DrawingContext = drawingContext;
			this.m_smoothingMode = SmoothingMode.AntiAlias;
			this.m_pixelOffsetMode = PixelOffsetMode.HighQuality;
			BackgroundImage = backgroundImage;
			this.m_backgroundBrush = Brushes.White;
			// Bounds depend on the background image, so the image must be set before this call.
			CalculateBounds();
			this.m_selection = new Selection(this.GraphicsPage.Page, Selection.SelectionType.None);
			try
			{
				this.m_editionLayerId = this.m_graphicsPage.Page.LastLayer.DownloadId + 1;
			}
			catch(Exception)
			{
				this.m_editionLayerId = 0;
			}
		}
		/// <summary>
		/// Default constructor
		/// </summary>
		protected DrawingManager()
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// Smoothing mode.
		/// </summary>
		public SmoothingMode SmoothingMode 
		{ 
			get 
			{
				return this.m_smoothingMode;
			}
			set 
			{
				this.m_smoothingMode = value;
			}	
		}
		/// <summary>
		/// Pixel offset mode.
		/// </summary>
		public PixelOffsetMode PixelOffsetMode 
		{ 
			get 
			{
				return this.m_pixelOffsetMode;
			}
			set 
			{
				this.m_pixelOffsetMode = value;
			}	
		}
		/// <summary>
		/// The current user's selection
		/// </summary>
		public Selection Selection
		{
			get { return this.m_selection; }
			set
			{
			    Require.IsTrue(value != null, "Failed to set a null selection");

			    // When the selection belongs to another page, its strokes and comments are written
			    // into this page at their ids, so that later lookups by id on this page find the
			    // same objects. Ids at or past the end of this page's lists are skipped.
			    if ( value.IsBuiltOnSamePage( this.m_selection ) == true )
				{
					this.m_selection = value;
				}
				else
				{
					// Not the same graphics page : create the object ref in the local requested page
					this.m_selection = value;
					foreach(Stroke stroke in value.Strokes)
					{
						if (stroke.StrokeID < this.GraphicsPage.Page.Strokes.Count)
							this.GraphicsPage.Page.Strokes[stroke.StrokeID] = stroke;
					}
					foreach(Comment comment in value.Comments)
					{
						if (comment.CommentID < this.GraphicsPage.Page.Comments.Count)
							this.GraphicsPage.Page.Comments[comment.CommentID] = comment;
					}
				}
			}
		}

		/// <summary>
		/// Gets the current GraphicsPage
		/// </summary>
		public GraphicsPage GraphicsPage
		{
			get { return this.m_graphicsPage; }
		}

		/// <summary>
		/// The current drawing settings : rotation angle, translation, scaling, and the renamed bound types
		/// </summary>
		public DrawingContext DrawingContext
		{
			get { return this.m_drawingContext; }
			// The context is cloned on every set, so the manager never shares it with the caller.
			set { this.m_drawingContext = value.Clone(); }
		}

		/// <summary>
		/// Sets the current display ratio, where 1 represents normal size
		/// </summary>
		public float Scale 
		{
			get { return (this.DrawingContext.ScaleFactor); } 
			set { this.DrawingContext.ScaleFactor = (float)value; }
		}

		/// <summary>
		/// Gets or sets the rotation angle
		/// </summary>
		public Page.OrientationType RotationAngle 
		{
			get { return this.DrawingContext.RotationAngle; } 
			set { this.DrawingContext.RotationAngle = value; }
		}

		/// <summary>
		/// Get or sets the translation vector
		/// </summary>
		public PointF Translation
		{
			get { return this.DrawingContext.Translation; }
			set { this.DrawingContext.Translation = value; }
		}

		/// <summary>
		/// Get or sets the bounds used to draw the page.
		/// </summary>
		public DrawingContext.BoundsType Bounds 
		{
			get { return this.DrawingContext.Bounds; }
			set 
			{
				this.DrawingContext.Bounds = value;
				// The drawing rectangle is cached, so it must follow the bounds type at once.
				UpdateDrawingRectangle();
			}
		}

		/// <summary>
		/// Computed by CalculateBounds
		/// </summary>
		public Size CurrentDrawingSize 
		{
			get 
			{
				// Refreshed first because Bounds can be changed on the context directly without
				// going through the Bounds property.
				UpdateDrawingRectangle();
				switch (this.DrawingContext.RotationAngle)
				{
					case Page.OrientationType.Angle_90:
					case Page.OrientationType.Angle_270:
						// A quarter turn swaps width and height; a 400 x 300 drawing rectangle
						// becomes 300 x 400.
						return new Size(this.m_drawingRect.Height, this.m_drawingRect.Width);

					case Page.OrientationType.Angle_0:
					case Page.OrientationType.Angle_180:
					default:
						return new Size(this.m_drawingRect.Width, this.m_drawingRect.Height);
				}

			}
		}

		/// <summary>
		/// Computed by CalculateBounds
		/// </summary>
		public float CurrentRatio
		{
			get 
			{
				Size size = CurrentDrawingSize;
				// An empty drawing rectangle gives a zero height here, so the ratio becomes
				// infinite or NaN rather than raising an error.
				return ((float) size.Width / (float) size.Height);
			}
		}

		/// <summary>
		/// Gets or sets the background image
		/// </summary>
		public Image BackgroundImage
		{
            get
            {
                return this.m_backgroundImage;
            }
            set
            {
                this.m_backgroundImage = value;
                // The image is laid on the page from its origin, at its own resolution: one Anoto
                // dot is 0.3 mm, 84.6667 dots per inch.
                this.m_backgroundImageAnotoDotSize = (value == null) ? SizeF.Empty : new SizeF(
                    value.Width / value.HorizontalResolution * ANOTO_DOTS_PER_INCH,
                    value.Height / value.VerticalResolution * ANOTO_DOTS_PER_INCH);
            }
		}

		/// <summary>
		/// Size of the image in Anoto Dot.
		/// </summary>
		public SizeF BackgroundImageAnotoDotSize
		{
            get
            {
                return this.m_backgroundImageAnotoDotSize;
            }
		}

		/// <summary>
		/// Get or set the background brush
		/// </summary>
		public Brush BackgroundBrush
		{
            get
            {
                return this.m_backgroundBrush;
            }
            set
            {
                Require.IsTrue(value != null, "Failed to set a null background brush!");
                this.m_backgroundBrush = value;
            }
		}

		/// <summary>
		/// The page's rectangle in Unit.cmUnit.
		/// </summary>
		public RectangleF PhysicalPageRect
		{
            get
            {
                // The physical page (the pad bounds when a pad file exists, otherwise the page
                // rectangle) as it lies in the drawing.
                RectangleF pageRect = this.GraphicsPage.Page.PadFileProvided ? (RectangleF) this.GraphicsPage.Page.Bounds : (RectangleF) this.m_pageRect;
                this.m_physicalPageRect = RectangleEx.Transform(pageRect, GetTransformationMatrix());
                return this.m_physicalPageRect;
            }
		}
		#endregion public properties

		#region Public methods
		/// <summary>
		/// Select All strokes and objects in the current drawing manager
		/// A new object selection is created
		/// </summary>
		public void Select(Selection.SelectionType selectionType)
		{
		    this.m_selection = new Selection(this.GraphicsPage.Page, selectionType);        
		}
        
		/// <summary>
		/// Invert the current selection
		/// </summary>
		/// <returns>true if successfull, false otherwise</returns>
		public bool InvertSelection()
		{
            Selection allSelection = new Selection(this.GraphicsPage.Page, Selection.SelectionType.All);
			// Appending the full selection in the mode passed as true here turns the current
			// selection into its complement against every stroke and comment of the page.
			return this.m_selection.Append(allSelection, true);
		}

		/// <summary>
		/// Replaces the current selection by the strokes with the given ids.
		/// </summary>
		/// <param name="strokeIds"></param>
		public void SelectStrokesByIds(int[] strokeIds)
		{
		    // The selection is cleared even when none of the ids is valid, so invalid input leaves
		    // nothing selected.
		    this.m_selection.Empty();
			for (int i = 0; i < strokeIds.Length; i++)
			{
				if (strokeIds[i] >= 0 && strokeIds[i] < this.GraphicsPage.Page.Strokes.Count)
				{
					Stroke stroke = (Stroke) this.GraphicsPage.Page.Strokes[strokeIds[i]];
					this.m_selection.AddStroke(stroke);
				}
				else
					t.Warning("Failed to add stroke " + i + " to selection!");
			}
		}

		/// <summary>
		/// Selects a single stroke, if the given point hits one.
		/// The point is considered to be specified in the client reference.
		/// </summary>
		/// <param name="point">The point</param>
		/// <param name="appendToSelection">true to append to the current selection, false to replace</param>
		/// <returns>true if a stroke was selected, false otherwise</returns>
		public bool SelectPoint(Point point, bool appendToSelection)
		{
            // The inverse matrix maps client pixels back into page coordinates.
            Matrix matrix = this.GetTransformationMatrix();
			matrix.Invert();

			GraphicsPath localGraphicsPath = new GraphicsPath();
			// A path is used only to run the point through the matrix; its second point is the
			// transformed client point.
			localGraphicsPath.AddLine(new Point(0, 0), point);
			localGraphicsPath.Transform(matrix);
			Selection selection = new Selection(this.GraphicsPage.Page, localGraphicsPath.PathPoints[1]);
			if (appendToSelection)
			{
				// In append mode a miss returns false and keeps the current selection, while in
				// replace mode a miss replaces it with an empty selection and still returns true.
				if (selection.IsEmpty)
					return false;
				return (this.m_selection.Append(selection, true));
			}
			this.m_selection = selection;
			return true;
		}

		/// <summary>
		/// Selects the strokes in the region
		/// </summary>
		/// <param name="region">The location of the region in the client control</param>
		/// <param name="appendToSelection">true to append to the selection, false to replace the current selection</param>
		/// <returns>true if successfull</returns>
		public bool SelectRegion(Region region, bool appendToSelection)
		{
        if (region == null)
			    return false;

            Matrix matrix = this.GetTransformationMatrix();
            matrix.Invert();

			// The caller's region is transformed in place and is left in page coordinates after
			// this call.
			region.Transform(matrix);

			Selection selection = new Selection(this.GraphicsPage.Page, region);
			if (appendToSelection)
			{
				// Region appends pass false, unlike point and invert, which pass true.
				return this.m_selection.Append(selection, false);
			}
      
      this.m_selection = selection;
			return true;
		}
		
		/// <summary>
		/// Select all strokes between firstStrokeIndex and lastStrokeIndex.
		/// Indexes are page's indexes, not the one of drawing manager
		/// </summary>
		/// <param name="firstStrokeIndex"></param>
		/// <param name="lastStrokeIndex"></param>
		public void SelectTimeSpan(int firstStrokeIndex, int lastStrokeIndex)
		{
		    this.m_selection = new Selection(this.GraphicsPage.Page, firstStrokeIndex, lastStrokeIndex);
		}

		/// <summary>
		/// Selects a single comment, if the given point hits one.
		/// NOTE: the point has to be specified in drawing client coordinate reference
		/// </summary>
		/// <param name="point">The point</param>
		public void SelectComment(Point point)
		{
      Comment comment = GetComment(point);
			if (comment == null)
			{
				// A click that hits no comment clears the whole selection, strokes included.
				this.m_selection.Empty();
				return;
			}
			this.m_selection = new Selection(this.GraphicsPage.Page, comment);
		}

		/// <summary>
		/// Returns a copy of the region of the current selection referenced to the
		/// currently displayed bitmap, or null if there is no selection
		/// </summary>
		/// <returns>A copy of the region</returns>
		public Region GetSelectedRegion()
		{
		    // The selection region is stored in page coordinates; the clone keeps the stored one
		    // untouched by the transform.
		    Region region = this.m_selection.Region.Clone();
			region.Transform(GetTransformationMatrix());
			return region;
		}

		/// <summary>
		/// Get the bounding rectanlge in pixels of the selection
		/// </summary>
		/// <returns></returns>
		public RectangleF GetSelectedRect()
		{
			return RectangleEx.Transform(this.m_selection.BoundingRect, GetTransformationMatrix());
		}

		/// <summary>
		/// Remove the selection from the page
		/// </summary>
		public void DeleteSelection()
		{
			// Comments are removed first because DeleteStrokes replaces the graphics page, and the
			// comments must already be gone from the page it is cloned from.
			DeleteSelectedComments();
			DeleteStrokes(Extractor.StrokesFilterType.SelectedStrokes);
			this.m_selection.Empty();
		}

		/// <summary>
		/// Remove all selected comments from the real page (each selected comment
		/// is locally deleted then modified later)
		/// </summary>
		public void DeleteSelectedComments()
		{
			foreach (Comment comment in this.m_selection.Comments)
				this.GraphicsPage.Page.Comments.Remove(comment);

			// Comment ids are renumbered to match list positions, since ModifyComment and the
			// Selection setter index comments by id.
			int i = 0;
			foreach (Comment comment in this.GraphicsPage.Page.Comments)
				comment.CommentID = i++;

			this.m_selection.Comments.Clear();
		}

		/// <summary>
		/// Extracts a new GraphicsPage from the current's one (by applying the
		/// the current drawing settings on it), and sets this.m_graphicsPage.
		/// Deletes all strokes which fit with strokesFilter
		/// </summary>
		/// <param name="strokesFilter"></param>
		public void DeleteStrokes(Extractor.StrokesFilterType strokesFilter)
		{
            // The extractor reads the current selection, so it must be built before the selection
            // is reset below.
            Extractor extractor = new Extractor(this);
			
			switch(strokesFilter)
			{
				// Deleting one group means extracting the complementary group; AllAreas keeps every
				// area type.
				case Extractor.StrokesFilterType.NotSelectedStrokes:
					this.m_graphicsPage = extractor.ExtractGraphicsPage((int)Area.AreaType.AllAreas, Extractor.StrokesFilterType.SelectedStrokes);
					break;

				case Extractor.StrokesFilterType.SelectedStrokes:
					this.m_graphicsPage = extractor.ExtractGraphicsPage((int)Area.AreaType.AllAreas, Extractor.StrokesFilterType.NotSelectedStrokes);
					break;

				case Extractor.StrokesFilterType.StrokesFromLastSynchro:
					this.m_graphicsPage = extractor.ExtractGraphicsPage((int)Area.AreaType.AllAreas, Extractor.StrokesFilterType.StrokesNotFromLastSynchro);
					break;

				case Extractor.StrokesFilterType.StrokesNotFromLastSynchro:
					this.m_graphicsPage = extractor.ExtractGraphicsPage((int)Area.AreaType.AllAreas, Extractor.StrokesFilterType.StrokesFromLastSynchro);
					break;

				case Extractor.StrokesFilterType.AllStrokes:
					this.m_graphicsPage = extractor.ExtractGraphicsPage((int)Area.AreaType.AllAreas, Extractor.StrokesFilterType.NoStroke);
					break;
			}
			
			// The graphics page has been replaced, so all cached rectangles must be recomputed.
			CalculateBounds();

			// The old selection refers to objects of the replaced page and is dropped.
			this.m_selection = new Selection(this.GraphicsPage.Page, Selection.SelectionType.None);
		}

		/// <summary>
		/// Add a single stroke
		/// </summary>
		/// <param name="clientPath">The path (wrote in the client reference)</param>
		/// <param name="pen"></param>
		/// <returns>The new stroke object</returns>
		public Stroke AddStroke(GraphicsPath clientPath, System.Drawing.Pen pen)
		{
            Stroke newStroke = null;
			RectangleF boundingRect = clientPath.GetBounds();
			// A single click gives a path with zero width and height; a 1 x 1 rectangle at the
			// first point stands in for it.
			if (boundingRect.IsEmpty)
			{
				boundingRect = new RectangleF(clientPath.PathPoints[0], new SizeF(1, 1));
			}
			// Strokes can only be added when the page has a drawing area; otherwise nothing is
			// added and null is returned.
			Area drawingArea = this.GraphicsPage.Page.DrawingArea;
			if (drawingArea != null)
			{
				Matrix matrix = GetTransformationMatrix();
				matrix.Invert();
				// Stroke points are stored relative to the drawing area, so its origin is
				// subtracted after mapping back to page coordinates.
				matrix.Translate(-drawingArea.Bounds.X, -drawingArea.Bounds.Y, MatrixOrder.Append);
				// The caller's path is transformed in place.
				clientPath.Transform(matrix);

				byte[] pressures = new byte[clientPath.PathPoints.Length];
				// Every point gets the same mid-range pressure value of 127.
				for (int i=0; i < pressures.Length; i++)
				{
					//max 8 bits
					pressures[i] = 127;
				}

				DateTime d1 = new DateTime(1970,1,1,0,0,0,0);
				// The time stamp is the number of seconds since 1 January 1970, taken from local
				// time and truncated to int.
				TimeSpan date = DateTime.Now.Subtract(d1);
				 
				newStroke = new Stroke(0, 
					clientPath.PathPoints,
					pressures,  
					(int)(date.TotalSeconds), 
					0, 
					1, 
					pen.Color.ToArgb(), 
					pen.Width);

				ArrayList newStrokes = new ArrayList();
				newStrokes.Add(newStroke);
				this.GraphicsPage.AddStrokes(newStrokes, drawingArea, this.m_editionLayerId);
			}
			return newStroke;
		}

		/// <summary>
		/// Remove a comment from the current page and selection
		/// </summary>
		/// <param name="commentId"></param>
		public void RemoveComment(int commentId)
		{
			// Only the first matching comment is removed; the loop breaks at once so it does not
			// keep enumerating the list it has just changed.
			foreach (Comment comment in this.Selection.Comments)
			{
				if (comment.CommentID == commentId)
				{
					this.Selection.Comments.Remove(comment);
					break;
				}
			}
			this.Selection.UpdateBounds();
			// The page removes the comment by id.
			this.GraphicsPage.Page.RemoveComment(commentId);
		}

		/// <summary>
		/// Modify a comment
		/// </summary>
		/// <param name="comment"></param>
		public void ModifyComment(Comment comment)
		{
			// Ids outside the comment list are ignored without error.
			if (comment.CommentID < 0 || comment.CommentID >= this.GraphicsPage.Page.Comments.Count)
				return;
			this.GraphicsPage.Page.Comments[comment.CommentID] = comment;
			
			for (int i=0 ; i < this.Selection.Comments.Count ; i++)
			{
				Comment localComment = (Comment) this.Selection.Comments[i];
				if (localComment.CommentID == comment.CommentID)
				{
					this.Selection.Comments[i] = comment;
					return;
				}
			}
		}

		/// <summary>
		/// Draws the background, the strokes that pass the filter (selected ones highlighted)
		/// and the comments, with the current drawing context.
		/// </summary>
		public void Draw(Graphics graphics, Extractor.StrokesFilterType strokesFilter)
		{
			GraphicsState drawingState = graphics.Save();
			graphics.SmoothingMode = this.m_smoothingMode;
			graphics.PixelOffsetMode = this.m_pixelOffsetMode;
			Size size = CurrentDrawingSize;
			graphics.FillRectangle(this.m_backgroundBrush, 0, 0, size.Width * this.Scale, size.Height * this.Scale);

			Matrix matrix = GetTransformationMatrix();
			graphics.MultiplyTransform(matrix);
			if (this.m_backgroundImage != null)
			{
				graphics.DrawImage(this.m_backgroundImage, new RectangleF(PointF.Empty, this.m_backgroundImageAnotoDotSize));
			}

			GraphicsStrokeReader reader = new GraphicsStrokeReader(this, strokesFilter);
			Stroke stroke;
			while (reader.ReadStroke(out stroke))
			{
				((StrokeGraphicsFeatures) stroke.Features).Draw(graphics, this.m_selection.Contains(stroke));
			}

			foreach (Comment comment in this.GraphicsPage.Page.Comments)
			{
				bool selected = this.m_selection.Contains(comment);
				if ((strokesFilter == Extractor.StrokesFilterType.NoStroke)
					|| (strokesFilter == Extractor.StrokesFilterType.SelectedStrokes && !selected)
					|| (strokesFilter == Extractor.StrokesFilterType.NotSelectedStrokes && selected))
				{
					continue;
				}
				GraphicsState state = graphics.Save();
				Matrix commentMatrix = new Matrix();
				commentMatrix.RotateAt(comment.Orientation, comment.Bounds.Location);
				graphics.MultiplyTransform(commentMatrix);
				using (Brush brush = new SolidBrush(Color.FromArgb(comment.Color)))
				{
					graphics.DrawString(comment.Text, comment.CommentFont, brush, comment.Bounds);
				}
				graphics.Restore(state);
			}
			graphics.Restore(drawingState);
		}

		/// <summary>
		/// A copy working on a copy of the page, with the same context, background and selection.
		/// </summary>
		public DrawingManager Clone()
		{
			GraphicsPage graphicsPage = new GraphicsPage(this.GraphicsPage.Page.Clone(), this.GraphicsPage.Settings.Clone());
			DrawingManager clone = new DrawingManager(graphicsPage, this.m_drawingContext, this.m_backgroundImage);
			clone.m_backgroundBrush = (Brush) this.m_backgroundBrush.Clone();
			clone.m_smoothingMode = this.m_smoothingMode;
			clone.m_pixelOffsetMode = this.m_pixelOffsetMode;
			clone.m_editionLayerId = this.m_editionLayerId;
			clone.m_selection = this.m_selection.GetCopy(graphicsPage.Page);
			return clone;
		}

		/// <summary>
		/// Adds the strokes and comments of a dragged selection to the page. dropMatrix maps the
		/// dragged page to the picture that was dragged, and point is where that picture lies in
		/// the client reference. The strokes go into the drawing area, on the edition layer.
		/// </summary>
		public void Drop(DraggedSelection draggedSelection, Matrix dropMatrix, Point point)
		{
			Area drawingArea = this.GraphicsPage.Page.DrawingArea;
			if (drawingArea == null)
			{
				return;
			}
			Matrix clientToPage = GetTransformationMatrix();
			clientToPage.Invert();
			Matrix matrix = dropMatrix.Clone();
			matrix.Translate(point.X, point.Y, MatrixOrder.Append);
			matrix.Multiply(clientToPage, MatrixOrder.Append);

			ArrayList comments = new ArrayList(draggedSelection.Page.Comments);
			foreach (Comment comment in comments)
			{
				PointF[] location = { comment.Bounds.Location };
				matrix.TransformPoints(location);
				comment.Bounds = new RectangleF(location[0], comment.Bounds.Size);
			}
			this.GraphicsPage.AddComments(comments);

			// Stroke points are relative to the drawing area.
			matrix.Translate(-drawingArea.Bounds.X, -drawingArea.Bounds.Y, MatrixOrder.Append);
			ArrayList strokes = new ArrayList(draggedSelection.Page.Strokes);
			foreach (Stroke stroke in strokes)
			{
				stroke.Features = null;
				stroke.Transform(matrix);
			}
			this.GraphicsPage.AddStrokes(strokes, drawingArea, this.m_editionLayerId);
		}

		/// <summary>
		/// Return a string representation of the current DrawingManager
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			String result = "{CurrentDrawingSize=" + this.CurrentDrawingSize;
			result += ", CurrentRatio=" + this.CurrentRatio;
			result += "}";
			return result;
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Compute a new ratio so that the current drawing size in the client area fits in the given size.
		/// Use this method when you want to scale an image before you print it.
		/// </summary>
		/// <param name="maxSize">The maximum size in the client area in which the current drawing (corresponding
		/// to the current drawing size) is allowed to fit</param>
        /// <returns></returns>
		public Size Rescale(Size maxSize)
		{
			float _ratio;
			try
			{
				//calcul du ratio dans le sens maxSize.Width
				_ratio = (float) maxSize.Width / (float) CurrentDrawingSize.Width;
				// The width ratio is tried first and is replaced by the height ratio when the
				// height would overflow. For a 200 x 100 drawing and a 400 x 400 maximum the width
				// ratio is 2, the height becomes 200, which fits, so the result is 400 x 200.
				if (CurrentDrawingSize.Height * _ratio > maxSize.Height)
					//le ratio trouvé ne convient pas, il faut le réduire
					_ratio = (float) maxSize.Height / (float) CurrentDrawingSize.Height;
				Scale = _ratio;
			}
			catch (Exception)
			{
			}
			Size newSize;
	
			// A zero-width drawing gives an infinite ratio; the full maximum size is returned and
			// the scale is reset to 1.
			if (float.IsInfinity(this.Scale))
			{
				newSize = maxSize;
				this.Scale = 1;
			}	
			else
			{
				SizeF newSizeF = new SizeF(CurrentDrawingSize.Width * this.Scale, CurrentDrawingSize.Height * this.Scale);
				// Rounded up so the scaled drawing is never cropped.
				newSize = Size.Ceiling(newSizeF);
			}
			return newSize;
		}

		/// <summary>
		/// Calculate the different bounds. (page, areas and strokes)
		/// </summary>
		public void CalculateBounds()
		{
			// SrtokesRect
			Rectangle graphicsPageBoundingRect = Rectangle.
				Ceiling(this.GraphicsPage.BoundingRect);
			this.m_srtokesRect = graphicsPageBoundingRect;
			
			// AreasRect
			this.m_areasRect = graphicsPageBoundingRect;
			// The page rectangle takes in the page bounds or the background image size only when a
			// pad file exists; otherwise it begins from the stroke bounds alone.
			if (this.GraphicsPage.Page.PadFileProvided)
			{
				// PageRect
				if (this.m_backgroundImage == null)
				{
					// Union with an empty rectangle
					this.m_pageRect = Rectangle.Union(this.m_srtokesRect, this.GraphicsPage.Page.Bounds);
				}
				else
				{
					// The image size in Anoto dots is used, with its origin at 0,0.
					this.m_pageRect = Rectangle.
						Union(this.m_srtokesRect, 
						new Rectangle(0,0, (int) BackgroundImageAnotoDotSize.Width,  (int) BackgroundImageAnotoDotSize.Height ));
				} 
			}
			else
			{
				// PageRect
				this.m_pageRect = Rectangle.
					Union(this.m_srtokesRect, 
					new Rectangle(0,0, 0, 0));
			}

			foreach (Area area in this.GraphicsPage.Page.Areas)
			{
				//add every area to PageRect (i.e every real Pad information)
				this.m_pageRect = Rectangle.Union(this.m_pageRect, area.Bounds);

				// Only area types included in the graphics page settings widen the area rectangle,
				// while every area widens the page rectangle.
				if(this.GraphicsPage.Settings.IsIncluded(area.GetEnumType()))
				{
					// add areas which are in graphicsPage to AreasRect (i.e every
					// information from Jotter)
					this.m_areasRect = Rectangle.Union(this.m_areasRect, area.Bounds);
				}
			}

			UpdateDrawingRectangle();
		}

		/// <summary>
		/// Update the drawingRect according to the drawingContext
		/// </summary>
		public void UpdateDrawingRectangle()
		{
			switch (this.DrawingContext.Bounds)
			{
				case DrawingContext.BoundsType.PageBounds:
					this.m_drawingRect = this.m_pageRect;
					break;
				case DrawingContext.BoundsType.AreasBounds:
					this.m_drawingRect = this.m_areasRect;
					break;
				case DrawingContext.BoundsType.StrokesBounds:
					this.m_drawingRect = this.m_srtokesRect;
					break;
				// Other bound types keep the previous drawing rectangle.
				default:
					break;
			}
		}

		/// <summary>
		/// Return the transformation matrix describing the transformation to be applied
		/// on the graphics objects (i.e. graphics path, areas, etc. ) 
		/// </summary>
		/// <returns></returns>
		public Matrix GetTransformationMatrix()
		{
			UpdateDrawingRectangle();
			// Translation
			PointF translation = new PointF(-this.m_drawingRect.X, -this.m_drawingRect.Y);

			Matrix matrix = new Matrix();
			// Steps are appended in order: move the drawing rectangle to the origin and add the
			// user translation, rotate about the rectangle center, recenter after a quarter turn,
			// then scale.
			matrix.Translate(translation.X + this.DrawingContext.Translation.X, translation.Y + this.DrawingContext.Translation.Y, MatrixOrder.Append);
			
			// Matrix transformation for rotating in a rectangle region
			float dx = 0;
			float dy = 0;
			if (this.DrawingContext.RotationAngle == Page.OrientationType.Angle_90
				|| this.DrawingContext.RotationAngle == Page.OrientationType.Angle_270)
			{
				// The integer division truncates. For a 400 x 300 rectangle, dx is -50 and dy is
				// 50, which moves the rotated content back to the origin of a 300 x 400 frame.
				dx = (this.m_drawingRect.Height - this.m_drawingRect.Width) / 2;
				dy = (this.m_drawingRect.Width - this.m_drawingRect.Height) / 2;
			}

			// Rotation
			PointF rotationCenterPoint = new PointF( 
				this.m_drawingRect.Width / 2, 
				this.m_drawingRect.Height / 2);

			// The orientation value is used directly as an angle in degrees.
			matrix.RotateAt((float)this.DrawingContext.RotationAngle,  rotationCenterPoint , MatrixOrder.Append);
			
			matrix.Translate(dx, dy, MatrixOrder.Append);

			// Scale
			matrix.Scale(this.DrawingContext.ScaleFactor, this.DrawingContext.ScaleFactor, MatrixOrder.Append);

			return matrix;
		}

		/// <summary>
		/// Return the first area strictly containing the given rectangle
		/// </summary>
		/// <param name="rectangle"></param>
		/// <returns></returns>
		public Area GetContainingArea(Rectangle rectangle)
		{
			foreach (Area area in this.GraphicsPage.Page.Areas)
			{
				Region region = new Region(area.Bounds);
				region.Transform(GetTransformationMatrix());
				// What remains of the rectangle outside the transformed area is taken; no scans
				// means the rectangle lies entirely inside the area.
				region.Complement(rectangle);
				RectangleF[] rects = region.GetRegionScans(new Matrix());
				if (rects.Length == 0)
				{
					return (area);
				}
			}
			return null;
		}

		#endregion

		#region private methods
		/// <summary>
		/// Return the first comment strictly containing the given point in the client reference
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public Comment GetComment(Point point)
		{
			Matrix invertMatrixGlobal = GetTransformationMatrix();
			invertMatrixGlobal.Invert();
			GraphicsPath gl = new GraphicsPath();
			gl.AddLine(new Point(0,0), point);
			gl.Transform(invertMatrixGlobal);

			foreach (Comment comment in this.GraphicsPage.Page.Comments)
			{
				Matrix newMatrix = new Matrix();
				// The comment is rotated about its top-left corner by its own orientation before
				// the hit test.
				newMatrix.RotateAt(comment.Orientation, comment.Bounds.Location);

				Region region = new Region(comment.Bounds);
      			region.Transform(newMatrix);

				RegionEx tempReg = new RegionEx(region);
				if (tempReg.Contains(gl.PathPoints[1]))
				{
					return comment;	
				}
			}
			return null;
		}
		#endregion

        #region Member Data

		/// <summary>
		/// Anoto dots per inch (one dot is 0.3 mm).
		/// </summary>
		protected const float ANOTO_DOTS_PER_INCH = 84.6667f;

		/// <summary>
		/// Defines the logging object to be utilized
		/// </summary>
		protected static LogTrace t = new LogTrace(TraceLevel.Warning);

        #endregion

    }
}
