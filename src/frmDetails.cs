/*
 * Shows one log entry in a fixed-size dialog. On load it cuts the caller-supplied logDetails text
 * into date, process ID, process name and user context fields, and puts the rest of the entry,
 * upper-cased, into txtData. When frmMain.applyIni is set, detailsIniData then checks that text
 * against lists held in static fields of frmMain, paints each match red and appends a warning to
 * rtbWarnings. logDetails must be assigned before the form loads, because the load handler reads
 * it. Context-menu items open web searches for the process name, and the copy button sends all
 * fields to the clipboard.
 */
namespace PRParser
{
    using System;
    using System.Diagnostics;
    using System.Data;
    using System.Drawing;
    using System.ComponentModel;
    using System.Resources;
    using System.Windows.Forms;

    public class frmDetails : Form
    {
        private TextBox tbLogDate;
        private TextBox LogProcID;
        private TextBox LogProcName;
        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Raw text of the log entry, set by the caller before showing the form. parseData reads it
        /// and may rewrite it by inserting padding spaces into the address columns.
        /// </summary>
        public string logDetails;
        private Label label4;
        private TextBox tbUserContext;
        private Button button1;
        private ContextMenu mnuProcName;
        private LinkLabel libLink;
        private MenuItem mnuGoogle;
        private MenuItem mnuMSCom;
        /// <summary>
        /// Hidden staging box: btnCopy_Click_1 assembles the copy text here so that SelectAll and
        /// Copy can place it on the clipboard.
        /// </summary>
        private TextBox txtCopy;
        private Button btnCopy;
        /// <summary>
        /// Collects warning lines in the order the checks find them. If it is still empty after
        /// loading, the load handler shows "None" in black instead of red.
        /// </summary>
        private RichTextBox rtbWarnings;
        private Label label5;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Label label6;
        private ContextMenu cmFind;
        private MenuItem menuItem1;
        /// <summary>
        /// Holds the upper-cased body of the entry. detailsIniData searches it with Find and
        /// colours matches through the selection, so every search pattern is upper-cased first.
        /// </summary>
        private RichTextBox txtData;
        private MenuItem mnuMSN;
        /// <summary>
        /// Stays null unless components are added to it; Dispose only disposes it when it is set.
        /// </summary>
        private Container components = null;
        public string osver;

