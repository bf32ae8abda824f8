/*
 * Checks the Ansi ZLib wrapper in three cases. A round trip must give back the same text and
 * length. A stream with its last byte flipped must give DataError, an empty text and a zero
 * length. A string holding a character above 0xFF must be refused by Compress with DataError.
 */
using Xunit;
using Calbelia.Compression;

namespace Calbelia.Tests
{
    public class AnsiZLibTests
    {
        /// <summary>
        /// The é characters (U+00E9) fit in eight bits, so the round trip covers non-ASCII text
        /// that Compress must still accept.
        /// </summary>
        private const string Text = "<Layers><Layer name=\"Calque \u00e9t\u00e9\" /><Layer name=\"Calque \u00e9t\u00e9\" /></Layers>";

        [Fact]
        public void CompressThenUncompressGivesTheTextBack()
        {
            byte[] compressed;
            int compressedLength;
            Assert.Equal(ReturnCode.Ok, Compression.Ansi.ZLib.Compress(Text, out compressed, out compressedLength));
            // A zlib stream (RFC 1950), as .pen files hold: deflate method, 32K window.
            Assert.Equal(0x78, compressed[0]);

            string text;
            int length = Text.Length;
            Assert.Equal(ReturnCode.Ok, Compression.Ansi.ZLib.Uncompress(compressed, compressedLength, out text, ref length));
            Assert.Equal(Text, text);
            Assert.Equal(Text.Length, length);
        }

        [Fact]
        public void CorruptedBufferGivesDataErrorAndNoText()
        {
            byte[] compressed;
            int compressedLength;
            Compression.Ansi.ZLib.Compress(Text, out compressed, out compressedLength);
            // Breaks the Adler-32 checksum at the end of the stream.
            compressed[compressedLength - 1] ^= 0xFF;

            string text;
            // The length goes in as the expected size, and on failure the test expects Uncompress
            // to set it back to 0.
            int length = Text.Length;
            Assert.Equal(ReturnCode.DataError, Compression.Ansi.ZLib.Uncompress(compressed, compressedLength, out text, ref length));
            Assert.Equal(string.Empty, text);
            Assert.Equal(0, length);
        }

        [Fact]
        public void CharBeyondEightBitsGivesDataError()
        {
            byte[] compressed;
            int compressedLength;
            // U+20AC needs more than eight bits, so the text has no single-byte form.
            Assert.Equal(ReturnCode.DataError, Compression.Ansi.ZLib.Compress("Pen \u20ac", out compressed, out compressedLength));
        }
    }
}
