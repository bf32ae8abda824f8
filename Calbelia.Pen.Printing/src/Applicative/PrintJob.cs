using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Printing.Utilities;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using DesignByContract = Calbelia.Diagnostics.DesignByContract;
using PageResources = Calbelia.Pen.Printing.Utilities.Resources;

namespace Calbelia.Pen.Printing.Applicative
{
    /// <summary>
    /// Manages the complete print job of the document into a panel.
    /// </summary>
    public class PrintJob
    {
        #region | FIELDS |

        /// <summary>
        /// The default width of the pen used to draw frame.
        /// </summary>
        private const float FRAME_PEN_WIDTH = 2f;

        /// <summary>
        /// The default width of the vertical and horizontal spaces between the thumbnails.
        /// </summary>
        private const float SPACE_BETWEEN_THUMBNAILS = 10f;

        /// <summary>
        /// The print document inherited from System.Drawing.Printing.
        /// </summary>
        protected PrintDocument m_prnDoc;

        /// <summary>
        /// The controller which is used in the print document.
        /// </summary>
        protected PrintController m_printController;

        /// <summary>
        /// The print settings including print document, print range...
        /// </summary>
        protected PrintSettings m_printSettings;

        /// <summary>
        /// The page setup including header / footer, print document...
        /// </summary>
        protected PageSetup m_pageSetup;

        /// <summary>
        /// This component allows to print easily.
        /// </summary>
        protected PrintHelper m_printHelper;

        /// <summary>
        /// The Document to print.
        /// </summary>
        protected Document m_doc;

        /// <summary>
        /// The current page number to print.
        /// </summary>
        private int m_sheetNumber;

        /// <summary>
        /// The start page number to print.
        /// </summary>
        private int m_startPageNumber;

        /// <summary>
        /// The end page number to print.
        /// </summary>
        private int m_endPageNumber;

        /// <summary>
        /// Allows to edit the number of the current page the user wants to view in the print document.
        /// </summary>
        private int m_currentPageNumber;

        /// <summary>
        /// Allows to edit the number of the current page the user wants to view in the print document.
        /// </summary>
        private int m_numberOfSheets;

        /// <summary>
        /// Specifies the hardware attributes of a bitmap or metafile.
        /// </summary>
        private ImageAttributes m_imageAttr;

        /// <summary>
        /// Kept as a field so the toolbar click handler can close the open preview dialog before
        /// printing.
        /// </summary>
        private PrintPreviewDialog m_ppd;

        /// <summary>
        /// True runs Print on a separate thread; PrintManager sets it false for multi-document
        /// printing so each document finishes before the next one's job is built.
        /// </summary>
        private bool m_useThreadToPrint;

        #endregion

        #region | PROPERTIES |

        /// <summary>
        /// Gets the printer controller of the print document.
        /// </summary>
        /// <remarks>
        /// You can edit this property in the Preview Mode().
        /// </remarks>
        public PrintController PrintController
        {
            get { return m_printController; }
            set { m_printController = value; }
        }

        /// <summary>
        /// Specifies the count of the pages based on the range chosen by the user.
        /// </summary>
        /// <example>
        /// [C#]
        /// Override the GetPagesCount method :
        ///    <code>
        ///    protected int PagesCount
        ///    {
        ///        get
        ///        {
        ///            int PagesCount = m_printSettings.PrintDocument.PrinterSettings.ToPage - (m_printSettings.PrintDocument.PrinterSettings.FromPage - 1);
        ///            return PagesCount;
        ///        }
        ///    }
        ///    </code>
        /// </example>
        protected int PagesCount
        {
            get
            {
                // Inclusive page count: FromPage 3 to ToPage 7 gives 7 - (3 - 1) = 5 pages.
                int PagesCount = m_printSettings.PrintDocument.PrinterSettings.ToPage - (m_printSettings.PrintDocument.PrinterSettings.FromPage - 1);
                return PagesCount;
            }
        }

        /// <summary>
        /// Gets or sets the page setup of the printed document.
        /// </summary>
        public PageSetup PageSetup
        {
            get { return m_pageSetup; }
            set
            {
                DesignByContract.Check.Require.IsTrue(value != null,
                    "PageSetup property cannot be null",
                    typeof(ApplicationException));
                m_pageSetup = value;
            }
        }

