/*
 * Runs the order payment screen: keypad entry of an amount, choosing a payment type and a card
 * entry mode, tip and discount changes, deleting recorded payments, and the final confirm that
 * stores the payment. bnOK_Click applies the keyed amount through updatepayment, after a cashier
 * login when one is required. bnconfirm_Click then opens the cash drawer for the chosen type and
 * either writes the invoice with outputdb or, for card types below 5 when card processing is on,
 * hands off to makeCreditCardPayment. That method reads the shared paymenttype, CardPayType,
 * paymentamount and _TipBeforePay fields, shows a card dialog, sets the brand from the returned
 * number, prints, writes the invoice and stores the card records. When outputdb fails,
 * initdatabase reloads the form and cancelok then runs.
 */
#undef DEBUG
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace NorraRo
{
	public partial class frmCreditCardPayment : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs one card refund or sale for paymentamount. It returns true only when outputdb
		/// succeeds, and returns false after cancelok when a dialog is cancelled or the write
		/// fails. A negative amount takes the refund path; zero or more goes through the
		/// CardPayType switch. Each switch case fills myCredSaleInfo, shows its dialog, takes back
		/// the dialog's sale info and response, and prints. After the switch the invoice is written
		/// before the card records, so those records can carry CurrentInvoiceID.
		/// </summary>
		public bool makeCreditCardPayment()
		{
			// In the CUST edition the payment type is reset to 0 and the tip box is forced to "0",
			// so the parse below reads zero. A matching card prefix later sets paymenttype again.
			if (CommonBase.CNN.sAppEdition == "CUST")
			{
				this.paymenttype = 0;
				this.txtchange.Text = "0";
			}

			// myResp starts as an empty response and is replaced by the sale dialog's response. It
			// stays empty on the refund path, which keeps its result in myReturnResp instead.
			CredAuthResp myResp = new CredAuthResp();

			// Both amounts are read once here. paymentamount decides between refund and sale, and
			// _TipBeforePay is the tip sent with a sale.
			double paymentNewAmount = this.paymentamount;
			double tipAmountPayment = this._TipBeforePay;

			double tipAmountEnter = double.Parse(this.txtchange.Text);

            // Zero is not a refund and goes to the sale branch.
            if (paymentNewAmount < 0)//此处为退款，金额为负值
            {
                string refundAmountString;
                //退款金额，退款不需要小费
                refundAmountString = CommonBase.GlobalFunctions.StringFormat(-paymentNewAmount * 100, "#######");
                this.myCredSaleInfo.Amount = refundAmountString;
                this.myCredSaleInfo.OrderID = this.OrderID;
                this.myCredSaleInfo.CustomerID = this.cid;

                CredReturnResp myReturnResp = new CredReturnResp();//退款结果数据

                // The dialog runs modally; once ShowDialog returns, its isCancelled,
                // creditCardString, lastFiveCCNum, myCreditSaleRest and myResp fields carry the
                // outcome.
                frmCreditReturn frmCC_Return = new frmCreditReturn(this.myCredSaleInfo, "C1");
                frmCC_Return.ShowDialog();

                string activeCreditCardString = frmCC_Return.creditCardString;
                if (frmCC_Return.isCancelled == true)
                {
                    // Cancelling leaves paymenttype, ccnum and myCredSaleInfo as they were and
                    // writes no invoice.
                    cancelok();
                    return false;
                }
                // The brand comes from the leading digits and the first match wins: 6011 gives 4,
                // 34 or 37 gives 3, 51 to 55 gives 2, and a leading 4 gives 1. E.g. "5412..."
                // fails the 6011, 34 and 37 tests, matches 54 and sets paymenttype to 2. Any other
                // prefix leaves paymenttype unchanged. The first test needs at least four leading
                // digits in the string.
                if (Convert.ToInt32(activeCreditCardString.Substring(0, 4)) == 6011)//discover, "6011"
                {
                    paymenttype = 4;//Discover credit
                }
                else if (Convert.ToInt32(activeCreditCardString.Substring(0, 2)) == 34)
                {//American Express prefixes 34
                    paymenttype = 3;//american express
                }
                else if (Convert.ToInt32(activeCreditCardString.Substring(0, 2)) == 37)
                {//American Express prefixes 37
                    paymenttype = 3; //american express							
                }
                else if (Convert.ToInt32(activeCreditCardString.Substring(0, 2)) >= 51 && Convert.ToInt32(activeCreditCardString.Substring(0, 2)) <= 55)
                {//MasterCard prefixes 51-55
                    paymenttype = 2;//master
                }
                else if (Convert.ToInt32(activeCreditCardString.Substring(0, 1)) == 4)
                {//VISA prefixes 4
                    paymenttype = 1;//visa
                }

                // ccnum holds the last digits only while the receipts print and is cleared right
                // after.
                ccnum = frmCC_Return.lastFiveCCNum;

                // From here on myCredSaleInfo is the object the dialog returned, not the one
                // filled in above.
                this.myCredSaleInfo = frmCC_Return.myCreditSaleRest;
                myReturnResp = frmCC_Return.myResp;

                // IsCreditPayment and IsCreditReturn are raised only around the two Print calls,
                // with CreditPrintCount set to 1 and then 2, and are lowered afterwards so they
                // are false for any later print.
                IsCreditPayment = true;
                IsCreditReturn = true;
                CreditPrintCount = 1;
                prDoc.Print();
                CreditPrintCount = 2;
                prDoc.Print();

                IsCreditReturn = false;
                IsCreditPayment = false;

                ccnum = string.Empty;
                // CurrentInvoiceID is stamped before and again after outputdb. The second
                // assignment is the one UpdateReturnInfomation sees, so it reflects any change
                // outputdb makes to that field.
                this.myCredSaleInfo.InvoiceID = CurrentInvoiceID;
                frmCC_Return.Dispose();

                // The return record below is stored before ret is checked, so it is written
                // whether or not outputdb succeeded.
                bool ret = outputdb();

                this.myCredSaleInfo.InvoiceID = CurrentInvoiceID;

                CommonBase.CreditFunction.UpdateReturnInfomation(myReturnResp, this.myCredSaleInfo);

                if (ret == true)
                {
                    // The customer display receives the ESC character and '@', then the restaurant
                    // name passed through rdstr with 20, a carriage return and a closing line.
                    CommonBase.CNN.setcustomerdisplay(Convert.ToChar(27) + "@" + CommonBase.CNN.rdstr(CommonBase.CNN.resname, 20) + "\r" + "Thank You");
                    this.Close();
                    frmCC_Return.Dispose();
                    return true;
                }
                else
                {
                    // On failure the form data is reloaded first and cancelok runs after it.
                    initdatabase();
                    cancelok();//回退数据库更改
                    frmCC_Return.Dispose();
                    return false;
                }

            }
            else
            {
                string totalAmountString;
                string tipAmountString;

                // The sale and the tip are scaled to cents the same way, e.g. 42.10 and a 6.00 tip
                // become 4210 and 600. Both strings are built once and shared by every case.
                totalAmountString = CommonBase.GlobalFunctions.StringFormat(paymentNewAmount * 100, "#######");
                tipAmountString = CommonBase.GlobalFunctions.StringFormat(tipAmountPayment * 100, "#######");


                // CardPayType is set by the entry-mode radio buttons. Values 1 to 3 open the
                // swipe, keyed and previous-card dialogs with "C1", and 4 to 6 open the same
                // dialogs with "C2".
                switch (this.CardPayType)
                {
                    case 1:// Card Swiped SALE
                        // Each case fills the same five fields of myCredSaleInfo before the object
                        // is passed to the dialog.
                        this.myCredSaleInfo.TotalAmount = totalAmountString;
                        this.myCredSaleInfo.Amount = totalAmountString;
                        this.myCredSaleInfo.TipAmount = tipAmountString;
                        this.myCredSaleInfo.OrderID = OrderID;
                        this.myCredSaleInfo.CustomerID = this.cid;

                        frmCreditSale frmSS_SaleCS = new frmCreditSale(this.myCredSaleInfo, "C1");
                        frmSS_SaleCS.ShowDialog();
                        string swipedCardString = frmSS_SaleCS.creditCardString;
                        // CreditHolder is copied even when the dialog was cancelled.
                        this.CreditHolder = frmSS_SaleCS.CreditHolder;
                        if (frmSS_SaleCS.isCancelled)
                        {
                            cancelok();
                            frmSS_SaleCS.Close();
                            frmSS_SaleCS.Dispose();
                            return false;
                        }

                        // Swiped strings are read from index 2, so their first two characters are
                        // skipped. Keyed and previous-card strings are read from index 0.
                        // Otherwise the brand rules match the refund path.
                        if (Convert.ToInt32(swipedCardString.Substring(2, 4)) == 6011)//discover, "6011"
                        {
                            paymenttype = 4;//Discover credit
                        }
                        else if (Convert.ToInt32(swipedCardString.Substring(2, 2)) == 34)
                        {//American Express prefixes 34
                            paymenttype = 3;//american express
                        }
                        else if (Convert.ToInt32(swipedCardString.Substring(2, 2)) == 37)
                        {//American Express prefixes 37
                            paymenttype = 3; //american express	
                        }
                        else if (Convert.ToInt32(swipedCardString.Substring(2, 2)) >= 51 && Convert.ToInt32(swipedCardString.Substring(2, 2)) <= 55)
                        {//MasterCard prefixes 51-55
                            paymenttype = 2;//master
                        }
                        else if (Convert.ToInt32(swipedCardString.Substring(2, 1)) == 4)
                        {//VISA prefixes 4
                            paymenttype = 1;//visa
                        }
                        ccnum = frmSS_SaleCS.lastFiveCCNum;

                        // The dialog is closed and disposed only after its results have been
                        // copied out.
                        this.myCredSaleInfo = frmSS_SaleCS.myCreditSaleRest;
                        myResp = frmSS_SaleCS.myCredAuthResp;
                        frmSS_SaleCS.Close();
                        frmSS_SaleCS.Dispose();

                        // This is the same two-print sequence as the refund, without
                        // IsCreditReturn.
                        IsCreditPayment = true;
                        CreditPrintCount = 1;
                        prDoc.Print();
                        CreditPrintCount = 2;
                        prDoc.Print();

                        IsCreditPayment = false;

                        ccnum = string.Empty;

                        break;
                    case 2://  Card Manual SALE
                        this.myCredSaleInfo.TotalAmount = totalAmountString;
                        this.myCredSaleInfo.Amount = totalAmountString;
                        this.myCredSaleInfo.TipAmount = tipAmountString;
                        this.myCredSaleInfo.OrderID = OrderID;
                        this.myCredSaleInfo.CustomerID = this.cid;

                        frmInputCardNum frmMS_SaleCS = new frmInputCardNum(this.myCredSaleInfo, "C1");

                        frmMS_SaleCS.ShowDialog();
                        string manualCardString = frmMS_SaleCS.creditCardString;
                        this.CreditHolder = frmMS_SaleCS.CreditHolder;
                        if (frmMS_SaleCS.isCancelled)
                        {
                            cancelok();
                            frmMS_SaleCS.Dispose();
                            return false;
                        }
                        // Keyed numbers are tested from index 0, using the same prefix order.
                        if (Convert.ToInt32(manualCardString.Substring(0, 4)) == 6011)//discover, "6011"
                        {
                            paymenttype = 4;//Discover credit
                        }
                        else if (Convert.ToInt32(manualCardString.Substring(0, 2)) == 34)
                        {//American Express prefixes 34
                            paymenttype = 3;//american express
                        }
                        else if (Convert.ToInt32(manualCardString.Substring(0, 2)) == 37)
                        {//American Express prefixes 37
                            paymenttype = 3; //american express	
                        }
                        else if (Convert.ToInt32(manualCardString.Substring(0, 2)) >= 51 && Convert.ToInt32(manualCardString.Substring(0, 2)) <= 55)
                        {//MasterCard prefixes 51-55
                            paymenttype = 2;//master
                        }
                        else if (Convert.ToInt32(manualCardString.Substring(0, 1)) == 4)
                        {//VISA prefixes 4
                            paymenttype = 1;//visa
                        }
                        ccnum = frmMS_SaleCS.lastFiveCCNum;

                        this.myCredSaleInfo = frmMS_SaleCS.myCreditSaleRest;
                        myResp = frmMS_SaleCS.myCredAuthResp;
                        frmMS_SaleCS.Close();
                        frmMS_SaleCS.Dispose();

                        IsCreditPayment = true;
                        CreditPrintCount = 1;
                        prDoc.Print();
                        CreditPrintCount = 2;
                        prDoc.Print();

                        IsCreditPayment = false;

                        ccnum = string.Empty;

                        break;
                    case 3: // Previous Card SALE
                        this.myCredSaleInfo.TotalAmount = totalAmountString;
                        this.myCredSaleInfo.OrderID = OrderID;
                        this.myCredSaleInfo.TipAmount = tipAmountString;
                        this.myCredSaleInfo.CustomerID = this.cid;
                        this.myCredSaleInfo.Amount = totalAmountString;

                        frmInputPrevCard frmPS_SaleCS = new frmInputPrevCard(myCredSaleInfo, "C1");
                        frmPS_SaleCS.ShowDialog();

                        string previousCardString = frmPS_SaleCS.creditCardString;
                        this.CreditHolder = frmPS_SaleCS.CreditHolder;
                        if (frmPS_SaleCS.isCancelled)
                        {
                            cancelok();
                            frmPS_SaleCS.Dispose();
                            return false;
                        }
                        if (Convert.ToInt32(previousCardString.Substring(0, 4)) == 6011)//discover, "6011"
                        {
                            paymenttype = 4;//Discover credit
                        }
                        else if (Convert.ToInt32(previousCardString.Substring(0, 2)) == 34)
                        {//American Express prefixes 34
                            paymenttype = 3;//american express
                        }
                        else if (Convert.ToInt32(previousCardString.Substring(0, 2)) == 37)
                        {//American Express prefixes 37
                            paymenttype = 3; //american express		
                        }
                        else if (Convert.ToInt32(previousCardString.Substring(0, 2)) >= 51 && Convert.ToInt32(previousCardString.Substring(0, 2)) <= 55)
                        {//MasterCard prefixes 51-55
                            paymenttype = 2;//master
                        }
                        else if (Convert.ToInt32(previousCardString.Substring(0, 1)) == 4)
                        {//VISA prefixes 4
                            paymenttype = 1;//visa
                        }
                        ccnum = frmPS_SaleCS.lastFiveCCNum;

                        this.myCredSaleInfo = frmPS_SaleCS.myCreditSaleRest;
                        // In this case the dialog stays undisposed until after printing.
                        myResp = frmPS_SaleCS.myCredAuthResp;

                        IsCreditPayment = true;
                        CreditPrintCount = 1;
                        prDoc.Print();
                        CreditPrintCount = 2;
                        prDoc.Print();

                        IsCreditPayment = false;

                        ccnum = string.Empty;

                        frmPS_SaleCS.Dispose();
                        break;
                    // ========================= Card Specific  SALE
                    case 4:// Card Swiped SALE
                        // Cases 4 to 6 repeat cases 1 to 3 apart from the "C2" argument and the
                        // variable names, so a change to one entry path usually needs the same
                        // change in its twin.
                        this.myCredSaleInfo.TotalAmount = totalAmountString;
                        this.myCredSaleInfo.Amount = totalAmountString;
                        this.myCredSaleInfo.TipAmount = tipAmountString;
                        this.myCredSaleInfo.OrderID = OrderID;
                        this.myCredSaleInfo.CustomerID = this.cid;

                        frmCreditSale frmSS_SaleSpec = new frmCreditSale(this.myCredSaleInfo, "C2");
                        frmSS_SaleSpec.ShowDialog();
                        string swipedSpecCardString = frmSS_SaleSpec.creditCardString;
                        this.CreditHolder = frmSS_SaleSpec.CreditHolder;

                        if (frmSS_SaleSpec.isCancelled)
                        {
                            cancelok();
                            frmSS_SaleSpec.Close();
                            frmSS_SaleSpec.Dispose();
                            return false;
                        }

                        if (Convert.ToInt32(swipedSpecCardString.Substring(2, 4)) == 6011)//discover, "6011"
                        {
                            paymenttype = 4;//Discover credit
                        }
                        else if (Convert.ToInt32(swipedSpecCardString.Substring(2, 2)) == 34)
                        {//American Express prefixes 34
                            paymenttype = 3;//american express
                        }
                        else if (Convert.ToInt32(swipedSpecCardString.Substring(2, 2)) == 37)
                        {//American Express prefixes 37
                            paymenttype = 3; //american express	
                        }
                        else if (Convert.ToInt32(swipedSpecCardString.Substring(2, 2)) >= 51 && Convert.ToInt32(swipedSpecCardString.Substring(2, 2)) <= 55)
                        {//MasterCard prefixes 51-55
                            paymenttype = 2;//master
                        }
                        else if (Convert.ToInt32(swipedSpecCardString.Substring(2, 1)) == 4)
                        {//VISA prefixes 4
                            paymenttype = 1;//visa
                        }
                        ccnum = frmSS_SaleSpec.lastFiveCCNum;

                        this.myCredSaleInfo = frmSS_SaleSpec.myCreditSaleRest;
                        myResp = frmSS_SaleSpec.myCredAuthResp;
                        frmSS_SaleSpec.Close();
                        frmSS_SaleSpec.Dispose();

                        IsCreditPayment = true;
                        CreditPrintCount = 1;
                        prDoc.Print();
                        CreditPrintCount = 2;
                        prDoc.Print();

                        IsCreditPayment = false;

                        ccnum = string.Empty;

                        break;
                    case 5://  Card Manual SALE
                        this.myCredSaleInfo.TotalAmount = totalAmountString;
                        this.myCredSaleInfo.Amount = totalAmountString;
                        this.myCredSaleInfo.TipAmount = tipAmountString;
                        this.myCredSaleInfo.OrderID = OrderID;
                        this.myCredSaleInfo.CustomerID = this.cid;

                        frmInputCardNum frmMS_SaleSpec = new frmInputCardNum(this.myCredSaleInfo, "C2");
                        frmMS_SaleSpec.ShowDialog();
                        string manualSpecCardString = frmMS_SaleSpec.creditCardString;
                        this.CreditHolder = frmMS_SaleSpec.CreditHolder;
                        if (frmMS_SaleSpec.isCancelled)
                        {
                            cancelok();
                            frmMS_SaleSpec.Dispose();
                            return false;
                        }
                        if (Convert.ToInt32(manualSpecCardString.Substring(0, 4)) == 6011)//discover, "6011"
                        {
                            paymenttype = 4;//Discover credit
                        }
                        else if (Convert.ToInt32(manualSpecCardString.Substring(0, 2)) == 34)
                        {//American Express prefixes 34
                            paymenttype = 3;//american express
                        }
                        else if (Convert.ToInt32(manualSpecCardString.Substring(0, 2)) == 37)
                        {//American Express prefixes 37
                            paymenttype = 3; //american express		
                        }
                        else if (Convert.ToInt32(manualSpecCardString.Substring(0, 2)) >= 51 && Convert.ToInt32(manualSpecCardString.Substring(0, 2)) <= 55)
                        {//MasterCard prefixes 51-55
                            paymenttype = 2;//master
                        }
                        else if (Convert.ToInt32(manualSpecCardString.Substring(0, 1)) == 4)
                        {//VISA prefixes 4
                            paymenttype = 1;//visa
                        }
                        ccnum = frmMS_SaleSpec.lastFiveCCNum;

                        this.myCredSaleInfo = frmMS_SaleSpec.myCreditSaleRest;
                        myResp = frmMS_SaleSpec.myCredAuthResp;


                        IsCreditPayment = true;
                        CreditPrintCount = 1;
                        prDoc.Print();
                        CreditPrintCount = 2;
                        prDoc.Print();

                        IsCreditPayment = false;

                        ccnum = string.Empty;
                        frmMS_SaleSpec.Dispose();
                        break;
                    case 6: // Previous Card SALE
                        this.myCredSaleInfo.TotalAmount = totalAmountString;
                        this.myCredSaleInfo.Amount = totalAmountString;
                        this.myCredSaleInfo.TipAmount = tipAmountString;
                        this.myCredSaleInfo.OrderID = OrderID;
                        this.myCredSaleInfo.CustomerID = this.cid;

                        frmInputPrevCard frmPS_SaleSpec = new frmInputPrevCard(this.myCredSaleInfo, "C2");
                        frmPS_SaleSpec.ShowDialog();

                        string previousSpecCardString = frmPS_SaleSpec.creditCardString;
                        this.CreditHolder = frmPS_SaleSpec.CreditHolder;
                        if (frmPS_SaleSpec.isCancelled)
                        {
                            cancelok();
                            frmPS_SaleSpec.Dispose();
                            return false;
                        }
                        if (Convert.ToInt32(previousSpecCardString.Substring(0, 4)) == 6011)//discover, "6011"
                        {
                            paymenttype = 4;//Discover credit
                        }
                        else if (Convert.ToInt32(previousSpecCardString.Substring(0, 2)) == 34)
                        {//American Express prefixes 34
                            paymenttype = 3;//american express
                        }
                        else if (Convert.ToInt32(previousSpecCardString.Substring(0, 2)) == 37)
                        {//American Express prefixes 37
                            paymenttype = 3; //american express		
                        }
                        else if (Convert.ToInt32(previousSpecCardString.Substring(0, 2)) >= 51 && Convert.ToInt32(previousSpecCardString.Substring(0, 2)) <= 55)
                        {//MasterCard prefixes 51-55
                            paymenttype = 2;//master
                        }
                        else if (Convert.ToInt32(previousSpecCardString.Substring(0, 1)) == 4)
                        {//VISA prefixes 4
                            paymenttype = 1;//visa
                        }
                        ccnum = frmPS_SaleSpec.lastFiveCCNum;
                        this.myCredSaleInfo = frmPS_SaleSpec.myCreditSaleRest;
                        myResp = frmPS_SaleSpec.myCredAuthResp;


                        IsCreditPayment = true;
                        CreditPrintCount = 1;
                        prDoc.Print();
                        CreditPrintCount = 2;
                        prDoc.Print();

                        IsCreditPayment = false;

                        ccnum = string.Empty;
                        frmPS_SaleSpec.Dispose();
                        break;
                    // Any other CardPayType shows no dialog. myResp stays the empty response
                    // created at entry and paymenttype is unchanged, yet the invoice and card
                    // records below are still written.
                    default:
                        break;
                }



                // The invoice is written first so that CurrentInvoiceID can be stamped onto the
                // sale info before it is saved.
                bool ret = outputdb();

                this.myCredSaleInfo.InvoiceID = CurrentInvoiceID;

                // If SaveCreditInfo returns false it is called once more; if it returns true,
                // UpdateCreditInfo follows on the same record.
                if (CommonBase.CreditFunction.SaveCreditInfo(this.myCredSaleInfo) == false)
                {
                    CommonBase.CreditFunction.SaveCreditInfo(this.myCredSaleInfo);
                }
                else
                {
                    CommonBase.CreditFunction.UpdateCreditInfo(this.myCredSaleInfo);
                }

                // TS SALE Response Lines
                CommonBase.CreditFunction.SaveCreditTran(myResp, this.myCredSaleInfo);

                // SavedTransaction is asked about the invoice ID just stamped; if it answers
                // false, the response is saved a second time.
                if (CommonBase.CreditFunction.SavedTransaction(this.myCredSaleInfo.InvoiceID) == false)
                {
                    CommonBase.CreditFunction.SaveCreditTran(myResp, this.myCredSaleInfo);
                }

                if (ret == true)
                {
                    CommonBase.CNN.setcustomerdisplay(Convert.ToChar(27) + "@" + CommonBase.CNN.rdstr(CommonBase.CNN.resname, 20) + "\r" + "Thank You");
                    // On success the sale path disposes this form, where the refund path closes
                    // it, and returns true to the caller.
                    this.Dispose();
                    return true;
                }
                else
                {
                    initdatabase();
                    cancelok();//回退数据库更改

                    return false;
                }
            }
		}

		/// <summary>
		/// Shows the tip dialog. When it ends with status true, a percentage is stored as a
		/// fraction, e.g. "15" becomes 0.15 in _TipRate, while an amount goes straight to
		/// _TipBeforePay. IsTipAccount records which kind was chosen, and showreciept redraws.
		/// Unlike btnTip_Click_1, this handler asks for no login and writes nothing to the
		/// database.
		/// </summary>
		private void btnTip_Click(System.Object sender, System.EventArgs e)
		{
			frmTipRate frm = new frmTipRate();
			frm.ShowDialog();
			if (frm.status == true)
			{
				if (frm.ByAmount == false)
				{
					_TipRate = double.Parse(frm.value) / 100;
					IsTipAccount = false;
					showreciept();
				}
				else
				{
					_TipBeforePay = double.Parse(frm.value);
					IsTipAccount = true;
					showreciept();
				}
			}
			frm.Dispose();
		}
		/// <summary>
		/// Each digit key passes its own digit to addinput.
		/// </summary>
		private void bn7_Click(System.Object sender, System.EventArgs e)
		{
			addinput(7);
		}
		private void bn8_Click(System.Object sender, System.EventArgs e)
		{
			addinput(8);
		}
		private void bn9_Click(System.Object sender, System.EventArgs e)
		{
			addinput(9);
		}
		private void bn4_Click(System.Object sender, System.EventArgs e)
		{
			addinput(4);
		}
		private void bn5_Click(System.Object sender, System.EventArgs e)
		{
			addinput(5);
		}
		private void bn6_Click(System.Object sender, System.EventArgs e)
		{
			addinput(6);
		}
		private void bn1_Click(System.Object sender, System.EventArgs e)
		{
			addinput(1);
		}
		private void bn2_Click(System.Object sender, System.EventArgs e)
		{
			addinput(2);
		}
		private void bn3_Click(System.Object sender, System.EventArgs e)
		{
			addinput(3);
		}

		private void bn0_Click(System.Object sender, System.EventArgs e)
		{
			addinput(0);
		}
		/// <summary>
		/// With upflag set, the shown amount is multiplied by 100, e.g. "1.23" becomes "123.00",
		/// and unreadable text counts as 0. The first press only sets upflag and shows "0.00". The
		/// added 0.0001 pushes values lying just below a half upward before rounding to two places.
		/// </summary>
		private void bnDot_Click(System.Object sender, System.EventArgs e)
		{
			if (upflag == true)
			{
				double d;
				try
				{
					d = double.Parse(txtinput.Text);
				}
				catch (Exception)
				{
					d = 0.0;
				}
				d = d * 100 + 0;
				txtinput.Text = CommonBase.GlobalFunctions.StringFormat(Math.Round(d + 0.0001, 2), "0.00");
			}
			else
			{
				upflag = true;
				txtinput.Text = "0.00";
			}
		}
		/// <summary>
		/// Resets the display to "0.00" and leaves upflag as it is.
		/// </summary>
		private void bnC_Click(System.Object sender, System.EventArgs e)
		{
			txtinput.Text = "0.00";
		}

		/// <summary>
		/// Drops the last character and divides by 10, shifting the digits one place right: "12.34"
		/// becomes "12.3", then 1.23, shown as "1.23". Empty text is left alone.
		/// </summary>
		private void bnback_Click_1(System.Object sender, System.EventArgs e)
		{
			if (txtinput.Text.Length == 0)
			{
				return;
			}

			txtinput.Text = txtinput.Text.Substring(0, txtinput.Text.Length - 1);
			double d = double.Parse(txtinput.Text);
			d = d / 10;
			txtinput.Text = CommonBase.GlobalFunctions.StringFormat(Math.Round(d + 0.0001, 2), "0.00");
		}

		/// <summary>
		/// Applies the keyed amount through updatepayment and moves focus to the confirm button.
		/// When a cashier password is required and no cashier is logged in, a login is asked first:
		/// CashierGetloginID for cash, CashierGetloginIDCredit otherwise. A login result of -1
		/// skips the update. SetCreditPrevCardVisible runs at the end unless the gift card path
		/// returned early.
		/// </summary>
		private void bnOK_Click(System.Object sender, System.EventArgs e)
		{
			// Customer comments are saved first, and only when cid is nonzero.
			if (cid != 0)
			{
				UpdateCustomerComments2();
			}

			if (paymenttype == 6)
			{   //6 = Gift Card
				//Double check the card if it's valid or not
				//Beofre I like to double check it again since  it might be a long time from check to update to db

				double keyedAmount;
				// An unreadable amount shows an error and stops before any dialog opens.
				if (!double.TryParse(this.txtinput.Text, out keyedAmount))
				{
					MessageBox.Show("NUM ERROR");
					return;
				}
				// The keyed amount, rounded to cents, is passed to the card check. A valid card
				// replaces txtinput with the amount the card allows and records the card number
				// and total; an invalid card stops the method here.
				frmShowPayWin frmShowCardFB = new frmShowPayWin(Math.Round(keyedAmount + 0.0001, 2));

				frmShowCardFB.ShowDialog();

                if (frmShowCardFB.GetCardValid())
                {
                    txtinput.Text = frmShowCardFB.GetValidAmount().ToString();
                    mGiftCardNo = frmShowCardFB.GetGiftNo();
                    GiftCardBalance = frmShowCardFB.GetGiftTotal();
                }
                else
                {
                    return;
                }

				// GetCardValid is asked a second time. The login and update steps below are the
				// same as for other payment types.
				if (frmShowCardFB.GetCardValid())
				{
					if (CommonBase.GlobalConstants.blnRequiredPasswordForCashier == true)
					{
						if (CommonBase.GlobalConstants.blnCashierLogin == false)
						{
							if (this.rdCash.Checked == true)
							{
								if (AdminLogin.CashierGetloginID() != -1)
								{
									this.updatepayment(this.txtinput.Text);
									this.bnconfirm.Focus();
								}
							}
							else
							{
								if (AdminLogin.CashierGetloginIDCredit() != -1)
								{
									this.updatepayment(this.txtinput.Text);
									this.bnconfirm.Focus();
								}
							}
						}
						else
						{
							this.updatepayment(this.txtinput.Text);
							this.bnconfirm.Focus();
						}
					}
					else
					{
						this.updatepayment(this.txtinput.Text);
						this.bnconfirm.Focus();
					}
				}
			}
			else if (CommonBase.GlobalConstants.blnRequiredPasswordForCashier == true)
			{
				if (CommonBase.GlobalConstants.blnCashierLogin == false)
				{
					if (this.rdCash.Checked == true)
					{
						if (AdminLogin.CashierGetloginID() != -1)
						{
							this.updatepayment(this.txtinput.Text);
							this.bnconfirm.Focus();
						}
					}
					else
					{
						if (AdminLogin.CashierGetloginIDCredit() != -1)
						{
							this.updatepayment(this.txtinput.Text);
							this.bnconfirm.Focus();
						}
					}
				}
				else
				{
					this.updatepayment(this.txtinput.Text);
					this.bnconfirm.Focus();
				}
			}
			else
			{
				this.updatepayment(this.txtinput.Text);
				this.bnconfirm.Focus();
			}


            //S11  =========================================

            SetCreditPrevCardVisible();
            // =============================================
        }

		private void Button22_Click_1(System.Object sender, System.EventArgs e)
		{
			this.cancelok();
		}



		/// <summary>
		/// Each payment-type button sets paymenttype to its own code while checked and shows the
		/// System flat style. Unchecking only restores the Standard style, so paymenttype keeps the
		/// last checked value.
		/// </summary>
		private void rdCheck_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdCheck.Checked == true)
			{
				paymenttype = 7;
				this.rdCheck.FlatStyle = FlatStyle.System;
			}
			else
			{
				this.rdCheck.FlatStyle = FlatStyle.Standard;
			}
		}
		private void rdATM_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdATM.Checked == true)
			{
				paymenttype = 8;
				this.rdATM.FlatStyle = FlatStyle.System;
			}
			else
			{
				this.rdATM.FlatStyle = FlatStyle.Standard;
			}
		}
		private void rdDiners_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdDiners.Checked == true)
			{
				paymenttype = 9;
				this.rdDiners.FlatStyle = FlatStyle.System;
			}
			else
			{
				this.rdDiners.FlatStyle = FlatStyle.Standard;
			}
		}

		private void rdGift_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdGift.Checked == true)
			{
				// 6 is the value bnOK_Click and ListView1_DoubleClick handle as a gift card.
				paymenttype = 6;   //GiftCard 纪念卡
				this.rdGift.FlatStyle = FlatStyle.System;
			}
			else
			{
				this.rdGift.FlatStyle = FlatStyle.Standard;
			}
		}

		private void rdComp_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdComp.Checked == true)
			{
				paymenttype = 10;
				this.rdComp.FlatStyle = FlatStyle.System;
			}
			else
			{
				this.rdComp.FlatStyle = FlatStyle.Standard;
			}
		}

		private void rdCarte_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdCarte.Checked == true)
			{
				paymenttype = 11;
				this.rdCarte.FlatStyle = FlatStyle.System;
			}
			else
			{
				this.rdCarte.FlatStyle = FlatStyle.Standard;
			}
		}

		private void rdHouse_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdHouse.Checked == true)
			{
				paymenttype = 12;
				this.rdHouse.FlatStyle = FlatStyle.System;
			}
			else
			{
				this.rdHouse.FlatStyle = FlatStyle.Standard;
			}
		}

		/// <summary>
		/// Type 5 is written straight through outputdb, with no drawer or card step. For other
		/// types the drawer opens only if the matching cho field is true; types with no case, such
		/// as 0, open nothing. chktaxable_changedUpdateDB runs after every path, including after
		/// Close.
		/// </summary>
		private void bnconfirm_Click(System.Object sender, System.EventArgs e)
		{
			if (paymenttype == 5)
			{
				bool ret = outputdb();
				if (ret == true)
				{
					CommonBase.CNN.setcustomerdisplay(Convert.ToChar(27) + "@" + CommonBase.CNN.rdstr(CommonBase.CNN.resname, 20) + "\r" + "Thank You");
					this.Close();
				}
				else
				{
					initdatabase();
					cancelok();//回退操作;

				}
			}
			else
			{
				switch (paymenttype)
				{
					case 1:
						if (this.choVisa == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
					case 2:
						if (this.choMast == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
					case 3:
						if (this.choAE == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
					case 4:
						if (this.choDis == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
					case 6:
						if (this.choGift == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
					case 7:
						if (this.choCheck == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
					case 8:
						if (this.choAtm == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
					case 9:
						if (this.choDiner == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
					case 10:
						if (this.choCom == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
					case 11:
						if (this.choCarte == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
					case 12:
						if (this.choAcct == true)
						{
							CommonBase.CNN.opencashdrawer();
						}
						break;
				}

				//S11 ==================================================================
                if (CommonBase.CNN.creditcardpayment && CommonBase.GlobalConstants.blnTerminalPay == false && paymenttype < 5)
				{
					this.makeCreditCardPayment();
				}
				else
				{
					bool ret = outputdb();


					if (ret == true)
					{
						CommonBase.CNN.setcustomerdisplay(Convert.ToChar(27) + "@" + CommonBase.CNN.rdstr(CommonBase.CNN.resname, 20) + "\r" + "Thank You");
						this.Close();
					}
					else
					{
						initdatabase();
						cancelok();//回退操作;
					}
				}
			}
			chktaxable_changedUpdateDB();
		}
		private void ListView1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Deletes the double-clicked payment after confirmation. PaymentArray holds invoice IDs in
		/// list order, so the item and its array entry are removed at the same index to stay
		/// aligned. A selected item is required, since SelectedItems[0] is read before anything
		/// else.
		/// </summary>
		private void ListView1_DoubleClick(System.Object sender, System.EventArgs e)
		{

			int a = this.ListView1.SelectedItems[0].Index;
			int invoiceID = System.Convert.ToInt32(PaymentArray[a]);


			frmConfirm frm = new frmConfirm();
			frm.Label1.Text = "Delete this payment ? ";
			frm.ShowDialog();
			if (frm.IsSelectConfim() == true)
			{
				ListView1.SelectedItems[0].Remove();
				PaymentArray.RemoveAt(a);

				IDbConnection conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
				string cmd = "select * from invoice where InvoiceID=" + invoiceID;

				DataTable dt = new DataTable();
				dt = CommonBase.GlobalLib.TableFill(conn, cmd, null);
				if (dt.Rows.Count > 0)
				{
					// The invoice amount is added back to totalamount and, for a gift card,
					// credited back to the card below.
					double amount = System.Convert.ToDouble(dt.Rows[0]["Amount"]);

					totalamount += System.Convert.ToDouble(dt.Rows[0]["Amount"]);

					int paymentType = System.Convert.ToInt32(dt.Rows[0]["paymenttype"]);
					// For a gift card payment, the card's balance is raised by the amount and its
					// log rows are deleted before the invoice row.
					if (paymentType == 6)
					{
						//Gift Card
						cmd = "select * from giftcardlog where InvoiceID=" + invoiceID;
						dt = CommonBase.GlobalLib.TableFill(conn, cmd, null);
						if (dt.Rows.Count > 0)
						{
							string sCardLog_CardID = System.Convert.ToString(dt.Rows[0]["CardID"]);
							// Single quotes in the card ID are doubled inside the quoted value.
							cmd = "update giftcard set balance=balance + " + amount + " where CardID='" + sCardLog_CardID.Replace("'", "''") + "'";
							CommonBase.GlobalLib.UpdateDB(conn, cmd, null);
						}
						cmd = "delete from giftcardlog where InvoiceID=" + invoiceID;
						CommonBase.GlobalLib.UpdateDB(conn, cmd, null);
					}


				}
				// The invoice row is deleted even when the lookup above found no row; the form is
				// then reloaded and cancelok runs.
				cmd = "delete from invoice where InvoiceID=" + invoiceID;
				CommonBase.GlobalLib.UpdateDB(conn, cmd, null);
				conn.Close();
				this.initdatabase();
				this.cancelok();

			}

		}
		private void bnTAXchange_Click_1(System.Object sender, System.EventArgs e)
		{
			// Flipping the box raises chktaxable_CheckedChanged_1, which relabels this button and
			// redraws.
			chktaxable.Checked = !chktaxable.Checked;
		}

		private void chktaxable_CheckedChanged_1(System.Object sender, System.EventArgs e)
		{
			if (!chktaxable.Checked)
			{
				// The & marks the access key letter.
				bnTAXchange.Text = "&No Tax";
			}
			else
			{
				bnTAXchange.Text = "Pay &Tax";
			}

			// The receipt is redrawn only once orows has been set.
			if (CommonBase.GlobalFunctions.IsNothing(orows) == false)
			{
				this.showreciept();
			}


		}

        private void bnDiscount_Click_1(object sender, System.EventArgs e)
        {
            int ilogin;
            frmLogin frmLogin1;
            if (CommonBase.GlobalConstants.blnNeedAdminPasswordForDiscount)        // Admin password is required for discount
            {
                ilogin = -1;
                frmLogin1 = new frmLogin();
                frmLogin1.showLoginForm();
                ilogin = frmLogin1.role;
                // Only role 0 from frmLogin lets the discount go on; anything else returns with no
                // change.
                if (ilogin != 0)   //check if password correct
                {
                    return;
                }
            }

            // For a sub-order the change is written at once. The order gets the difference from
            // OrginDiscount added, and the sub-order gets the new value. E.g. OrginDiscount 5 and
            // a new 8 add 3 to the order and set the sub-order to 8. OrginDiscount then becomes 8,
            // so the next change is measured from there.
            if (IsSubOrder)
            {
                frmDiscount frmd = new frmDiscount(subOrdertotal1);
                frmd.ShowDialog();
                if (frmd.exitstatus == true)
                {
                    if (Discount != frmd.getamount)
                    {
                        //--------start database update-------
                        this.Discount = frmd.getamount;
                        DataRow r1 = this.orderTable.Rows[0];     //get the order (null <orderID>)
                        double dis = Discount - OrginDiscount;
                        r1["discount"] = System.Convert.ToDouble(r1["discount"]) + dis;
                        // AcceptChanges keeps the edited rows from showing as pending changes in
                        // their tables.
                        r1.AcceptChanges();
                        r1 = null;
                        //add the discount for the current suborder
                        DataRow[] discountRow = this.subOrderTable.Select("subOrderID='" + SubOrderID + "'");
                        // Select must find at least one row for SubOrderID, since [0] is read
                        // without a check.
                        discountRow[0]["discount"] = Discount; discountRow[0].AcceptChanges();
                        IDbConnection conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
                        string cmd = "update orders set discount=discount+" + dis + " where OrderID=" + this.OrderID;
                        CommonBase.GlobalLib.UpdateDB(conn, cmd, null);     //update orders discount
                        cmd = "update suborders set discount=" + this.Discount + " where OrderID=" + this.OrderID + " and subOrderID='" + System.Convert.ToString(this.SubOrderID).Replace("'", "''") + "'";
                        CommonBase.GlobalLib.UpdateDB(conn, cmd, null);     //update suborders discount
                        conn.Close();
                        OrginDiscount = Discount;
                        //-------end database update---------
                        this.showreciept();     //update form values
                    }
                }
                return;
            }  //IsSubOrder	

            // For a whole order the discount is only kept in the form and shown; nothing is
            // written to the database here.
            frmDiscount frm = new frmDiscount(this.ordertotal);
            frm.ShowDialog();
            if (frm.exitstatus == true)
            {
                if (Discount != frm.getamount)
                {
                    this.Discount = frm.getamount;
                    this.showreciept();
                }
            }
        }

        private void btnTip_Click_1(object sender, System.EventArgs e)
        {
            int ilogin;
            frmLogin frmLogin1;
            // Tips are guarded by the same admin-password setting as discounts, and role 0 is
            // again required.
            if (CommonBase.GlobalConstants.blnNeedAdminPasswordForDiscount)         // Admin password is required for Tip 
            {
                ilogin = -1;
                frmLogin1 = new frmLogin();
                frmLogin1.showLoginForm();
                ilogin = frmLogin1.role;
                if (ilogin != 0)   //check if password correct
                {
                    return;
                }
            }
            {
                frmTipRate frm = new frmTipRate();
                frm.ShowDialog();
                if (frm.status == true)
                {
                    if (frm.ByAmount == false)
                    {
                        _TipRate = double.Parse(frm.value) / 100;
                        IsTipAccount = false;
                    }
                    else
                    {
                        _TipBeforePay = double.Parse(frm.value);
                        IsTipAccount = true;
                    }
                    double tipValue;
                    // By amount, the typed value is the gratuity. By rate, it is the rate times
                    // the unpaid total for a whole order. For a sub-order it is the rate times
                    // subOrdertotal1, rounded to cents, less paidTipsTotal; e.g. 0.15 on 40.00
                    // with 2.00 already paid gives 4.00.
                    if (IsTipAccount)
                    {
                        tipValue = double.Parse(frm.value);
                    }
                    else if (!IsSubOrder)
                    {
                        tipValue = this.orderPayment.getUnpaidTotal() * _TipRate;
                    }
                    else
                    {
                        tipValue = Math.Round(_TipRate * subOrdertotal1 + 0.0001, 2) - paidTipsTotal;
                    }
                    // Rows[0] is taken as the order row, so the table must hold at least one row.
                    DataRow r1 = this.orderTable.Rows[0];
                    r1["Gratuity"] = tipValue;
                    this.orderTable.AcceptChanges();
                    IDbConnection conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
                    string cmd;
                    // The gratuity is stored with four decimals in both the table row and the
                    // orders table before the receipt is redrawn.
                    cmd = "update orders set Gratuity=" + CommonBase.GlobalFunctions.StringFormat(tipValue, "0.0000") + " where OrderID=" + this.OrderID;
                    CommonBase.GlobalLib.UpdateDB(conn, cmd, null);
                    conn.Close();
                    this.showreciept();
                }
            }
        }


		/// <summary>
		/// Moves the selection down one row and wraps to the first. An empty list is left as it
		/// is.
		/// </summary>
		private void Button2_Click(System.Object sender, System.EventArgs e)
		{
			int a;
			if (ListView1.SelectedItems.Count == 0)
			{
				a = 0;
			}
			else
			{
				a = ListView1.SelectedItems[0].Index + 1;
                // The old selection is cleared before the new row is selected, so only one row
                // stays selected.
                ListView1.SelectedItems[0].Selected = false;
            }

			// This check comes after the selection is read; with no items there is no selection,
			// so nothing has changed yet.
			if (ListView1.Items.Count == 0)
			{
				return;
			}
			if (a >= ListView1.Items.Count)
			{
				a = 0;
			}
            this.ListView1.Items[a].Selected = true;
            // EnsureVisible scrolls the list so the newly selected row is shown.
            this.ListView1.Items[a].EnsureVisible();
		}
		/// <summary>
		/// Moves the selection up one row and wraps to the last. An empty list is left as it is.
		/// </summary>
		private void Button1_Click(System.Object sender, System.EventArgs e)
		{
			int a;
			if (ListView1.SelectedItems.Count == 0)
			{
				// With nothing selected, the move starts at the last row. An empty list gives -1
				// here, but the method returns below before that value is used.
				a = ListView1.Items.Count - 1;
			}
			else
			{
				a = ListView1.SelectedItems[0].Index - 1;
                ListView1.SelectedItems[0].Selected = false;

            }

			if (ListView1.Items.Count == 0)
			{
				return;
			}
			if (a < 0)
			{
				a = ListView1.Items.Count - 1;
			}
            this.ListView1.Items[a].Selected = true;
            this.ListView1.Items[a].EnsureVisible();
		}
		#region New Buttons Variables
		#region  New Buttons Variables
		//Start to set new buttons click action
		private void rdswiped_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// CardPayType is set only when a button becomes checked; the handler for the button
			// losing its check does nothing.
			if (this.rdswiped.Checked == true)
			{
				CardPayType = 1;
			}
		}
		private void rdKeyed_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdKeyed.Checked == true)
			{
				CardPayType = 2;
			}
		}

		private void rdPrev_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdPrev.Checked == true)
			{
				CardPayType = 3;
			}
		}

		private void rdSSwiped_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdSSwiped.Checked == true)
			{
				CardPayType = 4;
			}
		}
		private void rdSKeyed_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdSKeyed.Checked == true)
			{
				CardPayType = 5;
			}
		}
		private void rdSPrev_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.rdSPrev.Checked == true)
			{
				CardPayType = 6;
			}
		}
		#endregion

		#endregion

		private void TabPage1_Enter(object sender, EventArgs e)
		{
			// Entering the tab reapplies the swiped button's state, so CardPayType becomes 1 if
			// rdswiped is already checked and otherwise keeps its previous value.
			rdswiped_CheckedChanged(null, null);
		}

		private void TabPage2_Enter(object sender, EventArgs e)
		{
			// The same applies to the card-specific tab, where rdSSwiped being checked sets
			// CardPayType to 4.
			rdSSwiped_CheckedChanged(null, null);
		}
	}

}
