using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// Adds a module or process to look for (frmIniMaint, Modules tab) to frmMain.badMods. The
	/// other criteria dialogs derive from it and pass their own array, captions and checks.
	/// prparser.ini keeps each entry as "value,description" and getIniData splits it at the
	/// first comma, so the value may not hold a comma.
	/// </summary>
	public class frmAddBadMods2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		protected System.Windows.Forms.TextBox txtBadValue;
		private System.Windows.Forms.TextBox txtDescription;

		// The criteria array this dialog adds to: column 0 the value, column 1 the description
		protected Array criteria;
		// What an entry is called in the messages, e.g. "module"
		private string entryName;

		public frmAddBadMods2() : this(frmMain.badMods, "module", "Add a Module to Look For",
			"Enter the name of the module or process to look for:", "example: NETBUS.EXE")
		{
		}

		protected frmAddBadMods2(Array criteria, string entryName, string title, string prompt, string example)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.criteria = criteria;
			this.entryName = entryName;
			this.Text = title;
			this.label1.Text = prompt;
			this.label2.Text = example;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtBadValue = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtBadValue
			// 
			this.txtBadValue.Location = new System.Drawing.Point(8, 56);
			this.txtBadValue.Name = "txtBadValue";
			this.txtBadValue.Size = new System.Drawing.Size(320, 20);
			this.txtBadValue.TabIndex = 0;
			this.txtBadValue.Text = "";
			this.txtBadValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBadValue_KeyPress);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 16);
			this.label1.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(320, 16);
			this.label2.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(320, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Description:";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(8, 104);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(320, 20);
			this.txtDescription.TabIndex = 1;
			this.txtDescription.Text = "";
			this.txtDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBadValue_KeyPress);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(80, 144);
			this.btnSave.Name = "btnSave";
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "OK";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(184, 144);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmAddBadMods2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 181);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtBadValue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddBadMods2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmAddBadMods2_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the message for an invalid value, or null when the value may be stored.
		/// </summary>
		protected virtual string CheckValue(string value)
		{
			if (value == "" || value.IndexOf(",") != -1)
				return "The " + entryName + " entered is invalid - it must not be empty or contain a comma.";
			return null;
		}

		protected virtual bool SameEntry(int index, string value)
		{
			return criteria.GetValue(index, 0).ToString().ToUpper() == value;
		}

		protected virtual void Store(int index, string value, string description)
		{
			criteria.SetValue(value, index, 0);
			criteria.SetValue(description, index, 1);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Any exception is shown in a message box and the dialog stays open.
			try
			{
				// Entries are stored trimmed and upper-cased, the form the duplicate check compares.
				string value = txtBadValue.Text.Trim().ToUpper();
				string errorMsg = CheckValue(value);
				if (errorMsg != null)
				{
					MessageBox.Show(errorMsg, "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.txtBadValue.Focus();
					return;
				}

				// The list ends at the first null slot, where the new entry goes.
				int intLen = 0;
				while (criteria.GetValue(intLen, 0) != null)
				{
					if (SameEntry(intLen, value))
					{
						MessageBox.Show("The " + entryName + " specified is already in the list",
							"Duplicate entry",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
						return;
					}
					intLen++;
				}

				// An empty description is stored as "none", as getIniData stores a missing one.
				string description = txtDescription.Text.Trim();
				if (description == "")
					description = "none";

				Store(intLen, value, description);
				// Marks the settings as changed.
				frmIniMaint.gbChanges = true;
				Close();
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void frmAddBadMods2_Load(object sender, System.EventArgs e)
		{
			this.txtBadValue.Focus();
		}

		private void txtBadValue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			// Enter runs the same save path as the OK button, including validation.
			if (key == (char)Keys.Enter)
			{
				btnSave_Click(sender, e);
				return;
			}
			// Escape closes without saving.
			if (key == (char)Keys.Escape)
			{
				Close();
			}
		}
	}
}
