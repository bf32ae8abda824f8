/*
 * Wraps a handwritten Page and builds cached drawing data for its strokes, recomputing a page
 * bounding rectangle whenever the settings are set or strokes or comments are added. Update runs
 * CreateGraphicsFeatures. That method first unions the rotated bounds of every comment, then walks
 * each area's layers. Strokes of areas rejected by the settings filter lose their Features.
 * Strokes of included areas get a StrokeGraphicsFeatures, built once with its path shifted by the
 * area's origin and then cached on the stroke. The included-stroke count and the bounds are kept
 * in fields exposed by NbGraphicsStrokes and BoundingRect.
 */
using System;
using System.Diagnostics;
using Gdi=System.Drawing;
using System.Drawing.Drawing2D;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Utilities;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;
using Calbelia.UI.Drawing;

namespace Calbelia.Pen.PageEditor
{
    public class GraphicsPage
    {
        #region Fields
        protected static LogTrace t = new LogTrace(TraceLevel.Warning);

        // General
        protected Page                  m_page = null;
        protected GraphicsPageSettings  m_settings = null;
        protected int                   m_nbGraphicsStrokes = 0;
        protected System.Drawing.RectangleF          m_boundingRect = new Gdi.RectangleF();
        #endregion

        #region Public
        public GraphicsPage(Page page, GraphicsPageSettings settings)
        {
            // Both checks run before any field is set. Settings is assigned last, through its
            // property, because its setter calls Update, which needs m_page already set.
            Check.Require.IsTrue((null != page), "Failed to build a GraphicsPage with a null page!");
            Check.Require.IsTrue((null != settings), "Failed to build a GraphicsPage with a null settings!");
            m_page = page;
            Settings = settings;
        }

        override public string ToString() 
        { 
            string str = "{BoundingRect=" + BoundingRect;
            str += ", Settings=" + Settings;
            str += "}";
            return str; 
        }

        public void Update()
        {
            // Besides the bounds, this pass also resets the stroke count and sets or clears
            // Features on every stroke of every area.
            m_boundingRect = CreateGraphicsFeatures();
        }

        public void AddStrokes(System.Collections.ArrayList strokes, Area destinationArea, int downloadId) 
        {
            // Strokes are inserted before Update runs, so the new strokes are included in the
            // bounds and the count.
            Page.InsertStrokes(strokes, destinationArea, downloadId);
            Update();
        }

        public void AddComments(System.Collections.ArrayList comments)
        {
            Page.AddComments(comments);
            Update();
        }
        #endregion

        #region Properties
        public Page Page
        {
            get { return m_page; }
        }

