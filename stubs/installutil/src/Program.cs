// Stand-in for the .NET Framework's InstallUtil.exe, the setup tool that runs an assembly's
// [RunInstaller(true)] classes. Mono's own installutil never gives the installers their Context,
// which the project's installers log through.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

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
                    foreach (Type type in Assembly.LoadFrom(Path.GetFullPath(path)).GetExportedTypes())
                    {
                        RunInstallerAttribute run = (RunInstallerAttribute) Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                        if (run == null || !run.RunInstaller || !typeof(Installer).IsAssignableFrom(type))
                        {
                            continue;
                        }
                        Installer installer = (Installer) Activator.CreateInstance(type);
                        // Mono's InstallContext keeps the '/' in the parameter names, lowercases their values and logs
                        // to the console only when asked; InstallUtil's takes "/name=value" as typed and logs there.
                        installer.Context = new InstallContext(null, new[] { "LogToConsole=true" });
                        foreach (string option in Array.FindAll(args, a => a.StartsWith("/")))
                        {
                            string[] pair = option.Substring(1).Split(new[] { '=' }, 2);
                            installer.Context.Parameters[pair[0]] = pair.Length == 2 ? pair[1] : "";
                        }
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
