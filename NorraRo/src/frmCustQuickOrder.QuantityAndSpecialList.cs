/*
 * Handles several parts of the quick-order form: raising or lowering the quantity of order lines,
 * a paged panel listing the specials attached to one dish line, adding dishes by a typed code, a
 * timer that reloads menu categories by hour and weekday, and a few toggle boxes. Order lines live
 * in OrderDetailDataTable, with row position equal to the line index minus one. Specials live in
 * SpecialDetailTable, linked to a line through DishIDindex. Most handlers edit these tables in
 * memory, set EditSuatu and then call ShowList to redraw. On saved orders whose lines are already
 * sent, changes can require a manager login through LoginLib.SuperLogin when
 * DeleteDishNeedManagerPassword is on.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Runtime.InteropServices;

using MySql.Data.Common;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using NorraRo;
using NorraRo.PosControl;
using Common;



namespace NorraRo
{
    /// <summary>
    /// customer quick order
    /// </summary>
    public partial class frmCustQuickOrder : System.Windows.Forms.Form
    {

        /// <summary>
        /// CNN.isLogin is reset before LoginLib.SuperLogin is called. The payout form opens only
        /// when that login returns true, as a child of the same MDI parent and 15 pixels smaller
        /// than the configured window size in each direction.
        /// </summary>
        private void btCashPayOut_Click(object sender, System.EventArgs e)
        {

            CNN.isLogin = false;
            if (LoginLib.SuperLogin())
            {
                frmCashPayout fCashPayout = new frmCashPayout();
                fCashPayout.MdiParent = this.MdiParent;
                fCashPayout.Height = CNN.WinFormHeight - 15;
                fCashPayout.Width = CNN.WinFormWidth - 15;
                fCashPayout.Show();

            }

        }



        #region Share Functions

        /// <summary>
        /// CNN.ClearMemory runs only when DefaultLoadPage is 0 or 2. Any other start page closes
        /// the form without that cleanup.
        /// </summary>
        private void frmSetOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (CNN.DefaultLoadPage == 0 || CNN.DefaultLoadPage == 2)
            {
                CNN.ClearMemory();
            }

        }



        private void GCCollect()
        {
            if (CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation") && CNN.isHost)
            {
            }


        }


        #endregion
        #region Local Callbacks

        /// <summary>
        /// Works on the selected indexes from GetDishIndexID. Each index i is treated as 1-based
        /// and addresses row i - 1. When the list is empty, the current row position
        /// currentOldDishIndex, which is 0-based, is used instead.
        /// </summary>
        private void BnAddOne_Click(object sender, System.EventArgs e)
        {
            if (OrderDetailDataTable.Rows.Count == 0) return;
            ArrayList dishindexlist = GetDishIndexID(false);

            double amt = 0.0;
            if (dishindexlist.Count > 0)
            {
                foreach (int i in dishindexlist)
                {
                    // When AddSameDishAsNewDishAfterSendAll is on and the line is already
                    // finished, AddDish adds a separate line for the same dish instead of raising
                    // the sent quantity.
                    if (CNN.boolConfig("AddSameDishAsNewDishAfterSendAll") &&
                        CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]))
                    {
                        AddDish(OrderDetailDataTable.Rows[i - 1]["dishID"].ToString());
                    }
                    else
                    {
                        // Otherwise the quantity goes up by one, for example 2 to 3. finished is
                        // cleared to 0 so the line is again treated as unsent.
                        amt = Convert.ToDouble(OrderDetailDataTable.Rows[i - 1]["quantity"]);
                        amt++;
                        OrderDetailDataTable.Rows[i - 1]["quantity"] = amt;
                        OrderDetailDataTable.Rows[i - 1]["finished"] = 0;
                    }
                }

                // Commits the loop's edits as unchanged rows. The single-row branch below does not
                // do this.
                OrderDetailDataTable.AcceptChanges();

            }
            else
            {
                if (CNN.boolConfig("AddSameDishAsNewDishAfterSendAll") &&
    CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]))
                {
                    AddDish(OrderDetailDataTable.Rows[currentOldDishIndex]["dishID"].ToString());
                }
                else
                {
                    amt = Convert.ToDouble(OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]);

                    OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"] = amt + 1;
                    OrderDetailDataTable.Rows[currentOldDishIndex]["finished"] = 0;

                }

            }

            // Marks the order as edited; ShowList then redraws the list from the table.
            EditSuatu = true;
            ShowList();

        }

      

        /// <summary>
        /// Decreases quantity by one on the selected lines, or on the current line. A line counts
        /// as sent only in a saved order (OrderID &gt; -1), and then when the line is finished or
        /// the order's isPrintChecked is set. The manager login is asked at most once per click,
        /// tracked by ispwdYN. A refused login returns at once, so rows already handled earlier in
        /// a loop keep their changes.
        /// </summary>
        private void BnMinsOne_Click(object sender, System.EventArgs e)
        {
            palSpecialList.Visible = false;

            if (OrderDetailDataTable.Rows.Count == 0) return;

            ArrayList dishindexlist = GetDishIndexID(false);

            double amt = 0.0;
            bool ispwdYN = false;

            // Records the first affected row position above 0 and its quantity before the
            // decrement. These are used at the end to choose which line button revbut selects
            // again.
            int rollbackindex = 0;
            double rollbackqty = 0;
            if (dishindexlist.Count > 0)
            {
                foreach (int i in dishindexlist)
                {
                    amt = Convert.ToDouble(OrderDetailDataTable.Rows[i - 1]["quantity"]);

                    if (rollbackindex == 0 && i - 1 > 0)
                    {
                        rollbackindex = i - 1;
                        rollbackqty = amt;
                    }

                    bool isprinted = false;

                    if (OrderID > -1)
                        isprinted = (CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]));

                    if (isprinted && CNN.boolConfig("DeleteDishNeedManagerPassword") && !ispwdYN)

                    {
                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        ispwdYN = true;
                    }

                    // True for quantities up to about 1.001. For example, 1 gives 0 < 0.001 and
                    // takes this branch, while 1.5 gives 0.5 and goes to the else branch.
                    if (amt - 1.0 < 0.001)
                    {
                        // A sent line of a saved order is flagged deleted = 1 and keeps its
                        // quantity. An unsent line is reduced instead, so 1 becomes 0.
                        if (OrderID != -1 && isprinted)
                        {
                            if (i > 0)
                                OrderDetailDataTable.Rows[i - 1]["deleted"] = 1;
                        }
                        else
                        {

                            amt--;
                            OrderDetailDataTable.Rows[i - 1]["quantity"] = amt;


                        }




                    }
                    else
                    {
                        amt--;
                        OrderDetailDataTable.Rows[i - 1]["quantity"] = amt;

                        // For a sent line above quantity 1, the row is looked up by its key i,
                        // which is the 1-based index. It is passed to CNN.splitorderdelete with a
                        // count of 1, and the returned row is written through SaveDataRowToDB.
                        if (isprinted)
                        {
                            DataRow dr2split = OrderDetailDataTable.Rows.Find(i);
                            SaveDataRowToDB(CNN.splitorderdelete(dr2split, currentOldDishIndex, OrderDetailDataTable,
                                SpecialDetailTable, 1, OrderID), false);
                        }

                    }
                }

            }
            else
            {
                // With nothing in the selection list and single-select mode, only
                // currentOldDishIndex is handled. Here the key used with Rows.Find is
                // currentOldDishIndex + 1.
                if (!MultiSelect)
                {
                    amt = Convert.ToDouble(OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]);
                    if (amt - 1.0 < 0.001)
                    {

                        if (rollbackindex == 0 && currentOldDishIndex > 0)
                        {
                            rollbackindex = currentOldDishIndex;
                            rollbackqty = amt;
                        }

                        bool isprinted = false;
                        if (OrderID > -1)
                            isprinted = (CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]));

                        if (isprinted && CNN.boolConfig("DeleteDishNeedManagerPassword") && !ispwdYN)

                        {
                            CNN.isLogin = false;
                            if (!LoginLib.SuperLogin())
                            {
                                return;
                            }
                            ispwdYN = true;
                        }

                        // isHasVoidDish is set only when a sent line was changed after the manager
                        // login succeeded in this click.
                        if (isprinted && ispwdYN) isHasVoidDish = true;

                        // currentOldDishIndex > -1 guards the state where no current row is set.
                        if (OrderID != -1 && isprinted != false && currentOldDishIndex > -1)
                            OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"] = 1;



                    }
                    else
                    {
                        bool isprinted = false;
                        if (OrderID > -1)
                            isprinted = (CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]));

                        if (isprinted && CNN.boolConfig("DeleteDishNeedManagerPassword") && !ispwdYN)

                        {
                            CNN.isLogin = false;
                            if (!LoginLib.SuperLogin())
                            {
                                return;
                            }
                            ispwdYN = true;
                        }
                        // Lowered after the sent check, so a refused manager login leaves the
                        // quantity as it was.
                        OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"] = amt - 1;

                        if (isprinted)
                        {
                            DataRow dr2split = OrderDetailDataTable.Rows.Find(currentOldDishIndex + 1);

                            SaveDataRowToDB(CNN.splitorderdelete(dr2split, currentOldDishIndex, OrderDetailDataTable,
                                SpecialDetailTable, 1, OrderID), false);
                        }

                    }

                }
                else
                {
                    // Multi-select path. GetSelectDishIndexID supplies the 1-based indexes, and
                    // each row follows the same rules as the first loop, including isHasVoidDish.
                    ArrayList aldels = GetSelectDishIndexID();
                    if (aldels.Count > 0)
                    {
                        foreach (int i in aldels)
                        {
                            amt = Convert.ToDouble(OrderDetailDataTable.Rows[i - 1]["quantity"]);
                            if (rollbackindex == 0 && i - 1 > 0)
                            {
                                rollbackindex = i - 1;
                                rollbackqty = amt;
                            }

                            bool isprinted = false;

                            if (OrderID > -1)
                                isprinted = (CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]));

                            if (isprinted && CNN.boolConfig("DeleteDishNeedManagerPassword") && !ispwdYN)

                            {
                                CNN.isLogin = false;
                                if (!LoginLib.SuperLogin())
                                {
                                    return;
                                }
                                ispwdYN = true;
                            }

                            if (isprinted && ispwdYN) isHasVoidDish = true;

                            if (amt - 1.0 < 0.001)
                            {
                                if (OrderID != -1 && isprinted != false)
                                {
                                    if (i > 0)
                                        OrderDetailDataTable.Rows[i - 1]["deleted"] = 1;
                                }
                                else
                                {
                                    amt--;
                                    OrderDetailDataTable.Rows[i - 1]["quantity"] = amt;


                                }

                            }
                            else
                            {
                                amt--;
                                OrderDetailDataTable.Rows[i - 1]["quantity"] = amt;

                                if (isprinted)
                                {
                                    DataRow dr2split = OrderDetailDataTable.Rows.Find(i);
                                    SaveDataRowToDB(CNN.splitorderdelete(dr2split, currentOldDishIndex, OrderDetailDataTable,
                                        SpecialDetailTable, 1, OrderID), false);
                                }

                            }
                        }

                        OrderDetailDataTable.AcceptChanges();
                    }
                }
            }


            // Runs after all row edits, with AcceptChanges between ProcessDetail and
            // ProcessDetailComb so the second works on committed rows.
            ProcessDetail();
            OrderDetailDataTable.AcceptChanges();
            ProcessDetailComb();
            EditSuatu = true;

            // Reselects a neighbouring line only on the selection-list path, when the recorded
            // position is above 1 and its quantity was at most 1. The position is clamped to the
            // row count. Example: rollbackindex 3 with a prior quantity of 1 calls revbut(2).
            if (dishindexlist.Count > 0 && rollbackindex > 0 && rollbackindex - 1 > 0)
            {
                if (rollbackindex > OrderDetailDataTable.Rows.Count) rollbackindex = OrderDetailDataTable.Rows.Count;
                if (rollbackqty <= 1)
                    revbut(rollbackindex - 1);
            }
            // With a single remaining row, that row's button is selected.
            if (OrderDetailDataTable.Rows.Count == 1)
                revbut(0);

            ShowList();

        }


        #endregion

        #region special list

        private void spListHide_Click(object sender, System.EventArgs e)
        {
            palSpecialList.Visible = false;
        }

        /// <summary>
        /// Both paging buttons carry the dish index in Tag, which moreSpShow set, so the same dish
        /// is redrawn on the new page.
        /// </summary>
        private void btsplistpv_Click(object sender, System.EventArgs e)
        {
            if (currsplistPage > 0)
            {
                currsplistPage--;
                Button bt = (Button)sender;
                string dishidx = bt.Tag.ToString().Trim();
                moreSpShow(Convert.ToInt32(dishidx));
            }
        }

        private void btsplistnx_Click(object sender, System.EventArgs e)
        {
            // The last allowed page is the integer quotient currsplistMaxLeng / 9. With 20
            // specials, pages 0 to 2 start at rows 0, 9 and 18.
            if (currsplistPage < Convert.ToInt32(currsplistMaxLeng / 9))
            {
                currsplistPage++;
                Button bt = (Button)sender;
                string dishidx = bt.Tag.ToString().Trim();
                moreSpShow(Convert.ToInt32(dishidx));
            }
        }

        /// <summary>
        /// Lists the specials of the line whose indexs value is i, as rows with a "-" button and a
        /// label. Nothing is drawn when MenuListStyle is 1 or AddSpecialShowFeePanel is on. The
        /// panel is shown only when the line has more specials than MoreSPecialItemsShowAlone,
        /// which is raised to at least 2.
        /// </summary>
        private void moreSpShow(int i)
        {

            if (CNN.intConfig("MenuListStyle") == 1) return;
            if (CNN.boolConfig("AddSpecialShowFeePanel"))
                return;
            palSpecialList.Top = palMenu.Top + 5;
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                palSpecialList.Left = 15;
            }
            else
            {
                palSpecialList.Left = palShow.Left;
            }
            palSpecialList.Width = CNN.WinFormWidth - Pnlist.Width - 30;
            SpecialList.Width = palSpecialList.Width;


            SpecialList.Controls.Clear();
            DataRow[] findrs;
            string dishid = "";
            string dishname = "";
            string spname = "";
            int rolidx = 1;
            int cadctidx = 0;
            // Row height is the font height plus 20 pixels.
            int rowhight = Convert.ToInt32(OperateBtFont.GetHeight()) + 20;
            int allidx = 0;
            findrs = OrderDetailDataTable.Select("indexs = " + i);
            if (findrs.Length > 0)
                dishid = findrs[0]["dishid"].ToString();

            if (dishid != "")
            {
                CNN.getDishName(dishid, CNN.enLang, ref dishname);
                this.spListDishName.Text = dishname;

                // Specials are ordered by addid, so the order on screen follows the order in which
                // they were added.
                DataRow[] foundspecialrows = SpecialDetailTable.Select("  DishIDindex=" + i.ToString(), "addid");
                currsplistMaxLeng = foundspecialrows.Length;
                int mss = CNN.intConfig("MoreSPecialItemsShowAlone");
                if (mss < 2) mss = 2;

                if (foundspecialrows.Length > mss)
                {
                    // Paging buttons appear only above 27 specials, which is three columns of
                    // nine.
                    if (foundspecialrows.Length > 27)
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

                    // Starts at currsplistPage * 9, so page 1 begins with the tenth special. Every
                    // nine rows, allidx moves to a new column 200 pixels to the right. Because
                    // rolidx stays 1, the first row sits one row height below the top.
                    for (int rowidx = currsplistPage * 9; rowidx < foundspecialrows.Length; rowidx++)
                    {
                        DataRow dr = foundspecialrows[rowidx];
                        int sid = Convert.ToInt32(dr["specialid"]);
                        int smthid = Convert.ToInt32(dr["methodid"]);
                        string sitem = Convert.ToString(dr["item"]).Trim();
                        double subFee = Convert.ToDouble(dr["subfee"]);

                        string pitem;
                        // A count of "1" shows no prefix; a count of "2" shows as "2x ".
                        if (sitem == "1") pitem = "";
                        else pitem = sitem + "x ";


                        CNN.getspecialname(sid, ref spname, CNN.enLang);
                        Button btdels = new Button();
                        btdels.BackColor = System.Drawing.Color.LightGreen;
                        Common.Globals.SetMyButton(btdels, "Spdel" + i.ToString(), "-",
                            (allidx * 200) + 10, (rolidx + cadctidx) * rowhight, 50, rowhight, 30 + i, FlatStyle.Standard, OperateBtFont);
                        btdels.Click += new EventHandler(moreSpdelclick);
                        // Tag holds the dish index and special id joined by an underscore, for
                        // example "5_12", which moreSpdelclick splits.
                        btdels.Tag = i + "_" + sid;
                        SpecialList.Controls.Add(btdels);

                        Label label7 = new Label();
                        Common.Globals.SetMyLabel(label7, "Spid" + sid.ToString(), CNN.getSpecialMethod(smthid).Trim() + " " + pitem + spname.Trim() + " " + Common.Globals.rdm(subFee).Trim(),
                            (allidx * 200) + 60, (rolidx + cadctidx) * rowhight, iButtonWidth, rowhight, 79, FlatStyle.Flat, OperateBtFont);
                        label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        SpecialList.Controls.Add(label7);

                        cadctidx++;
                        if (cadctidx >= 9)
                        {
                            allidx++;

                            cadctidx = 0;
                        }

                    }
                }

                if (currsplistMaxLeng > mss)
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


        /// <summary>
        /// Splits Tag at the first underscore, so "5_12" gives dish index 5 and special id 12. If
        /// the tag has no underscore, or the underscore is the first character, nothing happens.
        /// </summary>
        private void moreSpdelclick(object sender, System.EventArgs e)
        {
            Button bt = (Button)sender;
            string dishidx = bt.Tag.ToString().Trim();

            int ch = dishidx.IndexOf("_");
            if (ch > 0)
            {
                string didx = dishidx.Substring(0, ch);
                string sidx = dishidx.Substring(ch + 1);

                string maxwhere = "specialid=" + sidx + " and DishIDindex=" + didx;
                DataRow[] foundspecialrows = SpecialDetailTable.Select(maxwhere);
                if (foundspecialrows.Length > 0)
                {
                    // Only the last matching row is deleted. A special added twice needs two
                    // clicks.
                    foundspecialrows[foundspecialrows.Length - 1].Delete();

                    SpecialDetailTable.AcceptChanges();


                    double feetotal2 = 0.0;
                    double fee2 = 0;
                    // Assigns the form's dishindexlist field rather than a local. RecaculateFee is
                    // then called for every selected line index, not only the one edited.
                    dishindexlist = GetDishIndexID(false);
                    foreach (int t in dishindexlist)
                    {
                        fee2 = 0.0;
                        RecaculateFee(t, ref fee2);
                        feetotal2 += fee2;
                    }

                    ShowList();

                    // Redraws the panel for the same dish, so the list reflects the removal. If
                    // the count falls to the threshold or below, the panel hides.
                    moreSpShow(Convert.ToInt32(didx));

                }

            }
        }


        #endregion



        /// <summary>
        /// For a saved order (OrderID &gt; 0) that is paid while PaidedOrderNotModify is on, only a
        /// message is shown. Otherwise the first selected 1-based index is converted to a row
        /// position for ClickQ; with nothing selected, nothing happens.
        /// </summary>
        private void btSetQty_Click(object sender, System.EventArgs e)
        {
            if (OrderID > 0)
            {
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    frmShowMess frm2 = new frmShowMess("This Order is Paided!", 5);
                    frm2.ShowDialog();
                    frm2.Dispose();
                    return;
                }



            }

            ArrayList dishidxlist = GetDishIndexID(false);
            int oldindex = 0;
            if (dishidxlist.Count == 0)
            {
                return;
            }
            oldindex = Convert.ToInt32(dishidxlist[0]) - 1;
            ClickQ(oldindex);


        }
       
        /// <summary>
        /// Loads all categories if none are loaded yet. The weekday number runs from 0 for Sunday
        /// to 6 for Saturday and is matched as a substring of NotShowWeekDays.
        /// </summary>
        private void timerCata_Tick(object sender, System.EventArgs e)
        {
            if (CNN.menucattableAll.Rows.Count == 0) CNN.loadCataAll();
            if (CNN.menucattableAll.Rows.Count > 0)
            {
                int iWeek;
                iWeek = Convert.ToInt32(DateTime.Today.DayOfWeek);
                // Looks for categories with a time limit that are not hidden today. If there are
                // none, the timer is switched off for good, since nothing here turns it back on.
                DataRow[] findrs = CNN.menucattableAll.Select(" (StartTime > 0 or EndTime <24) and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + iWeek.ToString().Trim() + "%') ");
                if (findrs.Length == 0)
                {
                    timerCata.Enabled = false;
                }
                else
                {
                    DateTime odate;
                    odate = MainLib.GetServerDateTime();
                    int hour2 = Convert.ToInt32(odate.Hour.ToString());
                    // Uses the server hour. At hour 14, a category with StartTime 11 and EndTime
                    // 15 matches, and one ending at 14 does not.
                    DataRow[] foundCatamenurows = CNN.menucattableAll.Select("(StartTime <= " + hour2 + " and EndTime >" + hour2 + " ) and ( NotShowWeekDays is null or  NotShowWeekDays Not Like '%" +
                                iWeek.ToString().Trim() + "%')");
                    // A count different from the loaded menucattable triggers a reload. The timer
                    // is paused while the menu and category buttons are rebuilt, and the radio
                    // button of the current category is found again by name and checked.
                    if (foundCatamenurows.Length != CNN.menucattable.Rows.Count)
                    {
                        timerCata.Enabled = false;
                        CNN.loadMENUtable();
                        ShowMenuCategory(sectionid);
                        string name = CurrentCataRd.Name;
                        RadioButton rd = (RadioButton)getControl(name)[0];
                        rd.Checked = true;
                        timerCata.Enabled = true;
                    }
                }
            }
        }



        /// <summary>
        /// Checking the box while no admin is set requires a manager login. A failed login unchecks
        /// the box and keeps adminID at -1.
        /// </summary>
        private void ChShowID_CheckedChanged(object sender, EventArgs e)
        {
            if (CNN.adminID == -1 && ChShowID.Checked)
            {
                if (!LoginLib.SuperLogin())
                {
                    CNN.adminID = -1;
                    this.ChShowID.Checked = false;
                }
                else { }
            }
        }

        /// <summary>
        /// Toggling ChShowID raises its CheckedChanged handler, so the login check above runs
        /// first. The shape is set afterwards from the final Checked value, so a refused login
        /// leaves it at 0.
        /// </summary>
        private void myCheckBox1_Click(object sender, EventArgs e)
        {
            this.ChShowID.Checked = !this.ChShowID.Checked;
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

        /// <summary>
        /// FillShapeType flips between 0 and 1. The value 1 fixes the menu to 2 columns, and 0 uses
        /// btColNum minus CataCols. FristLoadMenu is set before the rebuild calls, which then run
        /// in this order.
        /// </summary>
        private void myCheckBox2_Click(object sender, EventArgs e)
        {
            myCheckBox2.FillShapeType = 1 - myCheckBox2.FillShapeType;
            if (myCheckBox2.FillShapeType == 1)
            {
                MenuCols = 2;
            }
            else
            {
                MenuCols = (CNN.btColNum - CNN.CataCols);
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

        private void bnClear_Click(object sender, EventArgs e)
        {
            Txtdishcode.Clear();
        }

        /// <summary>
        /// Blank input is ignored. After adding, focus returns to the code box for the next entry.
        /// </summary>
        private void btnQuick_Click(object sender, EventArgs e)
        {
            if (Txtdishcode.Text.Trim() == "") return;
            AddDishs();
                Txtdishcode.Focus();

        }
        /// <summary>
        /// Tries the code as typed, then with one "0" and then "00" inserted before the first digit
        /// 1 to 9. For example, "A5" is tried as "A5", "A05" and "A005". AddDish returning -1 is
        /// taken as not found. The quick specials shown are for whichever form matched, and the box
        /// is cleared in every case.
        /// </summary>
        private void AddDishs()
        {
            if (AddDish(Txtdishcode.Text) == -1)
            {
                int fadd = GetFistDigitalofDishID(Txtdishcode.Text);
                if (AddDish(Txtdishcode.Text.Insert(fadd, "0")) == -1)
                {
                    if (AddDish(Txtdishcode.Text.Insert(fadd, "00")) == -1)
                    {
                        frmShowMess frm2 = new frmShowMess("Dish ID: " + Txtdishcode.Text + " NOT exist");
                        frm2.ShowDialog();
                        frm2.Dispose();

                    }
                    else
                    {
                        CustQuickSpecial(Txtdishcode.Text.Insert(fadd, "00"));

                    }
                }
                else
                {

                    CustQuickSpecial(Txtdishcode.Text.Insert(fadd, "0"));
                }

            }
            else
            {
                CustQuickSpecial(Txtdishcode.Text);


            }
            Txtdishcode.Clear();
        }
        /// <summary>
        /// Picks quick specials for all categories (menucatid 0) or for the dish's category. They
        /// are sorted by menucatid descending and then by showseq or id, depending on
        /// blnShowQuickSpSeq.
        /// </summary>
        private void CustQuickSpecial(string DishID)
        {
            string orderby = CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc";
            DataRow[] findrssp;
            int cat = CNN.getmenucatid(DishID);
            findrssp = CNN.quicksptable.Select("menucatid=0 or menucatid=" + cat, orderby);
            this.QSpecialBt();
            ShowQuickSpecial2(findrssp, QSpMenuPageNum);
        }

        /// <summary>
        /// Returns the position of the first character from '1' to '9', skipping '0'. If there is
        /// none, it returns 0. Example: "A05" returns 2.
        /// </summary>
        private int GetFistDigitalofDishID(string DishID)
        {
            char adch;
            int fdch = 0;
            for (int i = 0; i <= DishID.Length - 1; i++)
            {
                adch = DishID.ToCharArray(i, 1)[0];
                if (adch > '0' && adch <= '9')
                {
                    fdch = i; return fdch;
                }
            }
            return fdch;
        }

        /// <summary>
        /// Enter runs the same lookup as the quick button, but without the blank-input check.
        /// </summary>
        private void Txtdishcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                AddDishs();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
