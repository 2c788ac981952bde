/*
 * Collects or edits a customer's phone, name and address and then starts an order of the chosen
 * type, copies an earlier order into a new one, or prints an address slip. bnOrder_Click opens a
 * new order screen. bnSeOrder_Click uses entermenu to copy the selected past order and opens that
 * copy. bnPrintAddr_Click can call CreateOrder, then prints through PrintCustomerInfo_PrintPage,
 * and both read the fields dblPrice, dblTax, addtax, dcharge and TodayOrderID that the click sets
 * first. frmOutOrder_Load and bnCallerDown_Click move the buttons to suit the form size, and
 * AutoPhoneClose closes the form once the phone's phoneinfo status becomes '1', the value
 * setPhoneStatus writes.
 */
using System;
using CommonBase;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using System.Resources;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmOutOrder.
	/// </summary>
    public class frmOutOrder : frmCnInfo
    {
        /// <summary>
        /// Order type code handed to the order screens; bnOrder_Click treats 1, 0 and 3 as special
        /// cases and sends every other value straight to SetOrder. It stays 0 unless a constructor
        /// sets it.
        /// </summary>
        protected int OrderType;
        protected System.Windows.Forms.Button bnSeOrder;
        internal System.Windows.Forms.Button bnOrder;
        /// <summary>
        /// Price typed into the price dialog when printing an address slip; it is reset to 0 after
        /// each print.
        /// </summary>
        double dblPrice;
        /// <summary>
        /// Tax printed on the address slip: PayableTax from CreateOrder, 0, or a value computed in
        /// the print handler; it is reset to 0 after each print.
        /// </summary>
        double dblTax;
        /// <summary>
        /// Ticks every 500 ms, and its handler switches it off when the phone number is too short
        /// to check.
        /// </summary>
        private System.Windows.Forms.Timer AutoPhoneClose;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Button Button40;
        /// <summary>
        /// -1 means no waiter has been chosen yet. The first order click sets it from the login
        /// form, or to 0 when no password is needed, and later clicks on the same form reuse it.
        /// </summary>
        private int WaiterID = -1;
        public frmOutOrder()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Builds the form through the phone-only constructor, then puts the order type's name in
        /// both the window caption and the group box.
        /// </summary>
        public frmOutOrder(string phone, int OrderType)
            : this(phone)
        {
            this.OrderType = OrderType;
            this.Text = CNN.Ordertypes(OrderType);
            Gbox.Text = CNN.Ordertypes(OrderType);
        }
        public frmOutOrder(string phone)
            : base(phone)
        {
            InitializeComponent();
        }

        public frmOutOrder(int incid, string phone)
            : base(incid, phone)
        {
            InitializeComponent();
        }
        public frmOutOrder(string phone, string cname)
            : base(phone, cname)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Same as the phone-and-type constructor but starts from the parameterless one, so no
        /// phone is passed to the base.
        /// </summary>
        public frmOutOrder(int OrderType)
            : this()
        {
            this.OrderType = OrderType;
            this.Text = CNN.Ordertypes(OrderType);
            Gbox.Text = CNN.Ordertypes(OrderType);
        }
        protected System.Windows.Forms.Button bnPrintAddr;
        protected System.Windows.Forms.Button bnPrintAddr2x;
        internal System.Windows.Forms.Button btnPhonePrv;
        internal System.Windows.Forms.Button btnPhoneNxt;
        /// <summary>
        /// Used when changing an existing order's type. The customer is loaded only for a positive
        /// ID, and the stored reference makes bnOrder_Click report back to that object instead of
        /// opening an order screen.
        /// </summary>
        public frmOutOrder(frmChangeOrderType objFrmChangeOrderType)
        {
            InitializeComponent();
            if (objFrmChangeOrderType.customerID > 0)
            {
                this.loadCustomerInfoByID(objFrmChangeOrderType.customerID);
            }

            this.OrderType = objFrmChangeOrderType.orderType;
            this.Text = CNN.Ordertypes(this.OrderType);
            this.Gbox.Text = this.Text;
            m_objFrmChangeOrderType = objFrmChangeOrderType;
            ResourceManager rm = new ResourceManager(typeof(frmOutOrder));
            // Set after InitializeComponent has applied the resource text, so this caption
            // replaces it.
            this.bnOrder.Text = "Confirm";
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed disposal releases the container, which also owns the AutoPhoneClose
            // timer.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOutOrder));
            this.bnSeOrder = new System.Windows.Forms.Button();
            this.bnOrder = new System.Windows.Forms.Button();
            this.bnPrintAddr = new System.Windows.Forms.Button();
            this.bnPrintAddr2x = new System.Windows.Forms.Button();
            this.btnPhonePrv = new System.Windows.Forms.Button();
            this.btnPhoneNxt = new System.Windows.Forms.Button();
            this.Button18 = new System.Windows.Forms.Button();
            this.Button40 = new System.Windows.Forms.Button();
            this.AutoPhoneClose = new System.Windows.Forms.Timer(this.components);
            this.Gbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // listdetail
            // 
            resources.ApplyResources(this.listdetail, "listdetail");
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            // 
            // btNx
            // 
            resources.ApplyResources(this.btNx, "btNx");
            // 
            // btPv
            // 
            resources.ApplyResources(this.btPv, "btPv");
            // 
            // btnMap
            // 
            resources.ApplyResources(this.btnMap, "btnMap");
            // 
            // Gbox
            // 
            this.Gbox.Controls.Add(this.Button40);
            this.Gbox.Controls.Add(this.Button18);
            this.Gbox.Controls.Add(this.btnPhoneNxt);
            this.Gbox.Controls.Add(this.btnPhonePrv);
            this.Gbox.Controls.Add(this.bnPrintAddr2x);
            this.Gbox.Controls.Add(this.bnPrintAddr);
            this.Gbox.Controls.Add(this.bnSeOrder);
            this.Gbox.Controls.Add(this.bnOrder);
            resources.ApplyResources(this.Gbox, "Gbox");
            this.Gbox.Controls.SetChildIndex(this.btnNotes, 0);
            this.Gbox.Controls.SetChildIndex(this.btnLatestCCInfo, 0);
            this.Gbox.Controls.SetChildIndex(this.lbtotal, 0);
            this.Gbox.Controls.SetChildIndex(this.Label8, 0);
            this.Gbox.Controls.SetChildIndex(this.Label7, 0);
            this.Gbox.Controls.SetChildIndex(this.Label6, 0);
            this.Gbox.Controls.SetChildIndex(this.Label5, 0);
            this.Gbox.Controls.SetChildIndex(this.btnC, 0);
            this.Gbox.Controls.SetChildIndex(this.Label1, 0);
            this.Gbox.Controls.SetChildIndex(this.Label2, 0);
            this.Gbox.Controls.SetChildIndex(this.txtStreet, 0);
            this.Gbox.Controls.SetChildIndex(this.switchtochinese, 0);
            this.Gbox.Controls.SetChildIndex(this.bnOrder, 0);
            this.Gbox.Controls.SetChildIndex(this.bnSeOrder, 0);
            this.Gbox.Controls.SetChildIndex(this.bnClose, 0);
            this.Gbox.Controls.SetChildIndex(this.btnMap, 0);
            this.Gbox.Controls.SetChildIndex(this.txtZip, 0);
            this.Gbox.Controls.SetChildIndex(this.txtCity, 0);
            this.Gbox.Controls.SetChildIndex(this.txtPhone, 0);
            this.Gbox.Controls.SetChildIndex(this.btNx, 0);
            this.Gbox.Controls.SetChildIndex(this.btPv, 0);
            this.Gbox.Controls.SetChildIndex(this.txtName, 0);
            this.Gbox.Controls.SetChildIndex(this.txnote, 0);
            this.Gbox.Controls.SetChildIndex(this.bnPrintAddr, 0);
            this.Gbox.Controls.SetChildIndex(this.bnPrintAddr2x, 0);
            this.Gbox.Controls.SetChildIndex(this.btnPhonePrv, 0);
            this.Gbox.Controls.SetChildIndex(this.btnPhoneNxt, 0);
            this.Gbox.Controls.SetChildIndex(this.Button18, 0);
            this.Gbox.Controls.SetChildIndex(this.btnSave, 0);
            this.Gbox.Controls.SetChildIndex(this.Button40, 0);
            // 
            // bnClose
            // 
            this.bnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.bnClose, "bnClose");
            this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
            // 
            // btnC
            // 
            resources.ApplyResources(this.btnC, "btnC");
            // 
            // txtPhone
            // 
            resources.ApplyResources(this.txtPhone, "txtPhone");
            // 
            // lbtotal
            // 
            resources.ApplyResources(this.lbtotal, "lbtotal");
            // 
            // bnSeOrder
            // 
            this.bnSeOrder.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnSeOrder, "bnSeOrder");
            this.bnSeOrder.Name = "bnSeOrder";
            this.bnSeOrder.UseVisualStyleBackColor = false;
            this.bnSeOrder.Click += new System.EventHandler(this.bnSeOrder_Click);
            // 
            // bnOrder
            // 
            this.bnOrder.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnOrder, "bnOrder");
            this.bnOrder.Name = "bnOrder";
            this.bnOrder.UseVisualStyleBackColor = false;
            this.bnOrder.Click += new System.EventHandler(this.bnOrder_Click);
            // 
            // bnPrintAddr
            // 
            this.bnPrintAddr.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnPrintAddr, "bnPrintAddr");
            this.bnPrintAddr.Name = "bnPrintAddr";
            this.bnPrintAddr.Tag = "1";
            this.bnPrintAddr.UseVisualStyleBackColor = false;
            this.bnPrintAddr.Click += new System.EventHandler(this.bnPrintAddr_Click);
            // 
            // bnPrintAddr2x
            // 
            this.bnPrintAddr2x.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnPrintAddr2x, "bnPrintAddr2x");
            this.bnPrintAddr2x.Name = "bnPrintAddr2x";
            this.bnPrintAddr2x.Tag = "2";
            this.bnPrintAddr2x.UseVisualStyleBackColor = false;
            this.bnPrintAddr2x.Click += new System.EventHandler(this.bnPrintAddr_Click);
            // 
            // btnPhonePrv
            // 
            resources.ApplyResources(this.btnPhonePrv, "btnPhonePrv");
            this.btnPhonePrv.Name = "btnPhonePrv";
            this.btnPhonePrv.Tag = "0";
            this.btnPhonePrv.Click += new System.EventHandler(this.btnPhonePrv_Click);
            // 
            // btnPhoneNxt
            // 
            resources.ApplyResources(this.btnPhoneNxt, "btnPhoneNxt");
            this.btnPhoneNxt.Name = "btnPhoneNxt";
            this.btnPhoneNxt.Tag = "2";
            this.btnPhoneNxt.Click += new System.EventHandler(this.btnPhoneNxt_Click);
            // 
            // Button18
            // 
            this.Button18.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.Button18, "Button18");
            this.Button18.Name = "Button18";
            this.Button18.Tag = "1";
            this.Button18.UseVisualStyleBackColor = false;
            this.Button18.Click += new System.EventHandler(this.Button18_Click);
            // 
            // Button40
            // 
            resources.ApplyResources(this.Button40, "Button40");
            this.Button40.Name = "Button40";
            this.Button40.Tag = "0";
            this.Button40.Click += new System.EventHandler(this.Button40_Click);
            // 
            // AutoPhoneClose
            // 
            this.AutoPhoneClose.Interval = 500;
            this.AutoPhoneClose.Tick += new System.EventHandler(this.AutoPhoneClose_Tick);
            // 
            // frmOutOrder
            // 
            this.AcceptButton = this.bnOrder;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.bnClose;
            this.Name = "frmOutOrder";
            this.Load += new System.EventHandler(this.frmOutOrder_Load);
            this.Gbox.ResumeLayout(false);
            this.Gbox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Saves the customer, then either hands the result back to a change-order-type caller or
        /// checks the login and phone rules and opens an order screen for OrderType.
        /// </summary>
        protected virtual void bnOrder_Click(object sender, System.EventArgs e)
        {
            string TempPhoneNum = "";
            // Clears the shared incoming phone number before saving the customer.
            CommonBase.CNN.autoInPhoneNum = TempPhoneNum;
            saveCustomerInfo();
            
            // Change-order-type path: it passes back waiter 0, the saved customer id and a changed
            // flag, marks the phone handled and closes without opening any order screen.
            if (m_objFrmChangeOrderType != null)
            {
                m_objFrmChangeOrderType.WaiterID = 0;
                m_objFrmChangeOrderType.customerID = cid;
                m_objFrmChangeOrderType.bChangeOrderType = true;
                CNN.ccname = txtName.Text;
                setPhoneStatus();
                Close();
                Dispose();
                return;
            }
            
            // Without a valid phone the typed name is kept globally instead; a name of only spaces
            // is stored as empty.
            if (!isPhoneLengthOk())
            {
                if (txtName.Text.Trim() == string.Empty)
                    GlobalConstants.strCustomerName = string.Empty;
                else
                    GlobalConstants.strCustomerName = txtName.Text.ToString();
            }
            // The login prompt appears only once per form. If the user cancels it, WaiterID stays
            // negative and the click does nothing further.
            if (WaiterID < 0)
            {
                if (CNN.IfNeedPasswordInOutOrder)
                {
                    frmLogin pw = new frmLogin();
                    pw.showLoginForm();
                    WaiterID = pw.WaiterID;
                    
                    if (WaiterID < 0) return;
                }
                else
                    WaiterID = 0;
            }

            

            Form f;
            // Picks the screen to open: a table order for type 1, and SetOrder with order number 0
            // for the other types.
            if (OrderType == 1)//dine in
            {
                f = new frmTableNewOrder(0, cid);
            }
            else if (OrderType == 0)//delivery
            {
                // Delivery needs a valid phone unless DeliveryPhoneNoLimit lifts that rule.
                if (isPhoneLengthOk() || CNN.DeliveryPhoneNoLimit)
                {
         
                    f = SetOrder.GetInstance(WaiterID, OrderType, 0, cid);
                }
                else
                {
                    MessageBox.Show("Delivery orders require phone number. Please enter a phone number.");
                    return;
                }
            }
            else if (OrderType == 3 && CNN.PickUpPhoneLimit)//Picup
            {
                // Pickup (type 3) reaches this check only when PickUpPhoneLimit is set; otherwise
                // type 3 falls through to the last branch with no phone check.
                if (isPhoneLengthOk())
                {
                    f = SetOrder.GetInstance(WaiterID, OrderType, 0, cid);
                }
                else
                {
                    MessageBox.Show("Pickup orders require phone number. Please enter a valid phone number.");
                    return;
                }
            }
            else
            {
                // Every other type, including 3 when PickUpPhoneLimit is off, opens SetOrder with
                // no phone check.
                f = SetOrder.GetInstance(WaiterID, OrderType, 0, cid);
            }
            // The name is kept in CNN.ccname so the next instance of this form can prefill it in
            // its Load handler.
            CNN.ccname = txtName.Text;
            setPhoneStatus();
            // This form is closed and disposed before the new screen is shown modally, so the
            // order screen runs on its own after this form is gone.
            this.Close();
            this.Dispose();
            f.ShowDialog();
            f.Dispose();
        }
        private void mybaseclose(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Saves the form data as the form closes.
            saveData();
        }
        /// <summary>
        /// Copies the order at the 1-based position soid in dotb into a new order and returns the
        /// new order number. For example, if soid is 3, row 2 is read; if its OrderID is 57 and
        /// CreateNewOrder gives 80, every orderdetails and specialdetails row of 57 is inserted
        /// again under 80.
        /// </summary>
        private int entermenu(int OrderType)
        {
            IDbConnection con = null;
            con = GlobalLib.InitDB(CNN.GetConnectionString());
            // Writes the customer record before the new order is created for cid.
            updateinfo(con);//insert or update customer's ingo

            int newno = 0;
            // The old id is read before CreateNewOrder so that the copy statements below can point
            // at it.
            int oldOrderId = System.Convert.ToInt32(dotb.Rows[soid - 1]["OrderID"]);
            // newno is passed by ref and holds the new order's id after the call; the SQL below
            // needs it.
            CNN.CreateNewOrder(ref con, ref newno, OrderType, "", 0, cid, this);
            string sql = "insert into orderdetails(indexs,DishID,fee,dishprice,printseq,quantity,OrderID) SELECT indexs,DishID,fee,dishprice,printseq,quantity,"
                + newno + " FROM OrderDetails WHERE OrderID=" + oldOrderId;
            GlobalLib.UpdateDB(con, sql, null);
            sql = " insert into specialdetails(oid,DishIDindex,specialid,methodid,subfee,item) SELECT "
                + newno + @",DishIDindex,specialid,methodid,subfee,item FROM specialdetails WHERE oid=" + oldOrderId;
            GlobalLib.UpdateDB(con, sql, null);
            con.Close();
            return newno;
        }
        /// <summary>
        /// Sets Status '1' on the phoneinfo rows for the current phone, the value
        /// AutoPhoneClose_Tick looks for. Any database error is ignored so opening the order still
        /// goes ahead.
        /// </summary>
        private void setPhoneStatus()
        {
            try
            {
                System.Data.IDbConnection con = null;
                con = GlobalLib.InitDB(CNN.GetConnectionString());
                // Single quotes in the phone are doubled before it goes into the SQL text.
                string strSql = "update phoneinfo set Status ='1' where PhoneNo ='" + cphone.Trim().Replace("'", "''") + "'";
                GlobalLib.UpdateDB(con

                    , strSql, null);
                con.Close();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Repeat-order button: it copies the selected past order into a new one and opens it.
        /// Unlike bnOrder_Click, this form stays open until the order screen closes, then unlocks
        /// the new order and closes itself.
        /// </summary>
        private void bnSeOrder_Click(object sender, System.EventArgs e)
        {

            string TempPhoneNum = "";
            CommonBase.CNN.autoInPhoneNum = TempPhoneNum;
            // The customer is saved only when the phone length is valid; otherwise the order is
            // still copied.
            if (isPhoneLengthOk())
            {
                saveData();
                savecustomer(cid);
            }
            // Same once-per-form login gate as bnOrder_Click: a cancelled login ends the click
            // before any order is created.
            if (WaiterID < 0)
            {
                if (CNN.IfNeedPasswordInOutOrder)
                {
                    frmLogin pw = new frmLogin();
                    pw.showLoginForm();
                    WaiterID = pw.WaiterID;

                    if (WaiterID < 0) return;
                }
                else
                    WaiterID = 0;
            }

            int neworder = entermenu(OrderType);
            Form f;
            if (OrderType == 1) f = new frmTableNewOrder(neworder,cid);
            else f = SetOrder.GetInstance (WaiterID,OrderType, neworder,cid);
            setPhoneStatus();

            CNN.ccname = txtName.Text;
            f.ShowDialog();
            f.Dispose();
            // Unlocks the copied order only after the modal order screen has closed.
            GlobalFunctions.UnLockOrder(neworder, this);
            this.Close();
            this.Dispose();
        }


        protected override void activeselect(bool b)
        {
            // Only the repeat-order button follows the flag passed to this override.
            bnSeOrder.Enabled = b;
        }
        /// <summary>
        /// Swaps straight apostrophes for typographic ones in the street, name, city and both note
        /// boxes, writing the result back to the boxes, then copies all the box values into the
        /// customer fields. Phone and zip are copied unchanged.
        /// </summary>
        private void SavData()
        {
            this.txtStreet.Text = this.txtStreet.Text.Replace("'", "’");
            this.txtName.Text = this.txtName.Text.Replace("'", "’");
            this.txtCity.Text = this.txtCity.Text.Replace("'", "’");
            this.txnote.Text = this.txnote.Text.Replace("'", "’");
            this.txtnote2.Text = this.txtnote2.Text.Replace("'", "’");
            cphone = this.txtPhone.Text;
            caddr = this.txtStreet.Text;
            ccity = this.txtCity.Text;
            czip = this.txtZip.Text;
            cname = this.txtName.Text;
            cnote = this.txnote.Text;
            cnote2 = this.txtnote2.Text;
        }
        /// <summary>
        /// Copies the boxes into the customer fields, tells a change-order-type caller that nothing
        /// changed, keeps the name in CNN.ccname and closes.
        /// </summary>
        protected override void Button2_Click_1(object sender, System.EventArgs e)
        {
            SavData();
            if(m_objFrmChangeOrderType!=null)
            m_objFrmChangeOrderType.bChangeOrderType = false;
            CNN.ccname = txtName.Text;
            this.Close();
        }
        /// <summary>
        /// Order number set by the address-print flow and printed on the slip when it is not 0; it
        /// is reset to 0 after printing.
        /// </summary>
        int TodayOrderID;
        /// <summary>
        /// Whether tax goes on the address slip; it starts from the global default on each print
        /// click and the price dialog may override it.
        /// </summary>
        bool addtax = true;
        /// <summary>
        /// Shared by both print-address buttons. The button's Tag sets the copy count: "1" prints
        /// once and "2" prints twice.
        /// </summary>
        private void bnPrintAddr_Click(object sender, EventArgs e)
        {
            // Reloads the default on every click so a tax choice from an earlier dialog does not
            // carry over.
            this.addtax = GlobalConstants.blnDefaultAddTaxWhenPrintAddress;
            if (isPhoneLengthOk())
                updatecustomerdb();
            else
            {
                MessageBox.Show("Please re-enter phone no!");
                return;
            }
            // Uses the non-short-circuit | so all three fields are trimmed and tested; any blank
            // one stops the print. This runs after the customer record has already been updated.
            if (txtPhone.Text.Trim() == "" | txtStreet.Text.Trim() == "" | txtCity.Text.Trim() == "")
            {
                MessageBox.Show("Phone, Street, City cannot be empty! Please re-enter");
                return;
            }
            // The optional price dialog; cancelling it stops the print with nothing created. On
            // confirm, its price and tax choice replace the defaults.
            if (GlobalConstants.blnShowPriceWhenPrintAddress)
            {
                frmPriceForPrintAddress frmP = new frmPriceForPrintAddress();
                frmP.ShowDialog();
                if (frmP.status)
                {
                    dblPrice = Double.Parse(frmP.value);
                    this.addtax = frmP.tax;
                    frmP.Dispose();
                }
                else
                {
                    frmP.Dispose();
                    return;
                }
            }
            // With new-order creation on, a real order is saved and its daily number printed.
            // Otherwise CreateOrder only works out the delivery charge and returns 0, so no
            // order-number line is printed.
            if (GlobalConstants.blnCreateNewOrderWhenPrintAddress)
            {
                TodayOrderID = CreateOrder(dblPrice, addtax, false);
            }
            else
            {
                TodayOrderID = CreateOrder(dblPrice, addtax, true);
            }


            // Prints to the printer named in the report-printer row of CNN.printertb. The
            // PrintPage handler reads this form's fields, so they must be set before Print is
            // called.
            System.Drawing.Printing.PrintDocument dataToPrint = new System.Drawing.Printing.PrintDocument();
            dataToPrint.PrinterSettings.PrinterName = (CNN.printertb.Rows[CNN.reportprinter]["pname"]).ToString();
            dataToPrint.PrinterSettings.Collate = false;
            dataToPrint.PrintPage += new PrintPageEventHandler(PrintCustomerInfo_PrintPage);
            dataToPrint.Print();

            // A second Print call raises PrintPage again with the same fields, which gives an
            // identical second copy.
            if (Convert.ToInt32(((Button)sender).Tag) == 2)
            {
                dataToPrint.Print();
            }
            if (GlobalConstants.blnClearInfoAfterPrintAddress)
            {
                ClearCustomerInfo();
            }
            // Resets the shared print state so the next click starts clean.
            dblPrice = 0.0;
            dblTax = 0.0;
            addtax = GlobalConstants.blnDefaultAddTaxWhenPrintAddress;
            TodayOrderID = 0;
        }
        /// <summary>
        /// Empties the visible customer boxes, the total label and the detail list. It leaves
        /// txtnote2 and the stored customer fields (cphone, cname and the rest) untouched.
        /// </summary>
        private void ClearCustomerInfo()
        {
            txtPhone.Text = string.Empty;
            txtStreet.Text = string.Empty;
            txtZip.Text = string.Empty;
            txtCity.Text = string.Empty;
            txtName.Text = string.Empty;
            txnote.Text = string.Empty;
            lbtotal.Text = string.Empty;
            listdetail.Items.Clear();
        }
        /// <summary>
        /// Builds an order holding one quick dish at dblPrice on a SetOrder instance that is never
        /// shown, and sets dcharge from it. With blnGetDChargeOnly it stops there and returns 0.
        /// Otherwise it saves the order, keeps its payable tax when tax is true, and returns the
        /// order's TodaysID. If no detail rows were saved, the order's rows are deleted instead of
        /// unlocked.
        /// </summary>
        private int CreateOrder(double dblPrice, bool tax, bool blnGetDChargeOnly)
        {
            #region
            SetOrder frmso;
            frmso = SetOrder.GetInstance(0, OrderType, 0, cid);
            // The checkbox gets the opposite of tax: tax true leaves it unchecked.
            frmso.chktaxable.Checked = !tax;
            frmso.InitDatabase();
            frmso.AddQuickDish(dblPrice);
            frmso.ShowPrice();
            // Read before the early return so the slip has the delivery charge in both modes.
            dcharge = frmso.dcharge;
            if (blnGetDChargeOnly)
            {
                frmso.Dispose();
                return 0;
            }
            frmso.ClearFlag();
            frmso.bnSAll_Click(null, null, false, false);
            frmso.OutputDB();
            // dblTax is set only for taxed slips; otherwise 0 is printed as no tax line.
            if (tax)
            {
                dblTax = frmso.PayableTax;
            }
            else
            {
                dblTax = 0;
            }
            frmso.SetSingleOrder();
            System.Data.IDbConnection con = null;
            con = GlobalLib.InitDB(CNN.GetConnectionString());
            DataTable orderdetailtb = new DataTable();
            CNN.GetOrderDetailInfo(ref con, frmso.OrderID, ref orderdetailtb);
            con.Close();
            // When nothing was saved, the order's rows are deleted from orderdetails, orders,
            // orderNtable and specialdetails so no empty order remains.
            if (orderdetailtb.Rows.Count == 0)
            {
                con = GlobalLib.InitDB(CNN.GetConnectionString());
                string sqlstr = "delete from orderdetails where OrderID="+ frmso.OrderID;
                
                GlobalLib.UpdateDB(con, sqlstr, null);
                sqlstr = "delete from orders where OrderID=" + frmso.OrderID;
                GlobalLib.UpdateDB(con, sqlstr, null);
                sqlstr = "delete from orderNtable where OrderID=" + frmso.OrderID;
                GlobalLib.UpdateDB(con, sqlstr, null);
                sqlstr = "delete from specialdetails where OID=" + frmso.OrderID;
                GlobalLib.UpdateDB(con, sqlstr, null);
                con.Close();
            }
            else
                GlobalFunctions.UnLockOrder(frmso.OrderID, frmso);
            frmso.Dispose();
            return frmso.TodaysID;
            #endregion
        }
        static System.Drawing.Font PrintCustomerInfo_PrintPage_adfont = new System.Drawing.Font("GulimChe", 10, FontStyle.Regular);
        /// <summary>
        /// Draws one slip from top to bottom, moving prpY down after each block. The order is:
        /// restaurant name wrapped at 30 characters, address and phone (plus fax), an optional rule
        /// with the time and order number, the customer lines, two "." spacer lines, and finally
        /// the price block.
        /// </summary>
        protected void PrintCustomerInfo_PrintPage(object sender, PrintPageEventArgs e)
        {
            string str;
            System.Drawing.Font prfont = new System.Drawing.Font("GulimChe", 14, FontStyle.Bold);
            float prpX, prpY;
            Font bigfont = new Font("Script MT Bold", 16, FontStyle.Regular);
            Font ftn = new Font("GulimChe", 0.1f, FontStyle.Bold);
            prpX = 0;
            prpY = 0;
            //print address and phone&fax
            StringFormat sf = new StringFormat(StringFormatFlags.LineLimit);
            // Each block's height is the font's line height times the line count that
            // CNN.strLinenum returns for its text.
            float qw = bigfont.GetHeight(e.Graphics);
            str = CNN.newLinestr(CNN.resname, 30, "");
            RectangleF rectTF = new RectangleF(prpX, prpY, CNN.intPrintAreaWidth,
                prpY + qw * CNN.strLinenum(str));
            e.Graphics.DrawString(str, bigfont, Brushes.Black, rectTF, sf);
            prpY += qw * CNN.strLinenum(str);
            str = CNN.AddressAndTelInfo;
            // The fax goes on its own line, and only when one is set.
            if (CNN.faxinfo != string.Empty)
                str += GlobalConstants.CRLF + CNN.faxinfo;

            qw = prfont.GetHeight(e.Graphics) * CNN.strLinenum(str);
            rectTF = new RectangleF(prpX, prpY, CNN.intPrintAreaWidth,
                prpY + qw
                );
            e.Graphics.DrawString(str, prfont, Brushes.Black, rectTF, sf);
            prpY += qw;

            // The dashed rule is printed only when a time or an order number may follow it.
            if ((GlobalConstants.blnPrintTimeWhenPrintAddress || GlobalConstants.blnCreateNewOrderWhenPrintAddress))
            {
                str = "-------------------------------------------------";
                CNN.writeLine2e(e.Graphics, str, prfont, 1, prpX, ref prpY);
            }
            if (GlobalConstants.blnPrintTimeWhenPrintAddress)//print date and time
            {
                str = DateTime.Today.ToShortDateString() + "   " + DateTime.Now.ToShortTimeString();
                CNN.writeLine2e(e.Graphics, str, prfont, 1, prpX, ref prpY);
            }
            // Needs both the create-order setting and a real number; TodayOrderID is 0 when only
            // the delivery charge was worked out.
            if (GlobalConstants.blnCreateNewOrderWhenPrintAddress && TodayOrderID != 0)
            {
                Font ft2 = new Font("Tw Cen MT", 16, FontStyle.Bold);
                CNN.writeLine2e(e.Graphics, "Order #:" + TodayOrderID.ToString(), ft2, 1, prpX, ref prpY);
            }
            str = "=================================================";
            CNN.writeLine2e(e.Graphics, str, prfont, 1, prpX, ref prpY);
            CNN.writeLine2e(e.Graphics, this.txtName.Text, prfont, 1, prpX, ref prpY);
            CNN.writeLine2e(e.Graphics, this.txtStreet.Text, prfont, 1, prpX, ref prpY);
            CNN.writeLine2e(e.Graphics, txtCity.Text + ", " + this.txtZip.Text, prfont, 1, prpX, ref prpY);
            CNN.writeLine2e(e.Graphics, this.txtPhone.Text, prfont, 1, prpX, ref prpY);
            CNN.writeLine2e(e.Graphics, this.txnote.Text, prfont, 1, prpX, ref prpY);
            CNN.writeLine2e(e.Graphics, ".", prfont, 1, prpX, ref prpY);
            CNN.writeLine2e(e.Graphics, ".", prfont, 1, prpX, ref prpY);

            // The price block is printed only when the price dialog is enabled and a non-zero
            // price was entered.
            if (GlobalConstants.blnShowPriceWhenPrintAddress && dblPrice != 0)
            {
                if (addtax == true)
                {
                    // A tax of 0 here means CreateOrder gave none, so it is worked out from the
                    // rate. For example, price 10 with CNN.TAX 0.08 gives 0.8, and a delivery
                    // charge of 3 makes the Total 13.8.
                    if (dblTax == 0)
                        dblTax = dblPrice * CNN.TAX;
                    str = "-------------------------------------------------";
                    CNN.writeLine2e(e.Graphics, str, prfont, 1, prpX, ref prpY);
                    string strdblPrice = CNN.rdm(dblPrice);
                    // rdstr gets a width of 23 minus the amount text's length, so "10.00" leaves
                    // 18 for the label and each label and amount pair shares a 23-column budget.
                    str = CNN.rdstr("Sub Total", 23 - strdblPrice.Length) + strdblPrice;
                    CNN.writeLine2e(e.Graphics, str, prfont, 1, prpX, ref prpY);
                    if (dblTax != 0)
                    {
                        strdblPrice = CNN.rdm(dblTax);
                        str = CNN.rdstr("Tax", 23 - strdblPrice.Length) + strdblPrice;
                        CNN.writeLine2e(e.Graphics, str, prfont, 1, prpX, ref prpY);
                    }
                    if (dcharge != 0)
                    {
                        strdblPrice = CNN.rdm(dcharge);
                        str = CNN.rdstr("Delivery Charge", 23 - strdblPrice.Length) + strdblPrice;
                        CNN.writeLine2e(e.Graphics, str, prfont, 1, prpX, ref prpY);
                    }
                    strdblPrice = CNN.rdm(dblPrice + dblTax + dcharge);
                    str = CNN.rdstr("Total", 23 - strdblPrice.Length) + strdblPrice;
                    Font qfont = new System.Drawing.Font("GulimChe", 14, FontStyle.Bold);
                    CNN.writeLine2e(e.Graphics, str, qfont, 1, prpX, ref prpY);
                }
                else
                {
                    // Untaxed slip: Sub Total and Delivery Charge lines appear only when there is
                    // a delivery charge, and the Total is price plus that charge.
                    str = "-------------------------------------------------";
                    CNN.writeLine2e(e.Graphics, str, prfont, 1, prpX, ref prpY);
                    if (dcharge != 0)
                    {
                        string strdblPrice = CNN.rdm(dblPrice);
                        str = CNN.rdstr("Sub Total", 23 - strdblPrice.Length) + strdblPrice;
                        CNN.writeLine2e(e.Graphics, str, prfont, 1, prpX, ref prpY);
                        strdblPrice = CNN.rdm(dcharge);
                        str = CNN.rdstr("Delivery Charge", 23 - strdblPrice.Length) + strdblPrice;
                        CNN.writeLine2e(e.Graphics, str, prfont, 1, prpX, ref prpY);
                    }
                    string strdblPrice2 = CNN.rdm(dblPrice + dcharge);
                    str = CNN.rdstr("Total", 23 - strdblPrice2.Length) + strdblPrice2;
                    Font qfont = new System.Drawing.Font("GulimChe", 14, FontStyle.Bold);
                    CNN.writeLine2e(e.Graphics, str, qfont, 1, prpX, ref prpY);
                }
            }
        }

        /// <summary>
        /// Moves the shared caller-button page forward and disables Next once this page reaches the
        /// end. For example, with 25 callers and 10 per page, page 3 gives 30 ≥ 25, so Next is
        /// disabled.
        /// </summary>
        private void btnPhoneNxt_Click(object sender, System.EventArgs e)
        {
            GlobalConstants.intCurrentPageNo++;
            this.btnPhonePrv.Enabled = true;
            if ((GlobalConstants.intCurrentPageNo) * CNN.showCallButtonNo >= CNN.callerList.Count)
            {
                this.btnPhoneNxt.Enabled = false;
            }

        }

        /// <summary>
        /// Goes back one page but never below 1. On page 1 it disables Prev and leaves Next enabled
        /// only when there are more callers than one page holds.
        /// </summary>
        private void btnPhonePrv_Click(object sender, System.EventArgs e)
        {
            if (GlobalConstants.intCurrentPageNo > 1)
            {
                GlobalConstants.intCurrentPageNo--;
                this.btnPhoneNxt.Enabled = true;
            }
            if(GlobalConstants.intCurrentPageNo ==1)
            {
                this.btnPhonePrv.Enabled = false;
                if(CNN.callerList.Count > CNN.showCallButtonNo)
                this.btnPhoneNxt.Enabled = true;
                else
                     this.btnPhoneNxt.Enabled = false;
            }


        }
        /// <summary>
        /// Cash-register button, shown only when CNN.EnableCashRegister is set.
        /// </summary>
        protected System.Windows.Forms.Button Button18;


        /// <summary>
        /// Opens the cash register modally for the current cashier with this form's order type,
        /// order 0 and customer cid.
        /// </summary>
        private void Button18_Click(object sender, EventArgs e)
        {
            frmCashRegister frmCash = new frmCashRegister(GlobalConstants.CurrentCashierID, this.OrderType, 0, cid);
            frmCash.ShowDialog();

            frmCash.Dispose();
        }
        /// <summary>
        /// Sets equal button widths and then lays out the bottom button row. When the form is
        /// taller than 768 or wider than 1024, buttons are spaced 2h apart around the middle;
        /// otherwise they are placed by their widths. Last come visibility, the prefilled phone and
        /// name, and a stacked layout if the wide row overlaps.
        /// </summary>
        private void frmOutOrder_Load(object sender, EventArgs e)
        {
            btnSave.Width = 119;
            bnClose.Width = 119;
            btnMap.Width = bnClose.Width;
            bnOrder.Width = bnClose.Width;
            bnSeOrder.Width = bnClose.Width;

            btPv.Location = new System.Drawing.Point(387, 392);
            btNx.Location = new System.Drawing.Point(508, 392);
            btPv.Size = new System.Drawing.Size(btnSave.Size.Width, btnSave.Size.Height);
            btNx.Size = new System.Drawing.Size(btnSave.Size.Width, btnSave.Size.Height);


            if (this.Height > 768 || this.Width > 1024)
            {

                // Example: a width of 1280 gives h = 85 - 5 = 80 and btNx.Left = (1280 + 80) / 2 -
                // 15 = 665. That puts btnSave at 825, btnMap at 985, bnClose at 1145, btPv at 505,
                // bnPrintAddr2x at 345 and bnPrintAddr at 185.
                int h = System.Convert.ToInt32(this.Width / 15) - 5;
                btNx.Left = System.Convert.ToInt32((this.Width + h) / 2) - 15;
                btnSave.Left = btNx.Left + 2 * h;
                btnMap.Left = btnSave.Left + 2 * h;
                bnClose.Left = btnMap.Left + 2 * h;
                bnSeOrder.Left = btnMap.Left;
                bnOrder.Left = bnClose.Left;
                btPv.Left = btNx.Left - 2 * h;
                bnPrintAddr2x.Left = btPv.Left - 2 * h;
                bnPrintAddr.Left = bnPrintAddr2x.Left - 2 * h;

                // A gap of 50 above Panel1 applies, except on forms no taller than 768 (only the
                // width was large). There Panel1 is first moved to the bottom edge and the gap
                // becomes 10.
                int inttempheight = 50;
                if (this.Height <= 768)
                {
                    Panel1.Top = this.Height - Panel1.Height;
                    inttempheight = 10;
                }
                btnSave.Top = Panel1.Top - btnSave.Height - inttempheight;
                lbtotal.Top = Panel1.Top - btnSave.Height - lbtotal.Height - inttempheight;
                btNx.Top = Panel1.Top - btNx.Height - inttempheight;
                btPv.Top = Panel1.Top - btPv.Height - inttempheight;
                bnPrintAddr2x.Top = Panel1.Top - bnPrintAddr2x.Height - inttempheight;
                bnPrintAddr.Top = Panel1.Top - bnPrintAddr.Height - inttempheight;
                Button18.Top = Panel1.Top - Button18.Height - inttempheight;
                bnOrder.Top = Panel1.Top - bnOrder.Height - inttempheight;
                bnSeOrder.Top = Panel1.Top - bnSeOrder.Height - inttempheight;

                // The left panel takes the group box width minus 470. The caller list gets half of
                // that and listdetail the rest, placed just to its right.
                gbLeftPanel.Width = this.Gbox.Width - 470;
                bnCallerDown.Width = gbLeftPanel.Width - 2;
                gbCallers.Width = System.Convert.ToInt32(bnCallerDown.Width / 2);
                listdetail.Width =bnCallerDown.Width - gbCallers.Width;
                listdetail.Left = gbCallers.Width;

                btnPhoneNxt.Left = System.Convert.ToInt32(this.Width - gbLeftPanel.Width / 2) - this.btnPhoneNxt.Width - 20;
                                    
                Button40.Left = System.Convert.ToInt32((btnPhoneNxt.Left + btnPhonePrv.Left) / 2);
            }
            else
            {
                btnSave.Left = btNx.Left + btNx.Width + 10;
                btnMap.Left = btnSave.Left + btnSave.Width + 20;
                bnClose.Left = btnMap.Left + btnMap.Width;
                bnSeOrder.Left = btnMap.Left;
                bnOrder.Left = bnClose.Left;
                btnSave.Top = Panel1.Top - btnSave.Height - 10;
                lbtotal.Top = Panel1.Top - btnSave.Height - lbtotal.Height - 10;
                btNx.Top = Panel1.Top - btNx.Height - 10;
                btPv.Top = Panel1.Top - btPv.Height - 10;
                bnPrintAddr2x.Top = Panel1.Top - bnPrintAddr2x.Height - 10;
                bnPrintAddr.Top = Panel1.Top - bnPrintAddr.Height - 10;
                Button18.Top = Panel1.Top - Button18.Height - 10;
                bnOrder.Top = Panel1.Top - bnOrder.Height - 10;
                bnSeOrder.Top = Panel1.Top - bnSeOrder.Height - 10;

                // The left panel is stretched to end at the right edge of bnClose.
                gbLeftPanel.Width = (bnClose.Left + bnClose.Width) - gbLeftPanel.Left;
                bnCallerDown.Width = gbLeftPanel.Width - 2;
                listdetail.Width = bnCallerDown.Width - gbCallers.Width;
            }

            if (CNN.EnableCashRegister)
            {
                Button18.Visible = true;
            }
            else
            {
                Button18.Visible = false;
            }

            if (this.BnOrderIsNotV)
            {
                bnOrder.Visible = false;
            }
            else
            {
                bnOrder.Visible = true;
            }
            // Prefills the phone from the stored field, and the name from CNN.ccname, which the
            // order handlers set before closing.
            if (cphone != null)
            {
                txtPhone.Text = cphone;
            }
            if (CNN.ccname != "")
            {
                txtName.Text = CNN.ccname;
                cname = CNN.ccname;
            }
            // On wide forms where bnSeOrder still overlaps btnMap, the buttons are stacked from
            // Panel1.Top with 10 px gaps. bnOrder, bnSeOrder, btPv and btNx go under bnClose;
            // btnSave, both print buttons and Button18 go in Button18's column.
            if (this.Width > 1024 && bnSeOrder.Top < btnMap.Top + btnMap.Height)
            {
                this.bnOrder.Top = Panel1.Top ;
                this.bnOrder.Left = bnClose.Left;
                this.bnSeOrder.Top = bnOrder.Top + bnOrder.Height+10;
                this.bnSeOrder.Left = bnClose.Left;
                btPv.Top = bnSeOrder.Top + bnSeOrder.Height + 10;
                btPv.Left = bnClose.Left;

                btNx.Top = btPv.Top + btPv.Height + 10;
                btNx.Left = bnClose.Left;


                btnSave.Top = Panel1.Top;
                // Button18.Left is read here while Button18 is still in its old place; only its
                // Top changes below.
                btnSave.Left = Button18.Left;

                bnPrintAddr.Top = (btnSave.Top + btnSave.Height+10);
                bnPrintAddr.Left = btnSave.Left;

                bnPrintAddr2x.Top = (bnPrintAddr.Top + bnPrintAddr.Height+10);
                bnPrintAddr2x.Left = btnSave.Left;

                Button18.Top = (bnPrintAddr2x.Top + bnPrintAddr2x.Height+10);
                lbtotal.Top = Panel1.Top - lbtotal.Height;
            }
        }
        /// <summary>
        /// Opens an address search seeded with the street text. Unless it was cancelled, all seven
        /// customer values are copied into both the stored fields and the matching text boxes.
        /// </summary>
        private void Button40_Click(object sender, EventArgs e)
        {
            frmAddressSearch frmAs = new frmAddressSearch(this.txtStreet.Text);
           
            frmAs.ShowDialog();

            if (frmAs.ISCancel==false)
            {
                cphone = frmAs.myphone;
                txtPhone.Text = cphone;
                caddr = frmAs.myaddress;
                txtStreet.Text = caddr;
                ccity = frmAs.myCity;
                txtCity.Text = ccity;
                czip = frmAs.myZipcode;
                txtZip.Text = czip;
                cname = frmAs.myName;
                txtName.Text = cname;
                cnote = frmAs.myNote;
                txnote.Text = cnote;
                cnote2 = frmAs.mynote2;
                txtnote2.Text = cnote2;
            }
            frmAs.Dispose();
           
        }

        /// <summary>
        /// Lets the base toggle the caller panel, then rearranges the buttons. With the panel
        /// shown, they shrink to 100×40 with small fonts, placed relative to listdetail's height.
        /// With it hidden, they grow back to large bold buttons and the Load layout is applied
        /// again.
        /// </summary>
        protected override void bnCallerDown_Click(object sender, System.EventArgs e)
        {
            base.bnCallerDown_Click(sender, e);

            if (this.LeftPanelShow == true)
            {
                // The phone navigation buttons move 5 px right and sit at the bottom of the left
                // panel; the hidden-panel branch moves them 5 px back to y 310.
                btnPhoneNxt.Location = new System.Drawing.Point( btnPhoneNxt.Location.X + 5, this.gbLeftPanel.Size.Height-this.btnPhoneNxt.Size.Height-bnCallerDown.Size.Height-10);
                btnPhonePrv.Location = new System.Drawing.Point(this.btnPhonePrv.Location.X+5,gbLeftPanel.Size.Height-this.btnPhonePrv.Size.Height-bnCallerDown.Size.Height-10);
                
                Button40.Location = new System.Drawing.Point(this.Button40.Location.X + 5, gbLeftPanel.Size.Height - this.Button40.Size.Height - bnCallerDown.Size.Height - 10);
                
                this.btnMap.Size = new System.Drawing.Size(100,40);
                this.bnClose.Size = new System.Drawing.Size(100, 40);
                this.bnSeOrder.Size = new System.Drawing.Size(100, 40);
                this.bnOrder.Size = new System.Drawing.Size(100, 40);

                this.btnMap.Location = new System.Drawing.Point(800, listdetail.Size.Height + 85);
                this.bnClose .Location=new System.Drawing.Point(905,listdetail.Size.Height+85);
                this.bnSeOrder.Location = new System.Drawing.Point(800, listdetail.Size.Height +90 + btnMap.Size.Height);
                this.bnOrder .Location=new System.Drawing.Point(905,listdetail.Size.Height+90 + btnMap.Size.Height);
                
                
                
                btnMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F); 
                bnClose.Font= new System.Drawing.Font("Microsoft Sans Serif", 10F); 
                bnSeOrder.Font= new System.Drawing.Font("Microsoft Sans Serif", 10F); 
                bnOrder.Font= new System.Drawing.Font("Microsoft Sans Serif", 10F); 
               
               

                btPv.Size = new System.Drawing.Size(btnSave.Size.Width, 40);
                btNx.Size = new System.Drawing.Size(btnSave.Size.Width, 40);

                btPv.Location = new System.Drawing.Point(800, listdetail.Size.Height + 20);
                btNx.Location = new System.Drawing.Point(905, listdetail.Size.Height + 20);
                btPv.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
                btNx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);

                // Raised in z-order so the resized panel does not cover them.
                this.btnPhoneNxt.BringToFront();
                this.btnPhonePrv.BringToFront();
                this.Button40.BringToFront() ;
                this.btnMap.BringToFront();
                this.bnClose.BringToFront();
                this.bnSeOrder.BringToFront();
                this.bnOrder.BringToFront();
                this.btPv.BringToFront();
                this.btNx.BringToFront();
                // Large-form compact layout: the buttons line up in two columns at listdetail's X
                // plus 6h and 8h. btnMap and bnClose sit 5 px under the 40 px-high btPv row, and
                // bnSeOrder and bnOrder sit a further 45 px down.
                if (this.Height > 768 || this.Width > 1024)
                {
                    int h = System.Convert.ToInt32(this.Width / 15) - 5;

                    btnMap.Left = listdetail.Location.X + 6 * h;
                    bnClose.Left = listdetail.Location.X + 8 * h;

                    bnSeOrder.Left = listdetail.Location.X + 6 * h;
                    bnOrder.Left = listdetail.Location.X + 8 * h;

                    btPv.Left = listdetail.Location.X + 6 * h;
                    btNx.Left = listdetail.Location.X + 8 * h;

                    btPv.Height = 40;
                    btnMap.Width = btPv.Width;
                    btnMap.Height = btPv.Height;
                    btnMap.Top = this.btPv.Top + this.btPv.Height + 5;

                    bnClose.Width = btPv.Width;
                    bnClose.Height = btPv.Height;
                    bnClose.Top = btnMap.Top;
                                        
                    bnSeOrder.Width = btPv.Width;
                    bnSeOrder.Height = btPv.Height;
                    bnSeOrder.Top = this.btnMap.Top+btPv.Height + 5;
                    
                    this.bnOrder.Width = btPv.Width;
                    this.bnOrder.Height = btPv.Height;
                    bnOrder.Top = bnSeOrder.Top;
                   }
                
            }
            else
            {
                btnPhoneNxt.Location = new System.Drawing.Point(this.btnPhoneNxt.Location.X - 5, 310);
                btnPhonePrv.Location = new System.Drawing.Point(this.btnPhonePrv.Location.X - 5, 310 );                 
                Button40.Location = new System.Drawing.Point(this.Button40.Location.X - 5, 310);

                this.btnMap.Size = new System.Drawing.Size(142, 64);
                this.bnClose.Size = new System.Drawing.Size(142, 64);
                this.bnSeOrder.Size = new System.Drawing.Size(142, 64);
                this.bnOrder.Size = new System.Drawing.Size(142, 64);

                this.btnMap.Location = new System.Drawing.Point(722, 312);
                this.bnClose .Location=new System.Drawing.Point(864,312);
                this.bnSeOrder.Location = new System.Drawing.Point(722, 376);
                this.bnOrder .Location=new System.Drawing.Point(864,376);
                btnMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold); 
                bnClose.Font= new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold); 
                bnSeOrder.Font= new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold); 
                bnOrder.Font= new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold); 
               

                btPv.Size = new System.Drawing.Size(btnSave.Size.Width, btnSave.Size.Height);
                btNx.Size = new System.Drawing.Size(btnSave.Size.Width, btnSave.Size.Height);

                btPv.Location = new System.Drawing.Point(387, 392);
                btNx.Location = new System.Drawing.Point(508, 392);
                btPv.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
                btNx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);

                this.btnPhoneNxt.BringToFront();
                this.btnPhonePrv.BringToFront();
                this.Button40.BringToFront();
                btnMap.BringToFront();
                bnClose.BringToFront();
                bnSeOrder.BringToFront();
                bnOrder.BringToFront();
                btPv.BringToFront();
                btNx.BringToFront();
                // Widths go back to 119 after the 142×64 sizing, so only the 64 px height and the
                // bold font remain from it.
                btnSave.Width = 119;
                bnClose.Width = 119;
                btnMap.Width = bnClose.Width;
                bnOrder.Width = bnClose.Width;
                bnSeOrder.Width = bnClose.Width;
                if (this.Height > 768 || this.Width > 1024)
                {
                    int h = System.Convert.ToInt32(this.Width / 15) - 5;
                    btNx.Left = System.Convert.ToInt32((this.Width + h) / 2) - 15;
                    btnSave.Left = btNx.Left + 2 * h;
                    btnMap.Left = btnSave.Left + 2 * h;
                    bnClose.Left = btnMap.Left + 2 * h;
                    bnSeOrder.Left = btnMap.Left;
                    bnOrder.Left = bnClose.Left;
                    btPv.Left = btNx.Left - 2 * h;
                    bnPrintAddr2x.Left = btPv.Left - 2 * h;
                    bnPrintAddr.Left = bnPrintAddr2x.Left - 2 * h;

                    btnSave.Top = Panel1.Top - btnSave.Height - 50;
                    // The total label sits 80 px above the buttons' base line here, where Load
                    // uses 50.
                    lbtotal.Top = Panel1.Top - btnSave.Height - lbtotal.Height - 80;
                    btNx.Top = Panel1.Top - btNx.Height - 50;
                    btPv.Top = Panel1.Top - btPv.Height - 50;
                    bnPrintAddr2x.Top = Panel1.Top - bnPrintAddr2x.Height - 50;
                    bnPrintAddr.Top = Panel1.Top - bnPrintAddr.Height - 50;
                    Button18.Top = Panel1.Top - Button18.Height - 50;
                    bnOrder.Top = Panel1.Top - bnOrder.Height - 50;
                    bnSeOrder.Top = Panel1.Top - bnSeOrder.Height -50;
                }
                else
                {
                    btnSave.Left = btNx.Left + btNx.Width + 10;
                    btnMap.Left = btnSave.Left + btnSave.Width + 20;
                    bnClose.Left = btnMap.Left + btnMap.Width;
                    bnSeOrder.Left = btnMap.Left;
                    bnOrder.Left = bnClose.Left;
                    btnSave.Top = Panel1.Top - btnSave.Height - 10;
                    btNx.Top = Panel1.Top - btNx.Height - 10;
                    btPv.Top = Panel1.Top - btPv.Height - 10;
                    bnPrintAddr2x.Top = Panel1.Top - bnPrintAddr2x.Height - 10;
                    bnPrintAddr.Top = Panel1.Top - bnPrintAddr.Height - 10;
                    Button18.Top = Panel1.Top - Button18.Height - 10;
                    bnOrder.Top = Panel1.Top - bnOrder.Height - 10;
                    bnSeOrder.Top = Panel1.Top - bnSeOrder.Height - 10;
                }
                // Same stacked fallback as in Load, for wide forms where the row still overlaps.
                if (this.Width > 1024 && bnSeOrder.Top < btnMap.Top + btnMap.Height)
                {
                    this.bnOrder.Top = Panel1.Top;
                    this.bnOrder.Left = bnClose.Left;
                    this.bnSeOrder.Top = bnOrder.Top + bnOrder.Height + 10;
                    this.bnSeOrder.Left = bnClose.Left;
                    btPv.Top = bnSeOrder.Top + bnSeOrder.Height + 10;
                    btPv.Left = bnClose.Left;

                    btNx.Top = btPv.Top + btPv.Height + 10;
                    btNx.Left = bnClose.Left;


                    btnSave.Top = Panel1.Top;
                    btnSave.Left = Button18.Left;

                    bnPrintAddr.Top = (btnSave.Top + btnSave.Height + 10);
                    bnPrintAddr.Left = btnSave.Left;

                    bnPrintAddr2x.Top = (bnPrintAddr.Top + bnPrintAddr.Height + 10);
                    bnPrintAddr2x.Left = btnSave.Left;

                    Button18.Top = (bnPrintAddr2x.Top + bnPrintAddr2x.Height + 10);
                    lbtotal.Top = Panel1.Top - lbtotal.Height;
                }

 
            
            }
        }

        /// <summary>
        /// Also the form's CancelButton, and it is called by AutoPhoneClose_Tick. It clears the
        /// shared name-edit flag and incoming phone number before closing.
        /// </summary>
        protected virtual void bnClose_Click(object sender, EventArgs e)
        {
            CommonBase.CNN.EditCustname = false;
            CommonBase.CNN.autoInPhoneNum = "";
            this.Close();
        }

        /// <summary>
        /// Polls phoneinfo for the typed phone and closes the form once its newest row has Status
        /// '1'. For example, "5551234" (7 characters) is checked, while "555123" or a form opened
        /// from the main menu switches the timer off instead.
        /// </summary>
        private void AutoPhoneClose_Tick(object sender, EventArgs e)
        {
            string strphone = txtPhone.Text.Trim();
            if (strphone.Trim().Length > 6&&FromMainMenu==false)
            {
                IDbConnection con = null;
                con = GlobalLib.InitDB(CNN.GetConnectionString());
                // Ordered by id descending so row 0 is the newest record for the phone.
                string strSql = @"select Status from phoneinfo  where PhoneNo ='" + strphone.Replace("'", "''") + "' order by id desc";
                System.Data.DataTable tb = new System.Data.DataTable();
                tb = GlobalLib.TableFill(con, strSql, null);
                con.Close();
                if (tb.Rows.Count > 0 && (tb.Rows[0]["Status"].ToString().Trim() == "1"))
                {
                    bnClose_Click(sender, e);
                }
            }
            else
                AutoPhoneClose.Enabled = false;
        }
    }
}
