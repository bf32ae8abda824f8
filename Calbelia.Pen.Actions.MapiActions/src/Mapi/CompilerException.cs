using System;

namespace Calbelia.Pen.Actions.MapiActions.Mapi
{
    /// <summary>
    /// Thrown when the run-time compiled MAPI wrapper does not compile.
    /// </summary>
    public class CompilerException : Exception
    {
    }
}
