/*
 * Builds one printed check page for an order inside a PrintPage handler. Each line is appended in
 * order to a print table from Common.PrintModule.getTbPrint, and PrintModule.PrintData renders
 * that table at the end; an optional barcode is then drawn below the Y position it returns.
 * Header, customer and staff lines come first, then one entry per order row with its specials and
 * discount, then subtotal, tax, discount, tip, other charge, coupon and total, and finally
 * payments, balance, tip guide, signature and footer. Nearly every choice depends on CNN
 * configuration switches and on class members such as OrderID, OrderType, total, taxtotal,
 * dcharge, Discount, couponAmount, OtherCharge and tipRate. The tip b is computed twice, and one
 * tip-exclusion test is applied to both the per-guest totals and the final Total so the two agree.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Collections;
using System.Drawing.Imaging;
using Common;

namespace NorraRo
{
    public partial class PrintImplement
    {
        /// <summary>
        /// PrintPage handler that fills and renders one check page; e.Graphics is used both to draw
        /// and to measure text for wrapped address lines. During the call OtherCharge and
        /// couponAmount can be set to zero when their lines are not printed, cphone can be
        /// rewritten by phone regrouping, and the class-level gblpackagerow list is replaced with
        /// this order's rows.
        /// </summary>
        private void Check_Printer(object sender, PrintPageEventArgs e)
        {
            // Initial tip is (total + dcharge) × tipRate, rounded to two places with Math.Round's
            // default round-half-to-even rule; total 40, dcharge 5 and tipRate 0.15 give 6.75.
            // This value, possibly zeroed by the exclusion test below, is the one the per-guest
            // totals in the dish loop use.
            double b = Math.Round((((double)total + dcharge) * tipRate), 2);
            // Set when a stored payment row with a nonzero amount is printed; together with
            // orderPaid it decides whether the trailing "Paid" tag appears.
            bool customerpaid = false;
            // Each AddData call appends one row to this table, and rows print in the order they
            // were added, so moving a call moves its line on paper.
            System.Data.DataTable PrinterDt = Common.PrintModule.getTbPrint();
            string s = "";
            // An empty PicturePrintInCheck setting means no picture. The same length test is used
            // again on the header lines below to pass the "0" alignment value instead of the
            // configured one.
            if (CNN.config("PicturePrintInCheck").Length > 0)
            {
                try
                {
                    // A missing or unreadable file throws here, and the empty catch skips the
                    // picture, so the rest of the check still prints.
                    Image img = Image.FromFile(CNN.config("PicturePrintInCheck"));

                    // With the restaurant name and address suppressed, the picture is drawn at the
                    // top edge. Otherwise it starts four printtime font sizes down, so size 10
                    // gives y = 40. x is half the PrintAreaWidth setting plus 30.
                    if (CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
                    {
                        e.Graphics.DrawImage(img, Convert.ToInt32((CNN.intConfig("PrintAreaWidth") / 2)) + 30, 0, img.Width, img.Height);
                    }
                    else
                    {
                        e.Graphics.DrawImage(img, Convert.ToInt32((CNN.intConfig("PrintAreaWidth") / 2)) + 30, CNN.getPreFontSize("check", "printtime")*4, img.Width, img.Height);
                    }
                }
                catch {}
            }


            // OtherDescribe holds the current dish's extra description text and is cleared at the
            // top of each loop pass. IsSubitem records whether the current dish received the
            // sub-item prefix.
            string OtherDescribe = "";
            bool IsSubitem = false;
            double amountpaid = 0;
            // Starts as an empty table, so later Rows.Count checks see zero rows when no payment
            // was loaded.
            System.Data.DataTable otherpaydt = new System.Data.DataTable();
            // With SamplePrintTotalList on, amountpaid stays 0. The check then counts as unpaid
            // for the tip rules, and the whole payment section further down is skipped.
            if (!CNN.boolConfig("SamplePrintTotalList"))
            {
                amountpaid = CNN.getOrderPaidAmount(OrderID);
            }
           
            // Amounts of 0.009 or less count as nothing paid, so payment rows are loaded only
            // above about one cent.
            if (amountpaid > 0.009)
            {
                otherpaydt = CNN.getOrderPaidDt(OrderID);
            }
            // The guest totals below share the check total's terms, so the tip is left out of them
            // when the check total leaves it out.
            if (((CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType") && amountpaid > 0.009) || (CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && amountpaid < 0.001)) && !(CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1))
                b = 0;

            // For a split order, splitfrom names the parent order; an empty result means this
            // order is its own parent, so OrderID is used. splitnum is one more than CNN.SplitNum
            // for that parent. It appears in the split banner and as the divisor in per-dish
            // prices such as "12.00/3".
            string splitmode = CNN.SplitMode(OrderID);
            string splitfrom = CNN.SplitFrom(OrderID);
            if (splitfrom == "") splitfrom = OrderID.ToString();
            int splitnum = CNN.SplitNum(Convert.ToInt32(splitfrom)) + 1;
            

            int i;
            
            // The loop runs BlankNoInCheckTop + 1 times and one more line follows, so a setting of
            // 2 yields four small blank lines.
            if (!CNN.boolConfig("TrimBlankLineInCheckTop"))
            {
                for (i = 0; i <= CNN.intConfig("BlankNoInCheckTop"); i++)
                {
                    Common.PrintModule.AddData(ref PrinterDt, " ", FontName[1], 4);
                }
                Common.PrintModule.AddData(ref PrinterDt," ", FontName[1], 4);
            }
            // The name line uses the "0" alignment value only when name and address are suppressed
            // and a picture is configured. The other header lines switch to "0" whenever a picture
            // is configured.
            Common.PrintModule.AddData(ref PrinterDt, CNN.resname, CNN.getPreFontName("check", "resname"), CNN.getPreFontSize("check", "resname"), CNN.getPreFontStyle("check", "resname"), (CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")) && (CNN.config("PicturePrintInCheck").Length > 0)) ? "0" : CNN.getPreFontCenter("check", "resname"));

            if (CNN.resname2 != "")
                Common.PrintModule.AddData(ref PrinterDt, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), (CNN.config("PicturePrintInCheck").Length > 0) ? "0" : CNN.getPreFontCenter("check", "resname2"));
            // With CheckNotPrtRestNameAddr on, the address, fax and e-mail lines are all left out.
            // Fax and e-mail also drop out one by one when they are empty.
            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                Common.PrintModule.AddData(ref PrinterDt, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), (CNN.config("PicturePrintInCheck").Length > 0) ? "0" : CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "")
                    Common.PrintModule.AddData(ref PrinterDt, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), (CNN.config("PicturePrintInCheck").Length > 0) ? "0" : CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "")
                    Common.PrintModule.AddData(ref PrinterDt, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), (CNN.config("PicturePrintInCheck").Length > 0) ? "0" : CNN.getPreFontCenter("check", "email"));
            }

            Common.PrintModule.AddData(ref PrinterDt, " ", FontName[1]);
            // Time text resolves to one of four cases: print time in default format, print time in
            // 12-hour format, order time in default format, or order time in 12-hour format when
            // both ReceiptTimeUseOrderTime and 12HoursFormat are on.
            s = printtime.ToString();
            if (CNN.boolConfig("12HoursFormat")) s = CNN.GetDateTimeStr12(printtime);

            if (CNN.boolConfig("ReceiptTimeUseOrderTime"))
            {
                s = orderTime.ToString();
            }

            if (CNN.boolConfig("ReceiptTimeUseOrderTime") && CNN.boolConfig("12HoursFormat"))
            {
                s = CNN.GetDateTimeStr12(orderTime);
            }

            Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), (CNN.config("PicturePrintInCheck").Length > 0) ? "0" : CNN.getPreFontCenter("check", "printtime"));

            // PrintCheckLanguage picks the name columns used for the rest of the check. "0" uses
            // OrdertypesEn and dname4, "1" uses OrdertypesCn and dname, "3" uses dname3, and "2"
            // prints dname and dname4 on two lines.
            string PrintCheckLanguage = CNN.getPreContent("PrintCheckLanguage");
            string OrdertypesCn = (string)CNN.OrdertypesCn[OrderType];
            // With a third language enabled, the check is forced to language "3". The order type
            // label keeps only the text after the first ThirdLanguageSeparator match; one
            // character from the start of the match is skipped. With no match the label is
            // unchanged.
            if (CNN.Lang3 && CNN.boolConfig("ThirdLanguagePrintCheck"))
            {
                PrintCheckLanguage = "3";
                int idx = OrdertypesCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (idx != -1) OrdertypesCn = OrdertypesCn.Substring(idx + 1);
            }
            // The heading is the order type label, optionally followed by " #" + TodaysID +
            // SplitChr, so a label "To Go" and ID 42 give "To Go #42" plus SplitChr. For IDs above
            // 99, Trim strips any surrounding whitespace. For OrderType 1 the number is dropped
            // unless DineInTypeOrderNo is set.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                s = (PrintCheckLanguage == "0" ? CNN.OrdertypesEn[OrderType] : OrdertypesCn) + " #" + TodaysID.ToString().Trim() + SplitChr;
                if (TodaysID > 99) s = s.Trim();
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo"))) s = (PrintCheckLanguage == "0" ? CNN.OrdertypesEn[OrderType] : OrdertypesCn);
            }
            else
                s = (PrintCheckLanguage == "0" ? CNN.OrdertypesEn[OrderType] : OrdertypesCn);

            // A negative subtotal with EnableReturnOrder replaces the heading with the translated
            // "Return Order" text. The number suffix is kept under the same TodaysIDincheck
            // switch.
            if (total < 0 && CNN.boolConfig("EnableReturnOrder")) s = CNN.funcLang("Return Order") + (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")) ? " #" + TodaysID.ToString().Trim() + SplitChr : "");

            // The heading is skipped for OrderType 1 when DineInCheckNoOrderType is on. The
            // trailing true argument is passed only when colour printing is on and TOGOPrintBlack
            // is off. The two calls without it are identical.
            if (!(CNN.boolConfig("DineInCheckNoOrderType") && OrderType==1))
            {
                if (CNN.boolConfig("NeedPrintColor"))
                {
                    if (!CNN.boolConfig("TOGOPrintBlack"))
                    {
                        Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), (CNN.config("PicturePrintInCheck").Length > 0) ? "0" : CNN.getPreFontCenter("check", "ordertype"),true);
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), (CNN.config("PicturePrintInCheck").Length > 0) ? "0" : CNN.getPreFontCenter("check", "ordertype"));
                    }
                }
                else
                {
                    Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), (CNN.config("PicturePrintInCheck").Length > 0) ? "0" : CNN.getPreFontCenter("check", "ordertype"));
                }
            }
            

            // Split mode "1" prints a banner. The parent order shows how many orders it was split
            // into, for example "(Split by Amount to [3] orders)", while each child shows the
            // parent's TodaysID.
            if (splitmode == "1")
            {
                if (OrderID == Convert.ToInt32(splitfrom))
                {
                    s = "(Split by Amount to [" + splitnum + "] orders)";
                }
                else
                {
                    s = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(splitfrom)) + ")";
                }
                Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("check", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"), true);
            }

            // A customer id above -1 prints a separator and the customer block. Otherwise only a
            // bare name can appear, in the else branch at the end of this section.
            if (cid > -1)//customer != null
            {
                Common.PrintModule.AddData(ref PrinterDt, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line1"));

                // nf is built from the check DeliverAddress font and is handed with e.Graphics to
                // CNN.FormatAddress, so the address text is laid out with the same font it is
                // printed in.
                Font nf = Common.PrintModule.getFont(CNN.getPreFontName("check", "DeliverAddress"), CNN.getPreFontSize("check", "DeliverAddress"), CNN.getPreFontStyle("check", "DeliverAddress"));
                
                // PrintInfoFormat 1 emits labelled lines prefixed "TAG:PrintInfoFormat|" with
                // package fonts. Any other value prints plain lines with check fonts and optional
                // titles.
                if (CNN.intConfig("PrintInfoFormat") == 1)
                {
                    if (!cphone.Equals(string.Empty))
                    {
                        // Strips dashes and dots, then regroups the digits as 3.3.rest and writes
                        // the result back into cphone. "5551234567" becomes "555.123.4567",
                        // "55512" becomes "555.12" and exactly six digits become "555.123.". Under
                        // three digits, cphone keeps its separators.
                        string str = cphone.Replace("-", "").Replace(".", "");
                        if (str.Length == 3) cphone = str + ".";
                        if (str.Length > 3 && str.Length < 6) cphone = str.Substring(0, 3) + "." + str.Substring(3);
                        if (str.Length == 6) cphone = str.Substring(0, 3) + "." + str.Substring(3, 3) + ".";
                        if (str.Length > 6) cphone = str.Substring(0, 3) + "." + str.Substring(3, 3) + "." + str.Substring(6);
                        Common.PrintModule.AddData(ref PrinterDt, "TAG:PrintInfoFormat|Phon:" + cphone, CNN.getPreFontName("package", "phone"), CNN.getPreFontSize("package", "phone"), CNN.getPreFontStyle("package", "phone"), CNN.getPreFontCenter("package", "phone"));
                    }

                    // For OrderType 2 and 3 with PickUpPackageOnlyCustomerPhone on, the empty
                    // branch skips the address and direction lines. The phone above still prints.
                    if (CNN.boolConfig("PickUpPackageOnlyCustomerPhone") && (OrderType == 3 || OrderType == 2))
                    {
                    }
                    else
                    {
                        // The address prints when it is present and CustInfoOnlyPhone is off, for
                        // OrderType 0, when PackagePrintAddr is set, or for OrderType 3 or 2 when
                        // that type's own print-address switch is on.
                        if (!caddr.Equals(string.Empty) && (PackagePrintAddr || OrderType == 0 || (OrderType == 3 && CNN.boolConfig("PickUpPackagePrintAddr")) || ((OrderType == 2) && CNN.boolConfig("WaitPackagePrintAdd")))&&(!CNN.boolConfig("CustInfoOnlyPhone")))
                        {
                            Common.PrintModule.AddData(ref PrinterDt, "TAG:PrintInfoFormat|Addr:" + caddr, CNN.getPreFontName("package", "DeliverAddress"), CNN.getPreFontSize("package", "DeliverAddress"), CNN.getPreFontStyle("package", "DeliverAddress"), CNN.getPreFontCenter("package", "DeliverAddress"));
                            // The "Dir.:" line shows the customer's stored directions when they
                            // are not blank; otherwise the same label carries czip.
                            string Dir = CNN.getCustomer_Dir(cid);
                            if (Dir.Trim().Length > 0)
                            {
                                Common.PrintModule.AddData(ref PrinterDt, "TAG:PrintInfoFormat|Dir.:" + Dir, CNN.getPreFontName("package", "CityZip"), CNN.getPreFontSize("package", "CityZip"), CNN.getPreFontStyle("package", "CityZip"), CNN.getPreFontCenter("package", "CityZip"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref PrinterDt, "TAG:PrintInfoFormat|Dir.:" + czip, CNN.getPreFontName("package", "CityZip"), CNN.getPreFontSize("package", "CityZip"), CNN.getPreFontStyle("package", "CityZip"), CNN.getPreFontCenter("package", "CityZip"));
                            }

                        }
                    }
                }
                else
                {
                    // The same phone-only rule as in the tagged format. Here it also suppresses
                    // the name line, while the phone below prints either way.
                    if (CNN.boolConfig("PickUpPackageOnlyCustomerPhone") && (OrderType == 3 || OrderType == 2))
                    {
                    }
                    else
                    {
                        // In this format the address prints only for OrderType 0 or when
                        // PackagePrintAddr is set.
                        if (!caddr.Equals(string.Empty) && (PackagePrintAddr || OrderType == 0) && (!CNN.boolConfig("CustInfoOnlyPhone")))
                        {
                            //Address Info.
                            if (
                                (OrderType == 2 || OrderType == 3 ||
                                OrderType == 5 || OrderType == 6) && caddr.Length == 0)
                            {                            
                            }
                            else
                            {
                                //Print Address and City Zip  
                                string title = "";
                                // With titles on, address, city and zip are joined into one
                                // "Addr:" string formatted by FormatAddress. Without titles, the
                                // street goes through FormatAddress and "city,zip" prints as a
                                // separate CityZip line.
                                if (CNN.boolConfig("PrintCustInfoTitle"))
                                {
                                    title = "Addr:";
                                    Common.PrintModule.AddData(ref PrinterDt, CNN.FormatAddress(e.Graphics, nf, title + caddr + " " + ccity + "," + czip), CNN.getPreFontName("check", "DeliverAddress"), CNN.getPreFontSize("check", "DeliverAddress"), CNN.getPreFontStyle("check", "DeliverAddress"), CNN.getPreFontCenter("check", "DeliverAddress"));
                                }
                                else
                                {
                                    Common.PrintModule.AddData(ref PrinterDt, CNN.FormatAddress(e.Graphics, nf, caddr), CNN.getPreFontName("check", "DeliverAddress"), CNN.getPreFontSize("check", "DeliverAddress"), CNN.getPreFontStyle("check", "DeliverAddress"), CNN.getPreFontCenter("check", "DeliverAddress"));
                                    Common.PrintModule.AddData(ref PrinterDt, ccity + "," + czip, CNN.getPreFontName("check", "CityZip"), CNN.getPreFontSize("check", "CityZip"), CNN.getPreFontStyle("check", "CityZip"), CNN.getPreFontCenter("check", "CityZip"));
                                }
                            }
                        }

                        // && binds tighter than ||, so the name prints when: phone-only mode is
                        // off, a name is present, and the order is OrderType 0, or has
                        // PackagePrintAddr, or has PrintCustomerForTogoWait with OrderType 2, 3, 5
                        // or 6 (or OrderType 4 when PrintCustomerNameForBuffet is also on).
                        if (!CNN.boolConfig("CustInfoOnlyPhone") && !cname.Equals(string.Empty) && (PackagePrintAddr || OrderType == 0 || CNN.GetBoolean(CNN.getPreContent("PrintCustomerForTogoWait")) && ((OrderType == 3) || (OrderType == 2) || (OrderType == 5) || (OrderType == 6) || OrderType==4 &&CNN.boolConfig("PrintCustomerNameForBuffet"))))
                        {
                            string title = "";
                            if (CNN.boolConfig("PrintCustInfoTitle")) title = "Name:";
                            Common.PrintModule.AddData(ref PrinterDt, title + cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("check", "CustName"));
                        }
                    }
                    if (!cphone.Equals(string.Empty))
                    {
                        // Same regrouping as the tagged format but with dashes, so "5551234567"
                        // becomes "555-123-4567". cphone is rewritten in place.
                        if (CNN.boolConfig("CustInfoSeparatePhone"))
                        {
                            string str = cphone.Replace("-", "").Replace(".", "");
                            if (str.Length == 3) cphone = str + "-";
                            if (str.Length > 3 && str.Length < 6) cphone = str.Substring(0, 3) + "-" + str.Substring(3);
                            if (str.Length == 6) cphone = str.Substring(0, 3) + "-" + str.Substring(3, 3) + "-";
                            if (str.Length > 6) cphone = str.Substring(0, 3) + "-" + str.Substring(3, 3) + "-" + str.Substring(6);
                        }

                        string title = "";
                        if (CNN.boolConfig("PrintCustInfoTitle")) title = "Phon:";
                        Common.PrintModule.AddData(ref PrinterDt, title + cphone, CNN.getPreFontName("check", "phone"), CNN.getPreFontSize("check", "phone"), CNN.getPreFontStyle("check", "phone"), CNN.getPreFontCenter("check", "phone"));
                    }

                    // The note, with its optional title, is cut into 24-character lines plus a
                    // remainder; a 55-character string prints as 24, 24 and 7 characters. When the
                    // length is an exact multiple of 24, the remainder is empty and an empty line
                    // is added. A null note skips the block.
                    if (CNN.GetBoolean(CNN.getPreContent("printnote"))&&cnote!=null&&(!CNN.boolConfig("CustInfoOnlyPhone")))
                    {
                        string title = "";
                        if (CNN.boolConfig("PrintCustInfoTitle")) title = "Note:";
                        if (!cnote.Equals(string.Empty))
                        {
                            int result = ((title + cnote).Length) / 24;
                            if (result > 0)
                            {
                                int k;
                                for (k = 0; k < result; k++)
                                {
                                    s = (title + cnote).Substring(k * 24, 24);
                                    Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                                }
                                s = (title + cnote).Substring(k * 24, (title + cnote).Length - k * 24);
                                Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));

                            }
                            else
                            {
                                s = title + cnote;
                                Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "printnote"), CNN.getPreFontSize("check", "printnote"), CNN.getPreFontStyle("check", "printnote"), CNN.getPreFontCenter("check", "printnote"));                            
                            }
                        }
                    }
                }

            }
            else
            {
                // Without a customer id, a non-empty name still prints as "Customer: name" after a
                // spacer and a separator, except for OrderType 1 or in phone-only mode.
                if (cname != string.Empty && OrderType != 1 && (!CNN.boolConfig("CustInfoOnlyPhone")))
                {
                    Common.PrintModule.AddData(ref PrinterDt, " ", FontName[1], 12);
                    Common.PrintModule.AddData(ref PrinterDt, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line2"));

                    Common.PrintModule.AddData(ref PrinterDt, "Customer: " + cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("check", "CustName"));


                }
            }
            //waiter
            bool waiterprint = true;
            // With ReplaceWaiterWithCashierInCheck on and payments loaded, the first payment row's
            // cashierWaiterID is shown as "Cashier:" and the waiter line is suppressed. Rows.Find
            // looks the id up by emdatatable's primary key; an unknown id prints an empty name. A
            // blank id leaves the waiter line in place.
            if (CNN.boolConfig("ReplaceWaiterWithCashierInCheck") && amountpaid > 0.009 && otherpaydt.Rows.Count>0)
            {
                string cashier = otherpaydt.Rows[0]["cashierWaiterID"].ToString().Trim();
                if (cashier.Length > 0)
                {
                    int WaiterID_cashier = System.Convert.ToInt32(cashier);
                    DataRow row = CNN.emdatatable.Rows.Find(WaiterID_cashier);
                    string empname = row == null ? "" : row["fname"].ToString() + " " + row["lname"].ToString();
                    Common.PrintModule.AddData(ref PrinterDt, "Cashier: " + empname, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
                    waiterprint = false;
                }
            }
            // WaiterID -1 means no waiter. The line is CNN.prtWaiterRole's prefix followed by
            // first and last name, or just the prefix when the id is not in emdatatable.
            if (!(WaiterID == -1 || waiterprint==false))
            {
                DataRow rowwaiter = CNN.emdatatable.Rows.Find(WaiterID);
                string empnamewaiter = rowwaiter == null ? "" : rowwaiter["fname"].ToString() + " " + rowwaiter["lname"].ToString();
                
                Common.PrintModule.AddData(ref PrinterDt, CNN.prtWaiterRole(WaiterID) + empnamewaiter, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
            }

            //TableID
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType==4&&CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    Common.PrintModule.AddData(ref PrinterDt, "Table: " + TableStr, CNN.getPreFontName("check", "table"), CNN.getPreFontSize("check", "table"), CNN.getPreFontStyle("check", "table"), CNN.getPreFontCenter("check", "table"));
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        Common.PrintModule.AddData(ref PrinterDt, "Number of Person(s): " + iTotalCustomer.ToString(), CNN.getPreFontName("check", "person"), CNN.getPreFontSize("check", "person"), CNN.getPreFontStyle("check", "person"), CNN.getPreFontCenter("check", "person"));
                    }
                }
            }
            //Buffet Message
            if (OrderType == 4)
            {
                // The notice depends on the whole minutes elapsed since orderTime by the server
                // clock. Within the first minute (up to 1:59) it shows the full limit. At exactly
                // gBuffetWarningTime minutes it shows the remainder: limit 90 and warning 60 give
                // "Time Left: 30 minute(s)". Any other elapsed time prints nothing, and span.Hours
                // ignores whole days.
                if (CNN.OrdertypesEn[4] == "Buffet")
                {
                    DateTime now = MainLib.GetServerDateTime();

                    TimeSpan span = now - orderTime;
                    if ((span.Hours == 0) && (span.Minutes <= 1))
                    {
                        Common.PrintModule.AddData(ref PrinterDt, "Time Left: " + CNN.gBuffetTimeLimit + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                    }
                    else
                    {
                        if ((span.Hours * 60 + span.Minutes) == CNN.gBuffetWarningTime)
                        {
                            Common.PrintModule.AddData(ref PrinterDt, "Time Left: " + (CNN.gBuffetTimeLimit - CNN.gBuffetWarningTime) + " minute(s)", CNN.getPreFontName("check", "buffet"), CNN.getPreFontSize("check", "buffet"), CNN.getPreFontStyle("check", "buffet"), CNN.getPreFontCenter("check", "buffet"));
                        }
                    }
                }
            }
            Common.PrintModule.AddData(ref PrinterDt, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line3"));
            //menu
            System.Data.DataTable childdt = new System.Data.DataTable();
            // gblpackagerow is rebuilt on every call, either from CNN.GetOrderDetailInfo2 in
            // short-print mode or from the podr rows, and the dish loop reads only this list.
            gblpackagerow = new System.Collections.ArrayList();

            
            // In short mode, a split child with no detail rows of its own falls back to the parent
            // order's rows.
            if(CNN.boolConfig("IsPrintShort")&&CNN.boolConfig("PrintPackageShort"))
            {
                CNN.GetOrderDetailInfo2(OrderID, ref childdt);
                if (splitmode == "1" && childdt.Rows.Count == 0)
                {
                    CNN.GetOrderDetailInfo2(Convert.ToInt32(splitfrom), ref childdt);
                }                
                foreach (DataRow dr in childdt.Rows)
                {
                    gblpackagerow.Add(dr);
                }
            }
            else
            {
                foreach (DataRow dr in podr)
                {
                    gblpackagerow.Add(dr);
                }
            }

            double tmpquantity = 0;
            // normalwide is PrintChrPix divided by the EnglishFontSizeInPackage setting (576 / 12
            // gives 48). This width is passed to every MenuPrintSet call.
            int countwide = CNN.intConfig("EnglishFontSizeInPackage");
            int normalwide = Convert.ToInt32(CNN.PrintChrPix / countwide);
            int priststr = Convert.ToInt32((CNN.PrintChrPix / 12));
            int spstr1 = Convert.ToInt32((CNN.PrintChrPix / 12));
            

            // Each "TAG:Price Start." row added in this method is matched by a later "TAG:Price
            // End." row; the pairs bracket the price lines for PrintModule.PrintData.
            Common.PrintModule.AddData(ref PrinterDt, "TAG:Price Start.", FontName[1], 4);
            // Guest-grouping state. lastGroupID is the current row's SplitTag and lastgroupID_z
            // the previous row's. groupID is the group whose header was written last, and
            // groupamount is the running sum of that group's dish amounts.
            bool groupWrite = false;
            int lastGroupID = -1;
            int groupID = -1;
            int lastgroupID_z = -1;
            double groupamount = 0;
            double grouptax = 0;
            double grouptotal = 0;
            double tot = 0;
            double fsum = 0;
            // Rows flagged by CNN.getDishNotPackPrt and deleted rows are skipped entirely. Every
            // other row, split-bag rows included, adds its quantity to tmpquantity before it is
            // printed.
            for (i = 0; i < gblpackagerow.Count; i++)
            {
                OtherDescribe = string.Empty;
                DataRow dr = (DataRow)gblpackagerow[i];
                string did = dr["DishID"].ToString();

                if (CNN.getDishNotPackPrt(did))
                {
                }
                else
                {
                    if (!CNN.GetBoolean(dr["deleted"]))
                    {
                        // indexs identifies the dish within the order and keys the specials lookup
                        // below.
                        int DishIDindex = Convert.ToInt32(dr["indexs"]);
                        double quantity = Convert.ToDouble(dr["quantity"]);
                        tmpquantity = tmpquantity + quantity;

                        double price = Convert.ToDouble(dr["dishprice"]);
                        // freedish replaces the amount with FREE, and Iscolor is forwarded to
                        // MenuPrintSet and PrintAtRight for this dish.
                        bool freedish = CNN.GetBoolean(dr["freedish"]);
                        bool empdish = false;
                        // The empdish column is read only when EnableEmployeeDish is on.
                        if (CNN.boolConfig("EnableEmployeeDish")) empdish = CNN.GetBoolean(dr["empdish"]);
                        double fee = Convert.ToDouble(dr["fee"]);
                        bool Iscolor = CNN.GetBoolean(dr["Iscolor"]);
                        
                        OtherDescribe = CNN.get_DishDesc(did);
                        double discount = 0;
                        // If the discount column is missing or cannot be converted, the catch
                        // falls back to 0.
                        if (CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                        {
                            try
                            {
                                discount = Convert.ToDouble(dr["discount"]);
                            }
                            catch
                            {
                                discount = 0;
                            }
                        }
                        string dname = "";
                        string dname4 = "";
                        string dname3 = "";
                        CNN.get_DishName(did, ref dname, ref dname4, ref dname3);
                        // A split-bag row prints only a tag line: dname4, or dname followed by
                        // dname4 with " ****** " removed and the font size raised by 2. It has no
                        // price and does not touch the guest grouping.
                        if (did == CNN.splitbagid)
                        {
                            string tagstr = dname4;
                            int wt = countwide;
                            if (CNN.boolConfig("SplitTagPrintCnEn"))
                            {
                                tagstr = dname.Trim() + dname4.Trim();
                                tagstr = tagstr.Replace(" ****** ", "");
                                wt = wt + 2;
                            }
                            Common.PrintModule.AddData(ref PrinterDt, tagstr, FontName[1], wt);
                        }
                        else
                        {

                            // Guest grouping for OrderType 1. A header is written when the row's
                            // tag is positive and differs from groupID, or when it turns to 0
                            // after a guest group; before the new header, the previous group's tax
                            // and total print if it had an amount. Tags 1,1,2 print "##Guest 1:",
                            // two dishes, Guest 1's totals, then "##Guest 2:". Rows tagged 0
                            // before any guest get no header.
                            if (OrderType == 1 && CNN.boolConfig("DineOrderDishAssignGuest"))
                            {
                                lastgroupID_z = lastGroupID;
                                lastGroupID = Convert.ToInt32(dr["SplitTag"]);
                                if (!groupWrite && lastGroupID != groupID && lastGroupID > 0)
                                {
                                    groupID = lastGroupID;
                                    groupWrite = true;
                                }

                                if (!groupWrite && groupID > 0 && lastGroupID == 0)
                                {
                                    groupID = lastGroupID;
                                    groupWrite = true;
                                }
                                
                                if (groupWrite)
                                {
                                    //print last group amount
                                    if (groupamount > 0 && lastgroupID_z > 0)
                                    {
                                        grouptax = groupamount / total * taxtotal;
                                        // Grand total used to scale the guest share. It uses the
                                        // same terms as the check total further down, including
                                        // b (tip), which is set at the start of the method.
                                        tot = total + taxtotal + dcharge - Discount - couponAmount + b + OtherCharge;
                                        grouptotal = groupamount / total*tot;
                                        // The guest line shows proportional shares: groupamount 20
                                        // out of total 80, with taxtotal 8 and tot 100, gives Tax
                                        // 2.00 and Total 25.00.
                                        s = "##Guest " + lastgroupID_z + ": Tax:" + Common.Globals.rdm(grouptax).Trim() + " Total:" + Common.Globals.rdm(grouptotal).Trim();
                                        Common.PrintModule.AddData(ref PrinterDt, s, FontName[2], 10, 0);
                                    }
                                    
                                    // The header is "No Split Dish(s):" when the new row's tag is
                                    // 0 and "##Guest n:" when it is positive. The accumulators
                                    // reset so the new group starts from zero.
                                    if(lastGroupID==0)
                                        s = "No Split Dish(s):";
                                    if(lastGroupID>0)
                                        s = "##Guest " + lastGroupID + ":";
                                    Common.PrintModule.AddData(ref PrinterDt, s, FontName[3], 10, 0);
                                    groupWrite = false;
                                    groupamount = 0;
                                    grouptax = 0;
                                    grouptotal = 0;
                                }
                            }
                            // CNN.ishot rewrites each name in place before the sub-item prefix and
                            // colon trimming below.
                            CNN.ishot(ref dname);
                            CNN.ishot(ref dname4);
                            CNN.ishot(ref dname3);
                            
                            dname = dname.Trim();
                            
                            // Sub-items get GlobalConstants.preStringOfSubItem on all three names.
                            // IsSubitem is then passed to the special-item printers.
                            if (CNN.isSubItem(did))
                            {
                                dname = GlobalConstants.preStringOfSubItem + dname;
                                dname4 = GlobalConstants.preStringOfSubItem + dname4;
                                dname3 = GlobalConstants.preStringOfSubItem + dname3;
                                IsSubitem = true;
                            }
                            else
                            {
                                IsSubitem = false;
                            }
                            // If the second-to-last character is a colon, the colon and the final
                            // character are both dropped, so "Soup:A" becomes "Soup". Names of one
                            // character or less are left alone.
                            if (dname4.Length > 1)
                            {
                                if (dname4.Substring(dname4.Length - 2, 1) == ":") dname4 = dname4.Substring(0, dname4.Length - 2);
                            }
                            if (dname.Length > 1)
                            {
                                if (dname.Substring(dname.Length - 2, 1) == ":")
                                    dname = dname.Substring(0, dname.Length - 2);
                            }

                            if (dname3.Length > 1)
                            {
                                if (dname3.Substring(dname3.Length - 2, 1) == ":")
                                    dname3 = dname3.Substring(0, dname3.Length - 2);
                            }
                            // Jump sub-items get the prefix too, so a dish that is both a sub-item
                            // and a jump sub-item carries it twice.
                            if (CNN.isJumpSubItem(did))
                            {
                                dname = GlobalConstants.preStringOfSubItem + dname;
                                dname4 = GlobalConstants.preStringOfSubItem + dname4;
                                dname3 = GlobalConstants.preStringOfSubItem + dname3;
                                IsSubitem = true;
                            }
                            string special_space = "";
                            DataRow[] drs_spname;
                            // Specials are matched by order id and the dish's indexs value, sorted
                            // by addid. A split child with no specials of its own reads the
                            // parent's.
                            drs_spname = psdb.Select("oid=" + OrderID + " and DishIDindex=" + DishIDindex, "addid");
                            if (splitmode == "1" && drs_spname.Length == 0 && OrderID != Convert.ToInt32(splitfrom))
                            {
                                drs_spname = psdb.Select("oid=" + splitfrom + " and DishIDindex=" + DishIDindex, "addid");
                            }
                            // fsum is price × quantity + fee, less the specials total when that is
                            // positive: price 12, quantity 2, fee 1 and specials 3 give 22. Only
                            // positive guest tags add fsum to groupamount.
                            double specialTotalPrice = 0;
                            foreach (DataRow smdr in drs_spname)
                            {
                                double subfee = Convert.ToDouble(smdr["subfee"]);
                                int item = Convert.ToInt32(smdr["item"]);
                                specialTotalPrice = specialTotalPrice + subfee * item;
                            }
                            if (CNN.GetBoolean(dr["deleted"]))
                            {
                                fsum = 0;
                            }
                            else
                            {
                                fsum = price * quantity + fee;
                                if (specialTotalPrice > 0)
                                {
                                    fsum = price * quantity + fee - specialTotalPrice;
                                }
                            }
                            if (lastGroupID > 0)
                            {
                                groupamount = groupamount + fsum;
                            }
                            // The quantity column is three spaces for a single unit (unless
                            // Print1xFor1Dish is on) or for a scale item. Otherwise it is the
                            // trimmed quantity followed by AfterNumber and a space.
                            special_space = (((quantity == 1) && (!CNN.boolConfig("Print1xFor1Dish"))) || CNN.IsScaleItem(OtherDescribe)) ? "   " : Common.Globals.rdstr(quantity.ToString(), 5).Trim() + AfterNumber + " ";
                            // The price text goes through a chain of overrides, and the last one
                            // that applies wins: FREE or the amount (with "/splitnum" in split
                            // mode), then " (EMP)", then blank for OrderType 0 with
                            // PackageNoDetailFee, then blank for "0.00" with NoPrintZeroPrice.
                            // QuantityPrintAfterPrice then appends counts above 1 such as "(x2)"
                            // and clears the quantity column.
                            string priststr1 = (freedish) ? "FREE" : splitmode == "1" ? Common.Globals.rdm_receipt(fsum) + "/" + splitnum.ToString().Trim() : Common.Globals.rdm_receipt(fsum);
                            if (empdish) priststr1 = " (EMP)";
                            if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && (OrderType == 0)) priststr1 = "";
                            if (CNN.boolConfig("NoPrintZeroPrice") && priststr1.Trim() == "0.00") priststr1 = "";
                            if (CNN.GetBoolean(dr["deleted"])) priststr1 = (PrintCheckLanguage == "1") ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";
                            if (CNN.boolConfig("QuantityPrintAfterPrice"))
                            {
                                if (quantity > 1) priststr1 = priststr1 + "(x" + Common.Globals.rdstr(quantity.ToString(), 5).Trim() + ")";
                                special_space = "";
                            }

                            // Language "0" prints dname4 with the en fonts and passes code 0 for
                            // specials; "1" and "3" print dname or dname3 with the cn fonts and
                            // codes 1 and 3. Values other than 0, 1, 2 and 3 print no dish line.
                            if (PrintCheckLanguage == "0")
                            {
                                MenuPrintSet(special_space, GlobalFunctions.RemoveComma(dname4), priststr1, e.Graphics, normalwide, ref PrinterDt, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), Iscolor);
                                // A dish discount above 0.009 prints right-aligned as
                                // "(Discount:-x.xx)" in the package specialen1 font, when
                                // PackageCkeckPrintDishDiscount is on.
                                if (discount > 0.009 && (CNN.boolConfig("PackageCkeckPrintDishDiscount")))
                                {
                                    PrintAtRight("(Discount:" + Common.Globals.StringFormat(discount, "-0.00") + ")", e.Graphics, ref PrinterDt, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), "right", Iscolor);
                                }
                                if (OtherDescribe != "")
                                {
                                    // Extra description text is passed with quantity and price
                                    // through CNN.SetScalePrintString before it is printed under
                                    // the dish.
                                    s = CNN.SetScalePrintString(OtherDescribe, quantity, price);
                                    Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"));

                                }
                                // NotPrintSpecialInCheck hides special items. The language code
                                // given to SpMenuPrintSet matches the language of the dish name
                                // above it.
                                if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                    SpMenuPrintSet(drs_spname, e.Graphics, 0, IsSubitem, ref PrinterDt, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitmode, splitnum);
                            }
                            else
                                if (PrintCheckLanguage == "1")
                                {
                                    MenuPrintSet(special_space, GlobalFunctions.RemoveComma(dname), priststr1, e.Graphics, normalwide, ref PrinterDt, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), Iscolor);
                                    if (discount > 0.009 && (CNN.boolConfig("PackageCkeckPrintDishDiscount")))
                                    {
                                        PrintAtRight("(Discount:" + Common.Globals.StringFormat(discount, "-0.00") + ")", e.Graphics, ref PrinterDt, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), "right", Iscolor);
                                    }
                                    if (OtherDescribe != "")
                                    {
                                        s = CNN.SetScalePrintString(OtherDescribe, quantity, price);
                                        Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"));

                                    }
                                    if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                        SpMenuPrintSet(drs_spname, e.Graphics, 1, IsSubitem, ref PrinterDt, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, splitnum);
                                }
                                else if (PrintCheckLanguage == "3")
                                {
                                    MenuPrintSet(special_space, GlobalFunctions.RemoveComma(dname3), priststr1, e.Graphics, normalwide, ref PrinterDt, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), Iscolor);
                                    if (discount > 0.009 && (CNN.boolConfig("PackageCkeckPrintDishDiscount")))
                                    {
                                        PrintAtRight("(Discount:" + Common.Globals.StringFormat(discount, "-0.00") + ")", e.Graphics, ref PrinterDt, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), "right", Iscolor);
                                    }

                                    if (OtherDescribe != "")
                                    {
                                        s = CNN.SetScalePrintString(OtherDescribe, quantity, price);
                                        Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"));

                                    }
                                    if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                        SpMenuPrintSet(drs_spname, e.Graphics, 3, IsSubitem, ref PrinterDt, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, splitnum);
                                }
                                else
                                    if (PrintCheckLanguage == "2")
                                    {
                                        // Language "2" prints two name lines. LangSeqPrint 1 puts
                                        // dname first with the price and specials; otherwise
                                        // dname4 goes first. Discount and description follow the
                                        // first line. The second line gets an empty price and uses
                                        // SpMenuPrintSetNoPrice, so amounts appear only once.
                                        if (CNN.intConfig("LangSeqPrint") == 1)
                                        {
                                            priststr1 = (CNN.GetBoolean(dr["deleted"])) ? "(" + CNN.VoidedDishTagPrintCnText + ")" : priststr1;
                                            MenuPrintSet(special_space, GlobalFunctions.RemoveComma(dname), priststr1, e.Graphics, normalwide, ref PrinterDt, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), Iscolor);
                                            if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                                SpMenuPrintSet(drs_spname, e.Graphics, 1, IsSubitem, ref PrinterDt, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, splitnum);
                                        }
                                        else
                                        {
                                            priststr1 = (CNN.GetBoolean(dr["deleted"])) ? "(VOID)" : priststr1;
                                            MenuPrintSet(special_space, GlobalFunctions.RemoveComma(dname4), priststr1, e.Graphics, normalwide, ref PrinterDt, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), Iscolor);
                                            if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                                SpMenuPrintSet(drs_spname, e.Graphics, 0, IsSubitem, ref PrinterDt, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitmode, splitnum);
                                        }
                                        if (discount > 0.009 && (CNN.boolConfig("PackageCkeckPrintDishDiscount")))
                                        {
                                            PrintAtRight("(Discount:" + Common.Globals.StringFormat(discount, "-0.00") + ")", e.Graphics, ref PrinterDt, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), "right", Iscolor);
                                        }
                                        if (OtherDescribe != "")
                                        {
                                            s = CNN.SetScalePrintString(OtherDescribe, quantity, price);
                                            Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"));

                                        }

                                        priststr1 = "";
                                        if (CNN.intConfig("LangSeqPrint") == 1)
                                        {
                                            priststr1 = (CNN.GetBoolean(dr["deleted"])) ? "(VOID)" : priststr1;
                                            MenuPrintSet(special_space, GlobalFunctions.RemoveComma(dname4), priststr1, e.Graphics, normalwide, ref PrinterDt, CNN.getPreFontName("check", "dishen1"), CNN.getPreFontSize("check", "dishen1"), CNN.getPreFontStyle("check", "dishen1"), CNN.getPreFontCenter("check", "dishen1"), Iscolor);
                                            if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                                SpMenuPrintSetNoPrice(drs_spname, e.Graphics, 0, IsSubitem, ref PrinterDt, CNN.getPreFontName("check", "specialen1"), CNN.getPreFontSize("check", "specialen1"), CNN.getPreFontStyle("check", "specialen1"), CNN.getPreFontCenter("check", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitmode, splitnum);
                                        }
                                        else
                                        {
                                            priststr1 = (CNN.GetBoolean(dr["deleted"])) ? "(" + CNN.VoidedDishTagPrintCnText + ")" : priststr1;
                                            MenuPrintSet(special_space, GlobalFunctions.RemoveComma(dname), priststr1, e.Graphics, normalwide, ref PrinterDt, CNN.getPreFontName("check", "dishec1"), CNN.getPreFontSize("check", "dishcn1"), CNN.getPreFontStyle("check", "dishcn1"), CNN.getPreFontCenter("check", "dishcn1"), Iscolor);
                                            if (!CNN.boolConfig("NotPrintSpecialInCheck"))
                                                SpMenuPrintSetNoPrice(drs_spname, e.Graphics, 1, IsSubitem, ref PrinterDt, CNN.getPreFontName("check", "specialcn1"), CNN.getPreFontSize("check", "specialcn1"), CNN.getPreFontStyle("check", "specialcn1"), CNN.getPreFontCenter("check", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, splitnum);
                                        }
                                    }
                        }
                    }
                }
            }
            // After the loop the last guest group is still open, so its tax and total print here
            // using the final lastGroupID; the accumulators are then cleared.
            if (OrderType == 1 && CNN.boolConfig("DineOrderDishAssignGuest"))
            {
                if (groupamount > 0 && lastGroupID > 0)
                {
                    grouptax = groupamount / total * taxtotal;
                    tot = total + taxtotal + dcharge - Discount - couponAmount + b + OtherCharge;
                    grouptotal = groupamount / total * tot;
                    s = "##Guest " + lastGroupID + ": Tax:" + Common.Globals.rdm(grouptax).Trim() + " Total:" + Common.Globals.rdm(grouptotal).Trim();
                    Common.PrintModule.AddData(ref PrinterDt, s, FontName[3], 10, 0, 0);
                }
                groupWrite = false;
                groupamount = 0;
                grouptax = 0;
                grouptotal = 0;
            }
            // When CNN.getOSVersion() returns 10, a spacer line goes before the separator. The
            // same rule is repeated before the later separators.
            if (CNN.getOSVersion() == 10)
                Common.PrintModule.AddData(ref PrinterDt, "     ", FontName[3], 10, 0, CNN.getPreFontCenter("check", "line4"));

            Common.PrintModule.AddData(ref PrinterDt, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line4"));
            //Total
            string temps = Common.Globals.rdint(tmpquantity);
            if(CNN.GetBoolean(CNN.getPreContent("PrintTotalNo")))
            {
                TotalPrintSet("Total #", temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "PrintTotalNo"), CNN.getPreFontSize("check", "PrintTotalNo"), CNN.getPreFontStyle("check", "PrintTotalNo"), CNN.getPreFontCenter("check", "PrintTotalNo"));
            }

            temps = Common.Globals.rdm_receipt(total);
            TotalPrintSet("Sub Total", temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "SubTotal"), CNN.getPreFontSize("check", "SubTotal"), CNN.getPreFontStyle("check", "SubTotal"), CNN.getPreFontCenter("check", "SubTotal"));
            // The delivery line needs a positive dcharge, DeliveryCostPrint, and either OrderType
            // 0 or AllOrderTypeCanAddDcharge. Its label is "Delivery Charge" unless the EnTxt of
            // the DtLang row keyed "Deli charge" differs from that key, in which case EnTxt is
            // used.
            if ((CNN.boolConfig("AllOrderTypeCanAddDcharge") || OrderType == 0) && dcharge > 0 && CNN.GetBoolean(CNN.getPreContent("DeliveryCostPrint")))
            {
                if (dcharge > 0)
                {
                    temps = Common.Globals.rdm_receipt(dcharge);
                    string dis = "Delivery Charge";
                    DataRow dataRow = CNN.DtLang.Rows.Find("Deli charge");
                    if (dataRow != null)
                    {
                        if (dataRow["EnTxt"].ToString() != "Deli charge") dis = dataRow["EnTxt"].ToString();
                    }
                    TotalPrintSet(dis, temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "dCharge"), CNN.getPreFontSize("check", "dCharge"), CNN.getPreFontStyle("check", "dCharge"), CNN.getPreFontCenter("check", "dCharge"));
                }
            }

            // A zero taxtotal prints no tax line. CanadaTax splits it by the GstTax : PstTax
            // ratio: taxtotal 13 with rates 0.05 and 0.08 gives GST 5.00 and PST 8.00.
            if (!(taxtotal == 0.0))
            {
                temps = Common.Globals.rdm_receipt(taxtotal);
                if (CNN.boolConfig("CanadaTax"))
                {
                    temps = Common.Globals.rdm_receipt(taxtotal * CNN.GstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("GST TAX", temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "GSTTAX"), CNN.getPreFontSize("check", "GSTTAX"), CNN.getPreFontStyle("check", "GSTTAX"), CNN.getPreFontCenter("check", "GSTTAX"));
                    temps = Common.Globals.rdm_receipt(taxtotal * CNN.PstTax / (CNN.GstTax + CNN.PstTax));
                    TotalPrintSet("PST TAX", temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "PSTTAX"), CNN.getPreFontSize("check", "PSTTAX"), CNN.getPreFontStyle("check", "PSTTAX"), CNN.getPreFontCenter("check", "PSTTAX")); 
                }
                else
                {
                    //need print tax percentage?
                    string taxstr = "TAX";
                    // With IsPrintTaxPcent, the label shows the rate to three places. When
                    // CNN.OnlyTAX() returns 1111, the rate is taxtotal / total × 100, so 8.25 on
                    // 100 gives "TAX(8.250%)"; otherwise it is OnlyTAX() × 100.
                    if (CNN.boolConfig("IsPrintTaxPcent"))
                    {
                        double taxpcnt = ((CNN.OnlyTAX() == 1111) ? Math.Round(taxtotal / total * 100, 3) : Math.Round(CNN.OnlyTAX() * 100, 3));
                        taxstr = "TAX(" + Common.Globals.StringFormat(taxpcnt, "0.000") + "%)";
                    }
                    TotalPrintSet(taxstr, temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "TAX"), CNN.getPreFontSize("check", "TAX"), CNN.getPreFontStyle("check", "TAX"), CNN.getPreFontCenter("check", "TAX")); 
                }
                
            }
            // Discount prints as a negative amount, with the label suffix from
            // addPercentageDiscount(discountPercentage).
            if (!(Discount == 0.0))
            {
                temps = Common.Globals.rdm_receipt(-Discount);
                TotalPrintSet("Discount" + addPercentageDiscount(discountPercentage), temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Discount"), CNN.getPreFontSize("check", "Discount"), CNN.getPreFontStyle("check", "Discount"), CNN.getPreFontCenter("check", "Discount"));
            }

            // Tip amount is (subtotal + delivery charge) × tipRate, rounded to cents. For example,
            // total 40.00, dcharge 5.00 and tipRate 0.18 give 45 × 0.18 = 8.10. Tax, discount and
            // coupon do not affect it. b already holds this value at every earlier use in this
            // method, including the per-guest totals in the dish loop.
            b = Math.Round((((double)total + dcharge) * tipRate), 2);
            
            // b was recomputed just above, so here it is the full tip even where the exclusion
            // test zeroed it. The line prints when tipRate is positive and one of these holds:
            // paid with PaidCheckTipOnlyPrintInPaymentType off, unpaid with
            // UnpaidPackageCheckNotPrinrTip off, or OrderType 1 with DineInPackageChecktPrinrTip.
            // A paid amount between 0.001 and 0.009 counts as neither paid nor unpaid.
            if ((tipRate > 0) && (!CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType") && amountpaid > 0.009 || !CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && amountpaid < 0.001 || (CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1)))
            {
                temps = Common.Globals.rdm_receipt(b);
                TotalPrintSet(CNN.config("TextForTip"), temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            //PrintOtherCharge
            if (OtherCharge > 0 && CNN.config("OtherChargeText").Length > 0)
            {
                temps = Common.Globals.rdm_receipt(OtherCharge);
                string ocpcnt = "";
                if (CNN.config("OtherChargeFixedValue") == "0")
                {
                    double dpcnt=CNN.doubConfig("OtherChargeValue");
                    if (dpcnt < 1)
                    {
                    }
                }
                
                TotalPrintSet(CNN.config("OtherChargeText")+ocpcnt, temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            else OtherCharge = 0;

            // Coupons print only when CouponVersion is above 0. Otherwise couponAmount is set to
            // zero and drops out of the Total and the tip guide.
            if (CNN.intConfig("CouponVersion")>0 && couponAmount > 0)
            {
                temps = Common.Globals.rdm_receipt(-couponAmount);
                TotalPrintSet("Coupon:", temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }
            else couponAmount = 0;
            
            spstr1 = Convert.ToInt32((CNN.PrintChrPix / 9));

            // Total = subtotal + tax + delivery − discount − coupon + tip + other charge; 40 +
            // 3.30 + 5 − 2 − 0 + 8.10 + 0 = 54.40. Under the same exclusion test applied at the
            // start, the tip is left out (giving 46.30), so the Total agrees with the guest
            // totals.
            fsum = total + taxtotal + dcharge - Discount - couponAmount + b + OtherCharge;
            if (((CNN.boolConfig("PaidCheckTipOnlyPrintInPaymentType") && amountpaid > 0.009) || (CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && amountpaid < 0.001)) && !(CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1))
                fsum = total + taxtotal + dcharge - Discount - couponAmount + OtherCharge;
            temps = Common.Globals.rdm_receipt(fsum);

            TotalPrintSet("Total", temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Total"), CNN.getPreFontSize("check", "Total"), CNN.getPreFontStyle("check", "Total"), CNN.getPreFontCenter("check", "Total"));


            if (CNN.getOSVersion() == 10)
                Common.PrintModule.AddData(ref PrinterDt, "     ", FontName[3], 10, 0, CNN.getPreFontCenter("check", "line4"));

            // PrintTipUnderTotal adds the full tip b below the Total even when the Total excludes
            // it, so the tip can appear on two lines.
            if (CNN.boolConfig("PrintTipUnderTotal") && (b>0.009) && !(CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1))
            {
                temps = Common.Globals.rdm_receipt(b);
                TotalPrintSet(CNN.config("TextForTip"), temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Tip"), CNN.getPreFontSize("check", "Tip"), CNN.getPreFontStyle("check", "Tip"), CNN.getPreFontCenter("check", "Tip"));
            }

            Common.PrintModule.AddData(ref PrinterDt,  "TAG:Price End.", FontName[1], 4);
            
            bool giftcardpaid = false;
            bool cashpaid = false;
            // The whole payment section is skipped under SamplePrintTotalList.
            if (!CNN.boolConfig("SamplePrintTotalList"))
            {
                // Without SavePayAmountAndChange, the current tender comes from the class members
                // thisPayAmount and thisChange. It prints only when positive and not exactly equal
                // to the remaining balance fsum − amountpaid, compared as doubles. Tendering 60
                // against 54.40 prints Payment 60.00 and Change 5.60.
                if (!CNN.boolConfig("SavePayAmountAndChange"))
                {
                    Common.PrintModule.AddData(ref PrinterDt, "TAG:Price Start.", FontName[1], 4);
                    if (thisPayAmount > 0.001 && thisPayAmount != (fsum - amountpaid))
                    {
                        if (!CNN.boolConfig("NoPrintPaymentInCheck"))
                        {
                            temps = Common.Globals.rdm_receipt(thisPayAmount);
                            TotalPrintSet("Payment", temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Payment"), CNN.getPreFontSize("check", "Payment"), CNN.getPreFontStyle("check", "Payment"), CNN.getPreFontCenter("check", "Payment"));
                        }
                        if (thisChange > 0.001)
                        {
                            temps = Common.Globals.rdm_receipt(thisChange);
                            TotalPrintSet("Change", temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Change"), CNN.getPreFontSize("check", "Change"), CNN.getPreFontStyle("check", "Change"), CNN.getPreFontCenter("check", "Change"));
                        }
                    }
                    Common.PrintModule.AddData(ref PrinterDt, "TAG:Price End.", FontName[1], 4);
                }
                
                if (amountpaid > 0.001)
                {
                    // Each loaded payment row gets its own block. The amount is Amount + Tip; rows
                    // summing to exactly zero are skipped. Positive sums print "Paid by" and
                    // negative ones "Return by", named from CNN.shashpayment by paymenttype. A sum
                    // between 0 and 0.009 prints neither line but still adds the bracket markers.
                    for (int pmdr = 0; pmdr < otherpaydt.Rows.Count; pmdr++)
                    {
                        double thispaid = Convert.ToDouble(otherpaydt.Rows[pmdr]["Amount"]) + Convert.ToDouble(otherpaydt.Rows[pmdr]["Tip"]);
                        double thispaidTip = Convert.ToDouble(otherpaydt.Rows[pmdr]["Tip"]);
                        int thispaydesc = Convert.ToInt32(otherpaydt.Rows[pmdr]["paymenttype"]);
                        int InvoiceID = Convert.ToInt32(otherpaydt.Rows[pmdr]["InvoiceID"]);
                        // These locals are separate from the class members read above and hide
                        // them inside the loop. They are filled from PayAmount and PayChange only
                        // when SavePayAmountAndChange is on.
                        double thisPayAmount = 0;
                        double thisChange = 0;
                        if (CNN.boolConfig("SavePayAmountAndChange"))
                        {
                            thisPayAmount = Convert.ToDouble(otherpaydt.Rows[pmdr]["PayAmount"]);
                            thisChange = Convert.ToDouble(otherpaydt.Rows[pmdr]["PayChange"]);
                        }
                        

                        if (thispaid != 0)
                        {
                            Common.PrintModule.AddData(ref PrinterDt, "TAG:Price Start.", FontName[1], 4);
                            customerpaid = true;
                            
                            string temp = Common.Globals.rdm_receipt(thispaid);
                            // A tip above 0.01 switches to rdm formatting and appends "(Inc
                            // Tip:x)". The tip text is trimmed but the amount is not.
                            if (thispaidTip > 0.01) temp = Common.Globals.rdm(thispaid) + "(Inc Tip:" + Common.Globals.rdm(thispaidTip).Trim() + ")";
                            
                            if (thispaid > 0.009) TotalPrintSet("Paid by " + CNN.shashpayment[thispaydesc].Trim(), temp, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                            if (thispaid < 0) TotalPrintSet("Return by " + CNN.shashpayment[thispaydesc].Trim(), temp, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                            if (thisChange > 0 && CNN.boolConfig("SavePayAmountAndChange"))
                            {
                                TotalPrintSet("Payment", Common.Globals.rdm(thisPayAmount), e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Payment"), CNN.getPreFontSize("check", "Payment"), CNN.getPreFontStyle("check", "Payment"), CNN.getPreFontCenter("check", "Payment"));
                                TotalPrintSet("Change", Common.Globals.rdm(thisChange), e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Change"), CNN.getPreFontSize("check", "Change"), CNN.getPreFontStyle("check", "Change"), CNN.getPreFontCenter("check", "Change"));
                            }
                            Common.PrintModule.AddData(ref PrinterDt, "TAG:Price End.", FontName[1], 4);
                            // For paymenttype below 5 with TerminalPayWithAcctNo, the stored
                            // account number is decrypted, and all but its last four characters
                            // are replaced by twelve X's; a 16-digit number ending 3456 prints
                            // "XXXXXXXXXXXX3456". Four characters or fewer print unmasked. The
                            // expiry line also needs TerminalPayWithExpDate.
                            if (CNN.boolConfig("TerminalPayWithAcctNo")&&thispaydesc<5)
                            {
                                string accstr = CNN.getTermPayAcctNo(InvoiceID);
                                if(accstr.Length>0)
                                {
                                    TripleDES des = new TripleDES();
                                    accstr = des.Decrypt(accstr).Trim();
                                    if(accstr.Length>0)
                                    {
                                        if (accstr.Length > 4) accstr = "XXXXXXXXXXXX" + accstr.Substring(accstr.Length - 4);
                                        TotalPrintSet("(Account Number:"+accstr+")", "", e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                        if (CNN.boolConfig("TerminalPayWithExpDate"))
                                        {
                                            string expdate = CNN.getTermPayExpDate(InvoiceID);
                                            if (expdate.Length > 0)
                                            {
                                                TotalPrintSet("(Exp Date:" + expdate + ")", "", e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                            }
                                        }
                                    }
                                }
                            }
                            // For paymenttype 6, sale and balance print when either lookup is
                            // non-empty. paymenttype 6 also sets giftcardpaid and 5 sets cashpaid,
                            // which the tip section reads.
                            if (CNN.boolConfig("PrintGiftBalanceInCheck")&&thispaydesc==6)
                            {
                                string balance = CNN.getGiftBalance(InvoiceID);
                                string giftsale = CNN.getGiftSale(InvoiceID);
                                if (balance.Length>0||giftsale.Length>0)
                                {
                                    TotalPrintSet("(Gift Sale:"+giftsale+" Balance:"+balance+")", "", e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                }
                            }
                            if (thispaydesc == 6) giftcardpaid = true;
                            if (thispaydesc == 5) cashpaid = true;
                        }
                    }
                }
                // The unpaid balance prints for orders that are not new and not marked paid, when
                // fsum − amountpaid exceeds 0.001: a 54.40 Total with 30.00 paid shows 24.40.
                if (!isNewOrder && !orderPaid && fsum - amountpaid > 0.001 && !CNN.boolConfig("NotPrintUnpaidBalance"))
                {
                    temps = Common.Globals.rdm_receipt(fsum - amountpaid);
                    TotalPrintSet("Unpaid Balance", temps, e.Graphics, ref PrinterDt, CNN.getPreFontName("check", "Unpaid"), CNN.getPreFontSize("check", "Unpaid"), CNN.getPreFontStyle("check", "Unpaid"), CNN.getPreFontCenter("check", "Unpaid"));
                }
                if (CNN.getOSVersion() == 10)
                    Common.PrintModule.AddData(ref PrinterDt, "     ", FontName[3], 10, 0, CNN.getPreFontCenter("check", "line5"));

                Common.PrintModule.AddData(ref PrinterDt, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line5"));
            }
            

            // Party gratuity notice: OrderType 1 with host and party functions on, at least
            // DineInPartyNumberOfPeople guests, and a positive b. Here b is the full tip whether
            // or not the Total included it.
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && iTotalCustomer >= (CNN.intConfig("DineInPartyNumberOfPeople")) && OrderType == 1 && b > 0)
            {
                Common.PrintModule.AddData(ref PrinterDt, "Gratuity Include For Parties", CNN.getPreFontName("check", "message1"), CNN.getPreFontSize("check", "message1"), CNN.getPreFontStyle("check", "message1"), CNN.getPreFontCenter("check", "message1"));
                s = "Of " + CNN.config("DineInPartyNumberOfPeople") + " or More,auto-gratuity added";
                Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "message2"), CNN.getPreFontSize("check", "message2"), CNN.getPreFontStyle("check", "message2"), CNN.getPreFontCenter("check", "message2"));

            }

            //tip line and total line
            if ((CNN.boolConfig("EnableSetGiftTipAfterPaid") && giftcardpaid) || CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")))
            {
                if (CNN.boolConfig("EnableSetGiftTipAfterPaid") && giftcardpaid)
                {
                    Common.PrintModule.AddData(ref PrinterDt, " ", FontName[1], 10);
                    // step is PrintChrPix divided by the creditTip font size. Each label is passed
                    // to rdstr with width step − 8, so the eight-character underline completes the
                    // line.
                    int step = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
                    string line = "________";
                    s = Common.Globals.rdstr("Tip:" + "  ", step - line.Length) + line;
                    Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));
                    Common.PrintModule.AddData(ref PrinterDt, " ", FontName[1], 10);
                    string line2 = "________";
                    s = Common.Globals.rdstr("Total:", step - line2.Length) + line2;
                    Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
                }
                // Cash payments with NotPrintTipInCashReceipt skip both the tip guide and the
                // signature. OnlyDineInPrintTipPercentInCheck limits the guide to OrderType 1.
                if (CNN.boolConfig("NotPrintTipInCashReceipt") && cashpaid)
                {
                }
                else
                {
                    if (CNN.boolConfig("OnlyDineInPrintTipPercentInCheck") && (OrderType != 1))
                    {
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref PrinterDt, "Tip Guide:", CNN.getPreFontName("check", "message4"), CNN.getPreFontSize("check", "message4"), CNN.getPreFontStyle("check", "message4"), CNN.getPreFontCenter("check", "message4"));

                        // The tip base is subtotal + delivery − discount − coupon + other charge,
                        // unless TipPercentIncludeTax is on. In that case fsum keeps the printed
                        // Total, which includes the tip whenever the tip was added to it.
                        if (!CNN.boolConfig("TipPercentIncludeTax")) fsum = total + dcharge - Discount - couponAmount + OtherCharge;
                        // TipPercentInCheck is a "|"-separated list such as "15|18|20"; a base of
                        // 50.00 prints "15%= 7.50; 18%= 9.00; 20%= 10.00". More than three entries
                        // drop the spaces to save width. Adding 0.0001 before Math.Round makes
                        // half-cent results round up instead of to even.
                        string[] tprecent = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        s = "";
                        string spstr = " ";
                        if (tprecent.Length > 3) spstr = "";
                        for (i = 0; i < tprecent.Length; i++)
                        {
                            s = s + tprecent[i] + "%=" + spstr + Common.Globals.rdm(Math.Round((((double)fsum) * 0.01 * Convert.ToDouble(tprecent[i])) + 0.0001, 2)).Trim();
                            if (i < tprecent.Length - 1) s = s + ";" + spstr;
                        }
                        Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));
                    }
                    Common.PrintModule.AddData(ref PrinterDt, " ", FontName[1], 10);
                    // The signature line appears only on the first copy (PrintCheckNum 1) and only
                    // when CheckReceiptNoPrintSignature is off. NoLineOnCashReceiptSignature swaps
                    // the underline for spaces ending in a dot.
                    if (PrintCheckNum == 1 && !CNN.boolConfig("CheckReceiptNoPrintSignature"))
                    {
                        Common.PrintModule.AddData(ref PrinterDt, " ", FontName[1], 10);
                        if (CNN.boolConfig("NoLineOnCashReceiptSignature"))
                        {
                            Common.PrintModule.AddData(ref PrinterDt, "Signature:                  .", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                        }
                        else
                        {
                            Common.PrintModule.AddData(ref PrinterDt, "Signature: _________________", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                        }

                    }

                }
            }
            
            // The "Paid" tag prints when the order is marked paid or when any nonzero payment row
            // was printed above.
            if ((orderPaid || customerpaid) && CNN.boolConfig("PrintTagPaidOnCheckButton"))
                Common.PrintModule.AddData(ref PrinterDt, "Paid", CNN.getPreFontName("package", "paid"), CNN.getPreFontSize("package", "paid"), CNN.getPreFontStyle("package", "paid"), CNN.getPreFontCenter("package", "paid"));

            // Copy banner: the first copy is labelled as the merchant copy only when
            // CheckPrintCount is 2, otherwise it gets a blank line; any later copy is labelled as
            // the customer copy.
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
            Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));
            
            // Footer text is specialtext2 for OrderType 0 or PackagePrintAddr orders and
            // specialtext otherwise; nothing prints when it is empty after trimming.
            if (PackagePrintAddr || OrderType == 0)
                s = CNN.specialtext2.Trim();
            else
                s = CNN.specialtext.Trim();
            if (s.Length > 0)
            {
                Common.PrintModule.AddData(ref PrinterDt, s, CNN.getPreFontName("check", "message3"), CNN.getPreFontSize("check", "message3"), CNN.getPreFontStyle("check", "message3"), CNN.getPreFontCenter("check", "message3"));
            }
            // Bottom padding mirrors the top: BlankNoInCheckBottom + 1 small lines and one normal
            // line, then the dotted cut line unless a barcode will be drawn in its place.
            if (!CNN.boolConfig("TrimBlankLineInCheckBottom"))
            {
                for (i = 0; i <= CNN.intConfig("BlankNoInCheckBottom"); i++)
                {
                    Common.PrintModule.AddData(ref PrinterDt, " ", FontName[1], 4);
                }
                
                
                Common.PrintModule.AddData(ref PrinterDt, " ", FontName[1]);

                if (!CNN.boolConfig("IsBarCode"))
                {
                    Common.PrintModule.AddData(ref PrinterDt, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));
                }
            }
            // PrintData renders every queued row and returns the Y position below the last one.
            // The TodaysID barcode is drawn there, and its dotted cut line sits 30 units lower at
            // x = 50.
            float pY = Common.PrintModule.PrintData(sender, e, PrinterDt, PrintAreaWidth);
            
            if (CNN.boolConfig("IsBarCode"))
            {
                CNN.drawBarCode(e.Graphics, TodaysID.ToString(), pY);
                System.Drawing.Font NormalDotFont = new Font("GulimChe", 10, FontStyle.Regular);
                e.Graphics.DrawString(". . . . . . . .", NormalDotFont, System.Drawing.Brushes.Black, 50, pY + 30);
            }
        }
    }
}
