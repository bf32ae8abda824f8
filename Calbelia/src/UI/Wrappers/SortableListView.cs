using System.Windows.Forms;

namespace Calbelia.UI.Wrappers
{
  /// <summary>
  /// A list view that keeps the sort order of each column and the column it is sorted on, and
  /// begins a label edit as Windows does.
  /// </summary>
  public class SortableListView : ListView
  {
    private SortOrder[] m_defaultColumnSortings = new SortOrder[0];
    private int m_sortColumnIndex = 0;
    private bool m_justified = false;
    private Timer m_labelEditTimer = new Timer();
    private ListViewItem m_labelEditItem = null;

    public SortableListView()
    {
      m_labelEditTimer.Interval = SystemInformation.DoubleClickTime;
      m_labelEditTimer.Tick += new System.EventHandler(OnLabelEditTimerTick);
    }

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

    /// <summary>
    /// Mono's ListView begins a label edit as soon as a selected item is pressed, by either button
    /// and by the first click of a double-click; Windows begins it only when a single left click on
    /// the selected item is not followed by a second one within the double-click time. So the press
    /// is handled with LabelEdit off, and the edit is begun here the Windows way.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      m_labelEditTimer.Stop();
      if (LabelEdit)
      {
        m_labelEditItem = GetItemAt(e.X, e.Y);
        if (e.Button == MouseButtons.Left && e.Clicks == 1 && ModifierKeys == Keys.None && m_labelEditItem != null
          && m_labelEditItem.Selected)
          m_labelEditTimer.Start();
        LabelEdit = false;
        BeginInvoke(new MethodInvoker(OnMouseDownHandled));
      }
      base.OnMouseDown(e);
    }

    private void OnMouseDownHandled()
    {
      LabelEdit = true;
    }

    private void OnLabelEditTimerTick(object sender, System.EventArgs e)
    {
      m_labelEditTimer.Stop();
      if (MouseButtons == MouseButtons.None && m_labelEditItem.Selected)
        m_labelEditItem.BeginEdit();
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
