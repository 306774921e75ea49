using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Timers;

//
// PR-Parser - Port Reporter Parser
//
// This parser opens logs generated from Port Reporter and examines 
// those logs for malicious programs and exports this information to 
// the user in an easy to read format
//
// After opening a "PR-Ports" log, this program will open the associated "PR-PIDS" log and compare
//   the modules and paths of each process with the paths and modules specified in the prparser.ini file.
// The program includes a graphical tool for updating the prparser.ini file with modules you see fit on your
//   computer.  Any module in the "modules" field of a PR-PORTS log will be tagged as suscpect if it is not 
//   in the "Known Good Modules" section of the prparser.ini file (unless, of course, that file is subsequently 
//   modified by the end user.)
//

namespace PRParser
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form 
	{
		/// <summary>
		/// Top menu bar; its items menuItem1 (File), menuItem10 (Edit), menuItem15 (Tools) and
		/// menuItem2 (Help) are the ones menuLockDown switches as a group.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem5;

		// Performed in two phases for hilite math
		public static bool bOverride = false;
		/// <summary>
		/// Set true once criteria have been applied; from then on menuItem6_Click offers to apply
		/// them again to each newly opened log.
		/// </summary>
		public static bool applyIni = false;
		/// <summary>
		/// True from the moment GetLogData accepts a file until menuItem16_Click starts applying
		/// criteria; while it is set, DataGridColoredTextBoxColumn.Paint draws every cell without
		/// matching, so no highlight appears on a fresh log.
		/// </summary>
		public static bool newLog = false;
		/// <summary>
		/// Raised by File &gt; Exit and by the form's Closing and Closed events; the long loops
		/// that pump messages check it and call Application.Exit, so closing the window during a
		/// task stops it.
		/// </summary>
		public static bool bCancel = false;

		// If no override, these are overridden by environment variables
		public static string SystemDrive = "C:";
		/// <summary>
		/// These four replace the %SYSTEMDRIVE%, %SYSTEMROOT%, %WINDIR% and %PROGRAMFILES% prefixes
		/// of known-good module entries in findBadDetails. frmMain_Load overwrites the defaults
		/// from the environment, and an [OVERRIDE] entry read by getIniData afterwards overwrites
		/// them again.
		/// </summary>
		public static string SystemRoot = "C:\\WINDOWS";
		public static string windir = "C:\\WINDOWS";
		public static string ProgramFiles = "C:\\Program Files";

		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.MenuItem menuItem6;

		// Array used to store known good modeules from prparser.ini file
		public static string[] goodMods = new string[50000];

		/// <summary>
		/// Row n holds one [SUSPICIOUS MODULES] entry: [n,0] is the name compared with cells, [n,1]
		/// the text after its first comma or "none". Entries are packed from index 0, so the first
		/// null in column 0 ends the list for Paint.
		/// </summary>
		public static Array badMods = Array.CreateInstance(typeof(String), 50000, 2);
		/// <summary>
		/// Laid out like badMods with a third column: [n,2] is the protocol that Paint requires the
		/// row to share, TCP unless the entry names one; getIniData shows how an entry is split.
		/// </summary>
		public static Array badPorts = Array.CreateInstance(typeof(String), 50000, 3);
		/// <summary>
		/// [INTERESTING IP ADDRESSES] entries; a cell matches when it starts with [n,0], so an
		/// entry may be a leading part of an address.
		/// </summary>
		public static Array badIPs = Array.CreateInstance(typeof(String), 50000, 2);
		/// <summary>
		/// [INTERESTING ACCOUNTS] entries, laid out like badMods and compared for exact,
		/// case-insensitive equality.
		/// </summary>
		public static Array badUsers = Array.CreateInstance(typeof(String), 50000, 2);
		/// <summary>
		/// [INTERESTING NAMES] entries, laid out and compared the same way as badUsers.
		/// </summary>
		public static Array badNames = Array.CreateInstance(typeof(String), 50000, 2);
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem7;

		//
		// End of variables needed for hilite
		//

		private System.Windows.Forms.ContextMenu ctmGeneral;
		/// <summary>
		/// Hidden read-only box used to reach the clipboard: menuItem8_Click fills its Text, then
		/// SelectAll and Copy put it on the clipboard.
		/// </summary>
		private System.Windows.Forms.TextBox txtCopy;
		private System.Windows.Forms.MenuItem ctmFilterIn;
		private System.Windows.Forms.MenuItem ctmFilterOut;
		private System.Windows.Forms.MenuItem ctmClearAll;
		/// <summary>
		/// Top-left label showing the period a log covers, or the active filter and the view's
		/// record count.
		/// </summary>
		private System.Windows.Forms.Label lblFilter;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.MenuItem mnuInitLogOpen;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn12;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11;
		private System.Windows.Forms.RichTextBox txtBad;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem mnuFilter;
		private System.Windows.Forms.MenuItem mnuClearFilter;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem mnuApplyCriteria;
		/// <summary>
		/// Status bar whose only panel is the progress bar; every step checks Value against Maximum
		/// - 1 first so Value stays in range, and Invalidate makes the owner-drawn panel repaint.
		/// </summary>
		private ClassStatusBar statusBar1;
		private ProgressPanel ProgressPanel;
		private System.Windows.Forms.MenuItem mnuResolveIPs;
		private System.Windows.Forms.MenuItem mnuStats;
		private System.Windows.Forms.MenuItem mnuInterestingFilter;
		private System.Windows.Forms.MenuItem mnuAllFilters;

		/// <summary>
		/// Text of the PIDS log's operating-system line, captured by dataGrid1_DoubleClick and
		/// handed to the detail and initialization-log windows; "Windows" until a detail view has
		/// read it.
		/// </summary>
		string osver = "Windows";
		/// <summary>
		/// portFile is the opened PR-PORTS path; pidFile and initFile are built from it by renaming
		/// the prefix and are read later by the details, criteria, svchost and initialization-log
		/// code.
		/// </summary>
		string portFile, pidFile, initFile, tempBad;

		// Objects and datasets
		System.Data.DataTable data = new DataTable("MyTable");

		/// <summary>
		/// Folder searched for prparser.ini: the process's current directory when the form loads.
		/// </summary>
		public static string iniDir;
		/// <summary>
		/// Column name and value used by extFilterIn and extFilterOut; they must be set before
		/// either is called.
		/// </summary>
		public static string filterCol;
		public static string filterData;

		/// <summary>
		/// Screen position of the last right-button press on the grid, or (-1,-1) after any other
		/// press; each context-menu handler hit-tests it to find the cell the menu was opened on.
		/// </summary>
		Point rightMouseDownPoint;

		/// <summary>
		/// TCP or UDP, taken from the last cell Paint saw holding one of those words; the port test
		/// in Paint compares each suspicious port's protocol against it.
		/// </summary>
		public static string curProt = null;
		/// <summary>
		/// View created for each loaded log and bound to the grid; the currency manager's List
		/// returns this same object, so filters and sorts set through it apply here.
		/// </summary>
		DataView dataView;
		private System.Windows.Forms.MenuItem mnuCopy;
		private System.Windows.Forms.MenuItem mnuResolve;
		private System.Windows.Forms.MenuItem mnuFilterInt;
		private System.Windows.Forms.MenuItem mnuGoogleProc;
		private System.Windows.Forms.MenuItem mnuProperties;
		private System.Windows.Forms.MenuItem mnuSam;
		private System.Windows.Forms.MenuItem mnuSettings;
		private System.Windows.Forms.Label lblSettingsStatus;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuPortQry;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn13;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.MenuItem mnuResetGrid;
		private System.Windows.Forms.MenuItem mnuMSNSearch;

		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuInitLogOpen = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.mnuFilter = new System.Windows.Forms.MenuItem();
			this.mnuClearFilter = new System.Windows.Forms.MenuItem();
			this.mnuInterestingFilter = new System.Windows.Forms.MenuItem();
			this.mnuSettings = new System.Windows.Forms.MenuItem();
			this.mnuResetGrid = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.mnuApplyCriteria = new System.Windows.Forms.MenuItem();
			this.mnuStats = new System.Windows.Forms.MenuItem();
			this.mnuResolveIPs = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.ctmGeneral = new System.Windows.Forms.ContextMenu();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuAllFilters = new System.Windows.Forms.MenuItem();
			this.ctmFilterIn = new System.Windows.Forms.MenuItem();
			this.ctmFilterOut = new System.Windows.Forms.MenuItem();
			this.mnuFilterInt = new System.Windows.Forms.MenuItem();
			this.ctmClearAll = new System.Windows.Forms.MenuItem();
			this.mnuMSNSearch = new System.Windows.Forms.MenuItem();
			this.mnuGoogleProc = new System.Windows.Forms.MenuItem();
			this.mnuResolve = new System.Windows.Forms.MenuItem();
			this.mnuSam = new System.Windows.Forms.MenuItem();
			this.mnuPortQry = new System.Windows.Forms.MenuItem();
			this.mnuProperties = new System.Windows.Forms.MenuItem();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn13 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.txtCopy = new System.Windows.Forms.TextBox();
			this.lblFilter = new System.Windows.Forms.Label();
			this.txtBad = new System.Windows.Forms.RichTextBox();
			this.statusBar1 = new ClassStatusBar();
			this.ProgressPanel = new ProgressPanel();
			this.lblSettingsStatus = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ProgressPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem10,
																					  this.menuItem15,
																					  this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem5,
																					  this.mnuExit});
			this.menuItem1.Text = "File";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 0;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem6,
																					  this.mnuInitLogOpen});
			this.menuItem5.Text = "File";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 0;
			this.menuItem6.Text = "Open Log File";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// mnuInitLogOpen
			// 
			this.mnuInitLogOpen.Enabled = false;
			this.mnuInitLogOpen.Index = 1;
			this.mnuInitLogOpen.Text = "Open Corresponding Service Initialization Log";
			this.mnuInitLogOpen.Click += new System.EventHandler(this.mnuInitLogOpen_Click);
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 1;
			this.mnuExit.Text = "Exit";
			this.mnuExit.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem14,
																					   this.mnuSettings,
																					   this.mnuResetGrid});
			this.menuItem10.Text = "Edit";
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 0;
			this.menuItem14.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuFilter,
																					   this.mnuClearFilter,
																					   this.mnuInterestingFilter});
			this.menuItem14.Text = "Filters";
			// 
			// mnuFilter
			// 
			this.mnuFilter.Enabled = false;
			this.mnuFilter.Index = 0;
			this.mnuFilter.Text = "Filter data...";
			this.mnuFilter.Click += new System.EventHandler(this.menuItem15_Click);
			// 
			// mnuClearFilter
			// 
			this.mnuClearFilter.Enabled = false;
			this.mnuClearFilter.Index = 1;
			this.mnuClearFilter.Text = "Clear all filters";
			this.mnuClearFilter.Click += new System.EventHandler(this.menuItem15_Click_1);
			// 
			// mnuInterestingFilter
			// 
			this.mnuInterestingFilter.Enabled = false;
			this.mnuInterestingFilter.Index = 2;
			this.mnuInterestingFilter.Text = "Show only rows with \"interesting\" data";
			this.mnuInterestingFilter.Click += new System.EventHandler(this.menuItem13_Click_3);
			// 
			// mnuSettings
			// 
			this.mnuSettings.Index = 1;
			this.mnuSettings.Text = "Criteria settings...";
			this.mnuSettings.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// mnuResetGrid
			// 
			this.mnuResetGrid.Enabled = false;
			this.mnuResetGrid.Index = 2;
			this.mnuResetGrid.Text = "Reset grid to default sort";
			this.mnuResetGrid.Click += new System.EventHandler(this.menuItem3_Click_5);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 2;
			this.menuItem15.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuApplyCriteria,
																					   this.mnuStats,
																					   this.mnuResolveIPs});
			this.menuItem15.Text = "Tools";
			// 
			// mnuApplyCriteria
			// 
			this.mnuApplyCriteria.Enabled = false;
			this.mnuApplyCriteria.Index = 0;
			this.mnuApplyCriteria.Text = "Apply criteria";
			this.mnuApplyCriteria.Click += new System.EventHandler(this.menuItem16_Click);
			// 
			// mnuStats
			// 
			this.mnuStats.Enabled = false;
			this.mnuStats.Index = 1;
			this.mnuStats.Text = "Log analysis data";
			this.mnuStats.Click += new System.EventHandler(this.menuItem13_Click_2);
			// 
			// mnuResolveIPs
			// 
			this.mnuResolveIPs.Enabled = false;
			this.mnuResolveIPs.Index = 2;
			this.mnuResolveIPs.Text = "Resolve all remote IPs";
			this.mnuResolveIPs.Click += new System.EventHandler(this.menuItem16_Click_1);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuHelpAbout});
			this.menuItem2.Text = "Help";
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.Index = 0;
			this.mnuHelpAbout.Text = "About Port Reporter Parser";
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.ContextMenu = this.ctmGeneral;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 16);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.PreferredColumnWidth = 95;
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(880, 480);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			this.dataGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseDown);
			this.dataGrid1.DoubleClick += new System.EventHandler(this.dataGrid1_DoubleClick);
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
			this.dataGrid1.Navigate += new System.Windows.Forms.NavigateEventHandler(this.dataGrid1_Navigate);
			// 
			// ctmGeneral
			// 
			this.ctmGeneral.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuCopy,
																					   this.mnuAllFilters,
																					   this.mnuMSNSearch,
																					   this.mnuGoogleProc,
																					   this.mnuResolve,
																					   this.mnuSam,
																					   this.mnuPortQry,
																					   this.mnuProperties});
			// 
			// mnuCopy
			// 
			this.mnuCopy.Enabled = false;
			this.mnuCopy.Index = 0;
			this.mnuCopy.Text = "Copy";
			this.mnuCopy.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// mnuAllFilters
			// 
			this.mnuAllFilters.Enabled = false;
			this.mnuAllFilters.Index = 1;
			this.mnuAllFilters.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.ctmFilterIn,
																						  this.ctmFilterOut,
																						  this.mnuFilterInt,
																						  this.ctmClearAll});
			this.mnuAllFilters.Text = "Filter";
			// 
			// ctmFilterIn
			// 
			this.ctmFilterIn.Index = 0;
			this.ctmFilterIn.Text = "Show only rows with values that match this one";
			this.ctmFilterIn.Click += new System.EventHandler(this.ctmFilterIn_Click);
			// 
			// ctmFilterOut
			// 
			this.ctmFilterOut.Index = 1;
			this.ctmFilterOut.Text = "Show only rows with values that do not match this one";
			this.ctmFilterOut.Click += new System.EventHandler(this.ctmFilterOut_Click);
			// 
			// mnuFilterInt
			// 
			this.mnuFilterInt.Enabled = false;
			this.mnuFilterInt.Index = 2;
			this.mnuFilterInt.Text = "Show only rows with \"interesting\" data";
			this.mnuFilterInt.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// ctmClearAll
			// 
			this.ctmClearAll.Index = 3;
			this.ctmClearAll.Text = "Clear all filters";
			this.ctmClearAll.Click += new System.EventHandler(this.ctmClearAll_Click);
			// 
			// mnuMSNSearch
			// 
			this.mnuMSNSearch.Enabled = false;
			this.mnuMSNSearch.Index = 2;
			this.mnuMSNSearch.Text = "MSN Search Process Name";
			this.mnuMSNSearch.Click += new System.EventHandler(this.mnuMSNSearch_Click);
			// 
			// mnuGoogleProc
			// 
			this.mnuGoogleProc.Enabled = false;
			this.mnuGoogleProc.Index = 3;
			this.mnuGoogleProc.Text = "Google Search Process Name";
			this.mnuGoogleProc.Click += new System.EventHandler(this.menuItem3_Click_1);
			// 
			// mnuResolve
			// 
			this.mnuResolve.Enabled = false;
			this.mnuResolve.Index = 4;
			this.mnuResolve.Text = "Resolve Remote IP Address";
			this.mnuResolve.Click += new System.EventHandler(this.menuItem12_Click_1);
			// 
			// mnuSam
			// 
			this.mnuSam.Enabled = false;
			this.mnuSam.Index = 5;
			this.mnuSam.Text = "Whois Remote IP Address";
			this.mnuSam.Click += new System.EventHandler(this.mnuSam_Click);
			// 
			// mnuPortQry
			// 
			this.mnuPortQry.Enabled = false;
			this.mnuPortQry.Index = 6;
			this.mnuPortQry.Text = "PortQry Remote IP Address...";
			this.mnuPortQry.Click += new System.EventHandler(this.mnuPortQry_Click);
			// 
			// mnuProperties
			// 
			this.mnuProperties.Enabled = false;
			this.mnuProperties.Index = 7;
			this.mnuProperties.Text = "Properties";
			this.mnuProperties.Click += new System.EventHandler(this.menuItem3_Click_4);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn12,
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2,
																												  this.dataGridTextBoxColumn3,
																												  this.dataGridTextBoxColumn4,
																												  this.dataGridTextBoxColumn5,
																												  this.dataGridTextBoxColumn6,
																												  this.dataGridTextBoxColumn7,
																												  this.dataGridTextBoxColumn13,
																												  this.dataGridTextBoxColumn8,
																												  this.dataGridTextBoxColumn9,
																												  this.dataGridTextBoxColumn10,
																												  this.dataGridTextBoxColumn11});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "MyTable";
			// 
			// dataGridTextBoxColumn12
			// 
			this.dataGridTextBoxColumn12.Format = "";
			this.dataGridTextBoxColumn12.FormatInfo = null;
			this.dataGridTextBoxColumn12.HeaderText = "Log Number";
			this.dataGridTextBoxColumn12.MappingName = "log";
			this.dataGridTextBoxColumn12.Width = 0;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Date";
			this.dataGridTextBoxColumn1.MappingName = "date";
			this.dataGridTextBoxColumn1.Width = 55;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Time";
			this.dataGridTextBoxColumn2.MappingName = "time";
			this.dataGridTextBoxColumn2.Width = 55;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Protocol";
			this.dataGridTextBoxColumn3.MappingName = "protocol";
			this.dataGridTextBoxColumn3.Width = 60;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Local Port";
			this.dataGridTextBoxColumn4.MappingName = "local port";
			this.dataGridTextBoxColumn4.Width = 65;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "Local IP";
			this.dataGridTextBoxColumn5.MappingName = "local IP address";
			this.dataGridTextBoxColumn5.Width = 90;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "Remote Port";
			this.dataGridTextBoxColumn6.MappingName = "remote port";
			this.dataGridTextBoxColumn6.Width = 70;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "Remote IP";
			this.dataGridTextBoxColumn7.MappingName = "remote IP address";
			this.dataGridTextBoxColumn7.Width = 90;
			// 
			// dataGridTextBoxColumn13
			// 
			this.dataGridTextBoxColumn13.Format = "";
			this.dataGridTextBoxColumn13.FormatInfo = null;
			this.dataGridTextBoxColumn13.HeaderText = "Remote Name";
			this.dataGridTextBoxColumn13.MappingName = "Remote Name";
			this.dataGridTextBoxColumn13.Width = 150;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Format = "";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "PID";
			this.dataGridTextBoxColumn8.MappingName = "PID";
			this.dataGridTextBoxColumn8.Width = 40;
			// 
			// dataGridTextBoxColumn9
			// 
			this.dataGridTextBoxColumn9.Format = "";
			this.dataGridTextBoxColumn9.FormatInfo = null;
			this.dataGridTextBoxColumn9.HeaderText = "Module";
			this.dataGridTextBoxColumn9.MappingName = "module";
			this.dataGridTextBoxColumn9.Width = 110;
			// 
			// dataGridTextBoxColumn10
			// 
			this.dataGridTextBoxColumn10.Format = "";
			this.dataGridTextBoxColumn10.FormatInfo = null;
			this.dataGridTextBoxColumn10.HeaderText = "Account";
			this.dataGridTextBoxColumn10.MappingName = "user context";
			this.dataGridTextBoxColumn10.Width = 200;
			// 
			// dataGridTextBoxColumn11
			// 
			this.dataGridTextBoxColumn11.Format = "";
			this.dataGridTextBoxColumn11.FormatInfo = null;
			this.dataGridTextBoxColumn11.HeaderText = "BAD";
			this.dataGridTextBoxColumn11.MappingName = "BAD";
			this.dataGridTextBoxColumn11.ReadOnly = true;
			this.dataGridTextBoxColumn11.Width = 0;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem7});
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
			this.menuItem7.Text = "Google this";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// txtCopy
			// 
			this.txtCopy.Location = new System.Drawing.Point(592, 32);
			this.txtCopy.MaxLength = 150000;
			this.txtCopy.Name = "txtCopy";
			this.txtCopy.ReadOnly = true;
			this.txtCopy.Size = new System.Drawing.Size(32, 20);
			this.txtCopy.TabIndex = 1;
			this.txtCopy.TabStop = false;
			this.txtCopy.Text = "";
			this.txtCopy.Visible = false;
			// 
			// lblFilter
			// 
			this.lblFilter.Location = new System.Drawing.Point(0, 0);
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Size = new System.Drawing.Size(456, 16);
			this.lblFilter.TabIndex = 2;
			// 
			// txtBad
			// 
			this.txtBad.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtBad.Location = new System.Drawing.Point(744, 16);
			this.txtBad.Name = "txtBad";
			this.txtBad.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.txtBad.TabIndex = 3;
			this.txtBad.TabStop = false;
			this.txtBad.Text = "richTextBox1";
			this.txtBad.Visible = false;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 499);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.ProgressPanel});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(886, 16);
			this.statusBar1.SizingGrip = false;
			this.statusBar1.TabIndex = 4;
			// 
			// ProgressPanel
			// 
			this.ProgressPanel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.ProgressPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.ProgressPanel.Maximum = 100;
			this.ProgressPanel.Minimum = 1;
			this.ProgressPanel.MinWidth = 400;
			this.ProgressPanel.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.ProgressPanel.Value = 0;
			this.ProgressPanel.Width = 870;
			// 
			// lblSettingsStatus
			// 
			this.lblSettingsStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSettingsStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSettingsStatus.Location = new System.Drawing.Point(552, 0);
			this.lblSettingsStatus.Name = "lblSettingsStatus";
			this.lblSettingsStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblSettingsStatus.Size = new System.Drawing.Size(320, 16);
			this.lblSettingsStatus.TabIndex = 5;
			this.lblSettingsStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(886, 515);
			this.Controls.Add(this.lblSettingsStatus);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.lblFilter);
			this.Controls.Add(this.txtCopy);
			this.Controls.Add(this.dataGrid1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.Text = "Port Reporter Parser";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.Closed += new System.EventHandler(this.frmMain_Closed);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProgressPanel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms and the clipboard copy in menuItem8_Click both need a single-threaded
		/// apartment.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new frmMain());
		}

		/// <summary>
		/// File &gt; Exit raises bCancel first so any loop still pumping messages stops, then ends
		/// the application.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			bCancel = true;

			Application.Exit();
		}

		/// <summary>
		/// Runs once at startup: prepares the criteria arrays, the four path variables and
		/// prparser.ini, then opens the log dialog straight away through GetLogData.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// Load known good array with NULLS
			try
			{
				goodMods.Initialize();	
				badMods.Initialize();
				badIPs.Initialize();
				badPorts.Initialize();
				badUsers.Initialize();
				badNames.Initialize();

				// Load paths and ini
				iniDir = System.Environment.CurrentDirectory;

				String	strValue;

				// Each environment value replaces the built-in default only when the variable
				// exists.
				strValue = System.Environment.GetEnvironmentVariable("SystemDrive");
				if( strValue != null )
					SystemDrive = strValue;

				strValue = System.Environment.GetEnvironmentVariable("SystemRoot");
				if( strValue != null )
					SystemRoot = strValue;

				strValue = System.Environment.GetEnvironmentVariable("windir");
				if( strValue != null )
					windir = strValue;

				strValue = System.Environment.GetEnvironmentVariable("ProgramFiles");
				if( strValue != null )
					ProgramFiles = strValue;

				// Called after the environment reads, so an [OVERRIDE] entry in prparser.ini takes
				// precedence over the environment.
				getIniData(iniDir);

				// Shows the open dialog immediately; a result of 1 means no log was loaded.
				int logStatus = GetLogData();

				ProgressPanel.Value = 0;
				statusBar1.Invalidate();

				lblSettingsStatus.Text = "Criteria has not been applied to this data";

				// If no log file was selected, return here.
				if( logStatus == 1 )
					return ;

				// The tooltip is only attached once a log has been loaded.
				System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
				toolTip1.SetToolTip(this.dataGrid1,"Right click grid for options");
			}
			catch (System.Exception ex) 
			{
				// Any exception escaping the steps above is shown with its full text.
				System.Windows.Forms.MessageBox.Show("An error was encountered opening and processing a log file\n " + ex, "Error", MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		//copy the row data from a string array to a row variable
		private DataRow CopyRowData(string[] source, DataRow target)
		{
			// Copies fields to columns by position. A field past the table's last column raises
			// IndexOutOfRangeException, which ends the copy and keeps what was already set;
			// columns a short row never reaches keep their defaults, so BAD stays -1.
			try
			{
				for(int i=0; i<source.Length; i++)
				{
					target[i] = source[i];
				}
			}
			catch (IndexOutOfRangeException)
			{
				//blanks in the data set can cause this error.
				//Eg. if the PID was blank a PID column is not added
				//this will cause the array to come back short and an exception
				//will be thrown
				return target;
			}
			return target;
			
		}

		/// <summary>
		/// Asks for a PR-PORTS log, rebuilds the table's columns from the file's label line and
		/// adds one row per log entry, then binds a new DataView and records the companion PIDS and
		/// INITIAL paths. Returns 0 after a load, even of an empty log, and 1 when the dialog is
		/// cancelled, a format check fails or an exception is caught; callers treat 1 as "nothing
		/// new loaded".
		/// </summary>
		public int GetLogData()
		{
			string curLine;
			string row;
			string sDate = null, eDate = null;
			int line, i;
			OpenFileDialog openFileDialog1 = null;
			StreamReader sr = null;

			string sMsg, sTitle;
			MessageBoxButtons btns;
			int j;

			try
			{
				ProgressPanel.Value = 0;

				openFileDialog1 = new OpenFileDialog();

				openFileDialog1.Filter = 
					"Log Files|PR-PORTS-*.log";
				openFileDialog1.Title = "Select a Port Reporter Log File";

				// Reads the SystemRoot variable itself rather than the SystemRoot field, so an
				// [OVERRIDE] entry does not move the dialog's starting folder.
				openFileDialog1.InitialDirectory = 
					System.Environment.GetEnvironmentVariable("SystemRoot") 
					+ "\\system32\\LogFiles\\PortReporter";


				DialogResult result = openFileDialog1.ShowDialog();

				if (result == DialogResult.OK)
				{
					// File.OpenText raises when the file is not found or is locked; the catch
					// below tells these cases apart by message text.
					sr = File.OpenText(openFileDialog1.FileName);
					curLine = sr.ReadLine();
					// The first line must carry the log title prefix; a file that fails this check
					// is rejected before the current table is cleared, so the grid keeps its
					// previous log.
					if( !curLine.StartsWith("Port Reporter"))
					{
						sMsg =
							"PRParser cannot read the log file you opened because it cannot understand the file's format.";
						sTitle = "Unrecognized log file format";
						btns = MessageBoxButtons.OK;
						MessageBox.Show(this, sMsg, sTitle, btns);
						return 1;
					}

					//Calculates a value for progress bar max value
					//Then sets that value
					calcProgressMax(openFileDialog1.FileName);
			
					// A new load starts uncoloured: Paint skips matching until Apply criteria
					// clears this flag.
					newLog = true;

					// should be version line "Port Reporter Version 1.01 Log File"
					// Skip 3 lines
					for(line=0; line<3; line++)
					{
						// With the title line already read, skipping three more leaves the reader
						// at the fifth line, which must be exactly "Log format:".
						sr.ReadLine();
					}

					// Should be "Log format:" line
					curLine = sr.ReadLine();
					if( curLine != "Log format:" )
					{
						sMsg = "PRParser cannot read the log file you opened because it cannot understand the file's format.";
						sTitle = "Unrecognized log file format";
						btns = MessageBoxButtons.OK;
						MessageBox.Show(this, sMsg, sTitle, btns);
						return 1;
					}

					// Log style line, eg "logno,date,time,protocol,localport,localip,remoteport,remoteip,pid,process,user"
					using(sr)
					{
						row = "";
						curLine = "log";
						// Clearing rows and then columns discards the previous log's schema, so a
						// log with or without PID data gets its own column set.
						this.data.Clear();
						this.data.Columns.Clear();
						// Columns were just cleared, so this block always runs: LOG (Int32,
						// read-only) first, one String column per label, REMOTE NAME right after
						// REMOTE IP ADDRESS, and BAD (Int32) last. With the full label set that is
						// 13 columns, LOG at 0 and BAD at 12, the indexes the filter, copy and
						// criteria code use; for tables of ten columns or fewer that code uses BAD
						// at 9.
						if (((data.Columns).Count == 0) || (dataGrid1.VisibleColumnCount != 12 && dataGrid1.VisibleColumnCount != 8) )
						{
							DataColumn column = new DataColumn(curLine.ToUpper(), typeof(System.Int32));
							column.ReadOnly = true;
							column.Unique = false;
							data.Columns.Add(column);

							curLine = sr.ReadLine();

							// The label line read here names the log's data fields in order.
							string[] label =curLine.Split(',');
						
							foreach (string lbl in label )
							{
								// Column names are the upper-cased labels; the filter handlers
								// name these same columns in their filter text.
								column = new DataColumn(lbl.ToUpper(), typeof(System.String));
								data.Columns.Add(column);
								// The comparison is made on the upper-cased label, so the file's
								// own capitalisation does not matter.
								if(lbl.ToUpper() == "REMOTE IP ADDRESS")
								{
									column = new DataColumn("REMOTE NAME", typeof(System.String));
									data.Columns.Add(column);
								}
							}

							column = new DataColumn("BAD", typeof(System.Int32));
							column.ReadOnly = false;
							column.Unique = false;
							// -1 means "not marked"; the criteria code writes -99, and the
							// "interesting" filter selects exactly that value.
							column.DefaultValue = -1;
							data.Columns.Add(column);
						}


						// next log entry
						line = 1;

						// Discards the line that follows the labels before the first entry.
						curLine = sr.ReadLine();

						// Each pass turns one log entry into one table row.
						while ((row = sr.ReadLine()) != null)
						{
							// One blank line is stepped over; a second blank, the end-of-log
							// marker line or end of file stops the read.
							if (row == "")
								row = sr.ReadLine();

							// have to guard here or exception will be thrown trying to take action
							// on more lines due to EOF 
							if(row == "" || row == "========= end of log file ========= " || row == null)
								break;

							// curLine is reused as the "n," prefix. Numbering starts at 1 and
							// follows file order, which is what findBadDetails relies on when it
							// maps a log number to table row n - 1.
							curLine = line.ToString() + ",";

							// track first and last log dates for labeling
							if(curLine == "1,")
							{
								// The first row sets sDate and every later row overwrites eDate,
								// so the label shows the first and last entries. Each takes the
								// raw text up to the first comma at or after index 10: a
								// ten-character date gives the date alone, while a shorter date
								// also takes in the time field.
								int cDate = row.IndexOf(",", 10);
								sDate = row.Substring(0,cDate);
							}
							else
							{
								int cDate = row.IndexOf(",", 10);
								eDate = row.Substring(0,cDate);
							}

							row = curLine + row;

							int myCnt1=0;
							int	myCnt2=0;
							int	myCnt3=0;

							// Finds the commas around DATE and TIME in the prefixed row: the first
							// ends the LOG prefix, so the date lies between the first and second
							// commas and the time between the second and third.
							myCnt1 = row.IndexOf(',',0);
							myCnt2 = row.IndexOf(',',myCnt1+1);
							myCnt3 = row.IndexOf(',',myCnt2+1);

							if( myCnt1 != -1 || myCnt2 != -1 || myCnt3 != -1 )
							{
								string origDate = row.Substring( myCnt1+1, (myCnt2-myCnt1 - 1));
								// format_time_date pads one-character parts, so a time of 9:05:03
								// becomes 09:05:03; CalcRankTime later reads the hour before the
								// first colon of these padded values.
								string date = format_time_date( origDate );

								string origTime = row.Substring( myCnt2+1, (myCnt3-myCnt2 - 1));
								string time = format_time_date( origTime );

								// Replace swaps every occurrence of each original text in the row,
								// not only the one in its own field.
								row = row.Replace( origDate, date).Replace( origTime, time);
							}

							myCnt1=0;

							// Walks to the eighth comma of the prefixed row, the one after REMOTE
							// IP ADDRESS (counting LOG, DATE, TIME, PROTOCOL, LOCAL PORT, LOCAL IP
							// ADDRESS, REMOTE PORT, REMOTE IP ADDRESS), so the comma inserted
							// there gives the split row an empty field in the REMOTE NAME slot.
							for(int q=0; q<8; q++)
							{
								myCnt1 = row.IndexOf(',',myCnt1+1);
								if( myCnt1 == -1)
									myCnt1 = row.Length;

							}

							if( myCnt1 != -1 )
							{
								row = row.Insert(myCnt1, ",");
							}

							// Splitting on commas yields one field per column, and CopyRowData
							// places them by position.
							data.Rows.Add(CopyRowData(row.Split(','),data.NewRow()));

							line++;
							// One step per entry; calcProgressMax sized Maximum from the file's
							// line count, and DoEvents repaints the bar and keeps the window
							// responsive during a long load.
							if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
							{
								ProgressPanel.Value = ProgressPanel.Value + 1;
								statusBar1.Invalidate();
								Application.DoEvents();
							}
						}
					}

					data.AcceptChanges();

					// A new view per load; filters from an earlier log do not carry over because
					// they lived on the old view.
					dataView = new DataView(data);
					dataGrid1.DataSource = dataView;

					this.Text = "Port Reporter Parser - File Open: " + openFileDialog1.FileName;

					if( sDate != null && eDate != null)
					{

						// The currency manager counts the rows the bound view exposes, which is
						// every row at this point.
						CurrencyManager cnt = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];
						this.lblFilter.Text = "Log covers period between " + sDate + " and " + eDate +
							"   Total records: " + cnt.Count;
					}

					// Companion logs share the file name except for the prefix: PR-PORTS-x.log
					// gives PR-PIDS-x.log and PR-INITIAL-x.log in the same folder.
					portFile = openFileDialog1.FileName;
					pidFile = openFileDialog1.FileName ;
					pidFile = portFile.Replace( "PR-PORTS-","PR-PIDS-");
					initFile = openFileDialog1.FileName ;
					initFile = portFile.Replace("PR-PORTS-","PR-INITIAL-");

					// The web-search items and the initialization-log item depend on the MODULE
					// data, so they are enabled only when the grid shows more than 10 columns and
					// the table has more than 9.
					if( dataGrid1.VisibleColumnCount > 10 && data.Columns.Count > 9 )
					{
						mnuInitLogOpen.Enabled = true; //this menu option is disabled if we are not displaying program names
						mnuGoogleProc.Enabled = true;	// If we are not showing PIDs (8/9), then disable googling
						mnuMSNSearch.Enabled = true;	// or SVCHOST enum
					}

				}
				else if (result == DialogResult.Cancel)
				{
					ProgressPanel.Value = 0;
					statusBar1.Invalidate();
					return 1;
				}

				// Menus that act on any loaded data are enabled after every successful read,
				// including a log with no entries, which the block below then cuts back.
				mnuClearFilter.Enabled = true;
				mnuFilter.Enabled = true;
				mnuCopy.Enabled = true;
				mnuAllFilters.Enabled = true;
				mnuResolve.Enabled = true;
				mnuSam.Enabled = true;
				mnuPortQry.Enabled = true;
				mnuApplyCriteria.Enabled = true;
				mnuStats.Enabled = true;
				mnuResolveIPs.Enabled = true;
				mnuResetGrid.Enabled = true;

				// More than 11 columns means PID, MODULE and USER CONTEXT are present; Properties
				// and the initialization log depend on the PIDS and INITIAL logs that go with
				// them.
				if (data.Columns.Count > 11)
				{
					mnuProperties.Enabled = true;
					mnuInitLogOpen.Enabled = true;
				}
				else
				{
					mnuProperties.Enabled = false;
					mnuInitLogOpen.Enabled = false;
				}

				// This is a one-shot timer that resets the progress bar after one second.
				// System.Timers.Timer raises Elapsed on a thread-pool thread, and OnTimedEvent
				// hands it on to the UI thread.
				System.Timers.Timer myTimer1 = new System.Timers.Timer();
				myTimer1.Elapsed += new ElapsedEventHandler(OnTimedEvent);
				myTimer1.Interval = 1000;
				myTimer1.AutoReset = false;
				myTimer1.Enabled = true;

				// Selects the first row so the grid opens with a current row.
				if (dataGrid1.VisibleRowCount > 0)
				{
					dataGrid1.Select(0);
				}

				// An empty log disables the Help, Edit and Tools menus and every context-menu
				// action, leaving File usable.
				if (data.Rows.Count == 0)
				{
					menuItem2.Enabled = false;
					menuItem10.Enabled = false;
					menuItem15.Enabled = false;
					mnuProperties.Enabled = false;
					mnuCopy.Enabled = false;
					mnuAllFilters.Enabled = false;
					mnuGoogleProc.Enabled = false;
					mnuMSNSearch.Enabled = false;
					mnuResolve.Enabled = false;
					mnuSam.Enabled = false;
					mnuPortQry.Enabled = false;
				}

				return 0;
			}
			catch (Exception exception)
			{
				// 5000 is the fallback Maximum used wherever no line count is available.
				ProgressPanel.Value = 0;
				ProgressPanel.Maximum = 5000;

				// The cause is read from the exception's message text: file not found, file locked
				// by another process, or anything else, which is reported as an unrecognised
				// format.
				if ( exception.Message.StartsWith("Could not find file") )
				{
					string sMessage = pidFile + " was not found. " + 
						"\nPRParser cannot display the data requested.";
					string titleBar = "Log file not found";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons);

					return 1;
				}
				if ( exception.Message.StartsWith("The process cannot access the file") && exception.Message.EndsWith("because it is being used by another process.") )
				{
					string sMessage = "The file selected cannot be opened as it is locked by another process." + 
						"\nStopping and restarting the Port Reporter service will unlock the file if that service has it locked.";
					string titleBar = "Log file locked";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons, MessageBoxIcon.Error);

					return 1;
				}
				// Any other error, such as a malformed entry, ends the load with this message
				MessageBox.Show(this, "PRParser cannot read the log file you opened because it cannot understand the file's format.",
					"Unrecognized log file format", MessageBoxButtons.OK);
				return 1;
			}
			finally
			{
				// Closes the log on every path, the returns of the format checks among them
				if (sr != null)
					sr.Close();
			}
		}

		/// <summary>
		/// Handler for each one-shot progress timer; every timer in this form is created with a
		/// 1000 ms interval and AutoReset false, so this runs once, a second after the work that
		/// started it, and clears the bar and wait cursor.
		/// </summary>
		void OnTimedEvent(object source, ElapsedEventArgs e)
		{
			// Elapsed comes on a thread-pool thread; the controls are changed on the UI thread
			if (InvokeRequired)
			{
				BeginInvoke(new ElapsedEventHandler(OnTimedEvent), source, e);
				return;
			}
			ProgressPanel.Value = 0;
			statusBar1.Invalidate();
			this.Cursor = Cursors.Default;
			Application.DoEvents();
		}

		/// <summary>
		/// Open Log File: clears the current filter, disables the data menus, locks the top menus
		/// and loads through GetLogData, then sets each menu for the outcome: restored when a
		/// previous log had loaded, cut back for an empty log, limited with a notice for logs
		/// without PID data, and offering to apply criteria again when they were applied before.
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			//clear data if
			if (data.Columns.Count > 0)
			{
				// Clears the RowFilter of the view still on the grid; skipped when no log has
				// built any columns yet.
				ctmClearAll_Click(sender, e);
			}

			mnuInitLogOpen.Enabled = false;
			mnuApplyCriteria.Enabled = false;
			mnuStats.Enabled = false;
			mnuResetGrid.Enabled = false;
			mnuCopy.Enabled = false;
			mnuAllFilters.Enabled = false;
			mnuFilter.Enabled = false;
			mnuResolve.Enabled = false;
			mnuSam.Enabled = false;
			mnuPortQry.Enabled = false;
			mnuResolveIPs.Enabled = false;
			mnuClearFilter.Enabled = false;

			this.Cursor = Cursors.WaitCursor;
			// First of a pair of menuLockDown calls that locks the top menus; the paths below call
			// it again or set the top menus directly.
			menuLockDown();
			int logStatus = GetLogData();
			// GetLogData sized Maximum from the file's length; it returns to the 5000 fallback
			// here.
			ProgressPanel.Maximum = 5000;

			// If no log file was selected, return here.
			if( logStatus == 1 )
			{
				// portFile is only set by a completed earlier load, so the menus that go with that
				// data are re-enabled.
				if( portFile != null )
				{
					mnuInitLogOpen.Enabled = true;
					mnuApplyCriteria.Enabled = true;
					mnuStats.Enabled = true;
					mnuResetGrid.Enabled = true;
					mnuCopy.Enabled = true;
					mnuAllFilters.Enabled = true;
					mnuFilter.Enabled = true;
					mnuResolve.Enabled = true;
					mnuSam.Enabled = true;
					mnuPortQry.Enabled = true;
					mnuResolveIPs.Enabled = true;
					mnuClearFilter.Enabled = true;
				}

				menuLockDown();
				this.Cursor = Cursors.Default;

				return ;
			}

			// Row count of the view GetLogData bound, used to decide which menus make sense.
			CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];
			

			if( cm.Count > 0 )
			{
				mnuApplyCriteria.Enabled = true;
				lblSettingsStatus.Text = "Criteria has not been applied to this data";
				mnuStats.Enabled = true;
				mnuResetGrid.Enabled = true;
				mnuCopy.Enabled = true;
				mnuAllFilters.Enabled = true;
				mnuResolve.Enabled = true;
				mnuSam.Enabled = true;
				mnuPortQry.Enabled = true;
				mnuInterestingFilter.Enabled = false;
				mnuFilterInt.Enabled = false;
				// A table of more than 12 columns has the PID-based fields that the Properties
				// item reads.
				if( data.Columns.Count > 12 )
				{
					mnuProperties.Enabled = true;
				}
			}
			else
			{
				// Empty log: apart from File, Help and the initialization-log item, everything
				// that acts on rows is disabled.
				mnuInitLogOpen.Enabled = true;
				mnuApplyCriteria.Enabled = false;
				lblFilter.Text = "";
				mnuStats.Enabled = false;
				mnuResetGrid.Enabled = false;
				mnuCopy.Enabled = false;
				mnuAllFilters.Enabled = false;
				mnuFilter.Enabled = false;
				mnuResolve.Enabled = false;
				mnuSam.Enabled = false;
				mnuPortQry.Enabled = false;
				mnuResolveIPs.Enabled = false;
				mnuClearFilter.Enabled = false;

				mnuGoogleProc.Enabled = false;
				mnuMSNSearch.Enabled = false;

				menuItem10.Enabled = false;
				menuItem15.Enabled = false;
				mnuProperties.Enabled = false;
				mnuCopy.Enabled = false;
				mnuAllFilters.Enabled = false;
				mnuGoogleProc.Enabled = false;
				mnuMSNSearch.Enabled = false;
				mnuResolve.Enabled = false;
				mnuSam.Enabled = false;
				mnuPortQry.Enabled = false;
				menuItem1.Enabled = true;
				menuItem2.Enabled = true;
				mnuInitLogOpen.Enabled = true;
			}

			// Fewer than 12 columns means the log has no port-to-process data; after the notice
			// the second lock call unlocks the menus and no criteria prompt follows.
			if( data.Columns.Count < 12 && cm.Count > 0 )
			{
				MessageBox.Show( "The log file opened appears to be from a system that" + 
				"\ndoes not support port to process mapping.  Subsequently " + 
				"\nsome features of this parser will be unavailable.","No Port to PID Mapping Available",MessageBoxButtons.OK, MessageBoxIcon.Information);

				menuLockDown();
				this.Cursor = Cursors.Default;
				return;

			}

			// Criteria were applied to an earlier log, so the user is offered to apply them to
			// this one.
			if( applyIni && cm.Count > 0 )
			{
				DialogResult result = MessageBox.Show( "The criteria has not been applied to the new data in the grid.  " +
					"\nDo you want to apply the criteria now?", "Apply Criteria", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result == DialogResult.Yes)
				{
					// Unlocks first so that menuItem16_Click's own opening toggle locks the menus
					// during its work; after its closing toggle the next call locks again and the
					// toggle below the if leaves them unlocked. Answering No inside it keeps the
					// same count.
					menuLockDown();
					menuItem16_Click( sender,  e);
					menuLockDown();
				}
			}

			// Final toggle, unlocking the menus that the first call locked.
			if( cm.Count > 0 )
			{
				menuLockDown();
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Shows the PIDS detail block for the current row: reads that row's LOG number, checks the
		/// PIDS log's header, stores its operating-system line in osver, then copies every line
		/// after the matching "Log number:" header up to the next header into frmDetails. The
		/// Properties menu item calls this too.
		/// </summary>
		private void dataGrid1_DoubleClick(object sender, System.EventArgs e)
		{
			bool bHideBar = false;
			StreamReader sr = null;

			try
			{
				// No log loaded yet: nothing to show.
				if (data.Columns.Count == 0)
					return;

				// Tables without the PID columns have no detail blocks to look up.
				if(data.Columns.Count < 12)
				{
					string sMessage =
						"PRParser cannot read the log details requested as they are not available";
					string titleBar = "Log details unavailable";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons);
					return;
				}

				this.Cursor = Cursors.WaitCursor;

				// Must calculate this here or we get thrown off when we add to value later
				if (ProgressPanel.Value == 0)
				{
					bHideBar = true;
				}

				if(bHideBar)
				{
					// The bar jumps by 50 so the user sees work starting, then moves one step per
					// line read.
					if (ProgressPanel.Value < ProgressPanel.Maximum - 50)
					{
						ProgressPanel.Value = ProgressPanel.Value + 50;
						statusBar1.Invalidate();
						Application.DoEvents();
					}
				}

				string cmpLine;

				// LOG (column 0, hidden) is read from the row itself, so the right block is found
				// whatever the sort or filter.
				int gridRow = dataGrid1.CurrentRowIndex;

				cmpLine = dataGrid1[gridRow, 0].ToString();

				string sMsg, sTitle;
				MessageBoxButtons btns;
	
				int line;
				int myCnt;

				sr = File.OpenText(pidFile);

				// Check file format
				string curLine = sr.ReadLine();
				// Only the first and third lines are checked; the second is read and then
				// overwritten.
				string curLine2 = sr.ReadLine();
				curLine2 = sr.ReadLine();
				if( !curLine.StartsWith("Port Reporter") || curLine2 != "Process detail log" )
				{
					sMsg = "PRParser cannot read the " + pidFile + " log file because it cannot understand the file's format.";
					sTitle = "Unrecognized log file format";
					btns = MessageBoxButtons.OK;
					MessageBox.Show(this, sMsg, sTitle, btns);
					this.Cursor = Cursors.Default;
					ProgressPanel.Value = 0;
					statusBar1.Invalidate();
					return;
				}

				for(line = 0;line < 7;line++)
				{
					curLine = sr.ReadLine();									
				}

				string LogDetails = "";
				curLine = sr.ReadLine();
				curLine = sr.ReadLine();
				if( curLine.StartsWith("Operating System:") )
				{
					// osver keeps everything after the first colon, leading space included, and
					// stays set for later detail and initialization-log windows.
					myCnt = curLine.IndexOf(":");
					myCnt++;
					osver = curLine.Substring(myCnt);
				}


				while( (curLine = sr.ReadLine()) != null )
				{
					if( bHideBar )
					{
						if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
						{
							ProgressPanel.Value = ProgressPanel.Value + 1;
							statusBar1.Invalidate();
							Application.DoEvents();
						}
					}
					// Each detail block starts with a "Log number:" line; the loop looks for the
					// one belonging to this row.
					if( curLine.StartsWith("Log number:") )
					{
						// Parsing the LOG value and printing it back gives the plain decimal text
						// that is compared with the end of the header line.
						int tmpCmpLine = int.Parse(cmpLine);
						if( curLine.EndsWith(tmpCmpLine.ToString()) )
						{
							// Collects the block's lines, each ending with a newline, until the
							// next header or end of file.
							while( (curLine = sr.ReadLine()) != null )
							{
								if( curLine.StartsWith("Log number:") )
								{
									break;
								}
								else
								{
									LogDetails = LogDetails + curLine + "\n";
								}
							}

							this.Cursor = Cursors.Default;

							if(bHideBar)
							{
								// Fills the bar and starts the one-second timer that clears it, so
								// the bar resets while the detail window is open.
								ProgressPanel.Value = ProgressPanel.Maximum;

								System.Timers.Timer myTimer1 = new System.Timers.Timer();
								myTimer1.Elapsed += new ElapsedEventHandler(OnTimedEvent);
								myTimer1.Interval = 1000;
								myTimer1.AutoReset = false;
								myTimer1.Enabled = true;
							}

							// The detail window is modal; this handler returns when it closes.
							frmDetails detailForm = new frmDetails();
							detailForm.logDetails = LogDetails;
							detailForm.osver = osver;
							detailForm.ShowDialog();

							return;
						}
					}
				}

				// No block matched
				throw new Exception("no details");
			}
			catch (Exception exception)
			{
				// Only a PIDS log that is not found gets its own message; every other failure, the
				// unmatched block included, shows the generic "not available" message.
				if ( exception.Message.StartsWith("Could not find file") )
				{
					string sMessage = pidFile + " was not found. " + 
						"\nPRParser cannot display the data requested.";
					string titleBar = "Log file not found";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons);
					this.Cursor = Cursors.Default;
					ProgressPanel.Value = 0;
					statusBar1.Invalidate();

					return;
				}
				this.Cursor = Cursors.Default;
				ProgressPanel.Value = 0;
				statusBar1.Invalidate();
				MessageBox.Show(this, "PRParser cannot read the log details requested as they are not available",
					"Log details unavailable", MessageBoxButtons.OK);
			}
			finally
			{
				// Closes the PIDS log on every path
				if (sr != null)
					sr.Close();
			}
		}

		//DataGrid cell copy
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			Point pt;

			string rowData;
			int		rowVal;
			int		colVal;
			int     endCol=0;

			try
			{

				// The menu was opened at rightMouseDownPoint; hit-testing that point gives the
				// cell or row header clicked, and its row becomes current.
				pt = dataGrid1.PointToClient(this.rightMouseDownPoint);
				endCol=0;
				rowVal = dataGrid1.HitTest(pt).Row;
				colVal = dataGrid1.HitTest(pt).Column;
				dataGrid1.CurrentRowIndex = rowVal;

				// A hit on a cell copies just that cell's text.
				if(colVal != -1)
				{
					txtCopy.Text = dataGrid1[rowVal, colVal].ToString();
				}
				else
				{
					// A hit outside the cells, such as on the row header, copies every selected
					// row instead.
					txtCopy.Text = null;
					// endCol bounds the copied columns: 12 copies columns 1 to 11 (DATE to USER
					// CONTEXT) and 9 copies 1 to 8, leaving out the hidden LOG at 0 and BAD. A
					// table of exactly 10 columns gets a notice instead.
					if (data.Columns.Count > 10)
					{
						endCol=12;
					}
					else		// 11 and/or 12 should already be disabled for this online log version
					{
						if (data.Columns.Count < 10)
						{
							endCol=9;
						}
						else
						{
							MessageBox.Show("Row copy function unavailable");
							return ;
						}
					}
					// GetSelectedRows yields view positions as boxed ints; ToString and
					// convertStoI turn each back into an int, and -1 stops the copy.
					foreach(object o in GetSelectedRows(dataGrid1))
					{
						rowData = o.ToString();
						float columnNum = convertStoI(rowData);
						// Shouldn't be errors here
						rowVal = (int)columnNum ;
						if(rowVal == -1)
						{
							break;
						}

						// Values are joined with commas and each row ends with a newline; three
						// selected full rows give three lines of 11 values and 10 commas each.
						for(colVal=1; colVal<endCol; colVal++)
						{
							txtCopy.Text = txtCopy.Text  + dataGrid1[rowVal, colVal].ToString();
 
							if(colVal < (endCol - 1))
							{
								txtCopy.Text = txtCopy.Text + ",";
							}
						}

						txtCopy.Text = txtCopy.Text + "\n";
					}
				}
				// SelectAll plus Copy puts the hidden box's text on the clipboard.
				txtCopy.SelectAll();
				txtCopy.Copy();

			}
			catch (Exception)
			{
				string sMsg =
					"An error occurred while copying the data";
				string sTitle = "Copy error";
				MessageBoxButtons btns;
				btns = MessageBoxButtons.OK;
				MessageBox.Show(this, sMsg, sTitle, btns);
			}
		}

		/// <summary>
		/// Returns the view positions of the grid's selected rows in view order; the positions
		/// index the grid as it is currently sorted and filtered.
		/// </summary>
		public ArrayList GetSelectedRows(DataGrid dg) 
		{
			ArrayList rows = new ArrayList();

			// BindingContext is a property of Control,
			// which DataGrid is derived from.
			CurrencyManager cm = (CurrencyManager) 
				this.BindingContext[dg.DataSource, dg.DataMember];

			// The cast works because this form only ever binds DataViews to the grid.
			DataView jointView = (DataView)cm.List;

			// Each position in the view is asked whether the grid has it selected.
			for (int i = 0; i < jointView.Count; i++)
			{

				if (dg.IsSelected(i)) 
				{
					rows.Add(i);
				}
			}
			return rows;
		}

		/// <summary>
		/// Remembers where a right-click opened the context menu, for the handlers that hit-test
		/// that point.
		/// </summary>
		private void dataGrid1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Reset on every press, so only a right-click on a grid with columns leaves a
				// usable point.
				rightMouseDownPoint.X = -1;
				rightMouseDownPoint.Y = -1;

				// No columns means no log loaded, and nothing to remember.
				if (data.Columns.Count == 0)
					return;

				if (e.Button == MouseButtons.Right)
				{
					if (dataGrid1.CurrentCell.ColumnNumber != -1)
					{
						// Control.MousePosition is in screen coordinates; the handlers convert it
						// back with PointToClient.
						rightMouseDownPoint = Control.MousePosition;
						dataGrid1.UnSelect(dataGrid1.CurrentRowIndex);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted DataView filter literal:
		/// O'Brien becomes 'O''Brien'. A null value passes through, and string concatenation then
		/// turns it into nothing.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			if (value == null)
				return null;
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Shows only rows whose value in the right-clicked column equals that cell's value.
		/// </summary>
		private void ctmFilterIn_Click(object sender, System.EventArgs e)
		{
			try
			{
				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];
				DataView jointView = (DataView)cm.List;

				dataGrid1.DataSource = jointView;

				string sCell = null;
				string sVal = null;

			
				// The cell under the point where the context menu was opened supplies both the
				// column and the value.
				Point pt = dataGrid1.PointToClient(rightMouseDownPoint);

				int rowVal = dataGrid1.HitTest(pt).Row;
				int colVal = dataGrid1.HitTest(pt).Column;

				// Maps grid columns 1 to 11 to the table's column names; names containing spaces
				// are bracketed, as the filter syntax requires. The mapping follows the 13-column
				// layout built by GetLogData.
				switch (colVal)
				{
					case 1:
						sCell = "DATE";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 2:
						sCell = "TIME";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 3:
						sCell = "PROTOCOL";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 4:
						sCell = "[LOCAL PORT]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 5:
						sCell = "[LOCAL IP ADDRESS]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 6:
						sCell = "[REMOTE PORT]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 7:
						sCell = "[REMOTE IP ADDRESS]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 8:
						sCell = "[REMOTE NAME]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 9:
						sCell = "PID";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 10:
						sCell = "MODULE";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 11:
						sCell = "[USER CONTEXT]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					default:
						if (colVal == -1)
						{
							MessageBox.Show(this, "PRParser cannot apply a filter based on " + 
								"the criteria that you have selected.\n\n" +
								"Please select a single field from the grid for filter criteria.", 
								"Invalid filter criteria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						break;
				}

				// Assigning RowFilter replaces any earlier filter, so filters do not stack.
				jointView.RowFilter = sCell + " = '" + EscapeFilterValue(sVal) + "'";
				dataGrid1.Refresh();
				// The currency manager already reflects the new filter, so its count is the number
				// of matching rows.
				lblFilter.Text = "Data filtered: " + sCell + " equals " + sVal + 
					"   records: " + cm.Count;
			}
			catch (Exception)
			{
				string sMsg =
					"An error occurred while filtering the data";
				string sTitle = "Filter error";
				MessageBoxButtons btns;
				btns = MessageBoxButtons.OK;
				MessageBox.Show(this, sMsg, sTitle, btns);
			}
		}

		/// <summary>
		/// Same as ctmFilterIn but keeps the rows whose value differs from the right-clicked cell.
		/// </summary>
		private void ctmFilterOut_Click(object sender, System.EventArgs e)
		{
			try
			{
				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];
				DataView jointView = (DataView)cm.List;

				dataGrid1.DataSource = jointView;

				string sCell = null;
				string sVal = null;

			
				Point pt = dataGrid1.PointToClient(this.rightMouseDownPoint);

				int rowVal = dataGrid1.HitTest(pt).Row;
				int colVal = dataGrid1.HitTest(pt).Column;

				switch (colVal)
				{
					case 1:
						sCell = "DATE";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 2:
						sCell = "TIME";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 3:
						sCell = "PROTOCOL";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 4:
						sCell = "[LOCAL PORT]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 5:
						sCell = "[LOCAL IP ADDRESS]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 6:
						sCell = "[REMOTE PORT]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 7:
						sCell = "[REMOTE IP ADDRESS]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 8:
						sCell = "[REMOTE NAME]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 9:
						sCell = "PID";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 10:
						sCell = "MODULE";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					case 11:
						sCell = "[USER CONTEXT]";
						sVal = dataGrid1[rowVal, colVal].ToString();
						break;
					default:
						if (colVal == -1)
						{
							MessageBox.Show(this, "PRParser cannot apply a filter based on " + 
								"the criteria that you have selected.\n\n" +
								"Please select a single field from the grid for filter criteria.", 
								"Invalid filter criteria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						break;
				}

				// NOT wraps the same equality test that ctmFilterIn uses, including the quote
				// escaping.
				jointView.RowFilter = "NOT " + sCell + " = '" + EscapeFilterValue(sVal) + "'";
				lblFilter.Text = "Data filtered: " + sCell + " does NOT equal " + sVal + 
					"   records: " + cm.Count;
				dataGrid1.Refresh();
			}
			catch (Exception)
			{
				string sMsg =
					"An error occurred while filtering the data";
				string sTitle = "Filter error";
				MessageBoxButtons btns;
				btns = MessageBoxButtons.OK;
				MessageBox.Show(this, sMsg, sTitle, btns);
			}
		}


		/// <summary>
		/// Removes the view's filter and shows the full record count; a sort set on the view stays.
		/// </summary>
		private void ctmClearAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];
				DataView jointView = (DataView)cm.List;
				jointView.RowFilter = "";

				lblFilter.Text = "Total records: " + cm.Count;
			}
			catch (Exception)
			{
				string sMsg =
					"An error occurred while clearing the data filter";
				string sTitle = "Filter error";
				MessageBoxButtons btns;
				btns = MessageBoxButtons.OK;
				MessageBox.Show(this, sMsg, sTitle, btns);
			}
		}

		/// <summary>
		/// Shows the About box modally.
		/// </summary>
		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			try
			{
				HelpAbout helpAbout = new HelpAbout();
				helpAbout.ShowDialog();
			}
			catch (Exception)
			{
				string sMsg =
					"An error occurred while opening the requested form";
				string sTitle = "Help About Open error";
				MessageBoxButtons btns;
				btns = MessageBoxButtons.OK;
				MessageBox.Show(this, sMsg, sTitle, btns);
			}
		}

