/*
 * Tests drive the printing component end to end and answer its print dialog the way a user would.
 * Each test starts a Windows Forms timer before the call that shows the dialog. On each tick the
 * timer looks for a visible DefaultPrintDialog among the open forms, sets what it needs and clicks
 * the accept button. The two print tests then pump messages while polling the user's cups-pdf
 * folder for a new, finished PDF, and count the page objects in it. The third test calls the
 * dialog directly and checks the settings it returns.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Printing;
using Calbelia.Pen.Printing.Applicative;
using Calbelia.Pen.Printing.Presentation;

namespace Calbelia.Tests
{
    /// <summary>
    /// Needs a CUPS queue that writes PDF files to PDF in the user's home (Debian's cups and printer-driver-cups-pdf,
    /// see the README).
    /// </summary>
    public class PrintingTests
    {
        /// <summary>
        /// Builds a document of pageCount pages, each 700 by 990 with one drawing area covering the
        /// page and one two-point black stroke. The first point moves down 100 per page (y = 50,
        /// 150, 250), so the pages differ. The name is a fresh temp path ending in .pen, which the
        /// second test copies to make a new document pass for the same file.
        /// </summary>
        private static Document MakeDocument(int pageCount)
        {
            Document doc = new Document();
            for (int i = 0; i < pageCount; i++)
            {
                Page page = new Page();
                page.Bounds = new Rectangle(0, 0, 700, 990);
                Area drawing = new Area("drawing", Area.AREA_TYPE_DRAWING, new Rectangle(0, 0, 700, 990));
                page.Areas.Add(drawing);
                PointF[] points = { new PointF(50, 50 + i * 100), new PointF(600, 900) };
                page.InsertStrokes(new ArrayList { new Stroke(0, points, new byte[] { 10, 20 }, 1000, 0, 40, Color.Black.ToArgb(), 2) }, drawing, 0);
                doc.AddPage(page);
            }
            doc.Name = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pen");
            return doc;
        }

        [Fact]
        public void TwoPageDocumentPrintedAsHandoutsGivesOnePdfSheet()
        {
            // cups-pdf writes the jobs of a user into PDF in the home that the passwd file gives, not $HOME.
            string pdfDir = null;
            // Every line is checked and the last one whose first field is the user name wins,
            // field 5 being its home directory. If no line matches, pdfDir stays null and
            // CreateDirectory throws.
            foreach (string line in File.ReadAllLines("/etc/passwd"))
            {
                string[] fields = line.Split(':');
                pdfDir = fields[0] == Environment.UserName ? Path.Combine(fields[5], "PDF") : pdfDir;
            }
            Directory.CreateDirectory(pdfDir);
            // Snapshot of the PDFs already there, so only a file written by this print is
            // accepted.
            ArrayList before = new ArrayList(Directory.GetFiles(pdfDir, "*.pdf"));
            IPrint print = new PrintComponent();
            // The printer must be available before printing, and the polling loop asks again while
            // the print runs.
            Assert.True(print.PrinterAvailable);
            print.Documents = new Document[] { MakeDocument(2) };

            // The user picks "Handouts" in the print dialog and presses OK.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            // Ticks that find no visible dialog do nothing and the timer keeps running.
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is Calbelia.Pen.Printing.Presentation.DefaultPrintDialog && form.Visible)
                    {
                        // Stopped first, so a later tick cannot click the same dialog again.
                        timer.Stop();
                        // Only the form's direct child controls are searched, and every combo box
                        // found there is set to index 1.
                        foreach (Control control in form.Controls)
                        {
                            ComboBox printWhat = control as ComboBox;
                            if (printWhat != null)
                            {
                                printWhat.SelectedIndex = 1;
                            }
                        }
                        ((Button) form.AcceptButton).PerformClick();
                        break;
                    }
                }
            };
            timer.Start();
            // The dialog is answered by the timer, whose ticks only run while this thread
            // processes messages.
            print.Print();

            // The print runs on its own thread while this one goes on with its messages, and the programs'
            // menus ask whether there is a printer (CommandManager.RefreshUserInterface after each command).
            string pdf = null;
            // Polls until a finished new PDF is found or one minute has passed. If it never
            // appears, pdf stays null and the next assertion fails.
            for (DateTime end = DateTime.Now.AddMinutes(1); DateTime.Now < end && pdf == null; )
            {
                Thread.Sleep(1);
                // Lets the timer tick and the dialog run on this thread.
                Application.DoEvents();
                Assert.True(print.PrinterAvailable);
                foreach (string file in Directory.GetFiles(pdfDir, "*.pdf"))
                {
                    // "%%EOF" marks a PDF that has been fully written. A file still being written
                    // is skipped and read again on a later pass. If several new files are found,
                    // the last one listed is kept.
                    if (!before.Contains(file) && File.ReadAllText(file).Contains("%%EOF"))
                    {
                        pdf = file;
                    }
                }
            }
            Assert.NotNull(pdf);
            string content = File.ReadAllText(pdf);
            // The file is deleted before the assertion, so a failing count still leaves no PDF
            // behind.
            File.Delete(pdf);
            // The pattern matches "/Type /Page" followed by any character but s, so "/Pages" tree
            // nodes are not counted. One match means both document pages went onto one sheet.
            Assert.Single(Regex.Matches(content, @"/Type\s*/Page[^s]"));
        }

        [Fact]
        public void ADocumentSetAgainWithNewPagesPrintsItsNewPages()
        {
            string pdfDir = null;
            foreach (string line in File.ReadAllLines("/etc/passwd"))
            {
                string[] fields = line.Split(':');
                pdfDir = fields[0] == Environment.UserName ? Path.Combine(fields[5], "PDF") : pdfDir;
            }
            Directory.CreateDirectory(pdfDir);
            ArrayList before = new ArrayList(Directory.GetFiles(pdfDir, "*.pdf"));
            IPrint print = new PrintComponent();
            // First, a one-page document is handed to the component and its current page is set.
            Document first = MakeDocument(1);
            print.Documents = new Document[] { first };
            print.CurrentPageIndex = 0;

            // The document is loaded again after two pages were added to its file, then printed.
            Document reloaded = MakeDocument(3);
            // Same file name as the first document, so the component sees the same file reloaded
            // with three pages.
            reloaded.Name = first.Name;
            print.Documents = new Document[] { reloaded };
            print.CurrentPageIndex = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            // This dialog is only accepted, so its default print-what choice stays.
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is Calbelia.Pen.Printing.Presentation.DefaultPrintDialog && form.Visible)
                    {
                        timer.Stop();
                        ((Button) form.AcceptButton).PerformClick();
                        break;
                    }
                }
            };
            timer.Start();
            print.Print();

            string pdf = null;
            for (DateTime end = DateTime.Now.AddMinutes(1); DateTime.Now < end && pdf == null; )
            {
                Thread.Sleep(1);
                Application.DoEvents();
                foreach (string file in Directory.GetFiles(pdfDir, "*.pdf"))
                {
                    if (!before.Contains(file) && File.ReadAllText(file).Contains("%%EOF"))
                    {
                        pdf = file;
                    }
                }
            }
            Assert.NotNull(pdf);
            string content = File.ReadAllText(pdf);
            File.Delete(pdf);
            // Three pages means the print used the reloaded pages and not the single page of the
            // first document.
            Assert.Equal(3, Regex.Matches(content, @"/Type\s*/Page[^s]").Count);
        }

        [Fact]
        public void ThePrintDialogKeepsTheStoredAllPagesRange()
        {
            // Settings of a three-page document that print all its pages; the user presses OK.
            PrintDocument printDocument = new PrintDocument();
            // Page bounds 1 to 3 with all pages selected, as stored for a three-page document.
            printDocument.PrinterSettings.MaximumPage = printDocument.PrinterSettings.ToPage = 3;
            printDocument.PrinterSettings.MinimumPage = printDocument.PrinterSettings.FromPage = 1;
            printDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is DefaultPrintDialog && form.Visible)
                    {
                        timer.Stop();
                        ((Button) form.AcceptButton).PerformClick();
                        break;
                    }
                }
            };
            timer.Start();
            // CustomizePrintSettings returns once the timer has pressed OK.
            PrintSettings settings = new DefaultPrintDialog().CustomizePrintSettings(new PrintSettings(printDocument), false);
            Assert.Equal(PrintSettings.ActionEnum.Print, settings.Action);
            // The range stays AllPages after OK and is not turned into a page range.
            Assert.Equal(PrintRange.AllPages, settings.PrintDocument.PrinterSettings.PrintRange);
        }
    }
}
