namespace Calbelia.Pen.DocumentProperties.Applicative
{
    /// <summary>
    /// Lock state of a document's pages: a locked page is not synchronizable; Partially when the
    /// pages differ.
    /// </summary>
    public enum LockedStateType
    {
        False,
        True,
        Partially
    }
}
