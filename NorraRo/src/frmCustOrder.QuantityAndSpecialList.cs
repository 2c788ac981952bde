/*
 * Handles the order-screen buttons that lower dish quantities, page through and remove a dish's
 * extra special items, and set a quantity. It also refreshes time-limited menu categories and
 * toggles display options. BnMinsOne_Click edits OrderDetailDataTable rows in memory and asks for
 * a manager login at most once per click when a sent dish is touched. It then refreshes through
 * ProcessDetail, ProcessDetailComb and ShowList. moreSpShow rebuilds the special-item panel for
 * one dish index from SpecialDetailTable, and its "-" buttons call moreSpdelclick, which deletes
 * one row, recalculates fees and redraws the panel; the paging buttons share currsplistPage and
 * currsplistMaxLeng with it.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using NorraRo.PosControl;
using Common;
using Common;
using System.Data;


namespace NorraRo
{
    public partial class frmCustOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// A struct, so assigning or passing it copies every field; printDataTable is copied as a
        /// reference, so both copies share one DataTable.
        /// </summary>
        public struct PrintData
        {
            public bool IsOrderPaid;

            public DataTable printDataTable;

            public int InvoiceID;
            public string CreditHolder;
            public bool isPrintAll;
        }



        /// <summary>
        /// Lowers each targeted dish by one. Targets come from GetDishIndexID; if that returns
        /// none, the current row is used, or with MultiSelect the ids from GetSelectDishIndexID.
        /// Ids are treated as row position plus one: the code reads Rows[tmpint - 1] and finds by
        /// key tmpint.
        /// </summary>
        private void BnMinsOne_Click(object sender, EventArgs e)
        {
            // The special-item panel is hidden before any change, even when the click then returns
            // early.
            palSpecialList.Visible = false;


            // With no rows there is nothing to lower, and the row lookups below would go out of
            // range.
            if (OrderDetailDataTable.Rows.Count == 0)
                return;

            ArrayList idlist = GetDishIndexID(false);
            double dishQty = 0;

            // dwpass records a successful manager login during this click, so the prompt appears
            // at most once however many rows are processed.
            bool dwpass = false;
            // delcurrentOldDishIndex and delnowValue hold the first target row past position 0 and
            // its quantity before lowering. They decide the revbut call after the refresh.
            int delcurrentOldDishIndex = 0;
            double delnowValue = 0;
            if (idlist.Count > 0)
            {

                foreach (int tmpidlist in idlist)
                {
                    int tmpint = int.Parse(tmpidlist.ToString());
                    dishQty = Convert.ToDouble(OrderDetailDataTable.Rows[tmpint - 1]["quantity"]);

                    // Only the first target above position 0 is recorded; a target at position 0
                    // is never recorded.
                    if (delcurrentOldDishIndex == 0 && tmpint - 1 > 0)
                    {
                        delcurrentOldDishIndex = tmpint - 1;
                        delnowValue = dishQty;
                    }
                    // A row counts as sent when the order exists (OrderID above -1) and either the
                    // row is finished or the order is print-checked. Only sent rows trigger the
                    // login, the deleted flag and the split save.
                    bool IsWaitFinished = false;
                    if (OrderID > -1)
                        IsWaitFinished = CNN.GetBoolean(OrderDetailDataTable.Rows[tmpint - 1]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]);

                    // CNN.isLogin is cleared before SuperLogin. A refused login returns at once,
                    // so rows lowered earlier in this loop stay lowered but the refresh below does
                    // not run.
                    if (IsWaitFinished && CNN.boolConfig("DeleteDishNeedManagerPassword") && !dwpass)
                    {
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        dwpass = true;
                    }
                    // Compares with a tolerance instead of equality. Quantity 1 gives 0 < 0.001
                    // and takes this branch; 1.5 gives 0.5 and goes to the plain decrement.
                    if (dishQty - 1 < 0.001)
                    {
                        // A sent last unit stays as a row flagged deleted instead of reaching 0;
                        // an unsent one is decremented in place.
                        if (OrderID != -1 && IsWaitFinished)
                        {
                            if (tmpint > 0)
                                OrderDetailDataTable.Rows[tmpint - 1]["deleted"] = 1;
                        }
                        else
                        {
                            dishQty--;
                            OrderDetailDataTable.Rows[tmpint - 1]["quantity"] = dishQty;
                        }
                    }
                    else
                    {
                        dishQty--;
                        OrderDetailDataTable.Rows[tmpint - 1]["quantity"] = dishQty;

                        // For a sent row that still has quantity left, the row, both tables and a
                        // count of 1 go to CNN.splitorderdelete, and SaveDataRowToDB saves the
                        // result.
                        if (IsWaitFinished)
                        {
                            DataRow row1 = OrderDetailDataTable.Rows.Find(tmpint);
                            SaveDataRowToDB(CNN.splitorderdelete(row1, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                        }

                    }
                }
            }
            else
            {
                // Fallback when GetDishIndexID returned nothing: act on the current row alone, or
                // on the multi-selected rows.
                if (!MultiSelect)
                {
                    dishQty = Convert.ToDouble(OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]);

                    // On this path the last unit is never decremented: a sent row is flagged
                    // deleted, and an unsent row is left as it is.
                    if (dishQty - 1 < 0.001)
                    {
                        if (delcurrentOldDishIndex == 0 && currentOldDishIndex > 0)
                        {
                            delcurrentOldDishIndex = currentOldDishIndex;
                            delnowValue = dishQty;
                        }


                        bool IsWaitFinished = false;
                        if (OrderID > -1)
                            IsWaitFinished = CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]);

                        if (IsWaitFinished && CNN.boolConfig("DeleteDishNeedManagerPassword") && !dwpass)
                        {
                            CNN.isLogin = false;
                            if (!LoginLib.SuperLogin())
                            {
                                return;
                            }

                            dwpass = true;
                        }

                        // isHasVoidDish is raised only when a manager login was given for a sent
                        // dish in this click.
                        if (IsWaitFinished && dwpass)
                            isHasVoidDish = true;

                        if (OrderID != -1 && IsWaitFinished != false && currentOldDishIndex > -1)
                            OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"] = 1;
                    }
                    else
                    {
                        bool IsWaitFinished = false;
                        if (OrderID > -1)
                            IsWaitFinished = CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]);
                        if (IsWaitFinished && CNN.boolConfig("DeleteDishNeedManagerPassword") && !dwpass)
                        {
                            CNN.isLogin = false;
                            if (!LoginLib.SuperLogin())
                            {
                                return;
                            }

                            dwpass = true;
                        }
                        // Lowered after the sent check, so a refused manager login leaves the
                        // quantity as it was.
                        OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"] = dishQty - 1;

                        if (IsWaitFinished)
                        {
                            DataRow row1 = OrderDetailDataTable.Rows.Find(currentOldDishIndex + 1);
                            SaveDataRowToDB(CNN.splitorderdelete(row1, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                        }
                    }
                }
                else
                {
                    // Runs the same per-row steps as the first loop and also sets the void flag;
                    // the table's changes are accepted once the loop ends.
                    ArrayList idlist2 = GetSelectDishIndexID();
                    if (idlist2.Count > 0)
                    {
                        foreach (int tmpidlist in idlist2)
                        {
                            int tmpint = int.Parse(tmpidlist.ToString());
                            dishQty = Convert.ToDouble(OrderDetailDataTable.Rows[tmpint - 1]["quantity"]);

                            if (delcurrentOldDishIndex == 0 && tmpint - 1 > 0)
                            {
                                delcurrentOldDishIndex = tmpint - 1;
                                delnowValue = dishQty;
                            }
                            bool IsWaitFinished = false;
                            if (OrderID > -1)
                                IsWaitFinished = CNN.GetBoolean(OrderDetailDataTable.Rows[tmpint - 1]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]);

                            if (IsWaitFinished && CNN.boolConfig("DeleteDishNeedManagerPassword") && !dwpass)
                            {
                                CNN.isLogin = false;
                                if (!LoginLib.SuperLogin())
                                {
                                    return;
                                }

                                dwpass = true;
                            }
                            if (IsWaitFinished && dwpass)
                                isHasVoidDish = true;
                            if (dishQty - 1 < 0.001)
                            {
                                if (OrderID != -1 && IsWaitFinished)
                                {
                                    if (tmpint > 0)
                                        OrderDetailDataTable.Rows[tmpint - 1]["deleted"] = 1;
                                }
                                else
                                {
                                    dishQty--;
                                    OrderDetailDataTable.Rows[tmpint - 1]["quantity"] = dishQty;
                                }
                            }
                            else
                            {
                                dishQty--;
                                OrderDetailDataTable.Rows[tmpint - 1]["quantity"] = dishQty;

                                if (IsWaitFinished)
                                {
                                    DataRow row1 = OrderDetailDataTable.Rows.Find(tmpint);
                                    SaveDataRowToDB(CNN.splitorderdelete(row1, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                                }

                            }
                        }
                        OrderDetailDataTable.AcceptChanges();
                    }

                }
            }

            // ProcessDetail runs before AcceptChanges and ProcessDetailComb after it, so the edits
            // above are committed between the two.
            ProcessDetail();
            OrderDetailDataTable.AcceptChanges();
            ProcessDetailComb();
            EditSuatu = true;



            // Only for targets from GetDishIndexID. When the recorded row is at position 2 or
            // above and its quantity was at most 1, revbut gets the preceding position. The
            // recorded position is first clamped to the row count: position 5 with 3 rows left
            // passes 2, and with 6 rows passes 4.
            if (idlist.Count > 0)
            {
                if (delcurrentOldDishIndex > 0 && delcurrentOldDishIndex - 1 > 0)
                {
                    if (delcurrentOldDishIndex > OrderDetailDataTable.Rows.Count)
                        delcurrentOldDishIndex = OrderDetailDataTable.Rows.Count;

                    if (delnowValue <= 1)
                        revbut(delcurrentOldDishIndex - 1);
                }
            }


            // With a single row left, revbut(0) is called whichever path was taken.
            if (OrderDetailDataTable.Rows.Count == 1)
                revbut(0);

            ShowList();

        }
        private void spListHide_Click(object sender, EventArgs e)
        {
            palSpecialList.Visible = false;
        }

        /// <summary>
        /// Tag holds the dish index set by moreSpShow, so paging redraws the same dish's list one
        /// page earlier.
        /// </summary>
        private void btsplistpv_Click(object sender, EventArgs e)
        {
            if (currsplistPage > 0)
            {
                currsplistPage--;
                Button fBn = (Button)sender;

                string tgstr = fBn.Tag.ToString().Trim();
                moreSpShow(Convert.ToInt32(tgstr));
            }
        }

        private void btsplistnx_Click(object sender, EventArgs e)
        {

            // Uses integer division: with 30 items, 30 / 9 is 3, so pages 0 to 3 are reachable,
            // each starting nine items later.
            if (currsplistPage < Convert.ToInt32(currsplistMaxLeng / 9))
            {
                currsplistPage++;
                Button fBn = (Button)sender;

                string tgstr = fBn.Tag.ToString().Trim();
                moreSpShow(Convert.ToInt32(tgstr));
            }
        }

        /// <summary>
        /// Rebuilds the overflow panel of special items for the order row whose indexs equals i,
        /// starting at item currsplistPage * 9. It changes nothing when MenuListStyle is 1 or
        /// AddSpecialShowFeePanel is set.
        /// </summary>
        private void moreSpShow(int i)
        {
            if (CNN.intConfig("MenuListStyle") == 1)
                return;

            if (CNN.boolConfig("AddSpecialShowFeePanel"))
            {

            }
            else
            {

                palSpecialList.Top = palMenu.Top + 5;
                if (CNN.intConfig("InterfaceStyle") == 1)
                {
                    palSpecialList.Left = 15;
                }
                else
                {
                    palSpecialList.Left = palShow.Left;
                }
                // The panel fills the window width left of Pnlist, less a 30 pixel margin.
                palSpecialList.Width = CNN.WinFormWidth - Pnlist.Width - 30;
                SpecialList.Width = palSpecialList.Width;
                SpecialList.Controls.Clear();

                DataRow[] rows1;
                string dishid = "";
                string dname = "";
                string specialshowname = "";
                int btLeft = 1;
                int btrow = 0;
                // Row height is the font height plus 20 pixels, and rows start one height down
                // because btLeft is 1.
                int btHight = System.Convert.ToInt32(OperateBtFont.GetHeight()) + 20;
                int colid = 0;

                rows1 = OrderDetailDataTable.Select("indexs = " + i);
                if (rows1.Length > 0)
                    dishid = rows1[0]["dishid"].ToString();
                if (dishid != "")
                {

                    CNN.getDishName(dishid, CNN.enLang, ref dname);
                    spListDishName.Text = dname;
                    DataRow[] selectspecialRows1;
                    selectspecialRows1 = SpecialDetailTable.Select("  DishIDindex=" + i.ToString(), "addid");
                    currsplistMaxLeng = selectspecialRows1.Length;
                    // The panel threshold is raised to at least 2. A dish with that many specials
                    // or fewer gets no item controls and no panel.
                    int MoreSPecialItemsShowAlone = CNN.intConfig("MoreSPecialItemsShowAlone");
                    if (MoreSPecialItemsShowAlone < 2)
                        MoreSPecialItemsShowAlone = 2;
                    if (selectspecialRows1.Length > MoreSPecialItemsShowAlone)
                    {
                        // Page buttons appear only past 27 items, which is three full columns of
                        // nine.
                        if (selectspecialRows1.Length > 27)
                        {
                            btsplistpv.Visible = true;
                            btsplistnx.Visible = true;
                        }
                        else
                        {
                            btsplistpv.Visible = false;
                            btsplistnx.Visible = false;
                        }
                        btsplistpv.Tag = i;
                        btsplistnx.Tag = i;
                        //start row for items
                        for (int j = currsplistPage * 9; j < selectspecialRows1.Length; j++)
                        {
                            DataRow row1 = selectspecialRows1[j];
                            int SpecialID = Convert.ToInt32(row1["specialid"]);
                            int methodid = Convert.ToInt32(row1["methodid"]);
                            string subitem1 = Convert.ToString(row1["item"]).Trim();
                            double subfee = Convert.ToDouble(row1["subfee"]);
                            string subitem2;
                            // A count of "1" gets no prefix; any other count such as "3" is shown
                            // as "3x ".
                            if (subitem1 == "1")
                                subitem2 = "";
                            else
                                subitem2 = subitem1 + "x ";

                            CNN.getspecialname(SpecialID, ref specialshowname, CNN.enLang);


                            // Each item gets a "-" button at x = colid*200+10 and a label at x =
                            // colid*200+60, both at y = (1 + btrow) * height. After nine rows a
                            // new column starts, so item 10 of page 0 lands in column 1, row 0.
                            Button btSpdelc = new Button();
                            btSpdelc.BackColor = System.Drawing.Color.LightGreen;
                            Globals.SetMyButton(btSpdelc, "Spdel" + i.ToString(), "-", colid * 200 + 10, (btLeft + btrow) * btHight, 50, btHight, 30 + i, FlatStyle.Standard, OperateBtFont);
                            btSpdelc.Click += new EventHandler(moreSpdelclick);
                            // Tag carries "dishindex_specialid", which moreSpdelclick splits at
                            // the first underscore.
                            btSpdelc.Tag = i + "_" + SpecialID.ToString();
                            SpecialList.Controls.Add(btSpdelc);


                            Label splbl = new Label();
                            Globals.SetMyLabel(splbl, "Spid" + SpecialID.ToString(), CNN.getSpecialMethod(methodid).Trim() + " " + subitem2 + specialshowname.Trim() + " " + Globals.rdm(subfee).Trim(), colid * 200 + 60, (btLeft + btrow) * btHight, iButtonWidth, btHight, 79, FlatStyle.Flat, OperateBtFont);
                            splbl.TextAlign = ContentAlignment.MiddleLeft;
                            SpecialList.Controls.Add(splbl);

                            btrow++;
                            if (btrow >= 9)
                            {
                                colid++;
                                btrow = 0;
                            }
                        }
                    }
                    // Tests the dish's full item count, not the page, so the panel stays open
                    // while paging.
                    if (currsplistMaxLeng > MoreSPecialItemsShowAlone)
                    {
                        palSpecialList.Visible = true;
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
        /// <summary>
        /// Removes one instance of a special item from a dish. Of the SpecialDetailTable rows
        /// matching the tag's dish index and special id, the last one returned is deleted and
        /// committed. RecaculateFee then runs for each id from GetDishIndexID, the list is redrawn,
        /// and the panel is rebuilt for the same dish, which hides it once the count falls to the
        /// threshold.
        /// </summary>
        private void moreSpdelclick(object sender, EventArgs e)
        {
            Button fBn = (Button)sender;

            string tgstr = fBn.Tag.ToString().Trim();
            int fint = tgstr.IndexOf("_");
            // A tag without an underscore, or starting with one, is ignored.
            if (fint > 0)
            {
                string id1 = tgstr.Substring(0, fint);
                string id2 = tgstr.Substring(fint + 1); //get spid

                string s = "specialid=" + id2 + " and DishIDindex=" + id1;

                DataRow[] rows;
                rows = SpecialDetailTable.Select(s);

                if (rows.Length > 0)
                {
                    rows[rows.Length - 1].Delete();

                    SpecialDetailTable.AcceptChanges();
                    double fee = 0;
                    double fee2 = 0;
                    dishindexlist = GetDishIndexID(false);
                    foreach (int tmp in dishindexlist)
                    {
                        fee = 0;
                        RecaculateFee( tmp, ref fee);
                        fee2 = fee2 + fee;
                    }
                    ShowList();
                    moreSpShow(Convert.ToInt32(id1));
                }
            }
        }
        /// <summary>
        /// Blocks edits to a paid order when PaidedOrderNotModify is on. Otherwise it passes the
        /// first id from GetDishIndexID to ClickQ as a row position (id - 1); an empty selection
        /// does nothing.
        /// </summary>
        private void btSetQty_Click(object sender, EventArgs e)
        {

            if (OrderID > 0)
            {
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    frmShowMess fsm1 = new frmShowMess("This Order is Paided!", 5);
                    fsm1.ShowDialog();
                    fsm1.Dispose();
                    return;
                }
            }
            ArrayList idlist = GetDishIndexID(false);

            int delcurrentOldDishIndex = 0;
            if (idlist.Count == 0)
            {
            }
            else
            {
                delcurrentOldDishIndex = Convert.ToInt32(idlist[0]) - 1;

                ClickQ(delcurrentOldDishIndex);
            }

        }

        /// <summary>
        /// Keeps time-limited menu categories in step with the server clock. A category is
        /// time-limited when StartTime is above 0 or EndTime below 24, and today's weekday number
        /// (Sunday 0 to Saturday 6) is not in NotShowWeekDays. If no category qualifies, the timer
        /// is switched off here.
        /// </summary>
        private void timerCata_Tick(object sender, EventArgs e)
        {

            if (CNN.menucattableAll.Rows.Count == 0)
                CNN.loadCataAll();
            if (CNN.menucattableAll.Rows.Count > 0)
            {

                int numberDayOfWeek = Convert.ToInt32(DateTime.Today.DayOfWeek);
                DataRow[] isTimeShowRows = CNN.menucattableAll.Select(" (StartTime > 0 or EndTime <24) and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + numberDayOfWeek.ToString().Trim() + "%') ");
                if (isTimeShowRows.Length == 0)
                {
                    timerCata.Enabled = false;
                }
                else
                {
                    DateTime servertime = MainLib.GetServerDateTime();
                    int currentHour = Convert.ToInt32(servertime.Hour.ToString());

                    DataRow[] TimeShowRows;

                    // A category is due when StartTime <= hour < EndTime, so 11 to 15 covers hour
                    // 14 but not 15. When the due count differs from the loaded menucattable rows,
                    // the menu is reloaded and the previous category is re-checked by its control
                    // name.
                    TimeShowRows = CNN.menucattableAll.Select("(StartTime <= " + currentHour + " and EndTime >" + currentHour + " ) and ( NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + numberDayOfWeek.ToString().Trim() + "%')");

                    if (TimeShowRows.Length != CNN.menucattable.Rows.Count)
                    {
                        // The timer is held off during the reload so another tick cannot start a
                        // second reload.
                        timerCata.Enabled = false;

                        MainLibLite.loadMENUtable();
                        ShowMenuCategory(sectionid);
                        string tag = CurrentCataRd.Name;
                        System.Windows.Forms.RadioButton radioButton1;
                        radioButton1 = (System.Windows.Forms.RadioButton)getControl(tag)[0];
                        radioButton1.Checked = true;

                        timerCata.Enabled = true;
                    }
                }

            }
        }

        /// <summary>
        /// Turning ID display on without an admin (adminID -1) asks for a manager login. A refused
        /// login resets adminID and unchecks the box, which raises this event again with Checked
        /// false and does nothing more.
        /// </summary>
        private void ChShowID_CheckedChanged(object sender, EventArgs e)
        {
            if (CNN.adminID == -1 && ChShowID.Checked)
            {
                if (!LoginLib.SuperLogin())
                {
                    CNN.adminID = -1;
                    ChShowID.Checked = false;
                }
                else
                {
                   
                }
            }
        }


        private void myCheckBox1_Click(object sender, EventArgs e)
        {
            // Toggling ChShowID runs its CheckedChanged handler first, so a refused login has
            // already unchecked it and the fill drawn below follows the final state.
            ChShowID.Checked = !ChShowID.Checked;
            if (ChShowID.Checked)
            {
                myCheckBox1.FillShapeType = 1;
            }
            else
            {
                CNN.adminID = -1;
                myCheckBox1.FillShapeType = 0;
            }
        }

        private void myCheckBox2_Click(object sender, EventArgs e)
        {
            // Fill 1 means a fixed two-column menu; fill 0 gives the columns left over after the
            // category columns. The layout calls below then rebuild the menu in this order for the
            // new width.
            myCheckBox2.FillShapeType = 1 - myCheckBox2.FillShapeType;
            if (myCheckBox2.FillShapeType == 1)
            {
                MenuCols = 2;
            }
            else
            {
                MenuCols = CNN.btColNum - CNN.CataCols;
            }

            FristLoadMenu = true;
            NewShow();
            setRowCol();
            SubMenuBt();
            SectionRD();
            CNN.ChangeColRow = true;
            ShowSection();


        }

        private void myCheckBox3_Click(object sender, EventArgs e)
        {
            myCheckBox3.FillShapeType = 1 - myCheckBox3.FillShapeType;
        }
    }
}
