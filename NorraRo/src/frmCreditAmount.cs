/*
 * Loads one invoice's credit authorization record and lets the operator key in a cut-back amount,
 * which is subtracted from the stored purchase amount before the new totals are written back. The
 * Load event runs initdatabase, which chooses a query by the processor flags on CommonBase.CNN,
 * fills invoicetable and sets the labels. Keypad buttons feed addinput, which builds txtInput as
 * cents: each digit shifts the value left and enters in the hundredths place. bnOK_Click, reached
 * by the OK button or Enter in txtInput, rereads credittransinfomps, rejects a cut-back larger
 * than the purchase amount, runs per-processor updates and closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;


namespace NorraRo
{
	public partial class frmCreditAmount : Form
	{

		private CredvoidResp myVoidResp = new CredvoidResp();
		private SerialPort serialPort = new SerialPort();
		DataTable invoicetable;
		double TipAmount, TotalAmount, InfAmt;
		int InvoiceID, TodaysID;
		double Amount;
		bool IsPostAuth;

		/// <summary>
		/// InvoiceID keys every query and update, while TodaysID only appears in labels and in the
		/// not-found message.
		/// </summary>
		public frmCreditAmount(int InvoiceID, int TodaysID)
		{

			InitializeComponent();
			this.InvoiceID = InvoiceID;
			this.TodaysID = TodaysID;
		}
		private void bn7_Click(object sender, EventArgs e)
		{
			addinput(7);
		}

		private void bn8_Click(object sender, EventArgs e)
		{
			addinput(8);
		}

		private void bn9_Click(object sender, EventArgs e)
		{
			addinput(9);
		}

		private void bn4_Click(object sender, EventArgs e)
		{
			addinput(4);
		}

		private void bn5_Click(object sender, EventArgs e)
		{
			addinput(5);
		}

		private void bn6_Click(object sender, EventArgs e)
		{
			addinput(6);
		}

		private void bn1_Click(object sender, EventArgs e)
		{
			addinput(1);
		}

		private void bn2_Click(object sender, EventArgs e)
		{
			addinput(2);
		}

		private void bn3_Click(object sender, EventArgs e)
		{
			addinput(3);
		}

		private void bn0_Click(object sender, EventArgs e)
		{
			addinput(0);
		}

		/// <summary>
		/// Toggles the sign of the entry, except that "0.00" becomes "+0.00" rather than a negated
		/// zero.
		/// </summary>
		private void btnSub_Click(object sender, EventArgs e)
		{
			if (txtInput.Text == "0.00") {
				txtInput.Text = "+0.00";
			} else {
				txtInput.Text = Convert.ToString(-double.Parse(txtInput.Text));
			}
		}

		/// <summary>
		/// Appends two zeros by multiplying by 100, e.g. "0.75" becomes "75.00"; text that fails to
		/// parse restarts from 0.
		/// </summary>
		private void bnDot_Click(object sender, EventArgs e)
		{
			double temp;
			try {
				temp = double.Parse(txtInput.Text);
			} catch (Exception) {
				temp = 0;
			}
			temp = temp * 100 + 0;
			txtInput.Text = string.Format("{0:0.00}", Math.Round(temp, 2));
		}
		/// <summary>
		/// Cash-register style entry: starting from "0.00", pressing 7 gives 0*10+0.07 = "0.07",
		/// then pressing 5 gives 0.07*10+0.05 = "0.75". Text that fails to parse counts as 0.
		/// </summary>
		private void addinput(int num)
		{
			double temp;
			try {
				temp = double.Parse(txtInput.Text);
			} catch (Exception) {
				temp = 0;
			}
			temp = temp * 10 + 0.01 * num;
			// A "-0.00" entry keeps its minus sign: the new value is formatted first and then
			// negated, so 7 yields "-0.07".
			if (txtInput.Text == "-0.00") {
				txtInput.Text = string.Format("{0:0.00}", Math.Round(temp, 2));
				txtInput.Text = Convert.ToString(-double.Parse(txtInput.Text));
			} else {
				txtInput.Text = string.Format("{0:0.00}", Math.Round(temp, 2));
			}
		}
		/// <summary>
		/// Same shift-and-add as the int overload, taking the digit as text and treating text that
		/// fails to parse as 0. It has no handling for "-0.00".
		/// </summary>
		private void addinput(string num)
		{
			double temp;
			try {
				temp = double.Parse(txtInput.Text);
			} catch (Exception) {
				temp = 0;
			}
			double digit;
			try {
				digit = double.Parse(num);
			} catch (Exception) {
				digit = 0;
			}
			temp = temp * 10 + digit * 0.01;
			txtInput.Text = string.Format("{0:0.00}", Math.Round(temp, 2));
		}
		private void bnC_Click(object sender, EventArgs e)
		{
			txtInput.Text = "0.00";
		}

		/// <summary>
		/// Undoes the last digit by dropping the final character and dividing by ten, e.g. "12.34"
		/// becomes "12.3", then 1.23. On "0.00" the result stays "0.00".
		/// </summary>
		private void bnback_Click(object sender, EventArgs e)
		{
			if (txtInput.Text.Length == 0)
				return;
			txtInput.Text = txtInput.Text.Substring(0, txtInput.Text.Length - 1);
			double temp = double.Parse(txtInput.Text);
			temp = temp / 10;
			txtInput.Text = string.Format("{0:0.00}", Math.Round(temp, 2));
		}

		private void Button2_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmCreditTip_Load(object sender, EventArgs e)
		{
			initdatabase();
		}
		/// <summary>
		/// Only the first row of the result is shown. If no row matches, the user is told and the
		/// form is disposed before any label is set.
		/// </summary>
		private void initdatabase()
		{
			IDbConnection dblocal = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			string mySql;
			
			// MPS and IPN read credittransinfomps and alias its columns (Amount, CC_Number,
			// refnum, ispostauth) to the names the other branches get from credittransinfo. MPS
			// accepts PreAuth, Sale or PreAuthCapture rows, IPN only Authorize rows.
			if (CommonBase.CNN.IsMPS) {
				mySql = "SELECT credittransinfomps.*,credittransinfomps.amountauthorize as Amount,credittransinfomps.AcctNo as CC_Number,credittransinfomps.refno as refnum ,credittransinfomps.avsresult as AvsResltCode,credittransinfomps.cvvresult as cvvrefcode, credittransinfomps.iscaptured as ispostauth,invoice.amount as IAmount,invoice.Tip, invoice.OrderID,invoice.paymenttype,creditinfo.cclastfor, creditinfo.track2, creditinfo.CC_Exp FROM invoice, credittransinfomps, creditinfo  where invoice.InvoiceID=" + InvoiceID + " and invoice.InvoiceID=credittransinfomps.InvoiceID and credittransinfomps.AcctNo=creditinfo.cc_number and (trancode = 'PreAuth' or trancode= 'Sale' or trancode='PreAuthCapture') ";
			} else if (CommonBase.CNN.IsIPN) {
				mySql = "SELECT credittransinfomps.*,credittransinfomps.amountauthorize as Amount,credittransinfomps.AcctNo as CC_Number,credittransinfomps.refno as refnum ,credittransinfomps.avsresult as AvsResltCode,credittransinfomps.cvvresult as cvvrefcode, credittransinfomps.iscaptured as ispostauth,invoice.amount as IAmount,invoice.Tip, invoice.OrderID,invoice.paymenttype,creditinfo.cclastfor, creditinfo.track2, creditinfo.CC_Exp FROM invoice, credittransinfomps, creditinfo  where invoice.InvoiceID=" + InvoiceID + " and invoice.InvoiceID=credittransinfomps.InvoiceID and credittransinfomps.AcctNo=creditinfo.cc_number and (trancode = 'Authorize' ) ";

			} else if (CommonBase.CNN.IsTDC) {
				// TDC accepts trancode values whose text from the second character on is "52" or
				// "51"; the default branch accepts only "51".
				mySql = "SELECT credittransinfo.* ,invoice.amount as IAmount, invoice.OrderID, invoice.paymenttype,creditinfo.cclastfor, invoice.Tip,creditinfo.track2, creditinfo.CC_Exp FROM invoice, credittransinfo, creditinfo  where invoice.InvoiceID=" + InvoiceID + " and invoice.InvoiceID=credittransinfo.InvoiceID and credittransinfo.cc_number=creditinfo.cc_number and (substr(trancode,2)='52' or substr(trancode,2)='51') ";
			} else {
				mySql = "SELECT credittransinfo.* ,invoice.amount as IAmount, invoice.OrderID, invoice.paymenttype,creditinfo.cclastfor,invoice.Tip, creditinfo.track2, creditinfo.CC_Exp FROM invoice, credittransinfo, creditinfo  where invoice.InvoiceID=" + InvoiceID + " and invoice.InvoiceID=credittransinfo.InvoiceID and credittransinfo.cc_number=creditinfo.cc_number and substr(trancode,2)='51' ";
			}

			invoicetable = CommonBase.GlobalLib.TableFill(dblocal, mySql);
			invoicetable.PrimaryKey = new DataColumn[] {
				invoicetable.Columns["InvoiceID"]
			};
			
			dblocal.Close();
			
			if (invoicetable.Rows.Count == 0) {
				MessageBox.Show("OrderID:" + TodaysID + " cannot be found!!");
				Dispose();
				return;
			}
			
			// AmountPurchase and AmountGratuity are read from the joined transaction row for the
			// "Prev Auth" labels, while IAmount and Tip come from the invoice.
			DataRow dr = invoicetable.Rows[0];
			
			InfAmt = Convert.ToDouble(dr["IAmount"]);
			double Tip = Convert.ToDouble(dr["Tip"]);
			string cc_cclastfor = Convert.ToString(dr["cclastfor"]);
			
			Amount = Convert.ToDouble(dr["AmountPurchase"]);
			double PostTipAmount = Convert.ToDouble(dr["AmountGratuity"]);
			int PaymentType = Convert.ToInt32(dr["Paymenttype"]);
			
			
			CommonBase.GlobalFunctions.StringFormat(InfAmt, "$0.00");
			lblAmount.Text = "Amount: " + CommonBase.CNN.rdm(InfAmt);
			lbTips.Text = "Tips: " + CommonBase.CNN.rdm(Tip);
			lblCardNum.Text = "The Credit Card Number:" + cc_cclastfor;
			// hashpayment is indexed by the invoice's numeric payment type to get the card type
			// text.
			lblCardType.Text = "Credit Card Type: " + CommonBase.CNN.hashpayment[PaymentType];
			lblTodaysID.Text = "OrderID: " + TodaysID.ToString();
			lblPostAmount.Text = "Prev Auth Amount: " + CommonBase.CNN.rdm(Amount);
			lbPostTips.Text = "Prev Auth Tips: " + CommonBase.CNN.rdm(PostTipAmount);
			txtInput.Focus();
		}

		private void bnOK_Click(object sender, EventArgs e)
		{
			IDbConnection dblocal = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			string mySql;

			double myAmount = 0;
			double myCancelAmount = 0;
			double AmountOfTip = 0;
			DataTable dt = new DataTable();
			// This read always uses credittransinfomps, whatever the processor flag. With no row,
			// myAmount stays 0, so any positive cut-back fails the check below.
			mySql = "select AmountPurchase,AmountGratuity,AmountAuthorize from credittransinfomps where InvoiceID=" + InvoiceID;
			dt = CommonBase.GlobalLib.TableFill(dblocal, mySql);
			if (dt.Rows.Count > 0) {
				myAmount = Convert.ToDouble(dt.Rows[0]["AmountPurchase"].ToString());
				AmountOfTip = Convert.ToDouble(dt.Rows[0]["AmountGratuity"].ToString());
				myCancelAmount = myAmount;
			}

			double cutBack;
			// A non-numeric entry stops here before any update, and the connection is closed.
			if (!double.TryParse(txtInput.Text, out cutBack)) {
				MessageBox.Show("Err Input");
				dblocal.Close();
				return;
			}

			// Worked case: AmountPurchase 50, AmountGratuity 8, input 12.50 gives myAmount 37.50
			// and TotalAmount 45.50. An input above 50 goes to the else branch instead.
			if ((myAmount - double.Parse(txtInput.Text)) >= 0) {

				try {
					myAmount = myAmount - double.Parse(txtInput.Text);
				} catch (Exception) {
					MessageBox.Show("Err Input");
					return;
				}
				TotalAmount = myAmount + AmountOfTip;



				if (CommonBase.CNN.IsMPS) {
					// The PreAuth row gets the new authorize total and Iscaptured 0. The
					// PreAuthCapture row gets its AmountAuthorize as the SQL expression "myAmount
					// + tip", which the database adds up, and is flagged captured and adjusting.
					// The invoice Amount is then set to the purchase amount without the tip.
					mySql = "update credittransinfomps set AmountAuthorize= " + TotalAmount.ToString() + " , AmountPurchase = " + myAmount.ToString() + " ,Iscaptured = 0 where trancode= 'PreAuth' and InvoiceID=" + InvoiceID + "; update credittransinfomps set  AmountAuthorize= " + myAmount.ToString() + " + " + AmountOfTip.ToString() + " , AmountPurchase = " + myAmount.ToString() + "  ,Iscaptured = 1 , isadjusting=1 where trancode= 'PreAuthCapture' and InvoiceID=" + InvoiceID;
					CommonBase.GlobalLib.UpdateDB(dblocal, mySql);
					mySql = "update invoice set Amount=" + myAmount.ToString() + "   where InvoiceID=" + InvoiceID;
					CommonBase.GlobalLib.UpdateDB(dblocal, mySql);
				} else if (CommonBase.CNN.IsIPN) {
					mySql = "update credittransinfomps set  AmountAuthorize= " + TotalAmount.ToString() + " , AmountPurchase = " + myAmount.ToString() + "  ,Iscaptured = 0 where trancode= 'Authorize' and InvoiceID=" + InvoiceID.ToString();
					CommonBase.GlobalLib.UpdateDB(dblocal, mySql);
					mySql = "update invoice set Amount=" + myAmount.ToString() + "    where InvoiceID=" + InvoiceID;
					CommonBase.GlobalLib.UpdateDB(dblocal, mySql);
				} else {
					// Other processors store the purchase plus tip total as postamount and clear
					// IsPostAuth. TDC also rewrites the invoice tip from the TipAmount field and
					// marks it confirmed.
					mySql = "update credittransinfo set postamount=" + TotalAmount.ToString() + " , IsPostAuth = 0 where InvoiceID=" + InvoiceID;
					CommonBase.GlobalLib.UpdateDB(dblocal, mySql);
					if (CommonBase.CNN.IsTDC) {
						mySql = "update invoice set tip=" + TipAmount + " , tipconfirm=true where InvoiceID=" + InvoiceID;
						CommonBase.GlobalLib.UpdateDB(dblocal, mySql);
					}

				}
			} else {
				// On rejection the entry is reset and the form still closes below, so the user has
				// to reopen it to try again.
				MessageBox.Show("Input tips must be lower than $" + myCancelAmount);
				txtInput.Text = "0.00";
				InfAmt = myCancelAmount;
			}

			dblocal.Close();

			this.Close();
		}

		/// <summary>
		/// Enter submits like the OK button; the null sender and args are never read by bnOK_Click.
		/// </summary>
		private void txtInput_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				bnOK_Click(null, null);
			}
		}

	}
}
