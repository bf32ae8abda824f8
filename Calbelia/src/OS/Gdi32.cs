/*
 * Imports two GDI functions for enhanced metafiles: one copies a metafile handle and the other
 * deletes one.
 */
using System;
using System.Runtime.InteropServices;

namespace Calbelia.OS
{
    public class Gdi32
    {
        [DllImport("gdi32.dll")]
        //Copies an enhanced-format metafile.
        public static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNull);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteEnhMetaFile(IntPtr hemf);
    }
}
