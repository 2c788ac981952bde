/*
 * Event handlers and helpers for the order-entry form: opening the cash drawer behind optional
 * logins, adding dishes by typed code, moving order lines up or down, deleting every line, the
 * send-and-print and reprint flow, choosing a table, applying a VIP card, scheduled kitchen
 * printing, and printing cash-return receipts. Order lines live in OrderDetailDataTable, whose
 * "indexs" column is a 1-based position. Their special rows in SpecialDetailTable point back to
 * that position through "DishIDindex", so any reorder or delete has to update both tables
 * together. Behaviour is driven heavily by CNN configuration flags and by CNN's shared form and
 * waiter state.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanriRo;
using Common;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Printing;  //GetPrinterSettings
using System.Data.SQLite;
using System.Linq; 
using Gecko;

using GeckoDocument = System.Object;

namespace NorraRo
{
    public partial class frmSetOrder
    {
        #region "/********* Form_Load  and Show the order detail *********/"

        /// <summary>
        /// The drawer opens directly only when OpenCashdrawerNoPassword is set. Otherwise exactly
        /// one login path is tried, chosen in this order: waiter login, waiter login limited by
        /// role, or manager login. Each successful path is logged through cashierOpenlog before the
        /// drawer opens, and any early return leaves the drawer shut.
        /// </summary>
        private void btCashdrawer_Click(System.Object sender, System.EventArgs e)
        {
            if (!CNN.boolConfig("OpenCashdrawerNoPassword"))
            {
                if (CNN.boolConfig("WaiterCanOpenCashdrawerWithPassword"))
                {
                    int[] loginstatus = new int[2];
                    // WaiterLogin returns {id, role}. A -1 in either slot ends the handler without
                    // opening or logging anything. The array allocated on the line above is simply
                    // replaced by the returned one.
                    loginstatus = LoginLib.WaiterLogin();
                    if ((loginstatus[1] == -1) || (loginstatus[0] == -1))
                        return;
                    else
                        CNN
                        .cashierOpenlog(loginstatus[0], 0, 0, 0);
                }
                else if (CNN.boolConfig("CashierAndManagerForCashPay"))
                {
                    int[] loginstatus = new int[2];
                    loginstatus = LoginLib.WaiterLogin();
                    if ((loginstatus[1] == -1) || (loginstatus[0] == -1))
                        return;
                    else if ((loginstatus[1] != 0) && (loginstatus[1] != 3))
                        return;
                    else
                        CNN
                        .cashierOpenlog(loginstatus[0], 0, 0, 0);
                }
                else
                {
                    // isLogin is cleared before every SuperLogin or BossLogin prompt in this file;
                    // the manager's id is then logged from CNN.adminID rather than from a returned
                    // value.
                    CNN.isLogin = false;
                    if (!LoginLib.SuperLogin())
                    {
                        return;
                    }
                    else
                        CNN
                        .cashierOpenlog(CNN.adminID, 0, 0, 0);
                }

            }
            // Reached when no password is configured, or after one of the login branches above has
            // succeeded and logged the opening.
            CNN.opencashdrawer();
        }

        private void lbinfo_Click(object sender, System.EventArgs e)
        {
            // The info label and the customer picture both forward to the customer button handler,
            // so all three start the same customer flow.
            bnCustomer_Click2(sender, e);
        }

        private void pictCustomer_Click(object sender, System.EventArgs e)
        {
            bnCustomer_Click2(sender, e);
        }

        private void lbWaiter_Click(object sender, System.EventArgs e)
        {
            // Clicking the waiter label only reassigns the waiter when AppEdition is positive and
            // a waiter name is already showing.
            if ((CNN.intConfig("AppEdition") > 0) && lbWaiter.Text.Trim().Length > 0)
                bnWaiter_Click(sender, e);
        }


        private void bnSplitPackager_Click(object sender, System.EventArgs e)
        {
            // The button has two jobs. When both other-charge settings are filled in and the
            // charge is not added automatically for card payments, it toggles the extra charge on
            // and off. Otherwise it adds the split-bag dish.
            if (CNN.config("OtherChargeText").Length > 0 && CNN.config("OtherChargeFixedValue").Length > 0 && !CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
            {

                bnSplitPackager.BackColor = Color.GreenYellow;
                // Toggle: a positive charge is cleared and the plain caption restored; a zero
                // charge is computed from PayableSum and shown in front of the caption, e.g. "2.5
                // " followed by the configured text.
                if (this.OtherCharge > 0)
                {
                    this.OtherCharge = 0;
                    bnSplitPackager.Text = CNN.config("OtherChargeText");
                    chOtherCharge.Checked = false;
                }
                else
                {
                    this.OtherCharge = CalOtherCharge(PayableSum, false);
                    bnSplitPackager.Text = OtherCharge + " " + CNN.config("OtherChargeText");
                    chOtherCharge.Checked = true;
                }
                 // Called directly because CheckedChanged is raised only when Checked actually
                 // changes value; the direct call makes the handler see the new OtherCharge either
                 // way.
                 this.chOtherCharge_CheckedChanged(sender, e);
            }
            else {
                // While the form is in pay mode no dish may be added, so the split bag is refused.
                if (isPayOrder)
                    return;

                AddDish(CNN.splitbagid);
            }
        }

        void btQuickCashier_Click(object sender, EventArgs e)
        {
            // Barcode scanning is paused while the quick-cashier panel is open and resumed by
            // button1_Click, which closes the panel.
            CNN.pauseBarCodeScan = true;

            this.palExtMenu.Visible = false;
            this.palQuickCashier.Visible = true;
            // The panel is aligned with the left edge of the order list and placed against the
            // bottom of the form.
            this.palQuickCashier.Left = Pnlist.Left;
            this.palQuickCashier.Top = this.Height - this.palQuickCashier.Height;
            this.palQuickCashier.BringToFront();
        }

        void button1_Click(object sender, EventArgs e)
        {

            this.palQuickCashier.Visible = false;
            CNN.pauseBarCodeScan = false;
        }


        private void bnAddSpDish_Click(object sender, EventArgs e)
        {
            if (isPayOrder)
                return;

            frmSpecialDish spDish = new frmSpecialDish();
            spDish.ShowDialog();
            // An empty spDishID means the dialog closed without choosing a dish, so nothing is
            // added and the order is not marked as edited.
            if (spDish.spDishID != string.Empty)
            {
                AddDish(spDish.spDishID);
                EditSuatu = true;
            }
            spDish.Dispose();
            // The sub-menu table is reloaded after the dialog closes, whether or not a dish was
            // added.
            CNN.loadSubMenutable();//import special dish
        }

        private void bnClear_Click(object sender, EventArgs e)
        {
            this.Txtdishcode.Clear();
        }
        
        private void btnQuick_Click(System.Object sender, System.EventArgs e)
        {
            // A blank or whitespace-only code is ignored rather than sent to AddDish.
            if (Txtdishcode.Text.Trim() == "")
                return;

            AddDishs();
        }
        /// <summary>
        /// Tries the typed code, then the code with one "0" and then "00" inserted before its first
        /// digit 1-9, and stops at the first attempt where AddDish does not return -1. For example
        /// "A5" is tried as "A5", "A05" and "A005"; a code with no digit 1-9 gets its zeros at the
        /// front. The box is cleared in every case.
        /// </summary>
        void AddDishs()
        {
            if (AddDish(Txtdishcode.Text) == -1)
            {
                int cnter = GetFistDigitalofDishID(Txtdishcode.Text);
                if (AddDish(Txtdishcode.Text.Insert(cnter, "0")) == -1)
                {
                    if (AddDish(Txtdishcode.Text.Insert(cnter, "00")) == -1)
                    {
                        // The message shows the code as typed, not the padded variants that were
                        // also tried.
                        frmShowMess sd = new frmShowMess("Dish ID: " + Txtdishcode.Text + " NOT exist");
                        sd.ShowDialog();
                        sd.Dispose();
                    }
                }
            }
            Txtdishcode.Clear();
        }
        private void Txtdishcode_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AddDishs();
            }
        }


        /// <summary>
        /// Returns the position of the first character from '1' to '9'; '0' does not count because
        /// the test is strictly greater than '0'. For "B012" the result is 2, so AddDishs tries
        /// "B0012". If no such digit exists the result is 0.
        /// </summary>
        int GetFistDigitalofDishID(string DishID)
        {
            char Str;
            int cnter = 0;
            for (int i = 0; i <= DishID.Length - 1; i++)
            {
                Str = DishID.ToCharArray()[i];
                if (Str > '0' && Str <= '9')
                {
                    cnter = i;
                    return cnter;
                }
            }
            return cnter;
        }
        private void bnReall_Click(object sender, EventArgs e)
        {
            // The button is disabled and SendPrint is raised for the whole handler, and both are
            // restored at the end on every path, including a failed save.
            palChange.Visible = false;
            palSpecialList.Visible = false;
            bnReall.Enabled = false;
            SendPrint = true;
            // The caption decides the mode: the localized "Send and Print" text sends through
            // bnsendall_Click, and any other caption saves and reprints here.
            if (bnReall.Text == CNN.funcLang("Send and Print"))
            {
                // Package printing goes to the default printer unless SendPrintOnlyDineInPrint is
                // set.
                if (!CNN.boolConfig("SendPrintOnlyDineInPrint"))
                    CNN.PackagePrintToDefault = true;
                bnsendall_Click(sender, e);
            }
            else
            {
                bool fromManageOrder = false;
                // Whether to return to order management is decided before saving, from the config
                // flag and ComeFromManageeOrder.
                if (CNN.boolConfig("FromManageEditOrderRerurnToManage") && ComeFromManageeOrder)
                    fromManageOrder = true;
                // If SaveOrder(true, 1) fails, nothing is printed and the form keeps its current
                // order.
                if (SaveOrder(true, 1))
                {
                    if (CNN.boolConfig("IsPrintLabel"))
                    {
                        // Labels are printed only for an order that has been saved (OrderID above
                        // 0) and whose type is not 1.
                        if (OrderID > 0 && OrderType != 1)
                        {
                            printLabel(OrderID);
                            printLabel2(OrderID);
                        }
                    }


                    CNN.TempOnlyNewMenuInReprint = false;
                    // The reprint runs with TempOnlyNewMenuInReprint cleared, and the order is
                    // marked finished only after the reprint.
                    RePrintOrderPackage(true);
                    SetOrderFinish();
                    // What happens after the reprint: start a new order, or, under
                    // NotStayOrderPageAfterOrderReprint, go to order management, the table page,
                    // the main menu, or a new order. Otherwise the list is simply refreshed.
                    if (CNN.boolConfig("NewOrderAfterOrderReprint"))
                    {
                        NewOrder();
                    }
                    else if (CNN.boolConfig("NotStayOrderPageAfterOrderReprint"))
                    {

                        // For type-1 orders, any landing page other than 2 is reset to the
                        // configured DefaultLoadPage before choosing where to go.
                        if (CNN.DefaultLoadPage != 2 && OrderType == 1)
                            CNN.DefaultLoadPage = CNN.intConfig("DefaultLoadPage");

                        if (fromManageOrder)  //only for manage order
                        {
                            ClearOrder();
                            // The order is unlocked before the order-management screen is opened
                            // again.
                            GlobalFunctions.UnLockOrder(OrderID);
                            btOpenOrder_Click(sender, e);
                        }
                        else if (CNN.DefaultLoadPage == 2 || MainLoadTable)
                        {
                            ClearOrder();
                            // The shared table form is rebuilt as a child of the same MDI parent
                            // if it has been closed, then shown with auto refresh on; this form is
                            // hidden rather than closed.
                            if (CNN.TableForm.IsDisposed)
                            {
                                CNN.TableForm = new frmtableSelect();
                                CNN.TableForm.MdiParent = MdiParent;
                            }
                            CNN.TableForm.Show();
                            CNN.TableForm.Activate();
                            CNN.TableForm.BringToFront();
                            CNN.TableAutoRefresh = true;
                            Hide();
                        }
                        else if (CNN.DefaultLoadPage == 3)
                        {
                            ClearOrder();
                            // Unless MainMenuWaiterLogin is set, the waiter is cleared both on
                            // this form and in CNN, so the next order starts with no waiter.
                            if (!CNN.boolConfig("MainMenuWaiterLogin"))
                            {
                                WaiterID = -1;
                                CNN.WaiterID = -1;
                                lbWaiter.Text = "";
                            }
                            if (CNN.HomeForm.IsDisposed)
                            {
                                CNN.HomeForm = new frmMainMenu();
                                CNN.HomeForm.MdiParent = MdiParent;
                            }
                            CNN.HomeForm.Show();
                            CNN.HomeForm.Activate();
                            CNN.HomeForm.BringToFront();
                            Hide();
                        }

                        else
                        {
                            NewOrder();
                        }
                    }
                    else
                    {
                        ShowList();
                    }
                }
            }
            SendPrint = false;
            bnReall.Enabled = true;
        }

        private void btup_Click(System.Object sender, System.EventArgs e)
        {
            // The indices from GetDishIndexID are treated as 1-based: index 1 is the top row and
            // is skipped, and index 3 swaps 0-based rows 2 and 1.
            ArrayList listindex = this.GetDishIndexID(false);
            if (listindex.Count > 0)
            {
                foreach (int index in listindex)
                {
                    if (index > 1)
                    {
                        SwapRow(index - 1, index - 2);
                    }
                }
                OrderDetailDataTable.AcceptChanges();
            }
            this.refreshPnlist();
        }
        /// <summary>
        /// Exchanges two order lines by copying their ItemArrays through detached rows. The
        /// "indexs" of each row is then rewritten to its new 1-based position, and the special rows
        /// follow through SwapRowSp.
        /// </summary>
        private void SwapRow(int index1, int index2)
        {
            DataRow newRow1 = OrderDetailDataTable.NewRow();
            DataRow newRow2 = OrderDetailDataTable.NewRow();
            newRow1.ItemArray = OrderDetailDataTable.Rows[index1].ItemArray;
            newRow2.ItemArray = OrderDetailDataTable.Rows[index2].ItemArray;
            newRow1["indexs"] = 888;
            newRow2["indexs"] = 999;
            OrderDetailDataTable.Rows[index1].ItemArray = newRow2.ItemArray;
            OrderDetailDataTable.Rows[index2].ItemArray = newRow1.ItemArray;
            // Without this rewrite each row would keep the position number it carried before the
            // swap.
            OrderDetailDataTable.Rows[index1]["indexs"] = index1 + 1;
            OrderDetailDataTable.Rows[index2]["indexs"] = index2 + 1;
            OrderDetailDataTable.AcceptChanges();
            SwapRowSp(index1, index2);
        }
        /// <summary>
        /// Re-points special rows between two dish positions. For index1 = 2 and index2 = 1, rows
        /// with DishIDindex 3 first go to 999, rows with 2 move to 3, and the first group ends at
        /// 2. The temporary value stops the second Select from also picking up the first group.
        /// </summary>
        private void SwapRowSp(int index1, int index2)
        {
            int tmpInx = 999;
            DataRow[] rows1 = SpecialDetailTable.Select("DishIDindex=" + (index1 + 1).ToString());
            foreach (DataRow row in rows1)
            {
                row["DishIDindex"] = tmpInx;
            }
            DataRow[] rows2 = SpecialDetailTable.Select("DishIDindex=" + (index2 + 1).ToString());
            foreach (DataRow row in rows2)
            {
                row["DishIDindex"] = index1 + 1;
            }
            foreach (DataRow row2 in rows1)
            {
                row2["DishIDindex"] = index2 + 1;
            }
            SpecialDetailTable.AcceptChanges();
        }
        private void btdn_Click(System.Object sender, System.EventArgs e)
        {
            ArrayList listindex = this.GetDishIndexID(false);
            if (listindex.Count > 0)
            {
                // Selections are handled from the bottom up so neighbouring rows move together.
                // With 2 and 3 selected, 3 moves first and then 2; in ascending order the second
                // swap would undo the first.
                listindex.Sort();
                listindex.Reverse();
                foreach (int index in listindex)
                {
                    // A selected row that is already last (index equal to Rows.Count) cannot move
                    // down and is skipped.
                    if (index < OrderDetailDataTable.Rows.Count)
                    {
                        SwapRow(index - 1, index);
                    }
                }
                OrderDetailDataTable.AcceptChanges();
            }
            this.refreshPnlist();
        }

        private void txtSearch_TextChanged(object sender, System.EventArgs e)
        {
            // Single quotes are doubled so the text is safe inside the quoted DataTable filter
            // string. The trailing * makes this a prefix match on either the English or the local
            // content column.
            string search = txtSearch.Text.Replace("'", "''");
            this.filter = "(encontent like '" + search + "*') or (content like '" + search + "*')";
            this.showspecial(filter, 1);
        }



        private void btnCashierLogin_Click(object sender, EventArgs e)
        {
            if (GlobalConstants.blnCashierLogin)
            {
                // Logging out needs confirmation, and only Result 1 clears the cashier. Logging in
                // takes the id from CashierGetloginID, where -1 means no cashier is logged in, and
                // sets the caption to match.
                frmShowMess messagebox = new frmShowMess(-1, "Do you really want to log out?");
                messagebox.ShowDialog();
                if (messagebox.Result == 1)     //yes
                {
                    GlobalConstants.CurrentCashierID = -1;
                    GlobalConstants.blnCashierLogin = false;
                    btnCashierLogin.Text = CNN.funcLang("Cashier Login");
                }
                messagebox.Dispose();
            }
            else
            {
                GlobalConstants.CurrentCashierID = LoginLib.CashierGetloginID();
                GlobalConstants.blnCashierLogin = !(GlobalConstants.CurrentCashierID == -1);
                btnCashierLogin.Text = GlobalConstants.blnCashierLogin ? CNN.funcLang("Cashier Logout") : CNN.funcLang("Cashier Login");
            }
        }

        private void btTable_Click(object sender, System.EventArgs e)
        {
            palChange.Visible = false;
            // When owner login is required for dine-in and no waiter is set, a login is requested
            // first. Roles 1, 2 and 3 are each blocked unless their own new-order permission flag
            // is set.
            if (CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay") && WaiterID == -1)
            {
                int[] loginstatus = new int[2];
                loginstatus = LoginLib.WaiterLogin();

                if (loginstatus[1] == 1 && !CNN.boolConfig("IsWaiterNewOrder")) return;
                if (loginstatus[1] == 2 && !CNN.boolConfig("IsDeliveryNewOrder")) return;
                if (loginstatus[1] == 3 && !CNN.boolConfig("IsCashierNewOrder")) return;

                if ((loginstatus[1] == -1) || (loginstatus[0] == -1))
                    return;
                else if (CNN.boolConfig("EditOrderNoChangeWaiter") && WaiterID != -1)
                { }
                else
                {
                    // The waiter is stored both in CNN and on this form, and the order is marked
                    // edited so the change is saved.
                    CNN.WaiterID = loginstatus[0];
                    CNN.WaiterRole = loginstatus[1];
                    WaiterID = CNN.WaiterID;
                    lbWaiter.Text = CNN.getWaiterName(WaiterID);
                    EditSuatu = true;
                }
            }

            // Any order type other than 1 or 4 is switched to type 1 before a table is chosen.
            if (OrderType != 1 && OrderType != 4)
            {
                setOrderType2(1);
                EditSuatu = true;
            }
            // The shared table form is given the current table and guest count and is shown
            // without blocking. OrderLoadTable tells it the request came from an order, and no
            // result is read back here.
            CNN.TableForm.strTableName = this.TablesID;
            CNN.TableForm.numPerson = this.numperson;

            CNN.TableForm.OrderLoadTable = true;
            CNN.TableForm.MainLoadTable = false;

            CNN.TableForm.Show();
            CNN.TableForm.Activate();
            CNN.TableForm.BringToFront();
            CNN.TableAutoRefresh = true;
        }

        private void btTable_Clickold(object sender, System.EventArgs e)
        {
            // Older table flow using a modal frmtableSelect, whose flags are read after ShowDialog
            // returns.
            if (OrderType != 1)
                setOrderType2(1);

            frmtableSelect newfrm = new frmtableSelect();
            newfrm.strTableName = this.TablesID;
            newfrm.numPerson = this.numperson;
            newfrm.ComeFromManageeOrder = this.ComeFromManageeOrder;
            newfrm.MainLoadTable = false;
            newfrm.GotoTableAfterPay = GoToTableAfterPay;
            newfrm.ShowDialog();
            // A changed table or guest count is applied only when the dialog chose none of pay,
            // edit, new or manage; an order that already exists (OrderID not -1) is saved at once.
            if (this.TablesID != newfrm.strTableName | this.numperson != newfrm.numPerson)
            {
                if (!newfrm.isPayOrder & !newfrm.isEditOrder & !newfrm.isNewOrder & !newfrm.isManageeOrder)
                {
                    TablesID = newfrm.strTableName;
                    numperson = newfrm.numPerson;
                    EditSuatu = true;
                    if (OrderID != -1)
                    {
                        SaveOrder(false, 0);
                    }
                }
            }
            if (newfrm.isManageeOrder)
            {
                newfrm.Dispose();
                // For order management this form is shrunk to zero size and loses its control box,
                // and frmOpenOrder opens as a child of the same MDI parent.
                this.Height = 0;
                this.Width = 0;
                this.ControlBox = false;
                frmOpenOrder ManageeOrder = new frmOpenOrder();
                if (CNN.boolConfig("NoHoldTable"))
                    ManageeOrder.ComeFromTable = true;
                ManageeOrder.MdiParent = this.MdiParent;
                ManageeOrder.Show();
            }
            if (newfrm.isPayOrder)
            {
                // Pay and edit both reset through NewOrder, take OrderID from the table form and
                // reload through frmSetOrder_Load. They differ only in isPayOrder and in hiding
                // the pay panel.
                NewOrder();
                this.OrderTime = MainLib.GetServerDateTime();
                OrderID = newfrm.OrderID;
                this.isPayOrder = true;
                this.isPayfromTablePage = true;
                this.AutoLoadtable = false;
                frmSetOrder_Load(sender, e);
            }
            if (newfrm.isEditOrder)
            {
                NewOrder();
                this.OrderTime = MainLib.GetServerDateTime();
                OrderID = newfrm.OrderID;
                this.isPayOrder = false;
                this.palPay.Visible = false;
                this.isPayfromTablePage = true;
                this.AutoLoadtable = false;
                frmSetOrder_Load(sender, e);
            }
            if (newfrm.isNewOrder)
            {
                // For a new order the table and guest count are copied after btNewOrder_Click has
                // reset the form, and the current order type is re-applied.
                btNewOrder_Click(sender, e);
                this.OrderTime = MainLib.GetServerDateTime();
                this.TablesID = newfrm.strTableName;
                this.numperson = newfrm.numPerson;

                setOrderType2(this.OrderType);
                this.isPayOrder = false;
                this.palPay.Visible = false;
            }
            if (newfrm.isSplitOrder)
            {
                CNN.ComeFromtable = true;
                CNN.SplitOrderFinish = false;
                btNewOrder_Click(sender, e);
                this.isPayOrder = false;
                this.palPay.Visible = false;

                if (CNN.DefaultLoadPage == 2)
                {
                    // On the table landing page the table refresh after a split is left to
                    // timertable instead of being done immediately.
                    timertable.Enabled = true; //delay refresh table page
                }
            }

            // The order type goes back to the configured default only when the table form asked to
            // return after payment and no other action was taken.
            if (!newfrm.isManageeOrder & !newfrm.isPayOrder & !newfrm.isEditOrder & !newfrm.isSplitOrder & newfrm.GotoTableAfterPay)
            {
                if (CNN.boolConfig("OrderTypeChangeToDefaultTypeAfterPay"))
                {
                    setOrderType(CNN.intConfig("DefaultOrderType"));
                }
            }

            GoToTableAfterPay = false;
            newfrm.Dispose();
        }


        private void btDellAllDish_Click(object sender, EventArgs e)
        {
            palSpecialList.Visible = false;
            // Nothing happens when the order has no lines.
            if (OrderDetailDataTable.Rows.Count == 0)
                return;

            // haspass makes sure each password prompt appears at most once for the whole delete,
            // whichever rule asked for it; cancelling a prompt returns from the handler.
            bool haspass = false;
            for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
            {
                // A saved order that still has unsent dishes needs a manager password when
                // SavedOrderDeleteNotFinishDishNeedManagerPassword is set.
                if (OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword") && !haspass)
                {
                    CNN.isLogin = false;
                    //not manager(admin) no authority
                    if (!LoginLib.SuperLogin())
                    {
                        return;
                    }
                    haspass = true;
                }

                //void the order or dish----------one by one
                if (!CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]) && (OrderID <= -1 || !CNN.GetBoolean(CNN
                .ordertable.Rows[0]["isPrintChecked"])))//if the orderDetail not finished --doesn't send to kitchen
                {

                    //not finished, not send  
                    OrderDetailDataTable.Rows[i]["quantity"] = 0;
                    // i + 1 because DishIDindex is 1-based. The special rows are only marked with
                    // Delete here and are removed when SpecialDetailTable.AcceptChanges runs
                    // further down.
                    DataRow[] myrows = SpecialDetailTable.Select("DishIDindex=" + (i + 1));
                    for (int k = 0; k <= myrows.Length - 1; k++)
                    {
                        myrows[k].Delete();

                    }
                }
                else
                {
                    // A line that was already sent is voided rather than removed. The boss
                    // password takes priority over the manager password when both settings are on.
                    if (CNN.boolConfig("DeleteDishNeedBossPassword") && !haspass)
                    {
                        //boss login
                        CNN.isLogin = false;
                        if (!LoginLib.BossLogin())
                        {
                            return;
                        }
                        haspass = true;
                    }
                    else if (CNN.boolConfig("DeleteDishNeedManagerPassword") && !haspass)
                    {
                        //manager login
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        haspass = true;
                    }
                    

                    //send but not finished yet, void dish
                    OrderDetailDataTable.Rows[i]["deleted"] = 1;
                    // deleted has just been set to 1, so this disables BtAddOne for the voided
                    // line.
                    BtAddOne.Enabled = !CNN.GetBoolean(OrderDetailDataTable.Rows[i]["deleted"]);
                    this.isHasVoidDish = true; //voided dish need status 
                }
            }
            OrderDetailDataTable.AcceptChanges();

            // The order is set to void only when IfNeedVoid reports it.
            if (IfNeedVoid() == true)
            {
                CNN.SetVoid(OrderID);
            }

            ProcessDetail();

            // Committing the special table here, after ProcessDetail, is what removes the special
            // rows marked with Delete above.
            SpecialDetailTable.AcceptChanges();
            EditSuatu = true;
            if (OrderDetailDataTable.Rows.Count == 0)
            {
                // An order left with no lines also loses its split tag and split id.
                this.subOrderSplitTag = 0;
                this.subOrderSplitID = 0;
            }
            reCountDiscount();
            ShowList();
            // The customer display is updated with the new total from lbconclusion after the list
            // is redrawn.
            CNN.customerdisplay(0, lbconclusion.Text, "");
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;

           MultiSelect = false;
        }

        private void bnUseVIPCard_Click(object sender, EventArgs e)
        {
            string strAmount = txtUnPaid.Text;
            // The unpaid text has its leading '$' removed before parsing. A balance of zero or
            // below refuses VIP payment and tells the user to void the order first.
            if (System.Convert.ToDouble(strAmount.TrimStart(new char[]{'$'})) <= 0)
            {
                frmShowMess msg = new frmShowMess("You can NOT PAY for this order because the balance is 0.\n You must void this order before you pay again.");
                msg.ShowDialog();
                msg.Dispose();

            }
            else
            {
                // The VIP dialog works on the payable sum, the current discount and the order
                // lines. Its card and point details are copied back even when it is cancelled.
                frmUseVIPCardX frmUseVIPCard = new frmUseVIPCardX(PayableSum, this.OrderID, this.Discount, OrderDetailDataTable);
                frmUseVIPCard.ShowDialog();
                SetVIPInfo(frmUseVIPCard);

                // Only a confirmed dialog whose amount differs from the current discount changes
                // the discount, updates the prices and starts payment.
                if (frmUseVIPCard.exitstatus && this.Discount != frmUseVIPCard.getamount)
                {
                    this.Discount = frmUseVIPCard.getamount;
                    ShowPrice();
                    btnPay_Click(sender, e);
                }
                frmUseVIPCard.Dispose();
            }
        }

        /// <summary>
        /// Builds a new VipPoint from the dialog each time. IsUpdate is set only when points were
        /// added or removed, e.g. DelPoint 0 and AddPoint 5 sets it. The VIP label is shown only
        /// for a non-blank card number.
        /// </summary>
        void SetVIPInfo(object VipFrm)
        {
            vipPoint = new VIPCardService.VipPoint("", 0, 0, 0, 0, false);

            vipPoint.CardNo = ((frmUseVIPCardX)VipFrm).CardNo;
            vipPoint.DelPoint = ((frmUseVIPCardX)VipFrm).DelPoint;
            vipPoint.AddPoint = ((frmUseVIPCardX)VipFrm).AddPoint;
            vipPoint.TotalValue = ((frmUseVIPCardX)VipFrm).TotalValue;
            vipPoint.PointValue = ((frmUseVIPCardX)VipFrm).PointValue;

            if (vipPoint.DelPoint != 0 || vipPoint.AddPoint != 0)
            {
                vipPoint.IsUpdate = true;
            }

            if (vipPoint.CardNo.Trim() != "")
            {
                vipno.Text = "VIP Card #" + vipPoint.CardNo;
                vipno.Visible = true;
            }
            else
            {
                vipno.Text = "";
                vipno.Visible = false;
            }
        }
        
        #endregion
        private void btTimeCard_Click(object sender, EventArgs e)
        {
            frmCheckIn checkin = new frmCheckIn();
            checkin.ShowDialog();
            checkin.Dispose();
        }
        #region "/************ Split order and print on the kitchen *************/"
        //Split order and print it on the kitchen

        private void BtSchedulePrint_Click(object sender, EventArgs e)
        {
            // Schedule printing. getload returns a mode and may change scheduletime through ref,
            // and setprinttime marks the lines. Mode 1 saves the order and resets its finished
            // flag in the database, and mode 3 clears the stored print times. Other modes change
            // nothing.
            palChange.Visible = false;
            if (OrderDetailDataTable.Rows.Count == 0)
                return;

            // scheduletime starts at server time so the dialog has a value to show and edit.
            scheduletime = MainLib.GetServerDateTime();

            frmPrintSchedule pt = new frmPrintSchedule();
            int intload;
            intload = pt.getload(ref scheduletime);

            setprinttime(intload);
            if (intload == 1)
            {
                if (SaveOrder(true, 0))
                {
                    // Each update opens its own MyDBC and closes and disposes the connection
                    // straight afterwards.
                    MyDBC MyDB = new MyDBC();
                    string SQLStr = "update  orders set finished = 0   where OrderID= " + OrderID;
                    MyDB.UpdateDB(MyDB.Mysqlconn, SQLStr);
                    MyDB.Mysqlconn.Close();
                    MyDB.Mysqlconn.Dispose();       
                    MyDB = null;
                    // After scheduling, a fresh order is started unless
                    // NotNewOrderAfterSchedulePrint is set.
                    if (!CNN.boolConfig("NotNewOrderAfterSchedulePrint"))
                        NewOrder();
                    
                }
            }
            else if (intload == 3)
            {
                MyDBC MyDB = new MyDBC();
                string SQLStr = "update  orderdetails  set printtime = NULL   where OrderID= " + OrderID;
                MyDB.UpdateDB(MyDB.Mysqlconn, SQLStr);
                MyDB.Mysqlconn.Close();
                MyDB.Mysqlconn.Dispose();       
                MyDB = null;
            }
        }

        /// <summary>
        /// Tag 1 stamps scheduletime, formatted as a MySqlDateTime string, only on lines not yet
        /// finished, leaving sent lines alone. Tag 3 clears printtime on every line. Any other tag
        /// returns at once.
        /// </summary>
        private void setprinttime(int tag)
        {
            if (tag != 1 & tag != 3)
                return;
            for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
            {
                if (tag == 1)
                {
                    if (!CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]))
                    {
 
                        OrderDetailDataTable.Rows[i]["printtime"] = new MySql.Data.Types.MySqlDateTime(string.Format("{0:yyyy-MM-dd HH:mm:ss}", scheduletime));
                    }
                }
                if (tag == 3)
                {
                    OrderDetailDataTable.Rows[i]["printtime"] = DBNull.Value;
                }
            }
        }

        #endregion



        private void btExtMenu_Click(object sender, EventArgs e)
        {
            // The extended menu hides itself on the next timer tick; both the tick and the hide
            // button stop the timer so it does not fire again while the menu is closed.
            palExtMenu.Visible = true;
            timerHideExtMenu.Enabled = true;
        }

        private void timerHideExtMenu_Tick(object sender, EventArgs e)
        {
            palExtMenu.Visible = false;
            timerHideExtMenu.Enabled = false;
        }

        private void btExthide_Click(object sender, EventArgs e)
        {
            palExtMenu.Visible = false;
            timerHideExtMenu.Enabled = false;
        }




        /// <summary>
        /// In ESC mode the receipt is sent as text to the port of the printer row chosen by
        /// CNN.bagprinter. Otherwise a PrintDocument on the default printer calls
        /// PrintCashReturnReceipt_PrintPage to lay out the page.
        /// </summary>
        private void PrintCashReturnReceipt() //Pay with cash
        {
            if (CNN.boolConfig("ESCModePrinter"))
            {
                PrintCashReturnReceipt2b_PrintPage(CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"].ToString());
            }
            else
            {
                PrintDocument doc = new PrintDocument();
                doc.PrinterSettings.Collate = false;
                doc.DocumentName = "CashReturnReceipt";
                doc.PrintPage += new PrintPageEventHandler(this.PrintCashReturnReceipt_PrintPage);
                doc.Print();
            }
        }

        /// <summary>
        /// Builds the receipt as rows in a PrintModule table, from shop header, contact lines, time
        /// and order number to the return total and copy marker, then draws it within
        /// PrintAreaWidth. Optional header lines appear only when their value is non-empty or their
        /// flag is set.
        /// </summary>
        protected void PrintCashReturnReceipt_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            DataTable tb = Common.PrintModule.getTbPrint();
            Common.PrintModule.AddData(ref tb, " ", "GulimChe", 4);
            Common.PrintModule.AddData(ref tb, CNN.resname, "GulimChe", CNN.intConfig("TitleHeadFontSize"), 1, "center");
            if (CNN.resname2 != "")
                Common.PrintModule.AddData(ref tb, CNN.resname2, "GulimChe", CNN.intConfig("TitleHead2FontSize"), 1, "center");
            if (CNN.boolConfig("PrintTelAddrInPack"))
                Common.PrintModule.AddData(ref tb, CNN.AddressAndTelInfo, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");
            if (CNN.faxinfo != "")
                Common.PrintModule.AddData(ref tb, CNN.faxinfo, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");
            if (CNN.email != "")
                Common.PrintModule.AddData(ref tb, CNN.email, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");


            Common.PrintModule.AddData(ref tb, "-----------------------------------", "GulimChe", 10);
            Common.PrintModule.AddData(ref tb, " ", "GulimChe"); 
            Common.PrintModule.AddData(ref tb, MainLib.GetServerDateTime().ToString(), "GulimChe", 10, 0, "center");
            // The heading joins the order-type name, today's order number and "Cash Return".
            string strIDPeron = CNN.OrdertypeName(OrderType) + " # " + TodaysID + " Cash Return";
            Common.PrintModule.AddData(ref tb, strIDPeron, "GulimChe", CNN.intConfig("TitleHeadFontSize"), 0, 1);



            Common.PrintModule.AddData(ref tb, " ", "GulimChe");

            Common.PrintModule.AddData(ref tb, " ", "GulimChe");

            string dd = Common.Globals.StringFormat(CashReturnAmount, "0.00");
            // The label is padded to a width of 23 minus the amount's length. For "12.50" that is
            // 18, so label and amount come to 23 characters and amounts of any size end at the
            // same column.
            string inf = Common.Globals.rdstr("Return Total: ", 23 - dd.Length) + dd;

            Common.PrintModule.AddData(ref tb, inf, "GulimChe", CNN.intConfig("TitleHeadFontSize"), 0, 1);

            Common.PrintModule.AddData(ref tb, " ", "GulimChe");
            // A CashPrintCount of 1 marks the merchant copy; any other count prints the
            // customer-copy marker.
            if (CashPrintCount == 1)
            {
                //Preview Print "MERCHANT COPY"
                inf = "      ***  MERCHANT COPY  *** ";
            }
            else
            {
                inf = "      ***  customer  COPY  *** ";
            }
            Common.PrintModule.AddData(ref tb, inf, "GulimChe", 10);
            Common.PrintModule.AddData(ref tb, "-----------------------------------", "GulimChe", 10);
            // The configured footer text is printed only when it is not blank after trimming.
            inf = CNN.specialtext.Trim();
            if (inf.Length > 0)
                Common.PrintModule.AddData(ref tb, inf, "GulimChe", 10, 1, "center");

            Common.PrintModule.AddData(ref tb, ". . . . . . . .", "GulimChe", 12, 0, "center");
            Common.PrintModule.PrintData(sender, e, tb, CNN.intConfig("PrintAreaWidth"));
        }


        /// <summary>
        /// Builds the same rows as the page version but sends them to the printer port through
        /// CNN.PrintData. An empty or blank port prints nothing.
        /// </summary>
        protected void PrintCashReturnReceipt2b_PrintPage(string  PrinterPort)
        {
            if(PrinterPort.Trim().Length==0)
                return ;

            DataTable tb = Common.PrintModule.getTbPrint();
            Common.PrintModule.AddData(ref tb, " ", "GulimChe", 4);
            Common.PrintModule.AddData(ref tb, CNN.resname, "GulimChe", CNN.intConfig("TitleHeadFontSize"), 1, "center");
            if (CNN.resname2 != "")
                Common.PrintModule.AddData(ref tb, CNN.resname2, "GulimChe", CNN.intConfig("TitleHead2FontSize"), 1, "center");
            if (CNN.boolConfig("PrintTelAddrInPack"))
                Common.PrintModule.AddData(ref tb, CNN.AddressAndTelInfo, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");
            if (CNN.faxinfo != "")
                Common.PrintModule.AddData(ref tb, CNN.faxinfo, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");
            if (CNN.email != "")
                Common.PrintModule.AddData(ref tb, CNN.email, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");


            Common.PrintModule.AddData(ref tb, "-----------------------------------", "GulimChe", 10);
            Common.PrintModule.AddData(ref tb, " ", "GulimChe"); 
            Common.PrintModule.AddData(ref tb, MainLib.GetServerDateTime().ToString(), "GulimChe", 10, 0, "center");
            string strIDPeron = CNN.OrdertypeName(OrderType) + " # " + TodaysID + " Cash Return";
            Common.PrintModule.AddData(ref tb, strIDPeron, "GulimChe", CNN.intConfig("TitleHeadFontSize"), 0, 1);



            Common.PrintModule.AddData(ref tb, " ", "GulimChe");

            Common.PrintModule.AddData(ref tb, " ", "GulimChe");

            string dd = Common.Globals.StringFormat(CashReturnAmount, "0.00");
            string inf = Common.Globals.rdstr("Return Total: ", 23 - dd.Length) + dd;

            Common.PrintModule.AddData(ref tb, inf, "GulimChe", CNN.intConfig("TitleHeadFontSize"), 0, 1);

            Common.PrintModule.AddData(ref tb, " ", "GulimChe");
            if (CashPrintCount == 1)
            {
                //Preview Print "MERCHANT COPY"
                inf = "      ***  MERCHANT COPY  *** ";
            }
            else
            {
                inf = "      ***  customer  COPY  *** ";
            }
            Common.PrintModule.AddData(ref tb, inf, "GulimChe", 10);
            Common.PrintModule.AddData(ref tb, "-----------------------------------", "GulimChe", 10);
            inf = CNN.specialtext.Trim();
            if (inf.Length > 0)
                Common.PrintModule.AddData(ref tb, inf, "GulimChe", 10, 1, "center");

            Common.PrintModule.AddData(ref tb, ". . . . . . . .", "GulimChe", 12, 0, "center");
            CNN.PrintData(PrinterPort, tb);
        }



        /// <summary>
        /// Uses the same ESC-or-PrintDocument choice as the cash receipt, but with the term-credit
        /// page builders; the document name is the same as the cash receipt's.
        /// </summary>
        private void PrintTermCreditReturnReceipt()
        {
            if (CNN.boolConfig("ESCModePrinter"))
            {
                PrintTermCreditReturnReceipt2b_PrintPage(CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"].ToString());
            }
            else
            {
                PrintDocument doc = new PrintDocument();
                doc.PrinterSettings.Collate = false;
                doc.DocumentName = "CashReturnReceipt";
                doc.PrintPage += new PrintPageEventHandler(this.PrintTermCreditReturnReceipt_PrintPage);
                doc.Print();
            }
        }
    }
}
