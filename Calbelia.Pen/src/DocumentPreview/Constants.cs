namespace Calbelia.Pen.DocumentPreview {
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants {
		/// <summary>
		/// Padding applied around docked panels in the document preview.
		/// </summary>
		public const int DockPadding = 6;
	}
}
