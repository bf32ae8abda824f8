using System.Windows.Forms;

namespace Calbelia.UI.Wrappers
{
  /// <summary>
  /// A list view that keeps the sort order of each column and the column it is sorted on.
  /// </summary>
  public class SortableListView : ListView
  {
    private SortOrder[] m_defaultColumnSortings = new SortOrder[0];
    private int m_sortColumnIndex = 0;
    private bool m_justified = false;

    /// <summary>
    /// Gets the default sort order of each column (ascending until set); the array is kept, so
    /// writing into it changes the defaults.
    /// </summary>
    public SortOrder[] DefaultColumnSortings
    {
      get
      {
        if (m_defaultColumnSortings.Length < Columns.Count)
        {
          SortOrder[] sortings = new SortOrder[Columns.Count];
          for (int i = 0; i < sortings.Length; i++)
            sortings[i] = i < m_defaultColumnSortings.Length ? m_defaultColumnSortings[i] : SortOrder.Ascending;
          m_defaultColumnSortings = sortings;
        }
        return m_defaultColumnSortings;
      }
    }

    /// <summary>
    /// Gets or sets the index of the column the list is sorted on.
    /// </summary>
    public int SortColumnIndex
    {
      get { return m_sortColumnIndex; }
      set { m_sortColumnIndex = value; }
    }

    /// <summary>
    /// Gets or sets whether the last column fills the width left by the others.
    /// </summary>
    public bool Justified
    {
      get { return m_justified; }
      set
      {
        m_justified = value;
        Justify();
      }
    }

    protected override void OnResize(System.EventArgs e)
    {
      base.OnResize(e);
      Justify();
    }

    private void Justify()
    {
      if (!m_justified || View != View.Details || Columns.Count == 0)
        return;
      int width = ClientSize.Width;
      for (int i = 0; i < Columns.Count - 1; i++)
        width -= Columns[i].Width;
      if (width > 0)
        Columns[Columns.Count - 1].Width = width;
    }
  }
}
