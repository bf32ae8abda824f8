/*
 * Declares the file and folder operations the controller uses through its Persistence property,
 * which start-up sets to an OrganizerPersistence in both command-line and interactive runs.
 */
namespace Calbelia.Pen.Organizer.Applicative
{
    public interface IOrganizerPersistence
    {
        bool IsWritable(string path);

        void DeleteDocument(string documentPath);

        void MoveDocument(string sourceDocumentPath, string destinationDocumentPath, bool overwrite);

        void CopyDocument(string sourceDocumentPath, string destinationDocumentPath, bool overwrite);

        void DeleteFolder(string folderPath, bool recursive);

        /// <summary>
        /// Sets the supplied path readonly
        /// </summary>
        void SetReadOnly(string path);

    } // interface IOrganizerPersistence
} // namespace Calbelia.Pen.Organizer.Applicative
