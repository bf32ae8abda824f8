using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Tells that the open file changed on disk: reload it, or keep the edits with Save As.
	/// </summary>
	public class WarningFileChanged : WarningDialog
	{
		public WarningFileChanged()
		{
			SaveAs = true;
			AddButton("ButtonSaveAs", DialogResult.OK, true);
			AddButton("ButtonReload", DialogResult.OK, false);
		}
	}
}
