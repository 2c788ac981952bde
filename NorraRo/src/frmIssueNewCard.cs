/*
 * Dialog that collects a new card's number, type, issue date and expiry date. On load it reads the
 * card-type table from the database and fills the type list. OK copies the control values into
 * private fields, exposed through read-only properties, and then closes. A caller reads those
 * properties after the dialog closes. A magnetic swipe into the number box is reduced to its first
 * track's data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CommonBase;

namespace NorraRo
{
    public class frmIssueNewCard : Form
    {
        // Methods
        public frmIssueNewCard()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Closing here leaves every result field unassigned, so all four properties return null.
        /// </summary>
        private void BnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The parsed value is discarded, and only the original text is stored. For
                // example, "00123" is kept with its leading zeros.
                double res;
                // The number must parse as a double. When it does not, the message is shown but
                // the dates and type are still stored and the form closes, leaving CardNumber
                // null.
                if (double.TryParse(this.BoxCardNumber.Text, out res))
                {
                    this._CardNumber = this.BoxCardNumber.Text;
                }
                else
                {
                    MessageBox.Show("You need to input a valid card number!");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("You need to input a valid card number!");
            }
            // Dates are kept as DateTimePicker display text, so their format follows the picker
            // and culture settings.
            this._IssueDate = this.BoxIssueDate.Text;
            this._ExpireDate = this.BoxExpireDate.Text;
            try
            {
                // The combo text is taken as is. An empty value or typed text that is not in the
                // list is stored without a message.
                this._CardType = this.BoxCardType.Text;
            }
            catch (Exception)
            {
                MessageBox.Show("You need to input a CardType!");
            }
            this.Close();
        }

        /// <summary>
        /// This runs on every keystroke or swipe character, but the text changes only once the
        /// whole swipe string has arrived.
        /// </summary>
        private void BoxCardNumber_TextChanged(object sender, EventArgs e)
        {
            string kk = this.BoxCardNumber.Text;
            // A magnetic-stripe swipe arrives as %...?;...?. Splitting on those three characters
            // leaves the first track's data at index 1, and that replaces the box text.
            if (((kk.StartsWith("%") && kk.EndsWith("?")) && (kk.IndexOf(";") >= 0)))
            {
                char[] tt = new char[] { '%', '?', ';' };
                string[] test = this.BoxCardNumber.Text.Split(tt);
                if (test.Length > 1)
                {
                    // Setting Text raises this handler again; the new text no longer starts with
                    // '%', so the parse does not repeat.
                    this.BoxCardNumber.Text = test[1];
                }
            }
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.Label1 = new Label();
            this.Label2 = new Label();
            this.Label3 = new Label();
            this.BoxCardNumber = new TextBox();
            this.BnOK = new Button();
            this.BnClose = new Button();
            this.BoxIssueDate = new DateTimePicker();
            this.BoxCardType = new ComboBox();
            this.BoxExpireDate = new DateTimePicker();
            this.Label4 = new Label();
            base.SuspendLayout();
            this.Label1.AutoSize = true;
            this.Label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label1.Location = new Point(0x16, 0x16);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(0x4c, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "CardNumber";
            this.Label2.AutoSize = true;
            this.Label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label2.Location = new Point(0x16, 0x3b);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(0x3d, 13);
            this.Label2.TabIndex = 1;
            this.Label2.Text = "CardType";
            this.Label3.AutoSize = true;
            this.Label3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label3.Location = new Point(0x16, 100);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(0x40, 13);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "IssueDate";
            this.BoxCardNumber.Location = new Point(0x8a, 0x13);
            this.BoxCardNumber.Name = "BoxCardNumber";
            this.BoxCardNumber.Size = new Size(0xa6, 20);
            this.BoxCardNumber.TabIndex = 6;
            this.BoxCardNumber.TextChanged += new EventHandler(this.BoxCardNumber_TextChanged);
            this.BnOK.Location = new Point(0x199, 0x11);
            this.BnOK.Name = "BnOK";
            this.BnOK.Size = new Size(0x4b, 0x17);
            this.BnOK.TabIndex = 10;
            this.BnOK.Text = "OK";
            this.BnOK.UseVisualStyleBackColor = true;
            this.BnOK.Click += new EventHandler(this.BnOK_Click);
            this.BnClose.Location = new Point(0x199, 0x39);
            this.BnClose.Name = "BnClose";
            this.BnClose.Size = new Size(0x4b, 0x17);
            this.BnClose.TabIndex = 11;
            this.BnClose.Text = "Close";
            this.BnClose.UseVisualStyleBackColor = true;
            this.BnClose.Click += new EventHandler(this.BnClose_Click);
            this.BoxIssueDate.Location = new Point(0x8a, 100);
            this.BoxIssueDate.Name = "BoxIssueDate";
            this.BoxIssueDate.Size = new Size(0xc2, 20);
            this.BoxIssueDate.TabIndex = 12;
            this.BoxCardType.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.BoxCardType.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.BoxCardType.FormattingEnabled = true;
            this.BoxCardType.Location = new Point(0x8a, 0x3b);
            this.BoxCardType.Name = "BoxCardType";
            this.BoxCardType.RightToLeft = RightToLeft.No;
            this.BoxCardType.Size = new Size(0xc2, 0x15);
            this.BoxCardType.TabIndex = 13;
            this.BoxExpireDate.Location = new Point(0x8a, 0x85);
            this.BoxExpireDate.Name = "BoxExpireDate";
            this.BoxExpireDate.Size = new Size(0xc2, 20);
            this.BoxExpireDate.TabIndex = 15;
            this.Label4.AutoSize = true;
            this.Label4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label4.Location = new Point(0x16, 0x85);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(0x49, 13);
            this.Label4.TabIndex = 14;
            this.Label4.Text = "Expire Date";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1f5, 180);
            base.Controls.Add(this.BoxExpireDate);
            base.Controls.Add(this.Label4);
            base.Controls.Add(this.BoxCardType);
            base.Controls.Add(this.BoxIssueDate);
            base.Controls.Add(this.BnClose);
            base.Controls.Add(this.BnOK);
            base.Controls.Add(this.BoxCardNumber);
            base.Controls.Add(this.Label3);
            base.Controls.Add(this.Label2);
            base.Controls.Add(this.Label1);
            base.Name = "frmIssueNewCard";
            this.Text = "IssueNewCard";
            base.Load += new EventHandler(this.Init);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void Init(object sender, EventArgs e)
        {
            // The connection from InitDB is passed by reference to the table loader and closed
            // right after, so the form holds no open connection.
            IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
            // The card-type table is loaded before CardTypeString is read to fill the combo box.
            CommonBase.MainLib.loadVipCardTypeTable(ref conn);
            conn.Close();
            this.BoxCardType.Items.Clear();
            // Items are cleared first so that reloading the form does not duplicate the card
            // types.
            this.BoxCardType.Items.AddRange(CNN.CardTypeString);
            // The default expiry is one year after the issue date's initial value; a later change
            // to the issue date does not move it.
            this.BoxExpireDate.Value = this.BoxIssueDate.Value.AddDays(365.0);
        }

        // Properties
        public string CardNumber
        {
            get
            {
                // Each property returns only what BnOK_Click stored, and is null until OK has been
                // pressed.
                return this._CardNumber;
            }
        }

        public string CardType
        {
            get
            {
                return this._CardType;
            }
        }

        public string ExpireDate
        {
            get
            {
                return this._ExpireDate;
            }
        }

        public string IssueDate
        {
            get
            {
                return this._IssueDate;
            }
        }

        // Fields
        internal Button BnClose;
        internal Button BnOK;
        internal TextBox BoxCardNumber;
        internal ComboBox BoxCardType;
        internal DateTimePicker BoxExpireDate;
        internal DateTimePicker BoxIssueDate;
        /// <summary>
        /// This is assigned only when the typed text parses as a double.
        /// </summary>
        private string _CardNumber;
        private int _CustomerID;
        private string _CardType;
        private string _ExpireDate;
        /// <summary>
        /// This holds the picker's display text rather than a DateTime, so callers must parse it in
        /// the same culture.
        /// </summary>
        private string _IssueDate;
        private int _WaiterID;
        private IContainer components;
        internal Label Label1;
        internal Label Label2;
        internal Label Label3;
        internal Label Label4;
    }
}
