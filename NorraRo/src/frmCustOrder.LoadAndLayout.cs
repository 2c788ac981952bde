/*
 * Sets up and lays out the order-entry form. The constructor reads the server time and the default
 * order type. On load, frmSetOrder_Load builds the grid once: setRowCol sizes palShow and the
 * button cells, SectionRD builds the section radio buttons, and then the order details, specials
 * and customer come from CNN. SectionRD and SectionRDClear store row, column and panel sizes in
 * shared fields. CataRD then reads those fields to place the category panel and its paging
 * buttons, so it must run after one of them. CataRDClear resets the category buttons without
 * moving them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Net.Security;
using System.Net.Cache;
using ThoughtWorks.QRCode.Codec;
using MySql.Data.MySqlClient;
using Microsoft.Win32;
using NorraRo.PosControl;
using static NorraRo.VIPCardService;
namespace NorraRo
{
    public partial class frmCustOrder : Form
    {
        #region Private Parameter
        
        //Screen associated parameters
        int topLeftx = 2, topLefty = 2, padding = 10, paddingLeft = 15, paddingRight = 10;
        /// <summary>
        /// Copied from CNN when the form is built. setRowCol copies btRowNum again and may change
        /// btColNum, so later layout sees the copied values.
        /// </summary>
        int btRowNum =CNN.btRowNum, btColNum = CNN.btColNum;//the total row and column
        int LocateY = 0, CurrPageButtonNum = 0;
        int WidthPrice = 65, WidthQty = 40;
        /// <summary>
        /// Starting grid sizes. SectionRD, SectionRDClear and CataRD overwrite sectionCols,
        /// sectionNum, CataCols and CataRows whenever the layout is rebuilt.
        /// </summary>
        int sectionRows = 2, sectionCols = CNN.CataCols, sectionNum = CNN.btColNum, CataCols = CNN.CataCols; int btOpWidth = 120, CataRows = CNN.btRowNum;
        //Font definition
        Font specialFont = new Font("Arial", 10, CNN.MenuFontShowBold?FontStyle.Bold:FontStyle.Regular);
        /// <summary>
        /// These three fonts share the configured menu font size and bold setting, so that one
        /// setting controls category, menu and section button text.
        /// </summary>
        Font cataFont = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
        Font menuFont = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
        Font sectionFont = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
        Font OrderMenuFont = new Font("Arial", 10, FontStyle.Regular);
        Font OperateBtFont = new Font("Microsoft Sans Serif,", 12, FontStyle.Bold);
        Font CustomerFont = new Font("Microsoft Sans Serif,", 9, FontStyle.Regular);
        //Region definitions and color

        int MenuRows = 8, MenuCols = 2, subMenuRows = 8;
        /// <summary>
        /// Button colors: catbuncolor is the idle category button color that CataRD and CataRDClear
        /// apply. The colors array holds ten entries that can be picked by index.
        /// </summary>
        Color catbuncolor = Color.Khaki, catclickedcolor = Color.LemonChiffon; Color color1 = Color.Salmon, color2 = Color.White, selectedcolor = Color.LightSkyBlue, finishedcolor = Color.Silver, printcolor = Color.LawnGreen;
        /// <summary>
        /// sectionBgcolor is given to each section radio button that SectionRD creates when
        /// MenuShowStyle is 1.
        /// </summary>
        Color sectionBgcolor = Color.DarkMagenta, sectionCurrentColor = Color.MediumOrchid, sectioncolor = Color.White, menuColor = Color.PaleTurquoise, quickSpColor = Color.Lavender, SubStituteColor = Color.GreenYellow; Color[] colors = { Color.LightCyan, Color.LightSteelBlue, Color.Orchid, Color.Lime, Color.PapayaWhip, Color.LightPink, Color.LightSalmon, Color.Gold, Color.DodgerBlue, Color.NavajoWhite};

        #region currentvalue
        /// <summary>
        /// Page counters start at 1, not 0. OrderType may be replaced in frmSetOrder_Load by
        /// CNN.OrderType.
        /// </summary>
        int sectionid = 0, catpagenum = 1, menupagenum = 1, QSpMenuPageNum = 1; public int OrderType = 0; RadioButton PrevSectionRd = null;
        private bool newComboFlag = false; public string isFirstTime = "";
        private int currentCategoryPrintSeq = 0; private int currentDishPrintSeq = 0; private int currentNewDishIndex = 0; private int currentOldDishIndex = 0;
        /// <summary>
        /// Filled through a ref argument by CNN.GetOrderDetailInfo in GetOrderDetailInfo, which
        /// then adds the clicked and discount columns.
        /// </summary>
        private DataTable OrderDetailDataTable = new DataTable();
        /// <summary>
        /// Filled through a ref argument by CNN.GetSpecialDetailInfo during load. The split-source
        /// order is used when the current order has no rows.
        /// </summary>
        private DataTable SpecialDetailTable = new DataTable();
        private ArrayList arrayNextCat = new ArrayList();
        private bool blnStartToCount = false; private int NextCatCount = 0;
        private int iScaleInterval = 50; 
        private int comboIndex = 0;
        public string sessionCurrentComboDishID = "";
        public double dishQuantity = 1;//ticket 188400
        private bool IsSubStitute = false;
        /// <summary>
        /// frmSetOrder_Load sets OrderID to -1 together with isNewOrder = true, and then loads the
        /// details for that id.
        /// </summary>
        public int OrderID = -1; public bool isPayOrder = false; public bool isHomeCreditPay = false; public bool isHomeCashPay = false;
        public bool isAutoPhone = false; public bool MainLoadPhone = false; public bool MainLoadTable = false; public bool MainLoadOrder = false;
        private int SubstituteNum = 0; private int iPnlistItemIndex2Show = 0; private string filter = string.Empty; private string OutTimeDish = "";
        /// <summary>
        /// A cid of -1 means no customer was returned. frmSetOrder_Load calls GetInfo only when
        /// CNN.GetCustomerInfo hands back another id.
        /// </summary>
        public int cid = -1; private string cphone = string.Empty, cnote = string.Empty, ccity = string.Empty, cname = string.Empty, czip = string.Empty, caddr = string.Empty, cnote2 = string.Empty;
        private string DeliveryAddr = string.Empty;
        private double OtherCharge = 0.0; private double _Tip = 0.0;
        internal double inputdcharge = 0.0; internal bool boolIndchar = false;
        internal int TodaysID = 0;
        public double CouponAmount = 0.0; public double CurrentCouponAmount = 0.0;
        public string TablesID = ""; public string oldTablesID = "";
        public int numperson = 1; public int oldnumperson = 1;
        DataTable invoicetable = new DataTable();
        public ArrayList CouponList = new ArrayList();

        public bool EditSuatu = false; public double discountPercentage = 0; public double discountPercentage2 = 0;
        public int paymenttype = 5; private bool isNewOrder = false; private int spseq = 1;
        private int WaiterID = -1;
        public int CardPayType = 1; public int EDCTypeNFC = 1; public bool SwipeWait = false;
        
        private int iCurrentSpecialId = 0;
        DateTime OrderTime = DateTime.Now;
        public bool isPayfromTablePage = false;

        /// <summary>
        /// When splitMode is "1", an order with no detail or special rows falls back to the order
        /// whose id is held in splitFrom.
        /// </summary>
        private string splitMode = ""; private string splitFrom = ""; private int splitNum = 1;
        private VipPoint vipPoint = new VipPoint("", 0, 0, 0, 0, false);
        #endregion
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams d = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint the form and all its child controls in one
                // composited, double-buffered pass. It is set only when double buffering is on and
                // the order-screen opt-out is off.
                if (CNN.EnableDoubleBuffer && !CNN.OrderNoDoubleBuffer) d.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED 
                return d;
            }
        }
        private bool MultiSelect = false; private bool SelectSend = false;private DataTable Labledatatable = new DataTable();
        public bool AutoLoadtable = false; 
        #endregion
        public frmCustOrder()
        {
            InitializeComponent();
            // The order time comes from the server clock, so every terminal stamps orders with the
            // same time source.
            OrderTime = MainLib.GetServerDateTime();
            // The default order type comes from configuration. Load may replace it with
            // CNN.OrderType unless DefaultLoadPage is 3.
            OrderType = CNN.intConfig("DefaultOrderType");
        }
        private System.ComponentModel.IContainer components=null;
        #region methods
        private void btExit_Click(object sender, EventArgs e)
        {
            // Login is cleared before the supervisor check. If SuperLogin fails, the method
            // returns and the flag stays false.
            CNN.isLogin = false;
            if (!LoginLib.SuperLogin()) return;
            // load home page 
            if (CNN.HomeForm.IsDisposed)
            {
                // A disposed home form cannot be shown again, so a new one is made and joined to
                // this form's MDI parent.
                CNN.HomeForm = new frmMainMenu();
                CNN.HomeForm.MdiParent = MdiParent;
            }
            CNN.HomeForm.Show();
            CNN.HomeForm.Activate(); CNN.HomeForm.BringToFront();
            // Runs after the home form is brought to the front, once control has left the order
            // screen.
            CNN.ClearMemory();
        }

        //For laying out
        private void setRowCol()
        {
            //i need to determine the number of buttons available for the menu
            int left = palQcash.Width + topLeftx + paddingLeft;
            // what is the relative postion of the parent control?
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                //The number of rows and columns used by the order interface
                btRowNum =  CNN.btRowNum; btColNum = CNN.btColNum;
                // These caps keep the menu grid inside the total grid. The next assignment sets
                // section, category and menu columns all to btColNum, so in this style the blocks
                // stack across the full width.
                if (MenuRows > btRowNum) MenuRows = btRowNum;
                if (MenuCols > btColNum - CataCols - 1) MenuCols = btColNum - CataCols - 1;
                if (btColNum != (CataCols + MenuCols))
                {
                    MenuCols = btColNum - CataCols;
                }
                sectionCols = btColNum; CataCols = btColNum; MenuCols = btColNum;
                //Start starting in column 0
                left = topLeftx + paddingLeft;
            }
            else
            {
                //The number of rows and columns used by the order interface
                btRowNum = CNN.btRowNum; btColNum = 2;
            }
            int top = topLefty + padding;
            // Usable width subtracts the 15-pixel frame allowance, the quick-cash panel and the
            // left and right margins. Height keeps a 25-pixel allowance.
            int width = CNN.WinFormWidth- 15-palQcash.Width - 2 * topLeftx - paddingLeft - paddingRight;
            int height = CNN.WinFormHeight - 25;

            // position and size palShow first
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                // With InterfaceStyle 1, the display panel starts at the left margin instead of to
                // the right of the quick-cash panel.
                palShow.Left = paddingLeft;
            }
            else
            {
                palShow.Left = left;
            }
            palShow.Top = top;
            palShow.Width = width;
            palShow.Height = height;

            // Seven operation buttons fit across the width with 2-pixel gaps. For example, with
            // width 700: (700 + 2) / 7 = 100, minus 2 gives 98 pixels each.
            int paddingPart= 2; int divider = 7; btOpWidth = Convert.ToInt32((width + paddingPart) / divider) - paddingPart;
            btHeight = Convert.ToInt32(height / btRowNum);
            // With fill shape 1, two grid columns are set aside and the rest is shared by
            // MenuCols. For example, width 800, 8 columns, 2 menu columns: (800 - 200) / 2 = 300.
            if (myCheckBox2.FillShapeType == 1)
            {
                btWidth = Convert.ToInt32((width - 2 * (width / CNN.btColNum)) / MenuCols);
            }
            else
            {
                btWidth = Convert.ToInt32(palShow.Width / CNN.btColNum);
            }
        }

        // database initial
        private void InitDatabase()
        {
        }
        #endregion
        private void GetOrderDetailInfo()
        {
            // Details are read for the current OrderID. In split mode, an empty result is replaced
            // by the details of the order in splitFrom, which must then parse as an integer or
            // Convert.ToInt32 throws.
            CNN.GetOrderDetailInfo(OrderID, ref OrderDetailDataTable);
            if (OrderDetailDataTable.Rows.Count == 0 && splitMode == "1")
            {
                CNN.GetOrderDetailInfo(Convert.ToInt32(splitFrom), ref OrderDetailDataTable);
            }
            //增加折扣列 Ticket 102868
            DataColumn newColumn1 = new DataColumn("clicked", typeof(System.Boolean));
            newColumn1.DefaultValue = false;
            // Columns.Add throws DuplicateNameException if a column with this name is already in
            // the table. The table handed back by CNN must therefore not already carry clicked or
            // discount.
            OrderDetailDataTable.Columns.Add(newColumn1);

            DataColumn newColumn2 = new DataColumn("discount", typeof(System.Double));
            newColumn2.DefaultValue = 0;
            OrderDetailDataTable.Columns.Add(newColumn2);

            foreach (DataRow dtrow in OrderDetailDataTable.Rows)
            {
                if (!dtrow["printtime"].Equals(DBNull.Value))
                {
                    dtrow["printtime"] = dtrow["printtime"];
                }
            }
            if (OrderDetailDataTable.Rows.Count > 0)
            {
                // The split tag and split id are taken from the last detail row only. A DBNull in
                // either column makes Convert.ToInt32 throw.
                subOrderSplitTag = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitTag"]);
                subOrderSplitID = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitID"]);
            }
        }
        private ArrayList comboArray = new ArrayList();
        public bool ComeFromManageeOrder = false;
        public bool ComeFromSplitOrder = false;
        public bool ComeFromPayOrder = false;
        public bool OnlyPrintCheck = false;
        public bool GoToTableAfterPay = false;
        public bool PayPrintCheck = false;
        public bool isNewCustomer = false;
        public string TermPayAcctNo = ""; public string TermPayExpDate = "";
        public string preAcctNo = ""; public string preExpDate = "";
        public bool isHasVoidDish = false;
        private int subOrderSplitTag = 0; private int subOrderSplitID = 0;
        public bool ReLoad = false;
        public bool getSameOrder = false; public int SameOrderID = -1;
        public bool ChangeCid = false;

        private void frmSetOrder_Load(object sender, EventArgs e)
        {
            // The form is kept at zero width while its panels are built, and is given its full
            // size and position near the end of this method.
            this.Width = 0;
            lbinfo.Text = CNN.funcLang("Customer Info"); lbinfo.Font = OperateBtFont;
            pictCustomer.Visible = !CNN.enLang;
            myCheckBox1.FillShapeType = 0;
            myCheckBox2.FillShapeType = 1;
            if (CNN.DefaultLoadPage != 3)
                OrderType = CNN.OrderType;
            lbWaiter.Text = "";
            ButtonLangue();
            PnlistBt();
            PnlistBk();
            // The grid is built only on the first load. setRowCol must run before SectionRD,
            // because SectionRD sizes buttons from palShow. The flag is cleared so reloads skip
            // this block.
            if (FristLoadMenu == true)
            {
                setRowCol();
                SubMenuBt();
                SectionRD();
                FristLoadMenu = false;
                ShowSection();
            }
            // Every load starts a new order. The detail, special and customer lookups that follow
            // use this -1 id.
            OrderID = -1; isNewOrder = true;

            GetOrderDetailInfo();
            CNN.GetSpecialDetailInfo(OrderID, ref SpecialDetailTable);
            if (SpecialDetailTable.Rows.Count == 0 && splitMode == "1")
            {
                CNN.GetSpecialDetailInfo(Convert.ToInt32(splitFrom), ref SpecialDetailTable);
            }
            CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref dchargeamount);
            if (cid != -1)
                GetInfo();
            ChangeCid = false;
            ShowList();
            // The image is read from style/<PosStyle>/btnVip.png under the application folder.
            // Image.FromFile throws if that file is missing, and the picture box takes the image's
            // own size.
            String styleRoot = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "style") + System.IO.Path.DirectorySeparatorChar;
            String stylePath = styleRoot + CNN.PosStyle + System.IO.Path.DirectorySeparatorChar;
            pictCustomer.Image = Image.FromFile(stylePath + "btnVip.png");
            pictCustomer.Width = pictCustomer.Image.Width;
            pictCustomer.Height = pictCustomer.Image.Height;
            // DefaultLoadPage 0 or 2 labels the button Exit, and any other value labels it Close.
            btExit.Text = ((CNN.DefaultLoadPage == 0 || CNN.DefaultLoadPage == 2) ? CNN.funcLang("Exit") : CNN.funcLang("Close"));
            if (CNN.config("WellcomeMessage") != "")
            {
                // A fixed control prefix is sent to the customer display ahead of the configured
                // welcome text, only when that text is set.
                CNN.setcustomerdisplay("\x1B@\r" + CNN.config("WellcomeMessage"));
            }
            ReLoad = false;
            this.Top = 0;
            this.Left = 0;
            this.Width = CNN.WinFormWidth - 15;
            this.Height = CNN.WinFormHeight - 15;
            String displayOption = CNN.config("HideSomeButtonInSetOrder");
            if (displayOption.Length > 0)
            {
                // The setting is a list of control names split on '|', with empty entries dropped.
                // Each name is searched through all nested controls, only the first match is
                // hidden, and unknown names are ignored.
                string[] hiddenControlNames = displayOption.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (hiddenControlNames.Length > 0)
                {
                    for (int j = 0; j < hiddenControlNames.Length; j++)
                    {
                        Control[] cs = this.Controls.Find(hiddenControlNames[j], true);
                        if (cs.Length > 0)
                        {
                            cs[0].Visible = false;
                        }
                    }
                }
            }
        }

        private void ButtonInitList_old()
        {
            //position the following buttons based on window size
            palPrice.Left = (CNN.WinFormWidth - 15) - topLeftx - palPrice.Width;
            // Positions depend on btWidth and btHeight from setRowCol. palPrice is aligned to the
            // right edge, and its top is seven button rows above the bottom of the grid.
            palPrice.Top = topLefty + btHeight * (btRowNum - 7) - 2;
            btExit.Left = (CNN.WinFormWidth - 15) - btWidth - topLeftx;
            // The exit button fills the bottom-right grid cell.
            btExit.Top = topLefty + btHeight * (btRowNum - 1);
            btExit.Width = btWidth; btExit.Height = btHeight;
            bnsendall.Left = topLeftx + btWidth;
            // The send-all button sits in the second column, four rows up from the bottom.
            bnsendall.Top = topLefty + btHeight * (btRowNum - 4);
            bnsendall.Width = btWidth; bnsendall.Height = btHeight;
            palQcash.Left = 5;
            // The quick-cash panel is anchored to the bottom-left of the form.
            palQcash.Top = this.Height - palQcash.Height - topLefty - padding;
            ButtonLangue();
        }
        //Section
        private void SectionRD()
        {
            // In MenuShowStyle 1, the section grid uses the category column count instead of the
            // field's earlier value.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows; CataCols = CNN.CataCols; sectionCols = CNN.CataCols;
            }
            int scount = CNN.roomdatatable.Rows.Count;
            // The section count is capped at maxSection. A count that does not fill the last row
            // is raised to the next multiple of the column count. For example,
            // with 5 rooms and 2 columns the count is raised to 6, giving 3 rows.
            if (scount > CNN.maxSection) scount = CNN.maxSection;
            if (scount % sectionCols != 0)
            {
                scount += sectionCols - scount % sectionCols;
            }
            // With 0 padded sections there are no section rows. With sectionCols 2, one room pads
            // to 2 and gives 1 row. With sectionCols 1, a single room gives 0 rows.
            sectionRows = scount < 2 ? 0 : 1;
            if (scount >= (sectionCols + 1))
            {
                sectionRows = scount / sectionCols;
            }
            sectionNum = scount;

            //The first quadrant is displayed in the upper left corner of the area, and the second quadrant is displayed in the upper right corner of the area.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palSection.Left = 0;
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.CataRows);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.CataCols);
            }
            else
            {
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.btRowNum);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.btColNum);
                if (CNN.intConfig("InterfaceStyle") == 1)
                {
                    palSection.Left = 0;
                }
                else
                {
                    // Unless InterfaceStyle is 1, the section block is right-aligned within
                    // palShow.
                    palSection.Left = palShow.Width - btCataWidth * sectionCols;
                }
            }
            // With at most one section, the section strip collapses and the category panel starts
            // at the top. It takes the whole grid height, or the whole palShow height in
            // MenuShowStyle 1.
            if (scount <= 1)
            {
                palSection.Width = 0; palSection.Top = 0;
                if (CataCols > 1)
                {
                    MenuCols = CNN.btColNum; CataCols = CNN.btColNum;
                }
                CataRows = CNN.btRowNum;
                if (CNN.intConfig("MenuShowStyle") == 1) CataRows = CNN.CataRows;
                palCata.Top = palSection.Top; palCata.Height = btHeight * CataRows;//If there is only one column 
                if (CNN.intConfig("MenuShowStyle") == 1) palCata.Height = palShow.Height;
            }
            // These assignments run in every case, after the single-section branch, so they set
            // the strip size from the current sectionCols and sectionRows.
            palSection.Top = 0; palSection.Width = btCataWidth * sectionCols; palSection.Height = btCataHeight * sectionRows;

            if (CNN.intConfig("MenuShowStyle") != 1)
            {
                int w, h;
                RadioButton r;
                int cnt = scount;
                // At least one full row of buttons is laid out even when there are fewer sections
                // than columns.
                if (cnt < sectionCols) cnt = sectionCols;
                for (int i = 0; i < cnt; i++)
                {
                    // Integer division gives the row and the remainder gives the column. For
                    // example, with 2 columns, i = 3 is placed at column 1, row 1.
                    w = (i % sectionCols) * btCataWidth; h = Convert.ToInt32(Math.Floor((i / sectionCols) * 1.00)) * btCataHeight;
                    // In this style, section buttons already exist on the form under the names
                    // Section0, Section1 and so on. They are found by name and repositioned, not
                    // created.
                    Control[] cs = this.Controls.Find("Section" + i.ToString(), true);
                    if (cs.Length > 0)
                    {
                        r = (RadioButton)cs[0];
                        Common.Globals.SetMyRadioButton(r, "Section" + i.ToString(), "", w, h, btCataWidth, btCataHeight, i, FlatStyle.Standard, sectionFont);
                    }
                }
                // hide other controls
                for (int i = cnt; i < palSection.Controls.Count; i++)
                {
                    // Buttons past the laid-out count are hidden rather than removed, so a later
                    // layout can find and reuse them by name.
                    Control[] cs = this.Controls.Find("Section" + i.ToString(), true);
                    if (cs.Length > 0)
                    {
                        RadioButton r1 = (RadioButton) cs[0];
                        r1.Visible = false;
                    }
                }
            }
            else
            {
                // In MenuShowStyle 1, the section buttons are rebuilt from scratch each time, so
                // any earlier ones are removed first.
                palSection.Controls.Clear();
                int w, h;
                RadioButton r;
                int cnt = scount;
                if (cnt < sectionCols) cnt = sectionCols;
                for (int i = 0; i < cnt; i++)
                {
                    w = (i % sectionCols) * btCataWidth; h = Convert.ToInt32(Math.Floor((i / sectionCols) * 1.00)) * btCataHeight;
                    r = new RadioButton();
                    r.BackColor = sectionBgcolor;
                    Common.Globals.SetMyRadioButton(r, "Section" + i.ToString(), "", w, h, btCataWidth, btCataHeight, i, FlatStyle.Standard, sectionFont);
                    r.TextAlign = ContentAlignment.MiddleCenter;
                    palSection.Controls.Add(r);
                }
            }
        }
        private void SectionRDClear()
        {
            // Recomputes the same section counts and panel geometry as SectionRD but leaves the
            // section buttons untouched.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows; CataCols = CNN.CataCols; sectionCols = CNN.CataCols;
            }
            int scount = CNN.roomdatatable.Rows.Count;
            if (scount > CNN.maxSection) scount = CNN.maxSection;
            if (scount % sectionCols != 0)
            {
                scount += sectionCols - scount % sectionCols;
            }
            sectionRows = scount < 2 ? 0 : 1;
            if (scount >= (sectionCols + 1))
                sectionRows = scount / sectionCols;
            sectionNum = scount;
            //The first quadrant is displayed in the upper left corner of the area, and the second quadrant is displayed in the upper right corner of the area.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palSection.Left = 0;
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.CataRows);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.CataCols);
            }
            else
            {
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.btRowNum);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.btColNum);
                if (CNN.intConfig("InterfaceStyle") == 1)
                {
                    palSection.Left = 0;
                }
                else
                {
                    palSection.Left = palShow.Width - btCataWidth * sectionCols;
                }
            }
            if (scount <= 1)
            {
                palSection.Width = 0;
                if (CataCols > 1)
                {
                    // Unlike SectionRD, the menu column count here depends on the fill shape: 2
                    // columns for shape 1, otherwise whatever the categories leave of the total
                    // grid.
                    if (myCheckBox2.FillShapeType == 1)
                    {
                        MenuCols = 2;
                    }
                    else
                    {
                        MenuCols = CNN.btColNum - CNN.CataCols;
                    }
                    CataCols = CNN.btColNum;
                }
                CataRows = CNN.btRowNum;
                if (CNN.intConfig("MenuShowStyle") == 1) CataRows = CNN.CataRows;
                palCata.Top = palSection.Top; palCata.Height = btHeight * CataRows;//If there is only one column 
                if (CNN.intConfig("MenuShowStyle") == 1) palCata.Height = palShow.Height;
            }
            palSection.Top = 0; palSection.Width = btCataWidth * sectionCols; palSection.Height = btCataHeight * sectionRows;
        }
        //Category
        private bool FristLoadMenu = true;
        public int OldOdtype = -1;
        private bool isAnyCombo = false;
        private int CurrentCataID = 0;
        private int currsplistPage = 0; private int currsplistMaxLeng = 0;
        private void CataRD()
        {
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows;
                // Category rows give up the rows taken by the section strip. For example, 8
                // configured rows with 2 section rows leaves 6.
                if (sectionRows > 0 && sectionNum > 1) CataRows = CataRows - sectionRows;
                if (sectionCols <= 1) CataCols = 2;
            }
            palCata.Width = btCataWidth * CataCols;
            palCata.Height = btCataHeight * CataRows;
            // The category panel starts directly under the section strip, so SectionRD or
            // SectionRDClear must have set palSection.Height first.
            palCata.Top = palSection.Height;
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                // With InterfaceStyle 1, sections and categories are placed on the left and the
                // menu panel on the right.
                palSection.Left = 0; palCata.Left = 0; palMenu.Left = palShow.Width - palMenu.Width;
            }
            else
            {
                palCata.Left = palShow.Width - palCata.Width;
            }
            if (sectionNum <= 1)
            {
                palSection.Width = 0;
                CataRows = CNN.btRowNum;
                palCata.Top = palSection.Top; palCata.Height = btCataHeight * CataRows;//If there is only one column 
                if (CNN.intConfig("MenuShowStyle") == 1)
                {
                    CataRows = CNN.CataRows; palCata.Height = palShow.Height;
                }
                if (CNN.intConfig("MenuShowStyle") == 0 && sectionCols <= 1)
                {
                    // In MenuShowStyle 0, when sections are a single column, categories become one
                    // column against the right edge.
                    palCata.Left = palShow.Width - btCataWidth; CataCols = 1;
                }
                if (CNN.intConfig("MenuShowStyle") == 1 && sectionCols <= 1)
                {
                    CataCols = 2;
                }
                // The DayOfWeek enum gives 0 for Sunday through 6 for Saturday. A category is left
                // out when its NotShowWeekDays text contains that digit; for example, on a
                // Wednesday the digit 3 is checked.
                int today = Convert.ToInt32(DateTime.Today.DayOfWeek);

                //获取要显示的餐点分类 选择相关Category
                DataRow[] todaysCategories = CNN.menucattable.Select(" disabled=0 and menucatagoryID >0 and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + today.ToString().Trim() + "%') ");
                // With at most one category shown today, or with all menus on one page, the
                // category column is hidden by giving it zero width.
                if (todaysCategories.Length <= 1 || CNN.boolConfig("ShowAllMenuOnOnePage"))
                palCata.Width = 0;
            }
            int w,h;
            RadioButton r;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palCata.Controls.Clear();
                // In MenuShowStyle 1, every cell of the category grid gets a newly created radio
                // button named Ca0, Ca1 and so on. The value 10 + i is passed along with each.
                for (int i = 0; i < CataRows * CataCols; i++)
                {
                    w = (i % CataCols) * btCataWidth; h = Convert.ToInt32(Math.Floor((i / CataCols) * 1.00)) * btCataHeight;
                    r = new RadioButton();
                    r.BackColor = catbuncolor;
                    Common.Globals.SetMyRadioButton(r, "Ca" + i.ToString(), "", w, h, btCataWidth, btCataHeight,10+i, FlatStyle.Standard, cataFont);
                    r.TextAlign = ContentAlignment.MiddleCenter;
                    palCata.Controls.Add(r);
                }
            }
            else
            {
                for (int i = 0; i < palCata.Controls.Count; i++)
                {
                    w = (i % CataCols) * btCataWidth; h = Convert.ToInt32(Math.Floor((i / CataCols) * 1.00)) * btCataHeight;
                    // This path expects designer buttons named Ca0 onward to exist for every child
                    // of palCata. It takes the first match without checking the result.
                    Control[] cs = this.Controls.Find("Ca" + i.ToString(), true);
                    r = (RadioButton)cs[0];
                    Common.Globals.SetMyRadioButton(r, "Ca" + i.ToString(), "", w, h, btCataWidth, btCataHeight, 10 + i, FlatStyle.Standard, cataFont);
                }
            }
            // The previous and next page buttons take the last two cells of the bottom category
            // row.
            bnpvcat.Left = palCata.Left + (CataCols-2) * btCataWidth; bnpvcat.Top = palCata.Top + palCata.Height-btCataHeight;
            bnnecat.Left = palCata.Left + (CataCols-1) * btCataWidth; bnnecat.Top = palCata.Top + palCata.Height- btCataHeight;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                bnpvcat.Width = btCataWidth; bnpvcat.Height = btCataHeight; bnnecat.Width = btCataWidth; bnnecat.Height = btCataHeight;
            }
            else
            {
                bnpvcat.Width = btCataWidth; bnpvcat.Height = btCataHeight; bnnecat.Width = btCataWidth; bnnecat.Height = btCataHeight;
            }
            if (CataCols == 1)
            {
                // With a single category column, the two paging buttons are stacked in the last
                // two rows instead.
                bnpvcat.Left = palCata.Left; bnpvcat.Top = palCata.Top + palCata.Height - btCataHeight-btCataHeight;
                bnnecat.Left = palCata.Left; bnnecat.Top = palCata.Top + palCata.Height - btCataHeight;
            }
            // Both paging buttons start hidden here, whatever their position.
            bnpvcat.Visible = false;bnnecat.Visible = false;
        }
        private void CataRDClear()
        {
            // Every child of palCata is cast to RadioButton, so any other control type in the
            // panel throws InvalidCastException. Text and Tag are blanked, and color and enabled
            // state are reset to the idle values.
            foreach (Control c in palCata.Controls)
            {
                ((RadioButton)c).Text = ""; ((RadioButton)c).Tag = ""; ((RadioButton)c).BackColor = catbuncolor; ((RadioButton)c).Enabled = true;
            }
        }
    }
}
