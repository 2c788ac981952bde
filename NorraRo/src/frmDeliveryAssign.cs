/*
 * Lets staff assign the orders of a chosen business day to an employee and take them back. Load
 * sizes the layout, draws a radio button for each employee with no end date, fills orderTable and
 * InvoiceTable through initdatabase, and draws the unassigned orders (waiterID -1) in the top
 * panel. Picking an employee stores its id in WaiterID and draws that employee's orders in the
 * bottom panel. Clicking a top order writes WaiterID into it, clicking a bottom order writes -1,
 * and modify saves the change and redraws both panels from the shared orderTable. With the map box
 * ticked, the next order click opens a route map instead, and a calendar change reloads both
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using LanriRo;
using MySql.Data.MySqlClient;
using Common;
namespace NorraRo
{
    public partial class frmDeliveryAssign : Form
    {
        #region Init Parameters

        /// <summary>
        /// Palette picked by index when order buttons are coloured: 0 for unfinished orders and as
        /// text colour on void invoices, 1 for finished but unprinted orders, 2 as the back colour
        /// of orders with a void invoice, 4 for voided orders.
        /// </summary>
        public Color[] mycolors = { Color.GreenYellow, Color.Pink, Color.Blue,Color.Salmon,Color.DarkTurquoise };
        /// <summary>
        /// Back colour for orders whose paystatus is set, unless a void flag or void invoice takes
        /// precedence.
        /// </summary>
        public Color finishedcolor = Color.LightBlue;
        /// <summary>
        /// -1 means no employee is selected; it is also the waiterID that marks an order as
        /// unassigned. It is public so a caller can preselect an employee before Load, which then
        /// shows that name.
        /// </summary>
        public int WaiterID = -1;

        /// <summary>
        /// Orders of the selected day joined with their customer rows, keyed by OrderID; both
        /// panels are drawn from it and modify edits it in place.
        /// </summary>
        protected DataTable orderTable;
        /// <summary>
        /// Invoices with OpTag 1 for the same orders, used to detect voided invoices and to compute
        /// the totals shown on the buttons.
        /// </summary>
        protected DataTable InvoiceTable;
        protected DataTable IsvoidTable;

        /// <summary>
        /// One-based page numbers: PageNum for the unassigned panel, PageNum2 for the selected
        /// employee's panel.
        /// </summary>
        protected int PageNum = 1;
        protected int PageNum2 = 1;

        /// <summary>
        /// Font for the employee radio buttons drawn by addEMbtn.
        /// </summary>
        private Font WaiterFont = new Font("Arial", 12, FontStyle.Regular,
                GraphicsUnit.Point);


        #endregion
     
        public frmDeliveryAssign()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the extended style shown so that, when CNN.EnableDoubleBuffer is on, the window and
        /// its children paint composited, which cuts flicker while many buttons are rebuilt.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                if (CNN.EnableDoubleBuffer) param.ExStyle |= 0x02000000;// WS_EX_COMPOSITED     
                return param;
            }
        }

        /// <summary>
        /// Employee buttons carry the staff id as their Name, so parsing it gives the id. Rows.Find
        /// looks it up by the primary key of the employee table, loading that table first when it
        /// is empty. The bottom panel is then redrawn for that employee on the current PageNum2.
        /// </summary>
        private void Mybuton_click(object sender, EventArgs e)
        {
            this.WaiterID = int.Parse(((RadioButton)sender).Name);


            if (CNN.emdatatable.Rows.Count == 0) { MainLib.loadEMtable(); }
            DataRow dr = CNN.emdatatable.Rows.Find(WaiterID);
            if (dr != null)
            {
                this.lbWaiterName.Text = dr["fname"].ToString() + " " + dr["lname"].ToString();
            }
            ShowButt2(PageNum2);
        }
        /// <summary>
        /// Shows the selection: the checked button turns white, and one that loses the check goes
        /// back to light pink, the colour addEMbtn gives active staff.
        /// </summary>
        private void Mybuton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton mr = ((RadioButton)sender);
            if (mr.Checked)
            {
                mr.BackColor = Color.White;
            }
            else
            {
                mr.BackColor = Color.LightPink;
            }
        }


        /// <summary>
        /// Draws one employee radio button for view row i at draw slot index. Up to 18 staff use a
        /// fixed 95-pixel row step below a 20-pixel top offset. Beyond that, the step is shrunk so
        /// that all rows fit in the group box height.
        /// </summary>
        protected void addEMbtn(DataView dv, int i, int index)
        {
            int stride = 95;

            // The group box is resized from the form height, so Load must set the form height
            // before showembun runs.
            gbEmployee.Height = this.Height - 150;

            if (dv.Count > 18)
            {
                // (count + 2) / 3 is the number of three-button rows, rounded up. Example: box
                // height 600 with 20 staff gives 22 / 3 = 7 rows, 600 / 7 = 85, minus 1 is a step
                // of 84.
                stride = Convert.ToInt32(gbEmployee.Height / Convert.ToInt32((int)(dv.Count + 2) / 3)) - 1;

                gbEmployee.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                gbEmployee.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);

            }

            DataRowView dr = dv[i];
            // Column and row come from the draw counter index, not the view position i:
            // showembun draws the staff with id and role both 0 first, wherever it sorts.
            int xx = 5 + index % 3 * (105);
            // index/3 is integer division, so Math.Floor has no effect here; buttons run three per
            // row.
            int yy = 20 + Convert.ToInt32(Math.Floor(((double)(index / 3))) * stride);
            // For more than 18 staff the 20-pixel top offset is dropped so the shrunk rows fit.
            if (dv.Count > 18)
            {

                yy = Convert.ToInt32(Math.Floor(((double)(index / 3))) * stride);
            }
            int id = Convert.ToInt32(dr["staffid"]);
            int role = Convert.ToInt32(dr["role"]);
            string staffname = dr["fname"].ToString() + " " + dr["lname"].ToString();


            RadioButton mybutton = new RadioButton();

            // The id string becomes the button Name, which Mybuton_click parses back. Height is
            // the full step when shrunk and the step minus 5 (90) otherwise; i serves as tab
            // index.
            Globals.SetMyRadioButton(mybutton, id.ToString(),
                 staffname + Globals.CRLF + CNN.stafftypes[role],
                 xx, yy, 100, dv.Count > 18 ? stride : stride - 5, i, FlatStyle.Flat, WaiterFont);
            // A null end date marks active staff, shown light pink; staff with an end date are
            // shown gray.
            if (dr["enddate"] == System.DBNull.Value)
            {
                mybutton.BackColor = Color.LightPink;
            }
            else
            {
                mybutton.BackColor = Color.Gray;
            }

            gbEmployee.Controls.Add(mybutton);

            mybutton.Click += new EventHandler(Mybuton_click);
            mybutton.CheckedChanged += new EventHandler(Mybuton_CheckedChanged);
        }


        /// <summary>
        /// Rebuilds the employee buttons from the staff table, sorted by Fname and restricted by
        /// the given row filter. The first loop finds the staff row with id 0 and role 0 and draws
        /// it in slot 0. The second loop draws every other row in sort order, skipping that view
        /// position n.
        /// </summary>
        protected void showembun(string filter)
        {

            if (CNN.emdatatable.Rows.Count == 0) { MainLib.loadEMtable(); }
            DataView dv = new DataView(CNN.emdatatable, "", "Fname", DataViewRowState.CurrentRows);


            int i = 0;

            dv.RowFilter = filter;

            // Old buttons are removed first, so repeated calls do not stack controls.
            gbEmployee.Controls.Clear();
            // -1 means no id-0/role-0 row was found, so the second loop skips nothing.
            int n = -1;
            int index = 0;
            for (i = 0; i <= dv.Count - 1; i++)
            {
                DataRowView dr = dv[i];
                int id = Convert.ToInt32(dr["staffID"]);
                int role = Convert.ToInt32(dr["role"]);

                if ((role == 0) && (id == 0))
                {

                    n = i;
                    addEMbtn(dv, i, index);
                    index++;
                    break;
                }
            }

            for (i = 0; i <= dv.Count - 1; i++)
            {
                if (n == i) { }
                else
                {
                    addEMbtn(dv, i, index);
                    index++;

                }

            }

        }

        /// <summary>
        /// Fits the form to the configured window size and lays out the controls. It then draws the
        /// employees, loads the day's orders and shows page PageNum of unassigned orders before
        /// translating the captions.
        /// </summary>
        private void frmDeliveryAssign_Load(object sender, EventArgs e)
        {
            this.Width = CNN.WinFormWidth - 10;
            this.Height = CNN.WinFormHeight - 10;

            // The Close and top paging buttons are pinned 20 pixels from the right edge.
            btClose.Left = this.Width - btClose.Width - 20;
            btnPrevPage.Left = this.Width - btnPrevPage.Width - 20;
            bnNextPage.Left = this.Width - bnNextPage.Width - 20;

            // Each order panel takes the width left after the employee box, a paging button and a
            // margin. Example: form width 1014 gives 1014 - 320 - 80 - 45 = 569.
            PalOrderList.Width = this.Width - gbEmployee.Width - btnPrevPage.Width - 45;
            // Both order panels share the height left by the map checkbox row, split in half.
            PalOrderList.Height = System.Convert.ToInt32((this.Height - chMap.Height) / 2);

            // Wide screens get 20 more pixels of margin, matching the wider 210-pixel order
            // buttons in ShowButt and ShowButt2.
            if (CNN.WinFormWidth > 1590)
                PalOrderList.Width = this.Width - gbEmployee.Width - btnPrevPage.Width - 65;
            btPrevPage.Left = btnPrevPage.Left;
            btNextPage.Left = bnNextPage.Left;
            PalOrderList2.Width = PalOrderList.Width;
            chMap.Left = btClose.Left - chMap.Width - 10;
            PalOrderList2.Height = PalOrderList.Height;

            // The checkbox row, employee caption and name label sit just below the top panel, and
            // the bottom panel starts just below that row.
            chMap.Top = PalOrderList.Top + PalOrderList.Height + 5;
            label1.Top = chMap.Top;
            lbWaiterName.Top = chMap.Top;
            PalOrderList2.Top = chMap.Top + chMap.Height + 5;

            lbWaiterName.Text = CNN.funcLang("Please Select employee  !");
            if (WaiterID != -1)
            {
                if (CNN.emdatatable.Rows.Count == 0) { MainLib.loadEMtable(); }
                DataRow dr = CNN.emdatatable.Rows.Find(WaiterID);
                if (dr != null)
                {
                    this.lbWaiterName.Text = dr["fname"].ToString() + " " + dr["lname"].ToString();
                }
            }

            // The row filter shows only staff with no end date.
            showembun(genstr());

            // orderTable must be filled before ShowButt, which returns without drawing while the
            // table is null.
            initdatabase();
            ShowButt(PageNum);
            setlang();
        }

        /// <summary>
        /// Returns the employee row filter used by Load: only rows whose enddate is null.
        /// </summary>
        private string genstr()
        {

            string tmpstr;

            tmpstr = "   enddate is null";

            return tmpstr;
        }


        /// <summary>
        /// Disposes the form right after closing it, releasing the buttons built at run time.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }


        /// <summary>
        /// Replaces the fixed captions with text from CNN.funcLang, the same lookup used for the
        /// prompt in Load.
        /// </summary>
        private void setlang()
        {
            btClose.Text = CNN.funcLang("Close");
            btnPrevPage.Text = CNN.funcLang("Prev Page");
            bnNextPage.Text = CNN.funcLang("Next Page");

            btPrevPage.Text = CNN.funcLang("Prev Page");
            btNextPage.Text = CNN.funcLang("Next Page");

            gbEmployee.Text = CNN.funcLang("Employee List");
            PalOrderList.Text = CNN.funcLang("Order List ( Click to Assign )");
            PalOrderList2.Text = CNN.funcLang("Order List ( Click to Remove Assign )");

        }

        /// <summary>
        /// Builds the SQL WHERE condition for the day picked in the calendar (its SelectionEnd). If
        /// that is the server's current date, the shared today filter from GlobalFunctions is used.
        /// Otherwise it is a window from CNN.iStartHour on that day to the same hour on the next
        /// day. Both forms also require OrderType 0 and a customer id other than 0.
        /// </summary>
        private string filter()
        {

            string tmpfilter;
            int h = CNN.iStartHour;
            DateTime dt2 = MainLib.GetServerDateTime();
            DateTime dt1 = mc1.SelectionEnd;

            if (dt2.Date == dt1.Date)
            {


                tmpfilter = GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders();
                return tmpfilter + " and OrderType=0     and customer.customerid <>0";
            }
            else
            {
                // Year, month and day are written without zero padding. Example: start hour 4 on
                // day Y-M-D gives "timstamp>='Y-M-D 4:00:00'" and an upper bound at 4:00:00 on the
                // next day, so orders placed after midnight still count for the selected day.
                tmpfilter = "timstamp>='" + dt1.Year.ToString() + "-" + dt1.Month.ToString() + "-" + dt1.Day.ToString() + " " + h
                            + ":00:00' and  timstamp<' " + dt1.AddDays(1).Year.ToString()
                            + "-" + dt1.AddDays(1).Month.ToString() + "-" + dt1.AddDays(1).Day.ToString() + " " + h + ":00:00' ";
                return tmpfilter + " and OrderType=0     and customer.customerid <>0";
            }

        }


        /// <summary>
        /// Loads the day's orders, each joined with its customer, sorted by TodaysID and then
        /// OrderID. It then loads the OpTag 1 invoices of those same orders, using the same filter
        /// in a subquery. Each call refills both tables, and the connection is closed and disposed
        /// after use.
        /// </summary>
        protected void initdatabase()
        {
            MyDBC db;
            string sqlstr;
            db = new MyDBC();

            sqlstr = "SELECT orders.*, customer.*  FROM  orders LEFT JOIN customer  ON orders.customerid= customer.customerid where " +
                 filter() + " order by orders.TodaysID,orders.OrderID";
            db.TableFill(db.Mysqlconn, sqlstr, ref orderTable);
            // The OrderID key lets modify and the click handlers select one order by id.
            this.orderTable.PrimaryKey = new DataColumn[] { orderTable.Columns["OrderID"] };


            sqlstr = "select invoice.*   from invoice  where  OpTag = 1 and OrderID in (SELECT OrderID FROM  orders  LEFT JOIN customer  ON orders.customerid= customer.customerid  where  " +
                 filter() + ") ";
            db.TableFill(db.Mysqlconn, sqlstr, ref InvoiceTable);
            db.Mysqlconn.Close();
            db.Mysqlconn.Dispose();
            db = null;
        }

        /// <summary>
        /// Draws one page of unassigned orders (waiterID -1) as buttons in the top panel and
        /// enables Prev and Next to match. Three rows of buttons make up a page.
        /// </summary>
        protected void ShowButt(int pagenum)
        {

            if (orderTable == null) { return; }


            DataRow[] foundrows;
            int stride = 138;

            if (CNN.WinFormWidth > 1590)
                stride = 210;

            foundrows = orderTable.Select(" waiterID = -1 ");

            // Integer division gives the buttons per row and spreads the leftover width as a gap.
            // Example: width 560 and stride 138 give 546 / 138 = 3 per row and a gap of (546 -
            // 414) / 3 = 44. Height 325 gives a button height of 101, so 9 orders make a page.
            int num_per_line = Convert.ToInt32((PalOrderList.Width - 14) / stride);
            int xi = Convert.ToInt32((PalOrderList.Width - 14 - stride * num_per_line) / num_per_line);
            int num_line = Convert.ToInt32((PalOrderList.Height - 20) / 3);
            int num_per_page = 3 * num_per_line;



            // Pages are one-based: with 9 per page, page 2 covers rows 9 to 17, clamped below to
            // the last row.
            int starti = (pagenum - 1) * num_per_page;


            int endi;
            int tmp = foundrows.Length;
            endi = pagenum * num_per_page - 1;
            // Next is enabled only when rows exist beyond this page's last slot. Example: 12
            // orders on page 1 (last slot 8) enable it; on page 2 (last slot 17) they do not.
            if (tmp > num_per_page && tmp > endi)
            {
                bnNextPage.Enabled = true;
            }
            else
            {
                bnNextPage.Enabled = false;
            }
            if (endi > tmp - 1)
            {
                endi = tmp - 1;
            }
            if (pagenum > 1)
            {
                btnPrevPage.Enabled = true;
            }
            else
            {
                btnPrevPage.Enabled = false;
            }

            int k = 0;
            // Earlier order buttons are removed before the page is redrawn.
            PalOrderList.Controls.Clear();
            int x;
            int y;

            double totalamount;
            for (int i = starti; i <= endi; i++)
            {
                // Button k of the page goes to column k % per-row and row k / per-row, one button
                // height plus 1 apart. Example: k = 4 with 3 per row gives x = 7 + 1 * 182 and y =
                // 20 + 1 * 102.
                x = 7 + (k % num_per_line) * (stride + xi);
                y = 20 + Convert.ToInt32(Math.Floor(k / (double)num_per_line) * (num_line + 1));
                DataRow dr = foundrows[i];

                int orderid = Convert.ToInt32(dr["orderid"]);
                int todaysid = Convert.ToInt32(dr["todaysid"]);
                bool voidflag = CNN.GetBoolean(dr["orderisvoid"]);
                string ass = string.Empty;
                string buttoninfo, adress;
                DataRow[] rows;
                // When the order has voided invoices, rows keeps only those and marks the order.
                // Otherwise rows holds all of its invoices. Either set is what CNN.tamount
                // receives for the total.
                rows = InvoiceTable.Select("OrderID=" + orderid + " and voidflag='1'");
                bool hasinvoicevoid = false;
                if (rows.Length > 0)
                {
                    hasinvoicevoid = true;
                }
                else
                {
                    rows = InvoiceTable.Select("OrderID=" + orderid);
                    hasinvoicevoid = false;
                }
                int ordertype = Convert.ToInt32(dr["ordertype"]);
                // The "(No Assign)" note is added to takeout orders only while the employee with
                // id 0 is selected.
                if (ordertype == (int)EnumOrderType.TAKEOUT && this.WaiterID == 0) ass = "(No Assign)";

                string tmpcustomerid = dr["customerid"].ToString().Trim();

                // An order with no joined customer has an empty customerid and is treated as -1,
                // so it shows no address.
                tmpcustomerid = tmpcustomerid.Length == 0 ? "-1" : tmpcustomerid;

                if (ordertype == (int)EnumOrderType.SEATED)
                {
                    adress = dr["tables"].ToString() + "  [" + dr["numPerson"] + "]";
                }
                else if (Convert.ToInt32(tmpcustomerid) == -1)
                {
                    adress = string.Empty;
                }
                else
                {
                    adress = dr["phone1"].ToString() + Globals.CRLF + dr["Street"].ToString() + Globals.CRLF + dr["Name"].ToString();
                }


                // With the ShowDeliveryChargeInOrderList option set, a takeout order with a
                // delivery charge over 0.01 has that charge put on the line above its address.
                if (ordertype == (int)EnumOrderType.TAKEOUT && Convert.ToDouble(dr["dcharge"]) > 0.01 && CNN.boolConfig("ShowDeliveryChargeInOrderList"))
                {
                    adress = "(dcharge:" + string.Format("{0:$0.00}", Convert.ToDouble(dr["dcharge"])) + ")" + Globals.CRLF + adress;
                }

                totalamount = CNN.tamount(dr, rows);
                int indextmp = Convert.ToInt32(dr["OrderType"]);
                // OrderType indexes the English or Chinese order-type names, chosen by CNN.enLang.
                string typetmp = CNN.enLang == true ? CNN.OrdertypesEn[indextmp] : CNN.OrdertypesCn[indextmp];

                string stm = Convert.ToDateTime(dr["timstamp"]).ToShortTimeString();
                buttoninfo = stm + "     " + typetmp + Globals.CRLF + "[#" + todaysid + "] " + string.Format("{0:$0.00}", totalamount) + Globals.CRLF + adress + Globals.CRLF + ass;

                // The button shows the time and order type, then today's number with the total and
                // the paid amount in parentheses, then the address lines and the assignment note.
                buttoninfo = stm + "     " + typetmp + Globals.CRLF + "[#" + todaysid + "] " +
                    string.Format("{0:$0.00}", totalamount) + "(" + string.Format("{0:0.00}", Convert.ToDouble(dr["paidamount"])) + ")" + Globals.CRLF
                    + adress + Globals.CRLF + ass;

                adress = string.Empty;

                System.Windows.Forms.Button mybutton = new System.Windows.Forms.Button();

                bool finished = CNN.GetBoolean(dr["paystatus"]);// check payment


                // When OrderColorForDeliFeeNotZero is set, takeout orders with a delivery charge
                // pass that named colour to SetMyButton.
                if (ordertype == (int)EnumOrderType.TAKEOUT && Convert.ToDouble(dr["dcharge"]) > 0.01 && CNN.config("OrderColorForDeliFeeNotZero") != "")
                {
                    Color tmpcolor = Color.FromName(CNN.config("OrderColorForDeliFeeNotZero"));
                    Globals.SetMyButton(mybutton, orderid.ToString(), buttoninfo, x, y, stride, num_line, k, FlatStyle.Flat, tmpcolor);
                }
                else
                {
                    Globals.SetMyButton(mybutton, orderid.ToString(), buttoninfo, x, y, stride, num_line, k, FlatStyle.Flat);
                }


                // Colour precedence: a voided invoice first, then a voided order, then paid orders
                // in finishedcolor, and unpaid ones coloured by setcolor.
                if (hasinvoicevoid)
                {
                    mybutton.BackColor = mycolors[2];
                    mybutton.ForeColor = mycolors[0];
                }
                else if (voidflag)
                {
                    mybutton.BackColor = mycolors[4];
                }
                else
                {
                    if (!finished)
                    {
                        this.setcolor(mybutton, dr);
                    }
                    else
                    {
                        mybutton.BackColor = finishedcolor;
                    }
                }
                mybutton.Font = new Font("Arial", 9.5F, FontStyle.Regular,
                GraphicsUnit.Point);

                PalOrderList.Controls.Add(mybutton);

                // The order id is the button Name; clicking in this panel assigns the order, and
                // hovering shows its details.
                mybutton.Click += new EventHandler(Mybuton2_click);
                mybutton.MouseHover += Mybuton_MouseHover;
                mybutton.MouseLeave += Mybuton_MouseLeave;

                k = k + 1;
            }
        }
        /// <summary>
        /// Mirrors ShowButt for the bottom panel: it draws the orders whose waiterID equals the
        /// selected employee and drives btPrevPage and btNextPage. Nothing is drawn while no
        /// employee is selected.
        /// </summary>
        protected void ShowButt2(int pagenum)
        {

            if (orderTable == null) { return; }

            if (this.WaiterID == -1)
            {
                return;
            }
            DataRow[] foundrows;
            int stride = 138;

            if (CNN.WinFormWidth > 1590)
                stride = 210;

            // The filter is built from WaiterID, so this panel lists only the selected employee's
            // orders.
            foundrows = orderTable.Select(" waiterID = " + this.WaiterID.ToString());

            int num_per_line = Convert.ToInt32((PalOrderList2.Width - 14) / stride);
            int xi = Convert.ToInt32((PalOrderList2.Width - 14 - stride * num_per_line) / num_per_line);
            int num_line = Convert.ToInt32((PalOrderList2.Height - 20) / 3);
            int num_per_page = 3 * num_per_line;



            int starti = (pagenum - 1) * num_per_page;


            int endi;
            int tmp = foundrows.Length;
            endi = pagenum * num_per_page - 1;
            if (tmp > num_per_page && tmp > endi)
            {
                btNextPage.Enabled = true;
            }
            else
            {
                btNextPage.Enabled = false;
            }
            if (endi > tmp - 1)
            {
                endi = tmp - 1;
            }
            if (pagenum > 1)
            {
                btPrevPage.Enabled = true;
            }
            else
            {
                btPrevPage.Enabled = false;
            }

            int k = 0;
            // Only this panel's buttons are cleared; the top panel is untouched.
            PalOrderList2.Controls.Clear();
            int x;
            int y;

            double totalamount;
            for (int ii = starti; ii <= endi; ii++)
            {
                x = 7 + (k % num_per_line) * (stride + xi);
                y = 20 + Convert.ToInt32(Math.Floor(k / (double)num_per_line) * (num_line + 1));
                DataRow dr = foundrows[ii];

                int orderid = Convert.ToInt32(dr["orderid"]);
                int todaysid = Convert.ToInt32(dr["todaysid"]);
                bool voidflag = CNN.GetBoolean(dr["orderisvoid"]);
                string ass = string.Empty;
                string buttoninfo, adress;
                DataRow[] rows;
                rows = InvoiceTable.Select("OrderID=" + orderid + " and voidflag='1'");
                bool hasinvoicevoid = false;
                if (rows.Length > 0)
                {
                    hasinvoicevoid = true;
                }
                else
                {
                    rows = InvoiceTable.Select("OrderID=" + orderid);
                    hasinvoicevoid = false;
                }
                int ordertype = Convert.ToInt32(dr["ordertype"]);
                if (ordertype == (int)EnumOrderType.TAKEOUT && this.WaiterID == 0) ass = "(No Assign)";

                string tmpcustomerid = dr["customerid"].ToString().Trim();

                tmpcustomerid = tmpcustomerid.Length == 0 ? "-1" : tmpcustomerid;

                if (ordertype == (int)EnumOrderType.SEATED)
                {
                    adress = dr["tables"].ToString() + "  [" + dr["numPerson"] + "]";
                }
                else if (Convert.ToInt32(tmpcustomerid) == -1)
                {
                    adress = string.Empty;
                }
                else
                {
                    adress = dr["phone1"].ToString() + Globals.CRLF + dr["Street"].ToString() + Globals.CRLF + dr["Name"].ToString();
                }


                if (ordertype == (int)EnumOrderType.TAKEOUT && Convert.ToDouble(dr["dcharge"]) > 0.01 && CNN.boolConfig("ShowDeliveryChargeInOrderList"))
                {
                    adress = "(dcharge:" + string.Format("{0:$0.00}", Convert.ToDouble(dr["dcharge"])) + ")" + Globals.CRLF + adress;
                }

                totalamount = CNN.tamount(dr, rows);
                int indextmp = Convert.ToInt32(dr["OrderType"]);
                string typetmp = CNN.enLang == true ? CNN.OrdertypesEn[indextmp] : CNN.OrdertypesCn[indextmp];

                string stm = Convert.ToDateTime(dr["timstamp"]).ToShortTimeString();
                buttoninfo = stm + "     " + typetmp + Globals.CRLF + "[#" + todaysid + "] " + string.Format("{0:$0.00}", totalamount) + Globals.CRLF + adress + Globals.CRLF + ass;

                buttoninfo = stm + "     " + typetmp + Globals.CRLF + "[#" + todaysid + "] " +
                    string.Format("{0:$0.00}", totalamount) + "(" + string.Format("{0:0.00}", Convert.ToDouble(dr["paidamount"])) + ")" + Globals.CRLF
                    + adress + Globals.CRLF + ass;

                adress = string.Empty;

                System.Windows.Forms.Button mybutton = new System.Windows.Forms.Button();

                bool finished = CNN.GetBoolean(dr["paystatus"]);// check payment


                if (ordertype == (int)EnumOrderType.TAKEOUT && Convert.ToDouble(dr["dcharge"]) > 0.01 && CNN.config("OrderColorForDeliFeeNotZero") != "")
                {
                    Color tmpcolor = Color.FromName(CNN.config("OrderColorForDeliFeeNotZero"));
                    Globals.SetMyButton(mybutton, orderid.ToString(), buttoninfo, x, y, stride, num_line, k, FlatStyle.Flat, tmpcolor);
                }
                else
                {
                    Globals.SetMyButton(mybutton, orderid.ToString(), buttoninfo, x, y, stride, num_line, k, FlatStyle.Flat);
                }


                if (hasinvoicevoid)
                {
                    mybutton.BackColor = mycolors[2];
                    mybutton.ForeColor = mycolors[0];
                }
                else if (voidflag)
                {
                    mybutton.BackColor = mycolors[4];
                }
                else
                {
                    if (!finished)
                    {
                        this.setcolor(mybutton, dr);
                    }
                    else
                    {
                        mybutton.BackColor = finishedcolor;
                    }
                }
                mybutton.Font = new Font("Arial", 9.5F, FontStyle.Regular,
                GraphicsUnit.Point);

                PalOrderList2.Controls.Add(mybutton);

                // Clicking a button here removes the assignment, and hovering shows the details in
                // the second info label.
                mybutton.Click += new EventHandler(Mybuton3_click);
                mybutton.MouseHover += Mybuton3_MouseHover;
                mybutton.MouseLeave += Mybuton3_MouseLeave;

                k = k + 1;
            }
        }
        /// <summary>
        /// Colours an unpaid order by its state: finished and print-checked gives chocolate,
        /// finished but not print-checked gives mycolors[1], and not finished gives mycolors[0].
        /// </summary>
        protected void setcolor(System.Windows.Forms.Button mybutton, DataRow myDataRow)
        {
            bool IsPrintChecked = CNN.GetBoolean(myDataRow["IsPrintChecked"]);
            if (CNN.GetBoolean(myDataRow["finished"]))
            {
                if (IsPrintChecked)
                {
                    mybutton.BackColor = Color.Chocolate;
                }
                else
                {


                    mybutton.BackColor = mycolors[1];
                }
            }
            else
            {
                mybutton.BackColor = mycolors[0];
            }
        }
        /// <summary>
        /// Fills the hidden info label with the order's details and shows it next to the hovered
        /// button in the top panel. Making the panel its parent puts the label in the same
        /// coordinates as the button's Location.
        /// </summary>
        public void Mybuton_MouseHover(object sender, EventArgs e)
        {


            int orderID = int.Parse(((System.Windows.Forms.Button)sender).Name);

            lbOrderInfo.Text = this.GetOrderDetailString(orderID);
            lbOrderInfo.Parent = this.PalOrderList;
            lbOrderInfo.BringToFront();
            Point point;
            point = ((System.Windows.Forms.Button)sender).Location;
            // The label goes 80 pixels right of the button unless it would pass the panel edge;
            // then it moves to the left. Example: panel width 560, label width 232, button at X
            // 371: 371 + 80 + 232 = 683 > 560, so Left = 371 - 232 + 40 = 179.
            if (point.X + 80 + lbOrderInfo.Width > PalOrderList.Size.Width)
            {
                lbOrderInfo.Left = point.X - lbOrderInfo.Width + 40;
            }
            else
            {
                lbOrderInfo.Left = point.X + 80;
            }

            // The same rule applies vertically: 50 pixels below the button, or above it when the
            // label would pass the panel bottom.
            if (point.Y + 50 + lbOrderInfo.Height > PalOrderList.Size.Height)
            {
                lbOrderInfo.Top = point.Y - lbOrderInfo.Height + 46;
            }
            else
            {
                lbOrderInfo.Top = point.Y + 50;
            }
            lbOrderInfo.Visible = true;


        }

        /// <summary>
        /// Clearing and hiding the label when the pointer leaves keeps only one order's details on
        /// screen.
        /// </summary>
        public void Mybuton_MouseLeave(object sender, EventArgs e)
        {
            lbOrderInfo.Text = string.Empty;
            lbOrderInfo.Visible = false;
        }

        /// <summary>
        /// Same placement as Mybuton_MouseHover, using the bottom panel and its own info label.
        /// </summary>
        public void Mybuton3_MouseHover(object sender, EventArgs e)
        {


            int orderID = int.Parse(((System.Windows.Forms.Button)sender).Name);

            lbOrderInfo2.Text = this.GetOrderDetailString(orderID);
            lbOrderInfo2.Parent = this.PalOrderList2;
            lbOrderInfo2.BringToFront();
            Point point;
            point = ((System.Windows.Forms.Button)sender).Location;
            if (point.X + 80 + lbOrderInfo2.Width > PalOrderList2.Size.Width)
            {
                lbOrderInfo2.Left = point.X - lbOrderInfo2.Width + 40;
            }
            else
            {
                lbOrderInfo2.Left = point.X + 80;
            }

            if (point.Y + 50 + lbOrderInfo2.Height > PalOrderList2.Size.Height)
            {
                lbOrderInfo2.Top = point.Y - lbOrderInfo2.Height + 46;
            }
            else
            {
                lbOrderInfo2.Top = point.Y + 50;
            }
            lbOrderInfo2.Visible = true;


        }

        public void Mybuton3_MouseLeave(object sender, EventArgs e)
        {
            lbOrderInfo2.Text = string.Empty;
            lbOrderInfo2.Visible = false;
        }

        /// <summary>
        /// Builds the hover text: a heading with the order's TodaysID, then one line per detail row
        /// not marked deleted, made of quantity, the dish description from CNN.get_DishDesc, " x "
        /// and the dish name. The order row is read straight from the database, not from
        /// orderTable.
        /// </summary>
        private string GetOrderDetailString(int OrderID)
        {
            string returnstr = string.Empty;
            string tmpstring;
            MyDBC db;
            DataTable myOrderDetailTable = new DataTable();
            DataTable myOrderTable = new DataTable();
            String myFilter = "";

            tmpstring = "select orders.*  from  orders where OrderID=" + OrderID;
            db = new MyDBC();

            db.TableFill(db.Mysqlconn, tmpstring, ref myOrderTable);
            db.Mysqlconn.Close();
            db.Mysqlconn.Dispose();
            db = null;

            string dishName = "";
            CNN.GetOrderDetailInfo(OrderID, ref myOrderDetailTable);
            returnstr = "Order #: " + Convert.ToString(myOrderTable.Rows[0]["TodaysID"]) + "\r\n";
            foreach (DataRow myDetailRow in myOrderDetailTable.Rows)
            {
                if (!CNN.GetBoolean(myDetailRow["deleted"]))
                {


                    CNN.getDishName(Convert.ToString(myDetailRow["DishID"]), ref dishName);
                    myFilter = CNN.get_DishDesc(Convert.ToString(myDetailRow["DishID"]));
                    returnstr = returnstr + Convert.ToString(myDetailRow["quantity"]) + myFilter + " x " + dishName + "\r\n";
                }
            }
            // The height is set on lbOrderInfo from the count of all detail rows, deleted ones
            // included, with a floor for short orders. Example: 1 row gives 20 * 3 = 60 and 5 rows
            // give 100.
            int i = myOrderDetailTable.Rows.Count;
            if (i < 3)
            {
                lbOrderInfo.Height = 20 * (i + 2);
            }
            else
            {
                lbOrderInfo.Height = 20 * i;
            }
            myOrderTable.Dispose();
            myOrderDetailTable.Dispose();
            return returnstr;
        }

        /// <summary>
        /// Handles a click on an unassigned order. With the map box ticked it opens a route map for
        /// this order's address and all unassigned orders. Otherwise it assigns the order to the
        /// selected employee, or asks for an employee if none is selected.
        /// </summary>
        private void Mybuton2_click(object sender, EventArgs e)
        {

            int orderid = int.Parse(((Button)sender).Name);

            if (chMap.Checked)
            {
                // The box is cleared first, so it only turns the next click into a map request.
                chMap.Checked = false;

                DataRow[] mytableRow = orderTable.Select("OrderID=" + orderid);

                DataRow dr = mytableRow[0];

                // The address is built as street, city, zip from the clicked order's joined
                // customer columns.
                string addressstring = dr["street"] + "," + dr["city"] + "," + dr["zip"];
                DataRow[] delidatarow = orderTable.Select(" waiterID = -1");
                if (delidatarow.Length > 0)
                {
                    // A MapRouter setting of "2" selects the MapQuest dialog; any other value uses
                    // GoogleMap. No map opens when there are no unassigned orders.
                    if (CNN.config("MapRouter") == "2")
                    {
                        MapQuest mymap = new MapQuest(addressstring, delidatarow);
                        mymap.ShowDialog();
                        mymap.Dispose();
                    }
                    else
                    {
                        GoogleMap mymap = new GoogleMap(addressstring, delidatarow);
                        mymap.ShowDialog();
                        mymap.Dispose();
                    }
                }
            }
            else
            {
                if (this.WaiterID != -1)
                {
                    this.modify(orderid, this.WaiterID);
                }else{
                    frmShowMess form_mess = new frmShowMess(CNN.funcLang("Please Select employee  !"), 3);
                    form_mess.ShowDialog();
                    form_mess.Dispose();
                }
                    

            }

        }

        /// <summary>
        /// Handles a click on one of the selected employee's orders. With the map box ticked it
        /// maps that employee's orders from the clicked order's address; otherwise it sets the
        /// order back to unassigned (-1).
        /// </summary>
        private void Mybuton3_click(object sender, EventArgs e)
        {


            int orderid = int.Parse(((Button)sender).Name);
            if (chMap.Checked)
            {
                chMap.Checked = false;

                DataRow[] mytableRow = orderTable.Select("OrderID=" + orderid);
                DataRow dr = mytableRow[0];
                string addressstring = dr["street"] + "," + dr["city"] + "," + dr["zip"];
                DataRow[] delidatarow = orderTable.Select(" waiterID = " + this.WaiterID.ToString());
                if (delidatarow.Length > 0)
                {
                    if (CNN.config("MapRouter") == "2")
                    {
                        MapQuest mymap = new MapQuest(addressstring, delidatarow);
                        mymap.ShowDialog();
                        mymap.Dispose();
                    }
                    else
                    {
                        GoogleMap mymap = new GoogleMap(addressstring, delidatarow);
                        mymap.ShowDialog();
                        mymap.Dispose();
                    }
                }
            }
            else
            {
                this.modify(orderid, -1);
            }
        }

        /// <summary>
        /// Sets the order's WaiterID both in orderTable and in the database, then redraws both
        /// panels from the edited table without reloading. The in-memory edit is what moves the
        /// button from one panel to the other.
        /// </summary>
        protected void modify(int OrderID, int serverid)
        {
            DataRow dr;
            DataRow[] mytableRow = orderTable.Select("OrderID=" + OrderID);

            dr = mytableRow[0];

            dr["WaiterID"] = serverid;

            string sqlString;
            MyDBC db;

            // Setting TimStamp to itself puts it in the SET list; in MySQL a column named there
            // keeps the given value instead of any automatic on-update timestamp, so the order
            // stays in the same time window that filter() selects.
            sqlString = "update  orders set WaiterID =" + serverid + ",TimStamp = TimStamp where OrderID=" + OrderID;

            db = new MyDBC();
            db.UpdateDB(db.Mysqlconn, sqlString, null);
            db.Mysqlconn.Close();
            db.Mysqlconn.Dispose();
            db = null;

            ShowButt(PageNum);
            this.ShowButt2(this.PageNum2);
        }





        /// <summary>
        /// Paging only moves the page number and redraws. ShowButt enables and disables the
        /// buttons, which keeps clicks from going below page 1 or past the last order.
        /// </summary>
        private void bnNextPage_Click(object sender, EventArgs e)
        {
            PageNum = PageNum + 1;
            ShowButt(PageNum);
        }

        private void btnPrevPage_Click(object sender, EventArgs e)
        {

            PageNum = PageNum - 1;
            ShowButt(PageNum);
        }
        /// <summary>
        /// Same as the top paging handlers, for the bottom panel and PageNum2.
        /// </summary>
        private void btPrevPage_Click(object sender, System.EventArgs e)
        {

            PageNum2 = PageNum2 - 1;
            ShowButt2(PageNum2);
        }

        private void btNextPage_Click(object sender, System.EventArgs e)
        {
            PageNum2 = PageNum2 + 1;
            ShowButt2(PageNum2);
        }
        private void mc1_DateChanged(object sender, DateRangeEventArgs e)
        {
            // A new date gives a new filter(), so both tables are loaded again before drawing.
            initdatabase();
            // Both panels are redrawn on their kept page numbers.
            ShowButt(PageNum);
            ShowButt2(PageNum2);
        }
    }
}
