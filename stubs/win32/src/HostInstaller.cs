// Stands in for what a Windows installation keeps in its registry and the programs read: the
// version of the system's web browser (Internet Explorer 6 of Windows XP SP2, the system the
// stand-in answers as; read by the About box through Calbelia.Core.Environment). Run by the
// install step: mono installutil.exe Win32Host.dll
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using Microsoft.Win32;

namespace Win32Host
{
    [RunInstaller(true)]
    public class HostInstaller : Installer
    {
        private const string InternetExplorer = @"Software\Microsoft\Internet Explorer";

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InternetExplorer))
                key.SetValue("Version", "6.0.2900.2180");
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(InternetExplorer, true))
            {
                if (key != null)
                    key.DeleteValue("Version", false);
            }
        }
    }
}
