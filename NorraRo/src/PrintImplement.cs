/*
 * Sends an order's dishes to the kitchen, bar and package printers and then marks them finished,
 * both in memory and in the orderdetails and orders tables. A constructor takes the order's detail
 * rows, its header row and a per-dish print-setting table, and caches the amounts, customer data
 * and settings used while printing. prDoc and RprDoc each split the order rows into one queue per
 * printer row in CNN.printertb, print each non-empty queue, and print package and additional slips
 * before or after the kitchen. The per-printer queues, the current printer index and the row
 * buffers are instance fields filled just before each Print call. The page handlers read these
 * fields while a document prints. Both entry points end by calling SetOrderFinish, so the database
 * is updated only after printing has been attempted.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using LanriRo;
using System.Data.OleDb;
namespace NorraRo
{
    public partial class PrintImplement
    {
        #region "Buffer"
        /// <summary>
        /// Order detail rows that are printed, taken from the constructor's table. They are sorted
        /// by deleted, and also by printseq when both CNN print-sequence flags are set.
        /// </summary>
        private DataRow[] podr = null;
        /// <summary>
        /// Copy of the print-setting table passed to the constructor, with its rows sorted by
        /// dishidindex then addid. It stays empty when the order has no detail rows.
        /// </summary>
        private DataTable psdb = null;
        private int OrderID = 0; //本次结账的所有菜品所属的订单ID
        private int TodaysID = 0;//今日排号的ID
        /// <summary>
        /// Order type is also used as a position in the pipe-separated printer lists and in the
        /// OrderTypeNoForPrinter pairs. The routing code treats 3 as pick-up.
        /// </summary>
        private int OrderType = 0;//订单类型,0表示外卖,1表示堂吃
        private int WaiterID = -1;
        private int iTotalCustomer = 0;
        #endregion
        #region "Buffer"
        /// <summary>
        /// One list per printer row. A slot is set to the matching localprinterrow list just before
        /// that printer's document is printed.
        /// </summary>
        private ArrayList[] gblprinterrow = null;//所有需要处理的打印设备队列
        /// <summary>
        /// Routing result: the entry at index i holds the order rows that will be printed on
        /// CNN.printertb row i.
        /// </summary>
        private ArrayList[] localprinterrow = null;//某个打印设备处理队列
        /// <summary>
        /// Every row passed to prDoc or RprDoc is added here, whether or not it was routed to a
        /// kitchen printer.
        /// </summary>
        private ArrayList gblpackagerow = new ArrayList();//外卖打印设备处理队列
        private DataRow gblAloneRow = null;
        /// <summary>
        /// Index of the printer whose document is being printed. It is set before each kitchen
        /// Print call.
        /// </summary>
        private int intPrinterID = 0;
        public DateTime printtime;
        public PageSettings PageValue = new PageSettings();
        private string[] FontName = new string[4] { "Tw Cen MT", "GulimChe", "NSimSun" ,"Consolas"};
        private string TableStr;
        private DateTime orderTime;
        private int cid = -1;
        private string cname = "";
        private string cphone = "";
        private string cnote = "";
        private string caddr = "";
        private string ccity = "";
        private string czip = "";
        public double discountPercentage = 0.0f;
        public double discountPercentage2 = 0.0f;
        private double total = 0;

        private double taxtotal = 0;
        private double dcharge = 0.0f;
        private double Discount = 0;
        private double OtherCharge = 0;
        public double couponAmount = 0.0f;
        public ArrayList CouponList = new ArrayList();
        private bool custominfoflag = false;
        public bool orderPaid = false;
        public double tipRate = 0;
        /// <summary>
        /// The constructor overwrites this default with the PrintAreaWidth setting.
        /// </summary>
        private int PrintAreaWidth = 250;  //默认打印区域宽度为250,厂家可以自己定制该变量
        private int PrintCheckNum = 1;  //默认支票为1个单据打印
        private DateTime FristTime;
        private bool isNewOrder = false;
        private bool isNewCustomer = false;
        private double thisPayAmount = 0.0f;
        private double thisChange = 0.0f;
        private bool DirectPay = false;
        public string preAcctNo = "";
        public string preExpDate = "";
        private string[] NetOrderCCInfo = null;
        private int InvoiceID = -1;
        private string CreditHolder = string.Empty;
        private DataTable dtTemp = new DataTable();
        private bool isReprint = false;
        private DataTable GiftDT = new DataTable();
        private string SplitChr = "";
        /// <summary>
        /// Set in the constructor to "X", or to the configured number of spaces, or left empty.
        /// </summary>
        private string AfterNumber = "";
        private double NetOrderAmount = 0.0f;
        private double NetOrderTip = 0.0f;
        private int NetOrderPaymenttype = 1;
        public bool backgroundPrint = true;
        /// <summary>
        /// Four spaces of indent placed before dish specifications.
        /// </summary>
        private string strBlankBeforeSpec = "    ";
        /// <summary>
        /// This first value reads only the general flag. The constructor recomputes it so that
        /// order types listed in ExceptOrderTypePackagePrintAddr turn it off.
        /// </summary>
        private bool PackagePrintAddr = CNN.boolConfig("AllOrderTypePackagePrintAddr");
        /// <summary>
        /// Only RprDoc sets this. When it is true, every row of a reprint is routed to the kitchen
        /// even though none is new.
        /// </summary>
        private bool kitchenPrintAllFinishDish = false;
        #endregion
        #region "Constructor"
        /// <summary>
        /// Main constructor. All other overloads chain to it and then overwrite some of its fields,
        /// so any value set here can be replaced by their arguments.
        /// </summary>
        public PrintImplement(DataRow[] pod, DataRow pomyDataRow, DataTable  ps, int OrderID, DateTime ntime)
        {

            CNN.setLastPrinterTime();

            // Loads the shared EM table only on the first use, when it still has no rows.
            if (CNN.emdatatable.Rows.Count == 0) MainLib.loadEMtable();
            PrintAreaWidth = CNN.intConfig("PrintAreaWidth");
            
            // The package printer index from the settings is clamped to the last printer row, and
            // so is CNN.checkprinter. With 3 printers, a setting of 5 becomes 2, so the later
            // lookups on CNN.printertb.Rows stay in range.
            CNN.bagprinter = CNN.intConfig("PackagePrinterID");
            if (CNN.printertb != null)
            {
                if (CNN.bagprinter > CNN.printertb.Rows.Count - 1)
                    CNN.bagprinter = CNN.printertb.Rows.Count - 1;

                if (CNN.checkprinter > CNN.printertb.Rows.Count - 1)
                    CNN.checkprinter = CNN.printertb.Rows.Count - 1;
            }

            this.OrderID = OrderID;
            // odt gets its layout from GetOrderDetailInfo, and any rows the call leaves are
            // cleared. The rows imported from pod therefore take this column layout, including the
            // two columns added below.
            DataTable odt = new DataTable();
            CNN.GetOrderDetailInfo(this.OrderID, ref odt);
            odt.Clear();

     
            // The clicked and discount columns are added with default values of false and 0 only
            // when they are missing. Imported rows then always have them.
            if (!odt.Columns.Contains("clicked"))
            {
                DataColumn cc = new DataColumn("clicked", typeof(System.Boolean));
                cc.DefaultValue = false;
                odt.Columns.Add(cc);
            }

            if (!odt.Columns.Contains("discount"))
            {
                DataColumn cc = new DataColumn("discount", typeof(double));
                cc.DefaultValue = 0;
                odt.Columns.Add(cc);
            }

            foreach (DataRow dr in pod)
                if (pod.Length > 0)
                {
                    odt.ImportRow(dr);
                }
                    
            // The "true" filter keeps every row, so Select only sorts here. Print sequence is a
            // second sort key only when both flags are set.
            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
                podr = odt.Select("true", "deleted,printseq");
            else
                podr = odt.Select("true", "deleted");

            // Clone copies only the schema. The rows are then imported in dishidindex, addid order
            // so that psdb reads in that sequence.
            psdb = new DataTable();
            psdb = ps.Clone();

            DataRow[] row = ps.Select("true", "dishidindex,addid");
            foreach (DataRow dr in row)
                if (pod.Length > 0)
                {
                    psdb.ImportRow(dr);
                }

            this.printtime = ntime;

            OrderType = Convert.ToInt32(pomyDataRow["OrderType"]);
            // The exception setting is searched as a substring for the order type digit. With "03"
            // and an OrderType of 3 the flag becomes false, and with an OrderType of 1 it stays as
            // the general flag.
            PackagePrintAddr = CNN.boolConfig("AllOrderTypePackagePrintAddr") && CNN.config("ExceptOrderTypePackagePrintAddr").IndexOf(OrderType.ToString()) == -1;
            TodaysID = Convert.ToInt32(pomyDataRow["TodaysID"]);
            TableStr = pomyDataRow["Tables"].ToString();
            WaiterID = Convert.ToInt32(pomyDataRow["WaiterID"]);

            isNewCustomer = CNN.GetBoolean(pomyDataRow["CustName"]);
            iTotalCustomer = Convert.ToInt32(pomyDataRow["numPerson"]);
            orderTime =Convert.ToDateTime(pomyDataRow["Timstamp"]);
            // The money fields are formatted to two decimals with "0.00" and parsed back, so later
            // sums work on the formatted values.
            total = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["subtotal"]), "0.00"));
            cid = Convert.ToInt32(pomyDataRow["customerid"]);
            // When the order is not taxable, the stored TAX value is ignored and tax starts at 0.
            if (CNN.GetBoolean(pomyDataRow["taxable"]))
            {
                taxtotal = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["TAX"]), "0.00"));
            }
            else
            {
                taxtotal = 0;
            }
            // The delivery charge is read from the row only for order type 0. For every other type
            // it keeps its initial value of 0 here.
            if (OrderType == 0)
                dcharge = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["dcharge"]), "0.00"));

            // When the order carries no tax but has a delivery charge and delivery-fee tax is
            // enabled, tax is charged on the fee alone. For example, a charge of 5.00 with TAX3 at
            // 0.08 gives 0.40.
            if (taxtotal < 0.01 && (CNN.boolConfig("AllOrderTypeCanAddDcharge") || OrderType == 0) && dcharge > 0.01 && CNN.boolConfig("EnableTaxForDeliveryFee"))
            {
                taxtotal = dcharge * CNN.TAX3;
            }
            Discount = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["Discount"]), "0.00"));

            // When this display setting is present, the extra fee t3 from the order rows is moved
            // from tax into the subtotal. For example, a tax of 2.00 with t3 at 0.50 becomes a tax
            // of 1.50 and adds 0.50 to the total. The variant that takes a discount is used when
            // tax is computed after the discount.
            if (CNN.config("TAXnAddInSubtoalForShowAndPrint").Length > 0)
            {
                double t3 = 0.0f;
                double t3total = 0.0f;
                double subttotal = 0.0f;
                if (CNN.boolConfig("IsTaxAfterDiscount"))
                {
                    t3 = CNN.caculateorderfeeEx(podr, Discount, ref t3total, ref subttotal);
                }
                else
                {
                    t3 = CNN.caculateorderfee(podr, ref t3total, ref subttotal);
                }
                if (t3 > 0.01)
                {
                    taxtotal = taxtotal - t3;
                    total += t3;
                }
            }

            // Set unconditionally, so only cid decides whether customer details are loaded below.
            custominfoflag = true;
            PageValue.Margins.Left = 0;

            // Other charge and coupon amounts are read from the row only when their features are
            // configured. Otherwise they are forced to 0.
            if (CNN.config("OtherChargeText").Length > 0)
            {
                OtherCharge = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["OtherCharge"]), "0.00"));
            }
            else
            {
                OtherCharge = 0;
            }

            if (CNN.intConfig("CouponVersion") > 0)
            {
                couponAmount = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["couponTotal"]), "0.00"));
            }
            else
            {
                couponAmount = 0;
            }

            // The stored tip rate is a percentage and is read only when an online-order database
            // is configured. A value of 15 becomes 0.15.
            if (CNN.config("NetOrderDb").Trim().Length > 0)
            {
                double tr = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["tipRateBeforePay"]), "0.00"));
                tipRate = tr/100;
            }
            
            // The text printed after a quantity is "X" when the XAfterNumber flag is set.
            // Otherwise it is the configured number of spaces: a setting of 3 gives three spaces,
            // and 0 or less gives an empty string.
            if (CNN.GetBoolean(CNN.getPreContent("XAfterNumber")))
            {
                AfterNumber = "X";
            }
            else
            {
                AfterNumber = "";
                int blank=CNN.intConfig("BlankQtyForReplaceXAfterNumber");
                if (blank > 0)
                {
                    for (int i = 0; i < blank; i++)
                    {
                        AfterNumber += " ";
                    }
                }
            }
            // Customer details are filled in by reference for a real customer id, which is any
            // value above -1. The customer's other notes are appended to the note.
            if (cid > -1 && custominfoflag)
            {
                CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, dcharge);
                cnote += CNN.GetCustomerOtNotes(cid);
            }
            
            // The split-order character is worked out only when one of the old sub-order styles is
            // enabled. Otherwise SplitChr stays empty.
            if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
            {
                string x = CNN.SplitFromList(OrderID);
                SplitChr = CNN.getSplitChr(OrderID, x);
            }
            
           
        }
        /// <summary>
        /// Uses the server time as the print time and reads customerid from the row again after the
        /// main constructor has run.
        /// </summary>
        public PrintImplement(DataRow[] pod, DataRow po, DataTable ps, int OrderID)
            : this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
        {
            cid = Convert.ToInt32(po["customerid"]);
        }
        /// <summary>
        /// The caller's customer details, delivery charge (rounded to 2 decimals) and paid flag
        /// replace what the main constructor loaded. Tax derived from the delivery charge in the
        /// main constructor used the row's charge, before this override.
        /// </summary>
        public PrintImplement(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string cphone, string caddr, string ccity, string czip, string cname, double dcharge, bool orderPaid)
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
        /// Besides the customer fields, this overload replaces the discount and the card account
        /// and expiry. It also turns the tip percentage into a fraction, so 18 becomes 0.18.
        /// </summary>
        public PrintImplement(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string cphone, string caddr, string ccity, string czip, string cname, double dcharge, double discount, double tipRate, bool orderPaid, string pAcctNo, string pExpDate)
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
            this.tipRate = tipRate / 100.0f;
            this.orderPaid = orderPaid;
        }

        /// <summary>
        /// Same as the overload above, with empty card account and expiry.
        /// </summary>
        public PrintImplement(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string cphone, string caddr, string ccity, string czip, string cname, double dcharge, double discount, double tipRate, bool orderPaid)
            : this(pod, po, ps, OrderID, cphone, caddr, ccity, czip, cname, dcharge, discount, tipRate, orderPaid, "", "")
        {
        }

        /// <summary>
        /// Extends the card overload with the amount paid at this time, the change given and
        /// whether the order is new. These are set after the main constructor's work.
        /// </summary>
        public PrintImplement(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string cphone, string caddr, string ccity, string czip, string cname, double dcharge, double discount, double tipRate, bool orderPaid, string pAcctNo, string pExpDate,
            double PayAmount, double change, bool isNewOrder)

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
            this.tipRate = tipRate / 100.0f;
            this.orderPaid = orderPaid;

            this.thisPayAmount = PayAmount;
            this.thisChange = change;
            this.isNewOrder = isNewOrder;
        }
      
       #endregion
        #region "Public Function"
        /// <summary>
        /// Prints every buffered row, then records the order rows as finished in the database.
        /// </summary>
        public void prDoc()
        {
            prDoc(podr);
            SetOrderFinish();
        }
        /// <summary>
        /// Routes each printable row to printer queues, prints the kitchen queues, then prints the
        /// package and additional slips and marks the rows finished in memory. It does nothing when
        /// there are no rows or no printers.
        /// </summary>
        private void prDoc(DataRow[] printDetails)
        {
            if ((printDetails.Length == 0) || (CNN.printertb.Rows.Count == 0))
                return;
            // The wake-up test goes through every printer only while CNN.WakeUpPrinter is 0. It
            // then sets the flag to 1, so later calls skip the test.
            if (CNN.boolConfig("WakeUpPrinter"))
            {
                if(CNN.WakeUpPrinter==0)
                {
                    CNN.WakeUpPrinter=1;
                    for(int i=0; i<CNN.printertb.Rows.Count; i++)
                    {
                        CNN.TestPrinter(CNN.printertb.Rows[i]["pname"].ToString());
                    }
                }
            }
            gblpackagerow = new ArrayList();
            
            // printerNum is the highest printer index, so both queue arrays get one slot for each
            // printer row.
            int printerNum = CNN.printertb.Rows.Count - 1;//管厨房和吧台两个打印机
            gblprinterrow = new ArrayList[printerNum + 1];
            localprinterrow = new ArrayList[printerNum + 1];

            for (int i = 0; i <= printerNum; i++)//把管全有和吧台所有的打印机都prDoc
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }
            bool ValidToPrint=true;
            string sSplitByComma = "";
            foreach (DataRow rowo in printDetails)//所有已经订购的菜品
            {
                string DishID = rowo["DishID"].ToString();//订购菜品的ID
                // With void information on, a row is printable when it is new, or when it is
                // already finished but deleted so the void can reach the kitchen. Without it, only
                // rows that are new and not deleted are printed.
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    ValidToPrint = !CNN.GetBoolean(rowo["finished"]) || (CNN.GetBoolean(rowo["finished"]) && CNN.GetBoolean(rowo["deleted"]));
                }
                else
                {
                    ValidToPrint = !CNN.GetBoolean(rowo["finished"]) && !CNN.GetBoolean(rowo["deleted"]);
                }
                if (ValidToPrint)
                {
                    // A dish can map to several printers, and each matching print-setting row is
                    // handled separately.
                    foreach (DataRow row in CNN.printsettable.Select("DishID='" + DishID + "'"))//找到设定的打印设备队列
                    {
                        int printerid = Convert.ToInt32(row["printerid"]);
                        bool addtoolist = true;
                        // A main combo item goes to a printer only if some other row in this order
                        // is a sub item mapped to that same printer. This keeps the combo header
                        // off printers where none of its sub items print.
                        if (CNN.isMainCombo(DishID))
                        {
                            addtoolist = false;
                            foreach (DataRow reov in printDetails)//看该菜品点的家庭套餐的子项里面有没有子项需要使用该打印设备的
                            {
                                string DID = reov["DishID"].ToString();
                                if (DishID != DID)
                                {
                                    if (CNN.isSubItem(DID))
                                    {
                                        DataRow[] rr = CNN.printsettable.Select("DishID='" + DID + "' and printerid=" + printerid);
                                        if (rr.Length > 0)
                                            addtoolist = true;
                                    }
                                }
                            }
                        }
                        // Printer ids beyond the last printer row are ignored.
                        if (printerid <= printerNum && addtoolist)
                        {
                            // A printer row whose lname is "OrderType" redirects by order type:
                            // its pname holds printer indices separated by "|". For "2|3|2|4" with
                            // OrderType 1, the row goes to printer 3. If the order type has no
                            // entry, the row is not queued.
                            if (CNN.printertb.Rows[printerid]["lname"].ToString() == "OrderType")
                            {
                                string sss = CNN.printertb.Rows[printerid]["pname"].ToString();
                                string[] opt = sss.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);//取得0,1,2,3对应的打印设备
                                if (OrderType < opt.Length)
                                {
                                    try
                                    { //如果这里报错，那么就检查设置-参数-orderType-printid这项信息
                                        // A non-numeric entry or an index past the queue array
                                        // raises an error. It is caught and logged, and the row is
                                        // skipped for this printer.
                                        int.Parse(opt[OrderType]);
                                        int t = localprinterrow[Convert.ToInt32(opt[OrderType])].Add(rowo);
                                    }
                                    catch
                                    {
                                        GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + opt[OrderType].ToString());
                                    }
                                }
                            }
                            else
                            {
                                // Direct routing, unless the order type and printer pair is in the
                                // exclusion list.
                                bool okp = OrderTypeNoForPrinter(OrderType, printerid);

                                if (okp)
                                {
                                    int t = localprinterrow[printerid].Add(rowo);
                                }

                            }
                        }
                    }
                }
                gblpackagerow.Add(rowo);//压栈
            }
            
            // When enabled, the order number receipt is printed before any kitchen output.
            if(CNN.boolConfig("PrintOrderNumberReceipt"))
            {
                OnlyprintOrderNo();
            }
            
            // This setting decides whether package slips print before the kitchen or after it. The
            // matching else branch below prints them afterwards.
            if (CNN.boolConfig("FirstPrintPackageAndThenKitchen"))
            {
                PrintBasePackage();
                PrintAdditionalPackage();
            }
             
            sSplitByComma = "|";
            // Pick-up orders with this flag set skip kitchen printing entirely. Dine-in orders
            // with the other flag go to the package printer instead of the kitchen queues.
            if (OrderType == 3 && CNN.boolConfig("PickUpDishNoPrintToKitchen"))
            {

            }
            else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter"))
            {
                printDishPackage();
            }
            else
            {
                // A printing-control value of "1" turns off kitchen queue printing, for dine-in or
                // for all other order types.
                if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "1") ||
                (OrderType != 1 && CNN.config("CarryOutPrintingControl") != "1"))
                {
                    for (int i = 0; i <= printerNum; i++)//管全有和吧台所有的打印机都prDoc
                    {
                        

                        if (localprinterrow[i].Count != 0)
                        {
                            PrintDocument prokpd = new PrintDocument();
                            prokpd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                            intPrinterID = i;
                            bool printvalid = false;
                            if (prokpd.PrinterSettings.IsValid)
                            {
                                // Waits while the port status reads 1, polling every 500 ms up to
                                // CNN.SN_Num times. With SN_Num at 6 the wait is at most about 3
                                // seconds. The status is then set to 1, and reset to 0 after this
                                // printer is done.
                                string com = CNN.printertb.Rows[i]["PrinterPort"].ToString().Trim();
                                int x = CNN.ReadPrintStatus(com);
                                int j = 0;
                                while ((x == 1) && (j < CNN.SN_Num))
                                {
                                    System.Threading.Thread.Sleep(500);
                                    j++;
                                    x = CNN.ReadPrintStatus(com);
                                }
                                CNN.setPrintStatus(com, 1);
                                // The names of printers that actually printed are collected as
                                // "|name|", so the package-printer check after the loop can match
                                // a whole name.
                                sSplitByComma = sSplitByComma + CNN.printertb.Rows[i]["pname"].ToString() + "|";
                                if (CNN.boolConfig("KitchenEachPrintRestoreDefaultPagerSetting"))
                                {
                                    CNN.PrinterBeep(com);
                                    prokpd.DefaultPageSettings = PageValue;
                                }
                                
                                prokpd.DocumentName = i.ToString();
                                prokpd.PrintController = new StandardPrintController();
                                // The handler runs during Print. intPrinterID and gblprinterrow[i]
                                // are set beforehand so that they hold this printer's index and
                                // rows.
                                prokpd.PrintPage += new PrintPageEventHandler(Kichten_PrintPage);
                                
                                printvalid = true;
                                // One pass per configured copy. A count of 0 or less prints
                                // nothing, but the port status is still set and reset.
                                for (int intN = 1; intN <= CNN.intConfig("KitchenPrintCount"); intN++)
                                {

                                    gblprinterrow[i] = localprinterrow[i];
                                    // The queue list is printed only when PrintListOnSendAll is
                                    // set. After printing on the package printer, the thread
                                    // sleeps for CNN.PrintThreadSleep.
                                    if (CNN.boolConfig("PrintListOnSendAll"))
                                    {
                                        prokpd.Print();
                                        if (i == CNN.bagprinter)
                                            System.Threading.Thread.Sleep(CNN.PrintThreadSleep);
                                    }
                                        

                                    // Dishes flagged to print alone also get their own slip on
                                    // this printer in every copy pass, even when the list itself
                                    // was not printed.
                                    for (int iep = 0; iep < localprinterrow[i].Count; iep++)
                                    {
                                        DataRow dr = (DataRow)localprinterrow[i][iep];
                                        if (CNN.GetDishAlsoPrintAlone(dr["DishID"].ToString(), ref CNN.menudatatable, ref CNN.menucattable))
                                        {
                                            DishAlsoPrintAlone(i, dr);
                                        }
                                    }

                                }

                                if (CNN.boolConfig("PrintCutLinePageToKitchen"))
                                {
                                    PrintCutLinePageToKitchen(i);
                                }
                                CNN.setPrintStatus(com, 0);
                            }
                            else
                            {
                                // When the printer is not valid and retrying is enabled, validity
                                // is checked up to 5 times, 100 ms apart. The queue is printed
                                // once on the first success. This path does not wait on the port
                                // status.
                                if (CNN.boolConfig("TryPrinterInvalid"))
                                {
                                    prokpd.DocumentName = i.ToString();
                                    for (int N = 0; N < 5; N++)
                                    {
                                        if (!printvalid)
                                        {
                                            System.Threading.Thread.Sleep(100);
                                            GlobalFunctions.TestLog("NOT Print Kitchen Order,Try:" + prokpd.PrinterSettings.PrinterName);
                                            if (prokpd.PrinterSettings.IsValid)
                                            {
                                                prokpd.PrintController = new StandardPrintController();
                                                prokpd.PrintPage += new PrintPageEventHandler(Kichten_PrintPage);
                                                printvalid = true;
                                                gblprinterrow[i] = localprinterrow[i];
                                                prokpd.Print();
                                                break;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                } //end ordertype Printingcontrol
            }
            //打印完成厨房和吧台,如果厨房和吧台对应的打印机队列里面没东西,则以上的循环一个也没执行

            if (sSplitByComma.IndexOf("|" + CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString() + "|") != -1)
                System.Threading.Thread.Sleep(CNN.PrintThreadSleep);

            // Package slips print here when they were not printed before the kitchen.
            if (!CNN.boolConfig("FirstPrintPackageAndThenKitchen"))
            {
                PrintBasePackage();
                PrintAdditionalPackage();
            }

            PrintAdditionalKitchen();

            // Rows are marked finished only in the in-memory table. SetOrderFinish writes the
            // database afterwards.
            foreach (DataRow row in printDetails)
                row["finished"] = true;
        }
        /// <summary>
        /// Returns false when the setting lists the pair "orderType:printerId" among its
        /// "|"-separated entries. With "0:2|1:3", OrderType 1 and printer 3 give false, and any
        /// other pair gives true. A setting of 2 characters or fewer disables the check.
        /// </summary>
        private bool OrderTypeNoForPrinter(int odType, int PrinterID)
        {
            string sOTNPString = CNN.config("OrderTypeNoForPrinter");
            bool okLoc = true;
            if (sOTNPString.Length > 2)
            {
                string[] sOTNPs = sOTNPString.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < sOTNPs.Length; i++)
                {
                    if (sOTNPs[i].Length > 2)
                    {
                        string[] sOTNP = sOTNPs[i].Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (sOTNP.Length == 2)
                        {
                            if (odType == Convert.ToInt32(sOTNP[0]) && PrinterID == Convert.ToInt32(sOTNP[1]))
                                okLoc = false;
                        }
                    }
                }
            }
            return okLoc;
        }
        /// <summary>
        /// Marks each buffered row finished in orderdetails, using its indexs value. When every
        /// detail row of the order is then finished, the orders row is marked finished too. It
        /// returns early when there are no rows, when OrderID is -1, or when the order is already
        /// finished.
        /// </summary>
        private void SetOrderFinish()
        {
            if (podr.Length == 0) return;
            if (OrderID == -1) return;
            if (CNN.getOrderFinish(OrderID) == 1) return;
            MyDBC dbc = new MyDBC();
            string sql = "";
            
            foreach(DataRow row in podr)
            {
                 // The finished = 0 condition means rows that are already finished are not written
                 // again.
                 sql= @" update orderdetails set finished = 1  where OrderID= " + OrderID + " and  finished = 0 and indexs=" + row["indexs"].ToString();
                dbc.UpdateDB(dbc.Mysqlconn, sql);
            }
            sql = " select count(*) as num from orderdetails where OrderID=" + OrderID;
            int r1 = 0;
            dbc.readfill(dbc.Mysqlconn, ref r1, sql);
            sql = " select count(*) as num from orderdetails where OrderID=" + OrderID + " and finished = 1";
            int r2 = 0;
            dbc.readfill(dbc.Mysqlconn, ref r2, sql);
            // Compares the total detail count with the finished count. With 5 rows and all 5
            // finished the whole order is flagged, while with 5 rows and only 4 finished it is
            // not.
            if (r2 == r1)
            {
                 sql = @"update orders set finished = 1  where OrderID= " + OrderID;
                dbc.UpdateDB(dbc.Mysqlconn, sql);
            }
          
            // The connection is closed and disposed only at the end. The early returns above
            // return before it is created.
            dbc.Mysqlconn.Close();
            dbc.Mysqlconn.Dispose();
            dbc = null;
        }
        /// <summary>
        /// Reprint entry. isReprint is set before printing so that the page handlers can read it.
        /// </summary>
        public void RprDoc()
        {
            isReprint = true;
            RprDoc(podr);
            SetOrderFinish();
        }
        /// <summary>
        /// Reprint version of the routing. Which rows are printed depends on the reprint settings,
        /// and here the order number receipt is printed before the queues are built.
        /// </summary>
        private void RprDoc(DataRow[] printDetails)
        {
            if ((printDetails.Length == 0) || (CNN.printertb.Rows.Count == 0))
                return;
            if (CNN.boolConfig("PrintOrderNumberReceipt"))
            {
                OnlyprintOrderNo();
            }
            gblpackagerow = new ArrayList();
            
            int printerNum = CNN.printertb.Rows.Count - 1;//管厨房和吧台两个打印机
            gblprinterrow = new ArrayList[printerNum + 1];
            localprinterrow = new ArrayList[printerNum + 1];

            for (int i = 0; i <= printerNum; i++)//把管全有和吧台所有的打印机都prDoc
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }
            bool ValidToPrint=false;
            // This loop leaves ValidToPrint true when any row is still unfinished. So
            // kitchenPrintAllFinishDish is set only when no row is new.
            foreach (DataRow rowo in printDetails)//所有已经订购的菜品
                ValidToPrint = ValidToPrint || !CNN.GetBoolean(rowo["finished"]);

            // All-finished mode applies only when the setting is on and the loop above found no
            // unfinished row.
            kitchenPrintAllFinishDish = CNN.boolConfig("AllMenuInRePrintKitchenWhenNoNewDish") && !ValidToPrint;

            foreach (DataRow rowo in printDetails)//所有已经订购的菜品
            {
                string DishID = rowo["DishID"].ToString();//订购菜品的ID
                // With void information on and any "only" reprint setting, a row prints when it is
                // new, finished and deleted, or finished while both the temporary only-new switch
                // and the control-alone flag are off. With none of those settings, every row
                // prints.
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen") || CNN.boolConfig("OnlyRePrintVoidDishToKitchen")
                        || CNN.boolConfig("OnlyRePrintVoidDishToKitchenPackage"))
                        ValidToPrint = (!CNN.GetBoolean(rowo["finished"]) || (CNN.GetBoolean(rowo["finished"]) && CNN.GetBoolean(rowo["deleted"]))) || (CNN.GetBoolean(rowo["finished"]) && !CNN.TempOnlyNewMenuInReprint && !CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"));
                    else
                        ValidToPrint = true;
                }
                else
                {
                    // Without void information, only-new mode keeps new rows that are not deleted,
                    // plus finished rows under the same two-switch condition. Otherwise every row
                    // that is not deleted prints.
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
                        ValidToPrint = (!CNN.GetBoolean(rowo["finished"]) && !CNN.GetBoolean(rowo["deleted"])) || (CNN.GetBoolean(rowo["finished"]) && !CNN.TempOnlyNewMenuInReprint && !CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"));
                    else
                        ValidToPrint = !CNN.GetBoolean(rowo["deleted"]);
                }
                // Only-new mode always drops rows that are finished and not deleted, whatever the
                // rules above decided. In all-finished mode they are still routed by the test
                // below.
                if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen") && CNN.GetBoolean(rowo["finished"]) && !CNN.GetBoolean(rowo["deleted"]))
                    ValidToPrint = false;

                // The routing below is the same as in prDoc, including the combo and the OrderType
                // printer rules.
                if (ValidToPrint || kitchenPrintAllFinishDish)
                {
                    foreach (DataRow row in CNN.printsettable.Select("DishID='" + DishID + "'"))//找到设定的打印设备队列
                    {
                        int printerid = Convert.ToInt32(row["printerid"]);
                        bool addtoolist = true;
                        if (CNN.isMainCombo(DishID))
                        {
                            addtoolist = false;
                            foreach (DataRow reov in printDetails)//看该菜品点的家庭套餐的子项里面有没有子项需要使用该打印设备的
                            {
                                string DID = reov["DishID"].ToString();
                                if (DishID != DID)
                                {
                                    if (CNN.isSubItem(DID))
                                    {
                                        DataRow[] rr = CNN.printsettable.Select("DishID='" + DID + "' and printerid=" + printerid);
                                        if (rr.Length > 0)
                                            addtoolist = true;
                                    }
                                }
                            }
                        }
                        if (printerid <= printerNum && addtoolist)
                        {
                            if (CNN.printertb.Rows[printerid]["lname"].ToString() == "OrderType")
                            {
                                string sss = CNN.printertb.Rows[printerid]["pname"].ToString();
                                string[] opt = sss.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);//取得0,1,2,3对应的打印设备
                                if (OrderType < opt.Length)
                                {
                                    try
                                    {
                                        int.Parse(opt[OrderType]);
                                        int t = localprinterrow[Convert.ToInt32(opt[OrderType])].Add(rowo);
                                    }
                                    catch
                                    {
                                        GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + opt[OrderType].ToString());
                                    }
                                }
                            }
                            else
                            {
                                bool okp = OrderTypeNoForPrinter(OrderType, printerid);

                                if (okp)
                                {
                                    int t = localprinterrow[printerid].Add(rowo);
                                }

                            }
                        }
                    }
                }
                // Every row, printed or not, is still collected for the package slips.
                gblpackagerow.Add(rowo);
            }
            string sSplitByComma = "|";
            if (OrderType == 3 && CNN.boolConfig("PickUpDishNoPrintToKitchen"))
            {

            }
            else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter"))
            {
                printDishPackage();
            }
            else
            {
                if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "1") ||
                (OrderType != 1 && CNN.config("CarryOutPrintingControl") != "1"))
                {
                    // Same kitchen printing as prDoc, except that there is no retry branch when a
                    // printer is not valid.
                    for (int i = 0; i <= printerNum; i++)//管全有和吧台所有的打印机都prDoc
                    {
                        if (localprinterrow[i].Count != 0)
                        {
                            PrintDocument prokpd = new PrintDocument();
                            prokpd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                            intPrinterID = i;
                            if (prokpd.PrinterSettings.IsValid)
                            {
                                string com = CNN.printertb.Rows[i]["PrinterPort"].ToString().Trim();
                                int x = CNN.ReadPrintStatus(com);
                                int j = 0;
                                while ((x == 1) && (j < CNN.SN_Num))
                                {
                                    System.Threading.Thread.Sleep(500);
                                    j++;
                                    x = CNN.ReadPrintStatus(com);
                                }
                                CNN.setPrintStatus(com, 1);
                                sSplitByComma = sSplitByComma + CNN.printertb.Rows[i]["pname"].ToString() + "|";
                                if (CNN.boolConfig("KitchenEachPrintRestoreDefaultPagerSetting"))
                                {
                                    CNN.PrinterBeep(CNN.printertb.Rows[i]["PrinterPort"].ToString());
                                    prokpd.DefaultPageSettings = PageValue;
                                }
                                prokpd.DocumentName = i.ToString();
                                prokpd.PrintController = new StandardPrintController();
                                prokpd.PrintPage += new PrintPageEventHandler(Kichten_PrintPage);
                                for (int intN = 1; intN <= CNN.intConfig("KitchenPrintCount"); intN++)
                                {

                                    gblprinterrow[i] = localprinterrow[i];
                                    if (CNN.boolConfig("PrintListOnSendAll"))
                                    {
                                        prokpd.Print();
                                        if (i == CNN.bagprinter)
                                            System.Threading.Thread.Sleep(CNN.PrintThreadSleep);
                                    }
                                    // As in prDoc, dishes flagged to print alone get a separate
                                    // slip in each copy pass.
                                    for (int iep = 0; iep <= localprinterrow[i].Count - 1; iep++)
                                    {
                                        DataRow dr = (DataRow)localprinterrow[i][iep];
                                        if (CNN.GetDishAlsoPrintAlone(dr["DishID"].ToString(), ref CNN.menudatatable, ref CNN.menucattable))
                                        {
                                            DishAlsoPrintAlone(i, dr);
                                        }
                                    }

                                }
                                
                                if (CNN.boolConfig("PrintCutLinePageToKitchen"))
                                {
                                    PrintCutLinePageToKitchen(i);
                                }
                                CNN.setPrintStatus(com, 0);
                            }
                        }
                    }

                } //end ordertype Printingcontrol
            }

            // When only void dishes are reprinted to the kitchen, the package slips and the pause
            // for the package printer are skipped. Additional kitchen slips still print.
            if(!CNN.boolConfig("OnlyRePrintVoidDishToKitchen"))
            {
            if (sSplitByComma.IndexOf("|" + CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString() + "|") != -1)
                System.Threading.Thread.Sleep(CNN.PrintThreadSleep);

            PrintBasePackage();
            PrintAdditionalPackage();
            }

            PrintAdditionalKitchen();

            // The reprinted rows are marked finished in memory, so a later print of the same rows
            // treats them as old.
            foreach (DataRow row in printDetails)
                row["finished"] = true;
        }
        /// <summary>
        /// Prints a short cut-line page on one printer. An out-of-range index shows a message and
        /// prints nothing.
        /// </summary>
        private void PrintCutLinePageToKitchen(int PrinterID)
        {

            if (PrinterID > CNN.printertb.Rows.Count - 1 || PrinterID < 0)
            {
                MessageBox.Show("PrintID: " + PrinterID + " not found.");
                return;
            }
            PrintDocument pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = CNN.printertb.Rows[PrinterID]["pname"].ToString(); ;
            pd.DocumentName = "Cut" + PrinterID.ToString();
            pd.PrintController = new StandardPrintController();
            // The page size is given in hundredths of an inch, so 100 by 10 is a strip 1 inch wide
            // and 0.1 inch high. The Kichten_CutPage handler draws it.
            pd.DefaultPageSettings.PaperSize = new PaperSize("Custom", 100, 10);
            pd.PrintPage += new PrintPageEventHandler(Kichten_CutPage);
            pd.Print();

        }
        #endregion
    }
}
