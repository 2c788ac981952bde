using System;
using System.Collections;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Drawing.Printing;
using System.Data;
using System.Management;
using System.Security.Cryptography;

using LanriRo;
using Common;




namespace NorraRo
{
    public partial class frmSetOrder : Form
    {
        //删菜
        private void BtMinsOne_Click(object sender, System.EventArgs e)
        {
            palSpecialList.Visible = false;
            // Nothing to remove on an empty order; returning here also skips every refresh call at
            // the end of the handler.
            if (OrderDetailDataTable.Rows.Count == 0)
            {
                return;
            }
            // GetDishIndexID(false) yields 1-based dish indexes, so each row is read as Rows[i -
            // 1]; when the list is empty the handler falls back to the current row or to the
            // multi-select set.
            ArrayList list = GetDishIndexID(false);
            double num = 0;
            // oldLocation and oldCount hold the first listed row past the top one and its quantity
            // before the change; the reselect step at the end uses them to decide what revbut
            // gets.
            int oldLocation = 0;
            double oldCount = 0;
            // haspwd limits the login prompts below to one per click: after any successful login,
            // every later row in the loop reuses it.
            bool haspwd = false;
            if (list.Count > 0)
            {
                foreach (int i in list)
                {
                    // Quantity is read before AutoDishQtySub runs, and this value drives both the
                    // decrement and the last-unit test below.
                    num = System.Convert.ToDouble(OrderDetailDataTable.Rows[i - 1]["quantity"]);
                    if (oldLocation == 0 && (i - 1) > 0)
                    {
                        oldLocation = i - 1;
                        oldCount = num;
                    }
                    // On a saved order (OrderID above -1) an unfinished dish needs a manager login
                    // when SavedOrderDeleteNotFinishDishNeedManagerPassword is on; a failed login
                    // returns at once, so rows already changed earlier in this loop stay
                    // uncommitted and the list is not refreshed.
                    if (OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword") && !haspwd)
                    {
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }

                        haspwd = true;
                    }


                    // isv marks a row that must be voided rather than simply reduced: a finished
                    // dish on a saved order, or any dish when the saved order is print-checked and
                    // PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword is on. Unsaved
                    // orders (OrderID -1) never set it.
                    bool isv = false;
                    if (OrderID > -1)
                        isv = CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]);
//printChecked单不管选没选中菜 都需要二级密码
                    if ((OrderID > -1) && (CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"])) && isv == false && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword"))
                        isv = true;


                    // The boss password takes precedence when both DeleteDishNeedBossPassword and
                    // DeleteDishNeedManagerPassword are on; the manager check is only the
                    // fallback.
                    if (isv && CNN.boolConfig("DeleteDishNeedBossPassword") && !haspwd)
                    {
                        //在红单页面删除   已完成菜 
                        CNN.isLogin = false;
                        if (!LoginLib.BossLogin())
                        {
                            return;
                        }
                        haspwd = true;
                    }
                    else if (isv && CNN.boolConfig("DeleteDishNeedManagerPassword") && !haspwd)
                    {
                        //在红单页面删除  已完成菜 
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        haspwd = true;
                    }


                    // AutoDishQtySub gets the 0-based row index and runs before this handler
                    // changes the quantity.
                    AutoDishQtySub(i - 1);

                    // isHasVoidDish is raised only for a void row when some login succeeded during
                    // this click; with no password settings on, a void row leaves it unset.
                    if (isv && haspwd)
                        this.isHasVoidDish = true;





                    // A quantity of about 1 or less counts as the last unit: quantity 1 gives 1 -
                    // 1 = 0, below 0.001. The margin absorbs floating-point error in stored
                    // quantities.
                    if (num - 1 < 0.001)
                    {//删除五个都一样整个删除

                        // A void row on a saved order keeps its quantity and is only flagged
                        // deleted, so it stays on the order; any other row has its quantity
                        // lowered, 1 becoming 0.
                        if ((OrderID != -1) && isv)
                        {
                            if (i > 0)   
                                OrderDetailDataTable.Rows[i - 1]["deleted"] = 1;
                        }
                        else
                        {
                            num--;
                            OrderDetailDataTable.Rows[i - 1]["quantity"] = num;
                        }
                    }
                    else
                    {
                        // More than one unit: quantity 3 becomes 2. For a void row, the row found
                        // by key i is passed to CNN.splitorderdelete with a count of 1 and the
                        // result is saved straight away through SaveDataRowToDB.
                        num--;
                        OrderDetailDataTable.Rows[i - 1]["quantity"] = num;
                        if (isv)
                        {
                            // Rows.Find(i) looks the row up by primary key; the code relies on the
                            // row at position i - 1 carrying key i.
                            System.Data.DataRow thisDishRow = OrderDetailDataTable.Rows.Find(i);
                            // currentOldDishIndex is passed here even inside the loop, not the
                            // loop's own index.
                            SaveDataRowToDB(NorraRo.CNN.splitorderdelete(thisDishRow, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                        }
                    }

                }
                // AcceptChanges resets every row to Unchanged, so later code that checks RowState
                // will not see these quantity and deleted edits as pending.
                OrderDetailDataTable.AcceptChanges();
            }
            else
            {
                // With nothing listed and multi-select off, only the current row is reduced;
                // currentOldDishIndex is 0-based and -1 when no row is current.
                if (!MultiSelect)
                {
                    if (currentOldDishIndex < 0)
                        return;
                    if (OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword") && !haspwd)
                    {
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        haspwd = true;
                    }
                    // Here AutoDishQtySub runs before the quantity is read, the reverse of the
                    // list paths, so num reflects any change it made.
                    AutoDishQtySub(currentOldDishIndex);
                    num = System.Convert.ToDouble(OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]);
                    // Last unit of the current row: only the void case changes the row, by
                    // flagging it deleted; the quantity is left as it is, and the add-one button
                    // is disabled either way.
                    if (num - 1 < 0.001)
                    {//删除五个都一样整个删除
                        // oldLocation is recorded here too, but the reselect step at the end only
                        // runs when list is non-empty, which is never the case on this path.
                        if (oldLocation == 0 && currentOldDishIndex > 0)
                        {
                            oldLocation = currentOldDishIndex;
                            oldCount = num;
                        }

                        bool isv = false;
                        if (OrderID > -1)
                            isv = CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]);
                        //printChecked单不管选没选中菜 都需要二级密码
                        if ((OrderID > -1) && (CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"])) && isv == false && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword"))
                            isv = true;



                        if (isv && CNN.boolConfig("DeleteDishNeedBossPassword") && !haspwd)   //  菜已经finished  删除需要验证Password
                        {
                            //在红单页面删除   已完成菜 
                            CNN.isLogin = false;
                            if (!LoginLib.BossLogin())
                            {
                                return;
                            }
                            haspwd = true;
                        }
                        else if (isv && CNN.boolConfig("DeleteDishNeedManagerPassword") && !haspwd)
                        {
                            //在红单页面删除  已完成菜 
                            CNN.isLogin = false;
                            if (!LoginLib.SuperLogin())
                            {
                                return;
                            }
                            haspwd = true;
                        }







                        if (isv && haspwd)
                            this.isHasVoidDish = true;


                        if ((OrderID != -1 && isv != false) && (currentOldDishIndex > -1))
                        {
                            OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"] = 1;
                        }
                        BtAddOne.Enabled = false;
                    }
                    else
                    {
                        // More than one unit: quantity drops by one, 2 becoming 1, and a void row
                        // also has one unit split off and saved, looked up by key
                        // currentOldDishIndex + 1 because that index is 0-based.
                        bool isv = false;
                        if (OrderID > -1)
                            isv = CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]);
                        //printChecked单不管选没选中菜 都需要二级密码
                        if ((OrderID > -1) && (CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"])) && isv == false && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword"))
                            isv = true;

