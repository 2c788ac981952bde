/*
 * Looks up, edits and saves the customer for a phone or delivery order, and shows his earlier
 * orders. Typing a phone that reaches 7 or 10 digits runs a lookup; loadCustomerInfoByID fills the
 * boxes, the saved card and up to 20 earlier orders into dotb, and showOrder then pages through
 * dotb and sets Prev, Next and Same Order. The loading flag stops the phone handler from starting
 * a second lookup while code fills the boxes. Saving goes saveData, then updatecustomerdb, then
 * updateinfo, which updates or inserts the row. The public flags and Customer properties carry the
 * outcome once the form closes, and a one-second timer redraws the caller buttons only when the
 * caller list or page has changed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Customer screen of phone and delivery orders, and base of frmOutOrder. Typing a 7 or 10
    /// digit phone loads the newest customer with that phone and his earlier orders; Prev/Next
    /// page through those orders. Save writes the customer and confirms (changeStatu); Close
    /// leaves with the fields as typed. Same Order saves as Save does and asks for the earlier
    /// order on show to be repeated (getSameOrder, sameoid).
    /// </summary>
    public partial class frmCnInfo : Form
    {
        /// <summary>
        /// -1 means no customer is loaded; updateinfo takes the insert path for any value not above
        /// 0.
        /// </summary>
        protected int cid = -1;
        /// <summary>
        /// Stays null until a constructor or a load sets it; CustomerPhone turns null into an empty
        /// string.
        /// </summary>
        protected string cphone;
        protected string cname = string.Empty;
        protected string caddr = string.Empty;
        protected string ccity = string.Empty;
        protected string czip = string.Empty;
        protected string cnote = string.Empty;
        protected string cnote2 = string.Empty;
        /// <summary>
        /// Comes from GetCustomerInfo on a load, or from zipmap when updateinfo inserts; the update
        /// path keeps the loaded value.
        /// </summary>
        protected double dcharge = 0;
        /// <summary>
        /// Set only by the Notes dialog, and written to the customer only when not empty.
        /// </summary>
        protected string cnotesID = string.Empty;
        /// <summary>Earlier orders of the customer, newest first.</summary>
        protected DataTable dotb;
        /// <summary>1-based row of dotb on show; 0 when none is.</summary>
        protected int soid = 0;
        protected frmChangeOrderType m_objFrmChangeOrderType;
        protected bool LeftPanelShow = false;
        /// <summary>
        /// True while code assigns the boxes, so txtPhone_TextChanged does not start another lookup
        /// from that assignment.
        /// </summary>
        private bool loading = false;
        /// <summary>
        /// Caller count and page that showCallers last drew; -1 forces the next call to redraw.
        /// </summary>
        private int shownCallers = -1;
        private int shownPage = -1;

        /// <summary>
        /// Set by Save and by Same Order, which goes through Save; Close leaves it false.
        /// </summary>
        public bool changeStatu = false;
        public bool getSameOrder = false;
        /// <summary>
        /// OrderID of the earlier order on show, or -1; showOrder keeps it in step with soid.
        /// </summary>
        public int sameoid = -1;
        public bool isNewCustomer = false;
        public string preAcctNo = string.Empty;
        public string preExpDate = string.Empty;
        public bool bSaveCustomInformation = false;
        public bool BnOrderIsNotV = false;
        public bool FromMainMenu = false;

        /// <summary>
        /// Maps a phone that was never set to an empty string.
        /// </summary>
        public string CustomerPhone { get { return cphone == null ? string.Empty : cphone; } }
        public string CustomerName { get { return cname; } }
        public int CustomerID { get { return cid; } }
        public string CustomerCity { get { return ccity; } }
        public string CustomerAddr { get { return caddr; } }
        public string CustomerZip { get { return czip; } }
        public string Customernote { get { return cnote; } }
        public string Customernote2 { get { return cnote2; } }
        public double DeliveryCharge { get { return dcharge; } }
        public int SameOrderID { get { return sameoid; } }

        public frmCnInfo()
        {
            InitializeComponent();
        }

        public frmCnInfo(string phone)
            : this()
        {
            cphone = phone;
        }

        public frmCnInfo(string phone, string name)
            : this(phone)
        {
            cname = name;
        }

        /// <summary>
        /// Runs this(phone) and then this(); a cid above 0 makes Load look the customer up by ID,
        /// not by phone.
        /// </summary>
        public frmCnInfo(int incid, string phone)
            : this(phone)
        {
            cid = incid;
        }

        /// <summary>
        /// Receipt style 3 takes only phone, name and notes for an order that is not delivered.
        /// </summary>
        public void Style3()
        {
            // The chained assignment hides the street, city and zip labels and boxes together.
            Label5.Visible = txtStreet.Visible = Label6.Visible = txtCity.Visible = Label7.Visible = txtZip.Visible = false;
        }

        private void frmCnInfo_Load(object sender, EventArgs e)
        {
            Gbox.Text = CNN.funcLang("Customer Information");
            Label1.Text = CNN.funcLang("Phone");
            Label2.Text = CNN.funcLang("Name");
            Label5.Text = CNN.funcLang("Street");
            Label6.Text = CNN.funcLang("City");
            Label7.Text = CNN.funcLang("Zip");
            Label8.Text = CNN.funcLang("Notes");
            btnC.Text = CNN.funcLang("Clear");
            btnSave.Text = CNN.funcLang("Save");
            btSameOrder.Text = CNN.funcLang("Same Order");
            btPv.Text = CNN.funcLang("Prev Order");
            btNx.Text = CNN.funcLang("Next Order");
            btnMap.Text = CNN.funcLang("Map");
            bnClose.Text = CNN.funcLang("Close");
            btnNotes.Text = CNN.funcLang("Notes");
            btnLatestCCInfo.Text = CNN.funcLang("Credit Card");
            // An ID wins over a phone. Assigning txtPhone fires TextChanged, which looks the
            // customer up when the digits count 7 or 10.
            if (cid > 0)
                loadCustomerInfoByID(cid);
            else if (!string.IsNullOrEmpty(cphone))
                txtPhone.Text = cphone;
            // Runs after the lookup, so a name passed to the constructor replaces the loaded one.
            if (cname.Length > 0)
                txtName.Text = cname;
            // The on-screen keyboard types into the phone box first; txtBox_Enter moves it to
            // whichever box gains focus.
            keyboard1.InputControl = txtPhone;
            showCallers();
            tmCallers.Enabled = true;
        }

        private void txtBox_Enter(object sender, EventArgs e)
        {
            keyboard1.InputControl = (TextBoxBase)sender;
        }

        private string phoneDigits()
        {
            // Keeps only what is left after removing dashes, spaces and brackets, so "(212)
            // 555-0100" gives "2125550100".
            return txtPhone.Text.Replace("-", "").Replace(" ", "").Replace("(", "").Replace(")", "").Trim();
        }

        protected bool isPhoneLengthOk()
        {
            // 8 or 9 digits pass here for saving, though they never start a lookup.
            return phoneDigits().Length >= 7;
        }

        private void txtPhone_TextChanged(object sender, EventArgs e)
        {
            string phone = phoneDigits();
            // A lookup runs only at exactly 7 or 10 digits, so typing a 10-digit phone can look up
            // once at 7 digits and again at 10.
            if (loading || (phone.Length != 7 && phone.Length != 10))
                return;
            // When several customers share the phone, the highest customerid is taken.
            DataTable dt = query("select customerid from customer where phone1 = @p0 order by customerid desc limit 1", phone);
            if (dt.Rows.Count > 0)
            {
                loadCustomerInfoByID(Convert.ToInt32(dt.Rows[0][0]));
            }
            else
            {
                // No match: the typed fields stay, earlier orders are cleared and the next save
                // inserts a new row.
                cid = -1;
                isNewCustomer = true;
                dotb = null;
                showOrder(0);
            }
        }

        /// <summary>
        /// Loads the customer (with the delivery charge of his zip), his saved card and his
        /// earlier orders into the screen.
        /// </summary>
        protected void loadCustomerInfoByID(int id)
        {
            cid = id;
            // The phone and card are reset before the ref call so no value from an earlier
            // customer survives it.
            cphone = string.Empty;
            preAcctNo = preExpDate = string.Empty;
            CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref dcharge);
            // A cid of -1 after the call is treated as not found, and the boxes are left as they
            // are.
            if (cid == -1)
                return;
            isNewCustomer = false;
            // Guards the txtPhone assignment below from firing another lookup.
            loading = true;
            txtPhone.Text = cphone;
            txtName.Text = cname;
            txtStreet.Text = caddr;
            txtCity.Text = ccity;
            txtZip.Text = czip;
            txnote.Text = cnote;
            txtnote2.Text = cnote2;
            loading = false;
            DataTable card = query("select ccinfo.CC_Number, ccinfo.CC_Exp from CreditInfo ccinfo, customer cuinfo where cuinfo.currnumber = ccinfo.cc_number and ccinfo.CustomerID = @p0", cid);
            // Only the last joined row is used, and only when its card number is not empty.
            if (card.Rows.Count > 0 && card.Rows[card.Rows.Count - 1]["CC_Number"].ToString().Length > 0)
            {
                preAcctNo = new TripleDES().Decrypt(card.Rows[card.Rows.Count - 1]["CC_Number"].ToString());
                preExpDate = card.Rows[card.Rows.Count - 1]["CC_Exp"].ToString();
            }
            // Up to 20 non-void orders, newest first, where Total adds Subtotal, Tax and dcharge
            // with nulls as 0, e.g. 20.00 + 1.60 + 3.00 = 24.60; the newest is shown first.
            dotb = query("select OrderID, TodaysID, orderdate, ifnull(Subtotal, 0) + ifnull(Tax, 0) + ifnull(dcharge, 0) as Total from orders where customerid = @p0 and ifnull(OrderIsVoid, 0) <> 1 order by OrderID desc limit 20", cid);
            showOrder(dotb.Rows.Count > 0 ? 1 : 0);
        }

        /// <summary>
        /// Shows row n (1-based) of dotb in listdetail and lbtotal; 0 clears them.
        /// </summary>
        private void showOrder(int n)
        {
            // Everything is cleared first, so sameoid stays -1 unless a row is shown.
            soid = n;
            listdetail.Items.Clear();
            lbtotal.Text = string.Empty;
            sameoid = -1;
            if (n > 0)
            {
                // n is 1-based, so n = 3 reads row index 2.
                DataRow r = dotb.Rows[n - 1];
                sameoid = Convert.ToInt32(r["OrderID"]);
                // Reads like "#12  date  Total: 24.60  (3/20)"; the date is blank when orderdate
                // is not a DateTime.
                lbtotal.Text = "#" + r["TodaysID"] + "  " + (r["orderdate"] is DateTime ? ((DateTime)r["orderdate"]).ToShortDateString() : "") + "  " + CNN.funcLang("Total") + ": " + CNN.rdm(Convert.ToDouble(r["Total"])) + "  (" + n + "/" + dotb.Rows.Count + ")";
                DataTable lines = new DataTable();
                CNN.GetOrderDetailInfo2(sameoid, ref lines);
                foreach (DataRow d in lines.Rows)
                {
                    // Deleted lines are left out of the list.
                    if (CNN.GetBoolean(d["deleted"]))
                        continue;
                    string cn = string.Empty, en = string.Empty;
                    CNN.getDishName(d["DishID"].ToString(), ref cn, ref en);
                    // Each line reads quantity, " x ", the dish name in the language CNN.enLang
                    // picks, then the fee.
                    listdetail.Items.Add(Convert.ToDouble(d["quantity"]) + " x " + (CNN.enLang ? en : cn) + "  " + CNN.rdm(Convert.ToDouble(d["fee"])));
                }
            }
            // Prev needs a row before n; Next needs a row after n and is off when dotb is null.
            btPv.Enabled = n > 1;
            btNx.Enabled = dotb != null && n < dotb.Rows.Count;
            activeselect(n > 0);
        }

        /// <summary>
        /// Called when an earlier order is shown or none is: Same Order can repeat only a shown
        /// one. A screen with its own repeat button overrides this.
        /// </summary>
        protected virtual void activeselect(bool b)
        {
            // Same Order can be used only while an earlier order is on show.
            btSameOrder.Enabled = b;
        }

        private void btPv_Click(object sender, EventArgs e)
        {
            // Keeps soid inside 1 to Rows.Count.
            if (soid > 1)
                showOrder(soid - 1);
        }

        private void btNx_Click(object sender, EventArgs e)
        {
            if (dotb != null && soid < dotb.Rows.Count)
                showOrder(soid + 1);
        }

        /// <summary>
        /// Copies the boxes into the customer fields; apostrophes become a typographic one.
        /// </summary>
        protected void saveData()
        {
            // The phone is kept as digits only; the zip is trimmed but has no apostrophe
            // replacement.
            cphone = phoneDigits();
            cname = txtName.Text.Replace("'", "’");
            caddr = txtStreet.Text.Replace("'", "’");
            ccity = txtCity.Text.Replace("'", "’");
            czip = txtZip.Text.Trim();
            cnote = txnote.Text.Replace("'", "’");
            cnote2 = txtnote2.Text.Replace("'", "’");
        }

        /// <summary>
        /// Writes the customer on con: updates the loaded one, or inserts a new one and takes its
        /// id.
        /// </summary>
        protected void updateinfo(IDbConnection con)
        {
            // Copies the boxes first so the SQL values match what is on screen.
            saveData();
            if (cid > 0)
            {
                command(con, "update customer set phone1 = @p0, Name = @p1, street = @p2, city = @p3, zip = @p4, comments = @p5, comments2 = @p6 where customerid = @p7",
                    cphone, cname, caddr, ccity, czip, cnote, cnote2, cid).ExecuteNonQuery();
            }
            else
            {
                command(con, "insert into customer (type, phone1, Name, street, city, zip, comments, comments2) values ('Home', @p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                    cphone, cname, caddr, ccity, czip, cnote, cnote2).ExecuteNonQuery();
                // LAST_INSERT_ID reads the id made by the insert on this same connection, so both
                // must use con.
                cid = Convert.ToInt32(command(con, "select LAST_INSERT_ID()").ExecuteScalar());
                isNewCustomer = true;
                // The charge is the largest one in zipmap for the zip, or 0 when the zip has none.
                dcharge = Convert.ToDouble(command(con, "select ifnull(max(charge), 0) from zipmap where zipcode = @p0", czip).ExecuteScalar());
            }
            // Runs after either path, so a new customer gets the note under the id just taken.
            if (cnotesID.Length > 0)
                command(con, "update customer set notesID = @p0 where customerid = @p1", cnotesID, cid).ExecuteNonQuery();
        }

        protected void updatecustomerdb()
        {
            // Each save opens its own connection and closes it after writing.
            IDbConnection con = CommonBase.GlobalLib.InitDB(CNN.GetConnectionString());
            updateinfo(con);
            con.Close();
        }

        /// <summary>
        /// Forces the id before writing; an id of 0 or below inserts.
        /// </summary>
        protected void savecustomer(int id)
        {
            cid = id;
            updatecustomerdb();
        }

        /// <summary>
        /// Saves the customer when the phone is complete; a blank street or zip is saved only when
        /// bSaveCustomInformation allows it.
        /// </summary>
        protected void saveCustomerInfo()
        {
            saveData();
            if (!isPhoneLengthOk())
                return;
            // For example, a 7-digit phone with a blank street and the flag false writes nothing.
            if (!bSaveCustomInformation && (caddr.Trim().Length == 0 || czip.Length == 0))
                return;
            updatecustomerdb();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            saveData();
            // Save writes when the phone has 7 or more digits or the flag is set, whatever the
            // address; changeStatu is set even when nothing is written.
            if (isPhoneLengthOk() || bSaveCustomInformation)
                updatecustomerdb();
            changeStatu = true;
            Close();
        }

        private void btSameOrder_Click(object sender, EventArgs e)
        {
            // Set before Save so the flag is already on when the form closes; sameoid still holds
            // the order on show.
            getSameOrder = true;
            btnSave_Click(sender, e);
        }

        /// <summary>
        /// Keeps the typed values in the fields but writes nothing and leaves changeStatu false.
        /// </summary>
        protected virtual void Button2_Click_1(object sender, EventArgs e)
        {
            saveData();
            Close();
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            // loading is raised while the boxes are emptied, then cid, the note, the card and the
            // orders are reset so the next save inserts.
            loading = true;
            txtPhone.Text = txtName.Text = txtStreet.Text = txtCity.Text = txtZip.Text = txnote.Text = txtnote2.Text = string.Empty;
            loading = false;
            cid = -1;
            cnotesID = string.Empty;
            preAcctNo = preExpDate = string.Empty;
            dotb = null;
            // Passing 0 disables Prev, Next and Same Order.
            showOrder(0);
            txtPhone.Focus();
        }

        private void switchtochinese_Click(object sender, EventArgs e)
        {
            txtName.Focus();
            // Ctrl+Space toggles the input method of the name box.
            SendKeys.Send("^( )");
        }

        private void btnMap_Click(object sender, EventArgs e)
        {
            saveData();
            try
            {
                Form map;
                // MapRouter "2" and "1" pick two map forms; any other value picks ShowMap, and any
                // error goes to frmShowMess.
                if (CNN.config("MapRouter") == "2")
                    map = new MapQuest(caddr, ccity, czip, "", cname, cphone);
                else if (CNN.config("MapRouter") == "1")
                    map = new GoogleMap(caddr, ccity, czip, "", cname, cphone);
                else
                    map = new ShowMap(caddr, ccity, czip, "", cname, cphone);
                map.ShowDialog();
                map.Dispose();
            }
            catch (Exception ex)
            {
                frmShowMess mess = new frmShowMess(ex.Message, true);
                mess.ShowDialog();
                mess.Dispose();
            }
        }

        private void btnNotes_Click(object sender, EventArgs e)
        {
            frmOtNotes notes = new frmOtNotes();
            // Places the notes window just under the button, in screen coordinates.
            Point p = btnNotes.PointToScreen(new Point(0, btnNotes.Height));
            notes.thisleft = p.X;
            notes.thistop = p.Y;
            notes.ShowDialog();
            // Only a note picked in the dialog replaces the stored ID; the button then shows that
            // note.
            if (notes.notesID.Length > 0)
            {
                cnotesID = notes.notesID;
                btnNotes.Text = notes.selectNote;
            }
            notes.Dispose();
        }

        private void btnLatestCCInfo_Click(object sender, EventArgs e)
        {
            frmInputCardInformation card = new frmInputCardInformation();
            // The card dialog gets the current id, which may be -1, and the phone as digits.
            card.CustomerId = cid;
            card.CIdPhone = phoneDigits();
            card.ShowDialog();
            card.Dispose();
        }

        /// <summary>
        /// Opens the earlier-orders and callers panel down to the keyboard, or folds it back.
        /// </summary>
        protected virtual void bnCallerDown_Click(object sender, EventArgs e)
        {
            LeftPanelShow = !LeftPanelShow;
            // With Panel1.Top 470 and gbLeftPanel.Bottom 300, grow is 165: the panel becomes 455
            // tall, the callers box and list 395, and the arrow button moves to 455 - 38 - 2 =
            // 415.
            int grow = LeftPanelShow ? Panel1.Top - gbLeftPanel.Bottom - 5 : 0;
            gbLeftPanel.Height = 290 + grow;
            gbCallers.Height = listdetail.Height = 230 + grow;
            bnCallerDown.Top = gbLeftPanel.Height - bnCallerDown.Height - 2;
            bnCallerDown.Text = LeftPanelShow ? "▲" : "▼";
            // Each call puts its control on top, so the list and callers end above the panel that
            // overlaps them.
            gbLeftPanel.BringToFront();
            gbCallers.BringToFront();
            listdetail.BringToFront();
            // Clears the cache so the caller buttons are redrawn at the new height.
            shownCallers = -1;
            showCallers();
        }

        /// <summary>
        /// One button per recent caller, newest first, CNN.showCallButtonNo to a page; the page is
        /// GlobalConstants.intCurrentPageNo. A click takes the caller's number and name.
        /// </summary>
        private void showCallers()
        {
            int page = Math.Max(GlobalConstants.intCurrentPageNo, 1);
            // Skips the redraw when neither the caller count nor the page changed since the last
            // one.
            if (shownCallers == CNN.callerList.Count && shownPage == page)
                return;
            shownCallers = CNN.callerList.Count;
            shownPage = page;
            gbCallers.Controls.Clear();
            int per = Math.Max(CNN.showCallButtonNo, 1);
            // A 230-high box with 5 per page gives h = (230 - 24) / 5 = 41, so buttons are 39 high
            // at y 18, 59, 100 and so on.
            int h = (gbCallers.Height - 24) / per;
            for (int i = 0; i < per; i++)
            {
                // Newest caller first: with 12 callers, 5 per page and page 2, i = 0 gives k = 6;
                // the loop stops when k drops below 0.
                int k = CNN.callerList.Count - 1 - (page - 1) * per - i;
                if (k < 0)
                    break;
                CallerData cd = CNN.callerList.item(k);
                Button bt = new Button();
                bt.SetBounds(4, 18 + i * h, gbCallers.Width - 8, h - 2);
                bt.BackColor = Color.Plum;
                bt.Text = cd.PhoneNumber + "  " + cd.Name;
                bt.Tag = cd;
                bt.Click += new EventHandler(caller_Click);
                gbCallers.Controls.Add(bt);
            }
        }

        private void caller_Click(object sender, EventArgs e)
        {
            CallerData cd = (CallerData)((Button)sender).Tag;
            // Assigning the phone can run a lookup that fills the name, so the caller's name goes
            // in only when the box is still blank.
            txtPhone.Text = cd.PhoneNumber;
            if (txtName.Text.Trim().Length == 0)
                txtName.Text = cd.Name;
        }

        private void tmCallers_Tick(object sender, EventArgs e)
        {
            // The tick comes every 1000 ms; showCallers redraws only on a change.
            showCallers();
        }

        private static IDbCommand command(IDbConnection con, string sql, params object[] values)
        {
            IDbCommand cmd = con.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                IDbDataParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i];
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        private static DataTable query(string sql, params object[] values)
        {
            // Each query opens its own connection, loads the rows into a table and closes the
            // connection before returning the table.
            IDbConnection con = CommonBase.GlobalLib.InitDB(CNN.GetConnectionString());
            DataTable dt = new DataTable();
            using (IDataReader rd = command(con, sql, values).ExecuteReader())
            {
                dt.Load(rd);
            }
            con.Close();
            return dt;
        }
    }
}
