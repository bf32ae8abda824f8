namespace Calbelia.Pen.PlugIns
{
	#region IO_ACTIONTYPE enumeration
	/// <summary>
	/// This enumeration defines the incoming and outgoing action types of a plugin
	/// </summary>
	public enum IO_ACTIONTYPE
	{
		/// <summary>
		/// The values are explicit, so stored or compared numbers stay stable; do not renumber
		/// them.
		/// </summary>
		IO_EXPORT = 0,
		IO_IMPORT = 1,
		IO_EXPORT_AS_EMAIL = 2,
		IO_EXPORT_AS_CALENDAR = 3,
		IO_EXPORT_AS_NOTE = 4,
		IO_EXPORT_AS_TODO = 5,
		IO_EXPORT_AS_DOCUMENT = 6,
		IO_EXPORT_AS_IMAGE = 7,
	}
	#endregion
}
