/*
 * Filters documents by whether one of their dates falls inside an inclusive window computed once
 * in the constructor. The window depends on the range kind and the given day. IsSatisfiedBy reads
 * the file's creation or last-write time from disk, or the document's recorded last download time
 * for the other date types.
 */
using System;
using System.IO;

using Calbelia.Diagnostics.DesignByContract;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Search.Business
{
    public class DateCriterion : Criterion
    {
        #region DateRangeType definition
        
        /// <summary>
        /// The values look like flags, but the constructor compares whole values. Any, and any
        /// combined value, leave the window unbounded.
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
        
        /// <summary>
        /// Download and LastDownloadOnly are treated alike: both read the document's history.
        /// </summary>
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

        /// <summary>
        /// Inclusive bounds of the window, to the second. MinValue and MaxValue stand for no bound
        /// on that side.
        /// </summary>
        private DateTime m_minDate; 
        private DateTime m_maxDate;
        private readonly TimeSpan TWENTY_FOUR_HOURS = new TimeSpan(1, 0, 0, 0);
        private readonly TimeSpan ONE_SECOND = new TimeSpan(0, 0, 0, 1);
        private readonly TimeSpan TWO_DAYS = new TimeSpan(2, 0, 0, 0);
        private readonly TimeSpan TWO_WEEKS = new TimeSpan(14, 0, 0, 0);
        private readonly TimeSpan TWO_MONTHS;

        /// <summary>
        /// Sets the bounds from the range: Today and Yesterday ignore the date; Exactly, Before and
        /// After take its whole day; the Within ranges span that long before and after its day.
        /// </summary>
        public DateCriterion(DateTypeType type, DateRangeType range, DateTime date)
        {
            m_type = type;
            m_range = range;
            m_date = date;
            // The length of two months depends on which months precede the date, unlike the fixed
            // two-day and two-week spans, so it is computed for each instance.
            TWO_MONTHS = date.Date - date.Date.AddMonths(-2);

            DateTime day = date.Date;
            m_minDate = DateTime.MinValue;
            m_maxDate = DateTime.MaxValue;
            switch (range)
            {
                case DateRangeType.Today:
                    // Today and Yesterday read the clock once, here, so the bounds do not move
                    // when midnight passes.
                    m_minDate = DateTime.Today;
                    m_maxDate = DateTime.Today + TWENTY_FOUR_HOURS - ONE_SECOND;
                    break;
                case DateRangeType.Yesterday:
                    m_minDate = DateTime.Today - TWENTY_FOUR_HOURS;
                    m_maxDate = DateTime.Today - ONE_SECOND;
                    break;
                case DateRangeType.Exactly:
                    m_minDate = day;
                    // For example, for Exactly the window runs from 00:00:00 to 23:59:59 of the
                    // given day.
                    m_maxDate = day + TWENTY_FOUR_HOURS - ONE_SECOND;
                    break;
                case DateRangeType.Before:
                    // Before ends at 23:59:59 on the previous day, and After starts at 00:00 on
                    // the next day, so the given day itself is excluded from both.
                    m_maxDate = day - ONE_SECOND;
                    break;
                case DateRangeType.After:
                    m_minDate = day + TWENTY_FOUR_HOURS;
                    break;
                case DateRangeType.WithinTwoDays:
                    m_minDate = day - TWO_DAYS;
                    // Two days on each side of the whole day makes a window of five calendar days.
                    m_maxDate = day + TWENTY_FOUR_HOURS + TWO_DAYS - ONE_SECOND;
                    break;
                case DateRangeType.WithinTwoWeeks:
                    m_minDate = day - TWO_WEEKS;
                    m_maxDate = day + TWENTY_FOUR_HOURS + TWO_WEEKS - ONE_SECOND;
                    break;
                case DateRangeType.WithinTwoMonths:
                    m_minDate = day - TWO_MONTHS;
                    // The upper bound is counted forward with AddMonths, so it can differ in days
                    // from the backward span TWO_MONTHS.
                    m_maxDate = day.AddMonths(2) + TWENTY_FOUR_HOURS - ONE_SECOND;
                    break;
            }
        }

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
        /// Both bounds are inclusive. The file dates come from the file at doc.Name at the time of
        /// the check.
        /// </summary>
        public override bool IsSatisfiedBy(Document doc)
        {
            DateTime date = DateTime.MinValue;
            if (this.Type == DateTypeType.Creation)
            {
                date = File.GetCreationTime(doc.Name);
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
