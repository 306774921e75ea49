/*
 * Shows a service initialization log and marks suspicious entries in it. When the form loads, the
 * caller-supplied logDetails text goes into a read-only rich text box, and detailsIniData checks
 * it against lists held by frmMain: modules with expected paths, and modules, ports, IP addresses
 * and user accounts to flag. Each hit is colored red in the log, and a warning line is added to
 * the warnings box once per distinct message. The box shows "None" in black if nothing was found.
 * A context menu copies the selection or opens a modeless find dialog, which calls searchData
 * repeatedly and relies on the position kept in startInd between calls.
 */
#pragma warning disable 1591

namespace PRParser
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for frmInitLog.
    /// </summary>
    public class frmInitLog : Form
    {
        /// <summary>
        /// Log text to display and scan. It has to be assigned before the form loads, because Load
        /// reads it; a null value ends in the exception message box with nothing scanned.
        /// </summary>
        public string logDetails;
        public string osver;
        private Button button1;
        private RichTextBox txtData;
        private RichTextBox rtbWarnings;
        private Label label5;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private ContextMenu contextMenu1;
        private MenuItem mnuFind;
        private MenuItem mnuCopy;
        private TextBox tbData;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly Container components = null;
        /// <summary>
        /// startInd is the offset in txtData.Text where the next searchData call begins: it moves
        /// past each hit and returns to 0 after a miss. endInd is the end of the last hit and is
        /// only used to update startInd.
        /// </summary>
        private int startInd = 0;
        private int endInd = 0;

        public frmInitLog()
        {
            //
            //  These calls are required by the Windows Forms Designer.
            //
            this.InitializeComponent();
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit dispose, not when this is
            // reached from a finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInitLog));
            this.button1 = new System.Windows.Forms.Button();
            this.txtData = new System.Windows.Forms.RichTextBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuCopy = new System.Windows.Forms.MenuItem();
            this.mnuFind = new System.Windows.Forms.MenuItem();
            this.rtbWarnings = new System.Windows.Forms.RichTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tbData = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(272, 592);
            this.button1.Name = "button1";
            this.button1.TabIndex = 12;
            this.button1.Text = "Close";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtData
            // 
            this.txtData.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtData.ContextMenu = this.contextMenu1;
            this.txtData.Location = new System.Drawing.Point(32, 152);
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            this.txtData.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtData.Size = new System.Drawing.Size(560, 416);
            this.txtData.TabIndex = 13;
            this.txtData.Text = "";
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.mnuCopy,
                                                                                         this.mnuFind});
            // 
            // mnuCopy
            // 
            this.mnuCopy.Index = 0;
            this.mnuCopy.Text = "Copy";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuFind
            // 
            this.mnuFind.Index = 1;
            this.mnuFind.Text = "Find...";
            this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
            // 
            // rtbWarnings
            // 
            this.rtbWarnings.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rtbWarnings.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rtbWarnings.ForeColor = System.Drawing.Color.Red;
            this.rtbWarnings.Location = new System.Drawing.Point(32, 72);
            this.rtbWarnings.Name = "rtbWarnings";
            this.rtbWarnings.ReadOnly = true;
            this.rtbWarnings.Size = new System.Drawing.Size(560, 72);
            this.rtbWarnings.TabIndex = 16;
            this.rtbWarnings.TabStop = false;
            this.rtbWarnings.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 17;
            this.label5.Text = "Warnings:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.tabPage1});
            this.tabControl1.Location = new System.Drawing.Point(16, 16);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(592, 568);
            this.tabControl1.TabIndex = 18;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.label5});
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(584, 542);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Details";
            // 
            // tbData
            // 
            this.tbData.Enabled = false;
            this.tbData.Location = new System.Drawing.Point(432, 8);
            this.tbData.Name = "tbData";
            this.tbData.Size = new System.Drawing.Size(8, 20);
            this.tbData.TabIndex = 19;
            this.tbData.TabStop = false;
            this.tbData.Text = "";
            this.tbData.Visible = false;
            // 
            // frmInitLog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(622, 620);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.tbData,
                                                                          this.rtbWarnings,
                                                                          this.button1,
                                                                          this.txtData,
                                                                          this.tabControl1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInitLog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Port Reporter Parser  - Service Initialization Log";
            this.Load += new System.EventHandler(this.frmInitLog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmInitLog_Load(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The wait cursor is set and pending messages are processed first, so the cursor
                // change shows before the scan, which can take a while on a long log.
                Application.DoEvents();
                // Shown with "\n" line breaks, as the scan expects
                txtData.Text = this.logDetails.Replace("\r\n", "\n");

                // Scans the text just placed in the box, coloring hits in txtData and writing
                // warnings into rtbWarnings, which starts empty.
                this.detailsIniData(this.txtData);

                // An empty warnings box means no list entry matched. rtbWarnings is red by
                // default, so the placeholder is switched to black.
                if (rtbWarnings.Text == "")
                {
                    rtbWarnings.ForeColor = Color.Black;
                    rtbWarnings.Text = "None";
                }

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs five passes over the log, one for each list in frmMain: goodMods, badMods,
        /// badPorts, badIPs and badUsers. Every pass searches an upper-cased copy of txt, so
        /// matching ignores case. Because txt is the control's own Text, the offsets found can be
        /// passed straight to Select. A hit is marked by selecting its range and setting
        /// SelectionColor to red. Each warning string is appended only when rtbWarnings does not
        /// already contain it, so many hits produce one line. The DoEvents calls keep the window
        /// responsive while the passes run.
        /// </summary>
        private void detailsIniData(RichTextBox txtData)
        {
            try
            {
                bool found = false;
                int i;
                int j;
                int k;
                int lastSlash;
                int intFindIndex;
                int intMatchIndex;
                int intEndIndex;
                int intFilenameIndex;
                char[] wc = new[] { '%' };
                string txt;
                string strModule;
                string search;
                string loggedPath;
                string tmpMod;
                string expectedPath;
                string protocol;
                string moduleName;
                string account;
                intFindIndex = 0;
                j = 0;
                txt = txtData.Text;
                int intLoadedModules = 0;
                // goodMods is read until its first null entry or its end.
                for (intLoadedModules = 0; intLoadedModules < frmMain.goodMods.Length; intLoadedModules++)
                {
                    Application.DoEvents();
                    tmpMod = frmMain.goodMods[intLoadedModules];

                    if (tmpMod == null)
                    {
                        break;
                    }
                    strModule = tmpMod;

                    // A leading environment-style prefix is replaced by the matching value from
                    // frmMain. IndexOfAny from index 1 finds the closing '%': for
                    // "%WINDIR%\SYS\A.DLL" it is at 7, so search becomes "\SYS\A.DLL", which is
                    // appended to frmMain.windir. Entries without one of these four prefixes are
                    // used as written.
                    if (tmpMod.ToUpper().StartsWith("%WINDIR%"))
                    {
                        search = tmpMod.Substring(tmpMod.IndexOfAny(wc, 1) + 1);
                        strModule = frmMain.windir + search;
                    }
                    else if (tmpMod.ToUpper().StartsWith("%SYSTEMROOT%"))
                    {
                        search = tmpMod.Substring(tmpMod.IndexOfAny(wc, 1) + 1);
                        strModule = frmMain.SystemRoot + search;
                    }
                    else if (tmpMod.ToUpper().StartsWith("%PROGRAMFILES%"))
                    {
                        search = tmpMod.Substring(tmpMod.IndexOfAny(wc, 1) + 1);
                        strModule = frmMain.ProgramFiles + search;
                    }
                    else if (tmpMod.ToUpper().StartsWith("%SYSTEMDRIVE%"))
                    {
                        search = tmpMod.Substring(tmpMod.IndexOfAny(wc, 1) + 1);
                        strModule = frmMain.SystemDrive + search;
                    }

                    // An entry shorter than 4 characters ends the whole goodMods pass, not just
                    // this entry, because the break leaves the for loop.
                    i = strModule.Length;

                    // since this could still be one of our bogus strings, verify there's enough to parse it
                    if (i < 4 || strModule == null)
                    {
                        break;
                    }

                    // Strip path off of module name
                    lastSlash = strModule.LastIndexOf("\\");

                    // An entry with no backslash has no folder to check and is skipped.
                    if (lastSlash != -1)
                    {
                        // moduleName is the bare file name. The log is searched for it preceded by
                        // a backslash, so it only matches as a path component: "\A.DLL" is found
                        // in "C:\X\A.DLL" but not in "C:\X\XA.DLL".
                        moduleName = strModule.Substring(lastSlash + 1);

                        // Search for module name
                        intFindIndex = 0;
                        intMatchIndex = 0;

                        // Visits each occurrence of the name in turn and stops at the first one
                        // whose logged path lacks the expected path.
                        while (intMatchIndex != -1)
                        {
                            Application.DoEvents();
                            intMatchIndex = txt.ToUpper().IndexOf("\\" + moduleName.ToUpper(), intFindIndex);

                            if (intMatchIndex != -1)
                            {
                                // Incremental start index
                                intFindIndex = intMatchIndex + moduleName.Length + 1;
                                // intFindIndex has already moved past this hit, so the continue
                                // below goes straight on to the next occurrence.
                                k = intMatchIndex;

                                // Look for beginning of path and load directory, on this line
                                for (; k > 0 && txt[k] != ':' && txt[k] != '\n'; k--)
                                {
                                }
                                // A path without a drive has no folder to compare
                                if (txt[k] != ':')
                                {
                                    continue;
                                }

                                // A " (" that lies on a later line is discarded by the check
                                // below, which caps the end at this line's break.
                                intEndIndex = txt.IndexOf(" (", k);
                                // A line without " (" ends the path at its line break, or at the
                                // end of the text
                                int intLineEnd = txt.IndexOf('\n', k);
                                if (intLineEnd == -1)
                                {
                                    intLineEnd = txt.Length;
                                }
                                if (intEndIndex == -1 || intEndIndex > intLineEnd)
                                {
                                    intEndIndex = intLineEnd;
                                }
                                Application.DoEvents();
                                // Starts one character before the colon to include the drive
                                // letter and runs up to " (" or the end of the line. For
                                // "C:\X\A.DLL (" with k at the colon, this takes "C:\X\A.DLL".
                                loggedPath = txt.Substring(k - 1, intEndIndex - k + 1).ToUpper();

                                // See if we find legit pathname in load directory string
                                expectedPath = strModule.ToUpper();
                                // The check is containment, not equality: the logged path passes
                                // if the full expected path appears anywhere in it. For example,
                                // "C:\X\A.DLL" passes for an expected "C:\X\A.DLL", but
                                // "C:\Y\A.DLL" does not.
                                intFilenameIndex = loggedPath.IndexOf(expectedPath);

                                if (intFilenameIndex == -1)
                                {
                                    txtData.Focus();
                                    // The colored range is exactly the one loggedPath was cut
                                    // from, drive letter included.
                                    txtData.Select(k - 1, intEndIndex - k + 1);
                                    txtData.SelectionColor = Color.Red;

                                    if (rtbWarnings.Text.IndexOf("Warning: " + moduleName + " was loaded from the wrong directory\n", 0) == -1)
                                    {
                                        rtbWarnings.Text = rtbWarnings.Text + "Warning: " + moduleName + " was loaded from the wrong directory\n";
                                    }

                                    Application.DoEvents();
                                    // Only the first wrong-directory occurrence of each module is
                                    // marked. The break leaves the while loop, and the for loop
                                    // moves on to the next module.
                                    break;
                                }
                            }

                            Application.DoEvents();
                        }
                    }

                    Application.DoEvents();
                }

                // Counts the leading rows of badMods whose first column is not null. That count
                // bounds the loop below, so entries after the first null row are not checked.
                k = 0;
                for (; frmMain.badMods.GetValue(k, 0) != null; k++)
                {
                    // do nothing
                }

                for (intLoadedModules = 0; intLoadedModules < k; intLoadedModules++)
                {
                    Application.DoEvents();
                    // Column 0 of badMods holds the module name searched for.
                    strModule = frmMain.badMods.GetValue(intLoadedModules, 0).ToString();

                    if (strModule == null)
                    {
                        break;
                    }

                    intFindIndex = 0;

                    while (intFindIndex != -1)
                    {
                        Application.DoEvents();
                        // Searches for a backslash plus the name, so the name must follow a path
                        // separator in the log. Unlike the goodMods pass, every occurrence is
                        // marked.
                        intFindIndex = txt.ToUpper().IndexOf("\\" + strModule.ToUpper(), intFindIndex);

                        if (intFindIndex != -1)
                        {
                            // Incremental start index
                            intFindIndex = intFindIndex + strModule.Length;
                            txtData.Focus();
                            // intFindIndex was already moved to the match plus the name's length,
                            // so adding 1 after subtracting the length skips the backslash. A
                            // match at 10 for "A.DLL" sets intFindIndex to 15 and selects offsets
                            // 11 to 15.
                            txtData.Select(intFindIndex - strModule.Length + 1, strModule.Length);
                            txtData.SelectionColor = Color.Red;

                            if (rtbWarnings.Text.IndexOf("Warning: " + strModule + " was found loaded on the system\n", 0) == -1)
                            {
                                rtbWarnings.Text = rtbWarnings.Text + "Warning: " + strModule + " was found loaded on the system\n";
                            }
                        }

                        Application.DoEvents();
                    }

                    Application.DoEvents();
                }

                // Counts leading non-null rows of badPorts, the same way as for badMods.
                k = 0;
                for (; frmMain.badPorts.GetValue(k, 0) != null; k++)
                {
                    // do nothing
                }

                for (intLoadedModules = 0; intLoadedModules < k; intLoadedModules++)
                {
                    Application.DoEvents();
                    strModule = frmMain.badPorts.GetValue(intLoadedModules, 0).ToString();

                    // Column 0 holds the port number as text and column 2 the protocol name. Both
                    // are compared upper-cased.
                    protocol = frmMain.badPorts.GetValue(intLoadedModules, 2).ToString();

                    if (strModule == null)
                    {
                        break;
                    }

                    intFindIndex = 0;
                    intFilenameIndex = 0;

                    while (intFilenameIndex != -1)
                    {
                        // Looks for "<protocol> <port> ", with a trailing space so that port 80
                        // does not also match 8080. Both sides are upper-cased.
                        intFilenameIndex = txt.ToUpper().IndexOf(protocol.ToUpper() + " " + strModule.ToUpper() + " ", intFindIndex);

                        if (intFilenameIndex != -1)
                        {
                            // Incremental start index
                            intFindIndex = intFilenameIndex + strModule.Length;
                            txtData.Focus();
                            // For a three-letter protocol, length + 4 covers the protocol, its
                            // space and the port, leaving out the trailing space. For "TCP 80 " at
                            // offset 100, it selects 100 to 105.
                            txtData.Select(intFilenameIndex, strModule.Length + 4);
                            txtData.SelectionColor = Color.Red;

                            if (rtbWarnings.Text.IndexOf("Warning: " + protocol + " Port " + strModule + " was bound on the local system\n", 0) == -1)
                            {
                                rtbWarnings.Text = rtbWarnings.Text + "Warning: " + protocol + " Port " + strModule + " was bound on the local system\n";
                            }
                        }

                        Application.DoEvents();
                    }

                    // Start port check from first port usage in log file
                    intFindIndex = 0;
                    // The second scan looks for the port after a colon at a line end and restarts
                    // from the top of the log.
                    intFilenameIndex = 0;

                    // Now find occurrences of port comm
                    while (intFilenameIndex != -1)
                    {
                        Application.DoEvents();
                        // A remote port appears as ":<port>" at the end of a line.
                        intFilenameIndex = txt.ToUpper().IndexOf(":" + strModule.ToUpper() + "\n", intFindIndex);

                        if (intFilenameIndex != -1)
                        {
                            // Good test to make sure this is legit
                            // First a quick look at the text 60 chars back to see if this is in protocol section

                            txtData.Select(intFilenameIndex - 60, 60);
                            // The 60 characters before the match are read through the control's
                            // selection. The protocol name found in them decides whether the hit
                            // belongs to this entry.
                            search = txtData.SelectedText;

                            j = search.IndexOf("TCP");

                            // With protocol TCP, a hit counts only when "TCP" is in the window;
                            // with UDP, only when "UDP" is; any other protocol value never counts.
                            // For example, with protocol TCP and a window holding only "UDP", j is
                            // -1, so the UDP branch runs, but found stays false.
                            if (j == -1 || protocol.ToUpper() == "UDP")
                            {
                                j = search.IndexOf("UDP");
                                // A UDP entry is looked for whether or not "TCP" is in the window
                                // too.
                                if (j != -1 && protocol.ToUpper() == "UDP")
                                {
                                    found = true;
                                }
                            }
                            else
                            {
                                if (protocol.ToUpper() == "TCP")
                                {
                                    found = true;
                                }
                            }

                            if (found)
                            {
                                // Show this occurrence
                                txtData.Focus();
                                // Colors only the port digits, skipping the colon.
                                txtData.Select(intFilenameIndex + 1, strModule.Length);
                                txtData.SelectionColor = Color.Red;

                                if (rtbWarnings.Text.IndexOf("Warning: " + protocol + " Port " + strModule + " was communicating with this system\n", 0) == -1)
                                {
                                    rtbWarnings.Text = rtbWarnings.Text + "Warning: " + protocol + " Port " + strModule + " was communicating with this system\n";
                                }

                                // found is reset so it does not carry over to the next hit or the
                                // next port.
                                found = false;
                            }

                            // Incremental start index
                            intFindIndex = intFilenameIndex + strModule.Length;
                        }

                        Application.DoEvents();
                    }

                    Application.DoEvents();
                }

                // Counts leading non-null rows of badIPs, the same way as above.
                k = 0;

                for (; frmMain.badIPs.GetValue(k, 0) != null; k++)
                {
                    // do nothing
                }

                for (intLoadedModules = 0; intLoadedModules < k; intLoadedModules++)
                {
                    Application.DoEvents();
                    strModule = frmMain.badIPs.GetValue(intLoadedModules, 0).ToString();

                    if (strModule == null)
                    {
                        break;
                    }

                    intFindIndex = 0;
                    intFilenameIndex = 0;

                    while (intFilenameIndex != -1)
                    {
                        Application.DoEvents();
                        // The address is matched as a plain substring, with no check of the
                        // characters around the hit.
                        intFilenameIndex = txt.ToUpper().IndexOf(strModule.ToUpper(), intFindIndex);

                        if (intFilenameIndex != -1)
                        {
                            // Incremental start index
                            intFindIndex = intFilenameIndex + strModule.Length;
                            txtData.Focus();
                            txtData.Select(intFilenameIndex, strModule.Length);
                            txtData.SelectionColor = Color.Red;

                            if (rtbWarnings.Text.IndexOf("Warning: IP address " + strModule + " was communicating with the system\n", 0) == -1)
                            {
                                rtbWarnings.Text = rtbWarnings.Text + "Warning: IP address " + strModule + " was communicating with the system\n";
                            }
                        }

                        Application.DoEvents();
                    }

                    Application.DoEvents();
                }

                // Counts leading non-null rows of badUsers, the same way as above.
                k = 0;

                for (; frmMain.badUsers.GetValue(k, 0) != null; k++)
                {
                    // do nothing
                }

                for (intLoadedModules = 0; intLoadedModules < k; intLoadedModules++)
                {
                    Application.DoEvents();
                    strModule = frmMain.badUsers.GetValue(intLoadedModules, 0).ToString();

                    if (strModule == null)
                    {
                        break;
                    }

                    // Remove angle brackets
                    account = strModule.TrimStart(new[] { '<' });
                    // Strips surrounding angle brackets so "<name>" searches for "name". The
                    // advance and the highlight use the name's length.
                    account = account.TrimEnd(new[] { '>' });

                    intFindIndex = 0;
                    intFilenameIndex = 0;

                    while (intFilenameIndex != -1)
                    {
                        // Like the IP pass, the account name is matched as a plain substring
                        // anywhere in the log.
                        intFilenameIndex = txt.ToUpper().IndexOf(account.ToUpper(), intFindIndex);

                        if (intFilenameIndex != -1)
                        {
                            // Incremental start index
                            intFindIndex = intFilenameIndex + account.Length;
                            txtData.Focus();
                            txtData.Select(intFilenameIndex, account.Length);
                            txtData.SelectionColor = Color.Red;

                            // The warning quotes the entry as stored, brackets included, while the
                            // highlight covers only the bare name.
                            if (rtbWarnings.Text.IndexOf("Warning: an \"interesting\" user account was used: " + strModule + "\n", 0) == -1)
                            {
                                rtbWarnings.Text = rtbWarnings.Text + "Warning: an \"interesting\" user account was used: " + strModule + "\n";
                            }
                        }

                        Application.DoEvents();
                    }

                    Application.DoEvents();
                }

                // Move cursor to top of file
                txtData.Focus();
                // An empty selection at offset 0 leaves no text selected after the last marked
                // range.
                txtData.Select(0, 0);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // An exception stops the remaining passes. Warnings and colors added before it
                // stay in place.
                MessageBox.Show(ex.Message);
            }
        }

        private int GoToLineAndColumn(RichTextBox RTB, int Line, int Column)
        {
            int Index = 0;
            for (int i = 0; i < Line - 1 && i < RTB.Lines.Length; i++)
            {
                Application.DoEvents();
                Index += RTB.Lines[i].Length + 1;
            }

            return Index + Column;
        }

        private void mnuFind_Click(object sender, EventArgs e)
        {
            // Use modeless find dialog form to prevent clunkiness
            strFindInit dlgSearch = new strFindInit();
            // Owner is set so the modeless dialog stays above this form, while Show leaves the log
            // usable.
            dlgSearch.Owner = this;
            dlgSearch.Show();
        }

        /// <summary>
        /// Called by the find dialog. Each call continues from the end of the previous hit, since
        /// startInd persists. On no match it returns -1 and the next call starts from the top.
        /// </summary>
        public int searchData(string fValue)
        {
            // Case is ignored by upper-casing both the text and fValue before IndexOf.
            try
            {
                // Find the next occurrence of our value
                startInd = txtData.Text.ToUpper().IndexOf(fValue.ToUpper(), startInd);

                // Did we find something?
                if (startInd != -1)
                {
                    // Remember where we finished
                    endInd = startInd + fValue.Length;

                    // Show our searched item as selected text
                    txtData.Select(startInd, fValue.Length);

                    // Give focus to the text box control so that the
                    // selected text appears highlighted
                    txtData.Focus();

                    // Refresh textbox value
                    txtData.Refresh();

                    // Resume searching from the point at which we finished
                    startInd = endInd;

                    // Indicate result
                    return startInd;
                }
                    // Inform user we couldn't find it
                else
                {
                    // This message appears on every miss, including when repeated searches run
                    // past the last hit.
                    MessageBox.Show(this, "Specified text was not found.", "Text not found", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Indicate result, and search again from the top next time
                    startInd = 0;
                    return -1;
                }
            }
            catch (Exception ex)
            {
                // An out-of-range index, recognized by its message text, silently resets the
                // search to the top. Other errors show a message and keep startInd. Both paths
                // return 0, not -1.
                if (ex.Message.StartsWith("Index was out of range"))
                {
                    startInd = 0;
                }
                else
                {
                    MessageBox.Show(this, "An error occurred finding the text.", "Find error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return 0;
            }
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection is placed in the hidden, disabled tbData and copied from there, so
                // the clipboard receives it through a plain TextBox rather than from the rich text
                // box. Any error is ignored.
                tbData.Text = "";
                tbData.Text = txtData.SelectedText;
                tbData.SelectAll();
                tbData.Copy();
            }
            catch
            {
            }
        }
    }
}

#pragma warning restore 1591
