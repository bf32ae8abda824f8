/*
 * Installer run by the install tools. It logs each phase through Context, registers the host as
 * the LPLS directors at commit, and restores or clears them at rollback and uninstall. The Commit
 * and Rollback of one instance share the directorsRegistered flag. The saved-state dictionary
 * carries the earlier director values from Commit to Rollback and Uninstall.
 */
namespace Calbelia.Pen.Lpls
{
	using System.ComponentModel;
	using System.Collections;
	using System.Configuration.Install;

	using Calbelia.Runtime.Remoting;
	using Remoting = System.Runtime.Remoting;
    using Runtime = System.Runtime.InteropServices;

	using LplsLib;
	using Calbelia.Pen.Device;

	#region RunInstaller component
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		private const string LplsHostProgId = "Calbelia.Pen.LplsHost.Directors.1";

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set only by Commit and read by Rollback. If Commit never ran, it stays false and
		/// Rollback leaves the director settings alone.
		/// </summary>
		private bool directorsRegistered = false;

		public Installer()
		{
            InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public override void Install(IDictionary stateSaver)
		{
			Context.LogMessage("Information: " + this.ToString() + string.Format(".Install()"));
			base.Install(stateSaver);
		}

		public override void Commit(IDictionary savedState)
		{
			Context.LogMessage("Information: " + this.ToString() + string.Format(".Commit()"));

			Context.LogMessage("Information:   Configuration.RegisterDirectors()");
			// savedState is used as the store for old values. When the docking director differs
			// from the host ProgId, the previous three values are written into it before being
			// overwritten; when they already match, nothing is changed or saved.
			Configuration.RegisterDirectors(savedState);
			// Set even when RegisterDirectors found nothing to change.
			directorsRegistered = true;

			base.Commit(savedState);
		}

		public override void Rollback(IDictionary savedState)
		{
			Context.LogMessage("Information: " + this.ToString() + string.Format(".Rollback()"));

			Context.LogMessage("Information:   Configuration.UnregisterDirectors()");
			// Puts back the handlers saved at commit; nothing is reset when commit has not registered them.
			if (directorsRegistered)
			{
				Configuration.UnregisterDirectors(savedState);
			}

			base.Rollback(savedState);
		}

		public override void Uninstall(IDictionary savedState)
		{
			Context.LogMessage("Information: " + this.ToString() + string.Format(".Uninstall()"));

			Context.LogMessage("Information:   Configuration.UnregisterDirectors()");
			// Runs whether or not Commit changed anything. A null savedState clears the settings
			// if a dispatch director is set; otherwise the saved values are restored if the
			// docking director differs.
			Configuration.UnregisterDirectors(savedState);

			base.Uninstall(savedState);
		}

		private void DeviceEngineExit()
		{
			IEngine deviceEngine = (IEngine)Calbelia.Runtime.Remoting.Client.GetObject(typeof(IEngine), 1000);
			// If no engine object comes back within the timeout argument, the LPLS process is told
			// to exit directly instead.
			if (null == deviceEngine)
			{
				LplsProcess lpls = LplsProcess.Get();
				if (null != lpls)
				{
					lpls.Exit();
				}
			}
			else
			{
				deviceEngine.Exit();
			}
		}
	}
	#endregion // RunInstaller component
}
