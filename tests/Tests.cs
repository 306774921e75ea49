using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PRParser;
using static PRParser.Tests.Driver;

namespace PRParser.Tests
{
	/// <summary>
	/// One test a job, each run in a process of its own by Driver, working in a copy of
	/// tests/data: a PR-PORTS log with 22 entries (10 on TCP port 135, 8 on TCP 445, then
	/// iexplore.exe run by CONTOSO\EVIL to 127.0.0.1, netbus.exe run by CONTOSO\GUEST to
	/// 10.9.9.9:12345 with a module from the wrong folder, and two UDP entries), its PR-PIDS and
	/// PR-INITIAL logs, and a prparser.ini that lists one IP address and two accounts.
	/// </summary>
	static class Tests
	{
		static DataTable Data { get { return Get<DataTable>(MainForm, "data"); } }
		static DataGrid Grid { get { return Get<DataGrid>(MainForm, "dataGrid1"); } }
		static string Label(string name) { return UI(() => Get<Label>(MainForm, name).Text); }
		static int RowCount() { return UI(() => ((CurrencyManager)MainForm.BindingContext[Grid.DataSource]).Count); }

		static void OpenLog(string name = "PR-PORTS-test.log")
		{
			ChooseFile(Path.Combine(WorkDir, name));
			// The label comes after the rows, the data view and the menus
			WaitUntil("the log in the grid", () => Get<Label>(MainForm, "lblFilter").Text.StartsWith("Log covers period"));
		}

		static void ApplyCriteria()
		{
			Click(MainForm, "mnuApplyCriteria");
			Equal("Apply Criteria", Answer("Yes"), "confirmation");
			WaitUntil("criteria applied", () => Get<Label>(MainForm, "lblSettingsStatus").Text == "Criteria has been applied to this data");
		}

