/*
 * Fills and pages the return-order form's grids from DataTables held by CNN, and attaches specials
 * to ordered dishes. ShowMenuCategory selects a section's categories, or every combo-visible
 * category, into the "Ca" radio buttons, and setMyradioSet checks slot 0. Checking a slot runs
 * CataToSubMenu, which stores a dish filter in menufilterstr and calls ShowSubMenu to fill the
 * "bn" dish buttons. The paging handlers change catpagenum, menupagenum or QSpMenuPageNum and
 * re-run the stored selection, so those counters, menufilterstr, isFirstTime and subMenuRows are
 * shared state across calls. Dish clicks go through Mybuton_click to AddDish, and addsptodishs
 * writes special rows into a detail table keyed by dish index and special id.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	public partial class frmReturnOrder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns -1 when the section is below 1 or no category controls exist, otherwise 0.
		/// isAnyCombo is read from the section's AnyCombo column, and a missing row or column lands
		/// in the catch as false.
		/// </summary>
		private int ShowMenuCategory(int Section) //Section ID 
		{
			if (Section < 1)
			{
				isAnyCombo = false;
				return -1;
			}

			DataRow myDataRow = CNN.roomdatatable.Rows.Find(Section);
			try
			{
				isAnyCombo = CNN.GetBoolean(myDataRow["AnyCombo"]);
			}
			catch
			{
				isAnyCombo = false;
			}

            if (palCata.Controls.Count == 0) 
                return -1;

            // Number of category slots on one page before any are reserved for paging.
            int totalcol = CataRows * CataCols;

			// Sorts by showseq only when both flags are set, otherwise by category id.
			string sortstr = CNN.blnShowSeq && CNN.blnHasShowSeq == true ? "showseq" : "MenuCatagoryID";
			string filterstr = "section= " + Section + " and disabled=0";

			// AnyCombo ignores the section and takes every enabled category with a positive id
			// that is not flagged NoShowInAnyCombo, with higher Section values first.
			if (isAnyCombo == true) //Any Combo
			{
				filterstr = " disabled=0 and MenuCatagoryID >0 and NoShowInAnyCombo = 0";
				sortstr = " Section Desc , " + sortstr; //all
			}
			DataRow[] MyDataRows = CNN.menucattable.Select(filterstr, sortstr);
			int rowslength = (int) MyDataRows.Length;
			// With more categories than slots, the last two slots stop showing categories, and
			// those two radio buttons are disabled when CataRows is below btRowNum. Example: 3×4 =
			// 12 slots and 20 categories gives 10 per page.
			if (rowslength > totalcol)
			{
				if (CataRows < btRowNum) 
				{
					((RadioButton) getControl("Ca" + (totalcol - 1).ToString())[0]).Enabled = false;
					((RadioButton) getControl("Ca" + (totalcol - 2).ToString())[0]).Enabled = false;
				}
				totalcol = totalcol - 2;

                bnnecat.Visible = true;
                bnpvcat.Visible = true;
			}
			else 
			{
				bnnecat.Visible =  false;
                bnpvcat.Visible = false;
			}
			// First and last row index for the current page. Example: page 2 with 10 per page
			// gives 10..19, and with only 15 rows lastindex is clipped to 14.
			int myindex = (catpagenum - 1) * totalcol;
			bnpvcat.Enabled = (catpagenum > 1); 
			int lastindex =  catpagenum * totalcol - 1;
			if (lastindex > rowslength - 1)
			{
				lastindex = rowslength - 1;
			}
			// Next is enabled only while rows remain past this page.
			bnnecat.Enabled = (lastindex < rowslength -1);
			int catid = 0;
			string catname;
			int i = 0;
		
			// Slot i counts from 0 for every page. If setMyradioSet throws, the failure is
			// swallowed and i is not advanced, so the next category takes that slot.
			for (int j = myindex;j<=lastindex;j++)
			{
				DataRow dr = MyDataRows[j];
				catid = Convert.ToInt32(dr["MenuCatagoryID"]);
				if (CNN.enLang)
				{
					catname = dr["EnName"].ToString();
                    if (CNN.boolConfig("ShowShortWord")) 
                        catname = CNN.ShowShortStr(catname);
				}
				else
				{
                    if (CNN.boolConfig("SampleChimeseTexT"))
                        catname = CNN.TurnSampleCH(dr["CNCatagoryName"].ToString());
                    else
					    catname = dr["CNCatagoryName"].ToString();
				}
                string tagstring = "";
                if (CNN.blnHasPrintSeq && CNN.blnPrintSeq)
                {
                    tagstring = dr["printseq"].ToString();
                }
                try
                {
                    setMyradioSet(catid.ToString(), catname, tagstring, i);
 			        i++;
                }
                catch
                {
                    ;
                }
			}
			// Blanks the leftover slots so the previous page's text does not remain. Example: 15
			// rows on page 2 with 10 per page fills 5 slots and blanks j = 15..19.
			for (int j = lastindex+1;j <= totalcol-1+myindex;j++)
			{
                try
                {
					setMyradioSet("","","",i);
					i++;
                }
                catch
                {
                    ;
                }
			}
			return 0;
		}

        /// <summary>
        /// The category id goes in Tag and the caption in Text. A captioned slot gets the
        /// CheckedChanged handler, plus the Click handler under MenuShowStyle 1, while a blank slot
        /// has CheckedChanged removed.
        /// </summary>
        public void setMyradioSet(string CataID, string text, string tagstring, int curr)
		{
            RadioButton myradiob = (RadioButton)(getControl("Ca" + curr.ToString()))[0];
            myradiob.Tag = CataID;
            myradiob.Text = text;

            if (text != "")
            {
                myradiob.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
                if (CNN.intConfig("MenuShowStyle") == 1)
                {
                    myradiob.Click += new EventHandler(Myradiobutton_Clicked);
                }
            }
            else
            {
                myradiob.CheckedChanged -= new EventHandler(Myradiobutton_CheckedChanged);
            }
            // Slot 0 is checked and its handler is also called directly, so the page's first
            // category shows its dishes even if it was already checked. A second run for the same
            // id is ignored by the isFirstTime test in CataToSubMenu.
            if (curr == 0)
            {
                myradiob.Checked = true;
                Myradiobutton_CheckedChanged(myradiob, null);
            }
		}

        /// <summary>
        /// Under MenuShowStyle 1 a category click swaps the category and section panels for the
        /// dish panel and hides the category page buttons.
        /// </summary>
        private void Myradiobutton_Clicked(object sender, EventArgs e)
        {
            Control[] ctls = this.Controls.Find("palMenu", true);
            Control palpanle = (Panel)ctls[0];
            palpanle.Visible = true;

            palCata.Visible = false;
            palSection.Visible = false;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                bnpvcat.Visible = false;
                bnnecat.Visible = false;
            }
        }

        //radio button
		private void Myradiobutton_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton thisbutton = (RadioButton) sender;

            // Records the sender as the current category button before its dishes are loaded.
            CurrentCataRd = (RadioButton)sender;

			CataToSubMenu(thisbutton);
		}

		private void CataToSubMenu(RadioButton thisbutton)
		{
			string ctagid = "";
            try
            {
                object tag = thisbutton.Tag;
                ctagid = (string)tag;
            } 
            catch
            {
                ctagid = "";
            }

			// A blank tag marks an empty slot. "-1" is assigned, but nothing else in this method
			// runs for it.
			if (ctagid.Trim() == "") 
			{
				ctagid = "-1"; 
			}   
			else 
			{                
				// These values are set on every checked-state change of a real category, including
				// when it loses the check.
				CurrentCataID = Convert.ToInt32(ctagid);
                newComboFlag = true;
                payFl = false;
                // CheckedChanged fires both on the button gaining the check and on the one losing
                // it. Only the gaining one loads dishes, and the losing one gets its normal colour
                // back.
                if (thisbutton.Checked)
                {
                    // isFirstTime holds the last category loaded, so re-selecting it neither
                    // redraws nor resets the pages.
                    if (ctagid != isFirstTime) //change catagory
                    {
                        roleback = false;
                        thisbutton.BackColor = catclickedcolor;
                        menupagenum = 1;
                        QSpMenuPageNum = 1;
                        string sortstr =  (CNN.blnShowSeq && CNN.blnHasShowSeq == true) ? "showseq asc" : "submenuid asc ";
                        // Keeps only visible, enabled dishes whose SubmenuID does not start with
                        // XXXSP. The filter is kept in menufilterstr so the page buttons can
                        // repeat the same Select.
                        menufilterstr = "MenuCatagoryID=" + ctagid + " and hide=false and disabled=0 and (not(SubmenuID like 'XXXSP%'))";

                        // ShowAllMenuOnOnePage swaps the category test for any positive category,
                        // so all dishes are listed together.
                        if (CNN.boolConfig("ShowAllMenuOnOnePage"))
                            menufilterstr = "MenuCatagoryID>0 " + " and hide=false and disabled=0 and (not(SubmenuID like 'XXXSP%'))";

                        DataRow[] MyDataRows = CNN.menudatatable.Select(menufilterstr, sortstr);
                        try
                        {
                            // Stores the category id itself. ctagid was already parsed at the top,
                            // so the catch only guards that conversion.
                            currentCategoryPrintSeq = Convert.ToInt32(ctagid);
                        }
                        catch (System.Exception)
                        {
                            currentCategoryPrintSeq = 0;
                        }

                        try
                        {
                            // A per-category row count outside 2..btRowNum, or a failed lookup,
                            // falls back to MenuRows. Example: with btRowNum 8, a value of 1 or 9
                            // becomes MenuRows.
                            DataRow currentmenucatagory = CNN.menucattable.Rows.Find(ctagid);
                            subMenuRows = Convert.ToInt32(currentmenucatagory["submenurows"]);
                            if (subMenuRows > btRowNum | subMenuRows < 2)
                            {
                                subMenuRows = MenuRows;
                            }
                        }
                        catch (System.Exception)
                        {
                            subMenuRows = MenuRows;
                        }

                        ClearSubMenu();
                        ShowSubMenu(MyDataRows, menupagenum);
                        CurCatagotyMenuItemName = ctagid;
                        isFirstTime = ctagid;
                    }
                }
                else
                {
                    thisbutton.BackColor = catbuncolor;
                }
			}
		}

		/// <summary>
		/// Always clears the dish and quick-special buttons. In vertical style it also rebuilds the
		/// dish buttons and clears the second quick-special set.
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
		/// Uses the same paging arithmetic as the categories, over subMenuRows × MenuCols slots.
		/// Example: 4×5 = 20 slots and 45 dishes gives 18 per page, so page 3 covers rows 36..44
		/// with Next disabled.
		/// </summary>
		private void ShowSubMenu(DataRow[] myDataRows, int pagenum) 
		{
			SubMenuBtClear();

			string SubMenuID;
			String btxt ="";

			int rows = subMenuRows;
			int col = MenuCols;

			int totalbn = rows * col;
		
			plSubMenu.Visible = false;
			bnpvmenu.Visible = false;
			bnnemenu.Visible = false;

			int rowslength = (int) myDataRows.Length;
			if (rowslength > totalbn)
			{
				totalbn = totalbn - 2;
			}
			int myindex = (pagenum - 1) *  totalbn;			//change page, change index; 
			int lastindex =  pagenum * totalbn - 1;			//index  limitation for that page

            if (lastindex > rowslength - 1)
			{
				lastindex = rowslength - 1;
			}

			// Page buttons are placed and shown only when the dishes overflow one page, because
			// they were hidden above.
			if (rowslength > totalbn)
			{
				Setmenucontrol(pagenum, lastindex, rowslength);
			}

			int i = 0;
			for (int j = myindex;j<=lastindex;j++) //  just current page
			{
				DataRow dr =  myDataRows[j];                

				SubMenuID = dr["subMenuID"].ToString();                               //key

				btxt = CNN.enLang ? dr["enDishName"].ToString() : CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(dr["CnDishName"].ToString()) : dr["CnDishName"].ToString();

                if (CNN.boolConfig("ShowShortWord") && CNN.enLang)
                    btxt = CNN.ShowShortStr(btxt);

				setMybnSm(SubMenuID, btxt.Trim(), i, 1);
				i++;
			}

            // Under MenuShowStyle 1 the last dish slot becomes a Main Menu button. Dish handlers
            // are cleared, and the remove-then-add leaves exactly one MainMenu_clicked handler
            // however often the page is redrawn.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                int backtmmenuindex = (subMenuRows) * MenuCols - 1;
                Button mybutton = (Button)(getControl("bn" + backtmmenuindex.ToString()))[0];
                mybutton.BringToFront();
                mybutton.Text = CNN.funcLang("Main Menu");
                mybutton.BackColor = Color.BurlyWood;
                myButtonClear(mybutton);
                mybutton.Click -= new EventHandler(MainMenu_clicked);
                mybutton.Click += new EventHandler(MainMenu_clicked);
            }
		}

		/// <summary>
		/// Places the quick specials in the "bn" slots after the dish area, starting at index
		/// subMenuRows × MenuCols and using the btRowNum − subMenuRows rows that remain. Each
		/// caption is the method name, a line break, then the special name.
		/// </summary>
		private void ShowQuickSpecial(DataRow[] myDataRows, int pagenum)
		{
			QSpecialBtClear();

            int rows = btRowNum - subMenuRows;

			int col = MenuCols;
			int totalbn = rows * col;	
			int listlen = (int) myDataRows.Length;
			btnSpPrevPage.Visible = false;
			btnSpNextPage.Visible = false;

			if (listlen == 0) return;

			// As with dishes, an overflowing list gives up two slots to the page buttons.
			if (listlen > totalbn)   
			{
				totalbn = totalbn - 2;				 
			}
			
			int beginindex = (pagenum - 1) *  totalbn;			//change page, change index;
			int lastindex =  pagenum * totalbn - 1;				//index  limitation for that page
			
			if (lastindex > listlen - 1)
			{
				lastindex = listlen - 1;
			}

			int i = subMenuRows * MenuCols;

			for (int j = beginindex;j<=lastindex;j++)
			{
				DataRow dr =  myDataRows[j];
				int spid = Convert.ToInt32(dr["ID"]);
				int spcaid = Convert.ToInt32(dr["specialid"]);
				int spmeid = Convert.ToInt32(dr["methodid"]);

				string spname = "";

				CNN.getspecialname(spcaid, ref spname, CNN.enLang);					

				string spsort = CNN.getSpecialMethod(spmeid);

                if (CNN.boolConfig("ShowShortWord") && CNN.enLang)
                    spname = CNN.ShowShortStr(spname);	

				setMybnSP(spid.ToString(), spsort + Common.Globals.CRLF  + spname, i, 2);
				i++;
			}

			for (int j = i;j < rows * col;j++) 
			{
				setMybnSP("", "", j, 4);		
			}

			if (listlen > totalbn)
			{
				Setspcontrol(pagenum, lastindex, listlen);
			}			
		}

		/// <summary>
		/// Rebuilds the "Sp" buttons in palQuickSp just below palMenu, one per cell of the rows
		/// left after the dish rows, laid out row by row. Example: with 5 columns, i = 7 sits at
		/// column 2, row 1.
		/// </summary>
		private void QSpecialBt()
		{
            palQuickSp.Left = 0;
            palQuickSp.Top = palMenu.Top + palMenu.Height;

			palQuickSp.Width =  btWidth * MenuCols;
            int rows = btRowNum - subMenuRows;
			palQuickSp.Height =  btHeight * rows;
			palQuickSp.Controls.Clear();

			int tmptop;
			int tmpleft;

            for (int i = 0; i < rows * MenuCols; i++)  //  rows*xx col(total bn)
			{
                
                tmpleft = (i % MenuCols) * btWidth;
                // i / MenuCols is already integer division, so the Floor does not change the row.
                tmptop = Convert.ToInt32((Math.Floor((double)(i / MenuCols))) * btHeight);
                
                Button colibutton1 = new Button();
                colibutton1.BackColor = quickSpColor;
                Common.Globals.SetMyButton(colibutton1, "Sp" + i.ToString(), "", tmpleft, tmptop, btWidth, btHeight, 60 + i, FlatStyle.Standard, specialFont);
                
				
                palQuickSp.Controls.Add(colibutton1);
            }

            btnSpPrevPage.Width = btWidth;
            btnSpPrevPage.Height = btHeight;
            btnSpNextPage.Width = btWidth;
            btnSpNextPage.Height = btHeight;

            btnSpPrevPage.Visible = false;
            btnSpNextPage.Visible = false;
		}

		/// <summary>
		/// Vertical-style variant that writes into the "Sp" buttons from index 0. It neither clears
		/// nor blanks slots, and a failed slot is skipped without advancing i.
		/// </summary>
		private void ShowQuickSpecial2(DataRow[] myDataRows, int pagenum)
		{
			int rows = btRowNum - subMenuRows;

			int col = MenuCols;
			int totalbn = rows * col;	
			int listlen = (int) myDataRows.Length;
			btnSpPrevPage.Visible = false;
			btnSpNextPage.Visible = false;

			if (listlen == 0) return;

			if (listlen > totalbn)   
			{
				totalbn = totalbn - 2;				 
			}
			
			int beginindex = (pagenum - 1) *  totalbn;			//change page, change index;
			int lastindex =  pagenum * totalbn - 1;				//index  limitation for that page
			
			if (lastindex > listlen - 1)
			{
				lastindex = listlen - 1;
			}

			int i = 0;

			for (int j = beginindex;j<=lastindex;j++)
			{
				DataRow dr =  myDataRows[j];
				int spid = Convert.ToInt32(dr["ID"]);
				int spcaid = Convert.ToInt32(dr["specialid"]);
				int spmeid = Convert.ToInt32(dr["methodid"]);

				string spname = "";

				CNN.getspecialname(spcaid, ref spname, CNN.enLang);					

				string spsort = CNN.getSpecialMethod(spmeid);

                if (CNN.boolConfig("ShowShortWord") && CNN.enLang)
                    spname = CNN.ShowShortStr(spname);	
                try
                {
                    setMybnSP2(spid.ToString(), spsort + Common.Globals.CRLF + spname, i, 2);
                    i++;
                }
                catch
                {
                    ;
                }
			}

			if (listlen > totalbn)
			{
                Setspcontrol(pagenum, lastindex, listlen);
			}

		}

		/// <summary>
		/// totalpages receives the row count, and lindex is compared against it to enable Next. The
		/// buttons sit on the last two cells of the dish grid's bottom row, relative to palMenu. In
		/// vertical style Prev moves into the last column, one row above Next.
		/// </summary>
		public void Setmenucontrol(int pagenum, int lindex, int totalpages)
		{
            Control[] ctls = this.Controls.Find("palMenu", true);
            Control palpanle = (Panel)ctls[0];

			bnpvmenu.Left = palpanle.Left + btWidth * (MenuCols - 2);
			bnpvmenu.Top = palpanle.Top + btHeight * (subMenuRows - 1); 

            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                bnpvmenu.Left = palpanle.Left + btWidth * (MenuCols - 1);
                bnpvmenu.Top = palpanle.Top + btHeight * (subMenuRows - 2); 
            }


			bnnemenu.Left = palpanle.Left + btWidth * (MenuCols - 1);
			bnnemenu.Top = palpanle.Top + btHeight * (subMenuRows - 1);
			bnpvmenu.Enabled = pagenum > 1;
			bnnemenu.Enabled = (lindex < totalpages - 1);

            // Under MenuShowStyle 1, while the category panel is showing, the dish page buttons
            // stay hidden.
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
		/// Places the quick-special page buttons on the bottom row of the full btRowNum grid. As in
		/// Setmenucontrol, totalpages is a row count.
		/// </summary>
		public void Setspcontrol(int pagenum, int lindex, int totalpages)
		{
            Control[] ctls = this.Controls.Find("palMenu", true);
            Control palpanle = (Panel)ctls[0];        


            btnSpPrevPage.Left = palpanle.Left + btWidth * (MenuCols - 2);
			btnSpPrevPage.Top = palpanle.Top + btHeight * (btRowNum - 1); 
			btnSpNextPage.Left = palpanle.Left + btWidth * (MenuCols - 1);
			btnSpNextPage.Top = palpanle.Top + btHeight * (btRowNum - 1);
			btnSpPrevPage.Enabled = pagenum > 1;
			btnSpNextPage.Enabled = (lindex < totalpages - 1);
            btnSpPrevPage.Visible = true;
            btnSpNextPage.Visible = true;
		}

		public void setMybnSm(string name, string text, int myindex, int type)
		{
                    Button mybutton = (Button)(getControl("bn" + myindex.ToString()))[0];
                    SETmybut1(mybutton, name, text, type);

                    // The Main Menu override runs after SETmybut1, which attached the dish click
                    // handler, so myButtonClear removes that handler again.
                    if (CNN.intConfig("MenuShowStyle") == 1)
                    {
                        //the last one is back 
                        if (myindex == subMenuRows * MenuCols - 1)
                        {
                            mybutton.Text = CNN.funcLang("Main Menu");
                            mybutton.BackColor = Color.BurlyWood;
                            myButtonClear(mybutton);
                            mybutton.Click -= new EventHandler(MainMenu_clicked);
                            mybutton.Click += new EventHandler(MainMenu_clicked);
                        }
                    }
		}

        private void MainMenu_clicked(object sender, EventArgs e)
        {
            NewShow();

        }

		public void setMybnSP(string name, string text, int myindex, int type)
		{
			Button mybutton = (Button) (getControl("bn" + myindex.ToString()))[0]; 
			mybutton.Tag = name;
			SETmybut1(mybutton, name, text, type);
		}

        public void setMybnSP2(string name, string text, int myindex, int type)
        {
            Button mybutton = (Button)(getControl("Sp" + myindex.ToString()))[0];
            mybutton.Tag = name;
            SETmybut1(mybutton, name, text, type);
        }
		
		/// <summary>
		/// Both click handlers are removed first, so reusing a button never stacks handlers. Type 1
		/// is a dish, 2 a quick special, and 3 and 4 only set colour with no handler, as used for
		/// blank slots.
		/// </summary>
		public void SETmybut1(Button mubtton, string name, string text, int type)
		{
			Color COLOT1 = Color.PaleTurquoise;
			Color COLOT2 = Color.Lavender;        

			myButtonClear(mubtton);
				

			mubtton.Tag = name;
			mubtton.Text = text;
            mubtton.Enabled = true;

			switch(type)
			{
				case 1:				// default BG color

					mubtton.BackColor = COLOT1;
					mubtton.Click += new System.EventHandler(Mybuton_click);

					// ishot and isDishColor take the text by ref, so the caption is re-set from it
					// afterwards. A hot dish is Tomato. Otherwise a colour id other than 8 picks
					// an "r,g,b" entry from DishColorArr, applied only when it has exactly three
					// parts.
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
							string[] colors = CNN.DishColorArr[colorid].Split(",".ToCharArray());
							if (colors.Length == 3)
							{
								mubtton.BackColor = Color.FromArgb(Convert.ToInt32(colors[0]), Convert.ToInt32(colors[1]), Convert.ToInt32(colors[2]));
							}
							mubtton.Text = text;
						}
					}
				// The combo-separator test runs after the colour choice, so a separator is always
				// Tomato.
				if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), name.ToUpper()))
				{
					mubtton.BackColor = Color.Tomato;
				}

					break;
				case 2:         //Quick special color
					mubtton.BackColor = COLOT2;
					mubtton.Click += new System.EventHandler(MyQuickSPbuton_click);
					break;
				case 3:
					mubtton.BackColor = COLOT1;
					break;
				case 4:
					mubtton.BackColor = COLOT2;
					break;
			}
		}

		/// <summary>
		/// Removing a handler that is not attached has no effect, so this can run on any button.
		/// </summary>
		public void myButtonClear(Button mybutton)
		{
			mybutton.Click -= new System.EventHandler(Mybuton_click);
			mybutton.Click -= new System.EventHandler(MyQuickSPbuton_click);
		}

		private void MyQuickSPbuton_click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// For methods 1 to 6 the fee is read from the special's column "p" + methodid, so method 3
		/// uses "p3". Any other method adds no fee. A negative stored price prompts for an amount,
		/// and cancelling returns false before any dish is changed.
		/// </summary>
		public bool addsptodishs(ArrayList dishindexlist, int specialid, int methodid, DataTable spdtable)
		{
			//get price
			DataRow spdishrow = CNN.specialdatatable.Rows.Find(specialid);
			
			double subfee = 0;
			if(methodid > 0 && methodid < 7)
			{
				subfee = Convert.ToDouble(spdishrow["p" + methodid]);
				if (subfee < 0)
				{
					frmNumInput mynuminput = new frmNumInput();
					mynuminput.ShowDialog();
					if (mynuminput.status == false)
					{
						mynuminput.Dispose();
						return false;
					}
					subfee = double.Parse(mynuminput.value);
				}
			}

			// Every listed dish receives the same fee.
			foreach (int dishindex in dishindexlist)
			{
				addsptodish(dishindex, specialid, methodid, spdtable, subfee);
			}
			return true;
		}

		/// <summary>
		/// Find with two values needs spdtable's primary key to be (dish index, special id). Not
		/// found with method 0 does nothing. Not found otherwise adds a row with item 1. Found with
		/// method 0 deletes the row. Found with the same method increments item. Found with another
		/// method overwrites the method and fee but keeps item.
		/// </summary>
		private void addsptodish(int dishindex, int specialid, int methodid, DataTable spdtable, double subfee)
		{
			DataRowCollection drc = spdtable.Rows;
			DataRow spdetailrow, ndetailrow;
			
			
			spdetailrow = drc.Find(new object[] {dishindex, specialid});

			if (spdetailrow == null)     //  not found 
			{	
				if (methodid != 0)
				{
					ndetailrow = spdtable.NewRow();

					ndetailrow["oid"] = OrderID;
					ndetailrow["DishIDindex"] = dishindex;
					ndetailrow["specialid"] = specialid;
					ndetailrow["methodid"] = methodid;
					ndetailrow["subfee"] = subfee;
					ndetailrow["item"] = 1;

					spdtable.Rows.Add(ndetailrow);
				}
			}
			else // found
			{
				if (methodid == 0)  //found and method is 0 ,delete
				{
					spdetailrow.Delete();
				}
				else
				{
					if (methodid == Convert.ToInt32(spdetailrow["methodid"]))
					{
						int thisitem = Convert.ToInt32(spdetailrow["item"]) + 1;
						spdetailrow["item"] = thisitem;
					}
					else
					{
						spdetailrow["oid"] = OrderID;
						spdetailrow["DishIDindex"] = dishindex;
						spdetailrow["specialid"] = specialid;
						spdetailrow["methodid"] = methodid;
						spdetailrow["subfee"] = subfee;
					}
				}
			}
		}

        /// <summary>
        /// Re-runs the stored filter with the same sort as CataToSubMenu. Going below page 1 is
        /// prevented only by the button being disabled there.
        /// </summary>
        private void bnpvmenu_Click(object sender, System.EventArgs e)
        {
            menupagenum--;
            string sortstr = CNN.blnShowSeq && CNN.blnHasShowSeq == true ? "showseq asc" : "submenuid asc";
            DataRow[] MyDataRows = CNN.menudatatable.Select(menufilterstr, sortstr);
            ShowSubMenu(MyDataRows, menupagenum);
        }

        private void bnnemenu_Click(object sender, System.EventArgs e)
        {
            menupagenum++;
            string sortstr = CNN.blnShowSeq && CNN.blnHasShowSeq == true ? "showseq asc" : "submenuid asc";
            DataRow[] MyDataRows = CNN.menudatatable.Select(menufilterstr, sortstr);
            ShowSubMenu(MyDataRows, menupagenum);
        }

        /// <summary>
        /// Selects specials for category 0 and for the current category, with the category-specific
        /// ones first. Unlike Next, this does not rebuild the buttons with QSpecialBt.
        /// </summary>
        private void btnSpPrevPage_Click(object sender, System.EventArgs e)
        {
            QSpMenuPageNum--;

            string sortquicksp = CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc";
            DataRow[] MyDataRows2 = CNN.quicksptable.Select("menucatid=0 or menucatid=" + CurCatagotyMenuItemName, sortquicksp);
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                ShowQuickSpecial2(MyDataRows2, QSpMenuPageNum);
            }
            else
            {

                ShowQuickSpecial(MyDataRows2, QSpMenuPageNum);
            }
        }

        private void btnSpNextPage_Click(object sender, System.EventArgs e)
        {
            QSpMenuPageNum++;

            string sortquicksp = CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc";
            DataRow[] MyDataRows2 = CNN.quicksptable.Select("menucatid=0 or menucatid=" + CurCatagotyMenuItemName, sortquicksp);
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                QSpecialBt();
                ShowQuickSpecial2(MyDataRows2, QSpMenuPageNum);

            }
            else
            {

                QSpecialBt();
                ShowQuickSpecial(MyDataRows2, QSpMenuPageNum);
            }
        }

        /// <summary>
        /// Re-running ShowMenuCategory also checks the new page's first slot, which loads that
        /// category's dishes.
        /// </summary>
        private void bnpvcat_Click(object sender, System.EventArgs e)
        {
            catpagenum --;
            ShowMenuCategory(sectionid);
        }

        private void bnnecat_Click(object sender, System.EventArgs e)
        {
            catpagenum ++;
            ShowMenuCategory(sectionid);
        }

		/// <summary>
		/// Tag holds the dish's submenu id. A combo-separator button reloads the category from
		/// CurrentRadioButton with newComboFlag set. Otherwise a sold-out dish shows a message and
		/// stops, and a dish is added only when CNN.POSOrder is true.
		/// </summary>
		private void Mybuton_click(object sender, System.EventArgs e)   //idle click subMenuid
		{
			EditSuatu = true;

			string submenuid;

			submenuid = (string)((Button) sender).Tag;

			if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), submenuid.ToUpper()))
			{
				newComboFlag = true;
                Myradiobutton_CheckedChanged(CurrentRadioButton, null);
			}
			else
			{
                if (CNN.boolConfig("SoldOutFunction"))
                {
                    if (GlobalFunctions.isDishDisabled(submenuid))
                    {
                        frmShowMess mymessage = new frmShowMess("This Dish is sold out.\r\n" + ((Button)sender).Text, 5);
                        mymessage.ShowDialog();
                        mymessage.Dispose();
                        return;
                    }
                }

                if (GlobalFunctions.isDishOutTime(submenuid))
                {
                }

                    if (GlobalFunctions.isBuffetDishAdd(submenuid, OrderType, OrderDetailDataTable) == false)
                    {
                    }
               
				plSubMenu.Visible = false;

				if (!CNN.POSOrder)
				{
					frmShowMess mymessage = new frmShowMess("Dish ID Error.\r\nTry  Database Synchronization in System Management.\r\nOr Contact Technical support Immidiately!", 5);
					mymessage.ShowDialog();
					mymessage.Dispose();
				}
        else

				AddDish(submenuid);//get submenu id
			}				
		}

		/// <summary>
		/// Shorthand for the two-argument AddDish with 0 as the second value.
		/// </summary>
		private int AddDish(string DishID)
		{
			return AddDish(DishID, 0);
		}
	}
}
