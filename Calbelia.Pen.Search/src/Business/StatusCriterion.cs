/*
 * Matches documents by done or draft status, checking the document's own information first and
 * then each page.
 */
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Search.Business
{
    public class StatusCriterion : Criterion
    {
        private uint m_statusMask;

        
        #region Construction
        public StatusCriterion(uint statusMask)
        {
            m_statusMask = statusMask;
        }
        #endregion
        
        #region Properties

        public uint StatusMask
        {
            get { return m_statusMask; }
        }
        #endregion

        #region Criterion Members

        /// <summary>
        /// One qualifying page is enough. For example, with the Draft status, a document marked
        /// done still matches if any of its pages is not done.
        /// </summary>
        public override bool IsSatisfiedBy(Document doc)
        {
            //Is satisfied by filter
            if (IsSatisfiedBy(doc.EditableDocumentInformation.IsDone)) 
            {
                return true;
            }

            foreach(Page page in doc.Pages)
            {
                if (this.IsSatisfiedBy(page.EditableDocumentInformation.IsDone)) 
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Done needs isDone to be true, Draft needs it to be false, and All accepts either.
        /// </summary>
        private bool IsSatisfiedBy(bool isDone)
        {
            bool satisfied = false;
            // The mask is read as one status value, not bit by bit. Any value other than Done,
            // Draft or All never matches.
            switch((EditableDocumentInformation.StatusType)this.StatusMask)
            {
                case EditableDocumentInformation.StatusType.Done:
                    if (isDone) 
                    {
                        satisfied = true;
                    }
                    break;
                        
                case EditableDocumentInformation.StatusType.Draft:
                    if (!isDone) 
                    {
                        satisfied = true;
                    }
                    break;

                case EditableDocumentInformation.StatusType.All:
                    satisfied = true;
                    break;

                default:
                    break;
            }
            return satisfied;
        }
        #endregion
    }
}
