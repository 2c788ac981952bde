/*
 * Shows one order's dish lines with its subtotal and tax, and lets a line be toggled voided.
 * showDetails reloads detailTable and rebuilds the list in row order, so list index i matches row
 * i. btVoid_Click flips the selected row's deleted flag and recomputes subtotal and tax over all
 * rows with caculateorderfee. It writes the flag and both totals to the database in one command,
 * then reloads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// The dish lines of one order. Void marks the selected line voided (or back), and the
    /// order's subtotal and tax are worked out again from its lines.
    /// </summary>
    public partial class frmListOrderDetails : Form
    {
        private int OrderID;
        private DataTable detailTable = new DataTable();

        public frmListOrderDetails(int OrderID)
        {
            InitializeComponent();
            this.OrderID = OrderID;
        }

        private void showDetails()
        {
            detailTable = new DataTable();
            CNN.GetOrderDetailInfo(OrderID, ref detailTable);
            listDetails.Items.Clear();
            double sub = 0, tax = 0;
            foreach (DataRow row in detailTable.Rows)
            {
                string name = "";
                CNN.getDishName(Convert.ToString(row["DishID"]), ref name);
                // Each entry reads like 2 x name  12.50, with VOIDED appended for a deleted line.
                listDetails.Items.Add(Convert.ToString(row["quantity"]) + " x " + name + "  " + Convert.ToDouble(row["dishprice"]).ToString("0.00")
                    + (CNN.GetBoolean(row["deleted"]) ? "  VOIDED" : ""));
            }
            CNN.caculateorderfee(detailTable.DefaultView, ref sub, ref tax);
            lbTotal.Text = CNN.funcLang("Subtotal") + ": " + sub.ToString("$0.00") + "   " + CNN.funcLang("Tax") + ": " + tax.ToString("$0.00");
        }

        private void frmListOrderDetails_Load(object sender, EventArgs e)
        {
            this.Text = CNN.funcLang("Order") + " #" + CNN.getTodaysID(OrderID);
            btVoid.Text = CNN.funcLang("Void");
            btClose.Text = CNN.funcLang("Close");
            showDetails();
        }

        private void btVoid_Click(object sender, EventArgs e)
        {
            // Nothing happens when no line is selected.
            if (listDetails.SelectedIndex < 0)
                return;
            DataRow row = detailTable.Rows[listDetails.SelectedIndex];
            row["deleted"] = !CNN.GetBoolean(row["deleted"]);
            double sub = 0, tax = 0;
            // The fee is worked out after the flag flips, so the stored subtotal and tax already
            // reflect the change.
            CNN.caculateorderfee(detailTable.DefaultView, ref sub, ref tax);
            MyDBC db = new MyDBC();
            // One command carries both statements: the line's deleted flag, keyed by OrderID and
            // indexs, and the order's new Subtotal and Tax.
            MySqlCommand cmd = new MySqlCommand("update orderdetails set deleted = @deleted where OrderID = @oid and indexs = @indexs; update orders set Subtotal = @sub, Tax = @tax where OrderID = @oid", db.Mysqlconn);
            cmd.Parameters.AddWithValue("@deleted", CNN.GetBoolean(row["deleted"]) ? 1 : 0);
            cmd.Parameters.AddWithValue("@oid", OrderID);
            cmd.Parameters.AddWithValue("@indexs", row["indexs"]);
            cmd.Parameters.AddWithValue("@sub", sub);
            cmd.Parameters.AddWithValue("@tax", tax);
            cmd.ExecuteNonQuery();
            db.Mysqlconn.Close();
            db.Mysqlconn.Dispose();
            // Reloading replaces detailTable with what the database now holds.
            showDetails();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
