/*
 * A Windows Forms control that hosts one public TimeSpanSelector. Its layout, text and tooltips
 * come from the type's resource file. The selector's range is set to 0–100, with its two values
 * starting at the ends.
 */
namespace Calbelia.Pen.DocumentPreview.Presentation
{
    public class TimeLine : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ToolTip m_toolTip;
        /// <summary>
        /// Owns the tooltip, so disposing this container also releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public Calbelia.Pen.DocumentPreview.Presentation.TimeSpanSelector TimeSpanSelector;

        public TimeLine()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on explicit disposal, not from the finalizer.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimeLine));
			this.components = new System.ComponentModel.Container();
			this.TimeSpanSelector = new Calbelia.Pen.DocumentPreview.Presentation.TimeSpanSelector();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// TimeSpanSelector
			// 
			this.TimeSpanSelector.AccessibleDescription = resources.GetString("TimeSpanSelector.AccessibleDescription");
			this.TimeSpanSelector.AccessibleName = resources.GetString("TimeSpanSelector.AccessibleName");
			this.TimeSpanSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TimeSpanSelector.Anchor")));
			this.TimeSpanSelector.AutoScroll = ((bool)(resources.GetObject("TimeSpanSelector.AutoScroll")));
			this.TimeSpanSelector.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TimeSpanSelector.AutoScrollMargin")));
			this.TimeSpanSelector.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TimeSpanSelector.AutoScrollMinSize")));
			this.TimeSpanSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TimeSpanSelector.BackgroundImage")));
			this.TimeSpanSelector.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TimeSpanSelector.Dock")));
			this.TimeSpanSelector.Enabled = ((bool)(resources.GetObject("TimeSpanSelector.Enabled")));
			this.TimeSpanSelector.FirstStrokeIdOfEachLayer = null;
			this.TimeSpanSelector.Font = ((System.Drawing.Font)(resources.GetObject("TimeSpanSelector.Font")));
			this.TimeSpanSelector.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TimeSpanSelector.ImeMode")));
			this.TimeSpanSelector.Location = ((System.Drawing.Point)(resources.GetObject("TimeSpanSelector.Location")));
			this.TimeSpanSelector.Maximum = 100;
			this.TimeSpanSelector.Minimum = 0;
			this.TimeSpanSelector.Name = "TimeSpanSelector";
			this.TimeSpanSelector.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TimeSpanSelector.RightToLeft")));
			this.TimeSpanSelector.Size = ((System.Drawing.Size)(resources.GetObject("TimeSpanSelector.Size")));
			this.TimeSpanSelector.SliderHeight = 6;
			this.TimeSpanSelector.TabIndex = ((int)(resources.GetObject("TimeSpanSelector.TabIndex")));
			this.m_toolTip.SetToolTip(this.TimeSpanSelector, resources.GetString("TimeSpanSelector.ToolTip"));
			this.TimeSpanSelector.ValueC1 = 0;
			this.TimeSpanSelector.ValueC2 = 100;
			this.TimeSpanSelector.Visible = ((bool)(resources.GetObject("TimeSpanSelector.Visible")));
			// 
			// TimeLine
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.TimeSpanSelector);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "TimeLine";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);

		}
        #endregion
    }
}
