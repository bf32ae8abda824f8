namespace Calbelia.UI.Wrappers
{
  /// <summary>
  /// A combo box entry: a value shown as its text.
  /// </summary>
  public class ComboBoxItem
  {
    private uint m_value;
    private string m_text;
    private bool m_isDefaultItem = false;

    public ComboBoxItem(uint value, string text)
    {
      m_value = value;
      m_text = text;
    }

    public uint Value
    {
      get { return m_value; }
    }

    public string Text
    {
      get { return m_text; }
    }

    /// <summary>
    /// Gets or sets whether the item is the one selected by default.
    /// </summary>
    public bool IsDefaultItem
    {
      get { return m_isDefaultItem; }
      set { m_isDefaultItem = value; }
    }

    public override string ToString()
    {
      return m_text;
    }
  }
}
