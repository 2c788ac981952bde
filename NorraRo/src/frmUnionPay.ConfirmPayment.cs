/*
 * Settles a group of combined orders (the orderTable rows whose isUnion is nonzero) from a payment
 * form. The tip, discount and tax buttons change pending adjustments and call showreciept, then
 * put back an amount the user had typed if it differed from the unpaid balance. bnconfirm_Click
 * checks logins and balance rules, then calls makepayment, which may open the cash drawer, sends
 * the payment down a card, gift card or cash path and, on success, updates VIP points and other
 * charges. updateOrderData splits a paid amount across the combined orders in row order, writes
 * each to the database and marks an order paid once it is covered. The text boxes txtinput,
 * txtUnPaid and txtchange, along with PreGratuity, PreDiscount, tipAmt and orderTable, are the
 * state these methods share.
 */
using Common;
using MySql.Data.MySqlClient;
using LanriRo;
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using static NorraRo.VIPCardService;

namespace NorraRo
{
    public partial class frmUnionPay : Form
    {
        /// <summary>
        /// The argument must be a DisplayData or the cast throws InvalidCastException. The method
        /// shows the unpaid amount, then the entered amount, then maybe the change, with one-second
        /// Thread.Sleep pauses that block the calling thread for up to two seconds.
        /// </summary>
        public void DisplayLED(object led_Data)
        {
            DisplayData data = (DisplayData)led_Data;
            CNN.CustomerDisplayLED1(txtUnPaid.Text, "2");
            Thread.Sleep(1000);
            CNN.CustomerDisplayLED1(data.inputAmount, "3");
            // The test compares text, so only the exact string 0.00 suppresses the change display.
            if (data.changeTag == "Change" && txtchange.Text != "0.00")
            {
                Thread.Sleep(1000);
                CNN.CustomerDisplayLED1(txtchange.Text, "4");
            }
        }

        private void btNoTax_Click(object sender, EventArgs e)
        {
            chktaxable.Checked = !chktaxable.Checked;
            string inputAmount = txtinput.Text;
            // Compared before showreciept runs, so the typed amount can be restored afterwards. It
            // is restored only when it differed from the balance; otherwise whatever showreciept
            // leaves in the box stands.
            bool overflag = Convert.ToDouble(inputAmount) != Convert.ToDouble(txtUnPaid.Text);

            showreciept();

            if (overflag)
            {
                txtinput.Text = inputAmount;
            }
        }

        private void btnTip_Click(object sender, EventArgs e)
        {
            // Totals of 0.01 or less allow no tip.
            if (AllOrderTotal <= 0.01)
            {
                return;
            }

            if (CNN.boolConfig("TipNeedManagePassword"))
            {
                // CNN.isLogin is cleared before the manager login is asked for.
                CNN.isLogin = false;

                if (!LoginLib.SuperLogin())
                {
                    return;
                }
            }

            string inputAmount = txtinput.Text;
            bool overflag = Convert.ToDouble(inputAmount) != Convert.ToDouble(txtUnPaid.Text);
            frmTipRate frmTipRate = new frmTipRate();
            frmTipRate.value = "0";
            // Input and tip are captured before the dialog, so the per-payment mode can later swap
            // the old tip for the new one inside the entered amount.
            var dInputAmount = Convert.ToDouble(txtinput.Text);
            var dTipAmount = tipAmt;
            frmTipRate.ShowDialog();
            if (frmTipRate.status)
            {
                if (frmTipRate.resetTip)
                {
                    // Reloads the tip stored for the first combined order. rows[0] throws
                    // IndexOutOfRangeException if no row has isUnion set.
                    DataRow[] rows = orderTable.Select(" isUnion <> 0 ");
                    var orderId = Convert.ToInt32(rows[0]["OrderID"]);
                    PreGratuity
                       = CNN.getOrderInvoiceTip(orderId);
                }
                else
                {
                    string tmp = frmTipRate.value.Trim();
                    // A blank value counts as zero.
                    double tmpamount = (tmp == "" ? 0 : Convert.ToDouble(tmp));
                    if (frmTipRate.ByAmount)
                    {
                        // Fixed-amount tip. In per-payment mode it is added to the tip already
                        // held, e.g. 5 on top of tipAmt 3 gives 8.
                        PreGratuity = tmpamount;
                        if (CNN.boolConfig("PayTipOneByOneForMulitPay"))
                            PreGratuity = tmpamount + tipAmt;
                    }
                    else
                    {
                        // A percentage of the whole total, e.g. 15 on 80.00 gives 12. In
                        // per-payment mode the rate applies only to the entered amount: input 40,
                        // tipAmt 2 and 15 give 2 + 6 = 8.
                        PreGratuity = AllOrderTotal * tmpamount / 100;
                        if (CNN.boolConfig("PayTipOneByOneForMulitPay"))
                            PreGratuity = tipAmt + dInputAmount*tmpamount/100;
                    }
                }
            }
            // If the dialog was cancelled, PreGratuity stays as it was, but the receipt is still
            // rebuilt.
            frmTipRate.Dispose();

            showreciept();

            if (overflag)
            {
                // A typed amount grows by the whole PreGratuity, e.g. 30 + 8 = 38, with no
                // two-decimal formatting.
                txtinput.Text = Convert.ToString(Convert.ToDouble(inputAmount) + PreGratuity);
            }

            // Per-payment mode overrides the line above whatever overflag was: input 50 with old
            // tip 5 and new tip 8 gives 53.00.
            if (CNN.boolConfig("PayTipOneByOneForMulitPay"))
                txtinput.Text = Globals.StringFormat(dInputAmount + PreGratuity - dTipAmount, "0.00");
        }

