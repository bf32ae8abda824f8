/*
 * Declares an internal contract exposing a single read-only object Value.
 */
namespace Calbelia.Scripting.Business {
    internal interface IValuable {
        object Value{get;}
    }
}
