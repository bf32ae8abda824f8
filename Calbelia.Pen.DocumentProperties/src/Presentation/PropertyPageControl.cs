/*
 * Shows a document's properties in a PropertyGrid and lets the user edit and save them. The grid's
 * object is a DocumentPropertyBag: the FileName setter gets it from the controller's Load, and the
 * Document setter builds it with PropertyBagFactory. Each edit is checked by type: bad dates are
 * reverted, and locking swaps in a LockedDocumentPropertyBag. Save validates the bag, passes it to
 * the controller, then rebuilds the bag from the controller's Document. Whether the grid is
 * enabled depends on Editable, SaveFileOnApply and the file's read-only attribute, and each setter
 * recomputes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Calbelia.Pen.DocumentProperties.Applicative;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;

namespace Calbelia.Pen.DocumentProperties.Presentation
{
	public class PropertyPageControl : UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PropertyGrid m_propertyGrid;

		/// <summary>
		/// Owns the loaded Document and the SaveFileOnApply flag, so all loading and saving of
		/// properties go through this one instance.
		/// </summary>
		private PropertyPageController m_controller = new PropertyPageController();
		private string m_fileName = null;
		private bool m_hasChanged = false;
		private bool m_editable = true;
		/// <summary>
		/// A single delegate slot rather than an event, so assigning a new handler replaces the
		/// previous one.
		/// </summary>
		private EventHandler m_hasChangedEventHandler = null;

		public PropertyPageControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertyPageControl));
			this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// m_propertyGrid
			// 
			this.m_propertyGrid.AccessibleDescription = resources.GetString("m_propertyGrid.AccessibleDescription");
			this.m_propertyGrid.AccessibleName = resources.GetString("m_propertyGrid.AccessibleName");
			this.m_propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_propertyGrid.Anchor")));
			this.m_propertyGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_propertyGrid.BackgroundImage")));
			this.m_propertyGrid.CommandsVisibleIfAvailable = true;
			this.m_propertyGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_propertyGrid.Dock")));
			this.m_propertyGrid.Enabled = ((bool)(resources.GetObject("m_propertyGrid.Enabled")));
			this.m_propertyGrid.Font = ((System.Drawing.Font)(resources.GetObject("m_propertyGrid.Font")));
			this.m_propertyGrid.HelpBackColor = System.Drawing.SystemColors.Info;
			this.m_propertyGrid.HelpVisible = ((bool)(resources.GetObject("m_propertyGrid.HelpVisible")));
			this.m_propertyGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_propertyGrid.ImeMode")));
			this.m_propertyGrid.LargeButtons = false;
			this.m_propertyGrid.LineColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.m_propertyGrid.Location = ((System.Drawing.Point)(resources.GetObject("m_propertyGrid.Location")));
			this.m_propertyGrid.Name = "m_propertyGrid";
			this.m_propertyGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_propertyGrid.RightToLeft")));
			this.m_propertyGrid.Size = ((System.Drawing.Size)(resources.GetObject("m_propertyGrid.Size")));
			this.m_propertyGrid.TabIndex = ((int)(resources.GetObject("m_propertyGrid.TabIndex")));
			this.m_propertyGrid.Text = resources.GetString("m_propertyGrid.Text");
			this.m_propertyGrid.ToolbarVisible = false;
			this.m_propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.m_propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.m_propertyGrid.Visible = ((bool)(resources.GetObject("m_propertyGrid.Visible")));
			this.m_propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyValueChanged);
			// 
			// PropertyPageControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_propertyGrid);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PropertyPageControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public String FileName
		{
			get
			{
				return m_fileName;
			}
			set
			{
                // Load's result becomes the grid object before m_fileName is updated, and the
                // read-only check below reads FileName, so the cache line must stay ahead of it.
                m_propertyGrid.SelectedObject = m_controller.Load(value);
                ResetPropertySelection();

				// Cache the file name
				m_fileName = value;

				// Configure the editing mode
				if (SaveFileOnApply)
				{
					this.m_propertyGrid.Enabled = true;
				}
				else
				{
                    // Reads the attributes without checking File.Exists, unlike the Document
                    // setter, so this path needs the file to be on disk; with SaveFileOnApply set,
                    // the branch above enables the grid regardless of Editable.
                    this.m_propertyGrid.Enabled = ((File.GetAttributes(FileName) & FileAttributes.ReadOnly) == 0) && this.Editable;
				}
			}
		}

		public void Reload()
		{
			// Assigning the grid a clone of its current bag makes it rebuild its rows from a fresh
			// object; the cast assumes the selected object is a DocumentPropertyBag.
			this.m_propertyGrid.SelectedObject = ((DocumentPropertyBag)this.m_propertyGrid.SelectedObject).Clone();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Document Document
		{
			set
			{
				m_controller.Document = value;
                // The document's Name stands in as the file name; it may not exist on disk yet, in
                // which case the check below treats it as writable and only Editable decides.
                m_fileName = value.Name;
				m_propertyGrid.SelectedObject = PropertyBagFactory.Create(value);
                ResetPropertySelection();

				// Configure the editing mode
				this.m_propertyGrid.Enabled = 
					((File.Exists(FileName)
					? ((File.GetAttributes(FileName) & FileAttributes.ReadOnly) == 0)
					: true)
					&& this.Editable);
			}
			get
			{
				return m_controller.Document;
			}
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasChanged
        {
            set
            {
                m_hasChanged = value;
                // Notifies on every assignment of true, even if the value was already true;
                // assigning false never notifies.
                if (m_hasChanged && HasChangedEventHandler != null)
                {
                    HasChangedEventHandler(this, new EventArgs());
                }
            }
            get
            {
                return m_hasChanged;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Editable
        {
            set
            {
				// Enables or disables the grid at once, overriding any earlier read-only decision
				// until the next FileName or Document assignment.
				this.m_propertyGrid.Enabled = value;
                m_editable = value;
            }
            get
            {
                return this.m_editable;
            }
        }
		    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EventHandler HasChangedEventHandler
		{
			set
			{
				m_hasChangedEventHandler = value;
			}
			get
			{
				return m_hasChangedEventHandler;
			}
		}
		        
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SaveFileOnApply
		{
			set
			{
				m_controller.SaveFileOnApply = value;
				// Turning the flag off falls back to Editable; turning it on leaves Enabled as it
				// is until FileName is set again.
				if (value == false)
				{
					this.m_propertyGrid.Enabled = this.Editable;
				}
			}
			get
			{
				return m_controller.SaveFileOnApply;
			}
		}      
		        
		private void OnPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
            // Dispatches on the runtime type of the new value, not on which property changed.
            System.Type type = e.ChangedItem.Value.GetType();
            if (type == typeof(TimeSpan))
            {
                // If the value edited was a TimeSpan, check if the start and end
                // times are valid
                ValidateCalendarEntryStartAndEndTimes();
            }
            else if (type == typeof(DateTime))
            {
                // The two date properties are told apart by comparing the grid label to localized
                // resource text, so the property display names must match those resources exactly.
                if (e.ChangedItem.Label == Utilities.Resources.Manager.GetString("CalendarEntryDate"))
                {
                    if (!ValidateCalendarEntryDate())
                    {
                        DocumentPropertyBag propertyBag = (DocumentPropertyBag) this.m_propertyGrid.SelectedObject;
                        // Restoring e.OldValue undoes the rejected edit and Refresh shows it,
                        // whereas the TimeSpan branch above only reports the error and keeps the
                        // edit.
                        propertyBag.CalendarEntryDate = (DateTime) e.OldValue;
                        m_propertyGrid.Refresh();
                    }
                }
                else if (e.ChangedItem.Label == Utilities.Resources.Manager.GetString("ToDoEntryDueDate"))
                {
                    if (!ValidateToDoEntryDate())
                    {
                        DocumentPropertyBag propertyBag = (DocumentPropertyBag) this.m_propertyGrid.SelectedObject;
                        propertyBag.ToDoEntryDueDate = (DateTime) e.OldValue;
                        m_propertyGrid.Refresh();
                    }
                }
            }
            else if (type == typeof(LockedStateType))
            {
                // Handle the special case where the value of the property is a Boolean and it becomes 
                // true. In this case, the property grid must consider the locked document bag 
                // associated to the document, instead of the unlocked one.
                if ((LockedStateType) e.ChangedItem.Value == LockedStateType.True)
                {
                    // Cache the existing bag
                    DocumentPropertyBag oldBag = (DocumentPropertyBag) this.m_propertyGrid.SelectedObject;

                    // Store the existing information in the container for the locked document properties bag
                    // Note : We need to do a deep copy (Clone), otherwise the info is shared between document and its property, and thus 
                    // handling the lock state of the document prevents all changes to the info (Downloaded page 
                    // errors or document encryption changes would not be possible).
                    EditableDocumentInformation infoCopy = oldBag.Info.Clone();

                    // Switch to the locked bag
					m_propertyGrid.SelectedObject = new LockedDocumentPropertyBag(m_fileName,
																				  oldBag.Version,
																				  oldBag.NumberOfPages,
																				  infoCopy,
																				  oldBag.CreatedTime,
																				  oldBag.LastModifiedTime,
                                                                                  oldBag.LastDownloadedTime);
					// Only a change to True swaps bags; any other LockedStateType value leaves the
					// current bag in place.
					m_propertyGrid.Refresh();
                }
            }
            // Set even when a date edit was reverted above, so the handler fires after every edit.
            this.HasChanged = true;
		}

		private bool Validate()
		{
			// Checks run in order and stop at the first failure, so at most one error message is
			// shown.
			bool valid = true;

			// Check for invalid CalendarEntryStartTime and CalendarEntryEndTime
			valid = ValidateCalendarEntryStartAndEndTimes();

			// Check for past CalendarEntryDate
			if (valid)
			{
				valid = this.ValidateCalendarEntryDate();
			}

			// Check for past ToDoEntryDueDate
			if (valid)
			{
				valid = this.ValidateToDoEntryDate();
			}

			return valid;
		}

		private bool ValidateCalendarEntryStartAndEndTimes()
		{
			bool valid = true;
			DocumentPropertyBag propertyBag = (DocumentPropertyBag) this.m_propertyGrid.SelectedObject;
			// Equal start and end times are accepted; only an end strictly before the start fails.
			if (propertyBag.CalendarEntryEndTime < propertyBag.CalendarEntryStartTime)
			{
				MessageBox.Show(Utilities.Resources.Manager.GetString("StartTimeAfterEndTimeErrorMessage"),
								Utilities.Resources.Manager.GetString("InvalidProperty"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				valid = false;
			}
			return valid;
		}

		private bool ValidateCalendarEntryDate()
		{
			bool valid = true;
			DocumentPropertyBag propertyBag = (DocumentPropertyBag) this.m_propertyGrid.SelectedObject;
			DateTime now = DateTime.Now;
			// MinValue counts as an unset date and is skipped. The limit is today's midnight, so
			// at 15:00 a date of today 09:00 passes, and only yesterday or earlier fails.
			if (propertyBag.CalendarEntryDate != DateTime.MinValue &&
				propertyBag.CalendarEntryDate < new DateTime(now.Year, 
															 now.Month, 
															 now.Day,
															 0,
															 0,
															 0))
			{
				MessageBox.Show(Utilities.Resources.Manager.GetString("CalendarEntryDateInThePastErrorMessage"),
					Utilities.Resources.Manager.GetString("InvalidProperty"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				valid = false;
			}
			return valid;
		}

		private bool ValidateToDoEntryDate()
		{
			bool valid = true;
			DocumentPropertyBag propertyBag = (DocumentPropertyBag) this.m_propertyGrid.SelectedObject;
			DateTime now = DateTime.Now;
			if (propertyBag.ToDoEntryDueDate != DateTime.MinValue &&
				propertyBag.ToDoEntryDueDate < new DateTime(now.Year, 
															 now.Month, 
															 now.Day,
															 0,
															 0,
															 0))
			{
				MessageBox.Show(Utilities.Resources.Manager.GetString("ToDoDueDateInThePastErrorMessage"),
					Utilities.Resources.Manager.GetString("InvalidProperty"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				valid = false;
			}
			return valid;
		}

        // While editing the property values, the property grid control tries to select the first property in its
        // grid. However, the selection is removed once the corresponding property is refreshed, meaning that when the
        // user selects another property, the first one is not selected by the grid, preventing a refresh of the
        // corresponding value.
        // This bug is workarounded programmatically. If the selected grid item has 2 parent elements, we consider
        // that it is the second grid item containing name and value elements. We directly add focus on the first
        // name/value element which holds the first property. 
        private void ResetPropertySelection()
        {
            // Needs two levels of parents, so nothing happens when no item is selected or the
            // selection sits near the root.
            if (this.m_propertyGrid.SelectedGridItem != null && 
                this.m_propertyGrid.SelectedGridItem.Parent != null &&
                this.m_propertyGrid.SelectedGridItem.Parent.Parent != null)
            {
                this.m_propertyGrid.SelectedGridItem.Parent.Parent.GridItems[0].Select();
            }
        }

		public bool Save()
		{
			bool saved = false;
			// An invalid bag returns false before the controller is called, after the failing
			// check has shown its message.
			if (Validate())
			{
				try
				{
					m_controller.Save((DocumentPropertyBag) this.m_propertyGrid.SelectedObject);

					// Rebuilt from the controller's Document so the grid shows the stored state;
					// this also replaces a LockedDocumentPropertyBag with whatever the factory
					// creates.
					this.m_propertyGrid.SelectedObject = PropertyBagFactory.Create(m_controller.Document);
					
					saved = true;
				}
				catch (PenFileSaveException e)
				{
					string errorReason = Utilities.Resources.Manager.GetString("SavingErrorUnknownReason");
					// The read-only reason is chosen only when access was denied and the file
					// really has the read-only attribute; any other failure reports the generic
					// reason.
					if (e.InnerException.GetType() == typeof(UnauthorizedAccessException)) 
					{
						if ((File.GetAttributes(FileName) & FileAttributes.ReadOnly) != 0)
						{
							errorReason = Utilities.Resources.Manager.GetString("SavingErrorReadOnlyFileReason");
						}
					}

					MessageBox.Show(string.Format(Utilities.Resources.Manager.GetString("SavingErrorMessage"), FileName, errorReason),
						            Utilities.Resources.Manager.GetString("SavingErrorCaption"), 
						            MessageBoxButtons.OK, 
						            MessageBoxIcon.Error);
				}
			}
			// False after either a validation failure or a caught save error; other exception
			// types propagate to the caller.
			return saved;
		}
	}
}
