using System;

namespace Calbelia.Pen.Synchronizer
{
	internal partial class DownloadUI
	{
		/// <summary>Called at the end of copying open service items.</summary>
		private void OnSynchOpenServiceDone(object sender, EventArgs args)
		{
			CompletedOpenService(Resources.Manager.GetString("OutboxCompleted"));
		}
	}
}
