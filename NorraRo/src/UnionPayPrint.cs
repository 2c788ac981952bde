/*
 * Builds and prints receipts for several orders settled together: a combined check of each order's
 * dishes and caller-supplied totals, card slips, a pre-authorisation slip and a gift card slip.
 * Each layout is collected as rows through Common.PrintModule.AddData, then drawn on a spooled
 * page by PrintData or sent to a raw port by CNN.PrintData, as ESCModePrinter decides. A
 * constructor fixes the rows, payment, change, print time and heading; a public entry point loads
 * dtTemp or GiftDT, sets PrintCheckNum and starts the build. Card and gift slips read order type
 * and table fields that only the check builders set.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace NorraRo
{
    public class UnionPayPrint
    {


        /// <summary>
        /// Fixed fonts for lines that do not follow the configured check or credit fonts. Index 0
        /// sets the restaurant name on the card, pre-authorisation and gift slips. Index 1 sets the
        /// blank spacer lines, the price tag lines and the split-bag marker. Index 3 sets most
        /// lines of the fixed-font card slip, whose sizes are also literal numbers rather than
        /// settings.
        /// </summary>
        private string[] FontName = new string[] { "Tw Cen MT", "GulimChe", "NSimSun", "Consolas" };     //打印字体  2010-11-1 增加英语字体   GulimChe  2010-12-9 NSimSun
        /// <summary>
        /// The order rows handed to the constructor, one per order in the group. The constructor
        /// and check builders read OrderID, TodaysID, Ordertype, Timstamp, Tables, WaiterID,
        /// CustomerID and OtherCharge from each row, so every row must carry those columns. The
        /// whole array is also passed to CNN.getOrderPaidAmount and CNN.getOrderPaidDt to find
        /// payments already recorded.
        /// </summary>
        private DataRow[] printDataRows;
        /// <summary>
        /// Taken once from the server clock in the constructor. Every copy and every slip printed
        /// by one instance therefore shows the same time, however long printing takes or however
        /// many copies are made.
        /// </summary>
        private DateTime printtime;
        /// <summary>
        /// OrderID through WaiterID are working values. The check loops overwrite them for each
        /// order in turn, so after a check they describe the last order printed. Before any check
        /// has run they keep what the constructor left: OrderID -1, TodaysID 0, OrderType 0, a null
        /// TableStr and the first order's waiter.
        /// </summary>
        private int OrderID = -1;
        private int TodaysID = 0;
        private int OrderType;
        private DateTime orderTime;
        private string TableStr;
        private int WaiterID = -1;
        /// <summary>
        /// Filled by reference through CNN.GetCustomerInfo for each order that prints a customer
        /// line. Only cname and cphone reach the receipt; the other parts are fetched along with
        /// them.
        /// </summary>
        private string cname;
        private string cphone;
        private string cnote;
        private string caddr;
        private string ccity;
        private string czip;
        private int iTotalCustomer = 0;
        /// <summary>
        /// -1 means no customer and suppresses the customer line. The constructor takes the first
        /// order's CustomerID, and each check loop replaces it with the current order's. It is
        /// passed by reference to GetCustomerInfo, so that call may also change it.
        /// </summary>
        private int cid = -1;

        /// <summary>
        /// Text placed right after a printed quantity. It is "X" when the XAfterNumber preference
        /// is true and empty otherwise, so a quantity of 3 prints as "3X " or "3 " before the dish
        /// name.
        /// </summary>
        private string AfterNumber;

        /// <summary>
        /// Holds the detail rows of the order being printed as untyped objects, which the dish loop
        /// casts back to DataRow. Every element must therefore be a DataRow. It is replaced by a
        /// new list for each order, so rows never carry over between orders.
        /// </summary>
        private ArrayList gblpackagerow = new ArrayList();

        /// <summary>
        /// The amount tendered and the change for this payment, exactly as passed in. They feed
        /// only the Payment and Change lines; the Paid by lines and the Unpaid Balance come from
        /// stored payments instead.
        /// </summary>
        private double thisPayAmount = 0;
        private double thisChange = 0;

        /// <summary>
        /// Set by the caller after construction and before printing. Only the Discount label reads
        /// it, through addPercentageDiscount, so it changes the label text and never any amount.
        /// Zero leaves the label bare.
        /// </summary>
        public double discountPercentage = 0.0;

        public double couponAmount = 0.0;

        /// <summary>
        /// Every element must be a Coupon, because countCouponFee casts each one in its foreach
        /// loop and a different type would throw there.
        /// </summary>
        public System.Collections.ArrayList CouponList = new System.Collections.ArrayList();

        /// <summary>
        /// The 250 default stays in force only with the parameterless constructor; the other
        /// constructors replace it with the PrintAreaWidth setting. Dish line layout, name cutting,
        /// price padding and the measuring bitmap of the raw check all use this width.
        /// </summary>
        private int PrintAreaWidth = 250;   // 默认打印宽度250 2010-12-9
        /// <summary>
        /// Copy number, starting at 1. Entry points set it before each build. Builders treat 1 as
        /// the copy that gets the signature line and the merchant label decision, and any other
        /// value as the customer copy.
        /// </summary>
        private int PrintCheckNum = 1;

        //2012-08-28 add 客户签字POS版
        //2012-09-11 电子菜单打印客户签单也需要调用此方法
        public int paymenttype = 0; //支付方式
        /// <summary>
        /// The invoice being printed, set by printCashReceipt, printCreditReceipt or
        /// printPreCreditReceipt. The card slips embed it in the signature capture tag line, and it
        /// stays -1 when none of those has run.
        /// </summary>
        private int InvoiceID = -1; //账单号
        /// <summary>
        /// Printed under the signature line when it is not empty and NoPrintSignatureName is off.
        /// printCreditReceipt and printPreCreditReceipt set it from their argument; otherwise it
        /// stays empty and no name line prints.
        /// </summary>
        private string CreditHolder = String.Empty; //信用卡制卡人


        /// <summary>
        /// Card transaction rows for the current invoice, filled by printCreditReceipt or
        /// printPreCreditReceipt through TableFill. Every card slip builder reads only row 0, so
        /// they must run after one of those fills has found at least one row.
        /// </summary>
        DataTable dtTemp = new DataTable();

        //礼品卡打印(外卖打印机)
        DataTable GiftDT = new DataTable();

        /// <summary>
        /// Four spaces set before every extra and before the carried-over part of a dish name that
        /// is too wide, so continuation lines sit indented under the dish line they belong to.
        /// </summary>
        private string strBlankBeforeSpec = "    "; //菜品特殊要求打印缩进indent空格数
        /// <summary>
        /// Combined totals for all orders in the group. Only the nine-argument constructor sets
        /// them, so with the three-argument constructor Sub Total, Tax, Total, the unpaid test and
        /// the tip guide all work from 0, and only AllOtherCharge, summed from the rows, has a
        /// value.
        /// </summary>
        private double AllOrderTotal = 0, //欲打印订单包含的所有subtotal和
            AllDcharge = 0,//欲打印订单包含的所有Dcharge和
            AllDiscount = 0,//欲打印订单包含的所有Discount和
            AllTax = 0,//欲打印订单包含的所有Tax和 ，2012-09-27 加入Canada版双税制
            AllTip = 0, //欲打印订单包含的所有Tip和
            AllSubTotal = 0,
            AllOtherCharge = 0;
        public PageSettings PageValue = new PageSettings();

        /// <summary>
        /// Heading of order numbers shown on the card and gift slips in place of a single order
        /// number. The constructor builds it with no spaces between orders, as "#12#13".
        /// printPreCreditReceipt rebuilds it from the invoice's own order list.
        /// </summary>
        private string UnionOrdersID = "";
  
        /// <summary>
        /// Leaves every order field at its default: no rows, width 250, WaiterID -1, customer -1
        /// and an empty heading. The check builders loop over printDataRows, so printing a check
        /// needs one of the other constructors.
        /// </summary>
        public UnionPayPrint()
        {
        }

        /// <summary>
        /// Reads setup that every receipt shares before anything is printed: the employee table,
        /// the print width, the package printer, the server time and the quantity suffix. It then
        /// walks the rows once to build the joined heading, take the first waiter and customer, and
        /// sum the other charges.
        /// </summary>
        public UnionPayPrint(DataRow[] myDataRows, double PayAmount, double change)
        {
            printDataRows = myDataRows;
            thisPayAmount = PayAmount;
            thisChange = change;

            // The employee table is loaded before any receipt is built, because the waiter name
            // lookups read it.
            if (CNN.emdatatable.Rows.Count == 0) MainLib.loadEMtable();

            // PrintAreaWidth is the pixel width that every alignment and cut in this class
            // measures against.
            PrintAreaWidth = CNN.intConfig("PrintAreaWidth");     //  2010-12-9
            // This writes a CNN member shared with the rest of the program, not a field of this
            // instance. Every later reader of CNN.bagprinter, including the pre-authorisation
            // routing at the end of CreditReceiptPrePrint, sees the PackagePrinterID value set
            // here.
            CNN.bagprinter = CNN.intConfig("PackagePrinterID");     //  2011-04-02

            printtime = MainLib.GetServerDateTime();

            PageValue.Margins.Left = 0;

            if (CNN.GetBoolean(CNN.getPreContent("XAfterNumber")))
            {
                AfterNumber = "X";
            }
            else
            {
                AfterNumber = "";
            }

            // The orders' today's numbers are joined into one heading, with their split marks,
            // such as "#12#13a". The credit and gift card slips print this in place of a single
            // order number.
            UnionOrdersID = "";
            AllOtherCharge = 0;
            //2012-05-12 多订单打印优化修改
            foreach (DataRow m in myDataRows)
            {
                // The split mark is added only when one of the two old-style split options is on;
                // with both off, each order contributes just "#" and its today's number to the
                // heading.
                string suborderflag = "";
                if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                {
                    // SplitFromList gives the split chain for the order, and getSplitChr turns
                    // that chain into the mark written straight after the number, such as the
                    // letter in "#13a".
                    string mysplitFromList = CNN.SplitFromList(Convert.ToInt32(m["OrderID"]));
                    suborderflag = CNN.getSplitChr(Convert.ToInt32(m["OrderID"]), mysplitFromList);
                }
                UnionOrdersID += "#" + m["TodaysID"].ToString().Trim() + suborderflag;

                // Waiter and customer come from the first order only. Orders paid together are
                // expected to share one customer.
                if (WaiterID == -1) WaiterID = Convert.ToInt32(m["WaiterID"]);
                if (cid == -1) cid = Convert.ToInt32(m["CustomerID"]); //同一桌子的多订单客人ID相同，任选一个客人ID
                // Other charges are summed over all the orders here. The constructor taking totals
                // does not pass this value in.
                AllOtherCharge += Convert.ToDouble(m["OtherCharge"]); //2012-09-19 其他费用导致POS，打印程序总额不符
            }
        }

        /// <summary>
        /// The combined totals are supplied by the caller, not worked out from the rows. The
        /// receipt prints them as given, while dish lines are calculated from the detail rows.
        /// </summary>
        public UnionPayPrint(DataRow[] myDataRows, double PayAmount, double change, double AllSubTotal, double AllOrderTotal, double AllDcharge, double All_Discount, double AllTax, double All_Tip)
            : this(myDataRows, PayAmount, change)
        {
            // The chained three-argument constructor has already run by now, including the
            // AllOtherCharge sum and the heading, so these assignments only fill totals that would
            // otherwise stay at 0.
            this.AllSubTotal = AllSubTotal;
            this.AllOrderTotal = AllOrderTotal;
            this.AllDcharge = AllDcharge;
            this.AllDiscount = All_Discount;
            this.AllTax = AllTax;
            this.AllTip = All_Tip;
        }

        /// <summary>
        /// Entry point for the check. It prints CheckPrintCount copies through prtCashReceipt, each
        /// built from scratch, so every setting, payment and customer lookup is read again for each
        /// copy.
        /// </summary>
        public void printCashReceipt(int InvoiceID)
        {
            this.InvoiceID = InvoiceID;

            int checkPrintCount = CNN.intConfig("CheckPrintCount");
            // A missing or zero CheckPrintCount still prints one copy.
            if (checkPrintCount < 1)
            {
                checkPrintCount = 1;
            }

            // Copy numbers run from 1 to checkPrintCount. With 3 copies, copy 1 gets the signature
            // line and a blank label, while copies 2 and 3 both carry the customer-copy label.
            for (int i = 1; i <= checkPrintCount; i++)
            {
                // PrintCheckNum tells the page handler which copy it is building, for the merchant
                // or customer label and the signature line.
                PrintCheckNum = i;
                prtCashReceipt();
            }
        }

        /// <summary>
        /// Chooses the output path for one check copy. Any exception raised here, or inside the
        /// page handler that pd.Print runs, ends in the empty catch below, so that copy is not
        /// printed and no further message appears.
        /// </summary>
        private void prtCashReceipt()
        {
            try
            {
                // A printer index outside the printer table means no check printer is set up. This
                // is reported, and nothing is printed.
                if (CNN.checkprinter > CNN.printertb.Rows.Count - 1 || CNN.checkprinter < 0)
                {
                    MessageBox.Show("PrintID: " + CNN.checkprinter + " not found.");
                    return;
                }

                // With ESCModePrinter on, the copy is built and written straight to the port
                // stored in the printer table's PrinterPort column, without a PrintDocument or the
                // Windows spooler.
                if (CNN.boolConfig("ESCModePrinter"))
                {
                    CashReceipt2b_Printer(CNN.printertb.Rows[CNN.checkprinter]["PrinterPort"].ToString());
                }
                else
                {
 
                    // Without raw printer mode, the receipt goes through the Windows spooler.
                    // StandardPrintController prints without showing a progress dialog.
                    PrintDocument pd = new PrintDocument();

                    try
                    {
                        pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString();
                    }
                    catch (Exception)
                    {
                        // The message is modal, so the code waits here until the user closes it,
                        // and only then does the validity test below decide whether anything
                        // prints.
                        frmShowMess aa = new frmShowMess("Printer is not available, please contact with supporter", true);
                        aa.ShowDialog();
                        aa.Dispose();
                    }
                    // A failed or unknown printer name leaves the settings invalid, and then
                    // nothing is printed.
                    if (pd.PrinterSettings.IsValid)
                    {
                        pd.DocumentName = "CashReceipt";
                        pd.PrintController = new StandardPrintController();
                        // Each copy attaches CashReceipt_Printer to a new document, so one handler
                        // call builds that copy's whole page from the fields set so far.
                        pd.PrintPage += new PrintPageEventHandler(CashReceipt_Printer);
                        pd.Print();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Entry point for the card slip of one invoice. It loads the card transaction joined to
        /// its invoice and order into dtTemp, then prints two copies through prtCreditReceipt, both
        /// reading the same row 0.
        /// </summary>
        public void printCreditReceipt(int InvoiceID, string CreditHolder)
        {
            this.InvoiceID = InvoiceID;
            this.CreditHolder = CreditHolder;

            MyDBC MySqlDB = new MyDBC();
            // The join adds the invoice's order ID and tip and the order's today's number to every
            // card column. The fixed-font slip reads the tip column, while the order numbers on
            // every card slip come from UnionOrdersID.
            string selectSQLStr = "SELECT  credittransinfomps.*, invoice.orderid , invoice.tip,orders.todaysid  FROM  credittransinfomps, invoice  ,orders  where  credittransinfomps.InvoiceID = "
                + InvoiceID + " and  credittransinfomps.InvoiceID =invoice.InvoiceID and orders.orderid = invoice.orderid";
            // dtTemp is a field, so the slip handlers read this invoice's card row from it.
            MySqlDB.TableFill(MySqlDB.Mysqlconn, selectSQLStr, ref dtTemp);
            // The connection is closed and disposed right after the fill, so the slip builders
            // work only on the rows already copied into dtTemp.
            MySqlDB.Mysqlconn.Close();
            MySqlDB.Mysqlconn.Dispose();
            MySqlDB = null;
            // No card transaction for the invoice means no slip is printed.
            if (dtTemp.Rows.Count == 0) return;

            // Card slips always come in two copies, whatever CheckPrintCount is. The first is
            // labelled as the merchant's when CheckPrintCount is 2, or when CreditAPI is 1.
            PrintCheckNum = 1;
            prtCreditReceipt();
            PrintCheckNum = 2;
            prtCreditReceipt();
        }

        /// <summary>
        /// Uses the same printer index test as prtCashReceipt. The raw-port path always builds the
        /// configurable keyed-or-swiped layout, while the spooler path chooses between the
        /// fixed-font layout and the configurable one.
        /// </summary>
        private void prtCreditReceipt()
        {
            try
            {
                if (CNN.checkprinter > CNN.printertb.Rows.Count - 1 || CNN.checkprinter < 0)
                {
                    MessageBox.Show("PrintID: " + CNN.checkprinter + " not found.");
                    return;
                }

                if (CNN.boolConfig("ESCModePrinter"))
                {
                    CreditReceipt2b_Printer(CNN.printertb.Rows[CNN.checkprinter]["PrinterPort"].ToString());
                }
                else
                {
                    PrintDocument pd = new PrintDocument();

                    try
                    {
                        pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString();
                    }
                    catch (Exception)
                    {
                        frmShowMess aa = new frmShowMess("Printer is not available, please contact with supporter", true);
                        aa.ShowDialog();
                        aa.Dispose();
                    }
                    if (pd.PrinterSettings.IsValid)
                    {
                        pd.DocumentName = "CreditReceipt";
                        pd.PrintController = new StandardPrintController();
                        // CreditAPI 1 with NFCRecieptStyle 0 uses the fixed-font slip layout.
                        // Every other setup uses the configurable credit fonts.
                        if (CNN.CreditAPI == 1 && CNN.intConfig("NFCRecieptStyle") == 0)
                        {
                            pd.PrintPage += new PrintPageEventHandler(NFCCreditReceipt_Printer);
                        }
                        else
                        {
                            pd.PrintPage += new PrintPageEventHandler(CreditReceipt_Printer);
                        }
                        pd.Print();
                    }
                }
            }
            catch
            {
            }
        }

        // 打印小票
        private void CashReceipt_Printer(object sender, PrintPageEventArgs e)
        {
            // Page handler for one check copy. It walks every order in printDataRows, adding a
            // heading, table, customer, waiter and dish lines for each, then adds one block of
            // combined totals, payments, tip guide and copy label, and draws everything in a
            // single PrintData call.
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string strPrint, dishDesc, astr;
            bool isColor = false;

            // A small size-4 blank line opens the page before the restaurant name.
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            // The restaurant name is printed even when CheckNotPrtRestNameAddr hides the second
            // name, address, fax and email lines below it.
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, CNN.getPreFontName("check", "resname"), CNN.getPreFontSize("check", "resname"), CNN.getPreFontStyle("check", "resname"), CNN.getPreFontCenter("check", "resname"));
            
            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));
                // Unlike the second name, fax and email around it, AddressAndTelInfo is added
                // without an emptiness test whenever the address block is shown.
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            // printtime.ToString follows the current culture's date and time format. This check
            // does not consult 12HoursFormat, which only the fixed-font card slip and the gift
            // slips honour.
            Common.PrintModule.AddData(ref tbPrint, printtime.ToString(), CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));

            //order type (Dine in,booking,takeout...)

            strPrint = "   Union Pay ";
            // The heading is drawn in colour only when NeedPrintColor is on and TOGOPrintBlack is
            // off; the final true argument to AddData is that colour flag, and the other two
            // branches leave it out.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }


            // Despite its name, this sums dish quantities across all orders for the "Total #"
            // line. Prices are not added into it anywhere.
            double dShowTotalPrice = 0.0;
            int iTotalLen = Convert.ToInt32(CNN.PrintChrPix / 12);
            int iTotalLen1 = Convert.ToInt32(CNN.PrintChrPix / 12);


            // Each pass prints one order's block. Headings, table, customer, waiter and dish lines
            // repeat for every order, while the totals after the loop are printed once for the
            // whole group.
            foreach (DataRow m in printDataRows)
            {
                // These fields are overwritten for every order in turn. After the loop they hold
                // the last order's values, which the later sections of the receipt and the credit
                // slips read.
                OrderID = Convert.ToInt32(m["OrderID"]);
                TodaysID = Convert.ToInt32(m["TodaysID"]);
                OrderType = Convert.ToInt32(m["Ordertype"]);
                orderTime = Convert.ToDateTime(m["Timstamp"]);
                TableStr = m["Tables"].ToString();
                WaiterID = Convert.ToInt32(m["WaiterID"]);
                cid = Convert.ToInt32(m["CustomerID"]);
                // Extras for this order, loaded into a fresh table for every order. Each dish line
                // later selects its own extras from it by order ID and dish index.
                DataTable dtspeciallog = new DataTable();
                CNN.GetSpecialDetailInfo(OrderID, ref dtspeciallog);
                // SplitMode "1" marks an order split by amount. It changes the heading, turns on
                // the fallback to the parent's rows and puts every dish and extra price in the
                // "price/parts" form.
                string SplitMode = CNN.SplitMode(OrderID);
                string splitFrom = CNN.SplitFrom(OrderID);
                // An order that was never split has no parent. It is treated as its own parent, so
                // later lookups by splitFrom still return its own data.
                if (splitFrom == "") splitFrom = OrderID.ToString();
                // SplitNums counts the parent plus its split children, so a parent with 2 children
                // gives 3.
                int SplitNums = CNN.SplitNum(Convert.ToInt32(splitFrom)) + 1;
                // A parent fully split by amount has no detail rows left. Its extras and dishes
                // are then read from the parent order so that the receipt still lists them.
                if (SplitMode == "1" && dtspeciallog.Rows.Count == 0)      //2012-12-15 修复父单不打印特殊预期
                {
                    CNN.GetSpecialDetailInfo(Convert.ToInt32(splitFrom), ref dtspeciallog);
                }


                // TodaysIDincheck governs the whole per-order heading, split note included. With
                // it off, one order's dishes follow the previous order's after only the table,
                // customer, waiter and separator lines.
                if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);

                    string suborderflag = "";
                    if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                    {
                        string mysplitFromList = CNN.SplitFromList(OrderID);
                        suborderflag = CNN.getSplitChr(OrderID, mysplitFromList);
                    }
                    // Language "0" takes the English order type names; every other value,
                    // including the bilingual "2", takes the Chinese names. OrderType indexes the
                    // arrays directly, so it must be within their bounds.
                    if (CNN.getPreContent("PrintCheckLanguage") == "0")
                    {
                        astr = CNN.OrdertypesEn[OrderType] + "  #" + TodaysID.ToString().Trim() + suborderflag;
                    }
                    else
                    {
                        astr = CNN.OrdertypesCn[OrderType] + "  #" + TodaysID.ToString().Trim() + suborderflag;
                    }
                    // The order heading is always added with the colour flag set, whatever
                    // NeedPrintColor and TOGOPrintBlack say, unlike the fixed heading above.
                    Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);   //2010-12-2 Color

                    //n.n.n Edit 订单编号下增加显示拆单信息和支付信息
                    if (SplitMode == "1")
                    {
                        // The parent prints how many orders it was split into. A child prints the
                        // today's number of the parent it came from.
                        if (OrderID == Convert.ToInt32(splitFrom))
                        {
                            astr = "(Split by Amount to [" + SplitNums + "] orders";  //父订单金额分单
                        }
                        else
                        {
                            // getTodaysID looks up the parent's today's number, so a child split
                            // from order #12 shows "(Split by Amount from :#12)" under its own
                            // heading.
                            astr = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(splitFrom)) + ")";  //子订单金额分单
                        }
                        Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("check", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"), true);
                    }
                }

                #region Table and People
                // Table and party size print only for dine-in or buffet, AppEdition above 1, and a
                // non-empty table. iTotalCustomer stays 0 in this class, so the party size line
                // never prints.
                if (OrderType == 1 || OrderType == 4)  // dinein or buffet 
                {
                    // The table line needs AppEdition above 1 and a non-empty table string; a
                    // dine-in or buffet order failing either test prints neither table nor party
                    // size.
                    if (CNN.intConfig("AppEdition") > 1 && TableStr != "")
                    {
                        Common.PrintModule.AddData(ref tbPrint, "Table: " + TableStr, CNN.getPreFontName("check", "table"), CNN.getPreFontSize("check", "table"), CNN.getPreFontStyle("check", "table"), CNN.getPreFontCenter("check", "table"));
                        if (CNN.boolConfig("IfNeedHostFunction") && iTotalCustomer > 0)
                        {
                            Common.PrintModule.AddData(ref tbPrint, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("check", "person"), CNN.getPreFontSize("check", "person"), CNN.getPreFontStyle("check", "person"), CNN.getPreFontCenter("check", "person"));
                        }
                    }
                }
                if (OrderType == 4)
                {
                    DateTime currtime = MainLib.GetServerDateTime();
                    // The elapsed time compares the server clock with the order's Timstamp column.
                    // Only the Hours and Minutes parts are tested, so whole days in the span are
                    // not counted.
                    TimeSpan ts = currtime - orderTime;
                    // Within the first minute of a buffet the full time limit is shown. Exactly at
                    // the warning minute the remaining time is shown. At any other elapsed time no
                    // line prints.
                    if (ts.Hours == 0 && ts.Minutes <= 1)
                    {
                        Common.PrintModule.AddData(ref tbPrint, "Time Left: " + CNN.gBuffetTimeLimit + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                    }
                    else if (ts.Hours * 60 + ts.Minutes == CNN.gBuffetWarningTime)
                    {
                        // With a 90-minute limit and a 60-minute warning, an order exactly 60
                        // minutes old prints "Time Left: 30 minute(s)"; at 59 or 61 minutes
                        // nothing prints.
                        Common.PrintModule.AddData(ref tbPrint, "Time Left: " + (CNN.gBuffetTimeLimit - CNN.gBuffetWarningTime) + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                    }
                }
                #endregion

                #region Customer
                // Customer name and phone are skipped for order type 1. Other types print them
                // when the customer record has a name.
                if (cid > -1 && OrderType != 1)
                {
                    // dTotal is passed by value, so whatever GetCustomerInfo does with it is not
                    // seen here and it stays 0.0.
                    double dTotal = 0.0;
                    // cname and cphone must come back non-null, since Equals is called on them
                    // right after. cid goes by reference, so the lookup may change the value held
                    // for the next order.
                    CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, dTotal);
                    if (!cname.Equals(string.Empty))
                    {
                        // The phone is appended in brackets only when present, giving
                        // "Name(phone)" with no space, or just "Name" when the phone is empty.
                        astr = cphone.Equals(string.Empty) ? cname : (cname + "(" + cphone + ")");
                        Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("check", "CustName"));
                    }
                }
                #endregion

                //waiter name
                if (WaiterID != -1)
                {
                    // Rows.Find needs the employee table's primary key to be the ID. A waiter
                    // missing from the table gives a null row.
                    DataRow empRow = CNN.emdatatable.Rows.Find(WaiterID);
                    // An employee missing from the table still prints the role prefix from
                    // prtWaiterRole, followed by an empty name.
                    string strWaiter = empRow == null ? "" : empRow["fname"].ToString() + " " + empRow["lname"].ToString();
                    Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + strWaiter, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
                }
                Common.PrintModule.AddData(ref tbPrint, "----------------------------------", CNN.getPreFontName("check", "line3"), CNN.getPreFontSize("check", "line3"), CNN.getPreFontStyle("check", "line3"), CNN.getPreFontCenter("check", "line3"));


                DataRow subitemRow;
                DataTable dt = new DataTable();

                // The list is rebuilt for each order, so each order's dishes print only under its
                // own heading.
                gblpackagerow = new System.Collections.ArrayList();

                // 2014-02-11
                if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
                {
                    // dt is a fresh table for each order, so the rows listed under this heading
                    // come only from this order, or from its parent when the fallback below
                    // applies.
                    CNN.GetOrderDetailInfo2(OrderID, ref dt);
                    // An empty detail list under split-by-amount means every dish has been moved
                    // out. The dishes are listed from the parent order instead.
                    if (SplitMode == "1" && dt.Rows.Count == 0)      //2012-12-15 修复父单不打印特殊预期
                    {
                        //没有任何菜品了，代表是已经完整分单的
                        CNN.GetOrderDetailInfo2(Convert.ToInt32(splitFrom), ref dt);
                    }
                    // GetOrderDetailInfo2 is used only when both IsPrintShort and
                    // PrintPackageShort are on. Otherwise GetOrderDetailInfo supplies the rows.
                    foreach (object orderRow in dt.Rows)
                    {
                        subitemRow = (DataRow)orderRow;

                        gblpackagerow.Add(subitemRow);
                    }
                }
                else
                {
                    CNN.GetOrderDetailInfo(OrderID, ref dt);
                    if (SplitMode == "1" && dt.Rows.Count == 0)      //2012-12-15 修复父单不打印特殊预期
                    {
                        CNN.GetOrderDetailInfo(Convert.ToInt32(splitFrom), ref dt);
                    }
                    foreach (object orderRow in dt.Rows)
                    {
                        subitemRow = (DataRow)orderRow;
                        gblpackagerow.Add(subitemRow);
                    }
                }

                // The package English font size gives the column count for MenuPricePos, so it
                // must not be zero. The same size prints the split-bag marker line further down.
                int EnglishFontSizeInPackage = CNN.intConfig("EnglishFontSizeInPackage");
                int MenuPricePos = Convert.ToInt32(CNN.PrintChrPix / EnglishFontSizeInPackage);


                // The "TAG:Price Start." and "TAG:Price End." lines mark the block of price lines
                // for Common.PrintModule. They are printed at size 4 and must stay in pairs.
                Common.PrintModule.AddData(ref tbPrint, "TAG:Price Start.", FontName[1], 4);
                //2012-05-18 辅助微软平台实现报表
                for (int i = 0; i < gblpackagerow.Count; i++)
                {
                    string myspecial = string.Empty;
                    DataRow row = (DataRow)gblpackagerow[i];
                    // DishID is kept as text because it is compared with CNN.splitbagid and passed
                    // as text to the CNN dish lookups that follow.
                    string DishID = row["DishID"].ToString();

                    #region 2016-10-20 SetNoPackPrint需求
                    // Dishes flagged by getDishNotPackPrt are left off the receipt entirely. Their
                    // quantity is not counted.
                    if (CNN.getDishNotPackPrt(DishID)) continue;
                    #endregion

                    if (CNN.GetBoolean(row["deleted"]))  // 2010-12-23 Bug，当菜品总数大于20时才会显示此bug，菜品被删除后需要清掉其数量 
                    {
                        continue;
                    }
                    // indexs identifies this dish within its order; extras point back to it
                    // through their DishIDindex column, which the Select below matches.
                    int cIndex = Convert.ToInt32(row["indexs"]);
                    double Qty = Convert.ToDouble(row["quantity"]);
                    // Counts quantities, not lines, for the "Total #" figure. For example, 2 + 1 +
                    // 0.5 becomes rdint(3.5).
                    dShowTotalPrice += Qty;
                    // Per-row values for the printed fee: the unit price, the free flag that
                    // replaces the price with FREE, the fee column added to the line, and the
                    // colour flag passed on to the dish line and its extras.
                    double dish_price = Convert.ToDouble(row["dishprice"]);
                    bool freedish = CNN.GetBoolean(row["freedish"]);
                    double dishcoupon = Convert.ToDouble(row["fee"]);
                    isColor = CNN.GetBoolean(row["Iscolor"]);

                    //2011-04-06 补充套系菜品描述

                    dishDesc = CNN.get_DishDesc(DishID);
                    string dCn = "", dEn = "";
                    CNN.getDishName(DishID, ref dCn, ref dEn);

                    # region 2016-12-06 add 套系打包
                    // The split-bag marker dish prints only its English name, as a separator line,
                    // with no price or extras.
                    if (DishID == CNN.splitbagid)
                    {
                        // The marker's quantity has already been added to the "Total #" count
                        // above, although no price, description or extras follow it.
                        Common.PrintModule.AddData(ref tbPrint, dEn, FontName[1], EnglishFontSizeInPackage);                        
                        continue;
                    }
                    # endregion

                    /*
                     * Ishot去掉菜名上的【宫】
                     * 2011-04-02
                     */
                    CNN.ishot(ref dCn);
                    // Only the Chinese name is trimmed here; MenuPrintSet trims and normalises
                    // both names again before it measures them.
                    CNN.ishot(ref dEn);
                    dCn = dCn.Trim();


                    # region 2014-01-16
                    bool isSubItem = false;
                    // Sub-items get GlobalConstants.preStringOfSubItem before both names, and
                    // isSubItem passes the same prefix on to their extras through SpMenuPrintSet.
                    if (CNN.isSubItem(DishID))
                    {
                        dCn = GlobalConstants.preStringOfSubItem + dCn;
                        dEn = GlobalConstants.preStringOfSubItem + dEn;
                        isSubItem = true;
                    }
                    # endregion

                    astr = "";
                    // 部分菜品没有附加费用
                    DataRow[] subrow = dtspeciallog.Select("oid=" + OrderID + " and DishIDindex=" + cIndex, "addid");
                    double subtotal = 0;
                    foreach (DataRow mysubrow in subrow)
                    {
                        double mysubfee = Convert.ToDouble(mysubrow["subfee"]);
                        int mysubitem = Convert.ToInt32(mysubrow["item"]);
                        // Each extra adds its fee times its count, so two extras at 0.75 and one
                        // at 1.50 give a subtotal of 3.00, which the fee below then leaves out of
                        // the dish line.
                        subtotal += (mysubfee * mysubitem);
                    }
                    double Fee;
                    // Deleted rows were already skipped above, so this branch does not run for
                    // printed rows. The fee stays at zero for them.
                    if (CNN.GetBoolean(row["deleted"]))  // 2010-12-23 Bug，当菜品总数大于20时才会显示此bug，菜品被删除后需要清掉其数量 
                    {
                        Fee = 0;
                    }
                    else
                    {
                        // Line fee equals unit price times quantity plus the row's fee column. For
                        // example, 2 × 8.00 + 0.00 = 16.00.
                        Fee = (dish_price * Qty + dishcoupon);
                        // When priced extras exist, their total is taken out of the dish fee so it
                        // is not counted twice. The extras print on their own lines with their own
                        // prices. For example, 16.00 minus one 1.50 extra leaves 14.50 on the dish
                        // line.
                        if (subtotal > 0)
                        {
                            Fee = (dish_price * Qty + dishcoupon - subtotal);       //打包子菜品的费用需要减去
                        }
                    }

                    // A quantity of one and scale-priced items print no count. Scale-priced items
                    // show their weight through SetScalePrintString instead.
                    if (Qty == 1 || CNN.IsScaleItem(dishDesc))
                    {
                        // Three spaces take the place of the count, so names without a count still
                        // start after a short indent.
                        astr = "   ";
                    }
                    else
                    {
                        // For other quantities, the number is written first, followed by
                        // AfterNumber and a space. For example, quantity 3 with XAfterNumber set
                        // gives "3X ".
                        astr = Common.Globals.rdstr(Qty.ToString(), 5).Trim() + AfterNumber + " ";
                    }

                    string spMenuPrice = "";

                    // When an order is split by amount, each child shows the full line fee over
                    // the number of parts. For example, 14.50 split into 3 orders prints
                    // "14.50/3", with SplitNums = SplitNum(parent) + 1.
                    if (freedish) spMenuPrice = "FREE";
                    else if (SplitMode == "1") spMenuPrice = Common.Globals.rdm(Fee) + "/" + SplitNums.ToString().Trim();// 2013-10-11
                    else spMenuPrice = Common.Globals.rdm(Fee);

                    // PackageNoDetailFee blanks dish prices only for order type 0. Its Sub Total
                    // line is skipped for every order type.
                    if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0) spMenuPrice = "";
                    // Only the values "0", "1" and "2" print a dish line. With any other value no
                    // name, price, description or extras print, though the quantity has already
                    // been counted.
                    if (CNN.getPreContent("PrintCheckLanguage") == "0")
                    {                        
                        MenuPrintSet(astr, GlobalFunctions.RemoveComma(dEn), spMenuPrice, e.Graphics, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), isColor);
                        if (dishDesc != "")
                        {
                            // SetScalePrintString builds the description line from the
                            // description, the quantity and the unit price, so scale items can
                            // show weight and rate in place of a count.
                            string specMenu = CNN.SetScalePrintString(dishDesc, Qty, dish_price); //2013-03-21

                            Common.PrintModule.AddData(ref tbPrint, specMenu, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"));
                        }
                        // Extras follow the dish name in the same language. The split mode and
                        // part count are passed along so their prices get the same "/parts" suffix
                        // as the dish.
                        SpMenuPrintSet(subrow, e.Graphics, true, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                    }
                    else if (CNN.getPreContent("PrintCheckLanguage") == "1")
                    {
                        MenuPrintSet(astr, GlobalFunctions.RemoveComma(dCn), spMenuPrice, e.Graphics, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), isColor);
                        if (dishDesc != "")
                        {
                            string specMenu = CNN.SetScalePrintString(dishDesc, Qty, dish_price); //2013-03-21
                            Common.PrintModule.AddData(ref tbPrint, specMenu, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"));
                        }
                        SpMenuPrintSet(subrow, e.Graphics, false, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                    }
                    else if (CNN.getPreContent("PrintCheckLanguage") == "2")
                    {

                        // In bilingual mode, LangSeqPrint 1 prints the Chinese name first with the
                        // price, then the English name. Any other value reverses the order. Extras
                        // print after each name in that name's language.
                        if (CNN.intConfig("LangSeqPrint") == 1)
                        {
                            //2012-10-18 增加中英文语言顺序
                            MenuPrintSet(astr, GlobalFunctions.RemoveComma(dCn), spMenuPrice, e.Graphics, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), isColor);
                            SpMenuPrintSet(subrow, e.Graphics, false, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                        }
                        else
                        {
                            MenuPrintSet(astr, GlobalFunctions.RemoveComma(dEn), spMenuPrice, e.Graphics, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), isColor);
                            SpMenuPrintSet(subrow, e.Graphics, true, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                        }
                        // In bilingual mode the description line prints once, between the two
                        // names, always with the English extras font settings.
                        if (dishDesc != "")
                        {
                            string specMenu = CNN.SetScalePrintString(dishDesc, Qty, dish_price); //2013-03-21
                            Common.PrintModule.AddData(ref tbPrint, specMenu, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"));
                        }

                        if (CNN.intConfig("LangSeqPrint") == 1)
                        {
                            // Only the first of the two names carries the price here, so the line
                            // total is not shown twice. The raw printer version passes the price
                            // to both names.
                            MenuPrintSet(astr, GlobalFunctions.RemoveComma(dEn), "", e.Graphics, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), isColor);
                            SpMenuPrintSet(subrow, e.Graphics, true, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                        }
                        else
                        {
                            MenuPrintSet(astr, GlobalFunctions.RemoveComma(dCn), "", e.Graphics, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), isColor);
                            SpMenuPrintSet(subrow, e.Graphics, false, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                        }
                    }
                }
                // Each order closes its own tag pair here, so a group of three orders produces
                // three start and end pairs before the totals block opens its own.
                Common.PrintModule.AddData(ref tbPrint, "TAG:Price End.", FontName[1], 4);
            }

            // From here the receipt covers all orders together and prints the combined totals
            // given to the constructor, not sums of the dish lines above.
            Common.PrintModule.AddData(ref tbPrint, "----------------------------------", CNN.getPreFontName("check", "line4"), CNN.getPreFontSize("check", "line4"), CNN.getPreFontStyle("check", "line4"), CNN.getPreFontCenter("check", "line4"));
            //2012-11-01 打印条件后添加 ------------
            int iTotal1 = Convert.ToInt32(CNN.PrintChrPix / 10);

            string sftString = Common.Globals.rdint(dShowTotalPrice);
            // This start tag pairs with the end tag after the final dashed line, so every totals,
            // payment and balance line sits inside one tagged block.
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price Start.", FontName[1], 4);
            if (CNN.GetBoolean(CNN.getPreContent("PrintTotalNo")))
            {
                TotalPrintSet("Total #", sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "PrintTotalNo"), CNN.getPreFontSize("check", "PrintTotalNo"), CNN.getPreFontStyle("check", "PrintTotalNo"), CNN.getPreFontCenter("check", "PrintTotalNo"));
            }

            // AllSubTotal is formatted before the PackageNoDetailFee test, so the option only
            // hides the line; the later Total and tax figures do not depend on it.
            sftString = Common.Globals.rdm(AllSubTotal);
            if (!CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")))
            {
                TotalPrintSet("Sub Total", sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "SubTotal"), CNN.getPreFontSize("check", "SubTotal"), CNN.getPreFontStyle("check", "SubTotal"), CNN.getPreFontCenter("check", "SubTotal"));
            }
            // The delivery charge needs both a positive amount and DeliveryCostPrint; either one
            // alone prints nothing.
            if (AllDcharge > 0 && CNN.GetBoolean(CNN.getPreContent("DeliveryCostPrint")))                          // Dcharge  2010-12-6 
            {
                sftString = Common.Globals.rdm(AllDcharge);
                TotalPrintSet("Delivery Charge", sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "dCharge"), CNN.getPreFontSize("check", "dCharge"), CNN.getPreFontStyle("check", "dCharge"), CNN.getPreFontCenter("check", "dCharge"));
            }

            // Anything at or below 0.001 is treated as no tax, which avoids printing "0.00" lines
            // from floating-point leftovers.
            if (AllTax > 0.001)  //    only  hava  Tax   2010-12-6 
            {       
                // The full tax text is prepared first for the single-line case; the Canadian
                // branch below replaces it with each share in turn.
                sftString = Common.Globals.rdm(AllTax);
                // With CanadaTax on, AllTax is split in proportion to the two rates. For 13.00 of
                // tax at GST 5 and PST 8, GST gets 13.00 × 5 / 13 = 5.00 and PST 8.00. The two
                // rates must not sum to zero.
                if (CNN.boolConfig("CanadaTax"))  //2012-09-27 Canada 双税制
                {
                    //增值税
                    sftString = Common.Globals.rdm(AllTax * CNN.GstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("GST TAX", sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "GSTTAX"), CNN.getPreFontSize("check", "GSTTAX"), CNN.getPreFontStyle("check", "GSTTAX"), CNN.getPreFontCenter("check", "GSTTAX"));
                    //PST、HST
                    sftString = Common.Globals.rdm(AllTax * CNN.PstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("PST TAX", sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "PSTTAX"), CNN.getPreFontSize("check", "PSTTAX"), CNN.getPreFontStyle("check", "PSTTAX"), CNN.getPreFontCenter("check", "PSTTAX"));
                }
                else //Canada tax只支持语言为英文打印
                {
                    // Without IsPrintTaxPcent the label is plain "TAX"; with it, the rate is added
                    // in brackets with three decimals.
                    string sTaxTitle = "TAX";
                    if (CNN.boolConfig("IsPrintTaxPcent"))
                    {
                        // When OnlyTAX returns 1111, the percentage is derived from the totals:
                        // 6.50 / 50.00 * 100 = 13.000. Otherwise the returned rate is scaled, so
                        // 0.0825 becomes 8.250.
                        double TaxRate = (CNN.OnlyTAX() == 1111) ? System.Math.Round(AllTax / AllSubTotal * 100, 3) : System.Math.Round(CNN.OnlyTAX() * 100, 3);
                        // A rate of 8.25 gives the label "TAX(8.250%)", which then goes to
                        // TotalPrintSet with the formatted tax amount.
                        sTaxTitle = "TAX(" + Common.Globals.StringFormat(TaxRate, "0.000") + "%)";
                    }
                    TotalPrintSet(sTaxTitle, sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "TAX"), CNN.getPreFontSize("check", "TAX"), CNN.getPreFontStyle("check", "TAX"), CNN.getPreFontCenter("check", "TAX"));
                }
            }

            if (AllDiscount > 0.001)                                               //    打印折扣 2010-12-6 
            {
                // Discounts print as a negative amount. Their label carries the percentage only
                // when discountPercentage is not zero.
                sftString = Common.Globals.rdm(-AllDiscount);
                TotalPrintSet("Discount" + addPercentageDiscount(discountPercentage), sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "Discount"), CNN.getPreFontSize("check", "Discount"), CNN.getPreFontStyle("check", "Discount"), CNN.getPreFontCenter("check", "Discount"));
            }

            // With PaidCheckTipOnlyPrintInPaymentType on, the tip shows only inside the "Paid by"
            // lines. The Total below then has the tip taken out so the figures still add up.
            if (AllTip > 0 && !CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType"))   // Tip  打印tip      2010-12-6 
            {
                sftString = Common.Globals.rdm(AllTip);
                // The tip label is read from the TextForTip setting, so no fixed label exists for
                // it in this class.
                TotalPrintSet(CNN.config("TextForTip"), sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            // Other charges print only when a label is configured. They reuse the Tip font
            // settings.
            if (AllOtherCharge > 0 && CNN.config("OtherChargeText").Length > 0)
            {
                sftString = Common.Globals.rdm(AllOtherCharge);
                TotalPrintSet(CNN.config("OtherChargeText"), sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            int Total9 = Convert.ToInt32(CNN.PrintChrPix / 9);
            sftString = Common.Globals.rdm(AllOrderTotal);
            if (CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType"))
                sftString = Common.Globals.rdm(AllOrderTotal - AllTip);
            TotalPrintSet("Total", sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "Total"), CNN.getPreFontSize("check", "Total"), CNN.getPreFontStyle("check", "Total"), CNN.getPreFontCenter("check", "Total")); //printtow

            // Payment and Change come from this payment only; with no tendered amount above 0.001,
            // neither line prints, even if earlier payments exist.
            if (thisPayAmount > 0.001)
            {
                // Payment prints only for a part payment, when the order total exceeds the amount
                // paid by more than 0.009. A full payment shows only Total and Change.
                if (AllOrderTotal - thisPayAmount > 0.009)
                {
                    sftString = Common.Globals.rdm(thisPayAmount);
                    TotalPrintSet("Payment", sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "Payment"), CNN.getPreFontSize("check", "Payment"), CNN.getPreFontStyle("check", "Payment"), CNN.getPreFontCenter("check", "Payment"));
                }
                // Change has its own test, so a full cash payment of 50.00 on a 42.30 total prints
                // Total 42.30 and Change 7.70 without a Payment line.
                if (thisChange > 0.001)
                {
                    sftString = Common.Globals.rdm(thisChange);
                    TotalPrintSet("Change", sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "Change"), CNN.getPreFontSize("check", "Change"), CNN.getPreFontStyle("check", "Change"), CNN.getPreFontCenter("check", "Change"));
                }
            }

            // getOrderPaidAmount totals what is already recorded as paid for these orders. It
            // decides whether the Paid by lines print and feeds the Unpaid Balance below.
            double paidAmount = CNN.getOrderPaidAmount(printDataRows);
            if (paidAmount > 0.001)
            {
                DataTable paidOrder = CNN.getOrderPaidDt(printDataRows);

                for (int i = 0; i < paidOrder.Rows.Count; i++)
                {
                    // Each payment line shows amount plus tip. The tip is also noted in brackets
                    // once it is above 0.009, so 20.00 with a 3.00 tip prints 23.00 "(Inc
                    // Tip:3.00)".
                    double paidorderAmount = Convert.ToDouble(paidOrder.Rows[i]["Amount"]) +
                        Convert.ToDouble(paidOrder.Rows[i]["Tip"]);
                    // paymenttype indexes CNN.shashpayment to get the method's name, so every
                    // stored payment type must be within that array.
                    int paidtype = Convert.ToInt32(paidOrder.Rows[i]["paymenttype"]);

                    double calcTip = Convert.ToDouble(paidOrder.Rows[i]["Tip"]);
                    string tipInPayment = "";
                    if (calcTip > 0.009)
                    {
                        tipInPayment = "(Inc Tip:" + Common.Globals.rdm(calcTip).Trim() + ")";
                    }

                    // Rows whose amount plus tip is 0.001 or less add no line, so zero-value
                    // payment records stay off the receipt.
                    if (paidorderAmount > 0.001)
                    {
                        sftString = Common.Globals.rdm(paidorderAmount);
                        TotalPrintSet("Paid by " + CNN.shashpayment[paidtype].Trim() + tipInPayment, sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                    }
                }
            }

            // Unpaid balance compares the order total with everything already recorded as paid,
            // and needs a gap of more than 0.009. This keeps rounding noise off the receipt.
            if (AllOrderTotal - paidAmount > 0.009 && !CNN.boolConfig("NotPrintUnpaidBalance"))
            {
                sftString = Common.Globals.rdm(AllOrderTotal - paidAmount);
                TotalPrintSet("Unpaid Balance", sftString, e.Graphics, ref tbPrint, CNN.getPreFontName("check", "Unpaid"), CNN.getPreFontSize("check", "Unpaid"), CNN.getPreFontStyle("check", "Unpaid"), CNN.getPreFontCenter("check", "Unpaid"));
            }
            Common.PrintModule.AddData(ref tbPrint, "----------------------------------", CNN.getPreFontName("check", "line5"), CNN.getPreFontSize("check", "line5"), CNN.getPreFontStyle("check", "line5"), CNN.getPreFontCenter("check", "line5"));
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price End.", FontName[1], 4);


            //2012-08-28 增加打印信用卡小票 
            if (CNN.boolConfig("EnableSetGiftTipAfterPaid") && paymenttype == (int)EmPaymentType.GiftCard
                || CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")))
            {
                // The outer test groups as (gift tip option and gift card payment) or
                // PrintTipsInCheck. Blank Tip and Total lines are added only in the first case,
                // while the tip guide and the signature follow in both.
                if (CNN.boolConfig("EnableSetGiftTipAfterPaid") && paymenttype == (int)EmPaymentType.GiftCard)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    // The blank lines use the credit tip font's column count. With 32 columns the
                    // label is padded to 24 characters, the width left after the eight
                    // underscores.
                    int iTotalWidth = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
                    string strAmount = "________";
                    astr = Common.Globals.rdstr("Tip:  ", iTotalWidth - strAmount.Length) + strAmount;
                    Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    strAmount = "________";
                    astr = Common.Globals.rdstr("Total:", iTotalWidth - strAmount.Length) + strAmount;
                    Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
                }

                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", CNN.getPreFontName("check", "message4"), CNN.getPreFontSize("check", "message4"), CNN.getPreFontStyle("check", "message4"), CNN.getPreFontCenter("check", "message4"));
                // Adding 0.0001 before rounding to cents pushes amounts whose binary value sits
                // just under a half cent upward. For example, 10.10 × 0.15 = 1.515 prints as 1.52.
                strPrint = Common.Globals.rdm(Math.Round(AllOrderTotal * 0.15 + 0.0001, 2));
                astr = "15%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AllOrderTotal * 0.18 + 0.0001, 2));
                astr = astr + "; 18%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AllOrderTotal * 0.2 + 0.0001, 2));
                astr = astr + "; 20%=" + strPrint.Trim();
                Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                // The signature line goes only on the first copy.
                if (PrintCheckNum == 1)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                }
            }

            //Merchant copy or Customer copy
            if (PrintCheckNum == 1)
            {
                // The first copy is labelled merchant copy only when CheckPrintCount is exactly 2.
                // A single copy gets a blank line instead, and every later copy is marked as the
                // customer's.
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    astr = "***  MERCHANT COPY  ***";
                }
                else
                {
                    astr = " ";
                }
            }
            else
                astr = "***  customer  COPY  ***";
            Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));


            // specialtext is a shared footer message; an empty or all-blank value adds no line at
            // all.
            astr = CNN.specialtext.Trim();

            if (astr.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "message3"), CNN.getPreFontSize("check", "message3"), CNN.getPreFontStyle("check", "message3"), CNN.getPreFontCenter("check", "message3"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            // The dotted line uses the linecut font settings and closes every check, after one
            // blank line.
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));


            // The whole receipt is laid out in tbPrint first and drawn in one pass here. Nothing
            // reaches the page before this call.
            Common.PrintModule.PrintData(sender, e, tbPrint, PrintAreaWidth);  // 2011-4-12

        }

        /// <summary>
        /// Raw-port form of the check. It runs the same per-order loop and sections, but uses
        /// CNN.EscLine for separators, adds no price tags, pads totals by character count, always
        /// prints the tip line and sends the table to the port through CNN.PrintData.
        /// </summary>
        private void CashReceipt2b_Printer(string PrinterPort)
        {
            // A blank port means no raw printer is set up, so nothing is printed and no message is
            // shown.
            if (PrinterPort.Trim().Length == 0) return;

            // The bitmap gives a Graphics only for measuring text widths. Raw port output never
            // draws on it.
            Graphics g = Graphics.FromImage(new Bitmap(PrintAreaWidth, 100));
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string strPrint = "", dishDesc = "", astr = "";
            bool isColor = false;

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, CNN.getPreFontName("check", "resname"), CNN.getPreFontSize("check", "resname"), CNN.getPreFontStyle("check", "resname"), CNN.getPreFontCenter("check", "resname"));

            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, printtime.ToString(), CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));

            // The fixed heading text and its colour rule match the spooled check.
            astr = "   Union Pay ";
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }

            // Sum of printed dish quantities across all orders, used for the "Total #" line;
            // split-bag markers count too, since they are added before the marker test.
            double dTotalQty = 0.0;
            int iTotalLen = Convert.ToInt32(CNN.PrintChrPix / 12);
            int iTotalLen1 = Convert.ToInt32(CNN.PrintChrPix / 12);

            // As in the spooled handler, each pass overwrites the order fields, so later card and
            // gift slips from this instance see the last order's values.
            foreach (DataRow m in printDataRows)
            {
                OrderID = Convert.ToInt32(m["OrderID"]);
                TodaysID = Convert.ToInt32(m["TodaysID"]);
                OrderType = Convert.ToInt32(m["Ordertype"]);
                orderTime = Convert.ToDateTime(m["Timstamp"]);
                TableStr = m["Tables"].ToString();
                WaiterID = Convert.ToInt32(m["WaiterID"]);
                cid = Convert.ToInt32(m["CustomerID"]);
                DataTable dtspeciallog = new DataTable();
                CNN.GetSpecialDetailInfo(OrderID, ref dtspeciallog);
                string SplitMode = CNN.SplitMode(OrderID);
                string splitFrom = CNN.SplitFrom(OrderID);
                if (splitFrom == "") splitFrom = OrderID.ToString();
                int SplitNums = CNN.SplitNum(Convert.ToInt32(splitFrom)) + 1;
                if (SplitMode == "1" && dtspeciallog.Rows.Count == 0)
                {
                    CNN.GetSpecialDetailInfo(Convert.ToInt32(splitFrom), ref dtspeciallog);
                }

                if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);

                    string suborderflag = "";
                    if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                    {
                        string mysplitFromList = CNN.SplitFromList(OrderID);
                        suborderflag = CNN.getSplitChr(OrderID, mysplitFromList);
                    }
                    if (CNN.getPreContent("PrintCheckLanguage") == "0")
                    {
                        astr = CNN.OrdertypesEn[OrderType] + "  #" + TodaysID.ToString().Trim() + suborderflag;
                    }
                    else
                    {
                        astr = CNN.OrdertypesCn[OrderType] + "  #" + TodaysID.ToString().Trim() + suborderflag;
                    }
                    Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);

                    if (SplitMode == "1")
                    {
                        if (OrderID == Convert.ToInt32(splitFrom))
                        {
                            astr = "(Split by Amount to [" + SplitNums + "] orders";  //父订单金额分单
                        }
                        else
                        {
                            astr = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(splitFrom)) + ")";  //子订单金额分单
                        }
                        Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("check", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"), true);
                    }
                }

                #region Table and People
                if (OrderType == 1 || OrderType == 4)  // dinein or buffet 
                {
                    if (CNN.intConfig("AppEdition") > 1 && TableStr != "")
                    {
                        Common.PrintModule.AddData(ref tbPrint, "Table: " + TableStr, CNN.getPreFontName("check", "table"), CNN.getPreFontSize("check", "table"), CNN.getPreFontStyle("check", "table"), CNN.getPreFontCenter("check", "table"));
                        if (CNN.boolConfig("IfNeedHostFunction") && iTotalCustomer > 0)
                        {
                            Common.PrintModule.AddData(ref tbPrint, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("check", "person"), CNN.getPreFontSize("check", "person"), CNN.getPreFontStyle("check", "person"), CNN.getPreFontCenter("check", "person"));
                        }
                    }
                }
                if (OrderType == 4)
                {
                    DateTime currtime = MainLib.GetServerDateTime();
                    TimeSpan ts = currtime - orderTime;
                    if (ts.Hours == 0 && ts.Minutes <= 1)
                    {
                        Common.PrintModule.AddData(ref tbPrint, "Time Left: " + CNN.gBuffetTimeLimit + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                    }
                    else if (ts.Hours * 60 + ts.Minutes == CNN.gBuffetWarningTime)
                    {
                        Common.PrintModule.AddData(ref tbPrint, "Time Left: " + (CNN.gBuffetTimeLimit - CNN.gBuffetWarningTime) + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                    }
                }
                #endregion

                #region Customer
                if (cid > -1 && OrderType != 1)
                {
                    double dTotal = 0.0;
                    CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, dTotal);
                    if (!cname.Equals(string.Empty))
                    {
                        astr = cphone.Equals(string.Empty) ? cname : (cname + "(" + cphone + ")");
                        Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("check", "CustName"));
                    }
                }
                #endregion

                //waiter name
                if (WaiterID != -1)
                {
                    DataRow empRow = CNN.emdatatable.Rows.Find(WaiterID);
                    string strWaiter = empRow == null ? "" : empRow["fname"].ToString() + " " + empRow["lname"].ToString();
                    Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + strWaiter, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
                }
                // CNN.EscLine supplies the separator here in place of the fixed dash string used
                // on spooled pages.
                Common.PrintModule.AddData(ref tbPrint, CNN.EscLine, CNN.getPreFontName("check", "line3"), CNN.getPreFontSize("check", "line3"), CNN.getPreFontStyle("check", "line3"), CNN.getPreFontCenter("check", "line3"));

                DataRow subitemRow;
                DataTable dt = new DataTable();

                gblpackagerow = new System.Collections.ArrayList();

                if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
                {
                    CNN.GetOrderDetailInfo2(OrderID, ref dt);
                    if (SplitMode == "1" && dt.Rows.Count == 0)
                    {
                        CNN.GetOrderDetailInfo2(Convert.ToInt32(splitFrom), ref dt);
                    }
                    foreach (object orderRow in dt.Rows)
                    {
                        subitemRow = (DataRow)orderRow;
                        gblpackagerow.Add(subitemRow);
                    }
                }
                else
                {
                    CNN.GetOrderDetailInfo(OrderID, ref dt);
                    if (SplitMode == "1" && dt.Rows.Count == 0)
                    {
                        CNN.GetOrderDetailInfo(Convert.ToInt32(splitFrom), ref dt);
                    }
                    foreach (object orderRow in dt.Rows)
                    {
                        subitemRow = (DataRow)orderRow;
                        gblpackagerow.Add(subitemRow);
                    }
                }

                int EnglishFontSizeInPackage = CNN.intConfig("EnglishFontSizeInPackage");
                int MenuPricePos = Convert.ToInt32(CNN.PrintChrPix / EnglishFontSizeInPackage);

                // The raw output has no price tag lines around the dish lines or the totals.
                for (int i = 0; i < gblpackagerow.Count; i++)
                {
                    string myspecial = string.Empty;
                    DataRow row = (DataRow)gblpackagerow[i];
                    string DishID = row["DishID"].ToString();

                    if (CNN.getDishNotPackPrt(DishID)) continue;

                    if (CNN.GetBoolean(row["deleted"])) continue;

                    int cIndex = Convert.ToInt32(row["indexs"]);
                    double Qty = Convert.ToDouble(row["quantity"]);
                    dTotalQty += Qty;
                    double dish_price = Convert.ToDouble(row["dishprice"]);
                    bool freedish = CNN.GetBoolean(row["freedish"]);
                    double dishcoupon = Convert.ToDouble(row["fee"]);
                    isColor = CNN.GetBoolean(row["Iscolor"]);

                    dishDesc = CNN.get_DishDesc(DishID);
                    string dCn = "", dEn = "";
                    CNN.getDishName(DishID, ref dCn, ref dEn);

                    if (DishID == CNN.splitbagid)
                    {
                        Common.PrintModule.AddData(ref tbPrint, dEn, FontName[1], EnglishFontSizeInPackage);
                        continue;
                    }

                    CNN.ishot(ref dCn);
                    CNN.ishot(ref dEn);
                    dCn = dCn.Trim();

                    bool isSubItem = false;
                    if (CNN.isSubItem(DishID))
                    {
                        dCn = GlobalConstants.preStringOfSubItem + dCn;
                        dEn = GlobalConstants.preStringOfSubItem + dEn;
                        isSubItem = true;
                    }

                    // quanStr holds the count prefix, leaving astr free for the description line
                    // built from SetScalePrintString.
                    string quanStr = "";
                    DataRow[] subrow = dtspeciallog.Select("oid=" + OrderID + " and DishIDindex=" + cIndex, "addid");
                    double subtotal = 0;
                    foreach (DataRow mysubrow in subrow)
                    {
                        double mysubfee = Convert.ToDouble(mysubrow["subfee"]);
                        int mysubitem = Convert.ToInt32(mysubrow["item"]);
                        subtotal += (mysubfee * mysubitem);
                    }
                    double Fee;
                    if (CNN.GetBoolean(row["deleted"]))
                    {
                        Fee = 0;
                    }
                    else
                    {
                        Fee = (dish_price * Qty + dishcoupon);
                        if (subtotal > 0)
                        {
                            Fee = (dish_price * Qty + dishcoupon - subtotal);       //打包子菜品的费用需要减去
                        }
                    }

                    if (Qty == 1 || CNN.IsScaleItem(dishDesc))
                    {
                        quanStr = "   ";
                    }
                    else
                    {
                        quanStr = Common.Globals.rdstr(Qty.ToString(), 5).Trim() + AfterNumber + " ";
                    }

                    string spMenuPrice = "";
                    if (freedish) spMenuPrice = "FREE";
                    else if (SplitMode == "1") spMenuPrice = Common.Globals.rdm(Fee) + "/" + SplitNums.ToString().Trim();
                    else spMenuPrice = Common.Globals.rdm(Fee);

                    if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0) spMenuPrice = "";
                    if (CNN.getPreContent("PrintCheckLanguage") == "0")
                    {
                        // This handler runs only with ESCModePrinter on, so MenuPrintSet takes its
                        // character-count branch and g is never measured for dish lines.
                        MenuPrintSet(quanStr, GlobalFunctions.RemoveComma(dEn), spMenuPrice, g, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), isColor);
                        if (dishDesc != "")
                        {
                            astr = CNN.SetScalePrintString(dishDesc, Qty, dish_price);
                            Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"));
                        }
                        SpMenuPrintSet(subrow, g, true, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                    }
                    else if (CNN.getPreContent("PrintCheckLanguage") == "1")
                    {
                        MenuPrintSet(quanStr, GlobalFunctions.RemoveComma(dCn), spMenuPrice, g, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), isColor);
                        if (dishDesc != "")
                        {
                            astr = CNN.SetScalePrintString(dishDesc, Qty, dish_price);
                            Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"));
                        }
                        SpMenuPrintSet(subrow, g, false, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                    }
                    else if (CNN.getPreContent("PrintCheckLanguage") == "2")
                    {
                        if (CNN.intConfig("LangSeqPrint") == 1)
                        {
                            MenuPrintSet(quanStr, GlobalFunctions.RemoveComma(dCn), spMenuPrice, g, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), isColor);
                            SpMenuPrintSet(subrow, g, false, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                        }
                        else
                        {
                            MenuPrintSet(quanStr, GlobalFunctions.RemoveComma(dEn), spMenuPrice, g, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), isColor);
                            SpMenuPrintSet(subrow, g, true, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                        }
                        if (dishDesc != "")
                        {
                            astr = CNN.SetScalePrintString(dishDesc, Qty, dish_price);
                            Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"));
                        }
                        if (CNN.intConfig("LangSeqPrint") == 1)
                        {
                            // In this version both language names carry the price.
                            MenuPrintSet(quanStr, GlobalFunctions.RemoveComma(dEn), spMenuPrice, g, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), isColor);
                            SpMenuPrintSet(subrow, g, true, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                        }
                        else
                        {
                            MenuPrintSet(quanStr, GlobalFunctions.RemoveComma(dCn), spMenuPrice, g, MenuPricePos, ref tbPrint, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), isColor);
                            SpMenuPrintSet(subrow, g, false, isSubItem, ref tbPrint, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitMode, SplitNums);
                        }
                    }
                }
            }

            // The totals below use the TotalPrintSet overload without Graphics, which pads each
            // line by character count to CNN.ESCModePrinterCharPerLine.
            Common.PrintModule.AddData(ref tbPrint, CNN.EscLine, CNN.getPreFontName("check", "line4"), CNN.getPreFontSize("check", "line4"), CNN.getPreFontStyle("check", "line4"), CNN.getPreFontCenter("check", "line4"));
            int iTotal1 = Convert.ToInt32(CNN.PrintChrPix / 10);

            string sftString = Common.Globals.rdint(dTotalQty);
            if (CNN.GetBoolean(CNN.getPreContent("PrintTotalNo")))
            {
                TotalPrintSet("Total #", sftString, ref tbPrint, CNN.getPreFontName("check", "PrintTotalNo"), CNN.getPreFontSize("check", "PrintTotalNo"), CNN.getPreFontStyle("check", "PrintTotalNo"), CNN.getPreFontCenter("check", "PrintTotalNo"));
            }

            sftString = Common.Globals.rdm(AllSubTotal);
            if (!CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")))
            {
                TotalPrintSet("Sub Total", sftString, ref tbPrint, CNN.getPreFontName("check", "SubTotal"), CNN.getPreFontSize("check", "SubTotal"), CNN.getPreFontStyle("check", "SubTotal"), CNN.getPreFontCenter("check", "SubTotal"));
            }
            if (AllDcharge > 0 && CNN.GetBoolean(CNN.getPreContent("DeliveryCostPrint")))
            {
                sftString = Common.Globals.rdm(AllDcharge);
                TotalPrintSet("Delivery Charge", sftString, ref tbPrint, CNN.getPreFontName("check", "dCharge"), CNN.getPreFontSize("check", "dCharge"), CNN.getPreFontStyle("check", "dCharge"), CNN.getPreFontCenter("check", "dCharge"));
            }

            // Tax follows the same rules as the spooled check: a 0.001 threshold, the proportional
            // Canadian split, or an optional rate in the label.
            if (AllTax > 0.001)
            {
                sftString = Common.Globals.rdm(AllTax);
                if (CNN.boolConfig("CanadaTax"))  //2012-09-27 Canada 双税制
                {
                    sftString = Common.Globals.rdm(AllTax * CNN.GstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("GST TAX", sftString, ref tbPrint, CNN.getPreFontName("check", "GSTTAX"), CNN.getPreFontSize("check", "GSTTAX"), CNN.getPreFontStyle("check", "GSTTAX"), CNN.getPreFontCenter("check", "GSTTAX"));
                    sftString = Common.Globals.rdm(AllTax * CNN.PstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("PST TAX", sftString, ref tbPrint, CNN.getPreFontName("check", "PSTTAX"), CNN.getPreFontSize("check", "PSTTAX"), CNN.getPreFontStyle("check", "PSTTAX"), CNN.getPreFontCenter("check", "PSTTAX"));
                }
                else
                {
                    string sTaxTitle = "TAX";
                    if (CNN.boolConfig("IsPrintTaxPcent"))
                    {
                        double TaxRate = (CNN.OnlyTAX() == 1111) ? System.Math.Round(AllTax / AllSubTotal * 100, 3) : System.Math.Round(CNN.OnlyTAX() * 100, 3);
                        sTaxTitle = "TAX(" + Common.Globals.StringFormat(TaxRate, "0.000") + "%)";
                    }
                    TotalPrintSet(sTaxTitle, sftString, ref tbPrint, CNN.getPreFontName("check", "TAX"), CNN.getPreFontSize("check", "TAX"), CNN.getPreFontStyle("check", "TAX"), CNN.getPreFontCenter("check", "TAX"));
                }
            }

            if (AllDiscount > 0.001)
            {
                sftString = Common.Globals.rdm(-AllDiscount);
                TotalPrintSet("Discount" + addPercentageDiscount(discountPercentage), sftString, ref tbPrint, CNN.getPreFontName("check", "Discount"), CNN.getPreFontSize("check", "Discount"), CNN.getPreFontStyle("check", "Discount"), CNN.getPreFontCenter("check", "Discount"));
            }

            // This raw printer version always prints the tip line and does not take the tip out of
            // Total, whatever PaidCheckTipOnlyPrintInPaymentType says.
            if (AllTip > 0)
            {
                sftString = Common.Globals.rdm(AllTip);
                TotalPrintSet(CNN.config("TextForTip"), sftString, ref tbPrint, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            if (AllOtherCharge > 0 && CNN.config("OtherChargeText").Length > 0)
            {
                sftString = Common.Globals.rdm(AllOtherCharge);
                TotalPrintSet(CNN.config("OtherChargeText"), sftString, ref tbPrint, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            int Total9 = Convert.ToInt32(CNN.PrintChrPix / 9);
            sftString = Common.Globals.rdm(AllOrderTotal);
            TotalPrintSet("Total", sftString, ref tbPrint, CNN.getPreFontName("check", "Total"), CNN.getPreFontSize("check", "Total"), CNN.getPreFontStyle("check", "Total"), CNN.getPreFontCenter("check", "Total"));

            if (thisPayAmount > 0.001)
            {
                if (AllOrderTotal - thisPayAmount > 0.009)
                {
                    sftString = Common.Globals.rdm(thisPayAmount);
                    TotalPrintSet("Payment", sftString, ref tbPrint, CNN.getPreFontName("check", "Payment"), CNN.getPreFontSize("check", "Payment"), CNN.getPreFontStyle("check", "Payment"), CNN.getPreFontCenter("check", "Payment"));
                }
                if (thisChange > 0.001)
                {
                    sftString = Common.Globals.rdm(thisChange);
                    TotalPrintSet("Change", sftString, ref tbPrint, CNN.getPreFontName("check", "Change"), CNN.getPreFontSize("check", "Change"), CNN.getPreFontStyle("check", "Change"), CNN.getPreFontCenter("check", "Change"));
                }
            }

            // Earlier payments are read again from storage on every copy, so a payment recorded
            // between copies would show on the later copy.
            double paidAmount = CNN.getOrderPaidAmount(printDataRows);
            if (paidAmount > 0.001)
            {
                DataTable paidOrder = CNN.getOrderPaidDt(printDataRows);

                for (int i = 0; i < paidOrder.Rows.Count; i++)
                {
                    double paidorderAmount = Convert.ToDouble(paidOrder.Rows[i]["Amount"]) +
                        Convert.ToDouble(paidOrder.Rows[i]["Tip"]);
                    int paidtype = Convert.ToInt32(paidOrder.Rows[i]["paymenttype"]);

                    double calcTip = Convert.ToDouble(paidOrder.Rows[i]["Tip"]);
                    string tipInPayment = "";
                    if (calcTip > 0.009)
                    {
                        tipInPayment = "(Inc Tip:" + Common.Globals.rdm(calcTip).Trim() + ")";
                    }

                    if (paidorderAmount > 0.001)
                    {
                        sftString = Common.Globals.rdm(paidorderAmount);
                        TotalPrintSet("Paid by " + CNN.shashpayment[paidtype].Trim() + tipInPayment, sftString, ref tbPrint, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                    }
                }
            }

            if (AllOrderTotal - paidAmount > 0.009 && !CNN.boolConfig("NotPrintUnpaidBalance"))
            {
                sftString = Common.Globals.rdm(AllOrderTotal - paidAmount);
                TotalPrintSet("Unpaid Balance", sftString, ref tbPrint, CNN.getPreFontName("check", "Unpaid"), CNN.getPreFontSize("check", "Unpaid"), CNN.getPreFontStyle("check", "Unpaid"), CNN.getPreFontCenter("check", "Unpaid"));
            }
            Common.PrintModule.AddData(ref tbPrint, CNN.EscLine, CNN.getPreFontName("check", "line5"), CNN.getPreFontSize("check", "line5"), CNN.getPreFontStyle("check", "line5"), CNN.getPreFontCenter("check", "line5"));

            if (CNN.boolConfig("EnableSetGiftTipAfterPaid") && paymenttype == (int)EmPaymentType.GiftCard
                || CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")))
            {
                // Same grouping as the spooled check: blank Tip and Total lines only for gift card
                // payments with the gift tip option, and the tip guide for either case.
                if (CNN.boolConfig("EnableSetGiftTipAfterPaid") && paymenttype == (int)EmPaymentType.GiftCard)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    int iTotalWidth = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
                    string strAmount = "________";
                    astr = Common.Globals.rdstr("Tip:  ", iTotalWidth - strAmount.Length) + strAmount;
                    Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    strAmount = "________";
                    astr = Common.Globals.rdstr("Total:", iTotalWidth - strAmount.Length) + strAmount;
                    Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
                }

                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", CNN.getPreFontName("check", "message4"), CNN.getPreFontSize("check", "message4"), CNN.getPreFontStyle("check", "message4"), CNN.getPreFontCenter("check", "message4"));
                strPrint = Common.Globals.rdm(Math.Round(AllOrderTotal * 0.15 + 0.0001, 2));
                astr = "15%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AllOrderTotal * 0.18 + 0.0001, 2));
                astr = astr + "; 18%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AllOrderTotal * 0.2 + 0.0001, 2));
                astr = astr + "; 20%=" + strPrint.Trim();
                Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                if (PrintCheckNum == 1)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                }
            }

            //Merchant copy or Customer copy
            if (PrintCheckNum == 1)
            {
                // The copy label follows the same CheckPrintCount rule as the spooled check:
                // merchant copy only when exactly 2 copies are configured.
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    astr = "***  MERCHANT COPY  ***";
                }
                else
                {
                    astr = " ";
                }
            }
            else
                astr = "***  customer  COPY  ***";
            Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));

            astr = CNN.specialtext.Trim();
            if (astr.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, astr, CNN.getPreFontName("check", "message3"), CNN.getPreFontSize("check", "message3"), CNN.getPreFontStyle("check", "message3"), CNN.getPreFontCenter("check", "message3"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));

            // Raw output is sent through CNN.PrintData to the printer's port, not through the
            // Windows spooler.
            CNN.PrintData(PrinterPort, tbPrint);
        }

        /// <summary>
        /// Fixed-font card slip used when CreditAPI is 1 and NFCRecieptStyle is 0. Most lines use
        /// FontName entries and literal sizes instead of credit settings. It reads row 0 of dtTemp
        /// plus the waiter, order type and table fields held by this instance.
        /// </summary>
        private void NFCCreditReceipt_Printer(object sender, PrintPageEventArgs e)
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string strPrint = "", PrintMenuName = "", Amount = "";

            TripleDES td = new TripleDES();
            // top balnk line
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 4);

            // The loop above adds BlankNoInCreditReceiptTop + 1 spacers, so a setting of 2 gives
            // three size-4 lines, and this line adds a fourth.
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 4);
            // Only the restaurant name takes a configured value, its credit font size; its font,
            // style argument and centring are fixed here.
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("credit", "resname"), 1, "center");

            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, FontName[3], 10, 0, "center");
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, FontName[3], 10, 0, "center");
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, FontName[3], 10, 0, "center");
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, FontName[3], 10, 0, "center");
            }
            Common.PrintModule.AddData(ref tbPrint, "----------------------------", FontName[3], 10, 0, "center");

            //-----------------------
            PrintMenuName = printtime.ToString();//20210224 server time;
            // 12HoursFormat swaps in CNN.GetDateTimeStr12 for the culture's default date and time
            // text.
            if (CNN.boolConfig("12HoursFormat")) PrintMenuName = CNN.GetDateTimeStr12(printtime);
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, FontName[3], 10, 0, "center");

            // Only the first row of dtTemp is used. The query is filtered on one invoice, and
            // printCreditReceipt returns early when it finds no rows, so row 0 exists.
            string gv_Track2 = dtTemp.Rows[0]["Track2"].ToString().Trim();
            // A blank Track2 means the card number was typed in. Any value counts as swiped,
            // unless CreditAPI is 1.
            PrintMenuName = (gv_Track2 == "" ? "Keyin" : "Swiped");
            // For CreditAPI 1, Track2 holds an entry-mode code: 0 is key-in, 1 is chip, 2 is NFC,
            // and 3 is scanner. Anything else defaults to chip read.
            if (CNN.CreditAPI == 1)
            {
                PrintMenuName = "Chip Read";
                if (gv_Track2 == "0") PrintMenuName = "Keyin";
                if (gv_Track2 == "1") PrintMenuName = "Chip Read";
                if (gv_Track2 == "2") PrintMenuName = "NFC";
                if (gv_Track2 == "3") PrintMenuName = "Scanner";
            }

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                // The heading joins the order numbers and the entry mode, for example "#12#13
                // NFC".
                PrintMenuName = UnionOrdersID + " " + PrintMenuName;
            }
            else
            {
                PrintMenuName = "Union Pay   " + PrintMenuName;
            }

            // CreditReceiptNoPrintOrderIDLine drops the heading line entirely, so the slip then
            // shows neither order numbers nor the entry mode.
            if (CNN.boolConfig("CreditReceiptNoPrintOrderIDLine"))
            {
                //donothings
            }
            else
            {
                if (CNN.boolConfig("NeedPrintColor"))
                {
                    if (!CNN.boolConfig("TOGOPrintBlack"))
                    {
                        Common.PrintModule.AddData(ref tbPrint, PrintMenuName, FontName[3], 14, 1, "center", true);
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, PrintMenuName, FontName[3], 14, 1, "center");
                    }
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, PrintMenuName, FontName[3], 14, 1, "center");
                }
            }

            //waiter name
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            // This slip labels the waiter "Operator:" with fixed spacing; it does not use the role
            // prefix from prtWaiterRole.
            if (WaiterID != -1)
            {
                DataRow empRow = CNN.emdatatable.Rows.Find(WaiterID);
                string strWaiter = empRow == null ? "" : empRow["fname"].ToString() + " " + empRow["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, "Operator:    " + strWaiter, FontName[3], 10, 0, "center");
            }

            // The table line needs a dine-in or buffet order, DineInCreditReceiptPrinttableID and
            // a non-blank table. OrderType and TableStr come from the last check run on this
            // instance, and TableStr must not be null when the type matches.
            if (OrderType == (int)EmOrderType.DINE_IN || OrderType == (int)EmOrderType.BUFFET)  // dinein or buffet 
            {
                if (CNN.boolConfig("DineInCreditReceiptPrinttableID") && TableStr.Trim().Length > 0)
                {
                    Common.PrintModule.AddData(ref tbPrint, "Table:       " + TableStr, FontName[3], 10, 0, "center");
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }
            }

            // -------------------------------------
            strPrint = "Auth Code:   " + dtTemp.Rows[0]["AuthCode"].ToString();
            // Detail lines pass no alignment argument, unlike the centred header lines above them.
            Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0);
            strPrint = "ECR SN:      " + dtTemp.Rows[0]["host"].ToString();
            Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0);
            // The customer line takes LastName then FirstName from the card record, each trimmed,
            // with one space between.
            strPrint = "Customer:    " + dtTemp.Rows[0]["LastName"].ToString().Trim() + " " + dtTemp.Rows[0]["FirstName"].ToString().Trim();
            Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0);
            strPrint = "Card Type:   " + dtTemp.Rows[0]["CardType"].ToString();
            Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0);
            // On this slip AcctNo is printed as stored after twelve masking characters. It is not
            // decrypted, unlike the other credit slips.
            strPrint = "Card Number: " + "************" + dtTemp.Rows[0]["AcctNo"].ToString();
            Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0);
            strPrint = "Exp Date:    " + dtTemp.Rows[0]["ExpDate"].ToString();
            Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0);
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);

            // These stored values are text. AmountGratuity must parse as a number for the test
            // below, and AmountAuthorize is printed exactly as stored.
            string AmountGratuity = dtTemp.Rows[0]["AmountGratuity"].ToString().Trim();
            string gv_TranCode = dtTemp.Rows[0]["TranCode"].ToString().Trim();
            string AmountAuthorize = dtTemp.Rows[0]["AmountAuthorize"].ToString().Trim();

            // With CreditPreAuthTipPrintInTicket on and a tip on the invoice, Amount is the
            // purchase less that tip. For example, 58.00 − 8.00 prints $50.00 with a $8 tip line.
            if (CNN.boolConfig("CreditPreAuthTipPrintInTicket") && Convert.ToDouble(dtTemp.Rows[0]["tip"]) > 0)
            {
                //pre action 打印
                strPrint = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]) - Convert.ToDouble(dtTemp.Rows[0]["tip"]), "$0.00");
                AmountGratuity = Convert.ToDouble(dtTemp.Rows[0]["tip"]).ToString();
            }
            else
            {
                //sale action
                strPrint = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]), "$0.00");
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            // This count uses the credit tip font for the filled Amount and Tip lines; the Total
            // line below switches to the amount font's count.
            int ictotalLine = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
            // The filled-in tip and total lines appear only when the tip is at least one cent and
            // the pre-auth option is on. Otherwise blank lines are left for the customer to write
            // on.
            if (Convert.ToDouble(AmountGratuity) >= 0.01 && CNN.boolConfig("CreditPreAuthTipPrintInTicket"))
            {
                // With 32 columns and "$50.00", the label is padded to 32 − 6 − 5 = 21 characters
                // before the amount.
                strPrint = Common.Globals.rdstr("Amount:", ictotalLine - strPrint.Length - 5) + strPrint;
                Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0);

                // On the tip line, "$" is added after the padding. With 32 columns and a tip of
                // "8", "Tip:" is padded to 32 − 1 − 5 = 26 characters before "$8".
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
                //2012-10-02 增加打印Amount
                strPrint = Common.Globals.rdstr("Tip:", ictotalLine - AmountGratuity.Length - 5) + "$" + AmountGratuity;
                Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0);

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
                // The Total line switches to the amount font's column count and prints at size 14,
                // left-aligned.
                ictotalLine = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
                strPrint = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]), "$0.00");
                // Total shows AmountAuthorize as stored. The reformatted purchase string just
                // above is used only for its length in the padding.
                strPrint = Common.Globals.rdstr("Total:", ictotalLine - strPrint.Length - 2) + "$" + AmountAuthorize;
                Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 14, 1, "left");
            }
            else
            {
                // Without a filled tip, Amount prints large at size 14, and the customer gets
                // blank Tip and Total lines to write on.
                ictotalLine = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
                strPrint = Common.Globals.rdstr("Amount:", ictotalLine - strPrint.Length - 2) + strPrint;
                Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 14, 1, "left");

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3]);
                // The blank lines return to the tip font's column count less 4, so with 32 columns
                // each label is padded to 20 characters before the eight underscores.
                ictotalLine = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
                AmountGratuity = "________";
                strPrint = Common.Globals.rdstr("Tip:  ", ictotalLine - AmountGratuity.Length - 4) + AmountGratuity;
                Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0);

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3]);
                AmountAuthorize = "________";
                strPrint = Common.Globals.rdstr("Total:", ictotalLine - AmountAuthorize.Length - 4) + AmountAuthorize;
                Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0);
            }

            //2012-10-02 打印Amount*5%, Amount*8%, Amount*10%
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            // Tip guide and signature lines appear on the first copy only.
            if (CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")) && this.PrintCheckNum == 1)
            {
                // The tip guide works from AmountPurchase, not the order total, so 40.00 gives
                // "15%=6.00; 18%=7.20; 20%=8.00".
                double AmountPurchase = Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]);
                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", FontName[3], 12, 1, "left");
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.15 + 0.0001, 2));
                PrintMenuName = "15%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.18 + 0.0001, 2));
                PrintMenuName = PrintMenuName + "; 18%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.2 + 0.0001, 2));
                PrintMenuName = PrintMenuName + "; 20%=" + strPrint.Trim();
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, FontName[3], 10, 0);
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            }

            // Unlike the tip guide, the signature block here does not depend on PrintTipsInCheck;
            // the first copy always gets it.
            if (this.PrintCheckNum == 1)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", FontName[3], 10);
                if (!CNN.boolConfig("NoPrintSignatureName"))
                {
                    // For CreditAPI 1, the name under the signature comes from the card record
                    // when it has a last name. Otherwise it falls back to the holder name passed
                    // in.
                    if (CNN.CreditAPI == 1 && dtTemp.Rows[0]["LastName"].ToString().Trim() != "")
                    {
                        Common.PrintModule.AddData(ref tbPrint, dtTemp.Rows[0]["LastName"].ToString().Trim() + " " + dtTemp.Rows[0]["FirstName"].ToString().Trim(), FontName[3], 10, 0, "center");
                    }
                    else if (CreditHolder != string.Empty)
                    {
                        // The holder name passed in prints without the centre argument, unlike the
                        // card-record name above.
                        Common.PrintModule.AddData(ref tbPrint, CreditHolder, FontName[3], 10);
                    }
                }
            }

            // The three agreement lines print on both copies, centred, at size 7.
            strPrint = " I AGREE TO PAY ABOVE TOTAL AMOUNT";
            Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 7, 0, "center");
            strPrint = " ACCORDING TO CARD ISSUER AGREEMENT";
            Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 7, 0, "center");
            strPrint = "(MERCHANT AGREEMENT IF CREDIT VOCHER)";
            Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 7, 0, "center");
            //Merchant copy or Customer copy
            if (this.PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    strPrint = "***  MERCHANT COPY  ***";
                }
                else
                {
                    // For CreditAPI 1, a single-copy run still labels the slip as the merchant
                    // copy.
                    if (CNN.CreditAPI == 1)  //2013-09-29 单打印一联时，增强商户联证明性
                        strPrint = "***  MERCHANT COPY  ***";
                    else
                        strPrint = " ";
                }
            }
            else
                strPrint = "***  customer  COPY  ***";
            Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 10, 0, "center");

            Common.PrintModule.AddData(ref tbPrint, "----------------------------", FontName[3], 10, 0, "center");
            //-------------------
            if (OrderType == (int)EmOrderType.TAKEAWAY) //Takeout
            {
                // Takeaway orders get specialtext2 as the footer, every other type specialtext.
                // OrderType is whatever the last check loop on this instance left.
                strPrint = CNN.specialtext2.Trim();
            }
            else
            {
                strPrint = CNN.specialtext.Trim();
            }

            if (strPrint.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, strPrint, FontName[3], 8, 0, "center");
            }
            // bottom balnk line
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);

            // The loop above adds BlankNoInCreditReceiptBottom + 1 size-10 spacers, and this line
            // one more before the cut line.
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", FontName[3], 10, 0, "center");
            Common.PrintModule.PrintData(sender, e, tbPrint, PrintAreaWidth);  // 2011-4-12
        }

        /// <summary>
        /// Configurable card slip for the spooler. Its lines take their fonts from the credit
        /// settings. CreditAPI 1 changes the operator label and the account line, and the signature
        /// block appears only with PrintTipsInCheck.
        /// </summary>
        private void CreditReceipt_Printer(object sender, PrintPageEventArgs e)
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string strPrint = "", PrintMenuName = "", Amount = "", cCreditTotal = "", card_holder = "";

            TripleDES td = new TripleDES();

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("credit", "resname"),1, "center");

            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("credit", "resname2"), CNN.getPreFontSize("credit", "resname2"), CNN.getPreFontStyle("credit", "resname2"), CNN.getPreFontCenter("credit", "resname2"));
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("credit", "AddressAndTelInfo"), CNN.getPreFontSize("credit", "AddressAndTelInfo"), CNN.getPreFontStyle("credit", "AddressAndTelInfo"), CNN.getPreFontCenter("credit", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("credit", "faxinfo"), CNN.getPreFontSize("credit", "faxinfo"), CNN.getPreFontStyle("credit", "faxinfo"), CNN.getPreFontCenter("credit", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("credit", "email"), CNN.getPreFontSize("credit", "email"), CNN.getPreFontStyle("credit", "email"), CNN.getPreFontCenter("credit", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);

            //-----------------------
            PrintMenuName = printtime.ToString();//20210224 server time
            // This slip always uses the culture's default date and time text; 12HoursFormat is not
            // consulted here.
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "printtime"), CNN.getPreFontSize("credit", "printtime"), CNN.getPreFontStyle("credit", "printtime"), CNN.getPreFontCenter("credit", "printtime"));

            // Track2 is read as text and trimmed. A DBNull value becomes an empty string through
            // ToString, so it reads as keyed in.
            string gv_Track2 = dtTemp.Rows[0]["Track2"].ToString().Trim();           
            string cardEntryMode = (gv_Track2 == "" ? "Keyin" : "Swiped");
            if (CNN.CreditAPI == 1)
            {
                cardEntryMode = "Chip Read";
                if (gv_Track2 == "0") cardEntryMode = "Keyin";
                if (gv_Track2 == "1") cardEntryMode = "Chip Read";
                if (gv_Track2 == "2") cardEntryMode = "NFC";
                if (gv_Track2 == "3") cardEntryMode = "Scanner";
            }

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                PrintMenuName = UnionOrdersID + " " + cardEntryMode;
            }
            else
            {
                PrintMenuName = "Union Pay   " + cardEntryMode;
            }

            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
            }

            Common.PrintModule.AddData(ref tbPrint, "----------------------------------", CNN.getPreFontName("credit", "line1"), CNN.getPreFontSize("credit", "line1"), CNN.getPreFontStyle("credit", "line1"), CNN.getPreFontCenter("credit", "line1"));


            //waiter name
            if (WaiterID != -1)
            {
                DataRow empRow = CNN.emdatatable.Rows.Find(WaiterID);
                string strWaiter = empRow == null ? "" : empRow["fname"].ToString() + " " + empRow["lname"].ToString();

                // CreditAPI 1 labels the waiter "Operator:"; other setups use the role prefix from
                // prtWaiterRole, as on the check.
                if (CNN.CreditAPI == 1) //2013-09-09
                {
                    Common.PrintModule.AddData(ref tbPrint, "Operator:   " + strWaiter, CNN.getPreFontName("credit", "waiter"), CNN.getPreFontSize("credit", "waiter"), CNN.getPreFontStyle("credit", "waiter"), CNN.getPreFontCenter("credit", "waiter"));
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + strWaiter, CNN.getPreFontName("credit", "waiter"), CNN.getPreFontSize("credit", "waiter"), CNN.getPreFontStyle("credit", "waiter"), CNN.getPreFontCenter("credit", "waiter"));
                }
            }

            // -------------------------------------
            if (CNN.CreditAPI == 1)
            {
                // For CreditAPI 1 the authorisation code and the host go on one line, and the
                // expiry and card type on another.
                PrintMenuName = "Auth Code:" + dtTemp.Rows[0]["AuthCode"].ToString() + "   ECR:" + dtTemp.Rows[0]["host"].ToString();
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));
                // For CreditAPI 1 the stored AcctNo is shown as is after the mask.
                PrintMenuName = "Account:XXXXXXXXXXXX" + dtTemp.Rows[0]["AcctNo"].ToString();
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "account"), CNN.getPreFontSize("credit", "account"), CNN.getPreFontStyle("credit", "account"), CNN.getPreFontCenter("credit", "account"));
                PrintMenuName = "EXP:" + dtTemp.Rows[0]["ExpDate"].ToString() + "      " + dtTemp.Rows[0]["CardType"].ToString();
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "exp"), CNN.getPreFontSize("credit", "exp"), CNN.getPreFontStyle("credit", "exp"), CNN.getPreFontCenter("credit", "exp"));
            }
            else
            {
                PrintMenuName = "Auth Code:" + dtTemp.Rows[0]["AuthCode"].ToString();
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));
                // Other card APIs store the account number encrypted. It is decrypted and only its
                // last four characters are printed, so the decrypted value must be at least four
                // characters long or Substring throws.
                string oldAcctNo = td.Decrypt(dtTemp.Rows[0]["AcctNo"].ToString());
                PrintMenuName = "Account:XXXXXXXXXXXX" + oldAcctNo.Substring(oldAcctNo.Length - 4);
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "account"), CNN.getPreFontSize("credit", "account"), CNN.getPreFontStyle("credit", "account"), CNN.getPreFontCenter("credit", "account"));
                PrintMenuName = "EXP:" + dtTemp.Rows[0]["ExpDate"].ToString() + "      " + dtTemp.Rows[0]["CardType"].ToString();
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "exp"), CNN.getPreFontSize("credit", "exp"), CNN.getPreFontStyle("credit", "exp"), CNN.getPreFontCenter("credit", "exp"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            int ictotalLine = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
            strPrint = dtTemp.Rows[0]["AmountPurchase"].ToString().Trim();
            // Amount is right-aligned by padding the label to the line width less the amount's
            // length and 5 more columns. For example, with 32 columns and "45.00" the label is
            // padded to 22 characters.
            strPrint = Common.Globals.rdstr("Amount:", ictotalLine - strPrint.Length - 5) + strPrint;
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "amount"), CNN.getPreFontSize("credit", "amount"), CNN.getPreFontStyle("credit", "amount"), CNN.getPreFontCenter("credit", "amount"));

            string AmountGratuity = dtTemp.Rows[0]["AmountGratuity"].ToString().Trim();
            string gv_TranCode = dtTemp.Rows[0]["TranCode"].ToString().Trim();
            string AmountAuthorize = dtTemp.Rows[0]["AmountAuthorize"].ToString().Trim();

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            // The tip and total lines use the tip font's column count, while Amount above used the
            // amount font's count.
            ictotalLine = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
            // A tip line is filled in when the gratuity is at least one cent, unless the
            // transaction is a PreAuth. PreAuth slips show the tip only with
            // CreditPreAuthTipPrintInTicket on, so their tip is left blank for the customer to
            // fill in.
            if (Convert.ToDouble(AmountGratuity) >= 0.01 && (gv_TranCode != "PreAuth" || CNN.boolConfig("CreditPreAuthTipPrintInTicket")))
            {
                // With 32 columns and a tip of "5.00", "Tip:" is padded to 32 − 4 − 2 = 26
                // characters. Total pads the same way around AmountAuthorize.
                strPrint = Common.Globals.rdstr("Tip:", ictotalLine - AmountGratuity.Length - 2) + AmountGratuity;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                strPrint = Common.Globals.rdstr("Total:", ictotalLine - AmountAuthorize.Length - 2) + AmountAuthorize;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }
            else
            {
                AmountGratuity = "________";
                // Blank lines pad to the full column count less the eight underscores, so 32
                // columns give a 24-character label.
                strPrint = Common.Globals.rdstr("Tip:  ", ictotalLine - AmountGratuity.Length) + AmountGratuity;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                AmountAuthorize = "________";
                strPrint = Common.Globals.rdstr("Total:", ictotalLine - AmountAuthorize.Length) + AmountAuthorize;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }
            //2012-10-02 打印Amount*5%, Amount*8%, Amount*10%
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            // Here both the tip guide and the signature block depend on PrintTipsInCheck, so with
            // that option off no signature line prints on either copy.
            if (CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")))
            {
                double AmountPurchase = Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]);
                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", CNN.getPreFontName("credit", "message4"), CNN.getPreFontSize("credit", "message4"), CNN.getPreFontStyle("credit", "message4"), CNN.getPreFontCenter("credit", "message4"));
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.15 + 0.0001, 2));
                PrintMenuName = "15%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.18 + 0.0001, 2));
                PrintMenuName = PrintMenuName + "; 18%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.2 + 0.0001, 2));
                PrintMenuName = PrintMenuName + "; 20%=" + strPrint.Trim();
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

                if (PrintCheckNum == 1)
                {
                    //2013-10-21
                    if (CNN.boolConfig("ECRSignatureCapture"))
                    {
                        // The tag line carries the invoice number, so Common.PrintModule can put
                        // the captured signature in its place. Without capture, a blank line takes
                        // its place.
                        Common.PrintModule.AddData(ref tbPrint, "TAG:SignatureCapture|" + InvoiceID.ToString(), CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    }

                    Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                    if (!CNN.boolConfig("NoPrintSignatureName"))
                    {
                        if (CreditHolder != string.Empty)
                        {
                            Common.PrintModule.AddData(ref tbPrint, CreditHolder, CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                        }
                    }
                }
            }
            //Merchant copy or Customer copy
            if (this.PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    strPrint = "***  MERCHANT COPY  ***";
                }
                else
                {
                    if (CNN.CreditAPI == 1)  //2013-09-29 单打印一联时，增强商户联证明性
                        strPrint = "***  MERCHANT COPY  ***";
                    else
                        strPrint = " ";
                }
            }
            else
                strPrint = "***  customer  COPY  ***";
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));

            //-------------------
            if (OrderType == (int)EmOrderType.TAKEAWAY) //Takeout
            {
                strPrint = CNN.specialtext2.Trim();
            }
            else
            {
                strPrint = CNN.specialtext.Trim();
            }

            if (strPrint.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "message3"), CNN.getPreFontSize("credit", "message3"), CNN.getPreFontStyle("credit", "message3"), CNN.getPreFontCenter("credit", "message3"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("credit", "linecut"), CNN.getPreFontSize("credit", "linecut"), CNN.getPreFontStyle("credit", "linecut"), CNN.getPreFontCenter("credit", "linecut"));

            Common.PrintModule.PrintData(sender, e, tbPrint, PrintAreaWidth);  // 2011-4-12
        }

        

        /// <summary>
        /// Raw-port card slip. Whatever CreditAPI is, it uses the plain keyed-or-swiped test, the
        /// role-prefixed waiter line and the decrypted last four digits, then sends the table to
        /// the port through CNN.PrintData.
        /// </summary>
        private void CreditReceipt2b_Printer(string PrinterPort)
        {
            // As with the raw check, a blank port ends the slip with no message.
            if (PrinterPort.Trim().Length == 0) return;

            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string strPrint = "", PrintMenuName = "", Amount = "", cCreditTotal = "", card_holder = "";

            TripleDES td = new TripleDES();
            
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("credit", "resname"), 1, "center");

            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("credit", "resname2"), CNN.getPreFontSize("credit", "resname2"), CNN.getPreFontStyle("credit", "resname2"), CNN.getPreFontCenter("credit", "resname2"));
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("credit", "AddressAndTelInfo"), CNN.getPreFontSize("credit", "AddressAndTelInfo"), CNN.getPreFontStyle("credit", "AddressAndTelInfo"), CNN.getPreFontCenter("credit", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("credit", "faxinfo"), CNN.getPreFontSize("credit", "faxinfo"), CNN.getPreFontStyle("credit", "faxinfo"), CNN.getPreFontCenter("credit", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("credit", "email"), CNN.getPreFontSize("credit", "email"), CNN.getPreFontStyle("credit", "email"), CNN.getPreFontCenter("credit", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);

            //-----------------------
            PrintMenuName = printtime.ToString();//20210224 server time
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "printtime"), CNN.getPreFontSize("credit", "printtime"), CNN.getPreFontStyle("credit", "printtime"), CNN.getPreFontCenter("credit", "printtime"));

            // This raw-port slip always uses the plain Track2 test, keyed versus swiped, even for
            // CreditAPI 1.
            string cardEntryMode = dtTemp.Rows[0]["Track2"].ToString().Trim() == "" ? "Keyin" : "Swiped";
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                PrintMenuName = UnionOrdersID + " " + cardEntryMode;
            }
            else
            {
                PrintMenuName = "Union Pay   " + cardEntryMode;
            }

            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
            }

            // CNN.EscLine supplies the separator for raw output.
            Common.PrintModule.AddData(ref tbPrint, CNN.EscLine, CNN.getPreFontName("credit", "line1"), CNN.getPreFontSize("credit", "line1"), CNN.getPreFontStyle("credit", "line1"), CNN.getPreFontCenter("credit", "line1"));


            //waiter name
            if (WaiterID != -1)
            {
                DataRow empRow = CNN.emdatatable.Rows.Find(WaiterID);
                string strWaiter = empRow == null ? "" : empRow["fname"].ToString() + " " + empRow["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + strWaiter, CNN.getPreFontName("credit", "waiter"), CNN.getPreFontSize("credit", "waiter"), CNN.getPreFontStyle("credit", "waiter"), CNN.getPreFontCenter("credit", "waiter"));
            }

            // -------------------------------------
            PrintMenuName = "Auth Code:" + dtTemp.Rows[0]["AuthCode"].ToString();
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));
            // Unlike the spooled slip, this path decrypts AcctNo even when CreditAPI is 1.
            string oldAcctNo = td.Decrypt(dtTemp.Rows[0]["AcctNo"].ToString());
            PrintMenuName = "Account:XXXXXXXXXXXX" + oldAcctNo.Substring(oldAcctNo.Length - 4);
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "account"), CNN.getPreFontSize("credit", "account"), CNN.getPreFontStyle("credit", "account"), CNN.getPreFontCenter("credit", "account"));
            PrintMenuName = "EXP:" + dtTemp.Rows[0]["ExpDate"].ToString() + "      " + dtTemp.Rows[0]["CardType"].ToString();
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "exp"), CNN.getPreFontSize("credit", "exp"), CNN.getPreFontStyle("credit", "exp"), CNN.getPreFontCenter("credit", "exp"));

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            int ictotalLine = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
            strPrint = dtTemp.Rows[0]["AmountPurchase"].ToString().Trim();
            strPrint = Common.Globals.rdstr("Amount:", ictotalLine - strPrint.Length - 5) + strPrint;
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "amount"), CNN.getPreFontSize("credit", "amount"), CNN.getPreFontStyle("credit", "amount"), CNN.getPreFontCenter("credit", "amount"));

            string AmountGratuity = dtTemp.Rows[0]["AmountGratuity"].ToString().Trim();
            string gv_TranCode = dtTemp.Rows[0]["TranCode"].ToString().Trim();
            string AmountAuthorize = dtTemp.Rows[0]["AmountAuthorize"].ToString().Trim();

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            ictotalLine = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
            // The tip test matches the spooled slip: at least one cent, and not a PreAuth unless
            // CreditPreAuthTipPrintInTicket is on.
            if (Convert.ToDouble(AmountGratuity) >= 0.01 && (gv_TranCode != "PreAuth" || CNN.boolConfig("CreditPreAuthTipPrintInTicket")))
            {
                strPrint = Common.Globals.rdstr("Tip:", ictotalLine - AmountGratuity.Length - 2) + AmountGratuity;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                strPrint = Common.Globals.rdstr("Total:", ictotalLine - AmountAuthorize.Length - 2) + AmountAuthorize;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }
            else
            {
                AmountGratuity = "________";
                strPrint = Common.Globals.rdstr("Tip:  ", ictotalLine - AmountGratuity.Length) + AmountGratuity;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                AmountAuthorize = "________";
                strPrint = Common.Globals.rdstr("Total:", ictotalLine - AmountAuthorize.Length) + AmountAuthorize;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }
            //2012-10-02 打印Amount*5%, Amount*8%, Amount*10%
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            if (CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")))
            {
                double AmountPurchase = Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]);
                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", CNN.getPreFontName("credit", "message4"), CNN.getPreFontSize("credit", "message4"), CNN.getPreFontStyle("credit", "message4"), CNN.getPreFontCenter("credit", "message4"));
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.15 + 0.0001, 2));
                PrintMenuName = "15%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.18 + 0.0001, 2));
                PrintMenuName = PrintMenuName + "; 18%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.2 + 0.0001, 2));
                PrintMenuName = PrintMenuName + "; 20%=" + strPrint.Trim();
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                if (PrintCheckNum == 1)
                {
                    //2013-10-21
                    if (CNN.boolConfig("ECRSignatureCapture"))
                    {
                        Common.PrintModule.AddData(ref tbPrint, "TAG:SignatureCapture|" + InvoiceID.ToString(), CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    }

                    Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                    if (!CNN.boolConfig("NoPrintSignatureName"))
                    {
                        if (CreditHolder != string.Empty)
                        {
                            Common.PrintModule.AddData(ref tbPrint, CreditHolder, CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                        }
                    }
                }
            }
            //Merchant copy or Customer copy
            if (this.PrintCheckNum == 1)
            {
                // The raw slip has no CreditAPI exception here: a single-copy run leaves the first
                // copy with a blank label.
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    strPrint = "***  MERCHANT COPY  ***";
                }
                else
                    strPrint = " ";
            }
            else
                strPrint = "***  customer  COPY  ***";
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));

            //-------------------
            if (OrderType == (int)EmOrderType.TAKEAWAY) //Takeout
            {
                strPrint = CNN.specialtext2.Trim();
            }
            else
            {
                strPrint = CNN.specialtext.Trim();
            }

            if (strPrint.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "message3"), CNN.getPreFontSize("credit", "message3"), CNN.getPreFontStyle("credit", "message3"), CNN.getPreFontCenter("credit", "message3"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("credit", "linecut"), CNN.getPreFontSize("credit", "linecut"), CNN.getPreFontStyle("credit", "linecut"), CNN.getPreFontCenter("credit", "linecut"));

          
            // The finished table goes to the port once per call, so printCreditReceipt's two calls
            // send two separate slips.
            CNN.PrintData(PrinterPort, tbPrint);

        }
        
        #region PrintCheck方法

        // 得到经过计算汉字和英文宽度后的字符串
        private string getPrintStr(string printLeft, string PrintRight, int FontSize)
        {
            // index is the number of spaces placed between the two texts on the next pass.
            int index = 0;
            string strTmp = "";
            // Budgets the line in characters for raw receipt-printer output. The right-hand text
            // is pushed right one space at a time until the estimated width reaches
            // CNN.ESCModePrinterCharPerLine. The loop runs at most that many times, so the pad
            // never exceeds it.
            int TmpChrLen = 0;

            #region 加简写
            // Only the left text is shortened through CNN.PrintShortStr, and only when
            // PrintShortWord is on. The trigger counts every character as two columns, so with 36
            // columns a 19-character pair already qualifies.
            if ((printLeft.Length + PrintRight.Length) * 2 > CNN.ESCModePrinterCharPerLine && CNN.boolConfig("PrintShortWord"))
            {
                printLeft = CNN.PrintShortStr(printLeft);
            }
            #endregion
                        
            int FontRatio = 1;
            // Fonts larger than 12 count each character as two columns. With 36 columns and a
            // ratio of 2, the padding stops once the string reaches 18 characters.
            if (FontSize > 12)  // 2010-12 
            {
                FontRatio = 2;
            }

            // The starting width counts both texts with nothing between them; the loop then adds
            // spaces until the estimate reaches the line width.
            strTmp = printLeft + PrintRight;
            TmpChrLen = strTmp.Length * FontRatio; //比如数量大于10,如果为两位，则多计算1个字符，FontRatio是菜单字体的一半
           
            for (int n = 0; n < CNN.ESCModePrinterCharPerLine; n++)
            {
                // If the left and right text together already fill the line, no space is inserted.
                // strTmp then stays as the two texts joined with nothing between them.
                if (TmpChrLen < CNN.ESCModePrinterCharPerLine)   // 每行可打印字符36个，超过36，将右侧字符串向后退1个字符
                {
                    // With 36 columns and ratio 1, "Sub Total" and "25.00" start at 14. One space
                    // is added per pass until 22 are in and the length reaches 36.
                    strTmp = printLeft + Common.Globals.rdstr(" ",index) + PrintRight;
                    index++;
                    TmpChrLen = strTmp.Length * FontRatio;
                }
            }
            // Trimming drops trailing spaces only from the right text. When the right text is
            // empty, the whole padding is removed.
            return strTmp.Trim ();
        }

        /// <summary>
        /// 打印菜单合计信息
        /// </summary>
        /// <param name="MenuPrice"></param>
        /// <param name="MenuName"></param>
        /// <param name="tbPrint"></param>
        /// <param name="sFontName"></param>
        /// <param name="iFontSize"></param>
        /// <param name="iFontStyle"></param>
        private void TotalPrintSet(string MenuName, string MenuPrice, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle)
        {
            // Totals are never coloured; the colour flag stays false for every line this method
            // adds.
            bool bIsColor = false;
            MenuPrice = MenuPrice.Trim();
            // Same normalisation as the dish lines, so total labels line up with dish prices.
            MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")").Replace("　", "");

            // showFont is unused on this overload. Layout here goes by character count, via
            // getPrintStr with the font size.
            Font showFont = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);

            // The character-count getPrintStr right-aligns the amount to
            // CNN.ESCModePrinterCharPerLine, shortening the label first when PrintShortWord
            // applies.
            string strPrint = getPrintStr(MenuName, MenuPrice, iFontSize);
            Common.PrintModule.AddData(ref tbPrint, strPrint, sFontName, iFontSize, iFontStyle, sPrintStyle, bIsColor);
        }

        /// <summary>
        /// 打印菜单合计信息
        /// </summary>
        /// <param name="MenuPrice"></param>
        /// <param name="MenuName"></param>
        /// <param name="tbPrint"></param>
        /// <param name="sFontName"></param>
        /// <param name="iFontSize"></param>
        /// <param name="iFontStyle"></param>
        private void TotalPrintSet(string MenuName, string MenuPrice, Graphics e, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle)
        {
            bool bIsColor = false;
            MenuPrice = MenuPrice.Trim();
            MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")").Replace("　", "");

            // The font is needed here because this overload measures pixel widths on the given
            // Graphics.
            Font showFont = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);

            // The pixel getPrintStr places the amount by measuring each padded line on e with
            // showFont.
            string strPrint = getPrintStr(MenuName, MenuPrice, showFont, e);
            Common.PrintModule.AddData(ref tbPrint, strPrint, sFontName, iFontSize, iFontStyle, sPrintStyle, bIsColor);

        }

        /// <summary>
        /// 菜单打印
        /// </summary>
        /// <param name="MenuName"></param>
        /// <param name="MenuPrice"></param>
        /// <param name="tbPrint"></param>
        /// <param name="sFontName"></param>
        /// <param name="iFontSize"></param>
        /// <param name="iFontStyle"></param>
        private void MenuPrintSet(string quanstr, string MenuName, string MenuPrice, Graphics e, int MenuPricePos, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor)
        {
            // The price is trimmed and the name normalised once here; the spooler branch repeats
            // both steps before measuring.
            MenuPrice = MenuPrice.Trim();
            // Full-width parentheses and the ideographic space are replaced with narrow ones, so
            // that measured widths and character counts match what the receipt font prints.
            MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")").Replace("　", "");
            string strName = "";
            string menuStr = quanstr + MenuName + " " + MenuPrice;
            int ChineseCount = Common.Globals.ChineseNum(MenuName);

            int mIndex = 0, menuLen = 0;

            bool tChinese = false;
            //menuPrice判断
            if (CNN.boolConfig("ESCModePrinter"))  // ESC下打印菜品宽度自动缩小
            {
                // In raw mode the quantity and name form the left text and the price the right,
                // padded by character count; nothing is cut or wrapped.
                menuStr = getPrintStr(quanstr + MenuName, MenuPrice, iFontSize);
                Common.PrintModule.AddData(ref tbPrint, menuStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
            }
            else
            {
                MenuPrice = MenuPrice.Trim();
                MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")").Replace("　", "");
                strName = quanstr + MenuName;
                // menuStr joins the parts without a space and serves only to measure whether name
                // and price fit on one line.
                menuStr = quanstr + MenuName + MenuPrice;

                Font showFont = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);
                // Below, a dish line is laid out in one of three shapes. If name and price fit
                // together, they share one padded line. If only the name fits, the name goes on
                // one line and the price is right-aligned on the next. Otherwise the name is cut
                // at the print width, and the rest plus the price follow on an indented line.
                int menuLen1 = GetGrapStrSize(e, menuStr, showFont), printSpaceWidth;

                int menuLen2 = GetGrapStrSize(e, " ", showFont), menuLenMenuName, menuLenMenuPrice;

                //计算菜名的长度
                menuLenMenuName = GetGrapStrSize(e, strName, showFont);
                //计算菜价的长度
                menuLenMenuPrice = GetGrapStrSize(e, MenuPrice, showFont);

                // With a width of 250, a line measuring 180 px with its price fits and is padded
                // on one line; at 270 px the name is tried alone next.
                if (menuLen1 <= PrintAreaWidth)  //2010-12-9 打印菜价
                {
                    menuStr = getPrintStr(quanstr + MenuName, MenuPrice, showFont, e);
                    Common.PrintModule.AddData(ref tbPrint, menuStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                }
                else
                {
                    strName = quanstr + MenuName;
                    // Measured again without the price to test whether the name alone fits the
                    // print width.
                    menuLen1 = GetGrapStrSize(e, strName, showFont);

                    if (menuLen1 <= PrintAreaWidth)
                    {
                        menuStr = strName;
                        Common.PrintModule.AddData(ref tbPrint, menuStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);

                        // A blank price, as for free-priced lines with PackageNoDetailFee or the
                        // second language line, adds no extra line.
                        if (MenuPrice.Trim().Length > 0)
                        {
                            // The price goes on a line of its own with a single space as the left
                            // text, so it ends at the same right edge as the totals.
                            menuStr = getPrintStr(" ", MenuPrice, showFont, e);
                            Common.PrintModule.AddData(ref tbPrint, menuStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                        }
                    }
                    else
                    {

                        strName = quanstr + MenuName;
                        menuLen1 = GetGrapStrSize(e, strName, showFont);
                        // GetGrapStr cuts the name in proportion to its measured width, so the
                        // first line holds about as many characters as fit PrintAreaWidth.
                        menuStr = GetGrapStr(e, strName, showFont);
                        // The cut length is taken as a character count so that Substring below can
                        // continue exactly where the first line stopped.
                        menuLen1 = menuStr.Length;

                        Common.PrintModule.AddData(ref tbPrint, menuStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);

                        // The leftover part of the name is indented by strBlankBeforeSpec so it
                        // reads as a continuation. Its price is padded to the same right edge as
                        // the totals.
                        menuStr = getPrintStr(strBlankBeforeSpec + strName.Substring(menuLen1), MenuPrice, showFont, e); //printthree菜价末位要和合计对齐
                        
                        Common.PrintModule.AddData(ref tbPrint, menuStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                    }
                    
                }
            }
        }


        /// <summary>
        /// 经过3次过滤菜名和价格的宽度，算出比较合理的菜名和菜价在一行打印的格式，价格和合计的菜价位置对齐，可设置2012-11-09
        /// </summary>
        /// <param name="printLeft"></param>
        /// <param name="PrintRight"></param>
        /// <param name="tmpFont"></param>
        /// <returns></returns>
        private string getPrintStr(string printLeft, string PrintRight, Font tmpFont, Graphics e)
        {
            // Pixel version of the same alignment. Spaces are added until the measured width plus
            // half a space reaches PrintAreaWidth - 10. With a width of 250 the stop point is 240,
            // which keeps prices and totals ending in one column.
            int spaceWidth = GetGrapStrSize(e, " ", tmpFont);
            int index = 0;
            string strTmp = "";
            int TmpChrWidth = 0;
            // The loop is capped at 50 tries, so at most 49 spaces are inserted. On the first try
            // TmpChrWidth is 0 and index is 0, so the two texts are always joined with no space,
            // even when they are too wide.
            for (int n = 0; n < 50; n++)
            {
                //2015-11-17 小票要向左对齐一些，支持价格和合计对齐
                if (TmpChrWidth + spaceWidth / 2 < PrintAreaWidth - 10)   // 每行可打印字符数超过250-5(上下左右有一定的预留留白)，将右侧字符串向后退空字符，逐步增多
                {
                    // With a 5 px space, spaceWidth / 2 is 2 in integer division, so spaces are
                    // added while the measured line stays under 238 px.
                    strTmp = printLeft + Common.Globals.rdstr(" ", index) + PrintRight;
                    index++;
                    TmpChrWidth = GetGrapStrSize(e, strTmp, tmpFont);
                }
            }
            // Unlike the character version, this result is not trimmed. Any padding is kept even
            // when the right text is empty.
            return strTmp;
        }

        private void SpMenuPrintSet(DataRow[] myDataRows, Graphics e, bool isEnlang, bool isSubItemFlag, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor, string splitM, int splitN)
        {
            // Prints one line per extra row, in the order given, which the dish loop sorts by
            // addid.
            foreach (DataRow m in myDataRows)
            {
                int specialid = Convert.ToInt32(m["specialid"]);
                // methodid indexes CNN.specialMethod, so every stored method must be within that
                // array.
                int methodid =  Convert.ToInt32(m["methodid"]);                
                double mysubfee = Convert.ToDouble(m["subfee"]);
                int mysubitem = Convert.ToInt32(m["item"]);
                string strSpecialName = "";

                // The extra's name is looked up in English or Chinese according to isEnlang.
                CNN.getspecialname(specialid, ref strSpecialName, isEnlang);
                // An extra's price shows only when its count times its fee is above zero. Under
                // split by amount it is shown over the number of parts, as in "3.00/3".
                string strPrice = mysubfee * mysubitem > 0 ? Common.Globals.StringFormat(mysubfee * mysubitem, "0.00") : string.Empty;
                if (splitM == "1")
                {
                    strPrice = mysubfee * mysubitem > 0 ? Common.Globals.StringFormat(mysubfee * mysubitem, "0.00") +"/"+splitN.ToString ().Trim ()   : string.Empty;
                }
                // Each extra line joins four spaces, the sub-item prefix if any, the method text,
                // a space, the count when not one, the name, a space and the price. Count 2 at
                // 1.50 under a three-way split ends in "3.00/3".
                string strPrintSubItem = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";

                // A count of one is left out of the extra's text. Other counts are written
                // straight before the extra's name.
                string imStr = mysubitem == 1 ? "" : mysubitem.ToString().Trim();
                //菜品修饰两端各都对齐
                Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + strPrintSubItem + CNN.specialMethod[methodid] + " " + imStr + strSpecialName + " " + strPrice, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
            }
        }
        #endregion

        private string addPercentageDiscount(double percentage)
        {
            // string.Format follows the current culture, so the decimal mark in "(10.00%)" follows
            // the machine's settings.
            string myPercentageString = "";
            //百分比表示“%10”之类的字符串
            if (percentage == 0.0)
            {
                myPercentageString = "";
            }
            else
            {
                // The percentage is shown with two decimals, so 10 becomes "(10.00%)". Zero gives
                // no suffix at all.
                myPercentageString = "(" + string.Format("{0:0.00}", percentage) + "%)";
            }

            return myPercentageString;
        }

        // 得到优惠卷总额
        private double countCouponFee(double countTotal)
        {
            // Sums each coupon's fee for the same total, then caps the sum at that total.
            double scount = 0;
            double returnCountCoupon = 0;
            foreach (Coupon coupontitle in CouponList)
            {
                // Every coupon is given the full countTotal, not what remains after earlier
                // coupons.
                scount += coupontitle.getCouponFee(countTotal);
            }

            // Coupons never take off more than the total they apply to. For example, 12.00 of
            // coupons against 10.00 yields 10.00.
            if (scount < countTotal)
            {
                returnCountCoupon = scount;
            }
            else
            {
                returnCountCoupon = countTotal;
            }

            return returnCountCoupon;
        }


        //礼品卡打印
        #region
        public void prtGiftInfo(int InvID)
        {
            // Loads the gift card rows for an invoice into GiftDT, then prints them; nothing
            // prints when the invoice has no gift card log.
            MyDBC mydbc = new MyDBC();
            // Only the first gift card row returned is printed, even if the invoice touched
            // several cards.
            string selectSQLStr = "select * from giftcard  where cardid in (select CardID from  giftcardlog where InvoiceID =" + InvID + ")";
            // GiftDT is a field, so printGiftInfo and the gift builders read these rows after this
            // method returns.
            mydbc.TableFill(mydbc.Mysqlconn, selectSQLStr, ref GiftDT);
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            // With no gift card log for the invoice, nothing prints.
            if (GiftDT.Rows.Count == 0) return;
            printGiftInfo();
        }
        /// <summary>
        /// Public printer dispatch for the gift slip. GiftDT must already hold at least one row,
        /// because both gift builders read row 0.
        /// </summary>
        public void printGiftInfo()
        {
            try
            {
                if (CNN.checkprinter > CNN.printertb.Rows.Count - 1 || CNN.checkprinter < 0)
                {
                    MessageBox.Show("PrintID: " + CNN.checkprinter + " not found.");
                    return;
                }

                if (CNN.boolConfig("ESCModePrinter"))
                {
                    GiftCard2b_PrintPage(CNN.printertb.Rows[CNN.checkprinter]["PrinterPort"].ToString());
                }
                else
                {

                    PrintDocument pd = new PrintDocument();

                    try
                    {
                        // An invalid printer name is ignored here. IsValid below then stops the
                        // print without a message.
                        pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString();
                    }
                    catch (Exception)
                    {

                    }
                    if (pd.PrinterSettings.IsValid)
                    {
                        pd.DocumentName = "GiftCard";
                        pd.PrintController = new StandardPrintController();
                        pd.PrintPage += new PrintPageEventHandler(GiftCard_Printer);
                        pd.Print();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Spooled gift card slip: header, time, the joined order numbers, waiter and table, then
        /// card ID, amounts and balance from GiftDT row 0.
        /// </summary>
        private void GiftCard_Printer(object sender, PrintPageEventArgs e)
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string strPrint = "";
            TripleDES td = new TripleDES();

            // As on the credit slips, the blank-line loops run one more time than the configured
            // count.
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            // The restaurant name takes the check font size, with a fixed font and style.
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("check", "resname"), 1, "center");

            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            //-----------------------

            strPrint = printtime.ToString();//20210224 server time
            // 12HoursFormat applies here, as on the fixed-font card slip.
            if (CNN.boolConfig("12HoursFormat")) strPrint = CNN.GetDateTimeStr12(printtime);
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));

            //order type (Dine in,booking,takeout...)

            strPrint = UnionOrdersID;
            // The heading is UnionOrdersID, so it is empty when the parameterless constructor was
            // used.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);
            // The dashed line takes its size from the credit settings but its font, style and
            // alignment from the check settings.
            Common.PrintModule.AddData(ref tbPrint, "----------------------------------", CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("credit", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"));

            //waiter name
            if (WaiterID != -1)
            {
                DataRow empRow = CNN.emdatatable.Rows.Find(WaiterID);
                string strWaiter = empRow == null ? "" : empRow["fname"].ToString() + " " + empRow["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + strWaiter, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
            }

            // The table line reads OrderType and TableStr, which only a check printed by this
            // instance sets.
            if (OrderType == (int)EmOrderType.DINE_IN || OrderType == (int)EmOrderType.BUFFET)  // dinein or buffet 
            {
                if (CNN.boolConfig("DineInCreditReceiptPrinttableID") && TableStr.Trim().Length > 0)
                {
                    // The table line takes the package font settings, not the check ones.
                    Common.PrintModule.AddData(ref tbPrint, "Table: " + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            // Every gift card line uses the check's Paidby font settings.
            Common.PrintModule.AddData(ref tbPrint, "Gift Card Information:", CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            strPrint = "Card ID:" + GiftDT.Rows[0]["CardID"].ToString();
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            strPrint = "Amount:" + Common.Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["AmountTotal"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            strPrint = "Sale Amount:" + Common.Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["SaleAmountTotal"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            strPrint = "Balance:" + Common.Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["Balance"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            // Bottom spacers here are size 4, unlike the size-10 spacers on the fixed-font card
            // slip.
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));

            Common.PrintModule.PrintData(sender, e, tbPrint, PrintAreaWidth);  
        }

        /// <summary>
        /// Raw-port form of the gift slip, with CNN.EscLine as separator and output sent to the
        /// port through CNN.PrintData.
        /// </summary>
        private void GiftCard2b_PrintPage(string PrinterPort)
        {
            if (PrinterPort.Trim().Length == 0) return;
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string strPrint = "";
            TripleDES td = new TripleDES();

            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("check", "resname"), 1, "center");

            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            //-----------------------

            strPrint = printtime.ToString();//20210224 server time
            if (CNN.boolConfig("12HoursFormat")) strPrint = CNN.GetDateTimeStr12(printtime);
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));

            //order type (Dine in,booking,takeout...)

            strPrint = UnionOrdersID;
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);
            Common.PrintModule.AddData(ref tbPrint, CNN.EscLine, CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("credit", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"));

            //waiter name
            if (WaiterID != -1)
            {
                DataRow empRow = CNN.emdatatable.Rows.Find(WaiterID);
                string strWaiter = empRow == null ? "" : empRow["fname"].ToString() + " " + empRow["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + strWaiter, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
            }

            if (OrderType == (int)EmOrderType.DINE_IN || OrderType == (int)EmOrderType.BUFFET)  // dinein or buffet 
            {
                if (CNN.boolConfig("DineInCreditReceiptPrinttableID") && TableStr.Trim().Length > 0)
                {
                    Common.PrintModule.AddData(ref tbPrint, "Table: " + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            Common.PrintModule.AddData(ref tbPrint, "Gift Card Information:", CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
           
            strPrint = "Card ID:" + GiftDT.Rows[0]["CardID"].ToString();
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            strPrint = "Amount:" + Common.Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["AmountTotal"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            strPrint = "Sale Amount:" + Common.Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["SaleAmountTotal"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            strPrint = "Balance:" + Common.Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["Balance"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));


            CNN.PrintData(PrinterPort, tbPrint);
        }
        #endregion

        #region 2016-12-04 POS机打印预授权小票
        /// <summary>
        /// Entry point for the pre-authorisation slip of one invoice. It loads the card row with
        /// the invoice's unionpay list, rebuilds UnionOrdersID from it and builds two copies
        /// through CreditReceiptPrePrint, which queue their output rather than using a page
        /// handler.
        /// </summary>
        public void printPreCreditReceipt(int InvoiceID, string CreditHolder)
        {
            this.InvoiceID = InvoiceID;
            this.CreditHolder = CreditHolder;

            MyDBC MySqlDB = new MyDBC();
            // Unlike printCreditReceipt, this query takes invoice.unionpay in place of
            // invoice.tip.
            string selectSQLStr = "SELECT  credittransinfomps.*, invoice.orderid, invoice.unionpay ,orders.todaysid  FROM  credittransinfomps, invoice  ,orders  where  credittransinfomps.InvoiceID = "
                + InvoiceID + " and  credittransinfomps.InvoiceID =invoice.InvoiceID and orders.orderid = invoice.orderid";
            MySqlDB.TableFill(MySqlDB.Mysqlconn, selectSQLStr, ref dtTemp);
            MySqlDB.Mysqlconn.Close();
            MySqlDB.Mysqlconn.Dispose();
            MySqlDB = null;
            // No card row means no slip; UnionOrdersID then keeps the constructor's value.
            if (dtTemp.Rows.Count == 0) return;

            //pre_method - 支持打印合单明细
            string pre_orderUnionInfo = dtTemp.Rows[0]["unionpay"].ToString().Trim();
            // The invoice's unionpay column holds the merged order IDs separated by "|". Empty
            // parts are dropped, so "|101|102|" gives two orders.
            string[] UinonPayOrders = pre_orderUnionInfo.Split("|".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            // An empty list means a single order. Its heading uses "# " followed by the today's
            // number, with a space that the merged form does not have.
            if (UinonPayOrders.Length == 0)
            {
                #region old_method
                string suborderflag = "";
                if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                {
                    // The single-order heading looks up split marks for the invoice's own order
                    // ID.
                    string mysplitFromList = CNN.SplitFromList(Convert.ToInt32(dtTemp.Rows[0]["OrderID"]));
                    suborderflag = CNN.getSplitChr(Convert.ToInt32(dtTemp.Rows[0]["OrderID"]), mysplitFromList);
                }
                UnionOrdersID = "# " + dtTemp.Rows[0]["todaysid"].ToString().Trim() + suborderflag;
                #endregion
            }
            else
            {
                UnionOrdersID = "";
                for (int i = 0; i < UinonPayOrders.Length; i++)
                {
                    string suborderflag = "";
                    if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                    {
                        // Each listed ID must be a whole number, since Convert.ToInt32 parses it;
                        // the same ID gives both the split mark and the today's number.
                        string mysplitFromList = CNN.SplitFromList(Convert.ToInt32(UinonPayOrders[i]));
                        suborderflag = CNN.getSplitChr(Convert.ToInt32(UinonPayOrders[i]), mysplitFromList);
                    }
                    // Merged orders are listed by today's number, each followed by a space. For
                    // example, "#12 #13a ".
                    UnionOrdersID += "#" + CNN.getTodaysID(Convert.ToInt32(UinonPayOrders[i])).ToString().Trim() + suborderflag + " ";
                }
            }

            // The pre-authorisation slip always prints two copies: the first marked as the
            // merchant's and the second as the customer's.
            PrintCheckNum = 1;
            CreditReceiptPrePrint();
            PrintCheckNum = 2;
            CreditReceiptPrePrint();
        }

        /// <summary>
        /// Builds the pre-authorisation slip and queues it. It reads dtTemp row 0, PrintCheckNum,
        /// UnionOrdersID and the order fields, then hands the table to CNN.PrintDateToDB or
        /// PrintDateToDBLite with the print time.
        /// </summary>
        private void CreditReceiptPrePrint()
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string strPrint = "", PrintMenuName = "", Amount = "", cCreditTotal = "", card_holder = "";

            TripleDES td = new TripleDES();

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("credit", "resname"), 1, "center");

            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("credit", "resname2"), CNN.getPreFontSize("credit", "resname2"), CNN.getPreFontStyle("credit", "resname2"), CNN.getPreFontCenter("credit", "resname2"));
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("credit", "AddressAndTelInfo"), CNN.getPreFontSize("credit", "AddressAndTelInfo"), CNN.getPreFontStyle("credit", "AddressAndTelInfo"), CNN.getPreFontCenter("credit", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("credit", "faxinfo"), CNN.getPreFontSize("credit", "faxinfo"), CNN.getPreFontStyle("credit", "faxinfo"), CNN.getPreFontCenter("credit", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("credit", "email"), CNN.getPreFontSize("credit", "email"), CNN.getPreFontStyle("credit", "email"), CNN.getPreFontCenter("credit", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);

            //-----------------------
            PrintMenuName = printtime.ToString();//20210224 server time
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "printtime"), CNN.getPreFontSize("credit", "printtime"), CNN.getPreFontStyle("credit", "printtime"), CNN.getPreFontCenter("credit", "printtime"));

            // Entry mode uses only the keyed-or-swiped test, whatever CreditAPI is.
            string cardEntryMode = dtTemp.Rows[0]["Track2"].ToString().Trim() == "" ? "Keyin" : "Swiped";
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                PrintMenuName = UnionOrdersID + " " + cardEntryMode;
            }
            else
            {
                // Without TodaysIDincheck the heading is just the entry mode, with no fixed
                // prefix.
                PrintMenuName = cardEntryMode;
            }
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
            }

            Common.PrintModule.AddData(ref tbPrint, "----------------------------------", CNN.getPreFontName("credit", "line1"), CNN.getPreFontSize("credit", "line1"), CNN.getPreFontStyle("credit", "line1"), CNN.getPreFontCenter("credit", "line1"));
            //waiter name
            if (WaiterID != -1)
            {
                DataRow empRow = CNN.emdatatable.Rows.Find(WaiterID);
                string strWaiter = empRow == null ? "" : empRow["fname"].ToString() + " " + empRow["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + strWaiter, CNN.getPreFontName("credit", "waiter"), CNN.getPreFontSize("credit", "waiter"), CNN.getPreFontStyle("credit", "waiter"), CNN.getPreFontCenter("credit", "waiter"));
            }
            PrintMenuName = "Auth Code:" + dtTemp.Rows[0]["AuthCode"].ToString();
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));
            string oldAcctNo = td.Decrypt(dtTemp.Rows[0]["AcctNo"].ToString());
            PrintMenuName = "Account:XXXXXXXXXXXX" + oldAcctNo.Substring(oldAcctNo.Length - 4);
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "account"), CNN.getPreFontSize("credit", "account"), CNN.getPreFontStyle("credit", "account"), CNN.getPreFontCenter("credit", "account"));
            PrintMenuName = "EXP:" + dtTemp.Rows[0]["ExpDate"].ToString() + "      " + dtTemp.Rows[0]["CardType"].ToString();
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "exp"), CNN.getPreFontSize("credit", "exp"), CNN.getPreFontStyle("credit", "exp"), CNN.getPreFontCenter("credit", "exp"));

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            int ictotalLine = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
            // The amount is reformatted to two decimals here, whereas the other credit slips print
            // the stored text.
            strPrint = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]), "0.00"); //amount 待定，不知道是sale还是preauth         
            // The amount is padded with two columns held back, so with 32 columns and "45.00" the
            // label takes 25 characters.
            strPrint = Common.Globals.rdstr("Amount:", ictotalLine - strPrint.Length - 2) + strPrint; //左右对齐
            Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "amount"), CNN.getPreFontSize("credit", "amount"), CNN.getPreFontStyle("credit", "amount"), CNN.getPreFontCenter("credit", "amount"));

            string AmountGratuity = dtTemp.Rows[0]["AmountGratuity"].ToString().Trim();
            string gv_TranCode = dtTemp.Rows[0]["TranCode"].ToString().Trim();
            string AmountAuthorize = dtTemp.Rows[0]["AmountAuthorize"].ToString().Trim();

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            ictotalLine = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
            if (Convert.ToDouble(AmountGratuity) >= 0.01 && (gv_TranCode != "PreAuth" || CNN.boolConfig("CreditPreAuthTipPrintInTicket")))
            {
                // This slip holds back three columns in the tip and total padding, one more than
                // the other card slips.
                strPrint = Common.Globals.rdstr("Tip:", ictotalLine - AmountGratuity.Length - 3) + AmountGratuity;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                strPrint = Common.Globals.rdstr("Total:", ictotalLine - AmountAuthorize.Length - 3) + AmountAuthorize;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }
            else
            {
                AmountGratuity = "________";
                strPrint = Common.Globals.rdstr("Tip:  ", ictotalLine - AmountGratuity.Length) + AmountGratuity;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                AmountAuthorize = "________";
                strPrint = Common.Globals.rdstr("Total:", ictotalLine - AmountAuthorize.Length) + AmountAuthorize;
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }
            //2012-10-02 打印Amount*5%, Amount*8%, Amount*10%
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            if (CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")))
            {
                double AmountPurchase = Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]);
                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", CNN.getPreFontName("credit", "message4"), CNN.getPreFontSize("credit", "message4"), CNN.getPreFontStyle("credit", "message4"), CNN.getPreFontCenter("credit", "message4"));
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.15 + 0.0001, 2));
                PrintMenuName = "15%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.18 + 0.0001, 2));
                PrintMenuName = PrintMenuName + "; 18%=" + strPrint.Trim();
                strPrint = Common.Globals.rdm(Math.Round(AmountPurchase * 0.2 + 0.0001, 2));
                PrintMenuName = PrintMenuName + "; 20%=" + strPrint.Trim();
                Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

                if (PrintCheckNum == 1)
                {
                    //2013-10-21
                    if (CNN.boolConfig("ECRSignatureCapture"))
                    {
                        Common.PrintModule.AddData(ref tbPrint, "TAG:SignatureCapture|" + InvoiceID.ToString(), CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    }

                    Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                    if (!CNN.boolConfig("NoPrintSignatureName"))
                    {
                        if (CreditHolder != string.Empty)
                        {
                            Common.PrintModule.AddData(ref tbPrint, CreditHolder, CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                        }
                    }
                }
            }
            //Merchant copy or Customer copy
            if (this.PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    PrintMenuName = "***  MERCHANT COPY  ***";
                }
                else
                {
                    PrintMenuName = " ";
                }
            }
            else
                PrintMenuName = "***  customer  COPY  ***";
            Common.PrintModule.AddData(ref tbPrint, PrintMenuName, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));

            //-------------------
            if (OrderType == (int)EmOrderType.TAKEAWAY) //Takeout
            {
                strPrint = CNN.specialtext2.Trim();
            }
            else
            {
                strPrint = CNN.specialtext.Trim();
            }

            if (strPrint.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, strPrint, CNN.getPreFontName("credit", "message3"), CNN.getPreFontSize("credit", "message3"), CNN.getPreFontStyle("credit", "message3"), CNN.getPreFontCenter("credit", "message3"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("credit", "linecut"), CNN.getPreFontSize("credit", "linecut"), CNN.getPreFontStyle("credit", "linecut"), CNN.getPreFontCenter("credit", "linecut"));

            # region method1
            // The printer index is checked only after the whole slip is built, so a bad index
            // shows the message and drops the finished table.
            if (CNN.checkprinter > CNN.printertb.Rows.Count - 1 || CNN.checkprinter < 0)
            {
                MessageBox.Show("PrintID: " + CNN.checkprinter + " not found.");
                return;
            }
            // Routing depends on whether the check printer and the package printer have the same
            // name. A match goes through PrintDateToDBLite, and anything else through
            // PrintDateToDB. CNN.bagprinter is set in the constructor from PackagePrinterID.
            if (CNN.bagprinter >= 0 && CNN.bagprinter <= CNN.printertb.Rows.Count - 1 && CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString().Trim() == CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString().Trim()) //外卖单打印机=厨房打印机
            {
                CNN.PrintDateToDBLite(tbPrint, "", CNN.checkprinter, printtime);
            }
            else
            {
                CNN.PrintDateToDB(tbPrint, "", CNN.checkprinter, printtime); //直接打印
            }
            # endregion
        }
        #endregion

        #region 补充相关格式整理

        /// <summary>
        /// 按指定格式增加字符串
        /// </summary>
        /// <param name="curString"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public String GetGrapStr(Graphics e, String curString, Font curFont)
        {
            // Returns the text unchanged when it fits PrintAreaWidth, otherwise the leading part
            // kept by a proportional cut.
            string rString = curString;
            if (rString=="" ) 
            {
                return rString;
            }
            int MaxWidth = PrintAreaWidth;
            int strLen = 0;
            // MeasureString measures on e with curFont, and Convert.ToInt32 rounds the float width
            // to a whole pixel.
            SizeF size = e.MeasureString(curString, curFont);
            int curWidth = Convert.ToInt32(size.Width);
            if (curWidth <= MaxWidth)
            {
                return rString;
            }
            else
            {
                // Cuts the text in proportion to its measured width, not glyph by glyph. For
                // example, 40 characters measuring 320 px against 250 px keep floor(250*40/320) =
                // 31 characters. With mixed wide and narrow glyphs the kept part can still be
                // wider or narrower than the area.
                strLen = Convert.ToInt32(Math.Floor(Convert.ToDouble(MaxWidth) * (rString.Length) / curWidth));

                rString = rString.Substring(0, strLen);
                return rString;
            }
        }

        /// <summary>
        /// 按指定格式增加字符串
        /// </summary>
        /// <param name="curString"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public int GetGrapStrSize(Graphics e, String curString, Font curFont)
        {
            // Returns the measured width in whole pixels, or 0 for an empty string without
            // measuring.
            string rString = curString;
            if (rString == "")
            {
                return 0;
            }
            int MaxWidth = PrintAreaWidth;
            // Returns the width rounded to whole pixels. MaxWidth plays no part here, so long text
            // reports its full width.
            SizeF size = e.MeasureString(curString, curFont);
            // Convert.ToInt32 rounds half to even, so a width of 12.5 becomes 12 and 13.5 becomes
            // 14.
            int curWidth = Convert.ToInt32(size.Width);
            return curWidth;
        }
        #endregion
    }
}
