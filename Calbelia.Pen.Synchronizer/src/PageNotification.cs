/*
 * Handles one pen notification for a page address and copy number. The page's strokes are read
 * from pen storage, built into a Page, and merged into each matching page of the documents given
 * to the constructor. Process calls GetPage and then UpdateOriginalDocuments, which merges through
 * PageMerger according to the UpdateMode, refreshes document-level information, applies shortcut
 * and rule interpreters, and saves each document. Saving uses a file engine lock when one is
 * available. It switches to a newly built file name when the file is locked or the first save
 * throws.
 */
using System;
using System.IO;
using System.Collections;

using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.Device;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.Rules;
using Calbelia.FileSystem.AccessManager;
using AnotoStorage;

namespace Calbelia.Pen.Synchronizer
{
	public class PageNotification 
	{
		/// <summary>
		/// Merge appends strokes, MergeKnownPages appends only into pages that have a pad file, and
		/// FullSynch rebuilds pages from all stored data.
		/// </summary>
		public enum UpdateMode
		{
			Merge = 0,
			MergeKnownPages = 1,
			FullSynch = 2
		};
		
		protected NotifyArgs	m_notifyArgs;
		protected string		m_address;
		protected int			m_copyNumber;
		protected ArrayList 	m_updatedDocuments;
		protected UpdateMode	m_updateMode;
		
		protected AnotoStorage.IPen	m_pen;
		protected Calbelia.FileSystem.AccessManager.IEngine	m_fileEngine;
		
		protected static LogTrace t = new LogTrace(System.Diagnostics.TraceLevel.Warning);
		
		public PageNotification(AnotoStorage.IPen pen, NotifyArgs notifyArgs, string address, int copyNumber, ArrayList documents, UpdateMode updateMode, Calbelia.FileSystem.AccessManager.IEngine fileEngine)
		{
			m_notifyArgs = notifyArgs;
			m_pen = pen;
			m_address = address;
			m_copyNumber = copyNumber;
			// Shallow copy, so later changes to the caller's list do not alter which documents are
			// updated; the documents themselves are shared.
			m_updatedDocuments = (ArrayList)documents.Clone();
			m_updateMode = updateMode;
			m_fileEngine = fileEngine;
		}  
		
		public void Process(DocumentSet documentSet)
		{
			// Storage key is address and copy number joined by '#', for example "A" and 1 give
			// "A#1".
			string pageAddress = m_address + "#" + m_copyNumber;
			Page page;
			// getting all the data in full sync mode.
			if (m_updateMode == UpdateMode.FullSynch)
			{
				// Sync id 0 requests everything stored for the page rather than only data since
				// the notified sync point.
				page = GetPage(pageAddress, 0);
			}
			else
			{
				page = GetPage(pageAddress, m_notifyArgs.SyncID);
			}
			if (page != null)
			{
				UpdateOriginalDocuments(page, documentSet);
			}
		}
		
		/// <summary>
		/// Builds a Page from each stack page returned; only the last one built is kept. Pages are
		/// removed from pen storage afterwards unless the notification's service equals the literal
		/// checked below. On failure it logs and returns whatever was built before the exception,
		/// or null.
		/// </summary>
		protected Page GetPage(string pageAdress, int synchId)
		{
			Page result = null;
			try
			{
				IStacks stacks = m_pen.getStacks(pageAdress, synchId);
				PageBuilder builder;				
				foreach (IStack stack in stacks)
				{
					foreach(IStackPage stackPage in stack)
					{
						// build Synchronizer page from the Pen page
						builder = new PageBuilder(stackPage, m_pen.penId);
						result = builder.GetPage();
					}
				}				
				if (m_notifyArgs.Service != "anoto::unknown")
				{
					m_pen.deletePages(pageAdress);
				}
			}
			catch(Exception e)
			{
				t.Error("Failed to build page " + pageAdress + " : " + e.Message);	
			}
			return result;
		}
		
