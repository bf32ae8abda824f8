using System;
using System.Drawing.Printing;
using DesignByContract = Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Printing.Persistence;
using PageResources = Calbelia.Pen.Printing.Utilities.Resources;

namespace Calbelia.Pen.Printing.Applicative
{
    /// <summary>
    /// Allows to print a whole document into a panel and gives the user acces to some
    /// print settings before printing.
    /// </summary>
    public class PrintManager
    {
        #region | FIELDS |

        /// <summary>
        /// The IPageSetupManager manages the IPageSetup.
        /// </summary>
        protected IPageSetupManager m_pageSetupManager;

        /// <summary>
        /// The IPrintSettingsManager manages the IPrintSettings.
        /// </summary>
        protected IPrintSettingsManager m_printSettingsManager;

        /// <summary>
        /// The PrintJob used to print.
        /// </summary>
        protected PrintJob m_printJob;

        /// <summary>
        /// Specifies whether the print manager is a multi print manager.
        /// </summary>
        protected bool m_printMultiDoc;

        /// <summary>
        /// The array of <see cref="Document"/> in case of multi print.
        /// </summary>
        protected Document[] m_docs;

        /// <summary>
        /// The PageSetup used to manage UI.
        /// </summary>
        private PageSetup m_pageSetup;

        /// <summary>
        /// The PrintController given by the caller, applied to every PrintJob created.
        /// </summary>
        private PrintController m_printController;

        #endregion

        #region | PROPERTIES |

        /// <summary>
        /// Gets or Sets the PrintController which will be assigned to the print document.
        /// </summary>
        /// <example>
        /// [C#]
        /// Implement the PrintController property with its expected behavior. 
        /// The code below allows to get and set the PrintController of the printing process.
        ///    <code>
        ///    public PrintController PrintController
        ///    {
        ///        get{return m_printJob.PrintController;}
        ///        set{m_printJob.PrintController = value;}
        ///    }
        ///    </code>
        /// </example>
        public PrintController PrintController
        {
            // In multi-document mode m_printJob starts null, so the stored value is used until a
            // job exists.
            get { return m_printJob != null ? m_printJob.PrintController : m_printController; }
            set
            {
                m_printController = value;
                if (m_printJob != null)
                {
                    m_printJob.PrintController = value;
                }
            }
        }

        /// <summary>
        /// Sets the print setting manager.
        /// </summary>
        public IPrintSettingsManager PrintSettingsManager
        {
            set { m_printSettingsManager = value; }
        }

        /// <summary>
        /// Sets the page setup manager.
        /// </summary>
        public IPageSetupManager PageSetupManager
        {
            set { m_pageSetupManager = value; }
        }

        /// <summary>
        /// Gets a <see cref="bool"/>, true means a printer is available, represented by "the installed printers" property 
        /// in the enumeration of printers.
        /// </summary>
        /// <returns>A <see cref="bool"/>, true means a printer is available.</returns>
        /// <example>
        /// [C#]
        /// The expression to get the availability of a printer is below :
        ///    <code>
        ///    public static bool Available
        ///    {
        ///        get{return (PrinterSettings.InstalledPrinters.Count > 0 ? true : false);}
        ///    }
        ///    </code>
        /// </example>
        public static bool Available
        {
            get
            {
                bool ret = false;
                try
                {
                    // Listing printers can fail when the spooler cannot be reached; any exception
                    // means no printer. Mono's InstalledPrinters empties and refills the printer list
                    // that every PrinterSettings is checked against, so a print running on its thread
                    // meanwhile finds no printer: the default printer (Mono's: the first one) is asked.
                    ret = new PrinterSettings().IsValid;
                }
                catch
                {
                }
                return ret;
            }
        }

        /// <summary>
        /// Indicates whether to use a thread to print or not.
        /// By default, it's set to <tt> true </tt>. If it's 
        /// set to <tt> false </tt>, it is the responsibility of the 
        /// client of <see cref="PrintJob" /> to create the print thread.
        /// </summary>
        public bool UseThreadToPrint
        {
            // In multi-document mode this setting is lost: Print() builds a new job per document
            // and forces the thread off.
            get { return m_printJob.UseThreadToPrint; }
            set { m_printJob.UseThreadToPrint = value; }
        }

        /// <summary>
        /// Gets or sets the index of the current page the user wants to view. 
        /// The property existing in printSettings allows only to know the
        /// from page and to page and min page and max page.
        /// </summary>
        public int CurrentPageIndex
        {
            // Turns the job's 1-based page number into a 0-based index; the setter adds 1 back and
            // the job clamps it into the print range.
            get { return m_printJob.CurrentPageNumber - 1; }
            set { m_printJob.CurrentPageNumber = value + 1; }
        }

