/*
 * Requires keywords, and a single handwritten word, to equal the whole text rather than contain
 * it.
 */
namespace Calbelia.Pen.Search.Business
{
    public class ContainingKeywordCriterion : ContainingTextCriterion
    {
        public ContainingKeywordCriterion(string text) : base(text)
        {
            this.MatchesExactly = true;
        }
    }
}
