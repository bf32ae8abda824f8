/*
 * Checks the document property page against a two-page .pen file built in a temporary folder, each
 * page holding one stroke in a drawing area, with a subject and a keyword set. OpenPage gives the
 * page a file name and takes the property bag out of the page's first child, a PropertyGrid. Tests
 * edit the bag, call Save, then load the file again to see what reached it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Calbelia.Pen.DocumentProperties.Applicative;
using Calbelia.Pen.DocumentProperties.Presentation;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;

namespace Calbelia.Tests
{
    public class PropertyPageTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder and file.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "t015_" + Guid.NewGuid().ToString("N"));
        private readonly string m_path;

        public PropertyPageTests()
        {
            Directory.CreateDirectory(m_dir);
            m_path = Path.Combine(m_dir, "notes.pen");
            Document doc = new Document();
            for (int i = 0; i < 2; i++)
            {
                Page page = new Page();
                page.Bounds = new Rectangle(0, 0, 700, 990);
                Area drawing = new Area("drawing", Area.AREA_TYPE_DRAWING, new Rectangle(0, 0, 700, 990));
                page.Areas.Add(drawing);
                PointF[] points = { new PointF(10, 10), new PointF(200, 300) };
                page.InsertStrokes(new ArrayList { new Stroke(0, points, new byte[] { 10, 20 }, 1000, 0, 40, Color.Blue.ToArgb(), 1) }, drawing, 0);
                doc.AddPage(page);
            }
            doc.EditableDocumentInformation.Subject = "Budget";
            doc.EditableDocumentInformation.Keywords.Add("finance");
            new XmlDocumentSerializer().Save(m_path, doc);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private static PropertyPageControl OpenPage(string path, out DocumentPropertyBag bag)
        {
            PropertyPageControl page = new PropertyPageControl();
            page.FileName = path;
            // Relies on the grid being the page's first child control and on its selected object
            // being the bag loaded from FileName.
            bag = (DocumentPropertyBag) ((PropertyGrid) page.Controls[0]).SelectedObject;
            return page;
        }

        [Fact]
        public void SavedSubjectKeywordsAndLockReachThePenFile()
        {
            DocumentPropertyBag bag;
            PropertyPageControl page = OpenPage(m_path, out bag);
            bag.Subject = "Travel plan";
            bag.Keywords.Remove("finance");
            bag.Keywords.Add("travel");
            bag.LockedState = LockedStateType.True;

            // Save reports success as a bool; the file is then read back through the factory's
            // serializer.
            Assert.True(page.Save());

            Document saved = DocumentSerializerFactory.Create().Load(m_path);
            Assert.Equal("Travel plan", saved.EditableDocumentInformation.Subject);
            Assert.True(saved.EditableDocumentInformation.Keywords.Contains("travel"));
            Assert.False(saved.EditableDocumentInformation.Keywords.Contains("finance"));
            // Locking shows on every page as Synchronizable false, while the two strokes, one per
            // page, are kept.
            Assert.All(saved.Pages, p => Assert.False(p.Synchronizable));
            Assert.Equal(2, saved.Pages[1].Strokes.Count + saved.Pages[0].Strokes.Count);
            // For a locked document the factory picks the locked bag type.
            Assert.IsType<LockedDocumentPropertyBag>(PropertyBagFactory.Create(saved));
        }

        [Fact]
        public void CalendarEndTimeBeforeStartTimeIsRefused()
        {
            DocumentPropertyBag bag;
            PropertyPageControl page = OpenPage(m_path, out bag);
            bag.Subject = "Meeting";
            bag.CalendarEntryStartTime = new TimeSpan(10, 0, 0);
            // An end of 9:30 before a start of 10:00 is the invalid case.
            bag.CalendarEntryEndTime = new TimeSpan(9, 30, 0);

            // The refusal is told in a message box: close it as a user would.
            bool refused = false;
            Timer timer = new Timer();
            timer.Interval = 200;
            // Matches any open form whose type name contains MessageBox, checking every 200 ms
            // until one is open.
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        refused = true;
                        form.Close();
                        break;
                    }
                }
            };
            timer.Start();
            // Save blocks while the message box is open; the timer keeps ticking on this thread's
            // message loop meanwhile.
            bool saved = page.Save();
            timer.Stop();

            Assert.False(saved);
            Assert.True(refused);
            // The file still has the original subject, so the refused save wrote nothing.
            Assert.Equal("Budget", DocumentSerializerFactory.Create().Load(m_path).EditableDocumentInformation.Subject);
        }
    }
}
