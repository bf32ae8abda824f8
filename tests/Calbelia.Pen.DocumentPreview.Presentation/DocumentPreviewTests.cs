/*
 * Drives a document preview control the way a user would, against real document files.
 * DocumentPreviewFixture points the documents setting at a fresh temporary folder, starts the file
 * access server, hosts one preview on a shown form and restores the setting when the class is
 * done. Each test writes its own document through Open. It then acts through the selection tool
 * bar (Click), the preview's context menus or its command manager, and checks pages, selection,
 * modified state and saved files. xUnit hands the same fixture to every test of
 * DocumentPreviewTests, so state such as the film strip's visibility and registered commands
 * carries from one test to the next.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.FileSystem.AccessManager;
using Calbelia.Notifications;
using Calbelia.Pen.DocumentPreview.Presentation;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Runtime.Remoting;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// One document preview for the whole class, as a program has one: its commands are registered
    /// once in the shared CommandManager. The file access server is registered as setup does. The documents
    /// folder is a repository of its own (set as the Options dialog does, built by Calbelia.Pen.HandwrittenData's Startup as the Organizer's
    /// start does); the former folder is put back.
    /// </summary>
    public class DocumentPreviewFixture : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this reads the former setting
        /// before the constructor replaces it, and Dispose can put it back.
        /// </summary>
        private readonly string m_documentsDir = Calbelia.Pen.Configuration.DocumentsDir;
        /// <summary>
        /// Unique per fixture and ending with a separator; Open combines document names onto it,
        /// and Dispose deletes it with everything in it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "preview-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        public readonly Form Form = new Form();
        public readonly DocumentPreview Preview;

        public DocumentPreviewFixture()
        {
            // Set before Startup is read on the next line, so the repository is built in the
            // temporary folder and not in the former one.
            Calbelia.Pen.Configuration.DocumentsDir = Folder;
            // Only the property read matters; the string is discarded.
            Calbelia.Pen.HandwrittenData.Utilities.Startup.DocumentsDir.ToString();
            new Calbelia.FileSystem.AccessManager.Server.Installer().Install(new Hashtable());
            // Fails the fixture at once if no engine object can be created, rather than later
            // inside a test.
            Assert.NotNull(Client.CreateObject(typeof(IEngine), 30000));
            Preview = new DocumentPreview();
            Preview.Dock = DockStyle.Fill;
            Form.Size = new Size(800, 700);
            Form.Controls.Add(Preview);
            Form.Show();
            Preview.IsEditor = true;
            // Runs once per test class, so every test works with the same commands in the
            // preview's command manager.
            Preview.InitializeCommands();
        }

        /// <summary>Writes a document of blank pages and opens it in the preview.</summary>
        public string Open(string name, int pages)
        {
            // The name is relative to Folder; the document's Name is then the full path, which is
            // what Open saves to and returns.
            Document document = new Document(Path.Combine(Folder, name));
            for (int i = 0; i < pages; i++)
            {
                document.AddPage(Page.BlankPage(System.Drawing.Printing.PaperKind.A4));
            }
            // Written to disk first, because the preview opens the document by its file name and
            // not from this object.
            DocumentSerializerFactory.Create().Save(document.Name, document);
            Preview.OpenDocument(document.Name);
            // Lets queued window messages run so the preview's controls show the opened document
            // before the test inspects them.
            Application.DoEvents();
            return document.Name;
        }

        /// <summary>Clicks a button of the selection tool bar, as the user does.</summary>
        public void Click(Func<SelectionToolBar, ToolBarButton> button)
        {
            // Looked up on every call; if no tool bar is found, Find gives null and the next line
            // throws.
            SelectionToolBar toolBar = Find<SelectionToolBar>(Preview);
            toolBar.ToolBar.OnButtonClick(toolBar.ToolBar, new ToolBarButtonClickEventArgs(button(toolBar)));
        }

        /// <summary>
        /// Depth-first search: each child is tested before its own children, and the first match in
        /// Controls order wins; null means no control of type T below parent.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public void Dispose()
        {
            Form.Dispose();
            Calbelia.Pen.Configuration.DocumentsDir = m_documentsDir;
            // Resets the folder's own attributes to Normal so a read-only flag does not stop the
            // recursive delete below.
            File.SetAttributes(Folder, FileAttributes.Normal);
            Directory.Delete(Folder, true);
        }
    }

    public class DocumentPreviewTests : IClassFixture<DocumentPreviewFixture>
    {
        /// <summary>
        /// A command that records the Data of each notification it runs for, so a test can see
        /// which events reached it and with what.
        /// </summary>
        private class RecordCommand : AbstractCommand
        {
            public readonly ArrayList Data = new ArrayList();

            public RecordCommand(string name) : base(name)
            {
            }

            public override void Execute(object sender, EventArgs e)
            {
                // The cast assumes NotificationEventArgs; any other event args throw here.
                Data.Add(((NotificationEventArgs)e).Data);
            }
        }

        /// <summary>Hands a key to the selector as its window's key press does.</summary>
        private class KeyedSelector : TimeSpanSelector
        {
            /// <summary>
            /// ProcessCmdKey is protected, which is why this subclass exists; the message it is
            /// given carries no window handle.
            /// </summary>
            public void Press(Keys keys)
            {
                Message message = Message.Create(IntPtr.Zero, 0x100, IntPtr.Zero, IntPtr.Zero);
                ProcessCmdKey(ref message, keys);
            }
        }

        private readonly DocumentPreviewFixture m_fixture;
        private readonly DocumentPreview m_preview;

        public DocumentPreviewTests(DocumentPreviewFixture fixture)
        {
            m_fixture = fixture;
            m_preview = fixture.Preview;
        }

        [Fact]
        public void PagesAreSelectedAddedRemovedAndRotatedEachUndoneAndRedone()
        {
            // Three blank pages; pages keeps the original Page objects so later checks compare the
            // very same objects.
            m_fixture.Open("three.pen", 3);
            Page[] pages = m_preview.Document.Pages;
            CommandManager manager = m_preview.CommandManager;

            // From the first page, Next page selects index 1 both in the preview and in the film
            // strip.
            m_fixture.Click(toolBar => toolBar.toolBarButtonNextPage);
            Assert.Equal(1, m_preview.SelectedPageIndex);
            Assert.Equal(new int[] { 1 }, m_preview.FilmStrip.SelectedPageIndexes);

            // Insert a blank page where the context menu is opened: over the selected page.
            Control page = m_preview.SelectedPageControl;
            // The pointer over the centre of the selected page makes the menu's insert act on that
            // page: the new page lands at index 1, giving 4 pages.
            Cursor.Position = page.PointToScreen(new Point(page.Width / 2, page.Height / 2));
            m_preview.PreviewContextMenu.MenuItems[0].PerformClick();
            Assert.Equal(4, m_preview.Document.Pages.Length);
            Assert.DoesNotContain(m_preview.Document.Pages[1], pages);
            Assert.True(m_preview.DocumentIsModified);
            manager.UndoLastCommand();
            // Undo gives back the same three Page objects and clears the modified flag, so undoing
            // the only change counts as unmodified.
            Assert.Equal(pages, m_preview.Document.Pages);
            Assert.False(m_preview.DocumentIsModified);
            manager.RedoLastCommand();
            Assert.Equal(4, m_preview.Document.Pages.Length);
            Assert.Equal(4, m_preview.FilmStrip.AllPages.Length);

            // Remove the selected page (the blank one) from the film strip's menu.
            m_preview.SelectPage(1);
            // Item 1 removes the selected page; with the blank page at index 1 gone, the three
            // originals remain in order in both the document and the film strip.
            m_preview.FilmStripItemContextMenu.MenuItems[1].PerformClick();
            Assert.Equal(pages, m_preview.Document.Pages);
            Assert.Equal(pages, m_preview.FilmStrip.AllPages);
            manager.UndoLastCommand();
            Assert.Equal(4, m_preview.Document.Pages.Length);
            // After undo, the blank page is back at index 1 and the originals sit at 0, 2 and 3.
            Assert.Equal(new Page[] { pages[0], pages[1], pages[2] }, new Page[] { m_preview.Document.Pages[0], m_preview.Document.Pages[2], m_preview.Document.Pages[3] });
            manager.RedoLastCommand();
            Assert.Equal(pages, m_preview.Document.Pages);

            // Rotate the selected page to the right.
            m_preview.SelectPage(2);
            // Item 3 rotates right: Angle_0 becomes Angle_90, undo returns Angle_0, redo Angle_90
            // again, and the selection stays at index 2 throughout.
            m_preview.FilmStripItemContextMenu.MenuItems[3].PerformClick();
            Assert.Equal(Page.OrientationType.Angle_90, m_preview.SelectedPageControl.RotationAngle);
            manager.UndoLastCommand();
            Assert.Equal(Page.OrientationType.Angle_0, m_preview.SelectedPageControl.RotationAngle);
            manager.RedoLastCommand();
            Assert.Equal(Page.OrientationType.Angle_90, m_preview.SelectedPageControl.RotationAngle);
            Assert.Equal(2, m_preview.SelectedPageIndex);
        }

        [Fact]
        public void SavingAModifiedDocumentWritesItUnderTheEngineLock()
        {
            string path = m_fixture.Open("saved.pen", 3);
            // Cleared first, so the later check shows that SaveDocument itself set the flag.
            m_preview.InternalSave = false;
            m_preview.PreviewContextMenu.MenuItems[0].PerformClick();
            Assert.True(m_preview.DocumentIsModified);

            Assert.True(m_preview.SaveDocument());

            // Only the save through the engine's file marks the change as the preview's own.
            Assert.True(m_preview.InternalSave);
            Assert.False(m_preview.DocumentIsModified);
            // Read back from disk: the file holds 3 + 1 = 4 pages.
            Assert.Equal(4, DocumentSerializerFactory.Create().Load(path, Document.ModelType.All).Pages.Length);
            // Adding the file to the engine again and finding it unlocked shows the save released
            // the engine's lock.
            IFile other = m_preview.AccessEngine.Engine.AddFile(path);
            Assert.False(other.IsLocked);
        }

        [Fact]
        public void TheTimeLineToolShowsTheTimeLine()
        {
            m_fixture.Open("timeline.pen", 2);

            m_fixture.Click(toolBar => toolBar.ToolBarButtonTimeLine);
            Assert.True(m_preview.TimeLineVisible);

            m_fixture.Click(toolBar => toolBar.ToolBarButtonLasso);
            Assert.False(m_preview.TimeLineVisible);
        }

        [Fact]
        public void CtrlArrowsBelowTheFirstLayerStartStayAndJumpOnlyForward()
        {
            // As the time line makes it, before a page's layers are given to it: only the end is a boundary.
            KeyedSelector selector = new KeyedSelector();
            selector.Maximum = 100;
            // Maximum 100, ValueC2 50 and ValueC1 left at 0: Ctrl+Left keeps ValueC1 at 0, and
            // Ctrl+Up moves ValueC2 from 50 to the end, 100.
            selector.ValueC2 = 50;
            selector.Press(Keys.Control | Keys.Left);
            Assert.Equal(0, selector.ValueC1);
            selector.Press(Keys.Control | Keys.Up);
            Assert.Equal(100, selector.ValueC2);

            // Layers that start after the cursor: back stays, forward goes to the first start.
            selector.UpdateData(40, new int[] { 10, 25 });
            selector.ValueC2 = 40;
            // With layer starts 10 and 25 and ValueC1 at 0, no start lies before the cursor, so
            // Ctrl+Left leaves 0 and Ctrl+Right stops at 10, the nearer start.
            selector.Press(Keys.Control | Keys.Left);
            Assert.Equal(0, selector.ValueC1);
            selector.Press(Keys.Control | Keys.Right);
            Assert.Equal(10, selector.ValueC1);
        }

        [Fact]
        public void TheFilmStripButtonHidesAndShowsTheFilmStrip()
        {
            m_fixture.Open("filmstrip.pen", 3);
            // Set first because the fixture is shared and an earlier test may have left the film
            // strip hidden.
            m_preview.FilmStripVisible = true;

            m_fixture.Click(toolBar => toolBar.toolBarButtonfilmStrip);
            Assert.False(m_preview.FilmStripVisible);
            m_fixture.Click(toolBar => toolBar.toolBarButtonfilmStrip);
            Assert.True(m_preview.FilmStripVisible);

            // Other commands leave it as the user set it.
            m_fixture.Click(toolBar => toolBar.toolBarButtonNextPage);
            Assert.True(m_preview.FilmStripVisible);
        }

        [Fact]
        public void DocumentModifiedRunsTheCommandsBoundToIt()
        {
            m_fixture.Open("modified.pen", 2);
            RecordCommand record = new RecordCommand("DocumentPreviewTests.DocumentModified");
            // Added to the process-wide CommandManager and never removed, so it stays registered
            // for the rest of the run; its name belongs to this test alone.
            CommandManager.Instance.Commands.Add(record);
            // Binds the command to this preview's DocumentModified event, so it runs whenever that
            // event fires.
            record.InvocationContexts.Add(m_preview, DocumentPreviewEvents.DocumentModified);

            m_preview.PreviewContextMenu.MenuItems[0].PerformClick();

            // The expected array holds one item: inserting a page raises DocumentModified once,
            // with the document as the notification's data.
            Assert.Equal(new object[] { m_preview.Document }, record.Data.ToArray());
        }
    }
}