        private void bnDiscount_Click(object sender, EventArgs e)
        {
            // Same guard and restore pattern as the tip button, but the typed amount is restored
            // unchanged.
            if (AllOrderTotal <= 0.01)
            {
                return;
            }

            if (CNN.boolConfig("ManagerToDiscount"))
            {
                if (!LoginLib.SuperLogin())
                {
                    return;
                }
            }

            string inputAmount = txtinput.Text;
            bool overflag = Convert.ToDouble(inputAmount) != Convert.ToDouble(txtUnPaid.Text);

            frmDiscount frmDiscount = new frmDiscount();
            frmDiscount.value = "0";
            // Only the discountable part is offered: a total of 100 with 20 not discountable gives
            // 80, so 10 percent yields PreDiscount 8.
            frmDiscount.totalAmount = AllOrderTotal - NotDiscountAmount;
            frmDiscount.ShowDialog();
            if (frmDiscount.status)
            {
                string tmp = frmDiscount.value.Trim();
                double tmpamount = (tmp == "" ? 0 : Convert.ToDouble(tmp));

                if (frmDiscount.ByAmount)
                {
                    PreDiscount = tmpamount;
                }
                else
                {
                    PreDiscount = frmDiscount.totalAmount * tmpamount / 100;
                }
            }
            frmDiscount.Dispose();

            showreciept();

            if (overflag)
            {
                txtinput.Text = inputAmount;
            }
        }

