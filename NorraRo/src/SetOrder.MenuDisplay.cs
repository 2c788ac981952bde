/*
 * Builds the ordering screen's category, submenu and quick-special button pages, and turns dish
 * clicks into rows of OrderDetailDataTable. ShowMenuCategory fills one page of category radio
 * buttons. Checking one runs Myradiobutton_CheckedChanged, which filters menudatatable, sets
 * subMenuRows and then calls ShowQuickSpecial before ShowSubMenu, because the first can change
 * subMenuRows before the second reads it. A dish button goes through Mybuton_click's checks to
 * AddDish. GetDishps reads a dish's price and flags and reloads tables from the database on a
 * miss, and AddNewRow, UpdateRow and updateComboItem use those values plus the shared
 * print-sequence fields to write order rows.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CommonBase;
using System.Text.RegularExpressions;

using System.Linq;

namespace NorraRo
{
    public partial class SetOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills one page of category radio buttons for a section and returns 0, or returns -1 for
        /// section 0 without touching any button. Page size is category_table_row_size * 2 slots.
        /// When the categories overflow that, two slots go to the prev/next buttons and rd25/rd26
        /// are disabled. Eat-in and carry-out take their count and rows from the CNN totals and
        /// dtMenuCategory tables. Any other section uses the enabled rows of menucattable selected
        /// here.
        /// </summary>
        private int ShowMenuCategory(int Section)
        {
            if (Section == 0)
                return -1;

            // Example: category_table_row_size 6 gives 12 slots. With 15 categories, the overflow
            // rule below cuts this to 10 per page.
            int nCategories = category_table_row_size * 2;
            string orderby;
            if (CNN.blnShowSeq && CNN.blnHasShowSeq) orderby = "showseq";
            else orderby = "MenuCatagoryID";

            // Ordered by showseq only when both show-sequence flags are set, otherwise by category
            // ID. These rows supply both the count and the buttons only for sections other than
            // eat-in and carry-out.
            DataRow[] dtTmp = CNN.menucattable.Select("section= " + Section + " and disabled=0", orderby);
            int length = dtTmp.Length;
            if (Section == GlobalConstants.intSectionIdforEatin)
            {
                if (CNN.totalpagesMCEatin > nCategories)
                {
                    nCategories -= 2;
                    bnnecat.Visible = true;
                    bnpvcat.Visible = true;
                    rd25.Enabled = false;
                    rd26.Enabled = false;
                }
                else
                {
                    bnnecat.Visible = false;
                    bnpvcat.Visible = false;
                }
            }
            else if (Section == GlobalConstants.intSectionIdforCarryout)
            {
                if (CNN.totalpagesMCCarryout > nCategories)
                {
                    nCategories -= 2;
                    bnnecat.Visible = true;
                    bnpvcat.Visible = true;
                    rd25.Enabled = false;
                    rd26.Enabled = false;
                }
                else
                {
                    bnnecat.Visible = false;
                    bnpvcat.Visible = false;
                }
            }
            else
            {
                if (length > nCategories)
                {
                    nCategories -= 2;
                    bnnecat.Visible = true;
                    bnpvcat.Visible = true;
                    rd25.Enabled = false;
                    rd26.Enabled = false;
                }
                else
                {
                    bnnecat.Visible = false;
                    bnpvcat.Visible = false;
                }
            }
            // catpagenum is 1-based. In the 15-category example, page 2 starts at row 10 and its
            // end of 19 is clipped below to row 14.
            int nStart = (catpagenum - 1) * nCategories;

            // Previous is usable on every page after the first, and next only while rows remain
            // past this page's last one.
            bnpvcat.Enabled = ((catpagenum > 1) ? true : false);
            int nEnd = catpagenum * nCategories - 1;
            if (Section == GlobalConstants.intSectionIdforEatin)
            {
                if (nEnd > CNN.totalpagesMCEatin - 1)
                    nEnd = CNN.totalpagesMCEatin - 1;

                bnnecat.Enabled = ((nEnd < CNN.totalpagesMCEatin - 1) ? true : false);
            }
            else if (Section == GlobalConstants.intSectionIdforCarryout)
            {
                if (nEnd > CNN.totalpagesMCCarryout - 1)
                    nEnd = CNN.totalpagesMCCarryout - 1;

                bnnecat.Enabled = ((nEnd < CNN.totalpagesMCCarryout - 1) ? true : false);
            }
            else
            {
                if (nEnd > length - 1)
                    nEnd = length - 1;

                bnnecat.Enabled = ((nEnd < length - 1) ? true : false);
            }
            int nCategoryID = 0;
            string nCategoryName;
            int nCount = 0;
            int iBtnSeq = 0;
            if (Section == GlobalConstants.intSectionIdforEatin)
            {
                // nCount runs 1, 2, … across the page. The button sequence is offset by
                // sectionRows * 2 so category buttons are numbered after the section buttons.
                for (int i = nStart; i <= nEnd; i++)
                {
                    nCount++;
                    iBtnSeq = nCount + sectionRows * 2;
                    setMyradioSet(CNN.dtMenuCategoryEatin.Rows[i]["name"].ToString(), CNN.dtMenuCategoryEatin.Rows[i]["text"].ToString(), CNN.dtMenuCategoryEatin.Rows[i]["tagstring"].ToString(), iBtnSeq, nCount);
                }
                // Pads the rest of the page with blank buttons so a short last page leaves no
                // labels from the previous page. Myradiobutton_CheckedChanged ignores those blanks
                // because their text is empty.
                for (int i = nEnd + 1; i <= nCategories - 1 + nStart; i++)
                {
                    nCount++;
                    iBtnSeq = nCount + sectionRows * 2;
                    setMyradioSet("", "", "", iBtnSeq, nCount);
                }
            }
            else if (Section == GlobalConstants.intSectionIdforCarryout)
            {
                for (int i = nStart; i <= nEnd; i++)
                {
                    nCount++;
                    iBtnSeq = nCount + sectionRows * 2;
                    setMyradioSet(CNN.dtMenuCategoryCarryout.Rows[i]["name"].ToString(), CNN.dtMenuCategoryCarryout.Rows[i]["text"].ToString(), CNN.dtMenuCategoryCarryout.Rows[i]["tagstring"].ToString(), iBtnSeq, nCount);
                }
                for (int i = nEnd + 1; i <= nCategories - 1 + nStart; i++)
                {
                    nCount++;
                    iBtnSeq = nCount + sectionRows * 2;
                    setMyradioSet("", "", "", iBtnSeq, nCount);
                }
            }
            else
            {
                for (int i = nStart; i <= nEnd; i++)
                {
                    DataRow dr = dtTmp[i];
                    nCategoryID = Convert.ToInt32(dr["MenuCatagoryID"]);
                    nCount++;
                    iBtnSeq = nCount + sectionRows * 2;
                    // Category name choice: en-US uses EnName. Otherwise CNCatagoryName is used as
                    // stored, or through the simplified or traditional converter, depending on the
                    // language flags.
                    if (CNN.langstr == "en-US")
                    {
                        nCategoryName = dr["EnName"].ToString();
                    }
                    else
                    {
                        if (CNN.StandChineseLanguage == true)
                            nCategoryName = dr["CNCatagoryName"].ToString();
                        else if (CNN.SampleChineseLanguage == true)
                            nCategoryName = CNN.TurnSampleCH((dr["CNCatagoryName"].ToString()));
                        else
                            nCategoryName = CNN.TurnTradCH((dr["CNCatagoryName"].ToString()));
                    }
                    // The tag carries the category's printseq only when both print-sequence flags
                    // are set. An empty tag later parses to currentCategoryPrintSeq 0.
                    string tag = "";
                    if (CNN.blnHasPrintSeq && CNN.blnPrintSeq) tag = dr["printseq"].ToString();
                    // The button's name is the category ID. Myradiobutton_CheckedChanged uses it
                    // to filter dishes and to find the category row.
                    setMyradioSet(nCategoryID.ToString(), nCategoryName, tag, iBtnSeq, nCount);
                }
                for (int i = nEnd + 1; i <= nCategories - 1 + nStart; i++)
                {
                    nCount++;
                    iBtnSeq = nCount + sectionRows * 2;
                    setMyradioSet("", "", "", iBtnSeq, nCount);
                }
            }
            return 0;
        }

        /// <summary>
        /// Fills one page of the submenu grid, which has subMenuRows * 3 slots, or one fewer at 13
        /// rows. When the rows overflow, two slots are given up and Setmycontrol is asked to set up
        /// paging for this page. Example: 8 rows give 24 slots. With 30 dishes that becomes 22 per
        /// page, so page 2 shows rows 22–29 followed by 14 blank slots.
        /// </summary>
        private void ShowSubMenu(DataRow[] myDataRows, int pagenum, bool IsSp)
        {
            string nSubMenuID;
            string nDishName = "";
            int nSubMenuRows = subMenuRows;
            int nCategories = nSubMenuRows * 3;
            plSubMenu.Visible = false;
            // The 13-row grid loses one slot, just as ShowQuickSpecial's count is rows * 3 - 1.
            if (nSubMenuRows == 13) nCategories--;
            int length = myDataRows.Length;
            if (length > nCategories)
                nCategories -= 2;

            int nStart = (pagenum - 1) * nCategories;
            int nEnd = pagenum * nCategories - 1;
            if (nEnd > length - 1)
                nEnd = length - 1;
            if (length > nCategories)
            {
                Setmycontrol(nSubMenuRows, pagenum, nEnd, length, IsSp);
            }
            int nCount = 0;
            for (int i = nStart; i <= nEnd; i++)
            {
                nCount++;
                DataRow dr = myDataRows[i];
                nSubMenuID = dr["subMenuID"].ToString();
                // Dish names follow the same language rule as category names: enDishName for
                // en-US, otherwise CnDishName as stored or converted.
                if (CNN.langstr == "en-US")
                {
                    nDishName = dr["enDishName"].ToString();
                }
                else
                {
                    if (CNN.StandChineseLanguage == true)
                        nDishName = dr["CnDishName"].ToString();
                    else if (CNN.SampleChineseLanguage == true)
                        nDishName = CNN.TurnSampleCH((dr["CnDishName"].ToString()));
                    else
                        nDishName = CNN.TurnTradCH((dr["CnDishName"].ToString()));
                }
                // setMybnSP is passed mode 1 for a dish, 3 for a blank slot and 5 for the return
                // button. The slot number is the position on this page, not the row index.
                setMybnSP(nSubMenuID, nDishName, nCount, 1);
            }
            DataRow drTmp;
            // Blanks out the unused slots after the last dish on the page. If any exist, the first
            // one is turned into a "Go Back" button when the last dish shown has a parentid other
            // than "0". A full page gets no return button.
            for (int i = nEnd + 1; i <= nCategories - 1 + nStart; i++)
            {
                nCount++;
                setMybnSP("", "", nCount, 3);
                if (i == nEnd + 1)
                {
                    try
                    {
                        // myDataRows[i - 1] is the last row shown on this page. With an empty
                        // array the index is -1, which throws and is swallowed, so no return
                        // button appears.
                        drTmp = myDataRows[i - 1];
                        if (drTmp["parentid"].ToString().Trim() != "0")
                        {
                            string strsreturn;
                            if (CNN.langstr == "en-US")
                                strsreturn = "Go Back ";
                            else
                                strsreturn = "返回  ";
                            setMybnSP("btnSubMenuReturn", strsreturn, nCount, 5);
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Rebuilds plSubMenu as a two-column grid of 112×56 buttons with a Cancel button at the
        /// right of the last row. Rows are count / 2 + 1 in integer division (both branches compute
        /// the same), so one page always holds every dish and leaves the Cancel cell free. Example:
        /// 5 dishes give 3 rows and 6 cells, so the dishes fill cells 0–4 and Cancel takes cell 5.
        /// A page past the last dish returns before clearing the panel.
        /// </summary>
        private void ShowSubMenuDishes(DataRow[] myDataRows, int pagenum)
        {
            string nSubMenuID;
            string nDishName = "";
            int nDishButtons = myDataRows.Length;
            int rows;
            if (nDishButtons < 4)
                rows = System.Convert.ToInt32(nDishButtons / 2) + 1;
            else
                rows = System.Convert.ToInt32(nDishButtons / 2) + 1;

            int nCategories = rows * 2;
            int nStart = (pagenum - 1) * nCategories;

            if (nStart > nDishButtons - 1)
                return;

            int nEnd = pagenum * nCategories - 1;

            if (nEnd > nDishButtons - 1)
                nEnd = nDishButtons - 1;

            // The panel height is sized to the row count before the buttons are placed.
            this.plSubMenu.Height = 56 * rows;
            // Controls are disposed from the end, because disposing one removes it from the
            // collection and walking forward would skip entries. Clear and GC.Collect then release
            // what is left.
            for (int c = this.plSubMenu.Controls.Count - 1; c >= 0; c--)
                this.plSubMenu.Controls[c].Dispose();
            this.plSubMenu.Controls.Clear();
            System.GC.Collect();

            for (int i = nStart; i <= nEnd; i++)
            {
                int nRow = i - nStart;
                // An even position goes in the left column and an odd one in the right, with y =
                // (position / 2) * 56. Example: position 3 is placed at x 112, y 56.
                int OffX = nRow % 2 * 112;
                int OffY = System.Convert.ToInt32(Math.Floor(System.Convert.ToDouble(nRow / 2)) * 56);
                DataRow dr = myDataRows[i];
                nSubMenuID = dr["subMenuID"].ToString();
                if (CNN.langstr == "en-US")
                {
                    nDishName = dr["enDishName"].ToString();
                }
                else
                {
                    if (CNN.StandChineseLanguage == true)
                        nDishName = dr["CnDishName"].ToString();
                    else if (CNN.SampleChineseLanguage == true)
                        nDishName = CNN.TurnSampleCH((dr["CnDishName"].ToString()));
                    else
                        nDishName = CNN.TurnTradCH((dr["CnDishName"].ToString()));
                }
                Button NewButton = new System.Windows.Forms.Button();

                System.Drawing.Size iconsize = new System.Drawing.Size(112, 56);
                CNN.SetMyButton(NewButton, nSubMenuID, nDishName, OffX, OffY, iconsize, i, FlatStyle.Popup);
                NewButton.BackColor = Color.Aquamarine;
                // ishot takes the name by ref. A hot dish is shown in tomato with the name as
                // ishot left it, and other dishes stay aquamarine.
                if (CNN.ishot(ref nDishName) == 1)
                {
                    NewButton.BackColor = System.Drawing.Color.Tomato;
                    NewButton.Text = nDishName;
                }
                this.plSubMenu.Controls.Add(NewButton);
                NewButton.Click += new System.EventHandler(Mybuton_click);
                // Focus goes to the first dish button of the page.
                if (i == nStart)
                    NewButton.Focus();
            }
            string nbtCancel;
            if (CNN.langstr == "en-US")
                nbtCancel = "Cancel ";
            else
                nbtCancel = "取消  ";
            Button btnClose = new System.Windows.Forms.Button();
            System.Drawing.Size iconsizenew = new System.Drawing.Size(112, 56);
            // Cancel sits in the right column of the bottom row, which is always free because rows
            // is rounded up past half the dish count.
            CNN.SetMyButton(btnClose, "btnSubMenuClose", nbtCancel, 112, 56 * (rows - 1), iconsizenew, 3, FlatStyle.Popup);
            btnClose.BackColor = Color.Aquamarine;
            this.plSubMenu.Controls.Add(btnClose);
            btnClose.Click += new System.EventHandler(btnSubMenuClose_Click);
        }

        /// <summary>
        /// Fills the quick-special buttons in the rows below the submenu grid: (13 - subMenuRows)
        /// rows of three, minus one slot. With no specials it sets subMenuRows to 13 and returns,
        /// so the following ShowSubMenu call uses the whole grid. Example: subMenuRows 8 leaves 5
        /// rows and 14 slots, numbered from 25 because nCount starts at 3 * 8 = 24.
        /// </summary>
        private void ShowQuickSpecial(DataRow[] myDataRows, int pagenum)
        {
            int useableSubMenuRows = 13 - subMenuRows;
            int nCategoryRows = 3;
            int nCategories = useableSubMenuRows * nCategoryRows - 1;
            int length = myDataRows.Length;
            if (length == 0)
            {
                subMenuRows = 13;
                return;
            }
            // In the 8-row example, more than 14 specials gives 12 per page. Slots then run up to
            // 36, and slots 37 and 38 are left for the paging buttons set up at the end.
            if (length > nCategories)
                nCategories -= 2;
            int nStart = (pagenum - 1) * nCategories;
            int nEnd = pagenum * nCategories - 1;
            if (nEnd > length - 1)
                nEnd = length - 1;
            int nCount = nCategoryRows * (13 - useableSubMenuRows);
            for (int i = nStart; i <= nEnd; i++)
            {
                nCount++;
                DataRow dr = myDataRows[i];
                // Each special's button name is its quicksptable ID, which MyQuickSPbuton_click
                // parses back. The label is the method name and the special name on two lines.
                int nMenuID = System.Convert.ToInt32(dr["ID"]);
                int nSpecialID = System.Convert.ToInt32(dr["specialid"]);
                int nMethodID = System.Convert.ToInt32(dr["methodid"]);
                string spName = "";
                CNN.getspecialname(nSpecialID, ref spName, CNN.langstr);
                string methodName = CNN.getSpecialMethod(nMethodID);
                // A special whose name comes back as "N/A" gets no button, but it still uses up a
                // slot number, so that slot keeps whatever it showed before.
                if (spName != "N/A")
                    setMybnSP(nMenuID.ToString(), methodName + GlobalConstants.CRLF + spName, nCount, 2);
            }
            // Uses mode 4 for empty quick-special slots, as ShowSubMenu uses mode 3 for its
            // blanks.
            for (int i = nEnd + 1; i <= nCategories - 1 + nStart; i++)
            {
                nCount++;
                setMybnSP("", "", nCount, 4);
            }
            // On overflow, bn37 and bn38 are cleared and turned into previous/next page buttons.
            // They are enabled only when an earlier page exists or rows remain after this one.
            if (length > nCategories)
            {
                nCategories -= 2;
                myButtonClear(bn38);
                bn38.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
                bn38.Text = "=>";
                this.bn38.Click += new System.EventHandler(btnSpNextPage_Click);

                myButtonClear(bn37);
                bn37.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
                bn37.Text = "<=";
                this.bn37.Click += new System.EventHandler(btnSpPrevPage_Click);
                bn37.Enabled = ((pagenum > 1) ? true : false);
                bn38.Enabled = ((nEnd < length - 1) ? true : false);
            }
        }

        /// <summary>
        /// Applies a quick special to the selected order lines. The selection is read, split with
        /// SplitDish, and read again, and only the second list receives the special. If
        /// addsptodishs reports success, every line's fee is recalculated into newfeesum. The flags
        /// are then set on the first list, the list view is scrolled to one before its first index,
        /// and the special price and amount buttons are enabled. Finally the total is sent to the
        /// customer display chosen by its type.
        /// </summary>
        private void MyQuickSPbuton_click(object sender, System.EventArgs e)
        {
            ArrayList nDishIndexID = GetDishIndexID(false);
            SplitDish(nDishIndexID);
            ArrayList DishIndexID = GetDishIndexID(false);
            if (DishIndexID.Count > 0)
            {
                // The clicked button's name is the quicksptable key given by ShowQuickSpecial, so
                // it must parse as an integer.
                int speID = int.Parse(((System.Windows.Forms.Button)sender).Name);
                DataRow dr = CNN.quicksptable.Rows.Find(speID);
                int methodid = System.Convert.ToInt32(dr["methodid"]);
                int spid = System.Convert.ToInt32(dr["specialid"]);
                if (frmspobj.addsptodishs(DishIndexID, spid, methodid, SpecialDetailTable))
                {
                    double newfeesum = 0;
                    foreach (int tmp in DishIndexID)
                    {
                        RecaculateFee(tmp, ref newfeesum);
                    }
                    this.setflag(nDishIndexID);
                    iPnlistItemIndex2Show = System.Convert.ToInt32(nDishIndexID[0]) - 1;
                    ShowList();
                    setBtnSPPriceAndQuantity(methodid);

                    if (CommonBase.CNN.CustDispWhenOrder == true)
                    {
                        if (CommonBase.CNN.customerdisplayType == 2)
                        {
                            // Display type 2 and type 1 each get the conclusion text. Any other
                            // type also receives the summed special fee.
                            CommonBase.CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                        }
                        else if (CommonBase.CNN.customerdisplayType == 1)
                        {
                            CommonBase.CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                        }
                        else
                        {
                            CommonBase.CNN.customerdisplay(newfeesum, lbconclusion.Text, "Special Fee");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The special-price button stays off in the "CUST" edition and is on in any other. The
        /// special-amount button is always enabled.
        /// </summary>
        private void setBtnSPPriceAndQuantity(int mid)
        {
            if (CNN.sAppEdition == "CUST")
            {
                bnSpecialPrice.Enabled = false;
            }
            else
            {
                bnSpecialPrice.Enabled = true;
            }
            bnSpecialAmount.Enabled = true;
        }


        /// <summary>
        /// Runs for both checking and unchecking a category radio button. An unchecked button only
        /// gets its colour reset. A blank slot, recognised by empty text, returns right after the
        /// special buttons and payFl are reset. A checked button reloads the dishes and quick
        /// specials only when its name differs from isFirstTime, the last category loaded, so
        /// re-checking the same category changes nothing.
        /// </summary>
        private void Myradiobutton_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rd = (RadioButton)sender;
            bnSpecialPrice.Enabled = false;
            bnSpecialAmount.Enabled = false;
            payFl = false;
            // An unnamed button is given the name "-1" so that later filters and comparisons
            // always have a value.
            if (rd.Name == "")
                rd.Name = (-1).ToString();
            if (rd.Text.Trim().Length == 0)
                return;
            if (rd.Checked == true)
            {
                if (rd.Name != isFirstTime)
                {
                    CurrentRadioButton = (RadioButton)sender;
                    roleback = false;
                    rd.BackColor = catclickedcolor;
                    // Both page numbers go back to 1 so a new category always opens on its first
                    // page.
                    menupagenum = 1;
                    QSpMenuPageNum = 1;
                    string orderby;
                    if (CNN.blnShowSeq && CNN.blnHasShowSeq) orderby = "showseq asc";
                    else orderby = "submenuid asc ";

                    // Keeps the category's visible dishes and leaves out submenu IDs that start
                    // with 'XXXSP'. The filter is kept in menufilterstr for later use.
                    menufilterstr = "MenuCatagoryID=" + rd.Name + " and hide=false  and (not(SubmenuID like 'XXXSP%'))";
                    DataRow[] myDataRows = CNN.menudatatable.Select(menufilterstr, orderby);
                    try
                    {
                        // The tag holds the printseq that ShowMenuCategory stored. An empty or
                        // non-numeric tag makes currentCategoryPrintSeq 0, which is then added to
                        // each dish's print sequence.
                        currentCategoryPrintSeq = Convert.ToInt32(rd.Tag.ToString());
                    }
                    catch (Exception x1)
                    {
                        currentCategoryPrintSeq = 0;
                    }

                    try
                    {
                        DataRow drMenucat = CNN.menucattable.Rows.Find(rd.Name);
                        // A submenurows value outside 2–13, a missing category row or a
                        // non-numeric value all fall back to 8 rows.
                        subMenuRows = Convert.ToInt32(drMenucat["submenurows"]);
                        if (subMenuRows > 13 | subMenuRows < 2) subMenuRows = 8;
                    }
                    catch (Exception x)
                    {
                        subMenuRows = 8;
                    }
                    string orderbytmp;
                    if (CNN.blnShowQuickSpSeq) orderbytmp = "menucatid desc, showseq asc";
                    else orderbytmp = "menucatid desc, id asc";

                    // Selects the specials shared by all categories (menucatid 0) and this
                    // category's own. With a positive category ID, the menucatid-desc sort puts
                    // the category's own specials first.
                    DataRow[] quickSpeTmp = CNN.quicksptable.Select("menucatid=0 or menucatid=" + rd.Name, orderbytmp);
                    // This order is needed: ShowQuickSpecial may reset subMenuRows to 13 when
                    // there are no specials, and ShowSubMenu must see that value.
                    ShowQuickSpecial(quickSpeTmp, QSpMenuPageNum);
                    ShowSubMenu(myDataRows, menupagenum, false);
                    CurCatagotyMenuItemName = rd.Name;
                    isFirstTime = rd.Name;
                }
            }
            else
            {
                rd.BackColor = catbuncolor;
            }
        }

        /// <summary>
        /// Handles a dish button. A combo-separator button sets newComboFlag and reruns the
        /// category handler on the current radio button. Otherwise the dish is refused, in order,
        /// if it is sold out (only when the sold-out feature is on), out of its time window, or
        /// added before a buffet price. An accepted dish hides the dish panel, disables the special
        /// buttons, is added through AddDish, and orderPayment is rebuilt from the current tables.
        /// </summary>
        private void Mybuton_click(object sender, System.EventArgs e)
        {
            string btnName = ((Button)sender).Name;
            if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), btnName.ToUpper()))
            {
                newComboFlag = true;
                Myradiobutton_CheckedChanged(CurrentRadioButton, null);
                return;
            }
            if (CNN.SoldOutFunction && GlobalFunctions.isDishDisabled(btnName)) //sold out
            {
                MessageBox.Show("This Dish is sold out.\r\n" + ((Button)sender).Text);
                return;
            }
            if (GlobalFunctions.isDishOutTime(btnName))
            {
                MessageBox.Show("Some Dish that your select is Out of Time.\r\n" + ((Button)sender).Text);
                return;
            }
            if (GlobalFunctions.isBuffetDishAdd(btnName, OrderType, OrderDetailDataTable) == false)
            {
                MessageBox.Show("Please Select  Buffet price first. ");
                return;
            }
            this.plSubMenu.Visible = false;
            this.bnSpecialPrice.Enabled = false;
            this.bnSpecialAmount.Enabled = false;

            AddDish(btnName);
            orderPayment = new OrderPayment(CNN.ordertable, invoicetable, OrderDetailDataTable);
        }

        /// <summary>
        /// Reads a dish's price and flags into the ref parameters and returns true if found. On a
        /// miss, the submenu table is reloaded from the database and the lookup retried. If the
        /// dish is still missing, the saved copy of menudatatable is put back, price is set to 0
        /// and false is returned, with the other ref values left as they were. If it is found after
        /// the reload, the menu and special tables are reloaded as well.
        /// </summary>
        private bool GetDishps(string DishID, int OrderType, ref double price, ref int spcat, ref bool taxable, ref int nextcat, ref bool iscomboDish, ref bool hide, ref bool isSubItem, ref bool autoAppend, ref int CategoryID, ref int NextCatCount, ref bool IsColor, ref bool IsAccounted, ref int pDishPrintSeq)
        {
            DataRow dr = CNN.menudatatable.Rows.Find(DishID);
            if (dr == null)
            {
                DataTable mVMenudatatable = CNN.menudatatable.Copy();
                System.Data.IDbConnection connect = GlobalLib.InitDB(CNN.GetConnectionString());

                CommonBase.MainLib.loadSubMenutable(ref connect);
                dr = CNN.menudatatable.Rows.Find(DishID);
                if (dr == null)
                {
                    CNN.menudatatable = mVMenudatatable;
                    connect.Close();
                    price = 0;
                    return false;
                }
                CommonBase.MainLib.loadMENUtable(ref connect);
                CommonBase.MainLib.loadSPtable(ref connect);
                connect.Close();
            }
            spcat = Convert.ToInt32(dr["spcat"]);
            if (OrderType == 1)
            {
                // Order type 1 uses price1 plus, when eat-in adjustment is on, eatinAdjustAmount
                // times a numeric adjustPrice. Every other type uses price2.
                price = Convert.ToDouble(dr["price1"]);
                if (CNN.isEatinAdjustPricedChecked && dr["adjustPrice"].ToString().Trim() != string.Empty && GlobalFunctions.IsNumeric(dr["adjustPrice"]))
                {

                    price = price + CNN.eatinAdjustAmount * Convert.ToDouble(dr["adjustPrice"]);
                }
            }
            else
            {
                price = Convert.ToDouble(dr["price2"]);
                if (OrderType == 2 && CNN.isWalkinAdjustPricedChecked)
                {
                    // A blank or non-numeric adjustPrice leaves the walk-in price unadjusted.
                    if (dr["adjustPrice"].ToString().Trim() != string.Empty && GlobalFunctions.IsNumeric(dr["adjustPrice"]))
                    {
                        // Example: price2 10, walkinAdjustAmount 2 and adjustPrice 0.5 give 11.
                        // Order types other than 1 and 2 never get an adjustment.
                        price = price + CNN.walkinAdjustAmount * Convert.ToDouble(dr["adjustPrice"]);
                    }
                    else
                    {
                        price = price;
                    }
                }
            }
            taxable = CNN.GetBoolean(dr["taxable"]);
            nextcat = Convert.ToInt32(dr["nextcat"]);

            //----------for wings size, waiting:send to print category
            DataRow drsub;

            // A dish ID containing any capital letter is treated as a variant of the ID without
            // its last character. Example: "12A" looks up "12", and that base dish's category is
            // used when it exists, otherwise the dish's own category.
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"[A-Z]");
            if (rx.IsMatch(DishID))
            {
                string DishID_PS = DishID.Substring(0, DishID.Length - 1);
                drsub = CNN.menudatatable.Rows.Find(DishID_PS);
                if (drsub != null)
                {
                    CategoryID = Convert.ToInt32(drsub["MenuCatagoryID"]);
                }
                else
                {
                    CategoryID = Convert.ToInt32(dr["MenuCatagoryID"]);
                }
            }
            else
            {
                CategoryID = Convert.ToInt32(dr["MenuCatagoryID"]);
            }
            //---------------------end--------(KOT:send to print category)
            IsColor = CNN.GetBoolean(dr["IsColor"]);
            IsAccounted = CNN.GetBoolean(dr["IsAccounted"]);
            pDishPrintSeq = Convert.ToInt32(dr["dishprintseq"]);
            // If any of the four combo flags fails to read, all of them and NextCatCount fall back
            // to false/0. A failure on NextCatCount alone sets only that value to 0. The colour,
            // accounting and print-sequence reads above are outside this guard.
            try
            {
                iscomboDish = CNN.GetBoolean(dr["iscombodish"]);
                hide = CNN.GetBoolean(dr["hide"]);
                isSubItem = CNN.GetBoolean(dr["issubitem"]);
                autoAppend = CNN.GetBoolean(dr["autoappend"]);
                try
                {
                    NextCatCount = Convert.ToInt32(dr["NextCatCount"]);
                }
                catch (Exception e1)
                {
                    NextCatCount = 0;
                }
            }
            catch (Exception e)
            {
                iscomboDish = false;
                hide = false;
                isSubItem = false;
                autoAppend = false;
                NextCatCount = 0;
            }
            return true;
        }

        /// <summary>
        /// A shorter lookup returning only price, tax and print flags, with the same reload
        /// behaviour. Here a null adjustPrice leaves the price unadjusted.
        /// </summary>
        private bool GetDishps(string DishID, int OrderType, ref double price, ref int spcat, ref bool taxable, ref int nextcat, ref bool Iscolor, ref bool IsAccounted)
        {
            DataRow dr = CNN.menudatatable.Rows.Find(DishID);
            if (dr == null)
            {
                DataTable mVMenudatatable = CNN.menudatatable.Copy();
                System.Data.IDbConnection connect = GlobalLib.InitDB(CNN.GetConnectionString());

                CommonBase.MainLib.loadSubMenutable(ref connect);
                dr = CNN.menudatatable.Rows.Find(DishID);
                if (dr == null)
                {
                    CNN.menudatatable = mVMenudatatable;
                    connect.Close();
                    price = 0;
                    return false;
                }
                CommonBase.MainLib.loadMENUtable(ref connect);
                CommonBase.MainLib.loadSPtable(ref connect);
                connect.Close();
            }
            spcat = Convert.ToInt32(dr["spcat"]);
            if (OrderType == 1)
            {
                price = Convert.ToDouble(dr["price1"]);
                if (CNN.isEatinAdjustPricedChecked && dr["adjustPrice"].ToString().Trim() != string.Empty && GlobalFunctions.IsNumeric(dr["adjustPrice"]))
                {
                    price += CNN.eatinAdjustAmount * Convert.ToDouble(dr["adjustPrice"]);
                }
            }
            else
            {
                price = Convert.ToDouble(dr["price2"]);
                // Adjustment applies only to order type 2 with walk-in adjustment on. Any other
                // type besides 1 keeps price2 as stored.
                if (OrderType == 2 && CNN.isWalkinAdjustPricedChecked && dr["adjustPrice"].ToString().Trim() != string.Empty && GlobalFunctions.IsNumeric(dr["adjustPrice"]))
                {
                    price += CNN.walkinAdjustAmount * Convert.ToDouble(dr["adjustPrice"]);
                }
            }
            taxable = CNN.GetBoolean(dr["taxable"]);
            nextcat = Convert.ToInt32(dr["nextcat"]);
            //----------for print category
            Iscolor = CNN.GetBoolean(dr["Iscolor"]);
            IsAccounted = CNN.GetBoolean(dr["IsAccounted"]);

            return true;
        }

        /// <summary>
        /// Finds an existing order row that an added dish could be combined with, or returns null.
        /// With SumDishQuantity on, the candidate is the first row with this DishID. Otherwise it
        /// is the last row of the table. The candidate is returned only if no specials are
        /// attached, it is neither finished nor deleted, and its DishID matches. Example without
        /// SumDishQuantity: ordering A, B, then A again gives null, because the last row is B.
        /// </summary>
        private DataRow SearchDish(string DishID)
        {
            DataRow[] dr;
            DataRow row;
            if (CommonBase.CNN.SumDishQuantity)
            {
                // Single quotes are doubled so a dish ID containing one does not break the filter
                // expression.
                dr = OrderDetailDataTable.Select("DishID='" + (DishID ?? "").Replace("'", "''") + "'");
                if (dr.Length > 0)
                {
                    row = dr[0];
                }
                else return null;
            }
            else
            {
                dr = OrderDetailDataTable.Select();
                if (dr.Length > 0)
                {
                    row = dr[dr.Length - 1];
                }
                else return null;
            }

            string sDishID = row["DishID"].ToString();
            int index = Convert.ToInt32(row["indexs"]);
            bool blnfinished = CNN.GetBoolean(row["finished"]);
            bool blndeleted = CNN.GetBoolean(row["deleted"]);
            int ss = SpecialDetailTable.Select("DishIDindex=" + index).Length;
            if (ss == 0 && !blnfinished && !blndeleted && DishID == sDishID)
            {
                return row;
            }
            return null;
        }

        /// <summary>
        /// Turns the existing row keyed by comboIndex into the given dish: its price, tax and print
        /// flags are replaced, fee is zeroed, and quantity is kept. Nothing changes if the dish
        /// lookup fails. The short GetDishps overload does not set currentDishPrintSeq, so printseq
        /// uses whatever value an earlier lookup left.
        /// </summary>
        private void updateComboItem(int comboIndex, string menuid)
        {
            double mDishPrice = 0;
            int mSpcat = 0;
            bool mTaxable = false;
            int mNextcat = 0;
            bool mIsColor = false;
            bool mIsAccounted = false;

            if (!GetDishps(menuid, OrderType, ref mDishPrice, ref mSpcat, ref mTaxable, ref mNextcat, ref mIsColor, ref mIsAccounted)) return;

            DataRow drnew = OrderDetailDataTable.Rows.Find(comboIndex);
            drnew["indexs"] = comboIndex;
            drnew["OrderID"] = OrderID;
            drnew["DishID"] = menuid;
            drnew["fee"] = 0;
            drnew["dishprice"] = mDishPrice;
            drnew["taxable"] = mTaxable;
            drnew["deleted"] = false;
            drnew["freedish"] = false;
            //----------print category
            drnew["printseq"] = this.currentCategoryPrintSeq + this.currentDishPrintSeq;
            drnew["IsColor"] = mIsColor;
            drnew["isAccounted"] = mIsAccounted;
            drnew["Setlabel"] = CNN.getDishLabelPrt(menuid) ? 1 : 0;
            OrderDetailDataTable.AcceptChanges();
            // UpdateQtySubItem runs after the row has been committed with AcceptChanges.
            UpdateQtySubItem(comboIndex);
        }

        /// <summary>
        /// Adds one order row for a combo category, using the first comboinfo entry with itemcount
        /// 1. Categories below 800 match any entry. Others need a menuid that starts with the
        /// current combo dish ID. The new index is one more than the indexs of the last row in the
        /// default view, or 1 when the table is empty. Example: a last indexs of 7 gives 8.
        /// </summary>
        private void AddNewRow(int catID)
        {
            double mDishPrice = 0;
            int mSpcat = 0;
            bool mTaxable = false;
            int mNextcat = 0;
            bool mIsColor = false;
            bool mIsAccounted = false;
            string desc = "";

            DataRow[] dr = CNN.comboinfotable.Select("itemcount=1 and categoryid=" + catID + "  and (categoryid<800 or  menuid like '" + this.sessionCurrentComboDishID + "%')");
            if (dr.Length == 0) return;

            string menuid = dr[0]["menuid"].ToString();

            if (!GetDishps(menuid, OrderType, ref mDishPrice, ref mSpcat, ref mTaxable, ref mNextcat, ref mIsColor, ref mIsAccounted)) return;

            DataView dv = OrderDetailDataTable.DefaultView;

            int m;
            if (dv.Count == 0)
            {
                m = 1;
            }
            else
            {
                DataRowView drv = (DataRowView)dv[dv.Count - 1];
                int maxIndex = System.Convert.ToInt32(drv["indexs"]);
                m = maxIndex + 1;
            }

            DataRow drnew = OrderDetailDataTable.NewRow();

            ClearFlag();
            desc = CNN.get_DishDesc(menuid);
            // For a scale item the quantity is the weight read from the scale. A weight of 0
            // returns before the row is added, though ClearFlag has already run.
            if (CNN.IsScaleItem(desc))
            {
                double ws = 0;
                CommonBase.CNN.GetScaleWeight(iScaleInterval);
                ws = CommonBase.CNN.DScaleWeight;
                if (ws == 0)
                    return;
                drnew["quantity"] = ws;
            }
            else
            {
                drnew["quantity"] = 1;
            }

            drnew["indexs"] = m;
            drnew["OrderID"] = OrderID;
            drnew["DishID"] = menuid;
            drnew["fee"] = 0;
            drnew["dishprice"] = mDishPrice;
            drnew["taxable"] = mTaxable;
            drnew["finished"] = false;
            drnew["deleted"] = false;
            // New combo rows are marked clicked, while UpdateRow clears that flag on the rows it
            // rewrites.
            drnew["clicked"] = true;
            drnew["freedish"] = false;
            //----------print category
            drnew["printseq"] = this.currentCategoryPrintSeq + this.currentDishPrintSeq;
            drnew["IsColor"] = mIsColor;
            drnew["IsAccounted"] = mIsAccounted;

            drnew["IsSendall"] = 0;
            drnew["IsPaid"] = 0;
            drnew["Setlabel"] = CNN.getDishLabelPrt(menuid) ? 1 : 0;

            // Adding and then calling AcceptChanges commits the row at once, so it is not left in
            // the Added state.
            OrderDetailDataTable.Rows.Add(drnew);
            OrderDetailDataTable.AcceptChanges();
        }

        /// <summary>
        /// Shifts the values of rows i through the second-to-last down by one, copying from the end
        /// backwards so that no row is overwritten before it is copied. Row i keeps its values, so
        /// they then appear in both row i and row i + 1, and the last row's old values are lost.
        /// Only the listed columns move. indexs, IsColor, IsAccounted, IsSendall and IsPaid stay
        /// with their rows. Example: 5 rows with i = 1 copy 3→4, 2→3, 1→2.
        /// </summary>
        private void MoveData(int i)
        {
            for (int j = OrderDetailDataTable.Rows.Count - 1; j >= i + 1; j--)
            {
                OrderDetailDataTable.Rows[j]["quantity"] = OrderDetailDataTable.Rows[j - 1]["quantity"];
                OrderDetailDataTable.Rows[j]["OrderID"] = OrderDetailDataTable.Rows[j - 1]["OrderID"];
                OrderDetailDataTable.Rows[j]["DishID"] = OrderDetailDataTable.Rows[j - 1]["DishID"];
                OrderDetailDataTable.Rows[j]["fee"] = OrderDetailDataTable.Rows[j - 1]["fee"];
                OrderDetailDataTable.Rows[j]["dishprice"] = OrderDetailDataTable.Rows[j - 1]["dishprice"];
                OrderDetailDataTable.Rows[j]["printtime"] = OrderDetailDataTable.Rows[j - 1]["printtime"];
                OrderDetailDataTable.Rows[j]["taxable"] = OrderDetailDataTable.Rows[j - 1]["taxable"];
                OrderDetailDataTable.Rows[j]["finished"] = OrderDetailDataTable.Rows[j - 1]["finished"];
                OrderDetailDataTable.Rows[j]["deleted"] = OrderDetailDataTable.Rows[j - 1]["deleted"];
                OrderDetailDataTable.Rows[j]["clicked"] = OrderDetailDataTable.Rows[j - 1]["clicked"];
                OrderDetailDataTable.Rows[j]["freedish"] = OrderDetailDataTable.Rows[j - 1]["freedish"];
                OrderDetailDataTable.Rows[j]["printseq"] = OrderDetailDataTable.Rows[j - 1]["printseq"];
                OrderDetailDataTable.Rows[j]["Setlabel"] = OrderDetailDataTable.Rows[j - 1]["Setlabel"];
            }
            OrderDetailDataTable.AcceptChanges();
        }

        /// <summary>
        /// Rewrites row i with the combo dish whose comboinfo entry has an itemcount equal to
        /// comboArray.Count for this category, using the same category-800 rule as AddNewRow. The
        /// full GetDishps overload stores the dish's print sequence straight into
        /// currentDishPrintSeq, which printseq then adds to the category's sequence.
        /// </summary>
        private void UpdateRow(int i, int catID)
        {
            double mDishPrice = 0;
            int mSpcat = 0;
            bool mTaxable = false;
            int mNextcat = 0;
            bool mIsColor = false;
            bool mIsAccounted = false;
            int mNextCatCount = 0;
            int mCategoryID = 0;
            bool mIscomboDish = false;
            bool mHide = false;
            bool mIsSubItem = false;
            bool autoAppend = false;
            string desc = "";
            string menuid = "";
            // When nothing matches, indexing the empty result throws and is swallowed. menuid
            // stays "", so GetDishps fails (after its reload attempt) and the row is left
            // unchanged.
            DataRow[] dr = CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + catID + " and (categoryid<800 or menuid like '" + this.sessionCurrentComboDishID + "%')");
            try
            {
                menuid = dr[0]["menuid"].ToString();
            }
            catch (Exception x)
            {
            }

            if (!GetDishps(menuid, OrderType, ref mDishPrice, ref mSpcat, ref mTaxable, ref mNextcat, ref mIscomboDish, ref mHide, ref mIsSubItem, ref autoAppend, ref mCategoryID, ref mNextCatCount, ref mIsColor, ref mIsAccounted, ref this.currentDishPrintSeq))
            { return; }

            desc = CNN.get_DishDesc(menuid);
            // A scale item whose weight reads as 0 returns before any column of the row is
            // changed.
            if (CNN.IsScaleItem(desc))
            {
                double ws = 0;
                CommonBase.CNN.GetScaleWeight(iScaleInterval);
                ws = CommonBase.CNN.DScaleWeight;
                if (ws == 0)
                    return;
                OrderDetailDataTable.Rows[i]["quantity"] = ws;
            }
            else
                OrderDetailDataTable.Rows[i]["quantity"] = 1;

            OrderDetailDataTable.Rows[i]["OrderID"] = OrderID;
            OrderDetailDataTable.Rows[i]["DishID"] = menuid;
            OrderDetailDataTable.Rows[i]["fee"] = 0;
            OrderDetailDataTable.Rows[i]["dishprice"] = mDishPrice;
            OrderDetailDataTable.Rows[i]["taxable"] = mTaxable;
            OrderDetailDataTable.Rows[i]["finished"] = false;
            OrderDetailDataTable.Rows[i]["deleted"] = false;
            OrderDetailDataTable.Rows[i]["clicked"] = false;
            OrderDetailDataTable.Rows[i]["freedish"] = false;
            //----------print category
            OrderDetailDataTable.Rows[i]["printseq"] = this.currentCategoryPrintSeq + this.currentDishPrintSeq;
            OrderDetailDataTable.Rows[i]["IsColor"] = mIsColor;
            OrderDetailDataTable.Rows[i]["IsAccounted"] = mIsAccounted;
            OrderDetailDataTable.Rows[i]["Setlabel"] = CNN.getDishLabelPrt(menuid) ? 1 : 0;
            OrderDetailDataTable.AcceptChanges();
        }
    }
}
