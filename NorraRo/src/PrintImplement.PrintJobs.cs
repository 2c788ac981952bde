/*
 * Sends an order's print jobs to the configured printers: package slips, kitchen tickets, dish
 * lists, order-number slips, checks, gift card details and credit receipts. Each job creates a
 * PrintDocument and takes the printer name from the pname column of CNN.printertb. The row is
 * chosen by bagprinter, checkprinter or a per-dish printer id. The job then attaches one of the
 * class's page handlers and calls Print, which raises that handler before it returns. The handlers
 * can only see data through shared fields such as gblpackagerow, gblprinterrow, localprinterrow,
 * gblAloneRow, PrintCheckNum and the net-order values, so these are filled before Print.
 * prOnlyPackage and prOnlyKichten sort the rows in podr into per-printer lists and then drive the
 * package and kitchen printing, several paths waiting on a per-port busy flag read with
 * ReadPrintStatus and set with setPrintStatus.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Threading;
using WebKit;
using Common;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class PrintImplement
    {
        /// <summary>
        /// Page handler that fills a fresh table from PrintModule.getTbPrint with one short text
        /// line in the second configured font and prints it within PrintAreaWidth.
        /// </summary>
        private void Kichten_CutPage(object sender, PrintPageEventArgs e)
        {
            DataTable dt = PrintModule.getTbPrint();
            PrintModule.AddData(ref dt, ".    .", FontName[1], 4);
            PrintModule.PrintData(sender, e, dt, PrintAreaWidth);
        }

        /// <summary>
        /// 打印主打包表
        /// </summary>
        private void PrintBasePackage()
        {
            // When configured, the dish list goes to the package printer before any package slips
            // are printed.
            if (CNN.boolConfig("PrintDishListToPackagePrinter")) printDishPackage();
            int count = CNN.printertb.Rows.Count - 1;
            // Dine-in orders (OrderType 1) need PrintCheckAfterDineInSend, while other types need
            // bagprinter to index an existing printertb row; either way the matching DineIn or
            // CarryOut PrintingControl setting must not be "0".
            if ((OrderType != 1 && CNN.bagprinter >= 0 && CNN.bagprinter <= count) || (OrderType == 1 && CNN.boolConfig("PrintCheckAfterDineInSend")))
                if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "0") || (OrderType != 1 && CNN.config("CarryOutPrintingControl") != "0"))
                {
                    // OrderType 0 takes DeliveryPackagePrintCount, 2 takes WaitPackagePrintCount,
                    // 3 takes PickupPackagePrintCount and every other type takes
                    // PackagePrintCount; for example a dine-in order (type 1) uses
                    // PackagePrintCount.
                    int i = Convert.ToInt32(OrderType == 0 ? CNN.intConfig("DeliveryPackagePrintCount")
                        : (OrderType == 2 ? CNN.intConfig("WaitPackagePrintCount")
                        : (OrderType == 3 ? CNN.intConfig("PickupPackagePrintCount") : CNN.intConfig("PackagePrintCount"))));
                    // Type 4 always replaces the count with its own setting, and printpackage
                    // treats type 4 as buffet.
                    i = OrderType == 4 ? CNN.intConfig("BuffetPackagePrintCount") : i;
                    // The type 6 setting only takes effect when it is above 1, so a value of 0 or
                    // 1 leaves type 6 on PackagePrintCount.
                    if (CNN.intConfig("OrderType6PackagePrintCount") > 1)
                    {
                        i = OrderType == 6 ? CNN.intConfig("OrderType6PackagePrintCount") : i;
                    }
                    // A count of 0 or less prints nothing; IsPrintPackage is read again on every
                    // pass, so when it is off the loop runs without printing.
                    for (int j = 1; j <= i; j++)
                        if (CNN.boolConfig("IsPrintPackage"))
                        {
                            printpackage();
                            // Pauses between copies for CNN.PrintThreadSleep.
                            Thread.Sleep(CNN.PrintThreadSleep);
                        }
                }
        }

        /// <summary>
        /// 打印附加打包表
        /// </summary>
        public void PrintAdditionalPackage()
        {
            // Any exception ends the whole loop without a message, so printers after the failing
            // row get no slip.
            try
            {
                int k;
                // A single PrintDocument is reused for all printers, and each valid printer
                // attaches the Package_Printer handler to it once.
                PrintDocument pd = new PrintDocument();
                for (int i = 0; i < CNN.printertb.Rows.Count; i++)
                {
                    // Dine-in orders use the eatincopies column; wait and pickup orders (types 2
                    // and 3) use it too when AddPackageWaitPickUp is 1. All other cases use
                    // carryoutcopies.
                    if (OrderType == 1 || (CNN.intConfig("AddPackageWaitPickUp") == 1 && (OrderType == 3 || OrderType == 2)))
                    {
                        k = Convert.ToInt32(CNN.printertb.Rows[i]["eatincopies"]);
                    }
                    else
                    {
                        k = Convert.ToInt32(CNN.printertb.Rows[i]["carryoutcopies"]);
                    }
                    // Rows with zero or negative copies are skipped entirely.
                    if (k > 0)
                    {
                        pd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                        if (pd.PrinterSettings.IsValid)
                        {
                            string printPort = CNN.printertb.Rows[i]["PrinterPort"].ToString().Trim();
                            // Waits while the port reports busy (1), polling every 500 ms up to
                            // SN_Num times; for example SN_Num 10 waits at most about 5 seconds
                            // and then prints anyway.
                            int ret = CNN.ReadPrintStatus(printPort);
                            int cnt2 = 0;
                            while (ret == 1 && cnt2 < CNN.SN_Num)
                            {
                                Thread.Sleep(500);
                                cnt2++;
                                ret = CNN.ReadPrintStatus(printPort);
                            }
                            // The port stays marked busy from here until all copies for this
                            // printer are done.
                            CNN.setPrintStatus(printPort, 1);
                            // The document name carries the printer row index, for example
                            // PackageAddi2 for row 2.
                            pd.DocumentName = "PackageAddi" + i.ToString();
                            pd.PrintController = new StandardPrintController();
                            // The handler is detached before attaching, so the shared document
                            // raises PrintPage once per Print call for every printer.
                            pd.PrintPage -= new PrintPageEventHandler(this.Package_Printer);
                            pd.PrintPage += new PrintPageEventHandler(this.Package_Printer);
                            // Each Print call raises Package_Printer once, so k copies mean k
                            // separate runs of the handler.
                            for (int j = 1; j <= k; j++)
                            {
                                pd.Print();
                                Thread.Sleep(CNN.PrintThreadSleep);
                            }
                            CNN.setPrintStatus(printPort, 0);
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 根据菜单打印厨房单
        /// </summary>
        private void PrintAdditionalKitchen()
        {
            int k = 0;
            try
            {
                PrintDocument pd = new PrintDocument();
                for (int i = 0; i < CNN.printertb.Rows.Count; i++)
                {
                    // Starts from the row's kitchencopies; zero or negative means this printer
                    // gets no slip.
                    k = Convert.ToInt32(CNN.printertb.Rows[i]["kitchencopies"]);

                    //DineIn点的Local打厨房，CarryOut点的Ext/Dual去打厨房单
                    if (CNN.boolConfig("LocalExtKitchenOnlyForDineIn"))
                    {
                        // With LocalExtKitchenOnlyForDineIn on, the Lname column is compared after
                        // trimming and lowercasing. A dine-in order keeps kitchencopies only on
                        // rows named "local", and any other order type keeps it only on rows that
                        // are not, so each row gets either kitchencopies or 0.
                        k = 0;
                        if (OrderType == 1 && CNN.printertb.Rows[i]["Lname"].ToString().Trim().ToLower() == "local")
                        {
                            k = Convert.ToInt32(CNN.printertb.Rows[i]["kitchencopies"]);
                        }
                        if (OrderType != 1 && CNN.printertb.Rows[i]["Lname"].ToString().Trim().ToLower() != "local")
                        {
                            k = Convert.ToInt32(CNN.printertb.Rows[i]["kitchencopies"]);
                        }
                    }

                    if (k > 0)
                    {
                        pd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();
                        if (pd.PrinterSettings.IsValid)
                        {
                            // Unlike the package path, no busy-port wait or status flag is used
                            // here.
                            pd.DocumentName = "kitchenAddi" + i.ToString();
                            pd.PrintController = new StandardPrintController();
                            // The handler is detached before attaching in the same way as in
                            // PrintAdditionalPackage.
                            pd.PrintPage -= new PrintPageEventHandler(this.kitchenAddi_Printer);
                            pd.PrintPage += new PrintPageEventHandler(this.kitchenAddi_Printer);
                            // Each copy reruns kitchenAddi_Printer on the same document.
                            for (int j = 1; j <= k; j++)
                            {
                                pd.Print();
                                Thread.Sleep(CNN.PrintThreadSleep);
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 根据菜单在打厨房单的同时打印此菜的厨房
        /// </summary>
        /// <param name="PrinterID">打厨房单的PrinterID</param>
        /// <param name="dr">此菜</param>
        private void DishAlsoPrintAlone(int PrinterID, DataRow dr)
        {
            // A PrinterID outside printertb throws and is swallowed, so nothing prints for that
            // dish.
            try
            {
                // A new document is used on each call, so the handler is attached exactly once.
                PrintDocument pd = new PrintDocument();
                // With KitchenEachPrintRestoreDefaultPagerSetting on, the printer's port is sent a
                // beep and the page settings are reset from PageValue before printing.
                if (CNN.boolConfig("KitchenEachPrintRestoreDefaultPagerSetting"))
                {
                    CNN.PrinterBeep(CNN.printertb.Rows[PrinterID]["PrinterPort"].ToString());
                    pd.DefaultPageSettings = PageValue;
                }
                pd.PrinterSettings.PrinterName = CNN.printertb.Rows[PrinterID]["pname"].ToString();
                if (pd.PrinterSettings.IsValid)
                {
                    pd.DocumentName = "kitchenAlone" + PrinterID.ToString();
                    pd.PrintController = new StandardPrintController();
                    pd.PrintPage += new PrintPageEventHandler(this.kitchenAlone_Printer);
                    // kitchenAlone_Printer gets its dish through gblAloneRow, so the row must be
                    // stored before Print raises the page event.
                    gblAloneRow = dr;
                    pd.Print();
                    Thread.Sleep(CNN.PrintThreadSleep);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 仅打包表
        /// </summary>
        public void prOnlyPackage(bool isPaided)
        {
            // Does nothing when podr is empty or no printer table is loaded.
            if (podr.Length == 0 || CNN.printertb == null)
            {
                return;
            }
            gblpackagerow = new ArrayList();
            int count = CNN.printertb.Rows.Count - 1;
            // Both arrays get one ArrayList per printertb row, indexed by row position, which is
            // the printerid stored in printsettable.
            gblprinterrow = new ArrayList[count + 1];
            localprinterrow = new ArrayList[count + 1];
            for (int i = 0; i <= count; i++)
            {
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
            }

            bool isValid;
            foreach (DataRow dr in podr)
            {
                string dishid = dr["DishID"].ToString();
                // The two settings decide which rows are routed to printers; gblpackagerow below
                // receives every row either way.
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
                    {
                        // This reduces to: the row is not finished, or TempOnlyNewMenuInReprint is
                        // false. Deleted rows are not excluded on this path.
                        isValid = (!CNN.GetBoolean(dr["finished"]) || (CNN.GetBoolean(dr["finished"]) && !CNN.TempOnlyNewMenuInReprint));
                    }
                    else
                    {
                        isValid = true;
                    }
                }
                else
                {
                    if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
                    {
                        // A row qualifies when it is neither finished nor deleted, or when it is
                        // finished and TempOnlyNewMenuInReprint is false; for example a deleted,
                        // unfinished row is dropped.
                        isValid = (!(CNN.GetBoolean(dr["finished"]) || CNN.GetBoolean(dr["deleted"])) || (CNN.GetBoolean(dr["finished"]) && !CNN.TempOnlyNewMenuInReprint));
                    }
                    else
                    {
                        // With neither setting on, only deleted rows are dropped.
                        isValid = !CNN.GetBoolean(dr["deleted"]);
                    }

                }
                if (isValid)
                {
                    // Each printsettable row for this DishID names one printer that should receive
                    // the dish.
                    DataRow[] printsetrow = CNN.printsettable.Select("DishID='" + dishid + "'");
                    foreach (DataRow preDr in printsetrow)
                    {
                        int prePrinterid = Convert.ToInt32(preDr["printerid"]);
                        // Printer ids beyond the last printertb row are ignored.
                        if (prePrinterid <= count)
                            localprinterrow[prePrinterid].Add(dr);
                    }
                }
                // Every row of podr is added here, whatever isValid decided.
                gblpackagerow.Add(dr);
            }
            // DirectPay is set before the two print calls that follow.
            DirectPay = isPaided;
            // Base package slips print first, then the per-printer additional package slips.
            PrintBasePackage();
            PrintAdditionalPackage();
        }

        /// <summary>
        /// 仅打厨房表
        /// </summary>
        public void prOnlyKichten()
        {
            // Runs kitchen printing over every row in podr.
            prOnlyKichten(podr);
        }

        /// <summary>
        /// 仅打厨房表
        /// </summary>
        private void prOnlyKichten(System.Data.DataRow[] printDetails)
        {
            // Does nothing for an empty batch or when no printer table is loaded.
            if (printDetails.Length == 0 || CNN.printertb == null)
            {
                return;
            }
            // The order-number slip prints before any kitchen ticket.
            if (CNN.boolConfig("PrintOrderNumberReceipt")) { OnlyprintOrderNo(); }
            int count = CNN.printertb.Rows.Count - 1;//打印机数量
            gblprinterrow = new ArrayList[count + 1];//打印机行列的ArrayList数组，和打印机数量一样大小
            localprinterrow = new ArrayList[count + 1];
            for (int i = 0; i <= count; i++)
            {
                gblprinterrow[i] = new ArrayList();//实例化每个打印机ID对应的Arraylist
                localprinterrow[i] = new ArrayList();
            }

            bool isValid;
            // gblpackagerow is not recreated here, so rows are appended to whatever it already
            // holds.
            foreach (DataRow dr in printDetails)
            {
                string dishid = dr["DishID"].ToString();
                if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                {
                    // With void information on, a row qualifies if it is unfinished, or if it is
                    // finished and deleted; for example a finished, undeleted row is skipped.
                    // Without it, only rows that are both unfinished and undeleted qualify.
                    isValid = (!CNN.GetBoolean(dr["finished"]) || (CNN.GetBoolean(dr["finished"]) && CNN.GetBoolean(dr["deleted"])));
                }
                else
                {
                    isValid = (!CNN.GetBoolean(dr["finished"]) && !CNN.GetBoolean(dr["deleted"]));
                }
                if (isValid)
                {
                    //有此菜的所有印表机设置
                    DataRow[] printsetrow = CNN.printsettable.Select("DishID='" + dishid + "'");
                    //有此菜的所有印表机设置遍历
                    foreach (DataRow dr2 in printsetrow)
                    {
                        //打印机位置
                        int printerid = Convert.ToInt32(dr2["printerid"]);
                        //是否有单点和所有子项菜单的打印机设置
                        bool isnotskip = true;
                        //通过单点集合遍历的菜ID寻找在这个集合中其菜品设置与单点设置的菜ID相同
                        if (CNN.isMainCombo(dishid))
                        {
                            // A main combo keeps this printer only if some other row in the same
                            // batch is a sub item with a setting for the same printer. For
                            // example, a combo set for printers 1 and 2, in a batch whose only sub
                            // item is set for printer 2, is routed only to printer 2.
                            isnotskip = false;
                            foreach (DataRow dr3 in printDetails)
                            {
                                string subdishid = dr3["DishID"].ToString();
                                if (dishid != subdishid)
                                {
                                    if (CNN.isSubItem(subdishid))
                                    {
                                        DataRow[] printsubsetrow = CNN.printsettable.Select("DishID='" + subdishid + "' and printerid=" + printerid);
                                        if (printsubsetrow.Length > 0)
                                            isnotskip = true;
                                    }
                                }
                            }
                        }
                        if (printerid <= count && isnotskip)
                        {
                            // A printer row named "OrderType" is a redirect to the printer its
                            // pname lists for this order type, as in prDoc.
                            if (CNN.printertb.Rows[printerid]["lname"].ToString() == "OrderType")
                            {
                                // pname holds printer row indexes separated by "|", and OrderType
                                // picks the entry; for example pname "3|4|5" sends a type 1 order
                                // to row 4. With too few entries the dish is routed nowhere.
                                string[] opt = CNN.printertb.Rows[printerid]["pname"].ToString().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                if (OrderType < opt.Length)
                                {
                                    try
                                    {
                                        // A non-numeric or out-of-range entry throws; the error is
                                        // logged and the loop continues with the next setting.
                                        localprinterrow[Convert.ToInt32(opt[OrderType])].Add(dr);
                                    }
                                    catch
                                    {
                                        GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + opt[OrderType]);
                                    }
                                }
                            }
                            else
                                localprinterrow[printerid].Add(dr);//将打印机打印的菜及数量装载进对应的打印机ID的arraylist(以备打印本地厨房单)
                        }
                    }
                }
                gblpackagerow.Add(dr);//数据全部加载arraylist
            }

            //外卖不打厨房单 不打厨房小票
            if (OrderType == 3 && CNN.boolConfig("PickUpDishNoPrintToKitchen"))
            {
            }
            else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter"))
            {
                // Dine-in with DineKicthenPrintTopackagePrinter sends one dish list to the package
                // printer instead of per-printer tickets. Like the empty pickup branch above, this
                // skips the per-printer loop, but PrintAdditionalKitchen still runs afterwards.
                printDishPackage();
            }
            //打印控制 1--只打厨房不打包表 config("DineInPrintingControl")
            else if (OrderType == 1 && CNN.config("DineInPrintingControl") != "1" || OrderType != 1 && CNN.config("CarryOutPrintingControl") != "1")
            {
                // The condition groups as (dine-in and DineInPrintingControl not "1") or (any
                // other type and CarryOutPrintingControl not "1"), since && binds tighter than ||.
                for (int i = 0; i <= count; i++)
                {
                    if (localprinterrow[i].Count == 0) continue;//打印机本地数量为0则跳过打印
                    PrintDocument pd = new PrintDocument();
                    pd.PrinterSettings.PrinterName = CNN.printertb.Rows[i]["pname"].ToString();//打印机名

                    // intPrinterID is set for every printer that has dishes, before validity is
                    // known.
                    intPrinterID = i;

                    if (pd.PrinterSettings.IsValid)//打印机可用
                    {
                        string printPort = CNN.printertb.Rows[i]["PrinterPort"].ToString().Trim();
                        // Waits for the port in the same way as the package path, then marks it
                        // busy until the cut-line page is done.
                        int ret = CNN.ReadPrintStatus(printPort);
                        int cnt2 = 0;
                        while (ret == 1 && cnt2 < CNN.SN_Num)
                        {
                            Thread.Sleep(500);
                            cnt2++;
                            ret = CNN.ReadPrintStatus(printPort);
                        }
                        CNN.setPrintStatus(printPort, 1);

                        if (CNN.boolConfig("KitchenEachPrintRestoreDefaultPagerSetting"))
                        {
                            CNN.PrinterBeep(CNN.printertb.Rows[i]["PrinterPort"].ToString());
                            pd.DefaultPageSettings = PageValue;
                        }
                        pd.DocumentName = i.ToString();

                        pd.PrintController = new StandardPrintController();
                        // The document is new for each printer, so the handler is attached once
                        // here.
                        pd.PrintPage += new PrintPageEventHandler(Kichten_PrintPage);

                        //KitchenPrintCount代表打印几次厨房单
                        for (int j = 1; j <= CNN.intConfig("KitchenPrintCount"); j++)
                        {
                            // Points printer i's shared slot at this printer's list before each
                            // copy; from then on both arrays hold the same ArrayList object.
                            gblprinterrow[i] = localprinterrow[i];

                            // Without PrintListOnSendAll no ticket prints, but dishes flagged to
                            // print alone still do, once per KitchenPrintCount pass.
                            if (CNN.boolConfig("PrintListOnSendAll"))
                            {
                                pd.Print();
                                // Only the package printer gets the pause after each ticket.
                                if (i == CNN.bagprinter) Thread.Sleep(CNN.PrintThreadSleep);
                            }

                            // Each dish that GetDishAlsoPrintAlone flags gets an extra single-dish
                            // ticket on this same printer.
                            for (int k = 0; k <= localprinterrow[i].Count - 1; k++)
                            {
                                DataRow dr = (DataRow)localprinterrow[i][k];
                                if (CNN.GetDishAlsoPrintAlone(dr["DishID"].ToString(), ref CNN.menudatatable, ref CNN.menucattable))
                                    DishAlsoPrintAlone(i, dr);
                            }
                        }

                        if (CNN.boolConfig("PrintCutLinePageToKitchen"))
                        {
                            // The cut-line page prints once after all copies, while the port is
                            // still marked busy.
                            PrintCutLinePageToKitchen(i);
                        }
                        CNN.setPrintStatus(printPort, 0);
                    }
                    else  //打印机不可用
                    {
                        // For an invalid printer, TryPrinterInvalid rechecks validity up to 5
                        // times, 500 ms apart (about 2.5 seconds), and prints one ticket on the
                        // first success. That ticket skips the busy-port wait, the copy count and
                        // the single-dish tickets.
                        if (CNN.boolConfig("TryPrinterInvalid"))
                        {
                            pd.DocumentName = i.ToString();
                            for (int j = 0; j < 5; j++)
                            {
                                Thread.Sleep(500);
                                if (pd.PrinterSettings.IsValid)
                                {
                                    pd.PrintController = new StandardPrintController();
                                    pd.PrintPage += new PrintPageEventHandler(Kichten_PrintPage);
                                    gblprinterrow[i] = localprinterrow[i];
                                    pd.Print();
                                    break;
                                }

                            }
                        }
                    }
                }
            }

            // Additional kitchen slips print on every path through this method, including the
            // skipped pickup case.
            PrintAdditionalKitchen();
        }

        private void printpackage()
        {
            // A buffet slip prints only while the order is under a minute old, or when its age in
            // whole minutes equals gBuffetWarningTime. For example, an order 30 seconds old
            // prints, and one 65 minutes old prints only if gBuffetWarningTime is 65.
            // TimeSpan.Hours leaves out whole days.
            if (OrderType == 4) // buffet
            {
                DateTime dt_curTime = MainLib.GetServerDateTime();
                TimeSpan ts = dt_curTime - orderTime;
                if (ts.Hours != 0 || ts.Minutes >= 1)
                    if (ts.Hours * 60 + ts.Minutes != CNN.gBuffetWarningTime)
                        return;
            }
            PrintDocument pd = new PrintDocument();
            string printPort = "";
            // With PackagePrintToDefault set, the printer name is left unchanged, so the system
            // default printer is used and printPort stays empty.
            if (!CNN.PackagePrintToDefault)
            {
                if (CNN.bagprinter > CNN.printertb.Rows.Count - 1 || CNN.bagprinter < 0)
                {
                    MessageBox.Show("PrintID: " + CNN.bagprinter + " not found.");
                    return;
                }
                // Errors while reading the row are swallowed, and the document then keeps the
                // default printer.
                try
                {
                    pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString();
                    printPort = CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"].ToString().Trim();
                }
                catch (Exception)
                { }
            }
            if (pd.PrinterSettings.IsValid)
            {
                // In the default-printer case the busy flag is read and written under the empty
                // port name.
                int ret = CNN.ReadPrintStatus(printPort);
                int cnt2 = 0;
                while (ret == 1 && cnt2 < CNN.SN_Num)
                {
                    Thread.Sleep(500);
                    cnt2++;
                    ret = CNN.ReadPrintStatus(printPort);
                }
                CNN.setPrintStatus(printPort, 1);
                pd.DocumentName = "Package";
                pd.PrintController = new StandardPrintController();
                pd.PrintPage += new PrintPageEventHandler(this.Package_Printer);
                pd.Print();
                CNN.setPrintStatus(printPort, 0);
            }

            // PackagePrintToDefault applies to a single slip and is cleared whether or not
            // anything printed.
            CNN.PackagePrintToDefault = false;
        }

        /// <summary>
        /// Chooses the printer in the same way as printpackage and prints the dish list through
        /// DishList_Printer, without the buffet rule or any busy-port handling.
        /// </summary>
        private void printDishPackage()
        {
            PrintDocument pd = new PrintDocument();
            if (!CNN.PackagePrintToDefault)
            {
                if (CNN.bagprinter > CNN.printertb.Rows.Count - 1 || CNN.bagprinter < 0)
                {
                    MessageBox.Show("PrintID: " + CNN.bagprinter + " not found.");
                    return;
                }
                try
                {
                    pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString();
                }
                catch (Exception)
                { }
            }
            if (pd.PrinterSettings.IsValid)
            {
                pd.DocumentName = "DIshList";
                pd.PrintController = new StandardPrintController();
                pd.PrintPage += new PrintPageEventHandler(this.DishList_Printer);
                pd.Print();
            }
            // Clears the default-printer choice and then pauses, even when the printer was
            // invalid.
            CNN.PackagePrintToDefault = false;
            Thread.Sleep(CNN.PrintThreadSleep);
        }

        /// <summary>
        /// Chooses the printer in the same way as printpackage and prints one order-number slip
        /// through Order_No_Printer.
        /// </summary>
        private void OnlyprintOrderNo()
        {
            PrintDocument pd = new PrintDocument();
            if (!CNN.PackagePrintToDefault)
            {
                if (CNN.bagprinter > CNN.printertb.Rows.Count - 1 || CNN.bagprinter < 0)
                {
                    MessageBox.Show("PrintID: " + CNN.bagprinter + " not found.");
                    return;
                }
                try
                {
                    pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString();
                }
                catch (Exception)
                { }
            }
            if (pd.PrinterSettings.IsValid)
            {
                pd.DocumentName = "OrderNo";
                pd.PrintController = new StandardPrintController();
                pd.PrintPage += new PrintPageEventHandler(this.Order_No_Printer);
                pd.Print();
            }
            CNN.PackagePrintToDefault = false;
            Thread.Sleep(CNN.PrintThreadSleep);
        }

        public void printCheck()
        {
            // A CheckPrintCount below 1 still prints one check; PrintCheckNum gives the handler
            // the current copy number, starting at 1.
            int i = CNN.intConfig("CheckPrintCount");
            if (i < 1) i = 1;
            for (int j = 1; j <= i; j++)
            {
                PrintCheckNum = j;
                prtCheck();
            }
        }

        private void prtCheck()
        {
            PrintDocument pd = new PrintDocument();
            try
            {
                // An out-of-range checkprinter shows a message and returns without printing.
                if (CNN.checkprinter > CNN.printertb.Rows.Count - 1 || CNN.checkprinter < 0)
                {
                    MessageBox.Show("PrintID: " + CNN.checkprinter + " not found.");
                    return;
                }
                pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString();
            }
            catch (Exception)
            { }
            if (pd.PrinterSettings.IsValid)
            {
                pd.DocumentName = "Check";
                pd.PrintController = new StandardPrintController();
                pd.PrintPage += new PrintPageEventHandler(this.Check_Printer);
                pd.Print();
            }

        }

        public void prtGiftInfo(int InvID)
        {
            MyDBC DBC = new MyDBC();
            // Loads into GiftDT every giftcard row whose CardID appears in giftcardlog for this
            // invoice.
            string sqlstr2 = "select * from giftcard  where cardid in (select CardID from  giftcardlog where InvoiceID =" + InvID + ")";
            DBC.TableFill(DBC.Mysqlconn, sqlstr2, ref GiftDT);
            DBC.Mysqlconn.Close();
            DBC.Mysqlconn.Dispose();
            DBC = null;
            // No gift slip prints when the invoice has no gift card entries.
            if (GiftDT.Rows.Count == 0) return;
            printGiftInfo();
        }

        /// <summary>
        /// Prints GiftDT through GiftCard_Printer on the check printer; prtGiftInfo fills GiftDT
        /// first.
        /// </summary>
        public void printGiftInfo()
        {
            PrintDocument pd = new PrintDocument();
            try
            {
                if (CNN.checkprinter > CNN.printertb.Rows.Count - 1 || CNN.checkprinter < 0)
                {
                    MessageBox.Show("PrintID: " + CNN.checkprinter + " not found.");
                    return;
                }
                pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString();
            }
            catch (Exception)
            { }
            if (pd.PrinterSettings.IsValid)
            {
                pd.DocumentName = "GiftCard";
                pd.PrintController = new StandardPrintController();
                pd.PrintPage += new PrintPageEventHandler(this.GiftCard_Printer);
                pd.Print();
            }
        }

        public void printNetOrderCreditReceipt()
        {
            MyDBC DBC = new MyDBC();
            // Returns rows only when the order has a non-empty customer name and a host starting
            // with "Net", joined to its invoice; only the first row is used.
            string sqlstr2 = "SELECT invoice.amount, invoice.orderid , invoice.tip,invoice.paymenttype ,orders.todaysid,orders.custname,orders.host,orders.todaysid,orders.ordertype,orders.waiterid,orders.tables,orders.fristtime,orders.timstamp FROM invoice  ,orders  where orders.OrderID = " + OrderID + " and orders.custname<>'' and orders.host like 'Net%' and orders.orderid = invoice.orderid";
            DBC.TableFill(DBC.Mysqlconn, sqlstr2, ref dtTemp);
            DBC.Mysqlconn.Close();
            DBC.Mysqlconn.Dispose();
            DBC = null;
            if (dtTemp.Rows.Count == 0) return;
            if (dtTemp.Rows[0]["custname"].ToString().Trim() == "") return;

            // The remaining data comes from the host text after its first colon.
            string customerhost = dtTemp.Rows[0]["host"].ToString().Trim();
            int start = customerhost.IndexOf(":");
            if (start == -1) return;
            // A colon at the very end leaves nothing to parse.
            if (customerhost.Length <= (start + 1)) return;
            customerhost = customerhost.Substring(start + 1);
            if (customerhost.Length < 5) return;
            // After the colon, the text must have a dot at index 4, a dot five characters from the
            // end and exactly four dots in total; for example "aaaa.b.c.dddddddd.eeee" passes.
            if (customerhost.Substring(4, 1) == "." && customerhost.Substring(customerhost.Length - 5, 1) == "." && customerhost.Replace(".", "").Length == customerhost.Length - 4)
            {
                NetOrderCCInfo = customerhost.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // RemoveEmptyEntries drops empty parts, so adjacent dots leave fewer than 5 parts
                // and end the method.
                if (NetOrderCCInfo.Length < 5) return;
                // The fourth part must be at least 8 characters long.
                if (NetOrderCCInfo[3].Length < 8) return;
                // These assignments overwrite the instance's order fields, OrderType included,
                // before the receipt prints.
                CreditHolder = dtTemp.Rows[0]["custname"].ToString().Trim();
                TodaysID = Convert.ToInt32(dtTemp.Rows[0]["todaysid"]);
                OrderType = Convert.ToInt32(dtTemp.Rows[0]["ordertype"]);
                WaiterID = Convert.ToInt32(dtTemp.Rows[0]["waiterid"]);
                TableStr = dtTemp.Rows[0]["tables"].ToString().Trim();
                FristTime = Convert.ToDateTime(dtTemp.Rows[0]["fristtime"]);
                printtime = Convert.ToDateTime(dtTemp.Rows[0]["timstamp"]);
                NetOrderAmount = Convert.ToDouble(dtTemp.Rows[0]["amount"]);
                NetOrderTip = Convert.ToDouble(dtTemp.Rows[0]["tip"]);
                NetOrderPaymenttype = Convert.ToInt32(dtTemp.Rows[0]["paymenttype"]);
                PrintDocument pd = new PrintDocument();
                try
                {
                    // This receipt goes to the package printer, not to the check printer.
                    if (CNN.bagprinter > CNN.printertb.Rows.Count - 1 || CNN.bagprinter < 0)
                    {
                        MessageBox.Show("PrintID: " + CNN.bagprinter + " not found.");
                        return;
                    }
                    pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString();
                }
                catch (Exception)
                { }
                if (pd.PrinterSettings.IsValid)
                {
                    pd.DocumentName = "NetOrderCreditReceipt";
                    pd.PrintController = new StandardPrintController();
                    pd.PrintPage += new PrintPageEventHandler(this.NetOrderCreditReceipt_Printer);
                    pd.Print();
                }
            }
        }

        public void printCreditReceipt(int InvoiceID, string CreditHolder)
        {
            // Stores both arguments in instance fields before the query runs.
            this.InvoiceID = InvoiceID;
            this.CreditHolder = CreditHolder;
            MyDBC DBC = new MyDBC();
            // Joins the credittransinfomps row for this invoice to its invoice and order rows.
            string sqlstr2 = "SELECT  credittransinfomps.*, invoice.orderid , invoice.tip ,orders.todaysid  FROM  credittransinfomps, invoice  ,orders  where  credittransinfomps.InvoiceID = " + InvoiceID + " and  credittransinfomps.InvoiceID =invoice.InvoiceID and orders.orderid = invoice.orderid";
            DBC.TableFill(DBC.Mysqlconn, sqlstr2, ref dtTemp);
            DBC.Mysqlconn.Close();
            DBC.Mysqlconn.Dispose();
            DBC = null;
            if (dtTemp.Rows.Count == 0) return;
            // Nothing prints when the first row has no AuthCode.
            if (dtTemp.Rows[0]["AuthCode"].ToString().Trim() == "") return;
            // Copy 1 always prints; copy 2 follows unless CreditReceiptOnlyMerchantCopy is on.
            PrintCheckNum = 1;
            prtCreditReceipt();
            if (!CNN.boolConfig("CreditReceiptOnlyMerchantCopy"))
            {
                PrintCheckNum = 2;
                prtCreditReceipt();
            }
        }

        private void prtCreditReceipt()
        {
            PrintDocument pd = new PrintDocument();
            try
            {
                if (CNN.checkprinter > CNN.printertb.Rows.Count - 1 || CNN.checkprinter < 0)
                {
                    MessageBox.Show("PrintID: " + CNN.checkprinter + " not found.");
                    return;
                }
                pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString();
            }
            catch (Exception)
            { }
            if (pd.PrinterSettings.IsValid)
            {
                pd.DocumentName = "CreditReceipt";
                pd.PrintController = new StandardPrintController();
                // CreditAPI 1 together with NFCRecieptStyle 0 uses the NFC layout; every other
                // combination uses CreditReceipt_Printer.
                if (CNN.CreditAPI == 1 && CNN.intConfig("NFCRecieptStyle") == 0)
                {
                    pd.PrintPage += new PrintPageEventHandler(this.NFCCreditReceipt_Printer);
                }
                else
                {
                    pd.PrintPage += new PrintPageEventHandler(this.CreditReceipt_Printer);
                }

                pd.Print();
            }
        }

        /// <summary>
        /// Shortens a string to fit PrintAreaWidth by scaling its character count by the width
        /// ratio, which assumes evenly wide characters. For example, 40 characters measuring 400
        /// with a width of 300 keep floor(300*40/400) = 30 characters, so the result is an
        /// estimate.
        /// </summary>
        public string GetGrapStr(Graphics e, string curString, Font curFont)
        {
            string tempstr = curString;
            // An empty string is returned unchanged, which also avoids measuring it.
            if (tempstr == "")
            {
                return tempstr;
            }
            int maxsize = PrintAreaWidth;
            int chrcnt;
            SizeF curSize = e.MeasureString(curString, curFont);
            int cursize = Convert.ToInt32(curSize.Width);

            if (cursize <= maxsize)
            {
                return tempstr;
            }
            else
            {
                chrcnt = Convert.ToInt32(Math.Floor(Convert.ToDouble(maxsize) * tempstr.Length / cursize));
                return tempstr.Substring(0, chrcnt);
            }
        }

        /// <summary>
        /// Returns the measured width of the text, rounded to an int, or 0 for an empty string.
        /// </summary>
        public int GetGrapStrSize(Graphics e, string curString, Font curFont)
        {
            string tempstr = curString;
            if (tempstr == "")
            {
                return 0;
            }
            int maxsize = PrintAreaWidth;
            SizeF curSize = e.MeasureString(curString, curFont);
            return Convert.ToInt32(curSize.Width);
        }

        public int getGrapStrSize(Graphics e, string curString, Font curFont)
        {
            if (curString == "")
            {
                return 0;
            }
            // Convert.ToInt32 on a float rounds to the nearest integer, ties to even; for example
            // 10.5 gives 10 and 11.5 gives 12.
            return Convert.ToInt32(e.MeasureString(curString, curFont).Width);
        }
    }
}
