/*
 * Runs a card-present credit return. A hidden text box collects keystrokes from a card swiper, and
 * once a full track arrives it is parsed into the stored credit object and sent as a return
 * request. CreditConnectValue picks the link: 0 uses TLS over TCP with a second server as
 * fallback, and 1 dials a modem on a serial port and may dial again once. Both links read the
 * host's first message, send the return with code "@30" and write an ACK. On failure the error is
 * shown and the form stays open; on success it counts down three seconds and closes.
 * myCreditSaleRest has to be set, normally by the two-argument constructor, before a swipe comes
 * in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonBase;
using System.Net.Sockets; 
using System.Threading; 
using System.Security.Cryptography.X509Certificates; 
using System.Net.Security;
using System.IO.Ports;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmCreditReturn.
	/// </summary>
	public class frmCreditReturn : System.Windows.Forms.Form
	{
		private System.IO.Ports.SerialPort serialPort = new SerialPort();
        
	
		

        /// <summary>
        /// Credit object that receives the parsed swipe and the terminal ID, version and sequence
        /// number before each request; it is passed to Returnrequest.
        /// </summary>
        public credit myCreditSaleRest;

        /// <summary>
        /// Serial port used for the modem link; it is created in the form's components container,
        /// so it is disposed with the form.
        /// </summary>
        internal System.IO.Ports.SerialPort SerialPort1;

        /// <summary>
        /// Filled by reference by Returnrequest; its Errcode and ErrMsg feed the failure message
        /// and log line.
        /// </summary>
        public CredReturnResp myResp = new CredReturnResp();

        /// <summary>
        /// Reset on Load and set only by Cancel, so after the form closes a caller can tell a
        /// cancel from Done or an approval.
        /// </summary>
        public bool isCancelled;
        public string entryString;
        public string lastFiveCCNum;
        public string msgLine;
        public XCData xctData;

        private System.ComponentModel.Container components = null;

		internal System.Windows.Forms.Button btCancel;
		internal System.Windows.Forms.Label lbMessage;
		internal System.Windows.Forms.Timer TimerSwipe;
		internal System.Windows.Forms.Button btDone;
		internal System.Windows.Forms.TextBox txbentry;

        /// <summary>
        /// Index of the transaction type in CNN.ccTransactionType, or -1 if the name was not found;
        /// only the Return index sends a request.
        /// </summary>
        public int tranTypeID;
        public string creditCardString;
        /// <summary>
        /// Becomes true when the host's first message reads as 1, and then blocks the retry to the
        /// fallback server or the second dial.
        /// </summary>
        private bool requestSent;

        public frmCreditReturn()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Load += new System.EventHandler(this.frmPaymentSwipecard_Load);
            this.Leave += new System.EventHandler(this.frmPaymentSwipecard_Leave);
            this.btCancel = new System.Windows.Forms.Button();
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            this.lbMessage = new System.Windows.Forms.Label();
            this.TimerSwipe = new System.Windows.Forms.Timer(this.components);
            this.TimerSwipe.Tick += new System.EventHandler(this.TimerSwipe_Tick);
            this.btDone = new System.Windows.Forms.Button();
            this.btDone.Click += new System.EventHandler(this.btDone_Click);
            this.txbentry = new System.Windows.Forms.TextBox();
            this.txbentry.TextChanged += new System.EventHandler(this.txbEntry_TextChanged);
            this.SerialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.SuspendLayout();
            //
            //btCancel
            //
            this.btCancel.BackColor = System.Drawing.Color.BurlyWood;
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btCancel.ImeMode = ImeMode.NoControl;
            this.btCancel.Location = new System.Drawing.Point(112, 112);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(192, 32);
            this.btCancel.TabIndex = 3;
            this.btCancel.TabStop = false;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = false;
            //
            //lbMessage
            //
            this.lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMessage.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbMessage.Location = new System.Drawing.Point(24, 24);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(384, 64);
            this.lbMessage.TabIndex = 4;
            this.lbMessage.Text = "Swipe card now...";
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //TimerSwipe
            //
            this.TimerSwipe.Interval = 700;
            //
            //btDone
            //
            this.btDone.BackColor = System.Drawing.Color.BurlyWood;
            this.btDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btDone.ImeMode = ImeMode.NoControl;
            this.btDone.Location = new System.Drawing.Point(112, 112);
            this.btDone.Name = "btDone";
            this.btDone.Size = new System.Drawing.Size(192, 32);
            this.btDone.TabIndex = 6;
            this.btDone.TabStop = false;
            this.btDone.Text = "Done";
            this.btDone.UseVisualStyleBackColor = false;
            this.btDone.Visible = false;
            //
            //txbentry
            //
            this.txbentry.Location = new System.Drawing.Point(12, 15);
            this.txbentry.Name = "txbentry";
            this.txbentry.Size = new System.Drawing.Size(684, 20);
            this.txbentry.TabIndex = 7;
            //
            //SerialPort1
            //
            this.SerialPort1.PortName = "COM3";
            //
            //frmPaymentSwipecard
            //
            this.ClientSize = new System.Drawing.Size(747, 166);
            this.ControlBox = false;
            this.Controls.Add(this.txbentry);
            this.Controls.Add(this.btDone);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "frmPaymentSwipecard";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Credit Card Payment";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Runs InitializeComponent through this() and then stores the credit object and the type
        /// index; an unknown type name gives -1, so the switch in both senders matches nothing.
        /// </summary>
        public frmCreditReturn(credit myCreditinfo, string transactionType)
            : this()
        {
            myCreditSaleRest = myCreditinfo;
             tranTypeID = Array.IndexOf(CNN.ccTransactionType, transactionType);
        }
        private void btCancel_Click(object sender, System.EventArgs e)
        {
            isCancelled = true;
            Close();
        }

        #region Event Handler

        private void frmPaymentSwipecard_Load(object sender, System.EventArgs e)
        {
            isCancelled = false;
            entryString = string.Empty;
            msgLine = string.Empty;
            lastFiveCCNum = string.Empty;

            // Moves the entry box above the client area, so it can still hold focus and take the
            // swiper's keystrokes without being seen.
            txbentry.Location = new System.Drawing.Point(0, -50);
            TimerSwipe.Enabled = true;
        }

        private void TimerSwipe_Tick(object sender, System.EventArgs e)
        {
            // Every 700 ms the entry box gets focus back, so swiper input lands in it even after a
            // button has been clicked; a finished track (ending in '?') is cleared first, so the
            // next swipe starts empty.
            if (!this.ActiveControl.Name.Equals(txbentry.Text))
            {
                if (entryString.EndsWith("?"))
                {
                    txbentry.Text = string.Empty;
                }
                txbentry.Focus();
            }
        }

        private void txbEntry_TextChanged(object sender, System.EventArgs e)
        {
            entryString = txbentry.Text;
            // TextChanged fires once for each character, so a partial read such as "%B12" fails
            // this test until the closing '?' arrives; '=' must come after the first character.
            if (entryString.StartsWith("%") && entryString.EndsWith("?") && entryString.IndexOf("=") > 0)
            {
                creditCardString = entryString;
              myCreditSaleRest.ParseInfo(entryString);
                // Keeps the last four characters of the account number for masked log lines; an
                // account number shorter than four characters makes Substring throw.
                lastFiveCCNum = myCreditSaleRest.ACcountNum.Substring(myCreditSaleRest.ACcountNum.Length - 4);

                requestSent = false;
                if (CreditFunction.myCreditSetting.CreditConnectValue ==0)
                {
                    // Server2 is tried only when the first server returns false before the request
                    // was sent (connect or TLS failure). A declined transaction is not sent again.
                    if (RunClient(CreditFunction.myCreditSetting.Server) == false && !requestSent)
                    {
                        RunClient(CreditFunction.myCreditSetting.Server2);
                    }
                } else if (CreditFunction.myCreditSetting.CreditConnectValue == 1)
                {
                    // On a failure before the request is sent, the same number is dialled once more.
                    if (RunModemClient(CreditFunction.MyModemSerialSetting.PhoneNum) == false && !requestSent)

                       RunModemClient(CreditFunction.MyModemSerialSetting.PhoneNum);
                }
            }
        }

        private void frmPaymentSwipecard_Leave(object sender, System.EventArgs e)
        {
            TimerSwipe.Enabled = false;
        } 
        
        #endregion

        private void btDone_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #region Ask methods
        /// <summary>
        /// Connects, sets up TLS, reads the host's greeting, sends the return and reports the
        /// outcome on the form. It returns false before requestSent can be set if the connect or
        /// the handshake fails, which lets the caller try Server2.
        /// </summary>
        public bool RunClient(CreditServer  server)
        {
            TcpClient client;
            try
            {
                client = new TcpClient(server.ServerName, server.PortNum);
            }
            catch (SocketException)
            {
                return false;
            }
            // Server certificates are checked by CreditFunction.ValidateServerCertificate, not
            // only by the default platform check.
            RemoteCertificateValidationCallback callback = new RemoteCertificateValidationCallback(CreditFunction.ValidateServerCertificate); 

            myCreditSaleRest.Terminal_ID = CreditFunction.myCreditSetting.Terminal_ID;
            myCreditSaleRest.Version = CNN.VCVvalue;
            myCreditSaleRest.Sequence = CreditFunction.GetSequenceNum();
            GlobalFunctions.WriteLog("Client connected.", CNN.CreditLogFile);

            // leaveInnerStreamOpen is false, so closing the SSL stream also closes the socket's
            // stream.
            SslStream sslStream = new SslStream(client.GetStream(), false, callback, null);

            try
            {
                // The server name given here is the host name that the certificate callback is
                // asked to match.
                sslStream.AuthenticateAsClient(server.ServerName);
            }
            catch (Exception e)
            {
                MessageBox.Show("exception: " + e.Message);
                client.Close();
                return false;
            }

            CredvoidResp voidResp  = new CredvoidResp();
            string actionMess = string.Empty;
            string restmess = string.Empty;
            int ret;
            // Reads the host's first message before any request; Returnrequest takes this result
            // as its first argument.
            ret = CreditFunction.ReadMessage(sslStream);

            switch (tranTypeID)
            {
                case ((int)ccTransactionType.Return ):
                    requestSent = (ret == 1);
                    ret = CreditFunction.Returnrequest(ret, sslStream,ref myResp, myCreditSaleRest, "@30");
                    break;
                    
            }
            // The ACK is written whatever ret is, so the host gets it on both approval and
            // failure.
            sslStream.WriteByte(myCreditSaleRest.ACK);
            if (ret < 0)
            {
                lbMessage.Text = "Transaction Failed,Errcode: " + myResp.Errcode + " Msg:" + myResp.ErrMsg + " Try again...";
                GlobalFunctions.WriteLog("Errcode: " + myResp.ErrMsg+ " Card NO. is ****" + lastFiveCCNum + " Transcode is " + myCreditSaleRest.Wcc + myCreditSaleRest.Trans_code,  CNN.CreditLogFile);
                // Repaints at once, because the UI thread is still inside the TextChanged handler.
                this.Update();
                return false;
            }

            actionMess = "Transaction Approved. Closing in ";
            GlobalFunctions.WriteLog("Transaction approved. Card NO. is ****" + lastFiveCCNum + " transcode is " + myCreditSaleRest.Wcc + myCreditSaleRest.Trans_code, CNN.CreditLogFile);
          
            lbMessage.Text = actionMess;
            btCancel.Visible = false;
            btDone.Visible = true;
            
            // Shows 3, 2 and 1 at one-second steps, about three seconds in all. Sleep blocks the
            // UI thread, so Update forces each repaint, and button clicks are not handled until
            // Close.
            int counter = 3;
            while (counter > 0)
            {

                lbMessage.Text = actionMess + counter + " seconds.";
                this.Update();
                counter--;
                System.Threading.Thread.Sleep(1000);
            }
            Close();
            return true;
        }

        /// <summary>
        /// Modem version of RunClient: it opens and sets up the serial port from the modem
        /// settings, dials, and then follows the same read, request, ACK and countdown steps.
        /// </summary>
        public bool RunModemClient(string phone)
        {
            // The port is closed first so that the settings below can be applied again on the
            // second dial.
            if (SerialPort1.IsOpen == true)
            {
                SerialPort1.Close();
            }

            try
            {
                SerialPort1.PortName = CreditFunction.MyModemSerialSetting.PortName;
                SerialPort1.BaudRate = CreditFunction.MyModemSerialSetting.PortSpeed;
                SerialPort1.Parity = CreditFunction.MyModemSerialSetting.Parity;
                SerialPort1.DataBits = CreditFunction.MyModemSerialSetting.DataBits;
                SerialPort1.StopBits = CreditFunction.MyModemSerialSetting.StopBits;
                SerialPort1.Open(); 
            }catch (Exception eport)
            {
                // Shows the full exception text and returns before requestSent is set, so the
                // caller dials once more.
                lbMessage.Text = eport.ToString();
                this.Update();

                return false;
            }

            try
            {
                // Errors while writing the dial command are swallowed; a dead line shows up in the
                // ReadMessage result below.
                SerialPort1.Write("ATDT " + phone + "\r\n");
            }
            catch (Exception )
            {                
            }

            myCreditSaleRest.Terminal_ID = CreditFunction.myCreditSetting.Terminal_ID;
            myCreditSaleRest.Version = CNN.VCVvalue;
            myCreditSaleRest.Sequence = CreditFunction.GetSequenceNum();
            GlobalFunctions.WriteLog("Client connected.", CNN.CreditLogFile);
 
            CredvoidResp voidResp  = new CredvoidResp();
            string actionMess = string.Empty;
            string restmess = string.Empty;
            int ret;
            // A negative result here means no usable answer over the line; the port is closed so
            // the next attempt can reopen it.
            ret = CreditFunction.ReadMessage(SerialPort1);
            if (ret < 0)
            {
                lbMessage.Text = "Connection is failed. Please check Modem Setting and  Try again...";
                SerialPort1.Close();
                this.Update();
                return false;
            }

            switch (tranTypeID)
            {
                case ((int)ccTransactionType.Return ):
                    requestSent = (ret == 1);
                    ret = CreditFunction.Returnrequest(ret, SerialPort1, ref myResp, myCreditSaleRest, "@30");
                    break;
                    
            }
            // The ACK is sent as a raw byte over the serial line, as on the network link.
            SerialPort1.Write(new byte[] { myCreditSaleRest.ACK }, 0, 1);
            if (ret < 0)
            {
                lbMessage.Text = "Transaction Failed,Errcode: " + myResp.Errcode + " Msg:" + myResp.ErrMsg + " Try again...";
                GlobalFunctions.WriteLog("Errcode: " + myResp.ErrMsg + " Card NO. is ****" + lastFiveCCNum + " Transcode is " + myCreditSaleRest.Wcc + myCreditSaleRest.Trans_code, CNN.CreditLogFile);
                this.Update();
                return false;
            }

            actionMess = "Transaction Approved. Closing in ";
            GlobalFunctions.WriteLog("Transaction approved. Card NO. is ****" + lastFiveCCNum + " transcode is " + myCreditSaleRest.Wcc + myCreditSaleRest.Trans_code, CNN.CreditLogFile);

            lbMessage.Text = actionMess;
            btCancel.Visible = false;
            btDone.Visible = true;

            int counter = 3;
            while (counter > 0)
            {

                lbMessage.Text = actionMess + counter + " seconds.";
                this.Update();
                counter--;
                System.Threading.Thread.Sleep(1000);
            }
            Close();
            return true;
        }
        #endregion
    }
}
