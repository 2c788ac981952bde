using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Gift card menu of the older home screen: add value to a card, deactivate a card, browse
    /// the cards.
    /// </summary>
    public partial class frmGiftSetting : Form
    {
        public frmGiftSetting()
        {
            InitializeComponent();
        }

        private void frmGiftSetting_Load(object sender, EventArgs e)
        {
            foreach (Control c in palMenu.Controls)
                c.Text = CNN.funcLang(c.Text);
        }

        private void ShowDlg(Form frm)
        {
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btAddValue_Click(object sender, EventArgs e) { ShowDlg(new frmAddValue1()); }
        private void btDeActivate_Click(object sender, EventArgs e) { ShowDlg(new frmDeActivate()); }
        private void btGiftCardBrowse_Click(object sender, EventArgs e) { ShowDlg(new frmGiftCardBrowse()); }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
