/*
 * Takes payment for the orders marked as united (rows with nonzero isUnion), either by a
 * contactless card device or by cash-style tenders that include gift cards, and also handles the
 * form's VIP card, coupon, other-charge and card-type controls. Both payment paths split the
 * entered amount into paid and tip the same way, create an invoice, mark it with OpTag = 1, then
 * call updateOrderData and reduce the unpaid text box. The card path shows frmPaymentNFC and, when
 * the device result is unclear, checks the stored credit record before deciding. Receipts are
 * printed through PrintData objects built from the same united rows, and coupon and discount
 * changes are applied by calling showreciept.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Runtime.InteropServices;
using Common;
using POSLink;

namespace NorraRo
{
	public partial class frmUnionPay : System.Windows.Forms.Form
	{
		#region 方法

		// NFC 支付

        public bool makeCreditCardPaymentNFC()
        {
            // Only the first united row supplies the OrderID and CustomerID used for the invoice
            // and the device request.
            DataRow[] dataRows = orderTable.Select(" isUnion <> 0 ");
            int OrderID = Convert.ToInt32(dataRows[0]["OrderID"]);
            cid = Convert.ToInt32(dataRows[0]["CustomerID"]);
            double paid, tip;
            // A blank amount box counts as 0.
            string inpt = txtinput.Text.Trim() == "" ? "0" : txtinput.Text.Trim();
            double input = Convert.ToDouble(inpt);
            string chng = txtchange.Text == "" ? "0" : txtchange.Text.Trim();
            tip = 0;
            // Change of zero or more means the tender covers the balance, so paid is the unpaid
            // amount less tipAmt and the tip is tipAmt. For example, unpaid 55 and tipAmt 5 give
            // paid 50 and tip 5.
            if (Convert.ToDouble(chng) >= 0)
            {
                paid = Convert.ToDouble(txtUnPaid.Text) - tipAmt;
                tip = tipAmt;
            }
            else
            {
                // With negative change, any input above the non-tip part goes to the tip. With
                // unpaid 55 and tipAmt 5, input 52 gives paid 50 and tip 2, and input 40 gives
                // paid 40 and tip 0.
                if (input > Convert.ToDouble(txtUnPaid.Text) - tipAmt)
                {
                    paid = Convert.ToDouble(txtUnPaid.Text) - tipAmt;
                    tip = input - paid;
                }
                else
                {
                    paid = input;
                    tip = 0;
                }
            }
            int InvoiceID = 0;
            // A tipAmt above 0.009 means at least a cent of tip. This setting gives the tip a
            // share of the tip in proportion to the tender, e.g. tipAmt 6, input 50 and
            // AllOrderTotal 100 give tip 3 and paid 47.
            if (CNN.boolConfig("MultPayTipSplitByAmountPercent") && tipAmt > 0.009 && Convert.ToDouble(txtUnPaid.Text) > 0)
            {
                tip = tipAmt * (input / AllOrderTotal);
                paid = input - tip;
            }
            else if (CNN.boolConfig("PayTipOneByOneForMulitPay") && tipAmt > 0.009 && Convert.ToDouble(txtUnPaid.Text) > 0)
            {
                // Only the part of tipAmt not yet recorded on this order's invoices is charged,
                // floored at zero. For example, tipAmt 10 with 4 recorded gives 6, and with 12
                // recorded gives 0.
                tip = tipAmt - CNN.getOrderInvoiceTip(OrderID);
                if (tip < 0) tip = 0;
                paid = input - tip;
            }
            // The invoice is created before the card is charged, so its id can be sent to the
            // device as the invoice number. A result of -1 aborts the payment.
            InvoiceID = CNN.createinvoice(paid, tip, paymenttype, OrderID);
            setUnionTag(InvoiceID);
            if (InvoiceID == -1)
            {
                frmShowMess ErrShow = new frmShowMess("There is many errors when Creating a New Invoice.", true);
                ErrShow.ShowDialog();
                ErrShow.Dispose();
                return false;
            }
            string AuthCode = "";

            Thread.Sleep(30);
            string TxnAmt1 = "";
            string TxnAmt2 = "";
            double TotalAmt2 = 0;
            TxnAmt1 = Common.Globals.StringFormat(paid * 100, "0000000");
            TxnAmt2 = Common.Globals.StringFormat(tip * 100, "#######");

            myCredSaleInfoNFC = new creditNFC();
            // The device serial is fetched again and cached in CNN.ECRSN unless NFCOnlyOneECR is
            // on and a serial is already cached. An empty serial after this stops the payment.
            if (!CNN.boolConfig("NFCOnlyOneECR") || CNN.ECRSN.Trim().Length == 0)
            {
                myCredSaleInfoNFC.getECRSN();
                CNN.ECRSN = myCredSaleInfoNFC.ECRSN;
            }
            if (CNN.ECRSN.Trim().Length == 0)
            {
                frmShowMess msgFrmsale = new frmShowMess("ECR Not Ready.Check it.");
                msgFrmsale.ShowDialog();
                msgFrmsale.Dispose();
                return false;
            }
            myCredSaleInfoNFC.TipAmt = "";
            myCredSaleInfoNFC.TaxAmt = "";
            // When there is no waiter, clerk id 1 is sent.
            int clerkid = WaiterID > 0 ? WaiterID : 1;
            int cus = cid;
            if (cid < 0) cus = 1;
            // The device is charged paid plus tip as one amount, so TipAmt and TaxAmt stay empty.
            myCredSaleInfoNFC.Amount = Common.Globals.StringFormat(paid + tip, "00000.00");
            double tax = chktaxable.Checked ? 0 : AllTax;
            myCredSaleInfoNFC.InvNum = InvoiceID.ToString();
            myCredSaleInfoNFC.ClerkID = clerkid.ToString();
            myCredSaleInfoNFC.PONum = OrderID.ToString();
            myCredSaleInfoNFC.CustomerID = cid;
            myCredSaleInfoNFC.TenderType = EDCTypeNFC;
            myCredSaleInfoNFC.TransType = 2;
            GlobalFunctions.WriteDebugLog("NFC  Log:Start: InvoiceID=" + InvoiceID.ToString()
                                    + "|OrderID=" + OrderID.ToString()
                                    + "|Amount=" + (paid + tip).ToString()
                                    + "|TipAmt=" + tip.ToString()
                                    + "|EDC Type Code:" + EDCTypeNFC.ToString()
                                    );
            MyDBC conn = new MyDBC();

            frmPaymentNFC f = new frmPaymentNFC(myCredSaleInfoNFC);
            bool bCreditSuccess = false;

            // The dialog runs modally, and it fills myCredSaleInfoNFC with the result code, result
            // text, auth code and card type read below.
            f.ShowDialog();

            // The charge counts as failed when the user cancelled, or when the text lacks "OK" and
            // the code is not "000000".
            if (f.isCancelled
                || ((myCredSaleInfoNFC.result_txt.IndexOf("OK") == -1) && (myCredSaleInfoNFC.result_code != "000000"))
                )
            {
                GlobalFunctions.WriteDebugLog("NFC Credit Fail: InvoiceID=" + InvoiceID
                    + "|ResultCode=" + myCredSaleInfoNFC.result_code
                    + "|ResultTxt=" + myCredSaleInfoNFC.result_txt);
                bCreditSuccess = false;
                // Unless the text names a known decline or read error, the stored credit record is
                // checked. This covers a charge that may have gone through even though the reply
                // did not say so.
                if (((myCredSaleInfoNFC.result_txt.IndexOf("DECLINE") == -1)
                    && (myCredSaleInfoNFC.result_txt.IndexOf("Chip Read Err") == -1)
                    && (myCredSaleInfoNFC.result_txt.IndexOf("DUP TRANSACTION") == -1)
                    && (myCredSaleInfoNFC.result_txt.IndexOf("NEED REMOVE CARD FIRST") == -1)
                    && (myCredSaleInfoNFC.result_txt.IndexOf("ABORTED") == -1)
                    && (myCredSaleInfoNFC.result_txt.IndexOf("RECV DATA ERROR") == -1)))
                {
                    GlobalFunctions.WriteDebugLog("Try to Confirm InvoiceID:" + InvoiceID + " In Credit Record.");
                    System.Threading.Thread.Sleep(5000);
                    string OriSQLString = "select *   from  credittransinfomps where InvoiceID = " + InvoiceID;
                    DataTable tmpdt = new DataTable();
                    conn.TableFill(conn.Mysqlconn, OriSQLString, ref tmpdt);
                    if (tmpdt.Rows.Count > 0)
                    {
                        string tmpAuthorizeCode = tmpdt.Rows[0]["AuthCode"].ToString().Trim();
                        string tmpAcqRefData = tmpdt.Rows[0]["AcqRefData"].ToString().Trim();
                        // The stored record only counts as success when its AuthCode is exactly
                        // six characters and its AcqRefData contains "OK".
                        if (tmpAuthorizeCode.Length == 6 && (tmpAcqRefData.IndexOf("OK") != -1))
                        {
                            bCreditSuccess = true;
                            GlobalFunctions.WriteDebugLog("Confirm  Credit Success ,InvoiceID:" + InvoiceID);
                        }
                    }

                }
                // On a confirmed failure, the error box is skipped if the user cancelled. The
                // dialog and the connection are released before returning false.
                if (!bCreditSuccess)
                {
                    if (!f.isCancelled)
                    {
                        GlobalFunctions.WriteDebugLog("Confirm  Credit Fail ,InvoiceID:" + InvoiceID);
                        frmShowMess msgFrm = new frmShowMess("Error Code:" + myCredSaleInfoNFC.result_code, myCredSaleInfoNFC.result_txt);
                        msgFrm.ShowDialog();
                        msgFrm.Dispose();
                    }
                    f.Dispose();
                    conn.Mysqlconn.Close();
                    conn.Mysqlconn.Dispose();
                    conn = null;
                    return false;
                }
            }

            AuthCode = myCredSaleInfoNFC.ResponseAuthCode.Trim();
            // The invoice payment type becomes the position of the returned card type in
            // CNN.CardTypeNFC, and Array.IndexOf gives -1 when it is absent.
            paymenttype = Array.IndexOf(CNN.CardTypeNFC, myCredSaleInfoNFC.CardType);
            CreditHolder = f.CreditHolder;
            double partialpaid = f.partialapproval;
            f.Dispose();

            string sqlstr = "";
            // The amount+tip <> 0 filter leaves zero-value invoices unflagged.
            sqlstr = "update invoice  set OpTag = 1, paymenttype = " + paymenttype + " where amount+tip <>0 and   OrderID = " + OrderID + " and InvoiceID = " + InvoiceID;
            conn.UpdateDB(conn.Mysqlconn, sqlstr);
            // A partial approval replaces the invoice amount with the approved sum and drops the
            // tip. Paid and tip are reset so the unpaid balance below shrinks only by what was
            // approved.
            if (partialpaid > 0.01)
            {
                sqlstr = "update invoice  set OpTag = 1,Amount = " + partialpaid.ToString() + ",tip = 0  where   InvoiceID = " + InvoiceID;
                conn.UpdateDB(conn.Mysqlconn, sqlstr);
                paid = partialpaid;
                tip = 0;
            }
            

            int invnum = 0;
            sqlstr = "select count(*) as invoicenum from invoice  where InvoiceID = " + InvoiceID;
            conn.readfill(conn.Mysqlconn, ref invnum, sqlstr);
            // If the invoice row is gone, it is recreated under the same InvoiceID. The flag and
            // any partial approval are then applied again.
            if (invnum == 0)
            {
                CNN.createinvoice(paid, tip, paymenttype, OrderID, InvoiceID);
                    sqlstr = "update invoice  set OpTag = 1  where amount+tip <>0 and   OrderID = " + OrderID + " and InvoiceID = " + InvoiceID;
					conn.UpdateDB(conn.Mysqlconn, sqlstr);

					if (partialpaid > 0.01)
					{
						sqlstr = "update invoice  set OpTag = 1,Amount = " + partialpaid.ToString() + ",tip = 0  where   InvoiceID = " + InvoiceID;
						conn.UpdateDB(conn.Mysqlconn, sqlstr);
						paid = partialpaid;
						tip = 0;
					}
            }
            
            sqlstr = "update invoice  set OpTag = 1  where  amount+tip <>0 and    InvoiceID = " + InvoiceID;
			// SureInvoiceOpTag receives the auth code and this update statement for the invoice.
			CNN.SureInvoiceOpTag(InvoiceID, AuthCode, sqlstr);
            conn.Mysqlconn.Close();
            conn.Mysqlconn.Dispose();
            conn = null;
            bool res = false;
            // Order totals are updated only when the device text contains "OK" or the stored
            // record confirmed the charge. Otherwise res stays false, and the method returns false
            // after saving credit info.
            if (myCredSaleInfoNFC.result_txt.IndexOf("OK") != -1 || bCreditSuccess)
            {
                res = updateOrderData(paid + tip);
            }
            // When SaveCreditInfo returns false it is called a second time, and when it returns
            // true the saved record is then updated.
            if (!CreditFunction.SaveCreditInfo(myCredSaleInfoNFC))
            {
                CreditFunction.SaveCreditInfo(myCredSaleInfoNFC);
            }
            else
            {
                CreditFunction.UpdateCreditInfo(myCredSaleInfoNFC);
            }
            if (res)
            {
                // The unpaid box drops by the amount actually charged, which is the approved sum
                // after a partial approval.
                txtUnPaid.Text = Common.Globals.StringFormat(Convert.ToDouble(txtUnPaid.Text) - paid - tip, "0.00");
                CNN.setcustomerdisplay("\x1B@" + Common.Globals.rdstr(CNN.resname, 20) + "\rThank You");
            }
            else
            {
                return false;
            }
            PrintCreditReceipt(InvoiceID, CreditHolder);
            // A cash-style receipt is added after the card receipt only when this setting is on.
            if (CNN.boolConfig("PrintCheckAfterNFCReceiptInPayOrderAlone")) PrintCashReceipt(InvoiceID);
            return true;

        }
        
        /// <summary>
        /// The four radio handlers below set CardPayType only when their button becomes checked, so
        /// unchecking leaves the value set by the newly checked button.
        /// </summary>
        private void rdPswiped_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdPswiped.Checked)
            {
                CardPayType = 1;
            }
        }

        private void rdPKeyed_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdPKeyed.Checked)
            {
                CardPayType = 2;
            }
        }

        private void rdSSwiped_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdSSwiped.Checked)
            {
                CardPayType = 4;
            }
        }

        private void rdSKeyed_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdSKeyed.Checked)
            {
                CardPayType = 5;
            }
        }

		//现金支付处理
        private bool makeCashPayment()
        {
            bool res;
            res = outputdb();
            return res;

        }

        private bool outputdb()
        {
            // The paid and tip split below works the same way as in makeCreditCardPaymentNFC.
            DataRow[] dataRows = orderTable.Select(" isUnion <> 0 ");
            int OrderID = Convert.ToInt32(dataRows[0]["OrderID"]);
            cid = Convert.ToInt32(dataRows[0]["CustomerID"]);
            double paid, tip;
            string inpt = txtinput.Text.Trim() == "" ? "0" : txtinput.Text.Trim();
            double input = Convert.ToDouble(inpt);
            string chng = txtchange.Text == "" ? "0" : txtchange.Text.Trim();
            tip = 0;
            if (Convert.ToDouble(chng) >= 0)
            {
                paid = Convert.ToDouble(txtUnPaid.Text) - tipAmt;
                tip = tipAmt;
            }
            else
            {
                if (input > Convert.ToDouble(txtUnPaid.Text) - tipAmt)
                {
                    paid = Convert.ToDouble(txtUnPaid.Text) - tipAmt;
                    tip = input - paid;
                }
                else
                {
                    paid = input;
                    tip = 0;
                }
            }

            if (CNN.boolConfig("MultPayTipSplitByAmountPercent") && tipAmt > 0.009 && Convert.ToDouble(txtUnPaid.Text) > 0)
            {
                tip = tipAmt * (input / AllOrderTotal);
                paid = input - tip;
            }
            else if (CNN.boolConfig("PayTipOneByOneForMulitPay") && tipAmt > 0.009 && Convert.ToDouble(txtUnPaid.Text) > 0)
            {
                tip = tipAmt - CNN.getOrderInvoiceTip(OrderID);
                if (tip < 0) tip = 0;
                paid = input - tip;
            }

            // A gift card that cannot cover paid plus tip is turned down before any invoice is made.
            if (paymenttype == 6 && !(CNN.boolConfig("EnableGiftCardForPaymentTypeOnly")))
            {
                // The balance query is parameterised. A missing card row or a NULL balance skips
                // this early check.
                object balance = CNN.ExecParam("select balance from giftcard  where cardid=@p0", mGiftCardNo ?? "");
                if (balance != null && balance != DBNull.Value && Convert.ToDouble(balance) - paid - tip < 0)
                {
                    frmShowMess ErrShow = new frmShowMess("The balance in this gift card is not enough to pay this bill.", 5);
                    ErrShow.ShowDialog();
                    ErrShow.Dispose();
                    return false;
                }
            }
            int InvoiceID = 0;  // Invoice ID

            // For tenders other than a gift card with full handling, the invoice is the whole
            // record of the payment. The gift card branch below also changes the card balance.
            InvoiceID = CNN.createinvoice(paid, tip, paymenttype, OrderID);
            setUnionTag(InvoiceID);
            if (InvoiceID == -1)
            {
                frmShowMess ErrShow = new frmShowMess("There is many errors when Creating a New Invoice.", true);
                ErrShow.ShowDialog();
                ErrShow.Dispose();
                return false;
            }
            // Payment types under 5 are written to the debug log here and after the invoice
            // update.
            if (paymenttype<5)
            {
                GlobalFunctions.WriteDebugLog("Terminal Pay Log:InvoiceID = " + InvoiceID + "|OrderID =" + OrderID + "|Amount = " + paid + "|Tip = " + tip + "|PaymentType = " + paymenttype);
            }
            MyDBC conn = new MyDBC();
            // With TerminalPayWithAcctNo on, a credit record for the invoice is inserted holding
            // the encrypted account number, the paid amount and the paid-plus-tip total.
            if (CNN.boolConfig("TerminalPayWithAcctNo") && paymenttype < 5 && TermPayAcctNo.Length > 0)
            {
                TripleDES ObjtripleDes = new TripleDES();
                string SqlInCreditTransInfo = "insert into credittransinfo(InvoiceID,CC_Number,Amount,TotalAmount) VALUES("
                                + InvoiceID.ToString() + ",'" + ObjtripleDes.Encrypt(TermPayAcctNo)
                                + "'," + paid.ToString() + "," + (paid+tip).ToString() + ")";
                conn.UpdateDB(conn.Mysqlconn, SqlInCreditTransInfo);
                GlobalFunctions.WriteDebugLog("Terminal Pay Log(TerminalPayWithAcctNo):" + SqlInCreditTransInfo);                
            }
            //GiftCard 用GiftCard抵扣
            if (paymenttype == 6 && !(CNN.boolConfig("EnableGiftCardForPaymentTypeOnly")))
            {
                // The card number is escaped for a quoted SQL literal by doubling backslashes and
                // single quotes.
                string giftCardNoSql = (mGiftCardNo ?? "").Replace("\\", "\\\\").Replace("'", "''");
                string giftString;
                giftString = "select cardid,balance,AmountTotal from giftcard  where cardid='" + giftCardNoSql + "'";
                DataTable tmpdt = new DataTable();
                conn.TableFill(conn.Mysqlconn, giftString, ref tmpdt);
                // The new balance is the card balance less paid and tip. For example, balance 30,
                // paid 25 and tip 5 give 0.
                double tb = Convert.ToDouble(tmpdt.Rows[0]["balance"]) - paid - tip;
                if (tb >= 0)
                {
                    // When the card is emptied, SaleAmountTotal is set to the card's AmountTotal.
                    // Otherwise it grows by paid plus tip.
                    if (tb == 0)
                    {
                        giftString = "update giftcard  set Balance= " + tb.ToString() + ", SaleAmountTotal= "
                                + Convert.ToString(tmpdt.Rows[0]["AmountTotal"]) + " where CardID='" + giftCardNoSql + "'";
                    }
                    else
                    {
                        giftString = "update giftcard  set Balance= " + tb.ToString()
                                + ", SaleAmountTotal=SaleAmountTotal + " + (paid + tip).ToString() + " where CardID='" + giftCardNoSql + "'";
                    }
                    conn.UpdateDB(conn.Mysqlconn, giftString);

                    // Each deduction writes an 'S' log row with the amount and new balance.
                    // ManCashier adds the current cashier's waiter id.
                    if (CNN.boolConfig("ManCashier"))
                    {
                        giftString = "insert into  giftcardlog(CardID, OperateTime, OperateType, CardAmount, Balance, WaiterID,InvoiceID,cashierid,cashierWaiterID) values('" + giftCardNoSql + "',current_timestamp,'S'," + (paid + tip).ToString() + "," + tb.ToString() + "," + WaiterID + "," + InvoiceID + "," + CNN.config("CashierID") + "," + GlobalConstants.CurrentCashierID + ")";
                    }
                    else
                    {
                        giftString = "insert into  giftcardlog(CardID, OperateTime, OperateType, CardAmount, Balance, WaiterID,InvoiceID,cashierid) values('" + giftCardNoSql + "',current_timestamp,'S'," + (paid + tip).ToString() + "," + tb.ToString() + "," + WaiterID + "," + InvoiceID + "," + CNN.config("CashierID") + ")";
                    }
                    conn.UpdateDB(conn.Mysqlconn, giftString);
                }
                else
                {
                    frmShowMess ErrShow = new frmShowMess("The balance in this gift card is not enough to pay this bill.", 5);
                    ErrShow.ShowDialog();
                    ErrShow.Dispose();
                    return false;
                }
                // The card number is cleared so a later payment does not charge the same card
                // without rereading it.
                mGiftCardNo = "";
            }

            string sqlstr;
            sqlstr = "update invoice  set OpTag = 1  where amount+tip <>0 and   OrderID = " + OrderID + " and InvoiceID = " + InvoiceID;
            // SavePayAmountAndChange also stores the tendered amount and the change text on the
            // invoice.
            if (CNN.boolConfig("SavePayAmountAndChange"))
            {
                sqlstr = "update invoice  set OpTag = 1,PayAmount = " + input + ",PayChange=" + chng + "  where amount+tip <>0 and   OrderID = " + OrderID + " and InvoiceID = " + InvoiceID;
            }
            conn.UpdateDB(conn.Mysqlconn, sqlstr);
            conn.Mysqlconn.Close();
            conn.Mysqlconn.Dispose();
            conn = null;
            if (paymenttype < 5)
            {
                GlobalFunctions.WriteDebugLog("Pay Log:" + sqlstr);
            }
            bool res;
            // Order totals are updated even if printing is skipped, and the unpaid box changes
            // only when this succeeds.
            res = updateOrderData(paid + tip);
            if (chkReceipt.Checked)
            {
                
                // Printing is skipped only when both cashier-and-manager settings are on and the
                // payment type is 5.
                if (CNN.boolConfig("CashierAndManagerForCashPay") && paymenttype == 5 && CNN.boolConfig("NoPrintReceiptWhenCashierAndManagerForCashPay"))
                {
                }
                else
                {
                    PrintCashReceipt(InvoiceID);
                }
            }
            if (res)
            {
                
                txtUnPaid.Text = Common.Globals.StringFormat(Convert.ToDouble(txtUnPaid.Text) - paid - tip, "0.00");
            }
            return res;
        }
        private void PrintCashReceipt(int InvoiceID)
        {
            PrintData Data = new PrintData();
            // The receipt covers the same united rows that were paid. PrintCashReceiptThread is
            // called directly, so printing runs on the caller's thread.
            Data.printDataRows = orderTable.Select(" isUnion <> 0 ");
            Data.InvoiceID = InvoiceID;
            Data.CreditHolder = "";
            PrintCashReceiptThread(Data);
        }

        private void PrintCashReceiptThread(object printData)
        {
            PrintData Data = (PrintData)printData;
            string inpt = txtinput.Text.Trim() == "" ? "0" : txtinput.Text.Trim();
            string chng = txtchange.Text.Trim() == "" ? "0" : txtchange.Text.Trim();
			// Tax-exempt orders clear the shared AllTax field itself, so later uses of AllTax on
			// this form see zero as well.
			if (chktaxable.Checked)
			{
				AllTax = 0;
			}

            // The totals passed include earlier gratuity and discount. The order total adds
            // PreGratuity and subtracts PreDiscount, the discount adds PreDiscount, and the tip
            // adds PreGratuity.
            UnionPayPrint printobj = new UnionPayPrint(Data.printDataRows, Convert.ToDouble(inpt), Convert.ToDouble(chng), AllSubTotal, AllOrderTotal + PreGratuity - PreDiscount, AllDcharge, AllDiscount + PreDiscount, AllTax, AllTip + PreGratuity);
                        printobj.paymenttype = paymenttype;
            printobj.printCashReceipt(Data.InvoiceID);
            // Print Gift card info
            if (paymenttype == 6 && CNN.boolConfig("PrintGiftCardInfoForPayment"))
            {
                printobj.prtGiftInfo(Data.InvoiceID);
            }
        }

        private void PrintCreditReceipt(int InvoiceID, string CreditHolder)
        {
            PrintData Data = new PrintData();
            Data.printDataRows = orderTable.Select(" isUnion <> 0 ");
            Data.InvoiceID = InvoiceID;
            Data.CreditHolder = CreditHolder;
            PrintCreditReceiptThread(Data);
        }

        protected void PrintCreditReceiptThread(object printData)
        {
            PrintData Data = (PrintData)printData;
            string inpt = txtinput.Text.Trim() == "" ? "0" : txtinput.Text.Trim();
            string chng = txtchange.Text.Trim() == "" ? "0" : txtchange.Text.Trim();
            // The credit receipt gets only the rows, the tendered amount and the change, plus the
            // card holder name passed to printCreditReceipt.
            UnionPayPrint printobj = new UnionPayPrint(Data.printDataRows, Convert.ToDouble(inpt), Convert.ToDouble(chng));
            printobj.printCreditReceipt(Data.InvoiceID, Data.CreditHolder);
        }

		#endregion
		private void bnUseVIPCard_Click(object sender, System.EventArgs e)
		{
            string txtUp = txtUnPaid.Text;
            // A leading "$" is stripped before parsing, and a zero or negative balance blocks the
            // VIP dialog.
            if (Convert.ToDouble(txtUp.TrimStart(new char[] { '$' })) <= 0)
            {
                MessageBox.Show("You can NOT PAY for this order because the balance is 0.\n You must void this order before you pay again.");
                return;
            }
			int num = 0;
            frmUseVIPCardX Card = new frmUseVIPCardX(AllOrderTotal, num, PreDiscount);
			Card.ShowDialog();

            // VIP info is copied from the dialog whether or not it was confirmed.
            SetVIPInfo(Card);

			if (Card.exitstatus)
			{
				// The receipt is recomputed only when the confirmed discount differs from
				// PreDiscount.
				if (PreDiscount != Card.getamount)
				{
					PreDiscount = Card.getamount;
					string txt = txtinput.Text;
					// Whether the typed amount differed from the unpaid balance is read before
					// showreciept. A custom amount is put back afterwards, while one that equalled
					// the balance is not restored.
					bool notEqual = Convert.ToDouble(txt.Trim() == "" ? "0" : txt) != Convert.ToDouble(txtUnPaid.Text);
					showreciept();
					if (notEqual)
					{
						txtinput.Text = txt;
					}
				}
			}
			
			Card.Dispose();

        }
        
        private void SetVIPInfo(object VipFrm)
        {
            // A fresh VipPoint is built on each call from the dialog's card number, points and
            // values.
            vipPoint = new VIPCardService.VipPoint("", 0, 0, 0, 0, false);
            vipPoint.CardNo = ((frmUseVIPCardX)VipFrm).CardNo;
            vipPoint.DelPoint = ((frmUseVIPCardX)VipFrm).DelPoint;
            vipPoint.AddPoint = ((frmUseVIPCardX)VipFrm).AddPoint;
            vipPoint.TotalValue = ((frmUseVIPCardX)VipFrm).TotalValue;
            vipPoint.PointValue = ((frmUseVIPCardX)VipFrm).PointValue;
            // IsUpdate is set only when points are added or removed.
            if ((vipPoint.DelPoint != 0) || (vipPoint.AddPoint != 0))
            {
                vipPoint.IsUpdate = true;
            }
            // The VIP label shows only for a non-blank card number.
            if (vipPoint.CardNo.Trim() != "")
            {
                vipno.Text = "VIP Card #" + vipPoint.CardNo;
                vipno.Visible = true;
            }
            else
            {
                vipno.Text = "";
                vipno.Visible = false;
            }
        }

        private void chkTerminalPay_CheckedChanged(object sender, EventArgs e)
        {
            // The card method tabs are hidden while terminal pay is checked.
            tabCredMethod.Visible = !chkTerminalPay.Checked;
        }
        
        /// <summary>
        /// Each quick-cash button copies its own caption into the amount box without the "$", so a
        /// button captioned "$20" enters 20.
        /// </summary>
        private void btC10_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC20_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC30_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC40_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC50_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC60_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC70_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC80_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC90_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC100_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC110_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC120_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void chOtherCharge_CheckedChanged(object sender, EventArgs e)
        {
            DataRow[] dataRows = orderTable.Select(" isUnion <> 0 ");
            foreach (DataRow row in dataRows)
            {
                // Clearing the box sets OtherCharge to 0 on every united row before showreciept
                // recomputes. Checking it leaves the rows as they are for showreciept to fill.
                if (!chOtherCharge.Checked) row["OtherCharge"] = 0;
            }
            showreciept();
            chOtherCharge.Text = CNN.config("OtherChargeText") + "(=" + Common.Globals.StringFormat(AllOtherCharge, "$0.00") + ")";
        }

        /// <summary>
        /// Returns 0 unless the box is checked, PaySum is positive and OtherChargeText is set.
        /// OtherChargeValue that is empty, not numeric or negative also gives 0.
        /// </summary>
        private double CalOtherCharge(double PaySum, bool isSplit1, int OrderID)
        {
            double OtherCharge = 0.0;
            if (chOtherCharge.Checked)
            {
                if (PaySum > 0 && CNN.config("OtherChargeText").Length > 0)
                {
                    string sTmp = CNN.config("OtherChargeValue");
                    if (sTmp.Length == 0)
                    {
                        OtherCharge = 0;
                    }
                    else
                    {
                        if (Common.Globals.IsNumeric(sTmp))
                        {
                            double dTmp = Convert.ToDouble(sTmp);
                            if (dTmp < 0)
                            {
                                OtherCharge = 0;
                            }
                            else if ((dTmp > 0) && (dTmp < 1))
                            {
                                OtherCharge = PaySum * dTmp;
                            }
                            else
                            {
                                // A value of 0 or at least 1 is a fixed charge. For a split order
                                // it is divided by the split count plus one, so with SplitNum 2 a
                                // value of 3 gives 1 per part.
                                OtherCharge = dTmp;
                                if (isSplit1)
                                {
                                    string fromOrderID = CNN.SplitFrom(OrderID);
                                    // When the order was not split from another, its own id is
                                    // used to count the splits.
                                    if (fromOrderID == "") fromOrderID = OrderID.ToString();
                                    int splitnum = CNN.SplitNum(Convert.ToInt32(fromOrderID)) + 1;
                                    OtherCharge = dTmp / splitnum;
                                }
                            }

                        }
                        else
                        {
                            OtherCharge = 0;
                        }
                    }

                }
            }
            return OtherCharge;
        }

        /// <summary>
        /// The credit and debit handlers both set EDCTypeNFC when checked and when unchecked. The
        /// last event decides the value: 1 when credit is checked, 2 when debit is checked. The
        /// selected button turns white and the other khaki.
        /// </summary>
        private void rdCredit_CheckedChanged(object sender, EventArgs e)
        {
            if (rdCredit.Checked)
            {
                EDCTypeNFC = 1;
                rdCredit.BackColor = Color.White;
            }
            else
            {
                EDCTypeNFC = 2;
                rdCredit.BackColor = Color.Khaki;
            }
        }

        private void rdDebit_CheckedChanged(object sender, EventArgs e)
        {
            if (rdDebit.Checked)
            {
                EDCTypeNFC = 2;
                rdDebit.BackColor = Color.White;
            }
            else
            {
                EDCTypeNFC = 1;
                rdDebit.BackColor = Color.Khaki;
            }
        }

        private void txtPayInput_TextChanged(object sender, EventArgs e)
        {
            // Digits are read as cents, and any "." is removed first. "1234" becomes 12.34, and
            // "12.5" becomes 1.25.
            string inpt = txtPayInput.Text.Trim() == "" ? "0" : txtPayInput.Text.Trim();
            inpt = inpt.Replace(".", "");
            txtinput.Text = Common.Globals.StringFormat(Convert.ToDouble(inpt) * 0.01, "0.00");
        }

   
        /// <summary>
        /// Adds each trimmed code from a comma list, skipping codes already held by Coupon_Code.
        /// Since added codes are checked too, "A, B,A" adds only A and B.
        /// </summary>
        private void addCouponList(string vCouponStr)
        {
            if (vCouponStr.Length > 0)
            {
                string[] arrayCouponCode = vCouponStr.Split(new char[] { ',' });
                for (int i = 0; i < arrayCouponCode.Length; i++)
                {
                    bool isD = false;
                    foreach (Coupon vItem in CouponList)
                    {
                        if (vItem.Coupon_Code == (arrayCouponCode[i].Trim()))
                        {
                            isD = true;
                        }
                    }
                    if (isD)
                    {
                        continue;
                    }
                    CouponList.Add(new Coupon(arrayCouponCode[i].Trim()));
                }
            }
        }

        /// <summary>
        /// Joins the codes with commas and no spaces, and returns "" for an empty list.
        /// </summary>
        private string generateCouponCodeStr(ArrayList alCouponList)
        {
            string returnStr = "";
            foreach (Coupon vItem in alCouponList)
            {
                if (returnStr.Length == 0)
                {
                    returnStr = vItem.Coupon_Code;
                }
                else
                {
                    returnStr += ("," + vItem.Coupon_Code);
                }
            }
            return returnStr;
        }

        private void chkCoupon_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCoupon.Checked)
            {
                SetCoupon();
            }
            else
            {
                // If the unpaid text does not parse, a blank value is replaced with "0" before it
                // is parsed again.
                string inpt = txtinput.Text.Trim() == "" ? "0" : txtinput.Text.Trim();
                double l;
                try
                {
                    l = Convert.ToDouble(txtUnPaid.Text);
                }
                catch
                {
                    txtUnPaid.Text = txtUnPaid.Text.Trim() == "" ? "0" : txtUnPaid.Text.Trim();
                }
                double unpaid = Convert.ToDouble(txtUnPaid.Text);
                // With nothing left to pay and an amount entered, unchecking keeps the coupons and
                // returns without recomputing.
                if (unpaid <= 0 && Convert.ToDouble(inpt) > 0)
                {
                    return;
                }
                // Otherwise all coupons are dropped and the receipt is recomputed without them.
                CouponList.Clear();
                showreciept();
                chkCoupon.Text = "Coupon";
            }
        }

        private void SetCoupon()
        {
            string inpt = txtinput.Text.Trim() == "" ? "0" : txtinput.Text.Trim();
            double l;
            try
            {
                l = Convert.ToDouble(txtUnPaid.Text);
            }
            catch
            {
                txtUnPaid.Text = txtUnPaid.Text.Trim() == "" ? "0" : txtUnPaid.Text.Trim();
            }
            double unpaid = Convert.ToDouble(txtUnPaid.Text);
            // Coupons are refused when the balance is already zero or below and an amount has been
            // entered.
            if (unpaid <= 0 && Convert.ToDouble(inpt) > 0)
            {
                frmShowMess ErrShow = new frmShowMess("You can NOT PAY for this order because the balance is 0.\n You must void this order before you pay again.", 5);
                ErrShow.ShowDialog();
                ErrShow.Dispose();
            }
            else
            {
                frmCoupon frmobj = new frmCoupon();
                frmobj.ShowDialog();
                if (frmobj.isValid)
                {
                    // A coupon whose Coupon_ID is already in the list is reported and not applied.
                    if (addCouponList(frmobj))
                    {
                        frmShowMess ET = new frmShowMess("Coupon (" + frmobj.currentCoupon.Coupon_Code + ")  is duplicated  in this order.");
                        ET.ShowDialog();
                        ET.Dispose();
                    }
                    else
                    {
                        // The coupon fee is computed against the current unpaid balance. The label
                        // shows the earlier coupon total plus this one.
                        CurrentCouponAmount = frmobj.currentCoupon.getCouponFee(unpaid);
                        chkCoupon.Checked = true;
                        chkCoupon.Text = "Coupon:" + Common.Globals.StringFormat(CouponAmount+CurrentCouponAmount, "$0.00");
                        showreciept();
                    }

                }
                frmobj.Dispose();
            }
        }

        /// <summary>
        /// Matches by Coupon_ID, unlike the string overload, which matches by code. It adds the
        /// coupon only when absent and returns true for a duplicate.
        /// </summary>
        private bool addCouponList(frmCoupon frmobj)
        { 
            bool b = false;
            foreach (Coupon vItem in CouponList)
            {
                if (vItem.Coupon_ID == frmobj.currentCoupon.Coupon_ID)
                {
                    b = true;
                }
            }
            if (b)
            {

            }
            else
            {
                CouponList.Add(frmobj.currentCoupon);
            }
            return b;
        }
	}
}
