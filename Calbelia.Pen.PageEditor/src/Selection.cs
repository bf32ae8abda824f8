using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.UI.Drawing;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// The strokes and comments the user has selected on a page. Strokes and comments are known by
	/// their ids, so a selection built on a copy of a page names the same objects on the page.
	/// Coordinates are page coordinates.
	/// </summary>
	public class Selection
	{
		/// <summary>
		/// What a selection built from a type holds: nothing or every stroke and comment.
		/// </summary>
		public enum SelectionType
		{
			None,
			All
		}

		/// <summary>
		/// The point of the bounding rectangle that stays in place when the selection is inflated.
		/// </summary>
		public enum ReferencePoint
		{
			Center
		}

		#region Fields
		protected Page m_page;
		protected ArrayList m_strokes = new ArrayList();
		protected ArrayList m_comments = new ArrayList();
		protected RectangleF m_boundingRect = RectangleF.Empty;
		#endregion

		#region Constructors
		public Selection(Page page, SelectionType selectionType)
		{
			m_page = page;
			if (selectionType == SelectionType.All)
			{
				m_strokes.AddRange(page.Strokes);
				m_comments.AddRange(page.Comments);
			}
			UpdateBounds();
		}

		/// <summary>
		/// Selects the last drawn stroke whose line passes through the point, or else the comment
		/// under it.
		/// </summary>
		public Selection(Page page, PointF point)
		{
			m_page = page;
			for (int i = page.Strokes.Count - 1; i >= 0; i--)
			{
				Stroke stroke = (Stroke) page.Strokes[i];
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features == null)
				{
					continue;
				}
				using (System.Drawing.Pen pen = new System.Drawing.Pen(Color.Black, features.PencilBox.NormalPenWidth + HIT_TOLERANCE))
				{
					if (features.GraphicsPath.IsOutlineVisible(point, pen))
					{
						m_strokes.Add(stroke);
						break;
					}
				}
			}
			if (m_strokes.Count == 0)
			{
				foreach (Comment comment in page.Comments)
				{
					if (GetCommentRegion(comment).IsVisible(point))
					{
						m_comments.Add(comment);
						break;
					}
				}
			}
			UpdateBounds();
		}

		/// <summary>
		/// Selects the strokes lying wholly inside the region and the comments whose corners all
		/// lie inside it.
		/// </summary>
		public Selection(Page page, Region region)
		{
			m_page = page;
			foreach (Stroke stroke in page.Strokes)
			{
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features != null && AllVisible(region, features.GraphicsPath.PathPoints))
				{
					m_strokes.Add(stroke);
				}
			}
			foreach (Comment comment in page.Comments)
			{
				RectangleF b = comment.Bounds;
				PointF[] corners = { b.Location, new PointF(b.Right, b.Top), new PointF(b.Right, b.Bottom), new PointF(b.Left, b.Bottom) };
				GetCommentMatrix(comment).TransformPoints(corners);
				if (AllVisible(region, corners))
				{
					m_comments.Add(comment);
				}
			}
			UpdateBounds();
		}

		/// <summary>
		/// Selects the strokes from firstStrokeIndex to lastStrokeIndex, both included.
		/// </summary>
		public Selection(Page page, int firstStrokeIndex, int lastStrokeIndex)
		{
			m_page = page;
			for (int i = Math.Max(0, firstStrokeIndex); i <= lastStrokeIndex && i < page.Strokes.Count; i++)
			{
				m_strokes.Add(page.Strokes[i]);
			}
			UpdateBounds();
		}

		public Selection(Page page, Comment comment)
		{
			m_page = page;
			m_comments.Add(comment);
			UpdateBounds();
		}
		#endregion

		#region Properties
		/// <summary>
		/// The page the selected strokes and comments belong to.
		/// </summary>
		internal Page Page
		{
			get { return m_page; }
		}

		public bool IsEmpty
		{
			get { return m_strokes.Count == 0 && m_comments.Count == 0; }
		}

		public bool ContainsStrokes
		{
			get { return m_strokes.Count > 0; }
		}

		public bool ContainsText
		{
			get { return m_comments.Count > 0; }
		}

		public IList Strokes
		{
			get { return m_strokes; }
		}

		public IList Comments
		{
			get { return m_comments; }
		}

		/// <summary>
		/// Bounds of the selected strokes (with their pen width) and comments, Empty when nothing
		/// is selected.
		/// </summary>
		public RectangleF BoundingRect
		{
			get { return m_boundingRect; }
		}

		/// <summary>
		/// The region covered by the selection, in page coordinates.
		/// </summary>
		public Region Region
		{
			get { return new Region(m_boundingRect); }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// A selection on a copy of this page, holding the same strokes and comments (the page's
		/// own copies), so that it can be restored later.
		/// </summary>
		public Selection Clone()
		{
			return GetCopy(m_page.Clone());
		}

		/// <summary>
		/// A selection on the given page of the strokes and comments with the ids of this one.
		/// </summary>
		public Selection GetCopy(Page page)
		{
			Selection copy = new Selection(page, SelectionType.None);
			foreach (Stroke stroke in m_strokes)
			{
				if (stroke.StrokeID >= 0 && stroke.StrokeID < page.Strokes.Count)
					copy.m_strokes.Add(page.Strokes[stroke.StrokeID]);
			}
			foreach (Comment comment in m_comments)
			{
				if (comment.CommentID >= 0 && comment.CommentID < page.Comments.Count)
					copy.m_comments.Add(page.Comments[comment.CommentID]);
			}
			copy.UpdateBounds();
			return copy;
		}

		public bool IsBuiltOnSamePage(Selection selection)
		{
			return selection != null && m_page == selection.m_page;
		}

		public bool Contains(Stroke stroke)
		{
			foreach (Stroke selected in m_strokes)
			{
				if (selected.StrokeID == stroke.StrokeID)
					return true;
			}
			return false;
		}

		public bool Contains(Comment comment)
		{
			foreach (Comment selected in m_comments)
			{
				if (selected.CommentID == comment.CommentID)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the strokes and comments of the other selection; with invert, those already
		/// selected are removed instead. Returns false when nothing changed.
		/// </summary>
		public bool Append(Selection selection, bool invert)
		{
			bool changed = false;
			foreach (Stroke stroke in selection.m_strokes)
			{
				int index = IndexOf(stroke);
				if (index < 0)
				{
					m_strokes.Add(stroke);
					changed = true;
				}
				else if (invert)
				{
					m_strokes.RemoveAt(index);
					changed = true;
				}
			}
			foreach (Comment comment in selection.m_comments)
			{
				int index = IndexOf(comment);
				if (index < 0)
				{
					m_comments.Add(comment);
					changed = true;
				}
				else if (invert)
				{
					m_comments.RemoveAt(index);
					changed = true;
				}
			}
			UpdateBounds();
			return changed;
		}

		public void Empty()
		{
			m_strokes.Clear();
			m_comments.Clear();
			m_boundingRect = RectangleF.Empty;
		}

		public void AddStroke(Stroke stroke)
		{
			if (!Contains(stroke))
				m_strokes.Add(stroke);
			UpdateBounds();
		}

		public void AddComment(Comment comment)
		{
			if (!Contains(comment))
				m_comments.Add(comment);
			UpdateBounds();
		}

		public void UpdateBounds()
		{
			RectangleF bounds = RectangleF.Empty;
			using (Matrix identity = new Matrix())
			{
				foreach (Stroke stroke in m_strokes)
				{
					StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
					if (features != null)
						bounds = Union(bounds, features.GraphicsPath.GetBounds(identity, features.PencilBox.NormalPen));
				}
			}
			foreach (Comment comment in m_comments)
			{
				bounds = Union(bounds, RectangleEx.Transform(comment.Bounds, GetCommentMatrix(comment)));
			}
			m_boundingRect = bounds;
		}

		/// <summary>
		/// Rotates the selection by angle degrees about the centre of its bounds.
		/// </summary>
		public bool Rotate(float angle)
		{
			if (IsEmpty)
				return false;
			Matrix matrix = new Matrix();
			matrix.RotateAt(angle, new PointF(m_boundingRect.X + m_boundingRect.Width / 2, m_boundingRect.Y + m_boundingRect.Height / 2));
			Transform(matrix, angle, 1f);
			return true;
		}

		/// <summary>
		/// Scales the selection by the factors about the reference point of its bounds.
		/// With scaleFonts, the comments' fonts follow the vertical factor.
		/// </summary>
		public bool Inflate(float factorX, float factorY, ReferencePoint referencePoint, bool scaleFonts)
		{
			if (IsEmpty || factorX <= 0 || factorY <= 0)
				return false;
			float x = m_boundingRect.X + m_boundingRect.Width / 2;
			float y = m_boundingRect.Y + m_boundingRect.Height / 2;
			Matrix matrix = new Matrix();
			matrix.Translate(-x, -y, MatrixOrder.Append);
			matrix.Scale(factorX, factorY, MatrixOrder.Append);
			matrix.Translate(x, y, MatrixOrder.Append);
			Transform(matrix, 0f, scaleFonts ? factorY : 1f);
			return true;
		}

		public void SetStrokesColor(int color)
		{
			foreach (Stroke stroke in m_strokes)
			{
				stroke.Color = color;
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features != null)
					features.PencilBox.NormalPenColor = color;
			}
		}

		public void SetStrokesWidth(float width)
		{
			foreach (Stroke stroke in m_strokes)
			{
				stroke.Width = width;
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features != null)
					features.PencilBox.NormalPenWidth = width;
			}
			UpdateBounds();
		}

		/// <summary>
		/// Moves the selection by a vector in page coordinates.
		/// </summary>
		public void Translate(float dx, float dy)
		{
			Matrix matrix = new Matrix();
			matrix.Translate(dx, dy);
			Transform(matrix, 0f, 1f);
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Applies a page-coordinate transformation to the selected strokes (their points are
		/// relative to their area) and their drawn paths, and to the comments' positions.
		/// </summary>
		protected internal void Transform(Matrix matrix, float rotation, float fontFactor)
		{
			foreach (Stroke stroke in m_strokes)
			{
				Area area = m_page.GetContainingArea(stroke);
				Matrix strokeMatrix = matrix.Clone();
				if (area != null)
				{
					strokeMatrix.Translate(area.Bounds.X, area.Bounds.Y, MatrixOrder.Prepend);
					strokeMatrix.Translate(-area.Bounds.X, -area.Bounds.Y, MatrixOrder.Append);
				}
				stroke.Transform(strokeMatrix);
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features != null)
					features.GraphicsPath.Transform(matrix);
			}
			foreach (Comment comment in m_comments)
			{
				PointF[] location = { comment.Bounds.Location };
				matrix.TransformPoints(location);
				comment.Bounds = new RectangleF(location[0],
					new SizeF(comment.Bounds.Width * fontFactor, comment.Bounds.Height * fontFactor));
				comment.Orientation = comment.Orientation + rotation;
				if (fontFactor != 1f)
					comment.CommentFont = new Font(comment.CommentFont.FontFamily, comment.CommentFont.Size * fontFactor, comment.CommentFont.Style);
			}
			UpdateBounds();
		}

		protected int IndexOf(Stroke stroke)
		{
			for (int i = 0; i < m_strokes.Count; i++)
			{
				if (((Stroke) m_strokes[i]).StrokeID == stroke.StrokeID)
					return i;
			}
			return -1;
		}

		protected int IndexOf(Comment comment)
		{
			for (int i = 0; i < m_comments.Count; i++)
			{
				if (((Comment) m_comments[i]).CommentID == comment.CommentID)
					return i;
			}
			return -1;
		}

		protected static Matrix GetCommentMatrix(Comment comment)
		{
			Matrix matrix = new Matrix();
			matrix.RotateAt(comment.Orientation, comment.Bounds.Location);
			return matrix;
		}

		protected static Region GetCommentRegion(Comment comment)
		{
			Region region = new Region(comment.Bounds);
			region.Transform(GetCommentMatrix(comment));
			return region;
		}

		protected static bool AllVisible(Region region, PointF[] points)
		{
			if (points.Length == 0)
				return false;
			foreach (PointF point in points)
			{
				if (!region.IsVisible(point))
					return false;
			}
			return true;
		}

		protected static RectangleF Union(RectangleF bounds, RectangleF other)
		{
			return bounds.IsEmpty ? other : RectangleF.Union(bounds, other);
		}
		#endregion

		/// <summary>
		/// Extra width, in page units, around a stroke's line that still hits it.
		/// </summary>
		protected const float HIT_TOLERANCE = 6f;
	}
}
