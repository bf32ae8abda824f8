/*
 * Shows a dialog for viewing and editing a handwritten document's properties. It forwards
 * FileName, Document, SaveFileOnApply and Editable to an embedded PropertyPageControl, and both
 * the file name and the document name set the window title. OK and Apply ask the page to save;
 * only a successful save sets the form's HasChanged. The page's change event keeps Apply enabled
 * exactly while the page reports unsaved edits, and a system locale change makes the page reload.
 * TimeEditor is a property-grid drop-down that edits a TimeSpan as an hour and minute within one
 * day.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Calbelia.Pen.DocumentProperties.Utilities;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentProperties.Presentation
{
    /// <summary>
    /// Dialog that hosts a PropertyPageControl and adds OK, Cancel and Apply; HasChanged reports
    /// whether any save succeeded while the dialog was open.
    /// </summary>
    public class PropertyPageForm : IoDialog
	{
		private Button m_ok;
		private Button m_cancel;
        private PropertyPageControl m_propertyPage;
        /// <summary>
        /// Starts in whatever state the form resources give it; after that only OnPropertiesChanged
        /// and a successful Apply change its Enabled state.
        /// </summary>
        private Button m_apply;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;
        
        /// <summary>
        /// Set to true after a successful save from OK or Apply and never set back, so it stays
        /// true for the rest of the dialog's life.
        /// </summary>
        private bool m_hasChanged = false;

		public PropertyPageForm()
		{
            InitializeComponent();

            // Apply is enabled only while the page reports unsaved edits, so this subscription
            // must follow InitializeComponent, which creates m_propertyPage.
            m_propertyPage.HasChangedEventHandler += new System.EventHandler(this.OnPropertiesChanged);
            
            SubscribeUserPreferenceChanges();
		}


        private void SubscribeUserPreferenceChanges()
        {
            // SystemEvents is static and holds a reference to this handler; Dispose
            // unsubscribes it.
            Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
        }

        void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            if (e.Category == Microsoft.Win32.UserPreferenceCategory.Locale)
            {
                // The thread culture caches locale data, so it is cleared before Reload, otherwise
                // the page would redisplay dates and times in the old format.
                System.Threading.Thread.CurrentThread.CurrentCulture.ClearCachedData();
                m_propertyPage.Reload();
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removing a newly built delegate works because delegates compare equal when their
				// target and method match.
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -= new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertyPageForm));
            this.m_ok = new System.Windows.Forms.Button();
            this.m_cancel = new System.Windows.Forms.Button();
            this.m_apply = new System.Windows.Forms.Button();
            this.m_propertyPage = new Calbelia.Pen.DocumentProperties.Presentation.PropertyPageControl();
            this.SuspendLayout();
            // 
            // m_ok
            // 
            this.m_ok.AccessibleDescription = resources.GetString("m_ok.AccessibleDescription");
            this.m_ok.AccessibleName = resources.GetString("m_ok.AccessibleName");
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
            this.m_ok.Visible = ((bool)(resources.GetObject("m_ok.Visible")));
            this.m_ok.Click += new System.EventHandler(this.OnOkClick);
            // 
            // m_cancel
            // 
            this.m_cancel.AccessibleDescription = resources.GetString("m_cancel.AccessibleDescription");
            this.m_cancel.AccessibleName = resources.GetString("m_cancel.AccessibleName");
            this.m_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancel.Anchor")));
            this.m_cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancel.BackgroundImage")));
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
            this.m_cancel.Visible = ((bool)(resources.GetObject("m_cancel.Visible")));
            this.m_cancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // m_apply
            // 
            this.m_apply.AccessibleDescription = resources.GetString("m_apply.AccessibleDescription");
            this.m_apply.AccessibleName = resources.GetString("m_apply.AccessibleName");
            this.m_apply.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_apply.Anchor")));
            this.m_apply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_apply.BackgroundImage")));
            this.m_apply.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_apply.Dock")));
            this.m_apply.Enabled = ((bool)(resources.GetObject("m_apply.Enabled")));
            this.m_apply.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_apply.FlatStyle")));
            this.m_apply.Font = ((System.Drawing.Font)(resources.GetObject("m_apply.Font")));
            this.m_apply.Image = ((System.Drawing.Image)(resources.GetObject("m_apply.Image")));
            this.m_apply.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_apply.ImageAlign")));
            this.m_apply.ImageIndex = ((int)(resources.GetObject("m_apply.ImageIndex")));
            this.m_apply.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_apply.ImeMode")));
            this.m_apply.Location = ((System.Drawing.Point)(resources.GetObject("m_apply.Location")));
            this.m_apply.Name = "m_apply";
            this.m_apply.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_apply.RightToLeft")));
            this.m_apply.Size = ((System.Drawing.Size)(resources.GetObject("m_apply.Size")));
            this.m_apply.TabIndex = ((int)(resources.GetObject("m_apply.TabIndex")));
            this.m_apply.Text = resources.GetString("m_apply.Text");
            this.m_apply.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_apply.TextAlign")));
            this.m_apply.Visible = ((bool)(resources.GetObject("m_apply.Visible")));
            this.m_apply.Click += new System.EventHandler(this.OnApplyClick);
            // 
            // m_propertyPage
            // 
            this.m_propertyPage.AccessibleDescription = resources.GetString("m_propertyPage.AccessibleDescription");
            this.m_propertyPage.AccessibleName = resources.GetString("m_propertyPage.AccessibleName");
            this.m_propertyPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_propertyPage.Anchor")));
            this.m_propertyPage.AutoScroll = ((bool)(resources.GetObject("m_propertyPage.AutoScroll")));
            this.m_propertyPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_propertyPage.AutoScrollMargin")));
            this.m_propertyPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_propertyPage.AutoScrollMinSize")));
            this.m_propertyPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_propertyPage.BackgroundImage")));
            this.m_propertyPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_propertyPage.Dock")));
            this.m_propertyPage.Enabled = ((bool)(resources.GetObject("m_propertyPage.Enabled")));
            this.m_propertyPage.Font = ((System.Drawing.Font)(resources.GetObject("m_propertyPage.Font")));
            this.m_propertyPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_propertyPage.ImeMode")));
            this.m_propertyPage.Location = ((System.Drawing.Point)(resources.GetObject("m_propertyPage.Location")));
            this.m_propertyPage.Name = "m_propertyPage";
            this.m_propertyPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_propertyPage.RightToLeft")));
            this.m_propertyPage.Size = ((System.Drawing.Size)(resources.GetObject("m_propertyPage.Size")));
            this.m_propertyPage.TabIndex = ((int)(resources.GetObject("m_propertyPage.TabIndex")));
            this.m_propertyPage.Visible = ((bool)(resources.GetObject("m_propertyPage.Visible")));
            // 
            // PropertyPageForm
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_propertyPage);
            this.Controls.Add(this.m_apply);
            this.Controls.Add(this.m_cancel);
            this.Controls.Add(this.m_ok);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "PropertyPageForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

		}
		#endregion

        #region Properties

        /// <summary>
        /// Hidden from designer serialization, so the designer never writes a path into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName
        {
            get
            {
                return m_propertyPage.FileName;
            }
            set
            {
                m_propertyPage.FileName = value;
                // The title shows only the file part of the path, e.g. a value ending in
                // "notes.pen" gives a title formatted with "notes.pen".
                this.Text = string.Format(Utilities.Resources.Manager.GetString("PropertiesTitle"), Path.GetFileName(value));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Calbelia.Pen.HandwrittenData.Business.Document Document
        {
            get
            {
                return this.m_propertyPage.Document;
            }
            set
            {
                this.m_propertyPage.Document = value;
                // A null value throws here, after the page has already received it.
                this.Text = string.Format(Utilities.Resources.Manager.GetString("PropertiesTitle"), Path.GetFileName(value.Name));
            }
        }

        /// <summary>
        /// Only passed through; what saving on Apply does is decided by the page.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SaveFileOnApply
        {
            get
            {
                return m_propertyPage.SaveFileOnApply;
            }
            set
            {
                m_propertyPage.SaveFileOnApply = value;
            }
        }

        /// <summary>
        /// Unlike the page's HasChanged, which tracks unsaved edits, this reports whether anything
        /// was saved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasChanged
        {
            get
            {
                return m_hasChanged;
            }
        }

        /// <summary>
        /// Passed through to the page, which decides which fields can be edited.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Editable
        {
            get
            {
                return m_propertyPage.Editable;
            }

            set
            {
                m_propertyPage.Editable = value;
            }
        }

        #endregion Properties


        #region Event handlers

        private void OnOkClick(object sender, EventArgs e)
		{
            // With no pending edits OK closes at once; with edits it closes only if Save succeeds,
            // so a failed save keeps the dialog open.
            if (m_propertyPage.HasChanged)
            {
                if (m_propertyPage.Save())
                {
                    // Marks that something was saved, so the caller can tell even when
                    // DialogResult alone would not show it.
                    m_hasChanged = true;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
            // Edits already saved with Apply stay saved; Cancel only discards those made since.
            DialogResult = DialogResult.Cancel;
            Close();
		}

        private void OnApplyClick(object sender, EventArgs e)
        {
            // A failed save leaves the page flag, m_hasChanged and Apply as they were, so the user
            // can retry.
            if (m_propertyPage.Save())
            {
                m_hasChanged = true;
                // The page flag is reset so a later OK with no further edits closes without saving
                // again.
                m_propertyPage.HasChanged = false;
                m_apply.Enabled = false;
            }
        }


        /// <summary>
        /// Reads the page flag instead of assuming true, so the same handler also disables Apply
        /// when the page reports that no edits are pending.
        /// </summary>
        private void OnPropertiesChanged(object sender, System.EventArgs e)
        {
            m_apply.Enabled = m_propertyPage.HasChanged;
        }

        #endregion Event handlers

        #region Overriden Event handlers

        private void OnLoad(object sender, EventArgs e)
        {
            // Replaces the icon loaded from the form resources.
            Icon = Resources.PenDocFileIcon;
        }

        #endregion Overriden Event handlers

        #region Manual entry point for debugging

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for features such as the clipboard, drag
        /// and drop and common dialogs.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Expects a file path as the first argument; an empty argument list throws.
            string wpfFile = args[0];

            PropertyPageForm form = new PropertyPageForm();
            // Set before Run, so the page has its file and the title is formatted before the form
            // is first shown.
            form.FileName = wpfFile;
            // Runs the message loop with this form as the main window and returns when it closes.
            Application.Run(form);
        }

        #endregion Manual entry point for debugging

    }

	/// <summary>
	/// Drop-down time picker for a TimeSpan property of a DocumentPropertyBag; the date part comes
	/// from the bag's CalendarEntryDate.
	/// </summary>
	internal class TimeEditor: System.Drawing.Design.UITypeEditor
	{
		// Variables.
		private System.Windows.Forms.Design.IWindowsFormsEditorService m_service;
		/// <summary>
		/// 23:59 rather than a full day, so MaxDate stays on the same calendar day as MinDate.
		/// </summary>
		private readonly TimeSpan TwentyFourHours = new TimeSpan(23, 59, 0);

		// Methods.
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val)
		{
			// With no context, instance or provider, the value is returned unchanged and no UI is
			// shown.
			if (context != null && context.Instance != null && provider != null)
			{
				// The service is what opens the drop-down under the grid row; if the host offers
				// none, the value passes through unedited.
				m_service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (m_service != null)
				{
					DateTimePicker dt = new DateTimePicker();
					DocumentProperties.Utilities.TimeSpanTypeConverter converter = new DocumentProperties.Utilities.TimeSpanTypeConverter();
					
					// The converter turns the TimeSpan into a DateTime whose hour and minute are
					// later compared with the picker's result.
					DateTime dtTemp = (DateTime)converter.ConvertTo(context, System.Threading.Thread.CurrentThread.CurrentCulture, val, typeof(DateTime));
					// The cast throws if the grid is editing any object other than a
					// DocumentPropertyBag.
					DocumentProperties.Applicative.DocumentPropertyBag property = (DocumentProperties.Applicative.DocumentPropertyBag)context.Instance;	

					// With no calendar date the converted value supplies the day; otherwise the
					// picker is moved onto the entry date, keeping hour and minute.
					if(property.CalendarEntryDate == DateTime.MinValue)
					{
						dt.Value = dtTemp;
						// MinDate is midnight of the chosen day, so the picker can only move
						// within that day.
						dt.MinDate = new DateTime(dtTemp.Year, dtTemp.Month, dtTemp.Day, 0, 0, 0);
					}
					else
					{
						// Only the day comes from CalendarEntryDate; hour and minute come from the
						// converted value, and seconds are set to zero.
						dt.Value = new DateTime(property.CalendarEntryDate.Year, property.CalendarEntryDate.Month, property.CalendarEntryDate.Day, dtTemp.Hour, dtTemp.Minute, 0);
						dt.MinDate = new DateTime(property.CalendarEntryDate.Year, property.CalendarEntryDate.Month, property.CalendarEntryDate.Day, 0, 0, 0);
					}

					// Spin buttons replace the calendar drop-down, because only the time of day is
					// edited.
					dt.ShowUpDown = true;
					// With MinDate at midnight, the range runs from 00:00 to 23:59 of that day.
					dt.MaxDate = dt.MinDate + TwentyFourHours;
					dt.Format = DateTimePickerFormat.Custom;
					// The culture's short time pattern shows only the time, so the date part stays
					// out of sight.
					dt.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;

					// Blocks until the drop-down closes.
					m_service.DropDownControl(dt);
					
					// The value is replaced only when hour or minute changed; seconds are always
					// dropped, e.g. 10:30 edited to 11:05 gives TimeSpan 11:05:00.
					if (dt.Value.Hour != dtTemp.Hour || dt.Value.Minute != dtTemp.Minute)
					{
						val = new TimeSpan(dt.Value.Hour, dt.Value.Minute, 0);
					}
				}
			}

			// Returning the same object when nothing changed lets the grid treat the edit as
			// having no effect.
			return val;
		}

		/// <summary>
		/// DropDown makes the grid show an arrow button that calls EditValue.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			// Without a context instance there is no bag to read the date from, so the default
			// style is used.
			return base.GetEditStyle (context);
		}
	}
}