        private void bnconfirm_Click(object sender, EventArgs e)
        {
            // payenable is false while makepayment runs, so a second click in that window does
            // nothing.
            if (payenable == false)
                return;

            // Login is required only when AppEdition is positive and either the cash boss-password
            // rule applies or cashier passwords are required (the cashier is not logged in, or a
            // password is set for each payment).
            if (CNN.intConfig("AppEdition") > 0 && ((CNN.boolConfig("BossPasswordForCashPay") && paymenttype == 5)
                || (CNN.boolConfig("RequiredPasswordForCashier") && (!GlobalConstants.blnCashierLogin || CNN.boolConfig("PasswordForEachPay")))))
            {
                int[] result;
                if (CNN.boolConfig("CashierAndManagerForCashPay") && paymenttype == 5)
                {
                    result = new int[2];
                    // The result holds an ID and a level. -1 in either slot aborts, and only
                    // manager or boss levels may take this payment.
                    result = LoginLib.WaiterLogin();
                    if ((result[1] == -1) || (result[0] == -1)) return;
                    if ((result[1] != (int)LevelType.LEVELMANAGER) && (result[1] != (int)LevelType.LEVELBOSS)) return;
                    GlobalConstants.CurrentCashierID = result[0];
                }
                else if (CNN.boolConfig("BossPasswordForCashPay") && paymenttype == 5)
                {
                    if (!LoginLib.BossPass()) return;
                    // A boss-password approval records cashier ID 0.
                    GlobalConstants.CurrentCashierID = 0;
                }
                else
                {
                    GlobalConstants.CurrentCashierID = LoginLib.CashierGetloginID();
                    if (GlobalConstants.CurrentCashierID == -1) return;
                }
            }
           
            // A blank input is treated as 0.
            string tmp = ((txtinput.Text.Trim() == "") ? "0" : txtinput.Text.Trim());
            double UnPaidValue = Convert.ToDouble(txtUnPaid.Text);

            frmShowMess fsm;
            // A positive payment is refused once the balance is 0 or less.
            if (UnPaidValue <= 0 && Convert.ToDouble(tmp) > 0)
            {
                fsm = new frmShowMess("You can NOT PAY for this order because the balance is 0.\n You must void this order before you pay again.", 5);
                fsm.ShowDialog();
                fsm.Dispose();
                return;
            }
            // Paying exactly zero against a zero balance needs the PayForZero setting.
            if (UnPaidValue == 0 && Convert.ToDouble(tmp) == 0)
            {
                if (!CNN.boolConfig("PayForZero"))
                {
                    fsm = new frmShowMess("You can NOT PAY for  0.", 5);
                    fsm.ShowDialog();
                    fsm.Dispose();
                    return;
                }
            }

            // Terminal card payment can require an account number. Dots and spaces are removed,
            // and fewer than two characters (including a cancelled dialog, which leaves "") aborts
            // before anything is locked.
            if (CNN.boolConfig("TerminalPayWithAcctNo") && chkTerminalPay.Checked && paymenttype < 5)
            {
                TermPayAcctNo = "";
                var frmNumInput = new frmNumInput();
                frmNumInput.showTitle = "Enter Credit Card Account Number:";
                frmNumInput.IsShowDot = false;
                frmNumInput.value = "";
                frmNumInput.ShowDialog();
                if (frmNumInput.status)
                {
                    TermPayAcctNo = frmNumInput.value.Trim();
                    TermPayAcctNo = TermPayAcctNo.Replace(".", "").Replace(" ", "");
                }
                frmNumInput.Dispose();
                if (TermPayAcctNo.Length < 2)
                    return;
            }
            // The re-entry flag and the button are both turned off during makepayment. The button
            // is turned back on only after the change dialog.
            payenable = false;
            bnconfirm.Enabled = false;

            makepayment();
            payenable = true;

            // Change is shown only for cash, when the label reads the localized "Change" and the
            // change is above 0.001.
            if (paymenttype == (int)PayType.Cash && this.lbchange.Text == CNN.funcLang("Change") && Convert.ToDouble(txtchange.Text) > 0.001)
            {
                if (CNN.intConfig("customerdisplayType") == 2)
                {
                    CNN.CustomerDisplayLED2(txtchange.Text, "4");
                }
                else if (CNN.intConfig("customerdisplayType") == 1)
                {
                    CNN.CustomerDisplayLED1(txtchange.Text, "4");
                }
                else
                {
                    // Any other display type gets a plain text line through setcustomerdisplay.
                    CNN.setcustomerdisplay("\x001B@" + "\r" + "Change:" + txtchange.Text);
                }

                frmShowMess frmShowMess = new frmShowMess(CNN.funcLang("Pay") + ":" + txtinput.Text + "\r\n" + CNN.funcLang("Change") + ":" + txtchange.Text + "\r\n" + CNN.funcLang("Pay") + " " + CNN.funcLang("Success") + " .");
                frmShowMess.ShowDialog();
                frmShowMess.Dispose();

                // The LED change line is blanked after the user closes the message.
                if (CNN.intConfig("customerdisplayType") == 1)
                {
                    CNN.CustomerDisplayLED1("", "4");
                }
                if (CNN.intConfig("customerdisplayType") == 2)
                {
                    CNN.CustomerDisplayLED2("", "4");
                }
            }

            bnconfirm.Enabled = true;
            // Read after makepayment and compared with UnPaidValue, which was taken before it, to
            // tell whether anything was paid.
            double RemainValue = Convert.ToDouble(txtUnPaid.Text);

            // The VIP number and any coupon are cleared after every attempt that reaches
            // makepayment.
            vipno.Text = "";

            if (chkCoupon.Checked)
            {
                CurrentCouponAmount = 0;
                chkCoupon.Checked = false;
                chkCoupon.Text = "Coupon";
            }

            if (RemainValue < 0.01)
            {
                // Below one cent the balance counts as settled and the form is disposed.
                this.Dispose();
            }
            else
            {
                // After a partial payment, the input resets to the new balance and the tip and
                // per-row pending adjustments are zeroed so the next payment does not apply them
                // again. AcceptChanges commits these in-memory edits. If the balance did not move,
                // pending adjustments are kept.
                if (UnPaidValue != RemainValue)
                {
                    txtinput.Text = txtUnPaid.Text;
                    txtchange.Text = "0.00";
                    PreGratuity = 0;
                    tipAmt = 0;

                    DataRow[] rows = orderTable.Select(" isUnion <> 0 ");
                    if (rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            row["PreDiscount"] = 0;
                            row["PreGratuity"] = 0;
                        }

                        orderTable.AcceptChanges();
                    }
                }
            }
        }