		// The program starts with the prparser.ini that the build places beside it
		static void OpenLogFillsGrid_Setup()
		{
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), "prparser.ini"), Path.Combine(WorkDir, "prparser.ini"), true);
		}

		// Edit > Filters > Show only rows with "interesting" data; returns the LOG numbers shown
		static string ShowInteresting()
		{
			Click(MainForm, "mnuInterestingFilter");
			Equal("Apply Criteria", Answer("Yes"), "confirmation");
			WaitUntil("the filter", () => Get<Label>(MainForm, "lblFilter").Text.StartsWith("Data filtered"));
			return UI(() => string.Join(",", Enumerable.Range(0, RowCount()).Select(row => Grid[row, 0])));
		}

		public static void OpenLogFillsGrid()
		{

			ChooseFile(Path.Combine(WorkDir, "PR-PORTS-notalog.log"));
			Equal("Unrecognized log file format", Answer("OK"), "message for a file that is not a log");

			Click(MainForm, "menuItem6");
			OpenLog();
			Equal("LOG,DATE,TIME,PROTOCOL,LOCAL PORT,LOCAL IP ADDRESS,REMOTE PORT,REMOTE IP ADDRESS,REMOTE NAME,PID,MODULE,USER CONTEXT,BAD",
				UI(() => string.Join(",", Data.Columns.Cast<DataColumn>().Select(c => c.ColumnName))), "columns");
			Equal("1|03/07/2004|09:00:01|TCP|135|0.0.0.0|0|0.0.0.0||1234|svchost.exe|NT AUTHORITY\\SYSTEM|-1",
				UI(() => string.Join("|", Data.Rows[0].ItemArray)), "first row");
			Equal("20|03/07/2004|11:16:00|TCP|1032|192.168.0.5|12345|10.9.9.9||3000|netbus.exe|CONTOSO\\GUEST|-1",
				UI(() => string.Join("|", Data.Rows[19].ItemArray)), "row 20");
			Equal("Log covers period between 3/7/2004,9:0:01 and 3/8/2004,14:3:00   Total records: 22", Label("lblFilter"), "label");
			Check(UI(() => Get<MenuItem>(MainForm, "mnuApplyCriteria").Enabled), "Apply criteria is enabled");
		}

		public static void ApplyCriteriaMarksRows()
		{
			OpenLog();
			ApplyCriteria();
			// The netbus.exe entry loaded NTDLL.DLL from another folder than the known module's
			Equal(-99, UI(() => Data.Rows[19]["BAD"]), "BAD of the netbus.exe entry");
			Equal(-1, UI(() => Data.Rows[0]["BAD"]), "BAD of an svchost.exe entry");
			// The interesting address 10.9.9.9 is painted red in the grid
			System.Drawing.Color cell = UI(delegate() {
				System.Drawing.Rectangle bounds = Grid.GetCellBounds(19, 7);
				using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(Grid.Width, Grid.Height))
				{
					Grid.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, Grid.Width, Grid.Height));
					return image.GetPixel(bounds.Right - 3, bounds.Top + 3);
				}
			});
			Equal(System.Drawing.Color.Red.ToArgb(), cell.ToArgb(), "colour of the 10.9.9.9 cell");

			// The "interesting" filter keeps the entries that match a criterion: netbus.exe and
			// the one run by CONTOSO\EVIL
			Equal("19,20", ShowInteresting(), "rows shown");
			Equal("Data filtered: \"interesting data\" only   records: 2", Label("lblFilter"), "label");
		}

		// The module check marks the netbus.exe entry by its log number, whatever the view shows
		public static void ApplyCriteriaToFilteredData()
		{
			OpenLog();
			Filter("MODULE", "svchost.exe", false);
			ApplyCriteria();
			Equal(-99, UI(() => Data.Rows[19]["BAD"]), "BAD of the netbus.exe entry");
		}

		// A comment line before the known module
		static void ApplyCriteriaFromCommentedSettings_Setup()
		{
			File.WriteAllText(Path.Combine(WorkDir, "prparser.ini"), "Port Reporter Parser Settings\r\n\r\n[GOOD MODULES]\r\n; known modules\r\n%WINDIR%\\SYSTEM32\\NTDLL.DLL\r\n");
		}

		public static void ApplyCriteriaFromCommentedSettings()
		{
			OpenLog();
			ApplyCriteria();
			Equal("20", ShowInteresting(), "rows shown");
		}

		// A log without process columns: its second entry goes to 10.9.9.9 on TCP port 12345
		public static void ApplyCriteriaToLogWithoutProcesses()
		{
			OpenLog("PR-PORTS-noprocess.log");
			ApplyCriteria();
			Equal("2", ShowInteresting(), "rows shown");
			Equal("Data filtered: \"interesting data\" only   records: 1", Label("lblFilter"), "label");
		}

		static frmDetails DoubleClickRow(int row)
		{
			UI(() => Grid.CurrentRowIndex = row);
			Raise(Grid, "OnDoubleClick", EventArgs.Empty);
			frmDetails details = WaitForm<frmDetails>();
			// The warnings come last: "None", or each warning ending in a blank line
			WaitUntil("the details", () => Get<RichTextBox>(details, "rtbWarnings").Text == "None" || Get<RichTextBox>(details, "rtbWarnings").Text.EndsWith("\n\n"));
			return details;
		}

		public static void DoubleClickShowsDetails()
		{
			OpenLog();
			frmDetails details = DoubleClickRow(0);
			Equal("1234|svchost.exe|NT AUTHORITY\\SYSTEM", UI(() => Get<TextBox>(details, "LogProcID").Text.Trim() + "|" +
				Get<TextBox>(details, "LogProcName").Text + "|" + Get<TextBox>(details, "tbUserContext").Text), "process and account");
			Check(UI(() => Get<RichTextBox>(details, "txtData").Text).StartsWith("SERVICE NAME: RPCSS"), "details text from the PR-PIDS log");
			Click(details, "button1");
			WaitUntil("the details to close", () => !details.Visible);
		}

		// CONTOSO\EVIL is the second of two accounts in prparser.ini, which lists one IP address
		public static void DetailsWarnOfInterestingAccount()
		{
			OpenLog();
			ApplyCriteria();
			frmDetails details = DoubleClickRow(18);
			Equal(System.Drawing.Color.Red, UI(() => Get<TextBox>(details, "tbUserContext").ForeColor), "colour of the account");
			Equal("Warning: an \"interesting\" user account was used: CONTOSO\\EVIL\n  Description: evil account\n\n",
				UI(() => Get<RichTextBox>(details, "rtbWarnings").Text), "warnings");
			Click(details, "button1");
			WaitUntil("the details to close", () => !details.Visible);
			// netbus.exe talks to 10.9.9.9 on the listed TCP port 12345
			details = DoubleClickRow(19);
			Check(UI(() => Get<RichTextBox>(details, "rtbWarnings").Text).Contains("Warning: TCP Port 12345 was communicating with this system\n"), "port warning");
		}

		static frmIniMaint OpenSettings(int tab)
		{
			Click(MainForm, "mnuSettings");
			frmIniMaint settings = WaitForm<frmIniMaint>();
			// The lists fill while the window shows; the accounts come after all lists but one
			WaitUntil("the lists filled", () => settings.lstBadUsers.Items.Count == 2);
			UI(() => settings.tabControl1.SelectedIndex = tab);
			return settings;
		}

		// Fills an Add dialog and presses OK; returns the caption of the message it shows, if any
		static string Add(Form dialog, string value, string description, bool refused)
		{
			SetText(dialog, "txtBadValue", value);
			SetText(dialog, "txtDescription", description);
			Click(dialog, "btnSave");
			if (refused)
				return Answer("OK");
			WaitUntil("the dialog to close", () => !dialog.Visible);
			return null;
		}

		static string[] Rows(ListView list)
		{
			return UI(() => list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray());
		}

		// Closes the settings window, which saves the changes, and returns prparser.ini's lines
		static string[] CloseSettings(frmIniMaint settings, string closeButton)
		{
			Click(settings, closeButton);
			Equal("Changes Saved", Answer("OK"), "message on closing");
			WaitUntil("the settings to close", () => !settings.Visible);
			return File.ReadAllLines(Path.Combine(WorkDir, "prparser.ini"));
		}

		public static void AddKnownGoodModule()
		{
			CancelFile();
			frmIniMaint settings = OpenSettings(0);
			Click(settings, "btnAddGoodMods");
			Form dialog = WaitForm<frmAddGoodMods>();
			SetText(dialog, "txtGoodMod", "l:\\windows\\system32\\kernel32.dll");
			Click(dialog, "btnSave");
			WaitUntil("the dialog to close", () => !dialog.Visible);
			Check(CloseSettings(settings, "button1").Contains("L:\\WINDOWS\\SYSTEM32\\KERNEL32.DLL"), "the module is in prparser.ini");
		}

		public static void AddModuleToLookFor()
		{
			OpenLog();
			frmIniMaint settings = OpenSettings(1);
			Click(settings, "btnAddBadMods");
			Form dialog = WaitForm<frmAddBadMods2>();
			Equal("Invalid Entry", Add(dialog, " ", "", true), "message for an empty name");
			Check(UI(() => dialog.Visible), "the dialog stays open");
			Add(dialog, " notepad.exe ", "an editor", false);
			WaitUntil("the module is listed", () => Rows(settings.lstBadMods).Contains("NOTEPAD.EXE|an editor"));
			Check(CloseSettings(settings, "btnCloseMods").Contains("NOTEPAD.EXE,an editor"), "the module is in prparser.ini");

			// The entry run as notepad.exe is now interesting
			ApplyCriteria();
			Equal("19,20,22", ShowInteresting(), "rows shown");
		}

		public static void AddPortToLookFor()
		{
			CancelFile();
			frmIniMaint settings = OpenSettings(3);
			Click(settings, "btnAddBadPorts");
			Form dialog = WaitForm<frmAddBadPorts2>();
			Equal("Invalid Entry", Add(dialog, "65536", "", true), "message for a port out of range");
			UI(() => Get<ComboBox>(dialog, "cboProtocol").SelectedItem = "UDP");
			Add(dialog, "31337", "back door", false);
			WaitUntil("the port is listed", () => Rows(settings.lstBadPorts).Contains("31337|UDP|back door"));
			Check(CloseSettings(settings, "btnClosePorts").Contains("31337,UDP,back door"), "the port is in prparser.ini");
		}

		public static void AddAddressToLookFor()
		{
			CancelFile();
			frmIniMaint settings = OpenSettings(2);
			Click(settings, "btnAddBadIPs");
			Add(WaitForm<frmAddBadIPs>(), "192.168.", "", false);
			WaitUntil("the address is listed", () => Rows(settings.lstBadIPs).Contains("192.168.|none"));
			Check(CloseSettings(settings, "btnClose").Contains("192.168.,none"), "the address is in prparser.ini");
		}

		public static void AddAccountToLookFor()
		{
			CancelFile();
			frmIniMaint settings = OpenSettings(4);
			Click(settings, "btnAddBadUsers");
			Form dialog = WaitForm<frmAddBadUsers>();
			Equal("Duplicate entry", Add(dialog, "contoso\\guest", "", true), "message for a listed account");
			Add(dialog, "contoso\\bob", "a user", false);
			WaitUntil("the account is listed", () => Rows(settings.lstBadUsers).Contains("CONTOSO\\BOB|a user"));
			Check(CloseSettings(settings, "btnCloseUsers").Contains("CONTOSO\\BOB,a user"), "the account is in prparser.ini");
		}

		public static void AddHostNameToLookFor()
		{
			CancelFile();
			frmIniMaint settings = OpenSettings(5);
			Click(settings, "btnAddHost");
			Add(WaitForm<frmAddBadHosts>(), "evil.example.com", "a host", false);
			WaitUntil("the host name is listed", () => Rows(settings.lstBadHosts).Contains("EVIL.EXAMPLE.COM|a host"));
			Check(CloseSettings(settings, "btnCloseName").Contains("EVIL.EXAMPLE.COM,a host"), "the host name is in prparser.ini");
		}

		// Logs from a system with other folders: the override is saved with the criteria
		public static void ConfigurationOverridesFolders()
		{
			CancelFile();
			frmIniMaint settings = OpenSettings(0);
			Click(settings, "btnConfig");
			frmAdvConfig config = WaitForm<frmAdvConfig>();
			UI(delegate() {
				Get<CheckBox>(config, "cbOverride").Checked = true;
				Get<TextBox>(config, "tbwindir").Text = "D:\\WINNT";
			});
			Click(config, "btnClose");
			Equal("Changes applied", Answer("OK"), "message on closing");
			WaitUntil("the configuration to close", () => !config.Visible);
			string[] ini = CloseSettings(settings, "button1");
			Check(ini.Contains("[OVERRIDE]") && ini.Contains("%WINDIR%=D:\\WINNT") && !ini.Any(l => l.StartsWith("%SYSTEMROOT%")), "prparser.ini: " + string.Join(" | ", ini));
		}

		public static void FindInCriteria()
		{
			CancelFile();
			frmIniMaint settings = OpenSettings(4);
			Click(settings, "menuItem1");
			strFind find = WaitForm<strFind>();
			SetText(find, "txtFind", "guest");
			Click(find, "btnFindNext");
			WaitUntil("the account selected", () => settings.lstBadUsers.SelectedIndices.Count == 1 && settings.lstBadUsers.SelectedIndices[0] == 1);
			Click(find, "btnFindNext");
			Equal("Text not found", Answer("OK"), "message when nothing further matches");
		}

		static void Filter(string column, string value, bool matching)
		{
			Click(MainForm, "mnuFilter");
			frmFilters filters = WaitForm<frmFilters>();
			UI(delegate() {
				Get<ComboBox>(filters, "cboColumn").SelectedItem = column;
				Get<TextBox>(filters, "txtValue").Text = value;
				Get<RadioButton>(filters, matching ? "rbFilterIn" : "rbFilterOut").Checked = true;
			});
			Click(filters, "btnOK");
			WaitUntil("the filter dialog to close", () => !filters.Visible);
		}

		public static void FilterData()
		{
			OpenLog();
			Filter("MODULE", "svchost.exe", true);
			Equal("Data filtered: MODULE equals svchost.exe   records: 10", Label("lblFilter"), "label");
			Equal(10, RowCount(), "rows shown");
			Filter("PROTOCOL", "UDP", false);
			Equal("Data filtered: PROTOCOL does NOT equal UDP   records: 20", Label("lblFilter"), "label");
			Equal(20, RowCount(), "rows shown");
		}

		// Only this machine's addresses are looked up
		public static void ResolveAllRemoteAddresses()
		{
			OpenLog();
			Filter("REMOTE IP ADDRESS", "10.9.9.9", false);
			Click(MainForm, "mnuResolveIPs");
			Equal("Resolving All IP Addresses", Answer("Yes"), "confirmation");
			frmResolvedNames names = WaitForm<frmResolvedNames>();
			string[] rows = Rows(Get<ListView>(names, "lvNames"));
			Check(rows.Contains("0.0.0.0|localhost") && rows.Contains("127.0.0.1|localhost"), "names listed: " + string.Join(", ", rows));
			Equal("localhost", UI(() => Grid[18, 8]), "remote name in the grid");
		}

		// 127.0.0.2 is looked up itself, not given the name cached for 127.0.0.22
		static void ResolveAddressThatStartsAnother_Setup()
		{
			string log = Path.Combine(WorkDir, "PR-PORTS-test.log");
			File.WriteAllText(log, File.ReadAllText(log).Replace("12345,10.9.9.9", "12345,127.0.0.22").Replace("1034,127.0.0.1", "1034,127.0.0.2"));
		}

		public static void ResolveAddressThatStartsAnother()
		{
			OpenLog();
			Click(MainForm, "mnuResolveIPs");
			Equal("Resolving All IP Addresses", Answer("Yes"), "confirmation");
			string[] rows = Rows(Get<ListView>(WaitForm<frmResolvedNames>(), "lvNames"));
			Check(rows.Any(r => r.StartsWith("127.0.0.22|")) && rows.Any(r => r.StartsWith("127.0.0.2|")), "names listed: " + string.Join(", ", rows));
		}

		public static void PortQryRemoteAddress()
		{
			System.Net.Sockets.TcpListener listening = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			listening.Start();
			System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			closed.Start();
			int open = ((System.Net.IPEndPoint)listening.LocalEndpoint).Port, shut = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();

			OpenLog();
			UI(() => Grid.CurrentRowIndex = 18);
			Click(MainForm, "mnuPortQry");
			frmPortQry query = WaitForm<frmPortQry>();
			Equal("127.0.0.1", UI(() => Get<TextBox>(query, "txtIP").Text), "address queried");
			Click(query, "btnQuery");
			Equal("No ports specified", Answer("OK"), "message for an empty port field");
			SetText(query, "txtPorts", open + "," + shut);
			Click(query, "btnQuery");
			string output = WaitFor("the output", () => Get<TextBox>(query, "txtOutput").Text != "" ? Get<TextBox>(query, "txtOutput").Text : null);
			Check(output.Contains("TCP port " + open + ": LISTENING\r\n") && output.Contains("TCP port " + shut + ": NOT LISTENING"), "output: " + output);
			listening.Stop();
		}

		static string Column(ListView list, int column)
		{
			return UI(() => string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text)));
		}

		public static void LogAnalysisData()
		{
			OpenLog();
			Click(MainForm, "mnuStats");
			frmExperts experts = WaitForm<frmExperts>();
			ListView ports = Get<ListView>(experts, "lvPortRank");
			WaitUntil("the port ranks", () => ports.Items.Count == 4);
			Equal("135|10|50%", UI(() => ports.Items[0].SubItems[1].Text + "|" + ports.Items[0].SubItems[2].Text + "|" + ports.Items[0].SubItems[3].Text), "rank of port 135");
			Equal("135,445,1031,1032", Column(ports, 1), "rank order until a header is clicked");
			// A click on a header sorts by its column, by value for counts; a second click reverses it
			Raise(ports, "OnColumnClick", new ColumnClickEventArgs(2));
			WaitUntil("sorted ascending", () => Column(ports, 2) == "1,1,8,10");
			Raise(ports, "OnColumnClick", new ColumnClickEventArgs(2));
			WaitUntil("sorted descending", () => Column(ports, 2) == "10,8,1,1");

			string report = Path.Combine(WorkDir, "report.txt");
			Click(experts, "btnSaveAll");
			ChooseFile(report);
			Equal("Data Saved", Answer("OK"), "message after saving");
			Check(File.ReadAllLines(report).Contains("TCP,135,10,50%"), "the report holds the port ranks");

			// The address menus of the Internet Explorer tree with no node selected
			TreeView tree = Get<TreeView>(experts, "treeView1");
			WaitUntil("the tree filled", () => tree.Nodes.Count == 1);
			UI(() => tree.SelectedNode = null);
			// PortQry opens nothing without an address, so its click runs to its end here
			UI(() => Get<MenuItem>(experts, "mnuPortQry2").PerformClick());
			Click(experts, "mnuResolveIP");
			Equal("No valid IP address to resolve", Answer("OK"), "message without a selected address");
		}

		// The analysis lists show their rank order until a header is clicked, however long they are
		public static void ColumnSorterKeepsRankOrder()
		{
			CancelFile();
			string order = UI(delegate() {
				using (Form form = new Form())
				{
					ListView list = new ListView();
					list.View = View.Details;
					list.Columns.Add("rank");
					list.ListViewItemSorter = new ListViewColumnSorter();
					form.Controls.Add(list);
					form.Show();
					for (int i = 0; i < 40; i++)
						list.Items.Add(new ListViewItem(i.ToString()));
					return string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Text));
				}
			});
			Equal(string.Join(",", Enumerable.Range(0, 40)), order, "order of the items");
		}

		public static void FindInInitializationLog()
		{
			OpenLog();
			Click(MainForm, "mnuInitLogOpen");
			Equal("Port Reporter service initialization file", Answer("Yes"), "confirmation");
			frmInitLog initLog = WaitForm<frmInitLog>();
			RichTextBox text = Get<RichTextBox>(initLog, "txtData");
			// The window's load ends with the default cursor, after it has scanned the text
			WaitUntil("the log loaded", () => text.Text.Contains("netbus") && initLog.Cursor == Cursors.Default);
			Click(initLog, "mnuFind");
			strFindInit find = WaitForm<strFindInit>();
			SetText(find, "txtFind", "netbus");
			string content = UI(() => text.Text.ToUpper());
			Click(find, "btnFindNext");
			WaitUntil("the first occurrence selected", () => text.SelectionStart == content.IndexOf("NETBUS") && text.SelectionLength == 6);
			Click(find, "btnFindNext");
			WaitUntil("the next occurrence selected", () => text.SelectionStart == content.IndexOf("NETBUS", content.IndexOf("NETBUS") + 6));

			// \SystemRoot\System32\ntdll.dll names no drive, and the netbus.exe entry talks to
			// 10.9.9.9 on the listed TCP port 12345
			string warnings = UI(() => Get<RichTextBox>(initLog, "rtbWarnings").Text);
			Check(!warnings.Contains("NTDLL.DLL") && warnings.Contains("Warning: TCP Port 12345 was communicating with this system\n"), "warnings: " + warnings);
		}

		// The status bar paints its progress panel as a bar filled to Value's share of
		// Minimum..Maximum, in the panel's colour
		public static void StatusBarShowsProgress()
		{
			CancelFile();
			ProgressPanel panel = Get<ProgressPanel>(MainForm, "ProgressPanel");
			Control bar = Get<Control>(MainForm, "statusBar1");
			Func<int, System.Drawing.Color[]> paint = value => UI(delegate() {
				panel.Maximum = 101;
				panel.Value = value;
				using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(bar.Width, bar.Height))
				{
					bar.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, bar.Width, bar.Height));
					return new[] { image.GetPixel(panel.Width / 4, bar.Height / 2), image.GetPixel(panel.Width * 3 / 4, bar.Height / 2) };
				}
			});
			int blue = System.Drawing.Color.DarkBlue.ToArgb();
			System.Drawing.Color[] half = paint(51), none = paint(0);
			Check(half[0].ToArgb() == blue && half[1].ToArgb() != blue, "half the bar filled: " + half[0] + " " + half[1]);
			Check(none[0].ToArgb() != blue, "an empty bar below Minimum: " + none[0]);
		}

		public static void AboutBox()
		{
			CancelFile();
			Click(MainForm, "mnuHelpAbout");
			HelpAbout about = WaitForm<HelpAbout>();
			Check(UI(() => Get<Label>(about, "lblName").Text).Contains("Port Reporter Parser"), "the program's name");
			Click(about, "btnOK");
			WaitUntil("the About box to close", () => !about.Visible);
		}
	}
}
