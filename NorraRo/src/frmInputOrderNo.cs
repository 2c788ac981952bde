/*
 * Shows a numeric keypad dialog where a cashier enters an order number, checks that order for the
 * current business day in the orders table, and opens a credit card payment form when it exists
 * and is unpaid. The digit buttons build the number in BoxOrderNumber through addinput, while C
 * clears the box and the back button removes its last character. Confirmation runs through
 * BnConfirm_Click, which uses one lookup in IsExistAndPaid, or through orderPayment, which uses
 * IsExist and then IsPaid. Every lookup uses the date string from getdate and stores its rows in
 * the shared CommonBase.CNN.ordertable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	/// <summary>
	/// Apart from the controls, its only state is OrderID and upflag; the box text is what both
	/// confirm paths parse.
	/// </summary>
	public class frmInputOrderNo : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Button BnCancel;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Button bnback;
		internal System.Windows.Forms.Button bnC;
		internal System.Windows.Forms.Button bn0;
		internal System.Windows.Forms.Button bn3;
		internal System.Windows.Forms.Button bn2;
		internal System.Windows.Forms.Button bn1;
		internal System.Windows.Forms.Button bn5;
		internal System.Windows.Forms.Button bn4;
		internal System.Windows.Forms.Button bn8;
		internal System.Windows.Forms.Button bn7;
		internal System.Windows.Forms.Button bn6;
		internal System.Windows.Forms.Button bn9;
		private System.Windows.Forms.Button btnEnter;
		/// <summary>
		/// The order number is kept only as text here, and both confirm paths turn it into an int
		/// with int.Parse.
		/// </summary>
		internal System.Windows.Forms.TextBox BoxOrderNumber;
		public frmInputOrderNo()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// disposing is true only on an explicit Dispose call, and only then are the designer
			// components released.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.btnEnter = new System.Windows.Forms.Button();
            this.BnCancel = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.bnback = new System.Windows.Forms.Button();
            this.bnC = new System.Windows.Forms.Button();
            this.bn0 = new System.Windows.Forms.Button();
            this.bn3 = new System.Windows.Forms.Button();
            this.bn2 = new System.Windows.Forms.Button();
            this.bn1 = new System.Windows.Forms.Button();
            this.bn5 = new System.Windows.Forms.Button();
            this.bn4 = new System.Windows.Forms.Button();
            this.bn8 = new System.Windows.Forms.Button();
            this.bn7 = new System.Windows.Forms.Button();
            this.bn6 = new System.Windows.Forms.Button();
            this.bn9 = new System.Windows.Forms.Button();
            this.BoxOrderNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnEnter
            // 
            this.btnEnter.BackColor = System.Drawing.Color.Yellow;
            this.btnEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.btnEnter.Location = new System.Drawing.Point(281, 77);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(88, 72);
            this.btnEnter.TabIndex = 0;
            this.btnEnter.Text = "O&K";
            this.btnEnter.UseVisualStyleBackColor = false;
            this.btnEnter.Click += new System.EventHandler(this.BnConfirm_Click);
            // 
            // BnCancel
            // 
            this.BnCancel.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.BnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.BnCancel.Location = new System.Drawing.Point(281, 149);
            this.BnCancel.Name = "BnCancel";
            this.BnCancel.Size = new System.Drawing.Size(88, 72);
            this.BnCancel.TabIndex = 3;
            this.BnCancel.Text = "Cancel";
            this.BnCancel.UseVisualStyleBackColor = false;
            this.BnCancel.Click += new System.EventHandler(this.BnCancel_Click);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(12, 46);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(139, 24);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "OrderNumber";
            // 
            // bnback
            // 
            this.bnback.BackColor = System.Drawing.Color.Plum;
            this.bnback.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnback.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnback.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnback.Location = new System.Drawing.Point(99, 293);
            this.bnback.Name = "bnback";
            this.bnback.Size = new System.Drawing.Size(88, 72);
            this.bnback.TabIndex = 37;
            this.bnback.Text = "<-";
            this.bnback.UseVisualStyleBackColor = false;
            this.bnback.Click += new System.EventHandler(this.bnback_Click);
            // 
            // bnC
            // 
            this.bnC.BackColor = System.Drawing.Color.Chartreuse;
            this.bnC.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnC.Location = new System.Drawing.Point(187, 293);
            this.bnC.Name = "bnC";
            this.bnC.Size = new System.Drawing.Size(88, 72);
            this.bnC.TabIndex = 35;
            this.bnC.Text = "C";
            this.bnC.UseVisualStyleBackColor = false;
            this.bnC.Click += new System.EventHandler(this.bnC_Click);
            // 
            // bn0
            // 
            this.bn0.BackColor = System.Drawing.Color.Ivory;
            this.bn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn0.Location = new System.Drawing.Point(11, 293);
            this.bn0.Name = "bn0";
            this.bn0.Size = new System.Drawing.Size(88, 72);
            this.bn0.TabIndex = 33;
            this.bn0.Text = "0";
            this.bn0.UseVisualStyleBackColor = false;
            this.bn0.Click += new System.EventHandler(this.bn0_Click);
            // 
            // bn3
            // 
            this.bn3.BackColor = System.Drawing.Color.Beige;
            this.bn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn3.Location = new System.Drawing.Point(187, 221);
            this.bn3.Name = "bn3";
            this.bn3.Size = new System.Drawing.Size(88, 72);
            this.bn3.TabIndex = 32;
            this.bn3.Text = "3";
            this.bn3.UseVisualStyleBackColor = false;
            this.bn3.Click += new System.EventHandler(this.bn3_Click);
            // 
            // bn2
            // 
            this.bn2.BackColor = System.Drawing.Color.LightSalmon;
            this.bn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn2.Location = new System.Drawing.Point(99, 221);
            this.bn2.Name = "bn2";
            this.bn2.Size = new System.Drawing.Size(88, 72);
            this.bn2.TabIndex = 31;
            this.bn2.Text = "2";
            this.bn2.UseVisualStyleBackColor = false;
            this.bn2.Click += new System.EventHandler(this.bn2_Click);
            // 
            // bn1
            // 
            this.bn1.BackColor = System.Drawing.Color.Tomato;
            this.bn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn1.Location = new System.Drawing.Point(11, 221);
            this.bn1.Name = "bn1";
            this.bn1.Size = new System.Drawing.Size(88, 72);
            this.bn1.TabIndex = 30;
            this.bn1.Text = "1";
            this.bn1.UseVisualStyleBackColor = false;
            this.bn1.Click += new System.EventHandler(this.bn1_Click);
            // 
            // bn5
            // 
            this.bn5.BackColor = System.Drawing.Color.ForestGreen;
            this.bn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn5.Location = new System.Drawing.Point(99, 149);
            this.bn5.Name = "bn5";
            this.bn5.Size = new System.Drawing.Size(88, 72);
            this.bn5.TabIndex = 28;
            this.bn5.Text = "5";
            this.bn5.UseVisualStyleBackColor = false;
            this.bn5.Click += new System.EventHandler(this.bn5_Click);
            // 
            // bn4
            // 
            this.bn4.BackColor = System.Drawing.Color.PaleGreen;
            this.bn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn4.Location = new System.Drawing.Point(11, 149);
            this.bn4.Name = "bn4";
            this.bn4.Size = new System.Drawing.Size(88, 72);
            this.bn4.TabIndex = 27;
            this.bn4.Text = "4";
            this.bn4.UseVisualStyleBackColor = false;
            this.bn4.Click += new System.EventHandler(this.bn4_Click);
            // 
            // bn8
            // 
            this.bn8.BackColor = System.Drawing.Color.Orange;
            this.bn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn8.Location = new System.Drawing.Point(99, 77);
            this.bn8.Name = "bn8";
            this.bn8.Size = new System.Drawing.Size(88, 72);
            this.bn8.TabIndex = 25;
            this.bn8.Text = "8";
            this.bn8.UseVisualStyleBackColor = false;
            this.bn8.Click += new System.EventHandler(this.bn8_Click);
            // 
            // bn7
            // 
            this.bn7.BackColor = System.Drawing.Color.MediumPurple;
            this.bn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn7.Location = new System.Drawing.Point(11, 77);
            this.bn7.Name = "bn7";
            this.bn7.Size = new System.Drawing.Size(88, 72);
            this.bn7.TabIndex = 24;
            this.bn7.Text = "7";
            this.bn7.UseVisualStyleBackColor = false;
            this.bn7.Click += new System.EventHandler(this.bn7_Click);
            // 
            // bn6
            // 
            this.bn6.BackColor = System.Drawing.Color.DodgerBlue;
            this.bn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn6.Location = new System.Drawing.Point(187, 149);
            this.bn6.Name = "bn6";
            this.bn6.Size = new System.Drawing.Size(88, 72);
            this.bn6.TabIndex = 29;
            this.bn6.Text = "6";
            this.bn6.UseVisualStyleBackColor = false;
            this.bn6.Click += new System.EventHandler(this.bn6_Click);
            // 
            // bn9
            // 
            this.bn9.BackColor = System.Drawing.Color.Cornsilk;
            this.bn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn9.Location = new System.Drawing.Point(187, 77);
            this.bn9.Name = "bn9";
            this.bn9.Size = new System.Drawing.Size(88, 72);
            this.bn9.TabIndex = 26;
            this.bn9.Text = "9";
            this.bn9.UseVisualStyleBackColor = false;
            this.bn9.Click += new System.EventHandler(this.bn9_Click);
            // 
            // BoxOrderNumber
            // 
            this.BoxOrderNumber.AcceptsTab = true;
            this.BoxOrderNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BoxOrderNumber.Location = new System.Drawing.Point(157, 41);
            this.BoxOrderNumber.Name = "BoxOrderNumber";
            this.BoxOrderNumber.Size = new System.Drawing.Size(211, 29);
            this.BoxOrderNumber.TabIndex = 1;
            this.BoxOrderNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BoxOrderNumber_keypress);
            // 
            // frmInputOrderNo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(380, 448);
            this.Controls.Add(this.bnback);
            this.Controls.Add(this.bnC);
            this.Controls.Add(this.bn0);
            this.Controls.Add(this.bn3);
            this.Controls.Add(this.bn2);
            this.Controls.Add(this.bn1);
            this.Controls.Add(this.bn5);
            this.Controls.Add(this.bn4);
            this.Controls.Add(this.bn8);
            this.Controls.Add(this.bn7);
            this.Controls.Add(this.bn6);
            this.Controls.Add(this.bn9);
            this.Controls.Add(this.BoxOrderNumber);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.BnCancel);
            this.Controls.Add(this.btnEnter);
            this.Name = "frmInputOrderNo";
            this.Text = "PleaseInputOrder#";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Handel_EnterKey);
            this.Load += new System.EventHandler(this.frmInputOrderNo_load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		/// <summary>
		/// Set from the parsed box text by BnConfirm_Click or orderPayment before any lookup runs.
		/// </summary>
		private int OrderID;
		/// <summary>
		/// Starts false so the first keypad digit replaces the box text; nothing shown sets it back
		/// to false, so every later digit takes the append branch, even after C or back.
		/// </summary>
		private bool upflag = false;
		private string getdate()
		{
			string tmpdate;
			string month;
			string day;

			int nowday;
			DateTime nowdate = System.DateTime.Today;
			// The business day starts at 6 am, so before that hour the previous calendar date is
			// used. At 05:59 the query still matches the previous day's orders; from 06:00 it
			// matches today's.
			int batchHour = Convert.ToDateTime("6 am").Hour;
			if (System.DateTime.Now.Hour < batchHour)
				nowdate = nowdate.AddDays(-1);
			// Month 3 becomes "03" while 11 stays "11"; the day below is padded the same way.
			if (nowdate.Month < 10) {
				month = "0" + nowdate.Month;
			}
			else {
				month = nowdate.Month.ToString();
			}
			nowday = nowdate.Day;
			if (nowday < 10) {
				day ="0" + nowday.ToString();
			}
			else {
				day = nowday.ToString();
			}

			// The value is returned already quoted, so callers append it straight into SQL and
			// also pass it to the payment form. The month and day are zero-padded to two digits.
			tmpdate = "'" + nowdate.Year + "-" + month + "-" + day + " 00:00:00'";
			return tmpdate;
		}

		/// <summary>
		/// The first digit pressed replaces whatever is in the box, and later digits shift the
		/// value left. With "12" showing, pressing 3 gives 12*10+3 = 123.
		/// </summary>
		private void addinput(int num)
		{
			double cost;
			if (upflag) {
				try {
					// The box is read back on every press, so text typed on the keyboard between
					// button presses becomes part of the number.
					cost = double.Parse(BoxOrderNumber.Text);
				}
				catch (Exception ex) {
					// Text that does not parse, including the empty box after C, counts as 0, so
					// the digit simply starts a new number.
					cost = 0.0;
				}
				// After back leaves "0", pressing 5 gives 0*10+5 = 5, so no leading zero is kept.
				cost = cost * 10 + num;
				BoxOrderNumber.Text = cost.ToString();
			}
			else {
				upflag = true;
				cost = num;
				BoxOrderNumber.Text = cost.ToString();
			}
		}

		private bool IsPaid(int TodaysID)
		{
			System.Data.IDbConnection conn = null;
			conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

			// The TodaysID number and the quoted date from getdate are concatenated straight into
			// the SQL text.
			string strSQL = "select * from orders where TodaysID=" + TodaysID + " and Orderdate =" + getdate();
			CommonBase.CNN.ordertable = CommonBase.GlobalLib.TableFill(conn, strSQL, null);
			conn.Close();
			// This needs at least one matching row, or Rows[0] throws. orderPayment only calls it
			// after IsExist has passed.
			DataRow row = CommonBase.CNN.ordertable.Rows[0];
			// The PayStatus column of the first row decides the result through Convert.ToBoolean.
			bool PayStatus = System.Convert.ToBoolean(row["PayStatus"]);
			return PayStatus;
		}

		private bool IsExist(int TodaysID)
		{
			System.Data.IDbConnection conn = null;
			conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			// This is the same query as in IsPaid, so orderPayment fetches the order twice.
			string strSQL = "select * from orders where TodaysID=" + TodaysID + " and Orderdate =" + getdate();
			CommonBase.CNN.ordertable = CommonBase.GlobalLib.TableFill(conn, strSQL, null);

			// Exactly one row must match. Zero rows, or more than one with the same TodaysID and
			// date, are both reported as a missing order.
			if (CommonBase.CNN.ordertable.Rows.Count != 1) {
				conn.Close();
				MessageBox.Show("Error!! Order does not exist");
				return false;
			}
			else {
				conn.Close();
				return true;
			}
		}

		/// <summary>
		/// A true result means payment must not go ahead, either because the order is missing or
		/// because it is already paid. A message has already been shown in both cases.
		/// </summary>
		private bool IsExistAndPaid(int TodaysID)
		{
			System.Data.IDbConnection conn = null;
			conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			string strSQL = "select * from orders where TodaysID=" + TodaysID + " and Orderdate =" + getdate();
			// The result is left in the shared CNN.ordertable, replacing whatever an earlier
			// lookup stored there.
			CommonBase.CNN.ordertable = CommonBase.GlobalLib.TableFill(conn, strSQL, null);
			conn.Close();
			
			
			// Both zero rows and duplicate rows end here; a true result stops BnConfirm_Click from
			// opening payment.
			if (CommonBase.CNN.ordertable.Rows.Count != 1) {
				MessageBox.Show("Error!! Order does not exist");
				return true;
			}
			DataRow row = CommonBase.CNN.ordertable.Rows[0];
			bool PayStatus = System.Convert.ToBoolean(row["PayStatus"]);
			if (PayStatus == true) {
				MessageBox.Show("This order has already be paid! Please check your OrderNumber");
				return true;
			}
			return false;
		}
		private void BnCancel_Click(System.Object sender, System.EventArgs e)
		{
			// Cancel closes the dialog without any lookup or payment.
			Close();
		}

		private void BnConfirm_Click(System.Object sender, System.EventArgs e)
		{
			try {
				// Input that does not parse closes the dialog instead of letting the cashier
				// retry.
				OrderID = int.Parse(BoxOrderNumber.Text);
			}
			catch (Exception ex) {
				MessageBox.Show("Please input your OrderID");
				this.Close();
				return;
			}
			// A false result means exactly one unpaid order was found for today.
			if (!IsExistAndPaid(OrderID)) {
				// The same business-day date string is handed to the payment form, so the payment
				// applies to the order day that was checked here.
				frmCreditCardPayment frmpayment = new frmCreditCardPayment(OrderID, getdate(),!CommonBase.CNN.QuickCashPayment);
				// The keypad OK path marks the payment as quick, while orderPayment leaves
				// isQuickPayment unset.
				frmpayment.isQuickPayment = true;
				// ShowDialog blocks until the payment form closes; it is disposed before this
				// dialog closes.
				frmpayment.ShowDialog();
				frmpayment.Dispose();
			}
			// The dialog closes after every outcome: paid, missing, or a completed payment.
			Close();
		}

		private void bn7_Click(System.Object sender, System.EventArgs e)
		{
			addinput(7);
			// Focus returns to the box after each keypad click, so later keystrokes and Enter
			// reach BoxOrderNumber_keypress.
			BoxOrderNumber.Select();
		}

		private void bn8_Click(System.Object sender, System.EventArgs e)
		{
			addinput(8);
			BoxOrderNumber.Select();
		}

		private void bn9_Click(System.Object sender, System.EventArgs e)
		{
			addinput(9);
			BoxOrderNumber.Select();
		}

		private void bn6_Click(System.Object sender, System.EventArgs e)
		{
			addinput(6);
			BoxOrderNumber.Select();
		}

		private void bn5_Click(System.Object sender, System.EventArgs e)
		{
			addinput(5);
			BoxOrderNumber.Select();
		}

		private void bn4_Click(System.Object sender, System.EventArgs e)
		{
			addinput(4);
			BoxOrderNumber.Select();
		}

		private void bn3_Click(System.Object sender, System.EventArgs e)
		{
			addinput(3);
			BoxOrderNumber.Select();
		}

		private void bn2_Click(System.Object sender, System.EventArgs e)
		{
			addinput(2);
			BoxOrderNumber.Select();
		}

		private void bn1_Click(System.Object sender, System.EventArgs e)
		{
			addinput(1);
			BoxOrderNumber.Select();
		}

		private void bn0_Click(System.Object sender, System.EventArgs e)
		{
			addinput(0);
			BoxOrderNumber.Select();
		}

		private void bnC_Click(System.Object sender, System.EventArgs e)
		{
			// upflag stays true, so the next digit parses the empty text as 0 and starts a new
			// number.
			BoxOrderNumber.Text = String.Empty;
			BoxOrderNumber.Select();
		}

		private void bnback_Click(System.Object sender, System.EventArgs e)
		{
			// An empty box is left as it is.
			if (BoxOrderNumber.Text.Length != 0) {
				if (BoxOrderNumber.Text.Length == 1) {
					// Deleting the last digit leaves "0" rather than an empty box.
					BoxOrderNumber.Text = "0";
				}
				else {
					// With "123" showing, this leaves "12".
					BoxOrderNumber.Text = BoxOrderNumber.Text.Substring(0, BoxOrderNumber.Text.Length - 1);
				}
			}
			BoxOrderNumber.Select();
		}

        private void frmInputOrderNo_load(object sender, System.EventArgs e)
        {
            // Focusing the box on load lets the cashier type or scan the number at once.
            BoxOrderNumber.Select();
        }

        private void BoxOrderNumber_keypress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
           // '%' empties the box and is not typed; '?' is dropped and never reaches the text.
           if (e.KeyChar == '%') {
              BoxOrderNumber.Clear();
              e.Handled = true;
           }
            else if (e.KeyChar == '?') {
                e.Handled = true;
            }
            // Enter in the box runs the same checks as the OK button.
            if (e.KeyChar == CommonBase.GlobalConstants.cCRLF)
            {
                // The KeyPressEventArgs is passed on as the EventArgs parameter, and
                // BnConfirm_Click does not use either argument.
                BnConfirm_Click(sender, e);
            }
        }

        private void Handel_EnterKey(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The pressed character is compared with the cCRLF constant from
            // CommonBase.GlobalConstants.
            if (e.KeyChar == CommonBase.GlobalConstants.cCRLF)
            {
                // This path runs orderPayment, which does not set isQuickPayment, unlike the OK
                // button.
                orderPayment();
            }
        }

        /// <summary>
        /// This checks existence and paid status in two separate queries, then opens payment
        /// without the quick flag. Every branch closes the dialog.
        /// </summary>
        public void orderPayment()
        {
            try
            {
                OrderID = int.Parse(BoxOrderNumber.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Please input your OrderID");
                this.Close();
                return;
            }
            // IsExist shows its own error message, so the else branch only closes the dialog.
            if (IsExist(OrderID))
            {
                if (IsPaid(OrderID))
                {
                    MessageBox.Show("This order has already be paid! Please check your OrderNumber");
                    this.Close();
                }
                else
                {
                    // The third argument is the opposite of the shared QuickCashPayment setting.
                    frmCreditCardPayment frmpayment = new frmCreditCardPayment(OrderID, getdate(), !CommonBase.CNN.QuickCashPayment);
                    frmpayment.ShowDialog();
                    frmpayment.Dispose();
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }
	}
}
