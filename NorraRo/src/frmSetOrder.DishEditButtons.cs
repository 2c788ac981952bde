/*
 * Handles the order screen's edit buttons. They change the dish rows in OrderDetailDataTable and
 * the extra items attached to them in SpecialDetailTable. The add and minus handlers act on the
 * selected rows from GetDishIndexID, which are 1-based, or on the 0-based currentOldDishIndex when
 * nothing is selected; config flags decide whether to raise a quantity or add a new line, and
 * whether a password is needed before a saved or finished line is reduced. Other handlers set the
 * free and employee-dish flags, undo deletions, page through a panel of a dish's extras, choose
 * the card type for payment, and gather coupons into CouponList before saveCoupon writes their
 * total and codes to the orders table. Most handlers end by committing with AcceptChanges and
 * redrawing with reCountDiscount and ShowList.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using LanriRo;
using Common;
using MySql.Data.MySqlClient;

    namespace NorraRo
{
    /// <summary>
    /// Summary description for frmSetOrder.
    /// </summary>
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
        #region 特殊菜点菜按钮事件
        /// <summary>
        /// 点菜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BnAddOne_Click(object sender, System.EventArgs e)
        {
            // With no dish rows there is nothing to raise, so the click is ignored.
            if (OrderDetailDataTable.Rows.Count == 0)
                return;
            // The indexes returned here are 1-based (each use subtracts 1). When the list is
            // empty, the code falls back to currentOldDishIndex, which is already 0-based.
            ArrayList temdishindexlist = GetDishIndexID(false);
            double newquantity = 0;
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
            if (temdishindexlist.Count > 0)
            {
                foreach (int item in temdishindexlist)
                {
                    // If AddSameDishAsNewDishAfterSendAll is set and the row is already finished,
                    // the same dish goes in as a new line and the old line is left alone.
                    // CNN.addsprow then gets the source's 1-based index, its OrderID, the new row
                    // count and SpecialDetailTable.
                    if (CNN.boolConfig("AddSameDishAsNewDishAfterSendAll") && CNN.GetBoolean(OrderDetailDataTable.Rows[item - 1]["finished"]))
                    {
                        AddDish(OrderDetailDataTable.Rows[item - 1]["dishID"].ToString());
                        CNN.addsprow(item, Convert.ToInt32(OrderDetailDataTable.Rows[item - 1]["OrderID"]), OrderDetailDataTable.Rows.Count, SpecialDetailTable);
                    }
                    else
                    {
                        // AddButtonOnlyMainDish also adds a new line, but without the finished
                        // check or the addsprow call.
                        if (CNN.boolConfig("AddButtonOnlyMainDish"))
                        {
                            AddDish(OrderDetailDataTable.Rows[item - 1]["dishID"].ToString());
                        }
                        else
                        {
                            // Otherwise the quantity goes up by one, e.g. 2 becomes 3, and
                            // finished is reset to 0 so the row counts as not sent again.
                            newquantity = Convert.ToDouble(OrderDetailDataTable.Rows[item - 1]["quantity"]);
                            newquantity++;
                            OrderDetailDataTable.Rows[item - 1]["quantity"] = newquantity;
                            OrderDetailDataTable.Rows[item - 1]["finished"] = 0;
                        }
                    }

                    // AutoDishQtyAdd runs with the 0-based index for every selected row, whichever
                    // branch above was taken.
                    AutoDishQtyAdd(item - 1);
                }
                // Commits all the row edits from the loop at once.
                OrderDetailDataTable.AcceptChanges();
            }
            else
            {
                // Same three-way choice for the single current row. addsprow receives
                // currentOldDishIndex + 1 so it gets the same 1-based form as in the loop.
                if (CNN.boolConfig("AddSameDishAsNewDishAfterSendAll") && CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]))
                {
                    AddDish(OrderDetailDataTable.Rows[currentOldDishIndex]["dishID"].ToString());
                    CNN.addsprow(currentOldDishIndex + 1, Convert.ToInt32(OrderDetailDataTable.Rows[currentOldDishIndex]["OrderID"]), OrderDetailDataTable.Rows.Count, SpecialDetailTable);
                }
                else
                {
                    if (CNN.boolConfig("AddButtonOnlyMainDish"))
                    {
                        AddDish(OrderDetailDataTable.Rows[currentOldDishIndex]["dishID"].ToString());
                    }
                    else
                    {
                        newquantity = Convert.ToDouble(OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]);
                        OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"] = newquantity + 1;
                        OrderDetailDataTable.Rows[currentOldDishIndex]["finished"] = 0;
                    }
                }

                AutoDishQtyAdd(currentOldDishIndex);
            }

            // Marks the order as edited, redraws the list and sends the lbconclusion text to the
            // customer display.
            EditSuatu = true;
            ShowList();
            CNN.customerdisplay(0, lbconclusion.Text, "");
        }

        /// <summary>
        /// 减菜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BnMinsOne_Click(object sender, System.EventArgs e)
        {
            // The extras panel is hidden even when the order turns out to be empty.
            palSpecialList.Visible = false;
            if (OrderDetailDataTable.Rows.Count == 0)
                return;

            ArrayList temdishindexlist = GetDishIndexID(false);
            double newquantity = 0;
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
            // Shared by every row of this click, so at most one password prompt appears per click
            // even when several rows need one.
            bool bVoidLogined = false;
            // Records the first affected row whose 0-based index is above 0, and its quantity
            // before the change. It is used at the end to pick which row to select again; 0 means
            // nothing has been recorded.
            int prevdishindex = 0;
            double prevquantity = 0;

            if (temdishindexlist.Count > 0)
            {
                foreach (int item in temdishindexlist)
                {
                    newquantity = Convert.ToDouble(OrderDetailDataTable.Rows[item - 1]["quantity"]);
                    // Row 0 is never recorded, since 0 means unset.
                    if (prevdishindex == 0 && (item - 1) > 0) { prevdishindex = item - 1; prevquantity = newquantity; }

                    //已存订单中进行退菜即必需要进行网络验证
                    if (OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[item - 1]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword") && !bVoidLogined)
                    {
                        // Clears CNN.isLogin before prompting. A refused login returns from the
                        // whole handler at once, so the refresh steps at the end do not run.
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        bVoidLogined = true; //一张小票登陆一次
                    }
                    //已出单菜退菜即必需要进行网络验证
                    bool isPrinted = false;
                    // For a saved order (OrderID above -1), a row counts as printed when its
                    // finished flag is set. For an unsaved order it stays false, so no printed-row
                    // password applies.
                    if (OrderID > -1)
                        isPrinted = CNN.GetBoolean(OrderDetailDataTable.Rows[item - 1]["finished"]);
                    // When the order's isPrintChecked flag is set and
                    // PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword is on, every row is
                    // treated as printed, finished or not.
                    if (OrderID > -1 && CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]) && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword")) isPrinted = true;
                    // The boss password is checked first. The manager branch is an else-if, so
                    // only one prompt is ever shown for a row.
                    if (isPrinted && CNN.boolConfig("DeleteDishNeedBossPassword") && !bVoidLogined)
                    {
                        CNN.isLogin = false;
                        if (!LoginLib.BossLogin())
                        {
                            return;
                        }
                        bVoidLogined = true; //一张小票登陆一次
                    }
                    else if (isPrinted && CNN.boolConfig("DeleteDishNeedManagerPassword") && !bVoidLogined)
                    {
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        bVoidLogined = true; //一张小票登陆一次
                    }


                    // Called with the 0-based index before this row's quantity is lowered.
                    AutoDishQtySub(item - 1);


                    // The 0.001 tolerance catches quantities of 1 or less in double arithmetic: 1
                    // gives 0 and 0.5 gives -0.5, and both count as going to zero or below.
                    if ((newquantity - 1) < 0.001)
                    {
                        // A printed row on a saved order keeps its quantity and is flagged
                        // deleted. Any other row simply takes the lowered quantity, e.g. 1 becomes
                        // 0.
                        if (OrderID != -1 && isPrinted)//已保存订单不能出单数为0，退菜或标记退菜
                        {
                            if (item > 0)//第一项为必须选定一项，将由保存程序剔除。
                                OrderDetailDataTable.Rows[item - 1]["deleted"] = 1;
                        }
                        else
                        {
                            newquantity--;
                            OrderDetailDataTable.Rows[item - 1]["quantity"] = newquantity;
                        }
                    }
                    else
                    {
                        // Quantities above 1 drop by one, e.g. 3 becomes 2.
                        newquantity--;
                        OrderDetailDataTable.Rows[item - 1]["quantity"] = newquantity;

                        if (isPrinted)
                        {
                            // Looks the row up by primary key using the 1-based index.
                            // splitorderdelete gets the row with currentOldDishIndex, both tables,
                            // 1 and OrderID, and its result is saved via SaveDataRowToDB.
                            DataRow newrow = OrderDetailDataTable.Rows.Find(item);
                            SaveDataRowToDB(CNN.splitorderdelete(newrow, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                        }

                    }
                }

            }
            else
            {
                // Without multi-select, only the current row is handled.
                if (!MultiSelect)
                {
                    //已存订单中进行退菜即必需要进行网络验证
                    if (OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword") && !bVoidLogined)
                    {
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        bVoidLogined = true; //一张小票登陆一次
                    }

                    // On this path AutoDishQtySub runs first, and the quantity is read after it.
                    AutoDishQtySub(currentOldDishIndex);
                    newquantity = Convert.ToDouble(OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]);
                    if ((newquantity - 1) < 0.001)
                    {
                        // The recording step is inside the at-or-below-one branch here, so
                        // prevquantity is always 1 or less on this path.
                        if (prevdishindex == 0 && (currentOldDishIndex) > 0) { prevdishindex = currentOldDishIndex; prevquantity = newquantity; }
                        //已出单菜退菜即必需要进行网络验证
                        bool isPrinted = false;
                        if (OrderID > -1)
                            isPrinted = CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]);
                        if (OrderID > -1 && CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]) && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword")) isPrinted = true;
                        if (isPrinted && CNN.boolConfig("DeleteDishNeedBossPassword") && !bVoidLogined)
                        {
                            CNN.isLogin = false;
                            if (!LoginLib.BossLogin())
                            {
                                return;
                            }
                            bVoidLogined = true; //一张小票登陆一次
                        }
                        else if (isPrinted && CNN.boolConfig("DeleteDishNeedManagerPassword") && !bVoidLogined)
                        {
                            CNN.isLogin = false;
                            if (!LoginLib.SuperLogin())
                            {
                                return;
                            }
                            bVoidLogined = true; //一张小票登陆一次
                        }

                        // isHasVoidDish is raised only when the row is printed and a password was
                        // entered during this click.
                        if (isPrinted && bVoidLogined) isHasVoidDish = true;
                        // Only a saved, printed row with a valid index gets the deleted flag.
                        if (OrderID != -1 && isPrinted != false && currentOldDishIndex > -1)//已保存订单不能出单数为0，退菜或标记退菜
                        {

                            OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"] = 1;
                        }
                        // After the last unit of the current row is removed, the +1 button is
                        // disabled.
                        BtAddOne.Enabled = false;
                    }
                    else
                    {
                        //已经发送厨房的订单进行的退菜需要做特殊退菜记录
                        //已进行出单的小票不能出单数为0,不能进行退菜

                        bool isPrinted = false;
                        if (OrderID > -1)
                            isPrinted = CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]);
                        if (OrderID > -1 && CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]) && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword")) isPrinted = true;
                        if (isPrinted && CNN.boolConfig("DeleteDishNeedBossPassword") && !bVoidLogined)
                        {
                            CNN.isLogin = false;
                            if (!LoginLib.BossLogin())
                            {
                                return;
                            }
                            bVoidLogined = true; //一张小票登陆一次
                        }
                        else if (isPrinted && CNN.boolConfig("DeleteDishNeedManagerPassword") && !bVoidLogined)
                        {
                            CNN.isLogin = false;
                            if (!LoginLib.SuperLogin())
                            {
                                return;
                            }
                            bVoidLogined = true; //一张小票登陆一次
                        }

                        // Above one unit the quantity drops by one, e.g. 2 becomes 1.
                        OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"] = newquantity - 1;

                        if (isPrinted)
                        {
                            // currentOldDishIndex + 1 turns the 0-based index into the 1-based key
                            // that Rows.Find expects here.
                            DataRow newrow = OrderDetailDataTable.Rows.Find(currentOldDishIndex + 1);
                            SaveDataRowToDB(CNN.splitorderdelete(newrow, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                        }
                    }
                }
                else //进行多选
                {
                    // In multi-select mode, rows come from GetSelectDishIndexID, also 1-based, and
                    // go through the same rules as the first loop.
                    ArrayList alSelectDishIndex = GetSelectDishIndexID();
                    if (alSelectDishIndex.Count > 0)
                    {
                        foreach (int item in alSelectDishIndex)
                        {
                            newquantity = Convert.ToDouble(OrderDetailDataTable.Rows[item - 1]["quantity"]);
                            if (prevdishindex == 0 && (item - 1) > 0) { prevdishindex = item - 1; prevquantity = newquantity; }
                            //已存订单中进行退菜即必需要进行网络验证
                            if (OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[item - 1]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword") && !bVoidLogined)
                            {
                                CNN.isLogin = false;
                                if (!LoginLib.SuperLogin())
                                {
                                    return;
                                }
                                bVoidLogined = true; //一张小票登陆一次
                            }
                            //已出单菜退菜即必需要进行网络验证
                            bool isPrinted = false;
                            if (OrderID > -1)
                                isPrinted = CNN.GetBoolean(OrderDetailDataTable.Rows[item - 1]["finished"]);
                            if (OrderID > -1 && CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]) && CNN.boolConfig("PrintedCheckOrderDeleteNotFinishDishNeedManagerPassword")) isPrinted = true;
                            if (isPrinted && CNN.boolConfig("DeleteDishNeedBossPassword") && !bVoidLogined)
                            {
                                CNN.isLogin = false;
                                if (!LoginLib.BossLogin())
                                {
                                    return;
                                }
                                bVoidLogined = true; //一张小票登陆一次
                            }
                            else if (isPrinted && CNN.boolConfig("DeleteDishNeedManagerPassword") && !bVoidLogined)
                            {
                                CNN.isLogin = false;
                                if (!LoginLib.SuperLogin())
                                {
                                    return;
                                }
                                bVoidLogined = true; //一张小票登陆一次
                            }

                            AutoDishQtySub(item - 1);
                            // As on the single-row path, the void flag needs both a printed row
                            // and a password entered during this click.
                            if (isPrinted && bVoidLogined) isHasVoidDish = true;
                            if ((newquantity - 1) < 0.001)
                            {
                                if (OrderID != -1 && isPrinted)//已保存订单不能出单数为0，退菜或标记退菜
                                {
                                    if (item > 0)//第一项为必须选定一项，将由保存程序剔除。
                                        OrderDetailDataTable.Rows[item - 1]["deleted"] = 1;
                                }
                                else
                                {
                                    newquantity--;
                                    OrderDetailDataTable.Rows[item - 1]["quantity"] = newquantity;
                                }
                            }
                            else
                            {
                                newquantity--;
                                OrderDetailDataTable.Rows[item - 1]["quantity"] = newquantity;

                                if (isPrinted)
                                {
                                    DataRow newrow = OrderDetailDataTable.Rows.Find(item);
                                    SaveDataRowToDB(CNN.splitorderdelete(newrow, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                                }

                            }
                        }
                        // Commits the multi-select edits before the shared processing below.
                        OrderDetailDataTable.AcceptChanges();
                    }
                }
            }

            // Post-processing order: ProcessDetail, autoVoidLinkDishs, a commit, then
            // ProcessDetailComb.
            ProcessDetail();
            autoVoidLinkDishs();
            OrderDetailDataTable.AcceptChanges();
            ProcessDetailComb();
            EditSuatu = true;
            // Selects the row before the recorded one, but only for the GetDishIndexID path, when
            // prevdishindex is at least 2 and the removed quantity was 1 or less. The index is
            // first clamped to the row count; e.g. prevdishindex 4 with quantity 1 selects row 3.
            if (temdishindexlist.Count > 0 && prevdishindex > 0 && (prevdishindex - 1) > 0)
            {
                if (prevdishindex > OrderDetailDataTable.Rows.Count) prevdishindex = OrderDetailDataTable.Rows.Count;
                if (prevquantity <= 1) revbut(prevdishindex - 1);
            }
            ///主菜清除后折扣点菜方式动态清除子菜点菜的模式
            if (OrderDetailDataTable.Rows.Count == 1)
            {
                // With one row left, that row is selected and the sub-order split values are
                // reset.
                revbut(0);
                subOrderSplitTag = 0;
                subOrderSplitID = 0;
            }
            if (OrderDetailDataTable.Rows.Count == 0)
            {
                // An empty order also clears the sub-order split values.
                subOrderSplitTag = 0;
                subOrderSplitID = 0;
            }
            reCountDiscount();
            ShowList();
            // If the current page no longer shows any lines, the list moves back a page through
            // the up-button handler.
            if (iCurrPageStartIndex > 0 && iCurrPageShowLineNum < 1)
            {
                this.bnUp_Click(sender, e);
            }
            CNN.customerdisplay(0, lbconclusion.Text, "");
        }
        #endregion
        private void rdCredit_CheckedChanged(object sender, System.EventArgs e)
        {
            // Credit checked sets EDCTypeNFC to 1 with a white background; unchecked sets 2 with
            // khaki. rdDebit_CheckedChanged sets the same values in mirror, so the two handlers
            // agree whichever one fires.
            if (rdCredit.Checked)
            {
                EDCTypeNFC = 1;
                rdCredit.BackColor = System.Drawing.Color.White;

            }
            else
            {
                EDCTypeNFC = 2;
                rdCredit.BackColor = System.Drawing.Color.Khaki;
            }
        }

        private void rdDebit_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdDebit.Checked)
            {
                // Mirror of rdCredit_CheckedChanged: debit checked means 2, unchecked means 1.
                EDCTypeNFC = 2;
                rdDebit.BackColor = System.Drawing.Color.White;

            }
            else
            {
                EDCTypeNFC = 1;
                rdDebit.BackColor = System.Drawing.Color.Khaki;
            }
        }

        #region 特殊菜筛选

        #region 特殊菜输入扩展区关闭
        private void spListHide_Click(object sender, System.EventArgs e)
        {
            palSpecialList.Visible = false;
        }
        #endregion

        #region 翻页
        private void btsplistpv_Click(object sender, System.EventArgs e)
        {
            // Never goes below page 0. The button's Tag holds the dish index that moreSpShow
            // stored there.
            if (currsplistPage > 0)
            {
                currsplistPage--;
                Button btpv = (Button)sender;
                string btTag = btpv.Tag.ToString().Trim();
                moreSpShow(Convert.ToInt32(btTag));
            }
        }

        private void btsplistnx_Click(object sender, System.EventArgs e)
        {
            // The last page is the item count divided by 9 in integer division, e.g. 30 items give
            // pages 0 to 3.
            if (currsplistPage < Convert.ToInt32(currsplistMaxLeng / 9))
            {
                currsplistPage++;
                Button btnx = (Button)sender;
                string btTag = btnx.Tag.ToString().Trim();
                moreSpShow(Convert.ToInt32(btTag));
            }
        }
        #endregion

        #region 特殊菜增删点菜平台
        private void moreSpShow(int i)
        {
            // List-style menus (MenuListStyle 1) never show this panel.
            if (CNN.intConfig("MenuListStyle") == 1) return;//列表风格点菜界面不需要显示
            // With AddSpecialShowFeePanel on, nothing is drawn and the panel is left as it is.
            if (CNN.boolConfig("AddSpecialShowFeePanel"))
            {
            }
            else
            {
                keyboard1.Visible = false;
                palSpecialList.Top = palMenu.Top + 5;
                if (CNN.intConfig("InterfaceStyle") == 1)
                {
                    palSpecialList.Left = 15;
                }
                else
                {
                    palSpecialList.Left = palListEd.Left;

                }

                // The panel fills the form width left over beside Pnlist, less a 30-pixel margin.
                palSpecialList.Width = CNN.WinFormWidth - Pnlist.Width - 30;
                SpecialList.Width = palSpecialList.Width;
                // Old buttons are removed so each call redraws the panel from scratch.
                SpecialList.Controls.Clear();
                DataRow[] drs;
                string dishID = "";
                string dishName = "";
                string strSpecialName = "";
                int tmpNum = 1;
                int sumRow = 0;
                // Each button row is the font height plus 20 pixels.
                int btHeight = Convert.ToInt32(OperateBtFont.GetHeight()) + 20;
                int newcol = 0;
                // Finds the dish row whose indexs column equals i. If there is none, or its dish
                // ID is empty, the panel is hidden.
                drs = OrderDetailDataTable.Select("indexs = " + i);
                if (drs.Length > 0) dishID = drs[0]["dishid"].ToString();
                if (dishID != "")
                {
                    CNN.getDishName(dishID, CNN.enLang, ref dishName);
                    spListDishName.Text = dishName;
                    // Gets this dish's extras, ordered by addid. The count is also stored in
                    // currsplistMaxLeng for the paging buttons.
                    DataRow[] drs1 = SpecialDetailTable.Select("  DishIDindex=" + i.ToString(), "addid");
                    currsplistMaxLeng = drs1.Length;
                    // The threshold is at least 2. Buttons are built and the panel shown only when
                    // the dish has more extras than this.
                    int temNum = CNN.intConfig("MoreSPecialItemsShowAlone");
                    if (temNum < 2) temNum = 2;
                    if (drs1.Length > temNum)
                    {
                        // Paging buttons appear only past 27 items, which is three columns of
                        // nine.
                        if (drs1.Length > 27)
                        {
                            btsplistpv.Visible = true;
                            btsplistnx.Visible = true;
                        }
                        else
                        {
                            btsplistpv.Visible = false;
                            btsplistnx.Visible = false;
                        }
                        // Both paging buttons carry the dish index, so their handlers can redraw
                        // the same dish.
                        btsplistpv.Tag = i;
                        btsplistnx.Tag = i;
                        // Starts at the first item of the current page, e.g. page 1 starts at item
                        // 9, and continues to the last item.
                        for (int j = currsplistPage * 9; j < drs1.Length; j++)
                        {
                            DataRow tRow = drs1[j];
                            int specialID = Convert.ToInt32(tRow["specialid"]);
                            int methodID = Convert.ToInt32(tRow["methodid"]);
                            string sItem = Convert.ToString(tRow["item"]).Trim();
                            double sFree = Convert.ToDouble(tRow["subfee"]);
                            string sItemStr = "";
                            // A count other than "1" is shown as a prefix, e.g. "2x ".
                            if (sItem == "1")
                                sItemStr = "";
                            else
                                sItemStr = sItem + "x ";
                            CNN.getspecialname(specialID, ref strSpecialName, CNN.enLang);
                            Button btnDel = new Button();
                            btnDel.BackColor = System.Drawing.Color.LightGreen;
                            // Each entry has a -1 button at x = col*260+10, a +1 button at +60 and
                            // a label at +110. The y position is (tmpNum + sumRow) * btHeight, so
                            // the first row is skipped.
                            Common.Globals.SetMyButton(btnDel, "Spdel1" + i.ToString(), "-1", newcol * 260 + 10, (tmpNum + sumRow) * btHeight, 50, btHeight, 30 + i, FlatStyle.Standard, OrderMenuFont);
                            btnDel.Click += new EventHandler(SpSubclick1);
                            // The tags have the form "dishIndex_specialID", e.g. "3_17", which the
                            // click handlers parse.
                            btnDel.Tag = i + "_" + specialID;
                            SpecialList.Controls.Add(btnDel);

                            Button btnAdd = new Button();
                            btnAdd.BackColor = System.Drawing.Color.LightGreen;
                            Common.Globals.SetMyButton(btnAdd, "Spadd1" + i.ToString(), "+1", newcol * 260 + 60, (tmpNum + sumRow) * btHeight, 50, btHeight, 30 + i, FlatStyle.Standard, OrderMenuFont);
                            btnAdd.Click += new EventHandler(SpAddclick1);
                            btnAdd.Tag = i + "_" + specialID;
                            SpecialList.Controls.Add(btnAdd);


                            Button btnPrice = new System.Windows.Forms.Button();
                            Common.Globals.SetMyButton(btnPrice, "SpidPrice" + specialID.ToString(), CNN.getSpecialMethod(methodID).Trim() + " " + sItemStr + strSpecialName.Trim() + " " + Common.Globals.rdm(sFree).Trim(), newcol * 260 + 110, (tmpNum + sumRow) * btHeight, iButtonWidth, btHeight, 79, FlatStyle.Flat, OrderMenuFont);
                            btnPrice.TextAlign = ContentAlignment.MiddleLeft;


                            btnPrice.Tag = i + "_" + specialID;
                            btnPrice.Click += new EventHandler(SpPriceClick);
                            SpecialList.Controls.Add(btnPrice);
                            sumRow++;
                            // After nine rows, drawing starts a new column 260 pixels to the
                            // right.
                            if (sumRow >= 9)
                            {
                                newcol++;
                                sumRow = 0;
                            }
                        }
                    }
                    if (currsplistMaxLeng > temNum)
                    {
                        palSpecialList.Visible = true;
                        // Forces a repaint so the newly added buttons appear at once.
                        this.Refresh();
                    }
                    else
                    {
                        palSpecialList.Visible = false;
                    }
                }
                else
                {
                    palSpecialList.Visible = false;
                }
            }
        }
        #endregion

        #region 增删已选菜。
        private void moreSpdelclick(object sender, System.EventArgs e)
        {
            // Splits the tag "dishIndex_specialID" at its first underscore. A tag with no
            // underscore, or one starting with it, does nothing.
            Button btn = (Button)sender;
            string btnTag = btn.Tag.ToString().Trim();
            int i = btnTag.IndexOf("_");
            if (i > 0)
            {
                string dishIndex = btnTag.Substring(0, i);
                string specialID = btnTag.Substring(i + 1);
                string temp = "specialid=" + specialID + " and DishIDindex=" + dishIndex;
                DataRow[] drs = SpecialDetailTable.Select(temp);
                if (drs.Length > 0)
                {
                    // Deletes only the last matching extra row, which removes one unit of that
                    // item.
                    drs[drs.Length - 1].Delete();
                    SpecialDetailTable.AcceptChanges();
                    double totalfee = 0;
                    double specialfee = 0;
                    int tindex;
                    // Re-reads the selection and calls RecaculateFee for each selected dish index.
                    dishindexlist = GetDishIndexID(false);

                    foreach (int dishindex in dishindexlist)
                    {
                        tindex = dishindex;
                        totalfee = 0;
                        RecaculateFee(tindex, ref totalfee);
                        specialfee = specialfee + totalfee;
                    }
                    ShowList();
                    // Redraws the extras panel for the same dish so the counts are current.
                    moreSpShow(Convert.ToInt32(dishIndex));
                }
            }
        }
        #endregion


        #endregion

        private void txtPayInput_TextChanged(object sender, EventArgs e)
        {
            // The typed text is read as cents: dots are removed and the number is multiplied by
            // 0.01. For example, "12.5" becomes "125", which shows as "1.25"; empty input shows
            // "0.00".
            string sTmp = txtPayInput.Text.Trim();
            sTmp = sTmp == "" ? "0" : sTmp;
            sTmp = sTmp.Replace(".", "");
            txtinput.Text = Common.Globals.StringFormat(Convert.ToDouble(sTmp) * 0.01, "0.00"); //小于二位小数部分进位
        }


        //用于手工输入权限来进行对菜进行定价。
        private void btDishDisc_Click(object sender, EventArgs e)
        {
            frmShowMess frmobj;
            // On a saved, paid order with PaidedOrderNotModify set, a message is shown and nothing
            // is changed.
            if (OrderID > 0)
            {

                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    frmobj = new frmShowMess("This Order is Paided!", 5);
                    frmobj.ShowDialog();
                    frmobj.Dispose();

                    return;
                }
            }
            // Ignored while the payment panel is open.
            if (palPay.Visible) return;
            ArrayList ssdishindexlist = GetDishIndexID(false);
            int cuindex = 0;
            if (ssdishindexlist.Count == 0)
            {
                return;
            }
            // Only the first selected row is priced.
            cuindex = Convert.ToInt32(ssdishindexlist[0]) - 1;
            string ssDishID = OrderDetailDataTable.Rows[cuindex]["DishID"].ToString();
            //加料不允许调整价格
            if (CNN.isInNoDiscount(CNN.getmenucatid(ssDishID).ToString()))
            {

                frmobj = new frmShowMess("This Dish No Discount!", 5);
                frmobj.ShowDialog();
                frmobj.Dispose();
                return;
            }
            else if (((Button)sender).Text == "VOID")
            {
                // A button labelled "VOID" clears the row's deleted flag instead of setting a
                // price, then refreshes.
                OrderDetailDataTable.Rows[cuindex]["deleted"] = 0;//反删除
                reCountDiscount();
                ShowList();
                return;
            }
            else
            {
                // An add-on line that is already finished cannot be priced, and the click is
                // silently ignored.
                if (CNN.isSubItem(ssDishID))//如果是加料。
                {
                    if (CNN.GetBoolean(OrderDetailDataTable.Rows[cuindex]["finished"]))//如果加料已经出单，则不允许定价处理
                    {

                        return;
                    }

                }
            }



            // A finished row needs the boss password if DeleteDishNeedBossPassword is set,
            // otherwise the manager password if DeleteDishNeedManagerPassword is set.
            if (CNN.GetBoolean(OrderDetailDataTable.Rows[cuindex]["finished"]) && CNN.boolConfig("DeleteDishNeedBossPassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.BossLogin())
                {
                    return;
                }
            }
            else if (CNN.GetBoolean(OrderDetailDataTable.Rows[cuindex]["finished"]) && CNN.boolConfig("DeleteDishNeedManagerPassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin())
                {
                    return;
                }
            }




            // Multi-select is switched off so the pricing applies to one row.
            if (MultiSelect)//同类菜处理。非多选，则不处理
            {
                MultiSelect = false;
                palListEd.Visible = false;
            }
            // The row is selected and the list refreshed before setDishDiscount runs on it.
            revbut(cuindex);//选中 然后非选中原来的选中,刷新明细
            refreshPnlist();
            setDishDiscount(cuindex);

            // If rows are still selected and the extras panel is open, it is reloaded; otherwise
            // it is hidden unless SpecialPanlNotAutoHide is on.
            dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {
                if (plSpecialEdit.Visible)
                {
                    showspecial(filter, SpMenuPageNum);
                    showspecialcat(SpCatPageNum);
                    loadMethod();
                }
            }
            else
            {
                if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                {
                    plSpecialEdit.Visible = false;
                    plSpecialEdit.SendToBack();
                }
            }
        }

        //点免单菜，注意小费处理
        private void btFreeDish_Click(object sender, EventArgs e)
        {
            ArrayList ssdishindexlist = GetDishIndexID(false);
            if (ssdishindexlist.Count == 0)
            {
                return;
            }
            EditSuatu = true;
            string strDiscount;
            foreach (int ssIndex in ssdishindexlist)
            {
                // A blank discount is read as "0". Subtracting the row's old discount from the
                // order's running Discount keeps the total right, e.g. 5 minus 2 leaves 3.
                strDiscount = Convert.ToString(OrderDetailDataTable.Rows[ssIndex - 1]["discount"]);
                //删除原单位折扣
                strDiscount = strDiscount.Trim().Length == 0 ? "0" : strDiscount.Trim();
                OrderDetailDataTable.Rows[ssIndex - 1]["freedish"] = true;
                OrderDetailDataTable.Rows[ssIndex - 1]["discount"] = 0;
                OrderDetailDataTable.AcceptChanges();
                Discount = Discount - Convert.ToDouble(strDiscount);
            }

            reCountDiscount();
            ShowList();
            setUnpaid();
        }

        private void btUnFreeDish_Click(object sender, EventArgs e)
        {
            ArrayList ssdishindexlist = GetDishIndexID(false);
            if (ssdishindexlist.Count == 0)
            {
                return;
            }
            EditSuatu = true;
            foreach (int ssIndex in ssdishindexlist)
            {
                // Clears the free flag and sets the discount to 0; the earlier discount is not
                // brought back. Employee-dish is cleared only when EnableEmployeeDish is on.
                OrderDetailDataTable.Rows[ssIndex - 1]["freedish"] = false;
                OrderDetailDataTable.Rows[ssIndex - 1]["discount"] = 0;
                if (CNN.boolConfig("EnableEmployeeDish")) OrderDetailDataTable.Rows[ssIndex - 1]["empdish"] = false;
                OrderDetailDataTable.AcceptChanges();
            }

            reCountDiscount();
            ShowList();
            setUnpaid();
        }
        /// <summary>
        /// 单点菜只以一员工价进行此判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btEmpDish_Click(object sender, EventArgs e)
        {
            ArrayList ssdishindexlist = GetDishIndexID(false);
            if (ssdishindexlist.Count == 0)
            {
                return;
            }
            EditSuatu = true;
            string strDiscount;
            foreach (int ssIndex in ssdishindexlist)
            {

                // Same as the free-dish handler, but also sets empdish on each selected row.
                strDiscount = Convert.ToString(OrderDetailDataTable.Rows[ssIndex - 1]["discount"]);
                //删除原单位折扣
                strDiscount = strDiscount.Trim().Length == 0 ? "0" : strDiscount.Trim();
                OrderDetailDataTable.Rows[ssIndex - 1]["freedish"] = true;
                OrderDetailDataTable.Rows[ssIndex - 1]["discount"] = 0;
                OrderDetailDataTable.Rows[ssIndex - 1]["empdish"] = true;
                OrderDetailDataTable.AcceptChanges();
                Discount = Discount - Convert.ToDouble(strDiscount);
            }

            ShowList();
            setUnpaid();
        }

        /// <summary>
        /// 点击量的修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSetQty_Click(object sender, EventArgs e)
        {
            frmShowMess frmobj;
            if (OrderID > 0)
            {

                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    frmobj = new frmShowMess("This Order is Paided!", 5);
                    frmobj.ShowDialog();
                    frmobj.Dispose();

                    return;
                }
            }
            if (palPay.Visible) return;
            ArrayList ssdishindexlist = GetDishIndexID(false);
            int cuindex = 0;
            if (ssdishindexlist.Count == 0)
            {
                return;
            }
            // Only the first selected row's quantity is edited, through ClickQ, and the discount
            // is recounted afterwards.
            cuindex = Convert.ToInt32(ssdishindexlist[0]) - 1;
            ClickQ(cuindex);
            reCountDiscount();
        }
        ///菜品的退菜 退菜问题的修改。
        private void btUnVoid_Click(object sender, EventArgs e)
        {
            // Only the multi-select selection is used here.
            ArrayList alSelectDishIndex = GetSelectDishIndexID();
            bool isVoidDish = false;
            if (alSelectDishIndex.Count > 0)
            {
                foreach (int item in alSelectDishIndex)
                {
                    // Rows not flagged deleted are left as they are.
                    if (CNN.GetBoolean(OrderDetailDataTable.Rows[item - 1]["deleted"]))
                    {
                        OrderDetailDataTable.Rows[item - 1]["deleted"] = 0;//反删除
                        isVoidDish = true;
                    }
                }
                OrderDetailDataTable.AcceptChanges();
                SpecialDetailTable.AcceptChanges();
                if (isVoidDish)
                {
                    // After the restore, IfNeedVoid decides whether the order itself stays marked
                    // void.
                    if (IfNeedVoid())
                    {
                        CNN.SetVoid(OrderID);//第二次处理时 如果只有一项
                    }
                    else
                    {
                        CNN.SetNotVoid(OrderID);
                    }
                    ProcessDetail();
                }
                ProcessDetailComb();
                EditSuatu = true;
                reCountDiscount();
                ShowList();
                palListEd.Visible = false;
                if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
                //重新设置成未退菜状态
                if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            }
        }

        private void btUnVoidAll_Click(object sender, EventArgs e)
        {
            // Every row is restored and the void marker cleared, then the order is marked not
            // void.
            for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
            {
                OrderDetailDataTable.Rows[i]["deleted"] = 0;//反删除
                isHasVoidDish = false;
            }
            OrderDetailDataTable.AcceptChanges();
            CNN.SetNotVoid(OrderID);
            ProcessDetail();
            SpecialDetailTable.AcceptChanges();
            EditSuatu = true;
            reCountDiscount();
            ShowList();
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
        }

        private void TabPage2_Enter(object sender, EventArgs e)
        {
            // The second payment tab sets EDCTypeNFC 2, checks rdSSwiped and sets CardPayType 4.
            // The first tab sets 1, rdPswiped and 1.
            EDCTypeNFC = 2;
            rdSSwiped.Checked = true;
            CardPayType = 4;

        }

        private void TabPage1_Enter(object sender, EventArgs e)
        {
            EDCTypeNFC = 1;
            rdPswiped.Checked = true;
            CardPayType = 1;
        }

        private void SetCoupon()
        {
            // The amount typed in txtinput, with empty read as 0.
            string sTmp = txtinput.Text.Trim();
            sTmp = sTmp == "" ? "0" : sTmp;
            double DishTotal;
            // Bad text in the unpaid box is replaced with its trimmed value, or "0" when empty.
            // If the text is still not a number, no coupon is applied.
            try
            {
                DishTotal = Convert.ToDouble(txtUnPaid.Text);
            }
            catch
            {
                // 如果用户修改了这个值,读取原来的
                txtUnPaid.Text = txtUnPaid.Text.Trim() == "" ? "0" : txtUnPaid.Text.Trim();
            }
            // DishTotal is the unpaid balance parsed from the text box.
            if (!double.TryParse(txtUnPaid.Text, out DishTotal)) return;
            frmShowMess frmobj;
            // A zero or negative balance blocks a coupon whenever a positive amount has been
            // entered.
            if (DishTotal <= 0 && Convert.ToDouble(sTmp) > 0)
            {
                frmobj = new frmShowMess("You can NOT PAY for this order because the balance is 0.\n You must void this order before you pay again.", 5);
                frmobj.ShowDialog();
                frmobj.Dispose();
                return;
            }


            frmCoupon frmobj1 = new frmCoupon();
            frmobj1.ShowDialog();
            if (frmobj1.isValid)//如果刷卡正确
            {
                // addCouponList returns true for a duplicate and adds the coupon only when it is
                // new. A duplicate shows a message and applies no fee.
                if (addCouponList(frmobj1))
                {
                    frmobj = new frmShowMess("Coupon (" + frmobj1.currentCoupon.Coupon_Code + ")  is duplicated  in this order.");
                    frmobj.ShowDialog();
                    frmobj.Dispose();
                    frmobj1.Dispose();
                    return;
                }

                // The coupon's fee is worked out from the unpaid balance. The label shows the
                // saved CouponAmount plus this pending amount, which saveCoupon later writes out.
                CurrentCouponAmount = frmobj1.currentCoupon.getCouponFee(DishTotal);
                chkCoupon.Checked = true;
                chkCoupon.Text = "Coupon:" + Common.Globals.StringFormat(CouponAmount + CurrentCouponAmount, "$0.00");
                ShowPrice();
            }
            frmobj1.Dispose();
        }
        /// <summary>
        /// 检查，如果重复则返回true
        /// </summary>
        /// <param name="frmobj"></param>
        /// <returns></returns>
        private bool addCouponList(frmCoupon frmobj)
        {
            // Compares by Coupon_ID across the whole list.
            bool ifExist = false;
            foreach (Coupon cp in CouponList)
            {
                if (cp.Coupon_ID == frmobj.currentCoupon.Coupon_ID)
                {
                    ifExist = true;
                }
            }
            if (ifExist)
            {

            }
            else
            {
                CouponList.Add(frmobj.currentCoupon);//添加到支付列表
            }
            return ifExist;
        }
        private void addCouponList(string vCouponStr)
        {
            if (vCouponStr.Length > 0)
            {
                // Splits a comma-separated string of codes and trims each one. Codes already in
                // the list are skipped, including repeats within the same string, so "A, B,A" adds
                // A and B once. An empty string adds nothing.
                string[] couponCodeArray = vCouponStr.Split(',');
                for (int i = 0; i < couponCodeArray.Length; i++)
                {
                    bool ifExist = false;
                    foreach (Coupon cp in CouponList)
                    {
                        if (cp.Coupon_Code == couponCodeArray[i].Trim())
                        {
                            ifExist = true;
                        }
                    }
                    if (ifExist)
                    {

                    }
                    else
                    {
                        CouponList.Add(new Coupon(couponCodeArray[i].Trim()));//添加到支付列表
                    }
                }
            }
        }
        //拼接优惠券串
        private string generateCouponCodeStr(ArrayList alCouponList)
        {
            // Joins the codes with commas and no spaces, e.g. "A,B". An empty list gives an empty
            // string.
            string CouponCodeStr = "";
            foreach (Coupon cp in alCouponList)
            {
                if (CouponCodeStr.Length == 0)
                {
                    CouponCodeStr = cp.Coupon_Code;
                }
                else
                {
                    CouponCodeStr = CouponCodeStr + ',' + cp.Coupon_Code;
                }
            }
            return CouponCodeStr;
        }
        /// <summary>
        /// 实现手动优惠券及预存卡同时支付的优惠券费用计算。
        /// </summary>
        /// <param name="vOrginCouponTotal">已经折算优惠券</param>
        /// <param name="countTotal">预存费用优惠券折算</param>
        /// <returns></returns>
        private double countCouponFee(double vOrginCouponTotal, double countTotal)
        {
            //检查优惠券列表，计算可抵扣费用
            double totalCouponFee = 0;
            double currentTotalCouponFee = 0;//预计总金额是否小于已有消费金额。
            // With no coupons, or a countTotal of 0 or less, vOrginCouponTotal is returned
            // unchanged.
            if (countTotal > 0 && CouponList.Count > 0)
            {
                foreach (Coupon cp in CouponList)
                {
                    totalCouponFee = totalCouponFee + cp.getCouponFee(countTotal);
                }

                // Each coupon's fee is based on countTotal, and the sum is capped at countTotal.
                // For example, countTotal 20 with fees 5 and 18 gives 23, capped to 20; with
                // vOrginCouponTotal 3 the result is 23.
                if (totalCouponFee < countTotal)
                {
                    currentTotalCouponFee = totalCouponFee;
                }
                else//优惠券抵扣金额大于需扣款总金额则只折算当前消费金额数
                {
                    currentTotalCouponFee = countTotal;
                }
            }
            return vOrginCouponTotal + currentTotalCouponFee;

        }
        /// <summary>
        /// 用于分离优惠券，保存到订单表中
        /// </summary>
        private void saveCoupon()
        {
            // On an unsaved order nothing is written and CurrentCouponAmount stays pending.
            if (OrderID == -1) { return; }
            MyDBC DBC = new MyDBC();
            string couponCodeStr = generateCouponCodeStr(CouponList);
            // couponTotal is increased by the pending amount rather than replaced. CouponCodes is
            // overwritten with the full escaped list.
            string command = "update  orders set couponTotal = couponTotal+" + CurrentCouponAmount.ToString() + " , CouponCodes = '" + MySqlHelper.EscapeString(couponCodeStr) + "' where OrderID=" + OrderID;
            DBC.UpdateDB(DBC.Mysqlconn, command);
            // The connection is closed and disposed right after the single update.
            DBC.Mysqlconn.Close();
            DBC.Mysqlconn.Dispose();
            DBC = null;
            //刷新界面
            CNN.ordertable.Rows[0]["couponTotal"] = Convert.ToDouble(CNN.ordertable.Rows[0]["couponTotal"]) + CurrentCouponAmount;
            CNN.ordertable.Rows[0]["CouponCodes"] = couponCodeStr;
            // The pending amount moves into CouponAmount and is reset to 0, so a later save does
            // not add it twice.
            CouponAmount = CouponAmount + CurrentCouponAmount;
            CurrentCouponAmount = 0;
        }

    }


}
