using System;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// Edit > Filters > Filter data... The user picks a column of the log, types a value and
	/// shows the rows that match it or the rows that don't. OK hands the choice to frmMain through
	/// filterCol and filterData; Cancel leaves the grid as it was.
	/// </summary>
	public class frmFilters : System.Windows.Forms.Form
	{
		public frmMain parentForm;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboColumn;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.RadioButton rbFilterIn;
		private System.Windows.Forms.RadioButton rbFilterOut;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmFilters()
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
			this.label2 = new System.Windows.Forms.Label();
			this.cboColumn = new System.Windows.Forms.ComboBox();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.rbFilterIn = new System.Windows.Forms.RadioButton();
			this.rbFilterOut = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Column:";
			// 
			// cboColumn
			// 
			this.cboColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColumn.Items.AddRange(new object[] {
														   "DATE",
														   "TIME",
														   "PROTOCOL",
														   "LOCAL PORT",
														   "LOCAL IP ADDRESS",
														   "REMOTE PORT",
														   "REMOTE IP ADDRESS",
														   "REMOTE NAME",
														   "PID",
														   "MODULE",
														   "USER CONTEXT"});
			this.cboColumn.Location = new System.Drawing.Point(64, 8);
			this.cboColumn.Name = "cboColumn";
			this.cboColumn.Size = new System.Drawing.Size(200, 21);
			this.cboColumn.TabIndex = 0;
			this.cboColumn.SelectedIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Value:";
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(64, 40);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(200, 20);
			this.txtValue.TabIndex = 1;
			this.txtValue.Text = "";
			// 
			// rbFilterIn
			// 
			this.rbFilterIn.Checked = true;
			this.rbFilterIn.Location = new System.Drawing.Point(8, 72);
			this.rbFilterIn.Name = "rbFilterIn";
			this.rbFilterIn.Size = new System.Drawing.Size(256, 20);
			this.rbFilterIn.TabIndex = 2;
			this.rbFilterIn.TabStop = true;
			this.rbFilterIn.Text = "Show only rows with this value";
			// 
			// rbFilterOut
			// 
			this.rbFilterOut.Location = new System.Drawing.Point(8, 96);
			this.rbFilterOut.Name = "rbFilterOut";
			this.rbFilterOut.Size = new System.Drawing.Size(256, 20);
			this.rbFilterOut.TabIndex = 3;
			this.rbFilterOut.Text = "Show only rows without this value";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(56, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(144, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// frmFilters
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(272, 164);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.rbFilterOut);
			this.Controls.Add(this.rbFilterIn);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cboColumn);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFilters";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Filter Data";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			frmMain.filterCol = cboColumn.Text;
			frmMain.filterData = txtValue.Text;

			if (rbFilterIn.Checked)
				parentForm.extFilterIn();
			else
				parentForm.extFilterOut();
			Close();
		}
	}
}
