/*
 * Hosts a single CriteriaControl in a fixed dialog and exposes it through ISearch, passing Folder,
 * IsRunning and Stop straight to the control. The handlers are wired in the constructor after
 * InitializeComponent, because the control only exists once that method has run. Progress reports
 * from the control are filtered down to the finished one. Its results are turned into a Document
 * array, with each document's score copied from the result's confidence, and raised as
 * SearchProgress through the Component event list. Cancel in the control closes the form, closing
 * stops the search, and each expand or collapse toggle changes the form height by the difference
 * between the control's expanded and collapsed heights.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.Core;
using Calbelia.Notifications;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Search;
using Calbelia.Pen.Search.Applicative;
using Calbelia.Pen.Search.Presentation;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.Search.Presentation
{
	/// <summary>
	/// Summary description for CriteriaForm.
	/// </summary>
	public class CriteriaForm : IoDialog, ISearch
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
        /// Is the form expanded ?
		/// </summary>
		private bool m_isExpanded = true;

		/// <summary>
        /// The criteria control in this form.
		/// </summary>
        private Calbelia.Pen.Search.Presentation.CriteriaControl m_criteriaControl;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CriteriaForm()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			//
			// Add events handler on search control
			//
			m_criteriaControl.ProgressHandler += new ProgressEventHandler(this.OnSearchProgress);
			// Cancel in the control leads to Close, which raises Closed, so OnClosed stops any
			// search that is still running.
			m_criteriaControl.CancelHandler = new EventHandler(this.OnCancel);
			// m_isExpanded starts as true, so the first notification that reports a collapsed
			// control shrinks the form, and one that reports expanded does nothing.
			m_criteriaControl.IsExpandedEventHandler += new EventHandler(this.OnIsExpandedChanged);

            // Remove Control box on Win9x platforms
            this.ControlBox = !Calbelia.Core.Environment.Win9x;
		}

        /// <summary>
        /// Dispose the form.
        /// </summary>
        public new void Dispose()
        {
            // Component.Dispose calls the overridden Dispose(bool) with true, so the components
            // check below runs on this path.
            base.Dispose();
        }

        /// <summary>
        /// components is never assigned in InitializeComponent, so the null check is what keeps
        /// this from throwing; it is only touched when disposing is true.
        /// </summary>
        override protected void Dispose(bool disposing)
	    {
		    // Clean up any resources being used.
		    if (disposing)
			    if (components != null) 
				    components.Dispose();

		    // Call superclass
		    base.Dispose(disposing);
	    }

		#region Component Designer generated code
		//--------------------------------------------------------------------
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		//--------------------------------------------------------------------
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CriteriaForm));
            this.m_criteriaControl = new Calbelia.Pen.Search.Presentation.CriteriaControl();
            this.SuspendLayout();
            // 
            // m_criteriaControl
            // 
            this.m_criteriaControl.AccessibleDescription = resources.GetString("m_criteriaControl.AccessibleDescription");
            this.m_criteriaControl.AccessibleName = resources.GetString("m_criteriaControl.AccessibleName");
            this.m_criteriaControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_criteriaControl.Anchor")));
            this.m_criteriaControl.AutoScroll = ((bool)(resources.GetObject("m_criteriaControl.AutoScroll")));
            this.m_criteriaControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_criteriaControl.AutoScrollMargin")));
            this.m_criteriaControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_criteriaControl.AutoScrollMinSize")));
            this.m_criteriaControl.BackColor = System.Drawing.SystemColors.Control;
            this.m_criteriaControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_criteriaControl.BackgroundImage")));
            this.m_criteriaControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_criteriaControl.Dock")));
            this.m_criteriaControl.Enabled = ((bool)(resources.GetObject("m_criteriaControl.Enabled")));
            this.m_criteriaControl.Font = ((System.Drawing.Font)(resources.GetObject("m_criteriaControl.Font")));
            this.m_criteriaControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_criteriaControl.ImeMode")));
            this.m_criteriaControl.Location = ((System.Drawing.Point)(resources.GetObject("m_criteriaControl.Location")));
            this.m_criteriaControl.Name = "m_criteriaControl";
            this.m_criteriaControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_criteriaControl.RightToLeft")));
            this.m_criteriaControl.Size = ((System.Drawing.Size)(resources.GetObject("m_criteriaControl.Size")));
            this.m_criteriaControl.TabIndex = ((int)(resources.GetObject("m_criteriaControl.TabIndex")));
            this.m_criteriaControl.Visible = ((bool)(resources.GetObject("m_criteriaControl.Visible")));
            // 
            // CriteriaForm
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
            this.Controls.Add(this.m_criteriaControl);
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
            this.Name = "CriteriaForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.OnLoad);
            this.Closed += new System.EventHandler(this.OnClosed);
            this.ResumeLayout(false);

        }
		#endregion

        //--------------------------------------------------------------------
        /// <summary>
        /// Show the control.
        /// </summary>
		public void Show()
		{
			// Show the form
			base.Show();
		}

        //--------------------------------------------------------------------
        /// <summary>
        /// Show the dialog.
        /// </summary>
		public void ShowDialog(IWin32Window parent)
		{
			// Show the dialog
            base.ShowDialog(parent);
		}

        //====================================================================
        #region ISearch Members
        //====================================================================

        //--------------------------------------------------------------------
        /// <summary>
        /// Folder.
        /// </summary>
        public string Folder
        {
            // The form keeps no copy of the folder, so reads and writes always reflect the
            // control's current value.
            get { return m_criteriaControl.Folder; }
            set { m_criteriaControl.Folder = value; }
        }

		//--------------------------------------------------------------------
		/// <summary>
		/// Is the search process running ?
		/// </summary>
		//--------------------------------------------------------------------
        public bool IsRunning
        {
            get { return m_criteriaControl.IsRunning; }
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Stop.
        /// </summary>
		public void Stop()
		{
            // Stop !
            m_criteriaControl.Stop();
		}

        #endregion

        //====================================================================
        #region Events
        //====================================================================

        private static readonly object SEARCH_PROGRESS_EVENT = new object(); 
        
        //--------------------------------------------------------------------
        /// <summary>
        /// Search progress event.
        /// </summary>
        //--------------------------------------------------------------------
        public event NotificationHandler SearchProgress
        {
            // Handlers are stored in the Component EventHandlerList under the
            // SEARCH_PROGRESS_EVENT key, which RaiseSearchProgressEvent reads back.
            add    { Events.AddHandler(SEARCH_PROGRESS_EVENT, value);    }
            remove { Events.RemoveHandler(SEARCH_PROGRESS_EVENT, value); }
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Raise the search progress event.
        /// </summary>
        //--------------------------------------------------------------------
        protected void RaiseSearchProgressEvent(Document[] documents)
        {
            // The Events indexer yields the combined delegate for the key, or null when nobody
            // subscribed, hence the check before invoking.
            NotificationHandler notificationHandler = (NotificationHandler) Events[SEARCH_PROGRESS_EVENT];
            if (notificationHandler != null) notificationHandler(this, new NotificationEventArgs(documents));
        }

        //--------------------------------------------------------------------
		protected void OnSearchProgress(object sender, ProgressEventArgs e)
		{
            // Handle only finished search
			if (!e.IsFinished) return;

            // Cast results
            Document[] documents = new Document[m_criteriaControl.Results.Count];
            
            // The array is sized from Results.Count before the loop, and index advances in step
            // with the enumeration, so documents[i] is the document of the i-th result.
            int index = 0;
			// Setting SearchScore changes the Document objects themselves, so subscribers receive
			// documents that carry the confidence of this search.
			foreach (ResultItem result in m_criteriaControl.Results)
			{
				// Set documents
                documents[index] = result.Document;

                // Set document score
                result.Document.SearchScore = result.Data.Confidence;

                // Next
                index++;
			}
		
            // Raise event
            RaiseSearchProgressEvent(documents);
		}

		//--------------------------------------------------------------------
		private void OnCancel(object sender, EventArgs e)
		{
			// Close the form
			Close();
		}

		//--------------------------------------------------------------------
		private void OnIsExpandedChanged(object sender, EventArgs e)
		{
			// Expand or collapse
			if (m_isExpanded != m_criteriaControl.IsExpanded)
			{
				// Get size
				int expand = m_criteriaControl.ExpandedSize.Height - m_criteriaControl.CollapsedSize.Height;

				// Expand/collapse
                if (m_criteriaControl.IsExpanded)
                {
                    // For example, with an expanded height of 300, a collapsed height of 120 and a
                    // form height of 200, expand is 180 and the form grows to 380. If its bottom
                    // then passes the primary screen's working-area height, Top is moved up so
                    // that the bottom sits on it. Collapsing subtracts the same 180, so a round
                    // trip restores the height.
                    this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + expand);

                    // Ensure Container Fit in available Display area
                    if(this.DesktopBounds.Bottom > Screen.PrimaryScreen.WorkingArea.Height)
                        this.Top = Screen.PrimaryScreen.WorkingArea.Height - Height;
                }
                else
                    this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - expand);

				// Set flag
                m_isExpanded = m_criteriaControl.IsExpanded;
			}
		}
		#endregion

		//--------------------------------------------------------------------
		private void OnLoad(object sender, EventArgs e)
		{
			// Set icon
            Icon = Resources.SearchIcon;
		}

		//--------------------------------------------------------------------
		private void OnClosed(object sender, EventArgs e)
		{
            // Stops the control's search on close so that no further progress is handled by a
            // closed form.
            m_criteriaControl.Stop();
		}
    
        //====================================================================
        #region ISearch Members
        //====================================================================

        void ISearch.BringToFront()
        {
            // Forwards the interface call to the Control.BringToFront inherited by the form.
            BringToFront();
        }

        /// <summary>
        /// Subscribing through ISearch attaches to the form's own Closed event, so interface users
        /// are called when the dialog closes, including after a cancel.
        /// </summary>
        event EventHandler ISearch.Closed
        {
            add 
            { 
                this.Closed +=value;            
            }
            remove 
            {
                this.Closed -=value;  
            }
        }

        #endregion
    }
}
