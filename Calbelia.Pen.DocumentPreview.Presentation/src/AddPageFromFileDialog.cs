/*
 * Shows a dialog that opens a file picker as soon as it loads, reads the chosen pen file with
 * every model, and lists one entry per page. The user can browse again to replace the document and
 * its list, and can uncheck pages; Pages maps the checked positions back onto the loaded document.
 * Browsing is the only place that fills m_document and the list, and it rebuilds the list only
 * after a load returns, so list positions match the pages of the document last loaded.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.UI.Wrappers;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Lets the user pick a pen document and the pages of it to insert.
	/// </summary>
	public class AddPageFromFileDialog : IoDialog
	{
		private Label m_fileLabel;
		private CheckedListBox m_pageList;
		/// <summary>
		/// Null until a browse loads a file.
		/// </summary>
		private Document m_document;

		public AddPageFromFileDialog()
		{
			m_fileLabel = new Label();
			m_fileLabel.Dock = DockStyle.Top;
			m_pageList = new CheckedListBox();
			m_pageList.Dock = DockStyle.Fill;
			// A single click toggles the check instead of first selecting the row.
			m_pageList.CheckOnClick = true;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 40;
			Button cancel = new Button();
			cancel.Text = Resources.Manager.GetString("ButtonCancel");
			cancel.DialogResult = DialogResult.Cancel;
			Button ok = new Button();
			ok.Text = Resources.Manager.GetString("ButtonOK");
			ok.DialogResult = DialogResult.OK;
			Button browse = new Button();
			browse.Text = Resources.Manager.GetString("ButtonBrowse");
			browse.Click += new EventHandler(OnBrowse);
			// With right-to-left flow the first control added is rightmost, so from the right the
			// row reads Cancel, OK, Browse.
			buttons.Controls.AddRange(new Control[] { cancel, ok, browse });
			// The filling list is added first because WinForms docks controls from the last added
			// to the first, so the label and the button row claim their edges before the list
			// takes what is left.
			Controls.Add(m_pageList);
			Controls.Add(m_fileLabel);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(360, 300);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			Text = Resources.Manager.GetString("CommandAddPagesFromFileToolTip");
		}

		/// <summary>
		/// The checked pages of the chosen document, in document order.
		/// </summary>
		public Page[] Pages
		{
			get
			{
				ArrayList pages = new ArrayList();
				// With nothing checked, including before any file is loaded, the loop never runs
				// and an empty array is returned without touching m_document.
				foreach (int index in m_pageList.CheckedIndices)
				{
					pages.Add(m_document.Pages[index]);
				}
				return (Page[]) pages.ToArray(typeof(Page));
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			OnBrowse(this, e);
		}

		private void OnBrowse(object sender, EventArgs e)
		{
			IOpenFileDialog openFileDialog = new OpenFileDialogWrapper();
			openFileDialog.Title = Resources.Manager.GetString("OpenFileMessage");
			openFileDialog.Filter = Calbelia.Pen.Resources.PenFileFilter;
			openFileDialog.CheckFileExists = true;
			openFileDialog.Multiselect = false;
			// Cancelling keeps the document and entries of the previous browse, or none on the
			// first call.
			if (openFileDialog.ShowDialog() == DialogResultWrapper.Cancel)
			{
				return;
			}
			m_document = DocumentSerializerFactory.Create().Load(openFileDialog.FileName, Document.ModelType.All);
			m_fileLabel.Text = openFileDialog.FileName;
			m_pageList.Items.Clear();
			for (int index = 0; index < m_document.Pages.Length; index++)
			{
				// Each entry starts checked and is numbered from 1; a three-page file gives
				// entries 1 to 3, all selected.
				m_pageList.Items.Add(Resources.Manager.GetString("Page") + " " + (index + 1), true);
			}
		}
	}
}
