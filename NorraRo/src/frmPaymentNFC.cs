using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Sends the prepared card sale to the POSLink terminal through creditNFC. The result stays
    /// in the creditNFC object; partialapproval is the approved amount when the terminal
    /// approved less than was asked, else 0.
    /// </summary>
    public partial class frmPaymentNFC : Form
    {
        public bool isCancelled = false;
        public double partialapproval = 0;
        public string CreditHolder = "";
        private creditNFC myCreditNFC;

        public frmPaymentNFC(creditNFC myCreditNFC)
        {
            InitializeComponent();
            this.myCreditNFC = myCreditNFC;
        }

        private void frmPaymentNFC_Load(object sender, EventArgs e)
        {
            lbMessage.Text = CNN.funcLang("Amount") + ": " + myCreditNFC.Amount;
            btOK.Text = CNN.funcLang("OK");
            btCancel.Text = CNN.funcLang("Cancel");
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            btOK.Enabled = false;
            btCancel.Enabled = false;
            lbMessage.Text = CNN.funcLang("Please follow the instructions on the terminal");
            this.Update();
            myCreditNFC.ProcessCreditCard();
            CreditHolder = myCreditNFC.CreditHolder;
            double requested, approved;
            if (double.TryParse(myCreditNFC.RequestedAmt, out requested) && double.TryParse(myCreditNFC.ApprovedAmt, out approved)
                && approved > 0 && approved < requested)
                partialapproval = approved / 100;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            isCancelled = true;
            Close();
        }
    }
}
