/*
 * Shows a day's orders as a paged grid of coloured buttons and lets staff filter, search and open
 * them. On load the form starts a BackgroundWorker that fills orderTable and InvoiceTable through
 * initdatabase, and it calls the virtual initcontrol when that work completes. Filter radios,
 * check boxes, the calendar, the keypad searches and the page buttons each build a
 * DataTable.Select expression and pass it to searchorder, which adds finished-state clauses and
 * hands it to ShowButt to rebuild the buttons. The virtual filter, initcontrol, modify and
 * setcolor methods are where a derived list screen chooses rows, sets itself up, acts on a clicked
 * order and colours unpaid orders.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Diagnostics;
using MySql.Data.MySqlClient;

using CommonBase;

namespace NorraRo
{
	public partial class frmGetorder : System.Windows.Forms.Form
	{
		/// <summary>
		/// When set together with CNN.AutoPostHistory, initdatabase checks whether the selected day
		/// has live orders and reads the history tables if it has none.
		/// </summary>
		public bool isManageOrder = false;
		protected System.Data.DataTable orderTable;
		protected System.Data.DataTable InvoiceTable;
		protected System.Data.DataTable IsvoidTable;
		/// <summary>
		/// Index into condistions for the active order-type filter; the default 1 selects
		/// OrderType=0.
		/// </summary>
		protected int conditionint = 1;
		/// <summary>
		/// DataTable.Select expressions run against orderTable, not SQL; index 0 matches every row
		/// and each later index picks one OrderType value, so index n tests OrderType=n-1.
		/// </summary>
		protected string[] condistions ={"true","OrderType=0","OrderType=1","OrderType=2","OrderType=3","OrderType=4","OrderType=5", "OrderType=6", "OrderType=7"};
		/// <summary>
		/// Button and legend colours: [0] unfinished, [1] finished, [2] background for orders with
		/// voided dishes (with [0] as text colour), [4] voided orders.
		/// </summary>
		protected Color[] mycolors = {Color.GreenYellow,Color.Pink,Color.Blue,Color.Salmon,Color.DarkTurquoise};
		private Color rcolor = Color.Plum;
		private Color srcolor = Color.Pink;
		/// <summary>
		/// Day whose orders are listed; initdatabase uses it in the history check and the calendar
		/// replaces it.
		/// </summary>
		protected DateTime datestr = CNN.gettodaydate();
		private System.Windows.Forms.RadioButton sebutton;
		protected System.Windows.Forms.Button btnPrevPage;
		protected System.Windows.Forms.Button bnNextPage;
		/// <summary>
		/// One-based page of the button grid; ShowButt turns it into a slice of 28 rows.
		/// </summary>
		protected int PageNum = 1;
		protected Color finishedcolor = System.Drawing.Color.LightBlue;
		internal System.Windows.Forms.Label lbVoid;
		protected System.Windows.Forms.CheckBox Serving;
		private System.Windows.Forms.Label lbsomevoid;
		protected System.Windows.Forms.Label lbPrintCheck;
		protected System.Windows.Forms.RadioButton rdT7;
		/// <summary>
		/// InitializeComponent assigns a new BackgroundWorker to this field, so the handlers
		/// attached in the constructor go to that instance, not this one.
		/// </summary>
		private System.ComponentModel.BackgroundWorker backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Set by initdatabase; true means orderTable and InvoiceTable were read from the history
        /// tables.
        /// </summary>
        private bool isHistory = false;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.GroupBox gbxUnpaid;
		private System.Windows.Forms.Panel PalOrder;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.TextBox txtOrderID;
		private System.Windows.Forms.GroupBox gbxKey;
		private System.Windows.Forms.Button btn7;
		private System.Windows.Forms.Button btn8;
		private System.Windows.Forms.Button btn9;
		private System.Windows.Forms.Button btn6;
		private System.Windows.Forms.Button btn5;
		private System.Windows.Forms.Button btn4;
		private System.Windows.Forms.Button btn3;
		private System.Windows.Forms.Button btn2;
		private System.Windows.Forms.Button btn1;
		private System.Windows.Forms.Button btn0;
		protected System.Windows.Forms.RadioButton rdall;
		protected System.Windows.Forms.RadioButton rdDL;
		protected System.Windows.Forms.RadioButton rdEI;
		protected System.Windows.Forms.RadioButton rdWT;
		protected System.Windows.Forms.CheckBox Chb;
		internal System.Windows.Forms.Button bnClear;
		private System.Windows.Forms.Label lbserving;
		private System.Windows.Forms.Label lbfinished;
		protected System.Windows.Forms.MonthCalendar mc1;
		internal sttimebar Sttimebar1;
		private System.Windows.Forms.Button bnSearchPhone;
		internal System.Windows.Forms.Label lbOrderInfo;
		protected System.Windows.Forms.Label lbinfo;
		internal System.Windows.Forms.Label lbPaid;
		protected System.Windows.Forms.Button Button1;
		protected System.Windows.Forms.Button bnNS;
		protected System.Windows.Forms.GroupBox GroupBox1;
		protected System.Windows.Forms.GroupBox GroupBox2;
		protected System.Windows.Forms.RadioButton rdPU;
		protected System.Windows.Forms.RadioButton rdBU;
		protected System.Windows.Forms.RadioButton rdT6;

		public frmGetorder()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Colours the legend labels with the same values ShowButt and setcolor use for
			// buttons, so the key matches the grid.
			initListControls();

            lbserving.BackColor = mycolors[0];
			lbfinished.BackColor = mycolors[1];
			lbPaid.BackColor=finishedcolor;
			lbVoid.BackColor = mycolors[2];
			lbVoid.ForeColor = mycolors[0];
			lbsomevoid.BackColor = mycolors[4];

			lbPrintCheck.BackColor = Color.Chocolate;

			// These settings and handlers must come after InitializeComponent, because it replaces
			// the worker object.
			backgroundWorker1.WorkerReportsProgress = true;
			backgroundWorker1.WorkerSupportsCancellation = true;

			// DoWork runs on a pool thread and only loads data; RunWorkerCompleted is raised back
			// on the UI thread, so initcontrol can touch controls.
			backgroundWorker1.DoWork += new DoWorkEventHandler(DoWork);
			backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(ProgessChanged);
			backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CompleteWork);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGetorder));
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.gbxKey = new System.Windows.Forms.GroupBox();
            this.lbPrintCheck = new System.Windows.Forms.Label();
            this.lbsomevoid = new System.Windows.Forms.Label();
            this.bnSearchPhone = new System.Windows.Forms.Button();
            this.bnClear = new System.Windows.Forms.Button();
            this.btn0 = new System.Windows.Forms.Button();
            this.lbVoid = new System.Windows.Forms.Label();
            this.btn1 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.btn4 = new System.Windows.Forms.Button();
            this.btn5 = new System.Windows.Forms.Button();
            this.btn6 = new System.Windows.Forms.Button();
            this.lbPaid = new System.Windows.Forms.Label();
            this.btn9 = new System.Windows.Forms.Button();
            this.btn8 = new System.Windows.Forms.Button();
            this.btn7 = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.lbfinished = new System.Windows.Forms.Label();
            this.txtOrderID = new System.Windows.Forms.TextBox();
            this.lbserving = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.Serving = new System.Windows.Forms.CheckBox();
            this.rdPU = new System.Windows.Forms.RadioButton();
            this.rdWT = new System.Windows.Forms.RadioButton();
            this.rdEI = new System.Windows.Forms.RadioButton();
            this.rdDL = new System.Windows.Forms.RadioButton();
            this.rdall = new System.Windows.Forms.RadioButton();
            this.mc1 = new System.Windows.Forms.MonthCalendar();
            this.Chb = new System.Windows.Forms.CheckBox();
            this.Button1 = new System.Windows.Forms.Button();
            this.lbinfo = new System.Windows.Forms.Label();
            this.bnNS = new System.Windows.Forms.Button();
            this.rdBU = new System.Windows.Forms.RadioButton();
            this.rdT6 = new System.Windows.Forms.RadioButton();
            this.gbxUnpaid = new System.Windows.Forms.GroupBox();
            this.btnPrevPage = new System.Windows.Forms.Button();
            this.bnNextPage = new System.Windows.Forms.Button();
            this.PalOrder = new System.Windows.Forms.Panel();
            this.lbOrderInfo = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.rdT7 = new System.Windows.Forms.RadioButton();
            this.GroupBox1.SuspendLayout();
            this.gbxKey.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.gbxUnpaid.SuspendLayout();
            this.PalOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.gbxKey);
            this.GroupBox1.Controls.Add(this.GroupBox2);
            this.GroupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.GroupBox1, "GroupBox1");
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.TabStop = false;
            // 
            // gbxKey
            // 
            this.gbxKey.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gbxKey.Controls.Add(this.lbPrintCheck);
            this.gbxKey.Controls.Add(this.lbsomevoid);
            this.gbxKey.Controls.Add(this.bnSearchPhone);
            this.gbxKey.Controls.Add(this.bnClear);
            this.gbxKey.Controls.Add(this.btn0);
            this.gbxKey.Controls.Add(this.lbVoid);
            this.gbxKey.Controls.Add(this.btn1);
            this.gbxKey.Controls.Add(this.btn2);
            this.gbxKey.Controls.Add(this.btn3);
            this.gbxKey.Controls.Add(this.btn4);
            this.gbxKey.Controls.Add(this.btn5);
            this.gbxKey.Controls.Add(this.btn6);
            this.gbxKey.Controls.Add(this.lbPaid);
            this.gbxKey.Controls.Add(this.btn9);
            this.gbxKey.Controls.Add(this.btn8);
            this.gbxKey.Controls.Add(this.btn7);
            this.gbxKey.Controls.Add(this.Label1);
            this.gbxKey.Controls.Add(this.lbfinished);
            this.gbxKey.Controls.Add(this.txtOrderID);
            this.gbxKey.Controls.Add(this.lbserving);
            this.gbxKey.Controls.Add(this.btnSearch);
            resources.ApplyResources(this.gbxKey, "gbxKey");
            this.gbxKey.Name = "gbxKey";
            this.gbxKey.TabStop = false;
            // 
            // lbPrintCheck
            // 
            this.lbPrintCheck.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.lbPrintCheck, "lbPrintCheck");
            this.lbPrintCheck.Name = "lbPrintCheck";
            // 
            // lbsomevoid
            // 
            resources.ApplyResources(this.lbsomevoid, "lbsomevoid");
            this.lbsomevoid.Name = "lbsomevoid";
            // 
            // bnSearchPhone
            // 
            this.bnSearchPhone.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnSearchPhone, "bnSearchPhone");
            this.bnSearchPhone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnSearchPhone.Name = "bnSearchPhone";
            this.bnSearchPhone.UseVisualStyleBackColor = false;
            this.bnSearchPhone.Click += new System.EventHandler(this.bnSearchphone_Click);
            // 
            // bnClear
            // 
            this.bnClear.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnClear, "bnClear");
            this.bnClear.Name = "bnClear";
            this.bnClear.UseVisualStyleBackColor = false;
            this.bnClear.Click += new System.EventHandler(this.bnClear_Click);
            // 
            // btn0
            // 
            this.btn0.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btn0, "btn0");
            this.btn0.Name = "btn0";
            this.btn0.UseVisualStyleBackColor = false;
            this.btn0.Click += new System.EventHandler(this.btn0_Click);
            // 
            // lbVoid
            // 
            resources.ApplyResources(this.lbVoid, "lbVoid");
            this.lbVoid.Name = "lbVoid";
            this.lbVoid.Click += new System.EventHandler(this.Label2_Click);
            // 
            // btn1
            // 
            this.btn1.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btn1, "btn1");
            this.btn1.Name = "btn1";
            this.btn1.UseVisualStyleBackColor = false;
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn2
            // 
            this.btn2.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btn2, "btn2");
            this.btn2.Name = "btn2";
            this.btn2.UseVisualStyleBackColor = false;
            this.btn2.Click += new System.EventHandler(this.btn2_Click);
            // 
            // btn3
            // 
            this.btn3.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btn3, "btn3");
            this.btn3.Name = "btn3";
            this.btn3.UseVisualStyleBackColor = false;
            this.btn3.Click += new System.EventHandler(this.btn3_Click);
            // 
            // btn4
            // 
            this.btn4.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btn4, "btn4");
            this.btn4.Name = "btn4";
            this.btn4.UseVisualStyleBackColor = false;
            this.btn4.Click += new System.EventHandler(this.btn4_Click);
            // 
            // btn5
            // 
            this.btn5.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btn5, "btn5");
            this.btn5.Name = "btn5";
            this.btn5.UseVisualStyleBackColor = false;
            this.btn5.Click += new System.EventHandler(this.btn5_Click);
            // 
            // btn6
            // 
            this.btn6.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btn6, "btn6");
            this.btn6.Name = "btn6";
            this.btn6.UseVisualStyleBackColor = false;
            this.btn6.Click += new System.EventHandler(this.btn6_Click);
            // 
            // lbPaid
            // 
            resources.ApplyResources(this.lbPaid, "lbPaid");
            this.lbPaid.Name = "lbPaid";
            // 
            // btn9
            // 
            this.btn9.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btn9, "btn9");
            this.btn9.Name = "btn9";
            this.btn9.UseVisualStyleBackColor = false;
            this.btn9.Click += new System.EventHandler(this.btn9_Click);
            // 
            // btn8
            // 
            this.btn8.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btn8, "btn8");
            this.btn8.Name = "btn8";
            this.btn8.UseVisualStyleBackColor = false;
            this.btn8.Click += new System.EventHandler(this.btn8_Click);
            // 
            // btn7
            // 
            this.btn7.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btn7, "btn7");
            this.btn7.Name = "btn7";
            this.btn7.UseVisualStyleBackColor = false;
            this.btn7.Click += new System.EventHandler(this.btn7_Click);
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label1.Name = "Label1";
            // 
            // lbfinished
            // 
            resources.ApplyResources(this.lbfinished, "lbfinished");
            this.lbfinished.Name = "lbfinished";
            // 
            // txtOrderID
            // 
            resources.ApplyResources(this.txtOrderID, "txtOrderID");
            this.txtOrderID.Name = "txtOrderID";
            // 
            // lbserving
            // 
            resources.ApplyResources(this.lbserving, "lbserving");
            this.lbserving.Name = "lbserving";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.mc1);
            this.GroupBox2.Controls.Add(this.rdT7);
            this.GroupBox2.Controls.Add(this.Serving);
            this.GroupBox2.Controls.Add(this.rdPU);
            this.GroupBox2.Controls.Add(this.rdWT);
            this.GroupBox2.Controls.Add(this.rdEI);
            this.GroupBox2.Controls.Add(this.rdDL);
            this.GroupBox2.Controls.Add(this.rdall);
            this.GroupBox2.Controls.Add(this.Chb);
            this.GroupBox2.Controls.Add(this.Button1);
            this.GroupBox2.Controls.Add(this.lbinfo);
            this.GroupBox2.Controls.Add(this.bnNS);
            this.GroupBox2.Controls.Add(this.rdBU);
            this.GroupBox2.Controls.Add(this.rdT6);
            resources.ApplyResources(this.GroupBox2, "GroupBox2");
            this.GroupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Enter += new System.EventHandler(this.GroupBox2_Enter);
            // 
            // Serving
            // 
            resources.ApplyResources(this.Serving, "Serving");
            this.Serving.BackColor = System.Drawing.Color.Transparent;
            this.Serving.Name = "Serving";
            this.Serving.UseVisualStyleBackColor = false;
            this.Serving.CheckedChanged += new System.EventHandler(this.Serving_CheckedChanged);
            // 
            // rdPU
            // 
            resources.ApplyResources(this.rdPU, "rdPU");
            this.rdPU.BackColor = System.Drawing.Color.Plum;
            this.rdPU.Name = "rdPU";
            this.rdPU.UseVisualStyleBackColor = false;
            this.rdPU.CheckedChanged += new System.EventHandler(this.rdPU_CheckedChanged);
            // 
            // rdWT
            // 
            resources.ApplyResources(this.rdWT, "rdWT");
            this.rdWT.BackColor = System.Drawing.Color.Plum;
            this.rdWT.Name = "rdWT";
            this.rdWT.UseVisualStyleBackColor = false;
            this.rdWT.CheckedChanged += new System.EventHandler(this.rdWT_CheckedChanged);
            // 
            // rdEI
            // 
            resources.ApplyResources(this.rdEI, "rdEI");
            this.rdEI.BackColor = System.Drawing.Color.Plum;
            this.rdEI.Name = "rdEI";
            this.rdEI.UseVisualStyleBackColor = false;
            this.rdEI.CheckedChanged += new System.EventHandler(this.rdEI_CheckedChanged);
            // 
            // rdDL
            // 
            resources.ApplyResources(this.rdDL, "rdDL");
            this.rdDL.BackColor = System.Drawing.Color.Plum;
            this.rdDL.Name = "rdDL";
            this.rdDL.UseVisualStyleBackColor = false;
            this.rdDL.CheckedChanged += new System.EventHandler(this.rdDL_CheckedChanged);
            // 
            // rdall
            // 
            resources.ApplyResources(this.rdall, "rdall");
            this.rdall.BackColor = System.Drawing.Color.Plum;
            this.rdall.Name = "rdall";
            this.rdall.UseVisualStyleBackColor = false;
            this.rdall.CheckedChanged += new System.EventHandler(this.rdall_CheckedChanged);
            // 
            // mc1
            // 
            resources.ApplyResources(this.mc1, "mc1");
            this.mc1.MaxSelectionCount = 1;
            this.mc1.Name = "mc1";
            this.mc1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.mc1_DateChanged);
            // 
            // Chb
            // 
            resources.ApplyResources(this.Chb, "Chb");
            this.Chb.BackColor = System.Drawing.Color.Transparent;
            this.Chb.Name = "Chb";
            this.Chb.UseVisualStyleBackColor = false;
            this.Chb.CheckedChanged += new System.EventHandler(this.Chb_CheckedChanged);
            // 
            // Button1
            // 
            this.Button1.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.Button1, "Button1");
            this.Button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Button1.Name = "Button1";
            this.Button1.UseVisualStyleBackColor = false;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // lbinfo
            // 
            resources.ApplyResources(this.lbinfo, "lbinfo");
            this.lbinfo.Name = "lbinfo";
            // 
            // bnNS
            // 
            this.bnNS.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnNS, "bnNS");
            this.bnNS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnNS.Name = "bnNS";
            this.bnNS.UseVisualStyleBackColor = false;
            this.bnNS.Click += new System.EventHandler(this.bnNS_Click);
            // 
            // rdBU
            // 
            resources.ApplyResources(this.rdBU, "rdBU");
            this.rdBU.BackColor = System.Drawing.Color.Plum;
            this.rdBU.Name = "rdBU";
            this.rdBU.UseVisualStyleBackColor = false;
            this.rdBU.CheckedChanged += new System.EventHandler(this.rdBU_CheckedChanged);
            // 
            // rdT6
            // 
            resources.ApplyResources(this.rdT6, "rdT6");
            this.rdT6.BackColor = System.Drawing.Color.Plum;
            this.rdT6.Name = "rdT6";
            this.rdT6.UseVisualStyleBackColor = false;
            this.rdT6.CheckedChanged += new System.EventHandler(this.rdT6_CheckedChanged);
            // 
            // gbxUnpaid
            // 
            this.gbxUnpaid.Controls.Add(this.btnPrevPage);
            this.gbxUnpaid.Controls.Add(this.bnNextPage);
            this.gbxUnpaid.Controls.Add(this.PalOrder);
            resources.ApplyResources(this.gbxUnpaid, "gbxUnpaid");
            this.gbxUnpaid.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbxUnpaid.Name = "gbxUnpaid";
            this.gbxUnpaid.TabStop = false;
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.btnPrevPage, "btnPrevPage");
            this.btnPrevPage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.UseVisualStyleBackColor = false;
            this.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
            // 
            // bnNextPage
            // 
            this.bnNextPage.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnNextPage, "bnNextPage");
            this.bnNextPage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnNextPage.Name = "bnNextPage";
            this.bnNextPage.UseVisualStyleBackColor = false;
            this.bnNextPage.Click += new System.EventHandler(this.bnNextPage_Click);
            // 
            // PalOrder
            // 
            resources.ApplyResources(this.PalOrder, "PalOrder");
            this.PalOrder.Controls.Add(this.lbOrderInfo);
            this.PalOrder.Name = "PalOrder";
            this.PalOrder.Paint += new System.Windows.Forms.PaintEventHandler(this.PalOrder_Paint);
            // 
            // lbOrderInfo
            // 
            this.lbOrderInfo.BackColor = System.Drawing.SystemColors.Info;
            this.lbOrderInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbOrderInfo, "lbOrderInfo");
            this.lbOrderInfo.Name = "lbOrderInfo";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            // 
            // rdT7
            // 
            resources.ApplyResources(this.rdT7, "rdT7");
            this.rdT7.BackColor = System.Drawing.Color.Plum;
            this.rdT7.Name = "rdT7";
            this.rdT7.UseVisualStyleBackColor = false;
            this.rdT7.CheckedChanged += new System.EventHandler(this.rdT7_CheckedChanged);
            // 
            // frmGetorder
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.gbxUnpaid);
            this.Controls.Add(this.GroupBox1);
            this.Name = "frmGetorder";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmGetorder_Load);
            this.GroupBox1.ResumeLayout(false);
            this.gbxKey.ResumeLayout(false);
            this.gbxKey.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.gbxUnpaid.ResumeLayout(false);
            this.PalOrder.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Base condition that matches every order. Its text is pasted into the WHERE clause of
		/// both the orders and the invoice queries, so an override must return valid SQL over the
		/// orders and customer columns.
		/// </summary>
		protected virtual String filter()
		{
			return "True";
		}

		/// <summary>
		/// read from datebase.
		/// 
		/// </summary>
		protected virtual void initcontrol(){
		}

		/// <summary>
		/// Reloads orderTable and InvoiceTable for the current filter. Both queries use the same
		/// filter, so InvoiceTable holds only invoice rows of the listed orders, which ShowButt
		/// looks up by OrderID.
		/// </summary>
		protected void initdatabase()

		{
			System.Data.IDbConnection conn=CommonBase.GlobalLib.InitDB(CNN.GetConnectionString());
			String sql="SELECT orders.*, customer.*  FROM orders LEFT JOIN customer "
				+" ON orders.customerid= customer.customerid where "
				+ filter()
				+ " order by orders.OrderID";
			isHistory = false;
			CNN.isHistory = false;
			if (CNN.AutoPostHistory && isManageOrder)
			{
				// Builds an unpadded SQL date literal, so the third month of a year gives "-3-"
				// rather than "-03-".
				string fnowdate = "'" + datestr.Year + "-" + datestr.Month + "-" + datestr.Day + " 00:00:00'";
				int iOrderDateCount = 0;
				string sOrderDateSql = "SELECT count(*)  FROM  orders  where    Orderdate =  " + fnowdate;
				CommonBase.GlobalLib.readfill(conn, ref iOrderDateCount, sOrderDateSql);
				// No live orders on that day means the day has been moved to history, so the
				// history tables are queried instead.
				isHistory = (iOrderDateCount>0?false:true);
				CNN.isHistory = isHistory;
			}
			if (CNN.AutoPostHistory && isManageOrder && this.isHistory)
			{
				sql="SELECT ordershistory.*, customer.*  FROM ordershistory LEFT JOIN customer ON ordershistory.customerid= customer.customerid where "
					+ filter()
					+ " order by ordershistory.OrderID ";
			}

			// Filled and keyed as a local table first: the background first load and the timer's
			// load can run at once, and the key must be set on the table this call filled.
			System.Data.DataTable filled=CommonBase.GlobalLib.TableFill(conn,sql,null);
			// A primary key on OrderID lets rows be found by order id and rejects duplicate ids.
			filled.PrimaryKey = new DataColumn[1] {filled.Columns["OrderID"]};
			orderTable=filled;

			sql = "select invoice.*   from invoice where OrderID in " +
				"(SELECT OrderID FROM orders " +
				" LEFT JOIN customer ON orders.customerid= customer.customerid " +
				" where " + filter() + ")";
			// Uses the same history decision as the orders query, so orders and invoices always
			// come from matching tables.
			if (CNN.AutoPostHistory && isManageOrder && this.isHistory)
			{
				sql = "select invoicehistory.*   from invoicehistory where OrderID in " +
					"(SELECT OrderID FROM ordershistory " +
					" LEFT JOIN customer ON ordershistory.customerid= customer.customerid " +
					" where " + filter() + " ) ";
			}
			InvoiceTable=CommonBase.GlobalLib.TableFill(conn,sql,null);


			conn.Close();
		}

		/// <summary>
		/// Synchronous load followed by a redraw with the current type filter, unlike the
		/// background path, which only loads.
		/// </summary>
		protected void init()
		{
			initdatabase();
			searchorder(condistions[conditionint]);
		}
		private void frmGetorder_Load(object sender, System.EventArgs e)
		{
			// The list screens set themselves up here, before the orders load.
			baseDataLoad();

			// The calendar starts on datestr so its first DateChanged reload reads the same day
			// that is already loaded.
			mc1.TodayDate=datestr;
			mc1.SelectionEnd=datestr;

			if(CNN.NotShowOrderTypeInOrderList)
			{
				this.rdall.Visible = false;
				this.rdDL.Visible = false;
				this.rdEI.Visible = false;
				this.rdPU.Visible = false;
				this.rdWT.Visible = false;
			}

			// Loads orders off the UI thread; the layout below runs meanwhile and does not depend
			// on the data.
			backgroundWorker1.RunWorkerAsync();

			//调整界面布局
			gbxUnpaid.Height = this.Height - GroupBox1.Height-30;
			gbxUnpaid.Width = this.Width-30;
			PalOrder.Height = gbxUnpaid.Height-50;
			PalOrder.Width = gbxUnpaid.Width-10;
			GroupBox1.Width = this.Width - 20;
			gbxKey.Left = GroupBox1.Width - gbxKey.Width - 10;
			btnPrevPage.Top = gbxUnpaid.Height - btnPrevPage.Height;
			bnNextPage.Top = btnPrevPage.Top;

			GroupBox2.BringToFront();

			// Only the first disabled menu found is relabelled, and the matching radio handler
			// maps that radio to condition index 5 (OrderType=4).
			if (CNN.sAppEdition == "BUFF" && CNN.isMainMenuDisable(4))
			{
				this.rdEI.Text = CNN.ebnt[5];
			}
			else if (CNN.sAppEdition == "BUFF" && CNN.isMainMenuDisable(3))
			{
				this.rdDL.Text = CNN.ebnt[5];
			}
			else if (CNN.sAppEdition == "BUFF" && CNN.isMainMenuDisable(2))
			{
				this.rdPU.Text = CNN.ebnt[5];
			}
			else if (CNN.sAppEdition == "BUFF" && CNN.isMainMenuDisable(1))
			{
				this.rdWT.Text = CNN.ebnt[5];
			}
			
			if(CNN.DineInChangeTo.Length>0)
				rdEI.Text=CNN.DineInChangeTo;
			if(CNN.WaitChangeTo.Length>0)
				rdWT.Text=CNN.WaitChangeTo;
			

			// Seven visible radios share the box height: a 290-pixel box gives (290-10)/7 = 40
			// pixels each, stacked from rdall's top.
			if(CNN.ebnt.Length > 6 && CNN.ebnt[6].Trim().Length > 0)
			{
				rdBU.Visible=true;
				rdT6.Visible=true;
				rdBU.Text=CNN.ebnt[5];
				rdT6.Text=CNN.ebnt[6];
				int rdheight = (this.GroupBox2.Height-10)/7;
				rdall.Height=rdheight;
				rdDL.Height=rdheight;
				rdEI.Height=rdheight;
				rdWT.Height=rdheight;
				rdPU.Height=rdheight;
				rdBU.Height=rdheight;
				rdT6.Height=rdheight;
				rdDL.Top = rdall.Top+rdall.Height;
				rdEI.Top = rdDL.Top+rdDL.Height;
				rdWT.Top = rdEI.Top+rdEI.Height;
				rdPU.Top = rdWT.Top+rdWT.Height;
				rdBU.Top = rdPU.Top+rdPU.Height;
				rdT6.Top = rdBU.Top+rdBU.Height;
				rdBU.Left = rdall.Left;
				rdT6.Left = rdall.Left;
				rdBU.Width = rdall.Width;
				rdT6.Width = rdall.Width;
			}
			// Eight radios, each one eighth of the usable height. When both blocks apply, this one
			// runs last and its layout wins.
			if(CNN.Orderenname[7].Trim().Length > 0 && CNN.PhoneInChangeTo.Trim().Length > 0)
			{
				rdBU.Visible=true;
				rdT6.Visible=true;
				rdT7.Visible=true;
				rdBU.Text=CNN.ebnt[5];
				rdT6.Text=CNN.ebnt[6];
				rdT7.Text=CNN.Orderenname[7].Trim();
				int rdheight = (this.GroupBox2.Height-10)/8;
				rdall.Height=rdheight;
				rdDL.Height=rdheight;
				rdEI.Height=rdheight;
				rdWT.Height=rdheight;
				rdPU.Height=rdheight;
				rdBU.Height=rdheight;
				rdT6.Height=rdheight;
				rdT7.Height=rdheight;
				rdDL.Top = rdall.Top+rdall.Height;
				rdEI.Top = rdDL.Top+rdDL.Height;
				rdWT.Top = rdEI.Top+rdEI.Height;
				rdPU.Top = rdWT.Top+rdWT.Height;
				rdBU.Top = rdPU.Top+rdPU.Height;
				rdT6.Top = rdBU.Top+rdBU.Height;
				rdT7.Top = rdT6.Top+rdT6.Height;
				rdBU.Left = rdall.Left;
				rdT6.Left = rdall.Left;
				rdT7.Left = rdall.Left;
				rdBU.Width = rdall.Width;
				rdT6.Width = rdall.Width;
				rdT7.Width = rdall.Width;
			}
		}

		/// <summary>
		/// Runs on the worker thread and only fills data, leaving the controls untouched.
		/// </summary>
		public void DoWork(object sender, DoWorkEventArgs e)
		{
			GetData();
		}
			
		public void ProgessChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		/// <summary>
		/// Runs on the UI thread after DoWork finishes, including when DoWork threw.
		/// </summary>
		public void CompleteWork(object sender, RunWorkerCompletedEventArgs e)
		{
			initcontrol();
		}


		/// <summary>
		/// Skips the load when orderTable is already filled.
		/// </summary>
		private void GetData()
		{
			if(orderTable == null)
				initdatabase();

		}
		/// <summary>
		/// Builds a Select/SQL condition from ids, e.g. {3,5,9} gives "OrderID in (3,5,9)"; an
		/// empty array gives a condition that matches nothing.
		/// </summary>
		protected static String OrderIDfilter(int[] OrderIDs)
		{
			if(OrderIDs.Length == 0 )
			{
				return " false ";
			}
			String tmpstr = String.Empty;
			for(int i = 0;i<=OrderIDs.Length-2;i++)
			{
				tmpstr = tmpstr + OrderIDs[i] + ",";
			}
			tmpstr = tmpstr + OrderIDs[OrderIDs.Length-1];
			return  "OrderID in ("+tmpstr+")";
		}
		/// <summary>
		/// Adds the finished-state clauses to the type condition and redraws the current page. With
		/// both check boxes ticked the two clauses exclude each other and no orders match. Returns
		/// quietly if the data has not loaded yet.
		/// </summary>
		protected virtual void searchorder(String conditionstr)
		{
			if(orderTable == null) return;

			if (Chb.Checked)
			{
				//finished
				conditionstr += " and finished<>'0'";
			}
			if (Serving.Checked)
			{
				//serving
				conditionstr += " and finished='0'";
			}
			// Any exception from ShowButt is discarded, leaving the panel with whatever buttons
			// were added before it.
			try
			{
				ShowButt(PageNum,conditionstr);
			}
			catch
			{
			}
		}
		///
		/// <summary>
		/// 按条件显示订单
		/// </summary>
		/// <param name="pagenum">当前页码</param>
		/// <param name="conditionstr">搜索条件</param>

		protected void ShowButt(int pagenum,String conditionstr){
			// With TodaysID hidden, the keypad search matches order times instead, so the button
			// and prompt are relabelled.
			if(!CNN.TodaysIDinOrderList)
			{
				if(CNN.langstr=="en-US")
				{
					this.btnSearch.Text = "Search Time";
					this.Label1.Text = "Input" ;
				}
				else
				{
					this.btnSearch.Text = "時間找單";
					this.Label1.Text = "输入";
				}
			}

			DataRow[] dra= orderTable.Select(conditionstr);
			int W=140;
			int H=100;

			// 28 buttons per page, laid out 7 across and 4 down, each cell sized to a seventh of
			// the panel width and a quarter of its height.
			int showcount = 28;
			W= Convert.ToInt32(PalOrder.Width/7)-2;
			H= Convert.ToInt32(PalOrder.Height/4)-2;

			// Example with 30 matching rows: page 1 shows rows 0 to 27 with Next visible; page 2
			// shows rows 28 to 29, because EndIndex 55 is clamped, and Next is hidden.
			int StartIndex = (pagenum - 1) * showcount ;
			int EndIndex;
			int iTotalNum =  dra.Length;
			EndIndex = pagenum * showcount - 1;
			if(iTotalNum> showcount && iTotalNum > EndIndex)
				bnNextPage.Visible = true;
			else
				bnNextPage.Visible = false;
			if(EndIndex > iTotalNum-1)
				EndIndex = iTotalNum-1;
			if(pagenum>1)
				btnPrevPage.Visible = true;
			else
				btnPrevPage.Visible = false;
			int btnIndex = 0;
			// Walks backwards because disposing a control removes it from its parent's collection.
			// Each button's font is disposed with it, since every button gets its own Font below.
			for(int c = PalOrder.Controls.Count - 1; c >= 0; c--)
			{
				Button oldbtn = PalOrder.Controls[c] as Button;
				if(oldbtn != null)
				{
					Font oldfont = oldbtn.Font;
					oldbtn.Dispose();
					oldfont.Dispose();
				}
			}
			PalOrder.Controls.Clear();
			for(int i = StartIndex; i <= EndIndex ;i++)
			{
				// Row-major placement: button 9 sits in column 9%7 = 2 and row 9/7 = 1.
				int XPos = 5+btnIndex%7*W;
				int YPos = 5+Convert.ToInt32(Math.Floor((double)(btnIndex/7))*H);
				
				DataRow t = dra[i];
				int OrderID = Convert.ToInt32(t["OrderID"]);
				int TodaysID = Convert.ToInt32(t["TodaysID"]);

				bool  isv = CNN.GetBoolean(t["OrderIsVoid"]);
				int WaiterID = 0;
				string wname=String.Empty;
 
				// somevoided: invoice rows with voided dishes
				DataRow[] somevoided = InvoiceTable.Select("OrderID="+OrderID+" and voidflag='1'");
				bool someisv = false;
				try
				{
					// A missing or null WaiterID cannot be converted, so the order counts as
					// having no waiter.
					WaiterID = Convert.ToInt32(t["WaiterID"]);
				}
				catch(Exception)
				{
					WaiterID = 0;
				}
				if(CNN.ShowWaiterInManageOrder)
				{
					wname=CreditFunction.GetWaiterName(WaiterID); 
				}else{
					wname="";
				}
				// somevoided becomes all of the order's invoice rows when none are voided; this
				// set, with the order row, is what CNN.tamount uses for the amount shown.
				if(somevoided.Length > 0)
				{
					someisv = true;
				}else{
					somevoided = InvoiceTable.Select("OrderID="+OrderID);
					someisv = false;
				}
				int OrderType =  Convert.ToInt32(t["OrderType"]);
				// Type 0 orders without a waiter are labelled as such, whatever the waiter
				// setting.
				if(OrderType == 0 && WaiterID == 0)
				{
					wname = "(No Assign)";
				}
				string ID =  t["customerid"].ToString().Trim();
				if(ID.Length == 0)
					ID = "0";
				//设置显示内容
				String desc;
				// Type 1 shows its tables, plus the person count when the host function is on.
				// Orders with customer id 0 show only the typed name. Other orders show name,
				// phone and street.
				if(OrderType == 1)
				{					
					if(CNN.IfNeedHostFunction)
					{
						desc = t["tables"].ToString() + "  [" +t["numPerson"]+"]";
					}
					else
					{
						desc = t["tables"].ToString() ;
					}
				}else if(Convert.ToInt32(ID) == 0){
					desc = string.Empty;
					if(t["custname"].ToString().Trim().Length > 0)
					{
						desc = t["custname"].ToString().Trim() + GlobalConstants.CRLF;
					}
				}else{
					string chinesename = t["Name"].ToString().Trim();
					string phone1 = t["phone1"].ToString().Trim();
					string street = t["Street"].ToString().Trim();
					// For a type 0 order with no street stored, the street is taken from another
					// customer record that has the same phone.
					if(street.Length == 0 && OrderType == 0)
					{
						street = GetAddressByPhone(phone1);
					}
					if(chinesename.Length == 0)
						chinesename = t["custname"].ToString().Trim();
					// Street is cut to 17 characters so it fits on the button.
					int maxlength = 17;
					if(street.Length > maxlength)
						street = street.Substring(0,maxlength);
					desc = (chinesename.Length>0? chinesename+GlobalConstants.CRLF:"")+(phone1.Length>0?phone1+GlobalConstants.CRLF:"")+street;
				}
				
				// Delivery charges above one cent are prefixed, e.g. "(dcharge:$3.50)", unless the
				// setting hides them.
				if(OrderType == 0 && Convert.ToDouble(t["dcharge"])>0.01 && !CNN.OrderListNotShowDeliCharge)
				{
					desc = "(dcharge:"+string.Format("{0:$0.00}",Convert.ToDouble(t["dcharge"]))+")"+GlobalConstants.CRLF+desc;
				}
				
				double DishPriceAmount = CNN.tamount(t,somevoided);
				int ordertype =  Convert.ToInt32(t["OrderType"]);
				
				string TypeName ;
				if(CNN.langstr=="en-US")
				{
					TypeName = CNN.Orderenname[ordertype];
				}else{
					TypeName = CNN.Ordercnname[ordertype];
				}
				DateTime odt = Convert.ToDateTime(t["timstamp"]);
				string t1 =odt.ToShortTimeString();
				
				string idstr = "["+TodaysID+"] ";
				if(!CNN.TodaysIDinOrderList)
					idstr = "";
				
				// Button text: time and type name, then "[TodaysID] $amount", then the description
				// and waiter on their own lines when they are not blank.
				string str = t1+" "+TypeName +GlobalConstants.CRLF+idstr+string.Format("{0:$0.00}",DishPriceAmount)
					+ (desc.Trim().Length> 0 ?GlobalConstants.CRLF+desc:"")
					+ (wname.Trim().Length>0? GlobalConstants.CRLF + wname:"");
				
				// Adds the paid amount after the total, e.g. "$25.00(20.00)".
				if(CNN.ShowPaidInOrderList)
				{
					str = t1+" "+TypeName +GlobalConstants.CRLF+idstr+string.Format("{0:$0.00}",DishPriceAmount)
						+"("+string.Format("{0:0.00}",Convert.ToDouble(t["paidamount"]))+")"
						+ (desc.Trim().Length> 0 ?GlobalConstants.CRLF+desc:"")
						+ (wname.Trim().Length>0? GlobalConstants.CRLF + wname:"");
				}
				// Clears desc before the next row builds its own.
				desc = string.Empty;
				
				Button btn = new Button();
				Size sz = new Size(W,H);
				bool blnStatus = CNN.GetBoolean(t["paystatus"]);
				// Orders of type 0 with a delivery charge get the configured named colour;
				// FromName returns an unknown colour for an unrecognised name.
				if(ordertype == 0 && Convert.ToDouble(t["dcharge"]) > 0.01 && CNN.OrderColorForDeliFeeNotZero.Trim() != "")
				{
					Color orderColor =  System.Drawing.Color.FromName(CNN.OrderColorForDeliFeeNotZero.Trim());
					// The click and hover handlers parse the button's Name as an order id, so the
					// id string passed here must end up as that Name.
					CNN.SetMyButton(btn,OrderID.ToString(),str,XPos,YPos,sz,btnIndex,System.Windows.Forms.FlatStyle.Flat,orderColor);
				}
				else
				{
					CNN.SetMyButton(btn,OrderID.ToString(),str,XPos,YPos,sz,btnIndex,System.Windows.Forms.FlatStyle.Flat) ;
				}
				// Colour priority: voided dishes first, then a voided order, then unpaid orders
				// coloured by setcolor, and paid orders last.
				if(someisv)
				{
					btn.BackColor = mycolors[2];
					btn.ForeColor = mycolors[0];
				}
				else if(isv)
				{
					btn.BackColor = mycolors[4];
				}
				else if(!blnStatus)
				{
					setcolor(btn,t);
				}
				else
				{
					btn.BackColor = finishedcolor;
				}
				btn.Font = new System.Drawing.Font("Arial", (float)9.5, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);	
				PalOrder.Controls.Add(btn);
				
				btn.Click+=new EventHandler(Mybuton_click);
				btn.MouseHover += new EventHandler(Mybuton_MouseHover);
				btn.MouseLeave+=new EventHandler(Mybuton_MouseLeave);
				btnIndex++;
			}
		}

		/// <summary>
		/// Returns the Street of the first customer with this phone and a non-empty street, ordered
		/// by street then customer id descending. Returns an empty string when there is none.
		/// </summary>
		private string GetAddressByPhone(string phonenum)
		{
			System.Data.DataTable dt1 = new DataTable();
			System.Data.DataRow t2;
			int icustomerCount = 0;
			IDbConnection conn=CommonBase.GlobalLib.InitDB(CNN.GetConnectionString());
			// Doubles single quotes so the number can sit inside the quoted SQL literal.
			string safephone = (phonenum ?? string.Empty).Replace("'", "''");
			string sql="SELECT DISTINCT *  FROM Customer where phone1= '"+ safephone  + "'  and  street <>'' order by  Street desc , CustomerID desc";
			try
			{
				dt1=CommonBase.GlobalLib.TableFill(conn,sql,null);
			}
			finally
			{
				conn.Close();
			}
			if(dt1 != null) 
				icustomerCount = dt1.Rows.Count;
			if(dt1 == null || icustomerCount ==0)
				return "";
			t2 = null;
			t2 = dt1.Rows[0];
			return t2["Street"].ToString();
		}

		/// <summary>
		/// Colour for unpaid orders: Chocolate when finished and the check is printed, mycolors[1]
		/// when finished only, mycolors[0] otherwise. These match the legend set in the
		/// constructor.
		/// </summary>
		protected virtual void setcolor(Button mybutton,DataRow myDataRow)
		{
			bool isPrintedCheck = CNN.GetBoolean(myDataRow["IsPrintChecked"]);
            if (CNN.GetBoolean(myDataRow["finished"]))
			{
				if(isPrintedCheck)
					mybutton.BackColor = Color.Chocolate;
				else
					mybutton.BackColor = mycolors[1];
			}
			else
			{
				mybutton.BackColor = mycolors[0];
			}
		}


		/// <summary>
		/// modify
		/// </summary>
		/// <param name="oid"> select orderID
		/// </param>
		protected virtual void modify(int oid)
		{
		}


		/// <summary>
		/// Gives the previously highlighted radio back its normal Plum colour and highlights the
		/// sender. The sender must be a RadioButton.
		/// </summary>
		public void setrdcolor(Object sender){
			System.Windows.Forms.RadioButton rb = (RadioButton) sender;
			if(this.sebutton != null) this.sebutton.BackColor = this.rcolor;
			this.sebutton = rb;
			this.sebutton.BackColor = this.srcolor;
		}

		/// <summary>
		/// Selecting another radio raises CheckedChanged on both the radio losing the check and the
		/// one gaining it. Each handler changes conditionint only when its own radio is checked,
		/// but searches either way.
		/// </summary>
		private void rdall_CheckedChanged(object sender, System.EventArgs e)
		{
			this.setrdcolor(sender);
			if(this.rdall.Checked) this.conditionint = 0;
			this.searchorder(condistions[conditionint]);
		}
		/// <summary>
		/// Closes and then disposes the form, so it cannot be shown again.
		/// </summary>
		private void formfinished()
		{
			Close();
			this.Dispose(true);
		}
		/// <summary>
		/// Clears the shared customer name before the form closes.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
            CommonBase.GlobalConstants.strCustomerName = "";
            formfinished();
        }

		/// <summary>
		/// Delivery filter, index 1 (OrderType=0). Under the BUFF edition with menu 3 disabled this
		/// radio was relabelled on load and selects index 5 instead.
		/// </summary>
		private void rdDL_CheckedChanged(object sender, System.EventArgs e)
		{
			this.setrdcolor(sender);
			if(this.rdDL.Checked) 
			{
				this.conditionint = 1;
				if(CNN.sAppEdition == "BUFF" && CNN.isMainMenuDisable(3))
				{
					this.conditionint = 5;
				}
			}
			this.searchorder(condistions[conditionint]);
		}

		/// <summary>
		/// Index 2 (OrderType=1); remapped to index 5 when menu 4 is disabled under BUFF.
		/// </summary>
		private void rdEI_CheckedChanged(object sender, System.EventArgs e)
		{
			this.setrdcolor(sender);
			if(this.rdEI.Checked)
			{
				this.conditionint = 2;
				if (CNN.sAppEdition == "BUFF" && CNN.isMainMenuDisable(4))
				{
					this.conditionint = 5;
				}
			}
			this.searchorder(condistions[conditionint]);
		}

		/// <summary>
		/// Index 3 (OrderType=2); remapped to index 5 when menu 1 is disabled under BUFF.
		/// </summary>
		private void rdWT_CheckedChanged(object sender, System.EventArgs e)
		{
			this.setrdcolor(sender);
			if(this.rdWT.Checked)
			{
				this.conditionint = 3;
				if (CNN.sAppEdition == "BUFF" && CNN.isMainMenuDisable(1))
				{
					this.conditionint = 5;
				}
			}
			this.searchorder(condistions[conditionint]);
		}

		private void Chb_CheckedChanged(object sender, System.EventArgs e)
		{
			this.searchorder(condistions[conditionint]);
		}
		private void Serving_CheckedChanged(object sender, System.EventArgs e)
		{
			this.searchorder(condistions[conditionint]);
		}
		/// <summary>
		/// Searches by TodaysID, or by order time when TodaysID is hidden. Input is parsed as an
		/// integer first, so non-digits reach the "Must input a number" message.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			if(txtOrderID.Text==string.Empty)
			{
				MessageBox.Show("ID cannot be empty");
				return;
			}
			try
			{
				int i = Int32.Parse(txtOrderID.Text);
				string conditionstr = condistions[conditionint]+" and TodaysID=" +i;
				if(!CNN.TodaysIDinOrderList)
				{
					if(txtOrderID.Text.Trim().Length < 3)
					{
						MessageBox.Show("Must input a Time,ex: 1105 for 11:05");
						txtOrderID.Clear();
						return ;
					}
					// Splits "1105" into hour "11" and minute "05", then keeps orders whose short
					// time string contains "11:05".
					string s1 = txtOrderID.Text.Trim();
					string minutestr = s1.Substring(s1.Length-2,2);
					string hourstr = s1.Substring(0,s1.Length-2);
					DataRow[] dra= orderTable.Select(condistions[conditionint]);
					string orderids = "";
					for(int j = 0; j< dra.Length;j++)
					{
						DateTime dt1 = Convert.ToDateTime(dra[j]["timstamp"]);
						string shorttimestr = dt1.ToShortTimeString();
						if(shorttimestr.IndexOf( hourstr + ":"+minutestr) != -1)
						{
							orderids = orderids + " OrderID=" + dra[j]["OrderID"].ToString()+" |";  
						}
					}
					// " OrderID=12 | OrderID=15 |" loses its trailing bar and becomes " OrderID=12
					// or  OrderID=15 ". With no matches, only the type condition remains, so every
					// order of that type is shown.
					if(orderids.Length > 0)
						orderids = orderids.Trim(new char[1]{'|'});
					orderids = orderids.Replace("|"," or ");
					conditionstr = condistions[conditionint];
					if(orderids.Length> 0)
					{
						conditionstr = conditionstr + " and ("+orderids+")";
					}
				}
				searchorder(conditionstr);
			}catch(Exception)
			{
				MessageBox.Show("Must input a number");
			}
			// Input is cleared whatever the outcome.
			txtOrderID.Clear();
		}

		/// <summary>
		/// Keypad digits are appended to the search box; the search buttons read it.
		/// </summary>
		private void addinput(string s)
		{
			this.txtOrderID.Text +=s;
		}
		private void addinput(int i)
		{
			this.txtOrderID.Text +=i.ToString();
		}




		private void btn1_Click(object sender, System.EventArgs e)
		{
			addinput(1);
		}

		private void btn2_Click(object sender, System.EventArgs e)
		{
			addinput(2);
		}

		private void btn3_Click(object sender, System.EventArgs e)
		{
			addinput(3);
		}

		private void btn4_Click(object sender, System.EventArgs e)
		{
			addinput(4);
		}

		private void btn5_Click(object sender, System.EventArgs e)
		{
			addinput(5);
		}

		private void btn6_Click(object sender, System.EventArgs e)
		{
			addinput(6);
		}

		private void btn7_Click(object sender, System.EventArgs e)
		{
			addinput(7);
		}

		private void btn8_Click(object sender, System.EventArgs e)
		{
			addinput(8);
		}

		private void btn9_Click(object sender, System.EventArgs e)
		{
			addinput(9);
		}

		private void btn0_Click(object sender, System.EventArgs e)
		{
			addinput(0);
		}

		private void bnClear_Click(object sender, System.EventArgs e)
		{
			this.txtOrderID.Clear();
		}

		/// <summary>
		/// Picking a date reloads both tables for that day before filtering, since the history
		/// check depends on datestr.
		/// </summary>
		private void mc1_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			System.Windows.Forms.MonthCalendar mc = (System.Windows.Forms.MonthCalendar)sender;
			this.datestr = mc.SelectionEnd;
			this.initdatabase();
			this.searchorder(condistions[conditionint]);
		}


		/// <summary>
		/// No-sale action: opens the cash drawer and logs it through AddRecordToTable. When cashier
		/// passwords are required, a logged-in cashier is logged as -1; otherwise the drawer opens
		/// only for the role and waiter combinations tested below.
		/// </summary>
		private void bnNS_Click(object sender, System.EventArgs e)
		{
			if(GlobalConstants.blnRequiredPasswordForCashier)
			{
				if(!GlobalConstants.blnCashierLogin)
				{
					frmLogin frml = new frmLogin();
					frml.ShowDialog();
					int waiterid = frml.WaiterID;
					int roleid = frml.role;
					frml.Dispose();
					if(roleid == 3 || (roleid == 0 && (waiterid == 0 || (waiterid > 0 && GlobalConstants.blnManagerCanLoginAsCashier ) )) || (roleid == 1 && CNN.IsWaiterTempCashier))
					{
						CNN.opencashdrawer();
						AddRecordToTable(waiterid);
					}
				}
				else
				{
					CNN.opencashdrawer();
					AddRecordToTable(-1);
				}
			}
			else
			{
                // Without a password the record uses waiter 0. With one, waiter -1 or roles 4 and
                // 2 cancel before the drawer opens.
                int waiterid = 0;
                if(CNN.NoSaleRequiredPassword)
                {
                    frmLogin frml = new frmLogin();
                    frml.ShowDialog();
                    waiterid = frml.WaiterID;
                    if(waiterid == -1|| frml.role == 4 || frml.role == 2)
                    {
                        frml.Dispose();
                        return;
                    }
                    frml.Dispose();
                }
				CNN.opencashdrawer();
				AddRecordToTable(waiterid);
			}
		}

		private void bnSearchphone_Click(object sender, System.EventArgs e)
		{
			// Matches the customer's phone1 exactly, with single quotes in the typed text doubled.
			string conditionstr = condistions[conditionint]+" and phone1='"+ txtOrderID.Text.Replace("'", "''") + "'";
			searchorder(conditionstr);
		}

		/// <summary>
		/// Locks the type radios shown at start and the calendar; rdBU, rdT6 and rdT7 stay enabled.
		/// </summary>
		protected void disableselctions()
		{
			rdall.Enabled = false;
			rdDL.Enabled = false;
			rdEI.Enabled = false;
			rdWT.Enabled = false;
			mc1.Enabled = false;
			rdPU.Enabled = false;

		}
		/// <summary>
		/// Passes the clicked order's id, read from the button's Name, to the virtual modify.
		/// </summary>
		private void Mybuton_click(object sender, System.EventArgs e)
		{
			int oid = Int32.Parse(((Button)sender).Name);
			modify(oid);
        }

		/// <summary>
		/// Fills the info label and moves it into the panel, placing it right of and below the
		/// button unless it would overflow. Example: a button at X 600 with a 200-wide label in a
		/// 700-wide panel gives 600+80+200 = 880 &gt; 700, so Left = 600-200+40 = 440.
		/// </summary>
		private void Mybuton_MouseHover(object sender, System.EventArgs e)
		{
			int oid = Int32.Parse(((Button)sender).Name);

			this.lbOrderInfo.Text = GetOrderDetailString(oid);
			this.lbOrderInfo.Parent = PalOrder;
			this.lbOrderInfo.BringToFront();

			Point mypoint = ((Button)sender).Location;
			if(mypoint.X+80+this.lbOrderInfo.Width>this.PalOrder.Size.Width)
				this.lbOrderInfo.Left = mypoint.X - this.lbOrderInfo.Width + 40;
			else
				this.lbOrderInfo.Left = mypoint.X + 80;
			if (mypoint.Y + 50 + this.lbOrderInfo.Height > this.PalOrder.Size.Height)
				this.lbOrderInfo.Top = mypoint.Y - this.lbOrderInfo.Height + 46;
			else
				this.lbOrderInfo.Top = mypoint.Y + 50;
			this.lbOrderInfo.Visible = true;
		}
		/// <summary>
		/// Hides the info label when the pointer leaves a button.
		/// </summary>
		protected void Mybuton_MouseLeave(object sender, System.EventArgs e)
		{
			this.lbOrderInfo.Text = string.Empty;
			this.lbOrderInfo.Visible = false;
		}
        /// <summary>
        /// Builds the hover text: an "Order #" line when TodaysID is shown, then one "quantity memo
        /// x dish" line for each detail row not marked deleted. Also resizes lbOrderInfo as a side
        /// effect.
        /// </summary>
        private string GetOrderDetailString(int OrderID)
        {
            string orderstr = string.Empty;

            string sql;
            string memo = "";
            System.Data.IDbConnection conn;
            System.Data.DataTable OrderDetailTable = new DataTable();
            DataTable dtOrder = new DataTable();

            conn = CommonBase.GlobalLib.InitDB(CNN.GetConnectionString());

            #region "Order"
            // Adds a literal column from GlobalFunctions.GuidAvoidCache to the select list.
            sql = "select orders.*, '" + GlobalFunctions.GuidAvoidCache() + "' from orders where OrderID=" + OrderID;
            dtOrder = CommonBase.GlobalLib.TableFill(conn, sql, null);
            // Falls back to ordershistory when the order is not among live orders. The order must
            // be found in one of the two tables, since its first row is read directly.
            if (CNN.AutoPostHistory && dtOrder.Rows.Count == 0)
            {
                sql = "select ordershistory.*, '" + GlobalFunctions.GuidAvoidCache() + "' from ordershistory where OrderID=" + OrderID;
                dtOrder = CommonBase.GlobalLib.TableFill(conn, sql, null);
            }
            #endregion

            CNN.GetOrderDetailInfo(ref conn, OrderID, ref OrderDetailTable);

            string Invoicestr = "";

            string dishname = "";

            orderstr = "Order #: " + Convert.ToString(dtOrder.Rows[0]["TodaysID"]) + "\r\n";
            if (!CNN.TodaysIDinOrderList) orderstr = string.Empty;
            foreach (DataRow invrow in OrderDetailTable.Rows)
            {
                if(CNN.GetBoolean(invrow["deleted"]))
                {
					continue;
                }
                CNN.getDishName(Convert.ToString(invrow["DishID"]), CNN.langstr, ref dishname);
  				memo = CNN.get_DishDesc(Convert.ToString(invrow["DishID"]));
				Invoicestr = orderstr + Convert.ToString(invrow["quantity"]) + memo+" x " + dishname + "\r\n";
				orderstr = Invoicestr;
			}
				conn.Close();

				// Height counts every detail row, deleted ones included: 1 row gives 20*(1+2) = 60
				// pixels and 5 rows give 100.
				int displaycount = OrderDetailTable.Rows.Count;

				if(displaycount<3) 
					lbOrderInfo.Height = 20*(displaycount+2);
				else
					lbOrderInfo.Height = 20*displaycount;
				dtOrder.Dispose();
				OrderDetailTable.Dispose();

				return orderstr;
			
		}
		private void PalOrder_Paint(object sender, PaintEventArgs e)
		{

		}
		/// <summary>
		/// Parses the order id from the button's Name, then shows frmtypemove modally and disposes
		/// it once closed.
		/// </summary>
		private void Mybuton_mousedown(object sender, MouseEventArgs e)
		{
			int oid = Int32.Parse(((Button)sender).Name);
			frmtypemove a = new frmtypemove();
			a.ShowDialog();
			a.Dispose();
		}

		private void GroupBox2_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Index 4 (OrderType=3); remapped to index 5 when menu 2 is disabled under BUFF.
		/// </summary>
		private void rdPU_CheckedChanged(object sender, System.EventArgs e)
		{
			this.setrdcolor(sender);
			if(this.rdPU.Checked) 
			{
				this.conditionint = 4;
				if (CNN.sAppEdition == "BUFF" && CNN.isMainMenuDisable(2))
				{
					this.conditionint = 5;
				}
			}
			this.searchorder(condistions[conditionint]);
		}

		/// <summary>
		/// Index 5 (OrderType=4).
		/// </summary>
		private void rdBU_CheckedChanged(object sender, System.EventArgs e)
		{
			this.setrdcolor(sender);
			if(this.rdBU.Checked) 
				this.conditionint = 5;
			this.searchorder(condistions[conditionint]);
		}

		/// <summary>
		/// Index 7 (OrderType=6).
		/// </summary>
		private void rdT6_CheckedChanged(object sender, System.EventArgs e)
		{
			this.setrdcolor(sender);
			if(this.rdT6.Checked) 
				this.conditionint = 7;
			this.searchorder(condistions[conditionint]);
		}

		/// <summary>
		/// Inserts a CashierOpenInfo row with order id 0, zero paid and change amounts, the given
		/// waiter id and CNN.cashierid. Insert errors are discarded.
		/// </summary>
		public void AddRecordToTable(int loginid)
		{
			string sql;
			IDbConnection conn=CommonBase.GlobalLib.InitDB(CNN.GetConnectionString());
			sql="insert into CashierOpenInfo(OrderID, Timstamp, WaiterID, PaidAmount, ChangeAmount, CashierID) " 
				+"values(0,CURRENT_TIMESTAMP,"+String.Format("{0}",loginid ) +",0,0,"+String.Format("{0}",CNN.cashierid )+")";
			try
			{
				GlobalLib.UpdateDB(conn,sql,null);
			}
			catch
			{
			}
			conn.Close();
		}

        /// <summary>
        /// ShowButt hides this button on the last page, so PageNum only moves past the last page
        /// while the list is shrinking.
        /// </summary>
        private void bnNextPage_Click(object sender, EventArgs e)
        {
            PageNum++;
            searchorder(condistions[conditionint]);
        }

        /// <summary>
        /// Hidden on page 1 by ShowButt, which keeps PageNum at 1 or more.
        /// </summary>
        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            PageNum--;
            searchorder(condistions[conditionint]);
        }

        private void Label2_Click(object sender, EventArgs e)
        {

        }

		/// <summary>
		/// Index 8 (OrderType=7); this radio is shown only when Orderenname[7] and PhoneInChangeTo
		/// are both set.
		/// </summary>
		private void rdT7_CheckedChanged(object sender, EventArgs e)
		{
			this.setrdcolor(sender);
			if(this.rdT7.Checked) 
				this.conditionint = 8;
			this.searchorder(condistions[conditionint]);
		}

    }

}
