/*
 * Contract for a named holder of documents that can be checked by document name, added to and
 * removed from.
 */
namespace Calbelia.Pen.HandwrittenData.Business
{
	public interface IDocumentContainer
	{
		string Name {get;}

		Document[] Documents{get;}

		bool ContainsDocument( string documentName );

		void AddDocument( Document document);

		void RemoveDocument( Document document);
	}
}
