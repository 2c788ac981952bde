using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Thank-you screen shown after a self-service payment; it closes on a touch or after a few
    /// seconds.
    /// </summary>
    public partial class frmThankYou : Form
    {
        public string Msg = string.Empty;

        public frmThankYou()
        {
            InitializeComponent();
        }

        private void frmThankYou_Load(object sender, EventArgs e)
        {
            lbMsg.Text = CNN.funcLang(Msg);
            tmClose.Enabled = true;
        }

        private void frmThankYou_Close(object sender, EventArgs e)
        {
            tmClose.Enabled = false;
            Close();
        }
    }
}
