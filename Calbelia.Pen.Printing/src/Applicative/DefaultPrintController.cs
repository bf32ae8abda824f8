namespace Calbelia.Pen.Printing.Applicative
{
    /// <summary>
    /// A suitable print controller which can print a document.
    /// </summary>
    /// <remarks>
    /// This class inherits from <see cref="System.Drawing.Printing.StandardPrintController"/>.
    /// </remarks>
    /// <example>
    /// [C#]
    /// Create a suitable print controller for your print document:
    ///    <code>
    ///    m_printController = new DefaultPrintController();
    ///    </code>
    /// Associate this print controller to the print document item used:
    ///    <code>
    ///    m_prnDoc.PrintController = m_printController;
    ///    </code>
    /// </example>
    public class DefaultPrintController : System.Drawing.Printing.StandardPrintController
    {
        /// <summary>
        /// Initializes the controller.
        /// </summary>
        public DefaultPrintController() : base()
        {
        }

        /// <summary>
        /// Begins the printing process by calling the StartPrint method of the print controller.
        /// </summary>
        /// <param name="prnDoc">The <see cref="System.Drawing.Printing.PrintDocument"/> that represents the current print document.</param>
        /// <param name="pea">A <see cref="System.Drawing.Printing.PrintEventArgs"/> that represents the current print document.</param>
        /// <remarks>
        /// This inherits the OnStartPrint method in the standard print controller.
        /// </remarks>
        public override void OnStartPrint(System.Drawing.Printing.PrintDocument prnDoc, System.Drawing.Printing.PrintEventArgs pea)
        {
            // Every override only forwards to StandardPrintController, so behaviour matches the
            // base; the class exists as a place to hook page-level work without touching PrintJob.
            base.OnStartPrint(prnDoc, pea);
        }

        /// <summary>
        /// Begins the printing process by calling the StartPage method of the print controller.
        /// </summary>
        /// <param name="prnDoc">The <see cref="System.Drawing.Printing.PrintDocument"/> that represents the current print document.</param>
        /// <param name="ppea">A <see cref="System.Drawing.Printing.PrintPageEventArgs"/> that contains information about the <see cref="System.Drawing.Printing.PrintPageEventArgs"/> event.</param>
        /// <returns>A <see cref="System.Drawing.Graphics"/> object that represents the <see cref="System.Drawing.Graphics"/> object that is drawing this page.</returns>
        /// <remarks>
        /// This inherits the OnStartPage method in the standard print controller.
        /// </remarks>
        public override System.Drawing.Graphics OnStartPage(System.Drawing.Printing.PrintDocument prnDoc, System.Drawing.Printing.PrintPageEventArgs ppea)
        {
            // The Graphics returned here is the one PrintJob.onPrintPage draws into; returning
            // anything else would redirect all thumbnail drawing.
            return base.OnStartPage(prnDoc, ppea);
        }

        /// <summary>
        /// Ends a given page of the printing process by calling the EndPage method of the print controller.
        /// </summary>
        /// <param name="prnDoc">The <see cref="System.Drawing.Printing.PrintDocument"/> that represents the current print document.</param>
        /// <param name="ppea">A <see cref="System.Drawing.Printing.PrintPageEventArgs"/> that contains information about the <see cref="System.Drawing.Printing.PrintPageEventArgs"/> event.</param>
        /// <remarks>
        /// This inherits the OnEndPage method in the standard print controller.
        /// </remarks>
        public override void OnEndPage(System.Drawing.Printing.PrintDocument prnDoc, System.Drawing.Printing.PrintPageEventArgs ppea)
        {
            // Forwarding keeps the base controller sending each finished page to the printer;
            // dropping this call would leave pages unsent.
            base.OnEndPage(prnDoc, ppea);
        }

        /// <summary>
        /// Ends the printing process by calling the EndPrint method of the print controller.
        /// </summary>
        /// <param name="prnDoc">The <see cref="System.Drawing.Printing.PrintDocument"/> that represents the current print document.</param>
        /// <param name="pea">The <see cref="System.Drawing.Printing.PrintEventArgs"/> that contains information about the <see cref="System.Drawing.Printing.PrintDocument.EndPrint"/> event.</param>
        /// <remarks>
        /// This inherits the OnEndPrint method in the standard print controller.
        /// </remarks>
        public override void OnEndPrint(System.Drawing.Printing.PrintDocument prnDoc, System.Drawing.Printing.PrintEventArgs pea)
        {
            // Must stay last in the chain so the base controller closes the print job after the
            // final page.
            base.OnEndPrint(prnDoc, pea);
        }
    }
}
