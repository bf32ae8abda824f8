using System;
using System.Globalization;
using Calbelia.Configuration;
using Calbelia.Configuration.Registry;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Search.Business
{
    public class LastDownloadCriterion : Criterion
    {
        private readonly string m_penId;
        private readonly DateTime m_lastDownloadTime;
        private readonly string m_localGuid;

        /// <summary>
        /// Takes the pen id and time of the last download from the values the synchronizer writes
        /// under Download\ (LastPenId, LastDownloadTime) and this computer's local GUID; with no
        /// download recorded, no page matches.
        /// </summary>
        public LastDownloadCriterion()
        {
            IConfiguration registry = new RegistryManager();
            string root = @"HKEY_CURRENT_USER\" + Configuration.DownloadRootKey;
            m_penId = registry.GetString(root + "LastPenId", String.Empty);
            string time = registry.GetString(root + "LastDownloadTime", String.Empty);
            m_lastDownloadTime = time.Length == 0 ? DateTime.MaxValue :
                DateTime.Parse(time, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            m_localGuid = Configuration.IOLocalGUID;
        }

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
