using System;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// Tools > Resolve all remote IPs: lists the "ip,name" cache that frmMain filled, as IP
	/// address and resolved name.
	/// </summary>
	public class frmResolvedNames : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lvNames;
		private System.Windows.Forms.ColumnHeader colIP;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.Button btnClose;

		public frmResolvedNames()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvNames = new System.Windows.Forms.ListView();
			this.colIP = new System.Windows.Forms.ColumnHeader();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvNames
			// 
			this.lvNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.colIP,
																					  this.colName});
			this.lvNames.FullRowSelect = true;
			this.lvNames.GridLines = true;
			this.lvNames.Location = new System.Drawing.Point(8, 8);
			this.lvNames.Name = "lvNames";
			this.lvNames.Size = new System.Drawing.Size(464, 320);
			this.lvNames.TabIndex = 0;
			this.lvNames.View = System.Windows.Forms.View.Details;
			// 
			// colIP
			// 
			this.colIP.Text = "IP Address";
			this.colIP.Width = 140;
			// 
			// colName
			// 
			this.colName.Text = "Resolved Name";
			this.colName.Width = 300;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(200, 340);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmResolvedNames
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(480, 376);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lvNames);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmResolvedNames";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Port Reporter Parser - Resolved Names";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the list from the cache, from index 0 to the first null. Each entry is "ip,name".
		/// </summary>
		public void intializearray(string[] ipaddr)
		{
			for (int i = 0; i < ipaddr.Length && ipaddr[i] != null; i++)
			{
				int pos = ipaddr[i].IndexOf(",");
				ListViewItem item = new ListViewItem(ipaddr[i].Substring(0, pos));
				item.SubItems.Add(ipaddr[i].Substring(pos + 1));
				lvNames.Items.Add(item);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
