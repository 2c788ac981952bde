/*
 * Sets up the order-entry form's starting state and declares its fields. The constructor first
 * seeds layout sizes, fonts, colours, page counters and blank order, payment, customer and split
 * values. It then calls InitializeComponent. After that it takes the order time from MainLib's
 * server clock and reads CNN settings for the default order type, the quantity suffix and the
 * order-list font. Last, it blanks and disables any cash-panel buttons named in a configuration
 * list. Most of the fields take their first values in the constructor; the rest are designer-style
 * control references.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Data.SQLite;
using NorraRo.PosControl;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace NorraRo
{
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Works in two phases. Plain field values are set before InitializeComponent, and the
        /// configuration-driven steps come after it. The palCash loop must stay after that call
        /// because it walks the panel's child controls as they exist at that point.
        /// </summary>
        public frmSetOrder()
        {
            // These spacing values are fixed pixel constants. The row and column counts below come
            // from CNN settings instead.
            topLeftx = 2;         //按钮起起始横坐标
            topLefty = 2;         //按钮起始纵坐标
            padding = 10;          //按钮的间隙
            paddingTop = 10;       //主菜单起始顶部距离
            paddingLeft = 15;      //主菜单起始左侧横坐标
            paddingRight = 10;     //主菜单结束右边距
            paddingBottom = 127;   //主菜单底部距离

            // The grid size is read once from CNN here. Changing CNN.btRowNum or CNN.btColNum
            // later does not resize this form unless the fields are set again.
            btRowNum = CNN.btRowNum;
            btColNum = CNN.btColNum;
            LocateY = 0;          //主菜单当前按钮Y坐标偏移，为click函数会判断点击的按钮坐标
            CurrPageButtonNum = 0;//主菜单当前页按钮数量
            // WidthPrice and WidthQty are fixed widths. No setting in the constructor overrides
            // them.
            WidthPrice = 65;      //价格的宽度
            WidthQty = 40;
            sectionRows = 2;      //Section行数
            sectionCols = CNN.CataCols;;      //Section列数
            // sectionNum is not its own setting. It takes the same value as btColNum, and
            // sectionCols and CataCols both come from CNN.CataCols.
            sectionNum = CNN.btColNum;      //Section每页按钮个数
            CataCols = CNN.CataCols;;         //大类别列数
            btOpWidth = 120;

            
            // specialFont keeps a fixed size of 10 but follows the shared bold setting, unlike the
            // next fonts, which also follow CNN.MenuFontShowSize.
            specialFont = new System.Drawing.Font("Arial", 10, CNN.MenuFontShowBold == true ? FontStyle.Bold : FontStyle.Regular);

            // cataFont, menuFont and sectionFont are three separate Font objects with the same
            // face, size and style. One can be replaced without affecting the others.
            cataFont = new System.Drawing.Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold == true ? FontStyle.Bold : FontStyle.Regular);

            menuFont = new System.Drawing.Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold == true ? FontStyle.Bold : FontStyle.Regular);

            // qSpFont is two points smaller than the menu font. For example, a MenuFontShowSize of
            // 12 gives 10. A configured size of 2 or less would give a non-positive size, which
            // the Font constructor rejects with an exception.
            qSpFont = new System.Drawing.Font("Arial", CNN.MenuFontShowSize-2, CNN.MenuFontShowBold == true ? FontStyle.Bold : FontStyle.Regular);

            sectionFont = new System.Drawing.Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold == true ? FontStyle.Bold : FontStyle.Regular);
            // This starting value never survives the constructor. Both branches of the
            // MenuListFontShowSize check further down assign OrderMenuFont again.
            OrderMenuFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular);
            OperateBtFont = new System.Drawing.Font("Microsoft Sans Serif,", 12, System.Drawing.FontStyle.Bold);
            CustomerFont = new System.Drawing.Font("Microsoft Sans Serif,", 9, System.Drawing.FontStyle.Regular);
 
            
            // Fixed menu layout counts: 8 rows and 3 columns for the main menu, and 8 rows for the
            // sub-menu. They are not read from configuration.
            MenuRows = 8;
            MenuCols = 3;
            subMenuRows = 8;

            #region button side color
            // Default colours for category, menu, section, quick-special and substitute buttons.
            // The existing inline comments give the role of the first few.
            catbuncolor = System.Drawing.Color.Khaki; //Category button default  back color         
            catclickedcolor = System.Drawing.Color.LemonChiffon;
            color1 = System.Drawing.Color.Salmon; //Menu button default back color
            color2 = System.Drawing.Color.White; //Menu button default word color
            selectedcolor = System.Drawing.Color.LightSkyBlue;
            finishedcolor = System.Drawing.Color.Silver;
            printcolor = System.Drawing.Color.LawnGreen;
            sectionBgcolor = System.Drawing.Color.DarkMagenta;
            sectionCurrentColor = System.Drawing.Color.MediumOrchid;
            sectioncolor = System.Drawing.Color.White;
            menuColor = System.Drawing.Color.PaleTurquoise;
            quickSpColor = System.Drawing.Color.Lavender;
            SubStituteColor = System.Drawing.Color.GreenYellow;
            #endregion

            // Ten background colours held in one array. Any code that indexes into it has ten
            // entries, positions 0 to 9.
            colors = new Color[]{ System.Drawing.Color.LightCyan, System.Drawing.Color.LightSteelBlue, System.Drawing.Color.Orchid,System.Drawing.Color.Lime,
        System.Drawing.Color.PapayaWhip,System.Drawing.Color.LightPink,System.Drawing.Color.LightSalmon,System.Drawing.Color.Gold,
        System.Drawing.Color.DodgerBlue,System.Drawing.Color.NavajoWhite};

            // Starts as an empty list of item heights for the order list panel Pnlist.
            arrPnlistItemHeight = new ArrayList();
            sectionid = 0;
            // The category, menu, special-menu and quick-special page counters all start at 1, the
            // first page. The index fields further down start at 0.
            catpagenum = 1;
            menupagenum = 1;
            SpMenuPageNum = 1;
            QSpMenuPageNum = 1;

            // This 0 is temporary. Later in the constructor, OrderType is replaced by the
            // DefaultOrderType configuration value.
            OrderType = 0; //0:self-sev,1:dine in,2:take out,4:delivery,9:bar
            PrevSectionRd = null;
            newComboFlag = false;

            // isFirstTime is a string, not a bool. It starts empty.
            isFirstTime = "";

            rePay = false;
            // All print-sequence and dish-index cursors start at 0, the first position.
            currentCategoryPrintSeq = 0;
            currentDishPrintSeq = 0;
            currentNewDishIndex = 0;
            currentOldDishIndex = 0;
            currentSelectDishIndex = 0;

            // Both DataTables are created empty with no columns. Code that fills them must define
            // the schema first.
            OrderDetailDataTable = new DataTable();
            SpecialDetailTable = new DataTable();
            arrayNextCat = new ArrayList();
            // The next-category counter starts off, with blnStartToCount false and NextCatCount at
            // 0.
            blnStartToCount = false;
            NextCatCount = 0;
            iScaleInterval = 50; //default 50
            // Created empty here. Combo dish indexes are added to it later.
            dishindexlist = new ArrayList();
            comboIndex = 0;  //kitchen order print
            sessionCurrentComboDishID = "";
            // Quantity starts at 1, not 0.
            dishQuantity = 1;
            IsSubStitute = false;

            // OrderID starts at -1 rather than at any real order ID. The payment and main-load
            // flags below all start false.
            OrderID = -1;
            isPayOrder = false;
            isHomeCreditPay = false;
            isHomeCashPay = false;
            isAutoPhone = false;
            MainLoadPhone = false;
            MainLoadTable = false;
            MainLoadOrder = false;

            SubstituteNum = 0;
            // specialCategory uses -1 as its starting value, outside the range of list positions.
            specialCategory = -1;


            // Paging through the order list starts with start index 0 and end index -1. That range
            // holds no lines, and iCurrPageShowLineNum is 0 to match.
            iPnlistItemIndex2Show = 0; //int
            iCurrPageStartIndex = 0; //int
            iCurrPageEndIndex = -1; //int
            iCurrPageShowLineNum = 0;

            // The search filter starts empty.
            filter = String.Empty;

            SpCatPageNum = 1;

            method = 1;//1 use cash 2.use credit
            OutTimeDish = "";
            // The customer ID starts at -1 and every customer text field starts empty, so the form
            // opens with no customer data.
            cid = -1;
            cphone = String.Empty;
            cnote = String.Empty;
            ccity = String.Empty;
            cname = String.Empty;
            czip = String.Empty;
            caddr = String.Empty;
            cnote2 = String.Empty;
            // Every charge amount starts at zero: delivery charge, discount, other charge and tip.
            // dchargeamount is assigned here and again a few lines below, with the same value both
            // times.
            dchargeamount = 0;
            DeliveryAddr = String.Empty;
            Discount = 0;
            OtherCharge = 0;
            _Tip = 0;
            dchargeamount = 0;

            // inputdcharge holds a keyed-in delivery charge, and boolIndchar is its flag. Both
            // start cleared.
            inputdcharge = 0;
            boolIndchar = false;

            TodaysID = 0;

            // Gratuity, delivery charge and coupon amounts start at zero. The coupon amounts are
            // doubles, written as 0.0.
            dGratuity = 0;
            dcharge = 0;
            CouponAmount = 0.0;
            CurrentCouponAmount = 0.0;


            // The table ID and its previous value start empty, and the party size and its previous
            // value both start at 1. Keeping "old" copies of each allows the current values to be
            // compared against them.
            TablesID = String.Empty;
            oldTablesID = String.Empty;
            numperson = 1;
            oldnumperson = 1;
            // An empty DataTable with no columns.
            invoicetable = new DataTable();

            CouponList = new ArrayList();
            EditSuatu = false;

            // Both discount percentages start at 0.0. The inline comment says where the second one
            // comes from.
            discountPercentage = 0.0;
            discountPercentage2 = 0.0;    //dish discount percentage from append discount percentage.

            paymenttype = 5; //0:cash;1:Visa;2:MC;3:AE;4:DS;5:undo
            // The payable sum, tax amount and payable tax all start at 0.0 before any dish is
            // added.
            PayableSum = 0.0;
            taxamount = 0.0;
            PayableTax = 0.0;

            tipAmt = 0;
            // The new-order and direct-pay flags start false.
            isNewOrder = false;
            DirectPay = false;
            EditDirectPay = false;
            // The special sequence counter starts at 1.
            spseq = 1;
            myCredSaleInfo = new credit();
            
            // WaiterID is read from CNN once, here, at construction.
            WaiterID = CNN.WaiterID;
            CardPayType = 1;
            mGiftCardNo = string.Empty;

            index = 0;
            timerIndex = 0;

            // The MaxIndexArr and MinIndexArr arrays are built next, with 65533 entries each.
            EDCTypeNFC = 1;
            // Every one of the 65533 slots starts at -1 instead of int's default 0. A slot that
            // holds a real index of 0 can then be told apart from one that was never set.
            MaxIndexArr = new int[65533];
            MinIndexArr = new int[65533];
            for (int i = 0; i < 65533; i++)
            {
                MaxIndexArr[i] = -1;
                MinIndexArr[i] = -1;
            }
            // SwipeWait starts false, and a new creditNFC object is created for the NFC sale
            // details.
            SwipeWait = false;
            myCredSaleInfoNFC = new creditNFC();
            CreditHolder = "";

            iCurrentSpecialId = 0;
            // Removing sbLefttime's full length empties the StringBuilder, so no leftover text is
            // carried into this form.
            sbLefttime.Remove(0, sbLefttime.Length);

            // This local-clock time is temporary. After InitializeComponent, OrderTime is replaced
            // by MainLib.GetServerDateTime().
            OrderTime = System.DateTime.Now;
            isPayfromTablePage = false;

            splitMode = ""; //split mode
            splitFrom = ""; //split from ""-none;"order":from order page;"tab":from table
            splitNum = 1; //split number

            // The VIP point record starts with an empty string, zero amounts and false.
            vipPoint = new NorraRo.VIPCardService.VipPoint("", 0, 0, 0, 0, false);

            opKey = "";
            opSeq = null;
            // opKeynum and the length of OpButtens are both 32. They must be changed together if
            // one is resized.
            opKeynum = 32;
            OpButtens = new string[32];

            // The cash receipt print count starts at 1, and the cash return amount at 0.
            CashPrintCount = 1;
            CashReturnAmount = 0;

            MultiSelect = false; //for "SendSelect" button/function;
            SelectSend = false;

            // Labledatatable is created empty, and AutoLoadtable starts false.
            Labledatatable = new DataTable();
            AutoLoadtable = false;

            // comboArray is created as an empty ArrayList.
            comboArray = new System.Collections.ArrayList();

            // The three "came from" flags, for the manage, split and pay screens, all start false.
            ComeFromManageeOrder = false;
            ComeFromSplitOrder = false;
            ComeFromPayOrder = false;

            // The print-check and pay-navigation flags all start false.
            OnlyPrintCheck = false;
            GoToTableAfterPay = false;
            PayPrintCheck = false;

            isNewCustomer = false;

            // The terminal card number and expiry fields, and their "pre" copies, start as empty
            // strings.
            TermPayAcctNo = "";
            TermPayExpDate = "";
            preAcctNo = "";
            preExpDate = "";

            isHasVoidDish = false;

            // The split fields start with tag and ID at 0, and both the original and new order IDs
            // at -1, the same starting value used for OrderID.
            subOrderSplitTag = 0;
            subOrderSplitID = 0;
            orgOrderID = -1;
            newOrderID = -1;
            orgTodayID = 0;
            newTodayID = 0;

            // The reload and same-order flags start false, with SameOrderID at -1. FristLoadMenu
            // is the only flag in this group that starts true.
            ReLoad = false;
            getSameOrder = false;
            SameOrderID = -1;
            ChangeCid = false;
            FristLoadMenu = true;

            // pagenum starts at the first page, and OldOdtype at -1. No order type has been
            // recorded as previous yet.
            pagenum = 1;
            OldOdtype = -1;

            // Everything above is set before this call, and everything below comes after it.
            InitializeComponent();

            // These flags and CurrentCataID are set after InitializeComponent. Whatever they held
            // while InitializeComponent ran is replaced here.
            isAnyCombo = false;
            CurrentCataID = 0;
            ReturnTag = false;
            SendAllAutoPay = false;
            REPayTag = false;
            PhoneDialog = false;

            // Replaces the DateTime.Now value set earlier with the time from MainLib's server
            // clock.
            OrderTime = MainLib.GetServerDateTime();

            // Replaces the placeholder 0 set earlier with the DefaultOrderType configuration
            // value.
            OrderType = CNN.intConfig("DefaultOrderType");

            // AfterNumber is either "x" or the empty string. It is "x" when the XAfterNumber
            // setting reads as true through CNN.GetBoolean.
            if (CNN.GetBoolean(CNN.getPreContent("XAfterNumber"))) AfterNumber = "x"; else AfterNumber = "";
            
            // When the config value is 0, the order list follows the app menu font, but sizes
            // above 14 are cut by 2. For example, 16 becomes 14, while 14 stays 14, so both sizes
            // show at 14. Any other config value uses CNN.MenuListFontShowSize and
            // CNN.MenuListFontShowBold instead.
            if(CNN.intConfig("MenuListFontShowSize")==0) //0:跟随App菜单的指定字体设定 1:单独列表显示中的字体大小设定
            {
                if (CNN.MenuFontShowSize > 14)
                    OrderMenuFont = new System.Drawing.Font("Arial", CNN.MenuFontShowSize-2, CNN.MenuFontShowBold == true ? FontStyle.Bold : FontStyle.Regular);
                else
                    OrderMenuFont = new System.Drawing.Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold == true ? FontStyle.Bold : FontStyle.Regular);
            }
            else
                OrderMenuFont = new System.Drawing.Font("Arial", CNN.MenuListFontShowSize, CNN.MenuListFontShowBold == true ? FontStyle.Bold : FontStyle.Regular);

            // PanelCash: disable the buttons listed in PanelCashDisableButton
            if (CNN.config("PanelCashDisableButton").Length > 0)
            {
                // The configured list is wrapped in pipes so each entry can be matched as a whole
                // token. For example, "20|50" becomes "|20|50|".
                var cash_disable = "|" + CNN.config("PanelCashDisableButton") + "|";

                // Only direct children of palCash are checked; controls nested deeper inside them
                // are not.
                foreach (System.Windows.Forms.Control c in palCash.Controls)
                {
                    // Dollar signs are removed from the button text and the result is wrapped in
                    // pipes. A button labelled "$50" gives "|50|", which matches the list above. A
                    // button labelled "$5" gives "|5|", which does not match "50". A control with
                    // empty text gives "||", which matches only if the list has an empty entry,
                    // such as "20||50". The Length check around this loop stops an empty setting
                    // from turning into "||" and disabling every unlabelled control.
                    var butt = "|" + c.Text.Replace("$", "") + "|";
                    if (cash_disable.IndexOf(butt) != -1)
                    {
                        // A matched control is both blanked and disabled, so it shows no amount
                        // and cannot be clicked.
                        c.Text = "";
                        c.Enabled = false;
                    }
                }
            }
        }

        int btWidth;
        int btHeight;
        int btCataWidth;
        int btCataHeight;
        int iButtonWidth;
        int iButtonHeight;
        int iSpButtonHeight;

        /// <summary>
        /// The existing note is in Chinese and means: the number of buttons that can switch to the
        /// next page.
        /// </summary>
        int iButtonNum;             //可切换到下一页的按钮个数
        int HeightTitle;          //the section and cat title label height.
        int CataRows;

        /// <summary>
        /// CurrentRadioButton is public, and the constructor never assigns it. It stays null until
        /// another part of the form sets it.
        /// </summary>
        public System.Windows.Forms.RadioButton CurrentRadioButton;
        string menufilterstr;

        /// <summary>
        /// roleback, gNextCategory and CurCatagotyMenuItemName are not set in the constructor, so
        /// they hold their type defaults: false, 0 and null.
        /// </summary>
        bool roleback;
        string CurCatagotyMenuItemName;

        System.Windows.Forms.RadioButton CurrentCataRd;

        int gNextCategory;

        System.Collections.ArrayList dishindexlist; //store the dish index in combo
        double dchargeamount;//dcharge+dcharge*taxrate

        /// <summary>
        /// Declaration initialisers such as "= 0" run before the constructor body, and the
        /// constructor then sets these same fields to zero again.
        /// </summary>
        public double Discount = 0; //for master dish happening in calculation (percent'value)

        private double PayableSum = 0; //before subtracting Discount/Coupon
        private double taxamount = 0;  //for three tax amount

        private double tipAmt = 0;

        /// <summary>
        /// These three totals are internal, so other classes in the same assembly can read and
        /// change them.
        /// </summary>
        internal double dGratuity = 0;
        internal double dcharge = 0;
        internal double PayableTax = 0;

        /// <summary>
        /// Assigned a new creditNFC object in the constructor.
        /// </summary>
        private creditNFC myCredSaleInfoNFC;
        private string mGiftCardNo = string.Empty;
        /// <summary>
        /// scheduletime is not assigned in the constructor. It holds DateTime's default value until
        /// something sets it.
        /// </summary>
        private DateTime scheduletime;

        /// <summary>
        /// index and timerIndex are both reset to 0 in the constructor.
        /// </summary>
        int index;
        int timerIndex;

        /// <summary>
        /// The fields below hold the form's controls. The palCash loop in the constructor is the
        /// one place here that reads any of them.
        /// </summary>
        private System.Windows.Forms.Button btExit;
        private System.Windows.Forms.Panel palSection;
        private System.Windows.Forms.Panel palCata;
        private System.Windows.Forms.Panel Pnlist;
        private System.Windows.Forms.Label lbinfo;
        private System.Windows.Forms.Label lbOrderType;
        internal System.Windows.Forms.Button BtLang;
        internal System.Windows.Forms.Button bnspecial;
        internal System.Windows.Forms.Button bnsendall;
        internal System.Windows.Forms.Button bnCustomer;
        internal System.Windows.Forms.Button BtMinsOne;
        internal System.Windows.Forms.Button BtAddOne;
        private System.Windows.Forms.Button bndn;
        private System.Windows.Forms.Button bnUp;
        private System.Windows.Forms.Panel palPrice;
        internal System.Windows.Forms.Label ltTax;
        private System.Windows.Forms.Label lbconclusion;
        internal System.Windows.Forms.Label ltTip;
        internal System.Windows.Forms.Label ltSubtotal;
        internal System.Windows.Forms.Label ltTotal;
        internal System.Windows.Forms.Label lblTipDel;
        internal System.Windows.Forms.Label lblTax;
        internal System.Windows.Forms.Label lblSubtotal;
        internal System.Windows.Forms.Button btOphide;
        private System.Windows.Forms.Button btnSubst;
        internal System.Windows.Forms.Button bnPrtCheck;
        internal System.Windows.Forms.Button bnChangeOrderType;
        internal System.Windows.Forms.Button btnPay;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button bnSpSpecial;
        internal System.Windows.Forms.Button bnAddSpDish;
        internal System.Windows.Forms.Button btnPrint;
        internal System.Windows.Forms.Button bnClear;
        internal System.Windows.Forms.TextBox Txtdishcode;
        internal System.Windows.Forms.Button btnQuick;
        internal System.Windows.Forms.Button bnSplitPackager;
        internal System.Windows.Forms.Button bnShowSp;
        private System.Windows.Forms.Button bnReall;
        internal System.Windows.Forms.TextBox TextBoxQuickCasher;
        internal System.Windows.Forms.Button ButtonQuickCasherInput;
        private NorraRo.PosControl.NumKeyMin numKeyMin1;
        private NorraRo.PosControl.NumKeyCode numKeyCode1;
        private System.Windows.Forms.Button bnnecat;
        private System.Windows.Forms.Button bnpvcat;
        internal System.Windows.Forms.Panel plSubMenu;
        internal System.Windows.Forms.Button bnnemenu;
        internal System.Windows.Forms.Button bnpvmenu;
        internal System.Windows.Forms.Button btnSpNextPage;
        internal System.Windows.Forms.Button btnSpPrevPage;
        internal System.Windows.Forms.Panel plSpecialEdit;
        internal System.Windows.Forms.Panel plsp;
        internal System.Windows.Forms.TextBox txtSearch;
        internal System.Windows.Forms.Button btnSpCat1;
        internal System.Windows.Forms.Button btnSpcat3;
        internal System.Windows.Forms.Button btnSpCat2;
        internal System.Windows.Forms.Button btnSpCat4;
        internal System.Windows.Forms.Button btnSpCatNext;
        internal System.Windows.Forms.Button btnSpCatPrev;
        internal System.Windows.Forms.Button btremove;
        internal System.Windows.Forms.Button btSpHide;
        internal System.Windows.Forms.Button bnShowall;
        internal System.Windows.Forms.Button btnSpPrice;
        internal System.Windows.Forms.Button btSpNextPage;
        internal System.Windows.Forms.Button btSpPrevPage;
        internal System.Windows.Forms.Button bnKeyIn;
        internal System.Windows.Forms.Button btnSpQuan;
        internal System.Windows.Forms.RadioButton rtbAdd;
        internal System.Windows.Forms.RadioButton rtbadd3;
        internal System.Windows.Forms.RadioButton rtbw;
        internal System.Windows.Forms.RadioButton rtbsub2;
        internal System.Windows.Forms.RadioButton rtbOnly;
        internal System.Windows.Forms.RadioButton rtbEmpty;
        internal System.Windows.Forms.RadioButton rdnormal;
        internal System.Windows.Forms.RadioButton rtbadd2;
        internal System.Windows.Forms.RadioButton rtbsub;
        private System.Windows.Forms.Label lbItems;
        private System.Windows.Forms.Panel palListEd;
        private System.Windows.Forms.Panel palQcash;
        private System.Windows.Forms.Label lbQcash;
        private System.Windows.Forms.Panel palShow;
        private System.Windows.Forms.Panel palQinput;
        internal System.Windows.Forms.Button btQIHide;
        internal System.Windows.Forms.Button btQinput;
        internal System.Windows.Forms.Button btOp;
        private System.Windows.Forms.Panel palOp;
        internal System.Windows.Forms.Button btNewOrder;
        internal System.Windows.Forms.Button btOpenOrder;
        private System.Windows.Forms.Panel palSaleOp;
        private System.Windows.Forms.Panel palSystem;
        internal System.Windows.Forms.Label ltdcharge;
        internal System.Windows.Forms.Label ltDisc;
        internal System.Windows.Forms.Label lblDiscountNew;
        internal System.Windows.Forms.Label lblDelievery;
        private System.Windows.Forms.Panel palPay;
        private NumKey numKey2;
        internal System.Windows.Forms.GroupBox GBconfirm;
        internal System.Windows.Forms.CheckBox chkReceipt;
        internal System.Windows.Forms.TextBox txtchange;
        internal System.Windows.Forms.Label lbchange;
        internal System.Windows.Forms.Button bnconfirm;
        internal System.Windows.Forms.Button Button22;
        internal System.Windows.Forms.RadioButton rdPrev;
        internal System.Windows.Forms.RadioButton rdKeyed;
        internal System.Windows.Forms.RadioButton rdswiped;
        internal System.Windows.Forms.RadioButton radioButton1;
        internal System.Windows.Forms.RadioButton radioButton2;
        internal System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Panel palPayConf;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox txtinput;
        private System.Windows.Forms.RadioButton rdCash;
        private System.Windows.Forms.RadioButton rdDis;
        private System.Windows.Forms.RadioButton rdAm;
        private System.Windows.Forms.RadioButton rdMaster;
        private System.Windows.Forms.RadioButton rdvisa;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel palCredMethod;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.TextBox txtUnPaid;
        internal System.Windows.Forms.CheckBox chkPaytaxable;
        internal System.Windows.Forms.Button btdishhide;
        internal System.Windows.Forms.Button btdishclear;
        internal System.Windows.Forms.TabControl tabCredMethod;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.RadioButton rdPPrev;
        internal System.Windows.Forms.RadioButton rdPKeyed;
        internal System.Windows.Forms.RadioButton rdPswiped;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.RadioButton rdSPrev;
        internal System.Windows.Forms.RadioButton rdSKeyed;
        internal System.Windows.Forms.RadioButton rdSSwiped;
        internal System.Windows.Forms.CheckBox chkTerminalPay;
        internal System.Windows.Forms.Button btOrderType;
        internal System.Windows.Forms.Button bnWaiter;
        internal System.Windows.Forms.Button bnManage;
        private System.Windows.Forms.Label lbMini;
        /// <summary>
        /// These Timer fields are only declared here. This constructor never starts them or sets
        /// their intervals.
        /// </summary>
        private System.Windows.Forms.Timer AutoPhone;
        private System.Windows.Forms.Timer TimerHidepal;
        private System.Windows.Forms.Label lbWaiter;
        private System.Windows.Forms.Panel palQuickCashier;
        private System.Windows.Forms.GroupBox gbOrderType;
        internal System.Windows.Forms.Button btMap;
        internal System.Windows.Forms.Button btCashdrawer;
        private System.Windows.Forms.Label lbcopy;
        private System.Windows.Forms.Label lbcopy2;
        internal System.Windows.Forms.Button btQuickCashier;
        internal System.Windows.Forms.Button btQcHide;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbQinput;
        internal System.Windows.Forms.Button btdn;
        internal System.Windows.Forms.Button btup;
        internal System.Windows.Forms.Button btnCashierLogin;
        internal System.Windows.Forms.Button btTable;
        private System.Windows.Forms.RadioButton rdGift;
        private System.Windows.Forms.Label vipno;
        internal System.Windows.Forms.Button bnUseVIPCard;
        internal System.Windows.Forms.Button btDellAllDish;
        internal System.Windows.Forms.Button BtSchedulePrint;
        private System.Windows.Forms.Button btTimeCard;
        internal System.Windows.Forms.Button btExtMenu;
        private System.Windows.Forms.Panel palExtMenu;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Button btExthide;
        private System.Windows.Forms.Timer timerHideExtMenu;
        private System.Windows.Forms.PictureBox pictCustomer;
        private System.Windows.Forms.Panel PnListbk;
        internal System.Windows.Forms.Button btSendSelect;
        /// <summary>
        /// ckMultiSelect is protected rather than private, so a derived form can reach it. The
        /// MultiSelect flag, set false in the constructor, is a separate bool.
        /// </summary>
        protected System.Windows.Forms.CheckBox ckMultiSelect;
        private System.Windows.Forms.Timer timertable;
        internal System.Windows.Forms.Button btSaveOrder;
        private System.Windows.Forms.Timer AutoClose;
        private System.Windows.Forms.GroupBox gbQSpTxt;
        internal System.Windows.Forms.TextBox txtQSpTxt;
        internal System.Windows.Forms.Button btQSpTxt;
        internal System.Windows.Forms.Button btEnCn;
        private System.Windows.Forms.Button btKeyboard;
        private Keyboardmini keyboard1;
        private System.Windows.Forms.Panel palSpFee;
        internal System.Windows.Forms.Button btSpFee;
        internal System.Windows.Forms.Button btSpFeeHide;
        private NorraRo.PosControl.NumKey numKey1;
        private System.Windows.Forms.GroupBox gbSpFee;
        private System.Windows.Forms.RadioButton rdCheck;
        private System.Windows.Forms.RadioButton rdHouse;
        internal System.Windows.Forms.Button btCashPayOut;
        internal System.Windows.Forms.Button btSplitOrder;
        internal System.Windows.Forms.Button button1;
        internal System.Windows.Forms.Button btSubOrderTag;
        internal System.Windows.Forms.Button btAllSplitTag;
        private System.Windows.Forms.Panel palSubSplitTag;
        internal System.Windows.Forms.Button btSubSplitTagHide;
        private System.Windows.Forms.Label lbTagNum;
        private System.Windows.Forms.Label lbTagTotal;
        private System.Windows.Forms.Label lbTagTxt;
        private System.Windows.Forms.Label lbDishName;
        private System.Windows.Forms.Label lbTagDish;
        internal System.Windows.Forms.TextBox txtSplitID;
        private System.Windows.Forms.Label lbTagID;
        internal System.Windows.Forms.Button btChangID;
        private System.Windows.Forms.Panel palSplitList;
        protected System.Windows.Forms.Button bnNextPage;
        protected System.Windows.Forms.Button btnPrevPage;
        private NorraRo.PosControl.NumKey numKey3;
        internal System.Windows.Forms.Button btRemoveTag;
        private System.Windows.Forms.Panel palMenu;
        /// <summary>
        /// Forty-four menu buttons, bn0 to bn43, are declared as separate fields. They are not in
        /// numeric order.
        /// </summary>
        private System.Windows.Forms.Button bn1;
        private System.Windows.Forms.Button bn4;
        private System.Windows.Forms.Button bn3;
        private System.Windows.Forms.Button bn2;
        private System.Windows.Forms.Button bn36;
        private System.Windows.Forms.Button bn35;
        private System.Windows.Forms.Button bn34;
        private System.Windows.Forms.Button bn33;
        private System.Windows.Forms.Button bn32;
        private System.Windows.Forms.Button bn31;
        private System.Windows.Forms.Button bn30;
        private System.Windows.Forms.Button bn29;
        private System.Windows.Forms.Button bn28;
        private System.Windows.Forms.Button bn27;
        private System.Windows.Forms.Button bn26;
        private System.Windows.Forms.Button bn25;
        private System.Windows.Forms.Button bn24;
        private System.Windows.Forms.Button bn23;
        private System.Windows.Forms.Button bn22;
        private System.Windows.Forms.Button bn21;
        private System.Windows.Forms.Button bn20;
        private System.Windows.Forms.Button bn19;
        private System.Windows.Forms.Button bn18;
        private System.Windows.Forms.Button bn17;
        private System.Windows.Forms.Button bn16;
        private System.Windows.Forms.Button bn15;
        private System.Windows.Forms.Button bn14;
        private System.Windows.Forms.Button bn13;
        private System.Windows.Forms.Button bn12;
        private System.Windows.Forms.Button bn11;
        private System.Windows.Forms.Button bn10;
        private System.Windows.Forms.Button bn9;
        private System.Windows.Forms.Button bn8;
        private System.Windows.Forms.Button bn7;
        private System.Windows.Forms.Button bn6;
        private System.Windows.Forms.Button bn5;
        private System.Windows.Forms.Button bn0;
        private System.Windows.Forms.Button bn43;
        private System.Windows.Forms.Button bn42;
        private System.Windows.Forms.Button bn41;
        private System.Windows.Forms.Button bn40;
        private System.Windows.Forms.Button bn39;
        private System.Windows.Forms.Button bn38;
        private System.Windows.Forms.Button bn37;
        /// <summary>
        /// Twelve section radio buttons, Section0 to Section11, are declared as separate fields.
        /// </summary>
        internal System.Windows.Forms.RadioButton Section1;
        internal System.Windows.Forms.RadioButton Section0;
        internal System.Windows.Forms.RadioButton Section11;
        internal System.Windows.Forms.RadioButton Section10;
        internal System.Windows.Forms.RadioButton Section9;
        internal System.Windows.Forms.RadioButton Section8;
        internal System.Windows.Forms.RadioButton Section7;
        internal System.Windows.Forms.RadioButton Section6;
        internal System.Windows.Forms.RadioButton Section5;
        internal System.Windows.Forms.RadioButton Section4;
        internal System.Windows.Forms.RadioButton Section3;
        internal System.Windows.Forms.RadioButton Section2;
        /// <summary>
        /// Thirty-four category radio buttons, Ca0 to Ca33, are declared as separate fields, also
        /// not in numeric order.
        /// </summary>
        internal System.Windows.Forms.RadioButton Ca1;
        internal System.Windows.Forms.RadioButton Ca0;
        internal System.Windows.Forms.RadioButton Ca17;
        internal System.Windows.Forms.RadioButton Ca16;
        internal System.Windows.Forms.RadioButton Ca15;
        internal System.Windows.Forms.RadioButton Ca14;
        internal System.Windows.Forms.RadioButton Ca13;
        internal System.Windows.Forms.RadioButton Ca12;
        internal System.Windows.Forms.RadioButton Ca11;
        internal System.Windows.Forms.RadioButton Ca10;
        internal System.Windows.Forms.RadioButton Ca9;
        internal System.Windows.Forms.RadioButton Ca8;
        internal System.Windows.Forms.RadioButton Ca7;
        internal System.Windows.Forms.RadioButton Ca6;
        internal System.Windows.Forms.RadioButton Ca5;
        internal System.Windows.Forms.RadioButton Ca4;
        internal System.Windows.Forms.RadioButton Ca3;
        internal System.Windows.Forms.RadioButton Ca2;
        internal System.Windows.Forms.RadioButton Ca25;
        internal System.Windows.Forms.RadioButton Ca24;
        internal System.Windows.Forms.RadioButton Ca23;
        internal System.Windows.Forms.RadioButton Ca22;
        internal System.Windows.Forms.RadioButton Ca21;
        internal System.Windows.Forms.RadioButton Ca20;
        internal System.Windows.Forms.RadioButton Ca19;
        internal System.Windows.Forms.RadioButton Ca18;
        internal System.Windows.Forms.RadioButton Ca33;
        internal System.Windows.Forms.RadioButton Ca32;
        internal System.Windows.Forms.RadioButton Ca31;
        internal System.Windows.Forms.RadioButton Ca30;
        internal System.Windows.Forms.RadioButton Ca29;
        internal System.Windows.Forms.RadioButton Ca28;
        internal System.Windows.Forms.RadioButton Ca27;
        internal System.Windows.Forms.RadioButton Ca26;
        private System.Windows.Forms.Panel palQuickSp;
        /// <summary>
        /// palCash is the panel whose child controls the constructor checks against the
        /// PanelCashDisableButton setting.
        /// </summary>
        private System.Windows.Forms.Panel palCash;
        private System.Windows.Forms.Button btC90;
        private System.Windows.Forms.Button btC80;
        private System.Windows.Forms.Button btC70;
        private System.Windows.Forms.Button btC60;
        private System.Windows.Forms.Button btC50;
        private System.Windows.Forms.Button btC40;
        private System.Windows.Forms.Button btC30;
        private System.Windows.Forms.Button btC20;
        private System.Windows.Forms.Button btC10;
        private System.Windows.Forms.Button btC120;
        private System.Windows.Forms.Button btC110;
        private System.Windows.Forms.Button btC100;
        internal System.Windows.Forms.CheckBox chOtherCharge;
        private System.Windows.Forms.Panel palCash2;
        /// <summary>
        /// Five more cash buttons, bnC5 to bnC100, declared in a separate group from the btC10 to
        /// btC120 fields above.
        /// </summary>
        private System.Windows.Forms.Button bnC100;
        private System.Windows.Forms.Button bnC50;
        private System.Windows.Forms.Button bnC20;
        private System.Windows.Forms.Button bnC10;
        private System.Windows.Forms.Button bnC5;
        private System.Windows.Forms.Timer AutoCreditSwpie;
        private System.Windows.Forms.Button BnAddOne;
        private System.Windows.Forms.Button BnMinsOne;
        private System.Windows.Forms.Panel paNFCMethod;
        private System.Windows.Forms.RadioButton rdDebit;
        private System.Windows.Forms.RadioButton rdCredit;
        private System.Windows.Forms.Panel palSpecialList;
        private System.Windows.Forms.Button btsplistnx;
        private System.Windows.Forms.Button btsplistpv;
        private System.Windows.Forms.Label spListDishName;
        internal System.Windows.Forms.Button spListHide;
        private System.Windows.Forms.GroupBox SpecialList;
        private System.Windows.Forms.TextBox txtPayInput;
        internal System.Windows.Forms.Button btDishDisc;
        private System.Windows.Forms.Button btUnFreeDish;
        private System.Windows.Forms.Button btFreeDish;
        internal System.Windows.Forms.Button btSetQty;
        internal System.Windows.Forms.Button btUnVoid;
        internal System.Windows.Forms.Button btUnVoidAll;
        internal System.Windows.Forms.CheckBox chkCoupon;
        internal System.Windows.Forms.Button btodtype6;
        internal System.Windows.Forms.Button btodtype5;
        internal System.Windows.Forms.Button btodtype4;
        internal System.Windows.Forms.Button btodtype3;
        internal System.Windows.Forms.Button btodtype2;
        internal System.Windows.Forms.Button btodtype1;
        internal System.Windows.Forms.Button btodtype0;
        private System.Windows.Forms.Timer timerCata;
        internal System.Windows.Forms.Button btspecial;
        private System.Windows.Forms.Panel palChange;
        internal System.Windows.Forms.Button btChangeOK;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Timer timerChange;
        private System.Windows.Forms.Timer AutoCashPay;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// chAutoPopup and chPopup use the project's own myCheckBox control, not the standard
        /// CheckBox.
        /// </summary>
        private NorraRo.PosControl.myCheckBox chAutoPopup;
        private NorraRo.PosControl.myCheckBox chPopup;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btPreSPTxt;
        private System.Windows.Forms.RadioButton rdbedit;
        private System.Windows.Forms.RadioButton rdClub;
        private System.Windows.Forms.RadioButton rdCompl;
        private System.Windows.Forms.RadioButton rdCart;
        private System.Windows.Forms.GroupBox ExtPaygB;
        internal System.Windows.Forms.Button btSumDishQty;
        private System.Windows.Forms.Timer timer200;
        private System.Windows.Forms.Panel palPopupSpEdit;
        private System.Windows.Forms.Button btEmpDish;
        private System.Windows.Forms.Panel panel_map;
        protected System.Windows.Forms.Button btmap_hide;
        private System.Windows.Forms.PictureBox pict_QRCode;
        private System.Windows.Forms.Panel palQuickSp2;
    }
}
