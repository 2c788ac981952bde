/*
 * Builds the customer check for the current order as a table of print rows, then stores it for the
 * check printer. Check_Printer appends rows to one DataTable from PrintModule.getTbPrint, in the
 * order they print: restaurant header and print time, then the order-type line, customer, staff
 * and table details, one block per dish with its specials, totals, payments, the tip guide, the
 * copy label and the footer. Most rows take their font name, size, style and centering from CNN's
 * "check" presets, looked up by element name. CNN config flags switch sections on or off. The
 * method reads order state held by this partial class (OrderID, OrderType, total, taxtotal,
 * Discount, the customer fields, podr and psdb), rebuilds gblpackagerow and may reset OtherCharge.
 * The finished table goes to PrintDateToDBLite or to PrintDateToDB, depending on whether the check
 * printer and the bag printer share a name.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.SQLite;

using Common;
using POSLink;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class PrinterQueue
    {

        /// <summary>
        /// Nothing is sent until the final store call, so the order of the AddData, TotalPrintSet
        /// and MenuPrintSet calls is the printed order. The order fields, the dish rows in podr and
        /// the specials in psdb must be filled before this is called.
        /// </summary>
        private void Check_Printer()
        {
            int i = CNN.checkprinter;
            double tipAmount = 0;
            // Every later call appends to pt by ref. str is a scratch line that many sections
            // reuse, and each section sets it before use. tcolor marks the current dish as a sub
            // item and is passed on to SpMenuPrintSet.
            DataTable pt = PrintModule.getTbPrint(); string str = ""; string dstr = ""; bool tcolor = false;
            double dtotal = 0;
            DataTable pmdt = new DataTable();
            // When SamplePrintTotalList is on, dtotal stays 0. The payment rows, the cashier swap
            // and the paid-dependent tip rules all compare dtotal with small thresholds, so they
            // act as if nothing were paid.
            if (!CNN.boolConfig("SamplePrintTotalList"))
            {
                dtotal = CNN.getOrderPaidAmount(OrderID);
            }
            // The 0.009 threshold treats anything under one cent as unpaid. Otherwise pmdt stays
            // an empty table, so later Rows.Count checks still work.
            if (dtotal > 0.009)
            {
                pmdt = CNN.getOrderPaidDt(OrderID);
            }
            // SplitFrom returns the parent order id for a split child. An empty result means this
            // order is the parent itself, so orgorderid falls back to OrderID.
            string splitmode = CNN.SplitMode(OrderID);
            string orgorderid = CNN.SplitFrom(OrderID);
            if (orgorderid == "") orgorderid = OrderID.ToString();
            // totalnum counts the parent plus its split orders. If SplitNum returns 2, totalnum is
            // 3, which feeds the "/3" price suffixes and the split header.
            int totalnum = CNN.SplitNum(Convert.ToInt32(orgorderid)) + 1;

            // The loop runs BlankNoInCheckTop + 1 times because i1 goes from 0 up to the value
            // inclusive. A setting of 0 still gives one blank 4-point row, and another blank row
            // follows the loop.
            for (int i1 = 0; i1 <= CNN.intConfig("BlankNoInCheckTop"); i1++)
            {
                PrintModule.AddData(ref pt, " ", FontName[1], 4);
            }
            PrintModule.AddData(ref pt, " ", FontName[1], 4);

            PrintModule.AddData(ref pt, CNN.resname, CNN.getPreFontName("check", "resname"), CNN.getPreFontSize("check", "resname"), CNN.getPreFontStyle("check", "resname"), CNN.getPreFontCenter("check", "resname"));
            if (CNN.resname2 != "") PrintModule.AddData(ref pt, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));
            // The CheckNotPrtRestNameAddr preset suppresses the address, fax and email lines
            // together. Fax and email also need non-empty values.
            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                PrintModule.AddData(ref pt, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") PrintModule.AddData(ref pt, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "") PrintModule.AddData(ref pt, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
            }
            PrintModule.AddData(ref pt, " ", FontName[1]);

            // The default ToString uses the current culture's format. 12HoursFormat swaps in CNN's
            // 12-hour formatter instead.
            str = printtime.ToString();
            if (CNN.boolConfig("12HoursFormat")) str = CNN.GetDateTimeStr12(printtime);
            PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));

            string ResLang; string printLang;
            // ResLang picks the naming language for the whole check. It is compared with "0", "1",
            // "2" and "3" below, and the third-language block can override it.
            ResLang = CNN.getPreContent("PrintCheckLanguage");
            printLang = CNN.OrdertypesCn[OrderType];

            int tempBoo;
            // An OrdertypesCn entry may hold two names joined by ThirdLanguageSeparator. With
            // third-language printing on, ResLang is forced to "3" and the text after the first
            // separator is kept; otherwise the text before it is kept. Example: "A|B" with
            // separator "|" gives "B" in third-language mode and "A" otherwise. Without a
            // separator, the whole entry stays.
            if (CNN.Lang3 && CNN.boolConfig("ThirdLanguagePrintCheck"))
            {
                ResLang = "3";
                tempBoo = printLang.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (tempBoo != -1) printLang = printLang.Substring(tempBoo + 1);
            }
            else
            {
                tempBoo = printLang.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (tempBoo != -1) printLang = printLang.Substring(0, tempBoo);
            }

            // ResLang "0" uses the English type name and any other value uses printLang.
            // TodaysIDincheck appends today's number plus SplitChr, except for dine-in (type 1)
            // when DineInTypeOrderNo is off.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                str = (ResLang == "0" ? CNN.OrdertypesEn[OrderType] : printLang) + "   #" + TodaysID.ToString().Trim() + SplitChr;

                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    str = (ResLang == "0" ? CNN.OrdertypesEn[OrderType] : printLang);
                }
            }
            else
            {
                str = (ResLang == "0" ? CNN.OrdertypesEn[OrderType] : printLang);
            }
            // A negative total replaces the type line with the translated "Return Order" label.
            // The today's-number suffix still follows the same preset.
            if (total < 0) str = CNN.funcLang("Return Order") + (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")) ? "   #" + TodaysID.ToString().Trim() + SplitChr : "");

            // The extra true argument is passed only when NeedPrintColor is on and TOGOPrintBlack
            // is off. The other two branches make the same call without it.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);
                }
                else
                {
                    PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
                }
            }
            else
            {
                PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }

            // splitmode "1" is a split by amount. The parent shows how many orders it became; a
            // child shows the parent's today's number. Example: a parent with two children prints
            // "(Split by Amount to [3] orders)".
            if (splitmode == "1")
            {
                if (OrderID == Convert.ToInt32(orgorderid))
                {
                    str = "(Split by Amount to [" + totalnum + "] orders)";
                }
                else
                {
                    str = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(orgorderid)) + ")";
                }

                PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("check", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"), true);
            }


            // cid > -1 means a customer record is linked. If the address, name or phone is empty,
            // GetCustomerInfo refills every customer field by ref. The local discount is only
            // passed in and is not read afterwards.
            if (cid > -1)
            {

                PrintModule.AddData(ref pt, "----------------------------------", CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("check", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"));

                if (caddr == string.Empty || cname == string.Empty || cphone == string.Empty)
                {
                    double discount = 0.0;
                    CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, discount);
                }

                // The address and city/zip lines need OrderType 0, a non-empty address and
                // CustInfoOnlyPhone off. FormatAddress receives the actual Font built from the
                // DeliverAddress preset, so the wrapping matches the printed size.
                if (!caddr.Equals(string.Empty) && OrderType == 0 && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    Font custf = PrintModule.getFont(CNN.getPreFontName("check", "DeliverAddress"), CNN.getPreFontSize("check", "DeliverAddress"), CNN.getPreFontStyle("check", "DeliverAddress"));
                    PrintModule.AddData(ref pt, CNN.FormatAddress(custf, caddr), CNN.getPreFontName("check", "DeliverAddress"), CNN.getPreFontSize("check", "DeliverAddress"), CNN.getPreFontStyle("check", "DeliverAddress"), CNN.getPreFontCenter("check", "DeliverAddress"));
                    PrintModule.AddData(ref pt, ccity + "," + czip, CNN.getPreFontName("check", "CityZip"), CNN.getPreFontSize("check", "CityZip"), CNN.getPreFontStyle("check", "CityZip"), CNN.getPreFontCenter("check", "CityZip"));
                }
                // The name prints for type 0, or for any higher type when PrintCustomerForTogoWait
                // is set, and CustInfoOnlyPhone hides it. The phone prints whenever it is
                // non-empty, whatever that flag says.
                if (!CNN.boolConfig("CustInfoOnlyPhone") && !cname.Equals(string.Empty) && (OrderType == 0 || (OrderType > 0 && CNN.GetBoolean(CNN.getPreContent("PrintCustomerForTogoWait")))))
                { PrintModule.AddData(ref pt, cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("check", "CustName")); }

                if (!cphone.Equals(string.Empty))
                    PrintModule.AddData(ref pt, cphone, CNN.getPreFontName("check", "phone"), CNN.getPreFontSize("check", "phone"), CNN.getPreFontStyle("check", "phone"), CNN.getPreFontCenter("check", "phone"));

                if (CNN.GetBoolean(CNN.getPreContent("printnote")) && cnote != null && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    if (!cnote.Equals(string.Empty))
                    {
                        // The note is cut into 24-character rows. Example: a 50-character note
                        // gives length 2, so rows cover characters 0–23 and 24–47, then a
                        // 2-character remainder row starts at index 48. A note of exactly 48
                        // characters ends with an empty remainder row. Notes shorter than 24
                        // characters take the else branch as a single row.
                        int length = cnote.Length / 24;
                        if (length > 0)
                        {
                            int i1 = 0;
                            for (; i1 < length; i1++)
                            {
                                str = cnote.Substring(i1 * 24, 24);
                                PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                            }
                            str = cnote.Substring(i1 * 24, cnote.Length - i1 * 24);
                            PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                        }
                        else
                        {
                            str = cnote;
                            PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                        }
                    }
                }

            }
            else
            {
                // With no linked customer, a name that was typed in still prints as "Customer:
                // name" for orders other than dine-in. A 12-point blank and a separator come
                // before it.
                if (cname != string.Empty && OrderType != 1 && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    PrintModule.AddData(ref pt, " ", FontName[1], 12);
                    PrintModule.AddData(ref pt, "----------------------------------", CNN.getPreFontName("check", "line2"), CNN.getPreFontSize("check", "line2"), CNN.getPreFontStyle("check", "line2"), CNN.getPreFontCenter("check", "line2"));
                    PrintModule.AddData(ref pt, "Customer: " + cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("check", "CustName"));

                }

            }

            bool isPrtWaiter = true;
            // With ReplaceWaiterWithCashierInCheck on and a payment recorded, the cashier from the
            // first payment row replaces the waiter line. Setting isPrtWaiter to false blocks the
            // waiter block below. The trimmed id goes through Convert.ToInt32, so it must be
            // numeric. An id missing from emdatatable prints an empty name, because Rows.Find
            // returns null.
            if (CNN.boolConfig("ReplaceWaiterWithCashierInCheck") && dtotal > 0.009 && pmdt.Rows.Count > 0)
            {
                string cashwaiter = pmdt.Rows[0]["cashierWaiterID"].ToString().Trim();
                if (cashwaiter.Length > 0)
                {

                    int cashid = Convert.ToInt32(cashwaiter);
                    DataRow emrow = CNN.emdatatable.Rows.Find(cashid);
                    string cashname = emrow == null ? "" : emrow["fname"].ToString() + " " + emrow["lname"].ToString();

                    PrintModule.AddData(ref pt, "Cashier: " + cashname, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
                    isPrtWaiter = false;

                }
            }

            // The waiter line needs WaiterID other than -1 and no cashier line printed above.
            // prtWaiterRole supplies the label in front of the name.
            if (!(WaiterID == -1 || (!isPrtWaiter)))
            {
                DataRow emrow = CNN.emdatatable.Rows.Find(WaiterID);
                string wait = emrow == null ? "" : emrow["fname"].ToString() + " " + emrow["lname"].ToString();
                PrintModule.AddData(ref pt, CNN.prtWaiterRole(WaiterID) + wait, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
            }
            // The table line is for dine-in when table selection is not skipped, or for type 4
            // when HomeBuffetJumpTablePage is on. Either way it also needs AppEdition above 1. The
            // guest count is added only when the host function is enabled.
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {

                if (CNN.intConfig("AppEdition") > 1)
                {

                    PrintModule.AddData(ref pt, "Table: " + TableStr, CNN.getPreFontName("check", "table"), CNN.getPreFontSize("check", "table"), CNN.getPreFontStyle("check", "table"), CNN.getPreFontCenter("check", "table"));
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        PrintModule.AddData(ref pt, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("check", "person"), CNN.getPreFontSize("check", "person"), CNN.getPreFontStyle("check", "person"), CNN.getPreFontCenter("check", "person"));
                    }

                }

            }


            // For type 4 (buffet), a time-left line prints at only two moments, judged from the
            // Hours and Minutes parts of the elapsed TimeSpan. Within the first minute it shows
            // the full gBuffetTimeLimit. When the elapsed minutes equal gBuffetWarningTime
            // exactly, it shows the rest. Example: limit 90 and warning 75, printed 75 minutes in,
            // gives "Time Left: 15 minute(s)". Any other moment prints nothing.
            if (OrderType == 4)
            {
                DateTime pdatetime = MainLib.GetServerDateTime();
                TimeSpan timeinorder = pdatetime - orderTime;
                if (timeinorder.Hours == 0 && timeinorder.Minutes <= 1)
                {
                    PrintModule.AddData(ref pt, "Time Left: " + CNN.gBuffetTimeLimit + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                }
                else if (timeinorder.Hours * 60 + timeinorder.Minutes == CNN.gBuffetWarningTime)
                {
                    PrintModule.AddData(ref pt, "Time Left: " + (CNN.gBuffetTimeLimit - CNN.gBuffetWarningTime) + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                }

            }

            PrintModule.AddData(ref pt, "----------------------------------", CNN.getPreFontName("check", "line3"), CNN.getPreFontSize("check", "line3"), CNN.getPreFontStyle("check", "line3"), CNN.getPreFontCenter("check", "line3"));

            DataTable shortdb = new DataTable();

            // gblpackagerow is rebuilt on each call with the dish rows to print. With IsPrintShort
            // and PrintPackageShort both on, the rows come from GetOrderDetailInfo2. An
            // amount-split child with no rows of its own falls back to the parent's rows.
            // Otherwise the rows already held in podr are copied.
            gblpackagerow = new ArrayList();
            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
            {
                CNN.GetOrderDetailInfo2(OrderID, ref shortdb);
                if (splitmode == "1" && shortdb.Rows.Count == 0)
                {
                    CNN.GetOrderDetailInfo2(Convert.ToInt32(orgorderid), ref shortdb);
                }
                foreach (DataRow psdr in shortdb.Rows)
                {
                    gblpackagerow.Add(psdr);
                }
            }
            else
            {
                foreach (DataRow psdr in podr)
                {
                    gblpackagerow.Add(psdr);
                }
            }

            // totquantity sums the quantities of printed, non-deleted dishes for the "Total #"
            // line.
            double totquantity = 0;
            int itemprice = CNN.intConfig("EnglishFontSizeInPackage");
            // strlen is the line width, in characters, for dish rows: PrintChrPix divided by the
            // package font size, e.g. 576 / 12 gives 48. MenuPrintSet uses it to lay out name and
            // price on one row.
            int strlen = Convert.ToInt32((CNN.PrintChrPix) / itemprice);
            int fixedstrlenOriginal = Convert.ToInt32((CNN.PrintChrPix) / 12);
            int fixedstrlen = Convert.ToInt32((CNN.PrintChrPix) / 12);

            // These marker rows go into pt like any text row and bracket the priced lines. The
            // same Start/End pair wraps the totals, the separate payment-and-change block and each
            // "Paid by" block below.
            PrintModule.AddData(ref pt, "TAG:Price Start.", FontName[1], 4);

            for (int i1 = 0; i1 < gblpackagerow.Count; i1++)
            {
                string dprice = "";
                DataRow psdr = (DataRow)gblpackagerow[i1];
                string did = psdr["DishID"].ToString();
                // Dishes flagged by getDishNotPackPrt and deleted rows are skipped entirely, so
                // they add nothing to totquantity and print no specials.
                if (CNN.getDishNotPackPrt(did))
                {
                    continue;
                }

                if (CNN.GetBoolean(psdr["deleted"]))
                {
                    continue;
                }

                int indexs = Convert.ToInt32(psdr["indexs"]);
                double nquantity = Convert.ToDouble(psdr["quantity"]);
                totquantity += nquantity;
                double dpricecents = Convert.ToDouble(psdr["dishprice"]);
                bool freedish = CNN.GetBoolean(psdr["freedish"]);
                double dfee = Convert.ToDouble(psdr["fee"]);
                bool iscolor = CNN.GetBoolean(psdr["Iscolor"]);
                // str now holds the dish description. Each language branch tests it for emptiness,
                // and it is passed to IsScaleItem and SetScalePrintString.
                str = CNN.get_DishDesc(did);
                string ename = ""; string csname = "";
                string cname = "";
                // get_DishName fills three names by ref. Inside this loop the local cname hides
                // the customer-name field. ResLang "0" prints csname, "1" prints ename and "3"
                // prints cname.
                CNN.get_DishName(did, ref ename, ref csname, ref cname);
                // The split-bag dish prints only as its csname, at the package font size, with no
                // quantity, price or specials.
                if (did == CNN.splitbagid)
                {
                    PrintModule.AddData(ref pt, csname, FontName[1], itemprice);
                }
                else
                {
                    // ishot adjusts each name by ref. Sub items get
                    // GlobalConstants.preStringOfSubItem prepended to all three names, and tcolor
                    // records the sub-item status for SpMenuPrintSet.
                    CNN.ishot(ref ename);
                    CNN.ishot(ref csname);
                    CNN.ishot(ref cname);
                    ename = ename.Trim();
                    if (CNN.isSubItem(did))
                    {
                        ename = GlobalConstants.preStringOfSubItem + ename;
                        csname = GlobalConstants.preStringOfSubItem + csname;
                        cname = GlobalConstants.preStringOfSubItem + cname;
                        tcolor = true;
                    }
                    else
                    {
                        tcolor = false;
                    }
                    // When the second-to-last character is a colon, the last two characters are
                    // cut. Example: "Soup:A" becomes "Soup". Names shorter than two characters are
                    // left alone, which keeps the Substring index from going negative.
                    if (csname.Length > 1)
                    {
                        if (csname.Substring(csname.Length - 2, 1) == ":")
                            csname = csname.Substring(0, csname.Length - 2);
                    }
                    if (ename.Length > 1)
                    {
                        if (ename.Substring(ename.Length - 2, 1) == ":")
                            ename = ename.Substring(0, ename.Length - 2);
                    }
                    if (cname.Length > 1)
                    {
                        if (cname.Substring(cname.Length - 2, 1) == ":")
                            cname = cname.Substring(0, cname.Length - 2);
                    }
                    dstr = "";
                    // psdb holds the specials (add-ons) of each dish. The filter matches this
                    // order and this dish's index, sorted by addid. subtotal adds subfee × item
                    // over the matches.
                    DataRow[] drows = psdb.Select("oid=" + OrderID + " and DishIDindex=" + indexs, "addid");
                    double subtotal = 0;
                    foreach (DataRow drow in drows)
                    {
                        double sfee = Convert.ToDouble(drow["subfee"]);
                        int sitem = Convert.ToInt32(drow["item"]);
                        subtotal += sfee * sitem;
                    }
                    double ptprice;
                    if (CNN.GetBoolean(psdr["deleted"]))
                    {
                        ptprice = 0;
                    }
                    else
                    {
                        // The line price is unit price × quantity + fee, minus the add-on subtotal
                        // when that is positive. Example: price 10, quantity 2, fee 1 and add-ons
                        // 3 give 21 − 3 = 18. A zero subtotal leaves 21.
                        ptprice = dpricecents * nquantity + dfee;
                        if (subtotal > 0)
                        {
                            ptprice = dpricecents * nquantity + dfee - subtotal;
                        }
                    }
                    // The quantity prefix is three spaces for a single unit (unless
                    // Print1xFor1Dish is set) and for scale items. Otherwise it is the quantity,
                    // padded to 5 by rdstr and trimmed, followed by AfterNumber and a space; 2
                    // gives "2" + AfterNumber + " ".
                    dstr = ((nquantity == 1 && !CNN.boolConfig("Print1xFor1Dish")) || CNN.IsScaleItem(str)) ? "   " : Common.Globals.rdstr(nquantity.ToString(), 5).Trim() + AfterNumber + " ";
                    // Free dishes print "FREE". Amount-split orders print the full line price with
                    // "/totalnum" appended, e.g. "18.00/3"; the amount itself is not divided.
                    dprice = freedish ? "FREE" : ((splitmode == "1") ? (Common.Globals.rdm(ptprice) + "/" + totalnum.ToString().Trim()) : Common.Globals.rdm(ptprice));
                    // Three overrides follow in order. PackageNoDetailFee blanks prices on type 0
                    // orders. NoPrintZeroPrice blanks a price of "0.00". A deleted row gets a void
                    // tag in the check's language.
                    if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0) dprice = "";
                    if (CNN.boolConfig("NoPrintZeroPrice") && dprice.Trim() == "0.00") dprice = "";
                    if (CNN.GetBoolean(psdr["deleted"])) dprice = (ResLang == "1" ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)");

                    // QuantityPrintAfterPrice moves the quantity after the price as "(x2)" for
                    // quantities over 1, and clears the prefix for every dish.
                    if (CNN.boolConfig("QuantityPrintAfterPrice"))
                    {
                        if (nquantity > 1) dprice += "(x" + Common.Globals.rdstr(nquantity.ToString(), 5).Trim() + ")";
                        dstr = "";
                    }
                    // Each single-language branch prints the dish row through MenuPrintSet
                    // (prefix, name without commas, price, strlen). The scale-adjusted description
                    // follows when present. Specials follow unless NotPrintSpecialInCheck is set.
                    // The number passed to SpMenuPrintSet is the same code as that branch's
                    // ResLang.
                    if (ResLang == "0")
                    {
                        MenuPrintSet(dstr, GlobalFunctions.RemoveComma(csname), dprice, strlen, ref pt, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), iscolor);
                        if (str != "")
                        {
                            str = CNN.SetScalePrintString(str, nquantity, dpricecents);
                            PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"));
                        }
                        if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                            SpMenuPrintSet(drows, 0, tcolor, ref pt, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitmode, totalnum);
                    }
                    else if (ResLang == "1")
                    {
                        MenuPrintSet(dstr, GlobalFunctions.RemoveComma(ename), dprice, strlen, ref pt, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), iscolor);
                        if (str != "")
                        {
                            str = CNN.SetScalePrintString(str, nquantity, dpricecents);
                            PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"));
                        }
                        if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                            SpMenuPrintSet(drows, 1, tcolor, ref pt, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, totalnum);
                    }
                    else if (ResLang == "3")
                    {
                        MenuPrintSet(dstr, GlobalFunctions.RemoveComma(cname), dprice, strlen, ref pt, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), iscolor);
                        if (str != "")
                        {
                            str = CNN.SetScalePrintString(str, nquantity, dpricecents);
                            PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"));
                        }
                        if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                            SpMenuPrintSet(drows, 3, tcolor, ref pt, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, totalnum);
                    }
                    else if (ResLang == "2")
                    {
                        // ResLang "2" prints each dish twice, once per name. LangSeqPrint 1 puts
                        // ename first; any other value puts csname first.
                        if (CNN.intConfig("LangSeqPrint") == 1)
                        {
                            if (CNN.GetBoolean(psdr["deleted"])) dprice = "(" + CNN.VoidedDishTagPrintCnText + ")";
                            MenuPrintSet(dstr, GlobalFunctions.RemoveComma(ename), dprice, strlen, ref pt, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), iscolor);
                            if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                SpMenuPrintSet(drows, 1, tcolor, ref pt, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, totalnum);
                        }
                        else
                        {
                            if (CNN.GetBoolean(psdr["deleted"])) dprice = "(VOID)";
                            MenuPrintSet(dstr, GlobalFunctions.RemoveComma(csname), dprice, strlen, ref pt, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), iscolor);
                            if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                SpMenuPrintSet(drows, 0, tcolor, ref pt, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitmode, totalnum);
                        }
                        // In the two-name layout, the description sits between the two name rows,
                        // not after both.
                        if (str != "")
                        {
                            str = CNN.SetScalePrintString(str, nquantity, dpricecents);
                            PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"));
                        }
                        // Only the first name row carries the price. Clearing dprice here leaves
                        // the second row blank, unless a deleted row sets its void tag again.
                        dprice = "";
                        if (CNN.intConfig("LangSeqPrint") == 1)
                        {
                            if (CNN.GetBoolean(psdr["deleted"])) dprice = "(VOID)";
                            MenuPrintSet(dstr, GlobalFunctions.RemoveComma(csname), dprice, strlen, ref pt, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), iscolor);
                            if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                SpMenuPrintSet(drows, 0, tcolor, ref pt, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitmode, totalnum);
                        }
                        else
                        {
                            if (CNN.GetBoolean(psdr["deleted"])) dprice = "(" + CNN.VoidedDishTagPrintCnText + ")";
                            MenuPrintSet(dstr, GlobalFunctions.RemoveComma(ename), dprice, strlen, ref pt, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), iscolor);
                            if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                SpMenuPrintSet(drows, 1, tcolor, ref pt, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, totalnum);
                        }
                    }
                }
            }


            // The dish block ends here. Totals follow: item count, subtotal, delivery, tax,
            // discount, tip, other charge and grand total.
            PrintModule.AddData(ref pt, "----------------------------------", CNN.getPreFontName("check", "line4"), CNN.getPreFontSize("check", "line4"), CNN.getPreFontStyle("check", "line4"), CNN.getPreFontCenter("check", "line4"));

            str = Common.Globals.rdint(totquantity);
            // rdint formats the quantity sum, which prints only with the PrintTotalNo preset. "Sub
            // Total" always prints from total.
            if (CNN.GetBoolean(CNN.getPreContent("PrintTotalNo")))
            {
                TotalPrintSet("Total #", str, ref pt, CNN.getPreFontName("check", "PrintTotalNo"), CNN.getPreFontSize("check", "PrintTotalNo"), CNN.getPreFontStyle("check", "PrintTotalNo"), CNN.getPreFontCenter("check", "PrintTotalNo"));
            }
            str = Common.Globals.rdm(total);
            TotalPrintSet("Sub Total", str, ref pt, CNN.getPreFontName("check", "SubTotal"), CNN.getPreFontSize("check", "SubTotal"), CNN.getPreFontStyle("check", "SubTotal"), CNN.getPreFontCenter("check", "SubTotal"));

            // The delivery charge line needs a type 0 order, a positive charge and the
            // DeliveryCostPrint preset.
            if (OrderType == 0 && dcharge > 0 && CNN.GetBoolean(CNN.getPreContent("DeliveryCostPrint")))
            {
                if (dcharge > 0)
                {
                    str = Common.Globals.rdm(dcharge);
                    TotalPrintSet("Delivery Charge", str, ref pt, CNN.getPreFontName("check", "dCharge"), CNN.getPreFontSize("check", "dCharge"), CNN.getPreFontStyle("check", "dCharge"), CNN.getPreFontCenter("check", "dCharge"));
                }
            }


            if (taxtotal != 0)
            {
                str = Common.Globals.rdm(taxtotal);

                // CanadaTax splits taxtotal in proportion to the GST and PST rates, and rdm rounds
                // each part separately. Example: taxtotal 1.20 with GST 5 and PST 7 prints 0.50
                // and 0.70.
                if (CNN.boolConfig("CanadaTax"))
                {
                    str = Common.Globals.rdm(taxtotal * CNN.GstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("GST TAX", str, ref pt, CNN.getPreFontName("check", "GSTTAX"), CNN.getPreFontSize("check", "GSTTAX"), CNN.getPreFontStyle("check", "GSTTAX"), CNN.getPreFontCenter("check", "GSTTAX"));
                    str = Common.Globals.rdm(taxtotal * CNN.PstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("PST TAX", str, ref pt, CNN.getPreFontName("check", "PSTTAX"), CNN.getPreFontSize("check", "PSTTAX"), CNN.getPreFontStyle("check", "PSTTAX"), CNN.getPreFontCenter("check", "PSTTAX"));

                }
                else
                {
                    string ttax = "TAX";
                    // IsPrintTaxPcent adds the rate to the label with three decimals. When OnlyTAX
                    // returns 1111, the rate comes from the amounts: 0.80 tax on 10.00 gives
                    // "TAX(8.000%)". Otherwise it is OnlyTAX × 100, so 0.0825 gives "8.250%".
                    if (CNN.boolConfig("IsPrintTaxPcent"))
                    {
                        double percent = ((CNN.OnlyTAX() == 1111) ? Math.Round(taxtotal / total * 100, 3) : Math.Round(CNN.OnlyTAX() * 100, 3));
                        ttax = "TAX(" + (Common.Globals.StringFormat(percent, "0.000")) + "%)";
                    }
                    TotalPrintSet(ttax, str, ref pt, CNN.getPreFontName("check", "TAX"), CNN.getPreFontSize("check", "TAX"), CNN.getPreFontStyle("check", "TAX"), CNN.getPreFontCenter("check", "TAX"));
                }
            }


            if (Discount != 0)
            {
                // The discount prints as a negative amount. addPercentageDiscount supplies the
                // text appended to the label.
                str = Common.Globals.rdm(-Discount);
                TotalPrintSet("Discount" + addPercentageDiscount(discountPercentage), str, ref pt, CNN.getPreFontName("check", "Discount"), CNN.getPreFontSize("check", "Discount"), CNN.getPreFontStyle("check", "Discount"), CNN.getPreFontCenter("check", "Discount"));
            }

            // The tip is tipRate applied to total plus delivery, rounded to cents. Example: 40
            // with 5 delivery at 0.18 gives 8.10. Tax, discount and other charge are not in the
            // base.
            tipAmount = Math.Round((total + dcharge) * tipRate, 2);
            bool prtTotal;

            // With a positive tipRate, the tip line is hidden in two cases: a paid check with
            // PaidCheckTipOnlyPrintInPaymentType, or an unpaid check with
            // UnpaidPackageCheckNotPrinrTip. Neither case applies when DineInPackageChecktPrinrTip
            // is on and the order is dine-in. A zero tipRate always prints the line, as 0.00.
            if (tipRate > 0)
            {
                if (
                   (CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType") && dtotal > 0.009 ||
                    CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && dtotal < 0.001) &&
                   (!CNN.boolConfig("DineInPackageChecktPrinrTip") || OrderType != 1)
                )
                {
                    prtTotal = false;
                }
                else
                {
                    prtTotal = true;
                }
            }
            else
                prtTotal = true;
            if (prtTotal)
            {
                str = Common.Globals.rdm(tipAmount);
                TotalPrintSet(CNN.config("TextForTip"), str, ref pt, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            // Other charge prints only when it is positive and OtherChargeText is set. Otherwise
            // the field is reset to 0, which keeps it out of totalBalAmt below and leaves it 0
            // after this call.
            if (OtherCharge > 0 && CNN.config("OtherChargeText").Length > 0)
            {
                str = Common.Globals.rdm(OtherCharge);
                TotalPrintSet(CNN.config("OtherChargeText"), str, ref pt, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            else
            {
                OtherCharge = 0;
            }

            fixedstrlen = Convert.ToInt32((CNN.PrintChrPix) / 9);
            // Total = subtotal + tax + delivery − discount − coupon + tip + other charge. Example:
            // 40 + 3.30 + 5 − 2 − 0 + 8.10 = 54.40. When the same paid/unpaid rule that hides the
            // tip line applies, the tip is left out of the total.
            double totalBalAmt = (total + taxtotal + dcharge - Discount - couponAmount + tipAmount + OtherCharge);
            if ((CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType") && dtotal > 0.009 ||
                    CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && dtotal < 0.001) &&
                   (!CNN.boolConfig("DineInPackageChecktPrinrTip") || OrderType != 1)
                )
                totalBalAmt = total + taxtotal + dcharge - Discount - couponAmount + OtherCharge;
            str = Common.Globals.rdm(totalBalAmt);
            TotalPrintSet("Total", str, ref pt, CNN.getPreFontName("check", "Total"), CNN.getPreFontSize("check", "Total"), CNN.getPreFontStyle("check", "Total"), CNN.getPreFontCenter("check", "Total"));
            // PrintTipUnderTotal repeats the tip below the total when it is at least one cent,
            // except for dine-in with DineInPackageChecktPrinrTip on.
            if (CNN.boolConfig("PrintTipUnderTotal") && tipAmount > 0.009
                  && (!CNN.boolConfig("DineInPackageChecktPrinrTip") || OrderType != 1)
                  )
            {
                str = Common.Globals.rdm(tipAmount);
                TotalPrintSet(CNN.config("TextForTip"), str, ref pt, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }



            // The payment loop sets these for payment types 6 and 5. They control the gift tip
            // lines and whether the tip guide is skipped.
            bool giftcash = false;
            bool userpaycash = false;
            PrintModule.AddData(ref pt, "TAG:Price End.", FontName[1], 4);
            if (!CNN.boolConfig("SamplePrintTotalList"))
            {
                // Without SavePayAmountAndChange, the current tender prints as its own priced
                // block when it differs from the remaining balance (totalBalAmt − dtotal). A
                // payment of exactly the balance prints nothing here. NoPrintPaymentInCheck hides
                // only the Payment line; Change still prints when above a tenth of a cent.
                if (!CNN.boolConfig("SavePayAmountAndChange"))
                {
                    if (thisPayAmount > 0.001 && thisPayAmount != totalBalAmt - dtotal)
                    {
                        PrintModule.AddData(ref pt, "TAG:Price Start.", FontName[1], 4);
                        if (!CNN.boolConfig("NoPrintPaymentInCheck"))
                        {
                            str = Common.Globals.rdm(thisPayAmount);
                            TotalPrintSet("Payment", str, ref pt, CNN.getPreFontName("check", "Payment"), CNN.getPreFontSize("check", "Payment"), CNN.getPreFontStyle("check", "Payment"), CNN.getPreFontCenter("check", "Payment"));
                        }
                        if (thisChange > 0.001)
                        {
                            str = Common.Globals.rdm(thisChange);
                            TotalPrintSet("Change", str, ref pt, CNN.getPreFontName("check", "Change"), CNN.getPreFontSize("check", "Change"), CNN.getPreFontStyle("check", "Change"), CNN.getPreFontCenter("check", "Change"));
                        }
                        PrintModule.AddData(ref pt, "TAG:Price End.", FontName[1], 4);
                    }
                }
                if (dtotal > 0.001)
                {
                    // Each payment row with a positive amount plus tip gets a "Paid by" block
                    // labelled from shashpayment by payment type. A tip over one cent is shown in
                    // parentheses. With SavePayAmountAndChange, the stored tendered amount and
                    // change follow when the change is positive.
                    for (int i1 = 0; i1 < pmdt.Rows.Count; i1++)
                    {
                        double pmdamt = Convert.ToDouble(pmdt.Rows[i1]["Amount"]) + Convert.ToDouble(pmdt.Rows[i1]["Tip"]);
                        double pTip = Convert.ToDouble(pmdt.Rows[i1]["Tip"]);
                        int ppayment = Convert.ToInt32(pmdt.Rows[i1]["paymenttype"]);
                        int pInvoiceID = Convert.ToInt32(pmdt.Rows[i1]["InvoiceID"]);
                        double pPayAmount = 0;
                        double pPayChange = 0;
                        if (CNN.boolConfig("SavePayAmountAndChange"))
                        {
                            pPayAmount = Convert.ToDouble(pmdt.Rows[i1]["PayAmount"]);
                            pPayChange = Convert.ToDouble(pmdt.Rows[i1]["PayChange"]);
                        }

                        if (pmdamt > 0.001)
                        {
                            PrintModule.AddData(ref pt, "TAG:Price Start.", FontName[1], 4);
                            str = Common.Globals.rdm(pmdamt);
                            if (pTip > 0.01)
                                str = Common.Globals.rdm(pmdamt) + "(Inc Tip:" + Common.Globals.rdm(pTip).Trim() + ")";
                            TotalPrintSet("Paid by " + CNN.shashpayment[ppayment].Trim(), str, ref pt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                            if (pPayChange > 0 && CNN.boolConfig("SavePayAmountAndChange"))
                            {
                                TotalPrintSet("Payment", Common.Globals.rdm(pPayAmount), ref pt, CNN.getPreFontName("check", "Payment"), CNN.getPreFontSize("check", "Payment"), CNN.getPreFontStyle("check", "Payment"), CNN.getPreFontCenter("check", "Payment"));
                                TotalPrintSet("Change", Common.Globals.rdm(pPayChange), ref pt, CNN.getPreFontName("check", "Change"), CNN.getPreFontSize("check", "Change"), CNN.getPreFontStyle("check", "Change"), CNN.getPreFontCenter("check", "Change"));
                            }
                            PrintModule.AddData(ref pt, "TAG:Price End.", FontName[1], 4);
                            // For payment types below 5 with TerminalPayWithAcctNo on, the stored
                            // account number is decrypted with TripleDES. Everything but the last
                            // four characters becomes twelve X's; values of four characters or
                            // fewer print as they are. The expiry date is added only with
                            // TerminalPayWithExpDate and a non-empty stored value.
                            if (CNN.boolConfig("TerminalPayWithAcctNo") && ppayment < 5)
                            {
                                string AcctNo1 = CNN.getTermPayAcctNo(pInvoiceID);
                                if (AcctNo1.Length > 0)
                                {
                                    TripleDES TD = new NorraRo.TripleDES();
                                    AcctNo1 = TD.Decrypt(AcctNo1).Trim();
                                    if (AcctNo1.Length > 0)
                                    {
                                        if (AcctNo1.Length > 4) AcctNo1 = "XXXXXXXXXXXX" + AcctNo1.Substring(AcctNo1.Length - 4);
                                        TotalPrintSet("(Account Number:" + AcctNo1 + ")", "", ref pt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                        if (CNN.boolConfig("TerminalPayWithExpDate"))
                                        {
                                            string Expdate1 = CNN.getTermPayExpDate(pInvoiceID);
                                            if (Expdate1.Length > 0)
                                            {
                                                TotalPrintSet("(Exp Date:" + Expdate1 + ")", "", ref pt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                            }
                                        }
                                    }
                                }
                            }
                            // For type 6 with PrintGiftBalanceInCheck, gift sale and balance text
                            // is added when either value is non-empty.
                            if (CNN.boolConfig("PrintGiftBalanceInCheck") && ppayment == 6)
                            {
                                string GiftBalance1 = CNN.getGiftBalance(pInvoiceID);
                                string GiftSale1 = CNN.getGiftSale(pInvoiceID);
                                if (GiftBalance1.Length > 0 || GiftSale1.Length > 0)
                                {
                                    TotalPrintSet("(Gift Sale:" + GiftSale1 + " Balance:" + GiftBalance1 + ")", "", ref pt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                }

                            }
                            if (ppayment == 6) giftcash = true;
                            if (ppayment == 5) userpaycash = true;
                        }
                    }
                }

                // An unpaid balance prints for existing orders not marked paid when more than a
                // tenth of a cent remains. Example: total 54.40 with 20.00 paid gives "Unpaid
                // Balance 34.40".
                if (!isNewOrder && !orderPaid)
                {
                    if ((totalBalAmt - dtotal) > 0.001 && !CNN.boolConfig("NotPrintUnpaidBalance"))
                    {
                        str = Common.Globals.rdm((totalBalAmt - dtotal));
                        TotalPrintSet("Unpaid Balance", str, ref pt, CNN.getPreFontName("check", "Unpaid"), CNN.getPreFontSize("check", "Unpaid"), CNN.getPreFontStyle("check", "Unpaid"), CNN.getPreFontCenter("check", "Unpaid"));
                    }
                }

                // This separator closes the payment section. Like everything in this block, it is
                // skipped when SamplePrintTotalList is on.
                PrintModule.AddData(ref pt, "----------------------------------", CNN.getPreFontName("check", "line5"), CNN.getPreFontSize("check", "line5"), CNN.getPreFontStyle("check", "line5"), CNN.getPreFontCenter("check", "line5"));
            }

            // The party gratuity notice needs the host and party functions on, a guest count at or
            // above DineInPartyNumberOfPeople, a dine-in order and a positive tip.
            if (CNN.boolConfig("IfNeedHostFunction"))
            {
                if (CNN.boolConfig("DineInPartyFunction"))
                {
                    if (iTotalCustomer >= CNN.intConfig("DineInPartyNumberOfPeople"))
                    {
                        if (OrderType == 1 && tipAmount > 0)
                        {
                            PrintModule.AddData(ref pt, "Gratuity Include For Parties", CNN.getPreFontName("check", "message1"), CNN.getPreFontSize("check", "message1"), CNN.getPreFontStyle("check", "message1"), CNN.getPreFontCenter("check", "message1"));
                            str = "Of " + CNN.config("DineInPartyNumberOfPeople") + " or More,auto-gratuity added";
                            PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "message2"), CNN.getPreFontSize("check", "message2"), CNN.getPreFontStyle("check", "message2"), CNN.getPreFontCenter("check", "message2"));
                        }
                    }
                }
            }
            if ((CNN.boolConfig("EnableSetGiftTipAfterPaid") && giftcash) || CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")))
            {
                if (CNN.boolConfig("EnableSetGiftTipAfterPaid") && giftcash)
                {
                    // For a gift payment with EnableSetGiftTipAfterPaid, blank Tip and Total lines
                    // are printed to write in, using the "credit" presets. xxx is the number of
                    // characters per line at the creditTip size. rdstr pads each label so the
                    // 8-character underline ends at the line's edge: with 48 characters, the label
                    // is padded to 40.
                    PrintModule.AddData(ref pt, " ", FontName[1], 10);
                    int xxx = Convert.ToInt32((CNN.PrintChrPix) / CNN.getPreFontSize("credit", "creditTip"));
                    string xstr = "________";
                    str = Common.Globals.rdstr("Tip:  ", xxx - xstr.Length) + xstr;
                    PrintModule.AddData(ref pt, str, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));
                    PrintModule.AddData(ref pt, " ", FontName[1], 10);
                    xstr = "________";
                    str = Common.Globals.rdstr("Total:", xxx - xstr.Length) + xstr;
                    PrintModule.AddData(ref pt, str, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
                }
                // The tip guide is skipped only when NotPrintTipInCashReceipt is on and a type 5
                // payment was seen.
                if (CNN.boolConfig("NotPrintTipInCashReceipt") && userpaycash)
                {
                }
                else
                {
                    PrintModule.AddData(ref pt, "Tip Guide:", CNN.getPreFontName("check", "message4"), CNN.getPreFontSize("check", "message4"), CNN.getPreFontStyle("check", "message4"), CNN.getPreFontCenter("check", "message4"));
                    string[] tempTip = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    str = "";
                    string xxx = " ";
                    if (tempTip.Length > 3) xxx = "";
                    for (int i1 = 0; i1 < tempTip.Length; i1++)
                    {
                        str = str + tempTip[i1] + "%=" + xxx + Common.Globals.rdm(Math.Round(totalBalAmt * 0.01 * Convert.ToDouble(tempTip[i1]) + 0.0001, 2)).Trim();
                        if (i1 < tempTip.Length - 1) str = str + ";" + xxx;
                    }
                    PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));
                    PrintModule.AddData(ref pt, " ", FontName[1], 10);

                    // The signature line prints only on the first copy (PrintCheckNum 1).
                    // NoLineOnCashReceiptSignature replaces the underline with spaces and a
                    // closing period.
                    if (PrintCheckNum == 1)
                    {
                        PrintModule.AddData(ref pt, " ", FontName[1], 10);
                        if (CNN.boolConfig("NoLineOnCashReceiptSignature"))
                        {
                            PrintModule.AddData(ref pt, "Signature:                  .", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                        }
                        else
                        {
                            PrintModule.AddData(ref pt, "Signature: _________________", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                        }
                    }
                }
            }
            // The first copy gets the merchant label only when CheckPrintCount is 2, otherwise a
            // blank row. Any other PrintCheckNum gets the customer-copy label.
            if (PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    str = "***  MERCHANT COPY  ***";
                }
                else
                {
                    str = " ";
                }



            }
            else
            {
                str = "***  customer  COPY  ***";
            }
            PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));
            // The footer message is specialtext2 for type 0 orders and specialtext for all others.
            // It is skipped when empty after trimming.
            if (OrderType == 0)
            {
                str = CNN.specialtext2.Trim();
            }
            else
            {
                str = CNN.specialtext.Trim();
            }
            if (str.Length > 0)
            {
                PrintModule.AddData(ref pt, str, CNN.getPreFontName("check", "message3"), CNN.getPreFontSize("check", "message3"), CNN.getPreFontStyle("check", "message3"), CNN.getPreFontCenter("check", "message3"));
            }

            // Bottom padding runs BlankNoInCheckBottom + 1 times, like the top, before the dotted
            // cut line.
            for (int i1 = 0; i1 <= CNN.intConfig("BlankNoInCheckBottom"); i1++)
            {
                PrintModule.AddData(ref pt, " ", FontName[1], 4);
            }
            PrintModule.AddData(ref pt, " ", FontName[1]);

            PrintModule.AddData(ref pt, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));


            // Both printer indexes select rows of printertb directly. When the check printer's
            // pname matches the bag printer's, the table is stored through PrintDateToDBLite,
            // otherwise through PrintDateToDB. Both calls get SessID, the check printer index and
            // printtime.
            if (CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString().Trim() == CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString().Trim())
            {
                CNN.PrintDateToDBLite(pt, SessID, CNN.checkprinter, printtime);
            }
            else
            {
                CNN.PrintDateToDB(pt, SessID, CNN.checkprinter, printtime);
            }
        }

    }
}
