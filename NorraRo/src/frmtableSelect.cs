/*
 * Shows the dine-in table map and turns a touch on a table into an order action. Load builds the
 * section buttons and table shapes once through initdatabase. Then loadNTable colours the shapes
 * from the unpaid orders in the database and fills tableOrders and tableLocked, which Table_Click
 * reads right after refreshing them. As a page of its own, the form hands the chosen order to
 * CNN.OrderForm, the split dialog, the order manager or the home menu, and hides itself. Shown
 * with ShowDialog, it only sets the public flags and closes. The timer repaints the map only while
 * CNN.TableAutoRefresh is true and the form is visible.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// The dine-in table map (CNN.TableForm): the tables of tablesetting drawn per table section,
    /// coloured by the unpaid order on each table. Picking a table starts or recalls its order on
    /// CNN.OrderForm; shown with ShowDialog it only records the choice in the public flags.
    /// </summary>
    public partial class frmtableSelect : Form
    {
        public bool MainLoadTable = false;      // opened as a page of its own: the order returns here
        public bool OrderLoadTable = false;     // opened from the order page to choose its table
        public bool ComeFromManageeOrder = false;
        public bool GotoTableAfterPay = false;
        public string strTableName = "";
        /// <summary>
        /// Guests entered for a new order; 0 when the prompt was cancelled, and then OpenOrder
        /// leaves the order page's own count alone.
        /// </summary>
        public int numPerson = 0;
        /// <summary>
        /// -1 when the chosen table has no unpaid order, which Table_Click turns into a new order.
        /// </summary>
        public int OrderID = -1;
        public bool isPayOrder = false;
        public bool isEditOrder = false;
        public bool isManageeOrder = false;
        public bool isNewOrder = false;
        public bool isSplitOrder = false;

        private Hashtable tableOrders = new Hashtable();   // TbID -> OrderID of its unpaid order
        private Hashtable tableLocked = new Hashtable();   // TbID of orders locked by another computer
        /// <summary>
        /// Set at the end of initdatabase, so Load does not rebuild the controls when initdatabase
        /// has already been called.
        /// </summary>
        private bool tablesBuilt = false;

        public frmtableSelect()
        {
            InitializeComponent();
        }

        private void frmtableSelect_Load(object sender, EventArgs e)
        {
            // Only as a page does the form cover the main window; a dialog keeps its designed size
            // and position.
            if (!Modal)
            {
                Top = 0;
                Left = 0;
                Width = CNN.WinFormWidth - 15;
                Height = CNN.WinFormHeight - 15;
            }
            rdEditOrder.Text = CNN.funcLang("Edit Order");
            rdPayOrder.Text = CNN.funcLang("Pay Order");
            rdSplitOrder.Text = CNN.funcLang("Split Order");
            btManageOrder.Text = CNN.funcLang("Manage Order");
            btRefresh.Text = CNN.funcLang("Refresh");
            // Reads Exit only in the one case where btClose_Click ends the program: a page, not
            // opened from the order, with the table map as the first page.
            btClose.Text = (!Modal && !OrderLoadTable && CNN.DefaultLoadPage == 2) ? CNN.funcLang("Exit") : CNN.funcLang("Close");
            if (!tablesBuilt) initdatabase();
            loadNTable();
        }

        private void frmtableSelect_Activated(object sender, EventArgs e)
        {
            // Refreshes the colours each time the form is activated, so coming back from another
            // page shows the current orders.
            loadNTable();
        }

        /// <summary>
        /// Builds one section button per table section and one shape per row of tablesetting.
        /// </summary>
        public void initdatabase()
        {
            // The shapes come from CNN.tbdatatable, so it is loaded first when empty; the section
            // buttons use CNN.tablesectiondatatable as it stands.
            if (CNN.tbdatatable.Rows.Count == 0) MainLib.loadTBtable();
            while (palSection.Controls.Count > 0) palSection.Controls[0].Dispose();
            while (palTable.Controls.Count > 0) palTable.Controls[0].Dispose();
            // Disposing a control removes it from its panel, so the two loops above end once the
            // panels are empty, and a second call rebuilds everything from scratch.
            foreach (DataRow dr in CNN.tablesectiondatatable.Rows)
            {
                Button bt = new Button();
                bt.Name = "btSection" + dr["roomid"].ToString();
                // The section id in Tag is what ShowSection compares with each shape's Tag, so
                // both must hold boxed ints.
                bt.Tag = Convert.ToInt32(dr["roomid"]);
                bt.Text = CNN.enLang ? dr["enname"].ToString() : dr["cnname"].ToString();
                bt.Size = new Size(140, 50);
                bt.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
                bt.BackColor = Color.BurlyWood;
                bt.Click += new EventHandler(btSection_Click);
                palSection.Controls.Add(bt);
            }
            int i = 0;
            foreach (DataRow dr in CNN.tbdatatable.Rows)
            {
                TableProperty mytable = new TableProperty();
                mytable.tableid = dr["TbID"].ToString();
                mytable.showname = dr["showname"].ToString();
                mytable.section = Convert.ToInt32(dr["section"]);
                mytable.x = Convert.ToInt32(dr["x"]);
                mytable.y = Convert.ToInt32(dr["y"]);
                mytable.size = new Size(Convert.ToInt32(dr["Width"]), Convert.ToInt32(dr["Height"]));
                mytable.Figuretype = Convert.ToInt32(dr["Figuretype"]);
                mytable.FontSize = Convert.ToSingle(dr["FontSize"]);
                NorraRo.PosControl.myTableShape shape = new NorraRo.PosControl.myTableShape();
                // i is the row's running position in tbdatatable. Table_Click and loadNTable find
                // a shape by its Name, taking that to be the table's TbID.
                CNN.SetMyButton(shape, mytable, i++);
                // Tag is set after SetMyButton so that it holds the section, which ShowSection
                // casts to int.
                shape.Tag = mytable.section;
                shape.Click += new EventHandler(Table_Click);
                palTable.Controls.Add(shape);
            }
            tablesBuilt = true;
            // With no sections, nothing is hidden and every shape stays visible; a shape whose
            // section has no button is hidden as soon as any section is shown.
            if (palSection.Controls.Count > 0) ShowSection((int)palSection.Controls[0].Tag);
        }

        private void ShowSection(int section)
        {
            // The chosen section's button turns dark orange and only that section's shapes stay
            // visible; for example, ShowSection(2) hides every shape whose Tag is not 2.
            foreach (Control c in palSection.Controls)
                c.BackColor = ((int)c.Tag == section) ? Color.DarkOrange : Color.BurlyWood;
            foreach (Control c in palTable.Controls)
                c.Visible = ((int)c.Tag == section);
        }

        private void btSection_Click(object sender, EventArgs e)
        {
            ShowSection((int)((Control)sender).Tag);
        }

        /// <summary>
        /// Reads the unpaid orders held on tables and colours each table: green free, salmon with
        /// an order, yellow once its check is printed, gray while another computer has it locked.
        /// </summary>
        public void loadNTable()
        {
            MyDBC mydbc = new MyDBC();
            DataTable dt = new DataTable();
            // Reads only rows still attached to a table (orderntable.status 0) whose orders are
            // not yet paid (paystatus 0).
            mydbc.TableFill(mydbc.Mysqlconn, "select orderntable.tbID, orders.OrderID, orders.locked, orders.isPrintChecked from orderntable, orders where orderntable.OrderID = orders.OrderID and orderntable.status = 0 and orders.paystatus = 0", ref dt);
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;

            // Both tables and all colours are reset first, so a table whose order was paid or
            // moved since the last call turns green again.
            tableOrders.Clear();
            tableLocked.Clear();
            // The cast requires every control in palTable to be a myTableShape, which holds
            // because initdatabase adds only shapes there.
            foreach (Control c in palTable.Controls)
                ((NorraRo.PosControl.myTableShape)c).FillColor = Color.LightGreen;
            foreach (DataRow dr in dt.Rows)
            {
                string tbid = dr["tbID"].ToString();
                int oid = Convert.ToInt32(dr["OrderID"]);
                // With two unpaid orders on one table, the later row overwrites the earlier one in
                // tableOrders.
                tableOrders[tbid] = oid;
                // An order counts as locked only when another computer holds it; orders this
                // computer locked itself are in gblLockOrderID and stay usable here.
                bool locked = CNN.GetBoolean(dr["locked"]) && !GlobalFunctions.gblLockOrderID.Contains(oid);
                if (locked) tableLocked[tbid] = true;
                // A tbID that matches no shape's Name gives null and is skipped.
                NorraRo.PosControl.myTableShape shape = palTable.Controls[tbid] as NorraRo.PosControl.myTableShape;
                if (shape != null)
                    shape.FillColor = locked ? Color.Gray : (CNN.GetBoolean(dr["isPrintChecked"]) ? Color.Yellow : Color.Salmon);
            }
        }

        private void Table_Click(object sender, EventArgs e)
        {
            string tbid = ((Control)sender).Name;
            // Re-reading first bases the decision on the current orders, not on whatever the last
            // refresh found.
            loadNTable();
            int oid = tableOrders.Contains(tbid) ? (int)tableOrders[tbid] : -1;
            // A table held by another computer is refused in every mode.
            if (tableLocked.Contains(tbid))
            {
                frmShowMess fshow = new frmShowMess("The order: " + oid.ToString() + " is locked by others  computer! ", 5);
                fshow.ShowDialog();
                fshow.Dispose();
                return;
            }
            if (OrderLoadTable)
            {
                // From the order page only the table of the order being edited changes.
                if (oid != -1 && oid != CNN.OrderForm.OrderID)
                {
                    // For example, while order 12 is being edited, a free table or order 12's own
                    // table is accepted, but a table holding order 30 gets this message.
                    frmShowMess fshow = new frmShowMess("The table " + tbid + " has an open order.", 5);
                    fshow.ShowDialog();
                    fshow.Dispose();
                    return;
                }
                strTableName = tbid;
                CNN.OrderForm.TablesID = tbid;
                CNN.OrderForm.EditSuatu = true;
                BackToOrder();
                return;
            }
            // All mode flags are cleared so a dialog caller sees exactly one of them set for this
            // click.
            isPayOrder = false;
            isEditOrder = false;
            isNewOrder = false;
            isSplitOrder = false;
            isManageeOrder = false;
            strTableName = tbid;
            OrderID = oid;
            // A free table always starts a new order, whatever radio button is checked; otherwise
            // the radio picks pay, split or, by default, edit. For example, table A3 holding order
            // 57 with Pay Order checked gives isPayOrder and OrderID 57.
            if (oid == -1) isNewOrder = true;
            else if (rdPayOrder.Checked) isPayOrder = true;
            else if (rdSplitOrder.Checked) isSplitOrder = true;
            else isEditOrder = true;
            if (isNewOrder) numPerson = AskGuests();
            OpenOrder();
        }

        /// <summary>
        /// The number of guests seated at a free table; 0 when the input is cancelled.
        /// </summary>
        private int AskGuests()
        {
            frmNumInput fnum = new frmNumInput();
            fnum.showTitle = CNN.funcLang("Number of Guests");
            fnum.IsShowDot = false;
            fnum.ShowDialog();
            int guests = 0;
            // Cancel leaves 0, and so does text that is not a whole number, since TryParse sets
            // guests to 0 when it fails.
            if (fnum.status) int.TryParse(fnum.value, out guests);
            fnum.Dispose();
            return guests;
        }

        /// <summary>
        /// Acts on the flags set by a table click: a dialog just closes; as a page the order is
        /// opened on CNN.OrderForm (or split).
        /// </summary>
        protected virtual void OpenOrder()
        {
            if (Modal)
            {
                // Setting DialogResult on a modal form closes it; the caller then reads
                // strTableName, OrderID and the mode flags.
                DialogResult = DialogResult.OK;
                return;
            }
            if (isSplitOrder)
            {
                CNN.ComeFromtable = true;
                frmSplitOrderMethod fsplit = new frmSplitOrderMethod(OrderID);
                fsplit.ShowDialog();
                fsplit.Dispose();
                // Splitting runs in its own dialog while the map stays shown, refreshed afterwards
                // to show what the split left on the tables.
                loadNTable();
                return;
            }
            // The shared order page is created again if it was closed, inside the same MDI parent
            // as this form.
            if (CNN.OrderForm.IsDisposed)
            {
                CNN.OrderForm = new frmSetOrder();
                CNN.OrderForm.MdiParent = MdiParent;
            }
            if (isNewOrder)
            {
                // A new table order must be dine-in or buffet; any other current order type is
                // replaced by dine-in.
                if (CNN.OrderType != GlobalConstants.ORDER_TYPE_DINE_IN && CNN.OrderType != GlobalConstants.ORDER_TYPE_BUFFET) CNN.OrderType = GlobalConstants.ORDER_TYPE_DINE_IN;
                CNN.OrderForm.NewOrder();
                CNN.OrderForm.TablesID = strTableName;
                // 0 guests leaves the order page's own number of persons untouched.
                if (numPerson > 0) CNN.OrderForm.numperson = numPerson;
            }
            else
            {
                CNN.OrderForm.OrderID = OrderID;
                CNN.OrderForm.isPayOrder = isPayOrder;
                CNN.OrderForm.isPayfromTablePage = true;
                CNN.OrderForm.ComeFromManageeOrder = false;
                CNN.OrderForm.ReLoad = true;
            }
            CNN.OrderForm.MainLoadTable = MainLoadTable;
            CNN.OrderForm.Show();
            CNN.OrderForm.Activate();
            CNN.OrderForm.BringToFront();
            // Turning off TableAutoRefresh stops the timer from querying while the map is hidden,
            // since tmRefresh_Tick needs it to be true.
            CNN.TableAutoRefresh = false;
            Hide();
        }

        private void BackToOrder()
        {
            // Cleared before leaving, so a later use of this form is not treated as picking a
            // table for the order unless the flag is set again.
            OrderLoadTable = false;
            if (Modal)
            {
                Close();
                return;
            }
            CNN.OrderForm.Show();
            CNN.OrderForm.Activate();
            CNN.OrderForm.BringToFront();
            CNN.TableAutoRefresh = false;
            Hide();
        }

        private void btManageOrder_Click(object sender, EventArgs e)
        {
            isManageeOrder = true;
            if (Modal)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            frmOpenOrder ManageeOrder = new frmOpenOrder();
            // With the NoHoldTable setting, the order manager is told it was opened from the table
            // map.
            if (CNN.boolConfig("NoHoldTable"))
                ManageeOrder.ComeFromTable = true;
            ManageeOrder.MdiParent = MdiParent;
            ManageeOrder.Show();
            CNN.TableAutoRefresh = false;
            Hide();
        }

        private void btRefresh_Click(object sender, EventArgs e)
        {
            loadNTable();
        }

        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            // Fires every five seconds (tmRefresh.Interval 5000) but queries only while
            // auto-refresh is on and the map is shown.
            if (CNN.TableAutoRefresh && Visible) loadNTable();
        }

        /// <summary>
        /// From the order page this goes back to it; as the first page (DefaultLoadPage 2) it ends
        /// the program; otherwise it returns to the home menu.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            if (Modal)
            {
                Close();
                return;
            }
            if (OrderLoadTable)
            {
                BackToOrder();
                return;
            }
            if (CNN.DefaultLoadPage == 2)
            {
                // When exiting needs the admin password, a failed login returns here and leaves
                // the program running on this page.
                if (CNN.boolConfig("ExitNeedAdminPassword"))
                {
                    CNN.isLogin = false;
                    if (!LoginLib.SuperLogin()) return;
                }
                CNN.ExitApp();
                return;
            }
            // Like the order page, the home menu is created again inside the same MDI parent when
            // it was closed.
            if (CNN.HomeForm.IsDisposed)
            {
                CNN.HomeForm = new frmMainMenu();
                CNN.HomeForm.MdiParent = MdiParent;
            }
            CNN.HomeForm.Show();
            CNN.HomeForm.Activate();
            CNN.HomeForm.BringToFront();
            CNN.TableAutoRefresh = false;
            Hide();
        }
    }
}
