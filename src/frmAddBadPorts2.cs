using System;
using System.Globalization;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// Adds a port to look for (frmIniMaint, Ports tab) to frmMain.badPorts: column 0 the port,
	/// column 2 the protocol and column 1 the description, the order getIniData reads.
	/// </summary>
	public class frmAddBadPorts2 : frmAddBadMods2
	{
		private System.Windows.Forms.ComboBox cboProtocol;

		public frmAddBadPorts2() : base(frmMain.badPorts, "port", "Add a Port to Look For",
			"Enter the port number and its protocol:", "example: 12345   TCP")
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.cboProtocol = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// txtBadValue
			// 
			this.txtBadValue.Size = new System.Drawing.Size(80, 20);
			// 
			// cboProtocol
			// 
			this.cboProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProtocol.Items.AddRange(new object[] {
															 "TCP",
															 "UDP"});
			this.cboProtocol.Location = new System.Drawing.Point(96, 56);
			this.cboProtocol.Name = "cboProtocol";
			this.cboProtocol.Size = new System.Drawing.Size(64, 21);
			this.cboProtocol.TabIndex = 0;
			this.cboProtocol.SelectedIndex = 0;
			// 
			// frmAddBadPorts2
			// 
			this.Controls.Add(this.cboProtocol);
			this.Name = "frmAddBadPorts2";
			this.ResumeLayout(false);

		}
		#endregion

		protected override string CheckValue(string value)
		{
			int port;
			if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out port)
				|| port < 1 || port > 65535 || port.ToString() != value)
				return "The port entered is invalid - it must be a number from 1 to 65535.";
			return null;
		}

		// A port may be listed once for each protocol.
		protected override bool SameEntry(int index, string value)
		{
			return base.SameEntry(index, value) && criteria.GetValue(index, 2).ToString().ToUpper() == cboProtocol.Text;
		}

		protected override void Store(int index, string value, string description)
		{
			base.Store(index, value, description);
			criteria.SetValue(cboProtocol.Text, index, 2);
		}
	}
}
