/*
 * The home screen of a Windows Forms ordering program. On load it places and sizes itself and
 * shows, greys or hides each function button from configuration. Each time it is activated it
 * rebuilds the order-type buttons from CNN.OrderTypeTB and relabels every button in the current
 * language. Order-type, phone-in and quick-pay clicks ask for any login their settings require,
 * then fill the shared CNN.TableForm or CNN.OrderForm, recreating it if it has been disposed, and
 * hide this menu. Login state is shared with other screens through CNN.WaiterID, CNN.WaiterRole
 * and the GlobalConstants login flags.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// The home menu (CNN.HomeForm): one button per enabled order type, and the home functions
    /// that the Home* settings switch on or off. Each opens the screen that does the job, behind
    /// the login its setting asks for.
    /// </summary>
    public partial class frmMainMenu : Form
    {
        public frmMainMenu()
        {
            InitializeComponent();
        }

        private void frmMainMenu_Load(object sender, EventArgs e)
        {
            // Pins the menu to the parent's top-left corner and makes it 15 pixels smaller than
            // the stored window size in each direction, the same size the cash pay-out screen is
            // given.
            Top = 0;
            Left = 0;
            Width = CNN.WinFormWidth - 15;
            Height = CNN.WinFormHeight - 15;

            ShowButton(btPhoneIn, CNN.boolConfig("MainPhoneIn"));
            // HomePayLocation and HomeEmpReportLocation give the button's place (1 to 6); the pay
            // button is off above 6, the employee report at 0.
            ShowButton(btnPay, CNN.intConfig("HomePayLocation") <= 6);
            // SetChildIndex reorders the button within palFunction's flow, so a location of 3
            // gives child index 2, the third slot; a location of 0 or less keeps the designer's
            // place while the button stays on.
            if (CNN.intConfig("HomePayLocation") > 0 && CNN.intConfig("HomePayLocation") <= 6)
                palFunction.Controls.SetChildIndex(btnPay, CNN.intConfig("HomePayLocation") - 1);
            ShowButton(BnCashPayment, CNN.boolConfig("HomeQuickCashPay"));
            ShowButton(bnCreditCardPayment, CNN.boolConfig("HomeQuickCreditPay"));
            ShowButton(btClosingReport, !CNN.boolConfig("NoClosingReportAtHomePage"));
            ShowButton(btCashPayOut, !CNN.boolConfig("NoCashPayOutAtHomePage"));
            // Any positive location turns the employee report on, but only 1 to 6 moves it, so a
            // value of 9 shows the button in its designer place.
            ShowButton(btEmpReport, CNN.intConfig("HomeEmpReportLocation") > 0);
            if (CNN.intConfig("HomeEmpReportLocation") > 0 && CNN.intConfig("HomeEmpReportLocation") <= 6)
                palFunction.Controls.SetChildIndex(btEmpReport, CNN.intConfig("HomeEmpReportLocation") - 1);
            ShowButton(btTimeCard, CNN.boolConfig("UseTimecard"));
            ShowButton(btWaiterLogin, CNN.boolConfig("MainMenuWaiterLogin"));
        }

        private void frmMainMenu_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the menu comes back to the front, so a language switch or
            // waiter login made elsewhere shows up in the button labels.
            ButtonLangue();
        }

        /// <summary>
        /// A button that is off keeps its place greyed out, unless HomeMenuAutoSort closes the gap.
        /// </summary>
        private void ShowButton(Button bt, bool show)
        {
            // Enabled follows show directly, so a button left visible by the no-auto-sort rule
            // still cannot be clicked.
            bt.Enabled = show;
            bt.Visible = show || !CNN.boolConfig("HomeMenuAutoSort");
        }

        private void ButtonLangue()
        {
            while (palOrderType.Controls.Count > 0) palOrderType.Controls[0].Dispose();
            // The order-type table is loaded only while it has no rows, so later activations reuse
            // the rows already in memory.
            if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();
            // Only rows with isenable = 1 get a button, in the table's row order.
            foreach (DataRow dr in CNN.OrderTypeTB.Select("isenable = 1"))
            {
                Button bt = new Button();
                bt.Name = "btodtype" + dr["id"].ToString();
                // The id is stored as a boxed int because btOrderType_Click unboxes it with a
                // direct (int) cast; a value of another type would throw there.
                bt.Tag = Convert.ToInt32(dr["id"]);
                // With enLang the English name is shown, otherwise the Chinese one.
                bt.Text = CNN.enLang ? dr["enname"].ToString() : dr["cnname"].ToString();
                bt.Size = new Size(167, 150);
                bt.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
                bt.BackColor = Color.BurlyWood;
                // All order-type buttons share one handler, which tells them apart only by Tag.
                bt.Click += new EventHandler(btOrderType_Click);
                palOrderType.Controls.Add(bt);
            }
            btPhoneIn.Text = CNN.funcLang("Phone In");
            btnPay.Text = CNN.funcLang("Pay");
            BnCashPayment.Text = CNN.funcLang("Quick Cash Pay");
            bnCreditCardPayment.Text = CNN.funcLang("Quick Credit Pay");
            btClosingReport.Text = CNN.funcLang("Closing Report");
            btCashPayOut.Text = CNN.funcLang("Cash Pay Out");
            btEmpReport.Text = CNN.funcLang("Employee Report");
            btTimeCard.Text = CNN.funcLang("Time Card");
            // While a home waiter login is held the button offers logout and shows the waiter's
            // name on a second line.
            btWaiterLogin.Text = GlobalConstants.blnWaiterLogin ? CNN.funcLang("Waiter Logout") + "\r\n" + CNN.getWaiterName(CNN.WaiterID) : CNN.funcLang("Waiter Login");
            btManageOrder.Text = CNN.funcLang("Manager Order");
            bnManage.Text = CNN.funcLang("System Management");
            BtLang.Text = CNN.funcLang("English/中文");
            btExit.Text = CNN.funcLang("Exit");
        }

        /// <summary>
        /// The waiter login of the open-order list: each role needs its right to start orders.
        /// With MainMenuWaiterLogin the login holds until the home logout.
        /// </summary>
        private bool WaiterLogin()
        {
            int[] results = LoginLib.WaiterLogin();
            // results[0] is the staff id and results[1] the role; roles 1, 2 and 3 each need their
            // own new-order setting, and any other role passes these checks.
            if (results[1] == 1 && !CNN.boolConfig("IsWaiterNewOrder")) return false;
            if (results[1] == 2 && !CNN.boolConfig("IsDeliveryNewOrder")) return false;
            if (results[1] == 3 && !CNN.boolConfig("IsCashierNewOrder")) return false;
            // A -1 in either slot ends the login with false, and CNN.WaiterID and CNN.WaiterRole
            // are then left unchanged.
            if (results[1] == -1 || results[0] == -1) return false;
            // The id and role are stored even without MainMenuWaiterLogin, so CheckOrderForm can
            // pass the id to the order screen.
            CNN.WaiterID = results[0];
            CNN.WaiterRole = results[1];
            if (CNN.boolConfig("MainMenuWaiterLogin"))
            {
                GlobalConstants.blnWaiterLogin = true;
                GlobalConstants.blnCashierLogin = true;
                GlobalConstants.CurrentCashierID = CNN.WaiterID;
            }
            return true;
        }

        private bool HasWaiterLogin()
        {
            // Both must hold: a leftover blnWaiterLogin flag does not skip the password while
            // MainMenuWaiterLogin is off.
            return CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin;
        }

        private void btOrderType_Click(object sender, EventArgs e)
        {
            int OrderType = (int)((Control)sender).Tag;
            // Dine-in goes to the table map unless DineInSkipTableSelect; buffet only with
            // HomeBuffetJumpTablePage.
            if ((OrderType == GlobalConstants.ORDER_TYPE_DINE_IN && !CNN.boolConfig("DineInSkipTableSelect"))
                || (OrderType == GlobalConstants.ORDER_TYPE_BUFFET && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                // A login is asked only when a dine-in password setting is on,
                // LoadTablePageNoNeedPassword is off and no home login is held; a failed login
                // leaves the menu showing.
                if ((CNN.boolConfig("DineInNeedPassword") || CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay"))
                    && !CNN.boolConfig("LoadTablePageNoNeedPassword") && !HasWaiterLogin())
                {
                    if (!WaiterLogin()) return;
                }
                CNN.OrderType = OrderType;
                // The table screen is one shared instance; a disposed one is replaced by a new
                // form under the same MDI parent.
                if (CNN.TableForm.IsDisposed)
                {
                    CNN.TableForm = new frmtableSelect();
                    CNN.TableForm.MdiParent = MdiParent;
                }
                // These reset the table screen to a fresh start from the home menu, with no table
                // name and zero guests.
                CNN.TableForm.MainLoadTable = true;
                CNN.TableForm.OrderLoadTable = false;
                CNN.TableForm.strTableName = "";
                CNN.TableForm.numPerson = 0;
                CNN.TableForm.Show();
                CNN.TableForm.Activate();
                CNN.TableForm.BringToFront();
                CNN.TableAutoRefresh = true;
                Hide();
                return;
            }
            // OnlyManageCanOrder is checked first and replaces the waiter login with a manager
            // login. CNN.isLogin is cleared before every manager or owner login in this form.
            if (CNN.boolConfig("OnlyManageCanOrder"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin()) return;
            }
            else if (CNN.boolConfig("PasswordForNewOrder") && !HasWaiterLogin())
            {
                if (!WaiterLogin()) return;
            }
            // The order type is set before the order screen is checked and reset, and setOrderType
            // runs only after the screen is shown.
            CNN.OrderType = OrderType;
            CheckOrderForm();
            CNN.OrderForm.NewOrder();
            ShowOrderForm();
            CNN.OrderForm.setOrderType(OrderType);
        }

        private void CheckOrderForm()
        {
            // The order screen is reused across orders and recreated only once disposed.
            if (CNN.OrderForm.IsDisposed)
            {
                CNN.OrderForm = new frmSetOrder();
                CNN.OrderForm.MdiParent = MdiParent;
            }
            // The waiter id is handed over only with PasswordForNewOrder, the setting under which
            // WaiterLogin filled it.
            if (CNN.boolConfig("PasswordForNewOrder")) CNN.OrderForm.WaiterID = CNN.WaiterID;
        }

        private void ShowOrderForm()
        {
            CNN.OrderForm.Show();
            CNN.OrderForm.Activate();
            CNN.OrderForm.BringToFront();
            Hide();
        }

        private void btPhoneIn_Click(object sender, EventArgs e)
        {
            // Phone-in orders take the configured default order type and ask for no login here.
            CNN.OrderType = CNN.intConfig("PhoneInDefaultOrderType");
            CheckOrderForm();
            CNN.OrderForm.NewOrder();
            ShowOrderForm();
            CNN.OrderForm.HomeLoadPhone();
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            if (CNN.boolConfig("HomePayNeedManagePassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin()) return;
            }
            // The full pay screen is a new form each time, not a shared instance.
            frmPayOrder frmpay = new frmPayOrder();
            frmpay.MdiParent = MdiParent;
            frmpay.Show();
        }

        private void BnCashPayment_Click(object sender, EventArgs e)
        {
            if (CNN.boolConfig("HomeQuickCashPayNeedManagePassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin()) return;
            }
            HomePay(false);
        }

        private void bnCreditCardPayment_Click(object sender, EventArgs e)
        {
            HomePay(true);
        }

        /// <summary>
        /// Opens the order of the entered daily number in pay mode, with cash or card chosen.
        /// </summary>
        private void HomePay(bool isCredit)
        {
            frmNumInput fnum = new frmNumInput();
            fnum.showTitle = CNN.funcLang("Order No.");
            fnum.IsShowDot = false;
            fnum.ShowDialog();
            int TodaysID = 0;
            // Both the dialog's status and an integer parse are needed, so entering "12" gives 12,
            // while a cancel or a blank entry returns without doing anything.
            bool ok = fnum.status && int.TryParse(fnum.value, out TodaysID);
            fnum.Dispose();
            if (!ok) return;

            int OrderID = -1;
            string mess = "";
            // IsExistAndPaid fills OrderID through ref; if the order is unpaid and OrderID is
            // still -1, the number matched no order.
            if (CNN.IsExistAndPaid(TodaysID, ref OrderID)) mess = "The order has been paid.";
            else if (OrderID == -1) mess = "The order is not found.";
            if (mess != "")
            {
                frmShowMess msg = new frmShowMess(mess, 5);
                msg.ShowDialog();
                msg.Dispose();
                return;
            }
            CheckOrderForm();
            // Exactly one of the cash and credit flags is set, and ReLoad makes the order screen
            // load OrderID in pay mode.
            CNN.OrderForm.OrderID = OrderID;
            CNN.OrderForm.isPayOrder = true;
            CNN.OrderForm.isHomeCreditPay = isCredit;
            CNN.OrderForm.isHomeCashPay = !isCredit;
            CNN.OrderForm.ComeFromManageeOrder = false;
            CNN.OrderForm.ReLoad = true;
            ShowOrderForm();
        }

        private void btClosingReport_Click(object sender, EventArgs e)
        {
            // The closing report is modal and is disposed as soon as it closes.
            frmClosingReport frmreport = new frmClosingReport();
            frmreport.ShowDialog();
            frmreport.Dispose();
        }

        private void btCashPayOut_Click(object sender, EventArgs e)
        {
            CNN.isLogin = false;
            // The pay-out screen opens only after a manager login and gets the same size as this
            // menu.
            if (LoginLib.SuperLogin())
            {
                frmCashPayout frmcashpay = new frmCashPayout();
                frmcashpay.MdiParent = MdiParent;
                frmcashpay.Height = CNN.WinFormHeight - 15;
                frmcashpay.Width = CNN.WinFormWidth - 15;
                frmcashpay.Show();
            }
        }

        /// <summary>
        /// Staff see their own report and a manager picks anyone's; with
        /// EmployeeReportOnlyBossPassword only the owner's password opens it.
        /// </summary>
        private void btEmpReport_Click(object sender, EventArgs e)
        {
            int staffID = -1;
            int role = 0;
            // The owner path leaves staffID at -1 and role at 0, so it always goes through the
            // staff picker.
            if (CNN.boolConfig("EmployeeReportOnlyBossPassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.BossLogin()) return;
            }
            else
            {
                int[] results = LoginLib.WaiterLogin();
                if (results[0] == -1 || results[1] == -1) return;
                staffID = results[0];
                role = results[1];
            }
            // Role 0 picks a staff member, starting from the logged-in id; any other role goes
            // straight to its own report.
            if (role == 0)
            {
                frmEmSelect frmsel = new frmEmSelect(staffID);
                frmsel.ShowDialog();
                staffID = frmsel.WaiterID;
                frmsel.Dispose();
                // -1 after the picker closes means no one was chosen, so no report opens.
                if (staffID == -1) return;
            }
            frmEmployeeReport frmreport = new frmEmployeeReport(staffID);
            frmreport.ShowDialog();
            frmreport.Dispose();
        }

        private void btTimeCard_Click(object sender, EventArgs e)
        {
            frmCheckIn checkin = new frmCheckIn();
            checkin.ShowDialog();
            checkin.Dispose();
        }

        private void btWaiterLogin_Click(object sender, EventArgs e)
        {
            // The button toggles: logging out clears both login flags and sets the waiter, role
            // and cashier ids back to -1.
            if (GlobalConstants.blnWaiterLogin)
            {
                GlobalConstants.blnWaiterLogin = false;
                GlobalConstants.blnCashierLogin = false;
                GlobalConstants.CurrentCashierID = -1;
                CNN.WaiterID = -1;
                CNN.WaiterRole = -1;
            }
            else
            {
                // This login skips the new-order role checks that WaiterLogin makes, and it holds
                // whatever MainMenuWaiterLogin says.
                int[] results = LoginLib.WaiterLogin();
                if (results[0] == -1 || results[1] == -1) return;
                CNN.WaiterID = results[0];
                CNN.WaiterRole = results[1];
                GlobalConstants.blnWaiterLogin = true;
                GlobalConstants.blnCashierLogin = true;
                GlobalConstants.CurrentCashierID = CNN.WaiterID;
            }
            // The labels are rebuilt so the button switches between login and logout with the
            // waiter's name.
            ButtonLangue();
        }

        private void btManageOrder_Click(object sender, EventArgs e)
        {
            if (CNN.boolConfig("PasswordFromHomeToManagerOrder"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin()) return;
            }
            frmOpenOrder fom = new frmOpenOrder();
            fom.MdiParent = MdiParent;
            fom.Show();
        }

        private void bnManage_Click(object sender, EventArgs e)
        {
            CNN.isLogin = false;
            if (LoginLib.SuperLogin())
            {
                CNN.AutoCloseManage = false;
                frmManage2 frmmanage = new frmManage2();
                frmmanage.MdiParent = MdiParent;
                frmmanage.Show();
            }
        }

        private void BtLang_Click(object sender, EventArgs e)
        {
            // In three-language mode turn3Lang moves to the next language; otherwise English and
            // Chinese swap.
            if (CNN.Lang3)
                CNN.turn3Lang();
            else
                CNN.enLang = !CNN.enLang;
            ButtonLangue();
        }

        private void btExit_Click(object sender, EventArgs e)
        {
            if (CNN.boolConfig("ExitNeedAdminPassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin()) return;
            }
            // Exit asks for a manager login only when ExitNeedAdminPassword is set.
            CNN.ExitApp();
        }
    }
}
