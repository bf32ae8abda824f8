using System;
using System.Collections;
using System.Drawing;
using Xunit;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Tests
{
    /// <summary>
    /// Recognition through Controller with the engine stand-in (stubs/VoHRCore), which recognizes
    /// no text, finds no lines and refuses training.
    /// </summary>
    public class ControllerTests : IDisposable
    {
        public ControllerTests()
        {
            Assert.True(Controller.StartEngine());
        }

        public void Dispose()
        {
            Controller.StopEngine();
        }

        private static Page MakePage(string areaName, string areaType, Rectangle bounds, float x)
        {
            Page page = new Page();
            page.EditableDocumentInformation.IsoLanguage = "en";
            Area area = new Area(areaName, areaType, bounds);
            area.RecognitionDirty = true;
            page.Areas.Add(area);
            PointF[] points = { new PointF(x, 10), new PointF(x + 5, 30), new PointF(x + 10, 12) };
            page.InsertStrokes(new ArrayList { new Stroke(0, points, new byte[] { 10, 20, 30 }, 0, 0, 40, 0, 1) }, area, 1);
            return page;
        }

        [Fact]
        public void ProcessRecognizesTheBoxesOfATextArea()
        {
            // Five boxes of 30: the ink is in the second box, so the first gives a space and the
            // engine's (empty) result follows.
            Page page = MakePage("subject", Area.AREA_TYPE_TEXT, new Rectangle(0, 0, 150, 40), 35);
            Area area = (Area)page.Areas[0];
            area.CustomAttributes["char-width"] = "30";
            area.CustomAttributes["char-height"] = "40";

            Assert.True(Controller.Process(page, Controller.RecognitionType.IsolatedCharacters));

            Assert.Equal("False", area.CustomAttributes["calbelia_recognition_needed"]);
            Assert.Equal(" ", area.CustomAttributes["calbelia_recognition_result"]);
        }
    }
}
