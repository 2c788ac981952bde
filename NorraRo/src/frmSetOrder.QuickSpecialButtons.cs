/*
 * Builds and pages the quick-special button grid and applies a chosen special and method to the
 * selected dishes of the open order. A click on a quick-special button reads its row from
 * CNN.quicksptable. The chosen special is then added straight away, or, in the third style, a
 * popup of methods is shown first and the special is added once a method is picked. Each change
 * writes SpecialDetailTable rows keyed by dish index and special id, sums them into the dish fee,
 * and then redraws the list. The "=>" and "<=" slots of the submenu and quick-special grids get
 * their paging handlers attached and removed here, and the page number is kept in menupagenum or
 * QSpMenuPageNum.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace NorraRo
{
	public partial class frmSetOrder : System.Windows.Forms.Form
	{
		#region changeSpMethos
		/// <summary>
		/// Sets a new method on an existing special of one dish. The price is read from column "p"
		/// plus the method id of the special's row, so method 3 reads "p3". Ids of 7 and above fall
		/// back to 0 when that column read throws, and method 0 or below leaves the fee at 0.
		/// </summary>
		private void changeSpMethos(int methodid, string dsindex, string spid)
		{
			DataRow lrow = CNN.specialdatatable.Rows.Find(spid);
			double subfee = 0;
			if (methodid > 0 && methodid < 7)
			{
				subfee = Convert.ToDouble(lrow["p" + methodid.ToString()]);
			}
			else if (methodid >= 7)
            {
                try
                {
                    subfee = Convert.ToDouble(lrow["p" + methodid.ToString()]);
                }
                catch
                {
                    subfee = subfee = 0;
                }
            }

			// Only the last row that matches the special and dish index is updated. An empty
			// dsindex or spid changes nothing.
			if (dsindex.Length > 0 && spid.Length > 0)
			{
				string filterstr = "specialid=" + spid + " and DishIDindex=" + dsindex;
				DataRow[] rowarry = SpecialDetailTable.Select(filterstr);
				if (rowarry.Length > 0)
				{
					rowarry[rowarry.Length - 1]["methodid"] = methodid;
					rowarry[rowarry.Length - 1]["subfee"] = subfee;


					// Commits the edit so the row no longer counts as modified before the fee is
					// summed again and the list is redrawn.
					SpecialDetailTable.AcceptChanges();
					double fff=0;
					RecaculateFee(Convert.ToInt32(dsindex), ref fff);
					EditSuatu = true;
					ShowList();

				}
			}
		}

		#endregion

		#region QSpecialBt
		/// <summary>
		/// Lays out the quick-special panel under palMenu with one button per free cell. The free
		/// cells are the rows left after the submenu rows, across MenuCols columns. Buttons are
		/// named Sp0, Sp1 and so on in reading order, and setMybnSP2, Setspcontrol and
		/// Clearspcontrol find them by those names.
		/// </summary>
		private void QSpecialBt()
		{
			palQuickSp.Left = 0;
			palQuickSp.Top = palMenu.Top + palMenu.Height;
			palQuickSp.Width = btWidth * MenuCols;
			int nn = btRowNum - subMenuRows;
			palQuickSp.Height = btHeight * nn;
			// Clearing the panel drops the old buttons together with any handlers attached to
			// them.
			palQuickSp.Controls.Clear();
			int createPlace, createRank;
			for (int i = 0; i < nn * MenuCols; i++)
			{
				// The integer division gives the row index. With MenuCols 5, slot 7 sits in column
				// 2 and row 1, so x is 2*btWidth and y is btHeight.
				createPlace = i % MenuCols * btWidth;
				createRank = Convert.ToInt32(Math.Floor(Convert.ToDouble(i / MenuCols)) * btHeight);
				Button bn = new Button();
				bn.BackColor = quickSpColor;
				Globals.SetMyButton(bn, "Sp" + i.ToString(), "", createPlace, createRank, btWidth, btHeight, 60 + i, FlatStyle.Standard, specialFont);
				palQuickSp.Controls.Add(bn);
			}
			btnSpPrevPage.Width = btWidth;
			btnSpPrevPage.Height = btHeight;
			btnSpNextPage.Width = btWidth;
			btnSpNextPage.Height = btHeight;
			btnSpPrevPage.Visible = false;
			btnSpNextPage.Visible = false;

		}
		#endregion

		#region ShowQuickSpecial

		/// <summary>
		/// Fills the Sp buttons with one page of quick specials. When there are more items than
		/// slots, two slots are kept back for the arrows. Example: 2 free rows and 5 columns give
		/// 10 slots, so 23 items show 8 per page, and page 2 covers indexes 8 to 15.
		/// </summary>
		private void ShowQuickSpecial2(DataRow[] myDataRows, int pagenum)
		{
			int rownum = btRowNum - subMenuRows;
			int colnum = MenuCols;
			int maxshownum = rownum * colnum;
			int totalmenunum = myDataRows.Length;
			if (totalmenunum == 0) return;
			if (totalmenunum > maxshownum) maxshownum = maxshownum - 2;
	
	
			int startindex = (pagenum - 1) * maxshownum;
			int endindex = (pagenum) * maxshownum - 1;
			// Clamps the last page to the end of the array, so a short final page fills only its
			// first slots.
			if (endindex > totalmenunum - 1) endindex = totalmenunum - 1;
			int itembeg = 0;
			for (int i = startindex; i <= endindex; i++)
			{
				DataRow ddr = myDataRows[i];
				int id = Convert.ToInt32(ddr["ID"]);
				
				int specialid = Convert.ToInt32(ddr["specialid"]);
				int methodid = Convert.ToInt32(ddr["methodid"]);
				string specialstr = "";
				CNN.getspecialname(specialid, ref specialstr, CNN.enLang);
				string maodingstr = CNN.getSpecialMethod(methodid);
                // Short words apply only when the English name is in use.
                if (CNN.boolConfig("ShowShortWord") && CNN.enLang) specialstr = CNN.ShowShortStr(specialstr);
                string memostr = maodingstr + Globals.CRLF + specialstr;
				
				// When the button is less than three font heights plus 10 tall, method and special
				// go on one line instead of two.
				if(btHeight<(CNN.MenuFontShowSize*3+10))
				{
					memostr = maodingstr + " " + specialstr;
				}
		
				// In the third style only the special name is shown, because the method is chosen
				// afterwards in the popup.
				if(CNN.boolConfig("OrderSpecial3thStyle")) memostr=specialstr;

				try
				{
					// itembeg counts the slots used on this page, so the page's first item always
					// lands in Sp0.
					setMybnSP2(id.ToString(), memostr.Trim(), itembeg, 2);
					itembeg++;
				}
				catch
				{
	
				}
			}
	
			// Only a list longer than the full grid gets arrows. Their old handlers are removed
			// before new ones are attached.
			if (totalmenunum > maxshownum)
			{
				Clearspcontrol();
				Setspcontrol(pagenum, maxshownum, totalmenunum);
			}
		}
		#endregion

		#region Setmenucontrol

		/// <summary>
		/// Turns the last two submenu slots into "=&gt;" and "&lt;=" paging buttons. lindex counts
		/// pages from zero, so "=&gt;" is live only before the last page. A live arrow gains the
		/// paging handler and loses the dish handler Mybuton_click. A dimmed arrow keeps grey text
		/// and gets no paging handler.
		/// </summary>
		public void Setmenucontrol(int pagenum, int lindex, int totalpages)
		{
            // Menu style 1 with the category panel showing skips the arrows entirely.
            if (CNN.intConfig("MenuShowStyle") == 1 && palCata.Visible) return;
		
			int menunum = subMenuRows * MenuCols;
			Button bn = (Button)(getControl("bn" + (menunum - 1).ToString())[0]);
			bn.BringToFront();
			bn.Text = "=>";
			bn.BackColor = Color.FromArgb(128, 255, 128);
			if(lindex<totalpages -1  )
			{
				bn.BackColor = Color.FromArgb(128, 255, 128);
				bn.ForeColor = Color.FromArgb(0, 0, 0);
	
				bn.Click += bnnemenu_Click;
				bn.Click -= Mybuton_click;
			}
			else
			{
				bn.BackColor = Color.FromArgb(190, 255, 190);
				bn.ForeColor = Color.FromArgb(128, 128, 128);
			}
			
			Button bp = (Button)(getControl("bn" + (menunum - 2).ToString())[0]);
			bp.BringToFront();
			bp.Text = "<=";
			if (pagenum > 1)
			{
				bp.BackColor = Color.FromArgb(128, 255, 128);
				bp.ForeColor = Color.FromArgb(0, 0, 0);
				bp.Click += bnpvmenu_Click;
				bp.Click -= Mybuton_click;
			}
			else
			{
				bp.BackColor = Color.FromArgb(190, 255, 190);
				bp.ForeColor = Color.FromArgb(128, 128, 128);
			}
		}

		#endregion

		#region ClearnextPreControl

		/// <summary>
		/// Removes the paging handlers and resets the text colour of the two arrow slots. When
		/// there are fewer total rows than submenu rows, the slots are counted from btRowNum
		/// instead.
		/// </summary>
		public void Clearmenucontrol()
		{
			int menunum = subMenuRows*MenuCols;
			if(btRowNum<subMenuRows) menunum = btRowNum * MenuCols;
			Button bn = (Button)(getControl("bn" + (menunum - 1).ToString())[0]);
			bn.ForeColor = Color.FromArgb(0, 0, 0);
			bn.Click -= bnnemenu_Click;
			Button bp = (Button)(getControl("bn" + (menunum - 2).ToString())[0]);
			bp.ForeColor = Color.FromArgb(0, 0, 0);
			bp.Click -= bnpvmenu_Click;
		}

		#endregion

		#region Clearspcontrol

		/// <summary>
		/// Undoes Setspcontrol on the same two slots. In the vertical style these are the last two
		/// Sp buttons. Otherwise they are the last two bn buttons of the whole btRowNum by MenuCols
		/// grid.
		/// </summary>
		public void Clearspcontrol()
		{
			Button bn, bp;
			int menunum ;
			if(CNN.boolConfig("VerticalStyleMenu"))
			{
				 menunum = (btRowNum - subMenuRows) * MenuCols;
				bn = (Button)(getControl("Sp" + (menunum - 1).ToString())[0]);
				bp = (Button)(getControl("Sp" + (menunum - 2).ToString())[0]);
			}
			else
			{ menunum = btRowNum * MenuCols;
				bn = (Button)(getControl("bn" + (menunum - 1).ToString())[0]);
				bp = (Button)(getControl("bn" + (menunum - 2).ToString())[0]);
			}
			bn.ForeColor = Color.FromArgb(0, 0, 0);
			bn.Click -= btnSpNextPage_Click;
			bp.ForeColor = Color.FromArgb(0, 0, 0);
			bp.Click -= btnSpPrevPage_Click;
		}

		#endregion

		#region Setspcontrol

		/// <summary>
		/// The third argument is the total number of items, not a page count. With pagesize 8 and
		/// 23 items, page 2 gives 16 &lt; 23, so "=&gt;" is live, while page 3 gives 24, so it is
		/// dimmed.
		/// </summary>
		public void Setspcontrol(int pagenum, int pagesize, int totalpages)
		{
			Button bn, bp;
			int menunum ;
			if(CNN.boolConfig("VerticalStyleMenu"))
			{
				menunum = (btRowNum - subMenuRows) * MenuCols;
				bn = (Button)(getControl("Sp" + (menunum - 1).ToString())[0]);
				bp = (Button)(getControl("Sp" + (menunum - 2).ToString())[0]);
			}
			else
			{  menunum = btRowNum * MenuCols;
				bn = (Button)(getControl("bn" + (menunum - 1).ToString())[0]);
				bp = (Button)(getControl("bn" + (menunum - 2).ToString())[0]);
			}
			bn.BringToFront();
			bn.Text = "=>";
			bn.BackColor = Color.FromArgb(128, 255, 128);
			if (pagenum * pagesize < totalpages)
			{
				bn.BackColor = Color.FromArgb(128, 255, 128);
				bn.ForeColor = Color.FromArgb(0, 0, 0);
				bn.Click += btnSpNextPage_Click;
			}
			else
			{
				bn.BackColor = Color.FromArgb(190, 255, 190);
				bn.ForeColor = Color.FromArgb(128, 128, 128);
			}
	
			bp.BringToFront();
			bp.Text = "<=";
			// The back arrow reads the QSpMenuPageNum field, not the pagenum argument.
			if (QSpMenuPageNum > 1)
			{
				bp.BackColor = Color.FromArgb(128, 255, 128);
				bp.ForeColor = Color.FromArgb(0, 0, 0);
				bp.Click += btnSpPrevPage_Click;
			}
			else
			{
				bp.BackColor = Color.FromArgb(190, 255, 190);
				bp.ForeColor = Color.FromArgb(128, 128, 128);
			}
		}

		#endregion

		#region setMybnSm
		/// <summary>
		/// Fills one bn slot through SETmybut1, which clears the dish and quick-special handlers
		/// first.
		/// </summary>
		public void setMybnSm(string name, string text, int myindex, int type)
		{
			Button bnt = (Button)(getControl("bn" + myindex.ToString())[0]);
			SETmybut1(bnt, name, text, type);
			if (CNN.intConfig("MenuShowStyle") == 1)
			{
				// In menu style 1 the last submenu slot becomes a "Main Menu" button. Its other
				// handlers are removed first, so a click runs Main Menu once.
				if (myindex == subMenuRows * MenuCols - 1)
				{
					bnt.Text = CNN.funcLang("Main Menu");
					bnt.BackColor = Color.BurlyWood;
					myButtonClear(bnt);
					bnt.Click -= new System.EventHandler(MainMenu_clicked);
					bnt.Click += new System.EventHandler(MainMenu_clicked);
				}
				
			}
		}

		private void MainMenu_clicked(object sender, EventArgs e)
		{
			NewShow();
		}
		/// <summary>
		/// Detaching btnSpNextPage_Click first means a slot that was a next-page arrow does not
		/// page when it is reused for an item.
		/// </summary>
		public void setMybnSP(string name, string text, int myindex, int type)
		{
			Button bnt = (Button)(getControl("bn" + myindex.ToString())[0]);
			bnt.Tag = name;
			bnt.ForeColor = Color.FromArgb(0, 0, 0);
			try
			{
				bnt.Click -= btnSpNextPage_Click;
			}
			catch
			{

			}
			SETmybut1(bnt, name, text, type);
		}
		/// <summary>
		/// Targets the Sp buttons created by QSpecialBt rather than the bn submenu grid.
		/// </summary>
		public void setMybnSP2(string name, string text, int myindex, int type)
		{
			Button bnt = (Button)(getControl("Sp" + myindex.ToString())[0]);
			bnt.Tag = name;
			SETmybut1(bnt, name, text, type);
		}
		/// <summary>
		/// Sets a button's tag, text and handler by type. Type 1 is a dish, 2 a quick special, 3
		/// and 4 set only a colour, 5 pages back and 6 pages forward. The old dish and
		/// quick-special handlers are removed first, so calling it again on the same button does
		/// not stack those handlers.
		/// </summary>
		public void SETmybut1(Button mubtton, string name, string text, int type)
		{
			Color ccc1 = Color.PaleTurquoise;
			Color ccc2 = Color.Lavender;
			myButtonClear(mubtton);
			mubtton.Tag = name;
			mubtton.Text = text;
			mubtton.Enabled = true;
			switch (type)
				{
					case 1:
					mubtton.ForeColor = Color.FromArgb(0, 0, 0);
					mubtton.BackColor = ccc1;
					mubtton.Click += Mybuton_click;
					// A hot dish turns Tomato. The text is passed by ref and then written back, so
					// the call may rewrite the text shown.
					if(CNN.ishot( ref text)==1)
					{
						mubtton.BackColor = Color.Tomato;
						mubtton.Text = text;
					}
					else
					{
						// Any result other than 8 is an index into DishColorArr, whose entry must
						// be exactly three comma-separated numbers to set the RGB background.
						int rtn = CNN.isDishColor(ref text);
						if (rtn != 8)
						{
							string[] arr = CNN.DishColorArr[rtn].Split(",".ToCharArray());
							if(arr.Length==3)
							{
								mubtton.BackColor=Color.FromArgb(Convert.ToInt32(arr[0]),Convert.ToInt32(arr[1]),Convert.ToInt32(arr[2]));
							}
							mubtton.Text = text;
						}
						
					}

					 // A name containing the combo separator overrides any colour chosen above
					 // with Tomato.
					 if(CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), name.ToUpper()))
					 {
						 mubtton.BackColor = Color.Tomato;
					 }
					break;
					case 2:
					mubtton.BackColor = ccc2;
					mubtton.Click += MyQuickSPbuton_click;
					break;
					case 3:
					mubtton.BackColor = ccc1;
					break;
					case 4:
					mubtton.BackColor = ccc2;
					
					break;
					case 5:
					mubtton.Click += bnpvmenu_Click;
					mubtton.BackColor = Color.FromArgb(128, 255, 128);
					break;
					case 6:
					mubtton.Click += bnnemenu_Click;
					mubtton.BackColor = Color.FromArgb(128, 255, 128);
					break;
				}
		}
		/// <summary>
		/// Removes only the dish and quick-special handlers. Paging handlers are removed through
		/// Clearmenucontrol, Clearspcontrol or setMybnSP.
		/// </summary>
		public void myButtonClear(Button mybutton)
		{
			mybutton.Click -= Mybuton_click;
			mybutton.Click -= MyQuickSPbuton_click;
		}
		#endregion

		#region supeclsick

		/// <summary>
		/// Handles a quick-special click. The button's tag is the key into CNN.quicksptable, and
		/// nothing happens when the order is empty or the tag is blank. If GetDishIndexID returns
		/// dishes, the special goes to all of them. Otherwise it goes to the current row,
		/// currentOldDishIndex, whose 1-based dish index is that row number plus one.
		/// </summary>
		private void MyQuickSPbuton_click(object sender, System.EventArgs e)
		{
			if (OrderDetailDataTable.Rows.Count == 0) return;
			string tagstr = ((Button)sender).Tag.ToString().Trim();
			if (tagstr.Length == 0) return;
			palListEd.Visible = false;
			if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
			if (!CNN.boolConfig("MenuMultiSelect"))
			{
				MultiSelect = false;
			}
	
			ArrayList dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {
                int spindex = Convert.ToInt32(tagstr);
                DataRow ddrows = CNN.quicksptable.Rows.Find(spindex);
                int methodid = Convert.ToInt32(ddrows["methodid"]);
                // With the separate quick-special panel, the method picked there in the method
                // field overrides the method stored in the row.
                if (CNN.boolConfig("QuickSpecialAlonePlnel")) methodid = method;
                int specialid = Convert.ToInt32(ddrows["specialid"]);

                if (CNN.boolConfig("OrderSpecial3thStyle"))
                {
                    // Places the method popup at the cursor, pulled back so that its two columns
                    // and five rows stay inside palShow.
                    plSubMenu.Width = 2 * btWidth + 40;
                    int popsubMenuRows = CNN.intConfig("PopupSubmenuNum");
                    if (popsubMenuRows < 4) popsubMenuRows = 4;
                    Point mos = this.PointToClient(System.Windows.Forms.Cursor.Position);
                    if (mos.X + (btWidth * 2 + 40) - palShow.Left > palShow.Width)
                    {
                        plSubMenu.Left = palShow.Width - (btWidth * 2 + 40);
                    }
                    else
                    {
                        plSubMenu.Left = mos.X - palShow.Left;
                    }
                    if (mos.Y + btHeight * 5 - palShow.Top > palShow.Height)
                    {
                        plSubMenu.Top = palShow.Height - btHeight * 5;
                    }
                    else
                    {
                        plSubMenu.Top = mos.Y - palShow.Top;
                    }
                    // If the cursor is over the quick-input panel, the popup is moved to the right
                    // of that panel and aligned with its top instead.
                    if (palQinput.Visible && mos.Y > palQinput.Top && mos.X < palQinput.Left + palQinput.Width)
                    {
                        plSubMenu.Left = palQinput.Left + palQinput.Width - palShow.Left;
                        plSubMenu.Top = palShow.Top + palShow.Height - palQinput.Height;
                    }
                    plSubMenu.Visible = true;
                    plSubMenu.BringToFront();
                    ShowSpModel(specialid);
                }
                else if (addsptodishs(dishindexlist, specialid, methodid, SpecialDetailTable))
                {
                    // After a successful add, the method field is reset to 8 and the mSp button
                    // for that method is recoloured. mSp buttons are numbered from 0, so method 3
                    // maps to mSp2.
                    if (CNN.boolConfig("QuickSpecialAlonePlnel"))
                    {
                        method = 8;
                        Button btn = (Button)(getControl("mSp" + (methodid - 1))[0]);
                        btn.BackColor = Color.FromArgb(50, 50, 64);
                    }
                    double fff = 0;
                    foreach (int i in dishindexlist)
                    {
                        RecaculateFee(i, ref fff);
                    }

                    ShowList();
                    // Customer display type 1 or 2 is sent the updated totals text from
                    // lbconclusion.
                    if (CNN.intConfig("customerdisplayType") == 1)
                    {
                        CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                    }
                    if (CNN.intConfig("customerdisplayType") == 2)
                    {
                        CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                    }
                }
            }
            else
            {
                // A row marked deleted takes no specials.
                if (CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"])) return;
                int spindex = Convert.ToInt32(tagstr);
                DataRow ddrows = CNN.quicksptable.Rows.Find(spindex);
                int methodid = Convert.ToInt32(ddrows["methodid"]);
                int specialid = Convert.ToInt32(ddrows["specialid"]);
                if (CNN.boolConfig("OrderSpecial3thStyle"))
                {
                    plSubMenu.Width = 2 * btWidth + 40;
                    int popsubMenuRows = CNN.intConfig("PopupSubmenuNum");
                    if (popsubMenuRows < 4) popsubMenuRows = 4;
                    Point mos = this.PointToClient(System.Windows.Forms.Cursor.Position);
                    if (mos.X + (btWidth * 2 + 40) - palShow.Left > palShow.Width)
                    {
                        plSubMenu.Left = palShow.Width - (btWidth * 2 + 40);
                    }
                    else
                    {
                        plSubMenu.Left = mos.X - palShow.Left;
                    }
                    if (mos.Y + btHeight * 5 - palShow.Top > palShow.Height)
                    {
                        plSubMenu.Top = palShow.Height - btHeight * 5;
                    }
                    else
                    {
                        plSubMenu.Top = mos.Y - palShow.Top;
                    }
                    if (palQinput.Visible && mos.Y > palQinput.Top && mos.X < palQinput.Left + palQinput.Width)
                    {
                        plSubMenu.Left = palQinput.Left + palQinput.Width - palShow.Left;
                        plSubMenu.Top = palShow.Top + palShow.Height - palQinput.Height;
                    }
                    plSubMenu.Visible = true;
                    plSubMenu.BringToFront();
                    ShowSpModel(specialid);
                }
                else
                {
                    // Only methods 1 to 6 are priced in this path, and a missing special row keeps
                    // the fee at 0. A negative stored price means the fee is typed in. Cancelling
                    // that dialog returns before anything is added.
                    double subfee = 0;
                    if (methodid > 0 && methodid < 7)
                    {
                        DataRow ddr = CNN.specialdatatable.Rows.Find(specialid);
                        if (ddr != null)
                        {
                            subfee = Convert.ToDouble(ddr["p" + methodid.ToString()]);
                        }

                        if (subfee < 0)
                        {
                            frmNumInput dd = new frmNumInput();
                            dd.ShowDialog();
                            if (!dd.status) { dd.Dispose(); return; }
                            subfee = Double.Parse(dd.value);
                        }
                    }
                    addsptodish(currentOldDishIndex + 1, specialid, methodid, SpecialDetailTable, subfee);
					moreSpShow(currentOldDishIndex + 1);
                    double fff = 0;
                    RecaculateFee(currentOldDishIndex + 1, ref fff);
                    ShowList();
                    if (CNN.intConfig("customerdisplayType") == 1)
                    {
                        CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                    }
                    if (CNN.intConfig("customerdisplayType") == 2)
                    {
                        CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                    }
                }
            }
		}
		/// <summary>
		/// Builds the method popup as two columns of buttons, with one per row of spMethodTB, which
		/// is loaded on first use. Each button's tag holds the special id, and its name is "SpMode"
		/// plus the method id. Five methods give 3 rows with the last item in row 2, column 0, so
		/// Cancel goes in row 2, column 1. Four methods fill 2 rows, so a third row is added for
		/// Cancel.
		/// </summary>
		private void ShowSpModel(int spid)
		{
			if(CNN.spMethodTB.Rows.Count==0)MainLibLite.loadspMethodTB();
			DataRow[] dr = CNN.spMethodTB.Select();
			string bnid;
			string bnname = "";
			int createPlace, createRank;
			int ralength = dr.Length;


			int popRows=Convert.ToInt32((ralength+1)/2);
			if(ralength%2==0) popRows++;
			int popCols=popRows*2;
			
			plSubMenu.Height=btHeight*popRows;
			plSubMenu.Controls.Clear();
			for (int i = 0; i < ralength; i++)
			{
				int up=i;
				createPlace = up % 2 * (btWidth+20);
				createRank = Convert.ToInt32(Math.Floor(Convert.ToDouble(up / 2)) * btHeight);
				DataRow ddr = dr[i];
				bnid = ddr["MethodID"].ToString();

				bnname = CNN.enLang ? ddr["enName"].ToString() : 
					(CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(ddr["CnName"].ToString()) : ddr["CnName"].ToString());
				// With a third language, the text after the separator is shown in state 3, and the
				// text before it in state 1.
				if (CNN.Lang3 && CNN.LangStatus == 3)
				{
					int curpos = bnname.IndexOf(CNN.config("ThirdLanguageSeparator"));
					if (curpos != -1) bnname = bnname.Substring(curpos + 1);
				}
				if (CNN.Lang3 && CNN.LangStatus == 1)
				{
					int curpos = bnname.IndexOf(CNN.config("ThirdLanguageSeparator"));
					if (curpos != -1) bnname = bnname.Substring(0, curpos);
				}

				Button bn = new Button();
				bn.Tag = spid;
				bn.BackColor = Color.Aquamarine;
				Globals.SetMyButton(bn, "SpMode" + bnid, bnname, createPlace, createRank, btWidth+20, btHeight, i, FlatStyle.Popup,menuFont);
				plSubMenu.Controls.Add(bn);
				bn.Click += SpMode_click;
				
			}
			string label=CNN.funcLang("Cancel");
			Button bncancel=new Button();
			Globals.SetMyButton(bncancel, "btnSubMenuClose", label, btWidth+20, btHeight*(popRows-1), btWidth+20, btHeight, 3, FlatStyle.Popup, menuFont);
			bncancel.BackColor = Color.Aquamarine;
			plSubMenu.Controls.Add(bncancel);
			bncancel.Click+=btnSubMenuClose_Click;

		}

		/// <summary>
		/// Recovers the method id from the button name and the special id from the tag, then
		/// applies them as a quick special would be.
		/// </summary>
		private void SpMode_click(object sender, System.EventArgs e)
		{
			EditSuatu = true;
			palListEd.Visible = false;
			if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
			if (!CNN.boolConfig("MenuMultiSelect"))
			{
				MultiSelect = false;
			}
	
			string tmp = ((Button)sender).Name.Replace("SpMode", "");
			MyQuickSPbuton3th(Convert.ToInt32(((Button)sender).Tag), Convert.ToInt32(tmp));
		}
		/// <summary>
		/// Same flow as the quick-special click, but with the method already chosen. The popup is
		/// hidden at the end, even when no change was made.
		/// </summary>
		private void MyQuickSPbuton3th(int spid, int mid)
		{
			palListEd.Visible = false;
			if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
			if (!CNN.boolConfig("MenuMultiSelect"))
			{
				MultiSelect = false;
			}
			ArrayList dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {
                if (addsptodishs(dishindexlist, spid, mid, SpecialDetailTable))
                {
                    double fff = 0;
                    foreach (int i in dishindexlist)
                    {
                        RecaculateFee(i, ref fff);
                    }
                    ShowList();
                    EditSuatu = true;
                    if (CNN.intConfig("customerdisplayType") == 1)
                    {
                        CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                    }
                    if (CNN.intConfig("customerdisplayType") == 2)
                    {
                        CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                    }
                }
            }
            else
            {
                if (CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"])) return;
                     double subfee = 0;
                     if (mid > 0 && mid < 7)
                     {
                         DataRow ddr = CNN.specialdatatable.Rows.Find(spid);
                         if (ddr != null)
                         {
                             subfee = Convert.ToDouble(ddr["p" + mid.ToString()]);
                         }

                         if (subfee < 0)
                         {
                             frmNumInput dd = new frmNumInput();
                             dd.ShowDialog();
                             if (!dd.status) { dd.Dispose(); return; }
                             subfee = Double.Parse(dd.value);
                         }
                     }
                     addsptodish(currentOldDishIndex + 1, spid, mid, SpecialDetailTable, subfee);
                     moreSpShow(currentOldDishIndex + 1);
                     EditSuatu = true;
                     double fff = 0;
                     RecaculateFee(currentOldDishIndex + 1, ref fff);
                     ShowList();
                     if (CNN.intConfig("customerdisplayType") == 1)
                     {
                         CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                     }
                     if (CNN.intConfig("customerdisplayType") == 2)
                     {
                         CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                     }
                }
			plSubMenu.Visible = false;
		}
		/// <summary>
		/// Works out one fee for the special and method, then adds it to each listed dish and
		/// refreshes its special display. Returns false only when the fee prompt is cancelled, in
		/// which case no dish is changed.
		/// </summary>
		public bool addsptodishs(ArrayList dishindexlist, int specialid, int methodid, DataTable spdtable)
		{
			DataRow ddr = CNN.specialdatatable.Rows.Find(specialid);
			double subfee = 0;
            if (methodid > 0 && methodid < 7)
            {
                subfee = Convert.ToDouble(ddr["p" + methodid.ToString()]);
                if (subfee < 0)
                {
                    frmNumInput dd = new frmNumInput();
                    dd.ShowDialog();
                    if (!dd.status) { dd.Dispose(); return false; }
                    subfee = Double.Parse(dd.value);
                }
            }
            else if (methodid >= 7)
            {
                try
                {
                    subfee = Convert.ToDouble(ddr["p" + methodid.ToString()]);
                }
                catch
                {
                    subfee = subfee = 0;
                }
            }
			foreach (int i in dishindexlist)
			{
				addsptodish(i, specialid, methodid, spdtable, subfee);
				moreSpShow(i);
			}
            return true;
		}
		/// <summary>
		/// The dish index is 1-based and maps to row dishindex-1. A finished dish is refused with a
		/// message unless IsAddAfterSendAll is set. Special rows are keyed by dish index and
		/// special id, so a dish holds at most one row per special.
		/// </summary>
		private void addsptodish(int dishindex, int specialid, int methodid, DataTable spdtable, double subfee)
		{
			sp_mod_change_tag = dishindex + "_" + specialid;
			if (CNN.GetBoolean(OrderDetailDataTable.Rows[dishindex - 1]["finished"]) && !CNN.boolConfig("IsAddAfterSendAll"))
			{
				string dishname = "";
				CNN.getDishName(OrderDetailDataTable.Rows[dishindex - 1]["dishid"].ToString(), ref dishname);
				frmShowMess mss = new frmShowMess("This Dish (" + dishname + ") is finished!.\r\n", 3);
				mss.ShowDialog();
				mss.Dispose();
				return;
			}
			DataRow PK = spdtable.Rows.Find(new object[] { dishindex, specialid });
			// A new row starts with an item count of 1, and method 0 adds nothing. The page
			// counters are then moved back by one so the list display stays in step.
			if (PK == null)//插入新行
			{if (methodid != 0)
				{
					DataRow newrow = spdtable.NewRow();
					newrow["oid"] = OrderID;
					newrow["DishIDindex"] = dishindex;
					newrow["specialid"] = specialid;
					newrow["methodid"] = methodid;
					newrow["subfee"] = subfee;
					newrow["item"] = 1;
					spdtable.Rows.Add(newrow);

					if (!CNN.boolConfig("MenulistSpNoShowEdit") && !CNN.boolConfig("PopupSpEditPanel"))
					{
						CurrPageButtonNum--;
						if (iPnlistItemIndex2Show > iCurrPageStartIndex) iPnlistItemIndex2Show--;
					}
					else
					{

						if (iPnlistItemIndex2Show > iCurrPageStartIndex) iPnlistItemIndex2Show--;
					}
				}
			}
			else
			{
				// Method 0 deletes the existing row. Choosing the same method again raises its
				// count, so a second click gives item 2. A different method replaces the method
				// and fee but keeps the count.
				if (methodid == 0)
				{
					PK.Delete();
				}
				else
				{
					if (methodid == Convert.ToInt32(PK["methodid"]))
					{
						int itm = Convert.ToInt32(PK["item"]) + 1;
						PK["item"] = itm;
					}
					else
					{
						PK["oid"] = OrderID;
						PK["DishIDindex"] = dishindex;
						PK["specialid"] = specialid;
						PK["methodid"] = methodid;
						PK["subfee"] = subfee;
					}

				}
			}
			EditSuatu = true;
		}
		#endregion

		#region RecaculateFee

		/// <summary>
		/// Sets the dish fee to the sum of subfee times item over its special rows, and also
		/// returns it through fee. Example: rows of 1.5 x 2 and 0.5 x 1 give 3.5. This replaces the
		/// stored value rather than adding to it. It assumes a detail row with indexs equal to
		/// dishindex exists.
		/// </summary>
		private void RecaculateFee(int dishindex, ref double fee)
		{
			DataRow[] ddr1 = OrderDetailDataTable.Select("indexs=" + dishindex);

			DataRow[] ddr2 = SpecialDetailTable.Select("DishIDindex=" + dishindex);
			double sfee = 0;
			for (int i = 0; i <= ddr2.Length - 1; i++)
			{
				sfee += Convert.ToDouble(ddr2[i]["subfee"]) * Convert.ToInt32(ddr2[i]["item"]);
			}
			ddr1[0]["fee"] = sfee;
			fee = sfee;
		}
		#endregion

		#region   SplitDish
		/// <summary>
		/// Splits one unit off each listed row with a quantity above 1. A quantity of 3 is saved as
		/// 2, and splitorder then creates a new row of 1, which is saved as an insert. Rows with a
		/// quantity of 1 or less are left as they are.
		/// </summary>
		private void SplitDish(ArrayList arraylistindex)
		{
			foreach (int arrindex in arraylistindex)
			{
				DataRow dr = OrderDetailDataTable.Rows.Find(arrindex);
				double quantity = Convert.ToDouble(dr["quantity"]);
				if (quantity > 1)
				{
					double onequantity = 1;
					dr["quantity"] = quantity - onequantity;
					SaveDataRowToDB(dr, false);
					DataRow newdr = CNN.splitorder(dr, arrindex, OrderDetailDataTable, SpecialDetailTable, onequantity, OrderID);
					SaveDataRowToDB(newdr, true);
				}
			}
		}
		#endregion

		#region bnpvmenu_Click
		/// <summary>
		/// The text check makes a leftover handler do nothing unless the slot currently shows the
		/// arrow.
		/// </summary>
		private void bnpvmenu_Click(object sender, System.EventArgs e)
		{
			string tstr = ((Button)sender).Text;
			if (tstr.Trim() != "<=") return;
			palListEd.Visible = false;
			if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
			if (!CNN.boolConfig("MenuMultiSelect"))
			{
				MultiSelect = false;
			}
			this.menupagenum--;
			// Sorts by showseq only when both flags are set, and by submenuid otherwise.
			string sort = CNN.blnShowSeq && CNN.blnHasShowSeq ? "showseq asc" : "submenuid asc";
			if (menupagenum < 1) menupagenum = 1;
			DataRow[] myDataRows = CNN.menudatatableNoSp.Select(menufilterstr, sort);
			ShowSubMenu(myDataRows, menupagenum);
		}
		#endregion

		#region bnnemenu_Click
		/// <summary>
		/// Not clamped at the top. The arrow gets this handler only when Setmenucontrol finds a
		/// later page.
		/// </summary>
		private void bnnemenu_Click(object sender, System.EventArgs e)
		{
			string tstr = ((Button)sender).Text;
			if (tstr.Trim() != "=>") return;
			palListEd.Visible = false;
			if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
			if (!CNN.boolConfig("MenuMultiSelect"))
			{
				MultiSelect = false;
			}
			this.menupagenum++;
			string sort = CNN.blnShowSeq && CNN.blnHasShowSeq ? "showseq asc" : "submenuid asc";
			DataRow[] myDataRows = CNN.menudatatableNoSp.Select(menufilterstr, sort);
			ShowSubMenu(myDataRows, menupagenum);
		}
		#endregion

		#region btnSpPrevPage_Click
		private void btnSpPrevPage_Click(object sender, System.EventArgs e)
		{
			string tstr = ((Button)sender).Text;
			if (tstr.Trim() != "<=") return;
			palListEd.Visible = false;
			if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
			if (!CNN.boolConfig("MenuMultiSelect"))
			{
				MultiSelect = false;
			}

			QSpMenuPageNum--;
			if (QSpMenuPageNum < 1) QSpMenuPageNum = 1;
			// Includes shared quick specials (menucatid 0) together with those of the current
			// category, and the descending sort lists the category's own entries first.
			string sort = CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc";
			DataRow[] myDataRows = CNN.quicksptable.Select("menucatid=0 or menucatid=" + CurCatagotyMenuItemName, sort);
			if(CNN.boolConfig("VerticalStyleMenu"))
			{
				ShowQuickSpecial2(myDataRows, QSpMenuPageNum);
			}
			else
			{
			ShowQuickSpecial(myDataRows, QSpMenuPageNum);

			}

		}
		#endregion

		#region btnSpNextPage_Click
		private void btnSpNextPage_Click(object sender, System.EventArgs e)
		{
			string tstr = ((Button)sender).Text;
			if (tstr.Trim() != "=>") return;
			palListEd.Visible = false;
			if (!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible = false;
			if (!CNN.boolConfig("MenuMultiSelect"))
			{
				MultiSelect = false;
			}

			// The next-page arrow rebuilds the Sp buttons through QSpecialBt before filling them,
			// so any handlers attached to the old buttons are dropped with them.
			QSpMenuPageNum++;
			string sort = CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc";
			DataRow[] myDataRows = CNN.quicksptable.Select("menucatid=0 or menucatid=" + CurCatagotyMenuItemName, sort);
			if(CNN.boolConfig("VerticalStyleMenu"))
			{
				QSpecialBt();
				ShowQuickSpecial2(myDataRows, QSpMenuPageNum);
			}
			else
			{
				QSpecialBt();
				ShowQuickSpecial(myDataRows, QSpMenuPageNum);
			}
		}
		#endregion
	}
}