        /// <summary>
        /// Specifies whether the print manager is a multi print manager.
        /// </summary>
        public bool PrintMultiDoc
        {
            get { return m_printMultiDoc;}
            set { m_printMultiDoc = value; }
        }

        /// <summary>
        /// Sets the document of a single-document manager, which keeps its settings.
        /// </summary>
        public Document Document
        {
            set
            {
                DesignByContract.Check.Require.IsTrue(value.Pages.Length > 0,
                    "The document must contain at least one page",
                    typeof(ApplicationException));
                m_printJob.Document = value;
            }
        }

        #endregion

        #region | CONSTRUCTORS |

        /// <summary>
        /// Creates a new instance of PrintManager.
        /// </summary>
        /// <param name="aDoc">The document to print.</param>
        /// <param name="pasm">The page setup manager.</param>
        /// <param name="prsm">The print settings manager.</param>
        /// <example>
        /// [C#]
        /// Create a new PrintManager to print a single document.
        /// Initialize PrintJob m_printJob thanks to a document aDoc:
        ///    <code>
        ///    m_printJob = new PrintJob(aDoc);
        ///    </code>
        /// Initialize the printer setup manager thanks the parameter pasm
        ///    <code>
        ///    PageSetupManager = pasm;
        ///    </code>
        /// Initialize the print settings manager thanks the parameter prsm
        ///    <code>
        ///    PrintSettingsManager = prsm;
        ///    </code>
        /// Mention that the print manager is a simple print manager and not a multi print manager
        ///    <code>
        ///    m_printMultiDoc = false;
        ///    </code>
        /// </example>
        public PrintManager(Document aDoc, IPageSetupManager pasm, IPrintSettingsManager prsm)
        {
            DesignByContract.Check.Require.IsTrue(aDoc != null,
                "The document cannot be null",
                typeof(ApplicationException));
            // Rejected here because a job on an empty document would have ToPage 0 and nothing to
            // print.
            DesignByContract.Check.Require.IsTrue(aDoc.Pages.Length > 0,
                "The document must contain at least one page",
                typeof(ApplicationException));
            m_printJob = new PrintJob(aDoc);
            PageSetupManager = pasm;
            PrintSettingsManager = prsm;
            m_printMultiDoc = false;
        }

        /// <summary>
        /// Creates a new instance of PrintManager.
        /// </summary>
        /// <param name="docs">The array of documents to print.</param>
        /// <param name="pasm">The page setup manager.</param>
        /// <param name="prsm">The print settings manager.</param>
        /// <example>
        /// [C#]
        /// Create a new PrintManager to print multi documents.
        /// Initialize array of documents m_docs thanks a parameter docs
        ///    <code>
        ///    m_docs = docs;
        ///    </code>
        /// Initialize the printer setup manager thanks the parameter pasm
        ///    <code>
        ///    PageSetupManager = pasm;
        ///    </code>
        /// Initialize the print settings manager thanks the parameter prsm
        ///    <code>
        ///    PrintSettingsManager = prsm;
        ///    </code>
        /// Mention that the print manager is a multi print manager
        ///    <code>
        ///    m_printMultiDoc = true;
        ///    </code>
        /// </example>
        public PrintManager(Document[] docs, IPageSetupManager pasm, IPrintSettingsManager prsm)
        {
            // Every document is checked before anything is stored, so a bad entry leaves no
            // half-built manager. A null array throws at the foreach.
            foreach (Document aDoc in docs)
            {
                DesignByContract.Check.Require.IsTrue(aDoc != null,
                    "The document cannot be null",
                    typeof(ApplicationException));
                DesignByContract.Check.Require.IsTrue(aDoc.Pages.Length > 0,
                    "The document must contain at least one page",
                    typeof(ApplicationException));
            }
            // No PrintJob is made here; one is created per document when printing, and one for
            // docs[0] on the first page setup.
            m_printMultiDoc = true;
            m_docs = docs;
            PageSetupManager = pasm;
            PrintSettingsManager = prsm;
        }

        #endregion

