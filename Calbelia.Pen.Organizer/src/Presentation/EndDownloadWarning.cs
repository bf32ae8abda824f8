using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
    /// <summary>
    /// Notice shown over the Organizer window at the end of a download, while
    /// Configuration.Organizer.ShowRecentDownloadWarningMessage is set.
    /// </summary>
    public class EndDownloadWarning
    {
        /// <summary>
        /// Tells that the Inbox holds the last download; Cancel stops the notice for the next downloads.
        /// </summary>
        /// <param name="view">the Organizer window</param>
        public static void Display(IOrganizerView view)
        {
            if (!Pen.Configuration.Organizer.ShowRecentDownloadWarningMessage)
            {
                return;
            }

            Calbelia.UI.DialogBoxResult result = view.ShowSimpleQuestionMessage(Resources.Manager.GetString("EndDownloadWarningMessage"),
                                                                               Resources.Manager.GetString("EndDownloadWarningWindowTitle"));
            if (result == Calbelia.UI.DialogBoxResult.Cancel)
            {
                Pen.Configuration.Organizer.ShowRecentDownloadWarningMessage = false;
            }
        }
    } // class EndDownloadWarning
} // namespace Calbelia.Pen.Organizer.Presentation
