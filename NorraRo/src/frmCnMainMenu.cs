/*
 * Runs the full-screen main menu of a point-of-sale program: it builds the screen, lays buttons
 * out by screen size and settings, and sends each button to an order, payment or management
 * dialog. Before opening a dialog, a handler usually clears the shared CommonBase.CNN.isPopUp flag
 * and sets it again afterwards, so a second screen cannot open from the menu or a caller-ID event.
 * Load shows Starter, then POSinit opens the database and serial devices, then timers, language
 * and layout are applied in that order. While the form lives, timers poll caller-ID modems and the
 * scale, print due kitchen items and buffet warnings, attempt a daily backup, reload menu
 * categories and refresh the clock label. Most state is shared through CommonBase.CNN and
 * CommonBase.GlobalConstants rather than kept here.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Timers;
using System.Data;
using System.Threading;
using MySql.Data.MySqlClient;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;
using log4net;
using log4net.Appender;
using ComHandler = Common.ComHandler;

namespace NorraRo
{
	/// <summary>
	/// Borderless, maximized main window; it also holds the program's Main entry point.
	/// </summary>
	public class frmCnMainMenu : System.Windows.Forms.Form
	{

		/// <summary>
		/// One handler per configured caller-ID port, built by initapplication; it stays null when
		/// CallIDflag is off, and tmrReadCommPort_Tick then skips port reading.
		/// </summary>
		private ComHandler[] m_CommPorts = null;
		private System.Windows.Forms.Button bnCreditCardPayment;
		private System.Windows.Forms.Button BnCashPayment;
		private System.Windows.Forms.Button bnCustomerInfo;
		private System.Windows.Forms.Button bnBuffet;
		/// <summary>
		/// Static so the static ScaleReadPort can use it; initScaleComPort creates it when ISScale
		/// is set.
		/// </summary>
		public static ComHandler m_ScaleCommPort = null;
		/// <summary>
		/// frmCnMainMenu_KeyDown stores a fixed marker in this field and the four below (1 to 5)
		/// when certain keys go down, and clears all five on other keys; their combination unlocks
		/// debug mode or the extra-function screen.
		/// </summary>
		private int KeyValuePre;
		private int KeyValueNext;
		private int KeyValueNext3;
		private int KeyValueNext4;
		private int KeyValueNext5;
		private OpenFileDialog ofd = new OpenFileDialog();
		/// <summary>
		/// Connection string used by AutoBackup, which does not use the one from
		/// CNN.GetConnectionString.
		/// </summary>
		private string connStr ="server=localhost;user id=root; password=YOUR_DB_PASSWORD; database=jalnoto; pooling=false";
		/// <summary>
		/// Dated backup folder set by AutoBackup; ExecuteBackup reads it, so AutoBackup must set it
		/// first.
		/// </summary>
		private string mypath;
		/// <summary>
		/// Last AutoBackupSetting read by dbbackup; a backup starts only when it equals "True".
		/// </summary>
		private string dbset;
		private int iHour = 12;//自动备份时间(小时) 
		private int iMinute = 30;//自动备份时间(分钟) 
		/// <summary>
		/// Root folder under which AutoBackup creates the per-day backup folder.
		/// </summary>
		private string localpath ="C:\\Backup";
		/// <summary>
		/// Table names filled by GlobalLib.GetStructionInfo and walked by ExecuteBackup.
		/// </summary>
		private ArrayList myarray = new ArrayList();
		/// <summary>
		/// Passed with strName to frmPhoneOrder by phoneorder.
		/// </summary>
		private string strNumber;
		private string strName="";
		/// <summary>
		/// Receives barcode scanner input, since tmrFocus4Barcode keeps focus on it; in debug mode
		/// it also holds typed codes checked by btn_Test_Click and lbcopy_Click.
		/// </summary>
		private System.Windows.Forms.TextBox txtBarcodeScan;

		/// <summary>
		/// Ticks once a minute and, through SynchronizingObject, raises dbbackup on the UI thread.
		/// </summary>
		private System.Timers.Timer timer;
		/// <summary>
		/// Set in Load to fire one time after 200 ms and call loadsetting.
		/// </summary>
		private System.Timers.Timer settingTimer;
		/// <summary>
		/// Set once a backup has started so dbbackup does not start another.
		/// </summary>
		private Boolean record = false;
		/// <summary>
		/// Guards loadsetting so its menu load runs a single time.
		/// </summary>
		private Boolean flagrec = false;
		/// <summary>
		/// Ticks every 2 s while the form is active and puts focus back on txtBarcodeScan.
		/// </summary>
		private System.Windows.Forms.Timer tmrFocus4Barcode;
		/// <summary>
		/// Ticks every 300,000 ms (five minutes) and reloads the eat-in and carry-out menu
		/// categories.
		/// </summary>
		private System.Windows.Forms.Timer tmrMenuUpdate;

		/// <summary>
		/// Copies of the per-role login switches from CNN, refreshed in frmCnMainMenu_Activated;
		/// the text "true" admits that role's session login.
		/// </summary>
		private string sloginRoleManager = "true";
		private string sloginRoleWaiter = "true";
		private string sloginRoleDelivery = "true";
		private string sloginRoleCashier = "true";
		private string sloginRoleChef = "true";
		private string sloginRoleHost = "true";
		private string sloginRoleBusboy = "true";
		private string sloginRoleBartender = "true";
		internal System.Windows.Forms.Button btnVip;
		internal System.Windows.Forms.Button btnCR;
		internal System.Windows.Forms.PictureBox pbgg;//用来显示GG的
		private System.Windows.Forms.Timer timer2;//为GG
		/// <summary>
		/// Counts timer2 ticks; at 15 the pbgg picture is enlarged.
		/// </summary>
		private int showpbgg = 0;
		private System.Windows.Forms.Timer timer3;
		/// <summary>
		/// Role id admitted for a session login, or -1; frmCnMainMenu_Activated moves a value from
		/// -1 to the role id, and nothing here sets it back.
		/// </summary>
		private int sManager = -1;
		private int sWaiter = -1;
		private int sDelivery = -1;
		private int sCashier = -1;
		private int sChef = -1;
		private int sHost = -1;
		private int sBusboy = -1;
		private int sBartender = -1;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Polls the caller-ID ports and scale; the designer sets 500 ms and POSinit replaces it
		/// with ScanCallerModemInterval.
		/// </summary>
		private System.Windows.Forms.Timer tmrReadCommPort;
		private System.Windows.Forms.Button btnPhonecall;
		private System.Windows.Forms.Button bnManage;
		private System.Windows.Forms.GroupBox GroupBox1;
		private System.Windows.Forms.Button bnpickup;
		private System.Windows.Forms.Button bnDelievery;
		private System.Windows.Forms.Button btnLanguage;
		private System.Windows.Forms.Button btnPay;
		private System.Windows.Forms.Button btnGetOrder;
		private System.Windows.Forms.Button btnwait;
		private System.Windows.Forms.Button btnEatIn;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.Button bnDlas;
		private System.Windows.Forms.Label lbcopy;
		/// <summary>
		/// Ticks every 60,000 ms; Load enables it only on the print station.
		/// </summary>
		private System.Windows.Forms.Timer printerwatcher;
		internal System.Windows.Forms.Button btn_Exit;
		internal System.Windows.Forms.Button btn_Test;
		internal System.Windows.Forms.Button btn_nce;
		/// <summary>
		/// Scrolls the restaurant name label; see Timer1_Tick.
		/// </summary>
		internal System.Windows.Forms.Timer Timer1;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Label lblRestrName;
		internal System.Windows.Forms.Button btnCashierLogin;
		internal System.Windows.Forms.Button Button2;
		internal System.Windows.Forms.Button Button3;
		internal System.Windows.Forms.PictureBox pb;
		internal System.Windows.Forms.PictureBox PictureBox1;
		internal System.Windows.Forms.PictureBox PictureBox3;
		internal System.Windows.Forms.PictureBox PictureBox4;
		internal System.Windows.Forms.PictureBox PictureBox5;
		internal System.Windows.Forms.PictureBox PictureBox6;
		internal System.Windows.Forms.PictureBox PictureBox7;
		internal System.Windows.Forms.PictureBox PictureBox8;
		public System.Windows.Forms.PictureBox PictureBox2;
		internal System.Windows.Forms.Button btnCheckin;
		/// <summary>
		/// Set when the user cancels the FakeCreditCardAuth warning in Load; btn_Exit_Click then
		/// skips its checks and cleanup.
		/// </summary>
		private bool fakeCancel;
		private bool isAnotherInstance;
		private bool isDebug;
		/// <summary>
		/// Seconds counted by timer3 since the last ClearMemory; frmCnMainMenu_Activated also
		/// resets it.
		/// </summary>
		private int countcollect;

		/// <summary>
		/// SetForegroundWindow under the name SetFocus; btn_nce_Click uses it to bring another
		/// process's main window to the front.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		public static extern int SetFocus(IntPtr hwnd);
		/// <summary>
		/// btn_nce_Click passes 1 (SW_SHOWNORMAL) to restore and show the other window.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		public static extern int ShowWindow(IntPtr hwnd,int nCmdShow);

		/// <summary>
		/// The UI culture is set before InitializeComponent because ComponentResourceManager reads
		/// captions and layout for the current UI culture.
		/// </summary>
		public frmCnMainMenu()
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CommonBase.CNN.langstr);
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Stretches the group box over the whole form; Load repeats this for large screens
			// after the form is maximized.
			GroupBox1.Height = this.Height;
			GroupBox1.Width = this.Width;

		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, which owns the Windows Forms timers created with
			// it.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCnMainMenu));
			this.tmrReadCommPort = new System.Windows.Forms.Timer(this.components);
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.pb = new System.Windows.Forms.PictureBox();
			this.btnCashierLogin = new System.Windows.Forms.Button();
			this.btnVip = new System.Windows.Forms.Button();
			this.bnCustomerInfo = new System.Windows.Forms.Button();
			this.PictureBox5 = new System.Windows.Forms.PictureBox();
			this.PictureBox6 = new System.Windows.Forms.PictureBox();
			this.bnBuffet = new System.Windows.Forms.Button();
			this.bnCreditCardPayment = new System.Windows.Forms.Button();
			this.BnCashPayment = new System.Windows.Forms.Button();
			this.PictureBox8 = new System.Windows.Forms.PictureBox();
			this.PictureBox4 = new System.Windows.Forms.PictureBox();
			this.PictureBox7 = new System.Windows.Forms.PictureBox();
			this.PictureBox3 = new System.Windows.Forms.PictureBox();
			this.PictureBox2 = new System.Windows.Forms.PictureBox();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.bnDelievery = new System.Windows.Forms.Button();
			this.btnCheckin = new System.Windows.Forms.Button();
			this.Button2 = new System.Windows.Forms.Button();
			this.Button3 = new System.Windows.Forms.Button();
			this.btnPhonecall = new System.Windows.Forms.Button();
			this.btn_Exit = new System.Windows.Forms.Button();
			this.btn_Test = new System.Windows.Forms.Button();
			this.btn_nce = new System.Windows.Forms.Button();
			this.bnpickup = new System.Windows.Forms.Button();
			this.bnDlas = new System.Windows.Forms.Button();
			this.bnManage = new System.Windows.Forms.Button();
			this.btnLanguage = new System.Windows.Forms.Button();
			this.btnwait = new System.Windows.Forms.Button();
			this.btnEatIn = new System.Windows.Forms.Button();
			this.btnPay = new System.Windows.Forms.Button();
			this.btnGetOrder = new System.Windows.Forms.Button();
			this.lbcopy = new System.Windows.Forms.Label();
			this.txtBarcodeScan = new System.Windows.Forms.TextBox();
			this.btnCR = new System.Windows.Forms.Button();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblRestrName = new System.Windows.Forms.Label();
			this.pbgg = new System.Windows.Forms.PictureBox();
			this.printerwatcher = new System.Windows.Forms.Timer(this.components);
			this.Timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer = new System.Timers.Timer();
			this.settingTimer = new System.Timers.Timer();
			this.tmrFocus4Barcode = new System.Windows.Forms.Timer(this.components);
			this.tmrMenuUpdate = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.timer3 = new System.Windows.Forms.Timer(this.components);
			this.GroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
			this.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbgg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.settingTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// tmrReadCommPort
			// 
			this.tmrReadCommPort.Interval = 500;
			this.tmrReadCommPort.Tick += new System.EventHandler(this.tmrReadCommPort_Tick);
			// 
			// GroupBox1
			// 
			this.GroupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.GroupBox1.Controls.Add(this.pb);
			this.GroupBox1.Controls.Add(this.btnCashierLogin);
			this.GroupBox1.Controls.Add(this.btnVip);
			this.GroupBox1.Controls.Add(this.bnCustomerInfo);
			this.GroupBox1.Controls.Add(this.PictureBox5);
			this.GroupBox1.Controls.Add(this.PictureBox6);
			this.GroupBox1.Controls.Add(this.bnBuffet);
			this.GroupBox1.Controls.Add(this.bnCreditCardPayment);
			this.GroupBox1.Controls.Add(this.BnCashPayment);
			this.GroupBox1.Controls.Add(this.PictureBox8);
			this.GroupBox1.Controls.Add(this.PictureBox4);
			this.GroupBox1.Controls.Add(this.PictureBox7);
			this.GroupBox1.Controls.Add(this.PictureBox3);
			this.GroupBox1.Controls.Add(this.PictureBox2);
			this.GroupBox1.Controls.Add(this.PictureBox1);
			this.GroupBox1.Controls.Add(this.bnDelievery);
			this.GroupBox1.Controls.Add(this.btnCheckin);
			this.GroupBox1.Controls.Add(this.Button2);
			this.GroupBox1.Controls.Add(this.Button3);
			this.GroupBox1.Controls.Add(this.btnPhonecall);
			this.GroupBox1.Controls.Add(this.btn_Exit);
			this.GroupBox1.Controls.Add(this.btn_Test);
			this.GroupBox1.Controls.Add(this.btn_nce);
			this.GroupBox1.Controls.Add(this.bnpickup);
			this.GroupBox1.Controls.Add(this.bnDlas);
			this.GroupBox1.Controls.Add(this.bnManage);
			this.GroupBox1.Controls.Add(this.btnLanguage);
			this.GroupBox1.Controls.Add(this.btnwait);
			this.GroupBox1.Controls.Add(this.btnEatIn);
			this.GroupBox1.Controls.Add(this.btnPay);
			this.GroupBox1.Controls.Add(this.btnGetOrder);
			this.GroupBox1.Controls.Add(this.lbcopy);
			this.GroupBox1.Controls.Add(this.txtBarcodeScan);
			this.GroupBox1.Controls.Add(this.btnCR);
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.Controls.Add(this.Label3);
			this.GroupBox1.Controls.Add(this.Panel1);
			resources.ApplyResources(this.GroupBox1, "GroupBox1");
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.TabStop = false;
			// 
			// pb
			// 
			resources.ApplyResources(this.pb, "pb");
			this.pb.Name = "pb";
			this.pb.TabStop = false;
			this.pb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pb_MouseDown);
			// 
			// btnCashierLogin
			// 
			this.btnCashierLogin.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			resources.ApplyResources(this.btnCashierLogin, "btnCashierLogin");
			this.btnCashierLogin.Name = "btnCashierLogin";
			this.btnCashierLogin.UseVisualStyleBackColor = false;
			this.btnCashierLogin.Click += new System.EventHandler(this.btnCashierLogin_Click);
			// 
			// btnVip
			// 
			this.btnVip.BackColor = System.Drawing.Color.Lime;
			resources.ApplyResources(this.btnVip, "btnVip");
			this.btnVip.Name = "btnVip";
			this.btnVip.UseVisualStyleBackColor = false;
			this.btnVip.Click += new System.EventHandler(this.btnVip_Click);
			// 
			// bnCustomerInfo
			// 
			this.bnCustomerInfo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			resources.ApplyResources(this.bnCustomerInfo, "bnCustomerInfo");
			this.bnCustomerInfo.Name = "bnCustomerInfo";
			this.bnCustomerInfo.TabStop = false;
			this.bnCustomerInfo.UseVisualStyleBackColor = false;
			this.bnCustomerInfo.Click += new System.EventHandler(this.bnCustomerInfo_Click);
			// 
			// PictureBox5
			// 
			resources.ApplyResources(this.PictureBox5, "PictureBox5");
			this.PictureBox5.Name = "PictureBox5";
			this.PictureBox5.TabStop = false;
			// 
			// PictureBox6
			// 
			resources.ApplyResources(this.PictureBox6, "PictureBox6");
			this.PictureBox6.Name = "PictureBox6";
			this.PictureBox6.TabStop = false;
			// 
			// bnBuffet
			// 
			this.bnBuffet.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
			resources.ApplyResources(this.bnBuffet, "bnBuffet");
			this.bnBuffet.Name = "bnBuffet";
			this.bnBuffet.TabStop = false;
			this.bnBuffet.UseVisualStyleBackColor = false;
			this.bnBuffet.Click += new System.EventHandler(this.bnBuffet_Click);
			// 
			// bnCreditCardPayment
			// 
			this.bnCreditCardPayment.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			resources.ApplyResources(this.bnCreditCardPayment, "bnCreditCardPayment");
			this.bnCreditCardPayment.Name = "bnCreditCardPayment";
			this.bnCreditCardPayment.TabStop = false;
			this.bnCreditCardPayment.UseVisualStyleBackColor = false;
			this.bnCreditCardPayment.Click += new System.EventHandler(this.bnCreditCardPayment_Click);
			// 
			// BnCashPayment
			// 
			this.BnCashPayment.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			resources.ApplyResources(this.BnCashPayment, "BnCashPayment");
			this.BnCashPayment.Name = "BnCashPayment";
			this.BnCashPayment.TabStop = false;
			this.BnCashPayment.UseVisualStyleBackColor = false;
			this.BnCashPayment.Click += new System.EventHandler(this.BnCashPayment_Click);
			// 
			// PictureBox8
			// 
			resources.ApplyResources(this.PictureBox8, "PictureBox8");
			this.PictureBox8.Name = "PictureBox8";
			this.PictureBox8.TabStop = false;
			// 
			// PictureBox4
			// 
			resources.ApplyResources(this.PictureBox4, "PictureBox4");
			this.PictureBox4.Name = "PictureBox4";
			this.PictureBox4.TabStop = false;
			// 
			// PictureBox7
			// 
			resources.ApplyResources(this.PictureBox7, "PictureBox7");
			this.PictureBox7.Name = "PictureBox7";
			this.PictureBox7.TabStop = false;
			// 
			// PictureBox3
			// 
			resources.ApplyResources(this.PictureBox3, "PictureBox3");
			this.PictureBox3.Name = "PictureBox3";
			this.PictureBox3.TabStop = false;
			// 
			// PictureBox2
			// 
			resources.ApplyResources(this.PictureBox2, "PictureBox2");
			this.PictureBox2.Name = "PictureBox2";
			this.PictureBox2.TabStop = false;
			// 
			// PictureBox1
			// 
			resources.ApplyResources(this.PictureBox1, "PictureBox1");
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.TabStop = false;
			// 
			// bnDelievery
			// 
			this.bnDelievery.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			resources.ApplyResources(this.bnDelievery, "bnDelievery");
			this.bnDelievery.Name = "bnDelievery";
			this.bnDelievery.TabStop = false;
			this.bnDelievery.UseVisualStyleBackColor = false;
			this.bnDelievery.Click += new System.EventHandler(this.bnDelievery_Click);
			// 
			// btnCheckin
			// 
			this.btnCheckin.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			resources.ApplyResources(this.btnCheckin, "btnCheckin");
			this.btnCheckin.Name = "btnCheckin";
			this.btnCheckin.UseVisualStyleBackColor = false;
			this.btnCheckin.Click += new System.EventHandler(this.btnCheckin_Click);
			// 
			// Button2
			// 
			this.Button2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.Button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.Button2, "Button2");
			this.Button2.Name = "Button2";
			this.Button2.UseVisualStyleBackColor = false;
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			// 
			// Button3
			// 
			this.Button3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(0)));
			resources.ApplyResources(this.Button3, "Button3");
			this.Button3.Name = "Button3";
			this.Button3.TabStop = false;
			this.Button3.UseVisualStyleBackColor = false;
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			// 
			// btnPhonecall
			// 
			this.btnPhonecall.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			resources.ApplyResources(this.btnPhonecall, "btnPhonecall");
			this.btnPhonecall.Name = "btnPhonecall";
			this.btnPhonecall.TabStop = false;
			this.btnPhonecall.UseVisualStyleBackColor = false;
			this.btnPhonecall.Click += new System.EventHandler(this.btnDilivery_Click);
			// 
			// btn_Exit
			// 
			this.btn_Exit.BackColor = System.Drawing.Color.Tomato;
			this.btn_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btn_Exit, "btn_Exit");
			this.btn_Exit.Name = "btn_Exit";
			this.btn_Exit.UseVisualStyleBackColor = false;
			this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
			// 
			// btn_Test
			// 
			this.btn_Test.BackColor = System.Drawing.Color.Tomato;
			this.btn_Test.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btn_Test, "btn_Test");
			this.btn_Test.Name = "btn_Test";
			this.btn_Test.UseVisualStyleBackColor = false;
			this.btn_Test.Click += new System.EventHandler(this.btn_Test_Click);
			// 
			// btn_nce
			// 
			this.btn_nce.BackColor = System.Drawing.Color.SkyBlue;
			this.btn_nce.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btn_nce, "btn_nce");
			this.btn_nce.Name = "btn_nce";
			this.btn_nce.Text = "Online Manage";
			this.btn_nce.UseVisualStyleBackColor = false;
			this.btn_nce.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.btn_nce.Click += new System.EventHandler(this.btn_nce_Click);
			// 
			// bnpickup
			// 
			this.bnpickup.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			resources.ApplyResources(this.bnpickup, "bnpickup");
			this.bnpickup.Name = "bnpickup";
			this.bnpickup.TabStop = false;
			this.bnpickup.UseVisualStyleBackColor = false;
			this.bnpickup.Click += new System.EventHandler(this.bnpickup_Click);
			// 
			// bnDlas
			// 
			this.bnDlas.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			resources.ApplyResources(this.bnDlas, "bnDlas");
			this.bnDlas.Name = "bnDlas";
			this.bnDlas.TabStop = false;
			this.bnDlas.UseVisualStyleBackColor = false;
			this.bnDlas.Click += new System.EventHandler(this.bndl_Click);
			// 
			// bnManage
			// 
			this.bnManage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			resources.ApplyResources(this.bnManage, "bnManage");
			this.bnManage.Name = "bnManage";
			this.bnManage.TabStop = false;
			this.bnManage.UseVisualStyleBackColor = false;
			this.bnManage.Click += new System.EventHandler(this.bnManage_Click);
			// 
			// btnLanguage
			// 
			this.btnLanguage.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnLanguage, "btnLanguage");
			this.btnLanguage.Name = "btnLanguage";
			this.btnLanguage.TabStop = false;
			this.btnLanguage.UseVisualStyleBackColor = false;
			this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
			// 
			// btnwait
			// 
			resources.ApplyResources(this.btnwait, "btnwait");
			this.btnwait.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.btnwait.Name = "btnwait";
			this.btnwait.TabStop = false;
			this.btnwait.UseVisualStyleBackColor = false;
			this.btnwait.Click += new System.EventHandler(this.btnwait_Click);
			// 
			// btnEatIn
			// 
			this.btnEatIn.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
			resources.ApplyResources(this.btnEatIn, "btnEatIn");
			this.btnEatIn.Name = "btnEatIn";
			this.btnEatIn.TabStop = false;
			this.btnEatIn.UseVisualStyleBackColor = false;
			this.btnEatIn.Click += new System.EventHandler(this.btnEatIn_Click);
			// 
			// btnPay
			// 
			this.btnPay.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			resources.ApplyResources(this.btnPay, "btnPay");
			this.btnPay.Name = "btnPay";
			this.btnPay.TabStop = false;
			this.btnPay.UseVisualStyleBackColor = false;
			this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
			// 
			// btnGetOrder
			// 
			this.btnGetOrder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(255)));
			resources.ApplyResources(this.btnGetOrder, "btnGetOrder");
			this.btnGetOrder.Name = "btnGetOrder";
			this.btnGetOrder.TabStop = false;
			this.btnGetOrder.UseVisualStyleBackColor = false;
			this.btnGetOrder.Click += new System.EventHandler(this.btnGetOrder_Click);
			// 
			// lbcopy
			// 
			resources.ApplyResources(this.lbcopy, "lbcopy");
			this.lbcopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbcopy.Name = "lbcopy";
			this.lbcopy.Click += new System.EventHandler(this.lbcopy_Click);
			// 
			// txtBarcodeScan
			// 
			resources.ApplyResources(this.txtBarcodeScan, "txtBarcodeScan");
			this.txtBarcodeScan.Name = "txtBarcodeScan";
			this.txtBarcodeScan.TextChanged += new System.EventHandler(this.txtBarcodeScan_TextChanged);
			// 
			// btnCR
			// 
			this.btnCR.BackColor = System.Drawing.Color.LavenderBlush;
			resources.ApplyResources(this.btnCR, "btnCR");
			this.btnCR.Name = "btnCR";
			this.btnCR.UseVisualStyleBackColor = false;
			this.btnCR.Click += new System.EventHandler(this.btnCR_Click);
			// 
			// Label1
			// 
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.Name = "Label1";
			// 
			// Label3
			// 
			resources.ApplyResources(this.Label3, "Label3");
			this.Label3.Name = "Label3";
			// 
			// Panel1
			// 
			this.Panel1.Controls.Add(this.lblRestrName);
			this.Panel1.Controls.Add(this.pbgg);
			resources.ApplyResources(this.Panel1, "Panel1");
			this.Panel1.Name = "Panel1";
			// 
			// lblRestrName
			// 
			this.lblRestrName.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this.lblRestrName, "lblRestrName");
			this.lblRestrName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblRestrName.Name = "lblRestrName";
			// 
			// pbgg
			// 
			resources.ApplyResources(this.pbgg, "pbgg");
			this.pbgg.Name = "pbgg";
			this.pbgg.TabStop = false;
			// 
			// printerwatcher
			// 
			this.printerwatcher.Interval = 60000;
			this.printerwatcher.Tick += new System.EventHandler(this.printerwatcher_Tick);
			// 
			// Timer1
			// 
			this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			// 
			// timer
			// 
			this.timer.Enabled = true;
			this.timer.Interval = 60000D;
			this.timer.SynchronizingObject = this;
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.dbbackup);
			// 
			// settingTimer
			// 
			this.settingTimer.Enabled = true;
			this.settingTimer.SynchronizingObject = this;
			// 
			// tmrFocus4Barcode
			// 
			this.tmrFocus4Barcode.Interval = 2000;
			this.tmrFocus4Barcode.Tick += new System.EventHandler(this.tmrFocus4Barcode_Tick);
			// 
			// tmrMenuUpdate
			// 
			this.tmrMenuUpdate.Interval = 300000;
			this.tmrMenuUpdate.Tick += new System.EventHandler(this.tmrMenuUpdate_Tick);
			// 
			// timer2
			// 
			this.timer2.Interval = 1000;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// timer3
			// 
			this.timer3.Interval = 1000;
			this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
			// 
			// frmCnMainMenu
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.CancelButton = this.btn_Exit;
			this.ControlBox = false;
			this.Controls.Add(this.GroupBox1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frmCnMainMenu";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Deactivate += new System.EventHandler(this.frmCnMainMenu_Deactivate);
			this.Load += new System.EventHandler(this.frmCnMainMenu_Load);
			this.LostFocus += new System.EventHandler(this.frmCnMainMenu_LostFocus);
			this.Activated += new System.EventHandler(this.frmCnMainMenu_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCnMainMenu_FormClosed);
			this.GotFocus += new System.EventHandler(this.frmCnMainMenu_GotFocus);
			this.LocationChanged += new System.EventHandler(this.frmCnMainMenu_LocationChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCnMainMenu_KeyDown);
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
			this.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbgg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.settingTimer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Switches to the other language by rebuilding the whole screen; it is called from
		/// MenuItem8_Click, while btnLanguage_Click uses languagesetnoflash.
		/// </summary>
		private void languageset()
		{
			// clang toggles between 0 and 1 (0 becomes 1, 1 becomes 0), so only the first two
			// entries of languages are reachable here.
			CommonBase.CNN.clang = 1-CommonBase.CNN.clang;
			CommonBase.CNN.langstr=CommonBase.CNN.languages[CommonBase.CNN.clang];
			// Removing the old controls first keeps the second InitializeComponent from stacking a
			// new group box over the old one.
			this.Controls.Clear();
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CommonBase.CNN.langstr);
			// This creates new controls and timers from resources in the new culture, so layout
			// changes made by Load are not carried over.
			this.InitializeComponent();
			// The rebuilt caller-ID timer starts disabled, so it is re-enabled from CallIDflag.
			tmrReadCommPort.Enabled = CommonBase.CNN.CallIDflag;
			showname();
			showcmm();
			shownwnd();
		}

		/// <summary>
		/// Same rebuild as languageset but uses the given language index without toggling; Load
		/// calls it with the current clang.
		/// </summary>
		private void setlanguage(Int32 langId)
		{
			// langId must be a valid index into languages, or this throws.
			CommonBase.CNN.langstr=CommonBase.CNN.languages[langId];
			this.Controls.Clear();
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CommonBase.CNN.langstr);
			this.InitializeComponent();
			tmrReadCommPort.Enabled = CommonBase.CNN.CallIDflag;
			showname();
			showcmm();
			shownwnd();
		}

		/// <summary>
		/// Changes language without rebuilding: languagesetnoflash toggles the culture and rewrites
		/// captions on the existing controls, then menu categories are reloaded so item names
		/// follow the new language.
		/// </summary>
		private void btnLanguage_Click(object sender, System.EventArgs e)
		{
			languagesetnoflash();
			CommonBase.CNN.loadMenuCategoryEatin();
			// Carry-out categories get true when eat-in and carry-out use different sections,
			// false when they share one; loadsetting and tmrMenuUpdate_Tick use the same rule.
			if (CommonBase.GlobalConstants.intSectionIdforEatin != CommonBase.GlobalConstants.intSectionIdforCarryout)
			{
				CommonBase.CNN.loadMenuCategoryCarryout(true);
			}
			else
			{
				CommonBase.CNN.loadMenuCategoryCarryout(false);
			}
			// A configured PhoneInChangeTo caption replaces the resource text of the phone button.
			if (CommonBase.CNN.PhoneInChangeTo.Trim().Length > 0)
			{
				btnPhonecall.Text = CommonBase.CNN.PhoneInChangeTo.Trim();
			}
			// The buffet button takes the Orderenname[7] name only when both that name and
			// PhoneInChangeTo are set; showcmm and Load apply the same rule.
			if (CommonBase.CNN.Orderenname[7].Trim().Length > 0 && CommonBase.CNN.PhoneInChangeTo.Trim().Length > 0)
			{
				bnBuffet.Text = CommonBase.CNN.Orderenname[7].Trim();
			}
		}


		/// <summary>
		/// Maximizes and shows the window except in the CUST edition, whose screen is frmCUSTMain.
		/// </summary>
		public void shownwnd()
		{
			if (CommonBase.CNN.sAppEdition != "CUST")
			{
				WindowState = FormWindowState.Maximized;
				this.Visible = true;
			}
		}

		/// <summary>
		/// When mmflag is 1, captions of six order buttons come from ebnt for en-US and from cbnt
		/// for any other culture; indexes 0 to 5 go to eat-in, wait, pickup, delivery, phone and
		/// buffet.
		/// </summary>
		public void showcmm()
		{
			if (CommonBase.CNN.mmflag == 1)
			{
				if (CommonBase.CNN.langstr == "en-US")
				{
					btnEatIn.Text = CommonBase.CNN.ebnt[0];
					btnwait.Text = CommonBase.CNN.ebnt[1];
					bnpickup.Text = CommonBase.CNN.ebnt[2];
					bnDelievery.Text = CommonBase.CNN.ebnt[3];
					btnPhonecall.Text = CommonBase.CNN.ebnt[4];
					bnBuffet.Text = CommonBase.CNN.ebnt[5];
				}
				else
				{
					btnEatIn.Text = CommonBase.CNN.cbnt[0];
					btnwait.Text = CommonBase.CNN.cbnt[1];
					bnpickup.Text = CommonBase.CNN.cbnt[2];
					bnDelievery.Text = CommonBase.CNN.cbnt[3];
					btnPhonecall.Text = CommonBase.CNN.cbnt[4];
					bnBuffet.Text = CommonBase.CNN.cbnt[5];
				}
			}
			if (CommonBase.CNN.Orderenname[7].Trim().Length > 0 && CommonBase.CNN.PhoneInChangeTo.Trim().Length > 0)
			{
				bnBuffet.Text = CommonBase.CNN.Orderenname[7].Trim();
			}
		}

		/// <summary>
		/// Fills the phone, address and restaurant name labels from CNN; the fax line is appended
		/// under the phone on a new line only when faxinfo is not empty.
		/// </summary>
		private void showname()
		{
			Label1.Text = CommonBase.CNN.telinfo;
			if (CommonBase.CNN.faxinfo != "")	
			{
				Label1.Text += CommonBase.GlobalConstants.CRLF + CommonBase.CNN.faxinfo;
			}
			Label3.Text = CommonBase.CNN.address;
			lblRestrName.Text = CommonBase.CNN.resname;
		}

		/// <summary>
		/// Opens the serial devices in turn: one caller-ID modem per ComPorts entry, then the
		/// scale, then configures the customer display port through an operating-system mode
		/// command.
		/// </summary>
		private void initapplication()
		{
			if (CommonBase.CNN.CallIDflag)
			{
				// The outer catch covers failures building the array itself; the inner try per
				// port logs and moves on, so one bad port does not stop the rest from opening.
				try
				{
					m_CommPorts = new ComHandler[CommonBase.CNN.ComPorts.Length] ;
					for (int nCommPortIndex = 0; nCommPortIndex <= m_CommPorts.Length - 1; nCommPortIndex++)
					{
						m_CommPorts[nCommPortIndex] = new ComHandler();
						m_CommPorts[nCommPortIndex].Port = "COM" + CommonBase.CNN.ComPorts[nCommPortIndex];
						m_CommPorts[nCommPortIndex].BaudRate = CommonBase.CNN.CallerModemBaudRate;
						// Every modem uses 8 data bits, no parity and one stop bit with the
						// configured baud rate and buffer size.
						m_CommPorts[nCommPortIndex].DataBit = 8;
						m_CommPorts[nCommPortIndex].BufferSize = CommonBase.CNN.CallerModemBufferSize;
						m_CommPorts[nCommPortIndex].Parity = ComHandler.DataParity.Parity_None;
						m_CommPorts[nCommPortIndex].StopBit = ComHandler.DataStopBit.StopBit_1;

						try
						{
							m_CommPorts[nCommPortIndex].Open();
							m_CommPorts[nCommPortIndex].ClearInputBuffer();
							// The configured init string is sent as ASCII followed by a carriage
							// return after the input buffer is emptied.
							m_CommPorts[nCommPortIndex].Write(System.Text.Encoding.ASCII.GetBytes(CommonBase.CNN.ModemInitString + '\r'));
							CommonBase.GlobalFunctions.WriteDebugLog("Open " + m_CommPorts[nCommPortIndex].Port + " Successfully.");
						}
						catch (Exception er)
						{
							CommonBase.GlobalFunctions.WriteWarningLog("Error: when open " + m_CommPorts[nCommPortIndex].Port);
							CommonBase.GlobalFunctions.WriteWarningLog("Error Detail: " + er.StackTrace);
						}

					}
				}
				catch
				{
					CommonBase.GlobalFunctions.WriteWarningLog("Error: could not open one or more COM port. Please correct the setting file.");
				}

			}

			if (CommonBase.CNN.ISScale)
			{	// Open the scale com port
				initScaleComPort();
			}

			if (CommonBase.CNN.customerdisplayport != string.Empty)
			{
				// Display type above 0 selects 2400 baud, otherwise 9600; with port COM3 and type
				// 0 the command is "mode COM3:9600,n,8,1".
				string speed = CommonBase.CNN.customerdisplayType > 0 ? "2400" : "9600";
				CommonBase.CNN.Execute("mode " + CommonBase.CNN.customerdisplayport + ":" + speed + ",n,8,1", 1);
			}
		}

		/// <summary>
		/// Opens the scale port with the same framing, baud rate and buffer size as the caller-ID
		/// modems, using IntScaleComPort as the port number.
		/// </summary>
		private void initScaleComPort()
		{
			try
			{
				m_ScaleCommPort = new ComHandler();
				m_ScaleCommPort.Port = "COM" + CommonBase.CNN.IntScaleComPort;
				m_ScaleCommPort.BaudRate = CommonBase.CNN.CallerModemBaudRate;
				m_ScaleCommPort.DataBit = 8;
				m_ScaleCommPort.BufferSize = CommonBase.CNN.CallerModemBufferSize;
				m_ScaleCommPort.Parity = ComHandler.DataParity.Parity_None;
				m_ScaleCommPort.StopBit = ComHandler.DataStopBit.StopBit_1;

				try
				{
					m_ScaleCommPort.Open();
					m_ScaleCommPort.ClearInputBuffer();
					// The scale init string is sent here and again before every read in
					// ScaleReadPort.
					m_ScaleCommPort.Write(System.Text.Encoding.ASCII.GetBytes(CommonBase.CNN.ScaleInitString + '\r'));
					CommonBase.GlobalFunctions.WriteDebugLog("Open Scale Port Successfully.");
				}
				catch (Exception er)
				{
					CommonBase.GlobalFunctions.WriteWarningLog("Error: when open " + m_ScaleCommPort.Port);
					CommonBase.GlobalFunctions.WriteWarningLog("Error Detail: " + er.StackTrace);
				}
			}
			catch
			{
				CommonBase.GlobalFunctions.WriteWarningLog("Error: could not open Scale COM port. Please correct the setting file.");
			}
		}

		// Funtion AutoPostHistory
		public void AutoPostHistory()
		{
			// Runs on the worker thread started by POSinit, so what it calls must not touch this
			// form's controls.
			CommonBase.GlobalFunctions.AutoPostHistory();
		}

		// Funtion POSinit:initialize POS.
		private void POSinit()
		{
			// The database is initialised before initapplication, and the poll interval is set
			// after the ports are open; the timer itself is enabled later by Load.
			CommonBase.CNN.initPOSdatabase();
			initapplication();
			tmrReadCommPort.Interval = CommonBase.CNN.ScanCallerModemInterval;

			// Begin work thread: AutoPostHistory (in the Host only)
			if ((CommonBase.CNN.isHost) && (CommonBase.CNN.AutoPostHistory))
			{
				// The flag is raised before the thread starts, so timer3 shows the label in red
				// from its first tick.
				CommonBase.CNN.AutoPostWorking = true;
				// A new Thread is a foreground thread by default, so it keeps the process alive
				// until AutoPostHistory returns.
				System.Threading.Thread autoPostThread = new System.Threading.Thread(new System.Threading.ThreadStart(AutoPostHistory));
				autoPostThread.Start();
			}
		}

		/// 主窗体初始化事件加载.
		private void frmCnMainMenu_Load(object sender, System.EventArgs e)
		{
			// log4net is configured from the application configuration before the first log line
			// is written.
			log4net.Config.DOMConfigurator.Configure();
			CommonBase.GlobalFunctions.WriteDebugLog("Debug = True");
			CommonBase.CNN.log4.Info("Application Start");

			// Starter is shown modally and disposed before POSinit runs; its dialog result is not
			// read.
			Starter starter = new Starter();
			starter.ShowDialog();
			starter.Dispose();
			POSinit();
			// Open log file
			try
			{
				// Appends to log.txt, creating it if missing; if that throws, Creditlog.txt is
				// used instead.
				CommonBase.CNN.CreditLogFile = System.IO.File.AppendText("log.txt");
			}
			catch
			{
				CommonBase.CNN.CreditLogFile = System.IO.File.AppendText("Creditlog.txt");
			}
			string strVersion=System.Windows.Forms.Application.ProductVersion;
			CommonBase.GlobalFunctions.WriteLog(" Version: " + strVersion, CommonBase.CNN.CreditLogFile);

			System.Resources.ResourceManager thisRes = new System.Resources.ResourceManager(typeof (frmCnMainMenu));
			// The login button caption comes from the employee or cashier resource key depending
			// on SessionLogin.
			btnCashierLogin.Text = thisRes.GetString((CommonBase.CNN.SessionLogin ? "btnEmployeeLogin.Text" : "btnCashierLogin.Text").ToString());
			
			// The CUST edition shows frmCUSTMain modally and returns, skipping timers, language
			// and layout below.
			if (CommonBase.CNN.sAppEdition == "CUST")
			{
				frmCUSTMain custmain = new frmCUSTMain();
				custmain.ShowDialog();
				custmain.Dispose();
				return;
			}			

			// With FakeCreditCardAuth on, the user must confirm that cards are not authorised;
			// Cancel closes the form.
			if (CommonBase.CNN.FakeCreditCardAuth)
			{
				DialogResult response = MessageBox.Show("The transaction won't be sent to credit card company for authorization","Using FakeCreditCardAuth", 
					MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation);
				if (response == DialogResult.Cancel)
				{
					fakeCancel = true;
					this.Close();
					return;
				}
			}
			// The elapsed handler is attached here, not in the designer; with AutoReset off,
			// loadsetting runs once about 200 ms later on the UI thread, after Load has finished.
			settingTimer.Enabled = true;
			settingTimer.Interval = 200;
			settingTimer.AutoReset = false;
			settingTimer.Elapsed += new ElapsedEventHandler(this.loadsetting);

			tmrMenuUpdate.Enabled = true;

			// This rebuilds the controls from resources, so control settings made above, such as
			// the login button caption, are replaced; settings that must survive go below this
			// call.
			setlanguage(CommonBase.CNN.clang);

			// May open an order screen modally before the rest of the layout runs.
			LoadDefaultPage(CommonBase.CNN.defaultloadpage);

			// IsOrderReady turns the test button into an Order Ready button.
			if (CommonBase.CNN.IsOrderReady)
			{
				btn_Test.Visible  = true;
				btn_Test.BackColor = Color.LightGreen;
				btn_Test.Text = "Order Ready";
			}

			if (CommonBase.CNN.EnablePayment)
			{
				btnPay.Enabled = true;
			}
			else
			{
				btnPay.Enabled = false;
			}
			// Activated sets this again each time the form comes to the front.
			btnCashierLogin.Enabled = CommonBase.GlobalConstants.blnRequiredPasswordForCashier;
			
			try
			{
				// A missing or unreadable main screen picture is ignored and the box stays empty.
				pb.Image = Image.FromFile(CommonBase.GlobalConstants.strMainScreenPicture);
			}
			catch(System.Exception)
			{
				//just skip
			}
			// pbgg starts as a 1x1 box at a fixed position; timer2_Tick later enlarges it.
			pbgg.Width=1;
			pbgg.Height=1;
			pbgg.Left=598;
			pbgg.Top=24;

			DispMenu();

			// The printer watcher runs on a print station when this client is the configured
			// scheduled print server, or when it is the host.
			if (CommonBase.CNN.printerstation&&CommonBase.CNN.PrintScheduledServer==CommonBase.GlobalFunctions.GetClientName())
			{
				printerwatcher.Enabled = true;
			}
			else if (CommonBase.CNN.printerstation && CommonBase.CNN.isHost)
			{
				printerwatcher.Enabled = true;
			}

			// Enabled whatever CallIDflag is; with m_CommPorts null the tick reads no modem but
			// still reads the scale when ISScale is set.
			tmrReadCommPort.Enabled = true;// Caller ID watcher for counter

			lbcopy.Text = "Copyright Jalnoto Enterprises 2024 "+ CommonBase.GlobalFunctions.ShowUrlMess("mainmenu");
			timer3.Enabled = true;
			timer3.Interval =1000;

			// The BUFF edition shows the buffet button; the buffet placement further down may
			// override these sizes.
			if (CommonBase.CNN.sAppEdition == "BUFF")
			{
				bnBuffet.Visible = true;
				btnEatIn.Size = new System.Drawing.Size(96,136);
				btnPhonecall.Size = new System.Drawing.Size(96,136);
			}

			// On screens at least 768 high or wider than 1024, the frame pictures are stretched to
			// the edges and the buttons are laid on a grid of three columns and five rows over the
			// left three fifths, with the main picture on the right.
			if ((this.Height >= 768)||(this.Width>1024))
			{
				GroupBox1.Height = this.Height;
				GroupBox1.Width = this.Width;
				PictureBox4.Top = PictureBox3.Top+PictureBox3.Height;
				PictureBox4.Height = GroupBox1.Height-PictureBox3.Height;
				PictureBox2.Left = PictureBox1.Width;
				PictureBox2.Width = PictureBox1.Width;
				PictureBox8.Top = GroupBox1.Height-PictureBox8.Height;
				PictureBox7.Top = PictureBox8.Top;
				PictureBox7.Left = PictureBox8.Width;
				PictureBox7.Width = PictureBox1.Width;
				PictureBox6.Left = GroupBox1.Width-PictureBox6.Width;
				PictureBox5.Left = PictureBox6.Left;
				PictureBox5.Top = PictureBox6.Height;
				PictureBox5.Height = GroupBox1.Height-PictureBox6.Height;

				btnwait.Top = bnpickup.Top;
				btnwait.Left = btnEatIn.Left;
				// Integer arithmetic: a 1280-wide group box gives 1280*2/5 = 512, so the picture
				// is 497 wide.
				pb.Width = System.Convert.ToInt32(GroupBox1.Width*2/5-15);
				
				// The exit button takes the height left under five button rows and a 40 px margin,
				// but not more than one button height.
				btn_Exit.Height = this.Height-btnwait.Height*5-40;
				if (btn_Exit.Height > btnwait.Height)
				{
					btn_Exit.Height = btnwait.Height;
				}

				// A 1280-wide group box puts the picture, name and address at x = 768.
				pb.Left = System.Convert.ToInt32(GroupBox1.Width*3/5);
				lblRestrName.Left = pb.Left;
				Label3.Left = pb.Left;

				// A 1280-wide group box gives (768 - 20) / 3 = 249 px columns; with a 1024-high
				// box and a 100 px btnwait, rows are (1024 - 100 - 20) / 5 = 180 px.
				int buttonWidth = System.Convert.ToInt32((GroupBox1.Width*3/5-20)/3);
				int buttonHeight = System.Convert.ToInt32((GroupBox1.Height-btnwait.Height-20)/5);
				// At exactly 768 high only half of btnwait's height is reserved, which gives
				// taller rows.
				if (this.Height == 768)
				{
					buttonHeight = System.Convert.ToInt32((GroupBox1.Height-(btnwait.Height/2)-20)/5);
				}
				// Controls are matched by their Name strings, so renaming a button in the designer
				// drops it from this layout.
				foreach(Control c in GroupBox1.Controls)
				{
					// The first row keeps its designer Top (btnwait was aligned to bnpickup
					// above); each later row sits one more buttonHeight lower.
					if (c.Name =="btnwait" || c.Name=="bnpickup" || c.Name=="bnDelievery")
					{
						c.Height = buttonHeight;
					}
					if (c.Name =="btnEatIn" || c.Name=="btnPhonecall" || c.Name=="bnDlas")
					{
						c.Height = buttonHeight;
						c.Top = btnwait.Top+buttonHeight;
					}
					if (c.Name =="btnGetOrder" || c.Name=="btnPay" || c.Name=="bnCreditCardPayment"
						|| c.Name=="BnCashPayment")
					{
						c.Height = buttonHeight;
						c.Top = btnwait.Top+buttonHeight*2;
					}
					if (c.Name =="btnCheckin" || c.Name=="btnVip" || c.Name=="Button2" ||c.Name=="Button3")
					{
						c.Height = buttonHeight;
						c.Top = btnwait.Top+buttonHeight*3;
					}
					if (c.Name =="btnCashierLogin" || c.Name=="btnLanguage" || c.Name=="bnManage")
					{
						c.Height = buttonHeight;
						c.Top = btnwait.Top+buttonHeight*4;
					}

					// Column one keeps btnwait's Left; column two starts one buttonWidth to the
					// right and column three two buttonWidths to the right.
					if (c.Name =="btnwait" || c.Name=="btnEatIn" ||c.Name=="btnCashierLogin" ||c.Name=="btn_Exit")
					{
						c.Width = buttonWidth;
					}
					if (c.Name =="bnpickup" || c.Name=="btnPhonecall" ||c.Name=="btnPay" ||c.Name=="Button3" ||c.Name=="btnLanguage" )
					{
						c.Width = buttonWidth;
						c.Left = btnwait.Left + buttonWidth;
					}
					if (c.Name =="bnDelievery" || c.Name=="bnDlas" ||c.Name=="btnGetOrder" ||c.Name=="Button2" ||c.Name=="bnManage")
					{
						c.Width = buttonWidth;
						c.Left = btnwait.Left + buttonWidth*2;
					}

					// Two cells are split in half: with buttonWidth 249, credit card and check-in
					// get 125 px, and cash and VIP get 124 px placed at btnwait.Left + 125, so the
					// halves meet.
					if (c.Name =="bnCreditCardPayment" ||c.Name=="btnCheckin" )
					{
						c.Width = System.Convert.ToInt32(buttonWidth/2)+1;
					}
					if (c.Name =="BnCashPayment" || c.Name=="btnVip") 
					{
						c.Width = System.Convert.ToInt32(buttonWidth/2);
						c.Left = btnwait.Left + c.Width + 1;
					}
				}
				
				//建立新图片，以放大屏幕
				if (this.Width>=1024)
				{
					// Two extra picture boxes copy PictureBox1's image to fill the top and bottom
					// frame strips beyond PictureBox2 and PictureBox7; both are named PictureBox9,
					// so lookups by name cannot tell them apart.
					PictureBox pb1 = new PictureBox();
					GroupBox1.Controls.Add(pb1);
					pb1.Image=this.PictureBox1.Image;
					pb1.Name = "PictureBox9";
					pb1.TabStop=false;
					pb1.Left = PictureBox2.Left + PictureBox2.Width;
					pb1.Top = PictureBox1.Top;
					pb1.Width = GroupBox1.Width- PictureBox1.Width - PictureBox2.Width;

					PictureBox pb2 = new PictureBox();
					GroupBox1.Controls.Add(pb2);
					pb2.Image=this.PictureBox1.Image;
					pb2.Name = "PictureBox9";
					pb2.TabStop=false;
					pb2.Left = PictureBox7.Left + PictureBox7.Width;
					pb2.Top = PictureBox7.Top;
					pb2.Width = pb1.Width; ;

					// On wide but short screens the exit caption is aligned to the top of its
					// button.
					if (this.Height <= 768)
					{
						btn_Exit.TextAlign = ContentAlignment.TopCenter;
					}
				}
			}

			// Runs for every screen size and replaces the exit height set above: with a 768-high
			// form and 120 px buttons it is 768 - 600 - 40 = 128.
			int buttonHeight2 = System.Convert.ToInt32(this.Height-btnwait.Height*5-40);
			btn_Exit.Height = buttonHeight2;
			btn_Exit.Top = btnCashierLogin.Top + btnCashierLogin.Height;

			lbcopy.Top = btn_Exit.Top+System.Convert.ToInt32(btn_Exit.Height/2);
			lbcopy.Left = btn_Exit.Width + System.Convert.ToInt32((GroupBox1.Width - btn_Exit.Width-lbcopy.Width)/2);
			// With TestPhone on, the test button sits just right of the exit button.
			if (CommonBase.CNN.TestPhone)
			{
				btn_Test.Visible = true;
				btn_Test.Left = btn_Exit.Left+btn_Exit.Width;
				btn_Test.Top = btn_Exit.Top;
			}
			else
			{
				btn_Test.Visible = false;
			}

			// ShowForeButton holds a process name; when set, a 200 px wide button near the
			// bottom-right corner brings that program forward.
			if (CommonBase.CNN.ShowForeButton.Length >0)
			{
				btn_nce.Visible = true;
				btn_nce.Width = 200;
				btn_nce.Height = btn_Exit.Height-50;
				btn_nce.Left = this.Width - btn_nce.Width - 80;
				btn_nce.Top = this.Height - btn_nce.Height - 50;
			}
			else
			{
				btn_nce.Visible =false;
			}

			// The picture starts just under the top frame strip, is five button rows tall and
			// reaches the right frame picture.
			pb.Top = PictureBox2.Top + PictureBox2.Height + 2;
			pb.Height = btnwait.Height*5;
			pb.Width = PictureBox6.Left - pb.Left -2;

			// In the BUFF edition the buffet button takes the cell of the first disabled order
			// button, tried in the order eat-in (4), phone (5), delivery (3), pickup (2), wait
			// (1); these are the option numbers SetMenuOption uses for those buttons.
			if ( (CommonBase.CNN.sAppEdition == "BUFF") && (CommonBase.CNN.isMainMenuDisable(4) == true) )
			{
				bnBuffet.Visible = true;
				bnBuffet.Left = btnEatIn.Left;
				bnBuffet.Top = btnEatIn.Top;
				bnBuffet.Width = btnEatIn.Width;
				bnBuffet.Height = btnEatIn.Height;
			}
			else if ((CommonBase.CNN.sAppEdition == "BUFF") && (CommonBase.CNN.isMainMenuDisable(5) == true))
			{
				bnBuffet.Visible = true;
				bnBuffet.Left = btnPhonecall.Left;
				bnBuffet.Top = btnPhonecall.Top;
				bnBuffet.Width = btnPhonecall.Width;
				bnBuffet.Height = btnPhonecall.Height;
			}
			else if ((CommonBase.CNN.sAppEdition == "BUFF") && (CommonBase.CNN.isMainMenuDisable(3) == true))
			{
				bnBuffet.Visible = true;
				bnBuffet.Left = bnDelievery.Left;
				bnBuffet.Top = bnDelievery.Top;
				bnBuffet.Width = bnDelievery.Width;
				bnBuffet.Height = bnDelievery.Height;
			}
			else if ((CommonBase.CNN.sAppEdition == "BUFF") && (CommonBase.CNN.isMainMenuDisable(2) == true))
			{
				bnBuffet.Visible = true;
				bnBuffet.Left = bnpickup.Left;
				bnBuffet.Top = bnpickup.Top;
				bnBuffet.Width = bnpickup.Width;
				bnBuffet.Height = bnpickup.Height;
			}
			else if ((CommonBase.CNN.sAppEdition == "BUFF") && (CommonBase.CNN.isMainMenuDisable(1) == true))
			{
				bnBuffet.Visible = true;
				bnBuffet.Left = btnwait.Left;
				bnBuffet.Top = btnwait.Top;
				bnBuffet.Width = btnwait.Width;
				bnBuffet.Height = btnwait.Height;
			}
			else if ((CommonBase.CNN.sAppEdition == "BUFF") || (CommonBase.CNN.Orderenname[7].Trim().Length>0 && CommonBase.CNN.PhoneInChangeTo.Trim().Length>0))
			{
				bnBuffet.Visible = true;
				// Otherwise the eat-in cell is split: with eat-in 249 px wide, buffet starts 124
				// px in and is 124 wide, and eat-in shrinks to 124.
				bnBuffet.Left = btnEatIn.Left + System.Convert.ToInt32(btnEatIn.Width/2);
				bnBuffet.Top = btnEatIn.Top;
				bnBuffet.Width = System.Convert.ToInt32(btnEatIn.Width/2);
				bnBuffet.Height = btnEatIn.Height;
				btnEatIn.Width = bnBuffet.Width;
				if(CommonBase.CNN.Orderenname[7].Trim().Length>0 && CommonBase.CNN.PhoneInChangeTo.Trim().Length>0)
					bnBuffet.Text = CommonBase.CNN.Orderenname[7].Trim();

			}

			// A sixth order entry with Menu6HomeLocate 0 shares the phone cell: it fills the cell
			// when the phone option (5) is disabled, otherwise it takes the left half and the
			// phone button moves to the right half.
			if (CommonBase.CNN.ebnt[6].Trim().Length >0 && CommonBase.CNN.Menu6HomeLocate == 0)
			{
				bnCustomerInfo.Visible = true;
				bnCustomerInfo.Text = CommonBase.CNN.ebnt[6];
				bnCustomerInfo.Font = btnPhonecall.Font;
				bnCustomerInfo.Top = btnPhonecall.Top;
				bnCustomerInfo.Height = btnPhonecall.Height;
				bnCustomerInfo.Left = btnPhonecall.Left;

				if (CommonBase.CNN.isMainMenuDisable(5) == true)
				{
					bnCustomerInfo.Left = btnPhonecall.Left;
					bnCustomerInfo.Width = btnPhonecall.Width;
				}
				else
				{
					bnCustomerInfo.Width = System.Convert.ToInt32((btnPhonecall.Width)/2);
					btnPhonecall.Left = bnCustomerInfo.Left + System.Convert.ToInt32(btnPhonecall.Width/2);
					btnPhonecall.Width = bnCustomerInfo.Width;
				}
			}
			// A Menu6HomeLocate above 0 puts the sixth entry on that numbered button's cell and
			// hides that button.
			if (CommonBase.CNN.ebnt[6].Trim().Length >0 && CommonBase.CNN.Menu6HomeLocate > 0)
			{
				SetMenu6Locate(CommonBase.CNN.Menu6HomeLocate);
			}

			// DeliveryHomeLocate 3 leaves delivery in its own cell; other values are handed to
			// SetDeliveryLocate.
			if (CommonBase.CNN.DeliveryHomeLocate != 3)
			{
				SetDeliveryLocate(CommonBase.CNN.DeliveryHomeLocate);
			}

			// Widths from 1025 to 1369 collapse double spaces in the delivery assignment caption;
			// languageshow repeats this.
			if (this.Width>1024 && this.Width<1370)
			{
				bnDlas.Text = bnDlas.Text.Replace("  ", " ");
			}
			// Applied last so the configured phone caption wins over every caption set above.
			if (CommonBase.CNN.PhoneInChangeTo.Trim().Length > 0)
			{
				btnPhonecall.Text = CommonBase.CNN.PhoneInChangeTo.Trim();
			}
		}

		/// <summary>
		/// 根据setting.xml of DispMenuOption设置菜单哪些启用哪些禁用*/
		/// </summary>
		public void DispMenu()
		{
			// MainMenuDisableOption is a comma list of option numbers; "1,5,16" disables wait,
			// phone and manage, an empty value disables nothing.
			if (CommonBase.CNN.MainMenuDisableOption.Length == 0)
				return;
			string[] m=CommonBase.CNN.MainMenuDisableOption.Split(",".ToCharArray());
			foreach (string s in m)
			{
				Int32 myop = 0;
				try
				{
					// A non-numeric entry becomes 0, which hits the default case and changes
					// nothing.
					myop = Int32.Parse(s);
				}
				catch(Exception)
				{
					myop = 0;
				}

				SetMenuOption(myop);
			}		
		}

		/// <summary>
		/// 根据setting.xml的DispMenuOption设置菜单哪些启用哪些禁用*/
		/// </summary>
		public void SetMenuOption(Int32 myop)
		{
			// Every call resets the sixth entry's caption and font, whatever option is passed.
			bnCustomerInfo.Text = CommonBase.CNN.ebnt[6];
			bnCustomerInfo.Font = btnPhonecall.Font;

			switch(myop)
			{
				case 1:
					btnwait.Enabled = false;
					break;
				case 2:
					bnpickup.Enabled = false;
					break;
				case 3:
					bnDelievery.Enabled = false;
					break;
				case 4:
					btnEatIn.Enabled = false;
					break;
				case 5:
					btnPhonecall.Enabled = false;
					break;
				case 6:
					bnDlas.Enabled = false;
					break;
				case 7:
					btnCheckin.Enabled = false;
					break;
				case 8:
					Button3.Enabled = false;
					break;
				case 9:
					Button2.Enabled = false;
					break;
				case 10:
					bnCreditCardPayment.Enabled = false;
					break;
				case 11:
					BnCashPayment.Enabled = false;
					break;
				case 12:
					btnVip.Enabled = false;
					break;
				case 13:
					btnCashierLogin.Enabled = false;
					break;
				case 14:
					btnPay.Enabled = false;
					break;
				case 15:
					btnGetOrder.Enabled = false;
					break;
				case 16:
					bnManage.Enabled = false;
					break;
				case 17:
					btnLanguage.Enabled = false;
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// 根据setting.xml的Menu6HomeLocate屏幕第六项按钮*/
		/// </summary>
		public void SetMenu6Locate(Int32 myop)
		{
			// Copies the bounds of the numbered button onto the sixth entry and hides that button;
			// numbers match SetMenuOption, and any other value just shows the entry where it is.
			bnCustomerInfo.Visible = true;

			switch(myop)
			{
				case 1:
					bnCustomerInfo.Top = btnwait.Top;
					bnCustomerInfo.Height = btnwait.Height;
					bnCustomerInfo.Left = btnwait.Left;
					bnCustomerInfo.Width = btnwait.Width;
					btnwait.Visible=false;
					break;
				case 2:
					bnCustomerInfo.Top = bnpickup.Top;
					bnCustomerInfo.Height = bnpickup.Height;
					bnCustomerInfo.Left = bnpickup.Left;
					bnCustomerInfo.Width = bnpickup.Width;
					bnpickup.Visible=false;
					break;
				case 3:
					bnCustomerInfo.Top = bnDelievery.Top;
					bnCustomerInfo.Height = bnDelievery.Height;
					bnCustomerInfo.Left = bnDelievery.Left;
					bnCustomerInfo.Width = bnDelievery.Width;
					bnDelievery.Visible = false;
					break;
				case 4:
					bnCustomerInfo.Top = btnEatIn.Top;
					bnCustomerInfo.Height = btnEatIn.Height;
					bnCustomerInfo.Left = btnEatIn.Left;
					bnCustomerInfo.Width = btnEatIn.Width;
					btnEatIn.Visible = false;
					break;
				case 5:
					bnCustomerInfo.Top = btnPhonecall.Top;
					bnCustomerInfo.Height = btnPhonecall.Height;
					bnCustomerInfo.Left = btnPhonecall.Left;
					bnCustomerInfo.Width = btnPhonecall.Width;
					btnPhonecall.Visible = false;
					break;
				case 6:
					bnCustomerInfo.Top = bnDlas.Top;
					bnCustomerInfo.Height = bnDlas.Height;
					bnCustomerInfo.Left = bnDlas.Left;
					bnCustomerInfo.Width = bnDlas.Width;
					bnDlas.Visible = false;
					break;
				case 7:
					bnCustomerInfo.Top = btnCheckin.Top;
					bnCustomerInfo.Height = btnCheckin.Height;
					bnCustomerInfo.Left = btnCheckin.Left;
					bnCustomerInfo.Width = btnCheckin.Width;
					btnCheckin.Visible = false;
					break;
				case 8:
					bnCustomerInfo.Top = Button3.Top;
					bnCustomerInfo.Height = Button3.Height;
					bnCustomerInfo.Left = Button3.Left;
					bnCustomerInfo.Width = Button3.Width;
					Button3.Visible = false;
					break;
				case 9:
					bnCustomerInfo.Top = Button2.Top;
					bnCustomerInfo.Height = Button2.Height;
					bnCustomerInfo.Left = Button2.Left;
					bnCustomerInfo.Width = Button2.Width;
					Button2.Visible = false;
					break;
				case 10:
					bnCustomerInfo.Top = bnCreditCardPayment.Top;
					bnCustomerInfo.Height = bnCreditCardPayment.Height;
					bnCustomerInfo.Left = bnCreditCardPayment.Left;
					bnCustomerInfo.Width = bnCreditCardPayment.Width;
					bnCreditCardPayment.Visible = false;
					break;
				case 11:
					bnCustomerInfo.Top = BnCashPayment.Top;
					bnCustomerInfo.Height = BnCashPayment.Height;
					bnCustomerInfo.Left = BnCashPayment.Left;
					bnCustomerInfo.Width = BnCashPayment.Width;
					BnCashPayment.Visible = false;
					break;
				case 12:
					bnCustomerInfo.Top = btnVip.Top;
					bnCustomerInfo.Height = btnVip.Height;
					bnCustomerInfo.Left = btnVip.Left;
					bnCustomerInfo.Width = btnVip.Width;
					btnVip.Visible = false;
					break;
				case 13:
					bnCustomerInfo.Top = btnCashierLogin.Top;
					bnCustomerInfo.Height = btnCashierLogin.Height;
					bnCustomerInfo.Left = btnCashierLogin.Left;
					bnCustomerInfo.Width = btnCashierLogin.Width;
					btnCashierLogin.Visible = false;
					break;
				case 14:
					bnCustomerInfo.Top = btnPay.Top;
					bnCustomerInfo.Height = btnPay.Height;
					bnCustomerInfo.Left = btnPay.Left;
					bnCustomerInfo.Width = btnPay.Width;
					btnPay.Visible = false;
					break;
				case 15:
					bnCustomerInfo.Top = btnGetOrder.Top;
					bnCustomerInfo.Height = btnGetOrder.Height;
					bnCustomerInfo.Left = btnGetOrder.Left;
					bnCustomerInfo.Width = btnGetOrder.Width;
					btnGetOrder.Visible = false;
					break;
				case 16:
					bnCustomerInfo.Top = bnManage.Top;
					bnCustomerInfo.Height = bnManage.Height;
					bnCustomerInfo.Left = bnManage.Left;
					bnCustomerInfo.Width = bnManage.Width;
					bnManage.Visible = false;
					break;
				case 17:
					bnCustomerInfo.Top = btnLanguage.Top;
					bnCustomerInfo.Height = btnLanguage.Height;
					bnCustomerInfo.Left = btnLanguage.Left;
					bnCustomerInfo.Width = btnLanguage.Width;
					btnLanguage.Visible = false;
					break;
				default:
					break;
			}
		}

		/// 根据setting.xml设置快捷菜单中送货按钮的位置
		public void SetDeliveryLocate(Int32 myop)
		{
			// The delivery button's own position is saved first so the chosen button can move into
			// it.
			int tt = bnDelievery.Top;
			int tl = bnDelievery.Left;
			bnDelievery.Visible = true;

			switch(myop)
			{
				// Options 1 and 2 swap delivery with wait or pickup; option 6 takes the delivery
				// assignment button's top and height and moves that button to delivery's old spot;
				// other values only make delivery visible.
				case 1:
					bnDelievery.Top = btnwait.Top;
					bnDelievery.Left = btnwait.Left;
					btnwait.Top = tt;
					btnwait.Left = tl;
					break;
				case 2:
					bnDelievery.Top = bnpickup.Top;
					bnDelievery.Left = bnpickup.Left;
					bnpickup.Top = tt;
					bnpickup.Left  = tl;
					break;
				case 6:
					bnDelievery.Top = bnDlas.Top;
					bnDelievery.Height = bnDlas.Height;
					bnDlas.Top = tt;
					bnDlas.Left  = tl;
					break;
				default:
					break;
			}
		}
		/// 加载主菜单菜单iDefaultPage设定的缺省界面
		/// <param name="selectedpage">iDefaultPage</param>
		public void LoadDefaultPage(Int32 selectedpage)
		{
			// Opens the configured start screen only when no other screen holds the isPopUp guard:
			// 1 dine in, 2 phone order, 3 walk in; other values open nothing.
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				switch(selectedpage)
				{
					case 1:
						dine_in();
						break;
					case 2:
					{
						phoneorder();
						break;
					}
					case 3:
					{
						walk_in();
						break;
					}
				}
				CommonBase.CNN.isPopUp = true;
			}
		}

		// Funtion: Read the call line.
		private void tmrReadCommPort_Tick(object sender, System.EventArgs e)
		{
			if (m_CommPorts != null)
			{
				for (int n = 0; n <= m_CommPorts.Length - 1; n++)
				{
					ReadPort(m_CommPorts[n], n + 1);
				}
			}
			if (CommonBase.CNN.ISScale)
			{
				 ScaleReadPort();
			}
		}

		// Funtion ScaleReadPort:
		public  static void ScaleReadPort()
		{
			// Sends the init string, then reads one byte at a time until Read returns -1,
			// collecting every character and separately the digits and dots; once the configured
			// end marker appears past the first character, the digits are converted and stored.
			string strBuf = "";
			string sWeight = "";
			try
			{
				strBuf = string.Empty;
				sWeight = string.Empty;
				m_ScaleCommPort.Write(System.Text.Encoding.ASCII.GetBytes(CommonBase.CNN.ScaleInitString + '\r'));
				while (m_ScaleCommPort.Read(1) != -1)
				{
					strBuf += (char)m_ScaleCommPort.InputStream[0];
					int b = m_ScaleCommPort.InputStream[0];
					if ((b >= 48 && b <= 57) || b == 46) // check digit and '.'
					{
						sWeight += (char)m_ScaleCommPort.InputStream[0];
					}
					if (CommonBase.CNN.log4.IsDebugEnabled)
					{
						CommonBase.GlobalFunctions.WriteDebugLog(" Buffer:" + strBuf);
					}

					// If the marker were "lb", a reply "  12.50 lb" would leave sWeight "12.50"
					// and store 12.5.
					if  ( strBuf.IndexOf(CommonBase.CNN.StrScale) > 0 )
					{
						double nWeight = 0;
						nWeight = Convert.ToDouble(sWeight);
						CommonBase.CNN.SetScaleWeight(nWeight);
						break;
					}
				}		
			}
			catch (Exception )
			{
			}

		}

		/// <summary>
		/// Resends the modem init string to the given port and then waits 100 ms on the calling
		/// thread.
		/// </summary>
		private void openComPort(ref ComHandler pComPort,int pIndex)
		{
			if (CommonBase.CNN.CallIDflag ==true)
			{
				try
				{
					try
					{
						pComPort.Write(System.Text.Encoding.ASCII.GetBytes(CommonBase.CNN.ModemInitString + '\r'));
					}
					catch (Exception e)
					{
						CommonBase.GlobalFunctions.WriteWarningLog("Error: when open " + m_CommPorts[pIndex].Port);
						CommonBase.GlobalFunctions.WriteWarningLog("Error Detail: " + e.StackTrace);
					}

					System.Threading.Thread.Sleep(100);
				}
				catch
				{
					CommonBase.GlobalFunctions.WriteWarningLog("Error: could not open one or more COM port. Please check and correct the setting file.");
				}
			}
		}

		/// <summary>
		/// Drains the port one byte at a time until Read returns -1; the finally block runs even
		/// after a read error, so bytes read before it are still examined.
		/// </summary>
		private void ReadPort(ComHandler port, int Line)
		{
			string strBuf = "";
			try
			{
				strBuf = string.Empty;
				while (port.Read(1) != -1)
				{
					strBuf += (char)port.InputStream[0];
				}
			}
			catch (Exception )
			{
			}
			finally
			{
				if (strBuf != "")
				{
					port.ClearInputBuffer();
					// A match counts only after the first character, so text that starts exactly
					// with NMBR, DDN or NAME is not passed on.
					if (strBuf.IndexOf("NMBR") > 0 || strBuf.IndexOf("DDN") > 0 || strBuf.IndexOf("NAME") > 0)
					{
						CheckForCall(strBuf, Line);
					}
				}
				strBuf = "";
			}
		}// end ReadPort

		/// <summary>
		/// Parses modem caller-ID text: line breaks and RING become separators, each piece is split
		/// at '=', NAME gives the caller name and a numeric DDN or NMBR gives the number; DATE,
		/// TIME and other keys are ignored.
		/// </summary>
		private void CheckForCall(string strInput, int Line)
		{
			string strCIN = "";
			string strCnme = "";

			// With GetErrorCallID on, the raw modem text is shown to the user before parsing.
			if (CommonBase.CNN.GetErrorCallID == true)
			{ MessageBox.Show(" Message Call ID: " + strInput); }

			strInput = strInput.Replace("\r\n","^");
			strInput = strInput.Replace("RING","^");
			// "\r\nRING\r\n\r\nNMBR=12223334444\r\n\r\nNAME=TEST\r\n" splits into
			// "NMBR=12223334444" and "NAME=TEST".
			string[] strBuf = strInput.Split("^".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
			if (strBuf.Length >0)
			{
				for (int i = 0; i <= strBuf.Length - 1; i++)//去掉所有标识特征串,只取数字【电话号码】
				{
					string[] sInfo = strBuf[i].Split("=".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
					if (sInfo.Length > 1)
					{
						switch (sInfo[0].Trim())
						{
							case "NAME":
								strCnme = sInfo[1].Trim();
								break;
							case "DDN":
							case "NMBR":
								if (CommonBase.GlobalFunctions.IsNumeric(sInfo[1].Trim()))
								{
									strCIN = sInfo[1].Trim();
									// A number longer than 10 digits starting with 1 keeps the
									// next 10: "12223334444" becomes "2223334444".
									if ((strCIN.Length > 10) && (strCIN.Substring(0, 1) == "1"))
									{
										strCIN = strCIN.Substring(1, 10);
									}
									if (CommonBase.GlobalFunctions.IsNumeric(strCIN) == false && CommonBase.CNN.GetErrorCallID == true)
									{
										CommonBase.CNN.log4.Debug(" Error Call ID: " + strInput);
										MessageBox.Show(strInput);
									}
									else if (CommonBase.GlobalFunctions.IsNumeric(strCIN) == false)
									{
										strCIN = "0";//User Inner line calling
									}
								}
								break;
							default:
								break;
						}
					}
					else
					{
						strCIN = "0";//Caller's name or outer line
					}
				}
			}

			// When no screen holds the guard, the call is recorded and a screen opens by
			// CallIDSkipTo: 5 phone order, 2 out-order type 3, 3 out-order type 0, any other value
			// none; otherwise the caller is only recorded.
			if (CommonBase.CNN.isPopUp && (strCIN != string.Empty))
			{
				// Last time Open screen input form
				CommonBase.CNN.isPopUp = false;
				clsCallerInfo mycaller = new clsCallerInfo();
				CallerData callerdata = new CallerData();
				// A 7-digit local number gets the current area code in front.
				if (strCIN.Length == 7)
				{
					strCIN = CommonBase.CNN.currentAreaCode + strCIN;
				}
				callerdata.PhoneNumber = strCIN;
				callerdata.Name = strCnme;
				callerdata.Line = Line;
				// Waits a random time from GlobalFunctions.RandomWaitTime on the UI thread before
				// the database writes.
				System.Threading.Thread.Sleep(CommonBase.GlobalFunctions.RandomWaitTime());
				//Add the call, but won't insert a new caller
				mycaller.AddNewPhoneCall(callerdata);
				//Add the call, and also insert a new caller if caller did not exist
				mycaller.InsertNewCaller(callerdata);
				setPhoneStatus(strCIN); //Reset the phone to blank in the database
				
				switch (CommonBase.CNN.CallIDSkipTo)
				{
					case 5:
					{
						CommonBase.CNN.autoInPhoneNum=strCIN;
						frmPhoneOrder a = new frmPhoneOrder(strCIN,strCnme);
						a.ShowDialog();
						a.Dispose();
						break;
					}
					case 2:
					{
						CommonBase.CNN.autoInPhoneNum=strCIN;
						frmOutOrder a = new frmOutOrder(strCIN,3);
						a.ShowDialog();
						a.Dispose();
						break;
					}
					case 3:
					{
						CommonBase.CNN.autoInPhoneNum=strCIN;
						frmOutOrder a = new frmOutOrder(strCIN,0);
						a.ShowDialog();
						a.Dispose();
						break;
					}
				}
				strCIN = string.Empty;
				strCnme=string.Empty;
				CommonBase.CNN.isPopUp = true;
			}
			else
			{
				if (strCIN!=string.Empty) //Just can auto add caller information
				{
					try
					{
						clsCallerInfo mycaller = new clsCallerInfo();
						CallerData callerdata = new CallerData();
						callerdata.PhoneNumber = strCIN;
						callerdata.Name = strCnme;
						callerdata.Line = Line;
						//Add the call, and also insert a new caller if caller did not exist
						mycaller.InsertNewCaller(callerdata);
						//Add the call, but won't insert a new caller
						mycaller.AddNewPhoneCall(callerdata);
						setPhoneStatus(strCIN); //Reset the phone to blank in the database
						strCIN=string.Empty;
						strCnme=string.Empty;
					}
					catch(Exception e)
					{
						MessageBox.Show(e.ToString());
					}


				}
			}
		}


		// Funtion set phone number to empty for phone number replay.
		private void setPhoneStatus(string cphone)
		{
			// Clears the Status of phoneinfo rows for this number through a parameter, opening the
			// connection first if InitDB returned it closed.
			IDbConnection cpconn = null;
			cpconn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			if (cpconn.State != ConnectionState.Open)
			{
				cpconn.Open();
			}
			IDbCommand cpcmd = cpconn.CreateCommand();
			cpcmd.CommandText = "update phoneinfo set Status ='' where PhoneNo = @PhoneNo";
			IDbDataParameter cpparam = cpcmd.CreateParameter();
			cpparam.ParameterName = "@PhoneNo";
			cpparam.Value = cphone.Trim();
			cpcmd.Parameters.Add(cpparam);
			cpcmd.ExecuteNonQuery();
			cpconn.Close();
		}

		// Funtion: Handle buttion action wait or pickup.
		private void btnwait_Click(object sender, System.EventArgs e)
		{
			// Wait orders go either to the phone-style out-order screen (type 2) or, when
			// blnShowPhoneScreenForWait is off, straight to SetOrder with the logged-in waiter, or
			// waiter 0 when no password is needed.
			CommonBase.CNN.ccname=string.Empty;
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				if (CommonBase.GlobalConstants.blnShowPhoneScreenForWait)
				{
					// waitpickupOrder stays set only while the order screen is open.
					CommonBase.CNN.waitpickupOrder=true;
					do_order(2);
					CommonBase.CNN.waitpickupOrder=false;
				}
				else
				{
					CommonBase.GlobalConstants.strCustomerName=String.Empty;
					int aa=-1;
					if (CommonBase.CNN.IfNeedPasswordInOutOrder)
					{
						frmLogin dd=new frmLogin();
						dd.showLoginForm();
						// A negative WaiterID means the login was cancelled or failed.
						aa=dd.WaiterID;
						
						if (aa<0)
							return;
					}
					else
					{
						aa=0;
					}
					CommonBase.CNN.waitpickupOrder=true;

					SetOrder a = SetOrder.GetInstance(aa,2,0, 0);
					a.ShowDialog();
					a.Dispose();
					CommonBase.CNN.waitpickupOrder=false;
				}
				CommonBase.CNN.isPopUp = true;
			}
		}

		// Funtion: Handle buttion action phoneorder.
		private void phoneorder()
		{
			// The phone order form is owned by the main menu while it is open, and marked as
			// opened from the main menu.
			frmPhoneOrder a = new frmPhoneOrder(strNumber,strName);
			AddOwnedForm(a);
			a.FromMainMenu=true;
			// With SaveCustInfoForBlankAddrOrZip on, the form is told to save customer details
			// even without address or zip.
			if (CommonBase.CNN.SaveCustInfoForBlankAddrOrZip)
			{
				a.bSaveCustomInformation=true;
			}
			a.ShowDialog();
			RemoveOwnedForm(a);

			a.Dispose();
		}

		// Funtion: Handle buttion action dilivery.
		private void btnDilivery_Click(object sender, System.EventArgs e)
		{
			// Wired to the phone button: EditPhoneOrder and BuffetOrder stay set while the order
			// screen is open; with a PhoneInChangeTo caption the button opens out-order type 4
			// instead of the phone order screen.
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				
				CommonBase.CNN.EditPhoneOrder=true;
				CommonBase.CNN.BuffetOrder=true;
				if(CommonBase.CNN.PhoneInChangeTo.Trim().Length >0)
				{
					do_order(4);//buffet
				}
				else
				{
					phoneorder();
				}
				CommonBase.CNN.BuffetOrder = false;
				CommonBase.CNN.EditPhoneOrder=false;

				CommonBase.CNN.isPopUp = true;
			}
		}

		// Funtion: Handle buttion action dine in.
		private void dine_in()
		{
			// Eat-in and buffet are disabled while the table screen is open and enabled again
			// after it closes.
			btnEatIn.Enabled=false;
			bnBuffet.Enabled=false;

			CommonBase.CNN.dineOrder=true;
			frmTableSetting a = frmTableSetting.GetInstance();
			CommonBase.GlobalConstants.strCustomerName="";
			AddOwnedForm(a);
			a.ShowDialog();
			RemoveOwnedForm(a);
			a.Dispose();
			CommonBase.CNN.dineOrder=false;
			
			bnBuffet.Enabled=true;
			btnEatIn.Enabled=true;
		}

		// Funtion: Handle buttion action Walk in.
		private void walk_in()
		{
			// Load MenuCategory by cashier screen template
			CommonBase.CNN.loadMenuCategoryEatin();

			// Walk-in orders clear both customer names and open SetOrder type 2 with waiter id 0
			// after eat-in categories are reloaded.
			CommonBase.CNN.ccname=string.Empty;
			CommonBase.GlobalConstants.strCustomerName=String.Empty;
			int myid=0;
		
			SetOrder a = SetOrder.GetInstance(myid,2,0, 0);

			AddOwnedForm(a);
			a.ShowDialog();
			RemoveOwnedForm(a);

			a.Dispose();
		}

		// Funtion: Handle buttion action dine in.
		private void btnEatIn_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				// A DineInChangeTo caption or DineInSkipTableSelect skips the table screen and
				// opens SetOrder type 1 directly.
				if ((CommonBase.CNN.DineInChangeTo.Trim().Length>0) || (CommonBase.CNN.DineInSkipTableSelect == true))
				{
					SetOrder a = SetOrder.GetInstance(0, 1,0, 0);
					a.ShowDialog();
					a.Dispose();
				}
				else
				{
					dine_in();
				}
				CommonBase.CNN.isPopUp = true;
			}
		}

		//由于外来order更改!!
		private void editorder()
		{
			frmEditOrder a = new frmEditOrder();
			a.ShowDialog();
			a.Dispose();
		}
		// Funtion: Handle buttion action get order.
		private void btnGetOrder_Click(object sender, System.EventArgs e)
		{

			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				// With a password required, role 0 passes, role 1 needs IsWaiterTempCashier, roles
				// above 1 need CashierEditOrder, and a negative role means the login was
				// cancelled.
				if (CommonBase.GlobalConstants.blnRequirePasswordEditorder)
				{
					frmLogin Login = new frmLogin();
					Login.showLoginForm();
					if (Login.role > 1 && CommonBase.CNN.CashierEditOrder == false)///Waiter, Delivery driver, Cashier
					{
						CommonBase.CNN.isPopUp = true;
						return;
					}
					else if (Login.role == 1 && CommonBase.CNN.IsWaiterTempCashier == false)
					{
						CommonBase.CNN.isPopUp = true;
						return;
					}
					else if (Login.role <0)///canceled
					{
						CommonBase.CNN.isPopUp = true;
						return;
					}
				}

				// In the CUST edition the details of order 0 are loaded into the shared Temp
				// tables and given a "clicked" column, default false, before frmCustInfo opens.
				if (CommonBase.CNN.sAppEdition == "CUST")
				{
					IDbConnection conn = null;
					conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
					
					CommonBase.CNN.GetOrderDetailInfo(ref conn, 0, ref Temp.OrderDetailTemp);
					CommonBase.CNN.GetSpecialDetailInfo(conn, 0, ref Temp.SpecialDetailTemp);
					DataColumn isclicked = new DataColumn("clicked",System.Type.GetType("System.Boolean"));
					isclicked.DefaultValue = false;
					Temp.OrderDetailTemp.Columns.Add(isclicked);

					conn.Close();
					frmCustInfo custinfo = new frmCustInfo();
					custinfo.ShowDialog();
					custinfo.Dispose();
				}
				else
				{
					editorder();
				}
				CommonBase.CNN.isPopUp = true;
			}
		}

		// Funtion payorder
		private void payorder()
		{
			// The pay screen is owned by the main menu while open.
			frmPayOrder a = new frmPayOrder();
			this.AddOwnedForm(a);
			a.ShowDialog();
			this.RemoveOwnedForm(a);
		}

		//Pay order
		private void btnPay_Click(object sender, System.EventArgs e)
		{

			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				// With a password required, role 0 passes, role 1 needs IsWaiterTempCashier, role
				// 3 needs CashierPayOrder, other roles above 1 are refused, and a negative role
				// means cancelled; role 2, for example, is refused.
				if (CommonBase.GlobalConstants.blnRequirePasswordPayorder)
				{
					frmLogin Login = new frmLogin();
					Login.showLoginForm();
					if ((Login.role> 1)&& (Login.role != 3))///Waiter, Delivery driver, 收银
					{
						CommonBase.CNN.isPopUp = true;
						return;
					}
					else if (Login.role == 3 && CommonBase.CNN.CashierPayOrder == false)
					{
						CommonBase.CNN.isPopUp = true;
						return;
					}
					else if (Login.role == 1 && CommonBase.CNN.IsWaiterTempCashier == false)
					{
						CommonBase.CNN.isPopUp = true;
						return;
					}
					else if (Login.role <0)///canceled
					{
						CommonBase.CNN.isPopUp = true;
						return;
					}
				}
				payorder();
				CommonBase.CNN.isPopUp = true;
			}
		}

		/// <summary>
		/// Open delivery order
		/// </summary>
		private void Delivery_Assign()
		{
			frmSetdlman abc = new frmSetdlman();
			abc.ShowDialog();
			abc.Dispose();
		}

		private void bndl_Click(object sender, System.EventArgs e)
		{

			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				// With a password required, only role 0 may assign deliveries; a cancelled login
				// also fails this check.
				if (CommonBase.GlobalConstants.blnRequirePasswordDeliveryAssign)
				{
					frmLogin Login = new frmLogin();
					Login.showLoginForm();
					if (Login.role != 0)///Not Admin
					{
						CommonBase.CNN.isPopUp = true;
						return;
					}
				}

				if (CommonBase.CNN.sAppEdition == "CUST")
				{
					IDbConnection conn = null;
					conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
					
					CommonBase.CNN.GetOrderDetailInfo(ref conn, 0, ref Temp.OrderDetailTemp);
					CommonBase.CNN.GetSpecialDetailInfo(conn, 0, ref Temp.SpecialDetailTemp);
					DataColumn isclicked = new DataColumn("clicked",System.Type.GetType("System.Boolean"));
					isclicked.DefaultValue = false;
					Temp.OrderDetailTemp.Columns.Add(isclicked);

					conn.Close();
				}
				else
				{
					Delivery_Assign();
				}
				CommonBase.CNN.isPopUp = true;
			}
		}


		/// <summary>
		/// Opens the out-order screen of the given type after GlobalFunctions.menuok agrees; types
		/// used here are 0 delivery, 2 wait, 3 pickup, 4 buffet or renamed phone, 6 sixth entry and
		/// 7 renamed buffet.
		/// </summary>
		private void do_order(int OrderType)
		{
			if (CommonBase.GlobalFunctions.menuok() == false)
				return;
			CommonBase.GlobalConstants.strCustomerName = string.Empty;
			// EditCustname stays set only while the out-order screen is open.
			CommonBase.CNN.EditCustname=true;
			frmOutOrder a =new frmOutOrder(OrderType);
			a.ShowDialog();
			a.Dispose();
			CommonBase.CNN.EditCustname=false;
		}

		private void bnpickup_Click(object sender, System.EventArgs e)
		{

			// Same two paths as btnwait_Click with order type 3; a cancelled login restores the
			// guard before returning.
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				CommonBase.CNN.ccname = string.Empty;
				if (CommonBase.GlobalConstants.blnShowPhoneScreenForPickup)
				{
					CommonBase.CNN.waitpickupOrder=true;
					do_order(3);
					CommonBase.CNN.waitpickupOrder=false;
				}
				else
				{
					CommonBase.GlobalConstants.strCustomerName=String.Empty;
					int aa=-1;
					if (CommonBase.CNN.IfNeedPasswordInOutOrder)
					{
						frmLogin dd=new frmLogin();
						dd.showLoginForm();
						aa=dd.WaiterID;
						
						if (aa<0)
						{
							CommonBase.CNN.isPopUp = true;
							return;
						}
					}
					else
					{
						aa=0;
					}
					CommonBase.CNN.waitpickupOrder=true;

					SetOrder a = SetOrder.GetInstance(aa,3,0, 0);
					a.ShowDialog();
					a.Dispose();
					CommonBase.CNN.waitpickupOrder=false;
				}
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void bnDelievery_Click(object sender, System.EventArgs e)
		{
			// Delivery orders go to out-order type 0 with the customer name cleared.
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				CommonBase.CNN.ccname=string.Empty;
				do_order(0);
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void System_management()
		{
			// AdminGetloginrole returns -1 when login fails; on success cashier login is marked on
			// before the management screen opens, and a garbage collection runs after it closes.
			if (AdminLogin.AdminGetloginrole() != -1)
			{
				frmManage frmlist = new frmManage();
				CommonBase.GlobalConstants.blnCashierLogin=true;
				frmlist.ShowDialog();
				frmlist.Dispose();
				DOCollect();
			}
		}

		private void bnManage_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				System_management();
				CommonBase.CNN.isPopUp = true;
			}
		}
			
		/// <summary>
		/// The MenuItem handlers repeat button actions under the same guard: 1 dine in, 2 out-order
		/// type 2, 3 type 3, 4 type 0, 5 and 12 phone order, 6 edit order, 7 pay, 8 full language
		/// rebuild, 9 management.
		/// </summary>
		private void MenuItem1_Click(object sender, System.EventArgs e)
		{
				
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				dine_in();
				CommonBase.CNN.isPopUp = true;
			}

		}

		private void MenuItem9_Click(object sender, System.EventArgs e)
		{

			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				System_management();
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void MenuItem7_Click(object sender, System.EventArgs e)
		{

			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				payorder();
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void MenuItem8_Click(object sender, System.EventArgs e)
		{
			languageset();
		}

		private void MenuItem6_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				editorder();
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void MenuItem2_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				do_order(2);
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void MenuItem3_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				do_order(3);
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void MenuItem4_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				do_order(0);
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void MenuItem5_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				phoneorder();
				CommonBase.CNN.isPopUp = true;
			}
		}

		/// <summary>
		/// printerwatcher_Tick 
		/// </summary>
		private void printerwatcher_Tick(object sender, System.EventArgs e)
		{
			// Each minute, prints kitchen items whose print time has passed, marks them finished,
			// and closes an order when nothing unfinished is left; in the BUFF edition it then
			// prints one warning slip for unpaid buffet orders reaching the warning time.
			DateTime now = System.DateTime.Now;
			DataTable dt= new DataTable();
			DataTable dt1= new DataTable();
			DataTable detailTable = new DataTable();
			bool locked = false;
			bool isAlreadyPrinted = false;

			IDbConnection conn = null;
			conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			string myquery = "select orders.* ,orderdetails.printtime,orderdetails.finished as detailsfinished from orders, orderdetails";
			// now is taken once, so every query in this tick uses the same cutoff.
			myquery += " where orderdetails.printtime<" + CommonBase.CNN.GetDateStr(now);
			myquery += " and orders.finished=false and orderdetails.finished=false and orders.OrderID =orderdetails.OrderID";
			// Grouping by OrderID yields one row per order that has due, unfinished items.
			myquery += " group by OrderID";
			dt = CommonBase.GlobalLib.TableFill(conn,myquery,null);

			Int32 odid = 0;

			for (Int32 ii =0;ii<=dt.Rows.Count-1;ii++)
			{
				DataRow dr =dt.Rows[ii];
				odid = Convert.ToInt32(dr["OrderID"]);
				
				// The count of unfinished items is read before the update, so it can be compared
				// with the number of rows the update changes.
				myquery = "select count(*) from orderdetails where OrderID=" + odid + " and finished =false";
				Int32 allItemCount = 0;
				CommonBase.GlobalLib.readfill(conn,ref allItemCount,myquery);
				//调端口，显示
				myquery = "select * from orderdetails where OrderID="+ odid + " and orderdetails.printtime<" + CommonBase.CNN.GetDateStr(now) + " and finished =false order by indexs";
				dt1 = CommonBase.GlobalLib.TableFill(conn,myquery,null);
				myquery = "select *  from specialdetails where  oid="+odid ;
				detailTable = CommonBase.GlobalLib.TableFill(conn,myquery,null);
				DataRow[] mydr = dt1.Select("OrderID="+ odid);
				
				// The order row, its due item rows and its special details go to the printer
				// together.
				PrintImplement put = new PrintImplement(mydr, dr,detailTable,odid);
				   
				put.prDoc();//send to printer

				myquery = "update orderdetails set finished = true where orderdetails.OrderID=" + odid + " and orderdetails.printtime<";
				myquery += CommonBase.CNN.GetDateStr(now);
				myquery += " and finished =false";
				Int32 finishedItemCount = CommonBase.GlobalLib.UpdateDB(conn,myquery,null);

				// The whole order is finished only when this update touched every unfinished detail row. For
				// example, with 4 items of which 3 were due, the counts are 4 and 3, so the order
				// stays open.
				if (allItemCount == finishedItemCount)
				{
					// The order is locked while it is marked finished and unlocked afterwards.
					CommonBase.GlobalFunctions.GetOrderInfoAndLock(odid, this, ref locked, ref isAlreadyPrinted);

					try
					{
						myquery = "update orders set finished = true where orders.OrderID=" + odid;
						CommonBase.GlobalLib.UpdateDB(conn,myquery,null);
					}
					catch
					{
						//do nothing here, 
					}
					CommonBase.GlobalFunctions.UnLockOrder(odid, this);
				}
			}

			//Hide Full payment buffet Order item.
			if ((CommonBase.CNN.sAppEdition == "BUFF") && (CommonBase.CNN.NoNeedBuffetTimeWarned == false))
			{
				// The window matches unpaid buffet orders (type 4) not yet warned whose start plus
				// the warning time is reached in the current minute: with 90 minutes it builds
				// '01:30:00' and '01:31:00', so orders started between 91 and 90 minutes ago
				// match.
				myquery = "SELECT * from orders WHERE OrderType = " + "4" + " AND ( ( BuffetTimeWarned = false ) OR ( BuffetTimeWarned IS NULL ) ) AND paystatus = 0 AND ADDTIME( timstamp, '";
					
				if (CommonBase.CNN.gBuffetWarningTime / 60 >= 10)
				{
					myquery += (CommonBase.CNN.gBuffetWarningTime / 60);
				}
				else
				{
					myquery += "0" + (CommonBase.CNN.gBuffetWarningTime / 60);
				}
				if ( CommonBase.CNN.gBuffetWarningTime % 60 >= 10)
				{
					myquery += ":" + (CommonBase.CNN.gBuffetWarningTime % 60);
				}
				else
				{
					myquery += ":0" + (CommonBase.CNN.gBuffetWarningTime % 60);
				}

				myquery += ":00' ) <= cast(" + CommonBase.CNN.GetDateStr(System.DateTime.Now) + " as datetime) AND ADDTIME( timstamp, '";
				if (CommonBase.CNN.gBuffetWarningTime / 60 >= 10)
				{
					myquery += (CommonBase.CNN.gBuffetWarningTime / 60);
				}
				else
				{
					myquery += "0" + (CommonBase.CNN.gBuffetWarningTime / 60);
				}

				if ( CommonBase.CNN.gBuffetWarningTime % 60 + 1>= 10)
				{
					myquery += ":" + (CommonBase.CNN.gBuffetWarningTime % 60 + 1);
				}
				else
				{
					myquery += ":0" + (CommonBase.CNN.gBuffetWarningTime % 60 + 1);
				}

				myquery += ":00' ) > cast(" + CommonBase.CNN.GetDateStr(System.DateTime.Now) + " as datetime)";

				dt = CommonBase.GlobalLib.TableFill(conn,myquery,null);

				String tempId = "";
				for (Int32 ii =0;ii<=dt.Rows.Count-1;ii++)
				{
					DataRow dr =dt.Rows[ii];
					odid = Convert.ToInt32(dr["OrderID"]);
					CommonBase.GlobalFunctions.GetOrderInfoAndLock(odid, this, ref locked, ref isAlreadyPrinted);

					// Orders locked by another station are logged and skipped, already printed
					// ones are skipped, and neither is added to the warned list.
					if (locked == true)
					{
						CommonBase.GlobalFunctions.WriteLog(" The order " + odid + " is locked by others. Printerwatcher_Tick_2", CommonBase.CNN.CreditLogFile);
						continue;
					}
					else
					{
						if (isAlreadyPrinted == true)
						{
							continue;
						}
					}

					myquery = "select * from orderdetails where OrderID="+ odid + " order by DishID";
					dt1 = CommonBase.GlobalLib.TableFill(conn,myquery,null);
					myquery = "select *  from specialdetails where  oid="+odid ;
					detailTable = CommonBase.GlobalLib.TableFill(conn,myquery,null);
					DataRow[] mydr = dt1.Select("OrderID="+ odid);
					
					PrintImplement put = new PrintImplement(mydr, dr,detailTable,odid);
						
					put.prDoc();//send to printer

					// Ids collect as "12,15,"; the trailing comma is cut before they go into the
					// IN list.
					tempId += odid + ",";
					CommonBase.GlobalFunctions.UnLockOrder(odid, this);
				}
				if (tempId != "")
				{
					myquery = "update orders set BuffetTimeWarned = true where OrderID in (" + tempId.Substring(0, tempId.Length - 1) + ")";
					CommonBase.GlobalLib.UpdateDB(conn,myquery,null);					
				}
			}

			conn.Close();
		}//end printerwatcher_Tick

		/// <summary>
		/// Returns false if any row for the id is not finished; an empty table, or one without that
		/// id, gives true.
		/// </summary>
		public bool IsAllOrderItemSent(DataTable dt,Int32 id)
		{
			bool isAllDone = true;
			for (int ii =0;ii<=dt.Rows.Count-1;ii++)
			{
				if  ( (CommonBase.CNN.GetBoolean(dt.Rows[ii]["finished"]) == false) && (Convert.ToInt32(dt.Rows[ii]["OrderID"]) == id) )
				{
					isAllDone = false;
				}
			}
			return isAllDone;
		}

		private void MenuItem12_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				phoneorder();
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void frmCnMainMenu_GotFocus(object sender, System.EventArgs e)
		{
			// Regaining focus releases the guard, so buttons work again even if a handler returned
			// without restoring it.
			CommonBase.CNN.isPopUp = true;
		}

		private void frmCnMainMenu_LostFocus(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Brings forward every process with the configured name except this one, matched by
		/// process id.
		/// </summary>
		private void btn_nce_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.ShowForeButton.Length >0)
			{
				System.Diagnostics.Process MyProcess=Process.GetCurrentProcess();
				Process[] ps = Process.GetProcessesByName(CommonBase.CNN.ShowForeButton.Trim());
				foreach (Process p in ps)
				{
					if (p.Id != MyProcess.Id)
					{
						SetFocus(p.MainWindowHandle);
						ShowWindow(p.MainWindowHandle,1);
					}
				}       
			}
		}

		private void btn_Test_Click(object sender, System.EventArgs e)
		{
			// With IsOrderReady the button opens the order-ready screen; otherwise, with
			// TestPhone, it simulates or unlocks as below.
			if (CommonBase.CNN.IsOrderReady)
			{
				frmOrderReady frmOD = new frmOrderReady();
				frmOD.ShowDialog();
				frmOD.Dispose();
			}
			else if (CommonBase.CNN.TestPhone)
			{
				if (isDebug==false)
				{
					DateTime dt = DateTime.Now;
	
					// Builds a fake modem message; "RINGNMBR=" turns into a separator plus "NMBR="
					// when CheckForCall replaces RING, so the test number is parsed as a caller.
					String aa="\r\nRING\r\n\r\nDATE="+dt.Month.ToString().Trim()+dt.Day.ToString().Trim()
						+"\r\n\r\nTIME="+dt.Hour.ToString().Trim()+dt.Minute.ToString().Trim()
						+ "\r\n\r\nRINGNMBR=" + CommonBase.CNN.TestPhoneNumber + "\r\n\r\n"
						+ "NAME=" + CommonBase.CNN.TestPhoneName + "\r\n";
	
					CheckForCall(aa,1);
				}
				else
				{
					// In debug mode, the test button opens frmManOrder only when the text box
					// matches the user password followed by a fixed suffix, on the host after a boss login.
					if (txtBarcodeScan.Text == CommonBase.CNN.UserPass+"4111")
					{
						txtBarcodeScan.Text="";
						isDebug = false;
						if (!CommonBase.CNN.isHost) return;
						if (!LoginLib.BossLogin())
						{
							MessageBox.Show("You can not access this area!");
							return;
						}
						frmManOrder FO = new frmManOrder();
						FO.ShowDialog();
						FO.Dispose();
					}
				}
			}
		}

		private void btn_Exit_Click(object sender, System.EventArgs e)
		{
			// With fakeCancel set, the confirmations, password checks, batch warning and cleanup
			// are skipped and only the logs are closed before exit.
			if (fakeCancel == false)
			{
				if (fakeCancel == false && CommonBase.GlobalConstants.blnConfirmBeforeExit)
				{
					if (MessageBox.Show("Quit?","",MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					{
						return;
					}
				}

				// The admin check accepts only role 0; the boss check below needs role 0 and
				// WaiterID 0.
				if (CommonBase.CNN.ExitNeedAdminPassword)
				{
					frmLogin Login = new frmLogin();
					Login.ShowDialog();
					if (Login.role != 0)///Not Admin
					{
						Login.Dispose();
						return;
						
					}
					Login.Dispose();
				}
			
				if (CommonBase.CNN.ExitNeedBossPassword)
				{
					frmLogin Login = new frmLogin();
					Login.ShowDialog();
					if (Login.role != 0 || Login.WaiterID!=0)///Not Admin
					{
						Login.Dispose();
						return;
					}
					Login.Dispose();
				}

				// When a batch warning is due, Cancel keeps the program open; any other answer
				// continues to exit.
				if (CommonBase.GlobalConstants.blnCloseBatchWarn && (CommonBase.GlobalConstants.CloseBatchFlag == false))
				{
					frmCloseBatchWarn batchWarning = new frmCloseBatchWarn();
					DialogResult response = batchWarning.ShowDialog();
					if (response == DialogResult.Abort)
					{

					}
					else if (response == DialogResult.Cancel)
					{
						return;
					}
				}

				// The batch flag is saved and the system cleanup runs before the log file and
				// log4net are shut down.
				WriteBatchFlag();

				CommonBase.CNN.systemCleanup();		
			}
			if (CommonBase.CNN.CreditLogFile != null)
			{
				CommonBase.CNN.CreditLogFile.Close();
			}

			log4net.LogManager.Shutdown();

			// Application.Exit closes the message loop; the Close after it closes this form.
			Application.Exit();
			this.Close();
		}

		
		/// <summary>
		/// Toggles between the two languages and rewrites captions on the existing controls without
		/// rebuilding them.
		/// </summary>
		private void languagesetnoflash()
		{
			
			CommonBase.CNN.clang = 1-CommonBase.CNN.clang;
			CommonBase.CNN.langstr=CommonBase.CNN.languages[CommonBase.CNN.clang];
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CommonBase.CNN.langstr);
			languageshow();

		}

		private void languageshow()
		{
			// Captions are read for the current UI culture; lblRestrName, Label1 and Label3 are
			// then overwritten by showname.
			System.Resources.ResourceManager thisRes = new System.Resources.ResourceManager(typeof (frmCnMainMenu));
			this.GroupBox1.Text=thisRes.GetString("GroupBox1.Text");
			btn_Exit.Text=thisRes.GetString("btn_Exit.Text");
			btn_Test.Text=thisRes.GetString("btn_Test.Text");
			lblRestrName.Text=thisRes.GetString("Label2.Text");
			bnpickup.Text=thisRes.GetString("bnpickup.Text");
			bnDelievery.Text=thisRes.GetString("bnDelievery.Text");
			bnDlas.Text=thisRes.GetString("bnDlas.Text");
			if (this.Width>1024 && this.Width<1370)
			{
				bnDlas.Text = bnDlas.Text.Replace("  ", " ");
			}
			bnManage.Text=thisRes.GetString("bnManage.Text");
			btnLanguage.Text=thisRes.GetString("btnLanguage.Text");
			btnPhonecall.Text= thisRes.GetString("btnPhonecall.Text");
			if (CommonBase.CNN.PhoneInChangeTo.Trim().Length > 0)
			{
				btnPhonecall.Text = CommonBase.CNN.PhoneInChangeTo.Trim();
			}
			btnGetOrder.Text=thisRes.GetString("btnGetOrder.Text");
			btnwait.Text= thisRes.GetString("btnwait.Text");
			btnEatIn.Text= thisRes.GetString("btnEatIn.Text");
			Label3.Text= thisRes.GetString("Label3.Text");
			Label1.Text= thisRes.GetString("Label1.Text");
			btnPay.Text= thisRes.GetString("btnPay.Text");
			BnCashPayment.Text= thisRes.GetString("BnCashPayment.Text");
			bnCreditCardPayment.Text= thisRes.GetString("bnCreditCardPayment.Text");
			btnCheckin.Text= thisRes.GetString("btnCheckin.Text");
			Button3.Text= thisRes.GetString("Button3.Text");
			Button2.Text= thisRes.GetString("Button2.Text");
			btnCR.Text= thisRes.GetString("btnCR.Text");
			// When someone is logged in, the button shows fixed logout text for English or Chinese
			// instead of the resource caption.
			if (CommonBase.GlobalConstants.blnCashierLogin == false)
			{
				btnCashierLogin.Text=thisRes.GetString((CommonBase.CNN.SessionLogin ? "btnEmployeeLogin.Text" : "btnCashierLogin.Text").ToString());
			}
			else
			{
				if (CommonBase.CNN.langstr == "en-US")
					btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "&Employee Logout" : "&Cashier Logout").ToString();
				else
					btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "员工退出" : "收銀退出").ToString();
			}
			// Re-applies the caller-ID timer state, the labels, custom captions and window state
			// after the captions change.
			tmrReadCommPort.Enabled = CommonBase.CNN.CallIDflag;
			showname();
			showcmm();
			shownwnd();
		}

		private void Timer1_Tick(object sender, System.EventArgs e)
		{
			// Moves the name 10 px left per tick until it is fully off the left edge (Left no
			// greater than -Width), then restarts at the right edge of Panel1.
			if (lblRestrName.Left > -lblRestrName.Width)
				lblRestrName.Left = lblRestrName.Left -10;
			else
				lblRestrName.Left = Panel1.Width;
		}

		// Key event handle here.
		private void frmCnMainMenu_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see keys first; Shift (16), Control (17), Alt (18), Left
			// (37) and Down (40) set the markers, Right (39), F5 (116) and F12 (123) leave them,
			// and any other key clears them all.
			if ((e.KeyValue==16 ||e.KeyValue==17 ||e.KeyValue==18||e.KeyValue==37||e.KeyValue==40))
			{
				if (e.KeyValue==16) KeyValuePre = 1;
				if (e.KeyValue==18) KeyValueNext = 2;
				if (e.KeyValue==17) KeyValueNext3 = 3;
				if (e.KeyValue==37) KeyValueNext4 = 4;
				if (e.KeyValue==40) KeyValueNext5 = 5;
				
			}
			else if (!(e.KeyValue==123|| e.KeyValue==39 || e.KeyValue==116))
			{
				KeyValuePre = 0;
				KeyValueNext = 0;
				KeyValueNext3 = 0;
				KeyValueNext4 = 0;
				KeyValueNext5 = 0;
			}
			if ((e.KeyValue==39 && KeyValuePre == 1 && KeyValueNext == 2 && KeyValueNext3 == 3 && KeyValueNext4 == 4 && KeyValueNext5 == 5)|| (e.KeyValue==116 && KeyValuePre == 1 && KeyValueNext == 2))
			{
				KeyValuePre = 0;
				isDebug = true;
				lbcopy.BackColor = Color.Orange;
			}
			else if (e.KeyValue == 123 || e.KeyValue == 116)
			{
				if (KeyValuePre == 1 && KeyValueNext == 2)
				{
					// Check is pop-up window.
					KeyValuePre = 0;

					// F12 after Shift and Alt opens the extra-function screen when no other screen
					// holds the guard, IfNeedExtFunction is on and LoginLib.DoLogin succeeds.
					if (CommonBase.CNN.isPopUp)
					{
						CommonBase.CNN.isPopUp = false;
						if (!CommonBase.CNN.IfNeedExtFunction)
						{
							return;
						}

						if (!LoginLib.DoLogin())
						{
							MessageBox.Show("You can not access this area!");
						}
						else
						{
							frmManOrder FO = new frmManOrder();
							FO.ShowDialog();
							FO.Dispose();
						}

						CommonBase.CNN.isPopUp = true;
					}
				}
			}
		}

		/// <summary>
		/// Toggles cashier or employee login: AdminLogin.CashierGetloginID returns -1 on failure;
		/// logout happens only on Yes and also clears the session login and role ids.
		/// </summary>
		private	void btnCashierLogin_Click(object sender, System.EventArgs e)
		{	
			
			if (CommonBase.GlobalConstants.blnCashierLogin == false)
			{
				CommonBase.GlobalConstants.CurrentCashierID = AdminLogin.CashierGetloginID(); 
				if (CommonBase.GlobalConstants.CurrentCashierID != - 1)
				{
					CommonBase.GlobalConstants.blnCashierLogin = true;
					if (CommonBase.CNN.langstr == "en-US")
						btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "&Employee Logout" : "&Cashier Logout").ToString();
					else
						btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "员工退出" : "收銀退出").ToString();
				}
				else
				{
					CommonBase.GlobalConstants.blnCashierLogin = false;
					if (CommonBase.CNN.langstr == "en-US")
						btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "&Employee Login" : "&Cashier Login").ToString();
					else
						btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "员工登入" : "收銀登入").ToString();
				}
			}
			else
			{
				if (MessageBox.Show("Do you really want to log out?", "Logout", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
				{
					CommonBase.GlobalConstants.CurrentCashierID = -1;
					CommonBase.GlobalConstants.blnCashierLogin = false;
					if (CommonBase.CNN.langstr == "en-US")
						btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "&Employee Login" : "&Cashier Login").ToString();
					else
						btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "员工登入" : "收銀登入").ToString();
					CommonBase.CNN.SessionLoginID = -1;
					CommonBase.CNN.SessionLoginRoleID=-1;
				}
			}
		}

		private void frmCnMainMenu_Activated(object sender, System.EventArgs e)
		{
			// The barcode focus timer runs only while this form is active; Deactivate stops it.
			tmrFocus4Barcode.Enabled = true;

			btnCashierLogin.Enabled = CommonBase.GlobalConstants.blnRequiredPasswordForCashier;
			// PasswordForEachPay disables the login button and forces the logged-out state.
			if (CommonBase.CNN.PasswordForEachPay)
			{
				btnCashierLogin.Enabled = false;
				CommonBase.GlobalConstants.blnCashierLogin = false;
			}
			CommonBase.CNN.isPopUp = true;
			
			sloginRoleManager = CommonBase.CNN.loginRoleManager;
			sloginRoleWaiter = CommonBase.CNN.loginRoleWaiter;
			sloginRoleDelivery =CommonBase.CNN.loginRoleDelivery;
			sloginRoleCashier =	CommonBase.CNN.loginRoleCashier;
			sloginRoleChef = CommonBase.CNN.loginRoleChef;
			sloginRoleHost = CommonBase.CNN.loginRoleHost;
			sloginRoleBusboy = CommonBase.CNN.loginRoleBusboy;
			sloginRoleBartender = CommonBase.CNN.loginRoleBartender;

			// Each role switch set to "true" maps the role to its id (manager 0 through bartender
			// 7); a session role matching one of them counts as logged in, so a cashier switch
			// "true" and session role 3 give the logout caption.
			if (sloginRoleManager == "true")
			{
				sManager = 0;
			}
			if (sloginRoleWaiter == "true")
			{
				sWaiter = 1;
			}
			if (sloginRoleDelivery == "true")
			{
				sDelivery = 2;
			}
			if (sloginRoleCashier == "true")
			{
				sCashier = 3;
			}
			if (sloginRoleChef == "true")
			{
				sChef = 4;
			}
			if (sloginRoleHost == "true")
			{
				sHost = 5;
			}
			if (sloginRoleBusboy == "true")
			{
				sBusboy = 6;
			}
			if (sloginRoleBartender == "true")
			{
				sBartender = 7;
			}

			if (CommonBase.CNN.SessionLoginID != -1)
			{
				if ((CommonBase.CNN.SessionLoginRoleID == sManager) || 
					(CommonBase.CNN.SessionLoginRoleID == sWaiter) || 
					(CommonBase.CNN.SessionLoginRoleID == sDelivery) ||
					(CommonBase.CNN.SessionLoginRoleID == sCashier) ||
					(CommonBase.CNN.SessionLoginRoleID == sChef) ||
					(CommonBase.CNN.SessionLoginRoleID == sHost) ||
					(CommonBase.CNN.SessionLoginRoleID == sBusboy) ||
					(CommonBase.CNN.SessionLoginRoleID == sBartender) )
				{	
					if (CommonBase.CNN.SessionLogin==true)
					{
						CommonBase.GlobalConstants.blnCashierLogin=true;
					}
					if (CommonBase.CNN.langstr == "en-US")
						btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "&Employee Logout" : "&Cashier Logout").ToString();
					else
						btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "员工退出" : "收銀退出").ToString();
				}
				else
				{
					CommonBase.GlobalConstants.blnCashierLogin=false;
					if (CommonBase.CNN.langstr == "en-US")
						btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "&Employee Login" : "&Cashier Login").ToString();
					else
						btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "员工登入" : "收銀登入").ToString();
				}
			}
			else
			{
				CommonBase.GlobalConstants.blnCashierLogin=false;
				if (CommonBase.CNN.langstr == "en-US")
					btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "&Employee Login" : "&Cashier Login").ToString();
				else
					btnCashierLogin.Text=(CommonBase.CNN.SessionLogin ? "员工登入" : "收銀登入").ToString();

			}

			// Captions are refreshed every time the form comes back, so changes made in other
			// screens show here.
			languageshow();
			
			if (CommonBase.CNN.PhoneInChangeTo.Trim().Length > 0)
			{
				btnPhonecall.Text = CommonBase.CNN.PhoneInChangeTo.Trim();
			}

			// Memory is cleared on each activation and the twenty-minute count in timer3 starts
			// over.
			CommonBase.CNN.ClearMemory();
			countcollect = 0;
		}

		/// <summary>
		/// Stores the picture path in the first appsetting row, adding the MainScreenPicture column
		/// if missing; any error is swallowed and the file is left as it was.
		/// </summary>
		private void SaveSetting(string file)
		{
			try
			{
				DataSet ds= new DataSet("xmlSetting");
				CommonBase.GlobalFunctions.SafeSettingXmlRead(ds);
				DataTable dt =ds.Tables["appsetting"];

				if (dt.Columns["MainScreenPicture"] == null)
				{
					dt.Columns.Add("MainScreenPicture");
				}
				if (dt.Rows.Count>0)
				{
					dt.Rows[0]["MainScreenPicture"]=file;
					CommonBase.GlobalConstants.strMainScreenPicture=file;
				}
				CommonBase.GlobalFunctions.SafeSettingXmlWrite(ds, false);
				ds.AcceptChanges();
				ds.Dispose();
				dt.Dispose();
			}
			catch (System.Exception)
			{
			}

		}

		private void pb_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void btnCheckin_Click(object sender, System.EventArgs e)
		{
			// With ManageCheckIn on, check-in needs a successful admin login.
			if (CommonBase.CNN.ManageCheckIn)
			{
				if (AdminLogin.AdminGetloginrole() == -1)
				{
					return;
				}
			}
			frmCheckIn frmCI = new frmCheckIn();
			frmCI.ShowDialog();
			frmCI.Dispose();
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{						
			frmGiftSetting frmGS = new frmGiftSetting();
			frmGS.ShowDialog();
			frmGS.Dispose();	
			// A garbage collection runs after the gift settings screen closes.
			System.GC.Collect();
		}

		private void DOCollect()
		{
			System.GC.Collect();
		}
		
		private void DoGcCollect()
		{
			System.GC.Collect();
		}

		private void frmCnMainMenu_LocationChanged(object sender, System.EventArgs e)
		{
		}

		private void frmCnMainMenu_Deactivate(object sender, System.EventArgs e)
		{
			tmrFocus4Barcode.Enabled = false;
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			frmCashPayout frmCP = new frmCashPayout();
			frmCP.ShowDialog();
			frmCP.Dispose();
		}

		private void bnCreditCardPayment_Click(object sender, System.EventArgs e)
		{
			// QuickCashPayment false tells frmInputOrderNo the payment is by card; the cash button
			// sets it true.
			CommonBase.CNN.QuickCashPayment=false;
			frmInputOrderNo a = new frmInputOrderNo();
			a.ShowDialog();
			a.Dispose();
		}

		private void BnCashPayment_Click(object sender, System.EventArgs e)
		{
			CommonBase.CNN.QuickCashPayment=true;
			frmInputOrderNo a = new frmInputOrderNo();
			a.ShowDialog();
			a.Dispose();
		}

		private void bnBuffet_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				// Priority: a configured seventh order name with PhoneInChangeTo opens out-order
				// type 7 with Menu7Order set; then ShowPhoneScreenForBuffet opens type 4; then
				// BuffetSkipTable opens SetOrder type 4; otherwise the table screen for buffet.
				if (CommonBase.CNN.Orderenname[7].Trim().Length > 0 && CommonBase.CNN.PhoneInChangeTo.Trim().Length > 0)
				{
					CommonBase.CNN.Menu7Order = true;
					do_order(7);
					CommonBase.CNN.Menu7Order = false;
				}
				else if (CommonBase.CNN.ShowPhoneScreenForBuffet)
				{
					do_order(4);
				}
				else
				{
					if (CommonBase.CNN.BuffetSkipTable)
					{
						SetOrder a = SetOrder.GetInstance(0, 4,0, 0);
						a.ShowDialog();
						a.Dispose();
					}
					else
					{
						do_buffet();
					}
				}
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void bnCustomerInfo_Click(object sender, System.EventArgs e)
		{
			if (CommonBase.CNN.isPopUp)
			{
				CommonBase.CNN.isPopUp = false;
				// Menu6Order stays set while the sixth entry's order screen is open, via the
				// out-order screen or SetOrder type 6.
				CommonBase.CNN.Menu6Order = true;
				if (CommonBase.CNN.ShowPhoneScreenForMenu6)
				{
					do_order(6);
				}
				else
				{
					SetOrder a = SetOrder.GetInstance(0, 6, 0, 0);
					a.ShowDialog();
					a.Dispose();
				}
				CommonBase.CNN.Menu6Order = false;
				CommonBase.CNN.isPopUp = true;
			}
		}

		private void do_buffet()
		{
			// Opens the table selection screen in buffet mode (4), owned by the main menu while
			// open.
			frmTableSetting a = frmTableSetting.GetInstance(4);
			CommonBase.GlobalConstants.strCustomerName="";
			AddOwnedForm(a);
			a.ShowDialog();
			RemoveOwnedForm(a);
			a.Dispose();
		}

		private void frmCnMainMenu_FormClosingW(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Saves CloseBatchFlag into the settings file, adding a BatchClose column first (and
		/// writing once) if it is missing.
		/// </summary>
		private void WriteBatchFlag()
		{
			try
			{	
				// First, read all setting value.
				DataSet ds= new DataSet("setting");
				CommonBase.GlobalFunctions.SafeSettingXmlRead(ds);
				System.Data.DataTable dt =ds.Tables["appsetting"];

				// Second, See if the XML setting file already contained the BatchClose setting
				if (dt.Columns["BatchClose"] == null)
				{
					dt.Columns.Add("BatchClose"); // If not, then add it
					dt.AcceptChanges();
					CommonBase.GlobalFunctions.SafeSettingXmlWrite(ds, false);
				}

				// Third, Write to the BatchClose setting value with the latest setting value
				try
				{
					// With no appsetting row this assignment throws and is ignored, so the file is
					// written back without the flag.
					dt.Rows[0]["BatchClose"] = CommonBase.GlobalConstants.CloseBatchFlag;
				}
				catch (System.Exception)
				{
				}
                dt.AcceptChanges();
				CommonBase.GlobalFunctions.SafeSettingXmlWrite(ds, false);
			}
			catch (System.Exception)
			{
				// Any failure reading or writing the settings file ends in this message instead of
				// an exception.
				System.Windows.Forms.MessageBox.Show("Write Paymentsetting.xml error! CloseBatchFlag");
			}
		}

		/// 应用程序的主入口点
		[STAThread]
			public static void Main(string[] args)
		{
			// Windows Forms needs the single-threaded apartment set by the STAThread attribute
			// above.
			Application.Run(new frmCnMainMenu());
		}

		private void frmCnMainMenu_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}

		//备份函数
		public void dbbackup(object sender, ElapsedEventArgs e)
		{
			// Raised each minute on the UI thread; the settings file is read only in the target
			// minute, and after a backup starts the timer is stopped, so at most one backup runs
			// per start of the program.
			int iNowHour;//获取当前小时数
			int iNowMinute;//获取当前分钟数
			DateTime iNow = e.SignalTime;
			iNowHour = iNow.Hour;//获取现在小时数
			iNowMinute = e.SignalTime.Minute;//获取现在分钟数
			GC.Collect(); // free memory first.

			// A backup is flagged only if a tick's signal time falls exactly in minute
			// iHour:iMinute (12:30). The timer interval is 60,000 ms, which is one minute.
			if (iNowHour == iHour && iNowMinute == iMinute)
			{
				DataSet ds = new DataSet("setting");
				CommonBase.GlobalFunctions.SafeSettingXmlRead(ds);
				DataTable dt = ds.Tables["appsetting"];

				if (dt.Rows.Count > 0)
				{
					// With no appsetting row, dbset keeps its previous value.
					dbset = dt.Rows[0]["AutoBackupSetting"].ToString();
				}
				if ("True".Equals(dbset) && record == false)
				{
					record = true;
					timer.Stop();
					AutoBackup();
				}

			}
		}

		public void AutoBackup()
		{
			string day = ""; 

			day =  System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Day.ToString();

			// The backup runs only when "localhost" appears after the start of the connection
			// string. The folder name holds the date, for example C:\Backup\jalnoto_2_5_3 without
			// zero padding.
			if (CommonBase.CNN.GetConnectionString().IndexOf("localhost") > 0)
			{
				// The folder is created under localpath with the date suffix built above.
				mypath = localpath + "\\jalnoto_" + day;
			}
			else
			{
				return;			// Only run backup for localhost
			}

			try
			{
				//建立以天為單位的目錄
				System.IO.Directory.CreateDirectory(mypath);
				//資料庫連線
				IDbConnection rsDB = null;

				// The backup opens its own connection from connStr rather than from CNN.
				rsDB = CommonBase.GlobalLib.InitDB(connStr);

				//取得資料庫中所有的結構列表
				String sql = "show tables";
				// "show tables" lists every table into myarray, which ExecuteBackup then exports.
				CommonBase.GlobalLib.GetStructionInfo(rsDB, sql, myarray);
				//執行備份函數
				ExecuteBackup(myarray, rsDB);
				rsDB.Close();
			}
			catch(Exception)
			{
			}

		}
		/// <summary>
		/// Exports each listed table with MySQL's SELECT ... INTO OUTFILE, which writes on the
		/// database server's file system and fails if the file already exists.
		/// </summary>
		public void ExecuteBackup(System.Collections.ArrayList myarray, IDbConnection conn)
		{
			for(int i=0;i<=myarray.Count-1;i++)
			{

				String tablename;
				tablename = myarray[i].ToString();
				int iEnd;
				iEnd = tablename.IndexOf("-");

				if (iEnd < 0)
				{
					//假如結構名稱中有 - 代表這是搜尋時的讀取結果而已
					String file = "'" + mypath + "\\" + myarray[i].ToString() + ".txt'";
					//在檔案路徑、檔名中把\\之類的符號換為/ , 否則資料庫無法辨別該檔案位置
					file = file.Replace("\\", "/");

					//備份語法
					String sql = "select * from "+ myarray[i].ToString() + " into outfile " + file;

					// The returned row count is not used.
					int  j = CommonBase.GlobalLib.UpdateDB(conn,sql,null);
				}
			}
		}

		public void loadsetting(object sender, ElapsedEventArgs e)
		{
			// Runs once, from the one-shot settingTimer, and loads the same menu categories as
			// tmrMenuUpdate_Tick before a garbage collection.
			if (flagrec == false)
			{
				flagrec = true;
				// Load MenuCategory by eat-in screen template
				CommonBase.CNN.loadMenuCategoryEatin();
				if (CommonBase.GlobalConstants.intSectionIdforEatin != CommonBase.GlobalConstants.intSectionIdforCarryout)
				{
					CommonBase.CNN.loadMenuCategoryCarryout(true);
				}
				else
				{
					CommonBase.CNN.loadMenuCategoryCarryout(false);
				}
				DOCollect();
			}
		}

		private void txtBarcodeScan_TextChanged(object sender, System.EventArgs e)
		{
			if (isDebug == false)
			{
				// The focus timer is paused while the text is handled and restarted afterwards.
				tmrFocus4Barcode.Enabled = false;
				string barcode = txtBarcodeScan. Text;
				barcode.IndexOf("\n");
				if (barcode.Length > 5)
				{
					// Fires when the text reaches exactly 6 characters: a scanner typing "123456"
					// triggers at the sixth character, and the order number is paid in cash
					// through a hidden frmInputOrderNo.
					if ((5) == (barcode.Length-1))
					{
						// Clearing the box raises this handler again with empty text, which does
						// nothing.
						txtBarcodeScan.Text = "";
						CommonBase.CNN.QuickCashPayment=true;
						frmInputOrderNo a = new frmInputOrderNo();
						a.BoxOrderNumber.Text =barcode;
						a.Visible = false;
						a.orderPayment();
						a.Dispose();
					}
				}
				tmrFocus4Barcode.Enabled = true;
			}
		}

		private void tmrFocus4Barcode_Tick(object sender, System.EventArgs e)
		{
			// Keeps scanner keystrokes landing in the scan box.
			txtBarcodeScan.Focus();
		}

		private void tmrMenuUpdate_Tick(object sender, System.EventArgs e)
		{
			// Load MenuCategory by eat-in screen template
			CommonBase.CNN.loadMenuCategoryEatin();
			// Same section rule as btnLanguage_Click for choosing the carry-out load.
			if (CommonBase.GlobalConstants.intSectionIdforEatin != CommonBase.GlobalConstants.intSectionIdforCarryout)
			{
				CommonBase.CNN.loadMenuCategoryCarryout(true);
			}
			else
			{
				CommonBase.CNN.loadMenuCategoryCarryout(false);
			}
		}

		private void btnVip_Click(object sender, System.EventArgs e)
		{
			// Opens the VIP card issuing screen modally and disposes it afterwards.
			frmIssueVIPCard frmVIP = new frmIssueVIPCard();
			frmVIP.ShowDialog();
			frmVIP.Dispose();
		}

		private void btnCR_Click(object sender, System.EventArgs e)
		{
		}

		private void lbcopy_Click(object sender, System.EventArgs e)
		{
			// Debug mode ends with this click; the typed text selects a menu restore or a menu
			// copy, any other text does nothing, and the box is cleared.
			if (isDebug == true)
			{
			isDebug = false;
			IDbConnection rsDB = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
				if (txtBarcodeScan.Text == CommonBase.CNN.UserPass+"873")
				{//restore
					CommonBase.GlobalFunctions.menurestore(rsDB);
					lbcopy.BackColor=Color.LightGray;
				}
				if (txtBarcodeScan.Text == CommonBase.CNN.UserPass+"444")
				{//copyCategory,MenuAndSpecialTo POS write permission
					CommonBase.GlobalFunctions.menuread(rsDB);
					lbcopy.BackColor=Color.LightGray;
				}
			rsDB.Close();
			txtBarcodeScan.Text="";
			}
		}

		private void timer2_Tick(object sender, System.EventArgs e)
		{
			// At 1000 ms per tick, pbgg grows to 407x680 after 15 seconds and the timer stops.
			showpbgg = showpbgg + 1;
			if (showpbgg == 15)
			{
				pbgg.Width = 407;
				pbgg.Height = 680;
				timer2.Enabled = false;
			}
		}

		private void timer3_Tick(object sender, System.EventArgs e)
		{
			// Rewrites the label every second with the current time; it turns red while
			// AutoPostWorking is set.
			lbcopy.Text = "Copyright Jalnoto Enterprises 2024 "+CommonBase.GlobalFunctions.ShowUrlMess("mainmenu") +"  " + System.DateTime.Now.ToLongTimeString();
			if (CommonBase.CNN.AutoPostWorking)
			{
				lbcopy.ForeColor = Color.Red;
			}
			else
			{
				lbcopy.ForeColor = Color.Black;
			}

			countcollect = countcollect + 1;
			// The count reaches 1201 before resetting, so memory is cleared about every twenty
			// minutes of activity without an activation.
			if (countcollect > 1200)
			{
				countcollect = 0;
				CommonBase.CNN.ClearMemory();
			}
		}
	}
}
