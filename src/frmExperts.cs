/*
 * Shows the results of a log analysis in a seven-tab dialog: five ranked tables, a table of
 * services hosted by svchost.exe, and a tree of iexplore.exe remote addresses grouped by user. The
 * caller hands over the data arrays through intializearray before the form loads. frmExperts_Load
 * then copies them into the list views and, through PopulateTree, into the tree. Context menus
 * copy rows to the clipboard through the hidden txtCopy box, resolve addresses with DNS and write
 * the names back into those same arrays, open web searches, or open a port query form. Every Save
 * button ends in saveExpertData, which writes all sections to one text file, and one shared
 * ListViewColumnSorter sorts all six lists.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Net;
using System.IO;

namespace PRParser
{
	//
	// Display log analysis statistics on a Windows Forms form
	//
	public class frmExperts : System.Windows.Forms.Form
	{

		//
		// Local private variables
		//
		private System.Array rankData;
		/// <summary>
		/// Rows of process name (column 0), times logged (column 1) and percentage (column 2). Only
		/// the first rankLinesProcess rows are read, both when the form loads and when the report
		/// is saved.
		/// </summary>
		private System.Array rankDataProcess;
		/// <summary>
		/// Rows of user name (column 0), times logged (column 1) and percentage (column 2). Only
		/// the first rankLinesUser rows are read.
		/// </summary>
		private System.Array rankDataUser;
		/// <summary>
		/// Rows of remote address (column 0), times logged (column 1), percentage (column 2) and
		/// resolved name (column 3). Column 3 stays null until mnuResolve_Click or menuItem9_Click
		/// stores a name there. saveExpertData writes an empty field for a null name.
		/// </summary>
		private System.Array rankDataRemoteIP;
		/// <summary>
		/// Rows of hour of day (column 0), log entries in that hour (column 1) and percentage
		/// (column 2). Only the first rankLinesTime rows are read.
		/// </summary>
		private System.Array rankDataTime;
		/// <summary>
		/// Rows of service name (column 0), description (column 1) and user context (column 2),
		/// with no separate row count. Readers count rows up to the first null in column 0, so the
		/// array needs a null row after the data. Without one the counting loop runs past the last
		/// row and GetValue throws.
		/// </summary>
		private System.Array enumSvchost;
		/// <summary>
		/// Rows of user (column 0), remote address (column 1), times logged (column 2), percentage
		/// (column 3) and resolved name or null (column 4). Like enumSvchost, the array is counted
		/// up to the first null in column 0. Column 4 is written by menuItem13_Click and
		/// mnuResolveAllIE_Click.
		/// </summary>
		private System.Array enumIE;
		/// <summary>
		/// Row count for rankData; the four counts below play the same role for their arrays. Loops
		/// trust these counts rather than the array sizes, so each must not exceed the first
		/// dimension of its array. Rows past the count are neither shown nor saved, and a count of
		/// zero leaves that list empty.
		/// </summary>
		private int rankLines;
		private int rankLinesProcess;
		private int rankLinesUser;
		private int rankLinesRemoteIP;
		private int rankLinesTime;
		/// <summary>
		/// Log file name, used only to extend the window title in frmExperts_Load. A null value
		/// leaves the title unchanged.
		/// </summary>
		private string workingFile;

		//
		// Used to control sorting in the dispaly
		//
		private ListViewColumnSorter lvwColumnSorter;

		//
		// Windows form controls
		//
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpPortRank;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListView lvPortRank;
		private System.Windows.Forms.ColumnHeader colProtocol;
		private System.Windows.Forms.ColumnHeader colPortNum;
		private System.Windows.Forms.ColumnHeader colTotalNum;
		private System.Windows.Forms.ColumnHeader colPercUsed;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// Hidden, read-only text box used as a clipboard buffer. Each copy handler clears it,
		/// builds the text in it, selects all of it and calls Copy, so each copy replaces whatever
		/// an earlier copy left there.
		/// </summary>
		private System.Windows.Forms.TextBox txtCopy;
		private System.Windows.Forms.TabPage tpProcessRank;
		private System.Windows.Forms.ListView lvProcs;
		private System.Windows.Forms.ColumnHeader colProc;
		private System.Windows.Forms.ColumnHeader colTotal;
		private System.Windows.Forms.ColumnHeader colPerc;
		private System.Windows.Forms.ContextMenu cmProcs;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.TabPage tpUserRank;
		private System.Windows.Forms.ColumnHeader colUser;
		private System.Windows.Forms.ColumnHeader colUserTotal;
		private System.Windows.Forms.ColumnHeader colUserPerc;
		private System.Windows.Forms.ListView lvUsers;
		private System.Windows.Forms.ContextMenu cmUser;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.TabPage tpRemoteIP;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView lvRemoteIP;
		private System.Windows.Forms.ColumnHeader colRemoteIP;
		private System.Windows.Forms.ColumnHeader colIPTotal;
		private System.Windows.Forms.ColumnHeader colIPPerc;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ContextMenu cmRemoteIP;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.Button btnSaveAll;
		private System.Windows.Forms.Button btnClose1;
		private System.Windows.Forms.Button btnClose2;
		private System.Windows.Forms.Button btnClose3;
		private System.Windows.Forms.Button btnClose4;
		private System.Windows.Forms.Button btnSave2;
		private System.Windows.Forms.Button btnSave3;
		private System.Windows.Forms.Button btnSave4;
		private System.Windows.Forms.ColumnHeader colFQDN;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.TabPage tpTimeRank;
		private System.Windows.Forms.ListView lvTime;
		private System.Windows.Forms.ColumnHeader colTimeOfDay;
		private System.Windows.Forms.ColumnHeader colTimeTotal;
		private System.Windows.Forms.ColumnHeader colTimePerc;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnSaveTime;
		private System.Windows.Forms.Button btnCancelTime;
		private System.Windows.Forms.ContextMenu cmTime;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.TabPage tpSvcHost;
		private System.Windows.Forms.ListView lvSvcHost;
		private System.Windows.Forms.ColumnHeader colServiceName;
		private System.Windows.Forms.ColumnHeader colServiceDesc;
		private System.Windows.Forms.ColumnHeader colUserContext;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnCloseEnum;
		private System.Windows.Forms.Button btnSaveEnum;
		private System.Windows.Forms.ContextMenu cmSvcHost;
		private System.Windows.Forms.MenuItem mnCopy;
		private System.Windows.Forms.MenuItem mnCopyAllSvc;
		private System.Windows.Forms.MenuItem mnuGoogleSrv;
		private System.Windows.Forms.MenuItem mnuMSCom;
		private System.Windows.Forms.MenuItem mnuGoogleProc;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem mnuSam;
		private System.Windows.Forms.TabPage tpIE;
		/// <summary>
		/// Filled by PopulateTree as a root node, then one child per user, then one leaf per user
		/// and address row. It uses image indexes 0, 1 and 2 of imageList1 for the three levels.
		/// </summary>
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Button bntSaveIE;
		private System.Windows.Forms.Button btnCloseIE;
		/// <summary>
		/// Images are loaded from the form's resource stream. PopulateTree asks for indexes 0 to 2,
		/// so the stream must hold at least three images.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu cmIE;
		private System.Windows.Forms.MenuItem mnuResolve;
		private System.Windows.Forms.MenuItem mnuCopy;
		private System.Windows.Forms.MenuItem mnuCopyAll;
		private System.Windows.Forms.MenuItem mnuResolveAllIE;
		private System.Windows.Forms.MenuItem mnuResolveIP;
		private System.Windows.Forms.MenuItem mnuExpandAll;
		private System.Windows.Forms.MenuItem mnuPortQry;
		private System.Windows.Forms.MenuItem mnuPortQry2;
		private System.Windows.Forms.MenuItem mnuMSNSearch;
		private System.Windows.Forms.MenuItem mnuMSN;
		/// <summary>
		/// Owns imageList1, which is created with this container, and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		//
		//
		//
		public frmExperts()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Set the sorting parameters
			//
			lvwColumnSorter = new ListViewColumnSorter();
			// One sorter instance serves all six lists, so its SortColumn and Order carry over
			// from list to list. For example, after column 1 is sorted ascending in one list,
			// clicking column 1 in another list sorts it descending, because the column handlers
			// see the same column and flip the order.
			lvPortRank.ListViewItemSorter = lvwColumnSorter;
			lvRemoteIP.ListViewItemSorter = lvwColumnSorter;
			lvUsers.ListViewItemSorter = lvwColumnSorter;
			lvProcs.ListViewItemSorter = lvwColumnSorter;
			lvSvcHost.ListViewItemSorter = lvwColumnSorter;
			lvTime.ListViewItemSorter = lvwColumnSorter;
		}
		
		//
		//
		//
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// Disposing the container also disposes imageList1. The other controls are
					// children of the form and are handled by base.Dispose.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//
		// Method to initialize the array data
		//
		public void intializearray(System.Array PortStuff, int portLines, 
			System.Array ProcStuff, int procLines, 
			System.Array UserStuff, int userLines, 
			System.Array RemoteIPStuff, int remoteIPLines, 
			System.Array TimeStuff, int timeLines, 
			System.Array rawData,
			System.Array ieData,
			string portsFileName)
		{

			// Stores references, not copies. The resolve handlers later call SetValue on
			// rankDataRemoteIP and enumIE, so names they find are also written into the caller's
			// arrays. This must run before the form loads. If enumSvchost or enumIE is null, or an
			// array with a count above zero is null, population stops in the catch of
			// frmExperts_Load.
			rankData = PortStuff;
			rankLines = portLines;

			rankDataProcess = ProcStuff;
			rankLinesProcess = procLines;

			rankDataUser = UserStuff;
			rankLinesUser = userLines;

			rankDataRemoteIP = RemoteIPStuff;
			rankLinesRemoteIP = remoteIPLines;

			rankDataTime = TimeStuff;
			rankLinesTime = timeLines;

			enumSvchost = rawData;
			enumIE = ieData;

			// Read only by frmExperts_Load, to append the log name to the window title.
			workingFile = portsFileName;
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmExperts));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tpPortRank = new System.Windows.Forms.TabPage();
			this.btnClose1 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.lvPortRank = new System.Windows.Forms.ListView();
			this.colProtocol = new System.Windows.Forms.ColumnHeader();
			this.colPortNum = new System.Windows.Forms.ColumnHeader();
			this.colTotalNum = new System.Windows.Forms.ColumnHeader();
			this.colPercUsed = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.btnSaveAll = new System.Windows.Forms.Button();
			this.tpProcessRank = new System.Windows.Forms.TabPage();
			this.btnSave2 = new System.Windows.Forms.Button();
			this.btnClose2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lvProcs = new System.Windows.Forms.ListView();
			this.colProc = new System.Windows.Forms.ColumnHeader();
			this.colTotal = new System.Windows.Forms.ColumnHeader();
			this.colPerc = new System.Windows.Forms.ColumnHeader();
			this.cmProcs = new System.Windows.Forms.ContextMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuMSNSearch = new System.Windows.Forms.MenuItem();
			this.mnuGoogleProc = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.tpSvcHost = new System.Windows.Forms.TabPage();
			this.btnSaveEnum = new System.Windows.Forms.Button();
			this.btnCloseEnum = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.lvSvcHost = new System.Windows.Forms.ListView();
			this.colServiceName = new System.Windows.Forms.ColumnHeader();
			this.colServiceDesc = new System.Windows.Forms.ColumnHeader();
			this.colUserContext = new System.Windows.Forms.ColumnHeader();
			this.cmSvcHost = new System.Windows.Forms.ContextMenu();
			this.mnCopy = new System.Windows.Forms.MenuItem();
			this.mnCopyAllSvc = new System.Windows.Forms.MenuItem();
			this.mnuMSN = new System.Windows.Forms.MenuItem();
			this.mnuGoogleSrv = new System.Windows.Forms.MenuItem();
			this.mnuMSCom = new System.Windows.Forms.MenuItem();
			this.tpRemoteIP = new System.Windows.Forms.TabPage();
			this.btnSave4 = new System.Windows.Forms.Button();
			this.btnClose4 = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.lvRemoteIP = new System.Windows.Forms.ListView();
			this.colRemoteIP = new System.Windows.Forms.ColumnHeader();
			this.colFQDN = new System.Windows.Forms.ColumnHeader();
			this.colIPTotal = new System.Windows.Forms.ColumnHeader();
			this.colIPPerc = new System.Windows.Forms.ColumnHeader();
			this.cmRemoteIP = new System.Windows.Forms.ContextMenu();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuResolve = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnuSam = new System.Windows.Forms.MenuItem();
			this.mnuPortQry = new System.Windows.Forms.MenuItem();
			this.tpUserRank = new System.Windows.Forms.TabPage();
			this.btnSave3 = new System.Windows.Forms.Button();
			this.btnClose3 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lvUsers = new System.Windows.Forms.ListView();
			this.colUser = new System.Windows.Forms.ColumnHeader();
			this.colUserTotal = new System.Windows.Forms.ColumnHeader();
			this.colUserPerc = new System.Windows.Forms.ColumnHeader();
			this.cmUser = new System.Windows.Forms.ContextMenu();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.tpTimeRank = new System.Windows.Forms.TabPage();
			this.btnCancelTime = new System.Windows.Forms.Button();
			this.btnSaveTime = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.lvTime = new System.Windows.Forms.ListView();
			this.colTimeOfDay = new System.Windows.Forms.ColumnHeader();
			this.colTimeTotal = new System.Windows.Forms.ColumnHeader();
			this.colTimePerc = new System.Windows.Forms.ColumnHeader();
			this.cmTime = new System.Windows.Forms.ContextMenu();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.tpIE = new System.Windows.Forms.TabPage();
			this.btnCloseIE = new System.Windows.Forms.Button();
			this.bntSaveIE = new System.Windows.Forms.Button();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.cmIE = new System.Windows.Forms.ContextMenu();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuCopyAll = new System.Windows.Forms.MenuItem();
			this.mnuExpandAll = new System.Windows.Forms.MenuItem();
			this.mnuResolveIP = new System.Windows.Forms.MenuItem();
			this.mnuResolveAllIE = new System.Windows.Forms.MenuItem();
			this.mnuPortQry2 = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.txtCopy = new System.Windows.Forms.TextBox();
			this.tabControl1.SuspendLayout();
			this.tpPortRank.SuspendLayout();
			this.tpProcessRank.SuspendLayout();
			this.tpSvcHost.SuspendLayout();
			this.tpRemoteIP.SuspendLayout();
			this.tpUserRank.SuspendLayout();
			this.tpTimeRank.SuspendLayout();
			this.tpIE.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tpPortRank);
			this.tabControl1.Controls.Add(this.tpProcessRank);
			this.tabControl1.Controls.Add(this.tpSvcHost);
			this.tabControl1.Controls.Add(this.tpRemoteIP);
			this.tabControl1.Controls.Add(this.tpUserRank);
			this.tabControl1.Controls.Add(this.tpTimeRank);
			this.tabControl1.Controls.Add(this.tpIE);
			this.tabControl1.Location = new System.Drawing.Point(4, 22);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(788, 530);
			this.tabControl1.TabIndex = 1;
			// 
			// tpPortRank
			// 
			this.tpPortRank.Controls.Add(this.btnClose1);
			this.tpPortRank.Controls.Add(this.label3);
			this.tpPortRank.Controls.Add(this.lvPortRank);
			this.tpPortRank.Controls.Add(this.btnSaveAll);
			this.tpPortRank.Location = new System.Drawing.Point(4, 22);
			this.tpPortRank.Name = "tpPortRank";
			this.tpPortRank.Size = new System.Drawing.Size(780, 504);
			this.tpPortRank.TabIndex = 0;
			this.tpPortRank.Text = "Local TCP Port Usage";
			// 
			// btnClose1
			// 
			this.btnClose1.Location = new System.Drawing.Point(464, 472);
			this.btnClose1.Name = "btnClose1";
			this.btnClose1.Size = new System.Drawing.Size(72, 24);
			this.btnClose1.TabIndex = 8;
			this.btnClose1.Text = "Close";
			this.btnClose1.Click += new System.EventHandler(this.btnClose1_Click);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(184, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(416, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Local TCP Port Usage";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvPortRank
			// 
			this.lvPortRank.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvPortRank.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colProtocol,
																						 this.colPortNum,
																						 this.colTotalNum,
																						 this.colPercUsed});
			this.lvPortRank.ContextMenu = this.contextMenu1;
			this.lvPortRank.FullRowSelect = true;
			this.lvPortRank.GridLines = true;
			this.lvPortRank.Location = new System.Drawing.Point(184, 32);
			this.lvPortRank.MultiSelect = false;
			this.lvPortRank.Name = "lvPortRank";
			this.lvPortRank.Size = new System.Drawing.Size(416, 432);
			this.lvPortRank.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvPortRank.TabIndex = 0;
			this.lvPortRank.View = System.Windows.Forms.View.Details;
            this.lvPortRank.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvPortRank_ColumnClick);

			// 
			// colProtocol
			// 
			this.colProtocol.Text = "Protocol";
			this.colProtocol.Width = 70;
			// 
			// colPortNum
			// 
			this.colPortNum.Text = "Port Number";
			this.colPortNum.Width = 90;
			// 
			// colTotalNum
			// 
			this.colTotalNum.Text = "Times Logged";
			this.colTotalNum.Width = 105;
			// 
			// colPercUsed
			// 
			this.colPercUsed.Text = "Percentage of Total";
			this.colPercUsed.Width = 135;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1,
																						 this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Copy";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "Copy all";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// btnSaveAll
			// 
			this.btnSaveAll.Location = new System.Drawing.Point(248, 472);
			this.btnSaveAll.Name = "btnSaveAll";
			this.btnSaveAll.Size = new System.Drawing.Size(72, 24);
			this.btnSaveAll.TabIndex = 7;
			this.btnSaveAll.Text = "Save";
			this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
			// 
			// tpProcessRank
			// 
			this.tpProcessRank.Controls.Add(this.btnSave2);
			this.tpProcessRank.Controls.Add(this.btnClose2);
			this.tpProcessRank.Controls.Add(this.label1);
			this.tpProcessRank.Controls.Add(this.lvProcs);
			this.tpProcessRank.Location = new System.Drawing.Point(4, 22);
			this.tpProcessRank.Name = "tpProcessRank";
			this.tpProcessRank.Size = new System.Drawing.Size(780, 504);
			this.tpProcessRank.TabIndex = 1;
			this.tpProcessRank.Text = "Process Usage";
			// 
			// btnSave2
			// 
			this.btnSave2.Location = new System.Drawing.Point(248, 472);
			this.btnSave2.Name = "btnSave2";
			this.btnSave2.Size = new System.Drawing.Size(72, 24);
			this.btnSave2.TabIndex = 9;
			this.btnSave2.Text = "Save";
			this.btnSave2.Click += new System.EventHandler(this.btnSave2_Click);
			// 
			// btnClose2
			// 
			this.btnClose2.Location = new System.Drawing.Point(464, 472);
			this.btnClose2.Name = "btnClose2";
			this.btnClose2.Size = new System.Drawing.Size(72, 24);
			this.btnClose2.TabIndex = 8;
			this.btnClose2.Text = "Close";
			this.btnClose2.Click += new System.EventHandler(this.btnClose2_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(136, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(512, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Local Process Usage";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvProcs
			// 
			this.lvProcs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.colProc,
																					  this.colTotal,
																					  this.colPerc});
			this.lvProcs.ContextMenu = this.cmProcs;
			this.lvProcs.FullRowSelect = true;
			this.lvProcs.GridLines = true;
			this.lvProcs.Location = new System.Drawing.Point(136, 32);
			this.lvProcs.MultiSelect = false;
			this.lvProcs.Name = "lvProcs";
			this.lvProcs.Size = new System.Drawing.Size(512, 432);
			this.lvProcs.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvProcs.TabIndex = 0;
			this.lvProcs.View = System.Windows.Forms.View.Details;
            this.lvProcs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvProcs_ColumnClick);

			// 
			// colProc
			// 
			this.colProc.Text = "Process Name";
			this.colProc.Width = 255;
			// 
			// colTotal
			// 
			this.colTotal.Text = "Times Logged";
			this.colTotal.Width = 105;
			// 
			// colPerc
			// 
			this.colPerc.Text = "Percentage of Total";
			this.colPerc.Width = 135;
			// 
			// cmProcs
			// 
			this.cmProcs.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menuItem3,
																					this.menuItem4,
																					this.mnuMSNSearch,
																					this.mnuGoogleProc,
																					this.menuItem12});
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "Copy";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "Copy all";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// mnuMSNSearch
			// 
			this.mnuMSNSearch.Index = 2;
			this.mnuMSNSearch.Text = "MSN search selected process";
			this.mnuMSNSearch.Click += new System.EventHandler(this.mnuMSNSearch_Click);
			// 
			// mnuGoogleProc
			// 
			this.mnuGoogleProc.Index = 3;
			this.mnuGoogleProc.Text = "Google search selected process";
			this.mnuGoogleProc.Click += new System.EventHandler(this.mnuGoogleProc_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 4;
			this.menuItem12.Text = "Consult www.microsoft.com";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// tpSvcHost
			// 
			this.tpSvcHost.Controls.Add(this.btnSaveEnum);
			this.tpSvcHost.Controls.Add(this.btnCloseEnum);
			this.tpSvcHost.Controls.Add(this.label6);
			this.tpSvcHost.Controls.Add(this.lvSvcHost);
			this.tpSvcHost.Location = new System.Drawing.Point(4, 22);
			this.tpSvcHost.Name = "tpSvcHost";
			this.tpSvcHost.Size = new System.Drawing.Size(780, 504);
			this.tpSvcHost.TabIndex = 5;
			this.tpSvcHost.Text = "svchost.exe Enumeration";
			// 
			// btnSaveEnum
			// 
			this.btnSaveEnum.Location = new System.Drawing.Point(248, 472);
			this.btnSaveEnum.Name = "btnSaveEnum";
			this.btnSaveEnum.Size = new System.Drawing.Size(72, 24);
			this.btnSaveEnum.TabIndex = 4;
			this.btnSaveEnum.Text = "Save";
			this.btnSaveEnum.Click += new System.EventHandler(this.btnSaveEnum_Click);
			// 
			// btnCloseEnum
			// 
			this.btnCloseEnum.Location = new System.Drawing.Point(464, 472);
			this.btnCloseEnum.Name = "btnCloseEnum";
			this.btnCloseEnum.Size = new System.Drawing.Size(72, 24);
			this.btnCloseEnum.TabIndex = 3;
			this.btnCloseEnum.Text = "Close";
			this.btnCloseEnum.Click += new System.EventHandler(this.btnCloseEnum_Click);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(96, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(592, 24);
			this.label6.TabIndex = 2;
			this.label6.Text = "Services Hosted by svchost.exe";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lvSvcHost
			// 
			this.lvSvcHost.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colServiceName,
																						this.colServiceDesc,
																						this.colUserContext});
			this.lvSvcHost.ContextMenu = this.cmSvcHost;
			this.lvSvcHost.FullRowSelect = true;
			this.lvSvcHost.GridLines = true;
			this.lvSvcHost.Location = new System.Drawing.Point(96, 32);
			this.lvSvcHost.MultiSelect = false;
			this.lvSvcHost.Name = "lvSvcHost";
			this.lvSvcHost.Size = new System.Drawing.Size(592, 432);
			this.lvSvcHost.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvSvcHost.TabIndex = 0;
			this.lvSvcHost.View = System.Windows.Forms.View.Details;
            this.lvSvcHost.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvSvcHost_ColumnClick);
			// 
			// colServiceName
			// 
			this.colServiceName.Text = "Service Name";
			this.colServiceName.Width = 132;
			// 
			// colServiceDesc
			// 
			this.colServiceDesc.Text = "Description";
			this.colServiceDesc.Width = 222;
			// 
			// colUserContext
			// 
			this.colUserContext.Text = "User Context";
			this.colUserContext.Width = 222;
			// 
			// cmSvcHost
			// 
			this.cmSvcHost.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnCopy,
																					  this.mnCopyAllSvc,
																					  this.mnuMSN,
																					  this.mnuGoogleSrv,
																					  this.mnuMSCom});
			// 
			// mnCopy
			// 
			this.mnCopy.Index = 0;
			this.mnCopy.Text = "Copy";
			this.mnCopy.Click += new System.EventHandler(this.mnCopy_Click);
			// 
			// mnCopyAllSvc
			// 
			this.mnCopyAllSvc.Index = 1;
			this.mnCopyAllSvc.Text = "Copy all";
			this.mnCopyAllSvc.Click += new System.EventHandler(this.mnCopyAllSvc_Click);
			// 
			// mnuMSN
			// 
			this.mnuMSN.Index = 2;
			this.mnuMSN.Text = "MSN search selected service name";
			this.mnuMSN.Click += new System.EventHandler(this.mnuMSN_Click);
			// 
			// mnuGoogleSrv
			// 
			this.mnuGoogleSrv.Index = 3;
			this.mnuGoogleSrv.Text = "Google search selected service name";
			this.mnuGoogleSrv.Click += new System.EventHandler(this.mnuGoogleSrv_Click);
			// 
			// mnuMSCom
			// 
			this.mnuMSCom.Index = 4;
			this.mnuMSCom.Text = "Consult www.microsoft.com";
			this.mnuMSCom.Click += new System.EventHandler(this.mnuMSCom_Click);
			// 
			// tpRemoteIP
			// 
			this.tpRemoteIP.Controls.Add(this.btnSave4);
			this.tpRemoteIP.Controls.Add(this.btnClose4);
			this.tpRemoteIP.Controls.Add(this.label4);
			this.tpRemoteIP.Controls.Add(this.lvRemoteIP);
			this.tpRemoteIP.Location = new System.Drawing.Point(4, 22);
			this.tpRemoteIP.Name = "tpRemoteIP";
			this.tpRemoteIP.Size = new System.Drawing.Size(780, 504);
			this.tpRemoteIP.TabIndex = 3;
			this.tpRemoteIP.Text = "Remote IP Address Usage";
			// 
			// btnSave4
			// 
			this.btnSave4.Location = new System.Drawing.Point(248, 472);
			this.btnSave4.Name = "btnSave4";
			this.btnSave4.Size = new System.Drawing.Size(72, 24);
			this.btnSave4.TabIndex = 11;
			this.btnSave4.Text = "Save";
			this.btnSave4.Click += new System.EventHandler(this.btnSave4_Click);
			// 
			// btnClose4
			// 
			this.btnClose4.Location = new System.Drawing.Point(464, 472);
			this.btnClose4.Name = "btnClose4";
			this.btnClose4.Size = new System.Drawing.Size(72, 24);
			this.btnClose4.TabIndex = 10;
			this.btnClose4.Text = "Close";
			this.btnClose4.Click += new System.EventHandler(this.btnClose4_Click);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(136, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(512, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "Remote IP Address Usage";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvRemoteIP
			// 
			this.lvRemoteIP.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colRemoteIP,
																						 this.colFQDN,
																						 this.colIPTotal,
																						 this.colIPPerc});
			this.lvRemoteIP.ContextMenu = this.cmRemoteIP;
			this.lvRemoteIP.FullRowSelect = true;
			this.lvRemoteIP.GridLines = true;
			this.lvRemoteIP.Location = new System.Drawing.Point(136, 32);
			this.lvRemoteIP.MultiSelect = false;
			this.lvRemoteIP.Name = "lvRemoteIP";
			this.lvRemoteIP.Size = new System.Drawing.Size(512, 432);
			this.lvRemoteIP.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvRemoteIP.TabIndex = 0;
			this.lvRemoteIP.View = System.Windows.Forms.View.Details;
            this.lvRemoteIP.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvRemoteIP_ColumnClick);
			// 
			// colRemoteIP
			// 
			this.colRemoteIP.Text = "IP Address";
			this.colRemoteIP.Width = 90;
			// 
			// colFQDN
			// 
			this.colFQDN.Text = "FQDN";
			this.colFQDN.Width = 205;
			// 
			// colIPTotal
			// 
			this.colIPTotal.Text = "Times Logged";
			this.colIPTotal.Width = 85;
			// 
			// colIPPerc
			// 
			this.colIPPerc.Text = "Percentage of Total";
			this.colIPPerc.Width = 115;
			// 
			// cmRemoteIP
			// 
			this.cmRemoteIP.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem7,
																					   this.menuItem8,
																					   this.mnuResolve,
																					   this.menuItem9,
																					   this.mnuSam,
																					   this.mnuPortQry});
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
			this.menuItem7.Text = "Copy";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 1;
			this.menuItem8.Text = "Copy all";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// mnuResolve
			// 
			this.mnuResolve.Index = 2;
			this.mnuResolve.Text = "Resolve selected IP to name";
			this.mnuResolve.Click += new System.EventHandler(this.mnuResolve_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 3;
			this.menuItem9.Text = "Resolve all IPs to names";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// mnuSam
			// 
			this.mnuSam.Index = 4;
			this.mnuSam.Text = "Whois remote IP";
			this.mnuSam.Click += new System.EventHandler(this.mnuSam_Click);
			// 
			// mnuPortQry
			// 
			this.mnuPortQry.Index = 5;
			this.mnuPortQry.Text = "PortQry remote IP...";
			this.mnuPortQry.Click += new System.EventHandler(this.mnuPortQry_Click);
			// 
			// tpUserRank
			// 
			this.tpUserRank.Controls.Add(this.btnSave3);
			this.tpUserRank.Controls.Add(this.btnClose3);
			this.tpUserRank.Controls.Add(this.label2);
			this.tpUserRank.Controls.Add(this.lvUsers);
			this.tpUserRank.Location = new System.Drawing.Point(4, 22);
			this.tpUserRank.Name = "tpUserRank";
			this.tpUserRank.Size = new System.Drawing.Size(780, 504);
			this.tpUserRank.TabIndex = 2;
			this.tpUserRank.Text = "User Context Usage";
			// 
			// btnSave3
			// 
			this.btnSave3.Location = new System.Drawing.Point(248, 472);
			this.btnSave3.Name = "btnSave3";
			this.btnSave3.Size = new System.Drawing.Size(72, 24);
			this.btnSave3.TabIndex = 10;
			this.btnSave3.Text = "Save";
			this.btnSave3.Click += new System.EventHandler(this.btnSave3_Click);
			// 
			// btnClose3
			// 
			this.btnClose3.Location = new System.Drawing.Point(464, 472);
			this.btnClose3.Name = "btnClose3";
			this.btnClose3.Size = new System.Drawing.Size(72, 24);
			this.btnClose3.TabIndex = 9;
			this.btnClose3.Text = "Close";
			this.btnClose3.Click += new System.EventHandler(this.btnClose3_Click);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(136, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(512, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "User Context Usage";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvUsers
			// 
			this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.colUser,
																					  this.colUserTotal,
																					  this.colUserPerc});
			this.lvUsers.ContextMenu = this.cmUser;
			this.lvUsers.FullRowSelect = true;
			this.lvUsers.GridLines = true;
			this.lvUsers.Location = new System.Drawing.Point(136, 32);
			this.lvUsers.MultiSelect = false;
			this.lvUsers.Name = "lvUsers";
			this.lvUsers.Size = new System.Drawing.Size(512, 432);
			this.lvUsers.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvUsers.TabIndex = 0;
			this.lvUsers.View = System.Windows.Forms.View.Details;
            this.lvUsers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvUsers_ColumnClick);
			// 
			// colUser
			// 
			this.colUser.Text = "User Name";
			this.colUser.Width = 280;
			// 
			// colUserTotal
			// 
			this.colUserTotal.Text = "Times Logged";
			this.colUserTotal.Width = 90;
			// 
			// colUserPerc
			// 
			this.colUserPerc.Text = "Percentage of Total";
			this.colUserPerc.Width = 125;
			// 
			// cmUser
			// 
			this.cmUser.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.menuItem5,
																				   this.menuItem6});
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 0;
			this.menuItem5.Text = "Copy";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "Copy all";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// tpTimeRank
			// 
			this.tpTimeRank.Controls.Add(this.btnCancelTime);
			this.tpTimeRank.Controls.Add(this.btnSaveTime);
			this.tpTimeRank.Controls.Add(this.label5);
			this.tpTimeRank.Controls.Add(this.lvTime);
			this.tpTimeRank.Location = new System.Drawing.Point(4, 22);
			this.tpTimeRank.Name = "tpTimeRank";
			this.tpTimeRank.Size = new System.Drawing.Size(780, 504);
			this.tpTimeRank.TabIndex = 4;
			this.tpTimeRank.Text = "Port Usage by Hour";
			// 
			// btnCancelTime
			// 
			this.btnCancelTime.Location = new System.Drawing.Point(464, 472);
			this.btnCancelTime.Name = "btnCancelTime";
			this.btnCancelTime.Size = new System.Drawing.Size(72, 24);
			this.btnCancelTime.TabIndex = 3;
			this.btnCancelTime.Text = "Close";
			this.btnCancelTime.Click += new System.EventHandler(this.btnCancelTime_Click);
			// 
			// btnSaveTime
			// 
			this.btnSaveTime.Location = new System.Drawing.Point(248, 472);
			this.btnSaveTime.Name = "btnSaveTime";
			this.btnSaveTime.Size = new System.Drawing.Size(72, 24);
			this.btnSaveTime.TabIndex = 2;
			this.btnSaveTime.Text = "Save";
			this.btnSaveTime.Click += new System.EventHandler(this.btnSaveTime_Click);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(216, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(355, 24);
			this.label5.TabIndex = 1;
			this.label5.Text = "Port Usage by Hour";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lvTime
			// 
			this.lvTime.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.colTimeOfDay,
																					 this.colTimeTotal,
																					 this.colTimePerc});
			this.lvTime.ContextMenu = this.cmTime;
			this.lvTime.FullRowSelect = true;
			this.lvTime.GridLines = true;
			this.lvTime.Location = new System.Drawing.Point(216, 32);
			this.lvTime.MultiSelect = false;
			this.lvTime.Name = "lvTime";
			this.lvTime.Size = new System.Drawing.Size(355, 432);
			this.lvTime.TabIndex = 0;
			this.lvTime.View = System.Windows.Forms.View.Details;
            this.lvTime.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvTime_ColumnClick);
			// 
			// colTimeOfDay
			// 
			this.colTimeOfDay.Text = "Hour of Day";
			this.colTimeOfDay.Width = 100;
			// 
			// colTimeTotal
			// 
			this.colTimeTotal.Text = "Log Entries";
			this.colTimeTotal.Width = 105;
			// 
			// colTimePerc
			// 
			this.colTimePerc.Text = "Percentage of Total";
			this.colTimePerc.Width = 135;
			// 
			// cmTime
			// 
			this.cmTime.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.menuItem10,
																				   this.menuItem11});
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 0;
			this.menuItem10.Text = "Copy";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 1;
			this.menuItem11.Text = "Copy all";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// tpIE
			// 
			this.tpIE.Controls.Add(this.btnCloseIE);
			this.tpIE.Controls.Add(this.bntSaveIE);
			this.tpIE.Controls.Add(this.treeView1);
			this.tpIE.Location = new System.Drawing.Point(4, 22);
			this.tpIE.Name = "tpIE";
			this.tpIE.Size = new System.Drawing.Size(780, 504);
			this.tpIE.TabIndex = 6;
			this.tpIE.Text = "iexplore.exe Usage";
			// 
			// btnCloseIE
			// 
			this.btnCloseIE.Location = new System.Drawing.Point(464, 472);
			this.btnCloseIE.Name = "btnCloseIE";
			this.btnCloseIE.Size = new System.Drawing.Size(72, 24);
			this.btnCloseIE.TabIndex = 2;
			this.btnCloseIE.Text = "Close";
			this.btnCloseIE.Click += new System.EventHandler(this.btnCloseIE_Click);
			// 
			// bntSaveIE
			// 
			this.bntSaveIE.Location = new System.Drawing.Point(248, 472);
			this.bntSaveIE.Name = "bntSaveIE";
			this.bntSaveIE.Size = new System.Drawing.Size(72, 24);
			this.bntSaveIE.TabIndex = 1;
			this.bntSaveIE.Text = "Save";
			this.bntSaveIE.Click += new System.EventHandler(this.bntSaveIE_Click);
			// 
			// treeView1
			// 
			this.treeView1.ContextMenu = this.cmIE;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(152, 24);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(520, 416);
			this.treeView1.TabIndex = 0;
			// 
			// cmIE
			// 
			this.cmIE.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mnuCopy,
																				 this.mnuCopyAll,
																				 this.mnuExpandAll,
																				 this.mnuResolveIP,
																				 this.mnuResolveAllIE,
																				 this.mnuPortQry2});
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 0;
			this.mnuCopy.Text = "Copy";
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// mnuCopyAll
			// 
			this.mnuCopyAll.Index = 1;
			this.mnuCopyAll.Text = "Copy all";
			this.mnuCopyAll.Click += new System.EventHandler(this.mnuCopyAll_Click);
			// 
			// mnuExpandAll
			// 
			this.mnuExpandAll.Index = 2;
			this.mnuExpandAll.Text = "Expand all";
			this.mnuExpandAll.Click += new System.EventHandler(this.mnuExpandAll_Click);
			// 
			// mnuResolveIP
			// 
			this.mnuResolveIP.Index = 3;
			this.mnuResolveIP.Text = "Resolve selected IP to name";
			this.mnuResolveIP.Click += new System.EventHandler(this.menuItem13_Click);
			// 
			// mnuResolveAllIE
			// 
			this.mnuResolveAllIE.Index = 4;
			this.mnuResolveAllIE.Text = "Resolve all IPs to names";
			this.mnuResolveAllIE.Click += new System.EventHandler(this.mnuResolveAllIE_Click);
			// 
			// mnuPortQry2
			// 
			this.mnuPortQry2.Index = 5;
			this.mnuPortQry2.Text = "PortQry remote IP...";
			this.mnuPortQry2.Click += new System.EventHandler(this.mnuPortQry2_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// txtCopy
			// 
			this.txtCopy.Location = new System.Drawing.Point(536, 0);
			this.txtCopy.MaxLength = 80000;
			this.txtCopy.Name = "txtCopy";
			this.txtCopy.ReadOnly = true;
			this.txtCopy.Size = new System.Drawing.Size(24, 20);
			this.txtCopy.TabIndex = 2;
			this.txtCopy.TabStop = false;
			this.txtCopy.Text = "";
			this.txtCopy.Visible = false;
			// 
			// frmExperts
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(794, 551);
			this.Controls.Add(this.txtCopy);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmExperts";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Log Analysis Data";
			this.Load += new System.EventHandler(this.frmExperts_Load);
			this.tabControl1.ResumeLayout(false);
			this.tpPortRank.ResumeLayout(false);
			this.tpProcessRank.ResumeLayout(false);
			this.tpSvcHost.ResumeLayout(false);
			this.tpRemoteIP.ResumeLayout(false);
			this.tpUserRank.ResumeLayout(false);
			this.tpTimeRank.ResumeLayout(false);
			this.tpIE.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion

		//*****************************************************************************
		//
		// Name: btnClose_Click
		//
		// Purpose: Event handler for the Close button
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//*****************************************************************************
		//
		// Name: frmExperts_Load
		//
		// Purpose: Event handler for the form load operation
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void frmExperts_Load(object sender, System.EventArgs e)
		{
			// All population runs in one try. An exception in one section skips every later
			// section: their lists stay empty, the cursor is reset, and one message shows the
			// error text.
			try
			{
				//
				// Change the cursor
				//
				Application.DoEvents();
				// DoEvents lets waiting paint and input messages run before the wait cursor is
				// set. The same call before each later section lets the window repaint between
				// sections.
				this.Cursor = Cursors.WaitCursor;

				//
				// Update the form title
				//
				if (workingFile != null)
				{
					// For example, a working file of app.log gives the title "Log Analysis Data
					// for log: app.log".
					this.Text = this.Text + " for log: " + workingFile;
				}

				//
				// Port Usage
				//
				ListViewItem item1;
				// Reorders the columns for display. A row with port 80 (column 0), count 120
				// (column 1), percentage 12.5 (column 2) and protocol "tcp" (column 3) becomes
				// "TCP | 80 | 120 | 12.5%".
				for (int a = 0; a < rankLines; a++)
				{
					item1 = new ListViewItem(rankData.GetValue(a,3).ToString().ToUpper());
					item1.SubItems.Add(rankData.GetValue(a,0).ToString());
					item1.SubItems.Add(rankData.GetValue(a,1).ToString());
					// The percentage is stored without a sign; "%" is added only for display here
					// and again in saveExpertData.
					item1.SubItems.Add(rankData.GetValue(a,2).ToString() + "%");
					lvPortRank.Items.Add(item1);
				}

				//
				// Process Usage
				//
				Application.DoEvents();
				for (int a = 0; a < rankLinesProcess; a++)
				{
					// Process names are shown in upper case. The search handlers send this
					// upper-case text, not the original array value.
					item1 = new ListViewItem(rankDataProcess.GetValue(a,0).ToString().ToUpper());
					item1.SubItems.Add(rankDataProcess.GetValue(a, 1).ToString());
					item1.SubItems.Add(rankDataProcess.GetValue(a, 2).ToString()+"%");
					lvProcs.Items.Add(item1);
				}
				// Tooltips are set on the lists whose menus offer more than Copy and Copy all,
				// namely processes, remote addresses, services and the tree.
				ToolTip ttip1 = new ToolTip();
				ttip1.SetToolTip(lvProcs, "Right click table for options");

				//
				// User Context Usage
				//
				Application.DoEvents();
				for (int a = 0; a < rankLinesUser; a++)
				{
					item1 = new ListViewItem(rankDataUser.GetValue(a, 0).ToString().ToUpper());
					item1.SubItems.Add(rankDataUser.GetValue(a, 1).ToString());
					item1.SubItems.Add(rankDataUser.GetValue(a, 2).ToString()+"%");
					lvUsers.Items.Add(item1);
				}

				//
				// Remote IP Address Usage
				//
				Application.DoEvents();
				for (int a = 0; a < rankLinesRemoteIP; a++)
				{
					item1 = new ListViewItem(rankDataRemoteIP.GetValue(a,0).ToString().ToUpper());
					// Empty FQDN cell at SubItems[1], filled in later by the resolve handlers.
					// Keeping this slot puts the count and percentage at indexes 2 and 3, which
					// menuItem7_Click and menuItem8_Click read.
					item1.SubItems.Add("");
					item1.SubItems.Add(rankDataRemoteIP.GetValue(a, 1).ToString());
					item1.SubItems.Add(rankDataRemoteIP.GetValue(a, 2).ToString()+"%");
					lvRemoteIP.Items.Add(item1);
				}
				ToolTip ttip3 = new ToolTip();
				ttip3.SetToolTip(lvRemoteIP, "Right click table for options");

				//
				// Time Usage
				//
				Application.DoEvents();
				for (int a = 0; a < rankLinesTime; a++)
				{
					item1 = new ListViewItem(rankDataTime.GetValue(a, 0).ToString().ToUpper());
					item1.SubItems.Add(rankDataTime.GetValue(a, 1).ToString());
					item1.SubItems.Add(rankDataTime.GetValue(a, 2).ToString()+"%");
					lvTime.Items.Add(item1);
				}

				//
				// enumSvchost.exe
				//
				Application.DoEvents();
				int totalLines = 0;
				// Counts rows up to the first null name. With rows 0 to 2 filled and row 3 null,
				// totalLines ends at 3.
				for (;enumSvchost.GetValue(totalLines,0) != null; totalLines++)
				{}
				for (int a = 0; a < totalLines; a++)
				{
					// Service rows show three columns and no percentage. The name is upper-cased,
					// and the search handlers send it in that form.
					item1 = new ListViewItem(enumSvchost.GetValue(a, 0).ToString().ToUpper());
					item1.SubItems.Add(enumSvchost.GetValue(a, 1).ToString());
					item1.SubItems.Add(enumSvchost.GetValue(a, 2).ToString());
					lvSvcHost.Items.Add(item1);
				}
				ToolTip ttip4 = new ToolTip();
				ttip4.SetToolTip(lvSvcHost, "Right click table for options");

				//
				// Populate the winTreeView with data
				//
                Application.DoEvents();
				// PopulateTree adds a new root node and expects the tree to be empty. It is called
				// here once and again only after mnuResolveAllIE_Click clears the tree.
				PopulateTree(treeView1, enumIE);
				ToolTip ttip5 = new ToolTip();
				ttip5.SetToolTip(treeView1, "Right click for options");
 
				//
				// Change the cursor
				//
   				this.Cursor = Cursors.Default;
			}
			catch(Exception exc)
			{
   				this.Cursor = Cursors.Default;
				MessageBox.Show("An error occurred populating the form with data.\n\n" +
					exc.Message,"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem1_Click
		//
		// Purpose: Event handler for the contextMenu Copy menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clears the buffer first. With no row selected, the box is left empty and Copy is
				// not called.
				txtCopy.Text = null;
				if (lvPortRank.SelectedItems != null)
				{
					if (lvPortRank.SelectedItems.Count > 0)
					{
						// Joins the four cells of the selected row with single spaces and no line
						// break, for example "TCP 80 120 12.5%". MultiSelect is off, so index 0 is
						// the only selected row.
						txtCopy.Text = lvPortRank.SelectedItems[0].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvPortRank.SelectedItems[0].SubItems[1].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvPortRank.SelectedItems[0].SubItems[2].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvPortRank.SelectedItems[0].SubItems[3].Text;
						// The text reaches the clipboard through the text box's own Copy of the
						// selected text, not through a direct clipboard call.
						txtCopy.SelectAll();
						txtCopy.Copy();
					}
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem2_Click
		//
		// Purpose: Event handler for the contextMenu Copy all menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			try
			{
				int a;
				int z;
				txtCopy.Text = null;
				// z holds the row count taken once before the loop. Rows are read in their current
				// display order, so a column sort changes the order of the copied lines.
				for (a = 0, z = lvPortRank.Items.Count; a < z; a++)
				{
					txtCopy.Text = txtCopy.Text + lvPortRank.Items[a].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvPortRank.Items[a].SubItems[1].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvPortRank.Items[a].SubItems[2].Text;
					// Each row ends in "\r\n". Two rows give "TCP 80 120 12.5%\r\nTCP 443 40
					// 4%\r\n", and an empty list gives empty text.
					txtCopy.Text = txtCopy.Text + " " +
						lvPortRank.Items[a].SubItems[3].Text + "\r\n";
				}
				if (txtCopy != null)
				{
					txtCopy.SelectAll();
					txtCopy.Copy();
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem3_Click
		//
		// Purpose: Event handler for the contextMenu Copy menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			try
			{
				txtCopy.Text = null;
				if (lvProcs.SelectedItems != null)
				{
					if (lvProcs.SelectedItems.Count > 0)
					{
						// Process rows have three cells: name, times logged and percentage.
						txtCopy.Text = lvProcs.SelectedItems[0].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvProcs.SelectedItems[0].SubItems[1].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvProcs.SelectedItems[0].SubItems[2].Text;
						txtCopy.SelectAll();
						txtCopy.Copy();
					}
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem4_Click
		//
		// Purpose: Event handler for the contextMenu Copy all menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			try
			{
				int a;
				int z;
				txtCopy.Text = null;
				// Same pattern as menuItem2_Click, but with three cells per process row.
				for (a = 0, z = lvProcs.Items.Count; a < z; a++)
				{
					txtCopy.Text = txtCopy.Text + lvProcs.Items[a].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvProcs.Items[a].SubItems[1].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvProcs.Items[a].SubItems[2].Text + "\r\n";
				}
				if (txtCopy != null)
				{
					txtCopy.SelectAll();
					txtCopy.Copy();
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem5_Click
		//
		// Purpose: Event handler for the contextMenu Copy menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			try
			{
				txtCopy.Text = null;
				if (lvUsers.SelectedItems != null)
				{
					if (lvUsers.SelectedItems.Count > 0)
					{
						// User rows have three cells: name, times logged and percentage.
						txtCopy.Text = lvUsers.SelectedItems[0].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvUsers.SelectedItems[0].SubItems[1].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvUsers.SelectedItems[0].SubItems[2].Text;
						txtCopy.SelectAll();
						txtCopy.Copy();
					}
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem6_Click
		//
		// Purpose: Event handler for the contextMenu Copy all menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			try
			{
				int a;
				int z;
				txtCopy.Text = null;
				// Same pattern as menuItem2_Click, over the three cells of each user row.
				for (a = 0, z = lvUsers.Items.Count; a < z; a++)
				{
					txtCopy.Text = txtCopy.Text + lvUsers.Items[a].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvUsers.Items[a].SubItems[1].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvUsers.Items[a].SubItems[2].Text + "\r\n";
				}
				if (txtCopy != null)
				{
					txtCopy.SelectAll();
					txtCopy.Copy();
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem7_Click
		//
		// Purpose: Event handler for the contextMenu Copy menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			try
			{
				txtCopy.Text = null;
				if (lvRemoteIP.SelectedItems != null)
				{
					if (lvRemoteIP.SelectedItems.Count > 0)
					{
						txtCopy.Text = lvRemoteIP.SelectedItems[0].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvRemoteIP.SelectedItems[0].SubItems[1].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvRemoteIP.SelectedItems[0].SubItems[2].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvRemoteIP.SelectedItems[0].SubItems[3].Text;
						txtCopy.SelectAll();
						txtCopy.Copy();
					}
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem8_Click
		//
		// Purpose: Event handler for the contextMenu Copy all menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			try
			{
				int a;
				int z;
				txtCopy.Text = null;
				// Same four cells per row as menuItem7_Click, one line per row, in display order.
				for (a = 0, z = lvRemoteIP.Items.Count; a < z; a++)
				{
					txtCopy.Text = txtCopy.Text + lvRemoteIP.Items[a].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvRemoteIP.Items[a].SubItems[1].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvRemoteIP.Items[a].SubItems[2].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvRemoteIP.Items[a].SubItems[3].Text + "\r\n";
				}
				if (txtCopy != null)
				{
					txtCopy.SelectAll();
					txtCopy.Copy();
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: btnClose1_Click
		//
		// Purpose: Event handler for the close button on the local port usage tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnClose1_Click(object sender, System.EventArgs e)
		{
			// Each tab has its own Close button, and every one of them closes the whole form, not
			// just its tab.
			Close();
		}

		//*****************************************************************************
		//
		// Name: btnClose2_Click
		//
		// Purpose: Event handler for the close button on the process usage tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnClose2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//*****************************************************************************
		//
		// Name: btnClose3_Click
		//
		// Purpose: Event handler for the close button on the user context tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnClose3_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//*****************************************************************************
		//
		// Name: btnClose4_Click
		//
		// Purpose: Event handler for the close button on the remote IP usage tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnClose4_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//*****************************************************************************
		//
		// Name: btnSaveAll_Click
		//
		// Purpose: Event handler for the export on the local port usage tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnSaveAll_Click(object sender, System.EventArgs e)
		{
			bool buttonClicked = false;
			// Whichever tab's Save button is pressed, saveExpertData writes the full report with
			// every section.
			buttonClicked = saveExpertData();
            // False means the dialog was cancelled, the name was refused, or writing failed. In
            // the last two cases saveExpertData has already shown its own message.
            if (buttonClicked) 
			{
				MessageBox.Show(this,"The file was created successfully.", 
					"Data Saved");
			}
		}

		//*****************************************************************************
		//
		// Name: saveExpertData
		//
		// Purpose: Write log analysis data to file
		//
		// Accepts: None
		//
		// Returns: True if file is created successfully
		//
		//*****************************************************************************
		private bool saveExpertData()
		{
			bool buttonClicked = false;
			// Declared outside the try so that the finally block can close the writer when an
			// exception occurs after it was opened.
			StreamWriter NewFileStreamWriter = null;
			try
			{		
				Application.DoEvents();
				// Starting folder for the save dialog, taken from a static field of frmMain.
				string currentDir = frmMain.iniDir;
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.Filter = "*.txt |*.txt";
				saveFileDialog1.Title = "Save Port Usage Statistics";
				saveFileDialog1.InitialDirectory = currentDir;
				// Modal dialog. Any result other than OK returns false without touching the disk.
				DialogResult result = saveFileDialog1.ShowDialog();
				if (result == DialogResult.OK)
				{
					// Refuses an empty name, a name that starts with a space, or one longer than
					// 255 characters. The method then returns false, and the finally block has no
					// writer to close.
					if (saveFileDialog1.FileName == "" ||
						saveFileDialog1.FileName == null || 
						saveFileDialog1.FileName.StartsWith(" ") ||
						saveFileDialog1.FileName.Length < 1 ||
						saveFileDialog1.FileName.Length > 255)
					{
						MessageBox.Show("Invalid file name specified.","Invalid File Name");
						return false;
					}
					FileInfo fileInfoFile = new FileInfo(saveFileDialog1.FileName);
					// FileMode.Create replaces an existing file. The stream starts empty, so the
					// Seek to the end below leaves the position at zero.
					FileStream NewFile = new FileStream(saveFileDialog1.FileName,FileMode.Create ,FileAccess.ReadWrite);
					NewFileStreamWriter = new StreamWriter(NewFile);
					NewFileStreamWriter.BaseStream.Seek(0, SeekOrigin.End);
					NewFileStreamWriter.WriteLine("PR-Parser Log Analysis Statistics");
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("");
				
					//
					// Local TCP Port Usage
					//
					NewFileStreamWriter.WriteLine("Local TCP Port Usage");
					NewFileStreamWriter.WriteLine("");
					// Each section has a title line, a blank line, a comma-separated header and
					// one line per row, and ends with two blank lines. Values are written as they
					// are, without quotes.
					NewFileStreamWriter.WriteLine("Protocol,Port,Times Logged,Percentage of Total");
					for (int a = 0; a < rankLines; a++)
					{
						Application.DoEvents();
						// Uses the same column order as the list view: protocol (column 3), port
						// (0), count (1), percentage (2) with "%" added.
						NewFileStreamWriter.WriteLine(rankData.GetValue(a,3).ToString().ToUpper() + "," + 
							rankData.GetValue(a,0).ToString() + "," + 
							rankData.GetValue(a,1).ToString() + "," + 
							rankData.GetValue(a,2).ToString() + "%");
					}
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("");
				
					//
					// Local Process Usage
					//
					NewFileStreamWriter.WriteLine("Process Usage");
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("Process,Times Logged,Percentage of Total");
					for (int a = 0; a < rankLinesProcess; a++)
					{
						Application.DoEvents();
						NewFileStreamWriter.WriteLine(rankDataProcess.GetValue(a,0).ToString().ToUpper() + "," + 
							rankDataProcess.GetValue(a,1).ToString() + "," + 
							rankDataProcess.GetValue(a,2).ToString() + "%");
					}
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("");
				
					//
					// User Context Usage
					//
					NewFileStreamWriter.WriteLine("User Context Usage");
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("User Name,Times Logged,Percentage of Total");
					for (int a = 0; a < rankLinesUser; a++)
					{
						NewFileStreamWriter.WriteLine(rankDataUser.GetValue(a,0).ToString().ToUpper() + "," + 
							rankDataUser.GetValue(a,1).ToString() + "," + 
							rankDataUser.GetValue(a,2).ToString() + "%");
					}
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("");
				
					//
					// Remote IP Address Usage
					//
					NewFileStreamWriter.WriteLine("Remote IP Address Usage");
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("IP Address,Resolved Name,Times Logged,Percentage of Total");
					for (int a = 0; a < rankLinesRemoteIP; a++)
					{
						// DoEvents lets the window repaint while long sections are written.
						Application.DoEvents();
						// resolved name is null
						if (rankDataRemoteIP.GetValue(a,3) == null)
						{
							NewFileStreamWriter.WriteLine(rankDataRemoteIP.GetValue(a,0).ToString().ToUpper() + ",," + 
								rankDataRemoteIP.GetValue(a,1).ToString() + "," + 
								rankDataRemoteIP.GetValue(a,2).ToString() + "%");
						}
							// resolved name exists
						else
						{
							NewFileStreamWriter.WriteLine(rankDataRemoteIP.GetValue(a,0).ToString().ToUpper() + "," + 
								rankDataRemoteIP.GetValue(a,3) + "," + 
								rankDataRemoteIP.GetValue(a,1).ToString() + "," + 
								rankDataRemoteIP.GetValue(a,2).ToString() + "%");
						}
					}
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("");
				
					//
					// Port Usage by Hour
					//
					NewFileStreamWriter.WriteLine("Port Usage by Hour");
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("Hour of Day,Entries During Hour,Percentage of Total");
					for (int a = 0; a < rankLinesTime; a++)
					{
						Application.DoEvents();
						NewFileStreamWriter.WriteLine(rankDataTime.GetValue(a, 0).ToString().ToUpper() + "," +
							rankDataTime.GetValue(a, 1).ToString() + "," + 
							rankDataTime.GetValue(a, 2).ToString() + "%");
					}
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("");
				
					//
					// enumsvchost.exe
					//
					NewFileStreamWriter.WriteLine("Services Hosted by svchost.exe");
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("Service name,description,user context");
					int totalLines = 0;
					// Counts rows to the first null in column 0, the same way frmExperts_Load
					// does.
					for (;enumSvchost.GetValue(totalLines,0) != null; totalLines++)
					{}
					for (int a = 0; a < totalLines; a++)
					{
						Application.DoEvents();
						NewFileStreamWriter.WriteLine(enumSvchost.GetValue(a, 0).ToString().ToUpper() + "," + 
							enumSvchost.GetValue(a, 1).ToString() + "," + 
							enumSvchost.GetValue(a, 2).ToString());
					}
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("");
				
					//
					// iexplore.exe Usage by User
					//
					NewFileStreamWriter.WriteLine("iexplorer.exe Usage by User");
					NewFileStreamWriter.WriteLine("");

					// The header order maps to enumIE columns 0, 3, 2, 1 and 4, so the percentage
					// comes before the count. This differs from the other sections.
					NewFileStreamWriter.WriteLine("User Context,Percentage of Total,Times Logged,Remote IP Address,Name (if resolved)");
					totalLines = 0;
					for (;enumIE.GetValue(totalLines,0) != null; totalLines++)
					{}
					for (int a = 0; a < totalLines; a++)
					{
						// A null name is written as a trailing comma, so every row has five
						// fields.
						if (enumIE.GetValue(a, 4) == null)
						{
							NewFileStreamWriter.WriteLine(enumIE.GetValue(a, 0).ToString().ToUpper() + "," + 
								enumIE.GetValue(a, 3).ToString() + "," + 
								enumIE.GetValue(a, 2).ToString() + "," + 
								enumIE.GetValue(a, 1).ToString() + ",");
						}
						else
						{
							NewFileStreamWriter.WriteLine(enumIE.GetValue(a, 0).ToString().ToUpper() + "," + 
								enumIE.GetValue(a, 3).ToString() + "," + 
								enumIE.GetValue(a, 2).ToString() + "," +
								enumIE.GetValue(a, 1).ToString() + "," +
								enumIE.GetValue(a, 4).ToString());
						}
					}
					NewFileStreamWriter.WriteLine("");
					NewFileStreamWriter.WriteLine("");
				
					//
					// Signature
					//
					NewFileStreamWriter.WriteLine("PR-Parser developed by Jordan Vale");
					NewFileStreamWriter.Flush();
					// Closing inside the try means a failure while flushing is caught and returns
					// false. Closing a StreamWriter a second time in finally is allowed.
					NewFileStreamWriter.Close();

					buttonClicked = true;
				}
				else 
				{
					buttonClicked = false;
				}
			}
			catch (Exception exc)
			{
				// The exception text is shown here, and false keeps the caller from also showing
				// its success message.
				MessageBox.Show(exc.Message,"Error Saving File");
				buttonClicked = false;
			}
			finally
			{
				// Closes the report on every path, so that a failed save leaves it unlocked
				if (NewFileStreamWriter != null)
					NewFileStreamWriter.Close();
			}
			return buttonClicked;
		}

		//*****************************************************************************
		//
		// Name: btnSave2_Click
		//
		// Purpose: Event handler for the export on the process usage tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnSave2_Click(object sender, System.EventArgs e)
		{
			// Same full report as the ports tab.
			btnSaveAll_Click(sender, e);
		}

		//*****************************************************************************
		//
		// Name: btnSave3_Click
		//
		// Purpose: Event handler for the export on the user context tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnSave3_Click(object sender, System.EventArgs e)
		{
			btnSaveAll_Click(sender, e);
		}

		//*****************************************************************************
		//
		// Name: btnSave4_Click
		//
		// Purpose: Event handler for the export on the remote IP usage tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnSave4_Click(object sender, System.EventArgs e)
		{
			btnSaveAll_Click(sender, e);
		}

		//*****************************************************************************
		//
		// Name: mnuResolve_Click
		//
		// Purpose: Event handler for the IP address resolve of remote IP addresses on
		// the Remote IP Address Usage tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuResolve_Click(object sender, System.EventArgs e)
		{
			try
			{
				ListView listView1 = lvRemoteIP;
				ListViewItem item1;
				// An empty list gets an information message. The cursor reset only matters if a
				// wait cursor was left on.
				int rLVbound = lvRemoteIP.Items.Count;
				if (rLVbound == 0)
				{
					MessageBox.Show(this,"There are no IP addresses to resolve.",
						"Resolving All IP Addresses",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.Cursor = Cursors.Default;
					return;
				}
				// If no row is selected, the indexer throws and the catch reports that the address
				// was not resolved.
				item1 = listView1.SelectedItems[0];
				
				string ipString = lvRemoteIP.SelectedItems[0].Text;
				if (ipString != null)
				{
					// Entries starting with "*" are not sent to DNS and are marked
					// name_not_resolved in the list only.
					if (ipString.StartsWith("*"))
					{
						item1.SubItems[1].Text = "name_not_resolved";
						return;
					}
					// The code treats a returned host name equal to the address text as no name
					// found.
					IPHostEntry ipHostEntry = Dns.Resolve(ipString);
					string hostNm = ipHostEntry.HostName;
					if (hostNm != null)
					{
						if (hostNm == ipString)
						{
							item1.SubItems[1].Text = "name_not_resolved";
						}
						else if (ipString == "0.0.0.0" || ipString == "127.0.0.1")
						{
							item1.SubItems[1].Text = "localhost";
						}
						else
						{
							item1.SubItems[1].Text = hostNm;
							// Copies the name into column 3 of the first row of rankDataRemoteIP
							// whose address matches, so a later save includes it. The scan stops
							// at that row, at the first null address, or after 50000 rows. The
							// name_not_resolved and localhost outcomes change only the list and
							// leave column 3 null.
							for (int a = 0; a < 50000; a++)
							{
								if (rankDataRemoteIP.GetValue(a,0) == null)
								{
									break;
								}
								else if (rankDataRemoteIP.GetValue(a,0).ToString() == ipString)
								{
									rankDataRemoteIP.SetValue(hostNm,a,3);
									break;
								}
							}
						}
					}
					else
					{
						item1.SubItems[1].Text = "Remote IP could not be resolved";
					}
					return;
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred. \n\nThe remote IP address was not resolved.",
					"Name Resolution Error");
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem9_Click
		//
		// Purpose: Event handler for the IP address resolve of all remote IP addresses 
		// on the Remote IP Address Usage tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			try
			{
				ListView listView1 = lvRemoteIP;
				ListViewItem item1;
				int i = 0;
				int n = 0;
				int rLVbound = lvRemoteIP.Items.Count;
				if (rLVbound == 0)
				{
					MessageBox.Show(this,"There are no IP addresses to resolve.",
						"Resolving All IP Addresses",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					this.Cursor = Cursors.Default;
					return;
				}

				// Only Yes continues, because the dialog offers just Yes and No.
				DialogResult result = MessageBox.Show(this,
					"PR-Parser caches resolved names to avoid putting " +
					"repetitive queries on the network. \n\n" +
					"Still, resolving a large number of IP " +
					"addresses to FQDNs could take an extended \n" +
					"period of time to complete.\n\n" + 
					"Are you sure you want to proceed with this operation?",
					"Resolving All IP Addresses",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning);
				if (result == DialogResult.No)
				{
					return;
				}
				
				//
				// Resolve all addresses to FQDNs
				//
				this.Cursor = Cursors.WaitCursor;
				item1 = listView1.Items[0];
				// Rows are processed in display order. If DNS throws for any row, the loop ends in
				// the catch: earlier rows keep their new names and later rows keep what they had.
				for (i = 0; i < rLVbound; i++)
				{
					if (lvRemoteIP.Items[i].Text == null)
					{
						break;
					}
					string ipString = lvRemoteIP.Items[i].Text;
					if (ipString != null)
					{
						// Rows starting with "*" are skipped and keep their FQDN cell unchanged.
						// The single-row handler marks them name_not_resolved instead.
						if (!ipString.StartsWith("*"))
						{
							IPHostEntry ipHostEntry = Dns.Resolve(ipString);
							string hostNm = ipHostEntry.HostName;
							if (hostNm != null)
							{
								item1 = listView1.Items[i];
								if (ipString == "0.0.0.0" || ipString == "127.0.0.1")
								{
									item1.SubItems[1].Text = "localhost";
								}
								else if (hostNm.ToLower().IndexOf("addr.arpa",0) != -1)
								{
									// Names containing addr.arpa are shown in lower case but are
									// not stored in rankDataRemoteIP, so the saved report leaves
									// them blank.
									item1.SubItems[1].Text = hostNm.ToLower();
            					}
								else if (ipString.ToUpper() != hostNm.ToUpper())
								{
									// The list shows the name in lower case, but the array gets it
									// in the case DNS returned. The saved report can therefore
									// differ in case from the screen.
									item1.SubItems[1].Text = hostNm.ToLower();
									for (n = 0; n < 50000; n++)
									{
										if (rankDataRemoteIP.GetValue(n, 0) == null)
										{
											break;
										}
										else if (rankDataRemoteIP.GetValue(n, 0).ToString() == ipString)
										{
											rankDataRemoteIP.SetValue(hostNm, n, 3);
											break;
										}            	    
									}
								}
									
								else
								{
									// A name that matches the address, ignoring case, counts as
									// not resolved.
									item1.SubItems[1].Text = "name_not_resolved";
								}
							}
							else
							{
								item1.SubItems[1].Text = "name_not_resolved";
							}
						}
					}
				}
				this.Cursor = Cursors.Default;
			}
			catch(Exception)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("An error occurred. \n\n" +
					"The remote IP address was not resolved.", 
					"Name Resolution Error");
			}
		}

		//*****************************************************************************
		//
		// Name: btnCancelTime_Click
		//
		// Purpose: Event handler for the close button on the port usage by time tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnCancelTime_Click(object sender, System.EventArgs e)
		{
			// Closes the whole form, like the other Close buttons.
			Close();
		}

		//*****************************************************************************
		//
		// Name: btnSaveTime_Click
		//
		// Purpose: Event handler for the save button on the port usage by time tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnSaveTime_Click(object sender, System.EventArgs e)
		{
			// Writes the full report, not only the hourly section.
			btnSaveAll_Click(sender, e);
		}

		//*****************************************************************************
		//
		// Name: menuItem10_Click
		//
		// Purpose: Event handler for the contextMenu Copy menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			try
			{
				txtCopy.Text = null;
				if (lvTime.SelectedItems != null)
				{
					if (lvTime.SelectedItems.Count > 0)
					{
						// Hour rows have three cells: hour, entries and percentage.
						txtCopy.Text = lvTime.SelectedItems[0].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvTime.SelectedItems[0].SubItems[1].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvTime.SelectedItems[0].SubItems[2].Text;
						txtCopy.SelectAll();
						txtCopy.Copy();
					}
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem11_Click
		//
		// Purpose: Event handler for the contextMenu Copy all menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			try
			{
				int a;
				int z;
				txtCopy.Text = null;
				// Same pattern as menuItem2_Click, over the three cells of each hour row.
				for (a = 0, z = lvTime.Items.Count; a < z; a++)
				{
					txtCopy.Text = txtCopy.Text + lvTime.Items[a].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvTime.Items[a].SubItems[1].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvTime.Items[a].SubItems[2].Text + "\r\n";
				}
				if (txtCopy != null)
				{
					txtCopy.SelectAll();
					txtCopy.Copy();
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: btnCloseEnum_Click
		//
		// Purpose: Event handler for the close button on the services hosted by 
		// svchost.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnCloseEnum_Click(object sender, System.EventArgs e)
		{
			// Closes the whole form.
			Close();
		}

		//*****************************************************************************
		//
		// Name: btnSaveEnum_Click
		//
		// Purpose: Event handler for the export on the the services hosted by 
		// svchost.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnSaveEnum_Click(object sender, System.EventArgs e)
		{
			// Writes the full report, not only the services section.
			btnSaveAll_Click(sender, e);
		}

		//*****************************************************************************
		//
		// Name: mnCopy_Click
		//
		// Purpose: Event handler for the service name copy operation on the services
		// hosted by svchost.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				txtCopy.Text = null;
				if (lvSvcHost.SelectedItems != null)
				{
					if (lvSvcHost.SelectedItems.Count > 0)
					{
						// Copies the upper-case service name with its description and user
						// context, separated by single spaces.
						txtCopy.Text = lvSvcHost.SelectedItems[0].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvSvcHost.SelectedItems[0].SubItems[1].Text;
						txtCopy.Text = txtCopy.Text + " " + 
							lvSvcHost.SelectedItems[0].SubItems[2].Text;
						txtCopy.SelectAll();
						txtCopy.Copy();
					}
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: mnCopyAllSvc_Click
		//
		// Purpose: Event handler for the contextMenu Copy all menu selection
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnCopyAllSvc_Click(object sender, System.EventArgs e)
		{
			try
			{
				int a;
				int z;
				txtCopy.Text = null;
				// One line per service row, in display order, each ending in "\r\n".
				for (a = 0, z = lvSvcHost.Items.Count; a < z; a++)
				{
					txtCopy.Text = txtCopy.Text + lvSvcHost.Items[a].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvSvcHost.Items[a].SubItems[1].Text;
					txtCopy.Text = txtCopy.Text + " " + 
						lvSvcHost.Items[a].SubItems[2].Text + "\r\n";
				}
				if (txtCopy != null)
				{
					txtCopy.SelectAll();
					txtCopy.Copy();
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: mnuGoogleSrv_Click
		//
		// Purpose: Event handler for the service name Google search operation on the 
		// services hosted by svchost.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuGoogleSrv_Click(object sender, System.EventArgs e)
		{
			string url;
			string templateName;
			try 
			{ 
				// Unlike the process search handlers, an empty list or missing selection shows a
				// message here instead of returning silently.
				if (lvSvcHost.Items.Count == 0 || lvSvcHost.SelectedItems.Count == 0)
				{
					MessageBox.Show(this,"There is no process name to query.",
						"No process name to Google",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					return;
				}

				// The upper-case name shown in the list, not the original array value.
				templateName = lvSvcHost.SelectedItems[0].Text;
				if (templateName == null)
				{
					return;
				}
				url = "http://www.google.com/search?hl=en&ie=UTF-8&oe=UTF-8&q=";
				// EscapeDataString percent-encodes the name, while the literal "+" signs separate
				// the query words. For example, "DHCP" gives q=windows+DHCP+service.
				url = url + "windows+" + Uri.EscapeDataString(templateName) + "+service";
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(url);
				// On the .NET Framework, ProcessStartInfo defaults to UseShellExecute, so a URL is
				// opened by the shell's default handler for it.
				System.Diagnostics.Process.Start(psi);
			}
			catch (Exception)
			{
				// Any failure, such as the shell finding no handler for the URL, ends here with
				// one generic message.
				System.Windows.Forms.MessageBoxButtons btn = new
					System.Windows.Forms.MessageBoxButtons();
				string msg = "An error occurred while trying to Google search";
				string err = "Search error";
				btn = MessageBoxButtons.OK;
				MessageBox.Show(this,msg,err,btn);
            }
		}

		//*****************************************************************************
		//
		// Name: mnuMSCom_Click
		//
		// Purpose: Event handler for the service name query operation on the 
		// www.microsoft.com web site on the services hosted by svchost.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuMSCom_Click(object sender, System.EventArgs e)
		{
			string url;
			System.Diagnostics.ProcessStartInfo psi;
			System.Windows.Forms.MessageBoxButtons btn;
			string msg;
			string err;
			string templateName;
			try 
			{ 
				// An empty list or missing selection shows an information message and sends
				// nothing.
				if (lvSvcHost.Items.Count == 0 || lvSvcHost.SelectedItems.Count == 0)
				{
					MessageBox.Show(this,"There is no process name to query.",
						"No process name",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					return;
				}
				templateName = lvSvcHost.SelectedItems[0].Text;
				if (templateName == null)
				{
					return;
				}
				// Escaped once, then used in both the Queryc and the Query parameters of the
				// search URL.
				templateName = Uri.EscapeDataString(templateName);
				url = @"http://support.microsoft.com/search/default.aspx?" +
					@"InCC_hdn=true&withinResults=&QuerySource=gASr_Query&" +
					@"Product=msall&Queryc=";
				// For example, the service name "W32TIME" gives Queryc=windows+service+W32TIME and
				// Query=windows+service+W32TIME.
				url = url + "windows+service+" + templateName +
					@"&Query=windows+service+" + templateName + 
					@"&KeywordType=ALL&maxResults=25&Titles=false" +
					@"&numDays=&InCC=on";
				psi = new System.Diagnostics.ProcessStartInfo(url);
				System.Diagnostics.Process.Start(psi);
			}
			catch (Exception)
			{
				msg = "An error occurred while consulting microsoft.com";
				err = "Web search error";
				btn = MessageBoxButtons.OK;
				MessageBox.Show(this,msg,err,btn);
			}
		}

		//*****************************************************************************
		//
		// Name: mnuGoogleProc_Click
		//
		// Purpose: Event handler for the process name Google search operation on the 
		// processes tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
        private void mnuGoogleProc_Click(object sender, System.EventArgs e)
		{
			string url;
			string processname;
			try 
			{ 
				// With nothing to search for, the handler returns without a message.
				if (lvProcs.Items.Count == 0 || lvProcs.SelectedItems.Count == 0)
				{
					return;
				}
				processname = lvProcs.SelectedItems[0].Text;
				if (processname == null)
				{
					return;
				}
				url = "http://www.google.com/search?hl=en&ie=UTF-8&oe=UTF-8&q=";
				// For example, "SVCHOST.EXE" gives q=windows+SVCHOST.EXE+process. The dot is left
				// as it is by EscapeDataString.
				url = url + "windows+" + Uri.EscapeDataString(processname) + "+process";
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(url);
				System.Diagnostics.Process.Start(psi);
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBoxButtons btn = new
					System.Windows.Forms.MessageBoxButtons();
				string msg = "An error occurred while trying to use Google search.";
				string err = "Search error";
				btn = MessageBoxButtons.OK;
				MessageBox.Show(this,msg,err,btn);
            }
		}

		//*****************************************************************************
		//
		// Name: menuItem12_Click
		//
		// Purpose: Event handler for the process name query operation on the 
		// www.microsoft.com web site on the processes tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			string url;
			System.Diagnostics.ProcessStartInfo psi;
			System.Windows.Forms.MessageBoxButtons btn;
			string msg;
			string err;
			string processname;
			try 
			{ 
				// Returns silently when the list is empty or nothing is selected.
				if (lvProcs.Items.Count == 0 || lvProcs.SelectedItems.Count == 0)
				{
					return;
				}
				processname = lvProcs.SelectedItems[0].Text;
				if (processname == null)
				{
					return;
				}
				// Escaped once and used in both query parameters, with "process" in place of the
				// service handler's "service".
				processname = Uri.EscapeDataString(processname);
				url = @"http://support.microsoft.com/search/default.aspx?" +
					@"InCC_hdn=true&withinResults=&QuerySource=gASr_Query&" +
					@"Product=msall&Queryc=";
				url = url + "windows+process+" + processname +
					@"&Query=windows+process+" + processname +
					@"&KeywordType=ALL&maxResults=25&Titles=false" +
					@"&numDays=&InCC=on";
				psi = new System.Diagnostics.ProcessStartInfo(url);
				System.Diagnostics.Process.Start(psi);
			}
			catch (Exception)
			{
				msg = "An error occurred while consulting microsoft.com";
				err = "Web search error";
				btn = MessageBoxButtons.OK;
				MessageBox.Show(this,msg,err,btn);
			}
		}

		//*****************************************************************************
		//
		// Name: mnuSam_Click
		//
		// Purpose: Event handler for the whois operation on the 
		// samspade.org web site on the Remote IP Address Usage tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuSam_Click(object sender, System.EventArgs e)
		{
			try 
			{ 
				// Returns silently when there is nothing selected to look up.
				if (lvRemoteIP.Items.Count == 0 || lvRemoteIP.SelectedItems.Count == 0)
				{
					return;
				}
				string url;
				string ipString = lvRemoteIP.SelectedItems[0].Text;
				if (ipString == null)
				{
					return;
				}
				if (ipString.StartsWith("*") || ipString.StartsWith("0"))
				{
					MessageBox.Show(this,"This is not a valid IP address",
						"Query not sent",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					return;
				}
				url="http://samspade.org/t/ipwhois?a=";
				// The address is escaped and appended as the only query value of the whois page.
				url += Uri.EscapeDataString(ipString);
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(url);
				System.Diagnostics.Process.Start(psi);
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBoxButtons btn = new
					System.Windows.Forms.MessageBoxButtons();
				string msg = "An error occurred while asking SamSpade";
				string err = "Query error";
				btn = MessageBoxButtons.OK;
				MessageBox.Show(this,msg,err,btn);
			}		
		}

		//*****************************************************************************
		//
		// Name: lvPortRank_ColumnClick
		//
		// Purpose: Event handler to do column heading sorting operations
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void lvPortRank_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if (e.Column == lvwColumnSorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					// The sorter is shared, so this toggle compares against the column last
					// clicked in any of the six lists, not just this one.
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				// A new column always starts ascending.
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lvPortRank.Sort();
		}

		//*****************************************************************************
		//
		// Name: lvRemoteIP_ColumnClick
		//
		// Purpose: Event handler to do column heading sorting operations
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void lvRemoteIP_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if (e.Column == lvwColumnSorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					// Same toggle as in the port list, working on the shared sorter state.
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				// Clicking a different column resets the order to ascending before the sort runs.
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lvRemoteIP.Sort();
		}

		//*****************************************************************************
		//
		// Name: lvUsers_ColumnClick
		//
		// Purpose: Event handler to do column heading sorting operations
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void lvUsers_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if (e.Column == lvwColumnSorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					// Flips the direction only when this column index matches the shared
					// SortColumn, whichever list set it.
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				// A different column index starts over ascending.
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lvUsers.Sort();
		}

		//*****************************************************************************
		//
		// Name: lvProcs_ColumnClick
		//
		// Purpose: Event handler to do column heading sorting operations
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void lvProcs_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if (e.Column == lvwColumnSorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					// A second click on the same column reverses the order. A third click restores
					// ascending.
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				// A new column index starts ascending.
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lvProcs.Sort();
		}

		//*****************************************************************************
		//
		// Name: lvTime_ColumnClick
		//
		// Purpose: Event handler to do column heading sorting operations
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void lvTime_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if (e.Column == lvwColumnSorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					// lvTime has no designer Sorting value but uses the same shared sorter, so the
					// same toggle rules apply.
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				// A new column index starts ascending.
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lvTime.Sort();
		}

		//*****************************************************************************
		//
		// Name: lvSvcHost_ColumnClick
		//
		// Purpose: Event handler to do column heading sorting operations
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void lvSvcHost_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if (e.Column == lvwColumnSorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					// Clicking the same column index again reverses the shared order.
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				// A new column index starts ascending.
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lvSvcHost.Sort();
		}

		//*****************************************************************************
		//
		// Name: bntSaveIE_Click
		//
		// Purpose: Event handler for the export on the the iexplore.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void bntSaveIE_Click(object sender, System.EventArgs e)
		{
			// Writes the full report, including the iexplore.exe section built from enumIE.
			btnSaveAll_Click(sender, e);
		}

		//*****************************************************************************
		//
		// Name: btnCloseIE_Click
		//
		// Purpose: Event handler for the close button on the the iexplore.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void btnCloseIE_Click(object sender, System.EventArgs e)
		{
			// Closes the whole form.
			Close();
		}

		//*****************************************************************************
		//
		// Name: PopulateTree
		//
		// Purpose: Populate the tree view data structure with iexplore.exe data
		//
		// Accepts:
		//	TreeView1 - pointer for tree populatino data
		//	enumIE - iexplore.exe data
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private static void PopulateTree(System.Windows.Forms.TreeView TreeView1,
            System.Array enumIE)
		{
			bool bFound=false;
			int i=0;
			int j=0;
			int k=0;
			int l=0;

			// The root always lands at Nodes[0] because callers pass an empty tree. Every later
			// lookup in this method goes through Nodes[0], so an older root left in the tree would
			// receive the new rows.
			TreeNode tNode = new TreeNode("Internet Explorer Usage by User",0,0);
			tNode.Tag = "USERS";
   			TreeView1.Nodes.Add(tNode);
			// j ends at the index of the first row whose column 0 is null, which is the number of
			// data rows.
			for (; enumIE.GetValue(j,0) != null; j++)
			{}

			//start the loop to populate the WinTreeView
			for(i = 0; i < j; i++)
			{
				Application.DoEvents();
				bFound = false;
				// Finds an existing user node by a case-insensitive comparison. Rows for "user1"
				// and "USER1" share one node, named after whichever spelling came first.
				if (TreeView1.Nodes[0].Nodes.Count > 0)
				{
					for (k = 0; k < TreeView1.Nodes[0].Nodes.Count; k++)
					{
						if (TreeView1.Nodes[0].Nodes[k].Text.ToUpper() == 
							enumIE.GetValue(i,0).ToString().ToUpper())
						{
							bFound=true;
							// tNode starts as the root and is reset here to the matching user
							// node. It is only used in the else branch, when a match was found.
							tNode = TreeView1.Nodes[0].Nodes[k];
							break;
						}
					}
				}
				// Count is zero only before the first user is added, when bFound is also false, so
				// both tests lead to creating a new user node.
				if (TreeView1.Nodes[0].Nodes.Count == 0 || bFound == false)
				{
					Application.DoEvents();
					TreeView1.Nodes[0].Nodes.Add(new TreeNode(enumIE.GetValue(i,0).ToString(),1,1));

					//
					// Get the index of the last added node
					//
					l = TreeView1.Nodes[0].Nodes.Count-1;
					if (enumIE.GetValue(i,4) == null)
					{
						TreeView1.Nodes[0].Nodes[l].Nodes.Add(new TreeNode(
							enumIE.GetValue(i,3).ToString() + " = " + enumIE.GetValue(i,2).ToString() + 
							" times logged -> " + enumIE.GetValue(i,1).ToString(),
							2,2));
					}
					else
					{
						TreeView1.Nodes[0].Nodes[l].Nodes.Add(new TreeNode(
							enumIE.GetValue(i,3).ToString() + " = " + enumIE.GetValue(i,2).ToString() + 
							" times logged -> " + enumIE.GetValue(i,1).ToString() + 
							" = " + enumIE.GetValue(i,4).ToString(),2,2));
					}
				}
				else
				{
					// Same leaf format as above, added under the user node found by the search.
					if (enumIE.GetValue(i,4) == null)
					{
						tNode.Nodes.Add(new TreeNode(
							enumIE.GetValue(i,3).ToString() + " = " + enumIE.GetValue(i,2).ToString() + 
							" times logged -> " + enumIE.GetValue(i,1).ToString(),
							2,2));
					}
					else
					{
						tNode.Nodes.Add(new TreeNode(
							enumIE.GetValue(i,3).ToString() + " = " + enumIE.GetValue(i,2).ToString() + 
							" times logged -> " + enumIE.GetValue(i,1).ToString() + 
							" = " + enumIE.GetValue(i,4).ToString(),2,2));
					}
				}
				Application.DoEvents();
			}
		}

		//*****************************************************************************
		//
		// Name: menuItem13_Click
		//
		// Purpose: Event handler for the resolve IP address operation on the the 
		// iexplore.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void menuItem13_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode tNode = treeView1.Nodes[0];
				string address;
				// A null selection becomes empty text, which fails the test below and shows the
				// message instead of throwing.
				string nodeTxt = treeView1.SelectedNode == null ? "" : treeView1.SelectedNode.Text;
				// Only address leaves carry "times logged ->", so no node, the root and user
				// nodes are refused here.
				if (nodeTxt.IndexOf("times logged ->",0) == -1)
				{
					MessageBox.Show("Please select (highlight) a row with a valid IP address to resolve.",
						"No valid IP address to resolve",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					return;
				}
                
				//
				// Check if already resolved
				//
				int first = nodeTxt.IndexOf("=",0);
				if (first != -1) 
				{
					int second = nodeTxt.IndexOf("=",first+1);
					if (second != -1) 
					{
						return;
					}
				}

				//
				// Query DNS server
				//
				string temp = nodeTxt.Substring(nodeTxt.IndexOf(">",0)+1);
				address = temp.Trim();
				if (address != null)
				{
					// A "*" entry gets the text suffix only; enumIE column 4 stays as it was.
					if (address.StartsWith("*"))
					{
						treeView1.SelectedNode.Text = treeView1.SelectedNode.Text + 
							" = name_not_resolved";
						return;
					}
					IPHostEntry ipHostEntry = Dns.Resolve(address);
					string hostNm = ipHostEntry.HostName;
					if (hostNm != null)
					{
						// A returned name equal to the address text is treated as no name found.
						// That check runs before the local address check.
						if (hostNm == address)
						{
							treeView1.SelectedNode.Text = treeView1.SelectedNode.Text + 
								" = name_not_resolved";
						}

						else if (address == "0.0.0.0" || address == "127.0.0.1")
						{
							treeView1.SelectedNode.Text = treeView1.SelectedNode.Text + 
								" = localhost";
						}
						else
						{
							treeView1.SelectedNode.Text = treeView1.SelectedNode.Text + 
								" = " + hostNm;
							// Every row whose column 1 is the address gets the name in column 4,
							// and the scan keeps going after a hit. It stops at the
							// first null row or after 50000 rows. Only the selected node's text
							// changes now; other leaves for the same address show the name once
							// resolve-all rebuilds the tree.
							for (int a = 0; a < 50000; a++)
							{
								if (enumIE.GetValue(a, 0) == null)
								{
									break;
								}
								else if (enumIE.GetValue(a, 1).ToString() == address)
								{
									// Compares the whole address string in column 1, exactly and
									// with case.
									enumIE.SetValue(hostNm, a, 4);
								}
							}
						}
					}
					else
					{
						treeView1.SelectedNode.Text = treeView1.SelectedNode.Text 
							+ " = name_not_resolved";
					}
					return;
				}
			}
			catch(Exception)
			{
				// Any failure, including a failed DNS lookup, appends name_not_resolved. The node
				// then has a second "=", so later attempts on it return early.
				treeView1.SelectedNode.Text = treeView1.SelectedNode.Text 
					+ " = name_not_resolved";
			}
		}

		//*****************************************************************************
		//
		// Name: mnuCopy_Click
		//
		// Purpose: Event handler for the contextMenu Copy menu selection on the 
		// iexplore.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				txtCopy.Text = null;
				// With no node selected, SelectedNode is null. Reading Text then throws, and the
				// catch shows the copy error.
				if (treeView1.SelectedNode.Text != null)
				{
					txtCopy.Text = treeView1.SelectedNode.Text;
					txtCopy.SelectAll();
					txtCopy.Copy();
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: mnuCopyAll_Click
		//
		// Purpose: Event handler for the contextMenu Copy all menu selection on the 
		// iexplore.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuCopyAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				bool bFound = false;
				txtCopy.Text = null;
				string userName;
				int i,j,k;
				int l = 0;
				for (; enumIE.GetValue(l,0) != null; l++)
				{}
				// One slot per data row, all starting null. There can be no more distinct users
				// than rows, so the scan below always finds a free slot.
				System.Array userNames = System.Array.CreateInstance(typeof(System.String),l,1);
			
				txtCopy.Text = "Internet Explorer Usage per User\r\n";
				for (i = 0; i < l; i++)
				{
					userName = enumIE.GetValue(i,0).ToString().ToUpper();
					bFound = false;
					// Runs to the first null slot without breaking on a match. k therefore ends at
					// the first free index, where a new user name is stored.
					for (k = 0; userNames.GetValue(k,0) != null; k++)
					{
						if (userNames.GetValue(k,0).ToString().ToUpper() == userName)
						{
							bFound = true;
						}
					}
					if (bFound == false)
					{
						// Stored in upper case, so later rows for the same user in any case count
						// as found.
						userNames.SetValue(userName,k,0);
						// Gathers every row of this user in array order. Output is grouped by
						// user, in order of each user's first row, with each row's own spelling of
						// the name.
						for (j = 0; j < l; j++)
						{
							if (userName == enumIE.GetValue(j,0).ToString().ToUpper())
							{
								txtCopy.Text = txtCopy.Text + enumIE.GetValue(j,0) + " ";
								txtCopy.Text = txtCopy.Text + enumIE.GetValue(j,3) + " = ";
								txtCopy.Text = txtCopy.Text + enumIE.GetValue(j,2) + " -> ";
								txtCopy.Text = txtCopy.Text + enumIE.GetValue(j,1);
								if (enumIE.GetValue(j,4) != null)
								{
									txtCopy.Text = txtCopy.Text + " = " + 
										enumIE.GetValue(j,4);
								}
								txtCopy.Text = txtCopy.Text + "\r\n";
							}
						}
						
					}
				}
				if (txtCopy != null)
				{
					txtCopy.SelectAll();
					txtCopy.Copy();
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occurred during the copy operation",
					"Error");
			}
		}

		//*****************************************************************************
		//
		// Name: mnuResolveAllIE_Click
		//
		// Purpose: Event handler for the Resolve all IPs to names contextMenu menu 
		// selection on the iexplore.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuResolveAllIE_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode tNode = treeView1.Nodes[0];
				string address;
				int a, i = 0;

				for (; enumIE.GetValue(i,0) != null; i++)
				{}
				// With no rows, both resolve menu items are disabled for the rest of the form's
				// life.
				if (i == 0)
				{
					MessageBox.Show(this,"There are no IP addresses to resolve.",
						"Resolving All IP Addresses",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					mnuResolveAllIE.Enabled = false;
					mnuResolveIP.Enabled = false;
					this.Cursor = Cursors.Default;
					return;
				}

				DialogResult result = MessageBox.Show(this,
					"PR-Parser caches resolved names to avoid putting " + 
					"repetitive queries on the network. \n\n" +
					"Still, resolving a large number of IP " +
					"addresses to FQDNs could take an extended \n" +
					"period of time to complete.\n\n" + 
					"Are you sure you want to proceed with this operation?",
					"Resolving All IP Addresses",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning);
				if (result == DialogResult.No)
				{
					return;
				}
				
				//
				// Query DNS server
				//
				this.Cursor = Cursors.WaitCursor;
				// Column 4 of every row is overwritten, including names already set by
				// menuItem13_Click. If DNS throws, the catch ends the loop. Rows before the
				// failure keep their new values, but the tree is not rebuilt, so those values show
				// only in copy all and save.
				for (a = 0; a < i; a++)
				{
					address = enumIE.GetValue(a,1).ToString().Trim();
					if (address != null)
					{
						// Unlike the single-node handler, this stores name_not_resolved in the
						// array, so the rebuilt tree and the saved report show it.
						if (address.StartsWith("*"))
						{
							enumIE.SetValue("name_not_resolved",a, 4);
							continue;
						}
						IPHostEntry ipHostEntry = Dns.Resolve(address);
						string hostNm = ipHostEntry.HostName;
						if (hostNm != null)
						{
							if (hostNm.ToLower().IndexOf("addr.arpa",0) != -1)
							{
								enumIE.SetValue("name_not_resolved",a, 4);
							}
							else if (hostNm == address)
							{
								enumIE.SetValue("name_not_resolved",a, 4);
							}
							else if (address == "0.0.0.0" || address == "127.0.0.1")
							{
								enumIE.SetValue("localhost",a, 4);
							}
							else
							{
								// Stored in lower case, unlike menuItem13_Click, which stores the
								// name as returned.
								enumIE.SetValue(hostNm.ToLower(),a, 4);
							}
						}
						else
						{
							enumIE.SetValue("name_not_resolved",a, 4);
						}
					}
				}
				
				//
				// Populate the treeView
				//
				treeView1.Nodes.Clear();
				PopulateTree(treeView1,enumIE);
				// Expanded so the new names are visible without further clicks.
				treeView1.ExpandAll();
				this.Cursor = Cursors.Default;
			}
			catch(Exception)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("An error occurred. \n\nThe remote IP address was not resolved.",
					"Name Resolution Error");
			}				
		}

		//*****************************************************************************
		//
		// Name: mnuExpandAll_Click
		//
		// Purpose: Event handler for the Expand all menu selection on the 
		// iexplore.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuExpandAll_Click(object sender, System.EventArgs e)
		{
			treeView1.ExpandAll();
		}

		//*****************************************************************************
		//
		// Name: mnuPortQry_Click
		//
		// Purpose: Event handler for the PortQry IP menu selection on the 
		// Remote IP Address Usage tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuPortQry_Click(object sender, System.EventArgs e)
		{
			// Returns silently when the list is empty or nothing is selected.
			if (lvRemoteIP.Items.Count == 0 || lvRemoteIP.SelectedItems.Count == 0)
			{
				return;
			}
			string ipString = lvRemoteIP.SelectedItems[0].Text;
			// Uses the same refusal rule as mnuSam_Click: entries starting with "*" or "0" are not
			// queried.
			if (ipString == null || ipString.StartsWith("*") || ipString.StartsWith("0"))
			{
				MessageBox.Show(this,"The remote IP address that you selected cannot be queried",
					"Can't query selected IP address",MessageBoxButtons.OK);
				return;
			}
			frmPortQry frmPQ = new frmPortQry();
			frmPQ.initIP(ipString);
			// The address is passed through initIP before the form is shown. Show is modeless, so
			// several query forms can be open at once.
			frmPQ.Show();
		}

		//*****************************************************************************
		//
		// Name: mnuPortQry2_Click
		//
		// Purpose: Event handler for the PortQry IP menu selection on the 
		// iexplore.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuPortQry2_Click(object sender, System.EventArgs e)
		{
			// No node, and the root and user nodes, carry no address. User nodes fall out at the
			// "-> " test below.
			if (treeView1.SelectedNode == null || treeView1.SelectedNode.Text == null 
                || treeView1.SelectedNode.Text.StartsWith("<")
                || treeView1.SelectedNode.Text == "Internet Explorer Usage by User")
			{
				return;
			}
			string ipString;
			string txt = treeView1.SelectedNode.Text;
			int first= txt.IndexOf("-> ",0);
			if (first == -1)
			{
				return;
			}
			int second = txt.IndexOf(" = ",first + 4);
			if (second == -1)
			{
				ipString = txt.Substring(first + 3);
			}
			else
			{
				ipString = txt.Substring(first + 3,second - first - 3).Trim();
			}
			// Refuses "*" entries and text starting with "0", the same rule used for the remote
			// address list.
			if (ipString == null || ipString.StartsWith("*") || ipString.StartsWith("0"))
			{
				MessageBox.Show(this,"The remote IP address that you selected cannot be queried",
					"Can't query selected IP address",MessageBoxButtons.OK);
				return;
			}
			frmPortQry frmPQ = new frmPortQry();
			frmPQ.initIP(ipString);
			frmPQ.Show();
		}

		//*****************************************************************************
		//
		// Name: mnuMSNSearch_Click
		//
		// Purpose: Event handler for the process name MSN search operation on 
		// the processes tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuMSNSearch_Click(object sender, System.EventArgs e)
		{
			try 
			{ 
				// Returns silently when the list is empty or nothing is selected.
				if (lvProcs.Items.Count == 0 || lvProcs.SelectedItems.Count == 0)
				{
					return;
				}
				string url;
				string processname = lvProcs.SelectedItems[0].Text;
				if (processname == null)
				{
					return;
				}
				url = "http://search.msn.com/results.aspx?q=";
				// The upper-case process name is percent-escaped between "windows+" and
				// "+process", as in the Google handler.
				url = url + "windows+" + Uri.EscapeDataString(processname) + "+process";
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(url);
				System.Diagnostics.Process.Start(psi);
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBoxButtons btn = new
					System.Windows.Forms.MessageBoxButtons();
				string msg = "An error occurred while trying to use MSN search.";
				string err = "Search error";
				btn = MessageBoxButtons.OK;
				MessageBox.Show(this,msg,err,btn);
			}
		}

		//*****************************************************************************
		//
		// Name: mnuMSN_Click
		//
		// Purpose: Event handler for the service name MSN search operation on 
		// the services hosted by svchost.exe tab
		//
		// Accepts:
		//	sender - control being used
		//	e - event arguments
		//
		// Returns: Nothing
		//
		//*****************************************************************************
		private void mnuMSN_Click(object sender, System.EventArgs e)
		{
			try 
			{ 
				// An empty list or missing selection shows a message and sends nothing.
				if (lvSvcHost.Items.Count == 0 || lvSvcHost.SelectedItems.Count == 0)
				{
					MessageBox.Show(this,"There is no process name to query.",
						"No process name to Google",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					return;
				}

				string templateName = lvSvcHost.SelectedItems[0].Text;
				if (templateName == null)
				{
					return;
				}
				string url;
				url = "http://search.msn.com/results.aspx?q=";
				// The service name is escaped and placed between "windows+" and "+service".
				url = url + "windows+" + Uri.EscapeDataString(templateName) + "+service";
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(url);
				System.Diagnostics.Process.Start(psi);
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBoxButtons btn = new
					System.Windows.Forms.MessageBoxButtons();
				string msg = "An error occurred while trying to MSN search";
				string err = "Search error";
				btn = MessageBoxButtons.OK;
				MessageBox.Show(this,msg,err,btn);
            }
		}

		//*****************************************************************************
		//
		// Name: writeIEData
		//
		// Purpose: Placeholder for writing iexplorer.exe data to file
		//
		// Accepts:
		//	w - file stream for output
		//
		// Returns: 0
		//
		//*****************************************************************************
		private int writeIEData(StreamWriter w)
		{
			return 0;
		}
	}
}
