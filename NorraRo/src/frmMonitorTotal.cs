/*
 * Runs one query on load, lists each dish's quantity, and sums the quantities into the title along
 * with the orders count. Nothing refreshes afterward; the list stays as loaded until the form is
 * closed.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Kitchen totals: quantity per dish over today's sent orders that are not finished cooking.
    /// orders is the open-order count the monitor hands over for the title.
    /// </summary>
    public partial class frmMonitorTotal : Form
    {
        /// <summary>
        /// The caller sets this before showing the form; if it is left unset, the title reads "0
        /// Orders".
        /// </summary>
        public int orders = 0;

        public frmMonitorTotal()
        {
            InitializeComponent();
        }

        private void frmMonitorTotal_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            MyDBC MyDB = new MyDBC();
            // Deleted detail lines and orders with cookstatus 1 are skipped. Only today's orders
            // that are finished or paid count. Rows are grouped per DishID, largest quantity
            // first.
            string strsql = "select sum(orderdetails.quantity) as qty, orderdetails.DishID from orderdetails, orders where orderdetails.orderid = orders.orderid and orderdetails.deleted = 0 and orders.cookstatus <> 1 and "
                + GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders() + " and (orders.finished = 1 or orders.paystatus = 1) group by orderdetails.DishID order by qty desc";
            MyDB.TableFill(MyDB.Mysqlconn, strsql, ref dt);
            MyDB.Mysqlconn.Close();
            MyDB.Mysqlconn.Dispose();
            double total = 0;
            foreach (DataRow row in dt.Rows)
            {
                string name = "";
                CNN.getDishName(Convert.ToString(row["DishID"]), ref name);
                listTotal.Items.Add(Convert.ToString(row["qty"]) + " x " + name);
                // For rows of 3 and 2, total is 5 and the title reads "Total: 5 Items, N Orders"
                // in the current language.
                total += Convert.ToDouble(row["qty"]);
            }
            lbTitle.Text = CNN.funcLang("Total") + ": " + total + " " + CNN.funcLang("Items") + ", " + orders + " " + CNN.funcLang("Orders");
            btClose.Text = CNN.funcLang("Close");
            // With the designer size of 784 by 496, the button Left is 784-140-12 = 632, and the
            // list is 760 wide and 496-64-12 = 420 high.
            btClose.Left = this.ClientSize.Width - btClose.Width - 12;
            listTotal.Size = new System.Drawing.Size(this.ClientSize.Width - 24, this.ClientSize.Height - listTotal.Top - 12);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
