/*
 * Lists today's orders and routes a clicked order, by whichever toggle button is checked, to a
 * two-order merge, a forced unlock, a map or QR display, a split dialog, a detail list or the full
 * order editor. modify takes the order ID and, except in union mode, locks it with
 * GetOrderInfoAndLock before any dialog opens, then releases it with UnLockOrder. OrderID1,
 * OrderID2 and Counter are filled by modify and consumed by chkUnionOrder_CheckedChanged, which
 * moves lines, special details and totals from one order into the other. frmEditEatIn narrows the
 * list to a given set of order IDs. frmGiftCardBrowse shows the gift card log newest first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CommonBase;

namespace NorraRo 
{
	/// <summary>
	/// Lists today's orders. A selected order is edited, split, unlocked, mapped or shown as a QR
	/// code, depending on which toggle is checked. It can also merge two orders into one.
	/// </summary>
	public class frmEditOrder : frmGetorder
	{
        /// <summary>
        /// OrderID1 is the order that is kept and OrderID2 the one merged into it and deleted.
        /// Counter must reach 2 before the merge runs.
        /// </summary>
        public int OrderID1 = -1;
        public int OrderID2 = -1;
        /// <summary>
        /// Holds -1 here and is not read by any method shown.
        /// </summary>
        public int UnionOrderType = -1;
        /// <summary>
        /// Stays in the range 0..2. modify stops counting at 2, and chkUnionOrder_CheckedChanged
        /// sets it back to 0 after a merge attempt or when the toggle is unchecked.
        /// </summary>
        public int Counter ;
        /// <summary>
        /// Created once per form and reused by every IsAuthenticated call, so its WaiterID and role
        /// always reflect the most recent prompt.
        /// </summary>
        private frmLogin oLogin = new frmLogin(); 
		/// <summary>
		/// The only setup is InitializeComponent, which adds the toggles to GroupBox2 and the QR
		/// panel to the form, on top of the controls built by the base form.
		/// </summary>
		public frmEditOrder()
		{
			//此呼叫為 Windows Form 設計工具的必要項。
            InitializeComponent();

			//在 InitializeComponent() 呼叫之後加入任何建構函式程式碼
		}

		#region "VB-DISPOSE"
		//此為 Component 項目之 overrides dispose 以清除元件項目。
		protected override void Dispose(bool disposing)
		{
			// Managed components are disposed only when disposing is true. A finalizer call skips
			// them and only reaches the base.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both cases so the base form can release what it owns.
			base.Dispose(disposing);
		}
		#endregion
		//為 Windows Form 設計工具所需。
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Map toggle. When checked, modify shows the address of a delivery order instead of
        /// editing it.
        /// </summary>
        internal System.Windows.Forms.CheckBox ck_map;
        /// <summary>
        /// Split toggle, read only in the unpaid branch of modify.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkSplit;
        /// <summary>
        /// Unlock toggle. Used only when the clicked order is locked, and modify clears it after
        /// one forced unlock.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkUnlock;
        /// <summary>
        /// Credit force button. It opens frmCreditAuthMan, and frmEditOrder_Load hides it when card
        /// payment is off.
        /// </summary>
        internal System.Windows.Forms.Button Button2;
        /// <summary>
        /// Union toggle. While it is checked, modify only collects order IDs and opens nothing.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkUnionOrder;
        /// <summary>
        /// Holds the QR picture and the Hide button. When shown, it is placed to the right of
        /// GroupBox2.
        /// </summary>
        private System.Windows.Forms.Panel panel_map;
        protected System.Windows.Forms.Button btmap_hide;
        private PictureBox pict_QRCode;

		//注意: VB.NET 設計工具需要下列的程序
		//     以感性的方式修改。使用 Windows Form 設計工具
		//     來進行修改。不要使用程式碼編輯器進行修改。
		#region "Region Name"
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditOrder));
            this.Button2 = new System.Windows.Forms.Button();
            this.chkUnionOrder = new System.Windows.Forms.CheckBox();
            this.chkSplit = new System.Windows.Forms.CheckBox();
            this.ck_map = new System.Windows.Forms.CheckBox();
            this.chkUnlock = new System.Windows.Forms.CheckBox();
            this.panel_map = new System.Windows.Forms.Panel();
            this.btmap_hide = new System.Windows.Forms.Button();
            this.pict_QRCode = new System.Windows.Forms.PictureBox();
            this.panel_map.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Serving
            // 
            this.Serving.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.Serving, "Serving");
            this.Serving.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // Chb
            // 
            this.Chb.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.Chb, "Chb");
            // 
            // mc1
            // 
            this.mc1.TodayDate = new System.DateTime(2005, 7, 22, 0, 0, 0, 0);
            // 
            // lbinfo
            // 
            resources.ApplyResources(this.lbinfo, "lbinfo");
            // 
            // Button1
            // 
            this.Button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Button1, "Button1");
            // 
            // bnNS
            // 
            resources.ApplyResources(this.bnNS, "bnNS");
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.chkUnlock);
            this.GroupBox2.Controls.Add(this.ck_map);
            this.GroupBox2.Controls.Add(this.chkSplit);
            this.GroupBox2.Controls.Add(this.chkUnionOrder);
            this.GroupBox2.Controls.Add(this.Button2);
            this.GroupBox2.Controls.SetChildIndex(this.Button2, 0);
            this.GroupBox2.Controls.SetChildIndex(this.chkSplit, 0);
            this.GroupBox2.Controls.SetChildIndex(this.ck_map, 0);
            this.GroupBox2.Controls.SetChildIndex(this.chkUnlock, 0);
            this.GroupBox2.Controls.SetChildIndex(this.Button1, 0);
            this.GroupBox2.Controls.SetChildIndex(this.bnNS, 0);
            this.GroupBox2.Controls.SetChildIndex(this.lbinfo, 0);
            this.GroupBox2.Controls.SetChildIndex(this.Serving, 0);
            this.GroupBox2.Controls.SetChildIndex(this.Chb, 0);
            this.GroupBox2.Controls.SetChildIndex(this.mc1, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdall, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdDL, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdEI, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdWT, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdPU, 0);
            // 
            // Button2
            // 
            this.Button2.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.Button2, "Button2");
            this.Button2.Name = "Button2";
            this.Button2.UseVisualStyleBackColor = false;
            this.Button2.Click += new System.EventHandler(this.Button2_Click_1);
            // 
            // chkSplit
            // 
            resources.ApplyResources(this.chkSplit, "chkSplit");
            this.chkSplit.BackColor = System.Drawing.Color.LightGray;
            this.chkSplit.Name = "chkSplit";
            this.chkSplit.UseVisualStyleBackColor = false;
            this.chkSplit.CheckedChanged += new System.EventHandler(this.chkSplit_CheckedChanged);
            // 
            // ck_map
            // 
            resources.ApplyResources(this.ck_map, "ck_map");
            this.ck_map.BackColor = System.Drawing.Color.BurlyWood;
            this.ck_map.Name = "ck_map";
            this.ck_map.UseVisualStyleBackColor = false;
            this.ck_map.CheckedChanged += new System.EventHandler(this.ck_map_CheckedChanged);
            // 
            // chkUnlock
            // 
            resources.ApplyResources(this.chkUnlock, "chkUnlock");
            this.chkUnlock.BackColor = System.Drawing.Color.LightGray;
            this.chkUnlock.Name = "chkUnlock";
            this.chkUnlock.UseVisualStyleBackColor = false;
            this.chkUnlock.CheckedChanged += new System.EventHandler(this.chkUnlock_CheckedChanged);
            // 
            // panel_map
            // 
            this.panel_map.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_map.Controls.Add(this.btmap_hide);
            this.panel_map.Controls.Add(this.pict_QRCode);
            resources.ApplyResources(this.panel_map, "panel_map");
            this.panel_map.Name = "panel_map";
            this.panel_map.Top = 10;
            this.panel_map.Height = 291;
            this.panel_map.Width = 293;
            // 
            // btmap_hide
            // 
            this.btmap_hide.BackColor = System.Drawing.Color.BurlyWood;
            this.btmap_hide.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btmap_hide, "btmap_hide");
            this.btmap_hide.Name = "btmap_hide";
            this.btmap_hide.UseVisualStyleBackColor = false;
            this.btmap_hide.Click += new System.EventHandler(this.btmap_hide_Click);
            this.btmap_hide.Left = 108;
            this.btmap_hide.Top = 225;
            this.btmap_hide.Text = "Hide";
            this.btmap_hide.Width = 90;
            this.btmap_hide.Height = 50;
            // 
            // pict_QRCode
            // 
            resources.ApplyResources(this.pict_QRCode, "pict_QRCode");
            this.pict_QRCode.Name = "pict_QRCode";
            this.pict_QRCode.TabStop = false;
            this.pict_QRCode.Left = 68;
            this.pict_QRCode.Top = 45;
            // 
            // chkUnionOrder
            // 
            this.chkUnionOrder.BackColor = System.Drawing.Color.LightGray;
            this.chkUnionOrder.Name = "chkUnionOrder";
            this.chkUnionOrder.Text = "Union Order";
            this.chkUnionOrder.UseVisualStyleBackColor = false;
            this.chkUnionOrder.Left = chkUnlock.Left;
            this.chkUnionOrder.Top = chkUnlock.Top - 50;
            this.chkUnionOrder.Width = chkUnlock.Width;
            this.chkUnionOrder.Height = chkUnlock.Height;
            this.chkUnionOrder.Appearance = Appearance.Button;
            this.chkUnionOrder.CheckedChanged += new System.EventHandler(this.chkUnionOrder_CheckedChanged);
            // 
            // frmEditOrder
            // 
            this.CancelButton = this.Button1;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel_map);
            this.Name = "frmEditOrder";
            this.Load += new System.EventHandler(this.frmEditOrder_Load);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.panel_map.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// Opens the selected order under its lock. Every path that goes past the lock checks
		/// either releases the lock itself or reaches the UnLockOrder call at the end.
		/// </summary>
		protected override void modify(int OrderID)
		{
			// Both flags are written by GetOrderInfoAndLock through ref and read right after it.
			bool blnIsLockedOrder = false;
			bool blnshowLockError = false;
			DataRow aRow;
			bool CashPaid;

			// In union mode the first order clicked is the one kept and the second the one merged
			// into it; unchecking Union Order then merges them.
			if (this.chkUnionOrder.Checked)
			{
				// First click: Counter 0 stores OrderID1. Second click: Counter 1 stores OrderID2.
				// A third click matches neither case, so only the first two orders picked are
				// merged.
				if (Counter == 0) OrderID1 = OrderID; else if (Counter == 1) OrderID2 = OrderID;
				if (Counter < 2) Counter++;
				// For example, orders 17 and 23 give the label "Union Order 17 + 23". After only
				// one pick it reads "Union Order 17".
				chkUnionOrder.Text = "Union Order " + OrderID1 + (Counter == 2 ? " + " + OrderID2 : "");
				// Returns before any lock is taken, so union mode never needs an unlock here.
				return;
			}

			try
			{
				// Rows.Find needs a primary key on orderTable. A missing key or a missing row
				// throws here, and the catch turns that into the message.
				aRow = this.orderTable.Rows.Find(OrderID);
				// CashPaid decides whether the paid branch (map or detail list) or the unpaid
				// branch (split, map or editor) runs below.
				CashPaid = CommonBase.CNN.GetBoolean(aRow["PayStatus"]);

			}
			catch (System.Exception ex)
			{
				// Any exception in the try block, including a PayStatus value that cannot be
				// converted, gives this same message. No lock has been taken yet.
				MessageBox.Show("Couldn't find order.");
				return;
			}
            // Locks the order for this station. Through the ref flags it reports whether another
            // station holds the lock or the order record is missing.
            DataTable tblfor_orders = GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref blnIsLockedOrder, ref blnshowLockError);
			// With Unlock checked, a locked order is force-unlocked and the toggle is cleared.
			// Nothing else happens on that click.
			if (blnIsLockedOrder)
			{
				if (this.chkUnlock.Checked)
				{
                    GlobalFunctions.UnLockOrder(OrderID, true);
					// Clearing the toggle means each forced unlock needs Unlock pressed again.
					this.chkUnlock.Checked = false;
					return;
				}
				else
				{
					// This station took no lock here, so there is nothing to release before
					// returning.
					MessageBox.Show("The order is locked by others");
					return;
				}
			}

			if (blnshowLockError)
			{
				MessageBox.Show("The order can't be found");
				return;
			}
			
			// Set before any branch below opens a dialog, so the shared customer name is already
			// in place when one runs.
			GlobalConstants.strCustomerName = System.Convert.ToString(aRow["custname"]);

			// Paid orders only allow map viewing or a detail list. Unpaid orders go to split or
			// full editing.
			if (CashPaid)
			{
				if (this.ck_map.Checked)
				{
                    // A non-delivery order with Map checked does nothing here, but the method
                    // still reaches the unlock at the end.
                    if (System.Convert.ToInt32(aRow["orderType"]) == Convert.ToInt32(GlobalConstants.OrderType.DELIVERY_ORDER))
                    {
                        try
                        {

                            // MapRouter "3" shows the address as a QR code in the panel next to
                            // GroupBox2, and "2" and "1" open map dialogs. Any other value falls
                            // back to ShowMap.
                            if (CNN.MapRouter == "3")
                            {
                                // The QR payload is the plain "street,city,zip" text and not a
                                // URL, despite the variable name.
                                string CustomerAddress = aRow["Street"].ToString() + "," + aRow["City"].ToString() + "," + aRow["zip"].ToString();
                                string urls = CustomerAddress;

                                // The picture box is resized to the bitmap's exact size so the
                                // code is neither cropped nor stretched.
                                Bitmap bmp = CommonBase.CNN.GetQRCodeBmp(urls);
                                this.pict_QRCode.Image = bmp;
                                this.pict_QRCode.BringToFront();
                                this.pict_QRCode.Width = bmp.Width;
                                this.pict_QRCode.Height = bmp.Height;
                                // GroupBox2's width plus 20 pixels places the panel just to its
                                // right.
                                this.panel_map.Left = this.GroupBox2.Width  + 20;
                                this.panel_map.BringToFront();
                                // The panel stays visible until Hide is clicked. A later QR click
                                // replaces the image in place.
                                this.panel_map.Visible = true;  
                            }
                            else if (CNN.MapRouter == "2")
                            {

                                MapQuest oMapQuestfrm = new MapQuest(aRow["Street"].ToString(),
                                                                        aRow["City"].ToString(),
                                                                        aRow["zip"].ToString(),
                                                                        "",
                                                                        aRow["Name"].ToString(),
                                                                        aRow["phone1"].ToString());
                                // ShowDialog blocks until the map form closes, and only then is it
                                // disposed.
                                oMapQuestfrm.ShowDialog();
                                oMapQuestfrm.Dispose();
                            }
                            else if (CNN.MapRouter == "1")
                            {
                                GoogleMap oGoogleMapfrm = new GoogleMap(aRow["Street"].ToString(),
                                                                        aRow["City"].ToString(),
                                                                        aRow["zip"].ToString(),
                                                                        "",
                                                                        aRow["Name"].ToString(),
                                                                        aRow["phone1"].ToString());
                                oGoogleMapfrm.ShowDialog();
                                oGoogleMapfrm.Dispose();
                            }
                            else
                            {
                                ShowMap oShowmap = new ShowMap(aRow["Street"].ToString(),
                                                                        aRow["City"].ToString(),
                                                                        aRow["zip"].ToString(),
                                                                        "",
                                                                        aRow["Name"].ToString(),
                                                                        aRow["phone1"].ToString());
                                oShowmap.ShowDialog();
                                oShowmap.Dispose();
                            }


                        }
                        catch (Exception ex)
                        {
                            // Catches failures from any router branch. After the message, the
                            // method goes on to the unlock at the end.
                            MessageBox.Show("Mappoint Error: Please check mappoint template. ");
                        }
                    }
                    
				}
				else
				{
					// Which login is needed depends on the settings: a cashier who is already
					// logged in needs no prompt when CNN.isPopUp is off; otherwise a cashier or an
					// admin must log in. A failed login just skips the detail list.
					if (!CNN.isPopUp && CNN.CashierEditOrder && GlobalConstants.blnCashierLogin)
					{
						// This path opens the detail list with no login prompt at all.
						frmListOrderDetails oList = new frmListOrderDetails(OrderID);
						oList.ShowDialog();
						oList.Dispose();
						// Reloads the list after the detail dialog closes, so changes made there
						// show up.
						this.init();
					}
					else if (CNN.CashierEditOrder)
					{
						// A return of -1 counts as no login, and the detail list is skipped.
						if (AdminLogin.CashierGetloginID() != -1)
						{
							frmListOrderDetails oList = new frmListOrderDetails(OrderID);
							oList.ShowDialog();
							oList.Dispose();
							this.init();
							
						}
					}
					else
					{
						// Without the cashier setting, only an admin login opens the detail list.
						// -1 again means no login.
						if (AdminLogin.AdminGetloginrole() != -1)
						{
							frmListOrderDetails oList = new frmListOrderDetails(OrderID);
							oList.ShowDialog();
							oList.Dispose();
							this.init();
						}
					}
				}
				
			}
			else
			{
				// Read before the waiter check because both the eat-in test and the editor's
				// GetInstance call use these values.
				int iOrderType = System.Convert.ToInt32(aRow["OrderType"]);
				int iWaiterID = System.Convert.ToInt32(aRow["WaiterID"]);

				// Eat-in orders can require the waiter's login. On failure the order is unlocked
				// right away and the method returns, so it does not reach the unlock at the end.
				if (iOrderType == Convert.ToInt32(GlobalConstants.OrderType.EAT_IN_THE_RESTAURANT) && CNN.EatInNeedPassword && !IsAuthenticated(iWaiterID))
				{
					// The form overload of UnLockOrder, the same one used at the end of the
					// method.
					CommonBase.GlobalFunctions.UnLockOrder(OrderID, this);
					return;
				}

				// Orders with suborder rows are always split by amount. Others first ask for a
				// split method.
				if (this.chkSplit.Checked)
				{
					// Queries suborders on every call, so a split made a moment ago on another
					// station is seen.
					if (IfIssplitOrder(OrderID))
					{
						frmSplitByAmount oSplitByAmount  = new frmSplitByAmount(OrderID);
						oSplitByAmount.ShowDialog();
						oSplitByAmount.Dispose();
					}
					else
					{
						frmSplitOrderMethod oSplitOMethod = new frmSplitOrderMethod(OrderID);
						oSplitOMethod.ShowDialog();
						oSplitOMethod.Dispose();
					}
				}
                else if (this.ck_map.Checked)
                {
                    // Same delivery-only rule as in the paid branch. Other order types fall
                    // through to init and the unlock.
                    if (System.Convert.ToInt32(aRow["orderType"]) == Convert.ToInt32(GlobalConstants.OrderType.DELIVERY_ORDER))
                    {
                        try
                        {

                            if (CNN.MapRouter == "3")
                            {
                                string CustomerAddress = aRow["Street"].ToString() + "," + aRow["City"].ToString() + "," + aRow["zip"].ToString();
                                string urls = CustomerAddress;

                                Bitmap bmp = CommonBase.CNN.GetQRCodeBmp(urls);
                                this.pict_QRCode.Image = bmp;
                                this.pict_QRCode.BringToFront();
                                this.pict_QRCode.Width = bmp.Width;
                                this.pict_QRCode.Height = bmp.Height;
                                this.panel_map.Left = this.GroupBox2.Width  + 20;
                                this.panel_map.BringToFront();
                                this.panel_map.Visible = true;  
                            }
                            else if (CNN.MapRouter == "2")
                            {

                                MapQuest oMapQuestfrm = new MapQuest(aRow["Street"].ToString(),
                                                                        aRow["City"].ToString(),
                                                                        aRow["zip"].ToString(),
                                                                        "",
                                                                        aRow["Name"].ToString(),
                                                                        aRow["phone1"].ToString());
                                oMapQuestfrm.ShowDialog();
                                oMapQuestfrm.Dispose();
                            }
                            else if (CNN.MapRouter == "1")
                            {
                                GoogleMap oGoogleMapfrm = new GoogleMap(aRow["Street"].ToString(),
                                                                        aRow["City"].ToString(),
                                                                        aRow["zip"].ToString(),
                                                                        "",
                                                                        aRow["Name"].ToString(),
                                                                        aRow["phone1"].ToString());
                                oGoogleMapfrm.ShowDialog();
                                oGoogleMapfrm.Dispose();
                            }
                            else
                            {
                                ShowMap oShowmap = new ShowMap(aRow["Street"].ToString(),
                                                                        aRow["City"].ToString(),
                                                                        aRow["zip"].ToString(),
                                                                        "",
                                                                        aRow["Name"].ToString(),
                                                                        aRow["phone1"].ToString());
                                oShowmap.ShowDialog();
                                oShowmap.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Mappoint Error: Please check mappoint template. ");
                        }
                    }

                }
                else
                {
                    // An order that is already split cannot be opened in the full editor, even
                    // with Split unchecked, and goes back to the amount split.
                    if (IfIssplitOrder(OrderID))
                    {
                        frmSplitByAmount oSplitByAmount = new frmSplitByAmount(OrderID);
                        oSplitByAmount.ShowDialog();
                        oSplitByAmount.Dispose();
                    }
                    else
                    {

                        // The editor is built for this waiter and order. callForm is set before
                        // ShowDialog so the editor has a reference back to this list form.
                        SetOrder oSetorder = SetOrder.GetInstance(iWaiterID, 0, OrderID, 0);
                        oSetorder.callForm = (Form)this;
                        oSetorder.ShowDialog();
                        oSetorder.Dispose();
                    }
                }
				// Reloads the list so totals or splits changed in the dialogs show up before the
				// lock is released.
				this.init();
			}
			// Reached by the paid branch and by every unpaid path except a failed eat-in login,
			// which has already unlocked and returned.
			CommonBase.GlobalFunctions.UnLockOrder(OrderID, (Form)this);
		}
		
		/// <summary>
		/// True when the order has any suborders rows. The GUID column makes each SQL string unique
		/// so a query cache cannot return an old result.
		/// </summary>
		private bool IfIssplitOrder (int OrderID)
		{
			// Opens a fresh connection for this one query and closes it once the table is filled.
			IDbConnection CONN = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			// For order 42 this reads "select suborders.*, '<guid>' from suborders where
			// OrderID=42".
			string sql = "select suborders.*, '" + CommonBase.GlobalFunctions.GuidAvoidCache() + "' from suborders where OrderID=" + OrderID;
			DataTable oTable = new DataTable();
			oTable = GlobalLib.TableFill(CONN, sql, null);
			CONN.Close();
			// Only the row count matters. Zero rows means the order has never been split.
			if (oTable.Rows.Count == 0 )
			{
				return false;
			}
			else 
			{
				return true;
			}
		}
		/// <summary>
		/// When the waiter-owns-order setting is on and a waiter is logged in, only that waiter's
		/// orders for today are listed.
		/// </summary>
		protected override string filter()
		{
            // A SessionLoginID of 0 or less, or the setting being off, lists all of today's orders
            // whichever waiter took them.
            if (CNN.SessionLoginID > 0 && CNN.WaiterManagerOnwerOrder)
            {
                // For waiter 7 this gives the today filter followed by " and WaiterID =7 ".
                return GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders() + " and WaiterID =" + CNN.SessionLoginID.ToString() + " ";
            }
            else
            {
                return GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders();
            }
		}
		
		/// <summary>
		/// Sets the default view: every order type selected and Chb off.
		/// </summary>
		protected override void initcontrol()
		{

			rdall.Checked = true;
			Chb.Checked = false;
		}

		/// <summary>
		/// Shows the login form. The login passes when the user is a front or hall manager, is the
		/// order's own waiter, or order ownership is not enforced. A cancelled login (WaiterID -1)
		/// always fails.
		/// </summary>
		private bool IsAuthenticated(int oriWaiterID)
		{
            // The prompt runs first, and WaiterID and role are then read from the same reused
            // login object.
            oLogin.showLoginForm();
            int WaiterID=oLogin.WaiterID;
			if (WaiterID == -1)
			{
				return false;
			}

			// Example: a front or hall manager passes on any order. Waiter 5 opening waiter 3's
			// order passes only when order ownership is off.
			if (oLogin.role == Convert.ToInt32(Global.ManagerRole.FRONT_OR_HALL_MANAGER ) || oriWaiterID == WaiterID || !CNN.WaiterManagerOnwerOrder)
			{
				return true;
			}
			return false;
		}

        private void Button2_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The end entry is written only after the modal dialog closes, so the two log lines
        /// bracket the whole credit force session.
        /// </summary>
        private void Button2_Click_1(object sender, EventArgs e)
        {
            GlobalFunctions.WriteClickLog("EditOrder-> Credit Force Click begin");
            frmCreditAuthMan _frmCreditAuth = new frmCreditAuthMan();
            _frmCreditAuth.ShowDialog();
            _frmCreditAuth.Dispose();
            GlobalFunctions.WriteClickLog("EditOrder-> Credit Force Click END");

        }

        /// <summary>
        /// Checked shows white and unchecked light gray, the same scheme used for chkUnlock, Chb,
        /// Serving and chkUnionOrder.
        /// </summary>
        private void chkSplit_CheckedChanged(object sender, EventArgs e)
        {
            GlobalFunctions.WriteClickLog("EditOrder-> Split click begin");
            if (this.chkSplit.Checked)
            {
                this.chkSplit.BackColor = Color.White;
            }
            else
            {
                this.chkSplit.BackColor = Color.LightGray ;
            }
            GlobalFunctions.WriteClickLog("EditOrder-> Split click end");

        }

        /// <summary>
        /// The merge runs only when Counter is 2, that is when modify has taken both orders.
        /// </summary>
        private void chkUnionOrder_CheckedChanged(object sender, EventArgs e)
        {
            
            GlobalFunctions.WriteClickLog("EditOrder-> UnionPay click begin");
            // With fewer than two orders picked, toggling only changes the color and label below.
            if (Counter==2)
            {
                // A single connection serves every merge statement and the print reads, and is
                // closed after the block ends.
                IDbConnection CONN = GlobalLib.InitDB(CNN.GetConnectionString());
               
                int MaxIndex = 0;
                //get max of indexs
                string M_Incex = "select max(indexs) from orderdetails where OrderID=" + OrderID1;

                // The kept order's largest line index. Merged lines are shifted by it so they
                // follow on, e.g. max 5 turns lines 1..3 into 6..8.
                GlobalLib.readfill(CONN, ref MaxIndex, M_Incex);
                // When the kept order has no lines, MaxIndex stays 0 and no merge takes place.
                if (MaxIndex>0)
                 {  
                  // These flags are reused further down when the merged order is read back for
                  // printing.
                  bool blnIsLockedOrder=false;
                  bool blnshowLockError=false;
                  // Locks OrderID2 for the duration of the merge. It is released after its rows
                  // have been moved and deleted.
                  DataTable tblfor_orders = GlobalFunctions.GetOrderInfoAndLock(OrderID2, this, ref blnIsLockedOrder
                                                                                    , ref blnshowLockError);
                     
                                // The merge goes ahead only when OrderID2 was found and is not
                                // locked by another station.
                                if (!blnshowLockError && !blnIsLockedOrder)
                                 {
                                        // Lines and special details must move with the same
                                        // offset, so that dishidindex still points at the right
                                        // shifted line.
                                        string SQL_Update = "update orderdetails set indexs = indexs+ " + MaxIndex + ",OrderID =" + OrderID1 + " where OrderID=" + OrderID2 ;
                                        GlobalLib.UpdateDB(CONN, SQL_Update, null);
                                        //update indexs for special details

                                        SQL_Update="update specialdetails  set dishidindex = dishidindex+ " + MaxIndex + ",oid =" + OrderID1 + " where oid=" + OrderID2 ;
                                        GlobalLib.UpdateDB(CONN, SQL_Update, null);


                                        // The totals from OrderID2's row are added onto OrderID1
                                        // before OrderID2 is deleted. Deleting it first would lose
                                        // those values.
                                        DataRow aRow = tblfor_orders.Rows[0];
                                        // InvariantCulture keeps a '.' decimal point in the SQL
                                        // text whatever the machine locale, so 12.5 is written as
                                        // 12.5 and not 12,5.
                                        SQL_Update = "update orders set Subtotal=Subtotal+" + Convert.ToString(aRow["Subtotal"], CultureInfo.InvariantCulture) + ", Tax=Tax+" + Convert.ToString(aRow["Tax"], CultureInfo.InvariantCulture)
                                                    + ", numPerson=numPerson+" + Convert.ToString(aRow["numPerson"], CultureInfo.InvariantCulture)
                                                    + ", Discount=Discount+" + Convert.ToString(aRow["Discount"], CultureInfo.InvariantCulture)
                                                    + ", dcharge=dcharge+" + Convert.ToString(aRow["dcharge"], CultureInfo.InvariantCulture)
                                                    + ",PaidAmount=PaidAmount+" + Convert.ToString(aRow["PaidAmount"], CultureInfo.InvariantCulture)
                                                    + ",gratuity=gratuity+" + Convert.ToString(aRow["gratuity"], CultureInfo.InvariantCulture)
                                                    + ",couponTotal=couponTotal+" + Convert.ToString(aRow["couponTotal"], CultureInfo.InvariantCulture)
                                                    + " where OrderID= " + OrderID1;


                                        GlobalLib.UpdateDB(CONN, SQL_Update, null);

                                        // By this point OrderID2's lines and totals have already
                                        // been moved, so only its header row is removed.
                                        SQL_Update = "delete from orders where OrderID =" + OrderID2;
                                        GlobalLib.UpdateDB(CONN, SQL_Update, null);
                                        //enure no table order 
                                        SQL_Update = "delete from orderNtable where OrderID=" + OrderID2;
                                        // Also removes OrderID2's row in orderNtable, so it is no
                                        // longer linked there.
                                        GlobalLib.UpdateDB(CONN, SQL_Update, null);

                                        // Releases the lock taken on OrderID2 above, now that its
                                        // header row is gone.
                                        GlobalFunctions.UnLockOrder(OrderID2, this);

                                        if (CNN.UnionOrderPrintUnionPackage)
                                         {
                                            DataTable ttOrderTable = new DataTable();
                                            DataTable ttSpecialtable = new DataTable();
                                            // Loads the merged line items of OrderID1, including
                                            // the lines just moved over from OrderID2.
                                            CNN.GetOrderDetailInfo(ref CONN, OrderID1, ref ttOrderTable);
                                            DataRow[] printTable;
                                            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
                                            {
                                                // When print sequencing is on, lines print by seq
                                                // and then by index. Otherwise they print in table
                                                // order.
                                                printTable = ttOrderTable.Select("OrderID=" + OrderID1, "printseq,indexs");
                                            }
                                            else
                                            {
                                                // Select with no arguments returns every row in the
                                                // table's own order.
                                                printTable = ttOrderTable.Select();
                                            }
                                            // This locks the merged order again only to read its
                                            // header, and releases it at once.
                                            DataTable ttOrderPack = GlobalFunctions.GetOrderInfoAndLock(OrderID1, this, ref blnIsLockedOrder
                                                                                                                  , ref blnshowLockError );
                                            GlobalFunctions.UnLockOrder(OrderID1, this);
                                            CNN.GetSpecialDetailInfo(CONN, OrderID1, ref ttSpecialtable);
                                            // Prints only when OrderID1's header was found, since
                                            // Rows[0] below needs it.
                                            if (!blnshowLockError)
                                            {
                                                PrintImplement pImplement = new PrintImplement(printTable, ttOrderPack.Rows[0], ttSpecialtable, OrderID1);
                                                pImplement.prOnlyPackage(false);
                                            }


                                        }

                                 }
                 }

                // Closed whether or not the merge ran, for example when MaxIndex was 0 or OrderID2
                // was locked.
                CONN.Close();
                chkUnionOrder.Text = "Union Order";
                // Resetting here means that if the toggle stays checked, the next two clicks start
                // a new pair.
                Counter=0;
            }
           // Unchecking clears any merge progress, so a new merge starts with Counter at 0.
           if (this.chkUnionOrder.Checked)
            {
                this.chkUnionOrder.BackColor = Color.White;
                
            }
            else
            {
                this.chkUnionOrder.BackColor = Color.LightGray;
                chkUnionOrder.Text = "Union Order";
                 // Unchecking drops any half-picked pair, for example one where only OrderID1 was
                 // chosen.
                 Counter=0;

                
            }

            GlobalFunctions.WriteClickLog("EditOrder-> UnionPay click end");
            // Reloads the list so the merged order shows its new totals and the deleted order
            // disappears. Refresh then repaints.
            this.init();
            this.Refresh();
        }

        private void chkvoid_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same white-when-checked, gray-when-unchecked scheme as the other toggles.
        /// </summary>
        private void Chb_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chb.Checked)
            {
                this.Chb.BackColor = Color.White;
            }
            else
            {
                this.Chb.BackColor = Color.LightGray;
            }
        }
        /// <summary>
        /// Same color scheme, applied to the Serving toggle.
        /// </summary>
        private void Serving_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Serving.Checked)
            {
                this.Serving.BackColor = Color.White;
            }
            else
            {
                this.Serving.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Runs once when the form loads. Button2 stays visible unless card payment is turned off.
        /// </summary>
        private void frmEditOrder_Load(object sender, EventArgs e)
        {
            // The credit force button is hidden when card payment is off.
            if (!CNN.creditcardpayment)
                this.Button2.Visible = false;
        }
        /// <summary>
        /// This toggle's colors are reversed: checked is light gray and unchecked is BurlyWood, the
        /// color the designer gives it.
        /// </summary>
        private void ck_map_CheckedChanged(object sender, EventArgs e)
        {
            GlobalFunctions.WriteClickLog("EditOrder-> Map click begin");
            if (this.ck_map.Checked)
            {
                this.ck_map.BackColor = Color.LightGray;
            }
            else
            {
                this.ck_map.BackColor = Color.BurlyWood;
            }
            GlobalFunctions.WriteClickLog("EditOrder-> Map click end");

        }

        /// <summary>
        /// Color only. The Unlock toggle takes effect inside modify when a locked order is clicked.
        /// </summary>
        private void chkUnlock_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkUnlock.Checked)
            {
                this.chkUnlock.BackColor = Color.White;
            }
            else
            {
                this.chkUnlock.BackColor = Color.LightGray ;
            }

        }

        /// <summary>
        /// Only hides the panel. The last QR image stays in the picture box until the next one
        /// replaces it.
        /// </summary>
        private void btmap_hide_Click(object sender, EventArgs e)
        {
            this.panel_map.Visible = false;
        }
	}

    /// <summary>
    /// Edit list limited to the given order IDs, opened in eat-in mode with the type selection
    /// disabled.
    /// </summary>
    public class frmEditEatIn : frmEditOrder
    {

        /// <summary>
        /// Set after the base constructor has run. filter reads it to limit which orders are
        /// listed.
        /// </summary>
        private int[] OrderIDs;

        /// <summary>
        /// base() runs the full frmEditOrder setup first. This class's InitializeComponent then
        /// only creates its own container.
        /// </summary>
        public frmEditEatIn(int[] orders)
            : base()
        {
            InitializeComponent();
            OrderIDs = orders;
        }


        #region "VB-DISPOSE"
        //此為 Component 項目之 overrides dispose 以清除元件項目。
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion	//為 Windows Form 設計工具所需。
        /// <summary>
        /// A separate field from frmEditOrder's private components. Each class's Dispose disposes
        /// its own before calling the base.
        /// </summary>
        private System.ComponentModel.Container components = null;

        //注意: VB.NET 設計工具需要下列的程序
        //     以感性的方式修改。使用 Windows Form 設計工具
        //     來進行修改。不要使用程式碼編輯器進行修改。
        #region "Region Name"
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
        #endregion

        protected override string filter()
        {
            // The list shows only the orders matched by the filter built from the array given to
            // the constructor, with no today or waiter restriction.
            return frmGetorder.OrderIDfilter(OrderIDs);
        }

        protected override void initcontrol()
        {
            // Preselects eat-in and then calls disableselctions, so the list opens on eat-in
            // orders.
            rdEI.Checked = true;
            Chb.Checked = false;
            disableselctions();
        }

    }
    /// <summary>
    /// 顯示giftcard涉及的交易記錄
    /// </summary>
    public class frmGiftCardBrowse : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        internal System.Windows.Forms.DataGridView DataGridView1;
        internal System.Windows.Forms.Button btClose;
        /// <summary>
        /// The grid is filled in the Load handler and not in the constructor.
        /// </summary>
        public frmGiftCardBrowse()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Loads every giftcardlog row, newest OperateTime first, and binds the table to the grid.
        /// The connection is closed right after the fill.
        /// </summary>
        private void frmGiftCardBrowse_Load(object sender, System.EventArgs e)
        {
            DataTable dt = new DataTable();
            MyDBC db = new MyDBC();
            db.TableFill(db.Mysqlconn, "select * from giftcardlog order by OperateTime desc", ref dt);
            db.Mysqlconn.Close();
            DataGridView1.DataSource = dt;
            // The button caption goes through CNN.funcLang, replacing the "Close" set by the
            // designer.
            btClose.Text = CNN.funcLang("Close");
        }
        private void btClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        private void BindingSource1_CurrentChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Disposes the components container only when called with disposing true, then always
        /// calls the base.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.DataGridView1 = new System.Windows.Forms.DataGridView();
            this.btClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).BeginInit();
            this.SuspendLayout();
            //
            //DataGridView1
            //
            this.DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView1.Location = new System.Drawing.Point(24, 28);
            this.DataGridView1.Name = "DataGridView1";
            this.DataGridView1.Size = new System.Drawing.Size(481, 254);
            this.DataGridView1.TabIndex = 0;
            //
            //btClose
            //
            this.btClose.Location = new System.Drawing.Point(376, 300);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(129, 70);
            this.btClose.TabIndex = 1;
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            //
            //frmGiftCardBrowse
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.DataGridView1);
            this.Controls.Add(this.btClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "frmGiftCardBrowse";
            this.Text = "frmGiftCardBrowse";
            this.Load += new System.EventHandler(this.frmGiftCardBrowse_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
