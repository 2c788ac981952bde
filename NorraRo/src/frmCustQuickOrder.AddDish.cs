/*
 * Handles the quick-order form's menu paging, dish-button clicks and the adding of dishes into the
 * order detail table. A dish button click (Mybuton_click) runs checks for customer, sold-out, time
 * window and POS state, then calls AddDish with the dish ID taken from the button Tag. AddDish
 * reads the dish's price and flags through GetDishps. It then either opens the dish's sub-dishes,
 * adds to a matching existing row found by SearchDish, or appends a new row. Combo handling goes
 * through AddNewRow and canAdd, and extra dishes are added recursively through next-category and
 * AutoDish chains. These methods share form state such as OrderDetailDataTable, CNN.menudatatable,
 * newComboFlag, IsSubStitute, dishQuantity and the next-category counters.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Data.SqlClient;
using Common;
using NorraRo.PosControl;
using System.Runtime.InteropServices;

namespace NorraRo{
    public partial class frmCustQuickOrder : System.Windows.Forms.Form{
        /// <summary>
        /// Holds the DishIDs whose AutoDish lists are being expanded in the current nested AddDish
        /// calls. An ID is added before its list is walked and removed in a finally block, so lists
        /// that refer to each other stop. For example, if A lists B and B lists A, adding A adds B,
        /// and B's attempt to add A is skipped.
        /// </summary>
        private System.Collections.Generic.List<string> autoDishChain = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Advances the special-menu page and redraws it. Rows with menucatid 0 are shown for every
        /// category, together with those of the current category. Sorting by menucatid descending
        /// puts the category-specific rows before the shared ones.
        /// </summary>
        private void btnSpNextPage_Click(object sender, System.EventArgs e) {
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;
            QSpMenuPageNum++;
            string sortstr = "";
            if (CNN.blnShowQuickSpSeq)
                sortstr = "menucatid desc, showseq asc";
            else
                sortstr = "menucatid desc, id asc";
            // CurCatagotyMenuItemName is concatenated unquoted into the filter, so it must hold a
            // numeric category id or Select throws.
            DataRow[] rows = CNN.quicksptable.Select("menucatid=0 or menucatid=" + CurCatagotyMenuItemName, sortstr);
            // Both layouts call QSpecialBt before drawing the page; only the drawing method
            // differs.
            if (CNN.boolConfig("VerticalStyleMenu")) {
                QSpecialBt();
                ShowQuickSpecial2(rows, QSpMenuPageNum);
            } else {
                QSpecialBt();
                ShowQuickSpecial(rows, QSpMenuPageNum);
            }
        }

        /// <summary>
        /// Multi-select is turned off unless the MenuMultiSelect config allows it; ShowMenuCategory
        /// then draws the page given by the decremented catpagenum.
        /// </summary>
        private void bnpvcat_Click(object sender, EventArgs e) {//**page back catagory button.
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;
            catpagenum--;
            ShowMenuCategory(sectionid);
        }

        private void bnnecat_Click(object sender, System.EventArgs e) {//**page forword catagory button.
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;
            catpagenum++;
            ShowMenuCategory(sectionid);
        }
        /// <summary>
        /// Lets the user choose an image for a dish button and shows it on the button. The file is
        /// also copied into an images folder beside the executable, named by the dish ID plus the
        /// original extension, where the dish loaders look for it. Buttons with blank text are
        /// ignored, and any load or copy error is swallowed.
        /// </summary>
        private void setDishPic(string Dishid, Button bnt) {
            if (bnt.Text.Trim().Length == 0)
                return;
            // Strips the executable name from its path, e.g. C:\Pos\app.exe gives C:\Pos\images\.
            int pos = Application.ExecutablePath.LastIndexOf("\\");
            string LocalPath = Application.ExecutablePath.Substring(0, pos) + "\\images\\";
            System.Windows.Forms.OpenFileDialog FDog = new System.Windows.Forms.OpenFileDialog();
            FDog.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
            if (FDog.ShowDialog() == DialogResult.OK) {
                string filename = FDog.FileName;
                try {
                    System.Drawing.Image img = System.Drawing.Image.FromFile(filename);
                    if (img != null) {
                        bnt.TextAlign = ContentAlignment.MiddleRight;
                        bnt.ImageAlign = ContentAlignment.MiddleLeft;
                        // An image wider than the button's height is drawn into a square of the
                        // button's height at the left of a button-sized bitmap. For example, a
                        // 200x150 image on a 120x50 button becomes a 50x50 picture; narrower
                        // images are used as they are.
                        if (img.Width > bnt.Height) {
                            System.Drawing.Image img1 = new System.Drawing.Bitmap(bnt.Width, bnt.Height);
                            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img1);
                            g.DrawImage(img,
                                new System.Drawing.Rectangle(0, 0, bnt.Height, bnt.Height),
                                new System.Drawing.Rectangle(0, 0, img.Width, img.Height),
                                System.Drawing.GraphicsUnit.Pixel);
                            g.Dispose();
                            bnt.Image = img1;
                        } else {
                            bnt.Image = img;
                        }
                    }
                    // The extension is taken from the last dot, e.g. d:\pics\rice.jpg for dish
                    // "101 " becomes images\101.jpg.
                    int i = filename.LastIndexOf(".");
                    string gstrdisname = LocalPath + Dishid.Trim() + filename.Substring(i);
                    if (!System.IO.Directory.Exists(LocalPath)) {
                        System.IO.Directory.CreateDirectory(LocalPath);
                    }
                    // File.Copy without overwrite fails if the target exists, so any old copy is
                    // deleted first. A failed delete is ignored, and the copy error then lands in
                    // the outer catch.
                    try {
                        System.IO.File.Delete(gstrdisname);
                    } catch {
                    }
                    System.IO.File.Copy(filename, gstrdisname);
                } catch (Exception) {
                }
            }
            // Disposed whether or not the dialog returned OK.
            FDog.Dispose();
        }
        /// <summary>
        /// Click handler shared by every dish button; the button Tag carries the dish ID, and
        /// sub-dishes are rows whose parentid equals it.
        /// </summary>
        private void Mybuton_click(object sender, System.EventArgs e) {
            string cat = (string)((Button)sender).Tag;
            string text = ((Button)sender).Text;
            string sortstr = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq" : "submenuid";
            string filterstr = "parentid='" + cat + "'";
            DataRow[] rows = CNN.menudatatable.Select(filterstr, sortstr);
            // With ChShowID checked, the click assigns a picture instead of ordering. A popup of
            // sub-dishes may appear, then the image chooser opens and the method returns without
            // adding anything.
            if (ChShowID.Checked && text.Trim().Length >= 0) {
                if (rows.Length != 0) {
                    plSubMenu.Width = 2 * btWidth + 40;
                    // The popup limit is read from config but never below 4.
                    int countsubItems = CNN.intConfig("PopupSubmenuNum");
                    if (countsubItems < 4)
                        countsubItems = 4;
                    if (rows.Length >= 1 && rows.Length <= countsubItems) {
                        // The cursor is converted to form coordinates, made relative to palShow,
                        // and clamped so the popup (2*btWidth+40 wide, 3*btHeight tall) stays
                        // inside. For example, with btWidth 100 the popup is 240 wide; with
                        // palShow.Left 10, Width 800 and cursor X 700, 700+240-10=930 exceeds 800,
                        // so Left becomes 560.
                        System.Drawing.Point p = this.PointToClient(Cursor.Position);
                        if (p.X + (btWidth * 2 + 40) - palShow.Left > palShow.Width) {
                            plSubMenu.Left = palShow.Width - (btWidth * 2 + 40);
                        } else {
                            plSubMenu.Left = p.X - palShow.Left;
                        }
                        if (p.Y + btHeight * 3 - palShow.Top > palShow.Height) {
                            plSubMenu.Top = palShow.Height - btHeight * 3;
                        } else {
                            plSubMenu.Top = p.Y - palShow.Top;
                        }
                        plSubMenu.Visible = true;
                        plSubMenu.BringToFront();
                        ShowSubMenuDishes(rows, 1);
                    }
                } 
                setDishPic(cat, (Button)sender);
                return;
            }
            // A cid of -1 means no customer is attached yet, so the customer dialog runs first.
            // Dishes are later added only when cid is above -1 after it.
            if (cid == -1) {
                frmCustInfo frm = new frmCustInfo();
                frm.ShowDialog();
                cid = frm.CustomerID;
                lbinfo.Text = frm.CustomerName + Globals.CRLF + "(" + frm.CustomerPhone + ")";
                lbinfo.Font = CustomerFont;
                pictCustomer.Visible = false;
                frm.Dispose();
            }
            EditSuatu = true;
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;
            // Buttons with blank text are empty slots and do nothing further.
            if (text.Trim().Length == 0)
                return;
            #region //** Set the flag true of newComboFlag and invode the click event of current checked special button,whitch will make the special button renew.
            // A combo separator button adds no dish. It sets newComboFlag so the next combo
            // sub-item makes AddDish insert a new combo row, and re-runs the current special
            // button's handler to redraw.
            if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), cat.ToUpper())) {
                newComboFlag = true;
                Myradiobutton_CheckedChanged(CurrentRadioButton, null);
                return;
            }
            #endregion
            // The sold-out check runs only when the SoldOutFunction config is on; the out-of-time
            // check below always runs.
            if (CNN.boolConfig("SoldOutFunction")) {
                if (GlobalFunctions.isDishDisabled(cat)) {
                    frmShowMess frmtemp = new frmShowMess("This Dish is sold out.\r\n" + ((Button)sender).Text, 5);
                    frmtemp.ShowDialog();
                    frmtemp.Dispose();
                    return;
                }
            }
            if (GlobalFunctions.isDishOutTime(cat)) {
                MessageBox.Show(CNN.funcLang("Some Dish that your select is Out of Time.")+"\r\n" + ((Button)sender).Text);
                return;
            }
            plSubMenu.Visible = false;
            // When CNN.POSOrder is false, an error message is shown and nothing is added.
            if (!CNN.POSOrder) {
                frmShowMess frm = new frmShowMess("Dish ID Error.\r\nTry  Database Synchronization in System Management.\r\nOr Contact Technical support Immidiately!", 5);
                frm.ShowDialog();
                frm.Dispose();
                return;
            }

            int pos = Application.ExecutablePath.LastIndexOf("\\");
            string LocalPath = Application.ExecutablePath.Substring(0, pos) + "\\images\\";
            #region//*get dish picture begin
            // Looks for images\<id>.JPG, then images\<id>.BMP; if every load fails, img stays
            // null.
            System.Drawing.Image img = null;
            try {
                img = System.Drawing.Image.FromFile(LocalPath + cat + ".JPG");
            } catch {
                try {
                    img = System.Drawing.Image.FromFile(LocalPath + cat + ".JPG");
                } catch {
                    try {
                        img = System.Drawing.Image.FromFile(LocalPath + cat + ".BMP");
                    } catch {
                    }
                }
            }
            string s1 = CNN.get_DishDesc2(cat);
            #endregion
            // When myCheckBox3 is in state 1 and the dish has no sub-dishes but has a picture or
            // second description, frmDishInfo is shown first. The dish is then added only if
            // selectOK is set; otherwise it is added directly, and both paths need a customer.
            if (myCheckBox3.FillShapeType == 1 && rows.Length == 0 && (img != null || s1.Length > 0)) {
                frmDishInfo frm = new frmDishInfo(cat);
                frm.ShowDialog();
                if (frm.selectOK && cid > -1)
                    AddDish(cat);
            } else {
                if (cid > -1) AddDish(cat);
            }

        }
    #region//** 把饭的菜单加进来。
    /// <summary>
    /// Adds a dish with no special fee.
    /// </summary>
    private int AddDish(string DishID){
                return AddDish(DishID, 0);
    }

    /// <summary>
    /// Returns -1 when the dish is not found, the combo limit is reached, the weight stays zero or
    /// the substitute row is missing. Returns 0 when the next-category count is already full and 2
    /// when price entry is cancelled. Returns 1 when a row is added or increased, or when
    /// sub-dishes are shown. Calls itself for next-category auto-append and AutoDish entries.
    /// </summary>
    private int AddDish(string DishID, double dSpFee){
      double DishPrice=0;
      int spcat=0;
      bool taxable=false;
      int nextcat=0;
      bool IsCombo=false;
      bool hide=false;
      bool isSubItem=false;
      bool autoAppend = false;
      int CatID = 0;
      bool IsColor = false;
      bool IsAccounted=false;
      int NextCatCount=0;
      string strDishName = "";

      // Besides the locals, this also fills the currentDishPrintSeq field used for the new row's
      // printseq.
      if (!GetDishps(DishID,OrderType,ref DishPrice,ref spcat,ref taxable,ref nextcat,ref IsCombo,ref hide,ref isSubItem,ref autoAppend,ref CatID,ref NextCatCount,ref IsColor,ref IsAccounted,ref currentDishPrintSeq)){
        return -1;
      }

      //先检测是否存在子菜单
      string sortstr=(CNN.blnShowSeq && CNN.blnHasShowSeq)?"showseq":"submenuid";
      string filterstr="parentid='"+DishID+"'";     
      DataRow[] rows = CNN.menudatatable.Select(filterstr,sortstr);
      // A dish with sub-dishes is not added itself. Up to countsubItems children (at least 4)
      // appear in a popup near the cursor; more go to ShowSubMenu. Setting roleback makes later
      // adds redraw the submenu, and the method returns 1.
      if (rows.Length != 0 ){
                
        plSubMenu.Width = 2*btWidth+40;
        int countsubItems=CNN.intConfig("PopupSubmenuNum");
        if (countsubItems<4) countsubItems=4;
        if (rows.Length >=1 && rows.Length <= countsubItems){
          System.Drawing.Point p=this.PointToClient(Cursor.Position);
          if (p.X + (btWidth*2+40) - palShow.Left > palShow.Width) {
            plSubMenu.Left = palShow.Width - (btWidth*2+40);
          } else {
            plSubMenu.Left = p.X - palShow.Left;
          }
          if(p.Y + btHeight*3 - palShow.Top  > palShow.Height){
            plSubMenu.Top = palShow.Height - btHeight*3;
          } else {
            plSubMenu.Top = p.Y - palShow.Top;
          }
          plSubMenu.Visible = true;
          plSubMenu.BringToFront();
          ShowSubMenuDishes(rows,1);
        }else{
          ShowSubMenu(rows,1);
        }
        roleback=true;
        ShowList();
        return 1;
        
      }//如果有子菜单，就显示后面返回


      // A dish with nextcat>0 and NextCatCount>0 starts counting picks from category nextcat.
      // Later dishes of that category are recorded in arrayNextCat; once the count is already
      // full, further ones return 0 unadded. A dish of any other category resets the counting.
      if(nextcat>0){
        if (NextCatCount>0){
          this.NextCatCount = NextCatCount;
          blnStartToCount = true;
          arrayNextCat.Clear();
          gNextCategory=nextcat;
        }
      }else{
        if (CatID==gNextCategory && blnStartToCount){
          if (arrayNextCat.Count==this.NextCatCount){
            return 0;
          }
          arrayNextCat.Add(DishID);
        }else{
          blnStartToCount=false;
          arrayNextCat.Clear();
          gNextCategory=-1;
        }
      }
      // Before the first sub-item after a separator, AddNewRow inserts the combo row for the
      // sub-item's category, found by lookup when CatID is 0. canAdd then enforces the combo
      // limit. A combo main dish only stores its ID in sessionCurrentComboDishID, which
      // AddNewRow's filter uses.
      if(IsCombo && isSubItem){
        if(newComboFlag){
          if(CatID!=0){
            AddNewRow(CatID);
          }else{
            AddNewRow(CNN.getmenucatid(DishID));
          }
          newComboFlag=false;
        }
        if(canAdd()){

        }else{
          return -1;
        }
      }else
        if(IsCombo && !isSubItem){
          sessionCurrentComboDishID=DishID;
        }
      // The new index is the last default-view row's indexs plus one, or 1 for an empty table,
      // e.g. a last indexs of 7 gives 8.
      DataView dataview=this.OrderDetailDataTable.DefaultView;
      int Count=dataview.Count;
      int index;
      if(dataview.Count==0){
        index=1;
      }else{
        DataRowView objRow=dataview[dataview.Count-1];
        int tempordernum=System.Convert.ToInt32(objRow["indexs"]);
        // A matching row from SearchDish is increased instead of a row being added. Scale items
        // add the weight read from the scale and others add 1, but combo sub-items and open-price
        // dishes (price below 0) always get a new row.
        DataRow TempDR = SearchDish(DishID);

        double qty = 0;

        if(!Globals.IsNothing(TempDR)){
          if((IsCombo && isSubItem) || DishPrice<0){
                
          } else{
            qty=System.Convert.ToDouble(TempDR["quantity"]);
            strDishName = CNN.get_DishDesc(DishID);
            if(CNN.IsScaleItem(strDishName)){
              double w = 0;
              // GetScaleWeight leaves its reading in CNN.DScaleWeight.
              CNN.GetScaleWeight(iScaleInterval);						
              w = CNN.DScaleWeight;
              TempDR["quantity"]=qty+w;
            } else{
              TempDR["quantity"]=qty+1;
            }
            ShowList();
            CNN.customerdisplay(DishPrice, lbconclusion.Text, "Dish Price");
            return 1;
          }
        }
        index=tempordernum+1;
      }
      comboIndex=index;
      currentNewDishIndex=index;
      // A negative price means an open price entered by keypad. Cancelling returns 2; the entered
      // text is parsed with Double.Parse.
      if(DishPrice<0){//**输入价格
        frmNumInput numinput=new frmNumInput();
        string tempcn="";
        CNN.getDishName(DishID,CNN.enLang,ref tempcn);
        numinput.showTitle=CNN.funcLang("Enter Price:")+tempcn;
        numinput.IsShowDot=true;
        numinput.showDeleAll=false;
        numinput.ShowDialog();
        if(!numinput.status){
          numinput.Dispose();
          return 2;
        }else{
          DishPrice=Double.Parse(numinput.value);
          numinput.Dispose();
        }
      }
      strDishName = CNN.get_DishDesc(DishID);

      // DScaleWeight is zeroed before reading so a stale weight is not reused. A zero reading asks
      // for manual entry, and a weight still zero (or cancelled) returns -1. Otherwise the weight
      // becomes dishQuantity for the new row.
      if(CNN.IsScaleItem(strDishName)){
        double w = 0;
        CNN.DScaleWeight=0;
        CNN.GetScaleWeight(iScaleInterval);
        w = CNN.DScaleWeight;

                if (w == 0)
        {
          frmNumInput numinput=new frmNumInput();
          string tempcn="";
          CNN.getDishName(DishID,CNN.enLang,ref tempcn);
          numinput.showTitle=CNN.funcLang("Enter Weight:")+tempcn;
          numinput.IsShowDot=true;
          numinput.showDeleAll=false;
          numinput.isiSale=true;
          numinput.ShowDialog();
          if(numinput.status){
            w=Double.Parse(numinput.value);
          }
          numinput.Dispose();
          if(w==0){
            return -1;
          }
        }
        dishQuantity = w;
      }

      DataRow TempDR1;
      // In substitute mode the row whose indexs equals SubstituteNum gets the new DishID and price
      // instead of a row being added. Exactly one match is required, and the flag is cleared after
      // one use.
      if(!IsSubStitute){//不是替代品

        TempDR1=OrderDetailDataTable.NewRow();
        // ClearFlag passes every existing row to SaveDataRowToDB with false before the new row is
        // added.
        ClearFlag();

        // dishQuantity is 1 unless a scale weight set it; it is reset to 1 after either branch.
        TempDR1["quantity"]=this.dishQuantity;
        TempDR1["indexs"]=index;
        TempDR1["OrderID"]=OrderID;
        TempDR1["DishID"]=DishID;
        TempDR1["fee"]=dSpFee;
        TempDR1["dishprice"]=DishPrice;
        // In any-combo mode, a dish whose menu category belongs to a section other than the
        // current one is priced 0.
        if (isAnyCombo && CNN.getSectionId(CNN.getmenucatid(DishID)) != sectionid) TempDR1["dishprice"] = 0;
        TempDR1["taxable"]=taxable;
        TempDR1["finished"]=false;
        TempDR1["deleted"]=false;
        TempDR1["clicked"]=true;
        TempDR1["freedish"]=false;
        TempDR1["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
        TempDR1["IsColor"]=IsColor;
        TempDR1["IsAccounted"]=IsAccounted;
        TempDR1["IsSendall"]=0;
        TempDR1["IsPaid"]=0;
        TempDR1["SplitID"]=0;
        TempDR1["SplitTag"]=0;
        EditSuatu=true;
        OrderDetailDataTable.Rows.Add(TempDR1);
        // AcceptChanges right after Add leaves the new row in the Unchanged state.
        OrderDetailDataTable.AcceptChanges();
      } else{//是替代品
        DataRow[] TempDR = OrderDetailDataTable.Select("indexs=" + SubstituteNum);
        if(TempDR.Length != 1){
          return -1;
        }
        TempDR[0]["DishID"]=DishID;
        TempDR[0]["dishprice"]=DishPrice;
        if (isAnyCombo && CNN.getSectionId(CNN.getmenucatid(DishID)) != sectionid) TempDR[0]["dishprice"] = 0;
        TempDR[0]["IsSendall"]=0;
        TempDR[0]["IsPaid"]=0;
        IsSubStitute=false;
                EditSuatu = true;
      }
            dishQuantity = 1;
      string dishName = "";
      string dishName2 = "";
      CNN.getDishName(DishID, ref dishName, ref dishName2);
      iPnlistItemIndex2Show = this.OrderDetailDataTable.Rows.Count - 1;
            // Dishes of category nextcat are either all added one by one when autoAppend is set,
            // with a failing dish skipped, or shown as a submenu. In the submenu case the filter
            // is kept in menufilterstr for later redraws.
            if (nextcat!=0){
        filterstr = "MenuCatagoryID=" + nextcat;
        rows=CNN.menudatatable.Select(filterstr,sortstr);
        if(rows.Length!=0 ){
          if(autoAppend){
            for(int i=0;i<rows.Length;i++){
              try{
                AddDish(rows[i]["submenuid"].ToString());
              } catch(Exception){
                            }
            }
          } else {
            ShowSubMenu(rows,1);
            menufilterstr=filterstr;
          }
        }
      } 
      // roleback stays set here, so every later add redraws the submenu from menufilterstr at
      // menupagenum.
      if(roleback){
        rows = CNN.menudatatable.Select(menufilterstr,sortstr);
        ShowSubMenu(rows,menupagenum);
      }
      String strAutoDish = "";
      // AutoDish holds pipe-separated dish IDs with empty entries dropped, e.g. "12|15||12A" adds
      // 12, 15 and 12A, each through a full AddDish.
      DataRow drResult = CNN.menudatatable.Rows.Find(DishID);
      if (drResult!=null){
        strAutoDish = drResult["AutoDish"].ToString().Trim();
      }
      if (strAutoDish.Length > 0){
        string[] ArrAutoDish  = strAutoDish.Split("|".ToCharArray() ,StringSplitOptions.RemoveEmptyEntries);
        autoDishChain.Add(DishID);
        try {
          for(int i=0; i < ArrAutoDish.Length ; i++) {
            // A dish that names itself in its own AutoDish list, or one already being added
            // further up the chain, is not added again.
            if (ArrAutoDish[i].ToString() != DishID && !autoDishChain.Contains(ArrAutoDish[i]))
              AddDish(ArrAutoDish[i].ToString());
          }
        } finally {
          autoDishChain.Remove(DishID);
        }
      }
      // Runs after all nested AutoDish adds for this dish have finished.
      ProcessDetailComb();
      // When this add fills the next-category count, the current special button's handler is
      // re-run and counting stops.
      if(CatID==gNextCategory && blnStartToCount){
        if (arrayNextCat.Count==this.NextCatCount){
          Myradiobutton_CheckedChanged(CurrentRadioButton, null);
          blnStartToCount=false;
        }
      }
      // Unless SelectLastAddDish is configured, rows are passed through ClearFlag again after the
      // add.
      if (!CNN.boolConfig("SelectLastAddDish")){
        ClearFlag();
      }
      ShowList();

      CNN.customerdisplay(DishPrice, lbconclusion.Text, "Dish Price");
      return 1;
    }

    // Get basic information of the dish

    private bool GetDishps(string DishID,int OrderType,ref double price,ref int spcat,ref bool taxable,ref int nextcat,ref bool iscomboDish,ref bool hide,ref bool isSubItem,ref bool autoAppend,ref int CategoryID,ref int NextCatCount,ref bool IsColor,ref bool IsAccounted,ref int pDishPrintSeq){
      // An empty menu table is loaded before the first search.
      if(CNN.menudatatable.Rows.Count==0)CNN.loadSubMenutable();
      DataRow objRow=CNN.menudatatable.Rows.Find(DishID);
      if(objRow==null){
        DataTable tempTable = CNN.menudatatable.Copy();
        MainLib.loadSubMenutable();
        objRow=CNN.menudatatable.Rows.Find(DishID);
        if(objRow == null){
          CNN.menudatatable = tempTable;   //solve bug569
          price=0;
          return false;
        }
        MainLib.loadMENUtable();
        MainLib.loadSPtable();
      }
      spcat=Convert.ToInt32(objRow["spcat"]);
      // Eat-in price adds eatinAdjustAmount times a numeric adjustPrice when enabled, e.g. price1
      // 8.00, adjustPrice 2 and amount 0.5 give 9.00.
      if(OrderType==1) {
        price=Convert.ToDouble(objRow["price1"]);
        if (CNN.isEatinAdjustPricedChecked){
          if(objRow["adjustPrice"].ToString().Trim() != string.Empty){
            if(Globals.IsNumeric(objRow["adjustPrice"])){
              price = price + CNN.eatinAdjustAmount * Convert.ToDouble(objRow["adjustPrice"]);
            }
          }
        }
      } else {
        price=Convert.ToDouble(objRow["price2"]);
        if(OrderType==2 && CNN.isWalkinAdjustPricedChecked){
          // Walk-in adjustment applies only to order type 2 and a non-empty, numeric adjustPrice.
          if(objRow["adjustPrice"].ToString().Trim() != string.Empty && Globals.IsNumeric(objRow["adjustPrice"])){
            price=price+CNN.walkinAdjustAmount*Convert.ToDouble(objRow["adjustPrice"]);
          }
          else{
          }					
        }
      }
      taxable=CNN.GetBoolean(objRow["taxable"]);
      nextcat=Convert.ToInt32(objRow["nextcat"]);
      DataRow drTemp;
	  	// A DishID containing an uppercase letter is treated as a variant. Its last character is
	  	// dropped and that base dish's category is used when the base exists, e.g. "105A" looks up
	  	// "105"; otherwise the dish's own category is used.
	  	System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[A-Z]");
      if(r.IsMatch(DishID)){
        string strTempDish = DishID.Substring(0,DishID.Length-1);
        drTemp = CNN.menudatatable.Rows.Find(strTempDish);
        if(drTemp!=null){
          CategoryID=Convert.ToInt32(drTemp["MenuCatagoryID"]);
        }else{
          CategoryID=Convert.ToInt32(objRow["MenuCatagoryID"]);
        }
      }else{
        CategoryID=Convert.ToInt32(objRow["MenuCatagoryID"]);
      }
      IsColor=CNN.GetBoolean(objRow["IsColor"]);
      IsAccounted=CNN.GetBoolean(objRow["IsAccounted"]);
      pDishPrintSeq = Convert.ToInt32(objRow["dishprintseq"]);
      // If any combo-related column fails to read, all five outputs fall back to false or 0.
      // NextCatCount has its own try, so a bad value there zeroes only it.
      try{
        iscomboDish=CNN.GetBoolean(objRow["iscombodish"]);
        hide=CNN.GetBoolean(objRow["hide"]);
        isSubItem=CNN.GetBoolean(objRow["issubitem"]);
        autoAppend=CNN.GetBoolean(objRow["autoappend"]);
        try{
          NextCatCount=Convert.ToInt32(objRow["NextCatCount"]);
        } catch(Exception){
          NextCatCount=0;
        }
      }catch(Exception){
        iscomboDish=false;
        hide=false;
        isSubItem=false;
        autoAppend=false;
        NextCatCount=0;
      }
      return true;
    }
    /// <summary>
    /// Shorter variant used by AddNewRow, with the same lookup, reload and price rules but no
    /// category, combo, next-count or print-sequence outputs.
    /// </summary>
    private bool GetDishps(string DishID,int OrderType,ref double price,ref int spcat,ref bool taxable,ref int nextcat,ref bool Iscolor,ref bool IsAccounted){
      if(CNN.menudatatable.Rows.Count==0)CNN.loadSubMenutable();
      DataRow objRow=CNN.menudatatable.Rows.Find(DishID);
      if(objRow==null){
        DataTable tempTable = CNN.menudatatable.Copy();
        MainLib.loadSubMenutable();
        objRow=CNN.menudatatable.Rows.Find(DishID);
        if (objRow == null)
        {
          CNN.menudatatable = tempTable;   //solve bug569
          price = 0;
          return false;
        }
        MainLib.loadMENUtable();
        MainLib.loadSPtable();
      }
      spcat=Convert.ToInt32(objRow["spcat"]);
      if(OrderType==1) {
        price=Convert.ToDouble(objRow["price1"]);
        if (CNN.isEatinAdjustPricedChecked && objRow["adjustPrice"].ToString().Trim() != string.Empty && Globals.IsNumeric(objRow["adjustPrice"])){
          price = price + CNN.eatinAdjustAmount * Convert.ToDouble(objRow["adjustPrice"]);
        }
      } else {
        price=Convert.ToDouble(objRow["price2"]);
        if(OrderType==2 && CNN.isWalkinAdjustPricedChecked && objRow["adjustPrice"].ToString().Trim() != string.Empty && Globals.IsNumeric(objRow["adjustPrice"])) {
          price=price+CNN.walkinAdjustAmount*Convert.ToDouble(objRow["adjustPrice"]);
        }
      }
      taxable=CNN.GetBoolean(objRow["taxable"]);
      nextcat=Convert.ToInt32(objRow["nextcat"]);
      Iscolor=CNN.GetBoolean(objRow["Iscolor"]);
      IsAccounted=CNN.GetBoolean(objRow["IsAccounted"]);
      return true;
    }
    /// <summary>
    /// Finds a row the new pick can be added to. With SumDishQuantity it takes the first row with
    /// the same DishID; otherwise only the table's last row is tried. For example, picking A, B, A
    /// then gives two A rows.
    /// </summary>
    private DataRow SearchDish(string DishID){
      DataRow[] dataRow;
      DataRow objRow;
      if (CNN.boolConfig("SumDishQuantity")){
        dataRow=OrderDetailDataTable.Select("DishID='"+DishID+"'");
        if(dataRow.Length>0){
          objRow=dataRow[0];
        }else{
          return null;
        }
      }else{
        dataRow=OrderDetailDataTable.Select();
        if(dataRow.Length>0){
          objRow=dataRow[dataRow.Length-1];
        }else{
          return null;
        }
      }
      string dishid=objRow["DishID"].ToString();
      int index=Convert.ToInt32(objRow["indexs"]);
      bool finish=CNN.GetBoolean(objRow["finished"]);
      bool delete=CNN.GetBoolean(objRow["deleted"]);
      int spdetail=SpecialDetailTable.Select("DishIDindex="+index).Length;
      // The row qualifies only if it is not finished or deleted, has no special details keyed on
      // its indexs, and holds the same DishID.
      if(spdetail==0 && !finish && !delete && DishID==dishid){
        return objRow;
      }else return null;
    }

    /// <summary>
    /// Lays sub-dish buttons out in two columns in plSubMenu with a Cancel button in the right
    /// column of the bottom row. rows is (n+1)/2, plus one when n is even, so that slot is always
    /// free. For example, 3 dishes give 2 rows with Cancel at column 1, row 1, and 4 dishes give 3
    /// rows. Since capacity is at least n, page 1 shows all dishes and later pages return at once.
    /// </summary>
    private void ShowSubMenuDishes(DataRow [] myDataRows,int pagenum){
      string cat="";
      string temptext2="";
      int xx,yy;
      int totalrows=myDataRows.Length;
      int rows=System.Convert.ToInt32((totalrows+1) /2);
      if(totalrows%2==0)rows++;
      int maximunNum=rows*2;
      int startnum=(pagenum-1)*maximunNum;
      if (startnum>totalrows-1){
        return;
      }

      int endnum=pagenum*maximunNum-1;
      if (endnum>totalrows-1){
        endnum=totalrows-1;
      }
      plSubMenu.Height = btHeight*rows;
      plSubMenu.Controls.Clear();
      int pos = Application.ExecutablePath.LastIndexOf("\\");
      string LocalPath = Application.ExecutablePath.Substring(0, pos) + "\\images\\";
      for(int i=startnum;i<=endnum;i++){
        int t = i - startnum;
        xx = (t % 2) * (btWidth+20);
        // t/2 is integer division before conversion, so column pairs share a row: t=0,1 go to row
        // 0 and t=2,3 to row 1.
        yy = System.Convert.ToInt32(System.Math.Floor(System.Convert.ToDouble(t/2))*btHeight);
        DataRow currentRow=myDataRows[i];
        // Uses the English name, or the Chinese name, converted by TurnSampleCH when
        // SampleChimeseTexT is set.
        string name=CNN.enLang?currentRow["enDishName"].ToString():CNN.boolConfig("SampleChimeseTexT")? CNN.TurnSampleCH(currentRow["CnDishName"].ToString()):currentRow["CnDishName"].ToString();
                      
        // With a third language, status 3 keeps the text after the separator and status 1 the text
        // before it; a name without a separator is left whole.
        if (CNN.Lang3 && CNN.LangStatus == 3){
          int pos1 = name.IndexOf(CNN.config("ThirdLanguageSeparator"));
          if(pos1==-1)
            name = name;
          else
            name = name.Substring(pos1+1);
        }
        if (CNN.Lang3 && CNN.LangStatus == 1){
          int pos1 = name.IndexOf(CNN.config("ThirdLanguageSeparator"));
          if(pos1==-1)
            name = name;
          else
            name = name.Substring(0,pos1);
        }
        // The price suffix appears only when price1 is above 0, e.g. 4.5 gives "  $4.50".
        temptext2 ="  "+(Convert.ToDouble(currentRow["price1"])>0?Globals.StringFormat(Convert.ToDouble(currentRow["price1"]),"$0.00"):"");

        cat=currentRow["subMenuID"].ToString();
        Button bt=new Button();
        bt.Tag=cat;
        bt.BackColor = Color.Aquamarine;
        // ishot and isDishColor receive the name by ref. Hot dishes are tomato-coloured; otherwise
        // a color index other than 8 selects an "r,g,b" entry, and entries without exactly three
        // parts keep the default color.
        if(CNN.ishot(ref name)==1){
          bt.BackColor = Color.Tomato;
          bt.Text = name;
        }else{
          int dishcolorindex=CNN.isDishColor(ref name);
          if(dishcolorindex!=8){
            String[] DishColorArr=CNN.DishColorArr[dishcolorindex].Split(",".ToCharArray());
            if(DishColorArr.Length==3)
              bt.BackColor=Color.FromArgb(Convert.ToInt32(DishColorArr[0]),Convert.ToInt32(DishColorArr[1]),Convert.ToInt32(DishColorArr[2]));
          }
        }
        #region//if show dish pic
        // Pictures are shown when myCheckBox2 is in state 1, using the same JPG/BMP lookup. Images
        // wider than btHeight are scaled into a btHeight square.
        if (myCheckBox2.FillShapeType == 1)
        {
            bt.TextAlign = ContentAlignment.MiddleRight;
            bt.ImageAlign = ContentAlignment.MiddleLeft;
            Image img = null;
            bt.Image = null;
            try
            {
                img = System.Drawing.Image.FromFile(LocalPath + cat + ".JPG");
            }
            catch
            {
                try
                {
                    img = System.Drawing.Image.FromFile(LocalPath + cat + ".JPG");
                }
                catch
                {
                    try
                    {
                        img = System.Drawing.Image.FromFile(LocalPath + cat + ".BMP");
                    }
                    catch
                    {
                    }
                }
            }
            if (img != null)
            {
                if (img.Width > btHeight)
                {
                    System.Drawing.Image img1 = new System.Drawing.Bitmap(btHeight, btHeight);
                    System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img1);
                    g.DrawImage(img, new System.Drawing.Rectangle(0, 0, btHeight, btHeight), new System.Drawing.Rectangle(0, 0, img.Width, img.Height), System.Drawing.GraphicsUnit.Pixel);
                    g.Dispose();
                    bt.Image = img1;
                }
                else
                {
                    bt.Image = img;
                }
            }
        }
        #endregion
        Common.Globals.SetMyButton(bt, cat, name + temptext2 ,xx, yy, btWidth+20, btHeight, i, FlatStyle.Popup, menuFont);
        plSubMenu.Controls.Add(bt);
        // Sub-dish buttons use the same click handler, so picking one goes through the same checks
        // and AddDish.
        bt.Click +=new System.EventHandler(Mybuton_click);
      }
      
      string closestr=CNN.funcLang("Cancel");

      System.Windows.Forms.Button bClose = new System.Windows.Forms.Button();
      Common.Globals.SetMyButton(bClose,"btnSubMenuClose",closestr, btWidth+20, btHeight * (rows-1), btWidth+20, btHeight, 3, FlatStyle.Popup, menuFont);
      bClose.BackColor=System.Drawing.Color.Aquamarine;
      plSubMenu.Controls.Add(bClose);
      bClose.Click +=new System.EventHandler(btnSubMenuClose_Click);
    }

    /// <summary>
    /// Inserts the combo row for category catID. It uses the first comboinfotable entry with
    /// itemcount 1 in that category, where the category is below 800 or the menuid starts with the
    /// current combo dish ID. With no match nothing is added. A scale item with zero weight also
    /// adds nothing; otherwise the row gets fee 0 and quantity 1 or the weight.
    /// </summary>
    private void AddNewRow(int catID){
      double DishPrice=0;
      int spcat=0;
      bool taxable=false;
      int nextcat=0;
      bool IsColor=false;
      bool IsAccounted=false;
      string strDishName="";
      string comboDishID="";
      DataTable table = CNN.comboinfotable;
      DataRow [] rowQuery = table.Select("itemcount=1 and categoryid=" + catID + "  and (categoryid<800 or  menuid like '"+sessionCurrentComboDishID+"%')");
      if(rowQuery.Length > 0){
        comboDishID = rowQuery[0]["menuid"].ToString();
        if(!GetDishps(comboDishID,OrderType,ref DishPrice,ref spcat,ref taxable,ref nextcat,ref IsColor,ref IsAccounted)){
          return;
        }

        DataView dataview=this.OrderDetailDataTable.DefaultView;
        int Count=dataview.Count;
        int index;
        if(dataview.Count==0){
          index=1;
        }else{
          DataRowView objRow=dataview[dataview.Count-1];
          int tempordernum=System.Convert.ToInt32(objRow["indexs"]);
          index=tempordernum+1;
        }
        DataRow TempDR1=OrderDetailDataTable.NewRow();
        ClearFlag();
        strDishName = CNN.get_DishDesc(comboDishID);
        if(CNN.IsScaleItem(strDishName)){
          double w = 0;
          CNN.GetScaleWeight(iScaleInterval);
          w = CNN.DScaleWeight;
          if(w==0) return;
          TempDR1["quantity"]=w;
        }else{
          TempDR1["quantity"]=1;
        }
        TempDR1["indexs"]=index;
        TempDR1["OrderID"]=OrderID;
        TempDR1["DishID"]=comboDishID;
        TempDR1["fee"]=0;
        TempDR1["dishprice"]=DishPrice;
        TempDR1["taxable"]=taxable;
        TempDR1["finished"]=false;
        TempDR1["deleted"]=false;
        TempDR1["clicked"]=true;
        TempDR1["freedish"]=false;
        TempDR1["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
        TempDR1["IsColor"]=IsColor;
        TempDR1["IsAccounted"]=IsAccounted;
        TempDR1["IsSendall"]=0;
        TempDR1["IsPaid"]=0;
        OrderDetailDataTable.Rows.Add(TempDR1);
        OrderDetailDataTable.AcceptChanges();
      }
    }

    /// <summary>
    /// Walks the order rows from last to first, counting consecutive rows whose dish getDishName
    /// reports as both separator and combo. It stops at the first row reported as neither, while
    /// deleted rows and unknown dishes are skipped. The limit comes from the latest counted row;
    /// with a limit of 3, two counted rows allow an add and three do not.
    /// </summary>
    private bool canAdd(){


      int currentItemIndex=OrderDetailDataTable.Rows.Count;
      string menuid = "";
      int currentindex = 0;
      string menuname = "";
      bool iscombo = false;
      bool isseparator = false;
      int currentComboCount=0;
      int maxComboValid=GlobalConstants.intMaxNumber;
      for (int i=currentItemIndex-1;i>=0;i--){
        menuid = OrderDetailDataTable.Rows[i]["DishID"].ToString();
        currentindex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
        if(!CNN.GetBoolean(OrderDetailDataTable.Rows[i]["deleted"])){
          if(CNN.getDishName(menuid ,ref menuname, ref isseparator, ref iscombo)){
            if(isseparator && iscombo){
              if (currentComboCount<1) {
                maxComboValid=CNN.getComboMaxValid(menuid);                       
              }
              currentComboCount++;
            }else{
              break;
            }
          }
        }
      }

      if(currentComboCount < GlobalConstants.intMaxNumber && currentComboCount<maxComboValid){
        return true;
      }
      else{
        return false;
      }
    }
    /// <summary>
    /// Passes each row of the default view to SaveDataRowToDB with false; a null table does
    /// nothing.
    /// </summary>
    internal void ClearFlag(){
      if(OrderDetailDataTable != null){        
        for(int myindex2=0;myindex2<=OrderDetailDataTable.DefaultView.Count-1;myindex2++){
          DataRowView objDataRow=OrderDetailDataTable.DefaultView[myindex2];
          SaveDataRowToDB(objDataRow, false);
        }
      }
    }
    #endregion //把饭的菜单加进来。
  }
}
