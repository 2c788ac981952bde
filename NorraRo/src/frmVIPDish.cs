/*
 * Lists the order's undeleted dishes in indexs order, from the page's table when one is passed or
 * else from orderdetails for OrderID, each shown as name and price. OK reads the picked row's
 * dishprice, refuses it if it exceeds totalamount or total, and otherwise stores it for getamount
 * and closes. List position and dishTable row position must match, since OK looks a row up by
 * SelectedIndex.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Picks one dish of the order to be paid by the VIP card; getamount is that dish's price
    /// (0 when nothing was picked). A dish dearer than the order total or the card's points
    /// cannot be picked.
    /// </summary>
    public partial class frmVIPDish : Form
    {
        private double disamount = 0;
        private string cardno;
        private double total;
        private double totalamount;
        private int OrderID;
        private DataTable dishTable = new DataTable();
        private DataTable dishes;

        /// <summary>dishes: the order's dishes as its page has them (an unsaved order has no rows in orderdetails yet).</summary>
        public frmVIPDish(string cardno, double total, double totalamount, int OrderID, DataTable dishes = null)
        {
            this.dishes = dishes;
            InitializeComponent();
            this.cardno = cardno;
            this.total = total;
            this.totalamount = totalamount;
            this.OrderID = OrderID;
        }

        public double getamount
        {
            get { return disamount; }
        }

        private void frmVIPDish_Load(object sender, EventArgs e)
        {
            this.Text = "VIP Card #" + cardno + "  " + CNN.funcLang("Point") + ": " + total;
            // ToTable copies the filtered, sorted view, so dishTable rows follow the same order as
            // the list built below.
            if (dishes != null)
                dishTable = new DataView(dishes, "deleted = 0", "indexs", DataViewRowState.CurrentRows).ToTable();
            else
            {
                MyDBC MyDB = new MyDBC();
                MySqlDataAdapter da = new MySqlDataAdapter("select DishID, dishprice from orderdetails where OrderID = @oid and deleted = 0 order by indexs", MyDB.Mysqlconn);
                da.SelectCommand.Parameters.AddWithValue("@oid", OrderID);
                da.Fill(dishTable);
                MyDB.Mysqlconn.Close();
                MyDB.Mysqlconn.Dispose();
            }
            // Each row adds exactly one list item, keeping item i and row i the same dish.
            foreach (DataRow row in dishTable.Rows)
            {
                string name = "";
                CNN.getDishName(Convert.ToString(row["DishID"]), ref name);
                listDish.Items.Add(name + "  " + Convert.ToDouble(row["dishprice"]).ToString("0.00"));
            }
            btOK.Text = CNN.funcLang("OK");
            btCancel.Text = CNN.funcLang("Cancel");
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog stays open.
            if (listDish.SelectedIndex < 0)
                return;
            double price = Convert.ToDouble(dishTable.Rows[listDish.SelectedIndex]["dishprice"]);
            // A dish priced 12 on an order whose totalamount is 10 is refused here, and disamount
            // keeps its earlier value.
            if (price > totalamount)
            {
                MessageBox.Show("Discount value cannot exceed total amount");
                return;
            }
            if (price > total)
            {
                MessageBox.Show("Total Point less then your input");
                return;
            }
            // Set only here, just before closing, so Cancel or closing the window leaves getamount
            // at 0.
            disamount = price;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