        #region | FUNCTIONS |
        /// <summary>
        /// Gets the page set-up of the printed document.
        /// </summary>
        /// <example>
        /// [C#]
        /// First rule is to test if the page setup manager is not null.
        /// If the PageSetup object does not exist, the switch value PageSetup between the 
        /// m_pageSetup and the pageSetup object from the PrintJob. 
        /// Anyway, the switch mode checks the customized PageSetup between the "ok" and "cancel" actions.
        ///    <code>
        ///    public void PageSetup()
        ///    {
        ///        if (m_printMultiDoc)
        ///        {
        ///            if (m_pageSetupManager != null)                 /// Check
        ///            {
        ///                if (m_pageSetup == null)
        ///                {
        ///                    m_printJob = new PrintJob(m_docs[0]);
        ///                    m_pageSetup = m_pageSetupManager.CustomizePageSetup(m_printJob.PageSetup);
        ///                }
        ///                else
        ///                {
        ///                    m_pageSetup = m_pageSetupManager.CustomizePageSetup(m_pageSetup);
        ///                }
        ///            }
        ///        }
        ///        else if (m_pageSetupManager != null)                /// Check
        ///        {
        ///            m_printJob.PageSetup = m_pageSetupManager.CustomizePageSetup(m_printJob.PageSetup);
        ///        }
        ///    }
        ///    </code>
        /// </example>
        public void PageSetup()
        {
            if (m_printMultiDoc)
            {
                if (m_pageSetupManager != null)                 /// Check
                {
                    if (m_pageSetup == null)
                    {
                        // A job for the first document gives the dialog a starting PageSetup; all
                        // documents share the result through m_pageSetup.
                        m_printJob = new PrintJob(m_docs[0]);
                        m_pageSetup = m_pageSetupManager.CustomizePageSetup(m_printJob.PageSetup);
                    }
                    else
                    {
                        // Later calls edit the previously chosen setup, so the user's earlier
                        // choices remain the starting point.
                        m_pageSetup = m_pageSetupManager.CustomizePageSetup(m_pageSetup);
                    }
                }
            }
            else if(m_pageSetupManager != null)                /// Check
            {
                // Single document: the chosen setup goes straight onto the job, whose setter
                // rejects a null result.
                m_printJob.PageSetup = m_pageSetupManager.CustomizePageSetup(m_printJob.PageSetup);
            }
        }

