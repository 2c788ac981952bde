/*
 * Adds menu items to the order shown on this form. Category page buttons move the category page.
 * Menu buttons check the item and pass it to AddDish. AddDish reads price and flags through
 * GetDishps. It may open a popup or submenu of child dishes instead of adding anything. Otherwise
 * it merges into the last matching line, appends a new row to OrderDetailDataTable, or replaces a
 * line being substituted, then adds follow-up items (next-category dishes, AutoDish entries, popup
 * specials) by calling itself. Form fields such as newComboFlag, the next-category counters,
 * IsSubStitute and dishQuantity carry over between calls, so the order of clicks changes the
 * result. ChangeQtyDish and btSumDishQty_Click later fold same-dish lines with identical specials
 * into one.
 */
#define BITMAP
using System;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Management;
using System.Data;
namespace NorraRo
{
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// DishIDs whose AutoDish lists are being expanded in the current chain of nested AddDish
        /// calls. An ID is pushed before its list is walked and removed in a finally block. If A
        /// lists B and B lists A, adding A adds B, and B then skips A because A is still in this
        /// list.
        /// </summary>
        private System.Collections.Generic.List<string> autoDishChain = new System.Collections.Generic.List<string>();

        #region Buttons
        #region CategoryButton
        /// <summary>
        /// bnpvcat_Click 上一页菜单的东东
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">System.EventArgs</param>
        private void bnpvcat_Click(object sender, System.EventArgs e)
        {
            // The sender is cast to RadioButton, so any other control type throws here. Only a
            // sender whose trimmed text is "<=" goes on to change the page.
            String category = ((RadioButton)sender).Text;
            if (category.Trim()!="<=")
            {
                return;
            }
            // Leaving the current category page hides the list-edit panel, hides the specials
            // panel unless SpecialPanlNotAutoHide is set, and turns off multi-select unless
            // MenuMultiSelect is set.
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            // The page is clamped at 1: clicking on page 1 keeps page 1 and only redraws it.
            catpagenum--;
            if (catpagenum < 1)
                catpagenum = 1;
            ShowMenuCategory(sectionid);
        }

        /// <summary>
        /// bnpvcat_Click 下一菜单
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">System.EventArgs</param>
        private void bnnecat_Click(object sender, System.EventArgs e)
        {
            // Acts only when the radio button's trimmed text is "=>"; any other text returns at
            // once.
            String category = ((RadioButton)sender).Text;
            if (category.Trim() != "=>")
            {
                return;
            }
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            // No upper bound is applied before ShowMenuCategory is called with the new page
            // number.
            catpagenum++;
            ShowMenuCategory(sectionid);
        }


        #endregion CategoryButton

