using System.Drawing;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Synchronizer
{
	public partial class PageBuilder
	{
		/// <summary>
		/// Adds a pen stroke to the page, moved by (dx, dy). The stored pen strokes carry neither
		/// pressure nor time, so the forces are full and the times zero; the colour is the pen's ink
		/// (PenBlue, also the editor's default line colour). Returns false for a stroke without points.
		/// </summary>
		protected bool TreatStroke(AnotoStorage.IPenStroke lplsStroke, float dx, float dy, ref Page page)
		{
			if (lplsStroke.Count == 0)
				return false;

			PointF[] points = new PointF[lplsStroke.Count];
			byte[] forces = new byte[lplsStroke.Count];
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = new PointF(lplsStroke.getX(i) + dx, lplsStroke.getY(i) + dy);
				forces[i] = byte.MaxValue;
			}
			page.Strokes.Add(new Stroke(page.Strokes.Count, points, forces, 0, 0, 0, Calbelia.Pen.Anoto.Colors.PenBlue.ToArgb(), 1));
			return true;
		}
	}
}
