/*
 * Collects one module path and appends it to the shared frmMain.goodMods list. Saving, by OK or by
 * Enter in the text box, checks the raw text, rejects a case-insensitive duplicate, then writes
 * the trimmed, upper-cased path into the first null slot and sets frmIniMaint.gbChanges. The title
 * bar has no close button, so Cancel or Escape close the dialog without touching the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// Summary description for frmAddGoodMods.
	/// </summary>
	public class frmAddGoodMods : System.Windows.Forms.Form
	{
	    private System.Windows.Forms.Label label1;
	    private System.Windows.Forms.Label label2;
	    private System.Windows.Forms.Button btnSave;
	    private System.Windows.Forms.Button btnCancel;
	    private System.Windows.Forms.TextBox txtGoodMod;
	    /// <summary>
	    /// Required designer variable.
	    /// </summary>
	    private System.ComponentModel.Container components = null;

	    public frmAddGoodMods() {
		    //
		    // Required for Windows Form Designer support
		    //
		    InitializeComponent();
	    }

	    #region Windows Form Designer generated code
	    /// <summary>
	    /// Clean up any resources being used.
	    /// </summary>
	    protected override void Dispose( bool disposing ) {
		    // Contained components are released only on an explicit Dispose, not from the
		    // finalizer path.
		    if( disposing ) {
			    if(components != null) {
				    components.Dispose();
			    }
		    }
		    base.Dispose( disposing );
	    }

	    /// <summary>
	    /// Required method for Designer support - do not modify 
	    /// the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent() {
		    this.txtGoodMod = new System.Windows.Forms.TextBox();
		    this.label1 = new System.Windows.Forms.Label();
		    this.label2 = new System.Windows.Forms.Label();
		    this.btnSave = new System.Windows.Forms.Button();
		    this.btnCancel = new System.Windows.Forms.Button();
		    this.SuspendLayout();
		    // 
		    // txtGoodMod 
		    // 
		    this.txtGoodMod.Location = new System.Drawing.Point(8, 56);
		    this.txtGoodMod.Name = "txtGoodMod";
		    this.txtGoodMod.Size = new System.Drawing.Size(320, 20);
		    this.txtGoodMod.TabIndex = 0;
		    this.txtGoodMod.Text = "";
		    this.txtGoodMod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGoodMod_KeyPress);
		    // 
		    // label1 
		    // 
		    this.label1.Location = new System.Drawing.Point(8, 8);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(312, 16);
		    this.label1.TabIndex = 1;
		    this.label1.Text = "Enter the full path to the module and its name and extension:";
		    // 
		    // label2 
		    // 
		    this.label2.Location = new System.Drawing.Point(8, 32);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(280, 16);
		    this.label2.TabIndex = 2;
		    this.label2.Text = "example: C:\\WINDOWS\\system32\\NTDLL.DLL";
		    // 
		    // btnSave 
		    // 
		    this.btnSave.Location = new System.Drawing.Point(80, 96);
		    this.btnSave.Name = "btnSave";
		    this.btnSave.TabIndex = 1;
		    this.btnSave.Text = "OK";
		    this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
		    // 
		    // btnCancel 
		    // 
		    this.btnCancel.Location = new System.Drawing.Point(184, 96);
		    this.btnCancel.Name = "btnCancel";
		    this.btnCancel.TabIndex = 2;
		    this.btnCancel.Text = "Cancel";
		    this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		    // 
		    // frmAddGoodMods 
		    // 
		    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		    this.ClientSize = new System.Drawing.Size(336, 141);
		    this.ControlBox = false;
		    this.Controls.Add(this.btnCancel);
		    this.Controls.Add(this.btnSave);
		    this.Controls.Add(this.label2);
		    this.Controls.Add(this.label1);
		    this.Controls.Add(this.txtGoodMod);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "frmAddGoodMods";
		    this.ShowInTaskbar = false;
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "Add a Good Module";
		    this.Load += new System.EventHandler(this.frmAddGoodMods_Load);
		    this.ResumeLayout(false);

	    }
	    #endregion

	    private void btnCancel_Click(object sender, System.EventArgs e) {
		    Close();
	    }

	    private void btnSave_Click(object sender, System.EventArgs e) {
            
		    // The length test comes first so that short-circuiting protects Text[0] and Text[1].
		    // The first character must be C to Z or '%', and the second must be ':' unless the
		    // first is '%'. The text may not contain '/', '*', '?', '<', '>', "..", a doubled
		    // backslash, a colon after index 1, or a dot in its first four characters, and may not
		    // exceed 260 characters. For example, "d:\WINDOWS\X.DLL" passes, while "A:\X.DLL"
		    // fails on its first letter. Any exception below is shown and leaves the form open.
		    try {
				// filename validator
			    if (txtGoodMod.Text.Length < 4
				    || (txtGoodMod.Text[1] != ':' 
						 && txtGoodMod.Text[0] != '%')
				    || txtGoodMod.Text.IndexOf("/", 0) != -1
				    || txtGoodMod.Text.IndexOf("*", 0) != -1
				    || txtGoodMod.Text.IndexOf("?", 0) != -1
				    || txtGoodMod.Text.IndexOf("?", 0) != -1
				    || txtGoodMod.Text.IndexOf(":", 2) != -1
				    || txtGoodMod.Text.IndexOf("<", 0) != -1
				    || txtGoodMod.Text.IndexOf(">", 0) != -1
				    || txtGoodMod.Text.IndexOf(".", 0, 4) != -1
				    || txtGoodMod.Text.IndexOf("..", 0) != -1
					|| txtGoodMod.Text.IndexOf(@"\\" , 0) != -1
					|| txtGoodMod.Text.Length > 260
					|| (txtGoodMod.Text[0].ToString().ToUpper() != "C"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "D"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "E"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "F"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "G"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "H"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "I"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "J"
                    && txtGoodMod.Text[0].ToString().ToUpper() != "K"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "L"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "M"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "N"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "O"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "P"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "Q"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "R"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "S"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "T"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "U"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "V"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "W"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "X"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "Y"
					&& txtGoodMod.Text[0].ToString().ToUpper() != "Z"
                    && txtGoodMod.Text[0].ToString().ToUpper() != "%")) {
					string errorMsg = "Module name entered is invalid - the full path, module name and extension must be specified.  \n\nexamples: d:\\WINDOWS\\SYSTEM32\\KERNEL32.DLL\n                %WINDIR%\\SYSTEM32\\KERNEL32.DLL";
			    MessageBox.Show(errorMsg, 
					"Invalid Module Name",
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				// Focus returns to the text box so the entry can be corrected in place.
				this.txtGoodMod.Focus();
			    return;
		    }
			// goodMods is read as null-terminated, so the count stops at the first null. An array
			// with no null slot throws IndexOutOfRangeException, which the catch reports.
			int intLen  = 0;
            while (frmMain.goodMods[intLen] != null) {
				intLen++;
			}
			for (int i = 0 ; i < intLen ; i++) {
                  // Both sides are upper-cased, so "c:\x\a.dll" matches a stored "C:\X\A.DLL". The
                  // checks above ran on the untrimmed text, but this comparison and the stored
                  // value use the trimmed text.
                  if (frmMain.goodMods[i].ToUpper() == this.txtGoodMod.Text.Trim().ToUpper()) {
					 MessageBox.Show("The module specified is already in the list",
						 "Duplicate entry",
						 MessageBoxButtons.OK,
						 MessageBoxIcon.Information);
					 return;
				 }
			}
		    
		    intLen = 0;
            while (frmMain.goodMods[intLen] != null) {                 
				intLen++;
			}
            // The entry fills the first null slot, which keeps the list contiguous, and the dialog
            // closes only after this succeeds.
            frmMain.goodMods[intLen] = this.txtGoodMod.Text.Trim().ToUpper();
		    frmIniMaint.gbChanges = true;
		    Close();
        
	    } catch (Exception exc) {
			MessageBox.Show(exc.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	private void frmAddGoodMods_Load(object sender, System.EventArgs e) {
		this.txtGoodMod.Focus();	
	}

	private void txtGoodMod_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
		char key = e.KeyChar;
		// Enter reuses the save handler and passes the KeyPressEventArgs as its EventArgs; the
		// handler reads neither argument.
		if (key == (char)Keys.Enter){
			btnSave_Click(sender, e);
			return;
		}
		// Escape closes without saving, the same as Cancel.
		if (key == (char)Keys.Escape) {
			Close();
		}
	}
}
}
