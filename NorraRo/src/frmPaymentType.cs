/*
 * Finishes a customer's order at checkout: it writes the order held in the shared Temp tables to
 * the database, updates the order header and prints a receipt. The "Print Receipt" button runs
 * ClearFlag, then bnSAll_Click, then OutputDB, then PrintDoc. The hidden card path
 * (doCardTransaction) saves the order, locks and reloads it through initdatabase, creates an
 * invoice and marks the order paid. It then prints two receipt copies through
 * PrintDocument1_PrintPage_1 and stores a signature image in a second database. The form opens
 * both connections in Load and closes them in FormClosing, which also unlocks the order.
 * orderTable must be loaded by bnSAll_Click or initdatabase before OutputDB or any printing runs.
 */
namespace NorraRo 
{
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Resources;
    using System.Management;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using PINPadDevice;
    using CommonBase;

    /// <summary>
    /// Summary description for frmPaymentType.
    /// </summary>
    public class frmPaymentType : frmCheck
    {
        /// <summary>
        /// Zero means no order row exists yet; bnSAll_Click then creates one and CreateNewOrder
        /// fills this in by reference. initdatabase sets it to -1 when the order is missing or
        /// locked.
        /// </summary>
        private int OrderID;
        /// <summary>
        /// Starts at 2 but is replaced by the orders row's OrderType in bnSAll_Click and
        /// initdatabase; the receipt treats 0 specially for delivery charge and footer text.
        /// </summary>
        private int OrderType = 2;
        private int GuestNumber = 1;
        private bool dbupdateflag = false;
        /// <summary>
        /// Read by the page handler: the account block shows the signature image only while this is
        /// true. doCardTransaction prints one copy with it false and a second with it true.
        /// </summary>
        private bool blnPrintSignature;
        private double _Tip;
        private int server = 0;
        private int loginWaiterID;
        private string TableStr = "";
        internal Label lblMsg;
        private PINPad Pin;
        private int nRes;
        /// <summary>
        /// Index into CNN.hashpayment for the "Pay Type" receipt line, and passed to createinvoice;
        /// the value 5 hides the account number line.
        /// </summary>
        public int paymenttype = 0;
        /// <summary>
        /// Second connection, opened in Load on a database path derived from the main one; only the
        /// signature insert in doCardTransaction uses it.
        /// </summary>
        private IDbConnection conn_CC = null;
        private IDbConnection conn = null;
        private int TodaysID;
        private double ordertotal = 0.0;
        private double taxtotal = 0.0;
        private string waitername = "";
        private bool upflag = false;
        private bool printflag = false;
        private int cid = 0;
        private string cphone = string.Empty;
        private string cnote = string.Empty;
        private string ccity = string.Empty;
        private string cname = string.Empty;
        private string czip = string.Empty;
        private string caddr = string.Empty;
        /// <summary>
        /// The page handler sets this to true before testing it, so the payment lines are printed
        /// on every receipt this form draws.
        /// </summary>
        public bool payflag = false;
        private DataRow cprow = null;
        private double Discount = 0.0;
        private double taxableamount = 0.0;
        /// <summary>
        /// Delivery charge loaded by initdatabase; printed only for OrderType 0 with a customer and
        /// a positive amount.
        /// </summary>
        private double dcharge = 0.0;
        private DataTable orderdetailtable = new DataTable();
        /// <summary>
        /// Set only in initdatabase, as a view over orderdetailtable. The page handler walks it, so
        /// that handler relies on initdatabase having run first.
        /// </summary>
        private DataView orows;
        /// <summary>
        /// These fonts and the format are static, so all instances of the form share them; they are
        /// created once per type and not disposed here.
        /// </summary>
        private static Font PrintDocument1_PrintPage_1_headfont = new Font("Tw Cen MT", 16f, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_adfont = new Font("GulimChe", 10f, FontStyle.Regular);
        private static Font PrintDocument1_PrintPage_1_titlefont = new Font("GulimChe", 14f, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_titleheadfont = new Font("Tw Cen MT", 12f, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_cufnt = new Font("GulimChe", 10f, FontStyle.Regular);
        private static Font PrintDocument1_PrintPage_1_cufntB = new Font("GulimChe", 12f, FontStyle.Regular);
        private static Font PrintDocument1_PrintPage_1_specialFnt = new Font("GulimChe", 10f, FontStyle.Regular);
        private static Font PrintDocument1_PrintPage_1_bodyfnt = new Font("GulimChe", 10.5f, FontStyle.Regular);
        /// <summary>
        /// Shared mutable format; the page handler sets its Alignment to Center at the start of
        /// every page it draws.
        /// </summary>
        private static StringFormat PrintDocument1_PrintPage_1_fmt = new StringFormat(StringFormatFlags.LineLimit);
        private DataTable invoicetable;
        private DataTable orderTable;
        public double paymentamount;
        private string orderDateTime;
        private bool updatedflag;
        private double dTotalAmount;
        private string sTotalAmount;
        private PrintDocument prDoc;
        /// <summary>
        /// When non-empty, the receipt prints its last five characters, so a non-empty value must
        /// hold at least five characters or Substring throws; doCardTransaction clears it after
        /// printing.
        /// </summary>
        private string CCNum;
        private System.Drawing.Image objSignatureImage;
        internal System.Windows.Forms.Button btnCash;
        internal System.Windows.Forms.Button btnCard;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds only the designer controls; database connections are opened later, in the Load
        /// handler.
        /// </summary>
        public frmPaymentType()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases only the designer container; the two database connections are closed in
            // FormClosing, not here.
            if (disposing)
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        // /// <summary>
        // /// Required method for Designer support - do not modify
        // /// the contents of this method with the code editor.
        // /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPaymentType));
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnCash = new System.Windows.Forms.Button();
            this.btnCard = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbpayment
            // 
            this.lbpayment.Name = "lbpayment";
            this.lbpayment.Size = new System.Drawing.Size(400, 703);
            // 
            // GroupBox4
            // 
            this.GroupBox4.Location = new System.Drawing.Point(8, 8);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new System.Drawing.Size(416, 744);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Location = new System.Drawing.Point(784, 576);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(144, 72);
            // 
            // btnCheckout
            // 
            this.btnCheckout.Name = "btnCheckout";
            this.btnCheckout.Visible = false;
            // 
            // btnContinue
            // 
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Visible = false;
            // 
            // btnQty
            // 
            this.btnQty.Name = "btnQty";
            this.btnQty.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Visible = false;
            // 
            // btnRequest
            // 
            this.btnRequest.Location = new System.Drawing.Point(864, 160);
            this.btnRequest.Name = "btnRequest";
            this.btnRequest.Size = new System.Drawing.Size(128, 64);
            this.btnRequest.Visible = false;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(504, 576);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(144, 72);
            this.btnBack.Text = "<= Back";
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(448, 40);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(576, 216);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Please review your order and if it is correct please click \"Print Receipt\" to pri" +
                "nt ticket ";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCash
            // 
            this.btnCash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCash.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCash.Location = new System.Drawing.Point(624, 368);
            this.btnCash.Name = "btnCash";
            this.btnCash.Size = new System.Drawing.Size(168, 80);
            this.btnCash.TabIndex = 1;
            this.btnCash.Text = "Print Receipt";
            this.btnCash.Click += new System.EventHandler(this.btnCash_Click);
            // 
            // btnCard
            // 
            this.btnCard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCard.Image = ((System.Drawing.Image)(resources.GetObject("btnCard.Image")));
            this.btnCard.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCard.Location = new System.Drawing.Point(864, 272);
            this.btnCard.Name = "btnCard";
            this.btnCard.Size = new System.Drawing.Size(136, 80);
            this.btnCard.TabIndex = 2;
            this.btnCard.Text = "Pay Credit Card";
            this.btnCard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCard.Visible = false;
            this.btnCard.Click += new System.EventHandler(this.btnCard_Click);
            // 
            // frmPaymentType
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
            this.ClientSize = new System.Drawing.Size(1036, 780);
            this.Controls.Add(this.btnCard);
            this.Controls.Add(this.btnCash);
            this.Controls.Add(this.lblMsg);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmPaymentType";
            this.Text = "frmPaymentType";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPaymentType_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPaymentType_FormClosing);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmPaymentType_Closing);
            this.Activated += new System.EventHandler(this.frmPaymentType_Activated);
            this.Controls.SetChildIndex(this.btnBack, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnRequest, 0);
            this.Controls.SetChildIndex(this.btnQty, 0);
            this.Controls.SetChildIndex(this.btnContinue, 0);
            this.Controls.SetChildIndex(this.btnCheckout, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.GroupBox4, 0);
            this.Controls.SetChildIndex(this.lblMsg, 0);
            this.Controls.SetChildIndex(this.btnCash, 0);
            this.Controls.SetChildIndex(this.btnCard, 0);
            this.ResumeLayout(false);
        }
        #endregion

