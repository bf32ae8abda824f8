/*
 * Fills a list view with search results and supplies the pane's title and icon. AddDocument turns
 * one document into a row whose tag keeps the document, its file's last write time and its search
 * score. The title shows the search folder name with the container's document count.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData;
using Calbelia.Pen.HandwrittenData.Business;
using FolderViewBDO=Calbelia.Pen.HandwrittenData.Business.FolderView;
using Calbelia.Pen.HandwrittenData.Utilities;

namespace Calbelia.Pen.Organizer.Presentation
{
	public class SearchNavigationPaneDisplayer : AbstractNavigationPaneDisplayer
	{
		public SearchNavigationPaneDisplayer(ListView navigationPane) : base(navigationPane)
		{			
		}

        public override void AddDocument(Document document)
        {
            ListViewItem l_item = new ListViewItem(Path.GetFileName(document.Name));
            FileInfo l_fileInfo = new FileInfo(document.Name);
            l_item.Tag = new DocumentTag(document, l_fileInfo.LastWriteTime, document.SearchScore);
            l_item.ImageIndex = 0;

            // Subitems appear in column order: activity, score, pages, last write time, directory,
            // subject, To; inserting one here shifts every later column.
            l_item.SubItems.Add(Calbelia.Pen.HandwrittenData.Utilities.Resources.GetString(document.EditableDocumentInformation.Activity));
            // Format P multiplies by 100 with two decimals, so a score of 0.875 shows as 87.50
            // with the culture's percent sign.
            l_item.SubItems.Add(document.SearchScore.ToString("P"));
            l_item.SubItems.Add(System.Convert.ToString(document.Pages.Length));
            l_item.SubItems.Add("" + l_fileInfo.LastWriteTime);
            l_item.SubItems.Add(Path.GetDirectoryName(document.Name));

            l_item.SubItems.Add(document.EditableDocumentInformation.Subject);
            l_item.SubItems.Add(document.EditableDocumentInformation.To);

            base.m_navigationPane.Items.Add(l_item);
        }

        public override string Title
        {
            get
            {
                // With no container the count is 0; with five results the text is the search
                // folder name followed by " (5)".
                return FolderViewBDO.SearchFolderName + String.Format(" ({0})", m_documentContainer == null ? 0 : m_documentContainer.Documents.Length);
            }
        }

        public override Icon Icon
        {
            get { return Pen.Resources.SearchResultsIcon; }
        }
	}
}
