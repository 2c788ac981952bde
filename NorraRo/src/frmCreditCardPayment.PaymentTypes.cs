/*
 * Records payments against an order or one of its suborders, and keeps the order's paid state in
 * the database. The payment-type radio buttons set a numeric paymenttype. outputdb creates an
 * invoice for that payment, debits and logs a gift card for type 6, adds an entry to the payment
 * list and may print a receipt. It then calls updateOrderData, which writes the paid amount and
 * pay status to orders or suborders. When updateOrderData reports the order paid,
 * UpdateOrderNtable clears or marks the order's orderNtable row. load_form enables payment types
 * from the settings XML and lays them out, and the closing handler saves unsaved order data and
 * unlocks the order.
 */
namespace NorraRo
{
    using CommonBase;
    using MySql.Data.MySqlClient;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public partial class frmCreditCardPayment : Form
    {
        /// <summary>
        /// paymentamount is zeroed before Close, so anything that reads it after this, such as
        /// updateOrderData when run from frmPayment_Closing, adds no amount for this form.
        /// </summary>
        private void Button25_Click(object sender, EventArgs e)
        {
            this.paymentamount = 0.0;
            base.Close();
        }

        /// <summary>
        /// Opens the connection only if it is not already open, and returns a command with a single
        /// named parameter; a null value is bound as an empty string. The caller disposes the
        /// command, and the connection stays open for the caller to close.
        /// </summary>
        private static IDbCommand CreateCommand(IDbConnection conn, string commandText, string name, string value)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            IDbCommand command = conn.CreateCommand();
            command.CommandText = commandText;
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? string.Empty;
            command.Parameters.Add(parameter);
            return command;
        }

