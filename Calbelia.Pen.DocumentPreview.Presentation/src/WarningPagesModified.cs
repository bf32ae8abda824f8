using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Warns before saving pages that came from the pen and were edited: OK saves anyway,
	/// Cancel with SaveAs saves under another name, Cancel alone gives up.
	/// </summary>
	public class WarningPagesModified : WarningDialog
	{
		public WarningPagesModified()
		{
			Message = Resources.Manager.GetString("PagesModifiedMessage");
			AddButton("ButtonSave", DialogResult.OK, false);
			AddButton("ButtonSaveAs", DialogResult.Cancel, true);
			AddButton("ButtonCancel", DialogResult.Cancel, false);
		}
	}
}
