/*
 * Builds the printed check for the current order as a DataTable of formatted lines and passes that
 * table to CNN.PrintDateToDB for the check printer. Check_Printer reads order state from
 * PrinterStation fields such as OrderID, OrderType, total, taxtotal, Discount, tipRate and the
 * customer and payment fields. Layout, language and feature switches come from CNN configuration.
 * The page runs top to bottom: header, order type, split and customer details, staff, table and
 * buffet lines, one block per dish, money totals, recorded payments, tip area, copy label and
 * footer. Besides the table it writes the gblpackagerow and OtherCharge fields, and the customer
 * fields that GetCustomerInfo fills.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using Common;
using MySql.Data.MySqlClient;
using System.Timers;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class PrinterStation
    {
        /// <summary>
        /// Each line goes into lsttable through PrintModule.AddData or the MenuPrintSet,
        /// SpMenuPrintSet and TotalPrintSet helpers, with a font name, size, style and centering
        /// read from the "check" presets, so the order of these calls is the order of lines on the
        /// page. The "TAG:Price Start." and "TAG:Price End." marker lines bracket each money
        /// section. The finished table is handed over once, at the very end.
        /// </summary>
        private void Check_Printer()
        {
            int i;
            int pp = CNN.checkprinter;   //printerport
            double tip = 0.0;
            DataTable lsttable = PrintModule.getTbPrint();
            string PrintDataString = "";
            string tmpString = "";
            bool IsSubItem = false;
            double unpaidtotal = 0;
            DataTable tbPayDetail = new DataTable();  //paid this order total from payment table
            // With SamplePrintTotalList off, unpaidtotal is filled from getOrderPaidAmount and is
            // used below as the amount already paid on this order; otherwise it stays 0. Later
            // tests compare it with 0.009 and 0.001 to tell a paid check from an unpaid one, and
            // realTotal - unpaidtotal is treated as the balance still open.
            if (!CNN.boolConfig("SamplePrintTotalList"))
            {
                unpaidtotal = CNN.getOrderPaidAmount(OrderID);
            }
            // Payment rows are fetched only when more than 0.009 has been paid. Otherwise
            // tbPayDetail stays an empty table, so the cashier lookup and the per-payment loop
            // further down do nothing.
            if (unpaidtotal > 0.009)
            {
                tbPayDetail = CNN.getOrderPaidDt(OrderID);
            }


            // m is the split mode and r is the order this one was split from. An empty r means
            // this order is the root, so r becomes its own id, and Convert.ToInt32(r) is then
            // always a valid order id.
            string m = CNN.SplitMode(OrderID);
            string r = CNN.SplitFrom(OrderID);
            if (r == "")
                r = OrderID.ToString();
            // count is SplitNum of the root plus one for the root itself, e.g. SplitNum returning
            // 2 gives 3. It appears in the split notice and after every dish price of a
            // split-by-amount check.
            int count = CNN.SplitNum(Convert.ToInt32(r)) + 1;     //all split orders Num
            int i1 = 0;
            // Because of the <= the loop runs BlankNoInCheckTop + 1 times, and one more small
            // blank line follows. A setting of 2 therefore gives four small blank lines before the
            // restaurant name.
            for (; i1 <= CNN.intConfig("BlankNoInCheckTop"); i1++)
            {
                PrintModule.AddData(ref lsttable, " ", FontName[1], 4);
            }
            PrintModule.AddData(ref lsttable, " ", FontName[1], 4);

            PrintModule.AddData(ref lsttable, CNN.resname, CNN.getPreFontName("check", "resname"), CNN.getPreFontSize("check", "resname"), CNN.getPreFontStyle("check", "resname"), CNN.getPreFontCenter("check", "resname"));
            if (CNN.resname2 != "")
                PrintModule.AddData(ref lsttable, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));
            // The address, fax and email lines are skipped as a group when the
            // CheckNotPrtRestNameAddr preset is true. Fax and email are each also skipped when
            // empty.
            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                PrintModule.AddData(ref lsttable, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "")
                    PrintModule.AddData(ref lsttable, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "")
                    PrintModule.AddData(ref lsttable, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
            }
            PrintModule.AddData(ref lsttable, " ", FontName[1]);
            
            // printtime is used both for this printed date line and for the final PrintDateToDB
            // call, so the paper and the stored record carry the same timestamp.
            PrintDataString = printtime.ToString();
            if (CNN.boolConfig("12HoursFormat")) 
                PrintDataString = CNN.GetDateTimeStr12(printtime);
            PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));
            
            // firlang picks the language for the order-type line and every dish line: "0" uses
            // OrdertypesEn and endish, "1" cndish, "3" onedish, and "2" prints both cndish and
            // endish; all values but "0" use cflan for the type. cflan may hold two texts joined
            // by ThirdLanguageSeparator. With third-language printing on, the part after the first
            // separator is kept and firlang is forced to "3"; otherwise the part before it is
            // kept, e.g. "X|Y" with separator "|" gives "Y" or "X". Text without a separator is
            // used whole.
            string firlang = CNN.getPreContent("PrintCheckLanguage"); ;
            string cflan = CNN.OrdertypesCn[OrderType];
            if (CNN.Lang3 && CNN.boolConfig("ThirdLanguagePrintCheck"))
            {
                firlang = "3";
                int indch = cflan.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (indch!=-1)
                    cflan = cflan.Substring(indch + 1);
            }
            else
            {
                int indch = cflan.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (indch!=-1)
                    cflan = cflan.Substring(0, indch);
            }
            // With TodaysIDincheck on, the daily order number and SplitChr follow the type name.
            // Dine-in orders (OrderType 1) drop the number again unless DineInTypeOrderNo is also
            // on.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                PrintDataString = (firlang == "0" ? CNN.OrdertypesEn[OrderType] : cflan) + "   #" + TodaysID.ToString().Trim() + SplitChr;
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    PrintDataString = (firlang == "0" ? CNN.OrdertypesEn[OrderType] : cflan);
                }
            }
            else
            {
                PrintDataString = (firlang == "0" ? CNN.OrdertypesEn[OrderType] : cflan);
            }
            // A negative total with EnableReturnOrder replaces the whole order-type text with the
            // translated "Return Order" label, keeping the daily number when TodaysIDincheck is
            // on.
            if (total < 0 && CNN.boolConfig("EnableReturnOrder"))
                PrintDataString = CNN.funcLang("Return Order") + (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")) ? "   #" + TodaysID.ToString().Trim() + SplitChr : "");
            // The trailing true argument is passed only when NeedPrintColor is on and
            // TOGOPrintBlack is off; the other two branches add the same line without it.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);
                }
                else
                {
                    PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
                }
            }
            else
            {
                PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }
            // Split-by-amount orders (m "1") get a notice: the root order states how many orders
            // the amount was split into, and each child states the daily number of the root it
            // came from.
            if (m == "1")
            {
                if (OrderID == Convert.ToInt32(r))
                {
                    PrintDataString = "(Split by Amount to [" + count + "] orders)";
                }
                else
                {
                    PrintDataString = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(r)) + ")";
                }
                PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("check", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"), true);
            }
            // cid > -1 means a customer record is attached. If any of address, name or phone is
            // still empty, GetCustomerInfo refills the customer fields by reference, so these
            // fields on this object change as a side effect of printing.
            if (cid > -1)
            {
                PrintModule.AddData(ref lsttable, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line1"));
                if (caddr == string.Empty || cname == string.Empty || cphone == string.Empty)
                {
                    double tmpa = 0;
                    CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, tmpa);
                }
                // The address and "city,zip" lines print only for OrderType 0 and not under
                // CustInfoOnlyPhone. The address is first passed to FormatAddress with a Font
                // built from the DeliverAddress preset. The name follows for type 0, or for other
                // types when PrintCustomerForTogoWait is on; the phone prints whenever it is
                // non-empty.
                if (!caddr.Equals(string.Empty) && OrderType == 0 && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    Font tmpf = PrintModule.getFont(CNN.getPreFontName("check", "DeliverAddress"), CNN.getPreFontSize("check", "DeliverAddress"), CNN.getPreFontStyle("check", "DeliverAddress"));
                    PrintModule.AddData(ref lsttable, CNN.FormatAddress(tmpf,  caddr), CNN.getPreFontName("check", "DeliverAddress"), CNN.getPreFontSize("check", "DeliverAddress"), CNN.getPreFontStyle("check", "DeliverAddress"), CNN.getPreFontCenter("check", "DeliverAddress"));
                    PrintModule.AddData(ref lsttable, ccity + "," + czip, CNN.getPreFontName("check", "CityZip"), CNN.getPreFontSize("check", "CityZip"), CNN.getPreFontStyle("check", "CityZip"), CNN.getPreFontCenter("check", "CityZip"));
                }
                if (!CNN.boolConfig("CustInfoOnlyPhone") && !cname.Equals(string.Empty) && (OrderType == 0 || (OrderType > 0 && CNN.GetBoolean(CNN.getPreContent("PrintCustomerForTogoWait")))))
                {
                    PrintModule.AddData(ref lsttable, cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("check", "CustName"));
                }
                if (!cphone.Equals(string.Empty))
                    PrintModule.AddData(ref lsttable, cphone, CNN.getPreFontName("check", "phone"), CNN.getPreFontSize("check", "phone"), CNN.getPreFontStyle("check", "phone"), CNN.getPreFontCenter("check", "phone"));
                if (CNN.GetBoolean(CNN.getPreContent("printnote")) && cnote != null && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    if (!cnote.Equals(string.Empty))
                    {
                        // The note is cut into 24-character lines followed by the remainder. A
                        // 50-character note gives count1 2 and lines of 24, 24 and 2 characters. A
                        // 48-character note gives two full lines and then an empty remainder line.
                        // A note shorter than 24 characters prints whole in the else branch.
                        int count1 = (cnote.Length) / 24;
                        if (count1 > 0)
                        {
                            int i2 = 0;
                            for (; i2 < count1; i2++)
                            {
                                PrintDataString = cnote.Substring(i2 * 24, 24);
                                PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                            }
                            PrintDataString = cnote.Substring(i2 * 24, cnote.Length - i2 * 24);
                            PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                        }
                        else
                        {
                            PrintDataString = cnote;
                            PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                        }
                    }
                }
            }
            else
            {
                // Without a customer id, a typed-in name still prints as "Customer: " plus the
                // name for every order type except dine-in, after a spacer and a rule line.
                if ((cname != string.Empty) && (OrderType != 1 && !CNN.boolConfig("CustInfoOnlyPhone")))
                {
                    PrintModule.AddData(ref lsttable, " ", FontName[1], 12);
                    PrintModule.AddData(ref lsttable, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line2"));
                    PrintModule.AddData(ref lsttable, "Customer: " + cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("check", "CustName"));
                }
            }
            // With ReplaceWaiterWithCashierInCheck on and a payment recorded, the cashier of the
            // first payment row replaces the waiter line. emdatatable.Rows.Find needs that table
            // to have a primary key, and an id with no employee row prints the label with an empty
            // name. A blank cashierWaiterID leaves needwaiter true, so the waiter prints instead.
            bool needwaiter = true;
            if (CNN.boolConfig("ReplaceWaiterWithCashierInCheck") && unpaidtotal > 0.009 && tbPayDetail.Rows.Count > 0)
            {
                string wwid = tbPayDetail.Rows[0]["cashierWaiterID"].ToString().Trim();
                if (wwid.Length > 0)
                {
                    int tmpwid = Convert.ToInt32(wwid);
                    DataRow tr = CNN.emdatatable.Rows.Find(tmpwid);
                    string prtc = tr == null ? "" : tr["fname"].ToString() + " " + tr["lname"].ToString();
                    PrintModule.AddData(ref lsttable, "Cashier: " + prtc, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
                    needwaiter = false;
                }
            }
            // WaiterID -1 means no waiter. prtWaiterRole supplies the text placed before the name.
            if ((!(WaiterID == -1)) && needwaiter)
            {
                DataRow wr = CNN.emdatatable.Rows.Find(WaiterID);
                string prtw = wr == null ? "" : wr["fname"].ToString() + " " + wr["lname"].ToString();
                PrintModule.AddData(ref lsttable,
                    CNN.prtWaiterRole(WaiterID) + prtw,
                    CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
            }
            // The table line, plus the guest count when IfNeedHostFunction is on, prints only when
            // AppEdition is above 1. It applies to dine-in orders that went through table
            // selection, or to buffet orders (type 4) when HomeBuffetJumpTablePage is on.
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    PrintModule.AddData(ref lsttable, "Table: " + TableStr, CNN.getPreFontName("check", "table"), CNN.getPreFontSize("check", "table"), CNN.getPreFontStyle("check", "table"), CNN.getPreFontCenter("check", "table"));
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        PrintModule.AddData(ref lsttable, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("check", "person"), CNN.getPreFontSize("check", "person"), CNN.getPreFontStyle("check", "person"), CNN.getPreFontCenter("check", "person"));
                    }
                }
            }
            // For buffet orders the time since orderTime is measured against the server clock.
            // Within the first minute (Hours 0, Minutes at most 1) the full gBuffetTimeLimit
            // prints. When the elapsed minutes equal gBuffetWarningTime exactly, the remaining
            // minutes print, e.g. limit 90 and warning 75 give "Time Left: 15 minute(s)". Any
            // other elapsed time adds no line, and TimeSpan.Hours ignores whole days.
            if (OrderType == 4)
            {
                DateTime tmservertime = MainLib.GetServerDateTime();
                TimeSpan tmpspan = tmservertime - orderTime;
                if ( tmpspan.Hours == 0 && tmpspan.Minutes <= 1)
                {
                    PrintModule.AddData(ref lsttable, "Time Left: " + CNN.gBuffetTimeLimit + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                }
                else if ((tmpspan.Hours * 60 + tmpspan.Minutes) == CNN.gBuffetWarningTime)
                {
                    PrintModule.AddData(ref lsttable, "Time Left: " + (CNN.gBuffetTimeLimit - CNN.gBuffetWarningTime) + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                }
            }
            PrintModule.AddData(ref lsttable, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line3"));
            DataTable podt = new DataTable();
            // gblpackagerow is a class field rebuilt on every call. With both short-print options
            // on, detail rows are read fresh with GetOrderDetailInfo2; otherwise the rows already
            // held in podr are used.
            gblpackagerow = new ArrayList();
            //for package short combine same pacakge together
            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
            {
                CNN.GetOrderDetailInfo2(OrderID, ref podt);
                // if order uses split by amount , to avoid table is empty , read table from splitfrom order
                if (m == "1" && podt.Rows.Count == 0)
                {
                    CNN.GetOrderDetailInfo2(Convert.ToInt32(r), ref podt);
                }
                foreach (DataRow row in podt.Rows)
                {
                    gblpackagerow.Add(row);
                }
            }
            else
            {
                foreach (DataRow row in podr)
                {
                    gblpackagerow.Add(row);
                }
            }
            // totalnoofdishes sums the quantity of every row that passes the two skip checks at
            // the top of the loop, split-bag rows included, and feeds the optional "Total #" line.
            double totalnoofdishes = 0;

            int firstfontdishsize = CNN.intConfig("EnglishFontSizeInPackage");  //package line first font size
            // ChrPixnum is the character width passed to MenuPrintSet for each dish line:
            // PrintChrPix divided by the package font size, e.g. 480 / 12 = 40.
            int ChrPixnum = Convert.ToInt32(CNN.PrintChrPix / firstfontdishsize);
            int ChrPixnum1 = Convert.ToInt32(CNN.PrintChrPix / 12); //by scale dish line size
            int ChrPixnum2 = Convert.ToInt32(CNN.PrintChrPix / 12);  //specical line print and other
            PrintModule.AddData(ref lsttable, "TAG:Price Start.", FontName[1], 4);
            for (i = 0; i < gblpackagerow.Count; i++)
            {
                // Rows whose dish getDishNotPackPrt flags, and rows marked deleted, are skipped
                // before anything else. They add nothing to the quantity count and print no lines.
                string IsPackagePrinted = string.Empty;
                DataRow row = (DataRow)gblpackagerow[i];
                string pid = row["DishID"].ToString();

                if (CNN.getDishNotPackPrt(pid))
                    continue;
                if (CNN.GetBoolean(row["deleted"]))
                    continue;
                int dishIDindex = Convert.ToInt32(row["indexs"]);
                double quatity = Convert.ToDouble(row["quantity"]);
                totalnoofdishes += quatity;
                double price = Convert.ToDouble(row["dishprice"]);
                bool free = CNN.GetBoolean(row["freedish"]);
                double fee = Convert.ToDouble(row["fee"]);
                bool iscol = CNN.GetBoolean(row["Iscolor"]);
                // tmpString is the dish description. It decides, through IsScaleItem, whether the
                // quantity prefix is blanked. When it is non-empty, SetScalePrintString turns it
                // with quantity and price into an extra line under the dish.
                tmpString = CNN.get_DishDesc(pid);

                // get different language dish name

                string cndish = "";
                string endish = "";
                string onedish = "";
                CNN.get_DishName(pid, ref cndish, ref endish, ref onedish);
                // A row whose DishID equals CNN.splitbagid prints only its endish text at the
                // package font size, with no quantity, price or specials.
                if (pid == CNN.splitbagid)
                {
                    PrintModule.AddData(ref lsttable, endish, FontName[1], firstfontdishsize);
                    continue;
                }
                CNN.ishot(ref cndish);
                CNN.ishot(ref endish);
                CNN.ishot(ref onedish);
                cndish = cndish.Trim();
                // Sub-items get GlobalConstants.preStringOfSubItem in front of all three names and
                // set IsSubItem, which is passed to SpMenuPrintSet for this row's specials.
                if (CNN.isSubItem(pid))
                {
                    cndish = GlobalConstants.preStringOfSubItem + cndish;
                    endish = GlobalConstants.preStringOfSubItem + endish;
                    onedish = GlobalConstants.preStringOfSubItem + onedish;
                    IsSubItem = true;
                }
                else
                {
                    IsSubItem = false;
                }

                // When the second-to-last character of a name is ":", the colon and the last
                // character are cut off, e.g. "Rice:H" becomes "Rice". One-character names are
                // left alone, because the check needs at least two characters.
                if (endish.Length > 1)
                {
                    if (endish.Substring(endish.Length - 2, 1) == ":")
                        endish = endish.Substring(0, endish.Length - 2);
                }
                if (cndish.Length > 1)
                {
                    if (cndish.Substring(cndish.Length - 2, 1) == ":")
                        cndish = cndish.Substring(0, cndish.Length - 2);
                }
                if (onedish.Length > 1)
                {
                    if (onedish.Substring(onedish.Length - 2, 1) == ":")
                        onedish = onedish.Substring(0, onedish.Length - 2);
                }

                string fronchr = "";
                // The specials for this dish come from psdb, matched by order id and the row's
                // indexs value and ordered by addid. Their fee times count forms subtotal, e.g.
                // one at 1.50 plus two at 0.50 give 2.50.
                DataRow[] spdr = psdb.Select("oid=" + OrderID + " and DishIDindex=" + dishIDindex, "addid");
                double subtotal = 0;
                foreach (DataRow row1 in spdr)
                {
                    double feeitem = Convert.ToDouble(row1["subfee"]);
                    int itemitem = Convert.ToInt32(row1["item"]);
                    subtotal = subtotal + feeitem * itemitem;
                }
                // The item fee is price times quantity plus the fee column, minus the specials
                // subtotal when that is positive. For example, price 10, quantity 2, fee 1 and
                // specials 2.50 give 18.50.
                double itemfee = 0;
                if (CNN.GetBoolean(row["deleted"]))
                {
                    itemfee = 0;
                }
                else
                {
                    itemfee = price * quatity + fee;
                    if (subtotal > 0)
                    {
                        itemfee = price * quatity + fee - subtotal;
                    }
                }
                // fronchr is the quantity prefix. It is three spaces for a single dish when
                // Print1xFor1Dish is off, and for scale items. Otherwise it is the quantity
                // through rdstr, then AfterNumber and a space, e.g. quantity 2 gives "2" +
                // AfterNumber + " ".
                fronchr = ((quatity == 1 && !CNN.boolConfig("Print1xFor1Dish")) || CNN.IsScaleItem(tmpString)) ? "   " : (Globals.rdstr(quatity.ToString(), 5).Trim() + AfterNumber + " ");
                // feestr is "FREE" for free dishes. For split-by-amount orders the fee is followed
                // by "/" and count, e.g. 18.50 and count 3 give the fee, "/" and "3".
                // PackageNoDetailFee on delivery orders, and NoPrintZeroPrice on a fee of "0.00",
                // blank the price.
                string feestr = free ? "FREE" : ((m == "1") ? Globals.rdm(itemfee) + "/" + count.ToString().Trim() : Globals.rdm(itemfee));
                if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0)
                    feestr = "";
                if (CNN.boolConfig("NoPrintZeroPrice") && feestr.Trim() == "0.00")
                    feestr = "";
                if(CNN.GetBoolean(row["deleted"]))
                    feestr = (firlang == "1") ? ("(" + CNN.VoidedDishTagPrintCnText + ")") : ("(VOID)");
                // With QuantityPrintAfterPrice the quantity moves behind the price as "(x" and the
                // quantity and ")", added only when above 1, and the front prefix is emptied.
                if (CNN.boolConfig("QuantityPrintAfterPrice"))
                {
                    if (quatity > 1)
                        feestr = feestr + "(x" + Globals.rdstr(quatity.ToString(), 5).Trim() + ")"; 
                    fronchr = "";
                }
                // Each single-language branch prints the dish through MenuPrintSet with commas
                // removed by RemoveComma. The scale line follows when a description exists, and
                // then the specials via SpMenuPrintSet unless NotPrintSpecialInCheck is on. The
                // language number given to SpMenuPrintSet matches firlang (0, 1 or 3).
                if (firlang == "0")
                {
                    MenuPrintSet(fronchr, GlobalFunctions.RemoveComma(endish), feestr, ChrPixnum,
                        ref lsttable, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), iscol);
                    
                    if (tmpString != "")
                    {
                        PrintDataString = CNN.SetScalePrintString(tmpString, quatity, price);      //add for scale item
                        PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"));
                    }
                    if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                        SpMenuPrintSet(spdr, 0, IsSubItem,
                            ref lsttable, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), m, count);
                    
                }
                else if (firlang == "1")
                {
                    MenuPrintSet(fronchr, GlobalFunctions.RemoveComma(cndish), feestr, ChrPixnum,
                        ref lsttable, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), iscol);

                    if (tmpString != "")
                    {
                        PrintDataString = CNN.SetScalePrintString(tmpString, quatity, price);	//add for scale item
                        PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"));
                    }
					if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                        SpMenuPrintSet(spdr, 1, IsSubItem,
                            ref lsttable, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), m, count);
                }
                else if (firlang == "3")
                {
                    MenuPrintSet(fronchr, GlobalFunctions.RemoveComma(onedish), feestr, ChrPixnum,
                        ref lsttable, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), iscol);
                    
                    if (tmpString != "")
                    {
                        PrintDataString = CNN.SetScalePrintString(tmpString, quatity, price);      //add for scale item
                        PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"));
                    }
					if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                        SpMenuPrintSet(spdr, 3, IsSubItem,
                            ref lsttable, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), m, count);
                }
                else if (firlang == "2")
                {
                    // In two-language mode each dish prints twice. LangSeqPrint 1 puts the cndish
                    // line first and the endish line second, and any other value reverses them.
                    // The scale line sits between the two, and feestr is cleared before the second
                    // name, so the price appears only on the first line.
                    if (CNN.intConfig("LangSeqPrint") == 1)
                    {
                        if (CNN.GetBoolean(row["deleted"]))
                            feestr = "(" + CNN.VoidedDishTagPrintCnText + ")";
                        MenuPrintSet(fronchr, GlobalFunctions.RemoveComma(cndish), feestr, ChrPixnum,
                           ref lsttable, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), iscol);
                        if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                            SpMenuPrintSet(spdr, 1, IsSubItem,
                                ref lsttable, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), m, count);

                    }
                    else
                    {
                        if (CNN.GetBoolean(row["deleted"]))
                            feestr = "(VOID)";
                        MenuPrintSet(fronchr, GlobalFunctions.RemoveComma(endish), feestr, ChrPixnum,
                           ref lsttable, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), iscol);
                        if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                            SpMenuPrintSet(spdr, 0, IsSubItem,
                                ref lsttable, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), m, count);

                    }
                    if (tmpString != "")
                    {
                        PrintDataString = CNN.SetScalePrintString(tmpString, quatity, price);      //add for scale item
                        PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"));
                      
                    }
                    feestr = "";
                    if (CNN.intConfig("LangSeqPrint") == 1)
                    {
                        if (CNN.GetBoolean(row["deleted"]))
                            feestr = "(VOID)";
                        MenuPrintSet(fronchr, GlobalFunctions.RemoveComma(endish), feestr, ChrPixnum,
                           ref lsttable, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), iscol);
                        if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                            SpMenuPrintSet(spdr, 0, IsSubItem,
                                ref lsttable, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), m, count);

                    }
                    else
                    {
                        if (CNN.GetBoolean(row["deleted"]))
                            feestr = "(" + CNN.VoidedDishTagPrintCnText + ")";
                        MenuPrintSet(fronchr, GlobalFunctions.RemoveComma(cndish), feestr, ChrPixnum,
                           ref lsttable, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), iscol);
                        if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                            SpMenuPrintSet(spdr, 1, IsSubItem,
                                ref lsttable, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), m, count);
                    }
                }
            }
            PrintModule.AddData(ref lsttable, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line4"));

            string tmpStr = Globals.rdint(totalnoofdishes);
            if (CNN.GetBoolean(CNN.getPreContent("PrintTotalNo")))
            {
                TotalPrintSet("Total #", tmpStr, ref lsttable, CNN.getPreFontName("check", "PrintTotalNo"), CNN.getPreFontSize("check", "PrintTotalNo"), CNN.getPreFontStyle("check", "PrintTotalNo"), CNN.getPreFontCenter("check", "PrintTotalNo"));
            }

            // Sub Total prints the total field as it stands. Delivery, tax, discount, tip and
            // other charge follow as their own lines and are combined into realTotal below.
            tmpStr = Globals.rdm(total);
            TotalPrintSet("Sub Total", tmpStr, ref lsttable, CNN.getPreFontName("check", "SubTotal"), CNN.getPreFontSize("check", "SubTotal"), CNN.getPreFontStyle("check", "SubTotal"), CNN.getPreFontCenter("check", "SubTotal"));
            if (OrderType == 0 && dcharge > 0 && CNN.GetBoolean(CNN.getPreContent("DeliveryCostPrint")))
            {
                if (dcharge > 0)
                {
                    tmpStr = Globals.rdm(dcharge);
                    TotalPrintSet("Delivery Charge", tmpStr, ref lsttable, CNN.getPreFontName("check", "dCharge"), CNN.getPreFontSize("check", "dCharge"), CNN.getPreFontStyle("check", "dCharge"), CNN.getPreFontCenter("check", "dCharge"));
                }
            }
            if (taxtotal != 0)
            {
                tmpStr = Globals.rdm(taxtotal);
                // With CanadaTax the single tax total is split between GST and PST in proportion
                // to their rates. For example, taxtotal 13 with GstTax 0.05 and PstTax 0.08 prints
                // 5 and 8.
                if (CNN.boolConfig("CanadaTax"))
                {
                    tmpStr = Globals.rdm(taxtotal * CNN.GstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("GST TAX", tmpStr, ref lsttable, CNN.getPreFontName("check", "GSTTAX"), CNN.getPreFontSize("check", "GSTTAX"), CNN.getPreFontStyle("check", "GSTTAX"), CNN.getPreFontCenter("check", "GSTTAX"));
                    tmpStr = Globals.rdm(taxtotal * CNN.PstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("PST TAX", tmpStr, ref lsttable, CNN.getPreFontName("check", "PSTTAX"), CNN.getPreFontSize("check", "PSTTAX"), CNN.getPreFontStyle("check", "PSTTAX"), CNN.getPreFontCenter("check", "PSTTAX"));
                }
                else
                {
                    string lblname = "TAX";
                    // With IsPrintTaxPcent the label shows the rate to three decimals. It is
                    // OnlyTAX() times 100, or, when OnlyTAX returns 1111, taxtotal / total times
                    // 100, e.g. 8 / 100 gives "TAX(8.000%)".
                    if (CNN.boolConfig("IsPrintTaxPcent"))
                    {
                        double taxpcent = CNN.OnlyTAX() == 1111 ? Math.Round((taxtotal / total) * 100, 3) : Math.Round(CNN.OnlyTAX() * 100, 3);
                        lblname = "TAX" + "(" + Globals.StringFormat(taxpcent, "0.000") + "%)";
                    }
                    TotalPrintSet(lblname, tmpStr, ref lsttable, CNN.getPreFontName("check", "TAX"), CNN.getPreFontSize("check", "TAX"), CNN.getPreFontStyle("check", "TAX"), CNN.getPreFontCenter("check", "TAX"));
                }
            }
            // The discount prints as a negative amount, e.g. Discount 4 is passed to rdm as -4.
            // addPercentageDiscount adds text built from discountPercentage to the label.
            if (Discount != 0)
            {
                tmpStr = Globals.rdm(-Discount);
                TotalPrintSet("Discount" + addPercentageDiscount(discountPercentage), tmpStr, ref lsttable, CNN.getPreFontName("check", "Discount"), CNN.getPreFontSize("check", "Discount"), CNN.getPreFontStyle("check", "Discount"), CNN.getPreFontCenter("check", "Discount"));
            }
            // modify tip to follow discount to calculate
            tip = Math.Round((double)((total + dcharge) * tipRate), 2);
            // tip is total plus delivery charge at tipRate, rounded to cents, e.g. (40 + 5) x 0.15
            // = 6.75. The tip line prints when tipRate is positive and one of these holds: a
            // payment exists and PaidCheckTipOnlyPrintInPaymentType is off; nothing is paid and
            // UnpaidPackageCheckNotPrinrTip is off; or the order is dine-in with
            // DineInPackageChecktPrinrTip on.
            if (tipRate > 0 &&
                    (!CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType") && unpaidtotal > 0.009 || (!CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && unpaidtotal < 0.001) ||
                     (CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1))
                )
            {
                tmpStr = Globals.rdm(tip);
                TotalPrintSet(CNN.config("TextForTip"), tmpStr, ref lsttable, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            // OtherCharge prints only when it is positive and OtherChargeText is set. Otherwise
            // the field itself is set to 0, which also keeps it out of realTotal.
            if (OtherCharge > 0 && CNN.config("OtherChargeText").Length > 0)
            {
                tmpStr = Globals.rdm(OtherCharge);
                TotalPrintSet(CNN.config("OtherChargeText"), tmpStr, ref lsttable, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            else
            {
                OtherCharge = 0;
            }
            ChrPixnum2 = Convert.ToInt32(CNN.PrintChrPix / 9);
            // realTotal is total plus tax, delivery, tip and other charge, less Discount and
            // couponAmount, e.g. 40 + 3.20 + 5 - 4 - 0 + 6.75 + 0 = 50.95. The next condition
            // drops the tip. For paid amounts above 0.009 or below 0.001 it is the exact negation
            // of the tip-line condition above, so Total contains the tip just when that line was
            // allowed.
            double realTotal = (total + taxtotal + dcharge - Discount) - couponAmount + tip + OtherCharge;
            if ((CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType") && unpaidtotal > 0.009 || (CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && unpaidtotal < 0.001)) &&
                    !(CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1)
               )      //after paid,totalamount not include tip in check
                realTotal = (total + taxtotal + dcharge - Discount) - couponAmount + OtherCharge;

            tmpStr = Globals.rdm(realTotal);
            TotalPrintSet("Total", tmpStr, ref lsttable, CNN.getPreFontName("check", "Total"), CNN.getPreFontSize("check", "Total"), CNN.getPreFontStyle("check", "Total"), CNN.getPreFontCenter("check", "Total"));
            // PrintTipUnderTotal repeats the tip after the Total line, except for dine-in orders
            // under DineInPackageChecktPrinrTip.
            if (CNN.boolConfig("PrintTipUnderTotal") &&
                  tip > 0.009 &&
                  !(CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1)
                )
            {
                tmpStr = Globals.rdm(tip);
                TotalPrintSet(CNN.config("TextForTip"), tmpStr, ref lsttable, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            PrintModule.AddData(ref lsttable, "TAG:Price End.", FontName[1], 4);
            bool ifhasgiftpaydetail = false;
            bool ifhaspayfrontdetail = false;
            // The whole payment section is skipped under SamplePrintTotalList, which also kept
            // unpaidtotal at 0.
            if (!CNN.boolConfig("SamplePrintTotalList"))
            {
                if (!CNN.boolConfig("SavePayAmountAndChange"))
                {
                    // With SavePayAmountAndChange off, the payment just taken is shown from
                    // thisPayAmount and thisChange. The block is skipped when thisPayAmount equals
                    // the open balance realTotal - unpaidtotal exactly, and Change prints only
                    // when above 0.001.
                    if (thisPayAmount > 0.001 && thisPayAmount != realTotal - unpaidtotal)       //this is paid status
                    {
                        PrintModule.AddData(ref lsttable, "TAG:Price Start.", FontName[1], 4);
                        if (!CNN.boolConfig("NoPrintPaymentInCheck"))
                        {
                            tmpStr = Globals.rdm(thisPayAmount);
                            TotalPrintSet("Payment", tmpStr, ref lsttable, CNN.getPreFontName("check", "Payment"), CNN.getPreFontSize("check", "Payment"), CNN.getPreFontStyle("check", "Payment"), CNN.getPreFontCenter("check", "Payment"));
                        }

                        if (thisChange > 0.001)
                        {
                            tmpStr = Globals.rdm(thisChange);
                            TotalPrintSet("Change", tmpStr, ref lsttable, CNN.getPreFontName("check", "Change"), CNN.getPreFontSize("check", "Change"), CNN.getPreFontStyle("check", "Change"), CNN.getPreFontCenter("check", "Change"));
                        }
                        PrintModule.AddData(ref lsttable, "TAG:Price End.", FontName[1], 4);
                    }
                }
                // add code for paid orders
                if (unpaidtotal > 0.001)
                {
                    for (i = 0; i < tbPayDetail.Rows.Count; i++)
                    {
                        // Each payment row prints "Paid by" with the shashpayment name and Amount
                        // plus Tip. When the tip exceeds 0.01 an "(Inc Tip:" note follows, e.g.
                        // Amount 30 and Tip 5 print 35 with a note of 5. Rows totalling 0.001 or
                        // less print nothing. With SavePayAmountAndChange on, the stored tendered
                        // amount and change print under the row when change is positive.
                        double tmpPayAmount = Convert.ToDouble(tbPayDetail.Rows[i]["Amount"]) + Convert.ToDouble(tbPayDetail.Rows[i]["Tip"]);
                        double tmpTip = Convert.ToDouble(tbPayDetail.Rows[i]["Tip"]);
                        int tmpPayType = Convert.ToInt32(tbPayDetail.Rows[i]["paymenttype"]);
                        int tmpInvoiceID = Convert.ToInt32(tbPayDetail.Rows[i]["InvoiceID"]);
                        double Addi_tmpPayAmount = 0;
                        double Addi_tmpPayChange = 0;
                        if (CNN.boolConfig("SavePayAmountAndChange"))
                        {
                            Addi_tmpPayAmount = Convert.ToDouble(tbPayDetail.Rows[i]["PayAmount"]);
                            Addi_tmpPayChange = Convert.ToDouble(tbPayDetail.Rows[i]["PayChange"]);
                        }

                        if (tmpPayAmount > 0.001)
                        {
                            PrintModule.AddData(ref lsttable, "TAG:Price Start.", FontName[1], 4);
                            tmpStr = Globals.rdm(tmpPayAmount);
                            if (tmpTip > 0.01)
                                tmpStr = Globals.rdm(tmpPayAmount) + "(Inc Tip:" + Globals.rdm(tmpTip).Trim() + ")";

                            TotalPrintSet("Paid by " + CNN.shashpayment[tmpPayType].Trim(), tmpStr, ref lsttable, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

                            if ((Addi_tmpPayChange > 0) && CNN.boolConfig("SavePayAmountAndChange"))
                            {
                                TotalPrintSet("Payment", Globals.rdm(Addi_tmpPayAmount), ref lsttable, CNN.getPreFontName("check", "Payment"), CNN.getPreFontSize("check", "Payment"), CNN.getPreFontStyle("check", "Payment"), CNN.getPreFontCenter("check", "Payment"));
                                TotalPrintSet("Change", Globals.rdm(Addi_tmpPayChange), ref lsttable, CNN.getPreFontName("check", "Change"), CNN.getPreFontSize("check", "Change"), CNN.getPreFontStyle("check", "Change"), CNN.getPreFontCenter("check", "Change"));
                            }
                            PrintModule.AddData(ref lsttable, "TAG:Price End.", FontName[1], 4);
                            // For payment types below 5 with TerminalPayWithAcctNo on, the stored
                            // account number is decrypted with TripleDES. Anything longer than
                            // four characters is shown as twelve X characters and its last four,
                            // and shorter values print as they are. An expiry date line follows
                            // when TerminalPayWithExpDate is on and a date is stored.
                            if (CNN.boolConfig("TerminalPayWithAcctNo") && tmpPayType < 5)
                            {
                                string accnum = CNN.getTermPayAcctNo(tmpInvoiceID);
                                if (accnum.Length > 0)
                                {
                                    TripleDES DES = new TripleDES();
                                    accnum = DES.Decrypt(accnum).Trim();
                                    if (accnum.Length > 0)
                                    {
                                        if (accnum.Length > 4)
                                            accnum = "XXXXXXXXXXXX" + accnum.Substring(accnum.Length - 4);
                                        TotalPrintSet("(Account Number:" + accnum + ")", "",
                                            ref lsttable, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                        if (CNN.boolConfig("TerminalPayWithExpDate"))
                                        {
                                            string expdate = CNN.getTermPayExpDate(tmpInvoiceID);
                                            if (expdate.Length > 0)
                                            {
                                                TotalPrintSet("(Exp Date:" + expdate + ")", "",
                                                    ref lsttable, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                            }
                                        }
                                    }
                                }
                            }
                            // With PrintGiftBalanceInCheck on, type 6 rows add the sale and
                            // balance strings when either is non-empty. The two flags set below
                            // record whether any printed payment was type 6 or type 5; they decide
                            // the gift tip slip and whether the tip guide is skipped.
                            if (CNN.boolConfig("PrintGiftBalanceInCheck") && tmpPayType == 6)
                            {
                                string tmpAccAmount = CNN.getGiftBalance(tmpInvoiceID);
                                string tmpSaleAmount = CNN.getGiftSale(tmpInvoiceID);
                                if (tmpAccAmount.Length > 0 || tmpSaleAmount.Length > 0)
                                {
                                    TotalPrintSet("(Gift Sale:" + tmpSaleAmount + " Balance:" + tmpAccAmount + ")", "",
                                        ref lsttable, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                }
                            }
                            if (tmpPayType == 6)
                                ifhasgiftpaydetail = true;
                            if (tmpPayType == 5)
                                ifhaspayfrontdetail = true;
                        }
                    }
                }
                // Unpaid Balance prints for an existing order not marked paid when realTotal
                // exceeds the amount paid by more than 0.001, e.g. 50.95 - 30 = 20.95.
                // NotPrintUnpaidBalance suppresses it.
                if (!isNewOrder && !orderPaid && realTotal - unpaidtotal > 0.001 && !CNN.boolConfig("NotPrintUnpaidBalance"))      //paid some amount of this order
                {
                    tmpStr = Globals.rdm(realTotal - unpaidtotal);
                    TotalPrintSet("Unpaid Balance", tmpStr, ref lsttable, CNN.getPreFontName("check", "Unpaid"), CNN.getPreFontSize("check", "Unpaid"), CNN.getPreFontStyle("check", "Unpaid"), CNN.getPreFontCenter("check", "Unpaid"));
                }
                PrintModule.AddData(ref lsttable, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line5"));
            }
            if (CNN.boolConfig("IfNeedHostFunction"))
            {
                // With the host and party features on, a dine-in party of at least
                // DineInPartyNumberOfPeople guests with a positive tip gets a two-line gratuity
                // notice naming that threshold.
                if (CNN.boolConfig("DineInPartyFunction") && iTotalCustomer >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1 && tip > 0.00)
                {
                    PrintModule.AddData(ref lsttable, "Gratuity Include For Parties", CNN.getPreFontName("check", "message1"), CNN.getPreFontSize("check", "message1"), CNN.getPreFontStyle("check", "message1"), CNN.getPreFontCenter("check", "message1"));
                    PrintDataString = "Of " + CNN.config("DineInPartyNumberOfPeople") + " or More,auto-gratuity added";
                    PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "message2"), CNN.getPreFontSize("check", "message2"), CNN.getPreFontStyle("check", "message2"), CNN.getPreFontCenter("check", "message2"));
                }
            }
            // The tip area prints for a gift payment under EnableSetGiftTipAfterPaid, or when the
            // PrintTipsInCheck preset is on. The gift case first adds "Tip:" and "Total:" lines
            // ending in eight underscores. cdfz is characters per line at the creditTip font size,
            // e.g. 480 / 12 = 40, and rdstr is given cdfz minus the underscore length.
            if ((CNN.boolConfig("EnableSetGiftTipAfterPaid") && ifhasgiftpaydetail) || CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")))       // need print tip part?
            {

                if ((CNN.boolConfig("EnableSetGiftTipAfterPaid") && ifhasgiftpaydetail))   //print tip slip
                {
                    PrintModule.AddData(ref lsttable, " ", FontName[1], 10);
                    int cdfz = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
                    string signnote = "________";
                    PrintDataString = Globals.rdstr("Tip:  ", cdfz - signnote.Length) + signnote;
                    PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));
                    PrintModule.AddData(ref lsttable, " ", FontName[1], 10);

                    signnote = "________";
                    PrintDataString = Globals.rdstr("Total:", cdfz - signnote.Length) + signnote;
                    PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
                }
                // The empty branch skips the tip guide and signature when NotPrintTipInCashReceipt
                // is on and a type 5 payment was printed.
                if (CNN.boolConfig("NotPrintTipInCashReceipt") && ifhaspayfrontdetail)      //need not print tips
                {
                }
                else
                {
                    PrintModule.AddData(ref lsttable, "Tip Guide:", CNN.getPreFontName("check", "message4"), CNN.getPreFontSize("check", "message4"), CNN.getPreFontStyle("check", "message4"), CNN.getPreFontCenter("check", "message4"));  // return to left margin
                    string[] tipnums = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    PrintDataString = "";
                    string dot = " ";
                    if (tipnums.Length > 3)
                        dot = "";
                    for (i = 0; i < tipnums.Length; i++)
                    {
                        PrintDataString += tipnums[i] + "%=" + dot + Globals.rdm(Math.Round((double)realTotal * 0.01 * Convert.ToDouble(tipnums[i]) + 0.0001, 2)).Trim();
                        if (i < tipnums.Length - 1)
                            PrintDataString += ";" + dot;
                    }
                    PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));

                    PrintModule.AddData(ref lsttable, " ", FontName[1], 10);
                    // The signature line prints only on copy 1. NoLineOnCashReceiptSignature
                    // replaces the underline with blank space ending in a dot.
                    if (PrintCheckNum == 1)
                    {
                        PrintModule.AddData(ref lsttable, " ", FontName[1], 10);
                        if (CNN.boolConfig("NoLineOnCashReceiptSignature"))
                        {
                            PrintModule.AddData(ref lsttable, "Signature:" + "                  .", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));  //center---right margin
                        }
                        else
                        {
                            PrintModule.AddData(ref lsttable, "Signature:" + " _________________", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));  //center---right margin
                        }
                    }

                }
            }
            // Copy 1 is labelled the merchant copy when CheckPrintCount is 2 and gets a blank line
            // otherwise. Any other copy number gets the customer-copy label.
            if (PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    PrintDataString = "***  MERCHANT COPY  ***";
                }
                else
                {
                    PrintDataString = " ";
                }
            }
            else
            {
                PrintDataString = "***  customer  COPY  ***";
            }
            PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));

            // The footer message is specialtext2 for OrderType 0 and specialtext for every other
            // type, skipped when blank after trimming.
            if (OrderType == 0)
            {
                PrintDataString = CNN.specialtext2.Trim();
            }
            else
            {
                PrintDataString = CNN.specialtext.Trim();
            }

            if (PrintDataString.Length > 0)
            {
                PrintModule.AddData(ref lsttable, PrintDataString, CNN.getPreFontName("check", "message3"), CNN.getPreFontSize("check", "message3"), CNN.getPreFontStyle("check", "message3"), CNN.getPreFontCenter("check", "message3"));
            }
            // As at the top, the loop runs BlankNoInCheckBottom + 1 times, so a setting of 0 still
            // adds one blank line before the normal blank line and the dotted cut line.
            for (i = 0; i <= CNN.intConfig("BlankNoInCheckBottom"); i++)
            {
                PrintModule.AddData(ref lsttable, " ", FontName[1], 4);
            }
            PrintModule.AddData(ref lsttable, " ", FontName[1]);
            PrintModule.AddData(ref lsttable, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));

            // The finished table is handed to PrintDateToDB with SessID, the checkprinter setting
            // and the same printtime printed in the header.
            CNN.PrintDateToDB(lsttable, SessID, CNN.checkprinter, printtime);
        }		//	End of Check_Printer
    }

}  //End of NameSpace
