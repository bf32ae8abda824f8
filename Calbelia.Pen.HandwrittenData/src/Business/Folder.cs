using System;
using System.Collections;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Utilities; 

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Folder encapsulates this image component.
	/// 
	/// A folder contains documents and/or folders.
	/// </summary>
	public class Folder: IFolderItem, IDocumentContainer, IVisitable
	{
		#region Members
		/// <summary>
		/// The id for the predefined folder name.
		/// </summary>
		public const string TRASH_FOLDER_NAME_ID		= "TrashFolderName";
		/// <summary>
		/// The id for the predefined folder name.
		/// </summary>
		public const string SAMPLES_FOLDER_NAME_ID		= "SamplesFolderName";

		/// <summary>
		/// The system predefined folders.
		/// </summary>
		public static readonly ArrayList PredefinedFolders =
			new ArrayList(new string[] { TrashFolderName });

        	/// <summary>
		/// The system predefined user folders.
		/// </summary>
		public static readonly ArrayList PredefinedUserFolders =
            		new ArrayList(new string[] { SamplesFolderName });

		/// <summary>
		/// A read-only value.
		/// </summary>
		private bool			m_readOnly				= false;

		/// <summary>
		/// A hidden state. If the Folder is Hidden it won't be displayed even so it is WriteReaded.
		/// </summary>
		private bool			m_hidden				= false;

		/// <summary>
		/// The current folder name.
		/// </summary>
		private string			m_name					= String.Empty;

		/// <summary>
		/// Current Folders.
		/// </summary>
		private Hashtable		m_folders				= new Hashtable();

		/// <summary>
		/// Current Documents.
		/// </summary>
		private Hashtable		m_documents				= new Hashtable();
		#endregion

		#region Methods
		/// <summary>
		/// Constructs a default instance.
		/// </summary>
		public Folder()
		{
		}

        /// <summary>
        /// Constructs a instance with initial values.
        /// </summary>
        /// <param name="folderName">value for Name</param>
        public Folder(string folderName)
        {
            Name = folderName;
        }
		#endregion

		#region Folder Names
		/// <summary>
		/// Gets the 'Trash' folder name.
		/// </summary>
		/// <value>The 'Trash' folder name.</value>
		public static string TrashFolderName
		{
			get
			{
				// Folder names come from the localised resources, so comparisons against them
				// depend on the current UI culture.
				return Utilities.Resources.Manager.GetString(TRASH_FOLDER_NAME_ID);
			}
		}

		/// <summary>
		/// Gets the 'Samples' folder name.
		/// </summary>
		/// <value>The 'Samples' folder name.</value>
		public static string SamplesFolderName
		{
			get
			{
				return Utilities.Resources.Manager.GetString(SAMPLES_FOLDER_NAME_ID);
			}
		}

		/// <summary>
		/// Indicates whether the folder name given is 'Trash' folder name.
		/// </summary>
		/// <param name="folderName">The name of the folder to test.</param>
		/// <returns><strong>true</strong> if it is the 'Trash' folder name.</returns>
		public static bool IsTrashFolder(string folderName)
		{
			return folderName == TrashFolderName;
		}

		/// <summary>
		/// Indicates whether the folder name given is 'Samples' folder name.
		/// </summary>
		/// <param name="folderName">The name of the folder to test.</param>
		/// <returns><strong>true</strong> if it is the 'Samples' folder name.</returns>
		public static bool IsSamplesFolder(string folderName)
		{
			return folderName == SamplesFolderName;
		}

		/// <summary>
		/// Indicates whether the folder name given is neither a predefined view nor a predefined folder.
		/// </summary>
		/// <param name="folderName">The name of the folder to test.</param>
		/// <returns><strong>true</strong> if it is a custom folder name.</returns>
		public static bool IsCustomFolder(string folderName)
		{
			// An empty name is never custom; predefined views and predefined folders are excluded
			// by their localised names.
			return folderName != String.Empty
				&& !FolderView.PredefinedViews.Contains(folderName)
				&& !PredefinedFolders.Contains(folderName);
		}
		#endregion Folder Names

		#region Class comparers
		/// <summary>
		/// FolderComparer is an helper-class used to sort folders. 
		/// It implements the interface of <see cref="IComparer"/>.
		/// </summary>
		internal class FolderComparer: IComparer
		{
			/// <summary>
			/// Compare two folders
			/// </summary>
			/// <param name="folder1">The first folder.</param>
			/// <param name="folder2">The second folder.</param>
			/// <returns>Less than zero returns means that the first folder is 'less' than the second folder example:
			/// '.test' is less than 'test'.
			/// Zero means that the name are the same,
			/// Greater Than Zero means that the first folder is 'greater' than the second folder example:
			/// Test is greater than .Test
			/// </returns>
			public int Compare(Object folder1, Object folder2) 
			{
				// Ordinal order is not used; String.Compare follows the current culture.
				return String.Compare(((Folder)folder1).Name,((Folder)folder2).Name);
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Read-only state of the current folder.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return m_readOnly;
			}
			set
			{
				m_readOnly = value;
			}
		}

		/// <summary>
		/// Hidden state of the current folder.
		/// If the Folder is Hidden it won't be displayed even
		/// if it is WriteReaded.
		/// </summary>
		public bool Hidden
		{
			get
			{
				return m_hidden;
			}
			set
			{
				m_hidden = value;
			}
		}

		/// <summary>
		/// Gets or sets this instance's name.
		/// </summary>
		/// <value>This instance's name.</value>
		public virtual string Name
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
		#endregion

		#region Folders
		/// <summary>
		/// Gets the indexed folders in case of multiple instances.
		/// The element are sorted.
		/// </summary>
		/// <value>The folders in the current folder.</value>
		public virtual Folder[] Folders
		{	
			get
			{
				// Returns a sorted copy, so callers may change the array without affecting the
				// folder's contents.
				Folder[] foldersArray = new Folder[m_folders.Values.Count];
				m_folders.Values.CopyTo(foldersArray, 0);
				Array.Sort(foldersArray ,new FolderComparer());
				return foldersArray; 
			}
		}

		/// <summary>
		/// Check if the folder contains a folder with the given name.
		/// </summary>
		/// <param name="folderName">The name of the folder to check.</param>
		/// <returns>True if the current folder contains a folder with the given name.</returns>
		public virtual bool ContainsFolder(string folderName)
		{
			// Null and empty names are rejected before the lookup; Hashtable keys are
			// case-sensitive here.
			Check.Require.IsTrue(folderName != null, "No name", typeof(ArgumentException));
			Check.Require.IsTrue(folderName != String.Empty, "Empty name", typeof(ArgumentException));

			return m_folders.Contains(folderName);
		}

		/// <summary>
		/// Get a folder given its name.
		/// </summary>
		/// <param name="folderName">The folder name.</param>
		/// <returns>The folder with that name.</returns>
		public virtual Folder GetFolder(string folderName)
		{
			// Asking for a folder that is not present is a precondition failure, not a null
			// result.
			Check.Require.IsTrue(ContainsFolder(folderName), "Inexistent folder:"+folderName, typeof(ArgumentException));

			return (Folder)m_folders[folderName]; 
		}
		#endregion Folders

		#region Documents
		/// <summary>
		/// Gets the documents in the current folder.
		/// </summary>
		/// <value>The documents in the current folder.</value>
		public virtual Document[] Documents
		{	
			get
			{
				// Documents come back as a copy in Hashtable order, which is not sorted.
				Document[] documentsArray = new Document[m_documents.Values.Count];
				m_documents.Values.CopyTo(documentsArray, 0);
				return documentsArray; 
			}
		}

		/// <summary>
		/// Check if the folder contains a document with the given name.
		/// </summary>
		/// <param name="documentName">The name of the document to check.</param>
		/// <returns>True if the current folder contains a document with the given name.</returns>
		public virtual bool ContainsDocument(string documentName)
		{
			Check.Require.IsTrue(documentName != null, "No name", typeof(ArgumentException));
			Check.Require.IsTrue(documentName != String.Empty, "Empty name", typeof(ArgumentException));

			return m_documents.Contains(documentName);
		}

		/// <summary>
		/// Get a document given its name.
		/// </summary>
		/// <param name="documentName">The document name.</param>
		/// <returns>The document with that name.</returns>
		public virtual Document GetDocument(string documentName)
		{
			Check.Require.IsTrue(ContainsDocument(documentName), "Inexistent document:"+documentName, typeof(ArgumentException));

			return (Document)m_documents[documentName]; 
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

		#region Folder operations
		/// <summary>
		/// Add a folder to the current time folder.
		/// </summary>
		/// <param name="folder">The folder to be added.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void AddFolder(Folder folder)
		{
			// Validation runs first so a rejected folder leaves the collection untouched; the Do
			// method performs no checks of its own.
			CanAddFolder(folder);
			DoAddFolder(folder);
		}

		/// <summary>
		/// Physically add a folder to the current time folder. This method
		/// should ultimately be used only internally in derived classes.
		/// </summary>
		/// <param name="folder">The folder to be added.</param>
		public virtual void DoAddFolder(Folder folder)
		{
			// The folder is keyed by its name at the time it is added; renaming the folder object
			// later leaves it stored under the old key.
			m_folders.Add(folder.Name, folder);
		}
		
		/// <summary>
		/// Remove a folder in the current time folder.
		/// </summary>
		/// <param name="folder">The folder to be removed.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void RemoveFolder(Folder folder)
		{
			CanRemoveFolder(folder);
			DoRemoveFolder(folder);
		}

		/// <summary>
		/// Physically remove a folder in the current time folder. This method
		/// should ultimately be used only internally in derived classes.
		/// </summary>
		/// <param name="folder">The folder to be removed.</param>
		public virtual void DoRemoveFolder(Folder folder)
		{
			// Removal goes by the folder's current name, so it must still match the key used when
			// it was added.
			m_folders.Remove(folder.Name);
		}
		
		/// <summary>
		/// Rename a folder in the current time folder.
		/// </summary>
		/// <param name="folder">The folder to be renamed.</param>
		/// <param name="name">The new name.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void RenameFolder(Folder folder, string name)
		{
			CanRenameFolder(folder, name);
			DoRenameFolder(folder, name);
		}

		/// <summary>
		/// Physically rename a folder in the current time folder. This method
		/// should ultimately be used only internally in derived classes.
		/// </summary>
		/// <param name="folder">The folder to be renamed.</param>
		/// <param name="name">The new name.</param>
		public virtual void DoRenameFolder(Folder folder, string name)
		{
		}
		#endregion Folder operations

		#region Document operations
		/// <summary>
		/// Add a document to the current time folder.
		/// </summary>
		/// <param name="document">The document to be added.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void AddDocument(Document document)
		{
			CanAddDocument(document);
			DoAddDocument(document);
		}

		/// <summary>
		/// Physically add a document to the current time folder. This method
		/// should ultimately be used only internally in derived classes.
		/// </summary>
		/// <param name="document">The document to be added.</param>
		public virtual void DoAddDocument(Document document)
		{
			m_documents.Add(document.Name, document);
		}

		/// <summary>
		/// Remove a document in the current time folder.
		/// </summary>
		/// <param name="document">The document to be removed.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void RemoveDocument(Document document)
		{
			CanRemoveDocument(document);
			DoRemoveDocument(document);
		}
		
		/// <summary>
		/// Physically remove a document in the current time folder. This method
		/// should ultimately be used only internally in derived classes.
		/// </summary>
		/// <param name="document">The document to be removed.</param>
		public virtual void DoRemoveDocument(Document document)
		{
			m_documents.Remove(document.Name);
		}

		/// <summary>
		/// Rename a document in the current time folder.
		/// </summary>
		/// <param name="document">The document to be renamed.</param>
		/// <param name="name">The new name.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void RenameDocument(Document document, string name)
		{
			CanRenameDocument(document, name);
			DoRenameDocument(document, name);
		}

		/// <summary>
		/// Physically rename a document in the current time folder. This method
		/// should ultimately be used only internally in derived classes.
		/// </summary>
		/// <param name="document">The document to be renamed.</param>
		/// <param name="name">The new name.</param>
		public virtual void DoRenameDocument(Document document, string name)
		{
		}
		#endregion Document operations
		#endregion IFolderItem and IDocumentContainer operations.

		#region Pre-condition checks
		/// <summary>
		/// Check if the folder can be added to the current folder.
		/// </summary>
		/// <param name="folder">The folder to be added.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void CanAddFolder(Folder folder) 
		{
			Check.Require.IsTrue(folder != null, "Add null folder", typeof(ArgumentException));
			Check.Require.IsTrue(folder.Name != null, "Add folder with null name", typeof(ArgumentException));
			Check.Require.IsTrue(!ContainsFolder(folder.Name), "Add existing folder:"+folder.Name, typeof(BusinessRuleException));

			//Check if we are not trying to create a folder in the middle of a full system folder.
			Check.Require.IsTrue(!PredefinedFolders.Contains(Name), "Predefined folders are flat:"+Name, typeof(BusinessRuleException));
		}

		/// <summary>
		/// Check if the folder can be removed from the current folder.
		/// </summary>
		/// <param name="folder">The folder to be removed.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void CanRemoveFolder(Folder folder)
		{
			Check.Require.IsTrue(folder != null, "Remove null folder", typeof(ArgumentException));
			Check.Require.IsTrue(ContainsFolder(folder.Name), "Remove absent folder:"+folder.Name, typeof(BusinessRuleException));
		}

		/// <summary>
		/// Check if the folder can be renamed from the current time folder.
		/// </summary>
		/// <param name="folder">The folder to be renamed.</param>
		/// <param name="name">The new name.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void CanRenameFolder(Folder folder, string name)
		{
			// nothing to be done
		}

		/// <summary>
		/// Check if the document can be added to the current folder.
		/// </summary>
		/// <param name="document">The document to be added.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void CanAddDocument(Document document) 
		{
			Check.Require.IsTrue(document != null, "Add null document", typeof(ArgumentException));
			Check.Require.IsTrue(document.Name != null, "Add document with null name", typeof(ArgumentException));
			Check.Require.IsTrue(!ContainsDocument(document.Name), "Add existing document:"+document.Name, typeof(BusinessRuleException));
		}

		/// <summary>
		/// Check if the document can be removed from the current folder.
		/// </summary>
		/// <param name="document">The document to be removed.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void CanRemoveDocument(Document document)
		{
			Check.Require.IsTrue(document != null, "Remove null document", typeof(ArgumentException));
			Check.Require.IsTrue(ContainsDocument(document.Name), "Remove absent document:"+document.Name, typeof(BusinessRuleException));
		}

		/// <summary>
		/// Check if the document can be renamed from the current time folder.
		/// </summary>
		/// <param name="document">The document to be renamed.</param>
		/// <param name="name">The new name.</param>
		/// <exception cref="BusinessRuleException"/>
		public virtual void CanRenameDocument(Document document, string name)
		{
			// nothing to be done
		}
		#endregion Pre-condition checks.

		#region IVisitable Members
		/// <summary>
		/// Defines the accept operation of the visitor pattern.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		void IVisitable.Accept(RepositoryItemVisitor visitor)
		{
			// Children are visited before the folder itself, so a visitor sees the contents of a
			// folder before the folder. Sub-folders are entered only when the visitor is
			// recursive.
			if (visitor.IsRecursive)
				foreach (Folder folder in Folders)
				{
					// Process the sub-folders if one tells to stop.
					if (visitor.StopIsRequested)
						break;
					((IVisitable)folder).Accept(visitor);
				}

			foreach (Document document in Documents)
			{
				// Process the sub-documents if one tells to stop.
				if (visitor.StopIsRequested)
					break;
				((IVisitable)document).Accept(visitor);
			}

			// Check again before visiting in-case one of the sub items told to stop.
			if (!visitor.StopIsRequested)
				visitor.VisitFolder(this);
		}
		#endregion
	}
}
