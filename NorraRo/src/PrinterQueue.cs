/*
 * Turns one order's detail rows into kitchen tickets, package labels, checks, credit receipts and
 * gift-card receipts. The constructor reads the order header row and config into fields such as
 * totals, tax, delivery charge and customer data, which the printing methods use afterwards. Each
 * public entry point then runs one printing pass. The kitchen passes sort rows into per-printer
 * lists in localprinterrow using CNN.printsettable, copy a list into gblprinterrow before every
 * ticket call, and collect every row into gblpackagerow for package output. The per-printer arrays
 * are rebuilt at the start of each pass, so calls on one instance must run one after another;
 * prDoc and RprDoc mark the rows finished at the end.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Timers;
using System.Windows.Forms;
using Common;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    public partial class PrinterQueue
    {
        /// <summary>
        /// Order detail rows given to the constructor; the public entry points without arguments
        /// print these rows.
        /// </summary>
        private DataRow[] podr;
        private DataTable psdb;
        /// <summary>
        /// Rows for the ticket about to print, one list per printer, indexed like the rows of
        /// CNN.printertb. Each copy refills it from localprinterrow, and it is cut down to a single
        /// row for each dish that also prints alone.
        /// </summary>
        private ArrayList[] gblprinterrow;
        /// <summary>
        /// Rows chosen for each printer by a routing pass; the source that gblprinterrow is copied
        /// from before every ticket.
        /// </summary>
        private ArrayList[] localprinterrow;
        private int OrderID = 0;
        private int TodaysID = 0;
        /// <summary>
        /// The code marks 0 as delivery and 3 as takeout, and 1 is the type tied to the DineIn
        /// settings. The value picks copy counts and control settings, and chooses which entry of
        /// an OrderType printer's list is used.
        /// </summary>
        private int OrderType = 0;
        private int WaiterID = -1;
        public DateTime printtime;
        private string TableStr;
        private DateTime orderTime;
        private int iTotalCustomer = 0;
        /// <summary>
        /// Subtotal at two decimals; the constructor may move the order-fee amount into it from
        /// tax.
        /// </summary>
        private double total;
        private double taxtotal;
        private double Discount;
        private double OtherCharge;
        /// <summary>
        /// -1 means no customer; the customer lookup runs only for values above -1.
        /// </summary>
        private int cid = -1;
        private string cname = "";
        private string cphone = "";
        private string cnote = "";
        private string caddr = "";
        private string ccity = "";
        private string czip = "";
        private double dcharge = 0;
        private bool custominfoflag = false;
        /// <summary>
        /// A fraction, not a percent: the overloads divide the given rate by 100, so 15 becomes
        /// 0.15.
        /// </summary>
        public double tipRate = 0;
        public bool orderPaid = false;
        private double thisPayAmount = 0;
        private double thisChange = 0;
        /// <summary>
        /// Set only by prOnlyPackage, from its argument.
        /// </summary>
        private bool DirectPay = false;
        /// <summary>
        /// Either "x" or empty, chosen once in the constructor from the XAfterNumber setting.
        /// </summary>
        private string AfterNumber = "";
        private string strBlankBeforeSpec = "    ";
        public PageSettings PageValue = new PageSettings();

        /// <summary>
        /// Every routed row, whether or not it went to a kitchen printer, collected for package
        /// output.
        /// </summary>
        private ArrayList gblpackagerow = new ArrayList();
        /// <summary>
        /// Index of the printer whose tickets are being built. The routing loops declare a local
        /// with the same name, so only the assignments inside the kitchen print loops change this
        /// field.
        /// </summary>
        private int intPrinterID = 0;
        /// <summary>
        /// Used by position; Kichten_CutPage uses index 1.
        /// </summary>
        private string[] FontName = new string[] { "Tw Cen MT", "GulimChe", "NSimSun" };
        public double discountPercentage = 0;
        public double couponAmount = 0;
        public ArrayList CouponList = new ArrayList();
        /// <summary>
        /// Width in pixels of the bitmap the measuring helpers draw on; the constructor replaces
        /// this 250 default with the PrintAreaWidth config value.
        /// </summary>
        private int PrintAreaWidth = 250;
        
        /// <summary>
        /// Copy number of the check or credit receipt being printed, starting at 1.
        /// </summary>
        private int PrintCheckNum = 1;
        private bool isNewOrder = false;
        private bool isNewCustomer = false;

        private int InvoiceID = -1;
        private string CreditHolder = string.Empty;
        /// <summary>
        /// Set only by the public RprDoc.
        /// </summary>
        private bool isReprint = false;
        public string preAcctNo = "";
        public string preExpDate = "";

        /// <summary>
        /// Credit transaction rows loaded by printCreditReceipt.
        /// </summary>
        private DataTable dtTemp = new DataTable();
        /// <summary>
        /// Gift-card rows loaded by prtGiftInfo.
        /// </summary>
        private DataTable GiftDT=new DataTable();
        /// <summary>
        /// Session ID handed to the print queue calls; it stays empty unless the SessionID overload
        /// is used.
        /// </summary>
        private string SessID = "";
        /// <summary>
        /// Filled only when one of the SubOrderOldStyle settings is on.
        /// </summary>
        private string SplitChr = "";

        /// <summary>
        /// 列印廚房、收據單
        /// </summary>
        /// <param name="pod">PrinterOrderDetail</param>
        /// <param name="pomyDataRow">PrinterOrderMaster</param>
        /// <param name="ps">PrintSet</param>
        /// <param name="ntime">列印時間</param>
        public PrinterQueue(DataRow[] pod, DataRow pomyDataRow, DataTable ps, int OrderID, DateTime ntime)
        {
            // Loads the shared EM table only when it has no rows yet.
            if (CNN.emdatatable.Rows.Count == 0)
                MainLib.loadEMtable();

            // Config replaces the 250 default for this instance.
            PrintAreaWidth = CNN.intConfig("PrintAreaWidth");
            // Writes the package printer index into shared CNN state, so all code that reads
            // CNN.bagprinter sees the value from the most recent construction.
            CNN.bagprinter = CNN.intConfig("PackagePrinterID");
            this.podr = pod;
            this.psdb = ps;
            this.OrderID = OrderID;
            this.printtime = ntime;
            this.OrderType = Convert.ToInt32(pomyDataRow["OrderType"]);
            TodaysID = Convert.ToInt32(pomyDataRow["TodaysID"]);
            this.TableStr = pomyDataRow["Tables"].ToString();
            this.WaiterID = Convert.ToInt32(pomyDataRow["WaiterID"]);
            isNewCustomer = CNN.GetBoolean(pomyDataRow["CustName"]);
            iTotalCustomer = Convert.ToInt32(pomyDataRow["numPerson"]);

            orderTime = Convert.ToDateTime(pomyDataRow["Timstamp"]);
            // Money values are formatted to two decimals and parsed back, which rounds them to
            // cents before any of the arithmetic below.
            this.total = Convert.ToDouble(Globals.StringFormat(Convert.ToDouble(pomyDataRow["subtotal"]), "0.00"));
            this.cid = Convert.ToInt32(pomyDataRow["customerid"]);
            // A non-taxable order keeps zero tax even when the row holds a TAX value.
            if (CNN.GetBoolean(pomyDataRow["taxable"]))
            {
                this.taxtotal = Convert.ToDouble(Globals.StringFormat(Convert.ToDouble(pomyDataRow["TAX"]), "0.00"));
            }
            else { this.taxtotal = 0; }
            // The delivery charge is read only for type 0. For other types it stays 0 unless an
            // overload sets it after this constructor finishes.
            if (this.OrderType == 0)//外送
            {
                this.dcharge = Convert.ToDouble(Globals.StringFormat(Convert.ToDouble(pomyDataRow["dcharge"]), "0.00"));
            }

            // A delivery order with no tax but with a charge is taxed on the charge alone: a 5.00
            // charge with CNN.TAX3 at 0.08 gives 0.40. The row's dcharge is used here, because the
            // overloads assign their own dcharge only after this runs.
            if (this.taxtotal < 0.01 && OrderType == 0 && dcharge > 0.01 && CNN.boolConfig("EnableTaxForDeliveryFee"))
            {
                this.taxtotal = this.dcharge * CNN.TAX3;
            }
            
            this.Discount = Convert.ToDouble(Globals.StringFormat(Convert.ToDouble(pomyDataRow["Discount"]), "0.00"));

            // When this setting is non-empty, the order-fee amount moves from tax into the
            // subtotal. For example, tax 2.00 with a fee of 0.50 becomes tax 1.50, and the
            // subtotal grows by 0.50. A fee of 0.01 or less leaves both values unchanged.
            if (CNN.config("TAXnAddInSubtoalForShowAndPrint").Length > 0)
            {
                double di = 0;
                double ta = 0;
                double ta1 = 0;
                //計算附加費
                if (CNN.boolConfig("IsTaxAfterDiscount"))
                {
                    // The Discount used here is the row's value; overloads that take a discount
                    // replace Discount only afterwards.
                    di = CNN.caculateorderfeeEx(podr, Discount, ref ta, ref ta1);
                }
                else
                {
                    di = CNN.caculateorderfee(podr, ref ta, ref ta1);
                }
                if (di > 0.01)
                {
                    this.taxtotal -= di;
                    this.total += di;
                }
            }

            // Set true just above the lookup, so the lookup depends only on cid.
            this.custominfoflag = true;
            PageValue.Margins.Left = 0;
            // The other charge is read only when OtherChargeText is configured; otherwise it is 0.
            if (CNN.config("OtherChargeText").Length > 0)
            {
                OtherCharge = Convert.ToDouble(Globals.StringFormat(Convert.ToDouble(pomyDataRow["OtherCharge"]), "0.00"));
            }
            else
            {
                OtherCharge = 0;
            }

            if (CNN.GetBoolean(CNN.getPreContent("XAfterNumber")))
            {
                AfterNumber = "x";
            }
            else
            {
                AfterNumber = "";
            }

            // The customer fields are passed by ref and filled in for a known customer; extra
            // notes are appended to cnote after that.
            if (cid > -1 && custominfoflag)
            {
                //找到客戶電話
                CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, dcharge);
                cnote += CNN.GetCustomerOtNotes(cid);
            }
            // SplitChr is derived from the IDs of the orders split from this one.
            if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
            {
                string SplitIDs = CNN.SplitFromList(OrderID);
                SplitChr = CNN.getSplitChr(OrderID, SplitIDs);
            }
        }

        public PrinterQueue(DataRow[] pod, DataRow po, DataTable ps, int OrderID)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            // Restores cid from the row after the main constructor, which passed it by ref to
            // GetCustomerInfo.
            this.cid = Convert.ToInt32(po["customerid"]);
        }

        public PrinterQueue(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string SessionID)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            this.cid = Convert.ToInt32(po["customerid"]);
            this.SessID = SessionID;
        }


        /// <summary>
        /// 列印廚房、收據單
        /// </summary>
        public PrinterQueue(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string cphone, string caddr, string ccity, string czip, string cname, double dcharge, bool orderPaid)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            // These values replace those the main constructor read or looked up. The tax on the
            // delivery fee was already computed from the row's own charge.
            this.cphone = cphone;
            this.caddr = caddr;
            this.ccity = ccity;
            this.czip = czip;
            this.cname = cname;
            this.dcharge = Math.Round(dcharge, 2);
            this.orderPaid = orderPaid;
        }

        /// <summary>
        /// 列印廚房、收據單
        /// </summary>
        public PrinterQueue(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string cphone, string caddr, string ccity, string czip, string cname, double dcharge, double discount, double tipRate, bool orderPaid, string pAcctNo, string pExpDate)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            // Same replacements as the shorter overload, plus the card data, discount and tip
            // rate. Discount is replaced only after the fee calculation has already used the row's
            // value.
            this.preAcctNo = pAcctNo;
            this.preExpDate = pExpDate;
            this.cphone = cphone;
            this.caddr = caddr;
            this.ccity = ccity;
            this.czip = czip;
            this.cname = cname;
            this.dcharge = Math.Round(dcharge, 2);
            this.Discount = discount;
            this.tipRate = tipRate / 100;
            this.orderPaid = orderPaid;
        }

        /// <summary>
        /// 列印廚房、收據單
        /// </summary>
        public PrinterQueue(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string cphone, string caddr, string ccity, string czip, string cname, double dcharge, double discount, double tipRate, bool orderPaid, string pAcctNo, string pExpDate, double PayAmount, double change, bool isNewOrder)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            this.preAcctNo = pAcctNo;
            this.preExpDate = pExpDate;
            this.cphone = cphone;
            this.caddr = caddr;
            this.ccity = ccity;
            this.czip = czip;
            this.cname = cname;
            this.dcharge = Math.Round(dcharge, 2);
            this.Discount = discount;
            this.tipRate = tipRate / 100;
            this.orderPaid = orderPaid;
            // Amount tendered and change for this payment; only this overload sets them.
            thisPayAmount = PayAmount;
            thisChange = change;
            this.isNewOrder = isNewOrder;
        }

        /// <summary>
        /// 列印廚房、收據單
        /// </summary>
        public void prDoc()
        {
            // Prints using the detail rows given at construction.
            prDoc(this.podr);
        }

        private void prDoc(DataRow[] printDetails)
        {
            // When there are no rows or no printer table, nothing prints and no row is marked
            // finished.
            if ((printDetails.Length == 0) || (CNN.printertb == null))
            {
                return;
            }
            // The lists are sized to the printer table, so printer IDs from the print set are used
            // directly as row indexes into it.
            gblpackagerow = new ArrayList();
            int intMaxPrinter = CNN.printertb.Rows.Count - 1;
            gblprinterrow = new ArrayList[intMaxPrinter + 1];
            localprinterrow = new ArrayList[intMaxPrinter + 1];
            for (int i = 0; i <= intMaxPrinter; i++)
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }
            bool isPrintDish = false;
            foreach (DataRow row in printDetails)
            {
                string strDishID = row["DishID"].ToString();
                // With PrintVoidInformationToKitchen on, every unfinished row prints, deleted or
                // not. With it off, only rows that are neither finished nor deleted print. A row
                // that is already finished never reaches the kitchen in this pass.
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    isPrintDish = CNN.GetBoolean(row["finished"]) != true;
                }
                else
                {
                    isPrintDish = ((CNN.GetBoolean(row["finished"]) | CNN.GetBoolean(row["deleted"])) != true);
                }
                if (isPrintDish)
                {
                    // Each print-set row for the dish adds the detail row to one printer. A dish
                    // mapped to two printers appears on both tickets, and a dish with no mapping
                    // reaches none.
                    DataRow[] printsetrows = CNN.printsettable.Select("DishID='" + strDishID + "'");
                    foreach (DataRow drPrintSet in printsetrows)
                    {
                        int intPrinterID = Convert.ToInt32(drPrintSet["printerid"]);
                        // IDs past the last printer row are skipped.
                        if (intPrinterID > intMaxPrinter)
                        {
                            continue;
                        }
                        // An OrderType printer holds a '|'-separated list of printer indexes in
                        // pname and forwards the row to the entry at position OrderType. For pname
                        // '2|5|7' and type 1, the row goes to printer 5. Types beyond the end of
                        // the list are dropped, and an entry that is not a number or is out of
                        // range is logged and skipped.
                        if (CNN.printertb.Rows[intPrinterID]["lname"].ToString() == "OrderType") //按OrderType来打印的打印机
                        {
                            string s = CNN.printertb.Rows[intPrinterID]["pname"].ToString();
                            string[] ss = s.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (OrderType < ss.Length)
                            {
                                try
                                {
                                    int prnID = int.Parse(ss[OrderType]);
                                    int prnIDIndx = localprinterrow[Convert.ToInt32(ss[OrderType])].Add(row);
                                }
                                catch
                                {
                                    GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + ss[OrderType].ToString());
                                }
                            }
                        }
                        else
                        {
                            int i = localprinterrow[intPrinterID].Add(row);
                        }
                    }
                }
                // Every row goes into the package list, whether or not it was sent to the kitchen.
                gblpackagerow.Add(row);
            }

            // Takeout with PickUpDishNoPrintToKitchen skips the kitchen tickets but still reaches
            // the package printing below.
            bool skip = false;
            if (OrderType == 3) //外带
            {
                if (CNN.boolConfig("PickUpDishNoPrintToKitchen"))
                {
                    skip = true;
                }
            }
            if (skip)
            {
            }
            else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter"))
            {
                printDishPackage();
            }
            else
            {
                // A control value of "1" blocks kitchen tickets for that class of order; any other
                // value, including empty, lets them print.
                if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "1") || (OrderType != 1 && CNN.config("CarryOutPrintingControl") != "1"))
                {
                    for (int i = 0; i <= intMaxPrinter; i++)
                    {
                        if (localprinterrow[i].Count != 0)
                        {
                            PrintDocument pd = new PrintDocument();
                            pd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                            // The field records which printer is being served while its tickets
                            // are built.
                            intPrinterID = i;

                            // Prints KitchenPrintCount copies, so a value below 1 prints none.
                            // gblprinterrow is copied fresh on each pass because the
                            // alone-printing loop leaves it holding a single row.
                            for (int j = 1; j <= CNN.intConfig("KitchenPrintCount"); j++)
                            {
                                gblprinterrow[i] = new ArrayList(localprinterrow[i]);
                                //按单打印
                                if (CNN.boolConfig("PrintListOnSendAll"))
                                {
                                    // The whole list prints as one ticket only with
                                    // PrintListOnSendAll on. With it off, only dishes flagged to
                                    // print alone produce tickets.
                                    Kichten_PrintPage(i.ToString());
                                }
                                //单品打印
                                for (int m = 0; m <= localprinterrow[i].Count - 1; m++)
                                {
                                    // A dish flagged to also print alone gets its own ticket
                                    // holding just that row, in addition to the full list.
                                    if (CNN.GetDishAlsoPrintAlone(Convert.ToString(((DataRow)localprinterrow[i][m])["DishID"]), ref CNN.menudatatable, ref CNN.menucattable))
                                    {
                                        gblprinterrow[i].Clear();
                                        gblprinterrow[i].Add(localprinterrow[i][m]);
                                        Kichten_PrintPage(i.ToString());
                                    }
                                }
                            }
                        }
                    }
                    
                }
                
            }
            // Packages print after the kitchen step in every branch, including the skipped one.
            PrintBasePackage();
            PrintAdditionalPackage();

            // Marks every given row finished, printed or not, so a later prDoc on the same rows
            // sends nothing to the kitchen.
            foreach (DataRow row in printDetails)
            {
                row["finished"] = true;
            }
        }

        public void RprDoc()
        {
            // Flags the instance as a reprint before printing the rows given at construction.
            isReprint = true;
            RprDoc(this.podr);
        }

        private void RprDoc(DataRow[] printDetails)
        {
            if ((printDetails.Length == 0) || (CNN.printertb == null))
            {
                return;
            }
            gblpackagerow = new ArrayList();
            int intMaxPrinter = CNN.printertb.Rows.Count - 1;
            gblprinterrow = new ArrayList[intMaxPrinter + 1];
            localprinterrow = new ArrayList[intMaxPrinter + 1];
            for (int i = 0; i <= intMaxPrinter; i++)
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }

            bool isPrintDish = false;
            foreach (DataRow row in printDetails)
            {
                string strDishID = row["DishID"].ToString();
                // With void information on and none of the three 'only' settings, every row
                // prints. If one of them is on, a row prints when it is unfinished, or finished
                // and deleted, or finished while both TempOnlyNewMenuInReprint and
                // KitchenOnlyNewMenuInReprintControlAlone are off. So a finished, undeleted row is
                // left out while TempOnlyNewMenuInReprint is on.
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen") || CNN.boolConfig("OnlyRePrintVoidDishToKitchen") || CNN.boolConfig("OnlyRePrintVoidDishToKitchenPackage"))
                    {
                        isPrintDish = (!CNN.GetBoolean(row["finished"])) || (CNN.GetBoolean(row["finished"]) && CNN.GetBoolean(row["deleted"])) || (CNN.GetBoolean(row["finished"]) && !CNN.TempOnlyNewMenuInReprint && !CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"));
                    }
                    else
                    {
                        isPrintDish = true;
                    }
                }
                else
                {
                    // Without void information and under OnlyNewMenuInRePrintKitchen, a row prints
                    // if it is neither finished nor deleted, or if it is finished under the same
                    // two switches. Otherwise every undeleted row prints, finished or not.
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
                    {
                        isPrintDish = ((!CNN.GetBoolean(row["finished"])) && (!CNN.GetBoolean(row["deleted"]))) || (CNN.GetBoolean(row["finished"]) && !CNN.TempOnlyNewMenuInReprint && !CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"));
                    }
                    else
                    {
                        isPrintDish = !CNN.GetBoolean(row["deleted"]);
                    }
                }

                if (isPrintDish)
                {
                    DataRow[] printsetrows = CNN.printsettable.Select("DishID='" + strDishID + "'");
                    foreach (DataRow drPrintSet in printsetrows)
                    {
                        int intPrinterID = Convert.ToInt32(drPrintSet["printerid"]);
                        if (intPrinterID > intMaxPrinter)
                        {
                            continue;
                        }
                        if (CNN.printertb.Rows[intPrinterID]["lname"].ToString() == "OrderType") //按OrderType来打印的打印机
                        {
                            string s = CNN.printertb.Rows[intPrinterID]["pname"].ToString();
                            string[] ss = s.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (OrderType < ss.Length)
                            {
                                try
                                {
                                    int prnID = int.Parse(ss[OrderType]);
                                    int prnIDIndx = localprinterrow[Convert.ToInt32(ss[OrderType])].Add(row);
                                }
                                catch
                                {
                                    GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + ss[OrderType].ToString());
                                }
                            }
                        }
                        else
                        {
                            int i = localprinterrow[intPrinterID].Add(row);
                        }
                    }
                }
                gblpackagerow.Add(row);
            }

            bool skip = false;
            if (OrderType == 3) //外带
            {
                if (CNN.boolConfig("PickUpDishNoPrintToKitchen"))
                {
                    skip = true;
                }
            }
            if (skip)
            {
            }
            else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter"))
            {
                printDishPackage();
            }
            else
            {
                if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "1") || (OrderType != 1 && CNN.config("CarryOutPrintingControl") != "1"))
                {
                    for (int i = 0; i <= intMaxPrinter; i++)
                    {
                        if (localprinterrow[i].Count != 0)
                        {
                            PrintDocument pd = new PrintDocument();
                            pd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                            intPrinterID = i;

                            // Unlike prDoc, tickets go out only when the printer name is valid on
                            // this machine. An invalid printer gets no tickets and no cut line.
                            if (pd.PrinterSettings.IsValid)
                            {
                                for (int j = 1; j <= CNN.intConfig("KitchenPrintCount"); j++)
                                {
                                    gblprinterrow[i] = new ArrayList(localprinterrow[i]);
                                    //按单打印
                                    if (CNN.boolConfig("PrintListOnSendAll"))
                                    {
                                        Kichten_PrintPage(i.ToString());
                                    }
                                    //单品打印
                                    for (int m = 0; m <= localprinterrow[i].Count - 1; m++)
                                    {
                                        if (CNN.GetDishAlsoPrintAlone(Convert.ToString(((DataRow)localprinterrow[i][m])["DishID"]), ref CNN.menudatatable, ref CNN.menucattable))
                                        {
                                            gblprinterrow[i].Clear();
                                            gblprinterrow[i].Add(localprinterrow[i][m]);
                                            Kichten_PrintPage(i.ToString());
                                        }
                                    }
                                }
                                // The cut line follows all the copies for that printer.
                                if (CNN.boolConfig("PrintCutLinePageToKitchen"))
                                {
                                    PrintCutLinePageToKitchen(i);
                                }
                            }
                        }
                    }
                }
            }
            // With OnlyRePrintVoidDishToKitchen on, the reprint reaches the kitchen printers only.
            if (!CNN.boolConfig("OnlyRePrintVoidDishToKitchen"))
            {
                PrintBasePackage();
                PrintAdditionalPackage();
            }
            foreach (DataRow row in printDetails)
            {
                row["finished"] = true;
            }
        }


        private void PrintCutLinePageToKitchen(int PrinterID)
        {
            Kichten_CutPage(PrinterID);
        }

        private void Kichten_CutPage(int Printer)
        {
            // The cut page is one short text line added to a fresh print table.
            DataTable tb = Common.PrintModule.getTbPrint();
            Common.PrintModule.AddData(ref tb, ".    .", FontName[1], 4);
            // The cut line goes through the lite queue when this printer has the same name as the
            // package printer, and through the normal queue otherwise. A package printer index
            // outside the printer table counts as no match.
            if (CNN.bagprinter >= 0 && CNN.bagprinter < CNN.printertb.Rows.Count && CNN.printertb.Rows[Printer]["pname"].ToString().Trim() == CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString().Trim())
            {
                CNN.PrintDateToDBLite(tb, SessID, Printer, printtime);
            }
            else
            {
                CNN.PrintDateToDB(tb, SessID, Printer, printtime);
            }
        }

        /// <summary>
        /// Prints the package dish list when configured, then the package labels for the order.
        /// </summary>
        private void PrintBasePackage()
        {
            //包装打印
            if (CNN.boolConfig("PrintDishListToPackagePrinter")) printDishPackage();

            int intMaxPrinter = CNN.printertb.Rows.Count - 1;
            // By operator precedence this reads as (an order not of type 1 with a package printer
            // index inside the table) or (type 1 with PrintCheckAfterDineInSend). A type 1 order
            // does not need a valid package printer index at this point.
            if (((OrderType != 1) && CNN.bagprinter >= 0) && (CNN.bagprinter <= intMaxPrinter) || (OrderType == 1 && CNN.boolConfig("PrintCheckAfterDineInSend")))
            {
                // Here the control value "0" blocks labels, the opposite of the kitchen check. So
                // "1" allows labels but blocks kitchen tickets.
                if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "0") || (OrderType != 1 && CNN.config("CarryOutPrintingControl") != "0"))
                {

                    // Type 0 uses DeliveryPackagePrintCount, type 2 uses WaitPackagePrintCount,
                    // and every other type uses PackagePrintCount. For example, a type 3 order
                    // with PackagePrintCount at 2 prints two labels.
                    int copies = Convert.ToInt32((OrderType == 0) ? CNN.intConfig("DeliveryPackagePrintCount") : (OrderType == 2) ? CNN.intConfig("WaitPackagePrintCount") : CNN.intConfig("PackagePrintCount"));
                    for (int i = 1; i <= copies; i++)
                    {
                        // IsPrintPackage is tested inside the loop, so with it off no labels
                        // print, whatever the count.
                        if (CNN.boolConfig("IsPrintPackage")) //自动打印外卖标签
                        {
                            printpackage();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints extra package copies for every printer row whose copy count is above zero, keyed
        /// as PackageAddi followed by the printer index.
        /// </summary>
        private void PrintAdditionalPackage()
        {
            // An exception anywhere ends the loop and is discarded, so printers after the failing
            // row get no extra copies.
            try
            {
                int i;

                PrintDocument pd = new PrintDocument();
                for (int j = 0; j < CNN.printertb.Rows.Count; j++)
                {
                    // Type 1 orders, and types 2 and 3 when AddPackageWaitPickUp is 1, use the
                    // eatincopies column; all others use carryoutcopies.
                    if ((OrderType == 1) || (CNN.intConfig("AddPackageWaitPickUp") == 1 && (OrderType == 3 || OrderType == 2)))
                    {
                        i = Convert.ToInt32(CNN.printertb.Rows[j]["eatincopies"]);
                    }
                    else
                    {
                        i = Convert.ToInt32(CNN.printertb.Rows[j]["carryoutcopies"]);
                    }
                    if (i > 0)
                    {
                        pd.PrinterSettings.PrinterName = CNN.printertb.Rows[j]["pname"].ToString();
                        for (int indx = 1; indx <= i; indx++)
                        {
                            Package_Printer("PackageAddi" + j.ToString());
                        }

                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Package-only pass: it sorts rows much as the kitchen passes do, records whether the
        /// order was paid, and prints packages. No kitchen tickets print, and rows are not marked
        /// finished.
        /// </summary>
        public void prOnlyPackage(bool isPaided)
        {
            if ((podr.Length == 0) || (CNN.printertb == null))
            {
                return;
            }
            gblpackagerow = new ArrayList();
            int intMaxPrinter = CNN.printertb.Rows.Count - 1;
            gblprinterrow = new ArrayList[intMaxPrinter + 1];
            localprinterrow = new ArrayList[intMaxPrinter + 1];
            for (int i = 0; i <= intMaxPrinter; i++)
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }
            bool isPrintDish = false;
            foreach (DataRow row in podr)
            {
                string strDishID = row["DishID"].ToString();
                // Works like RprDoc's selection, but it tests only OnlyNewMenuInRePrintKitchen,
                // has no finished-and-deleted case, and ignores
                // KitchenOnlyNewMenuInReprintControlAlone.
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
                    {
                        isPrintDish = (!CNN.GetBoolean(row["finished"])) || (CNN.GetBoolean(row["finished"]) && !CNN.TempOnlyNewMenuInReprint);
                    }
                    else
                    {
                        isPrintDish = true;
                    }
                }
                else
                {
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
                    {
                        isPrintDish = ((!CNN.GetBoolean(row["finished"])) && (!CNN.GetBoolean(row["deleted"]))) || (CNN.GetBoolean(row["finished"]) && !CNN.TempOnlyNewMenuInReprint);
                    }
                    else
                    {
                        isPrintDish = !CNN.GetBoolean(row["deleted"]);
                    }
                }

                if (isPrintDish)
                {
                    DataRow[] printsetrows = CNN.printsettable.Select("DishID='" + strDishID + "'");
                    foreach (DataRow drPrintSet in printsetrows)
                    {
                        int intPrinterID = Convert.ToInt32(drPrintSet["printerid"]);
                        if (intPrinterID > intMaxPrinter)
                        {
                            continue;
                        }
                        // The row goes straight to the print-set printer, even when that printer
                        // row is an OrderType forwarder.
                        int i = localprinterrow[intPrinterID].Add(row);
                    }
                }
                gblpackagerow.Add(row);
            }

            // Set before the package calls, so it holds this call's value while they run.
            DirectPay = isPaided;
            PrintBasePackage();
            PrintAdditionalPackage();
        }

        /// <summary>
        /// 只列印廚房單
        /// </summary>
        public void prOnlyKichten()
        {
            // Prints kitchen tickets using the rows given at construction.
            prOnlyKichten(this.podr);
        }

        /// <summary>
        /// Kitchen-only pass: it selects rows the same way as prDoc, prints no packages, and leaves
        /// the rows' finished flags unchanged.
        /// </summary>
        private void prOnlyKichten(DataRow[] printDetails)
        {
            if ((printDetails.Length == 0) || (CNN.printertb == null))
            {
                return;
            }
            // gblpackagerow is not reset here, so new rows are added after any left by an earlier
            // pass on this instance.
            int intMaxPrinter = CNN.printertb.Rows.Count - 1;
            gblprinterrow = new ArrayList[intMaxPrinter + 1];
            localprinterrow = new ArrayList[intMaxPrinter + 1];
            for (int i = 0; i <= intMaxPrinter; i++)
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }

            bool isPrintDish = false;
            foreach (DataRow row in printDetails)
            {
                string strDishID = row["DishID"].ToString();
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {

                    isPrintDish = CNN.GetBoolean(row["finished"]) != true;
                }
                else
                {
                    isPrintDish = ((CNN.GetBoolean(row["finished"]) | CNN.GetBoolean(row["deleted"])) != true);
                }
                if (isPrintDish)
                {
                    DataRow[] printsetrows = CNN.printsettable.Select("DishID='" + strDishID + "'");
                    foreach (DataRow drPrintSet in printsetrows)
                    {
                        int intPrinterID = Convert.ToInt32(drPrintSet["printerid"]);
                        if (intPrinterID > intMaxPrinter)
                        {
                            continue;
                        }
                        if (CNN.printertb.Rows[intPrinterID]["lname"].ToString() == "OrderType") //按OrderType来打印的打印机
                        {
                            string[] ss = CNN.printertb.Rows[intPrinterID]["pname"].ToString().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (OrderType < ss.Length)
                            {
                                try
                                {
                                    localprinterrow[Convert.ToInt32(ss[OrderType])].Add(row);
                                }
                                catch
                                {
                                    GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + ss[OrderType].ToString());
                                }
                            }
                        }
                        else
                        {
                            int i = localprinterrow[intPrinterID].Add(row);
                        }
                    }
                }
                gblpackagerow.Add(row);
            }
            // Takeout with PickUpDishNoPrintToKitchen returns at once, after the sorting is done.
            if (OrderType == 3 && CNN.boolConfig("PickUpDishNoPrintToKitchen"))
            {
                return;
            }
            else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter"))
            {
                printDishPackage();
            }
            else
            {
                if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "1") || (OrderType != 1 && CNN.config("CarryOutPrintingControl") != "1"))
                {
                    for (int i = 0; i <= intMaxPrinter; i++)
                    {
                        if (localprinterrow[i].Count != 0)
                        {
                            PrintDocument pd = new PrintDocument();
                            pd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                            intPrinterID = i;

                            // Printers whose names are not valid are skipped, together with their
                            // cut line.
                            if (pd.PrinterSettings.IsValid)
                            {
                                pd.PrintController = new StandardPrintController();

                                for (int j = 1; j <= CNN.intConfig("KitchenPrintCount"); j++)
                                {
                                    gblprinterrow[i] = new ArrayList(localprinterrow[i]);
                                    //按单打印
                                    if (CNN.boolConfig("PrintListOnSendAll"))
                                    {
                                        Kichten_PrintPage(i.ToString());
                                    }
                                    //单品打印
                                    for (int m = 0; m <= localprinterrow[i].Count - 1; m++)
                                    {
                                        if (CNN.GetDishAlsoPrintAlone(Convert.ToString(((DataRow)localprinterrow[i][m])["DishID"]), ref CNN.menudatatable, ref CNN.menucattable))
                                        {
                                            gblprinterrow[i].Clear();
                                            gblprinterrow[i].Add(localprinterrow[i][m]);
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
        }

        /// <summary>
        /// 列印外卖标签
        /// </summary>
        private void printpackage()
        {
            // For type 4, a label prints only within the first minute after the order time, or
            // when the elapsed hours and minutes equal CNN.gBuffetWarningTime in minutes. So
            // 0:00:40 prints, 1:05 prints when the value is 65, and 0:10 returns when it is 20.
            // Hours is only the hours part of the span, so whole days are not counted.
            if (OrderType == 4)
            { // 可能是bufffet order.
                DateTime now = MainLib.GetServerDateTime();
                TimeSpan ts = now - orderTime;
                if ((ts.Hours != 0 || ts.Minutes >= 1) && (ts.Hours*60+ts.Minutes!= CNN.gBuffetWarningTime))
                    return;
            }
            PrintDocument pd = new PrintDocument();
            // With PackagePrintToDefault off, the package printer's name is looked up; an index
            // that fails leaves the default printer name and is ignored.
            if (CNN.PackagePrintToDefault == false)
            {
                try
                {
                    pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString();
                }
                catch (Exception)
                {
                }
            }
            Package_Printer(CNN.bagprinter.ToString());
            // The flag is cleared after each label, so a request to use the default printer covers
            // only one label.
            CNN.PackagePrintToDefault = false;
        }

        /// <summary>
        /// 外卖标签列出点选菜单
        /// </summary>
        private void printDishPackage()
        {
            // Prints the dish list for the package, then clears PackagePrintToDefault the same way
            // printpackage does.
            DishList_Printer();
            CNN.PackagePrintToDefault = false;
        }

        /// <summary>
        /// Prints CheckPrintCount checks, at least one, and PrintCheckNum tells each copy its
        /// number from 1 to n.
        /// </summary>
        public void printCheck()
        {
            int iPrintQTYparam = CNN.intConfig("CheckPrintCount");
            if (iPrintQTYparam < 1) iPrintQTYparam = 1;
            for (int i = 1; i <= iPrintQTYparam; i++)
            {
                PrintCheckNum = i;
                prtCheck();
            }
        }

        private void prtCheck()
        {
            Check_Printer();
        }

        /// <summary>
        /// Loads the gift cards logged against the invoice and prints only when at least one is
        /// found.
        /// </summary>
        public void prtGiftInfo(int InvID)
        {
            MyDBC myConn = new MyDBC();
            string sqlstr = "select * from giftcard  where cardid in (select CardID from  giftcardlog where InvoiceID =" + InvID + ")";
            myConn.TableFill(myConn.Mysqlconn, sqlstr, ref GiftDT);
            myConn.Mysqlconn.Close();
            myConn.Mysqlconn.Dispose();
            myConn = null;
            if (GiftDT.Rows.Count == 0) return;

            GiftCard_Printer();
        }

        /// <summary>
        /// Loads the credit transaction with its order ID and today's number. Nothing prints when
        /// no row exists or the authorization code is blank; otherwise two copies print, numbered 1
        /// and 2.
        /// </summary>
        public void printCreditReceipt(int InvoiceID, string CreditHolder)
        {
            this.InvoiceID = InvoiceID;
            this.CreditHolder = CreditHolder;
            MyDBC myConn = new MyDBC();

            string sqlstr = @"SELECT 
	  credittransinfomps.*,
	  invoice.orderid ,orders.todaysid 
  FROM 
	  credittransinfomps, invoice  ,orders  where 
	  credittransinfomps.InvoiceID = " + InvoiceID +
         " and  credittransinfomps.InvoiceID =invoice.InvoiceID and orders.orderid = invoice.orderid";
            myConn.TableFill(myConn.Mysqlconn, sqlstr, ref dtTemp);
            myConn.Mysqlconn.Close();
            myConn.Mysqlconn.Dispose();
            myConn = null;
            if (dtTemp.Rows.Count == 0) return;
            if (dtTemp.Rows[0]["AuthCode"].ToString().Trim() == "") return;

            PrintCheckNum = 1;
            prtCreditReceipt();
            PrintCheckNum = 2;
            prtCreditReceipt();
        }

        private void prtCreditReceipt()
        {
            CreditReceipt_Printer();
        }

        /// <summary>
        /// Cuts a string to about PrintAreaWidth by scaling its length by the ratio of the width to
        /// the measured width. For example, a 40-character string measuring 400 at width 250 keeps
        /// floor(250*40/400) = 25 characters. This assumes even character widths, so the result can
        /// still be a little wider or narrower than the width.
        /// </summary>
        public string GetGrapStr(string curString, Font curFont)
        {
            string retStr = curString;
            if (retStr == "")
            {
                return retStr;
            }

            int width = PrintAreaWidth;
            Graphics gr = Graphics.FromImage(new Bitmap(width, 100));
            // Measure the string's size.
            SizeF string_size = gr.MeasureString(curString, curFont);
            int leng = Convert.ToInt32(string_size.Width);
            if (leng <= width)
            {
                return retStr;
            }
            int mi = Convert.ToInt32(Math.Floor(Convert.ToDouble(width) * retStr.Length / leng));
            return retStr.Substring(0, mi);
        }

        /// <summary>
        /// Measured width of the string in the given font, rounded to an int; 0 for an empty
        /// string.
        /// </summary>
        public int GetGrapStrSize(string curString, Font curFont)
        {
            string retStr = curString;
            if (retStr == "")
            {
                return 0;
            }

            int width = PrintAreaWidth;
            Graphics gr = Graphics.FromImage(new Bitmap(width, 100));
            // Measure the string's size.
            return Convert.ToInt32(gr.MeasureString(curString, curFont).Width);
        }
        /// <summary>
        /// Computes the same value as GetGrapStrSize.
        /// </summary>
        public int getGrapStrSize(string curString, Font curFont)
        {
            if (curString == "")
            {
                return 0;
            }

            int width = PrintAreaWidth;
            Graphics gr = Graphics.FromImage(new Bitmap(width, 100));
            // Measure the string's size.
            return Convert.ToInt32(gr.MeasureString(curString, curFont).Width);
        }


    }
}
