/*
 * Exercises registry-backed settings read through the pen Configuration class. The version test
 * drives the setup installer: Uninstall removes the registered version so a machine value under
 * Settings is read, Install makes ProductInfo.Version win, and the finally block restores the
 * registration. The warning and font tests write through configuration properties and restore the
 * stored values in finally blocks. The last test checks which folders count as first-level folders
 * of the documents repository. The class is in a non-parallel collection because these registry
 * values are shared by the whole process and machine.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Calbelia.Pen;
using PenConfiguration = Calbelia.Pen.Configuration;
using PenInstaller = Calbelia.Pen.Installer;
using Calbelia.Pen.Synchronizer;
using Microsoft.Win32;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// These tests change shared settings (the registered version), so they run alone.
    /// </summary>
    [CollectionDefinition("Calbelia.Pen settings", DisableParallelization = true)]
    public class PenSettingsCollection
    {
    }

    /// <summary>
    /// The registry settings of Calbelia.Pen.Configuration, as the programs and the setup use them.
    /// </summary>
    [Collection("Calbelia.Pen settings")]
    public class ConfigurationTests
    {
        /// <summary>
        /// Relative key path under a hive; its trailing backslash lets callers append a sub key
        /// such as Settings directly.
        /// </summary>
        internal const string Root = @"Software\Calbelia\ioSoftware\2.0\";

        /// <summary>
        /// Deletes one value of Root + key when that key exists; a missing key or value is ignored,
        /// so cleanup in finally blocks doesn't throw when there is nothing to remove.
        /// </summary>
        internal static void RemoveValue(RegistryKey hive, string key, string name)
        {
            using (RegistryKey k = hive.OpenSubKey(Root + key, true))
            {
                if (k != null)
                {
                    k.DeleteValue(name, false);
                }
            }
        }

        [Fact]
        public void VersionRegisteredBySetupIsReadAndTheMachineValueIsTheFallback()
        {
            PenInstaller installer = new PenInstaller();
            installer.Context = new InstallContext();
            Hashtable state = new Hashtable();
            // Starting uninstalled makes the first read fall back to the machine value; the same
            // state table is passed to every later Install and Uninstall.
            installer.Uninstall(state);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Root + "Settings"))
            {
                key.SetValue("CurrentVersion", "1.0.0.0");
            }
            try
            {
                // Nothing is registered by setup at this point, so the machine value written above
                // is the result.
                Assert.Equal("1.0.0.0", PenConfiguration.Version);

                installer.Install(state);
                Assert.Equal(ProductInfo.Version, PenConfiguration.Version);

                // Uninstall removes only the registered version; the machine value is still there
                // and is read again.
                installer.Uninstall(state);
                Assert.Equal("1.0.0.0", PenConfiguration.Version);
            }
            finally
            {
                // Removes the test's machine value, then reinstalls so later tests find the
                // registered version as before.
                RemoveValue(Registry.LocalMachine, "Settings", "CurrentVersion");
                installer.Install(state);
            }
        }

        [Fact]
        public void HiddenDownloadWarningsGiveTheStatusOfTheOptionsPage()
        {
            try
            {
                // Stored choices persist between runs, so the test first clears them to reach
                // None.
                PenConfiguration.Download.ShowAllWarnings();
                Assert.Equal(HideMsgStatus.None, PenConfiguration.Download.HideDownloadMsgStatus);

                // Hiding one warning by name gives Some and leaves other names shown.
                PenConfiguration.Download.HideWarning = "LowBattery";
                Assert.Equal(HideMsgStatus.Some, PenConfiguration.Download.HideDownloadMsgStatus);
                Assert.True(PenConfiguration.Download.IsWarningHidden("LowBattery"));
                Assert.False(PenConfiguration.Download.IsWarningHidden("PenFull"));

                // Hide-all overrides the per-name list, so a warning that was never named is
                // hidden too.
                PenConfiguration.Download.HideAllDownloadWarning = true;
                Assert.Equal(HideMsgStatus.All, PenConfiguration.Download.HideDownloadMsgStatus);
                Assert.True(PenConfiguration.Download.IsWarningHidden("PenFull"));
            }
            finally
            {
                PenConfiguration.Download.ShowAllWarnings();
            }
            // Checked after the finally block: ShowAllWarnings clears the named warning as well as
            // the hide-all flag.
            Assert.False(PenConfiguration.Download.IsWarningHidden("LowBattery"));
        }

        [Fact]
        public void CommentFontRoundTripsAndAnyOtherStoredTypeGivesTheDefault()
        {
            try
            {
                PenConfiguration.PageEditor.CommentFont = new Font(FontFamily.GenericSerif, 11);
                Assert.Equal(11f, PenConfiguration.PageEditor.CommentFont.Size);

                // Writes a binary-formatted ArrayList over the stored font; this relies on the
                // PageEditor key existing, since OpenSubKey returns null for a missing key.
                MemoryStream stream = new MemoryStream();
                new BinaryFormatter().Serialize(stream, new ArrayList());
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Root + "PageEditor", true))
                {
                    key.SetValue("CommentFont", stream.ToArray());
                }
                // A stored object that isn't a Font gives the default font, whose size is 18.
                Assert.Equal(18f, PenConfiguration.PageEditor.CommentFont.Size);
            }
            finally
            {
                // Removing the value returns the setting to its default for later reads.
                RemoveValue(Registry.CurrentUser, "PageEditor", "CommentFont");
            }
        }

        [Fact]
        public void OnlyDirectChildrenOfTheDocumentsFolderAreFirstLevelFolders()
        {
            // The documents folder is a repository but not a first-level folder itself. A direct
            // child is one, while a grandchild or an outside folder such as the temp folder is
            // not, and an empty path throws ArgumentException.
            string root = PenConfiguration.DocumentsDir;
            Assert.True(PenConfiguration.IsRepository(root));
            Assert.True(PenConfiguration.IsFirstLevelFolderInsideRepository(Path.Combine(root, "Work")));
            Assert.False(PenConfiguration.IsFirstLevelFolderInsideRepository(root));
            Assert.False(PenConfiguration.IsFirstLevelFolderInsideRepository(Path.Combine(Path.Combine(root, "Work"), "Old")));
            Assert.False(PenConfiguration.IsFirstLevelFolderInsideRepository(Path.GetTempPath()));
            Assert.Throws<ArgumentException>(() => PenConfiguration.IsFirstLevelFolderInsideRepository(string.Empty));
        }
    }
}
