/*
 * Looks up saved customers whose street begins with the given text and lets the user pick one. The
 * constructor stores the street, Load queries the customer table into custTable and lists the rows
 * in the same order, and OK or a double-click copies the selected row into the public my* fields
 * and closes. Callers read ISCancel, which only a pick sets to false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Lists the saved customers whose street starts with the text given; the one picked fills
    /// the my* fields. ISCancel stays true unless a customer is picked.
    /// </summary>
    public partial class frmAddressSearch : Form
    {
        public bool ISCancel = true;
        public string myphone = "";
        public string myaddress = "";
        public string myCity = "";
        public string myZipcode = "";
        public string myName = "";
        public string myNote = "";
        public string mynote2 = "";
        private string street;
        private DataTable custTable = new DataTable();

        public frmAddressSearch(string street)
        {
            InitializeComponent();
            this.street = street;
        }

        private void frmAddressSearch_Load(object sender, EventArgs e)
        {
            lbTitle.Text = CNN.funcLang("Address") + ": " + street;
            btOK.Text = CNN.funcLang("OK");
            btCancel.Text = CNN.funcLang("Cancel");
            MyDBC mydbc = new MyDBC();
            MySqlDataAdapter da = new MySqlDataAdapter("select * from customer where street like @street order by street, Name", mydbc.Mysqlconn);
            // The trailing % makes LIKE a prefix match, so "12 Oak" finds "12 Oak St" and "12 Oaks
            // Rd"; a blank street matches every non-null street.
            da.SelectCommand.Parameters.AddWithValue("@street", street.Trim() + "%");
            da.Fill(custTable);
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            foreach (DataRow row in custTable.Rows)
                lstCustomer.Items.Add(row["street"] + ", " + row["city"] + " " + row["zip"] + "   " + row["Name"] + "  " + row["phone1"]);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, a double-click on empty space leaves the form open.
            if (lstCustomer.SelectedIndex < 0) return;
            // List index equals row index because items were added in custTable row order.
            DataRow row = custTable.Rows[lstCustomer.SelectedIndex];
            myphone = row["phone1"].ToString();
            myaddress = row["street"].ToString();
            myCity = row["city"].ToString();
            myZipcode = row["zip"].ToString();
            myName = row["Name"].ToString();
            myNote = row["comments"].ToString();
            mynote2 = row["comments2"].ToString();
            ISCancel = false;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
