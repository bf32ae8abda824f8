/*
 * Search criterion that accepts a document only when the folder part of its name differs from a
 * directory path that was checked to exist at construction.
 */
using System.IO;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Search.Business;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Organizer.Applicative
{
	public class NotInDirectoryCriterion : Criterion
	{
		#region ctor

		/// <summary>
		/// Ctor.
		/// </summary>
		/// <param name="directoryPath">The path of the directory.</param>
		public NotInDirectoryCriterion(string directoryPath)
		{
			Check.Require.IsTrue(directoryPath != null);
			Check.Require.IsTrue(Directory.Exists(directoryPath));
			m_directoryPath = directoryPath;
		}
		#endregion

		#region IsSatisfiedBy
		public override bool IsSatisfiedBy(Document doc)
		{
			// GetDirectoryName drops the file part, so C:\Notes\a.txt gives C:\Notes; the !=
			// comparison is exact and case-sensitive, so only a path spelled exactly C:\Notes
			// rejects that document.
			return Path.GetDirectoryName(doc.Name) != m_directoryPath;
		}

		#endregion

		private string m_directoryPath = null;
	}
}
