using System;
using System.Drawing;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// A status bar panel that shows progress. With Style set to OwnerDraw, ClassStatusBar paints
	/// it as a bar in ForeColor, filled to Value's share of Minimum..Maximum. The handlers set
	/// Maximum and Value freely and then invalidate the status bar.
	/// </summary>
	public class ProgressPanel : System.Windows.Forms.StatusBarPanel
	{
		public int Minimum = 0;
		public int Maximum = 100;
		public int Value = 0;
		public Color ForeColor = SystemColors.Highlight;
	}
}
