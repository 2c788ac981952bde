/*
 * Runs a card sale through an NFC terminal and handles the cash-register side of the order form.
 * makeCreditCardPaymentNFC splits the typed amount into base and tip and creates an invoice. It
 * then runs the terminal through frmPaymentNFC using the shared myCredSaleInfoNFC object, and on
 * approval writes the invoice, the order's paid amount (through updateOrderData) and the credit
 * record, then prints. The other handlers work on the same form state: txtinput, txtUnPaid,
 * txtchange, lbconclusion, tipAmt, dcharge and the order detail table. They recompute change or
 * tip as the input is typed, drive the customer displays, add a quick priced row, scan detail rows
 * for finished, deleted and split state, and edit the delivery fee and tip while keeping the typed
 * payment in step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using LanriRo;
using Common;


namespace NorraRo
{
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns false when the invoice can't be created, no ECR serial is available, the
        /// terminal result fails and no approved record confirms it, or the order update fails;
        /// otherwise returns true. Along the way it changes the form fields paymenttype,
        /// CreditHolder, DirectPay and partial_pay, and it may open message dialogs.
        /// </summary>
        public bool makeCreditCardPaymentNFC()
        {
            double paymentamount;//每次支付大金额
            string strpaymentamount = txtinput.Text.Trim() == "" ? "0" : txtinput.Text.Trim();
            double doublepaymentamount = Convert.ToDouble(strpaymentamount);//每次支付金额
            string strchange = txtchange.Text == "" ? "0" : txtchange.Text.Trim();
            double  invoiceTip = 0;//每次支付小费
            // txtchange holds input minus unpaid, so a value of 0 or more means the input covers
            // the whole balance. In that case the base is the unpaid balance minus tipAmt and the
            // tip is all of tipAmt. Example: unpaid 55, tipAmt 5, input 60 gives change 5, base 50
            // and tip 5.
            if (Convert.ToDouble(strchange) >= 0)
            {
                paymentamount = Convert.ToDouble(txtUnPaid.Text) - tipAmt;
                invoiceTip = tipAmt;
            }
            else//表示需要追小费
            {
                // When the input is short of the full balance, any part of it above the balance
                // minus tip becomes tip. Example: unpaid 55, tipAmt 5, input 52 gives base 50 and
                // tip 2. An input of 40 goes to the else branch and gives base 40 and tip 0.
                if (doublepaymentamount > Convert.ToDouble(txtUnPaid.Text) - tipAmt)//缴纳金额大于欠费
                {
                    paymentamount = Convert.ToDouble(txtUnPaid.Text) - tipAmt;
                    //复杂，由于以前手动输入Paid可能存在，
                    invoiceTip = doublepaymentamount - paymentamount;
                }
                else
                {
                    paymentamount = doublepaymentamount;
                    invoiceTip = 0;
                }
            }
            
            //2011/08/15：正常的一次性支付也需要将tip设置出来——以前多次支付Tip已经设置了。
            if (CNN.boolConfig("MultPayTipSplitByAmountPercent") && tipAmt > 0.009 && Convert.ToDouble(txtUnPaid.Text) > 0)
            {
                // This block runs after the branches above and replaces their result. The tip is
                // split in proportion to the share of the order total (lbconclusion) being paid
                // now. Example: tipAmt 6, total 60, input 20 gives tip 2 and base 18, so base plus
                // tip still equals the input.
                invoiceTip = tipAmt * (doublepaymentamount / (Convert.ToDouble(lbconclusion.Text)));
                paymentamount = doublepaymentamount - invoiceTip;
            }
            else if (CNN.boolConfig("PayTipOneByOneForMulitPay") && tipAmt > 0.009 && Convert.ToDouble(txtUnPaid.Text) > 0)
            {
                // Puts on this payment whatever part of tipAmt the order's invoices don't already
                // carry, clamped at 0. Example: tipAmt 5 with 3 already invoiced gives tip 2, and
                // an input of 20 then gives base 18.
                invoiceTip = tipAmt - CNN.getOrderInvoiceTip(OrderID);
                if (invoiceTip < 0) invoiceTip = 0;
                paymentamount = doublepaymentamount - invoiceTip;
            }
            
            
            //建立invoice
            int invoiceId=0;
            GlobalFunctions.WriteDebugLog("NFC createinvoice:paymentamountstr="+paymentamount+"|invoiceTip="+invoiceTip+"|paymenttype="+paymenttype+"|OrderID="+OrderID);
                
                
            // A result of -1 means creation failed. Any other value is the invoice ID; it is sent
            // to the terminal as InvNum and is the key for every later invoice update and the
            // credittransinfomps lookup.
            invoiceId = CNN.createinvoice(paymentamount, invoiceTip, paymenttype, OrderID);
            if (invoiceId == -1)
            {
                frmShowMess frmshow100 = new frmShowMess("There is many errors when Creating a New Invoice.-makeCreditCardPaymentNFC", true);
                frmshow100.ShowDialog();
                frmshow100.Dispose();
                return false;
            }

            string authcode = "";
            Thread.Sleep(30);
            string paymentamountstr = "";
            string invoiceTipstr = "";
            double  partialapproval =0;
            // inputpaid keeps the total requested from the card (base plus tip), so the
            // partial-approval message can show how much remains after a lower approval.
            double inputpaid = paymentamount + invoiceTip;
            paymentamountstr = Common.Globals.StringFormat(paymentamount * 100, "0000000");
            invoiceTipstr = Common.Globals.StringFormat(invoiceTip * 100, "#######");
            myCredSaleInfoNFC = new creditNFC();
            // The ECR serial is read from the terminal on every payment unless NFCOnlyOneECR is on
            // and a serial is already cached in CNN.ECRSN. A fresh read replaces the cached value.
            if (!CNN.boolConfig("NFCOnlyOneECR") || CNN.ECRSN.Trim().Length==0)
            {
                myCredSaleInfoNFC.getECRSN();
                CNN.ECRSN = myCredSaleInfoNFC.ECRSN;
            }
            if (CNN.ECRSN.Trim().Length == 0)
            {
                frmShowMess frmshow115 = new frmShowMess("ECR Not Ready.Check it.");
                frmshow115.ShowDialog();
                frmshow115.Dispose();
                return false;
            }
            // A waiter ID of 0 or below is sent to the terminal as clerk 1.
            int iWaiterId = WaiterID > 0 ? WaiterID : 1;
            int icustomerid = cid;
            if (cid == -1) icustomerid = 1;
            // The terminal is asked for base plus tip as a single amount with two decimals. TipAmt
            // and TaxAmt are left empty, so the tip isn't sent as a separate field.
            myCredSaleInfoNFC.Amount = Common.Globals.StringFormat(paymentamount + invoiceTip, "00000.00");
            myCredSaleInfoNFC.InvNum = invoiceId.ToString();
            myCredSaleInfoNFC.ClerkID = iWaiterId.ToString();
            myCredSaleInfoNFC.PONum = OrderID.ToString();
            myCredSaleInfoNFC.TenderType = 1;//Credit
            myCredSaleInfoNFC.TransType = 2;//1=Auth,2=Sale
            if (EDCTypeNFC==2)
            {
                myCredSaleInfoNFC.TransType = 2;
                myCredSaleInfoNFC.TipAmt = "";
            }
            myCredSaleInfoNFC.TipAmt = "";
            myCredSaleInfoNFC.TaxAmt = "";
            myCredSaleInfoNFC.CustomerID = cid;
            GlobalFunctions.WriteDebugLog("NFC  Log:Start: InvoiceID=" + invoiceId.ToString() + "|OrderID=" + OrderID.ToString() + "|Amount=" + (paymentamount + invoiceTip).ToString()+ "|TipAmt=" + invoiceTip.ToString() +"|TaxAmt="+ myCredSaleInfoNFC.TaxAmt+"|EDC Type Code:"+ EDCTypeNFC.ToString());
            MyDBC db100 = new MyDBC();
            // The dialog runs the transaction. Results come back through fields on
            // myCredSaleInfoNFC (result_code, result_txt, ResponseAuthCode, CardType) and through
            // fp888's isCancelled, CreditHolder and partialapproval.
            frmPaymentNFC fp888 = new frmPaymentNFC(myCredSaleInfoNFC);
            fp888.ShowDialog();
            // The sale counts as approved when result_txt contains "OK" or result_code is
            // "000000". Cancelling the dialog always enters this failure path, whatever the result
            // says.
            if (fp888.isCancelled || (myCredSaleInfoNFC.result_txt.IndexOf("OK") == -1 && myCredSaleInfoNFC.result_code != "000000"))
            {
                GlobalFunctions.WriteDebugLog("NFC Credit Fail: InvoiceID=" + invoiceId + "|ResultCode=" + myCredSaleInfoNFC.result_code + "|ResultTxt=" + myCredSaleInfoNFC.result_txt);

                bool bflag = false;
                // If the result text matches none of these terminal failure messages, the code
                // waits four seconds and then looks for a row for this invoice in
                // credittransinfomps. A six-character AuthCode together with "OK" in AcqRefData is
                // taken as approval, and the method carries on as if the terminal had succeeded.
                // This check also runs for a cancelled dialog.
                if (myCredSaleInfoNFC.result_txt.IndexOf("DECLINE") == -1 && myCredSaleInfoNFC.result_txt.IndexOf("Chip Read Err") == -1 && myCredSaleInfoNFC.result_txt.IndexOf("DUP TRANSACTION") == -1 && myCredSaleInfoNFC.result_txt.IndexOf("NEED REMOVE CARD FIRST") == -1
                    && myCredSaleInfoNFC.result_txt.IndexOf("ABORTED") == -1 && myCredSaleInfoNFC.result_txt.IndexOf("RECV DATA ERROR") == -1)
                {
                    GlobalFunctions.WriteDebugLog("Try to Confirm InvoiceID:" + invoiceId + " In Credit Record.");
                    Thread.Sleep(4000);
                    string strsql82 = "select *   from  credittransinfomps where InvoiceID = " + invoiceId + "";
                    DataTable drinv82 = new DataTable();
                    db100.TableFill(db100.Mysqlconn, strsql82, ref drinv82);
                    if (drinv82.Rows.Count > 0)
                    {
                        string sAuthCode = drinv82.Rows[0]["AuthCode"].ToString().Trim();
                        string sResult = drinv82.Rows[0]["AcqRefData"].ToString().Trim();
                        if (sAuthCode.Length == 6 && sResult.IndexOf("OK") != -1)
                        {
                            bflag = true;
                            GlobalFunctions.WriteDebugLog("Confirm  Credit Success ,InvoiceID:" + invoiceId);
                        }
                    }
                }
                if (!bflag)
                {
                    // A cancel by the user closes quietly with no error dialog. In both cases the
                    // dialog and the database connection are released before returning false.
                    if (!fp888.isCancelled)
                    {
                        GlobalFunctions.WriteDebugLog("Confirm  Credit Fail ,InvoiceID:" + invoiceId);
                        frmShowMess frmshow2 = new frmShowMess("Error Code:" + myCredSaleInfoNFC.result_code, myCredSaleInfoNFC.result_txt);
                        frmshow2.ShowDialog();
                        frmshow2.Dispose();
                    }
                    fp888.Dispose();
                    db100.Mysqlconn.Close();
                    db100.Mysqlconn.Dispose();
                    db100 = null;
                    return false;
                }

            }
            authcode = myCredSaleInfoNFC.ResponseAuthCode.Trim();
            // The card type's position in CNN.CardTypeNFC becomes the payment type. Array.IndexOf
            // returns -1 when the type isn't in the list.
            paymenttype = Array.IndexOf(CNN.CardTypeNFC, myCredSaleInfoNFC.CardType);
            CreditHolder = fp888.CreditHolder;
            partialapproval = fp888.partialapproval;//部分支付的amount
            fp888.Dispose();
            string sqlupdate = "";
            // The amount+tip <> 0 condition leaves a zero-value invoice unmarked.
            sqlupdate = "update invoice  set OpTag = 1, paymenttype = " + paymenttype + " where amount+tip <>0 and  OrderID = " + OrderID + " and InvoiceID = " + invoiceId + "";
            db100.UpdateDB(db100.Mysqlconn, sqlupdate, null);
            //分布金额的方式修改
            if (partialapproval > 0.01)
            {
                sqlupdate = "update invoice  set OpTag = 1,Amount = " + partialapproval.ToString() + ",tip = 0  where   InvoiceID = " + invoiceId + "";
                db100.UpdateDB(db100.Mysqlconn, sqlupdate, null);
                paymentamount = partialapproval;
                invoiceTip =  0;
                GlobalFunctions.WriteLog("CreditSave_partialapproval Sql:" + sqlupdate.Replace("'", "|").Replace("'", "|"));
            }
            int invexist = 0;
            // Checks that the invoice row still exists. If it is gone, it is recreated under the
            // same ID and the same OpTag and partial-approval updates are applied again.
            sqlupdate = "select count(*) as invoicenum from invoice  where InvoiceID = " + invoiceId + "";
            db100.readfill(db100.Mysqlconn, ref invexist, sqlupdate);
            if (invexist == 0)
            {
                CNN.createinvoice(paymentamount, invoiceTip, paymenttype, OrderID,invoiceId);
                sqlupdate = "update invoice  set OpTag = 1  where amount+tip <>0 and  OrderID = " + OrderID + " and InvoiceID = " + invoiceId + "";
                db100.UpdateDB(db100.Mysqlconn, sqlupdate, null);
                //分布金额的方式修改
                if (partialapproval > 0.01)
                {
                    sqlupdate = "update invoice  set OpTag = 1,Amount = " + partialapproval.ToString() + ",tip = 0  where   InvoiceID = " + invoiceId + "";
                    db100.UpdateDB(db100.Mysqlconn, sqlupdate, null);
                    paymentamount = partialapproval;
                    invoiceTip = 0;
                    GlobalFunctions.WriteLog("CreditSave_partialapproval Sql:" + sqlupdate.Replace("'", "|").Replace("'", "|"));
                }
            }
            sqlupdate = "update invoice  set OpTag = 1  where amount+tip <>0 and   InvoiceID = " + invoiceId + "";
            // The auth code and the OpTag update are handed to SureInvoiceOpTag together.
            CNN.SureInvoiceOpTag(invoiceId, authcode, sqlupdate);
            db100.Mysqlconn.Close();
            db100.Mysqlconn.Dispose();
            db100 = null;

            countFee();
            //9.7.2010 for Paid amount only
            if (CNN.getOrderFinish(OrderID) != 1 || EditDirectPay) DirectPay = true;
            bool blupdate = false;
            blupdate = updateOrderData(paymentamount + invoiceTip);
            // If the first save reports failure it is tried once more and the second result is
            // ignored. A successful save is followed by UpdateCreditInfo.
            if (!CreditFunction.SaveCreditInfo(myCredSaleInfoNFC))
            {
                 CreditFunction.SaveCreditInfo(myCredSaleInfoNFC);
            }
            else
            {
                CreditFunction.UpdateCreditInfo(myCredSaleInfoNFC);
            }
            myCredSaleInfoNFC = null;
            if (blupdate)
            {
                // The unpaid box drops by what was actually recorded, which after a partial
                // approval is the approved sum. With display type 0 the pole display is reset to
                // the store name and "Thank You".
                txtUnPaid.Text = Common.Globals.StringFormat(Convert.ToDouble(txtUnPaid.Text) - paymentamount - invoiceTip, "0.00");
                if (CNN.intConfig("customerdisplayType") == 0)
                {
                    CNN.setcustomerdisplay("\u001B@\r" + Common.Globals.rdstr(CNN.resname, 20) + "\r" + "Thank You          ");
                }
            }
            else
            {
                // The invoice and credit record are already written at this point; only the
                // receipt and the following steps are skipped.
                return false;
            }
            PrintCreditReceipt(invoiceId, CreditHolder);
            if (CNN.boolConfig("PrintCheckAfterNFCReceiptInPayOrderAlone") && ComeFromPayOrder) PrintOrderCheck(invoiceId);
            DirectPay = false;
            // Example: 50 requested and 30 approved shows "Partial Approval:$30" and
            // "Unpaid:$20.00". btnPay_Click is then called so the pay buttons return to their
            // paying state for the remaining balance.
            if (partialapproval > 0.01)
            {
                partial_pay = true;
                //如果支付金额小于等于刷卡之前的设置金额
                frmShowMess frmshow9 = new frmShowMess(CNN.OrdertypesEn[OrderType] + " #" + CNN.getTodaysID(OrderID) + "\r\n" + "Partial Approval:$" + partialapproval + "\r\nUnpaid:$" + Common.Globals.StringFormat(inputpaid - partialapproval, "0.00"), 9999,28);
                frmshow9.ShowDialog();
                frmshow9.Dispose();
                btnPay_Click(null, null);//让收银状态的按钮，如支付按钮保持原状态。
            }
            return true;
        }

        /// <summary>
        /// Adds pAmount to orders.paidamount and reads the row back. When paid exceeds the total
        /// minus a one-cent tolerance, it sets paystatus to 1 and deletes the order's orderntable
        /// rows. Returns false for OrderID -1 or after any exception, which is also shown in a
        /// dialog.
        /// </summary>
        private bool updateOrderData(double pAmount)
        {
            if (OrderID == -1) return false;
            MyDBC mydb2 = new MyDBC();
            Try_Insert_Order(mydb2);
            bool bflag = true;
            string strsql2;
            strsql2 = "update  orders set  paidamount=paidamount+" + pAmount.ToString() + "  where OrderID= " + OrderID;
            try
            {
                mydb2.UpdateDB(mydb2.Mysqlconn, strsql2, null);
                //Pay amount check...
                strsql2 = "select * from  orders where  OrderID= " + OrderID;
                DataTable dt2 = new DataTable();
                mydb2.TableFill(mydb2.Mysqlconn, strsql2, ref dt2);
                if (dt2.Rows.Count > 0)
                {
                    DataRow drorder1 = dt2.Rows[0];
                    // The total is subtotal + Tax - Discount - couponTotal + dcharge +
                    // othercharge. Example: total 42.50 and paidamount 42.50 passes because 42.50
                    // > 42.49, while 42.48 does not.
                    if (Convert.ToDouble(drorder1["paidamount"]) > 
                        Convert.ToDouble(drorder1["subtotal"]) + Convert.ToDouble(drorder1["Tax"]) - Convert.ToDouble(drorder1["Discount"]) - Convert.ToDouble(drorder1["couponTotal"])+Convert.ToDouble(drorder1["dcharge"])+Convert.ToDouble(drorder1["othercharge"])-0.01)//支付额
                    {
                        // This changes only the local DataTable copy. The UPDATE below is what
                        // sets paystatus in the database.
                        drorder1["paystatus"] = true;
                        drorder1.AcceptChanges();
                        //update paystatus ...
                        strsql2 = "update  orders set paystatus=1 where OrderID=" + OrderID;
                        mydb2.UpdateDB(mydb2.Mysqlconn, strsql2, null);
                        //删除未上菜表
                        strsql2 = "delete from orderntable   where OrderID=" + OrderID;
                        mydb2.UpdateDB(mydb2.Mysqlconn, strsql2, null);
                    }
                }
                else
                {
                    GlobalFunctions.TestLog("No Rows for Order:" + strsql2);
                }
            }
            catch (Exception eUpdateOrders)
            {
                GlobalFunctions.TestLog("Update Order Error..." + eUpdateOrders.Message);
                GlobalFunctions.TestLog("Update Order Error..." + strsql2);
                frmShowMess frm100 = new frmShowMess("Update Order Error..." + eUpdateOrders.Message, true);//后台出错
                frm100.ShowDialog();
                frm100.Dispose();
                bflag = false;
            }
            // The connection is closed on both the success path and the exception path.
            mydb2.Mysqlconn.Close();
            mydb2.Mysqlconn.Dispose();
            mydb2 = null;
            return bflag;
        }

        /// <summary>
        /// Computes change as input minus unpaid and labels it. A negative value is "Rest";
        /// otherwise it is "Tip" when a card type is selected and "Change" for other payment types.
        /// Example: unpaid 20, input 25 with Visa gives Tip 5.00.
        /// </summary>
        private void txtinput_TextChanged(object sender, System.EventArgs e)
        {
            string strInput;
            double dblChange;
            string tagType;
            strInput = txtinput.Text.Trim() == "" ? "0" : txtinput.Text.Trim();
            // A lone "." is replaced by "0", which fires this handler again with a value that
            // parses.
            if (strInput == ".")
            {
                txtinput.Text = "0";
            }
            else
            {
                dblChange = Convert.ToDouble(strInput) - Convert.ToDouble(txtUnPaid.Text);
                txtchange.Text = Common.Globals.StringFormat(dblChange, "0.00");
                tagType = "Change";
                if (dblChange < 0)
                {
                    lbchange.Text = CNN.funcLang("Rest");
                    tagType = "Rest";//汉化
                }
                else if (rdvisa.Checked == true ||
                    rdMaster.Checked == true ||
                    rdAm.Checked == true ||
                    rdDis.Checked == true)
                {
                    lbchange.Text = CNN.funcLang("Tip");//汉化
                    tagType = "Tip";//汉化
                }
                else
                {
                    lbchange.Text = CNN.funcLang(
                        "Change");//汉化
                    tagType = "Change";//汉化
                }
                // For both LED display types, display code "0" is used for a zero input, "2" when
                // the input equals the unpaid amount and "3" otherwise.
                if (CNN.intConfig("customerdisplayType") == 2)
                {
                    //设置显示Led1
                    if (Convert.ToDouble(strInput) == 0)
                    {
                        CNN.CustomerDisplayLED2("", "0");
                    }
                    else
                    {
                        if (Convert.ToDouble(strInput) == Convert.ToDouble(txtUnPaid.Text))
                        {
                            CNN.CustomerDisplayLED2(Common.Globals.StringFormat(Convert.ToDouble(strInput), "0.00"), "2");
                        }
                        else
                        {
                            CNN.CustomerDisplayLED2(Common.Globals.StringFormat(Convert.ToDouble(strInput), "0.00"), "3");
                        }
                    }
                }
                else if (CNN.intConfig("customerdisplayType") == 1)
                {
                    //设置显示Led1
                    if (Convert.ToDouble(strInput) == 0)
                    {
                        CNN.CustomerDisplayLED1("", "0");
                    }
                    else
                    {
                        if (Convert.ToDouble(strInput) == Convert.ToDouble(txtUnPaid.Text))
                        {
                            CNN.CustomerDisplayLED1(Common.Globals.StringFormat(Convert.ToDouble(strInput), "0.00"), "2");
                        }
                        else
                        {
                            CNN.CustomerDisplayLED1(Common.Globals.StringFormat(Convert.ToDouble(strInput), "0.00"), "3");
                        }
                    }
                }
                else
                {
                    //设置显示Led2
                    CNN.setcustomerdisplay("\u001B@\r" +
                        "Amount:" + txtUnPaid.Text + " " +
                        "Payment:" + strInput + "\r" +
                        tagType + ":" + txtchange.Text
                        );
                }
            }

        }

        /// <summary>
        /// The object parameter is cast to DisplayData. The unpaid amount and the input amount are
        /// each sent after a form feed, each followed by its own ESC "s" command. The change line
        /// is sent only when the tag is "Change" and the change isn't "0.00".
        /// </summary>
        public void DisplayLED(object led_Data)
        {
                DisplayData ddt=(DisplayData)led_Data;
                CNN.setcustomerdisplay("\u000C" + txtUnPaid.Text);
                CNN.setcustomerdisplay("\u001B" + "s2");

                CNN.setcustomerdisplay("\u000C" + ddt.inputAmount);
                CNN.setcustomerdisplay("\u001B" + "s3");
                if (ddt.changeTag == "Change" && txtchange.Text != "0.00")
                {
                    CNN.setcustomerdisplay("\u000C" + txtchange.Text);
                    CNN.setcustomerdisplay("\u001B" + "s4");
                }
        }


        /// <summary>
        /// Appends a priced row with DishID "999999", quantity 1, taxable, marked clicked. Its
        /// indexs is one more than the last row in the default view's order, or 1 when the view is
        /// empty; for example, a last indexs of 7 gives 8. Always returns 1.
        /// </summary>
        internal int AddQuickDish(double price)
        {
            
            DataRow thisrow;
            int _MaxNum;
            DataView dstemp = OrderDetailDataTable.DefaultView;
            if (dstemp.Count == 0)
            {
                _MaxNum = 1;
            }
            else
            {
                DataRowView drvmax = dstemp[dstemp.Count - 1];
                int _indexs = Convert.ToInt32(drvmax["indexs"]);
                _MaxNum = _indexs + 1;
            }
            thisrow = OrderDetailDataTable.NewRow();
            ClearFlag();
            #region Assign Value
            thisrow["quantity"] = 1;
            thisrow["indexs"] = _MaxNum;
            thisrow["OrderID"] = OrderID;
            thisrow["DishID"] = "999999";
            thisrow["fee"] = 0;
            thisrow["dishprice"] = price;
            thisrow["taxable"] = true;
            thisrow["finished"] = false;
            thisrow["deleted"] = false;
            thisrow["clicked"] = true;
            thisrow["freedish"] = false;
            thisrow["printseq"] = false;
            #endregion
            OrderDetailDataTable.Rows.Add(thisrow);
            // AcceptChanges marks the new row as unchanged before the list is redrawn.
            OrderDetailDataTable.AcceptChanges();
            ShowList();
            this.Update();
            CNN.customerdisplay(price, lbconclusion.Text, "Dish Price");
            return 1;
        }

        /// <summary>
        /// Adds the typed price as a quick row; a value that won't parse shows a message and stops.
        /// With rows present, unpaid is taken as the order total minus the paid amount read from
        /// the database rather than from the form.
        /// </summary>
        private void ButtonQuickCasherInput_Click(object sender, System.EventArgs e)
        {
            if (TextBoxQuickCasher.Text.Trim() != "")
            {
                try
                {
                    AddQuickDish(Convert.ToDouble(TextBoxQuickCasher.Text));
                    TextBoxQuickCasher.Clear();
                    TextBoxQuickCasher.Focus();
                }
                catch (FormatException)
                {
                    frmShowMess frm10 = new frmShowMess("Please enter valid data!");
                    frm10.ShowDialog();
                    frm10.Dispose();
                    TextBoxQuickCasher.Text = "";
                    TextBoxQuickCasher.Focus();
                    return;
                }
            }
            if (OrderDetailDataTable.Rows.Count == 0) return;
            //增加支付的稳定性 一次客户额外付了 1.6元相关问题。　2008.10.28
            double paidedamounttemp = CNN.getOrderPaidAmount(OrderID);
            double unpaidamounttemp = Convert.ToDouble(lbconclusion.Text) - paidedamounttemp;
            // The payment type is chosen from config: card when AutoAddCcChargeWhenOrder is set,
            // the payment type prompt when MustChoicePaymentTypeBeforePay is set, and cash
            // otherwise. The full unpaid amount is then confirmed with a receipt.
            if (unpaidamounttemp > 0.001)
            {
                txtUnPaid.Text = Common.Globals.StringFormat(unpaidamounttemp, "0.00");
                txtinput.Text = txtUnPaid.Text;
                if (CNN.boolConfig("AutoAddCcChargeWhenOrder"))//2009.08.26
                {
                    rdvisa.Checked = true;
                    setPayType(rdvisa, 1);
                }
                else
                {
                    if (CNN.boolConfig("MustChoicePaymentTypeBeforePay"))
                    {
                        InitPayType();
                    }
                    else
                    {
                        rdCash.Checked = true;
                        setPayType(rdCash, 5);
                    }
                }
                chkReceipt.Checked = true;
                bnconfirm_Click(sender, e);
            }
            else
            {
                frmShowMess frm0 = new frmShowMess("This Order is Paided.", 5);
                frm0.ShowDialog();
                frm0.Dispose();
            }
        }

        /// <summary>
        /// True only when every row in the default view is finished. An empty view returns true.
        /// </summary>
        public bool IfFinished()
        {
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; ++i)
            {
                if (!CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["finished"]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True as soon as any row in the default view is marked deleted. An empty view returns
        /// false.
        /// </summary>
        public bool IfNeedVoid()
        {
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; ++i)
            {
                if (CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["deleted"]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when some deleted row does not have IsSendAll set.
        /// </summary>
        public bool IfVoidSend()
        {//2008.07.24
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; ++i)
            {
                if (CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["deleted"]) && !CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["IsSendAll"]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts the rows in the default view whose SplitID equals SubSplitID.
        /// </summary>
        public int getDetailSplitNum(int SubSplitID)
        {
            int count = 0;
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; ++i)
            {
                if (Convert.ToInt32(OrderDetailDataTable.DefaultView[i]["SplitID"]) == SubSplitID) count++;
            }
            return count;
        }

        private void lblDelievery_Click(object sender, System.EventArgs e)
        {
            
            //如果是收银那种情况，就用支付额-dcharge 得到dbcharge的支付前值；
            //如果是编辑状态，就拿input的值-dcharge 就得到dcharge的以前值；
            //注意:dcharge变化是，input的Visiable是True.
            if (OrderID > 0)
            {
                // A paid order can't be changed when PaidedOrderNotModify is on. This reads row 0
                // of CNN.ordertable as the current order.
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    frmShowMess frmshow111 = new frmShowMess("This Order is Paided!",5);
                    frmshow111.ShowDialog();
                    frmshow111.Dispose();
                    return;
                }
            }
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            // Delivery fees are allowed for order type 0, for any type when
            // AllOrderTypeCanAddDcharge is on, or when the type's number appears in the
            // OrderTypeCanAddDcharge string.
            if (CNN.boolConfig("AllOrderTypeCanAddDcharge") || OrderType == 0 || CNN.config("OrderTypeCanAddDcharge").IndexOf(OrderType.ToString()) != -1)//2009.08.27
            {
                string sinput=txtinput.Text; 
                // When the typed input differs from the unpaid amount, the input is later shifted
                // by the fee change instead of being left alone. Example: input 30, unpaid 40, fee
                // changed from 3 to 5 gives input 32.
                bool needReCalculateInput = !(Convert.ToDouble(sinput) == Convert.ToDouble(txtUnPaid.Text));
                double previousdcharge=dcharge;
                frmNumInput frm = new frmNumInput();
                frm.showTitle = "Enter delivery fee:";
                // Uses the translated label for the delivery charge in the dialog title when the
                // translation table has one.
                DataRow drfind = CNN.DtLang.Rows.Find("Deli charge");//从英文到中文，因为此位置一致中文和英文不一样
                if (drfind != null)
                {
                    if (drfind["EnTxt"].ToString() != "Deli charge")
                        frm.showTitle = "Enter " + drfind["EnTxt"].ToString() + ":";
                }
                frm.IsShowDot = true;
                frm.value = lblDelievery.Text;
                frm.ShowDialog();
                if (frm.status)
                {
                    EditSuatu = true;
                    string feeText = frm.value.Trim();
                    // An empty entry sets the fee to 0. For a known customer (cid not -1) a new
                    // value is also stored as that customer's default fee.
                    dcharge = (feeText == "" ? 0 : Convert.ToDouble(feeText));
                    inputdcharge = dcharge;
                    boolIndchar = true;
                    //2011/10/11:save as the Customer's dcharge
                    if (!(cid == -1))//cnn.cid == -1 is cid init value.
                    {
                        if (!(inputdcharge == CNN.getCustomerDcharge(cid)))
                        {
                            CNN.saveCustomerDcharge(cid, inputdcharge);
                        }
                    }
                    
                    ShowPrice();
                    setUnpaid();
                    
                    if (needReCalculateInput)
                    {
                        txtinput.Text = System.Convert.ToString(
                            System.Convert.ToDouble(sinput) + dcharge - previousdcharge);
                    }
                }
                frm.Dispose();
            }
            else//No Allow
            {
			    frmShowMess frm1 = new frmShowMess("NOT Delivery Order,No Delivery Fee.",5);
                frm1.ShowDialog();
                frm1.Dispose();
            }


        }

        /// <summary>
        /// When TipNeedManagePassword is on, a manager login is required. Paid-order protection is
        /// the same as for the delivery fee. Nothing happens when PayableSum is 0.01 or less.
        /// </summary>
        private void lblTipDel_Click(object sender, System.EventArgs e)
        {
            if (CNN.boolConfig("TipNeedManagePassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin())//password
                {
                    return ;
                }
            }
            //如果是收银那种情况，就用支付额-dcharge 得到dbcharge的支付前值；
            //如果是编辑状态，就拿input的值-dcharge 就得到dcharge的以前值；
            //注意:dcharge变化是，input的Visiable是True.
            if (OrderID > 0)
            {
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    frmShowMess frmshow = new frmShowMess("This Order is Paided!",5);
                    frmshow.ShowDialog();
                    frmshow.Dispose();
                    return;
                }
            }
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            if (PayableSum <= 0.01)
            {
                return;
            }
            string sinput = txtinput.Text;
            bool needReCalculateInput = !(Convert.ToDouble(sinput) == Convert.ToDouble(txtUnPaid.Text));//由金额变化导致支付和需要支付不等，需要重新计算。
            frmTipRate frm = new frmTipRate();

            //如果是追加，缺省小费均为0.
            if (CNN.boolConfig("PayTipOneByOneForMulitPay"))
            {
                // With PayTipOneByOneForMulitPay on, the dialog opens at 0 so that the entry is
                // added to the tip already shown rather than replacing it.
                frm.value ="0";
            }
            else
            {
                frm.value = lblTipDel.Text;
            }
            double previouspayment=Convert.ToDouble(txtinput.Text);
            double previousInputTip = Convert.ToDouble(lblTipDel.Text);
            frm.ShowDialog();
            if (frm.status)
            {
                EditSuatu = true;
                // resetTip restores the tip to the total already on the order's invoices. _Tip is
                // then that amount as a percentage of PayableSum + dcharge.
                if (frm.resetTip)//恢复小费为指定值
                {
                    dGratuity = CNN.getOrderInvoiceTip(OrderID);
                    if (PayableSum + dcharge > 0)
                    {
                        _Tip=dGratuity/(PayableSum + dcharge)*100;
                    }
                }
                else
                {
                    string tipText = frm.value.Trim();
                    double dResult = tipText == "" ? 0 : Convert.ToDouble(tipText);

                    // An amount entry sets the tip directly, or adds it to the previous tip in
                    // one-by-one mode, and stores the matching percentage. Example: PayableSum 40,
                    // dcharge 5, amount 9 gives _Tip 20.
                    if (frm.ByAmount)
                    {
                        dGratuity = dResult;
                        if (CNN.boolConfig("PayTipOneByOneForMulitPay")) dGratuity = dResult + previousInputTip;
                        if (PayableSum + dcharge > 0)
                        {
                            _Tip = dGratuity / (PayableSum + dcharge) * 100;
                        }
                    }
                    else
                    {
                        // A percent entry is applied to PayableSum + dcharge, plus tax when
                        // TipPercentIncludeTax is on. Example: 40 + 5 at 10% gives 4.50. In
                        // one-by-one mode the percentage is applied to the payment typed before
                        // the dialog and added to the previous tip.
                        if (CNN.boolConfig("TipPercentIncludeTax"))
                        {
                            dGratuity = (PayableSum + taxamount + dcharge) * dResult / 100;
                            if (CNN.boolConfig("PayTipOneByOneForMulitPay")) dGratuity = previousInputTip + (previouspayment + taxamount) * dResult / 100;
                        }
                        else
                        {
                            dGratuity = (PayableSum + dcharge) * dResult / 100;
                            if (CNN.boolConfig("PayTipOneByOneForMulitPay")) dGratuity = previousInputTip + (previouspayment) * dResult / 100;
                        }
                        _Tip = dResult;
                    }
                }
                //小球算注意，不要再算TAX里面
                ShowPrice();
                setUnpaid();
                // After the totals are recalculated, the input moves by the change in the tip
                // label. Example: input 20 with the tip going from 2 to 5 gives 23.00. If the
                // input already differed from unpaid, the step below overwrites this value with
                // the same shift applied to the input text saved before the dialog.
                if (CNN.boolConfig("PayTipOneByOneForMulitPay")) txtinput.Text = Common.Globals.StringFormat(previouspayment + Convert.ToDouble(lblTipDel.Text) - previousInputTip, "0.00");
                //recalculate!!
                if (needReCalculateInput)
                {
                    txtinput.Text = System.Convert.ToString(
                        System.Convert.ToDouble(sinput) 
                        + Convert.ToDouble(lblTipDel.Text) 
                        - previousInputTip);
                }
               
            }
            frm.Dispose();
        }
    }
}
