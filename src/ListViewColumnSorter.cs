using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// Sorts ListView items by the text of one column. frmExperts shares one instance among its
	/// lists and sets SortColumn and Order from the column-click handlers. Counts, ports and
	/// percentages (ending in %) compare by value, other text ignoring case. With Order None, and
	/// between equal values, items keep the order they were added in.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		public int SortColumn = 0;
		public SortOrder Order = SortOrder.None;

		// Each item's position in its list when the sorter first meets it. The list sorts as each
		// item is added, so that is the position it was added at, and the sort itself need not
		// keep equal items in order.
		private Hashtable added = new Hashtable();

		public int Compare(object x, object y)
		{
			int result = 0;
			if (Order != SortOrder.None)
			{
				string textX = ((ListViewItem)x).SubItems[SortColumn].Text;
				string textY = ((ListViewItem)y).SubItems[SortColumn].Text;

				double valueX, valueY;
				if (ToNumber(textX, out valueX) && ToNumber(textY, out valueY))
					result = valueX.CompareTo(valueY);
				else
					result = String.Compare(textX, textY, true);

				if (Order == SortOrder.Descending)
					result = -result;
			}
			return result != 0 ? result : Added(x).CompareTo(Added(y));
		}

		private int Added(object item)
		{
			if (!added.ContainsKey(item))
				added[item] = ((ListViewItem)item).Index;
			return (int)added[item];
		}

		private static bool ToNumber(string text, out double value)
		{
			return Double.TryParse(text.TrimEnd('%'), NumberStyles.Float, CultureInfo.CurrentCulture, out value);
		}
	}
}
