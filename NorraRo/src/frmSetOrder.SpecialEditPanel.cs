/*
 * Drives the order form's top-bar and special-panel actions: going back to the main menu or
 * management, auto-opening the customer page on an incoming call, picking a waiter or order type,
 * reloading a saved order, opening a map for the customer's address, and adding or repricing
 * specials on selected dishes. The form's OrderType and WaiterID fields are mirrored in the shared
 * CNN.OrderType and CNN.WaiterID, and most handlers write both so other forms see the same values.
 * setOrderType2 is the common step that stores the type and rebuilds the order-type label and the
 * table and map buttons. setOrderType adds the delivery-charge and list refresh on top of it.
 * Nearly every branch is switched by CNN.boolConfig, intConfig or config settings, and the special
 * handlers keep filter, page numbers and method in fields, then redraw through showspecial,
 * showspecialcat or ShowList.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Net.Sockets;
using MySql.Data.MySqlClient;
using System.Media;
using System.Drawing.Printing;
using System.Management;

using Common;

namespace NorraRo
{
    public partial class frmSetOrder : Form
    {
        /// <summary>
        /// Hides the edit panels, then takes one of two paths. If HomeChangeToManageInOrderPage is
        /// off, it resets the form to a blank new order and shows the main menu, and this form only
        /// hides, so the instance stays alive for reuse. If the setting is on, a super login is
        /// required and a new management form opens under the same MDI parent.
        /// </summary>
        private void bnManage_Click(object sender, EventArgs e)
        {
            palChange.Visible = false;
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false; ;
            CNN.clearCheckTable();
            if (!CNN.boolConfig("HomeChangeToManageInOrderPage"))
            {
                // An OrderID of -1 marks an unsaved order, so there is no lock to release;
                // otherwise the lock is dropped before the form moves on to a new order.
                if (OrderID != -1) GlobalFunctions.UnLockOrder(OrderID);
                btNewOrder_Click(sender, e);
                ClearOrder();
                // The current waiter is forgotten unless MainMenuWaiterLogin is set, clearing both
                // the form copy and the shared copy.
                if (!CNN.boolConfig("MainMenuWaiterLogin"))
                {
                    WaiterID = -1;
                    CNN.WaiterID = -1;
                    lbWaiter.Text = "";
                }
                // A closed home form cannot be shown again, so a fresh one is built and attached
                // to this form's MDI parent before Show.
                if (CNN.HomeForm.IsDisposed)
                {
                    CNN.HomeForm = new frmMainMenu();
                    CNN.HomeForm.MdiParent = MdiParent;
                }
                CNN.HomeForm.Show();
                CNN.HomeForm.Activate();
                CNN.HomeForm.BringToFront();
                // The flag is handed to the shared CNN.AutoCloseManage and then cleared, so the
                // hand-off happens once per visit from the manage page.
                if (ComeFromManageeOrder)
                {
                    CNN.AutoCloseManage = true;
                    ComeFromManageeOrder = false;
                }
                Hide();
            }
            else
            {
                CNN.isLogin = false;
                // Only a successful super login unlocks the order and opens the management form;
                // on failure nothing else changes.
                if (LoginLib.SuperLogin())
                {
                    if (OrderID != -1) GlobalFunctions.UnLockOrder(OrderID);
                    CNN.AutoCloseManage = false;
                    frmManage2 fm = new frmManage2();
                    fm.MdiParent = MdiParent;
                    fm.Show();
                }
            }
        }

        private void lbMini_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Polls the phone log on a timer: a current maximum phone-info id above CNN.maxPhoneInfoId
        /// means a call arrived since the last load. For example, with 56 stored and 57 read, a
        /// call is pending and, if every gate below passes, the customer page opens.
        /// </summary>
        private void AutoPhone_Tick(object sender, EventArgs e)
        {
            bool tpEditSuatu = EditSuatu;
            if (CNN.boolConfig("NotAutoLoadPhoneWhenCallIn")) return;
            int maxid = 0;
            // A failed read ends this tick without changes; the next tick tries again.
            try
            {
                maxid = CNN.getCurrentMaxPhoneInfoId();
            }
            catch
            {
                return; ;
            }

            if (EditSuatu) { return; }//如果正在编辑菜单，就不分单弹出来电显示

            if (CNN.boolConfig("NotAutoLoadPhoneWhenOrder") && CNN.OrderFormAct)
            {
                return;
            }

            // When SaveCurrentOrderAndAutoLoadPhoneWhenCallIn is on, the open order is saved
            // before the phone page takes over, but only for a call taken on this machine while
            // the order form is active and the phone form is not.
            if (maxid > CNN.maxPhoneInfoId && CNN.HasNewCall && !CNN.HadLoadFrmCustInfo
                && CNN.boolConfig("SaveCurrentOrderAndAutoLoadPhoneWhenCallIn")
                && CNN.OrderFormAct && !CNN.TelFormAct && CNN.AutoPhone && CNN.DefaultLoadPage != 4)
            {
                SaveOrderBeforeCallIn(sender, e);
            }

            // The editing part groups as (not editing and jump allowed) or (order form not
            // active), because && binds before ||. So a form in the background always accepts the
            // call, while the active form accepts it only when NotJumpTelPageWhenOrderAndTelIn is
            // off.
            if (maxid > CNN.maxPhoneInfoId  //有新的来电
                && (CNN.HasNewCall || CNN.boolConfig("AllClientsLoadPhoneWhenCallIn")) //本机或者所有分机都可以弹出来电显示
                && !CNN.HadLoadFrmCustInfo //如果不是弹出来电显示的次数
                && (!EditSuatu && !CNN.boolConfig("NotJumpTelPageWhenOrderAndTelIn") || !CNN.OrderFormAct) 
                && !CNN.TelFormAct 
                && CNN.AutoPhone
                && CNN.DefaultLoadPage != 4
                && !ComeFromManageeOrder
                && !ComeFromPayOrder
                && !SwipeWait)
            {
                isAutoPhone = true;                

                // The previous type is kept in OldOdtype before the phone-in default replaces it
                // in both the shared and form copies.
                OldOdtype = CNN.OrderType; 
                
                CNN.OrderType = CNN.intConfig("PhoneInDefaultOrderType");
                OrderType = CNN.OrderType;
                setOrderType2( OrderType);

                // The call starts with no waiter assigned to it.
                CNN.AutoPhoneWaiterID = -1; 
                bnCustomer_Click2(sender, e);

            }
        }

        /// <summary>
        /// Opens the customer page as if the customer button were pressed, with null sender and
        /// args, after taking the shared order type and setting MainLoadPhone.
        /// </summary>
        public void HomeLoadPhone()
        {
            MainLoadPhone = true;
            OrderType = CNN.OrderType;

            bnCustomer_Click2(null, null); 

        }

        /// <summary>
        /// Acts as a one-shot timer: it hides the keyboard and list editor, then disables itself
        /// until something enables it again.
        /// </summary>
        private void TimerHidepal_Tick(object sender, EventArgs e)
        {
            keyboard1.Visible = false;
            palListEd.Visible = false;
            TimerHidepal.Enabled = false;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false; ;
        }

        /// <summary>
        /// Lets the user pick a waiter for the order. With ChangeWaiterNeedPassword set, the picker
        /// opens only after a manager login. In both paths a changed choice marks the order edited
        /// and saves it at once if it already exists.
        /// </summary>
        private void bnWaiter_Click(object sender, EventArgs e)
        {
            palChange.Visible = false;
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false; ;
            
            if (CNN.boolConfig("ChangeWaiterNeedPassword"))
            {
                bool isOK = false;
                int[] waiterValue = new int[2];
                // Returns [waiter id, role]. Only a manager (role 0) opens the picker.
                waiterValue = LoginLib.WaiterLogin();

                if (waiterValue[1] == 0) isOK = true;
                if (isOK || !CNN.boolConfig("ChangeWaiterNeedPassword"))//如果不需要密码或者密码正确
                {
                    frmEmSelect fm1 = new frmEmSelect(WaiterID);
                    fm1.ShowDialog();
                    // Reopening the picker and keeping the same waiter changes nothing and does
                    // not save.
                    if (WaiterID != fm1.WaiterID)
                    {
                        WaiterID = fm1.WaiterID;
                        EditSuatu = true;
                        WaiterOperate = true;//经过员工编辑的订单
                        if (OrderID != -1)
                        {
                            SaveOrder(false, 0);
                        }
                    }
                    fm1.Dispose();
                }
            }
            else
            {
                 frmEmSelect fm1 = new frmEmSelect(WaiterID);
                    fm1.ShowDialog();
                    if (WaiterID != fm1.WaiterID)
                    {
                        WaiterID = fm1.WaiterID;
                        EditSuatu = true;
                        WaiterOperate = true;//经过员工编辑的订单
                        if (OrderID != -1)
                        {
                            SaveOrder(false, 0);
                        }
                    }
                    fm1.Dispose();
            }
            // The label is refreshed even when the dialog was cancelled or the login failed, so it
            // always shows the form's current WaiterID.
            lbWaiter.Text = CNN.getWaiterName(WaiterID);
            //show Table info after select WaiterID
            if (CNN.boolConfig("PopupTableWhenChoiceWaiter"))
            {
                // After the table prompt, the order is forced to dine-in (type 1) through
                // setOrderType, which also recomputes the delivery charge and redraws the list.
                btTable_Click(sender, e);
                if (OrderType != 1)
                {
                    OrderType = 1;
                    EditSuatu = true;
                    setOrderType(OrderType);
                }
            }
        }

        /// <summary>
        /// Takes the shared CNN.WaiterID into the form and updates the label; it reads no order
        /// data.
        /// </summary>
        public void showWaiter()
        {
            WaiterID = CNN.WaiterID;
            lbWaiter.Text = CNN.getWaiterName(WaiterID);
        }

        /// <summary>
        /// Reloads the current OrderID from the database. It clears split and menu state, reads and
        /// locks the order row into CNN.ordertable and copies its columns into the form. It then
        /// works out split info and loads details, the tax flag, the customer and the special rows.
        /// If the query returns no row, the header fields keep their previous values.
        /// </summary>
        void ReLoadOrder()
        {
            // These defaults stand if the lookups below return nothing.
            palExtMenu.Visible = false;
            timerHideExtMenu.Enabled = false;
         
            splitMode = "";
           
            splitFrom = "";
            splitNum = 1;


            bool networkIssue = false;
            bool canEdit = false;

            CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(this.OrderID, this, ref canEdit, ref networkIssue);
            if (CNN.ordertable.Rows.Count > 0)
            {
                OrderType = Convert.ToInt32(CNN.ordertable.Rows[0]["Ordertype"]);
                cid = Convert.ToInt32(CNN.ordertable.Rows[0]["customerid"]);
                WaiterID = Convert.ToInt32(CNN.ordertable.Rows[0]["WaiterID"]);
                TodaysID = Convert.ToInt32(CNN.ordertable.Rows[0]["TodaysID"]);
                Discount = Convert.ToDouble(CNN.ordertable.Rows[0]["Discount"]);
                dcharge = Convert.ToDouble(CNN.ordertable.Rows[0]["dcharge"]);
                _Tip = Convert.ToDouble(CNN.ordertable.Rows[0]["tipRateBeforePay"]);
                dGratuity = Convert.ToDouble(CNN.ordertable.Rows[0]["Gratuity"]);
                OrderTime = Convert.ToDateTime(CNN.ordertable.Rows[0]["TimStamp"]);
                lbWaiter.Text = CNN.getWaiterName(WaiterID);
                TablesID = CNN.ordertable.Rows[0]["tables"].ToString().Trim();
                // The loaded tables and guest count are kept beside the editable copies.
                oldTablesID = TablesID;
                numperson = Convert.ToInt32(CNN.ordertable.Rows[0]["numperson"]);
                oldnumperson = numperson;
                setOrderType2(OrderType);
                isNewCustomer = CNN.GetBoolean( CNN.ordertable.Rows[0]["CustName"]);
                if (CNN.boolConfig("EnableAutoPercentDiscount"))
                {
                    DiscountPerncent =Convert.ToDouble( CNN.ordertable.Rows[0]["DiscountPerncent"]);
                }
            }

            splitMode = CNN.SplitMode(OrderID);
            splitFrom = CNN.SplitFrom(OrderID);
            // An empty split origin means the order is its own root, so its own id becomes
            // splitFrom.
            if (splitFrom == "") splitFrom = OrderID.ToString();

            // The next sub-order number is one more than the root's existing split count: if
            // splitFrom is 120 and SplitNum(120) returns 2, splitNum becomes 3.
            splitNum = CNN.SplitNum(Convert.ToInt32(splitFrom)) + 1;

            GetOrderDetailInfo();
            // A saved order (OrderID != -1) whose row was loaded sets the tax box from it.
            if (OrderID != -1 && CNN.ordertable.Rows.Count > 0)
            {
                // The checkbox is inverted from the stored flag: taxable true leaves it unchecked,
                // taxable false checks it.
                chkPaytaxable.Checked = !CNN.GetBoolean( CNN.ordertable.Rows[0]["taxable"]);
            }
            CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref dchargeamount);
            // A cid of -1 means no customer is linked, so customer details are not loaded.
            if (cid != -1) GetInfo();

            CNN.GetSpecialDetailInfo(OrderID, ref SpecialDetailTable);

            // A sub-order from split mode "1" that has no special rows of its own borrows the
            // specials of the order it was split from.
            if (SpecialDetailTable.Rows.Count == 0 && splitMode == "1")
            {
                CNN.GetSpecialDetailInfo(Convert.ToInt32(splitFrom), ref SpecialDetailTable);
            }
        }

        /// <summary>
        /// Runs the activation logic now, then sets reActived so the Activated event that follows
        /// returns early. Without the flag the same setup would run twice.
        /// </summary>
        public void reActive()
        {
            frmSetOrder_Activated(null, null);
            reActived = true;
        }

        /// <summary>
        /// Refreshes the form each time it becomes active: it reloads the menu after a database
        /// sync and rebuilds the menu grid if needed. It also syncs the order type, picks a default
        /// special category, reloads the order if flagged and settles which waiter owns the order
        /// under the waiter settings.
        /// </summary>
        private void frmSetOrder_Activated(object sender, EventArgs e)
        {
            if (reActived == true)
            {
                reActived = false;
                return;
            }
            palChange.Visible = false;
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                palQuickSp.Visible = true;
            }
            palSpecialList.Visible = false;

            CNN.OrderFormAct = true;
            bool TempAutoPhone;
            if (CNN.dbSync)
            {
                CNN.dbSync = false;
                // The phone timer is paused during the menu reload and then set back to whatever
                // state it had before.
                TempAutoPhone = AutoPhone.Enabled; AutoPhone.Enabled = false;
                CNN.LoadMenu();
                AutoPhone.Enabled = TempAutoPhone;
            }
            
            //
            //标签、加菜单后，子订单出现改变，重新加载订单。
            //
            if (OrderID != -1 && CNN.splitTagInOrder == true)
            {
                // Setting ReLoad makes the frmSetOrder_Load call further down reload the order, so
                // its sub-orders show their new state.
                palExtMenu.Visible = false;
                timerHideExtMenu.Enabled = false;

                CNN.splitTagInOrder = false;
                ReLoad = true;
            }


            System.Drawing.Font fontcata = new Font("Arial", 10, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
            System.Drawing.Font fontSection = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
            System.Drawing.Font fontDish = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
            System.Drawing.Font fontdishindex = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);

        
            // The menu grid is rebuilt on the first activation or after a row/column change. The
            // layout steps run before ShowSection and ShowList, which draw into it.
            if (CNN.ChangeColRow || FristLoadMenu)
            {
              

                TempAutoPhone = AutoPhone.Enabled;
                AutoPhone.Enabled = false;

                setRowCol();
                SubMenuBt();
                SectionRD();

                CNN.ChangeColRow = false;
                FristLoadMenu = false;
                ShowSection();
                ShowList();
                AutoPhone.Enabled = TempAutoPhone;
            }
           

            // The shared order type may have been changed by another form while this one was
            // inactive; the form adopts it.
            if (CNN.OrderType != OrderType)
            {
                setOrderType2(CNN.OrderType);
            }

            if (CNN.intConfig("VIPPointSetting") > 0) bnUseVIPCard.Visible = true; else bnUseVIPCard.Visible = false;
            // The default special filter is the first category in sort order. With
            // ShowSpecialCatBySeq on and the lowest showseq belonging to spcatid 3, the filter
            // becomes "Catagory=3". The sort is set on the shared table's DefaultView, so other
            // readers of that view see it too.
            if (CNN.spcattable.Rows.Count > 0)
            {
                DataView dv = CNN.spcattable.DefaultView;
                dv.Sort = CNN.boolConfig("ShowSpecialCatBySeq") ? "showseq asc" : "spcatid asc" ;
                filter = "Catagory=" + dv[0]["spcatid"].ToString();
            }
            MultiSelect = CNN.boolConfig("MenuMultiSelect");
            bnconfirm.Enabled = true;
            bnsendall.Enabled = true;
            bnPrtCheck.Enabled = true;
            paNFCMethod.Visible = false;
            if (ReLoad)
            {
                frmSetOrder_Load(sender, e);
            }

            ButtonLangue();//确认Button 发送Button 全部发送Button

            // The waiter is captured before the dine-in rule below may replace it, so the
            // edit-order rule can put it back.
            int oldWaiterID = WaiterID;
            //内用订单中员工编辑后不变
            if (CNN.WaiterID != -1 && OrderType == 1 && (CNN.boolConfig("SelectTableNeedPassword") ||
                CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay") ||
                CNN.boolConfig("DineInNeedPassword") || CNN.boolConfig("PasswordForNewOrder")))
            {
                // For dine-in orders under any of these password settings, the logged-in waiter
                // takes over the order.
                WaiterID = CNN.WaiterID;
            }
            //内用类型编辑订单的时候员工不变
            if ((OrderType == 1 && CNN.boolConfig("WaiterEditDineInOrderNoNeedPassword")) || CNN.boolConfig("EditOrderNoChangeWaiter") )
                if ( OrderID != -1)
                {
                    // When editing an existing order under these settings, the original waiter is
                    // restored in both copies and overrides the dine-in takeover above.
                    WaiterID = oldWaiterID;
                    CNN.WaiterID = oldWaiterID;
                }

            //其他类型的新订单中员工选完之后不取入座员工，编辑的依然不变
            if (CNN.boolConfig("NewOrderNoWaiter") && OrderType !=1 && OrderID == -1 && !WaiterOperate)
            {
                // A new non-dine-in order starts without a waiter unless someone picked one on
                // this form (WaiterOperate).
                CNN.WaiterID = -1;
                WaiterID = CNN.WaiterID;

            }

            //部分订单类型自动指定员工  使用格式: 1|3,2|2 例如堂吃单算3号服务员
            if (CNN.config("OrderTypeAutoAssignToEmployee").Length > 0
                && CNN.config("OrderTypeAutoAssignToEmployee").IndexOf(OrderType.ToString() + "|") != -1
                && CNN.WaiterID == -1)
            {
                // The setting lists type|employee pairs separated by commas. With "1|3,2|2" and
                // OrderType 2, the pair "2|2" matches and waiter 2 is assigned with its role.
                // Pairs with fewer than two parts are skipped. The IndexOf pre-check is a
                // substring test, but the loop compares the type exactly, and if several pairs
                // match, the last one wins. It runs only when no waiter is set.
                string[] tempEmployee = CNN.config("OrderTypeAutoAssignToEmployee").Split(",".ToCharArray(),StringSplitOptions.RemoveEmptyEntries );
                if (tempEmployee.Length > 0)
                {
                    for (int i = 0; i < tempEmployee.Length; i++)
                    {
                        string[] tempEm1 = tempEmployee[i].Split("|".ToCharArray(),StringSplitOptions.RemoveEmptyEntries );
                        if (tempEm1.Length > 1)
                        {
                            if (OrderType == Convert.ToInt32(tempEm1[0]) )
                            {
                                CNN.WaiterID = Convert.ToInt32(tempEm1[1]);
                                CNN.WaiterRole = CNN.getWaiterRole(CNN.WaiterID);
                                WaiterID = CNN.WaiterID;
                            }
                        }
                    }
                }
            }
            lbWaiter.Text = CNN.getWaiterName(WaiterID);

        }

        /// <summary>
        /// Finds the palMenu panel anywhere in the form's control tree and loads the shared row and
        /// column counts. With MenuShowStyle 1 it swaps that panel for the category and section
        /// panels before showing section 1.
        /// </summary>
        private void NewShow()
	    {
            Control[] cs = this.Controls.Find("palMenu", true);
            Control  foodmenu = (Panel)cs[0];
           
            btRowNum = CNN.btRowNum;
            btColNum = CNN.btColNum;

            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                foodmenu.Visible = false;
                
                palCata.Visible = true;
                palSection.Visible = true;
            }
            SetSection(1);
	    }


        /// <summary>
        /// Applies an order type with its side effects. A delivery charge is kept only if all types
        /// allow it, the type is 0, or the type's number appears in OrderTypeCanAddDcharge;
        /// otherwise dcharge is zeroed. The list is then redrawn and, if the pay panel is open, the
        /// pay screen is rebuilt so its totals match. Errors from that redraw are swallowed.
        /// </summary>
        public void setOrderType(int Otype)
        {
            setOrderType2(Otype);

            if (CNN.boolConfig("AllOrderTypeCanAddDcharge") || OrderType == 0 ||
                CNN.config("OrderTypeCanAddDcharge").IndexOf(OrderType.ToString()) != -1
                )
                setDcharge();
            else dcharge = 0;

            try
            {
                ShowList();
                if (palPay.Visible)
                {
                    btnPay_Click(null,null);
                }
            }
            catch { }

            btTable.Visible = (OrderType == 1 || OrderType == 4);
        }
        /// <summary>
        /// Stores the type in both copies and rebuilds the order-type label and the table, map and
        /// waiter buttons without touching charges or the list. OrderType must be a valid index
        /// into OrdertypesEn and OrdertypesCn.
        /// </summary>
        public void setOrderType2(int Otype)
        {
            OrderType = Otype;
            CNN.OrderType = Otype;
              lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn[OrderType] : CNN.OrdertypesCn[OrderType]; 
              
              int index;
              // Label text holding two languages is split at ThirdLanguageSeparator: for "A|B"
              // with separator "|", status 3 keeps "B" and status 1 keeps "A". Substring(index +
              // 1) skips exactly one character, so the separator is treated as a single character.
              if (CNN.Lang3 && CNN.LangStatus == 3)
              {
                  index = lbOrderType.Text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                  if (index != -1) lbOrderType.Text = lbOrderType.Text.Substring(index + 1); 
              }
              if (CNN.Lang3 && CNN.LangStatus == 1)
              {
                  index = lbOrderType.Text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                  if (index != -1) lbOrderType.Text = lbOrderType.Text.Substring(0,index ); 
              }

              // Table-based types 1 and 4 append the table ids, for example "X(5)".
              if ((OrderType == 1 || OrderType == 4) && TablesID != string.Empty)
                  lbOrderType.Text += "(" + TablesID + ")";
              // A saved order shows its daily number, for example "X(5) #12", plus a split suffix
              // when an old sub-order style is on. An order without one can show the pre-assigned
              // number instead.
              if (TodaysID > 0)
              {
                  string chr = "";
                  if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                  {
                      string splitfrom = "";
                      splitfrom = CNN.SplitFromList(OrderID);
                      chr = CNN.getSplitChr(OrderID, splitfrom);
                  }   
                  if (!CNN.boolConfig("NoShowTodaysID"))
                      lbOrderType.Text = lbOrderType.Text + " #" + TodaysID + chr;
              }
              else if (CNN.boolConfig("PreTodaysID") && CNN.PreTodaysID>0) 
                  lbOrderType.Text = lbOrderType.Text + "#" + CNN.PreTodaysID.ToString().Trim();
              // The waiter button needs AppEdition above 0 and, when PasswordForNewOrder is on, a
              // manager role (0).
              bnWaiter.Visible = CNN.intConfig("AppEdition") > 0 && (!CNN.boolConfig("PasswordForNewOrder") || (CNN.boolConfig("PasswordForNewOrder") && CNN.WaiterRole == 0)); 
              btTable.Visible = (OrderType == 1 || OrderType == 4);
              // SetTableMap overrides the type rule: 2 always hides the table button, 1 always
              // shows it.
              if (CNN.intConfig("SetTableMap") == 2) btTable.Visible = false ;
              if (CNN.intConfig("SetTableMap") == 1) btTable.Visible = true;
              
              // The map button is for non-table types only and is hidden entirely in lite mode.
              btMap.Visible = ((OrderType != 1) && OrderType !=4 );
              if (CNN.intConfig("LiteMode") == 1)
              {
                  btMap.Visible = false;
              }
           
        }

        /// <summary>
        /// Opens a map for the customer's address. Phone, street and city must be non-empty and the
        /// zip must be numeric with at least five characters. When ShowMapZipCodeList is set, the
        /// zip must appear in that list. MapRouter chooses the view, and any exception from it ends
        /// in an error message.
        /// </summary>
        private void btMap_Click(object sender, EventArgs e)
        {
            frmShowMess fm;
            if (cphone.Trim() == "" || caddr.Trim() == "" || ccity.Trim() == "" || czip.Trim().Length < 5 || !Globals.IsNumeric(czip.Trim()))
            {
                fm = new frmShowMess("Phone, Street, City cannot be empty ! or ZipCode is invalid!   Please Setting Customer.", 5);
                fm.ShowDialog();
                fm.Dispose();
            }
            else
            {
                try
                {
                    if (CNN.config("ShowMapZipCodeList") != "")
                    {
                        // This is a substring test on the raw setting, not a comparison of
                        // separate list entries.
                        if (CNN.config("ShowMapZipCodeList").IndexOf(czip.Trim()) == -1)
                        {
                            fm = new frmShowMess("ZipCode OUT OF AREA", 5);
                            fm.ShowDialog();
                            fm.Dispose();
                            return;
                        }
                    }

                    string addr_ot;
                    string encodedUrl;
                    if (CNN.config("MapRouter") == "3")
                    {
                        // Router "3" shows a QR code of the plain "street,city,zip" text in
                        // panel_map, sized to the bitmap, instead of opening a dialog.
                        addr_ot = caddr + "," + ccity + "," + czip;
                        encodedUrl = addr_ot;
                        System.Drawing.Bitmap bmpQRCode = CNN.GetQRCodeBmp(encodedUrl);

                        this.pict_QRCode.Image = bmpQRCode;
                        pict_QRCode.BringToFront();
                        pict_QRCode.Width = bmpQRCode.Width;
                        pict_QRCode.Height = bmpQRCode.Height;
                        panel_map.Visible = true;
                        panel_map.BringToFront();
                    }
                    else if (CNN.config("MapRouter") == "2")
                    {
                        MapQuest fm1 = new MapQuest(caddr, ccity, czip, "", cname, cphone);
                        fm1.ShowDialog();
                        fm1.Dispose();
                    }
                    else if (CNN.config("MapRouter") == "1")
                    {
                        GoogleMap gp = new GoogleMap(caddr, ccity, czip, "", cname, cphone);
                        gp.ShowDialog();
                        gp.Dispose();
                    }
                    else
                    {
                        // Any MapRouter value other than "1", "2" or "3" falls back to ShowMap.
                        ShowMap fm1 = new ShowMap(caddr, ccity, czip, "", cname, cphone);
                        fm1.ShowDialog();
                        fm1.Dispose();
                    }
                }
                catch (Exception)
                {
                    fm = new frmShowMess("Mappoint Error: Please check mappoint template. ", true);
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }
        }

        private void btSpPrevPage_Click(object sender, EventArgs e)
        {
            // The page number never drops below 1.
            SpMenuPageNum--;
            if (SpMenuPageNum < 1) SpMenuPageNum = 1;
            showspecial(filter, SpMenuPageNum);
        }

        private void btSpNextPage_Click(object sender, EventArgs e)
        {
            SpMenuPageNum++;
            showspecial(filter, SpMenuPageNum);
        }

        #region special method
        private void btnSpCatNext_Click(object sender, EventArgs e)
        {
            SpCatPageNum += 1;
            showspecialcat(SpCatPageNum);
        }

        private void btnSpCatPrev_Click(object sender, EventArgs e)
        {
            SpCatPageNum -= 1;
            if (SpCatPageNum < 1)
                SpCatPageNum = 1;
            showspecialcat(SpCatPageNum);
        }

        /// <summary>
        /// The eight radio handlers share one pattern: checking button n sets method to n (1 to 8)
        /// and whitens it, and unchecking restores colors[n], so colors must have at least nine
        /// entries. rdnormal sets method 0.
        /// </summary>
        private void rtbAdd_CheckedChanged(object sender, EventArgs e)
        {
            if (rtbAdd.Checked)
            {
                method = 1;
                rtbAdd.BackColor = Color.White;
            }
            else
                rtbAdd.BackColor = colors[1];
        }

        private void rtbadd2_CheckedChanged(object sender, EventArgs e)
        {
            if (rtbadd2.Checked)
            {
                method = 2;
                rtbadd2.BackColor = Color.White;
            }
            else
                rtbadd2.BackColor = colors[2];
        }

        private void rtbadd3_CheckedChanged(object sender, EventArgs e)
        {
            if (rtbadd3.Checked)
            {
                method = 3;
                rtbadd3.BackColor = Color.White;
            }
            else
                rtbadd3.BackColor = colors[3];
        }

        private void rtbsub_CheckedChanged(object sender, EventArgs e)
        {
            if (rtbsub.Checked)
            {
                method = 4;
                rtbsub.BackColor = Color.White;
            }
            else
                rtbsub.BackColor = colors[4];
        }

        private void rtbsub2_CheckedChanged(object sender, EventArgs e)
        {
            if (rtbsub2.Checked)
            {
                method = 5;
                rtbsub2.BackColor = Color.White;
            }
            else
                rtbsub2.BackColor = colors[5];
        }

        private void rtbw_CheckedChanged(object sender, EventArgs e)
        {
            if (rtbw.Checked)
            {
                method = 6;
                rtbw.BackColor = Color.White;
            }
            else
                rtbw.BackColor = colors[6];
        }

        private void rtbOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (rtbOnly.Checked)
            {
                method = 7;
                rtbOnly.BackColor = Color.White;
            }
            else
                rtbOnly.BackColor = colors[7];
        }

        private void rtbEmpty_CheckedChanged(object sender, EventArgs e)
        {
            if (rtbEmpty.Checked)
            {
                method = 8;
                rtbEmpty.BackColor = Color.White;
            }
            else
                rtbEmpty.BackColor = colors[8];
        }

        /// <summary>
        /// Clearing the filter lists specials from every category and keeps the current page
        /// number.
        /// </summary>
        private void bnShowall_Click(object sender, EventArgs e)
        {
            filter = string.Empty;
            showspecial(filter, SpMenuPageNum);
        }

        private void btremove_Click(object sender, EventArgs e)
        {
            btdishclear_Click(sender, e);
        }

        private void btnSpCat1_Click(object sender, EventArgs e)
        {
            SPcatbutton_click(sender, e);
        }

        private void btnSpCat2_Click(object sender, EventArgs e)
        {
            SPcatbutton_click(sender, e);
        }

        private void btnSpcat3_Click(object sender, EventArgs e)
        {
            SPcatbutton_click(sender, e);
        }

        private void btnSpCat4_Click(object sender, EventArgs e)
        {
            SPcatbutton_click(sender, e);
        }

        /// <summary>
        /// The clicked button's Name holds its category id as text. An empty name does nothing, and
        /// a non-numeric name makes int.Parse throw. With Name "3" the filter becomes "Catagory=3".
        /// Category 0 leaves the previous filter in place. Either way, the special list restarts at
        /// page 1.
        /// </summary>
        private void SPcatbutton_click(object sender, EventArgs e)
        {
            if (((Button)sender).Name != "")
            {
                int category = int.Parse(((Button)sender).Name);
                specialCategory = category;
                if (category != 0)
                {
                    filter = "Catagory=" + category;
                }
                SpMenuPageNum = 1;
                showspecial(filter, SpMenuPageNum);
                showspecialcat(SpCatPageNum);

            }
        }

        /// <summary>
        /// Turns null into an empty string; otherwise the value's text goes through
        /// MySqlHelper.EscapeString for use inside the single-quoted literals of the insert below.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value.ToString());
        }

        /// <summary>
        /// Adds a new special to the selected category. A negative specialCategory means none is
        /// selected yet, so the user is told and nothing opens. The dialog must return statu true
        /// and at least one name. The new S_ID is max(S_ID)+1, and the row is inserted enabled
        /// (disabled 0) with showseq 99. The in-memory special table is then refilled from the
        /// local SQLite copy or straight from MySQL, depending on
        /// DirectAccessMysqlNotNeedSqliteMenu.
        /// </summary>
        private void bnKeyIn_Click(object sender, EventArgs e)
        {
            if (specialCategory < 0)
            {
                frmShowMess fm = new frmShowMess("Select special  Catagory First.", 5);
                fm.ShowDialog();
                fm.Dispose();
                return;
            }
            frmSpecialEdit fm1 = new frmSpecialEdit();
            fm1.title = CNN.funcLang("New Special");
            fm1.ShowDialog();

            if (fm1.statu && (fm1.enname != "" || fm1.CnName != ""))
            {
                int id = 0;
                MyDBC CNPOSDB = new MyDBC();
                string query = "select max(S_ID)+1 from special";
                CNPOSDB.readfill(CNPOSDB.Mysqlconn, ref id, query);

                query = "insert into special  (Catagory,S_ID,Content,enContent,p1,p2,p3,p4,p5,p6,disabled,showseq) values(" +
                               specialCategory.ToString() + "," + id.ToString() + ",'" +
                               SqlText(fm1.CnName) + "','" + SqlText(fm1.enname) + "','" +
                               SqlText(fm1.p1) + "','" + SqlText(fm1.p2) + "','" +
                               SqlText(fm1.p3) + "','" + SqlText(fm1.p4) + "','" +
                               SqlText(fm1.p5) + "','" + SqlText(fm1.p6) + "',0,99)";
                CNPOSDB.InsertDB(CNPOSDB.Mysqlconn, query);
                if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    CNN.getHostTable("special");
                    MyDBLite CNLiteDB = new MyDBLite();
                    query = "select * from special";
                    CNLiteDB.TableFill(CNLiteDB.Sqliteconn, query, ref CNN.specialdatatable);
                    // The table is keyed on S_ID so rows can be looked up by id after the refill.
                    CNN.specialdatatable.PrimaryKey = new System.Data.DataColumn[1] { CNN.specialdatatable.Columns["S_ID"] };
                    CNLiteDB.Sqliteconn.Close();
                    CNLiteDB.Sqliteconn.Dispose();
                    CNLiteDB = null;
                }
                else
                {
                    query = "select * from special";
                    CNPOSDB.TableFill(CNPOSDB.Mysqlconn, query, ref CNN.specialdatatable);
                    CNN.specialdatatable.TableName = "Special";
                    CNN.specialdatatable.PrimaryKey = new System.Data.DataColumn[1] { CNN.specialdatatable.Columns["s_id"] };
                }
                CNPOSDB.Mysqlconn.Close();
                CNPOSDB.Mysqlconn.Dispose();
                CNPOSDB = null;
            }
            fm1.Dispose();
        }

        /// <summary>
        /// Stores a number on the special last added to the last selected dish. The latest row by
        /// addid gets the entered value in its item column. The fee is then recalculated for every
        /// selected dish, not just the last one. If the dish has no special rows, nothing is stored
        /// or recalculated, but the list is still redrawn.
        /// </summary>
        private void btnSpQuan_Click(object sender, EventArgs e)
        {
            dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {
                frmIteminput fm = new frmIteminput();
                fm.ShowDialog();
                if (fm.status)
                {
                    int price = fm.value;
                    DataRow[] rows = SpecialDetailTable.Select("DishIDindex=" + dishindexlist[dishindexlist.Count - 1].ToString(), "addid");

                    double changeFee = 0.0;
                    double ChangFee1 = 0.0;
                    if (rows.Length > 0)
                    {
                        rows[rows.Length - 1]["item"] = price;
                        // AcceptChanges commits the edit in memory so the row does not stay marked
                        // as modified.
                        SpecialDetailTable.AcceptChanges();

                        foreach (int dishindex in dishindexlist)
                        {
                            changeFee = 0.0;
                            RecaculateFee(dishindex, ref changeFee);
                            ChangFee1 += changeFee;
                        }
                        if (CNN.boolConfig("AddSpecialShowFeePanel")) btSpFee_Click(sender, e);
                    }
                    ShowList();
                }
            }
        }

        /// <summary>
        /// Sets a fixed subfee on the last selected dish's row for the current special
        /// (iCurrentSpecialId), then recalculates fees for all selected dishes. The input is parsed
        /// with Double.Parse, so text that is not a number throws. The special list is refreshed
        /// only when its panel is visible.
        /// </summary>
        private void btnSpPrice_Click(object sender, EventArgs e)
        {
            dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {
                frmNumInput fm = new frmNumInput();
                fm.ShowDialog();
                if (fm.status)
                {
                    double price = Double.Parse(fm.value);
                    string filterstr = "specialid=" + iCurrentSpecialId + " and DishIDindex=" + dishindexlist[dishindexlist.Count - 1].ToString();
                    DataRow[] rows = SpecialDetailTable.Select(filterstr);

                    if (rows.Length > 0)
                    {
                        rows[rows.Length - 1]["subfee"] = price;
                        SpecialDetailTable.AcceptChanges();

                        double changeFee = 0.0;
                        double ChangFee1 = 0.0;
                        foreach (int dishindex in dishindexlist)
                        {
                            changeFee = 0.0;
                            RecaculateFee(dishindex, ref changeFee);
                            ChangFee1 += changeFee;
                        }
                        ShowList();
                        if (palSpecialList.Visible) moreSpShow(Convert.ToInt32(dishindexlist[dishindexlist.Count - 1]));
                    }
                }
            }
        }

        #endregion

        #region 计价方式
        private void rdnormal_Click(object sender, EventArgs e)
        {
            if (rdnormal.Checked)
            {
                method = 0;
            }
        }
        #endregion

        /// <summary>
        /// Changes the order type in one of two ways. With QuickSwithOrderType on, each click moves
        /// to the next enabled type, sorted by isdefault, and wraps to the first. Otherwise a
        /// filter dialog is reused as a picker. Either way, a login may be required, and the form
        /// then marks the order edited and may prompt for a table.
        /// </summary>
        private void lbOrderType_Click(object sender, EventArgs e)
        {
            int oldOrderType = OrderType;
            if (CNN.boolConfig("QuickSwithOrderType"))
            {
                if (CNN.OrderTypeTB.Rows.Count == 0)
                    MainLibLite.loadOrderTypeTB();
                DataRow[] result = CNN.OrderTypeTB.Select("isenable =1", "isdefault");
                int IntValue = 0;
                // With enabled ids in order 0, 1, 2 and the current type 2, the next type is 0. If
                // the current type is not in the enabled list, IntValue stays 0.
                for (int i = 0; i < result.Length; i++)//可用的订单类型
                {
                    //找到当前的OrderType，取下一个值
                    if (OrderType == Convert.ToInt32(result[i]["id"]))
                    {
                        if (i < result.Length - 1)//如果是最后一个则回到第一个
                            IntValue = Convert.ToInt32(result[i + 1]["id"]);
                        else
                            IntValue = Convert.ToInt32(result[0]["id"]);
                    }
                }
                // Grouping is (dine-in owner rule, no waiter and target type 1) or (no waiter and
                // ChangeOrderNeedAdmin). Roles 1, 2 and 3 need their own new-order setting, role
                // or id -1 cancels, and ChangeOrderNeedAdmin accepts only role 0. Any failed check
                // returns with the type unchanged.
                if(CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay") && WaiterID == -1 && IntValue == 1 || (WaiterID == -1 && CNN.boolConfig("ChangeOrderNeedAdmin")))
                {
                    int[] waiterValue = new int[2];
                    waiterValue = LoginLib.WaiterLogin();
                    if (waiterValue[1] == 1 && !CNN.boolConfig("IsWaiterNewOrder")) return;
                    if (waiterValue[1] == 2 && !CNN.boolConfig("IsDeliveryNewOrder")) return;
                    if (waiterValue[1] == 3 && !CNN.boolConfig("IsCashierNewOrder")) return;
                    if (waiterValue[1] == -1  || waiterValue[0] == -1) return;
                    if (CNN.boolConfig("ChangeOrderNeedAdmin") && waiterValue[1] != 0) return;
                    CNN.WaiterID = waiterValue[0];
                    CNN.WaiterRole = waiterValue[1];
                    WaiterID = CNN.WaiterID;
                    lbWaiter.Text = CNN.getWaiterName(WaiterID);
                    EditSuatu = true;
                }
                OrderType = IntValue;
                setOrderType(OrderType);
            }
            else 
            {
                //复用OrderFilter
                frmOrderFilter fm2 = new frmOrderFilter();
                fm2.OrderType = OrderType;
                fm2.ShowDialog();
                if (fm2.status)
                {
                    // The same login checks as the quick switch, except that each early return
                    // also disposes the dialog.
                    if (CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay") && WaiterID == -1 && fm2.OrderType == 1 || (WaiterID == -1  && CNN.boolConfig("ChangeOrderNeedAdmin"))) 
                    {
                        int[] waiterValue = new int[2];
                        waiterValue = LoginLib.WaiterLogin();
                        if (waiterValue[1] == 1 && !CNN.boolConfig("IsWaiterNewOrder")) { fm2.Dispose(); return; }
                        if (waiterValue[1] == 2 && !CNN.boolConfig("IsDeliveryNewOrder")) { fm2.Dispose(); return; }
                        if (waiterValue[1] == 3 && !CNN.boolConfig("IsCashierNewOrder")) { fm2.Dispose(); return; }
                        if (waiterValue[1] == -1 || waiterValue[0] == -1) { fm2.Dispose(); return; }
                        if (CNN.boolConfig("ChangeOrderNeedAdmin") && waiterValue[1] != 0) { fm2.Dispose(); return; }
                        CNN.WaiterID = waiterValue[0];
                        CNN.WaiterRole = waiterValue[1];
                        WaiterID = CNN.WaiterID;
                        lbWaiter.Text = CNN.getWaiterName(WaiterID);
                        EditSuatu = true;
                    }
                    OrderType = fm2.OrderType;
                    setOrderType(OrderType);
                }
                fm2.Dispose();
            }
            // Any real change of type marks the order as edited, whichever path made it.
            if (oldOrderType != OrderType) EditSuatu = true;
            if (OrderType == 1 && oldOrderType != 1 && CNN.boolConfig("PopupTableWhenSwithToDineIn")) btTable_Click(sender, e);
            btTable.Visible = (OrderType == 1 || OrderType == 4);
            // MainLoadTable is cleared whenever the order is no longer dine-in.
            if (OrderType != 1) MainLoadTable = false;
        }
    }
}
