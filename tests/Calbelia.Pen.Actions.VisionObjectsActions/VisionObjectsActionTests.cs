/*
 * Tests the MyScript Notes action through the PluginFactory, with a shell script in place of
 * MyScript Notes. Each test gets a new instance. The constructor registers the action's DLL under
 * the Actions key and writes an executable script named MyScriptNotes.exe into a new temp folder.
 * Dispose removes that registration, the MyScript Notes key and the folder. Only the first test
 * points InstallDir at the folder; the second leaves the key absent and expects the action to be
 * neither listed nor run.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PlugIns.Business;
using Microsoft.Win32;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The MyScript Notes action as the rules run it (action 144): registered under HKLM Actions,
    /// loaded by the PluginFactory, available only where MyScript Notes is installed. MyScript
    /// Notes is not on this machine: its InstallDir holds a script that records its arguments.
    /// </summary>
    public class VisionObjectsActionTests : IDisposable
    {
        private const string ActionsKey = @"Software\Calbelia\ioSoftware\2.0\Actions";
        private const string ActionClass = "Calbelia.Pen.Actions.VisionObjectsActions.VisionObjectsAction";
        private const string MyScriptKey = @"SOFTWARE\Vision Objects\MyScript Notes";
        /// <summary>
        /// Unique per test instance; the first test registers it as the MyScript Notes InstallDir.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "t036_" + Guid.NewGuid().ToString("N"));

        private class Host : IPenProps
        {
            /// <summary>
            /// The first test looks for the saved copy under this name, MyNotes.pen, in the temp
            /// folder.
            /// </summary>
            public Document Document = new Document("MyNotes.pen");

            public IWin32Window ParentWindow { get { return null; } }
            public bool DataAvailable { get { return true; } }
            public PluginsData GetData(object sender) { return new PluginsData(Document); }
        }

        public VisionObjectsActionTests()
        {
            // The action DLL is taken from the folder of the PluginFactory assembly, found by
            // turning its CodeBase URI into a local path.
            string bin = Path.GetDirectoryName(new Uri(typeof(PluginFactory).Assembly.CodeBase).LocalPath);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ActionsKey))
                key.SetValue(ActionClass, Path.Combine(bin, "Calbelia.Pen.Actions.VisionObjectsActions.dll"));
            Directory.CreateDirectory(m_folder);
            // The script writes all its arguments, joined by spaces, to args.txt beside itself, so
            // the test can read how it was called.
            File.WriteAllText(Path.Combine(m_folder, "MyScriptNotes.exe"), "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/args.txt\"\n");
            // Waits for chmod to finish so that the script can be run before any test starts it.
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(m_folder, "MyScriptNotes.exe") + "\"").WaitForExit();
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ActionsKey))
                key.DeleteValue(ActionClass, false);
            // With throwOnMissingSubKey false this also passes after the test that never made the
            // key.
            Registry.LocalMachine.DeleteSubKeyTree(MyScriptKey, false);
            Directory.Delete(m_folder, true);
        }

        private static Host OnePageHost()
        {
            Host host = new Host();
            Page page = new Page();
            Area area = new Area("A1", "drawing", new Rectangle(0, 0, 400, 300));
            page.Areas.Add(area);
            PointF[] points = { new PointF(20, 20), new PointF(150, 120) };
            // One area holding one two-point stroke gives a one-page document; the first test
            // checks that the saved copy has exactly that one page.
            page.InsertStrokes(new ArrayList { new Stroke(0, points, new byte[] { 100, 100 }, 0, 0, 1, Color.Black.ToArgb(), 2f) }, area, 1);
            host.Document.AddPage(page);
            return host;
        }

        [Fact]
        public void MyScriptNotesOpensTheDocumentSavedInTheTempFolder()
        {
            // InstallDir is set before LoadAllPlugins, so MyScript Notes counts as installed when
            // the action is loaded.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(MyScriptKey))
                key.SetValue("InstallDir", m_folder);
            PluginFactory factory = new PluginFactory(OnePageHost());
            factory.LoadAllPlugins();

            Assert.Equal(ExecutionStatus.PluginFound, factory.ExecutePlugin(144, null));

            string args = Path.Combine(m_folder, "args.txt");
            // Polls for up to 30 seconds (300 × 100 ms). The extra 200 ms lets the script finish
            // writing args.txt after the file first appears.
            for (int wait = 0; wait < 300 && !File.Exists(args); wait++)
                Thread.Sleep(100);
            Thread.Sleep(200);
            string saved = Path.Combine(Path.GetTempPath(), "MyNotes.pen");
            // Expects the saved path first, then the flags, with the keyword dictionary file name
            // joined straight onto -p.
            Assert.Equal(saved + " -t -s -p" + KeywordDictionarySerializer.LongFileName + " -a", File.ReadAllText(args).Trim());
            Assert.Single(DocumentSerializerFactory.Create().Load(saved).Pages);
            File.Delete(saved);
        }

        [Fact]
        public void WithoutMyScriptNotesTheActionIsNotOffered()
        {
            PluginFactory factory = new PluginFactory(OnePageHost());
            factory.LoadAllPlugins();

            // The action must be absent from the listed action types, and running action 144 must
            // report PluginNotFound.
            Assert.DoesNotContain(factory.GetActionsTypes().ToArray(), item => ((PluginItem)item).PluginClass == ActionClass);
            Assert.Equal(ExecutionStatus.PluginNotFound, factory.ExecutePlugin(144, null));
        }
    }
}
