/*
 * Adjusts the tip on one paid invoice. On load, the form reads the invoice row and shows the
 * amount, the stored tip, the card type and the amount plus tip; if there is no row, it shows a
 * message and disposes itself. The keypad types into txtInput, and the minus button negates the
 * entry. OK reads the stored tip and order ID again and treats the input as a change to the tip.
 * If the result is not negative, it writes the new tip and adds the same change to the order's
 * paidamount; either way the form then closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using NorraRo.PosControl;
using Common;
using NorraRo;
using System.Xml.Serialization;

namespace NorraRo
{
    /// <summary>
    /// Tip adjustment for one paid card invoice: writes the new tip and moves the order's paid
    /// amount by the difference.
    /// </summary>
    public class frmTermTip : System.Windows.Forms.Form
    {
        /// <summary>
        /// Invoice amount plus the tip as read in initdatabase; it is not refreshed when OK rereads
        /// the tip.
        /// </summary>
        double Amount;
        internal System.Windows.Forms.Button btnSub;
        internal System.Windows.Forms.Label lbMessage;
        internal System.Windows.Forms.Button Button2;
        internal System.Windows.Forms.TextBox txtInput;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label lblPostAmount;
        internal System.Windows.Forms.Label lblCardType;
        internal System.Windows.Forms.Label lblAmount;
        internal System.Windows.Forms.Label lblTodaysID;
        internal System.Windows.Forms.Label lbTip;
        private NorraRo.PosControl.NumKey numKey1;
        internal System.Windows.Forms.Button bnOK;
        private DataTable invoicetable = new DataTable();
        /// <summary>
        /// Starts at 0. OK first adds the stored tip and then the input, so it only holds the new
        /// tip after that sequence.
        /// </summary>
        private double TipAmount = 0;   //new
        private double oldTipAmount = 0;//old
        private double TotalAmount = 0; 
        private double InfAmt = 0;         //old post credit
        private int InvoiceID = 0;
        private int TodaysID = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only stores the IDs; nothing is read from the database until the Load event runs
        /// initdatabase.
        /// </summary>
        public frmTermTip(int InvoiceID, int TodaysID)
        {
            InitializeComponent();
            this.InvoiceID = InvoiceID;
            this.TodaysID = TodaysID;
        }
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                // Composited painting draws the form and its children together to cut flicker on
                // redraw.
                cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }
        private void CreditTip_Load(object sender, System.EventArgs e)
        {
            // Routes the keypad's presses into txtInput, so the keypad and the minus button act on
            // the same text.
            numKey1.InputControl = this.txtInput;
            initdatabase();
        }

        private void btnSub_Click(object sender, System.EventArgs e)
        {
            // "0.00" gets a literal minus so staff can then type a negative correction.
            if (txtInput.Text == "0.00")
            {
                txtInput.Text = "-0.00";
            }
            else
                try
                {
                    // The parsed value is written back, so "5.50" negated shows as "-5.5".
                    txtInput.Text = Convert.ToString(-double.Parse(txtInput.Text));
                }
                catch
                {
                    // Text that cannot be parsed, such as "abc", is replaced by "-0" rather than
                    // left in place.
                    txtInput.Text = "-0";
                }
        }

        private void Button2_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        private void initdatabase()
        {
            // The invoice ID is an int concatenated into the SQL text, and the table is filled
            // through MyDBC's own connection.
            MyDBC cn = new MyDBC();
            string str = "SELECT invoice.*    FROM invoice    where invoice.InvoiceID=" + InvoiceID;
            cn.TableFill(cn.Mysqlconn, str, ref invoicetable);

            // The key is set so later lookups can find the row by InvoiceID.
            this.invoicetable.PrimaryKey = new DataColumn[] { invoicetable.Columns["InvoiceID"] };
            //Primary Key define to array 

            cn.Mysqlconn.Close();
            // The connection is released before the empty-result check, so the early return leaves
            // no connection open.
            cn.Mysqlconn.Dispose();
            cn = null;
            
            if (invoicetable.Rows.Count == 0)
            {
                frmShowMess msgfrm = new frmShowMess("OrderID:" + TodaysID + " cannot be found!!");
                msgfrm.ShowDialog();
                msgfrm.Dispose();
                // The form is disposed straight from Load when the invoice is missing, so none of
                // the labels are filled.
                this.Dispose();
                return;
            }
            
            
            System.Data.DataRow dr = invoicetable.Rows[0];
            // InfAmt holds the amount without the tip; Amount is amount plus the tip stored when
            // the form opened.
            InfAmt =    Convert.ToDouble( dr["Amount"]) ;
            oldTipAmount = Convert.ToDouble(dr["tip"]) ;
            Amount = Convert.ToDouble(dr["Amount"]) + Convert.ToDouble(dr["tip"]);
            // The payment type code is used as a key into CNN.hashpayment to get the card type
            // label.
            int PaymentType = Convert.ToInt32(dr["Paymenttype"]);
            string amt = Common.Globals.StringFormat(InfAmt, "$0.00");
            lblAmount.Text = "Amount: " +Common.Globals.rdm(InfAmt);
            lbTip.Text = "Tip: " + Globals.rdm(Convert.ToDouble(dr["tip"]));
            lblCardType.Text = "Credit Card Type: " + CNN.hashpayment[PaymentType];
            lblTodaysID.Text = "TodaysID: " + TodaysID.ToString();
            lblPostAmount.Text = "Prev   Amount: " + Common.Globals.rdm(Amount);
            this.lbMessage.Text = string.Empty;
            this.txtInput.Focus();
            return;
        }




        private void bnOK_Click(object sender, System.EventArgs e)
        {

            string strinput = txtInput.Text.Trim();

            // A lone sign or point is still being typed and is ignored rather than treated as
            // zero.
            if (strinput.Length == 0 || strinput == "-" || strinput == ".")
            {
                return;
            }
            else
            {
                try
                {
                    // A value that does not parse returns silently, leaving the form open with the
                    // text unchanged.
                    double.Parse(strinput);
                }
                catch
                {
                    return;
                }
                MyDBC cn = new MyDBC();
                string sqlStr;
                DataTable infotable = new DataTable();
                // The tip is reread here rather than taken from the row loaded at open, so the
                // change applies to the tip as it is now.
                sqlStr = "select tip,orderid from invoice  where InvoiceID=" + InvoiceID;
                // Stays -1 if the invoice row no longer exists, and that value goes into the
                // orders update.
                int OrderID = -1;
                cn.TableFill(cn.Mysqlconn, sqlStr, ref infotable);

               if (infotable.Rows.Count > 0)
               {
                   // The entered value is added to the tip now in the database, so input is a
                   // change, not a new total: stored 2.00 with input 1.50 gives 3.50.
                   TipAmount += Convert.ToDouble( infotable.Rows[0]["tip"].ToString()) ;
                   OrderID = Convert.ToInt32(infotable.Rows[0]["orderid"] );
               }
                // The resulting tip may not go below zero.
                if (TipAmount + double.Parse(strinput) >= 0)
                {
                    try
                    {
                        TipAmount += double.Parse(strinput);
                    }
                    catch (Exception)
                    {
                        frmShowMess showfrm = new frmShowMess("Err Input");
                        showfrm.ShowDialog();
                        showfrm.Dispose();
                        return;
                    }
                    TotalAmount = TipAmount + Amount;
                    // tipconfirm is set to true on every accepted adjustment, including an input
                    // of zero.
                    sqlStr = "update invoice  set tip=" + TipAmount + " , tipconfirm=true where InvoiceID=" + InvoiceID;
                    cn.UpdateDB(cn.Mysqlconn, sqlStr, null);

                    // The order moves by the new tip minus the tip stored just before this update,
                    // that is by the entered change, e.g. 3.50 - 2.00 adds 1.50.
                    sqlStr = "update  orders set paidamount= paidamount +" + double.Parse(strinput).ToString() + "  where OrderID=" + OrderID; 
                    // Both updates use the same connection but run as separate statements, so the
                    // tip write does not wait on the order write.
                    cn.UpdateDB(cn.Mysqlconn, sqlStr, null);
                }
                else
                {
                    // Here TipAmount holds the stored tip, so the message shows the most that can
                    // be taken off.
                    frmShowMess showfrm = new frmShowMess("Input tips must be lower than $" + TipAmount);
                    showfrm.ShowDialog();
                    showfrm.Dispose();
                    txtInput.Text = "0.00";
                    // Reset so a retry starts from zero before the stored tip is added again.
                    TipAmount = 0;
                }
                // Both branches reach this point, so a rejected input also closes the dialog after
                // the message; the "0.00" reset is only seen if the form is reopened.
                cn.Mysqlconn.Close();
                cn.Mysqlconn.Dispose();
                cn = null;
                this.Close();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The generated components container is disposed along with the controls that
            // base.Dispose releases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the handlers. ControlBox is off, so the Close button and
        /// OK are the only ways out. Load is hooked to CreditTip_Load, which fills the labels, and
        /// "O&amp;K" gives OK the Alt+K access key.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSub = new System.Windows.Forms.Button();
            this.lbMessage = new System.Windows.Forms.Label();
            this.Button2 = new System.Windows.Forms.Button();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.lblPostAmount = new System.Windows.Forms.Label();
            this.lblCardType = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.lblTodaysID = new System.Windows.Forms.Label();
            this.lbTip = new System.Windows.Forms.Label();
            this.numKey1 = new NorraRo.PosControl.NumKey();
            this.bnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // btnSub
            //
            this.btnSub.BackColor = System.Drawing.Color.MediumAquamarine;
            this.btnSub.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btnSub.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSub.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSub.Location = new System.Drawing.Point(345, 369);
            this.btnSub.Name = "btnSub";
            this.btnSub.Size = new System.Drawing.Size(86, 70);
            this.btnSub.TabIndex = 48;
            this.btnSub.Text = "-";
            this.btnSub.UseVisualStyleBackColor = false;
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            //
            // lbMessage
            //
            this.lbMessage.AutoSize = true;
            this.lbMessage.ForeColor = System.Drawing.Color.OrangeRed;
            this.lbMessage.Location = new System.Drawing.Point(25, 430);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(47, 12);
            this.lbMessage.TabIndex = 47;
            this.lbMessage.Text = "Message";
            //
            // Button2
            //
            this.Button2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.Button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Button2.Location = new System.Drawing.Point(27, 350);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(112, 70);
            this.Button2.TabIndex = 46;
            this.Button2.Text = "Close";
            this.Button2.UseVisualStyleBackColor = false;
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            //
            // txtInput
            //
            this.txtInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txtInput.Location = new System.Drawing.Point(440, 28);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(167, 29);
            this.txtInput.TabIndex = 45;
            this.txtInput.Text = "0.00";
            this.txtInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // Label7
            //
            this.Label7.AutoSize = true;
            this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Label7.Location = new System.Drawing.Point(309, 30);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(113, 24);
            this.Label7.TabIndex = 44;
            this.Label7.Text = "Tip Amount:";
            //
            // lblPostAmount
            //
            this.lblPostAmount.AutoSize = true;
            this.lblPostAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblPostAmount.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblPostAmount.Location = new System.Drawing.Point(23, 200);
            this.lblPostAmount.Name = "lblPostAmount";
            this.lblPostAmount.Size = new System.Drawing.Size(129, 24);
            this.lblPostAmount.TabIndex = 43;
            this.lblPostAmount.Text = "Prev  Amount:";
            //
            // lblCardType
            //
            this.lblCardType.AutoSize = true;
            this.lblCardType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblCardType.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCardType.Location = new System.Drawing.Point(23, 79);
            this.lblCardType.Name = "lblCardType";
            this.lblCardType.Size = new System.Drawing.Size(162, 24);
            this.lblCardType.TabIndex = 42;
            this.lblCardType.Text = "Credit Card Type :";
            //
            // lblAmount
            //
            this.lblAmount.AutoSize = true;
            this.lblAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblAmount.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblAmount.Location = new System.Drawing.Point(23, 120);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(91, 24);
            this.lblAmount.TabIndex = 41;
            this.lblAmount.Text = "Amount : ";
            //
            // lblTodaysID
            //
            this.lblTodaysID.AutoSize = true;
            this.lblTodaysID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTodaysID.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTodaysID.Location = new System.Drawing.Point(23, 36);
            this.lblTodaysID.Name = "lblTodaysID";
            this.lblTodaysID.Size = new System.Drawing.Size(104, 24);
            this.lblTodaysID.TabIndex = 40;
            this.lblTodaysID.Text = "TodaysID : ";
            //
            // lbTip
            //
            this.lbTip.AutoSize = true;
            this.lbTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lbTip.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lbTip.Location = new System.Drawing.Point(23, 157);
            this.lbTip.Name = "lbTip";
            this.lbTip.Size = new System.Drawing.Size(42, 24);
            this.lbTip.TabIndex = 39;
            this.lbTip.Text = "Tip:";
            //
            // numKey1
            //
            this.numKey1.Location = new System.Drawing.Point(342, 79);
            this.numKey1.Name = "numKey1";
            this.numKey1.Size = new System.Drawing.Size(265, 290);
            this.numKey1.TabIndex = 49;
            //
            // bnOK
            //
            this.bnOK.BackColor = System.Drawing.Color.Orange;
            this.bnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnOK.Location = new System.Drawing.Point(430, 369);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(174, 70);
            this.bnOK.TabIndex = 50;
            this.bnOK.Text = "O&K";
            this.bnOK.UseVisualStyleBackColor = false;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            //
            // frmTermTip
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 471);
            this.ControlBox = false;
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.numKey1);
            this.Controls.Add(this.btnSub);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.lblPostAmount);
            this.Controls.Add(this.lblCardType);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.lblTodaysID);
            this.Controls.Add(this.lbTip);
            this.Name = "frmTermTip";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Credit Post Auth";
            this.Load += new System.EventHandler(this.CreditTip_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
