/*
 * A full-screen Windows Forms ordering screen that starts a fresh order (OrderID -1) and shows a
 * quick-code text box fed by an on-screen keypad, while the menu button panel is built but kept
 * hidden. The constructor sets layout, color and order-state defaults, then InitializeComponent
 * creates the controls, and the order time and order type are read afterwards. On Load, setRowCol
 * computes the grid geometry once per instance, and the submenu and section buttons are built from
 * it. Order lines, special lines and customer data are then loaded into fields, and the input
 * panels are placed to the right of the order list. Most sizes and switches come from static CNN
 * settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Threading;
using System.Collections;
using System.Data;
using NorraRo.PosControl;
using System.Drawing.Drawing2D;
using System.Media;
using NorraRo;
using POSLink;
namespace NorraRo
{
    public partial class frmCustQuickOrder : Form
    {
        /// <summary>
        /// Button sizes for the menu grid, filled by setRowCol; btWidth and btHeight are zero until
        /// setRowCol has run, so any layout that reads them must come after it.
        /// </summary>
        private int btWidth;
        private int btHeight;
        private int btCataWidth;
        private int btCataHeight;
        private int iButtonWidth;
        private int iButtonHeight;
        private int iSpButtonHeight;
        private int iButtonNum;
        private int HeightTitle;
        public RadioButton CurrentRadioButton;
        private string menufilterstr;
        private bool roleback;
        private string CurCatagotyMenuItemName;
        private int gNextCategory;
        /// <summary>
        /// Untyped list; elements are cast on read, so a wrong element type only fails at run time.
        /// </summary>
        private ArrayList dishindexlist;
        private double dchargeamount;
        public double Discount;
        private double PayableSum;
        private double taxamount;
        private double tipAmt;
        internal double dGratuity;
        internal double dcharge;
        internal double PayableTax;
        private RadioButton CurrentCataRd;
        private Button btExit;
        private Panel palSection;
        private Panel palCata;
        private Panel Pnlist;
        private Label lbinfo;
        private Label lbOrderType;
        internal Button bnsendall;
        private Button bndn;
        private Button bnUp;
        private Panel palPrice;
        internal Label ltTax;
        private Label lbconclusion;
        internal Label ltTip;
        internal Label ltSubtotal;
        internal Label ltTotal;
        internal Label lblTipDel;
        internal Label lblTax;
        internal Label lblSubtotal;
        private Button bnnecat;
        private Button bnpvcat;
        internal Panel plSubMenu;
        internal Button bnnemenu;
        internal Button bnpvmenu;
        internal Button btnSpNextPage;
        internal Button btnSpPrevPage;
        private Label lbItems;
        private Panel palQcash;
        private Panel palShow;
        internal Button btOp;
        internal Button btNewOrder;
        internal Label ltdcharge;
        internal Label ltDisc;
        internal Label lblDiscountNew;
        internal Label lblDelievery;
        internal RadioButton rdPrev;
        internal RadioButton rdKeyed;
        internal RadioButton rdswiped;
        internal RadioButton radioButton1;
        internal RadioButton radioButton2;
        internal RadioButton radioButton3;
        internal CheckBox chkPaytaxable;
        private Label lbMini;
        private Label lbWaiter;
        private GroupBox gbOrderType;
        private Label label1;
        private PictureBox pictCustomer;
        private Panel PnListbk;
        private System.Windows.Forms.Timer timertable;
        private System.Windows.Forms.Timer AutoClose;
        private Panel palMenu;
        private Button bn1;
        private Button bn4;
        private Button bn3;
        private Button bn2;
        private Button bn36;
        private Button bn35;
        private Button bn34;
        private Button bn33;
        private Button bn32;
        private Button bn31;
        private Button bn30;
        private Button bn29;
        private Button bn28;
        private Button bn27;
        private Button bn26;
        private Button bn25;
        private Button bn24;
        private Button bn23;
        private Button bn22;
        private Button bn21;
        private Button bn20;
        private Button bn19;
        private Button bn18;
        private Button bn17;
        private Button bn16;
        private Button bn15;
        private Button bn14;
        private Button bn13;
        private Button bn12;
        private Button bn11;
        private Button bn10;
        private Button bn9;
        private Button bn8;
        private Button bn7;
        private Button bn6;
        private Button bn5;
        private Button bn0;
        private Button bn43;
        private Button bn42;
        private Button bn41;
        private Button bn40;
        private Button bn39;
        private Button bn38;
        private Button bn37;
        internal RadioButton Section1;
        internal RadioButton Section0;
        internal RadioButton Section11;
        internal RadioButton Section10;
        internal RadioButton Section9;
        internal RadioButton Section8;
        internal RadioButton Section7;
        internal RadioButton Section6;
        internal RadioButton Section5;
        internal RadioButton Section4;
        internal RadioButton Section3;
        internal RadioButton Section2;
        internal RadioButton Ca1;
        internal RadioButton Ca0;
        internal RadioButton Ca17;
        internal RadioButton Ca16;
        internal RadioButton Ca15;
        internal RadioButton Ca14;
        internal RadioButton Ca13;
        internal RadioButton Ca12;
        internal RadioButton Ca11;
        internal RadioButton Ca10;
        internal RadioButton Ca9;
        internal RadioButton Ca8;
        internal RadioButton Ca7;
        internal RadioButton Ca6;
        internal RadioButton Ca5;
        internal RadioButton Ca4;
        internal RadioButton Ca3;
        internal RadioButton Ca2;
        internal RadioButton Ca25;
        internal RadioButton Ca24;
        internal RadioButton Ca23;
        internal RadioButton Ca22;
        internal RadioButton Ca21;
        internal RadioButton Ca20;
        internal RadioButton Ca19;
        internal RadioButton Ca18;
        internal RadioButton Ca33;
        internal RadioButton Ca32;
        internal RadioButton Ca31;
        internal RadioButton Ca30;
        internal RadioButton Ca29;
        internal RadioButton Ca28;
        internal RadioButton Ca27;
        internal RadioButton Ca26;
        private Panel palQuickSp;
        private Button BnAddOne;
        private Button BnMinsOne;
        private Panel palSpecialList;
        private Button btsplistnx;
        private Button btsplistpv;
        private Label spListDishName;
        internal Button spListHide;
        private GroupBox SpecialList;
        private TextBox txtPayInput;
        private System.Windows.Forms.Timer timerCata;
        private Button button2;
        private CheckBox ChShowID;
        private myCheckBox myCheckBox1;
        private Label label2;
        private myCheckBox myCheckBox2;
        private Label label3;
        private Label label4;
        private myCheckBox myCheckBox3;
        private Panel palQinput;
        private Label lbQinput;
        internal Button bnClear;
        internal Button btnQuick;
        internal TextBox Txtdishcode;
        private NumKeyCode2 numKeyCode21;

        private int topLeftx;
        private int topLefty;
        private int padding;
        private int paddingLeft;
        private int paddingRight;
        private int btRowNum;
        private int btColNum;
        private int LocateY;
        private int CurrPageButtonNum;
        private int WidthPrice;
        private int WidthQty;
        private int sectionRows;
        private int sectionCols;
        private int sectionNum;
        private int CataCols;
        /// <summary>
        /// Width of an operation button. The constructor sets 120, and setRowCol overwrites it so
        /// that seven buttons plus 2-pixel gaps fill the display panel width.
        /// </summary>
        private int btOpWidth;
        private int CataRows;
        private Font specialFont;
        private Font cataFont;
        private Font menuFont;
        private Font sectionFont;
        private Font OrderMenuFont;
        private Font OperateBtFont;
        private Font CustomerFont;
        private int MenuRows;
        private int MenuCols;
        private int subMenuRows;
        private Color catbuncolor;
        private Color catclickedcolor;
        private Color color1;
        private Color color2;
        private Color selectedcolor;
        private Color finishedcolor;
        private Color printcolor;
        private Color sectionBgcolor;
        private Color sectionCurrentColor;
        private Color sectioncolor;
        private Color menuColor;
        private Color quickSpColor;
        private Color SubStituteColor;
        /// <summary>
        /// Ten fill colors in a fixed order; code that picks one by index must keep the index in
        /// 0..9.
        /// </summary>
        private Color[] colors;
        private int sectionid;
        private int catpagenum;
        private int menupagenum;
        private int QSpMenuPageNum;
        public int OrderType;
        private RadioButton PrevSectionRd;
        private bool newComboFlag;
        public string isFirstTime;
        private int currentCategoryPrintSeq;
        private int currentDishPrintSeq;
        private int currentNewDishIndex;
        private int currentOldDishIndex;
        /// <summary>
        /// Lines of the current order, filled by reference in GetOrderDetailInfo, with extra
        /// clicked and discount columns added locally.
        /// </summary>
        private DataTable OrderDetailDataTable;
        private DataTable SpecialDetailTable;
        private ArrayList arrayNextCat;
        private bool blnStartToCount;
        private int NextCatCount;
        private int iScaleInterval;
        private int comboIndex;
        public string sessionCurrentComboDishID;
        public double dishQuantity;
        private bool IsSubStitute;
        /// <summary>
        /// -1 means no saved order; frmSetOrder_Load forces this value, so each load starts a new
        /// order.
        /// </summary>
        public int OrderID;
        public bool isPayOrder;
        public bool isHomeCreditPay;
        public bool isHomeCashPay;
        public bool isAutoPhone;
        public bool MainLoadPhone;
        public bool MainLoadTable;
        public bool MainLoadOrder;
        private int SubstituteNum;
        private int iPnlistItemIndex2Show;
        private string filter;
        private string OutTimeDish;
        /// <summary>
        /// Customer id; -1 means no customer, and frmSetOrder_Load only calls GetInfo when
        /// CNN.GetCustomerInfo has replaced it.
        /// </summary>
        public int cid;
        private string cphone;
        private string cnote;
        private string ccity;
        private string cname;
        private string czip;
        private string caddr;
        private string cnote2;
        private string DeliveryAddr;
        private double OtherCharge;
        private double _Tip;
        internal double inputdcharge;
        internal bool boolIndchar;
        internal int TodaysID;
        public double CouponAmount;
        public double CurrentCouponAmount;
        public string TablesID;
        public string oldTablesID;
        public int numperson;
        public int oldnumperson;
        private DataTable invoicetable;
        public ArrayList CouponList;
        public bool EditSuatu;
        public double discountPercentage;
        public double discountPercentage2;
        public int paymenttype;
        private bool isNewOrder;
        private int spseq;
        private int WaiterID;
        public int CardPayType;
        public int EDCTypeNFC;
        public bool SwipeWait;
        private int iCurrentSpecialId;
        private DateTime OrderTime;
        public bool isPayfromTablePage;
        /// <summary>
        /// When splitMode is "1", order and special lines fall back to the order whose id is held
        /// as text in splitFrom, and that text must parse as an integer.
        /// </summary>
        private string splitMode;
        private string splitFrom;
        private int splitNum;
        private VIPCardService.VipPoint vipPoint;
        private bool MultiSelect;
        private bool SelectSend;
        private DataTable Labledatatable;
        public bool AutoLoadtable;
        private ArrayList comboArray;
        public bool ComeFromManageeOrder;
        public bool ComeFromSplitOrder;
        public bool ComeFromPayOrder;
        public bool OnlyPrintCheck;
        public bool GoToTableAfterPay;
        public bool PayPrintCheck;
        public bool isNewCustomer;
        public string TermPayAcctNo;
        public string TermPayExpDate;
        public string preAcctNo;
        public string preExpDate;
        public bool isHasVoidDish;
        /// <summary>
        /// Split tag and split id copied from the last loaded order line; they keep their earlier
        /// values (0 at start) when the order has no lines.
        /// </summary>
        private int subOrderSplitTag;
        private int subOrderSplitID;
        public bool ReLoad;
        public bool getSameOrder;
        public int SameOrderID;
        public bool ChangeCid;
        /// <summary>
        /// True until the first Load has built the menu layout, so returning to this form later
        /// does not rebuild the buttons.
        /// </summary>
        private bool FristLoadMenu;
        public int OldOdtype;
        private bool isAnyCombo;
        private int CurrentCataID;
        private int currsplistPage;
        private int currsplistMaxLeng;
        /// <summary>
        /// Designer container for components that need disposing together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override CreateParams CreateParams
        {
            // Extends the base window parameters before the window handle is created, so a change
            // to the CNN flags only affects windows created afterwards.
            get
            {
                CreateParams createParams = base.CreateParams;
                // 0x02000000 is the Win32 WS_EX_COMPOSITED extended style, which paints the form
                // and all its children double-buffered in one pass; it is added only when double
                // buffering is enabled globally and not disabled for the order screen.
                if (CNN.EnableDoubleBuffer && !CNN.OrderNoDoubleBuffer)
                    createParams.ExStyle |= 0x02000000;
                return createParams;
            }
        }
        /// <summary>
        /// Field defaults are assigned before InitializeComponent so the designer code and any
        /// early events see set values; the order time and order type are read after the controls
        /// exist.
        /// </summary>
        public frmCustQuickOrder()
        {
            topLeftx = 2;
            topLefty = 2;
            padding = 10;
            paddingLeft = 15;
            paddingRight = 10;

            // Grid dimensions start from the shared CNN values and are recalculated by setRowCol
            // on first load.
            btRowNum = CNN.btRowNum;
            btColNum = CNN.btColNum;
            LocateY = 0;
            CurrPageButtonNum = 0;
            WidthPrice = 65;
            WidthQty = 40;
            sectionRows = 2;
            sectionCols = CNN.CataCols;
            sectionNum = CNN.btColNum;
            CataCols = CNN.CataCols;
            btOpWidth = 120;
            CataRows = CNN.btRowNum;
            // Menu, category and section fonts share the configured size and bold flag, while the
            // special-item font keeps size 10 and only takes the bold flag.
            specialFont = new Font("Arial", 10, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
            cataFont = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
            menuFont = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
            sectionFont = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
            OrderMenuFont = new Font("Arial", 10F, FontStyle.Regular);
            OperateBtFont = new Font("Microsoft Sans Serif,", 12, FontStyle.Bold);
            CustomerFont = new Font("Microsoft Sans Serif,", 9, FontStyle.Regular);
            MenuRows = 8;
            MenuCols = 2;
            subMenuRows = 8;

            catbuncolor = Color.Khaki;
            catclickedcolor = Color.LemonChiffon;
            color1 = Color.Salmon;
            color2 = Color.White;
            selectedcolor = Color.LightSkyBlue;
            finishedcolor = Color.Silver;
            printcolor = Color.LawnGreen;
            sectionBgcolor = Color.DarkMagenta;
            sectionCurrentColor = Color.MediumOrchid;
            sectioncolor = Color.White;
            menuColor = Color.PaleTurquoise;
            quickSpColor = Color.Lavender;
            SubStituteColor = Color.GreenYellow;
            colors = new Color[10]{Color.LightCyan,Color.LightSteelBlue,Color.Orchid,Color.Lime,Color.PapayaWhip,
                                    Color.LightPink,Color.LightSalmon,Color.Gold,Color.DodgerBlue,Color.NavajoWhite};

            sectionid = 0;
            catpagenum = 1;
            menupagenum = 1;
            QSpMenuPageNum = 1;
            OrderType = 0;
            PrevSectionRd = null;
            newComboFlag = false;
            isFirstTime = "";
            currentCategoryPrintSeq = 0;
            currentDishPrintSeq = 0;
            currentNewDishIndex = 0;
            currentOldDishIndex = 0;
            OrderDetailDataTable = new DataTable();
            SpecialDetailTable = new DataTable();
            arrayNextCat = new ArrayList();
            blnStartToCount = false;
            NextCatCount = 0;
            iScaleInterval = 50;
            comboIndex = 0;
            sessionCurrentComboDishID = "";
            dishQuantity = 1.0;
            IsSubStitute = false;
            OrderID = -1;
            isPayOrder = false;
            isHomeCreditPay = false;
            isHomeCashPay = false;
            isAutoPhone = false;
            MainLoadPhone = false;
            MainLoadTable = false;
            MainLoadOrder = false;
            SubstituteNum = 0;
            iPnlistItemIndex2Show = 0;
            filter = string.Empty;
            OutTimeDish = "";

            cid = -1;
            cphone = string.Empty;
            cnote = string.Empty;
            ccity = string.Empty;
            cname = string.Empty;
            czip = string.Empty;
            caddr = string.Empty;
            cnote2 = string.Empty;
            DeliveryAddr = string.Empty;

            OtherCharge = 0;

            _Tip = 0;
            inputdcharge = 0;
            boolIndchar = false;

            TodaysID = 0;
            CouponAmount = 0;
            CurrentCouponAmount = 0;
            TablesID = string.Empty;
            oldTablesID = string.Empty;
            numperson = 1;
            oldnumperson = 1;
            invoicetable = new DataTable();

            CouponList = new ArrayList();

            EditSuatu = false;
            discountPercentage = 0;
            discountPercentage2 = 0;

            paymenttype = 5;
            isNewOrder = false;
            spseq = 1;
            WaiterID = -1;
            CardPayType = 1;
            EDCTypeNFC = 1;
            SwipeWait = false;
            iCurrentSpecialId = 0;

            OrderTime = DateTime.Now;
            isPayfromTablePage = false;
            splitMode = "";
            splitFrom = "";
            splitNum = 1;
            vipPoint = new VIPCardService.VipPoint("", 0, 0, 0, 0, false);
            MultiSelect = false;
            SelectSend = false;
            Labledatatable = new DataTable();
            AutoLoadtable = false;
            comboArray = new ArrayList();
            ComeFromManageeOrder = false;
            ComeFromSplitOrder = false;
            ComeFromPayOrder = false;
            OnlyPrintCheck = false;
            GoToTableAfterPay = false;
            PayPrintCheck = false;
            isNewCustomer = false;

            TermPayAcctNo = "";
            TermPayExpDate = "";
            preAcctNo = "";
            preExpDate = "";
            isHasVoidDish = false;
            subOrderSplitTag = 0;
            subOrderSplitID = 0;
            ReLoad = false;
            getSameOrder = false;
            SameOrderID = -1;
            ChangeCid = false;
            FristLoadMenu = true;
            OldOdtype = -1;
            isAnyCombo = false;
            CurrentCataID = 0;
            currsplistPage = 0;
            currsplistMaxLeng = 0;
            InitializeComponent();
            // Overwrites the local DateTime.Now set above with the server time, so order times
            // follow the server clock.
            OrderTime = MainLib.GetServerDateTime();
            // Default order type from configuration; frmSetOrder_Load replaces it with
            // CNN.OrderType unless CNN.DefaultLoadPage is 3.
            OrderType = CNN.intConfig("DefaultOrderType");
        }
        private void btExit_Click(object sender, EventArgs e)
        {
            // The login flag is cleared before asking for a supervisor login, so it stays false
            // when that login is refused and the method returns early.
            CNN.isLogin = false;
            if (!LoginLib.SuperLogin())
            {
                return;
            }
            // The home form is recreated only if it was disposed, and the new one is attached to
            // this form's MDI parent so it opens inside the same container.
            if (CNN.HomeForm.IsDisposed)
            {
                CNN.HomeForm = new frmMainMenu();
                CNN.HomeForm.MdiParent = MdiParent;
            }
            CNN.HomeForm.Show();
            CNN.HomeForm.Activate();
            CNN.HomeForm.BringToFront();
            // This form is not closed here; it stays open behind the home form that is brought to
            // the front.
            CNN.ClearMemory();
        }
        #region RowCol
        private void setRowCol()
        {
            // Default left edge sits right of the quick-cash panel; in menu style 1 it is moved
            // back to the outer left padding.
            int tleftX = palQcash.Width + topLeftx + paddingLeft;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                // In menu style 1 the column limits are adjusted, but sectionCols, CataCols and
                // MenuCols are then all set to btColNum, so every button row uses the full column
                // count.
                btRowNum = CNN.btRowNum;
                btColNum = CNN.btColNum;
                if (MenuRows > btRowNum) MenuRows = btRowNum;
                if (MenuCols > btColNum - CataCols - 1) MenuCols = btColNum - CataCols - 1;
                if (!(btColNum == CataCols + MenuCols))
                {
                    MenuCols = btColNum - CataCols;
                }
                sectionCols = btColNum;
                CataCols = btColNum;
                MenuCols = btColNum;
                tleftX = topLeftx + paddingLeft;
            }
            else
            {
                // Other menu styles use two columns; the width calculation below still divides by
                // CNN.btColNum rather than this field.
                btRowNum = CNN.btRowNum;
                btColNum = 2;
            }
            int tleftY = topLefty + padding;
            // Available width subtracts a 15-pixel margin, the cash panel width, both outer
            // offsets and both side paddings; e.g. form width 1024 with a 200-pixel cash panel
            // gives 1024-15-200-4-15-10 = 780.
            int twidth = CNN.WinFormWidth - 15 - palQcash.Width - 2 * topLeftx - paddingLeft - paddingRight;
            int theight = CNN.WinFormHeight - 25;

            // Interface style 1 puts the display panel at the left padding even when tleftX was
            // set past the cash panel.
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                palShow.Left = paddingLeft;
            }
            else
            {
                palShow.Left = tleftX;
            }
            palShow.Top = tleftY;
            palShow.Width = twidth;
            palShow.Height = theight;

            int padd = 2;
            int btnlength = 7; //一行7个
            // All operands are int, so this is integer division; with width 780: (780+2)/7 = 111,
            // minus the 2-pixel gap gives 109 per button.
            btOpWidth = Convert.ToInt32((twidth + padd) / btnlength) - padd;


            // Integer division, so leftover pixels stay unused; height 768 gives 743/8 = 92 with 8
            // rows. A btRowNum of 0 would throw DivideByZeroException.
            btHeight = Convert.ToInt32(theight / btRowNum);
            // frmSetOrder_Load sets FillShapeType to 1 before calling this, so the first branch is
            // the one used on load.
            if (myCheckBox2.FillShapeType == 1)
            {
                // Leaves two columns' worth of width aside and splits the rest over MenuCols;
                // width 780 with 6 columns: 780-2*130 = 520, and 520/4 = 130 for four menu
                // columns. MenuCols must not be 0.
                btWidth = Convert.ToInt32((twidth - 2 * (twidth / CNN.btColNum)) / MenuCols);
            }
            else
            {
                btWidth = Convert.ToInt32(palShow.Width / CNN.btColNum);
            }
        }
        #endregion
        #region initdatabase
        void InitDatabase()
        {
        }
        #endregion
        void GetOrderDetailInfo()
        {
            // The table is filled by reference, so the result replaces whatever
            // OrderDetailDataTable held before.
            CNN.GetOrderDetailInfo(OrderID, ref OrderDetailDataTable);
            // A split order that has no lines of its own shows the lines of the order it came
            // from; Convert.ToInt32 throws if splitFrom is not numeric.
            if (OrderDetailDataTable.Rows.Count == 0 && splitMode == "1")
            {
                CNN.GetOrderDetailInfo(Convert.ToInt32(splitFrom), ref OrderDetailDataTable);
            }
            // Local-only columns that mark a line as selected and hold its discount; Columns.Add
            // throws DuplicateNameException if the returned table already has a column with either
            // name.
            DataColumn column = new DataColumn("clicked", typeof(bool));
            column.DefaultValue = false;
            OrderDetailDataTable.Columns.Add(column);

            DataColumn column1 = new DataColumn("discount", typeof(double));
            column1.DefaultValue = 0;
            OrderDetailDataTable.Columns.Add(column1);

            foreach (DataRow row in OrderDetailDataTable.Rows)
            {
                if (!(row["printtime"].Equals(DBNull.Value)))
                {
                    row["printtime"] = row["printtime"];
                }
            }
            // The split tag and id are taken from the last row only; an empty table leaves both
            // fields unchanged.
            if (OrderDetailDataTable.Rows.Count > 0)
            {
                subOrderSplitTag = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitTag"]);
                subOrderSplitID = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitID"]);
            }
        }

        #region SetInfo
        private void frmSetOrder_Load(object sender, EventArgs e)
        {
            // The form is zero width while it is being built, and is sized to the full window near
            // the end of this method.
            this.Width = 0;
            lbinfo.Text = CNN.funcLang("Customer Info");
            lbinfo.Font = OperateBtFont;
            pictCustomer.Visible = !CNN.enLang;
            myCheckBox1.FillShapeType = 0;
            myCheckBox2.FillShapeType = 1;
            // Load page 3 keeps the configured DefaultOrderType set in the constructor; every
            // other load page takes the shared CNN.OrderType.
            if (CNN.DefaultLoadPage != 3) OrderType = CNN.OrderType;
            lbWaiter.Text = "";
            ButtonLangue();
            PnlistBt();
            PnlistBk();
            // Layout order matters: setRowCol must fill the grid sizes before the submenu and
            // section buttons are created from them.
            if (FristLoadMenu)
            {
                setRowCol();
                SubMenuBt();
                SectionRD();
                FristLoadMenu = false;
                ShowSection();
            }

            // OrderID is reset here, so each load starts a new order and the detail loads below
            // query order -1 unless the split fallback applies.
            OrderID = -1;
            isNewOrder = true;
            GetOrderDetailInfo();
            // Special lines follow the same split-order fallback as the order lines.
            CNN.GetSpecialDetailInfo(OrderID, ref SpecialDetailTable);
            if (SpecialDetailTable.Rows.Count == 0 && splitMode == "1")
            {
                CNN.GetSpecialDetailInfo(Convert.ToInt32(splitFrom), ref SpecialDetailTable);
            }
            // All customer fields are written by reference; cid stays -1 when no customer is set,
            // and GetInfo runs only otherwise.
            CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref dchargeamount);
            if (cid != -1) GetInfo();
            ChangeCid = false;
            ShowList();
            string wellcome;
            // The image path is BaseDirectory/style/<CNN.PosStyle>/btnVip.png; Image.FromFile
            // throws if the file is missing and keeps it open for the image's lifetime.
            string PathPre2 = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "style") + System.IO.Path.DirectorySeparatorChar;
            string PathPre = PathPre2 + CNN.PosStyle + System.IO.Path.DirectorySeparatorChar;

            pictCustomer.Image = Image.FromFile(PathPre + "btnVip.png");
            pictCustomer.Width = pictCustomer.Image.Width;
            pictCustomer.Height = pictCustomer.Image.Height;

            // Load pages 0 and 2 label the button Exit; any other page labels it Close.
            btExit.Text = (CNN.DefaultLoadPage == 0 || CNN.DefaultLoadPage == 2) ? CNN.funcLang("Exit") : CNN.funcLang("Close");
            if (CNN.config("WellcomeMessage") != "")
            {
                // The configured message is prefixed with an ESC @ control sequence and a carriage
                // return before it is sent to the customer display; nothing is sent when the
                // setting is empty.
                wellcome = "\x1b@\r" + CNN.config("WellcomeMessage");
                CNN.setcustomerdisplay(wellcome);
            }
            ReLoad = false;

            this.Top = 0;
            this.Left = 0;
            this.Width = CNN.WinFormWidth - 15;
            this.Height = CNN.WinFormHeight - 15;
            // The setting is a pipe-separated list of control names, e.g. "btExit|bnsendall";
            // empty entries are dropped, each name is searched through all nested controls, the
            // first match is hidden, and unknown names are ignored.
            string HideBtnConfig = CNN.config("HideSomeButtonInSetOrder");
            if (HideBtnConfig.Length > 0)
            {
                string[] HideButtonArray = HideBtnConfig.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (HideButtonArray.Length > 0)
                {
                    for (int i = 0; i < HideButtonArray.Length; i++)
                    {
                        Control[] crl = this.Controls.Find(HideButtonArray[i], true);
                        if (crl.Length > 0)
                        {
                            crl[0].Visible = false;
                        }
                    }
                }
            }

            // The quick-input panel sits right of the order list with two paddings between them
            // and one on the far side; e.g. form width 1009 and list width 300 give 1009-300-30 =
            // 679.
            palQinput.Top = 15;
            palQinput.Left = Pnlist.Width + padding * 2;
            palQinput.Width = this.Width - Pnlist.Width - padding * 3;
            palQinput.Visible = true;
            Txtdishcode.Focus();
            palQinput.BringToFront();
            if (CNN.config("QuickInputChrH") != "")
            {
                Control[] bt = numKeyCode21.Controls.Find("InputButtonDot", true);
                if (bt.Length > 0)
                    bt[0].Text = CNN.config("QuickInputChrH");
            }

            // The keypad writes into the dish-code box, and the menu display panel is hidden so
            // the quick input replaces it.
            numKeyCode21.InputControl = Txtdishcode;
            palShow.Visible = false;

            // The quick-special panel takes the same left edge and width as the input panel,
            // directly below it, and fills the remaining height.
            palQuickSp.Left = palQinput.Left;
            palQuickSp.Top = palQinput.Top + palQinput.Height + padding;
            palQuickSp.Width = palQinput.Width;
            palQuickSp.Height = this.Height - palQinput.Height - padding * 2;
            palQuickSp.Visible = true;
            // Focus is set again after the layout changes so typing and keypad entry go to the
            // dish-code box.
            Txtdishcode.Focus();
        }
        private void ButtonInitList_old()
        {
            // Places controls on the grid rows computed by setRowCol, so btWidth, btHeight and
            // btRowNum must be set first; with btRowNum below 7 the price panel top becomes
            // negative.
            palPrice.Left = CNN.WinFormWidth - 15 - topLeftx - palPrice.Width;
            palPrice.Top = topLefty + btHeight * (btRowNum - 7) - 2;

            btExit.Left = CNN.WinFormWidth - 15 - btWidth - topLeftx;
            // Exit takes the bottom grid row at the right edge; with 8 rows of 92 pixels its top
            // is 2+92*7 = 646.
            btExit.Top = topLefty + btHeight * (btRowNum - 1);
            btExit.Width = btWidth;
            btExit.Height = btHeight;

            bnsendall.Left = topLeftx + btWidth;
            bnsendall.Top = topLefty + btHeight * (btRowNum - 4);
            bnsendall.Width = btWidth;
            bnsendall.Height = btHeight;

            palQcash.Left = 5;
            // The quick-cash panel is anchored to the bottom of the form, above the top offset and
            // padding.
            palQcash.Top = this.Height - palQcash.Height - topLefty - padding;
            ButtonLangue();
        }
        #endregion

    }
}
