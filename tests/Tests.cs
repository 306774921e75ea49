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
		static string Log { get { return Path.Combine(WorkDir, "PR-PORTS-test.log"); } }

		static DataTable Data { get { return Get<DataTable>(MainForm, "data"); } }
		static DataGrid Grid { get { return Get<DataGrid>(MainForm, "dataGrid1"); } }
		static string Label(string name) { return UI(() => Get<Label>(MainForm, name).Text); }
		static int RowCount() { return UI(() => ((CurrencyManager)MainForm.BindingContext[Grid.DataSource]).Count); }

		static void OpenLog()
		{
			ChooseFile(Log);
			WaitUntil("the log in the grid", () => Data.Rows.Count == 22);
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
	}
}