        /// <summary>
        /// Has two paths: the whole order (IsSubOrder false) and one suborder. Each path judges
        /// paid with a one-cent tolerance and updates both the cached DataTable and the database. A
        /// failed database write is shown in a message box and not rethrown, and updatedflag is set
        /// either way, so frmPayment_Closing will not save again. The return value is the paid flag
        /// of the order or of the suborder, and outputdb uses it to decide whether to touch
        /// orderNtable.
        /// </summary>
        private bool updateOrderData(IDbConnection conn)
        {
            double paidAmount;
            if (!this.IsSubOrder)
            {
                DataRow row = this.orderTable.Rows[0];
                // The one-cent tolerance absorbs floating error: payment 49.995 against total 50
                // gives -0.005, which is >= -0.01, so the order counts as paid.
                bool orderPaid = (this.paymentamount - this.totalamount) >= -0.01;
                // When the change label reads "Rest:" the whole payment counts toward the order;
                // otherwise the change handed back is subtracted. Example: payment 60, paidtotal
                // 0, change 10, tips 5 gives 55.
                if (this.lbchange.Text == "Rest:")
                {
                    paidAmount = (this.paymentamount + this.paidtotal) + this.paidTipsTotal;
                }
                else
                {
                    paidAmount = ((this.paymentamount + this.paidtotal) - this.change) + this.paidTipsTotal;
                }
                paidAmount = Convert.ToDouble(GlobalFunctions.StringFormat(paidAmount, ""));
                row["paystatus"] = orderPaid;
                row["paidamount"] = paidAmount;
                row["Discount"] = this.Discount;
                row["subtotal"] = this.ordertotal;
                // taxable is stored as the negation of chktaxable.Checked.
                row["taxable"] = !this.chktaxable.Checked;
                row["locked"] = true;
                row["dcharge"] = this.dcharge;
                // AcceptChanges runs before the UPDATE, so the cached row holds the new values
                // even if the database write below fails.
                this.orderTable.AcceptChanges();
                // Values are concatenated through their default ToString, so booleans appear as
                // True or False. The tip rate is scaled by 100, e.g. 0.15 is written as 15.
                string commandText = string.Concat(new object[] { "update orders set Subtotal=", this.ordertotal, ", Tax=", this.taxtotal, ", paidamount=", paidAmount, ", Discount=", this.Discount, ", locked=", this.orderTable.Rows[0]["locked"].ToString(), ", PayStatus=", orderPaid, ",tipratebeforepay=", this._TipRate * 100.0, "  where OrderID= ", this.OrderID });
                try
                {
                    GlobalLib.UpdateDB(conn, commandText);
                }
                catch
                {
                    MessageBox.Show("Update Order Error...");
                }
                this.updatedflag = true;
                return orderPaid;
            }
            // The suborder is judged against SubOrderTotal, and unlike the whole-order path, tips
            // are not added to the paid amount.
            bool subOrderPaid = (this.paymentamount - this.SubOrderTotal) >= -0.01;
            if (this.lbchange.Text == "Rest:")
            {
                paidAmount = this.paymentamount + this.paidtotal;
            }
            else
            {
                paidAmount = (this.paymentamount + this.paidtotal) - this.change;
            }
            // The parent order's paidamount is incremented by this payment alone (payment minus
            // change unless "Rest:"), so payments from several suborders add up on the order.
            // Example: payment 30, change 5 adds 25.
            string cmdtext = "update orders set  paidamount=paidamount+" + ((this.lbchange.Text == "Rest:") ? this.paymentamount : (this.paymentamount - this.change)) + "  where OrderID= " + this.OrderID;
            try
            {
                GlobalLib.UpdateDB(conn, cmdtext);
                // The order row is reloaded so the full-payment test below sees the total that
                // includes all suborder payments, not the stale cached row.
                cmdtext = "select * from orders where  OrderID= " + this.OrderID;
                this.orderTable = GlobalLib.TableFill(conn, cmdtext);
                // If no suborder row matches SubOrderID, indexing [0] throws and the catch below
                // shows the error message.
                DataRow[] subOrderRows = this.subOrderTable.Select("subOrderID='" + this.SubOrderID + "'");
                paidAmount = Convert.ToDouble(GlobalFunctions.StringFormat(paidAmount, ""));
                subOrderRows[0]["paystatus"] = subOrderPaid;
                subOrderRows[0]["paidamount"] = paidAmount;
                subOrderRows[0]["Discount"] = this.Discount;
                subOrderRows[0]["locked"] = true;
                this.subOrderTable.AcceptChanges();
                // SubOrderID is bound as a parameter through CreateCommand, while OrderID and the
                // amounts are concatenated.
                cmdtext = string.Concat(new object[] { "update suborders set  paidamount=", paidAmount, ",  PayStatus=", subOrderPaid, ",locked = false  where OrderID= ", this.OrderID, " and subOrderID=@subOrderID" });
                using (IDbCommand command = CreateCommand(conn, cmdtext, "@subOrderID", this.SubOrderID))
                {
                    command.ExecuteNonQuery();
                }
                DataRow orderRow = this.orderTable.Rows[0];
                // The order counts as fully paid when paidamount exceeds subtotal + Tax - Discount
                // + dcharge less one cent. Example: 40 + 4 - 2 + 3 = 45, so a paidamount of 44.995
                // passes the 44.99 threshold.
                if (Convert.ToDouble(orderRow["paidamount"]) > (((Convert.ToDouble(orderRow["subtotal"]) + Convert.ToDouble(orderRow["Tax"])) - Convert.ToDouble(orderRow["Discount"])) + Convert.ToDouble(orderRow["dcharge"])) - 0.01)
                {
                    orderRow["paystatus"] = true;
                    // SubOrderPayStatus is what UpdateOrderNtable checks before clearing a
                    // suborder's parent order from orderNtable.
                    this.SubOrderPayStatus = true;
                    orderRow.AcceptChanges();
                    cmdtext = "update orders set paystatus=true where OrderID=" + this.OrderID;
                    GlobalLib.UpdateDB(conn, cmdtext);
                }
                else
                {
                    this.SubOrderPayStatus = false;
                }
            }
            catch
            {
                MessageBox.Show("Update Order Error...");
            }
            this.updatedflag = true;
            return subOrderPaid;
        }

