// Stands in for msizap.exe (Windows Installer clean-up tool), which the Cleaner runs as "msizap.exe T {ProductCode}"
// and whose output it logs. There is no Windows Installer here: for each product code given after "T" it removes
// the product's Add/Remove Programs entry (HKLM ...\CurrentVersion\Uninstall\{ProductCode}) if there is one.
using System;
using Microsoft.Win32;

namespace MsiZap
{
    public static class Program
    {
        private const string UNINSTALL = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";

        public static int Main(string[] args)
        {
            if (args.Length < 2 || args[0].ToUpperInvariant() != "T")
            {
                Console.WriteLine("Usage: msizap T {ProductCode}");
                return 1;
            }
            using (RegistryKey uninstall = Registry.LocalMachine.OpenSubKey(UNINSTALL, true))
            {
                for (int i = 1; i < args.Length; i++)
                {
                    if (uninstall != null && uninstall.OpenSubKey(args[i]) != null)
                    {
                        uninstall.DeleteSubKeyTree(args[i]);
                        Console.WriteLine("Removed product " + args[i]);
                    }
                    else
                    {
                        Console.WriteLine("Product " + args[i] + " is not installed");
                    }
                }
            }
            return 0;
        }
    }
}
