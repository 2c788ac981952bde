/*
 * Runs the menu-setup form's three-level button grid: a section radio button pages that section's
 * categories onto radio buttons named "Ca0", "Ca1" and so on, and checking a category fills the
 * dish buttons "bn…" and quick-special buttons "Sp…" from CNN's DataTables. Each grid is paged by
 * its own page-number field, and when a list overflows, two cells are given up to previous/next
 * buttons, so a page holds rows*cols-2 items. Clicking a filled cell opens its edit group box,
 * while clicking a blank cell starts creating a new category, dish or quick special. Fields such
 * as menufilterstr, menupagenum, subMenuRows, CurCatagotyMenuItemName and isFirstTime carry one
 * click's query to the later paging clicks. AddDish adds a dish to OrderDetailDataTable or raises
 * its quantity, and it can show child dishes, chain to a next category or start a combo.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using Common;
using System.Linq;

namespace NorraRo
{
    public partial class frmMenuSet : Form
	{
		/// <summary>
		/// Gives a section radio button the shared section colours, font and caption, and routes
		/// its clicks to the section handler.
		/// </summary>
		public void SetSectionBT(RadioButton rd, string buttontext)
		{
			rd.BackColor = sectionBgcolor;
			rd.ForeColor = sectioncolor;
			rd.Font = sectionFont;
			rd.Text = buttontext;
			rd.Click += new System.EventHandler(rdA_CheckedChanged_1);
		}

		private void ShowList()
		{        
		}

		/// <summary>
		/// The section number comes from the button's Tag through int.Parse. A button with both
		/// blank text and a blank Tag is ignored. When sectionRows is at least 1, PrevSectionRd
		/// tracks the highlighted button: the old one goes back to the standard colour and style,
		/// and the new one becomes flat with sectionCurrentColor.
		/// </summary>
		private void rdA_CheckedChanged_1(object sender, EventArgs e)
		{          
			if (((RadioButton)sender).Text == "")
			{
				if (((RadioButton)sender).Tag.ToString().Trim() == "") return;
			}
			int newSection = int.Parse(((RadioButton)sender).Tag.ToString());
			if (sectionRows >= 1)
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
			// Clearing isFirstTime makes the next category check reload dishes, even for the same
			// category id, because CataToSubMenu skips reloading when the id equals isFirstTime.
			isFirstTime = "";
			ClearSubMenu();
			SetSection(newSection);
		}

		/// <summary>
		/// Category paging is reset to page 1 first, so switching section always starts on the
		/// first category page. sectionid is the value the category page buttons pass back into
		/// ShowMenuCategory.
		/// </summary>
		private void SetSection(int section)
		{
			catpagenum = 1;
			sectionid = section;
			CurrentSectionID = section;
			showSectionEdit();
			CataRD();			
			ShowMenuCategory(sectionid);
		}

		/// <summary>
		/// Passing true makes Find search nested child controls too. Callers take element 0, so a
		/// name with no match throws an index exception.
		/// </summary>
		private Control[] getControl(string controlname)
		{
			Control[] control = Controls.Find(controlname, true);
			return control;
		}

		/// <summary>
		/// Returns -1 for section 0 without touching any buttons, and 0 otherwise. Categories with
		/// id 0 or below are excluded, and disabled ones are excluded unless ChShowAll is checked.
		/// Rows are sorted by showseq only when both show-sequence flags are set, and otherwise by
		/// MenuCatagoryID.
		/// </summary>
		private int ShowMenuCategory(int Section)
		{
			if (Section == 0)
			{
				return -1;
			}
			CurrentSectionID = Section;
			int pagesize = CataRows * CataCols;
			string sortstr = ((!CNN.blnShowSeq || !CNN.blnHasShowSeq) ? "MenuCatagoryID" : "showseq");
			string condition = ((!ChShowAll.Checked) ? " and disabled = 0  and menucatagoryID >0" : " and menucatagoryID >0 ");
			DataRow[] dr = CNN.menucattableAll.Select(("section = " + Section + condition), sortstr);
			int iTotal = dr.Length;
			// Example: CataRows 2 and CataCols 5 give a pagesize of 10. Twelve categories overflow
			// it, so pagesize drops to 8: page 1 shows items 0–7 and page 2 shows items 8–11. When
			// CataRows is below btRowNum, cells "Ca9" and "Ca8" are disabled.
			if (iTotal > pagesize)
			{
				if (CataRows < btRowNum)
				{
					((RadioButton)getControl("Ca" + (pagesize - 1)).GetValue(0)).Enabled = false;
					((RadioButton)getControl("Ca" + (pagesize - 2)).GetValue(0)).Enabled = false;
				}
				pagesize -= 2;
				bnnecat.Visible = true;
				bnpvcat.Visible = true;
			}
			else
			{
				bnnecat.Visible = false;
				bnpvcat.Visible = false;
			}
			// Continuing the example, page 2 gives fIndex 8 and lIndex 15, which is clipped to 11.
			// Next is then disabled because no item lies past index 11.
			int fIndex = (catpagenum - 1) * pagesize;
			bnpvcat.Enabled = catpagenum > 1;
			int lIndex;
			lIndex = catpagenum * pagesize - 1;
			if (lIndex > iTotal - 1)
			{
				lIndex = iTotal - 1;
			}
			bnnecat.Enabled = lIndex < iTotal - 1;
			int categoryId = 0;
			string name;
			int catedex = 0;
			for (int index = fIndex; index <= lIndex; index++)
			{
				DataRow dRow = dr[index];
				categoryId = Convert.ToInt32(dRow["MenuCatagoryID"]);
				if (CNN.enLang)
				{
					name = dRow["EnName"].ToString();
				}
				else
				{
					// The Chinese name is passed through TurnSampleCH only when the
					// SampleChimeseTexT config flag is on.
					name = (CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(dRow["CNCatagoryName"].ToString()) : dRow["CNCatagoryName"].ToString());
				}
				string tagstring = "";
				if (CNN.blnHasPrintSeq && CNN.blnPrintSeq)
				{
					tagstring = dRow["printseq"].ToString();
				}
				setMyradioSet(categoryId.ToString(), name, tagstring, catedex);
				catedex++;
			}
			// Blanks out the rest of the page so categories from the previous page don't linger.
			// In the example, page 2 shows 4 categories and then blanks cells 4 to 7.
			for (int index = lIndex + 1; index <= (pagesize - 1) + fIndex; index++)
			{
				setMyradioSet("", "", "", catedex);
				catedex++;
			}
			return 0;
		}

		/// <summary>
		/// Button colour follows MenuShowStyle 1 first, then a non-empty MenuCatagoryColor config;
		/// otherwise the colour is left as it was. Only buttons with text get the CheckedChanged
		/// hook, plus a Click hook in style 1.
		/// </summary>
		public void setMyradioSet(string CataID, string text, string tagstring, int curr)
		{
			RadioButton categoryButton = (RadioButton)getControl("Ca" + curr).GetValue(0);
			categoryButton.Tag = CataID;
			categoryButton.Text = text;
			if (CNN.intConfig("MenuShowStyle") == 1)
			{
				categoryButton.BackColor = CNN.getCataColor(CataID);
			}
			else if (CNN.config("MenuCatagoryColor").Length > 0)
			{
				categoryButton.BackColor = CNN.getCataColor2(CataID);
			}
			if (!(text == ""))
			{
				categoryButton.CheckedChanged += new System.EventHandler(Myradiobutton_CheckedChanged);
				if (CNN.intConfig("MenuShowStyle") == 1)
				{
					categoryButton.Click += new System.EventHandler(Myradiobutton_Clicked);
				}
			}
			// Cell 0 is checked, and its handler is also called directly, because WinForms raises
			// CheckedChanged only when Checked actually changes. A page therefore always loads its
			// first category, or opens the new-category editor if that cell is blank.
			if (curr == 0)
			{
				categoryButton.Checked = true;
				Myradiobutton_CheckedChanged(categoryButton, null);
			}
		}

		/// <summary>
		/// In menu style 1, picking a category swaps the section and category panels for the dish
		/// and quick-special panels.
		/// </summary>
		private void Myradiobutton_Clicked(object sender, EventArgs e)
		{
			palQuickSp.Visible = true;
			palMenu.Visible = true;
			palCata.Visible = false;
			palSection.Visible = false;
		}

		/// <summary>
		/// This fires both when a button is checked and when it is unchecked. A blank cell opens
		/// the new-category editor, and any other cell goes to CataToSubMenu, which loads dishes
		/// only for the checked button.
		/// </summary>
		private void Myradiobutton_CheckedChanged(object sender, EventArgs e)
		{
			CurrentCataRd = (RadioButton)sender;
			if (CurrentCataRd.Text.Trim().Length == 0)
			{
				gbCataEdit.Visible = true;
				gbMenuEdit.Visible = false;
				gbAutoLinkDish.Visible = false;
				gbSpecialEdit.Visible = false;
				lbQspID.Text = "";
				btNewCata_Click(sender, e);
			}
			else
			{
				CataToSubMenu(CurrentCataRd);
			}
		}

		/// <summary>
		/// A Tag that isn't a string falls back to empty. A blank id becomes -1, and nothing else
		/// is done.
		/// </summary>
		private void CataToSubMenu(RadioButton thisbutton)
		{
			string catecode = "";
			try
			{
				catecode = (string)thisbutton.Tag;
			}
			catch
			{
				catecode = "";
			}
			if (catecode.Trim() == "")
			{
				catecode = "-1";
			}
			else
			{
				newComboFlag = true;
				payFl = false;
				if (thisbutton.Checked)
				{
					CurrentCataID = Convert.ToInt32(catecode);
					showCataEdit();
					// Reloading is skipped while the same category stays selected, so its dish and
					// quick-special page numbers are kept.
					if (!(catecode == isFirstTime))
					{
						roleback = false;
						// btCataColor keeps the category's own colour before the button is painted
						// catclickedcolor.
						btCataColor.BackColor = thisbutton.BackColor;
						thisbutton.BackColor = catclickedcolor;
						menupagenum = 1;
						QSpMenuPageNum = 1;
						string sortstr = ((!CNN.blnShowSeq || !CNN.blnHasShowSeq) ? "submenuid asc " : "showseq asc");
						// Selects the category's dishes that are either visible or hidden but not
						// sub-items, leaving out ids that start with XXXSP. The filter is stored
						// in menufilterstr so the dish page buttons and AddDish can run it again.
						menufilterstr = ("MenuCatagoryID=" + catecode + " and (hide=false  or ( hide =true and isSubItem = false))and (not(SubmenuID like 'XXXSP%')) " + (ChShowAll.Checked ? "" : " and disabled=0"));
						DataRow[] menudatars = CNN.menudatatable.Select(menufilterstr, sortstr);
						try
						{
							// currentCategoryPrintSeq receives the numeric category id, or 0 if
							// the id is not an integer.
							currentCategoryPrintSeq = Convert.ToInt32(catecode);
						}
						catch (global::System.Exception)
						{
							currentCategoryPrintSeq = 0;
						}
						try
						{
							// subMenuRows comes from the category row. A value above btRowNum or
							// below 2, or any failed lookup, falls back to MenuRows. The remaining
							// btRowNum - subMenuRows rows hold quick specials; for example, 8 rows
							// with 5 for dishes leaves 3.
							DataRow catrow = CNN.menucattable.Rows.Find(catecode);
							subMenuRows = Convert.ToInt32(catrow["submenurows"]);
							if (subMenuRows > btRowNum | subMenuRows < 2)
							{
								subMenuRows = MenuRows;
							}
						}
						catch (global::System.Exception)
						{
							subMenuRows = MenuRows;
						}
						string qspsortstr = (CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc");
						// Quick specials with menucatid 0 appear in every category. Sorting
						// menucatid descending puts this category's own specials ahead of those
						// shared ones.
						DataRow[] qspDR = CNN.quicksptable.Select(("menucatid=0 or menucatid=" + catecode), qspsortstr);
						ClearSubMenu();
						ShowSubMenu(menudatars, menupagenum);
						ShowQuickSpecial(qspDR, QSpMenuPageNum);
						// The category id saved here is what the quick-special page buttons use to
						// rebuild this same query.
						CurCatagotyMenuItemName = catecode;
						isFirstTime = catecode;
					}
				}
				else if (CNN.intConfig("MenuShowStyle") == 1)
				{
					// When a category is unchecked, its colour is restored with the same
					// precedence as setMyradioSet, ending with catbuncolor.
					thisbutton.BackColor = CNN.getCataColor(catecode);
				}
				else if (CNN.config("MenuCatagoryColor").Length > 0)
				{
					thisbutton.BackColor = CNN.getCataColor2(catecode);
				}
				else
				{
					thisbutton.BackColor = catbuncolor;
				}
			}
		}

		private void ClearSubMenu()
		{
			SubMenuBt();
			QSpecialBt();
		}

		/// <summary>
		/// Example: subMenuRows 4 and MenuCols 6 give 24 cells. With 30 dishes the page size
		/// becomes 22, so page 2 shows items 22–29 in cells 0–7. Cells 8–23 then become blank
		/// new-dish buttons. The popup and nav buttons are hidden first, and Setmenucontrol shows
		/// the nav buttons again only when the list overflows.
		/// </summary>
		private void ShowSubMenu(DataRow[] myDataRows, int pagenum)
		{
			string name;
			string text = "";
			int myRows = subMenuRows;
			int myCols = MenuCols;
			int pageSize = myRows * myCols;
			plSubMenu.Visible = false;
			bnpvmenu.Visible = false;
			bnnemenu.Visible = false;
			int Total = myDataRows.Length;
			if (Total > pageSize)
			{
				pageSize -= 2;
			}
			int fIndex = (pagenum - 1) * pageSize;
			int lIndex = pagenum * pageSize - 1;
			if (lIndex > Total - 1)
			{
				lIndex = Total - 1;
			}
			// This compares against the reduced size, which gives the same answer as the earlier
			// test: every total above the full size is also above the reduced size.
			if (Total > pageSize)
			{
				Setmenucontrol(myRows, pagenum, lIndex, Total);
			}
			int cellIndex = 0;
			for (int index = fIndex; index <= lIndex; index++)
			{
				DataRow myRow = myDataRows[index];
				name = myRow["subMenuID"].ToString();
				text = (CNN.enLang ? myRow["enDishName"].ToString() : (CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(myRow["CnDishName"].ToString()) : myRow["CnDishName"].ToString()));
                setMybnSm(name, text.Trim(), cellIndex, 1);
				cellIndex++;
			}
			// Every cell up to the full rows*cols count is reset, including the two cells under
			// the nav buttons.
			for (int index = cellIndex; index < myRows * myCols; index++)
			{
                setMybnSm("", "", index, 3);
			}
		}

		/// <summary>
		/// Lays out quick specials below the dish rows using the same paging rule. With no rows at
		/// all, every cell becomes a blank new-special button.
		/// </summary>
		private void ShowQuickSpecial(DataRow[] myDataRows, int pagenum)
		{
			int myRows = btRowNum - subMenuRows;
			int myCols = MenuCols;
			int pageSize = myRows * myCols;
			int Total = myDataRows.Length;
			btnSpPrevPage.Visible = false;
			btnSpNextPage.Visible = false;
			if (Total == 0)
			{
				for (int i = 0; i < myRows * myCols; i++)
				{
					setMybnSP("", "", i, 4);
				}
				return;
			}
			if (Total > pageSize)
			{
				pageSize -= 2;
			}
			int fIndex = (pagenum - 1) * pageSize;
			int lIndex = pagenum * pageSize - 1;
			if (lIndex > Total - 1)
			{
				lIndex = Total - 1;
			}
			int cellIndex = 0;
			for (int index = fIndex; index <= lIndex; index++)
			{
				DataRow myRow = myDataRows[index];
				int id = Convert.ToInt32(myRow["ID"]);
				int specialid = Convert.ToInt32(myRow["specialid"]);
				int methodid = Convert.ToInt32(myRow["methodid"]);
				string specialname = "";
				CNN.getspecialname(specialid, ref specialname, CNN.enLang);
				string mymethod = CNN.getSpecialMethod(methodid);
				string text = mymethod + Globals.CRLF + specialname;
				// Two-line text needs roughly three font heights. For example, with
				// MenuFontShowSize 12, buttons shorter than 46 get a single line joined by a
				// space.
				if (btHeight < CNN.MenuFontShowSize * 3 + 10)
				{
					text = mymethod + " " + specialname;
				}
				setMybnSP(id.ToString(), text, cellIndex, 2);
				cellIndex++;
			}
			for (int index = cellIndex; index < myRows * myCols; index++)
			{
				setMybnSP("", "", index, 4);
			}
			if (Total > pageSize)
			{
				Setspcontrol(pagenum, lIndex, Total);
			}
		}

		/// <summary>
		/// Places prev and next over the last two columns of the bottom dish row, at row
		/// subMenuRows-1. The last argument is the total item count, and next stays enabled while
		/// lindex is below the last item.
		/// </summary>
		public void Setmenucontrol(int rowsize, int pagenum, int lindex, int totalpages)
		{
			bnpvmenu.Left = palMenu.Left + btWidth * (MenuCols - 2);
			bnpvmenu.Top = palMenu.Top + btHeight * (subMenuRows - 1);
			bnnemenu.Left = palMenu.Left + btWidth * (MenuCols - 1);
			bnnemenu.Top = palMenu.Top + btHeight * (subMenuRows - 1);
			bnpvmenu.Enabled = pagenum > 1;
			bnnemenu.Enabled = lindex < totalpages - 1;
			bnpvmenu.Visible = true;
			bnnemenu.Visible = true;
		}

		/// <summary>
		/// Does the same for the quick-special grid, whose bottom row is btRowNum - subMenuRows -
		/// 1.
		/// </summary>
		public void Setspcontrol(int pagenum, int lindex, int totalpages)
		{
			int myRows = btRowNum - subMenuRows;
			btnSpPrevPage.Left = palQuickSp.Left + btWidth * (MenuCols - 2);
			btnSpPrevPage.Top = palQuickSp.Top + btHeight * (myRows - 1);
			btnSpNextPage.Left = palQuickSp.Left + btWidth * (MenuCols - 1);
			btnSpNextPage.Top = palQuickSp.Top + btHeight * (myRows - 1);
			btnSpPrevPage.Enabled = pagenum > 1;
			btnSpNextPage.Enabled = lindex < totalpages - 1;
			btnSpPrevPage.Visible = true;
			btnSpNextPage.Visible = true;
		}

		public void setMybnSm(string name, string text, int myindex, int type)
		{
			Button dishButton = (Button)getControl("bn" + myindex).GetValue(0);
			SETmybut1(dishButton, name, text, type);
			// In style 1, the last dish cell becomes a Main Menu button. The handler is removed
			// before it is added, so exactly one copy stays attached across redraws.
			if (CNN.intConfig("MenuShowStyle") == 1 && myindex == subMenuRows * MenuCols - 1)
			{
				dishButton.Text = CNN.funcLang("Main Menu");
				dishButton.BackColor = Color.BurlyWood;
				myButtonClear(dishButton);
				dishButton.Click -= new System.EventHandler(MainMenu_clicked);
				dishButton.Click += new System.EventHandler(MainMenu_clicked);
			}
		}

		private void MainMenu_clicked(object sender, EventArgs e)
		{
			NewShow();
		}

		public void setMybnSP(string name, string text, int myindex, int type)
		{
			Button specialButton = (Button)(object)getControl("Sp" + myindex)[0];
			specialButton.Tag = name;
			SETmybut1(specialButton, name, text, type);
		}

		/// <summary>
		/// Types: 1 is a dish, 2 is a quick special, 3 is an empty dish cell that creates a dish,
		/// and 4 is an empty special cell that creates a special. The handlers are cleared first,
		/// so a reused cell keeps only one click action.
		/// </summary>
		public void SETmybut1(Button mubtton, string name, string text, int type)
		{
			Color subBgcolor = Color.PaleTurquoise;
			Color spBgcolor = Color.Lavender;
			myButtonClear(mubtton);
			mubtton.Tag = name;
			mubtton.Text = text;
			mubtton.Enabled = true;
			switch (type)
			{
			case 1:
				mubtton.BackColor = subBgcolor;
				mubtton.Click += new System.EventHandler(Mybuton_click);
				// ishot gets the text by ref, and whatever it leaves becomes the caption. A hot
				// dish is painted Tomato.
				if (CNN.ishot(ref text) == 1)
				{
					mubtton.BackColor = Color.Tomato;
					mubtton.Text = text;
				}
				else
				{
					// isDishColor returns an index into DishColorArr, with 8 meaning none. An
					// entry only changes the colour when it splits into exactly three "r,g,b"
					// parts.
					int colortype = CNN.isDishColor(ref text);
					if (colortype != 8)
					{
						string[] colorStr = CNN.DishColorArr[colortype].Split(",".ToCharArray());
						if (colorStr.Length == 3)
						{
							mubtton.BackColor = Color.FromArgb(Convert.ToInt32(colorStr[0]), Convert.ToInt32(colorStr[1]), Convert.ToInt32(colorStr[2]));
						}
						mubtton.Text = text;
					}
				}
				// Combo separator ids are painted Tomato whatever other colour they had, and the
				// comparison ignores case.
				if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), name.ToUpper()))
				{
					mubtton.BackColor = Color.Tomato;
				}
				break;
			case 2:
				mubtton.BackColor = spBgcolor;
				mubtton.Click += new System.EventHandler(MyQuickSPbuton_click);
				break;
			case 3:
				mubtton.BackColor = subBgcolor;
				mubtton.Click += new System.EventHandler(NewMenu_click);
				break;
			case 4:
				mubtton.BackColor = spBgcolor;
				mubtton.Click += new System.EventHandler(NewQsp_click);
				break;
			}
		}

		/// <summary>
		/// Removing a handler that isn't attached does nothing, so this can be called on any
		/// button.
		/// </summary>
		public void myButtonClear(Button mybutton)
		{
			mybutton.Click -= new System.EventHandler(MainMenu_clicked);
			mybutton.Click -= new System.EventHandler(Mybuton_click);
			mybutton.Click -= new System.EventHandler(MyQuickSPbuton_click);
			mybutton.Click -= new System.EventHandler(NewMenu_click);
			mybutton.Click -= new System.EventHandler(NewQsp_click);
		}

		/// <summary>
		/// Ignored while the print setup box is visible or when the Tag is blank. Otherwise it
		/// loads the quick-special row, then its special row, then the category name, but the
		/// category name only if that special exists. A blank special name shows as N/A.
		/// </summary>
		private void MyQuickSPbuton_click(object sender, EventArgs e)
		{
			lbQspID.Text = "";
			if (gbPrintSet.Visible)
			{
				return;
			}
			string str = (string)((Button)sender).Tag;
			if (str.Trim() == "") return;
			int quickSPrecrodID = Convert.ToInt32(str);
			lbQspID.Text = "Quick Special ID:" + str;
			lbQspID.Left = 20;
			gbPrintSet.Visible = false;
			gbCataEdit.Visible = false;
			gbMenuEdit.Visible = false;
			gbSpecialEdit.Visible = true;
			if (quickSPrecrodID > -1)
			{
				gbSpecialEdit.Text = CNN.funcLang("Special Edit") + "(ID:" + str + ")";
				btQspSave.Text = CNN.funcLang("Save");
				CurrentQspID = quickSPrecrodID;
				DataRow quickSdr = CNN.quicksptable.Rows.Find(quickSPrecrodID);
				CurrentSpecialID = Convert.ToInt32(quickSdr["specialid"]);
				DataRow spdr = CNN.specialdatatable.Rows.Find(CurrentSpecialID);
				if (spdr != null)
				{
					CurrentSpCataID = Convert.ToInt32(spdr["catagory"]);
					txtSpcataName.Text = CNN.getspCataname(CurrentSpCataID);
				}
				txtSpecialName.Text = CNN.getspecialname(CurrentSpecialID);
				if (txtSpecialName.Text.Trim() == "") txtSpecialName.Text = "N/A";
				CurrentSpMethodID = Convert.ToInt32(quickSdr["methodid"]);
				// Method text joins the English and Chinese entries at index methodid.
				txtspMethod.Text = CNN.specialMethod[CurrentSpMethodID] + " " + CNN.specialMethodCN[CurrentSpMethodID];
			}
		}

        /// <summary>
        /// 添加Special到已点DISH
        /// </summary>
		public bool addsptodishs(global::System.Collections.ArrayList dishindexlist, int specialid, int methodid, DataTable spdtable)
		{
			// Only method ids 1 to 6 carry a price, read from column "p" + methodid (so id 3 reads
			// p3); other methods cost 0. A negative stored price means the user is asked for one.
			// Cancelling returns false before any dish is touched.
			DataRow specialRow = CNN.specialdatatable.Rows.Find(specialid);
			double subfee = 0.0;
			if (methodid > 0 && methodid < 7)
			{
				subfee = Convert.ToDouble(specialRow["p" + methodid]);
				if (subfee < 0.0)
				{
					frmNumInput fm = new frmNumInput();
					fm.ShowDialog();
					if (!fm.status)
					{
						fm.Dispose();
						return false;
					}
					subfee = double.Parse(fm.value);
				}
			}
			foreach (int index in dishindexlist)
			{
				addsptodish(index, specialid, methodid, spdtable, subfee);
			}
			return true;
		}

		private void addsptodish(int dishindex, int specialid, int methodid, DataTable spdtable, double subfee)
		{
		}

		/// <summary>
		/// Sums subfee × item over the specials attached to this dish index and writes the result
		/// to the dish row's fee and to fee. For example, specials of 1.5×2 and 0.5×1 give 3.5, and
		/// no specials give 0.
		/// </summary>
		private void RecaculateFee(int dishindex, ref double fee)
		{
			DataRow[] thisdish = OrderDetailDataTable.Select("indexs=" + dishindex);
			DataRow[] dishSpecial = SpecialDetailTable.Select("DishIDindex=" + dishindex);
			double myfee = 0.0;
			int item = 0;
			while (item <= dishSpecial.Length - 1)
			{
				myfee += Convert.ToDouble(dishSpecial[item]["subfee"]) * Convert.ToInt32(dishSpecial[item]["item"]);
				item++;
			}
			thisdish[0]["fee"] = myfee;
			fee = myfee;
		}

		/// <summary>
		/// Steps the page number and runs the stored menufilterstr again. The Enabled state set in
		/// Setmenucontrol keeps the page within range.
		/// </summary>
		private void bnpvmenu_Click(object sender, EventArgs e)
		{
			ClearPrtImg();
			menupagenum--;
			string sortstr = ((!CNN.blnShowSeq || !CNN.blnHasShowSeq) ? "submenuid asc" : "showseq asc");
			DataRow[] myDataRows = CNN.menudatatable.Select(menufilterstr, sortstr);
			ShowSubMenu(myDataRows, menupagenum);
		}

		private void bnnemenu_Click(object sender, EventArgs e)
		{
			ClearPrtImg();
			menupagenum++;
			string sortstr = ((!CNN.blnShowSeq || !CNN.blnHasShowSeq) ? "submenuid asc" : "showseq asc");
			DataRow[] myDataRows = CNN.menudatatable.Select(menufilterstr, sortstr);
			ShowSubMenu(myDataRows, menupagenum);
		}

		/// <summary>
		/// Rebuilds the quick-special query for the category saved in CurCatagotyMenuItemName and
		/// shows the adjacent page.
		/// </summary>
		private void btnSpPrevPage_Click(object sender, EventArgs e)
		{
			QSpMenuPageNum--;
			string sortstr = (CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc");
			DataRow[] myDataRows = CNN.quicksptable.Select(("menucatid=0 or menucatid=" + CurCatagotyMenuItemName), sortstr);
			ShowQuickSpecial(myDataRows, QSpMenuPageNum);
		}

		private void btnSpNextPage_Click(object sender, EventArgs e)
		{
			QSpMenuPageNum++;
			string sortstr = (CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc");
			DataRow[] myDataRows = CNN.quicksptable.Select(("menucatid=0 or menucatid=" + CurCatagotyMenuItemName), sortstr);
			ShowQuickSpecial(myDataRows, QSpMenuPageNum);
		}

		/// <summary>
		/// Category paging re-runs ShowMenuCategory for the current section. bnpvcat and bnnecat
		/// are enabled only when a page exists.
		/// </summary>
		private void bnpvcat_Click(object sender, EventArgs e)
		{
			catpagenum--;
			ShowMenuCategory(sectionid);
		}

		private void bnnecat_Click(object sender, EventArgs e)
		{
			catpagenum++;
			ShowMenuCategory(sectionid);
		}

		/// <summary>
		/// A blank dish cell opens the menu editor with the on-screen keyboard, then hands off to
		/// btNewMenu_Click. The click is ignored during print setup.
		/// </summary>
		private void NewMenu_click(object sender, EventArgs e)
		{
			if (gbPrintSet.Visible)
			{
				return;
			}
			gbPrintSet.Visible = false;
			gbCataEdit.Visible = false;
			gbMenuEdit.Visible = true;
			gbSpecialEdit.Visible = false;
			lbQspID.Text = "";
			btKeyboard.BringToFront();
			btKeyboard.Visible = true;
			btNewMenu_Click(sender, e);
		}

		private void NewQsp_click(object sender, EventArgs e)
		{
			if (gbPrintSet.Visible)
			{
				return;
			}
			gbPrintSet.Visible = false;
			gbCataEdit.Visible = false;
			gbMenuEdit.Visible = false;
			gbSpecialEdit.Visible = true;
			btSpNew_Click(sender, e);
		}

		/// <summary>
		/// In print-setup or auto-link mode, a click toggles the pbYes image to mark the dish.
		/// Auto-link appends the id once to a pipe-delimited list, for example "|12|" becomes
		/// "|12|15|". A combo separator only sets newComboFlag, and any other dish is added and
		/// opened for editing.
		/// </summary>
		private void Mybuton_click(object sender, EventArgs e)
		{
			string submenuid = (string)((Button)sender).Tag;
			if (gbPrintSet.Visible || gbAutoLinkDish.Visible)
			{
				Button bu = (Button)sender;
				bu.ImageAlign = ContentAlignment.BottomRight;
				bu.Image = ((bu.Image == null) ? pbYes.Image : null);
				if (gbPrintSet.Visible)
				{
					chAllDishs.Checked = false;
				}
				if (gbAutoLinkDish.Visible)
				{
					if (autoLinkDIshIDs.IndexOf("|" + submenuid + "|") == -1)
					{
						string menuitemname = ((Button)sender).Text;
						autoLinkDIshIDs = autoLinkDIshIDs + submenuid + "|";
						listLinkDish.Items.Add(menuitemname);
					}
				}
			}
			else if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), submenuid.ToUpper()))
			{
				newComboFlag = true;
			}
			else
			{
				plSubMenu.Visible = false;
				AddDish(submenuid);
				gbPrintSet.Visible = false;
				gbCataEdit.Visible = false;
				gbMenuEdit.Visible = true;
				btKeyboard.BringToFront();
				btKeyboard.Visible = true;
				gbSpecialEdit.Visible = false;
				lbQspID.Text = "";
				CurrentMenuID = submenuid;
				showMenuEdit();
			}
		}

		private int AddDish(string DishID)
		{ 
			return AddDish(DishID, 0.0);
		}

		/// <summary>
		/// Returns -1 when GetDishps fails, a combo item can't be added, or the substitute row is
		/// missing. It returns 0 when the next-category quota is already full, and 1 otherwise.
		/// </summary>
		private int AddDish(string DishID, double dSpFee)
		{
			double price = 0.0;
			int special = 0;
			bool isBretailspecial = false;
			int nextcategory = 0;
			bool ischeck = false;
			bool isModifier = false;
			bool isCombo = false;
			bool isComboItem = false;
			bool IsMutiSelectSubItem = false;
			int parentid = 0;
			int nextcatcount = 0;
			bool IsUnreturned = false;
			string dishString = "";

            if (GetDishps(DishID, OrderType, ref price, ref special, ref isBretailspecial, ref nextcategory, ref isCombo, ref isModifier, ref isComboItem, ref IsMutiSelectSubItem, ref parentid, ref nextcatcount, ref ischeck, ref IsUnreturned, ref currentDishPrintSeq) == false)
            {
                return -1;
            }
			string sortstr = (!CNN.blnShowSeq || !CNN.blnHasShowSeq) ? "submenuid" : "showseq";
			string SubFilter = "parentid='" + DishID + "' and disabled=0";
			DataRow[] SubRecord = CNN.menudatatable.Select(SubFilter, sortstr);
			// A dish with enabled children shows them instead of adding itself. Up to
			// PopupSubmenuNum children (at least 4) go in a popup at the cursor, kept inside
			// palShow; for example, btWidth 100 gives a 240-wide popup. Larger sets replace the
			// grid. roleback makes the next added dish restore the category grid.
			if (SubRecord.Length != 0)
			{
				plSubMenu.Width = 2 * btWidth + 40;
				int subrecordnum = CNN.intConfig("PopupSubmenuNum");
				if (subrecordnum < 4) subrecordnum = 4;
				if (SubRecord.Length >= 1 && SubRecord.Length <= subrecordnum)
				{
					Point myPoint = PointToClient(Cursor.Position);
					if (myPoint.X + (btWidth * 2 + 40) - palShow.Left > palShow.Width)
					{
						plSubMenu.Left = palShow.Width - (btWidth * 2 + 40);
					}
					else
					{
						plSubMenu.Left = myPoint.X - palShow.Left;
					}
					if (myPoint.Y + btHeight * 3 - palShow.Top > palShow.Height)
					{
						plSubMenu.Top = palShow.Height - btHeight * 3;
					}
					else
					{
						plSubMenu.Top = myPoint.Y - palShow.Top;
					}
					plSubMenu.Visible = true;
					plSubMenu.BringToFront();
					ShowSubMenuDishes(SubRecord, 1);
				}
				else
				{
					ShowSubMenu(SubRecord, 1);
				}
				roleback = true;
				return 1;
			}
			// A dish with a next category and a positive count starts counting. Later dishes whose
			// parentid is gNextCategory are recorded until NextCatCount is reached, after which
			// more return 0. Any other dish stops the count.
			if (nextcategory > 0)
			{
				if (nextcatcount > 0)
				{
					NextCatCount = nextcatcount;
					blnStartToCount = true;
					arrayNextCat.Clear();
					gNextCategory = nextcategory;
				}
			}
			else if (parentid == gNextCategory && blnStartToCount)
			{
				if (arrayNextCat.Count == NextCatCount)
				{
					return 0;
				}
				arrayNextCat.Add(DishID);
			}
			else
			{
				blnStartToCount = false;
				arrayNextCat.Clear();
				gNextCategory = -1;
			}
			// The first combo item after newComboFlag is set opens a new combo row, keyed by
			// parentid or else by the dish's category. Clearing the flag makes the following items
			// join that row.
			if (isCombo && isComboItem)
			{
				if (newComboFlag)
				{
					if (parentid != 0)
					{
						AddNewRow(parentid);
					}
					else
					{
						AddNewRow(CNN.getmenucatid(DishID));
					}
					newComboFlag = false;
				}
                if (canAdd() == false)
				{
					return -1;
				}
			}
			else if (isCombo && !isComboItem)
			{
				sessionCurrentComboDishID = DishID;
			}
			// A repeated dish that is not a combo item only has its quantity raised, by 1 or by
			// the scale weight. A new dish gets the last indexs plus 1, for example 7 gives 8, or
			// 1 when the list is empty.
			DataView dv = OrderDetailDataTable.DefaultView;
			int count = dv.Count;
			int newDishIndex;
			if (dv.Count == 0)
			{
				newDishIndex = 1;
			}
			else
			{
				int lastDishIndex = Convert.ToInt32(dv[dv.Count - 1]["indexs"]);
				DataRow dRow = SearchDish(DishID);
				if (Globals.IsNothing(dRow) == false)
				{
					if (isCombo && isComboItem)
					{
					}
					else
					{
						double quantity = Convert.ToDouble(dRow["quantity"]);
						dishString = CNN.get_DishDesc(DishID);
						if (CNN.IsScaleItem(dishString))
						{
							double scaleQty = 0.0;
							CNN.GetScaleWeight(iScaleInterval);
							scaleQty = CNN.DScaleWeight;
							dRow["quantity"] = quantity + scaleQty;
						}
						else
						{
							dRow["quantity"] = quantity + 1.0;
						}
						ShowList();
						return 1;
					}
				}
				newDishIndex = (lastDishIndex + 1);
			}
			comboIndex = newDishIndex;
			currentNewDishIndex = newDishIndex;
			dishString = CNN.get_DishDesc(DishID);
			if (CNN.IsScaleItem(dishString))
			{
				double scaleQty = 0.0;
				CNN.GetScaleWeight(iScaleInterval);
				scaleQty = CNN.DScaleWeight;
				dishQuantity = scaleQty;
			}
			// Substitute mode puts this dish and price into row SubstituteNum and clears its sent
			// and paid flags. It requires exactly one matching row.
			if (IsSubStitute)
			{
				DataRow[] tmpRow = OrderDetailDataTable.Select("indexs=" + SubstituteNum);
				if (tmpRow.Length != 1)
				{
					return -1;
				}
				tmpRow[0]["DishID"] = DishID;
				tmpRow[0]["dishprice"] = price;
				tmpRow[0]["IsSendall"] = 0;
				tmpRow[0]["IsPaid"] = 0;
				IsSubStitute = false;
			}
			// Dishes that are not weighed get a quantity of 1.
			if (!CNN.IsScaleItem(dishString)) this.dishQuantity = 1.0;

			String buttonText = "";
			String myDesc = "";
			CNN.getDishName(DishID, ref myDesc, ref buttonText);
            if (special != 0)
            {
                specialCategory = special;
                SpMenuPageNum = 1;
            }
            
            iPnlistItemIndex2Show = OrderDetailDataTable.Rows.Count - 1;

			ShowList();
			// With multi-select, every dish of the next category is added through recursive
			// AddDish calls, and a failure on one dish is skipped. Otherwise those dishes are
			// shown, and menufilterstr follows them so paging stays on that category.
			if (nextcategory != 0)
			{
				SubFilter = "MenuCatagoryID=" + nextcategory;
				SubRecord = CNN.menudatatable.Select(SubFilter, sortstr);
				if (SubRecord.Length != 0)
				{
					if (IsMutiSelectSubItem)
					{
						int i = 0;
						while (i <= SubRecord.Length - 1)
						{
							try
							{
								AddDish(SubRecord[i]["submenuid"].ToString());
							}
							catch
							{
							}
							i++;
						}
					}
					else
					{
						ShowSubMenu(SubRecord, 1);
						menufilterstr = SubFilter;
					}
				}            
			}
            // roleback, set when a parent's children were shown, redraws the saved category grid
            // at its current page.
            if (roleback)
			{
				SubRecord = CNN.menudatatable.Select(menufilterstr, sortstr);
				ShowSubMenu(SubRecord, menupagenum);
			}
			if (plSpecialEdit.Visible && special == 0)
			{
				showspecial(filter, SpMenuPageNum);
				showspecialcat(SpCatPageNum);
				loadMethod();
			}
			// Once the next-category quota fills, re-checking CurrentRadioButton returns to that
			// category's grid, and counting stops.
			if (parentid == gNextCategory && blnStartToCount &&
				arrayNextCat.Count == NextCatCount)
			{                
				Myradiobutton_CheckedChanged(CurrentRadioButton, null);
				blnStartToCount = false;
			}
			ShowList();
			return 1;
		}
	}
}
