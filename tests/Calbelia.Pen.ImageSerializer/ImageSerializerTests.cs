/*
 * Round-trips a small bitmap through ImageSerializer.SaveAs as PNG and checks the reloaded file,
 * and checks that saving into a directory that does not exist surfaces as SaveImageException.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using Calbelia.Pen.ImageSerializer;
using Calbelia.Pen.ImageSerializer.Exceptions;

namespace Calbelia.Tests
{
    public class ImageSerializerTests
    {
        [Fact]
        public void BitmapSavedAsPngLoadsBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "t021_" + Guid.NewGuid().ToString("N") + ".png");
            // The path already holds text, so the test also shows that SaveAs replaces an existing
            // file.
            File.WriteAllText(path, "old content");
            try
            {
                using (Bitmap bitmap = new Bitmap(8, 6))
                {
                    bitmap.SetPixel(2, 3, Color.Red);
                    Assert.Equal(path, ImageSerializer.SaveAs(bitmap, path, ImageFormat.Png));
                }
                using (Bitmap loaded = new Bitmap(path))
                {
                    Assert.Equal(ImageFormat.Png.Guid, loaded.RawFormat.Guid);
                    Assert.Equal(new Size(8, 6), loaded.Size);
                    // PNG is lossless, so the single red pixel at (2, 3) must come back with
                    // exactly the same ARGB value.
                    Assert.Equal(Color.Red.ToArgb(), loaded.GetPixel(2, 3).ToArgb());
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SaveIntoMissingFolderThrowsSaveImageException()
        {
            // The random parent directory is never created.
            string path = Path.Combine(Path.GetTempPath(), "t021_missing_" + Guid.NewGuid().ToString("N"), "a.png");
            using (Bitmap bitmap = new Bitmap(2, 2))
            {
                Assert.Throws<SaveImageException>(() => ImageSerializer.SaveAs(bitmap, path, ImageFormat.Png));
            }
        }
    }
}
