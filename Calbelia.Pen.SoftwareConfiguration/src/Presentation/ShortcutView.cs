/*
 * Settings page that shows the shortcuts as two-column list rows. The Shortcuts property loads and
 * reads them as alias and text pairs. Add, Modify and double-click all go through EditShortcut,
 * which reopens the editor until the alias is acceptable. Each accepted edit or removal raises
 * SettingsChanged, and LoadConfig is raised when the page loads so that a subscriber can fill it.
 * Modify and Remove are enabled only while exactly one row is selected.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Calbelia.Pen.SoftwareConfiguration.Applicative;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// Settings page of the shortcuts: each alias typed in the To field of a note is replaced by its
	/// text. Entries are added and changed through the ShortcutEditor.
	/// </summary>
	public class ShortcutView : UserControl, IShortcutSoftwareConfiguration, IModuleSoftwareConfiguration
	{
		private ListView m_shortcutList;
		private ColumnHeader m_aliasColumn;
		private ColumnHeader m_textColumn;
		private Panel m_buttonsPanel;
		private Button m_addButton;
		private Button m_modifyButton;
		private Button m_removeButton;

		public event EventHandler LoadConfig;
		public event EventHandler SettingsChanged;

		public ShortcutView()
		{
			InitializeComponent();
			// Runs the selection handler once while nothing is selected, so Modify and Remove
			// start disabled.
			OnShortcutListSelectedIndexChanged(m_shortcutList, new EventArgs());
		}

		private void InitializeComponent()
		{
			this.m_shortcutList = new System.Windows.Forms.ListView();
			this.m_aliasColumn = new System.Windows.Forms.ColumnHeader();
			this.m_textColumn = new System.Windows.Forms.ColumnHeader();
			this.m_buttonsPanel = new System.Windows.Forms.Panel();
			this.m_addButton = new System.Windows.Forms.Button();
			this.m_modifyButton = new System.Windows.Forms.Button();
			this.m_removeButton = new System.Windows.Forms.Button();
			this.m_buttonsPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// m_shortcutList
			//
			this.m_shortcutList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.m_aliasColumn, this.m_textColumn });
			this.m_shortcutList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_shortcutList.FullRowSelect = true;
			this.m_shortcutList.HideSelection = false;
			this.m_shortcutList.MultiSelect = false;
			this.m_shortcutList.Name = "m_shortcutList";
			this.m_shortcutList.TabIndex = 0;
			this.m_shortcutList.View = System.Windows.Forms.View.Details;
			this.m_shortcutList.SelectedIndexChanged += new System.EventHandler(this.OnShortcutListSelectedIndexChanged);
			this.m_shortcutList.DoubleClick += new System.EventHandler(this.OnModifyButtonClick);
			this.m_aliasColumn.Text = "Shortcut";
			this.m_aliasColumn.Width = 120;
			this.m_textColumn.Text = "Replaced by";
			this.m_textColumn.Width = 300;
			//
			// m_buttonsPanel
			//
			this.m_buttonsPanel.Controls.Add(this.m_addButton);
			this.m_buttonsPanel.Controls.Add(this.m_modifyButton);
			this.m_buttonsPanel.Controls.Add(this.m_removeButton);
			this.m_buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_buttonsPanel.Name = "m_buttonsPanel";
			this.m_buttonsPanel.Size = new System.Drawing.Size(460, 36);
			this.m_buttonsPanel.TabIndex = 1;
			this.m_addButton.Location = new System.Drawing.Point(8, 6);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.Size = new System.Drawing.Size(90, 23);
			this.m_addButton.TabIndex = 0;
			this.m_addButton.Text = "Add...";
			this.m_addButton.Click += new System.EventHandler(this.OnAddButtonClick);
			this.m_modifyButton.Location = new System.Drawing.Point(106, 6);
			this.m_modifyButton.Name = "m_modifyButton";
			this.m_modifyButton.Size = new System.Drawing.Size(90, 23);
			this.m_modifyButton.TabIndex = 1;
			this.m_modifyButton.Text = "Modify...";
			this.m_modifyButton.Click += new System.EventHandler(this.OnModifyButtonClick);
			this.m_removeButton.Location = new System.Drawing.Point(204, 6);
			this.m_removeButton.Name = "m_removeButton";
			this.m_removeButton.Size = new System.Drawing.Size(90, 23);
			this.m_removeButton.TabIndex = 2;
			this.m_removeButton.Text = "Remove";
			this.m_removeButton.Click += new System.EventHandler(this.OnRemoveButtonClick);
			//
			// ShortcutView
			//
			this.Controls.Add(this.m_shortcutList);
			this.Controls.Add(this.m_buttonsPanel);
			this.Name = "ShortcutView";
			this.Size = new System.Drawing.Size(460, 400);
			this.m_buttonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (LoadConfig != null)
			{
				LoadConfig(this, new EventArgs());
			}
		}

		/// <summary>
		/// One collection per shortcut: the alias at index 0, its text at index 1.
		/// </summary>
		public StringCollection[] Shortcuts
		{
			// Rebuilds the pairs from the rows in list order: sub item 0 is the alias and sub item
			// 1 is the text.
			get
			{
				StringCollection[] shortcuts = new StringCollection[m_shortcutList.Items.Count];
				for (int i = 0; i < shortcuts.Length; i++)
				{
					shortcuts[i] = new StringCollection();
					shortcuts[i].Add(m_shortcutList.Items[i].SubItems[0].Text);
					shortcuts[i].Add(m_shortcutList.Items[i].SubItems[1].Text);
				}
				return shortcuts;
			}
			set
			{
				// Clearing first makes the set replace the list instead of appending to it, and it
				// drops the selection too.
				m_shortcutList.Items.Clear();
				foreach (StringCollection shortcut in value)
				{
					// Each collection must hold at least two strings, and only the first two are
					// used.
					m_shortcutList.Items.Add(new ListViewItem(new string[] { shortcut[0], shortcut[1] }));
				}
			}
		}

		private void OnAddButtonClick(object sender, EventArgs e)
		{
			EditShortcut(null);
		}

		private void OnModifyButtonClick(object sender, EventArgs e)
		{
			// The list's DoubleClick also leads here, so double-clicking a row edits it.
			if (m_shortcutList.SelectedItems.Count == 1)
			{
				EditShortcut(m_shortcutList.SelectedItems[0]);
			}
		}

		/// <summary>
		/// Opens the editor on the item (null: a new shortcut) until the user cancels or gives an
		/// alias that can be stored and is not already used by another item.
		/// </summary>
		private void EditShortcut(ListViewItem item)
		{
			using (ShortcutEditor editor = new ShortcutEditor())
			{
				if (item != null)
				{
					editor.Alias = item.SubItems[0].Text;
					editor.Data = item.SubItems[1].Text;
				}
				// Each rejected alias shows a warning and reopens the editor with what was typed,
				// and Cancel leaves the list unchanged.
				while (editor.ShowDialog(this) == DialogResult.OK)
				{
					string alias = editor.Alias;
					// The alias is stored as a registry value name under the shortcuts key, where a
					// backslash would name a sub key.
					if (alias.IndexOf('\\') >= 0)
					{
						MessageBox.Show(this, Utilities.Resources.StringUnauthorizedShortcut, Utilities.Resources.StringUnauthorizedShortcutCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						continue;
					}
					// An existing match is refused only if it is another row, so renaming a row's
					// own alias, for example from "abc" to "ABC", is accepted.
					if (FindAlias(alias) != null && FindAlias(alias) != item)
					{
						MessageBox.Show(this, Utilities.Resources.StringDuplicateShortcut, Utilities.Resources.StringDuplicateShortcutCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						continue;
					}
					if (item == null)
					{
						// ListView.Items.Add returns the added row, so selecting it below also
						// works for a new shortcut.
						item = m_shortcutList.Items.Add(new ListViewItem(new string[] { alias, editor.Data }));
					}
					else
					{
						item.SubItems[0].Text = alias;
						item.SubItems[1].Text = editor.Data;
					}
					// Selecting the row raises SelectedIndexChanged, which enables Modify and
					// Remove.
					item.Selected = true;
					NotifySettingsChanged();
					break;
				}
			}
		}

		/// <summary>
		/// Aliases match whatever their case, as when they are applied.
		/// </summary>
		private ListViewItem FindAlias(string alias)
		{
			foreach (ListViewItem item in m_shortcutList.Items)
			{
				// Passing true ignores case using the current culture's rules, so "Sig" and "SIG"
				// count as the same alias.
				if (String.Compare(item.SubItems[0].Text, alias, true) == 0)
				{
					return item;
				}
			}
			return null;
		}

		private void OnRemoveButtonClick(object sender, EventArgs e)
		{
			// The confirmation box is shown only when exactly one row is selected.
			if (m_shortcutList.SelectedItems.Count == 1 &&
				MessageBox.Show(this, Utilities.Resources.StringRemoveShortcutConfirmation, Utilities.Resources.StringConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				m_shortcutList.Items.Remove(m_shortcutList.SelectedItems[0]);
				NotifySettingsChanged();
			}
		}

		private void OnShortcutListSelectedIndexChanged(object sender, EventArgs e)
		{
			// Both buttons need exactly one selected row because their handlers act on
			// SelectedItems[0].
			m_modifyButton.Enabled = m_shortcutList.SelectedItems.Count == 1;
			m_removeButton.Enabled = m_shortcutList.SelectedItems.Count == 1;
		}

		private void NotifySettingsChanged()
		{
			if (SettingsChanged != null)
			{
				SettingsChanged(this, new EventArgs());
			}
		}
	}
}
