/*
 * Runs a modal dialog for editing a case-insensitive set of keywords. Assigning Dictionary clones
 * the caller's set and fills a sorted list box. Add, Delete, Replace and Enter then change both
 * the clone and the list together, so the two always hold the same keywords. The selection handler
 * resets the text box and buttons, and key-up re-enables Add and Replace when the typed text is
 * new. After OK the caller reads the edited clone back through Dictionary.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Collections;
using Calbelia.Core.UI.Wrappers;
using Calbelia.Pen.DocumentProperties.Utilities;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentProperties.Presentation {
	/// <summary>
	/// Summary description for DictionaryEditorForm.
	/// </summary>
	public class DictionaryEditorForm : IoDialog {

		#region IoComponents Genereated...
		private System.Windows.Forms.Button m_ok;
		private System.Windows.Forms.Button m_cancel;
		private System.Windows.Forms.TextBox m_keyword;
		private System.Windows.Forms.ListBox m_dictionaryList;
		private System.Windows.Forms.Button m_replace;
		private System.Windows.Forms.Button m_delete;
		private System.Windows.Forms.Button m_add;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// Working copy edited by the dialog, kept in step with m_dictionaryList by every add and
		/// remove.
		/// </summary>
		private CaseInsensitiveStringSet m_dictionary;
		/// <summary>
		/// Holds the filter built over m_keyword in InitializeKeywordFilter.
		/// </summary>
		private TextFieldCharacterFilter m_keywordCharacterFilter;

		#region IoComponents Dispose...
		/// <summary>
		/// Disposing the designer container also disposes the tooltip, which was created inside it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region IoComponents InitializeComponent...
		/// <summary>
		/// The list box is Sorted, so the index Items.Add returns follows alphabetical order, not
		/// insertion order.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DictionaryEditorForm));
			this.m_ok = new System.Windows.Forms.Button();
			this.m_cancel = new System.Windows.Forms.Button();
			this.m_dictionaryList = new System.Windows.Forms.ListBox();
			this.m_delete = new System.Windows.Forms.Button();
			this.m_replace = new System.Windows.Forms.Button();
			this.m_keyword = new System.Windows.Forms.TextBox();
			this.m_add = new System.Windows.Forms.Button();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			//
			// m_ok
			//
			this.m_ok.AccessibleDescription = ((string)(resources.GetObject("m_ok.AccessibleDescription")));
			this.m_ok.AccessibleName = ((string)(resources.GetObject("m_ok.AccessibleName")));
			this.m_ok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ok.Anchor")));
			this.m_ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ok.BackgroundImage")));
			this.m_ok.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ok.Dock")));
			this.m_ok.Enabled = ((bool)(resources.GetObject("m_ok.Enabled")));
			this.m_ok.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_ok.FlatStyle")));
			this.m_ok.Font = ((System.Drawing.Font)(resources.GetObject("m_ok.Font")));
			this.m_ok.Image = ((System.Drawing.Image)(resources.GetObject("m_ok.Image")));
			this.m_ok.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_ok.ImageAlign")));
			this.m_ok.ImageIndex = ((int)(resources.GetObject("m_ok.ImageIndex")));
			this.m_ok.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ok.ImeMode")));
			this.m_ok.Location = ((System.Drawing.Point)(resources.GetObject("m_ok.Location")));
			this.m_ok.Name = "m_ok";
			this.m_ok.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ok.RightToLeft")));
			this.m_ok.Size = ((System.Drawing.Size)(resources.GetObject("m_ok.Size")));
			this.m_ok.TabIndex = ((int)(resources.GetObject("m_ok.TabIndex")));
			this.m_ok.Text = resources.GetString("m_ok.Text");
			this.m_ok.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_ok.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_ok, resources.GetString("m_ok.ToolTip"));
			this.m_ok.Visible = ((bool)(resources.GetObject("m_ok.Visible")));
			this.m_ok.Click += new System.EventHandler(this.OnOkClick);
			//
			// m_cancel
			//
			this.m_cancel.AccessibleDescription = ((string)(resources.GetObject("m_cancel.AccessibleDescription")));
			this.m_cancel.AccessibleName = ((string)(resources.GetObject("m_cancel.AccessibleName")));
			this.m_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancel.Anchor")));
			this.m_cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancel.BackgroundImage")));
			this.m_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cancel.Dock")));
			this.m_cancel.Enabled = ((bool)(resources.GetObject("m_cancel.Enabled")));
			this.m_cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cancel.FlatStyle")));
			this.m_cancel.Font = ((System.Drawing.Font)(resources.GetObject("m_cancel.Font")));
			this.m_cancel.Image = ((System.Drawing.Image)(resources.GetObject("m_cancel.Image")));
			this.m_cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancel.ImageAlign")));
			this.m_cancel.ImageIndex = ((int)(resources.GetObject("m_cancel.ImageIndex")));
			this.m_cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cancel.ImeMode")));
			this.m_cancel.Location = ((System.Drawing.Point)(resources.GetObject("m_cancel.Location")));
			this.m_cancel.Name = "m_cancel";
			this.m_cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cancel.RightToLeft")));
			this.m_cancel.Size = ((System.Drawing.Size)(resources.GetObject("m_cancel.Size")));
			this.m_cancel.TabIndex = ((int)(resources.GetObject("m_cancel.TabIndex")));
			this.m_cancel.Text = resources.GetString("m_cancel.Text");
			this.m_cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_cancel, resources.GetString("m_cancel.ToolTip"));
			this.m_cancel.Visible = ((bool)(resources.GetObject("m_cancel.Visible")));
			this.m_cancel.Click += new System.EventHandler(this.OnCancelClick);
			//
			// m_dictionaryList
			//
			this.m_dictionaryList.AccessibleDescription = ((string)(resources.GetObject("m_dictionaryList.AccessibleDescription")));
			this.m_dictionaryList.AccessibleName = ((string)(resources.GetObject("m_dictionaryList.AccessibleName")));
			this.m_dictionaryList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_dictionaryList.Anchor")));
			this.m_dictionaryList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_dictionaryList.BackgroundImage")));
			this.m_dictionaryList.ColumnWidth = ((int)(resources.GetObject("m_dictionaryList.ColumnWidth")));
			this.m_dictionaryList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_dictionaryList.Dock")));
			this.m_dictionaryList.Enabled = ((bool)(resources.GetObject("m_dictionaryList.Enabled")));
			this.m_dictionaryList.Font = ((System.Drawing.Font)(resources.GetObject("m_dictionaryList.Font")));
			this.m_dictionaryList.HorizontalExtent = ((int)(resources.GetObject("m_dictionaryList.HorizontalExtent")));
			this.m_dictionaryList.HorizontalScrollbar = ((bool)(resources.GetObject("m_dictionaryList.HorizontalScrollbar")));
			this.m_dictionaryList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_dictionaryList.ImeMode")));
			this.m_dictionaryList.IntegralHeight = ((bool)(resources.GetObject("m_dictionaryList.IntegralHeight")));
			this.m_dictionaryList.ItemHeight = ((int)(resources.GetObject("m_dictionaryList.ItemHeight")));
			this.m_dictionaryList.Location = ((System.Drawing.Point)(resources.GetObject("m_dictionaryList.Location")));
			this.m_dictionaryList.Name = "m_dictionaryList";
			this.m_dictionaryList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_dictionaryList.RightToLeft")));
			this.m_dictionaryList.ScrollAlwaysVisible = ((bool)(resources.GetObject("m_dictionaryList.ScrollAlwaysVisible")));
			this.m_dictionaryList.Size = ((System.Drawing.Size)(resources.GetObject("m_dictionaryList.Size")));
			this.m_dictionaryList.Sorted = true;
			this.m_dictionaryList.TabIndex = ((int)(resources.GetObject("m_dictionaryList.TabIndex")));
			this.m_toolTip.SetToolTip(this.m_dictionaryList, resources.GetString("m_dictionaryList.ToolTip"));
			this.m_dictionaryList.Visible = ((bool)(resources.GetObject("m_dictionaryList.Visible")));
			this.m_dictionaryList.SelectedIndexChanged += new System.EventHandler(this.OnDictionaryListSelectedIndexChanged);
			//
			// m_delete
			//
			this.m_delete.AccessibleDescription = ((string)(resources.GetObject("m_delete.AccessibleDescription")));
			this.m_delete.AccessibleName = ((string)(resources.GetObject("m_delete.AccessibleName")));
			this.m_delete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_delete.Anchor")));
			this.m_delete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_delete.BackgroundImage")));
			this.m_delete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_delete.Dock")));
			this.m_delete.Enabled = ((bool)(resources.GetObject("m_delete.Enabled")));
			this.m_delete.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_delete.FlatStyle")));
			this.m_delete.Font = ((System.Drawing.Font)(resources.GetObject("m_delete.Font")));
			this.m_delete.Image = ((System.Drawing.Image)(resources.GetObject("m_delete.Image")));
			this.m_delete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_delete.ImageAlign")));
			this.m_delete.ImageIndex = ((int)(resources.GetObject("m_delete.ImageIndex")));
			this.m_delete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_delete.ImeMode")));
			this.m_delete.Location = ((System.Drawing.Point)(resources.GetObject("m_delete.Location")));
			this.m_delete.Name = "m_delete";
			this.m_delete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_delete.RightToLeft")));
			this.m_delete.Size = ((System.Drawing.Size)(resources.GetObject("m_delete.Size")));
			this.m_delete.TabIndex = ((int)(resources.GetObject("m_delete.TabIndex")));
			this.m_delete.Text = resources.GetString("m_delete.Text");
			this.m_delete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_delete.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_delete, resources.GetString("m_delete.ToolTip"));
			this.m_delete.Visible = ((bool)(resources.GetObject("m_delete.Visible")));
			this.m_delete.Click += new System.EventHandler(this.OnDeleteClick);
			//
			// m_replace
			//
			this.m_replace.AccessibleDescription = ((string)(resources.GetObject("m_replace.AccessibleDescription")));
			this.m_replace.AccessibleName = ((string)(resources.GetObject("m_replace.AccessibleName")));
			this.m_replace.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_replace.Anchor")));
			this.m_replace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_replace.BackgroundImage")));
			this.m_replace.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_replace.Dock")));
			this.m_replace.Enabled = ((bool)(resources.GetObject("m_replace.Enabled")));
			this.m_replace.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_replace.FlatStyle")));
			this.m_replace.Font = ((System.Drawing.Font)(resources.GetObject("m_replace.Font")));
			this.m_replace.Image = ((System.Drawing.Image)(resources.GetObject("m_replace.Image")));
			this.m_replace.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_replace.ImageAlign")));
			this.m_replace.ImageIndex = ((int)(resources.GetObject("m_replace.ImageIndex")));
			this.m_replace.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_replace.ImeMode")));
			this.m_replace.Location = ((System.Drawing.Point)(resources.GetObject("m_replace.Location")));
			this.m_replace.Name = "m_replace";
			this.m_replace.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_replace.RightToLeft")));
			this.m_replace.Size = ((System.Drawing.Size)(resources.GetObject("m_replace.Size")));
			this.m_replace.TabIndex = ((int)(resources.GetObject("m_replace.TabIndex")));
			this.m_replace.Text = resources.GetString("m_replace.Text");
			this.m_replace.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_replace.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_replace, resources.GetString("m_replace.ToolTip"));
			this.m_replace.Visible = ((bool)(resources.GetObject("m_replace.Visible")));
			this.m_replace.Click += new System.EventHandler(this.OnReplaceClick);
			//
			// m_keyword
			//
			this.m_keyword.AccessibleDescription = ((string)(resources.GetObject("m_keyword.AccessibleDescription")));
			this.m_keyword.AccessibleName = ((string)(resources.GetObject("m_keyword.AccessibleName")));
			this.m_keyword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_keyword.Anchor")));
			this.m_keyword.AutoSize = ((bool)(resources.GetObject("m_keyword.AutoSize")));
			this.m_keyword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_keyword.BackgroundImage")));
			this.m_keyword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_keyword.Dock")));
			this.m_keyword.Enabled = ((bool)(resources.GetObject("m_keyword.Enabled")));
			this.m_keyword.Font = ((System.Drawing.Font)(resources.GetObject("m_keyword.Font")));
			this.m_keyword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_keyword.ImeMode")));
			this.m_keyword.Location = ((System.Drawing.Point)(resources.GetObject("m_keyword.Location")));
			this.m_keyword.MaxLength = ((int)(resources.GetObject("m_keyword.MaxLength")));
			this.m_keyword.Multiline = ((bool)(resources.GetObject("m_keyword.Multiline")));
			this.m_keyword.Name = "m_keyword";
			this.m_keyword.PasswordChar = ((char)(resources.GetObject("m_keyword.PasswordChar")));
			this.m_keyword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_keyword.RightToLeft")));
			this.m_keyword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_keyword.ScrollBars")));
			this.m_keyword.Size = ((System.Drawing.Size)(resources.GetObject("m_keyword.Size")));
			this.m_keyword.TabIndex = ((int)(resources.GetObject("m_keyword.TabIndex")));
			this.m_keyword.Text = resources.GetString("m_keyword.Text");
			this.m_keyword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_keyword.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_keyword, resources.GetString("m_keyword.ToolTip"));
			this.m_keyword.Visible = ((bool)(resources.GetObject("m_keyword.Visible")));
			this.m_keyword.WordWrap = ((bool)(resources.GetObject("m_keyword.WordWrap")));
			this.m_keyword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeywordKeyUp);
			//
			// m_add
			//
			this.m_add.AccessibleDescription = ((string)(resources.GetObject("m_add.AccessibleDescription")));
			this.m_add.AccessibleName = ((string)(resources.GetObject("m_add.AccessibleName")));
			this.m_add.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_add.Anchor")));
			this.m_add.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_add.BackgroundImage")));
			this.m_add.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_add.Dock")));
			this.m_add.Enabled = ((bool)(resources.GetObject("m_add.Enabled")));
			this.m_add.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_add.FlatStyle")));
			this.m_add.Font = ((System.Drawing.Font)(resources.GetObject("m_add.Font")));
			this.m_add.Image = ((System.Drawing.Image)(resources.GetObject("m_add.Image")));
			this.m_add.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_add.ImageAlign")));
			this.m_add.ImageIndex = ((int)(resources.GetObject("m_add.ImageIndex")));
			this.m_add.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_add.ImeMode")));
			this.m_add.Location = ((System.Drawing.Point)(resources.GetObject("m_add.Location")));
			this.m_add.Name = "m_add";
			this.m_add.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_add.RightToLeft")));
			this.m_add.Size = ((System.Drawing.Size)(resources.GetObject("m_add.Size")));
			this.m_add.TabIndex = ((int)(resources.GetObject("m_add.TabIndex")));
			this.m_add.Text = resources.GetString("m_add.Text");
			this.m_add.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_add.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_add, resources.GetString("m_add.ToolTip"));
			this.m_add.Visible = ((bool)(resources.GetObject("m_add.Visible")));
			this.m_add.Click += new System.EventHandler(this.OnAddClick);
			//
			// DictionaryEditorForm
			//
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.m_add);
			this.Controls.Add(this.m_keyword);
			this.Controls.Add(this.m_replace);
			this.Controls.Add(this.m_delete);
			this.Controls.Add(this.m_dictionaryList);
			this.Controls.Add(this.m_cancel);
			this.Controls.Add(this.m_ok);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DictionaryEditorForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);

		}
		#endregion

		public DictionaryEditorForm() {
			InitializeComponent();

			// Uses the tooltip and text box that InitializeComponent creates, so it must run after
			// it.
			InitializeKeywordFilter();
			// Runs the selection handler once so the buttons start in the no-selection state: Add,
			// Delete and Replace all disabled and the keyword box empty.
			OnDictionaryListSelectedIndexChanged(m_dictionaryList, new EventArgs());
		}

		/// <summary>
		/// Returns the working clone, which holds every edit made so far.
		/// </summary>
		public CaseInsensitiveStringSet Dictionary {
			get {
				return m_dictionary;
			}
			set {
				// Edits go to a clone, so cancelling leaves the caller's set untouched. A null
				// value throws here.
				m_dictionary = value.Clone();
				foreach (string keyword in Dictionary) {
					m_dictionaryList.Items.Add(keyword);
				}
			}
		}

		#region IoComponents Event Handling...
		private void OnOkClick(object sender, System.EventArgs e) {
			// A pending typed entry is kept on OK only if it is non-empty and not already present.
			// Otherwise it is dropped without a message.
			if (CanAddKeyword(m_keyword.Text)) {
				AddKeyword(m_keyword.Text);
			}
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void OnCancelClick(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Copies the selected keyword into the box for editing. Add and Replace stay off until a
		/// key-up shows the text differs from every entry.
		/// </summary>
		private void OnDictionaryListSelectedIndexChanged(object sender, System.EventArgs e) {
			string selectedItem = m_dictionaryList.SelectedIndex >= 0 ? (string)(m_dictionaryList.Items[m_dictionaryList.SelectedIndex]) : string.Empty;
			m_keyword.Text = selectedItem;
			m_add.Enabled = false;
			m_delete.Enabled = (m_dictionaryList.SelectedIndex >= 0);
			m_replace.Enabled = false;
		}

		private void OnAddClick(object sender, System.EventArgs e) {
			AddKeyword(m_keyword.Text);
		}

		/// <summary>
		/// Needs a selection, which holds because Delete is enabled only when SelectedIndex is 0 or
		/// more. Deleting index 0 of three items leaves two, and since 0 &lt; 1, index 0 is
		/// selected again.
		/// </summary>
		private void OnDeleteClick(object sender, System.EventArgs e) {
			m_dictionary.Remove((string)m_dictionaryList.Items[m_dictionaryList.SelectedIndex]);
			int oldIndex = m_dictionaryList.SelectedIndex;
			m_dictionaryList.Items.RemoveAt(oldIndex);
			// After a removal the next item slides into oldIndex. It is kept unless it is the last
			// item, in which case the new last item is selected. An emptied list leaves nothing
			// selected.
			if (oldIndex < m_dictionaryList.Items.Count - 1) {
				m_dictionaryList.SelectedIndex = oldIndex;
			}
			else if (m_dictionaryList.Items.Count > 0) {
				m_dictionaryList.SelectedIndex = m_dictionaryList.Items.Count - 1;
			}
			// Called explicitly so the box and buttons are refreshed even when the list is emptied
			// and no selection is set.
			OnDictionaryListSelectedIndexChanged(sender, e);
		}

		private void OnReplaceClick(object sender, System.EventArgs e) {
			ReplaceKeyword(m_keyword.Text);
		}

		/// <summary>
		/// Enter adds the text only when CanAddKeyword allows it, the same rule Add and OK apply.
		/// </summary>
		private void OnKeywordKeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter && CanAddKeyword(m_keyword.Text)) {
				AddKeyword(m_keyword.Text);
			}
			// Runs after a possible Enter-add, so the buttons reflect the cleared box.
			m_add.Enabled = CanAddKeyword(m_keyword.Text);
			m_replace.Enabled = CanReplaceKeyword(m_keyword.Text);
		}
		#endregion

		#region Initialization...
		/// <summary>
		/// Builds the keyword box tooltip from a resource string and the filtered characters, then
		/// attaches the filter.
		/// </summary>
		private void InitializeKeywordFilter() {
			string keywordFieldToolTip = Utilities.Resources.Manager.GetString("AllowedCharactersInKeywordField");
			// The tooltip lists each blocked character after the resource text, separated by
			// spaces.
			foreach (char c in FilteredCharacters) {
				keywordFieldToolTip += " ";
				keywordFieldToolTip += c;
			}
			m_toolTip.SetToolTip(m_keyword, keywordFieldToolTip);
			m_keywordCharacterFilter = new TextFieldCharacterFilter(m_keyword, FilteredCharacters);
		}
		#endregion

		#region Helpers...
		/// <summary>
		/// Does no checks of its own. Callers test CanAddKeyword first, or reach it through the Add
		/// button, which is enabled only when that test passes.
		/// </summary>
		private void AddKeyword(string newKeyword) {
			m_dictionary.Add(newKeyword);
			int newKeywordIndex = m_dictionaryList.Items.Add(newKeyword);
			m_keyword.Text = string.Empty;
			// Selecting and then deselecting the new entry scrolls it into view, and the deselect
			// fires the selection handler, which clears the box and resets the buttons.
			m_dictionaryList.SetSelected(newKeywordIndex, true);
			m_dictionaryList.SetSelected(newKeywordIndex, false);
		}

		/// <summary>
		/// Needs a selected entry. Replace is enabled only when CanReplaceKeyword holds, which
		/// includes a selection.
		/// </summary>
		private void ReplaceKeyword(string newKeyword) {
			// The old entry is removed before AddKeyword, so the sorted list places the new text
			// in its own position.
			m_dictionary.Remove((string)m_dictionaryList.Items[m_dictionaryList.SelectedIndex]);
			m_dictionaryList.Items.RemoveAt(m_dictionaryList.SelectedIndex);
			AddKeyword(newKeyword);
		}

		private bool CanAddKeyword(string keyword) {
			// Contains ignores case, so "Ink" is refused while "ink" is listed.
			return !m_dictionary.Contains(keyword) && keyword != string.Empty;
		}

		/// <summary>
		/// Has the same text rules as CanAddKeyword, plus a selected entry to replace.
		/// </summary>
		private bool CanReplaceKeyword(string keyword) {
			return !m_dictionary.Contains(m_keyword.Text) && m_keyword.Text != string.Empty && m_dictionaryList.SelectedIndex >= 0;
		}
		#endregion

		#region Filtered Characters...
		/// <summary>
		/// Characters handed to the keyword filter and appended to its tooltip.
		/// </summary>
		private static readonly char[] FilteredCharacters = { ',', '"' };
		#endregion
	}
}
