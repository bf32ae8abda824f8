// Stands in for what a Windows installation keeps in its registry and the programs read: the
// version of the system's web browser (Internet Explorer 6 of Windows XP SP2, the system the
// stand-in answers as; read by the About box through Calbelia.Core.Environment), and the shell's
// "Shell Folders" (read by the Cleaner), set to this machine's folders: the all-users application
// data and menu entries, the desktop (there is no all-users one here) and the user's local
// application data. Run by the install step: mono installutil.exe Win32Host.dll
using System;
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
        private const string ShellFolders = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders";

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InternetExplorer))
                key.SetValue("Version", "6.0.2900.2180");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ShellFolders))
            {
                key.SetValue("Common AppData", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                key.SetValue("Common Programs", "/usr/share/applications");
                key.SetValue("Common Desktop", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ShellFolders))
                key.SetValue("Local AppData", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(InternetExplorer, true))
            {
                if (key != null)
                    key.DeleteValue("Version", false);
            }
            Registry.LocalMachine.DeleteSubKey(ShellFolders, false);
            Registry.CurrentUser.DeleteSubKey(ShellFolders, false);
        }
    }
}
