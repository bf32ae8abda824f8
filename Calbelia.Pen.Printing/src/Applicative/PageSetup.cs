using Calbelia.Pen.Printing.Persistence;
using Calbelia.Pen.Printing.Utilities;
using System.Drawing;
using System.Drawing.Printing;

namespace Calbelia.Pen.Printing.Applicative
{
    /// <summary>
    /// Specifies the print settings associated with a print document.
    /// </summary>
    public class PageSetup
    {
        #region | FIELDS |

        /// <summary>
        /// The <see cref="System.Drawing.Printing.PrintDocument"/> system object.
        /// </summary>
        /// <remarks>
        /// For more exhaustive information about print documents and print settings, 
        /// please refer to the "Inside Windows Forms: The PrintDialog Control" article to 
        /// see how print document and print settings are linked to each others :
        ///    <blockquote>
        ///    http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnwinforms/html/printingwithpd.asp 
        ///    </blockquote>
        /// </remarks>
        protected PrintDocument m_printDocument;

        /// <summary>
        /// The header used.
        /// </summary>
        /// <remarks>
        /// Note that currently, this <see cref="Header"/> focuses only one text.
        /// </remarks>
        protected HeaderFooter m_header;

        /// <summary>
        /// The footer used.
        /// </summary>
        /// <remarks>
        /// Note that currently, this <see cref="Footer"/> focuses only one text.
        /// </remarks>
        protected HeaderFooter m_footer;

        #endregion

        #region | PROPERTIES |

        /// <summary>
        /// Gets or sets the <see cref="System.Drawing.Printing.PrintDocument"/> which specifies the print settings.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get { return m_printDocument; }
            set { this.m_printDocument = value; }
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        public HeaderFooter Header
        {
            get { return m_header; }
            set { m_header = value; }
        }

        /// <summary>
        /// Gets or sets the footer.
        /// </summary>
        public HeaderFooter Footer
        {
            get { return m_footer; }
            set { m_footer = value; }
        }

        #endregion

        #region | CONSTRUCTORS |

        /// <summary>
        /// Initializes an instance of the Printer Setup class.
        /// </summary>
        /// <param name="printDocument">The printDocument associated to the current instance of PageSetup.</param>
        public PageSetup(PrintDocument printDocument)
        {
            m_printDocument = printDocument;
            m_header = new HeaderFooter();
            m_footer = new HeaderFooter();
        }

        /// <summary>
        /// Initializes an instance of the Printer Setup class for the cloning feature.
        /// </summary>
        /// <param name="ps">A PageSetup object to clone.</param>
        public PageSetup(PageSetup ps)
        {
            // Header and footer are shared by reference with the source, not copied, so changing
            // one clone's header text changes the other's too.
            m_printDocument = ps.PrintDocument;
            // Same PrintDocument instance as the source, so page settings edited through the clone
            // also apply to the original.
            m_header = ps.Header;
            m_footer = ps.Footer;
        }

        #endregion

        #region | FUNCTIONS |

        /// <summary>
        /// Gets a <see cref="Persistence.PageSetupState"/>, a "state" which specifies the state of the current PageSetup 
        /// instance.
        /// </summary>
        /// <returns>
        /// A <see cref="Persistence.PageSetupState"/>, a "state" which specifies the state of the current PageSetup instance.
        /// </returns>
        /// <remarks>
        /// By having such a "state" returned, any client can restore this "state" later to the PageSetup object.
        /// </remarks>
        public PageSetupState Save()
        {
            return new PageSetupState(this);
        }

        /// <summary>
        /// Restores a <see cref="Persistence.PageSetupState"/> to the current PageSetup instance.
        /// </summary>
        /// <param name="pss">A <see cref="Persistence.PageSetupState"/>, a "state" which specifies the state to use to restore to the current PageSetup instance.</param>
        public void Restore(PageSetupState pss)
        {
            // Only color, orientation and margins are restored; header and footer keep their
            // current values whatever the state holds.
            PrintDocument.DefaultPageSettings.Color = pss.Color;
            PrintDocument.DefaultPageSettings.Landscape = pss.Landscape;
            // A fresh Margins object is built so the restored settings do not share an instance
            // with the saved state.
            PrintDocument.DefaultPageSettings.Margins = new Margins(pss.Margins.Left, pss.Margins.Right, pss.Margins.Top, pss.Margins.Bottom);
        }

        /// <summary>
        /// Clone the current instance.
        /// </summary>
        /// <returns>A cloned PageSetup object.</returns>
        public PageSetup Clone()
        {
            return new PageSetup(this);
        }

        #endregion
    }
}