                        if (isv && CNN.boolConfig("DeleteDishNeedBossPassword") && !haspwd)   //  菜已经finished  删除需要验证Password
                        {
                            //在红单页面删除   已完成菜 
                            CNN.isLogin = false;
                            if (!LoginLib.BossLogin())
                            {
                                return;
                            }
                            haspwd = true;
                        }
                        else if (isv && CNN.boolConfig("DeleteDishNeedManagerPassword") && !haspwd)
                        {
                            //在红单页面删除  已完成菜 
                            CNN.isLogin = false;
                            if (!LoginLib.SuperLogin())
                            {
                                return;
                            }
                            haspwd = true;
                        }






                        OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"] = num - 1;
                        if (isv)
                        {
                            System.Data.DataRow thisDishRow = OrderDetailDataTable.Rows.Find(currentOldDishIndex + 1);
                            SaveDataRowToDB(NorraRo.CNN.splitorderdelete(thisDishRow, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                        }
                    }
                }
                else
                {
                    // Multi-select with nothing from GetDishIndexID uses GetSelectDishIndexID,
                    // also 1-based, and repeats the first loop's per-row logic, including reading
                    // the quantity before AutoDishQtySub.
                    ArrayList ifist = GetSelectDishIndexID();
                    if (ifist.Count > 0)
                    {
                        foreach (int i in ifist)
                        {
                            num = System.Convert.ToDouble(OrderDetailDataTable.Rows[i - 1]["quantity"]);
                            if (oldLocation == 0 && (i - 1) > 0)
                            {
                                oldLocation = i - 1;
                                oldCount = num;
                            }
                            if (OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword") && !haspwd)
                            {
                                CNN.isLogin = false;
                                if (!LoginLib.SuperLogin())
                                {
                                    return;
                                }
                                haspwd = true;
                            }

                            bool isv = false;
                            if (OrderID > -1)
                                isv = CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]);
                            //printChecked单不管选没选中菜 都需要二级密码
                            if ((OrderID > -1) && (CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"])) && isv == false && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword"))
                                isv = true;

                            if (isv && CNN.boolConfig("DeleteDishNeedBossPassword") && !haspwd)   //  菜已经finished  删除需要验证Password
                            {
                                //在红单页面删除   已完成菜 
                                CNN.isLogin = false;
                                if (!LoginLib.BossLogin())
                                {
                                    return;
                                }
                                haspwd = true;
                            }
                            else if (isv && CNN.boolConfig("DeleteDishNeedManagerPassword") && !haspwd)
                            {
                                //在红单页面删除  已完成菜 
                                CNN.isLogin = false;
                                if (!LoginLib.SuperLogin())
                                {
                                    return;
                                }
                                haspwd = true;
                            }




                            AutoDishQtySub(i - 1);


                            if (isv && haspwd)
                                this.isHasVoidDish = true;



                            if (num - 1 < 0.001)
                            {//删除五个都一样整个删除 same as  void 

                                if ((OrderID != -1) && isv)
                                {
                                    if (i > 0)
                                        OrderDetailDataTable.Rows[i - 1]["deleted"] = 1;
                                }
                                else
                                {
                                    num--;
                                    OrderDetailDataTable.Rows[i - 1]["quantity"] = num;
                                }
                            }
                            else
                            {
                                num--;
                                OrderDetailDataTable.Rows[i - 1]["quantity"] = num;
                                if (isv)
                                {
                                    System.Data.DataRow thisDishRow = OrderDetailDataTable.Rows.Find(i);
                                    SaveDataRowToDB(NorraRo.CNN.splitorderdelete(thisDishRow, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                                }
                            }

                        }
                        OrderDetailDataTable.AcceptChanges();
                    }
                }

            }
            // These calls run after every path that reaches here, including the single-row path,
            // which does not call AcceptChanges.
            ProcessDetail();
            this.autoVoidLinkDishs();
            ProcessDetailComb();

