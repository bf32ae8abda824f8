using System;
using System.IO;

using Calbelia.Core.Configuration;
using Calbelia.Diagnostics.DesignByContract;

using Calbelia.Timer;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Search.Business
{
    /// <summary>
    /// Checks one date of a document against m_minDate to m_maxDate.
    /// </summary>
    public class DateCriterion : Criterion
    {
        #region DateRangeType definition
        
        /// <summary>
        /// Each value occupies its own bit, in groups for the day, the comparison and the period.
        /// </summary>
        public enum DateRangeType : uint
        {
            Any              = 0x00,
            Today            = 0x01,
            Yesterday        = 0x02,
            Exactly          = 0x10,
            Before           = 0x20,
            After            = 0x40,
            WithinTwoDays    = 0x100,
            WithinTwoWeeks   = 0x200,
            WithinTwoMonths  = 0x400
        }

        #endregion

        #region DateTypeType definition
        
        public enum DateTypeType : uint
        {
            Download,
            Creation,
            Modification,
            LastDownloadOnly
        }
        
        #endregion

        private readonly DateTypeType m_type;
        private readonly DateRangeType m_range;
        private readonly DateTime m_date;

        private DateTime m_minDate; 
        private DateTime m_maxDate;
        private readonly TimeSpan TWENTY_FOUR_HOURS = new TimeSpan(1, 0, 0, 0);
        private readonly TimeSpan ONE_SECOND = new TimeSpan(0, 0, 0, 1);
        private readonly TimeSpan TWO_DAYS = new TimeSpan(2, 0, 0, 0);
        private readonly TimeSpan TWO_WEEKS = new TimeSpan(14, 0, 0, 0);
        private readonly TimeSpan TWO_MONTHS;

        private DateTypeType Type
        {
            get { return m_type; }
        }

        private DateRangeType Range
        {
            get { return m_range; }
        }

        private DateTime Date
        {
            get { return m_date; }
        }

        #region Criterion Members

        /// <summary>
        /// Creation and modification dates come from the file at doc.Name. Every other type uses
        /// the last download date stored in the document.
        /// </summary>
        public override bool IsSatisfiedBy(Document doc)
        {
            DateTime date = DateTime.MinValue;
            if (this.Type == DateTypeType.Creation)
            {
                date = File.GetCreationTime(doc.Name);
                // Both bounds are inclusive, so a date exactly on a bound matches.
                if((date >= m_minDate) && (date <= m_maxDate))
                {
                    return true;
                }
            }
            else
            {
                if (this.Type == DateTypeType.Modification)
                {
                    date = File.GetLastWriteTime(doc.Name);
                    if((date >= m_minDate) && (date <= m_maxDate))
                    {
                        return true;
                    }
                }
                else
                {
                    // Take LastDownloaded date found in document. Do not apply
                    // this criterion for "Modification" or "Creation" date type, because
                    // doc.Name points to a given location in the file system but
                    // doesn't say anything about the current history of the document.
                    if ((doc.HistoryInformation.LastDownloaded >= m_minDate)
                        && (doc.HistoryInformation.LastDownloaded <= m_maxDate))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
