/*
 * Loads each visited Document through a serializer from DocumentSerializerFactory, using the model
 * held by the visitor; repository and folder notifications do nothing, so only documents are
 * touched during a visit.
 */
using System.Drawing;

using Persist = Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	using Core = Calbelia.Pen.HandwrittenData.Business;

	/// <summary>
	/// Visitor loading each visited Document from its XML file with the requested model.
	/// </summary>
	public class ExplorerVisitor : RepositoryItemVisitor
	{
		/// <summary>
		/// Defaults to All unless the constructor argument or the Model setter replaces it.
		/// </summary>
		private Document.ModelType m_model = Document.ModelType.All;
		public ExplorerVisitor()
		{
		}
		public ExplorerVisitor(Document.ModelType model)
		{
			m_model = model;
		}
		public Document.ModelType Model
		{
			get{ return this.m_model;}
			set{ this.m_model = value;}
		}
		#region RepositoryItemVisitor members
		public override void VisitRepository(Core.Repository rep)
		{ }
		public override void VisitFolder(Core.Folder folder)
		{ }
		public override void VisitDocument(Core.Document doc)
		{
			// A new serializer is created for every visited document, and the document's Model is
			// set before loading so both use the same model.
			DocumentSerializer docSerializer = DocumentSerializerFactory.Create();
			doc.Model = Model;
			docSerializer.Load(doc, Model);
		}
		#endregion
	}
}
