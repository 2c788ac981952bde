using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Cash paid out of the drawer: each saved amount is a cashpayout row (amount, cashier,
    /// time, not void), which the cashier, closing and income reports subtract from cash.
    /// </summary>
    public partial class frmCashPayout : Form
    {
        public frmCashPayout()
        {
            InitializeComponent();
        }

        private void frmCashPayout_Load(object sender, EventArgs e)
        {
            numKey1.InputControl = txtAmount;
            lbAmount.Text = CNN.funcLang("Cash Pay Out");
            btSave.Text = CNN.funcLang("Save");
            btClose.Text = CNN.funcLang("Close");
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            double amount;
            // Empty, non-numeric, zero and negative entries are all refused here, so only positive
            // amounts reach the table.
            if (!double.TryParse(txtAmount.Text.Trim(), out amount) || amount <= 0)
            {
                lbMessage.Text = CNN.funcLang("Please input the amount");
                return;
            }
            MyDBC MyDB = new MyDBC();
            // Every new payout is inserted with void set to 0.
            MySqlCommand cmd = new MySqlCommand("insert into cashpayout (amount, cashierid, timstamp, void) values (@amount, @cashierid, @timstamp, 0)", MyDB.Mysqlconn);
            cmd.Parameters.AddWithValue("@amount", amount);
            cmd.Parameters.AddWithValue("@cashierid", CommonBase.CNN.cashierid);
            cmd.Parameters.AddWithValue("@timstamp", MainLib.GetServerDateTime());
            cmd.ExecuteNonQuery();
            MyDB.Mysqlconn.Close();
            MyDB.Mysqlconn.Dispose();
            lbMessage.Text = CNN.funcLang("Saved") + ": " + amount.ToString("0.00");
            // Clearing the box means a second click on Save hits the prompt above instead of
            // inserting the same amount again.
            txtAmount.Text = "";
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
