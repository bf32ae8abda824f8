/*
 * Loads and saves the root repository directory. It also keeps that directory's desktop.ini in
 * line with the product version. Load and LoadFolders both skip subdirectories whose names are in
 * Folder.PredefinedFolders. Folder contents are delegated to FolderSerializer. Save marks the root
 * read-only after refreshing desktop.ini. ManageDesktopIniFile reports problems by returning false
 * rather than throwing, so loading and saving continue even when desktop.ini cannot be written.
 */
namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Calbelia;
    using Calbelia.Diagnostics.Traces;
    using Calbelia.OS;
    using Calbelia.Pen.HandwrittenData.Business;

    public class RepositorySerializer
    {
        public const string DesktopIniSourceFileName = "desktopIni.dat";
        public const string DesktopIniFileName = "desktop.ini";
        private static LogTrace TRACE = new LogTrace(System.Diagnostics.TraceLevel.Error);
        private static Calbelia.Pen.HandwrittenData.Utilities.Startup m_startup = new Calbelia.Pen.HandwrittenData.Utilities.Startup();

        public RepositorySerializer()
        {
        }

        /// <summary>
        /// Root-level documents are loaded with AllExceptStrokes. Documents inside non-predefined
        /// folders go through FolderSerializer.Load, which uses the full model.
        /// </summary>
        [Obsolete("Bad coupling with Pen.Utilities, fix for Candide 2.1")]
        public Repository Load(string path)
        {
            Repository repo = new Repository();
            repo.Name = path;
            if (Directory.Exists(path))
            {
                ManageDesktopIniFile(new DirectoryInfo(path));
                foreach (string fileName in Directory.GetFiles(path, "*.pen"))
                {
                    DocumentSerializer serializer = DocumentSerializerFactory.Create();
                    Document doc = serializer.Load(fileName, Document.ModelType.AllExceptStrokes);
                    doc.Name = fileName;
                    repo.AddDocument(doc);
                }
                foreach (string directory in Directory.GetDirectories(path))
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(directory);
                    // The check uses only the last path segment, so a predefined name is skipped
                    // at the root but not deeper in the tree.
                    if (!Folder.PredefinedFolders.Contains(directoryInfo.Name))
                    {
                        FolderSerializer folderSerializer = new FolderSerializer();
                        Folder folder = folderSerializer.Load(directory);
                        repo.AddFolder(folder);
                    }
                }
            }
            return repo;
        }

        /// <summary>
        /// Builds only the folder tree, without desktop.ini handling or documents.
        /// </summary>
        public Repository LoadFolders(string path)
        {
            Repository repo = new Repository();
            repo.Name = path;
            if (Directory.Exists(path))
            {
                foreach (string directory in Directory.GetDirectories(path))
                {
                    DirectoryInfo info = new DirectoryInfo(directory);
                    if (!Folder.PredefinedFolders.Contains(info.Name))
                    {
                        FolderSerializer serializer = new FolderSerializer();
                        Folder folder = serializer.LoadFolders(directory);
                        repo.AddFolder(folder);
                    }
                }
            }
            return repo;
        }

        public void Save(Repository repository, string path)
        {
            DirectoryInfo info = new DirectoryInfo(path);
            if (!info.Exists)
            {
                info.Create();
            }
            ManageDesktopIniFile(info);
            // The platform shell reads a folder's desktop.ini only when the folder has the
            // read-only or system attribute set.
            File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.ReadOnly);
            foreach (Folder folder in repository.Folders)
            {
                FolderSerializer serializer = new FolderSerializer();
                // The target path is built by plain concatenation, so path must end with a
                // separator unless folder.Name starts with one.
                serializer.Save(repository.GetFolder(folder.Name), path + folder.Name);
            }
        }

        /// <summary>
        /// The template is copied when desktop.ini is absent. The file is rewritten only when its
        /// stored Version differs from Configuration.Version. A missing key reads as "NotFound", so
        /// that case also counts as a mismatch. Any exception inside is logged, and the method
        /// returns false.
        /// </summary>
        [Obsolete("Bad coupling with Pen.Utilities, fix for Candide 2.1")]
        public static bool ManageDesktopIniFile(DirectoryInfo repositoryRootDirectory)
        {
            bool succeeded = true;
            try
            {
                string sourceFileName = Path.Combine(Configuration.ProductDir, "desktopIni.dat");
                string desktopIniPath = Path.Combine(repositoryRootDirectory.FullName, "desktop.ini");
                string section = "{8D65A268-1226-4da6-B0BA-8FD966B52E7F}";
                string webViewSection = "ExtShellFolderViews";
                string webViewContainerSection = "{5984FFE0-28D4-11CF-AE66-08002B2E1262}";
                string key = "Version";
                string defaultValue = "NotFound";
                string iconDllName = "LPIconRes.dll";
                string shellClassInfoSection = ".ShellClassInfo";
                string iconFileKey = "IconFile";
                if (!File.Exists(desktopIniPath))
                {
                    File.Copy(sourceFileName, desktopIniPath);
                    FileInfo info = new FileInfo(desktopIniPath);
                    info.Attributes |= FileAttributes.Hidden;
                }
                // Buffer of 255 characters; a longer stored version is truncated and then fails
                // the comparison.
                StringBuilder lpReturnedString = new StringBuilder(0xff);
                Kernel32.GetPrivateProfileString(section, key, defaultValue, lpReturnedString, lpReturnedString.Capacity, desktopIniPath);
                if (lpReturnedString.ToString().CompareTo(Configuration.Version) != 0)
                {
                    // XOR toggles a flag, so each attribute is cleared only after checking that it
                    // is set. This lets the copy and profile writes below reach the file.
                    if ((File.GetAttributes(desktopIniPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(desktopIniPath, File.GetAttributes(desktopIniPath) ^ FileAttributes.ReadOnly);
                    }
                    if ((File.GetAttributes(desktopIniPath) & FileAttributes.System) == FileAttributes.System)
                    {
                        File.SetAttributes(desktopIniPath, File.GetAttributes(desktopIniPath) ^ FileAttributes.System);
                    }
                    FileInfo desktopIniInfo = new FileInfo(desktopIniPath);
                    desktopIniInfo.Attributes |= FileAttributes.Hidden;
                    TRACE.Info("DesktopINI file attributes changed", new object[0]);
                    // If the overwrite copy fails, the old content stays. The profile writes below
                    // still update the icon path and version, and the legacy cleanup runs only in
                    // this case.
                    bool copyFailed = false;
                    try
                    {
                        File.Copy(sourceFileName, desktopIniPath, true);
                    }
                    catch
                    {
                        TRACE.Error("Unable to copy desktop.ini, do modofication instead", new object[0]);
                        copyFailed = true;
                    }
                    // The icon entry always points at LPIconRes.dll in the platform's Windows
                    // directory, whatever the template holds.
                    if (!Kernel32.WritePrivateProfileString(shellClassInfoSection, iconFileKey, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), iconDllName), desktopIniPath))
                    {
                        throw new Exception("Can't Write path for ressource dll in desktop.ini file");
                    }
                    TRACE.Info("Write path for ressource dll", new object[0]);
                    // The version is written last among the required writes, so a failure before
                    // this point leaves a mismatch and the next call tries again.
                    if (!Kernel32.WritePrivateProfileString(section, key, Configuration.Version, desktopIniPath))
                    {
                        throw new Exception("Can't Write version in desktop.ini file");
                    }
                    TRACE.Info("Write version", new object[0]);
                    if (copyFailed)
                    {
                        // The two web-view sections are emptied only when their "Default" key is
                        // present, that is, when the lookup did not return "NotFound".
                        Kernel32.GetPrivateProfileString(webViewSection, "Default", defaultValue, lpReturnedString, lpReturnedString.Capacity, desktopIniPath);
                        if (lpReturnedString.ToString().CompareTo(defaultValue) != 0)
                        {
                            if (!Kernel32.WritePrivateProfileSection(webViewContainerSection, "", desktopIniPath))
                            {
                                throw new Exception("Can't remove webview container section in desktop.ini file");
                            }
                            if (!Kernel32.WritePrivateProfileSection(webViewSection, "", desktopIniPath))
                            {
                                throw new Exception("Can't remove webview section in desktop.ini file");
                            }
                            TRACE.Info("removed legacy", new object[0]);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                TRACE.Error("Unable to create desktop.ini: {0}", new object[] { exception.Message });
                succeeded = false;
            }
            return succeeded;
        }
    }
}
