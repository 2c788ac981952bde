/*
 * Builds receipt pages as rows of a print DataTable and hands each finished page to a CNN print
 * routine. GiftCard_Printer lays out a gift card summary from the first row of GiftDT, and
 * CreditReceipt_Printer lays out a card slip from the first row of dtTemp. Fonts, sizes, styles
 * and centering for every row come from CNN's per-section settings ("check", "credit", "package").
 * Both pages also read the partial class's shared fields: printtime, OrderType, TodaysID,
 * WaiterID, TableStr and SessID. The remaining helpers pad menu, special-option and total lines to
 * PrintAreaWidth, format a percentage label and cap a coupon sum.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using Common;
using System.Data.SQLite;

namespace NorraRo
{
    public partial class PrinterQueue
    {
        #region GiftCard_Printer

        /// <summary>
        /// Appends every row to one local table in top-to-bottom print order: header, time, order
        /// line, separator, waiter, table, gift card block, bottom padding and cut line. GiftDT
        /// must hold at least one row before the call, because row 0 is read without a check.
        /// </summary>
        private void GiftCard_Printer()
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string s1 = "";

             // The loop uses <= and so adds one more blank than the configured count. A value of 2
             // gives three blank rows, and 0 still gives one.
             for (int countRoll = 0; countRoll <= CNN.intConfig("BlankNoInCreditReceiptTop"); countRoll++)
             {
                 Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
             }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
             Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("check", "resname"), 1, "center");
             // When CheckNotPrtRestNameAddr is true, only the restaurant name printed above is
             // shown. resname2, fax and email are each skipped when empty, but the address row is
             // always added inside this block.
             if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
             {
                 if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));
                 Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                 if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                 if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
                
             }
             Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            
            // The default DateTime.ToString() text is replaced by the 12-hour string only when
            // 12HoursFormat is set.
            s1 = printtime.ToString();
            if (CNN.boolConfig("12HoursFormat")) s1 = CNN.GetDateTimeStr12(printtime);
            Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));

            // With TodaysIDincheck on, OrderType 2 and TodaysID 57, the line becomes
            // OrdertypesEn[2] + "   #57" + SplitChr. A dine-in order (type 1) drops the number
            // unless DineInTypeOrderNo is also set.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                s1 = CNN.OrdertypesEn[OrderType] + "   #" + TodaysID.ToString().Trim() + SplitChr;
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    s1 = CNN.OrdertypesEn[OrderType];
                }
            }
            else
            {
                s1 = CNN.OrdertypesEn[OrderType];
            }
            // The trailing true passed to AddData is the isColor flag. It is sent only when
            // NeedPrintColor is on and TOGOPrintBlack is off, so the other two paths add the same
            // row without it.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"), CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);
            Common.PrintModule.AddData(ref tbPrint, "----------------------------------", CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("credit", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"));
            // A WaiterID of -1 skips the row. Rows.Find searches emdatatable by its primary key.
            // If no employee matches, the name is empty, but the prtWaiterRole prefix is still
            // printed.
            if (!(WaiterID == -1))
            {
                DataRow drEm = CNN.emdatatable.Rows.Find(WaiterID);
                string Waiter = drEm == null ? "" : drEm["fname"].ToString() + " " + drEm["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + Waiter, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
            }

            // The table row applies to dine-in (type 1) when table selection is not skipped, or to
            // type 4 when HomeBuffetJumpTablePage is set. It also needs
            // DineInCreditReceiptPrinttableID on and a non-blank TableStr.
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if ((CNN.boolConfig("DineInCreditReceiptPrinttableID") && TableStr.Trim().Length > 0))
                {
                    Common.PrintModule.AddData(ref tbPrint, "Table: " + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }

            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            s1 = "Gift Card Information:";
            Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            // All four gift card rows come from GiftDT.Rows[0]. Any further rows in GiftDT are
            // ignored.
            s1 = "Card ID:" + GiftDT.Rows[0]["CardID"].ToString();

            Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            s1 = "Amount:" + Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["AmountTotal"].ToString()), "0.00");

            Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            s1 = "Sale Amount:" + Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["SaleAmountTotal"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            s1 = "Balance:" + Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["Balance"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            // The bottom padding follows the same <= rule as the top, so it gives the configured
            // count plus one.
            for (int countRoll = 0; countRoll <= CNN.intConfig("BlankNoInCreditReceiptBottom"); countRoll++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));
            // When the check printer and the bag printer rows in printertb have the same trimmed
            // pname, the page goes to PrintDateToDBLite. Otherwise it goes to PrintDateToDB. Both
            // calls get the page, SessID, the check printer index and printtime.
            if (CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString().Trim() == CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString().Trim())
            {
                CNN.PrintDateToDBLite(tbPrint, SessID, CNN.checkprinter, printtime);
            }
            else
            {
                CNN.PrintDateToDB(tbPrint, SessID, CNN.checkprinter, printtime);
            }

        }

        #endregion

        #region CreditReceipt_Printer

        /// <summary>
        /// Lays out a card slip from dtTemp.Rows[0] in this order: header, time, order line,
        /// separator, waiter, table, auth, masked account, expiry, an amount/tip/total block
        /// between TAG markers, tip guide, signature, copy label, special text and cut line.
        /// PrintCheckNum decides which sections appear: value 1 adds the tip guide and signature
        /// and chooses the merchant label.
        /// </summary>
        private void CreditReceipt_Printer()
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string s1 = "";
            string cardType;
            // enc is used only to turn the stored AcctNo back into the card number before it is
            // masked.
            TripleDES enc = new TripleDES();
            int countRoll = 0;
            for (countRoll = 0; countRoll <= CNN.intConfig("BlankNoInCreditReceiptTop"); countRoll++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("credit", "resname"), 1, "center");
            if (!CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr")))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("credit", "resname2"), CNN.getPreFontSize("credit", "resname2"), CNN.getPreFontStyle("credit", "resname2"), CNN.getPreFontCenter("credit", "resname2"));
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("credit", "AddressAndTelInfo"), CNN.getPreFontSize("credit", "AddressAndTelInfo"), CNN.getPreFontStyle("credit", "AddressAndTelInfo"), CNN.getPreFontCenter("credit", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("credit", "faxinfo"), CNN.getPreFontSize("credit", "faxinfo"), CNN.getPreFontStyle("credit", "faxinfo"), CNN.getPreFontCenter("credit", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("credit", "email"), CNN.getPreFontSize("credit", "email"), CNN.getPreFontStyle("credit", "email"), CNN.getPreFontCenter("credit", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            s1 = printtime.ToString();
            if (CNN.boolConfig("12HoursFormat")) s1 = CNN.GetDateTimeStr12(printtime);
            Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("credit", "printtime"), CNN.getPreFontSize("credit", "printtime"), CNN.getPreFontStyle("credit", "printtime"), CNN.getPreFontCenter("credit", "printtime"));

            // An empty or blank Track2 marks the card as "Keyin". Any other value marks it
            // "Swiped". The word is added to the order line below.
            if (dtTemp.Rows[0]["Track2"].ToString().Trim() == "") { cardType = "Keyin"; } else { cardType = "Swiped"; }
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {

                s1 = CNN.OrdertypesEn[OrderType] + "   #" + TodaysID.ToString().Trim() + SplitChr + " " + cardType;
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    s1 = CNN.OrdertypesEn[OrderType] + "    " + cardType;
                }
            }
            else
            {
                s1 = CNN.OrdertypesEn[OrderType] + "    " + cardType;
            }
            
            // When CreditReceiptNoPrintOrderIDLine is set, the order line text is still built but
            // no row is added. The color handling inside follows GiftCard_Printer, using the
            // "credit" settings.
            if (!CNN.boolConfig("CreditReceiptNoPrintOrderIDLine"))
            {
                if (CNN.boolConfig("NeedPrintColor"))
                {
                    if (!CNN.boolConfig("TOGOPrintBlack"))
                    {
                        Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"), true);
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                    }
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"), CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                }
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);
            Common.PrintModule.AddData(ref tbPrint, "----------------------------------", CNN.getPreFontName("credit", "line1"), CNN.getPreFontSize("credit", "line1"), CNN.getPreFontStyle("credit", "line1"), CNN.getPreFontCenter("credit", "line1"));
            if (!(WaiterID == -1))
            {
                DataRow drEm = CNN.emdatatable.Rows.Find(WaiterID);
                string Waiter = drEm == null ? "" : drEm["fname"].ToString() + " " + drEm["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + Waiter, CNN.getPreFontName("credit", "waiter"), CNN.getPreFontSize("credit", "waiter"), CNN.getPreFontStyle("credit", "waiter"), CNN.getPreFontCenter("credit", "waiter"));
            }

            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if ((CNN.boolConfig("DineInCreditReceiptPrinttableID") && TableStr.Trim().Length > 0))
                {
                    Common.PrintModule.AddData(ref tbPrint, "Table: " + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }

            }

            string authCodeStr = "Auth Code:" + dtTemp.Rows[0]["AuthCode"].ToString();
            Common.PrintModule.AddData(ref tbPrint, authCodeStr, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));
            // Only CreditAPI value 1 adds the second row, labelled "Auth Message" and taken from
            // AcqRefData.
            if (CNN.CreditAPI == 1)
            {
                authCodeStr = "Auth Message:" + dtTemp.Rows[0]["AcqRefData"].ToString();
                Common.PrintModule.AddData(ref tbPrint, authCodeStr, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));
            }

            // Only the last four characters of the returned text are printed, after twelve X
            // characters. For example, a value ending in 4242 prints Account:XXXXXXXXXXXX4242. The
            // text must have at least four characters, or Substring throws.
            string cartNo = enc.Decrypt(dtTemp.Rows[0]["AcctNo"].ToString());
            string accountNoStr = "Account:XXXXXXXXXXXX" + cartNo.Substring(cartNo.Length - 4);
            Common.PrintModule.AddData(ref tbPrint, accountNoStr, CNN.getPreFontName("credit", "account"), CNN.getPreFontSize("credit", "account"), CNN.getPreFontStyle("credit", "account"), CNN.getPreFontCenter("credit", "account"));
            string expDateStr = "EXP:" + dtTemp.Rows[0]["ExpDate"].ToString() + "      " + dtTemp.Rows[0]["CardType"];
            Common.PrintModule.AddData(ref tbPrint, expDateStr, CNN.getPreFontName("credit", "exp"), CNN.getPreFontSize("credit", "exp"), CNN.getPreFontStyle("credit", "exp"), CNN.getPreFontCenter("credit", "exp"));

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            // "TAG:Price Start." and the later "TAG:Price End." are added as ordinary text rows.
            // Together they mark the rows that carry the purchase amount, tip and total.
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price Start.", FontName[1], 4);

            // strLen is the line width in characters for the amount font, taken as PrintChrPix
            // divided by that font's size and rounded by Convert.ToInt32. For example, 480 and 12
            // give 40.
            int strLen = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
            string suffixStr = Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]), "0.00");

            // For a purchase of 123.45 and strLen 40, the label is passed to rdstr with width 40 -
            // 6 - 2 = 32 and the amount text is appended after it.
            string returnStr = Globals.rdstr("Amount:", strLen - suffixStr.Length - 2) + suffixStr;
            Common.PrintModule.AddData(ref tbPrint, returnStr, CNN.getPreFontName("credit", "amount"), CNN.getPreFontSize("credit", "amount"), CNN.getPreFontStyle("credit", "amount"), CNN.getPreFontCenter("credit", "amount"));

            string tip = dtTemp.Rows[0]["AmountGratuity"].ToString().Trim();
            string TranCode = dtTemp.Rows[0]["TranCode"].ToString().Trim();
            string total = dtTemp.Rows[0]["AmountAuthorize"].ToString().Trim();

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            strLen = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));
            // Real tip and total rows print only for a tip of at least 0.01. For a PreAuth
            // transaction, they also need CreditPreAuthTipPrintInTicket. Each label width is
            // strLen minus the value length minus 3.
            if (Convert.ToDouble(tip) >= 0.01 && (TranCode != "PreAuth" || CNN.boolConfig("CreditPreAuthTipPrintInTicket")))
            {
                returnStr = Globals.rdstr("Tip:", strLen - tip.Length - 3) + tip;
                Common.PrintModule.AddData(ref tbPrint, returnStr, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                returnStr = Globals.rdstr("Total:", strLen - total.Length - 3) + total;
                Common.PrintModule.AddData(ref tbPrint, returnStr, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));

            }
            else
            {
                // Otherwise, eight underscores replace both the tip and the total as blank fields
                // to fill in by hand. The labels are padded to strLen minus 8.
                tip = "________";
                returnStr = Globals.rdstr("Tip:  ", strLen - tip.Length) + tip;
                Common.PrintModule.AddData(ref tbPrint, returnStr, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
                total = "________";
                returnStr = Globals.rdstr("Total:", strLen - total.Length) + total;
                Common.PrintModule.AddData(ref tbPrint, returnStr, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price End.", FontName[1], 4);

            // The tip guide appears only on the first copy and only when PrintTipsInCheck is set.
            // Percentages are applied to AmountPurchase, the pre-tip amount, not to the authorized
            // total.
            if (CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")) && PrintCheckNum == 1)
            {
                double subTotalD = Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]);
                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", CNN.getPreFontName("credit", "message4"), CNN.getPreFontSize("credit", "message4"), CNN.getPreFontStyle("credit", "message4"), CNN.getPreFontCenter("credit", "message4"));
                // TipPercentInCheck is a "|" separated list such as "15|18|20". Empty entries are
                // dropped, so "15||18|" yields two entries.
                string[] tipArray = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                string strtip = "";

                string strAdd = " ";
                if (tipArray.Length > 3) strAdd = "";
                for (int countTipPercent = 0; countTipPercent < tipArray.Length; countTipPercent++)
                {
                    // For a subtotal of 40 and the entry 15, the amount is Math.Round(40 * 0.01 *
                    // 15 + 0.0001, 2) = 6. The added 0.0001 moves a value sitting at half a cent
                    // upward, so the default to-even rounding gives 0.13 for 0.125 instead of
                    // 0.12.
                    strtip = strtip + tipArray[countTipPercent] + "%=" + strAdd + Globals.rdm(Math.Round(subTotalD * 0.01 * Convert.ToDouble(tipArray[countTipPercent]) + 0.0001, 2)).Trim();
                    if (countTipPercent < tipArray.Length - 1) strtip = strtip + ";" + strAdd;
                }
                Common.PrintModule.AddData(ref tbPrint, strtip, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            }
            // Signature rows are added only when PrintCheckNum is 1. The cardholder name row also
            // needs NoPrintSignatureName off and a non-empty CreditHolder.
            if (PrintCheckNum == 1)
            {
                if (CNN.boolConfig("ECRSignatureCapture"))
                {
                    // With ECRSignatureCapture on, this TAG row carries InvoiceID after a "|" in
                    // place of the blank spacer row used otherwise.
                    Common.PrintModule.AddData(ref tbPrint, "TAG:SignatureCapture|" + InvoiceID.ToString(), CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }

                Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));

                if (!CNN.boolConfig("NoPrintSignatureName"))
                {
                    if (CreditHolder != String.Empty)
                    {
                        Common.PrintModule.AddData(ref tbPrint, CreditHolder, CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));

                    }

                }

            }

            // On the first copy the label reads MERCHANT COPY only when CheckPrintCount is 2, and
            // is a single space otherwise. Any other PrintCheckNum prints the customer copy label.
            if (PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    s1 = "***  MERCHANT COPY  ***";
                }
                else
                {
                    s1 = " ";
                }

            }
            else
            {
                s1 = "***  customer  COPY  ***";

            }
            Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));

            // OrderType 0 takes specialtext2 and every other type takes specialtext. After
            // trimming, an empty text adds no row.
            if (OrderType == 0)
            {
                s1 = CNN.specialtext2.Trim();
            }
            else
            {
                s1 = CNN.specialtext.Trim();
            }

            if (s1.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, s1, CNN.getPreFontName("credit", "message3"), CNN.getPreFontSize("credit", "message3"), CNN.getPreFontStyle("credit", "message3"), CNN.getPreFontCenter("credit", "message3"));
            }
            for (countRoll = 0; countRoll <= CNN.intConfig("BlankNoInCreditReceiptBottom"); countRoll++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("credit", "linecut"), CNN.getPreFontSize("credit", "linecut"), CNN.getPreFontStyle("credit", "linecut"), CNN.getPreFontCenter("credit", "linecut"));
            if (CNN.printertb.Rows[CNN.checkprinter]["pname"].ToString().Trim() == CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString().Trim())
            {
                CNN.PrintDateToDBLite(tbPrint, SessID, CNN.checkprinter, printtime);
            }
            else
            {
                CNN.PrintDateToDB(tbPrint, SessID, CNN.checkprinter, printtime);
            }

        }
        #endregion
       
        #region Menu Print Function

        /// <summary>
        /// Adds one menu item as one row or two rows. If quantity, name and price measured together
        /// fit PrintAreaWidth, getPrintStr pads them onto one line. If only quantity and name fit,
        /// the name gets its own row and a non-empty price goes on a second padded row. If the name
        /// alone is too wide, it is split where GetGrapStr's result ends and the remainder is
        /// indented with four spaces before the price.
        /// </summary>
        private void MenuPrintSet(string quanstr, string MenuName, string MenuPrice, int MenuPricePos, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle,bool isColor)
        {
            MenuPrice = MenuPrice.Trim();
            // Full-width parentheses are changed to ASCII ones and ideographic spaces are removed
            // before any measuring, so the widths reflect the text that will be printed.
            MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")").Replace("　", "");
            string strInput =  quanstr + MenuName;
            string strInput2 =  quanstr + MenuName + MenuPrice;
            Font tmpFont = Common.PrintModule.getFont(sFontName, iFontSize,  iFontStyle);
            // This test measures the three parts joined without a space. getPrintStr then inserts
            // the padding between name and price.
            int tmpSize = GetGrapStrSize(strInput2, tmpFont );
            if (tmpSize <= PrintAreaWidth)
            {
                strInput2 = getPrintStr(quanstr + MenuName, MenuPrice, tmpFont);
                Common.PrintModule.AddData(ref tbPrint, strInput2, sFontName, iFontSize, iFontStyle, sPrintStyle,isColor);
            }
            else
            {
                strInput = quanstr + MenuName;
                tmpSize = GetGrapStrSize(strInput, tmpFont);
                if (tmpSize <= PrintAreaWidth)
                {
                    strInput2 = strInput;
                    Common.PrintModule.AddData(ref tbPrint, strInput2, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                    if (MenuPrice.Trim().Length > 0)
                    {
                        strInput2 = getPrintStr(" ", MenuPrice, tmpFont);
                        Common.PrintModule.AddData(ref tbPrint, strInput2, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                    }
                }
                else
                {
                    // The length of GetGrapStr's result is used as the split index into strInput.
                    // Substring(tmpSize) gives the text left for the second row, so that result
                    // must be a prefix of strInput.
                    strInput2 = GetGrapStr(strInput, tmpFont);
                    tmpSize = strInput2.Length;
                    Common.PrintModule.AddData(ref tbPrint, strInput2, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                    strInput2 = getPrintStr("    " + strInput.Substring(tmpSize), MenuPrice, tmpFont);
                    Common.PrintModule.AddData(ref tbPrint, strInput2, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                }
            }
        }
        /// <summary>
        /// Adds one row for each special-option row in myDataRows. Each row is built from
        /// strBlankBeforeSpec, the sub-item prefix when isSubItemFlag is set, the method name, the
        /// count, the special name and the fee. The name comes from getspecialname through strTemp,
        /// whatever that call returns.
        /// </summary>
        private void SpMenuPrintSet(DataRow[] myDataRows, int isEnlang, bool isSubItemFlag, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor, string splitM, int  splitN)
        {

            foreach (DataRow drSP in myDataRows)
            {
                int specialid = Convert.ToInt32(drSP["specialid"]);
                int methodid = Convert.ToInt32(drSP["methodid"]);
                double subfee = Convert.ToDouble(drSP["subfee"]);
                int item = Convert.ToInt32(drSP["item"]);
                string strTemp = "";
                CNN.getspecialname(specialid, ref strTemp, isEnlang);
                // The fee is subfee × item and is shown only when positive. For example, 1.5 and 2
                // give 3.00. With splitM "1" and splitN 2, it becomes 3.00/2, and a zero fee stays
                // empty.
                string strSubfee = subfee * item > 0 ? Globals.StringFormat(subfee * item, "0.00") : string.Empty;
                if (splitM == "1")
                {
                    strSubfee = subfee * item > 0 ? Globals.StringFormat(subfee * item, "0.00") + "/" + splitN.ToString().Trim()  : string.Empty;
                }
                string tmpSllitStr = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";
                // A count of 1 is left out, so only multiples such as 2 appear before the name.
                string strItem = (item == 1 ? "" : item.ToString().Trim());

                Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + tmpSllitStr
                   + CNN.getSpecialMethod(methodid, isEnlang) + " " + strItem + strTemp + " " + strSubfee, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
            }
        }
        /// <summary>
        /// Builds the same row as SpMenuPrintSet, but uses the printer-specific getspecialname
        /// overload with iPrinterID. Rows for which that call returns false are left out of this
        /// printer's output.
        /// </summary>
        private void SpMenuPrintSetK(DataRow[] myDataRows, int isEnlang, bool isSubItemFlag, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor, string splitM, int splitN,int iPrinterID)
        {

            foreach (DataRow drSP in myDataRows)
            {
                int specialid = Convert.ToInt32(drSP["specialid"]);
                int methodid = Convert.ToInt32(drSP["methodid"]);
                double subfee = Convert.ToDouble(drSP["subfee"]);
                int item = Convert.ToInt32(drSP["item"]);

                string strTemp = "";
                if (CNN.getspecialname(specialid, ref strTemp, iPrinterID, isEnlang))
                {

                    string strSubfee = subfee * item > 0 ? Globals.StringFormat(subfee * item, "0.00") : string.Empty;
                    if (splitM == "1")
                    {
                        strSubfee = subfee * item > 0 ? Globals.StringFormat(subfee * item, "0.00") + "/" + splitN.ToString().Trim() : string.Empty;
                    }
                    string tmpSllitStr = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";
                    string strItem = (item == 1 ? "" : item.ToString().Trim());

                    Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + tmpSllitStr
                        + CNN.getSpecialMethod(methodid, isEnlang) + " " + strItem + strTemp + " " + strSubfee, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                }
            }
        }

        /// <summary>
        /// Pads a label and amount onto a single row through getPrintStr. The row is always added
        /// with isColor false, and the same full-width character cleanup as MenuPrintSet is applied
        /// first.
        /// </summary>
        private void TotalPrintSet(string MenuName, string MenuPrice, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle)
        {
            bool isColor=false;
            MenuPrice = MenuPrice.Trim();
            MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")").Replace("　", "");
            Font tmpFont = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);
            string strInput = getPrintStr(MenuName, MenuPrice, tmpFont);
            Common.PrintModule.AddData(ref tbPrint, strInput, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
        }

        /// <summary>
        /// Pads between printLeft and PrintRight by trying 0, 1, 2… spaces, up to 50 passes and so
        /// at most 49 spaces. Each pass checks the width measured on the previous pass against
        /// PrintAreaWidth - 10, using half a space as slack.
        /// </summary>
        private string getPrintStr(string printLeft, string PrintRight, Font tmpFont)
        {
            int iBlankSize = getGrapStrSize(" ", tmpFont);
            int iBlank = 0;
            string sPrint = "";
            int iPrintArea = 0;
            for (int iLoopCount = 0; iLoopCount < 50; iLoopCount++)
            {
                // The check uses the previous pass's width. The string kept is therefore the first
                // one whose measured width plus half a space reaches the limit, not the last one
                // under it.
                if (iPrintArea + iBlankSize / 2 < PrintAreaWidth - 10)
                {
                    sPrint = printLeft + Globals.rdstr(" ", iBlank) + PrintRight;
                    iBlank++;
                    iPrintArea = getGrapStrSize(sPrint, tmpFont);
                }
            }
            // If PrintAreaWidth - 10 is no more than half a space's width, the first check fails
            // and an empty string is returned.
            return sPrint;
        }
        /// <summary>
        /// Returns a label such as "(12.50%)" for 12.5 and an empty string for exactly 0.0.
        /// Negative values are formatted the same way, for example "(-5.00%)".
        /// </summary>
        private string addPercentageDiscount(double percentage)
        {
            string disString = "";
            if (percentage == 0.0)
            {
                disString = "";
            }
            else
            {
                disString = "(" + string.Format("{0:0.00}", percentage) + "%)";
            }

            return disString;
        }
        /// <summary>
        /// 计算多个优惠券的优惠合计
        /// </summary>
        /// <returns></returns>
        private double countCouponFee(double countTotal)
        {
            double totalFee = 0.0;
            double couponFee = 0.0;
            //根据订单金额循环计算适用的优惠券总价
            foreach (Coupon coupon in CouponList)
            {
                // Each coupon in CouponList computes its own amount against the same countTotal.
                // The amounts are added, so no coupon sees the amount taken by another.
                totalFee += coupon.getCouponFee(countTotal);
            }

            //判断优惠的总合计是否高于订单总额
            if (totalFee < countTotal)
            {
                // The sum is capped at the order total. Coupons worth 5 and 8 on a total of 10
                // give 10, not 13. An empty CouponList with a positive total gives 0.
                couponFee = totalFee;
            }
            else
            {
                couponFee = countTotal;
            }
            return couponFee;
        }
        #endregion
    }
}