        /// <summary>
        /// Records one payment and returns whether updateOrderData judged it to settle the order or
        /// suborder. In split mode the typed paymentamount is charged with no tip. Otherwise cash
        /// (type 5) takes its tip from _TipBeforePay and other types parse txtchange.Text, which
        /// throws if that text is not a number. Whole orders are charged the full total.
        /// </summary>
        private bool outputdb()
        {
            IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
            double upamount;
            if (this.splitflag)
            {
                upamount = this.paymentamount;
                this._TipAmount = 0.0;
            }
            else
            {
                if (this.paymenttype == 5)
                {
                    this._TipAmount = this._TipBeforePay;
                }
                else
                {
                    this._TipAmount = double.Parse(this.txtchange.Text);
                }
                if (this.IsSubOrder)
                {
                    upamount = this.paymentamount;
                }
                else
                {
                    // Adding 0.0001 before rounding to cents pushes values stored just below a
                    // half cent upward: a total held as 12.3449999 becomes 12.3450999 and rounds
                    // to 12.35.
                    upamount = Math.Round(this.totalamount + 0.0001, 2);
                }
            }
            // The invoice id from CNN.createinvoice is reused for the gift card log,
            // CurrentInvoiceID and PaymentArray. The suborder overload also receives SubOrderID.
            int invoiceId = !this.IsSubOrder ? CNN.createinvoice(ref conn, upamount, this._TipAmount, this.paymenttype, this.OrderID) : CNN.createinvoice(ref conn, upamount, this._TipAmount, this.paymenttype, this.OrderID, this.SubOrderID);
            // Type 6 debits the gift card and raises its sale total, reads the balance back, then
            // logs a sale row with 'S'. Reading after the update makes the log hold the balance
            // after this sale. Rows[0] expects the card to exist.
            if (this.paymenttype == 6)
            {
                string commandText = "update giftcard set Balance=Balance - " + upamount.ToString() + ", SaleAmountTotal=SaleAmountTotal + " + upamount.ToString() + " where CardID=@cardid";
                using (IDbCommand command = CreateCommand(conn, commandText, "@cardid", this.mGiftCardNo))
                {
                    command.ExecuteNonQuery();
                }
                commandText = "select cardid,balance from giftcard where cardid=@cardid";
                DataTable dTable = new DataTable();
                using (IDbCommand command = CreateCommand(conn, commandText, "@cardid", this.mGiftCardNo))
                using (IDataReader reader = command.ExecuteReader())
                {
                    dTable.Load(reader);
                }
                double balance = Convert.ToDouble(dTable.Rows[0]["balance"]);
                commandText = "insert into GiftcardLog(CardID, OperateTime, OperateType, CardAmount, Balance, WaiterID,InvoiceID,cashierid) values(@cardid,current_timestamp,'S'," + upamount.ToString() + "," + balance.ToString() + "," + this.WaiterID + "," + invoiceId + "," + CNN.cashierid + ")";
                using (IDbCommand command = CreateCommand(conn, commandText, "@cardid", this.mGiftCardNo))
                {
                    command.ExecuteNonQuery();
                }
            }
            this.CurrentInvoiceID = invoiceId;
            this.PaymentArray.Add(invoiceId);
            int count = this.ListView1.Items.Count;
            // Both branches give count mod 3, so list icons cycle 0, 1, 2. Example: count 4 gives
            // 4 - 1*3 = 1.
            int imageIndex = (count == 0) ? 0 : (count - (Convert.ToInt32(Math.Floor(((double)count) / 3.0)) * 3));
            this.ListView1.Items.Add(count.ToString(), imageIndex);
            // The entry shows the charged amount and the name CNN.shashpayment holds for this
            // payment type code.
            this.ListView1.Items[count].Text = "$" + upamount.ToString() + " " + CNN.shashpayment[this.paymenttype];
            this.Button1.Visible = true;
            this.Button2.Visible = true;
            // The receipt is printed before updateOrderData runs, either when the checkbox is
            // ticked or when ccnum is not empty.
            if (this.chkReceipt.Checked || (this.ccnum != ""))
            {
                this.printreciept();
            }
            // orderNtable changes only when this payment settles the order or suborder. For
            // suborders, UpdateOrderNtable also requires the whole parent order to be paid.
            bool paidInFull = this.updateOrderData(conn);
            if (paidInFull)
            {
                this.UpdateOrderNtable(conn);
            }
            // updateOrderData leaves the connection open, so it is closed here once all writes are
            // done.
            conn.Close();
            return paidInFull;
        }

        /// <summary>
        /// Depending on CNN.IfNeedHostFunction, the order's orderNtable rows are either deleted or
        /// set to status 2. A suborder payment does this only when SubOrderPayStatus shows the
        /// parent order fully paid.
        /// </summary>
        private void UpdateOrderNtable(IDbConnection conn)
        {
            if (!this.IsSubOrder)
            {
                string commandText = !CNN.IfNeedHostFunction ? ("delete from orderNtable where OrderID=" + this.OrderID) : ("update orderNtable set status=2 where OrderID=" + this.OrderID);
                GlobalLib.UpdateDB(conn, commandText);
            }
            else if (this.SubOrderPayStatus)
            {
                string commandText = !CNN.IfNeedHostFunction ? ("delete from orderNtable where OrderID=" + this.OrderID) : ("update orderNtable set status=2 where OrderID=" + this.OrderID);
                GlobalLib.UpdateDB(conn, commandText);
            }
        }

