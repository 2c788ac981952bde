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
            string num = myCreditSaleRest.ACcountNum;
            int paymenttype = num.StartsWith("6011") ? 4 : (num.StartsWith("34") || num.StartsWith("37")) ? 3 : num.StartsWith("5") ? 2 : 1;
            myCreditSaleRest.InvoiceID = CNN.createinvoice(-amount, 0, paymenttype, myCreditSaleRest.OrderID);
            CommonBase.CreditFunction.UpdateReturnInfomation(myResp, myCreditSaleRest);
        }
    }
}
