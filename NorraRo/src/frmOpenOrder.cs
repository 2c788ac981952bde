/*
 * Lists open orders and applies one action, chosen by the mode radio buttons, to the order that
 * the base form passes to modify. The actions are pay, edit, split, void, unlock and map.
 * searchorder and searchcond2 narrow the list by unpaid state, order type and waiter. Each
 * activation resets the filters, rebuilds the captions and the order type buttons, and then starts
 * a one-shot timer that loads the list. An order action locks the order, applies the login rules
 * chosen by configuration, and then hands the order to the shared order form, a split screen or
 * the void routine. Leaving for another screen disposes this form. AutoSplitOrder moves detail
 * rows that carry a SplitID into new sub-orders and rebuilds the totals of the whole group.
 */
using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.Net;
using System.Data.SQLite;

using POSLink;
using MySql.Data.MySqlClient;
using MySql.Data.Types;

using Microsoft.Win32;
using ThoughtWorks.QRCode.Codec;

namespace NorraRo
{
	/// <summary>
	/// orderTable, conditionint, condistions, PageNum, OrderType, ShowNumCode, init and ShowButt
	/// are inherited from frmGetorder. This class shares that state with the base form's list logic
	/// rather than keeping its own copy.
	/// </summary>
	public class frmOpenOrder : NorraRo.frmGetorder
    {

		/// <summary>
		/// The five mode radio buttons share the form as their container, so checking one unchecks
		/// the others. modify reads whichever one is checked when an order is clicked.
		/// </summary>
		internal System.Windows.Forms.RadioButton rdPayOrder;
		internal System.Windows.Forms.RadioButton rdEditOrder;
		internal System.Windows.Forms.RadioButton rdSplitOrder;
		internal System.Windows.Forms.RadioButton rdMap;
		internal System.Windows.Forms.RadioButton rdUnLock;
		internal System.Windows.Forms.Button bnNS;
		internal System.Windows.Forms.Button btCashdrawer;
		internal System.Windows.Forms.Button btDeliAssign;
		private System.Windows.Forms.Label lbOrderType;
        /// <summary>
        /// When checked, searchorder adds the unpaid and non-zero subtotal conditions. The designer
        /// creates it checked and hidden, so the default list shows only unpaid orders.
        /// </summary>
        protected System.Windows.Forms.CheckBox ChOnlyUnPay;
		internal System.Windows.Forms.Button btCreditForce;
		internal System.Windows.Forms.Button btNewOrder;
		private System.Windows.Forms.Timer AutoPhone;
		internal System.Windows.Forms.Button btShowAllOrder;
		internal System.Windows.Forms.Button bnManage;
		internal System.Windows.Forms.Button btUnionPay;
		internal System.Windows.Forms.Button btTable;
		/// <summary>
		/// Polls CNN.isOpenOrderAutoClose once a second. It is the only timer that the designer
		/// starts enabled.
		/// </summary>
		private System.Windows.Forms.Timer AutoClose;
        internal System.Windows.Forms.RadioButton rdVoidOrder;
		internal System.Windows.Forms.Button btRefresh;
		internal System.Windows.Forms.Button btGiftTip;
		internal System.Windows.Forms.Button btReturnOrder;
		internal System.Windows.Forms.Button btWaiter;
		private System.Windows.Forms.GroupBox palOdtypeFilter;
		/// <summary>
		/// Fires 20 ms after activation to load the list. Its handler disables it again, so it runs
		/// once per activation.
		/// </summary>
		private System.Windows.Forms.Timer InitTime;
		/// <summary>
		/// Reloads the list every 20000 ms. InitTime_Tick enables it only when
		/// PayOrderAutoRefreshOrderList is set.
		/// </summary>
		private System.Windows.Forms.Timer AutoRefresh;
		public bool isPayOrder = false;
        public bool isEditOrder = false;

		public int OpOrderID = -1;
		public bool ComeFromTable = false;
        /// <summary>
        /// Set by the caller. When true, closing returns to the order form unless DefaultLoadPage
        /// is 1, and activation also loads the list straight away.
        /// </summary>
        public bool ComeFromSetOrder = false;

		//for split order
		DataTable OrderDetailDataTable = new DataTable();
		/// <summary>
		/// Set by modify just before each AutoSplitOrder call, which reads it as the order to
		/// split.
		/// </summary>
		int orgOrderID = -1; // for split
		/// <summary>
		/// Filled through the ref argument of CNN.CreateNewOrder each time AutoSplitOrder starts a
		/// new sub-order. The detail and special rows are then moved to it.
		/// </summary>
		int newOrderID = -1; // for split
		/// <summary>
		/// TodaysID of the original order, read from its header in AutoSplitOrder. Old-style
		/// sub-orders reuse this number.
		/// </summary>
		int orgTodayID = 0;
		/// <summary>
		/// Number returned by CreateNewOrder for the latest sub-order. It is replaced by orgTodayID
		/// when an old-style sub-order option is on.
		/// </summary>
		int newTodayID = 0;

		/// <summary>
		/// -1 means no waiter filter. Any other value makes searchorder and searchcond2 append a
		/// WaiterID condition. baseDataLoad and btWaiter_Click set it, and btRefresh_Click clears
		/// it.
		/// </summary>
		private int ListWaiterID = -1;
		/// <summary>
		/// Font for the order type buttons that OdTypeButt creates at run time.
		/// </summary>
		private System.Drawing.Font BtFont = new System.Drawing.Font("Microsoft Sans Serif", 10.0F, System.Drawing.FontStyle.Regular);
		private System.ComponentModel.IContainer components = null;
        public frmOpenOrder()
        {
			InitializeComponent();
        }

        /// <summary>
        /// Runs after setLang, both in sLang and on activation. It sets captions for this form's
        /// own controls through CNN.funcLang, then hides or renames the table and delivery buttons
        /// from the order type table.
        /// </summary>
        private void setLang2()
        {
			btCashdrawer.Text = CNN.funcLang("Open Cashdrawer");
			bnNS.Text = CNN.funcLang("Order Type Filter");
			palOdtypeFilter.Text = CNN.funcLang("Order Type Filter");
			// The caption follows creditcardpayment in the same way btCreditForce_Click chooses
			// which dialog to open.
			btCreditForce.Text = CNN.boolConfig("creditcardpayment") ? CNN.funcLang("Credit Force") : CNN.funcLang("TermCredit Tip");
			ChOnlyUnPay.Text = CNN.funcLang("Only UnPay");
            btDeliAssign.Text = CNN.funcLang("Delivery Assign");
            rdUnLock.Text = CNN.funcLang("UnLock Order");
            rdMap.Text = CNN.funcLang("Map");
            rdSplitOrder.Text = CNN.funcLang("Split Order");
            btUnionPay.Text = CNN.funcLang("Union Order Pay");
            rdEditOrder.Text = CNN.funcLang("Edit Order");
            rdPayOrder.Text = CNN.funcLang("Pay Order");
            btNewOrder.Text = CNN.funcLang("New Order");
            btExit.Text = (CNN.DefaultLoadPage == 1 ? CNN.funcLang("Exit") : CNN.funcLang("Close"));
            // The caption names the state the toggle would switch to. While only unpaid orders are
            // listed, it offers Show All Order.
            btShowAllOrder.Text = ChOnlyUnPay.Checked ? CNN.funcLang("Show All Order") : CNN.funcLang("Only UnPay");

            if (CNN.boolConfig("SystemManageChangeToProcessOrderInOpenOrder"))
            {
                bnManage.Text = CNN.funcLang("Process Order");
            }
            else
            {
                bnManage.Text = CNN.funcLang("System Management");
            }
            btTable.Text = CNN.funcLang("Table");
			rdVoidOrder.Text = CNN.funcLang("Void  Order");
			btRefresh.Text = CNN.funcLang("Refresh");
			btGiftTip.Text = CNN.funcLang("Gift Card Tip");
			btReturnOrder.Text = CNN.funcLang("Return Order");
			// When a waiter filter is active, the waiter's name goes on a second line under the
			// caption.
			btWaiter.Text = CNN.funcLang("Waiter") + (ListWaiterID == -1 ? "" : Common.Globals.CRLF + CNN.getWaiterName(ListWaiterID));
			// The order type table is loaded on first use. OdTypeButt makes the same check.
			if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();
			// Select with no filter returns every row, disabled types included, so the loop can
			// see isenable false and hide buttons.
			DataRow[] foundRows = CNN.OrderTypeTB.Select();
			for (int i = 0; i < foundRows.Length; i++ ) 
			{
				// Type 1 is treated as dine-in and type 0 as delivery. Disabling them hides the
				// table button and the delivery assign button.
				if (!CNN.GetBoolean(foundRows[i]["isenable"]) && Convert.ToInt32(foundRows[i]["id"]) == 1) btTable.Visible = false;
				if (Convert.ToInt32(foundRows[i]["id"]) == 0)
				{
					if (!CNN.GetBoolean(foundRows[i]["isenable"]))
					{
						btDeliAssign.Visible = false;
					}
					else
					{
						if (CNN.enLang)
						{
							// In English the word Delivery inside the translated caption is
							// swapped for order type 0's English name.
							btDeliAssign.Text = CNN.funcLang("Delivery Assign").Replace("Delivery", foundRows[i]["enname"].ToString());
						}
						else
						{
							// The localized delivery word in the caption is replaced by the order
							// type's own Chinese name.
							btDeliAssign.Text = CNN.funcLang("Delivery Assign").Replace("外送", foundRows[i]["cnname"].ToString());
						}
					}
				}
			}
        }
        
#region 内部功能函数

