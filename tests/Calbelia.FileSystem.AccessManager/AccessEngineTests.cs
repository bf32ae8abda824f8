/*
 * Runs the file access server out of process, as setup registers it and DocumentPreview asks for
 * it, then checks its locks and file notifications. One fixture instance is shared by every test
 * in the class. It makes a temporary repository, installs and starts the server, and routes the
 * engine's FileChanged and FileDeleted events to two recording commands. Tests make files through
 * NewFile, which waits for the creation notice so that later counts start from a settled number.
 * They then compare how many notices each command saw for a path.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Calbelia.CommandManagement;
using Calbelia.FileSystem.AccessManager;
using Calbelia.Notifications;
using Calbelia.Runtime.Remoting;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// Registers the file access server as setup does, then asks for the engine as DocumentPreview
    /// does: Client.CreateObject starts Calbelia.FileSystem.AccessManager.Server.exe.
    /// </summary>
    public class AccessEngineFixture : IDisposable
    {
        /// <summary>Records the files of the notifications the command is run for.</summary>
        public class RecordCommand : AbstractCommand
        {
            /// <summary>
            /// Holds the path of each notification in arrival order, with repeats kept. It is also
            /// the monitor that Execute pulses and WaitFor waits on.
            /// </summary>
            private readonly ArrayList m_files = new ArrayList();

            public RecordCommand(string name) : base(name)
            {
            }

            public override void Execute(object sender, EventArgs e)
            {
                lock (m_files)
                {
                    // The event data is taken as an IFile, and its Path is what Count and WaitFor
                    // match against.
                    m_files.Add(((IFile)((NotificationEventArgs)e).Data).Path);
                    // Wakes every WaitFor blocked on this list so it can count again.
                    Monitor.PulseAll(m_files);
                }
            }

            public int Count(string path)
            {
                // The lock is reentrant, so WaitFor can call this while it already holds the lock.
                lock (m_files)
                    return m_files.ToArray().Count(f => (string)f == path);
            }

            /// <summary>How many times the command ran for the file, once it ran that many times.</summary>
            public int WaitFor(string path, int times = 1)
            {
                lock (m_files)
                {
                    // Gives up after 20 seconds and returns the count so far, so a missing notice
                    // shows up as a failed assert rather than a hang.
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (Count(path) < times && DateTime.Now < end)
                        Monitor.Wait(m_files, 500);
                    return Count(path);
                }
            }
        }

        /// <summary>
        /// A new folder for each fixture, so its notices cannot match paths of any other run.
        /// </summary>
        public readonly string Repository = Path.Combine(Path.GetTempPath(), "access-" + Guid.NewGuid().ToString("N"));
        public readonly IEngine Engine;
        public readonly RecordCommand Changed = new RecordCommand("AccessEngineTests.FileChanged");
        public readonly RecordCommand Deleted = new RecordCommand("AccessEngineTests.FileDeleted");

        public AccessEngineFixture()
        {
            Directory.CreateDirectory(Repository);
            Calbelia.FileSystem.AccessManager.Server.Installer installer = new Calbelia.FileSystem.AccessManager.Server.Installer();
            // The server must be installed before CreateObject, which starts the registered
            // server.
            installer.Install(new Hashtable());
            Engine = (IEngine)Client.CreateObject(typeof(IEngine), 30000);
            Assert.NotNull(Engine);
            // Files are handled only under a repository; the last test checks that AddFile outside
            // one throws.
            Engine.AddRepository(Repository);
            // The commands of the file events, as DocumentPreview adds them.
            AccessEngineContainer container = AccessEngineContainer.Instance();
            container.Engine = Engine;
            CommandManager.Instance.Commands.Add(Changed);
            Changed.InvocationContexts.Add(container, AccessEngineEvents.FileChanged);
            CommandManager.Instance.Commands.Add(Deleted);
            Deleted.InvocationContexts.Add(container, AccessEngineEvents.FileDeleted);
        }

        public string NewFile(string name)
        {
            string path = Path.Combine(Repository, name);
            File.WriteAllText(path, "page");
            // A new file under the repository is told as changed: let that pass first.
            Changed.WaitFor(path);
            Thread.Sleep(500);
            return path;
        }

        public void Dispose()
        {
            // Stops the server before its repository folder is deleted.
            Engine.Exit();
            Directory.Delete(Repository, true);
        }
    }

    public class AccessEngineTests : IClassFixture<AccessEngineFixture>
    {
        private AccessEngineFixture m_server;

        public AccessEngineTests(AccessEngineFixture server)
        {
            m_server = server;
        }

        [Fact]
        public void SecondHolderGetsFileLockExceptionUntilTheFirstUnlocks()
        {
            string path = m_server.NewFile("locked.pen");
            IFile first = m_server.Engine.AddFile(path);
            // Two IFile objects for one path act as two holders of it, so a lock taken through one
            // must show as IsLocked on the other.
            IFile second = m_server.Engine.AddFile(path);
            Assert.False(second.IsLocked);

            first.Lock();
            Assert.True(second.IsLocked);
            Assert.Throws<FileLockException>(() => second.Lock());
            Assert.Throws<FileLockException>(() => second.Save());

            // Once the first holder unlocks, the second can lock, and now the first is the one
            // refused.
            first.Unlock();
            second.Lock();
            Assert.Throws<FileLockException>(() => first.Lock());
            second.Unlock();
            Assert.False(first.IsLocked);
        }

        [Fact]
        public void FileChangedOnDiskByAnotherProcessRunsTheFileChangedCommand()
        {
            string path = m_server.NewFile("changed.pen");
            // The baseline is read after NewFile has settled, so the expected count is exactly one
            // more.
            int told = m_server.Changed.Count(path);

            // A separate shell process does the append, so the notice must come from the server
            // watching the disk and not from a call through the engine.
            using (Process writer = Process.Start("/bin/sh", "-c \"echo stroke >> '" + path + "'\""))
                writer.WaitForExit();

            Assert.Equal(told + 1, m_server.Changed.WaitFor(path, told + 1));
        }

        [Fact]
        public void ChangesUnderLockAreToldOnceBySaveAndDeleteTellsFileDeleted()
        {
            string path = m_server.NewFile("saved.pen");
            int told = m_server.Changed.Count(path);
            IFile file = m_server.Engine.AddFile(path);

            file.Lock();
            File.AppendAllText(path, " stroke");
            // Gives the server time to see the write made under the lock; the test expects that
            // change to be told only by Save.
            Thread.Sleep(1000);
            file.Save();
            file.Unlock();
            // A save without change tells nothing.
            file.Save();
            file.Lock();
            file.Delete();
            file.Unlock();

            // After the delete notice, a further second lets any stray change notice arrive. The
            // count then shows one change in all for the locked write, the unchanged save and the
            // delete.
            Assert.Equal(1, m_server.Deleted.WaitFor(path, 1));
            Thread.Sleep(1000);
            Assert.Equal(told + 1, m_server.Changed.Count(path));
        }

        [Fact]
        public void RepositoryWhoseFolderIsMadeLaterIsWatchedOnceItExists()
        {
            string repository = m_server.Repository + "-later";
            // The repository is added before its folder exists. The sleep after creating the
            // folder gives the server time to start watching it before the file is written.
            m_server.Engine.AddRepository(Path.Combine(repository, "documents"));
            Directory.CreateDirectory(Path.Combine(repository, "documents"));
            Thread.Sleep(1000);
            string path = Path.Combine(repository, "documents", "new.pen");
            File.WriteAllText(path, "page");

            Assert.Equal(1, m_server.Changed.WaitFor(path));
            Directory.Delete(repository, true);
        }

        [Fact]
        public void FileOutsideEveryRepositoryThrowsNoBaseRepositoryException()
        {
            // The temp folder itself is outside every repository the fixture added, since those
            // are subfolders of it.
            Assert.Throws<NoBaseRepositoryException>(() => m_server.Engine.AddFile(Path.Combine(Path.GetTempPath(), "outside.pen")));
        }
    }
}
