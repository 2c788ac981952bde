/*
 * Builds a restaurant check (guest bill) as rows of text and font settings, then sends them to a
 * printer port. A single method walks the order from top to bottom. It adds the header, order
 * type, customer and staff lines, and one or more lines for each dish. It then adds the subtotal,
 * tax, discount, tip, total, payment history and footer. Each piece is appended in turn to the
 * print table returned by the print module; the row order is the order on paper. Layout choices
 * come from config flags and from per-element font settings stored under the "check" and "credit"
 * keys. Order data comes from fields of the partial class that are set elsewhere, such as OrderID,
 * total, taxtotal and podr.
 */
using System;
using System.IO.Ports;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace NorraRo

{
    public partial class PrintNoDriver
    {
        /// <summary>
        /// Adds rows to ProTb strictly top to bottom, so moving a block moves it on the printed
        /// check. PrinterPort is used only at the end, when the finished table is handed to
        /// CNN.PrintData. Amounts such as total, taxtotal, dcharge, Discount and tipRate must
        /// already be set on the instance before this is called.
        /// </summary>
        private void Check_Printer(string PrinterPort)
        {
            // Computed later from the subtotal plus delivery charge. It is also used after the
            // totals block to decide the party-gratuity message.
            double tipamount = 0;
            // ProTb collects every printed row; each AddData or helper call below receives it by
            // ref and appends one or more rows.
            DataTable ProTb = Common.PrintModule.getTbPrint();
            string s = ""; string txt = ""; bool IsSubItem = false;
            // Kept at zero with an empty table unless earlier payments are looked up, so later
            // checks such as Rows.Count and the paid-row loop see nothing to print.
            double orderPaidAmount = 0;
            DataTable orderPaidDt = new DataTable();
            // With SamplePrintTotalList on, no payment history is read, and the whole payment
            // section further down is skipped as well.
            if (!CNN.boolConfig("SamplePrintTotalList")) //Select 'unpaid order' list when print 'check' has paid amount
            {
                orderPaidAmount = CNN.getOrderPaidAmount(OrderID);
            }
            // Amounts below 0.009 count as unpaid, so a leftover fraction of a cent does not
            // trigger the invoice lookup.
            if (orderPaidAmount > 0.009) //Select out the pay invoices of the order.
            {
                orderPaidDt = CNN.getOrderPaidDt(OrderID);
            }

            #region Split pay
            string SplitMode = CNN.SplitMode(OrderID); //Split Mode, 0-By Dish,1-By amount
            // An empty SplitFrom means the order was not split off another one, so the order
            // itself is treated as the source of the split.
            string SplitFrom = CNN.SplitFrom(OrderID); if (SplitFrom == "") SplitFrom = OrderID.ToString();
            // One-based position used in split labels and in the "price/index" text. For example,
            // if SplitNum returns 2, the check prints "[3] orders" or "12.00/3".
            int thisOrderIndex = CNN.SplitNum(Convert.ToInt32(SplitFrom)) + 1;
            #endregion

            // The loop runs from 0 through the configured count inclusive, so a setting of 2 gives
            // three small blank rows. A fixed fourth blank row follows.
            for (int i = 0; i <= CNN.intConfig("BlankNoInCheckTop"); i++)
            {
                Common.PrintModule.AddData(ref ProTb, " ", FontName[1], 4);
            }

            Common.PrintModule.AddData(ref ProTb, " ", FontName[1], 4);
            Common.PrintModule.AddData(ref ProTb, CNN.resname, CNN.getPreFontName("check", "resname"), CNN.getPreFontSize("check", "resname"), CNN.getPreFontStyle("check", "resname"), CNN.getPreFontCenter("check", "resname"));
            if (CNN.resname2 != "") Common.PrintModule.AddData(ref ProTb, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));
            // The address, fax and email block is skipped only when CheckNotPrtRestNameAddr is on.
            // Fax and email are still dropped one by one when they are empty.
            if(!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                Common.PrintModule.AddData(ref ProTb, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref ProTb, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref ProTb, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
            }
            Common.PrintModule.AddData(ref ProTb, " ", FontName[1]);
            s = printtime.ToString();
            // The default DateTime.ToString form is replaced by the 12-hour string only when
            // 12HoursFormat is on.
            if (CNN.boolConfig("12HoursFormat")) s = CNN.GetDateTimeStr12(printtime);
            Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));

            String printLanguage = CNN.getPreContent("PrintCheckLanguage");
            // Holds every language of an order-type name in one string, joined by the configured
            // separator. For a value like "X|Y" with "|" as the separator, third-language printing
            // keeps "Y" and every other mode keeps "X". With no separator found, the whole string
            // is kept.
            String ordertypeCn = CNN.OrdertypesCn[OrderType]; int separatorIndex;
            if (CNN.Lang3 && CNN.boolConfig("ThirdLanguagePrintCheck"))
            {
                // Third-language printing overrides the PrintCheckLanguage setting. From here on
                // every language branch keys off printLanguage "3".
                printLanguage = "3";  separatorIndex = ordertypeCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (separatorIndex != -1) ordertypeCn = ordertypeCn.Substring(separatorIndex + 1);
            }
            else
            {
                separatorIndex = ordertypeCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (separatorIndex != -1) ordertypeCn = ordertypeCn.Substring(0, separatorIndex);
            }
            
            // Only language "0" uses the English order-type list; every other value uses the
            // trimmed ordertypeCn text. With TodaysIDincheck on, today's number and SplitChr are
            // appended.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                s = (printLanguage == "0" ? CNN.OrdertypesEn[OrderType] : ordertypeCn) + "   #" + TodaysID.ToString().Trim() + SplitChr;
                // Dine-in orders (type 1) drop the "#" number unless DineInTypeOrderNo is on.
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo"))) {
                    s = printLanguage == "0" ? CNN.OrdertypesEn[OrderType] : ordertypeCn;
                }
            }
            else {
                s = printLanguage == "0"? CNN.OrdertypesEn[OrderType] : ordertypeCn;
            }
            // A negative total with EnableReturnOrder on replaces the whole order-type text with
            // the translated "Return Order" label, still followed by today's number when
            // TodaysIDincheck is on.
            if (total < 0 && CNN.boolConfig("EnableReturnOrder")) s = CNN.funcLang("Return Order") + (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")) ? "   #" + TodaysID.ToString().Trim() + SplitChr : "");

            // The trailing true is passed only when NeedPrintColor is on and TOGOPrintBlack is
            // off. In every other case the same row is added without it.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack")) {
                    Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"),true);
                } else {
                    Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }
            // Only amount splits ("1") get a label. The source order shows how many orders it was
            // split into, and each split-off order shows the source's today's number.
            if (SplitMode == "1")
            {
                if (OrderID == Convert.ToInt32(SplitFrom)) s = "(Split by Amount to [" + thisOrderIndex + "] orders)";
                else s = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(SplitFrom)) + ")";
                Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("check", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"),true);
            }
            // A customer id above -1 means a customer record is attached. Without one, the else
            // branch can still print a bare name for non-dine-in orders.
            if ((cid > -1))
            {
                Common.PrintModule.AddData(ref ProTb, CNN.EscLine, CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("check", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"));
                // The street address and city/zip lines print only for order type 0, and only when
                // CustInfoOnlyPhone is off. The address is first reshaped by FormatAddress using
                // the actual DeliverAddress font.
                if ((!caddr.Equals(string.Empty) && (OrderType == 0 && !CNN.boolConfig("CustInfoOnlyPhone"))))
                {
                    Font fnt = Common.PrintModule.getFont(CNN.getPreFontName("check", "DeliverAddress"), CNN.getPreFontSize("check", "DeliverAddress"), CNN.getPreFontStyle("check", "DeliverAddress"));
                    Common.PrintModule.AddData(ref ProTb, CNN.FormatAddress(fnt, caddr), CNN.getPreFontName("check", "DeliverAddress"), CNN.getPreFontSize("check", "DeliverAddress"), CNN.getPreFontStyle("check", "DeliverAddress"), CNN.getPreFontCenter("check", "DeliverAddress"));
                    Common.PrintModule.AddData(ref ProTb, ccity + "," + czip, CNN.getPreFontName("check", "CityZip"), CNN.getPreFontSize("check", "CityZip"), CNN.getPreFontStyle("check", "CityZip"), CNN.getPreFontCenter("check", "CityZip"));
                }
                // The name prints for type 0 orders, and for other types only when
                // PrintCustomerForTogoWait is on. The phone line below ignores CustInfoOnlyPhone
                // and prints whenever a phone is present.
                if (!CNN.boolConfig("CustInfoOnlyPhone") && !cname.Equals(string.Empty) && (OrderType == 0 || (OrderType > 0 && CNN.GetBoolean(CNN.getPreContent("PrintCustomerForTogoWait")))))
                {
                    Common.PrintModule.AddData(ref ProTb, cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("check", "CustName"));
                }
                if (!cphone.Equals(string.Empty)) Common.PrintModule.AddData(ref ProTb, cphone, CNN.getPreFontName("check", "phone"), CNN.getPreFontSize("check", "phone"), CNN.getPreFontStyle("check", "phone"), CNN.getPreFontCenter("check", "phone"));
                if (CNN.GetBoolean(CNN.getPreContent("printnote")) && cnote != null && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    if (!cnote.Equals(string.Empty))
                    {
                        // Wraps the note into fixed 24-character rows. A 50-character note gives
                        // fullLines = 2: rows cover characters 0–23 and 24–47, and the remainder
                        // row holds 48–49. If the length is an exact multiple of 24, the remainder
                        // call adds an empty string.
                        int fullLines = cnote.Length / 24; int p;
                        if (fullLines > 0)
                        {
                            for (p = 0; p < fullLines ; p++)
                            {
                                s = cnote.Substring(p * 24, 24);
                                Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                            }
                            // After the loop p equals fullLines, so this takes whatever follows
                            // the last full 24-character slice.
                            s = cnote.Substring(p * 24, cnote.Length - p * 24);
                            Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                        }
                        else
                        {
                            s = cnote;
                            Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                        }
                    }
                }
            }
            else
            {
                // Dine-in (type 1) never gets this line. A larger blank row and a separator come
                // before "Customer:".
                if (cname != string.Empty && OrderType != 1 && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    Common.PrintModule.AddData(ref ProTb, " ", FontName[1], 12);
                    Common.PrintModule.AddData(ref ProTb, CNN.EscLine, CNN.getPreFontName("check", "line2"), CNN.getPreFontSize("check", "line2"), CNN.getPreFontStyle("check", "line2"), CNN.getPreFontCenter("check", "line2"));
                    Common.PrintModule.AddData(ref ProTb, "Customer: " + cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("check", "CustName"));
                }
            }
            bool noWaiter = true;
            // With ReplaceWaiterWithCashierInCheck on and a payment on file, the cashier from the
            // first paid invoice row is printed instead of the waiter. An empty cashierWaiterID
            // leaves noWaiter true, so the waiter line still prints.
            if (CNN.boolConfig("ReplaceWaiterWithCashierInCheck") && orderPaidAmount > 0.009 && orderPaidDt.Rows.Count > 0)
            {
                var cashierString = orderPaidDt.Rows[0]["cashierWaiterID"].ToString().Trim();
                if (cashierString.Length > 0)
                {
                    var cashierID = Convert.ToInt32(cashierString);
                    // Rows.Find looks up emdatatable by its primary key. An unknown id gives a
                    // null row and an empty name, so the "Cashier:" label prints with no name
                    // after it.
                    DataRow cashierRow = CNN.emdatatable.Rows.Find(cashierID);
                    string cashirName = cashierRow == null ? "" : cashierRow["fname"].ToString() + " " + cashierRow["lname"].ToString();
                    Common.PrintModule.AddData(ref ProTb, "Cashier: " + cashirName, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
                    noWaiter = false;
                }
            }
            // A WaiterID of -1 means no waiter; the role prefix from prtWaiterRole comes before
            // the name.
            if (WaiterID != -1 && noWaiter)
            {
                DataRow wRow = CNN.emdatatable.Rows.Find(WaiterID);
                string wName = wRow == null ? "" : wRow["fname"].ToString() + " " + wRow["lname"].ToString();
                Common.PrintModule.AddData(ref ProTb, CNN.prtWaiterRole(WaiterID) + wName, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
            }

            // Tables print for dine-in unless table selection is skipped, and for type 4 only when
            // HomeBuffetJumpTablePage is on. In both cases AppEdition must be above 1.
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || //Table
                (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage"))) //Home Buffet for tableID
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    Common.PrintModule.AddData(ref ProTb, "Table: " + TableStr, CNN.getPreFontName("check", "table"), CNN.getPreFontSize("check", "table"), CNN.getPreFontStyle("check", "table"), CNN.getPreFontCenter("check", "table"));
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        Common.PrintModule.AddData(ref ProTb, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("check", "person"), CNN.getPreFontSize("check", "person"), CNN.getPreFontStyle("check", "person"), CNN.getPreFontCenter("check", "person"));
                    }
                }
            }

            // The time-left line prints only at two moments. Within the first minute after
            // orderTime it shows the full limit. When elapsed whole minutes (hours × 60 + minutes)
            // equal gBuffetWarningTime exactly, it shows limit minus warning. For example, with a
            // 90 limit and 75 warning at 75 minutes elapsed, it prints 15. At any other time
            // nothing is added.
            if (OrderType == 4)//Buffet Time
            {
                DateTime now = MainLib.GetServerDateTime();
                var tsofTheOrder = now - orderTime;
                if (tsofTheOrder.Hours == 0 && tsofTheOrder.Minutes <= 1)
                {
                    Common.PrintModule.AddData(ref ProTb, "Time Left: " + CNN.gBuffetTimeLimit + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                }
                else if (tsofTheOrder.Hours * 60 + tsofTheOrder.Minutes == CNN.gBuffetWarningTime)
                {
                    Common.PrintModule.AddData(ref ProTb, "Time Left: " + (CNN.gBuffetTimeLimit - CNN.gBuffetWarningTime) + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                }
            }
            Common.PrintModule.AddData(ref ProTb, CNN.EscLine, CNN.getPreFontName("check", "line3"), CNN.getPreFontSize("check", "line3"), CNN.getPreFontStyle("check", "line3"), CNN.getPreFontCenter("check", "line3"));
            // gblpackagerow is rebuilt on every call, so dish rows from an earlier check do not
            // carry over.
            DataTable orderDetailDb = new DataTable();
            gblpackagerow = new ArrayList();
            // Short package printing reads fresh detail rows from the database. Otherwise the rows
            // already held in podr are used.
            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
            {
                CNN.GetOrderDetailInfo2(OrderID, ref orderDetailDb); //read order list
                // An amount-split order may have no dish rows of its own, so the dishes of the
                // source order are read instead.
                if(SplitMode == "1" && orderDetailDb.Rows.Count == 0)
                {
                    CNN.GetOrderDetailInfo2(Convert.ToInt32(SplitFrom), ref orderDetailDb); //read order list
                }
                foreach (DataRow detailRow in orderDetailDb.Rows)
                {
                    gblpackagerow.Add(detailRow);
                }
            }
            else
            {
                foreach (DataRow detailRow in podr)
                {
                    gblpackagerow.Add(detailRow);
                }
            }
            // PrintedQuantity adds up the quantity of every non-deleted row that is not marked
            // not-to-print, including split-bag rows, and feeds the "Total #" line.
            double PrintedQuantity = 0; double tprice;
            int fontsizepac = CNN.intConfig("EnglishFontSizeInPackage");
            // Characters per dish row, from printer pixel width divided by the package font size.
            // For example, 576 / 12 gives 48. It is passed to MenuPrintSet as the row width.
            int lenpac = Convert.ToInt32(CNN.PrintChrPix / fontsizepac);
            for (int i = 0; i < gblpackagerow.Count; i++)
            {
                txt = string.Empty;
                DataRow drDishInfo = (DataRow)gblpackagerow[i];
                string dishid = drDishInfo["DishID"].ToString();
                // Dishes flagged by getDishNotPackPrt are skipped before anything is counted or
                // printed.
                if (CNN.getDishNotPackPrt(dishid)) continue;
                // Deleted rows are left out entirely: no row, no quantity and no price.
                if (!CNN.GetBoolean(drDishInfo["deleted"]))
                {
                    var DishIDindex = Convert.ToInt32(drDishInfo["indexs"]);
                    double quantity = Convert.ToDouble(drDishInfo["quantity"]);
                    // Added before the split-bag check, so a split-bag row still counts toward
                    // "Total #".
                    PrintedQuantity += quantity;
                    double dprice = Convert.ToDouble(drDishInfo["dishprice"]);
                    Boolean IsFree = CNN.GetBoolean(drDishInfo["freedish"]);
                    double fee = Convert.ToDouble(drDishInfo["fee"]);
                    Boolean IsColor = CNN.GetBoolean(drDishInfo["Iscolor"]);
                    s = CNN.get_DishDesc(dishid);
                    string nameCn = ""; string nameEn = ""; string name3 = "";
                    CNN.get_DishName(dishid, ref nameCn, ref nameEn, ref name3);

                    // The split-bag marker prints as its English name only, in the package font
                    // size, with no quantity, price or specials.
                    if (dishid == CNN.splitbagid)
                    {
                        Common.PrintModule.AddData(ref ProTb, nameEn, FontName[1], fontsizepac);
                        continue;
                    }

                    CNN.ishot(ref nameCn); CNN.ishot(ref nameEn); CNN.ishot(ref name3); nameCn = nameCn.Trim();

                    // Sub-items get GlobalConstants.preStringOfSubItem before every language's
                    // name. IsSubItem is reset for each row because it is declared outside the
                    // loop and is passed to SpMenuPrintSet.
                    if (CNN.isSubItem(dishid))
                    {
                        nameCn = GlobalConstants.preStringOfSubItem + nameCn; nameEn = GlobalConstants.preStringOfSubItem + nameEn; name3 = GlobalConstants.preStringOfSubItem + name3; IsSubItem = true;
                    }
                    else
                    {
                        IsSubItem = false;
                    }

                    // If the second-to-last character is ":", the last two characters are cut off.
                    // For example, "Noodle:x" becomes "Noodle". Names of one character or less are
                    // left alone.
                    if (nameEn.Length > 1) { if (nameEn.Substring(nameEn.Length - 2, 1) == ":") nameEn = nameEn.Substring(0, nameEn.Length - 2); } //trim the useless char ":"
                    if (nameCn.Length > 1) { if (nameCn.Substring(nameCn.Length - 2, 1) == ":") nameCn = nameCn.Substring(0, nameCn.Length - 2); }
                    if (name3.Length > 1) { if (name3.Substring(name3.Length - 2, 1) == ":") name3 = name3.Substring(0, name3.Length - 2); }

                    string qtyPrefix = "";
                    // Specials attached to this dish are matched by order id and the dish's index
                    // in the order, and sorted by addid so they print in the order they were
                    // added.
                    DataRow[] psdr = psdb.Select("oid=" + OrderID + " and DishIDindex=" + DishIDindex, "addid"); // sort by insert
                    double extraPrice = 0;
                    // extraPrice is the sum of subfee × item over all attached specials. For
                    // example, two rows of 1.50×1 and 0.50×2 give 2.50.
                    foreach (DataRow drx in psdr)
                    {
                        double subfee = Convert.ToDouble(drx["subfee"]);
                        int itemCount = Convert.ToInt32(drx["item"]);
                        extraPrice += subfee * itemCount;
                    }
                    if (CNN.GetBoolean(drDishInfo["deleted"]))
                    {
                        tprice = 0;
                    }
                    else
                    {
                        // Line price is unit price × quantity plus fee. When specials carry a
                        // positive extra total, that total is subtracted. For example, 10 × 2 + 1
                        // − 3 = 18.
                        tprice = dprice * quantity + fee;
                        if (extraPrice > 0) { tprice = (dprice * quantity) + fee - extraPrice; }
                    }

                    // A single unit (unless Print1xFor1Dish is on) or a scale item gets three
                    // spaces in place of a count. Otherwise the quantity is formatted by rdstr to
                    // width 5, trimmed and followed by AfterNumber; 2 gives "2" + AfterNumber + "
                    // ".
                    qtyPrefix = ((quantity == 1 && !CNN.boolConfig("Print1xFor1Dish")) || CNN.IsScaleItem(s)) ? "   " : Common.Globals.rdstr(quantity.ToString(), 5).Trim() + AfterNumber + " ";
                    // Free dishes show "FREE". On an amount-split check the price is followed by
                    // "/" and the split index, e.g. "18.00/3".
                    String priceText = IsFree ? "FREE" : (SplitMode == "1" ? Common.Globals.rdm(tprice) + "/" + thisOrderIndex.ToString().Trim() : Common.Globals.rdm(tprice));
                    // Delivery orders (type 0) with PackageNoDetailFee drop per-dish prices.
                    if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0) priceText = "";

                    // The "0.00" match is on the trimmed text, so it only drops prices that rdm
                    // formats as exactly zero.
                    if (CNN.boolConfig("NoPrintZeroPrice") && priceText.Trim() == "0.00") priceText = "";
                    if (CNN.GetBoolean(drDishInfo["deleted"])) priceText = printLanguage == "1" ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";

                    // With QuantityPrintAfterPrice, the count moves behind the price as "(x2)" and
                    // the leading quantity is removed. For one unit no count is printed at all.
                    if (CNN.boolConfig("QuantityPrintAfterPrice")) { if (quantity > 1) priceText = priceText + "(x" + Common.Globals.rdstr(quantity.ToString(), 5).Trim() + ")"; qtyPrefix = ""; }

                    #region language
                    // printLanguage picks the dish name. "0" is English, "1" the Chinese name, "3"
                    // the third name and "2" both names. Each name uses its own font keys, and the
                    // matching language code goes to SpMenuPrintSet for specials.
                    if (printLanguage == "0")
                    {
                        MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameEn), priceText, lenpac, ref ProTb, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), IsColor);
                        if (s != "") { s = CNN.SetScalePrintString(s, quantity, dprice); Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1")); }
                        if (!CNN.boolConfig("NotPrintSpecialInCheck")) SpMenuPrintSet(psdr, 0, IsSubItem, ref ProTb, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitMode, thisOrderIndex);
                    }
                    else if (printLanguage == "1")
                    {
                        MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameCn), priceText, lenpac, ref ProTb, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), IsColor);
                        if (s != "") { s = CNN.SetScalePrintString(s, quantity, dprice); Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1")); }
                        if (!CNN.boolConfig("NotPrintSpecialInCheck")) SpMenuPrintSet(psdr, 1, IsSubItem, ref ProTb, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitMode, thisOrderIndex);
                    }
                    else if (printLanguage == "3")
                    {
                        MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(name3), priceText, lenpac, ref ProTb, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), IsColor);
                        if (s != "") { s = CNN.SetScalePrintString(s, quantity, dprice); Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1")); }
                        if (!CNN.boolConfig("NotPrintSpecialInCheck")) SpMenuPrintSet(psdr, 3, IsSubItem, ref ProTb, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitMode, thisOrderIndex);
                    }
                    else if (printLanguage == "2")
                    {
                        // In both-languages mode, LangSeqPrint 1 prints the Chinese line first;
                        // any other value prints the English line first. Only the first line
                        // carries the price.
                        if (CNN.intConfig("LangSeqPrint") == 1)
                        {
                            if (CNN.GetBoolean(drDishInfo["deleted"])) priceText = "(" + CNN.VoidedDishTagPrintCnText + ")";
                            MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameCn), priceText, lenpac, ref ProTb, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), IsColor);
                            if (!CNN.boolConfig("NotPrintSpecialInCheck")) SpMenuPrintSet(psdr, 1, IsSubItem, ref ProTb, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitMode, thisOrderIndex);
                        }
                        else
                        {
                            if (CNN.GetBoolean(drDishInfo["deleted"])) priceText = "(VOID)";
                            MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameEn), priceText, lenpac, ref ProTb, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), IsColor);
                            if (!CNN.boolConfig("NotPrintSpecialInCheck")) SpMenuPrintSet(psdr, 0, IsSubItem, ref ProTb, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitMode, thisOrderIndex);
                        }
                        // Here the scale description always uses the English special font and sits
                        // between the two name lines.
                        if (s != "") { s = CNN.SetScalePrintString(s, quantity, dprice); Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1")); }
                        // Clearing the price keeps the amount from appearing twice. Only the void
                        // tag is re-applied to the second name line.
                        priceText = "";
                        if (CNN.intConfig("LangSeqPrint") == 1)
                        {
                            if (CNN.GetBoolean(drDishInfo["deleted"])) priceText = "(VOID)";
                            MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameEn), priceText, lenpac, ref ProTb, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), IsColor);
                            if (!CNN.boolConfig("NotPrintSpecialInCheck")) SpMenuPrintSet(psdr, 0, IsSubItem, ref ProTb, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitMode, thisOrderIndex);
                        }
                        else
                        {
                            if (CNN.GetBoolean(drDishInfo["deleted"])) priceText = "(" + CNN.VoidedDishTagPrintCnText + ")";
                            MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameCn), priceText, lenpac, ref ProTb, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), IsColor);
                            if (!CNN.boolConfig("NotPrintSpecialInCheck")) SpMenuPrintSet(psdr, 1, IsSubItem, ref ProTb, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitMode, thisOrderIndex);
                        }
                    }
                    #endregion
                }
            }

            Common.PrintModule.AddData(ref ProTb, CNN.EscLine, CNN.getPreFontName("check", "line4"), CNN.getPreFontSize("check", "line4"), CNN.getPreFontStyle("check", "line4"), CNN.getPreFontCenter("check", "line4"));
            // rdint formats the summed quantity; it is printed only when PrintTotalNo is on.
            txt = Common.Globals.rdint(PrintedQuantity);
            if (CNN.GetBoolean(CNN.getPreContent("PrintTotalNo")))
            {
                TotalPrintSet("Total #", txt, ref ProTb, CNN.getPreFontName("check", "PrintTotalNo"), CNN.getPreFontSize("check", "PrintTotalNo"), CNN.getPreFontStyle("check", "PrintTotalNo"), CNN.getPreFontCenter("check", "PrintTotalNo"));
            }
            // Sub Total is the stored order total, not a sum of the prices printed above.
            // Split-index labels and removed specials do not change it.
            txt = Common.Globals.rdm(total);
            TotalPrintSet("Sub Total", txt, ref ProTb, CNN.getPreFontName("check", "SubTotal"), CNN.getPreFontSize("check", "SubTotal"), CNN.getPreFontStyle("check", "SubTotal"), CNN.getPreFontCenter("check", "SubTotal"));
            // The delivery charge line is limited to delivery orders (type 0) with a positive
            // charge and DeliveryCostPrint on.
            if (OrderType == 0 && dcharge > 0 && CNN.GetBoolean(CNN.getPreContent("DeliveryCostPrint")))
            {
                if (dcharge > 0) { txt = Common.Globals.rdm(dcharge); TotalPrintSet("Delivery Charge", txt, ref ProTb, CNN.getPreFontName("check", "dCharge"), CNN.getPreFontSize("check", "dCharge"), CNN.getPreFontStyle("check", "dCharge"), CNN.getPreFontCenter("check", "dCharge")); }
            }
            // A zero tax prints no tax line at all.
            if (taxtotal != 0) { txt = Common.Globals.rdm(taxtotal); if(CNN.boolConfig("CanadaTax")) {
                    // Canadian mode splits the one tax total by the GST and PST rates. For
                    // example, 13.00 with rates 0.05 and 0.08 prints GST 5.00 and PST 8.00.
                    txt = Common.Globals.rdm(taxtotal * CNN.GstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("GST TAX", txt, ref ProTb, CNN.getPreFontName("check", "GSTTAX"), CNN.getPreFontSize("check", "GSTTAX"), CNN.getPreFontStyle("check", "GSTTAX"), CNN.getPreFontCenter("check", "GSTTAX"));
                    txt = Common.Globals.rdm(taxtotal * CNN.PstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("PST TAX", txt, ref ProTb, CNN.getPreFontName("check", "PSTTAX"), CNN.getPreFontSize("check", "PSTTAX"), CNN.getPreFontStyle("check", "PSTTAX"), CNN.getPreFontCenter("check", "PSTTAX"));
                } else {
                    string taxString = "TAX";
                    if (CNN.boolConfig("IsPrintTaxPcent"))
                    {
                        // Otherwise OnlyTAX is a fraction shown as a percent with three decimals;
                        // 0.0825 prints "TAX(8.250%)". In the other branch the rate is derived, so
                        // 3.30 tax on a 40.00 total also gives 8.250.
                        double forPrintTaxRate = CNN.OnlyTAX() == 1111 ? Math.Round(taxtotal / total * 100, 3) : Math.Round(CNN.OnlyTAX() * 100, 3); //if taxRate is 1111, for  TaxDish tax not percent to total.
                        taxString = "TAX(" + Common.Globals.StringFormat(forPrintTaxRate, "0.000") + "%)";
                    }
                    TotalPrintSet(taxString, txt, ref ProTb, CNN.getPreFontName("check", "TAX"), CNN.getPreFontSize("check", "TAX"), CNN.getPreFontStyle("check", "TAX"), CNN.getPreFontCenter("check", "TAX"));
                }
            }
            // The discount is printed negated, so a stored 2.00 shows as -2.00.
            // addPercentageDiscount adds to the label text.
            if (Discount != 0) { txt = Common.Globals.rdm(-Discount); TotalPrintSet("Discount" + addPercentageDiscount(discountPercentage), txt, ref ProTb, CNN.getPreFontName("check", "Discount"), CNN.getPreFontSize("check", "Discount"), CNN.getPreFontStyle("check", "Discount"), CNN.getPreFontCenter("check", "Discount")); }
            
            // Tip is based on subtotal plus delivery charge, not tax. For example, (40 + 5) × 0.15
            // = 6.75.
            tipamount = Math.Round((total + dcharge) * tipRate, 2);
            bool printTip = tipRate > 0;
            // The tip line is dropped in two cases. One is when nothing is paid and
            // UnpaidPackageCheckNotPrinrTip is on. The other is when a payment of at least 0.001
            // exists, either with PaidCheckTipOnlyPrintInPaymentType on or when the paid amount is
            // between 0.001 and 0.009.
            if (CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType") || orderPaidAmount <= 0.009)
            {
                if (CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") || orderPaidAmount >= 0.001) printTip = false;
            }
            // Dine-in with DineInPackageChecktPrinrTip cancels the suppression above; the tip
            // prints whenever the rate is positive.
            if (CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1) printTip = tipRate > 0;
            if (printTip) { txt = Common.Globals.rdm(tipamount); TotalPrintSet(CNN.config("TextForTip"), txt, ref ProTb, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip")); }

            // OtherCharge is printed only with a positive value and a non-empty label. Otherwise
            // it is set to zero on the instance, so it adds nothing to the total below.
            if (OtherCharge > 0 && CNN.config("OtherChargeText").Length > 0) { txt = Common.Globals.rdm(OtherCharge); TotalPrintSet(CNN.config("OtherChargeText"), txt, ref ProTb, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip")); }
            else { OtherCharge = 0; }

            // Grand total = subtotal + tax + delivery − discount − coupon + tip + other charge.
            // For example, 40 + 3.30 + 5 − 2 − 0 + 6.75 + 0 = 53.05.
            double printTotalAmountCha = total + taxtotal + dcharge - Discount - couponAmount + tipamount + OtherCharge;
            // The tip is removed from the printed total under nearly the same rules that hide the
            // tip line, and is kept for dine-in when DineInPackageChecktPrinrTip is on. The
            // paid-history and tip-guide sections below use this figure.
            if (((CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType") && orderPaidAmount > 0.009) || (CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && orderPaidAmount < 0.001)) && !(CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1))
                printTotalAmountCha = total + taxtotal + dcharge - Discount - couponAmount + OtherCharge;
            txt = Common.Globals.rdm(printTotalAmountCha); TotalPrintSet("Total", txt, ref ProTb, CNN.getPreFontName("check", "Total"), CNN.getPreFontSize("check", "Total"), CNN.getPreFontStyle("check", "Total"), CNN.getPreFontCenter("check", "Total"));

            // PrintTipUnderTotal repeats the tip after Total. With tipRate above zero and the tip
            // line above also printed, it appears twice.
            if (CNN.boolConfig("PrintTipUnderTotal") && tipamount > 0.009 && !(CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1)) { txt = Common.Globals.rdm(tipamount); TotalPrintSet(CNN.config("TextForTip"), txt, ref ProTb, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip")); }

            // Both flags are set inside the paid-invoice loop and read later by the tip-guide
            // section. PrtPay_flg marks a type 6 (gift card) payment; the other marks a type 5
            // payment.
            bool PrtPay_flg = false, PrtTips_for_gift_card_flg = false;

            // The whole payment section runs only when SamplePrintTotalList is off, the same case
            // in which the paid amount was read.
            if (!CNN.boolConfig("SamplePrintTotalList"))//when having paid,show pay message. else show total only
            {
                if (CNN.boolConfig("SavePayAmountAndChange") == false)
                {
                    // A live payment is shown only when it differs from the remaining balance. For
                    // example, with total 50 and 20 already paid, paying 30 adds no lines, while
                    // paying 40 adds Payment 40.00 and Change 10.00 (when thisChange exceeds
                    // 0.001).
                    if (thisPayAmount > 0.001 && thisPayAmount != printTotalAmountCha - orderPaidAmount)
                    {
                        if (!CNN.boolConfig("NoPrintPaymentInCheck"))
                        {
                            txt = Common.Globals.rdm(thisPayAmount); TotalPrintSet("Payment", txt, ref ProTb, CNN.getPreFontName("check", "Payment"), CNN.getPreFontSize("check", "Payment"), CNN.getPreFontStyle("check", "Payment"), CNN.getPreFontCenter("check", "Payment"));
                        }
                        if (thisChange > 0.001) { txt = Common.Globals.rdm(thisChange); TotalPrintSet("Change", txt, ref ProTb, CNN.getPreFontName("check", "Change"), CNN.getPreFontSize("check", "Change"), CNN.getPreFontStyle("check", "Change"), CNN.getPreFontCenter("check", "Change")); }
                    }
                }
                if (orderPaidAmount > 0.001)
                {
                    for (int itempCount = 0; itempCount < orderPaidDt.Rows.Count; itempCount++)
                    {
                        // Each paid invoice prints its amount plus tip. A 20.00 amount with a 3.00
                        // tip shows "23.00(Inc Tip:3.00)"; tips of 0.01 or less are not called
                        // out.
                        double payedOnePrintAmount = Convert.ToDouble(orderPaidDt.Rows[itempCount]["Amount"]) + Convert.ToDouble(orderPaidDt.Rows[itempCount]["Tip"]);
                        double payedOneTip = Convert.ToDouble(orderPaidDt.Rows[itempCount]["Tip"]);
                        // paymenttype indexes CNN.shashpayment for the "Paid by" label, so it must
                        // fall inside that array.
                        int payment_flg = Convert.ToInt32(orderPaidDt.Rows[itempCount]["paymenttype"]);
                        int invoiceID = Convert.ToInt32(orderPaidDt.Rows[itempCount]["InvoiceID"]);
                        double payAmount = 0; double changeAmount = 0;
                        if (CNN.boolConfig("SavePayAmountAndChange"))
                        {
                            payAmount = Convert.ToDouble(orderPaidDt.Rows[itempCount]["PayAmount"]);
                            changeAmount = Convert.ToDouble(orderPaidDt.Rows[itempCount]["PayChange"]);
                        }
                        if (payedOnePrintAmount > 0.001)
                        {
                            txt = Common.Globals.rdm(payedOnePrintAmount);
                            if (payedOneTip > 0.01) txt = Common.Globals.rdm(payedOnePrintAmount) + "(Inc Tip:" + Common.Globals.rdm(payedOneTip).Trim() + ")";
                            TotalPrintSet("Paid by " + CNN.shashpayment[payment_flg].Trim(), txt, ref ProTb, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                            // When pay amount and change are stored per invoice, each invoice with
                            // positive change gets its own Payment and Change rows under its "Paid
                            // by" line.
                            if (changeAmount > 0 && CNN.boolConfig("SavePayAmountAndChange")) {
                                TotalPrintSet("Payment", Common.Globals.rdm(payAmount), ref ProTb, CNN.getPreFontName("check", "Payment"), CNN.getPreFontSize("check", "Payment"), CNN.getPreFontStyle("check", "Payment"), CNN.getPreFontCenter("check", "Payment"));
                                TotalPrintSet("Change", Common.Globals.rdm(changeAmount), ref ProTb, CNN.getPreFontName("check", "Change"), CNN.getPreFontSize("check", "Change"), CNN.getPreFontStyle("check", "Change"), CNN.getPreFontCenter("check", "Change"));
                            }
                            // Only payment types below 5 get an account line, and only with
                            // TerminalPayWithAcctNo on.
                            if (CNN.boolConfig("TerminalPayWithAcctNo") && payment_flg < 5)
                            {
                                string accountNumber = CNN.getTermPayAcctNo(invoiceID);
                                if (accountNumber.Length > 0)
                                {
                                    // The stored account number is decrypted and trimmed. Anything
                                    // longer than four characters is printed as twelve X's plus
                                    // the last four characters; four or fewer print as they are.
                                    var tripleDES = new TripleDES(); 
                                    accountNumber = tripleDES.Decrypt(accountNumber).Trim();
                                    if (accountNumber.Length > 0)
                                    {
                                        if (accountNumber.Length > 4) { accountNumber = "XXXXXXXXXXXX" + accountNumber.Substring(accountNumber.Length - 4); }
                                        TotalPrintSet("(Account Number:" + accountNumber + ")", "", ref ProTb, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                        if (CNN.boolConfig("TerminalPayWithExpDate"))
                                        {
                                            string expDate = CNN.getTermPayExpDate(invoiceID);
                                            if (expDate.Length > 0)
                                            {
                                                TotalPrintSet("(Exp Date:" + expDate + ")", "", ref ProTb, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                            }
                                        }
                                    }
                                }
                            }
                            // The gift card line prints when either the sale or the balance text
                            // is non-empty; an empty one still shows its label.
                            if (CNN.boolConfig("PrintGiftBalanceInCheck") && payment_flg == 6)//Gift Card
                            {
                                string balaStr = CNN.getGiftBalance(invoiceID);
                                string inputStr = CNN.getGiftSale(invoiceID);
                                if (balaStr.Length > 0 || inputStr.Length > 0)
                                {
                                    TotalPrintSet("(Gift Sale:" + inputStr + " Balance:" + balaStr + ")", "", ref ProTb, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                }
                            }

                            if (payment_flg == 6) PrtPay_flg = true; 
                            if (payment_flg == 5) PrtTips_for_gift_card_flg = true;
                        }
                    }
                }

                // The remaining balance prints only for an order that is neither new nor fully
                // paid, and only when more than 0.001 is still owed. For example, 53.05 − 20.00
                // prints 33.05.
                if (isNewOrder == false && orderPaid == false && (printTotalAmountCha - orderPaidAmount) > 0.001)
                {
                    txt = Common.Globals.rdm(printTotalAmountCha - orderPaidAmount);
                    TotalPrintSet("Unpaid Balance", txt, ref ProTb, CNN.getPreFontName("check", "Unpaid"), CNN.getPreFontSize("check", "Unpaid"), CNN.getPreFontStyle("check", "Unpaid"), CNN.getPreFontCenter("check", "Unpaid"));
                }
                Common.PrintModule.AddData(ref ProTb, CNN.EscLine, CNN.getPreFontName("check", "line5"), CNN.getPreFontSize("check", "line5"), CNN.getPreFontStyle("check", "line5"), CNN.getPreFontCenter("check", "line5"));
            }

            #region Party gratuity
            // The party notice needs host and party functions on, dine-in, at least the configured
            // number of guests and a positive tip. The guest threshold in the text is read again
            // from config as raw text.
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && iTotalCustomer >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1)
            {
                if (tipamount > 0)
                {
                    Common.PrintModule.AddData(ref ProTb, "Gratuity Include For Parties", CNN.getPreFontName("check", "message1"), CNN.getPreFontSize("check", "message1"), CNN.getPreFontStyle("check", "message1"), CNN.getPreFontCenter("check", "message1"));
                    s = "Of " + CNN.config("DineInPartyNumberOfPeople") + " or More,auto-gratuity added";
                    Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "message2"), CNN.getPreFontSize("check", "message2"), CNN.getPreFontStyle("check", "message2"), CNN.getPreFontCenter("check", "message2"));
                }
            }
            #endregion

            // This section runs when a gift card payment was found with EnableSetGiftTipAfterPaid
            // on, or when PrintTipsInCheck is on. Only the first case adds the blank Tip and Total
            // lines for writing in.
            if ((CNN.boolConfig("EnableSetGiftTipAfterPaid") && PrtPay_flg) || CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")))
            {
                if (CNN.boolConfig("EnableSetGiftTipAfterPaid") && PrtPay_flg)
                {

                    Common.PrintModule.AddData(ref ProTb, " ", FontName[1], 10);
                    // Characters per line for the credit tip font. The width passed to rdstr is
                    // charsPerLine minus the eight-character blank, so label and blank together
                    // stay within that count.
                    int charsPerLine = Convert.ToInt32((CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip")));
                    string tipBlank = "________";
                    s = Common.Globals.rdstr("Tip:  ", charsPerLine - tipBlank.Length) + tipBlank;
                    Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));
                    Common.PrintModule.AddData(ref ProTb, " ", FontName[1], 10);
                    string totalBlank = "________";
                    s = Common.Globals.rdstr("Total:", charsPerLine - totalBlank.Length) + totalBlank;
                    Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
                }
                // The tip guide is skipped only when a type 5 payment was found and
                // NotPrintTipInCashReceipt is on.
                if(CNN.boolConfig("NotPrintTipInCashReceipt") && PrtTips_for_gift_card_flg) { } 
                else { 
                    Common.PrintModule.AddData(ref ProTb, "Tip Guide:", CNN.getPreFontName("check", "message4"), CNN.getPreFontSize("check", "message4"), CNN.getPreFontStyle("check", "message4"), CNN.getPreFontCenter("check", "message4"));
                    string[] tipPercents = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    s = ""; string percentGap = " ";
                    // With more than three percentages the spaces after "=" and ";" are dropped so
                    // the line stays shorter.
                    if (tipPercents.Length > 3) percentGap = "";

                    for (int i = 0; i < (tipPercents.Length); i++)
                    {
                        // Each amount is the grand total × percent / 100, rounded to cents. For
                        // 53.05 at 15% this is 7.9575 → 7.96. The added 0.0001 pushes exact
                        // half-cent values up, because Math.Round on its own rounds them to the
                        // even cent.
                        s = s + tipPercents[i] + "%=" + percentGap + Common.Globals.rdm(Math.Round(printTotalAmountCha * 0.01 * Convert.ToDouble(tipPercents[i]) + 0.0001, 2)).Trim();
                        if (i < (tipPercents.Length - 1)) s = s + ";" + percentGap;
                    }

                    Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));
                    Common.PrintModule.AddData(ref ProTb, " ", FontName[1], 10);

                    // The signature line is added only on the first copy;
                    // NoLineOnCashReceiptSignature swaps the underline for spaces.
                    if (PrintCheckNum == 1)
                    {
                        Common.PrintModule.AddData(ref ProTb, " ", FontName[1], 10);
                        if (CNN.boolConfig("NoLineOnCashReceiptSignature"))
                        {
                            Common.PrintModule.AddData(ref ProTb, "Signature:                  .", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                        } else {
                            Common.PrintModule.AddData(ref ProTb, "Signature: _________________", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                        }
                    }
                }
            }

            // The first copy is labeled merchant only when two copies are configured, and is
            // otherwise a blank row. Any other PrintCheckNum is labeled as the customer copy.
            if (PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    s = "***  MERCHANT COPY  ***";
                }
                else
                {
                s = " ";
                }
            }
            else
            {
                s = "***  customer  COPY  ***";
            }
            Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));
            // Delivery orders (type 0) use specialtext2 as the footer message and all other types
            // use specialtext. An empty message adds no row.
            if (OrderType == 0)
            {
                s = CNN.specialtext2.Trim();
            }
            else
            {
                s = CNN.specialtext.Trim();
            }
            if (s.Length > 0)
            {
                Common.PrintModule.AddData(ref ProTb, s, CNN.getPreFontName("check", "message3"), CNN.getPreFontSize("check", "message3"), CNN.getPreFontStyle("check", "message3"), CNN.getPreFontCenter("check", "message3"));
            }
            // As at the top, the loop is inclusive, so a setting of N adds N + 1 small blank rows.
            for (int i = 0; i <= CNN.intConfig("BlankNoInCheckBottom"); i++)
            {
                Common.PrintModule.AddData(ref ProTb, " ", FontName[1], 4);
            }

            Common.PrintModule.AddData(ref ProTb, " ", FontName[1]);
            Common.PrintModule.AddData(ref ProTb, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));
            Common.PrintModule.AddData(ref ProTb, " ", FontName[1], 4);
            // Sends the finished table to the given port; nothing reaches the printer until this
            // call.
            CNN.PrintData(PrinterPort, ProTb);
        }
    }
}
