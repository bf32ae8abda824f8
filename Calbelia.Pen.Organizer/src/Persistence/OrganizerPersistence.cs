/*
 * Wraps System.IO file and folder operations for the organizer. Each method first checks its
 * arguments with Check.Require. The methods that delete, move or copy call
 * FileServices.EnableDeletion on the source path before the System.IO call. Any exception raised
 * inside their try blocks is rethrown as an IOException whose message carries the paths and the
 * inner message. Move and copy reuse DeleteDocument to clear an existing destination when
 * overwrite is true. IsWritable and SetReadOnly pass straight through to FileServices with no
 * checks.
 */
using System;

using System.IO;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;
using Calbelia.FileSystem;
using Calbelia.IO;
using Calbelia.Pen.Organizer.Applicative;


namespace Calbelia.Pen.Organizer.Persistence
{
    public class OrganizerPersistence : IOrganizerPersistence
    {
        private static LogTrace TRACE = new LogTrace(System.Diagnostics.TraceLevel.Warning);

        #region IOrganizerPersistence

        public bool IsWritable(string path)
        {
            return FileServices.IsWritable(path);
        }

        public void DeleteDocument(string documentPath)
        {
            // These preconditions sit before the try, so a null or missing path is not rewrapped
            // as the IOException below.
            Check.Require.IsTrue(documentPath != null, "documentPath", typeof(ArgumentNullException));
            Check.Require.IsTrue(File.Exists(documentPath), String.Format("File '{0}' does not exist", documentPath), typeof(ArgumentException));
            // delete file
            try
            {
                // Enable freeze-on removable media only if necessary
                FileServices.EnableDeletion(documentPath);
                File.Delete(documentPath);
            }
            catch (Exception exc)
            {
                // Only the inner message is copied into the new exception; the original
                // exception's type and stack trace are not attached.
                throw new IOException(String.Format("Could not delete file '{0}', reason: '{1}'", documentPath, exc.Message));
            }
        }

        public void MoveDocument(string sourceDocumentPath, string destinationDocumentPath, bool overwrite)
        {
            Check.Require.IsTrue(sourceDocumentPath != null, "sourceDocumentPath", typeof(ArgumentNullException));
            Check.Require.IsTrue(destinationDocumentPath != null, "destinationDocumentPath", typeof(ArgumentNullException));
            Check.Require.IsTrue(File.Exists(sourceDocumentPath), String.Format("File '{0}' does not exist", sourceDocumentPath), typeof(ArgumentException));

            // move
            try
            {
                // If file already exists and must be overwritten, do it!
                if (overwrite && File.Exists(destinationDocumentPath))
                {
                    // If this inner delete fails, its IOException is caught below and wrapped
                    // again, so the move error's reason holds the delete error's message.
                    DeleteDocument(destinationDocumentPath);
                }

                // Enable freeze-on removable media only if necessary
                FileServices.EnableDeletion(sourceDocumentPath);

                // Now move
                File.Move(sourceDocumentPath, destinationDocumentPath);
            }
            catch (Exception exc)
            {
                // Reached also when overwrite is false and the destination exists, because
                // File.Move is called without an overwrite flag and then fails.
                throw new IOException(String.Format("Could not move file '{0}'\n to '{1}',\n reason: '{2}'",
                    sourceDocumentPath, destinationDocumentPath, exc.Message));
            }
        }

        public void CopyDocument(string sourceDocumentPath, string destinationDocumentPath, bool overwrite)
        {
            Check.Require.IsTrue(sourceDocumentPath != null, "sourceDocumentPath", typeof(ArgumentNullException));
            Check.Require.IsTrue(destinationDocumentPath != null, "destinationDocumentPath", typeof(ArgumentNullException));
            Check.Require.IsTrue(File.Exists(sourceDocumentPath), String.Format("File '{0}' does not exist", sourceDocumentPath), typeof(ArgumentException));

            // Copy
            try
            {
                // If file already exists and must be overwritten, do it!
                if (overwrite && File.Exists(destinationDocumentPath))
                {
                    // The destination is deleted here before copying. As a result, passing
                    // overwrite to File.Copy below only matters if the file has reappeared in
                    // between.
                    DeleteDocument(destinationDocumentPath);
                }

                // Enable freeze-on removable media only if necessary
                FileServices.EnableDeletion(sourceDocumentPath);

                // Now copy
                File.Copy(sourceDocumentPath, destinationDocumentPath, overwrite);
            }
            catch (Exception exc)
            {
                // When overwrite is false and the destination exists, File.Copy throws and that
                // error is reported through this message.
                throw new IOException(String.Format("Could not copy file '{0}'\n to '{1}',\n reason: '{2}'",
                    sourceDocumentPath, destinationDocumentPath, exc.Message));
            }
        }

        /// <summary>
        /// Delete a folder
        /// </summary>
        /// <param name="folderPath">Folder Path</param>
        /// <param name="recursive">If true, then all the subfolder are deleted recursively; if false, no</param>
        public void DeleteFolder(string folderPath, bool recursive)
        {
            Check.Require.IsTrue(folderPath != null, "folderPath", typeof(ArgumentNullException));
            // Checked before the try, so a missing folder surfaces as the precondition's error
            // rather than an IOException.
            Check.Require.IsTrue(Directory.Exists(folderPath), String.Format("Folder '{0}' does not exist", folderPath), typeof(ArgumentException));

            try
            {
                // Enable freeze-on removable media only if necessary
                FileServices.EnableDeletion(folderPath);
                // With recursive false, a folder that still has contents makes Directory.Delete
                // throw, and that error is wrapped in the catch below.
                Directory.Delete(folderPath, recursive);
            }
            catch (Exception exc)
            {
                throw new IOException(String.Format("Could not delete folder '{0}', reason: '{1}'", folderPath, exc.Message));
            }
        }

        public void SetReadOnly(string path)
        {
            // No precondition is checked here, so a null or missing path is handled however
            // FileServices handles it.
            FileServices.AddFileAttribute(path, FileAttributes.ReadOnly);
        }

        #endregion
    }
}
