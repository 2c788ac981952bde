/*
 * Adds dishes to the return order's detail table and keeps combo rows in step with the items under
 * them. AddDish gets a dish's price and flags from GetDishps. It then either opens a submenu for a
 * dish that has children, or merges, adds or substitutes an OrderDetailDataTable row. After that
 * it applies the next-category, auto-append and auto-dish rules and calls ProcessDetailComb.
 * ProcessDetailComb walks the rows from the bottom up and collects combo item indexes in
 * comboArray. It then inserts or rewrites a combo row sized to each group through AddNewRow,
 * MoveData, UpdateRow and updateComboItem. Form fields carry state between these calls:
 * comboArray, sessionCurrentComboDishID, the next-category counters and the special-item table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data.SqlClient;
using Common;

namespace NorraRo
{
    public partial class frmReturnOrder : Form
    {
        /// <summary>
        /// Dish IDs whose auto dishes are being added right now, across nested AddDish calls; it
        /// lets an auto-dish loop skip a dish that is already higher up the chain.
        /// </summary>
        private List<string> autoDishChain = new List<string>();

        /// <summary>
        /// Returns -1 when the dish is unknown, a scale weight is not given, canAdd refuses, or the
        /// substitute target is not exactly one row. Returns 0 when the next-category quota is
        /// already full. Returns 1 otherwise, including when it only shows a submenu or raises the
        /// quantity of an existing row.
        /// </summary>
        private int AddDish(string DishID, double dSpFee)
        {
            double p = 0;
            int sp = 0;
            bool taxable = false;
            int nextcat = 0;
            bool isComboDish = false;
            bool hide = false;
            bool isSubItem = false;
            bool autoappend = false;
            int tcategoryid = 0;
            bool tcolor = false;
            bool tcou = false;
            int nextCatCount = 0;

            double d_p = 0;
            string newItemDescEng = "";

            // Besides the local flags, this writes currentDishPrintSeq straight into the form
            // field that the printseq of the new row uses below; p comes back negated.
            if (!GetDishps(DishID, OrderType, ref p, ref sp, ref taxable, ref nextcat, ref isComboDish, ref hide, ref isSubItem, ref autoappend, ref tcategoryid, ref nextCatCount, ref tcolor, ref tcou, ref currentDishPrintSeq))
            {
                return -1;
            }
            // Submenu entries sort by showseq only when both flags are set; otherwise they sort by
            // submenuid.
            string sortField = CNN.blnShowSeq && CNN.blnHasShowSeq ? "showseq" : "submenuid";
            string mystr = "parentid='" + DishID + "'";
            // Rows whose parentid is this dish are its choices; if there are any, the dish itself
            // is not added and only a menu of them is shown.
            DataRow[] drs = CNN.menudatatable.Select(mystr, sortField);
            if (drs.Length != 0)
            {
                // Two columns of btWidth + 20 each give exactly 2 * btWidth + 40, the layout
                // ShowSubMenuDishes uses.
                plSubMenu.Width=2 * btWidth + 40;
                int submenunum = CNN.intConfig("PopupSubmenuNum");
                // The configured popup limit is raised to at least 4, so up to four choices always
                // use the popup.
                if(submenunum<4)
                {
                    submenunum=4;
                }
                // The floating popup is used only for 2 to submenunum choices; a single choice, or
                // more than the limit, goes to ShowSubMenu instead.
                if (drs.Length >= 2 && drs.Length <= submenunum )
                {
                    Point p1 = this.PointToClient(Cursor.Position);
                    // Keeps the popup inside palShow. Example: palShow 800 wide, btWidth 100
                    // (popup 240), cursor 700 into the panel: 700 + 240 > 800, so Left becomes
                    // 560.
                    if (p1.X + (btWidth * 2 + 40) - palShow.Left > palShow.Width)
                    {
                        plSubMenu.Left = palShow.Width - (btWidth * 2 + 40);
                    }
                    else
                    {
                        plSubMenu.Left = p1.X - palShow.Left;
                    }
                    // The vertical check assumes a height of three button rows, whatever the real
                    // pagerow count will be.
                    if (p1.Y+btHeight*3 - palShow.Top > palShow.Height)
                    {
                        plSubMenu.Top = palShow.Height - btHeight*3;
                    }
                    else
                    {
                        plSubMenu.Top = p1.Y - palShow.Top;
                    }
                    plSubMenu.Visible = true;
                    plSubMenu.BringToFront();
                    ShowSubMenuDishes(drs, 1);
                }
                else
                {
                    ShowSubMenu(drs, 1);
                }
                // roleback stays set, so a later AddDish that adds a row redraws the submenu from
                // menufilterstr near its end.
                roleback = true;
                ShowList();
                return 1;
            }
            else
            {
                // A dish with a next category and a positive count starts a new quota: later
                // dishes from category nextcat are counted in arrayNextCat.
                if (nextcat > 0)
                {
                    if (nextCatCount > 0)
                    {
                        // Inside this branch nextCatCount is positive, so NextCatCount takes its
                        // value.
                        NextCatCount = nextCatCount > 0 ? nextCatCount : arrayNextCat.Count;
                        blnStartToCount = true;
                        arrayNextCat.Clear();
                        gNextCategory = nextcat;
                    }
                }
                else
                {
                    // While counting, each dish from the target category is recorded. Example:
                    // NextCatCount 2 with two IDs already recorded means a third dish from that
                    // category is refused.
                    if (tcategoryid == gNextCategory && blnStartToCount)
                    {
                        if (arrayNextCat.Count == NextCatCount)
                        {
                            // The quota is full, so nothing is added and the caller gets 0.
                            return 0;
                        }
                        arrayNextCat.Add(DishID);
                    }
                    else
                    {
                        // Any dish from another category ends the quota.
                        blnStartToCount = false;
                        arrayNextCat.Clear();
                        gNextCategory = -1;
                    }

                }

                // The first combo sub-item after newComboFlag creates the one-item combo row for
                // its category. The menu category is used when the dish gives no category.
                if (isComboDish && isSubItem)
                {
                    if (newComboFlag)
                    {
                        if (tcategoryid != 0)
                            AddNewRow(tcategoryid);
                        else
                            AddNewRow(CNN.getmenucatid(DishID));

                        newComboFlag = false;
                    }

                    if (!canAdd())
                    {
                        return -1;
                    }
                }
                else if (isComboDish && !isSubItem)
                {
                    // A combo dish that is not a sub-item becomes the prefix that comboinfotable
                    // lookups match on menuid for categories of 800 and above.
                    sessionCurrentComboDishID = DishID;
                }
                // New indexes continue from the last row of the default view. Example: last indexs
                // 7 gives 8, and an empty table gives 1.
                DataView dv = OrderDetailDataTable.DefaultView;
                int dcount = dv.Count;
                int newind;
                if (dv.Count == 0)
                {
                    newind = 1;
                }
                else
                {
                    DataRowView drv = dv[dv.Count - 1];
                    int tempInt1 = Convert.ToInt32(drv["indexs"]);
                    // SearchDish returns an open row of the same dish that has no specials, or
                    // null.
                    DataRow MyDr = SearchDish(DishID);
                    if (!Globals.IsNothing(MyDr))
                    {
                        // Combo sub-items never merge; they fall through and get their own row.
                        if (isComboDish && isSubItem)
                        {
                        }
                        else
                        {
                            d_p = Convert.ToDouble(MyDr["quantity"]);

                            newItemDescEng = CNN.get_DishDesc(DishID);
                            // A scale item adds the current scale reading to the quantity, so a
                            // reading of 0 leaves it unchanged; any other item adds 1.
                            if (CNN.IsScaleItem(newItemDescEng))
                            {
                                double td_p = 0d;
                                CNN.GetScaleWeight(iScaleInterval);
                                td_p = CNN.DScaleWeight;
                                MyDr["quantity"] = d_p + td_p;
                            }
                            else
                                MyDr["quantity"] = d_p + 1;
                            // A merge returns here, so the next-category, auto-dish and combo
                            // steps below do not run.
                            ShowList();
                            return 1;
                        }
                    }
                    newind = tempInt1 + 1;
                }

                // comboIndex and currentNewDishIndex record the index the new row will take.
                comboIndex = newind;

                currentNewDishIndex = newind;

                newItemDescEng = CNN.get_DishDesc(DishID);
                // A scale item takes its quantity from the scale, and the user is asked for a
                // weight when the reading is 0.
                if (CNN.IsScaleItem(newItemDescEng))
                {
                    double td_p = 0d;
                    CNN.GetScaleWeight(iScaleInterval);
                    td_p = CNN.DScaleWeight;
                    if (td_p == 0)
                    {
                        frmNumInput frmNum = new frmNumInput();
                        string dn = "";
                        CNN.getDishName(DishID, CNN.enLang, ref dn);
                        frmNum.showTitle = CNN.funcLang("Enter Weight:") + dn;
                        frmNum.IsShowDot = true;
                        frmNum.showDeleAll = false;
                        frmNum.ShowDialog();
                        if (frmNum.status)
                        {
                            td_p = double.Parse(frmNum.value);
                        }
                        frmNum.Dispose();
                        // A cancelled prompt or an entered 0 abandons the add before any row is
                        // written.
                        if (td_p == 0)
                        {
                            return -1;
                        }
                    }
                    // dishQuantity sets the new row's quantity and is reset to 1 afterwards, so a
                    // weight applies to this one row only.
                    dishQuantity = td_p;
                }

                if (!IsSubStitute)
                {
                    DataRow dr = OrderDetailDataTable.NewRow();
                    ClearFlag();
                    dr["quantity"] = dishQuantity;
                    dr["indexs"] = newind;
                    dr["OrderID"] = OrderID;
                    dr["DishID"] = DishID;
                    dr["fee"] = dSpFee;
                    dr["dishprice"] = p;
                    // When isAnyCombo is set, a dish from a section other than sectionid is added
                    // at price 0.
                    if (isAnyCombo && CNN.getSectionId(CNN.getmenucatid(DishID)) != sectionid)
                        dr["dishprice"] = 0;

                    dr["taxable"] = taxable;
                    dr["finished"] = false;
                    dr["deleted"] = false;
                    dr["clicked"] = true;
                    dr["freedish"] = false;
                    // The print order is the category sequence plus the dish sequence. Example:
                    // category 100 and dish 5 give 105.
                    dr["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                    dr["IsColor"] = tcolor;
                    dr["IsAccounted"] = tcou;
                    dr["IsSendall"] = 0;
                    dr["IsPaid"] = 0;
                    dr["SplitID"] = 0;
                    dr["SplitTag"] = 0;
                    EditSuatu = true;
                    OrderDetailDataTable.Rows.Add(dr);
                    // AcceptChanges leaves the new row in the Unchanged state, as the other edits
                    // in this file do.
                    OrderDetailDataTable.AcceptChanges();
                }
                else
                {
                    // In substitute mode the row with index SubstituteNum is rewritten in place
                    // and must be the only match.
                    DataRow[] drs1 = OrderDetailDataTable.Select("indexs=" + SubstituteNum);
                    if (drs1.Length != 1)
                    {
                        return -1;
                    }
                    // Only the dish, price and the IsSendall and IsPaid flags change; quantity,
                    // fee and index are kept.
                    drs1[0]["DishID"] = DishID;
                    drs1[0]["dishprice"] = p;
                    if (isAnyCombo && CNN.getSectionId(CNN.getmenucatid(DishID)) != sectionid)
                        drs1[0]["dishprice"] = 0;
                    drs1[0]["IsSendall"] = 0;
                    drs1[0]["IsPaid"] = 0;
                    IsSubStitute = false;
                    EditSuatu = true;
                }

                dishQuantity = 1;
                string dishdesc = "";
                string dishdesc1 = "";
                CNN.getDishName(DishID, ref dishdesc1 , ref dishdesc);
                // A dish with a special category sets specialCategory and the category filter, but
                // only when GetDishIndexID(false) returns any entries.
                if (sp != 0)
                {
                    dishindexlist = GetDishIndexID(false);
                    if (dishindexlist.Count > 0)
                    {
                        specialCategory = sp;
                        filter = "Catagory=" + sp;
                    }
                }
                // Points the detail list at the last row position.
                iPnlistItemIndex2Show = OrderDetailDataTable.Rows.Count - 1;
                if (nextcat != 0)
                {
                    // A dish with a next category either adds every dish of that category or shows
                    // them as a submenu.
                    mystr = "MenuCatagoryID=" + nextcat;
                    drs = CNN.menudatatable.Select(mystr, sortField);
                    if (drs.Length != 0)
                    {
                        if (autoappend)
                        {
                            // Each auto-appended dish goes through the one-argument AddDish.
                            // Exceptions are swallowed, so one failing dish does not stop the
                            // rest.
                            for (int i = 0; i <= drs.Length - 1; i++)
                            {
                                try
                                {
                                    AddDish(drs[i]["submenuid"].ToString());
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            ShowSubMenu(drs, 1);
                            // The filter is kept so that a later roleback redraw shows this
                            // category again.
                            menufilterstr = mystr;
                        }
                    }
                }

                if (roleback)
                {
                    // Redraws the submenu from the last stored filter at the current page.
                    drs = CNN.menudatatable.Select(menufilterstr, sortField);
                    ShowSubMenu(drs, menupagenum);
                }
                // AutoDish holds side-dish IDs separated by '|'. Each one is added through
                // AddDish, but the dish's own ID is skipped so it cannot add itself over and over.
                // Dishes already being added further up the chain are skipped as well.
                string AutoDish = "";
                DataRow dsh = CNN.menudatatable.Rows.Find(DishID);
                if (dsh != null)
                {
                    AutoDish = dsh["AutoDish"].ToString().Trim();
                }

                string[] ss = AutoDish.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // The dish joins the chain before its auto dishes are processed, so a dish that
                // lists this one back is skipped.
                autoDishChain.Add(DishID);
                try
                {
                    for (int i = 0; i < ss.Length; i++)
                    {
                        if(ss[i].ToString() != DishID && !autoDishChain.Contains(ss[i]))
                            AddDish(ss[i].ToString());
                    }
                }
                finally
                {
                    // Removal in finally runs even when an auto dish throws, so a later separate
                    // order of this dish can still add its auto dishes.
                    autoDishChain.Remove(DishID);
                }
                // Combo grouping runs after the new row and all its auto dishes are in place.
                ProcessDetailComb();

                // When this add fills the quota, the radio handler for CurrentRadioButton runs and
                // counting stops. Example: NextCatCount 2 and a second recorded dish trigger it.
                if (tcategoryid == gNextCategory && blnStartToCount)
                {
                    if (arrayNextCat.Count == NextCatCount)
                    {
                        //next cat
                        Myradiobutton_CheckedChanged(CurrentRadioButton, null);
                        blnStartToCount = false;
                    }
                }
                // Unless SelectLastAddDish is on, the flags are cleared and the item list is
                // refreshed.
                if (!CNN.boolConfig("SelectLastAddDish"))
                {
                    ClearFlag();
                    refreshPnlist();
                }
                ShowList();
                return 1;
            }
        }

        /// <summary>
        /// Walks the detail rows from last to first. Visible combo items collect their indexes in
        /// comboArray. A finished or deleted item, a hidden non-combo row, or an ordinary row above
        /// the group then closes it, in one of three ways: by inserting a combo row sized to the
        /// group, by rewriting that hidden row, or by removing an orphan hidden row. itemCatID
        /// carries the category of the combo item seen most recently.
        /// </summary>
        private void ProcessDetailComb()
        {
            string menuid = "";
            string dishdesc = "";
            int j = 0;
            bool iscombo = false, hide = false;
            bool isfinished;
            bool isDelete;
            int catid = 0;


            // rowCount is taken once. Inserts happen at position i + 1 or below, so positions
            // still to be visited are not shifted.
            int rowCount = OrderDetailDataTable.Rows.Count;

            comboArray.Clear();

            int itemCatID = 0;
            if (rowCount > 0)
            {
                for (int i = rowCount - 1; i >= 0; i--)
                {
                    menuid = OrderDetailDataTable.Rows[i]["DishID"].ToString();
                    j = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                    isDelete = CNN.GetBoolean(OrderDetailDataTable.Rows[i]["deleted"]);
                    isfinished = CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]);

                    if (!CNN.getDishName(menuid, ref dishdesc, ref iscombo, ref hide, ref catid))
                    {
                        continue;
                    }

                    if (iscombo && hide)	// combo Dish
                    {
                        // A finished or deleted combo item closes any group collected so far into
                        // a combo row of its size, placed just after it, when such a combo exists.
                        if (isfinished || isDelete)
                        {
                            if(comboArray.Count > 0)
                            {
                                // AddNewRow adds nothing when no one-item combo exists or the
                                // scale reads 0, so the row count shows whether an insert can
                                // follow.
                                int rowsBefore = OrderDetailDataTable.Rows.Count;
                                // The filter matches a combo with this group size and category.
                                // Categories of 800 and above match only when their menuid starts
                                // with sessionCurrentComboDishID.
                                if (CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + itemCatID + " and (categoryid<800 or menuid like '" + sessionCurrentComboDishID + "%')").Length > 0)
                                    AddNewRow(itemCatID);
                                if (OrderDetailDataTable.Rows.Count > rowsBefore)
                                {
                                    // MoveData shifts everything from position i + 1 down by one
                                    // into the appended row. UpdateRow then writes the combo sized
                                    // to the group at i + 1, just above the items already
                                    // collected.
                                    MoveData(i);
                                    UpdateRow(i + 1, itemCatID);
                                    OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                }
                                ShowList();

                                comboArray.Clear();
                            }
                        }
                        else
                        {
                            // When the table holds only this item, a combo row is inserted at
                            // position 0, above the item that MoveData moved to position 1.
                            if (rowCount == 1)
                            {
                                comboArray.Add(j);
                                if (catid == 0)
                                {
                                    catid = CNN.getmenucatid(menuid);
                                }
                                AddNewRow(catid);
                                MoveData(i);
                                UpdateRow(0, catid);
                                OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                ShowList();
                                comboArray.Clear();
                            }
                            else
                            {
                                comboArray.Add(j);	// Combo item index of Order detail screen
                            }
                        }
                    }
                    else
                    {
                        // A row that is not a visible combo item ends a group collected below it.
                        if (comboArray.Count > 0)
                        {
                            // A hidden non-combo row above the group is taken as the group's combo
                            // row and rewritten to the combo that matches the group size.
                            if (!iscombo && hide)
                            {
                                if (comboArray.Count == 0)
                                {
                                    return;
                                }
                                // When no combo item supplied a category, the category of this
                                // row's menu entry is used.
                                if(itemCatID == 0)
                                {
                                    itemCatID = CNN.getmenucatid(menuid);
                                }
                                DataRow[] drs = CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + itemCatID+"  and (categoryid<800 or  menuid like '"+sessionCurrentComboDishID + "%')");
                                if (drs.Length == 0)
                                {
                                    // A failed lookup returns from the whole pass, leaving
                                    // comboArray as it is.
                                    return;
                                }
                                // A combo of category 800 or above applies only when this row's
                                // dish ID contains the current combo dish ID.
                                if (!menuid.Contains(sessionCurrentComboDishID) && Convert.ToInt32(drs[0]["categoryid"]) >= 800)
                                {
                                    return;
                                }
                                string sComboItemID = drs[0]["menuid"].ToString();
                                // The hidden row keeps its index j; updateComboItem also copies
                                // its quantity down to the items below it.
                                updateComboItem(j, sComboItemID);
                                ShowList();
                                comboArray.Clear();
                            }
                            else
                            {
                                // An ordinary row above a one-item group gets a new combo row
                                // inserted just below it. Larger groups are not closed here.
                                if (comboArray.Count < 2)
                                {
                                    int rowsBefore = OrderDetailDataTable.Rows.Count;
                                    AddNewRow(itemCatID);
                                    if (OrderDetailDataTable.Rows.Count > rowsBefore)
                                    {
                                        MoveData(i);
                                        UpdateRow(i + 1, itemCatID);
                                        OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                    }
                                    ShowList();
                                    comboArray.Clear();
                                }
                            }
                        }
                        else
                        {
                            // A hidden non-combo row with no items under it is removed when it is
                            // still open. RemoveSpecial runs first because RecaculateFee writes
                            // the fee to that row.
                            if (!iscombo && hide && !isDelete && !isfinished)
                            {
                                RemoveSpecial(j);
                                OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[i]);
                                OrderDetailDataTable.AcceptChanges();
                                comboArray.Clear();
                            }
                        }
                    }
                    // Combo items set the category that the next closing step uses for its lookup.
                    if (iscombo && hide)
                    {
                        itemCatID = catid;
                    }
                }
            }
        }

        /// <summary>
        /// Shifts row data one position down, from position i + 1 to the end, overwriting the last
        /// row. Callers therefore append a row first. indexs, IsColor, IsAccounted, IsSendall and
        /// IsPaid are not shifted, so each position keeps its index.
        /// </summary>
        private void MoveData(int i)
        {
            // Example: five rows and i = 1 copy row 3 into 4, 2 into 3 and 1 into 2, leaving
            // position 2 ready to be overwritten.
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

        /// <summary>
        /// Writes the combo that matches comboArray.Count and catID into the row at position i.
        /// Callers must therefore fill comboArray first and clear it afterwards.
        /// </summary>
        private void UpdateRow(int i, int catID)
        {
            double p = 0;
            int sp = 0;
            bool taxable = false;
            int nextcat = 0;
            bool iscomboDish = false;
            bool hide = false;
            bool isSubItem = false;
            bool autoappend = false;
            int tcategoryid = 0;
            int NextCatCount = 0;
            bool tcolor = false;
            bool tcou = false;
            string menuid = "";
            string dishdesc = "";

            DataRow[] drs = CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + catID + " and (categoryid<800 or menuid like '" + sessionCurrentComboDishID + "%')");
            // When no combo matches, menuid stays empty. If GetDishps then finds no dish, the row
            // keeps the data MoveData copied into it.
            try
            {
                menuid = drs[0]["menuid"].ToString();
            }
            catch
            {
            }

            if (!GetDishps(menuid, OrderType, ref p, ref sp, ref taxable, ref nextcat, ref iscomboDish, ref hide, ref isSubItem, ref autoappend, ref tcategoryid, ref NextCatCount, ref tcolor, ref tcou, ref currentDishPrintSeq))
            {
                return;
            }
            dishdesc = CNN.get_DishDesc(menuid);
            if (CNN.IsScaleItem(dishdesc))
            {
                double td_p = 0d;
                CNN.GetScaleWeight(iScaleInterval);
                td_p = CNN.DScaleWeight;
                // A zero scale reading leaves the row untouched.
                if (td_p == 0)
                    return;
                OrderDetailDataTable.Rows[i]["quantity"] = td_p;
            }
            else
                OrderDetailDataTable.Rows[i]["quantity"] = 1;
            OrderDetailDataTable.Rows[i]["OrderID"] = OrderID;
            OrderDetailDataTable.Rows[i]["DishID"] = menuid;
            OrderDetailDataTable.Rows[i]["fee"] = 0;
            OrderDetailDataTable.Rows[i]["dishprice"] = p;
            OrderDetailDataTable.Rows[i]["taxable"] = taxable;
            OrderDetailDataTable.Rows[i]["finished"] = false;
            OrderDetailDataTable.Rows[i]["deleted"] = false;
            // The combo row is written unclicked; callers then mark the last table row clicked.
            OrderDetailDataTable.Rows[i]["clicked"] = false;
            OrderDetailDataTable.Rows[i]["freedish"] = false;
            OrderDetailDataTable.Rows[i]["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
            OrderDetailDataTable.Rows[i]["IsColor"] = tcolor;
            OrderDetailDataTable.Rows[i]["IsAccounted"] = tcou;
            OrderDetailDataTable.Rows[i]["SplitID"] = 0;
            OrderDetailDataTable.Rows[i]["SplitTag"] = 0;
            OrderDetailDataTable.AcceptChanges();
        }

        /// <summary>
        /// Drops every special attached to a dish index. The following fee recalculation then sets
        /// that row's fee to 0, and it needs the row to still exist.
        /// </summary>
        private void RemoveSpecial(int dishindex)
        {
            DataRow[] drs = this.SpecialDetailTable.Select("DishIDindex=" + dishindex);
            for (int i = 0; i <= drs.Length - 1; i++)
            {
                this.SpecialDetailTable.Rows.Remove(drs[i]);
                this.SpecialDetailTable.AcceptChanges();
            }
            double t = 0;
            RecaculateFee(dishindex, ref t);
        }

        /// <summary>
        /// Turns the row keyed by comboIndex into the given combo dish with fee 0. Its quantity,
        /// finished and clicked values are kept.
        /// </summary>
        private void updateComboItem(int comboIndex, string menuid)
        {
            double p = 0;
            int sp = 0;
            bool taxable = false;
            int nextcat = 0;
            bool isscale = false;
            bool isSubItem = false;
            if (!GetDishps(menuid, OrderType, ref p, ref sp, ref taxable, ref nextcat, ref isscale, ref isSubItem))
            {
                return;
            }
            // Rows.Find searches the table's primary key with comboIndex.
            DataRow dr = OrderDetailDataTable.Rows.Find(comboIndex);
            dr["indexs"] = comboIndex;
            dr["OrderID"] = OrderID;
            dr["DishID"] = menuid;
            dr["fee"] = 0;
            dr["dishprice"] = p;
            dr["taxable"] = taxable;
            dr["deleted"] = false;
            dr["freedish"] = false;
            dr["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
            // The short GetDishps fills these two variables from the Iscolor and IsAccounted
            // columns.
            dr["IsColor"] = isscale;
            dr["isAccounted"] = isSubItem;
            OrderDetailDataTable.AcceptChanges();
            UpdateQtySubItem(comboIndex);
        }

        /// <summary>
        /// Copies the quantity of the row at dishIndex to the rows that follow it for which
        /// getDishName reports both isScale and iscombo. It stops at the first later row that does
        /// not.
        /// </summary>
        private void UpdateQtySubItem(int dishIndex)
        {
            bool isScale = false;
            string dishIndexID = "";
            string dishdesc = "";
            bool iscombo = false;
            double orgStr = 0;
            // Walks the default view in order, so the row at dishIndex must come before the rows
            // that receive its quantity. Example: index 5 with quantity 2 sets rows 6 and 7 to 2
            // and stops at 8.
            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
            {
                DataRowView drv = OrderDetailDataTable.DefaultView[i];
                if (Convert.ToInt32(drv["indexs"]) == dishIndex)
                {
                    orgStr = Convert.ToDouble(drv["quantity"]);
                }
                if (Convert.ToInt32(drv["indexs"]) > dishIndex)
                {
                    dishIndexID = drv["DishID"].ToString();
                    if (CNN.getDishName(dishIndexID, ref dishdesc, ref isScale, ref iscombo))
                    {
                        if (isScale && iscombo)
                        {
                            drv["quantity"] = orgStr;
                        }
                        else
                        {
                            // A row whose dish getDishName cannot find is skipped without stopping
                            // the walk.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The fee is the sum of subfee times item over the dish's specials. Example: 1.50 x 2 plus
        /// 0.75 x 1 gives 3.75. A row with that index must exist.
        /// </summary>
        private void RecaculateFee(int dishindex, ref double fee)
        {
            DataRow[] drs = this.OrderDetailDataTable.Select("indexs=" + dishindex);
            DataRow[] drs1 = this.SpecialDetailTable.Select("DishIDindex=" + dishindex);
            double t = 0;
            for (int i = 0; i <= drs1.Length - 1; i++)
            {
                t += Convert.ToDouble(drs1[i]["subfee"]) * Convert.ToInt32(drs1[i]["item"]);
            }
            drs[0]["fee"] = t;
            fee = t;
        }
        /// <summary>
        /// With SumDishQuantity on, only the first row of the same dish is checked; with it off,
        /// only the last row of the table is checked. Example, off: A, B, A gives the second A its
        /// own row.
        /// </summary>
        private DataRow SearchDish(string DishID)
        {
            DataRow[] drs;
            DataRow MyDR;
            if (CNN.boolConfig("SumDishQuantity"))
            {
                drs = OrderDetailDataTable.Select("DishID='" + DishID + "'");
                if (drs.Length > 0)
                    MyDR = drs[0];
                else
                    return null;
            }
            else
            {
                drs = OrderDetailDataTable.Select();
                if (drs.Length > 0)
                    MyDR = drs[drs.Length - 1];
                else
                    return null;
            }
            string TempDishID = MyDR["DishID"].ToString();
            int TempIndex = Convert.ToInt32(MyDR["indexs"]);
            bool isfinished = CNN.GetBoolean(MyDR["finished"]);
            bool isdeleted = CNN.GetBoolean(MyDR["deleted"]);
            int count = SpecialDetailTable.Select("DishIDindex=" + TempIndex).Length;
            // A row merges only when it has no specials, is neither finished nor deleted, and
            // holds the same dish.
            if (count == 0 && isfinished == false && isdeleted == false && DishID.Equals(TempDishID))
            {
                return MyDR;
            }
            return null;
        }

        /// <summary>
        /// Lays out one page of choices in two columns on plSubMenu. A Cancel button goes in the
        /// bottom-right cell, which the row count always leaves free.
        /// </summary>
        private void ShowSubMenuDishes(System.Data.DataRow[] myDataRows, int pagenum)
        {
            string dishid;
            string dishdesc = "";
            int left;
            int top;
            int count = myDataRows.Length;
            // (count + 1) / 2 is integer division, so Ceiling changes nothing. An even count adds
            // a row. Example: 3 choices give 2 rows (4 cells, Cancel last); 4 give 3 rows.
            int pagerow = Convert.ToInt32(Math.Ceiling(Convert.ToDouble((count + 1) / 2)));
            if (count % 2 == 0) pagerow++;
            int pagecount = pagerow * 2;
            // A page past the last choice draws nothing and leaves the panel as it was.
            int k = (pagenum - 1) * pagecount;
            if (k > count - 1)
            {
                return;
            }
            int m = pagenum * pagecount - 1;
            if (m > count - 1)
            {
                m = count - 1;
            }
            plSubMenu.Height = btHeight * pagerow;
            plSubMenu.Controls.Clear();
            for (int j = k; j <= m; j++)
            {
                int thispos = j - k;
                // Cells fill left then right. Example: position 3 sits in the right column, one
                // btHeight down.
                left = (thispos % 2) * (btWidth + 20);
                top = Convert.ToInt32(Math.Floor(Convert.ToDouble(thispos / 2)) * btHeight);

                DataRow dr1 = myDataRows[j];
                dishid = dr1["subMenuID"].ToString();
                // English names are used when enLang is set; otherwise CnDishName is used, passed
                // through TurnSampleCH when SampleChimeseTexT is on.
                dishdesc = CNN.enLang ? dr1["enDishName"].ToString() : CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(dr1["CnDishName"].ToString()) : dr1["CnDishName"].ToString()  ;
                Button mybutton;
                mybutton = new Button();
                mybutton.Tag = dishid;
                mybutton.BackColor = Color.Aquamarine;
                // ishot and isDishColor take the description by ref. A hot dish turns Tomato;
                // otherwise any color index other than 8 reads an "r,g,b" entry, used only when it
                // has three parts.
                if (CNN.ishot(ref dishdesc) == 1)
                {
                    mybutton.BackColor = System.Drawing.Color.Tomato;
                    mybutton.Text = dishdesc;
                }
                else
                {
                    int cOlor = CNN.isDishColor(ref dishdesc);
                    if (cOlor != 8)
                    {
                        String[] cIndex = CNN.DishColorArr[cOlor].Split(",".ToCharArray());
                        if (cIndex.Length == 3)
                        {
                            mybutton.BackColor = Color.FromArgb(Convert.ToInt32(cIndex[0]), Convert.ToInt32(cIndex[1]), Convert.ToInt32(cIndex[2]));
                        }
                    }
                }
                Globals.SetMyButton(mybutton, dishid, dishdesc, left, top, btWidth + 20, btHeight, j, FlatStyle.Popup, menuFont);
                plSubMenu.Controls.Add(mybutton);
                mybutton.Click += new System.EventHandler(Mybuton_click);
            }

            string dtext = CNN.funcLang("Cancel");
            Button tbt = new Button();
            // Cancel takes the second column of the last row.
            Globals.SetMyButton(tbt, "btnSubMenuClose", dtext, btWidth + 20, btHeight * (pagerow - 1), btWidth + 20, btHeight, 3, FlatStyle.Popup, menuFont);
            tbt.BackColor = System.Drawing.Color.Aquamarine;
            plSubMenu.Controls.Add(tbt);
            tbt.Click += new System.EventHandler(this.btnSubMenuClose_Click);
        }

        private void btnSubMenuClose_Click(object sender, EventArgs e)
        {
            plSubMenu.Visible = false;
        }

        /// <summary>
        /// Appends the one-item combo for a category with fee 0 and marks it clicked. It adds
        /// nothing when no such combo exists or a scale reads 0, and callers compare row counts to
        /// tell.
        /// </summary>
        private void AddNewRow(int catID)
        {
            double p = 0;
            int sp = 0;
            bool taxable = false;
            int nextcat = 0;
            bool iscolor = false;
            bool IsAccounted = false;
            string dishdesc = "";
            DataRow[] drs = CNN.comboinfotable.Select("itemcount=1 and categoryid=" + catID + "  and (categoryid<800 or  menuid like '" + sessionCurrentComboDishID + "%')");

            if (drs.Length == 0)
            {
                return;
            }
            string menuid = drs[0]["menuid"].ToString();

            if (!GetDishps(menuid, OrderType, ref p, ref sp, ref taxable, ref nextcat, ref iscolor, ref IsAccounted))
            {
                return;
            }
            // The new index is the last view row's indexs plus 1, or 1 for an empty table.
            DataView dv = OrderDetailDataTable.DefaultView;
            int dcount = dv.Count;
            int newind;
            if (dv.Count == 0)
            {
                newind = 1;
            }
            else
            {
                DataRowView drv = dv[dv.Count - 1];
                int tempInt1 = Convert.ToInt32(drv["indexs"]);
                newind = tempInt1 + 1;
            }

            DataRow dr = OrderDetailDataTable.NewRow();
            // ClearFlag runs before the scale check, so flags are cleared even when no row is
            // added.
            ClearFlag();
            dishdesc = CNN.get_DishDesc(menuid);
            if (CNN.IsScaleItem(dishdesc))
            {
                double td_p=0d;
                CNN.GetScaleWeight(iScaleInterval);
                td_p = CNN.DScaleWeight;
                if (td_p == 0)
                    return;
                dr["quantity"] = td_p;
            }
            else
                dr["quantity"] = 1;
            dr["indexs"] = newind;
            dr["OrderID"] = OrderID;
            dr["DishID"] = menuid;
            dr["fee"] = 0;
            dr["dishprice"] = p;
            dr["taxable"] = taxable;
            dr["finished"] = false;
            dr["deleted"] = false;
            dr["clicked"] = true;
            dr["freedish"] = false;
            dr["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
            dr["IsColor"] = iscolor;
            dr["IsAccounted"] = IsAccounted;
            dr["IsSendall"] = 0;
            dr["IsPaid"] = 0;
            OrderDetailDataTable.Rows.Add(dr);
            OrderDetailDataTable.AcceptChanges();
        }

        /// <summary>
        /// Reads a menu row's price and flags for an order type. It returns false only when the
        /// dish is missing even after a reload. The price comes back negated.
        /// </summary>
        private bool GetDishps(string DishID, int OrderType, ref double price, ref int spcat, ref bool taxable, ref int nextcat, ref bool iscomboDish, ref bool hide, ref bool isSubItem, ref bool autoAppend, ref int CategoryID, ref int NextCatCount, ref bool IsColor, ref bool IsAccounted, ref int pDishPrintSeq)
        {
            // An empty menu table is loaded before the lookup.
            if (CNN.menudatatable.Rows.Count == 0) CNN.loadSubMenutable();
            DataRow dr1 = CNN.menudatatable.Rows.Find(DishID);
            DataTable dt;
            // An unknown dish triggers a reload of the menu data, and the lookup is repeated in
            // CNN.menudatatable.
            if (dr1 == null)
            {
                dt = CNN.menudatatable.Copy();
                MainLib.loadSubMenutable();
                dr1 = CNN.menudatatable.Rows.Find(DishID);
                if (dr1 == null)
                {
                    // If the reload does not find the dish either, the copy taken before is put
                    // back, so the table is as it was.
                    CNN.menudatatable = dt;
                    price = 0;
                    return false;
                }
                MainLib.loadMENUtable();
                MainLib.loadSPtable();
            }
            spcat = Convert.ToInt32(dr1["spcat"]);
            // Order type 1 uses price1 plus eatinAdjustAmount times a numeric adjustPrice.
            // Example: 10 + 2 x 0.5 = 11, returned as -11.
            if (OrderType == 1)
            {
                price = Convert.ToDouble(dr1["price1"]);
                if (CNN.isEatinAdjustPricedChecked)
                {
                    if (dr1["adjustPrice"].ToString().Trim() != string.Empty)
                    {
                        if (Globals.IsNumeric(dr1["adjustPrice"]))
                        {
                            price = price + CNN.eatinAdjustAmount * Convert.ToDouble(dr1["adjustPrice"]);
                        }
                    }
                }
            }
            else
            {
                // Every other type uses price2; only type 2 applies the walk-in adjustment.
                price = Convert.ToDouble(dr1["price2"]);
                if (OrderType == 2 && CNN.isWalkinAdjustPricedChecked)
                {
                    if (dr1["adjustPrice"].ToString().Trim() != string.Empty && Globals.IsNumeric(dr1["adjustPrice"]))
                    {
                        price = price + CNN.walkinAdjustAmount * Convert.ToDouble(dr1["adjustPrice"]);
                    }
                }
            }
            taxable = CNN.GetBoolean(dr1["taxable"]);
            nextcat = Convert.ToInt32(dr1["nextcat"]);


            // An ID containing an uppercase letter takes its category from the ID without its last
            // character, when that row exists. Example: 105A uses 105.
            Regex reg = new Regex("[A-Z]");
            if (reg.IsMatch(DishID))
            {
                string parentid = DishID.Substring(0, DishID.Length - 1);
                DataRow pdr = CNN.menudatatable.Rows.Find(parentid);

                if (pdr != null)
                {
                    CategoryID = Convert.ToInt32(pdr["MenuCatagoryID"]);

                }
                else
                {
                    CategoryID = Convert.ToInt32(dr1["MenuCatagoryID"]);

                }
            }
            else
            {
                CategoryID = Convert.ToInt32(dr1["MenuCatagoryID"]);
            }


            IsColor = CNN.GetBoolean(dr1["IsColor"]);
            IsAccounted = CNN.GetBoolean(dr1["IsAccounted"]);
            pDishPrintSeq = Convert.ToInt32(dr1["dishprintseq"]);
            // If reading any of these columns throws, all four flags become false and NextCatCount
            // becomes 0.
            try
            {
                iscomboDish = CNN.GetBoolean(dr1["iscombodish"]);
                hide = CNN.GetBoolean(dr1["hide"]);
                isSubItem = CNN.GetBoolean(dr1["issubitem"]);
                autoAppend = CNN.GetBoolean(dr1["autoappend"]);
                try
                {
                    NextCatCount = Convert.ToInt32(dr1["NextCatCount"]);
                }
                catch (Exception)
                {
                    NextCatCount = 0;
                }
            }
            catch (Exception)
            {
                iscomboDish = false;
                hide = false;
                isSubItem = false;
                autoAppend = false;
                NextCatCount = 0;
            }
            // The negated price is what AddDish, UpdateRow and AddNewRow write to dishprice.
            price = 0 - price;
            return true;
        }


        /// <summary>
        /// Short form with the same negated price rules. Here adjustPrice is used only when it
        /// holds a number.
        /// </summary>
        private bool GetDishps(string DishID, int OrderType, ref double price, ref int spcat, ref bool taxable, ref int nextcat, ref bool Iscolor, ref bool IsAccounted)
        {
            if (CNN.menudatatable.Rows.Count == 0) CNN.loadSubMenutable();
            DataRow dr1 = CNN.menudatatable.Rows.Find(DishID);
            if (dr1 == null)
            {
                DataTable dt = CNN.menudatatable.Copy();
                MainLib.loadSubMenutable();
                dr1 = CNN.menudatatable.Rows.Find(DishID);
                if (dr1 == null)
                {
                    CNN.menudatatable = dt;
                    price = 0;
                    return false;
                }
                MainLib.loadMENUtable();
                MainLib.loadSPtable();
            }
            spcat = Convert.ToInt32(dr1["spcat"]);
            if (OrderType == 1)
            {
                price = Convert.ToDouble(dr1["price1"]);
                if (CNN.isEatinAdjustPricedChecked)
                {
                    if (dr1["adjustPrice"].ToString().Trim() != string.Empty && Globals.IsNumeric(dr1["adjustPrice"]))
                        price = price + CNN.eatinAdjustAmount * Convert.ToDouble(dr1["adjustPrice"]);
                }
            }
            else
            {
                price = Convert.ToDouble(dr1["price2"]);
                if (OrderType == 2 && CNN.isWalkinAdjustPricedChecked)
                {
                    if (dr1["adjustPrice"].ToString().Trim() != string.Empty && Globals.IsNumeric(dr1["adjustPrice"]))
                        price = price + CNN.walkinAdjustAmount * Convert.ToDouble(dr1["adjustPrice"]);
                }
            }
            taxable = CNN.GetBoolean(dr1["taxable"]);
            nextcat = Convert.ToInt32(dr1["nextcat"]);
            // updateComboItem and AddNewRow receive these two values into variables with other
            // names.
            Iscolor = CNN.GetBoolean(dr1["Iscolor"]);
            IsAccounted = CNN.GetBoolean(dr1["IsAccounted"]);
            price = 0 - price;
            return true;
        }
    }
}
