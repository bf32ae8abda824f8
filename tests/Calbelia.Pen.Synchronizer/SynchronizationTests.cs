using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Pen.Device;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.Synchronizer;
using Calbelia.Runtime.Remoting;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The tray program's synchronizer (Calbelia.Pen.Synchronizer) over the device host's Application (Calbelia.Pen.Lpls) and the stand-in pen of
    /// tests/data/Calbelia.Pen.Synchronizer/pen.txt.
    /// </summary>
    public class SynchronizerFixture : IDisposable
    {
        /// <summary>
        /// Used as a string for the registry key and turned into a number with IdStringToNum to
        /// look up the pen.
        /// </summary>
        public const string PenId = "000-0C8-A2B-034";
        /// <summary>
        /// A unique temp folder, handed to the device side through an environment variable and
        /// deleted in Dispose.
        /// </summary>
        public readonly string Storage = Path.Combine(Path.GetTempPath(), "anoto-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A manual-reset event: once set it stays set, so Synchronize calls after the first pass
        /// at once.
        /// </summary>
        public readonly ManualResetEvent Docked = new ManualResetEvent(false);
        public readonly Calbelia.Pen.Lpls.Application Application;
        public readonly Calbelia.Pen.Device.IEngine Engine;
        /// <summary>
        /// Assigned on the UI thread before ready is set, so it is set by the time the constructor
        /// goes on.
        /// </summary>
        public Form Form;
        /// <summary>The download dialog last started, and what the user sets its clear-pen box to before Start.</summary>
        public Form Dialog;
        /// <summary>
        /// Read by the UI timer on every tick and applied to the dialog before Start is pressed.
        /// </summary>
        public bool ClearPen;
        /// <summary>
        /// Captured at construction so Dispose can put it back.
        /// </summary>
        private readonly string m_documentsDir = Calbelia.Pen.Configuration.DocumentsDir;
        /// <summary>
        /// Put back in Dispose only if it was non-null.
        /// </summary>
        private readonly byte[] m_lastDocumentSet = Calbelia.Pen.Configuration.DocumentSet;
        /// <summary>
        /// Set when the current document set completes.
        /// </summary>
        private readonly ManualResetEvent m_completed = new ManualResetEvent(false);
        /// <summary>
        /// Set when a synchronization completes.
        /// </summary>
        private readonly ManualResetEvent m_synchronized = new ManualResetEvent(false);
        /// <summary>
        /// Written by OnNewDocumentSet and cleared at the start of each Synchronize.
        /// </summary>
        private IDocumentSet m_documentSet;

        public SynchronizerFixture()
        {
            // Both variables are set before the Application and engines below are created.
            Environment.SetEnvironmentVariable("CALBELIA_STANDIN_PEN", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdata", "Calbelia.Pen.Synchronizer", "pen.txt"));
            Environment.SetEnvironmentVariable("ANOTO_STORAGE", Storage);
            Calbelia.Pen.Device.Server.Configuration.DeletePenInfo(PenId);
            new Calbelia.FileSystem.AccessManager.Server.Installer().Install(new Hashtable());

            // The tray program's hidden form, on a thread of its own; a timer sets the clear-pen box and presses Start in the download dialog as the user does.
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(delegate()
            {
                Form = new Form();
                // Reading Handle creates the window on this thread, which Invoke in Dispose and in
                // the tests needs.
                IntPtr handle = Form.Handle;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += delegate
                {
                    // ToArray copies the matching forms first, because pressing Start can change
                    // OpenForms during the loop. Find with true searches nested controls, and [0]
                    // throws if a control is missing.
                    foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DownloadUI" && f.Visible).ToArray())
                    {
                        ((CheckBox)form.Controls.Find("m_checkBoxClearPen", true)[0]).Checked = ClearPen;
                        Dialog = form;
                        ((Button)form.Controls.Find("m_buttonStart", true)[0]).PerformClick();
                    }
                };
                timer.Start();
                ready.Set();
                // Runs the thread's message loop until ExitThread is invoked in Dispose.
                System.Windows.Forms.Application.Run();
            });
            // Windows Forms needs an STA thread, and a background thread does not keep the process
            // alive.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();

            Application = new Calbelia.Pen.Lpls.Application();
            Assert.True(Application.InitInstance());
            Engine = Calbelia.Pen.Device.Server.Engine.Instance;
            // A pen that is already docked when it is announced raises no Docked event, so
            // IsDocked is checked as well.
            EventReceiver.Get(Engine.Manager).SubscribeEvent((int)PenManagerEvent.NewPen, delegate(object sender, EventArgs args)
            {
                IPen pen = ((NewPenArgs)args).Pen;
                EventReceiver.Get(pen).AddEvent((int)PenEvent.Docked, delegate { Docked.Set(); }, false);
                if (pen.IsDocked)
                    Docked.Set();
            }, false);
            // Each new synchronization gets a Completed handler that sets m_synchronized.
            EventReceiver.Get(Engine.Synchronizer).AddEvent((int)Calbelia.Pen.Device.SynchronizerEvent.NewSynchronization, delegate(object sender, EventArgs args)
            {
                EventReceiver.Get(((NewSynchronizationArgs)args).Synchronization).AddEvent((int)SynchronizationEvent.Completed, delegate { m_synchronized.Set(); }, false);
            }, false);
            Calbelia.Pen.Synchronizer.Engine.Start(Form);
            EventReceiver.Get(Calbelia.Pen.Synchronizer.Engine.Instance).AddEvent((int)Calbelia.Pen.Synchronizer.SynchronizerEvent.NewDocumentSet, new EventHandler(OnNewDocumentSet), false);
            // The synchronizer asks for the device engine asynchronously: a request made after it is answered after it.
            ManualResetEvent connected = new ManualResetEvent(false);
            Client.CreateObject(typeof(Calbelia.Pen.Device.IEngine), delegate { connected.Set(); });
            Assert.True(connected.WaitOne(30000), "the device engine was not reached");
            // A further second of slack after the engine has answered.
            Thread.Sleep(1000);
        }

        /// <summary>Docks the pen, synchronizes it and returns the document set once it is completed (null when the
        /// pen handed over no page).</summary>
        public IDocumentSet Synchronize()
        {
            // Waits up to 20 seconds, and passes at once if the pen has docked before.
            Assert.True(Docked.WaitOne(20000), "the stand-in pen was not docked");
            IPen pen = Engine.Manager.GetPen(Calbelia.Pen.Pal.Pen.IdStringToNum(PenId));
            // Reset before Start, so completions left over from an earlier call do not count.
            m_completed.Reset();
            m_synchronized.Reset();
            m_documentSet = null;
            Engine.Synchronizer.Start(pen);
            Assert.True(m_synchronized.WaitOne(60000), "the synchronization did not complete");
            // If no document set was announced, m_documentSet stays null, the wait for its
            // completion is skipped and null is returned.
            Assert.True(m_documentSet == null || m_completed.WaitOne(60000), "the document set did not complete");
            return m_documentSet;
        }

        private void OnNewDocumentSet(object sender, EventArgs args)
        {
            // Runs on the event's thread. It keeps the set for Synchronize and hooks its Completed
            // event.
            m_documentSet = ((NewDocumentSetArgs)args).DocumentSet;
            EventReceiver.Get(m_documentSet).AddEvent((int)DocumentSetEvent.Completed, delegate { m_completed.Set(); }, false);
        }

        public void Dispose()
        {
            // The synchronizer engine is stopped before the device application exits.
            Calbelia.Pen.Synchronizer.Engine.Stop();
            Application.ExitInstance(true);
            // Publishing from this test host registered the host's program as the servers: put back the real ones.
            LocalServer.Register(typeof(Calbelia.Pen.Device.IEngine), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calbelia.Pen.LplsHost.exe"));
            LocalServer.Register(typeof(Calbelia.Pen.Synchronizer.ISynchronizer), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calbelia.Pen.TrayIcon.exe"));
            Calbelia.Pen.Configuration.DocumentsDir = m_documentsDir;
            if (m_lastDocumentSet != null)
                Calbelia.Pen.Configuration.DocumentSet = m_lastDocumentSet;
            // ExitThread has to run on the UI thread, so it goes through Invoke on the form.
            Form.Invoke(new MethodInvoker(System.Windows.Forms.Application.ExitThread));
            if (Directory.Exists(Storage))
                Directory.Delete(Storage, true);
        }
    }

    /// <summary>Each test downloads into a documents folder of its own.</summary>
    public class SynchronizationTests : IClassFixture<SynchronizerFixture>, IDisposable
    {
        /// <summary>The strokes of the stand-in pen's pages, by page address.</summary>
        private static readonly Dictionary<string, float[][]> Input = new Dictionary<string, float[][]>
        {
            { "1.2.3.4", new[] { new float[] { 10, 10, 20, 12, 30, 15 }, new float[] { 40, 20, 50, 25 } } },
            { "1.2.3.5", new[] { new float[] { 100, 100, 110, 120, 130, 125 } } },
        };

        private SynchronizerFixture m_fixture;
        /// <summary>
        /// A unique folder per test instance, with a trailing directory separator.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "inbox-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public SynchronizationTests(SynchronizerFixture fixture)
        {
            m_fixture = fixture;
            Directory.CreateDirectory(m_folder);
            // A global setting. Each test points it at its own folder, and the fixture restores
            // the old value.
            Calbelia.Pen.Configuration.DocumentsDir = m_folder;
            // A pen whose strokes were not handed over yet (the stand-in pen counts them per page).
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Software\Anoto\Lpls\Pens\" + SynchronizerFixture.PenId, false);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        private static Page LoadPage(string path)
        {
            // Every downloaded file must hold exactly one page.
            Document document = DocumentSerializerFactory.Create().Load(path, Document.ModelType.All);
            Assert.Single(document.Pages);
            return document.Pages[0];
        }

        private static float[][] Strokes(Page page)
        {
            // Flattens each stroke's points into x, y pairs, for example (10,10), (20,12), (30,15)
            // into {10,10,20,12,30,15}, the same shape as Input.
            return page.Strokes.Cast<Stroke>().Select(s => s.Points.SelectMany(p => new[] { p.X, p.Y }).ToArray()).ToArray();
        }

        [Fact]
        public void TwoPagesBecomeTwoDocumentsWithThePensStrokes()
        {
            IDocumentSet documentSet = m_fixture.Synchronize();

            string[] files = Directory.GetFiles(m_folder, "*.pen");
            Assert.Equal(2, files.Length);
            // Both lists are sorted, because neither order is relied on.
            Assert.Equal(files.OrderBy(f => f), documentSet.NewDocuments.OrderBy(f => f));
            // The folder was empty, so no document can have been updated.
            Assert.Empty(documentSet.UpdatedDocuments);
            foreach (string file in files)
            {
                Page page = LoadPage(file);
                Assert.Equal(SynchronizerFixture.PenId, page.PenId);
                // Input is keyed by page address, so each file is matched with its own page's
                // strokes.
                Assert.Equal(Input[page.Address], Strokes(page));
                // Strokes stored transparent can't be seen in the preview, the editor or the export.
                Assert.All(page.Strokes.Cast<Stroke>(), s => Assert.Equal(255, System.Drawing.Color.FromArgb(s.Color).A));
            }
            // The Organizer's Inbox reads the last set through ISynchronizer.
            Assert.Equal(documentSet.NewDocuments, Calbelia.Pen.Synchronizer.Engine.Instance.LastDocumentSet.NewDocuments);
            // The dialog closes itself at the end of the download; disposing it again does nothing.
            for (int i = 0; i < 100 && !m_fixture.Dialog.IsDisposed; i++)
                Thread.Sleep(100);
            // Waits up to ten seconds for the dialog to be disposed.
            Assert.True(m_fixture.Dialog.IsDisposed);
            // Dispose runs on the UI thread that owns the dialog.
            m_fixture.Form.Invoke(new MethodInvoker(m_fixture.Dialog.Dispose));
        }

        [Fact]
        public void ThePenIsClearedAfterTheDownloadOnlyWhenTheClearPenBoxIsTicked()
        {
            try
            {
                // With the box ticked, the pen is expected to move its data and end with all its
                // template memory free.
                m_fixture.ClearPen = true;
                m_fixture.Synchronize();
                IPen pen = m_fixture.Engine.Manager.GetPen(Calbelia.Pen.Pal.Pen.IdStringToNum(SynchronizerFixture.PenId));
                Assert.Equal(PenTransferMode.Move, pen.TransferMode);
                Assert.Equal(pen.MemorySize, pen.FreeTemplateMemory);

                // With the box cleared, the data is copied and the pen keeps some memory in use.
                m_fixture.ClearPen = false;
                m_fixture.Synchronize();
                Assert.Equal(PenTransferMode.Copy, pen.TransferMode);
                Assert.True(pen.FreeTemplateMemory < pen.MemorySize, "the pen was cleared");
            }
            finally
            {
                // Reset even on failure, because the fixture and its flag are shared with the
                // other tests.
                m_fixture.ClearPen = false;
            }
        }

        [Fact]
        public void APenSynchronizedAgainHandsOverNothingTwice()
        {
            m_fixture.Synchronize();
            string[] before = Directory.GetFiles(m_folder, "*.pen").OrderBy(f => f).ToArray();

            // The second run hands over nothing, so no document set is announced and Synchronize
            // returns null.
            Assert.Null(m_fixture.Synchronize());

            // No file was added or removed, and each file's strokes below are unchanged.
            Assert.Equal(before, Directory.GetFiles(m_folder, "*.pen").OrderBy(f => f));
            foreach (string file in before)
            {
                Page page = LoadPage(file);
                Assert.Equal(Input[page.Address], Strokes(page));
            }
        }
    }
}
