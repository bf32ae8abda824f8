using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Calbelia.Runtime.Remoting;
using Microsoft.CSharp;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// Calbelia's remoting rendezvous across two processes, which stands on the named events of the
    /// Win32 stand-in (stubs/win32): a server program publishes an object, this process waits
    /// for it through Client.CreateObject and calls it.
    /// </summary>
    public class RemotingRendezvousTests
    {
        // The publishing program, built at run time; it loads Calbelia from the output folder.
        private const string ServerSource = @"
using System;
using Calbelia.Runtime.Remoting;

public class RendezvousObject : PublishedObject
{
    public RendezvousObject(string uriServer, Type uriType) : base(uriServer, uriType) { }

    public static void Main(string[] args)
    {
        PublishedObject published = PublishedObject.Create(typeof(RendezvousObject), args[0], typeof(IRemoteObject));
        Console.WriteLine(published.GetRemoteHashCode());
        Console.ReadLine();
        published.Dispose();
        Console.WriteLine();
        Console.ReadLine();
    }
}";

        [Fact]
        public async Task CreateObjectWaitsForTheObjectAnotherProcessPublishes()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(Path.GetTempPath(), "RendezvousServer" + Guid.NewGuid().ToString("N") + ".exe");
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", Path.Combine(bin, "Calbelia.dll") }, exe);
            parameters.GenerateExecutable = true;
            CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, ServerSource);
            Assert.Empty(built.Errors);

            string uriServer = "Tests.Rendezvous." + Guid.NewGuid().ToString("N");
            Task<object> created = Task.Run(() => Client.CreateObject(uriServer, typeof(IRemoteObject), 30000));
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + uriServer);
            start.UseShellExecute = false;
            start.EnvironmentVariables["MONO_PATH"] = bin;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            using (Process server = Process.Start(start))
            {
                try
                {
                    IRemoteObject remote = (IRemoteObject)await created;
                    Assert.NotNull(remote);
                    Assert.Equal(int.Parse(server.StandardOutput.ReadLine()), remote.GetRemoteHashCode());

                    // Once the server has unpublished, this process no longer finds it (as a client reconnecting then does).
                    server.StandardInput.WriteLine();
                    server.StandardOutput.ReadLine();
                    Assert.Null(Client.GetObject(uriServer, typeof(IRemoteObject), 100));
                }
                finally
                {
                    server.StandardInput.Close();
                    if (!server.WaitForExit(10000))
                        server.Kill();
                    File.Delete(exe);
                }
            }
        }
    }
}
