/*
 * Round-trips documents through XmlDocumentSerializer and the factory's loader, and checks what
 * survives: strokes with their timing and colour, areas and layers, recognition results and
 * candidates, comments, document information and history. MakeDocument builds its pages with
 * MakePage using seeds 0, 10, 20 and so on, so each page's strokes and address differ. SaveAndLoad
 * writes one file in the test's folder in the requested version and compression, then reads it
 * back. Other tests write hand-made XML to check how mismatched or empty stroke lists load, or
 * exercise the parsing of recognized times and Clone.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using Xunit;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;

namespace Calbelia.Tests
{
    public class DocumentSerializerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "t016_" + Guid.NewGuid().ToString("N"));

        public DocumentSerializerTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private static Page MakePage(int seed)
        {
            Page page = new Page();
            page.Bounds = new Rectangle(0, 0, 700, 990);
            page.Address = "21.0.0." + seed;
            page.PenId = "pen-1";
            Area drawing = new Area("drawing", Area.AREA_TYPE_DRAWING, new Rectangle(0, 100, 700, 890));
            Area subject = new Area("subject", Area.AREA_TYPE_TEXT, new Rectangle(0, 0, 700, 100));
            page.Areas.Add(drawing);
            page.Areas.Add(subject);
            page.InsertStrokes(new ArrayList { MakeStroke(seed, Color.Blue.ToArgb(), 1), MakeStroke(seed + 1, Color.Blue.ToArgb(), 1) }, drawing, 0);
            page.InsertStrokes(new ArrayList { MakeStroke(seed + 2, Color.Blue.ToArgb(), 1) }, subject, 1);
            // Set on the page's history, while the round-trip test reads it back from the
            // document's history.
            page.HistoryInformation.LastDownloaded = new DateTime(2006, 5, 4, 3, 2, 1);
            subject.CustomAttributes[Area.CUSTOM_ATTRIBUTE_NAME_RECOGNITION_RESULT] = "Budget";
            subject.Segment = new RecognitionSegment();
            subject.Segment.LastStrokeIndex = 2;
            subject.Segment.Candidates.Add(new RecognitionCandidate("Budget", 0.75f));
            return page;
        }

        private static Stroke MakeStroke(int seed, int color, float width)
        {
            // Seed 0, for example, gives points (0.5, 2.25), (10, 20.5), (11, 21), forces 10, 20,
            // 30 and start values 1000 and 300.
            PointF[] points = { new PointF(seed + 0.5f, 2.25f), new PointF(seed + 10, 20.5f), new PointF(seed + 11, 21) };
            byte[] forces = { 10, (byte)(20 + seed), 30 };
            return new Stroke(0, points, forces, 1000 + seed, 300 + seed, 40, color, width);
        }

        private static Document MakeDocument(int pageCount)
        {
            Document doc = new Document();
            for (int i = 0; i < pageCount; i++)
            {
                // Seeds 0, 10, 20 and so on keep the pages' addresses and stroke positions
                // distinct.
                doc.AddPage(MakePage(10 * i));
            }
            // Only the first page gets a comment.
            doc.Pages[0].AddComments(new ArrayList { new Comment(0, "call back", new RectangleF(10, 20, 100, 30), "Arial", 12, 1, Color.Red.ToArgb(), 90) });
            doc.EditableDocumentInformation.Subject = "Budget";
            doc.EditableDocumentInformation.To = "ann@example.org";
            doc.EditableDocumentInformation.Activity = ActivityType.Note;
            doc.EditableDocumentInformation.IsoLanguage = "fr";
            doc.EditableDocumentInformation.Keywords.Add("finance");
            return doc;
        }

        private static void AssertSameStrokes(Page expected, Page actual)
        {
            // Counts are compared first, so indexing actual by i below cannot run out of range.
            Assert.Equal(expected.Strokes.Count, actual.Strokes.Count);
            for (int i = 0; i < expected.Strokes.Count; i++)
            {
                Stroke e = (Stroke)expected.Strokes[i];
                Stroke a = (Stroke)actual.Strokes[i];
                Assert.Equal(e.Points, a.Points);
                Assert.Equal(e.Forces, a.Forces);
                // Packs the four integer values into arrays so one assertion reports any
                // difference; width is a float and is compared on its own.
                Assert.Equal(new[] { e.StartS, e.StartMS, e.Duration, e.Color }, new[] { a.StartS, a.StartMS, a.Duration, a.Color });
                Assert.Equal(e.Width, a.Width);
            }
            Assert.Equal(expected.Layers.Count, actual.Layers.Count);
            foreach (Area area in expected.Areas)
            {
                // Areas are matched by name, so their order in the loaded page does not matter.
                Assert.Equal(area.Layers.Count, actual.GetArea(area.Name).Layers.Count);
                Assert.Equal(expected.GetAreaStrokes(area.Name).Length, actual.GetAreaStrokes(area.Name).Length);
            }
        }

        private Document SaveAndLoad(Document doc, string version, bool compressed)
        {
            // Every call uses the same file name, so each save overwrites the last.
            string path = Path.Combine(m_dir, "doc.pen");
            new XmlDocumentSerializer().Save(path, doc, version, compressed);
            // Loaded through the factory, not the XML serializer, so the loader must recognize the
            // written version.
            return DocumentSerializerFactory.Create().Load(path);
        }

        [Fact]
        public void TwoPageDocumentSavedAsCompressed20LoadsBackEqual()
        {
            Document doc = MakeDocument(2);
            // An extra green stroke of width 2.5 on the second page, which then holds four strokes
            // against the first page's three.
            doc.Pages[1].InsertStrokes(new ArrayList { MakeStroke(7, Color.Green.ToArgb(), 2.5f) }, doc.Pages[1].GetArea("drawing"), 2);

            Document loaded = SaveAndLoad(doc, XmlDocumentSerializer.FILE_VERSION_2_0, true);

            Assert.Equal("2.0", loaded.Version);
            Assert.Equal(2, loaded.Pages.Length);
            // Compression is reported per page.
            Assert.True(loaded.Pages[0].IsCompressed);
            for (int i = 0; i < 2; i++)
            {
                AssertSameStrokes(doc.Pages[i], loaded.Pages[i]);
                Assert.Equal(doc.Pages[i].Address, loaded.Pages[i].Address);
            }
            Area subject = loaded.Pages[1].GetArea("subject");
            Assert.Equal("Budget", subject.CustomAttributes[Area.CUSTOM_ATTRIBUTE_NAME_RECOGNITION_RESULT]);
            Assert.Equal(2, subject.Segment.LastStrokeIndex);
            Assert.Equal("Budget", ((RecognitionCandidate)subject.Segment.Candidates[0]).Text);
            Assert.Equal(0.75f, ((RecognitionCandidate)subject.Segment.Candidates[0]).Confidence);
            Comment comment = (Comment)loaded.Pages[0].Comments[0];
            Assert.Equal("call back", comment.Text);
            Assert.Equal(new RectangleF(10, 20, 100, 30), comment.Bounds);
            Assert.Equal(90f, comment.Orientation);
            Assert.Equal("Budget", loaded.EditableDocumentInformation.Subject);
            Assert.Equal("ann@example.org", loaded.EditableDocumentInformation.To);
            Assert.Equal(ActivityType.Note, loaded.EditableDocumentInformation.Activity);
            Assert.Equal("fr", loaded.EditableDocumentInformation.IsoLanguage);
            Assert.True(loaded.EditableDocumentInformation.Keywords.Contains("finance"));
            // Written on each page's history in MakePage, but expected on the loaded document's
            // history.
            Assert.Equal(new DateTime(2006, 5, 4, 3, 2, 1), loaded.HistoryInformation.LastDownloaded);
        }

        [Fact]
        public void OnePageDocumentSavedAs10LoadsBackEqual()
        {
            Document doc = MakeDocument(1);
            // A 1.0 file keeps the document information on its single page.
            doc.Pages[0].EditableDocumentInformation = doc.EditableDocumentInformation.Clone();

            Document loaded = SaveAndLoad(doc, XmlDocumentSerializer.FILE_VERSION_1_0, false);

            // The version string follows the constant passed to Save.
            Assert.Equal("1.0", loaded.Version);
            Assert.Single(loaded.Pages);
            AssertSameStrokes(doc.Pages[0], loaded.Pages[0]);
            Assert.Equal("Budget", loaded.EditableDocumentInformation.Subject);
            Assert.Equal(ActivityType.Note, loaded.EditableDocumentInformation.Activity);
        }

        [Fact]
        public void ShortInfoAndDownloadInfoLoadsReadSummaryWithoutStrokes()
        {
            string path = Path.Combine(m_dir, "doc.pen");
            // Uses the Save overload without a version or compression argument.
            new XmlDocumentSerializer().Save(path, MakeDocument(2));

            // ShortInfoOnly is expected to keep the page count and document information, and
            // DownloadInfoOnly the page addresses, both without strokes.
            Document shortInfo = DocumentSerializerFactory.Create().Load(path, Document.ModelType.ShortInfoOnly);
            Document downloadInfo = DocumentSerializerFactory.Create().Load(path, Document.ModelType.DownloadInfoOnly);

            Assert.Equal(2, shortInfo.Pages.Length);
            Assert.Equal("Budget", shortInfo.EditableDocumentInformation.Subject);
            Assert.Equal(ActivityType.Note, shortInfo.EditableDocumentInformation.Activity);
            Assert.Empty(shortInfo.Pages[0].Strokes);
            Assert.Equal(new[] { "21.0.0.0", "21.0.0.10" }, new[] { downloadInfo.Pages[0].Address, downloadInfo.Pages[1].Address });
            Assert.Empty(downloadInfo.Pages[1].Strokes);
        }

        [Fact]
        public void StrokeWithMismatchedCoordinatesIsDropped()
        {
            string path = Path.Combine(m_dir, "bad.pen");
            // The first stroke has two F and X values but one Y value; the second has one of each,
            // a start time and no width, colour or duration.
            File.WriteAllText(path, "<Doc version=\"2.0\"><Pages count=\"1\"><Page synchronizable=\"True\" padFileProvided=\"False\">"
                + "<Paper top=\"0\" left=\"0\" width=\"100\" height=\"100\"><AreasInfo><AreaInfo top=\"0\" left=\"0\" name=\"drawing\" width=\"100\" height=\"100\" type=\"drawing\" /></AreasInfo></Paper>"
                + "<Layers compressed=\"False\" length=\"0\"><Layer><Area name=\"drawing\"><Strokes>"
                + "<Stroke width=\"1\" color=\"-16776961\" start=\"5.25\" duration=\"3\"><F>1 2</F><X>1 2</X><Y>1</Y></Stroke>"
                + "<Stroke start=\"7.5\"><F>4</F><X>3</X><Y>4</Y></Stroke>"
                + "</Strokes></Area></Layer></Layers></Page></Pages></Doc>");

            Page page = DocumentSerializerFactory.Create().Load(path).Pages[0];

            Stroke stroke = (Stroke)Assert.Single(page.Strokes);
            // Start 7.5 splits into 7 seconds and 500 ms; the missing duration loads as 0 and the
            // missing colour as the value Color.Blue gives.
            Assert.Equal(new[] { 7, 500, 0, Color.Blue.ToArgb() }, new[] { stroke.StartS, stroke.StartMS, stroke.Duration, stroke.Color });
            Assert.Equal(new PointF(3, 4), stroke.Points[0]);
        }

        [Fact]
        public void AnAreaWithEmptyStrokesLeavesTheNextAreasStrokes()
        {
            string path = Path.Combine(m_dir, "empty.pen");
            // The drawing area has an empty Strokes element; the subject stroke at y 60 lies
            // inside the subject area, which spans y 50 to 100.
            File.WriteAllText(path, "<Doc version=\"2.0\"><Pages count=\"1\"><Page synchronizable=\"True\" padFileProvided=\"False\">"
                + "<Paper top=\"0\" left=\"0\" width=\"100\" height=\"100\"><AreasInfo><AreaInfo top=\"0\" left=\"0\" name=\"drawing\" width=\"100\" height=\"50\" type=\"drawing\" />"
                + "<AreaInfo top=\"50\" left=\"0\" name=\"subject\" width=\"100\" height=\"50\" type=\"text\" /></AreasInfo></Paper>"
                + "<Layers compressed=\"False\" length=\"0\"><Layer><Area name=\"drawing\"><Strokes /></Area>"
                + "<Area name=\"subject\"><Strokes><Stroke width=\"1\" color=\"-16776961\" start=\"7.5\" duration=\"3\"><F>4</F><X>3</X><Y>60</Y></Stroke></Strokes></Area>"
                + "</Layer></Layers></Page></Pages></Doc>");

            Page page = DocumentSerializerFactory.Create().Load(path).Pages[0];

            Assert.Single(page.Strokes);
            // One stroke in all, and it belongs to subject, so the empty list before it did not
            // claim it.
            Assert.Single(page.GetAreaStrokes("subject"));
        }

        [Fact]
        public void TwelveWrittenWithPmIsNoon()
        {
            Page page = new Page();
            page.Bounds = new Rectangle(0, 0, 700, 990);
            Area hour = new Area("starthour", Area.AREA_TYPE_TEXT, new Rectangle(0, 0, 100, 50));
            Area minute = new Area("startminute", Area.AREA_TYPE_TEXT, new Rectangle(100, 0, 100, 50));
            Area pm = new Area(Area.CHECKBOX_AREA_NAME_START_PM, Area.AREA_TYPE_CHECKBOX, new Rectangle(200, 0, 50, 50));
            page.Areas.Add(hour);
            page.Areas.Add(minute);
            page.Areas.Add(pm);
            hour.CustomAttributes[Area.CUSTOM_ATTRIBUTE_NAME_RECOGNITION_RESULT] = "12";
            minute.CustomAttributes[Area.CUSTOM_ATTRIBUTE_NAME_RECOGNITION_RESULT] = "30";
            // Ink in the PM checkbox area marks PM. With hour 12 the expected start stays 12:30,
            // not 0:30 or 24:30.
            page.InsertStrokes(new ArrayList { MakeStroke(200, Color.Blue.ToArgb(), 1) }, pm, 0);
            EditableDocumentInformation info = new EditableDocumentInformation();

            // Reads the hour and minute from the recognition results of the areas named above.
            info.UpdateWithICRResults(page);

            Assert.Equal(new TimeSpan(12, 30, 0), info.CalendarStartTime);
        }

        [Fact]
        public void ClonedDocumentDoesNotShareStrokesOrComments()
        {
            Document doc = MakeDocument(1);

            // Changes to the copy's point, comment and layers are made below; the original must
            // keep its own.
            Document copy = doc.Clone();
            ((Stroke)copy.Pages[0].Strokes[0]).Points[0] = new PointF(-1, -1);
            ((Comment)copy.Pages[0].Comments[0]).Text = "changed";
            copy.Pages[0].GetArea("drawing").Layers.Clear();

            Assert.Equal(new PointF(0.5f, 2.25f), ((Stroke)doc.Pages[0].Strokes[0]).Points[0]);
            Assert.Equal("call back", ((Comment)doc.Pages[0].Comments[0]).Text);
            // Clearing the copy's drawing layers must leave the original's single layer.
            Assert.Single(doc.Pages[0].GetArea("drawing").Layers);
            Assert.Equal(doc.Pages[0].Strokes.Count, copy.Pages[0].Strokes.Count);
            // Document information is carried into the copy as well.
            Assert.Equal("Budget", copy.EditableDocumentInformation.Subject);
        }
    }
}
