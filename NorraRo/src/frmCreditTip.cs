/*
 * Lets the operator add to or reduce the tip on an invoice's stored credit transaction. The
 * constructor stores the invoice and daily IDs. Load ties the numeric keypad to the input box and
 * calls initdatabase, which reads the PreAuth row (or the Sale row when CNN.CreditAPI is 1) joined
 * with its invoice, fills the labels, and disposes the form if no row is found, the row is
 * captured, or it was a partial sale. bnOK_Click reads the stored gratuity, adds the typed value
 * to it, and writes the new authorized amount and tip back, branching on CNN.CreditAPI. Amount and
 * myTranCode are set during load and read again on OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    public partial class frmCreditTip : Form
    {
        /// <summary>
        /// Authorized amount of the first loaded transaction row, before any returns are
        /// subtracted; bnOK_Click adds the new tip to it.
        /// </summary>
        private double Amount;
        /// <summary>
        /// Set from the ispostauth alias of iscaptured; the DataRow lookup by "IsPostAuth" matches
        /// that alias because DataTable column names match without regard to case.
        /// </summary>
        private bool IsPostAuth;

        /// <summary>
        /// Holds the rows loaded by initdatabase; only the first row is read.
        /// </summary>
        System.Data.DataTable invoicetable = new System.Data.DataTable();

        /// <summary>
        /// Reset to zero on each OK press, then set to the stored gratuity plus the typed amount
        /// before it is written to the database.
        /// </summary>
        double TipAmount = 0.0;
        double TotalAmount = 0.0;
        double InfAmt = 0.0;

        int InvoiceID = 0;
        int TodaysID = 0;

        /// <summary>
        /// Filled in initdatabase with the expiry date, account number, invoice ID and order ID of
        /// the loaded transaction.
        /// </summary>
        credit myCreditInfo = new credit();
        /// <summary>
        /// Set first from the row read at load and then overwritten from the first row read on OK;
        /// it picks the label text and the CreditAPI 1 update branch.
        /// </summary>
        string myTranCode = string.Empty;

        public frmCreditTip(int InvoiceID, int TodaysID)
        {
            InitializeComponent();
            this.InvoiceID = InvoiceID;
            this.TodaysID = TodaysID;
        }

        private void CreditTip_Load(object sender, EventArgs e)
        {
            // The keypad writes into txtInput, so every tip entry, keyed or typed, ends up in that
            // box.
            numKey1.InputControl = txtInput;
            initdatabase();
        }

        /// <summary>
        /// Flips the sign of the typed amount. "0.00" becomes "-0.00" as text; otherwise the parsed
        /// value is negated and reformatted, so "5.00" becomes "-5" and "-3" becomes "3". Text that
        /// does not parse becomes "-0".
        /// </summary>
        private void btnSub_Click(object sender, EventArgs e)
        {
            if (txtInput.Text == "0.00")
            {
                txtInput.Text = "-0.00";
            }
            else
            {
                try
                {
                    txtInput.Text = Convert.ToString(-double.Parse(txtInput.Text));
                }
                catch
                {
                    txtInput.Text = "-0";
                }
            }
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        //Return total amount AuthCode
        private double getRetAmount(int OrderID, string AuthCode) { 
            // Sums the AmountAuthorize of every Return transaction whose RefNo equals the given
            // AuthCode and whose invoice belongs to OrderID; with no matches the result is 0. A
            // null AuthCode is treated as an empty string.
            MyDBC my = new MyDBC();
            double returnAmount = 0;
            string strSQL = "select   credittransinfomps.AmountAuthorize  from  credittransinfomps,Invoice where  credittransinfomps.TranCode='Return' and  credittransinfomps.RefNo='" + MySqlHelper.EscapeString(AuthCode ?? "") + "' and  credittransinfomps.InvoiceID = Invoice.InvoiceID and Invoice.OrderID =" + OrderID + "; ";

            System.Data.DataTable t = new System.Data.DataTable();
            my.TableFill(my.Mysqlconn, strSQL, ref t);
            // The connection is closed right after the fill, so each call opens its own MyDBC.
            my.Mysqlconn.Close();
            my.Mysqlconn.Dispose();
            my = null;
            if (t.Rows.Count > 0)
            {
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    returnAmount += Convert.ToDouble(t.Rows[i]["AmountAuthorize"]);
                }
            }
            return returnAmount;
        }

        private void initdatabase()
        {
            MyDBC my = new MyDBC();
            string strSQL = "SELECT  credittransinfomps.*,credittransinfomps.amountauthorize as Amount,credittransinfomps.AcctNo as CC_Number,credittransinfomps.refno as refnum ,credittransinfomps.avsresult as AvsResltCode,credittransinfomps.cvvresult as cvvrefcode,  credittransinfomps.iscaptured as ispostauth,invoice.amount as IAmount, invoice.OrderID,invoice.paymenttype,credittransinfomps.expdate as  CC_Exp FROM invoice,  credittransinfomps  where invoice.InvoiceID=" + InvoiceID + " and invoice.InvoiceID=credittransinfomps.InvoiceID   and  credittransinfomps.trancode = 'PreAuth' ";
            // Under CreditAPI 1 the tip is added to the Sale row; under the other modes it is
            // added to the PreAuth row.
            if (CNN.CreditAPI == 1)
                strSQL = "SELECT  credittransinfomps.*,credittransinfomps.amountauthorize as Amount,credittransinfomps.AcctNo as CC_Number,credittransinfomps.refno as refnum ,credittransinfomps.avsresult as AvsResltCode,credittransinfomps.cvvresult as cvvrefcode,  credittransinfomps.iscaptured as ispostauth,invoice.amount as IAmount, invoice.OrderID,invoice.paymenttype,credittransinfomps.expdate as  CC_Exp FROM invoice,  credittransinfomps  where invoice.InvoiceID=" + InvoiceID + " and invoice.InvoiceID=credittransinfomps.InvoiceID   and    credittransinfomps.trancode = 'Sale'  ";
            my.TableFill(my.Mysqlconn, strSQL, ref invoicetable);

            // Keys the table on InvoiceID; DataTable requires key values to be unique, so more
            // than one matching row for the invoice makes this assignment throw.
            invoicetable.PrimaryKey = new System.Data.DataColumn[] { invoicetable.Columns["InvoiceID"] };
            my.Mysqlconn.Close();
            my.Mysqlconn.Dispose();
            my = null;

            // With no matching transaction the form shows a message and disposes itself from
            // inside Load, so it never shows.
            if (invoicetable.Rows.Count == 0)
            {
                frmShowMess m = new frmShowMess("OrderID:" + TodaysID + " cannot be found!!");
                m.ShowDialog();
                m.Dispose();
                Dispose();
            }
            else
            {
                DataRow rowData = invoicetable.Rows[0];
                myTranCode = Convert.ToString(rowData["TranCode"]);
                // Captured (settled) transactions and partial sales are refused in the same way;
                // the form is disposed before any label is filled.
                if (rowData["iscaptured"].ToString().Trim() == "1")
                {
                    frmShowMess ms11 = new frmShowMess("This invoice  is Settled!");
                    ms11.ShowDialog();
                    ms11.Dispose();
                    Dispose();
                    return;
                }
                if (rowData["AcqRefData"].ToString().Trim() == "OK PRTL SALE")
                {
                    frmShowMess ms11 = new frmShowMess("This invoice  is PRTL SALE!");
                    ms11.ShowDialog();
                    ms11.Dispose();
                    Dispose();
                    return;
                }
                string fromInvoiceDetail = Convert.ToString(rowData["AuthCode"]);

                int intOrderId = Convert.ToInt32(rowData["OrderID"]);
                string tstrshow = "";
                double returnAmountShow = 0;

                //return Amount
                if (CNN.CreditAPI == 1)
                {
                    returnAmountShow = getRetAmount(intOrderId, rowData["AuthCode"].ToString().Trim());
                    if (returnAmountShow > 0.009)
                    {
                        tstrshow = "(Return" + Globals.StringFormat(Math.Round(returnAmountShow, 2), "$0.00") + ")";
                    }
                }

                InfAmt = Convert.ToDouble((rowData["IAmount"]));
                string _fourdigit = Convert.ToString(rowData["cclastfor"]);
                // Account numbers are stored encrypted except under CreditAPI 1, where the stored
                // AcctNo is used as is.
                TripleDES decodePassword = new TripleDES();

                Amount = Convert.ToDouble(rowData["Amount"]);
                int paytype = Convert.ToInt32(rowData["Paymenttype"]);
                string inf = Globals.StringFormat(InfAmt, "$0.00");
                lblAmount.Text = "Amount: " + Globals.rdm(Amount - returnAmountShow) + tstrshow;
                lblCardNum.Text = "The Credit Card Number:" + _fourdigit;
                lblCardType.Text = "Credit Card Type: " + CNN.hashpayment[paytype];
                lblTodaysID.Text = "TodaysID: " + TodaysID;
                if (myTranCode.Trim() == "PreAuth")
                {
                    lblPostAmount.Text = "Prev Auth Amount: " + Globals.rdm(Amount - returnAmountShow);
                }
                else
                {
                    lblPostAmount.Text = "Sale Amount: " + Globals.rdm(Amount - returnAmountShow);
                }
                lbMessage.Text = string.Empty;
                string encodedTrack2 = "";
                string encodedNumber = Convert.ToString(rowData["CC_number"]);
                myCreditInfo.ExpDate = Convert.ToString(rowData["CC_Exp"]);


                if (CNN.CreditAPI == 1)
                {
                    myCreditInfo.ACcountNum = encodedNumber;
                }
                else
                {
                    if (encodedTrack2 != "" && encodedTrack2 != "Swiped")
                    {
                        myCreditInfo.Track2 = decodePassword.Decrypt(encodedTrack2);
                    }
                    myCreditInfo.ACcountNum = decodePassword.Decrypt(encodedNumber);
                }
                myCreditInfo.InvoiceID = InvoiceID;
                myCreditInfo.OrderID = Convert.ToInt32(rowData["OrderID"]);

                if (rowData["IsPostAuth"] == System.DBNull.Value)
                {
                    IsPostAuth = false;
                }
                else
                {
                    IsPostAuth = Convert.ToBoolean(rowData["IsPostAuth"]);
                }

                txtInput.Focus();
            }
        }

        /// <summary>
        /// Rejects empty, lone "-" or "." and anything that does not parse, returning with no
        /// message.
        /// </summary>
        private void bnOK_Click(object sender, EventArgs e)
        {
            string w1 = txtInput.Text.Trim();
            if (w1.Length == 0 || w1 == "-" || w1 == ".")
                return;
            else
            {
                try
                {
                    double.Parse(w1);
                }
                catch
                {
                    return;
                }
                MyDBC my2 = new MyDBC();
                string strSQL;

                DataTable drgratuity = new DataTable();
                // Under CreditAPI 1 the query takes every column joined with the invoice;
                // otherwise it takes only gratuity, AuthCode and TranCode.
                strSQL = "select AmountGratuity,AuthCode,TranCode from  credittransinfomps  where InvoiceID=" + InvoiceID;
                TipAmount = 0.0;

                if (CNN.CreditAPI == 1)
                {
                    TipAmount = 0.0;
                    strSQL = "select  credittransinfomps.*,invoice.orderid from  credittransinfomps,invoice where  credittransinfomps.InvoiceID=invoice.InvoiceID  and  credittransinfomps.InvoiceID=" + InvoiceID;
                }
                string fromInvoiceDetail = "";
                my2.TableFill(my2.Mysqlconn, strSQL, ref drgratuity);
                if (drgratuity.Rows.Count > 0)
                {
                    // Only the first returned row's gratuity, AuthCode and TranCode are used.
                    // TipAmount was reset just above, so this is the stored tip rather than a
                    // running sum.
                    TipAmount += Convert.ToDouble(drgratuity.Rows[0]["AmountGratuity"].ToString());
                    fromInvoiceDetail = drgratuity.Rows[0]["AuthCode"].ToString();
                    myTranCode = Convert.ToString(drgratuity.Rows[0]["TranCode"]);
                }

                // A missing row or an empty AuthCode stops the update only outside CreditAPI 1;
                // under CreditAPI 1 the update goes ahead without an AuthCode.
                if ((drgratuity.Rows.Count == 0 || fromInvoiceDetail == "") && CNN.CreditAPI != 1)
                {
                    frmShowMess msg = new frmShowMess("AuthCode  Error.");
                    msg.ShowDialog();
                    msg.Dispose();
                    my2.Mysqlconn.Close();
                    my2.Mysqlconn.Dispose();
                    my2 = null;
                }
                else
                {
                    // Values of 100 or more need a Yes/No confirmation, and both answers are
                    // written to the debug log. Choosing No returns with the form still open.
                    if (Double.Parse(w1) >= 100)     // Ask if tip is more than $100
                    {
                        // Ask if they want to continue with the over $100 tip
                        if (MessageBox.Show("Input Tips More then $100, Are you sure?? Yes/No", "Tips", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                        {
                            GlobalFunctions.WriteDebugLog("NFC ADD Tips Log:" + "Input Tips More then $100:Confirm Tip:" + txtInput.Text);
                        }
                        else
                        {   // if pressed no, cancel
                            GlobalFunctions.WriteDebugLog("NFC ADD Tips Log:" + "Input Tips More then $100:Cancel Tip:" + txtInput.Text);
                            return;
                        }
                    }

                    // The typed value adjusts the stored tip rather than replacing it, so a
                    // negative entry lowers it. With a stored tip of 5, entering -3 gives 2, while
                    // entering -7 gives -2 and goes to the error branch, which still closes the
                    // form afterwards.
                    if ((TipAmount + Double.Parse(w1)) >= 0)
                    {
                        try
                        {
                            TipAmount += Double.Parse(w1);
                        }
                        catch (Exception)
                        {
                            GlobalFunctions.WriteDebugLog("NFC ADD Tips Log:" + "Err Input:" + txtInput.Text);
                            frmShowMess msg = new frmShowMess("Err Input");
                            msg.ShowDialog();
                            msg.Dispose();
                            my2.Mysqlconn.Close();
                            my2.Mysqlconn.Dispose();
                            my2 = null;
                            return;
                        }

                        TotalAmount = TipAmount + Amount;
                        if (CNN.CreditAPI == 0 || CNN.CreditAPI == 2)
                        {
                            // Assigning TimStamp (and paytime below) to itself keeps those columns
                            // unchanged if MySQL is set to auto-update them. The PreAuth row is
                            // left uncaptured, and any PreAuthCapture row is marked captured and
                            // adjusting, both with the same new total.
                            strSQL = "update  credittransinfomps set AmountAuthorize=AmountPurchase+" + TipAmount + " , amountgratuity=" + TipAmount + " ,Iscaptured = 0,TimStamp=TimStamp where trancode= 'PreAuth' and InvoiceID=" + InvoiceID + "; update  credittransinfomps set AmountAuthorize=AmountPurchase+" + TipAmount + " , amountgratuity=" + TipAmount + " ,Iscaptured = 1 , isadjusting=1,TimStamp=TimStamp where trancode= 'PreAuthCapture' and InvoiceID=" + InvoiceID;
                            my2.UpdateDB(my2.Mysqlconn, strSQL);
                            strSQL = "update invoice  set tip=" + TipAmount + " , tipconfirm=true,paytime=paytime where InvoiceID=" + InvoiceID;
                            my2.UpdateDB(my2.Mysqlconn, strSQL);
                        }
                        else if (CNN.CreditAPI == 1 && myTranCode == "Sale")
                        {
                            var PreAmount = 0.0;
                            strSQL = "select AmountAuthorize from  credittransinfomps where InvoiceID=" + InvoiceID;
                            // PreAmount is read before the Sale row is updated, so it holds the
                            // old authorized total, old tip included. Reading it after the update
                            // would count the new tip twice.
                            my2.readfill(my2.Mysqlconn, ref PreAmount, strSQL);
                            strSQL = "update  credittransinfomps set AmountAuthorize=AmountPurchase+(" + TipAmount + ") , amountgratuity=" + TipAmount + " ,Iscaptured = 0,TimStamp=TimStamp where trancode= 'Sale' and InvoiceID=" + InvoiceID + ";";
                            my2.UpdateDB(my2.Mysqlconn, strSQL);
                            double w2 = double.Parse(w1);
                            double w3 = 0.0;
                            strSQL = "select amount from invoice   where InvoiceID=" + InvoiceID;
                            my2.readfill(my2.Mysqlconn, ref w3, strSQL);
                            // absAmount is the old authorized total minus the invoice amount,
                            // which is the tip already charged. For example, 55 authorized on a 50
                            // invoice gives 5, and entering 3 sets the invoice tip to 8. Below one
                            // cent the invoice tip is just the typed amount.
                            double absAmount = PreAmount - w3;
                            if (absAmount < 0.01)
                            {
                                strSQL = "update invoice  set tip= " + w2 + "  , tipconfirm=true,paytime=paytime where InvoiceID=" + InvoiceID;
                            }
                            else
                            {
                                // Increment tip amount
                                strSQL = "update invoice  set tip=  " + (absAmount + w2) + "  , tipconfirm=true,paytime=paytime where InvoiceID=" + InvoiceID;
                            }
                            my2.UpdateDB(my2.Mysqlconn, strSQL);
                        }
                    }
                    else
                    {
                        // The message shows the stored tip, which is the largest amount a negative
                        // entry can take off. The input and TipAmount are reset, and the form
                        // still closes below.
                        GlobalFunctions.WriteDebugLog("NFC ADD Tips Log:" + "Err Input:" + "Input tips must be lower than $" + TipAmount);
                        frmShowMess msg2 = new frmShowMess("Input tips must be lower than $" + TipAmount);
                        msg2.ShowDialog();
                        msg2.Dispose();
                        this.txtInput.Text = "0.00";
                        TipAmount = 0.0;
                    }
                    my2.Mysqlconn.Close();
                    my2.Mysqlconn.Dispose();
                    my2 = null;
                    // The form closes after any path that reaches here, including CreditAPI 1 with
                    // a TranCode other than Sale, where nothing is written.
                    Close();
                }
            }
        }

        private void numKey1_Load(object sender, EventArgs e)
        {

        }
    }
}
