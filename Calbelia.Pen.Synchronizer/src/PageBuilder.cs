/*
 * Turns one page read from pen storage into a Page business object for a given pen. GetPage copies
 * the page identity, bounds, activity, language and custom attributes, then builds one Area per
 * typed page area, with or without its strokes. AddStrokesFromArea later fills the strokes into
 * one area of a page that is already built. TreatStroke appends strokes to page.Strokes. Each area
 * records, as a Layer, the stroke count before it and how many strokes TreatStroke accepted.
 */
using System;
using System.Diagnostics;
using System.Drawing;

using AnotoStorage;

using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.Search.Business;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData;
using Calbelia.Pen.Search;

namespace Calbelia.Pen.Synchronizer
{
	public partial class PageBuilder
	{
		static protected LogTrace t = new LogTrace(TraceLevel.Warning);
		protected AnotoStorage.IStackPage m_lplsPage;

		protected string m_penId;
		/// <summary>
		/// True unless the page service is anoto::unknown. When it is false, drawing areas take
		/// their bounds and offsets from their strokes rather than from the declared area bounds.
		/// </summary>
		protected bool m_PADProvided;

		public PageBuilder(AnotoStorage.IStackPage page, string penId)
		{
			m_lplsPage = page;
			m_penId = penId;
            m_PADProvided = m_lplsPage.service != "anoto::unknown";
		}

		public Page GetPage()
		{
			return GetPage(true);
		}
		/// <summary>
		/// Any failure while building is logged with the page address and returns null instead of a
		/// partial page.
		/// </summary>
		public Page GetPage(bool includeStrokes)
		{
			try
			{
				Page page = new Page();
				page.IoLocalGUID = Calbelia.Pen.Configuration.IOLocalGUID;
				page.HistoryInformation.LastDownloaded = DateTime.Now;
				page.PadFileProvided = m_PADProvided;
				page.Address = m_lplsPage.pageAddress;
				page.CopyNumber = m_lplsPage.copyNumber;
				page.Bounds = Rectangle.FromLTRB(
					m_lplsPage.bounds.left, m_lplsPage.bounds.top,
					m_lplsPage.bounds.right, m_lplsPage.bounds.bottom);
				page.PenId = m_penId;
				page.EditableDocumentInformation.Activity =
					(ActivityType)Page.Activities[m_lplsPage.service];

                // The recognition default is only a fallback; a language custom attribute copied
                // below overrides it.
                page.EditableDocumentInformation.IsoLanguage = Calbelia.Pen.HandwritingRecognition.Configuration.IsoLanguage;

				foreach (string attribute in m_lplsPage.attributeList)
				{
					page.CustomAttributes.Add(attribute, m_lplsPage.getAttribute(attribute));
				}
				if (page.CustomAttributes.ContainsKey("language"))
				{
					page.EditableDocumentInformation.IsoLanguage =
						page.CustomAttributes["language"].ToString();
				}

				foreach (IPageArea lplsArea in m_lplsPage.pageAreas)
				{
					TreatArea(lplsArea, includeStrokes, ref page);
				}

                // The page-wide layer covers all strokes from index 0. It is added only when
                // strokes were requested and at least one was kept, so GetPage(false) returns a
                // page with no page layer.
                if (includeStrokes && page.Strokes.Count > 0)
                {
                    page.Layers.Add(new Layer(0, 0, page.Strokes.Count));
                }

				return page;
			}
			catch (Exception e)
			{
				t.Error("Failed to build page " + m_lplsPage.pageAddress + " : " + e.Message);
			}
			return null;
		}


		public AnotoStorage.IStackPage LplsPage
		{
			get { return m_lplsPage; }
		}

		public bool AddStrokesFromArea(String name, ref Page page)
		{
			try
			{
				AnotoStorage.IPageArea lplsArea = m_lplsPage.getPageArea(name);
				Calbelia.Pen.HandwrittenData.Business.Area area = page.GetArea(name);

                // Returns false with no changes when the storage area has no strokes or the page
                // has no area of that name. Exceptions are logged and also return false.
                if (!lplsArea.hasPenStrokes || area == null)
                    return false;

                int beginCount = page.Strokes.Count;
                int newCount = 0;
                float x = 0;
                float y = 0;
                // Same offset rule as TreatArea: for stroke bounds with left 120 and top 40, the
                // offsets are -120 and -40.
                if (!m_PADProvided && lplsArea.type == "drawing")
                {
                    x = -lplsArea.penStrokes.bounds.left;
                    y = -lplsArea.penStrokes.bounds.top;
                }

				foreach (AnotoStorage.IPenStroke lplsStroke in lplsArea.penStrokes)
				{
					if (TreatStroke(lplsStroke, x, y, ref page))
						newCount++;
				}

                // With 10 strokes already on the page and 4 accepted here, the layer records 10
                // and 4.
                area.Layers.Add(new Layer(0, beginCount, newCount));

                // A page built without strokes has no page layer yet, so the first area filled
                // here creates one over all current strokes.
                if (page.Layers.Count == 0)
                {
                    page.Layers.Add(new Layer(0, 0, page.Strokes.Count));
                }
			}
			catch (Exception e)
			{
				t.Error("Failed to add strokes to page " + page.Address + " from area '" + name + "' : " + e.Message);
				return false;
			}
			return true;
		}

		protected void TreatArea(IPageArea lplsArea, bool includeStrokes, ref Page page)
		{
			try
			{
				// Areas with an empty type are skipped and never appear in page.Areas.
				if (lplsArea.type == String.Empty)
					return;

				Rectangle bounds;
				float x = 0;
				float y = 0;
				if (!m_PADProvided && lplsArea.type == "drawing")
				{
					bounds = Rectangle.FromLTRB(
						lplsArea.penStrokes.bounds.left, lplsArea.penStrokes.bounds.top,
						lplsArea.penStrokes.bounds.right, lplsArea.penStrokes.bounds.bottom);
					x = -bounds.Left;
					y = -bounds.Top;
				}
				else
				{
					bounds = Rectangle.FromLTRB(
						lplsArea.bounds.left, lplsArea.bounds.top,
						lplsArea.bounds.right, lplsArea.bounds.bottom);
					x = 0;
					y = 0;
				}

				Calbelia.Pen.HandwrittenData.Business.Area area = new Calbelia.Pen.HandwrittenData.Business.Area(lplsArea.name, lplsArea.type, bounds);
				page.Areas.Add(area);

				foreach(string attribute in lplsArea.attributeList)
				{
					area.CustomAttributes.Add(attribute, lplsArea.getAttribute(attribute));
				}

				// The area and its attributes are kept even when strokes are skipped, so
				// AddStrokesFromArea can find it by name later.
				if (!lplsArea.hasPenStrokes || !includeStrokes)
					return;


				int beginCount = page.Strokes.Count;
				int newCount = 0;


				foreach(AnotoStorage.IPenStroke lplsStroke in lplsArea.penStrokes)
				{
                    if (TreatStroke(lplsStroke, x, y, ref page))
                        newCount++;
				}

                area.Layers.Add(new Layer(0, beginCount, newCount));
			}
			catch (Exception e)
			{
				// A failure ends only this area, and GetPage goes on with the next one. An area
				// already added to the page stays there.
				t.Error(e.Message);
			}
		}
	}
}
