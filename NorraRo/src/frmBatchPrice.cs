using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// The prices of every dish of one menu category in one grid. Save writes the changed rows
    /// and sets isEdit so the caller redraws its menu.
    /// </summary>
    public partial class frmBatchPrice : Form
    {
        public bool isEdit = false;
        private int CataID;
        private DataTable priceTable = new DataTable();

        public frmBatchPrice(int CataID)
        {
            InitializeComponent();
            this.CataID = CataID;
        }

        private void frmBatchPrice_Load(object sender, EventArgs e)
        {
            lbTitle.Text = CNN.getMenuCataName(CataID);
            btSave.Text = CNN.funcLang("Save");
            btClose.Text = CNN.funcLang("Close");
            MyDBC mydbc = new MyDBC();
            MySqlDataAdapter da = new MySqlDataAdapter("select submenuid, EnDishName, CnDishName, Price1, Price2, Price3 from submenu where MenuCatagoryID=@cat order by ShowSeq, submenuid", mydbc.Mysqlconn);
            da.SelectCommand.Parameters.AddWithValue("@cat", CataID);
            da.Fill(priceTable);
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            dgPrice.DataSource = priceTable;
            dgPrice.Columns["submenuid"].ReadOnly = true;
            dgPrice.Columns["EnDishName"].ReadOnly = true;
            dgPrice.Columns["CnDishName"].ReadOnly = true;
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            dgPrice.EndEdit();
            BindingContext[priceTable].EndCurrentEdit();
            DataTable changed = priceTable.GetChanges(DataRowState.Modified);
            if (changed == null) return;
            MyDBC mydbc = new MyDBC();
            foreach (DataRow row in changed.Rows)
            {
                MySqlCommand cmd = new MySqlCommand("update submenu set Price1=@p1, Price2=@p2, Price3=@p3 where submenuid=@id", mydbc.Mysqlconn);
                cmd.Parameters.AddWithValue("@p1", row["Price1"]);
                cmd.Parameters.AddWithValue("@p2", row["Price2"]);
                cmd.Parameters.AddWithValue("@p3", row["Price3"]);
                cmd.Parameters.AddWithValue("@id", row["submenuid"]);
                cmd.ExecuteNonQuery();
            }
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            priceTable.AcceptChanges();
            // As after a dish delete: the local copy first, then the menu set the screen draws from.
            CNN.getHostTable("Submenu");
            MainLib.loadMENUtableSet();
            isEdit = true;
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
