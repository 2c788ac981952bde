/*
 * Shows a menu whose buttons each open another form modally. Every form goes through ShowDlg,
 * which disposes it once it closes. The order-processing form gets inSysManage set to true before
 * it is shown.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// System management of the older home menu (frmCnMainMenu): order processing, delivery
    /// report, main-menu and customer-mode settings.
    /// </summary>
    public partial class frmManage : Form
    {
        public frmManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ShowDialog blocks until the form closes, so disposal happens only afterwards; each click
        /// builds a fresh instance.
        /// </summary>
        private void ShowDlg(Form frm)
        {
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btManageOrder_Click(object sender, EventArgs e)
        {
            frmManageOrder fmanger = new frmManageOrder();
            // Set before ShowDlg so the flag is already in place when the form loads.
            fmanger.inSysManage = true;
            ShowDlg(fmanger);
        }

        private void btDlrp_Click(object sender, EventArgs e) { ShowDlg(new frmDlrp()); }
        private void btMainMenuSetup_Click(object sender, EventArgs e) { ShowDlg(new frmmainmenuSetup()); }
        private void btCustMode_Click(object sender, EventArgs e) { ShowDlg(new frmCustModeSetting()); }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
