/*
 * Lets the user choose a document's keywords by checking entries in a sorted list. The list is
 * built from a keyword dictionary, which is loaded and saved through KeywordDictionarySerializer.
 * The caller assigns DocumentKeywords, which copies the set, shows it in a read-only text box and
 * checks the matching entries; keywords missing from the dictionary are appended in the
 * indeterminate state. Each check change edits the copied set and refreshes the text box. The Edit
 * button passes the dictionary to DictionaryEditorForm and, when the user accepts a change,
 * refills the list, reapplies the checks and saves.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.Collections;
using Calbelia.Pen.Utilities.UI;
using Calbelia.Pen.Utilities;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;

namespace Calbelia.Pen.DocumentProperties.Presentation
{
	/// <summary>
	/// Dialog used to edit the keyword list of a document.
	/// </summary>
	public class DocumentKeywordListEditorForm : IoDialog
	{
	    #region Private attributes
		private Button                   m_ok;
		private Button                   m_cancel;
		private Button                   m_editList;
		private TextBox                  m_documentKeywordList;
		private CheckedListBox           m_dictionaryList;
		private Label                    m_documentKeywordsTitle;
		private Label                    m_dictionaryTitle;
		private ToolTip                  m_toolTip;
		private IContainer               components;
		/// <summary>
		/// Private copy of the caller's set. The check handler edits it in place, and the
		/// DocumentKeywords getter returns this same instance, so it holds the user's choices once
		/// the dialog closes.
		/// </summary>
		private CaseInsensitiveStringSet m_documentKeywords;
		private KeywordDictionary        m_dictionary;
		private bool                     m_editable = true;
		#endregion // Private attributes

		#region Initialization
		/// <summary>
		/// The constructor
		/// </summary>
		public DocumentKeywordListEditorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Must come after InitializeComponent, because filling the list needs m_dictionaryList
			// to exist.
			LoadDictionary();
		}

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
		#endregion // Initialization

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components            = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DocumentKeywordListEditorForm));
			this.m_ok                  = new System.Windows.Forms.Button();
			this.m_cancel              = new System.Windows.Forms.Button();
			this.m_dictionaryList      = new System.Windows.Forms.CheckedListBox();
			this.m_documentKeywordList = new System.Windows.Forms.TextBox();
			this.m_editList            = new System.Windows.Forms.Button();
			this.m_documentKeywordsTitle = new System.Windows.Forms.Label();
			this.m_dictionaryTitle     = new System.Windows.Forms.Label();
			this.m_toolTip             = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// m_ok
			// 
			this.m_ok.AccessibleDescription = resources.GetString("m_ok.AccessibleDescription");
			this.m_ok.AccessibleName = resources.GetString("m_ok.AccessibleName");
			this.m_ok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ok.Anchor")));
			this.m_ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ok.BackgroundImage")));
			this.m_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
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
			this.m_cancel.AccessibleDescription = resources.GetString("m_cancel.AccessibleDescription");
			this.m_cancel.AccessibleName = resources.GetString("m_cancel.AccessibleName");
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
			this.m_dictionaryList.AccessibleDescription = resources.GetString("m_dictionaryList.AccessibleDescription");
			this.m_dictionaryList.AccessibleName = resources.GetString("m_dictionaryList.AccessibleName");
			this.m_dictionaryList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_dictionaryList.Anchor")));
			this.m_dictionaryList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_dictionaryList.BackgroundImage")));
			this.m_dictionaryList.CheckOnClick = true;
			this.m_dictionaryList.ColumnWidth = ((int)(resources.GetObject("m_dictionaryList.ColumnWidth")));
			this.m_dictionaryList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_dictionaryList.Dock")));
			this.m_dictionaryList.Enabled = ((bool)(resources.GetObject("m_dictionaryList.Enabled")));
			this.m_dictionaryList.Font = ((System.Drawing.Font)(resources.GetObject("m_dictionaryList.Font")));
			this.m_dictionaryList.HorizontalExtent = ((int)(resources.GetObject("m_dictionaryList.HorizontalExtent")));
			this.m_dictionaryList.HorizontalScrollbar = ((bool)(resources.GetObject("m_dictionaryList.HorizontalScrollbar")));
			this.m_dictionaryList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_dictionaryList.ImeMode")));
			this.m_dictionaryList.IntegralHeight = ((bool)(resources.GetObject("m_dictionaryList.IntegralHeight")));
			this.m_dictionaryList.Location = ((System.Drawing.Point)(resources.GetObject("m_dictionaryList.Location")));
			this.m_dictionaryList.Name = "m_dictionaryList";
			this.m_dictionaryList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_dictionaryList.RightToLeft")));
			this.m_dictionaryList.ScrollAlwaysVisible = ((bool)(resources.GetObject("m_dictionaryList.ScrollAlwaysVisible")));
			this.m_dictionaryList.Size = ((System.Drawing.Size)(resources.GetObject("m_dictionaryList.Size")));
			this.m_dictionaryList.Sorted = true;
			this.m_dictionaryList.TabIndex = ((int)(resources.GetObject("m_dictionaryList.TabIndex")));
			this.m_toolTip.SetToolTip(this.m_dictionaryList, resources.GetString("m_dictionaryList.ToolTip"));
			this.m_dictionaryList.Visible = ((bool)(resources.GetObject("m_dictionaryList.Visible")));
			this.m_dictionaryList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnKeywordDictionaryListItemCheck);
			// 
			// m_documentKeywordList
			// 
			this.m_documentKeywordList.AccessibleDescription = resources.GetString("m_documentKeywordList.AccessibleDescription");
			this.m_documentKeywordList.AccessibleName = resources.GetString("m_documentKeywordList.AccessibleName");
			this.m_documentKeywordList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_documentKeywordList.Anchor")));
			this.m_documentKeywordList.AutoSize = ((bool)(resources.GetObject("m_documentKeywordList.AutoSize")));
			this.m_documentKeywordList.BackColor = System.Drawing.SystemColors.Control;
			this.m_documentKeywordList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_documentKeywordList.BackgroundImage")));
			this.m_documentKeywordList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_documentKeywordList.Dock")));
			this.m_documentKeywordList.Enabled = ((bool)(resources.GetObject("m_documentKeywordList.Enabled")));
			this.m_documentKeywordList.Font = ((System.Drawing.Font)(resources.GetObject("m_documentKeywordList.Font")));
			this.m_documentKeywordList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_documentKeywordList.ImeMode")));
			this.m_documentKeywordList.Location = ((System.Drawing.Point)(resources.GetObject("m_documentKeywordList.Location")));
			this.m_documentKeywordList.MaxLength = ((int)(resources.GetObject("m_documentKeywordList.MaxLength")));
			this.m_documentKeywordList.Multiline = ((bool)(resources.GetObject("m_documentKeywordList.Multiline")));
			this.m_documentKeywordList.Name = "m_documentKeywordList";
			this.m_documentKeywordList.PasswordChar = ((char)(resources.GetObject("m_documentKeywordList.PasswordChar")));
			this.m_documentKeywordList.ReadOnly = true;
			this.m_documentKeywordList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_documentKeywordList.RightToLeft")));
			this.m_documentKeywordList.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_documentKeywordList.ScrollBars")));
			this.m_documentKeywordList.Size = ((System.Drawing.Size)(resources.GetObject("m_documentKeywordList.Size")));
			this.m_documentKeywordList.TabIndex = ((int)(resources.GetObject("m_documentKeywordList.TabIndex")));
			this.m_documentKeywordList.Text = resources.GetString("m_documentKeywordList.Text");
			this.m_documentKeywordList.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_documentKeywordList.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_documentKeywordList, resources.GetString("m_documentKeywordList.ToolTip"));
			this.m_documentKeywordList.Visible = ((bool)(resources.GetObject("m_documentKeywordList.Visible")));
			this.m_documentKeywordList.WordWrap = ((bool)(resources.GetObject("m_documentKeywordList.WordWrap")));
			// 
			// m_editList
			// 
			this.m_editList.AccessibleDescription = resources.GetString("m_editList.AccessibleDescription");
			this.m_editList.AccessibleName = resources.GetString("m_editList.AccessibleName");
			this.m_editList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_editList.Anchor")));
			this.m_editList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_editList.BackgroundImage")));
			this.m_editList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_editList.Dock")));
			this.m_editList.Enabled = ((bool)(resources.GetObject("m_editList.Enabled")));
			this.m_editList.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_editList.FlatStyle")));
			this.m_editList.Font = ((System.Drawing.Font)(resources.GetObject("m_editList.Font")));
			this.m_editList.Image = ((System.Drawing.Image)(resources.GetObject("m_editList.Image")));
			this.m_editList.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_editList.ImageAlign")));
			this.m_editList.ImageIndex = ((int)(resources.GetObject("m_editList.ImageIndex")));
			this.m_editList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_editList.ImeMode")));
			this.m_editList.Location = ((System.Drawing.Point)(resources.GetObject("m_editList.Location")));
			this.m_editList.Name = "m_editList";
			this.m_editList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_editList.RightToLeft")));
			this.m_editList.Size = ((System.Drawing.Size)(resources.GetObject("m_editList.Size")));
			this.m_editList.TabIndex = ((int)(resources.GetObject("m_editList.TabIndex")));
			this.m_editList.Text = resources.GetString("m_editList.Text");
			this.m_editList.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_editList.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_editList, resources.GetString("m_editList.ToolTip"));
			this.m_editList.Visible = ((bool)(resources.GetObject("m_editList.Visible")));
			this.m_editList.Click += new System.EventHandler(this.OnEditListClick);
			// 
			// m_documentKeywordsTitle
			// 
			this.m_documentKeywordsTitle.AccessibleDescription = resources.GetString("m_documentKeywordsTitle.AccessibleDescription");
			this.m_documentKeywordsTitle.AccessibleName = resources.GetString("m_documentKeywordsTitle.AccessibleName");
			this.m_documentKeywordsTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_documentKeywordsTitle.Anchor")));
			this.m_documentKeywordsTitle.AutoSize = ((bool)(resources.GetObject("m_documentKeywordsTitle.AutoSize")));
			this.m_documentKeywordsTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_documentKeywordsTitle.Dock")));
			this.m_documentKeywordsTitle.Enabled = ((bool)(resources.GetObject("m_documentKeywordsTitle.Enabled")));
			this.m_documentKeywordsTitle.Font = ((System.Drawing.Font)(resources.GetObject("m_documentKeywordsTitle.Font")));
			this.m_documentKeywordsTitle.Image = ((System.Drawing.Image)(resources.GetObject("m_documentKeywordsTitle.Image")));
			this.m_documentKeywordsTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_documentKeywordsTitle.ImageAlign")));
			this.m_documentKeywordsTitle.ImageIndex = ((int)(resources.GetObject("m_documentKeywordsTitle.ImageIndex")));
			this.m_documentKeywordsTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_documentKeywordsTitle.ImeMode")));
			this.m_documentKeywordsTitle.Location = ((System.Drawing.Point)(resources.GetObject("m_documentKeywordsTitle.Location")));
			this.m_documentKeywordsTitle.Name = "m_documentKeywordsTitle";
			this.m_documentKeywordsTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_documentKeywordsTitle.RightToLeft")));
			this.m_documentKeywordsTitle.Size = ((System.Drawing.Size)(resources.GetObject("m_documentKeywordsTitle.Size")));
			this.m_documentKeywordsTitle.TabIndex = ((int)(resources.GetObject("m_documentKeywordsTitle.TabIndex")));
			this.m_documentKeywordsTitle.Text = resources.GetString("m_documentKeywordsTitle.Text");
			this.m_documentKeywordsTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_documentKeywordsTitle.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_documentKeywordsTitle, resources.GetString("m_documentKeywordsTitle.ToolTip"));
			this.m_documentKeywordsTitle.Visible = ((bool)(resources.GetObject("m_documentKeywordsTitle.Visible")));
			// 
			// m_dictionaryTitle
			// 
			this.m_dictionaryTitle.AccessibleDescription = resources.GetString("m_dictionaryTitle.AccessibleDescription");
			this.m_dictionaryTitle.AccessibleName = resources.GetString("m_dictionaryTitle.AccessibleName");
			this.m_dictionaryTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_dictionaryTitle.Anchor")));
			this.m_dictionaryTitle.AutoSize = ((bool)(resources.GetObject("m_dictionaryTitle.AutoSize")));
			this.m_dictionaryTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_dictionaryTitle.Dock")));
			this.m_dictionaryTitle.Enabled = ((bool)(resources.GetObject("m_dictionaryTitle.Enabled")));
			this.m_dictionaryTitle.Font = ((System.Drawing.Font)(resources.GetObject("m_dictionaryTitle.Font")));
			this.m_dictionaryTitle.Image = ((System.Drawing.Image)(resources.GetObject("m_dictionaryTitle.Image")));
			this.m_dictionaryTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_dictionaryTitle.ImageAlign")));
			this.m_dictionaryTitle.ImageIndex = ((int)(resources.GetObject("m_dictionaryTitle.ImageIndex")));
			this.m_dictionaryTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_dictionaryTitle.ImeMode")));
			this.m_dictionaryTitle.Location = ((System.Drawing.Point)(resources.GetObject("m_dictionaryTitle.Location")));
			this.m_dictionaryTitle.Name = "m_dictionaryTitle";
			this.m_dictionaryTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_dictionaryTitle.RightToLeft")));
			this.m_dictionaryTitle.Size = ((System.Drawing.Size)(resources.GetObject("m_dictionaryTitle.Size")));
			this.m_dictionaryTitle.TabIndex = ((int)(resources.GetObject("m_dictionaryTitle.TabIndex")));
			this.m_dictionaryTitle.Text = resources.GetString("m_dictionaryTitle.Text");
			this.m_dictionaryTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_dictionaryTitle.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_dictionaryTitle, resources.GetString("m_dictionaryTitle.ToolTip"));
			this.m_dictionaryTitle.Visible = ((bool)(resources.GetObject("m_dictionaryTitle.Visible")));
			// 
			// DocumentKeywordListEditorForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_cancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_dictionaryTitle);
			this.Controls.Add(this.m_documentKeywordsTitle);
			this.Controls.Add(this.m_editList);
			this.Controls.Add(this.m_documentKeywordList);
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
			this.Name = "DocumentKeywordListEditorForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);
		}
		#endregion // Windows Form Designer generated code

		#region Properties
		/// <summary>
		/// The document keyword list
		/// </summary>
		public CaseInsensitiveStringSet DocumentKeywords
		{
			get
			{
				return m_documentKeywords;
			}
			set
			{
				// Cloning means check changes never reach the caller's original set; callers read
				// the result back through the getter.
				m_documentKeywords = value.Clone();
				m_documentKeywordList.Text = m_documentKeywords.ToString();
				UpdateDocumentKeywordsCheckedStateInDictionaryList();
			}
		}

		/// <summary>
		/// Defines if the dictionary list is editable by the user
		/// </summary>
		public bool Editable
		{
			get
			{
				return m_editable;
			}
			set
			{
				m_editable = value;
				m_dictionaryList.Enabled = value;
				// only the dictionary list is taken into account
				// we still want the user to be able to display the document keywords
			}
		}
		#endregion // Properties
	
		#region Private behaviors
		private void LoadDictionary()
		{
			KeywordDictionarySerializer serializer = new KeywordDictionarySerializer();
			m_dictionary = serializer.Load();
			FillDictionaryList();
		}
		
		private void SaveDictionary()
		{
			KeywordDictionarySerializer serializer = new KeywordDictionarySerializer();
			serializer.Save(m_dictionary);
		}
		#endregion // Private behaviors

		#region Command handlers
		private void OnOkClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
		
		private void OnCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion // Command handlers

		#region Event handlers
		private void OnEditListClick(object sender, System.EventArgs e)
		{
			DictionaryEditorForm frame = new DictionaryEditorForm();
		
			frame.Dictionary            = m_dictionary;
			
			// The dictionary is replaced only when the user confirms and the edited dictionary is
			// not Equals to the current one.
			if (frame.ShowDialog() == DialogResult.OK && !frame.Dictionary.Equals(m_dictionary))
			{
				// The existing instance is cleared and refilled rather than swapped for the
				// editor's object.
				m_dictionary.Clear();
				m_dictionary.Add(frame.Dictionary);
				
				// Refilling removes every item together with its check state, so the checks are
				// recomputed from the document keywords before the dictionary is saved.
				FillDictionaryList();
				UpdateDocumentKeywordsCheckedStateInDictionaryList();
				SaveDictionary();
			}
		}

		private void OnKeywordDictionaryListItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck fires before the change takes effect: CurrentValue is the old state and
			// NewValue is the requested one.
			if (e.NewValue != e.CurrentValue)
			{
				// update the keyword list text box
				switch (e.CurrentValue)
				{
					case CheckState.Checked   :
						if (e.NewValue == CheckState.Unchecked)
						{
							m_documentKeywords.Remove((string)m_dictionaryList.Items[e.Index]);
						}
					break;
					
					case CheckState.Unchecked :
						if (e.NewValue == CheckState.Checked)
						{
							m_documentKeywords.Add((string)m_dictionaryList.Items[e.Index]);
						}
					break;
					
					// An indeterminate entry is a document keyword that the dictionary lacks. Any
					// change to it first adds it to the dictionary and saves, then adds it to or
					// removes it from the document keywords according to NewValue.
					case CheckState.Indeterminate :
						m_dictionary.Add((string)m_dictionaryList.Items[e.Index]);
						SaveDictionary();
					
						if (e.NewValue == CheckState.Checked)
						{
							m_documentKeywords.Add((string)m_dictionaryList.Items[e.Index]);
						}
						else
						{
							m_documentKeywords.Remove((string)m_dictionaryList.Items[e.Index]);
						}
					break;
				}
				m_documentKeywordList.Text = m_documentKeywords.ToString();
			}
		}
		#endregion // Event handlers

		#region Private behaviors
		
		/// <summary>
		/// Fills the keyword list with the keywords contained in the keyword dictionary
		/// </summary>
		private void FillDictionaryList()
		{
			m_dictionaryList.Items.Clear();
			foreach (string keyword in m_dictionary)
			{
				m_dictionaryList.Items.Add(keyword);
			}
		}
		
		/// <summary>
		/// Updates the check state of the dictionary keyword list entries
		/// </summary>
		private void UpdateDocumentKeywordsCheckedStateInDictionaryList()
		{
			// The handler is detached so that setting states here does not edit m_documentKeywords
			// or save the dictionary; it is attached again at the end.
			m_dictionaryList.ItemCheck -= new ItemCheckEventHandler(OnKeywordDictionaryListItemCheck);
			// update checked state of the dictionary list, to match with
			// document keywords list
			int  itemIndex;
			string item;
			for (itemIndex = 0; itemIndex < m_dictionaryList.Items.Count; itemIndex++)
			{
				item = (string)m_dictionaryList.Items[itemIndex];
				// don't want a ItemCheck event to be thrown for each item checked state change
				// we'll reactivate the handler at the end of the loop
				m_dictionaryList.SetItemChecked(itemIndex, m_documentKeywords.Contains(item));
			}

			int itemAdded;
			// update dictionary list with checked keywords that are absent from dictionary
			foreach (string documentKeyword in m_documentKeywords)
			{
				if (!m_dictionary.Contains(documentKeyword))
				{
					// The list is sorted, so Add returns the sorted position. For example, adding
					// "beta" to "alpha" and "gamma" returns 1, and that index is the one marked
					// indeterminate.
					itemAdded = m_dictionaryList.Items.Add(documentKeyword);
					m_dictionaryList.SetItemCheckState(itemAdded, CheckState.Indeterminate);
				}
			}
			m_dictionaryList.ItemCheck += new ItemCheckEventHandler(OnKeywordDictionaryListItemCheck);
		}
		#endregion // Private behaviors
	}
}