            // EditSuatu marks the order as edited; bnCustomer_Click2 tests it, for instance only
            // treating a pending call as new-order work when it is false.
            EditSuatu = true;


            // Reselection only follows a GetDishIndexID list. Example: first listed index 4 with
            // quantity 1 gives oldLocation 3 and revbut(2); when the table has fewer than 3 rows,
            // oldLocation is first clamped to the row count. A first row that still had more than
            // one unit does not trigger it.
            if (list.Count > 0 && oldLocation > 0 && (oldLocation - 1) > 0)
            {
                if (oldLocation > OrderDetailDataTable.Rows.Count)
                    oldLocation = OrderDetailDataTable.Rows.Count;
                if (oldCount <= 1)
                    revbut(oldLocation - 1);
            }
            // With one row left, that row is passed to revbut and the split tag and ID are reset;
            // with no rows left, only the split values are reset.
            if (OrderDetailDataTable.Rows.Count == 1)
            {
                revbut(0);
                subOrderSplitTag = 0;
                subOrderSplitID = 0;
            }
            if (OrderDetailDataTable.Rows.Count == 0)
            {
                subOrderSplitTag = 0;
                subOrderSplitID = 0;
            }
            reCountDiscount();
            ShowList();
            // lbconclusion is read after ShowList has run, so the customer display gets the label
            // as it stands after the redraw.
            CNN.customerdisplay(0, this.lbconclusion.Text, "");
            //修改当向上滚动， 减菜后第一行显示异常
            if (iCurrPageStartIndex > 0 && iCurrPageShowLineNum < 1)
            {
                bnUp_Click(sender, e);
            }
        }
        /// <summary>
        /// 跳过登录直接删菜时插入操作员ID
        /// </summary>
        /// <param name="OrderID"></param>
        private void SaveOperateIDforDeleDish(int OrderID)
        {
            // Runs one UPDATE on orders that sets orderisvoid to 1 and OperaterID to CNN.adminID
            // for the given order, then closes and disposes the connection so nothing stays open
            // after the call.
            MyDBC d = new MyDBC();
            string cmds = string.Format(@"update  orders set orderisvoid = 1,OperaterID =" + CNN.adminID + "  where orderID=" + OrderID + "");
            d.UpdateDB(d.Mysqlconn, cmds, null);
            d.Mysqlconn.Close();
            d.Mysqlconn.Dispose();
            d = null;
        }
        #region 删菜（不减库存）
        //删菜
        private void btnDelete_Click(object sender, System.EventArgs e)

