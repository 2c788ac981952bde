/*
 * Lists the day's card transactions as coloured buttons and drives tip posting, batch closing and
 * a printed batch summary. initdatabase fills orderTable and the current batch's purchase and
 * return tables. searchorder turns orderTable rows into buttons through the shared conditionint
 * filter and the Chb box, and a click on an unposted button opens the tip form through modify.
 * Button2 posts pending tips: GetPostData loads them and one of four senders, chosen by IsTDC and
 * CreditConnectValue, sends them, reloading through init after working through the rows.
 * bnCloseBatch confirms the totals, may fill missing post amounts, sends a batch header and, when
 * the host asks, uploads GetSettleData rows in groups of three, printing through prdoc when the
 * host accepts.
 */
#region Using directives

using System;
using System.Data;
using System.Threading;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.Security;
using System.Net.Sockets;
using System.Windows.Forms;

#endregion

namespace NorraRo
{
	/// <summary>
	///	summary
	/// </summary>
	public class frmCreditAuthMan : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container passed to the SerialPort1 constructor in InitializeComponent, so
		/// components.Dispose in Dispose also releases the modem port together with any other
		/// component added to it.
		/// </summary>
		private System.ComponentModel.Container components;

		#region define constant variables

		/// <summary>
		/// Posts pending tips through Button2_Click. Load renames it to Settle when IsTDC is set,
		/// enables it there only for the pre-auth credit method, and disables it whenever card
		/// payments are off.
		/// </summary>
		protected Button Button2;
		/// <summary>
		/// When ticked, searchorder narrows every listing to rows whose IsPostAuth and Isvoid both
		/// compare equal to '0'; each change redraws through Chb_CheckedChanged_1 with the current
		/// payment filter.
		/// </summary>
		protected CheckBox Chb;
		private Label lbvoid;
		/// <summary>
		/// Clears the shared customer name and closes the form through formfinished.
		/// </summary>
		protected Button Button1;
		/// <summary>
		/// The five payment radio buttons follow one pattern: their handler recolours through
		/// setrdcolor, sets conditionint when the button is checked, then redraws with
		/// condistions[conditionint].
		/// </summary>
		protected RadioButton rdPU;
		protected RadioButton rdWT;
		protected RadioButton rdEI;
		protected RadioButton rdDL;
		protected RadioButton rdall;
		/// <summary>
		/// Popup for an order's dish lines. It lives inside PalOrder and is resized by
		/// GetOrderDetailString and repositioned on each hover.
		/// </summary>
		internal Label lbOrderInfo;
		/// <summary>
		/// Holds one generated button per listed invoice; searchorder disposes the old buttons and
		/// refills it on every redraw.
		/// </summary>
		private Panel PalOrder;
		/// <summary>
		/// Modem line for the dial-up paths. Each of them closes it, applies MyModemSerialSetting,
		/// opens it again and dials before talking to the host.
		/// </summary>
		internal System.IO.Ports.SerialPort SerialPort1;
		/// <summary>
		/// Status line that the posting and closing methods overwrite step by step, usually ending
		/// with a summary count or an error text.
		/// </summary>
		internal Label lbmessage;
		private GroupBox gbxUnpaid;
		internal Label lbposted;
		/// <summary>
		/// Limited to one selected day. Its DateChanged handler copies the selection into datestr
		/// and reloads the tables.
		/// </summary>
		protected MonthCalendar mc1;
		private Label lbunposted;
		protected Label lbinfo;
		private Label lbTips;
		/// <summary>
		/// The ten digit buttons only append their digit to txtOrderID through addinput; nothing is
		/// searched until btnSearch or bnSearchPhone is pressed.
		/// </summary>
		private Button btn1;
		private Button btn2;
		private Button btn3;
		private Button btn4;
		private Button btn0;
		/// <summary>
		/// Searches by the TodaysID typed in txtOrderID; see bnSearchphone_Click for the parsing
		/// and the clearing of the box.
		/// </summary>
		private Button bnSearchPhone;
		protected GroupBox GroupBox1;
		private GroupBox gbxKey;
		internal Button bnClear;
		private Button btn5;
		private Button btn6;
		private Button btn9;
		private Button btn8;
		private Button btn7;
		private Label Label1;
		/// <summary>
		/// Shared input box: btnSearch reads it as the card's last four digits, bnSearchPhone reads
		/// it as a TodaysID number.
		/// </summary>
		private TextBox txtOrderID;
		private Button btnSearch;
		protected GroupBox GroupBox2;
		/// <summary>
		/// Starts the full batch close. Load disables it unless IsTDC is set, and again whenever
		/// card payments are off.
		/// </summary>
		protected Button bnCloseBatch;
        /// <summary>
        /// Its PrintPage handler draws the batch summary. The close paths call Print only after the
        /// host accepts the batch.
        /// </summary>
        internal System.Drawing.Printing.PrintDocument prdoc;
        /// <summary>
        /// Bare batch close without totals or details; Load shows it only when
        /// blnShowBatchCloseForce is set.
        /// </summary>
        protected Button bnCloseBatchF;

        /// <summary>
        /// The day's listed card rows keyed by InvoiceID. It stays null until the first
        /// initdatabase, and searchorder returns early while it is null.
        /// </summary>
        protected System.Data.DataTable orderTable; 
		/// <summary>
		/// Rows waiting to be posted. GetPostData replaces it before every post run, and updateData
		/// passes it to dbfill. The batch number lookups read its first row when present.
		/// </summary>
		private DataTable myPostDataTable;
		/// <summary>
		/// The current batch's purchase rows from initdatabase; they feed the header totals, the
		/// confirmation dialog and the printed summary.
		/// </summary>
		private DataTable myPurchaseDataTable;
		/// <summary>
		/// The current batch's return rows from initdatabase; summed from camount for the header
		/// totals and the printed refunds line.
		/// </summary>
		private DataTable myReturnDataTable;
		/// <summary>
		/// The whole credittransinfo table. Each loader reads the BatchNum of its last row to
		/// decide which batch is current.
		/// </summary>
		private DataTable myCreditTranDataTable;
		/// <summary>
		/// Current batch rows that include TranCode; CheckTips scans it and DoAutoAddTips writes
		/// post amounts for the rows it finds empty.
		/// </summary>
		private DataTable myAutoAddTipDataTable;
		private DataTable mySettleDataTableTable;
		/// <summary>
		/// Rows uploaded when the host asks for transaction details. GetSettleData fills it, and
		/// both CloseBatch overloads walk it in order.
		/// </summary>
		private DataTable SettleDataTable;

		/// <summary>
		/// Select filters indexed by conditionint. 0 shows all, and 1 to 4 pick a payment type.
		/// rdall sets 0, rdDL 1, rdEI 2, rdWT 3 and rdPU 4.
		/// </summary>
		private string[] condistions = {"true","paymenttype=1","paymenttype=2","paymenttype=3","paymenttype=4"};		
		/// <summary>
		/// Index into condistions; it starts at 0, so the first listing shows every payment type
		/// until a radio button changes it.
		/// </summary>
		private int conditionint;
		/// <summary>
		/// Index 0 is void, 1 unposted and 3 tip entered. The legend and the order buttons both use
		/// these indices.
		/// </summary>
		protected Color[] mycolors = {Color.LightGray,Color.Pink,Color.Salmon,Color.GreenYellow};
		/// <summary>
		/// Must match the designer's radio BackColor, so a deselected button returns to its
		/// original look.
		/// </summary>
		private Color rcolor = System.Drawing.Color.Plum;
		/// <summary>
		/// Highlight colour given to the selected radio button by setrdcolor.
		/// </summary>
		private Color srcolor = System.Drawing.Color.Pink ;

		/// <summary>
		/// The calendar's date. The constructor seeds it from gettodaydate, Load hands it to mc1
		/// and mc1_DateChanged replaces it with the selected day.
		/// </summary>
		protected DateTime datestr ;
		/// <summary>
		/// The last highlighted radio button; null until the first selection.
		/// </summary>
		private RadioButton sebutton ;
		/// <summary>
		/// Colour for posted rows, shared by the order buttons in searchorder and by the lbposted
		/// legend.
		/// </summary>
		private Color finishedcolor = System.Drawing.Color.LightBlue;
		/// <summary>
		/// Set once a role 0 login passes IsAuthenticated. Later tip edits then skip the password
		/// prompt for the life of this form.
		/// </summary>
		private bool IsLogin = false;
		#endregion

		/// <summary>
		/// Fallback four-digit batch number, refreshed by initdatabase and GetSettleData. It is
		/// used when no batch table has a first row.
		/// </summary>
		public string tempbatch;
		/// <summary>
		/// Number of detail records the close batch expects to send; set by GetSettleData.
		/// </summary>
		int TotalSettleCounter;
		/// <summary>
		/// Incremented on a "COMM ERROR" reply. BnCloseBatch_Click ends its loop when this is 0 or
		/// above 2.
		/// </summary>
		private int iRepeat;

		/// <summary>
		/// Static, so every printed page and every instance reuses the same fonts.
		/// </summary>
		private static Font PrintDocument1_PrintPage_cufntB = new Font("GulimChe", 12f, FontStyle.Bold);
		private static Font PrintDocument1_PrintPage_headfont = new Font("Tw Cen MT", 16f, FontStyle.Bold);
		/// <summary>
		/// Used for the address block and for every summary line on the printed batch receipt.
		/// </summary>
		private static Font PrintDocument1_PrintPage_adfont = new Font("GulimChe", 10f, FontStyle.Regular);
		private static Font PrintDocument1_PrintPage_titlefont = new Font("GulimChe", 14f, FontStyle.Bold);
		/// <summary>
		/// Draws the first name line of the receipt; its height also becomes the vertical step
		/// between summary lines.
		/// </summary>
		private static Font PrintDocument1_PrintPage_titleheadfont = new Font("Tw Cen MT", 14f, FontStyle.Bold);
		/// <summary>
		/// Draws the optional second name line and is passed to PrintAdditionFormation for its
		/// headings.
		/// </summary>
		private static Font PrintDocument1_PrintPage_head2font = new Font("Tw Cen MT", 12f, FontStyle.Bold);
		private static Font PrintDocument1_PrintPage_cufnt = new Font("GulimChe", 10f, FontStyle.Regular);
		private static Font PrintDocument1_PrintPage_cufnt1 = new Font("GulimChe", 9f, FontStyle.Regular);
		private static Font PrintDocument1_PrintPage_specialFnt = new Font("GulimChe", 10f, FontStyle.Regular);
		private static Font PrintDocument1_PrintPage_bodyfnt = new Font("GulimChe", 10.5f, FontStyle.Regular);
		/// <summary>
		/// LineLimit lays out only whole lines inside the rectangle. PrintPage sets Alignment to
		/// Center on this shared instance.
		/// </summary>
		private static StringFormat PrintDocument1_PrintPage_fmt = new StringFormat(StringFormatFlags.LineLimit);

		/// <summary>
		/// The date is fetched before InitializeComponent so that Load can hand it to the calendar
		/// as both today and the selection.
		/// </summary>
		public frmCreditAuthMan()
		{
			//
			// Required for Windows Form Designer support
			//
			datestr = CommonBase.CNN.gettodaydate();
			InitializeComponent();

			// These legend colours must match those searchorder gives the buttons: pink for
			// unposted, grey for void, light blue for posted, green-yellow for tip entered. They
			// are set after InitializeComponent because the labels are created there.
			lbunposted.BackColor = mycolors[1];
			lbvoid.BackColor = mycolors[0];
			lbposted.BackColor = finishedcolor;
			lbTips.BackColor = mycolors[3];
		}

