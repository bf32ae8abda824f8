using System.Windows.Forms;

namespace Calbelia.UI.Wrappers
{
  /// <summary>
  /// Fills a combo box with <see cref="ComboBoxItem"/>s and reads or sets the selected value.
  /// </summary>
  public class ComboBoxHelper
  {
    protected ComboBox m_comboBox;

    public ComboBoxHelper(ComboBox comboBox)
    {
      m_comboBox = comboBox;
    }

    /// <summary>
    /// Adds one item per value, shown as the value itself.
    /// </summary>
    public virtual void Fill(uint[] values)
    {
      foreach (uint value in values)
      {
        m_comboBox.Items.Add(new ComboBoxItem(value, value.ToString()));
      }
    }

    /// <summary>
    /// Gets the value of the selected item.
    /// </summary>
    public uint GetSelectedValue()
    {
      return ((ComboBoxItem)m_comboBox.SelectedItem).Value;
    }

    /// <summary>
    /// Selects the first item holding the value; the selection is kept when none does.
    /// </summary>
    public void SetSelectedValue(uint value)
    {
      foreach (ComboBoxItem item in m_comboBox.Items)
      {
        if (item.Value == value)
        {
          m_comboBox.SelectedItem = item;
          return;
        }
      }
    }
  }
}