        #region DataSet Update
        /// <summary>
        /// Sets "clicked" to false on every row visible in Temp.OrderDetailTemp's default view,
        /// keeping unchanged rows unchanged (see SaveDataRowToDB).
        /// </summary>
        private void ClearFlag()
        {
            for (int i = 0; i <= Temp.OrderDetailTemp.DefaultView.Count - 1; i++)
            {
                DataRowView drow = Temp.OrderDetailTemp.DefaultView[i];
                this.SaveDataRowToDB(drow, false);
            }
        }

        /// <summary>
        /// Does nothing for an empty order. The call order matters: bnSAll_Click loads orderTable
        /// and sets its primary key, OutputDB needs both for Rows.Find, and PrintDoc reads
        /// orderTable.Rows[0].
        /// </summary>
        private void btnCash_Click(object sender, System.EventArgs e)
        {
            if (Temp.OrderDetailTemp.DefaultView.Count > 0)
            {
                ClearFlag();
                bnSAll_Click(null, null, false);
                OutputDB();
                PrintDoc(false);
                // When the setting is on, this form closes first and then the thank-you screen is
                // shown modally and disposed once dismissed.
                if (CNN.PrintCheckReturnToMain)
                {
                    Close();
                    frmThankYou frmthankyou = new frmThankYou();
                    frmthankyou.Msg = GlobalConstants.strThank;
                    frmthankyou.ShowDialog();
                    frmthankyou.Dispose();
                }
            }
        }

