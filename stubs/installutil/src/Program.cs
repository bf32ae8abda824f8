// Stand-in for the .NET Framework's InstallUtil.exe, the setup tool that runs an assembly's
// [RunInstaller] classes. Mono's own installutil never gives the installers their Context, which
// the project's installers log through; System.Configuration.Install.AssemblyInstaller does.
using System;
using System.Collections;
using System.Configuration.Install;

namespace InstallUtil
{
    class Program
    {
        static int Main(string[] args)
        {
            bool uninstall = Array.Exists(args, a => a == "/u" || a == "/uninstall");
            foreach (string path in Array.FindAll(args, a => !a.StartsWith("/")))
            {
                try
                {
                    AssemblyInstaller installer = new AssemblyInstaller(path, new string[] { "/LogToConsole=false" });
                    installer.UseNewContext = true;
                    Hashtable state = new Hashtable();
                    if (uninstall)
                    {
                        installer.Uninstall(state);
                    }
                    else
                    {
                        installer.Install(state);
                        installer.Commit(state);
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("{0}: {1}", path, e);
                    return 1;
                }
            }
            return 0;
        }
    }
}
