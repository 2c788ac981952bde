/*
 * Opens every management screen from one menu panel that fills the work area and is translated on
 * load and on each language switch. Reports and settings open as modal dialogs through ShowDlg,
 * which disposes each one once it closes. The open-order and order-processing screens open
 * modeless instead, as children of this form's MdiParent, so this menu stays usable beside them. A
 * timer reads CNN.AutoCloseManage on each tick.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// System management, opened after a manager login: reports, order processing, menu and
    /// system settings, staff and time card, gift and VIP cards. It closes itself once an order
    /// edited from here goes back home (CNN.AutoCloseManage).
    /// </summary>
    public partial class frmManage2 : Form
    {
        public frmManage2()
        {
            InitializeComponent();
        }

        private void frmManage2_Load(object sender, EventArgs e)
        {
            Top = 0;
            Left = 0;
            // The form sits at the top-left corner, 15 pixels narrower and shorter than the CNN
            // window size, e.g. a width of 1024 gives 1009.
            Width = CNN.WinFormWidth - 15;
            Height = CNN.WinFormHeight - 15;
            ButtonLangue();
        }

        private void ButtonLangue()
        {
            // The designer texts, kept in Tag, are the lookup keys.
            foreach (Control c in palMenu.Controls)
            {
                // Tag is filled only the first time, so every later call translates from the
                // designer text rather than from text already translated. A control that already
                // has a string Tag keeps it as its key.
                if (c.Tag == null) c.Tag = c.Text;
                c.Text = CNN.funcLang((string)c.Tag);
            }
        }

        private void tmAutoClose_Tick(object sender, EventArgs e)
        {
            // The flag is only read on a tick, so the form closes at the first tick after it
            // becomes true.
            if (CNN.AutoCloseManage) Close();
        }

        private void ShowDlg(Form frm)
        {
            // ShowDialog blocks until the dialog closes, and a form shown this way is not disposed
            // by closing, so it is disposed here.
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btClosingReport_Click(object sender, EventArgs e) { ShowDlg(new frmClosingReport()); }
        private void btIncomeReport_Click(object sender, EventArgs e) { ShowDlg(new frmIncomeReport()); }
        private void btCashierReport_Click(object sender, EventArgs e) { ShowDlg(new frmCashierReport()); }
        private void btCashierInvoice_Click(object sender, EventArgs e) { ShowDlg(new CashierReport()); }
        private void btDishReport_Click(object sender, EventArgs e) { ShowDlg(new frmDishReport()); }
        private void btOrderTypeReport_Click(object sender, EventArgs e) { ShowDlg(new frmOrderTypeReport()); }
        private void btOrderReport_Click(object sender, EventArgs e) { ShowDlg(new frmOrderReport()); }
        private void btCreditReport_Click(object sender, EventArgs e) { ShowDlg(new frmCreditReport()); }
        private void btMenuSet_Click(object sender, EventArgs e) { ShowDlg(new frmMenuSet()); }
        private void btOrderTypeSet_Click(object sender, EventArgs e) { ShowDlg(new frmOrderTypeSet()); }
        private void btQuickSpSet_Click(object sender, EventArgs e) { ShowDlg(new frmQuickSpSet(0)); }
        private void btSpecialMethod_Click(object sender, EventArgs e) { ShowDlg(new frmSpecialMethodSetting()); }
        private void btSpRequestInfo_Click(object sender, EventArgs e) { ShowDlg(new frmSpRequestInfo()); }
        private void btRateSet_Click(object sender, EventArgs e) { ShowDlg(new frmRateSet()); }
        private void btConfigTrans_Click(object sender, EventArgs e) { ShowDlg(new frmConfigTrans()); }
        private void btEmpSelect_Click(object sender, EventArgs e) { ShowDlg(new frmEmpSelect()); }
        /// <summary>
        /// This is the one button here that reloads data (Global.LoadEmployeesData) before building
        /// its dialog.
        /// </summary>
        private void btAdminSel_Click(object sender, EventArgs e) { Global.LoadEmployeesData(); ShowDlg(new frmAdminSel()); }
        private void btIssueVIPCard_Click(object sender, EventArgs e) { ShowDlg(new frmIssueVIPCard()); }
        private void btAddValue_Click(object sender, EventArgs e) { ShowDlg(new frmAddValue1()); }
        private void btDeActivate_Click(object sender, EventArgs e) { ShowDlg(new frmDeActivate()); }
        private void btGiftCardBrowse_Click(object sender, EventArgs e) { ShowDlg(new frmGiftCardBrowse()); }

        private void btEmpReport_Click(object sender, EventArgs e)
        {
            frmEmSelect frmsel = new frmEmSelect(-1);
            frmsel.ShowDialog();
            // WaiterID is read after the picker closes and before it is disposed; -1 is both the
            // value passed in and the value that skips the report.
            int staffID = frmsel.WaiterID;
            frmsel.Dispose();
            if (staffID != -1) ShowDlg(new frmEmployeeReport(staffID));
        }

        private void btOpenOrder_Click(object sender, EventArgs e)
        {
            frmOpenOrder fom = new frmOpenOrder();
            // Shown modeless and not disposed here. If this form has no MdiParent, the order
            // screen opens as a top-level window.
            fom.MdiParent = MdiParent;
            fom.Show();
        }

        private void btManageOrder_Click(object sender, EventArgs e)
        {
            frmManageOrder fmanger = new frmManageOrder();
            // This must be set before Show, because frmManageOrder checks it in OnLoad and hides
            // the card-batch button when it is false.
            fmanger.inSysManage = true;
            fmanger.MdiParent = MdiParent;
            fmanger.Show();
        }

        private void BtLang_Click(object sender, EventArgs e)
        {
            // In three-language mode CNN.turn3Lang moves to the next language; otherwise enLang
            // flips between the two. ButtonLangue then re-translates from the Tag keys.
            if (CNN.Lang3)
                CNN.turn3Lang();
            else
                CNN.enLang = !CNN.enLang;
            ButtonLangue();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