        /// <summary>
        /// Gets the print settings of the printed document.
        /// </summary>
        /// <example>
        /// [C#]
        /// First rule is to test if the print settings manager is not null.
        /// Second rule is to test to ensure if the action in this line of code is not Cancel.
        /// Third rule is to test to ensure if the action in this line of code is to preview.
        /// Then, test if the action in this line of code is not a print cancellation.
        /// And test if the action in this line of code is not to print from preview.
        /// After having all these rules checked, the pending job has to be performed
        /// unless action is to cancel.
        ///    <code>
        ///    public void Print()
        ///    {
        ///        if (m_printMultiDoc)
        ///        {
        ///            #region Multidoc
        ///            bool bIsFirstDoc = true;
        ///            PrintSettingsState pssSaved = null;
        ///            foreach (Document theDoc in m_docs)
        ///            {
        ///                m_printJob = new PrintJob(theDoc);
        ///                m_printJob.UseThreadToPrint = false;
        ///                if (m_pageSetup != null)
        ///                {
        ///                    m_printJob.PrintSettings.PrintDocument.DefaultPageSettings = m_pageSetup.PrintDocument.DefaultPageSettings;
        ///                }
        ///                if (m_printSettingsManager != null)
        ///                {
        ///                    if (bIsFirstDoc)
        ///                    {
        ///                        m_printJob.PrintSettings = m_printSettingsManager.CustomizePrintSettings(m_printJob.PrintSettings, m_printMultiDoc);
        ///                        pssSaved = m_printJob.PrintSettings.Save();
        ///                    }
        ///                    else
        ///                    {
        ///                        m_printJob.PrintSettings.Restore(pssSaved);
        ///                        m_printJob.PrintSettings.PrintDocument.PrinterSettings.MinimumPage = 1;
        ///                        m_printJob.PrintSettings.PrintDocument.PrinterSettings.MaximumPage = theDoc.Pages.Length;
        ///                    }
        ///                    if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Cancel)
        ///                    {
        ///                        return;
        ///                    }
        ///                }
        ///                if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Print)
        ///                {
        ///                    m_printJob.Print();
        ///                }
        ///                bIsFirstDoc = false;
        ///            }
        ///            #endregion
        ///        }
        ///        else
        ///        {
        ///            if (m_printSettingsManager != null)
        ///            {
        ///                do
        ///                {
        ///                    m_printJob.PrintSettings = m_printSettingsManager.CustomizePrintSettings(m_printJob.PrintSettings, m_printMultiDoc);
        ///                    if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Preview)
        ///                    {
        ///                        PrintPreview();
        ///                    }
        ///                    else if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Print)
        ///                    {
        ///                        break;
        ///                    }
        ///                } while (m_printJob.PrintSettings.Action != PrintSettings.ActionEnum.Cancel && m_printJob.PrintSettings.Action != PrintSettings.ActionEnum.PrintFromPreview);
        ///            }
        ///            if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Print)
        ///            {
        ///                m_printJob.Print();
        ///            }
        ///        }
        ///    }
        ///    </code>
        /// </example>
        public void Print()
        {
            if (m_printMultiDoc)
            {
                #region Multidoc
                bool bIsFirstDoc = true;
                // Holds the settings chosen for the first document, reused for the rest so the
                // dialog appears once.
                PrintSettingsState pssSaved = null;
                foreach (Document theDoc in m_docs)
                {
                    m_printJob = new PrintJob(theDoc);
                    // Prints on the calling thread so this PrintDocument finishes before the loop
                    // replaces m_printJob with the next one.
                    m_printJob.UseThreadToPrint = false;
                    if (m_printController != null)
                    {
                        m_printJob.PrintController = m_printController;
                    }
                    if (m_pageSetup != null)
                    {
                        // Assigns the shared page settings object, not a copy, so all documents
                        // print with the same margins, color and orientation.
                        m_printJob.PrintSettings.PrintDocument.DefaultPageSettings = m_pageSetup.PrintDocument.DefaultPageSettings;
                    }
                    if (m_printSettingsManager != null)         /// Check
                    {
                        if (bIsFirstDoc)
                        {
                            // The dialog appears only for the first document; its choice applies
                            // to all the rest.
                            m_printJob.PrintSettings = m_printSettingsManager.CustomizePrintSettings(m_printJob.PrintSettings, m_printMultiDoc);
                            pssSaved = m_printJob.PrintSettings.Save();
                        }
                        else
                        {
                            // The restored page range belongs to the first document, so Min and
                            // Max are reset below to this document's page count.
                            m_printJob.PrintSettings.Restore(pssSaved);
                            m_printJob.PrintSettings.PrintDocument.PrinterSettings.MinimumPage = 1;
                            m_printJob.PrintSettings.PrintDocument.PrinterSettings.MaximumPage = theDoc.Pages.Length;
                        }

                        if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Cancel)
                        {
                            // Cancelling stops the whole batch; documents already sent stay
                            // printed.
                            return;
                        }
                    }

                    // Any action other than Print, such as Preview, prints nothing for this
                    // document; preview is not available in multi-document mode.
                    if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Print)
                    {
                        m_printJob.Print();
                    }

                    bIsFirstDoc = false;
                }
                #endregion
            }
            else
            {
                if (m_printSettingsManager != null)
                {
                    // Keeps reopening the settings dialog after each preview until the user
                    // prints, cancels, or prints from the preview toolbar.
                    do
                    {
                        m_printJob.PrintSettings = m_printSettingsManager.CustomizePrintSettings(m_printJob.PrintSettings, m_printMultiDoc);
                        if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Preview)
                        {
                            PrintPreview();
                        }
                        else if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Print)
                        {
                            break;
                        }
                    } while (m_printJob.PrintSettings.Action != PrintSettings.ActionEnum.Cancel && m_printJob.PrintSettings.Action != PrintSettings.ActionEnum.PrintFromPreview);
                }

                // Reached with Print after the loop breaks, or straight away when there is no
                // settings manager, using the job's default Action.
                if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Print)
                {
                    m_printJob.Print();
                }
            }
        }

        /// <summary>
        /// Gets the print preview of the printed document.
        /// </summary>
        /// <example>
        /// [C#]
        /// Performs a few minor actions.
        ///    <code>
        ///    public void PrintPreview()
        ///    {
        ///        if (!m_printMultiDoc)
        ///        {
        ///            m_printJob.PrintPreview();
        ///        }
        ///    }
        ///    </code>
        /// </example>
        public void PrintPreview()
        {
            // Preview applies only to a single document; with several documents nothing happens.
            if (!m_printMultiDoc)
            {
                m_printJob.PrintPreview();
            }
        }

        #endregion

        #region | LOGGING |

        /// <summary>
        /// For logging utilities.
        /// </summary>
        protected static LogTrace t = new LogTrace(System.Diagnostics.TraceLevel.Warning);

        #endregion
    }
}
