/*
 * Fills the list view inherited from the base displayer with one row per document and builds the
 * pane title from the container and its document count. The base AddDocuments stores the container
 * and then calls AddDocument for each document, so Title shows " (0)" until that has run. Each row
 * holds a DocumentTag in its Tag.
 */
using System;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Utilities;
using System.IO;
using System.Drawing;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// Summary description for AllNavigationPaneDisplayer.
  /// </summary>
  public class AllNavigationPaneDisplayer : AbstractNavigationPaneDisplayer
	{
    #region Construtor
    
    public AllNavigationPaneDisplayer(ListView navigationPane) : base(navigationPane)
		{
    }

    #endregion
    
    #region Public Methods
    
    public override void AddDocument(Document document)
    {
      // The row text is the bare file name, which the base RemoveDocument compares against to find
      // the row.
      ListViewItem item = new ListViewItem(Path.GetFileName(document.Name));
      FileInfo fileInfo = new FileInfo(document.Name);
      item.Tag = new DocumentTag(document, fileInfo.LastWriteTime);
      item.ImageIndex = PEN_FILE_IMAGE_INDEX;
      // Prefixing "" turns a null value into an empty cell instead of passing null to
      // SubItems.Add.
      item.SubItems.Add("" + Calbelia.Pen.HandwrittenData.Utilities.Resources.GetString(document.EditableDocumentInformation.Activity));
      item.SubItems.Add("" + Convert.ToString(document.Pages.Length));
      item.SubItems.Add("" + fileInfo.LastWriteTime);
      item.SubItems.Add("" + document.EditableDocumentInformation.Subject);
      item.SubItems.Add("" + document.EditableDocumentInformation.To);

      m_navigationPane.Items.Add(item);
    }



    #endregion

    #region Accessors

    public override string Title
    {
      get
      {
        // Example: a container named "C:\notes\work" holding 3 documents gives "work (3)".
        string title = (m_documentContainer == null) ? string.Empty : Path.GetFileName(m_documentContainer.Name);
        return title + string.Format(" ({0})", ((m_documentContainer == null) ? (0) : (m_documentContainer.Documents.Length)));
      }
    }

    public override Icon Icon
    {
      get
      {
        return Pen.Resources.AllDocumentsIcon;
      }
    }

    #endregion
  }
}
