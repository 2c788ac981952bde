/*
 * A WinForms dialog that reads a card swipe into a hidden text box, parses it through the credit
 * object it was given, and sends the transaction either over TCP wrapped in SSL or through a
 * dial-up modem on a serial port. The text box's TextChanged handler drives everything: once a
 * complete swipe string arrives, it picks the channel from CreditConnectValue and, if the first
 * attempt returns false, tries once more with the secondary server or phone number. Both client
 * methods stamp terminal, version and sequence onto the credit object, read the host's opening
 * message, send the request and log the card number masked. On success they swap Cancel for Done
 * and close the form. Callers read the outcome from public fields such as isCancelled and
 * myCredAuthResp.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net.Security;

namespace NorraRo
{
	public class frmCreditSale : System.Windows.Forms.Form
	{
		
		#region "Windows Form Designer generated code "
		//Windows Form Designer generated code
		private System.Windows.Forms.Timer mycounter = new System.Windows.Forms.Timer();
		/// <summary>
		/// Keeps the credit object that swipe parsing and the request calls fill in. tranTypeID is
		/// not set here, so it stays 0 unless a caller assigns the public field.
		/// </summary>
		public frmCreditSale(credit myCreditinfo, string transactionType) : base()
		{
			InitializeComponent();
			myCreditSaleRest = myCreditinfo;
		}
		
		private void btCancel_Click(System.Object sender, System.EventArgs e)
		{
			// Lets the caller tell a user cancel apart from a close after approval.
			isCancelled = true;
			this.Close();
		}
		
		/// <summary>
		/// Passed by ref into the request calls, which fill it in. Its Errcode and ErrMsg feed the
		/// failure message.
		/// </summary>
		public CredAuthResp myCredAuthResp = new CredAuthResp();
		
		private void frmCreditSale_Leave(Object sender, System.EventArgs e)
		{
			TimerSwipe.Enabled = false;
		}

		private void frmCreditSale_Load(Object sender, System.EventArgs e)
		{
			isCancelled = false;
			entryString = string.Empty;
			msgLine = string.Empty;
			// Moving the box to y = -50 puts it above the client area, so it can still take reader
			// keystrokes while staying out of sight.
			txbentry.Location = new Point(0, -50);
		}

		
		#region "windows form designer"
		internal System.Windows.Forms.Button btDone;
		internal System.Windows.Forms.Button btCancel;
		internal System.Windows.Forms.Label lbMessage;
		internal System.Windows.Forms.TextBox txbentry;
		internal System.IO.Ports.SerialPort SerialPort1;
		internal System.Windows.Forms.Timer TimerSwipe;
		
		/// <summary>
		/// Owns SerialPort1 and TimerSwipe, so Dispose releases both along with the form.
		/// </summary>
		private System.ComponentModel.Container components = null;
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Load += new System.EventHandler(this.frmCreditSale_Load);
			this.btDone = new System.Windows.Forms.Button();
			this.btDone.Click += new System.EventHandler(this.btDone_Click);
			this.btCancel = new System.Windows.Forms.Button();
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			this.lbMessage = new System.Windows.Forms.Label();
			this.txbentry = new System.Windows.Forms.TextBox();
			this.txbentry.TextChanged += new System.EventHandler(this.txbEntry_TextChanged);
			this.SerialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.TimerSwipe = new System.Windows.Forms.Timer(this.components);
			this.TimerSwipe.Tick += new System.EventHandler(this.TimerSwipe_Tick);
			this.SuspendLayout();
			//
			//btDone
			//
			this.btDone.BackColor = System.Drawing.Color.BurlyWood;
			this.btDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.btDone.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btDone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btDone.Location = new System.Drawing.Point(161, 154);
			this.btDone.Name = "btDone";
			this.btDone.Size = new System.Drawing.Size(192, 32);
			this.btDone.TabIndex = 8;
			this.btDone.TabStop = false;
			this.btDone.Text = "Done";
			this.btDone.UseVisualStyleBackColor = false;
			this.btDone.Visible = false;
			//
			//btCancel
			//
			this.btCancel.BackColor = System.Drawing.Color.BurlyWood;
			this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.btCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btCancel.Location = new System.Drawing.Point(161, 154);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(192, 32);
			this.btCancel.TabIndex = 7;
			this.btCancel.TabStop = false;
			this.btCancel.Text = "Cancel";
			this.btCancel.UseVisualStyleBackColor = false;
			//
			//lbMessage
			//
			this.lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.lbMessage.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lbMessage.Location = new System.Drawing.Point(24, 78);
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.Size = new System.Drawing.Size(384, 64);
			this.lbMessage.TabIndex = 9;
			this.lbMessage.Text = "Swipe card now...";
			this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//txbEntry
			//
			this.txbentry.Location = new System.Drawing.Point(27, 55);
			this.txbentry.Name = "txbentry";
			this.txbentry.Size = new System.Drawing.Size(503, 20);
			this.txbentry.TabIndex = 10;
			//
			//TimerSwipe
			//
			this.TimerSwipe.Interval = 500;
			//
			//frmCreditSale
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(548, 252);
			this.Controls.Add(this.txbentry);
			this.Controls.Add(this.lbMessage);
			this.Controls.Add(this.btDone);
			this.Controls.Add(this.btCancel);
			this.Name = "frmCreditSale";
			this.Text = "frmCreditSale";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		/// <summary>
		/// Runs on each 1000 ms tick of mycounter during a modem call. It stops the timer, bumps
		/// counters, repaints, then re-enables it, so "Please Wait 1", "Please Wait 2"… advance
		/// once a second.
		/// </summary>
		private void TimerEventProcessor(System.Object myObject, System.EventArgs myEventArgs)
		{
			mycounter.Stop();
			counters += 1;
			lbMessage.Text = "Please Wait " + counters;
			this.Refresh();
			mycounter.Enabled = true;
		}
		
		private void timerCount(System.Object sender, System.EventArgs e)
		{
			counters += 1;
			lbMessage.Text = "Please Wait " + counters;
			this.Refresh();
		}
		#endregion
		
		#region COM1
		public bool isCancelled;
		public string entryString;
		public string lastFiveCCNum;
		public string msgLine;
		public credit myCreditSaleRest;
		public XCData xctData;
		public int tranTypeID;
		public string creditCardString;
		public string CreditHolder;
		/// <summary>
		/// Nothing shown resets it, so a second modem call keeps counting from the previous value.
		/// </summary>
		public int counters;
		#endregion
		
		#region TimerSwipe Functions
		private void TimerSwipe_Tick(System.Object sender, System.EventArgs e)
		{
			if (! this.ActiveControl.Name.Equals(this.txbentry.Text))
			{
				// A trailing "?" marks a finished swipe, so the box is cleared and ready for the
				// next card before focus returns to it.
				if (entryString.EndsWith("?"))
				{
					txbentry.Text = string.Empty;
				}
				txbentry.Focus();
			}
		}
		#endregion
		
		#region Credit Function for Siegle DSI Transaction
		
		private void txbEntry_TextChanged(System.Object sender, System.EventArgs e)
		{
			entryString = txbentry.Text;

			// Fires on every keystroke while the reader types. Only when the text starts with "%",
			// ends with "?" and holds "=" past its first character is the swipe treated as
			// complete. Partial input falls through and does nothing.
			if (entryString.StartsWith("%") && entryString.EndsWith("?") && (entryString.IndexOf("=") > 0))
			{
				creditCardString = entryString;
				myCreditSaleRest.ParseInfo(entryString);
				CreditHolder = myCreditSaleRest.FirstName + " " + myCreditSaleRest.LastName;
				// Keeps the last four characters of the parsed account number, for example "…6789"
				// gives "6789".
				lastFiveCCNum = myCreditSaleRest.ACcountNum.Substring(myCreditSaleRest.ACcountNum.Length - 4);
				
				// A value of 0 selects the TCP/SSL path and 1 selects the modem. Any other value
				// sends nothing.
				if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 0)
				{
					if (RunClient(CommonBase.CreditFunction.myCreditSetting.Server, true))
					{ }
					else
					{
						lbMessage.Text = "Try to connect the Sencondary server";
						this.Update();
						RunClient(CommonBase.CreditFunction.myCreditSetting.Server2, true);
					}
				}
				else if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 1)
				{
					if (RunModemClient(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum))
					{ }
					else
					{
						lbMessage.Text = "Try to use Sencondary phone number to dial";
						this.Update();
						RunModemClient(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum2);
					}
				}
			}
		}
		
		private void btDone_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// "1234567890" becomes "****7890". Null, empty or four-or-fewer characters give just
		/// "****", so a short number is never shown in full.
		/// </summary>
		private static string MaskCardNumber(string cardNumber)
		{
			if (string.IsNullOrEmpty(cardNumber) || cardNumber.Length <= 4)
			{
				return "****";
			}
			return "****" + cardNumber.Substring(cardNumber.Length - 4);
		}
		#endregion
		
		#region Client Function For Ip
		public bool RunClient(CreditServer server, bool IsSwip)
		{
			TcpClient client;
			try
			{
				// Only a SocketException is caught, so a refused or unresolved primary server
				// returns false and lets the caller move on to Server2.
				client = new TcpClient(server.ServerName, server.PortNum);
			}
			catch (SocketException)
			{
				return false;
			}
			myCreditSaleRest.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
			myCreditSaleRest.Version = CommonBase.CNN.VCVvalue;
			myCreditSaleRest.Sequence = CommonBase.CreditFunction.GetSequenceNum();
			CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
			
			RemoteCertificateValidationCallback cert = new RemoteCertificateValidationCallback(CommonBase.CreditFunction.ValidateServerCertificate);
				
			// The stream is built over the socket's NetworkStream, and the handshake below checks
			// the server through ValidateServerCertificate.
			SslStream sslStream = new SslStream(client.GetStream(), false, cert);
			try
			{
				sslStream.AuthenticateAsClient(server.ServerName);
			}
			catch (System.Exception e)
			{
				MessageBox.Show("exception: " + e.Message);
				client.Close();
				return false;
			}
			CredvoidResp myCredvoidResp = new CredvoidResp();
			string myMerchant = string.Empty;
			int errcode;
			string TestString = string.Empty;

			// The code from reading the host's opening message is handed into salerequestw, and
			// the value that call returns decides the outcome below.
			errcode = CommonBase.CreditFunction.ReadMessage(sslStream);
			errcode = CommonBase.CreditFunction.salerequestw(errcode, sslStream, ref myCredAuthResp, myCreditSaleRest);
			
			client.Close();
			System.Threading.Thread.Sleep(0);
			
			// A negative code means failure. The form stays open with Cancel visible, so the user
			// can swipe again.
			if (errcode < 0)
			{
				lbMessage.Text = "Transaction Failed,Errcode: " + myCredAuthResp.Errcode + " Msg:" + myCredAuthResp.ErrMsg + " Try again...";
				CommonBase.GlobalFunctions.WriteLog("Errcode: " + myCredAuthResp.ErrMsg + " Card NO. is " + MaskCardNumber(myCreditSaleRest.ACcountNum) + " Transcode is " + myCreditSaleRest.Wcc + myCreditSaleRest.Trans_code, CommonBase.CNN.CreditLogFile);
				this.Update();
				return false;
			}
			else
			{
				TestString = "Transaction Approved. Closing in ";
				CommonBase.GlobalFunctions.WriteLog("Transaction approved. Card NO. is " + MaskCardNumber(myCreditSaleRest.ACcountNum) + " transcode is " + myCreditSaleRest.Wcc + myCreditSaleRest.Trans_code, CommonBase.CNN.CreditLogFile);
				lbMessage.Text = TestString;
				btCancel.Visible = false;
				btDone.Visible = true;
				this.Update();
				//This next block of code slows down the closing to check errors
				System.Threading.Thread.Sleep(1000);
				Close();
				
				return true;
			}
		}
		#endregion
		
		#region Client Function For Modem
		public bool RunModemClient(string phone)
		{
			
			lbMessage.Text = "Please wait...";
			this.Refresh();
			mycounter.Tick += new System.EventHandler(TimerEventProcessor);
			mycounter.Enabled = true;
			mycounter.Interval = 1000;
			mycounter.Start();
			
			//open serial port
			if (SerialPort1.IsOpen)
			{
				// Closing first lets the secondary-number retry reopen the port with the current
				// settings.
				SerialPort1.Close();
			}
			try
			{
				SerialPort1.PortName = CommonBase.CreditFunction.MyModemSerialSetting.PortName;
				SerialPort1.BaudRate = CommonBase.CreditFunction.MyModemSerialSetting.PortSpeed;
				SerialPort1.Parity = CommonBase.CreditFunction.MyModemSerialSetting.Parity;
				SerialPort1.DataBits = CommonBase.CreditFunction.MyModemSerialSetting.DataBits;
				SerialPort1.StopBits = CommonBase.CreditFunction.MyModemSerialSetting.StopBits;
				SerialPort1.Open();
			}
			catch (System.Exception e)
			{
				// The counter is stopped here because an early return would otherwise leave
				// "Please Wait" ticking.
				mycounter.Stop();
				lbMessage.Text = e.ToString();
				this.Update();
				return false;
				
			 }
			
			//Call modem to dial out
			try
			{
				// Hayes tone-dial command. A write error is swallowed, and the flow still goes on
				// to ReadMessage.
				SerialPort1.Write("ATDT " + phone + "\r\n");
				lbMessage.Text = "It is dialing. Please wait...";
				this.Refresh();
			}
			catch (System.Exception)
			{
				
			}
			
			myCreditSaleRest.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID; //force for Terminal_ID
			myCreditSaleRest.Version = CommonBase.CNN.VCVvalue;
			myCreditSaleRest.Sequence = CommonBase.CreditFunction.GetSequenceNum();
			CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
			
			string TestString = string.Empty;
			string myMerchant = string.Empty;
		int errcode;
		// Waits for the host's first message over the modem line. A negative result is reported as
		// a connection failure before any request is sent.
		errcode = CommonBase.CreditFunction.ReadMessage(SerialPort1);
		
		lbMessage.Text = "It is Connected . Please wait for transcation...";
		this.Refresh();

		if (errcode < 0)
		{
			mycounter.Stop();
			lbMessage.Text = "Connection is failed. Please check Modem Setting and  Try again...";
			SerialPort1.Close();
			this.Update();
			return false;
		}
		// A tranTypeID of 0 sends an authorization and 1 sends a sale. Any other value sends
		// nothing and keeps the non-negative ReadMessage code, so the approval branch runs.
		switch (tranTypeID)
		{
			case 0:
				errcode = CommonBase.CreditFunction.AuthRequestw(errcode, SerialPort1, ref myCredAuthResp, myCreditSaleRest);
				break;
			case 1:
				errcode = CommonBase.CreditFunction.salerequestw(errcode, SerialPort1, ref myCredAuthResp, myCreditSaleRest);
				break;
			default:
				break;
		}
		
		//close serial port
		SerialPort1.Close();
		if (errcode < 0)
		{
			mycounter.Stop();
			lbMessage.Text = "Transaction Failed,Errcode: " + myCredAuthResp.Errcode + " Msg:" + myCredAuthResp.ErrMsg + " Try again...";
			CommonBase.GlobalFunctions.WriteLog("Errcode: " + myCredAuthResp.ErrMsg + " Card NO. is " + MaskCardNumber(myCreditSaleRest.ACcountNum) + " Transcode is " + myCreditSaleRest.Wcc + myCreditSaleRest.Trans_code, CommonBase.CNN.CreditLogFile);
			this.Update();
			return false;
		}
		else
		{
			mycounter.Stop();
			TestString = "Transaction Approved. Closing in ";
			CommonBase.GlobalFunctions.WriteLog("Transaction approved. Card NO. is " + MaskCardNumber(myCreditSaleRest.ACcountNum) + " transcode is " + myCreditSaleRest.Wcc + myCreditSaleRest.Trans_code, CommonBase.CNN.CreditLogFile);
			lbMessage.Text = TestString;
			btCancel.Visible = false;
			btDone.Visible = true;

			// Counts down 3, 2, 1 with a one-second blocking sleep each time, about three seconds
			// before the form closes.
			int i = 3;
			while (i > 0)
			{
				lbMessage.Text = TestString + i + " seconds.";
				this.Update();
				i -= 1;
				System.Threading.Thread.Sleep(1000);
			}

			// Both timers are disposed before Close, so no further tick touches the closing form.
			TimerSwipe.Dispose();
			mycounter.Dispose();

			Close();
			
			return true;
			
		}
		
		}
		#endregion
		
	}
	
}
