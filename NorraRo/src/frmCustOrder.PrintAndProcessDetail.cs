/*
 * Prints and re-prints order tickets, and keeps the order screen's detail rows consistent after
 * edits. PrintOrderPackage and RePrintOrderPackage read the paid flag and build a PrintData pack.
 * They then call PrintDocThread or RePrintDocThread on the same thread. Those methods pick the
 * rows to print, may fill in a party tip, and hand everything to one of three printer classes
 * chosen by configuration. ProcessDetail, ProcessDetailComb and their helpers edit
 * OrderDetailDataTable and SpecialDetailTable in place, using the "indexs" column to link them,
 * and share comboArray and preComboCatId-style state during a combo pass. ReLoadOrder and the
 * Activated handler refill the form's fields from the loaded order row and configuration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using LanriRo;
using NorraRo.PosControl;

namespace NorraRo
{
    public partial class frmCustOrder : Form
	{
        /// <summary>
        /// 判断是否是套餐
        /// </summary>
        /// <param name="DishID"></param>
        /// <param name="countItem">是套餐时返回计数，否则不改变</param>
        /// <returns>返回是否是套餐</returns>
        public bool isComboDishTitle (String DishID, ref int countItem)
        {
            bool ret = false;
            DataRow[] drs;
            // Only the first matching row is read, so when comboinfotable holds several rows for
            // one menuid, only the first row's ItemCount is returned.
            drs = CNN.comboinfotable.Select("menuid='"+DishID+"'");
            if (drs.Length > 0)
            { 
                ret = true;
                countItem = Convert.ToInt32(drs[0]["ItemCount"]);
            }else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// RePrintOrderPackage
        /// </summary>
        /// <param name="isPrintAll"></param>
        private void RePrintOrderPackage(bool isPrintAll)
        {
            // When no order row is loaded, the order counts as unpaid.
            bool isOrderPaid = false;
            if (CNN.ordertable.Rows.Count != 0)
                isOrderPaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);

            PrintData dataPack = new PrintData();
            // Runs before the detail table is copied, so any change it makes to that table is
            // carried into the copy.
            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                updatePrintSeqInformation();
            }
            DataTable dt1 = OrderDetailDataTable.Copy();
            // AcceptChanges acts only on the copy, marking its rows unchanged;
            // OrderDetailDataTable keeps its own row states.
            dt1.AcceptChanges();

            dataPack.IsOrderPaid = isOrderPaid;
            dataPack.printDataTable = dt1;
            dataPack.isPrintAll = isPrintAll;

            // RePrintDocThread is called directly here, so printing finishes on the caller's
            // thread before this method returns.
            RePrintDocThread(dataPack);
        }

        /// <summary>
        /// RePrintDocThread
        /// </summary>
        /// <param name="printData"></param>
        protected void RePrintDocThread(Object printData)
        {
            bool isOrderPaid = false;

            // The parameter is typed Object, so anything other than a PrintData makes this cast
            // throw.
            PrintData dataPack = (PrintData)printData;

            isOrderPaid = dataPack.IsOrderPaid;

            // The filter argument is the opposite of isPrintAll; which rows that keeps is decided
            // inside GetPrintOrderDetail.
            DataRow[] filterRows = GetPrintOrderDetail(!dataPack.isPrintAll);

            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction"))
            {
                // The automatic party tip applies only when all of these hold: auto tip is on, the
                // party has at least the configured number of people, OrderType is 1, and no tip
                // has been set yet (below 0.01). _Tip is a form field, so the value stays after
                // printing.
                if (CNN.boolConfig("DineInPartyAutoTip") && numperson >= CNN.intConfig("DineInPartyNumberOfPeople") &&
                    OrderType == 1 && _Tip < 0.01)
                {
                    // The rate is scaled by 100; for example, a tiprate of 0.18 gives _Tip = 18.
                    _Tip = Convert.ToDouble(CNN.tiprate * 100);
                }
            }

            // Every printer reads the order row, so with no order row there is no ticket to print.
            if (CNN.ordertable.Rows.Count == 0) return;
            // PrinterStation is used only when the print queue and printer station settings are
            // both on and this machine is the host. Otherwise ESCModePrinter chooses between
            // PrintNoDriver and PrintImplement. All three get the same constructor arguments.
            if (CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation") && CNN.isHost)
            {
                PrinterStation pfo = new PrinterStation(filterRows, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID,
                                             cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, isOrderPaid, preAcctNo, preExpDate);
                // discountPercentage is not a constructor argument, so it must be set before
                // RprDoc runs.
                pfo.discountPercentage = discountPercentage;
                pfo.RprDoc();
            }
            else
            {
                if (CNN.boolConfig("ESCModePrinter"))
                {
                    PrintNoDriver pfo = new PrintNoDriver(filterRows, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID,
                                             cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, isOrderPaid, preAcctNo, preExpDate);
                    pfo.discountPercentage = discountPercentage;
                    pfo.RprDoc();
                }
                else
                {
                    PrintImplement pfo = new PrintImplement(filterRows, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID,
                                             cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, isOrderPaid, preAcctNo, preExpDate);
                    pfo.discountPercentage = discountPercentage;
                    pfo.RprDoc();
                }
            }
        }

        /// <summary>
        /// PrintOrderPackage
        /// </summary>
        /// <param name="isPrintAll"></param>
        private void PrintOrderPackage(bool isPrintAll)
        {
            bool isOrderPaid = false;
            // When no order row is loaded, the order counts as unpaid, as in the reprint path.
            if (CNN.ordertable.Rows.Count != 0)
                isOrderPaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);

            PrintData dataPack = new PrintData();
            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                updatePrintSeqInformation();
            }
            // Unlike the reprint path, this copy keeps the row states it had in
            // OrderDetailDataTable, because AcceptChanges is not called on it.
            DataTable dt1 = OrderDetailDataTable.Copy();
            dataPack.IsOrderPaid = isOrderPaid;
            dataPack.printDataTable = dt1;
            dataPack.isPrintAll = isPrintAll;

            PrintDocThread(dataPack);
        }

        /// <summary>
        /// PrintDocThread
        /// </summary>
        /// <param name="printData"></param>
        protected void PrintDocThread(Object printData)
        {
            bool isOrderPaid = false;
            bool isPrintAll = false;

            PrintData dataPack = (PrintData)printData;

            isOrderPaid = dataPack.IsOrderPaid;
            isPrintAll = dataPack.isPrintAll;

            DataRow[] filterRows;
            // When printing everything with SendAllNotFinish on, the parameterless overload
            // chooses the rows; every other case passes the opposite of isPrintAll, as the reprint
            // path does.
            if (isPrintAll && CNN.boolConfig("SendAllNotFinish"))
            {
                filterRows = GetPrintOrderDetail();
            }
            else
            {
                filterRows = GetPrintOrderDetail(!isPrintAll);
            } 

            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction"))
            {
                // This tip rule is the same as in RePrintDocThread: for example, a tiprate of 0.15
                // sets _Tip to 15 when no tip was set.
                if (CNN.boolConfig("DineInPartyAutoTip") && numperson >= CNN.intConfig("DineInPartyNumberOfPeople") &&
                    OrderType == 1 && _Tip < 0.01)
                {
                    _Tip = Convert.ToDouble(CNN.tiprate * 100);
                }
            }

            // Every printer reads the order row, so with no order row there is no ticket to print.
            if (CNN.ordertable.Rows.Count == 0) return;
            // The printer is chosen as in RePrintDocThread, but prDoc is called here instead of
            // RprDoc.
            if (CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation") && CNN.isHost)
            {
                PrinterStation pfo = new PrinterStation(filterRows, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID,
                                             cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, isOrderPaid, preAcctNo, preExpDate);
                pfo.discountPercentage = discountPercentage;
                pfo.prDoc();
            }
            else
            {
                if(CNN.boolConfig("ESCModePrinter"))
                {
                    PrintNoDriver pfo = new PrintNoDriver(filterRows, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID,
                                                 cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, isOrderPaid, preAcctNo, preExpDate);
                    pfo.discountPercentage = discountPercentage;
                    pfo.prDoc();
                }
                else
                {
                    PrintImplement pfo = new PrintImplement(filterRows, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID,
                                                 cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, isOrderPaid, preAcctNo, preExpDate);
                    pfo.discountPercentage = discountPercentage;
                    pfo.prDoc();
                }
            }

        }

		private void showMenu()
		{
			palShow.Visible = true;
		}

		private void hideMenu()
		{
			palShow.Visible = false;
		}

        /// <summary>
        /// Adds one priced line with quantity 1 and no fee, then refreshes the list and the
        /// customer display.
        /// </summary>
        internal int AddQuickDish(double price)
        {
            int RefIndex;
            DataView dv = OrderDetailDataTable.DefaultView;
            // The new row's index is one more than the "indexs" of the last row in the default
            // view, or 1 when the view is empty. For example, if the last visible row has indexs
            // 4, the new row gets 5. The result depends on the view's current sort and filter.
            if (dv.Count == 0)
            {
                RefIndex = 1;
            }
            else
            {
                DataRowView dr = dv[dv.Count - 1];
                int indexs = Convert.ToInt32(dr["indexs"]);
                RefIndex = indexs + 1;
            }
            DataRow drs = OrderDetailDataTable.NewRow();
            ClearFlag();
            drs["quantity"] = 1;
            drs["indexs"] = RefIndex;
            drs["OrderID"] = OrderID;
            // Every quick line uses this fixed DishID.
            drs["DishID"] = "999999";
            drs["fee"] = 0;
            drs["dishprice"] = price;
            drs["taxable"] = true;
            drs["finished"] = false;
            drs["deleted"] = false;
            drs["clicked"] = true;
            drs["freedish"] = false;
            drs["printseq"] = false;
            OrderDetailDataTable.Rows.Add(drs);
            // The new row is committed at once, so it is stored as unchanged, not as added.
            OrderDetailDataTable.AcceptChanges();
            ShowList();
            this.Update();
            CNN.customerdisplay(price, lbconclusion.Text, "Dish Price");
            // Returns 1 in every case; nothing in this method returns any other value.
            return 1;
        }

        private void ButtonQuickCasherInput_Click(object sender, EventArgs e)
        {
        }

        public bool IfFinished()
		{
			// Only rows in the default view are checked. With an empty view, the loop never runs
			// and the order counts as finished.
			for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
			{
				if (!CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["finished"]))
				{
					return false;
				}
			}
			return true;
		}

		public bool IfNeedVoid()
		{
			// Returns true as soon as any visible row is marked deleted; an empty view gives
			// false.
			for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
			{
				if (CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["deleted"]))
				{
					return true;
				}
			}
			return false;
		}

		public bool IfVoidSend()
		{
			for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
			{
				// A row counts only if it is deleted and its IsSendAll flag is not set.
				if (CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["deleted"]) && !CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["IsSendAll"])) 
				{
					return true;
				}
			}
			return false;
		}

        public int getDetailSplitNum(int SubSplitID)
        {
            int x = 0;
            // Counts the visible rows whose SplitID equals SubSplitID. If no row matches, the
            // result is 0.
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
            {
                if (Convert.ToInt32(OrderDetailDataTable.DefaultView[i]["SplitID"]) == SubSplitID)
                    x++;
            }
            return x;
        }

        private void lblDelievery_Click(object sender, EventArgs e)
        {
        }

        private void lblTipDel_Click(object sender, EventArgs e)
        {
        }

        private void lblDiscountNew_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sums (dishprice + fee) * quantity over rows that are neither deleted nor free and whose
        /// menu category is in the comma-separated NotDiscountMenuCata setting. For example, with
        /// the setting "3,7", a category-3 row priced 10 with fee 1.5 and quantity 2 adds 23. An
        /// empty setting gives 0.
        /// </summary>
        private double getNotDiscountAmount(DataTable oddetailtb)
        {
            double NotDiscountAmount = 0.00;
            string catid = "";
            string notdiscatids = CNN.config("NotDiscountMenuCata");
            if (notdiscatids != "")
            {
                // The entries are not trimmed, and isInArry compares exact strings, so "3, 7"
                // holds " 7", which never matches "7".
                string[] discatids = notdiscatids.Split(",".ToCharArray());
                for (int i = 0; i < oddetailtb.Rows.Count; i++)
                {
                    catid = CNN.getmenucatid(oddetailtb.Rows[i]["DishID"].ToString()).ToString();
                    if (!CNN.GetBoolean(oddetailtb.Rows[i]["deleted"]) && !CNN.GetBoolean(oddetailtb.Rows[i]["freedish"]))
                    {
                        if (isInArry(discatids, catid))
                        {
                            NotDiscountAmount = NotDiscountAmount + (Convert.ToDouble(oddetailtb.Rows[i]["dishprice"]) + Convert.ToDouble(oddetailtb.Rows[i]["fee"])) * Convert.ToDouble(oddetailtb.Rows[i]["quantity"]);
                        }
                    }
                }
            }
            return NotDiscountAmount;
        }

        private bool isInArry(string[] DisCata, string CataID)
        {
            // A linear search with exact, case-sensitive string equality.
            for (int i = 0; i < DisCata.Length; i++)
            {
                if (DisCata[i] == CataID)
                    return true;
            }
            return false;
        }

        private void lblTax_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The check box means the order pays no tax, so every row's taxable flag is cleared when it
        /// is checked and taken again from the menu when it is unchecked, before prices are
        /// recalculated.
        /// </summary>
        private void chkPaytaxable_CheckedChanged(object sender, EventArgs e)
        {
            double price = 0;
            int typeid = 0;
            bool taxable = true;
            int countlimit = 0;
            bool IsColor = false;
            bool IsAccount = false;
            for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
            {
                // taxable starts false for each row. When the box is checked, the &&
                // short-circuits and GetDishps is never called, so every row ends up non-taxable.
                taxable = false;
                // When the box is unchecked, GetDishps writes the menu's taxable flag into
                // taxable. If GetDishps returns false, the row falls back to taxable = true.
                if (!chkPaytaxable.Checked && !GetDishps(OrderDetailDataTable.Rows[i]["DishID"].ToString(), OrderType, ref price, ref typeid, ref taxable, ref countlimit, ref IsColor, ref IsAccount))
                {
                    taxable = true;
                }
                OrderDetailDataTable.Rows[i]["taxable"] = taxable;
            }
            OrderDetailDataTable.AcceptChanges();
            // Prices are recalculated only after every row's flag has been rewritten and
            // committed.
            ShowPrice();
        }

        private void bnUp_Click(object sender, EventArgs e)
        {
            // Moves back one page of CurrPageButtonNum items, with 0 as the lowest start.
            iPnlistItemIndex2Show = iPnlistItemIndex2Show - CurrPageButtonNum;
            if (iPnlistItemIndex2Show < 0) iPnlistItemIndex2Show = 0;
            // The up button is disabled once the start, minus iButtonNum, reaches 0 or below. For
            // example, going from 12 back by 6 gives 6; with iButtonNum 6, that gives 0, so the
            // button is disabled.
            if (iPnlistItemIndex2Show - iButtonNum <= 0)
            {
                bnUp.Enabled = false;
            }
            refreshPnlist();
        }

        private void bndn_Click(object sender, EventArgs e)
        {
            iPnlistItemIndex2Show = iPnlistItemIndex2Show + CurrPageButtonNum;
            // The start is capped at the last row index. With no rows, this cap sets it to -1.
            if (iPnlistItemIndex2Show > OrderDetailDataTable.Rows.Count - 1) iPnlistItemIndex2Show = OrderDetailDataTable.Rows.Count - 1;
            refreshPnlist();
        }

        /// <summary>
        /// 删除数量为零的菜品并重新排列菜品索引
        /// </summary>
        private void ProcessDetail()
        {
            int dishindex;
            double qty;
            bool isFinished = false;
            // The loop runs backwards so that removing row i does not shift rows that have not
            // been visited yet.
            for (int i = OrderDetailDataTable.Rows.Count - 1; i > -1; i--)
            {
                dishindex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                qty = Convert.ToDouble(OrderDetailDataTable.Rows[i]["quantity"]);
                isFinished = CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]);
                // Rows with a quantity below 0.001 are treated as zero. On a new order (OrderID
                // -1) they are always removed. On a saved order they are removed only if not yet
                // finished, so finished zero-quantity lines stay.
                if (qty < .001)
                {
                    if (OrderID == -1 || (OrderID != -1 && !isFinished))
                    {
                        dishindex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                        OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[i]);
                        OrderDetailDataTable.AcceptChanges();
                        // The special rows that point at the removed line's index are only marked
                        // with Delete here; the AcceptChanges after the loop removes them.
                        DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + dishindex);
                        for (int k = 0; k <= drs.Length - 1; k++)
                        {
                            drs[k].Delete();
                        }
                    }
                }
            }
            SpecialDetailTable.AcceptChanges();
            // Renumbers the rows as 1..n in table order, moving each changed line's special rows
            // from the old index to the new one. For example, indexs 1, 3, 4 become 1, 2, 3, and
            // the specials with DishIDindex 3 become 2.
            for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
            {
                dishindex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                if (dishindex != i + 1)
                {
                    OrderDetailDataTable.Rows[i]["indexs"] = (i + 1);
                    DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + dishindex);
                    for (int k = 0; k <= drs.Length - 1; k++)
                    {
                        drs[k]["DishIDindex"] = (i + 1);
                    }
                }
            }
            OrderDetailDataTable.AcceptChanges();
            SpecialDetailTable.AcceptChanges();
        }

        /// <summary>
        /// 计算添加套餐中菜品的信息
        /// </summary>
        private void ProcessDetailComb()
        {
            string dishid = "";//当前处理行的菜品ID 
            string dishname = "";//当前处理行的菜品名称
            int dishindex = 0;//当前处理行的菜品索引
            bool IsCombo = false, IsComboTitle = false, Isfinished = false, Isdeleted = false;
            int cat_catid = 0;
            // rows is read once, and the loop indices and the rows == 1 test use this starting
            // count even after rows are inserted or removed below.
            int rows = OrderDetailDataTable.Rows.Count;
            // comboArray collects the indexs of combo item rows found while walking upward; a
            // group is closed when a title, a header or a plain dish is reached above them.
            comboArray.Clear();
            int preComboCatId = 0;//前一套餐标识菜品的分类ID
            if (rows <= 0) return;
            // Example: a header H (index 1) above items X (2) and Y (3). The loop visits Y, then
            // X, which fills comboArray with [3, 2] and sets preComboCatId to X's category. At H,
            // comboinfotable is searched for a combo with itemcount 2 in that category, and
            // updateComboItem rewrites H to it.
            for (int i = rows - 1; i >= 0; i--)
            {
                dishid = OrderDetailDataTable.Rows[i]["DishID"].ToString();
                dishindex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                Isdeleted = CNN.GetBoolean(OrderDetailDataTable.Rows[i]["deleted"]);
                Isfinished = CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]);
                if (CNN.getDishName(dishid, ref dishname, ref IsCombo, ref IsComboTitle, ref cat_catid))
                {
                    if (IsCombo && IsComboTitle)
                    {//判断是否是套餐标识菜品
                        // A title that is already finished or deleted cannot absorb new items. Any
                        // items collected after it are wrapped in a fresh title row built from the
                        // previous combo's category, when a combo of that many items exists.
                        if (Isfinished || Isdeleted)
                        {
                            if (comboArray.Count > 0)
                            {
                                int rowsBefore = OrderDetailDataTable.Rows.Count;
                                // Categories of 800 or more match only when the combo's menuid
                                // starts with sessionCurrentComboDishID.
                                if (CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + preComboCatId + " and (categoryid<800 or menuid like '" + sessionCurrentComboDishID + "%')").Length > 0)
                                    AddNewRow(preComboCatId);  //增加新的行
                                // The row count is checked because AddNewRow may not add a row.
                                // MoveData and UpdateRow run only when a new slot exists, so the
                                // new combo row lands at i + 1, just above the collected items.
                                if (OrderDetailDataTable.Rows.Count > rowsBefore)
                                {
                                    MoveData(i);  //重新排列
                                    UpdateRow(i + 1, preComboCatId);
                                    OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                }
                                ShowList();
                                comboArray.Clear();
                            }
                        }
                        else
                        {
                            // With a single row in the table, the item gets a combo row of its own
                            // category. MoveData(0) pushes the item down to row 1, and
                            // UpdateRow(0) writes the combo into row 0.
                            if (rows == 1)
                            {//列表框总数为1,则无与之相关的菜品
                                comboArray.Add(dishindex);
                                if (cat_catid == 0)
                                {
                                    cat_catid = CNN.getmenucatid(dishid);
                                }
                                AddNewRow(cat_catid);
                                MoveData(i);  //重新排列
                                UpdateRow(0, cat_catid);
                                OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                ShowList();
                                comboArray.Clear();
                            }
                            else
                            {
                                // More rows remain above, so the item waits in comboArray until a
                                // title, header or plain dish closes the group.
                                comboArray.Add(dishindex);
                            }
                        }
                    }
                    else
                    {
                        if (comboArray.Count > 0)
                        {
                            if (!IsCombo && IsComboTitle)
                            {
                                // The header's own category is used only when no item row has set
                                // preComboCatId yet.
                                if (preComboCatId == 0)
                                {
                                    preComboCatId = CNN.getmenucatid(dishid);
                                }
                                DataRow[] drs = CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + preComboCatId + "  and (categoryid<800"
                                    + " or  menuid like '" + sessionCurrentComboDishID + "%')");
                                // When no combo has this item count, the whole pass stops, leaving
                                // later rows unprocessed and comboArray unchanged.
                                if (drs.Length == 0)
                                {
                                    return;
                                }

                                if (!dishid.Contains(sessionCurrentComboDishID) && Convert.ToInt32(drs[0]["categoryid"]) >= 800)
                                {
                                    return;
                                }
                                // The header row is rewritten to the first matching combo's
                                // menuid, and the items below it take its quantity.
                                string comboMenuid = drs[0]["menuid"].ToString();
                                updateComboItem(dishindex, comboMenuid);
                                ShowList();
                                comboArray.Clear();
                            }
                            else
                            {
                                // A plain dish closes a group only when fewer than two items are
                                // pending; with two or more, comboArray is left as it is and the
                                // walk goes on.
                                if (comboArray.Count < 2)
                                {
                                    int rowsBefore = OrderDetailDataTable.Rows.Count;
                                    // No comboinfotable check is made before this AddNewRow,
                                    // unlike the finished-title branch above.
                                    AddNewRow(preComboCatId);
                                    if (OrderDetailDataTable.Rows.Count > rowsBefore)
                                    {
                                        MoveData(i);
                                        UpdateRow(i + 1, preComboCatId);
                                        OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                    }
                                    ShowList();
                                    comboArray.Clear();
                                }
                            }
                        }
                        else
                        {  //不能将单个菜品加入套餐
                            // A header with no items below it, that is neither deleted nor
                            // finished, is removed together with its special rows.
                            if (!IsCombo && IsComboTitle && Isdeleted == false && Isfinished == false)
                            {
                                RemoveSpecial(dishindex);
                                OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[i]);
                                OrderDetailDataTable.AcceptChanges();
                                comboArray.Clear();
                            }
                        }
                    }
                    // Records the category of the most recent combo item row, so the header or
                    // title above it searches in that category.
                    if (IsCombo && IsComboTitle)
                    {
                        preComboCatId = cat_catid;
                    }
                }
            }
        }
        

        private void MoveData(int i)
        {
            // Copies the listed columns from row k - 1 into row k, from the last row down to i +
            // 1. This shifts everything after i one place down, and row i's values now also sit at
            // i + 1. "indexs", IsColor and IsAccounted are not copied, so row positions keep their
            // index numbers. For example, with rows 0..3 and i = 1, row 3 gets row 2's values and
            // row 2 gets row 1's.
            for (int k = OrderDetailDataTable.Rows.Count - 1; k >= i + 1; k--)
            {
                OrderDetailDataTable.Rows[k]["quantity"] = OrderDetailDataTable.Rows[k - 1]["quantity"];
                OrderDetailDataTable.Rows[k]["OrderID"] = OrderDetailDataTable.Rows[k - 1]["OrderID"];
                OrderDetailDataTable.Rows[k]["DishID"] = OrderDetailDataTable.Rows[k - 1]["DishID"];
                OrderDetailDataTable.Rows[k]["fee"] = OrderDetailDataTable.Rows[k - 1]["fee"];
                OrderDetailDataTable.Rows[k]["dishprice"] = OrderDetailDataTable.Rows[k - 1]["dishprice"];
                OrderDetailDataTable.Rows[k]["printtime"] = OrderDetailDataTable.Rows[k - 1]["printtime"];
                OrderDetailDataTable.Rows[k]["taxable"] = OrderDetailDataTable.Rows[k - 1]["taxable"];
                OrderDetailDataTable.Rows[k]["finished"] = OrderDetailDataTable.Rows[k - 1]["finished"];
                OrderDetailDataTable.Rows[k]["deleted"] = OrderDetailDataTable.Rows[k - 1]["deleted"];
                OrderDetailDataTable.Rows[k]["clicked"] = OrderDetailDataTable.Rows[k - 1]["clicked"];
                OrderDetailDataTable.Rows[k]["freedish"] = OrderDetailDataTable.Rows[k - 1]["freedish"];
                OrderDetailDataTable.Rows[k]["printseq"] = OrderDetailDataTable.Rows[k - 1]["printseq"];
                OrderDetailDataTable.Rows[k]["SplitID"] = OrderDetailDataTable.Rows[k - 1]["SplitID"];
                OrderDetailDataTable.Rows[k]["SplitTag"] = OrderDetailDataTable.Rows[k - 1]["SplitTag"];
            }
            OrderDetailDataTable.AcceptChanges();
        }

        private void UpdateRow(int i, int catID)
        {
            double price = 0;
            int typeid = 0;
            bool taxable = false;
            int qtylimit = 0;
            bool IsCombo = false;
            int cat_catid = 0;
            bool Isclicked = false;
            bool IsComboTitle = false;
            int PrintSeqCat = 0;//分类打印顺序 = 特色分类打印顺序*100+分类打印顺序
            bool IsColor = false;
            bool IsAccount = false;
            bool IsSetPrice2 = false;
            string menuid = "";
            string menuName = "";
            double qty = 0;
            // comboArray.Count picks the combo size, so callers must call this before clearing
            // comboArray.
            DataRow[] drs = CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + catID
                + " and (categoryid<800 or menuid like '" + sessionCurrentComboDishID + "%')");
            try
            {
                // When nothing matches, the exception from drs[0] is swallowed and menuid stays
                // empty when it is passed to GetDishps.
                menuid = drs[0]["menuid"].ToString();
            }
            catch
            {
            }
            if (GetDishps(menuid, OrderType, ref price, ref typeid,
                ref taxable, ref qtylimit, ref Isclicked, ref IsCombo, ref IsComboTitle,
                ref IsSetPrice2, ref cat_catid, ref PrintSeqCat, ref IsColor, ref IsAccount, ref currentDishPrintSeq))
            {
                menuName = CNN.get_DishDesc(menuid);
                // Scale items take their quantity from the scale. A zero reading returns early,
                // leaving the row's shifted data in place.
                if (CNN.IsScaleItem(menuName))
                {
                    qty = 0;
                    CNN.GetScaleWeight(iScaleInterval);
                    qty = CNN.DScaleWeight;
                    if (qty == 0) return;
                    OrderDetailDataTable.Rows[i]["quantity"] = qty;
                }
                else
                {
                    OrderDetailDataTable.Rows[i]["quantity"] = 1;
                }
                OrderDetailDataTable.Rows[i]["OrderID"] = OrderID;
                OrderDetailDataTable.Rows[i]["DishID"] = menuid;
                OrderDetailDataTable.Rows[i]["fee"] = 0;
                OrderDetailDataTable.Rows[i]["dishprice"] = price;
                OrderDetailDataTable.Rows[i]["taxable"] = taxable;
                OrderDetailDataTable.Rows[i]["finished"] = false;
                OrderDetailDataTable.Rows[i]["deleted"] = false;
                OrderDetailDataTable.Rows[i]["clicked"] = false;
                OrderDetailDataTable.Rows[i]["freedish"] = false;

                // currentDishPrintSeq was filled by the GetDishps call above;
                // currentCategoryPrintSeq keeps whatever value it last had.
                OrderDetailDataTable.Rows[i]["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;

                OrderDetailDataTable.Rows[i]["IsColor"] = IsColor;
                OrderDetailDataTable.Rows[i]["IsAccounted"] = IsAccount;
                OrderDetailDataTable.Rows[i]["SplitID"] = 0;
                OrderDetailDataTable.Rows[i]["SplitTag"] = 0;

                OrderDetailDataTable.AcceptChanges();
            }
        }

        private void RemoveSpecial(int dishindex)
        {
            // Each matching special row is removed and committed. The line's fee is then
            // recalculated through RecaculateFee, and the fee it returns is not used.
            DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + dishindex);
            for (int k = 0; k <= drs.Length - 1; k++)
            {
                SpecialDetailTable.Rows.Remove(drs[k]);
                SpecialDetailTable.AcceptChanges();
            }
            double sfee = 0;
            RecaculateFee(dishindex, ref sfee);
        }

        /// <summary>
        /// 更新新的套餐中的菜品信息
        /// </summary>
        /// <param name="comboIndex"></param>
        /// <param name="menuid"></param>
        private void updateComboItem(int comboIndex, string menuid)
        {
            double price = 0;
            int typeid = 0;
            bool taxable = false;
            int countlimit = 0;
            bool IsColor = false;
            bool IsAccount = false;
            if (GetDishps(menuid, OrderType, ref price, ref typeid, ref taxable, ref countlimit, ref IsColor, ref IsAccount))
            {
                // Rows.Find looks up comboIndex through the table's primary key and returns null
                // when no row matches. Quantity, finished and clicked are left as they were.
                DataRow dr = OrderDetailDataTable.Rows.Find(comboIndex);
                dr["indexs"] = comboIndex;
                dr["OrderID"] = OrderID;
                dr["DishID"] = menuid;
                dr["fee"] = 0;
                dr["dishprice"] = price;
                dr["taxable"] = taxable;
                dr["deleted"] = false;
                dr["freedish"] = false;
                dr["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                dr["IsColor"] = IsColor;
                dr["isAccounted"] = IsAccount;
                OrderDetailDataTable.AcceptChanges();
                //调整新增菜品的数量。以使得和上一菜品的数量相一致
                UpdateQtySubItem(comboIndex);
            }
        }
        /// <summary>
        /// 使套餐中其后菜品的数量和该菜品相一致
        /// </summary>
        /// <param name="dishIndex"></param>
        private void UpdateQtySubItem(int dishIndex)
        {
            bool IsCombo = false;
            string menuid = "";
            string dishname = "";
            bool IsComboTitle = false;
            double qty = 0;
            // Walks the default view in order: the quantity of the row whose indexs equals
            // dishIndex is copied into each later combo item row. This relies on the view listing
            // rows in ascending indexs, so the quantity is read before later rows are reached. For
            // example, header 4 with quantity 2 gives rows 5 and 6 quantity 2, and the walk stops
            // at 7 if row 7 is a plain dish.
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
            {
                DataRowView dr = OrderDetailDataTable.DefaultView[i];
                if (Convert.ToInt32(dr["indexs"]) == dishIndex)
                {
                    qty = Convert.ToDouble(dr["quantity"]);
                }
                if (Convert.ToInt32(dr["indexs"]) > dishIndex)
                {
                    menuid = dr["DishID"].ToString();
                    // Rows for which getDishName returns false are skipped without ending the
                    // walk.
                    if (CNN.getDishName(menuid, ref dishname, ref IsCombo, ref IsComboTitle))
                    {
                        if (IsCombo == true && IsComboTitle == true)
                        {
                            dr["quantity"] = qty;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
        }
        private void SaveOperateIDforDeleDish(int OrderID)
        {
            MyDBC mydb = new MyDBC();
            // Marks the order void and records the current admin as its operator.
            string strSql = "update  orders set orderisvoid = 1,OperaterID =" + CNN.adminID + "  where orderID=" + OrderID;
            mydb.UpdateDB(mydb.Mysqlconn, strSql, null);
            // The connection is closed and disposed right after the single update.
            mydb.Mysqlconn.Close();
            mydb.Mysqlconn.Dispose();
            mydb = null;
        }

        private void GetInfo()
        {
            // Both branches show name, phone and address, so the label is filled when there is a
            // phone number or a customer id. Otherwise it is left unchanged.
            if (cphone != "")
            {
                lbinfo.Text = cname + Common.Globals.CRLF + "(" + cphone + ")" + Common.Globals.CRLF + caddr;
                lbinfo.Font = CustomerFont;
                pictCustomer.Visible = false;
            }
            else if (cid != -1)
            {
                lbinfo.Text = cname + Common.Globals.CRLF + "(" + cphone + ")" + Common.Globals.CRLF + caddr;
                lbinfo.Font = CustomerFont;
                pictCustomer.Visible = false;
            }
        }

        private void btMini_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void lbMini_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void ReLoadOrder()
        {
            splitMode = "";
            splitFrom = "";
            splitNum = 1;
            bool OperaterFlag = false;
            bool selectOperaterFlag = false; //是否查到该订单生成人

            // The order row is loaded and locked in one call, and the result replaces
            // CNN.ordertable, which the print methods read as row 0.
            CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref selectOperaterFlag, ref OperaterFlag);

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
                oldTablesID = TablesID;
                numperson = Convert.ToInt32(CNN.ordertable.Rows[0]["numperson"]);
                oldnumperson = numperson;
                isNewCustomer = CNN.GetBoolean(CNN.ordertable.Rows[0]["CustName"]);

            }
            splitMode = CNN.SplitMode(OrderID);
            splitFrom = CNN.SplitFrom(OrderID);
            // An order that was not split from another is its own source, and splitNum is one more
            // than the source's current split count.
            if (splitFrom == "") splitFrom = OrderID.ToString();
            splitNum = CNN.SplitNum(Convert.ToInt32(splitFrom)) + 1;
            // Detail rows are loaded before the checkbox is set below, so the CheckedChanged
            // handler that a value change triggers sees the loaded rows.
            GetOrderDetailInfo();
            // Tax exemption is read from row 0 of a saved order, when a row was loaded.
            if (OrderID != -1 && CNN.ordertable.Rows.Count > 0)
            {
                // The checkbox shows tax exemption, so it is the opposite of the order's taxable
                // flag.
                chkPaytaxable.Checked = !CNN.GetBoolean(CNN.ordertable.Rows[0]["taxable"]);

                
            }
            CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref dchargeamount);
            if (cid != -1)
                GetInfo();

            CNN.GetSpecialDetailInfo(OrderID, ref SpecialDetailTable);
            // In split mode "1", a split order with no special rows of its own borrows them from
            // the order it was split from.
            if (SpecialDetailTable.Rows.Count == 0 && splitMode == "1")
            {
                CNN.GetSpecialDetailInfo(Convert.ToInt32(splitFrom), ref SpecialDetailTable);
            }
        }

        private void frmSetOrder_Activated(object sender, EventArgs e)
        {             
            // Runs each time the form is activated, so the settings below are read again on every
            // return to the order screen.
            OldOdtype = -1;
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                palQuickSp.Visible = true;
            }
            palSpecialList.Visible = false;
            CNN.OrderFormAct = true;
            if (cid != -1)
               GetInfo();

            string comportmode;
            try
            {
                comportmode = CNN.config("customerdisplayport");
                // The port name is passed to the shell's mode command only when it is non-empty
                // and contains only letters and digits. Any exception here is ignored.
                if (comportmode.Length > 0 && Regex.IsMatch(comportmode, "^[A-Za-z0-9]+$"))
                    CNN.Execute("mode " + comportmode + ":96,n,8,1", 1);
            }
            catch
            {
            }
            if (CNN.dbSync)
            {
                // The flag is cleared before reloading, so the menu is reloaded once per sync
                // signal.
                CNN.dbSync = false;
                CNN.LoadMenu();
            }           
            Font SubMenuShowFont = new Font("Arial", 10, (CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular));
            Font ShowFont = new Font("Arial", CNN.MenuFontShowSize, (CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular));
            Font OSectionFont = new Font("Arial", CNN.MenuFontShowSize, (CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular));
            Font SectionFont = new Font("Arial", CNN.MenuFontShowSize, (CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular));
            // The menu layout is rebuilt only on the first load or after the row or column setting
            // changes.
            if (CNN.ChangeColRow || FristLoadMenu)
            {
                setRowCol();
                SubMenuBt();
                SectionRD();
                CNN.ChangeColRow = false;
                FristLoadMenu = false;
                ShowSection();
                ShowList();
            }
            if (CNN.spcattable.Rows.Count > 0)
            {
                DataView dv = CNN.spcattable.DefaultView;
                // The first special category in the chosen sort order becomes the starting filter.
                dv.Sort = CNN.boolConfig("ShowSpecialCatBySeq") ? "showseq asc" : "spcatid asc";
                filter = "Catagory=" + dv[0]["spcatid"].ToString(); ;
            }
            MultiSelect = CNN.boolConfig("MenuMultiSelect");

            bnsendall.Enabled = true;
        }

        private void NewShow()
        {
            // Searches all child controls, and indexing cm[0] throws if no palMenu exists.
            Control[] cm = this.Controls.Find("palMenu", true);
            Control p1 = (Panel)cm[0];
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                p1.Visible = false;
                palCata.Visible = true;
                palSection.Visible = true;
                btRowNum = CNN.btRowNum;
                btColNum = CNN.btColNum;
            }
            else
            {
                // Other styles use half the configured rows (integer division, so 7 gives 3) and 2
                // columns when the checkbox's FillShapeType is 1.
                btRowNum = Convert.ToInt32(CNN.btRowNum / 2);
                if (myCheckBox2.FillShapeType == 1)
                {
                    btColNum = 2;
                }
                else
                {
                    btColNum = CNN.btColNum;
                }
            }

            SetSection(1);
        }

        private void btnSpQuan_Click(object sender, EventArgs e)
        {
            // Gets the indices of the selected lines. Nothing happens when none are selected.
            dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {
                frmIteminput frmn = new frmIteminput();

                frmn.ShowDialog();
                if (frmn.status == true)
                {
                    int iii = frmn.value;
                    // Only the newest special row (the last by addid) of the last selected line
                    // gets the entered value. The fee is then recalculated for every selected
                    // line.
                    DataRow[] dr = SpecialDetailTable.Select("DishIDindex=" + dishindexlist[dishindexlist.Count - 1].ToString(), "addid");
                    double fee = 0;
                    double totalprice = 0;
                    if (dr.Length > 0)
                    {
                        dr[dr.Length - 1]["item"] = iii;
                        SpecialDetailTable.AcceptChanges();
                        foreach (int dishindex in dishindexlist)
                        {
                            fee = 0;
                            RecaculateFee(dishindex, ref fee);
                            totalprice += fee;
                        }
                    }
                    ShowList();
                }
            }
        }
    }
}
