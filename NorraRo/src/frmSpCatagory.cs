/*
 * Lists the special categories from CNN.spcattable and, on OK or a double-click, hands the chosen
 * spcatid back through SpCataID with status set to true. Closing any other way leaves status false
 * and SpCataID at -1. When editsp is set, the New group inserts a category into the spcat table
 * and rebuilds the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Picks a special category (spcat). With editsp set, as when the specials themselves are to
    /// be edited, a new category can also be added here.
    /// </summary>
    public partial class frmSpCatagory : Form
    {
        public bool status = false;
        public int SpCataID = -1;
        public bool editsp = false;
        /// <summary>
        /// Rows in list order, so a list index is also an index into this array.
        /// </summary>
        private DataRow[] cataRows;

        public frmSpCatagory()
        {
            InitializeComponent();
        }

        private void frmSpCatagory_Load(object sender, EventArgs e)
        {
            lbTitle.Text = CNN.funcLang("Special Catagory");
            btOK.Text = CNN.funcLang("OK");
            btCancel.Text = CNN.funcLang("Cancel");
            btAdd.Text = CNN.funcLang("New");
            gbNew.Visible = editsp;
            showCata();
        }

        private void showCata()
        {
            cataRows = CNN.spcattable.Select("", "Showseq, spcatid");
            lstCata.Items.Clear();
            foreach (DataRow row in cataRows)
                lstCata.Items.Add(CNN.getspCataname(Convert.ToInt32(row["spcatid"])));
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (lstCata.SelectedIndex < 0) return;
            SpCataID = Convert.ToInt32(cataRows[lstCata.SelectedIndex]["spcatid"]);
            status = true;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            // Either name alone is enough, and text that is only spaces counts as empty.
            if (txtEnName.Text.Trim() == "" && txtCnName.Text.Trim() == "") return;
            MyDBC mydbc = new MyDBC();
            int id = 0;
            // The next id is the highest spcatid plus one, so ids 1, 2 and 5 give 6. On an empty
            // table ifnull gives 0, so the first id is 1.
            mydbc.readfill(mydbc.Mysqlconn, ref id, "select ifnull(max(spcatid), 0)+1 from spcat");
            // Showseq 99 puts the new category after those with a lower Showseq in showCata's
            // order.
            MySqlCommand cmd = new MySqlCommand("insert into spcat (spcatid,enname,cnname,disabled,Showseq) values (@id,@en,@cn,0,99)", mydbc.Mysqlconn);
            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@en", txtEnName.Text.Trim());
            cmd.Parameters.AddWithValue("@cn", txtCnName.Text.Trim());
            cmd.ExecuteNonQuery();
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            CNN.getHostTable("spcat");
            CNN.LoadMenu();
            txtEnName.Text = "";
            txtCnName.Text = "";
            showCata();
        }
    }
}
