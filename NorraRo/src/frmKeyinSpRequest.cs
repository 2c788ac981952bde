using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Keys in the English and/or Chinese text of a special request of the given category;
    /// the caller reads EnName and CnName after DialogResult.OK.
    /// </summary>
    public partial class frmKeyinSpRequest : Form
    {
        private int SpCategory;

        public frmKeyinSpRequest(int SpCategory)
        {
            InitializeComponent();
            this.SpCategory = SpCategory;
        }

        public string EnName
        {
            get { return txtEnName.Text.Trim(); }
        }

        public string CnName
        {
            get { return txtCnName.Text.Trim(); }
        }

        private void frmKeyinSpRequest_Load(object sender, EventArgs e)
        {
            keyboard1.InputControl = txtEnName;
            lbEnName.Text = CNN.funcLang("English");
            lbCnName.Text = CNN.funcLang("Chinese");
            btOK.Text = CNN.funcLang("OK");
            btCancel.Text = CNN.funcLang("Cancel");
        }

        private void txtEnName_Enter(object sender, EventArgs e)
        {
            keyboard1.InputControl = txtEnName;
        }

        private void txtCnName_Enter(object sender, EventArgs e)
        {
            keyboard1.InputControl = txtCnName;
        }
    }
}
