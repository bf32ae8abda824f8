using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;

namespace Calbelia.Pen {
	/// <summary>
	/// Summary description for Installer.
	/// </summary>
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		public Installer() {
			// This call is required by the Designer.
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
		}
		#endregion

		/// <summary>
		/// Registers the version before base.Install, so a failure in registration aborts the
		/// install before later installers run.
		/// </summary>
		public override void Install(IDictionary stateSaver) {
			Context.LogMessage("Information: " + this + string.Format(".Install()"));
			// Each step is logged through Context so the installer log shows which phase ran.
			Context.LogMessage("Information:   Configuration.RegisterVersion()");
			Configuration.RegisterVersion();
			base.Install(stateSaver);
		}
		public override void Commit(IDictionary savedState) {
			Context.LogMessage("Information: " + this + string.Format(".Commit()"));
			base.Commit(savedState);
		}
		/// <summary>
		/// Rollback undoes the registration done in Install, since Install may have registered the
		/// version before a later installer failed.
		/// </summary>
		public override void Rollback(IDictionary savedState) {
			Context.LogMessage("Information: " + this + string.Format(".Rollback()"));
			Context.LogMessage("Information:   Configuration.UnregisterVersion()");
			Configuration.UnregisterVersion();
			base.Rollback(savedState);
		}
		/// <summary>
		/// Uninstall removes the same version registration that Install added, keeping registry
		/// state symmetrical.
		/// </summary>
		public override void Uninstall(IDictionary savedState) {
			Context.LogMessage("Information: " + this + string.Format(".Uninstall()"));
			Context.LogMessage("Information:   Configuration.UnregisterVersion()");
			Configuration.UnregisterVersion();
			base.Uninstall(savedState);
		}
	}
}
