using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Tip written on a gift-card receipt, entered after payment: today's gift-card invoices
    /// (payment type 6) are listed; saving sets the invoice tip and takes the change in tip off
    /// the card's balance.
    /// </summary>
    public partial class frmGiftCardTip : Form
    {
        private DataTable invoiceTable = new DataTable();

        public frmGiftCardTip()
        {
            InitializeComponent();
        }

        private void showInvoices()
        {
            invoiceTable = new DataTable();
            MyDBC db = new MyDBC();
            string sql = "select invoice.InvoiceID, invoice.Amount, invoice.Tip, orders.TodaysID, giftcardlog.CardID from invoice, orders, giftcardlog"
                + " where invoice.OrderID = orders.OrderID and giftcardlog.InvoiceID = invoice.InvoiceID and giftcardlog.OperateType = 'S' and invoice.paymenttype = 6 and "
                + GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders() + " order by orders.TodaysID";
            db.TableFill(db.Mysqlconn, sql, ref invoiceTable);
            db.Mysqlconn.Close();
            db.Mysqlconn.Dispose();
            listInvoices.Items.Clear();
            foreach (DataRow row in invoiceTable.Rows)
                listInvoices.Items.Add("#" + Convert.ToString(row["TodaysID"]) + "  " + Convert.ToDouble(row["Amount"]).ToString("$0.00")
                    + "  " + CNN.funcLang("Tip") + ": " + Convert.ToDouble(row["Tip"]).ToString("$0.00"));
        }

        private void frmGiftCardTip_Load(object sender, EventArgs e)
        {
            numKey1.InputControl = txtTip;
            lbTip.Text = CNN.funcLang("Tip");
            btSave.Text = CNN.funcLang("Save");
            btClose.Text = CNN.funcLang("Close");
            showInvoices();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            double tip;
            if (listInvoices.SelectedIndex < 0 || !double.TryParse(txtTip.Text.Trim(), out tip) || tip < 0)
                return;
            DataRow row = invoiceTable.Rows[listInvoices.SelectedIndex];
            MyDBC db = new MyDBC();
            MySqlCommand cmd = new MySqlCommand("update invoice set Tip = @tip where InvoiceID = @id; update giftcard set Balance = Balance - @diff where CardID = @card", db.Mysqlconn);
            cmd.Parameters.AddWithValue("@tip", tip);
            cmd.Parameters.AddWithValue("@id", row["InvoiceID"]);
            cmd.Parameters.AddWithValue("@diff", tip - Convert.ToDouble(row["Tip"]));
            cmd.Parameters.AddWithValue("@card", row["CardID"]);
            cmd.ExecuteNonQuery();
            db.Mysqlconn.Close();
            db.Mysqlconn.Dispose();
            txtTip.Text = "";
            showInvoices();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
