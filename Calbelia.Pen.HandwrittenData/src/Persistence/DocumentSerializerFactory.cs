namespace Calbelia.Pen.HandwrittenData.Persistence
{
	/// <summary>
	/// Creates the DocumentSerializer used to load and save documents.
	/// </summary>
	public class DocumentSerializerFactory
	{
		public static DocumentSerializer Create()
		{
			// Each call returns a new XmlDocumentSerializer, so no serializer is shared between
			// callers.
			return new XmlDocumentSerializer() ;
		}
	}
}
