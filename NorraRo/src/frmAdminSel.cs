using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Time-card administration, opened from the time clock after an admin login: employee
    /// cards, the hours report and the time-card admin screen.
    /// </summary>
    public partial class frmAdminSel : Form
    {
        public frmAdminSel()
        {
            InitializeComponent();
        }

        private void ShowDlg(Form frm)
        {
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btEmpCardMgmt_Click(object sender, EventArgs e) { ShowDlg(new frmEmpCardMgmt()); }
        private void btAdminReport_Click(object sender, EventArgs e) { ShowDlg(new frmAdminReport()); }
        private void btAdmin_Click(object sender, EventArgs e) { ShowDlg(new frmAdmin()); }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
