/*
 * Rejects documents whose file lies in the excluded directory, comparing both paths in directory
 * form. Server also reads this criterion's DirectoryPath while exploring, so that excluded folders
 * are never listed at all.
 */
using System.IO;

using Calbelia.IO;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Search.Business
{
    public class NotInFolderAndSubfoldersCriterion : Criterion
    {
        string m_directoryPath = null;

        public NotInFolderAndSubfoldersCriterion(string directoryPath)
        {
            m_directoryPath = directoryPath;
        }
        
        public string DirectoryPath
        {
            get { return m_directoryPath; }
        }
        
        #region Criterion Members

        public override bool IsSatisfiedBy(Document doc)
        {
            // ForceDirectory is applied to both sides, so the document's folder and the excluded
            // path are compared in the same form.
            return PathServices.Diff(PathServices.ForceDirectory(Path.GetDirectoryName(doc.Name)),
                                     PathServices.ForceDirectory(DirectoryPath)) == null;
        }

        #endregion
    }
}
