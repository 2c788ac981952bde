/*
 * Handles dish entry on the order form. A menu button's click either attaches a picture to that
 * button, when ChShowID is checked, or runs the sold-out, out-of-time and customer checks and
 * calls AddDish. AddDish reads the dish through GetDishps and then does one of three things: it
 * opens the dish's child items as a sub-menu, bumps the quantity of a matching row found by
 * SearchDish, or appends a new row to OrderDetailDataTable, asking for a price or weight when
 * needed. It then follows the dish's next category, adds its AutoDish items recursively and runs
 * combo processing. Form fields such as gNextCategory, NextCatCount, arrayNextCat,
 * blnStartToCount, newComboFlag, sessionCurrentComboDishID and IsSubStitute carry state from one
 * click to the next, so the order of clicks changes the result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using POSLink;

namespace NorraRo
{
	/// <summary>
	/// frmCustOrder 的摘要说明。
	/// </summary>
	public partial class frmCustOrder : System.Windows.Forms.Form
	{
        /// <summary>
        /// Dish IDs whose AutoDish lists are being expanded right now. AddDish adds an ID before it
        /// recurses and removes it in a finally block. The list therefore holds only the current
        /// recursion path, and a dish that shows up again deeper in that path is skipped.
        /// </summary>
        private System.Collections.Generic.List<string> autoDishChain = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Moves to the next page of quick specials and redraws it in the vertical or horizontal
        /// layout, depending on the VerticalStyleMenu setting.
        /// </summary>
        private void btnSpNextPage_Click(object sender, EventArgs e)
        {
            // Every navigation handler here switches multi-select off unless the MenuMultiSelect
            // setting keeps it on.
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;
            QSpMenuPageNum++;
            // Rows are sorted by menucatid descending first. With a positive current category id,
            // that category's own rows therefore come before the shared menucatid=0 rows.
            String sortStr = (CNN.blnShowQuickSpSeq ? "menucatid desc, showseq asc" : "menucatid desc, id asc");
            // The category value is joined straight into the filter expression, so it must be a
            // numeric string for Select to parse it.
            DataRow[] quicksps = CNN.quicksptable.Select("menucatid=0 or menucatid=" + CurCatagotyMenuItemName, sortStr);
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                QSpecialBt();
                ShowQuickSpecial2(quicksps, QSpMenuPageNum);
            }
            else //横版UI
            {
                QSpecialBt();
                ShowQuickSpecial(quicksps, QSpMenuPageNum);
            }
        }

        /// <summary>
        /// Moves back one page of categories and redraws the current section.
        /// </summary>
        private void bnpvcat_Click(object sender, System.EventArgs e)
        {
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;
            catpagenum--;
            ShowMenuCategory(sectionid);
        }

        /// <summary>
        /// Moves forward one page of categories and redraws the current section.
        /// </summary>
        private void bnnecat_Click(object sender, System.EventArgs e)
        {
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;
            catpagenum++;
            ShowMenuCategory(sectionid);

        }
       
        /// <summary>
        /// Lets the user pick an image file and shows it on the button. The file is then copied
        /// into an images folder next to the executable, named after the dish ID. That name is the
        /// one Mybuton_click and ShowSubMenuDishes later look up. A button with blank text is
        /// ignored.
        /// </summary>
        private void setDishPic(string Dishid, Button bnt)
        {

            if (bnt.Text.Trim().Length == 0) return;
            // The images folder path is built by cutting the executable path at its last
            // backslash.
            int index = Application.ExecutablePath.LastIndexOf("\\");
            String images = Application.ExecutablePath.Substring(0, index) + "\\images\\";
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
            if (op.ShowDialog() == DialogResult.OK)
            {
                string filefrom = op.FileName;
                try
                {

                    Image img1 = Image.FromFile(filefrom);
                    if (img1 != null)
                    {
                        bnt.TextAlign = ContentAlignment.MiddleRight;
                        bnt.ImageAlign = ContentAlignment.MiddleLeft;
                        // An image wider than the button's height is scaled into a square the size
                        // of that height, at the left of a button-sized bitmap. Example: a 200x150
                        // picture on a 120x60 button is drawn into the 60x60 area at the left.
                        if (img1.Width > bnt.Height)
                        {
                            Image bitmap = new Bitmap(bnt.Width, bnt.Height);
                            Graphics g = Graphics.FromImage(bitmap);
                            g.DrawImage(img1, new Rectangle(0, 0, bnt.Height, bnt.Height), new Rectangle(0, 0, img1.Width, img1.Height), GraphicsUnit.Pixel);
                            g.Dispose();
                            bnt.Image = bitmap;
                        }
                        else
                        {
                            bnt.Image = img1;
                        }
                    }

                    // The extension is taken from the last dot in the source path. Example: dish "
                    // A12 " and source C:\pics\x.jpg give images\A12.jpg. A source name with no
                    // dot makes Substring throw; the outer catch swallows that and nothing is
                    // copied.
                    int itemp = filefrom.LastIndexOf(".");
                    string fileTo = images + Dishid.Trim() + filefrom.Substring(itemp);
                    if (System.IO.Directory.Exists(images) == false)
                    {
                        System.IO.Directory.CreateDirectory(images);
                    }
                    try
                    {
                        // Any existing copy is deleted first, because File.Copy without the
                        // overwrite flag throws when the target exists. A failed delete is
                        // ignored, and the Copy below then decides whether the copy happens.
                        System.IO.File.Delete(fileTo);
                    }
                    catch
                    {
                    }
                    System.IO.File.Copy(filefrom, fileTo);
                }
                catch (Exception)
                {
                }
            }
            op.Dispose();
        }

        /// <summary>
        /// The button's Tag holds the dish ID and its Text holds the shown name. Child dishes are
        /// the menu rows whose parentid equals that ID.
        /// </summary>
        private void Mybuton_click(object sender, System.EventArgs e)
        {
            string tempstr;
            tempstr = (string)(((Button)sender).Tag);            //SubMenuID
            string strName = ((Button)sender).Text;
            // Rows are sorted by showseq only when both show-sequence flags are set; otherwise
            // they are sorted by submenuid.
            string Fsortstr = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq" : "submenuid";
            string filterstr = "parentid='" + tempstr + "'";
            DataRow[] MyDataRows = CNN.menudatatable.Select(filterstr, Fsortstr);

            // Picture-assign mode. If the dish has child items, the popup is shown as in AddDish,
            // and the picture dialog opens afterwards. No dish is added in this mode.
            if (ChShowID.Checked && strName.Trim().Length >= 0)
            {
                if (MyDataRows.Length != 0)
                {
                    plSubMenu.Width = btWidth * 2 + 40;
                    // The PopupSubmenuNum setting is raised to at least 4. Example: a value of 2
                    // becomes 4, while 6 stays 6. A dish with 1 to n children gets the small
                    // popup.
                    int n = CNN.intConfig("PopupSubmenuNum");
                    if (n < 4)
                        n = 4;
                    if (MyDataRows.Length >= 1 && MyDataRows.Length <= n)
                    {
                        // The popup is placed at the cursor, relative to palShow, and kept inside
                        // it. Example: btWidth 100 gives a popup 240 wide. With palShow.Left 10
                        // and palShow.Width 800, a cursor at X 700 gives 700+240-10 = 930, which
                        // is over 800, so Left becomes 800-240 = 560. The vertical check works the
                        // same way, assuming a height of btHeight*3.
                        Point p = PointToClient(Cursor.Position);
                        if (p.X + (btWidth * 2 + 40) - palShow.Left > palShow.Width)
                        {
                            plSubMenu.Left = palShow.Width - (btWidth * 2 + 40);
                        }
                        else
                        {
                            plSubMenu.Left = p.X - palShow.Left;
                        }
                        if (p.Y + btHeight * 3 - palShow.Top > palShow.Height)
                        {
                            plSubMenu.Top = palShow.Height - btHeight * 3;
                        }
                        else
                        {
                            plSubMenu.Top = p.Y - palShow.Top;
                        }
                        plSubMenu.Visible = true;
                        plSubMenu.BringToFront();

                        ShowSubMenuDishes(MyDataRows, 1);
                    }
                }
                setDishPic(tempstr, (Button)sender);

            }
            else
            {

               
                // No customer is attached yet, so the customer dialog opens before anything is
                // ordered. Whatever CustomerID the dialog returns becomes cid.
                if (cid == -1)
                {
                    frmCustInfo fci = new frmCustInfo();
                    fci.ShowDialog();
                    cid = fci.CustomerID;
                    lbinfo.Text = fci.CustomerName + Common.Globals.CRLF + "(" + fci.CustomerPhone + ")";
                    lbinfo.Font = CustomerFont;
                    pictCustomer.Visible = false;
                    fci.Dispose();
                }

                EditSuatu = true;
                if (!CNN.boolConfig("MenuMultiSelect"))
                   MultiSelect = false;
                // A blank button stops here, after the customer prompt has already run.
                if (strName.Trim().Length == 0) return;
                // A combo separator button does not add a dish. It sets newComboFlag, so the next
                // combo sub-item first inserts a fixed row through AddNewRow, and it redraws the
                // current category.
                if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), tempstr.ToUpper()))
                {
                    newComboFlag = true;
                    Myradiobutton_CheckedChanged(CurrentRadioButton, null);
                }
                else
                {
                    // The sold-out check runs only when SoldOutFunction is on. The out-of-time
                    // check below runs every time.
                    if (CNN.boolConfig("SoldOutFunction"))
                    {
                        if (GlobalFunctions.isDishDisabled(tempstr))
                        {
                            frmShowMess fm = new frmShowMess("This Dish is sold out.\r\n" + ((Button)sender).Text, 5);
                            fm.ShowDialog();
                            fm.Dispose();
                            return;
                        }
                    }
                    if (GlobalFunctions.isDishOutTime(tempstr))
                    {
                        MessageBox.Show(CNN.funcLang("Some Dish that your select is Out of Time.") + "\r\n" + ((Button)sender).Text);
                        return;
                    }

                    plSubMenu.Visible = false;
                    // When CNN.POSOrder is false, the error message is shown and nothing is added.
                    if (!CNN.POSOrder)
                    {
                        frmShowMess fm = new frmShowMess("Dish ID Error.\r\nTry  Database Synchronization in System Management.\r\nOr Contact Technical support Immidiately!", 5);
                        fm.ShowDialog();
                        fm.Dispose();
                        return;
                    }
                    int index = Application.ExecutablePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                    String images = Application.ExecutablePath.Substring(0, index) + "\\images\\";
                    // Image lookup for the info popup. The .JPG name is tried, then .BMP; if none
                    // loads, img stays null.
                    Image img = null;
                    try
                    {
                        img = Image.FromFile(images + tempstr + ".JPG");
                    }
                    catch
                    {
                        try
                        {
                            img = Image.FromFile(images + tempstr + ".JPG");
                        }
                        catch
                        {
                            try
                            {
                                img = Image.FromFile(images + tempstr + ".BMP");
                            }
                            catch
                            {
                            }
                        }
                    }
                    // The info dialog is shown only when myCheckBox3's fill type is 1, the dish
                    // has no child items, and it has a picture or a description. The dish is added
                    // only if the user confirms there.
                    string str = CNN.get_DishDesc2(tempstr);
                    //加载弹出菜单

                    if (myCheckBox3.FillShapeType == 1 && MyDataRows.Length == 0 && (img != null || str.Length > 0))
                    {
                        frmDishInfo f = new frmDishInfo(tempstr);
                        f.ShowDialog();
                        if (f.selectOK)
                           AddDish(tempstr);
                    }
                    else
                    {
                        // On the plain path the dish is added only when a customer id is set.
                        if (cid > -1)
                            AddDish(tempstr);
                    }


                }

            }
        }
        /// <summary>
        /// Adds a dish with no special fee.
        /// </summary>
        private int AddDish(string DishID)
        {
            return AddDish(DishID,0);
        }
        /// <summary>
        /// Returns -1 when the lookup fails, the combo limit is reached, no weight is given, or the
        /// substitute row is not found. Returns 0 when the next-category quota is already full, 1
        /// when a row is added or merged or a sub-menu is shown, and 2 when the price prompt is
        /// cancelled.
        /// </summary>
        private int AddDish(string DishID, double dSpFee)
        {
            double Sprice = 0;
            int spcat = 0;
            bool taxable = false;
            int nextcat = 0;
            bool iscombodish = false, hide = false;
            bool issubitem = false;
            bool autoAppend = false;
            int CategoryID = 0;
            int dishNextCatCount = 0;
            bool IsColor = false;
            bool IsAccounted = false;

            // GetDishps fills every flag below and also writes the dish print sequence into the
            // currentDishPrintSeq field. It returns false only when the dish is still missing
            // after a reload.
            if (!GetDishps(DishID, OrderType, ref Sprice, ref spcat, ref taxable, ref nextcat, ref iscombodish, ref hide, ref issubitem, ref autoAppend, ref CategoryID, ref dishNextCatCount,ref IsColor,ref IsAccounted,ref currentDishPrintSeq))
                return -1;

            string FSortstr = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq" : "submenuid";
            string filterstr = "parentid='" + DishID + "'";
            DataRow[] MyDataRows = CNN.menudatatable.Select(filterstr, FSortstr);
            // A dish with child items works like a folder. It shows them in the popup (1 to n
            // children) or in the full sub-menu (more than n), sets roleback, refreshes the list
            // and returns 1 without adding a row.
            if (MyDataRows.Length != 0)
            {
               
              
                plSubMenu.Width = btWidth * 2 + 40;
                int n = CNN.intConfig("PopupSubmenuNum");
                if (n < 4)
                    n = 4;
                if (MyDataRows.Length >= 1 && MyDataRows.Length <=n)
                {
                    Point p = PointToClient(Cursor.Position);
                    if (p.X+(btWidth * 2 + 40) - palShow.Left > palShow.Width)
                    {
                        plSubMenu.Left = palShow.Width - (btWidth * 2 + 40);
                    }
                    else
                    {
                        plSubMenu.Left = p.X - palShow.Left;
                    }
                    if (p.Y+btHeight*3-palShow.Top>palShow.Height)
                    {
                        plSubMenu.Top = palShow.Height - btHeight * 3;
                    }
                    else
                    {
                        plSubMenu.Top = p.Y - palShow.Top;
                    }
                    plSubMenu.Visible = true;
                    plSubMenu.BringToFront();

                    ShowSubMenuDishes(MyDataRows, 1);
                }
                else
                {
                    ShowSubMenu(MyDataRows, 1);
                }
                roleback = true;
                ShowList();
                return 1;



            }
            // Next-category quota. A dish with nextcat > 0 and a positive NextCatCount starts
            // counting picks from gNextCategory. If NextCatCount is 0, any count already running
            // is left as it is.
            if (nextcat > 0)
            {


                int numMax = dishNextCatCount;
                if (numMax > 0)
                {
                    NextCatCount = numMax;
                    blnStartToCount = true;
                    arrayNextCat.Clear();
                    gNextCategory = nextcat;
                }

            }
            else
            {
               // While counting, each pick from the target category is recorded in arrayNextCat
               // before the rest of AddDish runs, so picks that later merge or return early still
               // count. Once NextCatCount entries are recorded, further picks return 0. A pick
               // from any other category ends the count, and that dish is added normally.
               if(CategoryID==gNextCategory && blnStartToCount)
               {
                   if (arrayNextCat.Count == NextCatCount)  
                   {
                       return 0;
                   }
                   else
                   {
                       arrayNextCat.Add(DishID);

                   }
               }
               else
               {
                   blnStartToCount = false;
                   arrayNextCat.Clear();
                   gNextCategory = -1;
               }
            }
            //加载套餐==============
            if (iscombodish && issubitem)
            {
                if (newComboFlag)
                {
                    if (CategoryID != 0)
                    {
                        AddNewRow(CategoryID);
                    }
                    else
                    {
                        AddNewRow(CNN.getmenucatid(DishID));
                    }
                    newComboFlag = false;
                }
                if (canAdd())
                {
                }
                else
                {
                    return -1;
                }                
            }
            else if (iscombodish && !issubitem)
            {
                // A combo header remembers its ID. AddNewRow's filter uses that ID for categories
                // 800 and above.
                sessionCurrentComboDishID = DishID;
            }

          
                // The new index is the last DefaultView row's indexs plus 1, or 1 for an empty
                // order. This depends on the view's last row holding the highest index.
                DataView dv = OrderDetailDataTable.DefaultView;
                int g_count = dv.Count;
                int index;
                #region 添加序号
                if (dv.Count == 0)
                {
                    index = 1;

                }
                else
                {
                    DataRowView drt = dv[dv.Count - 1];
                    int n_index = Convert.ToInt32(drt["indexs"]);
                    // Repeats are merged into the row SearchDish returns, except for combo
                    // sub-items and open-price dishes. A scale item adds a fresh weight reading;
                    // any other dish adds 1. Example: quantity 2 becomes 3, and 1 is returned
                    // without adding a row.
                    DataRow dr_temp = SearchDish(DishID);
                    if (!Common.Globals.IsNothing(dr_temp) && !(iscombodish && issubitem) && !(Sprice < 0))  //去掉套餐子项时若同项则累加，不允许累加
                    {

                        double d_dishday = Convert.ToDouble(dr_temp["quantity"]);
                        
                        string dishdesc = CNN.get_DishDesc(DishID);
                        if (CNN.IsScaleItem(dishdesc))
                        {
                            double dbScaleInterval = 0;

                            CNN.GetScaleWeight(iScaleInterval);
                            dbScaleInterval = CNN.DScaleWeight;
                            dr_temp["quantity"] = d_dishday + dbScaleInterval;
                        }
                        else
                        {
                            dr_temp["quantity"] = d_dishday + 1;
                        }

                        ShowList();
                        CNN.customerdisplay(Sprice, lbconclusion.Text, "Dish Price");

                        return 1;
                    }
                    index = n_index + 1;
                }
                #endregion
                // Both fields keep the index given to this new row.
                comboIndex = index;
                currentNewDishIndex = index;
                #region 是否输入价格
                // A negative menu price means the price is typed in at order time. Cancelling the
                // prompt returns 2 and no row is written.
                if (Sprice < 0)
                {
                    frmNumInput nf = new frmNumInput();
                    string dishName="";
                    CNN.getDishName(DishID, CNN.enLang, ref dishName);
                    nf.showTitle = CNN.funcLang("Enter Price:") + dishName;
                    nf.IsShowDot = true;
                    nf.showDeleAll=false;
                    nf.ShowDialog();
                    if (!nf.status)
                    {
                        nf.Dispose();
                        return 2;
                    }
                    Sprice = double.Parse(nf.value);
                    nf.Dispose();
                }
                #endregion

                #region 称重模块
                // A scale item reads the scale after zeroing DScaleWeight, so an old reading is
                // not reused. If the reading is 0, the user is asked for a weight. If that is
                // cancelled or still 0, -1 is returned. Example: a reading of 0.75 becomes the
                // quantity of the new row.
                String sDishDesc = CNN.get_DishDesc(DishID);
                if (CNN.IsScaleItem(sDishDesc))
                {
                    double dbScaleInterval = 0;
                    CNN.DScaleWeight = 0;
                    CNN.GetScaleWeight(iScaleInterval);
                    dbScaleInterval = CNN.DScaleWeight;

                    if (dbScaleInterval == 0)
                    {
                        frmNumInput nf = new frmNumInput();
                        string dishName = "";
                        CNN.getDishName(DishID, CNN.enLang, ref dishName);
                        nf.showTitle = CNN.funcLang("Enter Weight:") + dishName;
                        nf.IsShowDot = true;
                        nf.showDeleAll = false;
                        nf.isiSale = true;
                        nf.ShowDialog();
                        if (nf.status)
                        {
                            dbScaleInterval = Double.Parse(nf.value);
                        }
                        nf.Dispose();
                        if (dbScaleInterval == 0)
                        {
                            return -1;
                        }
                    }
                    dishQuantity = dbScaleInterval;
                }
                #endregion

                // In normal mode a full new row is built. ClearFlag runs first and saves every
                // existing row through SaveDataRowToDB.
                if (!IsSubStitute)
                {
                    DataRow dr = OrderDetailDataTable.NewRow();
                    ClearFlag();
                    dr["quantity"] = dishQuantity;
                    dr["indexs"] = index;
                    dr["OrderID"] = OrderID;
                    dr["DishID"] = DishID;
                    dr["fee"] = dSpFee;
                    dr["dishprice"] = Sprice;
                    // While isAnyCombo is set, a dish whose category belongs to another section is
                    // priced 0.
                    if (isAnyCombo && CNN.getSectionId(CNN.getmenucatid(DishID)) != sectionid)
                        dr["dishprice"] = 0;
                    dr["taxable"] = taxable;
                    dr["finished"] = false;
                    dr["deleted"] = false;
                    dr["clicked"] = true;
                    dr["freedish"] = false;
                    // The print order is the category print sequence plus the dish print sequence.
                    dr["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                    dr["IsColor"] = IsColor;
                    dr["IsAccounted"] = IsAccounted;
                    dr["IsSendall"] = 0;
                    dr["IsPaid"] = 0;
                    dr["SplitID"] = 0;
                    dr["SplitTag"] = 0;
                    EditSuatu = true;
                    OrderDetailDataTable.Rows.Add(dr);
                    OrderDetailDataTable.AcceptChanges();
                }
                else  //IsSubStitute
                {
                    // Substitute mode rewrites the dish and price of the one row whose indexs
                    // equals SubstituteNum, and keeps its quantity. With zero or several matches
                    // it returns -1, and IsSubStitute stays set.
                    DataRow[] drs = OrderDetailDataTable.Select("indexs=" + SubstituteNum);
                    if (drs.Length != 1)
                    {
                        return -1;
                    }
                    else
                    {
                        drs[0]["DishID"] = DishID;
                        drs[0]["dishprice"] = Sprice;
                        if (isAnyCombo && CNN.getSectionId(CNN.getmenucatid(DishID)) != sectionid)
                            drs[0]["dishprice"] = 0;
                        drs[0]["IsSendall"] = 0;
                        drs[0]["IsPaid"] = 0;
                        IsSubStitute = false;
                        EditSuatu = true;
                    }

                }
                // The quantity goes back to 1, so a weight taken for this dish is not used for the
                // next one.
                dishQuantity = 1;
                string outdishdesc="";
                string outen="";
                CNN.getDishName(DishID, ref outen, ref outdishdesc);
                iPnlistItemIndex2Show = OrderDetailDataTable.Rows.Count - 1;
                // Next-category follow-up. With autoAppend, every dish in that category is added
                // by a recursive AddDish call, and each one's errors are swallowed. Otherwise the
                // category is shown as a sub-menu and its filter is kept in menufilterstr.
                if (nextcat != 0)
                {
                    filterstr = "MenuCatagoryID=" + nextcat;
                    MyDataRows = CNN.menudatatable.Select(filterstr, FSortstr);
                    if (MyDataRows.Length != 0)
                    {
                        if (autoAppend)
                        {
                            for (int k = 0; k <= MyDataRows.Length - 1; k++)
                            {
                                try
                                {
                                    AddDish(MyDataRows[k]["submenuid"].ToString());
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            ShowSubMenu(MyDataRows, 1);
                            menufilterstr = filterstr;
                        }
                    }
                }

                // When roleback is set, the last remembered sub-menu filter is redrawn at the
                // current menupagenum.
                if (roleback)
                {
                    MyDataRows = CNN.menudatatable.Select(menufilterstr, FSortstr);
                    ShowSubMenu(MyDataRows, menupagenum);
                }
                //自动加菜
                string autodish = "";
                // Rows.Find needs a primary key on menudatatable; without one,
                // DataRowCollection.Find throws.
                System.Data.DataRow dr1 = CNN.menudatatable.Rows.Find(DishID);
                if (dr1 != null)
                {
                    autodish = dr1["AutoDish"].ToString().Trim();
                }
                // AutoDish holds pipe-separated dish IDs; empty entries are dropped. Example:
                // "A1|B2||C3" adds A1, B2 and C3 in that order, each through a full AddDish call.
                if (autodish.Length > 0)
                {
                    string[] autodishs = autodish.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    autoDishChain.Add(DishID);
                    try
                    {
                        for (int i = 0; i < autodishs.Length; i++)
                        {
                            // A dish that lists itself in AutoDish, or one already being added
                            // further up the chain, is skipped to stop the recursion.
                            if (autodishs[i].ToString() != DishID && !autoDishChain.Contains(autodishs[i]))
                                AddDish(autodishs[i].ToString());
                        }
                    }
                    finally
                    {
                        // Removing the ID in finally keeps the chain correct even when a nested
                        // add throws.
                        autoDishChain.Remove(DishID);
                    }
                }
                //加载指定套餐的子项
                ProcessDetailComb();//processdetailcomb
                // Once the quota is filled, the current category is redrawn and counting stops, so
                // the next pick is no longer tied to gNextCategory.
                if (CategoryID == gNextCategory&& blnStartToCount)
                {
                    if (arrayNextCat.Count == NextCatCount)
                    {
                        Myradiobutton_CheckedChanged(CurrentRadioButton, null);
                        blnStartToCount = false;
                    }
                }

                // Unless SelectLastAddDish is set, all rows are saved again through ClearFlag.
                if (!CNN.boolConfig("SelectLastAddDish"))
                    ClearFlag();
                ShowList();
                CNN.customerdisplay(Sprice, lbconclusion.Text, "Dish Price");

            return 1;
        }
        /// <summary>
        /// Reads a dish's menu row into the ref outputs. Order type 1 uses price1 plus the eat-in
        /// adjustment. Every other type uses price2, and only type 2 gets the walk-in adjustment.
        /// Example: price1 10, adjustPrice 2 and eatinAdjustAmount 0.5 give 10 + 0.5*2 = 11. A
        /// blank or non-numeric adjustPrice leaves the base price.
        /// </summary>
        private bool GetDishps(string DishID, int OrderType,
            ref double price, ref int spcat, ref bool taxable, ref int nextcat,
            ref bool iscomboDish, ref bool hide, ref bool isSubItem, ref bool autoAppend,ref int CategoryID,ref int NextCatCount,ref bool IsColor,ref bool IsAccounted,ref int pDishPrintSeq)
        {
            // If the table is empty it is loaded. If the dish is missing, a copy of the table is
            // kept, the table is reloaded and the lookup is tried again. If the dish is still
            // missing, the copy is put back and false is returned with price 0. If the reload
            // finds the dish, the menu and special tables are reloaded as well.
            if (CNN.menudatatable.Rows.Count == 0)
                CNN.loadSubMenutable();
            DataRow dr = CNN.menudatatable.Rows.Find(DishID);
            if (dr == null)
            {
                DataTable tempdt = CNN.menudatatable.Copy();
                MainLib.loadSubMenutable();
                dr = CNN.menudatatable.Rows.Find(DishID);
                if (dr == null) //如果未找到则重新抓取单品表数据并重新查找
                {
                    CNN.menudatatable = tempdt;
                    price = 0;
                    return false;
                }
                else
                {
                    MainLib.loadMENUtable();
                    MainLib.loadSPtable();
                }
            }
            spcat = Convert.ToInt32(dr["spcat"]);
            if (OrderType == 1)
            {
                price = Convert.ToDouble(dr["price1"]);
                if (CNN.isEatinAdjustPricedChecked)
                {
                    if (dr["adjustPrice"].ToString().Trim() != string.Empty)
                    {
                        if (Common.Globals.IsNumeric(dr["adjustPrice"]))
                        {
                            price = price + CNN.eatinAdjustAmount * Convert.ToDouble(dr["adjustPrice"]);
                        }
                    }
                }
            }
            else
            {
                price = Convert.ToDouble(dr["price2"]);
                if (OrderType == 2 && CNN.isWalkinAdjustPricedChecked)
                {
                    if (dr["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(dr["adjustPrice"]))
                    {
                        price = price + CNN.walkinAdjustAmount * Convert.ToDouble(dr["adjustPrice"]);
                    }
                    else
                    {
                    }
                }
            }
            taxable = CNN.GetBoolean(dr["taxable"]);
            nextcat = Convert.ToInt32(dr["nextcat"]);

            DataRow altdr;
            // A dish ID containing an uppercase letter takes its category from the ID without its
            // last character, if that row exists. Example: 105A looks up 105. Otherwise its own
            // MenuCatagoryID is used.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[A-Z]");
            if(reg.IsMatch(DishID))
            {
                string altDishID = DishID.Substring(0, DishID.Length - 1);
                altdr= CNN.menudatatable.Rows.Find(altDishID);
                if (altdr != null)
                {
                    CategoryID = Convert.ToInt32(altdr["MenuCatagoryID"]);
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
            
            IsColor = CNN.GetBoolean(dr["IsColor"]);
            IsAccounted = CNN.GetBoolean(dr["IsAccounted"]);
            pDishPrintSeq = Convert.ToInt32(dr["dishprintseq"]);
            // These columns are read with a fallback. Any failure among the four flags sets all
            // four, and NextCatCount, to false or 0. NextCatCount alone has its own fallback of 0.
            try
            {
                iscomboDish = CNN.GetBoolean(dr["iscombodish"]);
                hide = CNN.GetBoolean(dr["hide"]);
                isSubItem = CNN.GetBoolean(dr["issubitem"]);
                autoAppend = CNN.GetBoolean(dr["autoappend"]);
                try
                {
                   NextCatCount=Convert.ToInt32(dr["NextCatCount"]);
                }
                catch(Exception)
                {
                    NextCatCount =0;
                }
            }
            catch (Exception)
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
        /// Shorter lookup used for combo rows; a null, blank or non-numeric adjustPrice is skipped
        /// when the adjustment is on.
        /// </summary>
        private bool GetDishps(string DishID, int OrderType,
           ref double price, ref int spcat, ref bool taxable, ref int nextcat,ref bool Iscolor,ref bool IsAccounted)
        {
            // The same reload-and-restore lookup as the longer overload. It fills only price,
            // category flags and colour or accounting flags; it does not read CategoryID, the
            // combo flags or the print sequence.
            if (CNN.menudatatable.Rows.Count == 0)
                CNN.loadSubMenutable();
            DataRow dr = CNN.menudatatable.Rows.Find(DishID);
            if (dr == null)
            {
                DataTable tempdt = CNN.menudatatable.Copy();
                MainLib.loadSubMenutable();
                dr = CNN.menudatatable.Rows.Find(DishID);
                if (dr == null) //如果未找到则重新抓取单品表数据并重新查找
                {
                    CNN.menudatatable = tempdt;
                    price = 0;
                    return false;
                }
                else
                {
                    MainLib.loadMENUtable();
                    MainLib.loadSPtable();
                }
            }
            spcat = Convert.ToInt32(dr["spcat"]);
            if (OrderType == 1)
            {
                price = Convert.ToDouble(dr["price1"]);
                if (CNN.isEatinAdjustPricedChecked && dr["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(dr["adjustPrice"]))
                {
                    price = price + CNN.eatinAdjustAmount * Convert.ToDouble(dr["adjustPrice"]);
                }
            }
            else
            {
                price = Convert.ToDouble(dr["price2"]);
                if (OrderType == 2 && CNN.isWalkinAdjustPricedChecked && dr["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(dr["adjustPrice"]))
                {
                    price = price + CNN.walkinAdjustAmount * Convert.ToDouble(dr["adjustPrice"]);
                }
            }
            taxable = CNN.GetBoolean(dr["taxable"]);
            nextcat = Convert.ToInt32(dr["nextcat"]);

            Iscolor = CNN.GetBoolean(dr["Iscolor"]);
            IsAccounted = CNN.GetBoolean(dr["IsAccounted"]);
            return true;
        }
        /// <summary>
        /// Finds a row that a repeat of DishID may be merged into. With SumDishQuantity on, the
        /// first row with that dish is checked; otherwise only the last row in the table is. A row
        /// qualifies only if it has no special-detail rows under its index, is not finished or
        /// deleted, and holds the same dish. Example: ordering A, B, A with the setting off gives A
        /// its own new row.
        /// </summary>
        private DataRow SearchDish(string DishID)
        {
            //有时按老菜会加入多行，要进行累加
            DataRow[] drs;
            DataRow dr;
            
            if (CNN.boolConfig("SumDishQuantity"))
            {
                drs = OrderDetailDataTable.Select("DishID='" + DishID + "'");
                if (drs.Length > 0)
                {
                    dr = drs[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                drs = OrderDetailDataTable.Select();
                if (drs.Length > 0)
                {
                    dr = drs[drs.Length - 1];
                }
                else
                {
                    return null;
                }
            }
            string dishID_temp = dr["DishID"].ToString();
            int index_temp = Convert.ToInt32(dr["indexs"]);
            bool has_finished = CNN.GetBoolean(dr["finished"]);
            bool has_deleted = CNN.GetBoolean(dr["deleted"]);
            int n_s = SpecialDetailTable.Select("DishIDindex=" + index_temp).Length;
            if (n_s == 0 && !has_finished && !has_deleted && DishID == dishID_temp)
            {
                return dr;
            }
            else return null;
        }
        /// <summary>
        /// Lays child dishes out in two columns inside plSubMenu, with a Cancel button in the last
        /// cell. The row count is (count+1)/2, plus one extra row when the count is even, so Cancel
        /// always has the right-hand cell of the last row. Example: 3 items need 2 rows with Cancel
        /// at the lower right; 4 items need 3 rows.
        /// </summary>
        private void ShowSubMenuDishes(DataRow[] myDataRows, int pagenum)
        {

            string tempstr;
            string strName = "";
            string size="";
            int lefts, tops;

            int sbtcounts = myDataRows.Length;
            int sbtrows = System.Convert.ToInt32((sbtcounts + 1) / 2);
            if (sbtcounts % 2 == 0)
                sbtrows++;

            // A page holds twice the row count, which is never less than the number of items. Page
            // 1 therefore shows every item, and any later page returns before the panel is
            // touched.
            int sbtpagerows = sbtrows * 2;
            int indext = (pagenum - 1) * (sbtpagerows);
            if (indext > sbtcounts - 1)
                return;
            int endt = pagenum * sbtpagerows - 1;
            if (endt > sbtcounts - 1)
            {
                endt = sbtcounts - 1;
            }

            plSubMenu.Height = btHeight * sbtrows;
            plSubMenu.Controls.Clear();

            int index = Application.ExecutablePath.LastIndexOf("\\");
            String images = Application.ExecutablePath.Substring(0, index) + "\\images\\";
            for (int i = indext; i <= endt; i++)
            {
                int k = i - indext;
                lefts = ((k % 2) * (btWidth + 20));
                // k/2 is already integer division. Even k goes to the left column and odd k to the
                // right, one row per pair.
                tops = (Convert.ToInt32(Math.Floor(Convert.ToDouble(k / 2))) * btHeight);

                DataRow drshow = myDataRows[i];
                tempstr = drshow["subMenuID"].ToString();
                // The name is taken in English or Chinese, and the Chinese form can be converted
                // through TurnSampleCH. With a third language on, the name is split at the
                // configured separator. LangStatus 3 keeps the text after it, and LangStatus 1
                // keeps the text before it. Example: X|Y with separator | gives Y or X.
                strName = CNN.enLang ? drshow["enDishName"].ToString() : ((CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(drshow["CnDishName"].ToString()) : drshow["CnDishName"].ToString()));

                if (CNN.Lang3 && CNN.LangStatus == 3)
                {
                    int indexstr = strName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (indexstr != -1)
                        strName = strName.Substring(indexstr + 1);
                }
                if (CNN.Lang3 && CNN.LangStatus == 1)
                {
                    int indexstr = strName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (indexstr != -1)
                        strName = strName.Substring(0, indexstr);
                }
                // The price1 value is added after the name only when it is above zero, e.g. "
                // $12.50".
                size = "  " + (Convert.ToDouble(drshow["price1"]) > 0 ? Common.Globals.StringFormat(Convert.ToDouble(drshow["price1"]), "$0.00") : "");
                Button bt = new Button();
                bt.Tag = tempstr;
                bt.BackColor = Color.Aquamarine;
                // Both checks get the name by reference and may change the text shown. For any
                // colour index other than 8, an R,G,B entry is read from DishColorArr; an entry
                // without exactly three parts leaves the default colour.
                if (CNN.ishot(ref strName) == 1)
                {
                    bt.BackColor = Color.Tomato;
                    bt.Text = strName;
                }
                else
                {
                    int colorIndex = CNN.isDishColor(ref strName);
                    if (colorIndex != 8)
                    {
                        String[] arrColor = CNN.DishColorArr[colorIndex].Split(",".ToCharArray());
                        if (arrColor.Length == 3)
                        {
                            bt.BackColor = Color.FromArgb(Convert.ToInt32(arrColor[0]), Convert.ToInt32(arrColor[1]), Convert.ToInt32(arrColor[2]));
                        }
                    }
                }
                // The picture is loaded only when myCheckBox2's fill type is 1. It is scaled to a
                // square of btHeight when it is wider than that.
                if (myCheckBox2.FillShapeType == 1)
                {
                    bt.TextAlign = ContentAlignment.MiddleRight;
                    bt.ImageAlign = ContentAlignment.MiddleLeft;
                    bt.Image = null;
                    Image imgtemp = null;
                    try
                    {
                        imgtemp = Image.FromFile(images + tempstr + ".JPG");
                    }
                    catch
                    {
                        try
                        {
                            imgtemp = Image.FromFile(images + tempstr + ".JPG");
                        }
                        catch
                        {
                            try
                            {
                                imgtemp = Image.FromFile(images + tempstr + ".BMP");
                            }
                            catch
                            {
                            }
                        }
                    }
                    if (imgtemp != null)
                    {
                        if (imgtemp.Width > btHeight)
                        {
                            Image bitmap = new Bitmap(btHeight, btHeight);
                            Graphics g = Graphics.FromImage(bitmap);
                            g.DrawImage(imgtemp, new Rectangle(0, 0, btHeight, btHeight), new Rectangle(0, 0, imgtemp.Width, imgtemp.Height), GraphicsUnit.Pixel);
                            g.Dispose();
                            bt.Image = bitmap;

                        }
                        else
                        {
                            bt.Image = imgtemp;

                        }
                    }
                }

                Common.Globals.SetMyButton(bt, tempstr, strName + size, lefts, tops, btWidth + 20, btHeight, i, FlatStyle.Popup, menuFont);

                plSubMenu.Controls.Add(bt);
                // Each child button goes back through Mybuton_click, so choosing one runs the same
                // checks and either opens its own children or adds it.
                bt.Click += new System.EventHandler(Mybuton_click);
            }
            string str = CNN.funcLang("Cancel");
            Button btc = new Button();
            // The Cancel button sits at the right-hand cell of the last row reserved above.
            Common.Globals.SetMyButton(btc, "btnSubMenuClose", str, btWidth + 20, btHeight * (sbtrows - 1), btWidth + 20, btHeight, 3, FlatStyle.Popup, menuFont);
            btc.BackColor = Color.Aquamarine;
            plSubMenu.Controls.Add(btc);
            btc.Click += new System.EventHandler(btnSubMenuClose_Click);
        }

        /// <summary>
        /// Inserts the fixed combo row for a category. It takes the first comboinfo row with
        /// itemcount 1 in that category. For categories 800 and above, only rows whose menuid
        /// starts with the current combo dish ID qualify. Example: combo C1 and category 850 match
        /// menuid values like C1%. With no match, or a scale reading of 0, no row is added and no
        /// prompt is shown.
        /// </summary>
        private void AddNewRow(int catID)
        {
            double Sprice = 0d;
            int spcat = 0;
            bool taxable = false;
            int nextcat = 0;
            bool IsColor=false, IsAccounted=false;
            string dishdesc = "";
            DataTable dt = CNN.comboinfotable;
            DataRow[] rows = dt.Select("itemcount=1 and categoryid=" + catID + "  and (categoryid<800 or  menuid like '" + sessionCurrentComboDishID + "%')");
            if (rows.Length == 0)
            {
                return;
            }
            string DishID = rows[0]["menuid"].ToString();

            if (!GetDishps(DishID, OrderType, ref Sprice, ref spcat, ref taxable, ref nextcat, ref IsColor, ref IsAccounted))
                return;


            DataView dv = OrderDetailDataTable.DefaultView;

            int g_count = dv.Count;
            int index;
            #region 添加序号
            if (dv.Count == 0)
            {
                index = 1;
            }
            else
            {
                // The next index is the last view row's indexs plus 1, as in AddDish.
                DataRowView drt = dv[dv.Count - 1];
                int n_index = Convert.ToInt32(drt["indexs"]);
                index = n_index + 1;
            }
            #endregion

 

            DataRow dr = OrderDetailDataTable.NewRow();
            // ClearFlag runs before the new row is added to the table, so only the existing rows
            // are saved.
            ClearFlag();

            #region 称重模块
            //加入判断是否为秤取得菜
            dishdesc = CNN.get_DishDesc(DishID);
            if (CNN.IsScaleItem(dishdesc))
            {
                double dbScaleInterval = 0;
                CNN.GetScaleWeight(iScaleInterval);
                dbScaleInterval = CNN.DScaleWeight;

                if (dbScaleInterval == 0)
                {
                    return;
                }
                dr["quantity"] = dbScaleInterval;
            }
            else
            {
                dr["quantity"] = 1;
            }
            #endregion

            dr["indexs"] = index;
            dr["OrderID"] = OrderID;
            dr["DishID"] = DishID;
            dr["fee"] = 0;
            dr["dishprice"] = Sprice;
            dr["taxable"] = taxable;
            dr["finished"] = false;
            dr["deleted"] = false;
            dr["clicked"] = true;
            dr["freedish"] = false;
            dr["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
            dr["IsColor"] = IsColor;
            dr["IsAccounted"] = IsAccounted;
            dr["IsSendall"] = 0;
            dr["IsPaid"] = 0;
            OrderDetailDataTable.Rows.Add(dr);
            OrderDetailDataTable.AcceptChanges();
        }

        /// <summary>
        /// Checks whether the current combo still has room. It walks back from the last row,
        /// counting non-deleted rows whose dish is both hidden and a combo dish, and stops at the
        /// first non-deleted row that is not. Rows whose name lookup fails are passed over without
        /// stopping the walk.
        /// </summary>
        private bool canAdd()
        {
            int i;
            string DishID="";
            int index=0;
            string outen="";
            bool iscomboDish=false, hide=false;
            int comboSize = OrderDetailDataTable.Rows.Count;
            int comboItemCount = 0;
            int maxAllow = GlobalConstants.intMaxNumber;
            for (i = comboSize - 1; i >= 0; i--)
            {
                 DishID = OrderDetailDataTable.Rows[i]["DishID"].ToString();
                 index = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                   
                    if (! CNN.GetBoolean(OrderDetailDataTable.Rows[i]["deleted"]))
                    {
                        if (CNN.getDishName(DishID, ref outen, ref hide, ref iscomboDish))
                        {

                            if (hide & iscomboDish)
                            {
                                if (comboItemCount < 1)//只获取当前套餐的总项数
                                {
                                    // The limit comes from the most recent hidden combo row only.
                                    maxAllow = CNN.getComboMaxValid(DishID);
                                }
                                comboItemCount++;
                            }
                            else
                            //非自动加入的子项
                            {
                                break;
                            }
                        }                        
                    }
                

            }
            // Example: a combo limit of 3 with two trailing combo rows gives 2 < 3, so true; a
            // third row gives false. The count must also stay below the global maximum.
            if (comboItemCount < GlobalConstants.intMaxNumber && comboItemCount < maxAllow)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Saves every row visible in the table's DefaultView through SaveDataRowToDB with false.
        /// Nothing happens when the table is null.
        /// </summary>
        internal void ClearFlag()
        {
            if (!object.Equals(OrderDetailDataTable, null))
            {
                for (int n = 0; n <= OrderDetailDataTable.DefaultView.Count - 1; n++)
                {
                    DataRowView drv = OrderDetailDataTable.DefaultView[n];
                    SaveDataRowToDB(drv, false);
                }
            }
        }

    }
}
