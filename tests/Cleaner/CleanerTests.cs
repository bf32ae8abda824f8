/*
 * Tests run the Cleaner program in two ways. The first test builds a fake Mono registry tree of
 * folders under a temp root and runs Cleaner.exe -deletedata as a child mono process. HOME and
 * MONO_REGISTRY_PATH point at that tree, and the test checks which key folders are left. The
 * second test loads Cleaner.exe in-process, creates its form by reflection and calls the private
 * UnregisterProduct from an empty working directory. Both tests remove their temp folders in
 * finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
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
            // Lowercase names, as Mono stores keys.
            string user = Path.Combine(home, ".mono", "registry", "CurrentUser", "software");
            string local = Path.Combine(machine, "LocalMachine", "software");
            try
            {
                // "other" is not one of the suite's keys and is expected to survive.
                foreach (string key in new string[] { "iosoftware", "pen", "remoting", "other" })
                {
                    Directory.CreateDirectory(Path.Combine(user, "calbelia", key));
                }
                foreach (string key in new string[] { "iosoftware", "pen" })
                {
                    Directory.CreateDirectory(Path.Combine(local, "calbelia", key));
                }
                // Another vendor's key next to the suite's, which must be left alone.
                Directory.CreateDirectory(Path.Combine(local, "othervendor"));

                // The path is quoted so a base directory containing spaces still works.
                ProcessStartInfo startInfo = new ProcessStartInfo("mono",
                    "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cleaner.exe") + "\" -deletedata");
                // Setting EnvironmentVariables requires UseShellExecute to be false.
                startInfo.UseShellExecute = false;
                startInfo.EnvironmentVariables["HOME"] = home;
                startInfo.EnvironmentVariables["MONO_REGISTRY_PATH"] = machine;
                using (Process cleaner = Process.Start(startInfo))
                {
                    // A cleaner that hangs fails the test after 60 seconds instead of blocking it.
                    Assert.True(cleaner.WaitForExit(60000));
                    Assert.Equal(0, cleaner.ExitCode);
                }

                // Only "other" remains under the user's key, so the parent key itself is kept.
                Assert.Equal(new string[] { "other" }, Array.ConvertAll(Directory.GetDirectories(Path.Combine(user, "calbelia")), Path.GetFileName));
                // The machine-wide key held only suite keys and is removed entirely.
                Assert.False(Directory.Exists(Path.Combine(local, "calbelia")));
                Assert.True(Directory.Exists(Path.Combine(local, "othervendor")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        // The Clean button unregisters first, with msizap from the working directory; where it is not, each product
        // is logged as not unregistered, and the button goes on to kill and delete.
        [Fact]
        public void UnregisterLogsAMissingMsizapAsAFailure()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cleaner-" + Guid.NewGuid().ToString("N"));
            string previous = Environment.CurrentDirectory;
            Directory.CreateDirectory(dir);
            Type type = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cleaner.exe")).GetType("Cleaner.CleanerForm");
            // The form is created before the working directory changes and is disposed in finally.
            IDisposable cleaner = (IDisposable)Activator.CreateInstance(type);
            try
            {
                // An empty folder, so msizap cannot be found in the working directory.
                Environment.CurrentDirectory = dir;
                // The private instance method takes no arguments and returns its log as a string.
                string log = (string)type.GetMethod("UnregisterProduct", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cleaner, null);
                Assert.Contains("Can't unregister MSI product: {D9DD40F7-6A68-49F4-97B9-EF908C484406}", log);
                Assert.Contains("Can't unregister MSI product: {D574745C-4487-449C-8A08-5FE2F049EB2E}", log);
            }
            finally
            {
                // The working directory is restored before the folder is deleted.
                Environment.CurrentDirectory = previous;
                cleaner.Dispose();
                Directory.Delete(dir);
            }
        }
    }
}
