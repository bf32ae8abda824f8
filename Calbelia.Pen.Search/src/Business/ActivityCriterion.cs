/*
 * Matches documents whose activity shares at least one bit with the mask. A document with no
 * activity set matches only a mask equal to All or None.
 */
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Search.Business
{    
    public class ActivityCriterion : Criterion
    {
        private uint m_activityMask;

        public ActivityCriterion(uint activityMask)
        {
            m_activityMask = activityMask;
        }
        
        public uint ActivityMask
        {
            get { return m_activityMask; }
        }

        #region Criterion Members

        public override bool IsSatisfiedBy(Document doc)
        {
            // If in document info             
            if (IsSatisfiedBy(doc.EditableDocumentInformation.Activity))
            {
                return true;
            }
            return false;
        }

        private bool IsSatisfiedBy(ActivityType activity)
        {
            // For example, an activity of 0x4 matches a mask of 0x6, but not a mask of 0x3.
            return (((uint)activity & ActivityMask) != 0) 
              || ( activity == 0 && (ActivityMask == (uint)ActivityType.All || ActivityMask == (uint)ActivityType.None));
        }
        
        #endregion
    }
}
