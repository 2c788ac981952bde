/*
 * showReady queries the numbers and rebuilds the list. It runs once on load and again on every
 * timer tick until Close stops the timer.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Order-ready board: today's numbers whose kitchen status is finished and that are not yet
    /// paid, refreshed every few seconds.
    /// </summary>
    public partial class frmOrderReady : Form
    {
        public frmOrderReady()
        {
            InitializeComponent();
        }

        private void showReady()
        {
            DataTable dt = new DataTable();
            MyDBC MyDB = new MyDBC();
            // Only today's orders with CookStatus 1 and PayStatus 0 are listed, in TodaysID order.
            string strsql = "select TodaysID from orders where " + GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders() + " and CookStatus = 1 and PayStatus = 0 order by TodaysID";
            MyDB.TableFill(MyDB.Mysqlconn, strsql, ref dt);
            MyDB.Mysqlconn.Close();
            MyDB.Mysqlconn.Dispose();
            // The list is cleared before each refill, so a number that was paid since the last
            // tick drops off rather than staying listed.
            listReady.Items.Clear();
            foreach (DataRow row in dt.Rows)
                listReady.Items.Add("#" + Convert.ToString(row["TodaysID"]));
        }

        private void frmOrderReady_Load(object sender, EventArgs e)
        {
            lbTitle.Text = CNN.funcLang("Order Ready");
            btClose.Text = CNN.funcLang("Close");
            showReady();
        }

        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            showReady();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            // The timer is stopped first so no further tick runs a query while the form closes.
            tmRefresh.Enabled = false;
            Close();
        }
    }
}
