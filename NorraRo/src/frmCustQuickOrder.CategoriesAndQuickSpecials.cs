/*
 * Fills a grid of category radio buttons for a section, and picking a category fills a page of
 * dish buttons and a page of quick-special buttons from filtered DataTable rows. Every grid pages
 * the same way: page N shows a slice of the filtered rows, and when the rows outnumber the slots,
 * two slots are given up for previous/next buttons. The page counters (catpagenum, menupagenum,
 * QSpMenuPageNum), menufilterstr and CurCatagotyMenuItemName hold the current query, so the paging
 * handlers can run it again. Clicking a quick special sends a special and method to the selected
 * dishes through addsptodishs, which edits SpecialDetailTable; RecaculateFee then writes each
 * dish's fee and ShowList redraws. Buttons are reused, so myButtonClear detaches their handlers
 * before SETmybut1 attaches the handler for the button's type.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Common;
using NorraRo.PosControl;
using System.Data;


namespace NorraRo
{
    public partial class frmCustQuickOrder : Form
    {
        /// <summary>
        /// Returns -1 when Section is below 1 or the category panel has no controls, and 0
        /// otherwise. Either way it first sets isAnyCombo, which decides whether categories from
        /// all sections are listed together.
        /// </summary>
        private int ShowMenuCategory(int Section)
        {
            // we may call this via setSection();
            if (Section < 1)
                {
                    isAnyCombo = false;
                    return -1;
                }
            // Rows.Find returns null when no room row has this key, so the indexer below throws
            // and the catch leaves isAnyCombo false.
            DataRow dr = CNN.roomdatatable.Rows.Find(Section);
            try
            {
                isAnyCombo = CNN.GetBoolean(dr["AnyCombo"]);
            }
            catch
            {
                isAnyCombo = false;
            }
            // isAnyCombo has already been updated before this early return, so callers still see
            // the section's combo flag even when no category buttons exist.
            if (palCata.Controls.Count == 0) return -1;

            // Number of category slots on one page, before any are given up for paging.
            int max = CataRows * CataCols;

            String sortstr = ((CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq" : "MenuCatagoryID");

            String filter = "section= " + Section + " and disabled=0";

            // DayOfWeek is 0 for Sunday through 6 for Saturday. That digit is matched with LIKE
            // inside NotShowWeekDays, so the column holds the digits of the days on which a
            // category is hidden: on Wednesday (3), a row with "36" is filtered out.
            int Days = Convert.ToInt32(DateTime.Today.DayOfWeek);
            if (isAnyCombo)
            {
                // In AnyCombo mode the section condition is dropped: every enabled category with a
                // positive id is listed unless it is flagged NoShowInAnyCombo or hidden today.
                filter = @" disabled=0 and MenuCatagoryID >0 and NoShowInAnyCombo = 0 " +
                         " and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + Days.ToString().Trim() + "%') ";
                // Sorting by Section descending keeps each section's categories together, and the
                // configured order applies within each section.
                sortstr = " Section Desc , " + sortstr;
            }
            DataRow[] Section1Rows = CNN.menucattable.Select(filter, sortstr);

            int Section1Num = Section1Rows.Length;
            // More categories than slots means two slots are given up for the previous/next
            // category buttons. The last two radio buttons are disabled only when the category
            // grid has fewer rows than btRowNum.
            if (Section1Num > max)
            {
                if (CataRows < btRowNum)
                {
                    ((RadioButton)getControl("Ca" + (max - 1))[0]).Enabled = false;
                    ((RadioButton)getControl("Ca" + (max - 2))[0]).Enabled = false;
                }
                // From here on, max counts only the slots that show categories on each page.
                max -= 2;
                this.bnnecat.Visible = true;
                this.bnpvcat.Visible = true;
            }
            else
            {
                ((RadioButton)getControl("Ca" + (max - 1))[0]).Enabled = true;
                ((RadioButton)getControl("Ca" + (max - 2))[0]).Enabled = true;
                this.bnnecat.Visible = false;
                this.bnpvcat.Visible = false;
            }


            // Page slice of Section1Rows. Example: CataRows 3 and CataCols 4 give max 12; 15
            // categories reduce it to 10; page 2 gives LeftIndex 10 and RightIndex 19, clamped to
            // 14, so next is disabled because 14 equals the last index.
            int LeftIndex = (catpagenum - 1) * max;
            this.bnpvcat.Enabled = (catpagenum > 1);
            int RightIndex = catpagenum * max - 1;
            if (RightIndex > Section1Num - 1)
            {
                RightIndex = Section1Num - 1;
            }
            this.bnnecat.Enabled = (RightIndex < Section1Num - 1);
            // Slot counter that restarts at 0 on every page, so the first category of any page
            // lands in Ca0.
            int itm = 0;
            int MenuCataID = 0;

            //Add code for max number of constraint
            for (int i = LeftIndex; i <= RightIndex; i++)
            {
                DataRow Section1Row = Section1Rows[i];
                MenuCataID = Convert.ToInt32(Section1Row["MenuCatagoryID"]);
                string strdisplay;
                if (CNN.enLang)
                {
                    strdisplay = Section1Row["EnName"].ToString();
                    if (CNN.boolConfig("ShowShortWord"))
                        strdisplay = CNN.ShowShortStr(strdisplay);
                }
                else
                {
                    strdisplay = CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(Section1Row["CNCatagoryName"].ToString()) : Section1Row["CNCatagoryName"].ToString();
                    // With a third language, the name holds two parts split by
                    // ThirdLanguageSeparator: status 3 keeps the text after the separator
                    // position, and status 1 keeps the text before it.
                    if (CNN.Lang3 && CNN.LangStatus == 3)
                    {
                        int ii = strdisplay.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (ii != -1) strdisplay = strdisplay.Substring(ii + 1);
                    }
                    if (CNN.Lang3 && CNN.LangStatus == 1)
                    {
                        int ii = strdisplay.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (ii != -1) strdisplay = strdisplay.Substring(0, ii);
                    }
                }

                String tagstr = "";
                if (CNN.blnHasPrintSeq && CNN.blnPrintSeq)
                {
                    tagstr = Section1Row["printseq"].ToString();
                }

                // If a slot cannot be filled, the error is shown and itm is not advanced, so the
                // next category is written into the same slot.
                try
                {
                    setMyradioSet(MenuCataID.ToString(), strdisplay, tagstr, itm);
                    itm++;
                }

                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            } // for i 

            //need clear the display buttons
            for (int i = RightIndex + 1; i <= max - 1 + LeftIndex; i++)
            {
                // Blanks the slots left over after the last category on this page. In the example
                // above, i runs 15 to 19, which blanks slots 5 to 9.
                try
                {
                    setMyradioSet("", "", "", itm);
                    itm++;
                }
                catch
                {
                }
            }
            return 0;

        }

        /// <summary>
        /// Writes one category into slot "Ca"+curr: Tag holds the category id and Text the display
        /// name. A blank text detaches the CheckedChanged handler, so empty slots do not load
        /// dishes.
        /// </summary>
        public void setMyradioSet(string CataID, string text, String tagstring, int curr)
        {
            RadioButton mycheckbox = ((RadioButton)getControl("Ca" + curr.ToString().Trim())[0]);
            mycheckbox.Tag = CataID;
            mycheckbox.Text = text;
            if (text != "")
            {
                mycheckbox.CheckedChanged += Myradiobutton_CheckedChanged;
                // In MenuShowStyle 1, a category click also switches the view to the dish panel
                // through Myradiobutton_Clicked.
                if (CNN.intConfig("MenuShowStyle") == 1)
                {
                    mycheckbox.Click += Myradiobutton_Clicked;
                }
            }
            else
            {
                mycheckbox.CheckedChanged -= Myradiobutton_CheckedChanged;
            }
            // Slot 0 is checked and its handler is called directly, so the first category's dishes
            // appear as soon as the grid is filled. CataToSubMenu skips reloading when the id
            // equals isFirstTime, so a repeated call for the same category does not redraw the
            // dishes.
            if (curr == 0)
            {
                mycheckbox.Checked = true;
                Myradiobutton_CheckedChanged(mycheckbox, null);
            }
        }

        /// <summary>
        /// Used only in MenuShowStyle 1: swaps the category and section panels for the dish panel
        /// and hides the category paging buttons.
        /// </summary>
        private void Myradiobutton_Clicked(object sender, EventArgs e)
        {
            Control palMenu = ((Panel)this.Controls.Find("palMenu", true)[0]);
            palMenu.Visible = true;
            palCata.Visible = false;
            palSection.Visible = false;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                bnpvcat.Visible = false;
                bnnecat.Visible = false;
            }
        }

        /// <summary>
        /// Remembers the category button in CurrentCataRd before loading its dishes.
        /// </summary>
        private void Myradiobutton_CheckedChanged(object sender, EventArgs e)
        {
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            RadioButton but = (RadioButton)sender;
            CurrentCataRd = (RadioButton)sender;
            CataToSubMenu(but);
        }

        /// <summary>
        /// Loads dishes and quick specials for the category in the button's Tag. An empty Tag does
        /// nothing. An unchecked button only gets its normal colour back, and a checked one reloads
        /// only when its id differs from the last one loaded (isFirstTime).
        /// </summary>
        private void CataToSubMenu(RadioButton thisbutton)
        {
            string strCataID = "";
            try
            {
                // A Tag that is not a string makes this cast throw, and the catch treats it as an
                // empty Tag.
                strCataID = (string)thisbutton.Tag;
            }
            catch
            {
                strCataID = "";
            }

            if (strCataID.Trim() == "")
            {
                // Only the local value changes here; no dish or special grid is redrawn for a
                // blank slot.
                strCataID = "-1";
            }
            else
            {
                CurrentCataID = Convert.ToInt32(strCataID);
                newComboFlag = true;

                if (thisbutton.Checked == true)
                {
                    if (strCataID != isFirstTime)
                    {
                        roleback = false;
                        thisbutton.BackColor = catclickedcolor;
                        // A new category always starts both the dish grid and the quick-special
                        // grid on page 1.
                        menupagenum = 1;
                        QSpMenuPageNum = 1;
                        String sortstr = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq asc" : "submenuid asc ";

                        // Hidden, disabled and XXXSP-prefixed submenu rows are never listed as
                        // dishes. The filter is kept in menufilterstr so the dish paging handlers
                        // can run the same query again.
                        menufilterstr = "MenuCatagoryID=" + strCataID + " and hide=false and disabled=0 and (not(SubmenuID like 'XXXSP%'))";
                        // With ShowAllMenuOnOnePage, dishes of every category are listed,
                        // whichever category was clicked.
                        if (CNN.boolConfig("ShowAllMenuOnOnePage"))
                            menufilterstr = "MenuCatagoryID>0 and hide=false and disabled=0 and (not(SubmenuID like 'XXXSP%'))";

                        DataRow[] submenuarr = CNN.menudatatable.Select(menufilterstr, sortstr);

                        //turn catid as catogoryprintseq
                        try
                        {
                            currentCategoryPrintSeq = Convert.ToInt32(strCataID);
                        }
                        catch (Exception)
                        {
                            currentCategoryPrintSeq = 0;
                        }

                        DataRow thiscatdatarow;
                        try
                        {
                            // The category's own dish row count is used when it lies between 2 and
                            // btRowNum. Otherwise, or when the row or column is missing, MenuRows
                            // is used. Example: btRowNum 8 and submenurows 1 give MenuRows.
                            thiscatdatarow = CNN.menucattable.Rows.Find(strCataID);
                            subMenuRows = Convert.ToInt32(thiscatdatarow["submenurows"]);
                            if ((subMenuRows > btRowNum) | (subMenuRows < 2))
                            {
                                subMenuRows = MenuRows;
                            }
                        }
                        catch (Exception)
                        {
                            subMenuRows = MenuRows;
                        }


                        // Quick specials shared by all categories have menucatid 0. Sorting
                        // menucatid descending places this category's own specials before the
                        // shared ones.
                        String qsortstr = CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc";
                        DataRow[] quicktable = CNN.quicksptable.Select("menucatid=0 or menucatid=" + strCataID, qsortstr);


                        // In vertical style the quick specials get their own "Sp" buttons, rebuilt
                        // by QSpecialBt. Otherwise they fill the "bn" slots after the dish rows.
                        ClearSubMenu();
                        ShowSubMenu(submenuarr, menupagenum);
                        if (CNN.boolConfig("VerticalStyleMenu"))
                        {
                            QSpecialBt();
                            ShowQuickSpecial2(quicktable, QSpMenuPageNum);
                        }
                        else
                            ShowQuickSpecial(quicktable, QSpMenuPageNum);

                        // The category id is kept for btnSpPrevPage_Click's query, and isFirstTime
                        // stops the same category from reloading on the next check.
                        CurCatagotyMenuItemName = strCataID;
                        isFirstTime = strCataID;
                    }

                }
                else
                    thisbutton.BackColor = catbuncolor;
            }

        }

        /// <summary>
        /// Empties the dish slots and both kinds of quick-special slots. In vertical style the dish
        /// buttons are rebuilt by SubMenuBt before the "Sp" buttons are cleared.
        /// </summary>
        private void ClearSubMenu()
        {
            SubMenuBtClear();
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                SubMenuBt();
                QSpecialBtClear2();
            }
            QSpecialBtClear();
        }


        /// <summary>
        /// Fills "bn" slots 0 onward with one page of dishes on a grid of subMenuRows by MenuCols.
        /// The paging buttons start hidden and are shown again by Setmenucontrol only when the
        /// dishes overflow the grid.
        /// </summary>
        private void ShowSubMenu(DataRow[] myDataRows, int pagenum)
        {
            SubMenuBtClear();


            string name;
            string text = "";
            string PriceStr = "";
            int RowMax = subMenuRows;
            int ColMax = MenuCols;
            int max = RowMax * ColMax;


            //no submenu ,no listmenu

            plSubMenu.Visible = false;
            bnpvmenu.Visible = false;
            bnnemenu.Visible = false;


            int NumItems = myDataRows.Length;
            // Example: MenuCols 4 and subMenuRows 3 give 12 slots. Exactly 12 dishes fit with no
            // paging, while 13 dishes reduce max to 10, so page 1 shows indices 0 to 9.
            if (NumItems > max)
            {
                max -= 2;
            }

            int LeftIndex = (pagenum - 1) * max;
            int RightIndex = pagenum * max - 1;
            if (RightIndex > NumItems - 1)
                RightIndex = NumItems - 1;
            // This compares against the reduced max, so Setmenucontrol runs only when paging was
            // set up above.
            if (NumItems > max)
            {
                Setmenucontrol(pagenum, RightIndex, NumItems);
            }

            int itm = 0;
            //Add code for max number of constraint
            for (int i = LeftIndex; i <= RightIndex; i++)
            {
                DataRow myrow = myDataRows[i];
                name = myrow["subMenuID"].ToString();
                text = CNN.enLang ? myrow["enDishName"].ToString() : (CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(myrow["CnDishName"].ToString()) : myrow["CnDishName"].ToString());
                if (CNN.Lang3 && CNN.LangStatus == 3)
                {
                    int ii = text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (ii != -1) text = text.Substring(ii + 1);
                }
                if (CNN.Lang3 && CNN.LangStatus == 1)
                {
                    int ii = text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (ii != -1) text = text.Substring(0, ii);
                }

                if (CNN.boolConfig("ShowShortWord") && CNN.enLang)
                    text = CNN.ShowShortStr(text);

                string priceColumn = "";
                // A name ending in ":" plus one character has that suffix moved after the price.
                // Example: "Soup:A" with price1 3.5 becomes "Soup" plus two spaces, the price in
                // the "$0.00" pattern, then ":A". The suffix is moved only when the name is longer
                // than 3 characters.
                if (text.Length > 3 && text.Substring(text.Length - 2, 1) == ":")
                    priceColumn = text.Substring(text.Length - 2, 2);

                // A price of 0 or less shows no amount, only the two leading spaces.
                PriceStr = "  " + (Convert.ToDouble(myrow["price1"]) > 0 ? Globals.StringFormat(Convert.ToDouble(myrow["price1"]), "$0.00") : "");

                if (priceColumn.Length > 0)
                {
                    text = text.Substring(0, text.Length - 2);
                }

                setMybnSm(name, text.Trim() + PriceStr + priceColumn, itm, 1);
                itm++;
            }//submenu for

            // In MenuShowStyle 1 the last dish slot becomes a Main Menu button, even if a dish was
            // written there above.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                int bthi = subMenuRows * MenuCols - 1;
                Button thisbutton = ((Button)getControl("bn" + bthi)[0]);
                thisbutton.BringToFront();
                thisbutton.Text = CNN.funcLang("Main Menu");
                thisbutton.BackColor = Color.BurlyWood;
                // Dish handlers are detached and Click is re-added once, so only Main Menu runs.
                myButtonClear(thisbutton);
                thisbutton.Click -= MainMenu_clicked;
                thisbutton.Click += MainMenu_clicked;
            }
        }

        /// <summary>
        /// Puts quick specials in the "bn" slots below the dish rows: btRowNum - subMenuRows rows
        /// by MenuCols. Example: btRowNum 8, subMenuRows 5 and MenuCols 4 give 12 slots, starting
        /// at slot 20. With no specials it returns after hiding the paging buttons, leaving the
        /// slots as ClearSubMenu left them.
        /// </summary>
        private void ShowQuickSpecial(DataRow[] myDataRows, int pagenum)
        {
            QSpecialBtClear();
            int RowMax = btRowNum - subMenuRows;
            int ColMax = MenuCols;
            int max = RowMax * ColMax;

            int NumItems = myDataRows.Length;

            btnSpPrevPage.Visible = false;
            btnSpNextPage.Visible = false;
            if (NumItems == 0) return;

            if (NumItems > max)
            {
                max -= 2;
            }

            int LeftIndex = (pagenum - 1) * max;
            int RightIndex = pagenum * max - 1;
            if (RightIndex > NumItems - 1)
                RightIndex = NumItems - 1;

            // The first special slot comes right after the last dish slot.
            int itm = subMenuRows * MenuCols;
            //Add code for max number of constraint
            for (int i = LeftIndex; i <= RightIndex; i++)
            {
                DataRow myrow = myDataRows[i];
                int mybtid = Convert.ToInt32(myrow["ID"]);
                int specialid = Convert.ToInt32(myrow["specialid"]);
                int methodid = Convert.ToInt32(myrow["methodid"]);
                string sptxt = "", sptxt2 = "";
                // sptxt receives the special's name through ref, and sptxt2 receives the method
                // name. The button shows the method on the first line and the special on the
                // second.
                CNN.getspecialname(specialid, ref sptxt, CNN.enLang);
                sptxt2 = CNN.getSpecialMethod(methodid);
                if (CNN.boolConfig("ShowShortWord") && CNN.enLang)
                    sptxt = CNN.ShowShortStr(sptxt);
                string s = sptxt2 + Globals.CRLF + sptxt;
                // In OrderSpecial3thStyle only the special name is shown, because the method is
                // chosen later from the popup built by ShowSpModel.
                if (CNN.boolConfig("OrderSpecial3thStyle"))
                    s = sptxt;
                try
                {
                    setMybnSP(mybtid.ToString(), s, itm, 2);
                    itm++;
                }

                catch
                {
                }
            }//for i 

            //need clear the display buttons
            for (int i = itm; i < RowMax * ColMax; i++)
            {
                setMybnSP("", "", i, 4);
            }

            // Paging buttons go in the last two cells of the bottom row.
            if (NumItems > max)
            {
                Setspcontrol(pagenum, RightIndex, NumItems);
            }
        }

        /// <summary>
        /// Rebuilds the vertical-style "Sp" buttons in palQuickSp as a grid of btRowNum -
        /// subMenuRows rows, laid out row by row. It also sets the shared MenuCols field to 4,
        /// which the dish grid and paging positions read as well.
        /// </summary>
        private void QSpecialBt()
        {
            MenuCols = 4;
            btWidth = palQuickSp.Width / MenuCols;
            int RowMax = btRowNum - subMenuRows;
            palQuickSp.Height = btHeight * RowMax;
            // The old buttons are disposed in reverse order, because disposing a control removes
            // it from the collection and shifts the higher indices down.
            for (int c = palQuickSp.Controls.Count - 1; c >= 0; c--)
                palQuickSp.Controls[c].Dispose();
            palQuickSp.Controls.Clear();
            int left, top;
            for (int i = 0; i < RowMax * MenuCols; i++)
            {
                left = (i % MenuCols) * btWidth;
                // i / MenuCols is already integer division, so Floor changes nothing. Example:
                // with MenuCols 4, i = 5 gives column 1, row 1.
                top = Convert.ToInt32(Math.Floor((double)(i / MenuCols)) * btHeight);

                Button bt0 = new Button();
                bt0.BackColor = quickSpColor;
                Globals.SetMyButton(bt0, "Sp" + i, "",
                       left, top, btWidth, btHeight, 60 + i,
                       FlatStyle.Standard, specialFont);
                palQuickSp.Controls.Add(bt0);
            }
            btnSpPrevPage.Width = btWidth;
            btnSpPrevPage.Height = btHeight;
            btnSpNextPage.Width = btWidth;
            btnSpNextPage.Height = btHeight;
            btnSpPrevPage.Visible = false;
            btnSpNextPage.Visible = false;
        }

        /// <summary>
        /// Same paging as ShowQuickSpecial, but it writes into "Sp" slots starting at 0 and leaves
        /// slots after the last special as they are.
        /// </summary>
        private void ShowQuickSpecial2(DataRow[] myDataRows, int pagenum)
        {
            int RowMax = btRowNum - subMenuRows;
            int ColMax = MenuCols;
            int max = RowMax * ColMax;
            int NumItems = myDataRows.Length;

            btnSpPrevPage.Visible = false;
            btnSpNextPage.Visible = false;
            if (NumItems == 0) return;

            if (NumItems > max)
            {
                max -= 2;
            }

            int LeftIndex = (pagenum - 1) * max;
            int RightIndex = pagenum * max - 1;
            if (RightIndex > NumItems - 1)
                RightIndex = NumItems - 1;

            int itm = 0;
            //Add code for max number of constraint
            for (int i = LeftIndex; i <= RightIndex; i++)
            {
                DataRow myrow = myDataRows[i];
                int mybtid = Convert.ToInt32(myrow["ID"]);
                int specialid = Convert.ToInt32(myrow["specialid"]);
                int methodid = Convert.ToInt32(myrow["methodid"]);
                string sptxt = "", sptxt2 = "";
                CNN.getspecialname(specialid, ref sptxt, CNN.enLang);
                sptxt2 = CNN.getSpecialMethod(methodid);
                if (CNN.boolConfig("ShowShortWord") && CNN.enLang)
                    sptxt = CNN.ShowShortStr(sptxt);
                string s = sptxt2 + Globals.CRLF + sptxt;
                if (CNN.boolConfig("OrderSpecial3thStyle"))
                    s = sptxt;
                try
                {
                    setMybnSP2(mybtid.ToString(), s, itm, 2);
                    itm++;
                }
                catch { }
            }//for i 

            if (NumItems > max)
            {
                Setspcontrol(pagenum, RightIndex, NumItems);
            }
        }

        /// <summary>
        /// Places the dish previous/next buttons over the last two cells of the last dish row,
        /// relative to palMenu. In vertical style, previous sits above next in the last column
        /// instead. The third argument receives the dish count, so next is enabled while the last
        /// shown index is below the final index. Example: with 13 dishes, lindex 9 enables next and
        /// lindex 12 disables it.
        /// </summary>
        public void Setmenucontrol(int pagenum, int lindex, int totalpages)
        {
            Control palMenu = ((Panel)this.Controls.Find("palMenu", true)[0]);

            bnpvmenu.Left = palMenu.Left + btWidth * (MenuCols - 2);
            bnpvmenu.Top = palMenu.Top + btHeight * (subMenuRows - 1);
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                bnpvmenu.Left = palMenu.Left + btWidth * (MenuCols - 1);
                bnpvmenu.Top = palMenu.Top + btHeight * (subMenuRows - 2);
            }
            bnnemenu.Left = palMenu.Left + btWidth * (MenuCols - 1);
            bnnemenu.Top = palMenu.Top + btHeight * (subMenuRows - 1);

            //Set Enable state: true or false
            bnpvmenu.Enabled = pagenum > 1;
            bnnemenu.Enabled = lindex < totalpages - 1;


            // In MenuShowStyle 1, the dish paging buttons stay hidden while the category panel is
            // on screen.
            if (CNN.intConfig("MenuShowStyle") == 1 && palCata.Visible)
            {
                bnpvmenu.Visible = false;
                bnnemenu.Visible = false;
            }
            else
            {
                bnpvmenu.Visible = true;
                bnnemenu.Visible = true;
            }
        }

        /// <summary>
        /// Places the quick-special paging buttons over the last two cells of the bottom row
        /// (btRowNum - 1) and always shows them. Enabled states follow the same rule as
        /// Setmenucontrol.
        /// </summary>
        public void Setspcontrol(int pagenum, int lindex, int totalpages)
        {
            Control palMenu = ((Panel)this.Controls.Find("palMenu", true)[0]);

            btnSpPrevPage.Left = palMenu.Left + btWidth * (MenuCols - 2);
            btnSpPrevPage.Top = palMenu.Top + btHeight * (btRowNum - 1);
            btnSpNextPage.Left = palMenu.Left + btWidth * (MenuCols - 1);
            btnSpNextPage.Top = palMenu.Top + btHeight * (btRowNum - 1);
            //Set Enable state: true or false
            btnSpPrevPage.Enabled = pagenum > 1;
            btnSpNextPage.Enabled = lindex < totalpages - 1;
            btnSpPrevPage.Visible = true;
            btnSpNextPage.Visible = true;
        }

        //type==1,submenu,type==2:special
        public void setMybnSm(string name, string text, int myindex, int type)
        {

            // Cuts the executable path at its last separator to get the folder that holds the
            // images subfolder.
            int BackPos = Application.ExecutablePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            string imagepath = Application.ExecutablePath.Substring(0, BackPos) + "\\images\\";

            Button mybn = (Button)getControl("bn" + myindex)[0];

            if (text.Trim().Length > 0)
            {
                //set background image
                if ((type == 1) && (myCheckBox2.FillShapeType == 1))
                {
                    mybn.TextAlign = ContentAlignment.MiddleRight;
                    mybn.ImageAlign = ContentAlignment.MiddleLeft;
                    mybn.Image = null;

                    Image image1 = null;
                    try
                    {
                        image1 = Image.FromFile(imagepath + name + ".JPG");
                    }
                    catch
                    {
                        try
                        {
                            image1 = Image.FromFile(imagepath + name + ".JPG");
                        }
                        catch
                        {
                            try
                            {
                                image1 = Image.FromFile(imagepath + name + ".BMP");
                            }
                            catch
                            {
                            }//last defualt image
                        }//second image
                    }//first image

                    if (image1 != null)
                    {
                        // An image wider than the button is high is scaled into a height-by-height
                        // square at the left of a button-sized bitmap. Example: a 200×150 image on
                        // a 120×60 button is drawn into the 60×60 top-left square.
                        if (image1.Width > mybn.Height)
                        {
                            Bitmap Newbit = new Bitmap(mybn.Width, mybn.Height);
                            Graphics g = Graphics.FromImage(Newbit);
                            g.DrawImage(image1, new Rectangle(0, 0, mybn.Height, mybn.Height),
                                          new Rectangle(0, 0, image1.Width, image1.Height), GraphicsUnit.Pixel);
                            g.Dispose();
                            mybn.Image = Newbit;
                        }
                        else
                        {
                            mybn.Image = image1;
                        }
                    }
                }
            }



            SETmybut1(mybn, name, text, type);
            // When the slot written is the last dish cell, the Main Menu label and handler replace
            // the dish handler in MenuShowStyle 1. The handler is removed before it is added, so
            // one MainMenu_clicked stays attached however often the slot is redrawn.
            if (CNN.intConfig("MenuShowStyle") == 1 && myindex == (subMenuRows*MenuCols-1))
            {
                mybn.Text = CNN.funcLang("Main Menu");
                mybn.BackColor = Color.BurlyWood;
                myButtonClear(mybn);
                mybn.Click -= MainMenu_clicked;
                mybn.Click += MainMenu_clicked;
            }
        }

        private void MainMenu_clicked(object sender, EventArgs e)
        {
            NewShow();
        }

        //type==2:special
        public void setMybnSP(string name, string text, int myindex, int type)
        {
            Button mybn = (Button)getControl("bn" + myindex)[0];
            mybn.Tag = name;
            SETmybut1(mybn, name, text, type);
        }

        //type==2:special
        public void setMybnSP2(string name, string text, int myindex, int type)
        {
            Button mybn = (Button)getControl("Sp" + myindex)[0];
            mybn.Tag = name;
            SETmybut1(mybn, name, text, type);
        }

        //type==1:dishbutton,type==2:csbutton
        //if type==3 submenu button
        public void SETmybut1(Button mubtton, string name, string text, int type)
        {
            Color mcolor = Color.PaleTurquoise;
            Color mscolor = Color.Lavender;
            // Both click handlers are detached first, so a reused button ends up with only the
            // handler for its new type. Type 0 sets text only; 3 and 4 set a colour with no
            // handler, and 4 is used for blank special slots.
            myButtonClear(mubtton);

            mubtton.Tag = name;
            mubtton.Text = text;
            mubtton.Enabled = true;

            switch (type)
            {
                case 0:
                    break;
                case 1:
                    mubtton.BackColor = mcolor;
                    mubtton.Click += Mybuton_click;
                    // ishot and isDishColor take the text by ref, and the text they return is
                    // written back to the button. Hot dishes turn Tomato. Otherwise any colour id
                    // other than 8 picks an "r,g,b" entry from DishColorArr: "255,200,0" becomes
                    // Color.FromArgb(255,200,0). An entry without exactly three parts keeps
                    // PaleTurquoise.
                    if (CNN.ishot(ref text) == 1)
                    {
                        mubtton.BackColor = Color.Tomato;
                        mubtton.Text = text;
                    }
                    else
                    {
                        int colorid = CNN.isDishColor(ref text);
                        if (colorid != 8)
                        {
                            string[] colorstr = CNN.DishColorArr[colorid].Split(",".ToCharArray());
                            if (colorstr.Length == 3)
                            {
                                mubtton.BackColor = Color.FromArgb(Convert.ToInt32(colorstr[0]), Convert.ToInt32(colorstr[1]), Convert.ToInt32(colorstr[2]));
                            }
                            mubtton.Text = text;
                        }
                    }

                    // Combo separator entries are marked Tomato whatever colour was chosen above.
                    if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), name.ToUpper()))
                    {
                        mubtton.BackColor = Color.Tomato;
                    }

                    break;
                case 2:
                    mubtton.BackColor = mscolor;
                    mubtton.Click += MyQuickSPbuton_click;
                    break;
                case 3:
                    mubtton.BackColor = mcolor;
                    break;
                case 4:
                    mubtton.BackColor = mscolor;
                    break;
            }
        }

        /// <summary>
        /// Removing a handler that was never attached has no effect, so this can run on any button.
        /// Each -= removes one subscription.
        /// </summary>
        public void myButtonClear(Button mybutton)
        {
            mybutton.Click -= Mybuton_click;
            mybutton.Click -= MyQuickSPbuton_click;
        }

        private void MyQuickSPbuton_click(object sender, EventArgs e)
        {
            // Blank special slots have an empty Tag and do nothing. The Tag is the quickspecial
            // row ID used with Rows.Find below.
            string strid = ((Button)sender).Tag.ToString().Trim();
            if (strid.Length == 0) return;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            // Specials apply only to the dishes returned by GetDishIndexID; with none, the click
            // is ignored.
            ArrayList indexids = GetDishIndexID(false);
            if (indexids.Count > 0)
            {
                int mybtid = Convert.ToInt32(strid);

                DataRow myrow = CNN.quicksptable.Rows.Find(mybtid);
                int methodid = Convert.ToInt32(myrow["methodid"]);
                int specialid = Convert.ToInt32(myrow["specialid"]);
                if (CNN.boolConfig("OrderSpecial3thStyle"))
                {
                    // OrderSpecial3thStyle opens a two-column popup near the cursor to choose the
                    // method. Example: palShow.Width 800 and btWidth 100 give a 240-wide popup; a
                    // cursor 700 into palShow would overflow (940 > 800), so the popup Left
                    // becomes 560. The vertical limit uses five button heights.
                    plSubMenu.Width = 2 * btWidth + 40;

                    int maxs = CNN.intConfig("PopupSubmenuNum");
                    if (maxs < 4) maxs = 4;

                    Point cursorPos = this.PointToClient(Cursor.Position);
                    if (cursorPos.X + (btWidth * 2 + 40) - palShow.Left > palShow.Width)
                    {
                        plSubMenu.Left = palShow.Width - (btWidth * 2 + 40);
                    }
                    else
                    {
                        plSubMenu.Left = cursorPos.X - palShow.Left;
                    }

                    if (cursorPos.Y + btHeight * 5 - palShow.Top > palShow.Height)
                    {
                        plSubMenu.Top = palShow.Height - btHeight * 5;
                    }
                    else
                    {
                        plSubMenu.Top = cursorPos.Y - palShow.Top;
                    }


                    plSubMenu.Visible = true;
                    plSubMenu.BringToFront();

                    ShowSpModel(specialid);
                }
                else if (addsptodishs(indexids, specialid, methodid, SpecialDetailTable))
                {
                    double totalfee = 0;
                    foreach (int dishindex in indexids)
                    {
                        RecaculateFee(dishindex, ref totalfee);
                    }
                    ShowList();
                }
            }
        }


        /// <summary>
        /// Builds one button per row of spMethodTB in plSubMenu, two per row, loading the table
        /// first when it is empty. Each button's Tag is the special id and its name is "SpMode"
        /// plus the method id. Example: 5 methods give 3 rows with Cancel in the right cell of row
        /// 3; 4 methods also give 3 rows, leaving Cancel alone on the last row.
        /// </summary>
        private void ShowSpModel(int spid)
        {
            if (CNN.spMethodTB.Rows.Count == 0)
                MainLibLite.loadspMethodTB();
            DataRow[] sparr = CNN.spMethodTB.Select();
            string strid;
            string text = "";
            int left, top;
            int maxh = sparr.Length;
            int rows = (maxh + 1) / 2;
            if (maxh % 2 == 0) rows = rows + 1;
            int height = rows * 2;

            plSubMenu.Height = btHeight * (rows);

            plSubMenu.Controls.Clear();
            for (int i = 0; i < maxh; i++)
            {
                int a = i;
                left = (a % 2) * (btWidth + 20);
                top = Convert.ToInt32(Math.Floor(Convert.ToDouble(a / 2)) * btHeight);

                DataRow myrow = sparr[i];
                strid = myrow["MethodID"].ToString();
                text = CNN.enLang ? myrow["enName"].ToString() : (CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(myrow["CnName"].ToString()) : myrow["CnName"].ToString());
                if (CNN.Lang3 && CNN.LangStatus == 3)
                {
                    int ii = text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (ii != -1) text = text.Substring(ii + 1);
                }
                if (CNN.Lang3 && CNN.LangStatus == 1)
                {
                    int ii = text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (ii != -1) text = text.Substring(0, ii);
                }
                Button bt0 = new Button();
                bt0.Tag = spid;
                bt0.BackColor = Color.Aquamarine;
                Globals.SetMyButton(bt0, "SpMode" + strid, text,
                       left, top, btWidth + 20, btHeight, i,
                       FlatStyle.Popup, menuFont);
                plSubMenu.Controls.Add(bt0);
                bt0.Click += SpMode_click;
            }
            string cancelText = CNN.funcLang("Cancel");
            Button CloseSpMethod = new Button();
            Globals.SetMyButton(CloseSpMethod, "btnSubMenuClose", cancelText,
                   btWidth + 20, btHeight * (rows - 1), btWidth + 20, btHeight, 3,
                   FlatStyle.Popup, menuFont);
            CloseSpMethod.BackColor = Color.Aquamarine;
            plSubMenu.Controls.Add(CloseSpMethod);
            CloseSpMethod.Click += btnSubMenuClose_Click;

        }

        /// <summary>
        /// The method id comes from the button name: "SpMode3" gives 3. The special id comes from
        /// the Tag set in ShowSpModel.
        /// </summary>
        private void SpMode_click(object sender, EventArgs e)
        {
            EditSuatu = true;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            string str = ((Button)sender).Name.Replace("SpMode", "");
            MyQuickSPbuton3th(Convert.ToInt32(((Button)sender).Tag), Convert.ToInt32(str));
        }

        /// <summary>
        /// Applies the chosen special and method to the selected dishes, then closes the popup
        /// whether or not anything was applied.
        /// </summary>
        private void MyQuickSPbuton3th(int spid, int mid)
        {
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            ArrayList indexids = GetDishIndexID(false);
            if (indexids.Count > 0)
            {
                if (addsptodishs(indexids, spid, mid, SpecialDetailTable))
                {
                    double totalfee = 0;
                    foreach (int dishindex in indexids)
                    {
                        RecaculateFee(dishindex, ref totalfee);
                    }
                    ShowList();
                }
            }
            plSubMenu.Visible = false;
        }

        /// <summary>
        /// Methods 1 to 6 take their price from columns p1 to p6 of the special's row; other
        /// methods cost 0. A negative price asks for the amount in frmNumInput, and cancelling
        /// returns false before any dish is changed. Example: method 2 with p2 = 1.5 adds 1.5 per
        /// item to every selected dish.
        /// </summary>
        public bool addsptodishs(ArrayList dishindexlist, int specialid, int methodid, DataTable spdtable)
        {
            DataRow myspecialdatarow = CNN.specialdatatable.Rows.Find(specialid);
            double subfee = 0;
            if ((methodid > 0) && (methodid < 7))
            {
                subfee = Convert.ToDouble(myspecialdatarow["p" + methodid]);
                if (subfee < 0)
                {
                    frmNumInput frmnuminput = new frmNumInput();
                    frmnuminput.ShowDialog();
                    if (!frmnuminput.status)
                    {
                        frmnuminput.Dispose();
                        return false;
                    }
                    else
                        subfee = double.Parse(frmnuminput.value);
                }
            }
            foreach (int dishindex in dishindexlist)
            {
                // The same subfee is applied to every selected dish, and moreSpShow runs for each
                // dish after its special is written.
                addsptodish(dishindex, specialid, methodid, spdtable, subfee);
                //check for more sp flag
                moreSpShow(dishindex);
            }
            return true;
        }

        /// <summary>
        /// SpecialDetailTable is keyed by dish index plus special id, so a dish holds at most one
        /// row per special. Method 0 removes an existing row and adds nothing when there is none.
        /// The same method again raises the item count, as in 1 to 2, which doubles its fee. A
        /// different method replaces the method and subfee and keeps the count.
        /// </summary>
        private void addsptodish(int dishindex, int specialid, int methodid,
                                DataTable spdtable, double subfee)
        {
            //search for exit sp
            DataRow thisspdemand = spdtable.Rows.Find(new object[] { dishindex, specialid });
            //not exist
            if (thisspdemand == null)
            {
                if (methodid != 0)
                {
                    DataRow mytmpnewrow = spdtable.NewRow();
                    mytmpnewrow["oid"] = OrderID;
                    mytmpnewrow["DishIDindex"] = dishindex;
                    mytmpnewrow["specialid"] = specialid;
                    mytmpnewrow["methodid"] = methodid;
                    mytmpnewrow["subfee"] = subfee;
                    mytmpnewrow["item"] = 1;
                    spdtable.Rows.Add(mytmpnewrow);
                }
            }
            else //exit
            {
                //delete if methodid==0
                if (methodid == 0)
                    thisspdemand.Delete();
                else
                {
                    if (methodid == Convert.ToInt32(thisspdemand["methodid"]))
                    {
                        int counter = Convert.ToInt32(thisspdemand["item"]) + 1;
                        thisspdemand["item"] = counter;
                    }
                    else
                    {
                        thisspdemand["oid"] = OrderID;
                        thisspdemand["DishIDindex"] = dishindex;
                        thisspdemand["specialid"] = specialid;
                        thisspdemand["methodid"] = methodid;
                        thisspdemand["subfee"] = subfee;
                    }
                }
            }
        }

        //we need recaluate the sums for special
        private void RecaculateFee(int dishindex, ref double fee)
        {
            // Sums subfee × item over the dish's special rows and writes the total into the order
            // row's fee. Example: 1.5 × 2 plus 0.5 × 1 gives 3.5. DataTable.Select leaves out
            // deleted rows, so a special removed with method 0 no longer counts. The ref argument
            // is set to this dish's sum, not added to it.
            DataRow[] orderrow = OrderDetailDataTable.Select("indexs=" + dishindex);
            DataRow[] spdemand = SpecialDetailTable.Select("DishIDindex=" + dishindex);

            double sum = 0;
            for (int i = 0; i <= spdemand.Length - 1; i++)
            {
                sum = sum + Convert.ToDouble(spdemand[i]["subfee"]) * Convert.ToInt32(spdemand[i]["item"]);
            }
            orderrow[0]["fee"] = sum;
            fee = sum;
        }

        /// <summary>
        /// For each dish with quantity above 1, one unit is taken off and saved, and the row
        /// returned by CNN.splitorder is saved with true. Example: quantity 3 leaves 2 on the
        /// original row. Dishes with quantity 1 or less are left as they are.
        /// </summary>
        private void SplitDish(ArrayList arraylistindex)
        {
            foreach (int iid in arraylistindex)
            {
                DataRow thisdish;
                thisdish = OrderDetailDataTable.Rows.Find(iid);
                double mydishcount = Convert.ToDouble(thisdish["quantity"]);
                if (mydishcount > 1)
                {
                    thisdish["quantity"] = mydishcount - 1;
                    SaveDataRowToDB(thisdish, false);
                    SaveDataRowToDB(CNN.splitorder(thisdish, iid, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), true);
                }
            }
        }

        /// <summary>
        /// Runs the filter stored by CataToSubMenu again and redraws one page back. The page number
        /// is only changed here; the range is kept valid by Setmenucontrol's Enabled states.
        /// </summary>
        private void bnpvmenu_Click(object sender, EventArgs e)
        {
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            menupagenum--;

            string sortstr = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq asc" : "submenuid asc";

            DataRow[] Section1Rows = CNN.menudatatable.Select(menufilterstr, sortstr);
            ShowSubMenu(Section1Rows, menupagenum);
        }

        /// <summary>
        /// Same as bnpvmenu_Click, one page forward.
        /// </summary>
        private void bnnemenu_Click(object sender, EventArgs e)
        {
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            menupagenum++;
            string sortstr = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq asc" : "submenuid asc";

            DataRow[] Section1Rows = CNN.menudatatable.Select(menufilterstr, sortstr);
            ShowSubMenu(Section1Rows, menupagenum);
        }

        /// <summary>
        /// Runs the quick-special query for the category kept in CurCatagotyMenuItemName again,
        /// with the sort CataToSubMenu uses, and redraws the previous page in whichever layout is
        /// configured.
        /// </summary>
        private void btnSpPrevPage_Click(object sender, EventArgs e)
        {
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            QSpMenuPageNum--;
            String sortstr = CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc";
            DataRow[] quicktable = CNN.quicksptable.Select("menucatid=0 or menucatid=" + CurCatagotyMenuItemName, sortstr);
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                ShowQuickSpecial2(quicktable, QSpMenuPageNum);
            }
            else
                ShowQuickSpecial(quicktable, QSpMenuPageNum);
        }

    }


}
