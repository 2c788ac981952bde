/*
 * Builds printer pages row by row for a card payment slip and a gift card slip, plus helpers that
 * lay out menu, special-request and total lines. Each printer method gets an empty table from
 * Common.PrintModule.getTbPrint, appends rows with AddData in the order they should print, looks
 * up fonts per section key ("credit", "check" or "package"), and hands the table to CNN.PrintData
 * with the given port. They read instance state that must be set before the call: row 0 of dtTemp
 * or GiftDT, printtime, OrderType, TodaysID, WaiterID, TableStr, PrintCheckNum and CreditHolder.
 * The menu helpers use getPrintStr to push a right-hand part toward the printer's character width.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Text;

namespace NorraRo
{
    public partial class PrintNoDriver
    {
        //2017-03-09 刷卡post好(FTbatchend执行前）发送刷卡小票
        private void CreditReceipt_Printer(string PrinterPort)
        {
            // Rows print in the order AddData adds them, so moving a block here moves it on paper;
            // the table is only sent at the end, by PrintData.
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string printStr = "";
            string Account = "";
            string CrdOut = "";

            // The decryptor is needed only for the account line when CreditAPI is not 1.
            TripleDES d3 = new TripleDES();
            // The loop runs while i <= N, so it adds N+1 blank rows: a setting of 2 gives three,
            // and 0 still gives one. The row after the loop adds one more.
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            // The restaurant name always prints, centered in FontName[0] with style 1.
            // CheckNotPrtRestNameAddr below hides only the second name, address, fax and email.
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("credit", "resname"), 1, "center");
            if (!(CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr"))))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("credit", "resname2"), CNN.getPreFontSize("credit", "resname2"), CNN.getPreFontStyle("credit", "resname2"), CNN.getPreFontCenter("credit", "resname2"));

                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("credit", "AddressAndTelInfo"), CNN.getPreFontSize("credit", "AddressAndTelInfo"), CNN.getPreFontStyle("credit", "AddressAndTelInfo"), CNN.getPreFontCenter("credit", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("credit", "faxinfo"), CNN.getPreFontSize("credit", "faxinfo"), CNN.getPreFontStyle("credit", "faxinfo"), CNN.getPreFontCenter("credit", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("credit", "email"), CNN.getPreFontSize("credit", "email"), CNN.getPreFontStyle("credit", "email"), CNN.getPreFontCenter("credit", "email"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            // printtime uses the default ToString format unless 12HoursFormat switches it to
            // CNN.GetDateTimeStr12.
            printStr = printtime.ToString();

            if (CNN.boolConfig("12HoursFormat")) printStr = CNN.GetDateTimeStr12(printtime);

            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "printtime"), CNN.getPreFontSize("credit", "printtime"), CNN.getPreFontStyle("credit", "printtime"), CNN.getPreFontCenter("credit", "printtime"));


            // An empty Track2 column marks a manually entered card, so "Keyin" is shown; otherwise
            // "Swiped". CrdOut is added to the end of the order-type line.
            if (dtTemp.Rows[0]["Track2"].ToString().Trim() == "")
            {
                CrdOut = "Keyin";
            }
            else
            {
                CrdOut = "Swiped";
            }

            #region 就座编号
            // With TodaysIDincheck on, the line is the English order type, three spaces, "#" and
            // the day's number, then SplitChr, a space and the entry mode. For TodaysID 12 it ends
            // "#12" + SplitChr + " Swiped".
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                printStr = CNN.OrdertypesEn[OrderType] + "   #" + TodaysID.ToString().Trim() + SplitChr + " " + CrdOut;

                /**** 堂吃订单不打单号 ***/
                if (Convert.ToInt32(OrderType) == 1)
                {
                    // Dine-in orders (OrderType 1) drop the number unless DineInTypeOrderNo is
                    // set, and keep only the type and the entry mode.
                    if (!CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                    {
                        printStr = CNN.OrdertypesEn[OrderType] + "    " + CrdOut;
                    }
                }
            }
            else
            {
                printStr = CNN.OrdertypesEn[OrderType] + "    " + CrdOut;
            }

            #endregion

            // When CreditReceiptNoPrintOrderIDLine is set, the order-type line is left out
            // completely, though printStr is still built above.
            if (!(CNN.boolConfig("CreditReceiptNoPrintOrderIDLine"))) //不打单号
            {
                // isColor = true is passed only when NeedPrintColor is on and TOGOPrintBlack is
                // off. The other two paths make the same call without the color flag.
                if (CNN.boolConfig("NeedPrintColor"))
                {
                    if (!(CNN.boolConfig("TOGOPrintBlack")))
                    {
                        Common.PrintModule.AddData(ref tbPrint, printStr,
                                CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"),
                                CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"), true);
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, printStr,
                                CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"),
                                CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                    }

                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, printStr,
                            CNN.getPreFontName("credit", "ordertype"), CNN.getPreFontSize("credit", "ordertype"),
                            CNN.getPreFontStyle("credit", "ordertype"), CNN.getPreFontCenter("credit", "ordertype"));
                }
            }

            // A spacer row in size 6 separates the header from the divider line.
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);

            Common.PrintModule.AddData(ref tbPrint, CNN.EscLine, CNN.getPreFontName("credit", "line1"), CNN.getPreFontSize("credit", "line1"), CNN.getPreFontStyle("credit", "line1"), CNN.getPreFontCenter("credit", "line1"));


            // A WaiterID of -1 means no waiter is assigned. Rows.Find returns null for an id
            // missing from emdatatable, and the name is then left blank.
            if (!(Convert.ToInt32(WaiterID) == -1))
            {
                DataRow DR = CNN.emdatatable.Rows.Find(WaiterID);
                string strWaiterName = DR == null ? "" : DR["fname"].ToString() + " " + DR["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + strWaiterName, CNN.getPreFontName("credit", "waiter"), CNN.getPreFontSize("credit", "waiter"), CNN.getPreFontStyle("credit", "waiter"), CNN.getPreFontCenter("credit", "waiter"));
            }

            // The table line prints for dine-in when table selection is not skipped, or for
            // OrderType 4 with HomeBuffetJumpTablePage. DineInCreditReceiptPrinttableID must also
            // be on and TableStr non-blank. It takes its font from the "package" keys, not
            // "credit".
            if (((OrderType == 1) && (!(CNN.boolConfig("DineInSkipTableSelect")))) || ((OrderType == 4) && CNN.boolConfig("HomeBuffetJumpTablePage")))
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
            // Every dtTemp read assumes the transaction sits in row 0 with these columns; an empty
            // table throws here or earlier at Track2.
            printStr = "Auth Code:" + dtTemp.Rows[0]["AuthCode"].ToString();
            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));
            //2017-3-30 增加以下标注判断刷卡机类型
            if (CNN.CreditAPI == 1)
            {
                // Only under CreditAPI 1 is AcqRefData printed as a second authorization line, in
                // the authcode font.
                printStr = "Auth Message:" + dtTemp.Rows[0]["AcqRefData"].ToString();
                Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "authcode"), CNN.getPreFontSize("credit", "authcode"), CNN.getPreFontStyle("credit", "authcode"), CNN.getPreFontCenter("credit", "authcode"));
            }

            // The terminal (CreditAPI 1) stores only its masked account, which is printed as stored.
            if (CNN.CreditAPI == 1) printStr = "Account:XXXXXXXXXXXX" + dtTemp.Rows[0]["AcctNo"].ToString();
            else
            {
            // For other APIs AcctNo is stored encrypted. It is decrypted and only its last four
            // characters follow the twelve X's, so the decrypted text must be at least four
            // characters long.
            Account = d3.Decrypt(dtTemp.Rows[0]["AcctNo"].ToString());
            printStr = "Account:XXXXXXXXXXXX" + Account.Substring(Account.Length - 4);
            }
            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "account"), CNN.getPreFontSize("credit", "account"), CNN.getPreFontStyle("credit", "account"), CNN.getPreFontCenter("credit", "account"));


            // Expiry date and card type are printed as stored, with six spaces between them.
            printStr = "EXP:" + dtTemp.Rows[0]["ExpDate"].ToString() + "      " + dtTemp.Rows[0]["CardType"].ToString();
            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "exp"), CNN.getPreFontSize("credit", "exp"), CNN.getPreFontStyle("credit", "exp"), CNN.getPreFontCenter("credit", "exp"));
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            // The usable width in characters is estimated as PrintChrPix divided by the amount
            // font size. A pixel width of 480 at size 12 would give 40.
            int iPrintWide = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "amount"));
            printStr = Common.Globals.StringFormat(Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]), "0.00");
            // The width given to rdstr is iPrintWide minus the amount's length minus 2. With width
            // 40 and "25.50", rdstr gets "Amount:" and 33, which leaves room for the amount on the
            // same line.
            printStr = Common.Globals.rdstr("Amount:", (iPrintWide - printStr.Length - 2)) + printStr;
            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "amount"), CNN.getPreFontSize("credit", "amount"), CNN.getPreFontStyle("credit", "amount"), CNN.getPreFontCenter("credit", "amount"));

            // These stay as strings, but AmountGratuity must parse as a number for the test below.
            // Tip and total print exactly as stored, without reformatting.
            var strTip = dtTemp.Rows[0]["AmountGratuity"].ToString().Trim();      //小费
            var strTranType = dtTemp.Rows[0]["TranCode"].ToString().Trim();      //刷卡 类型
            var strTotalAmount = dtTemp.Rows[0]["AmountAuthorize"].ToString().Trim();//总额

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            // The width is recalculated with the creditTip font size, and both the Tip and Total
            // lines use it.
            iPrintWide = Convert.ToInt32(CNN.PrintChrPix / CNN.getPreFontSize("credit", "creditTip"));

            // A real tip prints only when it is at least 0.01 and the transaction is not PreAuth,
            // unless CreditPreAuthTipPrintInTicket allows it for pre-auths. The total then comes
            // from AmountAuthorize, not from AmountPurchase.
            if (Convert.ToDouble(strTip) >= 0.01 && (strTranType != "PreAuth" || CNN.boolConfig("CreditPreAuthTipPrintInTicket")))
            {
                // Here 3 is taken off the width along with the value's length. With width 40 and
                // tip "5.00", rdstr gets "Tip:" and 33.
                printStr = Common.Globals.rdstr("Tip:", iPrintWide - strTip.Length - 3) + strTip;
                Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);

                printStr = Common.Globals.rdstr("Total:", iPrintWide - strTotalAmount.Length - 3) + strTotalAmount;
                Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));

            }
            else
            {
                // When there is no tip, or it is a pre-auth, eight underscores leave blanks for
                // the customer to fill in by hand. The width loses only the blank's length, and
                // the label carries its own two spaces.
                strTip = "________";
                printStr = Common.Globals.rdstr("Tip:  ", iPrintWide - strTip.Length) + strTip;
                Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "creditTip"), CNN.getPreFontSize("credit", "creditTip"), CNN.getPreFontStyle("credit", "creditTip"), CNN.getPreFontCenter("credit", "creditTip"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);

                strTotalAmount = "________";
                printStr = Common.Globals.rdstr("Total:", iPrintWide - strTotalAmount.Length) + strTotalAmount;
                Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "creditTotal"), CNN.getPreFontSize("credit", "creditTotal"), CNN.getPreFontStyle("credit", "creditTotal"), CNN.getPreFontCenter("credit", "creditTotal"));
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);


            //打印小费指南
            if (CNN.GetBoolean(CNN.getPreContent("PrintTipsInCheck")) && PrintCheckNum == 1) //小费提示
            {
                // The tip guide prints only on the first copy and only when PrintTipsInCheck is
                // set. It is based on the purchase amount, before any tip.
                double strTotalPrice = Convert.ToDouble(dtTemp.Rows[0]["AmountPurchase"]);

                Common.PrintModule.AddData(ref tbPrint, "Tip Guide:", CNN.getPreFontName("credit", "message4"), CNN.getPreFontSize("credit", "message4"), CNN.getPreFontStyle("credit", "message4"), CNN.getPreFontCenter("credit", "message4"));

                // TipPercentInCheck is a "|"-separated list such as "15|18|20"; empty pieces from
                // doubled or trailing bars are dropped. Every piece must parse as a number.
                string[] tipPercent = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                printStr = "";
                string moshSpaceStr = " ";
                // With more than three percentages the spaces after "=" and ";" are dropped so the
                // guide stays compact, for example "15%= 7.50; 18%= 9.00" becomes
                // "15%=7.50;18%=9.00;…".
                if (tipPercent.Length > 3) moshSpaceStr = "";

                for (int i = 0; i < tipPercent.Length; i++)
                {
                    // The 0.0001 nudge matters because Math.Round rounds exact midpoints to even.
                    // 0.125 would become 0.12, while 0.1251 becomes 0.13. On a 50.00 purchase, 15
                    // gives 7.5, passed through rdm and trimmed.
                    printStr += tipPercent[i] + "%=" + moshSpaceStr + Common.Globals.rdm((Math.Round((Convert.ToDouble(strTotalPrice) * 0.01 * Convert.ToDouble(tipPercent[i])) + .0001, 2))).Trim();
                    // A separator goes between entries only, never after the last one.
                    if (!(i >= tipPercent.Length - 1)) printStr += ";" + moshSpaceStr;
                }

                Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));

                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            }

            // The signature block belongs to the first copy only; later copies skip straight to
            // the copy label.
            if (PrintCheckNum == 1)
            {
                // With ECRSignatureCapture, a "TAG:SignatureCapture|" row carrying InvoiceID takes
                // the place of the blank spacer above the signature line.
                if (CNN.boolConfig("ECRSignatureCapture"))
                {
                    Common.PrintModule.AddData(ref tbPrint, "TAG:SignatureCapture|" + InvoiceID.ToString(), CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));

                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
                }

                Common.PrintModule.AddData(ref tbPrint, "Signature: _________________", CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));


                // The cardholder name goes under the signature line unless NoPrintSignatureName is
                // set or CreditHolder is empty.
                if (!(CNN.boolConfig("NoPrintSignatureName")))
                {
                    if (CreditHolder != string.Empty)
                    {
                        Common.PrintModule.AddData(ref tbPrint, CreditHolder, CNN.getPreFontName("credit", "message6"), CNN.getPreFontSize("credit", "message6"), CNN.getPreFontStyle("credit", "message6"), CNN.getPreFontCenter("credit", "message6"));
                    }
                }
            }
            // Copy label: the first copy reads MERCHANT COPY only when CheckPrintCount is 2,
            // otherwise a blank row; any other PrintCheckNum prints the customer label.
            if (PrintCheckNum == 1)
            {
                if (CNN.intConfig("CheckPrintCount") == 2)
                {
                    printStr = "***  MERCHANT COPY  ***";
                }
                else
                {
                    printStr = " ";
                }
            }
            else
            {
                printStr = "***  customer  COPY  ***";
            }
            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "message5"), CNN.getPreFontSize("credit", "message5"), CNN.getPreFontStyle("credit", "message5"), CNN.getPreFontCenter("credit", "message5"));


            // OrderType 0 takes its footer from specialtext2, every other type from specialtext.
            // The footer is skipped when it is blank after trimming.
            if (OrderType == 0)
            {
                printStr = CNN.specialtext2.Trim();
            }
            else
            {
                printStr = CNN.specialtext.Trim();
            }

            if (printStr.Length > 0)
            {
                Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("credit", "message3"), CNN.getPreFontSize("credit", "message3"), CNN.getPreFontStyle("credit", "message3"), CNN.getPreFontCenter("credit", "message3"));
            }

            // Like the top margin, this adds N+1 blank rows for a setting of N.
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            // The dotted row marks where to tear, and a small spacer follows before the table goes
            // to PrinterPort.
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("credit", "linecut"), CNN.getPreFontSize("credit", "linecut"), CNN.getPreFontStyle("credit", "linecut"), CNN.getPreFontCenter("credit", "linecut"));


            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            CNN.PrintData(PrinterPort, tbPrint);

        }

        /// <summary>
        /// Prints a gift card slip to PrinterPort. The header follows the card receipt but uses the
        /// "check" font keys, shows no entry mode and cannot hide the order-type line. The card
        /// section is read from row 0 of GiftDT.
        /// </summary>
        private void GiftCard_Printer(string PrinterPort)
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string printStr = "";

            TripleDES d3 = new TripleDES();
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptTop"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            // Here the name size comes from the "check" key, while the top margin reuses the
            // credit receipt's BlankNoInCreditReceiptTop setting.
            Common.PrintModule.AddData(ref tbPrint, CNN.resname, FontName[0], CNN.getPreFontSize("check", "resname"), 1, "center");
            if (!(CNN.GetBoolean(CNN.getPreContent("CheckNotPrtRestNameAddr"))))
            {
                if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbPrint, CNN.resname2, CNN.getPreFontName("check", "resname2"), CNN.getPreFontSize("check", "resname2"), CNN.getPreFontStyle("check", "resname2"), CNN.getPreFontCenter("check", "resname2"));
                Common.PrintModule.AddData(ref tbPrint, CNN.AddressAndTelInfo, CNN.getPreFontName("check", "AddressAndTelInfo"), CNN.getPreFontSize("check", "AddressAndTelInfo"), CNN.getPreFontStyle("check", "AddressAndTelInfo"), CNN.getPreFontCenter("check", "AddressAndTelInfo"));
                if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbPrint, CNN.faxinfo, CNN.getPreFontName("check", "faxinfo"), CNN.getPreFontSize("check", "faxinfo"), CNN.getPreFontStyle("check", "faxinfo"), CNN.getPreFontCenter("check", "faxinfo"));
                if (CNN.email != "") Common.PrintModule.AddData(ref tbPrint, CNN.email, CNN.getPreFontName("check", "email"), CNN.getPreFontSize("check", "email"), CNN.getPreFontStyle("check", "email"), CNN.getPreFontCenter("check", "email"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);

            printStr = printtime.ToString();

            if (CNN.boolConfig("12HoursFormat")) printStr = CNN.GetDateTimeStr12(printtime);

            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("check", "printtime"), CNN.getPreFontSize("check", "printtime"), CNN.getPreFontStyle("check", "printtime"), CNN.getPreFontCenter("check", "printtime"));

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDincheck")))
            {
                // This is the same order-number rule as the card receipt, without the Keyin or
                // Swiped suffix. Dine-in without DineInTypeOrderNo shows only the type.
                printStr = CNN.OrdertypesEn[OrderType] + "   #" + TodaysID.ToString().Trim() + SplitChr;

                /**** 堂吃订单不打单号 ***/
                if (Convert.ToInt32(OrderType) == 1)
                {
                    if (!CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                    {
                        printStr = CNN.OrdertypesEn[OrderType];
                    }
                }
            }
            else
            {
                printStr = CNN.OrdertypesEn[OrderType];
            }

            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!(CNN.boolConfig("TOGOPrintBlack")))
                {
                    Common.PrintModule.AddData(ref tbPrint, printStr,
                            CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"),
                            CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, printStr,
                            CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"),
                            CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
                }

            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, printStr,
                        CNN.getPreFontName("check", "ordertype"), CNN.getPreFontSize("check", "ordertype"),
                        CNN.getPreFontStyle("check", "ordertype"), CNN.getPreFontCenter("check", "ordertype"));
            }
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 6);

            Common.PrintModule.AddData(ref tbPrint, CNN.EscLine, CNN.getPreFontName("check", "line1"), CNN.getPreFontSize("credit", "line1"), CNN.getPreFontStyle("check", "line1"), CNN.getPreFontCenter("check", "line1"));

            if (!(Convert.ToInt32(WaiterID) == -1))
            {
                DataRow DR = CNN.emdatatable.Rows.Find(WaiterID);
                string strWaiterName = DR == null ? "" : DR["fname"].ToString() + " " + DR["lname"].ToString();
                Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + strWaiterName, CNN.getPreFontName("check", "waiter"), CNN.getPreFontSize("check", "waiter"), CNN.getPreFontStyle("check", "waiter"), CNN.getPreFontCenter("check", "waiter"));
            }


            // The table-line conditions and the "package" font keys are the same as on the card
            // receipt.
            if (((OrderType == 1) && (!(CNN.boolConfig("DineInSkipTableSelect")))) || ((OrderType == 4) && CNN.boolConfig("HomeBuffetJumpTablePage")))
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


            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);
            printStr = "Gift Card Information:";
            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 10);

            printStr = "Card ID:" + GiftDT.Rows[0]["CardID"].ToString();
            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            printStr = "Amount:" + Common.Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["AmountTotal"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            printStr = "Sale Amount:" + Common.Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["SaleAmountTotal"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            printStr = "Balance:" + Common.Globals.StringFormat(Convert.ToDouble(GiftDT.Rows[0]["Balance"].ToString()), "0.00");
            Common.PrintModule.AddData(ref tbPrint, printStr, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

            // The bottom margin also reuses the credit receipt setting and adds N+1 blank rows.
            for (int i = 0; i <= CNN.intConfig("BlankNoInCreditReceiptBottom"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1]);
            Common.PrintModule.AddData(ref tbPrint, ". . . . . . . .", CNN.getPreFontName("check", "linecut"), CNN.getPreFontSize("check", "linecut"), CNN.getPreFontStyle("check", "linecut"), CNN.getPreFontCenter("check", "linecut"));

            Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            CNN.PrintData(PrinterPort, tbPrint);
        }

        /// <summary>
        /// Joins quanstr and the menu name as the left part and the price as the right, pads the
        /// line with getPrintStr for the chosen font, and adds one row.
        /// </summary>
        private void MenuPrintSet(string quanstr, string MenuName, string MenuPrice, int MenuPricePos, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor)
        {
            MenuPrice = MenuPrice.Trim();
            // Full-width parentheses become ASCII ones and ideographic spaces (U+3000) are
            // removed, so character counts in getPrintStr match what prints.
            MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")").Replace("\u3000", "");

            Font tmpfont;
            string s1 = quanstr + MenuName + MenuPrice; // 初始
            tmpfont = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);


            // The font is built only so getPrintStr can read its size, which decides whether each
            // character counts as one or two columns.
            s1 = getPrintStr(quanstr + MenuName, MenuPrice, tmpfont);
            Common.PrintModule.AddData(ref tbPrint, s1, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);

        }
        /// <summary>
        /// 打印菜品的特殊要求
        /// </summary>
        /// <param name="isSubItemFlag">作为子menu时，显示右箭头</param>
        private void SpMenuPrintSet(DataRow[] myDataRows, int isEnlang, bool isSubItemFlag, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor, string splitM, int splitN)
        {
            // Writes one row per special-request row. A fee appears only when subfee × item is
            // above zero, formatted "0.00"; zero or negative totals print nothing.
            foreach (DataRow row in myDataRows)
            {
                int specialid = Convert.ToInt32(row["specialid"]);
                int methodid = Convert.ToInt32(row["methodid"]);
                double subfee = Convert.ToDouble(row["subfee"]);
                int item = Convert.ToInt32(row["item"]);
                string specialname = "";
                CNN.getspecialname(specialid, ref specialname, isEnlang);
                string printsubfee = subfee * item > 0 ? Common.Globals.StringFormat((subfee * item), "0.00") : string.Empty;
                if (splitM == "1")
                {
                    // When splitM is "1", the fee shows the split count. Subfee 1.5 with item 2
                    // and splitN 3 prints "3.00/3".
                    printsubfee = subfee * item > 0 ? Common.Globals.StringFormat((subfee * item), "0.00") + "/" + splitN.ToString().Trim() : string.Empty;
                }
                string preStr = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";
                // A quantity of 1 is left out; other counts come right before the special name, as
                // in "2Onion".
                string itemStr = item == 1 ? "" : item.ToString().Trim();
                // Row layout is strBlankBeforeSpec, the sub-item marker if any, the method text, a
                // space, the count, the special name, a space and the fee.
                Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + preStr + CNN.getSpecialMethod(methodid, isEnlang) + " " + itemStr + specialname + " " + printsubfee, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
            }
        }

        /// <summary>
        /// Same layout as SpMenuPrintSet, except the name is looked up with iPrinterID and a row
        /// prints only when that lookup returns true.
        /// </summary>
        private void SpMenuPrintSetK(DataRow[] myDataRows, int isEnlang, bool isSubItemFlag, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor, string splitM, int splitN, int iPrinterID)
        {
            foreach (DataRow row in myDataRows)
            {
                int specialid = Convert.ToInt32(row["specialid"]);
                int methodid = Convert.ToInt32(row["methodid"]);
                double subfee = Convert.ToDouble(row["subfee"]);
                int item = Convert.ToInt32(row["item"]);
                string specialname = "";
                if (CNN.getspecialname(specialid, ref specialname, iPrinterID, isEnlang))
                {
                    string printsubfee = subfee * item > 0 ? Common.Globals.StringFormat((subfee * item), "0.00") : string.Empty;
                    if (splitM == "1")
                    {
                        printsubfee = subfee * item > 0 ? Common.Globals.StringFormat((subfee * item), "0.00") + "/" + splitN.ToString().Trim() : string.Empty;
                    }
                    string preStr = isSubItemFlag ? GlobalConstants.preStringOfSubItem : "";
                    string itemStr = item == 1 ? "" : item.ToString().Trim();
                    Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + preStr + CNN.getSpecialMethod(methodid, isEnlang) + " " + itemStr + specialname + " " + printsubfee, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                }
            }
        }


        /// <summary>
        /// Lays out a label and a value the way MenuPrintSet does, with no quantity prefix and
        /// color always off.
        /// </summary>
        private void TotalPrintSet(string MenuName, string MenuPrice, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle)
        {
            Font tmpfont;
            bool isColor = false;
            MenuPrice = MenuPrice.Trim();
            MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")").Replace("\u3000", "");

            tmpfont = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);
            string s1 = getPrintStr(MenuName, MenuPrice, tmpfont);
            Common.PrintModule.AddData(ref tbPrint, s1, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
        }

        /// <summary>
        /// Pads the gap between printLeft and PrintRight until the counted line width reaches
        /// CNN.ESCModePrinterCharPerLine, then trims the result.
        /// </summary>
        private string getPrintStr(string printLeft, string PrintRight, Font tmpFont)
        {

            int length = 0;
            string str = "";
            int ChineseLen = 0;

            // The shortening test treats every character as two columns. With 42 columns, any pair
            // longer than 21 characters in total is shortened when PrintShortWord is on.
            if (((printLeft.Length + PrintRight.Length) * 2 > CNN.ESCModePrinterCharPerLine) && CNN.boolConfig("PrintShortWord"))
            {
                printLeft = CNN.PrintShortStr(printLeft);
            }


            // Fonts larger than 12 count each character as two columns.
            int printChar = 1;
            if (tmpFont.Size > 12)
            {
                printChar = 2;
            }

            // ChineseNum is counted on the left part only, after any shortening, and each counted
            // character adds one extra column.
            ChineseLen = Common.Globals.ChineseNum(printLeft);

            str = printLeft.Trim() + PrintRight;
            int currentLineLength = (str.Length + ChineseLen) * printChar;

            // At most one pass per column. Each pass rebuilds the line with a wider gap and
            // recounts it, and padding stops once the count reaches the limit. With 42 columns,
            // width 1 and no Chinese text, a 16-character start keeps growing until the count is
            // 42. At width 2 it needs only a count of 21 characters. A line already at or over the
            // limit is returned as it is.
            for (int j = 0; j < CNN.ESCModePrinterCharPerLine; j++)
            {
                if (currentLineLength < CNN.ESCModePrinterCharPerLine)
                {
                    str = printLeft.Trim() + Common.Globals.rdstr(" ", length) + PrintRight;
                    length++;
                    currentLineLength = (str.Length + ChineseLen) * printChar;
                }
            }



            // Trim also removes trailing padding when PrintRight is empty.
            return str.Trim();
        }

        /// <summary>
        /// Returns "" for exactly zero. Any other value is shown with two decimals in parentheses:
        /// 12.5 gives "(12.50%)", and negative values get a minus sign.
        /// </summary>
        private string addPercentageDiscount(double percentage)
        {
            string message_txt = "";
            if (percentage == 0)
            {
                message_txt = "";
            }
            else
            {

                message_txt = "(" + String.Format("{0:0.00}", percentage) + "%)";
            }
            return message_txt;
        }

        /// <summary>
        /// Adds up getCouponFee(countTotal) for every coupon in CouponList and caps the sum at
        /// countTotal. Coupons of 30 and 25 on a 50 total give 50, and an empty list gives 0.
        /// </summary>
        private double countCouponFee(double countTotal)
        {
            double couponFeeTotal = 0, feeNotGreaterThanTotalFee = 0;
            foreach (Coupon coupon in CouponList)
            {
                couponFeeTotal += coupon.getCouponFee(countTotal);
            }
            if (couponFeeTotal < countTotal)
            {
                feeNotGreaterThanTotalFee = couponFeeTotal;
            }
            else
            {
                feeNotGreaterThanTotalFee = countTotal;
            }

            return feeNotGreaterThanTotalFee;
        }
    }
}