        /// <summary>
        /// sender and e are unused; callers pass null. isPrintAll only feeds a value that is reset
        /// before use. New lines and specials are inserted only while OrderID is 0; an existing
        /// order just gets its header reloaded into orderTable.
        /// </summary>
        private void bnSAll_Click(object sender, System.EventArgs e, bool isPrintAll)
        {
            this.dbupdateflag = false;
            DataRow tmprow;
            int count = 1;
            string did;
            double quantity;
            double fee;
            double price = 0.0;
            DateTime printtime;
            bool bln = false;
            bool clicked = false;
            bool taxable = false;
            bool freedish = false;
            int DishIDindex; int specialid; int methodid; double subfee;
            int item;
            string strSQL;

            // Marks every visible line as clicked, so PrintDoc's "clicked OR deleted<>'0'"
            // selection later includes them all.
            for (int i = 0; i <= Temp.OrderDetailTemp.DefaultView.Count - 1; i++)
            {
                this.SaveDataRowToDB(Temp.OrderDetailTemp.DefaultView[i], true);
            }

            if (this.OrderID == 0)
            {
                // Returns the day's order number and fills OrderID by reference, so the checks
                // below see the new id.
                this.TodaysID = CNN.CreateNewOrder(ref this.conn, ref this.OrderID, this.OrderType, "", this.loginWaiterID, this.cid, this.Discount, this._Tip, this);
                // Walks Rows rather than the default view, so rows hidden by a view filter are
                // inserted too; rows flagged deleted or already holding an OrderID are skipped.
                foreach (DataRow drow in Temp.OrderDetailTemp.Rows)
                {
                    tmprow = drow;
                    clicked = CNN.GetBoolean(tmprow["deleted"]);

                    if ((Convert.ToInt32(tmprow["OrderID"]) == 0) && (!clicked))
                    {
                        // Stamping the in-memory row keeps it from being treated as new again if
                        // this runs before AcceptChanges is reached.
                        tmprow["OrderID"] = this.OrderID;
                        // Single quotes are doubled because DishID is written inside a quoted SQL
                        // literal.
                        did = Convert.ToString(tmprow["DishID"]).Replace("'", "''");
                        quantity = Convert.ToDouble(tmprow["quantity"]);
                        fee = Convert.ToDouble(tmprow["Fee"]);
                        price = Convert.ToDouble(tmprow["dishprice"]);
                        taxable = CNN.GetBoolean(tmprow["taxable"]);
                        freedish = CNN.GetBoolean(tmprow["freedish"]);

                        if (isPrintAll)
                            bln = true;
                        else if (Convert.ToBoolean(tmprow["clicked"]))
                            bln = true;
                        else
                            bln = CNN.GetBoolean(tmprow["finished"]);

                        //为了菜ipad和手机mroder能同时下同一张订单1, 已经最终确认菜的都去finished=false
                        bln = false;
                        // Whatever bln held above, it is false by this point, so every line
                        // inserted here gets finished=false. Only the printtime column depends on
                        // the row: it is added when the row has a print time.
                        if (tmprow["printtime"] != DBNull.Value)
                        {
                            printtime = Convert.ToDateTime(tmprow["printtime"]);
                            // indexs comes from count, so three new lines get 1, 2 and 3.
                            // issendall and ispaid take one more than the order's current maximum.
                            strSQL = "insert into OrderDetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable, freedish, issendall, ispaid) values ("
                                       + count + ",'" + did + "'," + this.OrderID + "," + quantity + "," + fee + "," + price + "," + bln + "," + clicked + ", "
                                       + CNN.GetDateStr(printtime) + "," + taxable + "," + freedish + "," + (CNN.getMaxSendallID(OrderID, bln) + 1) + "," + (CNN.getMaxPaidID(OrderID, bln) + 1) + ")";
                        }
                        else
                        {
                            strSQL = "insert into OrderDetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,taxable, freedish, issendall, ispaid) values ("
                                       + count + ",'" + did + "'," + this.OrderID + "," + quantity + "," + fee + "," + price + "," + bln + "," + clicked + ","
                                       + taxable + "," + freedish + "," + (CNN.getMaxSendallID(OrderID, bln) + 1) + "," + (CNN.getMaxPaidID(OrderID, bln) + 1) + ")";
                        }
                        #region db
                        GlobalLib.UpdateDB(this.conn, strSQL, null);
                        #endregion
                        // count advances only for inserted lines, so skipped deleted rows leave no
                        // gaps in indexs.
                        count++;
                    }
                }
                // Marks the stamped rows unchanged so the OrderID edits do not remain as pending
                // changes.
                Temp.OrderDetailTemp.AcceptChanges();
                foreach (DataRow drow in Temp.SpecialDetailTemp.Rows)
                {
                    tmprow = drow;
                    // Only specials not yet tied to an order (oid 0) are attached to the new
                    // OrderID and inserted.
                    if (Convert.ToInt32(tmprow["oid"]) == 0)
                    {
                        tmprow["oid"] = OrderID;
                        DishIDindex = Convert.ToInt32(tmprow["DishIDindex"]);
                        specialid = Convert.ToInt32(tmprow["specialid"]);
                        methodid = Convert.ToInt32(tmprow["methodid"]);
                        subfee = Convert.ToDouble(tmprow["subfee"]);
                        item = Convert.ToInt32(tmprow["item"]);
                        #region db
                        // DishIDindex is written as a quoted literal, unlike the other numeric
                        // columns.
                        strSQL = "insert into specialdetails (oid,DishIDindex,specialid,methodid,subfee, item) values ("
                                   + OrderID + ",'" + DishIDindex + "'," + specialid + "," + methodid + "," + subfee + "," + item + ")";
                        GlobalLib.UpdateDB(this.conn, strSQL, null);

                        #endregion
                    }
                }
                Temp.SpecialDetailTemp.AcceptChanges();
            }

            // Update the Order info
            strSQL = "select * from orders where OrderID=" + OrderID;
            // Rows[0] below throws if no orders row matches OrderID.
            orderTable = GlobalLib.TableFill(conn, strSQL, null);

            // The primary key is what lets OutputDB call orderTable.Rows.Find(OrderID).
            orderTable.PrimaryKey = new DataColumn[] { orderTable.Columns["OrderID"] };
            tmprow = orderTable.Rows[0];
            tmprow["taxable"] = true;
            this.OrderType = Convert.ToInt32(tmprow["OrderType"]);
            // The logged-in waiter replaces the stored WaiterID in memory, and server is read back
            // from it.
            tmprow["WaiterID"] = loginWaiterID;
            server = Convert.ToInt32(tmprow["WaiterID"]);
            this.cid = Convert.ToInt32(tmprow["customerid"]);
            this.GuestNumber = Convert.ToInt32(tmprow["numPerson"]);
            TodaysID = Convert.ToInt32(tmprow["TodaysID"]);
            this.TableStr = tmprow["Tables"].ToString();
            // Refills orderTable from the same select after the in-memory edits above.
            GlobalLib.dbfill(conn, strSQL, orderTable);
        }

        /// <summary>
        /// Changes only the in-memory "clicked" column, not the database. A row that was Unchanged
        /// is accepted again, so it stays Unchanged; an Added or Modified row keeps its pending
        /// state.
        /// </summary>
        private void SaveDataRowToDB(DataRow myDataRow, bool b)
        {
            bool changedflag = (myDataRow.RowState == DataRowState.Unchanged);
            myDataRow["clicked"] = b;
            if (changedflag)
                myDataRow.AcceptChanges();
        }

