namespace Calbelia.Pen.DocumentPreview.Extensions.Rotation
{
    /// <summary>
    /// How the selection is rotated: a quarter turn left or right, or by an angle the user gives.
    /// </summary>
    public enum RotationType
    {
        Left_90,
        Right_90,
        Custom
    }
}
