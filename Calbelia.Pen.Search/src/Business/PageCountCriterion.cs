/*
 * Matches documents whose page count lies within inclusive bounds, where -1 stands for no bound on
 * that side.
 */
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Search.Business
{ 
    public class PageCountCriterion : Criterion
    {
        public const int NO_PAGE_COUNT_SPECIFIED = -1;
        
        private readonly int m_minPageCount = NO_PAGE_COUNT_SPECIFIED;
        private readonly int m_maxPageCount = NO_PAGE_COUNT_SPECIFIED;

        public PageCountCriterion(int minPageCount, int maxPageCount) 
        {
            // Each bound must be -1 or non-negative, and when both are set the minimum must not
            // exceed the maximum.
            Check.Require.IsTrue(  (minPageCount == NO_PAGE_COUNT_SPECIFIED) 
                            || ( 
                                    (minPageCount >= 0) 
                                    && ( (maxPageCount == NO_PAGE_COUNT_SPECIFIED) || (minPageCount <= maxPageCount) ) 
                               )
                        );
            
            Check.Require.IsTrue(  (maxPageCount == NO_PAGE_COUNT_SPECIFIED) 
                          ||  (
                                (maxPageCount >= 0) 
                                && ( (minPageCount == NO_PAGE_COUNT_SPECIFIED) || (maxPageCount >= minPageCount) )
                              )
                        );

            m_minPageCount = minPageCount;
            m_maxPageCount = maxPageCount;
        }

        public int MinPageCount
        {
            get { return m_minPageCount; }
        }

        public int MaxPageCount
        {
            get { return m_maxPageCount; }
        }

        #region Criterion Members

        public override bool IsSatisfiedBy(Document doc)
        {
            // For example, (2, -1) accepts documents of 2 or more pages, and (0, 0) accepts only
            // documents with no pages. Any negative bound is treated as unbounded here.
            return    (MinPageCount < 0 || MinPageCount >= 0 && doc.Pages.Length >= MinPageCount) 
                   && (MaxPageCount < 0 || MaxPageCount >= 0 && doc.Pages.Length <= MaxPageCount);
        }

        #endregion
    }
}
