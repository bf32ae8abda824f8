/*
 * Registers the image action's DLL under the Actions key before each test, remembering any earlier
 * value, and Dispose restores or deletes it, clears the other entries tests add, restores
 * Configuration.ImageFormat and deletes the temporary folder. Each test builds a PluginFactory
 * over a host with two one-stroke pages, calls LoadAllPlugins, then reads the Actions menu, runs
 * an action by its menu text, or queries its class, id and type. The process must be allowed to
 * write to HKLM and HKCR.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Calbelia.Pen;
using Calbelia.Pen.Export;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PlugIns.Business;
using Microsoft.Win32;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The action plug-ins as the Organizer and the editor load and run them: registered under
    /// HKLM ...\2.0\Actions (class name = DLL path), loaded by the PluginFactory, run on the
    /// documents their IPenProps gives.
    /// </summary>
    public class PluginFactoryTests : IDisposable
    {
        private const string ActionsKey = @"Software\Calbelia\ioSoftware\2.0\Actions";
        private const string ImageActionClass = "Calbelia.Pen.Actions.ImageActions.ImageAction";
        /// <summary>
        /// A class name with no DLL behind it.
        /// </summary>
        private const string MissingClass = "Calbelia.Tests.MissingAction";
        private const string NotesActionClass = "Calbelia.Pen.Actions.IBMActions.IBMAction";
        private const string MicrosoftActionClass = "Calbelia.Pen.Actions.MicrosoftActions.MicrosoftAction";

        /// <summary>
        /// The DLL beside the factory's assembly; CodeBase is a file URI, turned into a local path.
        /// </summary>
        private readonly string m_imageActionLocation;
        /// <summary>
        /// The earlier value or null, so Dispose can put the registry back as it was.
        /// </summary>
        private readonly object m_previousImageAction;
        /// <summary>
        /// Captured at construction because one test changes this static setting.
        /// </summary>
        private readonly ImageExportFormats m_previousImageFormat = Calbelia.Pen.Configuration.ImageFormat;
        /// <summary>
        /// A unique folder per test; tests count its files, so nothing else writes there.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "t027_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The host: a document of two pages, each with one stroke.
        /// </summary>
        private class Host : IPenProps
        {
            /// <summary>
            /// The name gives exported files their base: Notes.pen yields Notes 001.png and Notes
            /// 002.png.
            /// </summary>
            public Document Document = new Document("Notes.pen");

            /// <summary>
            /// No owner window, data is always reported available, and GetData wraps the one
            /// document in a new PluginsData on each call.
            /// </summary>
            public IWin32Window ParentWindow { get { return null; } }
            public bool DataAvailable { get { return true; } }
            public PluginsData GetData(object sender) { return new PluginsData(Document); }
        }

        public PluginFactoryTests()
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(PluginFactory).Assembly.CodeBase).LocalPath);
            m_imageActionLocation = Path.Combine(bin, "Calbelia.Pen.Actions.ImageActions.dll");
            // CreateSubKey opens the key if it exists and creates it otherwise.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ActionsKey))
            {
                m_previousImageAction = key.GetValue(ImageActionClass);
                key.SetValue(ImageActionClass, m_imageActionLocation);
            }
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ActionsKey))
            {
                // Restores the earlier entry, else removes the test's own; DeleteValue with false
                // ignores a missing value.
                if (m_previousImageAction != null)
                    key.SetValue(ImageActionClass, m_previousImageAction);
                else
                    key.DeleteValue(ImageActionClass, false);
                // Entries only some tests add are removed every time, present or not.
                key.DeleteValue(MissingClass, false);
                key.DeleteValue(NotesActionClass, false);
                key.DeleteValue(MicrosoftActionClass, false);
            }
            Calbelia.Pen.Configuration.ImageFormat = m_previousImageFormat;
            Directory.Delete(m_folder, true);
        }

        private static Host TwoPageHost()
        {
            Host host = new Host();
            for (int i = 0; i < 2; i++)
            {
                Page page = new Page();
                Area area = new Area("A1", "drawing", new Rectangle(0, 0, 400, 300));
                page.Areas.Add(area);
                // The first point differs per page, x 20 then 70, so the two pages are not
                // identical.
                PointF[] points = { new PointF(20 + i * 50, 20), new PointF(150, 120), new PointF(300, 250) };
                page.InsertStrokes(new ArrayList { new Stroke(0, points, new byte[] { 100, 100, 100 }, 0, 0, 1, Color.Black.ToArgb(), 2f) }, area, 1);
                host.Document.AddPage(page);
            }
            return host;
        }

        [Fact]
        public void TheImagePlugInIsLoadedFromItsRegistryEntryIntoTheActionsMenu()
        {
            PluginFactory factory = new PluginFactory(TwoPageHost());
            factory.LoadAllPlugins();

            MenuItem actions = new MenuItem("Actions");
            // The factory fills the menu from index 0 and returns the index after its last item,
            // here the item count.
            int end = factory.GetActionMenus(actions, 0, null);

            Assert.Equal(actions.MenuItems.Count, end);
            // The three default entries and a separator, then the export actions.
            Assert.Equal("Send as &E-mail", actions.MenuItems[0].Text);
            Assert.Equal("-", actions.MenuItems[3].Text);
            int exportIndex = -1;
            for (int i = 0; i < actions.MenuItems.Count; i++)
            {
                if (actions.MenuItems[i].Text == "Export as Image")
                    exportIndex = i;
            }
            Assert.True(exportIndex > 3);
            // Each action is also a command of the factory's CommandManager under its menu text.
            Assert.NotNull(factory.CommandManager.Commands["Export as Image"]);

            string pluginClass = null;
            int actionId = 0;
            IO_ACTIONTYPE actionType = IO_ACTIONTYPE.IO_EXPORT;
            // The menu text selects the action; class, id and type come back through the ref
            // arguments, overwriting their starting values.
            factory.GetApplicationInfo("Export as Image", ref pluginClass, ref actionId, ref actionType);
            Assert.Equal(ImageActionClass, pluginClass);
            Assert.Equal(128, actionId);
            Assert.Equal(IO_ACTIONTYPE.IO_EXPORT_AS_IMAGE, actionType);
        }

        [Fact]
        public void ExportAsImageWritesOnePngFilePerPage()
        {
            // PNG is chosen through the static configuration, not the call's arguments.
            Calbelia.Pen.Configuration.ImageFormat = ImageExportFormats.Png;
            PluginFactory factory = new PluginFactory(TwoPageHost());
            factory.LoadAllPlugins();

            // The silent form that the rules use: the target folder and true.
            Assert.Equal(ExecutionStatus.PluginFound, factory.ExecutePlugin("Export as Image", new object[] { m_folder, true }));

            string[] expected = { Path.Combine(m_folder, "Notes 001.png"), Path.Combine(m_folder, "Notes 002.png") };
            // The files are expected to appear after ExecutePlugin returns, so the test polls up
            // to 300 times 100 ms, 30 seconds, until the second page's file exists and is
            // non-empty, then waits 500 ms more before reading.
            for (int wait = 0; wait < 300 && !(File.Exists(expected[1]) && new FileInfo(expected[1]).Length > 0); wait++)
                Thread.Sleep(100);
            Thread.Sleep(500);

            // Exactly two files: one per page and nothing else.
            Assert.Equal(2, Directory.GetFiles(m_folder).Length);
            foreach (string file in expected)
            {
                using (Image image = Image.FromFile(file))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, image.RawFormat.Guid);
                    Assert.True(image.Width > 1 && image.Height > 1);
                }
            }
        }

        [Fact]
        public void APlugInWhoseDllIsMissingIsSkipped()
        {
            // The path points into the empty temporary folder, so the DLL does not exist.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ActionsKey))
                key.SetValue(MissingClass, Path.Combine(m_folder, "Missing.dll"));

            PluginFactory factory = new PluginFactory(TwoPageHost());
            factory.LoadAllPlugins();

            // The factory is expected to keep the image action and drop the entry whose DLL is
            // missing, without throwing.
            ArrayList items = factory.GetActionsTypes();
            Assert.Contains(items.ToArray(), item => ((PluginItem)item).PluginClass == ImageActionClass);
            Assert.DoesNotContain(items.ToArray(), item => ((PluginItem)item).PluginClass == MissingClass);
        }

        [Fact]
        public void SavingAsWordWithoutWordEndsQuietly()
        {
            // Word counts as installed when its CurVer is registered; its COM class can't start here.
            bool wordRegistered = Registry.ClassesRoot.OpenSubKey(@"Word.Application\CurVer") != null;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ActionsKey))
                key.SetValue(MicrosoftActionClass, Path.Combine(Path.GetDirectoryName(m_imageActionLocation), "Calbelia.Pen.Actions.MicrosoftActions.dll"));
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"Word.Application\CurVer"))
                key.SetValue(string.Empty, "Word.Application.11");
            try
            {
                PluginFactory factory = new PluginFactory(TwoPageHost());
                factory.LoadAllPlugins();

                // The action is found and run, and is expected to end without writing any file.
                Assert.Equal(ExecutionStatus.PluginFound, factory.ExecutePlugin("Word Document", new object[] { m_folder }));
                Assert.Empty(Directory.GetFiles(m_folder));
            }
            finally
            {
                // DeleteSubKeyTree with false does not throw when the tree is already gone.
                if (!wordRegistered)
                    Registry.ClassesRoot.DeleteSubKeyTree("Word.Application", false);
            }
        }

        [Fact]
        public void APageWalkGoesPastADocumentWithNoPages()
        {
            Document first = TwoPageHost().Document;
            Document last = TwoPageHost().Document;
            // Three documents with the middle one empty: the walk must step over it and count 2 +
            // 0 + 2 = 4 pages.
            PluginsData data = new PluginsData(new Document[] { first, new Document("Empty.pen"), last });

            int count = 0;
            // GetNextPage(true) starts from the first document; later calls continue and return
            // null at the end.
            for (Page page = data.GetNextPage(true); page != null; page = data.GetNextPage())
                count++;

            Assert.Equal(4, count);
        }
    
        [Fact]
        public void EachLotusNotesActionGetsTheIdOfItsOwnType()
        {
            // Notes counts as installed when its COM class is registered, as its setup does.
            bool notesRegistered = Registry.ClassesRoot.OpenSubKey(@"Notes.NotesSession\CLSID") != null;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ActionsKey))
                key.SetValue(NotesActionClass, Path.Combine(Path.GetDirectoryName(m_imageActionLocation), "Calbelia.Pen.Actions.IBMActions.dll"));
            // An empty key is enough; it is closed at once.
            Registry.ClassesRoot.CreateSubKey(@"Notes.NotesSession\CLSID").Close();
            try
            {
                PluginFactory factory = new PluginFactory(TwoPageHost());
                factory.LoadAllPlugins();

                string[] texts = { "Lotus Notes E-mail", "Lotus Notes Calendar Entry", "Lotus Notes To Do" };
                IO_ACTIONTYPE[] types = { IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL, IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR, IO_ACTIONTYPE.IO_EXPORT_AS_TODO };
                // Ids are listed per menu text, not ascending, so each text is checked against its
                // own id and type.
                int[] ids = { 0x20, 0x22, 0x21 };
                for (int i = 0; i < texts.Length; i++)
                {
                    string pluginClass = null;
                    int actionId = 0;
                    IO_ACTIONTYPE actionType = IO_ACTIONTYPE.IO_EXPORT;
                    factory.GetApplicationInfo(texts[i], ref pluginClass, ref actionId, ref actionType);
                    Assert.Equal(NotesActionClass, pluginClass);
                    Assert.Equal(ids[i], actionId);
                    Assert.Equal(types[i], actionType);
                }
            }
            finally
            {
                if (!notesRegistered)
                    Registry.ClassesRoot.DeleteSubKeyTree("Notes.NotesSession", false);
            }
        }
    }
}
