/*
 * Lets staff edit each printer's eat-in and carry-out package copy counts in a grid bound to the
 * shared printer table. Load labels the form and builds four columns, two of them read-only. Save
 * commits the grid's pending edit, then stores the table; Close rolls back unsaved row changes.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Additional package tickets: how many copies each printer prints for eat-in and for
    /// carry-out orders (printers.eatincopies / carryoutcopies, read when the additional packages
    /// are printed). Save stores the printer table.
    /// </summary>
    public partial class frmAdvPackage : Form
    {
        public frmAdvPackage()
        {
            InitializeComponent();
        }

        private void frmAdvPackage_Load(object sender, EventArgs e)
        {
            label1.Text = CNN.funcLang("Eat In Copies") + " : " + CNN.funcLang("Eat In Package Print Count Setting.");
            label2.Text = CNN.funcLang("Carry Out Copies") + " : " + CNN.funcLang("Carry Out Package Print Count Setting.");
            btSave.Text = CNN.funcLang("Save");
            btClose.Text = CNN.funcLang("Close");
            DataView dv = CNN.printertb.DefaultView;
            // The grid shows no new-row line, so only the counts of existing printers are edited.
            dv.AllowNew = false;
            // Columns are built by hand so that only these four fields show.
            dgPackage.AutoGenerateColumns = false;
            dgPackage.DataSource = dv;
            addColumn("Lname", CNN.funcLang("Location"), true);
            addColumn("pname", CNN.funcLang("Printer"), true);
            addColumn("eatincopies", CNN.funcLang("Eat In Copies"), false);
            addColumn("carryoutcopies", CNN.funcLang("Carry Out Copies"), false);
        }

        private void addColumn(string name, string header, bool readOnly)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            // Binds the column to the table field of the same name, so edits land in printertb.
            column.DataPropertyName = name;
            column.HeaderText = header;
            column.ReadOnly = readOnly;
            column.Width = 140;
            dgPackage.Columns.Add(column);
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being typed, so its value reaches the table before
            // saving.
            dgPackage.EndEdit();
            CNN.savePrinterSetting();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            // Edits that were not saved are dropped.
            CNN.printertb.RejectChanges();
            Close();
        }
    }
}
