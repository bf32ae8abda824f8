using Calbelia.Pen.DocumentPreview.Presentation;
using Calbelia.Pen.Organizer.Applicative;
using Calbelia.Pen.HandwrittenData.Business;
using System.IO;

namespace Calbelia.Pen.Organizer.Presentation
{
    /// <summary>
    /// This command allows to perform a saveAs
    /// </summary>
    public class CommandSaveAs : Calbelia.Pen.DocumentPreview.Presentation.CommandSaveAs
    {
      #region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="commandName">the name of the command</param>
		/// <param name="controller">the controller reference</param>

        public CommandSaveAs(string commandName, Controller controller)
            : base(commandName, controller.View.DocumentPreview)
		{
			// fill members
			m_controller = controller;
		}
		#endregion

      #region CommandSaveAs implementation
      /// <summary>
      /// Execution method.
      /// </summary>
      /// <param name="sender">Source of the event used to generate the command</param>
      /// <param name="e">Event args</param>
      public override void Execute(System.Object sender, System.EventArgs e)
      {
          // The base SaveAs runs first, so the preview document already carries its new name when
          // it is read on the next line.
          base.Execute(sender, e);

          // A clone is selected, not the preview's own instance.
          Document doc = m_controller.View.DocumentPreview.Document.Clone();

          // The folder comes from the saved path's directory, for example "C:\Docs\a" gives
          // "C:\Docs"; the folder is selected before the document is.
          m_controller.SelectFolder(System.IO.Path.GetDirectoryName(doc.Name));
          m_controller.SelectDocumentForDisplay(doc);
      }
		#endregion

		#region members
        protected Controller m_controller = null;
		#endregion
	}
}
