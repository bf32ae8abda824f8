namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// What a wrapped page control command does to the document's modified flags.
	/// </summary>
	public enum Effect
	{
		/// <summary>The flags are left as they are.</summary>
		None,
		/// <summary>The document is marked as modified.</summary>
		DocumentIsModified,
		/// <summary>A synchronizable page is marked as modified, any other edit marks the document.</summary>
		PageIsUnsynchronizable
	}
}
