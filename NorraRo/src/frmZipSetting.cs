using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// The zip code table (zipmap) used for the delivery charge by zip: rows can be added, edited
    /// and deleted in the grid, and Save writes them to the server.
    /// </summary>
    public partial class frmZipSetting : Form
    {
        public frmZipSetting()
        {
            InitializeComponent();
        }

        private void frmZipSetting_Load(object sender, EventArgs e)
        {
            btSave.Text = CNN.funcLang("Save");
            btClose.Text = CNN.funcLang("Close");
            MainLib.loadZipMaptable();
            dgZip.DataSource = CNN.zipdatatable;
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            dgZip.EndEdit();
            CNN.SaveZipMap();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            // Edits that were not saved are dropped.
            CNN.zipdatatable.RejectChanges();
            Close();
        }
    }
}
