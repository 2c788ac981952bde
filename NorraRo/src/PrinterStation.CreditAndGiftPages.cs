/*
 * Builds print jobs as rows of a print DataTable: a credit card receipt, a gift card receipt, and
 * helpers that lay out menu, modifier and total lines, plus small discount and coupon
 * calculations. The two receipt methods read one transaction row (dtTemp or GiftDT) and instance
 * state such as OrderType, TodaysID, WaiterID, TableStr and printtime, then add rows top to bottom
 * with AddData, so row order is print order. Layout per line comes from CNN lookups keyed by a
 * section ("credit", "check" or "package") and a field name. Each receipt ends by handing the
 * whole table to CNN.PrintDateToDB or PrintDateToDBLite with SessID, the check printer index and
 * printtime. The menu helpers measure pixel widths against PrintAreaWidth and use getPrintStr to
 * push a price to the right edge.
 */
using System;
using System.Data;
using Common;
using System.Drawing;

namespace NorraRo
{
    public partial class PrinterStation
    {
        /// <summary>
        /// Print Credit Card Receipt
        /// </summary>
        private void CreditReceipt_Printer()
        {
            int printernum = CNN.checkprinter;   // print printer index
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string sOrderNo = "";
            string CardType = "";
            // Used below to decrypt the stored account number before masking it.
            TripleDES td = new TripleDES();
            // The loop runs from 0 through the configured count inclusive, so a setting of 2 adds
            // three small blank rows; a setting of 0 still adds one.
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            // The restaurant name is always printed in the first font, bold style 1 and centered;
            // only its size comes from the credit layout.
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("credit", "resname"), 1, "center");
            // When CheckNotPrtRestNameAddr is set, the second name, address, fax and email lines
            // are all skipped; empty optional fields are skipped one by one.
            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("credit", "resname2"), CNN.getPreFontSize("credit", "resname2"), CNN.getPreFontStyle("credit", "resname2"), CNN.getPreFontCenter("credit", "resname2"));
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("credit", "AddressAndTelInfo"), CNN.getPreFontSize("credit", "AddressAndTelInfo"), CNN.getPreFontStyle("credit", "AddressAndTelInfo"), CNN.getPreFontCenter("credit", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("credit", "faxinfo"), CNN.getPreFontSize("credit", "faxinfo"), CNN.getPreFontStyle("credit", "faxinfo"), CNN.getPreFontCenter("credit", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("credit", "email"), CNN.getPreFontSize("credit", "email"), CNN.getPreFontStyle("credit", "email"), CNN.getPreFontCenter("credit", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            //PRINTTIME
            sOrderNo = printtime.ToString();
            // With 12HoursFormat the time text comes from GetDateTimeStr12, otherwise from the
            // default DateTime.ToString().
            if (CNN.boolConfig("12HoursFormat")) sOrderNo = CNN.GetDateTimeStr12(printtime);
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "printtime"), CNN.getPreFontSize("credit", "printtime"), CNN.getPreFontStyle("credit", "printtime"), CNN.getPreFontCenter("credit", "printtime"));
            // An empty Track2 value means no track data was stored for the card, so the receipt
            // labels it Keyin; any non-blank track marks it Swiped.
            CardType = (dtTemp.Rows[0]["Track2"].ToString().Trim() == "") ? "Keyin" : "Swiped";
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                // With TodaysIDincheck the line reads type, "   #", today's number, SplitChr, then
                // the card entry mode, for example "ToGo   #17<SplitChr> Swiped" when
                // OrdertypesEn[OrderType] is "ToGo".
                sOrderNo = CNN.OrdertypesEn[OrderType] + "   #" + TodaysID.ToString().Trim() + SplitChr + " " + CardType;
                // Order type 1 drops the number unless DineInTypeOrderNo is set, falling back to
                // the same text as the branch without TodaysIDincheck.
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    sOrderNo = CNN.OrdertypesEn[OrderType] + "    " + CardType;
                }
            }
            else
            {
                sOrderNo = CNN.OrdertypesEn[OrderType] + "    " + CardType;
            }
            // CreditReceiptNoPrintOrderIDLine suppresses the order type line entirely; the empty
            // block is the suppressed case.
            if (CNN.boolConfig("CreditReceiptNoPrintOrderIDLine"))
            { }
            else
            {
                // Only NeedPrintColor together with TOGOPrintBlack unset passes true as the last
                // AddData argument; every other combination prints the same line without it.
                if (CNN.boolConfig("NeedPrintColor"))
                {
                    if (!CNN.boolConfig("TOGOPrintBlack"))
                    {
                        Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"), true);
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                    }
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                }
            }
            // Spacer and separator line close the header block before the waiter, table and
            // payment details.
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);
            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("credit", "line1"));

            // WaiterID -1 means no waiter; otherwise the employee row is looked up by primary key
            // in emdatatable.
            if (WaiterID != -1)
            {
                DataRow dr1 = CNN.emdatatable.Rows.Find(WaiterID);
                // A waiter ID with no matching row still prints the role text from prtWaiterRole
                // followed by an empty name rather than skipping the line.
                String waiterName = dr1 == null ? "" : dr1["fname"].ToString() + " " + dr1["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + waiterName, CNN.getPreFontName("credit", "waiter"), CNN.getPreFontSize("credit", "waiter"), CNN.getPreFontStyle("credit", "waiter"), CNN.getPreFontCenter("credit", "waiter"));
            }
            // The table line applies to dine-in (type 1) unless table selection is skipped, or to
            // type 4 when HomeBuffetJumpTablePage is set, and then only when
            // DineInCreditReceiptPrinttableID is on and TableStr is not blank.
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.boolConfig("DineInCreditReceiptPrinttableID") && TableStr.Trim().Length > 0)
                {
                    // Table line takes its layout from the "package" section, not "credit".
                    Common.PrintModule.AddData(ref tbPrint, "Table: " + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }
            }
            //Auth Code
            sOrderNo = "Auth Code:" + dtTemp.Rows[0]["AuthCode"].ToString();
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));
            // CreditAPI 1 adds a second authorization line built from the AcqRefData column,
            // reusing the authcode layout.
            if (CNN.CreditAPI == 1)
            {
                sOrderNo = "Auth Message:" + dtTemp.Rows[0]["AcqRefData"].ToString();
                Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));
            }

            //Account
            String AcctNo = td.Decrypt(dtTemp.Rows[0]["AcctNo"].ToString());
            // Only the last four characters of the decrypted number are shown after a fixed run of
            // twelve X characters, so the decrypted value must be at least four characters long.
            sOrderNo = "Account:XXXXXXXXXXXX" + AcctNo.Substring(AcctNo.Length - 4);
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "account"), CNN.getPreFontSize("credit", "account"), CNN.getPreFontStyle("credit", "account"), CNN.getPreFontCenter("credit", "account"));
            //Expr Date
            sOrderNo = "EXP:" + dtTemp.Rows[0]["ExpDate"].ToString() + "      " + dtTemp.Rows[0]["CardType"].ToString();
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "exp"), CNN.getPreFontSize("credit", "exp"), CNN.getPreFontStyle("credit", "exp"), CNN.getPreFontCenter("credit", "exp"));
            //Show Amount
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            // Characters per line for the amount font: PrintChrPix divided by the font size, for
            // example 480 and 12 give 40.
            int prtReceiptRealcharge = System.Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
            // Marker rows "TAG:Price Start." and "TAG:Price End." bracket the amount, tip and
            // total lines and are added as ordinary rows in the small font.
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price Start.", FontName[1], 4);
            sOrderNo = Common.Globals.StringFormat(System.Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]), "0.00");
            // The width passed to rdstr is the line capacity minus the amount length minus 2; with
            // 40 characters and "25.80" (5 characters) that is 33, and the amount is appended
            // after it.
            sOrderNo = Common.Globals.rdstr("Amount:", prtReceiptRealcharge - sOrderNo.Length - 2) + sOrderNo;
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "amount"), CNN.getPreFontSize("credit", "amount"), CNN.getPreFontStyle("credit", "amount"), CNN.getPreFontCenter("credit", "amount"));

            // Tip, transaction code and authorized amount are read as trimmed strings; the
            // authorized amount is printed as the total when a tip is present.
            string tpszAmtTip = dtTemp.Rows[0]["AmountGratuity"].ToString().Trim();
            string TranCode = dtTemp.Rows[0]["TranCode"].ToString().Trim();
            string tpszAmt = dtTemp.Rows[0]["AmountAuthorize"].ToString().Trim();
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            // Capacity is recomputed because the tip and total lines use the creditTip font size,
            // which can differ from the amount font.
            prtReceiptRealcharge = System.Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
            // Real tip and total lines print when the tip is at least 0.01 and the transaction is
            // not a PreAuth, or when CreditPreAuthTipPrintInTicket allows tips on PreAuth
            // receipts.
            if (System.Convert.ToDouble(tpszAmtTip) >= 0.01 && (TranCode != "PreAuth" || CNN.boolConfig("CreditPreAuthTipPrintInTicket")))
            {
                // Here the padding width is capacity minus value length minus 3, one less than for
                // the amount line.
                sOrderNo = Common.Globals.rdstr("Tip:", prtReceiptRealcharge - tpszAmtTip.Length-3) + tpszAmtTip;
                Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                sOrderNo = Common.Globals.rdstr("Total:", prtReceiptRealcharge - tpszAmt.Length - 3) + tpszAmt;
                Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }
            else
            {
                // Without a usable tip, eight underscores are printed for both tip and total so
                // they can be filled in by hand.
                tpszAmtTip = "________";
                // The "Tip:  " label carries two trailing spaces and the width subtracts only the
                // blank's length, so blank lines align differently from filled ones.
                sOrderNo = Common.Globals.rdstr("Tip:  ", prtReceiptRealcharge - tpszAmtTip.Length) + tpszAmtTip;
                Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                tpszAmt = "________";
                sOrderNo = Common.Globals.rdstr("Total:", prtReceiptRealcharge - tpszAmt.Length) + tpszAmt;
                Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }
           Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price End.", FontName[1], 4);
            //Bottom message
            if (CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")) && PrintCheckNum == 1)
            {
                Double totalprice = System.Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]);
                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", CNN.getPreFontName("credit", "message4"), CNN.getPreFontSize("credit", "message4"), CNN.getPreFontStyle("credit", "message4"), CNN.getPreFontCenter("credit", "message4"));
                // TipPercentInCheck is a '|'-separated list of percentages; empty entries are
                // dropped, so "15||20" yields two values.
                String[] tps = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                sOrderNo = "";
                string pre = " ";
                // With more than three percentages the spaces after "=" and ";" are dropped to
                // keep the line short.
                if (tps.Length > 3) pre = "";
                for (int i = 0; i < tps.Length; i++)
                {
                    // Each entry is the purchase amount times the percent, for example 40.00 with
                    // "18" gives 7.20 and text "18%= 7.20"; the 0.0001 nudge makes Math.Round's
                    // default half-to-even mode round an exact half cent up, so 2.345 becomes 2.35
                    // instead of 2.34.
                    sOrderNo += tps[i] + "%=" + pre + Common.Globals.rdm(Math.Round(totalprice * 0.01 * System.Convert.ToDouble(tps[i])+0.0001, 2)).Trim();
                    // Entries are joined with ";" (plus a space when pre is a space), and no
                    // separator follows the last one.
                    if (i < tps.Length - 1) sOrderNo += ";" + pre;
                }
                Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            }
            // Signature block appears only on the first copy: a capture marker carrying InvoiceID
            // when ECRSignatureCapture is on, otherwise a spacer, then the signature line and,
            // unless NoPrintSignatureName, the card holder name when it is not empty.
            if (PrintCheckNum == 1)
            {
                if (CNN.boolConfig("ECRSignatureCapture"))
                {
                    Common.PrintModule.AddData(ref tbPrint, "TAG:SignatureCapture|" + InvoiceID.ToString(), CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }
                Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                if (!CNN.boolConfig("NoPrintSignatureName"))
                {
                    if (this.CreditHolder != String.Empty)
                    {
                        Common.PrintModule.AddData(ref tbPrint, CreditHolder, CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                    }
                }
            }
            // The first copy is labeled merchant copy only when CheckPrintCount is exactly 2; with
            // any other count it gets a blank line. Every later copy is labeled customer copy.
            if (PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    sOrderNo = "***  MERCHANT COPY  ***";
                }
                else sOrderNo = " ";
            }
            else
            {
                sOrderNo = "***  customer  COPY  ***";
            }
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));
            // Order type 0 takes its footer from specialtext2, all other types from specialtext; a
            // footer that is blank after trimming is not printed.
            if (OrderType == 0)
            {
                sOrderNo = CNN.specialtext2.Trim();
            }
            else
            {
                sOrderNo = CNN.specialtext.Trim();
            }
            if (sOrderNo.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("credit", "message3"), CNN.getPreFontSize("credit", "message3"), CNN.getPreFontStyle("credit", "message3"), CNN.getPreFontCenter("credit", "message3"));
            }
            // Same inclusive count as the top padding: the setting plus one blank row.
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            // Dotted row ends the slip before it is handed off.
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .",
                CNN.getPreFontName("credit", "linecut"), CNN.getPreFontSize("credit", "linecut"), CNN.getPreFontStyle("credit", "linecut"), CNN.getPreFontCenter("credit", "linecut"));

            // Hands the finished table to CNN.PrintDateToDB for the check printer, tagged with
            // SessID and printtime.
            CNN.PrintDateToDB(tbPrint, SessID, CNN.checkprinter, printtime);
        }

        /// <summary>
        /// Print Gift Card Receipt
        /// </summary>
        private void GiftCard_Printer()
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string sOrderNo = "";
            TripleDES td = new TripleDES();
            // Shares the credit receipt's top and bottom blank counts, but every other layout
            // lookup uses the "check" section.
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("check","resname"), 1, "center");
            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            //PRINTTIME
            sOrderNo = printtime.ToString();
            if (CNN.boolConfig("12HoursFormat")) sOrderNo = CNN.GetDateTimeStr12(printtime);
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));

            // Same order type rules as the credit receipt, without the card entry mode suffix;
            // type 1 drops the number unless DineInTypeOrderNo is set.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                sOrderNo = CNN.OrdertypesEn[OrderType] + "   #" + TodaysID.ToString().Trim() + SplitChr;
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    sOrderNo = CNN.OrdertypesEn[OrderType];
                }
            }
            else
            {
                sOrderNo = CNN.OrdertypesEn[OrderType];
            }
            // This order type line has no suppress option; the colour choice follows the same
            // NeedPrintColor and TOGOPrintBlack rule as the credit receipt.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);
            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("check", "line1"));

            if (WaiterID != -1)
            {
                DataRow dr1 = CNN.emdatatable.Rows.Find(WaiterID);
                String waiterName = dr1 == null ? "" : dr1["fname"].ToString() + " " + dr1["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + waiterName, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
            }
            // Table line uses the same conditions and config keys as on the credit receipt,
            // including DineInCreditReceiptPrinttableID.
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.boolConfig("DineInCreditReceiptPrinttableID") && TableStr.Trim().Length > 0)
                {
                    Common.PrintModule.AddData(ref tbPrint, "Table: " + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            // Header and all gift card detail lines share the "Paidby" layout.
            sOrderNo = "Gift Card Information:";
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            //Show Card ID
            sOrderNo = "Card ID:" + GiftDT.Rows[0]["CardID"].ToString();
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            //Show Amount
            sOrderNo = "Amount:" + Common.Globals.StringFormat(System.Convert.ToDouble(GiftDT.Rows[0]["AmountTotal"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            sOrderNo = "Sale Amount:" + Common.Globals.StringFormat(System.Convert.ToDouble(GiftDT.Rows[0]["SaleAmountTotal"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            //show balance
            sOrderNo = "Balance:" + Common.Globals.StringFormat(System.Convert.ToDouble(GiftDT.Rows[0]["Balance"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, sOrderNo, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .",
                CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));

            // When the check printer and bag printer rows carry the same trimmed name, the Lite
            // variant is used instead of PrintDateToDB; both get the same table, session, printer
            // index and time.
            if (CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString().Trim() == CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString().Trim())
            {
             CNN.PrintDateToDBLite(tbPrint, SessID, CNN.checkprinter, printtime);
            }
            else
            {
                CNN.PrintDateToDB(tbPrint, SessID, CNN.checkprinter, printtime);
            }
        }
        #region menu print

        /// <summary>
        /// Lays out one menu line from a quantity prefix, name and price. If all three fit in
        /// PrintAreaWidth they share one line padded by getPrintStr; if only the name fits, the
        /// name prints alone and a non-empty price follows on its own right-aligned line; otherwise
        /// the name is cut with GetGrapStr and the remainder goes on a second line indented four
        /// spaces with the price.
        /// </summary>
        private void MenuPrintSet(string quanstr, string MenuName, string MenuPrice, int MenuPricePos, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor)
        {
            MenuPrice = MenuPrice.Trim();
            // Full-width brackets become ASCII brackets and full-width spaces (U+3000) are removed
            // before measuring, so width checks see the same text that is printed.
            MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")").Replace("\u3000", "");
            string chkStr = quanstr + MenuName;
            string tmpStr = quanstr + MenuName + MenuPrice;

            Font tmpFont = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);
            int totalGrapLen = GetGrapStrSize(tmpStr, tmpFont);
            int charLen = GetGrapStrSize(" ", tmpFont);
            int chkLenLeft = GetGrapStrSize(chkStr, tmpFont);
            int chkLenRight = GetGrapStrSize(MenuPrice, tmpFont);

            // The one-line test measures quantity, name and price joined with no gap; getPrintStr
            // then adds the padding.
            if (totalGrapLen <= PrintAreaWidth)
            {
                tmpStr = getPrintStr(quanstr + MenuName, MenuPrice, tmpFont);
                Common.PrintModule.AddData(ref tbPrint, tmpStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                return;
            }
            else
            {
                chkStr = quanstr + MenuName;
                chkLenLeft = GetGrapStrSize(chkStr, tmpFont);

                //如果长度没有超过界限
                if (chkLenLeft <= PrintAreaWidth)
                {
                    tmpStr = chkStr;

                    Common.PrintModule.AddData(ref tbPrint, tmpStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                    if (MenuPrice.Trim().Length > 0)
                    {
                        //R面菜加空格，显示一致
                        tmpStr = getPrintStr(" ", MenuPrice, tmpFont);

                        Common.PrintModule.AddData(ref tbPrint, tmpStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                    }
                    return;
                }
                else
                {
                    // GetGrapStr must return a leading part of chkStr no longer than chkStr,
                    // because its length is the cut point for the remainder on the next line.
                    tmpStr = GetGrapStr(chkStr, tmpFont);

                    int strLenLeft = tmpStr.Length;
                    Common.PrintModule.AddData(ref tbPrint, tmpStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);

                    // The remainder starts right after the printed part, so no characters are lost
                    // or repeated between the two lines.
                    tmpStr = getPrintStr("    " + chkStr.Substring(strLenLeft), MenuPrice, tmpFont);
                    Common.PrintModule.AddData(ref tbPrint, tmpStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                    return;
                }
            }
        }
        #endregion

        #region SpMenuPrintSet
        //在打印项目选择厨房出单语言的语系
        /*
        只传出需要打印的口味进行打印
        */
        private void SpMenuPrintSet(DataRow[] myDataRows, int isEnlang, bool isSubItemFlag, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor, string splitM, int splitN)
        {
            // Prints one modifier line per row: blank prefix, optional sub item prefix, method
            // text, count (omitted when 1), name and fee, using the language selected by isEnlang.
            foreach (DataRow dr in myDataRows)
            {
                int specialid = Convert.ToInt32(dr["specialid"]);
                int methodid = Convert.ToInt32(dr["methodid"]);
                double dispfee = Convert.ToDouble(dr["subfee"]);
                int SpItem = Convert.ToInt32(dr["item"]);

                string strSpecialname = "";
                CNN.getspecialname(specialid, ref strSpecialname, isEnlang);
                // Fee is subfee times item count and is shown only when positive, for example 1.50
                // times 2 gives "3.00"; a zero or negative product leaves the fee empty.
                string strSpfee = (dispfee * SpItem > 0 ? Common.Globals.StringFormat(dispfee * SpItem, "0.00") : string.Empty);
                // With splitM "1" the fee is followed by "/" and the split count, such as
                // "3.00/2".
                if (splitM == "1")
                {
                    strSpfee = (dispfee * SpItem > 0 ? Common.Globals.StringFormat(dispfee * SpItem, "0.00") + "/" + splitN.ToString().Trim() : string.Empty);
                }
                string strSubItem = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";
                string strSpItem = SpItem == 1 ? "" : SpItem.ToString().Trim();

                Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + strSubItem + CNN.getSpecialMethod(methodid, isEnlang) + " " + strSpItem + strSpecialname + " " + strSpfee, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
            }
        }
        //只传出需要打印的口味进行打印,以匹配多出单机的口味打印
        private void SpMenuPrintSetK(DataRow[] myDataRows, int isEnlang, bool isSubItemFlag, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor, string splitM, int splitN,int iPrinterID)
        {
            foreach (DataRow dr in myDataRows)
            {
                int specialid = Convert.ToInt32(dr["specialid"]);
                int methodid = Convert.ToInt32(dr["methodid"]);
                double dispfee = Convert.ToDouble(dr["subfee"]);
                int SpItem = Convert.ToInt32(dr["item"]);

                string strSpecialname = "";
                if (CNN.getspecialname(specialid, ref strSpecialname, iPrinterID, isEnlang))
                {
                    string strSpfee = (dispfee * SpItem > 0 ? Common.Globals.StringFormat(dispfee * SpItem, "0.00") : string.Empty);
                    if (splitM == "1")
                    {
                        strSpfee = (dispfee * SpItem > 0 ? Common.Globals.StringFormat(dispfee * SpItem, "0.00") + "/" + splitN.ToString().Trim() : string.Empty);
                    }
                    string strSubItem = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";
                    string strSpItem = SpItem == 1 ? "" : SpItem.ToString().Trim();

                    Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + strSubItem + CNN.getSpecialMethod(methodid, isEnlang) + " " + strSpItem + strSpecialname + " " + strSpfee, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                }
            }
        }
        #endregion

        #region TotalPrintSet
        /// <summary>
        /// Prints a label and amount on one line with the amount pushed right by getPrintStr; the
        /// colour flag is always false. Bracket and space normalization matches MenuPrintSet.
        /// </summary>
        private void TotalPrintSet(string MenuName, string MenuPrice, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle)
        {
            bool isColor = false;
            MenuPrice = MenuPrice.Trim();
            MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")").Replace("\u3000", "");
            Font tmpFont = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);
            string MenuStr = getPrintStr(MenuName, MenuPrice, tmpFont);
            Common.PrintModule.AddData(ref tbPrint, MenuStr, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
        }
        #endregion

        #region getPrintStr
        /// <summary>
        /// Inserts spaces between the left and right text until the measured width plus half a
        /// space reaches PrintAreaWidth minus 10. Each pass builds the string with testLen spaces
        /// and measures it, so the result is the first try that reaches the limit, or the try with
        /// 49 spaces once 50 passes run out. The first pass always runs because tmpLen starts at 0,
        /// so text that is already too wide comes back with no spaces. With a limit of 270 and a
        /// space width of 8, padding stops at the first string whose width is at least 266.
        /// </summary>
        private string getPrintStr(string printLeft, string PrintRight, Font tmpFont)
        {
            int charLen = getGrapStrSize(" ", tmpFont);
            int testLen = 0;
            string myStr = "";
            int tmpLen = 0;
            for (int i = 0; i < 50; i++)
            {
                if (tmpLen + charLen / 2 < PrintAreaWidth - 10)
                {
                    myStr = printLeft + Common.Globals.rdstr(" ", testLen) + PrintRight;
                    testLen++;
                    tmpLen = getGrapStrSize(myStr, tmpFont);
                }
            }
            return myStr;
        }
        #endregion

        #region addPercentageDiscount
        /// <summary>
        /// Turns a percentage into a bracketed label with two decimals, for example 12.5 gives
        /// "(12.50%)"; exactly 0.0 gives an empty string so nothing is appended.
        /// </summary>
        private string addPercentageDiscount(double percentage)
        {
            string discountStr = "";
            if (percentage == 0.0)
            {
                discountStr = "";
            }
            else
            {
                discountStr = "(" + String.Format("{0:0.00}", percentage) + "%)";
            }
            return discountStr;
        }
        #endregion

        /// <summary>
        /// Adds the fee each coupon in CouponList reports for countTotal and caps the sum at
        /// countTotal, so coupons of 5 and 8 on a total of 10 return 10 rather than 13; an empty
        /// list returns 0.
        /// </summary>
        private double countCouponFee(double countTotal)
        {
            double countCouponFee = 0;
            double thefee = 0;
            foreach (Coupon coupon in CouponList)
            {
                countCouponFee = countCouponFee + coupon.getCouponFee(countTotal);
            }
            if (countCouponFee < countTotal)
            {
                thefee = countCouponFee;
            }
            else
            {
                thefee = countTotal;
            }
            return thefee;
        }
    }
}
