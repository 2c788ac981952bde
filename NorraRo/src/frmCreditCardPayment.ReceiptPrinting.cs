/*
 * Draws a complete receipt onto one printed page from the order, payment and card state already
 * held on the form, working down the page with a single vertical cursor `y`. Every helper that
 * takes `ref y` moves that cursor, so the order of the calls is the order of the lines on paper.
 * `IsCreditPayment` picks one of two layouts: an itemized order receipt with totals, payments and
 * tip suggestions, or a card slip for a sale or return. Printing also changes form state: it can
 * call `UpdatePrinted`, zero `taxtotal`, clear `ccnum` and overwrite `_TipAmount` and
 * `waitername`.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

using CommonBase;
using log4net;
using log4net.Config;



using System.Drawing.Printing;

using ThoughtWorks.QRCode.Codec;


namespace NorraRo
{
    public partial class frmCreditCardPayment : System.Windows.Forms.Form
    {
         /// <summary>
         /// PrintPage handler for the receipt document. It renders the whole receipt in one pass
         /// from top to bottom and reads form fields (order rows, totals, payment fields, card
         /// info) that must be filled before printing starts.
         /// </summary>
         private void PrintDocument1_PrintPage_1(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // `y` is the running vertical cursor in page units, starting 15 below the top.
            // `linenum` is reused as the height of the block about to be drawn.
            var y = 15.0F; var linenum = 0.0F; string myline;
            // `total` adds up item quantities for the item-count line. `s2` holds the current
            // dish's description string, which drives the scale-item handling.
            double total = 0.0d; string s2 = "";
            // `split_tip` keeps its initial 0 in this method and only feeds the unpaid-balance
            // sum.
            double split_tip = 0.0d;
            // `subFlag` records whether the current order row is a sub item, so that its
            // special-detail lines get the same prefix as the dish name.
            bool subFlag = false;
            string spacestr = "";
            string tmpstr;

            // Every `DrawString` call below that passes this format is centered within the
            // print-area width; the `writeLine2e` helpers receive positions instead.
            PrintDocument1_PrintPage_1_fmt.Alignment = StringAlignment.Center;
            // Order receipt (itemized) when this is not a direct card payment; otherwise the card
            // sale/return slip in the else branch.
            if (!IsCreditPayment)
            {
                // The title block's height is one line of the title font. It is multiplied by the
                // restaurant name's line count when the cursor advances, so a two-line name at
                // height 20 moves `y` by 40.
                linenum = PrintDocument1_PrintPage_1_titleheadfont.GetHeight(e.Graphics);

                // The rectangle spans the full print width at the cursor, so the centered text
                // lands in the middle of the paper.
                RectangleF r1g = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                myline = CNN.resname;
                e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_titleheadfont, Brushes.Black, r1g, PrintDocument1_PrintPage_1_fmt);
                // The cursor advances by font height times `CNN.strLinenum` of the text, so
                // multi-line names do not overlap what follows.
                y += linenum * CNN.strLinenum(myline);

                // The optional second name line is drawn only when it is non-empty, so a blank
                // value adds no vertical space.
                if (CNN.resname2 != "")
                {
                    myline = CNN.resname2;

                    // Here the height already includes the line-count factor, so the later `y +=
                    // linenum` needs no extra multiplication.
                    linenum = PrintDocument1_PrintPage_1_head2font.GetHeight(e.Graphics) * CNN.strLinenum(myline);
                    RectangleF r2 = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                    e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_head2font, Brushes.Black, r2, PrintDocument1_PrintPage_1_fmt);
                    y += linenum;
                }

                // The address/phone text and the optional fax line form one block, joined by CRLF
                // so `strLinenum` counts the extra line.
                myline = CNN.AddressAndTelInfo;

                if ((CNN.faxinfo != string.Empty))
                    myline = myline + GlobalConstants.CRLF + CNN.faxinfo;

                // The block height is the address-font height times the number of lines; with fax
                // added, the line count grows by one.
                linenum = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CNN.strLinenum(myline);
                RectangleF r3 = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_adfont, Brushes.Black, r3, PrintDocument1_PrintPage_1_fmt);
                y += linenum;


                // The helper receives the fonts, the format and `ref y`, so any extra header lines
                // it draws push everything below them down.
                CNN.PrintAdditionFormation(e.Graphics, PrintDocument1_PrintPage_1_head2font, PrintDocument1_PrintPage_1_adfont, ref y, PrintDocument1_PrintPage_1_fmt);



                //--------------time-------------
                CNN.spe2e(e.Graphics, ref y);
                // Writing a bare CRLF through `writeLine2e` leaves a blank gap before the order
                // time.
                CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_adfont, 1, 0.0F, ref y, false);

                // `orderDateTime` is printed as a preformatted string, centered.
                myline = orderDateTime;
                linenum = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CNN.strLinenum(myline);
                RectangleF r31 = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_adfont, Brushes.Black, r31, PrintDocument1_PrintPage_1_fmt);
                y += linenum;

                // The order label combines the order-type text from `CNN.Ordertypes` with today's
                // number. For a sub order the sub-order id is appended with no separator, so
                // `TodaysID` 12 and `SubOrderID` 3 print as "#123".
                if (!IsSubOrder)
                    myline = CNN.Ordertypes((int)OrderType) + "   #" + TodaysID.ToString();
                else
                    myline = CNN.Ordertypes((int)OrderType) + "   #" + TodaysID.ToString() + SubOrderID.ToString();

                // The height comes from the address font, but the line is drawn in the head font.
                linenum = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CNN.strLinenum(myline);
                RectangleF r4 = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_headfont, Brushes.Black, r4, PrintDocument1_PrintPage_1_fmt);
                // The cursor moves 1.5 times the measured height, leaving extra space under the
                // order number; a height of 16 gives 24.
                y += (Convert.ToSingle((float)linenum * 1.5));


                // The waiter line is skipped when no waiter name is set.
                if (waitername != string.Empty)
                {
                    myline = "Waiter: " +waitername ;

                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_adfont, 1, 0.0F, ref y, false);
                }

                // The table line has its own font, sized by `CNN.intTableFontSize`, so its size
                // can be set apart from the other body lines.
                System.Drawing.Font fontTable = new System.Drawing.Font("GulimChe", CNN.intTableFontSize, System.Drawing.FontStyle.Regular);


                // The table line prints only when `TableStr` is non-empty.
                if (TableStr != string.Empty)
                {
                    myline = "Table: " + TableStr;

                    CNN.writeLine2e(e.Graphics, myline, fontTable, 1, 0.0F, ref y, false);
                }

                // A nonzero `cid` means a customer record is attached, so a separator and the
                // customer block are printed. When `cid` is 0, only the name may appear (see the
                // else branch).
                if (cid != 0)
                {
                    myline = "-------------------------------------------------";
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    // The name prints for `OrderType` 0 always, and for `OrderType` above 0 only
                    // when `blnPrintCustomerForTogoWait` is set.
                    if (!cname.Equals(string.Empty))
                    {
                        if (OrderType > 0)
                        {
                            if (GlobalConstants.blnPrintCustomerForTogoWait)
                            {
                                myline = "Customer: " + cname;
                                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufntB, 1, 0.0F, ref y, false);
                            }
                        }
                        else
                        {
                            myline = "Customer: " + cname;
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufntB, 1, 0.0F, ref y, false);
                        }
                    }
                    // The phone prints whenever it is non-empty, whatever the order type.
                    if (!cphone.Equals(string.Empty))
                    {
                        myline = "Phone: " + cphone;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufntB, 1, 0.0F, ref y, false);
                    }
                    // Street address, city and zip print only for `OrderType` 0. Other order types
                    // never show an address even when one is stored.
                    if (!caddr.Equals(string.Empty) && OrderType == 0)
                    {
                        myline = caddr;
                        // The street address goes through `PrintCustomerAddress` rather than
                        // `writeLine2e`, at x 0 with the same cursor.
                        PrintCustomerAddress(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 0.0F, ref y);

                        // City and zip are joined with a comma and no space, so "Springfield" and
                        // "12345" print as "Springfield,12345".
                        myline = ccity + "," + czip;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    }

                    // The note prints only when `CNN.printnote` is on and `cnote` is neither null
                    // nor empty. The null check comes first, so `Equals` is never called on null.
                    if (CNN.printnote)
                        if (!(cnote == null || cnote.Equals(string.Empty)))
                        {
                            myline = "comment:";
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                            myline = cnote;
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        }
                }
                else
                {
                    // With no customer record, a typed name still prints unless `OrderType` is 1.
                    // `Trim` makes a name of spaces count as empty.
                    if (!cname.Trim().Equals(string.Empty) && OrderType != 1)
                    {
                        myline = "-------------------------------------------------";
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        myline = "Customer: " + cname;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufntB, 1, 0.0F, ref y, false);
                    }
                }

                // This separator always closes the header before the item list.
                myline = "-------------------------------------------------";
                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                // `total` restarts at zero here, so the item count covers only the rows printed
                // below.
                total = 0.0d;
                // Sub orders skip the item list and show only the sub total further down.
                if (!IsSubOrder)
                {
                    for (int i = 0; i <= orows.Count - 1; i++)
                    {
                        // Each order row adds an 8-unit gap before its content.
                        y = y + 8;
                        // Rows whose "deleted" column is true print nothing and add nothing to the
                        // item count.
                        if (!CNN.GetBoolean(orows[i]["deleted"]))
                        {
                            var id = orows[i]["DishID"].ToString();
                            // "indexs" identifies this order row and is the key used to find its
                            // special-detail rows in `SpecialDetailTable`.
                            int index = Convert.ToInt32(orows[i]["indexs"]);
                            var fee = Convert.ToDouble(orows[i]["Fee"]);
                            var tmpdishname = "";

                            var price = Convert.ToDouble(orows[i]["dishprice"]);
                            var quantity = Convert.ToDouble(orows[i]["quantity"]);
                            // `total` counts items, not money: rows with quantities 2 and 1 give 3
                            // for the "Total #" line.
                            total = total + quantity;

                            // The printed line price includes the row's fee. For example, price
                            // 8.00 plus fee 0.50 at quantity 2 prints `CNN.rdm`(17.00).
                            var price1 = price + fee;


                            // The dish name is filled in by reference from the dish id in "en-US",
                            // then passed by reference to `CNN.ishot`, which may change it.
                            CNN.getDishName(id, "en-US", ref tmpdishname);

                            CNN.ishot(ref tmpdishname);

                            // The description string is kept in `s2`; it decides the scale-item
                            // quantity handling and the extra scale line below.
                            s2 = CNN.get_DishDesc(id);

                            // Sub items get `preStringOfSubItem` in front of the name, and
                            // `subFlag` carries that choice into the special-detail loop.
                            if (CNN.isSubItem(id))
                            {
                                tmpdishname = GlobalConstants.preStringOfSubItem + tmpdishname;

                                subFlag = true;
                            }
                            else
                            {
                                subFlag = false;
                            }

                            // The quantity column is 4 characters wide. It is blank for quantity
                            // 1, and also blank for scale items, whose quantity appears on the
                            // separate scale line instead.
                            if (quantity == 1.0d)
                                myline = CNN.rdstr("", 4);
                            else
                            {
                                myline = CNN.rdstr(quantity.ToString(), 4);
                                if (CNN.IsScaleItem(s2))
                                    myline = CNN.rdstr("", 4);
                            }
                            // The quantity, dish name and price are written at x offsets 0,
                            // `CNN.dishpos` and `CNN.pricepos`. The quantity call passes 0 where
                            // the name and price calls pass 1.
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_bodyfnt, 0, 0.0F, ref y, false);

                            // Names shorter than 25 characters (after `RemoveComma`) print whole.
                            // Longer names are split at 16 characters onto two lines: a
                            // 30-character name prints 16, then the remaining 14.
                            if (GlobalFunctions.RemoveComma(tmpdishname).Length  < 25)
                                CNN.writestring2e(e.Graphics, GlobalFunctions.RemoveComma(tmpdishname), 20, PrintDocument1_PrintPage_1_cufnt, CNN.dishpos, ref y, false);
                            else
                            {
                                CNN.writestring2e(e.Graphics, GlobalFunctions.RemoveComma(tmpdishname).Substring(0,16), 20, PrintDocument1_PrintPage_1_cufnt, CNN.dishpos, ref y, false);
                                // Advancing by the font height between the two parts puts the rest
                                // of the name on the next line.
                                y += PrintDocument1_PrintPage_1_cufnt.Height;
                                CNN.writestring2e(e.Graphics, GlobalFunctions.RemoveComma(tmpdishname).Substring(16), 20, PrintDocument1_PrintPage_1_cufnt, CNN.dishpos, ref y, false);
                            }

                            // Rows flagged "freedish" show "FREE" instead of an amount; the
                            // quantity still counts toward the item total.
                            if (CNN.GetBoolean(orows[i]["freedish"]))
                                myline = "FREE";
                            else
                                myline = CNN.rdm(price1 * quantity);
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, (float)CNN.pricepos, ref y, false);

                            // A non-empty description adds a line at x 30 built by
                            // `SetScalePrintString` from the description, the quantity and the
                            // base `price` (without the fee).
                            if (s2 != "")
                            {

                                spacestr = string.Empty;
                                spacestr = CNN.SetScalePrintString(s2, quantity, price);
                                CNN.writeLine2e(e.Graphics, spacestr, PrintDocument1_PrintPage_1_cufnt, 1, (float)30, ref y, false);
                            }



                            //print special detail
                            System.Data.DataRow[] ordersdr;
                            // `DataTable.Select` with the filter "DishIDindex=" plus the row index
                            // returns this row's special-detail rows; index 3 becomes the filter
                            // "DishIDindex=3". An empty result skips the loop.
                            ordersdr = SpecialDetailTable.Select("DishIDindex=" + index);

                            if (ordersdr.Length != 0)
                            {
                                for (int sd = 0; sd <= ordersdr.Length - 1; sd++)
                                {
                                    var specialid = Convert.ToInt32(ordersdr[sd]["specialid"]);
                                    var methodid = Convert.ToInt32(ordersdr[sd]["methodid"]);
                                    var subfee = Convert.ToDouble(ordersdr[sd]["subfee"]);
                                    int item = Convert.ToInt32(ordersdr[sd]["item"]);
                                    string ss = "";

                                    // The special's name is looked up by id in "en-US" into `ss`;
                                    // `methodid` indexes `CNN.specialMethod` for the word in front
                                    // of it.
                                    CNN.getspecialname(specialid, ref ss, "en-US");
                                    // Special lines under a sub item repeat the sub-item prefix so
                                    // they line up with their dish.
                                    if (subFlag)
                                        spacestr = GlobalConstants.preStringOfSubItem;
                                    else
                                        spacestr = "";


                                    // A count of 1 is left out of the text. For count 2 at subfee
                                    // 0.50, the line shows method, "2", the name and
                                    // `CNN.rdm`(1.00).
                                    if (item == 1)
                                        myline = "   " + CNN.specialMethod[methodid] + " " + ss + "  " + CNN.rdm(subfee * item) + "   ";
                                    else
                                        myline = "   " + CNN.specialMethod[methodid] + " " + item + " " + ss + "  " + CNN.rdm(subfee * item) + "   ";

                                    // Specials use their own font at x 0, one line each, indented
                                    // by three spaces plus any sub-item prefix.
                                    CNN.writeLine2e(e.Graphics, spacestr+myline, PrintDocument1_PrintPage_1_specialFnt, 1, 0.0f, ref y, false);

                                }
                            }

                            // This builds a unit-price text for quantities above 1; the next write
                            // in the loop is for the following row, so this text is not drawn
                            // here.
                            if (quantity > 1.0d)
                                myline = "   (Unit Price)" + CNN.rdm(price1);

                        }
                    }
                }
                // The gap and separator close the item list, or the header for sub orders.
                y = y + 8;
                myline = "-------------------------------------------------";
                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                // A sub order prints only its own sub total. The item count, tax lines and
                // tax-free adjustment belong to full orders.
                if (IsSubOrder)
                {
                    tmpstr = CNN.rdm(subOrdertotal1);
                    // Each amount line passes width 33 minus the amount's length to `CNN.rdstr`
                    // and then appends the amount, so "12.50" (5 characters) gets width 28.
                    myline = CNN.rdstr("Sub Total", 33 - tmpstr.Length) + tmpstr;

                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                }
                else
                {

                    // The item count is formatted with `CNN.rdint`, not as money, next to "Total
                    // #".
                    tmpstr = CNN.rdint(total);
                    myline = CNN.rdstr("Total   #", 33 - tmpstr.Length) + tmpstr;
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    tmpstr = CNN.rdm(ordertotal);
                    myline = CNN.rdstr("Sub Total", 33 - tmpstr.Length) + tmpstr;
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    // `tmpstr` is preset to the full tax for the single-tax line; the Canada
                    // branch replaces it before printing.
                    tmpstr = CNN.rdm(taxtotal);

                    if (GlobalConstants.blnCanadaTax)
                    {
                        // The tax total is split between GST and PST in proportion to the two
                        // rates. With tax 13.00 and rates 5 and 8, GST gets 13×5/13 = 5.00 and PST
                        // gets 8.00.
                        tmpstr = CNN.rdm(taxtotal * CNN.GstTax / (CNN.GstTax + CNN.PstTax));
                        myline = CNN.rdstr("GST TAX ", 33 - tmpstr.Length) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                        tmpstr = CNN.rdm(taxtotal * CNN.PstTax / (CNN.GstTax + CNN.PstTax));
                        myline = CNN.rdstr("PST TAX ", 33 - tmpstr.Length) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    }
                    else
                    {
                        myline = CNN.rdstr("TAX ", 33 - tmpstr.Length) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    }



                    // When the tax-free box is checked, the tax is printed back as a negative "TAX
                    // Free" line and the `taxtotal` field is set to 0. The grand total, unpaid
                    // balance and "with tax" gratuities below therefore leave tax out, and the
                    // field stays 0 after printing.
                    if (chktaxable.Checked)
                    {
                        tmpstr = CNN.rdm(-taxtotal);
                        // The label width here is one wider (33 − length + 1), the same as the
                        // gratuity lines.
                        myline = CNN.rdstr("TAX Free", 33 - tmpstr.Length + 1) + tmpstr;
                        taxtotal = 0;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    }



                }

                // When anything has already been paid, `UpdatePrinted` is called and each row of
                // `invoicetable` is listed. Positive amounts are labelled with their payment type
                // from `CNN.shashpayment`.
                if (paidtotal != 0.0d)
                {
                    UpdatePrinted();
                    foreach (DataRow myrow in invoicetable.Rows)
                    {

                        double upaidorder = Convert.ToDouble(myrow["Amount"]);
                        int paytype1 = Convert.ToInt32(myrow["Paymenttype"]);

                        // An amount of zero or below falls into the Credit branch and prints with
                        // its sign flipped, so −5.00 prints as "Credit 5.00".
                        if (upaidorder > 0.0d)
                        {
                            tmpstr = CNN.rdm(upaidorder);

                            myline = CNN.rdstr("Paid by " + CNN.shashpayment[paytype1], 33 - tmpstr.Length) + tmpstr;


                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        }
                        else
                        {
                            tmpstr = CNN.rdm(-upaidorder);

                            myline = CNN.rdstr("Credit", 33 - tmpstr.Length) + tmpstr;


                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        }
                    }

                }

                // Any nonzero discount prints as a negative amount; a discount of 3.00 shows
                // `CNN.rdm`(−3.00).
                if(Discount!= 0.0d)
                {
                    tmpstr = CNN.rdm((-1) * Discount);
                    myline = CNN.rdstr("Discount", 33 - tmpstr.Length) + tmpstr;
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                }

                //deliver charge
                if (!IsSubOrder && OrderType == 0 && cid != 0 && dcharge > 0.0d)
                {
                    tmpstr = CNN.rdm(dcharge);
                    myline = CNN.rdstr("Delivery Charge", 33 - tmpstr.Length) + tmpstr;
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                }

                // The tip field is reset from `_TipBeforePay` each time the page is drawn; the tip
                // line, grand total and "Gratuity Paid" all use this value.
                _TipAmount = _TipBeforePay;

                if (_TipAmount > 0.0d)
                {
                    tmpstr = CNN.rdm(_TipAmount);
                    myline = CNN.rdstr(GlobalConstants.txtTip, 33 - tmpstr.Length) + tmpstr;
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                }


                // Grand total for full orders = `ordertotal` + `taxtotal` + `dcharge` + tip −
                // `Discount`; for example 40.00 + 3.20 + 0 + 5.00 − 2.00 = 46.20. Sub orders show
                // `subOrdertotal1` unchanged.
                if (!IsSubOrder)
                    tmpstr = CNN.rdm(ordertotal + taxtotal + dcharge +  _TipAmount - Discount);
                else
                    tmpstr = CNN.rdm(subOrdertotal1);

                // The grand total uses width 23 instead of 33, with a bold 14-point font whose
                // wider characters take up more of the line.
                myline = CNN.rdstr("Total", 23 - tmpstr.Length) + tmpstr;
                System.Drawing.Font printFoundTotal = new System.Drawing.Font("GulimChe", 14, System.Drawing.FontStyle.Bold);
                CNN.writeLine2e(e.Graphics, myline, printFoundTotal, 1, 0.0F, ref y, false);

                // Without a payment in progress (`payflag` false), an unpaid balance is shown
                // instead of payment details.
                if (!payflag)
                {
                    double unpaidorder = ordertotal + taxtotal + dcharge + split_tip - Discount;
                    // The balance prints only when something is paid but less than the total:
                    // total 50 and paid 20 print 30. Paid 0 makes both sides equal, so nothing
                    // prints, and paid ≥ total fails the first test.
                    if (unpaidorder > paidtotal && unpaidorder - paidtotal != unpaidorder)
                    {
                        tmpstr = CNN.rdm(unpaidorder - paidtotal);

                        myline = CNN.rdstr("Unpaid Balance", 33 - tmpstr.Length) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    }
                }
                else
                {
                    // With a payment in progress, `UpdatePrinted` runs only for a positive payment
                    // amount; the payment and pay-type lines print in any case.
                    if (paymentamount > 0.0d)
                        UpdatePrinted();

                    tmpstr = CNN.rdm(paymentamount);
                    myline = CNN.rdstr("Payment", 33 - tmpstr.Length) + tmpstr;
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                    // The pay-type name comes from `CNN.hashpayment` indexed by `paymenttype`, and
                    // its length sets the label width the same way amounts do.
                    myline = CNN.rdstr("Pay Type", 33 - CNN.hashpayment[paymenttype].Length) + CNN.hashpayment[paymenttype];
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    // `paymenttype` 6 adds a remaining gift-card balance: `GiftCardBalance` minus
                    // the number typed in `txtinput`. `double.Parse` throws if that text is not
                    // numeric.
                    if(paymenttype ==6 )
                    {
                    string ccss =string .Empty ;

                    if (!IsSubOrder)
                       ccss = CNN.rdm(GiftCardBalance - double.Parse(txtinput.Text));
                    else
                        ccss = CNN.rdm(GiftCardBalance - double.Parse(txtinput.Text));

                    myline = CNN.rdstr("GiftCard Balance: ", 33 - ccss.Length) + ccss;
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    }

                    // The label for `change` follows the text currently shown in `lbchange`:
                    // "Change:" prints Change, "Rest:" prints Unpaid Balance, and any other text
                    // prints the tip as Gratuity Paid.
                    tmpstr = CNN.rdm(change);
                    if (lbchange.Text == "Change:")
                    {
                        myline = CNN.rdstr("Change", 33 - tmpstr.Length) + tmpstr;
                    }
                    else if (lbchange.Text == "Rest:")
                    {
                        myline = CNN.rdstr("Unpaid Balance", 33 - tmpstr.Length) + tmpstr;
                    }
                    else
                    {
                        tmpstr = CNN.rdm(_TipAmount);
                        myline = CNN.rdstr("Gratuity Paid", 33 - tmpstr.Length) + tmpstr;
                    }
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                    // The card block prints when `ccnum` is non-empty and `paymenttype` is not 5.
                    // The non-short-circuit `|` evaluates both tests, which is harmless here.
                    if (!(ccnum.Equals(string.Empty) | paymenttype == 5))
                    {
                        CNN.spe2e(e.Graphics, ref y);

                        // `ccnum` is printed as stored, after a fixed run of asterisks.
                        myline = "Account: ***********" + ccnum;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                        // The tip and total lines are blank fill-in fields: eight underscores give
                        // a label width of 25.
                        tmpstr = "________";
                        myline = CNN.rdstr("Tip: ", 33 - tmpstr.Length) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                        myline = CNN.rdstr("Total: ", 33 - tmpstr.Length) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                        // `ccnum` is cleared after the card block, so drawing the page again skips
                        // the card block until `ccnum` is set again.
                        ccnum = string.Empty;

                        // The suggested gratuities print only when `CNN.PrintTips` is on. The flag
                        // `blnchkPrintTipsWCountTax` chooses the base: `ordertotal` alone, or
                        // `ordertotal` plus `taxtotal`.
                        if (CNN.PrintTips)
                        {
                            if (!GlobalConstants.blnchkPrintTipsWCountTax)
                            {
                                myline = "For your convenience:";
                                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                                // Adding 0.0001 before rounding to 2 places moves halfway cases
                                // up: a base of 10.30 gives 1.545 → 1.5451 → 1.55 rather than a
                                // possible 1.54.
                                tmpstr = CNN.rdm(Math.Round((Double)ordertotal * 0.15d + 0.0001d, 2));
                                myline = CNN.rdstr("15% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                                tmpstr = CNN.rdm(Math.Round((Double)ordertotal * 0.18d + 0.0001d, 2));
                                myline = CNN.rdstr("18% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                                tmpstr = CNN.rdm(Math.Round((Double)ordertotal * 0.2d + 0.0001d, 2));
                                myline = CNN.rdstr("20% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                            }
                            else
                            {
                                myline = "For your convenience:";
                                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                                // The same 15/18/20% suggestions, computed on `ordertotal` +
                                // `taxtotal`, which is already 0 if the tax-free box was checked.
                                tmpstr = CNN.rdm(Math.Round((Double)(ordertotal + taxtotal) * 0.15d + 0.0001d, 2));
                                myline = CNN.rdstr("15% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                                tmpstr = CNN.rdm(Math.Round((Double)(ordertotal + taxtotal) * 0.18d + 0.0001d, 2));
                                myline = CNN.rdstr("18% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                                tmpstr = CNN.rdm(Math.Round((Double)(ordertotal + taxtotal) * 0.2d + 0.0001d, 2));
                                myline = CNN.rdstr("20% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                                CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                            }

                            CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                            CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        }
                        // Signature line and merchant-copy marker close the card block; `spe2e`
                        // ends it.
                        myline = "Signature: __________________________";
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        myline = "      ***  MERCHANT COPY  *** ";
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                        CNN.spe2e(e.Graphics, ref y);
                    }

                }

                // For `OrderType` 1 with tips enabled, the gratuity suggestions print whatever the
                // payment state, using the same rounding and base choice as the card block.
                if (OrderType == 1 && CNN.PrintTips)
                {
                    if (!GlobalConstants.blnchkPrintTipsWCountTax)
                    {
                        myline = "For your convenience:";
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                        tmpstr = CNN.rdm(Math.Round((Double)ordertotal * 0.15d + 0.0001d, 2));
                        myline = CNN.rdstr("15% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        tmpstr = CNN.rdm(Math.Round((Double)ordertotal * 0.18d + 0.0001d, 2));
                        myline = CNN.rdstr("18% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        tmpstr = CNN.rdm(Math.Round((Double)ordertotal * 0.2d + 0.0001d, 2));
                        myline = CNN.rdstr("20% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                        CNN.spe2e(e.Graphics, ref y);
                    }
                    else //gratuitiy counts tax
                    {
                        myline = "For your convenience:";
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                        tmpstr = CNN.rdm(Math.Round((Double)(ordertotal + taxtotal) * 0.15d + 0.0001d, 2));
                        myline = CNN.rdstr("15% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        tmpstr = CNN.rdm(Math.Round((Double)(ordertotal + taxtotal) * 0.18d + 0.0001d, 2));
                        myline = CNN.rdstr("18% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        tmpstr = CNN.rdm(Math.Round((Double)(ordertotal + taxtotal) * 0.2d + 0.0001d, 2));
                        myline = CNN.rdstr("20% Gratuities", 33 - tmpstr.Length + 1) + tmpstr;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                        CNN.spe2e(e.Graphics, ref y);
                    }
                     // A second `spe2e` follows the one inside each branch.
                     CNN.spe2e(e.Graphics, ref y);
                }



                
                // The footer text is `CNN.specialtext2` for `OrderType` 0 and `CNN.specialtext`
                // for every other type.
                string ss1;
                if (OrderType == 0)
                    ss1 = CNN.specialtext2;              
                else
                    ss1 = CNN.specialtext;                


                // The footer height is measured with the address font but the text is drawn with
                // the body font, centered.
                linenum = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CNN.strLinenum(ss1);
                RectangleF rSpecial = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                e.Graphics.DrawString(ss1, PrintDocument1_PrintPage_1_bodyfnt, Brushes.Black, rSpecial, PrintDocument1_PrintPage_1_fmt);
                y += linenum;

                // A light-gray dotted line is drawn 25 units below the footer, and `y` is not
                // advanced past it.
                RectangleF r21 = new RectangleF(0, y + 25, CNN.intPrintAreaWidth, y + linenum);
                e.Graphics.DrawString(". . . . . . . .", PrintDocument1_PrintPage_1_bodyfnt, Brushes.LightGray, r21, PrintDocument1_PrintPage_1_fmt);

                // `OrderType` 1 orders can end with a tip fill-in line in the large total font
                // when `blnPrintDineInTip` is set.
                if (OrderType == 1 && GlobalConstants.blnPrintDineInTip)
                {
                    myline = "Tip: __________________________";
                    CNN.writeLine2e(e.Graphics, myline, printFoundTotal, 1, 0.0F, ref y, false);
                }
                
            }
            else// credit sale/return
            {
                // The card slip starts with the same centered name, optional second name,
                // address/fax, `spe2e`, blank line and order time as the order receipt.
                linenum = PrintDocument1_PrintPage_1_titleheadfont.GetHeight(e.Graphics);

                RectangleF r1g = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                myline = CNN.resname;
                e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_titleheadfont, Brushes.Black, r1g, PrintDocument1_PrintPage_1_fmt);
                y += linenum * CNN.strLinenum(myline);

                if (CNN.resname2 != "")
                {
                    myline = CNN.resname2;

                    linenum = PrintDocument1_PrintPage_1_head2font.GetHeight(e.Graphics) * CNN.strLinenum(myline);
                    RectangleF r2 = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                    e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_head2font, Brushes.Black, r2, PrintDocument1_PrintPage_1_fmt);
                    y += linenum;
                }

                myline = CNN.AddressAndTelInfo;

                // The fax line is added only when `faxinfo` is set, and joined with CRLF so the
                // height calculation counts it.
                if ((CNN.faxinfo != string.Empty))
                    myline = myline + GlobalConstants.CRLF + CNN.faxinfo;

                linenum = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CNN.strLinenum(myline);
                RectangleF r3 = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_adfont, Brushes.Black, r3, PrintDocument1_PrintPage_1_fmt);
                y += linenum;

                // As on the order receipt, `spe2e` and a blank line come before the time.
                CNN.spe2e(e.Graphics, ref y);

                CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_adfont, 1, 0.0F, ref y, false);

                myline = orderDateTime;
                linenum = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CNN.strLinenum(myline);
                RectangleF r31 = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_adfont, Brushes.Black, r31, PrintDocument1_PrintPage_1_fmt);
                y += linenum;

                // `ccs2` is reused for each formatted amount and fill-in field on the slip.
                string ccs2 = string.Empty;

                // A sale slip carries a big "Sale" heading, card details, amount, tip/total
                // fill-ins and the cardholder agreement. A return slip prints a shorter "Credit"
                // layout.
                if (!IsCreditReturn)
                {
                    linenum = PrintDocument1_PrintPage_1_titleheadfont.GetHeight(e.Graphics);
                    r1g = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                    myline = "Sale";

                    e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_titleheadfont, Brushes.Black, r1g, PrintDocument1_PrintPage_1_fmt);
                    y += linenum;

                    // The order number prints only when `CNN.PrintOrderIDInCredit` is set.
                    if (CNN.PrintOrderIDInCredit)
                    {
                        myline = " # " + TodaysID.ToString();
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_titleheadfont, 1, 0.0F, ref y, false);
                    }
                    if (GlobalConstants.blnCreditCardPaymentPrintWaiter)
                    {

                        // The `waitername` field is overwritten from `WaiterID` here, so the slip
                        // shows the staff name for that id, not an earlier value.
                        waitername = CNN.getstaffname(WaiterID);

                        if (waitername != string.Empty)
                        {
                            myline = "Waiter: " + waitername;

                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_adfont, 1, 0.0F, ref y, false);
                        }
                    }

                    // The card type text comes from `CNN.hashpayment` for the current
                    // `paymenttype`.
                    myline = CNN.hashpayment[paymenttype];
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    // Only the first print (`CreditPrintCount` 1, the merchant copy) can show the
                    // full account number, and only when `IfPrintAcountInCredit` is set. Otherwise
                    // only the last four characters follow the asterisks, which needs an account
                    // string of at least four characters.
                    if (CreditPrintCount == 1)
                    {
                        if (CNN.IfPrintAcountInCredit)
                            myline = "Account: " + myCredSaleInfo.ACcountNum;
                        else
                            myline = "Account: ************" + myCredSaleInfo.ACcountNum.Substring (myCredSaleInfo.ACcountNum.Length -4);
                    }
                    else
                        myline = "Account: ************" + myCredSaleInfo.ACcountNum.Substring (myCredSaleInfo.ACcountNum.Length -4);
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    // The expiry is printed as its first two characters, a slash, then the next
                    // two, so "ABCD" prints as "AB/CD". `ExpDate` needs at least four characters.
                    myline = "EXP.: " + myCredSaleInfo.ExpDate.Substring(0, 2) + "/" + myCredSaleInfo.ExpDate.Substring(2, 2);
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    // In this branch `IsCreditReturn` is false, so the "Amount:" line is the one
                    // printed.
                    if (!IsCreditReturn)
                    {
                        ccs2 = CNN.rdm(paymentamount);
                        myline = CNN.rdstr("Amount: ", 23 - ccs2.Length) + ccs2;
                    }
                    else
                    {
                        // For a return, the amount prints without its sign: −25.00 and 25.00 both
                        // show 25.00.
                        if (paymentamount < 0)
                            ccs2 = CNN.rdm(-paymentamount);
                        else
                            ccs2 = CNN.rdm(paymentamount);

                        myline = CNN.rdstr("Return Amount: ", 23 - ccs2.Length) + ccs2;
                    }

                    // The amount line uses width 23 and a bold 14-point font.
                    System.Drawing.Font font1 = new System.Drawing.Font("GulimChe", 14, System.Drawing.FontStyle.Bold);

                    CNN.writeLine2e(e.Graphics, myline, font1, 1, 0.0F, ref y, false);

        

                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    // The tip and total are blank fill-in lines made from eight underscores.
                    ccs2 = "________";
                    myline = CNN.rdstr("Tip: ", 33 - ccs2.Length) + ccs2;
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                    myline = CNN.rdstr("Total: ", 33 - ccs2.Length) + ccs2;
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    // Same gratuity suggestions as the order receipt: 15/18/20% with +0.0001
                    // rounding, on `ordertotal` or `ordertotal` + `taxtotal` depending on
                    // `blnchkPrintTipsWCountTax`.
                    if (CNN.PrintTips)
                    {
                        if (!GlobalConstants.blnchkPrintTipsWCountTax)
                        {
                            myline = "For your convenience:";
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                            ccs2 = CNN.rdm(Math.Round((Double)ordertotal * 0.15d + 0.0001d, 2));
                            myline = CNN.rdstr("15% Gratuities", 33 - ccs2.Length + 1) + ccs2;
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                            ccs2 = CNN.rdm(Math.Round((Double)ordertotal * 0.18d + 0.0001d, 2));
                            myline = CNN.rdstr("18% Gratuities", 33 - ccs2.Length + 1) + ccs2;
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                            ccs2 = CNN.rdm(Math.Round((Double)ordertotal * 0.2d + 0.0001d, 2));
                            myline = CNN.rdstr("20% Gratuities", 33 - ccs2.Length + 1) + ccs2;
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        }
                        else
                        {
                            myline = "For your convenience:";
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                            ccs2 = CNN.rdm(Math.Round((Double)(ordertotal + taxtotal)*0.15d + 0.0001d, 2));
                            myline = CNN.rdstr("15% Gratuities", 33 - ccs2.Length + 1) + ccs2;
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                            ccs2 = CNN.rdm(Math.Round((Double)(ordertotal + taxtotal) * 0.18d + 0.0001d, 2));
                            myline = CNN.rdstr("18% Gratuities", 33 - ccs2.Length + 1) + ccs2;
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                            ccs2 = CNN.rdm(Math.Round((Double)(ordertotal + taxtotal) * 0.2d + 0.0001d, 2));
                            myline = CNN.rdstr("20% Gratuities", 33 - ccs2.Length + 1) + ccs2;
                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        }

                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    }
                    myline = "Signature: __________________________";
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    // The cardholder name prints indented under the signature line when
                    // `CreditHolder` is set.
                    if (CreditHolder != string.Empty)
                    {
                        myline = "            " + CreditHolder;
                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    }

                    // The agreement text is written in `PrintDocument1_PrintPage_1_cufnt1`, a
                    // different font from the surrounding lines.
                    myline = " I AGREE TO PAY ABOVE TOTAL AMOUNT";
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt1, 1, 0.0F, ref y, false);

                    myline = " ACCORDING TO CARD ISSUER AGREEMENT";
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt1, 1, 0.0F, ref y, false);

                    myline = "(MERCHANT AGREEMENT IF CREDIT VOCHER)";
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt1, 1, 0.0F, ref y, false);


                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    // The first print is labelled merchant copy and any other count customer copy,
                    // the same test that allows the full account number.
                    if (CreditPrintCount== 1)
                        myline = "      ***  MERCHANT COPY  *** ";
                    else
                        myline = "      ***  CUSTOMER COPY  *** ";
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    CNN.spe2e(e.Graphics, ref y);
                }
                else
                {
                    // The return layout prints the order number and waiter before its "Credit"
                    // heading, the opposite order to the sale layout.
                    if(CNN.PrintOrderIDInCredit)
                    {
                        myline = " # " + TodaysID.ToString();

                        CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_titleheadfont, 1, 0.0F, ref y, false);

                    }
                    if (GlobalConstants.blnCreditCardPaymentPrintWaiter)
                    {

                        // As on the sale slip, `waitername` is refreshed from `WaiterID` before
                        // printing.
                        waitername = CNN.getstaffname(WaiterID);

                        if (waitername != string.Empty)
                        {
                            myline = "Waiter: " + waitername;

                            CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_adfont, 1, 0.0F, ref y, false);
                        }
                    }
                    linenum = PrintDocument1_PrintPage_1_titleheadfont.GetHeight(e.Graphics);
                    r1g = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                    myline = "Credit";

                    e.Graphics.DrawString(myline, PrintDocument1_PrintPage_1_titleheadfont, Brushes.Black, r1g, PrintDocument1_PrintPage_1_fmt);
                    y += linenum;

                    // The card type prints under the heading, as on the sale slip.
                    myline = CNN.hashpayment[paymenttype];
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    
                    // The same masking rule as the sale slip: the full number only on copy 1 with
                    // `IfPrintAcountInCredit`; otherwise only the last four characters.
                    if (CreditPrintCount == 1)
                    {
                        if (CNN.IfPrintAcountInCredit)
                            myline = "Account: " + myCredSaleInfo.ACcountNum;
                        else
                            myline = "Account: ************" + myCredSaleInfo.ACcountNum.Substring(myCredSaleInfo.ACcountNum.Length - 4);
                    }
                    else
                        myline = "Account: ************" + myCredSaleInfo.ACcountNum.Substring(myCredSaleInfo.ACcountNum.Length - 4);
                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    
                    // In this branch `IsCreditReturn` is true, so the "Return Total:" line is
                    // printed.
                    if (!IsCreditReturn)
                    {
                        ccs2 = CNN.rdm(paymentamount);
                        myline = CNN.rdstr("Payment Total: ", 23 - ccs2.Length) + ccs2;
                    }
                    else
                    {
        
                        // A negative return amount is shown as positive, so −25.00 prints as
                        // 25.00.
                        if (paymentamount < 0)
                            ccs2 = CNN.rdm(-paymentamount);
                        else
                            ccs2 = CNN.rdm(paymentamount);

                        myline = CNN.rdstr("Return Total: ", 23 - ccs2.Length) + ccs2;
                    }

                    // As on the sale slip, the total uses width 23 and a bold 14-point font.
                    System.Drawing.Font font1 = new System.Drawing.Font("GulimChe", 14, System.Drawing.FontStyle.Bold);

                    CNN.writeLine2e(e.Graphics, myline, font1, 1, 0.0F, ref y, false);

                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);


                    // Copy 1 is marked merchant copy and later copies customer copy; this layout
                    // has no signature or agreement lines.
                    if (CreditPrintCount== 1)
                        myline = "      ***  MERCHANT COPY  *** ";
                    else
                        myline = "      ***  CUSTOMER COPY  *** ";

                    CNN.writeLine2e(e.Graphics, myline, PrintDocument1_PrintPage_1_cufnt, 1, 0.0F, ref y, false);

                    CNN.spe2e(e.Graphics, ref y);

                }

                // Both slip types end with the same order-type-dependent footer and dotted line as
                // the order receipt.
                string ss1;

                if (OrderType == 0)
                    ss1 = CNN.specialtext2;
                else
                    ss1 = CNN.specialtext;



                // The footer height is measured with the address font and the line count of `ss1`;
                // the text is drawn in the body font.
                linenum = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CNN.strLinenum(ss1);
                RectangleF rSpecial = new RectangleF(0, y, CNN.intPrintAreaWidth, y + linenum);
                e.Graphics.DrawString(ss1, PrintDocument1_PrintPage_1_bodyfnt, Brushes.Black, rSpecial, PrintDocument1_PrintPage_1_fmt);
                y += linenum;

                // The dotted line sits 25 units below the footer and does not move the cursor.
                RectangleF r21 = new RectangleF(0, y + 25, CNN.intPrintAreaWidth, y + linenum);
                e.Graphics.DrawString(". . . . . . . .", PrintDocument1_PrintPage_1_bodyfnt, Brushes.LightGray, r21, PrintDocument1_PrintPage_1_fmt);
            }


        }

    }
}