		/// <summary>
		/// Update the corresponding pages in the original documents
		/// </summary>
		/// <param name="page">updated page</param>
		protected void UpdateOriginalDocuments(Page page, DocumentSet documents)
		{
			// Interpreters and serializer are created once and reused for every document in the
			// list.
			RulesInterpreter rulesInterpreter = new RulesInterpreter();
			ShortcutInterpreter shortcutInterpreter = new ShortcutInterpreter();

			DocumentSerializer documentSerializer = DocumentSerializerFactory.Create();

			foreach (Document doc in m_updatedDocuments)
			{
				// Documents held without strokes are loaded first so the merge has existing
				// strokes to extend.
				if (!doc.IncludesStrokes)
				{
					documentSerializer.Load(doc);
				}
				
				// Reset per document; if several pages match, the last merged page's result wins.
				bool icrResult = false;
				PageIdentityCriterion criterion = new PageIdentityCriterion(m_pen.penId, m_address, m_copyNumber, Configuration.IOLocalGUID);
				foreach (Calbelia.Pen.HandwrittenData.Business.Page originalPage in doc.Pages)
				{
					try
					{
						if (criterion.IsSatisfiedBy(originalPage))
						{
							icrResult = UpdateOriginalPage(originalPage, page);
						}
					}
					catch (Exception e)
					{
						t.Error("Failed to update page " + originalPage.Address + "#" + originalPage.CopyNumber +
							" in document " + doc.Name + " : " + e.Message);
					}
				}

				// update info
				if (doc.Pages.Length == 1)
				{
					doc.EditableDocumentInformation.Activity = doc.Pages[0].EditableDocumentInformation.Activity;
					doc.EditableDocumentInformation.Reminder = doc.Pages[0].EditableDocumentInformation.Reminder;
					doc.EditableDocumentInformation.IsDone = doc.Pages[0].EditableDocumentInformation.IsDone;
					doc.EditableDocumentInformation.IsoLanguage = doc.Pages[0].EditableDocumentInformation.IsoLanguage;
					if (icrResult)
					{
						doc.EditableDocumentInformation.UpdateWithICRResults(doc.Pages[0]);
					}
					shortcutInterpreter.Apply(doc);
					rulesInterpreter.ApplyRules(doc);	
				}
				doc.HistoryInformation.LastDownloaded = DateTime.Now;
				
				// With no file engine, or when AddFile returns null, the document is saved
				// directly without locking.
				IFile file = null;
				if (m_fileEngine != null)
				{
					file = m_fileEngine.AddFile(doc.Name);
				}
				if (file == null)
				{
					SerializeDocument(doc, documents);
				}
				else if(file.IsLocked)
				{
					if (documents != null)
					{
						documents.Remove(doc);
					}
					doc.Name = FileNameBuilder.BuildNewFileFullName(doc.Name);
					if (documents != null)
					{
						documents.Add(doc, true);
					}
					SerializeDocument(doc, documents);
				}
				else
				{
					file.Lock();
					// The engine's Save runs only when serialization succeeded under the original
					// name; the lock is released afterwards.
					if (SerializeDocument(doc, documents))
					{
						file.Save();
					}
					file.Unlock();
				}
			}
		}
		
		/// <summary>
		/// Returns true when the save under the current name succeeds. On any exception it renames
		/// the document, re-registers it in the set, saves again and returns false; an exception
		/// from that second save propagates.
		/// </summary>
		protected bool SerializeDocument(Document doc, DocumentSet documents)
		{
			DocumentSerializer documentSerializer = DocumentSerializerFactory.Create();
			try
			{
				documentSerializer.Save(doc.Name, doc);
			}
			catch
			{
				if (documents != null)
				{
					documents.Remove(doc);
				}
				doc.Name = FileNameBuilder.BuildNewFileFullName(doc.Name);
				documentSerializer.Save(doc.Name, doc);
				if (documents != null)
				{
					documents.Add(doc, true);
				}
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Picks the merge for the current mode, then always refreshes page data and recognition,
		/// even when MergeKnownPages skipped the merge.
		/// </summary>
		protected bool UpdateOriginalPage(Calbelia.Pen.HandwrittenData.Business.Page originalPage, Page page)
		{
			PageMerger pageMerger = new PageMerger(originalPage);
			switch(m_updateMode)
			{
				case UpdateMode.Merge:
					pageMerger.AddStrokesFromPage(page);
					break;
				case UpdateMode.MergeKnownPages:
					if (originalPage.PadFileProvided == true)
					{
						pageMerger.AddStrokesFromPage(page);
					}
					break;
				case UpdateMode.FullSynch:
					// Bug 4635
					pageMerger.RebuildFromPage(page);
					break;
			}
			return pageMerger.UpdatePageData(page);
		}
	}
}
