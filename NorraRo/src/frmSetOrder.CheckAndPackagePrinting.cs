/*
 * Picks the order lines to print and gives each one a kitchen print order taken from the menu
 * database. It then sends tickets, checks and credit receipts to one of three printer classes
 * chosen by configuration. Each print entry point reads the paid flag from the first order row and
 * refreshes printseq when both print-sequence flags are on. It then copies OrderDetailDataTable
 * into a PrintData and hands that to a worker, which builds the printer object. Form fields such
 * as OnlyPrintCheck, paymenttype, EditDirectPay and _Tip steer what the workers print, and each
 * worker marks lines finished only after its printing calls.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace NorraRo
{
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
        #region 打印菜单 getPrintOrderDetail

        //获取需要打印的数据
        public DataRow [] GetPrintOrderDetail()
        {
            //删除的信息可以选择是否传到厨房
            String where = " and finished = 0";
            // By default only rows with finished = 0 are returned. With
            // PrintVoidInformationToKitchen on, rows that are both finished and deleted are added
            // as well, so voided items reach the kitchen again.
            if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                where = "  and (finished = 0 or (finished =1 and deleted=1)) ";
            DataRow[] rows;

            // Sorting by printseq relies on updatePrintSeqInformation having filled that column,
            // which the print entry points do under the same two flags. Rows with equal printseq
            // are ordered by indexs.
            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                // The leading " true " lets the where fragment begin with "and" in both of its
                // forms.
                rows = OrderDetailDataTable.Select(" true " + where, "printseq,indexs");
            }
            else
            {
                // Without both flags, DataTable.Select returns the matching rows in the table's
                // default order.
                rows = OrderDetailDataTable.Select(" true " + where);
            }
            // The returned rows belong to OrderDetailDataTable itself, so writing to them changes
            // the form's table.
            return rows;
        }

        //更新添加的商品的打印顺序
        private void updatePrintSeqInformation()
        {
            // Gives every order line a printseq equal to its category printseq plus its dish
            // printseq, read from the top ancestor of the dish up to two parent levels. A combo
            // title's value is also copied onto the item rows that follow it. The method uses its
            // own MyDBC and closes that connection at the end.
            MyDBC mydbc = new MyDBC();
            DataTable dt = new DataTable();

            //先将为空的父节点转为0
            String sql = "update submenu set parentid='0' where parentid=''";
            // Empty parentid values become '0' in the database, so top-level dishes all compare
            // equal to "0" in the loop below.
            mydbc.UpdateDB(mydbc.Mysqlconn, sql);

            //将类别打印顺序中为空的值置为0
            sql = "update menucatagory set printseq=0 where printseq is null";
            // In SQL a null category printseq would make the sum in the query below null; setting
            // it to 0 keeps the sum numeric.
            mydbc.UpdateDB(mydbc.Mysqlconn, sql);

            //选出菜项父ID，和打印顺序，需要考虑菜单大类的打印顺序和菜项小类的打印顺序的和
            String strSql =
                "select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq as printseq from submenu  sm, menucatagory  mc where "+
                "  sm.MenuCatagoryID = mc.MenuCatagoryID and sm.submenuid not like 'XXXSP%' "+
                " union "+
                "select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq as printseq from submenu  sm, submenu  sm2,menucatagory mc where "+
                " sm.MenuCatagoryID = mc.MenuCatagoryID and sm.parentid = 0 and sm2.parentid = sm.submenuid and sm2.parentid != 0  and sm.submenuid not like 'XXXSP%'  "+
                " union "+
                "select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq as printseq from submenu  sm, submenu  sm2, submenu  sm3, menucatagory  mc where "+
                " sm.MenuCatagoryID = mc.MenuCatagoryID and sm.parentid = 0 and sm2.parentid = sm.submenuid and sm2.parentid = 0 and sm3.parentid =  sm2.submenuid and sm3.parentid !=0  and sm.submenuid not like 'XXXSP%' ";
            
            // The query returns submenuid, parentid, and category printseq plus dishprintseq.
            // Submenu ids matching the 'XXXSP%' pattern are left out, so such dishes get printseq
            // 0 below. The second and third selects return rows of the same shape from the same
            // tables, and UNION drops repeated rows.
            mydbc.TableFill(mydbc.Mysqlconn, strSql, ref dt);

            // Rows.Find below needs a primary key. Setting it throws if a submenuid still appears
            // more than once in the result.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["submenuid"] };
            DataRow temprow,temprow1;
            String dishID,parentid;
            // Set by isComboDishTitle to the number of rows that follow a combo title.
            int countItem; //套餐项数
            // i is also advanced inside the loop when a combo title is found. Combo item rows are
            // then skipped here and take the title's value instead of their own lookup.
            for (int i = 0; i <= OrderDetailDataTable.Rows.Count - 1; i++)
            {
                temprow = OrderDetailDataTable.Rows[i];

                dishID = Convert.ToString(temprow["DishID"]);
                // Example: dish C has parent B, whose parent is A with parentid '0'. The lookup
                // goes C, B, A, and C gets A's printseq. A missing row at any step gives 0.
                temprow1 = dt.Rows.Find(dishID);
                if (temprow1 == null)
                    //如果数据表中查不到菜项，则置为0
                {
                    temprow["printseq"] = 0;
                }
                else
                {
                    //如果直接是第二级，就不需要找父辈
                    if (temprow1["parentID"] == System.DBNull.Value)
                    {
                        // A dish with no parent keeps the printseq of its own row.
                        temprow["printseq"] = temprow1["printseq"];
                    }
                    else if (Convert.ToString(temprow1["parentid"]) == "0")
                    {
                        temprow["printseq"] = temprow1["printseq"];
                    }
                    else
                    {
                        // A child dish takes its value from an ancestor's row, never from its own.
                        parentid = Convert.ToString(temprow1["parentid"]);
                        temprow1 = dt.Rows.Find(parentid);
                        if (temprow1 == null)
                            //如果数据表中查不到菜项，则置为0
                        {
                            temprow["printseq"] = 0;
                        }
                        else
                        {
                            if (temprow1["parentID"] == System.DBNull.Value)
                            {
                                temprow["printseq"] = temprow1["printseq"];
                            }
                            else if (Convert.ToString(temprow1["parentid"]) == "0")
                            {
                                temprow["printseq"] = temprow1["printseq"];
                            }
                            else
                            {

                                // At the third level the row found supplies printseq whatever its
                                // parentid holds, so no ancestor above the grandparent is read.
                                parentid = Convert.ToString(temprow1["parentid"]);
                                //执行至此，菜项可以最多分成三级，因此需要最后一次查找。
                                temprow1 = dt.Rows.Find(parentid);
                                if (temprow1 == null)
                                    //如果数据表中查不到菜项，则置为0
                                {
                                    temprow["printseq"] = 0;
                                }
                                else
                                {
                                    if (temprow1["parentID"] == System.DBNull.Value)
                                    {
                                        temprow["printseq"] = temprow1["printseq"];
                                    }
                                    else if (Convert.ToString(temprow1["parentid"]) == "0")
                                    {
                                        temprow["printseq"] = temprow1["printseq"];
                                    }
                                    else
                                    {
                                        temprow["printseq"] = temprow1["printseq"];
                                    }
                                }
                            }
                        }
                    }
                    // Only reached when the dish row was found. A title missing from the query
                    // result gets 0, and its items are then looked up one by one. countItem is
                    // reset because isComboDishTitle leaves it unchanged when there is no match.
                    countItem = 0;
                    if (isComboDishTitle(dishID,ref countItem))
                    {
                        // The next countItem rows are taken as the combo's items and get the
                        // title's printseq. The i + 1 < Count test stops the copy at the table
                        // end. With countItem 3 and the title at row 4, rows 5 to 7 are set and
                        // the loop resumes at row 8.
                        for (int j = 1; j <= countItem && i + 1 < OrderDetailDataTable.Rows.Count; j++)
                        {
                            i++;
                            OrderDetailDataTable.Rows[i]["printseq"] = temprow["printseq"];
                        }
                    }
                }

            }
            // The connection is closed only after the loop, since no query runs inside it.
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
        }
        //函数实现查看OrderDetailDataTable表中的当前记录是否属于套餐标题，如果是，传出该套餐的项数
        public bool isComboDishTitle(String DishID,ref int countItem)
        {
            // Looks the dish up in CNN.comboinfotable by menuid. On a match, countItem gets
            // ItemCount from the first matching row. Otherwise it is left as the caller passed it,
            // and false is returned.
            bool result = false;
            // DishID is placed inside single quotes in the filter text, so menuid is compared as a
            // string.
            DataRow[] rows = CNN.comboinfotable.Select("menuid='"+DishID+"'");
            if (rows.Length > 0)
            {
                result = true;
                countItem = Convert.ToInt32(rows[0]["ItemCount"]);
            }
            else
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region 打印 bnPrtCheck_click
        /// <summary>
        /// Saves the order first when it is being edited, then prints only the check and sets
        /// IsPrintChecked in the orders table. After that it may start a new order or return to the
        /// home form, as configuration says.
        /// </summary>
        private void bnPrtCheck_Click(object sender, System.EventArgs e)
        {
            palChange.Visible = false;
            // The button stays disabled while saving and printing run. It is enabled again on the
            // save-failure path and after printing.
            bnPrtCheck.Enabled = false;
            if (this.OrderDetailDataTable.Rows.Count == 0)
                return;

            // PrintCheckThread reads this saved edit flag, so an edited order can still go to the
            // kitchen while OnlyPrintCheck is true.
            editstatus_onlyprintcheck = EditSuatu;
            frmShowMess ff;
            if (EditSuatu)
            {
                //保存订单的顺序需要修改：先保存再打印
                if (!SaveOrder(false, 0))
                {
                    // On a failed save nothing is printed and IsPrintChecked is not set.
                    ff = new frmShowMess("Order NOT Save, No Change.", 5);
                    ff.ShowDialog();
                    ff.Dispose();
                    bnPrtCheck.Enabled = true;
                    return;
                }
            }
            // PrintOrderCheck prints on the calling thread, so the flag stays true for every print
            // decision that call makes.
            OnlyPrintCheck = true;
            PrintOrderCheck();
            OnlyPrintCheck = false;
            MyDBC mydbc = new MyDBC();
            // The update runs after printing, whether or not the worker's rules let a check print.
            string sql = "update   orders set IsPrintChecked = 1  where OrderID = " + OrderID;
            mydbc.UpdateDB(mydbc.Mysqlconn, sql);
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            //如果配置页面设置为打印此单之后开始下一个订单的设置，那么模拟新开单按钮。
            if (CNN.boolConfig("NewOrderAfterPrintCheck"))
                NewOrder();
            // Re-enabled before the go-home branch, which hides this form.
            bnPrtCheck.Enabled = true;
            // Unlocks the order when OrderID is not -1, then clears the form through
            // btNewOrder_Click and ClearOrder.
            if (CNN.boolConfig("GoHomeAfterPrintCheck"))
            {
                //解锁订单
                if (this.OrderID != -1)
                    GlobalFunctions.UnLockOrder(this.OrderID);
                //实质为新开订单。
                btNewOrder_Click(sender, e);
                ClearOrder();
                // Unless MainMenuWaiterLogin is on, the waiter is cleared on both the form and
                // CNN.
                if (!CNN.boolConfig("MainMenuWaiterLogin"))
                {
                    WaiterID = -1;
                    CNN.WaiterID = -1;
                    lbWaiter.Text = "";
                }
                // A disposed home form is rebuilt with this form's MdiParent before it is shown.
                if (CNN.HomeForm.IsDisposed)
                {
                    CNN.HomeForm = new frmMainMenu();
                    CNN.HomeForm.MdiParent = MdiParent;
                }
                CNN.HomeForm.Show();
                CNN.HomeForm.Activate();
                CNN.HomeForm.BringToFront();
                // This form is hidden rather than closed, so its state stays in memory.
                this.Hide();
            }
        }

        //解决厨房关联子菜单的问题：
        private void RePrintOrderPackage(bool isPrintAll)
        {
            // Reprints through RePrintDocThread, passing isPrintAll and the paid flag in a
            // PrintData.
            bool isOrderPaid = false;
            // With no order row, the order counts as unpaid, and RePrintDocThread prints nothing.
            if (CNN.ordertable.Rows.Count != 0)
                isOrderPaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);

            PrintData data = new PrintData();

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                updatePrintSeqInformation();
            }

            // The copy is taken after updatePrintSeqInformation, so it holds the fresh printseq
            // values. AcceptChanges gives every row in it the Unchanged state.
            System.Data.DataTable dt = this.OrderDetailDataTable.Copy();
            dt.AcceptChanges();
            data.IsOrderPaid = isOrderPaid;
            data.printDataTable = dt;
            data.isPrintAll = isPrintAll;
            // Runs on the calling thread when SendAllNoUseBackgroundPrint is on, or when
            // getOSVersion returns below 0 or above 8. A value from 0 to 8 starts a new thread: 6
            // uses a thread and 10 does not.
            if (CNN.boolConfig("SendAllNoUseBackgroundPrint"))
            {
                this.RePrintDocThread(data);
            }
            else
            {
                if ((CNN.getOSVersion() < 0) || (CNN.getOSVersion() > 8))
                {
                    this.RePrintDocThread(data);
                }
                else
                {
                    // An unhandled exception on a plain thread ends the process. The worker is
                    // therefore wrapped here, and only the exception message is logged.
                    System.Threading.Thread thread1 = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(delegate(object o)
                    {
                        try
                        {
                            RePrintDocThread(o);
                        }
                        catch (Exception ex)
                        {
                            GlobalFunctions.TestLog(ex.Message);
                        }
                    }));
                    thread1.Start(data);
                }
            }
        }

        /// <summary>
        /// Picks the lines to reprint, builds the printer chosen by configuration and calls RprDoc.
        /// After a print-all reprint it marks lines finished.
        /// </summary>
        protected void RePrintDocThread(object printData)
        {
            PrintData data = (PrintData)printData;
            // The auto-tip step below fills _Tip only for OrderType 1 when all three host and
            // party options are on and numperson meets DineInPartyNumberOfPeople. It also requires
            // _Tip to be below 0.01. A tiprate of 0.15 gives _Tip 15, and a tip already entered is
            // kept.
            bool isOrderPaid = data.IsOrderPaid;
            // With isPrintAll true and OnlyNewMenuInRePrintKitchen off, the finished flag of the
            // returned rows is cleared before printing, so lines already sent print again.
            DataRow[] showrows = this.GetPrintOrderDetail(!data.isPrintAll);

            //当控件打勾表示重印全部时，需求需要将已经打印过的和新增的菜品都打印出来。
            if (data.isPrintAll && (!CNN.boolConfig("OnlyNewMenuInRePrintKitchen")))
                foreach (DataRow r in showrows) r["finished"] = 0;
            //检查是否要求自动填写小费
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && CNN.boolConfig("DineInPartyAutoTip") && numperson >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1 && _Tip < 0.01) _Tip = Convert.ToDouble(CNN.tiprate * 100);

            // Every printer reads the order row, so with no order row there is no ticket to print.
            if (CNN.ordertable.Rows.Count == 0) return;
            // PrinterStation is used only when UsePrintQueue and PrinterStation are on and
            // CNN.isHost is true. Otherwise ESCModePrinter selects PrintNoDriver, and
            // PrintImplement is the fallback. All three receive the same arguments.
            if (CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation") && CNN.isHost)
            {
                PrinterStation printImplement =
                    new PrinterStation(
                        showrows,
                        CNN.ordertable.Rows[0],
                        SpecialDetailTable,
                        this.OrderID,
                        this.cphone,
                        this.caddr,
                        this.ccity,
                        this.czip,
                        this.cname,
                        this.dcharge,
                        this.Discount,
                        this._Tip,
                        isOrderPaid,
                        this.preAcctNo,
                        this.preExpDate);
                // discountPercentage is not a constructor argument, so it is set before RprDoc is
                // called.
                printImplement.discountPercentage = this.discountPercentage;
                printImplement.RprDoc();
            }
            else
                if (CNN.boolConfig("ESCModePrinter"))
                {
                    PrintNoDriver printImplement =
                        new PrintNoDriver(
                        showrows,
                        CNN.ordertable.Rows[0],
                        SpecialDetailTable,
                        this.OrderID,
                        this.cphone,
                        this.caddr,
                        this.ccity,
                        this.czip,
                        this.cname,
                        this.dcharge,
                        this.Discount,
                        this._Tip,
                        isOrderPaid,
                        this.preAcctNo,
                        this.preExpDate);
                    printImplement.discountPercentage = this.discountPercentage;
                    printImplement.RprDoc();
                }
                else
                {
                    PrintImplement printImplement =
                        new PrintImplement(
                            showrows,
                            CNN.ordertable.Rows[0],
                            SpecialDetailTable,
                            this.OrderID,
                            this.cphone,
                            this.caddr,
                            this.ccity,
                            this.czip,
                            this.cname,
                            this.dcharge,
                            this.Discount,
                            this._Tip,
                            isOrderPaid,
                            this.preAcctNo,
                            this.preExpDate);
                    printImplement.discountPercentage = this.discountPercentage;
                    printImplement.RprDoc();
                }
            // A print-all reprint calls SetOrderDetailFinish, which follows the clearing of
            // finished flags above.
            if (data.isPrintAll)
                SetOrderDetailFinish();
        }

        /// <summary>
        /// Sends kitchen and package tickets through PrintDocThread, either on the calling thread
        /// or on a new one.
        /// </summary>
        private void PrintOrderPackage(bool isPrintAll)
        {
            bool isOrderPaid = false;
            if (CNN.ordertable.Rows.Count != 0)
                isOrderPaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);

            PrintData data = new PrintData();

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                updatePrintSeqInformation();
            }

            // Unlike the reprint path, this copy keeps its row states.
            System.Data.DataTable dt = this.OrderDetailDataTable.Copy();
            data.IsOrderPaid = isOrderPaid;
            data.printDataTable = dt;
            data.isPrintAll = isPrintAll;

            // With SaveNewOrderAutoSendAll on, printing always runs on the calling thread.
            // Otherwise a todaysID below 3 or SendAllNoUseBackgroundPrint also keeps it there. For
            // example, todaysID 2 prints at once, while todaysID 5 with getOSVersion 6 uses a
            // thread.
            if (!CNN.boolConfig("SaveNewOrderAutoSendAll"))
            {
                if (Convert.ToInt32(CNN.ordertable.Rows[0]["todaysID"]) < 3 || CNN.boolConfig("SendAllNoUseBackgroundPrint"))
                {
                    this.PrintDocThread(data);
                }
                else
                {
                    if ((CNN.getOSVersion() < 0) || (CNN.getOSVersion() > 8))
                    {
                        this.PrintDocThread(data);
                    }
                    else
                    {
                        // PrintDocThread catches its own exceptions, so it can serve directly as
                        // the thread start.
                        System.Threading.Thread thread1 = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(PrintDocThread));
                        thread1.Start(data);
                    }
                }
            }
            else
            {
                this.PrintDocThread(data);
            }

        }

        /// <summary>
        /// Prints kitchen and package tickets with prDoc through the printer chosen by
        /// configuration. Any exception, including a failed cast of printData, is logged by message
        /// only.
        /// </summary>
        protected void PrintDocThread(object printData)
        {
            try
            {
                PrintData data = (PrintData)printData;
                bool isOrderPaid = data.IsOrderPaid;
                DataRow[] rows;

                // With isPrintAll and SendAllNotFinish, the parameterless GetPrintOrderDetail
                // limits the print to unfinished lines, plus voided ones when that option is on.
                // Otherwise the bool overload receives !isPrintAll.
                if (data.isPrintAll && CNN.boolConfig("SendAllNotFinish"))
                {
                    rows = this.GetPrintOrderDetail();
                }
                else
                {
                    rows = this.GetPrintOrderDetail(!data.isPrintAll);
                }

                //检查是否要求自动填写小费
                if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && CNN.boolConfig("DineInPartyAutoTip") && numperson >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1 && _Tip < 0.01) _Tip = Convert.ToDouble(CNN.tiprate * 100);

                // Same printer choice and auto-tip rule as RePrintDocThread, but prDoc is called
                // instead of RprDoc.
                if (CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation") && CNN.isHost)
                {
                    PrinterStation printImplement =
                        new PrinterStation(
                            rows,
                            CNN.ordertable.Rows[0],
                            SpecialDetailTable,
                            this.OrderID,
                            this.cphone,
                            this.caddr,
                            this.ccity,
                            this.czip,
                            this.cname,
                            this.dcharge,
                            this.Discount,
                            this._Tip,
                            isOrderPaid,
                            this.preAcctNo,
                            this.preExpDate);
                    printImplement.discountPercentage = this.discountPercentage;
                    printImplement.prDoc();
                }
                else
                    if (CNN.boolConfig("ESCModePrinter"))
                    {
                        PrintNoDriver printImplement =
                            new PrintNoDriver(
                                rows,
                                CNN.ordertable.Rows[0],
                                SpecialDetailTable,
                                this.OrderID,
                                this.cphone,
                                this.caddr,
                                this.ccity,
                                this.czip,
                                this.cname,
                                this.dcharge,
                                this.Discount,
                                this._Tip,
                                isOrderPaid,
                                this.preAcctNo,
                                this.preExpDate);
                        printImplement.discountPercentage = this.discountPercentage;
                        printImplement.prDoc();
                    }
                    else
                    {
                        PrintImplement printImplement =
                            new PrintImplement(
                                rows,
                                CNN.ordertable.Rows[0],
                                SpecialDetailTable,
                                this.OrderID,
                                this.cphone,
                                this.caddr,
                                this.ccity,
                                this.czip,
                                this.cname,
                                this.dcharge,
                                this.Discount,
                                this._Tip,
                                isOrderPaid,
                                this.preAcctNo,
                                this.preExpDate);
                        printImplement.discountPercentage = this.discountPercentage;
                        printImplement.prDoc();
                    }
                // Only print-all sends call SetOrderDetailFinish here.
                if (data.isPrintAll)
                    SetOrderDetailFinish();
            }
            catch (Exception ex)
            {
                GlobalFunctions.TestLog(ex.Message);     
            }
        }

        //from button print check
        private void PrintOrderCheck()
        {
            // Prints the check with InvoiceID -2. The check workers treat -2 as a pre-print and
            // skip gift card info for it.
            bool isOrderPaid = false;
            if (CNN.ordertable.Rows.Count != 0)
                isOrderPaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);

            PrintData data = new PrintData();

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                updatePrintSeqInformation();
            }

            data.InvoiceID = -2; //表示只打印预印单
            // The copy is taken after the printseq refresh, so the check worker's snapshot holds
            // the new order.
            System.Data.DataTable dt = OrderDetailDataTable.Copy();
            data.IsOrderPaid = isOrderPaid;
            data.printDataTable = dt;

            // Always synchronous here; in ESC mode the check goes through PrintNoDriver, as in
            // the overload below.
            if (CNN.boolConfig("ESCModePrinter"))
                this.PrintCheckESC(data);
            else
                this.PrintCheckThread(data);
        }

        /// <summary>
        /// Same as the parameterless version but passes a real invoice id. With payment type 6 and
        /// PrintGiftCardInfoForPayment on, that id lets the workers print gift card info.
        /// </summary>
        private void PrintOrderCheck(int InvID)
        {
            bool isOrderPaid = false;
            if (CNN.ordertable.Rows.Count != 0)
                isOrderPaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);

            PrintData data = new PrintData();

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                updatePrintSeqInformation();
            }

            data.InvoiceID = InvID;
            System.Data.DataTable dt = OrderDetailDataTable.Copy();
            data.IsOrderPaid = isOrderPaid;
            data.printDataTable = dt;
            if (CNN.boolConfig("ESCModePrinter"))
            {
                this.PrintCheckESC(data);
            }
            else
            {
                this.PrintCheckThread(data);
            }
        }

        /// <summary>
        /// Builds a PrintImplement with cash and change taken from the form. It then decides, in
        /// turn, on the check and its extra copies, gift card info, kitchen tickets and package
        /// tickets, and finally marks lines finished.
        /// </summary>
        protected void PrintCheckThread(object printData)
        {
            PrintData data = (PrintData)printData;
            bool isOrderPaid = data.IsOrderPaid;
            // Select with no filter returns every row of the snapshot copy, finished ones
            // included. PrintCheckESC reads GetPrintOrderDetail(false) instead.
            DataRow[] rows = data.printDataTable.Select();

            //检查是否要求自动填写小费
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && CNN.boolConfig("DineInPartyAutoTip") && numperson >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1 && _Tip < 0.01) _Tip = Convert.ToDouble(CNN.tiprate * 100);

            string cash = this.txtinput.Text.Trim() == "" ? "0" : this.txtinput.Text.Trim();
            try
            {
                Convert.ToDouble(cash);
            }
            catch
            {
                cash = "0";
            }
            string chg = this.txtchange.Text.Trim() == "" ? "0" : this.txtchange.Text.Trim();
            try
            {
                Convert.ToDouble(chg);
            }
            catch
            {
                chg = "0";
            }
            PrintImplement printImplement =
                            new PrintImplement(
                                rows,
                                CNN.ordertable.Rows[0],
                                SpecialDetailTable,
                                this.OrderID,
                                this.cphone,
                                this.caddr,
                                this.ccity,
                                this.czip,
                                this.cname,
                                this.dcharge,
                                this.Discount,
                                this._Tip,
                                isOrderPaid,
                                 this.preAcctNo,
                                this.preExpDate,
                                Convert.ToDouble(cash),
                                Convert.ToDouble(chg),
                                isNewOrder);
            printImplement.discountPercentage = this.discountPercentage;
            // Both values are read once and reused by every test below, where isfi == 1 is the
            // finished state.
            bool isScheduleOrder = CNN.isScheduleOrder(this.OrderID);
            int isfi = CNN.getOrderFinish(this.OrderID);
            // Check printing is considered when IsDirectPayWithoutPrintingCheck is off, the order
            // is finished, OnlyPrintCheck or PayPrintCheck is set, or the order is scheduled.
            if ((!CNN.boolConfig("IsDirectPayWithoutPrintingCheck")) || isfi == 1 || this.OnlyPrintCheck || this.PayPrintCheck || isScheduleOrder)
            {
                // Payment types 1 to 4 with the terminal box ticked and the receipt box clear
                // print no check, unless only the check was requested.
                if (paymenttype >= 1 && paymenttype <= 4 && chkTerminalPay.Checked && !this.chkReceipt.Checked && !this.OnlyPrintCheck)
                {
                    // 刷卡+刷卡终端 才能为这种情况 代表订单已经成功刷POS机. 这种情况可以不打印check
                }
                else
                {
                    // Payment type 5 with both cash-pay options on and a finished order prints no
                    // check, unless only the check was requested.
                    if (CNN.boolConfig("CashierAndManagerForCashPay") && paymenttype == 5 && CNN.boolConfig("NoPrintReceiptWhenCashierAndManagerForCashPay") && (isfi == 1) && (!this.OnlyPrintCheck))
                    {

                    }
                    else
                    {
                        // The first copy prints when the receipt box is ticked and either
                        // IsDirectPayWithoutPrintingCheck is off or EditDirectPay is false.
                        // Print-only calls always print it, and so does payment type 6 with
                        // MustPrintCheckForGiftPay on.
                        if (((!CNN.boolConfig("IsDirectPayWithoutPrintingCheck")
                                || !EditDirectPay)
                            && chkReceipt.Checked)
                            || this.OnlyPrintCheck
                            || (CNN.boolConfig("MustPrintCheckForGiftPay") && paymenttype == 6))
                            printImplement.printCheck();
                        // Extra copies need DirectPayPrintCheckCount above 1 and an unfinished
                        // order. The enclosing test already requires
                        // IsDirectPayWithoutPrintingCheck off, so the per-copy test holds each
                        // time. With a count of 3, copies 2 and 3 print.
                        int count = CNN.intConfig("DirectPayPrintCheckCount");
                        if (count > 1 && (!CNN.boolConfig("IsDirectPayWithoutPrintingCheck")) && isfi != 1)
                            for (int i = 2; i <= count; i++)
                                if (!CNN.boolConfig("IsDirectPayWithoutPrintingCheck") || !EditDirectPay || (CNN.boolConfig("MustPrintCheckForGiftPay") && paymenttype == 6)) printImplement.printCheck();
                    }
                }

            }
            //打印订单小票
            if (paymenttype == 6 && data.InvoiceID != -2 && CNN.boolConfig("PrintGiftCardInfoForPayment"))
            {
                // Runs whether or not a check printed above. The -2 set by the parameterless
                // PrintOrderCheck keeps it from running.
                printImplement.prtGiftInfo(data.InvoiceID);
            }

            // Kitchen tickets print with PrintToKichenWhenPrintCheck for a non-scheduled order
            // that is not print-only, or print-only from an edited order through
            // editstatus_onlyprintcheck. The NotFinishOrder option sends them on every print-only
            // call.
            if ((CNN.boolConfig("PrintToKichenWhenPrintCheck") && !isScheduleOrder && (!this.OnlyPrintCheck || this.editstatus_onlyprintcheck)) || (CNN.boolConfig("NotFinishOrderOnlyPrintCheckSetFinishAndPrintToKitchen") && this.OnlyPrintCheck))
            {
                printImplement.prOnlyKichten();
            }

            // Package printing needs all of the following: the direct-pay package options off (the
            // wait-pickup one only matters for OrderType 2 and 3), an unfinished order or an
            // edited direct pay, a call that is not print-only, no blocking NotSend option for
            // orders from manage or pay, and an order that is not scheduled.
            if ((!CNN.boolConfig("IsDirectPayWithoutPrintingPackage") && (!CNN.boolConfig("IsDirectPayWaitPickupWithoutPrintingPackage") || (OrderType != 3 && OrderType != 2))) && (isfi != 1 || EditDirectPay) && !this.OnlyPrintCheck && (!CNN.boolConfig("IsDirectPayNotSendWithoutPrintingPackage") || (!this.ComeFromManageeOrder && !this.ComeFromPayOrder)) && !isScheduleOrder)
            {
                if (CNN.boolConfig("CashierAndManagerForCashPay") && paymenttype == 5 && CNN.boolConfig("NoPrintReceiptWhenCashierAndManagerForCashPay") && (isfi == 1) && (!this.OnlyPrintCheck))
                {

                }
                else
                {
                    // An empty OrderTypeNoPrintPackage allows every type. Otherwise matching is a
                    // plain substring search of the type number: "2,3" holds back types 2 and 3
                    // and lets type 1 print.
                    if ((CNN.config("OrderTypeNoPrintPackage").Trim().Length == 0) || (CNN.config("OrderTypeNoPrintPackage").IndexOf(OrderType.ToString()) == -1))
                    {
                        printImplement.prOnlyPackage(DirectPay);
                    }
                }
                // Lines are marked finished even when one of the two tests above held the package
                // back.
                SetOrderDetailFinish();
            }
            // These finish steps run after every printing call in this method, with
            // setOrderDetailDataTableFinish called before SetOrderDetailFinish.
            if (CNN.boolConfig("PrintToKichenWhenPrintCheck") && !this.OnlyPrintCheck && !isScheduleOrder)
            {
                setOrderDetailDataTableFinish();
                SetOrderDetailFinish();
            }
            // Print-only calls reach the finish steps only through this option, which matches the
            // kitchen print above.
            if (CNN.boolConfig("NotFinishOrderOnlyPrintCheckSetFinishAndPrintToKitchen") && this.OnlyPrintCheck)
            {
                setOrderDetailDataTableFinish();
                SetOrderDetailFinish();
            }
        }

        /// <summary>
        /// ESC-mode counterpart of PrintCheckThread using PrintNoDriver. Its gates are narrower and
        /// differ in the points noted below.
        /// </summary>
        protected void PrintCheckESC(object printData)
        {
            PrintData data = (PrintData)printData;
            bool isOrderPaid = data.IsOrderPaid;
            // Rows come from GetPrintOrderDetail(false), not from the snapshot in printData.
            DataRow[] rows = this.GetPrintOrderDetail(false);


            //检查是否要求自动填写小费
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && CNN.boolConfig("DineInPartyAutoTip") && numperson >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1 && _Tip < 0.01) _Tip = Convert.ToDouble(CNN.tiprate * 100);

            // Cash and change get the same empty-or-unparsable-to-"0" handling as in
            // PrintCheckThread.
            string cash = this.txtinput.Text.Trim() == "" ? "0" : this.txtinput.Text.Trim();
            try
            {
                Convert.ToDouble(cash);
            }
            catch
            {
                cash = "0";
            }
            string chg = this.txtchange.Text.Trim() == "" ? "0" : this.txtchange.Text.Trim();
            try
            {
                Convert.ToDouble(chg);
            }
            catch
            {
                chg = "0";
            }
            PrintNoDriver printImplement = new PrintNoDriver(
                            rows,
                            CNN.ordertable.Rows[0],
                            SpecialDetailTable,
                            this.OrderID,
                            this.cphone,
                            this.caddr,
                            this.ccity,
                            this.czip,
                            this.cname,
                            this.dcharge,
                            this.Discount,
                            this._Tip,
                            isOrderPaid,
                             this.preAcctNo,
                                this.preExpDate,
                            Convert.ToDouble(cash),
                            Convert.ToDouble(chg),
                            isNewOrder);
            printImplement.discountPercentage = this.discountPercentage;
            int isfi = CNN.getOrderFinish(this.OrderID);
            // Unlike PrintCheckThread, a scheduled order does not open this gate by itself.
            if ((!CNN.boolConfig("IsDirectPayWithoutPrintingCheck")) || isfi == 1 || this.OnlyPrintCheck || this.PayPrintCheck)
            {
                if (paymenttype >= 1 && paymenttype <= 4 && chkTerminalPay.Checked && !this.chkReceipt.Checked && !this.OnlyPrintCheck)
                {
                    // 刷卡+刷卡终端 才能为这种情况 代表订单已经成功刷POS机. 这种情况可以不打印check
                }
                else
                {
                    if (CNN.boolConfig("CashierAndManagerForCashPay") && paymenttype == 5 && CNN.boolConfig("NoPrintReceiptWhenCashierAndManagerForCashPay") && (isfi == 1) && (!this.OnlyPrintCheck))
                    {

                    }
                    else
                    {
                        // Here the first copy prints whenever the skip rules pass; neither the
                        // receipt box nor EditDirectPay is consulted.
                        printImplement.printCheck();
                        int count = CNN.intConfig("DirectPayPrintCheckCount");
                        // With DirectPayPrintCheckCount 3 and an unfinished order, two more copies
                        // follow the first.
                        if (count > 1 && (!CNN.boolConfig("IsDirectPayWithoutPrintingCheck")) && isfi != 1)
                            for (int i = 2; i <= count; i++)
                                printImplement.printCheck();
                        //打印订单小票
                        if (paymenttype == 6 && data.InvoiceID != -2 && CNN.boolConfig("PrintGiftCardInfoForPayment"))
                        {
                            // Gift card info prints only inside this branch, so it appears only
                            // when the check itself printed.
                            printImplement.prtGiftInfo(data.InvoiceID);
                        }

                    }
                }

            }
            // There is no scheduled-order test here. The two options are tested apart: when
            // OnlyPrintCheck is false only the first can fire, and when true only the second.
            if (CNN.boolConfig("PrintToKichenWhenPrintCheck") && !this.OnlyPrintCheck)
                printImplement.prOnlyKichten();
            if (CNN.boolConfig("NotFinishOrderOnlyPrintCheckSetFinishAndPrintToKitchen") && this.OnlyPrintCheck)
                printImplement.prOnlyKichten();

            // The finished state is read again through CNN.getOrderFinish instead of isfi, and an
            // edited direct pay does not reopen it. PrintCheckThread's wait-pickup and
            // scheduled-order rules do not apply here.
            if ((!CNN.boolConfig("IsDirectPayWithoutPrintingPackage")) && CNN.getOrderFinish(OrderID) != 1 && !this.OnlyPrintCheck && (!CNN.boolConfig("IsDirectPayNotSendWithoutPrintingPackage") || (!this.ComeFromManageeOrder && !this.ComeFromPayOrder)))
            {
                if (CNN.boolConfig("CashierAndManagerForCashPay") && paymenttype == 5 && CNN.boolConfig("NoPrintReceiptWhenCashierAndManagerForCashPay") && (isfi == 1) && (!this.OnlyPrintCheck))
                {

                }
                else
                {
                    if ((CNN.config("OrderTypeNoPrintPackage").Trim().Length == 0) || (CNN.config("OrderTypeNoPrintPackage").IndexOf(OrderType.ToString()) == -1))
                        printImplement.prOnlyPackage(DirectPay);
                }
                // Marks lines finished after the package decision, even when the type-5 rule or
                // the type list held the package back.
                SetOrderDetailFinish();
            }
            // Same finish steps as PrintCheckThread, running after all printing calls.
            if (CNN.boolConfig("PrintToKichenWhenPrintCheck") && !this.OnlyPrintCheck)
            {
                setOrderDetailDataTableFinish();
                SetOrderDetailFinish();
            }
            if (CNN.boolConfig("NotFinishOrderOnlyPrintCheckSetFinishAndPrintToKitchen") && this.OnlyPrintCheck)
            {
                setOrderDetailDataTableFinish();
                SetOrderDetailFinish();
            }
        }

        /// <summary>
        /// Prints a credit receipt for InvoiceID and CreditHolder on the calling thread, through
        /// the ESC or driver worker.
        /// </summary>
        private void PrintCreditReceipt(int InvoiceID, string CreditHolder)
        {
            bool isOrderPaid = false;
            if (CNN.ordertable.Rows.Count != 0)
                isOrderPaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);

            PrintData data = new PrintData();

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                updatePrintSeqInformation();
            }

            // The copy carries the refreshed printseq values, along with the invoice and holder,
            // to the worker.
            System.Data.DataTable dt = this.OrderDetailDataTable.Copy();
            data.IsOrderPaid = isOrderPaid;
            data.printDataTable = dt;
            data.InvoiceID = InvoiceID;
            data.CreditHolder = CreditHolder;

            if (CNN.boolConfig("ESCModePrinter"))
            {
                this.PrintCreditReceiptESC(data);
            }
            else
            {
                this.PrintCreditReceiptThread(data);
            }
        }

        /// <summary>
        /// Prints the credit receipt through PrintImplement, then applies the kitchen, package and
        /// finish rules of the check path.
        /// </summary>
        protected void PrintCreditReceiptThread(object printData)
        {
            PrintData data = (PrintData)printData;
            bool isOrderPaid = data.IsOrderPaid;
            // Rows come from GetPrintOrderDetail(false), like the ESC workers, not from the
            // snapshot.
            DataRow[] rows = this.GetPrintOrderDetail(false);

            //检查是否要求自动填写小费
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && CNN.boolConfig("DineInPartyAutoTip") && numperson >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1 && _Tip < 0.01) _Tip = Convert.ToDouble(CNN.tiprate * 100);

            // Empty text becomes "0" before the values are converted.
            string cash = this.txtinput.Text.Trim() == "" ? "0" : this.txtinput.Text.Trim();
            string chg = this.txtchange.Text.Trim() == "" ? "0" : this.txtchange.Text.Trim();

            PrintImplement printImplement =
                        new PrintImplement(
                            rows,
                            CNN.ordertable.Rows[0],
                            SpecialDetailTable,
                            this.OrderID,
                            this.cphone,
                            this.caddr,
                            this.ccity,
                            this.czip,
                            this.cname,
                            this.dcharge,
                            this.Discount,
                            this._Tip,
                            isOrderPaid,
                             this.preAcctNo,
                                this.preExpDate,
                            Convert.ToDouble(cash),
                            Convert.ToDouble(chg),
                            isNewOrder);
            printImplement.discountPercentage = this.discountPercentage;
            // The receipt prints whenever this method runs; no direct-pay or payment-type gate
            // applies to it.
            printImplement.printCreditReceipt(data.InvoiceID, data.CreditHolder);

            // Kitchen tickets follow the same two-option rule as PrintCheckESC, with no
            // scheduled-order test.
            if (CNN.boolConfig("PrintToKichenWhenPrintCheck") && !this.OnlyPrintCheck)
                printImplement.prOnlyKichten();
            if (CNN.boolConfig("NotFinishOrderOnlyPrintCheckSetFinishAndPrintToKitchen") && this.OnlyPrintCheck)
                printImplement.prOnlyKichten();


            // Package printing needs both IsDirectCreditPayWithoutPrintingPackage and
            // IsDirectPayWithoutPrintingPackage off, and an edited direct pay reopens a finished
            // order. There is no payment-type 5 exception here.
            if ((!CNN.boolConfig("IsDirectCreditPayWithoutPrintingPackage")) && !CNN.boolConfig("IsDirectPayWithoutPrintingPackage") && (CNN.getOrderFinish(OrderID) != 1 || EditDirectPay) && !this.OnlyPrintCheck && (!CNN.boolConfig("IsDirectPayNotSendWithoutPrintingPackage") || (!this.ComeFromManageeOrder && !this.ComeFromPayOrder)))
            {
                if ((CNN.config("OrderTypeNoPrintPackage").Trim().Length == 0) || (CNN.config("OrderTypeNoPrintPackage").IndexOf(OrderType.ToString()) == -1))
                    printImplement.prOnlyPackage(DirectPay);
                // Lines are marked finished even when the type list held the package back.
                SetOrderDetailFinish();
            }
            // The finish steps come last, after the receipt, kitchen and package printing.
            if (CNN.boolConfig("PrintToKichenWhenPrintCheck") && !OnlyPrintCheck)
            {
                setOrderDetailDataTableFinish();
                SetOrderDetailFinish();
            }
            if (CNN.boolConfig("NotFinishOrderOnlyPrintCheckSetFinishAndPrintToKitchen") && OnlyPrintCheck)
            {
                setOrderDetailDataTableFinish();
                SetOrderDetailFinish();
            }
        }

        /// <summary>
        /// Same steps as PrintCreditReceiptThread, with PrintNoDriver as the printer for ESC mode.
        /// </summary>
        protected void PrintCreditReceiptESC(object printData)
        {
            PrintData data = (PrintData)printData;
            bool isOrderPaid = data.IsOrderPaid;
            // Rows come from GetPrintOrderDetail(false), so the snapshot in printData only
            // supplies the invoice, holder and paid flag.
            DataRow[] rows = this.GetPrintOrderDetail(false);


            //检查是否要求自动填写小费
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && CNN.boolConfig("DineInPartyAutoTip") && numperson >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1 && _Tip < 0.01) _Tip = Convert.ToDouble(CNN.tiprate * 100);

            string cash = this.txtinput.Text.Trim() == "" ? "0" : this.txtinput.Text.Trim();
            string chg = this.txtchange.Text.Trim() == "" ? "0" : this.txtchange.Text.Trim();

            PrintNoDriver printImplement =
                        new PrintNoDriver(
                            rows,
                            CNN.ordertable.Rows[0],
                            SpecialDetailTable,
                            this.OrderID,
                            this.cphone,
                            this.caddr,
                            this.ccity,
                            this.czip,
                            this.cname,
                            this.dcharge,
                            this.Discount,
                            this._Tip,
                            isOrderPaid,
                             this.preAcctNo,
                                this.preExpDate,
                            Convert.ToDouble(cash),
                            Convert.ToDouble(chg),
                            isNewOrder);
            printImplement.discountPercentage = this.discountPercentage;
            // The receipt prints first, before any kitchen or package ticket.
            printImplement.printCreditReceipt(data.InvoiceID, data.CreditHolder);

            if (CNN.boolConfig("PrintToKichenWhenPrintCheck") && !this.OnlyPrintCheck)
                printImplement.prOnlyKichten();
            if (CNN.boolConfig("NotFinishOrderOnlyPrintCheckSetFinishAndPrintToKitchen") && this.OnlyPrintCheck)
                printImplement.prOnlyKichten();

            // Same package gate as PrintCreditReceiptThread: both package options off, and an
            // unfinished order or an edited direct pay.
            if ((!CNN.boolConfig("IsDirectCreditPayWithoutPrintingPackage")) && !CNN.boolConfig("IsDirectPayWithoutPrintingPackage") && (CNN.getOrderFinish(OrderID) != 1 || EditDirectPay) && !this.OnlyPrintCheck && (!CNN.boolConfig("IsDirectPayNotSendWithoutPrintingPackage") || (!this.ComeFromManageeOrder && !this.ComeFromPayOrder)))
            {
                if ((CNN.config("OrderTypeNoPrintPackage").Trim().Length == 0) || (CNN.config("OrderTypeNoPrintPackage").IndexOf(OrderType.ToString()) == -1))
                    printImplement.prOnlyPackage(DirectPay);
                SetOrderDetailFinish();
            }
            // The finish steps run after all printing calls, as in the other workers.
            if (CNN.boolConfig("PrintToKichenWhenPrintCheck") && !this.OnlyPrintCheck)
            {
                setOrderDetailDataTableFinish();
                SetOrderDetailFinish();
            }
            if (CNN.boolConfig("NotFinishOrderOnlyPrintCheckSetFinishAndPrintToKitchen") && this.OnlyPrintCheck)
            {
                setOrderDetailDataTableFinish();
                SetOrderDetailFinish();
            }
        }
        #endregion
    }

}
