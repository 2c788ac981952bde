/*
 * Handles the order screen's actions on selected order lines: making them free, discounting,
 * deleting and setting quantity. It also writes the order header to the database, prints checks
 * and runs the pay flow. SearchModifiedDish walks the clicked rows of OrderDetailDataTable and
 * hands each one to a modifier delegate. While doing so it refills mainItemArray and subItemArray,
 * which btnDelete_Click reads afterwards to find the following rows of each parent. Printing and
 * paying call OutputDB first, so the stored order row matches the in-memory table before
 * PrintImplement or frmCreditCardPayment reads it. The keypad buttons build a dish code in
 * Txtdishcode one character at a time.
 */
using System;
using System.Threading;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CommonBase;
namespace NorraRo
{
	/// <summary>
	/// Summary description for SetOrder.
	/// </summary>
	public partial class SetOrder : System.Windows.Forms.Form
	{
        /// <summary>
        /// Applies dg to every row whose clicked flag is set. Before each call it sorts the row by
        /// the flags from getDishName: hasSubItem without isMainItem goes to mainItemArray, and
        /// hasSubItem with isMainItem goes to subItemArray. Both lists are cleared on entry, so
        /// they describe only this pass.
        /// </summary>
        private void SearchModifiedDish(modifier dg)
        {
            int i;

            bool isMainItem = false;

            String DishID = "";
            String DishName = "";
            bool hasSubItem = false;
            int dishIndex = 0;
            mainItemArray.Clear();
            subItemArray.Clear();
            // The view is walked from the last row to the first, so a delegate that removes the
            // current row from the view leaves the lower indices still pointing at unvisited rows.
            for (i = OrderDetailDataTable.DefaultView.Count - 1; i >= 0; i--)
            {
                DataRowView myDataRowView = OrderDetailDataTable.DefaultView[i];
                if (Convert.ToBoolean(myDataRowView["clicked"]))//被选中的记录
                {
                    DishID = myDataRowView["DishID"].ToString();
                    // indexs is the row key that is recorded in the two lists and later compared
                    // by SelectSubItem and UpdateQtySubItem.
                    dishIndex = Convert.ToInt32(myDataRowView["indexs"]);
                    double  quan = Convert.ToDouble(myDataRowView["quantity"]);
                    if (CNN.getDishName(DishID, CNN.langstr, ref DishName, ref isMainItem,ref hasSubItem) )//菜名
                    {
                        // The else belongs to the inner if, so a row is recorded in a list only
                        // when hasSubItem is true.
                        if (hasSubItem)
                            if (!isMainItem)
                            {
                                mainItemArray.Add(dishIndex);
                            }
                            else
                            {
                                subItemArray.Add(dishIndex);
                            }
                    }

                    // The delegate runs for every clicked row, including rows whose name lookup
                    // failed or that went into neither list.
                    dg(myDataRowView); //调用委托add/minus/change/rmdish/free/lock
                }
            }
        }

