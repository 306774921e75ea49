using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// Sorts ListView items by the text of one column. frmExperts shares one instance among its
	/// lists and sets SortColumn and Order from the column-click handlers. Counts, ports and
	/// percentages (ending in %) compare by value, other text ignoring case. With Order None all
	/// items compare equal, so the lists keep the order they were filled in.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		public int SortColumn = 0;
		public SortOrder Order = SortOrder.None;

		public int Compare(object x, object y)
		{
			if (Order == SortOrder.None)
				return 0;

			string textX = ((ListViewItem)x).SubItems[SortColumn].Text;
			string textY = ((ListViewItem)y).SubItems[SortColumn].Text;

			int result;
			double valueX, valueY;
			if (ToNumber(textX, out valueX) && ToNumber(textY, out valueY))
				result = valueX.CompareTo(valueY);
			else
				result = String.Compare(textX, textY, true);

			return Order == SortOrder.Descending ? -result : result;
		}

		private static bool ToNumber(string text, out double value)
		{
			return Double.TryParse(text.TrimEnd('%'), NumberStyles.Float, CultureInfo.CurrentCulture, out value);
		}
	}
}
