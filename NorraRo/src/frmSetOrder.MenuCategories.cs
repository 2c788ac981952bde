/*
 * Builds the order screen's menu area and the text lines for a dish's specials. ShowSection fills
 * the section buttons and clicks a default one. rdA_CheckedChanged_1 and SetSection then call
 * ShowMenuCategory, which pages categories into the Ca buttons through setMyradioSet. Checking the
 * first category runs Myradiobutton_CheckedChanged and CataToSubMenu, which fill the dish buttons
 * and then the quick-special buttons or the separate quick-special panel. Shared fields link these
 * steps: isFirstTime (last loaded category), the page numbers, PrevSectionRd, CurrentCataID and
 * newComboFlag. BtLang_Click runs the whole chain again in the other language.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using ThoughtWorks.QRCode.Codec;


namespace NorraRo
{
    public partial class frmSetOrder : Form
    {
        /// <summary>
        /// Counts the special detail rows linked to one ordered dish by DishIDindex; a dish with no
        /// specials gives 0.
        /// </summary>
        private int getSPNum(int dishindexid)
        {
            DataRow[] dr = SpecialDetailTable.Select("DishIDindex=" + dishindexid, "addid");
            return dr.Length;

        }
        /// <summary>
        /// Builds the special text and main line for one dish at the width of the name, quantity
        /// and price columns, and returns a line count for the dish. The count starts at the number
        /// of specials, may be changed through ref by CNN.showMenuSecondLine, gains one when the
        /// main line wraps and the dish has specials, and is capped at 22.
        /// </summary>
        private int getSPLine(int dishindexid, DataRowView orow)
        {
            string dishname = "";
            string dishid;
            dishid = orow["DishID"].ToString();
            CNN.getDishName(dishid, ref dishname);
            double qty = Convert.ToDouble(orow["quantity"]);
            string dishdesc = CNN.get_DishDesc(dishid);
            // The price text is the dish price and the fee, each formatted by Common.Globals.rdm
            // and trimmed, joined with "+".
            string priceqty = Common.Globals.rdm(Convert.ToDouble(orow["dishprice"])).Trim() + "+" + Common.Globals.rdm(Convert.ToDouble(orow["fee"])).Trim();
            string scprice = "";
            // Uses the same filter as getSPNum, sorted by addid, so the specials keep that order
            // in the line.
            DataRow[] dr = SpecialDetailTable.Select("DishIDindex=" + dishindexid, "addid");
            string LineofSp = "";
            for (int i = 0; i < dr.Length; i++)
            {
                int specialid = Convert.ToInt32(dr[i]["specialid"]);
                string spfullname = "";
                CNN.getspecialname(specialid, ref spfullname, CNN.enLang);
                int methodid = Convert.ToInt32(dr[i]["methodid"]);
                string specname = "", speclist = "";
                int splen = CNN.getSpecialMethod(methodid).Trim().Length;
                string subfee = "";
                // A sub-fee is shown only when it is above 0.01, so zero fees add no text; when
                // shown it follows the special name with no space.
                if (Convert.ToDouble(dr[i]["subfee"]) > 0.01)
                {
                    subfee = Common.Globals.rdm(Convert.ToDouble(dr[i]["subfee"])).Trim();
                }
                // An item count of 1 gives "method name"; any other count is written as a
                // multiplier. Example: method "Add", name "Egg", item 2 and fee 0.5 append " Add
                // 2X Egg" followed by rdm's text for 0.5.
                if (Convert.ToInt32(dr[i]["item"]) == 1)
                {
                    specname = CNN.getSpecialMethod(methodid).Trim() + " " + spfullname.Trim() + subfee;
                    LineofSp = LineofSp + " " + CNN.getSpecialMethod(methodid).Trim() + " " + spfullname.Trim() + subfee;
                }
                else
                {
                    speclist = CNN.getSpecialMethod(methodid).Trim() + " " + Convert.ToString(dr[i]["item"]) + "X " + spfullname.Trim() + subfee;
                    LineofSp = LineofSp + " " + CNN.getSpecialMethod(methodid).Trim() + " " + Convert.ToString(dr[i]["item"]) + "X " + spfullname.Trim() + subfee;
                }
            }


            // The SpecialTextForOrder setting is the prefix; LineofSp already starts with a space
            // from the loop.
            string spstr1 = CNN.config("SpecialTextForOrder") + LineofSp;

            int CurrentDish = dr.Length;
            string spstr = CNN.showMenuSecondLine(spstr1, OrderMenuFont, ref CurrentDish, iButtonWidth + WidthQty + WidthPrice);

            // The main line is the quantity padded by rdstr to 5 and trimmed, then the
            // description, "x ", the price text and the dish name. A CRLF in showMenuLine's result
            // means the line wrapped.
            string strLine1 = CNN.showMenuLine(Common.Globals.rdstr(qty.ToString(), 5).Trim() + dishdesc.Trim() + "x " + priceqty + " " + dishname.Trim() + " " + scprice.Trim(), OrderMenuFont, iButtonWidth + WidthQty + WidthPrice);
            int multiline = 0;
            if (strLine1.IndexOf(Common.Globals.CRLF) != -1) multiline = 1;
            // A wrap adds a line only for dishes with specials. Example: 2 specials, left at 2 by
            // showMenuSecondLine, plus a wrapped main line gives 3.
            if (multiline > 0 && dr.Length > 0)
            {
                CurrentDish = CurrentDish + 1;
            }

            if (CurrentDish > 22)
            {
                CurrentDish = 22;
            }

            return CurrentDish;
        }

        /// <summary>
        /// Pads the order list with empty rows from the shared LocateY down to PnListbk's height.
        /// Each row holds a BK, a Qty and a Price button named with the running index current.
        /// LocateY must already sit below the last real row. It grows by iButtonHeight per row, and
        /// if it is already at the bottom no rows are added.
        /// </summary>
        private void addBlankButtons(int current)
        {
            while (LocateY < PnListbk.Height)
            {

                System.Windows.Forms.Button bk = new System.Windows.Forms.Button();
                {
                    bk.BackColor = color2;
                    // The row's buttons share LocateY at x 1, iButtonWidth and
                    // iButtonWidth+WidthQty. The values 2000, 3000 and 4000 plus the index give
                    // each column its own range for that SetMyButton argument while the index
                    // stays under 1000.
                    Common.Globals.SetMyButton(bk, "BK" + current.ToString(), "\r\n", 1, LocateY, iButtonWidth, iButtonHeight, 2000 + current, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                    bk.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                }
                System.Windows.Forms.Button bkq = new System.Windows.Forms.Button();
                {
                    bkq.BackColor = color2;
                    Common.Globals.SetMyButton(bkq, "Qty" + current.ToString(), "", iButtonWidth, LocateY, WidthQty, iButtonHeight, 3000 + current, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                    bkq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                }

                System.Windows.Forms.Button bkp = new System.Windows.Forms.Button();
                {
                    bkp.BackColor = color2;
                    Common.Globals.SetMyButton(bkp, "Price" + current.ToString(), "", iButtonWidth + WidthQty, LocateY, WidthPrice, iButtonHeight, 4000 + current, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                    bkp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                }

                current += 1;
                LocateY += iButtonHeight;
                // MenuListStyle 1 stretches BK over all three columns and adds only BK. Style 0
                // adds all three buttons. Any other value adds only BK at its normal width. The
                // setting is read again for each row.
                if (CNN.intConfig("MenuListStyle") == 1)
                {
                    bk.Width = iButtonWidth + WidthQty + WidthPrice;
                }
                Pnlist.Controls.Add(bk);
                if (CNN.intConfig("MenuListStyle") == 0)
                {
                    Pnlist.Controls.Add(bkq);
                    Pnlist.Controls.Add(bkp);
                }
            }
        }
        /// <summary>
        /// Switches the language, redraws, then restores the selected category and newComboFlag.
        /// The redraw runs ShowSection, which returns to the default section and its first
        /// category. CataToSubMenu may set newComboFlag along the way, so the saved value is
        /// written back last.
        /// </summary>
        private void BtLang_Click(object sender, EventArgs e)
        {
            palChange.Visible = false;
            int currcata = CurrentCataID;
            bool blnNewCombo = newComboFlag;
            string currcataname = "";
            // The selected category's button is found by matching its Tag to CurrentCataID. Its
            // name is kept because the redraw rewrites Tags and texts but not the button names.
            foreach (Control MyRd in palCata.Controls)
            {
                if (MyRd.Tag.ToString().Trim() == CurrentCataID.ToString()) { currcataname = MyRd.Name; }
            }

            // In three-language mode turn3Lang steps the language state; otherwise enLang flips.
            if (CNN.Lang3)
            {
                CNN.turn3Lang();
            }
            else
            {
                CNN.enLang = !CNN.enLang;
            }
            ButtonLangue();
            ShowList();
            ShowSection();
            // The special editor is redrawn only while it is visible, using its current filter and
            // page numbers.
            if (plSpecialEdit.Visible)
            {
                showspecial(filter, SpMenuPageNum);
                showspecialcat(SpCatPageNum);
                loadMethod();
            }
            // Checks the button with the remembered name again, which runs category loading for
            // whatever category that button now holds. Nothing is restored if no category was
            // selected.
            if (currcata > 0 && currcataname.Length > 0)
            {
                RadioButton CD = (RadioButton)getControl(currcataname)[0];
                CD.Checked = true;
            }
            newComboFlag = blnNewCombo;
        }
        private int GetSectionIdForOrderType(int OdType)
        {
            // Looks up the section in SectionIdForOrderType, a comma list of "orderType|sectionId"
            // pairs; the first match wins. Example: "1|2,3|4" gives 4 for type 3 and 1 for type 2,
            // and an empty setting gives 1. A non-numeric order-type part throws when reached, and
            // so does a matching entry with no section part.
            if (!(CNN.config("SectionIdForOrderType").Length > 0)) return 1;
            string[] strorderTypeForSection = CNN.config("SectionIdForOrderType").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strorderTypeForSection.Length; i++)
            {
                string[] spPoint = strorderTypeForSection[i].Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (OdType == System.Convert.ToInt32(spPoint[0]))
                {
                    return System.Convert.ToInt32(spPoint[1]);
                }
            }
            return 1;

        }
        /// <summary>
        /// Rebuilds the section buttons from CNN.roomdatatable and selects a default section, which
        /// then loads its categories and its first category's dishes.
        /// </summary>
        private void ShowSection()
        {

            // Clearing isFirstTime lets the next category selection reload even if it is the same
            // category as before.
            isFirstTime = "";
            SectionRDClear();
            string langfield = CNN.enLang ? "enname" : "CnName";
            int sectionNumber = CNN.roomdatatable.Rows.Count;
            // At most CNN.maxSection sections are shown; sectionNum keeps that count.
            if (sectionNumber > CNN.maxSection) sectionNumber = CNN.maxSection;
            sectionNum = sectionNumber;
            int maxRoomid = -1;
            for (int i = 0; i < sectionNumber; i++)
            {
                string btname = "Section" + i.ToString().Trim();
                Control[] rd = getControl(btname);
                if (rd.Length > 0)
                {
                    string bttext = CNN.roomdatatable.Rows[i][langfield].ToString();
                    // A name that is blank in the current language falls back to enname.
                    if (bttext.Trim() == "") bttext = CNN.roomdatatable.Rows[i]["enname"].ToString();
                    // In three-language mode a name has two parts joined by
                    // ThirdLanguageSeparator. LangStatus 3 shows the part after it and LangStatus
                    // 1 the part before it. Example: "X~Y" with "~" shows "Y" or "X". Only one
                    // character is skipped after the separator's position, and other statuses keep
                    // the whole text.
                    if (CNN.Lang3 && CNN.LangStatus == 3)
                    {
                        int apos = bttext.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (!(apos == -1)) bttext = bttext.Substring(apos + 1);
                    }
                    if (CNN.Lang3 && CNN.LangStatus == 1)
                    {
                        int apos = bttext.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (!(apos == -1)) bttext = bttext.Substring(0, apos);
                    }


                    ShowSectionBt(i, bttext, CNN.roomdatatable.Rows[i]["roomid"].ToString());
                    // maxRoomid is the largest roomid shown, used below to reject a default
                    // section beyond it.
                    if (maxRoomid < Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])) maxRoomid = Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]);

                }
            }
            // Category rows are the button rows left after the section rows; CataRD lays out the
            // category buttons from this value.
            CataRows = btRowNum - sectionRows;
            CataRD();
            // Order of precedence for the default section: order types 1 and 4 take the eat-in
            // constant and all others the carry-out one. DefaultSectionID above 0 overrides that,
            // and a SectionIdForOrderType setting overrides both. The result falls back to 1 when
            // there is at most one section or it exceeds maxRoomid.
            int defaultsection = (OrderType == 1 | OrderType == 4) ? GlobalConstants.intSectionIdforEatin : GlobalConstants.intSectionIdforCarryout;
            if (CNN.intConfig("DefaultSectionID") > 0) defaultsection = CNN.intConfig("DefaultSectionID");
            if (CNN.config("SectionIdForOrderType").Length > 0) defaultsection = GetSectionIdForOrderType(OrderType);
            if (!(sectionNumber > 1)) defaultsection = 1;
            if (defaultsection > maxRoomid) defaultsection = 1;

            if (!(sectionRows < 1))
            {
                // The section number is used as a button position: 3 clicks Section2, and that
                // button's Tag decides which room loads. Only 1 to 6 are handled; other values
                // select nothing.
                switch (defaultsection)
                {
                    case 1: rdA_CheckedChanged_1(getControl("Section0")[0], null); break;
                    case 2: rdA_CheckedChanged_1(getControl("Section1")[0], null); break;
                    case 3: rdA_CheckedChanged_1(getControl("Section2")[0], null); break;
                    case 4: rdA_CheckedChanged_1(getControl("Section3")[0], null); break;
                    case 5: rdA_CheckedChanged_1(getControl("Section4")[0], null); break;
                    case 6: rdA_CheckedChanged_1(getControl("Section5")[0], null); break;
                }
            }
            else
            {
                // With no section row, section 1 loads directly and no button is highlighted.
                SetSection(1);
            }
        }

        /// <summary>
        /// 设置section的button;
        /// </summary>
        /// <param name="num">Section的按扭的索引</param>
        /// <param name="buttontext">Section的按扭的文字</param>
        /// <param name="roomid">Section的按扭的ID</param>
        public void ShowSectionBt(int num, String buttontext, String roomid)
        {
            Control[] c;
            String btname = "Section" + num.ToString().Trim();
            // Searches nested controls; if no such button exists nothing is set. The roomid is
            // stored as a string Tag and parsed later by rdA_CheckedChanged_1.
            c = this.Controls.Find(btname, true);
            if (c.Length > 0)
            {
                ((RadioButton)c[0]).Tag = roomid;
                SetSectionBT((RadioButton)c[0], buttontext);
            }
        }
        /// <summary>
        /// 把Section的Radio转为Button样式并绑定Button的列表项单击事件
        /// </summary>
        /// <param name="rd">要改变样式的单选钮的名称</param>
        /// <param name="buttontext">按扭显示的文字</param>

        public void SetSectionBT(RadioButton rd, string buttontext)
        {
            rd.BackColor = sectionBgcolor;
            rd.ForeColor = sectioncolor;
            rd.Font = sectionFont;
            rd.Text = buttontext;
            rd.Click += new System.EventHandler(this.rdA_CheckedChanged_1);

        }

        /// <summary>
        /// 绑定click事件
        /// </summary>
        /// <param name="sender">按扭对象</param>
        /// <param name="e">参数</param>
        private void rdA_CheckedChanged_1(object sender, EventArgs e)
        {
            // Selecting a section hides the list editor. It also hides the special editor unless
            // SpecialPanlNotAutoHide is set, and turns multi-select off unless MenuMultiSelect is
            // set. Category selection does the same.
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            // A button with no text and an empty Tag is ignored, but a blank button with a Tag
            // still goes on. The Tag must parse as an int or int.Parse throws.
            if (((RadioButton)sender).Text == "")
            {
                if (((RadioButton)sender).Tag.ToString().Trim() == "") return;

            }
            int rd = int.Parse(((RadioButton)sender).Tag.ToString());

            // Highlighting applies only when section rows exist. The previous PrevSectionRd goes
            // back to the background colour and standard style, and the sender takes the current
            // colour and flat style and becomes PrevSectionRd.
            if (!(sectionRows < 1))
            {

                if (PrevSectionRd == null)
                {
                    PrevSectionRd = (RadioButton)sender;
                    ((RadioButton)sender).BackColor = sectionCurrentColor;
                    ((RadioButton)sender).FlatStyle = FlatStyle.Flat;

                }
                else
                {

                    PrevSectionRd.BackColor = sectionBgcolor;
                    PrevSectionRd.FlatStyle = FlatStyle.Standard;
                    ((RadioButton)sender).BackColor = sectionCurrentColor;
                    PrevSectionRd = (RadioButton)sender;
                    ((RadioButton)sender).FlatStyle = FlatStyle.Flat;
                }



            }
            // Clearing isFirstTime and the dish area first makes the new section's first category
            // load even if its id equals the last one loaded.
            isFirstTime = "";
            ClearSubMenu();
            SetSection(rd);
        }
        /// <summary>
        /// 设置绑定的section
        /// </summary>
        /// <param name="section">区号ID</param>
        ///
        private void SetSection(int section)
        {
            // Category paging restarts at page 1 for every section.
            catpagenum = 1;
            sectionid = section;
            ShowMenuCategory(sectionid);
        }

        /// <summary>
        /// 根据窗体控件名得到控件数组
        /// </summary>
        /// <param name="controlname">窗体上控件的名称</param>
        /// <returns></returns>
        private Control[] getControl(string controlname)
        {
            // Returns an empty array when no control matches; callers that take [0] directly need
            // the control to exist.
            Control[] c;
            c = this.Controls.Find(controlname, true);
            return c;
        }
        /// <summary>
        /// 加载菜类目
        /// </summary>
        /// <param name="Section">区号ID</param>
        /// <returns></returns>
        private int ShowMenuCategory(int Section)
        {
            // Lays out one page of categories for the section in the Ca buttons. Returns 0, or -1
            // when the section is below 1 or there are no category buttons. isAnyCombo comes from
            // the room's AnyCombo column and falls back to false if the row is missing or the
            // value can't be read.
            if (Section < 1)
            {
                isAnyCombo = false;
                return -1;
            }
            else
            {

                DataRow dr0 = CNN.roomdatatable.Rows.Find(Section);
                try
                {
                    isAnyCombo = CNN.GetBoolean(dr0["AnyCombo"]);
                }
                catch
                {
                    isAnyCombo = false;
                }

                if (palCata.Controls.Count == 0) return -1;
                int CataPageSize = CataRows * CataCols;

                // Categories sort by showseq only when both blnShowSeq and blnHasShowSeq are set;
                // otherwise they sort by id.
                string sortStr = CNN.blnShowSeq && CNN.blnHasShowSeq ? "showseq" : "MenuCatagoryID";

                string CataStr = "section= " + Section + " and disabled=0";
                int weekday = Convert.ToInt32(System.DateTime.Today.DayOfWeek);
                // An AnyCombo section lists enabled categories from every section, except those
                // with NoShowInAnyCombo set or whose NotShowWeekDays text contains today's weekday
                // digit (Sunday 0 to Saturday 6). They are grouped by section in descending order,
                // or ascending with SectionAnyComboShowSeqBySectionID.
                if (isAnyCombo)
                {
                    CataStr = " disabled=0 and MenuCatagoryID >0 and NoShowInAnyCombo = 0 and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + weekday.ToString().Trim() + "%') ";
                    sortStr = " Section Desc , " + sortStr;
                    if (CNN.boolConfig("SectionAnyComboShowSeqBySectionID")) sortStr = " Section Asc , " + sortStr;
                }


                DataRow[] myDataRows = CNN.menucattable.Select(CataStr, sortStr);

                int myDataRowsLength = myDataRows.Length;
                int iCurrent = 0;
                // When the categories exceed the page, two slots are kept for the arrows. Example:
                // 3 by 4 gives 12 slots; 20 categories show 10 per page, so page 2 covers rows 10
                // to 19 and disables next.
                if (myDataRowsLength > CataPageSize)
                {
                    CataPageSize -= 2;
                }

                int BegCurrent = (catpagenum - 1) * CataPageSize;
                if (catpagenum > 1) bnpvcat.Enabled = true;
                else bnpvcat.Enabled = false;


                int EndCurrent = catpagenum * CataPageSize - 1;
                if (EndCurrent > myDataRowsLength - 1)
                {
                    EndCurrent = myDataRowsLength - 1;
                }
                if (EndCurrent < myDataRowsLength - 1) bnnecat.Enabled = true;
                else bnnecat.Enabled = false;
                string myDataRowsValue;
                string myDataRowsText;
                string tagstring;
                DataRow dr;
                iCurrent = 0;
                // Slots start at 0 on every page. A failing setMyradioSet is skipped without
                // advancing iCurrent, so the next category takes that slot.
                for (int i = BegCurrent; i <= EndCurrent; i++)
                {
                    dr = myDataRows[i];
                    myDataRowsValue = Convert.ToInt32(dr["MenuCatagoryID"]).ToString();
                    // English names may be shortened by ShowShortStr. The other names may be
                    // converted by TurnSampleCH and then split on the third-language separator, as
                    // in ShowSection.
                    if (CNN.enLang)
                    {
                        myDataRowsText = dr["EnName"].ToString();
                        if (CNN.boolConfig("ShowShortWord")) myDataRowsText = CNN.ShowShortStr(myDataRowsText);
                    }
                    else
                    {
                        myDataRowsText = CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(dr["CNCatagoryName"].ToString()) : dr["CNCatagoryName"].ToString();
                        if (CNN.Lang3 && CNN.LangStatus == 3)
                        {
                            int apos = myDataRowsText.IndexOf(CNN.config("ThirdLanguageSeparator"));
                            if (!(apos == -1)) myDataRowsText = myDataRowsText.Substring(apos + 1);
                        }
                        if (CNN.Lang3 && CNN.LangStatus == 1)
                        {
                            int apos = myDataRowsText.IndexOf(CNN.config("ThirdLanguageSeparator"));
                            if (!(apos == -1)) myDataRowsText = myDataRowsText.Substring(0, apos);
                        }

                    }
                    tagstring = "";
                    // tagstring holds printseq only when both print-sequence flags are set.
                    if (CNN.blnHasPrintSeq && CNN.blnPrintSeq)
                    {
                        tagstring = dr["printseq"].ToString();
                    }
                    try
                    {
                        setMyradioSet(myDataRowsValue, myDataRowsText, tagstring, iCurrent);
                        iCurrent += 1;
                    }
                    catch
                    {
                    };
                }
                // Blanks the rest of the page's slots. Example: 15 categories at 10 per page fill
                // slots 0 to 4 on page 2 and blank 5 to 9, leaving 10 and 11 for the arrows.
                for (int i = EndCurrent + 1; i <= CataPageSize - 1 + BegCurrent; i++)
                {
                    try
                    {
                        setMyradioSet("", "", "", iCurrent);
                        iCurrent += 1;
                    }
                    catch
                    {
                    };
                }
                // The arrow handlers are detached before being set again, so repeated loads don't
                // stack them.
                if (myDataRowsLength > CataPageSize)
                {
                    ClearCataControl();
                    SetCataControl(myDataRowsLength);
                }
                return 0;
            }
        }
        /// <summary>
        /// 去掉按扭的下翻功能,只进最后一页
        /// </summary>

        public void ClearCataControl()
        {
            // Removing a handler that isn't attached does nothing, and a new EventHandler for the
            // same method and instance equals an attached one, so this detaches any earlier arrow
            // subscription. Both slots must exist.
            int CataPageSize = CataRows * CataCols;
            RadioButton rd = (RadioButton)getControl("Ca" + (CataPageSize - 1).ToString())[0];
            rd.ForeColor = Color.FromArgb(0, 0, 0);
            rd.Click -= new System.EventHandler(this.bnnecat_Click);
            RadioButton rdp = (RadioButton)getControl("Ca" + (CataPageSize - 2).ToString())[0];
            rdp.ForeColor = Color.FromArgb(0, 0, 0);
            rdp.Click -= new System.EventHandler(this.bnpvcat_Click);
        }
        /// <summary>
        /// 对最后两个按扭设置为类目的翻页按扭
        /// </summary>

        public void SetCataControl(int totalpages)
        {
            int CataPageSize = CataRows * CataCols;
            // Turns the last two category slots into next and previous arrows; BringToFront keeps
            // each one above other controls in the same place.
            RadioButton bn = (RadioButton)getControl("Ca" + (CataPageSize - 1).ToString())[0];
            bn.BringToFront();
            bn.Text = "=>";
            // The count passed in is the number of categories; each page shows the button count
            // less the two arrows.
            if (catpagenum * (CataPageSize - 2) < totalpages)
            {
                // Example: 12 slots and 20 categories. On page 1, 10 < 20, so next is bright and
                // clickable. On page 2, 20 < 20 is false, so next is pale and grey and gets no
                // handler.
                bn.BackColor = Color.FromArgb(128, 255, 128);
                bn.ForeColor = Color.FromArgb(0, 0, 0);
                bn.Click += new System.EventHandler(this.bnnecat_Click);
            }
            else
            {
                bn.BackColor = Color.FromArgb(190, 255, 190);
                bn.ForeColor = Color.FromArgb(128, 128, 128);
            }
            RadioButton bnp = (RadioButton)getControl("Ca" + (CataPageSize - 2).ToString())[0];
            bnp.BringToFront();
            bnp.Text = "<=";
            // Previous is active only after page 1.
            if (catpagenum > 1)
            {
                bnp.BackColor = Color.FromArgb(128, 255, 128);
                bnp.ForeColor = Color.FromArgb(0, 0, 0);
                bnp.Click += new System.EventHandler(this.bnpvcat_Click);
            }
            else
            {
                bnp.BackColor = Color.FromArgb(190, 255, 190);
                bnp.ForeColor = Color.FromArgb(128, 128, 128);
            }

        }


        /// <summary>
        /// 绑定类目按扭
        /// </summary>
        /// <param name="CataID">类目ID</param>
        /// <param name="text">按扭文字</param>
        /// <param name="curr">按扭名称标识</param>
        public void setMyradioSet(string CataID, string text, string tagstring, int curr)
        {
            // Fills slot Ca{curr}, which must exist. The Tag holds the category id as text, empty
            // for a blank slot, and CataToSubMenu reads it later.
            RadioButton rd = (RadioButton)getControl("Ca" + curr.ToString())[0];
            rd.Tag = CataID;
            rd.Text = text;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                rd.BackColor = CNN.getCataColor(CataID);
            }
            else
                if (CNN.config("MenuCatagoryColor").Length > 0)
            {
                rd.BackColor = CNN.getCataColor2(CataID);
            }


            // A named category subscribes to CheckedChanged, and in MenuShowStyle 1 to Click as
            // well. A blank slot unsubscribes CheckedChanged, so checking it does nothing.
            if (text != "")
            {
                rd.BackColor = catbuncolor;
                rd.ForeColor = Color.FromArgb(0, 0, 0);
                rd.CheckedChanged += new System.EventHandler(this.Myradiobutton_CheckedChanged);
                if (CNN.intConfig("MenuShowStyle") == 1)
                {
                    rd.Click += new System.EventHandler(this.Myradiobutton_Clicked);
                }
            }
            else
            {
                rd.CheckedChanged -= new System.EventHandler(this.Myradiobutton_CheckedChanged);
                rd.BackColor = catbuncolor;
            }
            // Slot 0 is checked and its handler is then called directly. If the slot was already
            // checked, setting Checked raises no event, so the direct call makes sure dishes load.
            // If the event did fire, the second call finds catid equal to isFirstTime and skips
            // the reload.
            if (curr == 0)
            {
                rd.Checked = true;
                Myradiobutton_CheckedChanged(rd, null);

            }


        }
        private void Myradiobutton_Clicked(object sender, EventArgs e)
        {
            // In MenuShowStyle 1 a category click swaps the category and section panels for
            // palMenu and hides the category arrows. A control named palMenu must exist.
            Control[] c = this.Controls.Find("palMenu", true);
            Control palmenu = (Panel)c[0];
            palmenu.Visible = true;
            palCata.Visible = false;
            palSection.Visible = false;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                bnpvcat.Visible = false;
                bnnecat.Visible = false;
            }


        }

        /// <summary>
        /// 绑定类目按扭的单击事件;
        /// </summary>
        /// <param name="sender">按扭对象</param>
        /// <param name="e">参数</param>

        private void Myradiobutton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being checked and for the one being unchecked.
            // CataToSubMenu tells the two apart by Checked, and CurrentCataRd is set in either
            // case.
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            RadioButton ca = (RadioButton)sender;
            CurrentCataRd = (RadioButton)sender;
            CataToSubMenu(ca);


        }
        /// <summary>
        /// 把类目转化为子菜单的过程
        /// </summary>
        /// <param name="thisbutton">点击的按扭对象</param>

        private void CataToSubMenu(RadioButton thisbutton)
        {
            // A Tag that isn't a string makes the cast throw and is treated as empty. An empty id
            // becomes "-1" and nothing more happens.
            string catid = "";
            try
            {
                object sendertag = thisbutton.Tag;
                catid = (string)sendertag;
            }
            catch
            {
                catid = "";

            }

            if (catid.Trim() == "")
            {
                catid = "-1";
            }
            else
            {
                // The id must parse as an int. newComboFlag becomes true once a category other
                // than the one holding sessionCurrentComboDishID is shown, and it is never cleared
                // here.
                CurrentCataID = Convert.ToInt32(catid);
                if (!(newComboFlag))
                {
                    if (!(CNN.getmenucatid(sessionCurrentComboDishID) == CurrentCataID)) newComboFlag = true;
                }


                if (((RadioButton)thisbutton).Checked)
                {

                    // isFirstTime holds the last loaded category, so a repeated event for the same
                    // category doesn't reload it or reset its page.
                    if (catid != isFirstTime)
                    {
                        roleback = false;
                        thisbutton.BackColor = catclickedcolor;
                        menupagenum = 1;
                        QSpMenuPageNum = 1;
                        string sortStr = CNN.blnShowSeq && CNN.blnHasShowSeq ? "showseq asc" : "submenuid asc ";
                        // Hidden and disabled dishes and submenu ids starting with XXXSP are left
                        // out. ShowAllMenuOnOnePage lists dishes from every category instead of
                        // this one.
                        menufilterstr = "MenuCatagoryID=" + catid + " and hide=false and disabled=0 and (not(SubmenuID like 'XXXSP%'))";
                        if (CNN.boolConfig("ShowAllMenuOnOnePage")) menufilterstr = "MenuCatagoryID>0 and hide=false and disabled=0 and (not(SubmenuID like 'XXXSP%'))";
                        DataRow[] myDataRows = CNN.menudatatableNoSp.Select(menufilterstr, sortStr);
                        try
                        {
                            currentCategoryPrintSeq = Convert.ToInt32(catid);
                        }
                        catch (Exception)
                        {
                            currentCategoryPrintSeq = 0;
                        }

                        DataRow dr;
                        try
                        {
                            dr = CNN.menucattable.Rows.Find(catid);
                            // Dish rows come from the category's submenurows when it is between 2
                            // and btRowNum. An out-of-range or unreadable value, or a missing
                            // category row, uses MenuRows.
                            subMenuRows = Convert.ToInt32(dr["submenurows"]);
                            if (subMenuRows > btRowNum | subMenuRows < 2)
                            {
                                subMenuRows = MenuRows;
                            }

                        }
                        catch (Exception)
                        {
                            subMenuRows = MenuRows;
                        }
                        // Quick specials include the shared rows (menucatid 0) and the category's
                        // own rows. Sorting menucatid descending puts the category's rows first
                        // when its id is positive.
                        string sortStr1 = CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc";
                        DataRow[] myDataRows1 = CNN.quicksptable.Select("menucatid=0 or menucatid=" + catid, sortStr1);
                        ClearSubMenu();
                        ShowSubMenu(myDataRows, menupagenum);
                        // Quick specials appear only when the dish rows leave at least one row
                        // free; VerticalStyleMenu uses its own quick-special buttons.
                        if (subMenuRows < btRowNum)
                        {
                            if (CNN.boolConfig("VerticalStyleMenu"))
                            {
                                QSpecialBt();
                                ShowQuickSpecial2(myDataRows1, QSpMenuPageNum);
                            }
                            else
                            {
                                ShowQuickSpecial(myDataRows1, QSpMenuPageNum);
                            }

                        }
                        CurCatagotyMenuItemName = catid;
                        isFirstTime = catid;
                    }
                }
                else
                {
                    // An unchecked category gets its colour back: the category colour in style 1,
                    // the MenuCatagoryColor colour when that is set, and otherwise catbuncolor.
                    if (CNN.intConfig("MenuShowStyle") == 1)
                    {
                        thisbutton.BackColor = CNN.getCataColor(catid);
                    }
                    else
                        if (CNN.config("MenuCatagoryColor").Length > 0)
                    {
                        thisbutton.BackColor = CNN.getCataColor2(catid);
                    }
                    else
                    {
                        thisbutton.BackColor = catbuncolor;
                    }
                }
            }


        }

        private void ClearSubMenu()
        {
            // Clears the dish and quick-special areas. With VerticalStyleMenu, SubMenuBt recreates
            // the dish buttons and the second quick-special set is cleared too.
            Clearmenucontrol();
            SubMenuBtClear();
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                SubMenuBt();
                QSpecialBtClear2();
            }
            QSpecialBtClear();
        }
        /// <summary>
        /// 加载子菜单
        /// </summary>
        /// <param name="myDataRows">子菜单datarow</param>
        /// <param name="pagenum">子菜单的页码</param>

        private void ShowSubMenu(DataRow[] myDataRows, int pagenum)
        {

            // Pages dishes the same way as categories over subMenuRows by MenuCols slots. Example:
            // 4 by 5 gives 20 slots; 45 dishes show 18 per page, and page 3 covers rows 36 to 44.
            // Slots past the last dish keep what SubMenuBtClear left.
            SubMenuBtClear();
            string myDataRowsValue;
            string myDataRowsText = "";
            int rows = subMenuRows;
            int cols = MenuCols;
            int pagesize = rows * cols;
            int totalrecord = myDataRows.Length;
            if (totalrecord > pagesize)
            {
                pagesize -= 2;
            }

            int BegCurrent = (pagenum - 1) * pagesize;
            int EndCurrent = pagenum * pagesize - 1;
            if (EndCurrent > totalrecord - 1)
            {
                EndCurrent = totalrecord - 1;
            }
            int iCurrent = 0;


            for (int i = BegCurrent; i <= EndCurrent; i++)
            {
                DataRow dr = myDataRows[i];
                myDataRowsValue = dr["subMenuID"].ToString();
                myDataRowsText = CNN.enLang ? dr["enDishName"].ToString() : CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(dr["CnDishName"].ToString()) : dr["CnDishName"].ToString();
                if (CNN.Lang3 && CNN.LangStatus == 3)
                {
                    int apos = myDataRowsText.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (!(apos == -1)) myDataRowsText = myDataRowsText.Substring(apos + 1);
                }
                if (CNN.Lang3 && CNN.LangStatus == 1)
                {
                    int apos = myDataRowsText.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (!(apos == -1)) myDataRowsText = myDataRowsText.Substring(0, apos);
                }
                // Short words apply to English names only, after the third-language split.
                if (CNN.boolConfig("ShowShortWord") && CNN.enLang) myDataRowsText = CNN.ShowShortStr(myDataRowsText);
                setMybnSm(myDataRowsValue, myDataRowsText.Trim(), iCurrent, 1);
                iCurrent += 1;

            }
            // Setmenucontrol receives the page, the last shown row index and the total.
            if (totalrecord > pagesize)
            {
                Clearmenucontrol();
                Setmenucontrol(pagenum, EndCurrent, totalrecord);
            }
            // In MenuShowStyle 1 the last dish button becomes a "Main Menu" button; its other
            // handlers are removed first, so a click runs Main Menu once.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                // The Main Menu button is the last dish slot, subMenuRows*MenuCols-1.
                int bnIndex = subMenuRows * MenuCols - 1;
                Button bn = (Button)getControl("bn" + bnIndex.ToString())[0];
                bn.BringToFront();
                bn.Text = CNN.funcLang("Main Menu");
                bn.BackColor = Color.BurlyWood;
                myButtonClear(bn);
                bn.Click -= new System.EventHandler(this.MainMenu_clicked);
                bn.Click += new System.EventHandler(this.MainMenu_clicked);
            }
        }

        public void setMybnNext(string name, string text, int myindex, int type)
        {
            // Applies SETmybut1 to the dish slot bn{myindex}, which must exist.
            Button bn = (Button)getControl("bn" + myindex.ToString())[0];
            SETmybut1(bn, name, text, type);

        }

        /// <summary>
        /// 加载快餐
        /// </summary>
        /// <param name="myDataRows"></param>
        /// <param name="pagenum"></param>
        private void ShowQuickSpecial(DataRow[] myDataRows, int pagenum)
        {
            // Quick specials use the rows below the dishes and are numbered on from the dish slots
            // at subMenuRows*MenuCols. QuickSpecialAlonePlnel moves them to a separate panel
            // instead, and with no rows the cleared area stays empty.
            QSpecialBtClear();
            if (CNN.boolConfig("QuickSpecialAlonePlnel"))
            {
                QuickSpecialAlone(myDataRows);
                return;
            }
            int rows = btRowNum - subMenuRows;
            int cols = MenuCols;
            int pagesize = rows * cols;
            int totalrecord = myDataRows.Length;
            if (totalrecord == 0)
            {
                return;
            };
            if (totalrecord > pagesize)
            {
                pagesize -= 2;
            }

            int BegCurrent = (pagenum - 1) * pagesize;
            int EndCurrent = pagenum * pagesize - 1;
            if (EndCurrent > totalrecord - 1)
            {
                EndCurrent = totalrecord - 1;
            }
            int iCurrent = subMenuRows * MenuCols;

            for (int i = BegCurrent; i <= EndCurrent; i++)
            {
                DataRow dr = myDataRows[i];
                // The button name is the row's ID; the specialid column picks the name text and
                // methodid picks the method text.
                int specialid = System.Convert.ToInt32(dr["ID"]);
                int pos = System.Convert.ToInt32(dr["specialid"]);
                int methodid = System.Convert.ToInt32(dr["methodid"]);
                string spname = "";
                CNN.getspecialname(pos, ref spname, CNN.enLang);
                string methodname = CNN.getSpecialMethod(methodid);
                if (CNN.boolConfig("ShowShortWord") && CNN.enLang) spname = CNN.ShowShortStr(spname);

                string BtText = methodname + Common.Globals.CRLF + spname;
                // Method and name go on two lines unless the button is shorter than three font
                // sizes plus 10. Example: a font size of 12 gives 46, so a 40-pixel button uses
                // one line. OrderSpecial3thStyle shows the name only.
                if (btHeight < CNN.MenuFontShowSize * 3 + 10)
                {
                    BtText = methodname + " " + spname;
                }
                if (CNN.boolConfig("OrderSpecial3thStyle")) BtText = spname;
                try
                {
                    setMybnSP(specialid.ToString(), BtText.Trim(), iCurrent, 2);
                    iCurrent += 1;
                }
                catch
                {
                };

            }
            // Slots after the last quick special get type 4 with an empty name and text.
            for (int i = iCurrent; i < rows * cols; i++)
            {
                setMybnSP("", "", i, 4);

            }
            // Unlike Setmenucontrol, Setspcontrol receives the page size rather than the last
            // index.
            if (totalrecord > pagesize)
            {
                Clearspcontrol();
                Setspcontrol(pagenum, pagesize, totalrecord);
            }

        }

        private void QuickSpecialAlone(DataRow[] myDataRows)
        {
            // Places palQuickSp2 under the dish rows, as wide as palMenu and reaching its bottom.
            // The old children are disposed from the end because disposing a control removes it
            // from its parent's collection.
            palQuickSp2.Visible = true;
            palQuickSp2.Left = palMenu.Left;
            palQuickSp2.Top = subMenuRows * btHeight;
            palQuickSp2.Width = palMenu.Width;
            palQuickSp2.Height = palMenu.Height - palQuickSp2.Top;
            for (int n = palQuickSp2.Controls.Count - 1; n >= 0; n--) palQuickSp2.Controls[n].Dispose();
            palQuickSp2.Controls.Clear();
            // The grid has MenuCols+2 columns, buttons 70% of btHeight tall, and one button height
            // kept at the bottom for the method row. Example: panel height 300 and btHeight 50
            // give height 35 and 265/35 = 7 rows.
            int wCols = MenuCols + 2;
            int width = palQuickSp2.Width / wCols;
            int height = Convert.ToInt32(btHeight * 0.7);
            int hRows = Convert.ToInt32((palQuickSp2.Height - height) / height);
            int myDataRowsLength = myDataRows.Length;
            // With too many entries, the row count becomes the count divided by the columns,
            // rounded up, and the height shrinks to fit. Example: 6 columns and 50 entries give 9
            // rows of 265/9 = 29.
            if (hRows * wCols < myDataRowsLength)
            {
                int reminder = myDataRowsLength % wCols;
                hRows = Convert.ToInt32(myDataRowsLength / wCols);
                if (reminder > 0)
                {
                    hRows += 1;
                }
                height = Convert.ToInt32((palQuickSp2.Height - height) / hRows);
            }
            int left, top;
            int begintop = 0;
            int QuSpID = 0, Spid = 0, Spmethod = 0;
            string Spname = "";
            string QSpText = "";
            for (int i = 0; i < hRows * wCols; i++)
            {
                // The column is i mod wCols; the row is i / wCols by integer division.
                left = (i % wCols) * width;
                top = Convert.ToInt32(Math.Floor(Convert.ToDouble(i / wCols)) * height) + begintop;
                Button bn = new System.Windows.Forms.Button();
                bn.BackColor = quickSpColor;
                if (i < myDataRowsLength)
                {
                    DataRow dr = myDataRows[i];
                    QuSpID = System.Convert.ToInt32(dr["ID"]);
                    Spid = System.Convert.ToInt32(dr["specialid"]);
                    Spmethod = System.Convert.ToInt32(dr["methodid"]);
                    Spname = "";
                    CNN.getspecialname(Spid, ref Spname, CNN.enLang);
                    string SpMethodstr = CNN.getSpecialMethod(Spmethod);
                    if (CNN.boolConfig("ShowShortWord") && CNN.enLang) Spname = CNN.ShowShortStr(Spname);
                    QSpText = SpMethodstr + " " + Spname;
                }
                else
                {
                    QSpText = "";
                    QuSpID = 0;
                }

                // QuickSpBackColorBySpcat colours a cell from CNN.defColor at the special's
                // category index plus one, wrapping values above 8 to 0.
                if (CNN.boolConfig("QuickSpBackColorBySpcat"))
                {
                    int icat = CNN.GetSpecatID(Spid) + 1;
                    if (icat > 8) icat = 0;
                    bn.BackColor = CNN.defColor[icat];
                }
                Common.Globals.SetMyButton(bn, "qSp" + i.ToString(), QSpText, left, top, width, height, 30 + i, FlatStyle.Standard, qSpFont);

                // Only filled cells get the quick-special ID as Tag and the click handler.
                if (QSpText.Length > 0)
                {
                    bn.Tag = QuSpID;
                    bn.Click += new System.EventHandler(this.MyQuickSPbuton_click);
                }
                palQuickSp2.Controls.Add(bn);

            }
            // The method row has 7 columns across the bottom and 8 buttons tagged 1 to 8, with
            // text from specialMethod or specialMethodCN at the same index. The eighth button
            // wraps to a row below and is hidden.
            begintop = palQuickSp2.Height - height;
            width = palQuickSp2.Width / 7;
            for (int i = 0; i < 8; i++)
            {
                left = (i % 7) * width;
                top = Convert.ToInt32(Math.Floor(Convert.ToDouble(i / 7)) * height) + begintop;
                Button bn = new System.Windows.Forms.Button();
                QSpText = CNN.enLang ? CNN.specialMethod[i + 1] : CNN.specialMethodCN[i + 1];
                Common.Globals.SetMyButton(bn, "mSp" + i.ToString(), QSpText, left, top, width - 2, height, 30 + i, FlatStyle.Standard, qSpFont);
                bn.Tag = i + 1;
                bn.BackColor = Color.FromArgb(50, 50, 64);
                bn.ForeColor = Color.White;
                bn.Click += new System.EventHandler(this.mSPbuton_click);
                palQuickSp2.Controls.Add(bn);
                if (i == 7) bn.Visible = false;
            }
        }
        private void mSPbuton_click(object sender, EventArgs e)
        {
            // Resets the colour of the previously chosen method's button, stores the clicked Tag
            // in method, and highlights the clicked button. method must be between 1 and 8 for
            // mSp{method-1} to exist.
            Button bnmethod = (Button)getControl("mSp" + (method - 1))[0];
            bnmethod.BackColor = Color.FromArgb(50, 50, 64);
            method = Convert.ToInt32(((Button)sender).Tag.ToString().Trim());
            ((Button)sender).BackColor = Color.Blue;
        }
    }
}
