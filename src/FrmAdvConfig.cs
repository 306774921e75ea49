/*
 * A settings dialog for the directory values used to judge module load paths: %SystemDrive%,
 * %SystemRoot%, %windir% and %ProgramFiles%. These values live in static fields on frmMain, which
 * this form reads and writes directly. On load the controls are filled from those statics, or from
 * defaults built on the chosen drive. The override checkbox unlocks the editors, and unchecking it
 * reloads the values from this process's environment. Each path box is checked when it loses
 * focus, and btnClose writes any changed values back, setting frmMain.bOverride and
 * frmIniMaint.gbChanges.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PRParser
{
	/// <summary>
	/// Summary description for frmAdvConfig.
	/// </summary>
	public class frmAdvConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.RichTextBox rtbInstructions;
		private System.Windows.Forms.TextBox tbSystemRoot;
		private System.Windows.Forms.TextBox tbProgramFiles;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Drop-down list of drive letters C: to Z:, enabled only while cbOverride is checked.
		/// </summary>
		private System.Windows.Forms.ComboBox cbSystemDrive;
		private System.Windows.Forms.TextBox tbwindir;
		/// <summary>
		/// Toggling this raises cbOverride_CheckedChanged. That handler enables or disables all
		/// four editors, and on uncheck it resets the values.
		/// </summary>
		private System.Windows.Forms.CheckBox cbOverride;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;

		/// <summary>
		/// Stays null unless components are added to it; Dispose skips it when null.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAdvConfig()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Releases the component container only on an explicit dispose, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.rtbInstructions = new System.Windows.Forms.RichTextBox();
			this.tbSystemRoot = new System.Windows.Forms.TextBox();
			this.tbwindir = new System.Windows.Forms.TextBox();
			this.tbProgramFiles = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cbSystemDrive = new System.Windows.Forms.ComboBox();
			this.cbOverride = new System.Windows.Forms.CheckBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(144, 408);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// rtbInstructions
			// 
			this.rtbInstructions.AutoSize = true;
			this.rtbInstructions.BackColor = System.Drawing.SystemColors.Control;
			this.rtbInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbInstructions.Location = new System.Drawing.Point(8, 8);
			this.rtbInstructions.MaxLength = 200;
			this.rtbInstructions.Name = "rtbInstructions";
			this.rtbInstructions.ReadOnly = true;
			this.rtbInstructions.Size = new System.Drawing.Size(360, 104);
			this.rtbInstructions.TabIndex = 1;
			this.rtbInstructions.TabStop = false;
			this.rtbInstructions.Text = "";
			// 
			// tbSystemRoot
			// 
			this.tbSystemRoot.Enabled = false;
			this.tbSystemRoot.Location = new System.Drawing.Point(120, 256);
			this.tbSystemRoot.Name = "tbSystemRoot";
			this.tbSystemRoot.Size = new System.Drawing.Size(224, 20);
			this.tbSystemRoot.TabIndex = 3;
			this.tbSystemRoot.Text = "";
			this.tbSystemRoot.Leave += new System.EventHandler(this.tbSystemRoot_Leave);
			// 
			// tbwindir
			// 
			this.tbwindir.Enabled = false;
			this.tbwindir.Location = new System.Drawing.Point(120, 312);
			this.tbwindir.Name = "tbwindir";
			this.tbwindir.Size = new System.Drawing.Size(224, 20);
			this.tbwindir.TabIndex = 4;
			this.tbwindir.Text = "";
			this.tbwindir.Leave += new System.EventHandler(this.tbwindir_Leave);
			// 
			// tbProgramFiles
			// 
			this.tbProgramFiles.Enabled = false;
			this.tbProgramFiles.Location = new System.Drawing.Point(120, 360);
			this.tbProgramFiles.Name = "tbProgramFiles";
			this.tbProgramFiles.Size = new System.Drawing.Size(224, 20);
			this.tbProgramFiles.TabIndex = 5;
			this.tbProgramFiles.Text = "";
			this.tbProgramFiles.Leave += new System.EventHandler(this.tbProgramFiles_Leave);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 200);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "%SystemDrive%";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 256);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "%SystemRoot%";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 312);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "%windir%";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 360);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "%ProgramFiles%";
			// 
			// cbSystemDrive
			// 
			this.cbSystemDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSystemDrive.Enabled = false;
			this.cbSystemDrive.Items.AddRange(new object[] {
															   "C:",
															   "D:",
															   "E:",
															   "F:",
															   "G:",
															   "H:",
															   "I:",
															   "J:",
															   "K:",
															   "L:",
															   "M:",
															   "N:",
															   "O:",
															   "P:",
															   "Q:",
															   "R:",
															   "S:",
															   "T:",
															   "U:",
															   "V:",
															   "W:",
															   "X:",
															   "Y:",
															   "Z:"});
			this.cbSystemDrive.Location = new System.Drawing.Point(120, 200);
			this.cbSystemDrive.Name = "cbSystemDrive";
			this.cbSystemDrive.Size = new System.Drawing.Size(48, 21);
			this.cbSystemDrive.TabIndex = 2;
			// 
			// cbOverride
			// 
			this.cbOverride.Location = new System.Drawing.Point(16, 128);
			this.cbOverride.Name = "cbOverride";
			this.cbOverride.Size = new System.Drawing.Size(248, 24);
			this.cbOverride.TabIndex = 1;
			this.cbOverride.Text = "Override local system\'s directory settings";
			this.cbOverride.CheckedChanged += new System.EventHandler(this.cbOverride_CheckedChanged);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Location = new System.Drawing.Point(8, 168);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.ShowToolTips = true;
			this.tabControl1.Size = new System.Drawing.Size(352, 232);
			this.tabControl1.TabIndex = 10;
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(344, 206);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Directory Settings";
			this.tabPage1.ToolTipText = "Modify these settings only if false positive warnings are reported";
			// 
			// frmAdvConfig
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(370, 439);
			this.ControlBox = false;
			this.Controls.Add(this.cbOverride);
			this.Controls.Add(this.cbSystemDrive);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbProgramFiles);
			this.Controls.Add(this.tbwindir);
			this.Controls.Add(this.tbSystemRoot);
			this.Controls.Add(this.rtbInstructions);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAdvConfig";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Known Good Modules Configuration";
			this.Load += new System.EventHandler(this.frmAdvConfig_Load);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Fills the controls from frmMain's statics. Setting cbOverride.Checked to true changes it
		/// from its designer default of false, so CheckedChanged fires and enables the editors.
		/// Setting it to false changes nothing and raises no event, so loading never triggers the
		/// environment reload.
		/// </summary>
		private void frmAdvConfig_Load(object sender, System.EventArgs e)
		{
			try
			{
				rtbInstructions.Text = "If you are reviewing Port Reporter log files from a system with a different directory structure than this local system has, it may generate a large number of false positive warnings about modules being loaded from the wrong directory.\n\nTo eliminate these false positive warnings you can override the directory settings that the parser detected on the local system below.";
			
				if(frmMain.bOverride==true)
					cbOverride.Checked = true;
				else
					cbOverride.Checked = false;

				// A null drive means no value has been set yet, so "C:" is used.
				if(frmMain.SystemDrive==null)
					cbSystemDrive.Text = "C:";
				else
					cbSystemDrive.Text = frmMain.SystemDrive;

				// The drive is set before this step because the fallback is built from
				// cbSystemDrive.Text. For example, "C:" gives "C:\WINDOWS".
				if(frmMain.SystemRoot==null)
				{
					tbSystemRoot.Text = cbSystemDrive.Text + "\\WINDOWS";
				}
				else
					tbSystemRoot.Text = frmMain.SystemRoot;

				if(frmMain.windir==null)
				{
					tbwindir.Text = cbSystemDrive.Text + "\\WINDOWS";
				}
				else
					tbwindir.Text = frmMain.windir;

				// Same fallback pattern as above; drive "C:" gives "C:\Program Files".
				if(frmMain.ProgramFiles==null)
				{
					tbProgramFiles.Text = cbSystemDrive.Text + "\\Program Files";
				}
				else
					tbProgramFiles.Text = frmMain.ProgramFiles;
			}
			catch(Exception excep)
			{
				// Any exception while filling the controls is reported in a message box, and the
				// form stays open.
				MessageBox.Show(excep.Message, "exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}//end frmAdvConfig_Load

		/// <summary>
		/// Applies the edits and closes the form. Values are copied only while override is checked.
		/// When it is unchecked, CheckedChanged has already written the environment values to
		/// frmMain.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Set when at least one of the four values differs from frmMain's copy.
				bool bRunChangedMessage = false;
				// apply changes to directory configuration
				if(cbOverride.Checked == true)
				{
					// Plain string inequality is used here. A null static compares unequal to any
					// text, so on the first use every value is copied. For example, "C:" != null
					// is true.
					if(cbSystemDrive.Text != frmMain.SystemDrive)
					{
						frmMain.SystemDrive = cbSystemDrive.Text;
						bRunChangedMessage = true;
					}
				
					if(tbSystemRoot.Text != frmMain.SystemRoot)
					{
						frmMain.SystemRoot = tbSystemRoot.Text;
						bRunChangedMessage = true;
					}
				
					if(tbwindir.Text != frmMain.windir)
					{
						frmMain.windir = tbwindir.Text;
						bRunChangedMessage = true;
					}
				
					if(tbProgramFiles.Text != frmMain.ProgramFiles)
					{
						frmMain.ProgramFiles = tbProgramFiles.Text;
						bRunChangedMessage = true;
					}
				}
				else
				{
					// With override off, nothing is copied and the override flag is simply
					// cleared.
					frmMain.bOverride = false;
				}

				// Only a real change turns the override on and marks frmIniMaint's changes flag.
				// If override is checked but no value changed, bOverride keeps its earlier value.
				if(bRunChangedMessage == true)
				{
					MessageBox.Show("Directory information set", "Changes applied", MessageBoxButtons.OK, MessageBoxIcon.Information);
					frmIniMaint.gbChanges = true;
					frmMain.bOverride = true;
				}

				// Close runs inside the try. A failure while applying shows the message and leaves
				// the form open.
				this.Close();
			}
			catch(Exception excep)
			{
				MessageBox.Show(excep.Message, "exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}//end btnClose_Click

		/// <summary>
		/// Keeps the editors' enabled state in step with the checkbox. On uncheck it also restores
		/// each value from the matching environment variable.
		/// </summary>
		private void cbOverride_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(cbOverride.Checked == true)
				{
					cbSystemDrive.Enabled = true;
					tbSystemRoot.Enabled = true;
					tbwindir.Enabled = true;
					tbProgramFiles.Enabled = true;
				}
				else
				{
					cbSystemDrive.Enabled = false;
					tbSystemRoot.Enabled = false;
					tbwindir.Enabled = false;
					tbProgramFiles.Enabled = false;
					// Unchecking marks frmIniMaint's changes flag even if no environment value
					// differs.
					frmIniMaint.gbChanges = true;

					string env = null;
					// GetEnvironmentVariable returns null when the variable is not defined. In
					// that case both the static and its control keep their current value.
					env = System.Environment.GetEnvironmentVariable("SystemDrive");
					if(env!=null)
					{
						frmMain.SystemDrive = env;
						cbSystemDrive.Text = frmMain.SystemDrive;
					}

					// Same pattern for SystemRoot: the static is updated first, then the text box
					// is refreshed from it.
					env = System.Environment.GetEnvironmentVariable("SystemRoot");
					if(env!=null)
					{
						frmMain.SystemRoot = env;
						tbSystemRoot.Text = frmMain.SystemRoot;
					}

					env = System.Environment.GetEnvironmentVariable("windir");
					if(env!=null)
					{
						frmMain.windir = env;
						tbwindir.Text = frmMain.windir;
					}

					env = System.Environment.GetEnvironmentVariable("ProgramFiles");
					if(env!=null)
					{
						frmMain.ProgramFiles = env;
						tbProgramFiles.Text = frmMain.ProgramFiles;
					}
				}
			}
			catch(Exception excep)
			{
				MessageBox.Show(excep.Message, "exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}//end cbOverride_CheckedChanged

		/// <summary>
		/// Checks the %SystemRoot% box when focus leaves it. On a bad value it shows an error and
		/// puts focus back in the box. The text is not changed, so a bad value can still reach
		/// btnClose_Click.
		/// </summary>
		private void tbSystemRoot_Leave(object sender, System.EventArgs e)
		{
			string sMessage;

			// The || operators evaluate left to right and stop at the first true test. The length
			// test comes first, so Text[1] and Text[2] are never read on a string shorter than 3.
			// "D:\WINDOWS" passes every test. "A:\X" fails the drive-letter test, "D:" fails on
			// length, and "D:\\a\\\\b" fails on the doubled backslash.
			if( (tbSystemRoot.Text.Length < 3) ||
				(tbSystemRoot.Text[1] != ':') ||
				(tbSystemRoot.Text.IndexOf("/",0) != -1) ||
				(tbSystemRoot.Text.IndexOf("*",0) != -1) ||
				(tbSystemRoot.Text.IndexOf("?",0) != -1) ||
				(tbSystemRoot.Text.IndexOf("?",0) != -1) ||
				(tbSystemRoot.Text.IndexOf(":",2) != -1) ||
				(tbSystemRoot.Text.IndexOf("<",0) != -1) ||
				(tbSystemRoot.Text.IndexOf(">",0) != -1) ||
				(tbSystemRoot.Text.IndexOf("..",0) != -1) ||
				(tbSystemRoot.Text[0] == ':') ||
				(tbSystemRoot.Text.IndexOf("\\\\",0) != -1) ||
				(tbSystemRoot.Text.Length > 260) ||
				(tbSystemRoot.Text[2] != '\\') ||
				( (tbSystemRoot.Text[0].ToString().ToUpper()!="C") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="D") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="E") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="F") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="G") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="H") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="I") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="J") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="K") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="L") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="M") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="N") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="O") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="P") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="Q") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="R") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="S") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="T") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="U") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="V") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="W") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="X") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="Y") &&
				  (tbSystemRoot.Text[0].ToString().ToUpper()!="Z") ) )
			{ 
	    		// The same example path is shown for %SystemRoot% and %windir%.
	    		sMessage = "Invalid %SystemRoot% value entered" + 
					"\n\nPlease specify a valid path." +
					"\n\nexample: D:\\WINDOWS\\SYSTEM32";
				MessageBox.Show(sMessage, "Invalid %SystemRoot% value", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Focus goes back to the box so the user can correct the value straight away.
				tbSystemRoot.Focus();
			}
		}//end tbSystemRoot_Leave

		// validate windir for invalid characters
		private void tbwindir_Leave(object sender, System.EventArgs e)
		{
			// The rules match tbSystemRoot_Leave: at least 3 characters, a letter from C to Z,
			// then ":" and "\", no "/", "*", "?", "<", ">", "..", doubled backslashes or further
			// colons, and at most 260 characters.
			string sMessage;

			if( (tbwindir.Text.Length < 3) ||
				(tbwindir.Text[1] != ':') ||
				(tbwindir.Text.IndexOf("/",0) != -1) ||
				(tbwindir.Text.IndexOf("*",0) != -1) ||
				(tbwindir.Text.IndexOf("?",0) != -1) ||
				(tbwindir.Text.IndexOf("?",0) != -1) ||
				(tbwindir.Text.IndexOf(":",2) != -1) ||
				(tbwindir.Text.IndexOf("<",0) != -1) ||
				(tbwindir.Text.IndexOf(">",0) != -1) ||
				(tbwindir.Text.IndexOf("..",0) != -1) ||
				(tbwindir.Text[0] == ':') ||
				(tbwindir.Text.IndexOf("\\\\",0) != -1) ||
				(tbwindir.Text.Length > 260) ||
				(tbwindir.Text[2] != '\\') ||
				( (tbwindir.Text[0].ToString().ToUpper()!="C") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="D") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="E") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="F") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="G") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="H") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="I") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="J") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="K") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="L") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="M") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="N") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="O") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="P") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="Q") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="R") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="S") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="T") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="U") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="V") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="W") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="X") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="Y") &&
				  (tbwindir.Text[0].ToString().ToUpper()!="Z") ) )
			{ 
				sMessage = "Invalid %windir% value entered" + 
					"\n\nPlease specify a valid path." +
					"\n\nexample: D:\\WINDOWS\\SYSTEM32";
				MessageBox.Show(sMessage, "Invalid %windir% value", MessageBoxButtons.OK, MessageBoxIcon.Error);
				tbwindir.Focus();
			}
		}//end tbwindir_Leave

		// validate ProgramFiles for invalid characters
		private void tbProgramFiles_Leave(object sender, System.EventArgs e)
		{
			string sMessage;

			// The minimum length here is 2, and nothing checks the third character. So "D:" and
			// "D:Program" both pass, unlike in the other two boxes. On a 2-character string,
			// IndexOf(":",2) starts exactly at the end and returns -1 instead of throwing.
			if( (tbProgramFiles.Text.Length < 2) ||
				(tbProgramFiles.Text[1] != ':') ||
				(tbProgramFiles.Text.IndexOf("/",0) != -1) ||
				(tbProgramFiles.Text.IndexOf("*",0) != -1) ||
				(tbProgramFiles.Text.IndexOf("?",0) != -1) ||
				(tbProgramFiles.Text.IndexOf("?",0) != -1) ||
				(tbProgramFiles.Text.IndexOf(":",2) != -1) ||
				(tbProgramFiles.Text.IndexOf("<",0) != -1) ||
				(tbProgramFiles.Text.IndexOf(">",0) != -1) ||
				(tbProgramFiles.Text.IndexOf("..",0) != -1) ||
				(tbProgramFiles.Text[0] == ':') ||
				(tbProgramFiles.Text.IndexOf("\\\\",0) != -1) ||
				(tbProgramFiles.Text.Length > 260) ||
				( (tbProgramFiles.Text[0].ToString().ToUpper()!="C") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="D") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="E") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="F") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="G") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="H") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="I") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="J") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="K") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="L") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="M") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="N") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="O") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="P") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="Q") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="R") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="S") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="T") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="U") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="V") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="W") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="X") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="Y") &&
				  (tbProgramFiles.Text[0].ToString().ToUpper()!="Z") ) )
			{ 
				// The message for this box uses a Program Files example.
				sMessage = "Invalid %ProgramFiles% value entered" + 
					"\n\nPlease specify a valid path." +
					"\n\nexample: D:\\Program Files";
				MessageBox.Show(sMessage, "Invalid %ProgramFiles% value", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// As in the other two boxes, the bad text stays in place while focus is returned.
				tbProgramFiles.Focus();
			}
		}//end tbProgramFiles_Leave

	}//end class
}//end namespace
