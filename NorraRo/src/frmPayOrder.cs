/*
 * Lists orders for the cashier and acts on the one picked, based on which mode radio button is
 * checked: pay, unlock, split or change pay type. searchorder narrows the base condition for the
 * order type with a pay-status clause and an optional waiter clause, then hands it to ShowButt.
 * modify locks the picked order before dispatching; each branch either unlocks it or passes it on
 * to another form. Timers drive the form: InitTime loads the list just after activation,
 * AutoRefresh reloads it, and AutoClose and AutoPhone close the form when a global signal appears.
 * Closing goes back to a screen chosen by CNN.DefaultLoadPage.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    public partial class frmPayOrder : frmGetorder
    {
        public frmPayOrder()
        {
            InitializeComponent();
        }
        public bool isPayOrder =false;
        public bool isEditOrder =false;
        public int OpOrderID = -1;//用于合单  订单结算后显示合单的功能
        public bool ComeFromTable = false;
        /// <summary>
        /// Read only by btClose_Click, and only when DefaultLoadPage is not 1. It sends the close
        /// back to the order form.
        /// </summary>
        public bool ComeFromSetOrder = false;
        /// <summary>
        /// Shared by modify and AutoSplitOrder. modify fills it with the picked order's details,
        /// and AutoSplitOrder reads those rows before reloading the table once per order.
        /// Afterwards it holds the details of the last order processed.
        /// </summary>
        private DataTable OrderDetailDataTable = new DataTable();
        /// <summary>
        /// Must be set to the order being split before AutoSplitOrder is called, because that
        /// method reads no parameter.
        /// </summary>
        private int orgOrderID = -1;
        /// <summary>
        /// Filled by reference from CNN.CreateNewOrder for each sub-order that AutoSplitOrder
        /// creates. The detail-row updates then move rows to this ID.
        /// </summary>
        private int newOrderID = -1;
        /// <summary>
        /// AutoSplitOrder records these today IDs: the original order's TodaysID and the value
        /// returned for the newest sub-order.
        /// </summary>
        private int orgTodayID = 0;
        private int newTodayID = 0;
        /// <summary>
        /// Waiter filter for the list. -1 means no filter; any other value adds a WaiterID clause
        /// to the query. Only btWaiter changes it and only btRefresh clears it, so it survives
        /// reactivation of the form.
        /// </summary>
        private int ListWaiterID = -1;

        /// <summary>
        /// Relabels controls through CNN.funcLang so a language switch takes effect. sLang and
        /// frmPayOrder_Activated call it after the base setLang.
        /// </summary>
        private void setLang2()
        {
            btCashdrawer.Text = CNN.funcLang("Open Cashdrawer");
            bnNS.Text = CNN.funcLang("Order Type Filter");
            ChOnlyUnPay.Text = CNN.funcLang("Only UnPay");
            rdUnLock.Text = CNN.funcLang("UnLock Order");
            rdSplitOrder.Text = CNN.funcLang("Split Order");
            btUnionPay.Text = CNN.funcLang("Union Order Pay");
            rdPayOrder.Text = CNN.funcLang("Pay Order");
            rdChangePayType.Text = CNN.funcLang("Change Pay Type");
            btExit.Text = (CNN.DefaultLoadPage == 1) ? CNN.funcLang("Exit") : CNN.funcLang("Close");
            // The label names the state a click would switch to. While Only UnPay is on, the
            // button offers Show All Order.
            btShowAllOrder.Text = (ChOnlyUnPay.Checked) ? CNN.funcLang("Show All Order") : CNN.funcLang("Only UnPay");
            btRefresh.Text = CNN.funcLang("Refresh");
            // With a waiter filter set, the waiter's name goes on a second line under the caption.
            // With ListWaiterID at -1 only the caption shows.
            btWaiter.Text = CNN.funcLang("Waiter") + ((ListWaiterID == -1) ? "" : Common.Globals.CRLF + CNN.getWaiterName(ListWaiterID));
            btNewOrder.Text = CNN.funcLang("New Order");
        }
        /// <summary>
        /// Picks where to go on close from CNN.DefaultLoadPage: 1 or 3 go to the main menu; 0, or
        /// ComeFromSetOrder, go to a cleared order form; 2 goes to a new table selection form; 4
        /// only disposes. Page 1 is tested first, so ComeFromSetOrder has no effect there. Any
        /// other value leaves this form open.
        /// </summary>
        protected override void btClose_Click()
        {
            if (CNN.DefaultLoadPage == 1)
            {
                // The shared home form may have been disposed elsewhere. In that case it is
                // rebuilt as an MDI child of the root form before being shown.
                if (CNN.HomeForm.IsDisposed)
                {
                    CNN.HomeForm = new frmMainMenu();
                    CNN.HomeForm.MdiParent = CNN.rootForm;
                }
                CNN.HomeForm.Show();
                CNN.HomeForm.Activate();
                CNN.HomeForm.BringToFront();
                this.Dispose();
            }
            else if ((CNN.DefaultLoadPage == 0) || (this.ComeFromSetOrder) )
            {
                if (CNN.OrderForm.IsDisposed)
                {
                    CNN.OrderForm = new frmSetOrder();
                    CNN.OrderForm.MdiParent = CNN.rootForm;
                }
                // Passes the logged-in waiter to the order form only when new orders need a
                // password.
                if (CNN.boolConfig("PasswordForNewOrder"))
                    CNN.OrderForm.WaiterID = CNN.WaiterID;  
                CNN.OrderForm.ClearOrder();
                CNN.OrderForm.Show();
                CNN.OrderForm.Activate();
                CNN.OrderForm.BringToFront();
                this.Dispose();
            }
            else if (CNN.DefaultLoadPage == 2)
            {
                // The table screen is shown with the order type set to 1, and the order form is
                // cleared before the table form opens.
                CNN.OrderType = 1;
                if (CNN.OrderForm.IsDisposed)
                {
                    CNN.OrderForm = new frmSetOrder();
                    CNN.OrderForm.MdiParent = CNN.rootForm;
                }
                CNN.OrderForm.ClearOrder();
                // Unlike the home and order forms, a new table form is always created here and not
                // reused.
                CNN.TableForm = new frmtableSelect();
                CNN.TableForm.MdiParent = CNN.rootForm;
                CNN.TableForm.MainLoadTable = true;
                CNN.TableForm.Show();
                CNN.TableForm.Activate();
                CNN.TableForm.BringToFront();
                
                CNN.TableAutoRefresh = true;
                this.Dispose();
            }
            else if (CNN.DefaultLoadPage == 3)
            {
                if (CNN.HomeForm.IsDisposed)
                {
                    CNN.HomeForm = new frmMainMenu();
                    CNN.HomeForm.MdiParent = CNN.rootForm;
                }
                CNN.HomeForm.Show();
                CNN.HomeForm.Activate();
                CNN.HomeForm.BringToFront();
                this.Dispose();
            }
            else if (CNN.DefaultLoadPage == 4)
            {
                this.Dispose();
            }
        }
        /// <summary>
        /// Changes language, either by cycling through three languages or by flipping English on or
        /// off. Then it reloads sizes and options, both label sets, and the list through init.
        /// </summary>
        protected override void sLang()
        {
            if (CNN.Lang3)
            {
                CNN.turn3Lang();
            }
            else
            {
                CNN.enLang = !CNN.enLang;
            }
            this.baseDataLoad();
            this.setLang();
            setLang2();
            this.init();
        }
        /// <summary>
        /// Sizes the form 15 pixels inside the configured window size and refreshes the order-type
        /// label. It also applies options from config. bnNS_Click and sLang call it again, so every
        /// step must be safe to repeat.
        /// </summary>
        public override void baseDataLoad()
        {
            this.Width = CNN.WinFormWidth - 15;
            this.Height = CNN.WinFormHeight - 15;
            ShowListStatu();
            btExit.Text = (CNN.DefaultLoadPage == 1) ? CNN.funcLang("Exit") : CNN.funcLang("Close");
            if(CNN.config("WellcomeMessage")!="")
            {
                // The welcome text is sent with a control prefix here; frmPayOrder_Activated sends
                // it without one.
                CNN.setcustomerdisplay("\x1B@\r" + CNN.config("WellcomeMessage"));
            }
            // Set only to true, so once the config has turned key sorting on, a later call leaves
            // it on.
            if (CNN.boolConfig("PayOrderListSortByID"))
                listSortByKeyControl = true;
            // Lite mode hides the waiter, union pay and split controls. btNewOrder moves to
            // btWaiter's left edge (308), and btRefresh then takes that same x. They stay apart
            // only because they sit on different rows (y 188 and 49).
            if (CNN.intConfig("LiteMode") == 1)
            {
                btWaiter.Visible = false;
                btUnionPay.Visible = false;
                rdSplitOrder.Visible = false;
                btNewOrder.Left = btWaiter.Left;
                btRefresh.Left = btNewOrder.Left;

            }
            // Change Pay Type is shown only when credit card payment is off. Nothing here hides it
            // again.
            if (!CNN.boolConfig("creditcardpayment"))
                rdChangePayType.Visible = true;
        }

        private void rdUnLock_CheckedChanged(object sender, EventArgs e)
        {
            rdUnLock.BackColor = (rdUnLock.Checked) ? Color.White : Color.BurlyWood;
        }
        /// <summary>
        /// conditionint 0 means no order-type filter and gives an empty label. A value n shows
        /// entry n-1 of the English or Chinese type names; for example, conditionint 2 shows
        /// OrdertypesEn[1] when enLang is on.
        /// </summary>
        private void ShowListStatu()
        {
            if (conditionint - 1 > -1)
            {
                lbOrderType.Text = (CNN.enLang) ? CNN.OrdertypesEn[conditionint - 1] : CNN.OrdertypesCn[conditionint - 1];
            }
            else
            {
                lbOrderType.Text ="";
            }
        }
        /// <summary>
        /// Runs both when the button becomes checked and when it is unchecked. Either way it forces
        /// Only UnPay on and goes back to page 1. The forced check re-runs the search only if Only
        /// UnPay was off before.
        /// </summary>
        private void rdPayOrder_CheckedChanged(object sender, EventArgs e)
        {
            rdPayOrder.BackColor = (rdPayOrder.Checked) ? Color.White : Color.BurlyWood;
            ChOnlyUnPay.Checked = true;
            PageNum = 1;
            ShowListStatu();
        }
        /// <summary>
        /// Unless the drawer may open without a password, one of three logins must succeed first.
        /// Each success is logged through cashierOpenlog with the employee ID, or 0 after a
        /// supervisor login.
        /// </summary>
        private void btCashdrawer_Click(object sender, EventArgs e)
        {
            if (!CNN.boolConfig("OpenCashdrawerNoPassword"))
            {
                if (CNN.boolConfig("WaiterCanOpenCashdrawerWithPassword"))
                {
                    int[] tmp = new int[2];
                    // WaiterLogin returns the employee ID in element 0 and the role in element 1.
                    // -1 in either element means no valid login, and the drawer stays shut.
                    tmp = LoginLib.WaiterLogin();
                    if ((tmp[1] == -1) || (tmp[0] == -1) )
                        return;
                    CNN.cashierOpenlog(tmp[0], 0, 0, 0);

                }
                else if (CNN.boolConfig("CashierAndManagerForCashPay"))
                {
                    int[] tmp = new int[2];
                    tmp = LoginLib.WaiterLogin();
                    if ((tmp[1] == -1) || (tmp[0] == -1))
                        return;
                    // In this mode only roles 0 and 3 may open the drawer; any other role returns
                    // silently.
                    if ((tmp[1] != 0) && (tmp[1] != 3))
                        return;
                    CNN.cashierOpenlog(tmp[0], 0, 0, 0);
                }
                else
                {
                    // isLogin is cleared first so that SuperLogin asks for credentials again.
                    CNN.isLogin = false;
                    if (!LoginLib.SuperLogin())
                    {
                        return;
                    }
                    CNN.cashierOpenlog(0, 0, 0, 0);
                }
            }
            CNN.opencashdrawer();
        }
        /// <summary>
        /// Turning the filter off shows it grey. Either change reloads the list with the base
        /// condition for the current order type.
        /// </summary>
        private void ChOnlyUnPay_CheckedChanged(object sender, EventArgs e)
        {
            ChOnlyUnPay.BackColor = (ChOnlyUnPay.Checked) ? Color.White : Color.LightGray;
            searchorder(condistions[conditionint]);
        }
        //show butt button
        protected override void searchorder(string conditionstr)
        {
            // orderTable is null until the list has been loaded, so an early event, such as a
            // checkbox change during setup, does nothing.
            if (orderTable == null)
                return;
            string tmpwaiter = " ";
            if (ListWaiterID != -1)
            {
                tmpwaiter = " and WaiterID =" + ListWaiterID.ToString() + " ";
            }
            // Change Pay Type mode lists only paid orders and ignores Only UnPay. Otherwise Only
            // UnPay lists unpaid orders with a subtotal above 0.001, which leaves out empty
            // orders.
            if (rdChangePayType.Checked)
            {
                conditionstr = conditionstr + " and paystatus=1 " + tmpwaiter;
            }
            else
            if (ChOnlyUnPay.Checked)
            {
                conditionstr = conditionstr + " and paystatus<>1 and subtotal >0.001" + tmpwaiter;
            }
            try
            {
                // Any exception from ShowButt is caught and dropped, so a failed query shows no
                // message.
                ShowButt(PageNum, conditionstr + tmpwaiter);
            }
            catch (Exception ex)
            { }

        }//通过给定的条件参数查找订单
        //accept radiobutton wanted param
        protected override void searchcond2(int odtype)
        {
            // Maps odtype 0 to 5 onto extra status clauses; any other value runs no search. The
            // clause then goes through searchorder, which adds the mode and Only UnPay clauses on
            // top with AND.
            string tmpwaiter = " ";
            if (ListWaiterID != -1)
            {
                tmpwaiter = " and WaiterID =" + ListWaiterID.ToString() + " ";
            }

            switch (odtype)
            {

                case 0: //unfinished and unpaid
                    searchorder(condistions[conditionint] + " and finished <> 1  and paystatus <> 1 " + tmpwaiter);
                    break;
                case 1: //FINISHED but unpaid
                    searchorder(condistions[conditionint] + " and finished = 1 and paystatus <>1 " + tmpwaiter);
                    break;
                case 2: //paid
                    searchorder(condistions[conditionint] + " and paystatus =1 " + tmpwaiter);
                    break;
                case 3: //all
                    searchorder(condistions[conditionint] + tmpwaiter);
                    break;
                case 4://void order
                    searchorder(condistions[conditionint] + " and OrderIsVoid =1 " + tmpwaiter);
                    break;
                case 5:
                    //bill checked finished
                    searchorder(condistions[conditionint] + " and finished = 1 and  IsPrintChecked = 1 " + tmpwaiter);
                    break;
            }
            return;
        }
        /// <summary>
        /// Entry point for a picked order. GetOrderInfoAndLock locks the order and reports two
        /// things: whether it is missing (dbupdate) and whether another machine holds it (bLock).
        /// The mode radio buttons share one container, so exactly one of the mode branches below
        /// runs.
        /// </summary>
        protected override void modify(int OrderID)
        {
            bool dbupdate = false;
            bool bLock = false;
            DataTable tbOrders = GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref bLock, ref dbupdate);
            // Finds the order's row in the loaded list by primary key. The dine-in and waiter
            // checks below read its orderType, WaiterID and Paystatus.
            DataRow drOrder = orderTable.Rows.Find(OrderID);
            // A missing order only shows a message, before any mode is handled.
            if (dbupdate)
            {
                frmShowMess showmess1 = new frmShowMess("The order is not found.", 5);
                showmess1.ShowDialog();
                showmess1.Dispose();
                return;
            }
            // Unlock mode releases the lock through the local UnLockOrder, which acts only on the
            // host or on a lock this session holds.
            if (this.rdUnLock.Checked)
            {
                UnLockOrder( OrderID );
                return;
            }
            if (rdPayOrder.Checked)
            {
                int[] tmp;
                // Dine-in orders under the owner rule need a login unless dine-in payment is set
                // to need no password. The login must match the order's waiter, or be a role-0
                // login when managers may edit waiter orders. Otherwise the order is unlocked and
                // nothing opens.
                if ((System.Convert.ToInt32(drOrder["orderType"]) == 1) && CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay")
                    && (!CNN.boolConfig("PayDineOrderNoNeedPassword"))
                    )
                {
                    tmp = new int[2];
                    tmp = LoginLib.WaiterLogin();
                    if ((tmp[1] == -1) || (tmp[0] == -1))
                    {
                        GlobalFunctions.UnLockOrder(OrderID, this);
                        return;
                    }
                    if ((Convert.ToInt32(drOrder["WaiterID"]) == tmp[0]) || (CNN.boolConfig("ManagerCanEditWaiterOrder") && (tmp[1] == 0) ))
                    { }
                    else
                    {
                        GlobalFunctions.UnLockOrder(OrderID, this);
                        return;
                    }
                    // The login becomes the current waiter unless config says editing keeps the
                    // waiter unchanged.
                    if (!CNN.boolConfig("EditOrderNoChangeWaiter"))
                    {
                        CNN.WaiterID = tmp[0];
                        CNN.WaiterRole = tmp[1];
                    }
                }

                // A lock held elsewhere is cleared only if this machine is the host; the locked
                // message below still shows.
                if (bLock) UnLockOrder( OrderID );
                if (!bLock)
                {
                    CNN.GetOrderDetailInfo(OrderID, ref OrderDetailDataTable);
                    int splitTag = 0;
                    int splitID = 0;
                    if (OrderDetailDataTable.Rows.Count > 0)
                    {
                        // Only the last detail row is read. For example, rows with SplitID 0, 0
                        // and 2 give splitID 2, which triggers the automatic split.
                        splitTag = System.Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitTag"]);
                        splitID = System.Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitID"]);
                    }
                    if (splitID > 0)
                    {
                        // Dine-in orders skip the automatic split when DineInOrderNotAutoSplit is
                        // set; all other orders with a pending split are divided first.
                        if ((System.Convert.ToInt32(drOrder["orderType"]) == 1) && CNN.boolConfig("DineInOrderNotAutoSplit"))
                        { }
                        else
                        {
                            this.orgOrderID = OrderID;
                            AutoSplitOrder();
                        }
                    }
                    // With the popup list turned on, a split order is paid by choosing one part.
                    // SplitFrom returns the parent's ID, or an empty string, so the list always
                    // starts from the root order.
                    if ((splitTag > 0 || CNN.SplitMode(OrderID) == "0")
                            && (CNN.boolConfig("SplitOrderPopupList")))
                    {
                        int tmpSplitOrderID = OrderID;
                        string newSplitFrom = CNN.SplitFrom(OrderID);
                        if (newSplitFrom != "")
                            tmpSplitOrderID = System.Convert.ToInt32(newSplitFrom);
                        frmSplitList frmsp = new frmSplitList(tmpSplitOrderID);
                        frmsp.ShowDialog();

                        // The picked order is released before the dialog's choice is read, and the
                        // chosen part is released too before the order form reloads it.
                        GlobalFunctions.UnLockOrder(OrderID);
                        if (frmsp.status)
                        {
                            int finOrderID = frmsp.OrderID;
                            GlobalFunctions.UnLockOrder(finOrderID);
                            frmsp.Dispose();

                            if (CNN.OrderForm.IsDisposed)
                            {
                                CNN.OrderForm = new frmSetOrder();
                                CNN.OrderForm.MdiParent = CNN.rootForm;
                            }
                            if (CNN.boolConfig("PasswordForNewOrder"))
                                CNN.OrderForm.WaiterID = CNN.WaiterID;  
                            CNN.OrderForm.OrderID = finOrderID;
                            CNN.OrderForm.isPayOrder = true;
                            CNN.OrderForm.ComeFromManageeOrder = false;
                            CNN.OrderForm.ComeFromPayOrder = true;
                            CNN.OrderForm.ReLoad = true;
                            CNN.OrderForm.Show();
                            CNN.OrderForm.Activate();
                            CNN.OrderForm.BringToFront();
                            // Handing the order to the shared order form in pay mode ends this
                            // screen, so the form is disposed.
                            base.Dispose();
                        }
                        else
                        {
                            frmsp.Dispose();
                            // If the popup is cancelled, the list is reloaded, because the
                            // automatic split may have created new orders.
                            init();
                            searchorder(condistions[conditionint]);
                        }
                    }
                    else
                    {
                        if (CNN.OrderForm.IsDisposed)
                        {
                            CNN.OrderForm = new frmSetOrder();
                            CNN.OrderForm.MdiParent = CNN.rootForm;
                        }
                        if (CNN.boolConfig("PasswordForNewOrder"))
                            CNN.OrderForm.WaiterID = CNN.WaiterID;  
                        CNN.OrderForm.OrderID = OrderID;
                        CNN.OrderForm.isPayOrder = true;
                        CNN.OrderForm.ComeFromManageeOrder = false;
                        CNN.OrderForm.ComeFromPayOrder = true;
                        CNN.OrderForm.ReLoad = true;
                        CNN.OrderForm.Show();
                        CNN.OrderForm.Activate();
                        CNN.OrderForm.BringToFront();
                        base.Dispose();
                    }
                }
                else
                {
                    frmShowMess showmess = new frmShowMess("The order: " + OrderID.ToString()
                        + " is locked by others  computer! ", 5);
                    showmess.ShowDialog();
                    showmess.Dispose();
                    return;
                }
            }
            // Any valid login is enough here; the login's role is not checked. The lock taken at
            // the start of modify is released after the dialog closes or when login fails.
            if (rdChangePayType.Checked)
            {
                int[] tmp=new int[2];
                tmp = LoginLib.WaiterLogin();
                if ((tmp[1] == -1) || (tmp[0] == -1)) 
                {
                        GlobalFunctions.UnLockOrder(OrderID, this);
                        return;
                }
                frmChangePayType frm_view = new frmChangePayType(OrderID);
                frm_view.ShowDialog();
                frm_view.Dispose();
                GlobalFunctions.UnLockOrder(OrderID, this);
            }
            // Split mode checks the user first. Under the owner rules, a current main-menu login
            // is reused. Otherwise a new login must match the order's waiter, or be employee 0
            // when the order has no waiter (-1) or when managers may edit waiter orders.
            if (rdSplitOrder.Checked)
            {
                //验证员工
                if ( ( (System.Convert.ToInt32(drOrder["orderType"]) == 1) && CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay") )
                     ||CNN.boolConfig("WaiterManagerOnwerOrder") )
                {
                    if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin)
                    {
                        GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                        GlobalConstants.CurrentCashierID = CNN.WaiterID;
                    }
                    else
                    {


                        int[] tmp = new int[2];
                        tmp = LoginLib.WaiterLogin();
                        if ((tmp[1] == -1) || (tmp[0] == -1))
                            return;
                        // This test compares employee ID 0, not the role, unlike the pay branch.
                        if ((Convert.ToInt32(drOrder["WaiterID"]) == tmp[0]) || (Convert.ToInt32(drOrder["WaiterID"]) == -1 && tmp[0] == 0)
                                    || (CNN.boolConfig("ManagerCanEditWaiterOrder") && (tmp[0] == 0)) )
                        { }
                        else
                            return;
                        if (!CNN.boolConfig("EditOrderNoChangeWaiter"))
                        {
                            CNN.WaiterID = tmp[0];
                            CNN.WaiterRole = tmp[1];
                        }
                        if (CNN.boolConfig("MainMenuWaiterLogin"))
                        {
                            GlobalConstants.blnWaiterLogin = true;
                            GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                            GlobalConstants.CurrentCashierID = CNN.WaiterID;
                        }
                    }
                }
                else if ((CNN.getOrderPayStatus(OrderID) == 0) && (CNN.getOrderFinish(OrderID) == 1) && CNN.boolConfig("RequirePasswordEditorder"))
                {
                    // Finished, unpaid orders need a login when editing requires a password. Here
                    // any valid login passes.
                    if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin)
                    {
                        GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                        GlobalConstants.CurrentCashierID = CNN.WaiterID;
                    }
                    else
                    {

                        int[] tmp = new int[2];
                        tmp = LoginLib.WaiterLogin();
                        if ((tmp[1] == -1) || (tmp[0] == -1))
                            return;
                        if (!CNN.boolConfig("EditOrderNoChangeWaiter"))
                        {
                            CNN.WaiterID = tmp[0];
                            CNN.WaiterRole = tmp[1];
                        }
                        if (CNN.boolConfig("MainMenuWaiterLogin"))
                        {
                            GlobalConstants.blnWaiterLogin = true;
                            GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                            GlobalConstants.CurrentCashierID = CNN.WaiterID;
                        }
                    }
                }
                // Pending split lines are applied only if the order is unlocked and unpaid. The
                // pay branch does not check payment.
                CNN.GetOrderDetailInfo(OrderID, ref OrderDetailDataTable);
                int splitTag = 0;
                int splitID = 0;
                if (OrderDetailDataTable.Rows.Count > 0)
                {
                    splitTag = System.Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitTag"]);
                    splitID = System.Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitID"]);
                }
                if (splitID > 0 && !bLock && !CNN.GetBoolean(drOrder["Paystatus"]))
                {
                    orgOrderID = OrderID;
                    AutoSplitOrder();
                }
                // Split mode "0" opens the item-split window as a non-modal MDI child on the root
                // order. The paid and locked checks below are skipped in this case.
                if (CNN.SplitMode(OrderID) == "0")
                {

                    int tmpSplitOrderID = OrderID;
                    string newSplitFrom = CNN.SplitFrom(OrderID);
                    if (newSplitFrom != "")
                        tmpSplitOrderID = System.Convert.ToInt32(newSplitFrom);

                    frmSplitOrders frm_so = new frmSplitOrders(tmpSplitOrderID);
                    frm_so.MdiParent = this.MdiParent;

                    frm_so.Show();
                }
                else
                {
                    // The paid check uses the list row as loaded. A paid order gets a message and
                    // is not split again.
                    DataRow[] drow = orderTable.Select("orderid =" + OrderID);
                    if (drow.Length > 0)
                    {
                        if (CNN.GetBoolean(drow[0]["Paystatus"]))
                        {
                            frmShowMess aformshown = new frmShowMess("This Order is Paided.", 5);
                            aformshown.ShowDialog();
                            aformshown.Dispose();
                            return;
                        }
                    }
                    if (bLock) UnLockOrder( OrderID );
                    if (!bLock)
                    {
                        if (CNN.SplitMode(OrderID) == "0")
                        {
                            frmSplitOrders frm_so = new frmSplitOrders(OrderID);
                            frm_so.MdiParent = this.MdiParent;
                            frm_so.Show();
                        }
                        else if (CNN.SplitMode(OrderID) == "1")
                        {
                            int tmpSplitOrderID = OrderID;
                            string newSplitFrom = CNN.SplitFrom(OrderID);
                            if (newSplitFrom != "")
                                tmpSplitOrderID = System.Convert.ToInt32(newSplitFrom);

                            // Split mode "1" splits by amount on the root order, using the number
                            // of parts stored for it.
                            frmSplitByAmount frma = new frmSplitByAmount(tmpSplitOrderID, CNN.SplitNum(tmpSplitOrderID));
                            frma.MdiParent = this.MdiParent;
                            frma.Show();

                        }
                        else
                        {
                            // With no split mode recorded, the user chooses a method in a modal
                            // dialog, and the order is unlocked when it closes.
                            frmSplitOrderMethod fsom = new frmSplitOrderMethod(OrderID);
                            fsom.ShowDialog();
                            fsom.Dispose();
                            UnLockOrder(OrderID);
                        }
                    }
                    else
                    {
                        frmShowMess showmess = new frmShowMess("The order: " + OrderID.ToString()
                            + " is locked by others  computer! ", 5);
                        showmess.ShowDialog();
                        showmess.Dispose();
                        return;
                    }

                }
            }
        }

        /// <summary>
        /// Releases the lock only if this machine is the host or the lock is in this session's
        /// gblLockOrderID list. A lock taken by another client stays in place.
        /// </summary>
        private void UnLockOrder( int OrderID )
        {
            if (CNN.isHost || GlobalFunctions.gblLockOrderID.Contains( OrderID ))
                GlobalFunctions.UnLockOrder(OrderID);
        }

        /// <summary>
        /// A confirmed filter stores the chosen type plus one, because conditionint 0 means all
        /// types. For example, picking type 0 sets conditionint 1, which gives label index 0 and
        /// condistions[1].
        /// </summary>
        private void bnNS_Click(object sender, EventArgs e)
        {
            frmOrderFilter frm = new frmOrderFilter();
            frm.showAllType = true;
            frm.ShowDialog();
            if (frm.status)
            {
                // baseDataLoad runs before the search so that the type label updates.
                conditionint = frm.OrderType + 1;
                this.baseDataLoad();
                searchorder(condistions[conditionint]);
            }
            frm.Dispose();
        }
        /// <summary>
        /// Closes the form when a caller-ID record newer than CNN.maxPhoneInfoId appears. This
        /// happens only when the default page is 1, caller ID is on and a COM port is configured,
        /// and it is checked once a second.
        /// </summary>
        private void AutoPhone_Tick(object sender, EventArgs e)
        {
            if( (CNN.DefaultLoadPage == 1) && CNN.CallIDflag && 
                ( CNN.ComPortStr.Trim().Length > 0 )  )
            {
                int curMaxId = CNN.getCurrentMaxPhoneInfoId();
                if (curMaxId > CNN.maxPhoneInfoId)
                {
                    this.Dispose();
                }


            }
        }
        /// <summary>
        /// Flips the Only UnPay state. Its CheckedChanged handler then reloads the list.
        /// </summary>
        private void btShowAllOrder_Click(object sender, EventArgs e)
        {
            ChOnlyUnPay.Checked = !ChOnlyUnPay.Checked;
            ShowListStatu();

        }
        /// <summary>
        /// Runs on every activation. It relabels the form, drops any order-type filter and starts
        /// InitTime, which loads the list after activation ends; the waiter filter is kept. It also
        /// clears the flags for the order and phone forms.
        /// </summary>
        private void frmPayOrder_Activated(object sender, EventArgs e)
        {
            setLang();
            setLang2();
            conditionint = 0;
            InitTime.Enabled = true;
            if (CNN.config("WellcomeMessage") != "")
            {
                CNN.setcustomerdisplay(CNN.config("WellcomeMessage"));
            }

            CNN.OrderFormAct = false;

            CNN.TelFormAct = false;
            ShowNumCode = true;
        }
        /// <summary>
        /// Each click opens a separate non-modal union payment window.
        /// </summary>
        private void btUnionPay_Click(object sender, EventArgs e)
        {
            frmUnionPay frmUnPay = new frmUnionPay();
            frmUnPay.MdiParent = this.MdiParent;
            frmUnPay.Show();
        }

        /// <summary>
        /// Polls once a second, from form creation, for the global close request. The flag is
        /// cleared as the request is consumed, and the timer is stopped before disposing.
        /// </summary>
        private void AutoClose_Tick(object sender, EventArgs e)
        {
            if (CNN.isOpenOrderAutoClose)
            {
                AutoClose.Enabled = false;
                CNN.isOpenOrderAutoClose = false;
                this.Dispose();
            }
        }
        /// <summary>
        /// Moves detail rows that carry a SplitID out of orgOrderID into new orders, one per
        /// distinct SplitID. Then it recomputes subtotal, tax, discount, delivery charge and
        /// gratuity for the original and every sub-order. It needs orgOrderID set, and
        /// OrderDetailDataTable already loaded with that order's details.
        /// </summary>
        private void AutoSplitOrder()
        {
            MyDBC lanriRo1 = new MyDBC();
            string strSql;
            int splitIndex = 1;
            int preSplitID = 0;
            int ordertype = -1;
            int customerID = -1;
            int waiterID = -1;
            double subTotal = 0;
            double discount = 0;
            double dcharge = 0;
            double tipRate = 0;
            double gratuity = 0;
            DateTime timstamp;
            string tables = "";
            int numPerson = 0;
            bool CustName = false;
            int finished = 0;
            double subTotal2 = 0;
            double tax2 = 0;
            int taxable = 1;
            bool dbupdate=false;
            bool bLock = false;
            // The order header is read into the global CNN.ordertable, which later readers of that
            // field will see. If no row comes back, nothing is split.
            CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(orgOrderID, this, ref bLock, ref dbupdate);
            if (CNN.ordertable.Rows.Count > 0)
            {
                subTotal = System.Convert.ToDouble(CNN.ordertable.Rows[0]["SubTotal"]);
                taxable = System.Convert.ToInt32(CNN.ordertable.Rows[0]["taxable"]);
                ordertype = System.Convert.ToInt32(CNN.ordertable.Rows[0]["Ordertype"]);
                customerID = System.Convert.ToInt32(CNN.ordertable.Rows[0]["customerid"]);
                waiterID = System.Convert.ToInt32(CNN.ordertable.Rows[0]["WaiterID"]);
                orgTodayID = System.Convert.ToInt32(CNN.ordertable.Rows[0]["TodaysID"]);
                discount = System.Convert.ToDouble(CNN.ordertable.Rows[0]["Discount"]);
                dcharge = System.Convert.ToDouble(CNN.ordertable.Rows[0]["dcharge"]);
                tipRate = System.Convert.ToDouble(CNN.ordertable.Rows[0]["tipRateBeforePay"]);
                gratuity = System.Convert.ToDouble(CNN.ordertable.Rows[0]["Gratuity"]);
                timstamp = System.Convert.ToDateTime(CNN.ordertable.Rows[0]["TimStamp"]);
                tables = CNN.ordertable.Rows[0]["tables"].ToString().Trim();
                numPerson = System.Convert.ToInt32(CNN.ordertable.Rows[0]["numperson"]);
                CustName = CNN.GetBoolean(CNN.ordertable.Rows[0]["CustName"]);
                finished = System.Convert.ToInt32(CNN.ordertable.Rows[0]["finished"]);
                // Rows are taken in table order. Rows with the same SplitID must be adjacent to
                // end up in one new order: SplitIDs 1, 1, 2 make two new orders, while 1, 2, 1
                // make three.
                DataRow[] rowSplit = this.OrderDetailDataTable.Select(" SplitID > 0 and OrderID=" + orgOrderID);
                for (int i = 0; i < rowSplit.Length; i++)
                {
                    // A new order starts whenever the SplitID differs from the previous row. It
                    // copies the type, tables, waiter and customer, and line numbering restarts at
                    // 1.
                    if (preSplitID != System.Convert.ToInt32(rowSplit[i]["SplitID"]))
                    {
                        preSplitID = System.Convert.ToInt32(rowSplit[i]["SplitID"]);
                        // When PreTodaysID is on, a sub today ID is reserved for this host before
                        // each new order is created.
                        if (CNN.boolConfig("PreTodaysID"))
                        {
                            CNN.PreTodaysID = CNN.getSubTodaysID(System.Net.Dns.GetHostName(), OrderType);
                        }
                        newTodayID = CNN.CreateNewOrder(ref newOrderID, ordertype, tables, waiterID, customerID);
                        splitIndex = 1;
                        try
                        {
                            // Records the parent and child link with split mode 0. SplitSubOrder
                            // and SplitFrom use this link later.
                            strSql = "Insert into splitinfor(OrderID, NewID,SplitMode) values(" + orgOrderID + "," + newOrderID + ",0)";
                            ((LanriRo.DbClass)lanriRo1).UpdateDB(lanriRo1.Mysqlconn, strSql, null);
                        }
                        catch
                        { }
                        // Only dine-in orders with tables get a table row, with status 0.
                        if (ordertype == 1 && tables != "")
                        {
                            try
                            {
                                strSql = "insert into orderntable(OrderID,tbID,status) values(" + newOrderID + ",'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(tables) + "',0)";
                                ((LanriRo.DbClass)lanriRo1).UpdateDB(lanriRo1.Mysqlconn, strSql, null);
                            }
                            catch
                            { }
                        }
                    }
                    // Each line moves to the new order under the next line number, and its SplitID
                    // is reset to 0 so it is not split again. Specials are keyed by the old line
                    // number and follow with it.
                    int indexs = System.Convert.ToInt32(rowSplit[i]["indexs"]);
                    strSql = "update  orderdetails   set  OrderID =" + newOrderID + ",indexs =" + splitIndex + ",SplitID = 0  where OrderID =" + orgOrderID
                        + " and indexs=" + indexs;
                    ((LanriRo.DbClass)lanriRo1).UpdateDB(lanriRo1.Mysqlconn, strSql, null);
                    strSql = "update specialdetails  set oid=" + newOrderID + ", DishIDindex=" + splitIndex + "  where oid=" + orgOrderID
                        + " and DishIDindex=" + indexs;
                    ((LanriRo.DbClass)lanriRo1).UpdateDB(lanriRo1.Mysqlconn, strSql, null);
                    splitIndex++;
                }
                // orderIDs holds the original order at index 0 and then each sub-order ID
                // returned. The fee pass below covers all of them.
                DataTable dtSplitOrder = CNN.SplitSubOrder(orgOrderID);

                if (dtSplitOrder.Rows.Count > 0)
                {
                    int[] orderIDs = new int[dtSplitOrder.Rows.Count + 1];
                    orderIDs[0] = orgOrderID;
                    for (int i = 0; i < dtSplitOrder.Rows.Count; i++)
                    {
                        orderIDs[i + 1] = System.Convert.ToInt32(dtSplitOrder.Rows[i]["newID"]);
                    }
                    for (int i = 0; i < orderIDs.Length; i++)
                    {
                        CNN.GetOrderDetailInfo(orderIDs[i], ref this.OrderDetailDataTable);
                        DataView dv = this.OrderDetailDataTable.DefaultView;
                        // Totals come from the details as they now stand, so the original order is
                        // charged only for the lines it keeps.
                        CNN.caculateorderfee(dv, ref subTotal2, ref tax2);
                        double tmpDcharge = 0;
                        // Only orders of type 0 share the delivery charge, and each order, the
                        // original included, gets an equal part. For example, a charge of 6 over
                        // the original and two sub-orders gives 2 each.
                        if (ordertype == 0 && dcharge > 0)
                        {
                            tmpDcharge = dcharge / orderIDs.Length;
                        }
                        // The discount is shared in proportion to subtotal. For example, a
                        // discount of 10 on 100 gives 3 to a part with subtotal 30.
                        double tmpDisc = discount * (subTotal2 / subTotal);
                        double tmpGratuity = 0;
                        // A fixed gratuity with no stored rate becomes a rate: 15 on a subtotal of
                        // 100 with no charge gives 15 percent. From then on the rate stays set for
                        // every later order in the loop.
                        if (tipRate < 0.01 && gratuity > 0)
                            tipRate = gratuity / (subTotal + dcharge) * 100;
                        // The gratuity is the rate applied to the part's subtotal plus its share
                        // of the charge; 30 at 15 percent gives 4.5.
                        if (tipRate > 0)
                            tmpGratuity = (subTotal2 + tmpDcharge) * tipRate / 100;
                        // Each order keeps the original's taxable, finished and CustName values,
                        // and the number of persons is set to 1.
                        strSql = "update  orders set  Subtotal=" + subTotal2.ToString() + ", Tax=" + tax2.ToString()
                            + ",taxable=" + taxable + ",Discount=" + tmpDisc.ToString() + ", dcharge=" + tmpDcharge.ToString() + ",tipRateBeforePay ="
                            + tipRate + ",Gratuity=" + tmpGratuity + ",finished=" + finished + ",CustName ='" + (CustName ? "1" : "") + "',numperson = 1 where OrderID= " + orderIDs[i];
                        ((LanriRo.DbClass)lanriRo1).UpdateDB(lanriRo1.Mysqlconn, strSql, null);
                    }
                }

            }
            // The connection opened for the inserts and updates is closed and released once the
            // split is written.
            lanriRo1.Mysqlconn.Close();
            lanriRo1.Mysqlconn.Dispose();
            lanriRo1 = null;
        }
        /// <summary>
        /// Clears both the order-type filter and the waiter filter before reloading.
        /// </summary>
        private void btRefresh_Click(object sender, EventArgs e)
        {
            conditionint = 0;
            ListWaiterID = -1;
            init();
        }

        private void GCCollect()
        {
        }

        /// <summary>
        /// The picker opens on the current filter and may return the choice for all waiters. The
        /// returned WaiterID replaces the filter, and -1 removes it.
        /// </summary>
        private void btWaiter_Click(object sender, EventArgs e)
        {

            frmEmSelect frme = new frmEmSelect(ListWaiterID);
            frme.voidtoSelectAll = true;
            frme.ShowDialog();
            ListWaiterID = frme.WaiterID;
            frme.Dispose();
            btWaiter.Text = CNN.funcLang("Waiter") + ((ListWaiterID == -1) ? "" : Common.Globals.CRLF + CNN.getWaiterName(ListWaiterID));
            init();
        }

        /// <summary>
        /// One-shot timer, 20 ms after activation. Turning itself off first stops repeat loads;
        /// then the 20-second refresh is switched on or off from config.
        /// </summary>
        private void InitTime_Tick(object sender, EventArgs e)
        {
            InitTime.Enabled = false;
            AutoRefresh.Enabled = CNN.boolConfig("PayOrderAutoRefreshOrderList");
            init();
        }

        /// <summary>
        /// Reloads the list every 20000 ms while enabled.
        /// </summary>
        private void AutoRefresh_Tick(object sender, EventArgs e)
        {
            init();
        }

        /// <summary>
        /// Split mode forces Only UnPay, but unlike pay mode it does not reset the page.
        /// </summary>
        private void rdSplitOrder_CheckedChanged(object sender, EventArgs e)
        {
            rdSplitOrder.BackColor = (rdSplitOrder.Checked) ? Color.White : Color.BurlyWood;
            ChOnlyUnPay.Checked = true;
             ShowListStatu();
        }

        /// <summary>
        /// Turns Only UnPay off, because this mode lists paid orders.
        /// </summary>
        private void rdChangePayType_CheckedChanged(object sender, EventArgs e)
        {
            rdChangePayType.BackColor = (rdChangePayType.Checked) ? Color.White : Color.BurlyWood;
            ChOnlyUnPay.Checked = false;
            ShowListStatu();
        }

        /// <summary>
        /// Checks who may start an order, then sets up the order type. After that it hands a fresh
        /// order to the shared order form and closes this list.
        /// </summary>
        private void btNewOrder_Click(object sender, EventArgs e)
        {
            // A supervisor login is needed when only managers may order.
            if (CNN.boolConfig("OnlyManageCanOrder"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin())
                    return ;
                CNN.OrderType = CNN.intConfig("DefaultOrderType");
            }
            else
            {
                int[] tmp;
                if (CNN.boolConfig("PasswordForNewOrder"))
                {
                    if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin)
                    {
                        GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                        GlobalConstants.CurrentCashierID = CNN.WaiterID;
                        CNN.OrderType = CNN.intConfig("DefaultOrderType");
                    }
                    else
                    {

                        tmp = new int[2];
                        tmp = LoginLib.WaiterLogin();
                        // Roles 1, 2 and 3 may start orders only when their config flag allows it.
                        // A failed login (-1) also returns.
                        if ((tmp[1] == 1) && (!CNN.boolConfig("IsWaiterNewOrder")))
                            return;
                        if ((tmp[1] == 2) && (!CNN.boolConfig("IsDeliveryNewOrder")))
                            return;
                        if ((tmp[1] == 3) && (!CNN.boolConfig("IsCashierNewOrder")))
                            return;
                        if ((tmp[1] == -1) || (tmp[0] == -1))
                            return;
                        CNN.WaiterID = tmp[0];
                        CNN.WaiterRole = tmp[1];
                        CNN.OrderType = CNN.intConfig("DefaultOrderType");
                        if (CNN.boolConfig("MainMenuWaiterLogin"))
                        {
                            GlobalConstants.blnWaiterLogin = true;
                            GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                            GlobalConstants.CurrentCashierID = CNN.WaiterID;
                        }
                    }
                }
                else if (CNN.OrderType == 1 && CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay"))
                {
                    // The dine-in owner rule asks for a login unless a main-menu login is active.
                    // A new login keeps CNN.OrderType at 1, while reusing the main-menu login
                    // resets it to the default.
                    if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin)
                    {
                        GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                        GlobalConstants.CurrentCashierID = CNN.WaiterID;
                        CNN.OrderType = CNN.intConfig("DefaultOrderType");
                    }
                    else
                    {
                        tmp = new int[2];
                        tmp = LoginLib.WaiterLogin();
                        if ((tmp[1] == -1) || (tmp[0] == -1))
                            return;
                        CNN.WaiterID = tmp[0];
                        CNN.WaiterRole = tmp[1];
                        if (CNN.boolConfig("MainMenuWaiterLogin"))
                        {
                            GlobalConstants.blnWaiterLogin = true;
                            GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                            GlobalConstants.CurrentCashierID = CNN.WaiterID;
                        }
                    }
                }
                else
                {
                    CNN.OrderType = CNN.intConfig("DefaultOrderType");
                }
            }
            // The order form is rebuilt if it was disposed, and NewOrder is called before it is
            // shown.
            if (CNN.OrderForm.IsDisposed)
            {
                CNN.OrderForm = new frmSetOrder();
                CNN.OrderForm.MdiParent = CNN.rootForm;
            }
            if (CNN.boolConfig("PasswordForNewOrder"))
                CNN.OrderForm.WaiterID = CNN.WaiterID;  
            CNN.OrderForm.NewOrder();
            CNN.OrderForm.Show();
            CNN.OrderForm.Activate();
            CNN.OrderForm.BringToFront();
            this.Dispose();
        }
    }
}