        /// <summary>
        /// Returns the form to a full, non-split payment: the pay buttons are re-enabled, the input
        /// is reset to the whole total, and the receipt view is refreshed.
        /// </summary>
        public void cancelok()
        {
            this.setpaybn(true);
            this.txtinput.Text = this.totalamount.ToString();
            this.splitflag = false;
            this.showreciept();
        }

        private void Button22_Click(object sender, EventArgs e)
        {
            this.cancelok();
        }

        /// <summary>
        /// Each payment radio handler sets paymenttype only while checked. rdvisa sets 1, rdMaster
        /// 2, rdAm 3, rdDis 4 and rdCash 5. The checked button gets the System flat style and an
        /// unchecked one goes back to Standard. outputdb uses code 5 to choose the tip source.
        /// </summary>
        private void rdCash_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdCash.Checked)
            {
                this.paymenttype = 5;
                this.rdCash.FlatStyle = FlatStyle.System;
            }
            else
            {
                this.rdCash.FlatStyle = FlatStyle.Standard;
            }
        }

        private void rdDis_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdDis.Checked)
            {
                this.paymenttype = 4;
                this.rdDis.FlatStyle = FlatStyle.System;
            }
            else
            {
                this.rdDis.FlatStyle = FlatStyle.Standard;
            }
        }

        private void rdAm_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdAm.Checked)
            {
                this.paymenttype = 3;
                this.rdAm.FlatStyle = FlatStyle.System;
            }
            else
            {
                this.rdAm.FlatStyle = FlatStyle.Standard;
            }
        }

        private void rdMaster_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdMaster.Checked)
            {
                this.rdMaster.FlatStyle = FlatStyle.System;
                this.paymenttype = 2;
            }
            else
            {
                this.rdMaster.FlatStyle = FlatStyle.Standard;
            }
        }

        private void rdvisa_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdvisa.Checked)
            {
                this.paymenttype = 1;
                this.rdvisa.FlatStyle = FlatStyle.System;
            }
            else
            {
                this.rdvisa.FlatStyle = FlatStyle.Standard;
            }
        }

        /// <summary>
        /// Removes the last typed character; an empty input is left alone.
        /// </summary>
        private void bnback_Click(object sender, EventArgs e)
        {
            int length = this.txtinput.Text.Length;
            if (length > 0)
            {
                this.txtinput.Text = this.txtinput.Text.Remove(length - 1, 1);
            }
        }

        private void bnPrint_Click(object sender, EventArgs e)
        {
            this.printreciept();
        }

        /// <summary>
        /// Text that fails to parse leaves d at 0, so it is left as typed. A negative value is
        /// replaced by its absolute value, e.g. "-12.5" becomes "12.5". That change raises this
        /// handler again with a positive value, which ends there.
        /// </summary>
        private void txtinput_TextChanged(object sender, EventArgs e)
        {
            double d = 0.0;
            try
            {
                d = double.Parse(this.txtinput.Text);
            }
            catch (Exception)
            {
            }
            if (d < 0.0)
            {
                this.txtinput.Text = (-d).ToString();
            }
        }

        /// <summary>
        /// For whole orders the order data is saved before printing. The check is printed
        /// GlobalConstants.bteCheckPrintCount times, on CNN.DefaultPrinter when that printer is
        /// valid or on prDoc otherwise. After printing, the order is marked as check printed.
        /// </summary>
        private void bnpr_Click(object sender, EventArgs e)
        {
            IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
            if (!this.IsSubOrder)
            {
                this.updateOrderData(conn);
            }
            PrintDocument document = new PrintDocument();
            document.PrinterSettings.PrinterName = CNN.DefaultPrinter;
            document.PrintController = new StandardPrintController();
            document.PrintPage += new PrintPageEventHandler(this.PrintDocument1_PrintPage_1);
            for (byte i = 1; i <= GlobalConstants.bteCheckPrintCount; i = (byte)(i + 1))
            {
                if (document.PrinterSettings.IsValid)
                {
                    document.Print();
                }
                else
                {
                    this.prDoc.Print();
                }
            }
            string cmdtext = "update orders set IsPrintChecked = true where OrderID = " + this.OrderID;
            GlobalLib.UpdateDB(conn, cmdtext);
            conn.Close();
        }

        /// <summary>
        /// Runs frmPayment_Load to fill the form before printing, then sets IsPrintChecked again on
        /// its own connection after bnpr_Click has already set it.
        /// </summary>
        public void PrintCheck()
        {
            this.frmPayment_Load(null, null);
            this.bnpr_Click(null, null);
            IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
            string cmdtext = "update orders set IsPrintChecked = true where OrderID = " + this.OrderID;
            GlobalLib.UpdateDB(conn, cmdtext);
            conn.Close();
        }

        /// <summary>
        /// paidtotal and payflag are cleared after loading and before printing, so updateOrderData
        /// inside bnpr_Click computes from this form's own amounts. The order is unlocked
        /// afterwards only when IncomeReportUnlock is set.
        /// </summary>
        public void PrintOrderDetailReport()
        {
            this.frmPayment_Load(null, null);
            this.paidtotal = 0.0;
            this.payflag = false;
            this.bnpr_Click(null, null);
            if (this.IncomeReportUnlock) GlobalFunctions.UnLockOrder(this.OrderID, this);
        }

        /// <summary>
        /// True only when cprow exists and its expire date is later than today; a row expiring
        /// today returns false.
        /// </summary>
        private bool checkcp()
        {
            if (this.cprow == null)
            {
                return false;
            }
            DateTime time = Convert.ToDateTime(this.cprow["expire"]);
            return (DateTime.Today.CompareTo(time) < 0);
        }

        /// <summary>
        /// The discount is applied only if the dialog was confirmed and the amount differs, and
        /// then the receipt is redrawn. The dialog is disposed in both cases.
        /// </summary>
        private void bnDiscount_Click(object sender, EventArgs e)
        {
            frmDiscount discount = new frmDiscount(this.ordertotal);
            discount.ShowDialog();
            if (discount.exitstatus && (this.Discount != discount.getamount))
            {
                this.Discount = discount.getamount;
                this.showreciept();
            }
            discount.Dispose();
        }

        /// <summary>
        /// Whole-order data is saved and this form is closed before the split dialog opens modally
        /// for the same OrderID.
        /// </summary>
        private void bnsplit_Click(object sender, EventArgs e)
        {
            IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
            if (!this.IsSubOrder)
            {
                this.updateOrderData(conn);
            }
            conn.Close();
            base.Close();
            frmSplitOrders orders = new frmSplitOrders(this.OrderID);
            orders.ShowDialog();
            orders.Dispose();
        }

        private void taxable_changedUpdateDB(object sender, EventArgs e)
        {
            this.chktaxable_changedUpdateDB();
        }

        /// <summary>
        /// Checked writes taxable false with Tax 0. Unchecked writes taxable true with Tax set to
        /// taxtotal. Both use two UPDATE statements on one connection.
        /// </summary>
        private void chktaxable_changedUpdateDB()
        {
            IDbConnection conn;
            string cmdtext;
            if (this.chktaxable.Checked)
            {
                conn = GlobalLib.InitDB(CNN.GetConnectionString());
                cmdtext = "update orders set taxable = false where OrderID =" + this.OrderID;
                GlobalLib.UpdateDB(conn, cmdtext);
                cmdtext = "update orders set Tax = 0.00000 where OrderID =" + this.OrderID;
                GlobalLib.UpdateDB(conn, cmdtext);
                conn.Close();
            }
            else
            {
                conn = GlobalLib.InitDB(CNN.GetConnectionString());
                cmdtext = "update orders set taxable = true where OrderID =" + this.OrderID;
                GlobalLib.UpdateDB(conn, cmdtext);
                cmdtext = "update orders set Tax =" + this.taxtotal + " where OrderID =" + this.OrderID;
                GlobalLib.UpdateDB(conn, cmdtext);
                conn.Close();
            }
        }

        /// <summary>
        /// Unchecked relabels the button "&amp;No Tax" and writes taxable false with Tax 0. Checked
        /// relabels it "Pay &amp;Tax" and restores Tax to taxtotal. The receipt is refreshed only
        /// when orows is set.
        /// </summary>
        private void chktaxable_CheckedChanged(object sender, EventArgs e)
        {
            IDbConnection conn;
            string cmdtext;
            if (!this.chktaxable.Checked)
            {
                this.bnTAXchange.Text = "&No Tax";
                conn = GlobalLib.InitDB(CNN.GetConnectionString());
                cmdtext = "update orders set taxable = false where OrderID =" + this.OrderID;
                GlobalLib.UpdateDB(conn, cmdtext);
                cmdtext = "update orders set Tax = 0 where OrderID=" + this.OrderID;
                GlobalLib.UpdateDB(conn, cmdtext);
                conn.Close();
            }
            else
            {
                this.bnTAXchange.Text = "Pay &Tax";
                conn = GlobalLib.InitDB(CNN.GetConnectionString());
                cmdtext = "update orders set taxable = true where OrderID =" + this.OrderID;
                GlobalLib.UpdateDB(conn, cmdtext);
                cmdtext = "update orders set Tax =" + this.taxtotal + " where OrderID =" + this.OrderID;
                GlobalLib.UpdateDB(conn, cmdtext);
                conn.Close();
            }
            if (!GlobalFunctions.IsNothing(this.orows))
            {
                this.showreciept();
            }
        }

        /// <summary>
        /// Flipping Checked raises chktaxable_CheckedChanged, which does the database work and
        /// relabels this button.
        /// </summary>
        private void bnTAXchange_Click(object sender, EventArgs e)
        {
            this.chktaxable.Checked = !this.chktaxable.Checked;
        }

        /// <summary>
        /// Runs only for OrderID &gt;= 0. If no payment has been saved yet (updatedflag false), a
        /// whole order has its data written through updateOrderData, while a suborder only has its
        /// locked flag cleared. The order is unlocked on every close that passes the OrderID test.
        /// </summary>
        private void frmPayment_Closing(object sender, CancelEventArgs e)
        {
            if (this.OrderID >= 0)
            {
                if (!this.updatedflag)
                {
                    IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
                    if (!this.IsSubOrder)
                    {
                        this.updateOrderData(conn);
                    }
                    else
                    {
                        string cmdtext = string.Concat(new object[] { "update suborders set locked = false  where OrderID=", this.OrderID, " and subOrderID=@subOrderID" });
                        using (IDbCommand command = CreateCommand(conn, cmdtext, "@subOrderID", this.SubOrderID))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    conn.Close();
                }
                GlobalFunctions.UnLockOrder(this.OrderID, this);
            }
        }

        private void lbpayment_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void GroupBox3_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prints one receipt, using the same printer fallback as bnpr_Click.
        /// </summary>
        private void printreciept()
        {
            PrintDocument document = new PrintDocument();
            document.PrinterSettings.PrinterName = CNN.DefaultPrinter;
            document.PrintController = new StandardPrintController();
            document.PrintPage += new PrintPageEventHandler(this.PrintDocument1_PrintPage_1);
            if (document.PrinterSettings.IsValid)
            {
                document.Print();
            }
            else
            {
                this.prDoc.Print();
            }
        }

        /// <summary>
        /// Returns false only when initdatabase fails. If the cash printer is invalid, it shows a
        /// message and closes the form but still configures the buttons and returns true. The
        /// settings table is seeded with 24 rows when it is empty, covering 12 enable flags and 12
        /// Open flags, and then written back to the settings file.
        /// </summary>
        public bool load_form()
        {
            this.btnTip.Text = GlobalConstants.txtTip;
            this.chkReceipt.Checked = CNN.showrecieptafterconfirm;
            if (CNN.cashiprinter != string.Empty)
            {
                this.prDoc.PrinterSettings.PrinterName = CNN.cashiprinter;
            }
            if (this.prDoc.PrinterSettings.IsValid)
            {
                if (!this.initdatabase())
                {
                    return false;
                }
                this.showreciept();
                // The customer display receives an escape prefix, then the total formatted as
                // currency, then a carriage return.
                CNN.setcustomerdisplay("\x001b@Total: " + GlobalFunctions.StringFormat(this.totalamount, "$0.00") + "\r");
            }
            else
            {
                MessageBox.Show("Cash Printer set error!");
                base.Close();
            }
            // The payment-list buttons stay hidden until outputdb records a payment and shows
            // them.
            if (this.ListView1.Items.Count == 0)
            {
                this.Button1.Visible = false;
                this.Button2.Visible = false;
            }

            DataTable table;
            DataSet ds = new DataSet("setting");
            GlobalFunctions.SafeSettingXmlRead(ds);
            table = ds.Tables["mypaytable"];
            if (table == null)
            {
                table = new DataTable("mypaytable");
                table.Columns.Add("Name");
                table.Columns.Add("Val");
                ds.Tables.Add(table);
            }

            // Making Name the primary key is what lets Rows.Find work below. A name with no row
            // makes Find return null, and indexing that result then throws.
            table.PrimaryKey = new DataColumn[] { table.Columns["Name"] };
            if (table.Rows.Count == 0)
            {
                DataRow dr;
                dr = table.NewRow();
                dr["Name"] = "Acct";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "AE";
                dr["Val"] = true;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "Atm";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "carte";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "Cash";
                dr["Val"] = true;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "Check";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "com";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "Diner";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "Dis";
                dr["Val"] = true;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "Gift";
                dr["Val"] = true;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "Mast";
                dr["Val"] = true;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "Visa";
                dr["Val"] = true;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenAcct";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenAE";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenAtm";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenCarte";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenCash";
                dr["Val"] = true;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenCheck";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "Opencom";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenDiner";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenGift";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenMast";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenVisa";
                dr["Val"] = false;
                table.Rows.Add(dr);

                dr = table.NewRow();
                dr["Name"] = "OpenDis";
                dr["Val"] = false;
                table.Rows.Add(dr);

                table.AcceptChanges();
                GlobalFunctions.SafeSettingXmlWrite(ds, false);
            }
            // Lookups such as "ATM", "Com", "Carte" and "cash" match the seeded "Atm", "com",
            // "carte" and "Cash" rows, and "val" matches the Val column, only because DataTable
            // name and key comparisons are case-insensitive by default. RefreshShowPayment must
            // run after these Enabled assignments, because it places only enabled buttons.
            this.rdvisa.Enabled = Convert.ToBoolean(table.Rows.Find("Visa")["val"]);
            this.rdMaster.Enabled = Convert.ToBoolean(table.Rows.Find("Mast")["val"]);
            this.rdAm.Enabled = Convert.ToBoolean(table.Rows.Find("AE")["val"]);
            this.rdDis.Enabled = Convert.ToBoolean(table.Rows.Find("Dis")["val"]);
            this.rdCheck.Enabled = Convert.ToBoolean(table.Rows.Find("Check")["val"]);
            this.rdATM.Enabled = Convert.ToBoolean(table.Rows.Find("ATM")["val"]);
            this.rdDiners.Enabled = Convert.ToBoolean(table.Rows.Find("Diner")["val"]);
            this.rdGift.Enabled = Convert.ToBoolean(table.Rows.Find("Gift")["val"]);
            this.rdComp.Enabled = Convert.ToBoolean(table.Rows.Find("Com")["val"]);
            this.rdCarte.Enabled = Convert.ToBoolean(table.Rows.Find("Carte")["val"]);
            this.rdHouse.Enabled = Convert.ToBoolean(table.Rows.Find("Acct")["val"]);
            this.rdCash.Enabled = Convert.ToBoolean(table.Rows.Find("cash")["val"]);
            this.RefreshShowPayment();
            // The cho flags come from the Open rows, which are separate from the enable flags
            // above.
            this.choVisa = Convert.ToBoolean(table.Rows.Find("OpenVisa")["val"]);
            this.choMast = Convert.ToBoolean(table.Rows.Find("OpenMast")["val"]);
            this.choAE = Convert.ToBoolean(table.Rows.Find("OpenAE")["val"]);
            this.choDis = Convert.ToBoolean(table.Rows.Find("OpenDis")["val"]);
            this.choCheck = Convert.ToBoolean(table.Rows.Find("OpenCheck")["val"]);
            this.choAtm = Convert.ToBoolean(table.Rows.Find("OpenATM")["val"]);
            this.choDiner = Convert.ToBoolean(table.Rows.Find("OpenDiner")["val"]);
            this.choGift = Convert.ToBoolean(table.Rows.Find("OpenGift")["val"]);
            this.choCom = Convert.ToBoolean(table.Rows.Find("OpenCom")["val"]);
            this.choCarte = Convert.ToBoolean(table.Rows.Find("OpenCarte")["val"]);
            this.choAcct = Convert.ToBoolean(table.Rows.Find("OpenAcct")["val"]);
            this.choCash = Convert.ToBoolean(table.Rows.Find("OpenCash")["val"]);
            // These copies are assigned after RefreshShowPayment, so the IfEnableCash test inside
            // SetNewPosition sees the value it held before this call.
            this.IfEnableVisa = this.rdvisa.Enabled;
            this.IfEnableMast = this.rdMaster.Enabled;
            this.IfEnableAE = this.rdAm.Enabled;
            this.IfEnableDis = this.rdDis.Enabled;
            this.IfEnableCheck = this.rdCheck.Enabled;
            this.IfEnableAtm = this.rdATM.Enabled;
            this.IfEnableDiner = this.rdDiners.Enabled;
            this.IfEnableGift = this.rdGift.Enabled;
            this.IfEnableCom = this.rdComp.Enabled;
            this.IfEnableCarte = this.rdCarte.Enabled;
            this.IfEnableAcct = this.rdHouse.Enabled;
            this.IfEnableCash = this.rdCash.Enabled;
            // Cash is preselected when CNN.QuickCashPayment is set and cash is enabled; otherwise
            // Visa is preselected if enabled. Setting Checked raises the CheckedChanged handler,
            // which sets paymenttype.
            if (CNN.QuickCashPayment)
            {
                if (this.rdCash.Enabled)
                {
                    this.rdCash.Checked = true;
                }
            }
            else if (this.rdvisa.Enabled)
            {
                this.rdvisa.Checked = true;
            }
            // Suborders cannot change tax, so both tax controls are disabled for them.
            if (this.IsSubOrder)
            {
                this.bnTAXchange.Enabled = false;
                this.chktaxable.Enabled = false;
            }
            return true;
        }

        /// <summary>
        /// The counter restarts at zero, and buttons are placed in this fixed order, so their order
        /// here decides which slot each enabled button takes.
        /// </summary>
        public void RefreshShowPayment()
        {
            this.CurrentPayNum = 0;
            this.SetNewPosition(this.rdvisa);
            this.SetNewPosition(this.rdMaster);
            this.SetNewPosition(this.rdAm);
            this.SetNewPosition(this.rdDis);
            this.SetNewPosition(this.rdCheck);
            this.SetNewPosition(this.rdATM);
            this.SetNewPosition(this.rdDiners);
            this.SetNewPosition(this.rdGift);
            this.SetNewPosition(this.rdComp);
            this.SetNewPosition(this.rdCarte);
            this.SetNewPosition(this.rdHouse);
            this.SetNewPosition(this.rdCash);
        }

        /// <summary>
        /// Enabled buttons fill a 4-column grid with x at 0, 140, 280 and 420, and rows at y 8, 88
        /// and 168. Example: the sixth enabled button lands at (140, 88). Disabled buttons are
        /// hidden and take no slot. The button in the first slot is checked when IfEnableCash is
        /// false.
        /// </summary>
        public void SetNewPosition(RadioButton rd)
        {
            if (rd.Enabled)
            {
                this.CurrentPayNum++;
                rd.Visible = true;
                switch (this.CurrentPayNum)
                {
                    case 1:
                        rd.Location = new Point(0, 8);
                        if (!this.IfEnableCash)
                        {
                            rd.Checked = true;
                        }
                        break;

                    case 2:
                        rd.Location = new Point(140, 8);
                        break;

                    case 3:
                        rd.Location = new Point(280, 8);
                        break;

                    case 4:
                        rd.Location = new Point(420, 8);
                        break;

                    case 5:
                        rd.Location = new Point(0, 0x58);
                        break;

                    case 6:
                        rd.Location = new Point(140, 0x58);
                        break;

                    case 7:
                        rd.Location = new Point(280, 0x58);
                        break;

                    case 8:
                        rd.Location = new Point(420, 0x58);
                        break;

                    case 9:
                        rd.Location = new Point(0, 0xa8);
                        break;

                    case 10:
                        rd.Location = new Point(140, 0xa8);
                        break;

                    case 11:
                        rd.Location = new Point(280, 0xa8);
                        break;

                    case 12:
                        rd.Location = new Point(420, 0xa8);
                        break;
                }
            }
            else
            {
                rd.Visible = false;
            }
        }
    }
}
