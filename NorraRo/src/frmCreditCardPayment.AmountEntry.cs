/*
 * Handles amount entry on the card payment form. A keypad builds a cents-shifted amount in
 * txtinput, and LoadOrder or Button13 pass that text to updatepayment once the cashier gate is
 * passed. updatepayment compares the amount with the order total in txttotal, fills the change or
 * tip box, writes cash payments to CashierOpenInfo and lists covered payments in lbpayment. For
 * paymenttype 6 a pay window first validates a card and replaces the keyed amount with the amount
 * it accepts. The upflag field ties keypad presses together: it decides whether a digit starts a
 * new amount or extends the one shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace NorraRo
{
	public partial class frmCreditCardPayment : System.Windows.Forms.Form
	{
        /// <summary>
        /// Runs the payment step for the keyed amount. An early return on a bad number or a
        /// rejected card also skips SetCreditPrevCardVisible at the end.
        /// </summary>
        private void LoadOrder()
        {
            // Customer comments are refreshed only when a customer id is set.
            if (this.cid != 0)
                UpdateCustomerComments2();
            if (paymenttype == 6)
            {
                // The pay window receives the keyed amount rounded to cents. An amount that does
                // not parse shows an error and nothing is recorded.
                double keyedAmount;
                if (!double.TryParse(this.txtinput.Text, out keyedAmount))
                {
                    MessageBox.Show("NUM ERROR");
                    return;
                }
                // Adding 0.0001 before rounding sends a half-cent value such as 12.345 up to
                // 12.35, where plain Math.Round could round it to even or down.
                frmShowPayWin p = new frmShowPayWin(Math.Round(keyedAmount + 0.0001, 2));
                p.ShowDialog();
                if (p.GetCardValid())
                {
                    // On a valid card the form takes the pay window's accepted amount, gift card
                    // number and gift card balance, so updatepayment below records that amount
                    // rather than the typed one.
                    this.txtinput.Text = p.GetValidAmount().ToString();
                    this.mGiftCardNo = p.GetGiftNo();
                    GiftCardBalance = p.GetGiftTotal();
                }
                else
                {
                    // A rejected card leaves the input untouched and records no payment.
                    p.Dispose();
                    return;
                }
                if (p.GetCardValid())
                    if (CommonBase.GlobalConstants.blnRequiredPasswordForCashier)
                    {
                        if (!CommonBase.GlobalConstants.blnCashierLogin)
                        {
                            if (NorraRo.AdminLogin.CashierGetloginID() != -1)
                            {
                                updatepayment(this.txtinput.Text);
                                this.bnconfirm.Focus();
                            }
                        }
                        else
                        {
                            updatepayment(this.txtinput.Text);
                            this.bnconfirm.Focus();
                        }
                    }
                    else
                    {
                        updatepayment(this.txtinput.Text);
                        this.bnconfirm.Focus();
                    }
                p.Dispose();
            }
            else
                if (CommonBase.GlobalConstants.blnRequiredPasswordForCashier)
            {
                if (!CommonBase.GlobalConstants.blnCashierLogin)
                {
                    if (NorraRo.AdminLogin.CashierGetloginID() != -1)
                    {
                        updatepayment(this.txtinput.Text);
                        this.bnconfirm.Focus();
                    }
                }
                else
                {
                    updatepayment(this.txtinput.Text);
                    this.bnconfirm.Focus();
                }
            }
            else
            {
                updatepayment(this.txtinput.Text);
                this.bnconfirm.Focus();
            }
            SetCreditPrevCardVisible();
        }

		/// <summary>
		/// Each keypad digit button passes one fixed digit to addinput(int).
		/// </summary>
		private void Button8_Click(object sender, System.EventArgs e)
		{
			addinput(7);
		}
		private void Button9_Click(object sender, System.EventArgs e)
		{
			addinput(8);
		}
		
		private void Button10_Click(object sender, System.EventArgs e)
		{
			addinput(9);
		}

		private void Button11_Click(object sender, System.EventArgs e)
		{
			addinput(4);
		}
		private void Button12_Click(object sender, System.EventArgs e)
		{
			addinput(5);
		}

		private void Button20_Click(object sender, System.EventArgs e)
		{
			addinput(6);
		}

		private void Button14_Click(object sender, System.EventArgs e)
		{
			addinput(1);
		}
		private void Button15_Click(object sender, System.EventArgs e)
		{
			addinput(2);
		}
		private void Button16_Click(object sender, System.EventArgs e)
		{
			addinput(3);
		}

		/// <summary>
		/// This overload uses the same right-shift entry as the int version, but the digit arrives
		/// as text. Text that does not parse counts as a 0 digit, and an unparsable box counts as
		/// 0.00.
		/// </summary>
		private void addinput(string num)
		{
			double v,n;
			if (upflag)
			{
				try
				{
					v = double.Parse(txtinput.Text);
				}
				catch (Exception)
				{
					v = 0;
				}
				try
				{
					n = double.Parse(num);
				}
				catch (Exception)
				{
					n = 0;
				}
				v = v * 10 + n * 0.01;
				txtinput.Text = CommonBase.GlobalFunctions.StringFormat(Math.Round(v + 0.0001, 2), "0.00");
			}
			else
			{
				upflag = true;
				try
				{
					n = double.Parse(num);
				}
				catch (Exception)
				{
					n = 0;
				}
				v =  n* 0.01;
				txtinput.Text = CommonBase.GlobalFunctions.StringFormat(Math.Round(v + 0.0001, 2), "0.00");
			}
		}

		/// <summary>
		/// Amounts are entered from the right like a till: each digit shifts the shown value one
		/// place left and lands in the cents column. With upflag false, pressing 1, 2, 5 gives
		/// 0.01, then 0.01*10+0.02 = 0.12, then 0.12*10+0.05 = 1.25.
		/// </summary>
		private void addinput(int num)
		{
			double v;
			if (upflag)
			{
				try
				{
					v = double.Parse(txtinput.Text);
				}
				catch (Exception)
				{
					// An empty or unparsable box, for example after Button19 clears it, restarts
					// the amount from 0.
					v = 0;
				}
				v = v * 10 + 0.01 * num;
				txtinput.Text = CommonBase.GlobalFunctions.StringFormat(Math.Round(v + 0.00001, 2), "0.00");
			}
			else
			{
				// The first digit while upflag is false replaces whatever the box shows instead of
				// extending it.
				upflag = true;
				v = 0.01 * num;
				txtinput.Text = CommonBase.GlobalFunctions.StringFormat(Math.Round(v + 0.00001, 2), "0.00");
			}
		}
		
		private void Button17_Click(object sender, System.EventArgs e)
		{
			addinput(0);
		}
		private void Button18_Click(object sender, System.EventArgs e)
		{
			char c = '.';
			int i=txtinput.Text.LastIndexOf(c);
			if (i <= 0)
			{
				addinput(".");
			}
		}
		private void Button19_Click(object sender, System.EventArgs e)
		{
			// Only the text is cleared and upflag keeps its value, so the next digit parses the
			// empty box as 0.
			txtinput.Clear();
		}

        /// <summary>
        /// Turns the keyed text into the payment: paymentamount is rounded to cents, and change is
        /// paid minus the order total. A covered total (change above -0.01, so a shortfall under a
        /// cent counts as paid) gets change for cash or tip otherwise. A short payment shows the
        /// rest still owed and sets splitflag.
        /// </summary>
        protected virtual void updatepayment(string inputstr)
        {
            try
            {
                paymentamount = Math.Round(double.Parse(inputstr) + .0001, 2);
            }

            catch (Exception)
            {
                // Text that is not a number records nothing and calls showreciept instead.
                MessageBox.Show("NUM ERROR");
                showreciept();
                return;
            }
            // The total box is read without its dollar sign. Paying 25.00 against $20.00 gives
            // change 5.00, while paying 15.00 gives -5.00.
            change = paymentamount - Math.Round(Convert.ToDouble(this.txttotal.Text.Replace("$", "")) + .0001, 2);
            setpaybn(false);
            this.txtchange.Text = CommonBase.GlobalFunctions.StringFormat(change, "0.00");
            if (change > (-.01))
            {
                if (paymenttype == 5)//cash
                {
                    this.lbchange.Text = "Change:";

                    // A cash payment opens the drawer and logs the paid amount and change to
                    // CashierOpenInfo, through a connection opened and closed here.
                    CommonBase.CNN.opencashdrawer();
                    System.Data.IDbConnection cnn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
                    //write change into cashier open info
                    string sql = "insert into CashierOpenInfo(OrderID, Timstamp, WaiterID, PaidAmount, ChangeAmount, CashierID) values(" + OrderID + ",CURRENT_TIMESTAMP," + WaiterID + "," + paymentamount + "," + change + "," + CommonBase.CNN.cashierid + ")";
                    CommonBase.GlobalLib.UpdateDB(cnn, sql, null);
                    cnn.Close();
                }
                else
                {
                    this.lbchange.Text = "Tip:";
                    // For non-cash payments the overpay is shown as tip added to _TipBeforePay,
                    // while change itself stays the bare overpay.
                    this.txtchange.Text = CommonBase.GlobalFunctions.StringFormat(_TipBeforePay + change, "0.00");
                }
                // Three receipt lines are added: payment amount, pay type name, and the change or
                // tip line.
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 2) + CommonBase.CNN.rdstr("Payment:", 10) + CommonBase.CNN.rdm(paymentamount));
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 2) + CommonBase.CNN.rdstr("Pay Type:", 10) + CommonBase.CNN.hashpayment[paymenttype]);
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 2) + CommonBase.CNN.rdstr(this.lbchange.Text, 10) + "$" + this.txtchange.Text);
            }
            else
            {
                this.lbchange.Text = "Rest:";
                // Negating makes change hold the positive amount still owed, such as 5.00 for the
                // 15.00 payment above. The short case adds no lines to lbpayment.
                change = (-change);
                if (paymenttype == 5)//cash
                {
                    //write change into cashier open info
                    CommonBase.CNN.opencashdrawer();
                    System.Data.IDbConnection cnn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
                    // A short cash payment is logged with a change amount of 0.
                    string sql = "insert into CashierOpenInfo(OrderID, Timstamp, WaiterID, PaidAmount, ChangeAmount, CashierID) values(" + OrderID + ",CURRENT_TIMESTAMP," + WaiterID + "," + paymentamount + ",0," + CommonBase.CNN.cashierid + ")";
                    CommonBase.GlobalLib.UpdateDB(cnn, sql, null);
                    cnn.Close();
                }
                splitflag = true;
            }

            // The customer display gets an escape sequence, a paid line built by rdstr with width
            // 20, a carriage return, and then the current label with change, which excludes
            // _TipBeforePay.
            CommonBase.CNN.setcustomerdisplay("\x1b@"
                +CommonBase.CNN.rdstr("Paid: "+CommonBase.GlobalFunctions.StringFormat(paymentamount,"$0.00")+" By "+CommonBase.CNN.hashpayment[paymenttype],20)
                +"\r"+this.lbchange.Text+CommonBase.CNN.rdm(change));
        }

		/// <summary>
		/// Confirms the keyed amount by hand, behind the same cashier gate as LoadOrder.
		/// </summary>
		private void Button13_Click(object sender, System.EventArgs e)
		{
            if (CommonBase.GlobalConstants.blnRequiredPasswordForCashier)
            {
                if (!CommonBase.GlobalConstants.blnCashierLogin)
                {
                    if (NorraRo.AdminLogin.CashierGetloginID() != -1)
                    {
                        updatepayment(this.txtinput.Text);
                        this.bnconfirm.Focus();
                    }

                }
                else
                {
                    updatepayment(this.txtinput.Text);
                    this.bnconfirm.Focus();
                }
            }
            else
            {
                updatepayment(this.txtinput.Text);
                this.bnconfirm.Focus();
            }

		}
    }
}
