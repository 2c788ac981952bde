/*
 * Builds one kitchen slip for a single order row as a PrintPage handler. The printer index comes
 * from the document name and the language from that printer's row, and every line is appended to
 * the table from PrintModule.getTbPrint before PrintModule.PrintData draws it. The header has
 * blank padding, the print or order time, the order-type label with an optional daily number, the
 * waiter, and for qualifying orders the table and guest count. Between two marker rows it prints
 * gblAloneRow alone, if set: a void or reprint tag, then its name, quantity, price and specials in
 * English, Chinese, third-language or two-line form. OrderID, OrderType, TodaysID, WaiterID, psdb
 * and gblAloneRow are read from the partial class's instance state, so they need to be set before
 * printing starts.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Drawing;
using Common;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class PrintImplement
    {
        /// <summary>
        /// Everything below only appends rows to dt, and nothing is drawn until the final PrintData
        /// call, so any new line has to be added before that call.
        /// </summary>
        private void kitchenAlone_Printer(object sender, PrintPageEventArgs e)
        {
            DataTable dt = PrintModule.getTbPrint();
            string p = "";
            string dname = ((PrintDocument)sender).DocumentName;
            string lang = "1";
            //'kitchenAlone
            int prtId = Convert.ToInt32(dname.Replace("kitchenAlone", ""));
            lang = CNN.printertb.Rows[prtId]["language"].ToString().Trim();
            // An empty language column falls back to "0". Below, "0" selects the English name, "1"
            // Chinese, "2" both on two lines and "3" the third language; any other value prints
            // the header but no dish name.
            if (lang.Length == 0) lang = "0";

            string pStr = "";
            bool Tab = false;
            // issm and gnum feed the price text: when issm is "1" the price becomes total/gnum.
            // sfrom falls back to this order's own ID when SplitFrom returns empty, and gnum is
            // SplitNum of that source plus one.
            string issm = CNN.SplitMode(OrderID);
            string sfrom = CNN.SplitFrom(OrderID);
            if (sfrom == "") sfrom = OrderID.ToString();
            int gnum = CNN.SplitNum(Convert.ToInt32(sfrom)) + 1;
            // The loop is inclusive, so a BlankNoInPackageTop of 2 writes three blank rows, and
            // the next statement adds one more, four in total.
            for (int bl = 0; bl <= CNN.intConfig("BlankNoInPackageTop"); bl++)
            {
                PrintModule.AddData(ref dt, " ", FontName[1], 4);
            }
            PrintModule.AddData(ref dt, " ", FontName[1], 4);

            // With PackageNotPrintTime only the date is printed. Otherwise each later setting
            // overrides the earlier text, so with both PrintTimeUseOrderTime and 12HoursFormat on,
            // the result is the order time in 12-hour form.
            if (CNN.boolConfig("PackageNotPrintTime"))
            {
                p = string.Format("{0:yyyy-MM-dd}", printtime).Trim();
                PrintModule.AddData(ref dt, p, CNN.getPreFontName("kitchen", "printtime"), CNN.getPreFontSize("kitchen", "printtime"), CNN.getPreFontStyle("kitchen", "printtime"), CNN.getPreFontCenter("kitchen", "printtime"));
            }
            else
            {
                p = printtime.ToString(); if (CNN.boolConfig("12HoursFormat")) p = CNN.GetDateTimeStr12(printtime);
                if (CNN.boolConfig("PrintTimeUseOrderTime")) p = orderTime.ToString();
                if (CNN.boolConfig("PrintTimeUseOrderTime") && CNN.boolConfig("12HoursFormat")) p = CNN.GetDateTimeStr12(orderTime);
                PrintModule.AddData(ref dt, p, CNN.getPreFontName("kitchen", "printtime"), CNN.getPreFontSize("kitchen", "printtime"), CNN.getPreFontStyle("kitchen", "printtime"), CNN.getPreFontCenter("kitchen", "printtime"));
            }
            string ordertypeen = CNN.OrdertypesCn[OrderType];
            string ordertypechn = CNN.OrdertypesEn[OrderType];
            // If both lookups yield the same text, ordertypechn is cleared so the two-language
            // label does not print the word twice.
            if (ordertypechn == ordertypeen) ordertypechn = "";
            // With Lang3 on, ordertypeen holds two languages joined by ThirdLanguageSeparator:
            // language "3" keeps the part after it and "1" the part before, e.g. "A/B" with
            // separator "/" gives "B" and "A".
            if ((CNN.Lang3) && (lang == "3"))
            {
                int inx = ordertypeen.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (inx != -1) ordertypeen = ordertypeen.Substring(inx + 1);
            }
            if ((CNN.Lang3) && (lang == "1"))
            {
                int inx = ordertypeen.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (inx != -1) ordertypeen = ordertypeen.Substring(0, inx);
            }

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")))
            {
                // Language "0" uses the OrdertypesEn entry, "1" and "3" use ordertypeen, and "2"
                // joins ordertypeen and ordertypechn with a space; the daily number and SplitChr
                // follow after " #".
                p = (lang == "0" ? CNN.OrdertypesEn[OrderType] : ((lang == "1") || (lang == "3")) ? ordertypeen : ordertypeen + " " + ordertypechn) + " #" + TodaysID.ToString().Trim() + SplitChr;
                // From three-digit IDs on, leading and trailing whitespace is trimmed from the
                // label.
                if (TodaysID > 99) p = p.Trim();
                // Dine-in orders (OrderType 1) drop the number unless DineInTypeOrderNo is set,
                // which leaves only the type label.
                if ((OrderType == 1) && (!CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo"))))
                {
                    p = lang == "0" ? CNN.OrdertypesEn[OrderType] : ((lang == "1") || (lang == "3")) ? ordertypeen : ordertypeen + " " + ordertypechn;
                }
            }
            else
            {
                p = lang == "0" ? CNN.OrdertypesEn[OrderType] : ((lang == "1") || (lang == "3")) ? ordertypeen : ordertypeen + " " + ordertypechn;
            }

            // The extra true argument is passed only when NeedPrintColor is on and TOGOPrintBlack
            // is off; the other two branches make the same call without it.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    PrintModule.AddData(ref dt, p, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"), true);
                }
                else
                {
                    PrintModule.AddData(ref dt, p, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"));
                }
            }
            else
            {
                PrintModule.AddData(ref dt, p, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"));
            }

            // A WaiterID of -1 skips the waiter line.
            if (WaiterID != -1)
            {
                // Rows.Find needs a primary key on emdatatable; if WaiterID has no row, drem is
                // null and the name is left blank.
                DataRow drem = CNN.emdatatable.Rows.Find(WaiterID);
                string ename = drem == null ? "" : drem["fname"].ToString() + " " + drem["lname"].ToString();
                PrintModule.AddData(ref dt, CNN.prtWaiterRole(WaiterID) + ename, CNN.getPreFontName("kitchen", "waiter"), CNN.getPreFontSize("kitchen", "waiter"), CNN.getPreFontStyle("kitchen", "waiter"), CNN.getPreFontCenter("kitchen", "waiter"));
            }

            //打印桌子号
            if (((OrderType == 1) && (!CNN.boolConfig("DineInSkipTableSelect"))) || ((OrderType == 4) && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    PrintModule.AddData(ref dt, "Table: " + TableStr, CNN.getPreFontName("kitchen", "table"), CNN.getPreFontSize("kitchen", "table"), CNN.getPreFontStyle("kitchen", "table"), CNN.getPreFontCenter("kitchen", "table"));
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        PrintModule.AddData(ref dt, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("kitchen", "person"), CNN.getPreFontSize("kitchen", "person"), CNN.getPreFontStyle("kitchen", "person"), CNN.getPreFontCenter("kitchen", "person"));
                    }
                }
            }

            PrintModule.AddData(ref dt, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line3"));//分割线

            // numsplit is how many characters of width FontSize1 fit in PrintChrPix, e.g. 560 / 14
            // = 40, and it is passed to every MenuPrintSet call; a zero EnglishFontSizeInPackage
            // makes this step throw.
            int FontSize1 = CNN.intConfig("EnglishFontSizeInPackage");
            int numsplit = System.Convert.ToInt32((CNN.PrintChrPix / FontSize1));
            bool ishavevoid = false;
            bool ishavenovoid = false;
            bool ishavenew = false;
            // Dish rows are written between this marker and the Price End marker, and both markers
            // use the size 4 font of the spacer rows.
            PrintModule.AddData(ref dt, "TAG:Price Start.", FontName[1], 4);
            // With no gblAloneRow the slip holds only the header, the divider and the two markers.
            if (gblAloneRow != null)
            {
                #region gblAloneRow

                DataRow gblrow = gblAloneRow;
                string sgbl = gblrow["DishID"].ToString();
                // A finished row gets a void tag when it is deleted and
                // PrintVoidInformationToPackage is on, and otherwise a reprint tag if
                // PrintTagForReprint is on; an unfinished row can only get the void tag. A
                // language above 0 adds the Chinese text to the tag.
                if (CNN.GetBoolean(gblrow["finished"]))
                {
                    if ((CNN.GetBoolean(gblrow["deleted"])) && (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage"))))
                    {
                        if (Convert.ToInt32(lang) > 0)
                        {
                            PrintModule.AddData(ref dt, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                        }
                        else
                        {
                            PrintModule.AddData(ref dt, "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"), CNN.getPreFontSize("kitchen", "voideden"), CNN.getPreFontStyle("kitchen", "voideden"), CNN.getPreFontCenter("kitchen", "voideden"), CNN.boolConfig("NeedPrintColor"));
                        }
                    }
                    else
                    {
                        if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")))
                        {
                            // The reprint tag is suppressed when both OnlyNewMenuInRePrint and
                            // TempOnlyNewMenuInReprint are on, or when
                            // KitchenOnlyNewMenuInReprintControlAlone is on.
                            if ((!CNN.boolConfig("OnlyNewMenuInRePrint") || !CNN.TempOnlyNewMenuInReprint) && !CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"))
                            {
                                if (Convert.ToInt32(lang) > 0)
                                {
                                    // For AppEdition "3" the bilingual reprint tag is left out,
                                    // while the English-only tag still prints.
                                    if (CNN.config("AppEdition") == "3") { }
                                    else
                                        PrintModule.AddData(ref dt, "--- Reprinting 重打 ---", CNN.getPreFontName("kitchen", "reprintcn"), CNN.getPreFontSize("kitchen", "reprintcn"), CNN.getPreFontStyle("kitchen", "reprintcn"), CNN.getPreFontCenter("kitchen", "reprintcn"));
                                }
                                else
                                {
                                    PrintModule.AddData(ref dt, "------ Reprinting ------", CNN.getPreFontName("kitchen", "reprinten"), CNN.getPreFontSize("kitchen", "reprinten"), CNN.getPreFontStyle("kitchen", "reprinten"), CNN.getPreFontCenter("kitchen", "reprinten"));
                                }
                            }
                        }
                    }
                    ishavevoid = true;
                }
                else
                {
                    if ((CNN.GetBoolean(gblrow["deleted"])) && (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage"))))
                    {
                        if (Convert.ToInt32(lang) > 0)
                        {
                            PrintModule.AddData(ref dt, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                        }
                        else
                        {
                            PrintModule.AddData(ref dt, "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"), CNN.getPreFontSize("kitchen", "voideden"), CNN.getPreFontStyle("kitchen", "voideden"), CNN.getPreFontCenter("kitchen", "voideden"), CNN.boolConfig("NeedPrintColor"));
                        }
                    }
                    ishavenovoid = true;
                }

                if (((ishavevoid) && (ishavenovoid != false) && (!ishavenew)) && CNN.boolConfig("SplitLinePackageAddMenu")) //新增部分打印
                {
                    ishavevoid = false;
                    ishavenew = true;
                    if (Convert.ToInt32(lang) > 0)
                    {
                        PrintModule.AddData(ref dt, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("kitchen", "line3"), CNN.getPreFontSize("kitchen", "line3"), CNN.getPreFontStyle("kitchen", "line3"), CNN.getPreFontCenter("kitchen", "line3"));
                    }
                    else
                    {
                        PrintModule.AddData(ref dt, "------------Addition--------------", CNN.getPreFontName("kitchen", "line3"), CNN.getPreFontSize("kitchen", "line3"), CNN.getPreFontStyle("kitchen", "line3"), CNN.getPreFontCenter("kitchen", "line3"));
                    }
                }
                // Expanded, this condition skips the dish only when all of these hold: the row is
                // finished, it is not a deleted row with PrintVoidInformationToPackage on, issm is
                // not "1", and the row is deleted, or both only-new flags are on, or
                // KitchenOnlyNewMenuInReprintControlAlone is on. An unfinished row always prints.
                // For example, a finished, undeleted row with both only-new flags on is skipped,
                // but it prints once either flag is off.
                if (!((!CNN.GetBoolean(gblrow["deleted"]) || !CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage"))) && (CNN.GetBoolean(gblrow["finished"])) && (issm != "1" || !CNN.GetBoolean(gblrow["finished"])) && (!(!CNN.GetBoolean(gblrow["deleted"]) && (!CNN.boolConfig("OnlyNewMenuInRePrint") || !CNN.TempOnlyNewMenuInReprint)) || CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"))))
                {
                    // indexs links the dish to its modifier rows in psdb through the DishIDindex
                    // filter below.
                    int i = Convert.ToInt32(gblrow["indexs"]);                  //菜索引
                    double quantity = Convert.ToDouble(gblrow["quantity"]);     //菜数量
                    double dishprice = Convert.ToDouble(gblrow["dishprice"]);   //菜单价
                    bool freedish = CNN.GetBoolean(gblrow["freedish"]);         //是否免费
                    bool empdish = false;
                    // The empdish column is read only when EnableEmployeeDish is on; otherwise the
                    // column is not touched and empdish stays false.
                    if (CNN.boolConfig("EnableEmployeeDish")) empdish = CNN.GetBoolean(gblrow["empdish"]);   //是否折扣
                    double fee = Convert.ToDouble(gblrow["fee"]);               //附加费
                    bool light = CNN.GetBoolean(gblrow["Iscolor"]);               //高亮显示

                    string menuCn = "";
                    string menuEn = "";
                    string menuLang3 = "";
                    // pStr is printed through SetScalePrintString after the dish line, and when
                    // IsScaleItem accepts it, the quantity column is blanked.
                    pStr = CNN.get_DishDesc(sgbl);//打印备注

                    double dsubfee;
                    int item;

                    CNN.get_DishName(sgbl, ref menuCn, ref menuEn, ref menuLang3);//打印中英文名称
                    // The split-bag entry prints one plain line at the FontSize1 size, without
                    // price or specials. SplitTagPrintCnEn joins the Chinese and English names,
                    // removes " ****** " and raises the size by 2.
                    if (sgbl == CNN.splitbagid) //分账
                    {
                        string pLine = menuEn;
                        int addsplit = FontSize1;
                        if (CNN.boolConfig("SplitTagPrintCnEn"))
                        {
                            pLine = (menuCn.Trim() + menuEn.Trim()).Replace(" ****** ", ""); addsplit = addsplit + 2;
                        }
                        PrintModule.AddData(ref dt, pLine, CNN.getPreFontName("kitchen", "dishen1"), addsplit, CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"));
                    }
                    else
                    {
                        //转换简体繁体
                        CNN.ishot(ref menuCn); CNN.ishot(ref menuEn); CNN.ishot(ref menuLang3);

                        //处理文本
                        menuCn = menuCn.Trim();
                        // Tab is passed on to the specials printers. A dish that is both a sub
                        // item and a jump sub item gets the prefix twice.
                        if (CNN.isSubItem(sgbl))     //判断是否为子菜单，是就加上TAB符区分
                        {
                            menuCn = GlobalConstants.preStringOfSubItem + menuCn;
                            menuEn = GlobalConstants.preStringOfSubItem + menuEn;
                            menuLang3 = GlobalConstants.preStringOfSubItem + menuLang3;
                            Tab = true;
                        }
                        else
                        {
                            Tab = false;
                        }
                        // A name whose second-to-last character is ':' loses its last two
                        // characters, e.g. "Fried Rice:2" becomes "Fried Rice"; only menuCn was
                        // trimmed before this check.
                        if (menuEn.Length > 1)
                        {
                            if (menuEn.Substring(menuEn.Length - 2, 1) == ":") menuEn = menuEn.Substring(0, menuEn.Length - 2);
                        }
                        if (menuCn.Length > 1)
                        {
                            if (menuCn.Substring(menuCn.Length - 2, 1) == ":") menuCn = menuCn.Substring(0, menuCn.Length - 2);
                        }
                        if (menuLang3.Length > 1)
                        {
                            if (menuLang3.Substring(menuLang3.Length - 2, 1) == ":") menuLang3 = menuLang3.Substring(0, menuLang3.Length - 2);
                        }
                        // Jump sub items get the prefix after the colon cleanup, so it goes in
                        // front of the already shortened name.
                        if (CNN.isJumpSubItem(sgbl)) //跳跃菜单，则特殊打印
                        {
                            menuCn = GlobalConstants.preStringOfSubItem + menuCn;
                            menuEn = GlobalConstants.preStringOfSubItem + menuEn;
                            menuLang3 = GlobalConstants.preStringOfSubItem + menuLang3;
                            Tab = true;
                        }

                        double rtotal;//打印菜的总价
                        string numstr = "";
                        DataTable sptb = psdb;
                        // Modifier rows for this dish are selected by order ID and DishIDindex and
                        // ordered by addid, and td sums subfee × item, e.g. 0.50 × 2 + 1.00 × 1 =
                        // 2.00. dm is also what the specials printers receive.
                        DataRow[] dm = sptb.Select(("oid=" + OrderID + " and DishIDindex=" + i), "addid");
                        double td = (double)0;
                        foreach (DataRow rm in dm)
                        {
                            dsubfee = Convert.ToDouble(rm["subfee"]);
                            item = Convert.ToInt32(rm["item"]);
                            td = td + (dsubfee * item);
                        }
                        // A deleted dish totals 0. Otherwise the total is dishprice × quantity +
                        // fee, minus td only when td is positive, e.g. 8.00 × 2 + 1.00 − 2.00 =
                        // 15.00.
                        if (CNN.GetBoolean(gblrow["deleted"])) //判断是否作废菜单
                        {
                            rtotal = (double)0.00;
                        }
                        else
                        {
                            rtotal = (dishprice * quantity + fee);
                            if (td > 0)
                            {
                                rtotal = (dishprice * quantity + fee - td);
                            }
                        }

                        // The quantity column is three spaces for a single unit unless
                        // Print1xFor1Dish is set, and it is always three spaces for scale items;
                        // otherwise it is the trimmed rdstr text of the quantity plus AfterNumber
                        // and a space.
                        numstr = ((quantity == 1 && (!CNN.boolConfig("Print1xFor1Dish"))) || CNN.IsScaleItem(pStr)) ? ("   ") : (Globals.rdstr((quantity).ToString(), 5).Trim() + AfterNumber + " ");

                        // FREE wins over the amount. In split mode "1" the amount is followed by
                        // the share count, e.g. 15.00 with gnum 3 prints rdm(15) followed by "/3".
                        string prprint = freedish ? ("FREE") : (issm == "1" ? (Globals.rdm(rtotal) + "/" + (gnum).ToString().Trim()) : Globals.rdm(rtotal));

                        // Later steps override earlier ones: first the employee marker, then
                        // blanking for PackageNoDetailFee on OrderType 0, for KitchenPrice off,
                        // and for a "0.00" price under NoPrintZeroPrice. The void tag comes last,
                        // so a voided dish shows it even when prices are hidden, and only language
                        // "1" gets the Chinese void text here.
                        if (empdish) prprint = " (EMP)";
                        if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0) prprint = "";
                        if (!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
                        {
                            prprint = "";
                        }
                        if (CNN.boolConfig("NoPrintZeroPrice") && prprint.Trim() == "0.00") prprint = "";
                        if (CNN.GetBoolean(gblrow["deleted"])) prprint = (lang == "1") ? ("(" + CNN.VoidedDishTagPrintCnText + ")") : ("(VOID)");

                        // QuantityPrintAfterPrice moves the count behind the price as "(x2)" and
                        // empties the quantity column, so a single unit shows no count at all.
                        if (CNN.boolConfig("QuantityPrintAfterPrice"))
                        {
                            if (quantity > 1) prprint = prprint + ("(x" + Globals.rdstr((quantity).ToString(), 5).Trim() + ")");
                            numstr = "";
                        }

                        // Each single-language branch prints the dish line, then the description,
                        // then the specials unless NotPrintSpecialInPackage is set; the number
                        // passed to SpMenuPrintSet (0, 1 or 3) matches the language.
                        if (lang == "0")//英文
                        {
                            MenuPrintSet(numstr, GlobalFunctions.RemoveComma(menuEn), prprint, e.Graphics, numsplit, ref dt, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), light);
                            if (pStr != "")
                            {
                                p = CNN.SetScalePrintString(pStr, quantity, dishprice);
                                PrintModule.AddData(ref dt, p, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"));
                            }
                            if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(dm, e.Graphics, 0, Tab, ref dt, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), CNN.boolConfig("NeedPrintColor"), issm, gnum);
                        }
                        else if (lang == "1")//中文
                        {
                            MenuPrintSet(numstr, GlobalFunctions.RemoveComma(menuCn), prprint, e.Graphics, numsplit, ref dt, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), light);
                            if (pStr != "")
                            {
                                p = CNN.SetScalePrintString(pStr, quantity, dishprice);
                                PrintModule.AddData(ref dt, p, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"));
                            }
                            if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(dm, e.Graphics, 1, Tab, ref dt, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), issm, gnum);
                        }
                        else if (lang == "3")//第三语言
                        {
                            MenuPrintSet(numstr, GlobalFunctions.RemoveComma(menuLang3), prprint, e.Graphics, numsplit, ref dt, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), light);
                            if (pStr != "")
                            {
                                p = CNN.SetScalePrintString(pStr, quantity, dishprice);
                                PrintModule.AddData(ref dt, p, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"));
                            }
                            if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(dm, e.Graphics, 3, Tab, ref dt, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), issm, gnum);
                        }
                        else if (lang == "2")//两种
                        {
                            // Two-language mode prints the first name with the price and specials,
                            // then the description, then the second name with an empty price
                            // through SpMenuPrintSetNoPrice. LangSeqPrint 1 puts Chinese first,
                            // and any other value puts English first.
                            if (CNN.intConfig("LangSeqPrint") == 1)//中英两行
                            {
                                // The Chinese line carries the Chinese void tag in place of the
                                // price.
                                if (CNN.GetBoolean(gblrow["deleted"])) prprint = "(" + CNN.VoidedDishTagPrintCnText + ")";

                                MenuPrintSet(numstr, GlobalFunctions.RemoveComma(menuCn), prprint, e.Graphics, numsplit, ref dt, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), light);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(dm, e.Graphics, 1, Tab, ref dt, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), issm, gnum);
                            }
                            else
                            {
                                MenuPrintSet(numstr, GlobalFunctions.RemoveComma(menuEn), prprint, e.Graphics, numsplit, ref dt, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), light);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(dm, e.Graphics, 0, Tab, ref dt, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), CNN.boolConfig("NeedPrintColor"), issm, gnum);
                            }
                            // The description prints once, between the two name lines, in the
                            // English special font.
                            if (pStr != "")
                            {
                                p = CNN.SetScalePrintString(pStr, quantity, dishprice);
                                PrintModule.AddData(ref dt, p, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"));
                            }

                            // Blanking here keeps the price on the first line only.
                            prprint = "";
                            if (CNN.intConfig("LangSeqPrint") == 1)
                            {
                                MenuPrintSet(numstr, GlobalFunctions.RemoveComma(menuEn), prprint, e.Graphics, numsplit, ref dt, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), light);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSetNoPrice(dm, e.Graphics, 0, Tab, ref dt, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), CNN.boolConfig("NeedPrintColor"), issm, gnum);
                            }
                            else
                            {
                                // prprint was blanked just above, so the void tag is set again
                                // when Chinese is the second line.
                                if (CNN.GetBoolean(gblrow["deleted"])) prprint = "(" + CNN.VoidedDishTagPrintCnText + ")";

                                MenuPrintSet(numstr, GlobalFunctions.RemoveComma(menuCn), prprint, e.Graphics, numsplit, ref dt, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), light);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSetNoPrice(dm, e.Graphics, 1, Tab, ref dt, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), issm, gnum);
                            }
                        }
                    }
                }
                #endregion
            }
            PrintModule.AddData(ref dt, "TAG:Price End.", FontName[1], 4);
            // Hands the collected rows and the print-area width to PrintModule.PrintData along
            // with the page event.
            PrintModule.PrintData(sender, e, dt, this.PrintAreaWidth);
        }
    }
}
