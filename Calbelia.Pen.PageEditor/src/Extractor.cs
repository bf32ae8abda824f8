/*
 * Builds filtered copies of a DrawingManager's page by working on a clone and leaving the original
 * page as it was. ExtractDrawingManager calls ExtractGraphicsPage, which calls ExtractPage, which
 * runs FilterStrokes and then ReorganizeLayers. FilterStrokes tags each kept stroke with its area
 * index and layer download id, clears every layer and drops the other strokes. ReorganizeLayers
 * then rebuilds area and page layers from those tags. Each public step logs a failure and returns
 * null instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Drawing;

using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;
using Require = Calbelia.Diagnostics.DesignByContract.Check.Require;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Builds filtered copies of the page, graphics page or drawing manager of a DrawingManager.
	/// </summary>
	public class Extractor
	{
		#region Enumerate

        /// <summary>
        /// Chooses which strokes an extraction keeps; DrawingManager.DeleteStrokes passes the
        /// complement of the group it deletes.
        /// </summary>
        public enum StrokesFilterType
        {
            /// <summary>
            /// Keeps no stroke and drops every comment.
            /// </summary>
            NoStroke = 0,
            /// <summary>
            /// Falls to the default case in FilterStrokes, so every stroke in an included area is
            /// kept.
            /// </summary>
            AllStrokes = 1,
            SelectedStrokes = 2,
            NotSelectedStrokes = 3,
            /// <summary>
            /// The two synchro filters act on strokes only; comments are all kept.
            /// </summary>
            StrokesFromLastSynchro = 4,
            StrokesNotFromLastSynchro = 5
        }

		#endregion enumerate

		#region protected attributes
		/// <summary>
		/// Contains informations about the original drawing
		/// </summary>
		protected DrawingManager m_originalDrawingManager;
		/// <summary>
		/// Contains informations about the original GraphicsPage
		/// </summary>
		protected GraphicsPage m_originalGraphicsPage;
		#endregion

		#region Constructors
		/// <summary>
		/// The constructor
		/// </summary>
		/// <param name="drawingManager"></param>
        public Extractor(DrawingManager drawingManager)
		{
			Require.IsTrue(drawingManager != null, "Failed to build a PageExtractor with a null DrawingManager");
			this.m_originalDrawingManager = drawingManager;
			// The graphics page is captured once here, while the selection is read from the
			// manager on each use.
			this.m_originalGraphicsPage = this.m_originalDrawingManager.GraphicsPage;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Build a new Page according the the settings
		/// </summary>
		/// <param name="areaFilter"></param>
		/// <param name="strokesFilter"></param>
		/// <returns></returns>
		public Page ExtractPage(int areaFilter, StrokesFilterType strokesFilter)
		{
			try
			{
				Page newPage = RebuildPageFromGraphics( areaFilter, strokesFilter);
				return newPage;
			}
			catch
			{
			    // Any exception from filtering or layer rebuilding ends up here as a null page.
			    t.Error("Failed to extract the page");
				return null;
			}
		}

		/// <summary>
		/// Build a new GraphicsPage according the the settings
		/// </summary>
		/// <param name="areaFilter"></param>
		/// <param name="strokesFilter"></param>
		/// <returns></returns>
		public GraphicsPage ExtractGraphicsPage(int areaFilter, StrokesFilterType strokesFilter)
		{
			try
			{
				Page newPage = ExtractPage(areaFilter, strokesFilter);
				// The new graphics page is given the original's settings, so its area inclusion
				// matches the source.
				GraphicsPage newGraphicsPage = new GraphicsPage(newPage, this.m_originalGraphicsPage.Settings);
				return newGraphicsPage;
			}
			catch
			{
			    t.Error("Failed to extract the graphics");
				return null;
			}
		}

		/// <summary>
		/// Build a new DrawingManager according the the settings
		/// </summary>
		/// <param name="areaFilter"></param>
		/// <param name="strokesFilter"></param>
		/// <returns></returns>
		public DrawingManager ExtractDrawingManager(int areaFilter, StrokesFilterType strokesFilter)
		{
			try
			{
				GraphicsPage newGraphicsPage = ExtractGraphicsPage(areaFilter, strokesFilter);

				Image newBackgroundimage = null;
				if (this.m_originalDrawingManager.BackgroundImage != null)
				{
					// The bitmap is cloned, so the extracted manager does not share the original's
					// image object.
					newBackgroundimage = (Image) this.m_originalDrawingManager.BackgroundImage.Clone();
				}
				
				// The DrawingManager constructor clones the drawing context through its
				// DrawingContext setter.
				DrawingManager newDrawingManager = new DrawingManager(newGraphicsPage, this.m_originalDrawingManager.DrawingContext, newBackgroundimage);
				newDrawingManager.BackgroundBrush = (Brush) this.m_originalDrawingManager.BackgroundBrush.Clone();
				return newDrawingManager;
			}
			catch
			{
			    t.Error("Failed to extract the drawingManager");
				return null;
			}
		}
		#endregion

		#region protected methods
		/// <summary>
		/// Filter the strokes of the original page and rebuild its layers.
		/// </summary>
		/// <param name="areaFilter"></param>
		/// <param name="strokesFilter"></param>
		/// <returns></returns>
		protected Page RebuildPageFromGraphics(int areaFilter, StrokesFilterType strokesFilter)
		{
			// Order matters: ReorganizeLayers reads the StrokeExtractorFeatures that FilterStrokes
			// puts on every kept stroke.
			Page newPage = FilterStrokes(areaFilter, strokesFilter);
			newPage = ReorganizeLayers(newPage);
			return newPage;
		}

		/// <summary>
		/// Apply to a clone of the original page the extraction parameters
		/// </summary>
		/// <param name="areasFilter"></param>
		/// <param name="strokesFilter"></param>
		/// <returns></returns>
		protected Page FilterStrokes(int areasFilter, StrokesFilterType strokesFilter)
		{
			// Clone the original page
			Page filteredPage = this.m_originalGraphicsPage.Page.Clone();

			// Filter strokes
			for (int i = 0; i < filteredPage.Areas.Count; i++)
			{
				Area filteredArea = (Area) filteredPage.Areas[i];
				bool eraseStroke = false;
				// An area passes only if all bits of its type are set in the mask, so AllAreas
				// keeps every area.
				if ((areasFilter & (int)filteredArea.GetEnumType()) != (int)filteredArea.GetEnumType())
				{
					eraseStroke = true;
				}
				foreach (Layer filteredLayer in filteredArea.Layers)
				{
					// A layer addresses its strokes as the contiguous range FirstStrokeIndex to
					// FirstStrokeIndex + StrokesCount - 1 in page.Strokes.
					for (int iStroke = filteredLayer.FirstStrokeIndex; iStroke < filteredLayer.StrokesCount + filteredLayer.FirstStrokeIndex; iStroke++)
					{
						Stroke stroke = (Stroke) filteredPage.Strokes[iStroke];
						StrokeGraphicsFeatures strokeGraphicsFeatures = stroke.Features as StrokeGraphicsFeatures;
						bool eraseStrokeFilter = false;
						// A stroke without StrokeGraphicsFeatures skips the switch and is kept
						// unless its area is excluded.
						if (strokeGraphicsFeatures != null)
						{
							switch (strokesFilter)
							{
								case StrokesFilterType.NotSelectedStrokes:
									eraseStrokeFilter = this.m_originalDrawingManager.Selection.Contains(stroke);
									break;
								case StrokesFilterType.SelectedStrokes:
									eraseStrokeFilter = !this.m_originalDrawingManager.Selection.Contains(stroke);
									break;
								case StrokesFilterType.StrokesFromLastSynchro:
									eraseStrokeFilter = !filteredPage.IsFromLastSynchro(stroke);
									break;
								case StrokesFilterType.StrokesNotFromLastSynchro:
									eraseStrokeFilter = filteredPage.IsFromLastSynchro(stroke);
									break;
								case StrokesFilterType.NoStroke:
									eraseStrokeFilter = true;
									break;
								default:
									break;
							}	
						}
						
						if (eraseStroke || eraseStrokeFilter)
						{
							stroke.Features = null;
						}
						else
						{	
							//if keep
							StrokeExtractorFeatures strokeExtractorFeatures = new StrokeExtractorFeatures(i,filteredLayer.DownloadId, strokeGraphicsFeatures);
							stroke.Features = strokeExtractorFeatures;
						}
					}
				}
				// Layers are emptied now and rebuilt by ReorganizeLayers from the stroke tags.
				filteredArea.Layers.Clear();
			}
			filteredPage.Layers.Clear();

			//Filter comments
			for (int indexComment = filteredPage.Comments.Count-1; indexComment >= 0 ; indexComment--)
			{
				// The loop runs backwards so RemoveAt does not shift comments that are still to be
				// visited; areasFilter never removes comments.
				Comment comment = (Comment)filteredPage.Comments[indexComment];
				switch (strokesFilter)
				{
					case StrokesFilterType.NotSelectedStrokes:
						if (this.m_originalDrawingManager.Selection.Contains(comment))
						{
							filteredPage.Comments.RemoveAt(indexComment);
						}
						break;
					case StrokesFilterType.SelectedStrokes:
						if (!this.m_originalDrawingManager.Selection.Contains(comment))
						{
							filteredPage.Comments.RemoveAt(indexComment);
						}
						break;
					case StrokesFilterType.NoStroke:
						filteredPage.Comments.RemoveAt(indexComment);
						break;
				}
			}

			// Remove null strokes
			for (int indexStroke = filteredPage.Strokes.Count-1; indexStroke >= 0 ; indexStroke--)
			{
				// Strokes marked with null Features are removed back to front; the resulting index
				// gaps are closed by the renumbering in ReorganizeLayers.
				if (((Stroke)filteredPage.Strokes[indexStroke]).Features == null)
				{
					filteredPage.Strokes.RemoveAt(indexStroke);
				}
			}
			return filteredPage;

		}

		/// <summary>
		/// Rebuild the structure of Areas/Layers in page, and download infos in Features
		/// after we modified Strokes and Comments
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		protected Page ReorganizeLayers(Page page)
		{
			Layer newLayer;
			int previousAreaIndex = -1;
			int previousDownloadId = -1;
            int strokesCount = 0;
			int lastLayerIndex = 0;
			int lastLayerCount = 0;
			int localStrokesCount = 0;
			// Groups consecutive strokes into runs. Example: strokes A/d1, A/d1, B/d1, B/d2 give
			// area layers (d1,0,2) on A, then (d1,2,1) and (d2,3,1) on B, and page layers (d1,0,3)
			// and (d2,3,1).
			for (int i = 0; i < page.Strokes.Count; i++)
			{
				Stroke stroke = (Stroke) page.Strokes[i];
				// Area indices stay valid because FilterStrokes clears areas' layers but never
				// removes areas.
				int areaIndex = ((StrokeExtractorFeatures)stroke.Features).AreaIndex;
				int downloadId = ((StrokeExtractorFeatures)stroke.Features).DownloadId;
				// The first stroke seeds the current run, so no layer is emitted before it.
				if (i == 0)
				{
					previousDownloadId = downloadId;
					previousAreaIndex = areaIndex;
				}
				// StrokeIDs are renumbered to match the compacted list.
				stroke.StrokeID = i;
				// The original graphics features are restored in place of the extractor tag.
				stroke.Features = ((StrokeExtractorFeatures)stroke.Features).GraphicsFeatures;
                // A change of either area or download id closes the current area layer.
                if (areaIndex != previousAreaIndex || downloadId != previousDownloadId)
                {
                    //create a new layer
                    newLayer = new Layer(previousDownloadId, strokesCount, localStrokesCount);
                    ((Area)page.Areas[previousAreaIndex]).Layers.Add(newLayer);

                    //begin a new Area
                    strokesCount = i;
                    localStrokesCount = 1;
                    // A page layer spans all areas and closes only when the download id changes.
                    if(downloadId != previousDownloadId)
                    {
                        //begin a new Layer
                        newLayer = new Layer(previousDownloadId,lastLayerIndex,lastLayerCount);
                        page.Layers.Add(newLayer);
                        lastLayerIndex = i;
                        lastLayerCount=1;
                    }
                    else
                    {
                        // The area changed but the download id did not, so the page-level run
                        // keeps growing.
                        lastLayerCount++;
                    }
                    previousAreaIndex = areaIndex;
                    previousDownloadId = downloadId;
                }
                else
                {
                    localStrokesCount++;
                    lastLayerCount ++;
                }
			}
			try
			{
				// Flushes the last open runs; with no strokes, previousAreaIndex is still -1 here,
				// and any exception is swallowed, leaving the page without layers.
				newLayer = new Layer(previousDownloadId, strokesCount, localStrokesCount);
				((Area)page.Areas[previousAreaIndex]).Layers.Add(newLayer);
				newLayer = new Layer(previousDownloadId,lastLayerIndex,lastLayerCount);
				page.Layers.Add(newLayer);
			}
			catch{}
			return page;
		}
		#endregion protected methods

        #region Member Data

		/// <summary>
		/// Defines the logging object to be utilized
		/// </summary>
		protected static LogTrace t = new LogTrace(TraceLevel.Error);

        #endregion

	}
}
