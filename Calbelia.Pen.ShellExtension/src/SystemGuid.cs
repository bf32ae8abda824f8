/*
 * Holds the shell interface GUID strings, in braces, that Installer appends to Penfile\shellex\ to
 * name the thumbnail and info-tip handler keys.
 */
namespace Calbelia.Pen.ShellExtension
{
	class SystemGuid
	{
		#region Public Attributs

		public static string IExtractImageGuid;
		public static string IQueryInfoGuid;

		#endregion //Public Attributs

		#region Constructor / Destructor

		public SystemGuid()
		{
		}

		#endregion //Constructor / Destructor

		#region Static Methods

		/// <summary>
		/// static Constructor of SystemGuid
		/// </summary>
		static SystemGuid()
		{
			IExtractImageGuid = "{BB2E617C-0920-11d1-9A0B-00C04FC2D6C1}";
			IQueryInfoGuid = "{00021500-0000-0000-c000-000000000046}";
		}
		
		#endregion //Static Methods
	}
}
