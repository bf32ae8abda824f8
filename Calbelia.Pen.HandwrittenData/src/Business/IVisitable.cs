namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Summary description for IVisitable.
	/// </summary>
	public interface IVisitable
	{
		/// <summary>
		/// Entry point for a visitor walking repository items.
		/// </summary>
		void Accept(RepositoryItemVisitor visitor);
	}
}
