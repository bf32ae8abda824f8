/*
 * Builds pages with known strokes, puts each in a PageControl with a chosen selection tool, and
 * replays mouse and key input by invoking the control's protected handlers through reflection.
 * Commands are fetched by name from the control and run through Run, which asserts they are
 * runnable before SetUp and ExecuteCommand. Each test reads the result back through
 * DrawingManager: the strokes of GraphicsPage.Page, the current Selection, and the state after
 * Undo and Redo. Boxes are placed so a click or rectangle drag hits known strokes and misses the
 * rest.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PageEditor;
using Xunit;

using PageEditorCommands = Calbelia.Pen.PageEditor.PageControlCommands;

namespace Calbelia.Tests
{
    /// <summary>
    /// The page canvas driven as the user does: mouse gestures end in the tools' commands through
    /// the invocation contexts of its command manager.
    /// </summary>
    public class PageEditorTests
    {
        /// <summary>
        /// A page with a drawing area of the given size at the origin holding one stroke per box
        /// (drawn as a diagonal of the box).
        /// </summary>
        internal static Page NewPage(Size areaSize, params Rectangle[] strokeBoxes)
        {
            Page page = new Page();
            Area area = new Area("A1", "drawing", new Rectangle(Point.Empty, areaSize));
            page.Areas.Add(area);
            ArrayList strokes = new ArrayList();
            foreach (Rectangle box in strokeBoxes)
            {
                // Start corner, centre and opposite corner, so the stroke's bounds equal the box:
                // (100, 100, 50, 50) gives (100, 100), (125, 125), (150, 150), and a click at
                // (125, 125) lands on it.
                PointF[] points = { new PointF(box.Left, box.Top), new PointF(box.Left + box.Width / 2f, box.Top + box.Height / 2f), new PointF(box.Right, box.Bottom) };
                strokes.Add(new Stroke(0, points, new byte[] { 100, 100, 100 }, 0, 0, 1, Color.Black.ToArgb(), 1f));
            }
            // The tests rely on the strokes keeping the order of the boxes, so page.Strokes[i] is
            // the stroke drawn for strokeBoxes[i].
            page.InsertStrokes(strokes, area, 1);
            return page;
        }

        /// <summary>
        /// A 1000 by 1000 area holds every box used here; with no boxes it gives an empty page.
        /// </summary>
        internal static Page NewPage(params Rectangle[] strokeBoxes)
        {
            return NewPage(new Size(1000, 1000), strokeBoxes);
        }

        private static PageControl NewPageControl(Page page, PageControl.SelectionToolEnum tool)
        {
            // New strokes take the red pen, which the line test checks; the black of the prepared
            // strokes tells them apart.
            PageControl pageControl = new PageControl(true);
            pageControl.DrawingManager = new DrawingManager(page);
            pageControl.DrawingPen = new System.Drawing.Pen(Color.Red, 2);
            pageControl.UserSelectionTool = tool;
            return pageControl;
        }

        private static void Mouse(Control control, string handler, int x, int y)
        {
            // The On* handlers are protected on Control, hence NonPublic; Invoke dispatches
            // virtually and reaches PageControl's overrides. Every event is a single left-button
            // press with no wheel delta.
            MethodInfo method = typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            method.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        private static void Drag(Control control, Point from, Point to)
        {
            // Down, a move to the midpoint, a move to the end, then up, so the tool sees motion
            // before release; from (10, 20) to (110, 220) the midpoint is (60, 120), with integer
            // division for odd sums.
            Mouse(control, "OnMouseDown", from.X, from.Y);
            Mouse(control, "OnMouseMove", (from.X + to.X) / 2, (from.Y + to.Y) / 2);
            Mouse(control, "OnMouseMove", to.X, to.Y);
            Mouse(control, "OnMouseUp", to.X, to.Y);
        }

        private static void Run(PageControl pageControl, string command, object args)
        {
            AbstractCommand cmd = pageControl.GetCommand(command);
            // Checking Runnable first makes a disabled command fail with its name instead of later
            // asserts failing without a clear cause.
            Assert.True(cmd.Runnable, command + " is not runnable");
            cmd.SetUp(args);
            // SetUp hands over the argument, such as an angle, a factor or a colour, and the
            // control is the sender.
            cmd.ExecuteCommand(pageControl, EventArgs.Empty);
        }

        [Fact]
        public void DrawingALineAddsAStrokeThatUndoRemovesAndRedoRestores()
        {
            PageControl pageControl = NewPageControl(NewPage(), PageControl.SelectionToolEnum.Line);

            Drag(pageControl, new Point(10, 20), new Point(110, 220));

            Page page = pageControl.DrawingManager.GraphicsPage.Page;
            Assert.Equal(1, page.Strokes.Count);
            Stroke stroke = (Stroke)page.Strokes[0];
            Assert.Equal(Color.Red.ToArgb(), stroke.Color);
            Assert.Equal(new PointF(10, 20), stroke.Points[0]);
            Assert.Equal(new PointF(110, 220), stroke.Points[stroke.Points.Length - 1]);
            // Drawing marks the page as no longer synchronizable.
            Assert.False(page.Synchronizable);

            // The whole line is one undoable step: one undo removes it and one redo brings it
            // back.
            Run(pageControl, PredefinedCommands.Undo, null);
            Assert.Equal(0, pageControl.DrawingManager.GraphicsPage.Page.Strokes.Count);

            Run(pageControl, PredefinedCommands.Redo, null);
            Assert.Equal(1, pageControl.DrawingManager.GraphicsPage.Page.Strokes.Count);
        }

        [Fact]
        public void RectangleSelectionTakesOnlyTheStrokesInsideAndEditsApplyToThem()
        {
            Page page = NewPage(new Rectangle(100, 100, 50, 50), new Rectangle(200, 120, 40, 40), new Rectangle(500, 500, 50, 50), new Rectangle(280, 150, 100, 100));
            PageControl pageControl = NewPageControl(page, PageControl.SelectionToolEnum.Rectangle);

            // The drag spans (90, 90) to (300, 200): the boxes at (100, 100) and (200, 120) lie
            // fully inside, the one at (500, 500) is outside, and the one at (280, 150) crosses
            // the edge and is expected to be left out.
            Drag(pageControl, new Point(90, 90), new Point(300, 200));

            Selection selection = pageControl.DrawingManager.Selection;
            Assert.Equal(new[] { 0, 1 }, new[] { ((Stroke)selection.Strokes[0]).StrokeID, ((Stroke)selection.Strokes[1]).StrokeID });
            Assert.Equal(2, selection.Strokes.Count);

            // A quarter turn about the centre of the selection (100..240 x 100..160 with the pen).
            Stroke first = (Stroke)page.Strokes[0];
            RectangleF before = selection.BoundingRect;
            // A 90 degree turn swaps the bounds' width and height; the checks compare to one
            // decimal place.
            Run(pageControl, PageEditorCommands.RotateSelection, 90f);
            RectangleF after = pageControl.DrawingManager.Selection.BoundingRect;
            Assert.Equal(before.Width, after.Height, 1);
            Assert.Equal(before.Height, after.Width, 1);
            Assert.Equal(new PointF(500, 500), ((Stroke)page.Strokes[2]).Points[0]);

            // The pen width around the strokes is not inflated.
            Run(pageControl, PageEditorCommands.InflateSelection, 2f);
            Assert.InRange(pageControl.DrawingManager.Selection.BoundingRect.Width, after.Width * 2 - 2, after.Width * 2);

            // Only the two selected strokes turn green; the third stays black.
            Run(pageControl, PageEditorCommands.SetSelectionColor, Color.Green);
            Assert.Equal(Color.Green.ToArgb(), ((Stroke)pageControl.DrawingManager.GraphicsPage.Page.Strokes[0]).Color);
            Assert.Equal(Color.Green.ToArgb(), ((Stroke)pageControl.DrawingManager.GraphicsPage.Page.Strokes[1]).Color);
            Assert.Equal(Color.Black.ToArgb(), ((Stroke)pageControl.DrawingManager.GraphicsPage.Page.Strokes[2]).Color);

            // Undoing the inflate and the rotation puts the strokes back where they were.
            Run(pageControl, PredefinedCommands.Undo, null);
            // The undo just before this reverts the colour change, so this one and the next revert
            // the inflate and the rotation.
            Run(pageControl, PredefinedCommands.Undo, null);
            Run(pageControl, PredefinedCommands.Undo, null);
            Assert.Equal(new PointF(100, 100), ((Stroke)pageControl.DrawingManager.GraphicsPage.Page.Strokes[0]).Points[0]);
        }

        [Fact]
        public void DroppingADraggedSelectionOnAnotherPageCopiesItsStrokes()
        {
            PageControl source = NewPageControl(NewPage(new Rectangle(100, 100, 50, 50), new Rectangle(600, 600, 50, 50)), PageControl.SelectionToolEnum.Point);
            // With the point tool, a click at (125, 125) hits the diagonal of the first box only.
            Mouse(source, "OnMouseDown", 125, 125);
            Mouse(source, "OnMouseUp", 125, 125);
            Assert.Equal(1, source.DrawingManager.Selection.Strokes.Count);

            // The drag carries the selection serialized, as between two programs.
            DraggedSelection dragged = new DraggedSelection(source.DrawingManager.Selection, source.DrawingManager.DrawingContext);
            MemoryStream stream = new MemoryStream();
            // The BinaryFormatter round trip checks that DraggedSelection survives serialization
            // and that the drop works from the copy alone.
            new BinaryFormatter().Serialize(stream, dragged);
            stream.Position = 0;
            dragged = (DraggedSelection)new BinaryFormatter().Deserialize(stream);

            PageControl target = NewPageControl(NewPage(new Rectangle(10, 10, 20, 20)), PageControl.SelectionToolEnum.Point);
            // The context handles the target's Drop event and gathers the command's arguments from
            // the drag events it is given.
            CommandDropSelectionInvocationContext context = new CommandDropSelectionInvocationContext(target, Calbelia.CommandManagement.Events.DragDropEvents.Drop);
            // DragEventArgs carries screen coordinates, so the client point (300, 400) is
            // converted first.
            Point screen = target.PointToScreen(new Point(300, 400));
            // Copy and Move are both allowed and no keys are held; after DragEnter and DragOver
            // the effect is expected to be Copy.
            DragEventArgs e = new DragEventArgs(new DataObject(dragged), 0, screen.X, screen.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Copy);
            e.Effect = context.DragEnter(target, e);
            e.Effect = context.DragOver(target, e);
            Assert.Equal(DragDropEffects.Copy, e.Effect);
            // CommandArgs, built by the context during the drag, becomes the SetUp argument of
            // DropSelection.
            Run(target, PageEditorCommands.DropSelection, context.CommandArgs);

            Page targetPage = target.DrawingManager.GraphicsPage.Page;
            Assert.Equal(2, targetPage.Strokes.Count);
            Stroke dropped = (Stroke)targetPage.Strokes[1];
            Assert.Equal(3, dropped.Points.Length);
            // The stroke's box keeps its size and lands at the drop point.
            Assert.Equal(50, dropped.Points[2].X - dropped.Points[0].X, 1);
            Assert.InRange(dropped.Points[0].X, 298f, 302f);
            Assert.InRange(dropped.Points[0].Y, 398f, 402f);
            Assert.True(target.DrawingManager.Selection.Contains(dropped));
            // The source keeps both strokes, so the drop copied rather than moved.
            Assert.Equal(2, source.DrawingManager.GraphicsPage.Page.Strokes.Count);
        }

        [Fact]
        public void CutRemovesTheSelectedStrokeAndPasteAddsItToAnotherPage()
        {
            PageControl source = NewPageControl(NewPage(new Rectangle(100, 100, 50, 50), new Rectangle(600, 600, 50, 50)), PageControl.SelectionToolEnum.Point);
            Mouse(source, "OnMouseDown", 125, 125);
            Mouse(source, "OnMouseUp", 125, 125);

            // Cut takes no argument and removes the selected stroke from the source page.
            Run(source, PageEditorCommands.CutSelection, null);
            Assert.Equal(1, source.DrawingManager.GraphicsPage.Page.Strokes.Count);

            PageControl target = NewPageControl(NewPage(new Rectangle(10, 10, 20, 20)), PageControl.SelectionToolEnum.Point);
            // The test passes nothing from the cut; the pasted stroke still arrives and becomes
            // the target's selection.
            Run(target, PageEditorCommands.PasteSelection, null);
            Assert.Equal(2, target.DrawingManager.GraphicsPage.Page.Strokes.Count);
            Assert.Equal(1, target.DrawingManager.Selection.Strokes.Count);
        }

        [Fact]
        public void UndoRedoUndoOfACutPutsTheStrokeBack()
        {
            PageControl pageControl = NewPageControl(NewPage(new Rectangle(100, 100, 50, 50), new Rectangle(600, 600, 50, 50)), PageControl.SelectionToolEnum.Point);
            Mouse(pageControl, "OnMouseDown", 125, 125);
            Mouse(pageControl, "OnMouseUp", 125, 125);

            Run(pageControl, PageEditorCommands.CutSelection, null);
            // After undo and redo the cut must still be undoable: the second undo brings the count
            // back to 2.
            Run(pageControl, PredefinedCommands.Undo, null);
            Run(pageControl, PredefinedCommands.Redo, null);
            Assert.Equal(1, pageControl.DrawingManager.GraphicsPage.Page.Strokes.Count);

            Run(pageControl, PredefinedCommands.Undo, null);
            Assert.Equal(2, pageControl.DrawingManager.GraphicsPage.Page.Strokes.Count);
        }

        [Fact]
        public void AnArrowKeyMovesTheSelectionByOnePixelUntilUndone()
        {
            PageControl pageControl = NewPageControl(NewPage(new Rectangle(100, 100, 50, 50)), PageControl.SelectionToolEnum.Point);
            // At scale 2 the click at screen (250, 250) falls on page (125, 125), the middle of
            // the box's diagonal.
            pageControl.Scale = 2f;
            Mouse(pageControl, "OnMouseDown", 250, 250);
            Mouse(pageControl, "OnMouseUp", 250, 250);
            Assert.Equal(1, pageControl.DrawingManager.Selection.Strokes.Count);

            MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            // Left nudges the selection; the A key sent after it must not move the stroke any
            // further.
            onKeyDown.Invoke(pageControl, new object[] { new KeyEventArgs(Keys.Left) });
            onKeyDown.Invoke(pageControl, new object[] { new KeyEventArgs(Keys.A) });

            Stroke stroke = (Stroke)pageControl.DrawingManager.GraphicsPage.Page.Strokes[0];
            // One screen pixel at scale 2 is half a page unit.
            Assert.Equal(new PointF(99.5f, 100), stroke.Points[0]);

            Run(pageControl, PredefinedCommands.Undo, null);
            Assert.Equal(new PointF(100, 100), ((Stroke)pageControl.DrawingManager.GraphicsPage.Page.Strokes[0]).Points[0]);
        }

        [Fact]
        public void TheDefaultPaperReferencesNameTheImageOfEachPage()
        {
            // Finds the book by its name constant and returns on the first match; Assert.Fail runs
            // only when no default book has that name.
            foreach (Book book in BackgroundReferences.GetDefault().Books)
            {
                if (book.Name == BackgroundReferences.HAMELIN_EASYBOOK_NAME)
                {
                    // Page 5 is expected to use the left-hand note image and page 6 the right-hand
                    // one.
                    Assert.Equal(BackgroundReferences.HAMELIN_EASYBOOK_NOTE_LEFT, book.GetImageFileName(5));
                    Assert.Equal(BackgroundReferences.HAMELIN_EASYBOOK_NOTE_RIGHT, book.GetImageFileName(6));
                    return;
                }
            }
            Assert.Fail("no Hamelin easybook");
        }
    }
}
