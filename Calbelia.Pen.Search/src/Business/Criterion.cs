/*
 * Base of every search filter. A document is kept only if each configured criterion accepts it.
 */
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Search.Business
{
    public abstract class Criterion
    {
        public abstract bool IsSatisfiedBy(Document doc);
    }
}
