/*
 * Prints one page of an income report for the window st..et by drawing text lines onto the print
 * Graphics, with every CNN.writeLine2e call moving the shared yPos down. It lists orders from
 * mydatatable by order type 0 to 4, then per-cashier cash from catable, then per-section sales
 * with tax worked out from sectionTable. It then queries the database for recorded tax, unpaid
 * subtotals, negative invoice amounts, voided invoices and deleted dishes, and adds the history
 * tables when isHistory is set and history reporting is on. Fields such as totaldchageamount,
 * AllPSC and the terminal totals are reset here and built up while printing, so the summary lines
 * depend on the earlier sections running first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using CommonBase;
using NorraRo.Properties;

namespace NorraRo
{
    public partial class frmIncomeReport : NorraRo.frmReport
    {
        /// <summary>
        /// Draws the whole report in this one handler call. typetotals, subtotals, tiptotals,
        /// totaldiscount, totalCouponAmount, allincometotal and the gift card figures are read here
        /// but must already be filled before printing starts.
        /// </summary>
        protected override void PrintDocument2_PrintPage(Object sender, PrintPageEventArgs e)
        {
            // Columns are lined up by padding strings to fixed character counts with rdstr and
            // format widths. A font with equal-width characters keeps those columns aligned on
            // paper.
            Font fnt = new Font("GulimChe", 10.0F, CNN.font_Bold);
            string lin, lin2;
            float yPos = 0;
            float linesGot = 0;
            // topOfPage stays 0 and is passed unchanged to every writeLine2e call. yPos alone
            // carries the drawing position from line to line.
            float topOfPage = 0;
            double myincome = 0;
            // These running totals are fields, so they are zeroed on each print. If the page is
            // rendered again, for example preview and then print, this stops the sums from
            // doubling.
            totaldchageamount = 0;
            double otherIncome = 0;
            string Line1;
            AllPSC = 0;
            TotalTeminalPayAmount = 0;
            TotalTeminalPayTips = 0;
             
            //Print the content on the page  
            CNN.writeLine2e(e.Graphics, CNN.resname, fnt, 1, topOfPage, ref yPos, false);
            CNN.writeLine2e(e.Graphics, "Income Report:", fnt, 1, topOfPage, ref yPos, false);
            // The print time is added only when the IncomeReportPrintCurrentTime setting is on.
            if (CNN.IncomeReportPrintCurrentTime)
            {
                CNN.writeLine2e(e.Graphics, "Current's Time: ", fnt, 1, topOfPage, ref yPos, false);
                CNN.writeLine2e(e.Graphics, DateTime.Now.ToString(), fnt, 1, topOfPage, ref yPos, false);
            }
            // st and et are printed as they are. The same values are also pasted into the SQL
            // queries below, so the header shows the exact window that was queried.
            CNN.writeLine2e(e.Graphics, "From " + st, fnt, 1, topOfPage, ref yPos, false);
            CNN.writeLine2e(e.Graphics, "To " + et, fnt, 2, topOfPage, ref yPos, false);
            // In sample mode, per-order detail lines and their column headers are left out. Only
            // headings and totals are printed.
            if (!IsSample)
            {
                CNN.writeLine2e(e.Graphics, "O#     Amount     PaymentType", fnt, 2, topOfPage, ref yPos, false);
            }
            // Covers order types 0 through 4. Each type gets a heading and its own filtered view
            // of mydatatable.
            for (int i = 0; i <= 4; i++)
            {
                CNN.writeLine2e(e.Graphics, CNN.Ordertypes(i), fnt, 1, topOfPage, ref yPos, false);
                DataView myview = new DataView(mydatatable);
                // For i = 2 the filter is "ordertype =2", a numeric comparison on the ordertype
                // column.
                myview.RowFilter = "ordertype =" + i;
                // ___order holds the last OrderID seen, so per-order values are counted once even
                // when an order has several rows. This only works if rows of the same order sit
                // next to each other in the view.
                int cnt = 0, ___order = 0;
                int myinvoiceid = 0;
                for (int j = 0; j <= myview.Count - 1; j++)
                {
                    DataRowView drv = myview[j];
                    int nextorderid = Convert.ToInt32(drv["OrderID"]);
                    double thisamount = Convert.ToDouble(drv["Amount"]);
                    double tip = Convert.ToDouble(drv["Tip"]);
                    double discount=Convert.ToDouble(drv["discount"]);
                    double coupon=Convert.ToDouble(drv["couponTotal"]);
                    int mypayment;
                    mypayment = Convert.ToInt32(drv["PaymentType"]);
                    myinvoiceid = Convert.ToInt32(drv["InvoiceID"]);
                    string Tterminal = "";
                    // Only payment types 1 to 4 are checked for terminal payment by invoice. A
                    // match tags the line "(T)" and adds the amount and tip to the terminal totals
                    // printed later.
                    if (mypayment > 0 && mypayment < 5)
                    {
                        if (CommonBase.CNN.getTerminalPayByInvoiceID(myinvoiceid))
                        {
                            Tterminal = "(T)";
                            TotalTeminalPayAmount += thisamount;
                            TotalTeminalPayTips += tip;
                        }
                        else
                            Tterminal = "";
                    }
                    else
                        Tterminal = "";
                    // Builds one order line: TodaysID padded to 6, then the amount with two
                    // decimals padded to 8, then the payment name looked up by its type code. For
                    // example, 12.5 paid by type 2 gives the ID, " $12.50" and the name for code
                    // 2.
                    lin = CNN.rdstr(drv["TodaysID"].ToString(), 6)
                        + " $" + CNN.rdstr( GlobalFunctions.StringFormat(thisamount,".00"),8) + "  "
                        + CNN.hashpayment[mypayment] + Tterminal;
                    if (!IsSample)
                    {
                        CNN.writeLine2e(e.Graphics, lin, fnt, 1, topOfPage, ref yPos, false);
                        // A discount line prints whenever the discount is non-zero, including
                        // negative values. A coupon line prints only when the coupon is positive.
                        if (discount != 0)
                        {
                            lin = "Discount:    $" + GlobalFunctions.StringFormat(discount, "0.00");
                            CNN.writeLine2e(e.Graphics, lin, fnt, 1, topOfPage, ref yPos, false);

                        }
                        if (coupon > 0)
                        {
                            lin = "Coupon:    $" + GlobalFunctions.StringFormat(coupon, "0.00");
                            CNN.writeLine2e(e.Graphics, lin, fnt, 1, topOfPage, ref yPos, false);
                        }
                    }
                    // Runs only on the first row of a new OrderID. With rows for orders 7, 7, 9:
                    // cnt ends at 2, and the delivery and service charges of order 7 are added
                    // only once.
                    if(___order != nextorderid)
                    {
                        cnt ++;
                        totaldchageamount += Convert.ToDouble(drv["dcharge"]);
                        ___order = nextorderid;
                        AllPSC += Convert.ToDouble(drv["servicecharge"]);
                    }
                }
                // typetotals[i] was computed before this method. The loop above does not add to
                // it.
                lin = CNN.rdstr(CNN.Orderenname[i] + " Total: ", 20) + CNN.rdm(typetotals[i]);
                CNN.writeLine2e(e.Graphics, lin, fnt, 1, topOfPage, ref yPos, false);
                // "Total Items" is the number of distinct orders of this type, not the number of
                // dishes.
                lin = CNN.rdstr("Total Items:", 20) + cnt;
                linesGot += cnt;
                CNN.writeLine2e(e.Graphics, lin, fnt, 2, topOfPage, ref yPos, false);

            }
            // For each cashier, prints cash sales and payout. Cash gift card sales print only when
            // positive. Amounts are right-aligned in 10 characters with a dollar sign.
            foreach (DataRow dr in catable.Rows)
            {
                lin = "Cashier # " + dr["id"].ToString() + ":";
                CNN.writeLine2e(e.Graphics, lin, fnt, 1, topOfPage, ref yPos, false);
                lin = "    : Cash Sales:  " + string.Format("{0,10:$0.00}", dr["total"]);
                CNN.writeLine2e(e.Graphics, lin, fnt, 1, topOfPage, ref yPos, false);
                if (Convert.ToDouble(dr["gifcardcash"]) > 0)
                {
                    lin = "    : Cash Gif Card:" + string.Format("{0,10:$0.00}", dr["gifcardcash"]);
                    CNN.writeLine2e(e.Graphics, lin, fnt, 1, topOfPage, ref yPos, false);
                }
                lin = "    : Cash Payout: " + string.Format("{0,10:$0.00}", dr["payout"]);
                CNN.writeLine2e(e.Graphics, lin, fnt, 1, topOfPage, ref yPos, false);
            }
            CNN.spe2e(e.Graphics, ref yPos);
            CNN.writeLine2e(e.Graphics, "Section:", fnt, 1, topOfPage, ref yPos, false);
            // dsectiontax adds up the computed section tax below. It is used later in the unpaid,
            // total tax and no-tax lines, so it must be reset first.
            dsectiontax = 0;
            for (int ss = 0; ss <= sectionTable.Rows.Count - 1; ss++)
            {
                double istax = 0, staxvalue = 0;
                if (Convert.ToBoolean(sectionTable.Rows[ss]["taxable"]))
                {
                    // A null taxtype becomes 100. That value falls to the default case, so such
                    // sections are taxed at CNN.TAX.
                    int thistaxtype = 100;
                    if (sectionTable.Rows[ss]["taxtype"] != DBNull.Value)
                    {
                        thistaxtype = Convert.ToInt32(sectionTable.Rows[ss]["taxtype"]);
                    }
                    // thistaxrate starts at CNN.TAX, so case 0 and the default case use the base
                    // rate in the after-discount adjustment.
                    double thistaxrate = CNN.TAX;
                    switch (thistaxtype)
                    {
                        case 0:
                            staxvalue = Convert.ToDouble(sectionTable.Rows[ss]["SectionSubTotal"]) * CNN.TAX;
                            break;
                        case 1:
                            staxvalue = Convert.ToDouble(sectionTable.Rows[ss]["SectionSubTotal"]) * CNN.TAX1;
                            thistaxrate = CNN.TAX1;
                            break;
                        case 2:
                            staxvalue = Convert.ToDouble(sectionTable.Rows[ss]["SectionSubTotal"]) * CNN.TAX2;
                            thistaxrate = CNN.TAX2;
                            break;
                        case 3:
                            staxvalue = Convert.ToDouble(sectionTable.Rows[ss]["SectionSubTotal"]) * CNN.TAX3;
                            thistaxrate = CNN.TAX3;
                            break;
                        default:
                            staxvalue = Convert.ToDouble(sectionTable.Rows[ss]["SectionSubTotal"]) * CNN.TAX;
                            break;
                    }
                    // When tax applies after discount, the tax on the section's discount is taken
                    // off and the result rounded to cents. The added 0.0001 pushes values sitting
                    // at a half cent upward, since Math.Round rounds halves to even. Example:
                    // subtotal 100, rate 0.08, discount for tax 10 gives 8 - 0.8 = 7.20.
                    if (CNN.IsTaxAfterDiscount)
                    {
                        staxvalue = Math.Round(staxvalue - Convert.ToDouble(sectionTable.Rows[ss]["SectionDiscountForTax"]) * thistaxrate + 0.0001, 2);
                    }


                }
                else
                    staxvalue = 0;

                // istax holds the section subtotal before tax, whatever its name suggests.
                istax = Convert.ToDouble(sectionTable.Rows[ss]["SectionSubTotal"]);

                // Section line: English and CnName names joined and padded to 24, then subtotal
                // plus tax, right-aligned in 8.
                Line1 = CNN.rdstr(
                            Convert.ToString(sectionTable.Rows[ss]["enname"])
                            + " " + Convert.ToString(sectionTable.Rows[ss]["CnName"]), 24)
                            + string.Format("{0,8}", CNN.rdm(istax + staxvalue));
                CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                Line1 = CNN.rdstr("TAX", 24) + string.Format("{0,9}", CNN.rdm(staxvalue));
                CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                // myincome adds up taxed section totals. dsectiontax separately keeps the computed
                // tax so it can be swapped out later.
                myincome += (istax + staxvalue);
                dsectiontax += staxvalue;
            }

            {
                // This one connection serves every query below. It is closed after the
                // deleted-dish query, and the rest of the report is printed from in-memory tables.
                IDbConnection mysqlconn = GlobalLib.InitDB(CNN.GetConnectionString());
                double totax = 0;
                {

                    // Unpaid orders are counted by default. When ReportIncludeUnpaid is off, the
                    // sum is limited to orders with PayStatus true.
                    string s = "select sum(tax) as totax from orders where taxable > 0 and  timstamp>=" + st + " and timstamp<" + et + "    ";
                    if (!CNN.ReportIncludeUnpaid)
                    {
                        s = "select sum(tax) as totax from orders where  taxable > 0 and timstamp>=" + st + " and timstamp<" + et + " and PayStatus =true    ";
                    }
                    GlobalLib.readdfill(mysqlconn, ref totax, s);
                    double subtotal2 = 0;
                    // subtotal2 is always the subtotal of unpaid taxable orders in the window,
                    // whatever the unpaid setting says.
                    s = "select sum(subtotal) as tosubtotal from orders where  taxable > 0 and timstamp>=" + st + " and timstamp<" + et + " and PayStatus =false    ";
                    GlobalLib.readdfill(mysqlconn, ref subtotal2, s);
                    // History order
                    if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                    {
                        // History tax is added only when isHistory is set and either
                        // AutoPostHistory or ReportIncludeHistory is on. The same pair of
                        // conditions guards every history query below.
                        if (isHistory)
                        {
                            double htax = 0;
                            s = "select sum(tax) as totax from ordershistory where taxable > 0 and  timstamp>=" + st + " and timstamp<" + et + "    ";
                            if (!CNN.ReportIncludeUnpaid)
                            {
                                s = "select sum(tax) as totax from ordershistory   where  taxable > 0 and  timstamp>=" + st + " and  timstamp<" + et + " and PayStatus =true    ";
                            }
                            GlobalLib.readdfill(mysqlconn, ref htax, s);
                            totax += htax;
                        }
                    }
                    {
                        // Replaces the computed section tax with the tax recorded on the orders.
                        // Example: sections total 108 with computed tax 8, and recorded tax 7.95,
                        // gives 107.95.
                        myincome = Math.Round(myincome - dsectiontax + totax, 2, MidpointRounding.ToEven);
                        // otherIncome is the part of the invoice total that the sections do not
                        // explain. Discounts and coupons are added back, and delivery and phone
                        // service charges are taken out. It prints only above 0.1 and when
                        // PrtOtherReport is on.
                        otherIncome = totalInvoiceAmount - myincome + totaldiscount + totalCouponAmount - totaldchageamount - AllPSC   ;
                        otherIncome = Math.Round(otherIncome, 2, MidpointRounding.ToEven);
                        // ' Not all tax can be calculat by the acctual paying tax, there is Sp dish with out tax
                        if (otherIncome > 0.1 && CNN.PrtOtherReport)
                        {
                            Line1 = "$" + CNN.rdstr("[Sp Dish/Other...] ", 20) + CNN.rdm(otherIncome);
                            CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                        }
                        // The unpaid line shows the unpaid subtotal plus the gap between recorded
                        // order tax and computed section tax. That gap is also printed as its TAX
                        // line.
                        if (subtotal2 > 0)
                        {
                            Line1 = CNN.rdstr("Other[UnPaid]", 24) + string.Format("{0,9}", CNN.rdm(subtotal2 + totax - dsectiontax));
                            CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                            Line1 = CNN.rdstr("TAX", 24) + string.Format("{0,9}", CNN.rdm(totax - dsectiontax));
                            CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                        }
                        Line1 = "-----------------------------------";
                        CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                    }
                    // Adds up every negative invoice amount, with no time window. The sign is
                    // flipped afterwards so invoiceValue holds a positive figure.
                    string s2 = "SELECT sum(Amount) as pvSum FROM invoice WHERE Amount < 0";
                    double invoiceValue = 0;
                    GlobalLib.readfill(mysqlconn, ref invoiceValue, s2);
                    // History
                    if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                    {
                        if (isHistory)
                        {
                            s2 = "SELECT sum(Amount) as pvSum FROM  invoicehistory  WHERE Amount < 0 ";
                            double hinvoiceValue = 0;
                            GlobalLib.readfill(mysqlconn, ref hinvoiceValue, s2);
                            invoiceValue += hinvoiceValue;
                        }
                    }
                    invoiceValue = -invoiceValue;
                    // Section sales here is myincome after the tax swap above. Tips are not part
                    // of it.
                    CNN.writeLine2e(e.Graphics, CNN.rdstr("Section Sales(Not  Tips):", 26) + CNN.rdm(myincome), fnt, 1, topOfPage, ref yPos, false);
                    {
                        // Discount and coupon totals are printed as negatives. The coupon line
                        // appears only when CouponVersion is above 0.
                        Line1 = CNN.rdstr("Total discount:", 24) + string.Format("{0,9}", CNN.rdm(-totaldiscount));
                        CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                        if (CNN.CouponVersion > 0)
                        {
                            Line1 = CNN.rdstr("Total Coupon Amount:", 24) + string.Format("{0,9}", CNN.rdm(-totalCouponAmount));
                            CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                        }

                        Line1 = CNN.rdstr("Total Tax:", 26) + CNN.rdm(dsectiontax);
                        CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                        // Matches the printed formula: section sales minus total discount minus
                        // total coupon amount.
                        Line1 = CNN.rdstr("Section Totals:", 26) + CNN.rdm(myincome - totaldiscount-totalCouponAmount);
                        CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                        CNN.writeLine2e(e.Graphics, "= Section Sale - discount - Coupon", fnt, 1, topOfPage, ref yPos, false);
                    }
                    CNN.spe2e(e.Graphics, ref yPos);
                    // Indexes in subtotals are payment type codes starting at 1, so index 0 is
                    // skipped. Types 1 to 5 and 7 include gift card payments made with that type.
                    // Type 6 also gets a line here and is printed again below as GiftCard
                    // Redeeming.
                    for (int i = 1; i <= subtotals.Length - 1; i++)
                    {
                        if (i <= 5 || i == 7)
                        {
                            // Amounts within a cent of zero are skipped. Both 0.01 and below -0.01
                            // print, but 0.005 does not.
                            if (subtotals[i] >= 0.01 || subtotals[i] < -0.01)
                            {
                                // Tips are left out of payment lines only when TermPayReportNoTips
                                // is on and creditcardpayment is off. The same rule applies in the
                                // else branch.
                                if (CNN.TermPayReportNoTips && !CNN.creditcardpayment)
                                    Line1 = CNN.rdstr
                                        ("Payment by " + CNN.hashpayment[i] + ": ", 26) + CNN.rdm(subtotals[i] + myGiftcardPayment[i]);
                                else
                                    Line1 = CNN.rdstr
                                        ("Payment by " + CNN.hashpayment[i] + ": ", 26) + CNN.rdm(subtotals[i] + tiptotals[i] + myGiftcardPayment[i]);
                                CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                            }
                        }
                        else
                        {
                            if (subtotals[i] >= 0.01 || subtotals[i] < -0.01)
                            {
                                if (CNN.TermPayReportNoTips && !CNN.creditcardpayment)
                                    Line1 = CNN.rdstr
                                    ("Payment by " + CNN.hashpayment[i] + ": ", 26) + CNN.rdm(subtotals[i]);
                                else
                                    Line1 = CNN.rdstr
                                    ("Payment by " + CNN.hashpayment[i] + ": ", 26) + CNN.rdm(subtotals[i] + tiptotals[i]);
                                CNN.writeLine2e(e.Graphics, Line1, fnt, 1, topOfPage, ref yPos, false);
                            }
                        }
                    }
                    CNN.spe2e(e.Graphics, ref yPos);
                    // gift card
                    CNN.writeLine2e(e.Graphics, CNN.rdstr("Gift Card Sales:", 26) + CNN.rdm(myGiftcardSale - myGiftcardRefund), fnt, 1, topOfPage, ref yPos, false);
                    // With card payment on, credit is split into posted and unposted. Each
                    // helper's string is appended as it is returned.
                    if (CNN.creditcardpayment)
                    {
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Credit(Posted):", 26) + getCreditPostAndTip(), fnt, 1, topOfPage, ref yPos, false);
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Credit(UnPost):", 26) + getCreditUnPostAndTip(), fnt, 1, topOfPage, ref yPos, false);
                    }
                    else
                    {
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Credit(Include Tip)", 26) + getCreditPostAndTip(), fnt, 1, topOfPage, ref yPos, false);
                    }

                    // The tip split into posted and unposted needs both creditcardpayment and
                    // IsMPS. Otherwise only the posted-tip helper's figure is shown.
                    if (CNN.creditcardpayment && CNN.IsMPS)
                    {
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Credit Tips(Posted):", 26) + getCreditPostTip(), fnt, 1, topOfPage, ref yPos, false);
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Credit Tips(UnPosted):", 26) + getCreditUnPostTip(), fnt, 1, topOfPage, ref yPos, false);
                    }
                    else
                    {
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Credit Tips:", 26) + getCreditPostTip(), fnt, 1, topOfPage, ref yPos, false);
                    }
                    CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Credit deli Charge:", 26) + getCreditPostdCharge(), fnt, 1, topOfPage, ref yPos, false);
                    // ' Show teminal Pay
                    if (TotalTeminalPayAmount > 0 || TotalTeminalPayTips > 0)
                    {
                        // Terminal totals come from the (T)-tagged orders above. They are appended
                        // as raw doubles, not through rdm, so they are not padded or formatted to
                        // two decimals.
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Teminal Credit Amount", 27) + TotalTeminalPayAmount, fnt, 1, topOfPage, ref yPos, false);
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Teminal Credit Tips:", 28) + TotalTeminalPayTips, fnt, 1, topOfPage, ref yPos, false);
                    }
                    CNN.writeLine2e(e.Graphics, new String('-', 35), fnt, 1, topOfPage, ref yPos, false);
                    // When TotalTips is below mytiptotal, the larger value is stored back into the
                    // field. The no-fee-tip sales line and the cash line below both use it.
                    if (CNN.PrtTotalSaleReport)
                    {
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Sales ", 26) + CNN.rdm(payamountTotal + myGiftcardSale - myGiftcardRefund), fnt, 1, topOfPage, ref yPos, false);
                        if (TotalTips < mytiptotal)
                            TotalTips = mytiptotal;
                        // Total sales less delivery charges and tips. Example: 500 paid plus 50
                        // gift card sales, minus 20 delivery and 40 tips, gives 490.
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Sales (No fee tip)",  26) + CNN.rdm(payamountTotal + myGiftcardSale - myGiftcardRefund - totaldchageamount - TotalTips),
                            fnt, 1, topOfPage, ref yPos, false);
                    }
                    CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Delivery Charge:", 26) + CNN.rdm(totaldchageamount), fnt, 1, topOfPage, ref yPos, false);
                    // Phone Service Charges
                    if (CNN.EnablePhoneServiceCharges && AllPSC>0)
                    {
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("Total PSC:",26)+CNN.rdm(AllPSC), fnt, 1, topOfPage, ref yPos, false);
                    }
                    // gift card pay
                    CNN.writeLine2e(e.Graphics, CNN.rdstr("GiftCard Redeeming:",26) +
                        CNN.rdm(subtotals[6] + tiptotals[6]), fnt ,1,topOfPage,ref yPos,false);
                    CNN.writeLine2e(e.Graphics, CNN.rdstr("Cash Payout:", 26) + CNN.rdm(myCashPayout), fnt, 1, topOfPage, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, new String('-', 35), fnt, 1, topOfPage, ref yPos, false);
                    // allincometotal is computed outside this method. The no-tax line subtracts
                    // the computed section tax dsectiontax, not the recorded order tax.
                    CNN.writeLine2e(e.Graphics, CNN.rdstr("Income(Include Tax): ",26) + CNN.rdm(allincometotal), fnt, 1, topOfPage, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, CNN.rdstr("##Total:(No Tax)",26) + CNN.rdm(allincometotal-dsectiontax), fnt, 1, topOfPage, ref yPos, false);
                    // The cash machine line prints only when its total is above one cent.
                    if (CashMachineTotal > 0.01)
                    {
                        CNN.writeLine2e(e.Graphics, CNN.rdstr("##Total:(Cash Machine)"
                            ,26)+ CNN.rdm(CashMachineTotal), fnt, 1, topOfPage, ref yPos, false);
                    }
                    // Adds the "total" column of the first cashiernum cashier rows. cashiernum
                    // must not be larger than catable.Rows.Count, or the row index throws.
                    double ttcashfee = 0;
                    // Every cashier row below cashiernum is summed into ttcashfee.
                    for (int k = 0; k < cashiernum; k++)
                    {
                        DataRow dr = catable.Rows[k];
                        ttcashfee += Convert.ToDouble(dr["total"]);
                    }
                    // Applies the larger of the two tip figures again, so it holds even when
                    // PrtTotalSaleReport skipped the earlier check.
                    if (TotalTips < mytiptotal)
                    {
                        TotalTips = mytiptotal;
                    }
                    
                    // Cash left after payout: cashier cash minus payout, delivery charges, phone
                    // service charges and tips. Example: 300 - 20 - 15 - 5 - 40 = 220.
                    CNN.writeLine2e(e.Graphics, CNN.rdstr("###Cash After Payout Tips: ",26) + CNN.rdm(ttcashfee - myCashPayout -totaldchageamount - AllPSC- TotalTips), fnt, 1, topOfPage, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, "= Cash-Cash Payout-Tips-DeliFee", fnt, 1, topOfPage, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Tips: ",26) + CNN.rdm(TotalTips), fnt, 1, topOfPage, ref yPos, false);
                    if (CNN.IfNeedHostFunction)
                    {
                        CNN.writeLine2e(e.Graphics, "Total persons: " + myPersonNums.ToString(), fnt, 1, topOfPage, ref yPos, false);
                    }
                    // Each unpaid order's remaining amount is subtotal plus Tax minus paidamount
                    // minus discount. Example: 20 + 1.60 - 10 - 2 gives 9.60.
                    if (CNN.PrtUnPaid)
                    {
                        double ttamount = 0, tttax = 0;
                        CNN.writeLine2e(e.Graphics, " ", fnt, 1, topOfPage, ref yPos, false);
                        CNN.writeLine2e(e.Graphics, "  ************************ ", fnt, 1, topOfPage, ref yPos, false);
                        CNN.writeLine2e(e.Graphics, "UNPAID ORDERS:", fnt, 1, topOfPage, ref yPos, false);
                        if (!IsSample)
                        {
                            CNN.writeLine2e(e.Graphics, "O#     Amount", fnt, 1, topOfPage, ref yPos, false);
                        }
                        foreach (DataRow urd in unchecktable.Rows)
                        {
                            {
                                double uamount = Convert.ToDouble(urd["subtotal"]) + Convert.ToDouble(urd["Tax"])
                                    - Convert.ToDouble(urd["paidamount"]) - Convert.ToDouble(urd["discount"]);
                                ttamount += uamount;
                                ttamount += tttax;
                                lin = CNN.rdstr(urd["TodaysID"].ToString(), 6) + " $" + CNN.rdstr(GlobalFunctions.StringFormat(uamount, ".00"), 8) + Convert.ToString(urd["Orderdate"]);
                                if (!IsSample)
                                {
                                    CNN.writeLine2e(e.Graphics, lin, fnt, 1, topOfPage, ref yPos, false);
                                }
                            }
                        }
                        // A blank spacer line goes before the total only when the unpaid total is
                        // positive.
                        if (ttamount > 0)
                        {
                            CNN.writeLine2e(e.Graphics, " ", fnt, 1, topOfPage, ref yPos, false);
                        }
                        CNN.writeLine2e(e.Graphics, "Total Unpaid Amount: " + CNN.rdm(ttamount).Trim(), fnt, 1, topOfPage, ref yPos, false);
                    }
                    CNN.writeLine2e(e.Graphics, "-----------------------------------", fnt, 1, topOfPage, ref yPos, false);
                    {
                        // select invoices voided; 
                        CNN.writeLine2e(e.Graphics, "Simple Voided Invoice Report: ", fnt, 1, topOfPage, ref yPos, false);
                        // query
                        {
                            // Selects voided invoices with positive amounts whose paytime falls in
                            // the window. With history on, it unions invoice and invoicehistory
                            // using IvColumns and IvColumnsh, so the two lists must match in count
                            // and order. The ORDER BY then sorts the combined result.
                            s = "select * from invoice where paytime>=" + st + " and paytime<" + et + " and voidflag = true and amount>0 order by InvoiceID";
                            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                            {
                                if (isHistory)
                                {
                                    s = "select " + IvColumns + " from invoice where invoice.paytime>=" + st + " and invoice.paytime<" + et + " and invoice.voidflag = true and invoice.amount>0 union select " + IvColumnsh + " from invoicehistory where invoicehistory.paytime>=" + st + " and invoicehistory.paytime<" + et + " and invoicehistory.voidflag = true and invoicehistory.amount>0   order by InvoiceID";
                                }
                            }
                            DataTable rdinvoice = new DataTable();
                            double voidAmounts = 0;
                            rdinvoice = GlobalLib.TableFill(mysqlconn, s, null );
                            // Selects dish rows flagged deleted = '1' whose parent order's
                            // TimStamp falls in the window. Rows are joined on OrderID and sorted
                            // by indexs.
                            s = "select d.*, o.TimStamp from orderdetails d, orders o where o.TimStamp>=" + st + " and o.TimStamp<" + et + " and d.deleted = '1' and d.OrderID = o.OrderID    order by indexs";
                            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                            {
                                if (isHistory)
                                {
                                    // The column lists name their tables in full. They are
                                    // rewritten to the d and dh aliases used in the FROM clauses,
                                    // so the union query resolves.
                                    string v1 = OdDetColumns.Replace("orderdetails.", "d.");
                                    string v2 = OdDetColumnsh.Replace("orderdetailshistory.", "dh.");
                                    s = "select " + v1 + ", o.TimStamp from orderdetails d, orders o where o.TimStamp>=" + st + " and o.TimStamp<" + et + " and d.deleted = '1' and d.OrderID = o.OrderID    union select " + v2 + ", oh.TimStamp from orderdetailshistory dh, ordershistory oh where oh.TimStamp>=" + st + " and oh.TimStamp<" + et + " and dh.deleted = '1' and dh.OrderID = oh.OrderID  order by indexs";
                                }
                            }

                            DataTable rdDish = new DataTable();
                            rdDish = GlobalLib.TableFill(mysqlconn, s, null);
                            mysqlconn.Close();

                            rdinvoice.TableName = "Invoice";
                            if (!IsSample)
                            {
                                CNN.writeLine2e(e.Graphics, "Invi# Ordid# Amount date/time", fnt, 1, topOfPage, ref yPos, false);
                            }
                            for (int i = 0; i <= rdinvoice.Rows.Count - 1; i++)
                            {
                                DataRow drw0 = rdinvoice.Rows[i];
                                // Voided invoice line: InvoiceID and OrderID padded to 4 each,
                                // amount to two decimals padded to 6, then paytime.
                                lin = CNN.rdstr(drw0["InvoiceID"].ToString(), 4) + 
                                    CNN.rdstr(drw0["OrderID"].ToString(),4)+ " $"
                                    + CNN.rdstr(GlobalFunctions.StringFormat(Convert.ToDouble(drw0["amount"]),".00"),6)
                                    + Convert.ToString(drw0["paytime"]);
                                if (!IsSample)
                                {
                                    CNN.writeLine2e(e.Graphics, lin, fnt, 1, topOfPage, ref yPos, false);
                                }
                                voidAmounts = voidAmounts + Convert.ToDouble(drw0["amount"]);
                            }
                            // Deleted dish lines use the same layout, with indexs in place of
                            // InvoiceID, dishprice as the amount and the order's TimStamp as the
                            // time.
                            for (int i = 0; i <= rdDish.Rows.Count - 1; i++)
                            {
                                DataRow drw0 = rdDish.Rows[i];
                                lin2 = CNN.rdstr(drw0["indexs"].ToString(), 4)
                                    + CNN.rdstr(drw0["OrderID"].ToString(), 4)+ " $" 
                                    + CNN.rdstr(GlobalFunctions.StringFormat(Convert.ToDouble(drw0["dishprice"]),".00"),6)
                                    + Convert.ToString(drw0["TimStamp"]);
                                if (!IsSample)
                                {
                                    CNN.writeLine2e(e.Graphics, lin2, fnt, 1, topOfPage, ref yPos, false);
                                }
                                // voidAmounts adds voided invoice amounts and deleted dish prices
                                // into one figure. It is printed even in sample mode, when the
                                // detail lines are hidden.
                                voidAmounts = voidAmounts + Convert.ToDouble(drw0["dishprice"]);
                            }
                            CNN.writeLine2e(e.Graphics, "Total Amount of Voided: "
                                + CNN.rdstr(GlobalFunctions.StringFormat(voidAmounts, ".00"), 8), fnt, 1, topOfPage, ref yPos, false);
                        }
                    }
                }
            }
        }

    }
}
