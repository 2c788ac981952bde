/*
 * Turns an order's detail rows into kitchen tickets, package slips, checks, gift-card lists and
 * credit-card receipts. A constructor copies the passed detail rows into a local table and reads
 * the order header's totals, tax, delivery charge and customer data into fields. A public entry
 * point (prDoc, RprDoc, prOnlyPackage or prOnlyKichten) then sorts those rows into per-printer
 * lists indexed like CNN.printertb and fills the shared lists just before each page call. prDoc
 * and RprDoc mark every row finished at the end, which changes what a later call on the same
 * instance sends to the kitchen.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using Common;

namespace NorraRo
{
    public partial class PrinterStation
    {
        // ------------------ Need PC Standard -------------
        private DataRow[] podr;
        /// <summary>
        /// Filled in the constructor from CNN.GetSpecialDetailInfo for this OrderID.
        /// </summary>
        private DataTable psdb;
        /// <summary>
        /// One list per printer row, rebuilt from localprinterrow before each kitchen page. It is
        /// cut down to a single row when a dish also prints alone.
        /// </summary>
        private ArrayList[] gblprinterrow;
        /// <summary>
        /// Full routing result per printer index. It stays unchanged while the copies and
        /// also-print-alone pages are printed from it.
        /// </summary>
        private ArrayList[] localprinterrow;
        /// <summary>
        /// Copied from the ntime argument and passed to CNN.PrintDateToDB with the cut-line page.
        /// </summary>
        public DateTime printtime; // for KitchePrinting
        // --------------  Other Information ----------------
        private int OrderID = 0;
        private int TodaysID = 0;
        private int OrderType = 0;
        private int WaiterID = -1;
        private int iTotalCustomer = 0;
        private string TableStr;
        private int cid = -1;
        private string cname = "";
        private string cphone = "";
        private string cnote = "";
        private string caddr = "";
        private string ccity = "";
        private string czip = "";
        /// <summary>
        /// Read from the header's Timstamp column. printpackage uses it to time buffet orders.
        /// </summary>
        private DateTime orderTime;
        /// <summary>
        /// Subtotal rounded to cents. It can grow by the amount the TAXnAddInSubtoalForShowAndPrint
        /// setting moves out of tax.
        /// </summary>
        private double total;
        private double taxtotal;
        private double dcharge = 0;
        private double Discount;
        private double OtherCharge = 0;
        private bool custominfoflag = false;
        /// <summary>
        /// Held as a fraction. The paid constructors divide the passed percent by 100, so 15
        /// becomes 0.15.
        /// </summary>
        public double tipRate = 0;
        public bool orderPaid = false;// true means after pay, print package
        public PageSettings PageValue = new PageSettings();
        /// <summary>
        /// Every detail row of the current run, deleted ones included, unlike the kitchen lists.
        /// </summary>
        ArrayList gblpackagerow = new ArrayList();
        /// <summary>
        /// Set to the printer index before each kitchen printing loop.
        /// </summary>
        private int intPrinterID = 0;
        /// <summary>
        /// Index 1 is the font used for the kitchen cut-line page.
        /// </summary>
        string[] FontName = new string[3] { "Tw Cen MT", "GulimChe", "NSimSun" };
        private double thisPayAmount = 0;
        private double thisChange = 0;
        private bool DirectPay = false;
        public double discountPercentage = 0;
        public double couponAmount = 0;
        public ArrayList CouponList = new ArrayList();
        private string strBlankBeforeSpec = "    ";
        private String AfterNumber = "";
        /// <summary>
        /// Pixel width that GetGrapStr truncates to. The constructor replaces the 250 with the
        /// PrintAreaWidth setting.
        /// </summary>
        private int PrintAreaWidth = 250;
        /// <summary>
        /// 1-based copy number. printCheck sets it before each check; printCreditReceipt sets it to
        /// 1 and then 2.
        /// </summary>
        private int PrintCheckNum = 1;
        private bool isNewOrder = false;
        private bool isNewCustomer = false;
        private int InvoiceID = -1;

        private string CreditHolder = string.Empty;
        private bool isReprint = false;
        public string preAcctNo = "";
        public string preExpDate = "";
        /// <summary>
        /// Result of the credit transaction query in printCreditReceipt.
        /// </summary>
        DataTable dtTemp = new DataTable();
        /// <summary>
        /// Gift cards found by prtGiftInfo for an invoice.
        /// </summary>
        DataTable GiftDT = new DataTable();
        /// <summary>
        /// Only the SessionID constructor sets this. Otherwise it is empty when passed to
        /// PrintDateToDB.
        /// </summary>
        string SessID = "";
        /// <summary>
        /// Filled only when one of the SubOrderOldStyle settings is on.
        /// </summary>
        string SplitChr = "";

        /// <summary>
        /// Print Invoice to Printer without pay
        /// </summary>
        public PrinterStation(DataRow[] pod, DataRow pomyDataRow, DataTable ps, int OrderID, DateTime ntime)
        {

            // Loads the EM table only once, when it is still empty.
            if (CNN.emdatatable.Rows.Count == 0) MainLib.loadEMtable();
            PrintAreaWidth = CNN.intConfig("PrintAreaWidth");
            CNN.bagprinter = CNN.intConfig("PackagePrinterID");
            this.OrderID = OrderID;
            DataTable dtNewOrderDetails = new DataTable();
            // The query fills the table only to get the order-detail column layout. Clear drops
            // its rows and keeps the columns, so the table ends up holding just the rows passed in
            // pod.
            CNN.GetOrderDetailInfo(this.OrderID, ref dtNewOrderDetails);
            dtNewOrderDetails.Clear();


            // Adds clicked (default false) and discount (default 0) when the schema lacks them, so
            // imported rows carry these columns.
            if (!dtNewOrderDetails.Columns.Contains("clicked"))
            {
                DataColumn dc = new DataColumn("clicked", typeof(bool));
                dc.DefaultValue = false;
                dtNewOrderDetails.Columns.Add(dc);
            }
            if (!dtNewOrderDetails.Columns.Contains("discount"))
            {
                DataColumn dc = new DataColumn("discount", typeof(double));
                dc.DefaultValue = 0;
                dtNewOrderDetails.Columns.Add(dc);
            }

            // ImportRow copies each row. podr therefore refers to these copies, and the finished
            // flags set later by prDoc and RprDoc change the copies, not the caller's rows.
            foreach (DataRow dr in pod)
            {
                if (pod.Length > 0)
                {
                    dtNewOrderDetails.ImportRow(dr);
                }
            }
            // Select with no filter returns every row in the local table.
            this.podr = dtNewOrderDetails.Select();

            psdb = new DataTable();
            CNN.GetSpecialDetailInfo(OrderID, ref psdb);
            printtime = ntime;

            // The header row must hold values in these columns. A DBNull makes the Convert calls
            // throw InvalidCastException and construction fails.
            OrderType = Convert.ToInt32(pomyDataRow["OrderType"]);
            TodaysID = Convert.ToInt32(pomyDataRow["TodaysID"]);
            TableStr = pomyDataRow["Tables"].ToString();
            WaiterID = Convert.ToInt32(pomyDataRow["WaiterID"]);
            isNewCustomer = CNN.GetBoolean(pomyDataRow["CustName"]);

            iTotalCustomer = Convert.ToInt32(pomyDataRow["numPerson"]);
            orderTime = Convert.ToDateTime(pomyDataRow["Timstamp"]);
            // Rounded to cents by formatting as 0.00 and parsing back.
            total = Convert.ToDouble(Globals.StringFormat(Convert.ToDouble(pomyDataRow["subtotal"]), "0.00"));
            cid = Convert.ToInt32(pomyDataRow["customerid"]);
            if (CNN.GetBoolean(pomyDataRow["taxable"]))
                taxtotal = Convert.ToDouble(Globals.StringFormat(Convert.ToDouble(pomyDataRow["TAX"]), "0.00"));
            else
                taxtotal = 0;
            // The delivery charge is read only for OrderType 0. Other types keep dcharge at 0
            // unless a chained constructor sets it.
            if (OrderType == 0) dcharge = Convert.ToDouble(Globals.StringFormat(Convert.ToDouble(pomyDataRow["dcharge"]), "0.00"));
            // Delivery fee tax applies only when the order carries no tax of its own. For example,
            // dcharge 3.00 with TAX3 0.07 gives a taxtotal of 0.21.
            if (taxtotal < .01 && OrderType == 0 && dcharge > .01 && CNN.boolConfig("EnableTaxForDeliveryFee")) taxtotal = dcharge * CNN.TAX3;

            Discount = Convert.ToDouble(Globals.StringFormat(Convert.ToDouble(pomyDataRow["Discount"]), "0.00"));
            // When this setting has any text, part of the tax is shown inside the subtotal. For
            // example, taxtotal 2.00, total 20.00 and n 0.50 become 1.50 and 20.50. With
            // IsTaxAfterDiscount the fee calculation also receives the discount.
            if (CNN.config("TAXnAddInSubtoalForShowAndPrint").Length > 0)
            {
                double n = 0;
                double RealSubtotal = 0;
                double DiscountedSubtotal = 0;
                if (CNN.boolConfig("IsTaxAfterDiscount"))
                {
                    n = CNN.caculateorderfeeEx(podr, Discount, ref RealSubtotal, ref DiscountedSubtotal);
                }
                else
                {
                    n = CNN.caculateorderfee(podr, ref RealSubtotal, ref DiscountedSubtotal);
                }

                // Amounts of one cent or less are not moved.
                if (n > 0.01)
                {
                    taxtotal -= n;
                    total += n;
                }
            }
            // Set just before the check below, so the customer lookup depends only on cid being
            // above -1.
            custominfoflag = true;
            PageValue.Margins.Left = 0;

            if (CNN.config("OtherChargeText").Length > 0) OtherCharge = Convert.ToDouble(Globals.StringFormat(Convert.ToDouble(pomyDataRow["OtherCharge"]), "0.00"));
            else OtherCharge = 0;
            // Adds an X suffix when the stored XAfterNumber value reads as true.
            if (CNN.GetBoolean(CNN.getPreContent("XAfterNumber"))) AfterNumber = "X";
            else AfterNumber = "";
            if (cid > -1 && custominfoflag)
            {
                // All customer fields are filled by reference, cid included, and the customer's
                // other notes are appended to cnote.
                CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, dcharge);
                cnote += CNN.GetCustomerOtNotes(cid);
            }

            // Finds the split character only for the old sub-order styles. Otherwise SplitChr
            // stays empty.
            if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
            {
                string ttstr = CNN.SplitFromList(OrderID);
                SplitChr = CNN.getSplitChr(OrderID, ttstr);
            }

        }
        /// <summary>
        /// Uses the server time as print time. cid is read again from the row, which undoes any
        /// change GetCustomerInfo made to it by reference.
        /// </summary>
        public PrinterStation(DataRow[] pod, DataRow po, DataTable ps, int OrderID)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            cid = Convert.ToInt32(po["customerid"]);
        }
        /// <summary>
        /// Same as the server-time constructor, and also keeps the session id that the cut-line
        /// page is stored under.
        /// </summary>
        public PrinterStation(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string SessionID)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            cid = Convert.ToInt32(po["customerid"]);
            SessID = SessionID;
        }
        /// <summary>
        /// The chained constructor runs first, so these values replace the customer data it looked
        /// up. Its tax, including any delivery-fee tax, was already computed from the row's
        /// dcharge, not from this argument.
        /// </summary>
        public PrinterStation(DataRow[] pod, DataRow po, DataTable ps, int OrderID,string cphone,string caddr,string ccity,string czip,string cname,double dcharge,bool orderPaid)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            this.cphone = cphone;
            this.caddr = caddr;
            this.ccity = ccity;
            this.czip = czip;
            this.cname = cname;
            this.dcharge = Math.Round(dcharge, 2);
            this.orderPaid = orderPaid;
        }

        /// <summary>
        /// print after pay
        /// </summary>
        /// <param name="OrderID"></param>
        public PrinterStation(DataRow[] pod, DataRow po, DataTable ps, int OrderID, String cphone, String caddr, String ccity, String czip, String cname, double dcharge, double discount, double tipRate,
            bool orderPaid, String pAcctNo, String pExpDate)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            // Discount is replaced after the chained constructor has already used the row's
            // Discount in any tax-after-discount calculation.
            preAcctNo = pAcctNo;
            preExpDate = pExpDate;
            this.cphone = cphone;
            this.caddr = caddr;
            this.ccity = ccity;
            this.czip = czip;
            this.cname = cname;
            this.dcharge = Math.Round(dcharge, 2);
            Discount = discount;
            this.tipRate = tipRate / 100;
            this.orderPaid = orderPaid;
        }

        /// <summary>
        /// Same as the paid constructor above, and also stores the amount paid, the change and
        /// whether this is a new order.
        /// </summary>
        public PrinterStation(DataRow[] pod, DataRow po, DataTable ps, int OrderID, String cphone, String caddr, String ccity, String czip, String cname,
            double dcharge, double discount, double tipRate, bool orderPaid, String pAcctNo, String pExpDate, double PayAmount, double change, bool isNewOrder)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            preAcctNo = pAcctNo;
            preExpDate = pExpDate;
            this.cphone = cphone;
            this.caddr = caddr;
            this.ccity = ccity;
            this.czip = czip;
            this.cname = cname;
            this.dcharge = Math.Round(dcharge, 2);
            Discount = discount;
            this.tipRate = tipRate / 100;
            this.orderPaid = orderPaid;
            thisPayAmount = PayAmount;
            thisChange = change;
            this.isNewOrder = isNewOrder;
        }
        /// <summary>
        /// Sends the rows captured at construction to the kitchen and then prints the packages.
        /// </summary>
        public void prDoc()
        {
            prDoc(podr);
        }
        /// <summary>
        /// Kitchen and package run for new sends. Only rows not yet finished reach the kitchen, and
        /// every row reaches the package list.
        /// </summary>
        private void prDoc(DataRow[] printDetails)
        {
            // With no rows or no printer table, nothing is printed and no flags change.
            if (printDetails.Length == 0 || CNN.printertb == null)
                return;

            // All lists are rebuilt per call, sized to the current printer table, so a call never
            // sees rows from an earlier call.
            gblpackagerow = new ArrayList();

            int maxpi = CNN.printertb.Rows.Count - 1;
            gblprinterrow = new ArrayList[maxpi + 1];
            localprinterrow = new ArrayList[maxpi + 1];
            for (int i = 0; i <= maxpi; i++)
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }

            bool addword;
            foreach (DataRow dr in printDetails) //for OrderDetail Table
            {
                string mdishid = dr["DishID"].ToString();
                // With PrintVoidInformationToKitchen, unfinished deleted rows still go to the
                // kitchen so cooks see the void. Otherwise a row must be neither finished nor
                // deleted.
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    addword = !CNN.GetBoolean(dr["finished"]);
                }
                else
                {
                    addword = !(CNN.GetBoolean(dr["finished"]) | CNN.GetBoolean(dr["deleted"]));
                }
                if (addword)
                {
                    // Each matching print-setting row routes the dish to one more printer, so a
                    // dish can land on several printers.
                    DataRow[] rps = CNN.printsettable.Select("DishID='" + mdishid + "'");
                    foreach (DataRow drps in rps)
                    {   // 根据Printer表之设定,把OrderType传来的菜放到自己的Printer中,方便打印
                        int pnm = Convert.ToInt32(drps["printerid"]);
                        if (pnm > maxpi) continue;// it is possible that pnm>maxpi.
                        // An OrderType printer row picks the real printer by order type. Its pname
                        // holds printer indices separated by "|", and the entry at position
                        // OrderType is used.
                        if (CNN.printertb.Rows[pnm]["lname"].ToString() == "OrderType")
                        {//如果是OrderType表示需要打印到多个厨房的打印机,按照菜的OrderType把菜放到不同的打印机列表中!
                            string tops = CNN.printertb.Rows[pnm]["pname"].ToString();
                            // Empty segments are dropped, so positions count only non-empty
                            // entries. For example, "2|3||4" splits into 2, 3 and 4.
                            string[] od = tops.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (OrderType < od.Length)
                            {

                                try
                                {
                                    // A non-numeric entry, or an index outside the printer list,
                                    // throws here and is logged instead of stopping the run.
                                    int.Parse(od[OrderType]);// Sometimes od[OrderType] is blank.
                                    int i = localprinterrow[Convert.ToInt32(od[OrderType])].Add(dr);
                                }
                                catch
                                {
                                    GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + od[OrderType].ToString());

                                }

                            }
                        }
                        else // 非OrderType时,把菜放到正常打印机中
                        {
                            // A plain printer row receives the dish directly at its own index.
                            localprinterrow[pnm].Add(dr);
                        }
                    }
                }

                // Included cancelled item on package by default.
                gblpackagerow.Add(dr);
            }

            // Pick-up orders with PickUpDishNoPrintToKitchen skip the kitchen entirely, and
            // dine-in orders with DineKicthenPrintTopackagePrinter get a dish list instead. Both
            // cases still reach the package printing below.
            if (OrderType == 3 && CNN.boolConfig("PickUpDishNoPrintToKitchen"))
            {
                //Pick Up Order 
                //do nothing, goto Print Package.
            }
            else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter")) // if Print dish at default printer
            {
                printDishPackage();
            }
            else
            {
                // Order Type: 1=Inhouse, 2=Waiting, 3=PickUp, 0=Dilivery, 4=Buffet
                // 和Control Panel的对应表: -> CarryOutPrintingControl:PickUp Package, PickUp Kitchen, Dilivery Package, Dilivery Kitchen
                // 1 和 3 来自于印单的sendall函数。0 和 2 来自于客人机。
                if (OrderType == 1 && CNN.config("DineInPrintingControl") == "1" || OrderType != 1 && CNN.config("CarryOutPrintingControl") == "1")
                {
                }
                else
                {
                    // Reached only when the matching PrintingControl setting is not "1". A value
                    // of "1" skips kitchen tickets here, while "0" is the value that
                    // PrintBasePackage checks to skip packages.
                    for (int i = 0; i <= maxpi; i++)
                    {
                        if (localprinterrow[i].Count == 0)
                            continue;
                        PrintDocument pd = new PrintDocument();
                        pd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                        intPrinterID = i;
                        // Each copy first restores the full list. It optionally prints it as one
                        // ticket and then prints every also-print-alone dish on its own page.
                        for (int printNum = 1; printNum <= CNN.intConfig("KitchenPrintCount"); printNum++)
                        {
                            // This copies the list, so clearing gblprinterrow[i] for a dish that
                            // also prints alone leaves localprinterrow[i] whole for the later
                            // dishes and copies.
                            gblprinterrow[i] = new ArrayList(localprinterrow[i]);
                            // Without PrintListOnSendAll, only dishes flagged to print alone
                            // produce tickets.
                            if (CNN.boolConfig("PrintListOnSendAll"))
                            {
                                Kichten_PrintPage(i.ToString());
                            }
                            for (int j = 0; j <= localprinterrow[i].Count - 1; j++)
                            {
                                if (CNN.GetDishAlsoPrintAlone(Convert.ToString(((DataRow)localprinterrow[i][j])["DishID"]), ref CNN.menudatatable, ref CNN.menucattable))
                                {
                                    gblprinterrow[i].Clear();
                                    gblprinterrow[i].Add(localprinterrow[i][j]);
                                    Kichten_PrintPage(i.ToString());
                                }
                            }
                        }
                        if (CNN.boolConfig("PrintCutLinePageToKitchen"))
                        {
                        }
                    }
                }
            }
            // Packages print after all kitchen work, whichever branch was taken.
            PrintBasePackage();
            PrintAdditionalPackage();

            //For Update the Flag!
            foreach (DataRow dr in printDetails)
            {
                // Marks the copied rows as sent, so a second prDoc on this instance treats them as
                // finished.
                dr["finished"] = true;
            }
        }
        /// <summary>
        /// isReprint stays true on the instance after this call.
        /// </summary>
        public void RprDoc()
        {
            isReprint = true;
            RprDoc(podr);
        }
        /// <summary>
        /// Reprints kitchen tickets and packages. Which rows return to the kitchen depends on the
        /// void and only-new settings, and printers whose names are not valid are skipped.
        /// </summary>
        private void RprDoc(DataRow[] printDetails)
        {
            if (printDetails.Length == 0 || CNN.printertb == null)
                return;

            gblpackagerow = new ArrayList();

            int maxpi = CNN.printertb.Rows.Count - 1;
            gblprinterrow = new ArrayList[maxpi + 1];
            localprinterrow = new ArrayList[maxpi + 1];
            for (int i = 0; i <= maxpi; i++)
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }

            bool addword;
            foreach (DataRow dr in printDetails) //for OrderDetail Table
            {
                string mdishid = dr["DishID"].ToString();
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen") || CNN.boolConfig("OnlyRePrintVoidDishToKitchen") || CNN.boolConfig("OnlyRePrintVoidDishToKitchenPackage"))
                    {
                        // With void info and any only-new or only-void setting, a row is sent when
                        // it is unfinished, when it was finished and then deleted, or when it is
                        // finished while both TempOnlyNewMenuInReprint and
                        // KitchenOnlyNewMenuInReprintControlAlone are off.
                        addword = !CNN.GetBoolean(dr["finished"]) || CNN.GetBoolean(dr["finished"]) && CNN.GetBoolean(dr["deleted"]) || CNN.GetBoolean(dr["finished"]) && !CNN.TempOnlyNewMenuInReprint && !CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone");
                    }
                    else
                    {
                        // Every row, deleted ones included, goes back to the kitchen.
                        addword = true; // Add word by default
                    }
                }
                else
                {
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
                    {
                        // Sends new live rows, plus finished rows when both the temporary only-new
                        // flag and its control-alone setting are off. Deleted rows are never sent.
                        addword = !(CNN.GetBoolean(dr["finished"]) || CNN.GetBoolean(dr["deleted"])) || CNN.GetBoolean(dr["finished"]) && !CNN.TempOnlyNewMenuInReprint && !CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone");
                    }
                    else
                    {
                        // All non-deleted rows are reprinted, whether or not they were sent
                        // before.
                        addword = !CNN.GetBoolean(dr["deleted"]);
                    }
                }

                if (addword)
                {
                    DataRow[] rps = CNN.printsettable.Select("DishID='" + mdishid + "'");
                    foreach (DataRow drps in rps)
                    {   // 根据Printer表之设定,把OrderType传来的菜放到自己的Printer中,方便打印
                        int pnm = Convert.ToInt32(drps["printerid"]);
                        if (pnm > maxpi) continue;// it is possible that pnm>maxpi.
                        if (CNN.printertb.Rows[pnm]["lname"].ToString() == "OrderType")
                        {//如果是OrderType表示需要打印到多个厨房的打印机,按照菜的OrderType把菜放到不同的打印机列表中!
                            string tops = CNN.printertb.Rows[pnm]["pname"].ToString();
                            string[] od = tops.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (OrderType < od.Length)
                            {

                                try
                                {
                                    int.Parse(od[OrderType]);// Sometimes od[OrderType] is blank.
                                    int i = localprinterrow[Convert.ToInt32(od[OrderType])].Add(dr);
                                }
                                catch
                                {
                                    GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + od[OrderType].ToString());

                                }

                            }
                        }
                        else // 非OrderType时,把菜放到正常打印机中
                        {
                            localprinterrow[pnm].Add(dr);
                        }
                    }
                }

                // Included cancelled item on package by default.
                gblpackagerow.Add(dr);
            }

            if (OrderType == 3 && CNN.boolConfig("PickUpDishNoPrintToKitchen"))
            {
                //Pick Up Order 
                //do nothing, goto Print Package.
            }
            else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter")) // if Print dish at default printer
            {
                printDishPackage();
            }
            else
            {
                // Order Type: 1=Inhouse, 2=Waiting, 3=PickUp, 0=Dilivery, 4=Buffet
                // 和Control Panel的对应表: -> CarryOutPrintingControl:PickUp Package, PickUp Kitchen, Dilivery Package, Dilivery Kitchen
                // 1 和 3 来自于印单的sendall函数。0 和 2 来自于客人机。
                if (OrderType == 1 && CNN.config("DineInPrintingControl") == "1" || OrderType != 1 && CNN.config("CarryOutPrintingControl") == "1")
                {
                }
                else
                {
                    for (int i = 0; i <= maxpi; i++)
                    {
                        if (localprinterrow[i].Count == 0)
                            continue;
                        PrintDocument pd = new PrintDocument();
                        pd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                        intPrinterID = i;
                        // Printers whose configured name is not valid get no tickets and no
                        // cut-line page.
                        if (pd.PrinterSettings.IsValid)
                        {
                            for (int printNum = 1; printNum <= CNN.intConfig("KitchenPrintCount"); printNum++)
                            {
                                gblprinterrow[i] = new ArrayList(localprinterrow[i]);
                                if (CNN.boolConfig("PrintListOnSendAll"))
                                {
                                    Kichten_PrintPage(i.ToString());
                                }
                                for (int j = 0; j <= localprinterrow[i].Count - 1; j++)
                                {
                                    if (CNN.GetDishAlsoPrintAlone(Convert.ToString(((DataRow)localprinterrow[i][j])["DishID"]), ref CNN.menudatatable, ref CNN.menucattable))
                                    {
                                        gblprinterrow[i].Clear();
                                        gblprinterrow[i].Add(localprinterrow[i][j]);
                                        Kichten_PrintPage(i.ToString());
                                    }
                                }
                            }
                            // The cut-line page is printed once per printer, after all copies.
                            if (CNN.boolConfig("PrintCutLinePageToKitchen"))
                            {
                                PrintCutLinePageToKitchen(i);
                            }
                        }
                    }
                }
            }
            // OnlyRePrintVoidDishToKitchen limits a reprint to the kitchen, so no packages are
            // printed.
            if (!CNN.boolConfig("OnlyRePrintVoidDishToKitchen"))
            {
                PrintBasePackage();
                PrintAdditionalPackage();
            }

            //For Update the Flag!
            foreach (DataRow dr in printDetails)
            {
                dr["finished"] = true;
            }
        }
        # region Kitchen1 Help Method
        /// <summary>
        /// Prints a short separator page on the given printer index.
        /// </summary>
        private void PrintCutLinePageToKitchen(int PrinterID)
        {
            Kichten_CutPage(PrinterID);
        }
        private void Kichten_CutPage(int Printer)
        {
            // The local dtTemp shadows the credit-receipt field of the same name, so that field is
            // left untouched.
            DataTable dtTemp = new DataTable();
            dtTemp = Common.PrintModule.getTbPrint();
            // A single tiny line in FontName[1] at size 4 forms the cut mark.
            Common.PrintModule.AddData(ref dtTemp, ".    .", FontName[1], 4);
            // The page is stored with the session id, the printer index and the instance's print
            // time.
            CNN.PrintDateToDB(dtTemp, SessID, Printer, printtime);
        }
        #endregion

        #region Package Method && Help Method

        /// <summary>
        /// Prints the optional dish list, then package copies for the order type on the package
        /// printer.
        /// </summary>
        private void PrintBasePackage()
        {

            if (CNN.boolConfig("PrintDishListToPackagePrinter"))
                printDishPackage();

            int maxpi = CNN.printertb.Rows.Count - 1;
            // Carry-out types need a package printer index inside the printer table. Dine-in
            // prints only when PrintCheckAfterDineInSend is on.
            if ((OrderType != 1 && CNN.bagprinter >= 0 && CNN.bagprinter <= maxpi) ||
                OrderType == 1 && CNN.boolConfig("PrintCheckAfterDineInSend"))
            {
                // A PrintingControl value of "0" turns package printing off for that side.
                if (OrderType == 1 && CNN.config("DineInPrintingControl") != "0" || OrderType != 1 && CNN.config("CarryOutPrintingControl") != "0")
                {
                    // Delivery uses DeliveryPackagePrintCount, waiting uses WaitPackagePrintCount,
                    // and every other type uses PackagePrintCount. A count of 0 prints nothing.
                    int packageTotal = Convert.ToInt32(OrderType == 0 ? CNN.intConfig("DeliveryPackagePrintCount") : OrderType == 2 ? CNN.intConfig("WaitPackagePrintCount") : CNN.intConfig("PackagePrintCount"));
                    for (int packageIdx = 1; packageIdx <= packageTotal; packageIdx++)
                    {
                        // IsPrintPackage is checked on each pass, so when it is off the loop runs
                        // and prints nothing.
                        if (CNN.boolConfig("IsPrintPackage"))
                        {
                            printpackage();
                        }
                    }
                }
            }
        }
        private void PrintAdditionalPackage()
        {
            // Each printer row can ask for extra package copies through its eatincopies or
            // carryoutcopies column. An exception on any row ends the loop for all later printers
            // without any report.
            try
            {
                int packageTotal;
                PrintDocument pd = new PrintDocument();
                for (int i = 0; i < CNN.printertb.Rows.Count; i++)
                {
                    // Dine-in uses the eat-in counts. With AddPackageWaitPickUp set to 1, pick-up
                    // and waiting orders use them too, and everything else uses the carry-out
                    // counts.
                    if (OrderType == 1 || CNN.intConfig("AddPackageWaitPickUp") == 1 && (OrderType == 3 || OrderType == 2))
                    {
                        packageTotal = Convert.ToInt32(CNN.printertb.Rows[i]["eatincopies"]);
                    }
                    else
                    {
                        packageTotal = Convert.ToInt32(CNN.printertb.Rows[i]["carryoutcopies"]);
                    }
                    // The label passed on names the printer index, for example PackageAddi2 for
                    // row 2.
                    if (packageTotal > 0)
                    {
                        pd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                        for (int packageIdx = 1; packageIdx <= packageTotal; packageIdx++)
                        {
                            Package_Printer("PackageAddi" + i.ToString());
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Prints only the packages and leaves the finished flags unchanged. The routing below
        /// ignores OrderType printer rows and uses plain printer indices.
        /// </summary>
        public void prOnlyPackage(bool isPaided)
        {
            if (podr.Length == 0 || CNN.printertb == null)
                return;

            gblpackagerow = new ArrayList();

            int maxpi = CNN.printertb.Rows.Count - 1;
            gblprinterrow = new ArrayList[maxpi + 1];
            localprinterrow = new ArrayList[maxpi + 1];
            for (int i = 0; i <= maxpi; i++)
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }

            bool addword;
            foreach (DataRow dr in podr) //for OrderDetail Table
            {
                string mdishid = dr["DishID"].ToString();
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
                    {
                        // Sends unfinished rows, plus finished rows while TempOnlyNewMenuInReprint
                        // is off.
                        addword = !CNN.GetBoolean(dr["finished"]) || CNN.GetBoolean(dr["finished"]) && !CNN.TempOnlyNewMenuInReprint;
                    }
                    else
                    {
                        // If not OnlyNewMenuInRePrintKitchen, print all item on kitchen when re-print
                        addword = true;
                    }
                }
                else
                {
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
                    {
                        // As above, but deleted rows are never sent.
                        addword = !(CNN.GetBoolean(dr["finished"]) || CNN.GetBoolean(dr["deleted"])) || CNN.GetBoolean(dr["finished"]) && !CNN.TempOnlyNewMenuInReprint;
                    }
                    else
                    {
                        // Do not print cancelled item in kitchen by default
                        addword = !CNN.GetBoolean(dr["deleted"]);
                    }
                }

                if (addword)
                {
                    DataRow[] rps = CNN.printsettable.Select("DishID='" + mdishid + "'");
                    foreach (DataRow drps in rps)
                    {   // 根据Printer表之设定,把OrderType传来的菜放到自己的Printer中,方便打印
                        int pnm = Convert.ToInt32(drps["printerid"]);
                        if (pnm > maxpi) continue;// it is possible that pnm>maxpi.
                        // Rows are routed straight to the print setting's printer index, even for
                        // OrderType printer rows.
                        localprinterrow[pnm].Add(dr);

                    }
                }

                // Included cancelled item on package by default.
                gblpackagerow.Add(dr); // for Package Detail
            }
            // The paid state is stored on the instance before the package printing runs.
            DirectPay = isPaided;
            PrintBasePackage();
            PrintAdditionalPackage();
        }
        /// <summary>
        /// Sends the captured rows to the kitchen only, with no package printing and no finished
        /// flags.
        /// </summary>
        public void prOnlyKichten()
        {
            prOnlyKichten(podr);
        }
        /// <summary>
        /// Routes rows the same way prDoc does, but never prints packages. gblpackagerow is not
        /// reset here, so rows are appended to whatever the instance already holds.
        /// </summary>
        private void prOnlyKichten(DataRow[] printDetails)
        {
            if (printDetails.Length == 0 || CNN.printertb == null)
                return;

            int maxpi = CNN.printertb.Rows.Count - 1;
            gblprinterrow = new ArrayList[maxpi + 1];
            localprinterrow = new ArrayList[maxpi + 1];
            for (int i = 0; i <= maxpi; i++)
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }

            bool addword;
            foreach (DataRow dr in printDetails) //for OrderDetail Table
            {
                string mdishid = dr["DishID"].ToString();
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    addword = !CNN.GetBoolean(dr["finished"]);
                }
                else
                {
                    addword = !(CNN.GetBoolean(dr["finished"]) | CNN.GetBoolean(dr["deleted"]));
                }

                if (addword)
                {
                    DataRow[] rps = CNN.printsettable.Select("DishID='" + mdishid + "'");
                    foreach (DataRow drps in rps)
                    {   // 根据Printer表之设定,把OrderType传来的菜放到自己的Printer中,方便打印
                        int pnm = Convert.ToInt32(drps["printerid"]);
                        if (pnm > maxpi) continue;// it is possible that pnm>maxpi.
                        if (CNN.printertb.Rows[pnm]["lname"].ToString() == "OrderType")
                        {
                            // Same OrderType lookup as prDoc, with empty segments dropped.
                            string[] od = CNN.printertb.Rows[pnm]["pname"].ToString().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (OrderType < od.Length)
                            {
                                try
                                {
                                    // A blank or non-numeric entry makes Convert throw, which the
                                    // catch logs.
                                    localprinterrow[Convert.ToInt32(od[OrderType])].Add(dr);
                                }
                                catch
                                {
                                    GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + od[OrderType].ToString());
                                }
                            }
                        }
                        else
                        {
                            localprinterrow[pnm].Add(dr);
                        }
                    }
                }

                // Included cancelled item on package by default.
                gblpackagerow.Add(dr); // for Package Detail
            }

            // Here the pick-up setting ends the whole call, since there is no package step to fall
            // through to.
            if (OrderType == 3 && CNN.boolConfig("PickUpDishNoPrintToKitchen"))
            {//Pick Up Order 
                //do not to print anything, return; 
                return;
            }
            if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter")) // if Print dish at default printer
            {
                printDishPackage();
            }
            else
            {
                // Order Type: 1=Inhouse, 2=Waiting, 3=PickUp, 0=Dilivery, 4=Buffet
                // 和Control Panel的对应表: -> CarryOutPrintingControl:PickUp Package, PickUp Kitchen, Dilivery Package, Dilivery Kitchen
                // 1 和 3 来自于印单的sendall函数。0 和 2 来自于客人机。
                if (OrderType == 1 && CNN.config("DineInPrintingControl") == "1" || OrderType != 1 && CNN.config("CarryOutPrintingControl") == "1")
                {
                }
                else
                {
                    for (int i = 0; i <= maxpi; i++)
                    {
                        if (localprinterrow[i].Count == 0)
                            continue;
                        PrintDocument pd = new PrintDocument();
                        pd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                        intPrinterID = i;
                        if (pd.PrinterSettings.IsValid)
                        {
                            // 设置打印控制器
                            pd.PrintController = new StandardPrintController();
                            for (int printNum = 1; printNum <= CNN.intConfig("KitchenPrintCount"); printNum++)
                            {
                                gblprinterrow[i] = new ArrayList(localprinterrow[i]);
                                
                                if (CNN.boolConfig("PrintListOnSendAll"))
                                {
                                    Kichten_PrintPage(i.ToString());
                                }
                                for (int j = 0; j <= localprinterrow[i].Count - 1; j++)
                                {
                                    if (CNN.GetDishAlsoPrintAlone(Convert.ToString(((DataRow)localprinterrow[i][j])["DishID"]), ref CNN.menudatatable, ref CNN.menucattable))
                                    {
                                        gblprinterrow[i].Clear();
                                        gblprinterrow[i].Add(localprinterrow[i][j]);
                                        Kichten_PrintPage(i.ToString());

                                    }
                                }
                            }
                            if (CNN.boolConfig("PrintCutLinePageToKitchen"))
                            {
                                PrintCutLinePageToKitchen(i);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prints one package slip on the package printer. Buffet orders are limited to the first
        /// minute and to the exact warning minute.
        /// </summary>
        private void printpackage()
        {
            if (OrderType == 4)
            {
                DateTime stime = MainLib.GetServerDateTime();
                TimeSpan ts = stime - orderTime;
                // Buffet orders less than one minute old print right away. Older ones print only
                // when the elapsed hours and minutes total exactly gBuffetWarningTime. For
                // example, 1h30 prints when the warning time is 90 but not when it is 91. Whole
                // days are left out of the sum.
                if (ts.Hours != 0 || ts.Minutes >= 1)
                {
                    if (ts.Hours * 60 + ts.Minutes == CNN.gBuffetWarningTime)
                    {
                        // fine, do printing.
                    }
                    else
                    {
                        return; // don't print
                    }
                }
            }

            PrintDocument pd = new PrintDocument();

            // When default printing is not requested, the printer name comes from the package
            // printer's row. An out-of-range index or an invalid name throws, and the exception is
            // swallowed.
            if (!CNN.PackagePrintToDefault)
            {
                // if printer is not valid, it will crash.
                try
                {
                    pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString();
                }
                catch (Exception)
                {

                }
            }
            Package_Printer(CNN.bagprinter.ToString());
            // The default-printer request covers one package only. Within a multi-copy loop, the
            // copies after the first look up the package printer again.
            CNN.PackagePrintToDefault = false;

        }
        /// <summary>
        /// Prints the dish list and also clears the one-shot default-printer request.
        /// </summary>
        private void printDishPackage()
        {
            DishList_Printer();
            CNN.PackagePrintToDefault = false;
        }

        #endregion

        #region |-----------check start region ----------|
        /// <summary>
        /// Prints CheckPrintCount checks, with at least one even when the setting is 0 or negative.
        /// Each copy's number is stored in PrintCheckNum before it prints.
        /// </summary>
        public void printCheck()
        {
            int checkTotal = CNN.intConfig("CheckPrintCount");
            if (checkTotal < 1) checkTotal = 1;
            for (int checkIndex = 1; checkIndex <= checkTotal; checkIndex++)
            {
                PrintCheckNum = checkIndex;
                prtCheck();
            }
        }
        private void prtCheck()
        {
            Check_Printer();
        }
        #endregion |-----------check end   region ----------|


        #region Print GiftCard

        public void prtGiftInfo(int InvID)
        {
            MyDBC conn = new MyDBC();
            // InvID is an int, so the query text holds only digits for it. It selects cards that
            // have a log entry for the invoice.
            string strsql = "select * from giftcard  where cardid in (select CardID from  giftcardlog where InvoiceID =" + InvID + ")";
            conn.TableFill(conn.Mysqlconn, strsql, ref GiftDT);
            conn.Mysqlconn.Close();
            conn.Mysqlconn.Dispose();
            conn = null;
            // An invoice with no gift cards prints nothing.
            if (GiftDT.Rows.Count == 0)
                return;
            GiftCard_Printer();
        }

        #endregion Print GiftCard

        #region Print CreditReceipt

        /// <summary>
        /// Prints two credit receipts, numbered 1 and 2, for an invoice's card transaction. It
        /// prints nothing when no transaction is found or the first row has a blank AuthCode.
        /// </summary>
        public void printCreditReceipt(int InvoiceID, string CreditHolder)
        {
            this.InvoiceID = InvoiceID;
            this.CreditHolder = CreditHolder;
            MyDBC conn = new MyDBC();
            string strsql = "SELECT  credittransinfomps.*, invoice.orderid ,orders.todaysid  FROM  credittransinfomps, invoice  ,orders  where  credittransinfomps.InvoiceID = " + InvoiceID + " and  credittransinfomps.InvoiceID =invoice.InvoiceID and orders.orderid = invoice.orderid";
            conn.TableFill(conn.Mysqlconn, strsql, ref dtTemp);
            conn.Mysqlconn.Close();
            conn.Mysqlconn.Dispose();
            conn = null;
            if (dtTemp.Rows.Count == 0)
            {
                return;
            }
            // Only the first returned row's authorization code is checked.
            if (dtTemp.Rows[0]["AuthCode"].ToString().Trim() == "")
            {
                return;
            }
            PrintCheckNum = 1;
            prtCreditReceipt();
            PrintCheckNum = 2;
            prtCreditReceipt();
        }
        private void prtCreditReceipt()
        {
            CreditReceipt_Printer();
        }

        #endregion Print CreditReceipt


        /// <summary>
        /// Measures the text on a bitmap's Graphics. Text that fits in PrintAreaWidth is returned
        /// whole; longer text is cut in proportion to its width. For example, 40 characters
        /// measuring 400 pixels with a width of 250 keep floor(250*40/400) = 25 characters. The cut
        /// assumes every character has the same width.
        /// </summary>
        public String GetGrapStr(String curString, Font curFont)
        {
            String resultString = curString;
            if (resultString == "")
            {
                return resultString;
            }
            int popSizeWidth = PrintAreaWidth;
            Bitmap bitmap = new Bitmap(popSizeWidth, 100);
            Graphics gDispaly = Graphics.FromImage(bitmap);
            int wordCount;
            SizeF proPoSize = gDispaly.MeasureString(curString, curFont);
            int stringWidth = Convert.ToInt32(proPoSize.Width);
            if (stringWidth <= popSizeWidth)
            {
                return resultString;
            }
            else
            {
                wordCount = Convert.ToInt32(Math.Floor(Convert.ToDouble(popSizeWidth) * resultString.Length / stringWidth));
                return resultString.Substring(0, (wordCount));
            }
        }
        /// <summary>
        /// 获取文字占用的像素总宽度
        /// </summary>
        /// <param name="curString"></param>
        /// <param name="curFont"></param>
        /// <returns></returns>
        public int GetGrapStrSize(string curString, Font curFont)
        {
            // Returns the measured pixel width rounded to an int, or 0 for empty text. The bitmap
            // only supplies a Graphics, and its size does not limit the measurement.
            String resultString = curString;
            if (resultString == "")
            {
                return 0;
            }
            int popSizeWidth = PrintAreaWidth;
            Bitmap bitmap = new Bitmap(popSizeWidth, 100);
            Graphics gDispaly = Graphics.FromImage(bitmap);
            SizeF proPoSize = gDispaly.MeasureString(curString, curFont);
            int stringWidth = Convert.ToInt32(proPoSize.Width);
            return stringWidth;
        }
        /// <summary>
        /// Gives the same result as GetGrapStrSize, with the same steps.
        /// </summary>
        public int getGrapStrSize(string curString, Font curFont)
        {
            String resultString = curString;
            if (resultString == "")
            {
                return 0;
            }
            int popSizeWidth = PrintAreaWidth;
            Bitmap bitmap = new Bitmap(popSizeWidth, 100);
            Graphics gDispaly = Graphics.FromImage(bitmap);
            SizeF proPoSize = gDispaly.MeasureString(curString, curFont);
            int stringWidth = Convert.ToInt32(proPoSize.Width);
            return stringWidth;
        }
    }
}
