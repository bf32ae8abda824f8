/*
 * Checks FileServices on a new temp file: the file is writable and not read-only, its folder is
 * writable, and a path that doesn't exist isn't writable; the file is deleted afterwards.
 */
using System.IO;
using Xunit;
using Calbelia.IO;

namespace Calbelia.Tests
{
    public class FileServicesTests
    {
        [Fact]
        public void WritableFileAndDirectory()
        {
            string path = Path.GetTempFileName();
            try
            {
                Assert.False(FileServices.IsReadOnly(path));
                Assert.True(FileServices.IsWritable(path));
                Assert.True(FileServices.IsWritable(Path.GetDirectoryName(path)));
                Assert.False(FileServices.IsWritable(path + ".missing"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
