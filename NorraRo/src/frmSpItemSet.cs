/*
 * Shows the specials of one category from CNN.specialdatatable and returns the picked S_ID in
 * SpecialID with status true. New and Edit open frmSpecialEdit as a dialog and read its fields
 * once it closes. They then write those fields to the special table through saveSpecial, which
 * rebuilds the list afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// The specials of one special category: pick one (SpecialID, status), or add and edit them
    /// through the special editor.
    /// </summary>
    public partial class frmSpItemSet : Form
    {
        public int SpecialID = -1;
        public bool status = false;
        private int SpCataID;
        /// <summary>
        /// Rows in the order shown in lstSpecial, so SelectedIndex indexes straight into this
        /// array.
        /// </summary>
        private DataRow[] spRows;

        public frmSpItemSet(int SpCataID)
        {
            InitializeComponent();
            this.SpCataID = SpCataID;
        }

        private void frmSpItemSet_Load(object sender, EventArgs e)
        {
            lbTitle.Text = CNN.getspCataname(SpCataID);
            btOK.Text = CNN.funcLang("OK");
            btCancel.Text = CNN.funcLang("Cancel");
            btNew.Text = CNN.funcLang("New Special");
            btEdit.Text = CNN.funcLang("Edit");
            showSpecial();
        }

        private void showSpecial()
        {
            // The filter is built from the id, so SpCataID 3 gives Catagory=3, and rows are sorted
            // by showseq then S_ID.
            spRows = CNN.specialdatatable.Select("Catagory=" + SpCataID, "showseq, S_ID");
            lstSpecial.Items.Clear();
            foreach (DataRow row in spRows)
                lstSpecial.Items.Add(row["enContent"].ToString().Trim() + " " + row["Content"].ToString().Trim());
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (lstSpecial.SelectedIndex < 0) return;
            SpecialID = Convert.ToInt32(spRows[lstSpecial.SelectedIndex]["S_ID"]);
            status = true;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btNew_Click(object sender, EventArgs e)
        {
            frmSpecialEdit fm1 = new frmSpecialEdit();
            fm1.title = CNN.funcLang("New Special");
            fm1.ShowDialog();
            // Nothing is saved unless the editor set statu and at least one of its two names is
            // non-empty.
            if (fm1.statu && (fm1.enname != "" || fm1.CnName != ""))
            {
                int id = 0;
                MyDBC mydbc = new MyDBC();
                // The new id is the highest S_ID plus one, or 1 on an empty table. This connection
                // is closed before saveSpecial opens its own.
                mydbc.readfill(mydbc.Mysqlconn, ref id, "select ifnull(max(S_ID), 0)+1 from special");
                mydbc.Mysqlconn.Close();
                mydbc.Mysqlconn.Dispose();
                // New specials start enabled with showseq 99.
                saveSpecial("insert into special (Catagory,S_ID,Content,enContent,p1,p2,p3,p4,p5,p6,p7,p8,NotPrintTo,disabled,showseq) values (@cat,@id,@cn,@en,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@np,0,99)", fm1, id);
            }
            fm1.Dispose();
        }

        private void btEdit_Click(object sender, EventArgs e)
        {
            if (lstSpecial.SelectedIndex < 0) return;
            DataRow row = spRows[lstSpecial.SelectedIndex];
            frmSpecialEdit fm1 = new frmSpecialEdit();
            fm1.title = CNN.funcLang("Edit");
            // The editor opens with the row's current text and prices. The prices come back as
            // text, and saveSpecial parses them again.
            fm1.enname = row["enContent"].ToString();
            fm1.CnName = row["Content"].ToString();
            fm1.p1 = row["p1"].ToString();
            fm1.p2 = row["p2"].ToString();
            fm1.p3 = row["p3"].ToString();
            fm1.p4 = row["p4"].ToString();
            fm1.p5 = row["p5"].ToString();
            fm1.p6 = row["p6"].ToString();
            fm1.p7 = row["p7"].ToString();
            fm1.p8 = row["p8"].ToString();
            fm1.NoTPrintTo = row["NotPrintTo"].ToString();
            fm1.ShowDialog();
            // Unlike New, an edit is saved whenever statu is set, even when both names are empty.
            if (fm1.statu)
                saveSpecial("update special set Content=@cn,enContent=@en,p1=@p1,p2=@p2,p3=@p3,p4=@p4,p5=@p5,p6=@p6,p7=@p7,p8=@p8,NotPrintTo=@np where S_ID=@id", fm1, Convert.ToInt32(row["S_ID"]));
            fm1.Dispose();
        }

        /// <summary>
        /// Writes the editor's values to the server, then refreshes the local copy and the menu
        /// tables. A price that is not a number is stored as 0.
        /// </summary>
        private void saveSpecial(string sql, frmSpecialEdit fm1, int id)
        {
            MyDBC mydbc = new MyDBC();
            MySqlCommand cmd = new MySqlCommand(sql, mydbc.Mysqlconn);
            // @cat is filled for both statements, but only the insert text uses it, so an edit
            // leaves the special's category as it was.
            cmd.Parameters.AddWithValue("@cat", SpCataID);
            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@cn", fm1.CnName);
            cmd.Parameters.AddWithValue("@en", fm1.enname);
            // Index i fills @p(i+1), so prices[0] goes to @p1 and prices[7] to @p8. An empty field
            // also becomes 0.
            string[] prices = { fm1.p1, fm1.p2, fm1.p3, fm1.p4, fm1.p5, fm1.p6, fm1.p7, fm1.p8 };
            for (int i = 0; i < prices.Length; i++)
            {
                double price;
                double.TryParse(prices[i], out price);
                cmd.Parameters.AddWithValue("@p" + (i + 1), price);
            }
            cmd.Parameters.AddWithValue("@np", fm1.NoTPrintTo);
            cmd.ExecuteNonQuery();
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            CNN.getHostTable("special");
            CNN.LoadMenu();
            // Rebuilding the list clears its selection, so Edit needs a fresh pick afterwards.
            showSpecial();
        }
    }
}
