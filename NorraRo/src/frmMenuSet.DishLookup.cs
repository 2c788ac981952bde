/*
 * Looks up dish prices and flags in the cached menu table, finds the last order line that can take
 * more of the same dish, and lays out paged button panels for sub-menu dishes, special categories
 * and special instructions. It also limits how many combo items may be added, changes the menu
 * grid size and saves it to config, and edits menu categories. GetDishps reads CNN.menudatatable
 * and, when a dish is missing, reloads it through MainLib before giving up. The
 * special-instruction colouring depends on showspecial filling dishindexlist before getcolor runs.
 * Category edits are written to MySQL and, unless configured not to, to SQLite; the menu is then
 * reloaded and redrawn.
 */
using System;
using System.Data.Odbc;
using System.Drawing;
using System.Text.RegularExpressions;

using System.Windows.Forms;
using System.Collections;
using LanriRo;
#region Using directives

using System.Data;
using System.Data.Common;
using Common;
#endregion
namespace NorraRo
{
    public partial class frmMenuSet:Form
    {
        // 取点单菜价菜品信息
        private bool GetDishps(string DishID, int OrderType, ref double price, ref int spcat, ref bool taxable, ref int nextcat,
            ref bool iscomboDish, ref bool hide, ref bool isSubItem, ref bool autoAppend, ref int CategoryID, ref int NextCatCount,ref bool IsColor,ref bool IsAccounted,ref int pDishPrintSeq)
        {
            
            // If the cached menu is empty it is loaded first; otherwise a miss goes through the
            // reload path below. The ref outputs are only assigned when the dish is found. On a
            // miss only price is set (to 0) before returning false, so the other refs keep the
            // caller's values.
            if (CNN.menudatatable.Rows.Count == 0)
                CNN.loadSubMenutable();
            // Rows.Find searches by the table's primary key, so menudatatable must have one whose
            // value is the dish ID.
            DataRow DishFind = CNN.menudatatable.Rows.Find(DishID);
            if (DishFind == null)
            {
                // 刷新菜谱，以慢为代价，确保菜单不会过期
                DataTable temp = CNN.menudatatable.Copy();
                // The copy taken just before this lets the old table be put back if the reload
                // still does not contain the dish.
                MainLib.loadSubMenutable();
                DishFind = CNN.menudatatable.Rows.Find(DishID);
                if (DishFind == null)
                {
                    // Putting back the earlier copy means a failed reload does not leave the
                    // caller with a table that has lost its other dishes.
                    CNN.menudatatable = temp;
                    price = 0;
                    return false;
                }
                // These two loaders only run when the reload found the dish, so the other menu
                // tables are refreshed to match the new menu.
                MainLib.loadMENUtableSet();
                MainLib.loadSPtable();
            }
            spcat = Convert.ToInt32(DishFind["spcat"]);
            // OrderType 1 uses price1. Every other value uses price2, and only 2 gets the walk-in
            // adjustment. Example: price1 10, adjustPrice 0.5, eatinAdjustAmount 2 with eat-in
            // adjustment on gives 10 + 2 × 0.5 = 11.
            if (OrderType == 1) //eatin 
            {
                price = Convert.ToDouble(DishFind["price1"]);
                if(CNN.isEatinAdjustPricedChecked){
                    if (DishFind["adjustPrice"].ToString().Trim() != string.Empty){
                        if (Common.Globals.IsNumeric(DishFind["adjustPrice"])){
                            price += (CNN.eatinAdjustAmount * Convert.ToDouble(DishFind["adjustPrice"]));
                        }
                    }
                }
            }
            else // walkin/takeout   delivery  same price
            {
                price = Convert.ToDouble(DishFind["price2"]);
                // Any order type other than 1 or 2 gets the plain price2 with no adjustment.
                if (OrderType == 2) // walkin
                {
                    if (CNN.isWalkinAdjustPricedChecked)
                    {
                        if (DishFind["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(DishFind["adjustPrice"]))
                        {
                            price += (CNN.walkinAdjustAmount * Convert.ToDouble(DishFind["adjustPrice"]));
                        }
                    }
                }

            }
            taxable = CNN.GetBoolean(DishFind["taxable"]);
            nextcat = Convert.ToInt32(DishFind["nextcat"]);

            //根据DishID的最后一位是否为大写字母，映射菜品的真实分类
           
            Regex reg = new Regex("[A-Z]"); // 正则表达式判断大写字母
            // IsMatch is true when DishID contains any uppercase A–Z letter. The last character is
            // then cut off and the shorter ID is looked up, e.g. "105B" becomes "105", and that
            // row's category is reported.
            if (reg.IsMatch(DishID))
            {
                string mDishID = DishID.Substring(0, DishID.Length - 1); // 去掉最后一位的大写字母
                DataRow mDishFind= CNN.menudatatable.Rows.Find(mDishID);
                if (mDishFind != null)
                {
                    CategoryID = Convert.ToInt32(mDishFind["MenuCatagoryID"]); // 映射菜单分类为上一级菜品的菜单分类  
                }
                else
                {
                    // If the shortened ID has no row, the dish's own category is used, so
                    // CategoryID is always assigned on the success path.
                    CategoryID = Convert.ToInt32(DishFind["MenuCatagoryID"]);
                }
            }
            else
            {
                 CategoryID = Convert.ToInt32(DishFind["MenuCatagoryID"]);
            }
            IsColor = CNN.GetBoolean(DishFind["IsColor"]);
            IsAccounted = CNN.GetBoolean(DishFind["IsAccounted"]);
            pDishPrintSeq = Convert.ToInt32(DishFind["dishprintseq"]);
            // If reading any of these four flags throws, all four and NextCatCount are reset to
            // false/0, even those already read.
            try
            {
                iscomboDish = CNN.GetBoolean(DishFind["iscombodish"]);
                hide = CNN.GetBoolean(DishFind["hide"]);
                isSubItem = CNN.GetBoolean(DishFind["issubitem"]);
                autoAppend = CNN.GetBoolean(DishFind["autoappend"]);
                try
                {
                    // A failure on NextCatCount alone only zeroes that value and keeps the four
                    // flags already read.
                    NextCatCount = Convert.ToInt32(DishFind["NextCatCount"]);
                }
                catch (Exception)
                { NextCatCount = 0; }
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
        // 取点单菜价菜品信息
        private bool GetDishps(string DishID, int OrderType, ref double price, ref int spcat, ref bool taxable, ref int nextcat,
           ref bool Iscolor, ref bool IsAccounted)
        {
            // This shorter overload does the same lookup and reload; a blank or non-numeric
            // adjustPrice is skipped.
            if (CNN.menudatatable.Rows.Count == 0)
                CNN.loadSubMenutable();
            // Unlike the longer overload, this does not set the category, combo, hide, sub-item,
            // auto-append, next-count or print-sequence outputs.
            DataRow DishFind = CNN.menudatatable.Rows.Find(DishID);
            if (DishFind == null)
            {
                // 刷新菜谱，以慢为代价，确保菜单不会过期
                DataTable temp = CNN.menudatatable.Copy();
                MainLib.loadSubMenutable();
                DishFind = CNN.menudatatable.Rows.Find(DishID);
                if (DishFind == null)
                {
                    CNN.menudatatable = temp;
                    price = 0;
                    return false;
                }
                MainLib.loadMENUtableSet();
                MainLib.loadSPtable();
            }

            spcat = Convert.ToInt32(DishFind["spcat"]);
            if (OrderType == 1) //eatin 
            {
                price = Convert.ToDouble(DishFind["price1"]);
                if (CNN.isEatinAdjustPricedChecked && DishFind["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(DishFind["adjustPrice"]))
                {
                    price += (CNN.eatinAdjustAmount * Convert.ToDouble(DishFind["adjustPrice"]));
                }
            }
            else // walkin/takeout   delivery  same price
            {
                price = Convert.ToDouble(DishFind["price2"]);
                if (OrderType == 2) // walkin
                {
                    if (CNN.isWalkinAdjustPricedChecked && DishFind["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(DishFind["adjustPrice"]))
                    {
                        price += (CNN.walkinAdjustAmount * Convert.ToDouble(DishFind["adjustPrice"]));
                    }
                }
            }
            taxable = CNN.GetBoolean(DishFind["taxable"]);
            nextcat = Convert.ToInt32(DishFind["nextcat"]);
            // The column is read as "Iscolor" here and as "IsColor" in the longer overload. Both
            // lookups work only if the table's column-name matching accepts either spelling.
            Iscolor = CNN.GetBoolean(DishFind["Iscolor"]);
            IsAccounted = CNN.GetBoolean(DishFind["IsAccounted"]);
            return true;
        }
        //找到最后的菜
        private DataRow SearchDish(string DishID)
        {
            // Returns a row only when it can take more of DishID, meaning it has no special
            // instructions and is neither finished nor deleted. Otherwise it returns null,
            // including when the table is empty.
            DataRow[] foundRows;
            DataRow row;
            // With SumDishQuantity on, the first row Select returns for this DishID is checked.
            // With it off, only the very last row is checked, whatever dish it holds.
            if (CNN.boolConfig("SumDishQuantity"))
            {
                foundRows = OrderDetailDataTable.Select("DishID='" + DishID + "'");
                if (foundRows.Length > 0)
                {
                    row = foundRows[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                foundRows = OrderDetailDataTable.Select();
                if (foundRows.Length > 0)
                {
                    row = foundRows[foundRows.Length - 1];
                }
                else
                {
                    return null;
                }
            }

            string R_dishid = row["DishID"].ToString();
            int R_indexid = Convert.ToInt32(row["indexs"]);
            bool R_fin = CNN.GetBoolean(row["finished"]);
            bool R_del = CNN.GetBoolean(row["deleted"]);
            // Counts special-instruction rows attached to this line through its indexs value. Any
            // such row means the line is not reused.
            int R_spnum = SpecialDetailTable.Select("DishIDindex=" + R_indexid).Length;
            // The DishID comparison matters in the non-summing branch: there the last row may be a
            // different dish, and it must not be returned for DishID.
            if (R_spnum == 0 && !R_fin && !R_del && DishID == R_dishid)
            {
                return row;
            }
            return null;
        }
        /// <summary>
        /// Each page holds rowN × 2 slots, and rowN is one more than the rows needed for all
        /// dishes, so page 1 always fits every dish. The spare last row holds the New Sub Menu and
        /// Cancel buttons.
        /// </summary>
        private void ShowSubMenuDishes(System.Data.DataRow[] myDataRows, int pagenum)
        {
            string dishid;
            string dishName = "";
            
            int X;
            int Y;
            int len = myDataRows.Length;
            // Example: 5 dishes give (5+1)/2 = 3 rows, plus 1 spare, so rowN = 4 and colNm = 8.
            // Page 1 then runs from 0 to min(7, 4) = 4.
            int rowN=Convert.ToInt32((len + 1) / 2);
            rowN += 1;
            int colNm = rowN * 2;    ;         
            int fromNum = (pagenum - 1) * colNm;
            // A page number past the data returns before the panel is cleared, so the old buttons
            // stay on screen.
            if (fromNum > len - 1)
            { return; }
            int toNum = pagenum * colNm - 1;
            if (toNum > len - 1)
            {
                toNum = len - 1;
            }
            plSubMenu.Height = btHeight * rowN;
            plSubMenu.Controls.Clear();
            for (int i = fromNum; i <= toNum; i++)
            {               
                int j = i - fromNum;
                X = (j % 2) * (btWidth+20);
                // j / 2 is integer division before the conversion, so Math.Floor changes nothing.
                // Buttons fill left then right, e.g. j = 3 goes to column 1, row 1.
                Y = Convert.ToInt32(Math.Floor(Convert.ToDouble(j / 2)) * btHeight);
                DataRow dr = myDataRows[i];
                dishid = dr["subMenuID"].ToString();
                dishName = CNN.enLang ? dr["enDishName"].ToString()
                                : CNN.boolConfig("SampleChimeseTexT") ?
                                CNN.TurnSampleCH(dr["CnDishName"].ToString())
                                : dr["CnDishName"].ToString();
                Button btdish = new Button();
                btdish.Tag = dishid;
                btdish.BackColor = System.Drawing.Color.Aquamarine;

                // dishName is passed by ref to ishot and isDishColor, so these calls may change
                // the text before it is used for the button.
                if (CNN.ishot(ref dishName) == 1)
                {
                    btdish.BackColor = System.Drawing.Color.Tomato;
                    btdish.Text = dishName;
                }
                else
                {
                    int tempc = CNN.isDishColor(ref dishName);
                    // For any result other than 8, the value indexes DishColorArr, whose entry
                    // must be "r,g,b". An entry without exactly three parts keeps the default
                    // Aquamarine.
                    if (tempc != 8)
                    {
                        string[] colors = CNN.DishColorArr[tempc].Split(",".ToCharArray());
                        if (colors.Length == 3)
                        {
                            btdish.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(colors[0]),
                                Convert.ToInt32(colors[1]), Convert.ToInt32(colors[2]));
                        }
                    }
                }
                Common.Globals.SetMyButton(btdish, dishid, dishName, X, Y, btWidth + 20, btHeight, i, FlatStyle.Popup, menuFont);
                plSubMenu.Controls.Add(btdish);

                btdish.Click += new EventHandler(Mybuton_click);
            }
            string cn = CNN.funcLang("New Sub Menu");
            Button btnNewSubMenu = new Button();
            // Both extra buttons are placed on row rowN − 1, the spare row, side by side at the
            // same widths as the dish buttons.
            Common.Globals.SetMyButton(btnNewSubMenu, "btnSubMenuClose", cn, 0, btHeight*(rowN-1), btWidth + 20, btHeight, 3, FlatStyle.Popup, menuFont);
            btnNewSubMenu.BackColor = System.Drawing.Color.Aquamarine;
            plSubMenu.Controls.Add(btnNewSubMenu);
            btnNewSubMenu.Click += new EventHandler(btNewSubMenu_Click);
            string cnc = CNN.funcLang("Cancel");
            Button btnSubMenuClose = new Button();
            Common.Globals.SetMyButton(btnSubMenuClose, "btnSubMenuClose", cnc, btWidth + 20, btHeight * (rowN - 1), btWidth + 20, btHeight, 3, FlatStyle.Popup, menuFont);
            btnSubMenuClose.BackColor = System.Drawing.Color.Aquamarine;
            plSubMenu.Controls.Add(btnSubMenuClose);
            btnSubMenuClose.Click += new EventHandler(btnSubMenuClose_Click);
        }
        private void AddNewRow(int catID)
        {
        }

        // 判断是否可以继续点菜，主要制约超过最大分钱
        private bool canAdd()
        {
            // Walks the order from the bottom up and counts consecutive non-deleted lines whose
            // dish is both accounted and coloured. Adding is allowed only while that count is
            // below both the global maximum and the combo's own maximum.
            int maxrow;
            string dishID=""; //订单细单的菜品DishID
            int indexID  = 0;  //订单细单的菜品IndexID
            string DishName = ""; // 订单细单菜品的名字
            bool IsColor = false;// 订单细单菜品是不是菜分钱
            bool IsAccounted = false;// 订单细单菜品计不计菜数
            int rowCount = OrderDetailDataTable.Rows.Count; //订单细单数据
            int comboNumber = 0; // 统计菜分钱菜品
            int maxnumber = GlobalConstants.intMaxNumber; // 主要看DBCN的分钱最大数

            for (maxrow = rowCount - 1; maxrow >= 0; maxrow--)
            {
                dishID = OrderDetailDataTable.Rows[maxrow]["DishID"].ToString();
                indexID = Convert.ToInt32(OrderDetailDataTable.Rows[maxrow]["indexs"]);
                // Deleted lines are skipped without ending the walk. A dish that getDishName
                // cannot resolve is also skipped, not treated as a break.
                if (!CNN.GetBoolean(OrderDetailDataTable.Rows[maxrow]["deleted"]))
                {
                    if (CNN.getDishName(dishID, ref DishName, ref IsAccounted, ref IsColor))
                    {
                        if (IsAccounted && IsColor) // 分钱菜数量
                        {
                            if (comboNumber < 1) // 根菜
                            {
                                // Only the first qualifying line found from the bottom sets
                                // maxnumber, through getComboMaxValid. Later qualifying lines just
                                // add to the count.
                                maxnumber = CNN.getComboMaxValid(dishID);
                            }
                            comboNumber++; // 累计根菜+所有子菜

                        }
                        else
                        {
                            // The first counted-but-uncoloured (or not accounted) dish ends the
                            // walk, so only the trailing run of such lines is counted.
                            break; // 当遇到非分钱菜短路
                        }
                    }
                }

            }
            // Example: global maximum 10, combo maximum 3. Two qualifying lines give true; a third
            // gives 3 < 3, which is false. With no qualifying lines, maxnumber stays at the global
            // value.
            if ((comboNumber < GlobalConstants.intMaxNumber)
                && (comboNumber < maxnumber)) //根菜规则+分钱上线
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Shows up to four special categories per page on the four fixed buttons, and sets the
        /// prev/next buttons from the page bounds.
        /// </summary>
        private void showspecialcat(int pagenum)
        {
            DataView myview = CNN.spcattable.DefaultView;
            int len = myview.Count;
            int fromNum = (pagenum - 1) * 4;
            // When fromNum is past the last row, the method returns before touching the buttons,
            // so they keep their previous labels.
            if (fromNum > len - 1)
            { return; }
            btnSpCatPrev.Visible = (pagenum > 1);
            int toNum = pagenum * 4 - 1;
            if (toNum > len - 1)
            {
                toNum = len - 1;
            }
            int spCatID; string spCatname = "";
            btnSpCatNext.Visible = (toNum < len - 1);
            // The sort is set after Count is read and before rows are indexed, so rows are taken
            // in sorted order.
            myview.Sort = CNN.boolConfig("ShowSpecialCatBySeq") ? "showseq asc" : "spcatid asc";
            int n = 0;
            for (int i = fromNum; i <= toNum; i++)
            {
                // n is increased before the 999 check, so the skipped row still uses up a button
                // position, and that button is not rewritten.
                n++;
                DataRowView dr = myview[i];
                spCatID = Convert.ToInt32(dr["spcatid"]);
                if (spCatID == 999)
                {
                    continue;
                }
                spCatname = CNN.enLang ? dr["enname"].ToString() : dr["CnName"].ToString();                
                SetMySpButton(spCatID.ToString(), spCatname, n, i);
            }
            // Blanks the unused buttons. Example: n = 2 runs k = 0..2 and calls positions 3, 4 and
            // 5; position 5 matches no case in SetMySpButton and does nothing.
            if (n < 4)
            {
                for (int k = 0; k <= (4 - n); k++)
                {
                    n++;
                    SetMySpButton("", "", n, k);
                }
            }
        }

        // 设定特殊方法的按钮
        private void SetMySpButton(string spid, string spname, int CurBtIndex,int i )
        {
            // Positions 1–4 map to the four category buttons. Any other value is ignored.
            switch (CurBtIndex)
            {
                case 1: SetMySpButton1(spid, spname, btnSpCat1, i);
                    break;
                case 2: SetMySpButton1(spid, spname, btnSpCat2, i);
                    break;
                case 3: SetMySpButton1(spid, spname, btnSpcat3, i);
                    break;
                case 4: SetMySpButton1(spid, spname, btnSpCat4, i);
                    break;
            }
        }

        //设定特殊方法的按钮
        private void SetMySpButton1(string spid, string spname,Button mybut,int i )
        {
            // The button's Name carries the category ID as text, and the current category is
            // highlighted PeachPuff.
            mybut.Text = spname;
            mybut.Name = spid;
            mybut.BackColor = ifCurrentCat(spid) ? Color.PeachPuff : Color.Linen;
        }

        /// <summary>
        /// Treats filter as "column=value" and compares the part after '=' to spid as an exact
        /// string. An empty filter, or one with no '=' or more than one '=', gives false.
        /// </summary>
        private bool ifCurrentCat(string spid)
        {
            if (filter == "")
            {
                return false;
            }
            string[] filters = filter.Split("=".ToCharArray());
            if (filters.Length == 2)
            {
                return spid == filters[1];
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Collects indexs from OrderDetailDataTable's default view in view order, so any filter or
        /// sort on that view applies.
        /// </summary>
        private ArrayList GetDishIndexIDForSp()
        {
            ArrayList al = new ArrayList();

            foreach (DataRowView drv in OrderDetailDataTable.DefaultView)
            {
                al.Add(drv["indexs"]);
            }
            return al;
        }

        
        /// <summary>
        /// Refreshes dishindexlist first because getcolor reads it to colour each instruction
        /// button. Up to 24 instructions are shown per page in 6 columns.
        /// </summary>
        private void showspecial(string filter, int pagenum)
        {
            dishindexlist = GetDishIndexIDForSp();
            DataView myview = CNN.specialdatatable.DefaultView;
            myview.RowFilter = filter;
            int len = myview.Count;
            int fromNum = (pagenum - 1) * 24;
            // Like the other pagers, a page past the data returns before the panel or page buttons
            // change.
            if (fromNum > len - 1)
            { return; }
            btnSpPrevPage.Visible = (pagenum > 1);
            int toNum = pagenum * 24 - 1;
            if (toNum > len - 1)
            {
                toNum = len - 1;
            }
            // Old buttons are disposed from the end, so removing each from the collection does not
            // shift the ones still to visit.
            for (int k = plsp.Controls.Count - 1; k >= 0; k--)
                plsp.Controls[k].Dispose();
            plsp.Controls.Clear();
            int dishID;
            string dishName;
            btnSpNextPage.Visible = (toNum < len - 1);
            // myview is the same DefaultView, so this sort also sets the order in which the rows
            // below are read.
            if (CNN.boolConfig("ShowSpecialBySeq"))
            {
                CNN.specialdatatable.DefaultView.Sort = "showseq ASC";
            }
            else
            {
                CNN.specialdatatable.DefaultView.Sort = "enContent ASC";
            }
            for (int i = fromNum; i <= toNum; i++)
            {
                int j = i - fromNum;
                int X = j % 6 * btWidth;
                // Integer j / 6 gives the row and j % 6 the column, e.g. j = 8 goes to row 1,
                // column 2.
                int Y = Convert.ToInt32(Math.Floor(Convert.ToDouble(j / 6)) * btHeight);
                DataRowView dr = myview[i];
                dishID = Convert.ToInt32(dr["S_ID"]);
                dishName = CNN.enLang ? dr["enContent"].ToString() : dr["Content"].ToString();
                Button btspdish = new Button();
                Common.Globals.SetMyButton(btspdish, dishID.ToString(), dishName, X, Y, btWidth, btHeight, i, FlatStyle.Flat, specialFont);
               
                // The colour index is the method ID shared by every order line for this
                // instruction, or 7 when the lines differ, and is used directly as an index into
                // colors.
                btspdish.BackColor = colors[Convert.ToInt32(getcolor(dishID))];
                plsp.Controls.Add(btspdish);
                btspdish.Click += new EventHandler(SPbutton_click);
            }
           
            // Checks the radio button for the current method. Values outside 1–8 leave the radio
            // buttons as they are.
            switch (method)
            {
                case 1: rtbAdd.Checked = true;
                    break;
                case 2: rtbadd2.Checked = true;
                    break;
                case 3: rtbadd3.Checked = true;
                    break;
                case 4: rtbsub.Checked = true;
                    break;
                case 5: rtbsub2.Checked = true;
                    break;
                case 6: rtbw.Checked = true;
                    break;
                case 7: rtbOnly.Checked = true;
                    break;
                case 8: rtbEmpty.Checked = true;
                    break;
            }

        }

        /// <summary>
        /// Reads element 0 of dishindexlist, so the list must hold at least one entry. Returns the
        /// method ID when all order lines agree, otherwise 7. Example: lines with method 1 and no
        /// instruction (0) give 7.
        /// </summary>
        private int getcolor(int spid)
        {
            // 测试是否所有菜都选中了
            int firsttype = getcolor(Convert.ToInt32(dishindexlist[0]), spid);
            foreach (int index in dishindexlist)
            {
                if (firsttype != getcolor(index, spid))
                {
                    return 7;
                }
            }

            return firsttype;
        }

        private int getcolor(int index, int spid)
        {
            // Find uses a two-column key, so SpecialDetailTable's primary key must be (dish index,
            // special ID) in that order. A missing row counts as method 0.
            DataRow dr = SpecialDetailTable.Rows.Find(new object[] { index, spid });
            if (dr == null)
            {
                return 0;
            }
            return Convert.ToInt32(dr["methodid"]);
        }

        /// <summary>
        /// Needs at least nine entries. Entry 0 labels the normal option; 4 goes to rtbsub and 5 to
        /// rtbsub2. An empty entry 8 is replaced by the translated "Empty" in parentheses.
        /// </summary>
        private void loadMethod(string[] str)
        {
            rtbAdd.Text = str[1].ToString();
            rtbadd2.Text = str[2].ToString();
            rtbadd3.Text = str[3].ToString();
            rtbsub2.Text = str[5].ToString();
            rtbsub.Text = str[4].ToString();
            rtbw.Text = str[6].ToString();
            rtbOnly.Text = str[7].ToString();
            rdnormal.Text = str[0].ToString();
            if (str[8].ToString() == "")
            {
                rtbEmpty.Text = "(" + CNN.funcLang("Empty") + ")";
            }
            else { rtbEmpty.Text = str[8].ToString(); }
        }

        /// <summary>
        /// Picks the English or Chinese method labels by the current UI language.
        /// </summary>
        private void loadMethod()
        {
            if (CNN.enLang)
            {
                loadMethod(CNN.specialMethod);
            }
            else
            {
                loadMethod(CNN.specialMethodCN);
            }
        }

        private void btnSubMenuClose_Click(object sender, EventArgs e)
        {
            plSubMenu.Visible = false;
        }

        private void SPbutton_click(object sender, EventArgs e)
        {
        }

        private void listbnclick(object sender, EventArgs e)
        {
        }
        private void listbnclickQ(object sender, EventArgs e)
        {
        }
        private void listbnclickP(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// In category view under MenuShowStyle 1, this changes the category column count;
        /// otherwise it changes the dish-button column count. The value is saved to config and the
        /// menu redrawn.
        /// </summary>
        private void bnColMin_Click(object sender, EventArgs e)
        {
            CNN.ChangeColRow = true;
            int catalogID = CurrentCataID;
            string conCatalogID = CurrentCataRd.Name;
            bool wasDishView = !palCata.Visible;
            if (CNN.intConfig("MenuShowStyle") == 1 && palCata.Visible)
            {
                CNN.CataCols--;
                // The value is changed first and rolled back when it leaves its range (category
                // columns 4–9, button columns 5–9). The method then returns without saving or
                // redrawing.
                if (CNN.CataCols < 4)
                {
                    CNN.CataCols++;
                    return;
                }
                CNN.SaveConfig("CataCols", CNN.CataCols.ToString());
            }
            else
            {
                CNN.btColNum--;
                if (CNN.btColNum < 5)
                {
                    CNN.btColNum++;
                    return;
                }
                CNN.SaveConfig("MenuColNum", CNN.btColNum.ToString());
            }
            // The category and view were captured before this redraw. After it, the same category
            // radio button is checked again and, if dishes were showing, the dish view is
            // reopened.
            NewShow();
            if (catalogID > 0)
            {
                RadioButton mycontrol = (RadioButton)getControl(conCatalogID)[0];
                mycontrol.Checked = true;
            }
            if (CNN.intConfig("MenuShowStyle") == 1 && wasDishView)
            {
                Myradiobutton_Clicked(sender, e);
            }
        }

        
        /// <summary>
        /// Same flow as bnColMin_Click, in the other direction, with an upper bound of 9 for both
        /// counts.
        /// </summary>
        private void bnColAdd_Click(object sender, EventArgs e)
        {
            CNN.ChangeColRow = true;
            int catalogID = CurrentCataID;
            string conCatalogID = CurrentCataRd.Name;
            bool wasDishView = !palCata.Visible;
            if (CNN.intConfig("MenuShowStyle") == 1 && palCata.Visible)
            {
                CNN.CataCols++;
                if (CNN.CataCols > 9)
                {
                    CNN.CataCols--;
                    return;
                }
                // Unlike the other three handlers, this one also copies the new count into the
                // form's CataCols field.
                CataCols = CNN.CataCols;
                CNN.SaveConfig("CataCols", CNN.CataCols.ToString());
            }
            else
            {

                CNN.btColNum++;
                if (CNN.btColNum > 9)
                {
                    CNN.btColNum--;
                    return;
                }
                CNN.SaveConfig("MenuColNum", CNN.btColNum.ToString());
            }
            NewShow();
            if (catalogID > 0)
            {
                RadioButton mycontrol = (RadioButton)getControl(conCatalogID)[0];
                mycontrol.Checked = true;
            }
            if (CNN.intConfig("MenuShowStyle") == 1 && wasDishView)
            {
                Myradiobutton_Clicked(sender, e);
            }
        }

        /// <summary>
        /// Same flow as the column handlers but for rows, with an upper bound of 13 for both the
        /// category and the button grid.
        /// </summary>
        private void btRowAdd_Click(object sender, EventArgs e)
        {
            CNN.ChangeColRow = true;
            int catalogID = CurrentCataID;
            string conCatalogID = CurrentCataRd.Name;
            bool wasDishView = !palCata.Visible;
            if (CNN.intConfig("MenuShowStyle") == 1 && palCata.Visible)
            {
                CNN.CataRows++;
                if (CNN.CataRows > 13)
                {
                    CNN.CataRows--;
                    return;
                }
                CNN.SaveConfig("CataRows", CNN.CataRows.ToString());
            }
            else
            {
                CNN.btRowNum++;
                if (CNN.btRowNum > 13)
                {
                    CNN.btRowNum--;
                    return;
                }
                CNN.SaveConfig("MenuRowNum", CNN.btRowNum.ToString());
            }
            NewShow();
            if (catalogID > 0)
            {
                RadioButton mycontrol = (RadioButton)getControl(conCatalogID)[0];
                mycontrol.Checked = true;
            }
            if (CNN.intConfig("MenuShowStyle") == 1 && wasDishView)
            {
                Myradiobutton_Clicked(sender, e);
            }
        }

        /// <summary>
        /// Row decrease, with lower bounds of 4 for category rows and 5 for button rows.
        /// Out-of-range values are rolled back with no save or redraw.
        /// </summary>
        private void btRowMin_Click(object sender, EventArgs e)
        {
            CNN.ChangeColRow = true;
            int catalogID = CurrentCataID;
            string conCatalogID = CurrentCataRd.Name;
            bool wasDishView = !palCata.Visible;
            if (CNN.intConfig("MenuShowStyle") == 1 && palCata.Visible)
            {
                CNN.CataRows--;
                if (CNN.CataRows < 4)
                {
                    CNN.CataRows++;
                    return;
                }
                CNN.SaveConfig("CataRows", CNN.CataRows.ToString());
            }
            else
            {
                CNN.btRowNum--;
                if (CNN.btRowNum < 5)
                {
                    CNN.btRowNum++;
                    return;
                }
                CNN.SaveConfig("MenuRowNum", CNN.btRowNum.ToString());
            }
            NewShow();
            if (catalogID > 0)
            {
                RadioButton mycontrol = (RadioButton)getControl(conCatalogID)[0];
                mycontrol.Checked = true;
            }
            if (CNN.intConfig("MenuShowStyle") == 1 && wasDishView)
            {
                Myradiobutton_Clicked(sender, e);
            }
        }

        private void bnspecial_Click(object sender, EventArgs e)
        {
            plSpecialEdit.Visible = true;
        }

        private void Button9_Click(object sender, EventArgs e)
        {
            plSpecialEdit.Visible = false;
        }

        private void switchtochinese_Click(object sender, EventArgs e)
        {
            txtChinese.Focus();
            // In SendKeys syntax, "^( )" is Ctrl held while Space is pressed, sent to txtChinese,
            // which has just received focus.
            System.Windows.Forms.SendKeys.Send("^( )");
        }
        private void showCataEdit()
        {
            // Fills the category editor from the first row matching CurrentCataID. If none match,
            // nothing changes and the editor stays hidden.
            DataRow[] dr = CNN.menucattable.Select("MenuCatagoryID=" + CurrentCataID.ToString());
            if (dr.Length > 0)
            {
                gbCataEdit.Text = CNN.funcLang("Catagory Edit")+"(ID:"+CurrentCataID.ToString()+")";
                gbPrintSet.Visible = false;
                gbCataEdit.Visible = true;
                gbMenuEdit.Visible = false;
                gbSpecialEdit.Visible = false;
                lbQspID.Text = "";
                btSave.Text = CNN.funcLang("Save");
                txtEnglish.Text = dr[0]["EnName"].ToString();
                txtChinese.Text = dr[0]["CNCatagoryName"].ToString();
                txtRows.Text = dr[0]["SubMenuRows"].ToString();
                txtSeq.Text = dr[0]["PrintSeq"].ToString();
                txtTaxType.Text = dr[0]["TaxType"].ToString();
                txtStartTime.Text = dr[0]["StartTime"].ToString();
                txtEndTime.Text = dr[0]["EndTime"].ToString();
                txtNoShowWDays.Text = dr[0]["NotShowWeekDays"].ToString();
                chDisable.Checked = CNN.GetBoolean(dr[0]["disabled"]);
                chSeperate.Checked = CNN.GetBoolean(dr[0]["AlsoPrintAlone"]);
                chkNoShowInAnyCombo.Checked = CNN.GetBoolean(dr[0]["NoShowInAnyCombo"]);
                // The next-category box shows the value from the first dish in the category, or
                // "0" when it has no dishes.
                DataRow[] d = CNN.menudatatable.Select("MenuCatagoryID=" + CurrentCataID.ToString());
                txtNextCat.Text = "0";
                if (d.Length > 0) txtNextCat.Text = d[0]["nextcat"].ToString();
            }
        }

        // 转义SQL字符串中的单引号
        private static string SqlQuote(string value)
        {
            // Doubles each single quote so the text can sit inside a quoted SQL literal, e.g.
            // "Chef's" becomes "Chef''s". Null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// CurrentCataID above 0 updates that category, and −2 inserts a new one. Any other value
        /// saves nothing but still resets the editor captions and reselects the section.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            if (txtEnglish.Text.Trim() == "" && txtChinese.Text.Trim() == "")
            {
                frmShowMess f = new frmShowMess("Dish Menu Catagory Name is Empty.",5);
                f.ShowDialog();
                f.Dispose();
            }
            else
            {
                string track = CurrentCataRd.Name;
                int Section = CurrentSectionID;
                int catalogID = CurrentCataID;
                if (CurrentCataID > 0)
                {
                    //update menucatagory table
                    string sqlstr = "update menucatagory  set EnName='" + SqlQuote(txtEnglish.Text.Trim())
                       + "',CNCatagoryName='" + SqlQuote(txtChinese.Text.Trim())+"',NotShowWeekDays='"+SqlQuote(txtNoShowWDays.Text.Trim())+"'";

                    // Optional numeric fields are added only when they parse as numbers, so a
                    // blank or non-numeric box leaves that column as it is.
                    if (txtRows.Text.Trim() != ""
                       && Common.Globals.IsNumeric(txtRows.Text.Trim()))
                        sqlstr = sqlstr + ",SubMenuRows=" + txtRows.Text.Trim();
                    if (txtSeq.Text.Trim() != ""
                        && Common.Globals.IsNumeric(txtSeq.Text.Trim()))
                        sqlstr = sqlstr + ",PrintSeq=" + txtSeq.Text.Trim();
                    if (txtTaxType.Text.Trim() != ""
                        && Common.Globals.IsNumeric(txtTaxType.Text.Trim()))
                        sqlstr = sqlstr + ",TaxType=" + txtTaxType.Text.Trim();
                    // A blank or non-numeric start time is written back into the box as "0", and
                    // end time below as "24", so the SQL and the form show the same values.
                    if (txtStartTime.Text.Trim() == ""
                        || !Common.Globals.IsNumeric(txtStartTime.Text.Trim()))
                        txtStartTime.Text = "0";
                    sqlstr = sqlstr + ",StartTime=" + txtStartTime.Text.Trim();
                    if (txtEndTime.Text.Trim() == ""
                        || !Common.Globals.IsNumeric(txtEndTime.Text.Trim()))
                        txtEndTime.Text = "24";
                    sqlstr = sqlstr + ",EndTime=" + txtEndTime.Text.Trim();
                    sqlstr = sqlstr + ",disabled=" + (chDisable.Checked ? "1" : "0");
                    sqlstr = sqlstr + ",AlsoPrintAlone=" + (chSeperate.Checked ? "1" : "0");
                    sqlstr = sqlstr + ",NoShowInAnyCombo=" + (chkNoShowInAnyCombo.Checked ? "1" : "0");
                    sqlstr = sqlstr + " where MenuCatagoryID=" + CurrentCataID.ToString();
                    //mysql
                    MyDBC myDB = new MyDBC();
                    myDB.UpdateDB(myDB.Mysqlconn, sqlstr);
                    string jumpSql = "";
                    // Applies the next-category value to every dish in the category, plus any row
                    // whose parentid is one of those dishes' submenuid.
                    if (chbJump.Checked)
                    {
                        try
                        {
                            if (txtNextCat.Text.Trim().Length == 0) txtNextCat.Text = "0";
                            // int.Parse throws on non-integer text. The empty catch then skips the
                            // update, jumpSql stays empty, and SQLite is not sent it either.
                            int.Parse(txtNextCat.Text);
                            DataRow[] ds = CNN.menudatatable.Select("MenuCatagoryID=" + CurrentCataID.ToString());
                            string sw = "";
                            for (int i = 0; i < ds.Length; i++)
                            {
                                sw = sw + " or parentid='" + SqlQuote(ds[i]["submenuid"].ToString()) + "'";
                            }
                            jumpSql = "update submenu  set nextcat = " + txtNextCat.Text + " where MenuCatagoryID=" + CurrentCataID.ToString() + sw;
                            myDB.UpdateDB(myDB.Mysqlconn, jumpSql);
                        }
                        catch
                        { }
                        // The jump box is cleared whether or not the update ran, so the jump
                        // applies only to this save.
                        chbJump.Checked = false;
                    }

                    myDB.Mysqlconn.Close();
                    myDB.Mysqlconn.Dispose();
                    myDB = null;
                    // The same statements go to SQLite unless DirectAccessMysqlNotNeedSqliteMenu
                    // is set. The jump statement is sent only if it was built.
                    if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                    {
                        //sqlitedate                                   
                        MyDBLite myDBLite = new MyDBLite();
                        myDBLite.UpdateDB(myDBLite.Sqliteconn, sqlstr);
                        if (jumpSql != "") myDBLite.UpdateDB(myDBLite.Sqliteconn, jumpSql);
                        myDBLite.Sqliteconn.Close();
                        myDBLite.Sqliteconn.Dispose();
                        myDBLite = null;
                    }
                    // The menu tables are reloaded and redrawn so the edited category shows at
                    // once.
                    MainLib.loadMENUtableSet();
                    NewShow();
                }

                // new catagory
                if (CurrentCataID == -2)
                {
                    // use max+1, mutiple users can't use this
                    int maxcatidi = 0;
                    // The new ID and show sequence are max + 1 from MySQL. showSeq starts at
                    // 999999999 before readfill runs.
                    MyDBC myDB = new MyDBC();
                    string sqlstr = "select max(MenuCatagoryID)+1 from MenuCatagory";
                    myDB.readfill(myDB.Mysqlconn, ref maxcatidi, sqlstr);
                    sqlstr = "select max(ShowSeq)+1 from MenuCatagory";
                    int showSeq = 999999999;
                    myDB.readfill(myDB.Mysqlconn, ref showSeq, sqlstr);
                    sqlstr = "insert into  menucatagory  (MenuCatagoryID, section,EnName,CNCatagoryName,NotShowWeekDays";
                    // The column list is built under the same conditions as the values list below,
                    // so each optional column lines up with its value.
                    if (txtRows.Text.Trim() != ""
                       && Common.Globals.IsNumeric(txtRows.Text.Trim()))
                        sqlstr += ",SubMenuRows";
                    if (txtSeq.Text.Trim() != ""
                        && Common.Globals.IsNumeric(txtSeq.Text.Trim()))
                        sqlstr += ",PrintSeq";
                    if (txtTaxType.Text.Trim() != ""
                        && Common.Globals.IsNumeric(txtTaxType.Text.Trim()))
                        sqlstr += ",TaxType";
                    if (txtStartTime.Text.Trim() == ""
                        || !Common.Globals.IsNumeric(txtStartTime.Text.Trim()))
                        txtStartTime.Text = "0";
                    sqlstr += ",StartTime";
                    if (txtEndTime.Text.Trim() == ""
                        || !Common.Globals.IsNumeric(txtEndTime.Text.Trim()))
                        txtEndTime.Text = "24";
                    sqlstr += ",EndTime";
                    sqlstr += ",disabled";
                    sqlstr += ",AlsoPrintAlone";
                    sqlstr += ",NoShowInAnyCombo";
                    sqlstr += ",showseq) values("
                        + maxcatidi.ToString() + "," + CurrentSectionID.ToString() + ",'" + SqlQuote(txtEnglish.Text.Trim()) + "','"
                        + SqlQuote(txtChinese.Text.Trim()) + "','"
                        + SqlQuote(txtNoShowWDays.Text.Trim()) + "'";
                    if (txtRows.Text.Trim() != ""
                      && Common.Globals.IsNumeric(txtRows.Text.Trim()))
                        sqlstr = sqlstr + "," + txtRows.Text.Trim();

                    if (txtSeq.Text.Trim() != ""
                        && Common.Globals.IsNumeric(txtSeq.Text.Trim()))
                        sqlstr = sqlstr + "," + txtSeq.Text.Trim();

                    if (txtTaxType.Text.Trim() != ""
                        && Common.Globals.IsNumeric(txtTaxType.Text.Trim()))
                        sqlstr = sqlstr + "," + txtTaxType.Text.Trim();

                    sqlstr = sqlstr + "," + txtStartTime.Text.Trim();

                    sqlstr = sqlstr + "," + txtEndTime.Text.Trim();
                    sqlstr = sqlstr + "," + (chDisable.Checked ? "1" : "0");
                    sqlstr = sqlstr + "," + (chSeperate.Checked ? "1" : "0");
                    sqlstr = sqlstr + "," + (chkNoShowInAnyCombo.Checked ? "1" : "0");
                    sqlstr += "," + showSeq + ")";
                    myDB.InsertDB(myDB.Mysqlconn, sqlstr);
                    // Marks the WS_SN row in buffetconfig with "Menu Synchronization". This is
                    // done in MySQL only, not in SQLite.
                    string uSql = "UPDATE buffetconfig " +
                        " SET custom1 =  'Menu Synchronization' " +
                        " WHERE name='WS_SN'";
                    myDB.UpdateDB(myDB.Mysqlconn, uSql);
                    myDB.Mysqlconn.Close();
                    myDB.Mysqlconn.Dispose();
                    myDB = null;
                    if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                    {
                        //sqlitedate                   
                        MyDBLite myDBLite = new MyDBLite();
                        // SQLite gets the same insert text, including the ID and show sequence
                        // taken from MySQL, so both databases hold the same key.
                        myDBLite.InsertDB(myDBLite.Sqliteconn, sqlstr);
                        myDBLite.Sqliteconn.Close();
                        myDBLite.Sqliteconn.Dispose();
                        myDBLite = null;
                    }
                    MainLib.loadMENUtableSet();
                    NewShow();
                }
                gbCataEdit.Text = CNN.funcLang("Catagory Edit");
                btSave.Text = CNN.funcLang("Save");
                // Section and catalogID were captured at the start, so the view returns to the
                // same section and category after the redraws above.
                SetSection(Section);

                if (catalogID > 0)
                {
                    RadioButton mycontrol = (RadioButton)getControl(track)[0];
                    mycontrol.Checked = true;
                }
            }
        }
    }
}
