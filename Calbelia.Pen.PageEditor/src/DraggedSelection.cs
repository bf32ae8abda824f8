using System;
using System.Drawing;
using System.Drawing.Imaging;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// What a drag, a copy or a cut carries: a page holding copies of the selected strokes and
	/// comments, at their page coordinates in one drawing area at the origin, and the drawing
	/// context of the page they come from.
	/// </summary>
	[Serializable]
	public class DraggedSelection
	{
		protected Page m_page;
		protected DrawingContext m_originalDrawingContext;

		public DraggedSelection(Selection selection, DrawingContext drawingContext)
		{
			m_originalDrawingContext = drawingContext.Clone();
			m_page = new Page();
			RectangleF bounds = selection.BoundingRect;
			Area area = new Area("A1", "drawing", new Rectangle(0, 0,
				(int) Math.Ceiling(Math.Max(1f, bounds.Right)), (int) Math.Ceiling(Math.Max(1f, bounds.Bottom))));
			m_page.Areas.Add(area);

			System.Collections.ArrayList strokes = new System.Collections.ArrayList();
			foreach (Stroke stroke in selection.Strokes)
			{
				// Stroke points are relative to their area; they are carried at page coordinates.
				Area source = selection.Page.GetContainingArea(stroke);
				PointF[] points = (PointF[]) stroke.Points.Clone();
				for (int i = 0; source != null && i < points.Length; i++)
				{
					points[i].X += source.Bounds.X;
					points[i].Y += source.Bounds.Y;
				}
				strokes.Add(new Stroke(0, points, (byte[]) stroke.Forces.Clone(), stroke.StartS, stroke.StartMS,
					stroke.Duration, stroke.Color, stroke.Width));
			}
			m_page.InsertStrokes(strokes, area, 0);

			System.Collections.ArrayList comments = new System.Collections.ArrayList();
			foreach (Comment comment in selection.Comments)
			{
				comments.Add(comment.Clone());
			}
			m_page.AddComments(comments);
		}

		public Page Page
		{
			get { return m_page; }
		}

		public DrawingContext OriginalDrawingContext
		{
			get { return m_originalDrawingContext; }
		}

		/// <summary>
		/// A drawing manager of the carried page with the given context.
		/// </summary>
		public DrawingManager GetDrawingManager(DrawingContext drawingContext)
		{
			GraphicsPage graphicsPage = new GraphicsPage(m_page, new GraphicsPageSettings());
			return new DrawingManager(graphicsPage, drawingContext, null);
		}

		/// <summary>
		/// The picture of the carried strokes and comments, framed on the strokes, as they were
		/// shown on their page.
		/// </summary>
		public Metafile GetMetaFile()
		{
			DrawingContext drawingContext = m_originalDrawingContext.Clone();
			drawingContext.Bounds = DrawingContext.BoundsType.StrokesBounds;
			DrawingManager drawingManager = GetDrawingManager(drawingContext);
			using (ImageGenerator imageGenerator = new ImageGenerator(drawingManager))
			{
				return imageGenerator.GetMetafile();
			}
		}
	}
}