        /// <summary>
        /// DefaultLoadPage picks the screen to return to: 1 and 3 the main menu, 0 (or arriving
        /// from the order form) the order form, 2 the table page, 4 nothing.
        /// </summary>
        protected override void btClose_Click()
        {
            if (CNN.DefaultLoadPage == 1)
            {
                // The shared home form may already have been disposed. In that case a new one is
                // built and attached to the MDI root before it is shown.
                if (CNN.HomeForm.IsDisposed)
                {
                    CNN.HomeForm = new NorraRo.frmMainMenu();
					CNN.HomeForm.MdiParent = CNN.rootForm;
                }
                CNN.HomeForm.Show();
                CNN.HomeForm.Activate();
                CNN.HomeForm.BringToFront();
                // Disposing rather than hiding means this instance cannot be shown again after the
                // hand-over.
                this.Dispose();

            }
            else if (CNN.DefaultLoadPage == 0 || ComeFromSetOrder)
            {
                if (CNN.OrderForm.IsDisposed)
                {
                    CNN.OrderForm = new NorraRo.frmSetOrder();
					CNN.OrderForm.MdiParent = CNN.rootForm;
                }
                // The order form is cleared before it is shown, so it does not carry over the last
                // order it held.
                CNN.OrderForm.ClearOrder();
                CNN.OrderForm.Show();
                CNN.OrderForm.Activate();
                CNN.OrderForm.BringToFront();
                this.Dispose();


            }
            else if (CNN.DefaultLoadPage == 2)
            {
                // The table page works on dine-in orders (type 1). The order form is reset too, so
                // it opens empty from a table.
                CNN.OrderType = 1;

                if (CNN.OrderForm.IsDisposed)
                {
                    CNN.OrderForm = new NorraRo.frmSetOrder();
					CNN.OrderForm.MdiParent = CNN.rootForm;
                }

                CNN.OrderForm.ClearOrder();

                if (CNN.TableForm.IsDisposed)
                {
                    CNN.TableForm = new NorraRo.frmtableSelect();
                    CNN.TableForm.MdiParent = CNN.rootForm;
                }
                // MainLoadTable and TableAutoRefresh are both set, before and after Show, when the
                // table page is entered from here.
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
                    CNN.HomeForm = new NorraRo.frmMainMenu();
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
        /// Switches the display language. CNN.turn3Lang handles the switch when Lang3 is on;
        /// otherwise English and Chinese are flipped. Layout and both caption passes then rerun, so
        /// every label and order type button follows.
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

            // baseDataLoad rebuilds the order type buttons, whose names depend on the language. It
            // therefore runs before the two caption passes.
            baseDataLoad();
            setLang();
            setLang2();
        }

        /// <summary>
        /// Applies size, visibility and mode defaults from configuration and rebuilds the order
        /// type buttons. It reruns on activation, on a language switch and on each order type
        /// filter change, so every step in it must be safe to repeat.
        /// </summary>
        public override void baseDataLoad()
        {
            // The form is kept 15 pixels smaller than the configured window size in both
            // directions.
            this.Width = CNN.WinFormWidth- 15;
            this.Height = CNN.WinFormHeight- 15;
            // On a portrait screen the Refresh button takes the place of the unpaid toggle.
            if (CNN.WinFormWidth < CNN.WinFormHeight)
            {
                btRefresh.Top = ChOnlyUnPay.Top;
                btRefresh.Left =  ChOnlyUnPay.Left;
                btRefresh.BringToFront();
            }
			// In activation and in sLang, setLang2 runs after this line and can hide the button
			// again when order type 0 is disabled.
			btDeliAssign.Visible = CNN.intConfig("AppEdition") > 0;
			
            OdTypeButt();
            ShowListStatu();
			btGiftTip.Visible = CNN.boolConfig("EnableSetGiftTipAfterPaid");
			btReturnOrder.Visible = CNN.boolConfig("EnableReturnOrder");
            btExit.Text = (CNN.DefaultLoadPage == 1 ? CNN.funcLang("Exit") : CNN.funcLang("Close"));
            // SetTableMap 1 forces the table button on. On activation setLang2 still hides it
            // afterwards when order type 1 is disabled.
            if (CNN.intConfig("SetTableMap") == 1) btTable.Visible = true;
			if (CNN.boolConfig("DisablePayFunction"))
			{
				// With paying disabled, the pay buttons are greyed out and Edit is checked, so
				// clicks on orders go to the edit branch of modify.
				rdPayOrder.Enabled = false;
				btUnionPay.Enabled = false;
				btCashdrawer.Enabled = false;
				rdEditOrder.Checked = true;
			}
            // SendAllAutoPay also starts the screen in edit mode. Unlike DisablePayFunction, it
            // leaves the pay buttons enabled.
            if (CNN.boolConfig("SendAllAutoPay"))
            {
                rdEditOrder.Checked = true;
            }
            if (CNN.config("WellcomeMessage") != "")
            {
                // ESC @ resets the customer display before the welcome text is written.
                CNN.setcustomerdisplay("\x1B" + "@" + '\r' + CNN.config("WellcomeMessage"));

            }

			//only edit void by boss
			if (CNN.boolConfig("OnlyHostEditAndVoidOrder") && !CNN.isHost)
			{
				// Non-host stations lose edit, void and the unpaid toggle when
				// OnlyHostEditAndVoidOrder is on. Pay, split, map and unlock stay available.
				rdEditOrder.Visible = false;
				rdVoidOrder.Visible = false;
				ChOnlyUnPay.Visible = false;
			}

			// Waiters see only their own orders when that option and new-order passwords are both
			// on.
			if (CNN.boolConfig("OpenOrderShowWaiterOwnerOrder") && CNN.boolConfig("PasswordForNewOrder"))
			{
				// The filter is taken from the current waiter on every baseDataLoad. Refresh
				// clears it, but the next baseDataLoad sets it again.
				ListWaiterID = CNN.WaiterID;
			}

			// A main-menu waiter login whose role is not 0 hides the waiter filter and the
			// management button. Role 0 keeps both.
			if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin && CNN.WaiterRole != 0)
			{
                btWaiter.Visible = false;
                bnManage.Visible = false;
			}

            if (CNN.intConfig("LiteMode") == 1)
            {
                btWaiter.Visible = false;
                bnManage.Visible = false;
                btUnionPay.Visible = false;
                rdSplitOrder.Visible = false;
                rdMap.Visible = false;
                // Lite mode hides five controls and moves Void and Refresh into the Edit button's
                // column to close the gaps.
                rdVoidOrder.Left = rdEditOrder.Left;
                btRefresh.Left = rdEditOrder.Left;
            }
        }

#endregion

#region 基本按钮功能函数
        /// <summary>
        /// Each mode handler recolours its own button: white when checked, BurlyWood when not. The
        /// mode is only read later, when modify runs.
        /// </summary>
        private void rdUnLock_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdUnLock.Checked)
            {
                rdUnLock.BackColor = System.Drawing.Color.White;
            }
            else
            {
                rdUnLock.BackColor = System.Drawing.Color.BurlyWood;
            }
        }

        private void rdMap_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdMap.Checked)
            {
                rdMap.BackColor = System.Drawing.Color.White;
            }
            else
            {
                rdMap.BackColor = System.Drawing.Color.BurlyWood;
            }
        }

        private void rdSplitOrder_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdSplitOrder.Checked)
            {
                rdSplitOrder.BackColor = System.Drawing.Color.White;
            }
            else
            {
                rdSplitOrder.BackColor = System.Drawing.Color.BurlyWood;
            }
        }

        private void rdVoidOrder_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdVoidOrder.Checked)
            {
                rdVoidOrder.BackColor = System.Drawing.Color.White;
            }
            else
            {
                rdVoidOrder.BackColor = System.Drawing.Color.BurlyWood;
            }
        }

		private void rdEditOrder_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdEditOrder.Checked)
            {
                rdEditOrder.BackColor = System.Drawing.Color.White;
            }
            else
            {
                rdEditOrder.BackColor = System.Drawing.Color.BurlyWood;
            }
            // Setting ChOnlyUnPay runs its own handler, and so a new search, only when the value
            // actually changes.
            ChOnlyUnPay.Checked = CNN.boolConfig("OnlyNoPaidListInEditOrder");
            // The page is reset to the first one whenever the edit mode changes.
            PageNum = 1;
            ShowListStatu();
        }

        /// <summary>
        /// Puts the filtered order type's name into lbOrderType. Under three languages the name is
        /// cut down to a single part.
        /// </summary>
        private void ShowListStatu()
        {
            // conditionint 0 means all order types and shows no label. Other values map to order
            // type conditionint - 1.
            if (conditionint - 1 > -1)
            {
                // Example: conditionint 2 shows the name of order type 1 in the current language.
                lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn[conditionint - 1] : CNN.OrdertypesCn[conditionint - 1]; 
                int pos;
                // With three languages, names hold two parts joined by ThirdLanguageSeparator.
                // LangStatus 3 shows the part after it and LangStatus 1 the part before it.
                if (CNN.Lang3 && CNN.LangStatus == 3)
                {
                    pos = lbOrderType.Text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    // Substring(pos + 1) drops one character at the split point. Example: "A|B"
                    // with separator "|" gives "B".
                    if (pos != -1) lbOrderType.Text = lbOrderType.Text.Substring(pos + 1);
                }

                if (CNN.Lang3 && CNN.LangStatus == 1)
                {
                    pos = lbOrderType.Text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (pos != -1) lbOrderType.Text = lbOrderType.Text.Substring(0, pos);
                }
                
            }
            else
            {
                lbOrderType.Text = "";
            }
        }

        private void rdPayOrder_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdPayOrder.Checked)
            {
                rdPayOrder.BackColor = System.Drawing.Color.White;
            }
            else
            {
                rdPayOrder.BackColor = System.Drawing.Color.BurlyWood;
            }
            // Pay mode always lists only unpaid orders, whatever OnlyNoPaidListInEditOrder says.
            ChOnlyUnPay.Checked = true;
            PageNum = 1;
            ShowListStatu();
        }

        /// <summary>
        /// Opening the drawer needs, in order of precedence: nothing when OpenCashdrawerNoPassword
        /// is set; else a waiter login when waiters may open it; else a cashier or manager; else a
        /// manager. Each successful path writes an open log before the drawer opens.
        /// </summary>
        private void btCashdrawer_Click(object sender, System.EventArgs e)
        {
            if (!CNN.boolConfig("OpenCashdrawerNoPassword"))
            {
                if (CNN.boolConfig("WaiterCanOpenCashdrawerWithPassword"))
                {
                    if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin)
                    {
                        // This path reuses the existing main-menu login. It opens the drawer
                        // without asking for a password and without calling cashierOpenlog.
                        GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                        GlobalConstants.CurrentCashierID = CNN.WaiterID;
                    }
                    else
                    {
                        int[] results = new int[2];
                        results = LoginLib.WaiterLogin();
                        if (results[1] == -1 || results[0] == -1) return;
                        // The log records the id returned by the login, with the other three
                        // arguments as 0.
                        CNN.cashierOpenlog(results[0], 0, 0, 0);
                        // Under MainMenuWaiterLogin, the waiter login is marked active and
                        // CNN.WaiterID is copied into CurrentCashierID, so later checks can reuse
                        // this login.
                        if (CNN.boolConfig("MainMenuWaiterLogin"))
                        {
                            GlobalConstants.blnWaiterLogin = true;
                            GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                            GlobalConstants.CurrentCashierID = CNN.WaiterID;
                        }
                    }
                }
                else if (CNN.boolConfig("CashierAndManagerForCashPay"))
                {

                    int[] results = new int[2];
                    results = LoginLib.WaiterLogin();
                    if (results[1] == -1 || results[0] == -1) return;
                    // Under CashierAndManagerForCashPay only roles 0 and 3 may open the drawer.
                    if (results[1] != 0 && results[1] != 3) return;
                    CNN.cashierOpenlog(results[0], 0, 0, 0);
                }
                else
                {
                    // CNN.isLogin is cleared before every SuperLogin or BossLogin call in this
                    // class.
                    CNN.isLogin = false;
                    if (!(LoginLib.SuperLogin()))
                    {
                        return;
                    }
                    // 写opencashdrawer Log
                    CNN.cashierOpenlog(CNN.adminID, 0, 0, 0);
                }
            }
            CNN.opencashdrawer();
        }

        /// <summary>
        /// Reruns the search with only the current order type condition. Any status filter applied
        /// earlier through searchcond2 is dropped.
        /// </summary>
        private void ChOnlyUnPay_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ChOnlyUnPay.Checked)
            {
                ChOnlyUnPay.BackColor = System.Drawing.Color.White;
            }
            else
            {
                ChOnlyUnPay.BackColor = System.Drawing.Color.LightGray;
            }
			searchorder(condistions[conditionint]);
        }
       
		/// <summary>
		/// Only-unpaid adds paystatus&lt;&gt;1 and a subtotal above 0.001, so zero-total orders are
		/// hidden.
		/// </summary>
		protected override void searchorder( string conditionstr )
        {
			// Nothing is searched until the list table exists.
			if (orderTable != null)
			{
				string  WaiterIDStr = " ";
				if (ListWaiterID != -1)
				{
					// Example: ListWaiterID 7 gives " and WaiterID =7 ".
					WaiterIDStr = " and WaiterID =" + ListWaiterID.ToString() + " ";
				}
				if (ChOnlyUnPay.Checked)
				{
					// Example: condition C becomes "C and paystatus<>1 and subtotal >0.001"
					// followed by the waiter clause.
					conditionstr = conditionstr + " and paystatus<>1 and subtotal >0.001" + WaiterIDStr;
				}
				// ShowButt receives the current page number and the assembled SQL condition.
				ShowButt(PageNum,conditionstr + WaiterIDStr);
			}
        }

        /// <summary>
        /// Builds a status condition for odtype on top of the current order type condition. It
        /// passes the result through searchorder, which may add the unpaid and waiter clauses as
        /// well.
        /// </summary>
        protected override void searchcond2(int odtype)
        {
			string  WaiterIDStr = " ";
			if (ListWaiterID != -1)
			{
				WaiterIDStr = " and WaiterID =" + ListWaiterID.ToString() + " ";
			}
            // Status filters: 0 unfinished unpaid, 1 finished unpaid, 2 paid, 3 any, 4 voided, 5
            // finished with check printed.
            switch (odtype)
            {
                // An odtype outside 0 to 5 matches no case, so no search runs and the list stays
                // as it was.
                case 0:
                    searchorder(condistions[conditionint] + " and finished <> 1  and paystatus <> 1 " + WaiterIDStr);
                    break;
                case 1:
                    searchorder(condistions[conditionint] + " and finished = 1 and paystatus <>1 " + WaiterIDStr);
                    break;
                case 2:
                    searchorder(condistions[conditionint] + " and paystatus =1 " + WaiterIDStr);
                    break;
                case 3:
                    searchorder(condistions[conditionint] + WaiterIDStr);
                    break;
                case 4:
                    searchorder(condistions[conditionint] + " and OrderIsVoid =1 " + WaiterIDStr);
                    break;
                case 5:
                    searchorder(condistions[conditionint] + " and finished = 1 and  IsPrintChecked = 1 " + WaiterIDStr);
                    break;

            }
        }

        /// <summary>
        /// Runs the action chosen by the checked mode button against the clicked order. The lock is
        /// taken first so every branch knows whether another station holds the order.
        /// </summary>
        protected override void modify(int OrderID)
        {
			bool is_other_locked = false;
			bool is_lock_by_me = false;
			// GetOrderInfoAndLock reports through the two ref flags. is_lock_by_me later decides
			// whether edit, pay and split go ahead.
			DataTable LockOrderInfo_dt = GlobalFunctions.GetOrderInfoAndLock(OrderID,this ,ref is_lock_by_me, ref is_other_locked);
			// Rows.Find needs orderTable to have a primary key. OrderInfo comes from the cached
			// list, not from the fresh lock query.
			DataRow OrderInfo = orderTable.Rows.Find(OrderID);
			// An order locked elsewhere stops every mode here, before unlock, map, edit, pay,
			// split or void.
			if (is_other_locked)
			{
				frmShowMess fshow = new frmShowMess("The order is not found." , 5);
				fshow.ShowDialog();
				fshow.Dispose();
				return ;
			}
			// A negative subtotal marks a return order, which cannot be opened from this screen
			// while return orders are enabled.
			if (Convert.ToDouble(OrderInfo["subtotal"]) < 0 && CNN.boolConfig("EnableReturnOrder"))
			{
				frmShowMess fshow = new frmShowMess("This is a Return Order." , 5);
				fshow.ShowDialog();
				fshow.Dispose();
				return ;
			}
            if (rdUnLock.Checked)
            {
                // Unlock mode only releases the order's lock, including the lock this call just
                // took.
                UnLockOrder(OrderID);
                return;
            }
            if (rdMap.Checked)
            {
                // Only delivery orders (type 0) have an address to map. The Map button is
                // unchecked afterwards either way.
                if (Convert.ToInt32(OrderInfo["orderType"]) == 0)
                {
                    try
                    {
                        // MapRouter "2" and "1" choose between two map providers. Any other value
                        // falls back to ShowMap.
                        if (CNN.config("MapRouter") == "2")
                        {
                            // Every map dialog receives street, city, zip, an empty fourth value,
                            // name and first phone, in that order.
                            MapQuest MapDrection = new MapQuest(OrderInfo["Street"].ToString(), OrderInfo["City"].ToString(), OrderInfo["zip"].ToString(), "", OrderInfo["Name"].ToString(), OrderInfo["phone1"].ToString());
                            MapDrection.ShowDialog();
                            MapDrection.Dispose();
                        }
                        else if (CNN.config("MapRouter") == "1")
                        {
                            GoogleMap MapDrection = new GoogleMap(OrderInfo["Street"].ToString(), OrderInfo["City"].ToString(), OrderInfo["zip"].ToString(), "", OrderInfo["Name"].ToString(), OrderInfo["phone1"].ToString());
                            MapDrection.ShowDialog();
                            MapDrection.Dispose();
                        }
                        else
                        {
                            ShowMap MapDrection = new ShowMap(OrderInfo["Street"].ToString(), OrderInfo["City"].ToString(), OrderInfo["zip"].ToString(), "", OrderInfo["Name"].ToString(), OrderInfo["phone1"].ToString());
                            MapDrection.ShowDialog();
                            MapDrection.Dispose();
                        }
                    }
                    catch (Exception)
                    {
                        {
                            frmShowMess showmyMess;
                            // Any exception raised while building or showing a map ends in this
                            // message. Map mode is still cleared afterwards.
                            showmyMess = new frmShowMess("Mappoint Error: Please check mappoint template. ", true);
                            showmyMess.ShowDialog();
                            showmyMess.Dispose();
                        }
                    }
                }
                // With Map unchecked and no other mode checked, later clicks pass through every
                // branch of modify without action until a mode is picked.
                rdMap.Checked = false;
                return;
            }
			int[] results;
			int orderID1;
			string SplitFrom;
            if (rdEditOrder.Checked)
            {
				// Edit goes ahead only when is_lock_by_me is false. When it is true, the order is
				// released and the else branch shows the locked message instead.
				if (is_lock_by_me) UnLockOrder(OrderID);
				if (!is_lock_by_me)
				{
					// Reopening a paid order (pay status 1) needs a manager login.
					if (CNN.getOrderPayStatus(OrderID) == 1)
					{
						CNN.isLogin = false;
						if (!(LoginLib.SuperLogin()))
						{
							return ;
						}
					}
					// The finished-order manager check and the two owner and password branches
					// after it are exclusive. Only the first one that matches runs.
					if (CNN.getOrderPayStatus(OrderID) == 0 && CNN.getOrderFinish(OrderID) == 1 && CNN.boolConfig("OnlyManagerEditFinishOrder"))
					{
						CNN.isLogin = false;
						if (!(LoginLib.SuperLogin()))
						{
							return ;
						}
					}
                    else if (CNN.getOrderPayStatus(OrderID) == 0 && ((Convert.ToInt32(OrderInfo["orderType"]) == 1 && CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay")) || CNN.boolConfig("WaiterManagerOnwerOrder")))
					{
						// A waiter already logged in from the main menu is accepted as is, without
						// the ownership check in the else branch.
						if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin)
						{
							GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
							GlobalConstants.CurrentCashierID = CNN.WaiterID;
						}
						else
						{
							results = new int[2];		
							results = LoginLib.WaiterLogin();
							// The login returns an id and a role. A -1 in either slot means no
							// valid login, so the action stops.
							if (results[1] == -1 || results[0] == -1) return ;
							// Only the order's own waiter may go on, or a role 0 login when
							// ManagerCanEditWaiterOrder is set. Example: order waiter 5 with login
							// id 8 and role 1 returns here.
							if (Convert.ToInt32(OrderInfo["WaiterID"]) != results[0])
							{
								if (CNN.boolConfig("ManagerCanEditWaiterOrder") && results[1] == 0){} else {return;}
							}
							// Unless EditOrderNoChangeWaiter is set, the person who logged in
							// becomes the current waiter.
							if (CNN.boolConfig("EditOrderNoChangeWaiter")){}else {CNN.WaiterID = results[0];CNN.WaiterRole = results[1];}
							if (CNN.boolConfig("MainMenuWaiterLogin"))
							{
								GlobalConstants.blnWaiterLogin = true;
								GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
								GlobalConstants.CurrentCashierID = CNN.WaiterID;
							}
						}
					}
                    else if (CNN.getOrderPayStatus(OrderID) == 0 && CNN.getOrderFinish(OrderID) == 1 && CNN.boolConfig("RequirePasswordEditorder"))
					{
						// Finished unpaid orders under RequirePasswordEditorder need any valid
						// login, but no ownership match.
						if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin)
						{
							GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
							GlobalConstants.CurrentCashierID = CNN.WaiterID;
						}
						else
						{
							results = new int[2];		
							results = LoginLib.WaiterLogin();
							if (results[1] == -1 || results[0] == -1) return ;
							if (CNN.boolConfig("EditOrderNoChangeWaiter")){}else {CNN.WaiterID = results[0];CNN.WaiterRole = results[1];}
							if (CNN.boolConfig("MainMenuWaiterLogin"))
							{
								GlobalConstants.blnWaiterLogin = true;
								GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
								GlobalConstants.CurrentCashierID = CNN.WaiterID;
							}
						}
					}
                    // Split mode "1" orders are opened in the by-amount split screen, keyed by the
                    // parent order when this order was split from one.
                    if (CNN.SplitMode(OrderID) == "1")
                    {
                        orderID1 = OrderID;
                        SplitFrom = CNN.SplitFrom(OrderID);
                        if (SplitFrom != "") orderID1 = Convert.ToInt32(SplitFrom);
                        // The by-amount screen gets the split count read for the parent id. This
                        // form stays open behind it.
                        frmSplitByAmount frmspamountDlg = new frmSplitByAmount(orderID1, CNN.SplitNum(orderID1));
						frmspamountDlg.MdiParent = MdiParent;
                        frmspamountDlg.Show();
                    }
                    else
                    {
                        // OrderDetailDataTable is refilled here, and AutoSplitOrder uses that
                        // content as its input.
                        CNN.GetOrderDetailInfo(OrderID, ref OrderDetailDataTable);
                        int SplitTag = 0;
                        int SplitID = 0;
                        if (OrderDetailDataTable.Rows.Count > 0)
                        {
                            // Only the last detail row's SplitTag and SplitID are looked at. An
                            // order without details keeps 0 for both, so no auto split runs.
                            SplitTag = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitTag"]);
                            SplitID = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitID"]);
                        }
						if (SplitID > 0)
						{
							// Dine-in orders skip the pending auto split when
							// DineInOrderNotAutoSplit is on.
							if (Convert.ToInt32(OrderInfo["orderType"]) == 1 && CNN.boolConfig("DineInOrderNotAutoSplit")){}
							else
							{
								orgOrderID = OrderID;
								// AutoSplitOrder reads orgOrderID, so it must be set on the line
								// before.
								AutoSplitOrder();
							}
						}
                        // When a split list is to be shown, the user picks one order of the split
                        // group and that order is opened instead of the clicked one.
                        if ((SplitTag > 0 || CNN.SplitMode(OrderID) == "0") && CNN.boolConfig("SplitOrderPopupList"))
                        {
                            orderID1 = OrderID;
                            SplitFrom = CNN.SplitFrom(OrderID);
                            if (SplitFrom != "") orderID1 = Convert.ToInt32(SplitFrom);
                            // The list is opened for the parent id, so every part of the split
                            // group is offered.
                            frmSplitList frmsplistDlg = new frmSplitList(orderID1);
                            frmsplistDlg.ShowDialog();
					        // The clicked order is released after the list closes, whichever
					        // choice was made.
					        GlobalFunctions.UnLockOrder(OrderID);
                            if (frmsplistDlg.status)
                            {
                                int SplitedOrderID = frmsplistDlg.OrderID;
								GlobalFunctions.UnLockOrder(SplitedOrderID);
                                frmsplistDlg.Dispose();
                                if (CNN.OrderForm.IsDisposed)
                                {
                                    CNN.OrderForm = new NorraRo.frmSetOrder();
									CNN.OrderForm.MdiParent = CNN.rootForm;
                                }
								// With PasswordForNewOrder on, the waiter who passed the checks
								// above is handed to the order form.
								if (CNN.boolConfig("PasswordForNewOrder")) CNN.OrderForm.WaiterID = CNN.WaiterID;
                                CNN.OrderForm.OrderID = SplitedOrderID;
                                CNN.OrderForm.isPayOrder = false;
                                CNN.OrderForm.ComeFromManageeOrder = true;
                                CNN.OrderForm.getSameOrder = false;
                                CNN.OrderForm.SameOrderID = -1;
                                CNN.OrderForm.ReLoad = true;
                                CNN.OrderForm.Show();
                                CNN.OrderForm.Activate();
                                CNN.OrderForm.BringToFront();
                                this.Dispose();
                                return;
                            }
                            else
                            {
                                frmsplistDlg.Dispose();
                                // Cancelling the list reloads this screen's list and keeps the
                                // form open.
                                init();
                                return;
                            }
                            
                        }
                        if (CNN.OrderForm.IsDisposed)
                        {
                            CNN.OrderForm = new NorraRo.frmSetOrder();
							CNN.OrderForm.MdiParent = CNN.rootForm;
                        }
						if (CNN.boolConfig("PasswordForNewOrder")) CNN.OrderForm.WaiterID = CNN.WaiterID;
                        CNN.OrderForm.OrderID = OrderID;
                        CNN.OrderForm.isPayOrder = false;
                        CNN.OrderForm.ComeFromManageeOrder = true;
                        CNN.OrderForm.getSameOrder = false;
                        CNN.OrderForm.SameOrderID = -1;
                        CNN.OrderForm.ReLoad = true;
                        CNN.OrderForm.Show();
                        CNN.OrderForm.Activate();
                        CNN.OrderForm.BringToFront();
						// The lock is released only after the order form has been given the order
						// and shown.
						GlobalFunctions.UnLockOrder(OrderID);
                        this.Dispose();
                    }
                }
				else
				{
					frmShowMess fshow = new frmShowMess("The order: " + OrderID.ToString() + " is locked by others  computer! "  , 5);
					fshow.ShowDialog();
					fshow.Dispose();
					return ;
				}
            }
            if (rdPayOrder.Checked)
            {
                // Each early return in the pay checks releases the order lock first.
                if (CNN.boolConfig("PayNeedManagePassword"))
                {
                    CNN.isLogin = false;
                    if (!(LoginLib.SuperLogin()))
                    {
                        GlobalFunctions.UnLockOrder(OrderID, this);
                        return;
                    }
                }
                // Dine-in pay skips the owner check when PayDineOrderNoNeedPassword is set.
                // WaiterManagerOnwerOrder applies to every order type.
                if ((Convert.ToInt32(OrderInfo["orderType"]) == 1 && CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay") && !CNN.boolConfig("PayDineOrderNoNeedPassword")) || CNN.boolConfig("WaiterManagerOnwerOrder"))
				{
					// Unlike edit, pay always asks for a login in this branch, even when a
					// main-menu waiter login is active.
					results = new int[2];		
					results = LoginLib.WaiterLogin();
					if (results[1] == -1 || results[0] == -1) { GlobalFunctions.UnLockOrder(OrderID, this); return ; }
					if (Convert.ToInt32(OrderInfo["WaiterID"]) != results[0])
					{
						if (CNN.boolConfig("ManagerCanEditWaiterOrder") && results[1] == 0){} else {GlobalFunctions.UnLockOrder(OrderID, this); return;}
					}
					if (CNN.boolConfig("EditOrderNoChangeWaiter")){}else {CNN.WaiterID = results[0];CNN.WaiterRole = results[1];}
				}
				// The lock flag is handled as in edit. Pay continues only when is_lock_by_me is
				// false.
				if (is_lock_by_me) UnLockOrder(OrderID);
				if (!is_lock_by_me)
				{
					CNN.GetOrderDetailInfo(OrderID, ref OrderDetailDataTable);
					int SplitTag = 0;
					int SplitID = 0;
					if (OrderDetailDataTable.Rows.Count > 0)
					{
						SplitTag = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitTag"]);
						SplitID = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitID"]);
					}
					if (SplitID > 0)
					{
						if (Convert.ToInt32(OrderInfo["orderType"]) == 1 && CNN.boolConfig("DineInOrderNotAutoSplit")){}
						else
						{
							orgOrderID = OrderID;
							AutoSplitOrder();
						}
					}
					if ((SplitTag > 0 || CNN.SplitMode(OrderID) == "0")&& CNN.boolConfig("SplitOrderPopupList"))
					{
						orderID1 = OrderID;
                        SplitFrom = CNN.SplitFrom(OrderID);
                        if (SplitFrom != "") orderID1 = Convert.ToInt32(SplitFrom);
						frmSplitList frmsplistDlg = new frmSplitList(orderID1);
						frmsplistDlg.ShowDialog();
						GlobalFunctions.UnLockOrder(OrderID);
						if (frmsplistDlg.status)
						{
							int SplitedOrderID = frmsplistDlg.OrderID;
							GlobalFunctions.UnLockOrder(SplitedOrderID);
							frmsplistDlg.Dispose();
							if (CNN.OrderForm.IsDisposed)
							{
								CNN.OrderForm = new NorraRo.frmSetOrder();
								CNN.OrderForm.MdiParent = CNN.rootForm;
							}
							if (CNN.boolConfig("PasswordForNewOrder")) CNN.OrderForm.WaiterID = CNN.WaiterID;
							CNN.OrderForm.OrderID = SplitedOrderID;
							// Same hand-off as editing, except the order form opens in pay mode.
							CNN.OrderForm.isPayOrder = true;
							CNN.OrderForm.ComeFromManageeOrder = true;
							CNN.OrderForm.ReLoad = true;
							CNN.OrderForm.Show();
							CNN.OrderForm.Activate();
							CNN.OrderForm.BringToFront();
							this.Dispose();
							return;
						}
						else
						{
							frmsplistDlg.Dispose();
							init();
							return ;
						}
					}
					if (CNN.OrderForm.IsDisposed)
					{
						CNN.OrderForm = new NorraRo.frmSetOrder();
						CNN.OrderForm.MdiParent = CNN.rootForm;
					}
					if (CNN.boolConfig("PasswordForNewOrder")) CNN.OrderForm.WaiterID = CNN.WaiterID;
					CNN.OrderForm.OrderID = OrderID;
					CNN.OrderForm.isPayOrder = true;
					CNN.OrderForm.ComeFromManageeOrder = true;
					CNN.OrderForm.ReLoad = true;
					CNN.OrderForm.Show();
					CNN.OrderForm.Activate();
					CNN.OrderForm.BringToFront();
					this.Dispose();
				}
				else
				{
					frmShowMess fshow = new frmShowMess("The order: " + OrderID.ToString() + " is locked by others  computer! "  , 5);
					fshow.ShowDialog();
					fshow.Dispose();
					return ;
				}
            }

            if (rdSplitOrder.Checked)
            {
				// && binds before ||, so WaiterManagerOnwerOrder alone is enough to require the
				// login, whatever the order type.
				if (Convert.ToInt32(OrderInfo["orderType"]) == 1 && CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay") || CNN.boolConfig("WaiterManagerOnwerOrder"))
				{
					if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin)
					{
						GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
						GlobalConstants.CurrentCashierID = CNN.WaiterID;
					}
					else
					{
						results = new int[2];		
						results = LoginLib.WaiterLogin();
						if (results[1] == -1 || results[0] == -1) return ;
						// An order with waiter -1 counts as owned by login id 0.
						if (Convert.ToInt32(OrderInfo["WaiterID"]) != results[0] && !(Convert.ToInt32(OrderInfo["WaiterID"]) == -1 && results[0] == 0))
						{
							if (CNN.boolConfig("ManagerCanEditWaiterOrder") && results[1] == 0){} else {return;}
						}
						if (CNN.boolConfig("EditOrderNoChangeWaiter")){}else {CNN.WaiterID = results[0];CNN.WaiterRole = results[1];}
						if (CNN.boolConfig("MainMenuWaiterLogin"))
						{
							GlobalConstants.blnWaiterLogin = true;
							GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
							GlobalConstants.CurrentCashierID = CNN.WaiterID;
						}
					}
				}
                else if (CNN.getOrderPayStatus(OrderID) == 0 && CNN.getOrderFinish(OrderID) == 1 && CNN.boolConfig("RequirePasswordEditorder"))
				{
					if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin)
					{
						GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
						GlobalConstants.CurrentCashierID = CNN.WaiterID;
					}
					else
					{
						results = new int[2];		
						results = LoginLib.WaiterLogin();
						if (results[1] == -1 || results[0] == -1) return ;
						if (CNN.boolConfig("EditOrderNoChangeWaiter")){}else {CNN.WaiterID = results[0];CNN.WaiterRole = results[1];}
						if (CNN.boolConfig("MainMenuWaiterLogin"))
						{
							GlobalConstants.blnWaiterLogin = true;
							GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
							GlobalConstants.CurrentCashierID = CNN.WaiterID;
						}
					}
				}
				// The detail table is refreshed here too, because AutoSplitOrder below reads it.
				CNN.GetOrderDetailInfo(OrderID, ref OrderDetailDataTable);
				int SplitTag = 0;
				int SplitID = 0;
				if (OrderDetailDataTable.Rows.Count > 0)
				{
					SplitTag = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitTag"]);
					SplitID = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitID"]);
				}
				// Split mode runs the pending auto split only when this station did not already
				// hold the lock and the order is unpaid. DineInOrderNotAutoSplit is not consulted
				// here.
				if (SplitID > 0 && !is_lock_by_me && !CNN.GetBoolean(OrderInfo["Paystatus"]))
				{
					orgOrderID = OrderID;
					AutoSplitOrder();
				}
				// Split mode "0" goes straight to the item split screen, keyed by the parent order
				// when there is one.
				if (CNN.SplitMode(OrderID) == "0")
				{
					orderID1 = OrderID;
                    SplitFrom = CNN.SplitFrom(OrderID);
                    if (SplitFrom != "") orderID1 = Convert.ToInt32(SplitFrom);
					frmSplitOrders frmsplorDlg = new frmSplitOrders(orderID1);
					frmsplorDlg.MdiParent = MdiParent;
					// The item split screen opens without the paid check and lock check of the
					// else branch.
					frmsplorDlg.Show();
	            }
				else
				{
					// The order is looked up again in the list table. If no row is found, the paid
					// check is skipped.
					DataRow[] row = orderTable.Select("orderid =" + OrderID);
					if (row.Length > 0)
					{
						// Paid orders cannot be split.
						if(CNN.GetBoolean(row[0]["Paystatus"]))
						{
							frmShowMess fshow = new frmShowMess("This Order is Paided." , 5);
							fshow.ShowDialog();
							fshow.Dispose();
							return;
						}
					}
					if (is_lock_by_me) UnLockOrder(OrderID);
					if (!is_lock_by_me)
					{
						if (CNN.SplitMode(OrderID) == "0")
						{
							frmSplitOrders frmsplorDlg = new frmSplitOrders(OrderID);
							frmsplorDlg.MdiParent = MdiParent;
							frmsplorDlg.Show();
						}
						else if (CNN.SplitMode(OrderID) == "1")
						{
							orderID1 = OrderID;
							SplitFrom = CNN.SplitFrom(OrderID);
							if (SplitFrom != "") orderID1 = Convert.ToInt32(SplitFrom);
							frmSplitByAmount frmspamountDlg = new frmSplitByAmount(orderID1, CNN.SplitNum(orderID1));
							frmspamountDlg.MdiParent = MdiParent;
							frmspamountDlg.Show();
						}
						else
						{
							// Orders with no split mode yet let the user choose a method, and the
							// lock is released when that dialog closes.
							frmSplitOrderMethod frmOrderMethod = new frmSplitOrderMethod(OrderID);
							frmOrderMethod.ShowDialog();
							frmOrderMethod.Dispose();
							this.UnLockOrder(OrderID);
						}
					}
					else
					{
						frmShowMess fshow = new frmShowMess("The order: " + OrderID.ToString() + " is locked by others  computer! "  , 5);
						fshow.ShowDialog();
						fshow.Dispose();
						return ;
					}
				}
            }

            if (rdVoidOrder.Checked)
            {
                // The paid flag comes from the list table, not from the database.
                bool Paystatus = false;
                DataRow[] row = orderTable.Select("orderid =" + OrderID);
                if (row.Length > 0)
                {
                    Paystatus = CNN.GetBoolean(row[0]["Paystatus"]);
                }
                else
                {
                    frmShowMess fshow = new frmShowMess("The order is not found." , 5);
                    fshow.ShowDialog();
                    fshow.Dispose();
                    return ;
                }
                CNN.isLogin = false;
                // Voiding always needs a login: the boss login when VoidOrderNeedBossPassword is
                // set, otherwise a manager login.
                if (CNN.boolConfig("VoidOrderNeedBossPassword"))
                {
                    if (!(LoginLib.BossLogin()))
                    {
                        return;
                    }
                }
                else
                {
                    if (!(LoginLib.SuperLogin()))
                    {
                        return;
                    }
                }

                // void order
                if (!Paystatus)
                {
                    // Unpaid orders are voided straight in the database by VoidOrder.
                    VoidOrder(OrderID);
                }
                else
                {
                    // Paid orders are not voided here. Their details open in a separate form
                    // instead.
                    if (is_lock_by_me) UnLockOrder(OrderID);
                    frmListOrderDetails frmlistorderdetail = new frmListOrderDetails(OrderID);
					frmlistorderdetail.MdiParent = MdiParent;
                    frmlistorderdetail.Show();
                }
                // The list is reloaded after either outcome, so a voided order's new state shows
                // at once.
                init();
            }

        }

        /// <summary>
        /// Marks all of the order's details deleted, then zeroes every amount, clears the paid flag
        /// and the lock, and records the operator and the server time of the void.
        /// </summary>
        private void VoidOrder(int OrderID)
        {
			// The server time is fetched before the connection below is opened.
			System.DateTime OpDate = MainLib.GetServerDateTime();

            MyDBC myConn = new MyDBC();
            // Detail rows are flagged as deleted, not removed.
            string myQuery = "update  orderdetails  set  deleted=true  where OrderID=" + OrderID;
            myConn.UpdateDB(myConn.Mysqlconn, myQuery, null);
			// The server clock is used for LastEditTime so all stations stamp edits on one time
			// base.
			myQuery = "update  orders set orderisvoid = 1,locked=0, paystatus =0 ,  paidamount = 0,subtotal =0,tax =0,dcharge =0,discount=0,tipRateBeforePay =0,gratuity = 0,OperaterID =" + CNN.adminID + ",LastEditTime=" + CNN.GetDateStr(OpDate) + "  where orderID=" + OrderID;
            myConn.UpdateDB(myConn.Mysqlconn, myQuery, null);
            // Both updates share one connection, which is closed and disposed once they finish.
            myConn.Mysqlconn.Close();
            myConn.Mysqlconn.Dispose();
            myConn = null;
        }

        /// <summary>
        /// Thin wrapper that modify uses. Other calls in this class reach
        /// GlobalFunctions.UnLockOrder directly, some passing this form as a second argument.
        /// </summary>
        private void UnLockOrder(int OrderID)
        {
			GlobalFunctions.UnLockOrder(OrderID);
        }

        /// <summary>
        /// Opens the credit authorisation screen or the terminal tip screen, following the same
        /// creditcardpayment setting as the caption.
        /// </summary>
        private void btCreditForce_Click(object sender, System.EventArgs e)
        {
            if (CNN.boolConfig("creditcardpayment"))
            {
                frmCreditAuthMan frmDlg = new frmCreditAuthMan();
				frmDlg.MdiParent = MdiParent;
                frmDlg.Show();
            }
            else
            {
				frmTremCreditTip frmDlg = new frmTremCreditTip();
                frmDlg.MdiParent = MdiParent;
                frmDlg.Show();
            }
        }

		/// <summary>
		/// The filter dialog returns an order type, and conditionint becomes that type plus 1, as
		/// in bnOdTypeFilter_Click. Example: type 2 gives 3. The button is hidden in the designer.
		/// </summary>
		private void bnNS_Click(object sender, System.EventArgs e)
		{
			frmOrderFilter frmDlg = new frmOrderFilter();
            frmDlg.showAllType = true;
			frmDlg.ShowDialog();
            if (frmDlg.status)
            {
                conditionint = frmDlg.OrderType + 1;
                baseDataLoad();
                init();
            }
			frmDlg.Dispose();
		}

		/// <summary>
		/// Decides who may start a new order, sets CNN.OrderType to DefaultOrderType in most paths,
		/// and opens the shared order form on a new order.
		/// </summary>
		private void btNewOrder_Click(object sender, System.EventArgs e)
		{
			if (CNN.boolConfig("OnlyManageCanOrder"))
			{
				CNN.isLogin = false;
				if (!(LoginLib.SuperLogin())) return ;
				// OnlyManageCanOrder outranks every waiter password setting below.
				CNN.OrderType = CNN.intConfig("DefaultOrderType");
			}
			else
			{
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
						int[] results = new int[2];
						results = LoginLib.WaiterLogin();
						// Each role's right to start an order is checked here. A cancelled login
						// (-1) is still refused by the line after.
						if (results[1] == 1 && !CNN.boolConfig("IsWaiterNewOrder")) return ;
						if (results[1] == 2 && !CNN.boolConfig("IsDeliveryNewOrder")) return ;
						if (results[1] == 3 && !CNN.boolConfig("IsCashierNewOrder")) return ;
						if (results[1] == -1 || results[0] == -1) return ;
						CNN.WaiterID = results[0];
						CNN.WaiterRole = results[1];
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
                    if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin)
                    {
                        GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                        GlobalConstants.CurrentCashierID = CNN.WaiterID;
						CNN.OrderType = CNN.intConfig("DefaultOrderType");
                    }
                    else
                    {
                        // In this dine-in branch a fresh login leaves CNN.OrderType at 1 rather
                        // than DefaultOrderType.
                        int[] results = new int[2];
                        results = LoginLib.WaiterLogin();
                        if (results[1] == -1 || results[0] == -1) return;
                        CNN.WaiterID = results[0];
                        CNN.WaiterRole = results[1];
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
            if (CNN.OrderForm.IsDisposed)
			{
				CNN.OrderForm = new NorraRo.frmSetOrder();
				CNN.OrderForm.MdiParent = CNN.rootForm;
			}
			// The waiter chosen by the login goes to the order form before NewOrder is called.
			if (CNN.boolConfig("PasswordForNewOrder")) CNN.OrderForm.WaiterID = CNN.WaiterID;
			CNN.OrderForm.NewOrder();
			CNN.OrderForm.Show();
			CNN.OrderForm.Activate();
			CNN.OrderForm.BringToFront();
			this.Dispose();
		}

		/// <summary>
		/// On the main-page setup with caller ID on a port, a new incoming call record closes this
		/// screen.
		/// </summary>
		private void AutoPhone_Tick(object sender, System.EventArgs e)
		{
			if (CNN.DefaultLoadPage == 1 && CNN.CallIDflag && CNN.ComPortStr.Trim().Length > 0)
			{
				// A phone record id above CNN.maxPhoneInfoId closes the form on this tick.
				int  phoneFlag = CNN.getCurrentMaxPhoneInfoId();
				if (phoneFlag > CNN.maxPhoneInfoId)
				{
					// 来电后页面未改变
					this.Dispose();
				}
			}
		}

		private void btShowAllOrder_Click(object sender, System.EventArgs e)
		{
            // Toggling raises ChOnlyUnPay_CheckedChanged, which re-runs the search.
            ChOnlyUnPay.Checked = !ChOnlyUnPay.Checked;
            // The button caption is not changed here. It changes on the next setLang2.
            ShowListStatu();
		}

		private void bnManage_Click(object sender, System.EventArgs e)
		{
			// The current waiter is taken as the admin. A logged-in manager (role 0) enters
			// management without another password.
			CNN.isLogin = true;
			// The admin fields are overwritten with the current waiter before either branch runs.
			CNN.adminRole = CNN.WaiterRole;
			CNN.adminID = CNN.WaiterID;
			if (CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin && CNN.WaiterRole == 0)
			{
				CNN.AutoCloseManage = false;
				frmManage2 frmmanage = new frmManage2();
				frmmanage.MdiParent = MdiParent;
				frmmanage.Show();
			}
			else
			{
				CNN.isLogin = false;
				if (LoginLib.SuperLogin())
				{
					// This setting swaps System Management for frmManageOrder, matching the
					// caption set in setLang2. The role 0 branch above always opens frmManage2.
					if (CNN.boolConfig("SystemManageChangeToProcessOrderInOpenOrder"))
					{
						frmManageOrder fmanger = new frmManageOrder();
						fmanger.inSysManage = false;
						fmanger.MdiParent = MdiParent;
						fmanger.Show();
					}
					else
					{
						CNN.AutoCloseManage = false;
						frmManage2 frmmanage = new frmManage2();
						frmmanage.MdiParent = MdiParent;
						frmmanage.Show();
					}
				}
			}
		}

		/// <summary>
		/// Each activation resets the filter to all types before reloading labels and layout.
		/// </summary>
		private void frmOpenOrder_Activated(object sender, System.EventArgs e)
		{
            conditionint = 0;
			// OrderType -1 matches the All Type button, so the OdTypeButt call inside baseDataLoad
			// paints that button white.
			OrderType = -1;
            baseDataLoad();
			setLang();
			setLang2();
			// Coming from the order form loads the list at once, and the timer loads it again
			// shortly after.
			if (ComeFromSetOrder) init();
			// The list is loaded by a 20 ms timer, so loading starts after activation has
			// finished.
			InitTime.Enabled = true;
            if (CNN.config("WellcomeMessage") != "")
            {
                // Unlike baseDataLoad, this sends the welcome text without the reset prefix.
                CNN.setcustomerdisplay(CNN.config("WellcomeMessage"));
            }
			// The order and phone screens are flagged inactive while this form has focus.
			CNN.OrderFormAct = false;
			CNN.TelFormAct = false;
			ShowNumCode = false;
			// HomePayLocation above 6 hides Pay and Union Pay and forces edit mode with all orders
			// listed.
			if (CNN.intConfig("HomePayLocation") > 6)
			{
				rdEditOrder.Checked = true;
				// Called directly because Checked may already be true, and then CheckedChanged
				// would not fire.
				rdEditOrder_CheckedChanged(null,null);
				rdPayOrder.Visible = false;
				btUnionPay.Visible = false;
				ChOnlyUnPay.Checked = false;
			}
		}

		private void btDeliAssign_Click(object sender, System.EventArgs e)
		{
			frmDeliveryAssign frmDlg = new frmDeliveryAssign();
			frmDlg.MdiParent = MdiParent;
			frmDlg.Show();
		}

		/// <summary>
		/// Union payment asks for a manager only when PayNeedManagePassword is set.
		/// </summary>
		private void btUnionPay_Click(object sender, System.EventArgs e)
		{
            if (CNN.boolConfig("PayNeedManagePassword")){
                CNN.isLogin = false;
                if (!(LoginLib.SuperLogin())){return;}
            }
			frmUnionPay frmDlg = new frmUnionPay();
			frmDlg.MdiParent = MdiParent;
			frmDlg.Show();
		}

		private void btTable_Click(object sender, System.EventArgs e)
		{
			// A password is needed when either dine-in option is set, unless
			// LoadTablePageNoNeedPassword is on.
			if ((CNN.boolConfig("DineInNeedPassword") || CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay")) && !CNN.boolConfig("LoadTablePageNoNeedPassword"))
			{
				int[] results = new int[2];
				results = LoginLib.WaiterLogin();
				// Role checks run before the -1 check. The id and role of a valid login become the
				// current waiter.
				if (results[1] == 1 && !CNN.boolConfig("IsWaiterNewOrder")) return ;
				if (results[1] == 2 && !CNN.boolConfig("IsDeliveryNewOrder")) return ;
				if (results[1] == 3 && !CNN.boolConfig("IsCashierNewOrder")) return ;
				if (results[1] == -1 || results[0] == -1) return ;
				CNN.WaiterID = results[0];
				CNN.WaiterRole = results[1];
			}
			// Table entry always starts a dine-in order (type 1) with no table name and no guests.
			CNN.OrderType = 1;
			CNN.TableForm.strTableName = "";
			CNN.TableForm.numPerson = 0;

			CNN.TableForm.Show();
			CNN.TableForm.Activate();
			CNN.TableForm.BringToFront();
			CNN.TableAutoRefresh = true;
			this.Dispose();
		}

		/// <summary>
		/// The timer is stopped and the flag cleared before disposing, so a later tick cannot
		/// dispose again.
		/// </summary>
		private void AutoClose_Tick(object sender, System.EventArgs e)
		{
			if (CNN.isOpenOrderAutoClose)
			{
				AutoClose.Enabled = false;
				CNN.isOpenOrderAutoClose = false;
				this.Dispose();
			}
		}

		/// <summary>
		/// Moves every detail row of orgOrderID that carries a SplitID &gt; 0 into a new sub-order,
		/// one new order per SplitID. Then it recalculates subtotal, tax, discount, delivery charge
		/// and gratuity for the original order and all of its sub-orders. OrderDetailDataTable must
		/// already hold the original order's details when this is called.
		/// </summary>
		private void AutoSplitOrder()
		{
			MyDBC myConn = new MyDBC();
			string myQuery;
            // Numbering position inside the current sub-order. It is reset to 1 for each new one.
            int SplitIndex = 1;
			// Starts at 0, so the first row with a SplitID above 0 always opens a new sub-order.
			int SplitID = 0;
			int SplittedOrderID= -1;
			int SplittedOrderType = -1;
			int SplittedCustomerID = -1;
			int SplittedWaiterID = -1;
			double SubTotal = 0;
			double Discount = 0;
			double dcharge = 0;
            double tipRateBeforePay = 0;
            double Gratuity = 0;
			DateTime OldTimeStamp;
			string Tables = "";
			int NumPerson = 0;
			bool CustName = false;
			int finished = 0;

            double SplitSubtotal = 0;
            double SplitTax = 0;
			int TaxAble =1;
            bool is_other_locked = false;
            bool is_lock_by_me = false;
            // Locks the original order and reads its header. If no row comes back, nothing is
            // split and only the connection is closed.
            CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(orgOrderID, this, ref is_lock_by_me, ref is_other_locked);
			if (CNN.ordertable.Rows.Count > 0)
			{
				// The pre-split subtotal is kept as the base for the proportional discount and for
				// the gratuity rate below.
				SubTotal = Convert.ToDouble(CNN.ordertable.Rows[0]["SubTotal"]);
                TaxAble = Convert.ToInt32(CNN.ordertable.Rows[0]["taxable"]);
                SplittedOrderType = Convert.ToInt32(CNN.ordertable.Rows[0]["Ordertype"]);
                SplittedCustomerID = Convert.ToInt32(CNN.ordertable.Rows[0]["customerid"]);
                SplittedWaiterID = Convert.ToInt32(CNN.ordertable.Rows[0]["WaiterID"]);
                orgTodayID = Convert.ToInt32(CNN.ordertable.Rows[0]["TodaysID"]);

                Discount = Convert.ToDouble(CNN.ordertable.Rows[0]["Discount"]);
                dcharge = Convert.ToDouble(CNN.ordertable.Rows[0]["dcharge"]);
                tipRateBeforePay = Convert.ToDouble(CNN.ordertable.Rows[0]["tipRateBeforePay"]);
                Gratuity = Convert.ToDouble(CNN.ordertable.Rows[0]["Gratuity"]);
				OldTimeStamp = Convert.ToDateTime(CNN.ordertable.Rows[0]["TimStamp"]);
				Tables = CNN.ordertable.Rows[0]["tables"].ToString().Trim();
				NumPerson = Convert.ToInt32(CNN.ordertable.Rows[0]["numperson"]);
				CustName = CNN.GetBoolean(CNN.ordertable.Rows[0]["CustName"]);
				finished = Convert.ToInt32(CNN.ordertable.Rows[0]["finished"]);
				// The rows are taken in table order. Each time SplitID differs from the previous
				// row's, a new order starts, so rows sharing a SplitID must be adjacent to land in
				// one sub-order.
				DataRow [] SelOrderDetail = OrderDetailDataTable.Select(" SplitID > 0 and OrderID=" +  orgOrderID);
				for (int i=0;i< SelOrderDetail.Length;i++)
				{
					if (SplitID != Convert.ToInt32(SelOrderDetail[i]["SplitID"]))
					{
						SplitID = Convert.ToInt32(SelOrderDetail[i]["SplitID"]);
						if (CNN.boolConfig("PreTodaysID"))
						{
							// CNN.PreTodaysID is refreshed for this host name and the original's
							// order type before each new order is created.
							CNN.PreTodaysID = CNN.getSubTodaysID(System.Net.Dns.GetHostName(), SplittedOrderType);
						}
						// The new order copies type, tables, waiter and customer from the
						// original. newTodayID is replaced by the original's TodaysID when either
						// old-style sub-order option is on.
						newTodayID = CNN.CreateNewOrder(ref newOrderID, SplittedOrderType, Tables, SplittedWaiterID, SplittedCustomerID);
						// Positions restart at 1 for each new sub-order.
						SplitIndex = 1;

						try
						{
							// A failed insert here is ignored, and the dishes are still moved to
							// the new order.
							myQuery = "Insert into splitinfor(OrderID, NewID,SplitMode) values(" + orgOrderID + "," + newOrderID + ",0)";
							// Each new sub-order is linked to the original with split mode 0.
							myConn.UpdateDB(myConn.Mysqlconn, myQuery, null);
						}
						catch{}
	
						try
						{
							// Only dine-in orders (type 1) with a table get a table link for the
							// new order.
							if(SplittedOrderType == 1 && Tables != "")
							{
								// The table name is passed through MySqlHelper.EscapeString before
								// it goes into the SQL text.
								myQuery = "insert into orderntable(OrderID,tbID,status) values(" + newOrderID + ",'" + MySqlHelper.EscapeString(Tables) + "'" + ",0)";
								myConn.UpdateDB(myConn.Mysqlconn, myQuery, null);
							}
						}
						catch{}
						
						if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
						{
							// In old-style numbering the freshly issued TodaysID is released,
							// because the sub-order reuses the original's number just below.
							myQuery = "delete from   getnewid   where  id =" + newTodayID.ToString() + " and  idtype =" + SplittedOrderType;
							myConn.UpdateDB(myConn.Mysqlconn, myQuery, null);
						}

						// CustName is a bool, so its text form, True or False, is written here.
						myQuery = "update  orders set CustName = '" + CustName + "' where orderid =" + newOrderID;
                        if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                        {
                            newTodayID = orgTodayID;
                            myQuery = "update  orders set CustName = '" + CustName + "',TodaysID=" + newTodayID + " where orderid =" + newOrderID;
                        }
                        myConn.UpdateDB(myConn.Mysqlconn, myQuery, null);
					}
					// indexs must be read from the old row before the update. The same old index
					// is what matches the special rows in specialdetails.
					int indexs = Convert.ToInt32(SelOrderDetail[i]["indexs"]);
					// Moved rows are renumbered from 1 inside the new order and their SplitID is
					// cleared, so a later pass does not split them again.
					myQuery = "update  orderdetails   set  OrderID =" + newOrderID + ",indexs =" +  SplitIndex + ",SplitID = 0  where OrderID =" + orgOrderID + " and indexs=" + indexs;
					myConn.UpdateDB(myConn.Mysqlconn, myQuery, null);

					// Special rows follow their dish, matched by the old index, to the new order
					// and the new index.
					myQuery = "update specialdetails  set oid=" + newOrderID + ", DishIDindex=" + SplitIndex + "  where oid=" + orgOrderID + " and DishIDindex=" + indexs;
					myConn.UpdateDB(myConn.Mysqlconn, myQuery, null);
					// SplitIndex restarts at 1 for each new order. Example: the three rows of the
					// second group become indexs 1, 2 and 3.
					SplitIndex += 1;
				}

                // The group's sub-order ids come back in the newID column. When no rows return, no
                // totals are rewritten.
                DataTable dt = CNN.SplitSubOrder(orgOrderID);
                if (dt.Rows.Count > 0)
                {
                    // Slot 0 always holds the original order, followed by every sub-order listed
                    // for it, so totals are rebuilt for all of them.
                    int[] orderids = new int[dt.Rows.Count + 1];
                    orderids[0] = orgOrderID;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        orderids[i + 1] = Convert.ToInt32(dt.Rows[i]["newID"]);
                    }
                    for (int i = 0; i < orderids.Length; i++)
                    {
                        // OrderDetailDataTable is refilled for each order in turn, so after the
                        // loop it holds the last order's details.
                        CNN.GetOrderDetailInfo(orderids[i], ref OrderDetailDataTable);
                        DataView orderDataview = OrderDetailDataTable.DefaultView;

                        // SplitSubtotal and SplitTax are overwritten for each order from its own
                        // current detail rows.
                        CNN.caculateorderfee(orderDataview, ref SplitSubtotal, ref SplitTax);
                        double new_dcharge = 0;
                        if (SplittedOrderType == 0 && dcharge > 0)
                        {
                            // The delivery charge is shared equally across the original and all
                            // sub-orders, for delivery orders (type 0) only. Example: dcharge 6
                            // over 3 orders gives 2 each.
                            new_dcharge = dcharge / orderids.Length;
                        }
                        // Discount is shared in proportion to subtotal. Example: Discount 6,
                        // SubTotal 60 and a sub-order subtotal of 20 give 2. A SubTotal of 0 makes
                        // the division yield NaN or infinity.
                        double new_discount = Discount * (SplitSubtotal / SubTotal);

                        // With per-dish discounts enabled, the order discount becomes the sum of
                        // its own rows' discount column, replacing the proportional share.
                        if (OrderDetailDataTable.Columns.Contains("discount") && CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                        {
                            double tmp_discount = 0;
                            for (int j = 0; j < OrderDetailDataTable.Rows.Count; j++)
                            {
                                tmp_discount += Convert.ToDouble(OrderDetailDataTable.Rows[j]["discount"]);
                            }
                            new_discount = tmp_discount;
                        }
                        // A fixed gratuity is converted to a rate over subtotal plus delivery
                        // charge. Example: Gratuity 9, SubTotal 50, dcharge 10 gives 15. The rate
                        // is then kept for the remaining orders in the loop, because it is no
                        // longer below 0.01.
                        if (tipRateBeforePay < 0.01 && Gratuity > 0) tipRateBeforePay = Gratuity / (SubTotal + dcharge) * 100;
                        double new_Gratuity = 0;
                        if (tipRateBeforePay > 0)
                        {
                            // Example: subtotal 18 and delivery share 2 at rate 15 give a
                            // gratuity of 3.
                            new_Gratuity = (SplitSubtotal + new_dcharge) * tipRateBeforePay / 100;
                        }
                        // Every order in the group is written back with numperson 1 and the
                        // original's finished flag and taxable setting.
                        myQuery = "update  orders set  Subtotal=" + SplitSubtotal.ToString() +
                                  ", Tax=" + SplitTax.ToString() +
                                  ",taxable=" + TaxAble.ToString() +
                                  ",Discount=" + new_discount.ToString() +
                                  ", dcharge=" + new_dcharge.ToString() + ",tipRateBeforePay =" + tipRateBeforePay + ",Gratuity=" + new_Gratuity + ",finished=" + finished +
                                  ",CustName ='" + (CustName ? "1" : "") +
                                  "',numperson = 1 where OrderID= " + orderids[i];
                        // Each order in the group gets its own update, all through the same
                        // connection.
                        myConn.UpdateDB(myConn.Mysqlconn, myQuery, null);
                    }
                }
			}
			// The connection is closed and disposed even when no header row was found.
			myConn.Mysqlconn.Close();
			myConn.Mysqlconn.Dispose();
			myConn = null;
		}

		/// <summary>
		/// Clears the type and waiter filters, then reloads. OrderType, the white type button and
		/// the waiter caption stay as they were.
		/// </summary>
		private void btRefresh_Click(object sender, System.EventArgs e)
		{
			conditionint = 0;
			ListWaiterID = -1;
			init();
		}

		private void GCCollect()
		{
		}

		private void btGiftTip_Click(object sender, System.EventArgs e)
		{
			frmGiftCardTip frmDlg = new frmGiftCardTip();
			frmDlg.MdiParent = MdiParent;
			frmDlg.Show();
		}

		/// <summary>
		/// Each return order needs a manager login first.
		/// </summary>
		private void btReturnOrder_Click(object sender, System.EventArgs e)
		{
			CNN.isLogin = false;
			if (LoginLib.SuperLogin())
			{
				frmReturnOrder frmDlg = new frmReturnOrder();
				frmDlg.MdiParent = MdiParent;
				frmDlg.Show();
			}
		}

		/// <summary>
		/// Lets the user pick a waiter to filter by. With ChangeWaiterNeedPassword, only a role 0
		/// login opens the picker; other roles and cancelled logins leave the filter as it was.
		/// </summary>
		private void btWaiter_Click(object sender, System.EventArgs e)
		{
			int tmp = ListWaiterID;
			if (CNN.boolConfig("ChangeWaiterNeedPassword"))
			{
				int[] results = new int[2];
				results = LoginLib.WaiterLogin();
				if (results[1] == 0)
				{
					frmEmSelect frmDlg = new frmEmSelect(ListWaiterID);
					frmDlg.voidtoSelectAll = true;
					frmDlg.ShowDialog();
					ListWaiterID = frmDlg.WaiterID;
					frmDlg.Dispose();
				}
			}
			else
			{
				frmEmSelect frmDlg = new frmEmSelect(ListWaiterID);
				frmDlg.voidtoSelectAll = true;
				frmDlg.ShowDialog();
				ListWaiterID = frmDlg.WaiterID;
                frmDlg.Dispose();
			}
			// Only a changed selection updates the caption and reloads the list.
			if (tmp != ListWaiterID)
			{
				btWaiter.Text = CNN.funcLang("Waiter") + (ListWaiterID == -1 ? "" : Common.Globals.CRLF + CNN.getWaiterName(ListWaiterID));
				init();
			}
		}

		/// <summary>
		/// Builds one button per enabled order type, ordered by isdefault, plus a trailing All Type
		/// button, laid out three per row.
		/// </summary>
		private void OdTypeButt()
		{
			if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();
			DataRow[] foundRows = CNN.OrderTypeTB.Select("isenable =1" , "isdefault");
			// With the designer size 216 x 160, buttons are 66 wide and 70 high. More than six
			// buttons shrink the height to 43 so a third row fits.
			int nButtonWidth = Convert.ToInt32(palOdtypeFilter.Width / 3) - 6;
			int nButtonHeigh = Convert.ToInt32(palOdtypeFilter.Height / 2) - 10;
			if (foundRows.Length + 1 > 6) nButtonHeigh = Convert.ToInt32(palOdtypeFilter.Height / 3) - 10;
			// Old buttons are removed before the set is rebuilt.
			palOdtypeFilter.Controls.Clear();
			int buttontop,buttonleft;
			// One slot per enabled type, plus the All Type slot.
			int odTypeNum = foundRows.Length + 1;
			for (int i = 0 ; i < odTypeNum ; i++)
			{
				int odType = 0;
				string odtypename = "";
				Button Bt = new Button();
				Bt.BackColor = System.Drawing.Color.BurlyWood;
				// The last slot is always All Type, with order type -1.
				if (i == foundRows.Length && (odTypeNum == foundRows.Length + 1))
				{
					odType = -1;
					odtypename = CNN.funcLang("All Type");
				}
				else
				{
					DataRow tmp = foundRows[i];
					odType = Convert.ToInt32(tmp["ID"]);
					// Names are indexed by the type id, not by the row's position in foundRows.
					odtypename = CNN.enLang ? CNN.OrdertypesEn[odType] : CNN.OrdertypesCn[odType];
					int pos;
					if (CNN.Lang3 && CNN.LangStatus == 3)
					{
						pos = odtypename.IndexOf(CNN.config("ThirdLanguageSeparator"));
						if (pos != -1) odtypename = odtypename.Substring(pos+1);
					}
					if (CNN.Lang3 && CNN.LangStatus == 1)
					{
						pos = odtypename.IndexOf(CNN.config("ThirdLanguageSeparator"));
						if (pos != -1) odtypename = odtypename.Substring(0,pos);
					}
				}
				// Example: button i = 4 sits in column 1, row 1, at left 7 + (w+5) and top 15 +
				// (h+5).
				buttonleft= 7 + i % 3 * (nButtonWidth + 5);
				// i/3 is already integer division, so Floor leaves it unchanged. Example: i = 5
				// gives row 1.
				buttontop = 15 + Convert.ToInt32(Math.Floor((double)(i/3)) * (nButtonHeigh + 5));
				// The order type id goes in as the button's name, and bnOdTypeFilter_Click parses
				// it back.
				Common.Globals.SetMyButton(Bt,odType.ToString(),odtypename,buttonleft,buttontop,nButtonWidth,nButtonHeigh, i , FlatStyle.Standard,BtFont);
				// The button for the active OrderType is drawn white. All others keep BurlyWood.
				if (OrderType == odType) Bt.BackColor = System.Drawing.Color.White;
				palOdtypeFilter.Controls.Add(Bt);
				Bt.Click += new System.EventHandler(this.bnOdTypeFilter_Click);
			}
		}
        
        /// <summary>
        /// Switches the list to the clicked order type. Clicking the type already selected does
        /// nothing.
        /// </summary>
        private void bnOdTypeFilter_Click(object sender,EventArgs e)
        {
            Button Bt = (Button)sender;
            // The name holds the type id as text, as set in OdTypeButt. All Type parses as -1.
            int odtype = int.Parse(Bt.Name);
            if (odtype != OrderType)
            {
                OrderType = odtype;
                // All Type (-1) maps to conditionint 0, which shows every type.
                conditionint = odtype + 1;
                // baseDataLoad rebuilds the buttons already coloured from the new OrderType. The
                // loop below then repaints that fresh set.
                baseDataLoad();
                init();
                // Every control in the group is cast to Button, so only buttons may be placed in
                // palOdtypeFilter.
                foreach (Control tmpControl in palOdtypeFilter.Controls)
                {
                    if (((System.Windows.Forms.Button)tmpControl).Name == odtype.ToString())
                    {
                        ((System.Windows.Forms.Button)tmpControl).BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        ((System.Windows.Forms.Button)tmpControl).BackColor = System.Drawing.Color.BurlyWood;
                    }
                }
            }
        }

        private void InitTime_Tick(object sender, EventArgs e)
        {
            // One-shot timer: it loads the list once and, if configured, starts the 20-second auto
            // refresh.
            InitTime.Enabled = false;
			// Auto refresh is turned on or off on each activation, following the current setting.
			AutoRefresh.Enabled = CNN.boolConfig("PayOrderAutoRefreshOrderList");
			init();
        }

		/// <summary>
		/// Reloads the whole list every 20 seconds while enabled.
		/// </summary>
		private void AutoRefresh_Tick(object sender, System.EventArgs e)
		{
			init();
		}
        #endregion

        /// <summary>
        /// The four timers were created inside components, so disposing it stops them before the
        /// base form is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates the controls, moves the inherited exit, paging and list
        /// controls, wires the handlers and sets the z-order. Pay mode and the unpaid toggle start
        /// checked, and only AutoClose starts enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rdPayOrder = new System.Windows.Forms.RadioButton();
            this.rdEditOrder = new System.Windows.Forms.RadioButton();
            this.rdSplitOrder = new System.Windows.Forms.RadioButton();
            this.rdMap = new System.Windows.Forms.RadioButton();
            this.rdUnLock = new System.Windows.Forms.RadioButton();
            this.bnNS = new System.Windows.Forms.Button();
            this.btCashdrawer = new System.Windows.Forms.Button();
            this.btDeliAssign = new System.Windows.Forms.Button();
            this.lbOrderType = new System.Windows.Forms.Label();
            this.ChOnlyUnPay = new System.Windows.Forms.CheckBox();
            this.btCreditForce = new System.Windows.Forms.Button();
            this.btNewOrder = new System.Windows.Forms.Button();
            this.AutoPhone = new System.Windows.Forms.Timer(this.components);
            this.btShowAllOrder = new System.Windows.Forms.Button();
            this.bnManage = new System.Windows.Forms.Button();
            this.btUnionPay = new System.Windows.Forms.Button();
            this.btTable = new System.Windows.Forms.Button();
            this.AutoClose = new System.Windows.Forms.Timer(this.components);
            this.rdVoidOrder = new System.Windows.Forms.RadioButton();
            this.btRefresh = new System.Windows.Forms.Button();
            this.btGiftTip = new System.Windows.Forms.Button();
            this.btReturnOrder = new System.Windows.Forms.Button();
            this.btWaiter = new System.Windows.Forms.Button();
            this.palOdtypeFilter = new System.Windows.Forms.GroupBox();
            this.InitTime = new System.Windows.Forms.Timer(this.components);
            this.AutoRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // btExit
            // 
            this.btExit.Location = new System.Drawing.Point(640, 606);
            this.btExit.Size = new System.Drawing.Size(130, 60);
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Location = new System.Drawing.Point(640, 408);
            this.btnPrevPage.Size = new System.Drawing.Size(130, 60);
            // 
            // bnNextPage
            // 
            this.bnNextPage.Location = new System.Drawing.Point(640, 507);
            this.bnNextPage.Size = new System.Drawing.Size(130, 60);
            // 
            // lbDateTime
            // 
            this.lbDateTime.Size = new System.Drawing.Size(190, 21);
            this.lbDateTime.Text = "2014/1/23";
            // 
            // PalOrderList
            // 
            this.PalOrderList.Size = new System.Drawing.Size(620, 395);
            // 
            // rdPayOrder
            // 
            this.rdPayOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdPayOrder.BackColor = System.Drawing.Color.White;
            this.rdPayOrder.Checked = true;
            this.rdPayOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdPayOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdPayOrder.Location = new System.Drawing.Point(462, 214);
            this.rdPayOrder.Name = "rdPayOrder";
            this.rdPayOrder.Size = new System.Drawing.Size(110, 80);
            this.rdPayOrder.TabIndex = 0;
            this.rdPayOrder.TabStop = true;
            this.rdPayOrder.Text = "Pay Order";
            this.rdPayOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdPayOrder.UseVisualStyleBackColor = false;
            this.rdPayOrder.CheckedChanged += new System.EventHandler(this.rdPayOrder_CheckedChanged);
            // 
            // rdEditOrder
            // 
            this.rdEditOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdEditOrder.BackColor = System.Drawing.Color.BurlyWood;
            this.rdEditOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdEditOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdEditOrder.Location = new System.Drawing.Point(347, 214);
            this.rdEditOrder.Name = "rdEditOrder";
            this.rdEditOrder.Size = new System.Drawing.Size(110, 80);
            this.rdEditOrder.TabIndex = 1;
            this.rdEditOrder.Text = "Edit Order";
            this.rdEditOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdEditOrder.UseVisualStyleBackColor = false;
            this.rdEditOrder.CheckedChanged += new System.EventHandler(this.rdEditOrder_CheckedChanged);
            // 
            // rdSplitOrder
            // 
            this.rdSplitOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdSplitOrder.BackColor = System.Drawing.Color.BurlyWood;
            this.rdSplitOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdSplitOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdSplitOrder.Location = new System.Drawing.Point(462, 128);
            this.rdSplitOrder.Name = "rdSplitOrder";
            this.rdSplitOrder.Size = new System.Drawing.Size(110, 80);
            this.rdSplitOrder.TabIndex = 161;
            this.rdSplitOrder.Text = "Split Order";
            this.rdSplitOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdSplitOrder.UseVisualStyleBackColor = false;
            this.rdSplitOrder.CheckedChanged += new System.EventHandler(this.rdSplitOrder_CheckedChanged);
            // 
            // rdMap
            // 
            this.rdMap.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdMap.BackColor = System.Drawing.Color.BurlyWood;
            this.rdMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdMap.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdMap.Location = new System.Drawing.Point(349, 128);
            this.rdMap.Name = "rdMap";
            this.rdMap.Size = new System.Drawing.Size(110, 80);
            this.rdMap.TabIndex = 160;
            this.rdMap.Text = "Map";
            this.rdMap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdMap.UseVisualStyleBackColor = false;
            this.rdMap.CheckedChanged += new System.EventHandler(this.rdMap_CheckedChanged);
            // 
            // rdUnLock
            // 
            this.rdUnLock.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdUnLock.BackColor = System.Drawing.Color.BurlyWood;
            this.rdUnLock.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdUnLock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdUnLock.Location = new System.Drawing.Point(233, 128);
            this.rdUnLock.Name = "rdUnLock";
            this.rdUnLock.Size = new System.Drawing.Size(110, 80);
            this.rdUnLock.TabIndex = 159;
            this.rdUnLock.Text = "Unlock Order";
            this.rdUnLock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdUnLock.UseVisualStyleBackColor = false;
            this.rdUnLock.CheckedChanged += new System.EventHandler(this.rdUnLock_CheckedChanged);
            // 
            // bnNS
            // 
            this.bnNS.BackColor = System.Drawing.Color.Salmon;
            this.bnNS.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnNS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNS.Location = new System.Drawing.Point(118, 128);
            this.bnNS.Name = "bnNS";
            this.bnNS.Size = new System.Drawing.Size(110, 80);
            this.bnNS.TabIndex = 156;
            this.bnNS.Text = "Order Type Filter";
            this.bnNS.UseVisualStyleBackColor = false;
            this.bnNS.Visible = false;
            this.bnNS.Click += new System.EventHandler(this.bnNS_Click);
            // 
            // btCashdrawer
            // 
            this.btCashdrawer.BackColor = System.Drawing.Color.BurlyWood;
            this.btCashdrawer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCashdrawer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btCashdrawer.Location = new System.Drawing.Point(118, 43);
            this.btCashdrawer.Name = "btCashdrawer";
            this.btCashdrawer.Size = new System.Drawing.Size(110, 80);
            this.btCashdrawer.TabIndex = 158;
            this.btCashdrawer.Text = "Ope&n Cashdrawer";
            this.btCashdrawer.UseVisualStyleBackColor = false;
            this.btCashdrawer.Click += new System.EventHandler(this.btCashdrawer_Click);
            // 
            // btDeliAssign
            // 
            this.btDeliAssign.BackColor = System.Drawing.Color.BurlyWood;
            this.btDeliAssign.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDeliAssign.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDeliAssign.Location = new System.Drawing.Point(349, 43);
            this.btDeliAssign.Name = "btDeliAssign";
            this.btDeliAssign.Size = new System.Drawing.Size(110, 80);
            this.btDeliAssign.TabIndex = 155;
            this.btDeliAssign.Text = "Delivery Assin";
            this.btDeliAssign.UseVisualStyleBackColor = false;
            this.btDeliAssign.Visible = false;
            this.btDeliAssign.Click += new System.EventHandler(this.btDeliAssign_Click);
            // 
            // lbOrderType
            // 
            this.lbOrderType.BackColor = System.Drawing.SystemColors.Control;
            this.lbOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Bold);
            this.lbOrderType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbOrderType.Location = new System.Drawing.Point(16, 4);
            this.lbOrderType.Name = "lbOrderType";
            this.lbOrderType.Size = new System.Drawing.Size(266, 30);
            this.lbOrderType.TabIndex = 165;
            this.lbOrderType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChOnlyUnPay
            // 
            this.ChOnlyUnPay.Appearance = System.Windows.Forms.Appearance.Button;
            this.ChOnlyUnPay.BackColor = System.Drawing.Color.White;
            this.ChOnlyUnPay.Checked = true;
            this.ChOnlyUnPay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChOnlyUnPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.ChOnlyUnPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ChOnlyUnPay.Location = new System.Drawing.Point(12, 42);
            this.ChOnlyUnPay.Name = "ChOnlyUnPay";
            this.ChOnlyUnPay.Size = new System.Drawing.Size(100, 80);
            this.ChOnlyUnPay.TabIndex = 166;
            this.ChOnlyUnPay.Text = "Only UnPay";
            this.ChOnlyUnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ChOnlyUnPay.UseVisualStyleBackColor = false;
            this.ChOnlyUnPay.Visible = false;
            this.ChOnlyUnPay.CheckedChanged += new System.EventHandler(this.ChOnlyUnPay_CheckedChanged);
            // 
            // btCreditForce
            // 
            this.btCreditForce.BackColor = System.Drawing.Color.BurlyWood;
            this.btCreditForce.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCreditForce.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btCreditForce.Location = new System.Drawing.Point(233, 42);
            this.btCreditForce.Name = "btCreditForce";
            this.btCreditForce.Size = new System.Drawing.Size(110, 80);
            this.btCreditForce.TabIndex = 167;
            this.btCreditForce.Text = "Credit Force";
            this.btCreditForce.UseVisualStyleBackColor = false;
            this.btCreditForce.Click += new System.EventHandler(this.btCreditForce_Click);
            // 
            // btNewOrder
            // 
            this.btNewOrder.BackColor = System.Drawing.Color.Salmon;
            this.btNewOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btNewOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btNewOrder.Location = new System.Drawing.Point(234, 214);
            this.btNewOrder.Name = "btNewOrder";
            this.btNewOrder.Size = new System.Drawing.Size(110, 80);
            this.btNewOrder.TabIndex = 168;
            this.btNewOrder.Text = "New Order";
            this.btNewOrder.UseVisualStyleBackColor = false;
            this.btNewOrder.Click += new System.EventHandler(this.btNewOrder_Click);
            // 
            // AutoPhone
            // 
            this.AutoPhone.Interval = 1000;
            this.AutoPhone.Tick += new System.EventHandler(this.AutoPhone_Tick);
            // 
            // btShowAllOrder
            // 
            this.btShowAllOrder.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btShowAllOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btShowAllOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btShowAllOrder.Location = new System.Drawing.Point(979, 3);
            this.btShowAllOrder.Name = "btShowAllOrder";
            this.btShowAllOrder.Size = new System.Drawing.Size(40, 37);
            this.btShowAllOrder.TabIndex = 169;
            this.btShowAllOrder.Text = "Show All Order";
            this.btShowAllOrder.UseVisualStyleBackColor = false;
            this.btShowAllOrder.Visible = false;
            this.btShowAllOrder.Click += new System.EventHandler(this.btShowAllOrder_Click);
            // 
            // bnManage
            // 
            this.bnManage.BackColor = System.Drawing.Color.BurlyWood;
            this.bnManage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnManage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnManage.Location = new System.Drawing.Point(579, 43);
            this.bnManage.Name = "bnManage";
            this.bnManage.Size = new System.Drawing.Size(110, 80);
            this.bnManage.TabIndex = 170;
            this.bnManage.Text = "System Management";
            this.bnManage.UseVisualStyleBackColor = false;
            this.bnManage.Click += new System.EventHandler(this.bnManage_Click);
            // 
            // btUnionPay
            // 
            this.btUnionPay.BackColor = System.Drawing.Color.BurlyWood;
            this.btUnionPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btUnionPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btUnionPay.Location = new System.Drawing.Point(577, 214);
            this.btUnionPay.Name = "btUnionPay";
            this.btUnionPay.Size = new System.Drawing.Size(110, 80);
            this.btUnionPay.TabIndex = 171;
            this.btUnionPay.Text = "Union Order Pay";
            this.btUnionPay.UseVisualStyleBackColor = false;
            this.btUnionPay.Click += new System.EventHandler(this.btUnionPay_Click);
            // 
            // btTable
            // 
            this.btTable.BackColor = System.Drawing.Color.BurlyWood;
            this.btTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btTable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btTable.Location = new System.Drawing.Point(349, 128);
            this.btTable.Name = "btTable";
            this.btTable.Size = new System.Drawing.Size(110, 80);
            this.btTable.TabIndex = 172;
            this.btTable.Text = "Table";
            this.btTable.UseVisualStyleBackColor = false;
            this.btTable.Visible = false;
            this.btTable.Click += new System.EventHandler(this.btTable_Click);
            // 
            // AutoClose
            // 
            this.AutoClose.Enabled = true;
            this.AutoClose.Interval = 1000;
            this.AutoClose.Tick += new System.EventHandler(this.AutoClose_Tick);
            // 
            // rdVoidOrder
            // 
            this.rdVoidOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdVoidOrder.BackColor = System.Drawing.Color.BurlyWood;
            this.rdVoidOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdVoidOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdVoidOrder.Location = new System.Drawing.Point(463, 43);
            this.rdVoidOrder.Name = "rdVoidOrder";
            this.rdVoidOrder.Size = new System.Drawing.Size(110, 80);
            this.rdVoidOrder.TabIndex = 173;
            this.rdVoidOrder.Text = "Void Order";
            this.rdVoidOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdVoidOrder.UseVisualStyleBackColor = false;
            this.rdVoidOrder.CheckedChanged += new System.EventHandler(this.rdVoidOrder_CheckedChanged);
            // 
            // btRefresh
            // 
            this.btRefresh.BackColor = System.Drawing.Color.BurlyWood;
            this.btRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btRefresh.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btRefresh.Location = new System.Drawing.Point(693, 129);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(110, 80);
            this.btRefresh.TabIndex = 174;
            this.btRefresh.Text = "Refresh";
            this.btRefresh.UseVisualStyleBackColor = false;
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // btGiftTip
            // 
            this.btGiftTip.BackColor = System.Drawing.Color.BurlyWood;
            this.btGiftTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btGiftTip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btGiftTip.Location = new System.Drawing.Point(693, 213);
            this.btGiftTip.Name = "btGiftTip";
            this.btGiftTip.Size = new System.Drawing.Size(110, 80);
            this.btGiftTip.TabIndex = 175;
            this.btGiftTip.Text = "Gift Card Tip";
            this.btGiftTip.UseVisualStyleBackColor = false;
            this.btGiftTip.Click += new System.EventHandler(this.btGiftTip_Click);
            // 
            // btReturnOrder
            // 
            this.btReturnOrder.BackColor = System.Drawing.Color.BurlyWood;
            this.btReturnOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btReturnOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btReturnOrder.Location = new System.Drawing.Point(692, 44);
            this.btReturnOrder.Name = "btReturnOrder";
            this.btReturnOrder.Size = new System.Drawing.Size(110, 80);
            this.btReturnOrder.TabIndex = 176;
            this.btReturnOrder.Text = "Return Order";
            this.btReturnOrder.UseVisualStyleBackColor = false;
            this.btReturnOrder.Click += new System.EventHandler(this.btReturnOrder_Click);
            // 
            // btWaiter
            // 
            this.btWaiter.BackColor = System.Drawing.Color.Salmon;
            this.btWaiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btWaiter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btWaiter.Location = new System.Drawing.Point(579, 129);
            this.btWaiter.Name = "btWaiter";
            this.btWaiter.Size = new System.Drawing.Size(110, 80);
            this.btWaiter.TabIndex = 177;
            this.btWaiter.Text = "Waiter Filter";
            this.btWaiter.UseVisualStyleBackColor = false;
            this.btWaiter.Click += new System.EventHandler(this.btWaiter_Click);
            // 
            // palOdtypeFilter
            // 
            this.palOdtypeFilter.Location = new System.Drawing.Point(12, 129);
            this.palOdtypeFilter.Name = "palOdtypeFilter";
            this.palOdtypeFilter.Size = new System.Drawing.Size(216, 160);
            this.palOdtypeFilter.TabIndex = 178;
            this.palOdtypeFilter.TabStop = false;
            this.palOdtypeFilter.Text = "Order Type Filter";
            // 
            // InitTime
            // 
            this.InitTime.Interval = 20;
            this.InitTime.Tick += new System.EventHandler(this.InitTime_Tick);
            // 
            // AutoRefresh
            // 
            this.AutoRefresh.Interval = 20000;
            this.AutoRefresh.Tick += new System.EventHandler(this.AutoRefresh_Tick);
            // 
            // frmOpenOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 760);
            this.Controls.Add(this.btWaiter);
            this.Controls.Add(this.btReturnOrder);
            this.Controls.Add(this.btGiftTip);
            this.Controls.Add(this.btRefresh);
            this.Controls.Add(this.rdVoidOrder);
            this.Controls.Add(this.btTable);
            this.Controls.Add(this.btUnionPay);
            this.Controls.Add(this.bnManage);
            this.Controls.Add(this.btShowAllOrder);
            this.Controls.Add(this.btCreditForce);
            this.Controls.Add(this.ChOnlyUnPay);
            this.Controls.Add(this.lbOrderType);
            this.Controls.Add(this.rdPayOrder);
            this.Controls.Add(this.rdEditOrder);
            this.Controls.Add(this.rdSplitOrder);
            this.Controls.Add(this.rdMap);
            this.Controls.Add(this.rdUnLock);
            this.Controls.Add(this.bnNS);
            this.Controls.Add(this.btDeliAssign);
            this.Controls.Add(this.btCashdrawer);
            this.Controls.Add(this.btNewOrder);
            this.Controls.Add(this.palOdtypeFilter);
            this.Name = "frmOpenOrder";
            this.Activated += new System.EventHandler(this.frmOpenOrder_Activated);
            this.Controls.SetChildIndex(this.palOdtypeFilter, 0);
            this.Controls.SetChildIndex(this.btNewOrder, 0);
            this.Controls.SetChildIndex(this.btCashdrawer, 0);
            this.Controls.SetChildIndex(this.btDeliAssign, 0);
            this.Controls.SetChildIndex(this.bnNS, 0);
            this.Controls.SetChildIndex(this.rdUnLock, 0);
            this.Controls.SetChildIndex(this.rdMap, 0);
            this.Controls.SetChildIndex(this.rdSplitOrder, 0);
            this.Controls.SetChildIndex(this.rdEditOrder, 0);
            this.Controls.SetChildIndex(this.rdPayOrder, 0);
            this.Controls.SetChildIndex(this.lbOrderType, 0);
            this.Controls.SetChildIndex(this.ChOnlyUnPay, 0);
            this.Controls.SetChildIndex(this.btCreditForce, 0);
            this.Controls.SetChildIndex(this.btShowAllOrder, 0);
            this.Controls.SetChildIndex(this.bnManage, 0);
            this.Controls.SetChildIndex(this.btUnionPay, 0);
            this.Controls.SetChildIndex(this.btTable, 0);
            this.Controls.SetChildIndex(this.rdVoidOrder, 0);
            this.Controls.SetChildIndex(this.lbDateTime, 0);
            this.PalOrderList.Parent.Controls.SetChildIndex(this.PalOrderList, 0);
            this.btnPrevPage.Parent.Controls.SetChildIndex(this.btnPrevPage, 0);
            this.bnNextPage.Parent.Controls.SetChildIndex(this.bnNextPage, 0);
            this.Controls.SetChildIndex(this.btExit, 0);
            this.Controls.SetChildIndex(this.btRefresh, 0);
            this.Controls.SetChildIndex(this.btGiftTip, 0);
            this.Controls.SetChildIndex(this.btReturnOrder, 0);
            this.Controls.SetChildIndex(this.btWaiter, 0);
            this.ResumeLayout(false);
        }
    }
}
