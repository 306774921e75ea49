/*
 * Lets the user view and edit the detection criteria kept in prparser.ini: known good modules,
 * suspicious modules, ports, IP addresses, user accounts and host names. getIniData parses the
 * file into static arrays on frmMain. popMaintLists copies those arrays into one ListView per tab,
 * and the add dialogs and delete handlers change the arrays, after which the lists are cleared and
 * refilled. Deleting writes the marker "rec-del-???" into column 0 instead of removing the row;
 * the list fill and WriteIni walk each array to its first null and skip marked rows. The delete
 * handlers set the static gbChanges flag, and closing the form then calls WriteIni, which keeps
 * one backup and rewrites every section from the arrays.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace PRParser {
	/// <summary>
	/// Summary description for frmIniMaint.
	/// </summary>
	public class frmIniMaint : System.Windows.Forms.Form {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnAddGoodMods;
		private System.Windows.Forms.Button btnAddBadMods;
		private System.Windows.Forms.Button btnAddBadPorts;
		private System.Windows.Forms.Button btnAddBadIPs;
		private System.Windows.Forms.Button btnAddBadUsers;
    public System.Windows.Forms.ListView lstGoodMods;
		private System.Windows.Forms.ColumnHeader colGoodMod;
    public System.Windows.Forms.ListView lstBadMods;
		private System.Windows.Forms.ColumnHeader colBadMods;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.Button btnDeleteGoodMods;
		private System.Windows.Forms.Button btnDeleteBadMods;
    public System.Windows.Forms.ListView lstBadUsers;
		private System.Windows.Forms.ColumnHeader colBadUser;
		private System.Windows.Forms.ColumnHeader colUserDesc;
		private System.Windows.Forms.Button btnDeleteBadUsers;
    public System.Windows.Forms.ListView lstBadIPs;
		private System.Windows.Forms.ColumnHeader colBadIPs;
		private System.Windows.Forms.ColumnHeader colIPDesc;
    /// <summary>
    /// Its SelectedIndex drives the context menu's Add and Delete dispatch. The order in which
    /// InitializeComponent adds the tab pages therefore fixes which handler each index reaches.
    /// </summary>
    public System.Windows.Forms.TabControl tabControl1;
    public System.Windows.Forms.TabPage tabPage1;
    public System.Windows.Forms.TabPage tabPage2;
    public System.Windows.Forms.TabPage tabPage3;
    public System.Windows.Forms.TabPage tabPage4;
    public System.Windows.Forms.TabPage tabPage5;
    private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnDeleteBadIPs;
    public System.Windows.Forms.ListView lstBadPorts;
		private System.Windows.Forms.ColumnHeader colPortNumber;
		private System.Windows.Forms.ColumnHeader colPortDesc;
		private System.Windows.Forms.Button btnDeleteBadPorts;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.ContextMenu cmnFind;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.MenuItem menuItem3;
    private System.Windows.Forms.ColumnHeader colProtocol;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnClosePorts;
    private System.Windows.Forms.Button btnCloseUsers;
    private System.Windows.Forms.Button btnCloseMods;
    private System.Windows.Forms.Button btnConfig;
    private System.Windows.Forms.TabPage tabPage6;
    public System.Windows.Forms.ListView lstBadHosts;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.Button btnCloseName;
    private System.Windows.Forms.Button btnDelHost;
    private System.Windows.Forms.Button btnAddHost;
    private System.Windows.Forms.Label label7;
    /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

    /// <summary>
    /// Only builds the controls; the lists are filled later by the Load handler from frmMain's
    /// shared arrays.
    /// </summary>
    public frmIniMaint() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Owned components are disposed only on an explicit Dispose, not from the finalizer;
			// base.Dispose then releases the form and its child controls.
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmIniMaint));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnAddGoodMods = new System.Windows.Forms.Button();
            this.btnAddBadMods = new System.Windows.Forms.Button();
            this.btnAddBadPorts = new System.Windows.Forms.Button();
            this.btnAddBadIPs = new System.Windows.Forms.Button();
            this.btnAddBadUsers = new System.Windows.Forms.Button();
            this.lstGoodMods = new System.Windows.Forms.ListView();
            this.colGoodMod = new System.Windows.Forms.ColumnHeader();
            this.lstBadMods = new System.Windows.Forms.ListView();
            this.colBadMods = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.btnDeleteGoodMods = new System.Windows.Forms.Button();
            this.btnDeleteBadMods = new System.Windows.Forms.Button();
            this.lstBadUsers = new System.Windows.Forms.ListView();
            this.colBadUser = new System.Windows.Forms.ColumnHeader();
            this.colUserDesc = new System.Windows.Forms.ColumnHeader();
            this.btnDeleteBadUsers = new System.Windows.Forms.Button();
            this.lstBadIPs = new System.Windows.Forms.ListView();
            this.colBadIPs = new System.Windows.Forms.ColumnHeader();
            this.colIPDesc = new System.Windows.Forms.ColumnHeader();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmnFind = new System.Windows.Forms.ContextMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnConfig = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnCloseMods = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDeleteBadIPs = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.btnClosePorts = new System.Windows.Forms.Button();
            this.btnDeleteBadPorts = new System.Windows.Forms.Button();
            this.lstBadPorts = new System.Windows.Forms.ListView();
            this.colPortNumber = new System.Windows.Forms.ColumnHeader();
            this.colProtocol = new System.Windows.Forms.ColumnHeader();
            this.colPortDesc = new System.Windows.Forms.ColumnHeader();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.btnCloseUsers = new System.Windows.Forms.Button();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.btnAddHost = new System.Windows.Forms.Button();
            this.btnDelHost = new System.Windows.Forms.Button();
            this.btnCloseName = new System.Windows.Forms.Button();
            this.lstBadHosts = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label7 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(72, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(560, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Modules in Native Directory";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(104, -56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(320, 43);
            this.label2.TabIndex = 3;
            this.label2.Text = "Known Bad Modules";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(160, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(400, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Ports to Look For";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(160, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(400, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "IP Addresses to Look For";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(72, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(560, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "User Accounts to Look For";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAddGoodMods
            // 
            this.btnAddGoodMods.Location = new System.Drawing.Point(104, 416);
            this.btnAddGoodMods.Name = "btnAddGoodMods";
            this.btnAddGoodMods.Size = new System.Drawing.Size(80, 24);
            this.btnAddGoodMods.TabIndex = 10;
            this.btnAddGoodMods.Text = "Add";
            this.btnAddGoodMods.Click += new System.EventHandler(this.btnAddGoodMods_Click);
            // 
            // btnAddBadMods
            // 
            this.btnAddBadMods.Location = new System.Drawing.Point(184, 416);
            this.btnAddBadMods.Name = "btnAddBadMods";
            this.btnAddBadMods.Size = new System.Drawing.Size(80, 24);
            this.btnAddBadMods.TabIndex = 11;
            this.btnAddBadMods.Text = "Add";
            this.btnAddBadMods.Click += new System.EventHandler(this.btnAddBadMods_Click);
            // 
            // btnAddBadPorts
            // 
            this.btnAddBadPorts.Location = new System.Drawing.Point(184, 416);
            this.btnAddBadPorts.Name = "btnAddBadPorts";
            this.btnAddBadPorts.Size = new System.Drawing.Size(80, 24);
            this.btnAddBadPorts.TabIndex = 12;
            this.btnAddBadPorts.Text = "Add";
            this.btnAddBadPorts.Click += new System.EventHandler(this.btnAddBadPorts_Click);
            // 
            // btnAddBadIPs
            // 
            this.btnAddBadIPs.Location = new System.Drawing.Point(184, 416);
            this.btnAddBadIPs.Name = "btnAddBadIPs";
            this.btnAddBadIPs.Size = new System.Drawing.Size(80, 24);
            this.btnAddBadIPs.TabIndex = 13;
            this.btnAddBadIPs.Text = "Add";
            this.btnAddBadIPs.Click += new System.EventHandler(this.btnAddBadIPs_Click);
            // 
            // btnAddBadUsers
            // 
            this.btnAddBadUsers.Location = new System.Drawing.Point(184, 416);
            this.btnAddBadUsers.Name = "btnAddBadUsers";
            this.btnAddBadUsers.Size = new System.Drawing.Size(80, 24);
            this.btnAddBadUsers.TabIndex = 14;
            this.btnAddBadUsers.Text = "Add";
            this.btnAddBadUsers.Click += new System.EventHandler(this.btnAddBadUsers_Click);
            // 
            // lstGoodMods
            // 
            this.lstGoodMods.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colGoodMod});
            this.lstGoodMods.GridLines = true;
            this.lstGoodMods.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstGoodMods.Location = new System.Drawing.Point(72, 40);
            this.lstGoodMods.MultiSelect = false;
            this.lstGoodMods.Name = "lstGoodMods";
            this.lstGoodMods.Size = new System.Drawing.Size(560, 368);
            this.lstGoodMods.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstGoodMods.TabIndex = 15;
            this.lstGoodMods.View = System.Windows.Forms.View.Details;
            this.lstGoodMods.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstGoodMods_KeyDown);
            this.lstGoodMods.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstGoodMods_ColumnClick);
            // 
            // colGoodMod
            // 
            this.colGoodMod.Text = "Module";
            this.colGoodMod.Width = 560;
            // 
            // lstBadMods
            // 
            this.lstBadMods.AllowColumnReorder = true;
            this.lstBadMods.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colBadMods,
            this.colDescription});
            this.lstBadMods.FullRowSelect = true;
            this.lstBadMods.GridLines = true;
            this.lstBadMods.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstBadMods.Location = new System.Drawing.Point(72, 40);
            this.lstBadMods.MultiSelect = false;
            this.lstBadMods.Name = "lstBadMods";
            this.lstBadMods.Size = new System.Drawing.Size(560, 368);
            this.lstBadMods.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstBadMods.TabIndex = 16;
            this.lstBadMods.View = System.Windows.Forms.View.Details;
            this.lstBadMods.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBadMods_KeyDown);
            // 
            // colBadMods
            // 
            this.colBadMods.Text = "Module";
            this.colBadMods.Width = 280;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 280;
            // 
            // btnDeleteGoodMods
            // 
            this.btnDeleteGoodMods.Location = new System.Drawing.Point(240, 416);
            this.btnDeleteGoodMods.Name = "btnDeleteGoodMods";
            this.btnDeleteGoodMods.Size = new System.Drawing.Size(80, 24);
            this.btnDeleteGoodMods.TabIndex = 17;
            this.btnDeleteGoodMods.Text = "Delete";
            this.btnDeleteGoodMods.Click += new System.EventHandler(this.btnDeleteGoodMods_Click);
            // 
            // btnDeleteBadMods
            // 
            this.btnDeleteBadMods.Location = new System.Drawing.Point(320, 416);
            this.btnDeleteBadMods.Name = "btnDeleteBadMods";
            this.btnDeleteBadMods.Size = new System.Drawing.Size(80, 24);
            this.btnDeleteBadMods.TabIndex = 18;
            this.btnDeleteBadMods.Text = "Delete";
            this.btnDeleteBadMods.Click += new System.EventHandler(this.btnDeleteBadMods_Click);
            // 
            // lstBadUsers
            // 
            this.lstBadUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colBadUser,
            this.colUserDesc});
            this.lstBadUsers.FullRowSelect = true;
            this.lstBadUsers.GridLines = true;
            this.lstBadUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstBadUsers.Location = new System.Drawing.Point(72, 40);
            this.lstBadUsers.MultiSelect = false;
            this.lstBadUsers.Name = "lstBadUsers";
            this.lstBadUsers.Size = new System.Drawing.Size(560, 368);
            this.lstBadUsers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstBadUsers.TabIndex = 19;
            this.lstBadUsers.View = System.Windows.Forms.View.Details;
            this.lstBadUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBadUsers_KeyDown);
            // 
            // colBadUser
            // 
            this.colBadUser.Text = "Domain\\User";
            this.colBadUser.Width = 280;
            // 
            // colUserDesc
            // 
            this.colUserDesc.Text = "Description";
            this.colUserDesc.Width = 280;
            // 
            // btnDeleteBadUsers
            // 
            this.btnDeleteBadUsers.Location = new System.Drawing.Point(320, 416);
            this.btnDeleteBadUsers.Name = "btnDeleteBadUsers";
            this.btnDeleteBadUsers.Size = new System.Drawing.Size(80, 24);
            this.btnDeleteBadUsers.TabIndex = 20;
            this.btnDeleteBadUsers.Text = "Delete";
            this.btnDeleteBadUsers.Click += new System.EventHandler(this.btnDeleteBadUsers_Click);
            // 
            // lstBadIPs
            // 
            this.lstBadIPs.AllowColumnReorder = true;
            this.lstBadIPs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colBadIPs,
            this.colIPDesc});
            this.lstBadIPs.FullRowSelect = true;
            this.lstBadIPs.GridLines = true;
            this.lstBadIPs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstBadIPs.Location = new System.Drawing.Point(160, 40);
            this.lstBadIPs.MultiSelect = false;
            this.lstBadIPs.Name = "lstBadIPs";
            this.lstBadIPs.Size = new System.Drawing.Size(400, 368);
            this.lstBadIPs.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstBadIPs.TabIndex = 14;
            this.lstBadIPs.View = System.Windows.Forms.View.Details;
            this.lstBadIPs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBadIPs_KeyDown);
            this.lstBadIPs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstBadIPs_ColumnClick);
            // 
            // colBadIPs
            // 
            this.colBadIPs.Text = "IP Address";
            this.colBadIPs.Width = 140;
            // 
            // colIPDesc
            // 
            this.colIPDesc.Text = "Description";
            this.colIPDesc.Width = 260;
            // 
            // tabControl1
            // 
            this.tabControl1.ContextMenu = this.cmnFind;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Location = new System.Drawing.Point(0, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(728, 496);
            this.tabControl1.TabIndex = 22;
            // 
            // cmnFind
            // 
            this.cmnFind.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem1,
            this.menuItem3});
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "Add...";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "Find...";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "Delete";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click_1);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnConfig);
            this.tabPage1.Controls.Add(this.lstGoodMods);
            this.tabPage1.Controls.Add(this.btnDeleteGoodMods);
            this.tabPage1.Controls.Add(this.btnAddGoodMods);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(720, 470);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Known Modules";
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(376, 416);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(80, 24);
            this.btnConfig.TabIndex = 18;
            this.btnConfig.Text = "Configuration";
            this.btnConfig.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(520, 416);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 24);
            this.button1.TabIndex = 23;
            this.button1.Text = "Close";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnCloseMods);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.lstBadMods);
            this.tabPage2.Controls.Add(this.btnDeleteBadMods);
            this.tabPage2.Controls.Add(this.btnAddBadMods);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(720, 470);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Modules";
            // 
            // btnCloseMods
            // 
            this.btnCloseMods.Location = new System.Drawing.Point(456, 416);
            this.btnCloseMods.Name = "btnCloseMods";
            this.btnCloseMods.Size = new System.Drawing.Size(80, 24);
            this.btnCloseMods.TabIndex = 20;
            this.btnCloseMods.Text = "Close";
            this.btnCloseMods.Click += new System.EventHandler(this.btnCloseMods_Click);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(72, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(560, 16);
            this.label6.TabIndex = 19;
            this.label6.Text = "Modules to Look For";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnClose);
            this.tabPage3.Controls.Add(this.btnDeleteBadIPs);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Controls.Add(this.lstBadIPs);
            this.tabPage3.Controls.Add(this.btnAddBadIPs);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(720, 470);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "IP Addresses";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(456, 416);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDeleteBadIPs
            // 
            this.btnDeleteBadIPs.Location = new System.Drawing.Point(320, 416);
            this.btnDeleteBadIPs.Name = "btnDeleteBadIPs";
            this.btnDeleteBadIPs.Size = new System.Drawing.Size(80, 24);
            this.btnDeleteBadIPs.TabIndex = 15;
            this.btnDeleteBadIPs.Text = "Delete";
            this.btnDeleteBadIPs.Click += new System.EventHandler(this.btnDeleteBadIPs_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.btnClosePorts);
            this.tabPage4.Controls.Add(this.btnDeleteBadPorts);
            this.tabPage4.Controls.Add(this.lstBadPorts);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Controls.Add(this.btnAddBadPorts);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(720, 470);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Ports";
            // 
            // btnClosePorts
            // 
            this.btnClosePorts.Location = new System.Drawing.Point(456, 416);
            this.btnClosePorts.Name = "btnClosePorts";
            this.btnClosePorts.Size = new System.Drawing.Size(80, 24);
            this.btnClosePorts.TabIndex = 15;
            this.btnClosePorts.Text = "Close";
            this.btnClosePorts.Click += new System.EventHandler(this.btnClosePorts_Click);
            // 
            // btnDeleteBadPorts
            // 
            this.btnDeleteBadPorts.Location = new System.Drawing.Point(320, 416);
            this.btnDeleteBadPorts.Name = "btnDeleteBadPorts";
            this.btnDeleteBadPorts.Size = new System.Drawing.Size(80, 24);
            this.btnDeleteBadPorts.TabIndex = 14;
            this.btnDeleteBadPorts.Text = "Delete";
            this.btnDeleteBadPorts.Click += new System.EventHandler(this.btnDeleteBadPorts_Click);
            // 
            // lstBadPorts
            // 
            this.lstBadPorts.AllowColumnReorder = true;
            this.lstBadPorts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPortNumber,
            this.colProtocol,
            this.colPortDesc});
            this.lstBadPorts.FullRowSelect = true;
            this.lstBadPorts.GridLines = true;
            this.lstBadPorts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstBadPorts.Location = new System.Drawing.Point(160, 40);
            this.lstBadPorts.MultiSelect = false;
            this.lstBadPorts.Name = "lstBadPorts";
            this.lstBadPorts.Size = new System.Drawing.Size(400, 368);
            this.lstBadPorts.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstBadPorts.TabIndex = 13;
            this.lstBadPorts.View = System.Windows.Forms.View.Details;
            this.lstBadPorts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBadPorts_KeyDown);
            // 
            // colPortNumber
            // 
            this.colPortNumber.Text = "Port Number";
            this.colPortNumber.Width = 80;
            // 
            // colProtocol
            // 
            this.colProtocol.Text = "Protocol";
            // 
            // colPortDesc
            // 
            this.colPortDesc.Text = "Description";
            this.colPortDesc.Width = 260;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.btnCloseUsers);
            this.tabPage5.Controls.Add(this.label5);
            this.tabPage5.Controls.Add(this.lstBadUsers);
            this.tabPage5.Controls.Add(this.btnAddBadUsers);
            this.tabPage5.Controls.Add(this.btnDeleteBadUsers);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(720, 470);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Users Accounts";
            // 
            // btnCloseUsers
            // 
            this.btnCloseUsers.Location = new System.Drawing.Point(456, 416);
            this.btnCloseUsers.Name = "btnCloseUsers";
            this.btnCloseUsers.Size = new System.Drawing.Size(80, 24);
            this.btnCloseUsers.TabIndex = 21;
            this.btnCloseUsers.Text = "Close";
            this.btnCloseUsers.Click += new System.EventHandler(this.btnCloseUsers_Click);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.label7);
            this.tabPage6.Controls.Add(this.btnAddHost);
            this.tabPage6.Controls.Add(this.btnDelHost);
            this.tabPage6.Controls.Add(this.btnCloseName);
            this.tabPage6.Controls.Add(this.lstBadHosts);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(720, 470);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Host Names";
            // 
            // btnAddHost
            // 
            this.btnAddHost.Location = new System.Drawing.Point(184, 416);
            this.btnAddHost.Name = "btnAddHost";
            this.btnAddHost.Size = new System.Drawing.Size(80, 24);
            this.btnAddHost.TabIndex = 3;
            this.btnAddHost.Text = "Add";
            this.btnAddHost.Click += new System.EventHandler(this.btnAddHost_Click);
            // 
            // btnDelHost
            // 
            this.btnDelHost.Location = new System.Drawing.Point(320, 416);
            this.btnDelHost.Name = "btnDelHost";
            this.btnDelHost.Size = new System.Drawing.Size(80, 24);
            this.btnDelHost.TabIndex = 2;
            this.btnDelHost.Text = "Delete";
            this.btnDelHost.Click += new System.EventHandler(this.btnDelHost_Click);
            // 
            // btnCloseName
            // 
            this.btnCloseName.Location = new System.Drawing.Point(456, 416);
            this.btnCloseName.Name = "btnCloseName";
            this.btnCloseName.Size = new System.Drawing.Size(80, 24);
            this.btnCloseName.TabIndex = 1;
            this.btnCloseName.Text = "Close";
            this.btnCloseName.Click += new System.EventHandler(this.btnCloseName_Click);
            // 
            // lstBadHosts
            // 
            this.lstBadHosts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstBadHosts.FullRowSelect = true;
            this.lstBadHosts.GridLines = true;
            this.lstBadHosts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstBadHosts.Location = new System.Drawing.Point(72, 40);
            this.lstBadHosts.MultiSelect = false;
            this.lstBadHosts.Name = "lstBadHosts";
            this.lstBadHosts.Size = new System.Drawing.Size(560, 368);
            this.lstBadHosts.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstBadHosts.TabIndex = 0;
            this.lstBadHosts.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Host Name";
            this.columnHeader1.Width = 280;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 280;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(72, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(560, 16);
            this.label7.TabIndex = 10;
            this.label7.Text = "Host Names to Look For";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmIniMaint
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(726, 499);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIniMaint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Port Reporter Parser - Criteria Settings";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmIniMaint_Closing);
            this.Load += new System.EventHandler(this.frmIniMaint_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.ResumeLayout(false);

    }
		#endregion

    /// <summary>
    /// Shows whatever frmMain's arrays hold at this moment and does not reread the file. Each
    /// ToolTip is bound to both a grid and the tab page holding it, so the hint also appears over
    /// the page outside the grid.
    /// </summary>
    private void frmIniMaint_Load(object sender, System.EventArgs e) {
      try {
        popMaintLists();

        ToolTip t = new ToolTip();
        t.SetToolTip(this.lstGoodMods, "The \"known modules\" list allows PR-Parser to determine if a module using the \nsame name as a legitimate module is being loaded from an alternate directory\n\nRight click the grid for more options");
        t.SetToolTip(this.tabPage1, "The \"known modules\" list allows PR-Parser to determine if a module using the \nsame name as a legitimate module is being loaded from an alternate directory\n\nRight click the grid for more options");

        ToolTip t2 = new ToolTip();
        t2.SetToolTip(this.lstBadIPs, "The IP addresses list allows PR-Parser to flag IP addresses that are of interest to you\n\nRight click the grid for more options");
        t2.SetToolTip(this.tabPage3, "The IP addresses list allows PR-Parser to flag IP addresses that are of interest to you\n\nRight click the grid for more options");

        ToolTip t3 = new ToolTip();
        t3.SetToolTip(this.lstBadPorts, "The ports list allows PR-Parser to flag \nTCP and/or UDP ports that are of interest to you\n\nRight click the grid for more options");
        t3.SetToolTip(this.tabPage4, "The ports list allows PR-Parser to flag \nTCP and/or UDP ports that are of interest to you\n\nRight click the grid for more options");

        ToolTip t4 = new ToolTip();
        t4.SetToolTip(this.lstBadUsers, "The users list allows PR-Parser to flag user \naccounts used to run processes that are of interest to you\n\nRight click the grid for more options");
        t4.SetToolTip(this.tabPage5, "The users list allows PR-Parser to flag user \naccounts used to run processes that are of interest to you\n\nRight click the grid for more options");

        ToolTip t5 = new ToolTip();
        t5.SetToolTip(this.lstBadMods, "The modules list allows PR-Parser to flag active \nprocesses/modules that are known malware or are of interest to you\n\nRight click the grid for more options");
        t5.SetToolTip(this.tabPage2, "The modules list allows PR-Parser to flag active \nprocesses/modules that are known malware or are of interest to you\n\nRight click the grid for more options");

        ToolTip t6 = new ToolTip();
        t6.SetToolTip(this.lstBadHosts, "The host names list allows PR-Parser to flag active \nhost names that are of interest to you\n\nRight click the grid for more options");
        t6.SetToolTip(this.tabPage6, "The host names list allows PR-Parser to flag active \nhost names that are of interest to you\n\nRight click the grid for more options");






      } catch (Exception e1) {

      }
    }

    /// <summary>
    /// Reads prparser.ini from iniDir into the shared frmMain arrays. The first line must be
    /// exactly "Port Reporter Parser Settings", or nothing is loaded. Sections may appear in any
    /// order: when a section's inner loop stops at the next "[" header, that header is still in
    /// str, and the next pass tests it again before it reads a new line.
    /// </summary>
    public void getIniData(string iniDir) {
      /* PRParser.ini contains six sections of interest; GOOD MODULES, SUSPICIOUS
                 MODULES, SUSPICIOUS PORTS, INTERESTING IP ADDRESSES, INTERESTING
                 ACCOUNTS and INTERESTING NAMES.  It also looks for the finish
                 of each section and caps the size of the section being read
                 at 100,000 lines just to prevent infinite loop in case the user
                 has tinkered with the PRParser.ini file and something was missed
                 along the way.
                 Although it would be more ideal to use an INI routine of some
                 sort, this program, like PR-Parser in general, is agnostic about
                 Windows API's, for better or worse, and thus the hand rolled
                 INI solution. */


      int n, n2;
      // lastHeader holds the line taken at the top of the previous pass. A header that a section
      // loop left in str is tested once; if no section claims it, such as [OVERRIDE], the equality
      // makes the next pass read past it.
      string s2, s3, str, lastHeader = null;
      int index, maxIndex;
      System.IO.StreamReader r = null;

      try {

        // open the ini file
        r = System.IO.File.OpenText(iniDir + @"\prparser.ini");

        // check the first line - if it's not right, crap out now

        str = r.ReadLine();
        // An empty file yields a null first line, which also fails this test and shows the format
        // message. The return still runs the finally block that closes the reader.
        if (str != "Port Reporter Parser Settings") {
          string strMsg = "PRParser cannot read the prparser.ini file because it cannot understand the file's format.\nPRParser cannot load configuration settings.";
          string strTitle = "Unrecognized log file format";
          System.Windows.Forms.MessageBoxButtons MyBoxButtons = System.Windows.Forms.MessageBoxButtons.OK;
          System.Windows.Forms.MessageBox.Show(this, strMsg, strTitle, MyBoxButtons);
          return;
        }
        // read data from the file
        for (n = 0; n < 100000; n++) {
          // A section ends on the next header, which is tested again here unless no section
          // took it on the last pass
          if (!str.StartsWith("[") || str == lastHeader)
            str = r.ReadLine();
          if (str == null) { break; }
          lastHeader = str;

          if (str == "[GOOD MODULES]") {
            str = r.ReadLine();
            if (str == null) { break; }
            // Entries are stored from slot 0 upward in file order, one slot per kept line.
            maxIndex = 0;
            while(!(str.StartsWith("["))) {
              if (str != "" && !(str.StartsWith(";"))) {   // don't add blank lines or comment lines
                frmMain.goodMods[maxIndex] = str;

                // remove any comments
                index = frmMain.goodMods[maxIndex].IndexOf(";");
                // Example: "kernel32.dll ;core" is stored, cut at the ";" to "kernel32.dll ", then
                // trimmed to "kernel32.dll".
                if (index != -1)
                  s2 = frmMain.goodMods[maxIndex].Substring(0, index);
                else
                  s2 = frmMain.goodMods[maxIndex];
                // TrimEnd(' ') removes trailing spaces only; tabs and leading spaces stay in the
                // value.
                frmMain.goodMods[maxIndex] = s2.TrimEnd(' ');
                // maxIndex advances only past a stored entry, so blank and comment lines
                // leave no empty slot
                maxIndex = maxIndex + 1;
              }

              str = r.ReadLine();
              if (str == null) { break; }
            }
          }

          if (str == "[SUSPICIOUS MODULES]") {
            str = r.ReadLine();
            if (str == null) { break; }
            maxIndex = 0;
            // Same parsing as the good modules section, but into the two-dimensional badMods
            // array: the value before the first "," in column 0, the description after it in
            // column 1, or "none" without one.
            while (!(str.StartsWith("["))) {
              if (str != "" && !(str.StartsWith(";"))) {   // don't add blank lines or comment lines
                // Example: "bad.exe ;old,trojan" splits at the first comma into "bad.exe ;old" and
                // "trojan". The comment cut below applies to column 0 only, giving "bad.exe"; a
                // ";" in the description after the comma is kept.
                index = str.IndexOf(",");
                frmMain.badMods.SetValue(index == -1 ? str : str.Substring(0, index),maxIndex,0);
                frmMain.badMods.SetValue(index == -1 ? "none" : str.Substring(index + 1),maxIndex,1);

                s3 = frmMain.badMods.GetValue(maxIndex,0).ToString();

                // remove any comments
                index = s3.IndexOf(";");
                if (index != -1)
                  s2 = s3.Substring(0, index);
                else
                 s2 = frmMain.badMods.GetValue(maxIndex,0).ToString();
                frmMain.badMods.SetValue(s2.TrimEnd(' '),maxIndex,0);
                maxIndex = maxIndex + 1;
              }

              str = r.ReadLine();
              if (str == null) { break; }
            }
          }

          if (str == "[SUSPICIOUS PORTS]") {
            str = r.ReadLine();
            if (str == null) { break; }
            maxIndex = 0;
            // Ports take the form "port[,TCP|UDP][,description]": the port goes into column 0,
            // the protocol into column 2 (TCP without one) and the description into column 1
            // ("none" without one). A lone second field other than TCP or UDP is the description.
            while (!(str.StartsWith("["))) {
              if (str != "" && !(str.StartsWith(";"))) {   // don't add blank lines or comment lines
                index = str.IndexOf(",");
                s2 = index == -1 ? null : str.Substring(index + 1);
                frmMain.badPorts.SetValue(index == -1 ? str : str.Substring(0, index),maxIndex,0);
                n2 = s2 == null ? -1 : s2.IndexOf(",");
                // Traces: "4444" gives TCP and "none". "4444,udp" gives protocol "udp" as typed
                // and "none". "4444,trojan" gives TCP and description "trojan".
                // "4444,UDP,backdoor" gives "UDP" and "backdoor". With two commas the middle field
                // becomes the protocol whatever its text.
                if (s2 == null || (n2 == -1 && s2.ToUpper() != "TCP" && s2.ToUpper() != "UDP")) {
                  frmMain.badPorts.SetValue("TCP",maxIndex,2);
                  frmMain.badPorts.SetValue(s2 == null ? "none" : s2,maxIndex,1);
                } else {
                  frmMain.badPorts.SetValue(n2 == -1 ? s2 : s2.Substring(0, n2),maxIndex,2);
                  frmMain.badPorts.SetValue(n2 == -1 ? "none" : s2.Substring(n2 + 1),maxIndex,1);
                }

                // As with modules, only the port number in column 0 has its ";" comment cut and
                // trailing spaces trimmed; protocol and description are kept as split.
                s3 = frmMain.badPorts.GetValue(maxIndex,0).ToString();

                // remove any comments
                index = s3.IndexOf(";");
                if (index != -1)
                  s2 = s3.Substring(0, index);
                else
                  s2 = frmMain.badPorts.GetValue(maxIndex,0).ToString();
                frmMain.badPorts.SetValue(s2.TrimEnd(' '),maxIndex,0);
                maxIndex = maxIndex + 1;
              }

              str = r.ReadLine();
              if (str == null) { break; }
            }
          }

          // Same value,description layout as the suspicious modules section, stored in badIPs.
          if (str == "[INTERESTING IP ADDRESSES]") {
            str = r.ReadLine();
            if (str == null) { break; }
            maxIndex = 0;
            while (!(str.StartsWith("["))) {
              if (str != "" && !(str.StartsWith(";"))) {   // don't add blank lines or comment lines
                index = str.IndexOf(",");
                frmMain.badIPs.SetValue(index == -1 ? str : str.Substring(0, index),maxIndex,0);
                frmMain.badIPs.SetValue(index == -1 ? "none" : str.Substring(index + 1),maxIndex,1);

                s3 = frmMain.badIPs.GetValue(maxIndex,0).ToString();

                // remove any comments
                index = s3.IndexOf(";");
                if (index != -1)
                  s2 = s3.Substring(0, index);
                else
                  s2 = frmMain.badIPs.GetValue(maxIndex,0).ToString();
                frmMain.badIPs.SetValue(s2.TrimEnd(' '),maxIndex,0);
                maxIndex = maxIndex + 1;
              }

              str = r.ReadLine();
              if (str == null) { break; }
            }
          }

          // Same value,description layout, stored in badUsers.
          if (str == "[INTERESTING ACCOUNTS]") {
            str = r.ReadLine();
            if (str == null) { break; }
            maxIndex = 0;
            while (!(str.StartsWith("["))) {
              if (str != "" && !(str.StartsWith(";"))) {   // don't add blank lines or comment lines
                index = str.IndexOf(",");
                frmMain.badUsers.SetValue(index == -1 ? str : str.Substring(0, index),maxIndex,0);
                frmMain.badUsers.SetValue(index == -1 ? "none" : str.Substring(index + 1),maxIndex,1);

                s3 = frmMain.badUsers.GetValue(maxIndex,0).ToString();

                // remove any comments
                index = s3.IndexOf(";");
                if (index != -1)
                  s2 = s3.Substring(0, index);
                else
                  s2 = frmMain.badUsers.GetValue(maxIndex,0).ToString();
                frmMain.badUsers.SetValue(s2.TrimEnd(' '),maxIndex,0);
                maxIndex = maxIndex + 1;
              }

              str = r.ReadLine();
              if (str == null) { break; }
            }
          }

          // Same value,description layout, stored in badNames, which the Host Names tab displays.
          if (str == "[INTERESTING NAMES]") {
            str = r.ReadLine();
            if (str == null) { break; }
            maxIndex = 0;
            while (!(str.StartsWith("["))) {
              if (str != "" && !(str.StartsWith(";"))) {   // don't add blank lines or comment lines
                index = str.IndexOf(",");
                frmMain.badNames.SetValue(index == -1 ? str : str.Substring(0, index),maxIndex,0);
                frmMain.badNames.SetValue(index == -1 ? "none" : str.Substring(index + 1),maxIndex,1);

                s3 = frmMain.badNames.GetValue(maxIndex,0).ToString();

                // remove any comments
                index = s3.IndexOf(";");
                if (index != -1)
                  s2 = s3.Substring(0, index);
                else
                  s2 = frmMain.badNames.GetValue(maxIndex,0).ToString();
                frmMain.badNames.SetValue(s2.TrimEnd(' '),maxIndex,0);
                maxIndex = maxIndex + 1;
              }

              str = r.ReadLine();
              if (str == null) { break; }
            }
          }
        }
      } catch (Exception e) {
        // Errors are told apart by their message text. This assumes English framework messages;
        // other exceptions are reported with their own message.
        if (e.Message.StartsWith("Could not find file")) {
          string strMsg = "The prparser.ini file was not found. \nPRParser cannot load configuration settings.";
          string strTitle = "PRParser.ini file not found";
          System.Windows.Forms.MessageBoxButtons MyBoxButtons = System.Windows.Forms.MessageBoxButtons.OK;
          System.Windows.Forms.MessageBox.Show(this, strMsg, strTitle, MyBoxButtons); 
          return;
        }
        if (e.Message.StartsWith("The process cannot access the file") && e.Message.EndsWith("because it is being used by another process.")) {
          string strMsg = "The prparser.ini cannot be opened as it is locked by another process.\nPRParser cannot load configuration settings.";
          string strTitle = "PRParser.ini file locked";
          System.Windows.Forms.MessageBoxButtons MyBoxButtons = System.Windows.Forms.MessageBoxButtons.OK;
          System.Windows.Forms.MessageBox.Show(this, strMsg, strTitle, MyBoxButtons);
          return;
        }
        System.Windows.Forms.MessageBox.Show(this, e.Message, "PRParser.ini read error", System.Windows.Forms.MessageBoxButtons.OK);

      } finally {
        // Also runs after the early returns, so the reader is closed on the format-error path and
        // on every handled exception.
        if (r != null) r.Close();
      }



    }

    private void lstBadPorts_SelectedIndexChanged(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// The dialog is modal, so the clear and refill run only after it closes. They redisplay
    /// whatever is then in frmMain's arrays.
    /// </summary>
    private void btnAddGoodMods_Click(object sender, System.EventArgs e)
    {
      frmAddGoodMods frm = new frmAddGoodMods();
      frm.ShowDialog();
      clearMaintLists();
      popMaintLists();
    }


    /// <summary>
    /// Appends one row per live array entry to each list and never clears them itself. Load runs it
    /// on empty lists, and every other caller clears first so rows do not appear twice. Each array
    /// is walked from slot 0 until the first null in column 0, capped at 50,000 slots. Column 0 is
    /// shown upper-cased and other columns as stored.
    /// </summary>
    public void popMaintLists(){

      try {

        int i;

        for (i = 0; i < 50000; i++) {
          // Lets the form repaint and handle input between rows while a long list fills.
          Application.DoEvents();

          if (frmMain.goodMods[i] == null) { break; }
          // The exact lower-case marker written by the delete handlers hides the entry, though it
          // still occupies its slot.
          if (frmMain.goodMods[i] != "rec-del-???") {
            lstGoodMods.Items.Add(frmMain.goodMods[i].ToUpper());
          }
        }

        for (i = 0; i < 50000; i++) {
          Application.DoEvents();

          if (frmMain.badMods.GetValue(i,0) == null) { break; }
          if (frmMain.badMods.GetValue(i,0).ToString() != "rec-del-???") {
            // Reads column 1 as the description. A live row whose column 1 is null throws here,
            // and the catch below ends the fill and shows the error.
            ListViewItem lvw = new ListViewItem(frmMain.badMods.GetValue(i, 0).ToString().ToUpper());
            lvw.SubItems.Add(frmMain.badMods.GetValue(i,1).ToString());
            lstBadMods.Items.Add(lvw);
          }
        }

        for (i = 0; i < 50000; i++) {
          Application.DoEvents();

          if (frmMain.badPorts.GetValue(i, 0) == null) { break; }
          if (frmMain.badPorts.GetValue(i, 0).ToString() != "rec-del-???") {
            // Subitems follow the header order Port Number, Protocol, Description, which is array
            // columns 0, 2, 1.
            ListViewItem lvw = new ListViewItem(frmMain.badPorts.GetValue(i, 0).ToString().ToUpper());
            lvw.SubItems.Add(frmMain.badPorts.GetValue(i,2).ToString());
            lvw.SubItems.Add(frmMain.badPorts.GetValue(i,1).ToString());

            lstBadPorts.Items.Add(lvw);
          }
        }

        for (i = 0; i < 50000; i++) {
          Application.DoEvents();

          if (frmMain.badIPs.GetValue(i, 0) == null) { break; }
          if (frmMain.badIPs.GetValue(i, 0).ToString() != "rec-del-???") {
            ListViewItem lvw = new ListViewItem(frmMain.badIPs.GetValue(i, 0).ToString().ToUpper());
            lvw.SubItems.Add(frmMain.badIPs.GetValue(i,1).ToString());
            lstBadIPs.Items.Add(lvw);
          }
        }

        for (i = 0; i < 50000; i++) {
          Application.DoEvents();

          if (frmMain.badUsers.GetValue(i, 0) == null) { break; }
          if (frmMain.badUsers.GetValue(i, 0).ToString() != "rec-del-???") {
            ListViewItem lvw = new ListViewItem(frmMain.badUsers.GetValue(i, 0).ToString().ToUpper());
            lvw.SubItems.Add(frmMain.badUsers.GetValue(i,1).ToString());
            lstBadUsers.Items.Add(lvw);
          }
        }

        for (i = 0; i < 50000; i++) {
          Application.DoEvents();

          if (frmMain.badNames.GetValue(i, 0) == null) { break; }
          if (frmMain.badNames.GetValue(i, 0).ToString() != "rec-del-???") {
            ListViewItem lvw = new ListViewItem(frmMain.badNames.GetValue(i, 0).ToString().ToUpper());
            lvw.SubItems.Add(frmMain.badNames.GetValue(i, 1).ToString());
            lstBadHosts.Items.Add(lvw);
          }
        }
      } catch (Exception e) {
        // An error whose message starts with this text is dropped silently. Any other error stops
        // the fill where it happened, leaving the lists filled so far, and is shown.
        if (e.Message.StartsWith("Could not find file")) {
          return;
        }
        System.Windows.Forms.MessageBox.Show(this, e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// Empties all six lists; each caller pairs this with popMaintLists so the display matches the
    /// arrays again.
    /// </summary>
    private void clearMaintLists() {
      lstGoodMods.Items.Clear();
      lstBadMods.Items.Clear();
      lstBadUsers.Items.Clear();
      lstBadPorts.Items.Clear();
      lstBadIPs.Items.Clear();
      lstBadHosts.Items.Clear();
    }
    /// <summary>
    /// Same modal-dialog-then-refresh pattern as btnAddGoodMods_Click, for suspicious modules.
    /// </summary>
    private void btnAddBadMods_Click(object sender, System.EventArgs e)
    {
      frmAddBadMods2 frm = new frmAddBadMods2();
      frm.ShowDialog();
      clearMaintLists();
      popMaintLists();
    }

    /// <summary>
    /// Same pattern, for ports.
    /// </summary>
    private void btnAddBadPorts_Click(object sender, System.EventArgs e)
    {
      frmAddBadPorts2 frm = new frmAddBadPorts2();
      frm.ShowDialog();
      clearMaintLists();
      popMaintLists();
    }

    /// <summary>
    /// Same pattern, for IP addresses.
    /// </summary>
    private void btnAddBadIPs_Click(object sender, System.EventArgs e)
    {
      frmAddBadIPs frm = new frmAddBadIPs();
      frm.ShowDialog();
      clearMaintLists();
      popMaintLists();
    }

    /// <summary>
    /// Same pattern, for user accounts.
    /// </summary>
    private void btnAddBadUsers_Click(object sender, System.EventArgs e)
    {
      frmAddBadUsers frm = new frmAddBadUsers();
      frm.ShowDialog();
      clearMaintLists();
      popMaintLists();
    }

    private void lstGoodMods_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {

    }

    private void lstBadIPs_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {

    }

    /// <summary>
    /// Finds the array slot behind the selected row and marks it deleted rather than removing it,
    /// so the indices of later entries do not shift.
    /// </summary>
    private void btnDeleteGoodMods_Click(object sender, System.EventArgs e) {

      // delete a good module entry

      // make sure there is a selected item
      if (lstGoodMods.SelectedItems.Count == 0) return;

      // get the selected entry
      string s1 = lstGoodMods.SelectedItems[0].Text;

      // find the good module entry in the database

      int n = 0;
      // n counts slots up to the first null, including slots already marked deleted.
      while (frmMain.goodMods[n] != null) { n++; } 
      for (int i = 0; i < n; i++) {
        // The list shows column 0 upper-cased, so both sides are upper-cased before comparing.
        // With duplicate entries, each delete marks only the first match, and the other copy stays
        // listed.
        if (frmMain.goodMods[i].ToString().ToUpper() == s1.ToUpper()) {

          // found a match

          // delete the entry
          frmMain.goodMods[i] = "rec-del-???";

          // Update maint windows
          clearMaintLists();
          // Rebuilding from the arrays makes the marked row vanish from view. The slot stays in
          // the array, and WriteIni leaves it out of the file.
          popMaintLists();

          // set the Global Changes Flag
          gbChanges = true;

          // Stops at the first match; if nothing matches, the arrays and the flag are left
          // unchanged.
          return;
        }
      }
    }
    /// <summary>
    /// Same search and mark as btnDeleteGoodMods_Click, on column 0 of badIPs; the description
    /// column keeps its old text.
    /// </summary>
    private void btnDeleteBadIPs_Click(object sender, System.EventArgs e) {

      // delete a bad IPs entry

      // make sure there is a selected item
      if (lstBadIPs.SelectedItems.Count == 0) return;

      // get the selected entry
      string s1 = lstBadIPs.SelectedItems[0].Text;

      // find the bad IPs entry in the database

      int n = 0;
      while (frmMain.badIPs.GetValue(n,0) != null) { n++; } 
      for (int i = 0; i < n; i++) {
        if (frmMain.badIPs.GetValue(i,0).ToString().ToUpper() == s1.ToUpper()) {

          // found a match

          // delete the entry
          frmMain.badIPs.SetValue("rec-del-???",i,0);

          // Update maint windows
          clearMaintLists();
          popMaintLists();

          // set the Global Changes Flag
          gbChanges = true;

          return;
        }
      }
    }

    /// <summary>
    /// Same search and mark, on column 0 of badPorts. Rows are matched by port number alone, so
    /// with one port listed under two protocols the first slot in array order is marked.
    /// </summary>
    private void btnDeleteBadPorts_Click(object sender, System.EventArgs e) {

      // delete a bad port entry

      // make sure there is a selected item
      if (lstBadPorts.SelectedItems.Count == 0) return;

      // get the selected entry
      string s1 = lstBadPorts.SelectedItems[0].Text;

      // find the bad port entry in the database

      int n = 0;
      while (frmMain.badPorts.GetValue(n,0) != null) { n++; } 
      for (int i = 0; i < n; i++) {
        if (frmMain.badPorts.GetValue(i,0).ToString().ToUpper() == s1.ToUpper()) {

          // found a match

          // delete the entry
          frmMain.badPorts.SetValue("rec-del-???",i,0);

          // Update maint windows
          clearMaintLists();
          popMaintLists();

          // set the Global Changes Flag
          gbChanges = true;

          return;
        }
      }
    }



    /// <summary>
    /// Same search and mark, on column 0 of badUsers.
    /// </summary>
    private void btnDeleteBadUsers_Click(object sender, System.EventArgs e) {

      // delete a bad user entry

      // make sure there is a selected item
      if (lstBadUsers.SelectedItems.Count == 0) return;

      // get the selected entry
      string s1 = lstBadUsers.SelectedItems[0].Text;

      // find the bad user entry in the database

      int n = 0;
      while (frmMain.badUsers.GetValue(n,0) != null) { n++; } 
      for (int i = 0; i < n; i++) {
        if (frmMain.badUsers.GetValue(i,0).ToString().ToUpper() == s1.ToUpper()) {

          // found a match

          // delete the entry
          frmMain.badUsers.SetValue("rec-del-???",i,0);

          // Update maint windows
          clearMaintLists();
          popMaintLists();

          // set the Global Changes Flag
          gbChanges = true;

          return;
        }
      }
    }

    /// <summary>
    /// Same search and mark, on column 0 of badMods.
    /// </summary>
    private void btnDeleteBadMods_Click(object sender, System.EventArgs e) {

      // delete a bad process entry

      // make sure there is a selected item
      if (lstBadMods.SelectedItems.Count == 0) return;

      // get the selected entry
      string s1 = lstBadMods.SelectedItems[0].Text;

      // find the bad entry in the database

      int n = 0;
      while (frmMain.badMods.GetValue(n,0) != null) { n++; } 
      for (int i = 0; i < n; i++) {
        if (frmMain.badMods.GetValue(i,0).ToString().ToUpper() == s1.ToUpper()) {

          // found a match

          // delete the entry
          frmMain.badMods.SetValue("rec-del-???",i,0);

          // Update maint windows
          clearMaintLists();
          popMaintLists();

          // set the Global Changes Flag
          gbChanges = true;

          return;
        }
      }
    }







    /// <summary>
    /// The KeyEventArgs is passed on as the delete handler's EventArgs; the delete handlers use
    /// neither argument.
    /// </summary>
    private void lstGoodMods_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      // catches the del key and runs the delete code

      int KeyCode = e.KeyValue;
      if (KeyCode == (int)System.Windows.Forms.Keys.Delete) { // Delete key
        btnDeleteGoodMods_Click(sender,e);
      }
    }

    /// <summary>
    /// Same Delete-key forwarding, to the IP delete handler.
    /// </summary>
    private void lstBadIPs_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      int KeyCode = e.KeyValue;
      if (KeyCode == (int)System.Windows.Forms.Keys.Delete) { // Delete key
        btnDeleteBadIPs_Click(sender,e);
      }

    }

    /// <summary>
    /// Same Delete-key forwarding, to the port delete handler.
    /// </summary>
    private void lstBadPorts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      int KeyCode = e.KeyValue;
      if (KeyCode == (int)System.Windows.Forms.Keys.Delete) { // Delete key
        btnDeleteBadPorts_Click(sender,e);
      }

    }

    /// <summary>
    /// Same Delete-key forwarding, to the account delete handler.
    /// </summary>
    private void lstBadUsers_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      int KeyCode = e.KeyValue;
      if (KeyCode == (int)System.Windows.Forms.Keys.Delete) { // Delete key
        btnDeleteBadUsers_Click(sender,e);
      }
    }

    /// <summary>
    /// Same Delete-key forwarding, to the suspicious module delete handler.
    /// </summary>
    private void lstBadMods_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      int KeyCode = e.KeyValue;
      if (KeyCode == (int)System.Windows.Forms.Keys.Delete) { // Delete key
        btnDeleteBadMods_Click(sender,e);
      }
    }

    /// <summary>
    /// Find... on the tab control's context menu opens strFind modally, with this form as its
    /// owner.
    /// </summary>
    private void menuItem1_Click(object sender, System.EventArgs e) {
      System.Windows.Forms.Form frm = new strFind();
      frm.ShowDialog(this);
    }

    /// <summary>
    /// Runs however the form closes, including each tab's Close button. It saves only when
    /// gbChanges is set, which the delete handlers here do. WriteIni shows its own errors, so only
    /// success is announced here.
    /// </summary>
    private void frmIniMaint_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
      // Write changes to prparser.ini
      try {
        if (gbChanges) {
          bool r = WriteIni();
          if (r == true)
            System.Windows.Forms.MessageBox.Show("Changes have been saved successfully.\n\nThey will be applied to the next log file that is opened.","Changes Saved",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
          // Cleared whether or not WriteIni succeeded, so a failed save is not retried on a later
          // close.
          gbChanges = false;
        }

      } catch (Exception e1) {
        System.Windows.Forms.MessageBox.Show(e1.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK);
      }
    }
    /// <summary>
    /// Rebuilds prparser.ini from frmMain's arrays and returns true on success, or false after
    /// showing the error. It is static and reads only frmMain state, so it needs no form instance.
    /// Sections are written in the order and line formats that getIniData parses.
    /// </summary>
    public static bool WriteIni() {
      bool bContinue = true;

      string FileName = frmMain.iniDir + @"\prparser.ini";
      string BakName = frmMain.iniDir + @"\prparser.ini.old";
      int nRecCount;
      int n2;
      System.IO.StreamWriter w = null;

      try {

        /* Application.DoEvents allows the screen to refresh while this is happening */
        Application.DoEvents();


        /* create file */
        System.IO.FileInfo fi = new System.IO.FileInfo(FileName);
        System.IO.FileInfo fi2 = new System.IO.FileInfo(BakName); 

        // delete any existing old back-up file
        if (fi.Exists) {
          // Only one backup is kept. An existing .old file is deleted first because File.Move
          // throws when the target already exists.
          if (fi2.Exists) {
            System.IO.File.Delete(BakName);
          }

          /* Rename the old file */
          System.IO.File.Move(FileName, BakName);
        }

        /* Now create a new file using the original filename */
        System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
        w = new System.IO.StreamWriter(fs);
        // FileMode.Create has just created or truncated the file, so the end is position 0 and
        // writing starts at the top.
        w.BaseStream.Seek(0, System.IO.SeekOrigin.End);

        // Must match the first-line test in getIniData exactly, or the file is rejected on the
        // next read.
        w.WriteLine("Port Reporter Parser Settings");
        w.WriteLine("");

        Application.DoEvents();

        // GOOD MODULES
        w.WriteLine("[GOOD MODULES]");
        nRecCount = 0;
        while (frmMain.goodMods[nRecCount] != null) { nRecCount++; }
        for (n2 = 0; n2 < nRecCount; n2++) {
          // Both sides are upper-cased, so the lower-case marker from the delete handlers matches.
          // Good modules are written upper-cased, so their original case is not kept.
          if (frmMain.goodMods[n2].ToString().ToUpper() != "REC-DEL-???") { 
            w.WriteLine(frmMain.goodMods[n2].ToString().ToUpper());
          }
        }
        w.WriteLine("");



        // SUSPICIOUS MODULES
        w.WriteLine("[SUSPICIOUS MODULES]");
        nRecCount = 0;
        while (frmMain.badMods.GetValue(nRecCount,0) != null) { nRecCount++; }
        for (n2 = 0; n2 < nRecCount; n2++) {
          if (frmMain.badMods.GetValue(n2,0).ToString().ToUpper() != "REC-DEL-???") { 
            // Written as value,description with the description as stored. An entry loaded from
            // "bad.exe" holds "none" and is saved as "BAD.EXE,none".
            w.WriteLine(frmMain.badMods.GetValue(n2,0).ToString().ToUpper() + "," +
              frmMain.badMods.GetValue(n2,1).ToString());
          }
        }
        Application.DoEvents();
        w.WriteLine("");

        // SUSPICIOUS PORTS
        w.WriteLine("[SUSPICIOUS PORTS]");
        nRecCount = 0;
        while (frmMain.badPorts.GetValue(nRecCount,0) != null) { nRecCount++; }
        for (n2 = 0; n2 < nRecCount; n2++) {
          if (frmMain.badPorts.GetValue(n2,0).ToString().ToUpper() != "REC-DEL-???") { 
            // Written as port,protocol,description, that is columns 0, 2, 1, the three-field form
            // getIniData reads. An entry loaded from "4444" is saved as "4444,TCP,none".
            w.WriteLine(frmMain.badPorts.GetValue(n2,0).ToString().ToUpper() + "," +
              frmMain.badPorts.GetValue(n2,2).ToString() + "," +
              frmMain.badPorts.GetValue(n2,1).ToString());
          }
        }
        w.WriteLine("");

        // INTERESTING IP ADDRESSES
        w.WriteLine("[INTERESTING IP ADDRESSES]");
        nRecCount = 0;
        while (frmMain.badIPs.GetValue(nRecCount,0) != null) { nRecCount++; }
        for (n2 = 0; n2 < nRecCount; n2++) {
          if (frmMain.badIPs.GetValue(n2,0).ToString().ToUpper() != "REC-DEL-???") { 
            w.WriteLine(frmMain.badIPs.GetValue(n2,0).ToString().ToUpper() + "," +
              frmMain.badIPs.GetValue(n2,1).ToString());
          }
        }
        w.WriteLine("");


        // INTERESTING ACCOUNTS
        w.WriteLine("[INTERESTING ACCOUNTS]");
        nRecCount = 0;
        while (frmMain.badUsers.GetValue(nRecCount,0) != null) { nRecCount++; }
        for (n2 = 0; n2 < nRecCount; n2++) {
          if (frmMain.badUsers.GetValue(n2,0).ToString().ToUpper() != "REC-DEL-???") { 
            w.WriteLine(frmMain.badUsers.GetValue(n2,0).ToString().ToUpper() + "," +
              frmMain.badUsers.GetValue(n2,1).ToString());
          }
        }
        w.WriteLine("");

        // INTERESTING NAMES
        w.WriteLine("[INTERESTING NAMES]");
        nRecCount = 0;
        while (frmMain.badNames.GetValue(nRecCount,0) != null) { nRecCount++; }
        for (n2 = 0; n2 < nRecCount; n2++) {
          if (frmMain.badNames.GetValue(n2,0).ToString().ToUpper() != "REC-DEL-???") { 
            w.WriteLine(frmMain.badNames.GetValue(n2,0).ToString().ToUpper() + "," +
              frmMain.badNames.GetValue(n2,1).ToString());
          }
        }
        w.WriteLine("");

        // Ovverides
        if (frmMain.bOverride) {
          w.WriteLine("[OVERRIDE]");
          if (frmMain.SystemRoot.ToString().ToUpper() != Environment.GetEnvironmentVariable("SystemRoot").ToString().ToUpper()) {
            w.WriteLine("%SYSTEMROOT%=" + frmMain.SystemRoot.ToString().ToUpper());
          }

          if (frmMain.ProgramFiles.ToString().ToUpper() != Environment.GetEnvironmentVariable("ProgramFiles").ToString().ToUpper()) {
            w.WriteLine("%PROGRAMFILES%=" + frmMain.ProgramFiles.ToString().ToUpper());
          }

          if (frmMain.windir.ToString().ToUpper() != Environment.GetEnvironmentVariable("windir").ToString().ToUpper()) {
            w.WriteLine("%WINDIR%=" + frmMain.windir.ToString().ToUpper());
          }

          if (frmMain.SystemDrive.ToString().ToUpper() != Environment.GetEnvironmentVariable("SystemDrive").ToString().ToUpper()) {
            w.WriteLine("%SYSTEMDRIVE%=" + frmMain.SystemDrive.ToString().ToUpper());
          }
        
        }

        w.WriteLine("");

        // close the file
        w.Flush();
        w.Close();
        Application.DoEvents();

     
        bContinue = true;
      } catch (Exception e1) {
        // Any failure, including during the backup delete or rename, is shown and turns into
        // false. Depending on where it failed, prparser.ini may be the untouched original,
        // missing, or partly written, with .old holding the previous version.
        System.Windows.Forms.MessageBox.Show(e1.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK);
        bContinue = false;
       } finally {
        // Closes the new file on every path, so that a failed write leaves it unlocked
        if (w != null) w.Close();
      }
      return bContinue;

    }

    /// <summary>
    /// Static, so one flag is shared by every instance of this form. The delete handlers set it,
    /// and the Closing handler clears it after a save attempt.
    /// </summary>
    public static bool gbChanges = false;
   
 





    /// <summary>
    /// Add... on the tab control's context menu dispatches on the selected tab: 0 Known Modules, 1
    /// Modules, 2 IP Addresses, 3 Ports, 4 Users Accounts, 5 Host Names. Any other index does
    /// nothing.
    /// </summary>
    private void menuItem2_Click(object sender, System.EventArgs e)
    {
      if (tabControl1 == null) return;
      
      int SelIndex = tabControl1.SelectedIndex;

      switch (SelIndex) {
        case 0:
          btnAddGoodMods_Click(sender,e);
          break;
        case 2:
          btnAddBadIPs_Click(sender,e);
          break;
        case 3:
          btnAddBadPorts_Click(sender,e);
          break;
        case 4:
          btnAddBadUsers_Click(sender,e);
          break;
        case 1:
          btnAddBadMods_Click(sender,e);
          break;
        case 5:
          btnAddHost_Click(sender, e);
          break;
           
      }
    }

    private void menuItem3_Click(object sender, System.EventArgs e)
    {

      if (tabControl1 == null) return;

      int SelIndex = tabControl1.SelectedIndex;

      switch (SelIndex) {
        case 0:
          btnDeleteGoodMods_Click(sender,e);
          break;
        case 1:
          btnDeleteBadIPs_Click(sender,e);
          break;
        case 2:
          btnDeleteBadPorts_Click(sender,e);
          break;
        case 3:
          btnDeleteBadUsers_Click(sender,e);
          break;
        case 4:
          btnDeleteBadMods_Click(sender,e);
          break;
      }
    }

    /// <summary>
    /// Every Close button only calls Close, which raises Closing and so triggers the save of
    /// pending changes.
    /// </summary>
    private void button1_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Wired to the Configuration button; opens frmAdvConfig modally. The lists are not refreshed
    /// afterwards.
    /// </summary>
    private void button2_Click(object sender, System.EventArgs e)
    {
      frmAdvConfig frm = new frmAdvConfig();
      frm.ShowDialog();
    }

    private void btnCloseMods_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void btnCloseUsers_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void btnClosePorts_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void btnClose_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void btnCloseName_Click(object sender, EventArgs e) {
      this.Close();
    }

    /// <summary>
    /// Same modal-dialog-then-refresh pattern as the other add buttons, for host names.
    /// </summary>
    private void btnAddHost_Click(object sender, EventArgs e) {
      // Add a host name
      frmAddBadHosts frm = new frmAddBadHosts(); // Add Bad Host Names
      frm.ShowDialog();
      clearMaintLists();
      popMaintLists();

    }

    /// <summary>
    /// Same search and mark as btnDeleteGoodMods_Click, on column 0 of badNames, which backs the
    /// Host Names list.
    /// </summary>
    private void btnDelHost_Click(object sender, EventArgs e) {
      // delete a bad host entry

      // make sure there is a selected item
      if (lstBadHosts.SelectedItems.Count == 0) return;

      // get the selected entry
      string s1 = lstBadHosts.SelectedItems[0].Text;

      // find the bad host entry in the database

      int n = 0;
      while (frmMain.badNames.GetValue(n, 0) != null) { n++; }
      for (int i = 0; i < n; i++) {
        if (frmMain.badNames.GetValue(i, 0).ToString().ToUpper() == s1.ToUpper()) {

          // found a match

          // delete the entry
          frmMain.badNames.SetValue("rec-del-???", i, 0);

          // Update maint windows
          clearMaintLists();
          popMaintLists();

          // set the Global Changes Flag
          gbChanges = true;

          return;
        }
      }


    }

    /// <summary>
    /// Delete on the context menu, wired in InitializeComponent. It uses the same tab index mapping
    /// as menuItem2_Click and reaches all six delete handlers.
    /// </summary>
    private void menuItem3_Click_1(object sender, EventArgs e) {
      if (tabControl1 == null) return;

      int SelIndex = tabControl1.SelectedIndex;

      switch (SelIndex) {
        case 0:
          btnDeleteGoodMods_Click(sender, e);
          break;
        case 1:
          btnDeleteBadMods_Click(sender, e);
          break;
        case 2:
          btnDeleteBadIPs_Click(sender, e);
          break;
        case 3:
          btnDeleteBadPorts_Click(sender, e);
          break;
        case 4:
          btnDeleteBadUsers_Click(sender, e);
          break;
        case 5:
          btnDelHost_Click(sender, e);
          break;
      }
    }
  }
}
