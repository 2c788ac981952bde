using System;
using System.Windows.Forms;
namespace NorraRo
{
    public partial class frmInputCardNum : baseCreditKeyin
    {
       
        public double partialapproval = 0;
        string strCardNum = String.Empty;
        string strExpDate = String.Empty;
        string strCVVData = String.Empty;
        string strFirstName = String.Empty;
        string strLastName = String.Empty;
        string strZipcode = String.Empty;
        string  strAddress = String.Empty; 

        public frmInputCardNum()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                return cp;
            }
        }

        public frmInputCardNum(creditNFC myCreditinfoNFC)
        {
            InitializeComponent();
            myCreditSaleRestNFC = myCreditinfoNFC; 
        }
        public override void confirmClick()
        {
             
            string strCardNumTemp = txtCardNUm.Text.Replace(" ", "");
            
            // Rejects input under 14 characters after spaces are removed; dashes still count here
            // and are only stripped in the next check.
            if (strCardNumTemp.Length < 14 )
            { lblMessage.Text = "Please Input correct Card number and ExpDate!"; return; }
            // Needs at least 14 digits once dashes are removed and an expiry of exactly four
            // characters; any other shape stops the payment before the dialog opens.
            if (strCardNumTemp.Replace("-", "").Length >= 14 && txtExpdate.Text.Length == 4)
            { }
            else
            { lblMessage.Text = "Please Input correct Card number and ExpDate!"; return; }

            // Only CreditAPI 1 is handled; for any other value a valid entry does nothing and
            // leaves no message.
            if (CNN.CreditAPI == 1 )//NFC
            {
                strCardNum = strCardNumTemp.Replace("-", "");
                strExpDate = txtExpdate.Text;

                strCVVData = txtCVV2.Text;
                // Apostrophes in names become typographic ones, while the address below drops them
                // entirely.
                strFirstName = txtFirstName.Text.Replace("'", "’");
                strLastName = txtLastName.Text.Replace("'", "’");
                strZipcode = txtZipcode.Text;
                // Spaces around commas are collapsed before the 32-character cut, so more of the
                // street fits within that limit.
                strAddress = txtAddress.Text.Replace(" ,", ",").Replace(", ", ",").Replace("'", "");
                if (strAddress.Length > 32)
                    strAddress = strAddress.Substring(0, 32);


                // Account, expiry and CVV travel together inside the ExpDate field, each wrapped
                // in a repeated tag pair.
                string extData = "<Account>"+strCardNum+"<Account>";
                extData+= "<ExpDate>" + strExpDate + "<ExpDate>";
                extData+="<CVV>" + strCVVData + "<CVV>";
  
                myCreditSaleRestNFC.Zip = strZipcode;
                myCreditSaleRestNFC.Street = strAddress;
                myCreditSaleRestNFC.ExpDate = extData;
                GlobalFunctions.WriteLog("NFC Keyin PreLog:InvoiceID=" + myCreditSaleRestNFC.InvNum +
                    "|OrdeID=" + myCreditSaleRestNFC.PONum +
                    "|TipAmt=" + myCreditSaleRestNFC.TipAmt +
                    "|TaxAmt=" + myCreditSaleRestNFC.TaxAmt +
                    "|Amount=" + myCreditSaleRestNFC.Amount +
                    "|EDCTypeNFC=" + myCreditSaleRestNFC.TenderType +
                    "|Zip=" + strZipcode + "|Street=" + strAddress );
                // On approval the label is repainted and the form stays up for one second before
                // closing; on failure it stays open so the entry can be retried.
                if (RunClientNFC() == 1)
                {
                    lblMessage.Text = "Transaction Approved. Closing in ";
                    this.Update();
                    System.Threading.Thread.Sleep(1000);
                    
                    this.Close();
                }
                else
                {
                    lblMessage.Text = "Transaction Failed,Try again...";
                    this.Update();
                }
            }
            
        }
 
        public int RunClientNFC()
        {

            frmPaymentNFC myPayment = new frmPaymentNFC(myCreditSaleRestNFC);
            myPayment.ShowDialog();
            // Counts as approved only if not cancelled, result_code contains "OK" and an auth code
            // is present; a cancel skips the error box.
            if (myPayment.isCancelled || myCreditSaleRestNFC.result_code.IndexOf("OK") == -1 || myCreditSaleRestNFC.ResponseAuthCode.Trim() == "")
            {
                if (!myPayment.isCancelled)
                {
                    frmShowMess mfrm1 = new frmShowMess("Error Code:" + myCreditSaleRestNFC.result_code, myCreditSaleRestNFC.result_txt);
                    mfrm1.ShowDialog();
                    mfrm1.Dispose();

                }
                myPayment.Dispose();
                return -1;
            }
            else
            {
                // The partial amount is read before Dispose releases the dialog.
                partialapproval = myPayment.partialapproval;
                myPayment.Dispose();
                return 1;

            }
        }

        public override void baseDataLoad()
        {
            setStyle();

        }
    }
}
