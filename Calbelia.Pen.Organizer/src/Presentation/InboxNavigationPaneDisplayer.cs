/*
 * Fills a ListView navigation pane with one row per document in a container and tallies how many
 * of those documents are new or updated. The Title then reports these counts next to the inbox
 * folder name, so it reflects the most recent AddDocuments call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Utilities;

namespace Calbelia.Pen.Organizer.Presentation
{
	public class InboxNavigationPaneDisplayer : AbstractNavigationPaneDisplayer
	{
		private int m_newDocuments = 0;
		private int m_updatedDocuments = 0;

		public InboxNavigationPaneDisplayer( ListView navigationPane ) : base( navigationPane )
		{
		}

		public override void AddDocuments( IDocumentContainer documentContainer )
		{
			Check.Require.IsTrue( documentContainer != null, "documentContainer", typeof( ArgumentNullException ) );
			// Both counters restart at zero so the title counts only this container, while rows
			// are appended to whatever items the pane already holds.
			this.m_newDocuments = 0;
			this.m_updatedDocuments = 0;
			this.m_documentContainer = documentContainer;

			ListViewItem listViewItem;
			foreach ( HandwrittenData.Business.Document currentDocument in documentContainer.Documents )
			{
				listViewItem = new ListViewItem( System.IO.Path.GetFileName( currentDocument.Name ) );
				listViewItem.Tag = new DocumentTag( currentDocument );
				listViewItem.ImageIndex = 0;
				// Any status other than New shows the Updated label, yet the counters below add
				// only New or Updated, so other statuses raise neither count.
				listViewItem.SubItems.Add( ( currentDocument.DownloadStatus == HandwrittenData.Business.Document.DownloadStatusType.New ? Pen.Organizer.Resources.DownloadStatusNew : Pen.Organizer.Resources.DownloadStatusUpdated ) );
				listViewItem.SubItems.Add( HandwrittenData.Utilities.Resources.GetString( currentDocument.EditableDocumentInformation.Activity ) );
				listViewItem.SubItems.Add( Convert.ToString( currentDocument.Pages.Length  ) );
				listViewItem.SubItems.Add( Path.GetDirectoryName( currentDocument.Name ) );
				m_navigationPane.Items.Add( listViewItem );
				this.m_newDocuments += currentDocument.DownloadStatus == HandwrittenData.Business.Document.DownloadStatusType.New ? 1 : 0;
				this.m_updatedDocuments += currentDocument.DownloadStatus == HandwrittenData.Business.Document.DownloadStatusType.Updated ? 1 : 0;
			}
		}

		public override string Title
		{
			get
			{
				// With two new and one updated document, 2 and 1 fill format slots 0 and 1.
				return FolderView.InboxFolderName + " " + string.Format( Resources.Manager.GetString( "RecentDownloadFolderContent" ), m_newDocuments, m_updatedDocuments );
			}
		}
		
		public override Icon Icon
		{
			get
			{
				return Calbelia.Pen.Resources.RecentDocumentsIcon;
			}
		}	
	}
}
