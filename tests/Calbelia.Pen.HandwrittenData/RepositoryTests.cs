/*
 * Saves a repository into a fresh temporary directory with RepositorySerializer and loads it back,
 * checking which folders are keyed by full path and which by bare name. It also checks that a
 * folder named after a view is refused, and how FileNameBuilder numbers names that already exist.
 * Dispose removes the directory afterwards.
 */
using System;
using System.IO;
using Xunit;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;

namespace Calbelia.Tests
{
    public class RepositoryTests : IDisposable
    {
        /// <summary>
        /// A new directory per test instance; the trailing separator lets the tests build paths by
        /// plain concatenation, as in m_dir + "Work".
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "t016r_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public void Dispose()
        {
            if (Directory.Exists(m_dir))
            {
                // Resets the root's attributes first so a read-only flag on it does not stop the
                // recursive delete.
                File.SetAttributes(m_dir, FileAttributes.Normal);
                Directory.Delete(m_dir, true);
            }
        }

        [Fact]
        public void SavedRepositoryLoadsItsFoldersInboxSamplesAndTrash()
        {
            Repository repository = new Repository(true);
            repository.AddFolder(new Folder("Work"));
            new RepositorySerializer().Save(repository, m_dir);

            Repository loaded = new RepositorySerializer().LoadFolders(m_dir);

            Assert.True(Directory.Exists(m_dir + Folder.SamplesFolderName));
            Assert.True(Directory.Exists(m_dir + Folder.TrashFolderName));
            // User folders are expected under their full path, while the samples folder is found
            // by bare name and the trash only by bare name, hidden.
            Assert.True(loaded.ContainsFolder(m_dir + "Work"));
            Assert.True(loaded.ContainsFolder(Folder.SamplesFolderName));
            Assert.True(loaded.GetFolder(Folder.TrashFolderName).Hidden);
            Assert.False(loaded.ContainsFolder(m_dir + Folder.TrashFolderName));
            Assert.Equal("Inbox", loaded.GetFolderView(FolderView.InboxFolderName).Name);
        }

        [Fact]
        public void FolderNamedAfterAViewIsRefused()
        {
            Repository repository = new Repository(false);

            Assert.Throws<BusinessRuleException>(() => repository.AddFolder(new Folder(FolderView.AllFolderName)));
        }

        [Fact]
        public void NewFileNameDoesNotOverwriteExistingFiles()
        {
            Directory.CreateDirectory(m_dir);
            string path = m_dir + "note.pen";
            File.WriteAllText(path, "");

            // note.pen exists, so the first free name is note (2).pen; once that is written the
            // next call gives note (3).pen, and a path that doesn't exist comes back unchanged.
            string second = FileNameBuilder.BuildNewFileFullName(path);
            File.WriteAllText(second, "");
            string third = FileNameBuilder.BuildNewFileFullName(path);

            Assert.Equal(m_dir + "note (2).pen", second);
            Assert.Equal(m_dir + "note (3).pen", third);
            Assert.Equal(m_dir + "free.pen", FileNameBuilder.BuildNewFileFullName(m_dir + "free.pen"));
        }
    }
}