        public void makepayment()
        {
            bool flag = false;
            bool cashflag = false;

            // On card types 1 to 4, any overpayment becomes tip: unpaid 40 and input 45 with
            // tipAmt 0 give PreGratuity 5. After the receipt is rebuilt, input and unpaid both
            // read 45 and change 0.
            if (paymenttype >= 1 && paymenttype <= 4 && Convert.ToDouble(txtchange.Text) > 0.009)
            {
                PreGratuity = Convert.ToDouble(txtchange.Text) + tipAmt;
                string oldinput = txtinput.Text;
                showreciept();
                txtinput.Text = oldinput;
                txtUnPaid.Text = oldinput;
                txtchange.Text = "0";
            }

            // Each of types 1 to 6 opens the drawer only when its own setting is on. cashflag
            // records the opening for the cashier log below.
            switch (paymenttype)
            {
                case 1:
                    if (CNN.boolConfig("OpenVisa"))
                    {
                        CNN.opencashdrawer();
                        cashflag = true;
                    }
                    break;

                case 2:
                    if (CNN.boolConfig("OpenMast"))
                    {
                        CNN.opencashdrawer();
                        cashflag = true;
                    }
                    break;

                case 3:
                    if (CNN.boolConfig("OpenAE"))
                    {
                        CNN.opencashdrawer();
                        cashflag = true;
                    }
                    break;

                case 4:
                    if (CNN.boolConfig("OpenDis"))
                    {
                        CNN.opencashdrawer();
                        cashflag = true;
                    }
                    break;

                case 5:
                    if (CNN.boolConfig("OpenCash"))
                    {
                        CNN.opencashdrawer();
                        cashflag = true;
                    }
                    break;

                case 6:
                    if (CNN.boolConfig("OpenGift"))
                    {
                        CNN.opencashdrawer();
                        cashflag = true;
                    }
                    break;
            }

            if (paymenttype == (int)PayType.Cash)
            {
                flag = makeCashPayment();
            }
            else if (paymenttype == (int)PayType.GiftCard)
            {
                double giftAmount;
                // In gift-card-as-payment-type mode the card is not checked; it goes through the
                // cash routine.
                if (CNN.boolConfig("EnableGiftCardForPaymentTypeOnly"))
                {
                    flag = makeCashPayment();
                }
                else if (!double.TryParse(txtinput.Text, out giftAmount))
                {
                    frmShowMess numMess = new frmShowMess("NUM ERROR");
                    numMess.ShowDialog();
                    numMess.Dispose();
                }
                else
                {
                    // Adding 0.0001 before rounding stops binary error from rounding down: 12.345
                    // is held as 12.34499…, and with the offset it rounds to 12.35.
                    frmShowPayWin win = new frmShowPayWin(Math.Round(giftAmount + 0.0001, 2));
                    win.ShowDialog();
                    if (win.GetCardValid())
                    {
                        // The amount the card can cover replaces the typed amount before the
                        // payment is recorded, and the card number is kept for it.
                        txtinput.Text = win.GetValidAmount().ToString();
                        this.mGiftCardNo = win.GetGiftNo();
                        flag = makeCashPayment();
                    }
                    win.Dispose();
                }
            }
            else if (CNN.boolConfig("creditcardpayment") && !chkTerminalPay.Checked && paymenttype < (int)PayType.Cash)
            {
                // The integrated card path runs only when CreditAPI matches Credit. Otherwise flag
                // stays false and nothing is recorded.
                if (CNN.CreditAPI == (int)ApiType.Credit) flag = makeCreditCardPaymentNFC();
            }
            else
            {
                if (paymenttype < (int)PayType.Cash)
                {
                    GlobalFunctions.WriteDebugLog("Termial Pay Begin.");
                }
                // Terminal card payments and any other type are recorded through the cash routine.
                // Card types are wrapped in debug log lines.
                flag = makeCashPayment();

                if (paymenttype < (int)PayType.Cash)
                {
                    GlobalFunctions.WriteDebugLog("Termial Pay End.");
                }
            }

            // Points and other charges are updated only after a payment reported success.
            if (flag)
            {
                CNN.setcustomerdisplay("\x001B@" + Globals.rdstr(CNN.resname, 20) + "\r" + "Thank You");
                UpdateVIPInfo();
                UpdateOtherCharge();
            }

            if (cashflag)
            {
                try
                {
                    // Blank input or change is logged as zero.
                    string tmp = ((txtinput.Text.Trim() == "") ? "0" : txtinput.Text.Trim());
                    string Change = ((txtchange.Text.Trim().Length == 0) ? "0.00" : txtchange.Text.Trim());

                    DataRow[] rows = orderTable.Select(" isUnion <> 0 ");

                    int orderID = 0;
                    // orderID stays 0 unless more than one combined row exists.
                    if (rows.Length > 1)
                    {
                        orderID = Convert.ToInt32(rows[0]["orderid"].ToString());
                    }

                    // Any exception from the lookup or the log call is swallowed, so it cannot
                    // undo the payment.
                    CNN.cashierOpenlog(GlobalConstants.CurrentCashierID, orderID, Convert.ToDouble(tmp), Convert.ToDouble(Change));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs only when vipPoint.IsUpdate is set. Any exception ends it silently without a
        /// message.
        /// </summary>
        private void UpdateVIPInfo()
        {
            if (vipPoint.IsUpdate)
            {
                try
                {
                    int point = 0;
                    if (CNN.intConfig("VIPPointSetting") == (int)VipPointType.Point)
                    {
                        // A zero PointValue returns before the division, so no message is shown.
                        if (vipPoint.PointValue == 0)
                        {
                            return;
                        }

                        // Integer division: 250 / 100 gives 2 points. Other settings leave point
                        // at 0 but still show the message.
                        point = vipPoint.TotalValue / vipPoint.PointValue;
                    }
                    else if (CNN.intConfig("VIPPointSetting") == (int)VipPointType.RewardPoint || CNN.intConfig("VIPPointSetting") == (int)VipPointType.Amount)
                    {
                        point = vipPoint.TotalValue;
                    }

                    VIPCardService vipCardService = new VIPCardService(true);

                    if (VIPCardService.IsPoint)
                    {
                        // The card is written with the raw TotalValue, not the divided point
                        // figure.
                        vipCardService.SetCardPoint(vipPoint.CardNo, vipPoint.TotalValue);
                    }

                    string tmp = "You have Total (" + point.ToString() + ") Points in Card (#" + vipPoint.CardNo + ")";
                    frmShowMess fsm = new frmShowMess(tmp);
                    fsm.ShowDialog();
                    fsm.Dispose();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        private void UpdateOtherCharge()
        {
            // Works only when OtherChargeText is configured and the other-charge box is checked.
            // One connection serves every row and is closed after the loop.
            if ((CNN.config("OtherChargeText").Length > 0)
                && this.chOtherCharge.Checked)
            {
                DataRow[] rows = orderTable.Select(" isUnion <> 0 ");
                String sql = "";

                MyDBC mydb = null;
                mydb = new MyDBC();

                foreach (DataRow row in rows)
                {
                    int OrderID = System.Convert.ToInt32(row["OrderID"]);
                    // Rounded with the same 0.0001 offset used for gift amounts.
                    double OtherCharge = Math.Round(System.Convert.ToDouble(row["OtherCharge"]) + 0.0001, 2);

                    if (OtherCharge <= 0) // 小于等于0时重算
                    {
                        string SplitMode = CNN.SplitMode(OrderID);
                        string tSplitFrom = CNN.SplitFrom(OrderID);

                        // An order that was not split from another uses its own ID.
                        if (tSplitFrom == "")
                        {
                            tSplitFrom = OrderID.ToString();
                        }

                        int SplitNum = CNN.SplitNum(Convert.ToInt32(tSplitFrom)) + 1;
                        double tsub = Math.Round(System.Convert.ToDouble(row["Subtotal"]) + 0.0001, 2);
                        // Recomputed from the row's rounded subtotal and whether the order's split
                        // mode is "1", then written to the orders table.
                        OtherCharge = CalOtherCharge(tsub, SplitMode == "1", OrderID);

                        sql = "update  orders set OtherCharge = " + OtherCharge + "  where OrderID= " + OrderID;
                        mydb.UpdateDB(mydb.Mysqlconn, sql);
                    }
                }

                mydb.Mysqlconn.Close();
                mydb.Mysqlconn.Dispose();
                mydb = null;
            }
        }

        /// <summary>
        /// Builds a pipe-delimited ID list with pipes at both ends, e.g. |12|15|. With no combined
        /// rows it returns "|".
        /// </summary>
        private string unionOrders()
        {
            string unionID = "|";
            DataRow[] rows = orderTable.Select(" isUnion <> 0 ");

            foreach (DataRow row in rows)
            {
                unionID = unionID + row["OrderID"].ToString() + "|";
            }

            return unionID;
        }

        /// <summary>
        /// Stores the combined order list in the invoice's unionpay column.
        /// </summary>
        private void setUnionTag(int invoiceID)
        {
            MyDBC mydb = null;
            mydb = new MyDBC();

            string sql = "update invoice  set unionpay ='" + unionOrders() + "' where InvoiceID =" + invoiceID;
            mydb.UpdateDB(mydb.Mysqlconn, sql);

            mydb.Mysqlconn.Close();
            mydb.Mysqlconn.Dispose();
            mydb = null;
        }

        /// <summary>
        /// Spreads pAmount over the combined rows in Select order. Each row takes its outstanding
        /// balance, capped at what is left: 100 over balances of 60 and 70 pays 60 and then 40. It
        /// returns false if any row's update threw.
        /// </summary>
        private bool updateOrderData(double pAmount)
        {
            MyDBC mydb = null;
            mydb = new MyDBC();
            bool retValue = true;

            string sql = "";

            DataRow[] rows = orderTable.Select(" isUnion <> 0 ");
            double netValue = 0;

            string couponCodeStr = generateCouponCodeStr(CouponList);
            // Escaped for the single-quoted SQL literal. A null result concatenates as empty text.
            if (couponCodeStr != null) couponCodeStr = MySqlHelper.EscapeString(couponCodeStr);

            foreach (DataRow row in rows)
            {
                int OrderID = Convert.ToInt32(row["OrderID"]);

                // A checked tax box takes the untaxed route: tax is left out of the balance and
                // set to zero in the database.
                if (chktaxable.Checked)
                {
                    netValue = Convert.ToDouble(row["subtotal"]) - Convert.ToDouble(row["Discount"]) - Convert.ToDouble(row["PreDiscount"]) - Convert.ToDouble(row["PreCoupon"]) + Convert.ToDouble(row["dcharge"]) +
                               Convert.ToDouble(row["gratuity"]) + Convert.ToDouble(row["PreGratuity"]) + Convert.ToDouble(row["othercharge"]) - Convert.ToDouble(row["paidamount"]);

                    if (pAmount < netValue) netValue = pAmount;

                    // Folds pending gratuity and discount into the stored totals and adds the
                    // payment. couponTotal is replaced rather than added to.
                    sql = "update  orders set taxable = false ,Tax = 0.00000 ,Gratuity = Gratuity+" + row["PreGratuity"].ToString() + ",discount =  discount+" + row["PreDiscount"].ToString()
                          + ",couponTotal =  " + row["PreCoupon"].ToString() + ",couponCodes ='" + couponCodeStr + "',  paidamount=paidamount+" + netValue.ToString() + ",OtherCharge =" + row["othercharge"].ToString() + "  where OrderID= " + OrderID;
                }
                else
                {
                    netValue = Convert.ToDouble(row["subtotal"]) + Convert.ToDouble(row["Tax"]) - Convert.ToDouble(row["Discount"]) - Convert.ToDouble(row["PreDiscount"]) - Convert.ToDouble(row["PreCoupon"]) + Convert.ToDouble(row["dcharge"]) +
                               Convert.ToDouble(row["gratuity"]) + Convert.ToDouble(row["PreGratuity"]) + Convert.ToDouble(row["othercharge"]) - Convert.ToDouble(row["paidamount"]);

                    if (pAmount < netValue) netValue = pAmount;

                    sql = "update  orders set taxable = true  , Tax =" + row["Tax"].ToString() + ",Gratuity = Gratuity+" + row["PreGratuity"].ToString() + ",discount =  discount+" + row["PreDiscount"].ToString()
                          + ",couponTotal =  " + row["PreCoupon"].ToString() + ",couponCodes ='" + couponCodeStr + "' , paidamount=paidamount+" + netValue.ToString() + ",OtherCharge =" + row["othercharge"].ToString() + "  where OrderID= " + OrderID;
                }

                pAmount -= netValue;

                try
                {
                    int retsql = mydb.UpdateDB(mydb.Mysqlconn, sql);

                    // The in-memory row is updated only when exactly one database row changed, so
                    // later balances use the folded values.
                    if (retsql == 1)
                    {
                        row["paidamount"] = Convert.ToDouble(row["paidamount"]) + netValue;
                        row["gratuity"] = Convert.ToDouble(row["gratuity"]) + Convert.ToDouble(row["PreGratuity"]);
                        row["Discount"] = Convert.ToDouble(row["Discount"]) + Convert.ToDouble(row["PreDiscount"]);
                        orderTable.AcceptChanges();
                    }

                    // Re-reads the order. It counts as paid once paidamount exceeds its total less
                    // a 0.01 tolerance, using PreCoupon from the in-memory row.
                    sql = "select * from  orders where  OrderID= " + OrderID;
                    DataTable dt = new DataTable();
                    mydb.TableFill(mydb.Mysqlconn, sql, ref dt);

                    // An order that cannot be re-read throws here and is handled by the catch
                    // below.
                    DataRow tmprow = dt.Rows[0];

                    if (Convert.ToDouble(tmprow["paidamount"]) > Convert.ToDouble(tmprow["subtotal"]) + Convert.ToDouble(tmprow["Tax"]) - Convert.ToDouble(tmprow["Discount"]) - Convert.ToDouble(row["PreCoupon"]) + Convert.ToDouble(tmprow["dcharge"]) +
                               Convert.ToDouble(tmprow["Gratuity"]) + Convert.ToDouble(tmprow["othercharge"]) - 0.01)
                    {
                        tmprow["paystatus"] = true;
                        tmprow.AcceptChanges();
                        sql = "update  orders set paystatus=true where OrderID=" + OrderID;
                        mydb.UpdateDB(mydb.Mysqlconn, sql);

                        // A fully paid order is marked and removed from orderntable.
                        sql = "delete from orderntable  where OrderID=" + OrderID;
                        mydb.UpdateDB(mydb.Mysqlconn, sql);
                    }
                }
                catch (Exception e)
                {
                    // Logs the error and the SQL, shows the message, returns false, and moves on
                    // to the next row. pAmount has already been reduced for this row.
                    GlobalFunctions.TestLog("Update Order Error..." + e.Message);
                    GlobalFunctions.TestLog("Update Order Error..." + sql);
                    frmShowMess tmpfrmShowMess = new frmShowMess("Update Order Error..." + e.Message, true);
                    tmpfrmShowMess.ShowDialog();
                    tmpfrmShowMess.Dispose();
                    retValue = false;
                }
            }

            // The single connection is closed after all rows are processed.
            mydb.Mysqlconn.Close();
            mydb.Mysqlconn.Dispose();
            mydb = null;

            return retValue;
        }
    }
}
