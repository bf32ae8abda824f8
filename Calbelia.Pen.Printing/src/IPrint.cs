using Calbelia.Pen.HandwrittenData.Business;
using System.Windows.Forms;


namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// Summary description for IPrint.
	/// </summary>
	public interface IPrint
	{
        /// <summary>
        /// Write only; a single document with the same name as the current one keeps the print
        /// settings, and that document is the one printed.
        /// </summary>
        Document[] Documents { set; } 
        /// <summary>
        /// Setting it creates the print controller if needed, so Documents must be set first.
        /// </summary>
        int CurrentPageIndex { set; }
        void PageSetup();
        void Print();
        void PrintPreview();
        bool PrinterAvailable { get; }

    }
}
