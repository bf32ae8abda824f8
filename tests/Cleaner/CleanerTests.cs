using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Calbelia.Tests
{
    public class CleanerTests
    {
        // Mono keeps the registry in folders, one per key (names lowercased): HKCU under $HOME/.mono/registry,
        // HKLM under $MONO_REGISTRY_PATH. The test points both at a temp folder, away from the real keys.
        [Fact]
        public void DeleteDataRemovesTheSuiteKeysAndLeavesOthers()
        {
            string root = Path.Combine(Path.GetTempPath(), "cleaner-" + Guid.NewGuid().ToString("N"));
            string home = Path.Combine(root, "home");
            string machine = Path.Combine(root, "machine");
            string user = Path.Combine(home, ".mono", "registry", "CurrentUser", "software");
            string local = Path.Combine(machine, "LocalMachine", "software");
            try
            {
                // Three suite keys the cleaner must remove, plus a foreign key in the same vendor
                // folder that must survive.
                foreach (string key in new string[] { "iosoftware", "pen", "remoting", "other" })
                {
                    Directory.CreateDirectory(Path.Combine(user, "calbelia", key));
                }
                foreach (string key in new string[] { "iosoftware", "pen" })
                {
                    Directory.CreateDirectory(Path.Combine(local, "calbelia", key));
                }
                // A sibling vendor key checks that the cleaner stays within its own folder.
                Directory.CreateDirectory(Path.Combine(local, "othervendor"));

                // A separate process, so the redirected HOME and MONO_REGISTRY_PATH apply to the
                // cleaner and not to the test.
                ProcessStartInfo startInfo = new ProcessStartInfo("mono",
                    "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cleaner.exe") + "\" -deletedata");
                // EnvironmentVariables only take effect with UseShellExecute off.
                startInfo.UseShellExecute = false;
                startInfo.EnvironmentVariables["HOME"] = home;
                startInfo.EnvironmentVariables["MONO_REGISTRY_PATH"] = machine;
                using (Process cleaner = Process.Start(startInfo))
                {
                    // Bounded wait: a hung cleaner fails the test after a minute instead of
                    // blocking the run.
                    Assert.True(cleaner.WaitForExit(60000));
                    Assert.Equal(0, cleaner.ExitCode);
                }

                Assert.Equal(new string[] { "other" }, Array.ConvertAll(Directory.GetDirectories(Path.Combine(user, "calbelia")), Path.GetFileName));
                // Holding only suite keys, the machine vendor folder goes as a whole.
                Assert.False(Directory.Exists(Path.Combine(local, "calbelia")));
                Assert.True(Directory.Exists(Path.Combine(local, "othervendor")));
            }
            finally
            {
                // Runs even after a failed assertion, so the fake registries never linger.
                Directory.Delete(root, true);
            }
        }
    }
}
