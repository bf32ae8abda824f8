using System;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Search.Business
{
    public class LastDownloadCriterion : Criterion
    {
        private readonly string m_penId;
        private readonly DateTime m_lastDownloadTime;
        private readonly string m_localGuid;

        #region Criterion Members
        /// <summary>
        /// Matches when a single page has the same local GUID and pen ID and was downloaded at or
        /// after the given time. All three conditions must hold on the same page.
        /// </summary>
        public override bool IsSatisfiedBy(Document doc)
        {
            foreach(Page page in doc.Pages)
            {
                if(page.IoLocalGUID == m_localGuid)
                {
                    if(page.HistoryInformation.LastDownloaded >= m_lastDownloadTime)
                    {
                        if(page.PenId == m_penId)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
