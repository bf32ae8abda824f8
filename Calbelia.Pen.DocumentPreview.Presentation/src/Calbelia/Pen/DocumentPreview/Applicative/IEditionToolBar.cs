using System.Drawing;

using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentPreview.Applicative
{
	/// <summary>
	/// The values the edition tool bar offers to the drawing commands.
	/// </summary>
	public interface IEditionToolBar
	{
		bool Visible { get; set; }
		Color PenColor { get; set; }
		float PenWidth { get; set; }
		TextStyle TextStyle { get; set; }
		decimal Angle { get; set; }
	}
}
