/*
 * Runs as an installer class during setup and logs each phase (install, commit, rollback,
 * uninstall) to the install context. Only Install does more: when a "url" parameter is supplied,
 * it formats that value through EnterpriseService and stores it as the pen manager's EplsHost
 * before the base install runs. The other phases only log and defer to the base class.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using Calbelia.Pen.ControlPanel.Presentation.Configuration;

namespace Calbelia.Pen.ControlPanel.Source.Configuration
{
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        private System.ComponentModel.Container components = null;

        public Installer()
        {
            // This call is required by the Windows.Forms Component Designer.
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            Context.LogMessage("Information: " + ToString() + string.Format(".Install()"));
            // Context.Parameters holds the arguments given to the installer; a missing key yields
            // null.
            String redirectURL = Context.Parameters["url"];
            // Without the parameter, the LPLS EplsHost (shown by the enterprise service page) keeps its current value.
            if (redirectURL != null)
            {
                LplsLib.PenManager penManager = new LplsLib.PenManager();
                // The raw parameter is reformatted before it is stored, and the log line below
                // reads back the stored EplsHost value rather than the raw input.
                penManager.EplsHost = EnterpriseService.FormatEPLSSupportedURL(redirectURL);
                Context.LogMessage("Information: Redirection URL " + penManager.EplsHost);
            }
            // The host is set before base.Install, so an exception from the pen manager aborts the
            // install before the base class runs.
            base.Install(stateSaver);
        }

        public override void Commit(System.Collections.IDictionary savedState)
        {
            Context.LogMessage("Information: " + ToString() + string.Format(".Commit()"));
            base.Commit(savedState);
        }

        public override void Rollback(System.Collections.IDictionary savedState)
        {
            Context.LogMessage("Information: " + ToString() + string.Format(".Rollback()"));
            base.Rollback(savedState);
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            Context.LogMessage("Information: " + ToString() + string.Format(".Uninstall()"));
            base.Uninstall(savedState);
        }
    }
}
