/*
 * Lays out and fills the order screen for frmReturnOrder: the section, category and menu button
 * grids inside palShow, and the order list (Pnlist) with its background copy (PnListbk).
 * frmSetOrder_Load sizes the list panels first, because PnlistBt computes the row heights and
 * column widths that PnlistBk, refreshPnlist and addBlankButtons reuse. On first load it then runs
 * setRowCol, SubMenuBt, SectionRD and ShowSection in that order, since each step reads sizes and
 * counts the one before it stored in shared fields such as btWidth, btHeight, sectionRows,
 * sectionNum, CataCols and MenuCols. refreshPnlist redraws one page of order lines from
 * OrderDetailDataTable, joined by dish index to the extras in SpecialDetailTable, and colours each
 * line by its state. Most choices depend on CNN configuration values such as MenuShowStyle,
 * MenuListStyle and InterfaceStyle.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace NorraRo
{
    public partial class frmReturnOrder : System.Windows.Forms.Form
    {
        // Layout, fonts and colours of the order screen, as frmCustOrder sets them.
        private int topLeftx = 2, topLefty = 2, padding = 10, paddingLeft = 15, paddingRight = 10;
        /// <summary>
        /// LocateY is the running top of the next list row while refreshPnlist draws, and
        /// addBlankButtons continues from it. WidthPrice and WidthQty are fixed column widths, and
        /// the name column gets whatever is left (see PnlistBt).
        /// </summary>
        private int LocateY = 0, WidthPrice = 65, WidthQty = 40, btOpWidth = 120;
        /// <summary>
        /// These starting values are replaced by SectionRD and SectionRDClear. sectionNum ends up
        /// as the room count padded to a full row of sectionCols.
        /// </summary>
        private int sectionRows = 2, sectionCols = CNN.CataCols, sectionNum = CNN.btColNum;
        /// <summary>
        /// FristLoadMenu makes the grid layout in frmSetOrder_Load run once per form. MultiSelect
        /// is forced off in rdA_CheckedChanged_1 whenever MenuMultiSelect is not configured.
        /// </summary>
        private bool FristLoadMenu = true, MultiSelect = false;
        /// <summary>
        /// Read with Convert.ToInt32 when splitMode is "1" and the current order has no rows, so it
        /// must then hold a whole number.
        /// </summary>
        private string splitFrom = "";
        /// <summary>
        /// The section radio button currently highlighted, kept so its colours can be reset when
        /// another section is chosen.
        /// </summary>
        private RadioButton PrevSectionRd;
        private Font cataFont = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
        private Font sectionFont = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
        private Font OrderMenuFont = new Font("Arial", 10, FontStyle.Regular);
        /// <summary>
        /// Row state colours used by refreshPnlist: color1 for deleted and finished, color2 for a
        /// plain row, selectedcolor for a clicked row, finishedcolor for finished, printcolor for a
        /// print time still in the future.
        /// </summary>
        private Color color1 = Color.Salmon, color2 = Color.White, selectedcolor = Color.LightSkyBlue, finishedcolor = Color.Silver, printcolor = Color.LawnGreen;
        /// <summary>
        /// sectionBgcolor and sectioncolor are the idle section button colours, and
        /// sectionCurrentColor marks the chosen one. SubStituteColor replaces selectedcolor on
        /// clicked rows while IsSubStitute is set.
        /// </summary>
        private Color sectionBgcolor = Color.DarkMagenta, sectionCurrentColor = Color.MediumOrchid, sectioncolor = Color.White, menuColor = Color.PaleTurquoise, SubStituteColor = Color.GreenYellow;

		/// <summary>
		/// Searches all nested child controls for an exact name match. It returns an empty array
		/// when nothing matches, and callers here take element 0 without checking, so the name must
		/// exist.
		/// </summary>
		private Control[] getControl (string controlname )
		{
			Control[] b =  this.Controls.Find(controlname,true) ;

			return b;
		}

		/// <summary>
		/// Resets category paging to the first page, records the room id in sectionid and redraws
		/// the categories for that room.
		/// </summary>
		private void SetSection(int section)
		{
			catpagenum =1;					
			sectionid = section;
			ShowMenuCategory(sectionid);

		}

        /// <summary>
        /// Blanks the upper part of the menu grid, the buttons whose index is below subMenuRows *
        /// MenuCols. Every child of palMenu must be a Button named "bn" plus a number, or the cast
        /// or int.Parse throws.
        /// </summary>
        private void SubMenuBtClear()
        {
            Control[] cs = Controls.Find("palMenu", true);
            foreach (Control c in cs[0].Controls)
            {
                int i = int.Parse(((Button)c).Name.Replace("bn", ""));
                // Example: with subMenuRows 3 and MenuCols 4, bn0 to bn11 are blanked here, and
                // bn12 and up are left for QSpecialBtClear.
                if (i < subMenuRows * MenuCols)
                {
                    ((Button)c).Text = "";
                    ((Button)c).Tag = "";
                    ((Button)c).BackColor = menuColor;
                    ((Button)c).Image = null;
                }
            }
        }

        /// <summary>
        /// The opposite half of SubMenuBtClear: it blanks buttons at or above the subMenuRows *
        /// MenuCols boundary and paints them quickSpColor, leaving their images in place.
        /// </summary>
        private void QSpecialBtClear()
        {
            Control[] cs = Controls.Find("palMenu", true);
            foreach (Control c in cs[0].Controls)
            {
                int i = int.Parse(((Button)c).Name.Replace("bn", ""));
                if (i >= subMenuRows * MenuCols)
                {
                    ((Button)c).Text = "";
                    ((Button)c).Tag = "";
                    ((Button)c).BackColor = quickSpColor;
                }
            }
        }

        /// <summary>
        /// Blanks every button in palQuickSp with no index test. All its children must be Buttons.
        /// </summary>
        private void QSpecialBtClear2()
        {
            Control[] cs = Controls.Find("palQuickSp", true);
            foreach (Control c in cs[0].Controls)
            {
                ((Button)c).Text = "";
                ((Button)c).Tag = "";
                ((Button)c).BackColor = quickSpColor;
            }
        }

        /// <summary>Submain menu button</summary> 
        private void SubMenuBt()
        {
            // Places palMenu in palShow and gives it btRowNum * MenuCols buttons named bn0, bn1
            // and so on. It relies on btWidth, btHeight, btRowNum and MenuCols from setRowCol, so
            // it must run after it.
            Control[] cs = Controls.Find("palMenu", true);
            Control cs0 = ((Panel)cs[0]);

            // InterfaceStyle 1 aligns the menu panel with the right edge of palShow, and any other
            // value puts it at the left.
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                cs0.Left = palShow.Width - palMenu.Width;
            }
            else
            {
                cs0.Left = 0;
            }
            cs0.Top = 0;
            cs0.Width = btWidth * MenuCols;
            cs0.Height = btRowNum * btHeight;

            // With at most one room, and at most one category enabled for today or
            // ShowAllMenuOnOnePage set, the menu buttons are widened to fill palShow. Example:
            // palShow 800 wide and MenuCols 4 gives btWidth 200.
            if (CNN.roomdatatable.Rows.Count <= 1)
            {
                int iDayofWeek = Convert.ToInt32(DateTime.Today.DayOfWeek);
                // Keeps enabled categories with a positive id whose NotShowWeekDays is null or
                // lacks today's DayOfWeek digit (Sunday 0 to Saturday 6). On a Wednesday (3) a
                // category holding "35" is left out.
                DataRow[] ds = CNN.menucattable.Select(" disabled=0 and menucatagoryID >0 and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + iDayofWeek.ToString().Trim() + "%') ");
                if (ds.Length <= 1 || CNN.boolConfig("ShowAllMenuOnOnePage"))
                {
                    btWidth = Convert.ToInt32(palShow.Width / MenuCols);
                    cs0.Width = btWidth * MenuCols;
                };
            }
            // In the vertical layout, MenuRows2 is the number of buttons per column. It is raised
            // to subMenuRows when that is larger, and the panel height follows subMenuRows.
            int MenuRows2 = MenuRows;
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                if (subMenuRows > MenuRows) MenuRows2 = subMenuRows;
                cs0.Height = subMenuRows * btHeight;
            }
            // The panel stays hidden while its buttons are created or moved and is shown again
            // once the layout below is complete.
            cs0.Visible = false;
            // Only a grid of exactly 11 rows by 4 columns, with DefaultLoadPage not 5, keeps the
            // existing buttons. That path expects bn0 to bn43 to exist already and only moves
            // them; every other layout discards and recreates the buttons.
            if (btRowNum != 11 || MenuCols != 4 || CNN.DefaultLoadPage == 5)  //不相等时，重画菜单
            {
                cs0.Controls.Clear();

                int iTop, iLeft;
                int tmpi = subMenuRows * MenuCols;
                for (int i = 0; i < btRowNum * MenuCols; i++)
                {
                    if (CNN.boolConfig("VerticalStyleMenu"))
                    {
                        // Vertical layout fills column by column. Example: MenuRows2 5 and i = 7
                        // give column 1 and row 2. i / MenuRows2 is already integer division, so
                        // Floor does not change the result.
                        iLeft = Convert.ToInt32(System.Math.Floor((double)(i / MenuRows2)) * btWidth);
                        iTop = (i % MenuRows2) * btHeight;
                    }
                    else
                    {
                        // Horizontal layout fills row by row. Example: MenuCols 4 and i = 7 give
                        // column 3 and row 1.
                        iLeft = (i % MenuCols) * btWidth;
                        iTop = Convert.ToInt32(System.Math.Floor((double)(i / MenuCols)) * btHeight);
                    }

                    Button b = new Button();
                    b.BackColor = this.menuColor;
                    b.Image = null;
                    Globals.SetMyButton(b, "bn" + i.ToString(), "", iLeft, iTop, this.btWidth, this.btHeight,
                        30 + i, FlatStyle.Standard, this.menuFont);
                    cs0.Controls.Add(b);
                }
            }
            else
            {
                for (int i = 0; i < btRowNum * MenuCols; i++)
                {
                    int iTop, iLeft;

                    if (CNN.boolConfig("VerticalStyleMenu"))
                    {
                        iLeft = Convert.ToInt32(System.Math.Floor((double)(i / MenuRows2)) * btWidth);
                        iTop = (i % MenuRows2) * btHeight;
                    }
                    else
                    {
                        iLeft = (i % MenuCols) * btWidth;
                        iTop = Convert.ToInt32(System.Math.Floor((double)(i / MenuCols)) * btHeight);
                    }

                    // Reuses the existing button of the same name; element 0 is taken without a
                    // length check.
                    Control[] cs1 = Controls.Find("bn" + i.ToString(), true);
                    Button b = ((Button)cs1[0]);
                    b.Image = null;
                    Globals.SetMyButton(b, "bn" + i.ToString(), "", iLeft, iTop, this.btWidth, this.btHeight,
                        30 + i, FlatStyle.Standard, this.menuFont);
                }
            }
            // The menu and quick-special paging buttons are sized to one menu cell and start
            // hidden.
            bnpvmenu.Width = btWidth;
            bnpvmenu.Height = btHeight;
            bnnemenu.Width = btWidth;
            bnnemenu.Height = btHeight;
            bnpvmenu.Visible = false;
            bnnemenu.Visible = false;

            btnSpPrevPage.Width = btWidth;
            btnSpPrevPage.Height = btHeight;
            btnSpNextPage.Width = btWidth;
            btnSpNextPage.Height = btHeight;
            btnSpPrevPage.Visible = false;
            btnSpNextPage.Visible = false;

            cs0.Visible = true;
        }

		/// <summary>
		///显示Section 主函数
		/// </summary>
		private void ShowSection()
		{
			// Clears isFirstTime, recomputes the section layout with SectionRDClear, labels the
			// section buttons from roomdatatable, lays out the categories and then picks a
			// starting section.
			isFirstTime="";
			SectionRDClear();
			
			// Chooses the name column by the current language. A blank localized name falls back
			// to enname.
			string LanSelect =(CNN.enLang)?"enname":"CnName";
			

			int m=CNN.roomdatatable.Rows.Count;

			// Only as many rooms as there are button columns and maxSection allow get a button.
			if (m >CNN.btColNum) m=CNN.btColNum;
			if (m >CNN.maxSection) m=CNN.maxSection;

			sectionNum =m;

			for (int j=0;j<m;j++)
			{
				
				string controlname = "Section" + j.ToString().Trim();
				System.Windows.Forms.Control[] Results = getControl(controlname);

				if ( Results.Length >0 )
				{
					string displayText =CNN.roomdatatable.Rows[j][LanSelect].ToString();

					if ( displayText.Trim() =="") 
						displayText = CNN.roomdatatable.Rows[j]["enname"].ToString();


					ShowSectionBt(j ,displayText 
						,CNN.roomdatatable.Rows[j]["roomid"].ToString());
				}
			}

			// The categories get the rows left after the section rows. CataRD can change CataRows
			// again under MenuShowStyle 1.
			CataRows=CNN.btRowNum-sectionRows;
			CataRD();

			// Dine-in and buffet orders start in the eat-in section and every other order type in
			// the carry-out section. With one room or none, section 1 is used.
			int sectionid =  ((OrderType ==GlobalConstants.ORDER_TYPE_DINE_IN)||(OrderType ==GlobalConstants.ORDER_TYPE_BUFFET)) ?GlobalConstants.intSectionIdforEatin:GlobalConstants.intSectionIdforCarryout;
			if (!(m>1)) sectionid=1;
			       
			// Section number n selects the button "Section" followed by n-1, so only values 1 to 6
			// choose a button. Calling the click handler directly highlights that button and loads
			// its categories, just as a tap would. With no section rows, SetSection(1) is called
			// instead.
			if (sectionRows >= 1)  //secton 存在
			{
				switch (sectionid) 
				{
					case 1:
						rdA_CheckedChanged_1(getControl("Section0")[0],null);
						break;
					case 2:
						rdA_CheckedChanged_1(getControl("Section1")[0],null);
						break;
					case 3:
						rdA_CheckedChanged_1(getControl("Section2")[0],null);
						break;
					case 4:
						rdA_CheckedChanged_1(getControl("Section3")[0],null);
						break;
					case 5:
						rdA_CheckedChanged_1(getControl("Section4")[0],null);
						break;
					case 6:
						rdA_CheckedChanged_1(getControl("Section5")[0],null);
						break;
					default :
						break;

				}
			}
			else
			{
				SetSection(1);
			}

		}

        /// <summary>
        /// Load handler: collapses the form width while the panels are built and sets the real size
        /// near the end. OrderType is copied from CNN except when DefaultLoadPage is 3.
        /// </summary>
        private void frmSetOrder_Load(object sender, EventArgs e)
        {
            this.Width = 0;
            if (CNN.DefaultLoadPage != 3)
                OrderType = CNN.OrderType;
            ButtonLangue();
            // PnlistBt must run before PnlistBk, because PnlistBk reuses iButtonWidth,
            // iButtonHeight, HeightTitle and iButtonNum from it.
            PnlistBt();
            PnlistBk();
            // One-time grid layout. setRowCol supplies btWidth and btHeight for SubMenuBt, and
            // SectionRD sets sectionRows and sectionNum, which ShowSection and CataRD read.
            if (FristLoadMenu == true)
            {
                setRowCol();
                SubMenuBt();
                SectionRD();
                FristLoadMenu = false;
                ShowSection();
            }
            // Order id -1 is loaded. When splitMode is "1" and nothing comes back, the detail and
            // special rows of the splitFrom order are loaded instead.
            OrderID = -1;

            GetOrderDetailInfo();
            CNN.GetSpecialDetailInfo(OrderID, ref SpecialDetailTable);
            if (SpecialDetailTable.Rows.Count == 0 && splitMode == "1")
            {
                CNN.GetSpecialDetailInfo(Convert.ToInt32(splitFrom), ref SpecialDetailTable);
            }
            ShowList();
            btExit.Text = ((CNN.DefaultLoadPage == 0 || CNN.DefaultLoadPage == 2) ? CNN.funcLang("Exit") : CNN.funcLang("Close"));
            // A non-empty WellcomeMessage is sent to the customer display after a fixed control
            // prefix.
            if (CNN.config("WellcomeMessage") != "")
            {
                CNN.setcustomerdisplay("\x1B@\r" + CNN.config("WellcomeMessage"));
            }
            this.Top = 0;
            this.Left = 0;
            // The form is made 15 pixels smaller than the configured window in each direction and
            // placed at the top left corner.
            this.Width = CNN.WinFormWidth - 15;
            this.Height = CNN.WinFormHeight - 15;
            // HideSomeButtonInSetOrder holds control names separated by "|", for example "X|Y"
            // hides both. Names that match nothing are ignored, and only the first match of each
            // name is hidden.
            String displayOption = CNN.config("HideSomeButtonInSetOrder");
            if (displayOption.Length > 0)
            {
                string[] hiddenNames = displayOption.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (hiddenNames.Length > 0)
                {
                    for (int j = 0; j < hiddenNames.Length; j++)
                    {
                        Control[] cs = this.Controls.Find(hiddenNames[j], true);
                        if (cs.Length > 0)
                        {
                            cs[0].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the login flag and needs a passing SuperLogin to continue; on failure it returns
        /// with the flag still cleared. The home form is recreated under the same MDI parent if it
        /// was disposed, then shown and brought to the front. This form itself is not closed here.
        /// </summary>
        private void btExit_Click(object sender, EventArgs e)
        {
            CNN.isLogin = false;
            if (!LoginLib.SuperLogin()) return;
            // load home page 
            if (CNN.HomeForm.IsDisposed)
            {
                CNN.HomeForm = new frmMainMenu();
                CNN.HomeForm.MdiParent = MdiParent;
            }
            CNN.HomeForm.Show();
            CNN.HomeForm.Activate(); CNN.HomeForm.BringToFront();
            CNN.ClearMemory();
        }

		/// <summary>
		/// Switches the language and redraws the list and the sections. The current category id and
		/// radio button name are saved first, because ShowSection resets the selection.
		/// CurrentCataRd must not be null when the button is pressed.
		/// </summary>
		private void BtLang_Click(object sender, System.EventArgs e)
		{
			int oldcata = CurrentCataID ;
			string oldrd = CurrentCataRd.Name;
						
			CNN.enLang =!CNN.enLang;
						
			ButtonLangue();
						
			ShowList() ;
			ShowSection() ;

			// Only when a category was chosen (id above 0) is its radio button checked again,
			// found by its saved name.
			if (oldcata>0) 
			{
				System.Windows.Forms.RadioButton cns =(System.Windows.Forms.RadioButton)this.getControl(oldrd)[0];
				cns.Checked =true;
			}

		}

		/// <summary>
		/// Redraws one page of the order list in two passes. The first pass finds the row the page
		/// must start at so that row iPnlistItemIndex2Show is on it, and the second pass builds the
		/// buttons from that row on. It does nothing while the form is hidden or being disposed.
		/// </summary>
		private void refreshPnlist() {
			if (this.IsDisposed || this.Disposing || !this.Visible)
				return;

			int i, j;
			j = 0;

			// Rows are shown in indexs order. The first pass takes position i+1 as the dish index
			// for extras lookups, so it expects indexs to run 1, 2, 3 in that order.
			System.Data.DataView dataView1 = OrderDetailDataTable.DefaultView;
			dataView1.Sort="indexs";
			int DetailCount =dataView1.Count;
	
				int locatey=HeightTitle;
				int firstindex=0;
				int i1=0;
				//计算 本次显示总数
				for (i=0;i<DetailCount ;i++)
				{
				
					// Each row is iButtonHeight tall, plus iSpButtonHeight-1 for each extra line
					// after the first. Example: iSpButtonHeight 16 and 3 extras add 2 * 15 = 30
					// pixels.
					locatey +=iButtonHeight;
					if (CNN.intConfig("MenuListStyle")==0)
					{
						i1=getSPNum(i+1);
						if (i1>1) 
							locatey +=(i1-1)*(iSpButtonHeight-1);
					}
					else
					{
						i1= getSPLine(i+1,dataView1[i]);
						if (i1>1) 
							locatey +=(i1-1)*(iSpButtonHeight-1);
						


					}
					// When the rows no longer fit, a new page starts at this row and the height
					// count restarts with it, and Prev Page is enabled. Otherwise the scan stops
					// once it reaches the wanted row. Example: if rows 0 to 4 fit and the wanted
					// row is 7, the page starts at row 5.
					if (locatey > PnListbk.Height) 
					{
						firstindex=i;
						locatey =iButtonHeight+HeightTitle;
						bnUp.Enabled=true;
					}
					else
					{
						if ( i >= iPnlistItemIndex2Show ) 
						{
							break;
						}
						
					}
				
				}
				
				// Old list controls are disposed from the last one back, since disposing a control
				// takes it out of its parent's collection and shifts the later ones down.
				Pnlist.Width=0;
				for (int k = Pnlist.Controls.Count - 1; k >= 0; k--)
					Pnlist.Controls[k].Dispose();
				Pnlist.Controls.Clear();

				// Column headings are drawn only in list style 0, which has separate Menu, Qty and
				// Price columns. Style 1 puts each row on one wide button.
				if (CNN.intConfig("MenuListStyle")==0) 
				{
					
					System.Windows.Forms.Label lbTitle= new System.Windows.Forms.Label();
					lbTitle.BackColor =color2;
					Common.Globals.SetMyLabel (lbTitle,"Title",CNN.funcLang("Menu"),
						1,0,iButtonWidth,HeightTitle,(int) EventControlIDRange.OrderCtrlPnlistTitle,
						FlatStyle.Flat,OrderMenuFont);
					lbTitle.TextAlign =System.Drawing.ContentAlignment.MiddleCenter;
					Pnlist.Controls.Add(lbTitle);

					System.Windows.Forms.Label lbQty= new System.Windows.Forms.Label();
					lbQty.BackColor =color2;
					Common.Globals.SetMyLabel (lbQty,"Qty",CNN.funcLang("Qty"),
						iButtonWidth,0,WidthQty,HeightTitle,(int) EventControlIDRange.OrderCtrlPnlistTitle,
						FlatStyle.Flat,OrderMenuFont);
					lbQty.TextAlign =System.Drawing.ContentAlignment.MiddleCenter;
					Pnlist.Controls.Add(lbQty);

					System.Windows.Forms.Label lbPrice= new System.Windows.Forms.Label();
					lbPrice.BackColor =color2;
					Common.Globals.SetMyLabel (lbPrice,"Price", CNN.funcLang("Price"),
						iButtonWidth+WidthQty,0,WidthPrice,HeightTitle,(int) EventControlIDRange.OrderCtrlPnlistTitle,
						FlatStyle.Flat,OrderMenuFont);
					lbPrice.TextAlign =System.Drawing.ContentAlignment.MiddleCenter;
					Pnlist.Controls.Add(lbPrice);
				}
				
				string menuname ="",showstring="";
				string showstring2="";
				int showindexid =0;
				string specialstring="";
				bool freedish=false;
				bool DishesGroup=false;
				bool bActForHappy=false;
				string DishDesc="";
				string DishPrice="";
				// Both position counters restart below the heading. LocateY is kept after the loop
				// for addBlankButtons.
				locatey =HeightTitle;
				LocateY=HeightTitle;
				CurrPageButtonNum=0;
				for (i=firstindex;i<DetailCount ;i++)
				{
					i1=0;
					specialstring="";
					showstring2="";
					
					System.Data.DataRowView   onerow = dataView1[i];
					string DishID = onerow["DishID"].ToString();
					bool finished=CNN.GetBoolean(onerow["finished"]);
					bool deleted=CNN.GetBoolean(onerow["deleted"]);
					freedish =CNN.GetBoolean(onerow["freedish"]);
					showindexid =Convert.ToInt32(onerow["indexs"]);
					double quantity = Convert.ToDouble(onerow["quantity"]);
					DishDesc = CNN.get_DishDesc(DishID);
					

					// A dish whose name can't be found is removed from the view in the else branch
					// at the end of the loop.
					if ( CNN.getDishName(DishID,ref menuname,ref DishesGroup,ref bActForHappy))
					{
						DataRow[] DishDetailRows =SpecialDetailTable.Select ( "DishIDindex="+showindexid,  "addid" );

				
					
						if (menuname.Length>1)
						{
							// A name whose second-to-last character is a colon loses its last two
							// characters; for example "Soup:A" becomes "Soup".
							if (menuname.Substring(menuname.Length-2,1)==":")
								menuname =menuname.Substring(0,menuname.Length-2);
						}
					
						double specerialadd=0.0;

						int rowcountmin=DishDetailRows.Length;

						// In style 0 at most MoreSPecialItemsShowAlone extras are listed, with a
						// floor of 2. With a setting of 0 and five extras, two are listed and
						// "(More special ...)" is added below them.
						int iMoreSPecialItemsShowAlone= CNN.intConfig("MoreSPecialItemsShowAlone");

						
						if (CNN.intConfig("MenuListStyle")==0) 
						{
							if (iMoreSPecialItemsShowAlone<2) iMoreSPecialItemsShowAlone=2;
							if (rowcountmin >iMoreSPecialItemsShowAlone) 
								rowcountmin=iMoreSPecialItemsShowAlone;
						}

						for ( j = 0; j < rowcountmin ; j++ )
						{

						

							int specialid =Convert.ToInt32(DishDetailRows[j]["specialid"]);
							string str ="";
							
						
							CNN.getspecialname(specialid ,ref str,CNN.enLang);
							int methodid =Convert.ToInt32(DishDetailRows[j]["methodid"]);
							string outstr ="";
							string outstr2 ="";

							// Sums subfee * item over the listed extras only. Example: 0.50 with
							// item 2, then 1.00 with item 1, gives 2.00.
							specerialadd +=Convert.ToDouble(DishDetailRows[j]["subfee"])*Convert.ToDouble(DishDetailRows[j]["item"]);
							int bcslength=CNN.getSpecialMethod(methodid).Trim().Length;
							// In style 0 the extra's name is shortened to 13 minus the method text
							// length once any fee has added up so far, and to 17 minus it
							// otherwise, leaving room for the fee text.
							if (specerialadd > 0.0)
							{
								if (CNN.intConfig("MenuListStyle")==0) 
									str =CNN.MiniDishName(str, 13-bcslength);
							}
							else
							{
								if (CNN.intConfig("MenuListStyle")==0) str =CNN.MiniDishName(str, 17-bcslength);
							}

						

							string subtotal="";
							// A fee is shown only when it is above 0.01.
							if (Convert.ToDouble(DishDetailRows[j]["subfee"])> 0.01)
							{
								subtotal = Common.Globals.rdm( Convert.ToDouble(DishDetailRows[j]["subfee"])).Trim();
							}
							
							// Item 1 shows "method name fee", and a larger item count shows
							// "method NX name fee". Style 0 wraps each extra to the name column on
							// its own line, and style 1 joins them with spaces.
							if (Convert.ToInt32(DishDetailRows[j]["item"]) == 1 )
							{
								outstr = ( CNN.getSpecialMethod(methodid)).Trim()+" "  + str.Trim()+subtotal;
								if (CNN.intConfig("MenuListStyle")==0) 
								{
									specialstring += "\r\n" + CNN.showMenuStr(CNN.getSpecialMethod(methodid).Trim()+" "+str.Trim()+subtotal,OrderMenuFont,iButtonWidth) ;
								}
								else
								{
									specialstring += " " + CNN.getSpecialMethod(methodid).Trim()+" "+str.Trim()+subtotal ;
								}

							}
							else 
							{	
								outstr2 = CNN.getSpecialMethod(methodid).Trim() +" " +Convert.ToString(DishDetailRows[j]["item"])+ "X "+str.Trim()+subtotal;

								if (CNN.intConfig("MenuListStyle")==0) 
								{
									specialstring += "\r\n" + CNN.showMenuStr(CNN.getSpecialMethod(methodid).Trim() +" "+Convert.ToString(DishDetailRows[j]["item"])+ "X "+str.Trim()+subtotal,OrderMenuFont,iButtonWidth) ;
								}
								else
								{
									specialstring += " " + CNN.getSpecialMethod(methodid).Trim() +" "+Convert.ToString(DishDetailRows[j]["item"])+ "X "+str.Trim()+subtotal ;
								}
					
							}

							// showstring2 always holds the short form without the item count. It
							// is shown in place of temps only after a past scheduled print.
							showstring2 +="\r\n" +CNN.showMenuStr(CNN.getSpecialMethod(methodid).Trim()+" "+str.Trim()+subtotal,OrderMenuFont,iButtonWidth) ;
													
						}


						System.Windows.Forms.Button bt1 =new System.Windows.Forms.Button();
						System.Windows.Forms.Button btS =new System.Windows.Forms.Button();
						System.Windows.Forms.Button btP =new System.Windows.Forms.Button();

	
						string dishprice="";

						// temps starts with the configured SpecialTextForOrder prefix, followed by
						// the extras text.
						string temps= CNN.config("SpecialTextForOrder")+ specialstring ;
						string stemp =showstring2;


						string specialstring1 = menuname ;

						if (specialstring1.LastIndexOf(',') != -1)
							specialstring1 = specialstring1.Split(',')[1];


						// Price text, checked in order: FREE for a free dish, VOID for a deleted
						// one, the stored price for dish 999999, and otherwise the price worked
						// out from dishprice and fee.
						if (freedish) 
						{
							dishprice="FREE";
							showstring ="FREE";
						}
						else
						{
							if (deleted) 
							{
								dishprice="VOID";
								showstring ="VOID";
							}
							else
							{

								
								if (DishID =="999999")
								{
									dishprice = Common.Globals.rdm( Convert.ToDouble(onerow["dishprice"]));
									showstring =dishprice;
								}
								else
								{
									// A row with extras but no stored fee gets the summed extras
									// fee written back, both to the view row and to the table row
									// behind it. AcceptChanges marks every pending table change as
									// committed.
									if (DishDetailRows.Length>0 && Convert.ToDouble(onerow["fee"]) < 0.01 )
									{
										onerow["fee"] =specerialadd;
										onerow.Row["fee"] =specerialadd ;
											OrderDetailDataTable.AcceptChanges();
										
									}
									
									// Fee below 0.01 shows only the base price. Style 0 shows base
									// plus fee, or only the base with SqecialQtyAlone. Style 1
									// shows "base+fee"; when quantity is above 1 and
									// SqecialQtyAlone is off, that is put in brackets, or with
									// SpecialFeeShowSum the fee times quantity is shown, e.g. base
									// 8, fee 1.5, qty 2 gives 8+3.
									if (Convert.ToDouble(onerow["fee"]) < 0.01 ) 
									{
										dishprice=   Common.Globals.rdm( Convert.ToDouble(  onerow["dishprice"])   ).Trim();
									}
									else
									{
										if (CNN.intConfig("MenuListStyle")!=1) 
										{
											dishprice= Common.Globals.rdm( Convert.ToDouble(  onerow["dishprice"]) + Convert.ToDouble(  onerow["fee"])  ).Trim() ;
											if (CNN.boolConfig("SqecialQtyAlone"))
												dishprice= Common.Globals.rdm( Convert.ToDouble(  onerow["dishprice"])   ).Trim();
										}
										else
										{
											dishprice= Common.Globals.rdm( Convert.ToDouble(  onerow["dishprice"]) ).Trim() + "+"+
												Common.Globals.rdm( Convert.ToDouble(  onerow["fee"]) ).Trim();
											if (quantity > 1 )
											{
												if (!CNN.boolConfig("SqecialQtyAlone")) 
												{
													
													if (!CNN.boolConfig("SpecialFeeShowSum"))
													{

														dishprice= "("+  dishprice +")";
													}
													else
													{
														dishprice= Common.Globals.rdm( Convert.ToDouble(  onerow["dishprice"])   ).Trim() + "+"+
															Common.Globals.rdm( Convert.ToDouble(  onerow["fee"]) *quantity).Trim();

													}
												}
											}
										}
									}

									
									// The line total is quantity * (dishprice + fee). With
									// SqecialQtyAlone the fee counts once. Example: qty 2, price
									// 8, fee 1.5 gives 19, or 17.5.
									showstring =  Common.Globals.rdm( quantity*Convert.ToDouble(  onerow["dishprice"]) + quantity*Convert.ToDouble(  onerow["fee"]) ).Trim();
									if (CNN.boolConfig("SqecialQtyAlone"))
										showstring =  Common.Globals.rdm( quantity*Convert.ToDouble(  onerow["dishprice"]) +  Convert.ToDouble(  onerow["fee"]) ).Trim();
									
								}
							}
						}

				

						// A blank split id counts as 0, meaning the row is not part of a split.
						string SplitID = onerow["SplitID"].ToString().Trim();
						if (SplitID=="")
							SplitID ="0";
						// Background colour, first match wins: clicked (the substitute colour in
						// substitute mode), deleted and finished, finished, no print time (by
						// split parity), then scheduled. A clicked row with a print time shows
						// "Printer Schedule:" and the time in place of its extras.
						if (Convert.ToBoolean(onerow["clicked"])) 
						{
							if (this.IsSubStitute)
							{
								bt1.BackColor =SubStituteColor;
								btS.BackColor =SubStituteColor;
								btP.BackColor =SubStituteColor;
							}
							else
							{
								bt1.BackColor =selectedcolor;
								btS.BackColor =selectedcolor;
								btP.BackColor =selectedcolor;
							}
						
							
							DateTime sertm = MainLib.GetServerDateTime();
							if (!onerow["printtime"].Equals(System.DBNull.Value) ) 
							{
								
								temps ="Printer Schedule: "+onerow["printtime"].ToString();
								stemp = temps;
								
							}
							

						}	
						else
						{
							if ( (deleted  && finished))
							{
								bt1.BackColor =color1;
								btS.BackColor =color1;
								btP.BackColor =color1;
							}
							else
							{
								if ( finished )
								{
									bt1.BackColor =finishedcolor;
									btS.BackColor =finishedcolor;
									btP.BackColor =finishedcolor;
								}
								else
								{
									if (onerow["printtime"].Equals(System.DBNull.Value) ) 
									{
										// Unscheduled rows from an odd split are pink, from an
										// even split above 0 yellow, and unsplit rows plain.
										if (Convert.ToInt32(SplitID) % 2 == 1 && Convert.ToInt32(SplitID) > 0)
										{
											bt1.BackColor =Color.LightPink;
											btS.BackColor =Color.LightPink;
											btP.BackColor =Color.LightPink;
										}
										else if (Convert.ToInt32(SplitID) % 2 == 0 && Convert.ToInt32(SplitID) > 0)
												{
													bt1.BackColor =Color.LightYellow;
													btS.BackColor =Color.LightYellow;
													btP.BackColor =Color.LightYellow;
												}
												else
												{
													bt1.BackColor =color2;
													btS.BackColor =color2;
													btP.BackColor =color2;
												}
									
									}
									else
									{
										bt1.BackColor =color2;
										btS.BackColor =color2;
										btP.BackColor =color2;
										DateTime sertm = MainLib.GetServerDateTime();
										// A print time after the server's current time turns the
										// row printcolor. A past time leaves it plain.
										if (!onerow["printtime"].Equals(System.DBNull.Value) && Convert.ToDateTime(onerow["printtime"]).CompareTo(sertm) >0 ) 
										{

											bt1.BackColor =printcolor;
											btS.BackColor =printcolor;
											btP.BackColor =printcolor;
											temps = CNN.config("SpecialTextForOrder")+ specialstring ;
											stemp = showstring2;
										}
									}
									
								}
							}
						}
						
						
						// The text colour also follows split parity, whatever the row's state:
						// blue for odd splits and red for even splits above 0.
						if (Convert.ToInt32(SplitID) % 2 == 1 && Convert.ToInt32(SplitID) >0)
						{
							bt1.ForeColor =Color.Blue;
							btS.ForeColor =Color.Blue;
							btP.ForeColor =Color.Blue;
						}
						else if (Convert.ToInt32(SplitID) % 2 == 0 && Convert.ToInt32(SplitID) >0)
						{
							bt1.ForeColor =Color.Red;
							btS.ForeColor =Color.Red;
							btP.ForeColor =Color.Red;
						}

						
						
						
						

						// A positive discount is added under the price as a minus amount.
						double discount = Convert.ToDouble(onerow["discount"]);
						string discountstr="";
						 
						int  rowcount=0 ;

						if (DishID =="999999")
							menuname ="#" + (Convert.ToInt32(onerow["indexs"])).ToString()+ 1 + "    " +dishprice ;
						else
						{
							if (CNN.intConfig("MenuListStyle")==0) 
							{
								menuname = CNN.showMenuStr(menuname+ discountstr +DishDesc,OrderMenuFont,iButtonWidth) ;
							}
							else
							{
								// Style 1 puts quantity, description, "x ", price and name on one
								// line, then wraps it to the full width of all three columns.
								menuname =
									Common.Globals.rdstr(quantity.ToString(),5).Trim()
									+ DishDesc.Trim()+"x "+
									dishprice+" "
									+menuname.Trim()
									+ discountstr.Trim();
								menuname = CNN.showMenuLine(menuname,OrderMenuFont,iButtonWidth+WidthQty+WidthPrice) ;
							}
						
						}


						// In style 0 the row grows by one extra line height for each extra after
						// the first, capped at the listed maximum. Example: iSpButtonHeight 16,
						// four extras, cap 2 gives (2-1) * 15 = 15.
						int  specialrows=getSPNum(i+1);
						if (CNN.intConfig("MenuListStyle")==0) 
						{
							menuname =menuname+Common.Globals.CRLF+temps.Trim()  ;


							if (rowcountmin >= iMoreSPecialItemsShowAlone && DishDetailRows.Length >iMoreSPecialItemsShowAlone)
							{
								menuname +="(More special  ...)";
							}


							if (specialrows > 1)
								rowcount = (specialrows -1) * (iSpButtonHeight-1);
							if (specialrows >iMoreSPecialItemsShowAlone)
								rowcount = (iMoreSPecialItemsShowAlone-1) * (iSpButtonHeight-1);
						}
						
						// In style 1 the extras line count comes back from showMenuSecondLine
						// through specialrows1. One more line is added when the main line has
						// already wrapped and there are extras.
						if (CNN.intConfig("MenuListStyle")==1) 
						{
							int  specialrows1=1;
							int  HasFist=0;
							if (menuname.IndexOf(Common.Globals.CRLF) != -1)
								HasFist=1;

							
							menuname +=CNN.showMenuSecondLine(temps,OrderMenuFont,
								ref specialrows1,iButtonWidth+WidthQty+WidthPrice);
									
							
							if (specialrows1 >1)
							{
								rowcount +=(specialrows1 -1) * (iSpButtonHeight-1);
							}

							if (specialrows1 >0 && HasFist >0 )
							{
								rowcount +=  (iSpButtonHeight-1);
							}
						
						}

						
						
						Common.Globals.SetMyButton (bt1,
							i.ToString() ,
							menuname,
							1,
							LocateY,
							iButtonWidth,
							iButtonHeight+rowcount,
							(int)EventControlIDRange.OrderCtrlPnlist + i,
							FlatStyle.Flat,OrderMenuFont) ;

						bt1.TextAlign =ContentAlignment.TopLeft;
						string qtystr =quantity.ToString() ;
						if (deleted)
							qtystr ="";

						// In style 1 the name button spans all three columns, and btS and btP are
						// built but never added to the panel.
						if (CNN.intConfig("MenuListStyle")==1) 
						{
							bt1.Width =iButtonWidth+WidthQty+WidthPrice;

							
						}

						Common.Globals.SetMyButton (btS,
							"Qty"+i.ToString() ,
							qtystr,
							iButtonWidth,
							LocateY,
							WidthQty,
							iButtonHeight+rowcount,
							(int)EventControlIDRange.OrderCtrlPnlistQty + i,
							FlatStyle.Flat,OrderMenuFont) ;
						btS.TextAlign =System.Drawing.ContentAlignment.TopCenter;


						if (discount >0.0)
						{
							dishprice +="\r\n-"+ Common.Globals.rdm(discount).Trim();
						}

						Common.Globals.SetMyButton (btP,
							"Price"+i.ToString() ,
							dishprice ,
							iButtonWidth+WidthQty,
							LocateY,
							WidthPrice,
							iButtonHeight+rowcount,
							(int)EventControlIDRange.OrderCtrlPnlistPrice+i ,
							FlatStyle.Flat,OrderMenuFont) ;
						btP.TextAlign    =System.Drawing.ContentAlignment.TopRight;


						

						// Both counters advance by the row height. A row that would run past the
						// panel ends the loop before it is added, so i stays on that row and Next
						// Page remains enabled.
						LocateY += iButtonHeight+rowcount;
						locatey=locatey + iButtonHeight+rowcount;
						if (locatey > PnListbk.Height)
							break;

						if (CNN.intConfig("MenuListStyle")==0) 
						{
							Pnlist.Controls.Add(btS);
							Pnlist.Controls.Add(btP);
						}
						Pnlist.Controls.Add(bt1);

						// Rows react to clicks only outside split mode. The quantity button gets
						// its own handler in style 0.
						if (!(splitMode=="1")) 
						{
							bt1.Click += new System.EventHandler(this.listbnclick);
							if (CNN.intConfig("MenuListStyle")==0) 
							{
								btS.Click += new System.EventHandler(this.listbnclickQ);
							}

						}
					
						CurrPageButtonNum++;
					
					}
					else
					{
						// The row is deleted through the view. If the view shrank, i steps back so
						// the row that moved into this position is not skipped, and the loop bound
						// follows the new count.
						onerow.Delete();
						if (dataView1.Count < DetailCount)
						{
							i--;
							DetailCount = dataView1.Count;
						}
					}
				}

				// Fills the space under the last row with empty placeholder rows.
				addBlankButtons (CurrPageButtonNum);
				// Next Page is disabled only when every remaining row fitted on this page.
				bndn.Enabled =(i==dataView1.Count)?false:true;

				double all_Items =0.0;

				// The item count adds up quantity over every row in the view, including rows on
				// other pages.
				for (i=0;i<=dataView1.Count -1;i++) 
				{
					all_Items +=Convert.ToDouble(dataView1[i]["quantity"]);

				}
				lbItems.Text =all_Items.ToString();

				Pnlist.Width =PnListbk.Width;

		}

        /// <summary>
        /// Repeats the section layout sums of SectionRD without creating or moving the section
        /// buttons. The one-section case here sets MenuCols to 2, while SectionRD uses btColNum.
        /// </summary>
        private void SectionRDClear()
        {
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows; CataCols = CNN.CataCols; sectionCols = CNN.CataCols;
            }
            int scount = CNN.roomdatatable.Rows.Count;
            if (scount > CNN.maxSection) scount = CNN.maxSection;
            // The room count is rounded up to a full row of sectionCols. Example: 5 rooms with
            // sectionCols 4 gives 8, so 2 section rows. One room with sectionCols 4 also becomes
            // 4, so scount is 1 or less only with no rooms or with sectionCols 1.
            if (scount % sectionCols != 0)
            {
                scount += sectionCols - scount % sectionCols;
            }
            // No section rows below 2 sections, one row up to sectionCols, and more rows beyond
            // that.
            sectionRows = scount < 2 ? 0 : 1;
            if (scount >= (sectionCols + 1))
                sectionRows = scount / sectionCols;
            sectionNum = scount;
            //The first quadrant is displayed in the upper left corner of the area, and the second quadrant is displayed in the upper right corner of the area.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palSection.Left = 0;
                // Cell size is palShow divided into the category grid under MenuShowStyle 1, and
                // into the full button grid otherwise. Example: palShow 600 high and btRowNum 12
                // give 50.
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.CataRows);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.CataCols);
            }
            else
            {
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.btRowNum);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.btColNum);
                if (CNN.intConfig("InterfaceStyle") == 1)
                {
                    palSection.Left = 0;
                }
                else
                {
                    palSection.Left = palShow.Width - btCataWidth * sectionCols;
                }
            }
            // With one section or none the section panel takes no width, and the categories use
            // the full height.
            if (scount <= 1)
            {
                palSection.Width = 0;
                if (CataCols > 1)
                {
                    MenuCols = 2;
                    CataCols = CNN.btColNum;
                }
                CataRows = CNN.btRowNum;
                if (CNN.intConfig("MenuShowStyle") == 1) CataRows = CNN.CataRows;
                palCata.Top = palSection.Top; palCata.Height = btHeight * CataRows;//If there is only one column 
                if (CNN.intConfig("MenuShowStyle") == 1) palCata.Height = palShow.Height;
            }
            // Sets the final section panel size in every case. The width is btCataWidth *
            // sectionCols, and the height is 0 when sectionRows is 0.
            palSection.Top = 0; palSection.Width = btCataWidth * sectionCols; palSection.Height = btCataHeight * sectionRows;
        }

		/// <summary>
		/// Counts the extras rows in SpecialDetailTable for one dish index; the count is 0 when
		/// there are none.
		/// </summary>
		private int  getSPNum(int dishindexid)
		{
			DataRow [] Rows =SpecialDetailTable.Select( "DishIDindex=" + dishindexid ,"addid");
			return Rows.Length;
		}

		/// <summary>
		/// Stores the room id in the button's Tag, where rdA_CheckedChanged_1 parses it as an int,
		/// and styles the button with the text.
		/// </summary>
		public void ShowSectionBt(int num, string buttontext ,string roomid)
		{
			
			System.Windows.Forms.Control[] tempcontrols ;

			string controlname = "Section" + num.ToString().Trim();
			tempcontrols = this.Controls.Find(controlname,true);

			if (tempcontrols.Length>0) 
			{
				((System.Windows.Forms.RadioButton)tempcontrols[0]).Tag=roomid;
				SetSectionBT((System.Windows.Forms.RadioButton)tempcontrols[0],buttontext);
			}
		
		}

        //Section
        private void SectionRD()
        {
            // Works out the section counts and panel size as SectionRDClear does, then lays out
            // the Section buttons.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows; CataCols = CNN.CataCols; sectionCols = CNN.CataCols;
            }
            int scount = CNN.roomdatatable.Rows.Count;
            if (scount > CNN.maxSection) scount = CNN.maxSection;
            if (scount % sectionCols != 0)
            {
                scount += sectionCols - scount % sectionCols;
            }
            sectionRows = scount < 2 ? 0 : 1;
            if (scount >= (sectionCols + 1))
            {
                sectionRows = scount / sectionCols;
            }
            sectionNum = scount;

            //The first quadrant is displayed in the upper left corner of the area, and the second quadrant is displayed in the upper right corner of the area.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palSection.Left = 0;
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.CataRows);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.CataCols);
            }
            else
            {
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.btRowNum);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.btColNum);
                if (CNN.intConfig("InterfaceStyle") == 1)
                {
                    palSection.Left = 0;
                }
                else
                {
                    palSection.Left = palShow.Width - btCataWidth * sectionCols;
                }
            }
            if (scount <= 1)
            {
                palSection.Width = 0; palSection.Top = 0;
                if (CataCols > 1)
                {
                    MenuCols = CNN.btColNum; CataCols = CNN.btColNum;
                }
                CataRows = CNN.btRowNum;
                if (CNN.intConfig("MenuShowStyle") == 1) CataRows = CNN.CataRows;
                palCata.Top = palSection.Top; palCata.Height = btHeight * CataRows;//If there is only one column 
                if (CNN.intConfig("MenuShowStyle") == 1) palCata.Height = palShow.Height;
            }
            palSection.Top = 0; palSection.Width = btCataWidth * sectionCols; palSection.Height = btCataHeight * sectionRows;

            // Outside MenuShowStyle 1 the existing Section controls are moved into the grid. Those
            // past the padded count are hidden rather than removed.
            if (CNN.intConfig("MenuShowStyle") != 1)
            {
                int w, h;
                RadioButton r;
                int cnt = scount;
                // At least one full row of buttons is laid out, even with fewer rooms.
                if (cnt < sectionCols) cnt = sectionCols;
                for (int i = 0; i < cnt; i++)
                {
                    // Row-major cell position: sectionCols 4 and i = 5 give column 1, row 1.
                    w = (i % sectionCols) * btCataWidth; h = Convert.ToInt32(Math.Floor((i / sectionCols) * 1.00)) * btCataHeight;
                    Control[] cs = this.Controls.Find("Section" + i.ToString(), true);
                    if (cs.Length > 0)
                    {
                        r = (RadioButton)cs[0];
                        Common.Globals.SetMyRadioButton(r, "Section" + i.ToString(), "", w, h, btCataWidth, btCataHeight, i, FlatStyle.Standard, sectionFont);
                    }
                }
                // hide other controls
                for (int i = cnt; i < palSection.Controls.Count; i++)
                {
                    Control[] cs = this.Controls.Find("Section" + i.ToString(), true);
                    if (cs.Length > 0)
                    {
                        RadioButton r1 = (RadioButton) cs[0];
                        r1.Visible = false;
                    }
                }
            }
            else
            {
                // Under MenuShowStyle 1 the section buttons are discarded and created again from
                // the padded count.
                palSection.Controls.Clear();
                int w, h;
                RadioButton r;
                int cnt = scount;
                if (cnt < sectionCols) cnt = sectionCols;
                for (int i = 0; i < cnt; i++)
                {
                    w = (i % sectionCols) * btCataWidth; h = Convert.ToInt32(Math.Floor((i / sectionCols) * 1.00)) * btCataHeight;
                    r = new RadioButton();
                    r.BackColor = sectionBgcolor;
                    Common.Globals.SetMyRadioButton(r, "Section" + i.ToString(), "", w, h, btCataWidth, btCataHeight, i, FlatStyle.Standard, sectionFont);
                    r.TextAlign = ContentAlignment.MiddleCenter;
                    palSection.Controls.Add(r);
                }
            }
        }

        /// <summary>order button</summary> 
        private void PnlistBt()
        {
            // The list panel starts 56 pixels below the top margin and ends where palQcash begins.
            // Example: window height 768 and palQcash 200 high give top 58 and height
            // 768-15-200-54+10 = 509.
            Pnlist.Top = topLefty + 56;
            Pnlist.Left = paddingLeft;
            Pnlist.Width = palQcash.Width;
            Pnlist.Height = CNN.WinFormHeight - 15 - this.palQcash.Height - (Pnlist.Top - topLefty - topLefty) + padding;

            // InterfaceStyle 1 moves the list, its order type label and its item count to the
            // right edge of the window.
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                Pnlist.Left = CNN.WinFormWidth - Pnlist.Width - paddingLeft;
                lbOrderType.Left = Pnlist.Left;
                lbItems.Left = Pnlist.Left + 10;
            }
            // The totals and the list buttons sit in palQcash, right under the list.
            palQcash.Left = Pnlist.Left;
            palQcash.Top = Pnlist.Top + Pnlist.Height;

            // Row height comes from the measured height of one line of text: two lines plus 8.
            // Example: a 16-pixel line gives rows of 40 and a heading of 20.
            iSpButtonHeight = Convert.ToInt32(this.CreateGraphics().MeasureString("OrderMenu", OrderMenuFont).Height);
            iButtonHeight = iSpButtonHeight * 2 + 8;

            // The name column gets the panel width less 2 pixels and the Qty and Price columns.
            // Example: 300 - 2 - 65 - 40 = 193.
            iButtonWidth = Pnlist.Width - 2 - WidthPrice - WidthQty;
            HeightTitle = Convert.ToInt32(this.CreateGraphics().MeasureString("OrderMenu", OrderMenuFont).Height) + 4;

            // The number of whole rows under the heading, by integer division. Example: (509 - 20)
            // / 40 = 12.
            iButtonNum = Convert.ToInt32((Pnlist.Height - HeightTitle) / iButtonHeight);
            Pnlist.Controls.Clear();
            Label lb2 = new Label();
            lb2.BackColor = color2;
            Globals.SetMyLabel(lb2, "Title", CNN.funcLang("Menu"), 1, 0, this.iButtonWidth, this.HeightTitle,
                (int)EventControlIDRange.OrderCtrlPnlistTitle, FlatStyle.Flat, this.OrderMenuFont);
            lb2.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lb2);

            Label lb3 = new Label();
            lb3.BackColor = color2;
            Globals.SetMyLabel(lb3, "Qty", CNN.funcLang("Qty"), iButtonWidth, 0, this.WidthQty, this.HeightTitle,
                (int)EventControlIDRange.OrderCtrlPnlistTitle, FlatStyle.Flat, this.OrderMenuFont);
            lb3.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lb3);

            Label lb4 = new Label();
            lb4.BackColor = color2;
            Globals.SetMyLabel(lb4, "Price", CNN.funcLang("Price"), iButtonWidth + WidthQty, 0, this.WidthPrice, this.HeightTitle,
                (int)EventControlIDRange.OrderCtrlPnlistTitle, FlatStyle.Flat, this.OrderMenuFont);
            lb4.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lb4);

            int iLeft = 1;
            int iTop;
            // Empty placeholder rows named Me, Qty and Price with the row number, filling the list
            // until refreshPnlist replaces them.
            for (int i = 0; i < this.iButtonNum; i++)
            {
                iTop = i * iButtonHeight + HeightTitle;
                Button b = new Button();
                b.BackColor = color2;
                Globals.SetMyButton(b, "Me" + i.ToString(), "\r\n", iLeft, iTop, iButtonWidth, this.iButtonHeight,
                    (int)EventControlIDRange.OrderCtrlPnlist + i, FlatStyle.Flat, this.OrderMenuFont);
                b.TextAlign = ContentAlignment.TopLeft;
                Pnlist.Controls.Add(b);

                Button b1 = new Button();
                b1.BackColor = color2;
                Globals.SetMyButton(b1, "Qty" + i.ToString(), "", iLeft + iButtonWidth, iTop, WidthQty, this.iButtonHeight,
                    (int)EventControlIDRange.OrderCtrlPnlistQty + i, FlatStyle.Flat, this.OrderMenuFont);
                b1.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(b1);


                Button b2 = new Button();
                b2.BackColor = color2;
                Globals.SetMyButton(b2, "Price" + i.ToString(), "", iLeft + iButtonWidth + WidthQty, iTop,
                    WidthPrice, this.iButtonHeight, (int)EventControlIDRange.OrderCtrlPnlistPrice + i, FlatStyle.Flat, this.OrderMenuFont);
                b2.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(b2);
            }
        }

        /// <summary>
        /// Builds the background panel with the same geometry and placeholder rows as Pnlist, using
        /// the BK control id ranges. In style 1 only a wide name button is added for each row.
        /// </summary>
        private void PnlistBk()
        {
            PnListbk.Top = Pnlist.Top;
            PnListbk.Left = Pnlist.Left;
            PnListbk.Width = Pnlist.Width;
            PnListbk.Height = Pnlist.Height;
            PnListbk.Controls.Clear();
            Label lb2 = new Label();
            lb2.BackColor = color2;
            Globals.SetMyLabel(lb2, "Title", CNN.funcLang("Menu"), 1, 0, this.iButtonWidth, this.HeightTitle,
                (int)EventControlIDRange.OrderCtrlPnlistTitle, FlatStyle.Flat, this.OrderMenuFont);
            lb2.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lb2);

            Label lb3 = new Label();
            lb3.BackColor = color2;
            Globals.SetMyLabel(lb3, "Qty", CNN.funcLang("Qty"), iButtonWidth, 0, this.WidthQty, this.HeightTitle,
                (int)EventControlIDRange.OrderCtrlPnlistTitle, FlatStyle.Flat, this.OrderMenuFont);
            lb3.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lb3);

            Label lb4 = new Label();
            lb4.BackColor = color2;
            Globals.SetMyLabel(lb4, "Price", CNN.funcLang("Price"), iButtonWidth + WidthQty, 0, this.WidthPrice, this.HeightTitle,
                (int)EventControlIDRange.OrderCtrlPnlistTitle, FlatStyle.Flat, this.OrderMenuFont);
            lb4.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lb4);

            int iLeft = 1;
            int iTop;
            for (int i = 0; i < this.iButtonNum; i++)
            {
                iTop = i * iButtonHeight + HeightTitle;
                Button b = new Button();
                b.BackColor = color2;
                Globals.SetMyButton(b, "Me" + i.ToString(), "\r\n", iLeft, iTop, iButtonWidth, this.iButtonHeight,
                    (int)EventControlIDRange.OrderCtrlPnlistBK + i, FlatStyle.Flat, this.OrderMenuFont);
                b.TextAlign = ContentAlignment.TopLeft;
                if (CNN.intConfig("MenuListStyle") == 1) b.Width = iButtonWidth + WidthQty + WidthPrice;
                PnListbk.Controls.Add(b);

                if (CNN.intConfig("MenuListStyle") == 0)
                {
                    Button b1 = new Button();
                    b1.BackColor = color2;
                    Globals.SetMyButton(b1, "Qty" + i.ToString(), "", iLeft + iButtonWidth, iTop, WidthQty, this.iButtonHeight,
                        (int)EventControlIDRange.OrderCtrlPnlistQtyBK + i, FlatStyle.Flat, this.OrderMenuFont);
                    b1.TextAlign = ContentAlignment.MiddleCenter;
                    PnListbk.Controls.Add(b1);

                    Button b2 = new Button();
                    b2.BackColor = color2;
                    Globals.SetMyButton(b2, "Price" + i.ToString(), "", iLeft + iButtonWidth + WidthQty, iTop,
                        WidthPrice, this.iButtonHeight, (int)EventControlIDRange.OrderCtrlPnlistPriceBK + i, FlatStyle.Flat, this.OrderMenuFont);
                    b2.TextAlign = ContentAlignment.MiddleCenter;
                    PnListbk.Controls.Add(b2);
                }
            }
        }

		/// <summary>
		/// Counts how many lines a style 1 row needs for its extras. The count comes back from
		/// showMenuSecondLine, plus one when the main line wraps and the dish has extras, capped at
		/// 22.
		/// </summary>
		private int  getSPLine(int dishindexid,System.Data.DataRowView orow)
		{
			string menuname="";
			
			string DishID = orow["DishID"].ToString();
			CNN.getDishName(DishID,ref menuname);
			double quantity = Convert.ToDouble(orow["quantity"]);
			string DishDesc = CNN.get_DishDesc(DishID);
			string dishprice =Common.Globals.rdm( Convert.ToDouble(  orow["dishprice"])).Trim()
				+"+"+
				Common.Globals.rdm( Convert.ToDouble(  orow["fee"])).Trim();
				
				
			string showstring2 ="";
			DataRow [] DishDetailRows =SpecialDetailTable.Select ( "DishIDindex="+dishindexid, "addid");

			string specialstring="";
			for (int j=0 ;j < DishDetailRows.Length ;j++)
			{
				int specialid =Convert.ToInt32(DishDetailRows[j]["specialid"]);
				string str ="";
							
						
				CNN.getspecialname(specialid ,ref str,CNN.enLang);
				int methodid =Convert.ToInt32(DishDetailRows[j]["methodid"]);
				string outstr ="";
				string outstr2 ="";


				int bcslength=CNN.getSpecialMethod(methodid).Trim().Length;

				

				
				string subtotal="";
				if (Convert.ToDouble(DishDetailRows[j]["subfee"])> 0.01)
				{
					subtotal = Common.Globals.rdm( Convert.ToDouble(DishDetailRows[j]["subfee"])).Trim();
				}
							
				if (Convert.ToInt32(DishDetailRows[j]["item"]) == 1 )
				{
					outstr = ( CNN.getSpecialMethod(methodid)).Trim()+" "  + str.Trim()+subtotal;
					specialstring +=" "+ CNN.getSpecialMethod(methodid).Trim()+" "  + str.Trim() + subtotal;
				}
				else 
				{	
					outstr2 = CNN.getSpecialMethod(methodid).Trim() +" " +Convert.ToString(DishDetailRows[j]["item"])+ "X "+str.Trim()+subtotal;
					specialstring +=" "+ CNN.getSpecialMethod(methodid).Trim()+" "+Convert.ToString(DishDetailRows[j]["item"])+ "X "+str.Trim()+subtotal;
	
				}
													
			}

			string temps= CNN.config("SpecialTextForOrder")+ specialstring ;
			int  specialrows=DishDetailRows.Length;
			// specialrows starts as the number of extras and is passed by ref, so the value
			// returned depends on the wrapped line count showMenuSecondLine reports.
			temps =	CNN.showMenuSecondLine(temps,OrderMenuFont,ref specialrows,iButtonWidth+WidthQty+WidthPrice);



			string showstring=
				Common.Globals.rdstr(quantity.ToString(),5).Trim()
				+ DishDesc.Trim()+"x "+
				dishprice+" "
				+menuname.Trim()
				+ showstring2.Trim();
			showstring =CNN.showMenuLine(showstring,OrderMenuFont,iButtonWidth+WidthQty+WidthPrice) ;
			int HasFist=0;
			if (showstring.IndexOf(Common.Globals.CRLF) != -1)
				HasFist=1;

			if (HasFist >0 && DishDetailRows.Length > 0) 
				specialrows +=1;

			if (specialrows>22) 
				specialrows=22;
			return specialrows;
		}

        /// <summary>Text at the bottom language conversion</summary> 
        public void ButtonLangue()
        {
            // OrderType indexes the English or Chinese order type names. A configured
            // CustOrderTableID is added in brackets for dine-in orders.
            lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn[OrderType] : CNN.OrdertypesCn[OrderType];
            if (CNN.config("CustOrderTableID") != "" && OrderType == GlobalConstants.ORDER_TYPE_DINE_IN)
                lbOrderType.Text = lbOrderType.Text + "(" + CNN.config("CustOrderTableID") + ")";



            // Any exception while setting these captions is swallowed, leaving the captions set
            // before it in place.
            try
            {
                btExit.Text = CNN.DefaultLoadPage == 0 || CNN.DefaultLoadPage == 2 ? CNN.funcLang("Exit") : CNN.funcLang("Close");
                bnUp.Text = "∧" + Globals.CRLF + CNN.funcLang("Prev Page");
                bndn.Text = CNN.funcLang("Next Page") + Globals.CRLF + "∨";
                ltSubtotal.Text = CNN.funcLang("Subtotal");
                ltTax.Text = CNN.funcLang("Tax");
                ltTotal.Text = CNN.funcLang("Total");
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Loads the order lines, falling back to the splitFrom order in split mode when none are
        /// found. It adds the clicked (false) and discount (0) working columns; rows already in the
        /// table take these defaults.
        /// </summary>
        private void GetOrderDetailInfo()
        {
            CNN.GetOrderDetailInfo(OrderID, ref OrderDetailDataTable);
            if (OrderDetailDataTable.Rows.Count == 0 && splitMode == "1")
            {
                CNN.GetOrderDetailInfo(Convert.ToInt32(splitFrom), ref OrderDetailDataTable);
            }
            //增加折扣列 Ticket 102868
            DataColumn newColumn1 = new DataColumn("clicked", typeof(System.Boolean));
            newColumn1.DefaultValue = false;
            OrderDetailDataTable.Columns.Add(newColumn1);

            DataColumn newColumn2 = new DataColumn("discount", typeof(System.Double));
            newColumn2.DefaultValue = 0;
            OrderDetailDataTable.Columns.Add(newColumn2);

            foreach (DataRow dtrow in OrderDetailDataTable.Rows)
            {
                if (!dtrow["printtime"].Equals(DBNull.Value))
                {
                    dtrow["printtime"] = dtrow["printtime"];
                }
            }
            // The split tag and split id of the last loaded row become the sub-order values. An
            // empty table leaves both unchanged.
            if (OrderDetailDataTable.Rows.Count > 0)
            {
                subOrderSplitTag = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitTag"]);
                subOrderSplitID = Convert.ToInt32(OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["SplitID"]);
            }
        }

		/// <summary>
		/// Adds empty rows from LocateY down while a whole row still fits. Example: height 509,
		/// LocateY 420, rows 40 adds rows at 420 and 460, then stops because 540 is not below 509.
		/// Names carry on from the given counter.
		/// </summary>
		private void addBlankButtons (int current)
		{

			while (LocateY + iButtonHeight  < Pnlist.Height) 
			{
				System.Windows.Forms.Button bt1 =new System.Windows.Forms.Button();
				bt1.BackColor =color2;
				Common.Globals.SetMyButton (bt1,
					"BK"+current.ToString() ,
					"\r\n",
					1,
					LocateY,
					iButtonWidth,
					iButtonHeight,
					(int)EventControlIDRange.OrderCtrlPnlistBK + current,
					FlatStyle.Flat,OrderMenuFont) ;

				bt1.TextAlign =ContentAlignment.TopLeft;

				System.Windows.Forms.Button btS =new System.Windows.Forms.Button();
				btS.BackColor =color2;
				Common.Globals.SetMyButton (btS,
					"Qty"+current.ToString() ,
					"",
					iButtonWidth,
					LocateY,
					WidthQty,
					iButtonHeight,
					(int)EventControlIDRange.OrderCtrlPnlistQtyBK + current,
					FlatStyle.Flat,OrderMenuFont) ;
				btS.TextAlign =System.Drawing.ContentAlignment.MiddleCenter;
				
				System.Windows.Forms.Button btP =new System.Windows.Forms.Button();
				btP.BackColor =color2;
				Common.Globals.SetMyButton (btP,
					"Price"+current.ToString() ,
					"" ,
					iButtonWidth+WidthQty,
					LocateY,
					WidthPrice,
					iButtonHeight,
					(int)EventControlIDRange.OrderCtrlPnlistPriceBK + current ,
					FlatStyle.Flat,OrderMenuFont) ;
				btP.TextAlign    =System.Drawing.ContentAlignment.MiddleCenter;

				current++;
				LocateY += iButtonHeight;

				if (CNN.intConfig("MenuListStyle")==1) 
				{
					bt1.Width =iButtonWidth+WidthQty+WidthPrice;
				}

				Pnlist.Controls.Add(bt1);
				if (CNN.intConfig("MenuListStyle")==0) 
				{
					Pnlist.Controls.Add(btS);
					Pnlist.Controls.Add(btP);
				}
			}
		}

        //For laying out
        private void setRowCol()
        {
            //i need to determine the number of buttons available for the menu
            int left = palQcash.Width + topLeftx + paddingLeft;
            // what is the relative postion of the parent control?
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                //The number of rows and columns used by the order interface
                btRowNum =  CNN.btRowNum; btColNum = CNN.btColNum;
                // Under MenuShowStyle 1 the menu rows and columns are first clamped to the grid,
                // but the section, category and menu column counts all end up equal to btColNum.
                if (MenuRows > btRowNum) MenuRows = btRowNum;
                if (MenuCols > btColNum - CataCols - 1) MenuCols = btColNum - CataCols - 1;
                if (btColNum != (CataCols + MenuCols))
                {
                    MenuCols = btColNum - CataCols;
                }
                sectionCols = btColNum; CataCols = btColNum; MenuCols = btColNum;
                //Start starting in column 0
                left = topLeftx + paddingLeft;
            }
            else
            {
                //The number of rows and columns used by the order interface
                btRowNum = CNN.btRowNum; btColNum = 2;
            }
            // palShow takes the window width less palQcash and the margins. Example: 1024 - 15 -
            // 300 - 4 - 15 - 10 = 680 for a 1024-wide window and palQcash 300 wide; the height is
            // the window height less 25.
            int top = topLefty + padding;
            int width = CNN.WinFormWidth- 15-palQcash.Width - 2 * topLeftx - paddingLeft - paddingRight;
            int height = CNN.WinFormHeight - 25;

            // position and size palShow first
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                palShow.Left = paddingLeft;
            }
            else
            {
                palShow.Left = left;
            }
            palShow.Top = top;
            palShow.Width = width;
            palShow.Height = height;

            // Space for seven buttons across with 2-pixel gaps. Example: width 680 gives (682 / 7)
            // - 2 = 95.
            int paddingPart= 2; int divider = 7; btOpWidth = Convert.ToInt32((width + paddingPart) / divider) - paddingPart;
            // Example: height 743 over 12 rows gives btHeight 61.
            btHeight = Convert.ToInt32(height / btRowNum);
            // Two button columns' worth of width is kept aside before the rest is split among the
            // menu columns. MenuCols must be above zero here or the division throws.
            btWidth = Convert.ToInt32((width - 2 * (width / CNN.btColNum)) / MenuCols);
        }

        /// <summary>
        /// Places the category panel under the section panel and lays out its Ca buttons. Under
        /// MenuShowStyle 1 the category rows shrink by the section rows when there is more than one
        /// section.
        /// </summary>
        private void CataRD()
        {
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows;
                if (sectionRows > 0 && sectionNum > 1) CataRows = CataRows - sectionRows;
                if (sectionCols <= 1) CataCols = 2;
            }
            palCata.Width = btCataWidth * CataCols;
            palCata.Height = btCataHeight * CataRows;
            palCata.Top = palSection.Height;
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                palSection.Left = 0; palCata.Left = 0; palMenu.Left = palShow.Width - palMenu.Width;
            }
            else
            {
                palCata.Left = palShow.Width - palCata.Width;
            }
            // With one section or none the categories take the full height. The panel is given no
            // width when at most one category is enabled today or ShowAllMenuOnOnePage is set.
            if (sectionNum <= 1)
            {
                palSection.Width = 0;
                CataRows = CNN.btRowNum;
                palCata.Top = palSection.Top; palCata.Height = btCataHeight * CataRows;//If there is only one column 
                if (CNN.intConfig("MenuShowStyle") == 1)
                {
                    CataRows = CNN.CataRows; palCata.Height = palShow.Height;
                }
                if (CNN.intConfig("MenuShowStyle") == 0 && sectionCols <= 1)
                {
                    palCata.Left = palShow.Width - btCataWidth; CataCols = 1;
                }
                if (CNN.intConfig("MenuShowStyle") == 1 && sectionCols <= 1)
                {
                    CataCols = 2;
                }
                int today = Convert.ToInt32(DateTime.Today.DayOfWeek);

                //获取要显示的餐点分类 选择相关Category
                DataRow[] rowss = CNN.menucattable.Select(" disabled=0 and menucatagoryID >0 and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + today.ToString().Trim() + "%') ");
                if (rowss.Length <= 1 || CNN.boolConfig("ShowAllMenuOnOnePage"))
                palCata.Width = 0;
            }
            int w,h;
            RadioButton r;
            // MenuShowStyle 1 recreates CataRows * CataCols buttons. Otherwise each existing child
            // of palCata is moved, found by name, so Ca0 and up must exist.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palCata.Controls.Clear();
                for (int i = 0; i < CataRows * CataCols; i++)
                {
                    w = (i % CataCols) * btCataWidth; h = Convert.ToInt32(Math.Floor((i / CataCols) * 1.00)) * btCataHeight;
                    r = new RadioButton();
                    r.BackColor = catbuncolor;
                    Common.Globals.SetMyRadioButton(r, "Ca" + i.ToString(), "", w, h, btCataWidth, btCataHeight,10+i, FlatStyle.Standard, cataFont);
                    r.TextAlign = ContentAlignment.MiddleCenter;
                    palCata.Controls.Add(r);
                }
            }
            else
            {
                for (int i = 0; i < palCata.Controls.Count; i++)
                {
                    w = (i % CataCols) * btCataWidth; h = Convert.ToInt32(Math.Floor((i / CataCols) * 1.00)) * btCataHeight;
                    Control[] cs = this.Controls.Find("Ca" + i.ToString(), true);
                    r = (RadioButton)cs[0];
                    Common.Globals.SetMyRadioButton(r, "Ca" + i.ToString(), "", w, h, btCataWidth, btCataHeight, 10 + i, FlatStyle.Standard, cataFont);
                }
            }
            // The previous and next category paging buttons take the last two cells of the bottom
            // row; for example CataCols 3 puts them in columns 1 and 2. A single column stacks
            // them in the last two rows instead. Both start hidden.
            bnpvcat.Left = palCata.Left + (CataCols-2) * btCataWidth; bnpvcat.Top = palCata.Top + palCata.Height-btCataHeight;
            bnnecat.Left = palCata.Left + (CataCols-1) * btCataWidth; bnnecat.Top = palCata.Top + palCata.Height- btCataHeight;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                bnpvcat.Width = btCataWidth; bnpvcat.Height = btCataHeight; bnnecat.Width = btCataWidth; bnnecat.Height = btCataHeight;
            }
            else
            {
                bnpvcat.Width = btCataWidth; bnpvcat.Height = btCataHeight; bnnecat.Width = btCataWidth; bnnecat.Height = btCataHeight;
            }
            if (CataCols == 1)
            {
                bnpvcat.Left = palCata.Left; bnpvcat.Top = palCata.Top + palCata.Height - btCataHeight-btCataHeight;
                bnnecat.Left = palCata.Left; bnnecat.Top = palCata.Top + palCata.Height - btCataHeight;
            }
            bnpvcat.Visible = false;bnnecat.Visible = false;
        }

		/// <summary>
		/// Section click handler, attached in SetSectionBT and also called directly by ShowSection.
		/// Blank padding buttons are ignored. The Tag must hold an integer room id.
		/// </summary>
		private void rdA_CheckedChanged_1(object sender, System.EventArgs e)
		{
			//系统设定 处理

			if ( ! CNN.boolConfig("MenuMultiSelect") )
				MultiSelect =false;

			if (((RadioButton)sender).Text=="")
			{
				return;
			}

			int roomId=int.Parse(((RadioButton)sender).Tag.ToString());
			
			// When sections are shown, the previous button gets the idle colour and standard style
			// back, and the clicked one is highlighted flat and remembered.
			if (sectionRows >= 1) 
			{
				if (PrevSectionRd==null)  //第一次按键
				{
					PrevSectionRd =(System.Windows.Forms.RadioButton)sender ;
					((System.Windows.Forms.RadioButton)sender).BackColor=sectionCurrentColor;
					((System.Windows.Forms.RadioButton)sender).FlatStyle=FlatStyle.Flat;

				}
				else
				{
					PrevSectionRd.BackColor=sectionBgcolor;
					PrevSectionRd.FlatStyle=FlatStyle.Standard;
					

					((System.Windows.Forms.RadioButton)sender).BackColor=sectionCurrentColor;
					PrevSectionRd =(RadioButton)sender;
					((System.Windows.Forms.RadioButton)sender).FlatStyle=FlatStyle.Flat;
				}
			
			}

			
			isFirstTime="";

			// The menu buttons are cleared before the new section's categories are drawn.
			ClearSubMenu();
			SetSection(roomId);

		

		}

		/// <summary>
		/// Applies the section colours, font and text, and attaches the click handler. Each call
		/// adds another subscription to the button's Click event.
		/// </summary>
		public void SetSectionBT(System.Windows.Forms.RadioButton rd, string buttontext)
		{
			rd.BackColor= sectionBgcolor;
			rd.ForeColor =sectioncolor;
			rd.Font = sectionFont;
			rd.Text =buttontext;
			rd.Click += new System.EventHandler(this.rdA_CheckedChanged_1);
		}

    }
}
