/*
 * Calls the shell extension's context menu, column and info tip objects directly through their
 * pointer-based methods, the way the Windows shell calls them. WriteDocument saves a one-page A4
 * document with a chosen subject and returns its path. ColumnData fills the column request
 * structures by hand and turns the returned VARIANT into a managed object. The group test points
 * the product folder registry value at the test's base folder for the duration and restores it
 * afterwards.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.ShellExtension;
using Microsoft.Win32;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// unsafe lets the tests take the addresses of structures and pass raw pointers to the shell
    /// interfaces.
    /// </summary>
    public unsafe class ShellExtensionTests
    {
        private static string WriteDocument(string folder, string subject)
        {
            Directory.CreateDirectory(folder);
            // The document's name is its full path, used both as the save target and as the return
            // value.
            Document document = new Document(Path.Combine(folder, "notes.pen"));
            document.EditableDocumentInformation.Subject = subject;
            document.AddPage(Page.BlankPage(System.Drawing.Printing.PaperKind.A4));
            DocumentSerializerFactory.Create().Save(document.Name, document);
            return document.Name;
        }

        /// <summary>Gives the column's data for the file, or null when the column declines it.</summary>
        private static object ColumnData(string file, string extension, uint index)
        {
            // GetColumnInfo fills info for the given column index; its scid then tells GetItemData
            // which column is asked for.
            Column column = new Column();
            SHCOLUMNINFO info;
            Assert.Equal(0, column.GetColumnInfo(index, &info));
            SHCOLUMNDATA data = new SHCOLUMNDATA();
            // The structure starts zeroed, so the characters after the copied path end it; the
            // path must be shorter than the buffer.
            for (int i = 0; i < file.Length; i++)
                data.wszFile[i] = file[i];
            tagVARIANT value = new tagVARIANT();
            // Pins the extension string so its pointer stays valid; the GetItemData call has to
            // happen inside this block.
            fixed (char* ext = extension)
            {
                data.pwszExt = ext;
                // Any result other than 0 counts as the column declining the file and gives null.
                return column.GetItemData(&info.scid, &data, &value) == 0 ? Marshal.GetObjectForNativeVariant(new IntPtr(&value)) : null;
            }
        }

        [Fact]
        public void GroupCommandOnTwoFilesRunsTheOrganizerAndGivesOneDocument()
        {
            // The Organizer is found in the product folder, as setup records it (the test runner
            // may run a shadow copy of Calbelia.Pen.dll elsewhere).
            RegistryKey paths = Registry.CurrentUser.CreateSubKey(Calbelia.Pen.Configuration.ProductRootKey.TrimEnd('\\') + @"\Paths");
            object productDir = paths.GetValue("ProductDir");
            // The previous value is kept in productDir so the finally block can restore or delete
            // it.
            paths.SetValue("ProductDir", AppDomain.CurrentDomain.BaseDirectory);
            try
            {
                using (OrganizerRepository repository = new OrganizerRepository())
                {
                    string first = repository.Write("first.pen", 1, new DateTime(2007, 3, 1));
                    string second = repository.Write("second.pen", 1, new DateTime(2007, 3, 2));

                    Menu menu = new Menu();
                    // Wraps the two paths as a COM data object and takes its raw interface
                    // pointer, which Initialize receives as the shell's selection.
                    IntPtr selection = Marshal.GetComInterfaceForObject(new Calbelia.Pen.ShellExtension.Example.DropFiles(new[] { first, second }), typeof(System.Runtime.InteropServices.ComTypes.IDataObject));
                    Assert.Equal(0, menu.Initialize(null, (Calbelia.Pen.ShellExtension.IDataObject*)selection, null));
                    // Command ids may run from 0 to 0x7FFF; the returned count of added items is
                    // used below to pick one by position.
                    int count = menu.QueryContextMenu(null, 0, 100, 0x7FFF, 0);

                    // Group and Properties come last (one-page documents offer no Ungroup).
                    _CMINVOKECOMMANDINFO invoke = new _CMINVOKECOMMANDINFO { lpVerb = (sbyte*)(count - 2) };
                    // The shell structures carry their own size, which the callee reads in cbSize.
                    invoke.cbSize = (uint)sizeof(_CMINVOKECOMMANDINFO);
                    Assert.Equal(0, menu.InvokeCommand(&invoke));

                    // Grouping leaves one .pen file in the folder, and the first file now holds
                    // both pages.
                    Assert.Single(Directory.GetFiles(repository.Folder, "*.pen"));
                    Assert.Equal(2, OrganizerRepository.Pages(first));
                }
            }
            finally
            {
                // The value was set above, so DeleteValue finds it here and does not throw.
                if (productDir == null)
                    paths.DeleteValue("ProductDir");
                else
                    paths.SetValue("ProductDir", productDir);
                paths.Close();
            }
        }

        [Fact]
        public void ColumnDataOfAPenFileIsItsSubjectAndOtherFilesAreDeclined()
        {
            string folder = Path.Combine(Path.GetTempPath(), "t032_" + Guid.NewGuid().ToString("N"));
            try
            {
                string file = WriteDocument(folder, "Budget 2007");
                // Column index 1 gives the subject of a .pen file.
                Assert.Equal("Budget 2007", ColumnData(file, ".pen", 1));
                // The same file given a .txt extension is declined, so ColumnData returns null.
                Assert.Null(ColumnData(file, ".txt", 1));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void InfoTipOfAPenFileNamesItsSubject()
        {
            string folder = Path.Combine(Path.GetTempPath(), "t032_" + Guid.NewGuid().ToString("N"));
            try
            {
                InfoTip infoTip = new InfoTip();
                infoTip.Load(WriteDocument(folder, "Travel plan"), 0);
                ushort* tip;
                // GetInfoTip allocates the text with the COM task allocator; the caller frees it,
                // as done after the check.
                Assert.Equal(0, infoTip.GetInfoTip(0, &tip));
                Assert.Contains("Travel plan", Marshal.PtrToStringUni(new IntPtr(tip)));
                Marshal.FreeCoTaskMem(new IntPtr(tip));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
