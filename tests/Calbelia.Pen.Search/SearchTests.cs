/*
 * Writes .pen files into a fresh temporary folder and runs SearchController over it with text,
 * keyword, date and last-download criteria. Save builds a one-page document whose drawing area
 * carries a recognition tree: one line segment with one word segment for each text and confidence
 * pair, plus a subject, a download time and a pen id, and serializes it under the given name.
 * Search adds the criteria, starts the search and reads the results as soon as Start returns,
 * mapping each file name to its confidence. Each test instance gets its own folder, which Dispose
 * deletes with everything in it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.Search.Applicative;
using Calbelia.Pen.Search.Business;
using Microsoft.Win32;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The search engine as the search dialog and the Organizer run it: a SearchController over a
    /// folder of .pen files, criteria ANDed, each found document with its confidence.
    /// </summary>
    public class SearchTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so each instance gets a folder of its
        /// own.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "t031_" + Guid.NewGuid().ToString("N"));

        public SearchTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Saves a one-page document; its ink is one line of recognized words, each with one
        /// candidate (text, confidence).
        /// </summary>
        private void Save(string name, string subject, DateTime downloaded, params object[] candidates)
        {
            // Documents saved through this overload carry an empty pen id.
            Save(name, subject, downloaded, string.Empty, candidates);
        }

        private void Save(string name, string subject, DateTime downloaded, string penId, object[] candidates)
        {
            Document doc = new Document();
            Page page = new Page();
            Area area = new Area("drawing", Area.AREA_TYPE_DRAWING, new Rectangle(0, 0, 700, 900));
            page.Areas.Add(area);
            PointF[] points = { new PointF(10, 10), new PointF(60, 30), new PointF(110, 12) };
            page.InsertStrokes(new ArrayList { new Stroke(0, points, new byte[] { 10, 20, 30 }, 0, 0, 40, 0, 1) }, area, 1);
            RecognitionSegment line = new RecognitionSegment();
            // Candidates come in pairs, text then confidence; the confidence must be a boxed float
            // such as 0.9f, because unboxing a double as float throws.
            for (int i = 0; i < candidates.Length; i += 2)
            {
                RecognitionSegment word = new RecognitionSegment();
                word.Candidates.Add(new RecognitionCandidate((string)candidates[i], (float)candidates[i + 1]));
                line.SubSegments.Add(word);
            }
            // The tree is area segment, then one line, then the words, so every candidate sits two
            // levels below the area.
            area.Segment = new RecognitionSegment();
            area.Segment.SubSegments.Add(line);
            page.HistoryInformation.LastDownloaded = downloaded;
            page.PenId = penId;
            page.IoLocalGUID = Calbelia.Pen.Configuration.IOLocalGUID;
            doc.AddPage(page);
            doc.EditableDocumentInformation.Subject = subject;
            // The document is built without a name and is saved under m_dir plus name, so the
            // results report that path.
            DocumentSerializerFactory.Create().Save(Path.Combine(m_dir, name), doc);
        }

        private Hashtable Search(params Criterion[] criteria)
        {
            SearchController search = new SearchController(m_dir);
            foreach (Criterion criterion in criteria)
                search.Configuration.Add(criterion);
            search.Execution.Start();

            Hashtable found = new Hashtable();
            // Keyed by file name, so a document returned twice would collapse to one entry; the
            // restart test counts search.Results directly for that reason.
            foreach (ResultItem item in search.Results)
                found[Path.GetFileName(item.Document.Name)] = item.Data.Confidence;
            return found;
        }

        [Fact]
        public void AWordIsFoundInTheSubjectAndThroughARecognitionCandidate()
        {
            DateTime now = DateTime.Now;
            Save("Minutes.pen", "Budget meeting", now, "hello", 0.9f);
            Save("Ink.pen", "Untitled", now, "the", 0.9f, "budgets", 0.7f);
            Save("Holiday.pen", "Holiday", now, "lunch", 0.9f);

            Hashtable found = Search(new ContainingTextCriterion("budget"));

            // Holiday.pen has "budget" neither in its subject nor in its candidates, so two of the
            // three files match.
            Assert.Equal(2, found.Count);
            // A match in the subject is reported with full confidence, 1.
            Assert.Equal(1f, (float)found["Minutes.pen"]);
            // The candidate's confidence times the share of its text the word covers: 0.7 x 6/7.
            Assert.Equal(0.6f, (float)found["Ink.pen"], 3);
        }

        [Fact]
        public void ASearchStartedAgainFindsEachDocumentOnce()
        {
            Save("Minutes.pen", "Budget meeting", DateTime.Now, "hello", 0.9f);
            SearchController search = new SearchController(m_dir);
            search.Configuration.Add(new ContainingTextCriterion("budget"));

            // A second Start on the same controller must not add the document to Results again.
            search.Execution.Start();
            search.Execution.Start();

            Assert.Single(search.Results);
        }

        [Fact]
        public void AKeywordChosenInTheListFindsOnlyDocumentsWithThatWholeKeyword()
        {
            DateTime now = DateTime.Now;
            Save("Gallery.pen", "Gallery", now);
            Save("Evening.pen", "Evening", now);
            DocumentSerializer serializer = DocumentSerializerFactory.Create();
            // Each pair is a file and the keyword it gets; the file is loaded, given the keyword
            // and saved back in place.
            foreach (string[] keyword in new string[][] { new string[] { "Gallery.pen", "Art" }, new string[] { "Evening.pen", "Party" } })
            {
                Document doc = serializer.Load(Path.Combine(m_dir, keyword[0]));
                doc.EditableDocumentInformation.Keywords.Add(keyword[1]);
                serializer.Save(Path.Combine(m_dir, keyword[0]), doc);
            }

            // "Party" holds the letters "art", so finding only Gallery.pen shows the keyword has
            // to match as a whole.
            Hashtable found = Search(new ContainingKeywordCriterion("Art"));

            Assert.Equal(new object[] { "Gallery.pen" }, new ArrayList(found.Keys).ToArray());
        }

        [Fact]
        public void ADateRangeOfTwoWeeksExcludesAnOlderDocument()
        {
            DateTime now = DateTime.Now;
            // Three days back is inside a two-week range and twenty days back is outside it.
            Save("Recent.pen", "Recent", now.AddDays(-3));
            Save("Old.pen", "Old", now.AddDays(-20));

            // The range is counted back from the given reference time, now.
            Hashtable found = Search(new DateCriterion(DateCriterion.DateTypeType.Download, DateCriterion.DateRangeType.WithinTwoWeeks, now));

            Assert.Equal(new object[] { "Recent.pen" }, new ArrayList(found.Keys).ToArray());
        }
    
        [Fact]
        public void LastDownloadOnlyFindsThePagesOfTheLastDownloadOfItsPen()
        {
            // As the synchronizer records a download: the pen and the time it started.
            string root = @"Software\Calbelia\ioSoftware\2.0\Download";
            DateTime start = DateTime.Now.AddMinutes(-5);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(root))
            {
                object previousPen = key.GetValue("LastPenId"), previousTime = key.GetValue("LastDownloadTime");
                key.SetValue("LastPenId", "AJX-AAB-CDE-12");
                // The start time is stored as text in the "o" round-trip format with the invariant
                // culture.
                key.SetValue("LastDownloadTime", start.ToString("o", CultureInfo.InvariantCulture));
                try
                {
                    // Only Last.pen has both the recorded pen id and a download after the recorded
                    // start; Earlier.pen is before the start and OtherPen.pen has another pen id.
                    Save("Last.pen", "Last", start.AddMinutes(1), "AJX-AAB-CDE-12", new object[0]);
                    Save("Earlier.pen", "Earlier", start.AddDays(-1), "AJX-AAB-CDE-12", new object[0]);
                    Save("OtherPen.pen", "Other pen", start.AddMinutes(1), "AJX-ZZZ-CDE-99", new object[0]);

                    Hashtable found = Search(new LastDownloadCriterion());

                    Assert.Equal(new object[] { "Last.pen" }, new ArrayList(found.Keys).ToArray());
                }
                finally
                {
                    // Each value is put back when it existed before the test and deleted
                    // otherwise.
                    if (previousPen != null) key.SetValue("LastPenId", previousPen); else key.DeleteValue("LastPenId", false);
                    if (previousTime != null) key.SetValue("LastDownloadTime", previousTime); else key.DeleteValue("LastDownloadTime", false);
                }
            }
        }
    }
}
