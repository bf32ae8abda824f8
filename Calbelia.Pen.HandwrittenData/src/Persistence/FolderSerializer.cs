/*
 * Reads and writes a folder tree on disk. Load builds a Folder from every .pen file and,
 * recursively, every subdirectory. LoadFolders builds only the directory tree. Save writes a
 * folder's own documents. A path that does not exist loads as an empty Folder named after that
 * path rather than failing.
 */
namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System.IO;
    using Calbelia.Pen.HandwrittenData.Business;

    public class FolderSerializer
    {
        /// <summary>
        /// Documents are loaded with the full model (ModelType.All). Each document's and
        /// subfolder's Name is set to its full path, which Save later uses as the target file.
        /// </summary>
        public Folder Load(string path)
        {
            Folder folder = new Folder(path);
            if (Directory.Exists(path))
            {
                foreach (string fileName in Directory.GetFiles(path, "*.pen"))
                {
                    DocumentSerializer serializer = DocumentSerializerFactory.Create();
                    Document doc = serializer.Load(fileName, Document.ModelType.All);
                    doc.Name = fileName;
                    folder.AddDocument(doc);
                }
                foreach (string directory in Directory.GetDirectories(path))
                {
                    FolderSerializer folderSerializer = new FolderSerializer();
                    Folder subfolder = folderSerializer.Load(directory);
                    subfolder.Name = directory;
                    folder.AddFolder(subfolder);
                }
            }
            return folder;
        }

        public Folder LoadFolders(string path)
        {
            Folder folder = new Folder(path);
            if (Directory.Exists(path))
            {
                foreach (string directory in Directory.GetDirectories(path))
                {
                    FolderSerializer serializer = new FolderSerializer();
                    Folder subfolder = serializer.LoadFolders(directory);
                    subfolder.Name = directory;
                    folder.AddFolder(subfolder);
                }
            }
            return folder;
        }

        /// <summary>
        /// The Hidden and ReadOnly attributes are applied only when this call creates the
        /// directory; an existing directory keeps its current attributes.
        /// </summary>
        public void Save(Folder folder, string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                if (folder.Hidden)
                {
                    File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.Hidden);
                }
                if (folder.ReadOnly)
                {
                    File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.ReadOnly);
                }
            }
            // Each document is written to its own Name, not under path. Subfolders are not visited
            // here.
            foreach (Document document in folder.Documents)
            {
                DocumentSerializer serializer = DocumentSerializerFactory.Create();
                serializer.Save(document.Name, document);
            }
        }
    }
}
