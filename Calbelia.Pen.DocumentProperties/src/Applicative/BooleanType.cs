namespace Calbelia.Pen.DocumentProperties.Applicative
{
    /// <summary>
    /// A yes/no choice shown in the property grid in place of a bool.
    /// </summary>
    public enum BooleanType
    {
        False,
        True
    }
}
