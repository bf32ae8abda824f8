/*
 * Walks the strokes of the drawing manager's page one at a time. Each ReadStroke call returns the
 * next stroke that has Features and passes the filter chosen at construction. The cursor
 * m_currentId persists between calls, so a reader makes a single pass. For StrokesFromLastSynchro
 * the cursor starts at the first stroke of the page's last layer. The selection filters query the
 * drawing manager's Selection.
 */
using System;
using System.Diagnostics;

using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;


namespace Calbelia.Pen.PageEditor
{
    /// <summary>
    /// Reads the strokes of a page matching a filter.
    /// </summary>
    public class GraphicsStrokeReader
    {
        #region Variables
        protected static LogTrace t = new LogTrace(TraceLevel.Warning);

        protected int                   m_currentId     = 0;
        protected DrawingManager        m_drawingManager = null;
        protected Page                  m_page = null;
        protected Extractor.StrokesFilterType   m_filter = Extractor.StrokesFilterType.AllStrokes;             
        #endregion
        
        #region Public
        public GraphicsStrokeReader(DrawingManager drawingManager, 
                                    Extractor.StrokesFilterType    filter)
        {
            Check.Require.IsTrue((null != drawingManager), "Failed to build a GraphicsStrokeReader with a null drawingManager");
            
            m_drawingManager = drawingManager;
            m_filter = filter;
            // The page is captured once, but the stroke Count is checked on every call, so strokes
            // appended later are still reached.
            m_page = drawingManager.GraphicsPage.Page;
            // Only a portion of the document should be drawn
            if(  (filter == Extractor.StrokesFilterType.StrokesFromLastSynchro) &&  (0 < m_page.Layers.Count))
            {
                int lastLayerIndex = m_page.Layers.Count - 1;
                // For example, if the last layer's FirstStrokeIndex is 12, reading starts at
                // stroke 12. A page with no layers starts at 0.
                m_currentId = ((Layer)m_page.Layers[lastLayerIndex]).FirstStrokeIndex;  
            }
            else
            {
                m_currentId = 0;
            }
        }

        public bool ReadStroke(out Stroke stroke)
        {
            // On a false return, stroke may still hold the last stroke examined, so callers must
            // rely on the return value.
            stroke = null;
            bool searching = true;
            while(searching)
            {
                // make sure we haven't reached the end of the stroke list
                if (m_currentId >= m_page.Strokes.Count)
                {
                    return false;
                }
                try 
                { 
                    // An element that is not a Stroke yields null here, and the Features access
                    // then throws; the catch logs it and the cursor moves past it.
                    stroke = m_page.Strokes[m_currentId] as Stroke;

                    // We can have Stroke without features in a page (deactivated page)
                    if(null == stroke.Features)
                    {
                        // The cursor is incremented here because continue skips the increment at
                        // the end of the loop.
                        ++m_currentId;
                        continue;
                    }
            
                    switch(m_filter)
                    {
                        case Extractor.StrokesFilterType.NotSelectedStrokes:
                            // Select strokes which are not in selection
                            if( ! m_drawingManager.Selection.Contains(stroke) )
                            {
                                searching = false;
                            }
                            break;

                        case Extractor.StrokesFilterType.SelectedStrokes:
                            // Select strokes which are in selection
                            if( m_drawingManager.Selection.Contains(stroke))
                            {
                                searching = false;
                            }
                            break;

                        case Extractor.StrokesFilterType.AllStrokes:
                            searching = false;
                            break;

                        case Extractor.StrokesFilterType.StrokesFromLastSynchro:
                            // When the cursor started at 0, the strokes before the last layer are
                            // skipped one by one until this condition holds.
                            if(m_currentId >= m_page.LastLayer.FirstStrokeIndex)
                            {
                                searching = false;
                            }
                            break;
                        case Extractor.StrokesFilterType.StrokesNotFromLastSynchro:
                            // Strokes are stored in order, so reaching the last layer ends the
                            // read. With FirstStrokeIndex 12, strokes 0 to 11 are returned, and
                            // the read at 12 returns false.
                            if(m_currentId < m_page.LastLayer.FirstStrokeIndex)
                            {
                                searching = false;
                            }
                            else 
                            {
                                return false;
                            }
                            break;
						case Extractor.StrokesFilterType.NoStroke:
							return false;

                        // Any other filter value is treated like AllStrokes.
                        default:
                            searching = false;
                            break;
                    }
                }
                catch
                {
                    // searching is still true after a failure, so the loop goes on to the next
                    // stroke.
                    t.Error("Failed to access the stroke " + m_currentId);
                }
                // The cursor is also advanced after a match, so the next call starts just past the
                // returned stroke.
                ++m_currentId;
            }   
            return true;
        }
        #endregion 
    }
}
