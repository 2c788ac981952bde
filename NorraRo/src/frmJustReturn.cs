/*
 * Handles keyed-in card refunds in a Windows Forms dialog. confirmClick checks the typed card
 * number and expiry, copies the entry fields onto the creditIPN object given to the constructor,
 * and calls RunClientIPN, which requests the refund and reports the result in lblMessage. This
 * path runs only when CommonBase.CNN.IsIPN is set; otherwise confirming does nothing. On approval
 * the form waits one second and closes. ProcessAckErr separately voids an earlier transaction
 * through CommonBase.CreditFunction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Threading;
using log4net;



namespace NorraRo
{
    /// <summary>
    /// Keyed-in card refund form.
    /// </summary>
    public class frmJustReturn : baseCreditCardKeyin
    {
        ~frmJustReturn()
        {
        }

        private string  strCardNum=string.Empty;
        private string strExpDate=string.Empty;
        private string strCVVData = string.Empty;
        private string strFirstName = string.Empty;
        private string strLastName = string.Empty;
        private string strZipcode = string.Empty;
        private string strAddress = string.Empty;

        public frmJustReturn()
        {
           
        }

        /// <summary>
        /// The same creditIPN instance is later filled by confirmClick and read by RunClientIPN for
        /// its CardType and Result.
        /// </summary>
        public frmJustReturn(creditIPN myCreditinfoIPN)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            myCreditSaleRestIPN = myCreditinfoIPN;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
           
            this.SuspendLayout();
            // 
            // frmReturnCardNum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.ClientSize = new System.Drawing.Size(1028, 746);
           
            this.Name = "frmReturnCardNum";
            this.Text = "frmReturnCardNum";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        

        public void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Mark the form as cancelled before disposing it, so that state can be told apart from
            // a completed refund.
            this.isCancelled = true;
            base.Dispose();
        }

        public override void confirmClick()
        {
            // Only spaces are stripped here, so dashes still count toward the first length check:
            // "4111-1111-1111" is 14 characters and passes, but it has 12 digits once dashes are
            // removed, so the second check rejects it.
            string strCardnum = txtCardNUm.Text.Replace(" ", "");
            if (strCardnum.Length < 14 )
            {
                this.lblMessage.Text = "Please Input correct Card number and ExpDate!";
                return;
            }
            else
            {
                // Only the expiry's length is checked, so it must be exactly four characters (for
                // example "1225"), not its content.
                if (strCardnum.Replace("-", "").Length < 14 ||
                    txtExpdate.Text.Length != 4)
                {
                    this.lblMessage.Text = "Please Input correct Card number and ExpDate!";
                    return;
                }


            }

            if (CommonBase.CNN.IsIPN)
            {
                // The account number is stored without dashes, and getCardType uses it to set the
                // CardType that RunClientIPN tests.
                myCreditSaleRestIPN.ACcountNum =
                    strCardnum.Replace("-", "");
                myCreditSaleRestIPN.ExpDate = txtExpdate.Text;
                myCreditSaleRestIPN.FirstName = txtFirstName.Text;
                myCreditSaleRestIPN.LastName = txtLastName.Text;
                myCreditSaleRestIPN.AvsZip = txtZipcode.Text;
                myCreditSaleRestIPN.AvsAddress = txtAddress.Text;
                myCreditSaleRestIPN.CVVData = txtCVV2.Text;
                myCreditSaleRestIPN.IsKeyin = true;
                myCreditSaleRestIPN.Cvv2Presence = Cvv2Presence;
                myCreditSaleRestIPN.getCardType(myCreditSaleRestIPN.ACcountNum);

                // A result of 1 means approved. A result of -1 leaves the form open with an error
                // message so the user can retry.
                if (this.RunClientIPN()==1)
                {
                    // This blocks the UI thread for one second so the approval message stays
                    // visible before the form closes.
                    Thread.Sleep(1000);
                    this.Close();
                }
            }
        }

        public int RunClientIPN()
        {
            

            string strMessage = string.Empty;
            string TransactionType = string.Empty;
            this.lblMessage.Text = "Please wait for transaction...";

            // Repaint now so the wait message appears before the refund call runs.
            this.Refresh();
            // An empty CardType means the number was not recognised as a supported card, so no
            // refund is attempted.
            if (myCreditSaleRestIPN.CardType != "")
            {

                myCreditSaleRestIPN.Refunds();
                if (!myCreditSaleRestIPN.Result)
                {
                    this.lblMessage.Text = "Transaction Failed,Try again...";
                    this.Update();
                    return -1;
                }
                else
                {
                    strMessage = "Transaction Approved. Closing in ";
                    this.lblMessage.Text = strMessage;
                    this.Update();

                    return 1;
                }
            }
            else
            {
                this.lblMessage.Text = "Only support Credit Card : VISA  M/S AMEX DISC .Transaction Failed,Try again...";
                this.Update();
                return -1;

            }
            
        }

        public void ProcessAckErr()
        {
            
            this.lblMessage.Text = " voiding this transaction,please wait";
          
            this.Refresh();
            // The void uses myCreditSaleRest and the refNum of myCredAuthResp. A failed void also
            // shows a message box, and both branches then set the same label text.
            if (CommonBase.CreditFunction.VoidThisTransaction(myCreditSaleRest,myCredAuthResp.refNum))
            {
                this.lblMessage.Text = "last transaction is voided, Please  begin another transcation";
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("it is a wrong to Void this Transaction ");
                this.lblMessage.Text = "last transaction is voided, Please  begin another transcation";
            }
            this.Refresh();

        }

        
    }
}
