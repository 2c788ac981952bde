/*
 * Builds the additional kitchen (package) ticket for the current order and prints it as a
 * PrintPage handler. The handler reads a printer index from the print document's name and picks a
 * print language from that printer's row. It then appends rows to a print table from
 * PrintModule.getTbPrint: blank lines, a time stamp, the order-type title, waiter and table
 * details, and one block per dish in gblpackagerow with price, description and special requests.
 * Dish rows sit between "TAG:Price Start." and "TAG:Price End." rows, and the filled table goes to
 * PrintModule.PrintData at the end. Order state comes from fields of the partial class (OrderID,
 * OrderType, psdb, gblpackagerow), and all settings are read through CNN.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Data;
using System.Data.SQLite;
using Common;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class PrintImplement
    {
        /// <summary>
        /// PrintPage handler; sender must be the PrintDocument whose DocumentName carries the
        /// printer index, and every printed line is gathered in printtb before a single PrintData
        /// call renders it.
        /// </summary>
        private void kitchenAddi_Printer(object sender, PrintPageEventArgs e)
        {
            DataTable printtb = PrintModule.getTbPrint();

            string tempstr = "";
            // A name such as "kitchenAddi2" selects row 2 of CNN.printertb; the text left after
            // removing "kitchenAddi" must parse as an integer.
            String kitchenprinterId_Str = ((PrintDocument)sender).DocumentName;
            // Language codes used below: "0" English only, "1" Chinese only, "2" both, "3" the
            // third-language name; "1" stays the default when the document name has no
            // "kitchenAddi".
            string PrintLanguageops = "1";

            int kitchenprinterId = 0;
            // Because && binds tighter than ||, this branch runs either for a "kitchenAddi"
            // document with AddiPackagePrintLanguageControl on, or for any dine-in order when
            // DineKicthenPrintTopackagePrinter is on.
            if (kitchenprinterId_Str.IndexOf("kitchenAddi") != -1 && CNN.boolConfig("AddiPackagePrintLanguageControl")
                                                                || CNN.boolConfig("DineKicthenPrintTopackagePrinter") && OrderType == GlobalConstants.DINEIN_FLAG)
            {
                // For dine-in with the package-printer setting, the index comes from
                // CNN.bagprinter instead of the document name.
                if (CNN.boolConfig("DineKicthenPrintTopackagePrinter") && OrderType == GlobalConstants.DINEIN_FLAG)
                {
                    kitchenprinterId = CNN.bagprinter;
                }
                else
                {
                    kitchenprinterId = Convert.ToInt32(kitchenprinterId_Str.Replace("kitchenAddi", ""));
                }
                // Valid indexes are 0 to Rows.Count - 1; anything else shows a message and returns
                // before any row is added, so nothing is printed.
                if (kitchenprinterId > CNN.printertb.Rows.Count - 1 || kitchenprinterId < 0)
                {
                    MessageBox.Show("PrintID: " + kitchenprinterId + " not found.");
                    return;
                }
                PrintLanguageops = CNN.printertb.Rows[kitchenprinterId]["language"].ToString().Trim();
                // A blank language cell falls back to English only ("0").
                if (PrintLanguageops.Length == 0) PrintLanguageops = "0";
            }
            else if (kitchenprinterId_Str.IndexOf("kitchenAddi") != -1)
            {
                // Same parsing and range check as above, used when the language-control setting is
                // off.
                kitchenprinterId = Convert.ToInt32(kitchenprinterId_Str.Replace("kitchenAddi", ""));
                if (kitchenprinterId > CNN.printertb.Rows.Count - 1 || kitchenprinterId < 0)
                {
                    MessageBox.Show("PrintID: " + kitchenprinterId + " not found.");
                    return;
                }
                PrintLanguageops = CNN.printertb.Rows[kitchenprinterId]["language"].ToString().Trim();
                if (PrintLanguageops.Length == 0) PrintLanguageops = "0";
            }
            string dishDesc = "";            //菜色描述 
            bool isSubItem = false;

            // In split mode "1" each dish price is later shown divided by the number of split
            // parts.
            string SplitMode = CNN.SplitMode(OrderID);
            string tablesfree = CNN.SplitFrom(OrderID);
            // SplitFrom gives the order this one was split from; an empty result means the order
            // itself is the source.
            if (tablesfree == "") tablesfree = OrderID.ToString();

            // n counts the split parts including the source, e.g. SplitNum returning 2 gives n = 3
            // and a price printed as "12.00/3".
            int n = CNN.SplitNum(Convert.ToInt32(tablesfree)) + 1;

            // The loop runs BlankNoInPackageTop + 1 times and one more blank row follows, so a
            // setting of 2 gives four blank rows at the top.
            for (int i = 0; i <= CNN.intConfig("BlankNoInPackageTop"); i++)
            {
                PrintModule.AddData(ref printtb, " ", FontName[1], 4);
            }
            PrintModule.AddData(ref printtb, " ", FontName[1], 4);
            // With PackageNotPrintTime on, only the date (yyyy-MM-dd) is printed, not the time.
            if (CNN.boolConfig("PackageNotPrintTime"))
            {
                tempstr = string.Format("{0:yyyy-MM-dd}", printtime).Trim();
                PrintModule.AddData(ref printtb, tempstr, CNN.getPreFontName("kitchen", "printtime"), CNN.getPreFontSize("kitchen", "printtime"), CNN.getPreFontStyle("kitchen", "printtime"), CNN.getPreFontCenter("kitchen", "printtime"));
            }
            else
            {
                tempstr = printtime.ToString();
                if (CNN.boolConfig("12HoursFormat")) tempstr = CNN.GetDateTimeStr12(printtime);

                // Checks run in order, so the order time replaces the print time, and the next
                // line restores the 12-hour form when both settings are on.
                if (CNN.boolConfig("PrintTimeUseOrderTime")) tempstr = orderTime.ToString();
                if (CNN.boolConfig("PrintTimeUseOrderTime") && CNN.boolConfig("12HoursFormat")) tempstr = CNN.GetDateTimeStr12(orderTime);

                PrintModule.AddData(ref printtb, tempstr, CNN.getPreFontName("kitchen", "printtime"), CNN.getPreFontSize("kitchen", "printtime"), CNN.getPreFontStyle("kitchen", "printtime"), CNN.getPreFontCenter("kitchen", "printtime"));
            }
            string tempCn = CNN.OrdertypesCn[OrderType];
            string tempEn = CNN.OrdertypesEn[OrderType];
            // Clearing a duplicate English name keeps the bilingual title from repeating the same
            // text twice.
            if (tempEn == tempCn) tempEn = "";
            //三語模式
            int sepindex = 0;
            // In three-language mode the Chinese order-type text holds two names around
            // ThirdLanguageSeparator: language "3" keeps the part after it, language "1" the part
            // before; e.g. with separator "/" the text "AB/CD" gives "CD" or "AB".
            if (CNN.Lang3 && PrintLanguageops == "3")
            {
                sepindex = tempCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (sepindex != -1) tempCn = tempCn.Substring(sepindex + 1);
            }
            if (CNN.Lang3 && PrintLanguageops == "1")
            {
                sepindex = tempCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (sepindex != -1) tempCn = tempCn.Substring(0, sepindex);
            }

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")))
            {
                // Title is the English, Chinese or combined order-type name, then " #", today's
                // number and SplitChr.
                tempstr = (PrintLanguageops == "0" ? CNN.OrdertypesEn[OrderType] :
                                (PrintLanguageops == "1" || PrintLanguageops == "3") ? tempCn : tempCn + " " + tempEn)
                        + " #" + TodaysID.ToString().Trim() + SplitChr;
                // Numbers above 99 have the title trimmed at both ends.
                if (TodaysID > 99) tempstr = tempstr.Trim();
                // Dine-in orders drop the number unless DineInTypeOrderNo is set, leaving only the
                // order-type name.
                if (OrderType == GlobalConstants.DINEIN_FLAG && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    tempstr = PrintLanguageops == "0" ? CNN.OrdertypesEn[OrderType] :
                                                 (PrintLanguageops == "1" || PrintLanguageops == "3") ? tempCn : tempCn + " " + tempEn;
                }
            }
            else
            {
                tempstr = PrintLanguageops == "0" ? CNN.OrdertypesEn[OrderType] :
                                            (PrintLanguageops == "1" || PrintLanguageops == "3") ? tempCn : tempCn + " " + tempEn;
            }


            if (CNN.boolConfig("NeedPrintColor"))
            {

                // The trailing true flag is passed only when colour printing is on and
                // TOGOPrintBlack is off; otherwise the title uses the plain call.
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    PrintModule.AddData(ref printtb, tempstr, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"), true);
                }
                else
                {
                    PrintModule.AddData(ref printtb, tempstr, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"));
                }
            }
            else
            {
                PrintModule.AddData(ref printtb, tempstr, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"));
            }
            if (WaiterID != -1)
            {
                // Rows.Find needs a primary key on emdatatable; a waiter id that is not in the
                // table gives a null row and the name is left blank.
                DataRow dr = CNN.emdatatable.Rows.Find(WaiterID);
                String EmployeeName = dr == null ? "" : dr["fname"].ToString() + " " + dr["lname"].ToString();
                // The waiter role prefix from prtWaiterRole comes before the name, which may be
                // blank.
                PrintModule.AddData(ref printtb, CNN.prtWaiterRole(WaiterID) + EmployeeName, CNN.getPreFontName("kitchen", "waiter"), CNN.getPreFontSize("kitchen", "waiter"), CNN.getPreFontStyle("kitchen", "waiter"), CNN.getPreFontCenter("kitchen", "waiter"));
            }
            // Table and guest count print only for dine-in orders that use table selection, or
            // home buffet orders with HomeBuffetJumpTablePage, and then only when AppEdition is
            // above 1.
            if (OrderType == GlobalConstants.DINEIN_FLAG && !CNN.boolConfig("DineInSkipTableSelect")
                || OrderType == GlobalConstants.HOMEBUFFET_FLAG && CNN.boolConfig("HomeBuffetJumpTablePage"))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    PrintModule.AddData(ref printtb, "Table: " + TableStr, CNN.getPreFontName("kitchen", "table"), CNN.getPreFontSize("kitchen", "table"), CNN.getPreFontStyle("kitchen", "table"), CNN.getPreFontCenter("kitchen", "table"));
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        PrintModule.AddData(ref printtb, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("kitchen", "person"), CNN.getPreFontSize("kitchen", "person"), CNN.getPreFontStyle("kitchen", "person"), CNN.getPreFontCenter("kitchen", "person"));
                    }
                }
            }
            PrintModule.AddData(ref printtb, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line3"));

            double totalquantity = 0, fee, dishprice, quantity;
            int indexs;
            int pixone = CNN.intConfig("EnglishFontSizeInPackage");
            // linePixPrint is the line width divided by the English dish font size from
            // EnglishFontSizeInPackage; MenuPrintSet receives it for every dish line.
            int linePixPrint = Convert.ToInt32(CNN.PrintChrPix / pixone);
            int linePixPrint11 = Convert.ToInt32(CNN.PrintChrPix / 12);
            int linePixPrint12 = Convert.ToInt32(CNN.PrintChrPix / 12);
            // allPreFinishFlag and allNotFinishFlag record whether a sent or an unsent dish has
            // been seen so far; addLineFlag makes sure the Addition separator is printed once at
            // most.
            bool allPreFinishFlag = false;  //標注 已出
            bool allNotFinishFlag = false;  //標注 未出
            bool addLineFlag = false;   //加入append出
            string printmoney;          //印表機列印使用價格
            bool tempIscolor = false;
            bool isFreeDish = false;
            bool isEmpDish = false;

            // Marker row that opens the dish section in printtb; a matching end marker follows the
            // loop.
            PrintModule.AddData(ref printtb, "TAG:Price Start.", FontName[1], 4);
            //印出餐點 1 and 2 and 3 and 7===============================================
            for (int okidx = 0; okidx < gblpackagerow.Count; okidx++)
            {
                string dishspell = string.Empty;
                DataRow drorder = (DataRow)gblpackagerow[okidx];
                string DishID = drorder["DishID"].ToString();
                // Dishes marked as not printed on the package ticket are skipped entirely.
                if (CNN.getDishNotPackPrt(DishID)) continue;

                // Deleted dishes with issendall above 2 are skipped.
                if (CNN.GetBoolean(drorder["deleted"]) && Convert.ToInt32(drorder["issendall"]) > 2) continue;
                // A finished row was already sent, so it gets a void header when voided, or a
                // reprint header under the reprint settings.
                if (CNN.GetBoolean(drorder["finished"]))
                {   //已出
                    //已刪除及過帳之菜色單獨出
                    if (CNN.GetBoolean(drorder["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                    {
                        // Any language code above 0 gets the tag with the configured Chinese void
                        // text; code "0" gets the English-only tag.
                        if (Convert.ToInt32(PrintLanguageops) > 0)
                        {
                            PrintModule.AddData(ref printtb, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"), (CNN.boolConfig("NeedPrintColor")));
                        }
                        else
                        {
                            PrintModule.AddData(ref printtb, "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"), CNN.getPreFontSize("kitchen", "voideden"), CNN.getPreFontStyle("kitchen", "voideden"), CNN.getPreFontCenter("kitchen", "voideden"), (CNN.boolConfig("NeedPrintColor")));
                        }
                    }
                    else
                    {
                        //菜色reprint
                        if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")) && (!CNN.boolConfig("OnlyNewMenuInRePrint") || !CNN.TempOnlyNewMenuInReprint) && !CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"))
                        {
                            if (Convert.ToInt32(PrintLanguageops) > 0)
                            {
                                // Edition "3" prints no Chinese reprint tag; the English tag below
                                // is not affected by the edition.
                                if (CNN.config("AppEdition") == "3") { }
                                else
                                    PrintModule.AddData(ref printtb, "--- Reprinting 重打 ---", CNN.getPreFontName("kitchen", "reprintcn"), CNN.getPreFontSize("kitchen", "reprintcn"), CNN.getPreFontStyle("kitchen", "reprintcn"), CNN.getPreFontCenter("kitchen", "reprintcn"));
                            }
                            else
                            {
                                PrintModule.AddData(ref printtb, "------ Reprinting ------", CNN.getPreFontName("kitchen", "reprinten"), CNN.getPreFontSize("kitchen", "reprinten"), CNN.getPreFontStyle("kitchen", "reprinten"), CNN.getPreFontCenter("kitchen", "reprinten"));
                            }
                        }
                    }
                    allPreFinishFlag = true;
                }
                else
                {
                    //未出
                    //已刪除及過帳之菜色單獨出
                    if (CNN.GetBoolean(drorder["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                    {
                        if (Convert.ToInt32(PrintLanguageops) > 0)
                        {
                            PrintModule.AddData(ref printtb, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"), (CNN.boolConfig("NeedPrintColor")));
                        }
                        else
                        {
                            PrintModule.AddData(ref printtb, "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"), CNN.getPreFontSize("kitchen", "voideden"), CNN.getPreFontStyle("kitchen", "voideden"), CNN.getPreFontCenter("kitchen", "voideden"), (CNN.boolConfig("NeedPrintColor")));
                        }
                    }
                    allNotFinishFlag = true;
                }

                //============NEW Print Tag==Begin=======================
                if (!(allPreFinishFlag == true && allNotFinishFlag != false && addLineFlag == false) || !CNN.boolConfig("SplitLinePackageAddMenu"))
                {
                    ;
                }
                else
                {
                    allPreFinishFlag = false;
                    addLineFlag = true;
                    if (Convert.ToInt32(PrintLanguageops) > 0)
                    {
                        PrintModule.AddData(ref printtb, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("kitchen", "line3"), CNN.getPreFontSize("kitchen", "line3"), CNN.getPreFontStyle("kitchen", "line3"), CNN.getPreFontCenter("kitchen", "line3"));
                    }
                    else
                    {
                        PrintModule.AddData(ref printtb, "------------Addition--------------", CNN.getPreFontName("kitchen", "line3"), CNN.getPreFontSize("kitchen", "line3"), CNN.getPreFontStyle("kitchen", "line3"), CNN.getPreFontCenter("kitchen", "line3"));
                    }
                }
                //============NEW Print Tag==End=========================


                bool dFlag = true;//前置(正常)餐點部分         
                // dFlag stays true for voided rows when void information is printed, and for every
                // unsent row.
                if (!CNN.GetBoolean(drorder["deleted"]) || !CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                {
                    if (CNN.GetBoolean(drorder["finished"]))
                        if (SplitMode == "1" && CNN.GetBoolean(drorder["finished"]))
                        { dFlag = true; }
                        else
                        {
                            // Outside split mode "1", a sent row is hidden if it is deleted or if
                            // only new dishes are wanted on reprint.
                            if (CNN.GetBoolean(drorder["deleted"]) || (CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint) || CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"))
                            { dFlag = false; }
                            else
                            { dFlag = true; }
                        }
                    else
                    {
                        dFlag = true;
                    }
                }

                if (dFlag)
                {
                    indexs = Convert.ToInt32((drorder["indexs"]));
                    quantity = Convert.ToDouble(drorder["quantity"]);
                    // totalquantity adds up the quantity of each printed dish.
                    totalquantity = totalquantity + Convert.ToDouble(quantity);
                    dishprice = Convert.ToDouble(drorder["dishprice"]);
                    isFreeDish = CNN.GetBoolean(drorder["freedish"]);
                    isEmpDish = false;
                    // The employee-dish flag is read only when EnableEmployeeDish is on; otherwise
                    // it stays false.
                    if (CNN.boolConfig("EnableEmployeeDish")) isEmpDish = CNN.GetBoolean(drorder["empdish"]);
                    fee = Convert.ToDouble(drorder["fee"]);
                    tempIscolor = CNN.GetBoolean(drorder["Iscolor"]);

                    dishDesc = CNN.get_DishDesc(DishID);


                    string nameEn = "";
                    string nameCn = "";
                    string print = "";
                    CNN.get_DishName(DishID, ref nameCn, ref nameEn, ref print);

                    // The split-bag marker dish prints just its name, with no quantity, price or
                    // specials.
                    if (DishID == CNN.splitbagid)
                    {
                        string tmpstr = nameEn;
                        int tmpsize = pixone;
                        if (CNN.boolConfig("SplitTagPrintCnEn"))
                        {
                            // With SplitTagPrintCnEn the Chinese and English names are joined, the
                            // " ****** " text is removed, and the font is two sizes larger than
                            // pixone.
                            tmpstr = (nameCn.Trim() + nameEn.Trim()).Replace(" ****** ", "");
                            tmpsize = pixone + 2;
                        }
                        PrintModule.AddData(ref printtb, tmpstr, CNN.getPreFontName("kitchen", "dishen1"), tmpsize, CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"));
                    }
                    else
                    {
                        CNN.ishot(ref nameEn);
                        CNN.ishot(ref nameCn);
                        CNN.ishot(ref print);  //如果是hot dish 不用印hot 字樣

                        nameCn = nameCn.Trim();
                        // Sub-items get the sub-item prefix on all three names, and isSubItem is
                        // passed to the special-request printers below.
                        if (CNN.isSubItem(DishID))
                        {
                            nameEn = GlobalConstants.preStringOfSubItem + nameEn;
                            nameCn = GlobalConstants.preStringOfSubItem + nameCn;
                            print = GlobalConstants.preStringOfSubItem + print;
                            isSubItem = true;
                        }
                        else
                        {
                            isSubItem = false;
                        }

                        //剔除最後“：”，服務生台諾不顯示
                        if (print.Length > 1)
                        {
                            // If the second-to-last character is a colon, the colon and the
                            // character after it are cut, e.g. "Soup: " becomes "Soup".
                            if (print.Substring(print.Length - 2, 1) == ":") print = print.Substring(0, print.Length - 2);
                        }
                        if (nameEn.Length > 1)
                        {
                            if (nameEn.Substring(nameEn.Length - 2, 1) == ":") nameEn = nameEn.Substring(0, nameEn.Length - 2);
                        }
                        if (nameCn.Length > 1)
                        {
                            if (nameCn.Substring(nameCn.Length - 2, 1) == ":") nameCn = nameCn.Substring(0, nameCn.Length - 2);
                        }

                        // Jump sub-items get the prefix after colon trimming; a dish that is both
                        // kinds ends up with the prefix twice.
                        if (CNN.isJumpSubItem(DishID))
                        {
                            nameEn = GlobalConstants.preStringOfSubItem + nameEn;
                            nameCn = GlobalConstants.preStringOfSubItem + nameCn;
                            print = GlobalConstants.preStringOfSubItem + print;
                            isSubItem = true;
                        }


                        //餐點單價抓取
                        //20130628_餐點加料功能 用subfficering 的array可以顯示你加的那些料
                        double currentPrice;
                        string dishqty = "";

                        DataTable tempn = psdb;
                        // Special requests for this dish line are the psdb rows matching the order
                        // id and the dish's indexs, sorted by addid.
                        DataRow[] subOffering = tempn.Select("oid=" + OrderID + " and DishIDindex=" + indexs, "addid");

                        //Outside = 老外 ,Onside = 老內
                        double subPriceOutside = 0;
                        foreach (DataRow subDr in subOffering)
                        {
                            double subprice = Convert.ToDouble(subDr["subfee"]);
                            int subqty = Convert.ToInt32(subDr["item"]);
                            // Sum of subfee times item count over all special requests of the
                            // dish.
                            subPriceOutside += subprice * subqty;
                        }

                        if (CNN.GetBoolean(drorder["deleted"]))
                        {
                            currentPrice = 0;
                        }
                        else
                        {
                            // Line price is unit price times quantity plus fee, less the
                            // special-request total when that total is positive; e.g. 8 × 2 + 1
                            // with two requests at 0.50 each gives 16.
                            currentPrice = dishprice * quantity + fee;
                            if (subPriceOutside > 0)
                            {
                                currentPrice = dishprice * quantity + fee - subPriceOutside;
                            }
                        }

                        // Quantity 1, unless Print1xFor1Dish is on, and scale items show three
                        // spaces instead; other quantities show the rounded number, AfterNumber
                        // and a space.
                        dishqty = (quantity == 1 && !CNN.boolConfig("Print1xFor1Dish")) || CNN.IsScaleItem(dishDesc) ?
                                       "   " : Globals.rdstr(quantity.ToString(), 5).Trim() + AfterNumber + " ";
                        // Later checks override earlier ones: FREE, then the split form "price/n",
                        // then " (EMP)".
                        printmoney = isFreeDish ? "FREE" : (SplitMode == "1" ? Globals.rdm(currentPrice) + "/" + n.ToString().Trim() : Globals.rdm(currentPrice));
                        if (isEmpDish) printmoney = " (EMP)";
                        // PackageNoDetailFee hides prices only for order type 0, while
                        // KitchenPrice off hides them for all orders.
                        if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0) printmoney = "";
                        if (!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
                        {
                            printmoney = "";
                        }
                        // A price that formats to "0.00" is hidden when NoPrintZeroPrice is on.
                        if (CNN.boolConfig("NoPrintZeroPrice") && printmoney.Trim() == "0.00") printmoney = "";
                        // A deleted dish always ends with a void tag, even when prices are hidden:
                        // Chinese text for language "1", "(VOID)" for the others.
                        if (CNN.GetBoolean(drorder["deleted"])) printmoney = PrintLanguageops == "1" ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";
                        if (CNN.boolConfig("QuantityPrintAfterPrice"))
                        {
                            // QuantityPrintAfterPrice moves quantities above 1 behind the price as
                            // "(x2)" and clears the leading quantity column.
                            if (quantity > 1) printmoney = printmoney + "(x" + Globals.rdstr(quantity.ToString(), 5).Trim() + ")";
                            dishqty = "";
                        }
                        // Language "0" prints the English name, its description and English
                        // special requests; any code not handled here prints no dish line.
                        if (PrintLanguageops == "0")
                        {
                            // MenuPrintSet lays out the quantity, name and price on one line using
                            // the measured width linePixPrint.
                            MenuPrintSet(dishqty, GlobalFunctions.RemoveComma(nameEn), printmoney, e.Graphics, linePixPrint, ref printtb, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), tempIscolor);
                            if (dishDesc != "")
                            {
                                tempstr = CNN.SetScalePrintString(dishDesc, quantity, dishprice);
                                PrintModule.AddData(ref printtb, tempstr, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"));
                            }
                            //特殊需求 splist
                            if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(subOffering, e.Graphics, 0, isSubItem, ref printtb, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), (CNN.boolConfig("NeedPrintColor")), SplitMode, n);

                        }
                        else if (PrintLanguageops == "1")
                        {
                            // Language "1" prints the Chinese name with Chinese fonts and special
                            // requests in mode 1.
                            MenuPrintSet(dishqty, GlobalFunctions.RemoveComma(nameCn), printmoney, e.Graphics, linePixPrint, ref printtb, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), tempIscolor);
                            if (dishDesc != "")
                            {
                                tempstr = CNN.SetScalePrintString(dishDesc, quantity, dishprice);
                                PrintModule.AddData(ref printtb, tempstr, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"));
                            }

                            //特殊需求 splist
                            if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(subOffering, e.Graphics, 1, isSubItem, ref printtb, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), (CNN.boolConfig("NeedPrintColor")), SplitMode, n);
                        }
                        else if (PrintLanguageops == "3")
                        {
                            // Language "3" prints the third-language name from get_DishName and
                            // passes mode 3 to the special-request printer.
                            MenuPrintSet(dishqty, GlobalFunctions.RemoveComma(print), printmoney, e.Graphics, linePixPrint, ref printtb, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), tempIscolor);
                            if (dishDesc != "")
                            {
                                tempstr = CNN.SetScalePrintString(dishDesc, quantity, dishprice);
                                PrintModule.AddData(ref printtb, tempstr, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"));
                            }

                            //特殊需求 splist
                            if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(subOffering, e.Graphics, 3, isSubItem, ref printtb, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), (CNN.boolConfig("NeedPrintColor")), SplitMode, n);
                        }
                        else if (PrintLanguageops == "2")
                        {

                            //小語包餐客制化部分  =====BEGIN=======
                            if (CNN.intConfig("LangSeqPrint") == 1)
                            {  //中英序

                                // In Chinese-first order a deleted dish shows the Chinese void tag
                                // on the priced first line, replacing "(VOID)".
                                if (CNN.GetBoolean(drorder["deleted"])) printmoney = "(" + CNN.VoidedDishTagPrintCnText + ")";
                                // Language "2" prints two lines per dish; the first carries the
                                // price and priced special requests.
                                MenuPrintSet(dishqty, GlobalFunctions.RemoveComma(nameCn), printmoney, e.Graphics, linePixPrint, ref printtb, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), tempIscolor);
                                //特殊需求 splist
                                if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(subOffering, e.Graphics, 1, isSubItem, ref printtb, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), (CNN.boolConfig("NeedPrintColor")), SplitMode, n);
                            }
                            else
                            {
                                //英中序
                                MenuPrintSet(dishqty, GlobalFunctions.RemoveComma(nameEn), printmoney, e.Graphics, linePixPrint, ref printtb, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), tempIscolor);

                                //特殊需求 splist
                                if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(subOffering, e.Graphics, 0, isSubItem, ref printtb, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), (CNN.boolConfig("NeedPrintColor")), SplitMode, n);
                            }

                            // The description sits between the two language lines and always uses
                            // the English special font.
                            if (dishDesc != "")
                            {
                                tempstr = CNN.SetScalePrintString(dishDesc, quantity, dishprice);
                                PrintModule.AddData(ref printtb, tempstr, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"));
                            }

                            //======中文============特殊需求 splist  價格只從第一行開始打印,第2.3.4行不打印//
                            printmoney = "";
                            if (CNN.intConfig("LangSeqPrint") == 1)
                            {  //中文
                                // After a Chinese first line the English name follows, with its
                                // special requests printed without prices.
                                MenuPrintSet(dishqty, GlobalFunctions.RemoveComma(nameEn), printmoney, e.Graphics, linePixPrint, ref printtb, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), tempIscolor);
                                //印英文
                                if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSetNoPrice(subOffering, e.Graphics, 0, isSubItem, ref printtb, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), (CNN.boolConfig("NeedPrintColor")), SplitMode, n);
                            }
                            else
                            {
                                //英文
                                if (CNN.GetBoolean(drorder["deleted"])) printmoney = "(" + CNN.VoidedDishTagPrintCnText + ")";
                                // After an English first line, which may show "(VOID)", the
                                // Chinese line follows; for a deleted dish it carries the Chinese
                                // void tag set just above.
                                MenuPrintSet(dishqty, GlobalFunctions.RemoveComma(nameCn), printmoney, e.Graphics, linePixPrint, ref printtb, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), tempIscolor);
                                //特殊需求 splist 
                                if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSetNoPrice(subOffering, e.Graphics, 1, isSubItem, ref printtb, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), (CNN.boolConfig("NeedPrintColor")), SplitMode, n);
                            }
                            //小語包餐客制化部分  =====END=======
                        }
                    }
                }
            }
            //印出餐點結束===============================================

            PrintModule.AddData(ref printtb, "TAG:Price End.", FontName[1], 4);
            // All rows collected above, including the tag markers, are handed to PrintData with
            // the page event and PrintAreaWidth to draw the page.
            PrintModule.PrintData(sender, e, printtb, PrintAreaWidth);
        }
    }

}
