/*
 * Runs a search over a folder tree and exposes setup and control through two interfaces on one
 * object. With a progress handler set, Start returns at once: an optional explorer thread first
 * builds the tree from disk, then a visitor thread walks it with the Visitor, and progress events
 * mark each stage. Without a handler, exploring and visiting run on the caller's thread, and Start
 * returns when they finish. The criteria, file pattern, recursion flag and results all live in the
 * shared Visitor, and m_state is the only field IsRunning reads.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;

using Calbelia.IO;
using Calbelia.Pen.HandwrittenData.Business;

using Calbelia.Pen.Search.Business;

namespace Calbelia.Pen.Search.Applicative
{
    class Server : IConfiguration, IExecution
    {
        /// <summary>
        /// Exploring and Visiting are set only on the threaded path. A synchronous Start leaves the
        /// state Idle throughout.
        /// </summary>
        enum StateType
        {
            Idle,
            Exploring,
            Visiting
        }
        private const string ExplorerThreadName = "Explorer";
        private const string VisitorThreadName = "Visitor";
        
        private Folder m_folder = null;
        private bool m_exploreFirst = false;

        /// <summary>
        /// Filled by Explore as it adds files, or by CountDocuments for a tree given in advance.
        /// StartVisiting copies it into the Visitor as the denominator of ProgressRate.
        /// </summary>
        private int m_nbOfDocsToVisit = 0;
        private Visitor m_visitor = new Visitor();
        
        private Document.ModelType m_loadingModel = Document.ModelType.AllExceptStrokes;
        private StateType m_state = StateType.Idle;
        private Thread m_explorerThread = null;
        private Thread m_visitorThread = null;
        private ProgressEventHandler m_progressHandler = null;

        /// <summary>
        /// DoVisit signals this at the end of a threaded visit, and Stop blocks on it after asking
        /// the Visitor to stop.
        /// </summary>
        private AutoResetEvent m_finishedEvent = new AutoResetEvent(false);

        public Server() {}
        
        /// <summary>
        /// Links exploring to visiting. Only StartExploring sets it to OnExplored; the synchronous
        /// path clears it so that DoExplore does not launch a visitor thread.
        /// </summary>
        private event EventHandler m_exploredHandler = null;

        #region IExecution Members

        public ArrayList Results 
        { 
            get {return m_visitor.Results;} 
        }
        
        public Document.ModelType LoadingModel
        {
            get { return m_loadingModel; }
            set { m_loadingModel = value; }
        }

       public bool ExploreFirst
        {
            get { return m_exploreFirst; }
            set { m_exploreFirst = value; }
        }

       #endregion

       #region IConfiguration Members

       string IConfiguration.ShortFileNamePattern
       {
            get { return m_visitor.ShortFileNamePattern; }
            set { m_visitor.ShortFileNamePattern = value; }
       }

       bool IConfiguration.IsRecursive
       {
           get { return m_visitor.IsRecursive; }
           set { m_visitor.IsRecursive = value; }
       }

       Folder IConfiguration.Folder
       {
            get { return m_folder; }
            // Assigning a folder turns exploration off. Callers who want exploration must set
            // ExploreFirst after the folder.
            set { m_folder = value;
                  this.ExploreFirst = false; }
       }

       void IConfiguration.Add(Criterion criterion)
       {
            m_visitor.Add(criterion);
       }

       void IConfiguration.Clear() 
       {
           // Besides the criteria, this also restores the default file pattern and a non-recursive
           // search.
           m_visitor.ClearCriteria();
       }


       #endregion

       #region IExecution Members

       ProgressEventHandler IExecution.ProgressHandler
       {
           get { return m_progressHandler; }
           set { m_progressHandler = value; }
       }

       void IExecution.Start()
        {
            // A second Start while a run is active fails this contract check instead of starting
            // overlapping threads.
            Diagnostics.DesignByContract.Check.Require.IsTrue(!((IExecution)this).IsRunning);

            // This also resets the visited count, the stop request and the start time, so one run
            // does not inherit counts from the previous run.
            m_visitor.ClearResults();
            
            if(((IExecution)this).ProgressHandler != null)
            {
                if(ExploreFirst)
                {
                    StartExploring();                    
                }
                else
                {
                    // For a tree given in advance, documents are counted from the tree. When
                    // exploring, Explore counts the files while it adds them.
                    m_nbOfDocsToVisit = CountDocuments(((IConfiguration)this).Folder, ((IConfiguration)this).IsRecursive);
                    StartVisiting();          
                }
            }
            else
            {
                if(ExploreFirst)
                {
                    // With no handler there is no visitor thread to chain to, so exploration must
                    // return here and DoVisit runs next on the same thread.
                    m_exploredHandler = null;             
                    DoExplore();
                }

                DoVisit();             
            }
        }

        private void StartExploring()
        {
            m_state = StateType.Exploring;
            m_exploredHandler = new EventHandler(OnExplored);
            m_explorerThread = new Thread(new ThreadStart(DoExplore));
            // The caller's UI culture is copied so that culture-dependent lookups on the new
            // thread behave as they do on the caller's thread.
            m_explorerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            m_explorerThread.Name = ExplorerThreadName;
            m_explorerThread.Start();
        }

        /// <summary>
        /// This runs on the explorer thread, so the visitor thread is started from there and the
        /// first visiting progress event is raised there.
        /// </summary>
        private void OnExplored(Object sender, EventArgs e)
        {
            StartVisiting();
        }

        private void StartVisiting()
        {
            m_state = StateType.Visiting;
            m_visitor.NbOfDocsToVisit = m_nbOfDocsToVisit;
            m_visitor.ProgressHandler = ((IExecution)this).ProgressHandler;
            // The event is reset before the thread starts, so a Stop issued during this run waits
            // for this run's signal.
            m_finishedEvent.Reset();
            ((IExecution)this).ProgressHandler(this, new ProgressEventArgs(0, 0, false, 0));
            // With nothing to visit, no thread is started: the run reports finished at rate 1 and
            // goes Idle, so Stop never waits on an event that nobody will set.
            if (m_visitor.NbOfDocsToVisit > 0)
            {
                m_visitorThread = new Thread(new ThreadStart(DoVisit));
                m_visitorThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                m_visitorThread.Name = VisitorThreadName;
                m_visitorThread.Start();
            }
            else
            {
                ((IExecution)this).ProgressHandler(this, new ProgressEventArgs(1, 0, true, 0));        
                m_state = StateType.Idle; //finished -> no more running
            }
        }

        /// <summary>
        /// Counts the documents already in the tree. For example, a root with 3 documents and one
        /// subfolder with 2 gives 5 when recursive and 3 when not.
        /// </summary>
        private int CountDocuments(Folder folder, bool includeSubfolders)
        {
            int count = folder.Documents.Length;
            
            if(includeSubfolders)
            {
                foreach(Folder subfolder in folder.Folders)
                {
                    count += CountDocuments(subfolder, includeSubfolders);
                }
            }

            return count;
        }

        bool IExecution.IsRunning
        {
            get { return m_state != StateType.Idle; }
        }

        /// <summary>
        /// While exploring, Stop aborts the explorer and reports finished at rate 0. While
        /// visiting, it sets the stop flag and blocks until DoVisit signals, so it must not be
        /// called from a progress handler, which runs on the visitor thread itself.
        /// </summary>
        void IExecution.Stop()
        {
            if(((IExecution)this).IsRunning)
            {
                if(m_state == StateType.Exploring)
                {
                    m_explorerThread.Abort();
                    ((IExecution)this).ProgressHandler(this, new ProgressEventArgs(0, 0, true, 0));        
                    m_state = StateType.Idle; //finished -> no more running
                }
                else
                {
                    m_visitor.StopIsRequested = true;
                    
                    //Wait stop
                    m_finishedEvent.WaitOne();
                }
            }
        }

        #endregion

        /// <summary>
        /// The state becomes Idle before the final event and the signal, so a caller released from
        /// Stop already sees IsRunning as false.
        /// </summary>
        protected void DoVisit() 
        {
            m_visitor.StartTime = DateTime.Now;
            ((IVisitable)m_folder).Accept(m_visitor);
            m_state = StateType.Idle; //finished -> no more running
            if(((IExecution)this).ProgressHandler != null)
            {    
                ((IExecution)this).ProgressHandler(this, new ProgressEventArgs(m_visitor.ProgressRate, 0, true, m_visitor.Results.Count));
                m_finishedEvent.Set();
            }
        }

        private void DoExplore()
        {
            m_nbOfDocsToVisit = 0;

            // Each exploration fills a fresh tree rooted at the same path.
            Folder root = new Folder();
            root.Name = m_folder.Name;
            // This assigns the field directly rather than going through the IConfiguration setter,
            // so ExploreFirst stays true and every Start explores again.
            m_folder = root;

            Explore(((IConfiguration)this).Folder);

            if(m_exploredHandler != null)
            {
                m_exploredHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The root's own files are skipped if it is excluded, but its subdirectories are still
        /// searched. An excluded subdirectory is skipped together with everything below it, because
        /// the recursion happens only inside the check.
        /// </summary>
        private void Explore(Folder folder)
        {
            DirectoryInfo dir = new DirectoryInfo(folder.Name);

            if(SearchIn(dir.FullName))
            {
                FileInfo[] files = dir.GetFiles(((IConfiguration)this).ShortFileNamePattern);
                
                foreach(FileInfo file in files)
                {
                    // Documents are created empty with the chosen loading model. The Visitor loads
                    // their pages later, when it finds they have none.
                    Document subDocument = new Document(this.LoadingModel);
                    subDocument.Name = file.FullName;
                    folder.AddDocument(subDocument);
                    m_nbOfDocsToVisit++;
                }
            }

            if(((IConfiguration)this).IsRecursive)
            {
                DirectoryInfo[] dirs = dir.GetDirectories();
                
                foreach (DirectoryInfo subDir in dirs)
                {
                    if(SearchIn(subDir.FullName))
                    {
                        Folder subFolder = new Folder();
                        subFolder.Name = subDir.FullName;
                        folder.AddFolder(subFolder);
                        
                        this.Explore(subFolder);
                    }
                }
            }
        }

        /// <summary>
        /// Only criteria whose type is exactly NotInFolderAndSubfoldersCriterion are considered
        /// here. A path is skipped on the same Diff result that makes that criterion reject a
        /// document, but here the path is not passed through ForceDirectory first.
        /// </summary>
        private bool SearchIn(string path)
        {
            foreach(Criterion criterion in m_visitor.Criteria)
            {
                if(criterion.GetType() == typeof(NotInFolderAndSubfoldersCriterion))
                {
                    if(PathServices.Diff(path, ((NotInFolderAndSubfoldersCriterion)criterion).DirectoryPath) != null)
                    {
                        return false;
                    }
                }
            }
            
            return true;
        }
    }
}
