/*
 * Builds the printed content of a gift-card receipt and of a net-order credit-card receipt, plus
 * shared helpers that lay out dish lines and special-request lines. Each printer method handles
 * one PrintPage event. It takes a table from Common.PrintModule.getTbPrint, appends each line with
 * its text, font, size, style and alignment through AddData, and then draws the whole table with
 * PrintData within PrintAreaWidth. CNN configuration switches, read at print time, decide which
 * lines appear and how they look. The receipt data comes from fields of this class such as
 * OrderType, TodaysID, WaiterID, GiftDT and the NetOrder values. The helpers append to a caller's
 * table by reference and use the Graphics object to measure text widths against PrintAreaWidth.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Data.SQLite;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.IO.Ports;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    public partial class PrintImplement
    {
        #region class GiftPrintImplement

        /// <summary>
        /// Prints one gift-card receipt. The header is followed by the card details taken from the
        /// first row of GiftDT, so GiftDT must hold at least one row before this handler runs.
        /// </summary>
        private void GiftCard_Printer(
    object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Every line below is collected in tbPrint first, and nothing reaches the page until
            // the PrintData call at the end.
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string stmp;


            TripleDES obj = new TripleDES();
            // The loop runs from 0 to the configured count inclusive, so a count of 2 gives 3
            // blank lines plus the extra one after the loop, 4 in all.
            if (!CNN.boolConfig("TrimBlankLineInCheckTop"))
            {
                for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
                }
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }

            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("check", "resname"), 1, "center");
            if (CNN.resname2 != "")
                Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));

            // The address, fax and email block is skipped as a whole when CheckNotPrtRestNameAddr
            // is set, and fax and email are each printed only when they are non-empty.
            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "")
                    Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "")
                    Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
            }


            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);

            // The time source is chosen in steps, and later steps override earlier ones. Print
            // time is the default, the 12-hour form replaces it, and ReceiptTimeUseOrderTime
            // switches to orderTime. When both switches are on, the last step yields the 12-hour
            // form of orderTime.
            stmp = printtime.ToString();

            if (CNN.boolConfig("12HoursFormat")) stmp = CNN.GetDateTimeStr12(printtime);

            if (CNN.boolConfig("ReceiptTimeUseOrderTime")) stmp = orderTime.ToString();
            if (CNN.boolConfig("ReceiptTimeUseOrderTime") && CNN.boolConfig("12HoursFormat"))
                stmp = CNN.GetDateTimeStr12(orderTime);
            Common.PrintModule.AddData(ref tbPrint, stmp, CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                // For example, an order with TodaysID 7 prints the order-type name, " #7" and
                // SplitChr. A dine-in order without DineInTypeOrderNo drops the number and keeps
                // only the type name.
                stmp = CNN.OrdertypesEn[OrderType] + " #" + TodaysID.ToString().Trim() + SplitChr;

                // Trim removes whitespace at both ends, so any leading or trailing whitespace in
                // the assembled text is dropped for IDs of three or more digits.
                if (TodaysID > 99) stmp = stmp.Trim();
                if (OrderType == (int)CNN.E_ORDERTYPE.Dine && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    stmp = CNN.OrdertypesEn[OrderType];
                }
            }
            else
            {
                stmp = CNN.OrdertypesEn[OrderType];
            }
            // The extra true argument to AddData is passed only when NeedPrintColor is on and
            // TOGOPrintBlack is off. Every other combination prints the order-type line the same
            // way without it.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, stmp, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, stmp, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));

                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, stmp, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);

            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line1"));

            #region Route-Total
            // A WaiterID of -1 means no operator line. Rows.Find needs a primary key on
            // emdatatable, and an ID with no matching row prints the role text with an empty name.
            if (WaiterID != -1)
            {
                DataRow dr = CNN.emdatatable.Rows.Find(WaiterID);
                String emploee = dr == null ? "" : dr["fname"].ToString() + " " + dr["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + emploee, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
            }
            // The table line appears only for dine-in orders that use table selection, or
            // home-buffet orders with HomeBuffetJumpTablePage set. Both cases also need
            // DineInCreditReceiptPrinttableID on and a non-blank TableStr.
            if ((OrderType == (int)CNN.E_ORDERTYPE.Dine && !CNN.boolConfig("DineInSkipTableSelect"))
                    || (OrderType == (int)CNN.E_ORDERTYPE.HomeBuffet && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.boolConfig("DineInCreditReceiptPrinttableID"))
                {
                    if (TableStr.Trim().Length > 0)
                    {
                        Common.PrintModule.AddData(ref tbPrint, "Table: " + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                        Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    }
                }
            }

            #endregion
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            stmp = "Gift Card Information:";
            Common.PrintModule.AddData(ref tbPrint, stmp, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            stmp = "Card ID:" + GiftDT.Rows[0]["CardID"].ToString();
            Common.PrintModule.AddData(ref tbPrint, stmp, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            stmp = "Amount:" + Common.Globals.StringFormat((Convert.ToDouble(GiftDT.Rows[0]["AmountTotal"].ToString())), "0.00");
            Common.PrintModule.AddData(ref tbPrint, stmp, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            stmp = "Sale Amount:" + Common.Globals.StringFormat((Convert.ToDouble(GiftDT.Rows[0]["SaleAmountTotal"].ToString())), "0.00");
            Common.PrintModule.AddData(ref tbPrint, stmp, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            stmp = "Balance:" + Common.Globals.StringFormat((Convert.ToDouble(GiftDT.Rows[0]["Balance"].ToString())), "0.00");
            Common.PrintModule.AddData(ref tbPrint, stmp, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));


            // The bottom padding follows the same inclusive count as the top and ends with a
            // dotted cut line. When TrimBlankLineInCheckBottom is set, the padding and the cut
            // line are both skipped.
            if (!CNN.boolConfig("TrimBlankLineInCheckBottom"))
            {
                for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
                }
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));
            }

            Common.PrintModule.PrintData(sender, e, tbPrint, PrintAreaWidth);
        }
        #endregion

        #region class NetOrderPrintImplement

        /// <summary>
        /// Prints the net-order credit receipt in two parts. The upper merchant copy has a masked
        /// card number, amount, tip, total, an optional tip guide and a signature line. A lower
        /// section below the cut line prints the account number with its middle restored, plus the
        /// expiry date, zip code, CCV code and credit amount. NetOrderCCInfo must hold at least
        /// five entries.
        /// </summary>
        private void NetOrderCreditReceipt_Printer(object sender, PrintPageEventArgs e)
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string stmp, str = "";


            if (!CNN.boolConfig("TrimBlankLineInCheckTop"))
            {
                for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 4);
                }
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 4);
            }

            // Apart from the restaurant name, this receipt uses fixed FontName[3] sizes instead of
            // the per-field check settings used by the gift receipt.
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("credit", "resname"), 1, "center");
            if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, FontName[3], 10, 0, "center");

            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, FontName[3], 10, 0, "center");
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, FontName[3], 10, 0, "center");
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, FontName[3], 10, 0, "center");
            }
            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, "center");
            stmp = printtime.ToString();
            if (CNN.boolConfig("12HoursFormat")) stmp = CNN.GetDateTimeStr12(printtime);

            if (CNN.boolConfig("ReceiptTimeUseOrderTime")) stmp = orderTime.ToString();
            if (CNN.boolConfig("ReceiptTimeUseOrderTime") && CNN.boolConfig("12HoursFormat"))
                stmp = CNN.GetDateTimeStr12(orderTime);
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0, "center");
            // "NetOrder" is appended to the order-type line. For example, order 12 gives the type
            // name, " #12 NetOrder", and the number-less forms use four spaces before the word.
            str = "NetOrder";
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                stmp = CNN.OrdertypesEn[OrderType] + " #" + TodaysID.ToString().Trim() + " " + str;

                if (TodaysID > 99) stmp = stmp.Trim();
                if (OrderType == (int)CNN.E_ORDERTYPE.Dine && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    stmp = CNN.OrdertypesEn[OrderType] + "    " + str;
                }
            }
            else
            {
                stmp = CNN.OrdertypesEn[OrderType] + "    " + str;
            }

            // When CreditReceiptNoPrintOrderIDLine is set, the order-type line built above is not
            // printed at all.
            if (CNN.boolConfig("CreditReceiptNoPrintOrderIDLine"))
            {
            }
            else
            {
                if (CNN.boolConfig("NeedPrintColor"))
                {
                    if (!CNN.boolConfig("TOGOPrintBlack"))
                    {
                        Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 14, 1, "center", true);
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 14, 1, "center");
                    }
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 14, 1, "center");
                }
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);

            #region Route-Total
            if (WaiterID != -1)
            {
                DataRow dr = CNN.emdatatable.Rows.Find(WaiterID);
                String emploee = dr == null ? "" : dr["fname"].ToString() + " " + dr["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, "Operator:    " + emploee, FontName[3], 10, 0);
            }

            if ((OrderType == (int)CNN.E_ORDERTYPE.Dine && !CNN.boolConfig("DineInSkipTableSelect"))
                || (OrderType == (int)CNN.E_ORDERTYPE.HomeBuffet && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.boolConfig("DineInCreditReceiptPrinttableID"))
                {
                    if (TableStr.Trim().Length > 0)
                    {
                        Common.PrintModule.AddData(ref tbPrint, "Table:       " + TableStr, FontName[3], 10, 0, "center");
                        Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                    }
                }
            }
            // Only the month and day of FristTime are used. They are passed with each encoded
            // piece to dcAccnoMid, so the decoded results depend on that date.
            int day = FristTime.Day, month = FristTime.Month;
            // The upper copy shows the first and last stored pieces with eight asterisks between
            // them. The lower section puts the decoded middle, dcAccNo, in place of the asterisks.
            string AccNo = NetOrderCCInfo[0] + "********" + NetOrderCCInfo[1];
            string midAccNo = NetOrderCCInfo[2];
            string endAccNo = NetOrderCCInfo[3];
            string ExpDate = NetOrderCCInfo[4];

            string dcAccNo = CNN.dcAccnoMid(midAccNo, month, day);
            string zipCode = "", ccvCode = "";
            // The zip and CCV values are decoded only when the stored piece is longer than 7
            // characters, and otherwise stay empty. The first 5 decoded characters become the zip
            // code and the rest the CCV code, so a decoded result shorter than 5 characters makes
            // Substring throw.
            if (endAccNo.Length > 7)
            {
                string zipAndCCv = CNN.dcAccnoMid(endAccNo, month, day);
                zipCode = zipAndCCv.Substring(0, 5);
                ccvCode = zipAndCCv.Substring(5);
            }
            stmp = "Customer:    " + CreditHolder;
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0);
            stmp = "Card Type:   " + CNN.hashpayment[NetOrderPaymenttype].Trim();
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0);
            stmp = "Card Number:  " + AccNo;
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0);
            stmp = "Exp Date:    " + ExpDate;
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0);
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            stmp = Common.Globals.StringFormat(NetOrderAmount, "0.00");
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            // cslen is the line width in characters for the creditTip font size. For example, if
            // PrintChrPix were 420 at size 10, cslen would be 42, and an amount "12.50" would give
            // rdstr a width of 42 - 5 - 5 = 32, leaving room for "$12.50".
            int cslen = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
            stmp = Common.Globals.rdstr("Amount:", cslen - stmp.Length - 5) + "$" + stmp;
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0);

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            string strtip = Common.Globals.StringFormat(NetOrderTip, "0.00");
            // A tip below one cent counts as no tip. An underscore blank is printed for the
            // customer to fill in, and the width subtracts 4 instead of 5 because no "$" is added.
            if (NetOrderTip < 0.01)
            {
                strtip = "________";
                stmp = Common.Globals.rdstr("Tip:", cslen - strtip.Length - 4) + strtip;
            }
            else
                stmp = Common.Globals.rdstr("Tip:", cslen - strtip.Length - 5) + "$" + strtip;

            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0);
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            // Amount and tip are each rounded to two decimals before they are added, so the total
            // matches the two printed figures. For example, 10.004 and 2.004 print as 10.00 and
            // 2.00 and total 12.00, where the raw sum 12.008 would show 12.01.
            string stotal = Common.Globals.StringFormat(Convert.ToDouble(Common.Globals.StringFormat(NetOrderAmount, "0.00")) + Convert.ToDouble(Common.Globals.StringFormat(NetOrderTip, "0.00")), "0.00");
            // With no tip the total is also left blank in bold size 10. Otherwise cslen is
            // recomputed for the amount font size and the total is printed at size 14.
            if (NetOrderTip < 0.01)
            {
                stotal = "________";
                stmp = Common.Globals.rdstr("Total:", cslen - stotal.Length - 4) + stotal;
                Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 1, "left");
            }
            else
            {
                cslen = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
                stmp = Common.Globals.rdstr("Total:", (cslen - stotal.Length - 2)) + "$" + stotal;
                Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 14, 1, "left");
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            // The tip guide and the signature block are printed only on the first copy, when
            // PrintCheckNum is 1.
            if (CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")) && PrintCheckNum == 1)
            {
                double tipBase = NetOrderAmount;
                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", FontName[3], 12, 1, "left");
                string[] tipPercents = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                stmp = "";
                string tipSpace = " ";
                if (tipPercents.Length > 3) tipSpace = "";
                for (int i = 0; i < tipPercents.Length; i++)
                {
                    // Adding 0.0001 before rounding to cents makes halves round up. For example,
                    // 15% of 23.50 is 3.525, which becomes 3.5251 and rounds to 3.53, while
                    // Math.Round's default rounding to even could give 3.52 from a binary value
                    // just under 3.525.
                    stmp = stmp + tipPercents[i] + "%=" + tipSpace + Common.Globals.rdm(Math.Round(tipBase * 0.01 * Convert.ToDouble(tipPercents[i]) + 0.0001, 2)).Trim();
                    if (i < tipPercents.Length - 1) stmp = stmp + ";" + tipSpace;
                }
                Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0);
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            }
            if (PrintCheckNum == 1 && !CNN.boolConfig("CheckReceiptNoPrintSignature"))
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", FontName[3], 10);
                if (!CNN.boolConfig("NoPrintSignatureName"))
                {
                    // The holder's name is printed under the signature line only when it is not
                    // empty and NoPrintSignatureName is off.
                    if (CreditHolder != string.Empty)
                    {
                        Common.PrintModule.AddData(ref tbPrint, CreditHolder, FontName[3], 10, 0, "center");
                    }
                }
            }
            stmp = " I AGREE TO PAY ABOVE TOTAL AMOUNT";
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 7, 0, "center");
            stmp = " ACCORDING TO CARD ISSUER AGREEMENT";
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 7, 0, "center");
            stmp = "(MERCHANT AGREEMENT IF CREDIT VOCHER)";
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 7, 0, "center");
            stmp = "***  MERCHANT COPY  ***";
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0, "center");

            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, "center");
            // Package orders that print the address and POS orders use specialtext2, and all
            // others use specialtext. The footer line is skipped when the trimmed text is empty.
            if (PackagePrintAddr || OrderType == (int)CNN.E_ORDERTYPE.POS)
                stmp = CNN.specialtext2.Trim();
            else
                stmp = CNN.specialtext.Trim();
            if (stmp.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 8, 0, "center");
            }

            if (!CNN.boolConfig("TrimBlankLineInCheckBottom"))
            {
                for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
                }
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3]);
                Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", FontName[3], 10, 0, "center");
            }
            // Everything from here on forms the lower section after the cut line. It repeats the
            // order number and time, then prints the decoded card details.
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            stmp = "Terminal Credit Card(NetOrder)";
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0, "center");
            stmp = CNN.OrdertypesEn[OrderType] + " #" + TodaysID.ToString().Trim();
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0, "center");
            stmp = printtime.ToString();
            if (CNN.boolConfig("12HoursFormat")) stmp = CNN.GetDateTimeStr12(printtime);

            if (CNN.boolConfig("ReceiptTimeUseOrderTime")) stmp = orderTime.ToString();
            if (CNN.boolConfig("ReceiptTimeUseOrderTime") && CNN.boolConfig("12HoursFormat"))
                stmp = CNN.GetDateTimeStr12(orderTime);
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10, 0, "center");
            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, "center");

            stmp = "AccNo:" + NetOrderCCInfo[0] + dcAccNo + NetOrderCCInfo[1];
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10);
            stmp = "Exp Date:" + ExpDate;
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10);
            stmp = "Zip Code:" + zipCode;
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10);
            stmp = "CCV Code:" + ccvCode;
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10);

            // This figure formats the sum of the unrounded amount and tip, unlike the total above,
            // which adds the two already-rounded values.
            stmp = "Credit Amount:" + Common.Globals.StringFormat(NetOrderAmount + NetOrderTip, "0.00");
            Common.PrintModule.AddData(ref tbPrint, stmp, FontName[3], 10);


            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", FontName[3], 10, 0, "center");
            Common.PrintModule.PrintData(sender, e, tbPrint, PrintAreaWidth);
        }
        #endregion

        #region class public trait

        /// <summary>
        /// Builds a line by passing a single space as the first part and str as the second part to
        /// getPrintStr, measured in the given font. This is the same pattern MenuPrintSet uses when
        /// it places a price on its own line.
        /// </summary>
        private void PrintAtRight(string str, Graphics e, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor)
        {
            Font myFont = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);
            string str_print = getPrintStr(" ", str, myFont, e);
            Common.PrintModule.AddData(ref tbPrint, str_print, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
        }

        #endregion

        #region class PrintCommon trait

        /// <summary>
        /// 菜品名称、价格
        /// </summary>
        /// <param name="quanstr">数量</param>
        /// <param name="MenuName">菜品</param>
        /// <param name="MenuPrice">菜品价格</param>
        private void MenuPrintSet(string quanstr, string MenuName, string MenuPrice, Graphics e, int MenuPricePos, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor)
        {
            // When the setting is on, surrounding spaces are trimmed from the quantity and one
            // separating space is added back. An empty quantity stays empty, so the dish name
            // starts at the left edge.
            if (CNN.boolConfig("TrimLeftBlankSpaceBeforeDishName"))
            {
                quanstr = quanstr.Trim();
                if (quanstr.Length > 0) quanstr += " ";
            }
            MenuPrice = MenuPrice.Trim();
            // Full-width parentheses are swapped for ASCII ones before any width is measured, so
            // the measured widths match the text that is printed.
            MenuName = MenuName.Replace("（", "(");
            MenuName = MenuName.Replace("）", ")");
            string str1 = quanstr + MenuName;
            string strAll = quanstr + MenuName + MenuPrice;
            Font myFont = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);

            int lengthc = GetGrapStrSize(e, strAll, myFont);//The length of string to be pringted.
            int lengthb = GetGrapStrSize(e, " ", myFont);
            int lengtha = GetGrapStrSize(e, str1, myFont);
            int lengthd = GetGrapStrSize(e, " " + MenuPrice, myFont);
            // Three layouts are chosen by measured pixel width. For example, with PrintAreaWidth
            // 280, a 250-pixel line prints whole. A 300-pixel line whose name alone is 250 pixels
            // puts the price on a second line. A name wider than 280 pixels is split across two
            // lines.
            if (lengthc <= PrintAreaWidth)
            {
                strAll = getPrintStr(quanstr + MenuName, " " + MenuPrice, myFont, e);
                Common.PrintModule.AddData(ref tbPrint, strAll, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
            }
            else
            {
                str1 = quanstr + MenuName;
                lengthc = GetGrapStrSize(e, str1, myFont);
                // If the name fits on its own line, the price follows on a separate line only when
                // it is not blank.
                if (lengthc <= PrintAreaWidth)
                {
                    strAll = str1;
                    Common.PrintModule.AddData(ref tbPrint, strAll.Trim(), sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                    if (MenuPrice.Trim().Length > 0)
                    {
                        strAll = getPrintStr(" ", MenuPrice, myFont, e);
                        Common.PrintModule.AddData(ref tbPrint, " " + strAll, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                    }
                }
                else
                {
                    // The length of GetGrapStr's result is used as a cut index into str1, so that
                    // result must be a prefix of str1 no longer than it. The remainder is indented
                    // four spaces and shares the second line with the price.
                    strAll = GetGrapStr(e, str1, myFont);
                    int pos = strAll.Length;
                    Common.PrintModule.AddData(ref tbPrint, strAll.Trim(), sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                    strAll = getPrintStr("    " + str1.Substring(pos), " " + MenuPrice, myFont, e);
                    Common.PrintModule.AddData(ref tbPrint, strAll, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                }
            }
        }

        /// <summary>
        /// 特规若未定价， 子项目打印
        /// </summary>
        private void SpMenuPrintSetNoPrice(DataRow[] myDataRows, Graphics e, int isEnlang, bool isSubItemFlag
            , ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor
        , string splitM, int splitN)
        {
            { foreach (DataRow dr_sp in myDataRows) { 
            
                // Each row supplies specialid, methodid and item. A count of 1 is left out, and
                // larger counts appear before the name, for example "2 " before the special's
                // name.
                int iSpecialId = Convert.ToInt32(dr_sp["specialid"]);
                int iMethod = Convert.ToInt32(dr_sp["methodid"]);
                int iQty = Convert.ToInt32(dr_sp["item"]);
                string sSpecialText = "";

                // The name is filled through the ref argument in the language chosen by isEnlang.
                // Each printed line starts with strBlankBeforeSpec, the sub-item prefix when
                // isSubItemFlag is set, and the method text.
                CNN.getspecialname(iSpecialId, ref sSpecialText, isEnlang);

                string strSubItemFront = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";
                string strQty = iQty == 1 ? "" : (iQty.ToString().Trim() + " ");

                Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + strSubItemFront + CNN.getSpecialMethod(iMethod, isEnlang) + " " + strQty + sSpecialText , sFontName
                    , iFontSize, iFontStyle, sPrintStyle, isColor);
            }
            }
        }
 

        /// <summary>
        /// 特规若有定价单位
        /// </summary>
        private void SpMenuPrintSetPrice(DataRow[] myDataRows, Graphics e, int isEnlang, bool isSubItemFlag
            , ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor
        , string splitM, int splitN, double qty)
        {
            {
                foreach (DataRow dr_sp in myDataRows)
                {

                    int iSpecialId = Convert.ToInt32(dr_sp["specialid"]);
                    int iMethod = Convert.ToInt32(dr_sp["methodid"]);

                    // The fee is scaled by the parent item's quantity qty. The dollar value then
                    // also multiplies by the row's own count, so a 0.50 fee with qty 2 and count 1
                    // gives 1.00.
                    double subPrice = qty * Convert.ToDouble(dr_sp["subfee"]);

                    int iQty = Convert.ToInt32(dr_sp["item"]);
                    string sSpecialText = "";

                    CNN.getspecialname(iSpecialId, ref sSpecialText, isEnlang);

                    // 特规
                    string strDollarValue = (subPrice * iQty) > 0 ? Common.Globals.StringFormat(subPrice * iQty, "0.00") : string.Empty;
                    // When splitM is "1", the amount is shown as a share, for example "1.00/3" for
                    // splitN 3. A product of zero or less leaves the amount text empty in both
                    // forms.
                    if (splitM == "1")
                    {
                        strDollarValue = (subPrice * iQty) > 0 ? Common.Globals.StringFormat(subPrice * iQty, "0.00") + "/" + splitN.ToString().Trim() : string.Empty;
                    }

                    string strSubItemFront = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";

                    // When qty is above 1, the name is followed directly by "x", qty, "=" and the
                    // amount, for example "Cheesex2=1.00". Otherwise only " 1.00" is appended. A
                    // zero or negative amount adds nothing.
                    if (qty > 1 && (subPrice * iQty) > 0)
                    {
                        sSpecialText += ("x" + qty + "=" + strDollarValue);
                    }
                    else if ((subPrice * iQty) > 0) sSpecialText += " " + strDollarValue;

                    string strQty = iQty == 1 ? "" : (iQty.ToString().Trim() + " ");

                    Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + strSubItemFront + CNN.getSpecialMethod(iMethod, isEnlang) + " " + strQty + sSpecialText, sFontName
                        , iFontSize, iFontStyle, sPrintStyle, isColor);
                }
            }
        }


        /// <summary>
        /// 特规
        /// </summary>
        private void SpMenuPrintSet(DataRow[] myDataRows, Graphics e, int isEnlang, bool isSubItemFlag
            , ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor
        , string splitM, int splitN)
        {
            {
                foreach (DataRow dr_sp in myDataRows)
                {

                    int iSpecialId = Convert.ToInt32(dr_sp["specialid"]);
                    int iMethod = Convert.ToInt32(dr_sp["methodid"]);
                    // The fee here is not scaled by any parent quantity. The amount is the fee
                    // times the row count, for example 0.75 times 2 gives "1.50". The space before
                    // it is appended even when the amount text is empty.
                    double subPrice = Convert.ToDouble(dr_sp["subfee"]);
                    int iQty = Convert.ToInt32(dr_sp["item"]);
                    string sSpecialText = "";

                    CNN.getspecialname(iSpecialId, ref sSpecialText, isEnlang);

                    // 特规
                    string strDollarValue = (subPrice * iQty) > 0 ? Common.Globals.StringFormat(subPrice * iQty, "0.00") : string.Empty;
                    if (splitM == "1")
                    {
                        strDollarValue = (subPrice * iQty) > 0 ? Common.Globals.StringFormat(subPrice * iQty, "0.00") + "/" + splitN.ToString().Trim() : string.Empty;
                    }

                    string strSubItemFront = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";
                    string strQty = iQty == 1 ? "" : (iQty.ToString().Trim() + " ");

                    Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + strSubItemFront + CNN.getSpecialMethod(iMethod, isEnlang) + " " + strQty + sSpecialText + " " + strDollarValue, sFontName
                            , iFontSize, iFontStyle, sPrintStyle, isColor);
                }
            }
        }


        private void SpMenuPrintSetKNoPrice(DataRow[] myDataRows, Graphics e, int isEnlang, bool isSubItemFlag
        , ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor
        , string splitM, int splitN, int iPrinterID)
        {
            {
                foreach (DataRow dr_sp in myDataRows)
                {

                    int iSpecialId = Convert.ToInt32(dr_sp["specialid"]);
                    int iMethod = Convert.ToInt32(dr_sp["methodid"]);
                    int iQty = Convert.ToInt32(dr_sp["item"]);
                    string sSpecialText = "";

                    // This overload takes iPrinterID and returns a flag. Rows for which it returns
                    // false are not printed at all, so a special can be left off one printer's
                    // ticket.
                    if (CNN.getspecialname(iSpecialId, ref sSpecialText, iPrinterID, isEnlang))
                    {

                        string strSubItemFront = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";
                        string strQty = iQty == 1 ? "" : (iQty.ToString().Trim() + " ");

                        Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + strSubItemFront + CNN.getSpecialMethod(iMethod, isEnlang) + " " + strQty + sSpecialText, sFontName
                            , iFontSize, iFontStyle, sPrintStyle, isColor);
                    }
                }
            }
        }
        #endregion
        #endregion

    }
}