        public GraphicsPageSettings Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value;
                Update();
            }
        }

        public Gdi.RectangleF BoundingRect
        {
            get { return m_boundingRect; }
        }

        public int NbGraphicsStrokes
        {
            get { return m_nbGraphicsStrokes; }
        }
        #endregion

        #region Private
        /// <summary>
        /// This constructor leaves m_page and m_settings null, so Update must not run until a
        /// subclass sets them.
        /// </summary>
        protected GraphicsPage()
        {
            // Cannot be called
        }

        protected Gdi.RectangleF CreateGraphicsFeatures()
        {
            // Calculated the visible zone (instead of using the document bounds
            Gdi.RectangleF bounds = Gdi.RectangleF.Empty;

            // The counter is reset so it counts only the strokes given features in this pass.
            m_nbGraphicsStrokes = 0;
            // Used for Exact Path calculation [in transform method]
            Gdi.Drawing2D.Matrix identity = new Gdi.Drawing2D.Matrix();
            // One PencilBox is reused as a template for colour and width, and each new stroke gets
            // its own Clone of it.
            PencilBox pencilBox = new PencilBox();

            
            // First the comments
            foreach(Comment comment in m_page.Comments)
            {
                Gdi.Drawing2D.Matrix matrix = new Gdi.Drawing2D.Matrix();
                // Rotates by Orientation about the comment's top-left corner; the bounding box of
                // the rotated rectangle is what gets merged.
                matrix.RotateAt(comment.Orientation, comment.Bounds.Location);
                Gdi.RectangleF tmpBounds = RectangleEx.Transform(comment.Bounds, matrix);
                // Union with Empty would pull in the origin: Empty joined with (10,10,5,5) gives
                // (0,0,15,15). So the first rectangle is taken as it is.
                if(bounds.IsEmpty)
                {
                    bounds = tmpBounds;
                }
                else
                {
                    bounds = Gdi.RectangleF.Union(bounds, tmpBounds);
                }
            }
            
            //foreach type of areas
            foreach(Area area in m_page.Areas)
            {
                bool bSaveUpDatedBounds = false;
                Gdi.Drawing2D.Matrix areaMatrix = new Gdi.Drawing2D.Matrix();
                // If the filter rejects the area, its strokes are stripped. Otherwise the matrix
                // shifts area-relative points to page coordinates; for example, an area at
                // (100,50) moves point (2,3) to (102,53).
                if(! Settings.IsIncluded(area.GetEnumType()))
                {
                    bSaveUpDatedBounds = true;
                }
                else
                {
                    areaMatrix.Translate(area.Bounds.X, (Single)area.Bounds.Y, MatrixOrder.Append);
                }

                // for each layer
                foreach(Layer layer in area.Layers)
                {
                    // for each stroke
                    for(int index = layer.FirstStrokeIndex; index < layer.StrokesCount+layer.FirstStrokeIndex; ++index)
                    {
                        // Each layer covers a run of the page's flat stroke list; FirstStrokeIndex
                        // 5 with StrokesCount 3 visits indices 5, 6 and 7.
                        Stroke stroke = (Stroke)m_page.Strokes[index];
                        if(bSaveUpDatedBounds)
                        {
                            // A null Features marks a filtered-out stroke, and
                            // GraphicsStrokeReader skips such strokes.
                            stroke.Features = null;
                        }
                        else
                        {
                            StrokeGraphicsFeatures features = (StrokeGraphicsFeatures)stroke.Features;
                            // Features are built only when absent, so the area transform is
                            // applied once. Cached features keep their earlier path and pen across
                            // later Updates.
                            if (null == features)
                            {
                                pencilBox.NormalPenColor = stroke.Color;
                                pencilBox.NormalPenWidth = stroke.Width * 1f;
                                features = new StrokeGraphicsFeatures(stroke, pencilBox.Clone());
                                // transform graphics path in area relative coords to page absolute coords
                                features.GraphicsPath.Transform(areaMatrix);

                                System.Drawing.PointF[] pathPoint = features.GraphicsPath.PathPoints;
                                // A single-point path gets a second point 0.1 right and 0.1 below
                                // it, so the path has a segment to draw and measure.
                                if(pathPoint.Length == 1)
                                {
                                    features.GraphicsPath.AddLines(new Gdi.PointF[] { 
                                            new Gdi.PointF(features.GraphicsPath.PathPoints[0].X + 0.1f, 
                                                       features.GraphicsPath.PathPoints[0].Y + 0.1f) 
                                        });
                                }
                            }
                            // The bounds include the pen width. They are measured with the
                            // identity matrix because the path is already in page coordinates.
                            Gdi.RectangleF tmpBounds = features.GraphicsPath.GetBounds(identity, features.PencilBox.NormalPen );

                            if(bounds.IsEmpty)
                            {
                                bounds = tmpBounds;
                            }
                            else
                            {
                                bounds = Gdi.RectangleF.Union(bounds, tmpBounds);
                            }
                            // The features are stored on the stroke so the next Update reuses them
                            // instead of rebuilding them.
                            stroke.Features = features;
                            ++m_nbGraphicsStrokes;
                        }
                    }
                }
            }
            return bounds;
        }
        #endregion
    }
}
