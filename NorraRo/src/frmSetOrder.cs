/*
 * Lays out the order-entry form's panels and operation buttons from configuration, loads an
 * existing order's detail rows, and handles leaving the form. setRowCol sizes the dish area from
 * the window size and the padding fields, calls init1 to read the OperateButton setting into
 * opSeq, moves each button named in OpButtens into the panel chosen by its opSeq value, and ends
 * with showBlankButton filling empty slots. GetOrderDetailInfo fills OrderDetailDataTable and, for
 * orders with set dishes, reloads the shared print settings table. btExit_Click may save the
 * edited order, removes the table's pre-hold entry, unlocks the order, clears the form and opens
 * the next screen chosen by configuration and the ComeFrom flags. Much of this state lives in the
 * shared CNN class, which these methods both read and change.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Security.Cryptography;
using static NorraRo.VIPCardService;
using System.ComponentModel;
using MySql.Data.MySqlClient;


namespace NorraRo
{
    public partial class frmSetOrder : Form
    {
        /// <summary>
        /// Adds WS_EX_COMPOSITED to the extended window style only when double buffering is enabled
        /// globally and not switched off for the order page, so Windows paints this form and all
        /// its child controls off-screen in one pass, which reduces flicker on a form with many
        /// buttons.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (CNN.EnableDoubleBuffer && !CNN.OrderNoDoubleBuffer)
                    cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Drops message 0x0014, the Win32 erase-background message, before the base class sees it,
        /// so the background is not erased ahead of each repaint; every other message goes to the
        /// base handler unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if(m.Msg == 0x0014)
                return;
            base.WndProc(ref m);
        }
        /******************************设置变量**************************************/
        private int topLeftx, topLefty, padding, paddingTop, paddingLeft, paddingRight, paddingBottom, btRowNum, btColNum;
        private int LocateY;
        private int CurrPageButtonNum;                                    //每个页面的按钮数;
        private int WidthPrice, WidthQty;                                       //已点菜式部分显示菜式的宽度，价钱，数量,layoutset里有设置;
        private int sectionRows, sectionCols, sectionNum;
        private int CataCols;                                               //layoutset里有设置;
        /// <summary>
        /// Width of one operation button, set in setRowCol so that seven buttons and six 2-pixel
        /// gaps fit the show area; showBlankButton divides control positions by this width plus the
        /// gap to recover slot numbers.
        /// </summary>
        private int btOpWidth;

        private Font specialFont = new Font("Calibri", 12.0f, FontStyle.Bold);
        private Font cataFont = new Font("Calibri", 22, FontStyle.Bold);
        /// <summary>
        /// menuFont is the font these methods apply, in setRowCol, to the controls of the
        /// operation, list-edit, extension and order-type panels.
        /// </summary>
        private Font menuFont = new Font("Calibri", 12, FontStyle.Bold);
        private Font qSpFont = new Font("Calibri", 10f,FontStyle.Bold);
        private Font sectionFont = new Font("Calibri", 12.0f, FontStyle.Bold);
        private Font OrderMenuFont = new Font("Calibri", 10.0f, FontStyle.Regular);
        private Font OperateBtFont = new Font("Calibri", 14.0f, FontStyle.Bold);
        private Font CustomerFont = new Font("Calibri", 10.0f, FontStyle.Regular);

        private int MenuRows, MenuCols, subMenuRows;                                    //页面中菜式显示的行与列的数量;
        private Color catbuncolor, catclickedcolor, color1, color2, selectedcolor, finishedcolor, printcolor;
        private Color sectionBgcolor, sectionCurrentColor, sectioncolor, menuColor, quickSpColor, SubStituteColor;
        private Color[] colors;

        private ArrayList arrPnlistItemHeight;
        private int sectionid;                                              //页面中餐区索引;
        private int catpagenum, menupagenum, SpMenuPageNum, QSpMenuPageNum;                 //分类、菜式每类的页数，特殊要求与快捷特殊要求每类菜式只有一页;
        public int OrderType = 1;                                           //菜式订单的类型，堂食0、外卖、送货;
        /*******************当前索引*********************/
        RadioButton PrevSectionRd;//保存前一个餐区bn
        private bool newComboFlag = false;//是否是combo的薄记变量
        private int currentCategoryPrintSeq = -1;                           //当前分类打印序号;
        private int currentDishPrintSeq= -1;                                //当前窗口菜式打印序号;

        private int currentNewDishIndex = -1;                               //新点菜式开始判断序号记录器;
        private int currentOldDishIndex = -1;                               //已点菜式判断序号记录器;
        private int currentSelectDishIndex = -1;                            //已点菜式项实际顺序多记录器;
        public string isFirstTime = "1";

        /****************************/
        private DataTable OrderDetailDataTable;                             //保存当前订单各菜式的菜名，价钱与数量、分量与追加信息;
        private bool rePay = false;
        private DataTable SpecialDetailTable;//保存特殊要求的信息的表
        private ArrayList arrayNextCat= new ArrayList();//连锁分类
        private bool blnStartToCount=false;//连锁分类计数

        private int NextCatCount ;//连锁分类计数
        private int iScaleInterval = 1;                                         //计算小费收取天数间距
        private int comboIndex = -1;
        public string sessionCurrentComboDishID = "";
        public double dishQuantity = 0;
        private Boolean IsSubStitute = false;
        /*********************订单*************************/
        public int OrderID = -1;                                            //索引与订单表主ID的关联值;
        public bool isPayOrder = false;
        public bool isHomeCreditPay = false;
        public bool isHomeCashPay = false;
        public bool isAutoPhone = false;
        public bool MainLoadPhone = false;
        /// <summary>
        /// Makes btExit_Click open the table screen when no earlier rule applies, that is when
        /// DefaultLoadPage is neither 0 nor 1 and the order did not come from order management.
        /// </summary>
        public bool MainLoadTable = false;
        public bool MainLoadOrder = false;
        private int SubstituteNum=0;

        /*******Customer*********/
        private int specialCategory=1000000000;
        private int iPnlistItemIndex2Show=0;   //入单区中当前第一行菜的索引
        private int iCurrPageStartIndex=0;             //当前页入单区第一行
        private int iCurrPageEndIndex=0;                      //当前页入单区最后一行
        private int iCurrPageShowLineNum=0;                   //当前页入单区显式行数
        private string filter = "";
        private int SpCatPageNum = 0;
        public int cid = -2;
        private int method;
        private string OutTimeDish = "";
        public string cphone, ccity,cname,czip,caddr;
        private string cnote, cnote2;
        private string DeliveryAddr;
        private double OtherCharge;
        private double _Tip=0;
        /***********Charge************/
        internal double inputdcharge = 0;   //配送费
        internal bool boolIndchar = false;
        internal int TodaysID=-1;
        public double CouponAmount = 0;
        public double CurrentCouponAmount = 0;
        /********* Table *************/
        public string TablesID="";//保存桌台开始编码
        public string oldTablesID = "";
        public int numperson = 1;
        public int oldnumperson = 1;
        /********* Print *************/
        private DataTable invoicetable;

        /************Coupon***********/
        public ArrayList CouponList = new ArrayList(); //Coupon,
        /// <summary>
        /// Marks that an order is being edited; btExit_Click offers or performs a save only when
        /// this is set and the order has an ID or at least one detail row.
        /// </summary>
        public bool EditSuatu = false;
        public double discountPercentage, discountPercentage2;
        public int paymenttype = 2;  //0 for cash, 1 for myCheck, 2 for Visa/MasterCode
        private bool isNewOrder = true;
        private bool DirectPay = true;              //点单时直接点击bnpay则为真，进入payorder界面后直接bnpay为假;
        private bool EditDirectPay = false;         //点单时直接点击bnpay则为假，进入payorder界面后直接bnpay为真;
        private int spseq;//特殊要求的追加数量
        private credit myCredSaleInfo = null;
        /// <summary>
        /// Reset to -1, together with CNN.WaiterID, when leaving for the home screen without
        /// MainMenuWaiterLogin set.
        /// </summary>
        public int WaiterID;
        public int CardPayType = 0;
        public int EDCTypeNFC = 0;
        public bool SwipeWait=false;

        private string CreditHolder;
        private int iCurrentSpecialId;                                      //当前被编辑菜式编码;
        private DateTime OrderTime=DateTime.Now;
        public Boolean isPayfromTablePage = false;
        /// <summary>
        /// When this is "1" and the order has no detail rows, GetOrderDetailInfo loads rows from
        /// the order whose ID is held in splitFrom, which must then parse as an integer.
        /// </summary>
        private string splitMode = "";
        private string splitFrom = "";
        private int splitNum = 0;
        private VipPoint vipPoint;

        /// <summary>
        /// Raw comma-separated OperateButton setting read by init1; it is empty when that setting
        /// row is missing, and setRowCol then uses the fixed button chain instead of slot
        /// placement.
        /// </summary>
        private string opKey;
        /// <summary>
        /// opKey split on commas; entry i is the slot number for the button named OpButtens[i], and
        /// setRowCol reads both arrays in parallel, so OpButtens needs at least as many entries as
        /// opSeq.
        /// </summary>
        string[] opSeq;
        /// <summary>
        /// Expected entry count; when the setting has fewer entries, init1 pads opSeq with -1 up to
        /// this count.
        /// </summary>
        int opKeynum;
        /// <summary>
        /// Control names, or the pair name btTable/btMap, that setRowCol places in the slot given
        /// by the matching opSeq entry.
        /// </summary>
        private string[] OpButtens;

        private int CashPrintCount = 0;
        private double CashReturnAmount = 0;

        private bool MultiSelect = false;
        private bool SelectSend = false;

        private DataTable Labledatatable;

        public bool AutoLoadtable=false;
        private ArrayList comboArray;

        /// <summary>
        /// Together with ComeFromPayOrder, decides whether btExit_Click returns to the order list
        /// or to a new pay-order screen, provided the matching configuration switch is on.
        /// </summary>
        public bool ComeFromManageeOrder = false;
        public bool ComeFromSplitOrder = false;
        public bool ComeFromPayOrder = false;
        public bool OnlyPrintCheck = false;   //是否只打印check的tag

        public bool GoToTableAfterPay=false;

        public bool PayPrintCheck = false;

        public bool isNewCustomer = false;

        public string TermPayAcctNo = "";//信用卡预授权卡号_01
        public string TermPayExpDate = "";//信用卡预授权过期日期_02
        public string preAcctNo = "";//添加预授权支付的卡号_03
        public string preExpDate = "";//添加预授权支付的过期日期_04
        public bool isHasVoidDish = false;
        #region 分单参数
        /// <summary>
        /// Filled from the SplitTag of the last detail row in GetOrderDetailInfo; subOrderSplitID
        /// below is filled the same way from SplitID.
        /// </summary>
        private int subOrderSplitTag = 0; //订单分单参数
        private int subOrderSplitID = 0; //订单分拆ID
        private int orgOrderID = 0; //需分拆print的原始订单
        private int newOrderID = 0; //副订单ID
        private int orgTodayID = 0; //需分拆print的原始TodayID
        private int newTodayID = 0; //副订单TodayID

        #endregion

        /**** 在进入开桌界面时不显示原有订单 ****/
        public bool ReLoad = false;
        public bool getSameOrder = false;
        public int SameOrderID = -1;
        public bool ChangeCid = false;

        bool FristLoadMenu = true;   //添加第一次加载tag，自动加载分区
        private int pagenum = 1;

        /**** 保存非新订单时付款前原有订单类型***/
        public int OldOdtype;

        private bool isAnyCombo = false;  //记录有没有combo

        /**** 保存当前选择了哪一个cataid***/
        private int CurrentCataID;

        /// <summary>
        /// Set just before btOpenOrder_Click when leaving an order opened from order management
        /// while DefaultLoadPage is not 0.
        /// </summary>
        private bool ReturnTag = false;  //return btn flag

        private bool SendAllAutoPay=false; //自动支付，当出现单个菜较完整的金额，并且结账页有自动支付时
        private bool REPayTag = false; //重打小票付款flag

        public bool PhoneDialog=false; //是否已经打开了电话号码对话框tag
        private  string AfterNumber;//拨完电话后bn返回的转换后的电话号码


        private double DiscountPerncent = 0.0;  //特殊分类菜品打折比例
        private bool WaiterOperate = true;
        bool SendPrint = true;

        //智能黑猫修改订单订菜特殊要求需要打印，所以增加标志
        string sp_mod_change_tag =""; //if N then change does't need print

        /**** 用于部分分单支付参数 ****/
        private bool partial_pay=false;
        private bool editstatus_onlyprintcheck = false;
        private bool payenable=true;
        private bool pay_process=false;

        private bool reActived;

        private int currsplistPage = 0;

        private int currsplistMaxLeng = 6;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Handles leaving the order page. The early returns on a failed save or a cancelled prompt
        /// leave the order loaded and the form open.
        /// </summary>
        private void btExit_Click(object sender, EventArgs e)
        {
            palChange.Visible = false;
            // A save is considered only while editing and when the order already has an ID or has
            // rows; an empty new order exits with no prompt.
            if (EditSuatu && (OrderID!=-1 || OrderDetailDataTable.Rows.Count>0))
            {
                if (CNN.boolConfig("AutoSaveEdittingOrder"))
                {
                    // With auto-save on, the order is saved without a prompt; a failed save stops
                    // the exit as below.
                    if (!this.SaveOrder(false,0))
                    {
                        frmShowMess frmshowmess1 = new frmShowMess("Order NOT Save, No Change.", 5);
                        frmshowmess1.ShowDialog();
                        frmshowmess1.Dispose();
                        return;
                    }
                }
                else
                {
                    // Prompt result: -1 cancels the exit, 1 saves first, and any other value exits
                    // without saving.
                    frmShowMess frmshowmess = new frmShowMess(-1, "Save this Order before Exit ?");
                    frmshowmess.ShowDialog();

                    int intRes = frmshowmess.Result;
                    frmshowmess.Dispose();
                    if (intRes == -1) return;
                    if (intRes == 1)
                    {
                        if (!this.SaveOrder(false,0))
                        {
                            frmShowMess frmshowmess1 = new frmShowMess("Order NOT Save, No Change.", 5);
                            frmshowmess1.ShowDialog();
                            frmshowmess1.Dispose();
                            return;
                        }
                    }
                }
            }
            // Cleanup for every exit that gets past the save step: the check table is cleared, the
            // pre-hold entry for TablesID is removed, and the order is unlocked only when it has a
            // real ID.
            CNN.clearCheckTable();
            CNN.DelPreholdtable(this.TablesID);
            if (OrderID != -1) GlobalFunctions.UnLockOrder(OrderID);

            /*************Clear payOrder**********/
            this.ClearOrder();
            // After this reset the next screen is picked by the first matching rule: order
            // management, then pay-order, then the home-screen switch, then DefaultLoadPage.
            isPayOrder = false;

            /**************Return Something******/

            if (CNN.boolConfig("FromManageEditOrderRerurnToManage") && ComeFromManageeOrder) //返回订单管理
            {
                this.btOpenOrder_Click(sender,e);
            }
            else if (CNN.boolConfig("FromPayOrderReturnToPayOrder") && ComeFromPayOrder) //返回结账管理
            {
                // The flag is cleared so a later exit from this form does not route to order
                // management.
                this.ComeFromManageeOrder = false;
                // A fresh pay-order form is created on each such exit and shown as a child of the
                // same MDI parent, with listSortByKeyControl switched off.
                frmPayOrder payOrder = new frmPayOrder();
                payOrder.listSortByKeyControl = false;
                payOrder.MdiParent = MdiParent;
                payOrder.Show();
            }
            else if (CNN.boolConfig("ExitOnOrderpageReturnToHome")) //返回HomePage()
            {
                // The signed-in waiter is forgotten unless MainMenuWaiterLogin is set, so the home
                // screen opens with no waiter.
                if (!CNN.boolConfig("MainMenuWaiterLogin"))
                {
                    WaiterID = -1;
                    CNN.WaiterID = -1;
                    lbWaiter.Text = "";
                }
                // The shared home form is recreated under the same MDI parent if it has been
                // disposed, then shown and brought to the front.
                if (CNN.HomeForm.IsDisposed)
                {
                    CNN.HomeForm = new frmMainMenu();
                    CNN.HomeForm.MdiParent = MdiParent;
                }
                CNN.HomeForm.Show();
                CNN.HomeForm.Activate();
                CNN.HomeForm.BringToFront();
            }
            else
            {
                if (CNN.boolConfig("FromManageEditOrderRerurnToManage") && ComeFromManageeOrder) //返回订单管理.涉及到自动phone订单
                {
                    this.btOpenOrder_Click(sender, e);
                }
                else if (ComeFromManageeOrder && CNN.DefaultLoadPage != 0)
                {
                    ReturnTag = true;
                    this.btOpenOrder_Click(sender, e);
                }
                else if (CNN.DefaultLoadPage == 0)
                {
                    // DefaultLoadPage 0 closes the application; with ExitNeedAdminPassword set,
                    // the login flag is cleared first and a failed admin login cancels the exit
                    // before ClearMemory runs.
                    if (CNN.boolConfig("ExitNeedAdminPassword"))
                    {
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                    }
                    CNN.ExitApp();
                }
                else if (CNN.DefaultLoadPage == 1)
                {
                    this.btOpenOrder_Click(sender, e);
                }
                else if (CNN.DefaultLoadPage == 2 || this.MainLoadTable)
                {
                    // Same recreate-if-disposed pattern for the shared table form, after which
                    // TableAutoRefresh is switched on.
                    if (CNN.TableForm.IsDisposed)
                    {
                        CNN.TableForm = new frmtableSelect();
                        CNN.TableForm.MdiParent = MdiParent;
                    }
                    CNN.TableForm.Show();
                    CNN.TableForm.Activate();
                    CNN.TableForm.BringToFront();
                    CNN.TableAutoRefresh = true;
                }
                else if (CNN.DefaultLoadPage == 3)
                {
                    if (!CNN.boolConfig("MainMenuWaiterLogin"))
                    {
                        WaiterID = -1;
                        CNN.WaiterID = -1;
                        lbWaiter.Text = "";
                    }
                    if (CNN.HomeForm.IsDisposed)
                    {
                        CNN.HomeForm = new frmMainMenu();
                        CNN.HomeForm.MdiParent = MdiParent;
                    }
                    CNN.HomeForm.Show();
                    CNN.HomeForm.Activate();
                    CNN.HomeForm.BringToFront();
                }
            }
            // Runs on every path that reaches the end; the early returns for a failed save, a
            // cancelled prompt or a failed admin login skip it.
            CNN.ClearMemory();
        }

        //初始化所有参数
        private void init1()
        {
            // Reads the OperateButton setting into opKey and opSeq; with no such setting opKey
            // becomes empty and opSeq keeps its previous value.
            DataRow[] opdr = CNN.DTsetting.Select(" configkey='OperateButton'");
            if (opdr.Length == 0)
            {
                opKey = "";
            }
            else
            {
                // Only the first matching setting row is used.
                opKey = opdr[0]["configvalue"].ToString();
                opSeq = opKey.Split(",".ToCharArray());
                // Pads to opKeynum entries by appending ",-1" once per missing entry: with 30
                // entries and opKeynum 32 the loop runs for op 29 and 30, adds two -1 slots, and
                // opSeq is split again.
                if (opKeynum > opSeq.Length)
                {
                    for (int op = opSeq.Length - 1; op < opKeynum - 1; op++)
                    {
                        opKey = opKey + ",-1";
                    }
                    opSeq = opKey.Split(",".ToCharArray());
                }
            }
        }
        /// <summary>
        /// Sizes and places every panel and button on the order page from the window size, the
        /// padding fields and configuration, then calls showBlankButton, whose slot recovery
        /// depends on the btOpWidth and Left values set here.
        /// </summary>
        private void setRowCol()
        {
            btRowNum = CNN.btRowNum;      //当前界面按钮存在行数btRowNum;
            btColNum = CNN.btColNum;      //当前界面按钮存在列数btColNum;
            CataCols = CNN.CataCols;
            // MenuRows is capped at the grid's row count. For columns, the cap and the check after
            // it always leave MenuCols equal to btColNum minus CataCols: with 8 columns, 2
            // category columns and MenuCols 7, the cap gives 5, the sum 7 differs from 8, so
            // MenuCols becomes 6.
            if (MenuRows > btRowNum) MenuRows = btRowNum;   //从layoutset中读取菜式页面菜式按钮行数MenuRow与列数MenuCols;
            if (MenuCols > (btColNum - CataCols - 1)) MenuCols = btColNum - CataCols - 1;
            if ((btColNum) != (CataCols + MenuCols))
            {
                MenuCols = btColNum - CataCols;
            }

            // MenuShowStyle 1 gives sections, categories and menu items the full column count
            // each.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                sectionCols = btColNum;
                CataCols = btColNum;
                MenuCols = btColNum;
            }

            /************左边入单区*************/  //panQcash.visible=false时,该区域不显示，设计相关控件还在，只是不显示而已
            if (CNN.intConfig("PnListWidth") > 0) this.palQcash.Width = CNN.intConfig("PnListWidth");
            // tmpx is the show area's left edge, to the right of the left order list unless
            // InterfaceStyle 1 puts it at the window's left padding.
            int tmpx = this.palQcash.Width + topLeftx + paddingLeft;
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                tmpx = topLeftx + paddingLeft;
            }
            int tmpy = topLefty + padding;
            // tmph holds the show area's width and tmpw its height: each is the window size minus
            // 15, the paddings and twice the top-left offset, and the left list's width is also
            // taken off the width.
            int tmph = CNN.WinFormWidth - 15 - this.palQcash.Width - 2 * topLeftx - paddingLeft - paddingRight;
            int tmpw = CNN.WinFormHeight - 15 - paddingTop - paddingBottom - 2 * topLefty;    //显示菜式的整个区域;
            // Portrait screens taller than 768 pixels: the area takes the full width, and its
            // height gives up room for the list, the sales and system rows and a further 210
            // pixels.
            if (CNN.WinFormHeight > 768 && CNN.WinFormWidth < CNN.WinFormHeight)
            {
                tmph = CNN.WinFormWidth - 15 - 2 * topLeftx - paddingLeft - paddingRight;
                tmpw = CNN.WinFormHeight - paddingTop - paddingBottom - 2 * topLefty - palQcash.Height - palSaleOp.Height - palSystem.Height-210;
            }
            this.palShow.Left = tmpx;
            this.palShow.Top = tmpy;
            this.palShow.Width = tmph;
            this.palShow.Height = tmpw;
            this.palSaleOp.Width = tmph;
            this.palSystem.Width = tmph;
            /************下面5个按钮*************/
            int bw = 2; //两个按钮之间的水平间距
            int tHeight = 7; //间隔高度
            // Seven equal operation buttons per row with 2-pixel gaps: for tmph 1000, (1000 + 2) /
            // 7 is 143 in integer division, minus 2 gives 141, and 7 × 141 + 6 × 2 = 999 fits in
            // 1000.
            btOpWidth = Convert.ToInt32((tmph + bw) / tHeight) - bw; //按键宽度均等;
            init1();
            // With no OperateButton setting the buttons stay in their designer panels and are
            // chained left to right, each one button width plus gap after the one before; btTable
            // shares btMap's position, and bnManage moves up a slot when bnWaiter is hidden.
            if (opKey == "")
            {
                btnPay.Left = bnsendall.Left + btOpWidth + bw;
                btQinput.Left = btnPay.Left + btOpWidth + bw;
                bnCustomer.Left = btQinput.Left + btOpWidth + bw;
                btMap.Left = bnCustomer.Left + btOpWidth + bw;
                btTable.Left = btMap.Left;
                if (bnWaiter.Visible)
                {
                    bnWaiter.Left = btMap.Left + btOpWidth + bw;
                    bnManage.Left = bnWaiter.Left + btOpWidth + bw;
                }
                else
                {
                    bnManage.Left = btMap.Left + btOpWidth + bw;
                }
                BtSchedulePrint.Left = bnReall.Left + btOpWidth + bw;
                bnPrtCheck.Left = BtSchedulePrint.Left + btOpWidth + bw;
                BtLang.Left = bnPrtCheck.Left + btOpWidth + bw;
                btNewOrder.Left = BtLang.Left + btOpWidth + bw;
                btOpenOrder.Left = btNewOrder.Left + btOpWidth + bw;
                btExit.Left = btOpenOrder.Left + btOpWidth + bw;
            }
            else
            {
                // Every button named in OpButtens is first moved into this hidden panel, so a
                // button whose slot is not placed in any visible panel below stays hidden.
                Panel backPan;
                backPan = new Panel();
                backPan.Visible = false;
                backPan.Left = 0;
                backPan.Top = 0;
                backPan.Width = 1000;
                backPan.Height = 150;
                backPan.Parent = this;
                for (int op = 0; op < opSeq.Length; op++)
                {
                    if (OpButtens[op] != "btTable/btMap")
                    {
                        Button tmpBt = (Button)getControl(OpButtens[op])[0];
                        backPan.Controls.Add(tmpBt);
                        tmpBt.Left = op * btOpWidth + bw;
                    }
                    else
                    {
                        Button tmpBt = (Button)getControl("btMap")[0];
                        backPan.Controls.Add(tmpBt);
                        tmpBt.Left = op * btOpWidth + bw;
                        Button tmpBt1 = (Button)getControl("btTable")[0];
                        backPan.Controls.Add(tmpBt1);
                        tmpBt1.Left = op * btOpWidth + bw;
                    }
                }
                // Slots 0 to 6 go into the sales operation row at slot × (button width + gap);
                // both buttons of the btTable/btMap pair share one slot.
                palSaleOp.Controls.Clear();
                for (int op = 0; op < opSeq.Length; op++)
                {
                    // Each entry must parse as an integer; Convert.ToInt32 throws on any other
                    // text.
                    int Lineop = System.Convert.ToInt32(opSeq[op]);
                    if (Lineop > -1 && Lineop < 7)
                    {
                        if (OpButtens[op] != "btTable/btMap")
                        {
                            Button tmpBt = (Button)getControl(OpButtens[op])[0];
                            palSaleOp.Controls.Add(tmpBt);
                            tmpBt.Left = Lineop * (btOpWidth + bw);
                            tmpBt.Top = 0;
                        }
                        else
                        {
                            Button tmpBt = (Button)getControl("btMap")[0];
                            palSaleOp.Controls.Add(tmpBt);
                            tmpBt.Left = Lineop * (btOpWidth + bw);
                            tmpBt.Top = 0;
                            Button tmpBt1 = (Button)getControl("btTable")[0];
                            palSaleOp.Controls.Add(tmpBt1);
                            tmpBt1.Left = Lineop * (btOpWidth + bw);
                            tmpBt1.Top = 0;
                        }
                    }
                }

                // Slots 7 to 13 fill the system row the same way, shifted by 7 so that slot 7 sits
                // at the left edge.
                palSystem.Controls.Clear();
                for (int op = 0; op < opSeq.Length; op++)
                {
                    int Lineop = System.Convert.ToInt32(opSeq[op]);
                    if (Lineop > 6 && Lineop < 14)
                    {
                        if (OpButtens[op] != "btTable/btMap")
                        {
                            Button tmpBt = (Button)getControl(OpButtens[op])[0];
                            palSystem.Controls.Add(tmpBt);
                            tmpBt.Left = (Lineop - 7) * (btOpWidth + bw);
                            tmpBt.Top = 0;
                        }
                        else
                        {
                            Button tmpBt = (Button)getControl("btMap")[0];
                            palSystem.Controls.Add(tmpBt);
                            tmpBt.Left = (Lineop - 7) * (btOpWidth + bw);
                            tmpBt.Top = 0;
                            Button tmpBt1 = (Button)getControl("btTable")[0];
                            palSystem.Controls.Add(tmpBt1);
                            tmpBt1.Left = (Lineop - 7) * (btOpWidth + bw);
                            tmpBt1.Top = 0;
                        }
                    }
                }

                // Set when any slot is above 33. When none is, entries 28 to 31 are forced to
                // slots 34 to 37, which needs opSeq to have at least 32 entries.
                bool tmpExtIsNull = false;
                for (int op = 0; op < opSeq.Length; op++)
                {
                    int Lineop = System.Convert.ToInt32(opSeq[op]);
                    if (Lineop > 33) tmpExtIsNull = true;
                }
                if (!tmpExtIsNull)
                {
                    opSeq[28] = "34";
                    opSeq[29] = "35";
                    opSeq[30] = "36";
                    opSeq[31] = "37";
                }

                // Slots 34 to 37 form a 2 × 2 grid of 95-pixel buttons in panel1: slot 35 gives
                // tmpop 1, an odd value, so Left 97 on the first row; slot 36 gives tmpop 2, so
                // Left 0 on the second row, one BnAddOne height plus 2 pixels down.
                panel1.Controls.Clear();
                int tmpop = 0;
                for (int op = 0; op < opSeq.Length; op++)
                {
                    int Lineop = System.Convert.ToInt32(opSeq[op]);
                    if (Lineop > 33)
                    {
                        tmpop = Lineop-34;
                        if (OpButtens[op] != "btTable/btMap")
                        {
                            Button tmpBt = (Button)getControl(OpButtens[op])[0];
                            panel1.Controls.Add(tmpBt);
                            tmpBt.Width = 95;
                            tmpBt.Height = this.BnAddOne.Height;
                            tmpBt.Left =0;
                            if (tmpop % 2 == 1) tmpBt.Left = 97;
                            tmpBt.Top = 0;
                            if (tmpop > 1) tmpBt.Top = this.BnAddOne.Height+2;
                        }
                        else
                        {
                            Button tmpBt = (Button)getControl("btMap")[0];
                            panel1.Controls.Add(tmpBt);
                            tmpBt.Width = 95;
                            tmpBt.Height = this.BnAddOne.Height;
                            tmpBt.Left = 0;
                            if (tmpop % 2 == 1) tmpBt.Left = 97;
                            tmpBt.Top = 0;
                            if (tmpop > 1) tmpBt.Top = this.BnAddOne.Height + 2;

                            Button tmpBt1 = (Button)getControl("btTable")[0];
                            panel1.Controls.Add(tmpBt1);
                            tmpBt1.Width = 95;
                            tmpBt1.Height = this.BnAddOne.Height;
                            tmpBt1.Left = 0;
                            if (tmpop % 2 == 1) tmpBt1.Left = 97;
                            tmpBt1.Top = 0;
                            if (tmpop > 1) tmpBt1.Top = this.BnAddOne.Height + 2;
                        }
                    }
                }

                // Slot -1 and slots 14 to 19 fill the extension menu two per row: an odd running
                // count opens a new row at Left 15, an even one takes Left 135 on the same row.
                int extyOffset = 0;
                int tmpy1 = 0;
                for (int op = 0; op < opSeq.Length; op++)
                {
                    int Lineop = System.Convert.ToInt32(opSeq[op]);
                    if ((Lineop == -1 || Lineop > 13) && Lineop < 20)
                    {
                        if (OpButtens[op] != "btTable/btMap")
                        {
                            Button tmpBt = (Button)getControl(OpButtens[op])[0];

                            // When slots 34 to 37 were forced above, these four buttons are kept
                            // out of the extension menu.
                            if (!tmpExtIsNull && (OpButtens[op] == "bnSplitPackager" || OpButtens[op] == "bnAddSpDish" || OpButtens[op] == "btExtMenu" || OpButtens[op] == "btQuickCashier"))
                            {
                                continue;
                            }

                            palExtMenu.Controls.Add(tmpBt);
                            extyOffset++;
                            if (extyOffset % 2 == 1)
                            {
                                tmpy1++;
                                tmpBt.Left = 15;
                            }
                            else
                            {
                                tmpBt.Left = 135;
                            }
                            tmpBt.Width = 100;
                            // Rows count from 1, so the first row sits right under label5; the
                            // third button starts row 2 and lands one button height plus 20 lower.
                            tmpBt.Top = label5.Top + label5.Height + (tmpy1 - 1) * (tmpBt.Height + 20);
                            
                        }
                        else
                        {
                            Button tmpBt = (Button)getControl("btMap")[0];
                            palExtMenu.Controls.Add(tmpBt);
                            tmpBt.Width = 100;

                            Button tmpBt1 = (Button)getControl("btTable")[0];
                            palExtMenu.Controls.Add(tmpBt1);
                            tmpBt1.Width = 100;

                            extyOffset++;
                            if (extyOffset % 2 == 1)
                            {
                                tmpy1++;
                                tmpBt1.Left = 15;
                                tmpBt.Left = 15;
                            }
                            else
                            {
                                tmpBt1.Left = 135;
                                tmpBt.Left = 135;
                            }
                            tmpBt1.Top = label5.Top + label5.Height + (tmpy1 - 1) * (tmpBt1.Height + 20);
                            tmpBt.Top = label5.Top + label5.Height + (tmpy1 - 1) * (tmpBt.Height + 20);

                        }
                    }
                }

                // btExthide goes on the last row when that row holds one button, otherwise on a
                // new row below it, and the panel height is made to cover that row.
                if (extyOffset % 2 == 1)
                {
                    btExthide.Top = label5.Top + label5.Height + (tmpy1 - 1) * (btExthide.Height + 20);
                    palExtMenu.Height = label5.Top + label5.Height + tmpy1 * (btExthide.Height + 20);
                }
                else
                {
                    btExthide.Top = label5.Top + label5.Height + tmpy1 * (btExthide.Height + 20);
                    palExtMenu.Height = label5.Top + label5.Height + (tmpy1+1) * (btExthide.Height + 20);
                }
                btExthide.Width = 100;

                // The extension menu is pinned 17 pixels above the window's bottom edge.
                palExtMenu.Top = CNN.WinFormHeight - palExtMenu.Height-17;
            }

            /***************菜式区,操作区,信用卡区********/ //继承了各个panel(leftLocateX,leftLocateY)的配置
            palSaleOp.Top = tmpy + tmpw + 5;
            // The sales row sits 5 pixels below the show area; palOp and palQinput go just above
            // it and the system row below it.
            palOp.Top = palSaleOp.Top - palOp.Height;
            palQinput.Top = palSaleOp.Top - palQinput.Height - 2 * topLefty;
            palSystem.Top = palSaleOp.Top + palSaleOp.Height + Convert.ToInt32(topLefty / 2) + 5;
            palSaleOp.Left = tmpx;
            palSystem.Left = palSaleOp.Left;

            // Dish grid cells divide the show area evenly in integer division, for example a width
            // of 1000 over 8 columns gives 125.
            btWidth = Convert.ToInt32(tmph / btColNum);
            btHeight = Convert.ToInt32(tmpw / btRowNum);   //菜式区每一个按钮尺寸确定;

            // In portrait mode the cell and operation button sizes are taken again from the
            // full-width area formula.
            if (CNN.WinFormHeight > 768 && CNN.WinFormWidth < CNN.WinFormHeight)
            {
                tmph = CNN.WinFormWidth - 15 - 2 * topLeftx - paddingLeft - paddingRight;
                tmpw = CNN.WinFormHeight - paddingTop - paddingBottom - 2 * topLefty - palQcash.Height - palSaleOp.Height - palSystem.Height-210;
                btWidth = Convert.ToInt32(tmph / btColNum);
                btHeight = Convert.ToInt32(tmpw / btRowNum);
                btOpWidth = Convert.ToInt32((tmph + bw) / tHeight) - bw;
            }



            // The special-request editor sits at the left for InterfaceStyle 1, otherwise against
            // the right edge, with its bottom aligned to the system row.
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                this.plSpecialEdit.Left = 10;
            }
            else
            {
                this.plSpecialEdit.Left = CNN.WinFormWidth - 15 - this.plSpecialEdit.Width - topLeftx;
            }
            this.plSpecialEdit.Top = this.palSystem.Top + this.palSystem.Height - this.plSpecialEdit.Height;
            // The pay panel covers the show area, less half the top offset in height.
            palPay.Left = tmpx;
            palPay.Top = tmpy;
            palPay.Width = tmph;
            palPay.Height = tmpw - Convert.ToInt32(topLefty/2);

            /*********************字体*************************/
            foreach (Control ctl in palSystem.Controls)
            {
                // Every control now in the system and sales rows gets menuFont and the final
                // btOpWidth, including the buttons moved there above.
                ctl.Font = menuFont;
                ctl.Width = btOpWidth;
            }
            foreach (Control ctl in palSaleOp.Controls)
            {
                ctl.Font = menuFont;
                ctl.Width = btOpWidth;
            }
            foreach (Control ctl in palListEd.Controls)
            {
                ctl.Font = menuFont;
            }
            foreach (Control ctl in palExtMenu.Controls)
            {
                if (ctl.Name != "label5")
                {
                    ctl.Font = menuFont;
                }
            }
            foreach (Control ctl in gbOrderType.Controls)
            {
                // These named labels and the plus and minus buttons keep their own fonts.
                if (ctl.Name != "lbcopy" && ctl.Name != "lbcopy2" && ctl.Name != "label4" && ctl.Name != "BnAddOne" && ctl.Name != "BnMinsOne")
                {
                    ctl.Font = menuFont;
                }
            }

            // 检查操作区是否有空格，如果有就给灰条;
            showBlankButton();
        }
        /// <summary>
        /// Fills each of the 14 operation slots that has no visible button with a flat BurlyWood
        /// button that has no click handler.
        /// </summary>
        private void showBlankButton()
        {
            // Taken slots are collected as |n| tokens, and the surrounding bars keep slot 1 from
            // matching inside 11.
            string op="|";
            int bw = 2;
            foreach (Control ctl in palSaleOp.Controls)
            {
                // With btOpWidth 141, a button at Left 286 gives 286 / 143 = 2 in integer
                // division, so slot 2 counts as taken; system-row slots get 7 added.
                if (ctl.Visible) op = op + Convert.ToInt32(ctl.Left / (btOpWidth + bw)) + "|";
            }
            foreach (Control ctl in palSystem.Controls)
            {
                if (ctl.Visible) op = op + (Convert.ToInt32(ctl.Left / (btOpWidth + bw)) + 7) + "|";
            }
            for (int x = 0; x < 14; x++)
            {
                if (op.IndexOf("|" + x.ToString().Trim() + "|") == -1)
                {
                    // Slots below 7 belong to the sales row, the rest to the system row at slot
                    // minus 7.
                    if (x < 7)
                    {
                        Button bt = new Button();
                        bt.Left = x * (btOpWidth + bw);
                        bt.BackColor = Color.BurlyWood;
                        bt.Top = 0;
                        bt.Width = btOpWidth;
                        bt.Height = btExit.Height;
                        bt.FlatStyle = FlatStyle.Flat;
                        palSaleOp.Controls.Add(bt);
                    }
                    else
                    {
                        Button bt = new Button();
                        bt.Left = (x - 7) * (btOpWidth + bw);
                        bt.BackColor = Color.BurlyWood;
                        bt.Top = 0;
                        bt.Width = btOpWidth;
                        bt.Height = btExit.Height;
                        bt.FlatStyle = FlatStyle.Flat;
                        palSystem.Controls.Add(bt);
                    }
                }
            }
        }
        private void InitDatabase()
        {
        }
        //载入原订单的订单信息
        private void GetOrderDetailInfo()
        {
            //获取数据表中菜式信息菜名,价格,数量
            CNN.GetOrderDetailInfo(OrderID, ref OrderDetailDataTable);
            // When the order has no rows and splitMode is "1", rows come from the order whose ID
            // is held in splitFrom; Convert.ToInt32 throws if that text is not a number.
            if (OrderDetailDataTable.Rows.Count == 0 && this.splitMode == "1")
            {
                CNN.GetOrderDetailInfo(Convert.ToInt32(this.splitFrom), ref OrderDetailDataTable);
            }
            //为数据表中新添加一采用bool数据类型的clicked，并初始值false.感觉该初始值没有用;
            DataColumn dc = new DataColumn("clicked", typeof(System.Boolean));
            dc.DefaultValue = false;
            OrderDetailDataTable.Columns.Add(dc);
            //增加菜式折扣
            if (!OrderDetailDataTable.Columns.Contains("discount"))
            {
                // The discount column is added only when the loaded table lacks it, and existing
                // rows receive its default of 0.
                DataColumn dc1 = new DataColumn("discount", typeof(System.Double));
                dc1.DefaultValue = 0;
                OrderDetailDataTable.Columns.Add(dc1);
            }
            // hasSetDish records whether any dish ID contains the text XXXSP; only then is the
            // print settings table reloaded below.
            bool hasSetDish = false;
            foreach (DataRow dr in OrderDetailDataTable.Rows)
            {
                if (!dr["printtime"].Equals(DBNull.Value))
                {
                    dr["printtime"] = dr["printtime"];
                }
                if (dr["dishID"].ToString().IndexOf("XXXSP") != -1) hasSetDish = true;
            }
            if (OrderDetailDataTable.Rows.Count > 0)
            {
                // Split tag and split ID come from the last row only; an empty table leaves both
                // fields unchanged.
                this.subOrderSplitTag = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitTag"]);
                this.subOrderSplitID = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitID"]);
            }
            if (hasSetDish)
            {
                // Any exception during the reload is caught and ignored, so the method still
                // returns with the order rows loaded.
                try
                {
                    // The print settings go into the shared CNN.printsettable, from the local
                    // SQLite copy after getHostTable, or straight from MySQL when
                    // DirectAccessMysqlNotNeedSqliteMenu is set.
                    if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                    {

                        CNN.getHostTable("printset");
                        string sql = "select * from printset";
                        MyDBLite dba = new MyDBLite();
                        dba.TableFill(dba.Sqliteconn, sql, ref CNN.printsettable);
                        // The composite key of DishID and printerid lets a lookup find one row per
                        // dish and printer.
                        CNN.printsettable.PrimaryKey = new DataColumn[2] { CNN.printsettable.Columns["DishID"], CNN.printsettable.Columns["printerid"] };
                        dba.Sqliteconn.Close();
                        dba.Sqliteconn.Dispose();
                        dba = null;
                    }
                    else
                    {
                        string sql = "select * from printset";
                        MyDBC dba = new MyDBC();
                        dba.TableFill(dba.Mysqlconn, sql, ref CNN.printsettable);
                        CNN.printsettable.PrimaryKey = new DataColumn[2] { CNN.printsettable.Columns["DishID"], CNN.printsettable.Columns["printerid"] };
                        dba.Mysqlconn.Close();
                        dba.Mysqlconn.Dispose();
                        dba = null;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Moves chkTerminalPay into the NFC method panel only when terminal payment is enabled and
        /// CreditAPI is 1; otherwise the check box stays in its current parent.
        /// </summary>
        public void setNFCTerminalPay()
        {
            if (CNN.boolConfig("TerminalPay") && CNN.CreditAPI == 1) paNFCMethod.Controls.Add(chkTerminalPay);
        }
    }
}
