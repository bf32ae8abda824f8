using System;
using System.Resources;
using System.Security.Cryptography;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Composite class deriving from Folder adding FolderViews and lesser constraints on special items (Document, Folder Names).
	/// </summary>
	public class Repository : Folder,IDocumentContainer,IVisitable
	{
		/// <summary>
		/// One trace shared by every repository, logging at Error level only.
		/// </summary>
		private static LogTrace TRACE = new LogTrace(System.Diagnostics.TraceLevel.Error);

		/// <summary>
		/// Default constructor to build the repository. Create all predefined folders.
		/// </summary>
		public Repository()
			: this(true) {}
		/// <summary>
		/// A string to identify the repository
		/// </summary>
		private string m_name = string.Empty;
		/// <summary>
		/// The list of Folder contains in the Repository. 
		/// For perfomance no check is done on name uniqueness.
		/// Good Performance, but not much type safety (explicit cast to Folder is needed). 
		/// </summary>
		private System.Collections.Hashtable m_folders = new System.Collections.Hashtable();
        /// <summary>
        /// The list of FolderView contains in the Repository. 
        /// For perfomance no check is done on name uniqueness.
        /// Good Performance, but not much type safety (explicit cast to Folder is needed). 
        /// </summary>
        private System.Collections.Hashtable m_views = new System.Collections.Hashtable();
        /// <summary>
		/// The list of Document contains in the Repository. 
		/// </summary>
		private System.Collections.ArrayList m_documents = new System.Collections.ArrayList();

		/// <summary>
		/// Constructor to build the repository. 
		/// </summary>
		/// <param name="createPredefinedUserFolders"> If true create all predefined and hidden folders, 
		///                                          elseonly the hidden ones</param>
		public Repository(bool createPredefinedUserFolders)
		{ 
			// Create the predefined Folder Views

			this.AddFolderView(new FolderView(FolderView.AllFolderName));
			// The views go in before any folder, so CanAddFolder can refuse folder names that
			// match a predefined view.
			this.AddFolderView(new FolderView(FolderView.InboxFolderName));
			this.AddFolderView(new FolderView(FolderView.SearchFolderName));

			// Create the predefined Document folders
			if (createPredefinedUserFolders)
			{
				// The samples folder is created only on request; the trash folder below is always
				// created and hidden.
				this.AddFolder(new Folder(Folder.SamplesFolderName));
			}
			Folder trashFolder = new Folder(Folder.TrashFolderName);
			trashFolder.Hidden = true;
			this.AddFolder(trashFolder);
		}
		/// <summary>
		/// Repository Friend interface.
		/// Returns an array of all the Folder view of the Repository.
		/// Convenient tool for Controller.
		/// </summary>
		/// <returns>An array of all the Folder view of the Repository.</returns>
		public FolderView[] FolderViews
		{
			get
			{
				FolderView[] viewArray = new FolderView[m_views.Values.Count];
				// The order of the returned array follows the Hashtable, not the order the views
				// were added.
				m_views.Values.CopyTo(viewArray,0);
				return viewArray;
			}
		}

		/// <summary>
		/// Returns true it the Repository contains a view with the given name.
		/// </summary>
		/// <returns>True iff the Repository contains a view with the given name.</returns>
		public bool ContainsFolderView(string viewName)
		{
			Check.Require.IsTrue(viewName != null,"No name",typeof(System.ArgumentException));
			Check.Require.IsTrue(viewName != string.Empty,"Empty name", typeof(System.ArgumentException));
			return m_views.Contains(viewName);
		}

		/// <summary>
		/// Returns the folder view with the given name
		/// </summary>
		/// <returns>The folder view with the given name.</returns>
		/// <exception cref="Calbelia.Diagnostics.DesignByContract.PreconditionException">
		/// If the view doesn't exist in the repository
		/// </exception>
		public FolderView GetFolderView(string viewName)
		{
			// ContainsFolderView also rejects null and empty names, so those fail here before the
			// lookup.
			Check.Require.IsTrue(this.ContainsFolderView(viewName),"Inexistent FolderView:"+viewName, typeof(System.ArgumentException));
			return (FolderView)m_views[viewName];
		}

		/// <summary>
		/// Adds a view in the repository
		/// </summary>
		/// <param name="view">The view to add in the repository.</param>
		/// <exception cref="Calbelia.Diagnostics.DesignByContract.PreconditionException"> If the view is null, If the view name is null ,If a view already exists with the same name in the repository</exception>
		/// <exception cref="Calbelia.Pen.HandwrittenData.Business.BusinessRuleException">If a folder exists with the view name</exception>
		public void AddFolderView(FolderView view)
		{
			this.CanAddFolderView(view);
			this.DoAddFolderView(view);
		}
		/// <summary>
		/// This adds with no rule checks; a duplicate name makes Hashtable.Add throw an
		/// ArgumentException.
		/// </summary>
		public void DoAddFolderView(FolderView view)
		{
			m_views.Add(view.Name,view);
			// The back reference is set only after the view is stored under its name.
			view.Repository = this;
		}
		/// <summary>
		/// This notification method allows for specifying document's folder views.
		/// </summary>
		public void RefreshFolderViews()
		{
			// The Inbox view holds only documents at the repository root, while the All view also
			// holds the documents of every folder.
			RefreshAllFolderView();
			RefreshInboxFolderView();
		}

		/// <summary>
		/// Refreshes the content of the "all" system folder view.
		/// </summary>
		protected void RefreshAllFolderView()
		{
			// Clears the Document collection.
			((FolderView)m_views[FolderView.AllFolderName]).ClearDocuments();
			// Add all root repository's documents in the view
			foreach (Document doc in this.Documents)
			{
				((FolderView)m_views[FolderView.AllFolderName]).AddDocument(doc);
			}

			// Add Documents directly contained in Folders
			foreach (Folder folder in this.Folders)
			{
				// CollectDocuments returns only this folder's own documents; documents of deeper
				// subfolders are added straight into the All view during the recursion.
				ArrayList folderDocuments = this.CollectDocuments(folder);
				foreach (Document doc in folderDocuments)
				{
					((FolderView)m_views[FolderView.AllFolderName]).AddDocument(doc);
				}
			}
		}

		/// <summary>
		/// Collection Documents recursively in the folder arborescence.
		/// </summary>
		/// <returns> The list of all collected documents in the folder arborescence.</returns>
		protected ArrayList CollectDocuments(Folder folder)
		{
			// Only the documents directly in this folder go into the returned list, so the caller
			// adds them itself.
			ArrayList documents = new ArrayList();
			// Adds all documents directly contained in the folder
			documents.AddRange(folder.Documents);
			// Recursively adds all documents directly contained in subFolders  
			foreach (Folder subFolder in folder.Folders)
			{
				// Subfolder documents are pushed into the All view here rather than returned, so
				// this method also changes the view.
				ArrayList subDocuments = this.CollectDocuments(subFolder);
				// Add all subFolder documents in the view folder.
				foreach (Document doc in subDocuments)
				{
					((FolderView)m_views[FolderView.AllFolderName]).AddDocument(doc);
				}
			}
			return documents;
		}

		/// <summary>
		/// Refreshes the content of the Inbox folder.
		/// </summary>
		protected void RefreshInboxFolderView()
		{
			// Clears the Document collection.
			((FolderView)m_views[FolderView.InboxFolderName]).ClearDocuments();
			// Add all root repository's documents in the view
			foreach (Document doc in this.Documents)
			{
				((FolderView)m_views[FolderView.InboxFolderName]).AddDocument(doc);
			}
		}

		#region Check Folder operation rules

		/// <summary>
		/// Tests if a Folder can be added (preconditions and rules) in the Repository.
		/// </summary>
		/// <param name="folder">The folder to test.</param>
		/// <exception cref="Calbelia.Pen.HandwrittenData.Business.BusinessRuleException"> If a folder view with the same name exists in the repository.</exception>
		public override void CanAddFolder(Folder folder)
		{
			// A duplicate name raises BusinessRuleException, while a null folder or a null name
			// raises ArgumentException.
			Check.Require.IsTrue(folder != null,"Add null folder", typeof(System.ArgumentException));
			Check.Require.IsTrue(folder.Name != null,"Add folder with null name", typeof(System.ArgumentException));
			Check.Require.IsTrue(ContainsFolder(folder.Name)== false,"Add existing folder:"+folder.Name, typeof(BusinessRuleException));
			// Folder names may not clash with predefined view names, and CanAddFolderView applies
			// the reverse rule to views.
			Check.Require.IsTrue(FolderView.PredefinedViews.Contains(folder.Name) == false,"Add Folder with FolderView name:"+folder.Name, typeof(BusinessRuleException));
		}

		/// <summary>
		/// Tests if a Folder can be removed (preconditions and rules) from the Repository.
		/// </summary>
		/// <param name="folder">The folder to test.</param>
		/// <exception cref="Calbelia.Pen.HandwrittenData.Business.BusinessRuleException"> If the folder does not belong to the repository or if it is a predifined folder</exception>		
		public override void CanRemoveFolder(Folder folder)
		{
			// Predefined folders such as the trash cannot be removed.
			Check.Require.IsTrue(folder != null,"Remove null folder", typeof(System.ArgumentException));
			Check.Require.IsTrue(ContainsFolder(folder.Name),"Remove absent folder:"+folder.Name, typeof(BusinessRuleException));
			Check.Require.IsTrue(Folder.PredefinedFolders.Contains(folder.Name) == false,"Remove predefined folder:"+folder.Name, typeof(BusinessRuleException));
		}

		/// <summary>
		/// Tests if a Folder can be renamed (preconditions and rules) from the Repository.
		/// No rule is checked.
		/// </summary>
		/// <param name="folder">The folder to test.</param>
		public override void CanRenameFolder(Folder folder, string name)
		{
		}

		/// <summary>
		/// Tests if a FolderView can be added (preconditions and rules) in the Repository.
		/// </summary>
		/// <param name="view">The folder to test.</param>
		/// <exception cref="Calbelia.Diagnostics.DesignByContract.PreconditionException">If the view to add is NULL or its name is NULL</exception>
		/// <exception cref="Calbelia.Pen.HandwrittenData.Business.BusinessRuleException">If a view with the same name exists in the repository See</exception>
		public void CanAddFolderView(FolderView view)
		{
			// Only a view name matching a predefined folder is refused; other folder names are not
			// compared.
			Check.Require.IsTrue(view != null,"Add null view", typeof(System.ArgumentException));
			Check.Require.IsTrue(view.Name != null,"Add view with null name", typeof(System.ArgumentException));
			Check.Require.IsTrue(ContainsFolderView(view.Name) == false,"Add existing view:"+view.Name, typeof(BusinessRuleException));
			Check.Require.IsTrue(Folder.PredefinedFolders.Contains(view.Name) == false,"Add FolderView with a predefined folder name:"+view.Name, typeof(BusinessRuleException));
		}
		#endregion
		#region Check Document operation rules

		/// <summary>
		/// Tests if a Document can be added (preconditions and rules) in the Repository.
		/// </summary>
		/// <param name="document">The document to test.</param>
		public override void CanAddDocument(Document document)
		{
			// Document names must be unique within the repository itself.
			Check.Require.IsTrue(document != null,"Add null document", typeof(System.ArgumentException));
			Check.Require.IsTrue(document.Name != null,"Add document with null name", typeof(System.ArgumentException));
			Check.Require.IsTrue(ContainsDocument(document.Name) == false,"Add existing document:"+document.Name, typeof(BusinessRuleException));
		}
		/// <summary>
		/// Tests if a Document can be removed (preconditions and rules) in the Repository.
		/// </summary>
		/// <param name="document">The document to test.</param>
		public override void CanRemoveDocument(Document document)
		{
			Check.Require.IsTrue(document != null,"Remove null document", typeof(System.ArgumentException));
			Check.Require.IsTrue(ContainsDocument(document.Name),"Remove absent document:"+document.Name, typeof(BusinessRuleException));
		}
		#endregion
		#region IVisitable Members

		/// <summary>
		/// Visits the folders of the repository, then the repository itself.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		void IVisitable.Accept(RepositoryItemVisitor visitor)
		{
			// Browse folder items
			foreach(Folder folder in this.Folders)
			{
				// Check that the visitor has not requested the visit to stop.
				if (visitor.StopIsRequested == true)
				{
					// StopIsRequested is checked again between folders, so a stop raised inside a
					// folder visit ends the loop.
					break;
				}
				((IVisitable)folder).Accept(visitor);
			}
			// Send notification only if the visit has not been stopped.
			if (visitor.StopIsRequested == false)
			{
				// The repository is notified last, after all its folders, and only if no stop was
				// requested.
				visitor.VisitRepository(this);
			}
		}
		#endregion
	}
}
