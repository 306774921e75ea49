using System;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// Find dialog of the criteria settings (frmIniMaint, context menu Find...). Find Next
	/// selects the next item of the owner's current list whose text contains the typed text,
	/// ignoring case.
	/// </summary>
	public class strFind : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		protected System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Button btnFindNext;
		private System.Windows.Forms.Button btnClose;

		public strFind()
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.btnFindNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Find what:";
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(72, 8);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(208, 20);
			this.txtFind.TabIndex = 0;
			this.txtFind.Text = "";
			// 
			// btnFindNext
			// 
			this.btnFindNext.Location = new System.Drawing.Point(288, 8);
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.TabIndex = 1;
			this.btnFindNext.Text = "Find Next";
			this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(288, 40);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// strFind
			// 
			this.AcceptButton = this.btnFindNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(370, 72);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnFindNext);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "strFind";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Searches the list of frmIniMaint's selected tab, from the item after the selected one.
		/// </summary>
		protected virtual void FindNext(string text)
		{
			ListView list = null;
			foreach (Control control in ((frmIniMaint)Owner).tabControl1.SelectedTab.Controls)
			{
				if (control is ListView)
					list = (ListView)control;
			}
			if (list == null)
				return;

			int start = list.SelectedIndices.Count > 0 ? list.SelectedIndices[0] + 1 : 0;
			for (int i = start; i < list.Items.Count; i++)
			{
				if (list.Items[i].Text.ToUpper().IndexOf(text.ToUpper()) != -1)
				{
					// The list keeps showing its selection while this dialog has the focus
					list.HideSelection = false;
					list.SelectedItems.Clear();
					list.Items[i].Selected = true;
					list.Items[i].Focused = true;
					list.EnsureVisible(i);
					list.Focus();
					return;
				}
			}
			MessageBox.Show(this, "No further items contain \"" + text + "\".", "Text not found", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btnFindNext_Click(object sender, System.EventArgs e)
		{
			if (txtFind.Text != "")
				FindNext(txtFind.Text);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
