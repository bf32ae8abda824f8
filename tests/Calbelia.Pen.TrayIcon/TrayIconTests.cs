using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.Synchronizer;
using Calbelia.Runtime.Remoting;
using Microsoft.Win32;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The tray program, started as its Main does, with the device host (Calbelia.Pen.Lpls) in this process and the stand-in pen of
    /// tests/data/Calbelia.Pen.Synchronizer/pen.txt docked: the user presses Start in the download dialog, then writes
    /// a stroke more on the pen and uses the tray's Synchronize.
    /// </summary>
    public class TrayIconTests
    {
        private const string PenId = "000-0C8-A2B-034";

        [Fact]
        public void ADockedPensPagesBecomeDocumentsAndTheMessengerTellsOfThemAndSynchronizeBringsNewStrokes()
        {
            // The path ends with a directory separator before it becomes the documents folder.
            string folder = Path.Combine(Path.GetTempPath(), "inbox-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            string storage = Path.Combine(Path.GetTempPath(), "anoto-" + Guid.NewGuid().ToString("N"));
            string trayKey = Calbelia.Pen.TrayIcon.Configuration.RootKey;
            // CreateSubKey also creates a missing key; a missing value reads as null, and Restore
            // then deletes the value.
            object userGuid = Registry.CurrentUser.CreateSubKey(trayKey).GetValue("InstallGuid");
            object machineGuid = Registry.LocalMachine.CreateSubKey(trayKey).GetValue("InstallGuid");
            string documentsDir = Calbelia.Pen.Configuration.DocumentsDir;
            byte[] lastDocumentSet = Calbelia.Pen.Configuration.DocumentSet;
            // The test data is copied beside the storage folder because the test appends a stroke
            // to the copy later.
            string penFile = storage + ".txt";
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdata", "Calbelia.Pen.Synchronizer", "pen.txt"), penFile);
            Environment.SetEnvironmentVariable("CALBELIA_STANDIN_PEN", penFile);
            Environment.SetEnvironmentVariable("ANOTO_STORAGE", storage);
            Calbelia.Pen.Device.Server.Configuration.DeletePenInfo(PenId);
            new Calbelia.FileSystem.AccessManager.Server.Installer().Install(new Hashtable());
            Directory.CreateDirectory(folder);
            Calbelia.Pen.Configuration.DocumentsDir = folder;
            // This user has launched this installation before: no first-launch wizard.
            string guid = Guid.NewGuid().ToString();
            Registry.CurrentUser.CreateSubKey(trayKey).SetValue("InstallGuid", guid);
            Registry.LocalMachine.CreateSubKey(trayKey).SetValue("InstallGuid", guid);
            Calbelia.Pen.Lpls.Application device = new Calbelia.Pen.Lpls.Application();
            Thread tray = new Thread(Calbelia.Pen.TrayIcon.TrayIcon.Main);
            try
            {
                Assert.True(device.InitInstance());
                // Windows Forms needs an STA thread, and the apartment state must be set before
                // the thread starts.
                tray.SetApartmentState(ApartmentState.STA);
                tray.Start();

                // Each document set tells when its documents are written, as the first download's are after the messenger shows.
                for (int i = 0; i < 300 && Calbelia.Pen.Synchronizer.Engine.Instance == null; i++)
                    Thread.Sleep(100);
                AutoResetEvent completed = new AutoResetEvent(false);
                // Every new document set gets a Completed handler, so the event is set after the
                // first download and again after Synchronize; an AutoResetEvent clears itself
                // after each successful wait.
                EventReceiver.Get(Calbelia.Pen.Synchronizer.Engine.Instance).AddEvent((int)SynchronizerEvent.NewDocumentSet, delegate(object sender, EventArgs args)
                {
                    EventReceiver.Get(((NewDocumentSetArgs)args).DocumentSet).AddEvent((int)DocumentSetEvent.Completed, delegate { completed.Set(); }, false);
                }, false);
                Form messenger = null;
                // Up to 600 times 100 ms, about a minute, pressing Start on each pass and keeping
                // the last messenger found.
                for (int i = 0; i < 600 && (messenger == null || !messenger.Visible); i++)
                {
                    Thread.Sleep(100);
                    messenger = PressStart() ?? messenger;
                }
                Assert.True(messenger != null && messenger.Visible, "the messenger window was not shown");
                Assert.Equal(2, Directory.GetFiles(folder, "*.pen").Length);
                Assert.Contains("2", messenger.Controls.Find("m_content", true)[0].Text);
                Assert.True(completed.WaitOne(30000), "the download did not complete");

                // The pen file's last page gets a stroke more: the tray's Synchronize brings it into that page's document.
                File.AppendAllText(penFile, "stroke 140,130 150,140\n");
                AbstractCommand synchronize = CommandManager.Instance.GetCommand("Synchronize");
                Assert.True(synchronize.Runnable, "Synchronize is greyed");
                // Invoke runs the command on the thread that owns the messenger, which is the tray
                // thread.
                messenger.Invoke(new MethodInvoker(delegate { synchronize.ExecuteCommand(null, EventArgs.Empty); }));
                // About 30 seconds of 100 ms waits, pressing Start on each pass in case the
                // download dialog is shown again.
                for (int i = 0; i < 300 && !completed.WaitOne(100); i++)
                    PressStart();
                // Still two files, with four strokes across their first pages: the new stroke went
                // into an existing document instead of a new one.
                Assert.Equal(2, Directory.GetFiles(folder, "*.pen").Length);
                Assert.Equal(4, Directory.GetFiles(folder, "*.pen").Sum(f => DocumentSerializerFactory.Create().Load(f, Document.ModelType.All).Pages[0].Strokes.Count));
            }
            finally
            {
                // Exit ends the tray program, and the join gives its thread up to 30 seconds to
                // finish.
                if (Calbelia.Pen.Synchronizer.Engine.Instance != null)
                    Calbelia.Pen.Synchronizer.Engine.Instance.Exit();
                tray.Join(30000);
                device.ExitInstance(true);
                // Publishing from this test host registered the host's program as the servers: put back the real ones.
                Calbelia.Runtime.Remoting.LocalServer.Register(typeof(Calbelia.Pen.Device.IEngine), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calbelia.Pen.LplsHost.exe"));
                Calbelia.Runtime.Remoting.LocalServer.Register(typeof(Calbelia.Pen.Synchronizer.ISynchronizer), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calbelia.Pen.TrayIcon.exe"));
                Calbelia.Pen.Configuration.DocumentsDir = documentsDir;
                // The document set is put back only when one was stored before the test.
                if (lastDocumentSet != null)
                    Calbelia.Pen.Configuration.DocumentSet = lastDocumentSet;
                Restore(Registry.CurrentUser, trayKey, userGuid);
                Restore(Registry.LocalMachine, trayKey, machineGuid);
                foreach (string dir in new[] { folder, storage })
                    if (Directory.Exists(dir))
                        Directory.Delete(dir, true);
                File.Delete(penFile);
            }
        }

        /// <summary>Presses Start in the download dialog as the user does; returns the messenger window if there is one.</summary>
        private static Form PressStart()
        {
            Form messenger = null;
            // A snapshot, because clicking Start can open or close forms while the list is being
            // walked.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                // The forms are matched by type name, and the click is invoked on the thread that
                // owns the form.
                if (form.GetType().Name == "DownloadUI" && form.Visible)
                    form.Invoke(new MethodInvoker(((Button)form.Controls.Find("m_buttonStart", true)[0]).PerformClick));
                if (form.GetType().Name == "MessengerWindow")
                    messenger = form;
            }
            return messenger;
        }

        private static void Restore(RegistryKey root, string key, object value)
        {
            using (RegistryKey k = root.CreateSubKey(key))
            {
                // With no value before the test, the value the test wrote is deleted.
                if (value == null)
                    k.DeleteValue("InstallGuid", false);
                else
                    k.SetValue("InstallGuid", value);
            }
        }
    }
}
