/*
 * Builds the order screen's category, dish and quick-special button grids, pages through each when
 * rows exceed the slots, and applies a chosen special to order lines. ShowMenuCategory fills the
 * "Ca" radio buttons through setMyradioSet, and checking slot 0 runs CataToSubMenu, which filters
 * the dish and quick-special tables and hands the rows to ShowSubMenu and ShowQuickSpecial or
 * ShowQuickSpecial2. Those fill "bn" or "Sp" buttons through SETmybut1, which picks colours and
 * attaches the click handlers. Dishes take "bn" slots 0 to subMenuRows*MenuCols-1, and
 * non-vertical quick specials take the "bn" slots after them. A quick-special click either opens a
 * method popup (ShowSpModel) or goes straight to addsptodishs, then RecaculateFee and ShowList.
 * The paging handlers rely on state kept by CataToSubMenu: menupagenum, QSpMenuPageNum,
 * menufilterstr, CurCatagotyMenuItemName, subMenuRows and isFirstTime.
 */
using System.Runtime.CompilerServices;
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using NorraRo.PosControl;
using MapPoint;

namespace NorraRo
{
	public partial class frmCustOrder : System.Windows.Forms.Form
	{
		//分类大类的按钮不够用时.得进来看看
		private int ShowMenuCategory(int Section)
		{
			// A section below 1 turns combo mode off and returns -1 without touching any button.
			if (Section < 1)
            {
                isAnyCombo = false;
				return - 1;
			}
			// A missing room row only fails at the indexer inside the try, and then combo mode
			// falls back to false.
			DataRow roomrow = CNN.roomdatatable.Rows.Find(Section);
			try
            {
				isAnyCombo = CNN.GetBoolean(roomrow["AnyCombo"]);
			}
            catch
            {
                isAnyCombo = false;
            }

			// With no category buttons built there is nothing to fill, so -1 is returned.
			if (palCata.Controls.Count == 0)
			{
				return - 1;
			}

			//分类界面整体内容规模
			int allcont = CataRows * CataCols;

			// Categories sort by showseq only when that option is on and the column exists;
			// otherwise they sort by category id.
			string shorttype = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq" : "MenuCatagoryID";

			// Normal mode lists only the enabled categories of this section.
			string filterstr = "section= " + Section + " and disabled=0";

			//如果允许组合菜
			if (isAnyCombo)
			{
				DayOfWeek weekday = DateTime.Today.DayOfWeek;

				string disabledstr = " disabled=0";
				// Combo mode drops the section test, so it shows positive-id, enabled categories
				// of every section not flagged NoShowInAnyCombo. A category is hidden when
				// NotShowWeekDays contains today's DayOfWeek number (Sunday 0 to Saturday 6) as a
				// substring; for example "135" hides Monday, Wednesday and Friday.
				filterstr = disabledstr + " and MenuCatagoryID >0 and NoShowInAnyCombo = 0 " + " and (NotShowWeekDays is null or " + " NotShowWeekDays Not" + " Like '%" + Convert.ToInt32(weekday).ToString().Trim() + "%') ";

				// In combo mode, sections sort descending first and the normal order applies
				// within each section.
				shorttype = " Section Desc , " + shorttype;
			}

			DataRow[] DataRows = CNN.menucattable.Select(filterstr, shorttype);

			int MyRowNum = DataRows.Length;

			if (MyRowNum > allcont)
			{
				//分类最拥挤时,最后行,即[最后一行][偶数排]固定为转页按钮用
				//分类中的前一页按钮

				if (CataRows < btRowNum)
				{
					((RadioButton) getControl("Ca" + (allcont - 1).ToString())[0]).Enabled = false;
					((RadioButton) getControl("Ca" + (allcont - 2).ToString())[0]).Enabled = false;
				}
				// On overflow two slots per page go to the prev/next buttons. For example, 4 rows
				// by 5 columns is 20 slots, so 25 categories give 18 per page.
				allcont -= 2;
				bnnecat.Visible = true;
				bnpvcat.Visible = true;
			}
			else
			{
				((RadioButton) getControl("Ca" + (allcont - 1).ToString())[0]).Enabled = true;
				((RadioButton) getControl("Ca" + (allcont - 2).ToString())[0]).Enabled = true;
				// When everything fits, the paging buttons are hidden and the last two slots are
				// enabled again.
				bnnecat.Visible = false;
				bnpvcat.Visible = false;
			}

			// Page p starts at row (p-1)*allcont, so page 2 with 18 per page starts at row 18.
			int firstnum = (catpagenum - 1) * allcont;
			bnpvcat.Enabled = catpagenum > 1;


			int lastnum = catpagenum * allcont - 1;
			// The page end is clamped to the last row. With 25 rows, page 2 would end at 35 but
			// stops at 24.
			lastnum = lastnum > (MyRowNum - 1)?(MyRowNum - 1):lastnum;
			// Next stays enabled only while rows remain beyond this page.
			bnnecat.Enabled = lastnum < (MyRowNum - 1);

			//小分类id号
			int myCatID = 0;
			string myCatName;
			int myindex = 0;
			// myindex counts buttons from 0 whatever the row index, so each page fills from slot
			// "Ca0".
			for (int k = firstnum; k <= lastnum; k++)
			{
				DataRow myrow = DataRows[k];


				myCatID = Convert.ToInt32(myrow["MenuCatagoryID"]);

				// English names can be shortened by ShowShortWord. Chinese names can be converted
				// when SampleChimeseTexT is on, and are then cut by the third-language rules
				// below.
				if (CNN.enLang)
				{
					myCatName = myrow["EnName"].ToString();
                    if (CNN.boolConfig("ShowShortWord"))
                        myCatName = CNN.ShowShortStr(myCatName);
					
				}
				else
				{
					myCatName = CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(myrow["CNCatagoryName"].ToString()) : myrow["CNCatagoryName"].ToString();
					// With a third language, the name holds two parts joined by the configured
					// separator. LangStatus 3 keeps the text after the first separator (one
					// character is skipped), and LangStatus 1 keeps the text before it. A name
					// without the separator is left whole.
					if (CNN.Lang3 && CNN.LangStatus == 3)
					{
						int pos = myCatName.IndexOf(CNN.config("ThirdLanguageSeparator"));
						if (pos != -1)
							myCatName = myCatName.Substring(pos + 1);
					}
					if (CNN.Lang3 && CNN.LangStatus == 1)
					{
						int pos = myCatName.IndexOf(CNN.config("ThirdLanguageSeparator"));
						if (pos != -1)
							myCatName = myCatName.Substring(0, pos);
					}
				}
				string sn = "";
				// The print sequence goes into sn only when the option is on and the column
				// exists; otherwise sn stays empty.
				if (CNN.blnHasPrintSeq && CNN.blnPrintSeq)
				{
					sn = myrow["printseq"] + "";
				}
				// If a button fails, the error is shown and myindex does not advance, so the next
				// category reuses that slot.
				try
				{
					setMyradioSet(myCatID.ToString(), myCatName, sn, myindex);
					myindex++;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			// The rest of the page's slot range is blanked so buttons from an earlier page do not
			// linger. With page 2 showing rows 18 to 24 of 18 per page, k runs from 25 to 35,
			// which clears 11 slots.
			for (int k = lastnum + 1; k <= allcont - 1 + firstnum; k++)
			{
				try
				{
					setMyradioSet("", "", "", myindex);
					myindex++;
				}
				catch
				{
				}
			}
			// 0 signals that the buttons were filled.
			return 0;
		}
		/// <summary>
		/// Tag carries the category id that CataToSubMenu reads. Non-empty text attaches
		/// CheckedChanged, and also Click when MenuShowStyle is 1; empty text detaches
		/// CheckedChanged.
		/// </summary>
		public void setMyradioSet(string CataID, string text, string tagstring, int curr)
		{
			RadioButton mubutton = (RadioButton) getControl("Ca" + curr.ToString().Trim())[0];
			mubutton.Tag = CataID;
			mubutton.Text = text;
			if (text != "")
			{
				mubutton.CheckedChanged += Myradiobutton_CheckedChanged;
                if (CNN.intConfig("MenuShowStyle") == 1)
                {
                    mubutton.Click += Myradiobutton_Clicked;
                }
			}
			else
			{
				mubutton.CheckedChanged -= Myradiobutton_CheckedChanged;
			}
			if (curr == 0)
			{
				// Slot 0 is checked and its handler called directly, because WinForms raises
				// CheckedChanged only on a change. Each redraw therefore loads the first
				// category's dishes.
				mubutton.Checked = true;
				Myradiobutton_CheckedChanged(mubutton, null);
			}
		}
        //点击分类按钮,跳转到菜单
        private void Myradiobutton_Clicked(System.Object sender, System.EventArgs e)
        {
            // In MenuShowStyle 1 a category click swaps to the dish panel and hides the category
            // and section panels and the category paging buttons.
            Control[] cons=this.Controls.Find("palMenu", true);
            Control panel=(Panel)cons[0];
            panel.Visible = true;
            palCata.Visible = false;
            palSection.Visible = false;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                bnpvcat.Visible = false;
                bnnecat.Visible = false;
            }
        }
		private void Myradiobutton_CheckedChanged(System.Object sender, System.EventArgs e)
		{
            // Unless multi-select is configured, switching category forces single selection.
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            RadioButton myrdbn = (RadioButton)sender;
            // CurrentCataRd remembers the last category button that raised the event.
            CurrentCataRd = (RadioButton)sender;
            CataToSubMenu(myrdbn);
		}

private void CataToSubMenu(RadioButton thisbutton)
	{
	
		string DishClassid = "";
		if (thisbutton == null)
		{
		}
		else
		{
			try
			{
				object catobj = thisbutton.Tag;
				// A Tag that is not a string fails the cast and is treated as blank.
				DishClassid = (string) (catobj);
			}
			catch
			{
				DishClassid = "";
			}
		}
		//若为空,则默认为所有菜名
		if (DishClassid.Trim() == "")
		{
			// A blank id ends here as "-1", and no grid is reloaded.
			DishClassid = "-1"; //最近点的菜
		}
		else
		{
			CurrentCataID = int.Parse(DishClassid);
			newComboFlag = true;
	
	
			// Unchecking a radio also raises CheckedChanged. Only the checked button reloads; the
			// unchecked one just gets its normal colour back.
			if (thisbutton.Checked)
			{
				// isFirstTime holds the last category loaded, so raising the same category again
				// does not reset paging or redraw.
				if (! DishClassid.Equals(isFirstTime))
				{
					roleback = false;
					thisbutton.BackColor = catclickedcolor;
					//等于其他值
					menupagenum = 1;
					// A new category starts both the dish and the quick-special lists on page 1.
					QSpMenuPageNum = 1;
					string shorttype = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq asc" : "submenuid asc ";
					// The filter keeps visible, enabled dishes of this category and drops submenu
					// IDs beginning with XXXSP. ShowAllMenuOnOnePage widens it to every positive
					// category. menufilterstr is kept for the dish paging handlers.
					menufilterstr = "MenuCatagoryID=" + DishClassid + " and hide=false and disabled=0 and (not(SubmenuID like 'XXXSP%'))";
	                if (CNN.boolConfig("ShowAllMenuOnOnePage"))
	                    menufilterstr = "MenuCatagoryID>0 and hide=false and disabled=0 and (not(SubmenuID like 'XXXSP%'))";
	                DataRow[] dishs = CNN.menudatatable.Select(menufilterstr, shorttype);


					try
					{
						currentCategoryPrintSeq = int.Parse(DishClassid);
					}
					catch (Exception exx)
					{
						currentCategoryPrintSeq = 0;
					}

					//取菜品子类行数
					DataRow dr;
					try
					{
						// submenurows sets how many button rows go to dishes for this category.
						// Missing values, values below 2 and values above btRowNum fall back to
						// MenuRows. For example, with btRowNum 8, a value of 10 gives MenuRows.
						dr = CNN.menucattable.Rows.Find(DishClassid);
						subMenuRows = Convert.ToInt32(dr["submenurows"]);

						if (subMenuRows > btRowNum | subMenuRows < 2)
						{
							subMenuRows = MenuRows;
						}

					}
					catch (Exception ex)
					{
						subMenuRows = MenuRows;
					}

					string sptype = CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc";
					// Quick specials with category 0 apply everywhere. Sorting by menucatid
					// descending puts this category's specials before the global ones.
					DataRow[] dataspec = CNN.quicksptable.Select("menucatid=0 or menucatid=" + DishClassid, sptype);

					// Both grids are cleared before refilling so no stale tags or handlers remain.
					ClearSubMenu();

					ShowSubMenu(dishs, menupagenum);
	                // Vertical style rebuilds the separate "Sp" panel first; otherwise specials
	                // fill the "bn" slots under the dishes.
	                if (CNN.boolConfig("VerticalStyleMenu"))
	                {
	                    QSpecialBt();
	                    ShowQuickSpecial2(dataspec, QSpMenuPageNum);
	                }
	                else
	                {
	                    ShowQuickSpecial(dataspec, QSpMenuPageNum);
	                }
	                // CurCatagotyMenuItemName keeps the category id for the quick-special paging
	                // handlers.
	                CurCatagotyMenuItemName = DishClassid;

					// The id is recorded only after loading, so this category's next event is
					// skipped.
					isFirstTime = DishClassid;
				}
			}
			else
			{
				thisbutton.BackColor = catbuncolor;
			}
		}

	}
	private void ClearSubMenu()
	{
		SubMenuBtClear();
        if (CNN.boolConfig("VerticalStyleMenu"))
        {
		 // In vertical style the dish buttons are rebuilt and the "Sp" buttons cleared as well.
		 SubMenuBt();
		QSpecialBtClear2();
        }
		QSpecialBtClear();
	}
	private void ShowSubMenu(DataRow[] myDataRows, int pagenum)
	{

		SubMenuBtClear();

		string subMenuID_S;
		string subMenuName_S = "";
		string subMenuPrice_S = "";
		// Despite its name, totalpages below is the count of dish rows.
		int localsubMenuRows = subMenuRows;
		int localMenuCols = MenuCols;
		int localbtnNum = localsubMenuRows * localMenuCols;
		// The popup panel and the dish paging buttons are hidden here; Setmenucontrol shows the
		// paging again when needed.
		plSubMenu.Visible = false;
		bnpvmenu.Visible = false;
		bnnemenu.Visible = false;

		int totalpages = myDataRows.Length;
		if (totalpages > localbtnNum)
		{
			// On overflow two slots go to paging. For example, 4 rows by 6 columns is 24 slots, so
			// 30 dishes give 22 per page and page 2 shows rows 22 to 29.
			localbtnNum -= 2;
		}

		int firstindex = (pagenum - 1) * localbtnNum;
		int lastindex = pagenum * localbtnNum - 1;

		if (lastindex > totalpages - 1)
		{
			lastindex = totalpages - 1;
		}

		// After the reduction this test is still true whenever the first one was, because the row
		// count exceeds the reduced slot count too.
		if (totalpages > localbtnNum)
		{
			Setmenucontrol(pagenum, lastindex, totalpages);
		}


		int myindex = 0;
		for (int i = firstindex; i <= lastindex; i++)
		{
			DataRow myrow = myDataRows[i];
			subMenuID_S = myrow["subMenuID"].ToString();
			subMenuName_S = CNN.enLang ? myrow["enDishName"].ToString() : (CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(myrow["CnDishName"].ToString()) : myrow["CnDishName"].ToString());
			if (CNN.Lang3 && CNN.LangStatus == 3)
			{
				int pos = subMenuName_S.IndexOf(CNN.config("ThirdLanguageSeparator"));
				if (pos != -1)
					subMenuName_S = subMenuName_S.Substring(pos + 1);
			}
			if (CNN.Lang3 && CNN.LangStatus == 1)
			{
				int pos = subMenuName_S.IndexOf(CNN.config("ThirdLanguageSeparator"));
				if (pos != -1)
					subMenuName_S = subMenuName_S.Substring(0, pos);
			}
            if (CNN.boolConfig("ShowShortWord") && CNN.enLang)
                subMenuName_S = CNN.ShowShortStr(subMenuName_S);
			string optflag = "";
			// A name longer than 3 characters whose second-to-last character is ':' has its last
			// two characters moved after the price. For example, "Fried Rice:A" becomes "Fried
			// Rice", then the price text, then ":A".
			if (subMenuName_S.Length > 3 && subMenuName_S.Substring(subMenuName_S.Length - 2, 1) == ":")
				optflag = subMenuName_S.Substring(subMenuName_S.Length - 2, 2);


			// The price appears, after two spaces, only when price1 is above zero.
			subMenuPrice_S = "  " + (System.Convert.ToDouble(myrow["price1"]) > 0 ? Common.Globals.StringFormat(Convert.ToDouble(myrow["price1"]), "$0.00") : "");

			if (optflag.Length > 0)
			{
				subMenuName_S = subMenuName_S.Substring(0, subMenuName_S.Length - 2);
			}
			//设置按钮的相关属性.从上到下.从左到右
			setMybnSm(subMenuID_S, subMenuName_S.Trim() + subMenuPrice_S + optflag, myindex, 1);
			myindex++;
		}


		// In MenuShowStyle 1 the last dish slot becomes a "Main Menu" button. The handler is
		// removed before it is added, so repeated redraws attach it once.
		if (CNN.intConfig("MenuShowStyle") == 1)
		{
			int num = subMenuRows * MenuCols - 1;
			Button con = (Button) getControl("bn" + num.ToString())[0];
			con.BringToFront();
			con.Text = CNN.funcLang("Main Menu");
			con.BackColor = Color.BurlyWood;
			myButtonClear(con);
			con.Click -= MainMenu_clicked;
			con.Click += MainMenu_clicked;
		}

	}

	private void ShowQuickSpecial(DataRow[] myDataRows, int pagenum)
	{
		QSpecialBtClear();

		// Quick specials get the rows left below the dishes. For example, btRowNum 8, subMenuRows
		// 5 and MenuCols 6 give 18 slots, "bn30" to "bn47".
		int BtQuickNum = btRowNum - subMenuRows;
		int localMenuCols = MenuCols;
		int localbtnNum = BtQuickNum * localMenuCols;
		int totalpages = myDataRows.Length;

		btnSpPrevPage.Visible = false;
		btnSpNextPage.Visible = false;

		if (totalpages == 0)
		{
			// With no specials, the buttons stay as QSpecialBtClear left them and paging stays
			// hidden.
			return;
		}

		if (totalpages > localbtnNum)
		{
			localbtnNum -= 2;
		}

		int firstindex = (pagenum - 1) * localbtnNum;
		int lastindex = pagenum * localbtnNum - 1;

		if (lastindex > totalpages - 1)
		{
			lastindex = totalpages - 1;
		}

		// Special buttons continue the "bn" numbering right after the last dish slot.
		int myindex = subMenuRows * MenuCols;
		for (int i = firstindex; i <= lastindex; i++)
		{
			DataRow myrow = myDataRows[i];
			int specialid_S = Convert.ToInt32(myrow["ID"]);
			int spSpecialid_S = Convert.ToInt32(myrow["specialid"]);
			int spmethodid_S = Convert.ToInt32(myrow["methodid"]);
			string sptext="";
			CNN.getspecialname(spSpecialid_S, ref sptext,CNN.enLang);

			string spmethod = CNN.getSpecialMethod(spmethodid_S);

            if (CNN.boolConfig("ShowShortWord") && CNN.enLang)
                sptext = CNN.ShowShortStr(sptext);
			string ssptext = spmethod + Common.Globals.CRLF + sptext;
            // The text is normally the method above the special's name. OrderSpecial3thStyle shows
            // the name only, because the method is picked later in a popup.
            if (CNN.boolConfig("OrderSpecial3thStyle")) ssptext = sptext;
			//设置按钮的相关属性.从上到下.从左到右
			try
			{
				// Type 2 gives the lavender colour and the quick-special click handler; Tag holds
				// the quick-special row ID.
				setMybnSP(specialid_S.ToString(), ssptext, myindex, 2);
				myindex++;
			}
			catch
			{
			}
		}
		//空白处理
		for (int i = myindex; i < BtQuickNum * localMenuCols; i++)
		{
			// Type 4 colours a blank slot lavender without attaching a click handler.
			setMybnSP("", "", i, 4);
		}
		if (totalpages > localbtnNum)
		{
			Setspcontrol(pagenum, lastindex, totalpages);
		}
	}
        /// <summary>
        /// 特殊菜品,垂直分布
        /// </summary>
        private void QSpecialBt()
        {
            //底部的按钮们
            this.palQuickSp.Left = 0;
            // The panel sits right under palMenu, spans MenuCols buttons and is as tall as the
            // rows not used by dishes.
            this.palQuickSp.Top = this.palMenu.Top + this.palMenu.Height;
            this.palQuickSp.Width = this.btWidth * this.MenuCols;
            int localBTNUM = btRowNum - subMenuRows;
            this.palQuickSp.Height = this.btHeight * localBTNUM;

            // Old "Sp" buttons are removed so each call rebuilds the full set, empty and unhooked.
            this.palQuickSp.Controls.Clear();
            int left;
            int top;
            for (int i = 0; i < (localBTNUM) * this.MenuCols; i++)
            {

                left = (i % this.MenuCols) * (btWidth);
                // Buttons go row-major: with 6 columns, i=7 lands in column 1, row 1. Integer
                // division already floors i / MenuCols.
                top = Convert.ToInt32(Math.Floor(((double)(i / this.MenuCols))) * (btHeight));
                var _with3 = new Button();
                _with3.BackColor = this.quickSpColor;
                Common.Globals.SetMyButton(_with3, "Sp" + i.ToString(), "", left, top, this.btWidth, this.btHeight, 60 + i, System.Windows.Forms.FlatStyle.Standard, this.specialFont);
                this.palQuickSp.Controls.Add(_with3);
            }

            // The special paging buttons are sized to one slot and stay hidden until Setspcontrol
            // shows them.
            this.btnSpPrevPage.Width = btWidth;
            this.btnSpPrevPage.Height = btHeight;
            this.btnSpNextPage.Width = btWidth;
            this.btnSpNextPage.Height = btHeight;
            this.btnSpPrevPage.Visible = false;
            this.btnSpNextPage.Visible = false;
        }

        /// <summary>
        /// 特殊菜品,垂直分布
        /// </summary>
        private void ShowQuickSpecial2(DataRow[] myDataRows, int pagenum)
        {
            // Same paging as ShowQuickSpecial, but buttons start at "Sp0" with no blank fill.
            // Unused slots stay empty because QSpecialBt rebuilt the panel beforehand.
            int BtQuickNum = btRowNum - subMenuRows;
            int localMenuCols = MenuCols;
            int localbtnNum = BtQuickNum * localMenuCols;
            int totalpages = myDataRows.Length;

            btnSpPrevPage.Visible = false;
            btnSpNextPage.Visible = false;

            if (totalpages == 0)
            {
                return;
            }

            if (totalpages > localbtnNum)
            {
                localbtnNum -= 2;
            }

            int firstindex = (pagenum - 1) * localbtnNum;
            int lastindex = pagenum * localbtnNum - 1;

            if (lastindex > totalpages - 1)
            {
                lastindex = totalpages - 1;
            }

            int myindex = 0;
            for (int i = firstindex; i <= lastindex; i++)
            {
                DataRow myrow = myDataRows[i];
                int specialid_S = Convert.ToInt32(myrow["ID"]);
                int spSpecialid_S = Convert.ToInt32(myrow["specialid"]);
                int spmethodid_S = Convert.ToInt32(myrow["methodid"]);
                string sptext = "";
                CNN.getspecialname(spSpecialid_S, ref sptext, CNN.enLang);

                string spmethod = CNN.getSpecialMethod(spmethodid_S);

                if (CNN.boolConfig("ShowShortWord") && CNN.enLang)
                    sptext = CNN.ShowShortStr(sptext);
                string ssptext = spmethod + Common.Globals.CRLF + sptext;
                if (CNN.boolConfig("OrderSpecial3thStyle")) ssptext = sptext;
                //设置按钮的相关属性.从上到下.从左到右
                try
                {
                    setMybnSP2(specialid_S.ToString(), ssptext, myindex, 2);
                    myindex++;
                }
                catch
                {
                }
            }
            if (totalpages > localbtnNum)
            {
                Setspcontrol(pagenum, lastindex, totalpages);
            }
        }
	//每次设置:进入此函数
	public void Setmenucontrol(int pagenum, int lindex, int totalpages)
	{
        Control[] cons=this.Controls.Find("palMenu",true);
        Control panel = (Panel)cons[0];
		

		//设置按钮的坐标
		bnpvmenu.Left = panel.Left + btWidth * (MenuCols - 2);
		// Prev and next take the two rightmost slots of the last dish row; vertical style stacks
		// prev above next in the last column. For example, with 6 columns and 4 rows, prev is
		// column 4, row 3, offset from palMenu.
		bnpvmenu.Top = panel.Top + btHeight * (subMenuRows - 1);
        if (CNN.boolConfig("VerticalStyleMenu"))
        {
         bnpvmenu.Left = panel.Left + btWidth * (MenuCols - 1);
        bnpvmenu.Top = panel.Top + btHeight * (subMenuRows - 2);
        }
		bnnemenu.Left = panel.Left + btWidth * (MenuCols - 1);
		bnnemenu.Top = panel.Top + btHeight * (subMenuRows - 1);


		//设置此按钮是否Enabled
		bnpvmenu.Enabled = pagenum > 1;


		// Next is enabled while the page ends before the last row.
		bnnemenu.Enabled = lindex < totalpages - 1;

		// In MenuShowStyle 1, dish paging stays hidden while the category panel is showing.
		if (CNN.intConfig("MenuShowStyle") == 1 && palCata.Visible)
		{
			bnpvmenu.Visible = false;
			bnnemenu.Visible = false ;
		}
		else
		{
			bnpvmenu.Visible = true ;
			bnnemenu.Visible = true ;
		}
	}
	public void Setspcontrol(int pagenum, int lindex, int totalpages)
	{
        Control[] cons=this.Controls.Find("palMenu",true);
        Control panel = (Panel)cons[0];

		//设置按钮的坐标
		btnSpPrevPage.Left = panel.Left + btWidth * (MenuCols - 2);
		// The special paging buttons sit in the two rightmost slots of the bottom button row,
		// measured from palMenu.
		btnSpPrevPage.Top = panel.Top + btHeight * (btRowNum - 1);
		btnSpNextPage.Left = panel.Left + btWidth * (MenuCols - 1);
		btnSpNextPage.Top = panel.Top + btHeight * (btRowNum - 1);
		//设置此按钮是否Enabled
		btnSpPrevPage.Enabled = pagenum > 1;
		btnSpNextPage.Enabled = lindex < totalpages - 1;
		btnSpPrevPage.Visible = true;
		btnSpNextPage.Visible = true;
	}
	public void setMybnSm(string name, string text, int myindex, int type)
	{

		int exepos = System.Windows.Forms.Application.ExecutablePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
		// Pictures are looked up in an images folder beside the executable, named after the
		// submenu ID.
		string Fullexepath = System.Windows.Forms.Application.ExecutablePath.Substring(0, exepos) + @"\images\";

		Button mybutton = (Button) getControl("bn" + myindex.ToString())[0];

		// Pictures are drawn only for dish buttons with text, and only when
		// myCheckBox2.FillShapeType is 1.
		if (text.Trim().Length > 0 && type == 1 && myCheckBox2.FillShapeType == 1)
		{
			mybutton.TextAlign = ContentAlignment.MiddleRight ;
			mybutton.ImageAlign = ContentAlignment.MiddleLeft ;
			mybutton.Image = null;
			Image img = null;
			// A missing or unreadable file is ignored and the .BMP name is tried; if none loads,
			// the button shows text only.
			try
			{
				img = Image.FromFile(Fullexepath + name + ".JPG");

			}
			catch
			{
				try
				{
					img = Image.FromFile(Fullexepath + name + ".JPG");
				}
				catch
				{
					try
					{
						img = Image.FromFile(Fullexepath + name + ".BMP");
					}
					catch
					{
					}
				}
			}
			if (img != null)
			{
				// An image wider than the button is tall is drawn into a button-height square at
				// the left of a button-sized bitmap. For example, a 120x60 button and a 200x150
				// picture give a 60x60 image.
				if (img.Width > mybutton.Height)
				{
					Image newimg = new Bitmap(mybutton.Width, mybutton.Height);


					Graphics graph = Graphics.FromImage(newimg);
					graph.DrawImage(img, new Rectangle(0, 0, mybutton.Height, mybutton.Height), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
					graph.Dispose();
					mybutton.Image = newimg;
				}
				else
				{
					mybutton.Image = img;
				}

			}
		}

		SETmybut1(mybutton, name, text, type);
		// In MenuShowStyle 1 the last dish slot is turned into the Main Menu button whatever dish
		// it was given.
		if (CNN.intConfig("MenuShowStyle") == 1 && myindex == subMenuRows * MenuCols - 1)
		{
			mybutton.Text = CNN.funcLang("Main Menu");
			mybutton.BackColor = Color.BurlyWood;
			myButtonClear(mybutton);
			mybutton.Click -= MainMenu_clicked;
			mybutton.Click += MainMenu_clicked;
		
		
		}

	}
	private void MainMenu_clicked(System.Object sender, System.EventArgs e)
	{
		// Main Menu hands control to NewShow.
		NewShow();

	}
	//初始化特殊菜按钮
	public void setMybnSP(string name, string text, int myindex, int type)
	{

		// Non-vertical specials use the shared "bn" series, at indexes after the dish slots.
		Button mybutton = (Button) getControl("bn" + myindex.ToString())[0];
		mybutton.Tag = name;
		SETmybut1(mybutton, name, text, type);
	}
    //初始化特殊菜按钮(垂直排列)
    public void setMybnSP2(string name, string text, int myindex, int type)
    {
        // Vertical specials use the "Sp" buttons built by QSpecialBt.
        Button mybutton = (Button)getControl("Sp" + myindex.ToString())[0];
        mybutton.Tag = name;
        SETmybut1(mybutton, name, text, type);
    }
	//设置颜色,加入点击事件
	public void SETmybut1(Button mubtton, string name, string text, int type)
	{
		Color colorMean = Color.PaleTurquoise;
		Color colorMan = Color.Lavender;

		// Both click handlers are removed first, so a reused button ends with at most one of them.
		myButtonClear(mubtton);
		//属性
		mubtton.Tag = name;
		mubtton.Text = text;
		mubtton.Enabled = true;

		switch (type)
		{
			// ishot and isDishColor take the text by ref and may rewrite it, hence the Text
			// reassignment. Colour index 8 leaves the default colour. Other indexes read an
			// "r,g,b" entry, and entries without exactly three parts are ignored.
			case 1:
				mubtton.BackColor = colorMean;
				mubtton.Click += Mybuton_click;
				//设置热菜
				if (CNN.ishot(ref text) == 1)
				{
					mubtton.BackColor = Color.Tomato;
					mubtton.Text = text;
				}
				//设置菜名颜色
				else
				{
					int colorindex = CNN.isDishColor(ref text);
					if (colorindex != 8)
					{
						string[] t = CNN.DishColorArr[colorindex].Split(",".ToCharArray(), StringSplitOptions.None);
						if (t.Length == 3)
							mubtton.BackColor = Color.FromArgb(System.Convert.ToInt32(t[0]), System.Convert.ToInt32(t[1]), System.Convert.ToInt32(t[2]));
						mubtton.Text = text;
					}
				}
				//若此分类为组合菜
				if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), name.ToUpper()))
				{
					// A name containing the combo separator, compared upper-case, turns Tomato and
					// overrides any colour set above.
					mubtton.BackColor = Color.Tomato;
				}
				break;
            case 2:
				mubtton.BackColor = colorMan;
                mubtton.Click += MyQuickSPbuton_click;
				break;
			case 3:
				mubtton.BackColor = colorMean;
				break;
			case 4:
				mubtton.BackColor = colorMan;
				break;
		}
	}
	/// <summary>
	/// Removing a handler that is not attached does nothing, so this is valid on any button.
	/// </summary>
	public void myButtonClear(Button mybutton)
	{
		mybutton.Click -= Mybuton_click;
        mybutton.Click -= MyQuickSPbuton_click;
	}
	private void MyQuickSPbuton_click(System.Object sender, System.EventArgs e)
	{
		string spid = ((Button) sender).Tag.ToString().Trim();
        // An empty tag marks a blank slot, which does nothing.
        if (spid.Length == 0 ) return;
        if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;

		// GetDishIndexID(false) supplies the order lines to change; when it returns none, nothing
		// happens.
		ArrayList alindex = GetDishIndexID(false);

		//就算哪些菜进行修改
		if (alindex.Count > 0)
		{
			int spID = int.Parse(spid);
			// The quick-special row gives the special id and the preset method.
			DataRow drsp = CNN.quicksptable.Rows.Find(spID);
			int methodid = Convert.ToInt32(drsp["methodid"]);
			int specialid = Convert.ToInt32(drsp["specialid"]);

            if (CNN.boolConfig("OrderSpecial3thStyle"))
            {
                // The popup is two buttons plus 40 wide, placed at the cursor and pulled back
                // inside palShow. For example, palShow 800 wide and btWidth 100 give a 240-wide
                // popup, so a cursor at x 700 moves it to 560.
                plSubMenu.Width =   btWidth * 2 + 40;

                int PopupSubmenuNum=CNN.intConfig("PopupSubmenuNum");
                if(PopupSubmenuNum<4)PopupSubmenuNum=4;

                Point pos = this.PointToClient(System.Windows.Forms.Cursor.Position);
                
                //判断是否超出了右边界
                if (pos.X + (btWidth* 2 + 40)-palShow.Left > palShow.Width)
                {
                    plSubMenu.Left = palShow.Width-(btWidth*2+40);
                }
                else
                {
                    plSubMenu.Left = pos.X -palShow.Left;
                }

                //判断是否超出了底部
                if (pos.Y + btHeight * 5 - palShow.Top > palShow.Height)
                {
                    plSubMenu.Top = palShow.Height-btHeight*5;
                }
                else
                {
                    plSubMenu.Top = pos.Y-palShow.Top;
                }

                plSubMenu.Visible = true;
                plSubMenu.BringToFront();
                ShowSpModel(specialid);
            }
            else
            {
                // Without the popup the preset method is applied at once. Fees are recalculated
                // and the list redrawn only if addsptodishs succeeds.
                if (addsptodishs(alindex, specialid, methodid, SpecialDetailTable))
                {
                    double dbFee = 0;
                    foreach (int index in alindex)
                    {
                        RecaculateFee(index, ref dbFee);
                    }
                    ShowList();
                }
            }

		}
	}
    private void ShowSpModel(int spid)
    {
        // The method table is loaded only when it is empty.
        if(CNN.spMethodTB.Rows.Count==0)MainLibLite.loadspMethodTB();
        DataRow[] rows = CNN.spMethodTB.Select();
        string _id;
        string _name = "";
        int left; int top;
        int rowCount = rows.Length;
        int ColCount = 2;
        // Two columns, with rows rounded up plus one extra row when the count is even, so the
        // Cancel slot (last row, right column) is always free. For example, 5 methods give 3 rows,
        // and 4 methods give 3 rows.
        int RowNum = Convert.ToInt32((rowCount + 1) / ColCount);
        if (rowCount % ColCount == 0) RowNum = RowNum + 1;
        int btCount = RowNum * ColCount;
        plSubMenu.Height = btHeight * RowNum;
        plSubMenu.Controls.Clear();
        for (int i = 0; i < rowCount; i++)
        {
            int myIndex = i;
            left = (myIndex % ColCount) * (btWidth+20);
            top = Convert.ToInt32(Math.Floor(((double)(myIndex / ColCount))) * (btHeight));

            DataRow myrow = rows[i];
            _id = myrow["MethodID"].ToString();
            _name = CNN.enLang ? myrow["enName"].ToString() : (CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(myrow["CnName"].ToString()) : myrow["CnName"].ToString());
            if (CNN.Lang3 && CNN.LangStatus == 3)
            {
                int pos = _name.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pos != -1)
                    _name = _name.Substring(pos + 1);
            }
            if (CNN.Lang3 && CNN.LangStatus == 1)
            {
                int pos = _name.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pos != -1)
                    _name = _name.Substring(0, pos);
            }
            Button bn = new Button();
            // Tag carries the special id and the button name carries the method id after "SpMode";
            // SpMode_click reads both back.
            bn.Tag = spid;
            bn.BackColor = Color.Aquamarine;
            Common.Globals.SetMyButton(bn, "SpMode" + _id, _name, left, top, btWidth + 20, btHeight, i, System.Windows.Forms.FlatStyle.Popup, this.menuFont);
            plSubMenu.Controls.Add(bn);
            bn.Click += SpMode_click;
        }
        string Cancel = CNN.funcLang("Cancel");
        Button bn1 = new Button();
        Common.Globals.SetMyButton(bn1, "btnSubMenuClose", Cancel, btWidth + 20, btHeight * (RowNum-1), btWidth + 20, btHeight, 3, System.Windows.Forms.FlatStyle.Popup, this.menuFont);
        bn1.BackColor=Color.Aquamarine;
        plSubMenu.Controls.Add(bn1);
        bn1.Click += btnSubMenuClose_Click;
        
    }
    private void SpMode_click(System.Object sender, System.EventArgs e)
    {
        EditSuatu = true;
        if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
        string spMode = ((Button)sender).Name.Replace("SpMode", "");
        MyQuickSPbuton3th(Convert.ToInt32(((Button)sender).Tag), Convert.ToInt32(spMode));
    }
    private void MyQuickSPbuton3th(int spid, int mid)
    {
        // The chosen method is applied to the gathered lines, then fees and list are refreshed.
        // The popup closes even when no lines were gathered.
        if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;

        ArrayList alindex = GetDishIndexID(false);

        //就算哪些菜进行修改
        if (alindex.Count > 0)
        {
            if (addsptodishs(alindex, spid, mid, SpecialDetailTable))
            {
                double dbFee = 0;
                foreach (int index in alindex)
                {
                    RecaculateFee(index, ref dbFee);
                }
                ShowList();
            }
        }
        plSubMenu.Visible = false;
    }

		//物理操做.删除 增加
		public bool addsptodishs(ArrayList dishindexlist, int specialid, int methodid, DataTable spdtable)
		{
			DataRow spr = CNN.specialdatatable.Rows.Find(specialid);
			//更改附加价格,从而改变定价信息
			double subfee = 0;
			// Method ids 1 to 6 read price columns p1 to p6 of the special, so method 3 uses "p3".
			// Other ids add no fee.
			if (methodid > 0 && methodid < 7)
			{
				subfee = Convert.ToDouble(spr["p" + methodid.ToString()]);
				if (subfee < 0)
				{
					// A negative price asks for an amount; a cancelled dialog returns false before
					// any line changes.
					frmNumInput f = new frmNumInput();
					f.ShowDialog();
					if (! f.status)
					{
						f.Dispose();
						return false;
					}
					else
					{
						subfee = double.Parse(f.value);
					}
				}
			}


			// Each line is updated, then moreSpShow is called for it.
			foreach (int h in dishindexlist)
			{
				addsptodish(h, specialid, methodid, spdtable, subfee);
				//显示扩充栏按钮
				moreSpShow(h);
			}
			return true;
		}
		//从添加时调用						;
		//对单个或多个菜
		///<param:dishindex>单个模式		指菜品的索引</param>;
		///<param:specialid>特殊菜名id</param>;
		///<param:methodid>工其的</param>;
    private void addsptodish(int dishindex, int specialid, int methodid, DataTable spdtable, double subfee)
		{
			DataRowCollection dataRows = spdtable.Rows;
			// Detail rows are keyed by line index and special id, so a line holds at most one row
			// per special.
			DataRow rowdetailsp = dataRows.Find(new object[]{dishindex, specialid});
			if (rowdetailsp == null)
			{
					//若在特殊表没找到,且methodid=0,则直接略过
					if (methodid != 0)
					{
						//其物理表中不存,工作方法又不为0
						DataRow NewRow = spdtable.NewRow();
						// A new detail row starts with item 1.
						NewRow["oid"] = OrderID;
						NewRow["DishIDindex"] = dishindex;
						NewRow["specialid"] = specialid;
						NewRow["methodid"] = methodid;
						NewRow["subfee"] = subfee;
						NewRow["item"] = 1;
						spdtable.Rows.Add(NewRow);
					}
			}
			else
			{
				//若物理表有
				//删除
				if (methodid == 0)
				{
					// Method 0 removes the special. For a line without it, method 0 does nothing.
					rowdetailsp.Delete();
				}
				else
				{
					//物理表已有的情况下
					if (methodid.Equals(System.Convert.ToInt32(rowdetailsp["methodid"])))
					{
						// Applying the same method again raises item, so the fee counts once more:
						// item 2 doubles it.
						int itemm = System.Convert.ToInt32(rowdetailsp["item"]) + 1;
						rowdetailsp["item"] = itemm;
					}
					else
					{
						// A different method overwrites the row's method and fee but keeps its
						// item count.
						rowdetailsp["oid"] = OrderID;
						rowdetailsp["DishIDindex"] = dishindex;
						rowdetailsp["specialid"] = specialid;
						rowdetailsp["methodid"] = methodid;
						rowdetailsp["subfee"] = subfee;
					}
				}
			}
		}
		//为特殊菜品请加费用
		private void RecaculateFee(int dishindex, ref double fee)
		{
			DataRow[] dr = OrderDetailDataTable.Select("indexs=" + dishindex);
			// The default DataTable.Select skips deleted rows, so removed specials drop out of the
			// sum.
			DataRow[] cds = SpecialDetailTable.Select("DishIDindex=" + dishindex);
			double subtot = 0;
			for (int k = 0; k <= cds.Length - 1; k++)
			{
				// Fee is the sum of subfee times item, for example 1.5 x 2 + 0.75 x 1 = 3.75. It
				// is stored on the line and also returned through fee, which is overwritten rather
				// than added to.
				subtot += Convert.ToDouble(cds[k]["subfee"]) * Convert.ToInt32(cds[k]["item"]);
			}
			dr[0]["fee"] = subtot;
			fee = subtot;
		}

		//数量菜.拆分数量为1
		private void SplitDish(ArrayList arraylistindex)
		{
			foreach (int dishindex in arraylistindex)
			{
				DataRow tem = OrderDetailDataTable.Rows.Find(dishindex);
				double q = Convert.ToDouble(tem["quantity"]);
				// A line with quantity over 1 drops by one and is saved. The row from
				// CNN.splitorder, called with 1, is then saved with true.
				if (q > 1)
				{
					tem["quantity"] = q - 1;
					SaveDataRowToDB(tem, false);

					SaveDataRowToDB(CNN.splitorder(tem, dishindex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), true);
				}
			}
		}

		private void bnpvmenu_Click(System.Object sender, System.EventArgs e)
		{

            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;

			// Paging reruns the stored menufilterstr with the same sort, so the current category
			// or all-dish filter is kept. Setmenucontrol disables the buttons at either end.
			menupagenum--;
			string shorttype = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq asc" : "submenuid asc";
            DataRow[] dishs = CNN.menudatatable.Select(menufilterstr, shorttype);
			ShowSubMenu(dishs, menupagenum);
		}

		private void bnnemenu_Click(System.Object sender, System.EventArgs e)
		{
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;

			menupagenum++;
			string shorttype = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq asc" : "submenuid asc";
            DataRow[] dishs = CNN.menudatatable.Select(menufilterstr, shorttype);

			ShowSubMenu(dishs, menupagenum);
		}
		private void btnSpPrevPage_Click(System.Object sender, System.EventArgs e)
		{
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;

			// Special paging requeries with the category id stored by CataToSubMenu, in the same
			// order, and redraws in the current layout style.
			QSpMenuPageNum--;
			string sptype = CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc";
            DataRow[] dataspec = CNN.quicksptable.Select("menucatid=0 or menucatid=" + CurCatagotyMenuItemName, sptype);
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                ShowQuickSpecial2(dataspec, QSpMenuPageNum);
            }
            else
            {
                ShowQuickSpecial(dataspec, QSpMenuPageNum);
            }

		}
	}

}
