/*
 * Builds the lines of a kitchen or package slip into a print table and renders that table while a
 * PrintDocument prints its page. DishList_Printer picks a language code from the printer named by
 * the document, then adds header rows: blank lines, time, order type, waiter and table. It then
 * walks the order detail rows in gblpackagerow and adds void, reprint and addition tags, dish
 * names, quantities, prices and special rows between "TAG:Price Start." and "TAG:Price End."
 * markers. Order_No_Printer adds a short slip with restaurant name, time and order type with
 * today's number. Both methods read instance state of PrintImplement (OrderID, OrderType,
 * printtime, orderTime, TodaysID) and end with one PrintModule.PrintData call.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;

using System.Drawing.Printing;
using System.Drawing.Imaging;
using Common;
using System.Linq;
namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class PrintImplement
    {
        #region "打印厨房"
        /// <summary>
        /// 打印出列表
        /// </summary>
        /// <param name="sender">-</param>
        /// <param name="e">-</param>
        private void DishList_Printer(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Each AddData call below appends one row (text, font, size, style, alignment,
            // optional colour) to this table, and nothing reaches the page until PrintData runs at
            // the end, so row order here is print order.
            System.Data.DataTable prtable = Common.PrintModule.getTbPrint();
            string ds = "";
            // The document name tells which print job this page belongs to; names holding "Addi"
            // carry a printer index after the "PackageAddi" prefix.
            string DocName = ((PrintDocument)sender).DocumentName;
            //图片打印第几种语言顺序
            string s_LangSeq = "1";
            int packprintid = 0;
            // && binds tighter than ||, so the branch runs for an "Addi" document with
            // AddiPackagePrintLanguageControl on, or for any dine-in order (OrderType 1) with
            // DineKicthenPrintTopackagePrinter on. Otherwise s_LangSeq stays "1".
            if (DocName.IndexOf("Addi") != -1 && CNN.boolConfig("AddiPackagePrintLanguageControl") ||
                CNN.boolConfig("DineKicthenPrintTopackagePrinter") && this.OrderType == 1)
            {//DineKicthenPrintTopackagePrinter  堂食小票调用外卖单打印机
                // The dine-in setting is checked first, so it wins even when the document name
                // also holds "Addi".
                if (CNN.boolConfig("DineKicthenPrintTopackagePrinter") && this.OrderType == 1)
                { 
                    packprintid = CNN.bagprinter; 
                }else{
                    // For a name such as "PackageAddi2" this leaves "2" and packprintid becomes 2.
                    // Text left over that is not a whole number makes Convert.ToInt32 throw a
                    // FormatException.
                    packprintid = Convert.ToInt32(DocName.Replace("PackageAddi", ""));                    
                }
                // The index must name an existing row of printertb. On failure the handler returns
                // before PrintData, so this page gets no content and HasMorePages keeps its
                // default of false.
                if (packprintid > CNN.printertb.Rows.Count - 1 || packprintid < 0)
                {
                    MessageBox.Show("PrintID: " + packprintid + " not found.");
                    return;
                }
                // The printer row's language column drives every later branch: "0" prints the
                // simple name with dishen fonts, "1" the traditional name, "3" the english name,
                // and "2" prints two name lines.
                s_LangSeq = CNN.printertb.Rows[packprintid]["language"].ToString().Trim();
                // An empty language column falls back to code "0".
                if (s_LangSeq.Length == 0)
                    s_LangSeq = "0";//使用系統设定的语言类型
            }
            string detail = "";
            bool isaddimenu = false;
            // A split mode of "1" later makes prices print as a share, such as "price/3", and lets
            // specials come from the order this one was split from.
            string ss = CNN.SplitMode(this.OrderID);
            // An empty result means the order was not split from another, so it counts as its own
            // origin.
            string origoid = CNN.SplitFrom(this.OrderID);
            if (origoid == "")
                origoid = this.OrderID.ToString();
            // totalnum counts the origin order plus its splits. If SplitNum returns 2, totalnum is
            // 3, and every split-mode price shows "/3".
            int totalnum = CNN.SplitNum(Convert.ToInt32(origoid)) + 1;
            // The loop runs BlankNoInPackageTop + 1 times and one more row follows it. A setting
            // of 2 gives four blank rows at the top.
            if (!CNN.boolConfig("TrimBlankLineInCheckTop"))
            {
                for (int k = 0; k <= CNN.intConfig("BlankNoInPackageTop"); k++)
                {
                    PrintModule.AddData(ref prtable, " ", FontName[1], 4);
                }
                PrintModule.AddData(ref prtable, " ", FontName[1], 4);
            }
            //打印日期
            if (CNN.boolConfig("PackageNotPrintTime"))
            {
                // With PackageNotPrintTime on, only the date prints, such as "2024-01-31", with no
                // time part.
                ds = String.Format("{0:yyyy-MM-dd}", printtime).Trim();
                PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "printtime"),
                    CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
            }
            else
            {
                // Later assignments win. With both PrintTimeUseOrderTime and 12HoursFormat on, the
                // last line gives the 12-hour order time, and with only one of them on, the one
                // that is set applies.
                ds = printtime.ToString();
                if (CNN.boolConfig("12HoursFormat"))
                    ds = CNN.GetDateTimeStr12(printtime);
                if (CNN.boolConfig("PrintTimeUseOrderTime"))
                    ds = orderTime.ToString();
                if (CNN.boolConfig("PrintTimeUseOrderTime") && CNN.boolConfig("12HoursFormat"))
                    ds = CNN.GetDateTimeStr12(orderTime);
                PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "printtime"),
                    CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
            }
            //點菜類別
            string ordertp_cn = CNN.OrdertypesCn[OrderType];
            // Clearing an English type that equals the Chinese one keeps code "2" from printing
            // the same word twice.
            string ordertp_en = CNN.OrdertypesEn[OrderType];
            if (ordertp_en == ordertp_cn)
                ordertp_en = "";
            // A Chinese type holding ThirdLanguageSeparator carries two languages. For "A|B" with
            // separator "|", code "3" keeps "B" and code "1" keeps "A". pos + 1 steps over one
            // character only.
            if (CNN.Lang3 && (s_LangSeq == "3"))
            {
                int pos = ordertp_cn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pos != -1)
                    ordertp_cn = ordertp_cn.Substring(pos + 1);
            }
            if (CNN.Lang3 && (s_LangSeq == "1"))
            {
                int pos = ordertp_cn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pos != -1)
                    ordertp_cn = ordertp_cn.Substring(0, pos);
            }
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")))
            {
                // The " #TodaysID" suffix is added for every language code, including "0",
                // which prints it after the English type.
                ds = ((s_LangSeq == "0") ? CNN.OrdertypesEn[OrderType] : ((s_LangSeq == "1" || s_LangSeq == "3") ? ordertp_cn :
                    ordertp_cn + " " + ordertp_en)) + " #" + TodaysID.ToString().Trim() + SplitChr;
                // A dine-in order drops the " #TodaysID" suffix unless the DineInTypeOrderNo
                // content flag is set.
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    ds = s_LangSeq == "0" ? CNN.OrdertypesEn[OrderType] : ((s_LangSeq == "1" || s_LangSeq == "3") ? ordertp_cn :
                    ordertp_cn + " " + ordertp_en);
                }
            }
            else
                ds = (s_LangSeq == "0") ? CNN.OrdertypesEn[OrderType] : ((s_LangSeq == "1" || s_LangSeq == "3") ? ordertp_cn :
                    ordertp_cn + " " + ordertp_en);
            // The trailing true argument, which asks for colour, is passed only when
            // NeedPrintColor is on and TOGOPrintBlack is off. Both other paths add the same row
            // without it.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"),
                        CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"), true);
                }
                else
                {
                    PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"),
                        CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
                }
            }
            else
            {
                PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"),
                        CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            }
            //點菜員
            if (WaiterID != -1)
            {
                // Rows.Find needs a primary key on emdatatable. When the waiter row is missing,
                // only the role text from prtWaiterRole prints, followed by an empty name.
                DataRow dr = CNN.emdatatable.Rows.Find(WaiterID);
                string tmp = dr == null ? "" : dr["fname"].ToString() + " " + dr["lname"].ToString();
                PrintModule.AddData(ref prtable, CNN.prtWaiterRole(WaiterID) + tmp, CNN.getPreFontName("package", "waiter"),
                     CNN.getPreFontSize("package", "waiter"), CNN.getPreFontStyle("package", "waiter"), CNN.getPreFontCenter("package", "waiter"));
            }
            // Table and guest count print only for dine-in orders that do not skip table
            // selection, or type 4 orders with HomeBuffetJumpTablePage, and then only when
            // AppEdition is above 1.
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    PrintModule.AddData(ref prtable, "Table: " + TableStr, CNN.getPreFontName("package", "table"),
                        CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    //人数
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        PrintModule.AddData(ref prtable, "Number of Person(s): " + iTotalCustomer.ToString(), CNN.getPreFontName("package", "person"),
                            CNN.getPreFontSize("package", "person"), CNN.getPreFontStyle("package", "person"), CNN.getPreFontCenter("package", "person"));
                    }
                }
            }
            PrintModule.AddData(ref prtable, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line3"));
            System.Data.DataTable pd;
            // With both short-print settings on, gblpackagerow is rebuilt from GetOrderDetailInfo2
            // for the whole order. Otherwise the loop uses whatever rows gblpackagerow already
            // held before this page.
            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
            {
                pd = new System.Data.DataTable();
                gblpackagerow = new ArrayList();
                CNN.GetOrderDetailInfo2(OrderID, ref pd);
                foreach (DataRow r in pd.Rows)
                {
                    gblpackagerow.Add(r);
                }
            }
            double totalitems = 0;
            int pdRow;
            int language = CNN.intConfig("EnglishFontSizeInPackage");
            // psum is the line width in characters for dish lines: printable pixels divided by the
            // configured English font size. A value of 576 with size 12 gives 48.
            int psum = Convert.ToInt32(CNN.PrintChrPix / language);
            int ptolcnsum = Convert.ToInt32(CNN.PrintChrPix / 12);
            int ptolensum = Convert.ToInt32(CNN.PrintChrPix / 12);
            bool printanything = false;
            bool printvoid = false;
            bool printaddition = false;
            // Marks where priced dish rows begin in the print table. The matching end marker is
            // added after the loop.
            PrintModule.AddData(ref prtable, "TAG:Price Start.", FontName[1], 4);
            // Rows print in gblpackagerow order. That order decides where the one-time addition
            // separator lands.
            for (pdRow = 0; pdRow < gblpackagerow.Count; pdRow++)
            {
                string dishindex = string.Empty;
                DataRow pddr = (DataRow)gblpackagerow[pdRow];
                string scdid = pddr["DishID"].ToString();
                // Dishes flagged not for package printing are skipped before any tag, price or
                // special is added.
                if (CNN.getDishNotPackPrt(scdid))   //如果不發票，則不走後面的过程
                    continue;
                // Deleted rows whose issendall is above 2 are skipped entirely, with no void tag.
                if ((CNN.GetBoolean(pddr["deleted"]) && Convert.ToInt32(pddr["issendall"]) > 2))
                    continue;
                // A finished row was printed before. It can get a void tag if deleted, or a
                // reprint tag, and it sets printanything. An unfinished row can get a void tag and
                // sets printvoid, which here marks that a new row has been seen.
                if (CNN.GetBoolean(pddr["finished"]))
                {
                    if (CNN.GetBoolean(pddr["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                    {
                        // Any non-zero language code, including "2" and "3", gets the Chinese void
                        // text. Only code "0" gets the plain English tag.
                        if (Convert.ToInt32(s_LangSeq) > 0)
                        {
                            PrintModule.AddData(ref prtable, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"),
                                 CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"),
                                 CNN.boolConfig("NeedPrintColor"));
                        }
                        else
                        {
                            PrintModule.AddData(ref prtable, "---- Voided ----", CNN.getPreFontName("package", "voideden"),
                                 CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"),
                                 CNN.boolConfig("NeedPrintColor"));
                        }
                    }
                    else
                    {
                        // The reprint tag is added for every finished, non-deleted row that
                        // reaches here, not once per slip. It needs PrintTagForReprint on, needs
                        // the "only new menu" mode not active through both its config and temp
                        // flag, and needs KitchenOnlyNewMenuInReprintControlAlone off.
                        if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")) && (!CNN.boolConfig("OnlyNewMenuInRePrint") || !CNN.TempOnlyNewMenuInReprint) &&
                            (!CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone")))
                        {
                            if (Convert.ToInt32(s_LangSeq) > 0)
                            {
                                if (CNN.config("AppEdition") == "3")
                                { }
                                else
                                {
                                    PrintModule.AddData(ref prtable, "--- Reprinting 重打 ---", CNN.getPreFontName("package", "reprintcn"),
                                        CNN.getPreFontSize("package", "reprintcn"), CNN.getPreFontStyle("package", "reprintcn"), CNN.getPreFontCenter("package", "reprintcn"));
                                }
                            }
                            else
                            {
                                PrintModule.AddData(ref prtable, "------ Reprinting ------", CNN.getPreFontName("package", "reprinten"),
                                    CNN.getPreFontSize("package", "reprinten"), CNN.getPreFontStyle("package", "reprinten"), CNN.getPreFontCenter("package", "reprinten"));
                            }
                        }

          
                    }
                    printanything = true;
                }

                else
                {
                    // The void tag for a new row follows the same language rule as for finished
                    // rows.
                    if (CNN.GetBoolean(pddr["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                    {
                        if (Convert.ToInt32(s_LangSeq) > 0)
                        {
                            PrintModule.AddData(ref prtable, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"),
                                 CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"),
                                 CNN.boolConfig("NeedPrintColor"));
                        }
                        else
                        {
                            PrintModule.AddData(ref prtable, "---- Voided ----", CNN.getPreFontName("package", "voideden"),
                                 CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"),
                                 CNN.boolConfig("NeedPrintColor"));
                        }
                    }
                    printvoid = true;
                }
                // The addition separator is added at most once, because printaddition stays true.
                // It needs a finished row and a new row both seen so far. For rows finished,
                // finished, new it lands before the third row's dish line. For new, then finished,
                // it lands before the finished row's line.
                if (printanything && printvoid != false && !printaddition && CNN.boolConfig("SplitLinePackageAddMenu"))
                {
                    printanything = false;
                    printaddition = true;
                    if (Convert.ToInt32(s_LangSeq) > 0)
                    {
                        PrintModule.AddData(ref prtable, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("package", "line3"),
                             CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                    }
                    else
                    {
                        PrintModule.AddData(ref prtable, "------------Addition--------------", CNN.getPreFontName("package", "line3"),
                             CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                    }

                }
                // Decides whether the dish line itself prints. It prints for a void shown with
                // void information, for any unfinished row, in split mode "1", or for a finished
                // row that is not deleted while neither "only new menu" control is active.
                if ((CNN.GetBoolean(pddr["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                    || !CNN.GetBoolean(pddr["finished"]) || ss == "1" ||
                    !(CNN.GetBoolean(pddr["deleted"]) || (CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint) || CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone")))
                {
                    // indexs links this detail row to its special rows through their DishIDindex.
                    int dishidind = Convert.ToInt32(pddr["indexs"]);
                    double quantity = Convert.ToDouble(pddr["quantity"]);
                    totalitems += quantity;
                    double dishprice = Convert.ToDouble(pddr["dishprice"]);
                    bool freedish = CNN.GetBoolean(pddr["freedish"]);
                    bool empdish = false;
                    if (CNN.boolConfig("EnableEmployeeDish"))
                        empdish = CNN.GetBoolean(pddr["empdish"]);
                    double modcharge = Convert.ToDouble(pddr["fee"]);
                    bool iscolor = CNN.GetBoolean(pddr["Iscolor"]);
                    detail = CNN.get_DishDesc(scdid);
                    string traditional;
                    string simple;
                    string english;
                    traditional = "";
                    simple = "";
                    english = "";
                    CNN.get_DishName(scdid, ref traditional, ref simple, ref english);
                    // The split-bag item prints only its name with no price. With
                    // SplitTagPrintCnEn the traditional and simple names are joined, " ****** " is
                    // removed, and the font is 2 points larger.
                    if (scdid == CNN.splitbagid)
                    {
                        string SplitPackItem = simple;
                        int sizes = CNN.getPreFontSize("package", "dishen1");
                        if (CNN.boolConfig("SplitTagPrintCnEn"))
                        {
                            SplitPackItem = (traditional.Trim() + simple.Trim()).Replace(" ****** ", "");
                            sizes += 2;
                        }
                        PrintModule.AddData(ref prtable, SplitPackItem, CNN.getPreFontName("package", "dishen1"),
                                                  sizes, CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"));
                    }
                    else
                    {
                        CNN.ishot(ref traditional);
                        CNN.ishot(ref simple);
                        CNN.ishot(ref english);
                        traditional = traditional.Trim();
                        // isaddimenu is passed to the special-row printers for this dish, so it is
                        // reset on every non-split-bag row.
                        if (CNN.isSubItem(scdid))
                        {
                            traditional = GlobalConstants.preStringOfSubItem + traditional;
                            simple = GlobalConstants.preStringOfSubItem + simple;
                            english = GlobalConstants.preStringOfSubItem + english;
                            isaddimenu = true;
                        }
                        else
                        {
                            isaddimenu = false;
                        }
                        // A name whose second-to-last character is ':' loses its last two
                        // characters. "Soup:A" becomes "Soup", while "Soup:" is left as it is.
                        if (simple.Length > 1)
                        {
                            if (simple.Substring(simple.Length - 2, 1) == ":")
                                simple = simple.Substring(0, simple.Length - 2);
                        }
                        if (traditional.Length > 1)
                        {
                            if (traditional.Substring(traditional.Length - 2, 1) == ":")
                                traditional = traditional.Substring(0, traditional.Length - 2);
                        }
                        if (english.Length > 1)
                        {
                            if (english.Substring(english.Length - 2, 1) == ":")
                                english = english.Substring(0, english.Length - 2);
                        }

                        // This runs after the colon trim, so a jump sub-item's prefix is never cut
                        // by that trim.
                        if (CNN.isJumpSubItem(scdid))
                        {
                            traditional = GlobalConstants.preStringOfSubItem + traditional;
                            simple = GlobalConstants.preStringOfSubItem + simple;
                            english = GlobalConstants.preStringOfSubItem + english;
                            isaddimenu = true;
                        }

                        string str = "";

                        // Specials for this dish, sorted by addid. The filter is built by string
                        // concatenation from the numeric order id and index.
                        DataRow[] special = psdb.Select("oid=" + this.OrderID + " and DishIDindex=" + dishidind, "addid");
                        // A split order with no specials of its own uses the specials stored on
                        // the origin order for the same dish index.
                        if (ss == "1" && special.Length == 0 && this.OrderID != Convert.ToInt32(origoid))
                        {
                            special = psdb.Select("oid=" + origoid + " and DishIDindex=" + dishidind, "addid");
                        }
                        double spfee = 0;
                        // spfee sums subfee × item over all specials. Two specials of 0.50 × 1 and
                        // 1.00 × 2 give 2.50.
                        foreach (DataRow spdr in special)
                        {
                            double sm = Convert.ToDouble(spdr["subfee"]);
                            int item = Convert.ToInt32(spdr["item"]);

                            spfee += sm * item;
                        }
                        double lineprice;
                        // A deleted row always prices at 0. Otherwise the price is dish price ×
                        // quantity + modifier fee, less spfee when spfee is positive. For 8.50 × 2
                        // + 1.00 with spfee 1.00, that gives 17.00.
                        if (CNN.GetBoolean(pddr["deleted"]))
                        {
                            lineprice = 0;
                        }
                        else
                        {
                            lineprice = dishprice * quantity + modcharge;
                            if (spfee > 0)
                            {
                                lineprice = dishprice * quantity + modcharge - spfee;
                            }
                        }
                        // The quantity column is three spaces for a single dish (unless
                        // Print1xFor1Dish is on) or for a scale item. Otherwise it is the trimmed
                        // quantity plus AfterNumber and a space, so quantity 2 gives "2" +
                        // AfterNumber + " ".
                        str = ((quantity == 1 && !CNN.boolConfig("Print1xFor1Dish")) || CNN.IsScaleItem(detail)) ?"   " :
                        Common.Globals.rdstr(quantity.ToString(), 5).Trim() + AfterNumber + " ";
                        // FREE takes priority over the price. In split mode "1" the line shows the
                        // share, such as rdm(17.00) + "/3".
                        string sTolPrice = freedish ? "FREE" :(ss == "1" ?  Common.Globals.rdm(lineprice) + "/" + totalnum.ToString().Trim() :Common.Globals.rdm(lineprice));
                        // Overrides run in order: EMP, then blanking for PackageNoDetailFee on
                        // type 0 orders, when KitchenPrice is off, or for a "0.00" price. A
                        // deleted row then always gets a void label, even after blanking.
                        if (empdish)
                            sTolPrice = " (EMP)"; 
                        if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && this.OrderType == 0)
                            sTolPrice = "";
                        if (!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
                        {
                            sTolPrice = "";
                        }
                        if (CNN.boolConfig("NoPrintZeroPrice") && sTolPrice.Trim() == "0.00")
                            sTolPrice = "";
                        // Only code "1" gets the Chinese void label here, while codes "2" and "3"
                        // get "(VOID)".
                        if (CNN.GetBoolean(pddr["deleted"]))
                            sTolPrice = s_LangSeq == "1" ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";
                        // With QuantityPrintAfterPrice, the quantity column is cleared and "(x2)"
                        // is appended to the price for quantity 2. Quantity 1 shows no count at
                        // all.
                        if (CNN.boolConfig("QuantityPrintAfterPrice"))
                        {
                            if (quantity > 1)
                                sTolPrice = sTolPrice + "(x" + Common.Globals.rdstr(quantity.ToString(), 5).Trim() + ")";
                            str = "";
                        }
                        // Code "0" prints one line per dish: simple name with price, then scale
                        // detail if any, then specials with language 0.
                        if (s_LangSeq == "0")
                        {
                            MenuPrintSet(str, GlobalFunctions.RemoveComma(simple), sTolPrice, e.Graphics, psum, ref prtable,
                                           CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"),
                                           CNN.getPreFontCenter("package", "dishen1"), iscolor);
                            if (detail != "")
                            {
                                // SetScalePrintString turns the dish description into a detail
                                // line using the row's quantity and unit price.
                                ds = CNN.SetScalePrintString(detail, quantity, dishprice);
                                PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "specialen1"),
                                    CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                            }
                            // Setting NotPrintSpecialInPackage suppresses special rows in every
                            // language branch, but not the scale detail line.
                            if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                SpMenuPrintSet(special, e.Graphics, 0, isaddimenu, ref prtable, CNN.getPreFontName("package", "specialen1"),
                                    CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"),
    CNN.boolConfig("NeedPrintColor"), ss, totalnum);
                        }
                        else if (s_LangSeq == "1")//如果是中文
                        {
                            // Code "1" uses the traditional name and passes language 1 to the
                            // special printer.
                            MenuPrintSet(str, GlobalFunctions.RemoveComma(traditional), sTolPrice, e.Graphics, psum, ref prtable,
                                           CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"),
                                           CNN.getPreFontCenter("package", "dishcn1"), iscolor);
                            if (detail != "")
                            {
                                ds = CNN.SetScalePrintString(detail, quantity, dishprice);
                                PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"),
                                    CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                            }
                            if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                SpMenuPrintSet(special, e.Graphics, 1, isaddimenu, ref prtable, CNN.getPreFontName("package", "specialcn1"),
                                    CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"),
                                    CNN.boolConfig("NeedPrintColor"), ss, totalnum);

                        }
                        else if (s_LangSeq == "3")
                        {
                            // Code "3" uses the english name with the cn font settings and passes
                            // language 3 for specials.
                            MenuPrintSet(str, GlobalFunctions.RemoveComma(english), sTolPrice, e.Graphics, psum, ref prtable,
                                           CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"),
                                           CNN.getPreFontCenter("package", "dishcn1"), iscolor);
                            if (detail != "")
                            {
                                ds = CNN.SetScalePrintString(detail, quantity, dishprice);
                                PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"),
                                    CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));

                            }
                            if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                SpMenuPrintSet(special, e.Graphics, 3, isaddimenu, ref prtable, CNN.getPreFontName("package", "specialcn1"),
                                    CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"),
                                    CNN.boolConfig("NeedPrintColor"), ss, totalnum);

                        }
                        else if (s_LangSeq == "2")//如果是中英
                        {
                            // Code "2" prints two name lines. LangSeqPrint 1 prints traditional
                            // then english, and any other value prints simple then traditional.
                            // Only the first line carries price and quantity price, and the scale
                            // detail sits between the two.
                            if (CNN.intConfig("LangSeqPrint") == 1)
                            {
                                MenuPrintSet(str, GlobalFunctions.RemoveComma(traditional), sTolPrice, e.Graphics, psum, ref prtable,
                                           CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"),
                                           CNN.getPreFontCenter("package", "dishcn1"), iscolor);
                                if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                    SpMenuPrintSet(special, e.Graphics, 1, isaddimenu, ref prtable, CNN.getPreFontName("package", "specialcn1"),
                                        CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"),
                                        CNN.getPreFontCenter("package", "specialcn1"),
                                        CNN.boolConfig("NeedPrintColor"), ss, totalnum);
                            }
                            else
                            {
                                MenuPrintSet(str, GlobalFunctions.RemoveComma(simple), sTolPrice, e.Graphics, psum, ref prtable,
                                           CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"),
                                           CNN.getPreFontCenter("package", "dishen1"), iscolor);
                                if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                    SpMenuPrintSet(special, e.Graphics, 0, isaddimenu, ref prtable, CNN.getPreFontName("package", "specialen1"),
                                        CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"),
                                        CNN.getPreFontCenter("package", "specialen1"),
                                        CNN.boolConfig("NeedPrintColor"), ss, totalnum);
                            }
                            if (detail != "")
                            {
                                ds = CNN.SetScalePrintString(detail, quantity, dishprice);
                                PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "specialen1"),
                                    CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));

                            }
                            // Clearing the price makes the second name line show no price, and its
                            // specials go through SpMenuPrintSetNoPrice.
                            sTolPrice = "";
                            if (CNN.intConfig("LangSeqPrint") == 1)
                            {
                                MenuPrintSet(str, GlobalFunctions.RemoveComma(english), sTolPrice, e.Graphics, psum, ref prtable,
                                               CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"),
                                               CNN.getPreFontCenter("package", "dishen1"), iscolor);
                                if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                    SpMenuPrintSetNoPrice(special, e.Graphics, 0, isaddimenu, ref prtable, CNN.getPreFontName("package", "specialen1"),
                                        CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"),
                              CNN.boolConfig("NeedPrintColor"), ss, totalnum);
                            }
                            else
                            {
                                MenuPrintSet(str, GlobalFunctions.RemoveComma(traditional), sTolPrice, e.Graphics, psum, ref prtable,
                                               CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"),
                                               CNN.getPreFontCenter("package", "dishcn1"), iscolor);
                                if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                    SpMenuPrintSetNoPrice(special, e.Graphics, 1, isaddimenu, ref prtable, CNN.getPreFontName("package", "specialcn1"),
                                        CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"),
                                        CNN.boolConfig("NeedPrintColor"), ss, totalnum);
                            }
                        }

                    }
                }

            }

            // Closes the priced section opened before the loop. PrintData then draws every
            // accumulated row on this page within PrintAreaWidth.
            PrintModule.AddData(ref prtable, "TAG:Price End.", FontName[1], 4);
            PrintModule.PrintData(sender, e, prtable, PrintAreaWidth);

        }
        /// <summary>
        /// 打印繳費號码
        /// </summary>
        /// <param name="sender">-</param>
        /// <param name="e">-</param>
        private void Order_No_Printer(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Builds a short slip in a fresh print table, with no language selection and no dish
            // rows.
            System.Data.DataTable prtable = Common.PrintModule.getTbPrint();
            string ds = "";
            PrintModule.AddData(ref prtable, " ", FontName[1], 4);
            PrintModule.AddData(ref prtable, CNN.resname, CNN.getPreFontName("package", "resname"),
                CNN.getPreFontSize("package", "resname"), CNN.getPreFontStyle("package", "resname"), CNN.getPreFontCenter("package", "resname"));
            //打印日期
            ds = printtime.ToString();
            // Same override order as the package header: 12-hour print time, then order time, then
            // 12-hour order time when both flags are on.
            if (CNN.boolConfig("12HoursFormat"))
                ds = CNN.GetDateTimeStr12(printtime);
            if (CNN.boolConfig("PrintTimeUseOrderTime"))
                ds = orderTime.ToString();
            if (CNN.boolConfig("PrintTimeUseOrderTime") && CNN.boolConfig("12HoursFormat"))
                ds = CNN.GetDateTimeStr12(orderTime);
            PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "printtime"),
                CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
            PrintModule.AddData(ref prtable, CNN.Print_Line, FontName[3], 10, CNN.getPreFontStyle("package", "line1"), CNN.getPreFontCenter("package", "line1"));
            //點菜類別
            string ordertp_cn = CNN.OrdertypesCn[OrderType];
            // When the English type equals the Chinese one it is cleared, but the joining space
            // stays. For type "X" and number 12, the slip reads "X  #12" with two spaces.
            string ordertp_en = CNN.OrdertypesEn[OrderType];
            if (ordertp_en == ordertp_cn)
                ordertp_en = "";
            ds = ordertp_cn + " " + ordertp_en + " #" + TodaysID.ToString().Trim();
            PrintModule.AddData(ref prtable, ds, CNN.getPreFontName("package", "ordertype"),
                CNN.getPreFontSize("package", "ordertype"),
                CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            // Renders the slip on the page passed in e. The handler never sets HasMorePages, so
            // the slip is one page.
            PrintModule.PrintData(sender, e, prtable, PrintAreaWidth);
        }
        #endregion
    }
}
