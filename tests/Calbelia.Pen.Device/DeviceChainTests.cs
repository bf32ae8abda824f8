/*
 * Hosts the device chain once per test class through an xUnit class fixture, and checks docking,
 * password refusal, synchronization and the outbox view. The fixture points the device library at
 * a pen description file and a fresh temporary storage folder through environment variables,
 * starts the host application, then subscribes to the engine manager's NewPen event. The handler
 * records events and sets Docked. Tests reach the pen only through Pen, which waits for that
 * signal. Dispose shuts the application down, registers the host executable again as the IEngine
 * server and removes the storage folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Calbelia.Pen.Device;
using Calbelia.Runtime.Remoting;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// Starts the device host's Application (Calbelia.Pen.Lpls) over the stand-in pen of tests/data/Calbelia.Pen.Device/pen.txt,
    /// as Calbelia.Pen.LplsHost.exe does.
    /// </summary>
    public class DeviceChainFixture : IDisposable
    {
        /// <summary>
        /// Event handlers may run on other threads, so every access to this list takes a lock on
        /// the list itself.
        /// </summary>
        public readonly List<string> Events = new List<string>();
        /// <summary>
        /// A manual reset event stays set once docking sets it, so every later read of Pen returns
        /// at once.
        /// </summary>
        public readonly ManualResetEvent Docked = new ManualResetEvent(false);
        public readonly Calbelia.Pen.Lpls.Application Application;
        public readonly IEngine Engine;
        /// <summary>
        /// A new GUID per fixture keeps each test class's storage apart from earlier runs and from
        /// other classes.
        /// </summary>
        public readonly string Storage = Path.Combine(Path.GetTempPath(), "anoto-" + Guid.NewGuid().ToString("N"));

        public DeviceChainFixture()
        {
            // Environment variables are process-wide, so both are set before the application is
            // created and initialized, and every fixture in this process overwrites them in turn.
            Environment.SetEnvironmentVariable("CALBELIA_STANDIN_PEN", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdata", "Calbelia.Pen.Device", "pen.txt"));
            Environment.SetEnvironmentVariable("ANOTO_STORAGE", Storage);
            // A password remembered by an earlier run would grant access at docking.
            Calbelia.Pen.Device.Server.Configuration.DeletePenInfo("000-0C8-A2B-001");
            Application = new Calbelia.Pen.Lpls.Application();
            // A false start-up result fails the fixture's construction, and so every test of the
            // class.
            Assert.True(Application.InitInstance());
            Engine = Calbelia.Pen.Device.Server.Engine.Instance;
            // OnNewPen runs for each pen the manager reports, and in turn hooks that pen's Docked
            // event.
            EventReceiver.Get(Engine.Manager).SubscribeEvent((int)PenManagerEvent.NewPen, OnNewPen, false);
        }

        private void OnNewPen(object sender, EventArgs args)
        {
            IPen pen = ((NewPenArgs)args).Pen;
            lock (Events)
                Events.Add("NewPen " + pen.IdString);
            EventReceiver.Get(pen).AddEvent((int)PenEvent.Docked, delegate { lock (Events) Events.Add("Docked"); Docked.Set(); }, false);
            // The pen may already be docked when it is reported, in which case Docked would not
            // fire again. Checking IsDocked after subscribing covers both orders.
            if (pen.IsDocked)
                Docked.Set();
        }

        public IPen Pen
        {
            get
            {
                // Waits up to 20 seconds; a timeout fails the calling test with this message
                // instead of hanging.
                Assert.True(Docked.WaitOne(20000), "the stand-in pen was not docked");
                // Looked up again on each read by turning the id string into the numeric id the
                // manager takes.
                return Engine.Manager.GetPen(Calbelia.Pen.Pal.Pen.IdStringToNum("000-0C8-A2B-001"));
            }
        }

        public void Dispose()
        {
            // Runs before the storage folder is removed at the end of Dispose.
            Application.ExitInstance(true);
            // Publishing from this test host registered the host's program as the server of IEngine: put back the device host.
            LocalServer.Register(typeof(IEngine), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calbelia.Pen.LplsHost.exe"));
            // The folder is removed only if something created it.
            if (Directory.Exists(Storage))
                Directory.Delete(Storage, true);
        }
    }

    /// <summary>The docked pen before any access is granted; the synchronization, which grants it, has a class (and
    /// so a device host) of its own.</summary>
    public class DeviceChainTests : IClassFixture<DeviceChainFixture>
    {
        private DeviceChainFixture m_chain;

        public DeviceChainTests(DeviceChainFixture chain)
        {
            m_chain = chain;
        }

        [Fact]
        public void EngineDocksTheStandInPen()
        {
            IPen pen = m_chain.Pen;
            Assert.True(pen.IsDocked);
            Assert.True(pen.IsInPenMode);
            Assert.Equal("Test pen", pen.DeviceName);
            lock (m_chain.Events)
                Assert.InRange(m_chain.Events.IndexOf("NewPen 000-0C8-A2B-001"), 0, m_chain.Events.IndexOf("Docked") - 1);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            IPen pen = m_chain.Pen;
            Assert.True(pen.HasPasswordSupport);
            Assert.False(pen.IsAccessGranted);
            // A wrong password throws rather than returning false.
            Assert.Throws<InvalidPasswordException>(() => pen.Authenticate("wrong-password"));
            // Remembering the wrong password sets up the dialog path that PenServices.Authenticate
            // takes below.
            pen.RememberPassword("wrong-password");
            // The refused remembered password opens the password dialog; cancelling it refuses access.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            // A WinForms timer ticks on this thread's message loop, so it fires only while
            // something pumps messages, as an open dialog does. It polls every 200 ms until the
            // dialog is found.
            timer.Tick += delegate
            {
                PasswordDialog dialog = System.Windows.Forms.Application.OpenForms.OfType<PasswordDialog>().FirstOrDefault();
                if (dialog != null)
                {
                    // Stopped first so a later tick cannot act on another dialog.
                    timer.Stop();
                    dialog.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
            };
            timer.Start();
            Assert.Throws<PasswordCanceledException>(() => PenServices.Authenticate(pen, null));
            Assert.False(pen.IsAccessGranted);
        }
    }

    /// <summary>
    /// Holds the test that grants access. As a class of its own it gets its own fixture instance,
    /// so the granted access does not reach DeviceChainTests.
    /// </summary>
    public class DeviceSynchronizationTests : IClassFixture<DeviceChainFixture>
    {
        private DeviceChainFixture m_chain;

        public DeviceSynchronizationTests(DeviceChainFixture chain)
        {
            m_chain = chain;
        }

        [Fact]
        public void SynchronizationAuthenticatesWithTheRememberedPasswordAndNotifiesThePages()
        {
            IPen pen = m_chain.Pen;
            // Remembered before Start so the synchronization can authenticate without a dialog.
            pen.RememberPassword("secret123");
            DateTime start = DateTime.Now;
            // Starts at a value that is not Success, so a synchronization that never reports a
            // status fails the equality check below.
            SynchCompletionStatus status = (SynchCompletionStatus)(-1);
            List<string> events = new List<string>();
            ManualResetEvent completed = new ManualResetEvent(false);
            // Attached before Start so the synchronization created by Start is seen; its events
            // are hooked as soon as it is announced.
            EventReceiver.Get(m_chain.Engine.Synchronizer).AddEvent((int)SynchronizerEvent.NewSynchronization, delegate(object sender, EventArgs args)
            {
                ISynchronization synch = ((NewSynchronizationArgs)args).Synchronization;
                EventReceiver receiver = EventReceiver.Get(synch);
                foreach (SynchronizationEvent e in new[] { SynchronizationEvent.LocalCopyDone, SynchronizationEvent.NotifyApplicationDone })
                {
                    // Copied into a local so each handler keeps its own event id, whichever
                    // compiler semantics apply to the foreach variable.
                    SynchronizationEvent id = e;
                    receiver.AddEvent((int)id, delegate { lock (events) events.Add(id.ToString()); }, false);
                }
                receiver.AddEvent((int)SynchronizationEvent.Notify, delegate(object s, EventArgs a)
                {
                    NotifyArgs notify = (NotifyArgs)a;
                    lock (events) events.Add("Notify " + notify.Service + " " + string.Join(" ", (string[])notify.Addresses));
                }, false);
                receiver.AddEvent((int)SynchronizationEvent.Completed, delegate(object s, EventArgs a)
                {
                    status = ((SynchCompletedArgs)a).Status;
                    // The status is written before Set, so the thread waiting on completed reads
                    // it only after it is stored.
                    completed.Set();
                }, false);
            }, false);

            m_chain.Engine.Synchronizer.Start(pen);

            Assert.True(completed.WaitOne(30000), "the synchronization did not complete");
            Assert.Equal(SynchCompletionStatus.Success, status);
            Assert.True(pen.IsAccessGranted);
            // The notification hands the docked pen's pages to the registered application and stamps the pen.
            Assert.Equal(new[] { "LocalCopyDone", "Notify notes 1.2.3.4#0 1.2.3.5#0", "NotifyApplicationDone" }, events);
            // start was taken before Start, so the pen's download stamp must fall within this run.
            Assert.InRange(pen.LastDownloadedDocumentTime, start, DateTime.Now);
        }

        [Fact]
        public void TheTransactionLogListsThePensOutbox()
        {
            IPen pen = m_chain.Pen;
            pen.RememberPassword("secret123");
            pen.OpenServiceEnabled = true;
            using (TransactionLog log = new TransactionLog(pen.Outbox))
            {
                // One row per item of the pen file's outbox: service, time, status, URL, message, error.
                System.Windows.Forms.ListView items = (System.Windows.Forms.ListView)log.Controls.Find("m_lvItems", true)[0];
                // Assert.Single fails unless the list view holds exactly one row, and returns that
                // row.
                System.Windows.Forms.ListViewItem item = Assert.Single(items.Items.Cast<System.Windows.Forms.ListViewItem>());
                Assert.Equal("FormsService", item.SubItems[0].Text);
                // Sub-item 3 is the URL column, in the column order given above.
                Assert.Equal("http://localhost/forms/17", item.SubItems[3].Text);
            }
        }
    }
}
