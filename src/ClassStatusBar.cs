using System;
using System.Drawing;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// The main window's status bar. It paints each owner-drawn ProgressPanel as a progress bar.
	/// </summary>
	public class ClassStatusBar : System.Windows.Forms.StatusBar
	{
		protected override void OnDrawItem(StatusBarDrawItemEventArgs sbdevent)
		{
			ProgressPanel panel = sbdevent.Panel as ProgressPanel;
			if (panel != null)
			{
				// The filled share is clamped, since Value may lie outside Minimum..Maximum.
				int range = panel.Maximum - panel.Minimum;
				float share = range > 0 ? (float)(panel.Value - panel.Minimum) / range : 0;
				share = Math.Max(0, Math.Min(1, share));
				Rectangle bounds = sbdevent.Bounds;
				using (Brush brush = new SolidBrush(panel.ForeColor))
				{
					sbdevent.Graphics.FillRectangle(brush, bounds.X, bounds.Y, (int)(bounds.Width * share), bounds.Height);
				}
			}
			base.OnDrawItem(sbdevent);
		}
	}
}
