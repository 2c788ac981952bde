/*
 * The grid edits the shared CNN.Printpre table directly through a filtered view, one page at a
 * time. Save pushes only the modified rows to printerprev and then accepts them. Close rejects
 * whatever is still pending, so the shared table never keeps unsaved edits.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// The print layout lines (printerprev) of each ticket page: content, font, size, style, shown
    /// or not, centred or not. Save writes the changed lines to the server and refreshes the local
    /// copy the printing reads.
    /// </summary>
    public partial class frmPackagePrintSet : Form
    {
        public frmPackagePrintSet()
        {
            InitializeComponent();
        }

        private void frmPackagePrintSet_Load(object sender, EventArgs e)
        {
            btSave.Text = CNN.funcLang("Save");
            btClose.Text = CNN.funcLang("Close");
            // The table is loaded only if it is still empty.
            if (CNN.Printpre.Rows.Count == 0) CNN.loadPrintpre();
            cbPage.DisplayMember = "pagename";
            // ToTable(true, ...) gives the distinct page names. Binding them selects the first
            // page, which raises SelectedIndexChanged and fills the grid.
            cbPage.DataSource = new DataView(CNN.Printpre).ToTable(true, "pagename");
        }

        private void cbPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Quotes are doubled for the filter, so a page named Kid's becomes 'Kid''s'. Lines are
            // sorted by id.
            DataView dv = new DataView(CNN.Printpre, "pagename='" + cbPage.Text.Replace("'", "''") + "'", "id", DataViewRowState.CurrentRows);
            // Lines can be edited but never added or removed, which matches Save writing only
            // Modified rows.
            dv.AllowNew = false;
            dv.AllowDelete = false;
            dgPrintpre.DataSource = dv;
            // id is the key in the UPDATE, and pagename and linename are never written, so these
            // columns are locked.
            if (dgPrintpre.Columns.Contains("id")) dgPrintpre.Columns["id"].ReadOnly = true;
            if (dgPrintpre.Columns.Contains("pagename")) dgPrintpre.Columns["pagename"].ReadOnly = true;
            if (dgPrintpre.Columns.Contains("linename")) dgPrintpre.Columns["linename"].ReadOnly = true;
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // This commits the cell still being edited so its value counts in GetChanges.
            dgPrintpre.EndEdit();
            DataTable changed = CNN.Printpre.GetChanges(DataRowState.Modified);
            // GetChanges returns null when no row was modified.
            if (changed == null) return;
            MyDBC mydbc = new MyDBC();
            foreach (DataRow row in changed.Rows)
            {
                MySqlCommand cmd = new MySqlCommand("update printerprev set content=@content, fontname=@fontname, fontsize=@fontsize, fontstyle=@fontstyle, isenable=@isenable, iscenter=@iscenter where id=@id", mydbc.Mysqlconn);
                cmd.Parameters.AddWithValue("@content", row["content"]);
                cmd.Parameters.AddWithValue("@fontname", row["fontname"]);
                cmd.Parameters.AddWithValue("@fontsize", row["fontsize"]);
                cmd.Parameters.AddWithValue("@fontstyle", row["fontstyle"]);
                cmd.Parameters.AddWithValue("@isenable", row["isenable"]);
                cmd.Parameters.AddWithValue("@iscenter", row["iscenter"]);
                cmd.Parameters.AddWithValue("@id", row["id"]);
                cmd.ExecuteNonQuery();
            }
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            // Accepting marks the saved rows unchanged, so the RejectChanges in Close keeps them.
            CNN.Printpre.AcceptChanges();
            // The printerprev copy is fetched from the host only when
            // DirectAccessMysqlNotNeedSqliteMenu is false.
            if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) CNN.getHostTableConfig("printerprev");
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            // Edits that were not saved are dropped.
            CNN.Printpre.RejectChanges();
            Close();
        }
    }
}