        #region MenuButton
        /// <summary>
        /// Mybuton_click 点菜
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">System.EventArgs</param>
        private void Mybuton_click(object sender, System.EventArgs e)
        {
            // EditSuatu is set before any check, so a click that is later rejected (sold out, out
            // of time) still leaves it true.
            EditSuatu = true;
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;

            // The button Tag holds the submenuid string and the Text holds the shown name. A
            // button with blank text is treated as an empty slot and ignored.
            string subMenuID = (string)((Button)sender).Tag;
            String strDishName = ((Button)sender).Text;
            if (strDishName.Trim().Length == 0)
                return;
            // Combo separator buttons first arm newComboFlag for the sub-items that follow and
            // look at their own nextcat. Afterwards control still falls through to the normal
            // checks and AddDish for the separator itself.
            if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), subMenuID.ToUpper()))
            {
                newComboFlag = true;
				// If no row matches, chilRows[0] throws and the outer catch swallows it, so the
				// separator skips the next-category step and still reaches the checks below.
				DataRow[] chilRows = CNN.menudatatableNoSp.Select("submenuid='" + subMenuID + "'");
                try
                {
					string nextcag = chilRows[0]["nextcat"].ToString();
					// A positive nextcat lists that category's plain dishes and combo sub-items.
					// They are ordered by showseq when both show-sequence flags are on, otherwise
					// by submenuid.
					if (Convert.ToInt16(nextcag) > 0)
					{
						String strShowseq = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq" : "submenuid";
						String strWhere = "MenuCatagoryID=" + nextcag + " and (isComboDish = 0  or (isComboDish =1 and isSubItem=1)  )";
						DataRow[] chilRow;
						chilRow = CNN.menudatatableNoSp.Select(strWhere, strShowseq);
						if (chilRow.Length != 0)
						{
							// With autoAppend on the separator's own row, every listed child is
							// added in order and a failure on one child does not stop the rest.
							// Otherwise the children are shown on submenu page 1.
							if (CNN.GetBoolean(chilRows[0]["autoAppend"]))
							{
								for (int i = 0; i <= chilRow.Length - 1; i++)
								{
									try
									{
										AddDish(chilRow[i]["submenuid"].ToString());
									}
									catch { }
								}
							}
							else
							{
								ShowSubMenu(chilRow, 1);
							}
						}
					}
					else//为了支持二级点菜，完善ibox风格
					{
						// A nextcat of 0 or less redraws the currently selected category through
						// its radio-button handler.
						Myradiobutton_CheckedChanged(CurrentRadioButton, null);
					}
                }
                catch { }
            }
            // The sold-out check runs only when SoldOutFunction is enabled; a disabled dish shows
            // a message and is not added.
            if (CNN.boolConfig("SoldOutFunction"))
            {
                if (GlobalFunctions.isDishDisabled(subMenuID))
                {
                    frmShowMess frm1 = new frmShowMess("This Dish is sold out." + "\r\n" + ((Button)sender).Text, 5);
                    frm1.ShowDialog();
                    frm1.Dispose();
                    return;
                }
            }
            // The out-of-time check runs for every dish, whatever the configuration.
            if (GlobalFunctions.isDishOutTime(subMenuID))
            {
                MessageBox.Show(CNN.funcLang("Some Dish that your select is Out of Time.") + "\r\n" + ((Button)sender).Text);
                return;
            }
            plSubMenu.Visible = false;
            // When CNN.POSOrder is false, nothing is added and an error message is shown instead.
            if (!CNN.POSOrder)
            {
                frmShowMess frmthis;
                frmthis = new frmShowMess("Dish ID Error." + "\r\n" + "Try  Database Synchronization in System Management." + "\r\n" + "Or Contact Technical support Immidiately!", 5);
                frmthis.ShowDialog();
                frmthis.Dispose();
                return;
            }
            AddDish(subMenuID);
        }

        /// <summary>
        /// AddDish 添加菜肴到订单
        /// </summary>
        /// <param name="DishID">菜肴编号</param>
        /// <returns></returns>
        private int AddDish(String DishID)
        {
            // Convenience overload: adds the dish with a fee of 0.
            return AddDish(DishID, 0);
        }

        /// <summary>
        /// AddDish 添加菜肴到订单
        /// </summary>
        /// <param name="DishID">菜肴编号</param>
        /// <param name="dSpFee">奖励费用</param>
        /// <returns></returns>
        private int AddDish(String DishID, double dSpFee)
        {
            // Return codes: -1 when nothing usable was added, 0 when the next-category limit is
            // reached, 1 on success or when a submenu was shown instead, 2 when the open-price
            // prompt is cancelled. AutoPhone is disabled for the whole call and set back to its
            // earlier state before every return. Nested AddDish calls save and restore it the same
            // way.
            bool AutoF = this.AutoPhone.Enabled;
            this.AutoPhone.Enabled = false;
            double dishprice = 0;
            int spcat = 0;
            bool taxable = false;
            int nextcat = 0;
            bool iscomboDish = false;
            bool hide = false;
            bool isSubItem = false;
            bool autoAppend = false;
            int categoryid = 0;
            int NextCatCount = 0;
            bool IsColor = false, IsAccounted = false;

            #region 获得菜肴信息
            // GetDishps fills the locals and writes the dish print sequence straight into the
            // currentDishPrintSeq field. False means the dish is unknown even after reloading the
            // menu tables.
            if (!GetDishps(DishID, OrderType, ref dishprice, ref spcat, ref taxable, ref nextcat, ref iscomboDish, ref hide, ref isSubItem, ref autoAppend, ref categoryid, ref NextCatCount, ref IsColor, ref IsAccounted, ref currentDishPrintSeq))
            {
                this.AutoPhone.Enabled = AutoF;
                return -1;
            }
            #endregion
            // When the order is still empty, the printers are woken on a separate thread so the UI
            // does not wait on them.
            if (OrderDetailDataTable.Rows.Count == 0)//wakeup printer 
            {
                System.Threading.Thread threadWake = new System.Threading.Thread(new System.Threading.ThreadStart(CNN.WakeUp2Printers));
                threadWake.Start();
            }

            #region 处理牙签数量的问题，需要过滤掉！
            // A combo separator is not listed as its own line when NoListComboSeparator is set;
            // this path returns -1 after the flags were read.
            if (iscomboDish && CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), DishID.ToUpper()) && CNN.boolConfig("NoListComboSeparator"))
            {
                this.AutoPhone.Enabled = AutoF;
                return -1;
            }
            #endregion

            // strWhere holds a sort column for DataTable.Select, not a filter.
            String strWhere = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq" : "submenuid";
            // Enabled rows whose parentid is this dish make it a parent. Its children are offered
            // instead, and the dish itself is not added.
            String sql = "parentid='" + DishID + "' and disabled=0";//要首先过滤dish不为空的情况！
            DataRow[] row = CNN.menudatatableNoSp.Select(sql, strWhere);
            if (row.Length != 0)
            {
                #region ibox style
                plSubMenu.Width = 2 * btWidth + 40;
                // PopupSubmenuNum is raised to at least 4. For example, a setting of 0 becomes 4;
                // 3 children then open the small popup near the cursor, while 6 children use the
                // full submenu page.
                int maxSize = CNN.intConfig("PopupSubmenuNum");
                if (maxSize < 4)
                    maxSize = 4;
                if (row.Length >= 1 && (row.Length <= maxSize))
                {
                    // The popup is 2*btWidth+40 wide and about three button heights tall. It opens
                    // at the cursor relative to palShow, or is pinned to palShow's right or bottom
                    // edge when it would overflow. With btWidth 100, the popup is 240 wide.
                    Point p = PointToClient(Cursor.Position);
                    if (p.X + btWidth * 2 + 40 - palShow.Left > palShow.Width)
                    {
                        plSubMenu.Left = palShow.Width - (btWidth * 2 + 40);
                    }
                    else
                    {
                        plSubMenu.Left = p.X - palShow.Left;
                    }
                    if (p.Y + btHeight * 3 - palShow.Top > palShow.Height)
                    {
                        plSubMenu.Top = palShow.Height - btHeight * 3;
                    }
                    else
                    {
                        plSubMenu.Top = p.Y - palShow.Top;
                    }
                    //显示在电话单菜的中央偏下位置（val放置位置当有数量时不应方在后面）
                    if (palQinput.Visible && p.Y > palQinput.Top && p.X < palQinput.Left + palQinput.Width)
                    {
                        plSubMenu.Left = palQinput.Left + palQinput.Width - palShow.Left;
                        plSubMenu.Top = palShow.Top + palShow.Height - palQinput.Height;
                    }
                    plSubMenu.Visible = true;
                    plSubMenu.BringToFront();
                    ShowSubMenuDishes(row, 1);
                }
                else
                {
                    ShowSubMenu(row, 1);

                }
                // roleback makes later AddDish calls redraw the submenu from menufilterstr.
                // Returning 1 here tells callers the selection was handled even though no line was
                // added.
                roleback = true;
                ShowList();
                #endregion

                this.AutoPhone.Enabled = AutoF;
                return 1;//为了回车，下面的点菜不能进行
            }
            // A dish with nextcat and a positive NextCatCount starts a quota: later dishes from
            // gNextCategory are counted in arrayNextCat until the quota is reached.
            if (nextcat > 0)
            {
                if (NextCatCount > 0)
                {
                    this.NextCatCount = NextCatCount;
                    blnStartToCount = true;
                    arrayNextCat.Clear();
                    gNextCategory = nextcat;
                }
            }
            else
            {
                // With a quota of 2, the first and second dishes from the tracked category are
                // recorded. After the second one, the check near the end of this method redraws
                // the current category and stops counting. While counting is still on, a dish
                // beyond the quota returns 0 without being added.
                if (categoryid == gNextCategory && blnStartToCount)
                {
                    if (arrayNextCat.Count == this.NextCatCount)
                    {
                        this.AutoPhone.Enabled = AutoF;
                        return 0;
                    }
                    else
                    {
                        arrayNextCat.Add(DishID);
                    }
                }
                else
                {
                    // Any dish outside the tracked category ends counting and clears the tracked
                    // category.
                    blnStartToCount = false;
                    arrayNextCat.Clear();
                    gNextCategory = -1;
                }
            }

            #region 如果是套餐
            // These locals record where an existing combo header sits, so the new sub-item can be
            // moved next to it after it is added.
            bool blnChangeIndex = false;
            int nDishIndexToBeChange = 0;
            int nCurrentRow = 0;
            int nCurrentRow2 = 0;
            if (iscomboDish && isSubItem)
            {
                //首先检测是不是第一个comboSeparator,如果是，判断是不是已经有同大类别的Dish，如果有，把comboSeparator移到此类Dish之后（同大类别的同小类别的最后一道Dish之后）
                if (newComboFlag && CNN.boolConfig("ComboDishJoinSameCatagory"))
                {
                    // ComboDishJoinSameCatagory: the order is scanned for an existing combo line
                    // of the same category to join, instead of starting a new group.
                    comboArray.Clear();
                    int rowsCount = OrderDetailDataTable.Rows.Count; //要遍历的行数
                    // With a super-combo base category configured, the scan is limited. Starting
                    // from the last entry of GetDishIndexID(false), it walks forward to the first
                    // row whose dish is in that base category, and rowsCount becomes that row's
                    // position. The default start of rowsCount+1 fails the range test, so the
                    // whole table is scanned.
                    if (CNN.config("SuperComboBaseCatagoryID").Length > 0)//超级套餐 在最后一个Dish之后插入
                    {
                        dishindexlist = GetDishIndexID(false);
                        int minIndexID = rowsCount + 1;//getIndexMinInDish
                        if (dishindexlist.Count > 0)
                        {
                            minIndexID = (int)dishindexlist[dishindexlist.Count - 1];
                        }
                        if (minIndexID < rowsCount - 1 && minIndexID > 0)
                        {
                            //超级套餐或者产品-添加的时候不能------如果当前是添加在最后一行的情况----把comboseparator添加在后面。
                            int nSuperRow = minIndexID;
                            for (; nSuperRow < rowsCount; nSuperRow++)
                            {
                                string sulu = OrderDetailDataTable.Rows[nSuperRow]["DishID"].ToString();
                                string dname = "";
                                bool hidefalg = false, hideiscombo = false;
                                int comboposition = 0;
                                if (CNN.getDishName(sulu, ref dname, ref hidefalg, ref hideiscombo, ref comboposition))
                                {
                                    if (CNN.intConfig("SuperComboBaseCatagoryID") == CNN.getmenucatid(sulu))
                                    {
                                        minIndexID = nSuperRow - 1;
                                        break;
                                    }
                                }
                            }
                            rowsCount = nSuperRow;//modify row limit
                        }
                    }
                    // The scan runs backward and stops at a super-combo base-category row. The
                    // first hidden combo header of the same category it meets (the latest one in
                    // the table) is chosen as the target, and newComboFlag is cleared. Every such
                    // header's indexs is collected in comboArray.
                    int nRow = rowsCount - 1;
                    for (; nRow >= 0; nRow--)
                    {
                        string sulu = OrderDetailDataTable.Rows[nRow]["DishID"].ToString();
                        string dname = "";
                        bool hidefalg = false, hideiscombo = false;
                        int comboposition = 0;
                        if (CNN.getDishName(sulu, ref dname, ref hidefalg, ref hideiscombo, ref comboposition))
                        {
                            if (CNN.intConfig("SuperComboBaseCatagoryID") == CNN.getmenucatid(sulu))
                            {
                                break;
                            }
                            if (hidefalg && hideiscombo != false && categoryid == CNN.getmenucatid(sulu))
                            {//此Dish是combo的大类别之上的一级菜肴
                                int rigs = Convert.ToInt32(OrderDetailDataTable.Rows[nRow]["indexs"]);
                                comboArray.Add(rigs);
                                if (newComboFlag)
                                {
                                    newComboFlag = false;
                                    blnChangeIndex = true;
                                    nDishIndexToBeChange = rigs;
                                    nCurrentRow = nRow;
                                }
                            }
                            // Visible combo dishes of the same category seen after the target
                            // become the current combo. Because the scan runs backward, the
                            // earliest such row ends up in nCurrentRow2.
                            if (!newComboFlag && !hidefalg && hideiscombo != false && categoryid == CNN.getmenucatid(sulu))
                            {
                                sessionCurrentComboDishID = sulu;
                                nCurrentRow2 = nRow;
                            }
                        }
                    }
                }
                // If no header was found, or joining is off, AddNewRow is called with the dish's
                // category, looked up directly when GetDishps returned 0. The flag is then cleared
                // so the next sub-item does not start another group.
                if (newComboFlag)
                {
                    if (categoryid != 0)
                    {
                        AddNewRow(categoryid);
                    }
                    else
                    {
                        AddNewRow(CNN.getmenucatid(DishID));
                    }
                    newComboFlag = false;
                }
                // canAdd can still refuse the sub-item, and the call then returns -1.
                if (!canAdd())
                {
                    this.AutoPhone.Enabled = AutoF;
                    return -1;
                }
            }
            else if (iscomboDish && !isSubItem)
            {
                // A top-level combo dish becomes the combo that later sub-items are attached to.
                sessionCurrentComboDishID = DishID;
            }
            #endregion

            // The new line's index is 1 for an empty view, otherwise the last view row's indexs
            // plus one. For example, a last row with indexs 7 gives 8.
            DataView dv = OrderDetailDataTable.DefaultView; int iCount = dv.Count;
            int index;
            if (dv.Count == 0)
            {
                index = 1;
            }
            else
            {
                DataRowView dvrow = dv[dv.Count - 1];
                int ti = Convert.ToInt32(dvrow["indexs"]);
                DataRow existRow = SearchDish(DishID);

                // Merging can be switched off by OrderNoSumDishQty, and separators always get
                // their own line.
                if (CNN.boolConfig("OrderNoSumDishQty")) existRow = null;//禁止菜肴点菜数量相加	
                if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), DishID.ToUpper())) existRow = null;//强制生成牙签竹签单独一行！

                if (!Common.Globals.IsNothing(existRow))
                {
                    // Combo sub-items and open-price dishes (negative price when negative prices
                    // are not allowed, or exactly -0.01) never merge; they fall through to a new
                    // line with index ti+1.
                    if ((iscomboDish && isSubItem) || (dishprice < 0 && !CNN.boolConfig("DispPriceCanLessZero")) || dishprice == -0.01)
                    {
                    }
                    else
                    {
                        double quantity = Convert.ToDouble(existRow["quantity"]);
                        String strDishDesc = CNN.get_DishDesc(DishID);
                        // A scale item adds the current scale weight to the existing quantity; any
                        // other dish adds 1, so 2 becomes 3. The return skips specials, auto
                        // dishes and popups.
                        if (CNN.IsScaleItem(strDishDesc))
                        {
                            //如果是称重商品
                            double quantity2 = 0;
                            CNN.GetScaleWeight(iScaleInterval);
                            quantity2 = CNN.DScaleWeight;
                            existRow["quantity"] = quantity + quantity2;
                        }
                        else
                        {
                            existRow["quantity"] = quantity + 1;
                        }
                        ShowList();
                        CNN.customerdisplay(dishprice, lbconclusion.Text, "Dish Price");
                        this.AutoPhone.Enabled = AutoF;
                        return 1;
                    }
                }
                index = ti + 1;

            }
            // comboIndex and currentNewDishIndex get the computed index even when a substitution
            // follows, where the real index comes from the replaced row instead.
            comboIndex = index;
            currentNewDishIndex = index;
            // Open-price dish: the price comes from a numeric prompt. Cancelling returns 2 with
            // nothing added.
            if ((dishprice < 0 && !CNN.boolConfig("DispPriceCanLessZero")) || dishprice == -0.01)
            {
                frmNumInput frm1 = new frmNumInput();
                String DishName = "";
                CNN.getDishName(DishID, CNN.enLang, ref DishName);
                frm1.showTitle = CNN.funcLang("Enter Price:") + DishName;
                frm1.IsShowDot = true;
                frm1.showDeleAll = false;
                frm1.ShowDialog();
                if (!frm1.status)
                {
                    frm1.Dispose();
                    this.AutoPhone.Enabled = AutoF;
                    return 2;
                }
                dishprice = Double.Parse(frm1.value);
                frm1.Dispose();
            }
            String DishDesc = CNN.get_DishDesc(DishID);
            if (CNN.IsScaleItem(DishDesc))
            {
                double quantity2 = 0;
                // The stored weight is reset before reading so that a stale reading is not reused.
                // A zero reading falls back to manual entry, and a cancelled or zero entry returns
                // -1.
                CNN.DScaleWeight = 0;
                CNN.GetScaleWeight(iScaleInterval);
                quantity2 = CNN.DScaleWeight;
                if (quantity2 == 0)
                {
                    frmNumInput frm1 = new frmNumInput();
                    String DishName = "";
                    CNN.getDishName(DishID, CNN.enLang, ref DishName);
                    frm1.showTitle = CNN.funcLang("Enter Weight:") + DishName;
                    frm1.IsShowDot = true;
                    frm1.showDeleAll = false;
                    frm1.isiSale = true;
                    frm1.ShowDialog();
                    if (frm1.status)
                    {
                        quantity2 = double.Parse(frm1.value);
                    }
                    frm1.Dispose();
                    if (quantity2 == 0)
                    {
                        this.AutoPhone.Enabled = AutoF;
                        return -1;
                    }
                }
                // The weight travels to the new row through the dishQuantity field, which is reset
                // to 1 after the row is written.
                dishQuantity = quantity2;
            }
            if (!IsSubStitute)
            {
                DataRow dr = OrderDetailDataTable.NewRow();
                // ClearFlag is called before the row is built, ahead of the guest dialog and any
                // row moves below.
                ClearFlag();
                dr["quantity"] = dishQuantity;
                dr["indexs"] = index;
                dr["OrderID"] = OrderID;
                dr["DishID"] = DishID;
                dr["fee"] = dSpFee;
                dr["dishprice"] = dishprice;
                // Under isAnyCombo, a dish whose category belongs to a different section than the
                // current sectionid is priced at 0.
                if (isAnyCombo && CNN.getSectionId(CNN.getmenucatid(DishID)) != sectionid)
                    dr["dishprice"] = 0;
                dr["taxable"] = taxable;
                dr["finished"] = false;
                dr["deleted"] = false;
                dr["clicked"] = true;
                dr["freedish"] = false;
                // printseq is the category print sequence plus the dish's own, for example 100 + 5
                // = 105.
                dr["printseq"] = (currentCategoryPrintSeq + currentDishPrintSeq);
                dr["IsColor"] = IsColor;
                dr["IsAccounted"] = IsAccounted;
                dr["IsSendall"] = 0;
                dr["IsPaid"] = 0;
                dr["SplitID"] = 0;
                dr["SplitTag"] = 0;

                // With OrderType 1, DineOrderDishAssignGuest on, no popup submenu open and more
                // than one person, a dialog picks the guest number. That number is stored in both
                // SplitID and SplitTag, and subOrderSplitID keeps the highest number chosen so
                // far.
                if (OrderType == 1 && CNN.boolConfig("DineOrderDishAssignGuest") && plSubMenu.Visible == false && numperson > 1)//每个菜对应一个客人id
                {
                    frmEatInNum frm = new frmEatInNum(); //选择相应的客号

                    frm.numperson = numperson;
                    frm.BringToFront();
                    frm.ShowDialog();
                    int reSplitID = frm.getvalue();
                    dr["SplitID"] = reSplitID;
                    dr["SplitTag"] = reSplitID;
                    if (subOrderSplitID < reSplitID) subOrderSplitID = reSplitID;
                    frm.Dispose();
                }

                EditSuatu = true;

                // AcceptChanges commits the new row at once, so the table keeps no pending row
                // states.
                OrderDetailDataTable.Rows.Add(dr);
                OrderDetailDataTable.AcceptChanges();
                // When a combo header was found, the new sub-item is moved next to it. index
                // becomes the header's indexs plus one (a header at 4 gives 5), and newComboFlag
                // is set again so the next sub-item repeats the search.
                if (blnChangeIndex && comboArray.Count > 0 && CNN.boolConfig("ComboDishJoinSameCatagory"))
                {
                    UpdateRow(nCurrentRow2, categoryid);
                    MoveData(nCurrentRow);
                    updateComboItem(nDishIndexToBeChange + 1, DishID);
                    index = nDishIndexToBeChange + 1;
                    comboArray.Clear();
                    newComboFlag = true;
                }
                if (OrderType == 1 && CNN.boolConfig("DineOrderDishAssignGuest") && plSubMenu.Visible == false && numperson > 1)
                {
                    ProcessDetail();
                }

                // An active automatic percent discount is re-applied so that it also covers the
                // new line.
                if (this.DiscountPerncent > 0 && CNN.boolConfig("EnableAutoPercentDiscount"))
                {//把折扣应用在原先的基础上
                    reCountDiscount();
                }

            }
            else
            {
                // Substitution replaces the DishID and price of the single line whose indexs
                // equals SubstituteNum and keeps its quantity. If zero or several rows match, -1
                // is returned and IsSubStitute stays set.
                DataRow[] drsCanBeSubStitute = OrderDetailDataTable.Select("indexs=" + SubstituteNum);
                if (drsCanBeSubStitute.Length != 1)
                {
                    this.AutoPhone.Enabled = AutoF;
                    return -1;
                }
                drsCanBeSubStitute[0]["DishID"] = DishID;
                drsCanBeSubStitute[0]["dishprice"] = dishprice;
                if (isAnyCombo && CNN.getSectionId(CNN.getmenucatid(DishID)) != sectionid)
                    drsCanBeSubStitute[0]["dishprice"] = 0;
                drsCanBeSubStitute[0]["IsSendall"] = 0;
                drsCanBeSubStitute[0]["IsPaid"] = 0;
                if (this.DiscountPerncent > 0 && CNN.boolConfig("EnableAutoPercentDiscount"))
                {//把折扣应用在原先的基础上
                    reCountDiscount();
                }
                index = Convert.ToInt32(drsCanBeSubStitute[0]["indexs"]);
                // Clearing the flag makes the next AddDish append normally.
                IsSubStitute = false;


                EditSuatu = true;


            }
            dishQuantity = 1;
            // comboindex is the index of the line just added or substituted, used below as the
            // index of the line that gets specials.
            int comboindex = index;
            String NameEn = "", NameCh = "";
            CNN.getDishName(DishID, ref NameCh, ref NameEn);

            // A dish with a special category opens the specials panel filtered to that category,
            // but only when GetDishIndexID(false) returns at least one entry.
            if (spcat != 0)
            {
                palListEd.Visible = false;
                if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
                if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
                dishindexlist = GetDishIndexID(false);
                if (dishindexlist.Count > 0)
                {
                    specialCategory = spcat;
                    filter = "Catagory=" + spcat;
                    SpMenuPageNum = 1;
                    showspecial(filter, SpMenuPageNum);
                    showspecialcat(SpCatPageNum);
                    loadMethod();
                    plSpecialEdit.BringToFront();
                    plSpecialEdit.Visible = true;
                }
            }
            iPnlistItemIndex2Show = OrderDetailDataTable.Rows.Count - 1;

            // The dish's next category is offered afterwards. With autoAppend, each enabled dish
            // in it is added by a nested call, and a failure on one does not stop the rest.
            // Otherwise the submenu is shown, its filter is kept in menufilterstr, and
            // newComboFlag is armed.
            if (nextcat != 0)
            {
                sql = "MenuCatagoryID=" + nextcat + " and disabled=0 and  (isComboDish = 0  or (isComboDish =1 and isSubItem=1)  )";
                row = CNN.menudatatableNoSp.Select(sql, strWhere);
                if (row.Length != 0)
                {

                    if (autoAppend)
                    {
                        for (int i = 0; i <= row.Length - 1; i++)
                        {
                            try
                            {
                                AddDish(row[i]["submenuid"].ToString());
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        newComboFlag = true;
                        ShowSubMenu(row, 1);
                        menufilterstr = sql;
                    }

                }
            }

            // roleback is not cleared here, so the submenu keeps being redrawn on later adds at
            // the saved page.
            if (roleback)
            {
                row = CNN.menudatatableNoSp.Select(menufilterstr, strWhere);
                ShowSubMenu(row, menupagenum);
            }
            // Automatic extra dishes are listed in AutoDish separated by "|"; a dish naming itself,
            // or one already being added further up the chain, is skipped so it does not add itself forever.
            if (DishID.IndexOf("XXXSP") == -1 && CNN.menudatatableNoSp.Rows.Find(DishID) != null)
            {//appending auto dish
                String otherDishIDList = "";
                DataRow drFind = CNN.menudatatableNoSp.Rows.Find(DishID);
                if (drFind != null)
                {
                    otherDishIDList = drFind["AutoDish"].ToString().Trim();
                }
                if (otherDishIDList.Length > 0)
                {
                    String[] sArray = otherDishIDList.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    autoDishChain.Add(DishID);
                    try
                    {
                        for (int ii = 0; ii < sArray.Length; ii++)
                        {
                            if (sArray[ii].ToString() != DishID && !autoDishChain.Contains(sArray[ii]))
                                AddDish(sArray[ii].ToString());
                        }
                    }
                    finally
                    {
                        autoDishChain.Remove(DishID);
                    }
                }
            }
            // ProcessDetailComb runs after every add that reaches this point, including adds made
            // by nested calls.
            ProcessDetailComb();
            // A specials panel left open for an earlier line is refreshed when this dish has no
            // special category of its own.
            if (plSpecialEdit.Visible && spcat == 0)
            {
                showspecial(filter, SpMenuPageNum);
                showspecialcat(SpCatPageNum);
                loadMethod();
            }

            // Once the quota from the next-category logic is filled, the view returns to the
            // current category and counting stops.
            if (categoryid == gNextCategory && blnStartToCount)
            {
                if (arrayNextCat.Count == this.NextCatCount)
                {
                    Myradiobutton_CheckedChanged(CurrentRadioButton, null);
                    blnStartToCount = false;
                }
            }
            // Unless SelectLastAddDish is set, the selection is cleared after the add.
            if (!CNN.boolConfig("SelectLastAddDish"))
            {
                ClearFlag();
            }
            // Popup specials are offered only for dishes whose English name has more than
            // underscores, dashes and dots, and whose category has rows in popupsptable.
            if (CNN.popupsptable.Rows.Count > 0)
            {
                String strEng = "";
                CNN.getDishName(DishID, CNN.enLang, ref strEng);
                if (strEng.Replace("_", "").Replace("-", "").Replace(".", "").Trim().Length > 0)
                {
                    DataRow[] drs = CNN.popupsptable.Select("menucatid=" + categoryid);
                    if (drs.Length > 0)
                    {
                        int limitedtime = 1;
                        // NumforPopupSpecialCata holds "category:limit" pairs separated by "|".
                        // For example, "12:3|15:2" with category 12 gives a limit of 3. A value
                        // that does not parse gives 1, and a later matching pair overrides an
                        // earlier one.
                        String[] limitedtimes1 = CNN.config("NumforPopupSpecialCata").Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < limitedtimes1.Length; i++)
                        {
                            if (limitedtimes1[i].IndexOf(categoryid.ToString().Trim() + ":") != -1)
                            {
                                string interval = limitedtimes1[i].Replace(categoryid.ToString().Trim() + ":", "");
                                try
                                {
                                    limitedtime = int.Parse(interval);
                                }
                                catch { limitedtime = 1; }
                            }
                        }
                        frmPopupSp frm = new frmPopupSp(categoryid, limitedtime);
                        frm.ShowDialog();
                        if (frm.result.Length > 0)
                        {
                            // The dialog returns quick-special IDs separated by "|". A methodid
                            // from 1 to 6 picks the price column p1 to p6 of the special, so
                            // methodid 3 reads "p3". Any other methodid leaves the price at 0, and
                            // a negative price is entered by hand.
                            String[] allresuts = frm.result.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < allresuts.Length; i++)
                            {
                                int quickid = Convert.ToInt32(allresuts[i]);
                                DataRow drQid = CNN.quicksptable.Rows.Find(quickid);
                                int methodid = Convert.ToInt32(drQid["methodid"]);
                                int specocatid = Convert.ToInt32(drQid["specialid"]);
                                double curPrice = 0;
                                if (methodid > 0 && methodid < 7)
                                {
                                    DataRow dr1 = CNN.specialdatatable.Rows.Find(specocatid);
                                    if (dr1 != null)
                                    {
                                        curPrice = Convert.ToDouble(dr1["p" + methodid.ToString()]);
                                    }
                                    if (curPrice < 0)
                                    {
                                        frmNumInput frm1 = new frmNumInput();
                                        frm1.ShowDialog();
                                        if (!frm1.status)
                                        {
                                            frm1.Dispose();
                                            this.AutoPhone.Enabled = AutoF;
                                            // Cancelling the price prompt returns -1 even though
                                            // the line was already added above.
                                            return -1;
                                        }
                                        curPrice = Double.Parse(frm1.value);
                                    }
                                }
                                // Each chosen special is attached to the line just added, after
                                // which that line's fee is recalculated.
                                addsptodish(comboindex, specocatid, methodid, SpecialDetailTable, curPrice);
                            }
                            EditSuatu = true;
                            double dFee = 0;
                            RecaculateFee(comboindex, ref dFee);
                        }

                    }
                }
            }
            //to resove the index change , previous index has moved upper or to the following
            ShowList();
            // Pages the list up when the combo header's row now sits above the visible page, and
            // down when the new line lies past its end.
            if (nDishIndexToBeChange < iCurrPageStartIndex && nDishIndexToBeChange > 0)
                bnUp_Click(null, null);
            if (comboindex > iCurrPageEndIndex + 1 && iCurrPageEndIndex > 0)
            {
                bndn_Click(null, null);
            }
            CNN.customerdisplay(dishprice, lbconclusion.Text, "Dish Price");
            this.AutoPhone.Enabled = AutoF;
            return 1;
        }

        /// <summary>
        /// GetDishps 得到菜肴的详细信息
        /// </summary>
        /// <param name="DishID">菜肴ID</param>
        /// <param name="OrderType">订单类型（1,2,3）</param>
        /// <param name="price">菜价</param>
        /// <param name="spcat">特殊种类</param>
        /// <param name="taxable">是否征税</param>
        /// <param name="nextcat">下一菜肴种类</param>
        /// <param name="iscomboDish">是否是套餐菜</param>
        /// <param name="hide">是否隐藏</param>
        /// <param name="isSubItem">是否是子菜单</param>
        /// <param name="autoAppend">自动追加</param>
        /// <returns></returns>
        private bool GetDishps(String DishID, int OrderType, ref double price, ref int spcat, ref bool taxable, ref int nextcat, ref bool iscomboDish, ref bool hide, ref bool isSubItem, ref bool autoAppend, ref int CategoryID, ref int NextCatCount, ref bool IsColor, ref bool IsAccounted, ref int pDishPrintSeq)
        {
            // IDs containing "XXXSP" are looked up in menudatatable, all others in
            // menudatatableNoSp. An empty table is loaded first.
            DataRow tableRow;
            if (DishID.IndexOf("XXXSP") == -1)
            {
                if (CNN.menudatatableNoSp.Rows.Count == 0) MainLib.loadSubMenutableNoSp();
                tableRow = CNN.menudatatableNoSp.Rows.Find(DishID);
            }
            else
            {
                if (CNN.menudatatable.Rows.Count == 0) CNN.loadSubMenutable();
                tableRow = CNN.menudatatable.Rows.Find(DishID);
            }

            // On a miss, menudatatable is copied and reloaded. If the dish is still missing, the
            // copy is put back and false is returned with price 0. If it is found, the menu and
            // special tables are reloaded too. The retry always searches menudatatable.
            if (tableRow == null)
            {
                DataTable dt = CNN.menudatatable.Copy();
                MainLib.loadSubMenutable();
                tableRow = CNN.menudatatable.Rows.Find(DishID);
                if (tableRow == null)
                {
                    CNN.menudatatable = dt;
                    price = 0;
                    return false;
                }
                else
                {
                    MainLib.loadMENUtable();
                    MainLib.loadSPtable();
                }


            }
            spcat = (Convert.ToInt32(tableRow["spcat"]));
            int iOrderTypeForPrice3 = -1;
            if (CNN.config("OrderTypeForPrice3").Length > 0)
            {
                try { iOrderTypeForPrice3 = int.Parse(CNN.config("OrderTypeForPrice3")); }
                catch { iOrderTypeForPrice3 = -1; }
            }
            // price3 is used when OrderType equals the parsed OrderTypeForPrice3, or when its
            // digits occur anywhere in the OrderTypeSetPrice3 text. For example, "13" matches
            // types 1 and 3.
            if (OrderType == iOrderTypeForPrice3 || CNN.config("OrderTypeSetPrice3").IndexOf(OrderType.ToString()) != -1)
            {
                price = Convert.ToDouble(tableRow["price3"]);
            }
            else if (OrderType == 1)
            {
                // For type 1, a numeric adjustPrice is scaled by eatinAdjustAmount and added:
                // price1 10, adjustPrice 0.5 and amount 2 give 11.
                price = Convert.ToDouble(tableRow["price1"]);
                if (CNN.isEatinAdjustPricedChecked)
                {//eatin adjustPrice
                    if (tableRow["adjustPrice"].ToString().Trim() != string.Empty)
                    {
                        if (Common.Globals.IsNumeric(tableRow["adjustPrice"]))
                        {
                            price += CNN.eatinAdjustAmount * Convert.ToDouble(tableRow["adjustPrice"]);
                        }
                    }
                }
            }
            else
            {
                // All other types use price2, and only type 2 applies the walk-in adjustment.
                price = Convert.ToDouble(tableRow["price2"]);
                if (OrderType == 2 && CNN.isWalkinAdjustPricedChecked)
                {//walkin adjust price,default:stock adjustprice , can change output amountprice field
                    if (tableRow["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(tableRow["adjustPrice"]))
                    {
                        price += CNN.walkinAdjustAmount * Convert.ToDouble(tableRow["adjustPrice"]);
                    }
                }
            }
            taxable = CNN.GetBoolean(tableRow["taxable"]);
            nextcat = Convert.ToInt32(tableRow["nextcat"]);
            CategoryID = CNN.getmenucatid(DishID);
            IsColor = CNN.GetBoolean(tableRow["IsColor"]);
            IsAccounted = CNN.GetBoolean(tableRow["IsAccounted"]);
            pDishPrintSeq = Convert.ToInt32(tableRow["dishprintseq"]);
            // If any combo column fails to read, all five combo values fall back to false or 0. A
            // bad NextCatCount on its own becomes 0 without resetting the others.
            try
            {
                iscomboDish = CNN.GetBoolean(tableRow["iscombodish"]);
                hide = CNN.GetBoolean(tableRow["hide"]);
                isSubItem = CNN.GetBoolean(tableRow["issubitem"]);
                autoAppend = CNN.GetBoolean(tableRow["autoappend"]);
                try { NextCatCount = Convert.ToInt32(tableRow["NextCatCount"]); }
                catch (Exception) { NextCatCount = 0; }
            }
            catch (Exception)
            {
                iscomboDish = false;
                hide = false;
                isSubItem = false;
                autoAppend = false;
                NextCatCount = 0;
            }
            return true;
        }

        #endregion MenuButton

        /// <summary>
        /// GetDishps 得到菜肴的详细信息
        /// </summary>
        /// <param name="DishID">菜肴ID</param>
        /// <param name="OrderType">订单类型（1,2,3）</param>
        /// <param name="price">菜价</param>
        /// <param name="spcat">特殊种类</param>
        /// <param name="taxable">是否征税</param>
        /// <param name="nextcat">下一菜肴种类</param>
        /// <returns></returns>
        private bool GetDishps(String DishID, int OrderType, ref double price, ref int spcat, ref bool taxable, ref int nextcat, ref bool Iscolor, ref bool IsAccounted)
        {
            // Same lookup and reload fallback as the longer overload. Price3 is chosen only
            // through OrderTypeForPrice3, and combo and print-sequence values are not returned.
            DataRow tableRow;
            if (DishID.IndexOf("XXXSP") == -1)
            {
                if (CNN.menudatatableNoSp.Rows.Count == 0) MainLib.loadSubMenutableNoSp();
                tableRow = CNN.menudatatableNoSp.Rows.Find(DishID);
            }
            else
            {
                if (CNN.menudatatable.Rows.Count == 0) CNN.loadSubMenutable();
                tableRow = CNN.menudatatable.Rows.Find(DishID);
            }
            if (tableRow == null)
            {
                DataTable dt = CNN.menudatatable.Copy();
                MainLib.loadSubMenutable();
                tableRow = CNN.menudatatable.Rows.Find(DishID);
                if (tableRow == null)
                {
                    CNN.menudatatable = dt;
                    price = 0;
                    return false;
                }
                else
                {
                    MainLib.loadMENUtable();
                    MainLib.loadSPtable();
                }
            }
            spcat = (Convert.ToInt32(tableRow["spcat"]));
            int iOrderTypeForPrice3 = -1;
            if (CNN.config("OrderTypeForPrice3").Length > 0)
            {
                try { iOrderTypeForPrice3 = int.Parse(CNN.config("OrderTypeForPrice3")); }
                catch { iOrderTypeForPrice3 = -1; }
            }
            if (OrderType == iOrderTypeForPrice3)
            {
                price = Convert.ToDouble(tableRow["price3"]);
            }
            else if (OrderType == 1)
            {
                price = Convert.ToDouble(tableRow["price1"]);
                if (CNN.isEatinAdjustPricedChecked && tableRow["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(tableRow["adjustPrice"]))
                {//eatin adjustPrice
                    price += CNN.eatinAdjustAmount * Convert.ToDouble(tableRow["adjustPrice"]);
                }
            }
            else
            {
                price = Convert.ToDouble(tableRow["price2"]);
                if (OrderType == 2 && CNN.isWalkinAdjustPricedChecked && tableRow["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(tableRow["adjustPrice"]))
                {//walkin adjust price,default:stock adjustprice , can change output amountprice field
                    price += CNN.walkinAdjustAmount * Convert.ToDouble(tableRow["adjustPrice"]);
                }
            }
            taxable = CNN.GetBoolean(tableRow["taxable"]);
            nextcat = Convert.ToInt32(tableRow["nextcat"]);
            Iscolor = CNN.GetBoolean(tableRow["Iscolor"]);
            IsAccounted = CNN.GetBoolean(tableRow["IsAccounted"]);
            return true;
        }

        /// <summary>
        /// SearchDish 搜索菜肴
        /// </summary>
        /// <param name="DishID">菜肴ID</param>
        /// <returns>行数据</returns>
        private DataRow SearchDish(String DishID)
        {
            // Finds the line a repeated dish may merge into. With SumDishQuantity, the candidate
            // is the first row with the same DishID; otherwise only the last row in the table is
            // tried. Ordering A, B, A therefore gives a new line. The candidate is returned only
            // if it has no specials, is neither finished nor deleted, and matches DishID.
            DataRow[] indexOfDish;
            DataRow dvrow;
            if (CNN.boolConfig("SumDishQuantity"))
            {
                indexOfDish = OrderDetailDataTable.Select("DishID='" + DishID + "'");
                if (indexOfDish.Length > 0)
                {
                    dvrow = indexOfDish[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                indexOfDish = OrderDetailDataTable.Select();
                if (indexOfDish.Length > 0)
                {
                    dvrow = indexOfDish[indexOfDish.Length - 1];
                }
                else
                {
                    return null;
                }
            }
            String tempDishID = dvrow["DishID"].ToString();
            int ttdi = Convert.ToInt32(dvrow["indexs"]);
            bool ttdf = CNN.GetBoolean(dvrow["finished"]);
            bool ttdd = CNN.GetBoolean(dvrow["deleted"]);
            int sdc = SpecialDetailTable.Select("DishIDindex=" + ttdi).Length;
            if (sdc == 0 && !ttdf && !ttdd && DishID == tempDishID)
            {
                return dvrow;
            }
            else
                return null;
        }

        /// <summary>
        /// Folds other live lines of the same dish with positive quantity into dvrow when their
        /// specials match. Specials are compared by position on specialid, methodid and item, so
        /// the same specials in a different order do not match. For example, dvrow at 1 with
        /// matching lines at 2 and 1 ends at 4, and those lines drop to 0. Deleted or finished rows
        /// return false without change.
        /// </summary>
        private bool ChangeQtyDish(DataRow dvrow)
        {
            bool changed = false;
            if (CNN.GetBoolean(dvrow["deleted"]) || CNN.GetBoolean(dvrow["finished"])) return false;
            DataRow[] spDishRows = SpecialDetailTable.Select("DishIDindex=" + dvrow["indexs"].ToString());
            DataRow[] indexOfDish = OrderDetailDataTable.Select("DishID='" + dvrow["DishID"].ToString() + "'and quantity >0  and indexs<>" + dvrow["indexs"].ToString());
            double moreQuantity = 0;
            for (int i = 0; i < indexOfDish.Length; i++)
            {
                if (CNN.GetBoolean(indexOfDish[i]["deleted"]) || CNN.GetBoolean(indexOfDish[i]["finished"])) continue;
                DataRow[] spTempDishRows = SpecialDetailTable.Select("DishIDindex=" + indexOfDish[i]["indexs"].ToString());
                if (spTempDishRows.Length == spDishRows.Length)
                {
                    int j = 0;
                    for (int k = 0; k < spDishRows.Length; k++)
                    {
                        if (Convert.ToInt32(spTempDishRows[k]["specialid"]) == Convert.ToInt32(spDishRows[k]["specialid"]) && Convert.ToInt32(spTempDishRows[k]["methodid"]) == Convert.ToInt32(spDishRows[k]["methodid"]) && Convert.ToInt32(spTempDishRows[k]["item"]) == Convert.ToInt32(spDishRows[k]["item"]))
                        {
                            j += 1;//此菜肴相同的特殊描述个数
                        }
                    }
                    if (j == spDishRows.Length)
                    {
                        moreQuantity += Convert.ToDouble(indexOfDish[i]["quantity"]);
                        indexOfDish[i]["quantity"] = 0;
                        changed = true;//change this tag according to exist special detail
                    }
                }
            }
            // dvrow is always written back, adding 0 when nothing matched, and the changes are
            // committed. The return value reports whether any line was folded in.
            dvrow["quantity"] = Convert.ToDouble(dvrow["quantity"]) + moreQuantity;
            OrderDetailDataTable.AcceptChanges();
            return changed;
        }

        /// <summary>
        /// Merges duplicate lines across the whole order. Rows of hidden combo dishes, unknown
        /// dishes and quantities of 0 or less are skipped. Lines already zeroed by an earlier merge
        /// are therefore not used again. The detail is reprocessed and redrawn only when something
        /// changed.
        /// </summary>
        private void btSumDishQty_Click(object sender, EventArgs e)
        {
            bool changed = false;
            for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
            {
                DataRow dvrow = OrderDetailDataTable.Rows[i];
                if (!Common.Globals.IsNothing(dvrow))
                {
                    String DishID = OrderDetailDataTable.Rows[i]["DishID"].ToString();
                    String DishName = "";
                    bool hide = false, hideiscombo = false;
                    if (CNN.getDishName(DishID, ref DishName, ref hide, ref hideiscombo))
                    {
                        if (!hideiscombo)
                        {
                            if (Convert.ToDouble(dvrow["quantity"]) > 0)
                            {
                                if (ChangeQtyDish(dvrow))
                                {
                                    changed = true;
                                }
                            }
                        }
                    }
                }
            }
            if (changed)
            {
                ProcessDetail();

                ShowList();
            }
        }

        #endregion Buttons
    }
}