        /// <summary>
        /// View-row overload used by the loops over DefaultView; it forwards the underlying
        /// DataRow.
        /// </summary>
        private void SaveDataRowToDB(DataRowView dvrow, bool b)
        {
            SaveDataRowToDB(dvrow.Row, b);
        }
        /// <summary>
        /// Deletes the order when it has no visible lines and is not finished; otherwise it
        /// rewrites the header both in orderTable and in the orders table. Each inner step catches
        /// its own errors and shows a message, so later steps still run; anything else is caught by
        /// the outer handler and shown in full.
        /// </summary>
        private void OutputDB()
        {
            dbupdateflag = true;
            try
            {
                // The && short-circuits, so Rows.Find is evaluated only when the view is empty. If
                // no row matches, Find returns null and the indexer throws into the outer catch.
                if ((Temp.OrderDetailTemp.DefaultView.Count == 0) && (!CNN.GetBoolean(orderTable.Rows.Find(OrderID)["finished"])))
                {
                    CNN.deleteorder(ref conn, this.OrderID);
                }
                else
                {
                    string strSQL = "select * from specialdetails where oid=" + this.OrderID;
                    try
                    {
                        // Copies the current totals into orderTable's row before the same values
                        // are written with SQL below.
                        this.UpdateOrderRow();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Update OrderRow nErorr...");
                    }

                    orderTable.AcceptChanges();

                    strSQL = "select * from orders where OrderID=" + this.OrderID;
                    try
                    {
                        GlobalLib.dbfill(conn, strSQL, orderTable);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Fill Order Error...");
                    }
                    // The boolean from IfFinished is written as its text form. Here the order is
                    // also set to locked=true with dcharge=0, and the tip rate is stored as
                    // tipRateBeforePay.
                    strSQL = "update orders set Subtotal=" + Temp.dblSubtotal + ", Tax=" + Temp.dblTax + ", numPerson=" + GuestNumber + ", finished=" + IfFinished().ToString()
                                + ", Discount=" + Discount + ", locked=true, dcharge=0, tipRateBeforePay=" + _Tip.ToString() + " where OrderID= " + this.OrderID;
                    try
                    {
                        GlobalLib.UpdateDB(conn, strSQL, null);
                        GlobalLib.dbfill(conn, strSQL, orderTable);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Update Order Error...");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Returns false at the first visible line not marked finished; an empty view returns true.
        /// </summary>
        public bool IfFinished()
        {
            for (int i = 0; i <= Temp.OrderDetailTemp.DefaultView.Count - 1; i++)
            {
                if (!(CNN.GetBoolean(Temp.OrderDetailTemp.DefaultView[i]["finished"])))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Mirrors the header values into orderTable.Rows[0] and then accepts them, so the row
        /// carries no pending changes afterwards. The delivery charge is always set to 0 here.
        /// </summary>
        private void UpdateOrderRow()
        {
            DataRow tmprow = orderTable.Rows[0];
            tmprow["Subtotal"] = Temp.dblSubtotal;
            tmprow["numPerson"] = this.GuestNumber;
            tmprow["finished"] = this.IfFinished();
            tmprow["Discount"] = this.Discount;
            tmprow["Tax"] = Temp.dblTax;
            tmprow["taxable"] = true;
            tmprow["CustomerID"] = cid;
            //自动添加服务费, Pos端Checkout时候不加delivery charge.
            tmprow["dcharge"] = 0;
            tmprow["discount"] = Discount;
            tmprow["tipRateBeforePay"] = _Tip;
            tmprow.AcceptChanges();
        }

        /// <summary>
        /// Prints the clicked or deleted-flagged lines with the order header row through
        /// PrintImplement, with empty customer fields and a zero delivery charge. orderTable must
        /// already be loaded.
        /// </summary>
        public void PrintDoc(Boolean orderPaid)
        {
            // The filter expression keeps rows whose clicked flag is true or whose deleted column
            // differs from '0'.
            DataRow[] drows = Temp.OrderDetailTemp.Select("clicked OR deleted<>'0'");

            PrintImplement p = new PrintImplement(drows, this.orderTable.Rows[0], Temp.SpecialDetailTemp, this.OrderID, "", "", "", "", "", 0, Discount, _Tip, orderPaid);
            p.prDoc();
        }


        #endregion

        /// <summary>
        /// Runs showreciept before opening connections; any failure while opening either connection
        /// shows a message and closes the form.
        /// </summary>
        private void frmPaymentType_Load(object sender, System.EventArgs e)
        {
            showreciept();
            try
            {
                this.conn = GlobalLib.InitDB(CNN.GetConnectionString());
                string ccdbconn = CNN.GetConnectionString();
                // The card database path comes from the main connection string by replacing the
                // database file name; if that name is absent, both connections point at the same
                // database.
                ccdbconn = ccdbconn.Replace("Jalnoto.mdb", "Jalnoto_cc.mdb");
                conn_CC = GlobalLib.InitDB(ccdbconn);

            }
            catch
            {
                MessageBox.Show("Sorry, we encountered database error, please find cashier for help!", "", MessageBoxButtons.OK);
                Close();
                return;
            }

            ordertotal = Temp.dblSubtotal;
            taxtotal = Temp.dblTax;
            // Discount is reset here, so the total is subtotal plus tax; for example 20.00 + 1.60
            // - 0 gives dTotalAmount 21.60 and sTotalAmount "21.60".
            this.Discount = 0.0;
            this.dTotalAmount = Convert.ToDouble(this.ordertotal + this.taxtotal - this.Discount);
            this.sTotalAmount = GlobalFunctions.StringFormat(this.dTotalAmount, "0.00");
            Temp.tts(this.lblMsg.Text, Temp.mary);
        }
        /// <summary>
        /// This form closes first; the order detail form then runs modally and is disposed when it
        /// returns.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            Close();
            frmOrderDetail frmOrderDtl = new frmOrderDetail();
            frmOrderDtl.ShowDialog();
            frmOrderDtl.Dispose();
        }
        /// <summary>
        /// Only a Yes answer closes this form; the confirmation dialog is disposed on either
        /// answer.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            frmCancelOrder frmCancelOrder1 = new frmCancelOrder();
            frmCancelOrder1.MsgInfo = "Do you really want to cancel the order?";
            DialogResult rlt = frmCancelOrder1.ShowDialog();
            if (rlt == DialogResult.Yes)
            {
                Close();
            }
            frmCancelOrder1.Dispose();
        }
        /// <summary>
        /// Three gates in order: an empty order is refused, card payment must be enabled and
        /// terminal pay off, and the customer must confirm with OK.
        /// </summary>
        private void btnCard_Click(object sender, EventArgs e)
        {
            if (Temp.OrderDetailTemp.DefaultView.Count == 0)
            {
                MessageBox.Show("Order is empty!", "Warning", MessageBoxButtons.OK);
                return;
            }

            if (CNN.creditcardpayment == false || GlobalConstants.blnTerminalPay)
            {
                MessageBox.Show("Sorry, we don't accept CreditCard payment,\r\nplease click ''Pay Cash'' and bring the printed ticket to cashier and pay by cash!", "Warning", MessageBoxButtons.OK);
                return;
            }

            if (MessageBox.Show("Please prepare your credit or debit card ready for payment, and follow the steps on the signature terminal!", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                doCardTransaction();
            }
        }

        /// <summary>
        /// Prints one receipt page via PrintDocument1_PrintPage_1 on the configured default
        /// printer, or through the prDoc field when that printer name is not valid.
        /// </summary>
        private void printreciept()
        {
            PrintDocument prdoc = new PrintDocument();
            prdoc.PrinterSettings.PrinterName = CNN.DefaultPrinter;
            // StandardPrintController prints without the progress dialog that the default
            // controller shows.
            prdoc.PrintController = new StandardPrintController();
            prdoc.PrintPage += new PrintPageEventHandler(this.PrintDocument1_PrintPage_1);
            if (prdoc.PrinterSettings.IsValid)
            {
                prdoc.Print();
            }
            else
            {
                prDoc.Print();
            }
        }

        /// <summary>
        /// Steps run in order: save the order, lock and reload it, save again, print the paid
        /// ticket, then create an invoice. After that it marks the order paid, prints a copy
        /// without and a copy with the signature, and stores the signature. nSale stays 1, so the
        /// signature block always runs.
        /// </summary>
        private void doCardTransaction()
        {
            string securestatus = string.Empty;
            string errorText = string.Empty;
            string reqResult = string.Empty;
            string cctType = string.Empty;
            string approvalAmount = string.Empty;
            string cardPresent = string.Empty;
            string mcRouting = string.Empty;
            string signatureString = string.Empty;
            string ServiceCode = string.Empty;
            int nSale = 1;
            string cardtype = string.Empty;
            string verificationNumber = string.Empty;
            string authCode = string.Empty;
            string accountNumber = String.Empty;
            string proctrancode = string.Empty;
            objSignatureImage = null;
            // Gives CCNum a value of at least five characters so the page handler prints the
            // account line.
            CCNum = "555888777777777";
            // Image.FromFile throws if the file is missing, and this happens before anything has
            // been saved.
            objSignatureImage = Image.FromFile(CNN.sSignatureImageFolder + "possig.jpg");

            ClearFlag();
            // On a new order this inserts the lines and gives OrderID a value that initdatabase
            // then needs.
            bnSAll_Click(null, null, true);

            OutputDB();

            // initdatabase returns false when the order is missing or locked, and it has already
            // disposed this form in that case.
            if (!initdatabase())
                return;


            // OrderID is now non-zero, so this second pass inserts nothing; it re-marks lines
            // clicked and reloads the header.
            bnSAll_Click(null, null, true);

            OutputDB();
            DataRow[] drows = Temp.OrderDetailTemp.Select("clicked OR deleted<>'0'");
            // Unlike PrintDoc, this passes the customer fields and delivery charge loaded by
            // initdatabase and marks the ticket as paid.
            PrintImplement p = new PrintImplement(drows, this.orderTable.Rows[0], Temp.SpecialDetailTemp, this.OrderID, this.cphone, this.caddr, this.ccity, this.czip, this.cname, this.dcharge, this.Discount, _Tip, true);

            p.prDoc();

            int invoiceid = 0;
            // The new invoice id is kept for the signature row inserted later.
            invoiceid = CNN.createinvoice(ref this.conn, Temp.dbTotal, 0, paymenttype, this.OrderID);

            string strSQL;
            // Uses Temp.dbTotal as the paid amount and sets both PayStatus and finished to true.
            strSQL = "update orders set  paidamount=" + Temp.dbTotal + ", PayStatus=true,finished=true  where OrderID= " + this.OrderID;
            try
            {
                GlobalLib.UpdateDB(this.conn, strSQL, null);
                GlobalLib.dbfill(conn, strSQL, orderTable);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Update Order Error...");
            }

            PrintDocument prtdoc = new PrintDocument();

            blnPrintSignature = false;

            prtdoc.PrinterSettings.PrinterName = CNN.DefaultPrinter;


            // When the default printer name is not valid, the cashier printer is used if set; with
            // both names set, the cashier printer wins.
            if (!prtdoc.PrinterSettings.IsValid)
            {
                if (CNN.DefaultPrinter != string.Empty)
                {
                    prtdoc.PrinterSettings.PrinterName = CNN.DefaultPrinter;
                }


                if (CNN.cashiprinter != string.Empty)
                {
                    prtdoc.PrinterSettings.PrinterName = CNN.cashiprinter;
                }
            }

            prtdoc.PrintController = new StandardPrintController();
            // The handler never sets HasMorePages, so each Print call produces a single page.
            prtdoc.PrintPage += new PrintPageEventHandler(this.PrintDocument1_PrintPage_1);
            prtdoc.Print();

            // The second copy includes the signature image, since the page handler checks this
            // flag.
            blnPrintSignature = true;

            // The signed copy goes to the cashier printer, falling back to the default printer
            // name when that is not valid.
            prtdoc.PrinterSettings.PrinterName = CNN.cashiprinter;
            if (!prtdoc.PrinterSettings.IsValid && CNN.DefaultPrinter != string.Empty)
            {
                prtdoc.PrinterSettings.PrinterName = CNN.DefaultPrinter;
            }

            prtdoc.PrintController = new StandardPrintController();
            prtdoc.PrintPage += new PrintPageEventHandler(this.PrintDocument1_PrintPage_1);
            prtdoc.Print();

            // Clearing CCNum after both copies keeps the account line off any later receipt from
            // this form.
            ClearFlag();
            CCNum = string.Empty;

            if (nSale == 1)
            {
                //Store Signature image in invoice table
                try
                {

                    // The signature is stored as JPEG bytes in the invoice table of the second
                    // database under the new invoice id. ODBC uses positional ? markers, so the
                    // parameters must be added in column order. Any error here is swallowed, and
                    // the flow goes on to the thank-you screen.
                    byte[] strSign = GlobalFunctions.ConvertImageToByteArray(objSignatureImage, "image/jpeg");
                    IDbCommand cmdsigninsert = conn_CC.CreateCommand();
                    cmdsigninsert.CommandType = CommandType.Text;
                    cmdsigninsert.CommandText = "insert into invoice(InvoiceID, Signature) VALUES(?,?)";
                    cmdsigninsert.Parameters.Add(new OdbcParameter("@InvoiceID", invoiceid));
                    OdbcParameter param1 = new OdbcParameter();
                    param1.OdbcType = OdbcType.Image;
                    param1.ParameterName = "@Signature";
                    param1.Size = strSign.Length;
                    param1.Value = strSign;
                    cmdsigninsert.Parameters.Add(param1);
                    cmdsigninsert.ExecuteNonQuery();
                }
                catch
                { }
            }


            // The thank-you text here is fixed, not GlobalConstants.strThank as on the cash path.
            if (CNN.PrintCheckReturnToMain)
            {
                Close();
                frmThankYou frmthankyou = new frmThankYou();
                frmthankyou.Msg = "Please take your receipt and you will be called when food is ready!";
                frmthankyou.ShowDialog();
                frmthankyou.Dispose();
            }
        }

        /// <summary>
        /// Loads and locks the order header. If the order is missing or locked by another, it sets
        /// OrderID to -1, disposes the form and returns false. Otherwise it fills totals, customer,
        /// waiter, detail lines and specials, and builds orows for the page handler.
        /// </summary>
        public bool initdatabase()
        {
            bool needrecall = false;
            bool isitlock = false;

            orderTable = GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref isitlock, ref needrecall);
            if (needrecall)
            {
                MessageBox.Show("Error!! Order does not exist");
                OrderID = -1;
                this.Dispose();
                return false;
            }
            if (isitlock)
            {
                MessageBox.Show("Error!! Order is locked");
                OrderID = -1;
                this.Dispose();
                return false;
            }
            DataRow tmprow = orderTable.Rows[0];
            // Amounts are rounded to cents before the total is derived; for example 10.456 + 0.84
            // - 1.00 becomes 10.46 + 0.84 - 1.00 = 10.30, shown as "10.30".
            ordertotal = Math.Round(Convert.ToDouble(tmprow["Subtotal"]), 2);
            taxtotal = Math.Round(Convert.ToDouble(tmprow["tax"]), 2);
            this.Discount = Math.Round(Convert.ToDouble(tmprow["Discount"]), 2);
            this.dTotalAmount = Convert.ToDouble(this.ordertotal + this.taxtotal - this.Discount);
            this.sTotalAmount = GlobalFunctions.StringFormat(this.dTotalAmount, "0.00");
            TodaysID = Convert.ToInt32(tmprow["TodaysID"]);
            OrderType = Convert.ToInt32(tmprow["Ordertype"]);
            orderDateTime = Convert.ToDateTime(tmprow["TimStamp"]).ToString();
            this.cid = Convert.ToInt32(tmprow["customerid"]);
            // Fills the customer name, phone, note and address fields by reference for the
            // receipt's customer block.
            CNN.GetCustomerInfo(this.conn, ref this.cid, ref this.cphone, ref this.cnote,
                                                    ref this.caddr, ref this.ccity, ref this.czip, ref this.cname, 0);
            bool paidstatus = CNN.GetBoolean(tmprow["paystatus"]);
            int emid = Convert.ToInt32(tmprow["WaiterID"]);

            TableStr = tmprow["tables"].ToString();
            // Rows.Find needs a primary key on CNN.emdatatable. The waiter name is printed "Lname
            // Fname", and it is empty when the id is 0 or not found.
            DataRow emrow = CNN.emdatatable.Rows.Find(emid);
            if ((emrow == null) | (emid == 0))
            {
                this.waitername = string.Empty;
            }
            else
            {
                this.waitername = emrow["Lname"].ToString() + " " + emrow["Fname"].ToString();
            }
            this.cid = Convert.ToInt32(tmprow["CustomerID"]);
            CNN.GetCustomerInfo(this.conn, ref cid, ref cphone, ref cnote,
                                        ref caddr, ref ccity, ref czip, ref cname, dcharge);

            dcharge = Convert.ToDouble(tmprow["dcharge"]);
            CNN.GetOrderDetailInfo(ref conn, OrderID, ref orderdetailtable);
            // Replaces the shared Temp.SpecialDetailTemp with the order's stored specials, which
            // the page handler matches by DishIDindex.
            CNN.GetSpecialDetailInfo(this.conn, this.OrderID, ref Temp.SpecialDetailTemp);
            /////////////////////////////// CardPayment///////////////// 
            string strSQL = "select * from invoice where OrderID=" + OrderID;
            invoicetable = GlobalLib.TableFill(this.conn, strSQL, null);
            orows = new DataView(orderdetailtable);
            // Hides the split-bag line from the printed item list.
            orows.RowFilter = "DishID <> '" + CommonBase.CNN.splitbagid + "'";
            updatedflag = false;
            return true;
        }

        /// <summary>
        /// Draws one receipt page, top to bottom: header, order info, customer block, item lines
        /// with specials, totals, payment and account block, note and footer. yPos is the running
        /// vertical position; the CNN write helpers take it by reference and advance it.
        /// </summary>
        private void PrintDocument1_PrintPage_1(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float yPos = 0F;
            float siglinewidth = 0F;
            string midstr;
            string item_code = "";
            PrintDocument1_PrintPage_1_fmt.Alignment = StringAlignment.Center;
            // Here this is the height of one title line; below it is reused as the height of
            // multi-line blocks.
            float linesPerPage = PrintDocument1_PrintPage_1_titleheadfont.GetHeight(e.Graphics);
            RectangleF print1 = new RectangleF(0, yPos, CNN.intPrintAreaWidth, yPos);

            midstr = CNN.resname;
            e.Graphics.DrawString(midstr, PrintDocument1_PrintPage_1_titleheadfont, Brushes.Black, print1, PrintDocument1_PrintPage_1_fmt);
            // Advances by one title-font line for each line strLinenum reports for the restaurant
            // name.
            yPos += linesPerPage * CNN.strLinenum(midstr);

            midstr = CNN.AddressAndTelInfo;
            if (CNN.faxinfo != string.Empty)
            {
                midstr = midstr + GlobalConstants.CRLF + CNN.faxinfo;
            }
            linesPerPage = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CNN.strLinenum(midstr);
            print1 = new RectangleF(0, yPos, CNN.intPrintAreaWidth, yPos + linesPerPage);
            e.Graphics.DrawString(midstr, PrintDocument1_PrintPage_1_adfont, Brushes.Black, print1, PrintDocument1_PrintPage_1_fmt);
            yPos += linesPerPage;

            CNN.spe2e(e.Graphics, ref yPos);
            CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_adfont, 1, siglinewidth, ref yPos, false);

            midstr = orderDateTime;
            linesPerPage = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CNN.strLinenum(midstr);
            print1 = new RectangleF(0, yPos, CNN.intPrintAreaWidth, yPos + linesPerPage);
            e.Graphics.DrawString(midstr, PrintDocument1_PrintPage_1_adfont, Brushes.Black, print1, PrintDocument1_PrintPage_1_fmt);
            yPos += linesPerPage;

            midstr = "Order #:" + TodaysID + GlobalConstants.CRLF + CNN.Ordertypes(OrderType);
            linesPerPage = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CNN.strLinenum(midstr);
            print1 = new RectangleF(0, yPos, CNN.intPrintAreaWidth, yPos + linesPerPage);
            e.Graphics.DrawString(midstr, PrintDocument1_PrintPage_1_headfont, Brushes.Black, print1, PrintDocument1_PrintPage_1_fmt);
            // The order number block is drawn in the larger head font, so the advance is 1.5 times
            // its address-font height; a two-line block of height h each advances 3h.
            yPos += Convert.ToSingle(linesPerPage * 1.5);

            if (waitername != string.Empty)
            {
                midstr = "Waiter: " + waitername;
                CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_adfont, 1, siglinewidth, ref yPos, false);
            }
            // Table text size comes from configuration, unlike the fixed fonts above.
            Font tableFont = new Font("GulimChe", CNN.intTableFontSize, FontStyle.Regular);
            if (TableStr != string.Empty)
            {
                midstr = "Table: " + TableStr;
                CNN.writeLine2e(e.Graphics, midstr, tableFont, 1, siglinewidth, ref yPos, false);
            }

            // The customer block appears only for orders with a customer id, and each field only
            // when non-empty.
            if (cid != 0)
            {
                midstr = "-------------------------------------------------";
                CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);
                if (!(cname.Equals(string.Empty)))
                {
                    midstr = "Customer: " + cname;
                    CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufntB, 1, siglinewidth, ref yPos, false);
                }
                if (!(cphone.Equals(string.Empty)))
                {
                    midstr = "Phone: " + cphone;
                    CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufntB, 1, siglinewidth, ref yPos, false);
                }
                if (!(caddr.Equals(string.Empty)))
                {
                    midstr = caddr;
                    CNN.writestring2e(e.Graphics, midstr, 50, PrintDocument1_PrintPage_1_cufntB, siglinewidth, ref yPos, false);
                    // Two extra line heights follow the address before the city and zip line is
                    // written.
                    yPos += PrintDocument1_PrintPage_1_cufnt.GetHeight(e.Graphics);
                    yPos += PrintDocument1_PrintPage_1_cufnt.GetHeight(e.Graphics);
                    midstr = ccity + "," + czip;
                    CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufntB, 1, siglinewidth, ref yPos, false);
                }
            }

