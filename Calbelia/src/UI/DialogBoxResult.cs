namespace Calbelia.UI
{
	/// <summary>
	/// The button a <see cref="DialogBox"/> was closed with; each value is one shared instance,
	/// compared by reference.
	/// </summary>
	public sealed class DialogBoxResult
	{
		public static readonly DialogBoxResult None = new DialogBoxResult( "None" );
		public static readonly DialogBoxResult Ok = new DialogBoxResult( "Ok" );
		public static readonly DialogBoxResult Yes = new DialogBoxResult( "Yes" );
		public static readonly DialogBoxResult YesToAll = new DialogBoxResult( "YesToAll" );
		public static readonly DialogBoxResult No = new DialogBoxResult( "No" );
		public static readonly DialogBoxResult NoToAll = new DialogBoxResult( "NoToAll" );
		public static readonly DialogBoxResult Cancel = new DialogBoxResult( "Cancel" );

		private string m_name;

		private DialogBoxResult( string name )
		{
			m_name = name;
		}

		public override string ToString()
		{
			return m_name;
		}
	}

	/// <summary>
	/// The buttons a <see cref="DialogBox"/> shows.
	/// </summary>
	public enum DialogBoxButtons
	{
		/// <summary>
		/// Yes, Yes to all, No and Cancel.
		/// </summary>
		YesYesToAllNoCancel
	}
}
