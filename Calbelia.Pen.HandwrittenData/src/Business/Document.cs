using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// This class represents a document.
	/// A document is composed of one or more pages.
	/// Methods of this class are not thread-safe.
	/// </summary>
	public class Document : IFolderItem, IVisitable
	{
		/// <summary>
		/// This enumeration describes the model of a document. 
		/// </summary>
		public enum ModelType
		{
			ShortInfoOnly,
			DownloadInfoOnly,
			AllExceptStrokes,
			All
		}
		//Status of a downloaded document
		public enum DownloadStatusType
		{
			Old,
			New,
			Updated
		}

		#region member fields:

		/// <summary>
		/// List of pages.
		/// </summary>
		private ArrayList m_pages = new ArrayList();

		/// <summary>
		/// Global infos of the document that can be edited by the user.
		/// </summary>
		protected EditableDocumentInformation m_editableDocumentInformation = new EditableDocumentInformation();

		/// <summary>
		/// Statistics of the document.
		/// </summary>
		protected History m_history = new History();

		/// <summary>
		/// The model of the document (e.g. the information that is stored in the document).
		/// </summary>
		protected ModelType m_model = ModelType.All;

		/// <summary>
		/// The version of the document. 
		/// </summary>
		protected string m_version = string.Empty;

		/// <summary>
		/// Status of a downloaded document
		/// </summary>
		protected DownloadStatusType m_downloadStatus = DownloadStatusType.Old;

		/// <summary> 
		/// Score of a result document in a search. 
		/// </summary>
		protected float m_searchScore = 0;

		private string m_name = string.Empty;

		#endregion
		
		#region constructors:

		public Document()
		{
		}

		public Document(string documentName)
		{
			Name = documentName;
		}
		/// <summary>
		/// constructor
		/// A document model by default is best model.
		/// </summary>
		public Document(ModelType model)
		{
			Model = model;
		}

		/// <summary>
		/// Create a copy of a document.
		/// </summary>
		public Document Clone()
		{
			// Built with the default constructor and then every field is copied, so the copy has
			// the same model rather than the default.
			Document copy = new Document();

			foreach(Page page in m_pages)
			{
				// Each page is cloned, so editing a page in the copy leaves the source document
				// unchanged.
				copy.m_pages.Add(page.Clone());
			}

			copy.m_editableDocumentInformation = m_editableDocumentInformation.Clone();
			copy.m_history  = m_history.Clone();
			copy.m_model = m_model;
			copy.m_version = m_version;
			
			copy.m_downloadStatus = m_downloadStatus;
			copy.m_searchScore = m_searchScore;
			copy.m_name = m_name;

			return copy;
		}

		#endregion

		#region Interface IFolderItem

		public string Name
		{
			get{return m_name;}
			set{ m_name=value; }
		}

		#endregion

		#region methods:

		/// <summary>
		/// Get an array of the document pages.
		/// </summary>
		public Page[] Pages
		{
			get
			{
				// Returns a copied array, so adding or removing elements in it does not change the
				// document; use InsertPage or RemovePage instead.
				Page[] pages = new Page[m_pages.Count];
				m_pages.CopyTo(pages, 0);
				return pages;
			}
		}

		/// <summary>
		/// Returns whether or not the page is available.
		/// </summary>
		/// <param name="page">The page to look for.</param>
		/// <returns>True if the page is available, False otherwise.</returns>
		public bool ContainsPage(Page page)
		{
			Check.Require.IsTrue(page != null,"No Page",typeof(ArgumentException));
			return m_pages.Contains(page);
		}

		/// <summary>
		/// Clear all the pages from this document.
		/// </summary>
		public void Clear()
		{
			m_pages.Clear();
		}

		/// <summary>
		/// Get or set the version of the document.
		/// </summary>
		public string Version
		{
			get
			{
				return m_version;
			}
			set
			{
				m_version = value;
			}
		}

		/// <summary>
		/// Gets or sets document title and keyword.
		/// </summary>
		public EditableDocumentInformation EditableDocumentInformation
		{
			get
			{
				return m_editableDocumentInformation;
			}
			set
			{
				m_editableDocumentInformation = value;
			}
		}

		/// <summary>
		/// Gets document statistics.
		/// </summary>
		public History HistoryInformation
		{
			get
			{
				return m_history;
			}
		}

		/// <summary>
		/// Gets or sets the model of the document (kind of information stored in the document).
		/// </summary>
		public ModelType Model
		{
			set {m_model = value;}
			get { return m_model; }
		}

		/// <summary>
		/// Indicate whether this document model includes strokes.
		/// </summary>
		public bool IncludesStrokes
		{
			// Only the full model carries strokes; AllExceptStrokes and the info-only models do
			// not.
			get { return (Model == ModelType.All);}
		}

		/// <summary>
		/// Gets or sets the status of a downloaded doc.
		/// </summary>
		public DownloadStatusType DownloadStatus
		{
			set {m_downloadStatus = value;}
			get { return m_downloadStatus; }
		}

		/// <summary>
		/// Gets or sets search score of a doc.
		/// </summary>
		public float SearchScore
		{
			set {m_searchScore = value;}
			get { return m_searchScore; }
		}

		/// <summary>
		/// Insert a page into a document.
		/// </summary>
		/// <param name="page">The inserting page</param>
		/// <param name="pageIndex">The position number where the page shall be inserted into the document.</param>
		public void InsertPage(int pageIndex, Page page)
		{
			// The check runs before the insert, so a bad index or a null page fails without
			// changing the list.
			CanInsertPage(pageIndex, page);

			DoInsertPage(pageIndex, page);
		}


		/// <summary>
		/// Skips the checks in CanInsertPage; callers must validate first or ArrayList throws on a
		/// bad index and a null page fails on its history.
		/// </summary>
		public void DoInsertPage(int pageIndex, Page page)
		{
			m_pages.Insert(pageIndex, page);

			//Update the document statistic
			if (page.HistoryInformation.LastDownloaded > HistoryInformation.LastDownloaded)
				HistoryInformation.LastDownloaded = page.HistoryInformation.LastDownloaded;
		}

		/// <summary>
		/// Add a Page at the end of the document.
		/// </summary>
		/// <param name="page">The page that is added to a document</param>
		/// <seealso cref="InsertPage"/>
		public void AddPage(Page page)
		{
			// Inserting at Count appends; Count is allowed by CanInsertPage's inclusive upper
			// bound.
			InsertPage(m_pages.Count, page);
		}

		/// <summary>
		/// Replace the page at a particular position number in a document.
		/// </summary>
		/// <param name="pageIndex">The position number of the page in the document.</param>
		/// <param name="page">The replacing page</param>
		public void ReplacePage(int pageIndex, Page page)
		{
			// Unlike an insert, the index must point at an existing page. The document history is
			// not recomputed here, so the last-downloaded date keeps the old page's value.
			Check.Require.IsTrue(pageIndex >= 0 && pageIndex < m_pages.Count, "Index of page out of range:"+pageIndex, typeof(ArgumentException));
			Check.Require.IsTrue(page != null,"Add null page",typeof(ArgumentException));
			m_pages[pageIndex] = page;
		}

		/// <summary>
		/// Remove a specified page. The page is indexed by position number.
		/// </summary>
		/// <param name="pageIndex">The position number of the page in the document.</param>
		public void RemovePageAt(int pageIndex)
		{
			CanRemovePageAt(pageIndex);
			DoRemovePageAt(pageIndex);
		}

		/// <summary>
		/// Remove a specified page. 
		/// </summary>
		public void RemovePage(Page page)
		{
			CanRemovePage(page);
			DoRemovePage(page);
		}

		/// <summary>
		/// Removal can lower the latest date, so it is recomputed over every remaining page rather
		/// than adjusted.
		/// </summary>
		public void DoRemovePageAt(int pageIndex)
		{
			m_pages.RemoveAt(pageIndex);
			UpdateHistoryAtDocumentLevel();
		}

		public void DoRemovePage(Page page)
		{
			// Removes the first matching occurrence only; an absent page is silently ignored here.
			m_pages.Remove(page);
			UpdateHistoryAtDocumentLevel();
		}

		protected void UpdateHistoryAtDocumentLevel()
		{
			// With no pages left, the document date resets to DateTime.MinValue.
			DateTime lastDownloaded = DateTime.MinValue;
			foreach(Page page in this.Pages)
			{
				if (page.HistoryInformation.LastDownloaded > lastDownloaded)
					lastDownloaded = page.HistoryInformation.LastDownloaded;
			}
			HistoryInformation.LastDownloaded = lastDownloaded;
		}

		public void CanInsertPage(int pageIndex, Page page)
		{
			// Index may equal Count, which means append at the end.
			Check.Require.IsTrue(pageIndex >= 0 && pageIndex <= m_pages.Count, "Index of page out of range:"+pageIndex, typeof(ArgumentException));
			Check.Require.IsTrue(page != null, "Add null page", typeof(ArgumentException));
		}

		public void CanRemovePageAt(int pageIndex)
		{
			Check.Require.IsTrue(pageIndex >= 0 && pageIndex < m_pages.Count, "Index of page out of range:"+pageIndex, typeof(ArgumentException));
		}

		public void CanRemovePage(Page page)
		{
			Check.Require.IsTrue(page != null, "Remove null page", typeof(ArgumentException));
			// An absent page fails with BusinessRuleException, unlike argument errors, which fail
			// with ArgumentException.
			Check.Require.IsTrue(ContainsPage(page), "Remove absent page", typeof(BusinessRuleException));
		}
		#endregion

		#region Implements IVisitable

		void IVisitable.Accept(RepositoryItemVisitor visitor)
		{
			visitor.VisitDocument(this);
		}

		#endregion
	}
}
