/*
 * Displays a handwritten page through a DrawingManager and lets the user select, draw, stretch,
 * drag and comment on its content with the mouse and keyboard. Mouse handlers record the pointer
 * into shared fields (the anchor point, the selected region, the lasso and stroke paths, the text
 * bounds) and invalidate areas; the Paint handler draws the page and then overlays whatever the
 * current tool is building. Two tool fields work together: the tool the user picked, and the tool
 * in effect, which hovering recomputes from the selection frame and its handles and which
 * read-only mode can demote to None. Edits run as commands held by a CommandManager, and
 * invocation contexts tie those commands to control events such as mouse-up and key-up. Until a
 * DrawingManager is associated, most members either return early or catch the failure and fall
 * back to defaults.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;

using Calbelia.Pen;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.Utilities;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using PageEditorCommands = Calbelia.Pen.PageEditor.PageControlCommands;
using GeneralCommands = Calbelia.CommandManagement.PredefinedCommands;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Diagnostics.DesignByContract;
using SystemException = System.SystemException;


namespace Calbelia.Pen.PageEditor {
    using Pen = System.Drawing.Pen;

    public partial class PageControl : System.Windows.Forms.UserControl {

        /// <summary>
        /// Starts null; Dispose releases it only if it has been set.
        /// </summary>
        private System.ComponentModel.Container components = null;

        // defines the selection action
        public enum SelectionToolEnum {
            /// <summary>
            /// UpdateCurrentTool derives DragDrop, EditComment and Stretching from the pointer
            /// position, SetReadOnlyTool can force None, and the rest come from UserSelectionTool.
            /// </summary>
            None, Lasso, Rectangle, Point, TimeLine, Pen, Line, Text, DragDrop, EditComment, Stretching
        }

        /// <summary>
        /// Records which of the eight selection handles the pointer is over; SetCursor maps each
        /// direction to a resize cursor.
        /// </summary>
        public enum StretchingDirection {
            North, South, East, West, NorthEast, SouthEast, SouthWest, NorthWest
        }

        /// <summary>
        /// Mouse-down position in client pixels, used as the fixed corner for rectangle and text
        /// boxes and as the start of a line.
        /// </summary>
        protected Point m_selectionPoint;
        /// <summary>
        /// Client-space region filled in Paint while the Rectangle tool is active; the
        /// SelectedRegion setter repaints only what changed.
        /// </summary>
        protected Region m_selectedRegion;

        /// <summary>
        /// Tool in effect right now, which may differ from the user's pick while the pointer is
        /// over the selection frame or a handle.
        /// </summary>
        protected SelectionToolEnum m_currentSelectionTool;
        /// <summary>
        /// Tool chosen by the user; hover and mouse-leave reset the current tool back to this one.
        /// </summary>
        protected SelectionToolEnum m_userSelectionTool;

        protected Brush m_rectSelectionBrush;
        /// <summary>
        /// Blue with alpha 50 of 255, so the selected area stays see-through.
        /// </summary>
        protected Brush m_defaultRectSelectionBrush = new SolidBrush(Color.FromArgb(50, Color.Blue));

        protected Pen m_lassoSelectionPen;
        protected GraphicsPath m_lassoPath;

        protected Pen m_defaultLassoSelectionPen = new Pen(Color.Red, 3);
        /// <summary>
        /// Outlines the selection frame in Paint, and its width sets the border band in which
        /// UpdateCurrentTool switches to DragDrop.
        /// </summary>
        protected Pen m_dragDropBoundingPen;

        protected RectangleF m_textBounds;

        /// <summary>
        /// Hit-tested by UpdateCurrentTool, so these hold whatever handle rectangles the last paint
        /// with a selection left behind.
        /// </summary>
        protected RectangleF m_handle_N;
        protected RectangleF m_handle_S;
        protected RectangleF m_handle_E;
        protected RectangleF m_handle_W;
        protected RectangleF m_handle_NE;
        protected RectangleF m_handle_SE;
        protected RectangleF m_handle_SW;
        protected RectangleF m_handle_NW;

        protected Pen m_handlePen = new Pen(Color.Black, 1);

        /// <summary>
        /// Copy of the selection taken on mouse-down while stretching, so the selection as it was
        /// before the drag is still available.
        /// </summary>
        protected Selection m_selectionBackUp;
        protected StretchingDirection m_stretchingDirection;

        protected Pen m_drawingPen;
        protected GraphicsPath m_strokePath;
        protected Color m_commentColor;

        /// <summary>
        /// Scale in force before the last Scale assignment; WndProc restores it when a resize fails
        /// inside the window procedure.
        /// </summary>
        protected float m_lastValidScale = 1.0f;
        protected Image m_draggedImage;
        protected Point m_draggingPoint;
        protected PointF m_dragOffset;
        protected bool m_dropOccured;
        protected bool m_dragDropInitiated;
        protected DrawingManager m_drawingManager;

        /// <summary>
        /// Static, so every PageControl logs through the same trace, which is set to Warning level.
        /// </summary>
        protected static LogTrace t = new LogTrace(TraceLevel.Warning);
        /// <summary>
        /// Counts repeated KeyDown events while an arrow key is held; KeyUp of any arrow sets it
        /// back to 0.
        /// </summary>
        protected int m_arrowDownCounter = 0;
        /// <summary>
        /// While true, SetCursor shows the wait cursor whatever tool is active.
        /// </summary>
        protected bool m_executingCommand = false;

        protected CommandManager m_commandManager;

        protected bool m_IsReadOnly;

        /// <summary>
        /// Registers the built-in mouse and keyboard invocation contexts.
        /// </summary>
        public PageControl() {
            Initialize(true);
        }

        /// <summary>
        /// Passing false leaves the commands without invocation contexts until the host calls
        /// RegisterContexts itself.
        /// </summary>
        public PageControl(bool useInternalContexts) {
            Initialize(useInternalContexts);
        }

        /// <summary>
        /// Reset runs before InitializeComponent, and the command manager is built last, after
        /// event handlers and paint styles are in place. The three styles together give
        /// double-buffered, user-drawn painting handled entirely in WM_PAINT.
        /// </summary>
        public void Initialize(bool useInternalContexts) {
            Reset();
            InitializeComponent();

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            InitializeCommandManager(useInternalContexts);
        }

        /// <summary>
        /// Builds a DrawingManager straight from the page, then sizes the client area through
        /// Rescale and repaints; any failure is rethrown wrapped, with the page in the message.
        /// </summary>
        public void AssociateDocument(Page page) {
            Reset();
            try {
                m_drawingManager = new DrawingManager(page);
                this.ClientSize = this.DrawingManager.Rescale(base.ClientSize);
                this.Invalidate();
            } catch (Exception e) {
                throw new Exception("Failed to associate this page : " + page, e);
            }
        }

        /// <summary>
        /// Same as the simpler overload, but wraps the page in a GraphicsPage with the given
        /// settings and passes a drawing context and background image to the DrawingManager.
        /// </summary>
        public void AssociateDocument(Page page, GraphicsPageSettings settings, DrawingContext drawingContext, Image backgroundImage) {
            Reset();
            try {
                GraphicsPage graphicsPage = new GraphicsPage(page, settings);
                m_drawingManager = new DrawingManager(graphicsPage, drawingContext, backgroundImage);
                this.ClientSize = this.DrawingManager.Rescale(base.ClientSize);
                this.Invalidate();
            } catch (Exception e) {
                throw new Exception("Failed to associate this page : " + page, e);
            }
        }


        /// <summary>
        /// The getter returns the live region, so MouseDown can empty it in place without any
        /// repaint of its own.
        /// </summary>
        public Region SelectedRegion {
            get { return m_selectedRegion; }
            // XOR of the old and new regions is exactly the area that changed; growing a 10x10 box
            // to 20x20 repaints only the L-shaped band between them. The stored region is a clone,
            // so the caller keeps its own object, and the current region must not be null or Xor
            // fails.
            set {
                Region invalidRegion = m_selectedRegion;
                m_selectedRegion = value.Clone();
                invalidRegion.Xor(m_selectedRegion);
                Invalidate(invalidRegion);
            }
        }

        public RectangleF TextBounds {
            get { return m_textBounds; }
        }

        public Point SelectionPoint {
            get { return m_selectionPoint; }
            set { m_selectionPoint = value; }
        }

        public Brush RectSelectionBrush {
            get { return m_rectSelectionBrush; }
            // Stores a clone, so later changes to the caller's brush do not reach the overlay.
            set { m_rectSelectionBrush = (Brush)value.Clone(); }
        }

        public SelectionToolEnum UserSelectionTool {
            get { return m_userSelectionTool; }
            // Sets both fields, so the new tool applies at once, until the next hover recomputes
            // the current tool.
            set {
                m_userSelectionTool = value;
                m_currentSelectionTool = value;
            }
        }


        public SelectionToolEnum CurrentSelectionTool {
            get { return m_currentSelectionTool; }
        }

        public Selection SelectionBackUp {
            get { return m_selectionBackUp; }
        }

        public PointF DragOffset {
            get { return m_dragOffset; }
            set { m_dragOffset = value; }
        }

        public Image DraggedImage {
            get { return m_draggedImage; }
            set { m_draggedImage = value; }
        }

        public Point DraggingPoint {
            get { return m_draggingPoint; }
            set { m_draggingPoint = value; }
        }

        public bool DropOccured {
            get { return m_dropOccured; }
            set { m_dropOccured = value; }
        }

        public bool DragDropInitiated {
            get { return m_dragDropInitiated; }
            set { m_dragDropInitiated = value; }
        }

        public Color CommentColor {
            get { return m_commentColor; }
            set { m_commentColor = value; }
        }

        /// <summary>
        /// Unlike AssociateDocument, this only repaints and does not rescale the client area.
        /// </summary>
        public DrawingManager DrawingManager {
            get { return m_drawingManager; }
            set {
                m_drawingManager = value;
                Invalidate();
            }
        }

        /// <summary>
        /// With no drawing manager, the angle reads as Angle_0, and setting it only logs a
        /// warning.
        /// </summary>
        public Page.OrientationType RotationAngle {
            // Any exception, including a null DrawingManager, reads as Angle_0.
            get {
                try {
                    return this.DrawingManager.RotationAngle;
                } catch {
                    return Page.OrientationType.Angle_0;
                }
            }
            // After rotating, the control is resized to the drawing size times the scale, rounded
            // up; an 800x600 drawing at scale 1.5 gives 1200x900.
            set {
                try {
                    this.DrawingManager.RotationAngle = value;
                    float scale = this.DrawingManager.Scale;
                    this.Size = Size.Ceiling(new SizeF(
                        this.DrawingManager.CurrentDrawingSize.Width * this.DrawingManager.Scale,
                        this.DrawingManager.CurrentDrawingSize.Height * this.DrawingManager.Scale));
                } catch {
                    t.Warning("Failed to set the rotation angle with a null DrawingManager!");
                }
            }
        }

        public Pen LassoSelectionPen {
            get { return m_lassoSelectionPen; }
            set { m_lassoSelectionPen = value; }
        }

        public GraphicsPath LassoPath {
            get { return m_lassoPath; }
            set { m_lassoPath = value; }
        }

        public Pen DrawingPen {
            get { return m_drawingPen; }
            set {
                // Rejects null, then changes caps and joins on the caller's own pen object so
                // strokes and line ends are rounded.
                Check.Require.IsTrue(value != null, "Failed to set a null drawing pen!");
                m_drawingPen = value;
                m_drawingPen.StartCap = LineCap.Round;
                m_drawingPen.EndCap = LineCap.Round;
                m_drawingPen.LineJoin = LineJoin.Round;
            }
        }

        public GraphicsPath StrokePath {
            get { return m_strokePath; }
            set { m_strokePath = value; }
        }

        public int ArrowDownCounter {
            get { return m_arrowDownCounter; }
        }

        /// <summary>
        /// Reads as 1 when there is no DrawingManager.
        /// </summary>
        public float Scale {
            get {
                try {
                    return this.DrawingManager.Scale;
                } catch {
                    return 1;
                }
            }
            // Saves the previous scale before changing it, so WndProc can restore it. The client
            // area becomes the drawing size times the new scale, rounded up; a 500x700 drawing at
            // 0.75 gives 375x525.
            set {
                try {
                    m_lastValidScale = this.DrawingManager.Scale;
                    this.DrawingManager.Scale = value;
                    this.ClientSize = Size.Ceiling(new SizeF(this.DrawingManager.CurrentDrawingSize.Width * value,
                       this.DrawingManager.CurrentDrawingSize.Height * value));
                } catch {
                    t.Warning("Failed to set the scale with a null DrawingManager!");
                }
            }
        }
        public bool IsReadOnly {
            get { return m_IsReadOnly; }
            set { m_IsReadOnly = value; }
        }

        public bool ExecutingCommand {
            get { return m_executingCommand; }
            set { m_executingCommand = value; }
        }

        public CommandManager CommandManager {
            get {
                return m_commandManager;
            }
        }


        /// <summary>
        /// Loads the designer properties from resources and subscribes the handlers below. There is
        /// no MouseUp handler; mouse-up work is bound through the invocation contexts in
        /// RegisterContexts.
        /// </summary>
        private void InitializeComponent() {
            #region Controls resources
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PageControl));
            #endregion

            // 
            // PageControl
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AllowDrop = true;
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PageControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

            this.SizeChanged += new EventHandler(PageControl_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PageControl_Paint);
            this.KeyUp += new KeyEventHandler(PageControl_KeyUp);
            this.KeyDown += new KeyEventHandler(PageControl_KeyDown);
            this.MouseMove += new MouseEventHandler(PageControl_MouseMove);
            this.MouseLeave += new EventHandler(PageControl_MouseLeave);
            this.MouseDown += new MouseEventHandler(PageControl_MouseDown);
        }

        /// <summary>
        /// Draws the whole page with every stroke, then the overlays. Each overlay resets the
        /// transform first, so it draws in client pixels, the same space the mouse handlers record
        /// in. Any exception ends the paint quietly, which covers a missing DrawingManager or a
        /// path not yet built.
        /// </summary>
        private void PageControl_Paint(object sender, PaintEventArgs e) {
            try {
                m_drawingManager.Draw(e.Graphics, Extractor.StrokesFilterType.AllStrokes);

                switch (m_currentSelectionTool) {
                    case SelectionToolEnum.Rectangle:
                        e.Graphics.ResetTransform();
                        e.Graphics.FillRegion(RectSelectionBrush, this.SelectedRegion);
                        break;
                    case SelectionToolEnum.Lasso:
                        e.Graphics.ResetTransform();
                        e.Graphics.DrawPath(LassoSelectionPen, LassoPath);
                        e.Graphics.FillRegion(RectSelectionBrush, new Region(LassoPath));
                        break;
                    case SelectionToolEnum.Pen:
                    case SelectionToolEnum.Line:
                        e.Graphics.ResetTransform();
                        // Works on a clone so DrawingPen is left unchanged; the width is
                        // multiplied by the zoom, so width 2 at scale 1.5 previews as 3 pixels,
                        // the same as the stored stroke will show.
                        Pen drawingPen = (Pen)this.DrawingPen.Clone();
                        drawingPen.Width = this.DrawingManager.Scale * drawingPen.Width;
                        e.Graphics.DrawPath(drawingPen, StrokePath);
                        break;
                    case SelectionToolEnum.Text:
                        e.Graphics.ResetTransform();
                        // Rounds the float text box outward to whole pixels so its outline is
                        // never clipped.
                        e.Graphics.DrawRectangle(Pens.Black, Rectangle.Ceiling(m_textBounds));
                        break;
                }



                // Widen turns the rectangle into the outline of a band as wide as the pen, and
                // that outline is drawn with the same pen, framing the selection.
                if (!this.DrawingManager.Selection.BoundingRect.IsEmpty) {
                    e.Graphics.ResetTransform();
                    RectangleF selectionRect = this.DrawingManager.GetSelectedRect();
                    GraphicsPath drawRectPath = new GraphicsPath();
                    drawRectPath.AddRectangle(selectionRect);
                    drawRectPath.Widen(m_dragDropBoundingPen);
                    e.Graphics.DrawPath(m_dragDropBoundingPen, drawRectPath);

                    // Called before the handles are drawn, so they follow this paint's selection
                    // rectangle.
                    SetSelectionHandle(selectionRect);

                    e.Graphics.DrawRectangle(m_handlePen, m_handle_N.X, m_handle_N.Y, m_handle_N.Width, m_handle_N.Height);
                    e.Graphics.DrawRectangle(m_handlePen, m_handle_S.X, m_handle_S.Y, m_handle_S.Width, m_handle_S.Height);
                    e.Graphics.DrawRectangle(m_handlePen, m_handle_E.X, m_handle_E.Y, m_handle_E.Width, m_handle_E.Height);
                    e.Graphics.DrawRectangle(m_handlePen, m_handle_W.X, m_handle_W.Y, m_handle_W.Width, m_handle_W.Height);
                    e.Graphics.DrawRectangle(m_handlePen, m_handle_NE.X, m_handle_NE.Y, m_handle_NE.Width, m_handle_NE.Height);
                    e.Graphics.DrawRectangle(m_handlePen, m_handle_SE.X, m_handle_SE.Y, m_handle_SE.Width, m_handle_SE.Height);
                    e.Graphics.DrawRectangle(m_handlePen, m_handle_SW.X, m_handle_SW.Y, m_handle_SW.Width, m_handle_SW.Height);
                    e.Graphics.DrawRectangle(m_handlePen, m_handle_NW.X, m_handle_NW.Y, m_handle_NW.Width, m_handle_NW.Height);
                }

                // The dragged image shows only while both the image and a non-empty point are set;
                // ResetDragInfo clears both.
                if ((m_draggedImage != null) && m_draggingPoint != Point.Empty) {
                    e.Graphics.ResetTransform();
                    e.Graphics.DrawImage(m_draggedImage, m_draggingPoint);
                }
            } catch (Exception ex) {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Rescale failures, such as a missing DrawingManager, are ignored, but the control still
        /// repaints.
        /// </summary>
        private void PageControl_SizeChanged(object sender, EventArgs e) {
            try {
                this.ClientSize = this.DrawingManager.Rescale(base.ClientSize);
            } catch {
            }
            this.Invalidate();
        }

        /// <summary>
        /// Only left-button presses with a page attached are handled. In Stretching the press just
        /// records the anchor and backs up the selection; any other tool restarts every in-progress
        /// shape at the click point.
        /// </summary>
        public void PageControl_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != System.Windows.Forms.MouseButtons.Left || this.DrawingManager == null)
                return;

            SelectionToolEnum selectionTool = m_currentSelectionTool;

            switch (selectionTool) {
                case SelectionToolEnum.Stretching:
                    SelectionPoint = new Point(e.X, e.Y);
                    this.m_selectionBackUp = this.DrawingManager.Selection.Clone();
                    return;
                default:
                    SelectionPoint = new Point(e.X, e.Y);
                    // Empties the live region in place; the Invalidate at the end of this branch
                    // repaints it.
                    SelectedRegion.MakeEmpty();

                    LassoPath = new GraphicsPath();
                    // Each path starts with the click point, so the points added in MouseMove
                    // continue from it.
                    LassoPath.AddLines(new Point[] { SelectionPoint });

                    StrokePath = new GraphicsPath();
                    StrokePath.AddLines(new Point[] { SelectionPoint });
                    m_textBounds = RectangleF.Empty;
                    this.Invalidate();
                    return;
            }
        }

        /// <summary>
        /// With no button held, the move only picks the tool and cursor for the spot under the
        /// pointer; other buttons are ignored, and left-button drags grow the active shape.
        /// </summary>
        public void PageControl_MouseMove(object sender, MouseEventArgs e) {
            Pen drawingPen;
            RectangleF shape;
            if (this.DrawingManager == null)
                return;

            if (e.Button == MouseButtons.None) {
                UpdateCurrentTool(new Point(e.X, e.Y));
                return;
            }

            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            switch (m_currentSelectionTool) {
                case SelectionToolEnum.Rectangle:
                    GraphicsPath drawRectPath = new GraphicsPath();
                    // Bounds of a line from the anchor to the pointer give a normalized rectangle
                    // for any drag direction; anchor (50,40) and pointer (20,70) give X 20, Y 40,
                    // width 30, height 30.
                    drawRectPath.AddLine(e.X, e.Y, this.SelectionPoint.X, this.SelectionPoint.Y);

                    shape = drawRectPath.GetBounds();
                    SelectedRegion = new Region(shape);

                    return;
                case SelectionToolEnum.Lasso:
                    LassoPath.AddLines(new Point[] { new Point(e.X, e.Y) });
                    // The setter repaints the changed fill; the extra invalidate uses bounds
                    // widened by the lasso pen so the outline edges are repainted too.
                    SelectedRegion = new Region(LassoPath);

                    base.Invalidate(new Region(LassoPath.GetBounds(new Matrix(), LassoSelectionPen)));
                    return;
                case SelectionToolEnum.Pen:
                    // Invalidates the path bounds widened by the zoom-scaled pen, so the thick
                    // preview stroke is never clipped.
                    StrokePath.AddLines(new Point[] { new Point(e.X, e.Y) });
                    drawingPen = (Pen)this.DrawingPen.Clone();
                    drawingPen.Width = this.DrawingManager.Scale * drawingPen.Width;
                    base.Invalidate(new Region(StrokePath.GetBounds(new Matrix(), drawingPen)));
                    return;
                case SelectionToolEnum.Line:
                    // The old end is still in the path when its bounds are taken, together with
                    // the anchor and the new point, so the area covers both the previous preview
                    // segment, which gets erased, and the new anchor-to-pointer segment.
                    StrokePath.AddLines(new Point[] { new Point(e.X, e.Y) });
                    drawingPen = (Pen)this.DrawingPen.Clone();
                    drawingPen.Width = this.DrawingManager.Scale * drawingPen.Width;
                    Region invalidateRegion = new Region(StrokePath.GetBounds(new Matrix(), drawingPen));
                    StrokePath = new GraphicsPath();
                    StrokePath.AddLines(new Point[] { SelectionPoint, new Point(e.X, e.Y) });
                    base.Invalidate(invalidateRegion);
                    return;
                case SelectionToolEnum.Stretching:
                    // Uses break rather than return; the effect is the same since nothing follows
                    // the switch.
                    StretchSelection(new Point(e.X, e.Y));
                    break;
                case SelectionToolEnum.Text:
                    GraphicsPath drawTextRectPath = new GraphicsPath();
                    drawTextRectPath.AddLine(e.X, e.Y, this.SelectionPoint.X, this.SelectionPoint.Y);
                    // Normalized the same way as the rectangle selection; the whole control is
                    // repainted.
                    m_textBounds = drawTextRectPath.GetBounds();
                    base.Invalidate();
                    return;
            }
        }

        /// <summary>
        /// Counts repeats while an arrow is held; ArrowDownCounter exposes the count.
        /// </summary>
        private void PageControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            try {
                switch (e.KeyCode) {
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        m_arrowDownCounter++;
                        break;
                }
            } catch {
            }
        }

        /// <summary>
        /// Releasing any arrow resets the count, even if another arrow is still held.
        /// </summary>
        private void PageControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            try {
                switch (e.KeyCode) {
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        m_arrowDownCounter = 0;
                        break;
                }
            } catch {
            }
        }


        /// <summary>
        /// Applies the new bounds, then rescales the client area and repaints.
        /// </summary>
        public void ModifyBounds(DrawingContext.BoundsType bounds) {
            this.DrawingManager.Bounds = bounds;
            this.ClientSize = this.DrawingManager.Rescale(base.ClientSize);
            this.Invalidate();
        }

        /// <summary>
        /// Order matters here: the settings are replaced, then the bounds are recalculated, then
        /// the client area is rescaled.
        /// </summary>
        public void ModifyGraphicsSettings(GraphicsPageSettings settings) {
            this.DrawingManager.GraphicsPage.Settings = settings;
            this.DrawingManager.CalculateBounds();
            this.ClientSize = this.DrawingManager.Rescale(base.ClientSize);
            this.Invalidate();
        }

        /// <summary>
        /// Refreshes the page and its bounds, then sizes the client area to the drawing size times
        /// Scale, which falls back to 1 without a DrawingManager. It does not repaint; callers such
        /// as ModifyComment invalidate afterwards.
        /// </summary>
        public void UpdateSize() {
            this.DrawingManager.GraphicsPage.Update();
            this.DrawingManager.CalculateBounds();
            this.ClientSize = Size.Ceiling(new SizeF(this.DrawingManager.CurrentDrawingSize.Width * this.Scale,
                this.DrawingManager.CurrentDrawingSize.Height * this.Scale));
        }


        public void ResetDragInfo() {
            m_draggedImage = null;
            m_draggingPoint = Point.Empty;
        }

        /// <summary>
        /// Returns Cancel for a null comment or when the dialog is not confirmed with OK.
        /// Confirming with empty text deletes the comment and resizes the page; any other text
        /// updates it.
        /// </summary>
        public DialogResult ModifyComment(Comment comment) {
            if (comment == null)
                return DialogResult.Cancel;

            if (EditComment(ref comment) != DialogResult.OK)
                return DialogResult.Cancel;

            if (comment.Text == string.Empty) {
                this.DrawingManager.RemoveComment(comment.CommentID);
                this.UpdateSize();

            } else {
                this.DrawingManager.ModifyComment(comment);
            }
            this.Invalidate();
            return DialogResult.OK;
        }

        /// <summary>
        /// Returns null while no command manager exists; otherwise the lookup goes to
        /// CommandManager.GetCommand.
        /// </summary>
        public AbstractCommand GetCommand(string command) {
            if (m_commandManager == null)
                return null;
            return m_commandManager.GetCommand(command);
        }

        /// <summary>
        /// Registers every command under its predefined name, most of them holding this control.
        /// Invocation contexts are attached only when useInternalContexts is true.
        /// </summary>
        protected void InitializeCommandManager(bool useInternalContexts) {
            m_commandManager = new CommandManager();
            m_commandManager.Commands.Add(new UndoCommand(GeneralCommands.Undo));
            m_commandManager.Commands.Add(new RedoCommand(GeneralCommands.Redo));
            m_commandManager.Commands.Add(new CommandSelectRegion(PageEditorCommands.SelectRegion, this));
            m_commandManager.Commands.Add(new CommandSelectPoint(PageEditorCommands.SelectPoint, this));
            m_commandManager.Commands.Add(new CommandDeleteSelection(PageEditorCommands.DeleteSelection, this));
            m_commandManager.Commands.Add(new CommandStretchSelection(PageEditorCommands.StretchSelection, this));
            m_commandManager.Commands.Add(new CommandAddStroke(PageEditorCommands.AddStroke, this));
            m_commandManager.Commands.Add(new CommandSetSelectionColor(PageEditorCommands.SetSelectionColor, this));
            m_commandManager.Commands.Add(new CommandSetSelectionStrokesWidth(PageEditorCommands.SetSelectionStrokesWidth, this));
            m_commandManager.Commands.Add(new CommandRotateSelection(PageEditorCommands.RotateSelection, this));
            m_commandManager.Commands.Add(new CommandRotatePage(PageEditorCommands.RotatePage, this));
            m_commandManager.Commands.Add(new CommandInflateSelection(PageEditorCommands.InflateSelection, this));
            m_commandManager.Commands.Add(new CommandRescalePage(PageEditorCommands.RescalePage, this));
            m_commandManager.Commands.Add(new CommandResizePage(PageEditorCommands.ResizePage, this));
            m_commandManager.Commands.Add(new CommandRotateResizePage(PageEditorCommands.RotateResizePage, this));
            m_commandManager.Commands.Add(new CommandSelectType(PageEditorCommands.SelectType, this));
            m_commandManager.Commands.Add(new CommandInvertSelection(PageEditorCommands.InvertSelection, this));
            m_commandManager.Commands.Add(new CommandSetAreaFilter(PageEditorCommands.SetAreaFilter, this));
            m_commandManager.Commands.Add(new CommandSetBounds(PageEditorCommands.SetBounds, this));
            m_commandManager.Commands.Add(new CommandTranslateSelection(PageEditorCommands.TranslateSelection, this));
            m_commandManager.Commands.Add(new CommandSelectTimeSpan(PageEditorCommands.SelectTimeSpan, this));
            m_commandManager.Commands.Add(new CommandDragSelection(PageEditorCommands.DragSelection, this));
            m_commandManager.Commands.Add(new CommandDropSelection(PageEditorCommands.DropSelection, this));
            m_commandManager.Commands.Add(new CommandAddComment(PageEditorCommands.AddComment, this));
            m_commandManager.Commands.Add(new CommandModifyComment(PageEditorCommands.ModifyComment, this));
            m_commandManager.Commands.Add(new CommandSelectComment(PageEditorCommands.SelectComment, this));
            m_commandManager.Commands.Add(new CommandSetSelectionFont(PageEditorCommands.SetSelectionFont, this));
            m_commandManager.Commands.Add(new CommandCopySelection(PageEditorCommands.CopySelection, this));
            m_commandManager.Commands.Add(new CommandPasteSelection(PageEditorCommands.PasteSelection, this));
            m_commandManager.Commands.Add(new CommandCutSelection(PageEditorCommands.CutSelection, this));
            m_commandManager.Commands.Add(new CommandSelectUserTool(PageEditorCommands.SelectUserTool, this));
            m_commandManager.Commands.Add(new CommandSetSelectionTextStyle(PageEditorCommands.SetSelectionTextStyle, this));
            m_commandManager.Commands.Add(new CommandSetDrawingPen(PageEditorCommands.SetDrawingPen, this));
            m_commandManager.Commands.Add(new CommandSetDrawingPenColor(PageEditorCommands.SetDrawingPenColor, this));
            m_commandManager.Commands.Add(new CommandSetDrawingPenWidth(PageEditorCommands.SetDrawingPenWidth, this));
            m_commandManager.Commands.Add(new CommandSetDefaultTextStyle(PageEditorCommands.SetDefaultTextStyle, this));
            

            if (useInternalContexts) {
                RegisterContexts(m_commandManager, true);
            }
        }

        /// <summary>
        /// Mouse and drag-drop contexts are always added; undo, redo, delete, arrow translation and
        /// clipboard contexts only when includeKeyBoardBased is true. The manager passed in must
        /// already hold commands under these names, because they are looked up by name.
        /// </summary>
        public void RegisterContexts(CommandManager commandManager, bool includeKeyBoardBased) {
            commandManager.Commands[PageEditorCommands.SelectRegion].InvocationContexts.Add(
                new DefaultMouseBasedInvocationContext(this, ControlEvents.MouseUp, MouseButtons.Left));

            commandManager.Commands[PageEditorCommands.SelectPoint].InvocationContexts.Add(
                new CommandSelectPointInvocationContext(this, ControlEvents.MouseUp));

            commandManager.Commands[PageEditorCommands.StretchSelection].InvocationContexts.Add(
                new DefaultMouseBasedInvocationContext(this, ControlEvents.MouseUp, MouseButtons.Left));

            commandManager.Commands[PageEditorCommands.AddStroke].InvocationContexts.Add(
                new DefaultMouseBasedInvocationContext(this, ControlEvents.MouseUp, MouseButtons.Left));

            commandManager.Commands[PageEditorCommands.DragSelection].InvocationContexts.Add(
                new CommandDragSelectionInvocationContext(this, ControlEvents.MouseMove));

            commandManager.Commands[PageEditorCommands.DropSelection].InvocationContexts.Add(
                new CommandDropSelectionInvocationContext(this, DragDropEvents.Drop));

            commandManager.Commands[PageEditorCommands.AddComment].InvocationContexts.Add(
                new DefaultCommandInvocationContext(this, ControlEvents.MouseUp));

            commandManager.Commands[PageEditorCommands.ModifyComment].InvocationContexts.Add(
                new DefaultCommandInvocationContext(this, ControlEvents.MouseUp));


            if (includeKeyBoardBased) {
                commandManager.Commands[GeneralCommands.Undo].InvocationContexts.Add(
                    new DefaultUndoCommandInvocationContext(commandManager, this, ControlEvents.KeyUp));

                commandManager.Commands[GeneralCommands.Redo].InvocationContexts.Add(
                    new DefaultRedoCommandInvocationContext(commandManager, this, ControlEvents.KeyUp));

                commandManager.Commands[PageEditorCommands.DeleteSelection].InvocationContexts.Add(
                    new DefaultKeyBasedInvocationContext(this, ControlEvents.KeyUp, new KeyEventArgs(Keys.Delete)));

                commandManager.Commands[PageEditorCommands.TranslateSelection].InvocationContexts.Add(
                    new CommandTranslateSelectionInvocationContext(this, ControlEvents.KeyDown));

                commandManager.Commands[PageEditorCommands.CopySelection].InvocationContexts.Add(
                    new DefaultCopyCommandInvocationContext(this, ControlEvents.KeyUp));

                commandManager.Commands[PageEditorCommands.PasteSelection].InvocationContexts.Add(
                    new DefaultPasteCommandInvocationContext(this, ControlEvents.KeyUp));

                commandManager.Commands[PageEditorCommands.CutSelection].InvocationContexts.Add(
                    new DefaultCutCommandInvocationContext(this, ControlEvents.KeyUp));
            }
        }

        /// <summary>
        /// Releases the component container when disposing, then lets the base control clean up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A Win32Exception while handling a window message is logged as a failed resize, and the
        /// scale in force before the last change is put back.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message message) {
            try {
                base.WndProc(ref message);
            } catch (System.ComponentModel.Win32Exception) {
                t.Error("failed to resize the control!!");
                Scale = m_lastValidScale;
            }
        }

        #region Textbox support

        /// <summary>
        /// Reports the four arrow keys as input keys so they reach KeyDown and KeyUp here instead
        /// of moving focus; every other key returns false.
        /// </summary>
        protected override bool IsInputKey(Keys keyData) {
            Keys key = keyData;
            switch (key) {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// The wait cursor while a command runs takes priority over any tool cursor. For
        /// stretching, opposite handles share a cursor: north and south use SizeNS, NE and SW use
        /// SizeNESW.
        /// </summary>
        protected void SetCursor() {
            if (ExecutingCommand) {
                this.Cursor = Cursors.WaitCursor;
                return;
            }
            switch (m_currentSelectionTool) {
                case SelectionToolEnum.DragDrop:
                    this.Cursor = Cursors.SizeAll;
                    break;
                case SelectionToolEnum.Lasso:
                    this.Cursor = Calbelia.Pen.Resources.LassoCursor;
                    break;
                case SelectionToolEnum.Pen:
                    this.Cursor = Calbelia.Pen.Resources.StrokeCursor;
                    break;
                case SelectionToolEnum.Line:
                    this.Cursor = Calbelia.Pen.Resources.LineCursor;
                    break;
                case SelectionToolEnum.Rectangle:
                case SelectionToolEnum.Text:
                    this.Cursor = Cursors.Cross;
                    break;
                case SelectionToolEnum.Point:
                    this.Cursor = Cursors.Arrow;
                    break;
                case SelectionToolEnum.EditComment:
                    this.Cursor = Calbelia.Pen.Resources.TextCursor;
                    break;
                case SelectionToolEnum.None:
                case SelectionToolEnum.TimeLine:
                    this.Cursor = Cursors.No;
                    break;
                case SelectionToolEnum.Stretching:
                    switch (m_stretchingDirection) {
                        case StretchingDirection.North:
                            this.Cursor = Cursors.SizeNS;
                            break;
                        case StretchingDirection.South:
                            this.Cursor = Cursors.SizeNS;
                            break;
                        case StretchingDirection.East:
                            this.Cursor = Cursors.SizeWE;
                            break;
                        case StretchingDirection.West:
                            this.Cursor = Cursors.SizeWE;
                            break;
                        case StretchingDirection.NorthEast:
                            this.Cursor = Cursors.SizeNESW;
                            break;
                        case StretchingDirection.SouthEast:
                            this.Cursor = Cursors.SizeNWSE;
                            break;
                        case StretchingDirection.SouthWest:
                            this.Cursor = Cursors.SizeNESW;
                            break;
                        case StretchingDirection.NorthWest:
                            this.Cursor = Cursors.SizeNWSE;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Starts again from the user's tool each time. With no selection, only the read-only rule
        /// and the cursor apply. Otherwise the pointer is tested against the selection frame and
        /// then against the handles.
        /// </summary>
        protected void UpdateCurrentTool(Point point) {
            m_currentSelectionTool = m_userSelectionTool;
            if (this.DrawingManager.Selection.IsEmpty) {
                SetReadOnlyTool();
                SetCursor();
                return;
            }
            RectangleF boundingRect = this.DrawingManager.GetSelectedRect();

            // The inner rectangle is inset on every side by the frame pen's width; for a frame at
            // (100,100) sized 200x100 with a 4-pixel pen it becomes (104,104) sized 192x92. A
            // point at (102,150) is in the band and gives DragDrop, and an inner point over a
            // comment gives EditComment.
            if (boundingRect.Contains(point)) {
                boundingRect.Offset(m_dragDropBoundingPen.Width, m_dragDropBoundingPen.Width);
                boundingRect.Width -= 2 * m_dragDropBoundingPen.Width;
                boundingRect.Height -= 2 * m_dragDropBoundingPen.Width;
                if (!boundingRect.Contains(point)) {
                    m_currentSelectionTool = SelectionToolEnum.DragDrop;
                } else if (this.DrawingManager.GetComment(point) != null) {
                    m_currentSelectionTool = SelectionToolEnum.EditComment;
                }
            }

            // Handles are tested one after another, so where two overlap the later test wins, and
            // a handle overrides the DragDrop or EditComment choice above.
            if (m_handle_N.Contains(point)) {
                m_currentSelectionTool = SelectionToolEnum.Stretching;
                m_stretchingDirection = StretchingDirection.North;
            }

            if (m_handle_S.Contains(point)) {
                m_currentSelectionTool = SelectionToolEnum.Stretching;
                m_stretchingDirection = StretchingDirection.South;
            }

            if (m_handle_E.Contains(point)) {
                m_currentSelectionTool = SelectionToolEnum.Stretching;
                m_stretchingDirection = StretchingDirection.East;
            }

            if (m_handle_W.Contains(point)) {
                m_currentSelectionTool = SelectionToolEnum.Stretching;
                m_stretchingDirection = StretchingDirection.West;
            }

            if (m_handle_NE.Contains(point)) {
                m_currentSelectionTool = SelectionToolEnum.Stretching;
                m_stretchingDirection = StretchingDirection.NorthEast;
            }

            if (m_handle_SE.Contains(point)) {
                m_currentSelectionTool = SelectionToolEnum.Stretching;
                m_stretchingDirection = StretchingDirection.SouthEast;
            }

            if (m_handle_SW.Contains(point)) {
                m_currentSelectionTool = SelectionToolEnum.Stretching;
                m_stretchingDirection = StretchingDirection.SouthWest;
            }

            if (m_handle_NW.Contains(point)) {
                m_currentSelectionTool = SelectionToolEnum.Stretching;
                m_stretchingDirection = StretchingDirection.NorthWest;
            }

            SetReadOnlyTool();
            SetCursor();

        }

        /// <summary>
        /// In read-only mode only the editing tools (Pen, Line, EditComment and Stretching) become
        /// None; selection tools and DragDrop stay.
        /// </summary>
        protected void SetReadOnlyTool() {
            if (this.IsReadOnly) {
                switch (m_currentSelectionTool) {
                    case SelectionToolEnum.Pen:
                    case SelectionToolEnum.Line:
                    case SelectionToolEnum.EditComment:
                    case SelectionToolEnum.Stretching:
                        m_currentSelectionTool = SelectionToolEnum.None;
                        break;
                }
            }
        }

        /// <summary>
        /// Opens a modal dialog on the comment. The text box bounds are cleared whatever the
        /// result, so the text outline is gone on the next paint.
        /// </summary>
        protected DialogResult EditComment(ref Comment comment) {

            CommentEditionDialog commentEditionDialog = new CommentEditionDialog();
            commentEditionDialog.Comment = comment;


            DialogResult result = commentEditionDialog.ShowDialog();
            m_textBounds = RectangleF.Empty;

            return result;
        }

        /// <summary>
        /// Drops any hover-derived tool such as Stretching and re-applies the read-only rule; the
        /// cursor is not updated here.
        /// </summary>
        private void PageControl_MouseLeave(object sender, EventArgs e) {
            m_currentSelectionTool = m_userSelectionTool;
            SetReadOnlyTool();
        }
    }

}
