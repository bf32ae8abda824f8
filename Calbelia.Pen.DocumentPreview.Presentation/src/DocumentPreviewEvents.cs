/*
 * Registers one flyweight event in the shared AbstractEvents table the first time the type is
 * used, keyed by the class's full name plus ".DocumentModified". The property returns that entry.
 */
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class DocumentPreviewEvents : UserControlEvents
	{
		static DocumentPreviewEvents()
		{
			DOCUMENT_MODIFIED = typeof(DocumentPreviewEvents).FullName + ".DocumentModified";
			AbstractEvents.m_flyWeights.Add(DOCUMENT_MODIFIED, new DocumentPreviewEvents(DOCUMENT_MODIFIED));
		}

		protected DocumentPreviewEvents(string eventName) : base(eventName){}

		private static string DOCUMENT_MODIFIED;
		public static DocumentPreviewEvents DocumentModified
		{
			get
			{
				return (DocumentPreviewEvents)AbstractEvents.m_flyWeights[DOCUMENT_MODIFIED];
			}
		}
	}
}