        /// <summary>
        /// Gets or sets the print settings of the print document.
        /// </summary>
        public PrintSettings PrintSettings
        {
            get { return m_printSettings; }
            set
            {
                DesignByContract.Check.Require.IsTrue(value != null,
                    "PrintSettings property cannot be null",
                    typeof(ApplicationException));
                m_printSettings = value;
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
            get { return m_useThreadToPrint; }
            set { m_useThreadToPrint = value; }
        }

        /// <summary>
        /// Gets or sets the number of the current page the user wants to view. 
        /// The property existing in printSettings allows only to know the
        /// from page and to page and min page and max page.
        /// </summary>
        public int CurrentPageNumber
        {
            get { return m_currentPageNumber; }
            set
            {
                m_currentPageNumber = value;
                // Clamps into [FromPage, ToPage]: with range 2..5, a value of 0 becomes 2 and 9
                // becomes 5.
                if (this.m_currentPageNumber < this.PrintSettings.PrintDocument.PrinterSettings.FromPage)
                {
                    this.m_currentPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.FromPage;
                }
                if (this.m_currentPageNumber > this.PrintSettings.PrintDocument.PrinterSettings.ToPage)
                {
                    this.m_currentPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.ToPage;
                }
            }
        }

        /// <summary>
        /// Sets the document to print, keeping the settings; the print range starts again at all
        /// of its pages.
        /// </summary>
        public Document Document
        {
            set
            {
                m_doc = value;
                m_printSettings.PrintDocument.PrinterSettings.FromPage = 1;
                m_printSettings.PrintDocument.PrinterSettings.ToPage = m_doc.Pages.Length;
                m_printSettings.PrintDocument.PrinterSettings.MaximumPage = m_doc.Pages.Length;
            }
        }

        #endregion

        #region | CONSTRUCTORS |

        /// <summary>
        /// Initializes the print job.
        /// </summary>
        /// <param name="aDoc">The document to print.</param>
        /// <example>
        /// [C#]
        /// Create a event handler for the BeginPrint event method :
        ///    <code>
        ///    m_prnDoc.BeginPrint += new PrintEventHandler(onBeginPrint);
        ///    </code>
        /// Create a event handler for the QueryPageSettings event method :
        ///    <code>
        ///    m_prnDoc.QueryPageSettings += new QueryPageSettingsEventHandler(onQueryPageSettings);
        ///    </code>
        /// Create a event handler for the PrintPage event method :
        ///    <code>
        ///    m_prnDoc.PrintPage += new PrintPageEventHandler(onPrintPage);
        ///    </code>
        /// Create a event handler for the EndPrint event method :
        ///    <code>
        ///    m_prnDoc.EndPrint += new PrintEventHandler(onEndPrint);
        ///    </code>
        /// Add the DefaultPrintController to the PrintController :
        ///    <code>
        ///    m_printController = new DefaultPrintController();
        ///    </code>
        /// Initialize the PrintSettings with the document fields :
        ///    <code>
        ///    m_printSettings = new PrintSettings(m_prnDoc);
        ///    m_printSettings.PrintDocument.PrinterSettings.FromPage = 1;
        ///    m_printSettings.PrintDocument.PrinterSettings.MinimumPage = 1;
        ///    m_printSettings.PrintDocument.PrinterSettings.ToPage = m_doc.Pages.Length;
        ///    m_printSettings.PrintDocument.PrinterSettings.MaximumPage = m_doc.Pages.Length;
        ///    </code>
        /// Initialize the CurrentPageNumber to 1 (the start of the range) :
        ///    <code>
        ///    m_currentPageNumber = 1;
        ///    </code>
        /// Initialize the PageSetup with the document fields :
        ///    <code>
        ///    m_pageSetup = new PageSetup(m_prnDoc);
        ///    m_pageSetup.PrintDocument.DefaultPageSettings.Margins = new Margins(60, 60, 60, 60);
        ///    </code>
        /// Allow the thread which will print by default :
        ///    <code>
        ///    m_useThreadToPrint = true;
        ///    </code>
        /// </example>
        public PrintJob(Document aDoc)
        {
            // Enforced as an ApplicationException via the contract helper, since everything below
            // reads aDoc.Pages.
            DesignByContract.Check.Require.IsTrue(aDoc != null,
                "The document cannot be null",
                typeof(ApplicationException));
            m_doc = aDoc;
            m_prnDoc = new PrintDocument();
            // Handlers are wired once here; PrintJob is rebuilt per document in multi-document
            // printing, so each document gets its own PrintDocument and handlers.
            m_prnDoc.BeginPrint += new PrintEventHandler(onBeginPrint);
            m_prnDoc.QueryPageSettings += new QueryPageSettingsEventHandler(onQueryPageSettings);
            m_prnDoc.PrintPage += new PrintPageEventHandler(onPrintPage);
            m_prnDoc.EndPrint += new PrintEventHandler(onEndPrint);
            m_printController = new DefaultPrintController();
            m_printSettings = new PrintSettings(m_prnDoc);
            m_printSettings.PrintDocument.PrinterSettings.FromPage = 1;
            m_printSettings.PrintDocument.PrinterSettings.MinimumPage = 1;
            // The default range covers the whole document; an empty document gives ToPage 0, which
            // PrintManager rejects before building a job.
            m_printSettings.PrintDocument.PrinterSettings.ToPage = m_doc.Pages.Length;
            m_printSettings.PrintDocument.PrinterSettings.MaximumPage = m_doc.Pages.Length;
            m_currentPageNumber = 1;
            m_pageSetup = new PageSetup(m_prnDoc);
            // Margins are in hundredths of an inch, so 60 is 0.6 inch on every side; onPrintPage
            // offsets each thumbnail by Left and Top.
            m_pageSetup.PrintDocument.DefaultPageSettings.Margins = new Margins(60, 60, 60, 60);
            m_useThreadToPrint = true;
        }

        #endregion

        #region | FUNCTIONS |

        /// <summary>
        /// Updates the maximum page of the PrintSettings depending on the pages count.
        /// </summary>
        /// <example>
        /// [C#]
        /// Override the UpdatePrintSettings method :
        ///    <code>
        ///    public void UpdatePrintSettings()
        ///    {
        ///        // Update MaximumPage depending on the pages count.
        ///        m_printSettings.PrintDocument.PrinterSettings.MaximumPage = PagesCount;
        ///    }
        ///    </code>
        /// </example>
        public void UpdatePrintSettings()
        {
            // Update MaximumPage depending on the pages count.
            m_printSettings.PrintDocument.PrinterSettings.MaximumPage = PagesCount;
        }

        /// <summary>
        /// The print activity will occur into a thread and start directly, if the boolean value of m_useThreadToPrint is true.
        /// otherwise it will occur into the current thread.
        /// </summary>
        /// <example>
        /// [C#]
        /// Override the Print method :
        ///    <code>
        ///    public void Print()
        ///    {
        ///        PrintAndPrintPreviewCommonTasks();
        ///
        ///        m_prnDoc.PrintController = m_printController;
        ///
        ///        if (m_useThreadToPrint)
        ///        {
        ///            ThreadStart ts = new ThreadStart(PrintNow);
        ///            Thread t = new Thread(ts);
        ///            t.Name = "IOPrintProcess";
        ///            t.Start();
        ///        }
        ///        else
        ///        {
        ///            PrintNow();
        ///        }
        ///    }
        ///    </code>
        /// </example>
        public void Print()
        {
            // Must run before choosing the controller: it resets the sheet counter and page range
            // that onPrintPage consumes, so reusing a job without it would continue from the last
            // position.
            PrintAndPrintPreviewCommonTasks();

            // Reasserts the configured controller because PrintPreview replaces it with a
            // PreviewPrintController on the same PrintDocument.
            m_prnDoc.PrintController = m_printController;

            if (m_useThreadToPrint)
            {
                ThreadStart ts = new ThreadStart(PrintNow);
                Thread t = new Thread(ts);
                // The thread is not joined or marked as background, so Print returns at once and
                // printer errors surface on that thread, not the caller's.
                t.Name = "IOPrintProcess";
                t.Start();
            }
            else
            {
                PrintNow();
            }
        }

        /// <summary>
        /// The print preview activity will occur.
        /// </summary>
        /// <example>
        /// [C#]
        /// Override the PrintPreview method :
        ///    <code>
        ///    public void PrintPreview()
        ///    {
        ///        PrintAndPrintPreviewCommonTasks();
        ///        
        ///        PreviewPrintController ppc = new PreviewPrintController();
        ///        ppc.UseAntiAlias = true;
        ///        m_prnDoc.PrintController = ppc;
        ///
        ///        m_ppd = new PrintPreviewDialog();
        ///        m_ppd.Document = m_prnDoc;
        ///
        ///        ToolBar toolBarUsed = (ToolBar)m_ppd.Controls[0];
        ///        toolBarUsed.Buttons[0].Tag = "PrintButton";
        ///        toolBarUsed.ButtonClick += new ToolBarButtonClickEventHandler(OnToolBarPrintButtonClick);
        ///        m_ppd.ShowDialog();
        ///    }
        ///    </code>
        /// </example>
        public void PrintPreview()
        {
            PrintAndPrintPreviewCommonTasks();

            PreviewPrintController ppc = new PreviewPrintController();
            ppc.UseAntiAlias = true;
            m_prnDoc.PrintController = ppc;

            m_ppd = new PrintPreviewDialog();
            m_ppd.Document = m_prnDoc;

            // Relies on the PrintPreviewDialog's toolbar being child control 0 (as in Mono) and its
            // first button being the print button; a different dialog layout breaks this cast or
            // tags the wrong button.
            ToolBar toolBarUsed = (ToolBar)m_ppd.Controls[0];
            toolBarUsed.Buttons[0].Tag = "PrintButton";
            // Replaces the dialog's own print with Print(), so printing from preview goes through
            // the configured controller and threading rather than the preview controller.
            toolBarUsed.ButtonClick += new ToolBarButtonClickEventHandler(OnToolBarPrintButtonClick);
            m_ppd.ShowDialog();
        }

        private void OnToolBarPrintButtonClick(object sender, ToolBarButtonClickEventArgs tbcea)
        {
            ToolBarButton selectedButton = tbcea.Button;
            // Mono's preview buttons carry their own tags (numbers); only the print button's is a
            // string, the one set above.
            if (selectedButton.Tag is string)
            {
                string strTag = (string)selectedButton.Tag;
                if (strTag.CompareTo("PrintButton") == 0)
                {
                    // The dialog is closed first so ShowDialog in PrintPreview returns before
                    // printing starts.
                    m_ppd.Close();
                    m_ppd = null;
                    // Recorded so PrintManager's settings loop stops instead of reopening the
                    // dialog once the preview has already printed.
                    m_printSettings.Action = PrintSettings.ActionEnum.PrintFromPreview;
                    Print();
                }
            }
        }

        /// <summary>
        /// Common tasks for this print manager whether this is:
        /// 1 - A print preview
        /// or
        /// 2 - A print
        /// </summary>
        protected void PrintAndPrintPreviewCommonTasks()
        {
            // Computing values for the print
            ////////////////////////////////
            m_sheetNumber = 0;
            // Start is a zero-based index into Pages and end is exclusive: FromPage 2 to ToPage 4
            // gives start 1, end 4, i.e. indexes 1, 2 and 3. A PrintRange value not listed here
            // leaves the previous run's values in place.
            switch (m_printSettings.PrintDocument.PrinterSettings.PrintRange)
            {
                case PrintRange.AllPages:
                    m_startPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.MinimumPage - 1;
                    m_endPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.MaximumPage;
                    break;
                case PrintRange.Selection:
                    // Selection prints only the page the user is viewing: page 3 gives start 2,
                    // end 3.
                    m_startPageNumber = this.m_currentPageNumber - 1;
                    m_endPageNumber = this.m_currentPageNumber;
                    break;
                case PrintRange.SomePages:
                    m_startPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.FromPage - 1;
                    m_endPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.ToPage;
                    break;
            }
            m_printHelper = new PrintHelper(m_printSettings, m_pageSetup);
            // Sheet count comes from the number of pages in range; onPrintPage compares against
            // it, including the extra properties sheet when that is requested.
            m_numberOfSheets = m_printHelper.GetNumberOfSheets(m_endPageNumber - m_startPageNumber);

            // Computing values for the non-color print
            ////////////////////////////////
            float[][] nonColorColorMatrixElements = { new float[]{0.299f, 0.299f, 0.299f,	0,	0},
                                                        new float[]{0.587f, 0.587f, 0.587f,	0,	0},
                                                        new float[]{0.114f, 0.114f, 0.114f,	0,	0},
                                                        new float[]{0,		0,		0,		1,	0},
                                                        new float[]{0,		0,		0,		0,	1}};
            // Standard luminance weights 0.299/0.587/0.114 give the same gray value on R, G and B;
            // alpha is passed through. onPrintPage turns this matrix on or off per thumbnail with
            // ClearNoOp/SetNoOp.
            ColorMatrix nonColorColorMatrix = new ColorMatrix(nonColorColorMatrixElements);
            m_imageAttr = new ImageAttributes();
            m_imageAttr.SetColorMatrix(nonColorColorMatrix);

            m_prnDoc.DocumentName = m_doc.Name;
        }

        /// <summary>
        /// Method which will assign the print to the print document and start to print.
        /// </summary>
        /// <remarks>
        /// This method is used to start directly a thread now.
        /// </remarks>
        /// <example>
        /// [C#]
        /// Override the PrintNow method :
        ///    <code>
        ///    private void PrintNow()
        ///    {
        ///        m_prnDoc.Print();
        ///    }
        ///    </code>
        /// </example>
        private void PrintNow()
        {
            // Blocks until every page has been sent; on the worker thread this holds only that
            // thread.
            m_prnDoc.Print();
        }

        /// <summary>
        /// Handles the BeginPrint event of the print document.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="pea">PrintEventArgs, information about the event fired.</param>
        protected void onBeginPrint(object sender, PrintEventArgs pea)
        {
        }

        /// <summary>
        /// By "catching override" this method, the landscape property value can be changed thanks to QueryPageSettingsEventArgs 
        /// depending on the the selected option "Print Property of the document".
        /// This method is called just before each PrintPage.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="qpsea">QueryPageSettingsEventArgs, information about the event fired.</param>
        /// <example>
        /// [C#]
        /// Override the onQueryPageSettings method :
        ///    <code>
        ///    protected void onQueryPageSettings(object sender, QueryPageSettingsEventArgs qpsea)
        ///    {
        ///        if (m_printSettings.PrintProperties &&
        ///            m_sheetNumber == m_numberOfSheets - 1)
        ///        {
        ///            qpsea.PageSettings.Landscape = false;
        ///        }
        ///    }
        ///    </code>
        /// </example>
        protected void onQueryPageSettings(object sender, QueryPageSettingsEventArgs qpsea)
        {
            // Only the last sheet is the properties sheet, and it is forced to portrait whatever
            // the orientation of the thumbnail sheets.
            if (m_printSettings.PrintProperties && m_sheetNumber == m_numberOfSheets - 1)
            {
                qpsea.PageSettings.Landscape = false;
            }
        }

        /// <summary>
        /// This method is called immediately after the OnBeginPrint method of the current
        /// <see cref="System.Drawing.Printing.PrintController"/>. 
        /// By "catching override" this method, the process of 
        /// putting the thumbnails in the graphics object will occur.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="ppea">PrintPageEventArgs, information about the event fired.</param>
        protected void onPrintPage(object sender, PrintPageEventArgs ppea)
        {
            //-------------------------------------------------------------------
            // Drawing the pages
            //-------------------------------------------------------------------
            /// Recovering values sent by the PrintPageEventArgs event
            ////////////////////////////
            Graphics grfx = ppea.Graphics;
            //-------------------------------------------------------------------
            /// Setting up values for the print
            ////////////////////////////
            // The size of the printable area in this PrinterDocument
            RectangleF printArea = m_printHelper.GetPrintArea(ppea);
            // The size of the available printable area in this PrinterDocument
            RectangleF availablePrintArea = m_printHelper.GetAvailablePrintArea(printArea);
            // Variable used to test if the property page should be printed
            int i = m_printSettings.PrintProperties ? 1 : 0;
            //-------------------------------------------------------------------            
            #region Drawing the thumbnails and putting them into the Graphics object
            ////////////////////////////
            if (m_sheetNumber < m_numberOfSheets - i) // To avoid the print of an empty sheets number when printing non-spare thumbnails
            {
                // thumbnails where the first value is the top left thumbnail,
                // second the top right one, third one the bottom left one and so on
                RectangleF[] thumbnails = m_printHelper.GetImageAreas(availablePrintArea, SPACE_BETWEEN_THUMBNAILS);
                // k indexes the thumbnail slots on this sheet; the loop also stops when the page
                // range runs out, so the last sheet may be partly filled.
                int k = 0;
                while (k < m_printHelper.GetNumberOfPagesPerSheet() && m_startPageNumber < m_endPageNumber)
                {   /// Setting up values for all the printed thumbnails
                    ///////////////////////////////////////////
                    Page page = m_doc.Pages[m_startPageNumber];
                    // A new DrawingManager per page, so bounds and rotation set below never carry
                    // over to the next page.
                    DrawingManager printDraw = new DrawingManager(page);
                    if (!m_printSettings.PrintBackground)
                    {
                        // Without background only comment strokes are drawn, and bounds shrink to
                        // those strokes so the thumbnail fills its slot with ink only.
                        printDraw.GraphicsPage.Settings = new GraphicsPageSettings((int) Area.AreaType.Drawing);
                        printDraw.DrawingContext.Bounds = DrawingContext.BoundsType.StrokesBounds;
                        printDraw.CalculateBounds();
                    }
                    else
                    {
                        printDraw.DrawingContext.Bounds = DrawingContext.BoundsType.PageBounds;
                    }
                    // Applies the page's stored orientation so the thumbnail is drawn the same way
                    // round as in the editor.
                    printDraw.DrawingContext.RotationAngle = page.EditableDocumentInformation.Orientation;
                    //-------------------------------------------------------------------                    
                    // Create the Image (Metafile)
                    /////////////////////////////////
                    ImageGenerator imageGen = new ImageGenerator(printDraw);
                    // A null metafile, for example when there is no stroke to bound, is retried
                    // with the full graphics-page bounds so a slot is never left without an image.
                    Metafile metaFile = imageGen.GetMetafile();
                    if (metaFile == null)
                    {
                        // This fallback changes the bounds type, which also affects the bounds
                        // check that follows.
                        printDraw.DrawingContext.Bounds = DrawingContext.BoundsType.PageBounds;
                        ImageGenerator saveImageGen = new ImageGenerator(printDraw);
                        metaFile = saveImageGen.GetMetafile();
                    }
                    // If the strokes do not lie within the physical page bounds,
                    // ask the user whether to crop to the page or to expand.
                    if (!printDraw.GraphicsPage.Page.Bounds.Contains(Rectangle.Ceiling(printDraw.GraphicsPage.BoundingRect)) &&
                        m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.NeverAsk &&
                        m_printSettings.PrintBackground)
                    {
                        // Create a dialog asking the user the ability to justify bounds of page with reference view
                        if (MessageBox.Show(PageResources.StringCropToPhysicalPageBoundsText,
                                            PageResources.StringCropToPhysicalPageBoundsTitle,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {   // Crop to referential
                            // The answer is stored in the shared settings, so the question is
                            // asked at most once per print; later pages reuse it.
                            m_printSettings.UsePhysicalPageBounds = PrintSettings.UsePhysicalPageBoundsEnum.No;
                        }
                        else    // Expand
                        {
                            m_printSettings.UsePhysicalPageBounds = PrintSettings.UsePhysicalPageBoundsEnum.Yes;
                        }
                    }
                    //-------------------------------------------------------------------                    
                    #region  Shrinking the image to fit the right thumbnails area
                    ////////////////////////////
                    // Shrinking the image to fit the right thumbnails area
                    // into the right position in RectangleF format (new bounds)
                    RectangleF dstThumbnail;
                    if (m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.Yes)
                    {
                        // Yes scales the whole physical page into the slot, so ink outside the
                        // page is cut off but every page keeps the same scale.
                        dstThumbnail = m_printHelper.GetScaledImageRect(printDraw.PhysicalPageRect, metaFile.HorizontalResolution, metaFile.VerticalResolution, thumbnails[k++]);
                    }
                    else
                    {
                        GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                        // Otherwise the metafile's own bounds are used, so ink outside the
                        // physical page is kept and the scale can differ from page to page.
                        dstThumbnail = m_printHelper.GetScaledImageRect(metaFile.GetBounds(ref graphicsUnit), metaFile.HorizontalResolution, metaFile.VerticalResolution, thumbnails[k++]);
                    }
                    // Adding the print setting Margins
                    dstThumbnail.Offset(m_printSettings.PrintDocument.DefaultPageSettings.Margins.Left, m_printSettings.PrintDocument.DefaultPageSettings.Margins.Top);
                    #endregion
                    //-------------------------------------------------------------------                    
                    #region Test if the printer is color capable
                    ////////////////////////////
                    // Test if the printer is color capable
                    // if not the image is displayed in black and white
                    if (m_pageSetup.PrintDocument.DefaultPageSettings.Color)
                    {
                        // Color output bypasses the gray matrix; ClearNoOp below turns it back on
                        // for grayscale, since the same ImageAttributes is reused for every
                        // thumbnail.
                        m_imageAttr.SetNoOp();
                    }
                    else
                    {
                        m_imageAttr.ClearNoOp();
                    }
                    #endregion
                    //-------------------------------------------------------------------                    
                    #region Draw the thumbnail image into the Graphics object
                    ////////////////////////////
                    Rectangle roundedDstThumbnail = Rectangle.Ceiling(dstThumbnail);
                    // The source rectangle must agree with the scaling above: the physical page
                    // rectangle when Yes, otherwise the full metafile from 0,0. Mixing them would
                    // crop or stretch the image.
                    try
                    {
                        grfx.DrawImage(metaFile, roundedDstThumbnail, m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.Yes ? printDraw.PhysicalPageRect.X : 0, m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.Yes ? printDraw.PhysicalPageRect.Y : 0, m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.Yes ? printDraw.PhysicalPageRect.Width : metaFile.Width, m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.Yes ? printDraw.PhysicalPageRect.Height : metaFile.Height, GraphicsUnit.Pixel, m_imageAttr);
                    }
                    catch (NotImplementedException)
                    {
                        // libgdiplus (Mono) draws a metafile only whole, without a source
                        // rectangle or image attributes.
                        grfx.DrawImage(metaFile, roundedDstThumbnail);
                    }
                    #endregion
                    //-------------------------------------------------------------------                    
                    #region Draw borders
                    ////////////////////////////
                    // Drawing frame for thumbnail
                    if (m_printSettings.PrintFrame)
                    {
                        // Drawn after the image and on the same rounded rectangle, so the frame
                        // sits on the thumbnail's edge.
                        grfx.DrawRectangle(Pens.Black, roundedDstThumbnail);
                    }
                    #endregion
                    //-------------------------------------------------------------------     
                    m_startPageNumber++;
                }
            }
            #endregion
            //-------------------------------------------------------------------
            #region Draw the property page included into the web panel
            ////////////////////////////
            if (m_printSettings.PrintProperties && m_sheetNumber == m_numberOfSheets - 1)
            {
                //-------------------------------------------------------------------                
                // The fonts used for the property page
                Font propertyFont = null;
                // All three start as null so the catch block can replace any that failed to
                // create.
                Font propertyItemFont = null;
                Font propertyItemDataFont = null;
                // If the serif font cannot be created, the system default family is used at the
                // same sizes so the properties sheet still prints.
                try
                {
                    propertyFont = new Font("Times New Roman", 20, FontStyle.Underline);
                    propertyItemFont = new Font("Times New Roman", 12, FontStyle.Bold);
                    propertyItemDataFont = new Font("Times New Roman", 12, FontStyle.Regular);
                }
                catch
                {
                    propertyFont = new Font(Control.DefaultFont.FontFamily, 20, FontStyle.Underline);
                    propertyItemFont = new Font(Control.DefaultFont.FontFamily, 12, FontStyle.Bold);
                    propertyItemDataFont = new Font(Control.DefaultFont.FontFamily, 12, FontStyle.Regular);
                }
                //-------------------------------------------------------------------                
                String sDoubleDots = ":";

                // State Text Rendering Hint
                grfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                // Drawing Title
                String sPropertyTitle = PageResources.StringPropertiesPageTitle;
                // The measured size is thrown away; the title is placed at a fixed 50,50.
                grfx.MeasureString(sPropertyTitle, propertyFont);
                grfx.DrawString(sPropertyTitle, propertyFont, Brushes.Black, 50, 50);
                //-------------------------------------------------------------------                
                // Drawing Fields
                String sItemData = m_doc.EditableDocumentInformation.Author;
                String sItem = PageResources.StringPropertyAuthor;
                sItem += sDoubleDots;
                // Each call returns where the next row starts, so rows stack under each other in
                // this order.
                PointF startPoint = PrintProperty(
                    grfx, //-> kind of support (window, printer, image...) 
                    new PointF(50, 120), //-> location 
                    sItemData,
                    sItem,
                    propertyItemDataFont, //-> font
                    propertyItemFont, //-> font
                    availablePrintArea); //-> area

                sItemData = m_doc.EditableDocumentInformation.Company;
                sItem = PageResources.StringPropertyCompany;
                sItem += sDoubleDots;
                startPoint = PrintProperty(grfx, startPoint, sItemData, sItem, propertyItemDataFont, propertyItemFont, availablePrintArea);

                sItemData = m_doc.EditableDocumentInformation.Subject;
                sItem = PageResources.StringPropertySubject;
                sItem += sDoubleDots;
                startPoint = PrintProperty(grfx, startPoint, sItemData, sItem, propertyItemDataFont, propertyItemFont, availablePrintArea);

                sItemData = m_doc.EditableDocumentInformation.To;
                sItem = PageResources.StringPropertyTo;
                sItem += sDoubleDots;
                startPoint = PrintProperty(grfx, startPoint, sItemData, sItem, propertyItemDataFont, propertyItemFont, availablePrintArea);

                // Empty label and value act as a blank spacer row one line tall.
                sItemData = "";
                sItem = "";
                startPoint = PrintProperty(grfx, startPoint, sItemData, sItem, propertyItemDataFont, propertyItemFont, availablePrintArea);

                sItemData = m_doc.EditableDocumentInformation.Keywords.ToString();
                sItem = PageResources.StringPropertyKeywords;
                sItem += sDoubleDots;
                startPoint = PrintProperty(grfx, startPoint, sItemData, sItem, propertyItemDataFont, propertyItemFont, availablePrintArea);

                sItemData = "";
                sItem = "";
                startPoint = PrintProperty(grfx, startPoint, sItemData, sItem, propertyItemDataFont, propertyItemFont, availablePrintArea);

                sItemData = m_doc.EditableDocumentInformation.Comment;
                sItem = PageResources.StringPropertyComment;
                sItem += sDoubleDots;
                startPoint = PrintProperty(grfx, startPoint, sItemData, sItem, propertyItemDataFont, propertyItemFont, availablePrintArea);

                sItemData = "";
                sItem = "";
                startPoint = PrintProperty(grfx, startPoint, sItemData, sItem, propertyItemDataFont, propertyItemFont, availablePrintArea);

                sItemData = m_doc.Pages.Length.ToString();
                sItem = PageResources.StringPropertyNumberOfPages;
                sItem += sDoubleDots;
                startPoint = PrintProperty(grfx, startPoint, sItemData, sItem, propertyItemDataFont, propertyItemFont, availablePrintArea);
            }
            //---------------------------------
            #endregion
            //---------------------------------
            /// Setting up values for the print
            /////////////////////////////////
            // Enough pages to stop?
            m_sheetNumber++;
            // Counts sheets, not pages: three page sheets plus a properties sheet make four
            // PrintPage calls.
            ppea.HasMorePages = m_sheetNumber < m_numberOfSheets;
        }

        /// <summary>
        /// Draws the title of a property and its content into the Graphics.
        /// </summary>
        /// <param name="location">Allows to know the location point to start printing into the Graphics.</param>
        /// <param name="itemData">Allows to know the content of the property.</param>
        /// <param name="item">Allows to know the title of the property.</param>
        /// <param name="itemDataFont">Allows to know the font of the properties.</param>
        /// <param name="itemFont">Allows to know the font of the titles.</param>
        /// <param name="availablePrintArea">Allows to have the rectangle which represents the available print area.</param>
        /// <returns>The new startPoint needed.</returns>
        private PointF PrintProperty(Graphics grfx, PointF location, String itemData, String item, Font itemDataFont, Font itemFont, RectangleF availablePrintArea)
        {
            // Create a new location to compute and return a new startPoint
            PointF titlePoint = new PointF(location.X, location.Y);

            // Drawing Title
            grfx.DrawString(item, itemFont, Brushes.Black, location);

            // Create a Rectangle for the content
            RectangleF showedPlace = new RectangleF(availablePrintArea.Location, availablePrintArea.Size);
            // Values start a fixed 160 units right of the label; the width is cut by 190 so the
            // wrapped text stays inside the area.
            showedPlace.X = location.X + 160;
            showedPlace.Width -= 190;
            showedPlace.Y = location.Y;
            // Height shrinks by the row's Y so the text cannot run below the area; very long text
            // is trimmed at a word.
            showedPlace.Height -= location.Y;
            // Trimming at a word cuts overflowing text on a word boundary instead of mid-word.
            StringFormat wowStringFormat = new StringFormat();
            wowStringFormat.Trimming = StringTrimming.Word;
            SizeF measureString = grfx.MeasureString(itemData, itemDataFont, showedPlace.Size, wowStringFormat);
            // Drawing the content
            grfx.DrawString(itemData, itemDataFont, Brushes.Black, showedPlace, wowStringFormat);

            // Return the new startPoint and measure maximum value between content and title
            float heightItemFont = itemDataFont.GetHeight(grfx) > itemFont.GetHeight(grfx) ? itemDataFont.GetHeight(grfx) : itemFont.GetHeight(grfx);
            // The row advances by whichever is taller, the wrapped value or one line, plus a 20%
            // gap: a 2-line value at line height 19 moves 38 + 3.8 = 41.8.
            float maxValMeasureStringAndHeightItemFont = Math.Max(measureString.Height, heightItemFont);
            // The step is added to the row's starting Y, not the value rectangle's, so the next
            // row starts right under the tallest part of this one.
            titlePoint.Y += maxValMeasureStringAndHeightItemFont + 0.2f * heightItemFont;
            return titlePoint;
        }

        /// <summary>
        /// Handles the EndPrint event of the print document.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="pea">PrintEventArgs, information about the event fired.</param>
        protected void onEndPrint(object sender, PrintEventArgs pea)
        {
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
