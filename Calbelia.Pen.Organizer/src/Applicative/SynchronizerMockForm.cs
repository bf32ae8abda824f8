/*
 * Windows Forms dialog that stands in for a synchronizer finishing a document set. Radio buttons
 * choose whether the set holds a new document, an updated document, both or neither. The button's
 * click handler loads the matching sample pen files, sets each one's download status, and saves a
 * copy into the configured documents directory. It then passes the resulting DocumentSet to the
 * SynchronizerClient given at construction.
 */
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.Synchronizer;

namespace Calbelia.Pen.Organizer.Applicative
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Test form simulating the completion of a synchronized document set.
	/// </summary>
	public class SynchronizerMockForm : System.Windows.Forms.Form
	{
    /// <summary>
    /// Source files read by the click handler; only their file names carry over into the
    /// destination paths.
    /// </summary>
    private const string NEW = @"C:\Documents and Settings\jdoe\My Documents\New.Pen";
    private const string UPDATED = @"C:\Documents and Settings\jdoe\My Documents\Updated.Pen";

    private System.Windows.Forms.Button m_documentSetCompleteButton;
		private System.Windows.Forms.RadioButton m_noneRadioButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton m_updateRadioButton;
		private System.Windows.Forms.RadioButton m_newRadioButton;
		private System.Windows.Forms.RadioButton m_updateAndNewRadioButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

    /// <summary>
    /// Receives the completion callback on every button click.
    /// </summary>
    private SynchronizerClient m_synchronizerClient = null;

    public SynchronizerMockForm(SynchronizerClient synchroniserClient)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      m_synchronizerClient = synchroniserClient;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynchronizerMockForm));
      this.m_documentSetCompleteButton = new System.Windows.Forms.Button();
      this.m_noneRadioButton = new System.Windows.Forms.RadioButton();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.m_updateAndNewRadioButton = new System.Windows.Forms.RadioButton();
      this.m_newRadioButton = new System.Windows.Forms.RadioButton();
      this.m_updateRadioButton = new System.Windows.Forms.RadioButton();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      resources.ApplyResources(this.m_documentSetCompleteButton, "m_documentSetCompleteButton");
      this.m_documentSetCompleteButton.Name = "m_documentSetCompleteButton";
      this.m_documentSetCompleteButton.Click += new System.EventHandler(this.m_documentSetCompleteButton_Click);
      resources.ApplyResources(this.m_noneRadioButton, "m_noneRadioButton");
      this.m_noneRadioButton.Name = "m_noneRadioButton";
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.m_updateAndNewRadioButton);
      this.groupBox1.Controls.Add(this.m_newRadioButton);
      this.groupBox1.Controls.Add(this.m_updateRadioButton);
      this.groupBox1.Controls.Add(this.m_noneRadioButton);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      resources.ApplyResources(this.m_updateAndNewRadioButton, "m_updateAndNewRadioButton");
      this.m_updateAndNewRadioButton.Name = "m_updateAndNewRadioButton";
      resources.ApplyResources(this.m_newRadioButton, "m_newRadioButton");
      this.m_newRadioButton.Name = "m_newRadioButton";
      resources.ApplyResources(this.m_updateRadioButton, "m_updateRadioButton");
      this.m_updateRadioButton.Name = "m_updateRadioButton";
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.m_documentSetCompleteButton);
      this.Name = "SynchronizerMockForm";
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion

    /// <summary>
    /// Builds the set and fires completion synchronously on the UI thread; any load or save failure
    /// propagates out of the handler before OnDocumentSetCompleted is called.
    /// </summary>
    private void m_documentSetCompleteButton_Click(object sender, EventArgs e)
    {
      DocumentSet documentSet = new DocumentSet();

      // The combined option sets both flags, so choosing update-and-new yields one entry in each
      // array; none or no selection leaves both false.
      bool containsNewDocument = m_newRadioButton.Checked || m_updateAndNewRadioButton.Checked;
      bool containsUpdatedDocument = m_updateRadioButton.Checked || m_updateAndNewRadioButton.Checked;

      DocumentSerializer serializer = DocumentSerializerFactory.Create();

      if (containsNewDocument)
      {
        // New documents go through FileNameBuilder.BuildNewFileFullName, while the updated
        // document below keeps its plain name in the documents directory.
        string destV1 = Calbelia.Pen.HandwrittenData.Persistence.FileNameBuilder.BuildNewFileFullName(System.IO.Path.Combine(Calbelia.Pen.Configuration.DocumentsDir, System.IO.Path.GetFileName(NEW)));
        HandwrittenData.Business.Document documentV1 = serializer.Load(NEW, HandwrittenData.Business.Document.ModelType.Full);
        // Pending marks the copy as newly arrived, as opposed to Updated below.
        documentV1.DownloadStatus = HandwrittenData.Business.Document.DownloadStatusType.Pending;
        serializer.Save(destV1, documentV1);
        DocumentSet documentSet2 = documentSet;
        documentSet2.NewDocuments = new string[] { destV1 };
      }
      else
      {
        DocumentSet documentSet2 = documentSet;
        // Empty arrays rather than null, so the receiver always gets both lists.
        documentSet2.NewDocuments = new string[] { };
      }
      
      if (containsUpdatedDocument)
      {
        string destV1 = System.IO.Path.Combine(Calbelia.Pen.Configuration.DocumentsDir, System.IO.Path.GetFileName(UPDATED));
        HandwrittenData.Business.Document documentV1 = serializer.Load(UPDATED, HandwrittenData.Business.Document.ModelType.Full);
        documentV1.DownloadStatus = HandwrittenData.Business.Document.DownloadStatusType.Updated;
        serializer.Save(destV1, documentV1);
        DocumentSet documentSet2 = documentSet;
        documentSet2.UpdatedDocuments = new string[] { destV1 };
      }
      else
      {
        DocumentSet documentSet2 = documentSet;
        documentSet2.UpdatedDocuments = new string[] { };
      }

      // The status is OK regardless of which options were chosen.
      m_synchronizerClient.OnDocumentSetCompleted(documentSet, new DocumentSetCompletedArgs(DocumentSetCompletionStatus.OK));
    }
	}
}