        /// <summary>
        /// Sets clicked to b on the rows that follow the row keyed dishIndex, as long as they carry
        /// both isMainItem and hasSubItem. For example, if rows 6 and 7 are flagged that way and
        /// row 8 is not, a call with dishIndex 5 marks 6 and 7 and stops at 8. Rows with a key at
        /// or below dishIndex are passed over without stopping the scan.
        /// </summary>
        private void SelectSubItem(int dishIndex, bool b, bool isPrint)
        {
            bool isMainItem = false;

            string DishID = "";
            string DishName = "";
            bool hasSubItem = false;
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
            {
                DataRowView myDataRowView = OrderDetailDataTable.DefaultView[i];
                if (Convert.ToInt32(myDataRowView["indexs"]) > dishIndex)
                {

                    DishID = myDataRowView["DishID"].ToString();
                    if (CNN.getDishName(DishID, CNN.langstr, ref DishName, ref isMainItem, ref hasSubItem))//菜名
                    {
                        // The first later row that is not flagged as a child ends the group, so
                        // children must directly follow their parent in the view order.
                        if (isMainItem == false || hasSubItem == false)
                        {
                            break;
                        }
                        else
                        {
                            // When printing, children always follow the parent's state. Otherwise,
                            // rows already handled in the last SearchModifiedDish pass (those in
                            // subItemArray) are left as they are, so they are not handled twice.
                            if (isPrint)
                            {
                                myDataRowView["clicked"] = b;
                            }
                            else if (subItemArray.IndexOf(Convert.ToInt32(myDataRowView["indexs"])) == -1)
                            {
                                myDataRowView["clicked"] = b;
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Copies the quantity of the row keyed dishIndex onto the run of child-flagged rows after
        /// it, stopping at the first row that is not a child. qty starts at 0 and is only read when
        /// the parent row is passed, so the parent must come before its children in the view.
        /// </summary>
        private void UpdateQtySubItem(int dishIndex)
        {
            bool isMainItem = false;

            string DishID = "", DishName = "";
            bool hasSubItem = false;
            double qty = 0;
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
            {
                DataRowView myDataRowView = OrderDetailDataTable.DefaultView[i];

                if (Convert.ToInt32(myDataRowView["indexs"]) == dishIndex)
                {
                    qty = Convert.ToDouble(myDataRowView["quantity"]);
                }

                if (Convert.ToInt32(myDataRowView["indexs"]) > dishIndex)
                {
                    DishID = myDataRowView["DishID"].ToString();
                    if (CNN.getDishName(DishID, CNN.langstr, ref DishName, ref isMainItem, ref hasSubItem))//菜名
                    {
                        if (isMainItem == false || hasSubItem == false)
                        {
                            break;
                        }
                        else
                            myDataRowView["quantity"] = qty;
                    }
                }
            }

        }

        /// <summary>
        /// Toggles the free flag, so applying it twice to the same row restores the original state.
        /// </summary>
        private void FreeModifier(DataRowView myDataRowView)
        {
            bool b = CNN.GetBoolean(myDataRowView["freedish"]);
            myDataRowView["freedish"] = (!b);
        }
        /// <summary>
        /// Applies the discount held in dishDisc to the row's current price. The new price is (1 −
        /// DiscPC) × dishprice − DiscAmt, floored at 0. For example, price 10 with DiscPC 0.2 and
        /// DiscAmt 3 gives 8 − 3 = 5, and with DiscAmt 9 gives 0. Because the current price is
        /// used, a second application discounts an already reduced price.
        /// </summary>
        private void DishOffModifier(DataRowView myDataRowView)
        {
            double d0 = dishDisc.DiscPC;//菜品折扣
            double d1 = dishDisc.DiscAmt;
            // A zero percentage with a zero amount means "no discount". The row gets back the list
            // price for the current OrderType and loses its free flag. If GetDishps fails, the row
            // is left untouched.
            if (d0 == 0 && d1 == 0)
            {
                double dishprice = 0;
                int extraQtyFree = 0;
                bool extraIsPercentage = false;
                int extraQtyFreePaid = 0;
                bool extraFreePaidIsPercentage = false;
                bool extraFreePaidPer = false;
                string dishID = Convert.ToString(myDataRowView["dishID"]);
                if (GetDishps(dishID, OrderType, ref dishprice, ref extraQtyFree, ref extraIsPercentage, ref extraQtyFreePaid, ref extraFreePaidIsPercentage, ref extraFreePaidPer))
                {
                    myDataRowView["dishprice"] = dishprice;
                    myDataRowView["freedish"] = 0;
                }

                return;
            }

            double dal = (1.0 - d0) * Convert.ToDouble(myDataRowView["dishprice"]);
            if (dal < d1)
            {
                dal = 0;
            }
            else
            {
                dal -= d1;
            }
            myDataRowView["dishprice"] = dal;
        }
        //that deals with click on free offer button
        private void bnFreeDish_Click(object sender, EventArgs e)
        {
            // The first check is skipped once isLogin is true.
            if (GlobalConstants.blnNeedPasswordForOperation && !isLogin)
            {
                frmLogin login = new frmLogin();
                login.showLoginForm();
                isLogin = (login.role == 0);
                if (!isLogin)
                    return;
            }
            else if (IsAllOrderItemSent() && !GlobalConstants.blnNoNeedPasswordForDineIn)
            {
                frmLogin login = new frmLogin();
                login.showLoginForm();
                isLogin = (login.role == 0);
                if (!isLogin)
                    return;
            }

            // Only in this mode is a percentage or amount asked for. The values go into dishDisc,
            // where DishOffModifier reads them during the pass.
            if (CNN.IsSpecialVersion)
            {
                frmDishOff dishOffForm = new frmDishOff();
                dishOffForm.ShowDialog();
                if (dishOffForm.Status)
                {
                    dishDisc.IsDisc = true;
                    dishDisc.DiscPC = dishOffForm.DishOff;
                    dishDisc.DiscAmt = dishOffForm.DishOffAmt;
                    modifier dishOffDg;
                    // A percentage above 0.99 is treated as fully free: the free flag is toggled
                    // and the price is not changed.
                    if (dishOffForm.DishOff > 0.99)
                        dishOffDg = new modifier(FreeModifier);
                    else
                        dishOffDg = new modifier(DishOffModifier);
                    SearchModifiedDish(dishOffDg);
                    ClearFlag();
                    ResetShow();
                }
                dishOffForm.Dispose();
                return;
            }

            // Outside that mode the button only toggles the free flag on each selected row.
            modifier dg = new modifier(FreeModifier);
            SearchModifiedDish(dg);
            ClearFlag();
            ResetShow();
        }
        /// <summary>
        /// Deletes the selected rows in two passes. The first pass deletes them and records the
        /// parent rows in mainItemArray. SelectSubItem then marks each parent's following child
        /// rows, and the second pass deletes those. The void state in the database is then set from
        /// whether any row in the view is flagged deleted.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            modifier dg = new modifier(DeleteModifier);
            SearchModifiedDish(dg);
            ClearFlag();
            ResetShow();
            bnUp.Enabled = false;
            bndn.Enabled = false;

            if (mainItemArray.Count > 0)
            {
                // mainItemArray is read completely here, before the second SearchModifiedDish call
                // clears it.
                for (int i = 0; i <= mainItemArray.Count - 1; i++)
                {
                    SelectSubItem(Convert.ToInt32(mainItemArray[i]), true, false);
                }
                modifier dg2 = new modifier(DeleteModifier);
                SearchModifiedDish(dg2);
                ClearFlag();
                ResetShow();
            }
          

            // Any row in the view flagged deleted marks the whole order void in the database; none
            // clears the mark.
            if (IfNeedVoid() == true)
                SetVoid();
            else
                SetNotVoid();

            CNN.DeleteAllFlag = false;

            bnUp.Enabled = false;
            bndn.Enabled = false;

            comboIndex = 0;
            ProcessDetail();
            ShowList();


        }
        /// <summary>
        /// Sets OrderIsVoid true for the current OrderID. It opens its own connection for the
        /// single statement and closes it afterwards.
        /// </summary>
        private void SetVoid()
        {
            {
                dbupdateflag = true;
                {
                    string UpdateStr = "update orders set OrderIsVoid = true where OrderID = " + OrderID;
                    {
                        IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
                        GlobalLib.UpdateDB(conn, UpdateStr, null);
                        conn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Counterpart of SetVoid that writes false to the same column.
        /// </summary>
        private void SetNotVoid()
        {
            {
                dbupdateflag = true;
                {
                    string UpdateStr = "update orders set OrderIsVoid = false where OrderID = " + OrderID;
                    {
                        IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
                        GlobalLib.UpdateDB(conn, UpdateStr, null);
                        conn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Send-all button. The form may be hidden first when the check is set to return to the
        /// main screen. rmprinttime is applied to each selected row before sendAllDishesToKitchen
        /// runs.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            if (CNN.PrintCheckReturnToMain)
            {
                this.Visible = false;
                this.Hide();
            }
            GlobalFunctions.WriteClickLog("SetOrder-> Sendall begin");
            modifier dg = new modifier(rmprinttime);
            SearchModifiedDish(dg);
            sendAllDishesToKitchen();
            GlobalFunctions.WriteClickLog("SetOrder-> Sendall end");
            if (CNN.customerdisplayType == 2)
            {
                CNN.CustomerDisplayLED2("", "0");
            }
        }
        /// <summary>
        /// Print-check button. Each row flagged hasSubItem without isMainItem passes its own
        /// clicked state to its following children (isPrint true ignores subItemArray), so a parent
        /// and its children are printed or left out together.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            int i;
            bool isMainItem = false;
            string DishID = "", DishName = "";
            bool hasSubItem = false;
            int dishIndex = 0;
            bool clicked = false;
            for (i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)//返回OrderDetailTable总行数
            {
                DataRowView myDataRowView = OrderDetailDataTable.DefaultView[i];

                DishID = myDataRowView["DishID"].ToString();
                dishIndex = Convert.ToInt32(myDataRowView["indexs"]);
                clicked = Convert.ToBoolean(myDataRowView["clicked"]);
                if (CNN.getDishName(DishID, CNN.langstr, ref DishName, ref isMainItem, ref hasSubItem))//菜名
                {
                    if (!isMainItem)
                    {
                        if (hasSubItem)
                        {
                            SelectSubItem(dishIndex, clicked, true);
                        }
                    }
                }
            }
            // Saving and printing happen only when the view has at least one row.
            if (OrderDetailDataTable.DefaultView.Count > 0)
            {
                bnSAll_Click(null, null, false, true);
                OutputDB();
                PrintDoc(false);
            }
        }

        /// <summary>
        /// Starts a worker thread that only marshals PrintDoc(true) back to the UI thread through
        /// Invoke. The caller returns at once, while the printing itself still runs on the UI
        /// thread and the worker waits for it.
        /// </summary>
        public void PrintDoc2()
        {
            Thread thr = new Thread(new ThreadStart(PrintDoc2Thread));
            thr.Start();
        }

        public void PrintDoc2Thread()
        {
            this.Invoke(new MethodInvoker(delegate { PrintDoc(true); }));
        }

        public void PrintDoc3Thread()
        {
            PrintDoc(false);
        }

        /// <summary>
        /// Prints the clicked rows of the whole table, not the view. When print sequencing is on
        /// and available, updatePrintSeqInformation runs first and the rows are sorted by printseq
        /// and then indexs. After printing, those rows are marked finished and sent.
        /// </summary>
        public void PrintDoc(bool orderPaid)
        {
            DataRow[] selectedArray;

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                updatePrintSeqInformation();
                selectedArray = OrderDetailDataTable.Select("clicked ", "printseq,indexs");
            }
            else
            {
                selectedArray = OrderDetailDataTable.Select("clicked ");
            }

            // PrintImplement takes the first row of CNN.ordertable as the order header, so that
            // table must already hold this order.
            PrintImplement pi = new PrintImplement(selectedArray, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID, cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, orderPaid);
            pi.discountPercentage = discountPercentage;
            pi.discountPercentage2 = discountPercentage2;
            pi.CouponList = CouponList;

            pi.prDoc();

            isOrderPrinted = true;
            ClearFlag();
            // selectedArray was built before ClearFlag ran, so this loop marks exactly the rows
            // that were printed.
            for (int i = 0; i < selectedArray.Length; i++)
            {
                selectedArray[i]["finished"] = true;
                selectedArray[i]["issendall"] = true;
            }
            ShowList();
        }

        /// <summary>
        /// Same row choice and sort as PrintDoc, taken from the table that is passed in and without
        /// refreshing the print sequence first.
        /// </summary>
        public System.Data.DataRow[] GetPrintOrderDetail(System.Data.DataTable OrderDetailDataTable)
        {
            DataRow[] selectedArray;
            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                selectedArray = OrderDetailDataTable.Select("clicked ", "printseq,indexs");
            }
            else
            {
                selectedArray = OrderDetailDataTable.Select("clicked ");
                
            }
            return selectedArray;
        }

        
        /// <summary>
        /// Takes an object so it can serve as a parameterized thread start; the argument must be a
        /// PrintData. Unlike PrintDoc, it only prints: no rows are marked and the list is not
        /// refreshed.
        /// </summary>
        protected void PrintDocThread(object printData)
        {
            PrintData pData = (PrintData)printData;
            bool orderPaid = pData.IsOrderPaid;


            DataRow[] selectedArray = GetPrintOrderDetail(pData.printDataTable);

            // Automatic party tip applies only when all the host and party options are on,
            // OrderType is 1 and the guest count reaches the configured number. The rate is held
            // as a percent, so a tiprate of 0.15 gives _Tip = 15.
            if (CNN.IfNeedHostFunction && CNN.DineInPartyFunction && CNN.DineInPartyAutoTip && GuestNumber >= CNN.DineInPartyNumberOfPeople && OrderType == 1)
            {
                _Tip = Convert.ToDouble(CNN.tiprate * 100.0);
                // The control's text is set on the UI thread; a form already closed is skipped.
                try
                {
                    txtTipRate.BeginInvoke(new MethodInvoker(delegate { txtTipRate.Text = _Tip.ToString(); }));
                }
                catch (InvalidOperationException)
                {
                }

            }

            PrintImplement pi = new PrintImplement(selectedArray, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID, cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, orderPaid);
            pi.discountPercentage = discountPercentage;
            pi.discountPercentage2 = discountPercentage2;
            pi.CouponList = CouponList;

            pi.prDoc();
        }

        /// <summary>
        /// Used in the pay paths after OutputDB and before the payment form opens. It ends by
        /// running ClearFlag and redrawing the list.
        /// </summary>
        public void SetSingleOrder()
        {
            OrderDetailDataTable.Select("clicked OR deleted<>'0'");
            ClearFlag();
            ShowList();
        }
        /// <summary>
        /// Map printing runs only when automatic map printing is enabled and OrderType is 0.
        /// </summary>
        public void PrintMap()
        {
            //如果自动打印地图->true
            //订单属性->送货订单
            if (CNN.automapprinting && OrderType == 0)
            {
                // Phone, street and city must be present; the zip code may be empty.
                if (cphone == string.Empty || caddr == string.Empty || ccity == string.Empty)
                {
                    MessageBox.Show("Phone, Street, City cannot be empty! Please reorder");
                    return;
                }

                // Any failure while showing or printing the map ends in the same single message,
                // and the method returns normally.
                try
                {
                    string t = caddr + "," + ccity + "," + czip;
                    ShowMap sm = new ShowMap(caddr, ccity, czip, "test", cname, cphone);
                    sm.ShowDialog();
                    MessageBox.Show("Address info: " + t + " " + cname + " " + cphone);
                    sm.Hide();
                    sm.printMapOnly();
                    sm.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show("Mappoint Error: check address");
                }
            }
        }
        

        /// <summary>
        /// 判断订单是否全部制作完成
        /// </summary>
        /// <returns></returns>
        public bool IfFinished()//订单中菜是否全部已制作完成
        {
            // An empty view counts as finished, since the loop never runs.
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
            {
                if (CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["finished"]) == false)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 判断是否有菜品被删除
        /// </summary>
        /// <returns></returns>
        public bool IfNeedVoid()
        {
            // A single deleted row is enough to return true; an empty view returns false.
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
            {
                if (CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["deleted"]) == true)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Copies the form's totals into the in-memory order row, replacing a NaN tax with 0 and
        /// marking the row locked. AcceptChanges then clears the row's pending-change state. _Tip
        /// is read back from tipratebeforepay, so a tip rate stored before payment replaces the
        /// form's value.
        /// </summary>
        private void UpdateOrderRow()
        {
            //order row
            DataRow OrderRow = CNN.ordertable.Rows[0];
            OrderRow["Subtotal"] = PayableSum;
            OrderRow["numPerson"] = GuestNumber;
            OrderRow["finished"] = IfFinished();
            OrderRow["Discount"] = Discount;
            if (Double.IsNaN(PayableTax))
            {
                PayableTax = 0;
            }
            OrderRow["Tax"] = PayableTax;
            // taxable is stored as the opposite of the checkbox state.
            OrderRow["taxable"] = (!chktaxable.Checked);//Taxable属性
            OrderRow["locked"] = true;
            OrderRow["CustomerID"] = cid;
            OrderRow["dcharge"] = dcharge;
            OrderRow["Gratuity"] = dGratuity;
            OrderRow["discount"] = Discount;
            _Tip = Convert.ToDouble(OrderRow["tipratebeforepay"]);//如果直接Order打印（不保存订单，先打印）
            OrderRow.AcceptChanges();
        }
        /// <summary>
        /// Writes the order to the database through conn. An empty view deletes the order, either
        /// when no order row is loaded or when the loaded row is not finished. Otherwise it reloads
        /// the special details, updates and reloads the order row, and runs one update on the
        /// orders table. Each step has its own catch with a message, so a failed step does not stop
        /// the later ones. Anything else is written to the debug log.
        /// </summary>
        internal void OutputDB(IDbConnection conn)
        {
            dbupdateflag = true;
            try
            {
                if (OrderDetailDataTable.DefaultView.Count == 0)//delete
                {
                    if (CNN.ordertable.Rows.Count == 0)
                    {
                        CNN.deleteorder(ref conn, OrderID);
                    }
                    else if (!CNN.GetBoolean(CNN.ordertable.Rows.Find(OrderID)["finished"]))
                        CNN.deleteorder(ref conn, OrderID);
                }
                else//update
                {

                    string CmdStr = "select sd.*, '" + GlobalFunctions.GuidAvoidCache() + "' " +
                        "from specialdetails sd where oid=" + OrderID;
                    try
                    {
                        GlobalLib.dbfill(conn, CmdStr, SpecialDetailTable);
                    }
                    catch
                    {
                        MessageBox.Show("Fill SpecialDetail Eror");
                    }
                    try
                    {
                        // UpdateOrderRow runs before the order table is refilled, so its values
                        // and _Tip are taken from the form before the reload.
                        UpdateOrderRow();
                    }
                    catch { MessageBox.Show("Update OrderRow nErorr..."); }

                    CNN.ordertable.AcceptChanges();
                    CmdStr = "select ord.*, '" + GlobalFunctions.GuidAvoidCache() + "' " + "from orders ord where OrderID=" + OrderID;
                    try
                    {
                        GlobalLib.dbfill(conn, CmdStr, CNN.ordertable);
                    }
                    catch
                    {
                        MessageBox.Show("Fill Order Error...");
                    }
                    // Only the customer name goes in as a parameter. The numbers are put into the
                    // text with ToString, using the invariant culture.
                    string orderUpdStr = "update orders set CustomerID=" + cid.ToString() + ", custname=@custname  " +
                        ",Subtotal=" + PayableSum.ToString(CultureInfo.InvariantCulture) + ", Tax=" + PayableTax.ToString(CultureInfo.InvariantCulture) + ", numPerson=" + GuestNumber + ", finished=" + IfFinished().ToString() + ", Discount=" + Discount.ToString(CultureInfo.InvariantCulture) + ", dcharge=" + dcharge.ToString(CultureInfo.InvariantCulture) + " where OrderID= " + OrderID;

                    try
                    {
                        IDbCommand cmd = conn.CreateCommand();
                        cmd.CommandText = orderUpdStr;
                        IDbDataParameter nameParam = cmd.CreateParameter();
                        nameParam.ParameterName = "@custname";
                        nameParam.Value = cname ?? "";
                        cmd.Parameters.Add(nameParam);
                        // The connection is opened only if it is not already open, so a connection
                        // passed in open is reused as it is.
                        if (conn.State != ConnectionState.Open)
                            conn.Open();
                        cmd.ExecuteNonQuery();
                    }
                    catch
                    { MessageBox.Show("Update Order Error..."); }

                }
            }
            catch (Exception ex)

            {
                GlobalFunctions.WriteDebugLog(ex.ToString());
            }
        }
        /// <summary>
        /// Convenience overload that creates a connection for one save and closes it. Exceptions
        /// inside the save are caught by the overload it calls.
        /// </summary>
        internal void OutputDB()
        {
            IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
            OutputDB(conn);
            conn.Close();
        }

        /// <summary>
        /// Releases the lock for the given order. The form's own OrderID is then set to -1, so the
        /// form no longer refers to an order.
        /// </summary>
        private void UnLockRow(int OrderID)
        {
            GlobalFunctions.UnLockOrder(OrderID, this);
            this.OrderID = -1;
        }
        
        /// <summary>
        /// The pay button is disabled on entry and enabled again on each path that returns to
        /// the form.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            btnPay.Enabled = false;
            // payFl means the order was already paid, and paying again is refused.
            if (payFl == true)
            {
                MessageBox.Show("This order has been paid!", "Warning", MessageBoxButtons.OK);
                btnPay.Enabled = true;
                return;
            }

            GlobalFunctions.WriteClickLog("SetOrder-> Pay begin");
            // Counts all table rows, including any the view filters out, unlike the view-based
            // checks elsewhere.
            if (OrderDetailDataTable.Rows.Count == 0)
            {
                string message = "";
                if (CNN.langstr == "en-US")
                    message = "No dishes are ordered!";
                else
                    message = "没有订单!";
                frmConfirm fc = new frmConfirm();
                fc.Label1.Text = message;
                fc.Text = "Warning!";
                fc.Button1.Enabled = true;//对话框btnyes
                fc.Button1.Text = "Close";
                fc.Button1.Left = 152;
                fc.Button2.Enabled = false;//对话框btnno
                fc.Button2.Visible = false;
                fc.ShowDialog();
                GlobalFunctions.WriteClickLog("SetOrder-> Pay end without dishes.");
                btnPay.Enabled = true;
                fc.Dispose();
                return;
            }
            double lastTipValue = 0;
            bool tipMethod = true; //默认为true
            // In the CUST edition, payment goes only by card. The user must confirm the amount,
            // the order is sent and saved, and the card payment runs without a visible payment
            // dialog.
            if (CNN.sAppEdition == "CUST")
            {

                if ((CNN.creditcardpayment == false) || GlobalConstants.blnTerminalPay)
                {
                    MessageBox.Show("Sorry, we don't accept CreditCard payment,\r\nplease click ''Print Check'' and bring the printed ticket to cashier and pay by cash!", "Warning", MessageBoxButtons.OK);
                    btnPay.Enabled = true;
                    return;
                }
                string strMsg = "Proceed to pay the amount" + CNN.rdm(lamount) + " by credit card?";
                if (MessageBox.Show(strMsg, "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    MessageBox.Show("OK, you can pay by cash too.\r\nPlease click ''Print Check'' and bring the printed ticket to cashier!", "Info", MessageBoxButtons.OK);
                    btnPay.Enabled = true;
                    return;
                }
                bnSAll_Click(null, null, true, false);

                OutputDB();
                SetSingleOrder();
                frmCreditCardPayment frmPaymentObj = new frmCreditCardPayment(OrderID, _Tip, this);//STAGE 1
                frmPaymentObj.load_form();
                bool blnPayment = frmPaymentObj.makeCreditCardPayment();
                // The payment form reports the tip as a fraction, so 0.15 becomes 15 here.
                lastTipValue = frmPaymentObj._TipRate * 100;
                tipMethod = frmPaymentObj.TipMethodPercent;
                frmPaymentObj.Close();
                frmPaymentObj.Dispose();
                // A zero tip, or one equal to the current tip, keeps the stored gratuity.
                // Otherwise the gratuity is recomputed. For example, with _Tip 15, PayableSum 40,
                // dcharge 5 and tax 3.2, the percent method gives 0.15 × 45 = 6.75 and the other
                // method gives 0.15 × 48.2 = 7.23.
                if (lastTipValue > 0 && lastTipValue != _Tip)
                {
                    _Tip = lastTipValue;
                    if (tipMethod == true)
                    {
                        dGratuity = ((_Tip / 100) * (PayableSum + dcharge));
                    }
                    else
                    {
                        dGratuity = ((_Tip / 100) * (PayableSum + PayableTax + dcharge));
                    }
                }
                // A successful payment closes the order form. On failure the user either cancels
                // (close) or stays, with the payment list refreshed and the button enabled again.
                if (blnPayment)
                {
                    this.Close();
                }
                else
                {
                    if (MessageBox.Show("Your payment transaction failed, do you want to cancel the order?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.Close();
                    }
                    else
                    {
                        refreshPnlist();
                        btnPay.Enabled = true;
                    }
                }
                
            }
            else //not customer
            {

                // Unsent items trigger a warning when it is enabled. If sending before closing is
                // required, the click ends silently instead.
                if (CNN.bPayWarning && (!IsAllOrderItemSent()))
                {
                    if (CNN.bSendOrderBeforeClose == true)
                    {
                        btnPay.Enabled = true;
                        return;
                    }
                    string message = "";
                    if (CNN.langstr == "en-US")
                        message = "Please make sure the customer is ready to pay the amount!";
                    else
                        message = "Please make sure the custom is ready to pay the amount!";
                    frmConfirm fc = new frmConfirm();
                    fc.Label1.Text = message;
                    fc.Text = "Warning!";
                    fc.ShowDialog();
                    if (!fc.IsSelectConfim())
                    {
                        fc.Dispose();
                        btnPay.Enabled = true;
                        return;
                    }
                    fc.Dispose();
                }
                // An order that is both paid and void stops here.
                if ((IsOrderPaid(OrderID) && IsVoidOrder(OrderID)))//已经付费且已经执行过void,则不再往下执行
                {
                    MessageBox.Show("This order has been paid!", "Warning", MessageBoxButtons.OK);
                    btnPay.Enabled = true;
                    return;
                }

                // Whether a package print is wanted depends on whether any item is still unsent at
                // this point. The global flag is reset to true at the end of the normal path.
                if (!IsAllOrderItemSent())
                {
                    ClearFlag();
                    IsDirectPayWithoutPrintingPackage = CNN.IsDirectPayWithoutPrintingPackage;
                    GlobalConstants.bPrintPackage =true;
                }
                else
                {
                    GlobalConstants.bPrintPackage = false;
                }

                
                bnSAll_Click(null, null, IsAllOrderItemSent(), false);

                OutputDB();
                SetSingleOrder();

                if(CNN.customerdisplayType == 2)
                {
                    CNN.CustomerDisplayLED2("", "0");
                }else if(CNN.customerdisplayType == 1)
                {
                    CNN.CustomerDisplayLED1("", "0");
                }
                
                frmCreditCardPayment frmPaymentObj = new frmCreditCardPayment(OrderID, _Tip, this);
                // IsAllOrderItemSent is evaluated again here, after sending and saving, so the
                // print, reprint and split buttons are disabled only if items are still unsent at
                // this point.
                if (!IsAllOrderItemSent())
                {
                    frmPaymentObj.bnPrint.Enabled = false;
                    frmPaymentObj.bnpr.Enabled = false;
                    frmPaymentObj.bnsplit.Enabled = false;
                }
                GlobalConstants.strCustomerName = "";
                frmPaymentObj.ShowDialog();
                lastTipValue = frmPaymentObj._TipRate * 100;
                tipMethod = frmPaymentObj.TipMethodPercent;
                frmPaymentObj.Close();
                frmPaymentObj.Dispose();

                // Same gratuity recomputation as in the CUST path, using the tip the payment
                // dialog returned.
                if (lastTipValue > 0 && lastTipValue != _Tip)
                {
                    _Tip = lastTipValue;
                    if (tipMethod == true)
                    {
                        dGratuity = ((_Tip / 100) * (PayableSum + dcharge));
                    }
                    else
                    {
                        dGratuity = ((_Tip / 100) * (PayableSum + PayableTax + dcharge));
                    }
                }

                // The button is enabled again before the close handler runs, because this path
                // returns through the close handler rather than straight to the form.
                btnPay.Enabled = true;
                this.btnclose_Click(null, null);

                //pay close后跳转SalesOrder
                if (CNN.defaultloadpage == 3)
                {
                    SetOrder F = SetOrder.GetInstance(0, 2, 0, 0);
                    F.ShowDialog();
                    F.Dispose();
                }
                GlobalConstants.bPrintPackage = true;
            }
            GlobalFunctions.WriteClickLog("SetOrder-> Pay end");
        }

        /// <summary>
        /// Sends and saves the order, prints labels when enabled (only for a saved order whose
        /// OrderType is not 1), then prints the check. LabelOrderDetail gets a separate copy of the
        /// table's structure and data, so later edits to the order do not change the label data.
        /// </summary>
        public void PrintPaidOrder(bool isOrderPaid)
        {
            bnSAll_Click(null, null, true, true, 2);
            OutputDB();
            if (CNN.IsPrintLabel && OrderID > 0 && OrderType != 1)
            {
                LabelOrderDetail = OrderDetailDataTable.Copy();
                printLabel(OrderID);
            }

            PrintDoc(isOrderPaid);
        }

        
        
        /// <summary>
        /// Each click adds one guest, with no upper limit.
        /// </summary>
        private void bnpl_Click(object sender, EventArgs e)
        {
            GuestNumber = GuestNumber + 1;
            txtnumP.Text = GuestNumber.ToString();
        }

        private void bnsu_Click(object sender, EventArgs e)
        {
            // The guest count never drops below 1.
            if (GuestNumber > 1)
            {
                GuestNumber = GuestNumber - 1;
                txtnumP.Text = GuestNumber.ToString();
            }
        }

        /// <summary>
        /// Clicking the count field resets it to 1.
        /// </summary>
        private void txtnumP_Click(object sender, EventArgs e)
        {
            GuestNumber = 1;
            txtnumP.Text = GuestNumber.ToString();
        }
        /// <summary>
        /// Opens the special editor for the selected dishes. If it returns with exstatus set, the
        /// specials are processed and each dish's fee is recomputed and summed. The selection given
        /// in newclickedlist is then restored, and the result is shown on the customer display.
        /// Display types 1 and 2 show the summary text; any other type also shows the summed fee.
        /// </summary>
        private void EditSpecial(ArrayList newclickedlist)//See Special
        {
            ArrayList dishindexlist = GetDishIndexID(false);
            int item_count = dishindexlist.Count;
            if (item_count > 0)
            {
                frmspobj.getload(dishindexlist, ref SpecialDetailTable);
                if (frmspobj.exstatus)
                {
                    ProcessSpecial();
                    double fee = 0;
                    double amtforcurrentspecial = 0;
                    foreach (int dishIndex in (ArrayList)dishindexlist)
                    {
                        // fee is reset for each dish because RecaculateFee receives it by
                        // reference. Resetting keeps one dish's fee from carrying into the next.
                        fee = 0;
                        RecaculateFee(dishIndex, ref fee);
                        amtforcurrentspecial += fee;
                    }

                    setflag(newclickedlist);
                    ShowList();
                    if (CNN.CustDispWhenOrder)
                    {
                        if (CNN.customerdisplayType == 2)
                        {
                            
                            CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                        }
                        else if (CNN.customerdisplayType == 1)
                        {
                            CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                        }
                        else {
                            CNN.customerdisplay(amtforcurrentspecial, lbconclusion.Text, "Special Fee");
                        }
                    }

                } 
            }
        }

        /// <summary>
        /// Stores the selected dish indexes in the dishindexlist field, then shows the special
        /// panel at its current filter and page numbers. Nothing opens when no dish is selected.
        /// </summary>
        private void bnspecial_Click(object sender, EventArgs e)
        {
            dishindexlist = GetDishIndexID(false);
            int item_count = dishindexlist.Count;
            if (item_count > 0)
            {
                showspecial(filter, SpMenuPageNum);//showspecial
                showspecialcat(SpCatPageNum);//showcatten
                loadMethod();
                plSpecialEdit.BringToFront();
                plSpecialEdit.Visible = true;
            }
        }

        /// <summary>
        /// Each keypad button appends one character to the dish code text.
        /// </summary>
        private void btn0_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "0";
        }

        private void btn1_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "1";
        }

        private void btn2_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "2";
        }

        private void btn3_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "3";
        }

        private void btn4_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "4";
        }

        private void btn5_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "5";
        }

        private void btn6_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "6";
        }

        private void btn7_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "7";
        }

        private void btn8_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "8";
        }

        private void btn9_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "9";
        }

        /// <summary>
        /// Letter keys append lowercase characters; btnE appends h and btnF appends l.
        /// </summary>
        private void btnA_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "a";
        }

        private void btnB_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "b";
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "c";
        }

