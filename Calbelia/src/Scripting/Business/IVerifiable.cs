/*
 * Declares a contract whose IsSatisfied method reports a boolean result.
 */
namespace Calbelia.Scripting.Business {
    public interface IVerifiable {
        bool IsSatisfied();
    }
}
