/*
 * A search criterion that matches a document when its file is writable and it holds a
 * synchronizable page with the same pen id, address, copy number and IO local GUID. Matching also
 * records whether any matched page came with a PAD file.
 */
using System;
using System.IO;
using Calbelia.Pen.Search;
using Calbelia.Pen.Search.Business;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Synchronizer
{
	public class PageIdentityCriterion : Criterion
	{
		private String m_penId;
		private String m_address;
		private Int32 m_copyNumber;
		private String m_iOLocalGUID;
		/// <summary>
		/// Once set by a matching page, this flag is never reset for any later document tested by
		/// this instance.
		/// </summary>
		private bool m_PadFileProvided = false;

		public PageIdentityCriterion(
			String penId,
			String address,
			Int32 copyNumber,
            String iOLocalGUID
			)
		{
			m_penId = penId;
			m_address = address;
			m_copyNumber = copyNumber;
            m_iOLocalGUID = iOLocalGUID;
		}

		public bool PADFileProvided
		{
			get { return m_PadFileProvided; }
		}

		public override bool IsSatisfiedBy(Document doc)
		{
			bool found = false;
			// doc.Name is used as a file path, and read-only files never match.
			FileAttributes attributes = File.GetAttributes(doc.Name);
			if ( (attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly )
				return false;
			// There is no early exit, so every matching page can set PADFileProvided.
			foreach (Page page in doc.Pages)
			{
				if (IsSatisfiedBy(page))
					found = true;
			}
			return found;
		}
		public bool IsSatisfiedBy(Page page)
		{
            if (page.Synchronizable
                && page.PenId == m_penId
				&& page.Address == m_address
				&& page.CopyNumber == m_copyNumber
                && page.IoLocalGUID == m_iOLocalGUID)
			{
                m_PadFileProvided |= page.PadFileProvided;
				return true;
			}
			return false;
		}
	}
}
