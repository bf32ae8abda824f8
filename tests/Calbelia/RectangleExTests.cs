/*
 * RectangleEx.Transform maps a rectangle through a Matrix and gives the axis-aligned bounds of its
 * corners, for both float and integer rectangles.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Xunit;
using Calbelia.UI.Drawing;

namespace Calbelia.Tests
{
    public class RectangleExTests
    {
        [Fact]
        public void TransformGivesTheBoundsOfTheRotatedRectangle()
        {
            Matrix quarterTurn = new Matrix();
            quarterTurn.Rotate(90);
            // A quarter turn maps (x, y) to (-y, x): the corners of 20 by 10 land at x = -10 .. 0
            // and y = 0 .. 20, giving X -10, width 10, height 20.
            RectangleF bounds = RectangleEx.Transform(new RectangleF(0, 0, 20, 10), quarterTurn);
            Assert.Equal(-10f, bounds.X, 3);
            Assert.Equal(0f, bounds.Y, 3);
            Assert.Equal(10f, bounds.Width, 3);
            Assert.Equal(20f, bounds.Height, 3);

            Matrix eighthTurn = new Matrix();
            eighthTurn.Rotate(45);
            // The corners land at x = -7.07 .. 7.07, y = 0 .. 14.14: the integer bounds hold them.
            Assert.Equal(new Rectangle(-8, 0, 16, 15), RectangleEx.Transform(new Rectangle(0, 0, 10, 10), eighthTurn));
        }
    }
}