        {
            palSpecialList.Visible = false;
            if (OrderDetailDataTable.Rows.Count == 0)
            {
                return;
            }
            bool haspwd = false;
            int oldLocation = 0;
            // As in BtMinsOne_Click, the 1-based indexes from GetDishIndexID come first; here a
            // whole dish is removed instead of a single unit.
            ArrayList ifist = GetDishIndexID(false);
            // oldFisCount is the row count before any change; in multi-select mode the reselect
            // step compares the count against it.
            int oldFisCount = OrderDetailDataTable.Rows.Count;//按红叉 不隐藏菜 issue3645
            if (ifist.Count > 0)
            {
                foreach (int i in ifist)
                {
                    if (oldLocation == 0 && (i - 1) > 0)
                        oldLocation = i - 1;

                    if (OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword") && !haspwd)
                    {
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        haspwd = true;
                    }



                    // AutoDishQtyDel runs for the 0-based row before isv is worked out and before
                    // the row is touched.
                    AutoDishQtyDel(i - 1);

                    bool isv = false;
                    if (OrderID > -1)
                        isv = CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]);
                    //printChecked单不管选没选中菜 都需要二级密码
                    if ((OrderID > -1) && (CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"])) && isv == false && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword"))
                        isv = true;


                    // A row that needs no void is dropped by zeroing its quantity and deleting its
                    // specials, whose DishIDindex holds the same 1-based index; the detail row
                    // itself stays in the table.
                    if (isv == false)//未做菜        按红叉 不隐藏菜 issue3645
                    {
                        OrderDetailDataTable.Rows[i - 1]["quantity"] = 0;

                        DataRow[] delrows = this.SpecialDetailTable.Select("DishIDindex=" + i);
                        for (int j = 0; j <= delrows.Length - 1; j++)
                        {
                            // Delete marks these rows, and the SpecialDetailTable.AcceptChanges
                            // after the loop removes them for good.
                            delrows[j].Delete();
                        }

                    }
                    else//已做菜改成删除                issue3645
                    {
                        // Same precedence as in BtMinsOne_Click: boss password first, manager
                        // password only as the fallback, and neither when haspwd is already set.
                        if (CNN.boolConfig("DeleteDishNeedBossPassword") && !haspwd)
                        {//在红单页面删除   已完成菜
                            CNN.isLogin = false;
                            if (!LoginLib.BossLogin())
                            {
                                return;
                            }
                            haspwd = true;
                        }
                        else if (CNN.boolConfig("DeleteDishNeedManagerPassword") && !haspwd)
                        {//在红单页面删除  已完成菜
                            CNN.isLogin = false;
                            if (!LoginLib.SuperLogin())
                            {
                                return;
                            }
                            haspwd = true;
                        }

                        // deleted is toggled, so pressing delete again on an already-deleted void
                        // row restores it.
                        OrderDetailDataTable.Rows[i - 1]["deleted"] = !CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["deleted"]);
                        //初始化菜的顺序号(存储)
                        int thisprintseq = 0;
                        // printseq may be null or non-numeric; any conversion failure counts as 0.
                        try
                        {
                            thisprintseq = Convert.ToInt32(OrderDetailDataTable.Rows[i - 1]["printseq"]);
                        }
                        catch
                        {
                            thisprintseq = 0;
                        }
                        // A newly deleted row is moved to 999 or above: printseq 3 on index 2
                        // becomes 999 + 3 + 2 = 1004. A value already at 999 or more is left
                        // alone, so repeated toggling never raises it twice, and restoring the row
                        // keeps the raised value.
                        if (CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["deleted"]) == true && thisprintseq < 999)
                            OrderDetailDataTable.Rows[i - 1]["printseq"] = 999 + thisprintseq + i;
                        // The add-one button follows the last processed row and is disabled while
                        // that row is deleted.
                        BtAddOne.Enabled = !CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["deleted"]);
                        this.isHasVoidDish = true;
                    }

                }
                OrderDetailDataTable.AcceptChanges();
                SpecialDetailTable.AcceptChanges();

                // Only this list path updates the order's void state through IfNeedVoid, SetVoid
                // or SetNotVoid and calls ProcessDetail; the single-row and multi-select paths go
                // straight to the shared tail.
                if (IfNeedVoid())
                {
                    CNN.SetVoid(OrderID);
                }
                else
                {
                    CNN.SetNotVoid(OrderID);
                }
                ProcessDetail();
            }
            else
            {
                if (!MultiSelect)
                {

                    // With currentOldDishIndex at -1 no row is changed, but the shared tail below
                    // still runs.
                    if (currentOldDishIndex > -1)
                    {
                        if (OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword") && !haspwd)
                        {
                            CNN.isLogin = false;
                            if (!LoginLib.SuperLogin())
                            {
                                return;
                            }
                            haspwd = true;
                        }

                        bool isv = false;
                        if (OrderID > -1)
                            isv = CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]);
                        //printChecked单不管选没选中菜 都需要二级密码
                        if ((OrderID > -1) && (CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"])) && isv == false && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword"))
                            isv = true;

                        if (oldLocation == 0 && currentOldDishIndex > 0)
                            oldLocation = currentOldDishIndex;

                        //按红叉 不隐藏菜 issue3645
                        if (isv)//已做菜 做删除处理（需要密码）
                        {
                            if (CNN.boolConfig("DeleteDishNeedBossPassword") && !haspwd)
                            {//在红单页面删除   已完成菜
                                CNN.isLogin = false;
                                if (!LoginLib.BossLogin())
                                {
                                    return;
                                }
                                haspwd = true;
                            }
                            else if (CNN.boolConfig("DeleteDishNeedManagerPassword") && !haspwd)
                            {//在红单页面删除  已完成菜
                                CNN.isLogin = false;
                                if (!LoginLib.SuperLogin())
                                {
                                    return;
                                }
                                haspwd = true;
                            }

                        }



                        // Unlike the list path, the single-row path toggles deleted for every row,
                        // finished or not, and never zeroes the quantity or removes specials; only
                        // void rows ask for a boss or manager password.
                        OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"] = !CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"]);

                        //初始化菜的顺序号(存储)
                        int thisprintseq = 0;
                        try
                        {
                            thisprintseq = Convert.ToInt32(OrderDetailDataTable.Rows[currentOldDishIndex]["printseq"]);
                        }
                        catch
                        {
                            thisprintseq = 0;
                        }
                        if (CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"]) == true && thisprintseq < 999)
                        {
                            // Here the 0-based currentOldDishIndex is added, so printseq 0 on
                            // index 1 becomes 1000, where the list path would add the 1-based
                            // index.
                            OrderDetailDataTable.Rows[currentOldDishIndex]["printseq"] = 999 + thisprintseq + currentOldDishIndex;
                        }

                        this.isHasVoidDish = true;
                    }
                    if (currentOldDishIndex > -1)
                        BtAddOne.Enabled = !CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"]);


                }
                else
                {


                    ArrayList ifist2 = GetSelectDishIndexID();
                    if (ifist2.Count > 0)
                    {
                        foreach (int i in ifist2)
                        {
                            if (oldLocation == 0 && (i - 1) > 0)
                                oldLocation = i - 1;

                            if (OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword") && !haspwd)
                            {
                                CNN.isLogin = false;
                                if (!LoginLib.SuperLogin())
                                {
                                    return;
                                }


                                haspwd = true;
                            }

                            //按红叉 不隐藏菜 issue3645
                            if (CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]) == false && (OrderID <= -1 || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]) == false))//未做菜
                            {
                                // The unfinished test above does not check
                                // PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword: on a
                                // saved, print-checked order every row goes to the else branch and
                                // is flagged deleted, even when isv stays false there and no
                                // password is asked.
                                OrderDetailDataTable.Rows[i - 1]["quantity"] = 0;

                                DataRow[] delrows = this.SpecialDetailTable.Select("DishIDindex=" + i);
                                for (int j = 0; j <= delrows.Length - 1; j++)
                                {
                                    delrows[j].Delete();
                                }
                            }
                            else//已做菜改成删除 按红叉 不隐藏菜 issue3645
                            {
                                bool isv = false;
                                if (OrderID > -1)
                                    isv = CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]);
                                //printChecked单不管选没选中菜 都需要二级密码
                                if ((OrderID > -1) && (CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"])) && isv == false && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword"))
                                    isv = true;
                                if (isv)
                                {
                                    if (CNN.boolConfig("DeleteDishNeedBossPassword") && !haspwd)
                                    {//在红单页面删除   已完成菜
                                        CNN.isLogin = false;
                                        if (!LoginLib.BossLogin())
                                        {
                                            return;
                                        }
                                        haspwd = true;
                                    }
                                    else if (CNN.boolConfig("DeleteDishNeedManagerPassword") && !haspwd)
                                    {//在红单页面删除  已完成菜
                                        CNN.isLogin = false;
                                        if (!LoginLib.SuperLogin())
                                        {
                                            return;
                                        }
                                        haspwd = true;
                                    }
                                }

                                // Multi-select sets deleted to 1 outright instead of toggling, so
                                // repeating the action never restores a row.
                                OrderDetailDataTable.Rows[i - 1]["deleted"] = 1;
                                //批量删菜处理

                                //初始化菜的顺序号(存储)
                                int thisprintseq = 0;
                                try
                                {
                                    thisprintseq = Convert.ToInt32(OrderDetailDataTable.Rows[i - 1]["printseq"]);
                                }
                                catch
                                {
                                    thisprintseq = 0;
                                }
                                // No deleted check is needed before the 999 shift because the row
                                // has just been flagged; printseq 5 on index 3 becomes 1007.
                                if (thisprintseq < 999)
                                    OrderDetailDataTable.Rows[i - 1]["printseq"] = 999 + thisprintseq + i;
                                this.isHasVoidDish = true;
                            }


                        }
                        OrderDetailDataTable.AcceptChanges();
                        this.SpecialDetailTable.AcceptChanges();
                    }
                }
            }
            // Shared tail for all three paths: linked-dish voiding and combo processing, then the
            // edited flag.
            this.autoVoidLinkDishs();
            ProcessDetailComb();
            EditSuatu = true;

            // Reselection again needs a GetDishIndexID list and oldLocation above 1. In
            // multi-select mode it also needs the row count to differ from oldFisCount; in
            // single-select mode it always runs. Example: first index 5 gives oldLocation 4 and
            // revbut(3).
            if (ifist.Count > 0 && oldLocation > 0 && (oldLocation - 1) > 0)
            {
                if (oldLocation > OrderDetailDataTable.Rows.Count)
                    oldLocation = OrderDetailDataTable.Rows.Count;
                if (oldFisCount != OrderDetailDataTable.Rows.Count || !MultiSelect)
                    revbut(oldLocation - 1);
            }

            if (OrderDetailDataTable.Rows.Count == 1)
            {
                revbut(0);
                subOrderSplitTag = 0;
                subOrderSplitID = 0;
            }
            if (OrderDetailDataTable.Rows.Count == 0)
            {
                subOrderSplitTag = 0;
                subOrderSplitID = 0;
            }
            reCountDiscount();
            ShowList();
            //修改当向上滚动， 减菜后第一行显示异常
            if (iCurrPageStartIndex > 0 && iCurrPageShowLineNum < 1)
            {
                bnUp_Click(sender, e);
            }
            CNN.customerdisplay(0, this.lbconclusion.Text, "");
            palListEd.Visible = false;
            // Panels are hidden unless SpecialPanlNotAutoHide is on, and multi-select is switched
            // off after each delete unless MenuMultiSelect keeps it.
            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;


            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;
        }
        #endregion

        private void bnSpSpecial_Click(object sender, System.EventArgs e)
        {
            // SplitDish receives the whole 1-based selection; ShowList runs even when nothing was
            // selected.
            ArrayList ifist = GetDishIndexID(false);
            if (ifist.Count > 0)
            {
                SplitDish(ifist);
            }
            ShowList();
        }

        private void btdishclear_Click(object sender, System.EventArgs e)
        {
            palSpecialList.Visible = false;
            // Specials for all selected dishes are removed in a first pass, and fees are
            // recalculated only afterwards, so each RecaculateFee call finds no specials left on
            // its dish.
            ArrayList ifist = GetDishIndexID(false);
            if (ifist.Count > 0)
            {
                int i = 0;
                foreach (int Li in ifist)
                {
                    i = Li;
                    DataRow[] delrows = this.SpecialDetailTable.Select("DishIDindex=" + i);
                    for (int j = 0; j <= delrows.Length - 1; j++)
                    {
                        delrows[j].Delete();
                    }
                }
                double templsp = 0;
                double tempsum = 0;
                foreach (int Li in ifist)
                {
                    i = Li;
                    templsp = 0;
                    // RecaculateFee writes a per-dish amount into templsp, which is reset to 0
                    // before each call, and the amounts are added up in tempsum.
                    RecaculateFee(i, ref templsp);
                    tempsum += templsp;
                }
                ShowList();

                showspecial(filter, SpMenuPageNum);


                // Customer display types 1 and 2 each get the lbconclusion text with the same
                // second argument; any other type is not refreshed here.
                if (CNN.intConfig("customerdisplayType") == 1)
                {
                    CNN.CustomerDisplayLED1(this.lbconclusion.Text, "2");
                }
                if (CNN.intConfig("customerdisplayType") == 2)
                {
                    CNN.CustomerDisplayLED2(this.lbconclusion.Text, "2");
                }
                this.palSpFee.Visible = false;
            }
        }

        #region 刷卡
        private void chkTerminalPay_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking terminal payment hides the card-entry method tab; unchecking shows it
            // again.
            tabCredMethod.Visible = !chkTerminalPay.Checked;
        }

        private void rdPswiped_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged also fires when a radio is cleared, so the Checked test stops the
            // deselected button from overwriting CardPayType; each of the six radios sets its own
            // code from 1 to 6.
            if (rdPswiped.Checked)
            {
                CardPayType = 1;
            }
        }

        private void rdPKeyed_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdPKeyed.Checked)
            {
                CardPayType = 2;
            }
        }

        private void rdPPrev_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdPPrev.Checked)
            {
                CardPayType = 3;
            }
        }

        private void rdSSwiped_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdSSwiped.Checked)
            {
                CardPayType = 4;
            }
        }

        private void rdSKeyed_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdSKeyed.Checked)
            {
                CardPayType = 5;
            }
        }

        private void rdSPrev_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdSPrev.Checked)
            {
                CardPayType = 6;
            }
        }
        #endregion

        private void btnSubst_Click(object sender, System.EventArgs e)
        {
            ArrayList ifist = GetDishIndexID(false);
            if (ifist.Count > 0)
            {
                // Only the first selected 1-based index is kept as SubstituteNum and later
                // selections are ignored; IsSubStitute is raised before ShowList redraws.
                IsSubStitute = true;
                palListEd.Visible = false;
                if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                    plSpecialEdit.Visible = false;
                if (!CNN.boolConfig("MenuMultiSelect"))
                    MultiSelect = false;
                SubstituteNum = System.Convert.ToInt32(ifist[0]);
                ShowList();

            }
        }

        #region 电话
        private void bnCustomer_Click(object sender, System.EventArgs e)
        {
            // Outside POS ordering the button only stops AutoPhone and clears the pending-call
            // flag.
            if (!CNN.POSOrder)
            {
                AutoPhone.Enabled = false;

                CNN.HasNewCall = false;

            }
            else
            {
                // A paid order of any type other than 0 cannot change its customer.
                if (isPayOrder && OrderType != 0)
                    return;


                // ChangeCid is raised and CNN.AutoPhone cleared before the pending-call check, and
                // isAutoPhone is cleared afterwards whichever way that check goes.
                ChangeCid = true;
                CNN.AutoPhone = false;
                palListEd.Visible = false;
                this.plSpecialEdit.Visible = false;
                if (!CNN.boolConfig("MenuMultiSelect"))
                    MultiSelect = false;
                if (isAutoPhone && CNN.HasNewCall && (!EditSuatu || !CNN.OrderFormAct) && !CNN.HadLoadFrmCustInfo && !CNN.TelFormAct && CNN.DefaultLoadPage != 4)
                {
                    string custPhone = CNN.callerList.item(CNN.callerList.Count - 1).PhoneNumber;
                    string custName = CNN.callerList.item(CNN.callerList.Count - 1).Name;
                }
                isAutoPhone = false;

            }





        }

        private void setPhoneStatus(string cphone)
        {
            // Blanks Status on the phoneinfo row that matches the trimmed number, which is escaped
            // with MySqlHelper.EscapeString before it goes into the SQL text; the connection is
            // closed and disposed afterwards.
            MyDBC mycn = new MyDBC();
            string cmds = "update phoneinfo  set Status ='' where PhoneNo ='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(cphone.Trim()) + "'";
            mycn.UpdateDB(mycn.Mysqlconn, cmds, null);
            mycn.Mysqlconn.Close();
            mycn.Mysqlconn.Dispose();
            mycn = null;
        }
        private void bnCustomer_Click2(object sender, System.EventArgs e)
        {

            palChange.Visible = false;
            if (!CNN.POSOrder)
            {

                // Outside POS ordering no customer dialog opens: the waiter is cleared unless
                // MainMenuWaiterLogin is on, call detection is stopped, an error message is shown
                // and the home form is brought to the front.
                if (!CNN.boolConfig("MainMenuWaiterLogin"))
                {
                    WaiterID = -1;
                    CNN.WaiterID = -1;
                    lbWaiter.Text = "";
                }



                AutoPhone.Enabled = false;

                CNN.HasNewCall = false;

                frmShowMess f = new frmShowMess("Dish ID Error.\r\nTry  Database Synchronization in System Management.\r\nOr Contact Technical support Immidiately!", 5);
                f.ShowDialog();
                f.Dispose();
                CNN.HomeForm.Show();
                CNN.HomeForm.Activate();
                CNN.HomeForm.BringToFront();
            }
            else
            {
                if (isPayOrder && OrderType != 0)
                    return;

                // CNN.OrderType gets the form's type before the dialog; when the dialog reports a
                // change, setOrderType is later called with CNN.OrderType.
                CNN.OrderType = OrderType;

                AutoPhone.Enabled = false;
                palListEd.Visible = false;
                this.plSpecialEdit.Visible = false;
                if (!CNN.boolConfig("MenuMultiSelect"))
                    MultiSelect = false;
                frmCnInfo f;
                // isautoPhone2 records whether a call was pending before the branch below clears
                // isAutoPhone and CNN.HasNewCall; it later decides whether an order that already
                // has dishes is started afresh.
                bool isautoPhone2 = isAutoPhone && CNN.HasNewCall;
                string custPhone, custName;
                // A pending call on an unedited form with no customer form already loaded takes
                // the newest caller, the last entry of callerList, stores its number in
                // CNN.autoInPhoneNum, opens the dialog with that number and name, and clears the
                // number's Status.
                if (isAutoPhone && !EditSuatu && CNN.HasNewCall && !CNN.HadLoadFrmCustInfo)
                {
                    CNN.HasNewCall = false;
                    isAutoPhone = false;
                    custPhone = CNN.callerList.item(CNN.callerList.Count - 1).PhoneNumber;
                    custName = CNN.callerList.item(CNN.callerList.Count - 1).Name;
                    CNN.autoInPhoneNum = custPhone;
                    f = new frmCnInfo(custPhone, custName);
                    setPhoneStatus(custPhone);

                }
                else
                {
                    // Without a pending call, no current customer (cid -1) opens an empty dialog;
                    // otherwise the dialog opens on the current customer, and editing or order
                    // types 1, 2 and 3 turn auto-phone mode off.
                    if (cid == -1)
                    {
                        isAutoPhone = false;
                        f = new frmCnInfo();
                    }
                    else
                    {
                        if (EditSuatu || OrderType == 2 || OrderType == 3 || OrderType == 1)
                            isAutoPhone = false;
                        f = new frmCnInfo(cid, cphone);
                    }
                }
                // PhoneDialog is true only while the modal dialog is open; it is cleared after
                // Dispose.
                PhoneDialog = true;
                f.ShowDialog();
                // changeStatu from the dialog gates everything that follows: order copying and the
                // new customer fields are applied only when it is true.
                bool tb = f.changeStatu;
                if (tb)
                {
                    // A new, not yet edited order that already holds dishes, with a call pending
                    // when the button was pressed, is started afresh before the new customer is
                    // applied.
                    if (OrderDetailDataTable.Rows.Count > 0 && isNewOrder && !EditSuatu && isautoPhone2)
                        NewOrder();

                    // Reordering: the chosen past order sameoid is loaded into a new detail table
                    // and turned into a fresh unsaved order.
                    if (f.getSameOrder && f.sameoid != -1)
                    {
                        if (OrderDetailDataTable.Rows.Count > 0)
                            NewOrder();

                        OrderDetailDataTable = new System.Data.DataTable();
                        CNN.GetOrderDetailInfo3(f.sameoid, ref OrderDetailDataTable);
                        // The clicked and discount columns are added here with defaults false and
                        // 0, which rows already in the table take on.
                        System.Data.DataColumn IsClicked = new System.Data.DataColumn("clicked", typeof(System.Boolean));
                        IsClicked.DefaultValue = false;
                        OrderDetailDataTable.Columns.Add(IsClicked);
                        System.Data.DataColumn discount = new System.Data.DataColumn("discount", typeof(System.Double));
                        discount.DefaultValue = 0;
                        OrderDetailDataTable.Columns.Add(discount);



                        double rprice = 0;
                        int rspl = 0;
                        bool rrequried = false;
                        int rargradid = 0;
                        bool rcommentisneed = false;
                        bool rchange = false;
                        bool ris4bulu = false;
                        bool ris4hebei = false;
                        int rIsTakeOutPrint = 0;
                        int rIsDistoryPrint = 0;
                        bool rIsNeedAskWhatName = false;
                        bool rIsNeedWaterLevelInput = false;
                        string thisdishpluid = "";

                        // Each copied row is detached from the old order (Orderid -1, finished 0)
                        // and repriced for the current OrderType through GetDishps; a dish that
                        // GetDishps rejects is flagged deleted and keeps its old price.
                        // currentDishPrintSeq is passed by ref, so the last lookup leaves its
                        // value there.
                        for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
                        {
                            OrderDetailDataTable.Rows[i]["Orderid"] = -1;

                            OrderDetailDataTable.Rows[i]["finished"] = 0;
                            thisdishpluid = OrderDetailDataTable.Rows[i]["DISHID"].ToString().Trim();
                            if (!GetDishps(thisdishpluid, this.OrderType, ref rprice, ref rspl, ref rrequried, ref rargradid, ref rcommentisneed, ref rchange, ref ris4bulu, ref ris4hebei, ref rIsTakeOutPrint, ref rIsDistoryPrint, ref rIsNeedAskWhatName, ref rIsNeedWaterLevelInput, ref currentDishPrintSeq))
                            {
                                OrderDetailDataTable.Rows[i]["deleted"] = 1;
                            }
                            else
                            {
                                OrderDetailDataTable.Rows[i]["dishprice"] = rprice;

                            }

                        }

                        // Specials come from the copied order. For a split order (SplitMode "1")
                        // that has none, they are taken from the parent given by SplitFrom, or
                        // from the order itself when SplitFrom is empty. Example: split order 120
                        // with no specials and parent "118" loads the specials of 118.
                        int tempint = f.sameoid;// Order ID
                        string tempstr = CNN.SplitMode(tempint);   // 0 - normal  1 - split
                        string tempstr2 = CNN.SplitFrom(tempint); // parent 
                        if (tempstr2 == "")
                            tempstr2 = tempint.ToString(); // parent ID
                        int tempnum = CNN.SplitNum(Convert.ToInt32(tempstr2)) + 1;// child numbers
                        #region special
                        CNN.GetSpecialDetailInfo(f.sameoid, ref SpecialDetailTable);
                        if (SpecialDetailTable.Rows.Count == 0 && tempstr == "1")
                        {
                            CNN.GetSpecialDetailInfo(Convert.ToInt32(tempstr2), ref SpecialDetailTable);
                        }

                        // Every special is detached as well (oid -1), matching the detail rows.
                        for (int i = 0; i < SpecialDetailTable.Rows.Count; i++)
                        {
                            SpecialDetailTable.Rows[i]["oid"] = -1;
                        }
                        #endregion
                        // The form now holds an unsaved new order: OrderID -1, TodaysID 0, flagged
                        // new and edited.
                        OrderID = -1;
                        TodaysID = 0;
                        isNewOrder = true;
                        EditSuatu = true;
                    }

                    // Customer fields, delivery charge and the stored card data are copied from
                    // the dialog, whichever path opened it.
                    cphone = f.CustomerPhone;
                    cname = f.CustomerName;
                    cid = f.CustomerID;
                    ccity = f.CustomerCity;
                    caddr = f.CustomerAddr;
                    czip = f.CustomerZip;
                    cnote = f.Customernote;
                    cnote2 = f.Customernote2;
                    dchargeamount = f.DeliveryCharge;
                    isNewCustomer = f.isNewCustomer;
                    preAcctNo = f.preAcctNo;
                    preExpDate = f.preExpDate;
                    ShowList();
                    // Only an order that is already saved and has a customer is saved right away;
                    // a copied order stays unsaved because OrderID was set to -1 above.
                    if (OrderID != -1 && cid != -1)
                        SaveOrder(false, 0);
                }

                f.Dispose();
                PhoneDialog = false;
                if (tb)
                {
                    setOrderType(CNN.OrderType);
                }
                else
                {
                    // If the dialog made no change, a remembered OldOdtype other than -1 is
                    // restored to both the form and CNN and then reset.
                    if (OldOdtype != -1)
                    {
                        setOrderType(OldOdtype);
                        CNN.OrderType = OldOdtype;
                        OldOdtype = -1;
                    }
                }
                // A changed dialog that returned a customer ID but no phone is filled in from the
                // database by ID, delivery charge included.
                if (cphone.Trim().Length == 0 && cid != -1 && tb)
                {
                    CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref dchargeamount);
                }
                GetInfo();

                // Auto-phone is enabled if CNN.AutoPhone or
                // SaveCurrentOrderAndAutoLoadPhoneWhenCallIn is on, but a missing ComPort or
                // CallIDflag being off disables it in every case.
                AutoPhone.Enabled = CNN.AutoPhone || CNN.boolConfig("SaveCurrentOrderAndAutoLoadPhoneWhenCallIn");
                if (CNN.config("ComPort").Length == 0 || !CNN.boolConfig("CallIDflag"))
                    AutoPhone.Enabled = false;
            }

        }
        #endregion

        public void GetInfo()
        {
            // The header shows name, phone in brackets and address on three lines; a phone that is
            // already known is used as it is.
            if (cphone != "")
            {
                lbinfo.Text = cname + Globals.CRLF + "(" + cphone + ")" + Globals.CRLF + caddr;
                lbinfo.Font = CustomerFont;
                pictCustomer.Visible = false;
            }
            else if (cid != -1)
            {
                // Reaching here means cphone is empty, so the customer is loaded by cid, and the
                // delivery charge goes into the local d, leaving dchargeamount unchanged. With
                // neither phone nor ID the label is left untouched.
                if (cphone.Trim().Length == 0)
                {
                    double d = 0;
                    CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref d);
                }
                lbinfo.Text = cname + Globals.CRLF + "(" + cphone + ")" + Globals.CRLF + caddr;
                lbinfo.Font = CustomerFont;
                pictCustomer.Visible = false;
            }
        }

        private void btOrderType_Click(object sender, System.EventArgs e)
        {
            // Opening the type dialog on a saved order marks it edited even if the dialog is then
            // cancelled.
            if (OrderID != -1)
                EditSuatu = true;
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;
            frmOrderFilter f = new frmOrderFilter();
            // The filter dialog is modal; unless f.status comes back true the order type stays as
            // it was.
            f.ShowDialog();
            if (f.status)
            {
                OrderType = f.OrderType;
                setOrderType2(OrderType);
                // Delivery charge applies when AllOrderTypeCanAddDcharge is on, for type 0, or
                // when the type's digits appear anywhere in OrderTypeCanAddDcharge. With "1,3",
                // type 3 gets it and type 2 has dcharge set to 0; because this is a substring
                // match, type 13 would match "13" but not "1,3".
                if (CNN.boolConfig("AllOrderTypeCanAddDcharge") || OrderType == 0 || CNN.config("OrderTypeCanAddDcharge").IndexOf(OrderType.ToString()) != -1)
                {
                    setDcharge();

                }
                else
                {
                    dcharge = 0;
                }

                ShowList();
                // If the payment panel is open, btnPay_Click runs again with the new type applied.
                if (palPay.Visible)
                {
                    btnPay_Click(sender, e);
                }
            }
        }
    }
}
