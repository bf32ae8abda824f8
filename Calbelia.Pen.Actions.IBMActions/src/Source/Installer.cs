using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;

using Calbelia.Configuration.Registry;
using Microsoft.Win32;

namespace Calbelia.Pen.Actions.IBMActions.Source
{
	/// <summary>
	/// Registers the plug-in with the host application.
	/// </summary>
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public Installer()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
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

		/// <summary>
		/// Registers the plug-in
		/// </summary>
		/// <param name="stateSaver"></param>
		public override void Install(IDictionary stateSaver)
		{
			// The plug-in is registered under the host's actions key as a value named by the full
			// type name of IBMAction, holding this assembly's path. Renaming or moving that class
			// changes the key the host looks for.
			ApplicationRegistryManager registry = new ApplicationRegistryManager(Registry.LocalMachine, Configuration.ActionsRootKey);
			registry.SetString(typeof(IBMAction).FullName, System.Reflection.Assembly.GetExecutingAssembly().Location);
			// The registry value is written before base.Install, so a later failure in the base
			// install leaves Rollback to remove it.
			base.Install(stateSaver);
		}

		/// <summary>
		/// Commits the installation
		/// </summary>
		/// <param name="savedState"></param>
		public override void Commit(IDictionary savedState)
		{
			base.Commit(savedState);
		}

		/// <summary>
		/// Removes the plug-in registry entry
		/// </summary>
		/// <param name="savedState"></param>
		public override void Rollback(IDictionary savedState)
		{
			ApplicationRegistryManager registry = new ApplicationRegistryManager(Registry.LocalMachine, Configuration.ActionsRootKey);
			// The value name must match the one written in Install, or the entry is left behind.
			registry.RemoveValue(typeof(IBMAction).FullName);
			base.Rollback(savedState);
		}

		/// <summary>
		/// Removes the plug-in registry entry
		/// </summary>
		/// <param name="savedState"></param>
		public override void Uninstall(IDictionary savedState)
		{
			ApplicationRegistryManager registry = new ApplicationRegistryManager(Registry.LocalMachine, Configuration.ActionsRootKey);
			registry.RemoveValue(typeof(IBMAction).FullName);
			base.Uninstall(savedState);
		}
	}
}
