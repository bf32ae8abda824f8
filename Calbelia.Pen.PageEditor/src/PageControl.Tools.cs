using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.UI.Drawing;

namespace Calbelia.Pen.PageEditor {
    using Pen = System.Drawing.Pen;

    /// <summary>
    /// The tools' state of the page control: overlay brushes and pens, selection handles,
    /// stretching and comment insertion.
    /// </summary>
    public partial class PageControl {

        /// <summary>
        /// Side, in pixels, of the square handles drawn around the selection.
        /// </summary>
        protected const float HANDLE_SIZE = 6f;

        /// <summary>
        /// Size, in pixels, of a comment inserted with a click rather than a drawn rectangle.
        /// </summary>
        protected static readonly Size DEFAULT_COMMENT_SIZE = new Size(200, 40);

        /// <summary>
        /// Clears the selected region and the tool paths, and sets the overlay brushes and pens
        /// back to their defaults.
        /// </summary>
        public void Reset() {
            m_selectedRegion = new Region();
            m_selectedRegion.MakeEmpty();
            m_rectSelectionBrush = (Brush)m_defaultRectSelectionBrush.Clone();
            m_lassoSelectionPen = (Pen)m_defaultLassoSelectionPen.Clone();
            m_lassoPath = new GraphicsPath();
            m_strokePath = new GraphicsPath();
            m_drawingPen = new Pen(Color.Blue, PencilBox.DEFAULT_PEN_WIDTH);
            m_drawingPen.StartCap = LineCap.Round;
            m_drawingPen.EndCap = LineCap.Round;
            m_drawingPen.LineJoin = LineJoin.Round;
            m_dragDropBoundingPen = new Pen(new HatchBrush(HatchStyle.Percent50, Color.Gray, Color.Transparent), 4);
            m_textBounds = RectangleF.Empty;
            m_selectionBackUp = null;
            ResetDragInfo();
        }

        /// <summary>
        /// Places the eight handles on the corners and the middle of the sides of the rectangle.
        /// </summary>
        public void SetSelectionHandle(RectangleF rect) {
            float h = HANDLE_SIZE;
            float left = rect.Left - h / 2;
            float centerX = rect.Left + rect.Width / 2 - h / 2;
            float right = rect.Right - h / 2;
            float top = rect.Top - h / 2;
            float centerY = rect.Top + rect.Height / 2 - h / 2;
            float bottom = rect.Bottom - h / 2;
            m_handle_N = new RectangleF(centerX, top, h, h);
            m_handle_S = new RectangleF(centerX, bottom, h, h);
            m_handle_E = new RectangleF(right, centerY, h, h);
            m_handle_W = new RectangleF(left, centerY, h, h);
            m_handle_NE = new RectangleF(right, top, h, h);
            m_handle_SE = new RectangleF(right, bottom, h, h);
            m_handle_SW = new RectangleF(left, bottom, h, h);
            m_handle_NW = new RectangleF(left, top, h, h);
        }

        /// <summary>
        /// Stretches the selection so that the sides of the grabbed handle follow the mouse from
        /// where it was pressed, the opposite sides staying where they were.
        /// </summary>
        public void StretchSelection(Point point) {
            if (this.DrawingManager == null || m_selectionBackUp == null) {
                return;
            }
            Matrix pageToClient = this.DrawingManager.GetTransformationMatrix();
            RectangleF start = RectangleEx.Transform(m_selectionBackUp.BoundingRect, pageToClient);
            RectangleF current = this.DrawingManager.GetSelectedRect();
            float dx = point.X - SelectionPoint.X;
            float dy = point.Y - SelectionPoint.Y;
            float left = start.Left, top = start.Top, right = start.Right, bottom = start.Bottom;
            switch (m_stretchingDirection) {
                case StretchingDirection.North: top += dy; break;
                case StretchingDirection.South: bottom += dy; break;
                case StretchingDirection.East: right += dx; break;
                case StretchingDirection.West: left += dx; break;
                case StretchingDirection.NorthEast: top += dy; right += dx; break;
                case StretchingDirection.SouthEast: bottom += dy; right += dx; break;
                case StretchingDirection.SouthWest: bottom += dy; left += dx; break;
                case StretchingDirection.NorthWest: top += dy; left += dx; break;
            }
            // A side may not cross the opposite one.
            if (right - left < HANDLE_SIZE || bottom - top < HANDLE_SIZE || current.Width <= 0 || current.Height <= 0) {
                return;
            }
            // The current rectangle is mapped onto the new one in client pixels, then the
            // mapping is brought back into page coordinates.
            Matrix stretch = pageToClient.Clone();
            stretch.Translate(-current.Left, -current.Top, MatrixOrder.Append);
            stretch.Scale((right - left) / current.Width, (bottom - top) / current.Height, MatrixOrder.Append);
            stretch.Translate(left, top, MatrixOrder.Append);
            Matrix clientToPage = pageToClient.Clone();
            clientToPage.Invert();
            stretch.Multiply(clientToPage, MatrixOrder.Append);
            this.DrawingManager.Selection.Transform(stretch, 0f, 1f);
            this.Invalidate();
        }

        /// <summary>
        /// Asks the text of a new comment placed in the rectangle drawn with the text tool (or at
        /// the clicked point), in the control's font and comment colour, and adds it to the page.
        /// </summary>
        public DialogResult AddComment() {
            RectangleF clientBounds = m_textBounds;
            if (clientBounds.Width < 1 || clientBounds.Height < 1) {
                clientBounds = new RectangleF(SelectionPoint, DEFAULT_COMMENT_SIZE);
            }
            Matrix clientToPage = this.DrawingManager.GetTransformationMatrix();
            clientToPage.Invert();
            RectangleF bounds = RectangleEx.Transform(clientBounds, clientToPage);
            Comment comment = new Comment(this.DrawingManager.GraphicsPage.Page.Comments.Count, string.Empty, bounds,
                this.Font.FontFamily.Name, this.Font.Size, (int)this.Font.Style, m_commentColor.ToArgb(), 0f);

            if (EditComment(ref comment) != DialogResult.OK || comment.Text == string.Empty) {
                this.Invalidate();
                return DialogResult.Cancel;
            }
            this.DrawingManager.GraphicsPage.AddComments(new ArrayList(new Comment[] { comment }));
            this.UpdateSize();
            this.Invalidate();
            return DialogResult.OK;
        }
    }
}
