/*
 * Mirrors two transaction log settings, a display mode and a URL count, between the pen
 * configuration and a combo box and a numeric box. The constructor loads the current values while
 * m_isInitializing is set, so the change events this raises do not mark the page dirty. User edits
 * go through OnDataChanged, which sets m_isDataModified and raises the dirty notification.
 * OnApplyPenSelection then writes both values back, but only when that flag is set.
 * ActiveControlPanelEvent must be assigned first, because OnDataChanged ignores every change while
 * it is null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.Pen.Device;
using Calbelia.Pen.ControlPanel.Applicative;

namespace Calbelia.Pen.ControlPanel.Presentation.Configuration
{
    /// <summary>
    /// Settings page that reads and writes Calbelia.Pen.Configuration.TransactionLog.
    /// </summary>
    public class TransactionLog : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label m_labelDisplayTTLog;
        private System.Windows.Forms.ComboBox m_comboBoxDisplayMode;

        private System.ComponentModel.Container components = null;
        private ControlPanelEvent m_controlPanelEvent = null;
        private bool m_isDataModified = false;
        private bool m_isInitializing = false;
        private IEngine m_engine = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown m_numericMaxURL;

        public TransactionLog()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // If the pen is unavailable, PenNotAvailableException leaves the controls at their
            // designer defaults, and finally still clears the flag.
            try
            {
                // Setting the properties below raises SelectedIndexChanged and ValueChanged, and
                // this flag makes OnDataChanged ignore them.
                m_isInitializing = true;

                DisplayMode = Calbelia.Pen.Configuration.TransactionLog.DisplayMode;
                MaxURL = Calbelia.Pen.Configuration.TransactionLog.MaxURL;
            }
            catch (PenNotAvailableException) { }
            finally
            {
                m_isInitializing = false;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows.Forms Designer support.
        /// Do not change the method contents inside the source code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TransactionLog));
            this.m_labelDisplayTTLog = new System.Windows.Forms.Label();
            this.m_comboBoxDisplayMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_numericMaxURL = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericMaxURL)).BeginInit();
            this.SuspendLayout();
            // 
            // m_labelDisplayTTLog
            // 
            this.m_labelDisplayTTLog.AccessibleDescription = resources.GetString("m_labelDisplayTTLog.AccessibleDescription");
            this.m_labelDisplayTTLog.AccessibleName = resources.GetString("m_labelDisplayTTLog.AccessibleName");
            this.m_labelDisplayTTLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelDisplayTTLog.Anchor")));
            this.m_labelDisplayTTLog.AutoSize = ((bool)(resources.GetObject("m_labelDisplayTTLog.AutoSize")));
            this.m_labelDisplayTTLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelDisplayTTLog.Dock")));
            this.m_labelDisplayTTLog.Enabled = ((bool)(resources.GetObject("m_labelDisplayTTLog.Enabled")));
            this.m_labelDisplayTTLog.Font = ((System.Drawing.Font)(resources.GetObject("m_labelDisplayTTLog.Font")));
            this.m_labelDisplayTTLog.Image = ((System.Drawing.Image)(resources.GetObject("m_labelDisplayTTLog.Image")));
            this.m_labelDisplayTTLog.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDisplayTTLog.ImageAlign")));
            this.m_labelDisplayTTLog.ImageIndex = ((int)(resources.GetObject("m_labelDisplayTTLog.ImageIndex")));
            this.m_labelDisplayTTLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelDisplayTTLog.ImeMode")));
            this.m_labelDisplayTTLog.Location = ((System.Drawing.Point)(resources.GetObject("m_labelDisplayTTLog.Location")));
            this.m_labelDisplayTTLog.Name = "m_labelDisplayTTLog";
            this.m_labelDisplayTTLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelDisplayTTLog.RightToLeft")));
            this.m_labelDisplayTTLog.Size = ((System.Drawing.Size)(resources.GetObject("m_labelDisplayTTLog.Size")));
            this.m_labelDisplayTTLog.TabIndex = ((int)(resources.GetObject("m_labelDisplayTTLog.TabIndex")));
            this.m_labelDisplayTTLog.Text = resources.GetString("m_labelDisplayTTLog.Text");
            this.m_labelDisplayTTLog.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDisplayTTLog.TextAlign")));
            this.m_labelDisplayTTLog.Visible = ((bool)(resources.GetObject("m_labelDisplayTTLog.Visible")));
            // 
            // m_comboBoxDisplayMode
            // 
            this.m_comboBoxDisplayMode.AccessibleDescription = resources.GetString("m_comboBoxDisplayMode.AccessibleDescription");
            this.m_comboBoxDisplayMode.AccessibleName = resources.GetString("m_comboBoxDisplayMode.AccessibleName");
            this.m_comboBoxDisplayMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxDisplayMode.Anchor")));
            this.m_comboBoxDisplayMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxDisplayMode.BackgroundImage")));
            this.m_comboBoxDisplayMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxDisplayMode.Dock")));
            this.m_comboBoxDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxDisplayMode.Enabled = ((bool)(resources.GetObject("m_comboBoxDisplayMode.Enabled")));
            this.m_comboBoxDisplayMode.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxDisplayMode.Font")));
            this.m_comboBoxDisplayMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxDisplayMode.ImeMode")));
            this.m_comboBoxDisplayMode.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxDisplayMode.IntegralHeight")));
            this.m_comboBoxDisplayMode.ItemHeight = ((int)(resources.GetObject("m_comboBoxDisplayMode.ItemHeight")));
            this.m_comboBoxDisplayMode.Items.AddRange(new object[] {
            resources.GetString("m_comboBoxDisplayMode.Items"),
            resources.GetString("m_comboBoxDisplayMode.Items1"),
            resources.GetString("m_comboBoxDisplayMode.Items2")});
            this.m_comboBoxDisplayMode.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxDisplayMode.Location")));
            this.m_comboBoxDisplayMode.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxDisplayMode.MaxDropDownItems")));
            this.m_comboBoxDisplayMode.MaxLength = ((int)(resources.GetObject("m_comboBoxDisplayMode.MaxLength")));
            this.m_comboBoxDisplayMode.Name = "m_comboBoxDisplayMode";
            this.m_comboBoxDisplayMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxDisplayMode.RightToLeft")));
            this.m_comboBoxDisplayMode.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxDisplayMode.Size")));
            this.m_comboBoxDisplayMode.TabIndex = ((int)(resources.GetObject("m_comboBoxDisplayMode.TabIndex")));
            this.m_comboBoxDisplayMode.Text = resources.GetString("m_comboBoxDisplayMode.Text");
            this.m_comboBoxDisplayMode.Visible = ((bool)(resources.GetObject("m_comboBoxDisplayMode.Visible")));
            this.m_comboBoxDisplayMode.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // m_numericMaxURL
            // 
            this.m_numericMaxURL.AccessibleDescription = resources.GetString("m_numericMaxURL.AccessibleDescription");
            this.m_numericMaxURL.AccessibleName = resources.GetString("m_numericMaxURL.AccessibleName");
            this.m_numericMaxURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_numericMaxURL.Anchor")));
            this.m_numericMaxURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_numericMaxURL.Dock")));
            this.m_numericMaxURL.Enabled = ((bool)(resources.GetObject("m_numericMaxURL.Enabled")));
            this.m_numericMaxURL.Font = ((System.Drawing.Font)(resources.GetObject("m_numericMaxURL.Font")));
            this.m_numericMaxURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_numericMaxURL.ImeMode")));
            this.m_numericMaxURL.Location = ((System.Drawing.Point)(resources.GetObject("m_numericMaxURL.Location")));
            this.m_numericMaxURL.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.m_numericMaxURL.Name = "m_numericMaxURL";
            this.m_numericMaxURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_numericMaxURL.RightToLeft")));
            this.m_numericMaxURL.Size = ((System.Drawing.Size)(resources.GetObject("m_numericMaxURL.Size")));
            this.m_numericMaxURL.TabIndex = ((int)(resources.GetObject("m_numericMaxURL.TabIndex")));
            this.m_numericMaxURL.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_numericMaxURL.TextAlign")));
            this.m_numericMaxURL.ThousandsSeparator = ((bool)(resources.GetObject("m_numericMaxURL.ThousandsSeparator")));
            this.m_numericMaxURL.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("m_numericMaxURL.UpDownAlign")));
            this.m_numericMaxURL.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numericMaxURL.Visible = ((bool)(resources.GetObject("m_numericMaxURL.Visible")));
            this.m_numericMaxURL.Enter += new System.EventHandler(this.OnDataChanged);
            this.m_numericMaxURL.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // TransactionLog
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_numericMaxURL);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_comboBoxDisplayMode);
            this.Controls.Add(this.m_labelDisplayTTLog);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "TransactionLog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            ((System.ComponentModel.ISupportInitialize)(this.m_numericMaxURL)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose (disposing);
        }

        private void OnLoadPenSelection(IPen pen)
        {
        }

        private void OnApplyPenSelection(IPen pen)
        {
            if (! m_isDataModified)
            {
                return;
            }

            try
            {
                // The flag is cleared before writing, so if a write throws
                // PenNotAvailableException the same edits are not written again on the next apply
                // unless the user changes something.
                m_isDataModified = false;
                Calbelia.Pen.Configuration.TransactionLog.DisplayMode = DisplayMode;
                Calbelia.Pen.Configuration.TransactionLog.MaxURL = MaxURL;
            }
            catch (PenNotAvailableException) { }
        }

        private void OnPenChanged(IPen pen)
        {
            try
            {
                m_isInitializing = true;
            }
            catch (PenNotAvailableException) { }
            finally
            {
                m_isInitializing = false;
            }
        }

        private Calbelia.Pen.TransactionLog.DisplayMode DisplayMode
        {
            get
            {
                // The combo box index is cast straight to the enum, so the order of the three item
                // strings must match the enum's value order; with nothing selected the index is
                // -1.
                return (Calbelia.Pen.TransactionLog.DisplayMode)m_comboBoxDisplayMode.SelectedIndex;
            }
            set
            {
                m_comboBoxDisplayMode.SelectedIndex = (int)value;
            }
        }

        private int MaxURL
        {
            get
            {
                return (int)m_numericMaxURL.Value;
            }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException for a Value outside its range,
                // so the setter clamps. With Maximum 999, a configured 1500 shows as 999, and a
                // negative value shows as the control's default Minimum of 0.
                if (value > m_numericMaxURL.Maximum)
                {
                    m_numericMaxURL.Value = m_numericMaxURL.Maximum;
                    return;
                }
                if (value < m_numericMaxURL.Minimum)
                {
                    m_numericMaxURL.Value = m_numericMaxURL.Minimum;
                    return;
                }
                m_numericMaxURL.Value = value;
            }
        }

        public IEngine Engine
        {
            set { m_engine = value; }
        }

        public ControlPanelEvent ActiveControlPanelEvent
        {
            set
            {
                m_controlPanelEvent = value;

                // When null is assigned, no handlers are attached here, so the page then neither
                // reports edits nor applies them.
                if (m_controlPanelEvent != null)
                {
                    m_controlPanelEvent.LoadPenSelection += new PenSelectionHandler(OnLoadPenSelection);
                    m_controlPanelEvent.ApplyPenSelection += new PenSelectionHandler(OnApplyPenSelection);
                    m_controlPanelEvent.PenChanged += new PenChangeHandler(OnPenChanged);
                }
            }
        }

        private void OnDataChanged(object sender, System.EventArgs e)
        {
            if (! m_isInitializing && m_controlPanelEvent != null)
            {
                m_isDataModified = true;
                // Passes no pen; the notification only signals that this page holds unsaved
                // changes.
                m_controlPanelEvent.OnDirtyPenSelection(null);
            }
        }
    }
}
