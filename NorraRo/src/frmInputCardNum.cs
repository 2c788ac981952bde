/*
 * Takes a card typed in by hand and runs the sale one of two ways, depending on which constructor
 * built the form. With a `credit` object, `confirmClick` copies the fields into it and sends it
 * over an SSL socket or a dial-up modem, then `showResult` reports the outcome. With a `creditNFC`
 * object and `CNN.CreditAPI` equal to 1, it cleans up the input and hands the request to the
 * `frmPaymentNFC` dialog through `RunClientNFC`. On either path an approval closes the form after
 * one second, and a failure leaves it open for another try.
 */
using System;
using System.Windows.Forms;
namespace NorraRo
{
    public partial class frmInputCardNum : baseCreditKeyin
    {
       
        /// <summary>
        /// Copied from the `frmPaymentNFC` dialog only after an approved NFC sale, and stays 0 on
        /// every other path.
        /// </summary>
        public double partialapproval = 0;
        /// <summary>
        /// This field and the six after it are set only in the NFC branch of `confirmClick`, after
        /// the input has been cleaned up.
        /// </summary>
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

        /// <summary>
        /// Stores the NFC request that `confirmClick` fills in and `RunClientNFC` passes to the
        /// payment dialog.
        /// </summary>
        public frmInputCardNum(creditNFC myCreditinfoNFC)
        {
            InitializeComponent();
            myCreditSaleRestNFC = myCreditinfoNFC; 
        }

