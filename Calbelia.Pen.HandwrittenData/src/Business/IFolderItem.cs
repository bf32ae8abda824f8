namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// An item of a folder (a folder or a document), known by its name.
	/// </summary>
	public interface IFolderItem
	{
		string Name {get; set;}
	}
}
