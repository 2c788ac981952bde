/*
 * Lists the orders whose timestamp falls within the chosen whole days and keeps them in
 * CNN.ordertable, keyed on OrderID. It also shows one checklist line per row, in the same order as
 * the table. The delete, renumber and ID-check actions hand off to ManOrderLib or CheckTodaysID
 * and then reload, so the table and the list are rebuilt together. Deletion relies on that
 * alignment: checked item i is row i of CNN.ordertable.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Back-office order maintenance (hidden, owner only): lists the orders of a date range,
    /// deletes the checked ones with all their records, renumbers the daily order numbers and
    /// finds gaps in them (ManOrderLib, CheckTodaysID).
    /// </summary>
    public partial class frmManOrder : Form
    {
        public frmManOrder()
        {
            InitializeComponent();
        }

        private void frmManOrder_Load(object sender, EventArgs e)
        {
            btSearch.Text = CNN.funcLang(btSearch.Text);
            btDelete.Text = CNN.funcLang(btDelete.Text);
            btOptimize.Text = CNN.funcLang(btOptimize.Text);
            btCheckTodaysID.Text = CNN.funcLang(btCheckTodaysID.Text);
            btClose.Text = CNN.funcLang(btClose.Text);
            LoadOrders();
        }

        /// <summary>
        /// Loads the orders of the chosen days into CNN.ordertable, where ManOrderLib finds them.
        /// </summary>
        private void LoadOrders()
        {
            // Only the date part is kept, so the range always covers whole days whatever time the
            // pickers hold.
            CNN.dtStartDate = dtStart.Value.Date;
            CNN.dtEndDate = dtEnd.Value.Date;
            MyDBC mydbc = new MyDBC();
            MySqlCommand cmd = new MySqlCommand("select * from orders where TimStamp >= @st and TimStamp < @et order by OrderID", mydbc.Mysqlconn);
            cmd.Parameters.AddWithValue("@st", CNN.dtStartDate);
            // The upper bound is the day after the end date and is exclusive; with start and end
            // both day D, rows from D 00:00 up to but not including D+1 00:00 are selected.
            cmd.Parameters.AddWithValue("@et", CNN.dtEndDate.AddDays(1));
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            // Keying the table on OrderID lets rows be found by ID rather than by position.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["OrderID"] };
            CNN.ordertable = dt;

            // Items are added in row order, so each list index equals its row index in
            // CNN.ordertable.
            clbOrders.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                clbOrders.Items.Add(dr["OrderID"].ToString() + "   #" + dr["TodaysID"].ToString() + "   "
                    + CNN.OrdertypeName(Convert.ToInt32(dr["OrderType"])) + "   "
                    + Convert.ToDateTime(dr["TimStamp"]).ToString("MM/dd HH:mm") + "   "
                    + (CNN.GetBoolean(dr["paystatus"]) ? CNN.funcLang("Paid") : CNN.funcLang("UnPaid")));
            }
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            LoadOrders();
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            // With nothing checked, the method returns without asking.
            if (clbOrders.CheckedIndices.Count == 0) return;
            frmShowMess frmMess = new frmShowMess(-1, "Delete the checked orders?");
            frmMess.ShowDialog();
            int iResult = frmMess.Result;
            frmMess.Dispose();
            // Only a result of 1 counts as confirmation; any other value cancels.
            if (iResult != 1) return;

            int[] ids = new int[clbOrders.CheckedIndices.Count];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = Convert.ToInt32(CNN.ordertable.Rows[clbOrders.CheckedIndices[i]]["OrderID"]);
            ManOrderLib.DoDeleteOrders(ids, this);
            // Reloading drops the deleted orders and realigns the list with the table.
            LoadOrders();
        }

        private void btOptimize_Click(object sender, EventArgs e)
        {
            // Sets the same date range in CNN that LoadOrders would, before DoOptimizenew runs.
            CNN.dtStartDate = dtStart.Value.Date;
            CNN.dtEndDate = dtEnd.Value.Date;
            ManOrderLib.DoOptimizenew();
            LoadOrders();
        }

        private void btCheckTodaysID_Click(object sender, EventArgs e)
        {
            CheckTodaysID frm = new CheckTodaysID();
            frm.ShowDialog();
            frm.Dispose();
            // Reloads after the dialog closes so the list matches the database as it now stands.
            LoadOrders();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