//
// start of main sorts
//

		public void getInitLog()
		{
			// getInitLog shows the whole PR-INITIAL log in frmInitLog after checking that its
			// first line has the log title and its third line reads "Service initialization log".
			// It does nothing when the grid shows 8 or fewer columns.
			string sMsg, sTitle;
			MessageBoxButtons btns;
			bool bHideBar = false;
			StreamReader sr = null;

			try
			{
				ProgressPanel.Value = 0;

				if(dataGrid1.VisibleColumnCount > 8)
				{

					// Lets the wait cursor and menu changes paint before the file is read.
					Application.DoEvents();
					sr = File.OpenText(initFile);

					// Check file format
					string curLine = sr.ReadLine();
					string curLine2 = sr.ReadLine();
					curLine2 = sr.ReadLine();

					if( !curLine.StartsWith("Port Reporter") || curLine2 != "Service initialization log" )
					{
						sMsg = "PRParser cannot read the " + initFile + " log file because it cannot understand the file's format.";
						sTitle = "Unrecognized log file format";
						btns = MessageBoxButtons.OK;
						MessageBox.Show(this, sMsg, sTitle, btns);
						return;
					}

					// Same 50-step jump as the detail view, to show that work has started.
					if (ProgressPanel.Value < ProgressPanel.Maximum - 50)
					{
						ProgressPanel.Value = ProgressPanel.Value + 50;
						statusBar1.Invalidate();
						Application.DoEvents();
					}

					// The whole file is handed to the window as one string.
					string LogDetails = sr.ReadToEnd();

					frmInitLog detailForm = new frmInitLog();

					detailForm.logDetails = LogDetails;
					detailForm.osver = osver;

					// The timer fires while the modal window is open; OnTimedEvent's BeginInvoke
					// is served by that window's message loop, so the bar still clears after a
					// second.
					System.Timers.Timer myTimer3 = new System.Timers.Timer();
					myTimer3.Elapsed += new ElapsedEventHandler(OnTimedEvent);
					myTimer3.Interval = 1000;
					myTimer3.AutoReset = false;
					myTimer3.Enabled = true;

					detailForm.ShowDialog();
				}
			}
			catch (Exception exception)
			{
				// Only a file that is not found and a locked file are reported; other exceptions
				// end the method without a message.
				if ( exception.Message.StartsWith("Could not find file") )
				{
					string sMessage = initFile + " was not found. " + 
						"\nPRParser cannot display the data requested.";
					string titleBar = "Log file not found";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons);

					return;
				}
				if ( exception.Message.StartsWith("The process cannot access the file") && exception.Message.EndsWith("because it is being used by another process.") )
				{
					string sMessage = "The file selected cannot be opened as it is locked by another process." + 
									  "\nStopping and restarting the Port Reporter service will unlock the file if that service has it locked.";
					string titleBar = "Log file locked";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons, MessageBoxIcon.Error);

					return;
				}
			}
			finally
			{
				// Closes the initialization log on every path
				if (sr != null)
					sr.Close();
			}
		}

		/// <summary>
		/// Confirms first, then reads the initialization log with the top menus locked and its own
		/// item disabled; the second menuLockDown call unlocks the menus again.
		/// </summary>
		private void mnuInitLogOpen_Click(object sender, System.EventArgs e)
		{
			DialogResult result = MessageBox.Show( "This option will open the Port Reporter initialization file AND apply criteria to it.\n\n" + 
				"This could take several minutes to complete.\n\n" +
				"Do you want to continue?", "Port Reporter service initialization file", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

			if (result == DialogResult.Yes)
			{
				this.Cursor = Cursors.WaitCursor;
				menuLockDown();
				mnuInitLogOpen.Enabled = false;
				Application.DoEvents();
				getInitLog();
				mnuInitLogOpen.Enabled = true;
				Application.DoEvents();
				menuLockDown();

				this.Cursor = Cursors.Default;

			}
		}

		/// <summary>
		/// Reads prparser.ini from iniDir into goodMods and the five criteria arrays and applies
		/// [OVERRIDE] paths. The first line must be exactly the settings title; any failure
		/// disables Apply criteria, with a message for a file that is not found, a locked file or a
		/// wrong title, and silently for other errors.
		/// </summary>
		public void getIniData(string iniDir)
		{
			int ipos, pos;
			string curLine, strPath;
			int i, j;
			string _logFileDir = null;
			string lastHeader = null;
			string sMsg, sTitle;
			MessageBoxButtons btns;
			StreamReader sr = null;

			try
			{
				// The file is expected directly in iniDir, the startup folder.
				sr = File.OpenText(iniDir + "\\prparser.ini");

				// Check file format
				curLine = sr.ReadLine();
				// A wrong title stops the read before any array is touched.
				if (curLine != "Port Reporter Parser Settings")
				{
					sMsg = "PRParser cannot read the prparser.ini file because it cannot understand the file's format." +
						"\nPRParser cannot load configuration settings.";
					sTitle = "Unrecognized log file format";
					btns = MessageBoxButtons.OK;
					MessageBox.Show(this, sMsg, sTitle, btns);
					mnuApplyCriteria.Enabled = false;
					return;
				}

				//Run through the prparser.ini file and fill the goodMods array with "known good Modules"
				for (i=0; i<100000; i++)
				{
					// A section ends on the next header, which is tested again here unless no
					// section took it on the last pass
					if (!curLine.StartsWith("[") || curLine == lastHeader)
						curLine = sr.ReadLine();
					// End of file ends the read at any point; the finally block closes the file.
					if (curLine == null)
						return;
					lastHeader = curLine;

					// Sections are tested in a fixed order within one pass, so a header that
					// follows in this order is handled in the same pass and an earlier one in the
					// next; an unrecognised header is stepped over in the next pass because it
					// equals lastHeader.
					if( curLine == "[GOOD MODULES]" )
					{
						curLine = sr.ReadLine();
						if (curLine == null)
							return;

						// Entries are stored at index j, which advances only past a stored entry,
						// so blank and comment lines leave no null holes: readers treat the first
						// null as the end of the list. A duplicate section overwrites from index 0.
						for(j=0;!curLine.StartsWith("[");)
						{
							// Blank lines and lines starting with ';' are ignored. A trailing ';'
							// comment is cut and trailing spaces trimmed: "%SYSTEMROOT%\x.dll
							// ;note" is stored as "%SYSTEMROOT%\x.dll".
							if (curLine != "" && !curLine.StartsWith(";"))
							{
								goodMods[j]=curLine;
								// Look for a comment, strip it out if found
								ipos = goodMods[j].IndexOf(";");
								if( ipos != -1 )
								{
									strPath = goodMods[j].Substring(0, ipos);
								}
								else
								{
									strPath = goodMods[j];
								}
								// Strip any space chars on the end
								goodMods[j] = strPath.TrimEnd(' ');
								j++;
							}
							curLine = sr.ReadLine();
							if (curLine == null)
								return;
						}
					}

					if( curLine == "[SUSPICIOUS MODULES]" )
					{
						curLine = sr.ReadLine();
						if (curLine == null)
							return;

						for(j=0;!curLine.StartsWith("[");)
						{
							if (curLine != "" && !curLine.StartsWith(";"))
							{

								// The text before the first comma is the name and the rest its
								// description; without a comma the description is "none". The ';'
								// cut and trim apply to the name only.
								pos = curLine.IndexOf(",",0);
								if( pos == -1)
								{
									badMods.SetValue(curLine,j,0);
									badMods.SetValue("none",j,1);
								}
								else
								{
									badMods.SetValue(curLine.Substring(0, pos),j,0);
									badMods.SetValue(curLine.Substring(pos+1),j,1);
								}
								ipos = badMods.GetValue(j,0).ToString().IndexOf(";");
								if( ipos != -1 )
								{
									strPath = badMods.GetValue(j, 0).ToString().Substring(0, ipos);
								}
								else
								{
									strPath = badMods.GetValue(j, 0).ToString();
								}
								// Strip any space chars on the end
								badMods.SetValue(strPath.TrimEnd(' '),j,0);
								j++;

							}
							curLine = sr.ReadLine();
							if (curLine == null)
								return;

						}
					}

					if( curLine == "[SUSPICIOUS PORTS]" )
					{
						curLine = sr.ReadLine();
						if (curLine == null)
							return;

						for(j=0;!curLine.StartsWith("[");)
						{
							if (curLine != "" && !curLine.StartsWith(";"))
							{
								// Entries split as: "135" gives [135, none, TCP]; "135,udp" gives
								// [135, none, udp]; "135,note" gives [135, note, TCP];
								// "135,UDP,note" gives [135, note, UDP]. Protocol case is kept,
								// and Paint compares it upper-cased.
								pos = curLine.IndexOf(",",0);
								if( pos == -1)
								{
									badPorts.SetValue(curLine,j,0);
									badPorts.SetValue("none",j,1);
									badPorts.SetValue("TCP",j,2);
								}
								else
								{

									badPorts.SetValue(curLine.Substring(0, pos),j,0);
									string temp = curLine.Substring(pos+1);

									pos = temp.IndexOf(",",0);
									// A second field of exactly three letters reading TCP or UDP
									// is a protocol, not a description.
									if( pos == -1 && temp.Length == 3 && (temp.ToUpper() == "TCP" || temp.ToUpper() == "UDP") )
									{
										badPorts.SetValue(temp,j,2);
										badPorts.SetValue("none",j,1);
									}
									else
									{

										if( pos == -1)
										{
											badPorts.SetValue("TCP",j,2);
											badPorts.SetValue(temp.Substring(pos+1),j,1);
										}
										else if ( pos != -1)
										{
											badPorts.SetValue(temp.Substring(0, pos),j,2);
											badPorts.SetValue(temp.Substring(pos+1),j,1);
										}
									}
								}

								ipos = badPorts.GetValue(j,0).ToString().IndexOf(";");
								if( ipos != -1 )
								{
									strPath = badPorts.GetValue(j, 0).ToString().Substring(0, ipos);
								}
								else
								{
									strPath = badPorts.GetValue(j, 0).ToString();
								}
								// Strip any space chars on the end
								badPorts.SetValue(strPath.TrimEnd(' '),j,0);
								j++;
							}
							curLine = sr.ReadLine();
							if (curLine == null)
								return;					
						}
					}

					if( curLine == "[INTERESTING IP ADDRESSES]" )
					{
						// IP entries are split like modules; Paint and findBadRows compare them as
						// prefixes of the cell.
						curLine = sr.ReadLine();
						if (curLine == null)
							return;

						for(j=0;!curLine.StartsWith("[");)
						{
							if (curLine != "" && !curLine.StartsWith(";"))
							{

								pos = curLine.IndexOf(",",0);
								if( pos == -1)
								{
									badIPs.SetValue(curLine,j,0);
									badIPs.SetValue("none",j,1);
								}
								else
								{
									badIPs.SetValue(curLine.Substring(0, pos),j,0);
									badIPs.SetValue(curLine.Substring(pos+1),j,1);
								}
								ipos = badIPs.GetValue(j,0).ToString().IndexOf(";");
								if( ipos != -1 )
								{
									strPath = badIPs.GetValue(j, 0).ToString().Substring(0, ipos);
								}
								else
								{
									strPath = badIPs.GetValue(j, 0).ToString();
								}
								// Strip any space chars on the end
								badIPs.SetValue(strPath.TrimEnd(' '),j,0);
								j++;

							}
							curLine = sr.ReadLine();
							if (curLine == null)
								return;

						}
					}

					if( curLine == "[INTERESTING ACCOUNTS]" )
					{
						// Account entries are split like modules and matched exactly, ignoring
						// case.
						curLine = sr.ReadLine();
						if (curLine == null)
							return;

						for(j=0;!curLine.StartsWith("[");)
						{
							if (curLine != "" && !curLine.StartsWith(";"))
							{

								pos = curLine.IndexOf(",",0);
								if( pos == -1)
								{
									badUsers.SetValue(curLine,j,0);
									badUsers.SetValue("none",j,1);
								}
								else
								{
									badUsers.SetValue(curLine.Substring(0, pos),j,0);
									badUsers.SetValue(curLine.Substring(pos+1),j,1);
								}
								ipos = badUsers.GetValue(j,0).ToString().IndexOf(";");
								if( ipos != -1 )
								{
									strPath = badUsers.GetValue(j, 0).ToString().Substring(0, ipos);
								}
								else
								{
									strPath = badUsers.GetValue(j, 0).ToString();
								}
								// Strip any space chars on the end
								badUsers.SetValue(strPath.TrimEnd(' '),j,0);
								j++;

							}
							curLine = sr.ReadLine();
							if (curLine == null)
								return;

						}
					}

					if( curLine == "[INTERESTING NAMES]" )
					{
						// Name entries are split like modules and matched exactly, ignoring case.
						curLine = sr.ReadLine();
						if (curLine == null)
							return;

						for(j=0;!curLine.StartsWith("[");)
						{
							if (curLine != "" && !curLine.StartsWith(";"))
							{

								pos = curLine.IndexOf(",",0);
								if( pos == -1)
								{
									badNames.SetValue(curLine,j,0);
									badNames.SetValue("none",j,1);
								}
								else
								{
									badNames.SetValue(curLine.Substring(0, pos),j,0);
									badNames.SetValue(curLine.Substring(pos+1),j,1);
								}
								ipos = badNames.GetValue(j,0).ToString().IndexOf(";");
								if( ipos != -1 )
								{
									strPath = badNames.GetValue(j, 0).ToString().Substring(0, ipos);
								}
								else
								{
									strPath = badNames.GetValue(j, 0).ToString();
								}
								// Strip any space chars on the end
								badNames.SetValue(strPath.TrimEnd(' '),j,0);
								j++;

							}
							curLine = sr.ReadLine();
							if (curLine == null)
								return;

						}
					}
				
					// [OVERRIDE] lines have the form %NAME%=path, with NAME one of the four path
					// variables, and replace that variable for findBadDetails.
					if( curLine == "[OVERRIDE]" )
					{
						curLine = sr.ReadLine();
						if (curLine == null)
							return;

						for(j=0;!curLine.StartsWith("[");j++)
						{
							if (curLine != "" && !curLine.StartsWith(";"))
							{

								_logFileDir = null;

								// The name is matched case-insensitively at the start of the line;
								// the path is everything after the first '='.
								if( curLine.ToUpper().StartsWith("%SYSTEMROOT%") ||
									curLine.ToUpper().StartsWith("%SYSTEMDRIVE%") ||
									curLine.ToUpper().StartsWith("%WINDIR%") ||
									curLine.ToUpper().StartsWith("%PROGRAMFILES%") )
								{
									pos = curLine.IndexOf("=");
									if( pos != -1)
									{
										_logFileDir = curLine.Substring(pos+1);
									}

								}

								// A line that is not one of the four names, or has no '=', ends
								// this section; the outer loop then reads past the remaining lines
								// until the next header.
								if( _logFileDir == null )
									break;

								ipos = _logFileDir.IndexOf(";");
								if( ipos != -1 )
								{
									strPath = _logFileDir.Substring(0, ipos);
								}
								else
								{
									strPath = _logFileDir;
								}


								// For "%WINDIR%=D:\WIN ; note" the comment is cut and trailing
								// spaces trimmed, so windir becomes D:\WIN; bOverride records that
								// a path was replaced.
								if(  curLine.ToUpper().StartsWith("%SYSTEMROOT%") )
								{
									SystemRoot = strPath.TrimEnd(' ');
									bOverride = true;
								}
								else if(  curLine.ToUpper().StartsWith("%WINDIR%") )
								{
									windir = strPath.TrimEnd(' ');
									bOverride = true;
								}
								else if(  curLine.ToUpper().StartsWith("%PROGRAMFILES%") )
								{
									ProgramFiles = strPath.TrimEnd(' ');
									bOverride = true;
								}
								else if( curLine.ToUpper().StartsWith("%SYSTEMDRIVE%"))
								{
									SystemDrive = strPath.TrimEnd(' ');
									bOverride = true;
								}

							}
							curLine = sr.ReadLine();
							if (curLine == null)
								return;

						}
					}
				}
			}
			catch (Exception e)
			{
				// Reported causes are told apart by the exception's message text; each leaves
				// Apply criteria disabled.
				if ( e.Message.StartsWith("Could not find file") )
				{
					string sMessage = "The prparser.ini file was not found. " + 
						"\nSubsequently PRParser cannot load criteria settings or apply criteria settings.";
					string titleBar = "PRParser.ini file not found";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons, MessageBoxIcon.Error);
					mnuApplyCriteria.Enabled = false;
					return;
				}
				if ( e.Message.StartsWith("The process cannot access the file") && e.Message.EndsWith("because it is being used by another process.") )
				{
					string sMessage = "The prparser.ini cannot be opened as it is locked by another process." + 
						"\nSubsequently PRParser cannot load criteria settings or apply criteria settings.";
					string titleBar = "PRParser.ini file locked";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons, MessageBoxIcon.Error);
					mnuApplyCriteria.Enabled = false;
					return;
				}
				// Any other error, such as more entries than an array holds, disables Apply
				// criteria without a message.
				mnuApplyCriteria.Enabled = false;
				return;
			}
			finally
			{
				// Closes prparser.ini on every path, so that the criteria editor can save it
				if (sr != null)
					sr.Close();
			}
		}

		/// <summary>
		/// Replaces the grid's table style with one built from DataGridColoredTextBoxColumn, so
		/// every cell is painted through its Paint and matches show in red. Fixed widths are set,
		/// with LOG and BAD at 0 to hide them; rows and BAD values are not changed.
		/// </summary>
		private void applyIniData()
		{
			Application.DoEvents();
			DataGridTableStyle dataGridTableStyle2 = new DataGridTableStyle();
			// The mapping name must equal the DataTable's name for the grid to use this style.
			dataGridTableStyle2.MappingName = "MyTable";

			// 13 is the full column count; for smaller tables the guard below stops at 10.
			for (int i = 0; i < 13; i++)
			{
				DataGridColoredTextBoxColumn dataGridTextBoxColumn = new DataGridColoredTextBoxColumn();

				Application.DoEvents();
				// Logs without PID data have fewer columns, so only the first ten column styles
				// (LOG to BAD) are added. In that case i reaches 10 through 12 without touching
				// missing columns.
				if (i < 10 || data.Columns.Count > 10)
				{
					// Header and mapping names come from the table's own columns, so the style
					// follows whatever labels the log supplied.
					dataGridTextBoxColumn.HeaderText = dataView.Table.Columns[i].ColumnName; 
					dataGridTextBoxColumn.MappingName = dataView.Table.Columns[i].ColumnName;
					dataGridTableStyle2.GridColumnStyles.Add(
						dataGridTextBoxColumn);
				}

				switch (i)
				{
					case 0:
						dataGridTextBoxColumn.Width = 0;
						break;
					case 1:
						dataGridTextBoxColumn.Width = 55;
						break;
					case 2:
						dataGridTextBoxColumn.Width = 55;
						break;
					case 3:
						dataGridTextBoxColumn.Width = 70;
						break;
					case 4:
						dataGridTextBoxColumn.Width = 85;
						break;
					case 5:
						dataGridTextBoxColumn.Width = 115;
						break;
					case 6:
						dataGridTextBoxColumn.Width = 90;
						break;
					case 7:
						dataGridTextBoxColumn.Width = 125;
						break;
					case 8:
						dataGridTextBoxColumn.Width = 150;
						break;
					// Without PID data column 9 is BAD, hidden like column 12 of the full layout.
					case 9:
						if (data.Columns.Count > 10)
						{
							dataGridTextBoxColumn.Width = 45;
						}
						else
						{
							dataGridTextBoxColumn.Width = 0;
						}
						break;
					case 10:
						if (data.Columns.Count > 10)
						{
							dataGridTextBoxColumn.Width = 110;
						}
						break;
					case 11:
						if (data.Columns.Count > 10)
						{
							dataGridTextBoxColumn.Width = 200;
						}
						break;
					case 12:
						if (data.Columns.Count > 10)
						{
							dataGridTextBoxColumn.Width = 0;
						}
						break;
					default:
						dataGridTextBoxColumn.Width = 85;
						break;
				}

			}

			// One step on the shared bar for building the style.
			if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
			{
				ProgressPanel.Value = ProgressPanel.Value + 1;
				statusBar1.Invalidate();
				Application.DoEvents();
			}


			// remove the added DataGridTableStyle objects
			// and put in the old one
			statusBar1.Invalidate();
			Application.DoEvents();

			// The grid keeps one style per mapping name; clearing first avoids adding a second
			// style for MyTable. dataGridTableStyle1 is added and cleared again, leaving only the
			// new style.
			dataGrid1.TableStyles.Clear();

			dataGrid1.TableStyles.Add(dataGridTableStyle1);
			dataGrid1.TableStyles.Clear();
			dataGrid1.TableStyles.Add(
				dataGridTableStyle2);

			// Rebinding the same view makes the grid redraw with the new style.
			dataGrid1.DataSource  = dataView;
		}

		/// <summary>
		/// Show "interesting" rows: after confirmation runs findBadRows over the current view,
		/// commits the values it wrote, then filters the view to BAD = -99, which also keeps rows
		/// findBadDetails marked. The menu lock is paired around the work.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.DialogResult dialogue =
					System.Windows.Forms.MessageBox.Show(
					"This option will display all log entries that contain data that match the criteria.\n\n" + 

					"To do this, PR-Parser must examine the details of each log entry.\n\n" + 

					"This could take several minutes to complete.\n\n" +

					"Do you want to continue?", "Apply Criteria", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if ( dialogue == DialogResult.No )
				{
					return;
				} 

				this.Cursor = Cursors.WaitCursor;
				menuLockDown();
				// Marks rows by writing -99 into BAD through the grid.
				findBadRows();

				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];
				DataView jointView = (DataView)cm.List;

				dataGrid1.DataSource = jointView;

				// Get Bad's data set ready to be sorted
				for (int i=0; i < jointView.Count; i++)
				{
					// Values written through the grid stay a pending edit on each row view until
					// EndEdit, which commits them before the filter reads BAD.
					DataRowView rowView = jointView[i];
					rowView.EndEdit();
				}

				string badCol;
				string badVal = null;

				//sort bad rows based on the BAD column value
				badCol = "BAD";
				badVal = "-99";

				// BAD is an Int32 column; the quoted -99 is converted for the comparison, and the
				// filter replaces any earlier one.
				jointView.RowFilter = badCol + " = '" + badVal + "'";
				dataGrid1.Refresh();

				lblFilter.Text = "Data filtered: " + "\"interesting data\" only" + 
					"   records: " + cm.Count;


				System.Timers.Timer myTimer1 = new System.Timers.Timer();
				myTimer1.Elapsed += new ElapsedEventHandler(OnTimedEvent);
				myTimer1.Interval = 1000;
				myTimer1.AutoReset = false;
				myTimer1.Enabled = true;

				this.Cursor = Cursors.Default;
				menuLockDown();
			}
			catch (Exception)
			{
				// Errors only restore the cursor and unlock the menus.
				this.Cursor = Cursors.Default;
				menuLockDown();
			}
		}

		/// <summary>
		/// For each row of the current view, compares the fields from LOCAL PORT (column 4) up to
		/// the column before BAD with every criteria entry, ignoring case, and writes -99 into BAD
		/// through the grid on a match. Modules, ports, accounts and names must equal the cell; IP
		/// entries match a cell that starts with them. Ports are compared without regard to
		/// protocol, unlike in Paint.
		/// </summary>
		private void findBadRows()
		{
			CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];
			int cnt = cm.Count;

			int i;
			int j;

			// The field range ends before BAD: columns 4 to 11 in the full layout, 4 to 8 in the
			// smaller one.
			if (data.Columns.Count > 10)
			{
				j=12;
			}
			else
			{
				j=9;
			}

			try
			{
				this.Cursor = Cursors.WaitCursor;

				if(cnt > 0)
				{
					// One progress step per row, with headroom of 100.
					ProgressPanel.Maximum = cnt + 100;
				}

				// loop through each grid row
				for (int k=0; k < cnt; k++)
				{
					if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
					{
						ProgressPanel.Value = ProgressPanel.Value + 1;
						statusBar1.Invalidate();
						Application.DoEvents();
					}

					// loop through criteria
					for (i=0; i < 50000; i++)
					{
						// loop through fields
						for(int l=4; l<j; l++)
						{
							string badMod, badPort, badIP, badUser, badName;

							// k is a position in the current view, so a filtered or sorted grid
							// marks the rows it shows.
							object cellVal = dataGrid1[k, l];
							// For some malformed logs there is no data in a field
							if(cellVal != null)
							{
								string curVal = cellVal.ToString();

								object item = badMods.GetValue(i, 0);
								if (item != null)
									badMod = badMods.GetValue(i, 0).ToString();
								else
									badMod = null;

								item = badPorts.GetValue(i, 0);
								if (item != null)
									badPort = badPorts.GetValue(i, 0).ToString();
								else
									badPort = null;
							
								item = badIPs.GetValue(i, 0);
								if (item != null)
									badIP = badIPs.GetValue(i, 0).ToString();
								else
									badIP = null;

								item = badUsers.GetValue(i, 0);
								if (item != null)
									badUser = badUsers.GetValue(i, 0).ToString();
								else
									badUser = null;

								item = badNames.GetValue(i, 0);
								if (item != null)
									badName = badNames.GetValue(i, 0).ToString();
								else
									badName = null;

									
								// All five lists have ended at this index; the break leaves only
								// the field loop.
								if ( badMod == null && badPort == null && badIP == null && badUser == null && badName == null)
								{
									break;	// no further suspect entries
								}

								// A module entry equal to the cell marks the row; the break moves
								// on to the next criteria index.
								if (badMod != null && curVal.ToUpper() == badMod.ToUpper())
								{
									// suspect
									if (data.Columns.Count > 10)
									{
										dataGrid1[k,12] = -99;
									}
									else
									{
										dataGrid1[k,9] = -99;
									}
									break;
								}

								if (badPort != null && curVal.ToUpper() == badPort.ToUpper())
								{
									// suspect
									if (data.Columns.Count > 10)
									{
										dataGrid1[k,12] = -99;
									}
									else
									{
										dataGrid1[k,9] = -99;
									}
									break;
								}

								// Prefix test: an entry a.b. matches any cell text that begins
								// with a.b.
								if (badIP != null && curVal.ToUpper().StartsWith(badIP.ToUpper()))
								{
									// suspect
									if (data.Columns.Count > 10)
									{
										dataGrid1[k,12] = -99;
									}
									else
									{
										dataGrid1[k,9] = -99;
									}
									break;
								}

								if (badUser != null && curVal.ToUpper() == badUser.ToUpper())
								{
									// suspect
									if (data.Columns.Count > 10)
									{
										dataGrid1[k,12] = -99;
									}
									else
									{
										dataGrid1[k,9] = -99;
									}
									break;
								}

								if (badName != null && curVal.ToUpper() == badName.ToUpper())
								{
									// suspect
									if (data.Columns.Count > 10)
									{
										dataGrid1[k,12] = -99;
									}
									else
									{
										dataGrid1[k,9] = -99;
									}
									break;
								}
							}
						}
					}
				}


				if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
				{
					ProgressPanel.Value = ProgressPanel.Value + 1;
					statusBar1.Invalidate();
					Application.DoEvents();
				}

				this.Cursor = Cursors.Default;
			}
			catch (Exception)
			{
				this.Cursor = Cursors.Default;
				ProgressPanel.Maximum = 5000;
			}

		}

		// Requires Criteria settings and PR-PIDS log

		private void findBadDetails()
		{
			// Finds the closing '%' of a placeholder; the search starts at index 1, past the
			// opening one.
			char[] splits = new char[] {'%'};

			// Log number of the block being read; it stays -1 before the first block, and nothing
			// is marked there.
			int pos=-1;

			string curLine;
			string strPath;

			int i;
			int j,k,l,m;
			int subpos;
			StreamReader sr = null;

			try
			{
				// Nothing to compare without a known-good list; entries are packed from index 0,
				// so an empty slot 0 means an empty list.
				if (goodMods[0] == null)
					return;

				sr = File.OpenText(pidFile);
				curLine = sr.ReadLine();
				if( curLine == null)
					return;

				// Sizes the progress bar to the PIDS log's length.
				calcProgressMax(pidFile);

				for(i=0;curLine != null;i++)
				{
					// Closing the window during the scan closes the log and ends the application.
					if( bCancel )
					{
						sr.Close();
						Application.Exit();
					}
					Application.DoEvents();

					// A block header sets pos; the line after it is examined as the block's first
					// path line on the next pass.
					subpos = curLine.ToUpper().IndexOf("LOG NUMBER: ",0);
					if (subpos != -1)
					{
						// 12 is the length of "LOG NUMBER: ". pos becomes the log number, and
						// because LOG starts at 1, the entry is table row pos - 1, however the
						// view is sorted or filtered.
						pos = int.Parse(curLine.Substring(subpos + 12));
						curLine = sr.ReadLine();
						//will now be at path to executable in log
						if(curLine == null)
							return;
					}
					else
					{
						// Known headings, labels and blank lines are not module paths and are
						// skipped.
						if (!curLine.StartsWith("Port Reporter Version 1.01 Log File")
							&& !curLine.StartsWith("====================================================")
							&& !curLine.StartsWith("Log entry below recorded at:")
							&& !curLine.StartsWith("User context:")
							&& !curLine.StartsWith("Process doesn't appear to be a service")
							&& !curLine.StartsWith("PID\tPort\t\tLocal IP\tState\t\t Remote IP:Port")
							&& !curLine.StartsWith("Port Statistics")
							&& !curLine.StartsWith("TCP mappings:")
							&& !curLine.StartsWith("UDP mappings:")
							&& !curLine.StartsWith("Loaded modules:")
							&& !curLine.StartsWith("Process detail log")
							&& !curLine.StartsWith("System Date:")
							&& !curLine.StartsWith("Operating System:")
							&& !curLine.StartsWith("Service Type:")
							&& curLine != "")
						{
							if (curLine.StartsWith("Local computer name:"))
							{
								//some logs have extended computer info in the details
								curLine = sr.ReadLine();
								if (curLine == null)
									return;							
								curLine = sr.ReadLine();
								if (curLine == null)
									return;
							}
							else
							{
								//loop through goodmods array
								//for each item do a match and compare keeping track of position
								//if no match below

								for(l=0;l < 50000;l++)
								{

									string curPath;

									Application.DoEvents();

									// the goodMods[] array may contain %SYSTEMROOT%, 
									// %SYSTEMDRIVE%, %PROGRAMFILES%, %WINDIR% , which 
									// is used as a placeholder for values which run on 
									// any OS config
									// we need to perform string substitution to get
									// the real path on the machine being examined

									curPath = goodMods[l];
									// curPath starts as the raw entry and is replaced when the
									// entry begins with one of the four placeholders.
									string curMod = goodMods[l];
					
									// We don't have a current mod to check if we are at the end of the array
									if (curMod == null)
										break;

									if ( curMod.ToUpper().StartsWith("%WINDIR%") )
									{
										// For "%SYSTEMROOT%\system32\a.dll" with SystemRoot
										// C:\WINDOWS, the second '%' is at index 11, so the
										// remainder is "\system32\a.dll" and curPath becomes
										// C:\WINDOWS\system32\a.dll.
										strPath = curMod.Substring(curMod.IndexOfAny(splits, 1) + 1);
										curPath = windir + strPath;
									}
									if ( curMod.ToUpper().StartsWith("%SYSTEMROOT%") )
									{
										strPath = curMod.Substring(curMod.IndexOfAny(splits, 1) + 1);
										curPath = SystemRoot + strPath;
									}
									if ( curMod.ToUpper().StartsWith("%PROGRAMFILES%") )
									{
										strPath = curMod.Substring(curMod.IndexOfAny(splits, 1) + 1);
										curPath = ProgramFiles + strPath;
									}
									if ( curMod.ToUpper().StartsWith("%SYSTEMDRIVE%") )
									{
										strPath = curMod.Substring(curMod.IndexOfAny(splits, 1) + 1);
										curPath = SystemDrive + strPath;
									}

									// We don't have a current path to check if we are at the end of the array
									if (curPath == null)
										break;


									// we perform matches on whatever is left after the placholders (if any)
									// have been substituted

									int len = curPath.Length;
									// An entry shorter than 4 characters after substitution stops
									// the scan of the list for this line.
									if( len < 4)
										break;

									// The module file name is the part after the last backslash;
									// entries without a backslash are never compared.
									j = curPath.LastIndexOf("\\");
									if( j != -1)
									{
										string mod = curPath.Substring(
											j+1).ToUpper();
										// The line names this module when it contains a backslash
										// followed by the module's file name, compared
										// upper-cased.
										subpos = curLine.ToUpper().IndexOf(
											"\\" + mod, 0);
										
										
										if( subpos != -1)
										{
											string modPath = curPath.ToUpper();
											// If the full expected path is not in such a line, the
											// module came from another folder and the block's row
											// is marked. With a.dll listed at C:\WINDOWS\system32,
											// a line C:\TEMP\A.DLL is marked and the expected path
											// is not; lines naming modules absent from the list
											// never mark.
											m = curLine.ToUpper().IndexOf(
												modPath);
			
											// should mark this row as bad
											// initially marking it somewhat inefficiently
											// instead of forming a second modules..badmodules
											// struct and matching it to module

											if ( m == -1 && pos != -1)
											{
												// suspect
												if (data.Columns.Count > 10)
												{
													// Written straight to the DataTable row, not through
													// the grid.
													data.Rows[pos - 1][12] = -99;
												}
												else
												{
													data.Rows[pos - 1][9] = -99;
												}
											}
										}
									}
								}
							}
						}	

						curLine = sr.ReadLine();
						if(curLine == null)
							return;

					}

					// One step per line read, against the Maximum set from the file's length.
					if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
					{
						ProgressPanel.Value = ProgressPanel.Value + 1;
						statusBar1.Invalidate();
						Application.DoEvents();
					}

					if( bCancel )
					{
						sr.Close();
						Application.Exit();
					}
				}
				sr.Close();
			}
			catch (Exception exception)
			{
				ProgressPanel.Maximum = 5000;
				if ( exception.Message.StartsWith("Could not find file") )
				{
					string sMessage = pidFile + " was not found. " + 
						"\n\nSubsequently PRParser may not be able to accurately apply settings or " +
						"\nshow only rows with \"interesting\" data without access to this file.";
					string titleBar = "Log file not found";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons, MessageBoxIcon.Warning);
					return;
				}
				if ( exception.Message.StartsWith("The process cannot access the file") && exception.Message.EndsWith("because it is being used by another process.") )
				{
					string sMessage = "The file selected cannot be opened as it is locked by another process." + 
						"\nStopping and restarting the Port Reporter service will unlock the file if that service has it locked.";
					string titleBar = "Log file locked";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons, MessageBoxIcon.Error);
					return;
				}
			}
			finally
			{
				// Closes the PIDS log on every path, the returns at its end among them
				if (sr != null)
					sr.Close();
			}
		}

		/// <summary>
		/// Grid column that paints a cell red with black text when its value matches an entry in
		/// the static criteria lists; applyIniData creates one for each column.
		/// </summary>
		public class DataGridColoredTextBoxColumn : DataGridTextBoxColumn
		{
			/// <summary>
			/// Matching runs on every paint of every cell, so it is skipped entirely while newLog
			/// is set; base.Paint in the finally always draws the cell with whichever brushes were
			/// chosen.
			/// </summary>
			protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
			{
				try
				{
					string gProt = curProt;
					int rowCount = source.Count;
					// Returning goes straight to the finally, which paints with the normal
					// brushes.
					if( newLog == true)
						return;

					object cellValue = this.GetColumnValueAtRow(source, rowNum);
					if (cellValue != null)
					{
						// LOG and BAD hold Int32 values, so this cast throws for them; the empty
						// catch absorbs it and the cell is painted normally.
						string pv = (string)cellValue;

						int cnt1, cnt2, cnt3, cnt4, cnt5;

						// Find the lengths of the arrays
						for(cnt1=0;badMods.GetValue(cnt1,0) != null;cnt1++);
						// The lengths run to the first null in column 0 of each list, which
						// getIniData's packing guarantees is the end.
						for(cnt2=0;badPorts.GetValue(cnt2,0) != null;cnt2++);
						for(cnt3=0;badIPs.GetValue(cnt3,0) != null;cnt3++);
						for(cnt4=0;badUsers.GetValue(cnt4,0) != null;cnt4++);
						for(cnt5=0;badNames.GetValue(cnt5,0) != null;cnt5++);


						for(int t=0;t<50000;t++)
						{
							string badMod, badPort, badIP, badUser, badName, badProt = null;

							// Closing the window during painting ends the application.
							if( bCancel )
								Application.Exit();

							if(t < cnt1)
								badMod = badMods.GetValue(t,0).ToString();
							else
								badMod = null;

							if(t < cnt2)
							{
								badPort = badPorts.GetValue(t,0).ToString();
								badProt = badPorts.GetValue(t,2).ToString();
							}
							else
							{
								badPort = null;
								badProt = null;
							}
							
							if(t < cnt3)
								badIP = badIPs.GetValue(t,0).ToString();
							else
								badIP = null;
							
							if(t < cnt4)
								badUser = badUsers.GetValue(t,0).ToString();
							else
								badUser = null;

							if(t < cnt5)
								badName = badNames.GetValue(t,0).ToString();
							else
								badName = null;
						
				
							// Every list has ended at this index, so no later entry can match.
							if ( badMod == null && badPort == null && badIP == null && badUser == null && badName == null)
								break;

							//hilite the protocol if newring changed since it is important context
							if( pv.ToUpper() == "TCP" )
							{
								gProt = "TCP";
								curProt = "TCP";
								break;
							}
							else if( pv.ToUpper() == "UDP" )
							{
								gProt = "UDP";
								curProt = "UDP";
								break;
							}

							// Follow dfferent rules and procedures depending on string match length
							// trio entry and user entry, process must be run locally, so match exactly
							// IP entry could be an exact match, or could be partial (both cases?)

							if(badMod != null && pv.ToUpper() == badMod.ToUpper())
							{
								// suspect
								backBrush = Brushes.Red;
								foreBrush = Brushes.Black;
								break;
							}

							// A port entry matches only when the cell equals the port and the
							// recorded protocol equals the entry's, both upper-cased: 135 listed
							// as UDP leaves a TCP row's 135 uncoloured.
							if(badPort != null && pv.ToUpper() == badPort.ToUpper() && gProt.ToUpper() == badProt.ToUpper() )
							{
								// PID cells are never coloured by a port match, since a process ID
								// can equal a listed port number; the loop goes on to the next
								// entry.
								if( MappingName != "PID" )
								{
									// suspect
									backBrush = Brushes.Red;
									foreBrush = Brushes.Black;
									break;
								}
								if( bCancel )
									Application.Exit();
								continue;
							}


							// Prefix test, as in findBadRows: an entry that is the start of an
							// address colours every cell beginning with it.
							if(badIP != null && pv.ToUpper().StartsWith(badIP.ToUpper()))
							{
								// suspect
								backBrush = Brushes.Red;
								foreBrush = Brushes.Black;
								break;
							}

							if(badUser != null && pv.ToUpper() == badUser.ToUpper())
							{
								// suspect
								backBrush = Brushes.Red;
								foreBrush = Brushes.Black;
								break;
							}

							if(badName != null && pv.ToUpper() == badName.ToUpper())
							{
								// suspect
								backBrush = Brushes.Red;
								foreBrush = Brushes.Black;
								break;
							}
							if( bCancel )
								Application.Exit();
						}
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					// internally DGTCC.Paint is called, ensuring that call
					// no matter what happens here it is called
					// also, base.Paint updates picture with the values changed here
					base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
				}
			}
		}

		/// <summary>
		/// Opens the criteria editor modally.
		/// </summary>
		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			frmIniMaint frmIni = new frmIniMaint();
			frmIni.ShowDialog();
		}

		/// <summary>
		/// Filter-dialog counterpart of ctmFilterIn: the column comes from filterCol, bracketed so
		/// names with spaces work, and the new filter replaces any current one.
		/// </summary>
		public void extFilterIn()
		{
			try
			{
				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];
				DataView jointView = (DataView)cm.List;

				dataGrid1.DataSource = jointView;

				string sCell = filterCol;
				string sVal = filterData;

				Application.DoEvents();
				jointView.RowFilter = "[" + sCell + "] = '" + EscapeFilterValue(sVal) + "'";
				dataGrid1.Refresh();
				lblFilter.Text = "Data filtered: " + sCell + " equals " + sVal + 
					"   records: " + cm.Count;
			}
			catch (Exception)
			{
				string sMsg =
					"An error occurred while filtering the data";
				string sTitle = "Filter error";
				MessageBoxButtons btns;
				btns = MessageBoxButtons.OK;
				MessageBox.Show(this, sMsg, sTitle, btns);
			}

		}

		/// <summary>
		/// Filter-dialog counterpart of ctmFilterOut, using filterCol and filterData like
		/// extFilterIn.
		/// </summary>
		public void extFilterOut()
		{
			try
			{
				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];
				DataView jointView = (DataView)cm.List;

				dataGrid1.DataSource = jointView;

				string sCell = filterCol;
				string sVal = filterData;

				Application.DoEvents();
				jointView.RowFilter = "NOT [" + sCell + "] = '" + EscapeFilterValue(sVal) + "'";
				lblFilter.Text = "Data filtered: " + sCell + " does NOT equal " + sVal + 
					"   records: " + cm.Count;
				dataGrid1.Refresh();
			}
			catch (Exception)
			{
				string sMsg =
					"An error occurred while filtering the data";
				string sTitle = "Filter error";
				MessageBoxButtons btns;
				btns = MessageBoxButtons.OK;
				MessageBox.Show(this, sMsg, sTitle, btns);
			}

		}

		/// <summary>
		/// Opens frmFilters modally with a reference back to this form.
		/// </summary>
		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			frmFilters frmFilt = new frmFilters();
			frmFilt.parentForm = this;
			frmFilt.ShowDialog();

		}

		private void menuItem13_Click(object sender, System.EventArgs e)
		{
			ctmClearAll_Click(sender, e);
		}

		/// <summary>
		/// Resolves the remote IP (column 7) of the right-clicked row and writes the result into
		/// REMOTE NAME (column 8).
		/// </summary>
		private void menuItem12_Click_1(object sender, System.EventArgs e)
		{
			try
			{
				string rowData, finalLook;
				
				Point pt = dataGrid1.PointToClient(this.rightMouseDownPoint);
				int rowVal = dataGrid1.HitTest(pt).Row;
				int colVal = dataGrid1.HitTest(pt).Column;
				dataGrid1.CurrentRowIndex = rowVal;

				rowData = dataGrid1[rowVal, 7].ToString();
				if(rowData != null)
				{
					// A remote IP starting with '*' is not an address and is not looked up.
					if(rowData.StartsWith("*"))
					{
						System.Windows.Forms.MessageBox.Show("This IP address cannot be resolved to a name", "Invalid IP Address", MessageBoxButtons.OK);
						return ;
					}

					// The lookup blocks the UI thread until it finishes or fails; a failure lands
					// in the catch.
					System.Net.IPHostEntry ipe = System.Net.Dns.Resolve( rowData );
				
					finalLook = ipe.HostName;
					if(finalLook != null)
					{
						// Unspecified and loopback addresses are labelled localhost; when the
						// returned host name equals the address text, no name was found.
						if(rowData == "0.0.0.0" || rowData == "127.0.0.1")
							dataGrid1[rowVal, 8] = "localhost";
						else if(finalLook == rowData)
							dataGrid1[rowVal, 8] = "name_not_resolved";
						else
							dataGrid1[rowVal, 8] = finalLook;
					}
					else
					{
						dataGrid1[rowVal, 8] = "name_not_resolved";
					}
				}
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show("An error occurred. \n\nThe remote IP address was not resolved.", "Name Resolution Error", MessageBoxButtons.OK);
			}

		}

		private void menuItem13_Click_1(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Edit &gt; Filters &gt; Filter data: opens frmFilters modally with a reference back to
		/// this form.
		/// </summary>
		private void menuItem15_Click(object sender, System.EventArgs e)
		{
			frmFilters frmFilt = new frmFilters();
			frmFilt.parentForm = this;
			frmFilt.ShowDialog();
		}

		/// <summary>
		/// Edit &gt; Filters &gt; Clear all filters shares the context menu's handler.
		/// </summary>
		private void menuItem15_Click_1(object sender, System.EventArgs e)
		{
			ctmClearAll_Click(sender, e);
		}

		/// <summary>
		/// Apply criteria: for tables with fewer than 11 columns only installs the colouring style;
		/// otherwise findBadDetails marks rows whose modules were loaded from unexpected paths,
		/// then applyIniData installs the colouring. It clears newLog so Paint starts matching,
		/// sets applyIni, and pairs its menu lock on every path after confirmation.
		/// </summary>
		private void menuItem16_Click(object sender, System.EventArgs e)
		{
			try
			{
				DialogResult dialogue =
					MessageBox.Show(
					"This option will apply criteria to the open log file.\n\n" + 

					"This could take several minutes to complete.\n\n" +

					"Do you want to continue?", "Apply Criteria", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if ( dialogue == DialogResult.No )
				{
					return;
				} 
			
				// Locks the top menus; each exit path below unlocks them with the matching call.
				menuLockDown();
				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];

				// A fixed range for the few steps taken here; findBadDetails resets Maximum from
				// the PIDS log's length.
				ProgressPanel.Maximum = 5000;
				ProgressPanel.Value = 5;
				statusBar1.Invalidate();
				Application.DoEvents();
		
				mnuApplyCriteria.Enabled = false;
				mnuSettings.Enabled = false;
				this.Cursor = Cursors.WaitCursor;


				lblSettingsStatus.Text = "Applying criteria...";
				// Must be cleared before applyIniData, or the new style would paint without
				// matching.
				newLog = false;
				Application.DoEvents();
				// Fewer than 11 columns means there is no PIDS data to check paths against, so
				// only cell colouring applies.
				if( data.Columns.Count < 11 )
				{
					// Only apply criteria to remote IP column
					// Then show "interesting" rows
					applyIniData();
					ProgressPanel.Value = ProgressPanel.Maximum;
					statusBar1.Invalidate();
					Application.DoEvents();

					System.Timers.Timer myTimer1 = new System.Timers.Timer();
					myTimer1.Elapsed += new ElapsedEventHandler(OnTimedEvent);
					myTimer1.Interval = 1000;
					myTimer1.AutoReset = false;
					myTimer1.Enabled = true;

					applyIni = true;
					mnuInterestingFilter.Enabled = true;
					mnuFilterInt.Enabled = true;

					mnuApplyCriteria.Enabled = true;
					mnuSettings.Enabled = true;

					Application.DoEvents();
					lblSettingsStatus.Text = "Criteria has been applied to this data";

					menuLockDown();

					return ;
				}
	
				if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
				{
					ProgressPanel.Value = ProgressPanel.Value + 1;
					statusBar1.Invalidate();
					Application.DoEvents();
				}


				// Marks BAD for rows whose modules were loaded from a folder other than the listed
				// one.
				findBadDetails();
				lblSettingsStatus.Text = "still applying criteria...";

				if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
				{
					ProgressPanel.Value = ProgressPanel.Value + 1;
					statusBar1.Invalidate();
					Application.DoEvents();
				}

				// Installs the colouring style and rebinds the view so the grid repaints.
				applyIniData();

				if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
				{
					ProgressPanel.Value = ProgressPanel.Value + 1;
					statusBar1.Invalidate();
					Application.DoEvents();
				}

				applyIni = true;
				mnuInterestingFilter.Enabled = true;
				mnuSettings.Enabled = true;
				mnuFilterInt.Enabled = true;

				mnuApplyCriteria.Enabled = true;
				statusBar1.Invalidate();
				Application.DoEvents();

				System.Timers.Timer myTimer2 = new System.Timers.Timer();
				myTimer2.Elapsed += new ElapsedEventHandler(OnTimedEvent);
				myTimer2.Interval = 1000;
				myTimer2.AutoReset = false;
				myTimer2.Enabled = true;

				lblSettingsStatus.Text = "Criteria has been applied to this data";

				menuLockDown();
				// Back to the fallback Maximum after the PIDS-sized range.
				ProgressPanel.Maximum = 5000;
			}
			catch (Exception)
			{
				// Any error resets the status label and progress, and unlocks the menus.
				MessageBox.Show("PR-Parser experienced an error while parsing this log file.\n" +
					"The log file may be damaged or incomplete.", "Can't Parse File", MessageBoxButtons.OK);
				this.Cursor = Cursors.Default;
				mnuInterestingFilter.Enabled = true;
				mnuSettings.Enabled = true;
				mnuFilterInt.Enabled = true;
				lblSettingsStatus.Text = "";
				ProgressPanel.Value = 0;

				menuLockDown();
			}
		}

		/// <summary>
		/// Resolve all remote IPs: looks up the remote IP of each row in the current view, writing
		/// names into REMOTE NAME and caching them so repeated addresses are looked up once, then
		/// lists the cache in frmResolvedNames.
		/// </summary>
		private void menuItem16_Click_1(object sender, System.EventArgs e)
		{
			// Cache of "address,name" strings filled from index 0; the first null ends each search
			// of it.
			string[] ipaddr = new string[50000];
			string line = null;
			// Stores everything in an array, 
			// then when finished, opens a dialog box with panel
			// for each entry
			try
			{
				bool NotFound = false;

				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];

				int cnt = cm.Count;
				int i=0,j=0; // i loops through the grid; j loops through the ip array
				int h;
				string ssMyIP;

				ipaddr.Initialize();

				DialogResult dialogue =
					MessageBox.Show(this,
					"PR-Parser caches resolved names to avoid putting repetitive queries on the network. \n\n" + 

					"Still, resolving a large number of IP addresses to FQDNs could take an extended \n" +
					"period of time to complete.\n\n" +

					"Are you sure you want to proceed with this operation?", "Resolving All IP Addresses", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if ( dialogue == DialogResult.No )
				{
					return;
				} 

				this.Cursor = Cursors.WaitCursor;
				// One progress step per row plus headroom, at least 100.
				if(cnt > 100)
				{
					ProgressPanel.Maximum = cnt + 100;
				}
				else
				{
					ProgressPanel.Maximum = 100;
				}

				// Locks the top menus for the run and disables Open Log File too; both are
				// restored before the results window opens.
				menuLockDown();
				menuItem6.Enabled = false;

				ProgressPanel.Value = 0;
				statusBar1.Invalidate();

				for(i = 0; i < cnt; i++)
				{
					Application.DoEvents();

					if( bCancel )
						Application.Exit();

					// Each row in turn becomes current, so the grid scrolls along with the work.
					dataGrid1.CurrentRowIndex=i;
			
				
					ssMyIP = dataGrid1[i, 7].ToString();
					if( ssMyIP != null && !ssMyIP.StartsWith("*"))
					{
						//loop through the ip list, looking for match.
						for( h = 0; ipaddr[h] != null; h++)
						{
							Application.DoEvents();

							if( bCancel )
								Application.Exit();

							if(ssMyIP == "0.0.0.0" || ssMyIP == "127.0.0.1")
							{
								line = ssMyIP + ",localhost";
								ipaddr[j] = line;
								dataGrid1[i, 8] = "localhost";
								NotFound = true;
								break;
							}

							// The comma after the address keeps an address from matching a longer
							// cached one that merely begins with it. NotFound set true here means
							// the cache supplied the name.
							if( ipaddr[h].StartsWith(ssMyIP + ","))
							{
								NotFound = true;
								string findString = ipaddr[h].Substring(ipaddr[h].IndexOf(",", 0) + 1);
								dataGrid1[i, 8] = findString.ToLower();
								break;
							}
							else
							{
								NotFound = false;
								Application.DoEvents();
								if( bCancel )
									Application.Exit();
							}
						}


						if( bCancel )
							Application.Exit();

						// NotFound false: the address is not cached, so it is looked up and the
						// result appended.
						if( NotFound == false)
						{
							if( bCancel )
								Application.Exit();

							System.Net.IPHostEntry ipe = System.Net.Dns.Resolve( ssMyIP );
							Application.DoEvents();
							if( bCancel )
								Application.Exit();
				
							line = ipe.HostName;

							if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
							{
								ProgressPanel.Value = ProgressPanel.Value + 1;
								statusBar1.Invalidate();
								Application.DoEvents();
							}


							if(line != null)
							{
								if(ssMyIP == "0.0.0.0" || ssMyIP == "127.0.0.1")
								{
									line = ssMyIP + ",localhost";
									ipaddr[j] = line;
									dataGrid1[i, 8] = "localhost";
								}
								else if(ssMyIP.ToUpper() != line.ToUpper())
								{
									// A returned name differing from the address is stored
									// lower-cased; an answer equal to the address is recorded as
									// name_not_resolved.
									ipaddr[j] = ssMyIP + "," + line.ToLower();
									dataGrid1[i, 8] = line.ToLower();
								}
								else if(line.ToLower().IndexOf("addr.arpa",0) != -1)
								{
									line = ssMyIP + "," + "name_not_resolved";
									ipaddr[j] = line;
									dataGrid1[i, 8] = "name_not_resolved";
								}
								else
								{
									line = ssMyIP + "," + "name_not_resolved";
									ipaddr[j] = line;
									dataGrid1[i, 8] = "name_not_resolved";
								}

								j++;
								Application.DoEvents();

								if( bCancel )
									Application.Exit();

							}
							else
							{
								// A null host name caches the address with an empty name.
								line = ssMyIP + ",";
								ipaddr[j] = line;
								j++;
							}

						}

						Application.DoEvents();
						if( bCancel )
							Application.Exit();

						if (ProgressPanel.Value < ProgressPanel.Maximum - 1)
						{
							ProgressPanel.Value = ProgressPanel.Value + 1;
							statusBar1.Invalidate();
						}
					}
				}

				if( bCancel )
					Application.Exit();

				// The cache is handed over with its null terminator intact.
				frmResolvedNames resNm = new frmResolvedNames();
				resNm.intializearray( ipaddr );

				this.Cursor = Cursors.Default;

				System.Timers.Timer myTimer2 = new System.Timers.Timer();
				myTimer2.Elapsed += new ElapsedEventHandler(OnTimedEvent);
				myTimer2.Interval = 1000;
				myTimer2.AutoReset = false;
				myTimer2.Enabled = true;

				Application.DoEvents();
				if( bCancel )
					Application.Exit();

				menuItem6.Enabled = true;
		
				// An empty cache means every row had a '*' address or there were no rows.
				if(ipaddr[0] == null)
				{
					System.Windows.Forms.MessageBox.Show("There were no IP addresses resolved.", "No IP addresses to resolve", MessageBoxButtons.OK);
					menuLockDown();
					return ;
				}
		
				ProgressPanel.Maximum = 5000;
				menuLockDown();
				resNm.Show();
			}
			catch (Exception)
			{
				if( bCancel )
					Application.Exit();

				System.Windows.Forms.MessageBox.Show("An error occurred. \n\nThe remote IP address was not resolved.", "Name Resolution Error", MessageBoxButtons.OK);
				ProgressPanel.Maximum = 5000;
				ProgressPanel.Value = 0;
				this.Cursor = Cursors.Default;
				menuLockDown();
				menuItem6.Enabled = true;
			}

		}

		private void dataGrid1_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne)
		{
		
		}


		/// <summary>
		/// Log analysis: builds ranked counts of local ports, modules, accounts, remote IPs and
		/// hours over the current view, plus svchost services and IEXPLORE.EXE connections when PID
		/// data exists, and passes them with the bare log file name to frmExperts.
		/// </summary>
		private void menuItem13_Click_2(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				menuLockDown();

				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource];
				int cnt = cm.Count;
				int protInst, procInst=0, userInst=0, ipInst, timeInst;
				// portItem rows: [0] port, [1] count, [2] percent, [3] protocol. procItem,
				// userItem, timeItem and ipItem use [0] value, [1] count, [2] percent. Each has
				// one row per view row, the most distinct values there can be.
				Array portItem = Array.CreateInstance(typeof(string), cnt,  4);
				Array procItem = Array.CreateInstance(typeof(string), cnt, 3);
				Array userItem = Array.CreateInstance(typeof(string), cnt, 3);
				Array ipItem = Array.CreateInstance(typeof(string), cnt, 4);
				Array timeItem = Array.CreateInstance(typeof(string), cnt, 3);
				// svcItem rows: [0] service name, [1] display name, [2] account; ieItem rows: [0]
				// account, [1] remote IP, [2] connections, [3] share. Both have 2500 rows.
				Array svcItem = Array.CreateInstance(typeof(string), 2500, 3);
				Array ieItem = Array.CreateInstance(typeof(string), 2500, 5);


				portItem.Initialize();
				procItem.Initialize();
				userItem.Initialize();
				ipItem.Initialize();
				timeItem.Initialize();

				ProgressPanel.Maximum = 100;
				ProgressPanel.Value = 5;
				statusBar1.Invalidate();
				Application.DoEvents();

				// Each rank call returns the number of entries it filled, which frmExperts
				// receives with the array.
				protInst = CalcRankPorts(portItem, cnt);
				if (ProgressPanel.Value < ProgressPanel.Maximum - 10)
				{
					ProgressPanel.Value = ProgressPanel.Value + 10;
					statusBar1.Invalidate();
					Application.DoEvents();
				}

				// Module, account, svchost and IE data need the PID columns, present only above 11
				// columns.
				if (data.Columns.Count > 11)
				{
					procInst = CalcRankProcs(procItem, cnt);
				}
				if (ProgressPanel.Value < ProgressPanel.Maximum - 10)
				{
					ProgressPanel.Value = ProgressPanel.Value + 10;
					statusBar1.Invalidate();
					Application.DoEvents();
				}

				if (data.Columns.Count > 11)
				{
					userInst = CalcRankUser(userItem, cnt);
				}
				if (ProgressPanel.Value < ProgressPanel.Maximum - 10)
				{
					ProgressPanel.Value = ProgressPanel.Value + 10;
					statusBar1.Invalidate();
					Application.DoEvents();
				}

				ipInst = CalcRankRemoteIP(ipItem, cnt);
				if (ProgressPanel.Value < ProgressPanel.Maximum - 10)
				{
					ProgressPanel.Value = ProgressPanel.Value + 10;
					statusBar1.Invalidate();
					Application.DoEvents();
				}

				timeInst = CalcRankTime(timeItem, cnt);
				if (ProgressPanel.Value < ProgressPanel.Maximum - 10)
				{
					ProgressPanel.Value = ProgressPanel.Value + 10;
					statusBar1.Invalidate();
					Application.DoEvents();
				}

				if (data.Columns.Count > 11)
				{
					enumSvcHost(svcItem);
				}
				if (ProgressPanel.Value < ProgressPanel.Maximum - 10)
				{
					ProgressPanel.Value = ProgressPanel.Value + 10;
					statusBar1.Invalidate();
					Application.DoEvents();
				}

				if (data.Columns.Count > 11)
				{
					enumIE(ieItem, cnt);
				}

				if (ProgressPanel.Value < ProgressPanel.Maximum - 10)
				{
					ProgressPanel.Value = ProgressPanel.Value + 10;
					statusBar1.Invalidate();
					Application.DoEvents();
				}

				frmExperts experts = new frmExperts();

				System.Timers.Timer myTimer4 = new System.Timers.Timer();
				myTimer4.Elapsed += new ElapsedEventHandler(OnTimedEvent);
				myTimer4.Interval = 1000;
				myTimer4.AutoReset = false;
				myTimer4.Enabled = true;

				string justFileName;
				// This scans backwards to the last '\\' to take the bare file name. A path with no
				// backslash ends the scan at -1 and keeps the whole path.
				int i = portFile.Length - 1;
				while(i >= 0 && portFile[i] != 0x0)
				{
					if(portFile[i] == '\\')	// Find the last \
					{						// Should be last \ in 
						break;				// the file name.
					}
					--i;
				}
				if(i != 0x0)
				{
					justFileName = portFile.Substring(i+1);
				}
				else
				{
					justFileName = null;
				}

				// Receives every array with its entry count and the file name for display.
				experts.intializearray(portItem,  protInst, procItem,  procInst, userItem,  userInst,  ipItem,  ipInst,timeItem,  timeInst,svcItem, ieItem, justFileName);
				menuLockDown();
				this.Cursor = Cursors.Default;
				Application.DoEvents();

				experts.Show();
			}
			catch (Exception)
			{
				this.Cursor = Cursors.Default;
				menuLockDown();
			}
		}

		/// <summary>
		/// Counts view rows per distinct pair of LOCAL PORT (column 4) and PROTOCOL (column 3),
		/// leaving out UDP, and stores each pair's count and percentage of the counted rows.
		/// Returns the number of entries, or 0 on any exception.
		/// </summary>
		public int CalcRankPorts(Array rankData, int rowCount)
		{
			try
			{
				bool exists = false;
				int	rowCounter, exIndex, rIndex, cIndex;
				Array sArray = Array.CreateInstance(typeof(string), rowCount, 2);

				sArray.Initialize();
				//Put the useful data from the grid data into a more easily manipulated array.

				sArray.SetValue(null, 0, 0);
				rankData.SetValue(null, 0, 0);

				for(rowCounter=0; rowCounter<rowCount; rowCounter++)
				{
					// Copies port and protocol text out of the grid once, so the counting loops
					// read the array rather than the grid.
					sArray.SetValue(dataGrid1[rowCounter, 4].ToString(), rowCounter, 0);
					sArray.SetValue(dataGrid1[rowCounter, 3].ToString(), rowCounter, 1);

				}
		
				cIndex=0;
				for(rIndex=0; rIndex<rowCount; rIndex++)
				{
					int number=0;

					//step through the rankdata objects and if one matches, break out
					for(exIndex=0; exIndex<cIndex; exIndex++)
					{
						// The pair is already ranked if both port and protocol equal an existing
						// entry.
						if( rankData.GetValue(exIndex, 0).ToString() == sArray.GetValue(rIndex, 0).ToString()
						&&  rankData.GetValue(exIndex, 3).ToString() == sArray.GetValue(rIndex, 1).ToString())
						{
							exists = true;
							break;
						}
					}
			
					// UDP pairs are never added, so they get no entry and do not count towards the
					// total.
					if( exists == false && sArray.GetValue(rIndex, 1).ToString().ToUpper() != "UDP" )	// not already in array
					{
						rankData.SetValue(sArray.GetValue(rIndex, 0).ToString(), cIndex, 0);
						rankData.SetValue(sArray.GetValue(rIndex, 1).ToString(), cIndex, 3);

						// Step through whole array and count matches for that address
						for(rowCounter=0; rowCounter<rowCount; rowCounter++)
						{
							if( rankData.GetValue(cIndex, 0).ToString() ==  sArray.GetValue(rowCounter, 0).ToString()
							&& rankData.GetValue(cIndex, 3).ToString() ==  sArray.GetValue(rowCounter, 1).ToString())
							{
								number++;
							}
						}

						// The count for a new pair comes from one more pass over all rows.
						rankData.SetValue(number.ToString(), cIndex, 1);
		
						// Increment rank array position
						cIndex++;
					}

					exists = false;
				}

				int total = 0;
				// Sums the counts up to the first empty entry; numbrows ends as the number of
				// entries filled.
				for(rowCounter=0; rowCounter<rowCount; rowCounter++)
				{
					if( rankData.GetValue(rowCounter, 1) == null )
						break;

					float convertedVal = convertStoI(rankData.GetValue(rowCounter, 1).ToString());
					if( convertedVal > 0 )
					{
						total = total + (int)convertedVal;
					}
				}
				int numbrows = rowCounter;

				float val; float percent;

				//figure percentages;
				for(rowCounter=0; rowCounter<numbrows; rowCounter++)
				{
					percent = 0;
					if( rankData.GetValue(rowCounter, 1) == null )
						break;

					float convertedVal = convertStoI(rankData.GetValue(rowCounter, 1).ToString());
					// Create percentage if greater than zero
					if( convertedVal > 0 )
					{
						val = convertedVal;
						percent = 0;
						// Three rows of TCP 80 and one of TCP 443 give a total of 4, so 80 gets 75
						// and 443 gets 25, stored as text.
						percent = val / total;
						percent = percent * 100;

						// Put result into array
						rankData.SetValue(percent.ToString(), rowCounter, 2);
					}
				}
				return numbrows;
			}
			catch (Exception)
			{
			}

			return 0;
		}
		/// <summary>
		/// Same counting as CalcRankPorts over MODULE (column 10) values alone, every row included.
		/// </summary>
		public int CalcRankProcs(Array rankDataProcess, int rowCount)
		{
try
			{
				bool exists = false;
				int	pIndex, pexIndex, pIndex2, pcIndex;
				Array sArray = Array.CreateInstance(typeof(string), rowCount, 1);

				sArray.Initialize();
				//Put the useful data from the grid data into a more easily manipulated array.

				sArray.SetValue(null, 0, 0);
				rankDataProcess.SetValue(null, 0, 0);

				for(pIndex=0; pIndex<rowCount; pIndex++)
				{
					sArray.SetValue(dataGrid1[pIndex, 10].ToString(), pIndex, 0);
				}

		
				pcIndex=0;
				for(pIndex2=0; pIndex2<rowCount; pIndex2++)
				{
					int number=0;

					//step through the rankdata objects and if one matches, break out
					for(pexIndex=0; pexIndex<pcIndex; pexIndex++)
					{
						if( rankDataProcess.GetValue(pexIndex, 0).ToString() == sArray.GetValue(pIndex2, 0).ToString() )
						{
							exists = true;
							break;
						}
					}
			
					if( exists == false )	// not already in array
					{
						rankDataProcess.SetValue(sArray.GetValue(pIndex2, 0).ToString(), pcIndex, 0);

						// Step through whole array and count matches for that address
						for(pIndex=0; pIndex<rowCount; pIndex++)
						{
							if( rankDataProcess.GetValue(pcIndex, 0).ToString() ==  sArray.GetValue(pIndex, 0).ToString() )
							{
								number++;
							}
						}

						rankDataProcess.SetValue(number.ToString(), pcIndex, 1);
		
						// Increment rank array position
						pcIndex++;
					}

					exists = false;
				}

				int total = 0;
				for(pIndex=0; pIndex<rowCount; pIndex++)
				{
					if( rankDataProcess.GetValue(pIndex, 1) == null )
						break;

					float convertedVal = convertStoI(rankDataProcess.GetValue(pIndex, 1).ToString());
					if( convertedVal > 0 )
						total = total + (int)convertedVal;
				}
				int numbrows = pIndex;

				float val; float percent;

				//figure percentages;
				for(pIndex=0; pIndex<numbrows; pIndex++)
				{
					percent = 0;
					if( rankDataProcess.GetValue(pIndex, 1) == null )
						break;

					float convertedVal = convertStoI(rankDataProcess.GetValue(pIndex, 1).ToString());
					// Create percentage if greater than zero
					if( convertedVal > 0 )
					{
						val = convertedVal;
						percent = 0;
						percent = val / total;
						percent = percent * 100;

						// Put result into array
						rankDataProcess.SetValue(percent.ToString(), pIndex, 2);
					}
				}
				return numbrows;
			}
			catch (Exception)
			{
			}

			return 0;
		}
		/// <summary>
		/// Same counting as CalcRankProcs over USER CONTEXT (column 11).
		/// </summary>
		public int CalcRankUser(Array rankDataUser, int rowCount)
		{
			try
			{
				bool exists = false;
				int	uIndex, uexIndex, uIndex2, ucIndex;
				Array sArray = Array.CreateInstance(typeof(string), rowCount, 1);

				sArray.Initialize();
				//Put the useful data from the grid data into a more easily manipulated array.

				sArray.SetValue(null, 0, 0);
				rankDataUser.SetValue(null, 0, 0);

				for(uIndex=0; uIndex<rowCount; uIndex++)
				{
					sArray.SetValue(dataGrid1[uIndex, 11].ToString(), uIndex, 0);
				}

		
				ucIndex=0;
				for(uIndex2=0; uIndex2<rowCount; uIndex2++)
				{
					int number=0;

					//step through the rankdata objects and if one matches, break out
					for(uexIndex=0; uexIndex<ucIndex; uexIndex++)
					{
						if( rankDataUser.GetValue(uexIndex, 0).ToString() == sArray.GetValue(uIndex2, 0).ToString() )
						{
							exists = true;
							break;
						}
					}
			
					if( exists == false )	// not already in array
					{
						rankDataUser.SetValue(sArray.GetValue(uIndex2, 0).ToString(), ucIndex, 0);

						// Step through whole array and count matches for that address
						for(uIndex=0; uIndex<rowCount; uIndex++)
						{
							if( rankDataUser.GetValue(ucIndex, 0).ToString() ==  sArray.GetValue(uIndex, 0).ToString() )
							{
								number++;
							}
						}

						rankDataUser.SetValue(number.ToString(), ucIndex, 1);
		
						// Increment rank array position
						ucIndex++;
					}

					exists = false;
				}

				int total = 0;
				for(uIndex=0; uIndex<rowCount; uIndex++)
				{
					if( rankDataUser.GetValue(uIndex, 1) == null )
						break;

					float convertedVal = convertStoI(rankDataUser.GetValue(uIndex, 1).ToString());
					if( convertedVal > 0 )
						total = total + (int)convertedVal;
				}
				int numbrows = uIndex;

				float val; float percent;

				//figure percentages;
				for(uIndex=0; uIndex<numbrows; uIndex++)
				{
					percent = 0;
					if( rankDataUser.GetValue(uIndex, 1) == null )
						break;

					float convertedVal = convertStoI(rankDataUser.GetValue(uIndex, 1).ToString());
					// Create percentage if greater than zero
					if( convertedVal > 0 )
					{
						val = convertedVal;
						percent = 0;
						percent = val / total;
						percent = percent * 100;

						// Put result into array
						rankDataUser.SetValue(percent.ToString(), uIndex, 2);
					}
				}
				return numbrows;
			}
			catch (Exception)
			{
			}

			return 0;
		}

		/// <summary>
		/// Same counting over REMOTE IP ADDRESS (column 7), leaving out '*' entries.
		/// </summary>
		public int CalcRankRemoteIP(Array rankDataRemoteIP, int rowCount)
		{
			try
			{
				Application.DoEvents();
				bool exists = false;
				int	uIndex, uexIndex, uIndex2, ucIndex;
				Array sArray = Array.CreateInstance(typeof(string), rowCount, 1);

				sArray.Initialize();
				//Put the useful data from the grid data into a more easily manipulated array.

				sArray.SetValue(null, 0, 0);
				rankDataRemoteIP.SetValue(null, 0, 0);

				for(uIndex=0; uIndex<rowCount; uIndex++)
				{
					sArray.SetValue(dataGrid1[uIndex, 7].ToString(), uIndex, 0);
				}

		
				ucIndex=0;
				for(uIndex2=0; uIndex2<rowCount; uIndex2++)
				{
					int number=0;

					//step through the rankdata objects and if one matches, break out
					for(uexIndex=0; uexIndex<ucIndex; uexIndex++)
					{
						if( rankDataRemoteIP.GetValue(uexIndex, 0).ToString() == sArray.GetValue(uIndex2, 0).ToString() )
						{
							exists = true;
							break;
						}
					}

					Application.DoEvents();
			
					// '*' rows are not ranked and do not count towards the total.
					if( exists == false && sArray.GetValue(uIndex2, 0).ToString().ToUpper() != "*" ) // not already in array
					{
						rankDataRemoteIP.SetValue(sArray.GetValue(uIndex2, 0).ToString(), ucIndex, 0);

						// Step through whole array and count matches for that address
						for(uIndex=0; uIndex<rowCount; uIndex++)
						{
							if( rankDataRemoteIP.GetValue(ucIndex, 0).ToString() ==  sArray.GetValue(uIndex, 0).ToString() )
							{
								number++;
							}
						}

						rankDataRemoteIP.SetValue(number.ToString(), ucIndex, 1);
		
						// Increment rank array position
						ucIndex++;
					}

					exists = false;
				}

				int total = 0;
				for(uIndex=0; uIndex<rowCount; uIndex++)
				{
					if( rankDataRemoteIP.GetValue(uIndex, 1) == null ) 
						break;

					float convertedVal = convertStoI(rankDataRemoteIP.GetValue(uIndex, 1).ToString());
					if( convertedVal > 0 )
						total = total + (int)convertedVal;
				}
				Application.DoEvents();
				int numbrows = uIndex;

				float val; float percent;

				//figure percentages;
				for(uIndex=0; uIndex<numbrows; uIndex++)
				{
					percent = 0;
					if( rankDataRemoteIP.GetValue(uIndex, 1) == null ) 
						break;

					float convertedVal = convertStoI(rankDataRemoteIP.GetValue(uIndex, 1).ToString());
					// Create percentage if greater than zero
					if( convertedVal > 0 )
					{
						val = convertedVal;
						percent = 0;
						percent = val / total;
						percent = percent * 100;

						// Put result into array
						rankDataRemoteIP.SetValue(percent.ToString(), uIndex, 2);
					}
				}
				return numbrows;
			}
			catch (Exception)
			{
			}

			return 0;
		}

		/// <summary>
		/// Groups rows into one-hour buckets by TIME (column 2) and counts and ranks the buckets
		/// like the other rank methods.
		/// </summary>
		public int CalcRankTime(Array rankDataTime, int rowCount)
		{
			try
			{
				bool exists = false;
				string curString;
				int	tIndex, texIndex, tIndex2, tcIndex, hInc, tnumbrows;
				Array sArray = Array.CreateInstance(typeof(string), rowCount, 1);

				sArray.Initialize();
				//Put the useful data from the grid data into a more easily manipulated array.

				rankDataTime.SetValue(null, 0, 0);
				sArray.SetValue(null, 0, 0);

				for(hInc=0; hInc<rowCount; hInc++)
				{
					// The hour is the text before the first colon of TIME, two digits after
					// format_time_date.
					curString = dataGrid1[hInc, 2].ToString().Substring
						(0, dataGrid1[hInc, 2].ToString().IndexOf(":", 0));

					float convertedVal = convertStoI(curString);
					int curInt = (int)convertedVal + 1;

					// 09 gives the bucket "09:00 - 10:00"; 23 wraps to "23:00 - 0:00". The end
					// hour is written without padding.
					if( curInt < 24 )
					{
						sArray.SetValue(curString + ":00" + " - " + curInt.ToString() + ":00" , hInc, 0);
					}
					else
					{
						sArray.SetValue(curString + ":00" + " - " + "0" +  ":00", hInc, 0);
					}
		
				}

				tcIndex=0;
				for(tIndex2=0; tIndex2<rowCount; tIndex2++)
				{
					int number=0;

					//step through the rankdata objects and if one matches, break out
					for(texIndex=0; texIndex<tcIndex; texIndex++)
					{
						if( rankDataTime.GetValue(texIndex, 0).ToString() == sArray.GetValue(tIndex2, 0).ToString() )
						{
							exists = true;
							break;
						}
					}
			
					if( exists == false )	// not already in array
					{
						rankDataTime.SetValue(sArray.GetValue(tIndex2, 0).ToString(), tcIndex, 0);

						// Step through whole array and count matches for that address
						for(tIndex=0; tIndex<rowCount; tIndex++)
						{
							if( rankDataTime.GetValue(tcIndex, 0).ToString() ==  sArray.GetValue(tIndex, 0).ToString() )
							{
								number++;
							}
						}

						rankDataTime.SetValue(number.ToString(), tcIndex, 1);
		
						// Increment rank array position
						tcIndex++;
					}

					exists = false;
				}

				int total = 0;
				for(tIndex=0; tIndex<rowCount; tIndex++)
				{
					if( rankDataTime.GetValue(tIndex, 1) == null )
						break;

					float convertedVal = convertStoI(rankDataTime.GetValue(tIndex, 1).ToString());
					if( convertedVal > 0 )
						total = total + (int)convertedVal;
				}
				tnumbrows = tIndex;

				float val; float percent;

				//figure percentages;
				for(tIndex=0; tIndex<tnumbrows; tIndex++)
				{
					percent = 0;
					if( rankDataTime.GetValue(tIndex, 1) == null )
						break;

					float convertedVal = convertStoI(rankDataTime.GetValue(tIndex, 1).ToString());
					// Create percentage if greater than zero
					if( convertedVal > 0 )
					{
						val = convertedVal;
						percent = 0;
						percent = val / total;
						percent = percent * 100;

						// Put result into array
						rankDataTime.SetValue(percent.ToString(), tIndex, 2);
					}
				}

				return tnumbrows;
			}
			catch (Exception)
			{
			}

			return 0;
		}

		/// <summary>
		/// Parses an int and returns it widened to float, or -1 for anything int.Parse refuses,
		/// such as empty text; callers skip values that are not above 0.
		/// </summary>
		private float convertStoI(string numb)
		{
			try
			{
				return int.Parse(numb);

			}
			catch (Exception)
			{
				return ((float)-1.000);
			}
		}

		private void menuItem13_Click_3(object sender, System.EventArgs e)
		{
			menuItem3_Click(sender, e);
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Opens a web search for the MODULE (column 10) of the right-clicked row, as "windows
		/// &lt;module&gt; process", in the default browser.
		/// </summary>
		private void menuItem3_Click_1(object sender, System.EventArgs e)
		{
			try
			{
				string rowData, url;
				
				Point pt = dataGrid1.PointToClient(this.rightMouseDownPoint);
				int rowVal = dataGrid1.HitTest(pt).Row;
				int colVal = dataGrid1.HitTest(pt).Column;
				dataGrid1.CurrentRowIndex = rowVal;

				rowData = dataGrid1[rowVal, 10].ToString();
				url = "http://www.google.com/search?hl=en&ie=UTF-8&oe=UTF-8&q=";
				url = url + "windows+" + rowData + "+process";
				System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo(url);
				System.Diagnostics.Process.Start(sInfo);
			}
			catch (Exception)
			{
				string sMsg =
					"An error occurred while trying to use Google search.";
				string sTitle = "Search error";
				MessageBoxButtons btns;
				btns = MessageBoxButtons.OK;
				MessageBox.Show(this, sMsg, sTitle, btns);
			}
		}

		/// <summary>
		/// Scans the PIDS log for svchost.exe blocks and records each distinct hosted service: [0]
		/// service name, [1] display name, [2] account, all upper-cased and packed from row 0.
		/// </summary>
		private void enumSvcHost(Array rawData)
		{
			bool exists = false;
			try
			{
				string curLine;
				int i;
				int j,k,l;
				string curSvcName, curAolName;
				int  svcName;
				rawData.SetValue(null, 0, 0);

				StreamReader sr = File.OpenText(pidFile);

				curLine = sr.ReadLine();
				if( curLine == null)
					return;

				Application.DoEvents();

				// read every line here
				// if we find a match with svchost.exe's PID from the lookup array
				// then we want to record the SVC name, EXE match, & EXE path

				l=0;

				for(;curLine != null;)					// loop all entries
				{
					Application.DoEvents();

					// The search is made on the upper-cased line, so the module name's case in the
					// log does not matter.
					j = curLine.ToUpper().IndexOf("(SVCHOST.EXE)",0);
			
					if(j != -1)
					{
						// already looking at line we find EXE, should be next line

						curLine = sr.ReadLine();
						if (curLine == null)
							break;

						// should now be on "process doesn't appear to be a service line

						curLine = sr.ReadLine();
						if (curLine == null)
							break;

						// The line two after the svchost.exe line must hold "User context:";
						// otherwise the scan goes on from that line.
						k = curLine.ToUpper().IndexOf("USER CONTEXT:", 0);
				
						if(k == -1)
						{
							continue;
						}
						else
						{
							// Skips the 13-character label and one more character, keeping the
							// account text.
							curAolName = curLine.ToUpper().Substring(k + 14); // length of field (not its value)

							// next line "Service mappings:"

							curLine = sr.ReadLine();
							if (curLine == null)
								break;

							// this line should be PID line

							curLine = sr.ReadLine();
							if (curLine == null)
								break;

							// we are now at the services running on this svchost.exe port
							// system should never hang here unless log is malformed - which it
							// shouldn't be

							for(i=0; ;i++)							// this loop goes through services mappings
							{
								// A line starting with PID ends this block's service list.
								if (curLine.ToUpper().StartsWith("PID"))
								{
									// We are done going through services mappings
									break;
								}
						
								// The service name is taken the same way as the account, skipping
								// the label and one more character.
								svcName = curLine.ToUpper().IndexOf("SERVICE NAME:",0);
								if( svcName != -1 )
								{
									curSvcName = curLine.ToUpper().Substring(
										svcName + 14);

									if( curSvcName != null && curSvcName != "" )
									{
										//check for dups
										exists = false;
										// Duplicates are found by comparing with every stored name
										// up to the first empty row.
										for(j = 0;rawData.GetValue(j,0) != null;j++)
										{
											if(rawData.GetValue(j,0).ToString().ToUpper()  == curSvcName.ToUpper())
											{
												exists = true;
												break;
											}
										}
										if( exists == false )
										{
											rawData.SetValue(curSvcName, l, 0);
										}
									}
									else
									{
										rawData.SetValue("unknown", l, 0);
									}
						
									if( curAolName != null && exists == false )
									{
										rawData.SetValue(curAolName, l, 2);
									}

									// Get service display name

									curLine = sr.ReadLine();
									if (curLine == null)
										break;

									int dispName;
									string curSvcDisp;

									dispName = curLine.ToUpper().IndexOf("DISPLAY NAME:",0);
									if( dispName != -1 )
									{
										curSvcDisp = curLine.ToUpper().Substring(
											dispName + 14);

										if( curSvcDisp != null && exists == false )
										{
											rawData.SetValue(curSvcDisp, l, 1);
										}
									}

									curLine = sr.ReadLine();
									if (curLine == null)
										break;
					
									// Row l advances only when a new service was stored, so
									// duplicates leave no gaps.
									if( exists == false )
									{
										l++;
									}
								}
								else
								{
									curLine = sr.ReadLine();
									if (curLine == null)
										break;

								}
							}

							// Need to read next line from this loop
							curLine = sr.ReadLine();
							if (curLine == null)
								break;

							continue;
						}
					}
							
					curLine = sr.ReadLine();			// if we don't find svchost.exe, keep looking
					if (curLine == null)
						break;

				}
				
				Application.DoEvents();
				sr.Close();
			}
			catch (Exception exception)
			{
				if ( exception.Message.StartsWith("Could not find file") )
				{
					string sMessage = pidFile + " was not found. " + 
						"\nPRParser cannot get the data required for svchost.exe enumeration.";
					string titleBar = "Log file not found";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons);

					return;
				}
				if ( exception.Message.StartsWith("The process cannot access the file") && exception.Message.EndsWith("because it is being used by another process.") )
				{
					string sMessage = "The file selected cannot be opened as it is locked by another process." + 
						"\nStopping and restarting the Port Reporter service will unlock the file if that service has it locked.";
					string titleBar = "Log file locked";
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					MessageBox.Show(this, sMessage, titleBar, buttons, MessageBoxIcon.Error);

					return;
				}
			}
		}

		/// <summary>
		/// Lists the distinct pairs of account and remote IP for TCP rows whose MODULE is
		/// IEXPLORE.EXE, with each pair's connection count and its share of that account's
		/// connections. Returns 1 when there are no such rows, otherwise 0.
		/// </summary>
		public int enumIE(Array ieData, int rowCount)
		{
			try
			{
				bool exists = false;
				string percent;
				decimal tmpValue,tmpValue2;
				int rowCounter, rcIndex, exIndex, rIndex, cIndex;
				// One spare row guarantees a null after the last collected pair, which the
				// counting loops below stop at.
				Array sArray = Array.CreateInstance(typeof(string), rowCount + 1,  2);

				sArray.Initialize();
				ieData.Initialize();
				//Put the useful data from the grid data into a more easily manipulated array.
				sArray.SetValue(null, 0, 0);
				ieData.SetValue(null, 0, 0);

				cIndex = 0;

				// puts items from port reporter log into a smaller array
				for(rowCounter=0; rowCounter<rowCount; rowCounter++)
				{
					Application.DoEvents();

					// Only the module and protocol decide which rows are collected; values are
					// stored upper-cased.
					if(dataGrid1[rowCounter, 10].ToString().ToUpper()  == "IEXPLORE.EXE" 
						&& dataGrid1[rowCounter, 3].ToString().ToUpper() == "TCP")
					{

						sArray.SetValue(dataGrid1[rowCounter, 11].ToString().ToUpper(), cIndex, 0);	// 11 = user context
						sArray.SetValue(dataGrid1[rowCounter, 7].ToString().ToUpper(), cIndex, 1);		// 7 = remote IP

						cIndex++;
					}
				}

				// Nothing collected: ieData keeps only the null set at its start.
				if (sArray.GetValue(0,0) == null)
					return 1;

				rcIndex = 0;

				// go through generated list and remove duplicates
				for(rowCounter=0; rowCounter<rowCount; rowCounter++)
				{
					for(exIndex=0; exIndex<rcIndex; exIndex++)
					{
						if( sArray.GetValue(rowCounter,0) == null )		// cheap loop condition
						{
							exists = true;
							break;
						}
						else
						{
							if(ieData.GetValue(exIndex,0).ToString() == sArray.GetValue(rowCounter, 0).ToString()
								&& ieData.GetValue(exIndex,1).ToString() == sArray.GetValue(rowCounter, 1).ToString() )
							{
								exists = true;
								break;
							}
						}
					}

					if( exists==false )
					{
						ieData.SetValue(sArray.GetValue(rowCounter, 0).ToString(), rcIndex, 0);
						ieData.SetValue(sArray.GetValue(rowCounter, 1).ToString(), rcIndex, 1);
						rcIndex++;
					}
					exists=false;
				}

				Application.DoEvents();

				// count number of unique mappings
				int uniqueCount;
				// uniqueCount is the number of distinct pairs, up to the first empty row.
				for( uniqueCount=0; ieData.GetValue(uniqueCount,0) != null;uniqueCount++)
				{
				}

				// count the total IE mappings in log file
				int j;
				// j is the number of collected rows, up to the spare null.
				for(j=0;sArray.GetValue(j,0) != null;j++)
				{
				}

				// count the occurances of each site
				for(exIndex=0;exIndex < uniqueCount;exIndex++)
				{
					int number=0;
					for(rIndex=0; rIndex<j;rIndex++)
					{
						if( ieData.GetValue(exIndex,0).ToString().ToUpper() == sArray.GetValue(rIndex, 0).ToString().ToUpper()
							&& ieData.GetValue(exIndex,1).ToString().ToUpper() == sArray.GetValue(rIndex, 1).ToString().ToUpper())
						{
							number++;
						}
					}

					// Connection count for this pair across all collected rows.
					ieData.SetValue(number.ToString(), exIndex, 2);
				}

				Application.DoEvents();

				// count number of users for each domain
				for(exIndex=0;exIndex < uniqueCount;exIndex++)
				{
					int number=0;
					for(rIndex=0; rIndex<j; rIndex++)
					{
						// Total connections for the account, used as the denominator.
						if( ieData.GetValue(exIndex,0).ToString().ToUpper() == sArray.GetValue(rIndex, 0).ToString().ToUpper() )
						{
							number++;
						}
					}


					tmpValue = Convert.ToDecimal(ieData.GetValue(exIndex, 2));
					// One pair out of three connections gives 33.333…, cut to 33.3 by keeping one
					// character after the decimal point, then stored with a % sign.
					tmpValue2 = tmpValue / number;
					tmpValue2 = tmpValue2 * 100;
					if(tmpValue2.ToString().IndexOf(".",0) != -1)
					{
						percent = tmpValue2.ToString().Substring( 0, tmpValue2.ToString().IndexOf(".",0)+2);
					}
					else
					{
						percent = tmpValue2.ToString();
					}
					ieData.SetValue(percent + "%", exIndex, 3);
				}
				return 0;
			}
			catch (Exception)
			{
			}

			return 0;
		}

		private void menuItem3_Click_2(object sender, System.EventArgs e)
		{
		
		}

		private void menuItem3_Click_3(object sender, System.EventArgs e)
		{
		
		}

		private void menuItem3_Click_4(object sender, System.EventArgs e)
		{
			// Open the full logs in the initialization and details logs
			dataGrid1_DoubleClick(sender,  e);
		}

		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{	// Ensure that when you right click on a cell that it gets selected for the right 
			// click functions to work on
			try
			{
				if (dataGrid1.VisibleRowCount == 0)
					return;
				Point point = new Point(e.X,e.Y);
				DataGrid.HitTestInfo hit = dataGrid1.HitTest(point);
				if (hit.Type==DataGrid.HitTestType.Cell) 
				{
					dataGrid1.CurrentCell = new DataGridCell(hit.Row, hit.Column);
					dataGrid1.Select(hit.Row);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens a web whois page for the right-clicked row's remote IP in the default browser;
		/// values starting with '*' or '0' are refused.
		/// </summary>
		private void mnuSam_Click(object sender, System.EventArgs e)
		{
			try
			{
				string rowData, url;			
				Point pt = dataGrid1.PointToClient(this.rightMouseDownPoint);
				int rowVal = dataGrid1.HitTest(pt).Row;
				int colVal = dataGrid1.HitTest(pt).Column;
				dataGrid1.CurrentRowIndex = rowVal;
				rowData = dataGrid1[rowVal, 7].ToString();
				
				if (rowData.StartsWith("*") || rowData.StartsWith("0"))
				{
					System.Windows.Forms.MessageBox.Show(this, "This is not a valid IP address", "Query not sent", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return ;
				}
				
				url = "http://samspade.org/t/ipwhois?a=";
				url = url + rowData;
				System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo(url);
				System.Diagnostics.Process.Start(sInfo);
			}
			catch (Exception)
			{
				string sMsg =
					"An error occurred while consulting SamSpade";
				string sTitle = "Query error";
				MessageBoxButtons btns;
				btns = MessageBoxButtons.OK;
				MessageBox.Show(this, sMsg, sTitle, btns);
			}
		}

		/// <summary>
		/// Uses the current row, which MouseUp moved to the clicked cell, and opens frmPortQry for
		/// its remote IP without blocking.
		/// </summary>
		private void mnuPortQry_Click(object sender, System.EventArgs e)
		{
			//get current selected remoteip
			int  gridRow = dataGrid1.CurrentRowIndex;
			string remoteIP = dataGrid1[gridRow, 7].ToString();
			
			// Values starting with '*' or '0' are not queried.
			if(remoteIP == null || remoteIP.StartsWith("*") || remoteIP.StartsWith("0"))
			{
				System.Windows.Forms.MessageBox.Show(this, "The remote IP address that you selected cannot be queried", "Can't query selected IP address", MessageBoxButtons.OK);
				return ;
			}
			
			frmPortQry portQryForm = new frmPortQry();
			portQryForm.initIP(remoteIP);
			portQryForm.Show();


		}

		/// <summary>
		/// Closing and Closed raise bCancel, so loops that call Application.DoEvents stop when the
		/// window goes away.
		/// </summary>
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bCancel = true;
		}

		private void frmMain_Closed(object sender, System.EventArgs e)
		{
			bCancel = true;
		}

		/// <summary>
		/// Sorts the view by LOG, the order entries appear in the file; any filter stays in place.
		/// </summary>
		private void menuItem3_Click_5(object sender, System.EventArgs e)
		{
			DataView view = 
				((CurrencyManager)this.BindingContext[dataGrid1.DataSource,
				dataGrid1.DataMember]).List as DataView;

			view.Sort = "log";
		}

		/// <summary>
		/// Counts the file's lines to size the progress bar: lines + 100 with a floor of 100, so
		/// 2,000 lines give 2,100. A read failure leaves the 5000 fallback.
		/// </summary>
		private void calcProgressMax(string fileName)
		{
			try
			{
				string curLine;
				//Get progress bar max value since it normally goes too fast to matter
				int lines=0;

				StreamReader sr = File.OpenText(fileName);

				for(lines=0;lines != -1;lines++)
				{
					curLine = sr.ReadLine();
					if (curLine == null)
						break;
				}
				sr.Close();

				if(lines > 100)
				{
					ProgressPanel.Maximum = lines + 100;
				}
				else
				{
					ProgressPanel.Maximum = 100;
				}
			}
			catch (Exception)
			{
				ProgressPanel.Maximum = 5000;
			}			
		}

		/// <summary>
		/// Flips the top menus and the context-menu items together, keyed on File's state: when
		/// File is enabled everything is disabled, otherwise everything is enabled. Calls must come
		/// in pairs, one before and one after the work, or the menus are left in the opposite
		/// state.
		/// </summary>
		private void menuLockDown()
		{
			if (menuItem1.Enabled == true)
			{
				menuItem1.Enabled = false;
				menuItem2.Enabled = false;
				menuItem10.Enabled = false;
				menuItem15.Enabled = false;
				mnuProperties.Enabled = false;
				mnuCopy.Enabled = false;
				mnuAllFilters.Enabled = false;
				mnuGoogleProc.Enabled = false;
				mnuMSNSearch.Enabled = false;
				mnuResolve.Enabled = false;
				mnuSam.Enabled = false;
				mnuPortQry.Enabled = false;
				return;
			}

			menuItem1.Enabled = true;
			menuItem2.Enabled = true;
			menuItem10.Enabled = true;
			menuItem15.Enabled = true;
			mnuProperties.Enabled = true;
			mnuCopy.Enabled = true;
			mnuAllFilters.Enabled = true;
			mnuGoogleProc.Enabled = true;
			mnuMSNSearch.Enabled = true;
			mnuResolve.Enabled = true;
			mnuSam.Enabled = true;
			mnuPortQry.Enabled = true;
		}

		/// <summary>
		/// Pads each one-character part of a date or time to two digits by inserting 0 before it:
		/// 9:05:03 becomes 09:05:03, and dates are handled the same way at each '/'. cnt counts
		/// characters since the last separator; an exception returns null.
		/// </summary>
		private string format_time_date( string strDate )
		{
			try
			{
				// insert "0" to create two digit month
				int i=1;
				string delim1 = "/";
				string delim2 = ":";
				int cnt = 1;

				for( i=1; i<strDate.Length; i++)
				{
					if( strDate[i].ToString() == delim1 || strDate[i].ToString() == delim2 )
					{
						if( cnt < 2) // cnt is 0 or 1
						{
							// i moves past the inserted 0, so the scan does not count it.
							strDate = strDate.Insert(i-1,"0");
							i=i+1;
						}
						cnt=0;
					}
					else
					{
						cnt++;
					}
				}
				// The last part has no separator after it, so its length is checked here.
				if( cnt < 2)
				{
					strDate = strDate.Insert(i-1,"0");
				}

				return strDate;
			}
			catch(Exception)
			{
				return null;
			}

		}

		/// <summary>
		/// Same as the other process search, sent to a second search service's URL.
		/// </summary>
		private void mnuMSNSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				string rowData, url;
				
				Point pt = dataGrid1.PointToClient(this.rightMouseDownPoint);
				int rowVal = dataGrid1.HitTest(pt).Row;
				int colVal = dataGrid1.HitTest(pt).Column;
				dataGrid1.CurrentRowIndex = rowVal;

				rowData = dataGrid1[rowVal, 10].ToString();
				url = "http://search.msn.com/results.aspx?q=";
				url = url + "windows+" + rowData + "+process";
				System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo(url);
				System.Diagnostics.Process.Start(sInfo);
			}
			catch (Exception)
			{
				string sMsg =
					"An error occurred while trying to use MSN search.";
				string sTitle = "Search error";
				MessageBoxButtons btns;
				btns = MessageBoxButtons.OK;
				MessageBox.Show(this, sMsg, sTitle, btns);
			}
		}
	}
}