        private void btnD_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "d";
        }

        private void btnE_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "h";
        }

        private void btnF_Click(object sender, EventArgs e)
        {
            Txtdishcode.Text = Txtdishcode.Text + "l";
        }

        private void bnClear_Click(object sender, EventArgs e)
        {
            Txtdishcode.Clear();
        }

        /// <summary>
        /// The category page is reset to 1 so the new section's categories are shown from their
        /// first page.
        /// </summary>
        private void SetSection(int section)
        {
            catpagenum = 1;
            sectionid = section;
            ShowMenuCategory(sectionid);
        }



        /// <summary>
        /// Raises the quantity of an unfinished row, and leaves finished rows unchanged. For a
        /// scale item the weight read from the scale is added; otherwise 1 is added, so a quantity
        /// of 2 becomes 3.
        /// </summary>
        private void AddModifier(DataRowView myDataRowView)
        {
            string DishID = "";
            if (CNN.GetBoolean(myDataRowView["finished"]) == false)
            {
                DishID = myDataRowView["DishID"].ToString();
                string dishdescription = CNN.get_DishDesc(DishID);
                if (CNN.IsScaleItem(dishdescription))
                {
                    double scalequantity = 0;
                    CNN.GetScaleWeight(iScaleInterval);

                    scalequantity = CNN.DScaleWeight;
                    myDataRowView["quantity"] = Convert.ToDouble(myDataRowView["quantity"]) + scalequantity;
                }
                else
                    myDataRowView["quantity"] = Convert.ToDouble(myDataRowView["quantity"]) + 1;

            }
        }
        /// <summary>
        /// Sets the selected row's quantity to the setquan field. Child rows (flagged hasSubItem
        /// and isMainItem) and finished rows are left unchanged. A value of zero or less deletes
        /// the row, but a parent row (hasSubItem without isMainItem) is never deleted this way.
        /// </summary>
        private void setmodifier(DataRowView myDataRowView)
        {
            bool isMainItem = false;
            string DishID = "", DishName = "";
            bool hasSubItem = false;
            int dishIndex = 0;
            DishID = myDataRowView["DishID"].ToString();
            dishIndex = Convert.ToInt32(myDataRowView["indexs"]);
            if (CNN.getDishName(DishID, CNN.langstr, ref DishName, ref isMainItem, ref hasSubItem))//菜名
            {
                // The empty else belongs to the inner if, so only child rows return here.
                if (hasSubItem)
                    if (isMainItem)
                        return;
                    else { }
            }

            if (CNN.GetBoolean(myDataRowView["finished"]) == false)
            {
                if (setquan <= 0)
                {
                    if (!isMainItem)
                    {
                        if (hasSubItem)
                            return;
                    }

                    DeleteModifier(myDataRowView);

                }
                else
                {
                    double originalQty = Convert.ToDouble(myDataRowView["quantity"]);
                    // Lowering the quantity of a locked dish on a row that was already saved is
                    // refused when the stored quantity exceeds setquan. For example, a saved
                    // quantity of 3 with setquan 2 is kept, while setquan 4 is applied.
                    if (setquan < originalQty)
                    {
                        if (CheckLock(DishID))
                            if (myDataRowView.Row.RowState != DataRowState.Added)
                                if (Convert.ToDouble(OrderDetailDataTable.Rows.Find(dishIndex)["quantity"]) > setquan)
                                    return;
                    }

                    myDataRowView["quantity"] = setquan;
                }
            }
        }
        /// <summary>
        /// Print-check button. With a password required, the check is printed only after a login
        /// with role 0. When the check is set to return to the main screen, it is printed and the
        /// form closed only if the order has rows. Otherwise it is printed directly.
        /// </summary>
        private void bnAdd_Click(object sender, EventArgs e)
        {
            if (CNN.PrintCheckNeedPassword)
            {
                frmLogin login = new frmLogin();
                login.ShowDialog();
                isLogin = (login.role == 0);
                login.Dispose();
            }
            // PrintCheckTag is set before any of the branches, including the one that ends without
            // printing.
            CNN.PrintCheckTag = true;
            if (CNN.PrintCheckNeedPassword)
            {
                if (isLogin)
                    PrinkOk();
            }
            else if (CNN.PrintCheckReturnToMain)
            {
                if (OrderDetailDataTable.DefaultView.Count > 0)
                {
                    PrinkOk();
                    Close();
                }
                else
                {
                    MessageBox.Show("No Order!", "Warning", MessageBoxButtons.OK);
                }
            }
            else
            {
                PrinkOk();
            }
        }
    }
}
