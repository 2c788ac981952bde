/*
 * Reorders the rows of one table by rewriting a sequence column, using queries and names held in
 * protected fields that subclasses replace in their constructors. Load reads all items once, then
 * groups them through the combo box; binding its data source raises the selection change that
 * clears the picks and fills both lists. Taps move IDs into picked. Save writes the numbers to
 * MySQL and, unless configured off, to the SQLite copy, then reloads the menu data and the items.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Display order of the dishes of one menu category. As on the category sequence screen, the
    /// items are tapped in the wanted order from the original list into the new list; Save
    /// numbers them from 1 and puts the ones not tapped after them, in their old order.
    /// frmSubmenuSeq2 and frmSectionSeq use the same screen for child dishes and for sections.
    /// </summary>
    public partial class frmSubmenuSeq : Form
    {
        /// <summary>
        /// Subclasses set these before Load runs, so the queries must return columns named ID,
        /// ename, cname and grp; a null sqlGroups hides the combo box and treats all items as one
        /// group.
        /// </summary>
        protected string sqlGroups = "select cast(MenuCatagoryID as char) as grp, enname as ename, cncatagoryname as cname from menucatagory where MenuCatagoryID>0 order by section, ShowSeq, MenuCatagoryID";
        protected string sqlItems = "select submenuid as ID, EnDishName as ename, CnDishName as cname, cast(MenuCatagoryID as char) as grp from submenu where MenuCatagoryID>0 order by ShowSeq, submenuid";
        protected string tableName = "submenu";
        protected string keyField = "submenuid";
        protected string seqField = "ShowSeq";
        private DataTable items;
        /// <summary>
        /// IDs of the items shown in lbOld, index for index, so a click index maps to an ID.
        /// </summary>
        private ArrayList oldIds = new ArrayList();
        /// <summary>
        /// IDs in the order tapped; they are left out of lbOld and listed in lbNew.
        /// </summary>
        private ArrayList picked = new ArrayList();

        public frmSubmenuSeq()
        {
            InitializeComponent();
        }

        private void frmSubmenuSeq_Load(object sender, EventArgs e)
        {
            Label1.Text = CNN.funcLang("Original Sequence:");
            Label2.Text = CNN.funcLang("New Sequence:");
            btnStartOver.Text = CNN.funcLang("Start Over");
            btnSave.Text = CNN.funcLang("Save");
            btnCancel.Text = CNN.funcLang("Close");
            loadItems();
            if (sqlGroups == null)
            {
                cbGroup.Visible = false;
                showLists();
                return;
            }
            DataTable groups = new DataTable();
            MyDBC mydbc = new MyDBC();
            mydbc.TableFill(mydbc.Mysqlconn, sqlGroups, ref groups);
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            cbGroup.DisplayMember = CNN.enLang ? "ename" : "cname";
            cbGroup.ValueMember = "grp";
            cbGroup.DataSource = groups;
        }

        private void loadItems()
        {
            items = new DataTable();
            MyDBC mydbc = new MyDBC();
            mydbc.TableFill(mydbc.Mysqlconn, sqlItems, ref items);
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
        }

        private DataRow[] groupRows()
        {
            if (sqlGroups == null) return items.Select();
            if (cbGroup.SelectedValue == null) return new DataRow[0];
            // Quotes are doubled so a group value containing an apostrophe still forms a valid
            // filter expression.
            return items.Select("grp='" + cbGroup.SelectedValue.ToString().Replace("'", "''") + "'");
        }

        private void showLists()
        {
            string nameField = CNN.enLang ? "ename" : "cname";
            lbOld.Items.Clear();
            lbNew.Items.Clear();
            oldIds.Clear();
            DataRow[] rows = groupRows();
            foreach (DataRow row in rows)
            {
                if (picked.Contains(row["ID"].ToString())) continue;
                oldIds.Add(row["ID"].ToString());
                lbOld.Items.Add(row[nameField].ToString());
            }
            // Loops over picked, not rows, so lbNew shows the items in tap order.
            foreach (string id in picked)
                foreach (DataRow row in rows)
                    if (row["ID"].ToString() == id) lbNew.Items.Add(row[nameField].ToString());
        }

        private void cbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picks belong to one group, so switching groups discards them.
            picked.Clear();
            showLists();
        }

        private void lbOld_Click(object sender, EventArgs e)
        {
            if (lbOld.SelectedIndex < 0) return;
            picked.Add(oldIds[lbOld.SelectedIndex]);
            showLists();
        }

        private void btnStartOver_Click(object sender, EventArgs e)
        {
            picked.Clear();
            showLists();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ArrayList order = new ArrayList(picked);
            order.AddRange(oldIds);
            // Table and column names come from the fields; only the values are parameters. Only
            // the current group's items are renumbered, and other groups keep their numbers.
            string sql = "update " + tableName + " set " + seqField + "=@seq where " + keyField + "=@id";
            MyDBC mydbc = new MyDBC();
            MyDBLite mydblite = new MyDBLite();
            // Example: with original A, B, C, D, tapping C then A gives the order C, A, B, D and
            // the sequence numbers 1 to 4 in that order.
            for (int i = 0; i < order.Count; i++)
            {
                MySqlCommand cmd = new MySqlCommand(sql, mydbc.Mysqlconn);
                cmd.Parameters.AddWithValue("@seq", i + 1);
                cmd.Parameters.AddWithValue("@id", order[i]);
                cmd.ExecuteNonQuery();
                // The same update text runs against the local SQLite menu copy with the same
                // numbers, unless the DirectAccessMysqlNotNeedSqliteMenu config is set.
                if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    SQLiteCommand litecmd = new SQLiteCommand(sql, mydblite.Sqliteconn);
                    litecmd.Parameters.AddWithValue("@seq", i + 1);
                    litecmd.Parameters.AddWithValue("@id", order[i]);
                    litecmd.ExecuteNonQuery();
                }
            }
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydblite.Sqliteconn.Close();
            mydblite.Sqliteconn.Dispose();
            // Reloads the shared menu table so it carries the new numbers, and sets dbSync.
            CNN.loadMENUtable();
            CNN.dbSync = true;
            // The saved order becomes the new original order.
            loadItems();
            picked.Clear();
            showLists();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
