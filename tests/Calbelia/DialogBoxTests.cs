/*
 * Shows a DialogBox and ends it from its Shown event, either by clicking Yes to All or by closing
 * it, then checks the result that Show returns.
 */
using Xunit;
using Calbelia.UI;

namespace Calbelia.Tests
{
    public class DialogBoxTests
    {
        [Fact]
        public void YesToAllButtonGivesItsResult()
        {
            using (DialogBox box = new DialogBox())
            {
                // Shown fires once the box is displayed, so the click happens while Show is still
                // waiting for an answer.
                box.Shown += delegate { box.YesToAll.PerformClick(); };

                DialogBoxResult result = box.Show("Replace 'a.pen'?", "Organizer", DialogBoxButtons.YesYesToAllNoCancel);

                // Assert.Same: the result must be the shared YesToAll instance itself.
                Assert.Same(DialogBoxResult.YesToAll, result);
            }
        }

        [Fact]
        public void ClosingTheDialogWithoutAButtonGivesCancel()
        {
            using (DialogBox box = new DialogBox())
            {
                box.Shown += delegate { box.Close(); };

                DialogBoxResult result = box.Show("Replace 'a.pen'?", "Organizer", DialogBoxButtons.YesYesToAllNoCancel);

                Assert.Same(DialogBoxResult.Cancel, result);
            }
        }
    }
}
