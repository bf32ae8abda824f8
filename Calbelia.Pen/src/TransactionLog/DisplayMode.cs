namespace Calbelia.Pen.TransactionLog
{
  /// <summary>
  /// Controls when an item appears in the transaction log.
  /// </summary>
  public enum DisplayMode
  {
    /// <summary>
    /// First member, so it is the default value of the enum.
    /// </summary>
    IfRequired,
    /// <summary>
    /// Always display
    /// </summary>
    Always,
    /// <summary>
    /// Never display
    /// </summary>
    Never
  }
}
