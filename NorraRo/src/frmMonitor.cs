/*
 * Runs a kitchen monitor screen that shows today's finished or paid orders as a grid of tiles,
 * each tile a header button above a list of the order's dishes. On Load and Activated the form
 * sizes its panels, builds a blank grid in ShowBk and calls init, which fills the order, invoice
 * and pending-dish tables in initdatabase. It then filters them through searchorder into ShowButt
 * and fills the totals list in showListTotal. The radio buttons, the language toggle and a timer
 * that polls three database counts every 8 seconds reload the tables. The order-type buttons and
 * the paging buttons only re-filter what is already loaded. Tapping a dish line cycles its cook
 * status, both in the list text and in the orderdetails table, and the owner-drawn list colours
 * each line by that status.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

using Common;
using LanriRo;

#endregion Using Directives

namespace NorraRo
{
  /// <summary>
  /// Every redraw reads the three in-memory DataTables below. Only init refills them from the
  /// database, and init is called from the radio handlers, Activated, the language toggle and the
  /// timer.
  /// </summary>
  public class frmMonitor : Form
   {
     private Button btExit;
     /// <summary>
     /// Holds the live order tiles that ShowButt rebuilds. palbk sits underneath it at the same
     /// size and position and holds the blank grid from ShowBk.
     /// </summary>
     private Panel PalOrderList;
     private Panel palOp;
     private RadioButton rdALL;
     private RadioButton rdPAID;
     private RadioButton rdFINISH;
     private RadioButton rdACTIVE;
     internal Button BtLang;
     /// <summary>
     /// Enabled with an 8000 ms interval in InitializeComponent. Each tick runs timer1_Tick.
     /// </summary>
     private Timer timer1;
     private Panel palbk;
     /// <summary>
     /// A hidden settings panel. btSys shows it and btHide hides it. It carries the order-type
     /// toggles, the filter radios, language, home, management and exit.
     /// </summary>
     private Panel palSys;
     protected Button btnPrevPage;
     protected Button bnNextPage;
     protected Button btSysMana;
     protected Button btSys;
     internal Button btHide;
     private ListBox listTotal;
     internal Button btTotal;
     protected CheckBox ChDelivery;
     protected CheckBox chPickUp;
     protected CheckBox chWait;
     protected CheckBox chDineIn;
     internal Button htHome;

     private System.ComponentModel.IContainer components = null;
     public int OrderType = 0;
     /// <summary>
     /// Filled by initdatabase with orders joined to customer. ShowButt and showListTotal select
     /// from it in memory.
     /// </summary>
     protected DataTable orderTable = new DataTable();
     protected DataTable orderDetailTable = new DataTable();
     /// <summary>
     /// Holds invoice rows with OpTag = 1 for the loaded orders. ShowButt reads voidflag from it
     /// and passes the order's rows to CNN.tamount.
     /// </summary>
     protected DataTable InvoiceTable = new DataTable();
     protected DataTable IsvoidTable = new DataTable();
     /// <summary>
     /// Index into condistions. It starts at 1, matching the ACTIVE radio that Load checks.
     /// </summary>
     public int conditionint = 1;
     protected DateTime datestr;
     // 0 按钮背景色：黄色
     // 1 该订单未完成，出菜单未打印：粉色
     // 2 Voided订单：蓝色
     // 5 白色
     public Color[] mycolors = new Color[] { Color.GreenYellow, Color.Pink, Color.Blue, 
             Color.Salmon, Color.DarkTurquoise, Color.White, Color.LightBlue, Color.Plum, Color.BurlyWood};
     // 进 monitor 表单，初始时筛选
     public string[] condistions = new string[] { "true", "CookStatus=0", "CookStatus=1", "Paystatus=1" };
     /// <summary>
     /// A 1-based page number. In this form it is changed only by the Prev and Next buttons.
     /// </summary>
     protected int PageNum = 1;
     /// <summary>
     /// The indent placed before each special line under a dish in GetOrderDetailString.
     /// </summary>
     private String strBlankBeforeSpec = "    ";
     /// <summary>
     /// The highest finished OrderID seen by the last poll. It stays -1 until Load takes the first
     /// reading.
     /// </summary>
     private int LastOrderID = -1;
     /// <summary>
     /// Today's order count and pending dish quantity from the last poll. timer1_Tick compares
     /// fresh values against them.
     /// </summary>
     private int kitchenOrders = 0;
     private int kitchenDishs = 0;
     /// <summary>
     /// Loaded in Load from a relative file name and played whenever the timer sees a change.
     /// </summary>
     private SoundPlayer simpleSound;
     /// <summary>
     /// Defaults only. Activated overwrites both sizes from config each time the form is activated.
     /// </summary>
     public int TitleFontSize = 14;
     public int DishFontSize = 16;
     /// <summary>
     /// Never added to a Controls collection here. It only carries the tick image that Load reads
     /// and setOdTypeBt puts on the checked order-type buttons.
     /// </summary>
     internal PictureBox pbYes = new PictureBox();

    public frmMonitor()
    {
      InitializeComponent();
    }

    protected override CreateParams CreateParams
    {
      get
      {
          // CreateParams is read when the window handle is created, so the extra extended style
          // bit is added only to windows created while CNN.EnableDoubleBuffer is set.
          CreateParams result = base.CreateParams;
          if(CNN.EnableDoubleBuffer)
          result.ExStyle |= 0x02000000;
          return result;
      }
    }

    /// <summary>
    /// components owns timer1, which is created with this.components, so disposing it also stops
    /// and releases the timer. The base call disposes the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the initial layout and wires the handlers, but Load and ShowBk move and resize the
    /// panels, listTotal and btTotal afterwards. The four order-type check buttons get Checked =
    /// true before their CheckedChanged handlers are attached, so no filtering runs here. No radio
    /// starts checked, which is why Load's rdACTIVE.Checked = true raises an event.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.btExit = new Button();
      this.PalOrderList = new Panel();
      this.bnNextPage = new Button();
      this.btnPrevPage = new Button();
      this.palOp = new Panel();
      this.btSys = new Button();
      this.BtLang = new Button();
      this.rdPAID = new RadioButton();
      this.rdFINISH = new RadioButton();
      this.rdACTIVE = new RadioButton();
      this.rdALL = new RadioButton();
      this.btSysMana = new Button();
      this.timer1 = new Timer(this.components);
      this.palbk = new Panel();
      this.palSys = new Panel();
      this.htHome = new Button();
      this.chPickUp = new CheckBox();
      this.chWait = new CheckBox();
      this.chDineIn = new CheckBox();
      this.ChDelivery = new CheckBox();
      this.btHide = new Button();
      this.listTotal = new ListBox();
      this.btTotal = new Button();
      this.palOp.SuspendLayout();
      this.palSys.SuspendLayout();
      this.SuspendLayout();
      // 
      // btExit
      // 
      this.btExit.BackColor = Color.FromArgb(128, 128, 255);
      this.btExit.FlatStyle = FlatStyle.Flat;
      this.btExit.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.btExit.Location = new Point(167, 247);
      this.btExit.Name = "btExit";
      this.btExit.Size = new Size(80, 55);
      this.btExit.TabIndex = 9;
      this.btExit.Text = "Exit";
      this.btExit.UseVisualStyleBackColor = false;
      this.btExit.Click += new EventHandler(this.btExit_Click);
      // 
      // PalOrderList
      // 
      this.PalOrderList.BorderStyle = BorderStyle.FixedSingle;
      this.PalOrderList.Location = new Point(12, 11);
      this.PalOrderList.Name = "PalOrderList";
      this.PalOrderList.Size = new Size(494, 579);
      this.PalOrderList.TabIndex = 10;
      // 
      // bnNextPage
      // 
      this.bnNextPage.BackColor = Color.BurlyWood;
      this.bnNextPage.Cursor = Cursors.Hand;
      this.bnNextPage.FlatStyle = FlatStyle.Flat;
      this.bnNextPage.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.bnNextPage.ImeMode = ImeMode.NoControl;
      this.bnNextPage.Location = new Point(83, 3);
      this.bnNextPage.Name = "bnNextPage";
      this.bnNextPage.Size = new Size(80, 50);
      this.bnNextPage.TabIndex = 118;
      this.bnNextPage.Text = "Next Page";
      this.bnNextPage.UseVisualStyleBackColor = false;
      this.bnNextPage.Click += new EventHandler(this.bnNextPage_Click);
      // 
      // btnPrevPage
      // 
      this.btnPrevPage.BackColor = Color.BurlyWood;
      this.btnPrevPage.Cursor = Cursors.Hand;
      this.btnPrevPage.FlatStyle = FlatStyle.Flat;
      this.btnPrevPage.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.btnPrevPage.ImeMode = ImeMode.NoControl;
      this.btnPrevPage.Location = new Point(0, 3);
      this.btnPrevPage.Name = "btnPrevPage";
      this.btnPrevPage.Size = new Size(80, 50);
      this.btnPrevPage.TabIndex = 119;
      this.btnPrevPage.Text = "Prev Page";
      this.btnPrevPage.UseVisualStyleBackColor = false;
      this.btnPrevPage.Click += new EventHandler(this.btnPrevPage_Click);
      // 
      // palOp
      // 
      this.palOp.Controls.Add(this.btSys);
      this.palOp.Controls.Add(this.bnNextPage);
      this.palOp.Controls.Add(this.btnPrevPage);
      this.palOp.Location = new Point(695, 521);
      this.palOp.Name = "palOp";
      this.palOp.Size = new Size(252, 58);
      this.palOp.TabIndex = 11;
      // 
      // btSys
      // 
      this.btSys.BackColor = Color.FromArgb(128, 128, 255);
      this.btSys.Cursor = Cursors.Hand;
      this.btSys.FlatStyle = FlatStyle.Flat;
      this.btSys.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.btSys.ImeMode = ImeMode.NoControl;
      this.btSys.Location = new Point(166, 3);
      this.btSys.Name = "btSys";
      this.btSys.Size = new Size(80, 50);
      this.btSys.TabIndex = 120;
      this.btSys.Text = "System";
      this.btSys.UseVisualStyleBackColor = false;
      this.btSys.Click += new EventHandler(this.btSys_Click);
      // 
      // BtLang
      // 
      this.BtLang.BackColor = Color.BurlyWood;
      this.BtLang.FlatStyle = FlatStyle.Flat;
      this.BtLang.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.BtLang.ImageAlign = ContentAlignment.MiddleLeft;
      this.BtLang.ImeMode = ImeMode.NoControl;
      this.BtLang.Location = new Point(167, 64);
      this.BtLang.Name = "BtLang";
      this.BtLang.RightToLeft = RightToLeft.Yes;
      this.BtLang.Size = new Size(80, 55);
      this.BtLang.TabIndex = 125;
      this.BtLang.Text = "Eng&lish/中文";
      this.BtLang.TextAlign = ContentAlignment.MiddleRight;
      this.BtLang.UseVisualStyleBackColor = false;
      this.BtLang.Click += new EventHandler(this.BtLang_Click);
      // 
      // rdPAID
      // 
      this.rdPAID.Appearance = Appearance.Button;
      this.rdPAID.FlatStyle = FlatStyle.System;
      this.rdPAID.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.rdPAID.Location = new Point(84, 125);
      this.rdPAID.Name = "rdPAID";
      this.rdPAID.Size = new Size(80, 55);
      this.rdPAID.TabIndex = 124;
      this.rdPAID.TabStop = true;
      this.rdPAID.Text = "PAID";
      this.rdPAID.TextAlign = ContentAlignment.MiddleCenter;
      this.rdPAID.UseVisualStyleBackColor = true;
      this.rdPAID.CheckedChanged += new EventHandler(this.rdPAID_CheckedChanged);
      // 
      // rdFINISH
      // 
      this.rdFINISH.Appearance = Appearance.Button;
      this.rdFINISH.FlatStyle = FlatStyle.System;
      this.rdFINISH.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.rdFINISH.Location = new Point(84, 64);
      this.rdFINISH.Name = "rdFINISH";
      this.rdFINISH.Size = new Size(80, 55);
      this.rdFINISH.TabIndex = 123;
      this.rdFINISH.TabStop = true;
      this.rdFINISH.Text = "FINISH";
      this.rdFINISH.TextAlign = ContentAlignment.MiddleCenter;
      this.rdFINISH.UseVisualStyleBackColor = true;
      this.rdFINISH.CheckedChanged += new EventHandler(this.rdFINISH_CheckedChanged);
      // 
      // rdACTIVE
      // 
      this.rdACTIVE.Appearance = Appearance.Button;
      this.rdACTIVE.FlatStyle = FlatStyle.System;
      this.rdACTIVE.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.rdACTIVE.Location = new Point(84, 3);
      this.rdACTIVE.Name = "rdACTIVE";
      this.rdACTIVE.Size = new Size(80, 55);
      this.rdACTIVE.TabIndex = 122;
      this.rdACTIVE.TabStop = true;
      this.rdACTIVE.Text = "ACTIVE";
      this.rdACTIVE.TextAlign = ContentAlignment.MiddleCenter;
      this.rdACTIVE.UseVisualStyleBackColor = true;
      this.rdACTIVE.CheckedChanged += new EventHandler(this.rdACTIVE_CheckedChanged);
      // 
      // rdALL
      // 
      this.rdALL.Appearance = Appearance.Button;
      this.rdALL.FlatStyle = FlatStyle.System;
      this.rdALL.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.rdALL.Location = new Point(84, 186);
      this.rdALL.Name = "rdALL";
      this.rdALL.Size = new Size(80, 55);
      this.rdALL.TabIndex = 121;
      this.rdALL.TabStop = true;
      this.rdALL.Text = "ALL";
      this.rdALL.TextAlign = ContentAlignment.MiddleCenter;
      this.rdALL.UseVisualStyleBackColor = true;
      this.rdALL.CheckedChanged += new EventHandler(this.rdALL_CheckedChanged);
      // 
      // btSysMana
      // 
      this.btSysMana.BackColor = Color.BurlyWood;
      this.btSysMana.Cursor = Cursors.Hand;
      this.btSysMana.FlatStyle = FlatStyle.Flat;
      this.btSysMana.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.btSysMana.ImeMode = ImeMode.NoControl;
      this.btSysMana.Location = new Point(167, 186);
      this.btSysMana.Name = "btSysMana";
      this.btSysMana.Size = new Size(80, 55);
      this.btSysMana.TabIndex = 120;
      this.btSysMana.Text = "System Management";
      this.btSysMana.UseVisualStyleBackColor = false;
      this.btSysMana.Click += new EventHandler(this.btSysMana_Click);
      // 
      // timer1
      // 
      this.timer1.Enabled = true;
      this.timer1.Interval = 8000;
      this.timer1.Tick += new EventHandler(this.timer1_Tick);
      // 
      // palbk
      // 
      this.palbk.BorderStyle = BorderStyle.FixedSingle;
      this.palbk.Location = new Point(521, 12);
      this.palbk.Name = "palbk";
      this.palbk.Size = new Size(42, 100);
      this.palbk.TabIndex = 12;
      // 
      // palSys
      // 
      this.palSys.Controls.Add(this.htHome);
      this.palSys.Controls.Add(this.chPickUp);
      this.palSys.Controls.Add(this.chWait);
      this.palSys.Controls.Add(this.chDineIn);
      this.palSys.Controls.Add(this.ChDelivery);
      this.palSys.Controls.Add(this.btHide);
      this.palSys.Controls.Add(this.btExit);
      this.palSys.Controls.Add(this.rdPAID);
      this.palSys.Controls.Add(this.BtLang);
      this.palSys.Controls.Add(this.rdFINISH);
      this.palSys.Controls.Add(this.btSysMana);
      this.palSys.Controls.Add(this.rdACTIVE);
      this.palSys.Controls.Add(this.rdALL);
      this.palSys.Location = new Point(682, 11);
      this.palSys.Name = "palSys";
      this.palSys.Size = new Size(250, 306);
      this.palSys.TabIndex = 13;
      this.palSys.Visible = false;
      // 
      // htHome
      // 
      this.htHome.BackColor = Color.BurlyWood;
      this.htHome.FlatStyle = FlatStyle.Flat;
      this.htHome.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.htHome.ImageAlign = ContentAlignment.MiddleLeft;
      this.htHome.ImeMode = ImeMode.NoControl;
      this.htHome.Location = new Point(167, 4);
      this.htHome.Name = "htHome";
      this.htHome.RightToLeft = RightToLeft.Yes;
      this.htHome.Size = new Size(80, 55);
      this.htHome.TabIndex = 172;
      this.htHome.Text = "Home";
      this.htHome.UseVisualStyleBackColor = false;
      this.htHome.Click += new EventHandler(this.htHome_Click);
      // 
      // chPickUp
      // 
      this.chPickUp.Appearance = Appearance.Button;
      this.chPickUp.BackColor = Color.Transparent;
      this.chPickUp.Checked = true;
      this.chPickUp.CheckState = CheckState.Checked;
      this.chPickUp.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
      this.chPickUp.ImageAlign = ContentAlignment.TopLeft;
      this.chPickUp.ImeMode = ImeMode.NoControl;
      this.chPickUp.Location = new Point(3, 186);
      this.chPickUp.Name = "chPickUp";
      this.chPickUp.Size = new Size(80, 55);
      this.chPickUp.TabIndex = 171;
      this.chPickUp.Text = "Pick Up";
      this.chPickUp.TextAlign = ContentAlignment.MiddleCenter;
      this.chPickUp.UseVisualStyleBackColor = false;
      this.chPickUp.CheckedChanged += new EventHandler(this.chPickUp_CheckedChanged);
      // 
      // chWait
      // 
      this.chWait.Appearance = Appearance.Button;
      this.chWait.BackColor = Color.Transparent;
      this.chWait.Checked = true;
      this.chWait.CheckState = CheckState.Checked;
      this.chWait.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
      this.chWait.ImageAlign = ContentAlignment.TopLeft;
      this.chWait.ImeMode = ImeMode.NoControl;
      this.chWait.Location = new Point(3, 125);
      this.chWait.Name = "chWait";
      this.chWait.Size = new Size(80, 55);
      this.chWait.TabIndex = 170;
      this.chWait.Text = "Wait";
      this.chWait.TextAlign = ContentAlignment.MiddleCenter;
      this.chWait.UseVisualStyleBackColor = false;
      this.chWait.CheckedChanged += new EventHandler(this.chWait_CheckedChanged);
      // 
      // chDineIn
      // 
      this.chDineIn.Appearance = Appearance.Button;
      this.chDineIn.BackColor = Color.Transparent;
      this.chDineIn.Checked = true;
      this.chDineIn.CheckState = CheckState.Checked;
      this.chDineIn.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
      this.chDineIn.ImageAlign = ContentAlignment.TopLeft;
      this.chDineIn.ImeMode = ImeMode.NoControl;
      this.chDineIn.Location = new Point(3, 64);
      this.chDineIn.Name = "chDineIn";
      this.chDineIn.Size = new Size(80, 55);
      this.chDineIn.TabIndex = 169;
      this.chDineIn.Text = "Dine In";
      this.chDineIn.TextAlign = ContentAlignment.MiddleCenter;
      this.chDineIn.UseVisualStyleBackColor = false;
      this.chDineIn.CheckedChanged += new EventHandler(this.chDineIn_CheckedChanged);
      // 
      // ChDelivery
      // 
      this.ChDelivery.Appearance = Appearance.Button;
      this.ChDelivery.BackColor = Color.Transparent;
      this.ChDelivery.Checked = true;
      this.ChDelivery.CheckState = CheckState.Checked;
      this.ChDelivery.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
      this.ChDelivery.ImageAlign = ContentAlignment.TopLeft;
      this.ChDelivery.ImeMode = ImeMode.NoControl;
      this.ChDelivery.Location = new Point(3, 3);
      this.ChDelivery.Name = "ChDelivery";
      this.ChDelivery.Size = new Size(80, 55);
      this.ChDelivery.TabIndex = 168;
      this.ChDelivery.Text = "Delivery";
      this.ChDelivery.TextAlign = ContentAlignment.MiddleCenter;
      this.ChDelivery.UseVisualStyleBackColor = false;
      this.ChDelivery.CheckedChanged += new EventHandler(this.ChDelivery_CheckedChanged);
      // 
      // btHide
      // 
      this.btHide.BackColor = Color.BurlyWood;
      this.btHide.FlatStyle = FlatStyle.Flat;
      this.btHide.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
      this.btHide.ImageAlign = ContentAlignment.MiddleLeft;
      this.btHide.ImeMode = ImeMode.NoControl;
      this.btHide.Location = new Point(167, 125);
      this.btHide.Name = "btHide";
      this.btHide.RightToLeft = RightToLeft.Yes;
      this.btHide.Size = new Size(80, 55);
      this.btHide.TabIndex = 126;
      this.btHide.Text = "Hide";
      this.btHide.UseVisualStyleBackColor = false;
      this.btHide.Click += new EventHandler(this.btHide_Click);
      // 
      // listTotal
      // 
      this.listTotal.Font = new Font("Arial", 16F);
      this.listTotal.FormattingEnabled = true;
      this.listTotal.ItemHeight = 24;
      this.listTotal.Location = new Point(695, 440);
      this.listTotal.Name = "listTotal";
      this.listTotal.Size = new Size(252, 76);
      this.listTotal.TabIndex = 14;
      // 
      // btTotal
      // 
      this.btTotal.BackColor = Color.GreenYellow;
      this.btTotal.FlatStyle = FlatStyle.Flat;
      this.btTotal.Font = new Font("Arial", 14F);
      this.btTotal.ImageAlign = ContentAlignment.MiddleLeft;
      this.btTotal.ImeMode = ImeMode.NoControl;
      this.btTotal.Location = new Point(695, 378);
      this.btTotal.Name = "btTotal";
      this.btTotal.RightToLeft = RightToLeft.Yes;
      this.btTotal.Size = new Size(248, 55);
      this.btTotal.TabIndex = 127;
      this.btTotal.Text = "Total Items";
      this.btTotal.UseVisualStyleBackColor = false;
      this.btTotal.Click += new EventHandler(this.btTotal_Click);
      // 
      // frmMonitor
      // 
      this.AutoScaleDimensions = new SizeF(6F, 12F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(959, 603);
      this.ControlBox = false;
      this.Controls.Add(this.palSys);
      this.Controls.Add(this.btTotal);
      this.Controls.Add(this.listTotal);
      this.Controls.Add(this.palOp);
      this.Controls.Add(this.PalOrderList);
      this.Controls.Add(this.palbk);
      this.Name = "frmMonitor";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.Manual;
      this.Load += new EventHandler(this.frmMonitor_Load);
      this.Activated += new EventHandler(this.frmMonitor_Activated);
      this.palOp.ResumeLayout(false);
      this.palSys.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Application.Exit ends the whole application, not just this form.
    /// </summary>
    private void btExit_Click(object sender, EventArgs e)
    {
      Application.Exit();
    }

    /// <summary>
    /// setup the form by width, height, top, left, font, etc
    /// </summary>
    private void frmMonitor_Load(object sender, EventArgs e)
    {
      // The form is 10 px smaller than the configured window size. Both panels are then inset 5 px
      // and 5 px smaller again, so they cover the same area. With a width of 1024 the form is 1014
      // and each panel is 1009.
      this.Width = CNN.WinFormWidth - 10;
      this.Height = CNN.WinFormHeight - 10;

      PalOrderList.Width = this.Width - 5;
      PalOrderList.Height = this.Height - 5;
      PalOrderList.Top = 5;
      PalOrderList.Left = 5;

      palbk.Width = this.Width - 5;
      palbk.Height = this.Height - 5;
      palbk.Top = 5;
      palbk.Left = 5;

      // palOp is anchored to the bottom-right of PalOrderList with a 13 px bottom and 15 px right
      // margin. palSys is placed directly above palOp.
      palOp.Top = PalOrderList.Top + PalOrderList.Height - palOp.Height-13;
      palOp.Left = PalOrderList.Left + PalOrderList.Width - palOp.Width - 15;
      palSys.Top = palOp.Top - palSys.Height;
      palSys.Left = PalOrderList.Left + PalOrderList.Width - palSys.Width - 15;
      // The sound file name is relative, while the image below is built from the application base
      // directory.
      simpleSound = new SoundPlayer("msg.wav");
      string imagePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "style") + System.IO.Path.DirectorySeparatorChar;
      // Image.FromFile throws if the file is missing, and the rest of Load then does not run.
      pbYes.Image = Image.FromFile(imagePath + "pbYes.gif");
      // Setting Checked fires rdACTIVE_CheckedChanged, which runs init with the ACTIVE filter.
      rdACTIVE.Checked = true;
      // These baselines are taken at load so the first timer tick does not treat existing orders
      // as new.
      LastOrderID = getLastOrderID();
      kitchenOrders = getNewOrders();
      kitchenDishs = getKitchenDishs();
    }

    #region   初始化界面语言
    /// <summary>
    /// Re-reads every caption in the current language. The order-type buttons take their names from
    /// CNN.OrdertypeName with codes 0 to 3, the same codes searchorder excludes.
    /// </summary>
    private void setLang()
    {
        btExit.Text = CNN.funcLang("Exit");
        btnPrevPage.Text = CNN.funcLang("Prev Page");
        bnNextPage.Text = CNN.funcLang("Next Page");
        BtLang.Text = CNN.funcLang("English/中文");
        btSysMana.Text = CNN.funcLang("System Management");
        rdACTIVE.Text = CNN.funcLang("ACTIVE");
        rdFINISH.Text = CNN.funcLang("FINISH");
        rdPAID.Text = CNN.funcLang("PAID");
        rdALL.Text = CNN.funcLang("ALL");
        btHide.Text = CNN.funcLang("Hide");
        btSys.Text = CNN.funcLang("System");

        ChDelivery.Text = CNN.OrdertypeName(0);
        chDineIn.Text = CNN.OrdertypeName(1);
        chWait.Text = CNN.OrdertypeName(2);
        chPickUp.Text = CNN.OrdertypeName(3);
        htHome.Text = CNN.funcLang("Home");
    }
    #endregion


    /// <summary>
    /// activate event
    /// </summary>
    private void frmMonitor_Activated(object sender, EventArgs e)
    {
        // Activated fires each time the form regains focus, for example after a child form closes.
        // Config changes to columns and font sizes therefore take effect then, together with a
        // full grid rebuild and reload.
        CNN.MonitorCols = CNN.intConfig("MonitorCols");
        // A config value of 0 is treated as unset and replaced by the default. The same holds for
        // both font sizes below.
        if (CNN.MonitorCols == 0)
            CNN.MonitorCols = 4;

        TitleFontSize = CNN.intConfig("MonitorTitleFontSize");
        if (TitleFontSize == 0)
            TitleFontSize = 14;
        DishFontSize = CNN.intConfig("MonitorDishFontSize");
        if (DishFontSize == 0)
            DishFontSize = 16;

        // ShowBk runs before init so that listTotal.Width, which GetOrderDetailString uses for
        // line padding, matches the current column count.
        this.ShowBk();
        setLang();
        init();
    }

    #region   所有初始化，从数据库里读出数据，显示在界面
    /// <summary>
    /// When CNN.POSOrder is false nothing is reloaded, and the tiles and totals stay as they were.
    /// </summary>
    protected void init()
    {
        if (CNN.POSOrder)
        {
            initdatabase();
            // The index into condistions is 0 all, 1 active (CookStatus=0), 2 finished
            // (CookStatus=1), 3 paid. It is set by the radio buttons.
            searchorder(condistions[conditionint]);
            showListTotal();
        }
    }


    protected string filter()
    {
        // Only today's orders that are finished or paid are ever loaded. Every query here appends
        // this clause.
        return GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders() + " and (orders.finished = 1 or orders.paystatus = 1) ";
    }


    /// <summary>
    /// The invoice and dish queries repeat filter() in their subquery or join, so they cover the
    /// same orders as orderTable. The dish query also keeps only orders not fully cooked.
    /// </summary>
    protected void initdatabase()
    {
        MyDBC MyDB = new MyDBC();
        String strsql = "SELECT orders.*, customer.*  FROM  orders LEFT JOIN customer  ON orders.customerid= customer.customerid where " + filter() + " order by orders.OrderID";

        MyDB.TableFill(MyDB.Mysqlconn, strsql, ref orderTable);
        // The OrderID primary key allows lookups by order on the loaded table.
        orderTable.PrimaryKey = new DataColumn[] { orderTable.Columns["OrderID"] };


        strsql = "select invoice.*   from invoice  where  OpTag = 1 and OrderID in (SELECT OrderID FROM  orders  LEFT JOIN customer  ON orders.customerid= customer.customerid  where  " + filter() + ") ";

        MyDB.TableFill(MyDB.Mysqlconn, strsql, ref InvoiceTable);

        // Quantities are summed per dish over orders not fully cooked (cookstatus<>1), largest
        // first. Deleted details are left out.
        strsql = "select indexs, sum(orderdetails.quantity) as qty,orderdetails.DishID   from  orderdetails,orders where   orderdetails.orderid =orders.orderid and  orderdetails.deleted =0 and orders.cookstatus <>1 and  " + filter() + " group by  orderdetails.dishid order by qty desc,indexs";
        MyDB.TableFill(MyDB.Mysqlconn, strsql, ref orderDetailTable);
        // One connection serves all three fills and is closed only after the last of them.
        MyDB.Mysqlconn.Close();
        MyDB.Mysqlconn.Dispose();
        MyDB = null;
    }

    /// <summary>
    /// orderDetailTable already holds one row per DishID with its summed qty. This method only
    /// turns each row into a "qty x name" line and adds up the listed quantities. For example, rows
    /// of qty 3 and 2 give two lines and a total of 5.
    /// </summary>
    private void showListTotal()
    {
        listTotal.Items.Clear();
        string DishID;
        string disname;
        bool isHot;

        bool isSubItem;

        int total = 0;
        foreach (DataRow row in orderDetailTable.Rows)
        {
            DishID = Convert.ToString(row["DishID"]);
            disname = "";
            isHot = false;

            isSubItem = false;

            // disname and both flags are reset before each call, so a row never carries over the
            // previous dish's values through the ref arguments.
            CNN.getDishName(DishID, ref disname, ref isHot, ref isSubItem);
            CNN.ishot(ref disname);
       
                if (disname.Length > 1)
                {
                    // A name whose second-to-last character is ':' loses its last two characters,
                    // so "Soup:A" becomes "Soup". Names shorter than 2 characters are left as they
                    // are.
                    if (disname.Substring(disname.Length - 2, 1) == ":") disname = disname.Substring(0, disname.Length - 2);
                }

            if (isSubItem && isHot)
            {
                disname = GlobalConstants.preStringOfSubItem + disname;                
            }

            // Sub-items are listed and counted only when flagged hot. They also get the sub-item
            // prefix.
            if (!isSubItem || (isSubItem && isHot))
            {
                listTotal.Items.Add(Convert.ToString(row["qty"]) + " x " + disname);
                total += Convert.ToInt32(row["qty"]);
            }
        }

        // The order count uses the same CookStatus<>1 rule. It is stored in Tag for btTotal_Click
        // to hand to the totals form.
        DataRow[] myrows = orderTable.Select("CookStatus<>1", "orderid");
        // The order count takes every loaded order with CookStatus<>1, whatever the order-type
        // buttons show. With captions returned unchanged, 5 items over 3 orders reads "Total: 5
        // Items,3 Orders".
        btTotal.Text = CNN.funcLang("Total") + ": " + total.ToString().Trim() + " " + CNN.funcLang("Items") + "," + myrows.Length.ToString().Trim() + " " + CNN.funcLang("Orders");
        btTotal.Tag = myrows.Length;
    }


    /// <summary>
    /// 获取最大已完成订单号
    /// </summary>
    protected int getLastOrderID()
    {
        // This query does not use filter(), so it takes the highest finished OrderID from any day.
        MyDBC MyDB = new MyDBC();
        int MaxID = -1;
        // When no finished order exists, MaxID keeps -1 unless readfill sets it.
        String strsql = "SELECT max(orderID) as MaxID  FROM  orders  where  OrderID  > -1 and finished =1";
        MyDB.readfill(MyDB.Mysqlconn, ref MaxID, strsql);
        MyDB.Mysqlconn.Close();
        MyDB.Mysqlconn.Dispose();
        MyDB = null;
        return MaxID;
    }

    /// <summary>
    /// Returns the number of orders that match filter(). The 0 starting value is what is returned
    /// if readfill does not set it.
    /// </summary>
    protected int getNewOrders()
    {
        MyDBC MyDB = new MyDBC();
        int MaxID = 0;
        String strsql = "SELECT count(*) as ods  FROM  orders  where " + filter() + " ";
        MyDB.readfill(MyDB.Mysqlconn, ref MaxID, strsql);
        MyDB.Mysqlconn.Close();
        MyDB.Mysqlconn.Dispose();
        MyDB = null;
        return MaxID;
    }

    /// <summary>
    /// Uses the same join and conditions as the grouped dish query in initdatabase, without the
    /// grouping, so it sums the same quantities that fill orderDetailTable.
    /// </summary>
    protected int getKitchenDishs()
    {
        MyDBC MyDB = new MyDBC();
        int MaxID = 0;
        String strsql = "select sum(orderdetails.quantity) as qty   from  orderdetails,orders where   orderdetails.orderid =orders.orderid and  orderdetails.deleted =0 and orders.cookstatus <>1 and  " + filter() + "  ";
        MyDB.readfill(MyDB.Mysqlconn, ref MaxID, strsql);
        MyDB.Mysqlconn.Close();
        MyDB.Mysqlconn.Dispose();
        MyDB = null;
        return MaxID;
    }
    #endregion

    #region 定时读取订单数据库，显示订单
    //   函数：订单号、订单时间、菜名、时间的显示     开始     
    //   主要考虑的是做菜用的显示屏。目前有批发用的显示屏和零售用的显示屏，显示内容可能不太一样，但菜式显示类似。需要：
    //  (1）可以通过配置文件控制显示屏的每行多少个菜名；
    //  (2）可以通过配置文件控制显示屏的字体大小；

    protected void ShowBk()
    {
        // Builds the empty background grid on palbk with the same cell geometry as ShowButt, so
        // the layout is visible even when there are no orders. It also positions listTotal and
        // btTotal in the last cell.
        int MyCols = CNN.MonitorCols;
        // Column width is the panel width split by the columns, less 5. Row height is half the
        // height after 20 px, less 50 for the header button. A 1000x600 panel with 4 columns gives
        // 245x240 cells.
        int mywidth = Convert.ToInt32((palbk.Width) / MyCols) - 5;
        int x_space = 0;
        int myheight = Convert.ToInt32((palbk.Height - 20) / 2) - 50;
        int mytop;
        int myleft;
        // The number of cells, one short of two full rows. With 4 columns that is 7.
        int i = MyCols * 2 - 1;

        listTotal.Width = mywidth;
        // The totals list sits in the last column of the second row, under btTotal, and stops
        // above the paging buttons.
        listTotal.Height = PalOrderList.Height - 100 - myheight-palOp.Height;
        listTotal.Top = PalOrderList.Top + 100+myheight;
        // With 4 columns of width 245 the totals list starts at 3 * 245 + 6 = 741.
        listTotal.Left = (MyCols - 1) * (mywidth + x_space) + 6;

        // Disposing a control removes it from its parent's collection, so the loop runs backwards
        // to keep the remaining indexes valid.
        for (int n = palbk.Controls.Count - 1; n >= 0; n--) palbk.Controls[n].Dispose();
        palbk.Controls.Clear();
        for (int k = 0; k < i; k++)
        {
            mytop = k % MyCols;
            myleft = k % MyCols * (mywidth + x_space);
            // k/MyCols is integer division, giving row 0 or 1. The second row is pushed 50 px down
            // to clear the first row's 50 px header buttons.
            int labtop = 50 + Convert.ToInt32(Math.Floor((double)(k / MyCols)) * myheight);
            int lableft = myleft + Convert.ToInt32(mywidth / 2);
            int buttop = Convert.ToInt32(Math.Floor((double)(k / MyCols)) * myheight);

            // Example with 4 columns and a cell height of 240: k = 5 falls in column 1, row 1. The
            // header goes to left 245 and top 240 + 50 = 290, and the list goes to top 50 + 240 +
            // 50 = 340.
            if (k > CNN.MonitorCols - 1)
                labtop += 50;

            if (k > CNN.MonitorCols - 1)
                buttop += 50;

            ListBox mylab = new ListBox();
            setListBox(mylab, k.ToString(), "", myleft, labtop, mywidth, myheight, k);
            Button mybutton = new Button();
            Common.Globals.SetMyButton(mybutton, "", "",
                    myleft, buttop,
                    mywidth, 50,
                    k, FlatStyle.Flat);

            palbk.Controls.Add(mylab);
            palbk.Controls.Add(mybutton);
        }

        // btTotal takes the column's width and sits directly above listTotal. Both fonts come from
        // the configured sizes.
        btTotal.Width = mywidth;                
        btTotal.Height = 50;
        btTotal.Left = listTotal.Left;
        btTotal.Top = listTotal.Top - 50;
        btTotal.Font = new Font("Arial", (float)TitleFontSize, FontStyle.Regular, GraphicsUnit.Point);
        listTotal.Font = new Font("Arial", (float)DishFontSize, FontStyle.Regular, GraphicsUnit.Point);
    }

    /// <summary>
    /// 将 DataRow 数据呈现在界面
    /// </summary>
    protected void ShowButt(int pagenum, string conditionstr)
    {
        if (orderTable == null)
        {
            return;
        }

        // conditionstr is the status condition plus any order-type exclusions that searchorder
        // adds. Sorting by orderid keeps page boundaries stable between redraws.
        DataRow[] rows = orderTable.Select(conditionstr, "orderid");

        int MyCols = CNN.MonitorCols;
        int mywidth = Convert.ToInt32((PalOrderList.Width) / MyCols) - 5;
        int x_space = 0;
        int myheight = Convert.ToInt32((PalOrderList.Height - 20) / 2) - 50;
        int mytop;
        int myleft;
        int i = MyCols * 2 - 1;
        // Each page holds MyCols*2-1 order tiles, because the last cell of the second row is taken
        // by the totals list. With 4 columns a page has 7 tiles: page 1 shows rows 0..6 and page 2
        // shows rows 7..13.
        int j = (pagenum - 1) * (i);
        int pagemaxindex, maxindex1;
        int OrderCount = rows.Length;
        // pagemaxindex is the last row index for this page, capped below to the last row that
        // exists. Next Page is enabled only when rows remain past this page.
        pagemaxindex = ((pagenum) * (i) - 1);
        if (OrderCount > i && OrderCount > pagemaxindex)
        {
            bnNextPage.Enabled = true;
        }
        else bnNextPage.Enabled = false;
        // Example with 4 columns, 10 orders and page 2: j = 7 and pagemaxindex = 13, which is
        // capped to 9, so rows 7..9 are drawn. Next is disabled because 10 is not above 13, and
        // Prev is enabled.
        if (pagemaxindex > OrderCount - 1)
        {
            pagemaxindex = OrderCount - 1;
        }
        if (pagenum > 1)
        {
            btnPrevPage.Enabled = true;
        }
        else btnPrevPage.Enabled = false;

        int k = 0;

        // The panel is kept at width 1 while its controls are disposed and recreated, then widened
        // again at the end.
        PalOrderList.Width = 1;
        // As in ShowBk, controls are disposed from the end backwards, which also releases the
        // handlers attached to them.
        for (int n = PalOrderList.Controls.Count - 1; n >= 0; n--) PalOrderList.Controls[n].Dispose();
        PalOrderList.Controls.Clear();
        for (int indx = j; indx <= pagemaxindex; indx++)
        {
            DataRow myrow = rows[indx];
            int OrderID = Convert.ToInt32(myrow["OrderID"]);

            #region 不显示被 split 掉的部分，除非是 MultipleSplit
            bool splitted = false;
            // In split mode "1", an order that was split from another order is not shown as its
            // own tile.
            if (CNN.SplitMode(OrderID) == "1")
            {
                int from = OrderID;
                String SplitFrom = CNN.SplitFrom(OrderID);
                if (SplitFrom != "")
                    splitted = true;
            }
            if (splitted)
            {
                // A hidden split row does not use a tile; the page keeps its range, so the next
                // page still starts where this one ends.
                continue;
            }
            #endregion

            mytop = k % MyCols;
            myleft = k % MyCols * (mywidth + x_space);
            int labtop = 50 + Convert.ToInt32(Math.Floor((double)(k / MyCols)) * myheight);
            int lableft = myleft + Convert.ToInt32(mywidth / 2);
            int buttop = Convert.ToInt32(Math.Floor((double)(k / MyCols)) * myheight);

            if (k > CNN.MonitorCols - 1)
                labtop += 50;

            if (k > CNN.MonitorCols - 1)
                buttop += 50;

            // The status text has only two values: FINISH when CookStatus is 1, and ACTIVE for
            // anything else.
            int myTodaysID = Convert.ToInt32(myrow["TodaysID"]);
            bool myorderisvoid = CNN.GetBoolean(myrow["OrderIsVoid"]);
            int cooked = Convert.ToInt32(myrow["CookStatus"]);
            String status = "ACTIVE";
            if (cooked == 1) status = "FINISH";

            int waiter = 0;
            String WaiterName = string.Empty;
            String tableinfo = string.Empty;
            // isvoid is set when any invoice row for this order has voidflag '1'.
            DataRow[] queryline = InvoiceTable.Select("OrderID=" + OrderID.ToString() + " and voidflag='1'");
            bool isvoid = false;
            try
            {
                // A null or non-numeric WaiterID makes Convert.ToInt32 throw, and the catch turns
                // that into 0.
                waiter = Convert.ToInt32(myrow["WaiterID"]);
            }
            catch (Exception)
            {
                waiter = 0;
            }

            WaiterName = "";
            if (queryline.Length > 0)
            {
                isvoid = true;
            }
            else isvoid = false;
            // queryline is reused to hold all invoice rows of the order, which are what
            // CNN.tamount receives.
            queryline = InvoiceTable.Select("OrderID=" + OrderID.ToString());

            int myordertype = Convert.ToInt32(myrow["OrderType"]);
       
            if (myordertype == 0 && waiter == 0)
                WaiterName = "(No Assign)";

           
            String strcustomerid = myrow["customerid"].ToString().Trim();
            // An empty customerid is read as -1, so the Int32 conversion below does not fail on
            // blanks.
            strcustomerid = strcustomerid.Length==0?"-1":strcustomerid;

            if (myordertype == 1)
            {             

            }                     
            else if (Convert.ToInt32(strcustomerid) == -1)
            {
               
            }
            if (myordertype == 0 && Convert.ToDouble(myrow["dcharge"]) > 0.01 && CNN.boolConfig("ShowDeliveryChargeInOrderList"))
            {
               
            }
         
            double totalamount = CNN.tamount(myrow, queryline);
            int ordtype = Convert.ToInt32(myrow["OrderType"]);
            // The order type name is cut to 6 characters to fit on the header button.
            String otype =CNN.enLang? CNN.OrdertypesEn[ordtype] : CNN.OrdertypesCn[ordtype];
            if (otype.Length > 6) otype = otype.Substring(0, 6);
     
            // The time is formatted as a short time in the current culture.
            String sttime = Convert.ToDateTime(myrow["timstamp"]).ToShortTimeString();

            String sp = "";
            // An empty result means the order was not split. The Convert.ToInt32 below is reached
            // only for a non-blank value.
            sp=   CNN.SplitFrom(OrderID);
            // A split order's header names the TodaysID of the order it came from.
            String splitstring = (sp.Trim()==""?"":"("+CNN.funcLang("Split From") + ":#" + CNN.getTodaysID(Convert.ToInt32(sp)) +")"+Common.Globals.CRLF);
            
            String buttString = sttime + "     " + otype + Common.Globals.CRLF + splitstring+"[#" 
                + myTodaysID + "] " + string.Format("{0:$0.00}", totalamount) + Common.Globals.CRLF + tableinfo + Common.Globals.CRLF + WaiterName;
          
          

            // The header shows the time, "#" with the TodaysID, the translated status and the
            // shortened type name. Dine-in orders (type 1) also get the tables column in
            // parentheses.
            String buttString1 = sttime + " #" + myTodaysID.ToString().Trim() + " " + CNN.funcLang(status)+" "+otype; 
            if (myordertype == 1)
            {
                buttString1 +="("+ myrow["tables"].ToString() + ")";
            }
            tableinfo = string.Empty;
            Button btn = new Button();
            ListBox lbox = new ListBox();
            // Owner drawing lets MyListBox_DrawItem colour each line by its status prefix. Item
            // height is 1.5 times the dish font size, so a size of 16 gives 24.
            lbox.DrawMode = DrawMode.OwnerDrawFixed;
            lbox.ItemHeight = Convert.ToInt32(DishFontSize * 1.5);
            Common.Globals.SetMyButton(btn, OrderID.ToString(), buttString1,
                    myleft, buttop,
                    mywidth, 50,
                    k, FlatStyle.Flat);

            // The order's dish lines are '^'-joined here and split back into list items by
            // setListBox.
            buttString = GetOrderDetailString(OrderID);//显示订单的菜品信息列表

            
            bool stp = CNN.GetBoolean(myrow["paystatus"]);
            setListBox(lbox, OrderID.ToString(), buttString, myleft, labtop, mywidth, myheight, k);

            if (myordertype == 0 && Convert.ToDouble(myrow["dcharge"]) > 0.01 && CNN.config("OrderColorForDeliFeeNotZero")!="")
            {                
                Color mycc = Color.FromName(CNN.config("OrderColorForDeliFeeNotZero"));
                lbox.BackColor = mycc;
            }
            // Tile colour priority is cooked (BurlyWood), then voided invoice (blue on
            // yellow-green), then OrderIsVoid (DarkTurquoise), then white.
            if (cooked == 1)
            {
                lbox.BackColor = mycolors[8];
            }
            else if (isvoid)
            {
                lbox.BackColor = mycolors[2];
                lbox.ForeColor = mycolors[0];

            }
            else if (myorderisvoid)
            {
                lbox.BackColor = mycolors[4];
            }
            else
            {
                lbox.BackColor = mycolors[5];
            }

            // The header font follows TitleFontSize, and setcolor1 then picks its colour from the
            // cook and pay status.
            btn.Font = new Font("Arial", (float)TitleFontSize, FontStyle.Regular, GraphicsUnit.Point);
            
            
            btn.TextAlign = ContentAlignment.MiddleLeft;
            setcolor1(btn, myrow, cooked);
            PalOrderList.Controls.Add(btn);
            PalOrderList.Controls.Add(lbox);
            btn.Tag = cooked;
            // The handlers are attached to each new control, and the controls from the previous
            // draw were disposed above.
            btn.Click += new EventHandler(Mybuton_click);
            lbox.Click += new EventHandler(MyListBox_click);
            lbox.DrawItem += new DrawItemEventHandler(MyListBox_DrawItem);
            k++;
        }

        // Empty cells are filled with blank tiles so the grid always has exactly MyCols*2-1 tiles.
        // Their Name is the cell index, not an OrderID.
        for (j = k; j < i; j++)
        {
             // k continues from the last order tile, so the blank tiles fill the remaining cells
             // in the same row and column pattern.
             mytop = k % MyCols;
             myleft = k % MyCols * (mywidth + x_space);
                int labtop = 50 + Convert.ToInt32(Math.Floor((double)(k / MyCols)) * myheight);
                int lableft = myleft + Convert.ToInt32(mywidth / 2);
                int buttop = Convert.ToInt32(Math.Floor((double)(k / MyCols)) * myheight);

                if (k > CNN.MonitorCols - 1)
                    labtop += 50;

                if (k > CNN.MonitorCols - 1)
                    buttop += 50;
                Button btn = new Button();
                ListBox lbox = new ListBox();
                setListBox(lbox, k.ToString(), "", myleft, labtop, mywidth, myheight, k);
                Common.Globals.SetMyButton(btn, k.ToString(), "",
                        myleft, buttop,
                        mywidth, 50,
                        k, FlatStyle.Flat);
                PalOrderList.Controls.Add(lbox);
                PalOrderList.Controls.Add(btn);
                k++;

        }
        // This restores the full width that was collapsed before the rebuild, matching palbk,
        // which Load gave the same size.
        PalOrderList.Width = palbk.Width;
    }

    /// <summary>
    /// Name becomes the key that MyListBox_click parses. For example, text "a^b" adds the items "a"
    /// and "b". A blank tile's single empty line has no marker, so clicks on it return early.
    /// </summary>
    private void setListBox(ListBox mylistbox, string Name, string Text,
        int x, int y, int width, int height, int TabIndex)
    {
        mylistbox.Size = new Size(width, height);
        mylistbox.Name = Name;
        // '^' splits the text into list lines. Empty text still adds one empty line.
        string[] resultstring = Text.Split("^".ToCharArray());
        foreach (string txt in resultstring)
        {
            mylistbox.Items.Add(txt);
        }
        mylistbox.TabIndex = TabIndex;
        mylistbox.Location = new Point(x, y);
        mylistbox.Font = new Font("Arial", (float)DishFontSize, FontStyle.Regular, GraphicsUnit.Point);
    }

    /// <summary>
    /// Chooses a header colour from finished and IsPrintChecked: Chocolate when finished and
    /// printed, Pink when finished and not printed, and GreenYellow when not finished.
    /// </summary>
    protected virtual void setcolor(Button mybutton, DataRow myDataRow)
    {
        bool isprinted = CNN.GetBoolean(myDataRow["IsPrintChecked"]);
        if (CNN.GetBoolean(myDataRow["finished"]))
        {
            if (isprinted)
            {
                mybutton.BackColor = Color.Chocolate;
            }
            else
            {
                mybutton.BackColor = mycolors[1];
            }
        }
        else
        {
            mybutton.BackColor = mycolors[0];
        }
    }

    /// <summary>
    /// The header is BurlyWood once cooked. Otherwise it is LightBlue when paid and Pink when
    /// unpaid.
    /// </summary>
    protected virtual void setcolor1(Button mybutton, DataRow myDataRow, int CookStatus)
    {
        bool isprinted = CNN.GetBoolean(myDataRow["paystatus"]);
        if (CookStatus == 1)
        {
            mybutton.BackColor = mycolors[8];
        }
        else
        {
            if (isprinted)
            {
                mybutton.BackColor = mycolors[6];
            }
            else
            {
                mybutton.BackColor = mycolors[1];
            }
        }
    }

    public void Mybuton_click(object sender, EventArgs e)
    {
        // The header button's Name holds the OrderID given to SetMyButton.
        int Name = Int32.Parse(((Button)sender).Name);
        // Each click opens a new order window the same size as this form, under the same MDI
        // parent.
        frmMonitorOrder child = new frmMonitorOrder(Name);
        child.MdiParent = this.MdiParent;
        child.Width = this.Width;
        child.Height = this.Height;
        child.Show();
    }
    /// <summary>
    /// 更新菜品的出菜状态：0，无；1，正在做；2，已完成。
    /// </summary>
    public void setCookStatus(int OrderID, int Indexes, int CookStatus)
    {
        // Each call opens its own connection. The three values are integers, so they are written
        // into the SQL without quoting.
        MyDBC MyDB = new MyDBC();
        String strsql;
        // Only the one detail row matching both OrderID and indexs is changed.
        strsql = "update   orderdetails  set CookStatus =" + CookStatus + " where OrderID =" + OrderID + " and indexs =" + Indexes;
        MyDB.UpdateDB(MyDB.Mysqlconn, strsql, null);
        MyDB.Mysqlconn.Close();
        MyDB.Mysqlconn.Dispose();
        MyDB = null;
    }

    // 点击厨打订单中的菜品，进行：无-正在做-完成-无 的状态转变，显示相应的颜色。下面的函数都是实现这个功能
    public void MyListBox_click(object sender, EventArgs e)
    {
        ListBox thisListBox = ((ListBox)sender);
        // The list box Name holds the OrderID given in setListBox.
        int OrderID = Int32.Parse(thisListBox.Name);
        int i = thisListBox.SelectedIndex;
        if (i < 0) return;

        string li = thisListBox.Items[i].ToString();
        // Lines without the marker, such as special lines, cannot be toggled and are ignored.
        int indx = li.IndexOf("!!@@");
        if (indx == -1) return;
        
        // For a line ending in "!!@@5" the text after the four marker characters is "5", so
        // Indexes becomes 5. Anything that does not parse returns without a change.
        string id = li.Substring(indx+4).Trim();
        if (id.Length == 0) return;

        int Indexes = -1;
        try {
            Indexes = int.Parse( id );
        } catch { return; }

        // A tap cycles the dish through none(0) -> Cooking(1) -> Finish(2) -> none. The list text
        // and the database are updated together. The prefix tests use the current language, so a
        // line built in the other language counts as no status.
        if (li.IndexOf(CNN.funcLang("[Cooking]")) != -1)
        {
            // Replacing the item, instead of editing it, makes the owner-drawn list repaint the
            // line in its new colour.
            thisListBox.Items.RemoveAt(i);
            thisListBox.Items.Insert(i, CNN.funcLang("[Finish]") + li.Replace(CNN.funcLang("[Cooking]"), ""));
            setCookStatus(OrderID, Indexes, 2);
        }
        else if (li.IndexOf(CNN.funcLang("[Finish]")) != -1)
        {
            thisListBox.Items.RemoveAt(i);
            thisListBox.Items.Insert(i, li.Replace(CNN.funcLang("[Finish]"), ""));
            setCookStatus(OrderID, Indexes, 0);
        }
        else
        {
            thisListBox.Items.RemoveAt(i);
            thisListBox.Items.Insert(i, CNN.funcLang("[Cooking]") + li.ToString());
            setCookStatus(OrderID, Indexes, 1);
        }
    }
    public void MyListBox_DrawItem(object sender, DrawItemEventArgs e)
    {
        // The colour is picked from the same prefixes the click handler writes: red for Cooking,
        // blue for Finish, and black for a line with no status.
        ListBox thisListBox = (ListBox)sender;
        string li = thisListBox.Items[e.Index].ToString();
        Brush myBrush;

        // "⒉【启动空间】":正在做; 
        if (li.IndexOf(CNN.funcLang("[Cooking]")) != -1)
        {
            myBrush = new SolidBrush(Color.Red);
        }
        // "⒊【香蕉饼】":已经做完
        else if (li.IndexOf(CNN.funcLang("[Finish]")) != -1)
        {
            myBrush = new SolidBrush(Color.Blue);
        }
        // "1穷兵黩武":无状态
        else
        {
            myBrush = new SolidBrush(Color.Black);
        }
        e.Graphics.DrawString(li, thisListBox.Font, myBrush, e.Bounds, StringFormat.GenericDefault);
        e.DrawFocusRectangle();
    }
    #endregion

    #region 菜式的显示
    // 菜式显示部分
    private string GetOrderDetailString(Int32 OrderID)
    {
        // The string is built from three sources: the order's detail rows, the special rows from
        // CNN.GetSpecialDetailInfo, and dish names from CNN. Each live dish gives one line,
        // followed by one line for each of its specials, and every line ends with '^'.
        string myString = string.Empty;
        Int32 index = 0;
        string sql;
        string s = "";
        bool isSubItem = false;
        MyDBC MyDB = new MyDBC();
        DataTable OrderDetailsTable = new DataTable();
        DataTable OrderTable = new DataTable();
        DataTable SpecialTable = new DataTable();
        sql = "select orders.*  from  orders where OrderID=" + OrderID;
        MyDB.TableFill(MyDB.Mysqlconn, sql, ref OrderTable);
        MyDB.Mysqlconn.Close();
        MyDB.Mysqlconn.Dispose();
        MyDB = null;
        CNN.GetOrderDetailInfo(OrderID, ref OrderDetailsTable);
        CNN.GetSpecialDetailInfo(OrderID, ref SpecialTable);
        string dish_id = "";
        myString = "";

        foreach (DataRow myDataRow in OrderDetailsTable.Rows)
        {
            DataRow row = myDataRow;
            dish_id = Convert.ToString(row["DishID"]);
            // A deleted detail is skipped together with all of its specials.
            if (!CNN.GetBoolean(row["deleted"]))
            {
                string dishName = "", dishDisp = "";
                // Both names are fetched. The line uses dishDisp when CNN.enLang is set and
                // dishName otherwise.
                CNN.getDishName(dish_id, ref dishName, ref dishDisp);
                CNN.ishot(ref dishName);
                CNN.ishot(ref dishDisp);

                if (dishDisp.Length > 1)
                {
                    if (dishDisp.Substring(dishDisp.Length - 2, 1) == ":") dishDisp = dishDisp.Substring(0, dishDisp.Length - 2);
                }

                if (dishName.Length > 1)
                {
                    if (dishName.Substring(dishName.Length - 2, 1) == ":") dishName = dishName.Substring(0, dishName.Length - 2);
                }

                // isSubItem is kept for the specials loop below, so a sub-item's specials get the
                // same prefix as the dish.
                if (CNN.isSubItem(dish_id))
                {
                    dishName = GlobalConstants.preStringOfSubItem + dishName;
                    dishDisp = GlobalConstants.preStringOfSubItem + dishDisp;

                    isSubItem = true;
                }
                else
                {
                    isSubItem = false;
                }

                s = CNN.get_DishDesc(Convert.ToString(row["DishID"]));
                index = Convert.ToInt32(row["indexs"]);
                // Specials are matched to this dish by DishIDindex equal to the detail's indexs,
                // in addid order.
                DataRow[] SpecialDetailRows = SpecialTable.Select("DishIDindex=" + index, "addid");
                // A stored status of 1 or 2 becomes the Cooking or Finish prefix, so a redraw
                // shows the same state the click handler last wrote.
                int cookstatus = Convert.ToInt32(row["CookStatus"]);
                string fstatus = "";
                if (cookstatus == 1)
                    fstatus = CNN.funcLang("[Cooking]");
                if (cookstatus == 2)
                    fstatus = CNN.funcLang("[Finish]");
                // Each dish line ends with space padding, then "!!@@" and the detail's indexs.
                // MyListBox_click reads the index back from after that marker, so the marker and
                // this format must stay in step. Lines are joined with '^'.
                myString += Convert.ToString(fstatus + row["quantity"]) + s + " x "
                    + (CNN.enLang ? dishDisp : dishName)
                    + Common.Globals.rdstr(" ", listTotal.Width) + "!!@@" + index
                    + "^";

                foreach (DataRow row1 in SpecialDetailRows)
                {
                    int specialid = Convert.ToInt32(row1["specialid"]);
                    int methodid = Convert.ToInt32(row1["methodid"]);
                    double subfee = Convert.ToDouble(row1["subfee"]);
                    int spitem = Convert.ToInt32(row1["item"]);
                    string ss = "";
                    CNN.getspecialname(specialid, ref ss, CNN.enLang);

                    // A special's cost is shown only when subfee*item is above 0. The count is
                    // shown only when it is not 1.
                    string typecost = (subfee * spitem) > 0 ? Common.Globals.StringFormat((subfee * spitem), "0.00") : string.Empty;
                    string preSubItemSpace = isSubItem ? GlobalConstants.preStringOfSubItem : "";
                    string spitemStr = (spitem == 1 ? "" : spitem.ToString().Trim());

                    myString += strBlankBeforeSpec + preSubItemSpace + CNN.getSpecialMethod(methodid)
                        + " " + spitemStr + ss + " " + typecost + "^";
                }
            }
        }

        OrderTable.Dispose();
        OrderDetailsTable.Dispose();
        return myString;
    }
    
    #endregion
    
    #region 控制按键
    /// <summary>
    /// Paging only re-filters the loaded table. ShowButt enables Prev only when PageNum is above 1.
    /// </summary>
    private void btnPrevPage_Click(object sender, EventArgs e)
    {
        PageNum--;
        searchorder(condistions[conditionint]);
    }

    private void bnNextPage_Click(object sender, EventArgs e)
    {
        PageNum++;
        searchorder(condistions[conditionint]);
    }

    /// <summary>
    /// Example: ACTIVE with Delivery unchecked gives "CookStatus=0 and ordertype&lt;&gt;0 ". The
    /// method is virtual, so a derived form can change the filtering.
    /// </summary>
    protected virtual void searchorder(string conditionstr)
    {
        if (orderTable == null)
        {
            return;
        }
        // Each unchecked order type adds an exclusion: 0 delivery, 1 dine-in, 2 wait, 3 pick-up.
        if (!ChDelivery.Checked)
        {
            conditionstr = conditionstr + " and ordertype<>0 ";
        }
        if (!chDineIn.Checked)
        {
            conditionstr = conditionstr + " and ordertype<>1 ";
        }
        if (!chWait.Checked)
        {
            conditionstr = conditionstr + " and ordertype<>2 ";
        }
        if (!chPickUp.Checked)
        {
            conditionstr = conditionstr + " and ordertype<>3 ";
        }
        try
        {
            // Any error while drawing is swallowed, so the screen keeps its previous tiles.
            ShowButt(PageNum, conditionstr);
        }
        catch (Exception)
        {
        }
    }
    #endregion

    #region 按钮响应time控制
    /// <summary>
    /// Each radio handler sets its index into condistions and reloads through init. The four
    /// handlers differ only in that index.
    /// </summary>
    private void rdALL_CheckedChanged(object sender, EventArgs e)
     {
         conditionint = 0;
         init();
     }

    private void rdACTIVE_CheckedChanged(object sender, EventArgs e)
    {
        conditionint = 1;
        init();
    }

    private void rdFINISH_CheckedChanged(object sender, EventArgs e)
    {
        conditionint = 2;
        init();
    }

    private void rdPAID_CheckedChanged(object sender, EventArgs e)
    {
        conditionint = 3;
        init();
    }
    #endregion

    #region 系统管理部分
    private void btSysMana_Click(object sender, EventArgs e)
    {
        CNN.isLogin = false;
        // The login flag is cleared first so the supervisor login is asked for every time.
        if (LoginLib.SuperLogin())
        {
            // CNN.AutoCloseManage is cleared before frmManage2 opens under the same MDI parent.
            CNN.AutoCloseManage = false;
            frmManage2 child = new frmManage2();
            child.MdiParent = this.MdiParent;
            child.Show();
        }
    }
    #endregion

    #region 语言转换
    private void BtLang_Click(object sender, EventArgs e)
    {
        // init rebuilds every tile after the language flips, so dish lines are regenerated with
        // status prefixes in the new language.
        CNN.enLang = !CNN.enLang;
        setLang();
        init();
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
        // Each poll runs three queries, each on its own connection. For example, when today's
        // count goes from 5 to 6 the screen reloads even if no new order was finished.
        int maxlastorderid = getLastOrderID();
        int maxneworder = getNewOrders();
        int dishs = getKitchenDishs();

        // A refresh and a sound happen only when the highest finished OrderID grows, or when
        // today's order count or pending dish quantity changes. Changes in status alone do not
        // trigger one. The stored values are updated at the same moment so the next tick compares
        // against them.
        if (LastOrderID < maxlastorderid || kitchenOrders != maxneworder || kitchenDishs != dishs)
        {
            LastOrderID = maxlastorderid;
            init();
            kitchenOrders = maxneworder;
            kitchenDishs = dishs;
            // Play does not wait for the sound to finish, so the tick returns straight after the
            // reload.
            simpleSound.Play();
        }
    }
    #endregion

    #region 系统控制台
    private void btSys_Click(object sender, EventArgs e)
    {
        // The panel is only shown here. setOdTypeBt refreshes the tick images so they match the
        // current check states.
        if (palSys.Visible == false)
        {
            palSys.Visible = true;
            setOdTypeBt();
        }
    }

    private void btHide_Click(object sender, EventArgs e)
    {
        palSys.Visible = false;
    }

    private void btTotal_Click(object sender, EventArgs e)
    {
        frmMonitorTotal child = new frmMonitorTotal();
        child.MdiParent = this.MdiParent;
        child.Width = this.Width;
        child.Height = this.Height;
        // The order count that showListTotal stored in Tag. If Tag is still null, Convert.ToInt32
        // returns 0.
        child.orders = Convert.ToInt32(((Button)sender).Tag);
        child.Show();
    }

    /// <summary>
    /// Each order-type button shows the shared tick image while checked and no image while
    /// unchecked.
    /// </summary>
    private void setOdTypeBt()
    {
        if (ChDelivery.Checked)
        {
            ChDelivery.Image = pbYes.Image;
        }
        else ChDelivery.Image = null;
        if (chDineIn.Checked)
        {
            chDineIn.Image = pbYes.Image;
        }
        else chDineIn.Image = null;
        if (chWait.Checked)
        {
            chWait.Image = pbYes.Image;
        }
        else chWait.Image = null;
        if (chPickUp.Checked)
        {
            chPickUp.Image = pbYes.Image;
        }
        else chPickUp.Image = null;
    }

    /// <summary>
    /// The order-type toggles re-filter the loaded table without reloading it, and PageNum is kept.
    /// </summary>
    private void ChDelivery_CheckedChanged(object sender, EventArgs e)
    {
        setOdTypeBt();
        searchorder(condistions[conditionint]);
    }

    private void chDineIn_CheckedChanged(object sender, EventArgs e)
    {
        setOdTypeBt();
        searchorder(condistions[conditionint]);
    }

    private void chWait_CheckedChanged(object sender, EventArgs e)
    {
        setOdTypeBt();
        searchorder(condistions[conditionint]);
    }

    private void chPickUp_CheckedChanged(object sender, EventArgs e)
    {
        setOdTypeBt();
        searchorder(condistions[conditionint]);
    }

    private void htHome_Click(object sender, EventArgs e)
    {
        CNN.HomeForm.Show();
        CNN.HomeForm.Activate();
        CNN.HomeForm.BringToFront();
        // The monitor form is disposed after the home form is brought forward.
        Dispose();
    }
    #endregion
  }
}
