/*
 * Registers and unregisters the action plug-in with the host at setup time. Install writes a value
 * under the actions root key in the local machine hive, named after the full type name of
 * MicrosoftAction and holding the path of this assembly. Rollback and Uninstall delete that same
 * value. Each step then hands over to the base installer, and Commit does nothing beyond that.
 */
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using Microsoft.Win32;
using System.Configuration.Install;
using Calbelia.Configuration.Registry;

namespace Calbelia.Pen.Actions.MicrosoftActions
{
    /// <summary>
    /// RunInstaller(true) marks the class so that installer tools such as InstallUtil pick it up
    /// and call its Install, Commit, Rollback and Uninstall overrides.
    /// </summary>
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer  
    {
        private System.ComponentModel.Container components = null;

        public Installer()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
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
            // The value is written before base.Install runs, so a failure in the base step leaves
            // it in place until the installer's Rollback removes it.
            ApplicationRegistryManager appReg = new ApplicationRegistryManager(Registry.LocalMachine, Configuration.ActionsRootKey);

            // register the location of the assembly
            appReg.SetString(typeof(MicrosoftAction).FullName, Assembly.GetExecutingAssembly().Location);

            base.Install(stateSaver);
        }

        public override void Commit (IDictionary savedState)
        {
            base.Commit (savedState);
        }

        public override void Rollback (IDictionary savedState)
        {
            ApplicationRegistryManager appReg = new ApplicationRegistryManager(Registry.LocalMachine, Configuration.ActionsRootKey);

            // unregister the location of the assembly
            appReg.RemoveValue(typeof(MicrosoftAction).FullName);

            base.Rollback (savedState);
        }

        public override void Uninstall (IDictionary savedState)
        {
            ApplicationRegistryManager appReg = new ApplicationRegistryManager(Registry.LocalMachine, Configuration.ActionsRootKey);

            // unregister the location of the assembly
            appReg.RemoveValue(typeof(MicrosoftAction).FullName);

            base.Uninstall (savedState);
        }
    }
}
