namespace Calbelia.Pen.Organizer.Applicative
{
    /// <summary>
    /// Interface for broadcasting an event to IEngine interface that encapsulates register, update and unregister calls
    /// </summary>
    public interface IBroadcast
    {
        /// <summary>
        /// A document was removed from the documents directory and needs to be closed
        /// </summary>
        /// <param name="filePath">file path of removed document</param>
        void DocumentWasDeleted(string filePath);

        /// <summary>
        /// A document was changed in the document directory and needs to be refreshed
        /// </summary>
        /// <param name="filePath">file path of changed document</param>
        void DocumentWasChanged(string filePath);
    } // interface IBroadcast
} // namespace Calbelia.Pen.Organizer.Applicative
