/*
 * Shows the non-deleted dishes of one order in a checked list, and the order with its split parts
 * in a second list. New Sub Order moves the checked dishes into a newly created order. showOrder
 * rebuilds both lists and the dishes list from the database on load and after each split.
 * btSplit_Click creates the part, records the link, moves the dish and request rows, then works
 * out the totals of both orders through updateTotals on one shared connection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Split by dish: the checked dishes of the source order move, with their special requests,
    /// to a new order linked in splitinfor with SplitMode 0. Subtotal and tax of both orders are
    /// worked out again from their dishes, and the discount is shared in proportion.
    /// </summary>
    public partial class frmSplitOrders : Form
    {
        private int OrderID;
        /// <summary>
        /// Rows behind clbDishes, in the same order: deleted rows are skipped for both, so item i
        /// is dishes[i] and the checked indices find the rows.
        /// </summary>
        private System.Collections.Generic.List<DataRow> dishes = new System.Collections.Generic.List<DataRow>();

        public frmSplitOrders(int OrderID)
        {
            InitializeComponent();
            this.OrderID = OrderID;
        }

        private static void Exec(MyDBC db, string sql, params object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, db.Mysqlconn);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i]);
            cmd.ExecuteNonQuery();
        }

        private static DataTable Fill(MyDBC db, string sql, int id)
        {
            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(sql, db.Mysqlconn);
            da.SelectCommand.Parameters.AddWithValue("@p0", id);
            da.Fill(dt);
            return dt;
        }

        private void showOrder()
        {
            clbDishes.Items.Clear();
            listParts.Items.Clear();
            DataTable detailTable = new DataTable();
            CNN.GetOrderDetailInfo(OrderID, ref detailTable);
            dishes.Clear();
            foreach (DataRow row in detailTable.Rows)
            {
                if (CNN.GetBoolean(row["deleted"]))
                    continue;
                dishes.Add(row);
                string name = "";
                CNN.getDishName(Convert.ToString(row["DishID"]), ref name);
                clbDishes.Items.Add(Convert.ToString(row["quantity"]) + " x " + name + "  " + Convert.ToDouble(row["dishprice"]).ToString("0.00"));
            }
            MyDBC db = new MyDBC();
            // The source order plus every order linked to it in splitinfor, listed in OrderID
            // order.
            DataTable parts = Fill(db, "select * from orders where OrderID = @p0 or OrderID in (select newID from splitinfor where orderID = @p0) order by OrderID", OrderID);
            db.Mysqlconn.Close();
            db.Mysqlconn.Dispose();
            foreach (DataRow p in parts.Rows)
            {
                // The total shown is subtotal plus tax less discount; gratuity and delivery charge
                // are not added here.
                double total = Convert.ToDouble(p["Subtotal"]) + Convert.ToDouble(p["Tax"]) - Convert.ToDouble(p["Discount"]);
                listParts.Items.Add("#" + Convert.ToString(p["TodaysID"]) + "    " + total.ToString("$0.00")
                    + (CNN.GetBoolean(p["PayStatus"]) ? "    " + CNN.funcLang("Paid") : ""));
            }
        }

        /// <summary>
        /// Subtotal and tax from the order's dishes; the discount is the share of the source
        /// order's discount that this subtotal is of the source subtotal before the move.
        /// </summary>
        private void updateTotals(MyDBC db, int id, double orgSubtotal, double orgDiscount)
        {
            DataTable dt = new DataTable();
            CNN.GetOrderDetailInfo(id, ref dt);
            double sub = 0, tax = 0;
            CNN.caculateorderfee(dt.DefaultView, ref sub, ref tax);
            // Example: the source subtotal is 100 with a discount of 10. If the moved dishes work
            // out to a subtotal of 40, the new order gets 10 * 40 / 100 = 4, and the source, at
            // 60, gets 6. A source subtotal of zero gives no discount.
            double discount = orgSubtotal > 0 ? orgDiscount * sub / orgSubtotal : 0;
            Exec(db, "update orders set Subtotal = @p0, Tax = @p1, Discount = @p2 where OrderID = @p3", sub, tax, discount, id);
        }

        private void frmSplitOrders_Load(object sender, EventArgs e)
        {
            lbTitle.Text = CNN.funcLang("Split Order By Dish");
            btSplit.Text = CNN.funcLang("New Sub Order");
            btClose.Text = CNN.funcLang("Close");
            showOrder();
        }

        private void btSplit_Click(object sender, EventArgs e)
        {
            // At least one dish moves and at least one stays.
            if (clbDishes.CheckedIndices.Count == 0 || clbDishes.CheckedIndices.Count == clbDishes.Items.Count)
                return;
            MyDBC db = new MyDBC();
            // Subtotal and discount are read before any dish moves, so both updateTotals calls
            // share the same base; Rows[0] expects the order row to exist.
            DataRow r = Fill(db, "select * from orders where OrderID = @p0", OrderID).Rows[0];
            double orgSubtotal = Convert.ToDouble(r["Subtotal"]);
            double orgDiscount = Convert.ToDouble(r["Discount"]);
            int newID = 0;
            // The new order starts with zero amounts and copies order type, table, waiter,
            // customer, finished and taxable from the source; updateTotals sets its real totals
            // below.
            CNN.CreateNewOrder(ref newID, Convert.ToInt32(r["Ordertype"]), Convert.ToString(r["tables"]).Trim(), Convert.ToInt32(r["WaiterID"]), Convert.ToInt32(r["customerid"]),
                0, 0, 0, 0, 0, 1, CNN.GetBoolean(r["finished"]), CNN.GetBoolean(r["taxable"]));
            Exec(db, "insert into splitinfor (OrderID, NewID, SplitMode) values (@p0, @p1, 0)", OrderID, newID);
            // Moved dishes are renumbered 1, 2, 3 in checked order in the new order; the source
            // keeps its remaining indexs unchanged.
            int k = 1;
            foreach (int i in clbDishes.CheckedIndices)
            {
                int index = Convert.ToInt32(dishes[i]["indexs"]);
                Exec(db, "update orderdetails set OrderID = @p0, indexs = @p1 where OrderID = @p2 and indexs = @p3", newID, k, OrderID, index);
                // Requests are matched by the dish's old index and given the same new index, so
                // they stay attached to the moved dish.
                Exec(db, "update specialdetails set oid = @p0, DishIDindex = @p1 where oid = @p2 and DishIDindex = @p3", newID, k, OrderID, index);
                k++;
            }
            // Both run after all moves, since each reads the dishes now stored under its own
            // order.
            updateTotals(db, OrderID, orgSubtotal, orgDiscount);
            updateTotals(db, newID, orgSubtotal, orgDiscount);
            db.Mysqlconn.Close();
            db.Mysqlconn.Dispose();
            // Reloads from the database so dishes and clbDishes match the orders after the move.
            showOrder();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
