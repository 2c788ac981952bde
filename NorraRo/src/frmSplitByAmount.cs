using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Split by amount: the order becomes num equal parts. The num - 1 new orders carry no
    /// dishes (printing falls back to the source order's), only their share of subtotal, tax,
    /// discount, tip and delivery charge, and are linked in splitinfor with SplitMode 1. An order
    /// that is already split is only shown.
    /// </summary>
    public partial class frmSplitByAmount : Form
    {
        private int OrderID;
        private int num;

        public frmSplitByAmount(int OrderID)
            : this(OrderID, 0)
        {
        }

        public frmSplitByAmount(int OrderID, int num)
        {
            InitializeComponent();
            this.OrderID = OrderID;
            this.num = num;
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

        private void frmSplitByAmount_Load(object sender, EventArgs e)
        {
            lbTitle.Text = CNN.funcLang("Split Order By Amount");
            btClose.Text = CNN.funcLang("Close");
            // A part opens the whole group, listed from its source order.
            if (CNN.SplitFrom(OrderID) != "") OrderID = Convert.ToInt32(CNN.SplitFrom(OrderID));
            MyDBC db = new MyDBC();
            if (num > 1 && CNN.SplitNum(OrderID) == 0)
            {
                DataRow r = Fill(db, "select * from orders where OrderID = @p0", OrderID).Rows[0];
                string[] cols = { "Subtotal", "Tax", "Discount", "Gratuity", "dcharge" };
                double[] part = new double[cols.Length];
                double[] rest = new double[cols.Length];
                for (int i = 0; i < cols.Length; i++)
                {
                    part[i] = Math.Round(Convert.ToDouble(r[cols[i]]) / num + 0.0001, 2);
                    // The source order keeps the rest, so the parts add up to the whole.
                    rest[i] = Convert.ToDouble(r[cols[i]]) - part[i] * (num - 1);
                }
                for (int k = 1; k < num; k++)
                {
                    int newID = 0;
                    CNN.CreateNewOrder(ref newID, Convert.ToInt32(r["Ordertype"]), Convert.ToString(r["tables"]).Trim(), Convert.ToInt32(r["WaiterID"]), Convert.ToInt32(r["customerid"]),
                        part[0], part[1], part[2], part[3], part[4], 1, false, CNN.GetBoolean(r["taxable"]));
                    Exec(db, "insert into splitinfor (OrderID, NewID, SplitMode) values (@p0, @p1, 1)", OrderID, newID);
                }
                Exec(db, "update orders set Subtotal = @p0, Tax = @p1, Discount = @p2, Gratuity = @p3, dcharge = @p4 where OrderID = @p5",
                    rest[0], rest[1], rest[2], rest[3], rest[4], OrderID);
            }
            DataTable parts = Fill(db, "select * from orders where OrderID = @p0 or OrderID in (select newID from splitinfor where orderID = @p0) order by OrderID", OrderID);
            db.Mysqlconn.Close();
            db.Mysqlconn.Dispose();
            foreach (DataRow p in parts.Rows)
            {
                double total = Convert.ToDouble(p["Subtotal"]) + Convert.ToDouble(p["Tax"]) - Convert.ToDouble(p["Discount"])
                    + Convert.ToDouble(p["Gratuity"]) + Convert.ToDouble(p["dcharge"]);
                listParts.Items.Add("#" + Convert.ToString(p["TodaysID"]) + "    " + total.ToString("$0.00")
                    + (CNN.GetBoolean(p["PayStatus"]) ? "    " + CNN.funcLang("Paid") : ""));
            }
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
