using System;
using System.Collections;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Utilities;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// FolderView encapsulates this image component.
	/// 
	/// A FolderView contains documents.
	/// </summary>
	public class FolderView: IDocumentContainer
	{
		#region Members
		/// <summary>
		/// The id for the predefined folder view name.
		/// </summary>
		private const string INBOX_FOLDER_NAME_ID		= "InboxFolderName";
		/// <summary>
		/// The id for the predefined folder view name.
		/// </summary>
		private const string ALL_FOLDER_NAME_ID			= "AllFolderName";
		/// <summary>
		/// The id for the predefined folder view name.
		/// </summary>
		private const string SEARCH_FOLDER_NAME_ID		= "SearchFolderName";
		/// <summary>
		/// The id for the predefined folder view name.
		/// </summary>
		private const string UNFILED_FOLDER_NAME_ID		= "UnfiledFolderName";
		/// <summary>
		/// The id for the predefined folder view name.
		/// </summary>
		private const string TRASH_FOLDER_NAME_ID		= "TrashFolderName";

		/// <summary>
		/// The system predefined folder views.
		/// </summary>
		public static readonly ArrayList PredefinedViews =
			new ArrayList(new string[] { AllFolderName, InboxFolderName, SearchFolderName });

		/// <summary>
		/// The current folder name.
		/// </summary>
		private string			m_name					= String.Empty;

		/// <summary>
		/// Current Documents.
		/// </summary>
		private Hashtable		m_documents				= new Hashtable();

		/// <summary>
		/// The current repository.
		/// </summary>
		private Repository		m_repository			= null;
		#endregion

		#region Methods
		/// <summary>
		/// Constructs a default instance.
		/// </summary>
		public FolderView()
		{
		}

        /// <summary>
        /// Constructs a instance with initial values.
        /// </summary>
        /// <param name="folderViewName">value for Name</param>
        public FolderView(string folderViewName)
        {
            Name = folderViewName;
        }
		#endregion Methods

		#region Properties
		/// <summary>
		/// Gets or sets this instance's name.
		/// </summary>
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// Gets or sets this instance's repository.
		/// </summary>
		/// <value>This instance's repository.</value>
		public Repository Repository
		{
			get
			{
				return m_repository;
			}
			set
			{
				m_repository = value;
			}
		}
		#endregion Properties

		#region Documents
		/// <summary>
		/// Check if the folder contains a document with the given name.
		/// </summary>
		/// <param name="documentName">The name of the document to check.</param>
		/// <returns>True if the current folder contains a document with the given name.</returns>
		public bool ContainsDocument(string documentName)
		{
			Check.Require.IsTrue(documentName != null, "No name", typeof(ArgumentException));
			Check.Require.IsTrue(documentName != String.Empty, "Empty name", typeof(ArgumentException));

			return m_documents.Contains(documentName);
		}

		/// <summary>
		/// Gets the documents in the current folder.
		/// </summary>
		/// <value>The documents in the current folder.</value>
		public Document[] Documents
		{	
			get
			{
				// Uses the table's own Count; this matches Values.Count, and a copy is returned in
				// unsorted order.
				Document[] documentsArray = new Document[m_documents.Count];
				m_documents.Values.CopyTo(documentsArray, 0);
				return documentsArray; 
			}
		}

		/// <summary>
		/// Clear the documents.
		/// </summary>
		public void ClearDocuments()
		{
			m_documents.Clear();
		}
		#endregion

		#region IFolderItem and IDocumentContainer operations.

		#region Document operations
		/// <summary>
		/// Add a document to the current time folder.
		/// </summary>
		/// <param name="document">The document to be added.</param>
		/// <exception cref="BusinessRuleException"/>
		public void AddDocument(Document document)
		{
			CanAddDocument(document);
			DoAddDocument(document);
		}

		/// <summary>
		/// Physically add a document to the current time folder. This method
		/// should ultimately be used only internally in derived classes.
		/// </summary>
		/// <param name="document">The document to be added.</param>
		public void DoAddDocument(Document document)
		{
			// Keyed by the document name at the moment of adding; duplicates are rejected by
			// CanAddDocument, not here.
			m_documents.Add(document.Name, document);
		}

		/// <summary>
		/// Remove a document in the current time folder.
		/// </summary>
		/// <param name="document">The document to be removed.</param>
		/// <exception cref="BusinessRuleException"/>
		public void RemoveDocument(Document document)
		{
			CanRemoveDocument(document);
			DoRemoveDocument(document);
		}
		
		/// <summary>
		/// Physically remove a document in the current time folder. This method
		/// should ultimately be used only internally in derived classes.
		/// </summary>
		/// <param name="document">The document to be removed.</param>
		public void DoRemoveDocument(Document document)
		{
			m_documents.Remove(document.Name);
		}
		#endregion Document operations
		#endregion IFolderItem and IDocumentContainer operations.

		#region Pre-condition checks
		/// <summary>
		/// Check if the document can be added to the current folder.
		/// </summary>
		/// <param name="document">The document to be added.</param>
		/// <exception cref="BusinessRuleException"/>
		public void CanAddDocument(Document document) 
		{
			Check.Require.IsTrue(document != null, "Add null document", typeof(ArgumentException));
			Check.Require.IsTrue(document.Name != null, "Add document with null name", typeof(ArgumentException));
			// A view holds at most one document per name.
			Check.Require.IsTrue(!ContainsDocument(document.Name), "Add existing document:"+document.Name, typeof(BusinessRuleException));
		}

		/// <summary>
		/// Check if the document can be removed from the current folder.
		/// </summary>
		/// <param name="document">The document to be removed.</param>
		/// <exception cref="BusinessRuleException"/>
		public void CanRemoveDocument(Document document)
		{
			Check.Require.IsTrue(document != null, "Remove null document", typeof(ArgumentException));
			Check.Require.IsTrue(ContainsDocument(document.Name), "Remove absent document:"+document.Name, typeof(BusinessRuleException));
		}
		#endregion Pre-condition checks.

		#region FolderView Names
		/// <summary>
		/// Gets the 'Inbox' folder name.
		/// </summary>
		/// <value>The 'Inbox' folder name.</value>
		public static string InboxFolderName
		{
			get
			{
				return Utilities.Resources.Manager.GetString(INBOX_FOLDER_NAME_ID);
			}
		}

		/// <summary>
		/// Gets the 'All' folder name.
		/// </summary>
		/// <value>The 'All' folder name.</value>
		public static string AllFolderName
		{
			get
			{
				return Utilities.Resources.Manager.GetString(ALL_FOLDER_NAME_ID);
			}
		}

		/// <summary>
		/// Gets the 'Search Results' folder name.
		/// </summary>
		/// <value>The 'Search Results' folder name.</value>
		public static string SearchFolderName
		{
			get
			{
				return Utilities.Resources.Manager.GetString(SEARCH_FOLDER_NAME_ID);
			}
		}

		/// <summary>
		/// Gets the 'Unfiled' folder name.
		/// </summary>
		/// <value>The 'Unfiled' folder name.</value>
		public static string UnfiledFolderName
		{
			get
			{
				return Utilities.Resources.Manager.GetString(UNFILED_FOLDER_NAME_ID);
			}
		}

		/// <summary>
		/// Gets the 'Trash' folder name.
		/// </summary>
		/// <value>The 'Trash' folder name.</value>
		public static string TrashFolderName
		{
			get
			{
				return Utilities.Resources.Manager.GetString(TRASH_FOLDER_NAME_ID);
			}
		}
		#endregion FolderView Names

		#region IsInboxFolder
		/// <summary>
		/// Indicates whether the folder name given is 'Inbox' folder name.
		/// </summary>
		/// <param name="folderName">The name of the folder to test.</param>
		/// <returns><strong>true</strong> if it is the 'Inbox' folder name.</returns>
		public static bool IsInboxFolder(string folderName)
		{
			return folderName == InboxFolderName;
		}
		#endregion IsInboxFolder

		#region IsAllFolder
		/// <summary>
		/// Indicates whether the folder name given is 'All' folder name.
		/// </summary>
		/// <param name="folderName">The name of the folder to test.</param>
		/// <returns><strong>true</strong> if it is the 'All' folder name.</returns>
		public static bool IsAllFolder(string folderName)
		{
			return folderName == AllFolderName;
		}
		#endregion IsAllFolder

		#region IsSearchFolder
		/// <summary>
		/// Indicates whether the folder name given is 'Search' folder name.
		/// </summary>
		/// <param name="folderName">The name of the folder to test.</param>
		/// <returns><strong>true</strong> if it is the 'Search' folder name.</returns>
		public static bool IsSearchFolder(string folderName)
		{
			return folderName == SearchFolderName;
		}
		#endregion IsSearchFolder

		#region IsUnfiledFolder
		/// <summary>
		/// Indicates whether the folder name given is 'Unfiled' folder name.
		/// </summary>
		/// <param name="folderName">The name of the folder to test.</param>
		/// <returns><strong>true</strong> if it is the 'Unfiled' folder name.</returns>
		public static bool IsUnfiledFolder(string folderName)
		{
			return folderName == UnfiledFolderName;
		}
		#endregion IsUnfiledFolder

		#region IsTrashFolder
		/// <summary>
		/// Indicates whether the folder name given is 'Trash' folder name.
		/// </summary>
		/// <param name="folderName">The name of the folder to test.</param>
		/// <returns><strong>true</strong> if it is the 'Trash' folder name.</returns>
		public static bool IsTrashFolder(string folderName)
		{
			return folderName == TrashFolderName;
		}
		#endregion IsTrashFolder
	}
}
