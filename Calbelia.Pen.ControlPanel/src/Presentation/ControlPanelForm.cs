/*
 * Shows a settings window for the pens docked to the device engine: a pen drop-down above tab
 * pages that all share one ControlPanelEvent. Pens reach the list through the engine's NewPen
 * event and each pen's Docked and Undocking events, which are subscribed once the form loads.
 * Choosing a pen offers to apply unsaved changes to the one left, authenticates the new pen, and
 * has the pages enable and load it. OK and Apply push the pages' changes to the selected pen
 * through the same event object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.ControlPanel.Applicative;
using Calbelia.Pen.ControlPanel.Presentation.Configuration;
using Calbelia.Pen.Device;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.ControlPanel.Presentation
{
    /// <summary>
    /// The control panel window: picks a docked pen of the device engine and hosts its settings
    /// pages, which it drives through one ControlPanelEvent.
    /// </summary>
    public class ControlPanelForm : Form
    {
        private ComboBox m_comboBoxPens = new ComboBox();
        private TabControl m_tabControl = new TabControl();
        private Button m_buttonOk = new Button();
        private Button m_buttonCancel = new Button();
        private Button m_buttonApply = new Button();
        private ControlPanelEvent m_controlPanelEvent = new ControlPanelEvent();
        private IEngine m_engine;

        [STAThread]
        public static void Main()
        {
            // The culture is set before the form is built, so the resource strings read in the
            // constructor follow it.
            Calbelia.Pen.Configuration.SetCurrentUICulture();
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new ControlPanelForm(ClientEngine.Instance));
        }

        public ControlPanelForm(IEngine engine)
        {
            m_engine = engine;

            ContactInfo contactInfo = new ContactInfo();
            // Every page is handed the same event object, which the form raises to drive them all.
            contactInfo.ActiveControlPanelEvent = m_controlPanelEvent;
            Download download = new Download();
            download.Engine = engine;
            download.ActiveControlPanelEvent = m_controlPanelEvent;
            EnterpriseService enterpriseService = new EnterpriseService();
            enterpriseService.ActiveControlPanelEvent = m_controlPanelEvent;
            Password password = new Password();
            password.ActiveControlPanelEvent = m_controlPanelEvent;
            Configuration.TransactionLog transactionLog = new Configuration.TransactionLog();
            transactionLog.Engine = engine;
            transactionLog.ActiveControlPanelEvent = m_controlPanelEvent;
            foreach (Control page in new Control[] { contactInfo, download, enterpriseService, password, transactionLog })
            {
                // The page's Name serves as the resource key of its tab title.
                TabPage tabPage = new TabPage(Resources.Manager.GetString(page.Name));
                page.Dock = DockStyle.Fill;
                tabPage.Controls.Add(page);
                m_tabControl.TabPages.Add(tabPage);
            }

            Text = Resources.Manager.GetString("ControlPanel");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(460, 480);
            m_comboBoxPens.DropDownStyle = ComboBoxStyle.DropDownList;
            m_comboBoxPens.SetBounds(8, 8, 444, 21);
            m_tabControl.SetBounds(8, 38, 444, 400);
            m_buttonOk.SetBounds(212, 448, 75, 23);
            m_buttonOk.Text = Resources.Manager.GetString("OK");
            // OK applies before it closes, and Apply returns at once when nothing is modified.
            m_buttonOk.Click += delegate { Apply(); Close(); };
            m_buttonCancel.SetBounds(294, 448, 75, 23);
            m_buttonCancel.Text = Resources.Manager.GetString("Cancel");
            m_buttonCancel.Click += delegate { Close(); };
            m_buttonApply.SetBounds(377, 448, 75, 23);
            m_buttonApply.Text = Resources.Manager.GetString("Apply");
            // Apply starts disabled. Only DirtyPenSelection enables it, and Apply and each new
            // selection disable it again.
            m_buttonApply.Enabled = false;
            m_buttonApply.Click += delegate { Apply(); };
            AcceptButton = m_buttonOk;
            CancelButton = m_buttonCancel;
            Controls.AddRange(new Control[] { m_comboBoxPens, m_tabControl, m_buttonOk, m_buttonCancel, m_buttonApply });

            m_controlPanelEvent.DirtyPenSelection += delegate { m_buttonApply.Enabled = true; };
            m_comboBoxPens.SelectedIndexChanged += new EventHandler(OnPenSelected);
            // Until a pen is chosen, the pages start cleared and disabled, with null standing for
            // no pen.
            m_controlPanelEvent.OnClearSelection();
            m_controlPanelEvent.OnDisableControls(null);
        }

        /// <summary>
        /// The pens are listed once the window has a handle, which the engine's events are
        /// marshalled to.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IPenManager manager = m_engine.Manager;
            // Pens made later arrive through NewPen, and those already present are subscribed in
            // the loop below.
            EventReceiver.Get(manager).AddEvent((int)PenManagerEvent.NewPen, new EventHandler(OnNewPen), this);
            foreach (IPen pen in manager)
            {
                Subscribe(pen);
            }
        }

        private void OnNewPen(object sender, EventArgs args)
        {
            Subscribe(((NewPenArgs)args).Pen);
        }

        private void Subscribe(IPen pen)
        {
            EventReceiver receiver = EventReceiver.Get(pen);
            // Docked and Undocking fill and empty the list. The five change events only refresh
            // it, and they update the pages when their pen is the selected one.
            receiver.AddEvent((int)PenEvent.Docked, new EventHandler(OnPenDocked), this);
            receiver.AddEvent((int)PenEvent.Undocking, new EventHandler(OnPenUndocking), this);
            foreach (PenEvent id in new PenEvent[] { PenEvent.AccessChange, PenEvent.PasswordChange, PenEvent.PasswordTextChange, PenEvent.TransferModeChange, PenEvent.SynchronizeWhenChange })
            {
                receiver.AddEvent((int)id, new EventHandler(OnPenChanged), this);
            }
            // A pen that docked before this subscription has already had its Docked event, so it
            // is added here instead.
            if (pen.IsDocked)
            {
                OnPenDocked(pen, EventArgs.Empty);
            }
        }

        private void OnPenDocked(object sender, EventArgs args)
        {
            IPen pen = (IPen)sender;
            // The index check keeps a pen from being listed twice when both Subscribe and a Docked
            // event add it.
            if (m_comboBoxPens.PenToIndex(pen) == -1)
            {
                m_comboBoxPens.AddPen(pen);
            }
        }

        private void OnPenUndocking(object sender, EventArgs args)
        {
            // The changes of a pen that leaves can no longer be applied.
            IPen pen = (IPen)sender;
            if (m_comboBoxPens.SelectedPen != null && m_comboBoxPens.SelectedPen.Id == pen.Id)
            {
                // The flag is cleared before RemovePen so that, if removal changes the selection,
                // OnPenSelected offers no apply for the leaving pen.
                m_controlPanelEvent.IsPenModified = false;
            }
            m_comboBoxPens.RemovePen(pen);
        }

        private void OnPenChanged(object sender, EventArgs args)
        {
            IPen pen = (IPen)sender;
            // The list is refreshed for a change in any subscribed pen, but only the selected
            // pen's change goes on to the pages.
            m_comboBoxPens.Refresh();
            if (m_comboBoxPens.SelectedPen != null && m_comboBoxPens.SelectedPen.Id == pen.Id)
            {
                m_controlPanelEvent.OnPenChanged(pen);
            }
        }

        /// <summary>
        /// Offers the changes of the pen left to it, then loads the pages from the selected pen,
        /// asking its password when access is not granted yet.
        /// </summary>
        private void OnPenSelected(object sender, EventArgs e)
        {
            // A PreviousIndex below zero means no earlier selection. A null previous pen means
            // nothing is offered either.
            if (m_controlPanelEvent.IsPenModified && m_comboBoxPens.PreviousIndex >= 0)
            {
                IPen previous = m_comboBoxPens.IndexToPen(m_comboBoxPens.PreviousIndex);
                if (previous != null && MessageBox.Show(this, Resources.Manager.GetString("ApplyChanges"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    m_controlPanelEvent.OnApplyPenSelection(previous);
                }
            }
            // Whatever the answer, the new selection starts unmodified, with Apply off and the
            // pages cleared.
            m_controlPanelEvent.IsPenModified = false;
            m_buttonApply.Enabled = false;
            m_controlPanelEvent.OnClearSelection();

            IPen pen = m_comboBoxPens.SelectedPen;
            if (pen == null)
            {
                m_controlPanelEvent.OnDisableControls(null);
                return;
            }
            try
            {
                // Authenticate may ask for the password. If it is cancelled or the pen is
                // unavailable, the pages stay disabled for that pen, yet its settings are still
                // loaded below. Other exceptions leave the handler.
                PenServices.Authenticate(pen, this);
                m_controlPanelEvent.OnEnableControls(pen);
            }
            catch (PasswordCanceledException)
            {
                m_controlPanelEvent.OnDisableControls(pen);
            }
            catch (PenNotAvailableException)
            {
                m_controlPanelEvent.OnDisableControls(pen);
            }
            m_controlPanelEvent.OnLoadPenSelection(pen);
        }

        private void Apply()
        {
            IPen pen = m_comboBoxPens.SelectedPen;
            if (pen == null || !m_controlPanelEvent.IsPenModified)
            {
                return;
            }
            m_controlPanelEvent.OnApplyPenSelection(pen);
            // After applying, the flag and the Apply button reset, and the list is refreshed to
            // show the applied values.
            m_controlPanelEvent.IsPenModified = false;
            m_buttonApply.Enabled = false;
            m_comboBoxPens.Refresh();
        }
    }
}
