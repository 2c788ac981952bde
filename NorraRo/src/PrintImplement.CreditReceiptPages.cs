/*
 * Builds the text of a credit card receipt page in one of two layouts and renders it from a
 * PrintPageEventArgs handler. Each handler fills a line table from Common.PrintModule.getTbPrint,
 * taking text, font, size, style and alignment from CNN settings and, in the first layout,
 * per-field "credit" preferences, then passes the table to PrintModule.PrintData with
 * PrintAreaWidth. Card data comes from the first row of dtTemp. Order details come from instance
 * fields such as OrderType, TodaysID, WaiterID, TableStr, CreditHolder and PrintCheckNum, so these
 * must be set before the print job raises the page event. PrintCheckNum equal to 1 selects the
 * copy that gets the tip guide and signature block; any other value gets the customer label.
 */
#pragma warning disable 109
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;
using System.Drawing;
using System.Data.SqlClient;
using Common;

namespace NorraRo
{
    public partial class PrintImplement
    {
        /// <summary>
        /// Standard credit receipt page. Most lines take their font from the "credit" preference
        /// set, the card block differs by CreditAPI, and the tip and total lines are either filled
        /// in or left as blanks to write on.
        /// </summary>
        private void CreditReceipt_Printer(object sender, PrintPageEventArgs e)
        {
            // Receives each line in the order of the AddData calls below, and PrintData renders it
            // at the end.
            DataTable tbPrint = Common.PrintModule.getTbPrint();

            string str = "";
            string qcStr = "";
            DataRow drTemp;
            string userName, accountNum;
            // Used only in the branch where CreditAPI is not 1, where the stored account number
            // goes through Decrypt before its last four characters are printed.
            TripleDES des = new TripleDES();
            // Top padding: the loop runs from 0 through BlankNoInCreditReceiptTop inclusive, and
            // one more line follows, so a setting of 2 gives 2+1+1 = 4 blank lines and a setting
            // of 0 still gives 2. TrimBlankLineInCheckTop skips all of them.
            if (!CNN.boolConfig("TrimBlankLineInCheckTop"))
            {
                for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
                }
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("credit", "resname"), 1, "center");
            // The second name line and the fax and e-mail lines are each skipped when their text
            // is empty; CheckNotPrtRestNameAddr hides the address, fax and e-mail block but not
            // the names.
            if (CNN.resname2 != "")
                Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("credit", "resname2"), CNN.getPreFontSize("credit", "resname2"), CNN.getPreFontStyle("credit", "resname2"), CNN.getPreFontCenter("credit", "resname2"));

            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("credit", "AddressAndTelInfo"), CNN.getPreFontSize("credit", "AddressAndTelInfo"), CNN.getPreFontStyle("credit", "AddressAndTelInfo"), CNN.getPreFontCenter("credit", "AddressAndTelInfo"));
                if (CNN.faxinfo != "")
                    Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("credit", "faxinfo"), CNN.getPreFontSize("credit", "faxinfo"), CNN.getPreFontStyle("credit", "faxinfo"), CNN.getPreFontCenter("credit", "faxinfo"));
                if (CNN.email != "")
                    Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("credit", "email"), CNN.getPreFontSize("credit", "email"), CNN.getPreFontStyle("credit", "email"), CNN.getPreFontCenter("credit", "email"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            // The time line is chosen by successive overrides, so the last matching rule wins:
            // printtime by default, its 12-hour form with 12HoursFormat, orderTime with
            // ReceiptTimeUseOrderTime, and orderTime's 12-hour form when both flags are on.
            str = printtime.ToString();
            if (CNN.boolConfig("12HoursFormat"))
                str = CNN.GetDateTimeStr12(printtime);
            if (CNN.boolConfig("ReceiptTimeUseOrderTime"))
                str = orderTime.ToString();
            if (CNN.boolConfig("ReceiptTimeUseOrderTime") && CNN.boolConfig("12HoursFormat"))
                str = CNN.GetDateTimeStr12(orderTime);
            Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "printtime"), CNN.getPreFontSize("credit", "printtime"), CNN.getPreFontStyle("credit", "printtime"), CNN.getPreFontCenter("credit", "printtime"));

            // Entry-method label. Without CreditAPI 1, an empty Track2 means Keyin and any other
            // text means Swiped. With CreditAPI 1, Track2 holds a code: "0" Keyin, "1" Chip Read,
            // "2" NFC, "3" Scanner, and any other value, empty included, keeps the Chip Read
            // default. Every card field below reads dtTemp.Rows[0], so dtTemp must hold at least
            // one row.
            string track2 = dtTemp.Rows[0]["Track2"].ToString().Trim();
            qcStr = (track2 == "") ? "Keyin" : "Swiped";
            if (CNN.CreditAPI == 1)
            {
                qcStr = "Chip Read";
                if (track2 == "0")
                    qcStr = "Keyin";
                if (track2 == "1")
                    qcStr = "Chip Read";
                if (track2 == "2")
                    qcStr = "NFC";
                if (track2 == "3")
                    qcStr = "Scanner";
            }

            // With TodaysIDincheck on, the order line is the order type text, " #", today's
            // number, SplitChr, a space and the entry method. Dine-in (OrderType 1) without
            // DineInTypeOrderNo, or TodaysIDincheck off, drops the number and puts four spaces
            // between type and entry method.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                str = CNN.OrdertypesEn[OrderType] + " #" + TodaysID.ToString().Trim() + SplitChr + " " + qcStr;
                // Outer whitespace is trimmed only once the number reaches three digits (100 and
                // up); shorter numbers keep it.
                if (TodaysID > 99)
                    str = str.Trim();
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    str = CNN.OrdertypesEn[OrderType] + "    " + qcStr;
                }

            }
            else
            {
                str = CNN.OrdertypesEn[OrderType] + "    " + qcStr;
            }
            // CreditReceiptNoPrintOrderIDLine drops the order line entirely. The trailing true
            // argument is passed only when NeedPrintColor is on and TOGOPrintBlack is off; both
            // other paths make the same call without it.
            if (!CNN.boolConfig("CreditReceiptNoPrintOrderIDLine"))
            {
                if (CNN.boolConfig("NeedPrintColor"))
                {
                    if (!CNN.boolConfig("TOGOPrintBlack"))
                    {
                        Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"), true);
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                    }
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                }
            }
            // Chip Read receipts get a second size-6 spacer here, so everything below sits one
            // spacer lower than for other entry methods.
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);
            if (qcStr == "Chip Read")
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);

            // The separator is followed by the server line, prefixed by prtWaiterRole; the
            // existing note below covers the WaiterID and lookup cases.
            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("credit", "line1"));
            if (WaiterID != -1)
            {
                // WaiterID -1 means no server. An ID missing from emdatatable makes Find return
                // null, and the name is left blank.
                drTemp = CNN.emdatatable.Rows.Find(WaiterID);
                userName = drTemp == null ? "" : drTemp["fname"].ToString() + " " + drTemp["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + userName, CNN.getPreFontName("credit", "waiter"), CNN.getPreFontSize("credit", "waiter"), CNN.getPreFontStyle("credit", "waiter"), CNN.getPreFontCenter("credit", "waiter"));
            }
            // A table line appears for OrderType 1 unless DineInSkipTableSelect is on, or for
            // OrderType 4 with HomeBuffetJumpTablePage. It then prints only if
            // DineInCreditReceiptPrinttableID is on and TableStr is not blank, and it takes its
            // font from the "package" preferences, not "credit".
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.boolConfig("DineInCreditReceiptPrinttableID") && TableStr.Trim().Length > 0)
                {
                    Common.PrintModule.AddData(ref tbPrint, "Table:" + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }
            }

            // Card block. With CreditAPI 1, AcctNo is printed as stored after the mask and the
            // auth line also shows host after "ECR:". Otherwise AcctNo is decrypted and only its
            // last four characters follow the mask, so the decrypted value must be at least four
            // characters long.
            if (CNN.CreditAPI == 1)
            {
                str = "Auth Code:" + dtTemp.Rows[0]["AuthCode"].ToString() + "   ECR:" + dtTemp.Rows[0]["host"].ToString();
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));

                str = "Account:XXXXXXXXXXXX" + dtTemp.Rows[0]["AcctNo"].ToString();
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "account"), CNN.getPreFontSize("credit", "account"), CNN.getPreFontStyle("credit", "account"), CNN.getPreFontCenter("credit", "account"));

                str = "EXP:" + dtTemp.Rows[0]["ExpDate"].ToString() + "      " + dtTemp.Rows[0]["CardType"].ToString();
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "exp"), CNN.getPreFontSize("credit", "exp"), CNN.getPreFontStyle("credit", "exp"), CNN.getPreFontCenter("credit", "exp"));
            }
            else
            {
                str = "Auth Code:" + dtTemp.Rows[0]["AuthCode"].ToString();
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));

                accountNum = des.Decrypt(dtTemp.Rows[0]["AcctNo"].ToString());
                str = "Account:XXXXXXXXXXXX" + accountNum.Substring(accountNum.Length - 4);
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "account"), CNN.getPreFontSize("credit", "account"), CNN.getPreFontStyle("credit", "account"), CNN.getPreFontCenter("credit", "account"));

                str = "EXP:" + dtTemp.Rows[0]["ExpDate"].ToString() + "      " + dtTemp.Rows[0]["CardType"].ToString();
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "exp"), CNN.getPreFontSize("credit", "exp"), CNN.getPreFontStyle("credit", "exp"), CNN.getPreFontCenter("credit", "exp"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            // The column width in characters is PrintChrPix divided by the amount font size,
            // passed through Convert.ToInt32. Example: 480 / 12 = 40, and "$25.00" has 6
            // characters, so rdstr gets "Amount:" with width 40 - 6 - 2 = 32 before the amount is
            // appended.
            int length = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
            str = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]), "$0.00");
            str = Common.Globals.rdstr("Amount:", length - str.Length - 2) + str;
            Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "amount"), CNN.getPreFontSize("credit", "amount"), CNN.getPreFontStyle("credit", "amount"), CNN.getPreFontCenter("credit", "amount"));

            // The authorized amount becomes the Total figure. The tip test below converts the
            // formatted gratuity string back to a number, so a gratuity that formats to "0.00"
            // counts as no tip.
            string tips = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountGratuity"]), "0.00");

            string tranCode = dtTemp.Rows[0]["TranCode"].ToString().Trim();
            string amt = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountAuthorize"]), "0.00");
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            length = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
            // Filled tip and total lines print when the gratuity is at least 0.01 and the
            // transaction is not a PreAuth, or is a PreAuth with CreditPreAuthTipPrintInTicket on.
            // Example: a 3.00 gratuity on a PreAuth with that flag off takes the else branch and
            // prints blanks. With width 40 and tips "3.00", rdstr gets 40 - 4 - 3 = 33.
            if ((Convert.ToDouble(tips) >= 0.01) && ((tranCode != "PreAuth") || (CNN.boolConfig("CreditPreAuthTipPrintInTicket"))))
            {
                str = Common.Globals.rdstr("Tip:", length - tips.Length - 3) + tips;
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                str = Common.Globals.rdstr("Total:", length - amt.Length - 3) + amt;
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }
            else
            {
                // Each blank is a fixed eight-underscore field, and the label gets the width minus
                // 8, for example 40 - 8 = 32, with no extra offset.
                tips = "________";
                str = Common.Globals.rdstr("Tip:  ", length - tips.Length) + tips;
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                amt = "________";
                str = Common.Globals.rdstr("Total:", length - amt.Length) + amt;
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            // Tip guide, on the PrintCheckNum 1 copy only. TipPercentInCheck is split on "|" with
            // empty pieces dropped, and each percentage is applied to AmountPurchase. Example:
            // "15|18|20" on 40.00 gives 6.00, 7.20 and 8.00, joined by "; ". With four or more
            // percentages, the spaces after "=" and ";" are dropped. An empty setting prints an
            // empty line after "Tip Guide:".
            if (CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")) && PrintCheckNum == 1)
            {
                double amt3 = Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]);

                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", CNN.getPreFontName("credit", "message4"), CNN.getPreFontSize("credit", "message4"), CNN.getPreFontStyle("credit", "message4"), CNN.getPreFontCenter("credit", "message4"));
                string[] atips = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                str = "";
                string split = " ";
                if (atips.Length > 3)
                    split = "";
                for (int i = 0; i < atips.Length; i++)
                {
                    // Math.Round rounds exact halves to even by default, so adding 0.0001 first
                    // pushes half-cent results up: 2.125 alone rounds to 2.12, but 2.1251 rounds
                    // to 2.13. The rounded value is then formatted by rdm and trimmed.
                    str += atips[i] + "%=" + split + Common.Globals.rdm(Math.Round(amt3 * 0.01 * Convert.ToDouble(atips[i]) + 0.0001, 2)).Trim();
                    if (i < atips.Length - 1)
                        str += ";" + split;
                }
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            }
            // Signature block, on the PrintCheckNum 1 copy unless CheckReceiptNoPrintSignature is
            // on. The name under it is LastName then FirstName from the card row when CreditAPI is
            // 1 and LastName is set, otherwise CreditHolder if not empty. NoPrintSignatureName
            // suppresses both.
            if (PrintCheckNum == 1 && !CNN.boolConfig("CheckReceiptNoPrintSignature"))
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));

                if (!CNN.boolConfig("NoPrintSignatureName"))
                {
                    if (CNN.CreditAPI == 1 && dtTemp.Rows[0]["LastName"].ToString().Trim() != "")
                    {
                        Common.PrintModule.AddData(ref tbPrint, dtTemp.Rows[0]["LastName"].ToString().Trim() + " " + dtTemp.Rows[0]["FirstName"].ToString().Trim() , CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                    }
                    else if (CreditHolder != string.Empty)
                    {
                        Common.PrintModule.AddData(ref tbPrint, CreditHolder, CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                    }
                }

            }
            // On the PrintCheckNum 1 copy the label reads MERCHANT COPY when CheckPrintCount is 2
            // or CreditAPI is 1, and is a single space otherwise; any other PrintCheckNum reads
            // customer copy. The label is always centred, ignoring the message5 alignment
            // preference.
            if (PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    str = "***  MERCHANT COPY  ***";
                }
                else
                {
                    if (CNN.CreditAPI == 1)
                    {
                        str = "***  MERCHANT COPY  ***";
                    }
                    else
                    {
                        str = " ";
                    }
                }
            }
            else
            {
                str = "***  customer  COPY  ***";
            }
            Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), "center");

            // Footer text is specialtext2 when PackagePrintAddr is set or OrderType is 0,
            // otherwise specialtext. After trimming, an empty value prints nothing.
            if (PackagePrintAddr || OrderType == 0)
            {
                str = CNN.specialtext2.Trim();
            }
            else
            {
                str = CNN.specialtext.Trim();
            }
            if (str.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("credit", "message3"), CNN.getPreFontSize("credit", "message3"), CNN.getPreFontStyle("credit", "message3"), CNN.getPreFontCenter("credit", "message3"));
            }
            // Bottom padding mirrors the top: BlankNoInCreditReceiptBottom + 1 size-4 blanks, one
            // more blank, then the dotted cut line. TrimBlankLineInCheckBottom skips all of it,
            // cut line included.
            if (!CNN.boolConfig("TrimBlankLineInCheckBottom"))
            {
                for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
                }
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("credit", "linecut"), CNN.getPreFontSize("credit", "linecut"), CNN.getPreFontStyle("credit", "linecut"), CNN.getPreFontCenter("credit", "linecut"));
            }
            // e is passed only here, so all output for this page event comes from this one call on
            // the finished table.
            Common.PrintModule.PrintData(sender, e, tbPrint, PrintAreaWidth);
        }

        /// <summary>
        /// Alternative layout that uses FontName[3] with fixed sizes and alignments instead of
        /// per-field preferences, apart from the restaurant name size and the column widths. It
        /// prints the card fields as labelled rows, appends AcctNo without decryption whatever
        /// CreditAPI is, adds agreement text, and can split a pre-authorized tip out of the
        /// purchase amount.
        /// </summary>
        private void NFCCreditReceipt_Printer(object sender, PrintPageEventArgs e)
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();

            string str = "";
            string qcStr = "";
            DataRow drTemp;
            string userName;
            // Same padding count as the standard layout, but drawn in FontName[3].
            if (!CNN.boolConfig("TrimBlankLineInCheckTop"))
            {
                for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 4);
                }
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("credit", "resname"), 1, "center");
            if (CNN.resname2 != "")
                Common.PrintModule.AddData(ref tbPrint, CNN.resname2, FontName[3], 10, 0, "center");
            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, FontName[3], 10, 0, "center");
                if (CNN.faxinfo != "")
                    Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, FontName[3], 10, 0, "center");
                if (CNN.email != "")
                    Common.PrintModule.AddData(ref tbPrint, CNN.email, FontName[3], 10, 0, "center");
            }
            // The separator here follows the address block and comes before the time line, which
            // is chosen by the same override order as the standard layout.
            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, "center");
            str = printtime.ToString();
            if (CNN.boolConfig("12HoursFormat"))
                str = CNN.GetDateTimeStr12(printtime);
            if (CNN.boolConfig("ReceiptTimeUseOrderTime"))
                str = orderTime.ToString();
            if (CNN.boolConfig("ReceiptTimeUseOrderTime") && CNN.boolConfig("12HoursFormat"))
                str = CNN.GetDateTimeStr12(orderTime);
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0, "center");

            // Same entry-method mapping and order-line rules as the standard layout; only the
            // fonts and sizes differ.
            string track2 = dtTemp.Rows[0]["Track2"].ToString().Trim();
            qcStr = (track2 == "") ? "Keyin" : "Swiped";
            if (CNN.CreditAPI == 1)
            {
                qcStr = "Chip Read";
                if (track2 == "0")
                    qcStr = "Keyin";
                if (track2 == "1")
                    qcStr = "Chip Read";
                if (track2 == "2")
                    qcStr = "NFC";
                if (track2 == "3")
                    qcStr = "Scanner";
            }

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                str = CNN.OrdertypesEn[OrderType] + " #" + TodaysID.ToString().Trim() + SplitChr + " " + qcStr;
                if (TodaysID > 99)
                    str = str.Trim();
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    str = CNN.OrdertypesEn[OrderType] + "    " + qcStr;
                }

            }
            else
            {
                str = CNN.OrdertypesEn[OrderType] + "    " + qcStr;
            }

            if (!CNN.boolConfig("CreditReceiptNoPrintOrderIDLine"))
            {
                if (CNN.boolConfig("NeedPrintColor"))
                {
                    if (!CNN.boolConfig("TOGOPrintBlack"))
                    {
                        Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 14, 1, "center", true);
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 14, 1, "center");
                    }
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 14, 1, "center");
                }
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);

            // The server line reads "Operator:" and the employee's first and last name, or nothing
            // after it when WaiterID is missing from emdatatable. There is no role prefix here.
            if (WaiterID != -1)
            {
                drTemp = CNN.emdatatable.Rows.Find(WaiterID);
                userName = drTemp == null ? "" : drTemp["fname"].ToString() + " " + drTemp["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, "Operator:    " + userName, FontName[3], 10, 0);
            }
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.boolConfig("DineInCreditReceiptPrinttableID") && TableStr.Trim().Length > 0)
                {
                    Common.PrintModule.AddData(ref tbPrint, "Table:       " + TableStr, FontName[3], 10, 0, "center");
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }
            }
            // Card details print unconditionally as aligned label rows. Customer uses LastName and
            // FirstName even when empty, and AcctNo follows the asterisk mask as stored.
            str = "Auth Code:   " + dtTemp.Rows[0]["AuthCode"].ToString();
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);
            str = "ECR SN:      " + dtTemp.Rows[0]["host"].ToString();
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);

            str = "Customer:    " + dtTemp.Rows[0]["LastName"].ToString().Trim() + " " + dtTemp.Rows[0]["FirstName"].ToString().Trim();
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);

            str = "Card Type:   " + dtTemp.Rows[0]["CardType"].ToString();
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);

            str = "Card Number: ************" + dtTemp.Rows[0]["AcctNo"].ToString();
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);

            str = "Exp Date:    " + dtTemp.Rows[0]["ExpDate"].ToString();
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            string tips = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountGratuity"]), "0.00");
            string tranCode = dtTemp.Rows[0]["TranCode"].ToString().Trim();
            string amt = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountAuthorize"]), "0.00");
            // Split-tip case: with CreditPreAuthTipPrintInTicket on and the row's tip above 0, the
            // Amount figure is AmountPurchase minus tip, and tips becomes the raw tip via
            // double.ToString, not padded to two decimals. Example: AmountPurchase 50, tip 7.5
            // gives Amount "42.50" and Tip "7.5". Otherwise the full purchase is used and tips
            // keeps the formatted gratuity.
            if ((CNN.boolConfig("CreditPreAuthTipPrintInTicket")) && (Convert.ToDouble(dtTemp.Rows[0]["tip"]) > 0))
            {
                str = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"])-Convert.ToDouble(dtTemp.Rows[0]["tip"]), "0.00");
                tips = Convert.ToDouble(dtTemp.Rows[0]["tip"]).ToString();
            }
            else
            {
                str = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]), "0.00");
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            int length = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
            
            // The filled branch runs when tips is at least 0.01 and the flag is on, which includes
            // a zero tip column with a gratuity of 0.01 or more; str then holds the full purchase.
            // Amount and Tip get "$" after padding, with 5 taken off the width. The Total row pads
            // using the purchase amount formatted with "$0.00", then prints AmountAuthorize after
            // "$".
            if ((Convert.ToDouble(tips) >= 0.01) && (CNN.boolConfig("CreditPreAuthTipPrintInTicket")))
            {
                str = Common.Globals.rdstr("Amount:", length - str.Length - 5) + "$" + str;
                Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
                str = Common.Globals.rdstr("Tip:", length - tips.Length - 5) + "$" + tips;
                Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
                length = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
                str = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]), "$0.00");
                str = Common.Globals.rdstr("Total:", length - str.Length - 2) + "$" + amt;
                Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 14, 1, "left");
            }
            else
            {
                // Unfilled branch: Amount is printed at size 14, style 1, against the amount-font
                // width. Tip and Total then return to the tip-font width with eight-underscore
                // blanks, each taking 4 more off the width.
                length = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
                str = Common.Globals.rdstr("Amount:", length - str.Length - 3) + "$" + str;
                Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 14, 1, "left");
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3]);
                length = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
                tips = "________";
                str = Common.Globals.rdstr("Tip:  ", length - tips.Length - 4) + tips;
                Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3]);
                amt = "________";
                str = Common.Globals.rdstr("Total:", length - amt.Length - 4) + amt;
                Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            if (CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")) && PrintCheckNum == 1)
            {
                double amt3 = Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]);
                // Same tip guide arithmetic and separators as the standard layout, with fixed
                // fonts.
                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", FontName[3], 12, 1, "left");
                string[] atips = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                str = "";
                string split = " ";
                if (atips.Length > 3)
                    split = "";
                for (int i = 0; i < atips.Length; i++)
                {
                    str += atips[i] + "%=" + split + Common.Globals.rdm(Math.Round(amt3 * 0.01 * Convert.ToDouble(atips[i]) + 0.0001, 2)).Trim();
                    if (i < atips.Length - 1)
                        str += ";" + split;
                }
                Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0);
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
            }
            // ECRSignatureCapture replaces the spacer above the signature line with a
            // "TAG:SignatureCapture|" line carrying InvoiceID, handed to PrintData like any other
            // line. The name rules below match the standard layout, except that the CreditHolder
            // line is given no alignment argument.
            if (PrintCheckNum == 1 && !CNN.boolConfig("CheckReceiptNoPrintSignature"))
            {
                if (CNN.boolConfig("ECRSignatureCapture"))
                {
                    Common.PrintModule.AddData(ref tbPrint, "TAG:SignatureCapture|" + InvoiceID.ToString(), FontName[3], 10);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }

                Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", FontName[3], 10);

                if (!CNN.boolConfig("NoPrintSignatureName"))
                {
                    if (CNN.CreditAPI == 1 && dtTemp.Rows[0]["LastName"].ToString().Trim() != "")
                    {
                        Common.PrintModule.AddData(ref tbPrint, dtTemp.Rows[0]["LastName"].ToString().Trim() + " " + dtTemp.Rows[0]["FirstName"].ToString().Trim(), FontName[3], 10, 0, "center");
                    }
                    else if (CreditHolder != string.Empty)
                    {
                        Common.PrintModule.AddData(ref tbPrint, CreditHolder, FontName[3], 10);
                    }
                }
            }



            // The agreement text prints on every copy at size 7, centred, regardless of
            // PrintCheckNum or the signature settings.
            str = " I AGREE TO PAY ABOVE TOTAL AMOUNT";
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 7, 0, "center");
            str = " ACCORDING TO CARD ISSUER AGREEMENT";
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 7, 0, "center");
            str = "(MERCHANT AGREEMENT IF CREDIT VOCHER)";
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 7, 0, "center");



            // Same copy-label rules as the standard layout; here a separator line follows the
            // label.
            if (PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    str = "***  MERCHANT COPY  ***";
                }
                else
                {
                    if (CNN.CreditAPI == 1)
                    {
                        str = "***  MERCHANT COPY  ***";
                    }
                    else
                    {
                        str = " ";
                    }
                }
            }
            else
            {
                str = "***  customer  COPY  ***";
            }
            Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 10, 0, "center");
            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, "center");
            // Footer text selection matches the standard layout, printed at size 8, centred.
            if (PackagePrintAddr || OrderType == 0)
            {
                str = CNN.specialtext2.Trim();
            }
            else
            {
                str = CNN.specialtext.Trim();
            }
            if (str.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, str, FontName[3], 8, 0, "center");
            }
            // Bottom padding counts as in the standard layout, but uses size-10 blanks in
            // FontName[3] instead of size 4.
            if (!CNN.boolConfig("TrimBlankLineInCheckBottom"))
            {
                for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[3], 10);
                }
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[3]);
                Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", FontName[3], 10, 0, "center");
            }
            // Same final render as the standard layout, using the table built above.
            Common.PrintModule.PrintData(sender, e, tbPrint, PrintAreaWidth);
        }

    }
}
#pragma warning restore 109
