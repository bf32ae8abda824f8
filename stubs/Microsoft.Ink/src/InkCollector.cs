// Stands in for Microsoft.Ink.InkCollector of the Tablet PC SDK (Microsoft.Ink.dll). Calbelia.Pen.Actions.MicrosoftActions's JournalHelper
// creates one and collects nothing with it; there is no tablet input here.
namespace Microsoft.Ink
{
    /// <summary>
    /// Collects ink from a window; this one is attached to none.
    /// </summary>
    public class InkCollector
    {
        public InkCollector()
        {
        }
    }
}
