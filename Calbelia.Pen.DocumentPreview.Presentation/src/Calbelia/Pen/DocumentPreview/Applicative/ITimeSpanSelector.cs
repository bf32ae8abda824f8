using Calbelia.Notifications;

namespace Calbelia.Pen.DocumentPreview.Applicative
{
	/// <summary>
	/// The time line slider that selects a span of strokes.
	/// </summary>
	public interface ITimeSpanSelector
	{
		bool Visible { get; set; }
		int Minimum { get; set; }
		int Maximum { get; set; }
		int ValueC1 { get; set; }
		int ValueC2 { get; set; }
		int[] FirstStrokeIdOfEachLayer { get; set; }

		event NotificationHandler Scroll;
	}
}
