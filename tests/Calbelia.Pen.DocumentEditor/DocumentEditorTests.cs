/*
 * Runs the document editor's Main in-process, acts on its window from a timer, then checks the
 * result on disk. Each test sets a fresh temporary documents folder in the configuration before
 * the editor starts. Dispose restores the previous folder and deletes the temporary one. RunEditor
 * reaches the process-wide CommandManager singleton by reflection, swaps in a fresh manager with
 * the same executor types, and restores the original afterwards. Write builds documents of blank
 * A4 pages for Main to open.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Executors;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.DocumentEditor.Presentation;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// Runs DocumentEditor.Main as the launcher does, on documents of a repository of its own (the
    /// documents folder as the Organizer's first start builds it); the former folder is put back.
    /// </summary>
    public class DocumentEditorTests : IDisposable
    {
        /// <summary>
        /// Captured when the field is initialized, before the constructor changes the setting, so
        /// Dispose can put it back.
        /// </summary>
        private readonly string m_documentsDir = Calbelia.Pen.Configuration.DocumentsDir;
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "editor-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public DocumentEditorTests()
        {
            new Calbelia.FileSystem.AccessManager.Server.Installer().Install(new Hashtable());
            Calbelia.Pen.Configuration.DocumentsDir = m_folder;
            // Read only for the side effect of evaluating Startup.DocumentsDir after the new
            // folder is set; the string is discarded.
            Calbelia.Pen.HandwrittenData.Utilities.Startup.DocumentsDir.ToString();
        }

        public void Dispose()
        {
            Calbelia.Pen.Configuration.DocumentsDir = m_documentsDir;
            Directory.Delete(m_folder, true);
        }

        private string Write(string name, int pages)
        {
            Document document = new Document(Path.Combine(m_folder, name));
            for (int i = 0; i < pages; i++)
            {
                document.AddPage(Page.BlankPage(System.Drawing.Printing.PaperKind.A4));
            }
            // Saved through the factory's serializer; the returned full path is what Main receives
            // as its argument.
            DocumentSerializerFactory.Create().Save(document.Name, document);
            return document.Name;
        }

        /// <summary>
        /// Runs the editor's Main, lets the user act once its window shows, then closes the window.
        /// The editor gets a command manager of its own, as in its own process (with the executors
        /// that the controls' types register once), and the one of the other tests is put back.
        /// </summary>
        private static int RunEditor(string[] args, Action<EditorView> user)
        {
            // Private static field read by reflection; if the field were renamed, GetField would
            // return null and the next line would throw.
            FieldInfo instance = typeof(CommandManager).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic);
            CommandManager others = (CommandManager)instance.GetValue(null);
            CommandManager editors = new CommandManager();
            CopyExecutors(others, editors);
            instance.SetValue(null, editors);
            Exception failure = null;
            // The WinForms timer ticks on the thread that runs Main's message loop, so the
            // callback can touch the window directly.
            Timer timer = new Timer();
            timer.Interval = 500;
            timer.Tick += delegate
            {
                EditorView view = null;
                foreach (Form form in Application.OpenForms)
                {
                    // Keeps the last EditorView among the open forms; it stays null until the
                    // editor's window exists.
                    view = form as EditorView ?? view;
                }
                // Returns without stopping the timer, so the check repeats every 500 ms until the
                // window is shown.
                if (view == null || !view.Visible)
                {
                    return;
                }
                timer.Stop();
                try
                {
                    user(view);
                }
                catch (Exception e)
                {
                    // Kept and rethrown after Main returns, since throwing inside the tick would
                    // throw inside the editor's own message loop.
                    failure = e;
                    // No save question left open on the way out.
                    view.DocumentPreview.DocumentIsModified = false;
                }
                // Closing the window ends Main, which returns the exit code that the tests compare
                // with 0.
                view.Close();
            };
            timer.Start();
            try
            {
                int exitCode = DocumentEditor.Main(args);
                if (failure != null)
                {
                    throw new Exception("In the editor", failure);
                }
                return exitCode;
            }
            finally
            {
                timer.Dispose();
                // When no manager existed before, a new one with the editor's executor types is
                // put in, instead of null.
                if (others == null)
                {
                    others = new CommandManager();
                    CopyExecutors(editors, others);
                }
                instance.SetValue(null, others);
            }
        }

        private static void CopyExecutors(CommandManager from, CommandManager to)
        {
            // With no source manager there is nothing to copy.
            if (from == null)
            {
                return;
            }
            FieldInfo executors = typeof(CommandManager).GetField("m_executors", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (DictionaryEntry entry in (Hashtable)executors.GetValue(from))
            {
                // Registers a new executor of each registered executor's type under the same
                // command type, so the two managers share no executor instances.
                to.RegisterCommandExecutor((Type)entry.Key, (AbstractCommandExecutor)Activator.CreateInstance(entry.Value.GetType()));
            }
        }

        private static void Mouse(Control control, string handler, int x, int y)
        {
            // Calls a protected Control handler such as OnMouseDown by reflection, simulating a
            // left-button event at client coordinates without real input.
            MethodInfo method = typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            method.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void MainOpensTheDocumentOnTheGivenPage()
        {
            string path = Write("three.pen", 3);
            string opened = null;
            int page = -1;
            bool active = false;

            // The asserted SelectedPageIndex is 2 in a three-page document, so /page=2 is a
            // zero-based index and selects the last page.
            Assert.Equal(0, RunEditor(new string[] { path, "/page=2" }, view =>
            {
                opened = view.Controller.View.DocumentPreview.Document.Name;
                page = view.Controller.View.DocumentPreview.SelectedPageIndex;
                active = view.ActiveDocument == view.DocumentPreview.Document;
            }));

            Assert.Equal(path, opened);
            Assert.Equal(2, page);
            Assert.True(active);
        }

        [Fact]
        public void AStrokeDrawnAndSavedIsInTheFileLoadedAgain()
        {
            string path = Write("drawn.pen", 2);

            // /page=1 selects the second page, so the stroke is expected on Pages[1] and none on
            // Pages[0].
            Assert.Equal(0, RunEditor(new string[] { path, "/page=1" }, view =>
            {
                // Insert > Handwritten ink, a stroke on the page, then File > Save.
                view.Menu.MenuItems[3].MenuItems[2].PerformClick();
                Control page = view.DocumentPreview.SelectedPageControl;
                // A press, two moves and a release at the last point draw one stroke.
                Mouse(page, "OnMouseDown", 40, 40);
                Mouse(page, "OnMouseMove", 70, 60);
                Mouse(page, "OnMouseMove", 100, 90);
                Mouse(page, "OnMouseUp", 100, 90);
                view.Menu.MenuItems[0].MenuItems[1].PerformClick();
                // A save that succeeded clears the modified flag.
                Assert.False(view.DocumentPreview.DocumentIsModified);
            }));

            // ModelType.All loads the strokes too, which the counts below need.
            Document saved = DocumentSerializerFactory.Create().Load(path, Document.ModelType.All);
            Assert.Equal(0, saved.Pages[0].Strokes.Count);
            Assert.Equal(1, saved.Pages[1].Strokes.Count);
        }
    }
}
