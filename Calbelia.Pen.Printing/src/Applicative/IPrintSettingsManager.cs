namespace Calbelia.Pen.Printing.Applicative
{
	/// <summary>
	/// Summary description for IPrintSettingsManager.
	/// </summary>
	public interface IPrintSettingsManager
	{
		/// <summary>
		/// The multi-document flag tells the implementation whether one or several documents are
		/// being printed.
		/// </summary>
		PrintSettings CustomizePrintSettings(PrintSettings printSettings, bool isMultiDoc);
	}
}
