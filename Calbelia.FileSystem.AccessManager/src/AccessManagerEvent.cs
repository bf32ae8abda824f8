namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Description of the enum AccessMangerEvent
	/// </summary>
	public enum AccessManagerEvent
	{
		/// <summary>
		/// A folder has been created
		/// </summary>
		/// <remarks>EventArgs:SenderEventArg (folder path), Sender:Engine</remarks>
		FolderCreated,
		/// <summary>
		/// A folder are to be deleted
		/// </summary>
		/// <remarks>EventArgs:SnedereventArg (folder path), Sender:Engine</remarks>
		FolderDeleting,
		/// <summary>
		/// A folder has been deleted
		/// </summary>
		/// <remarks>EventArgs:SnedereventArg (folder path), Sender:Engine</remarks>
		FolderDeleted,
		/// <summary>
		/// A folder has been changed
		/// </summary>
		/// <remarks>EventArgs:SenderEventArg (folder path), Sender:Engine</remarks>
		FolderChanged,
		/// <summary>
		/// A folder are to be moved
		/// </summary>
		/// <remarks>EventArgs:SenderEventArg (folder path), Sender:Engine</remarks>
		FolderMoving,
		/// <summary>
		/// A folder has been moved
		/// </summary>
		/// <remarks>EventArgs:SnedereventArg (folder path), Sender:Engine</remarks>
		FolderMoved,
		/// <summary>
		/// A file has been created
		/// </summary>
		/// <remarks>EventArgs:SenderEventArg (file path), Sender:Engine</remarks>
		FileCreated,
		/// <summary>
		/// A file are to be deleted
		/// </summary>
		/// <remarks>EventArgs:SnedereventArg (file path), Sender:Engine</remarks>
		FileDeleting,
		/// <summary>
		/// A file has been deleted
		/// </summary>
		/// <remarks>EventArgs:SnedereventArg (file path), Sender:Engine</remarks>
		FileDeleted,
		/// <summary>
		/// A file are to be moved
		/// </summary>
		/// <remarks>EventArgs:SenderEventArg (file path), Sender:Engine</remarks>
		FileMoving,
		/// <summary>
		/// A file has been moved
		/// </summary>
		/// <remarks>EventArgs:SnedereventArg (file path), Sender:Engine</remarks>
		FileMoved,
		/// <summary>
		/// A file has been changed
		/// </summary>
		/// <remarks>EventArgs:SenderEventArg (file path), Sender:Engine</remarks>
		FileChanged,
		/// <summary>
		/// A file has been locked
		/// </summary>
		/// <remarks>EventArgs:SenderEventArg (file path), Sender:File</remarks>
		FileLocked,
		/// <summary>
		/// A file has been unlocked
		/// </summary>
		/// <remarks>EventArgs:SenderEventArg (file path), Sender: File</remarks>
		FileUnlocked
	}
}
