using System;
using System.Collections;
using System.Windows.Forms;

namespace Calbelia.Pen.Device
{
	/// <summary>
	/// Orders list view rows by the text of one column; Descending reverses the order.
	/// </summary>
	internal class ListViewItemComparer : IComparer
	{
		private int m_column;
		private SortOrder m_order;

		public ListViewItemComparer(int column, SortOrder order)
		{
			m_column = column;
			m_order = order;
		}

		public int Compare(object x, object y)
		{
			int order = (m_order == SortOrder.Ascending) ? 1 : -1;
			return order * String.Compare(((ListViewItem)x).SubItems[m_column].Text, ((ListViewItem)y).SubItems[m_column].Text);
		}
	}
}
