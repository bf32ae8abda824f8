/*
 * Reports failures of the pen platform's template update and local copy. A result other than T_OK
 * is passed to ShowError with the matching error kind, and success shows nothing.
 */
using System;

namespace Calbelia.Pen.Synchronizer
{
	public partial class DownloadController
	{
		public void OnSynchTemplateUpdateDone(object sender, EventArgs args)
		{
			// The cast throws if the event arrives with arguments of another type.
			LplsLib.ErrorCodes code = ((Device.TemplateUpdateDoneArgs)args).ErrorCode;
			if (code != LplsLib.ErrorCodes.T_OK)
			{
				ShowError(LplsErrorType.PadDownloadFailed, code, 0);
			}
		}

		public void OnSynchLocalCopyDone(object sender, EventArgs args)
		{
			LplsLib.ErrorCodes code = ((Device.LocalCopyDoneArgs)args).ErrorCode;
			if (code != LplsLib.ErrorCodes.T_OK)
			{
				ShowError(LplsErrorType.LocalCopyFailed, code, 0);
			}
		}
	}
}
