/*
 * Checks that a thumbnail made from a 550 by 700 page holding two stroke rectangles comes out at
 * 110 by 140, a fifth of each side.
 */
using System.Drawing;

using Calbelia.Pen.Preview;
using Xunit;

namespace Calbelia.Tests
{
    public class ThumbnailMakerTests
    {
        [Fact]
        public void APageWithStrokesGivesA110By140Thumbnail()
        {
            Image thumbnail = ThumbnailMaker.MakeThumbnail(PageEditorTests.NewPage(new Size(550, 700), new Rectangle(100, 100, 300, 50), new Rectangle(50, 300, 100, 300)));

            Assert.Equal(new Size(110, 140), thumbnail.Size);
        }
    }
}
