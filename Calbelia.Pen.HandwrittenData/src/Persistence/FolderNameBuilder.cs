/*
 * Finds a free folder path by appending a numeric suffix, starting at 2, while a directory with
 * the candidate name exists.
 */
namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System.IO;
    using Calbelia.Pen.HandwrittenData.Utilities;

    public class FolderNameBuilder
    {
        private const int FirstNewIndex = 2;

        public static string BuildNewFolderFullName(string fullName)
        {
            string path = fullName;
            int suffix = FirstNewIndex;
            if (Directory.Exists(fullName))
            {
                do
                {
                    // The whole last path segment is formatted with the suffix, since folders have
                    // no extension to keep apart.
                    path = Path.Combine(Path.GetDirectoryName(fullName), string.Format(Resources.Manager.GetString("NewFileNameFormat"), Path.GetFileName(fullName), suffix));
                    suffix++;
                }
                while (Directory.Exists(path));
            }
            return path;
        }
    }
}
