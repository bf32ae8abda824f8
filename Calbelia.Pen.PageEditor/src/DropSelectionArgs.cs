/*
 * Carries the dragged selection and its drop matrix to the drop command.
 */
using System.Drawing.Drawing2D;

namespace Calbelia.Pen.PageEditor
{
	public class DropSelectionArgs
	{
		public DropSelectionArgs()
		{
		}

		public Matrix dropMatrix;
		public DraggedSelection draggedSelection;
	}
}
