/*
 * Builds unique .pen file paths for two cases: documents downloaded from the pen, and single pages
 * split out of an existing document. It also returns example names and display patterns for each
 * naming mode. Each mode picks a format string from the resource manager, fills it with some of
 * page number, date, subject or document name, and passes the result to
 * PathServices.MakeValidFileName with '-'. The builders then append ".pen" and call
 * BuildNewFileFullName. That call adds a numeric suffix until the path names no existing file. A
 * mode outside the handled cases yields an empty path, and BuildNewFileFullName returns it
 * unchanged because File.Exists("") is false.
 */
namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System;
    using System.IO;
    using Calbelia.IO;
    using Calbelia.Pen.HandwrittenData.Business;
    using Calbelia.Pen.HandwrittenData.Utilities;
    using Calbelia.Pen.Synchronizer;

    public class FileNameBuilder
    {
        /// <summary>
        /// Sample page number used only by BuildDownloadFileNameExample.
        /// </summary>
        private const int DownloadPageNbExample = 0x2c;
        private const int FirstUngroupIndex = 1;
        /// <summary>
        /// Number of blank pages added to the sample document in BuildUngroupedFileNameExample.
        /// </summary>
        private const int UngroupPageCountExample = 3;
        private const int UngroupPageNbExample = 2;
        /// <summary>
        /// First suffix tried when a name is already taken, so the first copy is numbered 2, then
        /// 3, and so on.
        /// </summary>
        private const int FirstNewIndex = 2;
        private const char ReplacingChar = '-';

        /// <summary>
        /// The argument order passed to string.Format must match the resource format for each mode.
        /// For example, PageAndDate passes page as {0} and date as {1}, while SubjectAndPage passes
        /// subject as {0} and page as {1}. Only the file name part is sanitised; the directory is
        /// prefixed afterwards and is not passed through MakeValidFileName.
        /// </summary>
        public static string BuildDownloadFileName(string dirPath, int pageNb, DateTime date, string subject, FileNamingMode mode)
        {
            string path = string.Empty;
            // An empty dirPath leaves no directory prefix, so the existence check in
            // BuildNewFileFullName runs against the current working directory.
            string directory = (dirPath != string.Empty) ? PathServices.ForceDirectory(dirPath) : string.Empty;
            PathServices.ForceDirectory("");
            switch (mode)
            {
                case FileNamingMode.PageAndDate:
                    path = directory + PathServices.MakeValidFileName(string.Format(Resources.Manager.GetString("DownloadFileNameFormatPageAndDate"), pageNb, date), '-') + ".pen";
                    break;

                case FileNamingMode.Subject:
                    path = directory + PathServices.MakeValidFileName(string.Format(Resources.Manager.GetString("DownloadFileNameFormatSubject"), subject), '-') + ".pen";
                    break;

                case FileNamingMode.SubjectAndDate:
                    path = directory + PathServices.MakeValidFileName(string.Format(Resources.Manager.GetString("DownloadFileNameFormatSubjectAndDate"), subject, date), '-') + ".pen";
                    break;

                case FileNamingMode.SubjectAndPage:
                    path = directory + PathServices.MakeValidFileName(string.Format(Resources.Manager.GetString("DownloadFileNameFormatSubjectAndPage"), subject, pageNb), '-') + ".pen";
                    break;

                case FileNamingMode.UntitledAndDate:
                    path = directory + PathServices.MakeValidFileName(string.Format(Resources.Manager.GetString("DownloadFileNameFormatUntitledAndDate"), date), '-') + ".pen";
                    break;

                default:
                    break;
            }
            // The uniqueness check runs once on the finished path, so the returned name never
            // collides with a file that exists at this moment.
            return BuildNewFileFullName(path);
        }

        /// <summary>
        /// Uses the current time and no directory, so the preview may already carry a suffix if a
        /// matching file exists in the working directory.
        /// </summary>
        public static string BuildDownloadFileNameExample(FileNamingMode mode)
        {
            return BuildDownloadFileName("", DownloadPageNbExample, DateTime.Now, Resources.Manager.GetString("DownloadSubjectExample"), mode);
        }

        /// <summary>
        /// Returns the display pattern for the mode rather than a filled-in name; an unhandled mode
        /// gives an empty string.
        /// </summary>
        public static string GetDownloadFileNamePattern(FileNamingMode mode)
        {
            string pattern = string.Empty;
            switch (mode)
            {
                case FileNamingMode.PageAndDate:
                    pattern = Resources.Manager.GetString("DownloadFileNamePatternPageAndDate");
                    break;

                case FileNamingMode.Subject:
                    pattern = Resources.Manager.GetString("DownloadFileNamePatternSubject");
                    break;

                case FileNamingMode.SubjectAndDate:
                    pattern = Resources.Manager.GetString("DownloadFileNamePatternSubjectAndDate");
                    break;

                case FileNamingMode.SubjectAndPage:
                    pattern = Resources.Manager.GetString("DownloadFileNamePatternSubjectAndPage");
                    break;

                case FileNamingMode.UntitledAndDate:
                    pattern = Resources.Manager.GetString("DownloadFileNamePatternUntitledAndDate");
                    break;

                default:
                    break;
            }
            return pattern;
        }

        /// <summary>
        /// A single timestamp is taken before the loop, so every page of one batch gets the same
        /// date. The array is indexed like doc.Pages.
        /// </summary>
        public static string[] BuildUngroupedFilesNames(Document doc, Calbelia.Pen.Organizer.FileNamingMode mode)
        {
            string[] fileNames = new string[doc.Pages.Length];
            DateTime now = DateTime.Now;
            for (int i = 0; i < doc.Pages.Length; i++)
            {
                fileNames[i] = BuildUngroupedFileName(doc, i, mode, now);
                // Each name is checked only against files already on disk, not against the other
                // names in this array; in every handled mode the names differ by page number.
                fileNames[i] = BuildNewFileFullName(fileNames[i]);
            }
            return fileNames;
        }

        /// <summary>
        /// This overload returns the raw name without the BuildNewFileFullName step, so the path it
        /// gives may point at an existing file.
        /// </summary>
        public static string BuildUngroupedFileName(Document doc, int pageIndex, Calbelia.Pen.Organizer.FileNamingMode mode)
        {
            return BuildUngroupedFileName(doc, pageIndex, mode, DateTime.Now);
        }

        /// <summary>
        /// The page number written into the name is 1-based. For example, with doc.Name
        /// "C:\Notes\Trip.pen", pageIndex 0 and DocNameAndPage, the format receives "Trip" and 1.
        /// The directory comes from doc.Name, so split pages land beside the source document.
        /// </summary>
        private static string BuildUngroupedFileName(Document doc, int pageIndex, Calbelia.Pen.Organizer.FileNamingMode mode, DateTime ungroupDate)
        {
            string path = string.Empty;
            string directory = ExtractDirectoryPath(doc.Name);
            switch (mode)
            {
                case Calbelia.Pen.Organizer.FileNamingMode.DocNameAndUngroupDateAndPage:
                    path = directory + PathServices.MakeValidFileName(string.Format(Resources.Manager.GetString("UngroupFileNameFormatDocNameAndDateAndPage"), Path.GetFileNameWithoutExtension(doc.Name), ungroupDate, 1 + pageIndex), '-') + ".pen";
                    break;

                case Calbelia.Pen.Organizer.FileNamingMode.DocNameAndPage:
                    path = directory + PathServices.MakeValidFileName(string.Format(Resources.Manager.GetString("UngroupFileNameFormatDocNameAndPage"), Path.GetFileNameWithoutExtension(doc.Name), 1 + pageIndex), '-') + ".pen";
                    break;

                case Calbelia.Pen.Organizer.FileNamingMode.DocNameAndPageAndUngroupDate:
                    path = directory + PathServices.MakeValidFileName(string.Format(Resources.Manager.GetString("UngroupFileNameFormatDocNameAndPageAndDate"), Path.GetFileNameWithoutExtension(doc.Name), 1 + pageIndex, ungroupDate), '-') + ".pen";
                    break;

                case Calbelia.Pen.Organizer.FileNamingMode.PageAndDocName:
                    path = directory + PathServices.MakeValidFileName(string.Format(Resources.Manager.GetString("UngroupFileNameFormatPageAndDocName"), 1 + pageIndex, Path.GetFileNameWithoutExtension(doc.Name)), '-') + ".pen";
                    break;

                case Calbelia.Pen.Organizer.FileNamingMode.PageAndDocNameAndUngroupDate:
                    path = directory + PathServices.MakeValidFileName(string.Format(Resources.Manager.GetString("UngroupFileNameFormatPageAndDocNameAndDate"), 1 + pageIndex, Path.GetFileNameWithoutExtension(doc.Name), ungroupDate), '-') + ".pen";
                    break;

                default:
                    break;
            }
            return path;
        }

        public static string BuildUngroupedFileNameExample(Calbelia.Pen.Organizer.FileNamingMode mode)
        {
            // The sample has three pages and index 1 is requested, so the preview shows page
            // number 2.
            Document doc = new Document(Resources.Manager.GetString("UngroupFileNameExample") + ".pen");
            for (int i = 0; i < UngroupPageCountExample; i++)
            {
                doc.AddPage(new Page());
            }
            return BuildUngroupedFileName(doc, 1, mode);
        }

        public static string GetUngroupFileNamePattern(Calbelia.Pen.Organizer.FileNamingMode mode)
        {
            string pattern = string.Empty;
            switch (mode)
            {
                case Calbelia.Pen.Organizer.FileNamingMode.DocNameAndUngroupDateAndPage:
                    pattern = Resources.Manager.GetString("UngroupFileNamePatternDocNameAndDateAndPage");
                    break;

                case Calbelia.Pen.Organizer.FileNamingMode.DocNameAndPage:
                    pattern = Resources.Manager.GetString("UngroupFileNamePatternDocNameAndPage");
                    break;

                case Calbelia.Pen.Organizer.FileNamingMode.DocNameAndPageAndUngroupDate:
                    pattern = Resources.Manager.GetString("UngroupFileNamePatternDocNameAndPageAndDate");
                    break;

                case Calbelia.Pen.Organizer.FileNamingMode.PageAndDocName:
                    pattern = Resources.Manager.GetString("UngroupFileNamePatternPageAndDocName");
                    break;

                case Calbelia.Pen.Organizer.FileNamingMode.PageAndDocNameAndUngroupDate:
                    pattern = Resources.Manager.GetString("UngroupFileNamePatternPageAndDocNameAndDate");
                    break;

                default:
                    break;
            }
            return pattern;
        }

        /// <summary>
        /// If fullName exists, the suffix goes between the base name and the extension, starting at
        /// 2. For "D:\a\Note.pen", it tries the NewFileNameFormat result for ("Note", 2) plus
        /// ".pen", then 3, and so on, until a free name is found. If fullName does not exist, it is
        /// returned unchanged.
        /// </summary>
        public static string BuildNewFileFullName(string fullName)
        {
            string path = fullName;
            int suffix = FirstNewIndex;
            if (File.Exists(fullName))
            {
                do
                {
                    // For a bare name such as "Note.pen", GetDirectoryName returns "" and
                    // Path.Combine yields just the new file name.
                    path = Path.Combine(Path.GetDirectoryName(fullName), string.Format(Resources.Manager.GetString("NewFileNameFormat"), Path.GetFileNameWithoutExtension(fullName), suffix) + Path.GetExtension(fullName));
                    suffix++;
                }
                while (File.Exists(path));
            }
            return path;
        }

        /// <summary>
        /// Returns a directory prefix for a document name: a rooted path, or a relative path with a
        /// directory part, goes through PathServices.ForceDirectory. A bare file name gives an
        /// empty prefix.
        /// </summary>
        private static string ExtractDirectoryPath(string fileName)
        {
            if (Path.IsPathRooted(fileName))
            {
                return PathServices.ForceDirectory(Path.GetDirectoryName(fileName));
            }
            if (Path.GetDirectoryName(fileName) != string.Empty)
            {
                return PathServices.ForceDirectory(Path.GetDirectoryName(fileName));
            }
            return string.Empty;
        }
    }
}
