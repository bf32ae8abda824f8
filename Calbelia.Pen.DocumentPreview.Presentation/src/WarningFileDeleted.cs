using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Tells that the open file was deleted on disk: save it under another name, or close it.
	/// </summary>
	public class WarningFileDeleted : WarningDialog
	{
		public WarningFileDeleted()
		{
			SaveAs = true;
			AddButton("ButtonSaveAs", DialogResult.OK, true);
			AddButton("ButtonClose", DialogResult.OK, false);
		}
	}
}