        public frmDetails()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes and positions are in pixels and many are written in hex, for example 0x30 = 48,
        /// 0x48 = 72 and 0x60 = 96. The date, ID and name rows therefore sit 24 pixels apart, with
        /// the user context at 120. The copy button's image is loaded from this form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(frmDetails));
            this.tbLogDate = new TextBox();
            this.LogProcID = new TextBox();
            this.LogProcName = new TextBox();
            this.mnuProcName = new ContextMenu();
            this.mnuGoogle = new MenuItem();
            this.mnuMSCom = new MenuItem();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.tbUserContext = new TextBox();
            this.button1 = new Button();
            this.libLink = new LinkLabel();
            this.btnCopy = new Button();
            this.txtCopy = new TextBox();
            this.rtbWarnings = new RichTextBox();
            this.label5 = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.txtData = new RichTextBox();
            this.label6 = new Label();
            this.cmFind = new ContextMenu();
            this.menuItem1 = new MenuItem();
            this.mnuMSN = new MenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            base.SuspendLayout();
            this.tbLogDate.BackColor = SystemColors.Control;
            this.tbLogDate.BorderStyle = BorderStyle.None;
            this.tbLogDate.Location = new Point(120, 0x30);
            this.tbLogDate.Name = "tbLogDate";
            this.tbLogDate.ReadOnly = true;
            this.tbLogDate.Size = new Size(0xb0, 13);
            this.tbLogDate.TabIndex = 0;
            this.tbLogDate.TabStop = false;
            this.tbLogDate.Text = "";
            this.LogProcID.BackColor = SystemColors.Control;
            this.LogProcID.BorderStyle = BorderStyle.None;
            this.LogProcID.Location = new Point(120, 0x48);
            this.LogProcID.Name = "LogProcID";
            this.LogProcID.ReadOnly = true;
            this.LogProcID.Size = new Size(0xb0, 13);
            this.LogProcID.TabIndex = 2;
            this.LogProcID.TabStop = false;
            this.LogProcID.Text = "";
            this.LogProcName.BackColor = SystemColors.Control;
            this.LogProcName.BorderStyle = BorderStyle.None;
            this.LogProcName.ContextMenu = this.mnuProcName;
            this.LogProcName.Location = new Point(120, 0x60);
            this.LogProcName.Name = "LogProcName";
            this.LogProcName.ReadOnly = true;
            this.LogProcName.Size = new Size(0x138, 13);
            this.LogProcName.TabIndex = 3;
            this.LogProcName.TabStop = false;
            this.LogProcName.Text = "";
            this.LogProcName.TextChanged += new EventHandler(this.LogProcName_TextChanged);
            this.mnuProcName.MenuItems.AddRange(new MenuItem[] { this.mnuMSN, this.mnuGoogle, this.mnuMSCom });
            this.mnuGoogle.Index = 1;
            this.mnuGoogle.Text = "Google search this process";
            this.mnuGoogle.Click += new EventHandler(this.mnuGoogle_Click);
            this.mnuMSCom.Index = 2;
            this.mnuMSCom.Text = "Consult www.microsoft.com";
            this.mnuMSCom.Click += new EventHandler(this.mnuMSCom_Click);
            this.label1.BackColor = SystemColors.Control;
            this.label1.Location = new Point(0x20, 0x30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x40, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Date/Time: ";
            this.label2.BackColor = SystemColors.Control;
            this.label2.Location = new Point(0x20, 0x48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x40, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Process ID: ";
            this.label3.BackColor = SystemColors.Control;
            this.label3.Location = new Point(0x20, 0x60);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x58, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Process Name: ";
            this.label3.Click += new EventHandler(this.label3_Click);
            this.label4.BackColor = SystemColors.Control;
            this.label4.Location = new Point(0x20, 120);
            this.label4.Name = "label4";
            this.label4.Size = new Size(80, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "User Context: ";
            this.tbUserContext.BackColor = SystemColors.Control;
            this.tbUserContext.BorderStyle = BorderStyle.None;
            this.tbUserContext.Location = new Point(120, 120);
            this.tbUserContext.Name = "tbUserContext";
            this.tbUserContext.ReadOnly = true;
            this.tbUserContext.Size = new Size(0x138, 13);
            this.tbUserContext.TabIndex = 7;
            this.tbUserContext.TabStop = false;
            this.tbUserContext.Text = "";
            this.button1.Location = new Point(0xe8, 0x218);
            this.button1.Name = "button1";
            this.button1.TabIndex = 11;
            this.button1.Text = "Close";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.libLink.Enabled = false;
            this.libLink.Location = new Point(0x178, 8);
            this.libLink.Name = "libLink";
            this.libLink.Size = new Size(0x38, 8);
            this.libLink.TabIndex = 12;
            this.libLink.TabStop = true;
            this.libLink.Text = "linkLabel1";
            this.libLink.Visible = false;
            this.btnCopy.BackColor = SystemColors.ControlLight;
            this.btnCopy.Image = (Image) manager.GetObject("btnCopy.Image");
            this.btnCopy.Location = new Point(0x1c0, 0x18);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(40, 0x20);
            this.btnCopy.TabIndex = 13;
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click_1);
            this.txtCopy.BorderStyle = BorderStyle.None;
            this.txtCopy.Location = new Point(0x128, 8);
            this.txtCopy.Name = "txtCopy";
            this.txtCopy.ReadOnly = true;
            this.txtCopy.Size = new Size(0x30, 13);
            this.txtCopy.TabIndex = 14;
            this.txtCopy.TabStop = false;
            this.txtCopy.Text = "";
            this.txtCopy.Visible = false;
            this.rtbWarnings.BackColor = SystemColors.ControlLight;
            this.rtbWarnings.Font = new Font("Arial", 6.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.rtbWarnings.ForeColor = Color.Red;
            this.rtbWarnings.Location = new Point(20, 0xa8);
            this.rtbWarnings.Name = "rtbWarnings";
            this.rtbWarnings.ReadOnly = true;
            this.rtbWarnings.Size = new Size(0x1ef, 0x30);
            this.rtbWarnings.TabIndex = 15;
            this.rtbWarnings.TabStop = false;
            this.rtbWarnings.Text = "";
            this.label5.BackColor = SystemColors.Control;
            this.label5.Location = new Point(0x20, 0x90);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0xb0, 0x10);
            this.label5.TabIndex = 0x10;
            this.label5.Text = "Warnings:";
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x208, 0x200);
            this.tabControl1.TabIndex = 0x11;
            this.tabPage1.BackColor = SystemColors.Control;
            this.tabPage1.Controls.Add(this.txtData);
            this.tabPage1.Controls.Add(this.btnCopy);
            this.tabPage1.ForeColor = SystemColors.ControlText;
            this.tabPage1.Location = new Point(4, 0x16);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(0x200, 0x1e2);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Detail";
            this.txtData.BackColor = SystemColors.ControlLight;
            this.txtData.Location = new Point(8, 0xc0);
            this.txtData.Name = "txtData";
            this.txtData.Size = new Size(0x1f0, 0x120);
            this.txtData.TabIndex = 14;
            this.txtData.Text = "";
            this.label6.BackColor = SystemColors.ControlLightLight;
            this.label6.Location = new Point(0x10, 80);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x40, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Date/Time: ";
            this.cmFind.MenuItems.AddRange(new MenuItem[] { this.menuItem1 });
            this.menuItem1.Index = 0;
            this.menuItem1.Text = "Find...";
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click_1);
            this.mnuMSN.Index = 0;
            this.mnuMSN.Text = "MSN search this process";
            this.mnuMSN.Click += new EventHandler(this.mnuMSN_Click);
            base.AutoScaleBaseSize = new Size(5, 13);
            base.ClientSize = new Size(0x216, 0x234);
            base.Controls.Add(this.LogProcID);
            base.Controls.Add(this.txtCopy);
            base.Controls.Add(this.tbUserContext);
            base.Controls.Add(this.LogProcName);
            base.Controls.Add(this.tbLogDate);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.rtbWarnings);
            base.Controls.Add(this.libLink);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.tabControl1);
            base.Controls.Add(this.label6);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmDetails";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Port Reporter Parser - Log Entry Details";
            base.Load += new EventHandler(this.frmDetails_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Exceptions here are swallowed without a message; parseData shows its own message box
        /// when parsing fails.
        /// </summary>
        private void frmDetails_Load(object sender, EventArgs e)
        {
            try
            {
                // Processes queued window messages so the form can paint before the parse blocks
                // the UI thread.
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;
                new ToolTip().SetToolTip(this.label3, "right-click for options");
                new ToolTip().SetToolTip(this.btnCopy, "Copy all data to the clipboard");
                // Fills every field. Warnings appear only through detailsIniData, which parseData
                // runs when frmMain.applyIni is true.
                this.parseData(frmMain.applyIni);
                if (this.rtbWarnings.Text == "")
                {
                    this.rtbWarnings.ForeColor = Color.Black;
                    this.rtbWarnings.Text = "None";
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each field is found with IndexOf on a fixed marker or delimiter, searched from the start
        /// of the entry. The first '=', '(' and ')' anywhere in the text bound the date, ID and
        /// name. Returns 0 on success and 1 after any exception, once its message box is closed.
        /// Fields assigned before a failure keep their values.
        /// </summary>
        private int parseData(bool applyIni)
        {
            int pos;
            int start;
            int end;
            // Starts as null; string concatenation treats null as empty, so appending works. If a
            // loop runs zero times, the text box receives null and shows nothing.
            string field = null;
            MessageBoxButtons buttons;
            string text;
            string caption;
            try
            {
                start = this.logDetails.IndexOf("Log entry below recorded at:");
                end = this.logDetails.IndexOf("=");
                Application.DoEvents();
                // The marker "Log entry below recorded at:" is 28 characters, so 29 also skips
                // the one character after it. The date runs up to the first '=' and its
                // commas become spaces.
                for (pos = start + 29; pos < end; pos++)
                {
                    if (this.logDetails[pos] == ',')
                    {
                        field = field + ' ';
                    }
                    else
                    {
                        field = field + this.logDetails[pos];
                    }
                }
                this.tbLogDate.Text = field;
                // "Process ID:" is 11 characters, so +12 also skips the following space. Example:
                // "Process ID: 1234 (svchost.exe)" gives "1234 " up to the '(', trailing space
                // included.
                pos = this.logDetails.IndexOf("Process ID:");
                end = this.logDetails.IndexOf("(");
                pos += 12;
                field = null;
                while (pos < end)
                {
                    field = field + this.logDetails[pos];
                    pos++;
                }
                this.LogProcID.Text = field;
                // The name is the text strictly between the first '(' and the first ')', so
                // "(svchost.exe)" gives "svchost.exe".
                start = end;
                end = this.logDetails.IndexOf(")");
                field = null;
                for (pos = start + 1; pos < end; pos++)
                {
                    field = field + this.logDetails[pos];
                }
                this.LogProcName.Text = field;
                // "User context:" is 13 characters and +14 skips the space after it; the value
                // runs to the next '\n'. The start > 0 test skips the field when the marker is
                // absent.
                start = this.logDetails.IndexOf("User context:");
                Application.DoEvents();
                if (start > 0)
                {
                    field = null;
                    pos = start + 14;
                    // If no '\n' follows, indexing runs past the end and the catch reports a
                    // parsing error. If the line holds nothing before its '\n', field stays null
                    // and ToUpper throws, which lands in the same catch.
                    while (this.logDetails[pos] != '\n')
                    {
                        field = field + this.logDetails[pos];
                        pos++;
                    }
                    this.tbUserContext.Text = field.ToUpper();
                }
                // Picks where txtData's text begins: the first marker found, tried in this order.
                // If none is present, start stays -1 and the copy loop's logDetails[-1] throws
                // into the catch, leaving txtData empty.
                start = this.logDetails.IndexOf("Service Name:");
                if (start < 0)
                {
                    start = this.logDetails.IndexOf("Process doesn't appear to be a service");
                    if (start < 0)
                    {
                        start = this.logDetails.IndexOf("System Idle Process");
                        if (start < 0)
                        {
                            start = this.logDetails.IndexOf("System Process");
                        }
                    }
                }
                Application.DoEvents();
                // "Local IP" is 8 characters, so four spaces go directly after that header text to
                // widen the column.
                int index = this.logDetails.IndexOf("Local IP");
                if (index != -1)
                {
                    index += 8;
                    this.logDetails = this.logDetails.Insert(index, "    ");
                    while (index != -1)
                    {
                        index = this.logDetails.IndexOf("0.0.0.0 \tLISTENING");
                        if (index < 0)
                        {
                            break;
                        }
                        index += 7;
                        this.logDetails = this.logDetails.Insert(index, "         ");
                    }
                    index = 0;
                    while (index != -1)
                    {
                        index = this.logDetails.IndexOf("0.0.0.0 \t\t\t *:*");
                        if (index < 0)
                        {
                            break;
                        }
                        index += 7;
                        this.logDetails = this.logDetails.Insert(index, "      ");
                    }
                }
                field = null;
                // Copies from the chosen marker to the end of the possibly padded text.
                for (pos = start; pos < this.logDetails.Length; pos++)
                {
                    field = field + this.logDetails[pos];
                }
                this.txtData.Text = field.ToUpper();
                if (frmMain.applyIni)
                {
                    this.detailsIniData(this.txtData);
                }
                return 0;
            }
            catch (Exception)
            {
                text = "An error occurred while parsing the data";
                caption = "Parsing error";
                buttons = MessageBoxButtons.OK;
                MessageBox.Show(this, text, caption, buttons);
                return 1;
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {
        }

        private void LogProcName_TextChanged(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Builds a query of "windows+", the process name and "+process", then opens the address
        /// through Process.Start with the shell's default handler. A failure to start it shows a
        /// message box.
        /// </summary>
        private void mnuGoogle_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = "http://www.google.com/search?hl=en&ie=UTF-8&oe=UTF-8&q=";
                fileName = (fileName + "windows+" + this.LogProcName.Text) + "+process";
                ProcessStartInfo info = new ProcessStartInfo(fileName);
                Process.Start(info);
            }
            catch (Exception)
            {
                string text = "An error occurred while searching for the process.";
                string caption = "Search error";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBox.Show(this, text, caption, buttons);
            }
        }

        /// <summary>
        /// The process name is placed into two query parameters of the support search address, each
        /// prefixed with "windows+process+".
        /// </summary>
        private void mnuMSCom_Click(object sender, EventArgs e)
        {
            string fileName;
            ProcessStartInfo info;
            MessageBoxButtons buttons;
            string text;
            string caption;
            try
            {
                fileName = "http://support.microsoft.com/search/default.aspx?InCC_hdn=true&withinResults=&QuerySource=gASr_Query&Product=msall&Queryc=";
                fileName = fileName + "windows+process+" + this.LogProcName.Text + "&Query=windows+process+" + this.LogProcName.Text + "&KeywordType=ALL&maxResults=25&Titles=false&numDays=&InCC=on";
                info = new ProcessStartInfo(fileName);
                Process.Start(info);
            }
            catch (Exception)
            {
                text = "An error occurred while consulting microsoft.com";
                caption = "Web search error";
                buttons = MessageBoxButtons.OK;
                MessageBox.Show(this, text, caption, buttons);
            }
        }

        /// <summary>
        /// The text is rebuilt from the current field values on every click, with "\n\r" pairs as
        /// separators, so the copy reflects what the fields show now. txtData contributes only its
        /// plain text; the red colouring is not copied.
        /// </summary>
        private void btnCopy_Click_1(object sender, EventArgs e)
        {
            try
            {
                this.txtCopy.Text = null;
                this.txtCopy.Text = "Date/Time: " + this.tbLogDate.Text;
                this.txtCopy.Text = this.txtCopy.Text + "\n\rProcess ID: " + this.LogProcID.Text;
                this.txtCopy.Text = this.txtCopy.Text + "\n\r\n\rProcess Name: " + this.LogProcName.Text;
                this.txtCopy.Text = this.txtCopy.Text + "\n\r\n\rUser Context: " + this.tbUserContext.Text;
                this.txtCopy.Text = this.txtCopy.Text + "\n\r\n\r" + this.txtData.Text;
                this.txtCopy.SelectAll();
                this.txtCopy.Copy();
            }
            catch (Exception)
            {
                string text = "An error occurred while copying the data";
                string caption = "Copy error";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBox.Show(this, text, caption, buttons);
            }
        }

        /// <summary>
        /// Runs five passes in a fixed order over static lists in frmMain: good-module paths, bad
        /// module names (checked twice), ports, IP addresses and user accounts. goodMods is a
        /// one-dimensional string array. The other lists are two-dimensional, with column 0 holding
        /// the value, column 1 a description and, for ports, column 2 the protocol. Each such
        /// list's length is the number of rows before the first null in column 0. Every highlight
        /// selects the match, sets SelectionColor to red and then resets the selection to (0, 0).
        /// </summary>
        private void detailsIniData(RichTextBox txtData)
        {
            bool protocolMatch = false;
            // Used to find the closing '%' of an environment-style prefix in a good-module entry.
            char[] anyOf = new char[] { '%' };
            string message;
            MessageBoxButtons buttons;
            string caption;
            try
            {
                string entry;
                string fileName;
                string window;
                string expectedPath;
                string stored;
                string relativePath;
                int lastSlash;
                int pos;
                string text;
                int i = 0;
                // Reads at most the 50000 good-module entries that the array holds. The first null
                // entry ends the list.
                while (i < frmMain.goodMods.Length)
                {
                    Application.DoEvents();
                    entry = frmMain.goodMods[i];
                    stored = frmMain.goodMods[i];
                    if (stored == null)
                    {
                        break;
                    }
                    // Expands a leading variable, compared case-insensitively. Example: for
                    // "%WINDIR%\system32\x.dll", IndexOfAny from position 1 finds the '%' at 7.
                    // The substring from 8 is "\system32\x.dll", which is appended to
                    // frmMain.windir. Entries without a known prefix are used unchanged.
                    if (stored.ToUpper().StartsWith("%WINDIR%"))
                    {
                        relativePath = stored.Substring(stored.IndexOfAny(anyOf, 1) + 1);
                        entry = frmMain.windir + relativePath;
                    }
                    else if (stored.ToUpper().StartsWith("%SYSTEMROOT%"))
                    {
                        relativePath = stored.Substring(stored.IndexOfAny(anyOf, 1) + 1);
                        entry = frmMain.SystemRoot + relativePath;
                    }
                    else if (stored.ToUpper().StartsWith("%PROGRAMFILES%"))
                    {
                        relativePath = stored.Substring(stored.IndexOfAny(anyOf, 1) + 1);
                        entry = frmMain.ProgramFiles + relativePath;
                    }
                    else if (stored.ToUpper().StartsWith("%SYSTEMDRIVE%"))
                    {
                        relativePath = stored.Substring(stored.IndexOfAny(anyOf, 1) + 1);
                        entry = frmMain.SystemDrive + relativePath;
                    }
                    if (entry == null)
                    {
                        break;
                    }
                    int length = entry.Length;
                    // An entry shorter than four characters ends the whole good-module pass, just
                    // as a null entry does.
                    if (length < 4)
                    {
                        break;
                    }
                    // Entries without a backslash are skipped. For the others, the file name after
                    // the last backslash is searched for in the details text with a leading
                    // backslash, and only its first occurrence is checked.
                    lastSlash = entry.LastIndexOf(@"\");
                    if (lastSlash != -1)
                    {
                        fileName = entry.Substring(lastSlash + 1);
                        int nameLength = fileName.Length;
                        pos = txtData.Find(@"\" + fileName.ToUpper());
                        if (pos != -1)
                        {
                            int index = pos;
                            // Walks back to the nearest ':' before the match, which is the drive
                            // colon of the path holding the file. Example: in "C:\TEMP\X.DLL" it
                            // stops after "C", and the window then starts one character earlier,
                            // at the drive letter. If no ':' precedes the match, the index becomes
                            // negative and the exception ends the scan.
                            while (this.txtData.Text[index] != ':')
                            {
                                index--;
                            }
                            Application.DoEvents();
                            txtData.Select(index - 1, 510);
                            window = txtData.SelectedText.ToUpper();
                            expectedPath = entry.ToUpper();
                            if (window.StartsWith("\n==="))
                            {
                                break;
                            }
                            // The entry counts as correctly placed if its full expected path
                            // appears anywhere in the 510-character window. Example: expected
                            // C:\WINDOWS\SYSTEM32\X.DLL but found at C:\TEMP\X.DLL gives a window
                            // without that path, so only the file name, from pos + 1, is coloured
                            // red.
                            if (window.IndexOf(expectedPath) == -1)
                            {
                                this.txtData.Focus();
                                txtData.Select(pos + 1, nameLength);
                                txtData.SelectionColor = Color.Red;
                                this.rtbWarnings.Text = this.rtbWarnings.Text + "Warning: " + fileName + " was loaded from the wrong directory\n\n";
                                txtData.Select(0, 0);
                            }
                            else
                            {
                                txtData.Select(0, 0);
                            }
                        }
                    }
                    i++;
                }
                Application.DoEvents();
                int modCount = 0;
                // Counts the rows before the first null in column 0; the later passes over
                // badPorts, badIPs and badUsers count their rows the same way.
                while (frmMain.badMods.GetValue(modCount, 0) != null)
                {
                    modCount++;
                }
                i = 0;
                while (i < modCount)
                {
                    Application.DoEvents();
                    entry = frmMain.badMods.GetValue(i, 0).ToString();
                    // An empty process name ends this pass at once, before any comparison.
                    if ((entry == null) || (this.LogProcName.Text == ""))
                    {
                        break;
                    }
                    // Case-insensitive whole-name comparison of the running process against each
                    // bad-module entry; a match colours the name field and adds a tooltip with the
                    // description.
                    if (this.LogProcName.Text.ToUpper() == entry.ToUpper())
                    {
                        this.LogProcName.ForeColor = Color.Red;
                        this.rtbWarnings.Text = this.rtbWarnings.Text + "Warning: " + entry + " was found running on the local system\n";
                        this.rtbWarnings.Text = this.rtbWarnings.Text + "  Description: " + frmMain.badMods.GetValue(i, 1).ToString() + "\n\n";
                        new ToolTip().SetToolTip(this.LogProcName, "Description: " + frmMain.badMods.GetValue(i, 1).ToString() + "\nright-click for options");
                    }
                    i++;
                }
                Application.DoEvents();
                i = 0;
                while (i < modCount)
                {
                    Application.DoEvents();
                    entry = frmMain.badMods.GetValue(i, 0).ToString();
                    if (entry == null)
                    {
                        break;
                    }
                    // Second pass over the same list, this time looking for "\NAME" anywhere in
                    // the details, as part of a loaded module's path. Only the first occurrence of
                    // each entry is coloured.
                    pos = txtData.Find(@"\" + entry.ToUpper());
                    if (pos != -1)
                    {
                        this.txtData.Focus();
                        txtData.Select(pos + 1, entry.Length);
                        txtData.SelectionColor = Color.Red;
                        this.rtbWarnings.Text = this.rtbWarnings.Text + "Warning: " + entry + " was found loaded on the system\n";
                        this.rtbWarnings.Text = this.rtbWarnings.Text + "  Description: " + frmMain.badMods.GetValue(i, 1).ToString() + "\n\n";
                        txtData.Select(0, 0);
                    }
                    i++;
                }
                Application.DoEvents();
                int portCount = 0;
                while (frmMain.badPorts.GetValue(portCount, 0) != null)
                {
                    portCount++;
                }
                i = 0;
                while (i < portCount)
                {
                    Application.DoEvents();
                    protocolMatch = false;
                    entry = frmMain.badPorts.GetValue(i, 0).ToString();
                    string protocol = frmMain.badPorts.GetValue(i, 2).ToString();
                    if (entry == null)
                    {
                        break;
                    }
                    // Bound port: matches "PROTO PORT " with its spaces. The highlight length
                    // entry.Length + 4 covers a 3-letter protocol, the space and the port, for
                    // example "TCP 445" gives 3 + 4 = 7.
                    pos = txtData.Find(protocol + " " + entry.ToUpper() + " ");
                    if (pos != -1)
                    {
                        this.txtData.Focus();
                        txtData.Select(pos, entry.Length + 4);
                        txtData.SelectionColor = Color.Red;
                        this.rtbWarnings.Text = this.rtbWarnings.Text + "Warning: " + protocol + " Port " + entry + " was bound on the local system\n";
                        this.rtbWarnings.Text = this.rtbWarnings.Text + "  Description: " + frmMain.badPorts.GetValue(i, 1).ToString() + "\n\n";
                        txtData.Select(0, 0);
                    }
                    // Remote port: matches ":PORT" at the end of a line, whose break in the details
                    // text is "\n", and looks back 60 characters for the entry's protocol.
                    pos = txtData.Find(":" + entry.ToUpper() + "\n");
                    if (pos != -1)
                    {
                        // Takes the 60 characters before ":PORT" and decides the protocol from
                        // them. If the window contains "TCP" and the entry's protocol is TCP, it
                        // matches. If the entry is UDP, or the window has no "TCP", it looks for
                        // "UDP" and matches only for a UDP entry. A window with neither protocol
                        // gives no warning.
                        txtData.Select(pos - 60, 60);
                        text = txtData.SelectedText;
                        int protocolPos = text.IndexOf("TCP");
                        if (protocolPos == -1 || protocol.ToUpper() == "UDP")
                        {
                            protocolPos = text.IndexOf("UDP");
                            if ((protocolPos != -1) && (protocol.ToUpper() == "UDP"))
                            {
                                protocolMatch = true;
                            }
                        }
                        else if (protocol.ToUpper() == "TCP")
                        {
                            protocolMatch = true;
                        }
                        if (protocolMatch)
                        {
                            this.txtData.Focus();
                            txtData.Select(pos + 1, entry.Length);
                            txtData.SelectionColor = Color.Red;
                            this.rtbWarnings.Text = this.rtbWarnings.Text + "Warning: " + protocol + " Port " + entry + " was communicating with this system\n";
                            this.rtbWarnings.Text = this.rtbWarnings.Text + "  Description: " + frmMain.badPorts.GetValue(i, 1).ToString() + "\n\n";
                        }
                        txtData.Select(0, 0);
                    }
                    i++;
                }
                Application.DoEvents();
                int ipCount = 0;
                while (frmMain.badIPs.GetValue(ipCount, 0) != null)
                {
                    ipCount++;
                }
                i = 0;
                while (i < ipCount)
                {
                    Application.DoEvents();
                    entry = frmMain.badIPs.GetValue(i, 0).ToString();
                    if (entry == null)
                    {
                        break;
                    }
                    // The address is matched as a plain substring of the upper-cased details,
                    // first occurrence only.
                    pos = txtData.Find(entry.ToUpper());
                    if (pos != -1)
                    {
                        this.txtData.Focus();
                        txtData.Select(pos, entry.Length);
                        txtData.SelectionColor = Color.Red;
                        this.rtbWarnings.Text = this.rtbWarnings.Text + "Warning: IP address " + entry + " was communicating with the system\n";
                        this.rtbWarnings.Text = this.rtbWarnings.Text + "  Description: " + frmMain.badIPs.GetValue(i, 1).ToString() + "\n\n";
                        txtData.Select(0, 0);
                    }
                    i++;
                }
                Application.DoEvents();
                int userCount = 0;
                while (frmMain.badUsers.GetValue(userCount, 0) != null)
                {
                    userCount++;
                }
                for (i = 0; i < userCount; i++)
                {
                    Application.DoEvents();
                    entry = frmMain.badUsers.GetValue(i, 0).ToString();
                    if ((entry == null) || (this.tbUserContext.Text == null))
                    {
                        break;
                    }
                    // Entries may be wrapped in angle brackets; trimming turns "<guest>" into
                    // "GUEST" before comparing it with the upper-cased user context. An empty
                    // context never matches. The '%' array is reused here because the module pass
                    // no longer needs it.
                    string s = entry.ToUpper();
                    anyOf = new char[] { '<' };
                    string account = s.TrimStart(anyOf);
                    anyOf = new char[] { '>' };
                    account = account.TrimEnd(anyOf);
                    if ((this.tbUserContext.Text.ToUpper() == account) && (this.tbUserContext.Text != ""))
                    {
                        this.tbUserContext.ForeColor = Color.Red;
                        this.rtbWarnings.Text = this.rtbWarnings.Text + "Warning: an \"interesting\" user account was used: " + entry + "\n";
                        this.rtbWarnings.Text = this.rtbWarnings.Text + "  Description: " + frmMain.badUsers.GetValue(i, 1).ToString() + "\n\n";
                        new ToolTip().SetToolTip(this.tbUserContext, "Description: " + frmMain.badUsers.GetValue(i, 1).ToString());
                    }
                }
                Application.DoEvents();
            }
            catch (Exception exception)
            {
                // Only exceptions whose message contains the null-reference wording show a box.
                // Any other exception ends the checks silently, and warnings already appended
                // remain.
                if (exception.Message.IndexOf("Object reference not set to an instance of an object", 0) != -1)
                {
                    message = "An error occurred while parsing the data";
                    caption = "Parsing error";
                    buttons = MessageBoxButtons.OK;
                    MessageBox.Show(this, message, caption, buttons);
                }
            }
        }

        private int GoToLineAndColumn(RichTextBox RTB, int Line, int Column)
        {
            int offset = 0;
            for (int i = 0; (i < (Line - 1)) && (i < RTB.Lines.Length); i++)
            {
                offset += RTB.Lines[i].Length + 1;
            }
            return (offset + Column);
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            strFindDetail detail = new strFindDetail {
                parentForm = this
            };
        }

        private void menuItem1_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same query form as the other web search, sent to a different search address.
        /// </summary>
        private void mnuMSN_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = "http://search.msn.com/results.aspx?q=";
                fileName = (fileName + "windows+" + this.LogProcName.Text) + "+process";
                ProcessStartInfo info = new ProcessStartInfo(fileName);
                Process.Start(info);
            }
            catch (Exception)
            {
                string text = "An error occurred while searching for the process.";
                string caption = "Search error";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBox.Show(this, text, caption, buttons);
            }
        }
    }
}
