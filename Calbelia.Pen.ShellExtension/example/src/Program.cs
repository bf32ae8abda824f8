// Stands in for Windows Explorer, the host of the shell extension: it does Explorer's part for .pen
// files and no more. It creates the four handlers and calls them through their shell interfaces:
// the context menu (and, if a command number is given, that command), the detail columns, the
// info tip and the thumbnail (saved as <file>.thumbnail.png).
// Usage: Calbelia.Pen.ShellExtension.Example.exe file.pen [file2.pen ...] [command number]
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using Calbelia.Pen.ShellExtension;

namespace Calbelia.Pen.ShellExtension.Example
{
    /// <summary>
    /// The selection as Explorer hands it to a context menu handler: a data object giving CF_HDROP.
    /// </summary>
    public class DropFiles : System.Runtime.InteropServices.ComTypes.IDataObject
    {
        private readonly string[] m_files;

        public DropFiles(string[] files)
        {
            m_files = files;
        }

        /// <summary>A DROPFILES header (20 bytes, wide names) and the double-NUL-ended file list.</summary>
        public void GetData(ref FORMATETC format, out STGMEDIUM medium)
        {
            byte[] names = Encoding.Unicode.GetBytes(string.Join("\0", m_files) + "\0\0");
            IntPtr drop = Marshal.AllocHGlobal(20 + names.Length);
            Marshal.Copy(new int[] { 20, 0, 0, 0, 1 }, 0, drop, 5);
            Marshal.Copy(names, 0, drop + 20, names.Length);
            medium = new STGMEDIUM();
            medium.tymed = TYMED.TYMED_HGLOBAL;
            medium.unionmember = drop;
        }

        public void GetDataHere(ref FORMATETC format, ref STGMEDIUM medium) { throw new NotSupportedException(); }
        public int QueryGetData(ref FORMATETC format) { return format.cfFormat == 15 ? 0 : 1; }
        public int GetCanonicalFormatEtc(ref FORMATETC formatIn, out FORMATETC formatOut) { formatOut = formatIn; return 1; }
        public void SetData(ref FORMATETC format, ref STGMEDIUM medium, bool release) { throw new NotSupportedException(); }
        public IEnumFORMATETC EnumFormatEtc(DATADIR direction) { throw new NotSupportedException(); }
        public int DAdvise(ref FORMATETC format, ADVF advf, IAdviseSink sink, out int connection) { connection = 0; return 1; }
        public void DUnadvise(int connection) { }
        public int EnumDAdvise(out IEnumSTATDATA enumAdvise) { enumAdvise = null; return 1; }
    }

    public static unsafe class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            int command;
            bool invoke = int.TryParse(args[args.Length - 1], out command);
            string[] files = new string[invoke ? args.Length - 1 : args.Length];
            for (int i = 0; i < files.Length; i++)
                files[i] = Path.GetFullPath(args[i]);

            // Context menu: Initialize with the selection, QueryContextMenu, then InvokeCommand.
            Menu menu = new Menu();
            IntPtr dataObject = Marshal.GetComInterfaceForObject(new DropFiles(files), typeof(System.Runtime.InteropServices.ComTypes.IDataObject));
            menu.Initialize(null, (Calbelia.Pen.ShellExtension.IDataObject*)dataObject, null);
            Console.WriteLine("Menu: {0} commands", menu.QueryContextMenu(null, 0, 0, 0x7FFF, 0));
            if (invoke)
            {
                _CMINVOKECOMMANDINFO info = new _CMINVOKECOMMANDINFO();
                info.cbSize = (uint)sizeof(_CMINVOKECOMMANDINFO);
                info.lpVerb = (sbyte*)command;
                Console.WriteLine("Command {0}: 0x{1:X}", command, menu.InvokeCommand(&info));
            }

            // Columns: the description of each, then its data for the first file.
            Column column = new Column();
            SHCOLUMNINFO columnInfo;
            for (uint index = 0; column.GetColumnInfo(index, &columnInfo) == 0; index++)
            {
                SHCOLUMNDATA data = new SHCOLUMNDATA();
                fixed (char* extension = ".pen")
                {
                    data.pwszExt = extension;
                    for (int i = 0; i < files[0].Length; i++)
                        data.wszFile[i] = files[0][i];
                    tagVARIANT value = new tagVARIANT();
                    column.GetItemData(&columnInfo.scid, &data, &value);
                    Console.WriteLine("Column {0}: {1}", new string(columnInfo.wszTitle), Marshal.GetObjectForNativeVariant(new IntPtr(&value)));
                }
            }

            // Info tip.
            InfoTip infoTip = new InfoTip();
            infoTip.Load(files[0], 0);
            ushort* tip;
            infoTip.GetInfoTip(0, &tip);
            Console.WriteLine("Info tip:\n{0}", Marshal.PtrToStringUni(new IntPtr(tip)));
            Marshal.FreeCoTaskMem(new IntPtr(tip));

            // Thumbnail: GetLocation with the wanted size, then Extract gives an HBITMAP.
            Thumbnails thumbnails = new Thumbnails();
            thumbnails.Load(files[0], 0);
            char* path = stackalloc char[260];
            uint priority = 0, flags = 0;
            tagSIZE size = new tagSIZE();
            size.cx = size.cy = 96;
            thumbnails.GetLocation((ushort*)path, 260, &priority, &size, 32, &flags);
            void* bitmap;
            if (thumbnails.Extract(&bitmap) == 0)
            {
                Image.FromHbitmap(new IntPtr(bitmap)).Save(files[0] + ".thumbnail.png", ImageFormat.Png);
                Console.WriteLine("Thumbnail: {0}.thumbnail.png", files[0]);
            }
            // Explorer's process ends with all its threads; the thumbnail extractor's worker thread
            // (a foreground thread) would otherwise keep this one running.
            Environment.Exit(0);
            return 0;
        }
    }
}