            midstr = "-------------------------------------------------";
            CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);

            for (int i = 0; i <= orows.Count - 1; i++)
            {
                // The 8-unit gap is added before every line in the view, including deleted ones
                // that print nothing.
                yPos += 8;
                if (!CNN.GetBoolean(orows[i]["deleted"]))
                {
                    string did = orows[i]["DishID"].ToString();
                    int indxsp = Convert.ToInt32(orows[i]["indexs"]);
                    double dishfee = Convert.ToDouble(orows[i]["Fee"]);
                    string dishname = string.Empty;
                    double dishprice = Convert.ToDouble(orows[i]["dishprice"]);
                    double quantity = Convert.ToDouble(orows[i]["quantity"]);
                    item_code = CNN.get_DishDesc(did);
                    double dishtotal = dishprice + dishfee;
                    CNN.getDishName(did, "en-US", ref dishname);
                    CNN.ishot(ref dishname);
                    string strQty;

                    // A quantity of 1 leaves the quantity column blank, and so does any scale
                    // item.
                    if (quantity == 1)
                    {
                        strQty = CNN.rdstr("", 4);
                    }
                    else
                    {
                        strQty = CNN.rdstr(quantity.ToString(), 4);
                        if (CNN.IsScaleItem(item_code))
                        {
                            strQty = CNN.rdstr("", 4);
                        }
                    }
                    string strSpecial = string.Empty;
                    CNN.writeLine2e(e.Graphics, strQty, PrintDocument1_PrintPage_1_bodyfnt, 0, siglinewidth, ref yPos, false);

                    // Names of 25 or more characters are split at fixed positions: characters 0 to
                    // 14 on the first line and 16 onward on the next. A 30-character name prints
                    // 15 and then 14 characters.
                    if (dishname.Length < 25)
                    {
                        CNN.writestring2e(e.Graphics, dishname, 20, PrintDocument1_PrintPage_1_cufnt, CNN.dishpos, ref yPos, false);
                    }
                    else
                    {
                        CNN.writestring2e(e.Graphics, dishname.Substring(0, 15), 20, PrintDocument1_PrintPage_1_cufnt, CNN.dishpos, ref yPos, false);
                        yPos += PrintDocument1_PrintPage_1_cufnt.Height;
                        CNN.writestring2e(e.Graphics, dishname.Substring(16), 20, PrintDocument1_PrintPage_1_cufnt, CNN.dishpos, ref yPos, false);
                    }

                    string strPrice;
                    // A free dish prints "FREE"; otherwise the price is (dishprice + Fee) times
                    // quantity, for example (8.50 + 0.50) × 2 = 18.00.
                    if (CNN.GetBoolean(orows[i]["freedish"]))
                        strPrice = "FREE";
                    else
                        strPrice = CNN.rdm(dishtotal * quantity);
                    CNN.writeLine2e(e.Graphics, strPrice, PrintDocument1_PrintPage_1_cufnt, 1, CNN.pricepos, ref yPos, false);

                    // A scale detail line is added only when the dish has a non-empty description
                    // code.
                    if (item_code != "")
                    {
                        string strScale = CNN.SetScalePrintString(item_code, quantity, dishprice);
                        CNN.writeLine2e(e.Graphics, strScale, PrintDocument1_PrintPage_1_cufnt, 1, 30F, ref yPos, false);
                    }

                    // Specials belong to a line when their DishIDindex equals that line's indexs.
                    DataRow[] drows = Temp.SpecialDetailTemp.Select("DishIDindex=" + indxsp);
                    if (drows.Length != 0)
                    {
                        for (int j = 0; j <= drows.Length - 1; j++)
                        {
                            int speid = Convert.ToInt32(drows[j]["specialid"]);
                            int dethid = Convert.ToInt32(drows[j]["methodid"]);
                            double substcost = Convert.ToDouble(drows[j]["subfee"]);
                            int icount = Convert.ToInt32(drows[j]["item"]);
                            string specialname = string.Empty;
                            CNN.getspecialname(speid, ref specialname, "en-US");

                            // A count of 1 omits the number; the cost is subfee times count, for
                            // example 0.75 × 3 = 2.25.
                            if (icount == 1)
                            {
                                strSpecial = "   " + CNN.specialMethod[dethid] + " " + specialname + "  " + CNN.rdm(substcost * icount) + "   ";
                            }
                            else
                            {
                                strSpecial = "   " + CNN.specialMethod[dethid] + " " + icount + " " + specialname + "  " + CNN.rdm(substcost * icount) + "   ";
                            }
                            CNN.writeLine2e(e.Graphics, strSpecial, PrintDocument1_PrintPage_1_specialFnt, 1, siglinewidth, ref yPos, false);
                        }
                    }
                }
            }
            yPos += 8;
            midstr = "-------------------------------------------------";
            CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);

            string amount = CNN.rdm(Temp.dblSubtotal);
            // The label is padded so label plus amount fill 33 characters; an amount of "12.50"
            // leaves 28 for "Sub Total".
            midstr = CNN.rdstr("Sub Total", 33 - amount.Length) + amount;
            CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);

            amount = CNN.rdm(Temp.dblTax);
            midstr = CNN.rdstr("TAX ", 33 - amount.Length) + amount;
            CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);

            if (Discount != 0)
            {
                amount = CNN.rdm(-Discount);
                midstr = CNN.rdstr("Discount", 33 - amount.Length) + amount;
                CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);
            }

            if (OrderType == 0 && cid != 0 && dcharge > 0)
            {
                amount = CNN.rdm(dcharge);
                midstr = CNN.rdstr("Delivery Charge", 33 - amount.Length) + amount;
                CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);
            }

            amount = CNN.rdm(Temp.dbTotal);
            // Total uses a width of 23 because it is drawn in the larger bold font.
            midstr = CNN.rdstr("Total", 23 - amount.Length) + amount;
            Font totalFont = new Font("GulimChe", 14f, FontStyle.Bold);
            CNN.writeLine2e(e.Graphics, midstr, totalFont, 1, siglinewidth, ref yPos, false);

            payflag = true;
            if (payflag)
            {
                amount = CNN.rdm(Temp.dbTotal);
                midstr = CNN.rdstr("Payment", 33 - amount.Length) + amount;
                CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);
                midstr = CNN.rdstr("Pay Type", 33 - CNN.hashpayment[paymenttype].Length) + CNN.hashpayment[paymenttype];
                CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);

                // The account line is printed unless CCNum is empty or the payment type is 5.
                if (!(CCNum.Equals(string.Empty) | paymenttype == 5))
                {
                    CNN.spe2e(e.Graphics, ref yPos);
                    midstr = "Account: ***********" + CCNum.Substring(CCNum.Length - 5, 5);
                    CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);

                    if (objSignatureImage != null && blnPrintSignature)
                    {
                        midstr = "Signature:";
                        CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);
                        yPos += PrintDocument1_PrintPage_1_cufnt.GetHeight();

                        // DrawImage maps the image onto these three points (upper-left,
                        // upper-right, lower-left), so it is scaled to 250 units wide at its own
                        // pixel height.
                        Point[] point = { new Point(0, Convert.ToInt32(yPos)), new Point(250, Convert.ToInt32(yPos)),
                                            new Point(0, objSignatureImage.Height + Convert.ToInt32(yPos)) };

                        e.Graphics.DrawImage(objSignatureImage, point);
                        yPos += objSignatureImage.Height;
                    }
                }
            }
            // The customer note prints only when the note setting is on and the note is non-empty.
            if (CNN.printnote && cnote != null && !(cnote.Equals(string.Empty)))
            {
                CNN.spe2e(e.Graphics, ref yPos);
                midstr = cnote;
                CNN.writeLine2e(e.Graphics, midstr, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);
                CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);
                CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, PrintDocument1_PrintPage_1_cufnt, 1, siglinewidth, ref yPos, false);
            }

            CNN.spe2e(e.Graphics, ref yPos);

            string[] lines;
            // Delivery orders (type 0) use the alternate footer text.
            if (OrderType == 0)
            {
                lines = CNN.sptext2();
            }
            else
            {
                lines = CNN.sptext();
            }

            foreach (string line in lines)
            {
                print1 = new RectangleF(0, yPos, CNN.intPrintAreaWidth, yPos + linesPerPage);
                e.Graphics.DrawString(line, PrintDocument1_PrintPage_1_bodyfnt, Brushes.Black, print1, PrintDocument1_PrintPage_1_fmt);
                yPos += PrintDocument1_PrintPage_1_bodyfnt.GetHeight(e.Graphics);
            }
            print1 = new RectangleF(0, yPos + 25, CNN.intPrintAreaWidth, yPos + linesPerPage);
            e.Graphics.DrawString(". . . . . . . .", PrintDocument1_PrintPage_1_bodyfnt, Brushes.LightGray, print1, PrintDocument1_PrintPage_1_fmt);
        }

        /// <summary>
        /// Runs on every close path, including the ones after cash and card checkout, so
        /// connections are released and the order is unlocked there. After a failed initdatabase,
        /// OrderID is -1 when it reaches UnLockOrder.
        /// </summary>
        private void frmPaymentType_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.conn != null)
                this.conn.Close();
            if (this.conn_CC != null)
                this.conn_CC.Close();

            GlobalFunctions.UnLockOrder(this.OrderID, this);
        }

        /// <summary>
        /// Closes this form, then shows the category screen modally and disposes it when it
        /// returns.
        /// </summary>
        private void btnBack_Click_1(object sender, EventArgs e)
        {
            Close();
            frmCategory frmCat = new frmCategory();
            frmCat.ShowDialog();
            frmCat.Dispose();
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to Closing in InitializeComponent but empty; cleanup happens in FormClosing.
        /// </summary>
        private void frmPaymentType_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void lbpayment_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to Activated in InitializeComponent but does nothing.
        /// </summary>
        private void frmPaymentType_Activated(object sender, EventArgs e)
        {

        }


    }
}
