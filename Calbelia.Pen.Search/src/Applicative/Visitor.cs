/*
 * Checks each document it is handed against the file-name pattern and then every criterion, and
 * keeps a ResultItem with a combined confidence for each match. Server passes it the folder
 * through Accept, after setting NbOfDocsToVisit, StartTime and the progress handler. VisitDocument
 * counts each document, raises a progress event every ProgressNotificationPeriod documents, and
 * does nothing once StopIsRequested is set. Results and the visited count persist until
 * ClearResults.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;

using Calbelia.Pen.Search.Business;
using Calbelia.Pen.Utilities;

namespace Calbelia.Pen.Search.Applicative
{
    class Visitor : RepositoryItemVisitor
    {
        /// <summary>
        /// ClearCriteria restores this pattern.
        /// </summary>
        public static readonly string DefaultNamePattern = Resources.PenFileWildCard;
        
        private const int DEFAULT_PROGRESS_NOTIFICATION_PERIOD = 10;
        private const int FOUND_DOCUMENT_LIST_INITIAL_CAPACITY = 50;
        
        /// <summary>
        /// One static logger is shared by every instance. Documents that fail to load or to check
        /// are reported through it as errors.
        /// </summary>
        protected static LogTrace t = new LogTrace(TraceLevel.Warning);
        
        private int m_nbOfDocsToVisit = 0;
        private DateTime m_startTime = DateTime.MinValue;
        private int m_nbOfVisitedDocs = 0;
        private int m_progressNotificationPeriod = DEFAULT_PROGRESS_NOTIFICATION_PERIOD;
        private ArrayList m_results = new ArrayList(FOUND_DOCUMENT_LIST_INITIAL_CAPACITY);
        private ProgressEventHandler m_progressHandler = null;

        private ArrayList m_criteria = new ArrayList();
        private string m_fileNamePattern = DefaultNamePattern;
        
        public Visitor()
        {
        }

        public ArrayList Criteria
        {
            get { return m_criteria; }
        }

        public int NbOfDocsToVisit
        {
            get { return m_nbOfDocsToVisit; }
            set { m_nbOfDocsToVisit = value; }
        }

        public string ShortFileNamePattern
        {
            get { return m_fileNamePattern;  }
            set { m_fileNamePattern = value; }
        }

        public int ProgressNotificationPeriod
        {
            get{ return m_progressNotificationPeriod; }
            set{ m_progressNotificationPeriod = value; }
        }

        public ArrayList Results
        {
            get { return m_results; }
        }

        public int NbOfVisitedDocs
        {
            get { return m_nbOfVisitedDocs; }
        }

        /// <summary>
        /// For example, 25 visited out of 100 to visit gives 0.25.
        /// </summary>
        public float ProgressRate
        {
            get { return (float)NbOfVisitedDocs / (float)NbOfDocsToVisit; }
        }

        public DateTime StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        public ProgressEventHandler ProgressHandler
        {
            get { return m_progressHandler; }
            set { m_progressHandler = value; }
        }

        public void Add(Criterion criterion)
        {
            m_criteria.Add(criterion);
        }

        public void ClearCriteria()
        {
            m_criteria.Clear();
            m_fileNamePattern = DefaultNamePattern;
            this.IsRecursive = false;
        }

        /// <summary>
        /// StartTime returns to MinValue, which turns off the remaining-time estimate until DoVisit
        /// sets it again.
        /// </summary>
        public void ClearResults()
        {
            this.Results.Clear();
            m_nbOfVisitedDocs = 0; 
            StopIsRequested = false;
            StartTime = DateTime.MinValue;
       }
        
        #region RepositoryItemVisitor Members

        /// <summary>
        /// The visitor acts only on documents, so repositories and folders need no work here.
        /// </summary>
        public override void VisitRepository(Repository rep)
        {
        }

        public override void VisitFolder(Folder folder)
        {

        }

        public override void VisitDocument(Document doc)
        {
            // Documents skipped after a stop request are not counted as visited.
            if(!StopIsRequested)
            {
                bool isSatisfied = true;
                try
                {
                    //Is satisfied by filter
                    FileInfo fileInfo = new FileInfo(doc.Name);
                    
                    // Wildcards become an anchored regex. Dots are escaped before "*" becomes
                    // ".*", so the dot it introduces stays a wildcard. For example, "*.txt"
                    // becomes "^.*\.txt$", matched without regard to case.
                    string regexPattern = "^" + ShortFileNamePattern.Replace(".", "\\.").Replace("*", ".*").Replace("?", ".") + "$";
                    Regex regEx = new Regex(regexPattern, RegexOptions.IgnoreCase);
                    Match match = regEx.Match(fileInfo.Name);

                    if (match.Success)
                    {
                        //Check criteria
                        if(doc.Pages.Length == 0)
                        {
                            //No page->Load data
                            DocumentSerializer serializer = DocumentSerializerFactory.Create();
                            // Documents built by exploration have no pages yet. They are loaded
                            // here with their own model, because several criteria read the pages.
                            serializer.Load(doc,doc.Model);
                        }

                        // Every criterion must hold; the first failure ends the check.
                        foreach(Criterion criterion in m_criteria)
                        {
                            if(!criterion.IsSatisfiedBy(doc))
                            {
                                isSatisfied = false;
                                break;
                            }
                        }
                    
                        if(isSatisfied)
                        {
                            float confidence = ContainingTextCriterion.ConfidenceMax;
                            // This reads the Confidence that each text criterion stored during the
                            // IsSatisfiedBy call just made on this document, so it must follow
                            // that loop. Scores multiply: two text criteria at 0.8 and 0.5 give
                            // 0.4. The cast is valid for keywords because
                            // ContainingKeywordCriterion derives from ContainingTextCriterion.
                            foreach(Criterion criterion in m_criteria)
                            {
                                if((criterion.GetType() == typeof(ContainingTextCriterion))
                                    || (criterion.GetType() == typeof(ContainingKeywordCriterion))
                                  )
                                {
                                    confidence *= ((ContainingTextCriterion)criterion).Confidence;
                                }
                            }

                            ResultItem resultItem = new ResultItem(doc, new ResultItemData(confidence));
                            this.Results.Add(resultItem);
                        }
                    }

                    // ----------
                    // Progress
                    // ----------
                    if (ProgressHandler != null
                        && ((m_nbOfVisitedDocs + 1)  % ProgressNotificationPeriod) == 0)
                    {
                        // compute remaining time, every "progress notification period"
                        float progressRate = ProgressRate;
                        int estimatedRemainingTimeInSec = 0;
                        if ( StartTime != DateTime.MinValue)
                        {
                            TimeSpan deltaTime = DateTime.Now - StartTime;
                            // Total time is estimated as elapsed time divided by the rate, and the
                            // elapsed time is then subtracted. For example, 18 s elapsed at rate
                            // 0.09 gives 200 - 18 = 182 s.
                            estimatedRemainingTimeInSec = Convert.ToInt32(Convert.ToSingle(deltaTime.TotalSeconds) / progressRate) - (int)deltaTime.TotalSeconds;
                        }
                        ProgressHandler(this, new ProgressEventArgs(progressRate, 
                            estimatedRemainingTimeInSec,
                            false, 
                            Results.Count)); // progress
                    }
                }
                catch(PenFileLoadException e)
                {
                    t.Error("Could not load file '" + doc.Name + "': " + e.InnerException.Message);
                }
                catch (Exception exception)
                {
                    t.Error("Could not load file: '" + doc.Name + "'" + (exception.InnerException != null ? exception.InnerException.Message : exception.Message));
                }
                finally
                {
                    // Failures are counted too, so the visited count can reach the number of
                    // documents to visit.
                    m_nbOfVisitedDocs++;
                }
            }
        }
        #endregion
    }
}
