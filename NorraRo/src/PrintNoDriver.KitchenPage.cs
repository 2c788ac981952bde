/*
 * Builds one kitchen ticket for the current order and sends it to a printer port, writing no
 * printer escape codes itself. Every line goes through Common.PrintModule.AddData into a single
 * table, together with its text and font settings, and the calls are made in ticket order. The
 * header comes first: blank rows, time, order type and number, split details, waiter, table,
 * customer and note. Then each dish row queued for this printer is added, with void, reprint and
 * addition tags, a name in the printer's language, a price and its special items. A footer with a
 * cut line follows, and CNN.PrintData sends the finished table to PrinterPort.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace NorraRo
{
    public partial class PrintNoDriver
    {
        /// <summary>
        /// normal print a order without ESC.
        /// </summary>
        private void Kichten_PrintPage(string PrinterPort, int printerid )
        {
            // The table every AddData call below receives by reference. It is handed to
            // CNN.PrintData only at the very end.
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            
            // printerid is a row index into CNN.printertb here and an index into gblprinterrow
            // below, so both must refer to the same printer.
            int lan = Convert.ToInt32(CNN.printertb.Rows[printerid]["language"]);
            // Valid codes are 0 (English), 1 (Chinese), 2 (both names) and 3 (traditional
            // Chinese). Any other stored value falls back to 1.
            if (lan < 0 || lan > 3) lan = 1;

            string DishDesc = "";
            bool isSubDish = false;

            // The dish rows queued for this printer. Each element is cast to DataRow in the dish
            // loop.
            ArrayList printrow = gblprinterrow[printerid];
            String gSplitMode = CNN.SplitMode(OrderID);
            String gSplitFrom = CNN.SplitFrom(OrderID);
            // An empty split origin means this order was not split from another, so it counts as
            // its own origin.
            if (gSplitFrom == "") gSplitFrom = OrderID.ToString();
            // The split count of the origin plus the origin itself. For example, an origin split
            // twice gives SplitTotal 3, which appears in the split header and as the divisor in
            // split prices.
            int SplitTotal = CNN.SplitNum(Convert.ToInt32(gSplitFrom)) + 1;
            
            // The loop uses <=, so it adds one more blank row than the setting: a value of 0 gives
            // one blank row and 2 gives three.
            for (int i = 0; i <= CNN.intConfig("BlankNoInKitchenTop"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint,  " ", FontName[1], 4);
            }
            string printstr = printtime.ToShortTimeString() + " " + DateTime.Today.ToShortDateString();
            // With 12-hour format on, the time-and-date text built above is replaced entirely.
            if (CNN.boolConfig("12HoursFormat"))
                printstr = CNN.GetDateTimeStr12(printtime);
            Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "printtime"), CNN.getPreFontSize("kitchen", "printtime"), CNN.getPreFontStyle("kitchen", "printtime"), CNN.getPreFontCenter("kitchen", "printtime"));

            // The order type text can hold two language versions joined by ThirdLanguageSeparator.
            // Language 3 keeps the text after the first separator, skipping one character from its
            // start, and language 1 keeps the text before it. For example, "A|B" with "|" as the
            // separator gives "B" and "A". Without a separator the full text is kept.
            string _ordertype = CNN.OrdertypesCn[ OrderType];
            int index;
            if (CNN.Lang3 && lan == 3)
            {
                index=_ordertype.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (index != -1)
                       _ordertype=_ordertype.Substring(index +1);
            }
            if (CNN.Lang3 && lan == 1)
            {
                index = _ordertype.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (index != -1)
                    _ordertype = _ordertype.Substring(0,index);
            }

            // Language 0 prints the English type, 1 and 3 print the trimmed type, and 2 prints the
            // trimmed type followed by the English one. When TodaysIDinKitchen is on, "   #", the
            // day's order number and SplitChr are appended.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinKitchen")))
            {
                printstr = (lan == 0 ? CNN.OrdertypesEn[OrderType] : (lan == 1 || lan == 3) ? _ordertype : _ordertype + " " + CNN.OrdertypesEn[OrderType]) + "   #" + TodaysID.ToString().Trim() + SplitChr;
            }
            else
            {
                printstr = (lan == 0 ? CNN.OrdertypesEn[OrderType] : (lan == 1 || lan == 3) ? _ordertype : _ordertype + " " + CNN.OrdertypesEn[OrderType]);
            }
            // The edit tag appears only when this is a reprint and EditOrderTagToKitchen is on. It
            // borrows the check's CustName font.
            if (CNN.boolConfig("EditOrderTagToKitchen") && isReprint)
            {
                Common.PrintModule.AddData(ref tbPrint,  "--- Edit Order 改單 ---", CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), "center");
            }

            Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"));
            // Split mode "1" adds a note under the order type. The origin order reads "(Split by
            // Amount to [3] orders)". Each split-off order names the origin's day number instead.
            if (gSplitMode == "1")
            {   // 按客戶平均數平单時打印." Split by Amount of Customer:
                if (OrderID == Convert.ToInt32(gSplitFrom))
                {
                    printstr = "(Split by Amount to [" + SplitTotal + "] orders)";
                }
                else
                {
                    printstr = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(gSplitFrom)) + ")";
                }
                Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"), true);
            }

            // A WaiterID of -1 means no waiter line is printed. If the ID is not found by
            // Rows.Find, the role text is still printed with an empty name.
            if (WaiterID != -1)
            {
                DataRow rwwaiter = CNN.emdatatable.Rows.Find(WaiterID);
                string Waitername = rwwaiter == null ? "" : rwwaiter["fname"].ToString() + " " + rwwaiter["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint,  CNN.prtWaiterRole(WaiterID) + Waitername, CNN.getPreFontName("kitchen", "waiter"), CNN.getPreFontSize("kitchen", "waiter"), CNN.getPreFontStyle("kitchen", "waiter"), CNN.getPreFontCenter("kitchen", "waiter"));
            }
            // && binds tighter than ||. So this means either type 1 with table selection not
            // skipped, or type 4 with HomeBuffetJumpTablePage on. Either case also needs
            // AppEdition above 1.
            if (OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect") || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    Common.PrintModule.AddData(ref tbPrint,  "Table: " + TableStr, CNN.getPreFontName("kitchen", "table"), CNN.getPreFontSize("kitchen", "table"), CNN.getPreFontStyle("kitchen", "table"), CNN.getPreFontCenter("kitchen", "table"));

                    if (CNN.GetBoolean(CNN.getPreContent("DineInkitchenNumberOfPeople")))
                    {
                        Common.PrintModule.AddData(ref tbPrint,  "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("kitchen", "person"), CNN.getPreFontSize("kitchen", "person"), CNN.getPreFontStyle("kitchen", "person"), CNN.getPreFontCenter("kitchen", "person"));
                    }
                }
            }

            Common.PrintModule.AddData(ref tbPrint,  CNN.EscLine, CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"));
            // The new-customer tag is printed only for order type 0, and only when
            // NewCustomerToKitchen is on.
            if (CNN.boolConfig("NewCustomerToKitchen"))
            {
                if (isNewCustomer && OrderType == 0)
                    Common.PrintModule.AddData(ref tbPrint,  "---- New customer  ----", CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), "center");
            }
            if (CNN.PrintCustomerInformationToKitchen) // print customer information
            {
                // Customer details print only for order type 0 with a customer id of 0 or more.
                // Address and city/zip need a non-empty address, and together with the name they
                // are left out when CustInfoOnlyPhone is on. The phone needs a non-empty number.
                // The closing rule line always prints inside this block.
                if (cid > -1 && OrderType == 0)
                {
                    if (!caddr.Equals(string.Empty))
                    {
                        if (!CNN.boolConfig("CustInfoOnlyPhone"))
                        {
                            // The address is formatted against the same font it is printed in, so
                            // FormatAddress gets that font and not the default one.
                            Font tempf = Common.PrintModule.getFont( CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"));
                            
                            Common.PrintModule.AddData(ref tbPrint,  CNN.FormatAddress(tempf, caddr), CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"), CNN.getPreFontCenter("kitchen", "DeliverAddress"));
                            Common.PrintModule.AddData(ref tbPrint,  ccity + "," + czip, CNN.getPreFontName("kitchen", "CityZip"), CNN.getPreFontSize("kitchen", "CityZip"), CNN.getPreFontStyle("kitchen", "CityZip"), CNN.getPreFontCenter("kitchen", "CityZip"));
                        }
                    }
                    printstr = "Customer: " + cname;
                    if (!CNN.boolConfig("CustInfoOnlyPhone"))
                    {
                        Common.PrintModule.AddData(ref tbPrint,  "Customer: " + cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));
                    }
                    if (!cphone.Equals(string.Empty))
                    {
                        printstr = "Phone: " + cphone;
                        Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "phone"), CNN.getPreFontSize("kitchen", "phone"), CNN.getPreFontStyle("kitchen", "phone"), CNN.getPreFontCenter("kitchen", "phone"));
                    }
                    
                    Common.PrintModule.AddData(ref tbPrint,  CNN.EscLine, CNN.getPreFontName("kitchen", "line2"), CNN.getPreFontSize("kitchen", "line2"), CNN.getPreFontStyle("kitchen", "line2"), CNN.getPreFontCenter("kitchen", "line2"));
                    
                }
            }

            // note
            if (CNN.GetBoolean(CNN.getPreContent("printnote")) && cnote != null)
            {
                if (!CNN.boolConfig("CustInfoOnlyPhone"))
                {

                    if (!cnote.Equals(string.Empty))
                    {
                        // The note is cut into 24-character rows. A 50-character note gives n = 2
                        // full rows, and the remainder from index 48 gives a third row of 2
                        // characters. A note whose length is an exact multiple of 24 ends with an
                        // empty remainder row.
                        int n = cnote.Length / 24;
                        if (n > 0)
                        {
                            int m;
                            for (m = 0; m < n; m++)
                            {
                                printstr = cnote.Substring(m * 24, 24);
                                Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "printnote"), CNN.getPreFontSize("kitchen", "printnote"), CNN.getPreFontStyle("kitchen", "printnote"), CNN.getPreFontCenter("kitchen", "printnote"));
                            }
                            printstr = cnote.Substring(m * 24, (cnote.Length - m * 24));
                            Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "printnote"), CNN.getPreFontSize("kitchen", "printnote"), CNN.getPreFontStyle("kitchen", "printnote"), CNN.getPreFontCenter("kitchen", "printnote"));
                        }
                        else
                        {
                            printstr = cnote;
                            Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "printnote"), CNN.getPreFontSize("kitchen", "printnote"), CNN.getPreFontStyle("kitchen", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                        }

                        Common.PrintModule.AddData(ref tbPrint,  CNN.EscLine, CNN.getPreFontName("kitchen", "line2"), CNN.getPreFontSize("kitchen", "line2"), CNN.getPreFontStyle("kitchen", "line2"), CNN.getPreFontCenter("kitchen", "line2"));
                    }
                }
            }
            // end print Customer information

            int FontWidth = GlobalConstants.intEnglishFontSizeInPackage;                            // 小票打印中的英文部分字體寬度
            // The number of English-width characters that fit across the paper, handed to every
            // MenuPrintSet call as its column width. For example, 576 pixels at 12 per character
            // gives 48.
            int EnDesWidth = Convert.ToInt32((CNN.PrintChrPix / FontWidth));  // 英文擺放位置寬度
           
            // isnormalprinted is set by finished rows and isdelprinted by unfinished ones. Once
            // both kinds have been seen, the addition separator is printed a single time, guarded
            // by isAddPrinted.
            bool isnormalprinted = false;
            bool isdelprinted = false;
            bool isAddPrinted = false;
            for (int i = 0; i < printrow.Count; i++)
            {
                DataRow rw = (DataRow)printrow[i];

                // For rows already marked finished, a deleted row always gets the voided tag.
                // Other finished rows get the reprint tag only when PrintTagForReprint is on. A
                // Chinese-language printer with AppEdition "3" gets no reprint tag.
                if (CNN.GetBoolean(rw["finished"]))
                {
                    if (CNN.GetBoolean(rw["deleted"]))
                    {
                        if (lan > 0) // chinese
                        {
                            Common.PrintModule.AddData(ref tbPrint,  "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                        }
                        else
                        {
                            Common.PrintModule.AddData(ref tbPrint,  "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"), CNN.getPreFontSize("kitchen", "voideden"), CNN.getPreFontStyle("kitchen", "voideden"), CNN.getPreFontCenter("kitchen", "voideden"), CNN.boolConfig("NeedPrintColor"));
                        }
                    }
                    else
                    {
                        if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")))
                        {
                            if (lan > 0) // chinese
                            {
                                if (CNN.config("AppEdition") == "3")
                                {
                                }
                                else
                                {
                                    Common.PrintModule.AddData(ref tbPrint,  "--- Reprinting 重打 ---", CNN.getPreFontName("kitchen", "reprintcn"), CNN.getPreFontSize("kitchen", "reprintcn"), CNN.getPreFontStyle("kitchen", "reprintcn"), CNN.getPreFontCenter("kitchen", "reprintcn"));
                                }
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref tbPrint,  "------ Reprinting ------", CNN.getPreFontName("kitchen", "reprinten"), CNN.getPreFontSize("kitchen", "reprinten"), CNN.getPreFontStyle("kitchen", "reprinten"), CNN.getPreFontCenter("kitchen", "reprinten"));
                            }
                        }
                    }
                    isnormalprinted = true;
                }
                else
                {
                    // For unfinished rows, deleted rows get the voided tag only when
                    // PrintVoidInformationToKitchen is on. Any unfinished row still sets
                    // isdelprinted, deleted or not.
                    if (CNN.GetBoolean(rw["deleted"]))
                    {
                        if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                        {
                            if (lan > 0) // chinese
                            {
                                Common.PrintModule.AddData(ref tbPrint,  "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref tbPrint,  "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"), CNN.getPreFontSize("kitchen", "voideden"), CNN.getPreFontStyle("kitchen", "voideden"), CNN.getPreFontCenter("kitchen", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }
                    }
                    isdelprinted = true;
                }

                // The separator is printed ahead of the row that completes the pair. Rows
                // finished, finished, then unfinished put it just before the third row's dish
                // line. Clearing isnormalprinted plus the isAddPrinted flag keeps it from printing
                // twice.
                if (isnormalprinted && isdelprinted && !isAddPrinted && CNN.boolConfig("SplitLineKitchenAddMenu"))
                {
                    isnormalprinted = false;
                    isAddPrinted = true;
                    if (lan > 0) // chinese
                    {
                        Common.PrintModule.AddData(ref tbPrint,  "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint,  "------------Addition--------------", CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"));
                    }
                }

                string DishAttribute = string.Empty;
                string DishID = rw["DishID"].ToString();
                int DishIDindex = Convert.ToInt32(rw["indexs"]);
                double quantity = Convert.ToDouble(rw["quantity"]);
                double price = Convert.ToDouble(rw["dishprice"]);
                double fee = Convert.ToDouble(rw["fee"]);
                bool IsFreeDish = CNN.GetBoolean(rw["freedish"]);
                // feature: defect color is for printing defect or not defect color
                bool IsDefectColor = CNN.GetBoolean(rw["IsColor"]);

                DishDesc = CNN.get_DishDesc(DishID);
                // The sub-menu rows for this dish within this order, sorted by addid. They feed
                // both the sub-price total and the specials printed under the dish.
                DataRow[] rwsp = psdb.Select("oid=" + OrderID + " and DishIDindex=" + DishIDindex, "addid");   // sub menu
                string ENDishName = "";
                string CNDishName = "";
                string HTDishName = "";
                CNN.get_DishName(DishID, ref CNDishName, ref ENDishName, ref HTDishName);
                // Each name passes through CNN.ishot by reference first, so the colon check below
                // sees the result of that call.
                CNN.ishot(ref CNDishName); CNN.ishot(ref ENDishName); CNN.ishot(ref HTDishName);
                // Check whether the dish name contains the symbol ":" near its end and remove it, but only at the end of the name, not in the middle.
                if (CNDishName.Length > 1)
                {
                    // When the second-to-last character is ":", both it and the last character are
                    // cut off, so "Soup:x" becomes "Soup". A ":" anywhere else in the name is left
                    // alone.
                    if (CNDishName.Substring(CNDishName.Length - 2, 1) == ":")
                        CNDishName = CNDishName.Substring(0, CNDishName.Length - 2);
                }
                if (ENDishName.Length > 1)
                {
                    if (ENDishName.Substring(ENDishName.Length - 2, 1) == ":")
                        ENDishName = ENDishName.Substring(0, ENDishName.Length - 2);
                }
                if (HTDishName.Length > 1)
                {
                    if (HTDishName.Substring(HTDishName.Length - 2, 1) == ":")
                        HTDishName = HTDishName.Substring(0, HTDishName.Length - 2);
                }
                // Check if the dish is sub item
                if (CNN.isSubItem(DishID))
                {
                    ENDishName = GlobalConstants.preStringOfSubItem + ENDishName;
                    CNDishName = GlobalConstants.preStringOfSubItem + CNDishName;
                    HTDishName = GlobalConstants.preStringOfSubItem + HTDishName;
                    isSubDish = true;
                }
                else
                {
                    isSubDish = false;
                }
                // Only the English and Chinese names get the free-dish tag. The name used for
                // language 3 is not changed.
                if (IsFreeDish && CNN.config("KitchenFreeDishTag").Length > 0)
                {
                    ENDishName += CNN.config("KitchenFreeDishTag");
                    CNDishName += CNN.config("KitchenFreeDishTag");
                }
                 double tempiSubPrice = 0;
                // Each sub row adds subfee times item to the total. For example, subfees of 1.5 ×
                // 2 and 2 × 1 give 5.
                foreach (DataRow rwsps in rwsp)
                {
                    double sprice = Convert.ToDouble(rwsps["subfee"]);
                    int sprice1 = Convert.ToInt32(rwsps["item"]);
                    tempiSubPrice += sprice * sprice1;
                }
                double tempi;
                // Deleted rows are priced at 0. Otherwise the line is price × quantity + fee,
                // minus the sub total when it is positive. For example, 10 × 2 + 1 − 5 gives 16.
                if (CNN.GetBoolean(rw["deleted"]))
                {
                    tempi = 0;
                }
                else
                {
                    tempi = price * quantity + fee;
                    if (tempiSubPrice > 0)
                    {
                        tempi = price * quantity + fee - tempiSubPrice;
                    }
                }
                // The quantity column shows three spaces for a single dish, unless Print1xFor1Dish
                // is on, and always for scale items. Any other case shows the rounded quantity,
                // then AfterNumber, then a space.
                string qty = ((quantity == 1 && !CNN.boolConfig("Print1xFor1Dish")) || CNN.IsScaleItem(DishDesc)) ? "   " : Common.Globals.rdstr(quantity.ToString(), 5).Trim() + AfterNumber + " ";
                
                // Free dishes show "FREE". In split mode "1" the amount is followed by "/" and
                // SplitTotal, for example ending in "/3". The later settings can still blank this
                // text or replace it.
                string sPrice = IsFreeDish ? "FREE" : (gSplitMode == "1" ? Common.Globals.rdm(tempi) + "/" + SplitTotal.ToString().Trim() : Common.Globals.rdm(tempi));
                if (!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
                {
                    sPrice = "";
                }
                // This compares against the literal text "0.00", so it depends on the exact output
                // of Common.Globals.rdm.
                if (CNN.boolConfig("NoPrintZeroPrice") && sPrice.Trim() == "0.00")
                    sPrice = "";
                if (CNN.GetBoolean(rw["deleted"]))
                {
                    // The void tag replaces any price. Language 1 uses the Chinese tag and every
                    // other language uses "(VOID)". For language 2 the branch below sets the tag
                    // again for each name line.
                    sPrice = lan == 1 ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";
                }

                // 13/06/16 新闻：打印新定制的单条选项，可以将数量打印在金额后
                if (CNN.boolConfig("QuantityPrintAfterPrice"))
                {
                    // With this option on, the quantity column is emptied. A quantity above 1 is
                    // appended after the price instead, so quantity 3 adds "(x3)" and quantity 1
                    // adds nothing.
                    if (quantity > 1) sPrice = sPrice + "(x" + Common.Globals.rdstr(quantity.ToString(), 5).Trim() + ")";
                    qty = "";
                }


                int blankline;
                // For languages 0, 1 and 3, one name line is printed, then the scale or
                // description line when DishDesc is set, then the specials in the matching
                // language unless NotPrintSpecialInKitchen is on.
                if (lan == 0)
                {
                    MenuPrintSet(qty, GlobalFunctions.RemoveComma(ENDishName), sPrice, EnDesWidth,ref tbPrint,
                        CNN.getPreFontName("kitchen", "dishen1"),CNN.getPreFontSize("kitchen", "dishen1"),CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"),
                        IsDefectColor);
                    if (DishDesc != "")
                    {
                        printstr = CNN.SetScalePrintString(DishDesc, quantity, price);
                        Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"));
                    }
                    if(!CNN.boolConfig("NotPrintSpecialInKitchen"))
                        SpMenuPrintSetK(rwsp, 0, isSubDish,ref tbPrint,
                            CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"),
                            CNN.boolConfig("NeedPrintColor"),gSplitMode,SplitTotal,printerid);
                }
                else if (lan == 1)
                {
                    MenuPrintSet(qty, GlobalFunctions.RemoveComma(CNDishName),  sPrice, EnDesWidth,ref tbPrint,
                        CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"),
                        IsDefectColor);
                    if (DishDesc != "")
                    {
                        printstr = CNN.SetScalePrintString(DishDesc, quantity,price);
                        Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"));
                    }
                    if(!CNN.boolConfig("NotPrintSpecialInKitchen"))
                        SpMenuPrintSetK(rwsp, 1, isSubDish,ref tbPrint,
                            CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"),
                            CNN.boolConfig("NeedPrintColor"),gSplitMode,SplitTotal,printerid);
                }
                else if (lan == 3)  // chinese Traditional
                {
                    MenuPrintSet(qty, GlobalFunctions.RemoveComma(HTDishName), sPrice,EnDesWidth,ref tbPrint,
                        CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"),
                        IsDefectColor);
                    if (DishDesc != "")
                    {
                        printstr = CNN.SetScalePrintString(DishDesc, quantity, price);
                        Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"));
                    }
                    if(!CNN.boolConfig("NotPrintSpecialInKitchen"))
                        SpMenuPrintSetK(rwsp, 3, isSubDish, ref tbPrint,
                            CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"),
                            CNN.boolConfig("NeedPrintColor"), gSplitMode, SplitTotal,printerid);
                }
                else if (lan == 2)
                {
                    // For language 2, two name lines are printed. LangSeqPrint 1 puts the Chinese
                    // name first, and any other value puts the English name first. The DishDesc
                    // line sits between the two blocks.
                    if (CNN.intConfig("LangSeqPrint") == 1)
                    {
                        if (CNN.GetBoolean(rw["deleted"])) sPrice = "(" + CNN.VoidedDishTagPrintCnText + ")";
                        MenuPrintSet(qty, GlobalFunctions.RemoveComma(CNDishName), sPrice, EnDesWidth,ref tbPrint,
                            CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"),
                            IsDefectColor);
                        if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(rwsp, 1, isSubDish, ref tbPrint,
                                CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"),
                                CNN.boolConfig("NeedPrintColor"), gSplitMode, SplitTotal,printerid);
                    }
                    else
                    {
                        if (CNN.GetBoolean(rw["deleted"])) sPrice = "(VOID)";
                        MenuPrintSet(qty, GlobalFunctions.RemoveComma(ENDishName), sPrice, EnDesWidth,ref tbPrint,
                            CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"),
                            IsDefectColor);
                        if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(rwsp, 0, isSubDish,ref tbPrint,
                            CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"),
                            CNN.boolConfig("NeedPrintColor"), gSplitMode, SplitTotal,printerid);
                    }
                    if (DishDesc != "")
                    {
                        printstr = CNN.SetScalePrintString(DishDesc, quantity, price);
                        Common.PrintModule.AddData(ref tbPrint,  printstr, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"));
                    }


                    // The price is cleared, so only the first of the two name lines shows it. On a
                    // deleted row, the second line still gets a void tag in its own language.
                    sPrice = "";
                    if (CNN.intConfig("LangSeqPrint") == 1)
                    {
                        if (CNN.GetBoolean(rw["deleted"])) sPrice = "(VOID)";
                        MenuPrintSet(qty, GlobalFunctions.RemoveComma(ENDishName), sPrice, EnDesWidth,ref tbPrint,
                            CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"),
                            IsDefectColor);
                        if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(rwsp, 0, isSubDish,ref tbPrint,
                                CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"),
                                CNN.boolConfig("NeedPrintColor"), gSplitMode, SplitTotal,printerid);

                    }
                    else
                    {
                        if (CNN.GetBoolean(rw["deleted"])) sPrice = "(" + CNN.VoidedDishTagPrintCnText + ")";
                        MenuPrintSet(qty, GlobalFunctions.RemoveComma(CNDishName), sPrice, EnDesWidth,ref tbPrint,
                            CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"),
                            IsDefectColor);
                        if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(rwsp, 1, isSubDish,ref tbPrint,
                                CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"),
                                CNN.boolConfig("NeedPrintColor"), gSplitMode, SplitTotal,printerid);
                    }

                }
                blankline = CNN.intConfig("KitchenDishBlank");
                // KitchenDishBlank sets the size of a blank spacer row added between dishes. It is
                // never added after the last dish, and a value of 0 or less adds none.
                if (i < printrow.Count - 1 && blankline > 0)
                {
                    Common.PrintModule.AddData(ref tbPrint,  " ", FontName[1], blankline);
                }
            }


            // print foot  there is enough blank
            for (int i = 0; i < CNN.intConfig("BlankNoInKitchenBottom"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint,  " ", FontName[1], 4);
            }
          
            Common.PrintModule.AddData(ref tbPrint, CNN.EscLine, CNN.getPreFontName("kitchen", "line2"), CNN.getPreFontSize("kitchen", "line2"), CNN.getPreFontStyle("kitchen", "line2"), CNN.getPreFontCenter("kitchen", "line2"));
            Common.PrintModule.AddData(ref tbPrint,  " ", FontName[1], 4);
            //QUT time
            Common.PrintModule.AddData(ref tbPrint,  ". . . . . . . .", CNN.getPreFontName("kitchen", "linecut"), CNN.getPreFontSize("kitchen", "linecut"), CNN.getPreFontStyle("kitchen", "linecut"), CNN.getPreFontCenter("kitchen", "linecut"));
            Common.PrintModule.AddData(ref tbPrint,  " ", FontName[1], 4);
            // The completed table is handed over only here, after the cut line, so everything
            // above must be in tbPrint before this call.
            CNN.PrintData(PrinterPort, tbPrint);
        }
    }
}
