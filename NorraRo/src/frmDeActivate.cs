/*
 * Card numbers come in by typing, by the on-screen keypad bound in Load, or as a swiped string
 * that txtCardNo_TextChanged converts and trims in place. btnIssue_Click copies the box into cid
 * and reads the balance over its own MyDBC connection. On a Yes it runs the delete and the log
 * insert on that same connection, then closes it. cid and Balance are the only state kept between
 * clicks, and both print paths read them, so a slip shows the last Deactivate click; before any
 * click it has an empty number and a zero balance. The language button flips the shared CNN.enLang
 * flag and relabels this form through setlang.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Looks up a gift card by number and, after confirmation, deletes its row without refunding
    /// the balance. It then writes a log row of type 'D' and can print a slip for the last card
    /// looked up.
    /// </summary>
    public class frmDeActivate : System.Windows.Forms.Form
    {

        /// <summary>
        /// Written to the log's WaiterID column. This form never assigns it, so it stays -1 here.
        /// </summary>
        private int WaiterLoginID = -1;
        /// <summary>
        /// Kept between clicks. Print uses the balance from the last successful lookup.
        /// </summary>
        private double Balance = 0;
        /// <summary>
        /// Set on each Deactivate click, even when the card is not found or the user answers No.
        /// Both print routines read it.
        /// </summary>
        private string cid = "";

        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Button btnPrint;
        internal System.Windows.Forms.TextBox txtCardNo;
        /// <summary>
        /// Shows the not-found or deactivated message. Answering No leaves the earlier message in
        /// place, because only those two outcomes write to it.
        /// </summary>
        internal System.Windows.Forms.Label lblMess;
        internal System.Windows.Forms.Label lblGiftCardno;
        internal System.Windows.Forms.Button btnLanguage;
        internal System.Windows.Forms.Button btnIssue;
        internal System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Keypad whose InputControl is pointed at txtCardNo in Load.
        /// </summary>
        private NorraRo.PosControl.NumKey numKey2;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmDeActivate()
        {
            //
            // Windows Form 设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void frmDeActivate_Load(object sender, System.EventArgs e)
        {
            // Set in Load rather than the constructor, after InitializeComponent has created both
            // the keypad and the box.
            numKey2.InputControl = txtCardNo;
            // Labels the controls in whatever language CNN.enLang currently selects.
            setlang();
        }

        /// <summary>
        /// Each call reads CNN.enLang through funcLang, so calling it again after the flag flips
        /// relabels every button and label. lblMess is not set here, so a message already shown
        /// keeps its earlier language.
        /// </summary>
        private void setlang()
        {
            btnCancel.Text = CNN.funcLang("Close");
            btnLanguage.Text = CNN.funcLang("English/中文");
            Label1.Text = CNN.funcLang("Deactivate  Not Refund");
            lblGiftCardno.Text = CNN.funcLang("GiftCard Number");
            btnIssue.Text = CNN.funcLang("Deactivate");
            btnPrint.Text = CNN.funcLang("Print");
        }

        private void txtCardNo_TextChanged(object sender, System.EventArgs e)
        {
            // Full-width ？ ； ％ are mapped to ASCII first. Input that ends in "?" and contains ";"
            // or "=" is then treated as card track data and converted with the GiftCardVersion
            // setting. The type written to outType is not used.
            string inStr = txtCardNo.Text.Replace("？", "?").Replace("；", ";").Replace("％", "%");
            // Both tests must hold. For example, ";1234=99?" ends in "?" and contains ";", so it
            // is converted, while "1234" is only trimmed. "=" must sit past position 0, but ";"
            // counts anywhere.
            if (inStr.EndsWith("?") == true && (inStr.IndexOf(";") >= 0 || inStr.IndexOf("=") > 0))
            {
                // Passed by ref only because validateGiftCard requires it.
                string outType = "";
                // Assigning Text here and below raises TextChanged again whenever the text
                // changes, so this handler re-enters with the converted value.
                txtCardNo.Text = CreditFunction.validateGiftCard(CNN.intConfig("GiftCardVersion"), inStr, ref outType);
            }
            // Runs on every pass, including the re-entered one. The re-entry stops once
            // GiftCardTrim returns the text unchanged, since assigning an identical Text raises no
            // TextChanged.
            txtCardNo.Text = CreditFunction.GiftCardTrim(txtCardNo.Text);
            // Moves the caret to the end so further keypad or typed input appends.
            txtCardNo.SelectionStart = txtCardNo.Text.Length;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnIssue_Click(object sender, System.EventArgs e)
        {
            // Filled through ref by TableFill below. Its row count alone picks the not-found or
            // confirm path.
            DataTable dt = new DataTable();
            // Inserted unquoted into the log INSERT, so this string must already be a valid SQL
            // value on its own.
            string d = CNN.GetDateStr(MainLib.GetServerDateTime());
            //'取数据源
            cid = txtCardNo.Text;
            // Escaped once and reused in the select, delete and log insert. The unescaped cid is
            // kept for display and printing.
            string safeCid = MySql.Data.MySqlClient.MySqlHelper.EscapeString(cid);
            // cardid is compared as a quoted string, so the number must match the stored text
            // exactly after trimming.
            string strSql = "select cardid,balance from giftcard  where cardid='" + safeCid + "'";
            MyDBC MyDBc = new MyDBC();
            MyDBc.TableFill(MyDBc.Mysqlconn, strSql, ref dt);
            // On no match the number stays in the box so it can be corrected and retried.
            if (dt.Rows.Count == 0)
            {
                lblMess.Text = CNN.funcLang("Can't find your card, please input you card number again and try it again");
                // This path closes its own connection because the close after the else branch
                // never runs here.
                MyDBc.Mysqlconn.Close();
                MyDBc.Mysqlconn.Dispose();
                MyDBc = null;
            }
            else
            {
                try
                {
                    // If the value cannot be converted, the error is swallowed and Balance keeps
                    // the previous card's value, or 0 if there was none.
                    Balance = Convert.ToDouble(dt.Rows[0]["Balance"]);
                }
                catch (Exception)
                {
                }
                // Uses the unescaped cid. For example, card 123 with a balance of 25 reads
                // "GiftCard(No.:123) The balance is $25.00. Please confirm…" in English.
                string strmsg = CNN.funcLang("GiftCard") + "(No.:" + cid + ") " + CNN.funcLang("The balance is") + " " + Common.Globals.StringFormat(Balance, "$0.00") + ". " + CNN.funcLang("Please confirm deactivate this card without balance refund.");
                // Answering No skips the delete and the log. The connection is still closed and
                // the box cleared.
                if (MessageBox.Show(strmsg, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The card row is removed outright. The log row below is the record that it
                    // existed.
                    strSql = "delete from giftcard  where cardid='" + safeCid + "'";
                    // The delete and the log insert run one after the other on the connection
                    // opened for the lookup. No transaction is opened around them in this method.
                    MyDBc.UpdateDB(MyDBc.Mysqlconn, strSql);
                    //'商家日志

                    if (CNN.boolConfig("ManCashier")) strSql = "insert into  giftcardlog(cardid,operatetime,operatetype,cardamount,balance,WaiterID,cashierid,cashierWaiterID) values('" + safeCid + "'," + d + ",'D'," + Balance + "," + Balance + "," + WaiterLoginID + "," + CNN.config("CashierID") + "," + GlobalConstants.CurrentCashierID + ")";
                    else strSql = "insert into  giftcardlog(cardid,operatetime,operatetype,cardamount,balance,WaiterID,cashierid) values('" + safeCid + "'," + d + ",'D'," + Balance + "," + Balance + "," + WaiterLoginID + "," + CNN.config("CashierID") + ")";
                    // Runs whichever insert the ManCashier setting chose. Both store Balance as
                    // cardamount and as balance. The longer one also writes cashierWaiterID from
                    // GlobalConstants.CurrentCashierID.
                    MyDBc.UpdateDB(MyDBc.Mysqlconn, strSql);
                    // Built without funcLang, so this text stays in English whatever the language
                    // flag says.
                    lblMess.Text = " The selected Card (No.:" + cid + ")  is deactivated without balance Refund.";
                }

                // Reached after both Yes and No, so the lookup connection is closed either way.
                MyDBc.Mysqlconn.Close();
                MyDBc.Mysqlconn.Dispose();
                MyDBc = null;
                // Clearing the box raises TextChanged with empty text.
                txtCardNo.Text = string.Empty;
            }
        }
        /// <summary>
        /// Prints from cid and Balance as they stand. No query runs here, so the slip reflects the
        /// last Deactivate click.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // An ESC-mode printer is sent the slip on the port of the row at bagprinter. Otherwise
            // the default printer is used through PrintDocument.
            if (CNN.boolConfig("ESCModePrinter"))
                PrintDocument2a_PrintPage(CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"].ToString());
            else
                print();
        }

        /// <summary>
        /// Each call builds a fresh PrintDocument on the default printer and attaches the page
        /// handler that lays out the slip.
        /// </summary>
        public void print()
        {
            System.Drawing.Printing.PrintDocument pr = new System.Drawing.Printing.PrintDocument();
            // Collation is turned off on the new document's printer settings before printing
            // starts.
            pr.PrinterSettings.Collate = false;
            pr.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage_1);
            pr.Print();
        }
        /// <summary>
        /// This routine and PrintDocument2a_PrintPage build the same lines and must be changed
        /// together.
        /// </summary>
        private void PrintDocument1_PrintPage_1(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {

            // The slip is stamped with the server time at printing, not the time of the
            // deactivation, so a later reprint shows a later time.
            DateTime dvar = MainLib.GetServerDateTime();
            DataTable result = Common.PrintModule.getTbPrint();
            string tmpstr = "";
            // Every row of the slip uses this one font name.
            string printlang = "Times New Roman";

            // Rows are appended to result in print order. The single-space rows separate the
            // header, body and footer blocks.
            Common.PrintModule.AddData(ref result, " ", printlang, 4);
            Common.PrintModule.AddData(ref result, CNN.resname, printlang, CNN.intConfig("TitleHeadFontSize"), 1, "center");
            Common.PrintModule.AddData(ref result, CNN.resname2, printlang, CNN.intConfig("TitleHeadFontSize"), 1, "center");

            // Address and phone lines take their size from the PackageAddressFontSize setting.
            Common.PrintModule.AddData(ref result, CNN.AddressAndTelInfo, printlang, CNN.intConfig("PackageAddressFontSize"), 0, "center");

            Common.PrintModule.AddData(ref result, " ", printlang, 4);
            Common.PrintModule.AddData(ref result, dvar.ToString(), printlang, 12, 0, "center");
            Common.PrintModule.AddData(ref result, "-----------------------------------", printlang, 12, 0, "center");

            string tmp = cid;
            // The width passed is 33 less the value's length. For example, a 16-character number
            // gives 17.
            tmpstr = Common.Globals.rdstr("The DeActivated Card No.", 33 - tmp.Length) + tmp;
            Common.PrintModule.AddData(ref result, tmpstr, printlang, 12);

            // Formatted without the "$" used in the confirmation. For example, 25 gives "25.00",
            // so the label is padded to 33 − 5 = 28.
            tmp = Common.Globals.StringFormat(Balance, "0.00");
            tmpstr = Common.Globals.rdstr("Balance(with no refund)", 33 - tmp.Length) + tmp;
            Common.PrintModule.AddData(ref result, tmpstr, printlang, 12);

            Common.PrintModule.AddData(ref result, " ", printlang, 4);
            tmpstr = CNN.specialtext;
            Common.PrintModule.AddData(ref result, tmpstr, printlang, 12, 0, "center");
            Common.PrintModule.AddData(ref result, " ", printlang, 4);
            Common.PrintModule.AddData(ref result, ". . . . . . . .", printlang, 12, 0, "center");

            // PrintData draws the collected rows within the width set by PrintAreaWidth.
            Common.PrintModule.PrintData(sender, e, result, CNN.intConfig("PrintAreaWidth"));
        }
        /// <summary>
        /// Builds the same rows as the PrintDocument path but sends them to a port instead of a
        /// Graphics page.
        /// </summary>
        private void PrintDocument2a_PrintPage(string PrinterPort)
        {
            // A blank port prints nothing.
            if (PrinterPort.Trim().Length == 0) return;
            // Stamped with the server time at printing, as in the PrintDocument path.
            DateTime dvar = MainLib.GetServerDateTime();
            DataTable result = Common.PrintModule.getTbPrint();
            string tmpstr = "";
            string printlang = "Times New Roman";

            Common.PrintModule.AddData(ref result, " ", printlang, 4);
            Common.PrintModule.AddData(ref result, CNN.resname, printlang, CNN.intConfig("TitleHeadFontSize"), 1, "center");
            Common.PrintModule.AddData(ref result, CNN.resname2, printlang, CNN.intConfig("TitleHeadFontSize"), 1, "center");
            Common.PrintModule.AddData(ref result, CNN.AddressAndTelInfo, printlang, CNN.intConfig("PackageAddressFontSize"), 0, "center");

            Common.PrintModule.AddData(ref result, " ", printlang, 4);
            Common.PrintModule.AddData(ref result, dvar.ToString(), printlang, 12, 0, "center");
            Common.PrintModule.AddData(ref result, "-----------------------------------", printlang, 12, 0, "center");

            string tmp = cid;
            tmpstr = Common.Globals.rdstr("The DeActivated Card No.", 33 - tmp.Length) + tmp;
            Common.PrintModule.AddData(ref result, tmpstr, printlang, 12);

            tmp = Common.Globals.StringFormat(Balance, "0.00");
            tmpstr = Common.Globals.rdstr("Balance(with no refund)", 33 - tmp.Length) + tmp;
            Common.PrintModule.AddData(ref result, tmpstr, printlang, 12);

            Common.PrintModule.AddData(ref result, " ", printlang, 4);
            tmpstr = CNN.specialtext;
            Common.PrintModule.AddData(ref result, tmpstr, printlang, 12, 0, "center");
            Common.PrintModule.AddData(ref result, " ", printlang, 4);
            Common.PrintModule.AddData(ref result, ". . . . . . . .", printlang, 12, 0, "center");

            // Hands the finished rows to CNN.PrintData for the given port.
            CNN.PrintData(PrinterPort, result);
        }
        private void btnLanguage_Click(object sender, System.EventArgs e)
        {
            // Flips the shared language flag, then relabels this form.
            CNN.enLang = !CNN.enLang;
            // Only this form is relabelled here. Other open forms pick up the flipped flag only
            // when they relabel themselves.
            setlang();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Places the controls inside Panel1 and wires the Load, Click and TextChanged handlers.
        /// MaxLength 1200 on txtCardNo leaves room for long swiped input before conversion.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label1 = new System.Windows.Forms.Label();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.numKey2 = new NorraRo.PosControl.NumKey();
            this.btnPrint = new System.Windows.Forms.Button();
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.lblMess = new System.Windows.Forms.Label();
            this.lblGiftCardno = new System.Windows.Forms.Label();
            this.btnLanguage = new System.Windows.Forms.Button();
            this.btnIssue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            //
            //Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(288, 9);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(400, 25);
            this.Label1.TabIndex = 122;
            this.Label1.Text = "DeActivated Without Balance Refund";
            //
            //Panel1
            //
            this.Panel1.BackColor = System.Drawing.Color.OldLace;
            this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel1.Controls.Add(this.numKey2);
            this.Panel1.Controls.Add(this.btnPrint);
            this.Panel1.Controls.Add(this.txtCardNo);
            this.Panel1.Controls.Add(this.lblMess);
            this.Panel1.Controls.Add(this.lblGiftCardno);
            this.Panel1.Controls.Add(this.btnLanguage);
            this.Panel1.Controls.Add(this.btnIssue);
            this.Panel1.Controls.Add(this.btnCancel);
            this.Panel1.Location = new System.Drawing.Point(42, 49);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(924, 598);
            this.Panel1.TabIndex = 123;
            //
            //numKey2
            //
            this.numKey2.Location = new System.Drawing.Point(389, 139);
            this.numKey2.Name = "numKey2";
            this.numKey2.Size = new System.Drawing.Size(265, 290);
            this.numKey2.TabIndex = 125;
            //
            //btnPrint
            //
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(192)), ((int)(255)), ((int)(255)));
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 18f);
            this.btnPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnPrint.Location = new System.Drawing.Point(97, 329);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(181, 55);
            this.btnPrint.TabIndex = 120;
            this.btnPrint.Text = "&Print ";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            //
            //txtCardNo
            //
            this.txtCardNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.txtCardNo.Location = new System.Drawing.Point(311, 84);
            this.txtCardNo.MaxLength = 1200;
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(393, 31);
            this.txtCardNo.TabIndex = 1;
            this.txtCardNo.TextChanged += new System.EventHandler(this.txtCardNo_TextChanged);
            //
            //lblMess
            //
            this.lblMess.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
            this.lblMess.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMess.Location = new System.Drawing.Point(67, 432);
            this.lblMess.Name = "lblMess";
            this.lblMess.Size = new System.Drawing.Size(824, 49);
            this.lblMess.TabIndex = 2;
            //
            //lblGiftCardno
            //
            this.lblGiftCardno.AutoSize = true;
            this.lblGiftCardno.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.lblGiftCardno.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblGiftCardno.Location = new System.Drawing.Point(118, 90);
            this.lblGiftCardno.Name = "lblGiftCardno";
            this.lblGiftCardno.Size = new System.Drawing.Size(187, 25);
            this.lblGiftCardno.TabIndex = 0;
            this.lblGiftCardno.Text = "GiftCard Number";
            //
            //btnLanguage
            //
            this.btnLanguage.BackColor = System.Drawing.Color.PaleTurquoise;
            this.btnLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 18f);
            this.btnLanguage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLanguage.Location = new System.Drawing.Point(452, 15);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.Size = new System.Drawing.Size(252, 48);
            this.btnLanguage.TabIndex = 48;
            this.btnLanguage.Text = "Eng&lish/中文";
            this.btnLanguage.UseVisualStyleBackColor = false;
            this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
            //
            //btnIssue
            //
            this.btnIssue.BackColor = System.Drawing.Color.FromArgb(((int)(192)), ((int)(255)), ((int)(255)));
            this.btnIssue.Font = new System.Drawing.Font("Microsoft Sans Serif", 18f);
            this.btnIssue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnIssue.Location = new System.Drawing.Point(236, 503);
            this.btnIssue.Name = "btnIssue";
            this.btnIssue.Size = new System.Drawing.Size(182, 55);
            this.btnIssue.TabIndex = 9;
            this.btnIssue.Text = "&DeActivate";
            this.btnIssue.UseVisualStyleBackColor = false;
            this.btnIssue.Click += new System.EventHandler(this.btnIssue_Click);
            //
            //btnCancel
            //
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(192)), ((int)(255)), ((int)(255)));
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18f);
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(550, 503);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(154, 51);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //frmDeActivate
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 724);
            this.ControlBox = false;
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.Label1);
            this.Name = "frmDeActivate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmDeActivate_Load);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
