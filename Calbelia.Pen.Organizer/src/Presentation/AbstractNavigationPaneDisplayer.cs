using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Business;
using System;
using System.Drawing;
using Calbelia.Diagnostics.DesignByContract;
using System.IO;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// Summary description for NavigationPaneDisplayer.
  /// </summary>
  public abstract class AbstractNavigationPaneDisplayer
  {
    #region Constructor & files/dir icon indexes
    
    /// <summary>
    /// Contructor
    /// </summary>
    /// <param name="navigationPane"></param>
    public AbstractNavigationPaneDisplayer(ListView navigationPane)
    {
      // The list view is supplied by the caller; subclasses add and remove its items through this
      // field.
      m_navigationPane = navigationPane;
    }

    protected const int PEN_FILE_IMAGE_INDEX = 0;

    #endregion

    #region Public Methods
    
    /// <summary>
    /// Add a documentContainer to a list of document
    /// </summary>
    /// <param name="documentContainer"></param>
    virtual public void AddDocuments(IDocumentContainer documentContainer)
    {
      // A null container fails the contract check, which is reported as an ArgumentNullException.
      Check.Require.IsTrue(documentContainer != null, "documentContainer", typeof (ArgumentNullException));

      // Kept for RemoveDocument and Title; a later call replaces it without clearing items already
      // listed.
      m_documentContainer = documentContainer;
      // Retrieve all documents
      foreach (Document currentDoc in documentContainer.Documents)
      {
        //Add a document to a listview
        this.AddDocument(currentDoc);
      }
    }

    /// <summary>
    /// add one document to a listview
    /// </summary>
    /// <param name="document"></param>
    virtual public void AddDocument(Document document)
    {
    }

    /// <summary>
    /// Items match on their text against the file-name part of document.Name, so the folder is
    /// ignored when matching.
    /// </summary>
    virtual public void RemoveDocument(Document document)
    {
      foreach(ListViewItem item in m_navigationPane.Items)
      {
        if(item.Text == Path.GetFileName(document.Name))
        {
          m_navigationPane.Items.Remove(item);
          m_documentContainer.RemoveDocument(document);
        }
      }

      m_navigationPane.Refresh();
    }


    #endregion

    #region Abstract Properties

    public abstract string Title
    {
      get;
    }

    public abstract Icon Icon
    {
      get;
    }

    #endregion

    #region Protected Members
    /// <summary>
    /// The ListView element contained by the displayer
    /// </summary>
    protected ListView m_navigationPane = null;

    /// <summary>
    /// The source container 
    /// </summary>
    protected IDocumentContainer m_documentContainer = null;

    #endregion
  }
}
