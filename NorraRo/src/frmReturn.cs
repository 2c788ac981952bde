using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Card refund of an amount owed back on an order: the swiped return of frmCreditReturn,
    /// and once it is approved a negative invoice and its credit return record.
    /// </summary>
    public partial class frmReturn : frmCreditReturn
    {
        private double amount;

        public frmReturn(int OrderID, double amount)
            : base(new credit(), "C1")
        {
            InitializeComponent();
            this.amount = amount;
            myCreditSaleRest.OrderID = OrderID;
            myCreditSaleRest.Amount = Convert.ToInt64(Math.Round(amount * 100)).ToString();
        }

        private void frmReturn_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The form only closes on Cancel or after an approved return.
            if (isCancelled)
                return;
            string accountNum = myCreditSaleRest.ACcountNum;
            int paymenttype = accountNum.StartsWith("6011") ? (int)CommonBase.PaymentType.PT_Discover
                : (accountNum.StartsWith("34") || accountNum.StartsWith("37")) ? (int)CommonBase.PaymentType.PT_Amex
                : accountNum.StartsWith("5") ? (int)CommonBase.PaymentType.PT_Master : (int)CommonBase.PaymentType.PT_Visa;
            myCreditSaleRest.InvoiceID = CNN.createinvoice(-amount, 0, paymenttype, myCreditSaleRest.OrderID);
            CommonBase.CreditFunction.UpdateReturnInfomation(myResp, myCreditSaleRest);
        }
    }
}
