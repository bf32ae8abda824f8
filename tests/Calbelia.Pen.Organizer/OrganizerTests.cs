/*
 * Exercises the Organizer end to end against a temporary documents repository. OrganizerRepository
 * points the documents setting at a fresh folder, writes documents with chosen download times and
 * page counts, and on Dispose restores the setting and deletes the folder. The grouping tests
 * start the launcher executable under mono as a separate process with /group or /ungroup, then
 * check its exit code and the files left in the folder and its Trash. The window tests call
 * Organizer.Main inside Run, where a half-second timer acts as the user from within the window's
 * own message loop and closes the window, which lets Main return.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Runtime.Remoting;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// A repository of its own as the documents folder (set in the settings as the Options dialog does,
    /// built by Calbelia.Pen.HandwrittenData's Startup as the Organizer's first start does); the former folder is put back.
    /// </summary>
    public class OrganizerRepository : IDisposable
    {
        /// <summary>
        /// Read when the object is built, before the constructor changes the setting, so Dispose
        /// can restore it.
        /// </summary>
        private readonly string m_documentsDir = Calbelia.Pen.Configuration.DocumentsDir;
        /// <summary>
        /// Unique per instance and ending with a separator; each test creates its own repository in
        /// a using block, so Dispose deletes it even when an assertion fails.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "organizer-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public OrganizerRepository()
        {
            Calbelia.Pen.Configuration.DocumentsDir = Folder;
            // Reading the property after the setting changes builds the repository in the new
            // folder; the string itself is discarded.
            Calbelia.Pen.HandwrittenData.Utilities.Startup.DocumentsDir.ToString();
            // Mono keeps registry changes in memory: write them out for the launched programs.
            using (Microsoft.Win32.RegistryKey paths = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Calbelia\ioSoftware\2.0\Paths", true))
            {
                // The key must already exist: OpenSubKey with write access returns null for a
                // missing key, and Flush would then throw.
                paths.Flush();
            }
        }

        /// <summary>Writes a document of blank pages, downloaded at the given time.</summary>
        public string Write(string name, int pages, DateTime downloaded)
        {
            // The name is relative to Folder and may include a subfolder, which must exist first,
            // as Work does in the window test.
            Document document = new Document(Path.Combine(Folder, name));
            // The download time decides which document receives the pages when documents are
            // grouped, as the group tests check.
            document.HistoryInformation.LastDownloaded = downloaded;
            for (int i = 0; i < pages; i++)
            {
                document.AddPage(Page.BlankPage(System.Drawing.Printing.PaperKind.A4));
            }
            // Saved under Name, the full path, which Write returns so it can be passed to the
            // launcher.
            DocumentSerializerFactory.Create().Save(document.Name, document);
            return document.Name;
        }

        /// <summary>Runs the Organizer's window as its launcher does, with the tray program's synchronizer, which the
        /// window connects to at its start; the tick handler does the user's part every half second.</summary>
        public static void Run(EventHandler tick)
        {
            // Both are disposed after Main returns; a Windows Forms timer ticks on this thread
            // only while a message loop runs, here the one inside Main.
            using (Form tray = new Form())
            using (Timer timer = new Timer())
            {
                // Started before Main because the window connects to the synchronizer when it
                // starts.
                Calbelia.Pen.Synchronizer.Engine.Start(tray);
                timer.Interval = 500;
                timer.Tick += tick;
                timer.Start();
                try
                {
                    // Blocks until the tick handler closes the window; Main must return 0.
                    Assert.Equal(0, Calbelia.Pen.Organizer.Organizer.Main(new string[0]));
                }
                finally
                {
                    // In finally, so the synchronizer stops and the registration is restored even
                    // when Main throws or the assertion fails.
                    Calbelia.Pen.Synchronizer.Engine.Stop();
                    // Publishing from this test host registered the host's program as the server: put back the tray program.
                    LocalServer.Register(typeof(Calbelia.Pen.Synchronizer.ISynchronizer), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calbelia.Pen.TrayIcon.exe"));
                }
            }
        }

        public static int Pages(string path)
        {
            // Loads the whole model from disk, so the count reflects what the launcher wrote, not
            // an object in memory.
            return DocumentSerializerFactory.Create().Load(path, Document.ModelType.All).Pages.Length;
        }

        public void Dispose()
        {
            Calbelia.Pen.Configuration.DocumentsDir = m_documentsDir;
            File.SetAttributes(Folder, FileAttributes.Normal);
            Directory.Delete(Folder, true);
        }
    }

    public class OrganizerTests
    {
        /// <summary>Runs the Organizer's launcher as the shell extension does and gives its exit code.</summary>
        private static int RunLauncher(params string[] args)
        {
            // The executable path is mono's first argument, in quotes; each further argument gets
            // quotes of its own, so temporary paths with spaces stay whole.
            string arguments = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calbelia.Pen.Organizer.Launcher.exe") + "\"";
            foreach (string arg in args)
            {
                arguments += " \"" + arg + "\"";
            }
            // With UseShellExecute false, mono is started directly as a program with these
            // arguments.
            ProcessStartInfo startInfo = new ProcessStartInfo("mono", arguments);
            startInfo.UseShellExecute = false;
            using (Process launcher = Process.Start(startInfo))
            {
                // Waits up to 60 seconds; if the launcher has not exited by then, the assertion
                // fails before the exit code is read.
                Assert.True(launcher.WaitForExit(60000));
                return launcher.ExitCode;
            }
        }

        [Fact]
        public void GroupMakesOneDocumentAndUngroupSplitsItAgain()
        {
            using (OrganizerRepository repository = new OrganizerRepository())
            {
                // Documents are grouped in the order of their downloads: the oldest receives the pages.
                string first = repository.Write("first.pen", 1, new DateTime(2007, 3, 1));
                string second = repository.Write("second.pen", 1, new DateTime(2007, 3, 2));

                Assert.Equal(0, RunLauncher("/group", first, second));

                // The first document receives the pages; the other one goes to the Trash.
                Assert.Equal(2, OrganizerRepository.Pages(first));
                Assert.False(File.Exists(second));
                // The removed document is moved whole into the Trash folder under the repository,
                // still holding its one page.
                Assert.Equal(1, OrganizerRepository.Pages(Path.Combine(repository.Folder, Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName, "second.pen")));

                Assert.Equal(0, RunLauncher("/ungroup", first));

                // GetFiles searches only the top folder, so the Trash's documents are not counted:
                // ungroup leaves two one-page documents here.
                string[] documents = Directory.GetFiles(repository.Folder, "*.pen");
                Assert.Equal(2, documents.Length);
                Assert.All(documents, document => Assert.Equal(1, OrganizerRepository.Pages(document)));
                // Ungroup moves the grouped document itself to the Trash as well.
                Assert.True(File.Exists(Path.Combine(repository.Folder, Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName, "first.pen")));
            }
        }

        [Fact]
        public void GroupOrdersThePagesOfANotebookByPageNumber()
        {
            using (OrganizerRepository repository = new OrganizerRepository())
            {
                // tenth is downloaded first, so by download order alone it would receive the
                // pages.
                string tenth = repository.Write("tenth.pen", 1, new DateTime(2007, 3, 1));
                string ninth = repository.Write("ninth.pen", 1, new DateTime(2007, 3, 2));
                foreach (string path in new string[] { tenth, ninth })
                {
                    Document document = DocumentSerializerFactory.Create().Load(path, Document.ModelType.All);
                    // The addresses differ only in their last part, 10 against 9; compared as text
                    // the 10 would come first, so the expected order shows numeric ordering.
                    document.Pages[0].Address = path == tenth ? "21.0.0.10" : "21.0.0.9";
                    DocumentSerializerFactory.Create().Save(path, document);
                }

                Assert.Equal(0, RunLauncher("/group", tenth, ninth));

                // Here the pages end up in ninth's file and tenth's file is gone, though tenth was
                // downloaded earlier.
                Document grouped = DocumentSerializerFactory.Create().Load(ninth, Document.ModelType.All);
                Assert.Equal(new string[] { "21.0.0.9", "21.0.0.10" }, new string[] { grouped.Pages[0].Address, grouped.Pages[1].Address });
                Assert.False(File.Exists(tenth));
            }
        }

        [Fact]
        public void UngroupOfAOnePageDocumentFailsAndKeepsIt()
        {
            using (OrganizerRepository repository = new OrganizerRepository())
            {
                string single = repository.Write("single.pen", 1, DateTime.Now);

                // Any nonzero exit code passes, and the file must still hold its one page.
                Assert.NotEqual(0, RunLauncher("/ungroup", single));
                Assert.Equal(1, OrganizerRepository.Pages(single));
            }
        }

        /// <summary>
        /// Depth-first, each child before its children; a match needs both the type and the exact
        /// Name, and null means none below parent.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = (child is T && child.Name == name) ? (T)child : Find<T>(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        [Fact]
        public void FolderPaneRefilledWithFewerFoldersHighlightsTheHoveredFolder()
        {
            using (Form form = new Form())
            using (Calbelia.Pen.Organizer.Presentation.FolderPane pane = new Calbelia.Pen.Organizer.Presentation.FolderPane())
            {
                pane.Dock = DockStyle.Fill;
                form.Controls.Add(pane);
                form.Show();
                ListView list = Find<ListView>(pane, "m_listView");
                pane.AddInboxFolder();
                pane.AddAllFolder();
                pane.AddTrashFolder();
                Application.DoEvents();
                // A drag hovers the Trash, the last folder; then the pane is built again with fewer folders.
                pane.GetHoveredFolderName(list.PointToScreen(list.GetItemRect(2).Location + new System.Drawing.Size(2, 2)));
                // After Clear and a single Inbox, the list has one item, so the hovered index 2 no
                // longer exists.
                pane.Clear();
                pane.AddInboxFolder();
                Application.DoEvents();
                // Hovering the first item must give Inbox and mark it with the grey highlight.
                Assert.Equal("Inbox", pane.GetHoveredFolderName(list.PointToScreen(list.GetItemRect(0).Location + new System.Drawing.Size(2, 2))));
                Assert.Equal(System.Drawing.Color.Gray, list.Items[0].BackColor);
            }
        }

        [Fact]
        public void WindowOpensOnTheRepositoryAndListsTheDocumentsOfAFolder()
        {
            using (OrganizerRepository repository = new OrganizerRepository())
            {
                Directory.CreateDirectory(Path.Combine(repository.Folder, "Work"));
                repository.Write(Path.Combine("Work", "minutes.pen"), 1, DateTime.Now);
                repository.Write(Path.Combine("Work", "sketch.pen"), 2, DateTime.Now);
                string[] folders = null;
                string[] documents = null;
                OrganizerRepository.Run(delegate(object timer, EventArgs e)
                {
                    // Skips ticks until the Organizer's window is open and shown.
                    if (Application.OpenForms.Count == 0 || !Application.OpenForms[0].Visible)
                    {
                        return;
                    }
                    Form window = Application.OpenForms[0];
                    ListView folderList = Find<ListView>(Find<Control>(window, "m_folderPane"), "m_listView");
                    // On the first tick with the window shown, the folder names are recorded and
                    // Work is selected, then the tick returns so the document list is read on a
                    // later tick.
                    if (folders == null)
                    {
                        folders = new string[folderList.Items.Count];
                        for (int i = 0; i < folders.Length; i++)
                        {
                            folders[i] = folderList.Items[i].Text;
                        }
                        // The user clicks the folder.
                        folderList.Items[Array.IndexOf(folders, "Work")].Selected = true;
                        return;
                    }
                    ListView documentList = Find<ListView>(window, "m_userListView");
                    documents = new string[documentList.Items.Count];
                    for (int i = 0; i < documents.Length; i++)
                    {
                        documents[i] = documentList.Items[i].Text;
                    }
                    ((Timer)timer).Stop();
                    window.Close();
                });

                // The repository's own folder appears under its last path segment: Folder ends
                // with a separator, which is trimmed because GetFileName would otherwise give an
                // empty string.
                Assert.Equal(new string[] { "Inbox", "All", "Search", Path.GetFileName(repository.Folder.TrimEnd(Path.DirectorySeparatorChar)), "Work", "Samples", "Trash" }, folders);
                // Sorted because the test does not rely on the list's order.
                Array.Sort(documents);
                Assert.Equal(new string[] { "minutes.pen", "sketch.pen" }, documents);
            }
        }
    }

    /// <summary>A class of its own: the Organizer's window runs once per process.</summary>
    public class OrganizerEditPageTests
    {
        [Fact]
        public void FilmStripOffersEditPageForTheSelectedPage()
        {
            using (OrganizerRepository repository = new OrganizerRepository())
            {
                repository.Write("sketch.pen", 2, DateTime.Now);
                // Stays null unless the tick reaches the film strip, so Assert.True fails if it
                // never does.
                bool? offered = null;
                OrganizerRepository.Run(delegate(object timer, EventArgs e)
                {
                    if (Application.OpenForms.Count == 0 || !Application.OpenForms[0].Visible)
                    {
                        return;
                    }
                    Calbelia.Pen.Organizer.Presentation.OrganizerView window = (Calbelia.Pen.Organizer.Presentation.OrganizerView)Application.OpenForms[0];
                    // Until a document is open, each tick selects the repository folder and then
                    // the first listed document, trying again next tick while the list is empty.
                    if (window.DocumentPreview.Document == null)
                    {
                        // The user clicks the documents folder, then the document.
                        ListView folderList = (ListView)window.Controls.Find("m_folderPane", true)[0].Controls.Find("m_listView", true)[0];
                        foreach (ListViewItem folder in folderList.Items)
                        {
                            folder.Selected = folder.Text == Path.GetFileName(repository.Folder.TrimEnd(Path.DirectorySeparatorChar));
                        }
                        ListView documentList = (ListView)window.Controls.Find("m_userListView", true)[0];
                        if (documentList.Items.Count > 0)
                        {
                            documentList.Items[0].Selected = true;
                        }
                        return;
                    }
                    ((Timer)timer).Stop();
                    // The user clicks the second page in the film strip and opens its context menu.
                    window.DocumentPreview.SelectPage(1);
                    // Refreshes command states so the menu item's visibility reflects the page
                    // just selected before it is read.
                    Calbelia.CommandManagement.CommandManager.Instance.RefreshUserInterface();
                    offered = window.DocumentPreview.FilmStripItemContextMenu.MenuItems[0].Visible;
                    window.Close();
                });
                Assert.True(offered, "Edit page is not offered");
            }
        }
    }

    /// <summary>A class of its own: the Organizer's window runs once per process.</summary>
    public class OrganizerGroupTests
    {
        [Fact]
        public void GroupDialogsOkLeavesTheWindowUsableAndListsTheGroupedDocument()
        {
            using (OrganizerRepository repository = new OrganizerRepository())
            {
                repository.Write("first.pen", 1, new DateTime(2007, 3, 1));
                repository.Write("second.pen", 1, new DateTime(2007, 3, 2));
                bool grouped = false;
                bool? enabled = null;
                // rows starts null; concatenation treats null as empty, so the first row is
                // appended as it is.
                string rows = null;
                OrganizerRepository.Run(delegate(object timer, EventArgs e)
                {
                    if (Application.OpenForms.Count == 0 || !Application.OpenForms[0].Visible)
                    {
                        return;
                    }
                    Form window = Application.OpenForms[0];
                    ListView documentList = (ListView)window.Controls.Find("m_userListView", true)[0];
                    // A visible Group dialog is handled first on every tick: OK is clicked and the
                    // tick ends.
                    foreach (Form dialog in Application.OpenForms)
                    {
                        if (dialog is Calbelia.Pen.Organizer.Presentation.DocumentGroupingView && dialog.Visible)
                        {
                            // The user clicks OK in the Group dialog (the first use of the dialog).
                            ((Button)dialog.Controls.Find("m_okButton", true)[0]).PerformClick();
                            return;
                        }
                    }
                    if (!grouped)
                    {
                        // The user clicks the documents folder, selects both documents, then Action → Group.
                        ListView folderList = (ListView)window.Controls.Find("m_folderPane", true)[0].Controls.Find("m_listView", true)[0];
                        foreach (ListViewItem folder in folderList.Items)
                        {
                            folder.Selected = folder.Text == Path.GetFileName(repository.Folder.TrimEnd(Path.DirectorySeparatorChar));
                        }
                        // Both documents are selected only once both are listed; grouped is set at
                        // that point so the menu command is started only once.
                        if (documentList.Items.Count == 2)
                        {
                            documentList.Items[0].Selected = documentList.Items[1].Selected = true;
                            grouped = true;
                            // Clicked after this tick, as Mono runs no tick of a timer while its tick runs.
                            window.BeginInvoke(new MethodInvoker(window.Menu.MenuItems[4].MenuItems[0].PerformClick));
                        }
                        return;
                    }
                    ((Timer)timer).Stop();
                    // Read after the dialog has closed, to see whether the window was enabled
                    // again.
                    enabled = window.Enabled;
                    foreach (ListViewItem row in documentList.Items)
                    {
                        // Each row adds its text and its third column; after grouping only
                        // first.pen is expected, with 2 in that column.
                        rows += row.Text + " " + row.SubItems[2].Text + ";";
                    }
                    // Mono's disabled window ignores Close.
                    window.Enabled = true;
                    window.Close();
                });
                Assert.True(enabled, "the Organizer's window stays disabled");
                Assert.Equal("first.pen 2;", rows);
            }
        }
    }
}
