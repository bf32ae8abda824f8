/*
 * Implements the printing interface by forwarding page setup, print, preview and page index calls
 * to one PrintManager. That manager is built lazily from the current documents and reused until a
 * different document set is assigned. The Documents setter decides whether the existing manager
 * survives, and the Controller property makes sure documents were set before any forwarding call.
 */
using Calbelia.Pen.Printing.Applicative;
using Calbelia.Diagnostics.DesignByContract;

using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Printing.Presentation;

namespace Calbelia.Pen.Printing
{
    /// <summary>
    /// Summary description for PrintComponent.
    /// </summary>
    public class PrintComponent : IPrint
    {
        /// <summary>
        /// Null until first needed, and reset to null whenever a different document set is
        /// assigned, so the next call builds a fresh manager with fresh settings.
        /// </summary>
        private PrintManager m_controller = null;
        private Document[] m_documents = null;

        #region Calbelia.Pen.Printing.IPrint Members

        public Document[] Documents
        {
            set
            {
                // Setting the same single document again, matched by name, keeps the existing
                // controller and its page index and settings; a newly loaded copy of it is
                // handed to the controller, so its current pages are printed.
                if (m_documents != null &&
                    m_documents.Length == 1 &&
                    value.Length == 1 &&
                    m_documents[0].Name == value[0].Name)
                {
                    // With no manager yet there is nothing to update, because Controller will
                    // later build one from m_documents; the reference test skips reassigning when
                    // the very same instance is set again.
                    if (m_controller != null && !object.ReferenceEquals(m_documents[0], value[0]))
                    {
                        m_controller.Document = value[0];
                    }
                    m_documents = value;
                    return;
                }
                m_documents = value;
                // Dropping the manager discards its page index and settings; for example,
                // assigning two documents after one makes the next call use the multi-document
                // constructor.
                m_controller = null;
            }
        }

        public int CurrentPageIndex
        {
            set
            {
                Controller.CurrentPageIndex = value;
            }
        }

        public void PageSetup()
        {
            Controller.PageSetup();
        }

        public void Print()
        {
            Controller.Print();
        }

        public void PrintPreview()
        {
            Controller.PrintPreview();
        }

        public bool PrinterAvailable
        {
            get
            {
                // A static check on PrintManager, so it can be read before any documents are set.
                return PrintManager.Available;
            }
        }

        #endregion

        protected PrintManager Controller
        {
            get
            {
                // Both checks throw PreconditionException with the same message; the null test has
                // to come first so that reading Length is never done on null.
                Check.Require.IsTrue(m_documents != null, "No active document", typeof(PreconditionException));
                Check.Require.IsTrue(m_documents.Length > 0, "No active document", typeof(PreconditionException));
                if (m_controller == null)
                {
                    // Allow multidocuments non modal dialogs
                    if (m_documents.Length > 1)
                    {
                    m_controller = new PrintManager(m_documents,
                            new DefaultPageSetupDialog(),
                            new DefaultPrintDialog());
                    }
                    else
                    {
                        m_controller = new PrintManager(m_documents[0],
                            new DefaultPageSetupDialog(),
                            new DefaultPrintDialog());
                    }

                }
                return m_controller;
            }
        }
    }
}