		#region controls overriding 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds SerialPort1, so disposing it here releases the port along with
				// any other contained component.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the base form always gets to release its
			// own resources.
			base.Dispose( disposing );
		}
		#endregion
		#region "Dynamic Generated Code"
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Load += new System.EventHandler(this.frmGetorder_Load);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreditAuthMan));
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.gbxKey = new System.Windows.Forms.GroupBox();
			this.bnSearchPhone = new System.Windows.Forms.Button();
			this.bnSearchPhone.Click += new System.EventHandler(this.bnSearchphone_Click);
			this.bnClear = new System.Windows.Forms.Button();
			this.bnClear.Click += new System.EventHandler(this.bnClear_Click);
			this.btn0 = new System.Windows.Forms.Button();
			this.btn0.Click += new System.EventHandler(this.btn0_Click);
			this.btn1 = new System.Windows.Forms.Button();
			this.btn1.Click += new System.EventHandler(this.btn1_Click);
			this.btn2 = new System.Windows.Forms.Button();
			this.btn2.Click += new System.EventHandler(this.btn2_Click);
			this.btn3 = new System.Windows.Forms.Button();
			this.btn3.Click += new System.EventHandler(this.btn3_Click);
			this.btn4 = new System.Windows.Forms.Button();
			this.btn4.Click += new System.EventHandler(this.btn4_Click);
			this.btn5 = new System.Windows.Forms.Button();
			this.btn5.Click += new System.EventHandler(this.btn5_Click);
			this.btn6 = new System.Windows.Forms.Button();
			this.btn6.Click += new System.EventHandler(this.btn6_Click);
			this.btn9 = new System.Windows.Forms.Button();
			this.btn9.Click += new System.EventHandler(this.btn9_Click);
			this.btn8 = new System.Windows.Forms.Button();
			this.btn8.Click += new System.EventHandler(this.btn8_Click);
			this.btn7 = new System.Windows.Forms.Button();
			this.btn7.Click += new System.EventHandler(this.btn7_Click);
			this.Label1 = new System.Windows.Forms.Label();
			this.txtOrderID = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.GroupBox2.Enter += new System.EventHandler(this.GroupBox2_Enter);
			this.bnCloseBatch = new System.Windows.Forms.Button();
			this.bnCloseBatch.Click += new System.EventHandler(this.BnCloseBatch_Click);
			this.lbTips = new System.Windows.Forms.Label();
			this.Button2 = new System.Windows.Forms.Button();
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Chb = new System.Windows.Forms.CheckBox();
			this.Chb.CheckedChanged += new System.EventHandler(this.Chb_CheckedChanged_1);
			this.lbvoid = new System.Windows.Forms.Label();
			this.Button1 = new System.Windows.Forms.Button();
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.rdPU = new System.Windows.Forms.RadioButton();
			this.rdPU.CheckedChanged += new System.EventHandler(this.rdPU_CheckedChanged);
			this.rdWT = new System.Windows.Forms.RadioButton();
			this.rdWT.CheckedChanged += new System.EventHandler(this.rdWT_CheckedChanged);
			this.rdEI = new System.Windows.Forms.RadioButton();
			this.rdEI.CheckedChanged += new System.EventHandler(this.rdEI_CheckedChanged);
			this.rdDL = new System.Windows.Forms.RadioButton();
			this.rdDL.CheckedChanged += new System.EventHandler(this.rdDL_CheckedChanged);
			this.rdall = new System.Windows.Forms.RadioButton();
			this.rdall.CheckedChanged += new System.EventHandler(this.rdall_CheckedChanged);
			this.lbposted = new System.Windows.Forms.Label();
			this.mc1 = new System.Windows.Forms.MonthCalendar();
			this.mc1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.mc1_DateChanged);
			this.lbunposted = new System.Windows.Forms.Label();
			this.lbinfo = new System.Windows.Forms.Label();
			this.gbxUnpaid = new System.Windows.Forms.GroupBox();
			this.PalOrder = new System.Windows.Forms.Panel();
			this.PalOrder.Paint += new System.Windows.Forms.PaintEventHandler(this.PalOrder_Paint);
			this.lbOrderInfo = new System.Windows.Forms.Label();
			this.lbmessage = new System.Windows.Forms.Label();
			this.SerialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.prdoc = new System.Drawing.Printing.PrintDocument();
			this.prdoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage);
			this.bnCloseBatchF = new System.Windows.Forms.Button();
			this.bnCloseBatchF.Click += new System.EventHandler(this.bnCloseBatchF_Click);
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
			this.gbxKey.Controls.Add(this.bnSearchPhone);
			this.gbxKey.Controls.Add(this.bnClear);
			this.gbxKey.Controls.Add(this.btn0);
			this.gbxKey.Controls.Add(this.btn1);
			this.gbxKey.Controls.Add(this.btn2);
			this.gbxKey.Controls.Add(this.btn3);
			this.gbxKey.Controls.Add(this.btn4);
			this.gbxKey.Controls.Add(this.btn5);
			this.gbxKey.Controls.Add(this.btn6);
			this.gbxKey.Controls.Add(this.btn9);
			this.gbxKey.Controls.Add(this.btn8);
			this.gbxKey.Controls.Add(this.btn7);
			this.gbxKey.Controls.Add(this.Label1);
			this.gbxKey.Controls.Add(this.txtOrderID);
			this.gbxKey.Controls.Add(this.btnSearch);
			resources.ApplyResources(this.gbxKey, "gbxKey");
			this.gbxKey.Name = "gbxKey";
			this.gbxKey.TabStop = false;
			// 
			// bnSearchPhone
			// 
			this.bnSearchPhone.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnSearchPhone, "bnSearchPhone");
			this.bnSearchPhone.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnSearchPhone.Name = "bnSearchPhone";
			this.bnSearchPhone.UseVisualStyleBackColor = false;
			// 
			// bnClear
			// 
			this.bnClear.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnClear, "bnClear");
			this.bnClear.Name = "bnClear";
			this.bnClear.UseVisualStyleBackColor = false;
			// 
			// btn0
			// 
			this.btn0.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btn0, "btn0");
			this.btn0.Name = "btn0";
			this.btn0.UseVisualStyleBackColor = false;
			// 
			// btn1
			// 
			this.btn1.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btn1, "btn1");
			this.btn1.Name = "btn1";
			this.btn1.UseVisualStyleBackColor = false;
			// 
			// btn2
			// 
			this.btn2.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btn2, "btn2");
			this.btn2.Name = "btn2";
			this.btn2.UseVisualStyleBackColor = false;
			// 
			// btn3
			// 
			this.btn3.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btn3, "btn3");
			this.btn3.Name = "btn3";
			this.btn3.UseVisualStyleBackColor = false;
			// 
			// btn4
			// 
			this.btn4.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btn4, "btn4");
			this.btn4.Name = "btn4";
			this.btn4.UseVisualStyleBackColor = false;
			// 
			// btn5
			// 
			this.btn5.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btn5, "btn5");
			this.btn5.Name = "btn5";
			this.btn5.UseVisualStyleBackColor = false;
			// 
			// btn6
			// 
			this.btn6.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btn6, "btn6");
			this.btn6.Name = "btn6";
			this.btn6.UseVisualStyleBackColor = false;
			// 
			// btn9
			// 
			this.btn9.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btn9, "btn9");
			this.btn9.Name = "btn9";
			this.btn9.UseVisualStyleBackColor = false;
			// 
			// btn8
			// 
			this.btn8.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btn8, "btn8");
			this.btn8.Name = "btn8";
			this.btn8.UseVisualStyleBackColor = false;
			// 
			// btn7
			// 
			this.btn7.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btn7, "btn7");
			this.btn7.Name = "btn7";
			this.btn7.UseVisualStyleBackColor = false;
			// 
			// Label1
			// 
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label1.Name = "Label1";
			// 
			// txtOrderID
			// 
			resources.ApplyResources(this.txtOrderID, "txtOrderID");
			this.txtOrderID.Name = "txtOrderID";
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSearch, "btnSearch");
			this.btnSearch.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.UseVisualStyleBackColor = false;
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.Add(this.bnCloseBatchF);
			this.GroupBox2.Controls.Add(this.bnCloseBatch);
			this.GroupBox2.Controls.Add(this.lbTips);
			this.GroupBox2.Controls.Add(this.Button2);
			this.GroupBox2.Controls.Add(this.Chb);
			this.GroupBox2.Controls.Add(this.lbvoid);
			this.GroupBox2.Controls.Add(this.Button1);
			this.GroupBox2.Controls.Add(this.rdPU);
			this.GroupBox2.Controls.Add(this.rdWT);
			this.GroupBox2.Controls.Add(this.rdEI);
			this.GroupBox2.Controls.Add(this.rdDL);
			this.GroupBox2.Controls.Add(this.rdall);
			this.GroupBox2.Controls.Add(this.lbposted);
			this.GroupBox2.Controls.Add(this.mc1);
			this.GroupBox2.Controls.Add(this.lbunposted);
			this.GroupBox2.Controls.Add(this.lbinfo);
			resources.ApplyResources(this.GroupBox2, "GroupBox2");
			this.GroupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.TabStop = false;
			// 
			// bnCloseBatch
			// 
			this.bnCloseBatch.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnCloseBatch, "bnCloseBatch");
			this.bnCloseBatch.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnCloseBatch.Name = "bnCloseBatch";
			this.bnCloseBatch.UseVisualStyleBackColor = false;
			// 
			// lbTips
			// 
			resources.ApplyResources(this.lbTips, "lbTips");
			this.lbTips.Name = "lbTips";
			// 
			// Button2
			// 
			this.Button2.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.Button2, "Button2");
			this.Button2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Button2.Name = "Button2";
			this.Button2.UseVisualStyleBackColor = false;
			// 
			// Chb
			// 
			this.Chb.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.Chb, "Chb");
			this.Chb.Name = "Chb";
			this.Chb.UseVisualStyleBackColor = false;
			// 
			// lbvoid
			// 
			resources.ApplyResources(this.lbvoid, "lbvoid");
			this.lbvoid.Name = "lbvoid";
			// 
			// Button1
			// 
			this.Button1.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.Button1, "Button1");
			this.Button1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Button1.Name = "Button1";
			this.Button1.UseVisualStyleBackColor = false;
			// 
			// rdPU
			// 
			resources.ApplyResources(this.rdPU, "rdPU");
			this.rdPU.BackColor = System.Drawing.Color.Plum;
			this.rdPU.Name = "rdPU";
			this.rdPU.UseVisualStyleBackColor = false;
			// 
			// rdWT
			// 
			resources.ApplyResources(this.rdWT, "rdWT");
			this.rdWT.BackColor = System.Drawing.Color.Plum;
			this.rdWT.Name = "rdWT";
			this.rdWT.UseVisualStyleBackColor = false;
			// 
			// rdEI
			// 
			resources.ApplyResources(this.rdEI, "rdEI");
			this.rdEI.BackColor = System.Drawing.Color.Plum;
			this.rdEI.Name = "rdEI";
			this.rdEI.UseVisualStyleBackColor = false;
			// 
			// rdDL
			// 
			resources.ApplyResources(this.rdDL, "rdDL");
			this.rdDL.BackColor = System.Drawing.Color.Plum;
			this.rdDL.Name = "rdDL";
			this.rdDL.UseVisualStyleBackColor = false;
			// 
			// rdall
			// 
			resources.ApplyResources(this.rdall, "rdall");
			this.rdall.BackColor = System.Drawing.Color.Plum;
			this.rdall.Name = "rdall";
			this.rdall.UseVisualStyleBackColor = false;
			// 
			// lbposted
			// 
			resources.ApplyResources(this.lbposted, "lbposted");
			this.lbposted.Name = "lbposted";
			// 
			// mc1
			// 
			resources.ApplyResources(this.mc1, "mc1");
			this.mc1.MaxSelectionCount = 1;
			this.mc1.Name = "mc1";
			// 
			// lbunposted
			// 
			resources.ApplyResources(this.lbunposted, "lbunposted");
			this.lbunposted.Name = "lbunposted";
			// 
			// lbinfo
			// 
			resources.ApplyResources(this.lbinfo, "lbinfo");
			this.lbinfo.Name = "lbinfo";
			// 
			// gbxUnpaid
			// 
			this.gbxUnpaid.Controls.Add(this.PalOrder);
			resources.ApplyResources(this.gbxUnpaid, "gbxUnpaid");
			this.gbxUnpaid.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gbxUnpaid.Name = "gbxUnpaid";
			this.gbxUnpaid.TabStop = false;
			// 
			// PalOrder
			// 
			resources.ApplyResources(this.PalOrder, "PalOrder");
			this.PalOrder.Controls.Add(this.lbOrderInfo);
			this.PalOrder.Name = "PalOrder";
			// 
			// lbOrderInfo
			// 
			this.lbOrderInfo.BackColor = System.Drawing.SystemColors.Info;
			this.lbOrderInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.lbOrderInfo, "lbOrderInfo");
			this.lbOrderInfo.Name = "lbOrderInfo";
			// 
			// lbmessage
			// 
			resources.ApplyResources(this.lbmessage, "lbmessage");
			this.lbmessage.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lbmessage.Name = "lbmessage";
			// 
			// bnCloseBatchF
			// 
			this.bnCloseBatchF.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnCloseBatchF, "bnCloseBatchF");
			this.bnCloseBatchF.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnCloseBatchF.Name = "bnCloseBatchF";
			this.bnCloseBatchF.UseVisualStyleBackColor = false;
			// 
			// frmCreditAuthMan
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.lbmessage);
			this.Controls.Add(this.gbxUnpaid);
			this.Controls.Add(this.GroupBox1);
			this.Name = "frmCreditAuthMan";
			this.ShowInTaskbar = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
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
		/// filter the sales created before today 6am
		/// </summary>
		/// <returns></returns>
		protected string filter()
		{
			// The business day runs from 06:00 to 06:00. Before 06:00 the window is yesterday
			// 06:00 to today 06:00; from 06:00 on it is today 06:00 to tomorrow 06:00. Example: at
			// 03:00, sales from the previous morning still show.
			int dayStartHour=0;
			// Filled by one of the two branches below, each building a pair of paytime bounds for
			// the SQL text.
			string result;

			// Parsing the text "6 am" yields hour 6. The same parse repeats inside each literal
			// below, so a different day start must be changed in every place together.
			dayStartHour=System.Convert.ToDateTime("6 am").Hour;

			// Date parts are not zero-padded, so month 3, day 5 gives "-3-5 6:00:00". The database
			// must accept this literal form.
			if (DateTime.Now.Hour>=dayStartHour)
				result = " and paytime>='"+ DateTime.Today.Year + "-" + DateTime.Today.Month + "-" +DateTime.Today.Day + " " + System.Convert.ToDateTime("6 am").Hour + ":00:00' and  paytime<' "+ DateTime.Today.AddDays(1).Year + "-" + DateTime.Today.AddDays(1).Month + "-" + DateTime.Today.AddDays(1).Day + " " + System.Convert.ToDateTime("6 am").Hour + ":00:00'  ";
			else
				result = " and paytime>='"+ DateTime.Today.AddDays(-1).Year + "-" + DateTime.Today.AddDays(-1).Month + "-" +DateTime.Today.AddDays(-1).Day + " " + System.Convert.ToDateTime("6 am").Hour + ":00:00' and  paytime<' "+ DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day + " " + System.Convert.ToDateTime("6 am").Hour + ":00:00'  ";
			// The text starts with " and " and ends with spaces, so callers append it directly
			// after their other conditions and before "order by".
			return result;

		}
		/// <summary>
		/// init controls
		/// </summary>
		protected virtual void initcontrol()
		{
			// When this changes the check, rdall_CheckedChanged sets conditionint to 0 and draws
			// the list, which is why Load fills orderTable before calling initcontrol.
			rdall.Checked=true;
			// Unticking raises Chb_CheckedChanged_1 only if Chb was ticked before, which gives one
			// more redraw with the same filter.
			Chb.Checked=false;
		}
		/// <summary>
		/// InitDatabase
		/// </summary>
		private void initdatabase()
		{
			// Loads orderTable for the buttons, plus the current batch's purchase and return rows
			// for the totals. It opens and closes its own connection.
			IDbConnection localconnection=null;
			// One connection serves all four fills below and is closed after the last one.
			localconnection=CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());			
			string sql;

            // On TDC the list shows both code 51 and code 52 rows; otherwise only code 51.
            if (CommonBase.CNN.IsTDC)
            {
                //TDC needs only 52 transaction
                sql = "SELECT invoice.*,orders.WaiterID, orders.TodaysID,credittransinfo.amount as camount,Credittransinfo.postamount,credittransinfo.IsPostAuth,credittransinfo.Isvoid, creditinfo.cclastfor FROM invoice, orders, credittransinfo, creditinfo  where invoice.InvoiceID=credittransinfo.InvoiceID and invoice.OrderID=orders.OrderID  and credittransinfo.cc_number=creditinfo.cc_number  and (substr(trancode,2)='52' or substr(trancode,2)='51')" + filter() + "order by invoice.InvoiceID";
            }
            else
            {
                // substr(trancode,2) drops the first character of the code, so the match ignores
                // whatever character comes before the two digits, such as 'A' or '@'.
                sql = "SELECT invoice.*,orders.WaiterID, orders.TodaysID,credittransinfo.amount as camount,Credittransinfo.postamount,credittransinfo.IsPostAuth,credittransinfo.Isvoid, creditinfo.cclastfor FROM invoice, orders, credittransinfo, creditinfo  where invoice.InvoiceID=credittransinfo.InvoiceID and invoice.OrderID=orders.OrderID  and credittransinfo.cc_number=creditinfo.cc_number  and substr(trancode,2)='51'" + filter() + "order by invoice.InvoiceID"; 
            }
          
			// TableFill runs the query on the open connection and returns a new table, which
			// replaces the previous orderTable and its key.
			orderTable=CommonBase.GlobalLib.TableFill(localconnection,sql,null);
			// InvoiceID becomes the key, so each invoice must join to exactly one credittransinfo
			// row. A duplicate makes this assignment throw.
			orderTable.PrimaryKey = new DataColumn[]{orderTable.Columns["InvoiceID"]};

			// The query has no ORDER BY, so the "last row" used below is whichever row the
			// database happens to return last.
			sql = "SELECT * from credittransinfo";
			myCreditTranDataTable = CommonBase.GlobalLib.TableFill(localconnection,sql,null);
			string batchnum;
			try
			{
				// The current batch is the BatchNum of the last row returned, formatted to four
				// digits, e.g. 12 becomes "0012". An empty table or a non-numeric value falls back
				// to "0000".
				batchnum=Convert.ToString(myCreditTranDataTable.Rows[myCreditTranDataTable.Rows.Count-1]["BatchNum"]);
				batchnum=CommonBase.GlobalFunctions.StringFormat(int.Parse(batchnum),"0000");
				// tempbatch is rebuilt from batchnum on the next line, so both hold the same
				// four-digit text when parsing succeeds.
				tempbatch = Convert.ToString(myCreditTranDataTable.Rows[myCreditTranDataTable.Rows.Count-1]["BatchNum"]);
				tempbatch=CommonBase.GlobalFunctions.StringFormat(int.Parse(batchnum),"0000");
			}
			catch(Exception ex)
			{
				// The same fallback as tempbatch, so both queries below then look for batch 0000
				// and may return no rows.
				batchnum="0000";
				tempbatch = "0000";
			}
			string purchaseSql;
			purchaseSql="SELECT ";
			purchaseSql+="invoice.*,";
			purchaseSql+="orders.WaiterID, ";
			purchaseSql+="orders.TodaysID,";
			purchaseSql+="credittransinfo.BatchNum as BatchNum,";
			purchaseSql+="credittransinfo.amount as camount,";
			purchaseSql+="Credittransinfo.postamount,";
			purchaseSql+="credittransinfo.IsPostAuth,";
			purchaseSql+="credittransinfo.Isvoid,";
			purchaseSql+=" creditinfo.cclastfor ";

			purchaseSql+="FROM invoice, orders, credittransinfo, creditinfo  where invoice.InvoiceID=credittransinfo.InvoiceID and invoice.OrderID=orders.OrderID  and credittransinfo.cc_number=creditinfo.cc_number ";
			// batchnum goes into the SQL without quotes, as a numeric literal such as 0012.
			purchaseSql+="and credittransinfo.Isvoid = false and BatchNum = " + batchnum;
			// Purchases are the batch's non-void rows with code 52, or with post code 60.
			purchaseSql+="  and (substr(trancode,2)='52' or substr(posttrancode,2)='60') ";
			// The business-day window still applies, so rows of the same batch paid on an earlier
			// day are left out of the totals.
			purchaseSql+=filter();
			purchaseSql+="order by invoice.InvoiceID";
			// Joined and filtered like orderTable, but with BatchNum selected as well so the
			// header and summary can read it from the first row.
			myPurchaseDataTable=CommonBase.GlobalLib.TableFill(localconnection,purchaseSql,null);
			string returnSql;
			returnSql="SELECT ";
			returnSql+="invoice.*,";
			returnSql+="orders.WaiterID, ";
			returnSql+="orders.TodaysID,";
			returnSql+="credittransinfo.BatchNum as BatchNum,";
			returnSql+="credittransinfo.amount as camount,";
			returnSql+="Credittransinfo.postamount,";
			returnSql+="credittransinfo.IsPostAuth,";
			returnSql+="credittransinfo.Isvoid,";
			returnSql+=" creditinfo.cclastfor ";

			returnSql+="FROM invoice, orders, credittransinfo, creditinfo  where invoice.InvoiceID=credittransinfo.InvoiceID and invoice.OrderID=orders.OrderID  and credittransinfo.cc_number=creditinfo.cc_number ";
			returnSql+="and credittransinfo.Isvoid = false and BatchNum = " + batchnum;
			// Returns are the batch's non-void code 30 rows.
			returnSql+=" and substr(trancode,2)='30' ";
            returnSql += filter();
            returnSql+="order by invoice.InvoiceID";
		
			// Feeds CountBatchInfoRet for the header, the confirmation dialog and the printout;
			// void rows are already excluded by the query.
			myReturnDataTable=CommonBase.GlobalLib.TableFill(localconnection,returnSql,null);
			// Closes the shared connection after the last fill; nothing else in this method needs
			// it.
			localconnection.Close();
		}
		/// <summary>
		/// GetAddTipTable
		/// </summary>
		private void GetAddTipTable()
		{
			// Loads the batch's non-void code 51 and 52 rows, with TranCode, for CheckTips and
			// DoAutoAddTips. There is no fallback as in initdatabase, so credittransinfo must hold
			// at least one row.
			IDbConnection localconnection = null;
			// Opens its own connection, closed at the end of this method after the single fill.
			localconnection=CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString()); 
			string sql;
			//Get the not posted transactions in current batch 
			sql = "SELECT * from credittransinfo";
			myCreditTranDataTable = CommonBase.GlobalLib.TableFill(localconnection,sql,null);
			string batchnum = Convert.ToString(myCreditTranDataTable.Rows[myCreditTranDataTable.Rows.Count-1]["BatchNum"]);
			// Example: a stored 7 becomes "0007" before it is spliced into the query; a
			// non-numeric value makes int.Parse throw here.
			batchnum = CommonBase.GlobalFunctions.StringFormat(int.Parse(batchnum),"0000");
			string autoAddTipSql;
			autoAddTipSql="SELECT ";
			autoAddTipSql+="invoice.*,";
			autoAddTipSql+="orders.WaiterID, ";
			autoAddTipSql+="orders.TodaysID,";
			autoAddTipSql+="credittransinfo.BatchNum as BatchNum,";
			autoAddTipSql+="credittransinfo.amount as camount,";
			autoAddTipSql+="Credittransinfo.postamount,";
			autoAddTipSql+="credittransinfo.TranCode,";
			autoAddTipSql+="credittransinfo.IsPostAuth,";
			autoAddTipSql+="credittransinfo.Isvoid,";
			autoAddTipSql+=" creditinfo.cclastfor ";

			autoAddTipSql+="FROM invoice, orders, credittransinfo, creditinfo  where invoice.InvoiceID=credittransinfo.InvoiceID and invoice.OrderID=orders.OrderID  and credittransinfo.cc_number=creditinfo.cc_number ";
			autoAddTipSql+="and credittransinfo.Isvoid = false and BatchNum = " + batchnum;
			// Unlike the purchase query, code 51 rows stay in and TranCode is selected, because
			// DoAutoAddTips decides per row by that code.
			autoAddTipSql+="  and (substr(trancode,2)='52' or substr(trancode,2)='51') ";
			autoAddTipSql+=filter();
			autoAddTipSql+="order by invoice.InvoiceID";
			// Replaces the previous table; CheckTips calls this loader before each scan, so
			// DoAutoAddTips works on the rows CheckTips just saw.
			myAutoAddTipDataTable=CommonBase.GlobalLib.TableFill(localconnection,autoAddTipSql,null);
			localconnection.Close();
		}
		/// <summary>
		/// initialize the control and the data
		/// </summary>
		protected void init()
		{
			// The reload must come before the redraw, because searchorder reads orderTable.
			initdatabase();
			// Uses the current conditionint, so the payment-type filter chosen earlier survives
			// the reload; the Chb filter is reapplied inside searchorder.
			searchorder(condistions[conditionint]);
		}
		/// <summary>
		/// Handles the Activated event of the frmCreditAuth control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void frmCreditAuth_Activated(object sender,System.EventArgs e)
		{
			// Reloads and redraws whenever this handler runs, so the list reflects changes made
			// while another form had focus.
			init();
		}

        private void frmCreditAuth_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {

             // Closes the modem port when the form closes.
             SerialPort1.Close();
        }

		private void frmGetorder_Load(object sender, System.EventArgs e)
		{			
			// Both TodayDate and SelectionEnd take datestr, so the calendar opens on the date the
			// database reported rather than on the machine's date.
			mc1.TodayDate=datestr;
			mc1.SelectionEnd=datestr;
            // Tables load once here; later reloads come from init and the calendar.
            if (orderTable == null)
            {
                // Loaded before initcontrol so the redraw that initcontrol triggers through rdall
                // has rows to show.
                initdatabase();
            }
            // Sets rdall and clears Chb, which produces the first drawn list.
            initcontrol();   
            if (CommonBase.CNN.IsTDC)
            {
                Button2.Text = "Settle";

                // On TDC the Settle button is enabled only for the pre-auth credit method.
                if (CommonBase.CreditFunction.CreditMethodISPrevAuth)
                {
                    // With Settle enabled, Button2_Click runs RunClientTDC or RunModemClientTDC
                    // depending on CreditConnectValue.
                    Button2.Enabled = true;
                }
                else
                {
                    Button2.Enabled = false;
                }

                // The legend labels switch to the Settle wording to match the renamed button.
                lbunposted.Text = "UnSettled";
                lbposted.Text = "Settled";

            }
            else
            {
                // Off TDC the full close button is disabled, and only the bare close button may
                // still be available.
                bnCloseBatch.Enabled = false;
                lbunposted.Text = "UnPosted";
                lbposted.Text = "Posted";
            }

            if (CommonBase.GlobalConstants.blnShowBatchCloseForce)
            {
                // Visibility only; the card-payment check below can still disable it.
                bnCloseBatchF.Visible =true;
            }
            else
            {
                bnCloseBatchF.Visible = false;
            }
            // Without card payments all three processor buttons are disabled, overriding the
            // settings above.
            if (!CommonBase.CNN.creditcardpayment)
            {
                // Disables the bare close, the post or settle button and the full close together.
                bnCloseBatchF.Enabled = false;
                Button2.Enabled = false;
                bnCloseBatch.Enabled = false;
            }
          
		}

        /// <summary>
        /// OrderIDfilter
        /// </summary>
        /// <param name="OrderIDs"></param>
        /// <returns></returns>
        protected static string OrderIDfilter(int[] OrderIDs)
        {
            // An empty array yields " false ", so Select returns nothing instead of failing on
            // "OrderID in ()". Example: {3,7,9} gives "OrderID in (3,7,9)".
            if (OrderIDs.Length == 0) return " false ";
            string idString = string.Empty;
            // Stops one short of the end so the last id can be appended without a trailing comma.
            for (int i = 0; i <= OrderIDs.Length - 2; i++)
            {
                idString += OrderIDs[i] + ",";
            }
            // Also covers a single element: {5} skips the loop entirely and gives "OrderID in
            // (5)".
            idString += OrderIDs[OrderIDs.Length - 1];
            return "OrderID in (" + idString + ")";
        }
		protected void searchorder(string conditionstr)
		{
            // There is nothing to draw before initdatabase has run.
            if (orderTable == null) return;
            if (Chb.Checked)
            {
                // The unposted-only view compares both flags with the text '0'.
                conditionstr = conditionstr + " and isPostauth='0' and  isvoid='0'";
            }
            // Select evaluates the text as a DataTable expression; an unknown column or broken
            // syntax, for example from a typed search, throws here.
            DataRow[] orderRows = orderTable.Select(conditionstr);
            // All buttons are rebuilt on each call; the old ones and their fonts are disposed,
            // and the handlers attached earlier go with them.
            for (int c = PalOrder.Controls.Count - 1; c >= 0; c--)
            {
                // Counting down keeps the index valid, since disposing a child control removes it
                // from PalOrder.Controls while the loop runs.
                Button oldbtn = PalOrder.Controls[c] as Button;
                if (oldbtn != null)
                {
                    // Captured before the button is disposed and freed after it, because each
                    // button received its own Font below.
                    Font oldfont = oldbtn.Font;
                    oldbtn.Dispose();
                    oldfont.Dispose();
                }
            }
            // Also removes lbOrderInfo from the panel; Mybuton_MouseHover puts it back by setting
            // its Parent again.
            PalOrder.Controls.Clear();
            for (int i = 0; i <= orderRows.Length - 1; i++)
            {
                // Buttons are 140 x 96, seven per row, from a 5 px margin. Example: i = 9 gives x
                // = 5 + 2*140 = 285 and y = 5 + 96*1 = 101.
                int x = 5 + (int)((i % 7) * 140);
                // Math.Floor(i / 7) gives the row: i = 6 stays on row 0 at y = 5, and i = 7 starts
                // row 1 at y = 101.
                int y = 5 + Convert.ToInt32(96 * Math.Floor((double)i / 7));
                DataRow dr = orderRows[i];
                // The invoice id, despite the variable name; it becomes the button Name, which
                // Mybuton_click parses back.
                int OrderID = Convert.ToInt32(dr["InvoiceID"]);
                int TodaysID = Convert.ToInt32(dr["TodaysID"]);
                int PaymentType = Convert.ToInt32(dr["PaymentType"]);
                bool IsTipInput = false;
                // The invoice amount, shown when nothing is posted and subtracted from the post
                // amount to get the tip.
                double IAmount = Convert.ToDouble(dr["Amount"]);
                double Amount;
                // A missing postamount means no tip has been entered yet, and Amount stays 0.
                if (dr["postamount"] == null)
                {
                    IsTipInput = false;
                    Amount = 0;
                }
                else if (dr["postamount"] == System.DBNull.Value)
                {
                    IsTipInput = false;
                    Amount = 0;
                }
                else
                {
                    // The post amount including any tip. Example: invoice 20.00 and post 23.00
                    // give a tip of 3.00 and IsTipInput true.
                    Amount =Convert.ToDouble (dr["postamount"]);
                    // A tip counts as entered only if the post amount is above the invoice amount
                    // after rounding to cents. Equal amounts leave IsTipInput false.
                    if (Math.Round(Amount-IAmount, 2) > 0)
                    {
                        IsTipInput = true;
                    }
                }
                int paymethod = Convert.ToInt32(dr["PaymentType"]);
                // Display name of the payment type, looked up in hashpayment by its numeric code.
                string showpaymethod = CommonBase.CNN.hashpayment[paymethod].ToString();
                // Time only, in the current culture's short time format, so rows from before
                // midnight show just their hour.
                string sDate = Convert.ToDateTime(dr["paytime"]).ToShortTimeString();
                string CCLastFour = Convert.ToString(dr["CCLastFor"]);
                // GetBoolean turns the stored flag into a bool; a posted row gets the posted text
                // and colour below.
                bool result = CommonBase.CNN.GetBoolean(dr["IsPostAuth"]);
                bool Isvoid = CommonBase.CNN.GetBoolean(dr["Isvoid"]);
                string ShowString;
                // Posted rows show the posted amount and tip. Other rows show the invoice amount,
                // with the tip added once one is entered.
                if (result)
                {
                    ShowString = sDate + "     "
                        + showpaymethod + CommonBase.GlobalConstants.CRLF
                        + "[" + TodaysID + "] "
                        + CommonBase.GlobalFunctions.StringFormat(Math.Round(Amount, 2), "$0.00") + CommonBase.GlobalConstants.CRLF
                        + "Card Number: " + CCLastFour + CommonBase.GlobalConstants.CRLF + " Tip: "
                        + CommonBase.GlobalFunctions.StringFormat(Math.Round(Amount - IAmount, 2), "$0.00");
                }
                else if (IsTipInput)
                {
                    ShowString = sDate + "     "
                        + showpaymethod + CommonBase.GlobalConstants.CRLF 
                        + "[" + TodaysID + "] "
                        + CommonBase.GlobalFunctions.StringFormat(Math.Round(IAmount, 2), "$0.00") + CommonBase.GlobalConstants.CRLF 
                        + "Card Number: " + CCLastFour + CommonBase.GlobalConstants.CRLF + " Tip: "
                        + CommonBase.GlobalFunctions.StringFormat(Math.Round(Amount- IAmount, 2), "$0.00") ;
                }
                else
                {
                    ShowString = sDate + "     "
                        + showpaymethod + CommonBase.GlobalConstants.CRLF 
                        + "[" + TodaysID + "] "
                        + CommonBase.GlobalFunctions.StringFormat(Math.Round(IAmount, 2), "$0.00") + CommonBase.GlobalConstants.CRLF
                        + "Card Number: " + CCLastFour;
                }
                Button mybutton = new System.Windows.Forms.Button();
                Size mysize = new Size(140, 96);

                // Places the button at x, y with the text and the fixed 140 x 96 size; the invoice
                // id becomes its Name.
                CommonBase.CNN.SetMyButton(mybutton, OrderID.ToString(), ShowString, x, y, mysize, i, FlatStyle.Flat);
                // Void wins over posted, and posted wins over tip entered, so this order matters
                // when flags overlap.
                if (Isvoid)
                {
                    mybutton.BackColor = mycolors[0];
                }
                else if (result)
                {
                    mybutton.BackColor = finishedcolor;
                }
                else if (IsTipInput)
                {
                    mybutton.BackColor = mycolors[3];
                }
                else
                {
                    mybutton.BackColor = mycolors[1];
                }
                // Tag carries TodaysID for Mybuton_click. The invoice id comes back from the
                // button Name.
                mybutton.Tag = TodaysID.ToString();
                // Each button gets its own font instance, which the next rebuild disposes together
                // with the button.
                mybutton.Font = new Font("Arial", Convert.ToSingle(9.5), FontStyle.Regular, GraphicsUnit.Point);

                // Every listed row gets a button, including void and posted ones, so all of them
                // stay visible in the grid.
                PalOrder.Controls.Add(mybutton);
                // Void and posted buttons get no click handler, so their tips cannot be edited
                // from here.
                if (!Isvoid && !result)
                {
                    mybutton.Click += new System.EventHandler(this.Mybuton_click);
                }
            }			
		}

		/// <summary>
		/// Only two colours: grey for void rows, pink for every other row; posted and tip states
		/// play no part here.
		/// </summary>
		protected virtual void setcolor(Button mybutton,DataRow myDataRow)
		{
			if (!CommonBase.CNN.GetBoolean(myDataRow["Isvoid"]))
			{
				//notpaid
				mybutton.BackColor=mycolors[1];	
			}
			else
			{
				mybutton.BackColor=mycolors[0];
			}
		}
		/// <summary>
		/// When tips need a password and no role 0 login has passed yet, the user must log in as
		/// the order's waiter or as role 0. The invoice must be in orderTable, or invoiceRows[0]
		/// throws.
		/// </summary>
		protected virtual void modify(int InvoidID,int TodaysID)
		{
			if (CommonBase.CNN.blnNeedPasswordForTip && !IsLogin)
			{
				DataRow[] invoiceRows;
				// Looks the invoice up again in orderTable to find the waiter who owns the order.
				invoiceRows = orderTable.Select("InvoiceID="+InvoidID);
				int OriginalWaiterID = Convert.ToInt32(invoiceRows[0]["WaiterID"]);
				// A refused login returns here without opening the tip form.
				if (!IsAuthenticated(OriginalWaiterID))
				{
					return;
				}
			}

			// ShowDialog blocks until the tip form closes; modify itself does not redraw the list
			// afterwards.
			frmCreditTip frmdo= new frmCreditTip(InvoidID,TodaysID);
			frmdo.ShowDialog();
			// Disposed explicitly, because a form shown with ShowDialog is not disposed when it
			// closes.
			frmdo.Dispose();
		}

		
		/// <summary>
		/// Restores the previous selection's colour and highlights the new one. sender must be a
		/// RadioButton.
		/// </summary>
		public void setrdcolor(object sender)
		{
			// A cast, so a sender that is not a RadioButton throws InvalidCastException.
			RadioButton rd=(RadioButton)sender;
			// Restores the previous highlight to rcolor, the designer's plum, before the new
			// button is highlighted.
			if (sebutton!=null) sebutton.BackColor = rcolor;
			sebutton =rd;
			// The new selection becomes the button whose colour the next call restores.
			sebutton.BackColor=srcolor;
		}

		private void rdall_CheckedChanged(object sender, System.EventArgs e)
		{
			setrdcolor(sender);
			// CheckedChanged fires for both the button losing the check and the one gaining it.
			// conditionint changes only for the one gaining it, but the search runs both times.
			if (rdall.Checked )		{conditionint=0;}	
			// Runs even when rdall is losing its check, redrawing with whatever filter
			// conditionint still holds.
			searchorder(condistions[conditionint]);
		}

		private void formfinished()
		{
			// Button1 reaches Close only through here.
			Close();
		}
		
	
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Clears the shared customer name before the form closes.
			CommonBase.GlobalConstants.strCustomerName = "" ;
			formfinished();
		}

		private void rdDL_CheckedChanged(object sender, System.EventArgs e)
		{
			setrdcolor(sender);
			// 1 selects condistions[1], the "paymenttype=1" filter.
			if (rdDL.Checked )		{conditionint=1;}	
			searchorder(condistions[conditionint]);
		}

		private void rdEI_CheckedChanged(object sender, System.EventArgs e)
		{
			setrdcolor(sender);
			// 2 selects condistions[2], the "paymenttype=2" filter.
			if (rdEI.Checked )		{conditionint=2;}	
			searchorder(condistions[conditionint]);
		}

		private void rdWT_CheckedChanged(object sender, System.EventArgs e)
		{
			setrdcolor(sender);
			// 3 selects condistions[3], the "paymenttype=3" filter.
			if (rdWT.Checked )		{conditionint=3;}	
			searchorder(condistions[conditionint]);
		}


		private void Chb_CheckedChanged(object sender, System.EventArgs e)
		{
			// The same redraw as Chb_CheckedChanged_1, keeping the current payment filter.
			searchorder(condistions[conditionint]);
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			string searchstr;
			// Single quotes are doubled so typed text stays inside the Select string literal.
			searchstr=condistions[conditionint]+ " and cclastfor='" + txtOrderID.Text.Replace("'", "''") +"'";
			// searchorder adds the Chb filter on top, so a ticked box narrows the card search to
			// unposted, non-void rows as well.
			searchorder(searchstr);
		}

		private void addinput(string s)
		{
			// Text overload; the keypad buttons use the int overload below.
			txtOrderID.Text=txtOrderID.Text+s;
		}
		private void addinput(int i)
		{
			// Example: "12" followed by digit 3 gives "123".
			txtOrderID.Text=txtOrderID.Text+System.Convert.ToString(i);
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
			// Empties the box without running a search, so the current list stays as it is.
			txtOrderID.Clear();
		}

		private void mc1_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			// Cast of sender; the handler is wired only to mc1.
			MonthCalendar cal = (MonthCalendar)sender;
			// The selection end becomes datestr before the tables reload.
			datestr=cal.SelectionEnd ;
			// Reloads all the tables before the redraw reads orderTable.
			initdatabase();
			searchorder(condistions[conditionint]);
		}

		private void bnSearchphone_Click(object sender, System.EventArgs e)
		{
			// Empty input is rejected before parsing, and other non-numeric text is caught below.
			// The box is cleared after every attempt.
			if (txtOrderID.Text==string.Empty)
			{
				MessageBox.Show("ID cannot be empty");
				return;
			}
			try
			{
				string searchstr;
				// int.Parse throws for text such as "12a" or for a value beyond the Int32 range,
				// and both land in the catch below.
				int ID=int.Parse(txtOrderID.Text);
				// TodaysID is compared as a number, so typing "007" finds TodaysID 7.
				searchstr=condistions[conditionint]+ " and TodaysID=" + ID;
				searchorder(searchstr);
			}
			catch(Exception err)
			{
				MessageBox.Show("Must input a number");
			}
			// Cleared after success and after a parse failure alike, but not after the empty-input
			// return above.
			txtOrderID.Clear();
		}
		protected void disableselctions()
		{
			// Locks the five payment radios and the calendar, so conditionint and datestr can no
			// longer change from the screen.
			rdall.Enabled = false;
			rdDL.Enabled = false;
			rdEI.Enabled = false;
			rdWT.Enabled = false;
			mc1.Enabled = false;
			rdPU.Enabled = false;
		}
		private void Mybuton_click(object sender, System.EventArgs e)
		{
			// Name holds the invoice id given to SetMyButton, and Tag holds TodaysID.
			int orderid=int.Parse(((Button)sender).Name);
			// Tag holds the TodaysID string set in searchorder; int.Parse turns it back into a
			// number.
			int TodaysID=int.Parse(((Button)sender).Tag.ToString());
			// Tip editing, including the login check, happens in modify.
			modify(orderid,TodaysID);
		}

		private void Mybuton_MouseHover(object sender, System.EventArgs e)
		{
			// The Name holds the invoice id, which is used here as the order id for the lookup.
			int orderid=int.Parse(((Button)sender).Name);
			// GetOrderDetailString also sets lbOrderInfo.Height, so it must run before the
			// position checks below read that height.
			lbOrderInfo.Text = GetOrderDetailString(orderid);
			// searchorder's Clear removed the label from PalOrder, so it is reattached here before
			// it is shown.
			lbOrderInfo.Parent = PalOrder;
			// Keeps the popup drawn above the order buttons.
			lbOrderInfo.BringToFront();
			Point pt = ((Button)sender).Location;
			// The popup sits 80 px right of and 50 px below the button's corner, and flips left or
			// up when it would pass the panel edge. Example: X 845, width 200, panel 1000: 845 +
			// 80 + 200 > 1000, so Left = 845 - 200 + 40 = 685.
			if (pt.X + 80 + lbOrderInfo.Width > PalOrder.Size.Width)
			{
				lbOrderInfo.Left = pt.X - lbOrderInfo.Width + 40;
			}
			else
			{
				lbOrderInfo.Left = pt.X + 80;
			}

			if (pt.Y + 50 + lbOrderInfo.Height > PalOrder.Size.Height)
			{
				// Example: Y 400, height 100, panel 500: 400 + 50 + 100 > 500, so Top = 400 - 100
				// + 46 = 346.
				lbOrderInfo.Top = pt.Y - lbOrderInfo.Height + 46;
			}
			else
			{
				lbOrderInfo.Top = pt.Y + 50;
			}
			
			// Shown only after the text, size and position are all set.
			lbOrderInfo.Visible = true;
		}
		private void Mybuton_MouseLeave(object sender, System.EventArgs e)
		{
		    lbOrderInfo.Text=String.Empty;
			// Emptied and hidden when the pointer leaves a button.
			lbOrderInfo.Visible = false;
		}
		private string GetOrderDetailString(int OrderID)
		{
			string orderText=string.Empty;
			string strsql;
			string item="";
			string desc="";
			IDbConnection localconnection=null;
			DataTable mydatatable=null;
			DataTable myorderTable;
			// Opens its own connection for the order and detail lookups below.
			localconnection=CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

			// OrderID goes into the SQL text as a number.
			strsql = "select * from orders where OrderID="+OrderID;
			myorderTable = CommonBase.GlobalLib.TableFill(localconnection,strsql,null);
			// GetOrderDetailInfo fills mydatatable through ref, reusing the same connection.
			CommonBase.CNN.GetOrderDetailInfo(ref localconnection, OrderID, ref mydatatable);
			// The order row must exist, or Rows[0] throws.
			orderText = "Order #: " + Convert.ToString(myorderTable.Rows[0]["TodaysID"]) + "\r\n";
		
			foreach(DataRow dr in mydatatable.Rows)
			{
				// Deleted lines are left out of the text but still counted in the height below.
				if(!CommonBase.CNN.GetBoolean(dr["deleted"]))
				{
					// getDishName writes the dish name into item through ref, in the language
					// given by langstr.
					CommonBase.CNN.getDishName(Convert.ToString(dr["DishID"]),CommonBase.CNN.langstr, ref item);
					desc = CommonBase.CNN.get_DishDesc(Convert.ToString(dr["DishID"]));							 
					// Each line is quantity, description, " x " and dish name, ending in CRLF.
					orderText=orderText+Convert.ToString(dr["quantity"])+desc+" x "+item+"\r\n";
				}														 
			}
			localconnection.Close();
			// Counts every detail row, deleted lines included.
			int nLinenum =  mydatatable.Rows.Count ;
			// 20 px per line, plus two extra lines when there are fewer than three. Example: one
			// item gives 60 px, and five give 100 px.
			if (nLinenum < 3 )
				lbOrderInfo.Height = 20 * (nLinenum + 2) ;
			else
				lbOrderInfo.Height = 20 * nLinenum ;
			// Both tables are disposed here; only the built text is returned.
			myorderTable.Dispose();
			mydatatable.Dispose();
			return orderText;
		}

		private void PalOrder_Paint(object sender, PaintEventArgs e)
		{
		
		}

		private void Mybuton_mousedown(object sender, MouseEventArgs e)
		{
			// The parse throws for a non-numeric Name before the dialog opens.
			int orderid=int.Parse(((Button)sender).Name);
			frmtypemove localfrmtypemove= new frmtypemove(  );
			// Modal; it blocks until closed and is then disposed.
			localfrmtypemove.ShowDialog();
			localfrmtypemove.Dispose();
		}

		private void GroupBox2_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void rdPU_CheckedChanged(object sender, System.EventArgs e)
		{
			setrdcolor(sender);
			// 4 selects condistions[4], the "paymenttype=4" filter.
			if (rdPU.Checked )		{conditionint=4;}
			searchorder(condistions[conditionint]);
		}

		public void AddRecordToTable(int loginid)
		{
			IDbConnection dbconn;
			dbconn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			// Inserts a row with OrderID 0 and zero amounts, timed by the database's
			// CURRENT_TIMESTAMP. loginid and cashierid are spliced in as numbers.
			string sql="insert into CashierOpenInfo(OrderID, Timstamp, WaiterID, PaidAmount, ChangeAmount, CashierID) values(0,CURRENT_TIMESTAMP,"+ loginid +",0,0," +CommonBase.CNN.cashierid +")" ;
			// UpdateDB runs the insert on the open connection, which is closed right after.
			CommonBase.GlobalLib.UpdateDB(dbconn,sql,null);
			dbconn.Close();
			
		}
		/// <summary>
		/// CountBatchTotal
		/// </summary>
		/// <param name="myPostDataTable"></param>
		/// <returns></returns>
		private double CountBatchTotal(DataTable myPostDataTable)
		{
			// Sums PostAmount over every row. Example: 25.50 and 30.00 give 55.50.
			double ResultAmt=0;
			double PreAmt;
			foreach(DataRow row in myPostDataTable.Rows)
			{
				// Every row must have a PostAmount; a DBNull makes this conversion throw.
				PreAmt=System.Convert.ToDouble(row["PostAmount"]);
				ResultAmt=ResultAmt+PreAmt;
			}
			return ResultAmt;
		}
		/// <summary>
		/// CountBatchInfoPur
		/// </summary>
		/// <param name="myPurchaseDataTable"></param>
		/// <param name="PurNo"></param>
		/// <param name="PurAmount"></param>
		/// <returns></returns>
		private double CountBatchInfoPur(DataTable myPurchaseDataTable,int PurNo,double PurAmount)
		{
			double ResultAmount=0;
			double PreAmt,PostAmt;
			foreach(DataRow row in myPurchaseDataTable.Rows)
			{
				// A DBNull PostAmount renders as "", so the authorised camount is used instead.
				// Example: camount 20.00 without a post plus a posted 25.00 gives 45.00.
				if (row["PostAmount"].ToString()=="")
				{
					PreAmt=System.Convert.ToDouble(row["camount"]);
					ResultAmount=ResultAmount+PreAmt;
				}
				else
				{
					PostAmt=System.Convert.ToDouble(row["PostAmount"]);
					ResultAmount=ResultAmount+PostAmt;
				}
				
			}
			// Callers take the count from Rows.Count; only the total is returned.
			PurNo=myPurchaseDataTable.Rows.Count;
			PurAmount=ResultAmount;
			return PurAmount;
		}
		/// <summary>
		/// CountBatchInfoRet
		/// </summary>
		/// <param name="myReturnDataTable"></param>
		/// <param name="RetNo"></param>
		/// <param name="RetAmount"></param>
		/// <returns></returns>
		private double CountBatchInfoRet(DataTable myReturnDataTable,int RetNo,double RetAmount)
		{
			// Example: two returns with camount 10.00 and 5.50 give 15.50.
			double ResultRetAmount=0;
			double PreAmt,PostAmt;
			foreach(DataRow row in myReturnDataTable.Rows)
			{
				// Returns are summed from camount alone; PostAmount plays no part.
				PreAmt=System.Convert.ToDouble(row["camount"]);
				ResultRetAmount=ResultRetAmount+PreAmt;
			}
			// RetNo and RetAmount are value parameters, so only the returned total reaches the
			// caller.
			RetNo=myReturnDataTable.Rows.Count;
			RetAmount=ResultRetAmount;
			return RetAmount;
		}
		/// <summary>
		/// Masks a card number for logging, keeping only the last four digits
		/// </summary>
		/// <param name="cardNumber"></param>
		/// <returns></returns>
		private static string MaskCardNumber(string cardNumber)
		{
			// Null, empty or four-character-or-shorter input yields just "****", so short values
			// never appear in logs. Example: "1234567890123456" gives "****3456".
			if (string.IsNullOrEmpty(cardNumber) || cardNumber.Length <= 4)
			{
				return "****";
			}
			// Example: "12345" is longer than four characters, so it gives "****2345".
			return "****" + cardNumber.Substring(cardNumber.Length - 4);
		}
		/// <summary>
		/// TDC server client
		/// </summary>
		/// <param name="server"></param>
		/// <returns></returns>
		public bool RunClientTDC(CreditServer server)
		{
			// Posts each pending row over its own SSL connection. It returns false if nothing is
			// pending or a handshake fails, which stops at that row. Otherwise it returns true
			// after reloading.
			CredPostResp MyCreditPostResp = new CredPostResp();
			CredAuthResp MyCreditAuthResp = new CredAuthResp();
			credit MyCreditinfo = new credit();
			string str1=string.Empty;
			// Refreshes myPostDataTable so the emptiness check below sees the rows pending right
			// now.
			GetPostData();
			int SuccessNum = 0;
			int FailureNum = 0;

			// GetPostData has just run; an empty result means no tips are waiting to be posted.
			if (myPostDataTable.Rows.Count==0)
			{
				lbmessage.Text="No records to be settled, Please input Tips before settle!";
				// Returns before any connection is made, and the list is not reloaded.
				return false;
			}

			foreach(DataRow dr in myPostDataTable.Rows)
			{	
				//Client
				TcpClient client = new TcpClient(server.ServerName,server.PortNum);
				// A client has connected. Create the 
				// SslStream using the client's network stream.
				RemoteCertificateValidationCallback remote = new RemoteCertificateValidationCallback(CommonBase.CreditFunction.ValidateServerCertificate);
        
				// Terminal and version are set again on the shared request object for each row.
				MyCreditinfo.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
				MyCreditinfo.Version = CommonBase.CNN.VCVvalue;
				// Each row gets a new sequence number before its request.
				MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();

				CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
				// leaveInnerStreamOpen is false, so the SslStream owns the network stream;
				// ValidateServerCertificate decides whether the host certificate is accepted.
				SslStream sslStream = new SslStream(client.GetStream(), false, remote, null); 
				
				// Authenticate the server but no require to authenticate the client
				try
				{
					// The name passed here must match the server certificate's name.
					sslStream.AuthenticateAsClient(server.ServerName);
				}
				catch (Exception e)
				{
					MessageBox.Show("exception: " + e.Message);
					// The connection is closed before returning false, and rows after this one
					// stay unposted until the next run.
					client.Close();
					return false;
				}

				string messageData = string.Empty;
                string request = string.Empty;
				lbmessage.Text="Client connected. Please wait...";
				// Refresh repaints at once, because this loop runs on the UI thread and no
				// messages are pumped until it ends.
				this.Refresh();
				// Reads the host's greeting before sending. A positive count only changes the
				// status text.
				int readCount=CommonBase.CreditFunction.ReadMessage(sslStream);
				if(readCount>0)
				{
					lbmessage.Text="Please wait for transaction...";
					this.Refresh();
				}
				string TranCode ;
				// Code 52 rows are skipped on this TDC path, and every other row is posted.
				if (System.Convert.ToString(dr["trancode"]).Substring(1) !="52")
                {
				    // IAmount is invoice.amount, aliased in GetPostData.
				    double invoiceAmount=System.Convert.ToDouble(dr["IAmount"]);
				    double postAmount=System.Convert.ToDouble(dr["PostAmount"]);
				    // The full code, including its first character, is handed to PostAuthRequest.
				    TranCode = System.Convert.ToString(dr["TranCode"]);
				    System.Convert.ToInt32(dr["Paymenttype"]);
				    string track2;
				    if (dr["track2"]==System.DBNull.Value)
				    {
					   track2="";
				    }
				    else
				    {
					   track2= Convert.ToString(dr["Track2"]);
				    }
				    // The card number is stored encrypted and decrypted below with mydes.
				    string cardnumber = Convert.ToString(dr["CC_number"]);
				    MyCreditinfo.ExpDate  = Convert.ToString(dr["CC_Exp"]);

				    // A new decryptor is built for each row.
				    TripleDES mydes = new TripleDES();
				    if (track2 != "")
				    {
					    MyCreditinfo.Track2 = mydes.Decrypt(track2);
				    }
				    // Amounts are sent in cents without a decimal point. Example: PostAmount 25.50
				    // gives "2550".
				    MyCreditinfo.Amount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
				    MyCreditAuthResp.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
				    // The decrypted account number is kept only on the request object for this
				    // row.
				    MyCreditinfo.ACcountNum = mydes.Decrypt(cardnumber);
				    MyCreditAuthResp.AuthCode = Convert.ToString(dr["AuthCode"]);
				    MyCreditAuthResp.refNum = Convert.ToString(dr["RefNum"]);
				    MyCreditAuthResp.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
				    // Convert.ToChar needs a one-character string, so stored AVS and CVV values
				    // must be single characters or the row throws.
				    MyCreditAuthResp.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
				    MyCreditinfo.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
				    // The invoice and order ids let UpdateCreditTransInfomation find the local row
				    // after approval.
				    MyCreditinfo.OrderID = Convert.ToInt32(dr["OrderID"]);
				    // The first argument is fixed at 1 here, where RunClient passes the greeting's
				    // read count.
				    readCount = CommonBase.CreditFunction.PostAuthRequest(1, sslStream, ref MyCreditPostResp, MyCreditinfo, MyCreditAuthResp, TranCode);
				    // A negative result means the host did not approve this post.
				    if(readCount<0)
				    {
						lbmessage.Text="Transaction Failed, Try again...";
						this.Update();
						// Counted as failed; the loop moves on to the next row.
						FailureNum ++;
						// The ACK follows a short pause whether the post failed or succeeded.
						System.Threading.Thread.Sleep(100);
					    sslStream.WriteByte(MyCreditinfo.ACK);
					    sslStream.Flush();
				    }
				    else 
				    {
					    // The stored tip is the post amount minus the invoice amount, e.g. 25.50 -
					    // 22.00 = 3.50.
					    CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (postAmount-invoiceAmount));
					    lbmessage.Text="Transcation are approved.";
					    System.Threading.Thread.Sleep(100);
					    sslStream.WriteByte(MyCreditinfo.ACK);
					    sslStream.Flush();
					    // Counted only after the local row has been updated.
					    SuccessNum ++;
				    }
                }

			} //end insert

		    // The summary replaces the per-row status, and init reloads so posted buttons change
		    // colour.
		    lbmessage.Text = System.Convert.ToString(SuccessNum) + " transcations are approved. "+ System.Convert.ToString(FailureNum) + " transcations failed";
			// init reloads orderTable and redraws with the current filter, so posted rows change
			// colour.
			init();
			return true;
		}
		/// <summary>
		/// No dial server client
		/// </summary>
		/// <param name="server"></param>
		/// <returns></returns>
		public bool RunClient(CreditServer server)
		{
			// Works like RunClientTDC without the code 52 skip. A failed post is logged and the
			// connection is closed after the ACK.
			CredPostResp MyCreditPostResp = new CredPostResp();
			CredAuthResp MyCreditAuthResp = new CredAuthResp();
			credit MyCreditinfo = new credit();
			string str1=string.Empty;
			GetPostData();
			int SuccessNum = 0;
			int FailureNum = 0;
			// Returns false before connecting when nothing is pending, without reloading the list.
			if (myPostDataTable.Rows.Count==0)
			{
				lbmessage.Text="No records to be posted, Please input Tips before post!";
				return false;
			}
			foreach(DataRow dr in myPostDataTable.Rows)
			{	
				//Client
				TcpClient client = new TcpClient(server.ServerName,server.PortNum);
				RemoteCertificateValidationCallback remote = new RemoteCertificateValidationCallback(CommonBase.CreditFunction.ValidateServerCertificate);
        
				MyCreditinfo.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
				MyCreditinfo.Version = CommonBase.CNN.VCVvalue;
				MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
				// A client has connected. Create the 
				// SslStream using the client's network stream.
				CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
				SslStream sslStream = new SslStream(client.GetStream(), false, remote, null); 
				

				// Authenticate the server but no require to authenticate the client
				try
				{
					// The server name doubles as the name expected on the host certificate.
					sslStream.AuthenticateAsClient(server.ServerName);
				}
				catch (Exception e)
				{
					MessageBox.Show("exception: " + e.Message);
					client.Close();
					return false;
				}
			
				string messageData = string.Empty;
                string request = string.Empty;
  
				lbmessage.Text="Client connected. Please wait...";
				this.Refresh();
				// Reads the host greeting; its count is passed to PostAuthRequest below.
				int readCount=CommonBase.CreditFunction.ReadMessage(sslStream);
				if(readCount>0)
				{
					lbmessage.Text="Please wait for transaction...";
					this.Refresh();
				}

				double invoiceAmount=System.Convert.ToDouble(dr["IAmount"]);
				// Above zero, since GetPostData selects only rows with postamount greater than
				// zero.
				double postAmount=System.Convert.ToDouble(dr["PostAmount"]);
				string TranCode = System.Convert.ToString(dr["TranCode"]);
				int paymethod = System.Convert.ToInt32(dr["Paymenttype"]);
                string track2;
                if (dr["track2"] == System.DBNull.Value)
                {
                    track2 = "";
                }
                else
                {
                    track2 = System.Convert.ToString(dr["Track2"]);
                }
				string cardnumber = Convert.ToString(dr["CC_number"]);
				MyCreditinfo.ExpDate  = Convert.ToString(dr["CC_Exp"]);

				TripleDES mydes = new TripleDES();
                if (track2 != "")
                {
                    MyCreditinfo.Track2 = mydes.Decrypt(track2);
                }
				MyCreditinfo.Amount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
				MyCreditAuthResp.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
				// Decrypts the stored card number for the request.
				MyCreditinfo.ACcountNum = mydes.Decrypt(cardnumber);
				MyCreditAuthResp.AuthCode = Convert.ToString(dr["AuthCode"]);
				MyCreditAuthResp.refNum = Convert.ToString(dr["RefNum"]);
				MyCreditAuthResp.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
				// AVS and CVV values must be single characters, as in RunClientTDC.
				MyCreditAuthResp.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
				MyCreditinfo.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
				MyCreditinfo.OrderID = Convert.ToInt32(dr["OrderID"]);
				// The greeting's read count is passed on as the first argument.
				readCount = CommonBase.CreditFunction.PostAuthRequest(readCount, sslStream, ref MyCreditPostResp, MyCreditinfo, MyCreditAuthResp, TranCode);
				if(readCount<0)
				{
					lbmessage.Text="Transaction Failed,Errcode: "+MyCreditAuthResp.Errcode+ " Msg:" +MyCreditAuthResp.ErrMsg+" Try again...";
					// The card number goes through MaskCardNumber before it is logged.
					CommonBase.GlobalFunctions.WriteLog("Post Auth failed, ErrMsg:" + MyCreditAuthResp.ErrMsg + "Errcode:" + MyCreditAuthResp.Errcode + "Card No Is " + MaskCardNumber(MyCreditinfo.ACcountNum)+ " Transcode is " + MyCreditinfo.Wcc + MyCreditinfo.Trans_code, CommonBase.CNN.CreditLogFile);
					this.Update();
					FailureNum ++;
					sslStream.WriteByte(MyCreditinfo.ACK);
					// Each row's connection is closed after its ACK, so the next row connects
					// again.
					client.Close();
				}
				else 
				{
					// The stored tip is PostAmount minus IAmount, e.g. 30.00 - 26.00 = 4.00.
					CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (postAmount-invoiceAmount));
					lbmessage.Text="Transcation are approved.";
					sslStream.WriteByte(MyCreditinfo.ACK);
					client.Close();
					// Counted after the local update and the ACK.
					SuccessNum ++;
				}
			} //end insert

				// Replaces the last per-row status with the totals.
				lbmessage.Text=System.Convert.ToString(SuccessNum) + " transcations are approved. "+ System.Convert.ToString(FailureNum) + " transcations failed";
				// Reloads so posted rows change colour.
				init();
				return true;
		}
		/// <summary>
		/// CloseBatchForce
		/// </summary>
		/// <returns></returns>
		public bool CloseBatchForce(string phone)
		{
			// Dials the host over the modem and sends a bare close request, without totals or
			// details.
			CredPostResp MyCreditPostResp = new CredPostResp();
			CredAuthResp MyCreditAuthResp = new CredAuthResp();
			credit MyCreditinfo = new credit();
			string str1=string.Empty;
			// Shown before the port work so the user sees progress while the modem is set up.
			lbmessage.Text="Please wait...";
			this.Refresh();
			
			// The port is closed before its settings change, because PortName cannot be set on an
			// open port.
			if (SerialPort1.IsOpen) SerialPort1.Close();

			try 
			{
				// Port name, speed, parity, data bits and stop bits all come from
				// MyModemSerialSetting.
				SerialPort1.PortName =  CommonBase.CreditFunction.MyModemSerialSetting.PortName;
				SerialPort1.BaudRate = CommonBase.CreditFunction.MyModemSerialSetting.PortSpeed;
				SerialPort1.Parity = CommonBase.CreditFunction.MyModemSerialSetting.Parity;
				SerialPort1.DataBits =CommonBase.CreditFunction.MyModemSerialSetting.DataBits;
				SerialPort1.StopBits = CommonBase.CreditFunction.MyModemSerialSetting.StopBits;
				// Open throws if the port is missing or in use; the catch below shows the
				// exception text and returns false.
				SerialPort1.Open();

			}
			catch(System.Exception exec)
			{
				lbmessage.Text=exec.ToString();
				this.Update();
				return false;
			}

			try
			{
				// ATDT is the Hayes command to tone-dial the configured number.
				SerialPort1.Write("ATDT " + phone + "\r\n" );
				// The host greeting is awaited further down.
				lbmessage.Text="It is dialing. Please wait...";
				this.Refresh();
			}
			catch(System.Exception exec)
			{
				lbmessage.Text=exec.ToString();
				this.Update();
				return false;
			}
                // Terminal, version and a new sequence number are set before the close request
                // goes out.
                MyCreditinfo.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
				MyCreditinfo.Version = CommonBase.CNN.VCVvalue;
				MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
			
				CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
	

				string messageData = string.Empty;
                string request = string.Empty;
  
				// A negative count means no connection was made; the port is closed and false
				// returned.
				int readCount=CommonBase.CreditFunction.ReadMessage(SerialPort1);
				if (readCount < 0)
				{
					lbmessage.Text = "Connection is failed. Please check Modem Setting and  Try again...";
					SerialPort1.Close();
					this.Update();
					return false;
				}
                lbmessage.Text = "It is Connected . Please wait for transcation...";
                this.Refresh();
                // BatchCloseRequest writes the close message to the port.
                MyCreditinfo.BatchCloseRequest(SerialPort1);
                string strResult=string.Empty;
                // The close reply must have at least two characters for the check below.
                strResult=CommonBase.CreditFunction.ReadMessageClose(SerialPort1);
                if (strResult.Substring(1,1)=="1")
                {
                    // Either outcome shows the same success text, sends the ACK and returns true
                    // with the port still open.
                    lbmessage.Text =  " Close successfully!";
                    SerialPort1.Write(MyCreditinfo.ACK.ToString());   
                    return true;

                }
                lbmessage.Text =  "Close successfully!";
                SerialPort1.Write(MyCreditinfo.ACK.ToString());   
                return true;


		}

        /// <summary>
        /// When the code contains "60", the pre-auth amount, original amount, reference and code
        /// replace the current ones, so the code check in afterClosebatch sees the pre-auth code.
        /// </summary>
        public void processPreAuthInformation(credit vMyCreditInfo)
        {
            // IndexOf matches "60" anywhere in the code, e.g. both "60" and "160" qualify.
            if (vMyCreditInfo.Trans_code.IndexOf("60") > -1)
            {
                vMyCreditInfo.Amount = vMyCreditInfo.preAuthPreAmount;
                vMyCreditInfo.OrgAmount = vMyCreditInfo.preAuthOrgAmount;
                vMyCreditInfo.RefNum = vMyCreditInfo.preAuthRefNum;
                // The pre-auth code replaces the current code last, after the amounts and
                // reference.
                vMyCreditInfo.Trans_code = vMyCreditInfo.preAuthTransCode;
            }
        }

        /// <summary>
        /// Applies one group's reply. vNum is the number of filled slots, from 1 to 3. Nothing is
        /// written unless the reply contains "AP", and any exception ends the update silently, so
        /// the upload loop goes on.
        /// </summary>
        public void afterClosebatch(int vNum, string vReturnStr, credit vMyCreditInfo, credit vMyCreditInfo2, credit vMyCreditInfo3, CredPostResp vMyCreditPostResp, CredPostResp vMyCreditPostResp2, CredPostResp vMyCreditPostResp3)
        {
            try
            {
                // Contains is case-sensitive, so a reply holding only "ap" applies nothing.
                if (vReturnStr.Contains("AP"))
                {
                    processPreAuthInformation(vMyCreditInfo);
                    // The single | evaluates both comparisons; the result equals that of ||.
                    if (vMyCreditInfo.Trans_code == "52" | vMyCreditInfo.Trans_code == "51")
                    {
                        // Amount strings are in cents and may be empty, which is read as 0.
                        // Example: "2350" and "2000" give 23 - 20 = 3.
                        CommonBase.CreditFunction.UpdateCreditTransInfomation(vMyCreditPostResp, vMyCreditInfo, (int.Parse(vMyCreditInfo.Amount == "" ? "0" : vMyCreditInfo.Amount) / 100 - int.Parse(vMyCreditInfo.OrgAmount == "" ? "0" : vMyCreditInfo.OrgAmount) / 100));
                    }

                    // vNum 1 applies only slot one; 2 adds slot two; 3 adds slot three.
                    if (vNum > 1)
                    {
                        processPreAuthInformation(vMyCreditInfo2);

                        if (vMyCreditInfo2.Trans_code == "52" | vMyCreditInfo2.Trans_code == "51")
                        {
                            // Each amount is divided by 100 separately in integers, so cents are
                            // dropped: "2399" and "2000" give 23 - 20 = 3.
                            CommonBase.CreditFunction.UpdateCreditTransInfomation(vMyCreditPostResp2, vMyCreditInfo2, (int.Parse(vMyCreditInfo2.Amount == "" ? "0" : vMyCreditInfo2.Amount) / 100 - int.Parse(vMyCreditInfo2.OrgAmount == "" ? "0" : vMyCreditInfo2.OrgAmount) / 100));
                        }

                        // Slot three is applied only when all three slots were filled.
                        if (vNum > 2)
                        {
                            processPreAuthInformation(vMyCreditInfo3);
                            if (vMyCreditInfo3.Trans_code == "52" | vMyCreditInfo3.Trans_code == "51")
                            {
                                CommonBase.CreditFunction.UpdateCreditTransInfomation(vMyCreditPostResp3, vMyCreditInfo3, (int.Parse(vMyCreditInfo3.Amount == "" ? "0" : vMyCreditInfo3.Amount) / 100 - int.Parse(vMyCreditInfo3.OrgAmount == "" ? "0" : vMyCreditInfo3.OrgAmount) / 100));
                            }
                        }
                    }

                }
            }
            catch (Exception exp)
            { 
            
            }

        }
        /// <summary>
        /// Fills one upload slot from a settle row, with amounts in cents. Wcc keeps the first
        /// TranCode character only when it is "A" and uses "@" otherwise. Trans_code is the rest of
        /// TranCode.
        /// </summary>
        public void initCreditRequestInfo(double vAmount,double vInfAmount, double vOrgTip, string vMyCardNum, double vTipAmt, TripleDES vMydes, string vMytrack2, credit vMyCreditinfo, CredAuthResp vMyCreditAuthResp, DataRow vMydataRow)
        {

            vMyCreditinfo.ExpDate = Convert.ToString(vMydataRow["CC_Exp"]);
            if (vMytrack2 != "")
            {
                // Track2 is set only when a stored track exists.
                vMyCreditinfo.Track2 = vMydes.Decrypt(vMytrack2);
            }
            // Substring(0,1) throws on an empty TranCode.
            if (Convert.ToString(vMydataRow["TranCode"]).Substring(0, 1) == "A")
            {
                vMyCreditinfo.Wcc = Convert.ToChar("A");
            }
            else
            {
                vMyCreditinfo.Wcc = Convert.ToChar("@");
            }
            // Example: "A51" gives Wcc 'A' and Trans_code "51"; "@52" gives Wcc '@' and Trans_code
            // "52".
            vMyCreditinfo.Trans_code = Convert.ToString(vMydataRow["TranCode"]).Substring(1);
            vMyCreditinfo.BatchNumber = Convert.ToString(vMydataRow["BatchNum"]);
            // The row's own Sequence replaces whatever the slot held before.
            vMyCreditinfo.Sequence = Convert.ToString(vMydataRow["Sequence"]);
            // Amounts go out in cents, e.g. 25.50 becomes 2550.
            vMyCreditinfo.Amount = CommonBase.GlobalFunctions.StringFormat(vAmount * 100, "#######");
            // The original amount in cents, e.g. a camount of 20.00 becomes 2000.
            vMyCreditinfo.OrgAmount = CommonBase.GlobalFunctions.StringFormat(vInfAmount * 100, "#######");
            vMyCreditinfo.OrgTip = CommonBase.GlobalFunctions.StringFormat(vOrgTip*100, "#######");
            vMyCreditAuthResp.SaleAmount = CommonBase.GlobalFunctions.StringFormat(vAmount * 100, "#######");
            vMyCreditinfo.ACcountNum = vMydes.Decrypt(vMyCardNum);
            vMyCreditAuthResp.AuthCode = Convert.ToString(vMydataRow["AuthCode"]);
            vMyCreditAuthResp.refNum = Convert.ToString(vMydataRow["RefNum"]);
            vMyCreditAuthResp.AvsResltCode = Convert.ToChar(vMydataRow["AvsResltCode"]);
            vMyCreditAuthResp.CvvResltCode = Convert.ToChar(vMydataRow["CvvRefCode"]);
            vMyCreditinfo.InvoiceID = Convert.ToInt32(vMydataRow["InvoiceID"]);
            vMyCreditinfo.OrderID = Convert.ToInt32(vMydataRow["OrderID"]);
            // TipAmount in cents, e.g. 3.50 becomes 350.
            vMyCreditinfo.TipAmount = CommonBase.GlobalFunctions.StringFormat(vTipAmt*100, "#######");
        }
		/// <summary>
		/// CloseBatch
		/// </summary>
		/// <returns></returns>
		public bool CloseBatch(string phone)
		{
			// Three request slots, so up to three detail records go in one upload message.
			CredPostResp MyCreditPostResp = new CredPostResp();
			CredAuthResp MyCreditAuthResp = new CredAuthResp();
			credit MyCreditinfo = new credit();
            CredPostResp MyCreditPostResp2 = new CredPostResp();
            CredAuthResp MyCreditAuthResp2 = new CredAuthResp();
            credit MyCreditinfo2 = new credit();
            CredPostResp MyCreditPostResp3 = new CredPostResp();
            CredAuthResp MyCreditAuthResp3 = new CredAuthResp();
            credit MyCreditinfo3 = new credit();
			string str1=string.Empty;
			lbmessage.Text="Please wait...";
			this.Refresh();
			
			// Closed first so the port settings below can be applied.
			if (SerialPort1.IsOpen) SerialPort1.Close();

			try 
			{
				SerialPort1.PortName =  CommonBase.CreditFunction.MyModemSerialSetting.PortName;
				SerialPort1.BaudRate = CommonBase.CreditFunction.MyModemSerialSetting.PortSpeed;
				SerialPort1.Parity = CommonBase.CreditFunction.MyModemSerialSetting.Parity;
				SerialPort1.DataBits =CommonBase.CreditFunction.MyModemSerialSetting.DataBits;
				SerialPort1.StopBits = CommonBase.CreditFunction.MyModemSerialSetting.StopBits;
				SerialPort1.Open();

			}
			catch(System.Exception exec)
			{
				lbmessage.Text=exec.ToString();
				this.Update();
				return false;
			}

			try
			{
				// Dials the configured number; the greeting is awaited below.
				SerialPort1.Write("ATDT " + phone + "\r\n" );
				lbmessage.Text="It is dialing. Please wait...";
				this.Refresh();
			}
			catch(System.Exception exec)
			{
				lbmessage.Text=exec.ToString();
				this.Update();
				return false;
			}
			
				MyCreditinfo.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
				MyCreditinfo.Version = CommonBase.CNN.VCVvalue;
				// A fresh sequence number for the header request.
				MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
			
				CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
	

				string messageData = string.Empty;
                string request = string.Empty;
  
				// A negative count means no connection or greeting came back.
				int readCount=CommonBase.CreditFunction.ReadMessage(SerialPort1);
				if (readCount < 0)
				{
					lbmessage.Text = "Connection is failed. Please check Modem Setting and  Try again...";
					SerialPort1.Close();
					this.Update();
					return false;
				}

				lbmessage.Text = "It is Connected . Please wait for transcation...";
				this.Refresh();
			//Get Batch (Sale|Void Record Number)
			int purNo=0;
			double purAmt=0;
			int retNo=0;
			double retAmt=0;
			// Value parameters, so only the returned totals are used here.
			retAmt=CountBatchInfoRet(myReturnDataTable,retNo,retAmt);
			purAmt=CountBatchInfoPur(myPurchaseDataTable,purNo,purAmt);
			// Counts are read from Rows.Count here; the two Count calls above only return amounts.
			retNo=myReturnDataTable.Rows.Count;
			purNo=myPurchaseDataTable.Rows.Count;
			//copy to Credit info structure
			MyCreditinfo.TotalPurchaseAmount= CommonBase.GlobalFunctions.StringFormat(purAmt*100,"#######");
			// The count is padded to four digits, e.g. 3 gives "0003".
			MyCreditinfo.TotalPurchaseNo= CommonBase.GlobalFunctions.StringFormat(purNo,"0000");
			MyCreditinfo.TotalReturnAmount=CommonBase.GlobalFunctions.StringFormat(retAmt*100,"#######");
			MyCreditinfo.TotalReturnNo= CommonBase.GlobalFunctions.StringFormat(retNo,"0000");
			// Example: purchases 125.50 and returns 15.00 give "14050".
			MyCreditinfo.TotalTranAmount=CommonBase.GlobalFunctions.StringFormat((purAmt+retAmt)*100,"#######");
			MyCreditinfo.TotalTranNo= CommonBase.GlobalFunctions.StringFormat((purNo+retNo),"0000");
			string Batch;
			try
			{
				// The purchase table's batch number is tried first, then the post table's.
				// tempbatch is used if neither has a first row or myPostDataTable is still null.
				Batch = Convert.ToString(myPurchaseDataTable.Rows[0]["BatchNum"]);
			}
			catch
			{
				Batch= tempbatch;
			}
			try
			{
				// Overrides the purchase batch whenever the post table has a first row.
				Batch=Convert.ToString(myPostDataTable.Rows[0]["BatchNum"]);
			}
			catch
			{
				Batch=tempbatch;
			}
			//send batch header
			MyCreditinfo.BatchHeaderRequest(SerialPort1,purAmt,purNo,Batch);
			//get ack back
			string strResult = CommonBase.CreditFunction.ReadMessageS(SerialPort1);
			// The ACK goes back before the header reply is examined, whatever the reply holds.
			SerialPort1.Write(MyCreditinfo.ACK.ToString());
			// Short pause after the ACK before the reply is examined.
			Thread.Sleep(100);
			// Second character of the header reply: "1" means the totals matched and the batch is
			// closed, "0" asks for transaction details, and anything else is shown as a checksum
			// error. The reply must have at least two characters.
			if (strResult.Substring(1,1)=="1")
			{
				lbmessage.Text =  "Batch information is OK,Close Successfully!";
				this.Refresh();
                // Marks the batch as closed for the rest of the program.
                CommonBase.GlobalConstants.CloseBatchFlag = true;
                Thread.Sleep(100);
				// Print raises PrintPage, which reloads the tables before drawing the summary.
				prdoc.Print(); 
			}
			else if(strResult.Substring(1,1)=="0")
			{
                // Refreshes SettleDataTable, tempbatch and TotalSettleCounter before the upload.
                GetSettleData();
                // The modem upload sends each settle row once.
                TotalSettleCounter = SettleDataTable.Rows.Count;
				//the first and second namber in Batch IMG
				int StepCounter= 0;
				// Counter counts uploaded records and is compared with the row count to find the
				// last one.
				int Counter=0;
                string strResult2="";
                // Set once before the loop; only the last record turns it to "0".
                MyCreditinfo.MoreDataIndicator = "1";
				// This uses the same three-slot grouping as the network CloseBatch. Each row
				// counts once toward Counter, and MoreDataIndicator turns "0" at the last table
				// row.
				foreach(DataRow dr in SettleDataTable.Rows)
				{
						if (System.Convert.ToString(dr["trancode"]).Substring(1) =="52")
						{
							StepCounter ++;
							Counter++;
                            CommonBase.GlobalFunctions.WriteLog(" Modem Client : StepCounter  ="+StepCounter,CommonBase.CNN.CreditLogFile);
                            CommonBase.GlobalFunctions.WriteLog(" Medem Client : Counter  ="+Counter,CommonBase.CNN.CreditLogFile);
							// Compared with Rows.Count, which equals TotalSettleCounter as set
							// just above.
							if (Counter==SettleDataTable.Rows.Count)
							{
								MyCreditinfo.MoreDataIndicator  = "0";

							}
							double tip;
							try
							{
								// invoice.tip; DBNull or unreadable data makes Convert throw, and
								// the tip becomes 0.
								tip=System.Convert.ToDouble(dr["tip"]);
							}
							catch
							{
								tip=0;
							}
							double invoiceAmount=System.Convert.ToDouble(dr["IAmount"]);
							// credittransinfo.amount, aliased as camount in the settle query.
							double infamt=System.Convert.ToDouble(dr["CAmount"]);
							double postAmount=System.Convert.ToDouble(dr["PostAmount"]);
							// On the modem path the tip is PostAmount minus CAmount. Example:
							// 23.50 - 20.00 = 3.50, sent as "350".
							double tipamt =(postAmount-infamt);
							string TranCode = System.Convert.ToString(dr["TranCode"]);
							int paymethod = System.Convert.ToInt32(dr["Paymenttype"]);
                            string track2;
                            if (dr["track2"] == System.DBNull.Value)
                            {
                                track2 = "";
                            }
                            else
                            {
                                track2 = System.Convert.ToString(dr["Track2"]);
                            }
							string cardnumber = Convert.ToString(dr["CC_number"]);

							// A new decryptor for each row, passed on to initCreditRequestInfo.
							TripleDES mydes = new TripleDES();
                            switch(StepCounter)
                            {
                                case 1:
                                    // Slot one: slots two and three are cleared, so a one-record
                                    // group sends null for them.
                                    initCreditRequestInfo(postAmount, infamt, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo, MyCreditAuthResp, dr);
                                    MyCreditinfo2 = null;
                                    MyCreditinfo3 = null;
                                    break;
                                case 2:
                                    // A new object for slot two each time it is filled.
                                    MyCreditinfo2 = new credit();
                                    initCreditRequestInfo(postAmount, infamt, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo2, MyCreditAuthResp2, dr);
                                    MyCreditinfo3 = null;
                                    break;
                                case 3:
                                    // Slot three always completes a group, so the check below
                                    // sends it.
                                    MyCreditinfo3 = new credit();
                                    initCreditRequestInfo(postAmount, infamt, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo3, MyCreditAuthResp3, dr);
                                    break;
                            }
                            // A group goes out when the third slot fills or the last record has
                            // been added.
                            if (Counter == TotalSettleCounter || StepCounter == 3)
                            {
                                // Each group is sent, ACKed, its reply read, then ACKed again. A
                                // reply containing "COMM ERROR" increments iRepeat, pauses six
                                // seconds and returns false.
                                MyCreditinfo.BatchUploadRequest(SerialPort1, MyCreditPostResp, MyCreditinfo, MyCreditAuthResp, MyCreditinfo2, MyCreditAuthResp2, MyCreditinfo3, MyCreditAuthResp3);							
							    // First ACK after sending the group.
							    SerialPort1.Write(MyCreditinfo.ACK.ToString());
							    strResult2 = CommonBase.CreditFunction.ReadMessageS(SerialPort1);
							    // Second ACK after reading the reply.
							    SerialPort1.Write(MyCreditinfo.ACK.ToString());
                                if (strResult2.Contains("COMM ERROR"))
                                {
                                    CommonBase.GlobalFunctions.WriteLog("Server(find comm error):" + strResult2, CommonBase.CNN.CreditLogFile);
                                    // iRepeat is read only by the network close loop in
                                    // BnCloseBatch_Click; this modem path is called once.
                                    iRepeat++;
                                    Thread.Sleep(6000);
                                    // Ends the upload; later rows are not sent.
                                    return false;
                                }

                                CommonBase.GlobalFunctions.WriteLog(" Modem Client : counter =" + Counter, CommonBase.CNN.CreditLogFile);
                                // StepCounter doubles as the number of filled slots that
                                // afterClosebatch applies.
                                afterClosebatch(StepCounter, strResult2, MyCreditinfo, MyCreditinfo2, MyCreditinfo3, MyCreditPostResp, MyCreditPostResp2, MyCreditPostResp3);
                                // Slot one gets a new sequence number for the next group.
                                MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
                                // The next row fills slot one again.
                                StepCounter = 0;
                            }
						}
                        else if(System.Convert.ToString(dr["trancode"]).Substring(1) == "51")
                            {
                                         //the first and second namber in Batch IMG
                                StepCounter ++;
                                // Code 51 rows count once here, unlike on the network path.
                                Counter++;
                                if (Counter==SettleDataTable.Rows.Count)
                                {
                                    MyCreditinfo.MoreDataIndicator  = "0";

                                }
                                double tip;
                                try
                                {
                                    tip=System.Convert.ToDouble(dr["tip"]);
                                }
                                catch
                                {
                                    tip=0;
                                }
                                double invoiceAmount=System.Convert.ToDouble(dr["IAmount"]);
                                double infamt=System.Convert.ToDouble(dr["CAmount"]);
                                double postAmount=System.Convert.ToDouble(dr["PostAmount"]);
                                double amt3=System.Convert.ToDouble(dr["camount"]);
                                // The tip is PostAmount minus CAmount, the same rule as for code
                                // 52.
                                double tipamt =(postAmount-infamt);
                                string TranCode = System.Convert.ToString(dr["TranCode"]);
                                int paymethod = System.Convert.ToInt32(dr["Paymenttype"]);
                                string track2;
                                if (dr["track2"] == System.DBNull.Value)
                                {
                                    track2 = "";
                                }
                                else
                                {
                                    track2 = System.Convert.ToString(dr["Track2"]);
                                }
                                string cardnumber = Convert.ToString(dr["CC_number"]);

                                TripleDES mydes = new TripleDES();
                                switch (StepCounter)
                                {
                                    case 1:
                                        initCreditRequestInfo(postAmount, infamt, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo, MyCreditAuthResp, dr);
                                        MyCreditinfo2 = null;
                                        MyCreditinfo3 = null;
                                        break;
                                    case 2:
                                        MyCreditinfo2 = new credit();
                                        initCreditRequestInfo(postAmount, infamt, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo2, MyCreditAuthResp2, dr);
                                        MyCreditinfo3 = null;
                                        break;
                                    case 3:
                                        MyCreditinfo3 = new credit();
                                        initCreditRequestInfo(postAmount, infamt, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo3, MyCreditAuthResp3, dr);
                                        break;
                                }
                                if (Counter == TotalSettleCounter || StepCounter == 3)
                                {
                                    // Sends the group in the same way as for code 52 rows.
                                    MyCreditinfo.BatchUploadRequest(SerialPort1, MyCreditPostResp, MyCreditinfo, MyCreditAuthResp, MyCreditinfo2, MyCreditAuthResp2, MyCreditinfo3, MyCreditAuthResp3);
                                    SerialPort1.Write(MyCreditinfo.ACK.ToString());
                                    strResult2 = CommonBase.CreditFunction.ReadMessageS(SerialPort1);
                                    SerialPort1.Write(MyCreditinfo.ACK.ToString());
                                    if (strResult2.Contains("COMM ERROR"))
                                    {
                                        CommonBase.GlobalFunctions.WriteLog("Server(find comm error):" + strResult2, CommonBase.CNN.CreditLogFile);
                                        iRepeat++;
                                        Thread.Sleep(6000);
                                        return false;
                                    }

                                    CommonBase.GlobalFunctions.WriteLog(" Modem Client : counter =" + Counter, CommonBase.CNN.CreditLogFile);
                                    // StepCounter tells afterClosebatch how many slots to apply.
                                    afterClosebatch(StepCounter, strResult2, MyCreditinfo, MyCreditinfo2, MyCreditinfo3, MyCreditPostResp, MyCreditPostResp2, MyCreditPostResp3);
                                    MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
									StepCounter=0;
                                }
						}
                        else if(System.Convert.ToString(dr["trancode"]).Substring(1) == "30")
                            {
                                //the first and second namber in Batch IMG
                                StepCounter ++;
                                // Code 30 rows advance the counters like the other codes.
                                Counter++;
                                if (Counter==SettleDataTable.Rows.Count)
                                {
                                    MyCreditinfo.MoreDataIndicator  = "0";

                                }
                                double tip;
                                try
                                {
                                    tip=System.Convert.ToDouble(dr["tip"]);
                                }
                                catch
                                {
                                    tip=0;
                                }
                                double invoiceAmount=System.Convert.ToDouble(dr["IAmount"]);
                                // Negated, e.g. Amount 15.00 gives -15.00, passed as the original
                                // amount.
                                double amt1=-System.Convert.ToDouble(dr["Amount"]);
                                double postAmount;
                                try
                                {
                                    // A DBNull PostAmount makes Convert throw, and the amount
                                    // becomes 0.
                                    postAmount=System.Convert.ToDouble(dr["PostAmount"]);
                                }
                                catch
                                {
                                    postAmount=0;
                                }
                                // Returns carry no tip.
                                double tipamt =0;
                                string TranCode = System.Convert.ToString(dr["TranCode"]);
                                int paymethod = System.Convert.ToInt32(dr["Paymenttype"]);
                                string track2;
                                if (dr["track2"] == System.DBNull.Value)
                                {
                                    track2 = "";
                                }
                                else
                                {
                                    track2 = System.Convert.ToString(dr["Track2"]);
                                }
                                string cardnumber = Convert.ToString(dr["CC_number"]);

                                TripleDES mydes = new TripleDES();

                                switch (StepCounter)
                                {
                                    case 1:
                                        // PostAmount fills Amount, and the negated return amount
                                        // fills OrgAmount.
                                        initCreditRequestInfo(postAmount, amt1, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo, MyCreditAuthResp, dr);
                                        MyCreditinfo2 = null;
                                        MyCreditinfo3 = null;
                                        break;
                                    case 2:
                                        MyCreditinfo2 = new credit();
                                        initCreditRequestInfo(postAmount, amt1, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo2, MyCreditAuthResp2, dr);
                                        MyCreditinfo3 = null;
                                        break;
                                    case 3:
                                        MyCreditinfo3 = new credit();
                                        initCreditRequestInfo(postAmount, amt1, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo3, MyCreditAuthResp3, dr);
                                        break;
                                }

                                if (Counter == TotalSettleCounter || StepCounter == 3)
                                {
                                    // Sent in the same way as the other codes.
                                    MyCreditinfo.BatchUploadRequest(SerialPort1, MyCreditPostResp, MyCreditinfo, MyCreditAuthResp, MyCreditinfo2, MyCreditAuthResp2, MyCreditinfo3, MyCreditAuthResp3);

                                    SerialPort1.Write(MyCreditinfo.ACK.ToString());
                                    strResult2 = CommonBase.CreditFunction.ReadMessageS(SerialPort1);
                                    SerialPort1.Write(MyCreditinfo.ACK.ToString());
                                    if (strResult2.Contains("COMM ERROR"))
                                    {
                                        CommonBase.GlobalFunctions.WriteLog("Server(find comm error):" + strResult2, CommonBase.CNN.CreditLogFile);
                                        iRepeat++;
                                        Thread.Sleep(6000);
                                        return false;
                                    }

                                    CommonBase.GlobalFunctions.WriteLog(" Modem Client : counter =" + Counter, CommonBase.CNN.CreditLogFile);
                                    // The same reply handling as the other codes.
                                    afterClosebatch(StepCounter, strResult2, MyCreditinfo, MyCreditinfo2, MyCreditinfo3, MyCreditPostResp, MyCreditPostResp2, MyCreditPostResp3);
                                    MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
									StepCounter=0;
                                }

                        }
				}

				// Success needs "AP" in the last reply and characters 26 to 37 not all zeros. Such
				// a reply must be at least 38 characters long.
				if(strResult2.Contains("AP") && strResult2.Substring(26,12) != "000000000000")
				{
				    lbmessage.Text =  "Batch information is OK,Close Successfully!";
				    this.Refresh();
                    CommonBase.GlobalConstants.CloseBatchFlag = true;
				    // ACK after a successful close, before printing.
				    SerialPort1.Write(MyCreditinfo.ACK.ToString());
				    Thread.Sleep(100);
				    prdoc.Print(); 
				}
                else
                {
                    // The ACK is sent on a decline as well.
                    SerialPort1.Write(MyCreditinfo.ACK.ToString());
                    lbmessage.Text = "DecLined! There are some errors in some transactions!";
                }

			}			
			else
			{
				// The second character of the header reply was neither "1" nor "0".
				lbmessage.Text =  "CheckSum error";
			}
		
			// Pause before closing the port.
			Thread.Sleep(100);
			//close
			SerialPort1.Close();
			// Every path to the end returns false, and BnCloseBatch_Click does not read this
			// result.
			return false;
			
		}
		/// <summary>
		/// CloseBatchForce client
		/// </summary>
		/// <param name="server"></param>
		/// <returns></returns>
		public bool CloseBatchForce(CreditServer server)
		{
			// Network version of the bare close: it opens an SSL connection, sends the close
			// request, reads the reply and ACKs it.
			CredPostResp MyCreditPostResp = new CredPostResp();
			CredAuthResp MyCreditAuthResp = new CredAuthResp();
			credit MyCreditinfo = new credit();
			string str1=string.Empty;
			//Client
			TcpClient client = new TcpClient(server.ServerName,server.PortNum);
			RemoteCertificateValidationCallback remote = new RemoteCertificateValidationCallback(CommonBase.CreditFunction.ValidateServerCertificate);
        
			MyCreditinfo.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
			MyCreditinfo.Version = CommonBase.CNN.VCVvalue;
			// A fresh sequence number for the close request.
			MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
			
            CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
			// A client has connected. Create the 
			// SslStream using the client's network stream.
			SslStream sslStream = new SslStream(client.GetStream(), false, remote, null); 
				

			// Authenticate the server but no require to authenticate the client
			try
			{
				// The server name must match the host certificate.
				sslStream.AuthenticateAsClient(server.ServerName);
			}
			catch (Exception e)
			{
				MessageBox.Show("exception: " + e.Message);
				client.Close();
				return false;
			}
			

			string messageData = string.Empty;
            string request = string.Empty;
  
			lbmessage.Text="Client connected. Please wait...";
				this.Refresh();
			// Reads the host greeting before sending.
			int readCount=CommonBase.CreditFunction.ReadMessage(sslStream);
			if(readCount>0)
			{
				lbmessage.Text="Please wait for transaction...";
				this.Refresh();
			}
            // The close request goes out right after the greeting.
            MyCreditinfo.BatchCloseRequest(sslStream);

            // This overload returns a count, whereas the modem overload returns text.
            readCount = CommonBase.CreditFunction.ReadMessageClose(sslStream);
			
			// The ACK is sent before the reply is examined.
			sslStream.WriteByte(MyCreditinfo.ACK);
			// Both branches show the same text.
			if (readCount ==1)
			{
				lbmessage.Text="Close successfully!";
				this.Refresh();
			}
			else
			{
				lbmessage.Text="Close successfully!";
				this.Refresh();
			}
				// Returns false on every path.
				return false;
		}
		/// <summary>
		/// CloseBatch client
		/// </summary>
		/// <param name="server"></param>
		/// <returns></returns>
		public bool CloseBatch(CreditServer server)
		{
			CredPostResp MyCreditPostResp = new CredPostResp();
			CredAuthResp MyCreditAuthResp = new CredAuthResp();
			credit MyCreditinfo = new credit();
            CredPostResp MyCreditPostResp2 = new CredPostResp();
            CredAuthResp MyCreditAuthResp2 = new CredAuthResp();
            credit MyCreditinfo2 = new credit();
            CredPostResp MyCreditPostResp3 = new CredPostResp();
            CredAuthResp MyCreditAuthResp3 = new CredAuthResp();
            credit MyCreditinfo3 = new credit();
			string str1=string.Empty;
			//Client
			TcpClient client = new TcpClient(server.ServerName,server.PortNum);
			RemoteCertificateValidationCallback remote = new RemoteCertificateValidationCallback(CommonBase.CreditFunction.ValidateServerCertificate);
        
			MyCreditinfo.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
			MyCreditinfo.Version = CommonBase.CNN.VCVvalue;
			// Sequence number for the header request.
			MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
    
		
			CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
			// A client has connected. Create the 
			// SslStream using the client's network stream.
			SslStream sslStream = new SslStream(client.GetStream(), false, remote, null); 
				

			// Authenticate the server but no require to authenticate the client
			try
			{
				// A failed handshake closes the client and returns false.
				sslStream.AuthenticateAsClient(server.ServerName);
			}
			catch (Exception e)
			{
				MessageBox.Show("exception: " + e.Message);
				client.Close();
				return false;
			}
			

			string messageData = string.Empty;
            string request = string.Empty;
  
			lbmessage.Text="Client connected. Please wait...";
			this.Refresh();
			// Reads the greeting; a positive count only changes the status text.
			int readCount=CommonBase.CreditFunction.ReadMessage(sslStream);
			if(readCount>0)
			{
				lbmessage.Text="Please wait for transaction...";
				this.Refresh();
			}
			//Get Batch (Sale|Void Record Number)
			int purNo=0;
			double purAmt=0;
			int retNo=0;
			double retAmt=0;
			// Only the returned totals are used; the counts are read below.
			retAmt=CountBatchInfoRet(myReturnDataTable,retNo,retAmt);
			purAmt=CountBatchInfoPur(myPurchaseDataTable,purNo,purAmt);
			// Counts are read from Rows.Count here; the two Count calls above only return amounts.
			retNo=myReturnDataTable.Rows.Count;
			purNo=myPurchaseDataTable.Rows.Count;
			//copy to Credit info structure
			MyCreditinfo.TotalPurchaseAmount= CommonBase.GlobalFunctions.StringFormat(purAmt*100,"#######");
			// Example: 12 purchases give "0012".
			MyCreditinfo.TotalPurchaseNo= CommonBase.GlobalFunctions.StringFormat(purNo,"0000");
			// Example: retAmt 15.00 gives "1500".
			MyCreditinfo.TotalReturnAmount=CommonBase.GlobalFunctions.StringFormat(retAmt*100,"#######");
			MyCreditinfo.TotalReturnNo= CommonBase.GlobalFunctions.StringFormat(retNo,"0000");
			// TotalTranAmount adds returns to purchases, and TotalTranNo is the sum of both
			// counts.
			MyCreditinfo.TotalTranAmount=CommonBase.GlobalFunctions.StringFormat((purAmt+retAmt)*100,"#######");
			MyCreditinfo.TotalTranNo= CommonBase.GlobalFunctions.StringFormat((purNo+retNo),"0000");

			string Batch = string.Empty;
			// The post table's batch number wins over the purchase table's when it has a first
			// row. If neither table has rows, or myPostDataTable is still null, tempbatch from the
			// last load is used.
			try
			{
				Batch = Convert.ToString(myPurchaseDataTable.Rows[0]["BatchNum"]);
			}
			catch
			{
				Batch = tempbatch;
			}
			try
			{
				// Overrides the purchase batch when the post table has a first row.
				Batch=Convert.ToString(myPostDataTable.Rows[0]["BatchNum"]);
			}
			catch
			{
				Batch=tempbatch;
			}
			//send batch header
			MyCreditinfo.BatchHeaderRequest(sslStream,purAmt,purNo,Batch);
			//get ack back
			readCount=int.Parse(CommonBase.CreditFunction.ReadMessageS(sslStream));
			// ACK sent before the reply is examined.
			sslStream.WriteByte(MyCreditinfo.ACK);
			Thread.Sleep(100);
			if (readCount==1)
			{
				lbmessage.Text =  "Batch information is OK,Close successfully!";
				this.Refresh();
				Thread.Sleep(100);
                // Marks the batch as closed.
                CommonBase.GlobalConstants.CloseBatchFlag = true;
				sslStream.Flush();
				Thread.Sleep(100);
				// Print raises PrintPage, which reloads and draws the summary.
				prdoc.Print(); 

			}
			else if(readCount==-2)
			{
				// Also sets TotalSettleCounter, counting code 51 rows twice.
				GetSettleData();
				//the first and second namber in Batch IMG
				int StepCounter= 0;
				// Counter is compared with TotalSettleCounter to find the last record.
				int Counter=0;
				// Stays empty if no group is sent, which the final check treats as a decline.
				string strResult="";
                // Only the record that reaches TotalSettleCounter changes it.
                MyCreditinfo.MoreDataIndicator = "1";
				// Rows go out in groups of up to three slots. StepCounter picks the slot, and
				// Counter counts uploaded records. A group is sent when the third slot is filled
				// or Counter reaches TotalSettleCounter.
				foreach(DataRow dr in SettleDataTable.Rows)
				{
					// Rows are told apart by the code that follows the first character of
					// trancode. Rows with any other code are skipped and do not advance Counter.
					if (System.Convert.ToString(dr["trancode"]).Substring(1) =="52")
					{
						StepCounter ++;
						Counter++;
						if (Counter==TotalSettleCounter)
						{
							// MoreDataIndicator stays "1" until the record that reaches
							// TotalSettleCounter, which sets it to "0".
							MyCreditinfo.MoreDataIndicator  = "0";

						}
						double tip;
						try
						{
							// invoice.tip; DBNull makes Convert throw, and the tip becomes 0.
							tip=System.Convert.ToDouble(dr["tip"]);
						}
						catch
						{
							tip=0;
						}
						double invoiceAmount=System.Convert.ToDouble(dr["IAmount"]);
						// Amount from the joined row, sent as OrgAmount.
						double amt1=System.Convert.ToDouble(dr["Amount"]);
						double postAmount=System.Convert.ToDouble(dr["PostAmount"]);
						// The tip sent is the post amount minus the invoice amount, plus the
						// stored invoice tip. Example: IAmount 20.00, PostAmount 24.00 and tip
						// 1.00 give 5.00, sent as "500".
						double tipamt =postAmount-invoiceAmount+tip; 
						string TranCode = System.Convert.ToString(dr["TranCode"]);
						int paymethod = System.Convert.ToInt32(dr["Paymenttype"]);
						string track2;
						if (dr["track2"]==System.DBNull.Value)
						{
							track2="";
						}
						else
						{
							track2= Convert.ToString(dr["Track2"]);
						}
						string cardnumber = Convert.ToString(dr["CC_number"]);

						// A new decryptor for each row.
						TripleDES mydes = new TripleDES();
						switch(StepCounter)
						{
							case 1:
								// Slot one is filled field by field here rather than through
								// initCreditRequestInfo.
								MyCreditinfo.ExpDate  = Convert.ToString(dr["CC_Exp"]);
								if (track2 != "")
								{
									MyCreditinfo.Track2 = mydes.Decrypt(track2);
								}
								if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
								{
									MyCreditinfo.Wcc = Convert.ToChar("A");
								}
								else
								{
									MyCreditinfo.Wcc = Convert.ToChar("@");
								}
								// The code without its first character.
								MyCreditinfo.Trans_code = Convert.ToString(dr["TranCode"]).Substring(1);
								MyCreditinfo.BatchNumber = Convert.ToString(dr["BatchNum"]);
								// Uses the row's own Sequence.
								MyCreditinfo.Sequence = Convert.ToString(dr["Sequence"]);
								MyCreditinfo.Amount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
								// Original amount in cents.
								MyCreditinfo.OrgAmount = CommonBase.GlobalFunctions.StringFormat(amt1*100,"#######");
								MyCreditinfo.OrgTip = CommonBase.GlobalFunctions.StringFormat(tip*100,"#######");
								MyCreditAuthResp.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
								MyCreditinfo.ACcountNum = mydes.Decrypt(cardnumber);
								MyCreditAuthResp.AuthCode = Convert.ToString(dr["AuthCode"]);
								MyCreditAuthResp.refNum = Convert.ToString(dr["RefNum"]);
								MyCreditAuthResp.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
								MyCreditAuthResp.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
								MyCreditinfo.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
								MyCreditinfo.OrderID = Convert.ToInt32(dr["OrderID"]);
								// Tip in cents.
								MyCreditinfo.TipAmount=CommonBase.GlobalFunctions.StringFormat(tipamt*100,"#######");
								// A record that is the last one goes out alone, with slots two and
								// three set to null. Otherwise the slot stays filled until a later
								// row completes the group.
								if (Counter==TotalSettleCounter)
								{
									MyCreditinfo2 = null;
									MyCreditinfo3 = null;
									MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
									// The ACK goes out before the reply is read.
									sslStream.WriteByte(MyCreditinfo.ACK);
									strResult = CommonBase.CreditFunction.ReadMessageS(sslStream);
									sslStream.Flush();
									try
									{
										// After an approved reply, only code 52 records update
										// their local row. The tip is figured in whole units from
										// the cent strings, e.g. "2400" and "2000" give 24 - 20 =
										// 4. Update errors are swallowed so the remaining rows
										// still upload.
										if(strResult.Contains("AP") && MyCreditinfo.Trans_code == "52")
										{
										   CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
										}
									}
									catch
									{}
									// A fresh sequence number is taken after each sent group, and
									// StepCounter restarts so the next row fills slot one.
									MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
									StepCounter=0;
								}
								break;
							case 2:
								// Slot two reuses the object created at the top of the method.
								MyCreditinfo2.ExpDate  = Convert.ToString(dr["CC_Exp"]);
								if (track2 != "")
								{
									MyCreditinfo2.Track2 = mydes.Decrypt(track2);
								}
								if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
								{
									MyCreditinfo2.Wcc = Convert.ToChar("A");
								}
								else
								{
									MyCreditinfo2.Wcc = Convert.ToChar("@");
								}
								MyCreditinfo2.Trans_code = Convert.ToString(dr["TranCode"]).Substring(1);
								MyCreditinfo2.BatchNumber = Convert.ToString(dr["BatchNum"]);
								MyCreditinfo2.Sequence = Convert.ToString(dr["Sequence"]);
								MyCreditinfo2.Amount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
								MyCreditinfo2.OrgAmount = CommonBase.GlobalFunctions.StringFormat(amt1*100,"#######");
								MyCreditinfo2.OrgTip = CommonBase.GlobalFunctions.StringFormat(tip*100,"#######");
								MyCreditAuthResp2.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
								MyCreditinfo2.ACcountNum = mydes.Decrypt(cardnumber);
								MyCreditAuthResp2.AuthCode = Convert.ToString(dr["AuthCode"]);
								MyCreditAuthResp2.refNum = Convert.ToString(dr["RefNum"]);
								MyCreditAuthResp2.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
								MyCreditAuthResp2.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
								MyCreditinfo2.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
								MyCreditinfo2.OrderID = Convert.ToInt32(dr["OrderID"]);
								MyCreditinfo2.TipAmount=CommonBase.GlobalFunctions.StringFormat(tipamt*100,"#######");
								// Slot two is sent here only when it holds the last record.
								if (Counter==TotalSettleCounter)
								{
									MyCreditinfo3 = null;
									MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
									sslStream.WriteByte(MyCreditinfo.ACK);
									strResult = CommonBase.CreditFunction.ReadMessageS(sslStream);
									sslStream.Flush();
									try
									{
										// Each slot's record is applied only if its own code is
										// 52.
										if(strResult.Contains("AP"))
										{
											if(MyCreditinfo.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
											}
											if(MyCreditinfo2.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp2, MyCreditinfo2, (int.Parse(MyCreditinfo2.Amount)/100-int.Parse(MyCreditinfo2.OrgAmount)/100));
											}
										}

									}
									catch
									{}
									MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
									StepCounter=0;
								}
								break;
							case 3:
								// Slot three reuses the object created at the top of the method.
								MyCreditinfo3.ExpDate  = Convert.ToString(dr["CC_Exp"]);
								if (track2 != "")
								{
									MyCreditinfo3.Track2 = mydes.Decrypt(track2);
								}
								if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
								{
									MyCreditinfo3.Wcc = Convert.ToChar("A");
								}
								else
								{
									MyCreditinfo3.Wcc = Convert.ToChar("@");
								}
								MyCreditinfo3.Trans_code = Convert.ToString(dr["TranCode"]).Substring(1);
								MyCreditinfo3.BatchNumber = Convert.ToString(dr["BatchNum"]);
								MyCreditinfo3.Sequence = Convert.ToString(dr["Sequence"]);
								MyCreditinfo3.Amount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
								MyCreditinfo3.OrgAmount = CommonBase.GlobalFunctions.StringFormat(amt1*100,"#######");
								MyCreditinfo3.OrgTip = CommonBase.GlobalFunctions.StringFormat(tip*100,"#######");
								MyCreditAuthResp3.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
								MyCreditinfo3.ACcountNum = mydes.Decrypt(cardnumber);
								MyCreditAuthResp3.AuthCode = Convert.ToString(dr["AuthCode"]);
								MyCreditAuthResp3.refNum = Convert.ToString(dr["RefNum"]);
								MyCreditAuthResp3.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
								MyCreditAuthResp3.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
								MyCreditinfo3.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
								MyCreditinfo3.OrderID = Convert.ToInt32(dr["OrderID"]);
								MyCreditinfo3.TipAmount=CommonBase.GlobalFunctions.StringFormat(tipamt*100,"#######");

								// A full third slot always sends the group, whether or not it
								// holds the last record.
								MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
								sslStream.WriteByte(MyCreditinfo.ACK);
								// Reply text read after the ACK.
								strResult=CommonBase.CreditFunction.ReadMessageS(sslStream);
								sslStream.Flush();
								try
								{
									if(strResult.Contains("AP"))
									{
										// Slots are checked one by one, each by its own code.
										if(MyCreditinfo.Trans_code == "52")
										{
											CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
										}
										if(MyCreditinfo2.Trans_code == "52")
										{
											CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp2, MyCreditinfo2, (int.Parse(MyCreditinfo2.Amount)/100-int.Parse(MyCreditinfo2.OrgAmount)/100));
										}
										if(MyCreditinfo3.Trans_code == "52")
										{
											CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp3, MyCreditinfo3, (int.Parse(MyCreditinfo3.Amount)/100-int.Parse(MyCreditinfo3.OrgAmount)/100));
										}
									}
								}
								catch
								{}
								// A new sequence number for the next group.
								MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
								StepCounter=0;
								break;
						}
					}
						else if(System.Convert.ToString(dr["trancode"]).Substring(1) == "51")
						{
							//the first and second namber in Batch IMG
							StepCounter ++;
							// First count for this code 51 row.
							Counter++;
							if (Counter==TotalSettleCounter)
							{
								MyCreditinfo.MoreDataIndicator  = "0";

							}
							double tip;
							try
							{
								tip=System.Convert.ToDouble(dr["tip"]);
							}
							catch
							{
								tip=0;
							}
							double invoiceAmount=System.Convert.ToDouble(dr["IAmount"]);
							double amt1=System.Convert.ToDouble(dr["Amount"]);
							double postAmount=System.Convert.ToDouble(dr["PostAmount"]);
							// camount, used for the second record below.
							double amt3=System.Convert.ToDouble(dr["camount"]);
							// The same tip rule as code 52, e.g. IAmount 20.00, PostAmount 23.00
							// and tip 0 give 3.00.
							double tipamt =postAmount-invoiceAmount+tip;
							string TranCode = System.Convert.ToString(dr["TranCode"]);
							int paymethod = System.Convert.ToInt32(dr["Paymenttype"]);
							string track2;
							if (dr["track2"]==System.DBNull.Value)
							{
								track2="";
							}
							else
							{
								track2= Convert.ToString(dr["Track2"]);
							}
							string cardnumber = Convert.ToString(dr["CC_number"]);

							// A new decryptor for each row.
							TripleDES mydes = new TripleDES();
							// First record for a code 51 row: it is built from posttrancode and
							// PostRefNum, with Amount and OrgAmount both taken from PostAmount.
							switch(StepCounter)
							{
								case 1:
									MyCreditinfo.ExpDate  = Convert.ToString(dr["CC_Exp"]);
									if (track2 != "")
									{
										MyCreditinfo.Track2 = mydes.Decrypt(track2);
									}
									if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
									{
										MyCreditinfo.Wcc = Convert.ToChar("A");
									}
									else
									{
										MyCreditinfo.Wcc = Convert.ToChar("@");
									}
									// The code comes from posttrancode, not from TranCode.
									MyCreditinfo.Trans_code = Convert.ToString(dr["posttrancode"]).Substring(1);
									MyCreditinfo.BatchNumber = Convert.ToString(dr["BatchNum"]);
									MyCreditinfo.Sequence = Convert.ToString(dr["Sequence"]);
									// The post amount fills both Amount and OrgAmount.
									MyCreditinfo.Amount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo.OrgAmount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo.OrgTip = CommonBase.GlobalFunctions.StringFormat(tip*100,"#######");
									MyCreditAuthResp.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo.ACcountNum = mydes.Decrypt(cardnumber);
									MyCreditAuthResp.AuthCode = Convert.ToString(dr["AuthCode"]);
									// PostRefNum replaces RefNum for this post record.
									MyCreditAuthResp.refNum = Convert.ToString(dr["PostRefNum"]);
									MyCreditAuthResp.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
									MyCreditAuthResp.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
									MyCreditinfo.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
									MyCreditinfo.OrderID = Convert.ToInt32(dr["OrderID"]);
									MyCreditinfo.TipAmount=CommonBase.GlobalFunctions.StringFormat(tipamt*100,"#######");
									if (Counter==TotalSettleCounter)
									{
										MyCreditinfo2 = null;
										MyCreditinfo3 = null;
										MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
										sslStream.WriteByte(MyCreditinfo.ACK);
										strResult = CommonBase.CreditFunction.ReadMessageS(sslStream);
										sslStream.Flush();
										try
										{
											// The code here came from posttrancode.
											if(strResult.Contains("AP") && MyCreditinfo.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
											}
										}
										catch
										{}
										MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
										StepCounter=0;
									}
									break;
								case 2:
									MyCreditinfo2.ExpDate  = Convert.ToString(dr["CC_Exp"]);
									if (track2 != "")
									{
										MyCreditinfo2.Track2 = mydes.Decrypt(track2);
									}
									if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
									{
										MyCreditinfo2.Wcc = Convert.ToChar("A");
									}
									else
									{
										MyCreditinfo2.Wcc = Convert.ToChar("@");
									}
									// As in slot one, the code comes from posttrancode.
									MyCreditinfo2.Trans_code = Convert.ToString(dr["posttrancode"]).Substring(1);
									MyCreditinfo2.BatchNumber = Convert.ToString(dr["BatchNum"]);
									MyCreditinfo2.Sequence = Convert.ToString(dr["Sequence"]);
									MyCreditinfo2.Amount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo2.OrgAmount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo2.OrgTip = CommonBase.GlobalFunctions.StringFormat(tip*100,"#######");
									MyCreditAuthResp2.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo2.ACcountNum = mydes.Decrypt(cardnumber);
									MyCreditAuthResp2.AuthCode = Convert.ToString(dr["AuthCode"]);
									MyCreditAuthResp2.refNum = Convert.ToString(dr["PostRefNum"]);
									MyCreditAuthResp2.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
									MyCreditAuthResp2.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
									MyCreditinfo2.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
									MyCreditinfo2.OrderID = Convert.ToInt32(dr["OrderID"]);
									MyCreditinfo2.TipAmount=CommonBase.GlobalFunctions.StringFormat(tipamt*100,"#######");
									if (Counter==TotalSettleCounter)
									{
										MyCreditinfo3 = null;
										MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
										sslStream.WriteByte(MyCreditinfo.ACK);
										strResult = CommonBase.CreditFunction.ReadMessageS(sslStream);
										sslStream.Flush();
										try
										{
											if(strResult.Contains("AP"))
											{
												if(MyCreditinfo.Trans_code == "52")
												{
													CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
												}
												if(MyCreditinfo2.Trans_code == "52")
												{
													CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp2, MyCreditinfo2, (int.Parse(MyCreditinfo2.Amount)/100-int.Parse(MyCreditinfo2.OrgAmount)/100));
												}
											}

										}
										catch
										{}
										MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
										StepCounter=0;
									}
									break;
								case 3:
									MyCreditinfo3.ExpDate  = Convert.ToString(dr["CC_Exp"]);
									if (track2 != "")
									{
										MyCreditinfo3.Track2 = mydes.Decrypt(track2);
									}
									if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
									{
										MyCreditinfo3.Wcc = Convert.ToChar("A");
									}
									else
									{
										MyCreditinfo3.Wcc = Convert.ToChar("@");
									}
									// As in the slots above, the code comes from posttrancode.
									MyCreditinfo3.Trans_code = Convert.ToString(dr["posttrancode"]).Substring(1);
									MyCreditinfo3.BatchNumber = Convert.ToString(dr["BatchNum"]);
									MyCreditinfo3.Sequence = Convert.ToString(dr["Sequence"]);
									MyCreditinfo3.Amount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo3.OrgAmount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo3.OrgTip = CommonBase.GlobalFunctions.StringFormat(tip*100,"#######");
									MyCreditAuthResp3.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo3.ACcountNum = mydes.Decrypt(cardnumber);
									MyCreditAuthResp3.AuthCode = Convert.ToString(dr["AuthCode"]);
									MyCreditAuthResp3.refNum = Convert.ToString(dr["PostRefNum"]);
									MyCreditAuthResp3.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
									MyCreditAuthResp3.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
									MyCreditinfo3.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
									MyCreditinfo3.OrderID = Convert.ToInt32(dr["OrderID"]);
									MyCreditinfo3.TipAmount=CommonBase.GlobalFunctions.StringFormat(tipamt*100,"#######");

									// A full third slot sends the group.
									MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
									sslStream.WriteByte(MyCreditinfo.ACK);
									strResult=CommonBase.CreditFunction.ReadMessageS(sslStream);
									sslStream.Flush();
									try
									{
										if(strResult.Contains("AP"))
										{
											if(MyCreditinfo.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
											}
											if(MyCreditinfo2.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp2, MyCreditinfo2, (int.Parse(MyCreditinfo2.Amount)/100-int.Parse(MyCreditinfo2.OrgAmount)/100));
											}
											if(MyCreditinfo3.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp3, MyCreditinfo3, (int.Parse(MyCreditinfo3.Amount)/100-int.Parse(MyCreditinfo3.OrgAmount)/100));
											}
										}
									}
									catch
									{}
									MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
									StepCounter=0;
									break;
							}
							// Second record for the same code 51 row. Its slot is filled from the
							// row as above, then the amounts, reference and code are overwritten
							// with the original values from camount, RefNum and TranCode.
							StepCounter ++;
							// Counter rises again, so the row adds two, matching its double count
							// in TotalSettleCounter.
							Counter++;
							if (Counter==TotalSettleCounter)
							{
								MyCreditinfo.MoreDataIndicator  = "0";

							}
							// If the first record filled slot three, StepCounter was reset to 0,
							// and this record starts slot one.
							switch(StepCounter)
							{
								case 1:
									MyCreditinfo.ExpDate  = Convert.ToString(dr["CC_Exp"]);
									if (track2 != "")
									{
										MyCreditinfo.Track2 = mydes.Decrypt(track2);
									}
									if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
									{
										MyCreditinfo.Wcc = Convert.ToChar("A");
									}
									else
									{
										MyCreditinfo.Wcc = Convert.ToChar("@");
									}
									// The helper fills every field from the row, then the lines
									// below replace the amounts, reference and code.
									initCreditRequestInfo(postAmount, postAmount, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo, MyCreditAuthResp, dr);
									// Example: camount 20.00 gives "2000" for both Amount and
									// OrgAmount.
									MyCreditinfo.Amount = CommonBase.GlobalFunctions.StringFormat(amt3*100,"#######");
									MyCreditinfo.OrgAmount = CommonBase.GlobalFunctions.StringFormat(amt3*100,"#######");
									MyCreditAuthResp.refNum = Convert.ToString(dr["RefNum"]);
									// Example: TranCode "A51" gives "51", so the code 52 checks
									// below do not apply this record.
									MyCreditinfo.Trans_code = Convert.ToString(dr["TranCode"]).Substring(1);
									// Sent here only as the last record.
									if (Counter==TotalSettleCounter)
									{
										MyCreditinfo2 = null;
										MyCreditinfo3 = null;
										MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
										sslStream.WriteByte(MyCreditinfo.ACK);
										strResult = CommonBase.CreditFunction.ReadMessageS(sslStream);
										sslStream.Flush();
										try
										{
											if(strResult.Contains("AP") && MyCreditinfo.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
											}
										}
										catch
										{}
										MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
										StepCounter=0;
									}
									break;
								case 2:
									MyCreditinfo2.ExpDate  = Convert.ToString(dr["CC_Exp"]);
									if (track2 != "")
									{
										MyCreditinfo2.Track2 = mydes.Decrypt(track2);
									}
									if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
									{
										MyCreditinfo2.Wcc = Convert.ToChar("A");
									}
									else
									{
										MyCreditinfo2.Wcc = Convert.ToChar("@");
									}
									// Slot two is filled the same way as slot one.
									initCreditRequestInfo(postAmount, postAmount, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo2, MyCreditAuthResp2, dr);
									MyCreditinfo2.Amount = CommonBase.GlobalFunctions.StringFormat(amt3*100,"#######");
									MyCreditinfo2.OrgAmount = CommonBase.GlobalFunctions.StringFormat(amt3*100,"#######");
									MyCreditAuthResp2.refNum = Convert.ToString(dr["RefNum"]);
									MyCreditinfo2.Trans_code = Convert.ToString(dr["TranCode"]).Substring(1);
									if (Counter==TotalSettleCounter)
									{
										MyCreditinfo3 = null;
										MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
										sslStream.WriteByte(MyCreditinfo.ACK);
										strResult = CommonBase.CreditFunction.ReadMessageS(sslStream);
										sslStream.Flush();
										try
										{
											if(strResult.Contains("AP"))
											{
												if(MyCreditinfo.Trans_code == "52")
												{
													CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
												}
												if(MyCreditinfo2.Trans_code == "52")
												{
													CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp2, MyCreditinfo2, (int.Parse(MyCreditinfo2.Amount)/100-int.Parse(MyCreditinfo2.OrgAmount)/100));
												}
											}

										}
										catch
										{}
										MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
										StepCounter=0;
									}
									break;
								case 3:
									MyCreditinfo3.ExpDate  = Convert.ToString(dr["CC_Exp"]);
									if (track2 != "")
									{
										MyCreditinfo3.Track2 = mydes.Decrypt(track2);
									}
									if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
									{
										MyCreditinfo3.Wcc = Convert.ToChar("A");
									}
									else
									{
										MyCreditinfo3.Wcc = Convert.ToChar("@");
									}
									// Slot three is filled the same way.
									initCreditRequestInfo(postAmount, postAmount, tip, cardnumber, tipamt, mydes, track2, MyCreditinfo3, MyCreditAuthResp3, dr);
									MyCreditinfo3.Amount = CommonBase.GlobalFunctions.StringFormat(amt3*100,"#######");
									MyCreditinfo3.OrgAmount = CommonBase.GlobalFunctions.StringFormat(amt3*100,"#######");
									MyCreditAuthResp3.refNum = Convert.ToString(dr["RefNum"]);
									MyCreditinfo3.Trans_code = Convert.ToString(dr["TranCode"]).Substring(1);

									// A full third slot sends the group.
									MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
									sslStream.WriteByte(MyCreditinfo.ACK);
									strResult=CommonBase.CreditFunction.ReadMessageS(sslStream);
									sslStream.Flush();
									try
									{
										if(strResult.Contains("AP"))
										{
											if(MyCreditinfo.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
											}
											if(MyCreditinfo2.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp2, MyCreditinfo2, (int.Parse(MyCreditinfo2.Amount)/100-int.Parse(MyCreditinfo2.OrgAmount)/100));
											}
											if(MyCreditinfo3.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp3, MyCreditinfo3, (int.Parse(MyCreditinfo3.Amount)/100-int.Parse(MyCreditinfo3.OrgAmount)/100));
											}
										}
									}
									catch
									{}
									MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
									StepCounter=0;
									break;
							}

						}
						else if(System.Convert.ToString(dr["trancode"]).Substring(1) == "30")
						{
							//the first and second namber in Batch IMG
							StepCounter ++;
							// Code 30 rows advance the counters like the other codes.
							Counter++;
							if (Counter==TotalSettleCounter)
							{
								MyCreditinfo.MoreDataIndicator  = "0";

							}
							double tip;
							try
							{
								tip=System.Convert.ToDouble(dr["tip"]);
							}
							catch
							{
								tip=0;
							}
							double invoiceAmount=System.Convert.ToDouble(dr["IAmount"]);
							// Return amounts are negated, and Amount and OrgAmount both carry that
							// value. OrgTip and the tip amount go out as zero.
							double amt1=-System.Convert.ToDouble(dr["Amount"]);
							double postAmount;
							try
							{
								// A DBNull PostAmount makes Convert throw, and the amount becomes
								// 0.
								postAmount=System.Convert.ToDouble(dr["PostAmount"]);
							}
							catch
							{
								postAmount=0;
							}
							// Returns carry no tip.
							double tipamt =0; 
							string TranCode = System.Convert.ToString(dr["TranCode"]);
							int paymethod = System.Convert.ToInt32(dr["Paymenttype"]);
							string track2;
							if (dr["track2"]==System.DBNull.Value)
							{
								track2="";
							}
							else
							{
								track2= Convert.ToString(dr["Track2"]);
							}
							string cardnumber = Convert.ToString(dr["CC_number"]);

							TripleDES mydes = new TripleDES();
							switch(StepCounter)
							{
								case 1:
									// Track2 is set only when a stored track exists.
									if (track2 != "")
									{
										MyCreditinfo.Track2 = mydes.Decrypt(track2);
									}
									if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
									{
										MyCreditinfo.Wcc = Convert.ToChar("A");
									}
									else
									{
										MyCreditinfo.Wcc = Convert.ToChar("@");
									}
									MyCreditinfo.ExpDate  = Convert.ToString(dr["CC_Exp"]);
									MyCreditinfo.Trans_code = Convert.ToString(dr["TranCode"]).Substring(1);
									MyCreditinfo.BatchNumber = Convert.ToString(dr["BatchNum"]);
									MyCreditinfo.Sequence = Convert.ToString(dr["Sequence"]);
									// Example: Amount 15.00 gives amt1 -15.00, so Amount and
									// OrgAmount both come from -1500.
									MyCreditinfo.Amount = CommonBase.GlobalFunctions.StringFormat(amt1*100,"#######");
									MyCreditinfo.OrgAmount = CommonBase.GlobalFunctions.StringFormat(amt1*100,"#######");
									// The original tip is sent as zero.
									MyCreditinfo.OrgTip = CommonBase.GlobalFunctions.StringFormat(0,"#######");
									// SaleAmount takes PostAmount, or 0 when it was missing.
									MyCreditAuthResp.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo.ACcountNum = mydes.Decrypt(cardnumber);
									// Return rows may lack auth, AVS or CVV values. A failed
									// conversion leaves an empty auth code, or the slot's earlier
									// AVS and CVV values.
									try
									{
										MyCreditAuthResp.AuthCode = Convert.ToString(dr["AuthCode"]);
									}
									catch
									{
										MyCreditAuthResp.AuthCode ="";
									}
									MyCreditAuthResp.refNum = Convert.ToString(dr["RefNum"]);
									try
									{
										MyCreditAuthResp.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
									}
									catch
									{}
									try
									{
										MyCreditAuthResp.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
									}
									catch
									{}
									MyCreditinfo.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
									MyCreditinfo.OrderID = Convert.ToInt32(dr["OrderID"]);
									MyCreditinfo.TipAmount=CommonBase.GlobalFunctions.StringFormat(tipamt*100,"#######");
									// Sent alone when it is the last record.
									if (Counter==TotalSettleCounter)
									{
										MyCreditinfo2 = null;
										MyCreditinfo3 = null;
										MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
										sslStream.WriteByte(MyCreditinfo.ACK);
										strResult = CommonBase.CreditFunction.ReadMessageS(sslStream);
										sslStream.Flush();
										try
										{
											if(strResult.Contains("AP") && MyCreditinfo.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
											}
										}
										catch
										{}
										// A new sequence number after the group.
										MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
										StepCounter=0;
									}
									break;
								case 2:
									if (track2 != "")
									{
										MyCreditinfo2.Track2 = mydes.Decrypt(track2);
									}
									if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
									{
										MyCreditinfo2.Wcc = Convert.ToChar("A");
									}
									else
									{
										MyCreditinfo2.Wcc = Convert.ToChar("@");
									}
									MyCreditinfo2.ExpDate  = Convert.ToString(dr["CC_Exp"]);
									MyCreditinfo2.Trans_code = Convert.ToString(dr["TranCode"]).Substring(1);
									MyCreditinfo2.BatchNumber = Convert.ToString(dr["BatchNum"]);
									MyCreditinfo2.Sequence = Convert.ToString(dr["Sequence"]);
									MyCreditinfo2.Amount = CommonBase.GlobalFunctions.StringFormat(amt1*100,"#######");
									MyCreditinfo2.OrgAmount = CommonBase.GlobalFunctions.StringFormat(amt1*100,"#######");
									MyCreditinfo2.OrgTip = CommonBase.GlobalFunctions.StringFormat(0,"#######");
									MyCreditAuthResp2.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo2.ACcountNum = mydes.Decrypt(cardnumber);
									try
									{
										MyCreditAuthResp2.AuthCode = Convert.ToString(dr["AuthCode"]);
									}
									catch
									{
										MyCreditAuthResp2.AuthCode ="";
									}
									MyCreditAuthResp2.refNum = Convert.ToString(dr["RefNum"]);
									try
									{
										MyCreditAuthResp2.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
									}
									catch
									{}
									try
									{
										MyCreditAuthResp2.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
									}
									catch
									{}
									MyCreditinfo2.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
									MyCreditinfo2.OrderID = Convert.ToInt32(dr["OrderID"]);
									MyCreditinfo2.TipAmount=CommonBase.GlobalFunctions.StringFormat(tipamt*100,"#######");
									if (Counter==TotalSettleCounter)
									{
										MyCreditinfo3 = null;
										MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
										sslStream.WriteByte(MyCreditinfo.ACK);
										strResult = CommonBase.CreditFunction.ReadMessageS(sslStream);
										sslStream.Flush();
										try
										{
											if(strResult.Contains("AP"))
											{
												if(MyCreditinfo.Trans_code == "52")
												{
													CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
												}
												if(MyCreditinfo2.Trans_code == "52")
												{
													CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp2, MyCreditinfo2, (int.Parse(MyCreditinfo2.Amount)/100-int.Parse(MyCreditinfo2.OrgAmount)/100));
												}
											}

										}
										catch
										{}
										MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
										StepCounter=0;
									}
									break;
								case 3:
									if (track2 != "")
									{
										MyCreditinfo3.Track2 = mydes.Decrypt(track2);
									}
									if (Convert.ToString(dr["TranCode"]).Substring(0,1) == "A")
									{
										MyCreditinfo3.Wcc = Convert.ToChar("A");
									}
									else
									{
										MyCreditinfo3.Wcc = Convert.ToChar("@");
									}
									MyCreditinfo3.ExpDate  = Convert.ToString(dr["CC_Exp"]);
									MyCreditinfo3.Trans_code = Convert.ToString(dr["TranCode"]).Substring(1);
									MyCreditinfo3.BatchNumber = Convert.ToString(dr["BatchNum"]);
									MyCreditinfo3.Sequence = Convert.ToString(dr["Sequence"]);
									MyCreditinfo3.Amount = CommonBase.GlobalFunctions.StringFormat(amt1*100,"#######");
									MyCreditinfo3.OrgAmount = CommonBase.GlobalFunctions.StringFormat(amt1*100,"#######");
									MyCreditinfo3.OrgTip = CommonBase.GlobalFunctions.StringFormat(0,"#######");
									MyCreditAuthResp3.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
									MyCreditinfo3.ACcountNum = mydes.Decrypt(cardnumber);
									try
									{
										MyCreditAuthResp3.AuthCode = Convert.ToString(dr["AuthCode"]);
									}
									catch
									{
										MyCreditAuthResp3.AuthCode ="";
									}
									MyCreditAuthResp3.refNum = Convert.ToString(dr["RefNum"]);
									try
									{
										MyCreditAuthResp3.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
									}
									catch
									{}
									try
									{
										MyCreditAuthResp3.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
									}
									catch
									{}
									MyCreditinfo3.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
									MyCreditinfo3.OrderID = Convert.ToInt32(dr["OrderID"]);
									MyCreditinfo3.TipAmount=CommonBase.GlobalFunctions.StringFormat(tipamt*100,"#######");

									MyCreditinfo.BatchUploadRequest(sslStream,MyCreditPostResp,MyCreditinfo,MyCreditAuthResp,MyCreditinfo2,MyCreditAuthResp2,MyCreditinfo3,MyCreditAuthResp3);
									sslStream.WriteByte(MyCreditinfo.ACK);
									strResult=CommonBase.CreditFunction.ReadMessageS(sslStream);
									sslStream.Flush();
									try
									{
										if(strResult.Contains("AP"))
										{
											if(MyCreditinfo.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (int.Parse(MyCreditinfo.Amount)/100-int.Parse(MyCreditinfo.OrgAmount)/100));
											}
											if(MyCreditinfo2.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp2, MyCreditinfo2, (int.Parse(MyCreditinfo2.Amount)/100-int.Parse(MyCreditinfo2.OrgAmount)/100));
											}
											if(MyCreditinfo3.Trans_code == "52")
											{
												CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp3, MyCreditinfo3, (int.Parse(MyCreditinfo3.Amount)/100-int.Parse(MyCreditinfo3.OrgAmount)/100));
											}
										}
									}
									catch
									{}
									// A new sequence number after the full group.
									MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
									StepCounter=0;
									break;
							}
							// For code 30 rows the sequence number is refreshed after every row,
							// not only after a sent group.
							MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
            
						}
				}
				
				try
				{
					// The batch counts as closed only if the last reply contains "AP" and no run
					// of eleven zeros. An empty reply, when no group was sent, is treated as
					// declined.
					if(strResult.Contains("AP") && strResult.Contains("00000000000")==false)
					{
						// 1 reuses the success branch below.
						readCount=1;

					}
					else
					{
						// -3 takes the decline branch below.
						readCount=-3;
					}
				}
				catch
				{
					readCount=-3;
				}
				// Success path.
				if (readCount==1)
				{
					lbmessage.Text =  "Batch information is OK,Close successfully!";
					this.Refresh();
					Thread.Sleep(100);
                    CommonBase.GlobalConstants.CloseBatchFlag = true;
					// Flushes before printing.
					sslStream.Flush();
					Thread.Sleep(100);
					// Print raises PrintPage, which reloads the tables first.
					prdoc.Print(); 
				}
				else if(readCount==-3)
				{
					lbmessage.Text =  "DecLined!There are errors in some transactions!";
					// The ACK is sent before returning on a decline.
					sslStream.WriteByte(MyCreditinfo.ACK);
					sslStream.Flush();
					Thread.Sleep(100);
					// Returns false after a decline.
					return false;
				}
			}			
			else if(readCount==-1)
			{
				// Checksum error from the header reply.
				lbmessage.Text =  "CheckSum error";
				sslStream.Flush();
				// Pause after the flush.
				Thread.Sleep(100);
			}
		
			//close
			return false;
		}
		/// <summary>
		/// Loads every non-void code 51, 52 and 30 row of the current batch with all
		/// credittransinfo columns, and sets TotalSettleCounter. credittransinfo must hold at least
		/// one row.
		/// </summary>
		private void GetSettleData()
		{
			IDbConnection localconnection=null;
			// Opens its own connection for the three fills below.
			localconnection=CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());			

			//Get the not posted transactions in current batch 
			string sql;
			sql = "SELECT * from credittransinfo";
			// Loaded only to read the last row's batch.
			myCreditTranDataTable = CommonBase.GlobalLib.TableFill(localconnection,sql,null);
			string batchnum = Convert.ToString(myCreditTranDataTable.Rows[myCreditTranDataTable.Rows.Count-1]["BatchNum"]);
			// Example: "12" becomes "0012".
			batchnum = CommonBase.GlobalFunctions.StringFormat(int.Parse(batchnum),"0000");
			tempbatch = Convert.ToString(myCreditTranDataTable.Rows[myCreditTranDataTable.Rows.Count-1]["BatchNum"]);
			// tempbatch is refreshed from the same value, so the fallback matches the batch being
			// uploaded.
			tempbatch = CommonBase.GlobalFunctions.StringFormat(int.Parse(batchnum),"0000");
			string settleSql;
			settleSql="SELECT ";
			settleSql+="invoice.*,";
			// invoice.amount under the alias IAmount that the upload loops read.
			settleSql+="invoice.amount as IAmount,";
			settleSql+="invoice.tip ,";
			settleSql+="invoice.OrderID,";
			settleSql+="invoice.paymenttype,";
			settleSql+="creditinfo.cclastfor,";
			settleSql+="creditinfo.track2,";
			settleSql+="creditinfo.CC_Exp,";
			settleSql+="orders.WaiterID, ";
			settleSql+="orders.TodaysID,";
			// credittransinfo.* supplies TranCode, posttrancode, Sequence, AuthCode, RefNum and
			// the other upload fields.
			settleSql+="credittransinfo.*,";
			settleSql+="credittransinfo.BatchNum as BatchNum,";
			settleSql+="credittransinfo.amount as camount,";
			settleSql+="Credittransinfo.postamount,";
			settleSql+="credittransinfo.IsPostAuth,";
			settleSql+="credittransinfo.Isvoid,";
			settleSql+=" creditinfo.cclastfor ";

			settleSql+="FROM invoice, orders, credittransinfo, creditinfo  where invoice.InvoiceID=credittransinfo.InvoiceID and invoice.OrderID=orders.OrderID  and credittransinfo.cc_number=creditinfo.cc_number ";
			settleSql+="and credittransinfo.Isvoid = false and BatchNum = " + batchnum;
			// Only the three codes the upload loops branch on.
			settleSql+="  and (substr(trancode,2)='52' or substr(trancode,2)='30' or substr(trancode,2)='51') ";
            // The business-day window applies here too.
            settleSql += filter();
            settleSql+="order by invoice.InvoiceID";
		
			// Replaces the previous settle table.
			SettleDataTable=CommonBase.GlobalLib.TableFill(localconnection,settleSql,null);

			string code51Sql;
			code51Sql="SELECT ";
			// Only the id is selected, since only the row count is used.
			code51Sql+="invoice.InvoiceID ";

			code51Sql+="FROM invoice, orders, credittransinfo, creditinfo  where invoice.InvoiceID=credittransinfo.InvoiceID and invoice.OrderID=orders.OrderID  and credittransinfo.cc_number=creditinfo.cc_number ";
			code51Sql+="and credittransinfo.Isvoid = false and BatchNum = " + batchnum;
			code51Sql+="  and substr(trancode,2)='51' ";
            code51Sql+=filter();
            code51Sql+="order by invoice.InvoiceID";

			DataTable code51Table;
			code51Table = new DataTable();
			// Fills the code 51 table for the count below.
			code51Table=CommonBase.GlobalLib.TableFill(localconnection,code51Sql,null);

			// The network CloseBatch uploads each code 51 row twice, once from its post fields and
			// once from its original fields, so those rows are counted twice here. Example: four
			// settle rows with one code 51 row give 5.
			TotalSettleCounter = SettleDataTable.Rows.Count + code51Table.Rows.Count ;
			// Closes the connection after the last fill.
			localconnection.Close();

		}
		/// <summary>
		/// RunModemClient
		/// </summary>
		/// <returns></returns>
		public bool RunModemClient(string phone)
		{
			// Posts pending rows over a single modem call. With nothing pending it only reloads
			// and returns true, without dialing.
			GetPostData();
			int SuccessNum = 0;
			int FailureNum = 0;
			// The check runs before any port work.
			if (myPostDataTable.Rows.Count==0)
			{
				lbmessage.Text="No records to be posted, Please input Tips before post!";
				// Reloads even though nothing was sent, then reports success.
				init();
				return true;
			}

			lbmessage.Text="Please wait...";
			this.Refresh();
			CredPostResp MyCreditPostResp = new CredPostResp();
			CredAuthResp MyCreditAuthResp = new CredAuthResp();
			credit MyCreditinfo = new credit();
			string str1=string.Empty;
			// Closed first so the settings can be applied.
			if (SerialPort1.IsOpen) SerialPort1.Close();

			try 
			{
				SerialPort1.PortName =  CommonBase.CreditFunction.MyModemSerialSetting.PortName;
				SerialPort1.BaudRate = CommonBase.CreditFunction.MyModemSerialSetting.PortSpeed;
				SerialPort1.Parity = CommonBase.CreditFunction.MyModemSerialSetting.Parity;
				SerialPort1.DataBits =CommonBase.CreditFunction.MyModemSerialSetting.DataBits;
				SerialPort1.StopBits = CommonBase.CreditFunction.MyModemSerialSetting.StopBits;
				SerialPort1.Open();

			}
			catch(System.Exception exec)
			{
				lbmessage.Text=exec.ToString();
				this.Update();
				return false;
			}

			try
			{
				// Dials; the greeting is awaited below.
				SerialPort1.Write("ATDT " + phone + "\r\n" );
				lbmessage.Text="It is dialing. Please wait...";
				this.Refresh();
			}
			catch(System.Exception exec)
			{
				lbmessage.Text=exec.ToString();
				this.Update();
				return false;
			}
			
				MyCreditinfo.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
				MyCreditinfo.Version = CommonBase.CNN.VCVvalue;
				// Sequence number for the first request.
				MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
			
				CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
	

				string messageData = string.Empty;
                string request = string.Empty;
  
				// A negative count means no connection.
				int readCount=CommonBase.CreditFunction.ReadMessage(SerialPort1);
				if (readCount < 0)
				{
					lbmessage.Text = "Connection is failed. Please check Modem Setting and  Try again...";
					SerialPort1.Close();
					this.Update();
					return false;
				}

			lbmessage.Text="It is Connected . Please wait for transcation...";
			this.Refresh();
			// All rows share one call and one request object.
			foreach(DataRow dr in myPostDataTable.Rows)
			{	
				double invoiceAmount=System.Convert.ToDouble(dr["IAmount"]);
				// Above zero, by GetPostData's query.
				double postAmount=System.Convert.ToDouble(dr["PostAmount"]);
				string TranCode = System.Convert.ToString(dr["TranCode"]);
				int paymethod = System.Convert.ToInt32(dr["Paymenttype"]);
                string track2;
                if (dr["track2"] == System.DBNull.Value)
                {
                    track2 = "";
                }
                else
                {
                    track2 = System.Convert.ToString(dr["Track2"]);
                }
				string cardnumber = Convert.ToString(dr["CC_number"]);
				MyCreditinfo.ExpDate  = Convert.ToString(dr["CC_Exp"]);

				// A new decryptor for each row.
				TripleDES mydes = new TripleDES();
                if (track2 != "")
                {
                    MyCreditinfo.Track2 = mydes.Decrypt(track2);
                }
				// Example: 25.50 gives 2550.
				MyCreditinfo.Amount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
				MyCreditAuthResp.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
				MyCreditinfo.ACcountNum = mydes.Decrypt(cardnumber);
				MyCreditAuthResp.AuthCode = Convert.ToString(dr["AuthCode"]);
				MyCreditAuthResp.refNum = Convert.ToString(dr["RefNum"]);
				MyCreditAuthResp.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
				MyCreditAuthResp.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
				MyCreditinfo.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
				MyCreditinfo.OrderID = Convert.ToInt32(dr["OrderID"]);
				// readCount carries the previous result in: the greeting count for the first row,
				// then each earlier post's result.
				readCount = CommonBase.CreditFunction.PostAuthRequest(readCount, SerialPort1, ref MyCreditPostResp, MyCreditinfo, MyCreditAuthResp, TranCode);
				// A negative result means failure.
				if(readCount<0)
				{
					lbmessage.Text="Transaction Failed,Errcode: "+MyCreditAuthResp.Errcode+ " Msg:" +MyCreditAuthResp.ErrMsg+" Try again...";
                    // The same masked log line as in RunClient.
                    CommonBase.GlobalFunctions.WriteLog("Post Auth failed, ErrMsg:" + MyCreditAuthResp.ErrMsg + "Errcode:" + MyCreditAuthResp.Errcode + "Card No Is " + MaskCardNumber(MyCreditinfo.ACcountNum) + " Transcode is " + MyCreditinfo.Wcc + MyCreditinfo.Trans_code, CommonBase.CNN.CreditLogFile);
					this.Update();
					// After a failure it waits six seconds, ACKs, hangs up and redials. A failed
					// redial ends the method with false, and later rows stay unposted.
					Thread.Sleep(6000);
					FailureNum ++;
					// ACK, then hang up before ReDial opens the port again.
					SerialPort1.Write(MyCreditinfo.ACK.ToString());
					SerialPort1.Close();
					// ReDial returns true only when the host greeting arrives after redialling.
					if(ReDial(SerialPort1, phone))
					{
						//do nothing;
					}
					else
					{
						// Returns false after a failed redial.
						return false;
					}
				}
				else if(readCount==0)
				{
					// Zero means the host denied this invoice; the loop moves on to the next row.
					lbmessage.Text=MyCreditAuthResp.Errcode+ " Msg:" +MyCreditAuthResp.ErrMsg+" Try again...";
					// The MessageBox blocks the loop until it is dismissed.
					MessageBox.Show("Invoice #" + MyCreditinfo.InvoiceID + " is Denied. ");
				}
				else 
				{
					// Example: PostAmount 30.00 and IAmount 26.00 store a 4.00 tip.
					CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (postAmount-invoiceAmount));
					SuccessNum ++;
				}
			    
				// A new sequence number is taken for every row, whatever the outcome.
				MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
			} //end insert


			// A final ACK ends the session. ReadMessageEnd's result only chooses the status text.
			SerialPort1.Write(MyCreditinfo.ACK.ToString());
			// ReadMessageEnd reads the host's closing reply.
			readCount=CommonBase.CreditFunction.ReadMessageEnd(SerialPort1);

			if (readCount>0)
			{
				// Replaced at once by the summary on the next line.
				lbmessage.Text="Transctions are approved.";
				lbmessage.Text=System.Convert.ToString(SuccessNum) + " transcations are approved."+ System.Convert.ToString(FailureNum) + " transactions failed";

			}
			else
			{
				lbmessage.Text="There is errors when Ack";
				lbmessage.Text=System.Convert.ToString(SuccessNum) + " transcations are approved."+ System.Convert.ToString(FailureNum) + " transactions failed";
			}

			// Closes the port after the session.
			SerialPort1.Close();
			

			// Reloads so posted rows change colour.
			init();
			return true;
		}
		/// <summary>
		/// ReDial
		/// </summary>
		/// <param name="SerialPort1"></param>
		/// <returns></returns>
		private bool ReDial(System.IO.Ports.SerialPort SerialPort1, string phone)
		{
			// The parameter hides the field of the same name, and callers pass the field. Open and
			// dial errors are only shown; the result depends on whether the host greeting arrives.
			credit myCreditinfo = new credit();

			// Closed first so the settings can be applied.
			if (SerialPort1.IsOpen)
				SerialPort1.Close();

			try 
			{
				// The same settings as the other dial paths.
				SerialPort1.PortName =  CommonBase.CreditFunction.MyModemSerialSetting.PortName;
				SerialPort1.BaudRate = CommonBase.CreditFunction.MyModemSerialSetting.PortSpeed;
				SerialPort1.Parity = CommonBase.CreditFunction.MyModemSerialSetting.Parity;
				SerialPort1.DataBits =CommonBase.CreditFunction.MyModemSerialSetting.DataBits;
				SerialPort1.StopBits = CommonBase.CreditFunction.MyModemSerialSetting.StopBits;
				SerialPort1.Open();

			}
			catch(System.Exception exec)
			{
				// The dial is still attempted after an open failure.
				lbmessage.Text=exec.ToString();
				this.Update();
			}

			try
			{
				// Dials the number passed in.
				SerialPort1.Write("ATDT " + phone + "\r\n" );
				lbmessage.Text="It is dialing. Please wait...";
				this.Refresh();
			}
			catch(System.Exception exec)
			{
				lbmessage.Text=exec.ToString();
				this.Update();
			}
			
			myCreditinfo.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
			myCreditinfo.Version = CommonBase.CNN.VCVvalue;
			// A new sequence number on the local request object.
			myCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
			
			CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);


			string messageData = string.Empty;
            string request = string.Empty;
  
			// The greeting decides the result.
			int readCount=CommonBase.CreditFunction.ReadMessage(SerialPort1);
			if (readCount < 0)
			{
				lbmessage.Text = "Connection is failed. Please check Modem Setting and  Try again...";
				SerialPort1.Close();
				// Returns false after closing the port.
				return false;
			}

			lbmessage.Text="It is Connected . Please wait for transcation...";
			this.Refresh();
			// Returns true once connected.
			return true;
		}
		/// <summary>
		/// RunModemClient
		/// </summary>
		/// <returns></returns>
		public bool RunModemClientTDC(string phone)
		{
			// Works like RunModemClient, but skips code 52 rows and fixes PostAuthRequest's first
			// argument at 1.
			GetPostData();
			int SuccessNum = 0;
			int FailureNum = 0;
			// The check runs before any port work.
			if (myPostDataTable.Rows.Count==0)
			{
				lbmessage.Text="No records to be posted, Please input Tips before post!";
				init();
				// Reports success when nothing is pending.
				return true;
			}

			lbmessage.Text="Please wait...";
			this.Refresh();
			CredPostResp MyCreditPostResp = new CredPostResp();
			CredAuthResp MyCreditAuthResp = new CredAuthResp();
			credit MyCreditinfo = new credit();
			string str1=string.Empty;
			// Closed first so the settings can be applied.
			if (SerialPort1.IsOpen) SerialPort1.Close();

			try 
			{
				SerialPort1.PortName =  CommonBase.CreditFunction.MyModemSerialSetting.PortName;
				SerialPort1.BaudRate = CommonBase.CreditFunction.MyModemSerialSetting.PortSpeed;
				SerialPort1.Parity = CommonBase.CreditFunction.MyModemSerialSetting.Parity;
				SerialPort1.DataBits =CommonBase.CreditFunction.MyModemSerialSetting.DataBits;
				SerialPort1.StopBits = CommonBase.CreditFunction.MyModemSerialSetting.StopBits;
				SerialPort1.Open();

			}
			catch(System.Exception exec)
			{
				lbmessage.Text=exec.ToString();
				this.Update();
				return false;
			}

			try
			{
				SerialPort1.Write("ATDT " + phone + "\r\n" );
				lbmessage.Text="It is dialing. Please wait...";
				this.Refresh();
			}
			catch(System.Exception exec)
			{
				lbmessage.Text=exec.ToString();
				this.Update();
				return false;
			}
			
				MyCreditinfo.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
				MyCreditinfo.Version = CommonBase.CNN.VCVvalue;
				MyCreditinfo.Sequence = CommonBase.CreditFunction.GetSequenceNum();
			
				CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
	

				string messageData = string.Empty;
                string request = string.Empty;
  
				// A negative count means no connection.
				int readCount=CommonBase.CreditFunction.ReadMessage(SerialPort1);
				if (readCount < 0)
				{
					lbmessage.Text = "Connection is failed. Please check Modem Setting and  Try again...";
					SerialPort1.Close();
					this.Update();
					return false;
				}

			lbmessage.Text="It is Connected . Please wait for transcation...";
			this.Refresh();
			foreach(DataRow dr in myPostDataTable.Rows)
			{	
				// Code 52 rows are skipped; the rest are posted.
				if (System.Convert.ToString(dr["trancode"]).Substring(1) !="52")
				{
					double invoiceAmount=System.Convert.ToDouble(dr["IAmount"]);
					double postAmount=System.Convert.ToDouble(dr["PostAmount"]);
					string TranCode = System.Convert.ToString(dr["TranCode"]);
					int paymethod = System.Convert.ToInt32(dr["Paymenttype"]);
					string track2;
					if (dr["track2"]==System.DBNull.Value)
					{
						track2="";
					}
					else
					{
						track2= Convert.ToString(dr["Track2"]);
					}
					string cardnumber = Convert.ToString(dr["CC_number"]);
					MyCreditinfo.ExpDate  = Convert.ToString(dr["CC_Exp"]);

					TripleDES mydes = new TripleDES();
					if (track2 != "")
					{
						MyCreditinfo.Track2 = mydes.Decrypt(track2);
					}
					MyCreditinfo.Amount = CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
					MyCreditAuthResp.SaleAmount= CommonBase.GlobalFunctions.StringFormat(postAmount*100,"#######");
					MyCreditinfo.ACcountNum = mydes.Decrypt(cardnumber);
					MyCreditAuthResp.AuthCode = Convert.ToString(dr["AuthCode"]);
					MyCreditAuthResp.refNum = Convert.ToString(dr["RefNum"]);
					MyCreditAuthResp.AvsResltCode=Convert.ToChar(dr["AvsResltCode"]);
					MyCreditAuthResp.CvvResltCode=Convert.ToChar(dr["CvvRefCode"]);
					MyCreditinfo.InvoiceID = Convert.ToInt32(dr["InvoiceID"]);
					MyCreditinfo.OrderID = Convert.ToInt32(dr["OrderID"]);
					// The first argument is fixed at 1, unlike in RunModemClient.
					readCount = CommonBase.CreditFunction.PostAuthRequest(1, SerialPort1, ref MyCreditPostResp, MyCreditinfo, MyCreditAuthResp, TranCode);
					if(readCount<0)
					{
						lbmessage.Text="Transaction Failed, Try again...";
						this.Update();
						FailureNum ++;
						// ACK without the pause that RunModemClient uses; ReDial then closes and
						// reopens the port itself.
						SerialPort1.Write(MyCreditinfo.ACK.ToString());
						if(ReDial(SerialPort1, phone))
						{
							//do nothing;
						}
						else
						{
							// Returns false after a failed redial.
							return false;
						}
					}
					else 
					{
						// The ACK is sent before the local row is updated.
						SerialPort1.Write(MyCreditinfo.ACK.ToString());
						// Stores the tip as PostAmount minus IAmount.
						CommonBase.CreditFunction.UpdateCreditTransInfomation(MyCreditPostResp, MyCreditinfo, (postAmount-invoiceAmount));
						lbmessage.Text="Transcation are approved.";
						SuccessNum ++;
					}
				}
			} //end insert

			// No ACK precedes this read, unlike in RunModemClient.
			readCount=CommonBase.CreditFunction.ReadMessageEnd(SerialPort1);
			if (readCount>0)
			{
				lbmessage.Text="Transctions are approved.";
				lbmessage.Text=System.Convert.ToString(SuccessNum) + " transcations are approved."+ System.Convert.ToString(FailureNum) + " transactions failed";

			}
			else
			{
				lbmessage.Text="There is errors when Ack";
				lbmessage.Text=System.Convert.ToString(SuccessNum) + " transcations are approved."+ System.Convert.ToString(FailureNum) + " transactions failed";
			}

			// Reloads so settled rows change colour.
			init();
			return true;
		}

		/// <summary>
		/// GetOrginalTip
		/// </summary>
		private void GetOrgTipAmount()
		{
		}

		/// <summary>
		/// UpdateRowInfomation
		/// </summary>
		/// <param name="myResp"></param>
		/// <param name="myCredit"></param>
		/// <param name="TipAmount"></param>
		/// <param name="myrow"></param>
		public void UpdateRowInfomation(CredPostResp myResp, credit myCredit, double TipAmount, ref DataRow myrow)
		{
			// Marks the row posted and stores the host's post amount, reference and batch.
			// PostTranCode joins Wcc and Trans_code, e.g. 'A' and "51" give "A51".
			myrow["IsPostAuth"] =1;
			// Post amount, reference and batch come from the host reply.
			myrow["Postamount"]= myResp.PostAmount;
			myrow["postrefNum"]= myResp.RefNum;
			myrow["postbatchnum"]= myResp.BatchNum;
			myrow["PostTranCode"]= myCredit.Wcc + myCredit.Trans_code;  
			// The time comes from the local clock, not from the host.
			myrow["Posttimestamp"]=System.DateTime.Now;
			// The tip is stored as given, e.g. 3.50.
			myrow["tip"]=TipAmount; 

		}
		public void updateData()
		{
			IDbConnection localconnection=null;
			//find all records where its ispostauth = flase in creditransinfo
		
			localconnection=CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());	
			string sql;
            if (CommonBase.CNN.IsTDC)
            {
                // Selects unposted, non-void rows with a post amount above zero. On TDC it also
                // takes code 52 rows.
                sql="SELECT credittransinfo.* ,invoice.amount as IAmount,invoice.tip, invoice.OrderID,invoice.paymenttype,creditinfo.cclastfor, creditinfo.track2, creditinfo.CC_Exp FROM invoice, credittransinfo, creditinfo  where credittransinfo.ispostauth=false and credittransinfo.isvoid = false and credittransinfo.postamount >0 and invoice.InvoiceID=credittransinfo.InvoiceID and credittransinfo.cc_number=creditinfo.cc_number and (substr(trancode,2)='52' or substr(trancode,2)='51') " ;
            }
            else
            {
                // Off TDC only code 51 rows are selected.
                sql = "SELECT credittransinfo.* ,invoice.amount as IAmount,invoice.tip, invoice.OrderID,invoice.paymenttype,creditinfo.cclastfor, creditinfo.track2, creditinfo.CC_Exp FROM invoice, credittransinfo, creditinfo  where credittransinfo.ispostauth=false and credittransinfo.isvoid = false and credittransinfo.postamount >0 and invoice.InvoiceID=credittransinfo.InvoiceID and credittransinfo.cc_number=creditinfo.cc_number and substr(trancode,2)='51' " ;
            }
			// dbfill is handed the existing myPostDataTable.
			CommonBase.GlobalLib.dbfill(localconnection,sql,myPostDataTable);
			localconnection.Close();
		}
		/// <summary>
		/// GetNextSeq
		/// </summary>
		/// <param name="mystring"></param>
		/// <returns></returns>
		private string GetNextSeq (string mystring)
		{
			// Next six-digit sequence. Example: "000041" gives "000042", and "999999" becomes
			// 1000000, whose first six characters "100000" are returned. Input must parse as an
			// integer.
			int nextSeq = int.Parse(mystring)+1;
			string seqText;
			// Only exactly 1000000 skips the padding.
			if(nextSeq==1000000)
			{
				seqText = System.Convert.ToString(nextSeq);
			}
			else
			{
				// Example: 42 gives "000042".
				seqText =  CommonBase.GlobalFunctions.StringFormat(nextSeq,"000000");
			}
			return seqText.Substring(0,6);
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// A cashier login is needed unless one is already active; a cancelled login (-1) stops
			// here.
			if (!CommonBase.GlobalConstants.blnCashierLogin)
			{
				// Returns when the cashier login is cancelled.
				if (AdminLogin.CashierGetloginID()==-1 )
				{
					return;
				}
			}
            if (CommonBase.CNN.IsTDC)
            {
                // CreditConnectValue 0 uses the network link and 1 the modem; any other value does
                // nothing.
                if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 0)
                {
                    // Network settle on TDC.
                    if (!RunClientTDC(CommonBase.CreditFunction.myCreditSetting.Server))
                    {
                        return;
                    }
                }
                else if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 1)

                {
                    // Modem settle on TDC.
                    if (!RunModemClientTDC(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum))
                    {
                        return;
                    }
                }

            }
            else
            {
                if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 0)
                {
                    // Network post.
                    if (!RunClient(CommonBase.CreditFunction.myCreditSetting.Server))
                    {
                        return;
                    }
                }
                else if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 1)
                {
                    // Its result is not checked, since nothing follows.
                    RunModemClient(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum);
                }
            }
			
			
            
		}
        /// <summary>
        /// GetPostData
        /// </summary>
        private void GetPostData()
        {
            // Pending posts are code 51 rows not yet posted whose post amount is above zero. Both
            // branches select the same rows.
            IDbConnection localconnection = null;
            // Opens its own connection.
            localconnection = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            string sql;
            if (CommonBase.CNN.IsTDC)
            {
                // Void rows are not excluded here, and no batch or day limit applies.
                sql = "SELECT credittransinfo.* ,invoice.amount as IAmount,invoice.tip ,invoice.OrderID,invoice.paymenttype,creditinfo.cclastfor, creditinfo.track2, creditinfo.CC_Exp FROM invoice, credittransinfo, creditinfo  where credittransinfo.ispostauth=false and credittransinfo.postamount >0 and invoice.InvoiceID=credittransinfo.InvoiceID and credittransinfo.cc_number=creditinfo.cc_number and substr(trancode,2)='51' ";
            }
            else
            {
                sql = "SELECT credittransinfo.* ,invoice.amount as IAmount,invoice.tip ,invoice.OrderID,invoice.paymenttype,creditinfo.cclastfor, creditinfo.track2, creditinfo.CC_Exp FROM invoice, credittransinfo, creditinfo  where credittransinfo.ispostauth=false and credittransinfo.postamount >0 and invoice.InvoiceID=credittransinfo.InvoiceID and credittransinfo.cc_number=creditinfo.cc_number and substr(trancode,2)='51' ";
            }
            
            // Replaces myPostDataTable.
            myPostDataTable = CommonBase.GlobalLib.TableFill(localconnection, sql, null);
            localconnection.Close();
        }

		private void Chb_CheckedChanged_1(object sender, System.EventArgs e)
		{
			searchorder(condistions[conditionint]);
		}
		private bool IsAuthenticated(int oriWaiterID)
		{
			// Blocks until the login form closes. A cancelled login (-1) and roles 2, 4, 5 and 6
			// are refused. Other roles may change only their own orders.
			frmLogin newForm = new frmLogin();
			// showLoginForm blocks until the login form closes.
			newForm.showLoginForm();
			int WaiterID = newForm.WaiterID ;

			// The single | evaluates every comparison; the result equals that of ||.
			if (WaiterID == -1 | newForm.role == 4 | newForm.role == 2|  newForm.role == 5|  newForm.role == 6)
			{
				return false;
			}

			//role manager can change the tip of other waiters;
			if (newForm.role == 0 || oriWaiterID == WaiterID)
			{
				// Only role 0 sets IsLogin, so when blnNeedPasswordForTip is set, a waiter logs in
				// again for each edit.
				if (newForm.role == 0)
				{
					IsLogin = true;
				}
				return true;
			}

			// Any other waiter is refused.
			return false;
		}

		private void BnCloseBatch_Click(object sender, System.EventArgs e)
		{
            if (!CommonBase.GlobalConstants.blnCashierLogin)
            {
                // Returns when the cashier login is cancelled.
                if (AdminLogin.CashierGetloginID() == -1)
                {
                    return;
                }
            }
            // The steps run in order: summary confirmation, then filling missing tips or a second
            // confirmation, then the close. Declining the tip dialog cancels the close.
            if (GetBatchInformation())
            {
                //Auto Add Tip Feature
                if(CheckTips())
                {
                    // Offers to fill the missing tips.
                    frmAutoAddTips frmAutoTip = new frmAutoAddTips();
                    frmAutoTip.ShowDialog();
                    // Confirm is read after the dialog has closed.
                    if (frmAutoTip.Confirm)
                    {
                        // Fills missing post amounts, and on TDC posts them, before the close
                        // below.
                        DoAutoAddTips();
                        frmAutoTip.Dispose();
                    }
                    else
                    {
                        // Disposed before cancelling.
                        frmAutoTip.Dispose();
                        return;
                    }
                }
                else if (MessageBox.Show("Are you sure you want to close this batch? Once you closed it,It will never be changed?","Warning",MessageBoxButtons.YesNo) !=DialogResult.Yes)
                {
                    return;
                }
                if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 0)
                {
                    
                        
                        // The network close repeats while iRepeat is 1 or 2. 0 ends the loop at
                        // once, and above 2 gives up with a warning.
                        while (true)
                        {
                            // The return value is ignored; iRepeat alone decides whether to retry.
                            CloseBatch(CommonBase.CreditFunction.myCreditSetting.Server);
                            if (iRepeat == 0)
                            {
                                break;
                            }
                            else if (iRepeat > 0 && iRepeat < 3)
                            {
                                // A retry message is shown before the next pass.
                                lbmessage.Text = "Program is automatic connecting to credit card company's server again....";
                                this.Refresh();
                            }
                            else if (iRepeat > 2)
                            {
                                // Gives up after repeated errors.
                                MessageBox.Show("Warning: Credit Card company's server is busy now, Try it later.");
                                lbmessage.Text = "Credit Card company's server is busy now, Try it later....";
                                this.Refresh();
                                break;
                            }
                        }
                    

                }
                else if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 1)
                {

                    // Called once; the modem path does not retry.
                    CloseBatch(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum);

                }
            }
			


			// Repaints before the flags are set.
			this.Refresh();
            // Both flags are set on every path that reaches this point.
            CommonBase.GlobalConstants.CloseBatchFlag = true;

            CommonBase.CNN.TransRecordFlag = false;
        }

        /// <summary>
        /// Shows totals and batch number for confirmation, and returns true only when the user
        /// confirms. BatchOut stays empty when neither table has a first row.
        /// </summary>
        private bool GetBatchInformation()
        {
            //Get Batch (Sale|Void Record Number)
            double purAmt = 0;
            double retAmt = 0;
            int purNo = 0;
            int retNo = 0;
            string BatchOut = string.Empty;
            // Only the returned totals are used; the counts are read below.
            retAmt = CountBatchInfoRet(myReturnDataTable, retNo, retAmt);
            purAmt = CountBatchInfoPur(myPurchaseDataTable, purNo, purAmt);
            // The counts come from the row counts.
            retNo = myReturnDataTable.Rows.Count;
            purNo = myPurchaseDataTable.Rows.Count;
            try
            {
                // An empty purchase table leaves BatchOut empty.
                BatchOut = Convert.ToString(myPurchaseDataTable.Rows[0]["BatchNum"]);
            }
            catch
            {
            }
            try
            {
                // The post table's batch wins when it has a row.
                BatchOut = Convert.ToString(myPostDataTable.Rows[0]["BatchNum"]);
            }
            catch
            {
            }
			// Shows the totals, counts and batch number for confirmation.
			frmCloseBatchMessage frmCloseBatchMessage = new frmCloseBatchMessage( purAmt, purNo, retAmt, retNo, BatchOut);
			frmCloseBatchMessage.ShowDialog();
			if (frmCloseBatchMessage.Confirm)
			{
				// Disposed before returning true.
				frmCloseBatchMessage.Dispose();
				return true;
			}
            frmCloseBatchMessage.Dispose();
			return false;
        }
        /// <summary>
        /// CheckTips
        /// </summary>
        /// <returns></returns>
        private bool CheckTips()
        {
            // True when any current-batch row has no post amount, since DBNull reads as "". A row
            // that throws also counts.
            GetAddTipTable();
            // GetAddTipTable has just reloaded these rows.
            foreach (DataRow row in myAutoAddTipDataTable.Rows)
            {
                try
                {
                    // Convert.ToString of DBNull gives "", so a missing post amount matches.
                    if (Convert.ToString(row["postamount"]) == string.Empty)
                        return true;
                }
                catch
                {
                    return true;
                }
            }
            // False when every row already has a post amount.
            return false;
        }
        private void DoAutoAddTips()
        {
            IDbConnection localconnection = null;
            // One connection for all the updates below.
            localconnection = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());	
            // Rows without a post amount get camount as their post amount, which means a zero tip.
            foreach (DataRow row in myAutoAddTipDataTable.Rows)
            {
                double TipAmount;
                try
                {
                    // Reads the stored post amount.
                    TipAmount = System.Convert.ToDouble(row["postamount"]);
                }
                catch
                {
                    // -1 marks a missing or unreadable post amount; a stored value of exactly -1
                    // is treated the same.
                    TipAmount = -1;
                }
                if (TipAmount == -1)
                {
                    // Code 51 rows only get PostAmount, so the post below sends them; other rows
                    // are marked posted directly. TranCode needs at least three characters for
                    // Substring(1,2).
                    if (Convert.ToString(row["TranCode"]).Substring(1,2) == "51")
                    {
                        // Example: camount 20 and InvoiceID 7 give "update credittransinfo set
                        // PostAmount=20 where InvoiceID =7".
                        string sql = "update credittransinfo set PostAmount=" + System.Convert.ToDouble(row["camount"]) + " where InvoiceID =" + System.Convert.ToInt32(row["InvoiceID"]);
                        CommonBase.GlobalLib.UpdateDB(localconnection, sql, null);

                    }
                    else
                    {
                        // IsPostAuth is set too, so these rows are not posted again.
                        string sql = "update credittransinfo set PostAmount=" + System.Convert.ToDouble(row["camount"]) + ",IsPostAuth = true where InvoiceID =" + System.Convert.ToInt32(row["InvoiceID"]);
                        CommonBase.GlobalLib.UpdateDB(localconnection, sql, null);
                    }
                }
            }
            // Closed before any posting starts.
            localconnection.Close();
            // Only TDC posts here; on other setups the new post amounts wait for the next post.
            if (CommonBase.CNN.IsTDC)
            {
                // Network when CreditConnectValue is 0, modem when it is 1.
                if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 0)
                {
                    if (!RunClientTDC(CommonBase.CreditFunction.myCreditSetting.Server))
                    {
                        return;
                    }
                }
                else if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 1)

                {
                    // Modem post on TDC.
                    RunModemClientTDC(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum);
                }
            }
        }

        private void PrintDocument1_PrintPage(object sender,System.Drawing.Printing.PrintPageEventArgs e)
        {
			// The tables reload first so the receipt reflects the state after closing.
			initdatabase();
			// Counts start at 0 and are read from the row counts below.
			int purNo=0;
			double purAmt=0;
			int retNo=0;
			double retAmt=0;
			string BatchOut=string.Empty;
			// Only the returned totals are used.
			retAmt=CountBatchInfoRet(myReturnDataTable,retNo,retAmt);
			purAmt=CountBatchInfoPur(myPurchaseDataTable,purNo,purAmt);
			retNo=myReturnDataTable.Rows.Count;
			purNo=myPurchaseDataTable.Rows.Count;
			// An empty purchase table leaves BatchOut empty.
			try
			{
				BatchOut = Convert.ToString(myPurchaseDataTable.Rows[0]["BatchNum"]);
			}
			catch
			{
			}
			try
			{
				BatchOut=Convert.ToString(myPostDataTable.Rows[0]["BatchNum"]);
			}
			catch
			{
			}
            // Drawing starts 15 units from the top.
            float y = 15;
            // Passed as 0 to every writeLine2e call.
            float linesperpage = 0;
            // Centres the header lines; it is set on the shared static format each time.
            PrintDocument1_PrintPage_fmt.Alignment = StringAlignment.Center;

			string line;

            float stHeight = PrintDocument1_PrintPage_titleheadfont.GetHeight(e.Graphics);

            // The height argument is y plus the line height, so the rectangle reaches below the
            // single line.
            RectangleF rect = new RectangleF(0, y, (float)CommonBase.CNN.intPrintAreaWidth, y + stHeight );
            line = CommonBase.CNN.resname;
            // The restaurant name is drawn centred.
            e.Graphics.DrawString(line, PrintDocument1_PrintPage_titleheadfont, Brushes.Black, rect, PrintDocument1_PrintPage_fmt);
            // y advances by the line height times the number of lines the name takes.
            y = y + stHeight * CommonBase.CNN.strLinenum(line);

            // The second name line is drawn only when resname2 is non-empty.
            if (CommonBase.CNN.resname2 != "")
            {
                line = CommonBase.CNN.resname2;
                stHeight = PrintDocument1_PrintPage_head2font.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(line);
                rect = new RectangleF(0, y, (float)CommonBase.CNN.intPrintAreaWidth, y + stHeight);
                e.Graphics.DrawString(line, PrintDocument1_PrintPage_head2font, Brushes.Black, rect, PrintDocument1_PrintPage_fmt);
                y = y + stHeight;
            }

            line = CommonBase.CNN.AddressAndTelInfo;
            if (CommonBase.CNN.faxinfo != string.Empty)
            {
                // Fax information joins the address after a CRLF.
                line += CommonBase.GlobalConstants.CRLF + CommonBase.CNN.faxinfo;
            }
            // The height scales with the number of lines strLinenum counts.
            stHeight = PrintDocument1_PrintPage_adfont.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(line);
            rect = new RectangleF(0, y, (float)CommonBase.CNN.intPrintAreaWidth, y + stHeight);
            e.Graphics.DrawString(line, PrintDocument1_PrintPage_adfont, Brushes.Black, rect, PrintDocument1_PrintPage_fmt);
            y = y + stHeight;
			// Advances y through ref.
			CommonBase.CNN.PrintAdditionFormation(e.Graphics,PrintDocument1_PrintPage_head2font,PrintDocument1_PrintPage_adfont, ref y, PrintDocument1_PrintPage_fmt);

            // Also advances y through ref.
            CommonBase.CNN.spe2e(e.Graphics, ref y);


            // Writes a blank line.
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, PrintDocument1_PrintPage_adfont, 1, linesperpage, ref y, false);

            // Reset to the title font height, which becomes the step between summary lines.
            stHeight = PrintDocument1_PrintPage_titleheadfont.GetHeight(e.Graphics);
            // Terminal_ID must be at least 14 characters long; the receipt shows characters 7 to
            // 14.
            line = CommonBase.CNN.rdstr("TERMINAL I.D. :", 25) + CommonBase.CreditFunction.myCreditSetting.Terminal_ID.Substring(6, 8);
            CommonBase.CNN.writeLine2e(e.Graphics, line, PrintDocument1_PrintPage_adfont, 1, linesperpage, ref y, false);
            y += stHeight;
            // The label width is 33 minus the value length, so values line up on the right.
            // Example: "$125.00" (7 characters) leaves 26.
            line = CommonBase.CNN.rdstr("MERCHANT # :", 33 - CommonBase.CreditFunction.myCreditSetting.Terminal_ID.Length) + CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
            CommonBase.CNN.writeLine2e(e.Graphics, line, PrintDocument1_PrintPage_adfont, 1, linesperpage, ref y, false);
            y += stHeight;
            // BatchOut may be empty, leaving the label padded to 33.
            line = CommonBase.CNN.rdstr("BATCH # :", 33 - BatchOut.Length) + BatchOut;
            CommonBase.CNN.writeLine2e(e.Graphics, line, PrintDocument1_PrintPage_adfont, 1, linesperpage, ref y, false);
            y += stHeight;
            // The text includes the midnight time and follows the current culture.
            line = CommonBase.CNN.rdstr("DATE :", 33 - System.Convert.ToString(DateTime.Today.Date).Length) + DateTime.Today.Date;
            CommonBase.CNN.writeLine2e(e.Graphics, line, PrintDocument1_PrintPage_adfont, 1, linesperpage, ref y, false);
            y += stHeight;
            line = "TRANSACTION TOTALS";
            CommonBase.CNN.writeLine2e(e.Graphics, line, PrintDocument1_PrintPage_adfont, 1, linesperpage, ref y, false);
            y += stHeight;
            string amountText;
            // Example: 125.5 gives "$125.50".
            amountText = "$" + CommonBase.GlobalFunctions.StringFormat(purAmt, "0.00");
            // The count sits inside the label, before the right-aligned amount.
            line = CommonBase.CNN.rdstr("SALES :         " + purNo + "   ", 33 - amountText.Length) + amountText;
            CommonBase.CNN.writeLine2e(e.Graphics, line, PrintDocument1_PrintPage_adfont, 1, linesperpage, ref y, false);
            y += stHeight;
            // Refunds print with a leading minus, and the total is purchases minus refunds, e.g.
            // 500.00 - 40.00 = 460.00.
            amountText = "-$" + CommonBase.GlobalFunctions.StringFormat(retAmt, "0.00");
            line = CommonBase.CNN.rdstr("REFUNDS :       " + retNo + "   ", 33 - amountText.Length) + amountText;
            CommonBase.CNN.writeLine2e(e.Graphics, line, PrintDocument1_PrintPage_adfont, 1, linesperpage, ref y, false);
            y += stHeight;
            // Example: 500.00 and 40.00 give "$460.00".
            amountText = "$" + CommonBase.GlobalFunctions.StringFormat(purAmt - retAmt, "0.00");
            // The count is purchases plus refunds.
            line = CommonBase.CNN.rdstr("TOTAL :         " + (purNo + retNo) + "   ", 33 - amountText.Length) + amountText;
            CommonBase.CNN.writeLine2e(e.Graphics, line, PrintDocument1_PrintPage_adfont, 1, linesperpage, ref y, false);
            // HasMorePages is left false, so the summary prints on one page.
            y += stHeight;
        }
		/// <summary>
		/// CloseBatchForce
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bnCloseBatchF_Click(object sender, System.EventArgs e)
		{
			// A cashier login is needed unless one is already active.
			if (!CommonBase.GlobalConstants.blnCashierLogin)
			{
				if (AdminLogin.CashierGetloginID()==-1 )
				{
					return;
				}
			}
                // Asks for confirmation before closing.
                if (MessageBox.Show("Are you sure you want to close this batch? Once you closed it,It will never be changed?", "Warning", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
				// CreditConnectValue 0 closes over the network and 1 over the modem.
				if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 0)
				{
					// Nothing follows either way, so the result changes nothing.
					if (!CloseBatchForce(CommonBase.CreditFunction.myCreditSetting.Server))
					{
						return;
					}

				}
				else if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 1)
				{
					// The modem result is not checked.
					CloseBatchForce(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum);
				}
		}
	}
}