        /// <summary>
        /// Keyed sale on the card host (CreditAPI 0): the card typed here goes out through
        /// CreditFunction.saleRequestK, like the swiped sale of frmCreditSale.
        /// </summary>
        public frmInputCardNum(credit myCreditinfo, string transactionType)
        {
            InitializeComponent();
            myCreditSaleRest = myCreditinfo;
        }
        public override void confirmClick()
        {
             
            // Only spaces are stripped here, so dashes still count toward this length check.
            // "4111-1111-1111" has 14 characters and passes, but the dash-free test below counts
            // only 12 digits and rejects it.
            string strCardNumTemp = txtCardNUm.Text.Replace(" ", "");
            
            if (strCardNumTemp.Length < 14 )
            { lblMessage.Text = "Please Input correct Card number and ExpDate!"; return; }
            // The expiry must be exactly four characters long, but what those characters are is
            // not checked.
            if (strCardNumTemp.Replace("-", "").Length >= 14 && txtExpdate.Text.Length == 4)
            { }
            else
            { lblMessage.Text = "Please Input correct Card number and ExpDate!"; return; }

            // The keyed-host path comes first: whenever a `credit` object is present, this returns
            // before the NFC branch.
            if (myCreditSaleRest != null)
            {
                myCreditSaleRest.ACcountNum = strCardNumTemp.Replace("-", "");
                myCreditSaleRest.ExpDate = txtExpdate.Text;
                myCreditSaleRest.cvv2V = txtCVV2.Text;
                myCreditSaleRest.FirstName = txtFirstName.Text;
                myCreditSaleRest.LastName = txtLastName.Text;
                myCreditSaleRest.ZipCode = txtZipcode.Text;
                myCreditSaleRest.Address = txtAddress.Text;
                myCreditSaleRest.IsKeyin = true;
                // The second server or number is tried only when the first cannot be reached.
                if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 0)
                {
                    // `RunClient` returns false only when the connection or SSL handshake fails,
                    // so a declined sale is not retried on `Server2`. A `CreditConnectValue` other
                    // than 0 or 1 sends nothing at all.
                    if (!RunClient(CommonBase.CreditFunction.myCreditSetting.Server))
                        RunClient(CommonBase.CreditFunction.myCreditSetting.Server2);
                }
                else if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 1)
                {
                    if (!RunModemClient(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum))
                        RunModemClient(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum2);
                }
                return;
            }
            if (CNN.CreditAPI == 1 )//NFC
            {
                strCardNum = strCardNumTemp.Replace("-", "");
                strExpDate = txtExpdate.Text;

                strCVVData = txtCVV2.Text;
                // Straight apostrophes in the names become typographic ones, while the address
                // loses them entirely.
                strFirstName = txtFirstName.Text.Replace("'", "’");
                strLastName = txtLastName.Text.Replace("'", "’");
                strZipcode = txtZipcode.Text;
                // Spaces next to commas are dropped, so "12 Main St , Apt 4" becomes "12 Main
                // St,Apt 4". The result is then cut to at most 32 characters.
                strAddress = txtAddress.Text.Replace(" ,", ",").Replace(", ", ",").Replace("'", "");
                if (strAddress.Length > 32)
                    strAddress = strAddress.Substring(0, 32);


                // Account, expiry and CVV travel together inside the request's `ExpDate` field,
                // each wrapped between two copies of the same tag text.
                string extData = "<Account>"+strCardNum+"<Account>";
                extData+= "<ExpDate>" + strExpDate + "<ExpDate>";
                extData+="<CVV>" + strCVVData + "<CVV>";
  
                myCreditSaleRestNFC.Zip = strZipcode;
                myCreditSaleRestNFC.Street = strAddress;
                myCreditSaleRestNFC.ExpDate = extData;
                // This pre-send log records amounts and address data but not the card number,
                // expiry or CVV.
                GlobalFunctions.WriteLog("NFC Keyin PreLog:InvoiceID=" + myCreditSaleRestNFC.InvNum +
                    "|OrdeID=" + myCreditSaleRestNFC.PONum +
                    "|TipAmt=" + myCreditSaleRestNFC.TipAmt +
                    "|TaxAmt=" + myCreditSaleRestNFC.TaxAmt +
                    "|Amount=" + myCreditSaleRestNFC.Amount +
                    "|EDCTypeNFC=" + myCreditSaleRestNFC.TenderType +
                    "|Zip=" + strZipcode + "|Street=" + strAddress );
                // This call blocks until the payment dialog closes. Only a return value of 1
                // counts as approved.
                if (RunClientNFC() == 1)
                {
                    lblMessage.Text = "Transaction Approved. Closing in ";
                    this.Update();
                    // `Update` repaints the label first, because the sleep blocks the UI thread
                    // for the one-second delay before closing.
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
 
        /// <summary>
        /// Sends the keyed sale over SSL; false only when the host cannot be reached.
        /// </summary>
        private bool RunClient(CreditServer server)
        {
            System.Net.Sockets.TcpClient client;
            try
            {
                // A connection failure returns false so `confirmClick` can try the backup server.
                client = new System.Net.Sockets.TcpClient(server.ServerName, server.PortNum);
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
            // Called once per connection that succeeds, so a fallback attempt calls
            // `GetSequenceNum` again.
            setRequestHeader();
            // Certificate checking is left to `CreditFunction.ValidateServerCertificate`.
            System.Net.Security.SslStream sslStream = new System.Net.Security.SslStream(client.GetStream(), false,
                new System.Net.Security.RemoteCertificateValidationCallback(CommonBase.CreditFunction.ValidateServerCertificate), null);
            try
            {
                sslStream.AuthenticateAsClient(server.ServerName);
            }
            catch (Exception)
            {
                // A failed handshake also returns false, which sends the caller on to the backup
                // server.
                client.Close();
                return false;
            }
            // Unlike the modem path, a negative `ReadMessage` result is not treated as "no link".
            // It is passed into `saleRequestK`, and the outcome is reported as a completed
            // attempt.
            int result = CommonBase.CreditFunction.ReadMessage(sslStream);
            result = CommonBase.CreditFunction.saleRequestK(result, sslStream, ref myCredAuthResp, myCreditSaleRest);
            client.Close();
            // True is returned for both approvals and declines; `showResult` has already told the
            // user which one it was.
            showResult(result);
            return true;
        }

        /// <summary>
        /// Dials the host through the modem and sends the keyed sale; false when no link is made.
        /// </summary>
        private bool RunModemClient(string phone)
        {
            System.IO.Ports.SerialPort serialPort = new System.IO.Ports.SerialPort(CommonBase.CreditFunction.MyModemSerialSetting.PortName,
                CommonBase.CreditFunction.MyModemSerialSetting.PortSpeed, CommonBase.CreditFunction.MyModemSerialSetting.Parity,
                CommonBase.CreditFunction.MyModemSerialSetting.DataBits, CommonBase.CreditFunction.MyModemSerialSetting.StopBits);
            try
            {
                serialPort.Open();
                // Sends the Hayes-style tone-dial command to the modem.
                serialPort.Write("ATDT " + phone + "\r\n");
                setRequestHeader();
                int result = CommonBase.CreditFunction.ReadMessage(serialPort);
                // A negative first read counts as "no link", so the caller dials the second
                // number.
                if (result < 0) return false;
                result = CommonBase.CreditFunction.saleRequestK(result, serialPort, ref myCredAuthResp, myCreditSaleRest);
                showResult(result);
                return true;
            }
            catch (Exception exc)
            {
                // Any exception is shown and returns false. The second-number attempt that follows
                // may then overwrite this message.
                lblMessage.Text = exc.Message;
                return false;
            }
            finally
            {
                // Runs on every exit from the `try`, including the `return` statements inside it,
                // so the port is always closed.
                serialPort.Close();
            }
        }

        private void setRequestHeader()
        {
            myCreditSaleRest.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
            myCreditSaleRest.Version = CommonBase.CNN.VCVvalue;
            myCreditSaleRest.Sequence = CommonBase.CreditFunction.GetSequenceNum();
        }

        /// <summary>
        /// An approval closes the form after a second; otherwise the error stays shown for a retry.
        /// </summary>
        private void showResult(int result)
        {
            // A negative result means failure. `Errcode` and `ErrMsg` come from `myCredAuthResp`,
            // which `saleRequestK` fills in through its `ref` parameter.
            if (result < 0)
            {
                lblMessage.Text = "Transaction Failed,Errcode: " + myCredAuthResp.Errcode + " Msg:" + myCredAuthResp.ErrMsg + " Try again...";
                // The log line shows only `lastFiveCCNum` behind asterisks, never the full card
                // number.
                GlobalFunctions.WriteLog("Errcode: " + myCredAuthResp.ErrMsg + " Card NO. is ****" + lastFiveCCNum + " Transcode is " + myCreditSaleRest.Wcc + myCreditSaleRest.Trans_code, CNN.CreditLogFile);
                this.Update();
                return;
            }
            GlobalFunctions.WriteLog("Transaction approved. Card NO. is ****" + lastFiveCCNum + " transcode is " + myCreditSaleRest.Wcc + myCreditSaleRest.Trans_code, CNN.CreditLogFile);
            lblMessage.Text = "Transaction Approved. Closing in ";
            this.Update();
            System.Threading.Thread.Sleep(1000);
            this.Close();
        }

        public int RunClientNFC()

        {

            frmPaymentNFC myPayment = new frmPaymentNFC(myCreditSaleRestNFC);
            myPayment.ShowDialog();
            // Any of three conditions counts as failure: the user cancelled, `result_code` does
            // not contain "OK", or the auth code is blank. For example, a `result_code` of "OK"
            // with an auth code of "   " is still a failure.
            if (myPayment.isCancelled || myCreditSaleRestNFC.result_code.IndexOf("OK") == -1 || myCreditSaleRestNFC.ResponseAuthCode.Trim() == "")
            {
                // A cancel returns -1 quietly; the error box appears only when the host answered.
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
                // Read before `Dispose`, so the value is taken while the dialog object is still
                // intact.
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
