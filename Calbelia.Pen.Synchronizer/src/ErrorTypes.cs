namespace Calbelia.Pen.Synchronizer
{
	/// <summary>
	/// Errors of the pen platform shown by <see cref="DownloadController.ShowError(LplsErrorType, LplsLib.ErrorCodes, object)"/>.
	/// </summary>
	public enum LplsErrorType
	{
		PenDownloadFailed,
		PadDownloadFailed,
		NotificationError,
		LocalCopyFailed
	}

	/// <summary>
	/// Errors of the synchronizer itself.
	/// </summary>
	public enum InternalErrorType
	{
		DirectoryNotAccessible,
		TrainingFailed
	}

	/// <summary>
	/// Warnings the user may choose not to see again; the name is the key stored in the registry.
	/// </summary>
	public enum WarningType
	{
		UnknownPaper,
		LimitedFeatures,
		NoFeature
	}
}
