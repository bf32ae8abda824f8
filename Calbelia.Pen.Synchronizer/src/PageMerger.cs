/*
 * Merges a downloaded page into the stored page held in m_page. AddStrokesFromPage appends the
 * downloaded layers and strokes, and RebuildFromPage replaces the stored content outright. Before
 * appending, HarmonizeAreas and Transform align both pages on the union of their first areas'
 * bounds, unless either page came with a pad file. PageNotification calls UpdatePageData after
 * either merge; it refreshes state flags from the downloaded page and runs recognition on areas
 * touched by the newest layer. Both merge methods require the two pages to have equal addresses.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwritingRecognition;
using RecognitionType = Calbelia.Pen.HandwritingRecognition.Controller.RecognitionType;

namespace Calbelia.Pen.Synchronizer
{
	public class PageMerger
	{
		/// <summary>
		/// Target of every merge; each method mutates it in place, and the Page property can
		/// replace it.
		/// </summary>
		protected Page m_page;
		
		public PageMerger(Page page)
		{ 
			m_page = page;
		}
		
		/// <summary>
		/// Appends the downloaded page after existing content. Example: stored page has 10 strokes
		/// and last layer DownloadId 2, so last is 3; a downloaded area layer (DownloadId 0,
		/// FirstStrokeIndex 0, 4 strokes) becomes Layer(3, 10, 4), and the strokes get IDs 10 to
		/// 13.
		/// </summary>
		public void AddStrokesFromPage(Page page)
		{
			Check.Require.IsTrue(page.Address == m_page.Address, "failed to merge page " + page.Address 
				+ " with page " + m_page.Address);

			// Offset that keeps new download ids after existing ones; 0 when the stored page has
			// no layers yet.
			int last = 0;
			if (m_page.Layers.Count != 0)
			{
				last = m_page.LastLayer.DownloadId + 1;
			}
			
			HarmonizeAreas(page);

			foreach (Area area in m_page.Areas)
			{
				Area iniArea = page.GetArea(area.Name);
				// Every stored area must have a same-named area in the downloaded page, otherwise
				// the contract check fails before anything is added.
				Check.Require.IsTrue( iniArea != null, " area '" + area.Name + "' doesn't exist in the downloaded page " + page.Address);
				
				foreach (Layer layer in iniArea.Layers)
				{
					Layer newLayer = new Layer(last + layer.DownloadId, m_page.Strokes.Count + layer.FirstStrokeIndex, layer.StrokesCount);
					area.Layers.Add(newLayer);
				}
			}

			// Page-level layers are numbered consecutively from last, and each is given the
			// downloaded page's full stroke count.
			foreach (Layer layer in page.Layers)
			{
				m_page.Layers.Add(new Layer(last++, m_page.Strokes.Count + layer.FirstStrokeIndex, page.Strokes.Count));
			}
			
			// Must run after the layers are built, since their stroke indices use the stored count
			// from before the append.
			int count = m_page.Strokes.Count;
			foreach (Stroke stroke in page.Strokes)
			{
				stroke.StrokeID = count++;
			}
			m_page.Strokes.AddRange(page.Strokes);
		}
		
		/// <summary>
		/// Replaces areas, layers, strokes, custom attributes and bounds with the downloaded
		/// page's, discarding stored content.
		/// </summary>
		public void RebuildFromPage(Page page)
		{
			Check.Require.IsTrue(page.Address == m_page.Address, "failed to merge page " + page.Address 
				+ " with page " + m_page.Address);
				
			m_page.Areas.Clear();
			m_page.Areas.AddRange(page.Areas);
			
			m_page.Layers.Clear();
			m_page.Layers.AddRange(page.Layers);
			
			m_page.Strokes.Clear();
			m_page.Strokes.AddRange(page.Strokes);
			
			m_page.CustomAttributes.Clear();
			foreach(object key in page.CustomAttributes.Keys)
			{
				m_page.CustomAttributes.Add(key, page.CustomAttributes[key]);
			}
			
			m_page.Bounds = page.Bounds;
		}		

		/// <summary>
		/// Flags are read from the downloaded page's areas and only count an area that has layers.
		/// Returns whether recognition produced isolated-character results.
		/// </summary>
		public bool UpdatePageData(Page page)
		{
			// update states
			m_page.HistoryInformation.LastDownloaded = System.DateTime.Now;
			m_page.PadFileProvided = page.PadFileProvided;
			// Cleared first so that IsDone ends true only if some magic box area in this download
			// has layers; Reminder, by contrast, is never cleared here.
			m_page.EditableDocumentInformation.IsDone = false;
			foreach (Area area in page.Areas)
			{
				if ((area.Name == "reminder") && (area.Layers.Count != 0))
				{
					m_page.EditableDocumentInformation.Reminder = true;
				}
				if ((area.Type == "service") && (area.Layers.Count != 0))
				{
					m_page.EditableDocumentInformation.Activity = page.EditableDocumentInformation.Activity;
				}
				if ((area.Type == "magicbox") && (area.Layers.Count != 0))
				{
					m_page.EditableDocumentInformation.IsDone = true;
				}
			}
			
			// ICR
			return ProcessICR();
		}		
		
		/// <summary>
		/// Harmonize areas because scanned pad and the downloaded page can have different
		/// header for magic boxes.
		/// BugId: 4654, since the change in the pad header height: Root of all synchronization problems.
		/// </summary>
		/// <param name="page"></param>
		protected void HarmonizeAreas(Page page)
		{
			// Pages with a pad file keep their own geometry and are not shifted.
			if (page.PadFileProvided || m_page.PadFileProvided)
			{
				return;	
			}
			// The first area is treated as the paper area; both pages are moved onto the union of
			// their paper bounds.
			Rectangle newBound = System.Drawing.Rectangle.Union( ((Area)m_page.Areas[0]).Bounds, ((Area)page.Areas[0]).Bounds);
			Transform(page, newBound);
			Transform(m_page, newBound);
		}
		
		protected void Transform(Page page, Rectangle bounds)
		{
			Area paperArea = (Area)page.Areas[0];
			Matrix matrix=new Matrix();
			// Example: paper area at (10,20) and union at (5,15) give a (5,5) translation applied
			// to every stroke.
			matrix.Translate(paperArea.Bounds.Left-bounds.Left,paperArea.Bounds.Top-bounds.Top);
			foreach(Stroke stroke in page.Strokes)
			{
				stroke.Transform(matrix);
			}
			paperArea.Bounds = bounds;
		}		
		
		/// <summary>
		/// Collects the recognition kinds needed from areas that hold a layer with the newest
		/// download id, then runs the recognizer once for the whole page. Any exception is logged
		/// and yields false.
		/// </summary>
		protected bool ProcessICR()
		{
			try
			{
				if (m_page.Layers.Count == 0)
				{
					return false;
				}
				int currentLayerDownloadedId = m_page.LastLayer.DownloadId;
				
				RecognitionType recoNeeded = RecognitionType.None;
				
				foreach (Area area in m_page.Areas)
				{
					Layer layer = area.GetLayer(currentLayerDownloadedId);
					if (layer == null) // not in the last downloaded layer
					{
						continue;
					}
					
					Area.AreaType areaType = area.GetEnumType();

					switch(areaType)
					{
						case Area.AreaType.Service:
							recoNeeded |= RecognitionType.IsolatedCharacters;							
							break;
						case Area.AreaType.CheckBox:
							string key = area.Name;
							if (key == null)
							{
								break;
							}
							// The name is then matched against four checkbox names that need
							// character recognition.
							key = string.IsInterned(key);
							if (key == "startam" || 
								key == "startpm" || 
								key == "endam" ||
								key == "endpm") 
							{
								recoNeeded |= RecognitionType.IsolatedCharacters;
							}
							break;
						// areas for which we need only word items results
						case Area.AreaType.MagicBox:
							recoNeeded |= RecognitionType.CursiveHandwriting;							
							// Marks the magic box so it is flagged for recognition on the page
							// itself.
							area.CustomAttributes["calbelia_recognition_needed"] = bool.TrueString;
							break;
					}
				}
				
				// Runs even when no kind was collected; only an isolated-character request feeds
				// results back into the document information and returns true.
				Controller.Process(m_page, recoNeeded);
				if ((recoNeeded & RecognitionType.IsolatedCharacters) == RecognitionType.IsolatedCharacters)
				{
					m_page.EditableDocumentInformation.UpdateWithICRResults(m_page);
					return true;
				}
			}	
			catch(Exception ex)
			{
				t.Error("Failed to process ICR : " + ex.Message);
			}
			return false;
		}
		
		public Page Page
		{
			get
			{
				return m_page;	
			}
			set
			{
				m_page = value;	
			}
		}		

		protected static LogTrace t = new LogTrace(System.Diagnostics.TraceLevel.Warning);
	}
}
