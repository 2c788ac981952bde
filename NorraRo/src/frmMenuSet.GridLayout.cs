/*
 * Lays out the grids of a menu settings screen, where sections, categories, menu items and quick
 * specials are shown as rows of buttons created at run time. The form's size and the row and
 * column counts come from CNN. On load, the form sizes itself and spreads out its operation
 * panels, then reloads lookup tables if a sync is pending. It then runs setRowCol, ShowSection and
 * PnlistBt in that order. setRowCol fixes palShow and the shared cell size btWidth/btHeight that
 * the grid builders read. SectionRD sets sectionRows, sectionNum, btCataWidth and palSection's
 * height, and CataRD builds on those values, so SectionRD has to run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	/// <summary>
	/// 设置界面
	/// </summary>
    public partial class frmMenuSet : Form
	{
        /// <summary>
        /// Windows Forms reads CreateParams when the window handle is created, so
        /// CNN.EnableDoubleBuffer only takes effect for handles created after it is set. The added
        /// extended style makes Windows paint the form and its children together off-screen, which
        /// cuts flicker when the button grids are rebuilt.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (CNN.EnableDoubleBuffer)
                    cp.ExStyle |= 0x02000000;	// Turn on WS_EX_COMPOSITED
                return cp;
            }
        }
		/// <summary>
		/// Every field is given its value before InitializeComponent runs, so nothing in this block
		/// may touch a designer control; pbYes is the only control built here.
		/// </summary>
		public frmMenuSet()
		{
			//初始化自定义数据
            components = null;
            // These margins drive setRowCol. paddingBottom keeps room under palShow for palSaleOp
            // and palSystem; a 768-pixel-high form gives palShow a height of 768 - 10 - 127 - 2*2
            // = 627.
            topLeftx = 2;
            topLefty = 2;
            padding = 10;
            paddingTop = 10;
            paddingLeft = 15;
            paddingRight = 10;
            paddingBottom = 127;
            // Grid counts are copied from CNN here and copied again in setRowCol and NewShow, so a
            // change in CNN shows up at the next layout pass.
            btRowNum = CNN.btRowNum;
            btColNum = CNN.btColNum;
            // All four grid fonts share CNN's size and bold setting; NewShow builds them again so
            // that a changed font setting reaches newly created buttons.
            sectionFont = new Font("Arial", CNN.MenuFontShowSize, (CNN.MenuFontShowBold) ? FontStyle.Bold : FontStyle.Regular);
            sectionRows = 2;
            sectionCols = CNN.CataCols;
            sectionNum = CNN.btColNum;
            CataCols = CNN.CataCols;
            CataRows = 5;
            specialFont = new Font("Arial", CNN.MenuFontShowSize, (CNN.MenuFontShowBold) ? FontStyle.Bold : FontStyle.Regular);
            cataFont = new Font("Arial", CNN.MenuFontShowSize, (CNN.MenuFontShowBold) ? FontStyle.Bold : FontStyle.Regular);
            menuFont = new Font("Arial", CNN.MenuFontShowSize, (CNN.MenuFontShowBold) ? FontStyle.Bold : FontStyle.Regular);
            OrderMenuFont = new Font("Arial", 10, FontStyle.Regular);
            OperateBtFont = new Font("Microsoft Sans Serif,", 12, FontStyle.Bold);

            // These are starting values only. setRowCol limits MenuRows to btRowNum and reworks
            // MenuCols from the columns left over. subMenuRows sets palMenu's height and also the
            // number of rows QSpecialBt keeps for quick specials, which is btRowNum - subMenuRows.
            MenuRows = 8;
            MenuCols = 3;
            subMenuRows = 8;



            // Background colours for the generated buttons: catbuncolor for category cells in
            // CataRD, sectionBgcolor for section cells in SectionRD, menuColor for menu cells in
            // SubMenuBt and quickSpColor for quick special cells in QSpecialBt.
            catbuncolor = System.Drawing.Color.Khaki;
            catclickedcolor = System.Drawing.Color.LemonChiffon;
            color1 = System.Drawing.Color.Salmon;
            color2 = System.Drawing.Color.White;
            selectedcolor = System.Drawing.Color.LightSkyBlue;
            finishedcolor = System.Drawing.Color.Silver;
            printcolor = System.Drawing.Color.LawnGreen;
            sectionBgcolor = System.Drawing.Color.DarkMagenta;
            sectionCurrentColor = System.Drawing.Color.MediumOrchid;
            sectioncolor = System.Drawing.Color.White;
            menuColor = System.Drawing.Color.PaleTurquoise;
            quickSpColor = System.Drawing.Color.Lavender;
            SubStituteColor = System.Drawing.Color.GreenYellow;
            colors = new Color[]
			{
				Color.LightCyan,
				Color.LightSteelBlue,
                Color.Orchid,
                Color.Lime,
                Color.PapayaWhip,
				Color.LightPink,
				Color.LightSalmon,
				Color.Gold,
                Color.DodgerBlue,
				Color.NavajoWhite
			};


            // Page counters start at 1, which is the first page.
            sectionid = 0;
            catpagenum = 1;
            menupagenum = 1;
            SpMenuPageNum = 1;
            QSpMenuPageNum = 1;
            OrderType = 0;
            PrevSectionRd = null;
            newComboFlag = false;
            isFirstTime = "";
            currentCategoryPrintSeq = 0;
            currentDishPrintSeq = 0;


            OrderDetailDataTable = new DataTable();
           SpecialDetailTable = new DataTable();
           arrayNextCat = new ArrayList();
           blnStartToCount = false;
           NextCatCount = 0;
          iScaleInterval = 50;
          
          comboIndex = 0;
          sessionCurrentComboDishID = "";


          dishQuantity = 1;


          IsSubStitute = false;
           SubstituteNum = 0;
          iPnlistItemIndex2Show = 0;

          
          filter = string.Empty;

          SpCatPageNum = 1;


          method = 1;


          currentNewDishIndex = 0;


          numperson = 1;
          loginWaiterID = 0; 
          invoicetable = new System.Data.DataTable();


          CouponList = new System.Collections.ArrayList();

           discountPercentage = 0;
           discountPercentage2 = 0;



          
           
          #region 设置初始参数
          // -1 in the special-related IDs means no selection yet. ButtonLangue reads CurrentCataID
          // and labels btSave "Add" instead of "Save" when it equals -2.
          CurrentSectionID = 0;
          CurrentCataID = 0;
          CurrentMenuID = "";
          ParentMenuID = "0";
          NewMenuID = "";
          CurrentSpCataID = -1;
          CurrentSpecialID = -1;
          CurrentSpMethodID = -1;
          CurrentQspID = -1;

          
          alstPrinters = new Hashtable();
          ChangePrinters = new Hashtable();
          changeDishPrint = false;

          autoLinkDIshIDs = "|";


          // -1 means no third price. frmSetOrder_Load may replace it with a configured order type
          // index, and ButtonLangue uses that index into CNN.OrdertypesEn/OrdertypesCn.
          OrderTypeForPrice3 = -1;
          #endregion

          // The picture box is created here, but its image is loaded in frmSetOrder_Load.
          pbYes = new PictureBox();
          
			InitializeComponent();
		}

		#region 定义变量

        /// <summary>
        /// topLeftx/topLefty are the outer margin of the form. setRowCol subtracts them twice, once
        /// for each side, when it sizes palShow.
        /// </summary>
        private int topLeftx;
        private int topLefty;
        private int padding;
        private int paddingTop;
        private int paddingLeft;
        private int paddingRight;
        private int paddingBottom;
        private int btRowNum;
        private int btColNum;

        private System.Drawing.Font sectionFont;

        private int sectionRows;
        private int sectionCols;
        private int sectionNum;
        private int CataCols;
        private int CataRows;
        private System.Drawing.Font specialFont;
        private System.Drawing.Font cataFont;
        private System.Drawing.Font menuFont;
        private System.Drawing.Font OrderMenuFont;
        private System.Drawing.Font OperateBtFont;

        private int MenuRows;
        private int MenuCols;
        private int subMenuRows;


        private System.Drawing.Color catbuncolor;
        private System.Drawing.Color catclickedcolor;
        private System.Drawing.Color color1;
        private System.Drawing.Color color2;
        private System.Drawing.Color selectedcolor;
        private System.Drawing.Color finishedcolor;
        private System.Drawing.Color printcolor;
        private System.Drawing.Color sectionBgcolor;
        private System.Drawing.Color sectionCurrentColor;
        private System.Drawing.Color sectioncolor;
        private System.Drawing.Color menuColor;
        private System.Drawing.Color quickSpColor;
        private System.Drawing.Color SubStituteColor;
        private System.Drawing.Color[] colors;

        private int sectionid;
        private int catpagenum;
        private int menupagenum;
        private int SpMenuPageNum;
        private int QSpMenuPageNum;
        private int OrderType;
        private RadioButton PrevSectionRd;
        private bool newComboFlag;
        public string isFirstTime;
        private int currentCategoryPrintSeq;
        private int currentDishPrintSeq;

        private DataTable OrderDetailDataTable;
        private DataTable SpecialDetailTable;

        private ArrayList arrayNextCat;
        private bool blnStartToCount;
        private int NextCatCount;
        private int iScaleInterval;
        private int comboIndex;
        /// <summary>
        /// 套餐SessionID
        /// </summary>
        public string sessionCurrentComboDishID;
        /// <summary>
        /// 份数
        /// </summary>
        public double dishQuantity;
        private bool IsSubStitute;
        private int SubstituteNum;
        private int iPnlistItemIndex2Show;
        private string filter;
        private int SpCatPageNum;
        private int method;
        private int currentNewDishIndex;

        /// <summary>
        /// 客人人数
        /// </summary>
        public int numperson;
        /// <summary>
        /// 服务员ID
        /// </summary>
        public int loginWaiterID;
        private DataTable invoicetable;
        /// <summary>
        /// Coupon位置
        /// </summary>
        public ArrayList CouponList;

        public double discountPercentage;
        public double discountPercentage2;

        #region 设置初始参数
         int CurrentSectionID;
       int CurrentCataID;
       string CurrentMenuID;
       string ParentMenuID;
       string NewMenuID;
       int CurrentSpCataID;
       int CurrentSpecialID;
       int CurrentSpMethodID;
       int CurrentQspID;

       private Hashtable alstPrinters;
       private Hashtable ChangePrinters;
       private bool changeDishPrint;

       string autoLinkDIshIDs;


       int OrderTypeForPrice3;
        #endregion

        internal PictureBox pbYes;
		#endregion

        //button exit Click 退出界面，并释放界面占用的系统资源
        private void btExit_Click(object sender, EventArgs e)
        {
            // frmSetOrder_Load fills the menu data through MainLib.loadMENUtableSet; closing first
            // reloads it through CNN.loadMENUtable, so the menu table is loaded again by that
            // other loader before the form goes away.
            CNN.loadMENUtable();
            
            this.Close();

        }


        /// <summary>
        /// Works out how btColNum is split between categories and menu items, then places palShow
        /// and the panels around it and sets the cell size btWidth/btHeight. SectionRD, SubMenuBt,
        /// QSpecialBt and ButtonInitList all depend on that cell size.
        /// </summary>
        private void setRowCol()
        {
            btRowNum = CNN.btRowNum;
            btColNum = CNN.btColNum;
            // Section and category strips can never be wider than the grid. With sectionCols 8 and
            // btColNum 6, both become 6, which leaves 0 menu columns after the checks below.
            if (sectionCols > btColNum)
            {
                sectionCols = btColNum;
                CataCols = btColNum;
            }
            if (MenuRows > btRowNum)
                MenuRows = btRowNum;

            // Caps the menu width at the columns left after categories, less one. The check that
            // follows overrides this whenever the two do not add up to the full width. For
            // example, with btColNum 6, CataCols 2 and MenuCols 3, the sum is 5, not 6, so
            // MenuCols becomes 4.
            if (MenuCols > btColNum - CataCols - 1)
                MenuCols = btColNum - CataCols - 1;
            if (btColNum != (CataCols + MenuCols))
            {
                MenuCols = btColNum - CataCols;
            }


            // In MenuShowStyle 1 the category and menu areas are not side by side. Each uses its
            // own column count, and the menu takes every column.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataCols = CNN.CataCols;
                sectionCols = CataCols;
                MenuCols = btColNum;
            }


           // palShow sits to the right of palQcash. For example, a form 1024 wide with palQcash
           // 200 wide gives palShow a width of 1024 - 200 - 4 - 15 - 10 = 795.
           palShow.Left = palQcash.Width + topLeftx + paddingLeft;
            palShow.Top = topLefty + padding;

            palShow.Width = this.Width - palQcash.Width - 2 * topLeftx - paddingLeft - paddingRight;
            palShow.Height = this.Height - paddingTop - paddingBottom - 2 * topLefty;

            // palSaleOp starts right under palShow. gBSecTionEdit shares that top edge and
            // palShow's left edge, so the two occupy the same band.
            palSaleOp.Top = palShow.Top + palShow.Height;
            gBSecTionEdit.Top = palSaleOp.Top;
            gBSecTionEdit.Left = palShow.Left;

            palSystem.Top = palSaleOp.Top + palSaleOp.Height + Convert.ToInt32(topLefty / 2);

            // The division is already integer division before Convert runs, so leftover pixels are
            // dropped. For example, 795 / 6 gives 132, which leaves 3 pixels unused at the right.
            btWidth = Convert.ToInt32(palShow.Width / btColNum);
            btHeight = Convert.ToInt32(palShow.Height / btRowNum);

            // plSpecialEdit is placed against the right edge of the form, with its bottom on
            // palSystem's top edge.
            plSpecialEdit.Left = this.Width - plSpecialEdit.Width - topLeftx;
            plSpecialEdit.Top = palSystem.Top - plSpecialEdit.Height;



              // In a portrait window, palSystem and palSaleOp move to the right edge.
              // gBSecTionEdit then fills the space from x = 10 up to them, and three buttons are
              // hidden to save room.
              if (CNN.WinFormWidth < CNN.WinFormHeight)
              {
                  gBSecTionEdit.Left = 10;
                  palSystem.Left = CNN.WinFormWidth - palSystem.Width - 10;
                  palSaleOp.Left = palSystem.Left ;
                  gBSecTionEdit.Width = palSystem.Left - gBSecTionEdit.Left;


                 btSequence.Visible = false;
                 btComboDish.Visible = false;
                 btSpecial.Visible = false;
              }


        }



        //排列界面显示的菜单
        //此函数一般会调用的函数如下：
        //ShowSection（）
        //PnlistBt（）
        private void NewShow()
        {
            
            


            // Fonts are rebuilt from the current CNN size and bold flag before the grids are
            // regenerated, so the new buttons pick up a changed font setting.
            specialFont = new Font("Arial", (float)CNN.MenuFontShowSize, (CNN.MenuFontShowBold) ? FontStyle.Bold : FontStyle.Regular);
            cataFont = new Font("Arial", (float)CNN.MenuFontShowSize, (CNN.MenuFontShowBold) ? FontStyle.Bold : FontStyle.Regular);
            menuFont = new Font("Arial", (float)CNN.MenuFontShowSize, (CNN.MenuFontShowBold) ? FontStyle.Bold : FontStyle.Regular);
            sectionFont = new Font("Arial", (float)CNN.MenuFontShowSize, (CNN.MenuFontShowBold) ? FontStyle.Bold : FontStyle.Regular);

            btRowNum = CNN.btRowNum;
            btColNum = CNN.btColNum;

            // MenuShowStyle 1 shows only the section and category panels in this pass; the menu
            // and quick special panels are hidden.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palQuickSp.Visible = false;
                palMenu.Visible = false;
                palCata.Visible = true;
                palSection.Visible = true;
            }

            // setRowCol must run before ShowSection, because SectionRD sizes its cells from
            // palShow and btRowNum/btColNum.
            setRowCol();

            ShowSection();

            PnlistBt();

        }

        private void frmSetOrder_Load(object sender, EventArgs e)
        {
            // The form is kept 15 pixels smaller than the configured window in each direction.
            this.Width = CNN.WinFormWidth - 15;
            this.Height = CNN.WinFormHeight - 15;

            // The four edit group boxes are all placed at the same point (10, 10) inside their
            // containers.
            gbPrintSet.Left = 10;
            gbPrintSet.Top = 10;
            gbCataEdit.Left = 10;
            gbCataEdit.Top = 10;
            gbMenuEdit.Left = 10;
            gbMenuEdit.Top = 10;
            gbSpecialEdit.Left = 10;
            gbSpecialEdit.Top = 10;


            // On windows wider than 1200, palSaleOp and palSystem are widened. Each child is then
            // moved into an equal-width column, picked by where its current Left falls; controls
            // left of the lowest threshold keep their Left and take only the new width.
            if (CNN.WinFormWidth > 1200)
            {
                palSaleOp.Width = CNN.WinFormWidth - 540;
                palSystem.Width = palSaleOp.Width;


                // Four columns are used. For WinFormWidth 1366, the width is 826 and W = 826 / 4 -
                // 5 = 201, which gives columns at Left 206, 412 and 618 for controls past 90, 200
                // and 300.
                int W = System.Convert.ToInt32(palSaleOp.Width / 4) - 5;
                foreach (object c in palSaleOp.Controls)
                {
                    Control ctr = ((Control)(c));

                    if (ctr.Left > 300)
                    {
                        ctr.Left = W * 3 + 15;
                    }
                    else if (ctr.Left > 200)
                    {
                        ctr.Left = W * 2 + 10;
                    }
                    else if (ctr.Left > 90)
                    {
                        ctr.Left = W + 5;
                    }
                    ctr.Width = W;

                }
                // Five columns are used for palSystem. With a width of 826, W = 160, which puts
                // the columns at Left 165, 330, 495 and 660.
                W = System.Convert.ToInt32(palSystem.Width / 5) - 5;
                foreach (object c in palSystem.Controls)
                {
                    Control ctr = ((Control)(c));
                    if (ctr.Left > 350)
                    {
                        ctr.Left = W * 4 + 20;
                    }
                    else if (ctr.Left > 200)
                    {
                        ctr.Left = W * 3 + 15;
                    }
                    else if (ctr.Left > 150)
                    {
                        ctr.Left = W * 2 + 10;
                    }
                    else if (ctr.Left > 90)
                    {
                        ctr.Left = W + 5;
                    }
                    ctr.Width = W;

                }
            }


            // The flag is cleared before the reload, so opening the form again skips these five
            // table loads unless CNN.dbSync is set once more.
            if (CNN.dbSync && !CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
            {
                CNN.dbSync = false;

                MainLibLite.loadQSPtable();
                MainLibLite.loadSPtable();
                MainLibLite.loadRATEinfo();
                MainLibLite.loadComboInfoTable();
                MainLibLite.loadPrintpre();

            }
            // The menu table is loaded and the layout computed before OrderType is read, and
            // OrderType must be set before ShowSection. ShowSection uses it to choose which
            // section button starts selected.
            MainLib.loadMENUtableSet();
            setRowCol();
            OrderType = CNN.intConfig("DefaultOrderType");
            ShowSection();

            PnlistBt();


            string StylePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "style/" + CNN.PosStyle + "/");
            string StylePath2 = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "style/");

            // The image has to exist under the style folder, because Image.FromFile throws when
            // the file is absent, which would end Load before the steps below run.
            pbYes.Image = Image.FromFile(StylePath2 + "pbYes.gif");





            btExit.Text = CNN.funcLang("Close");


            // An empty setting leaves the -1 from the constructor, and text that is not a number
            // falls back to -1. For example, "2" turns on the third-price controls and labels them
            // with order type 2.
            if (CNN.config("OrderTypeForPrice3").Length > 0)
            {
                try
                {
                    OrderTypeForPrice3 = int.Parse(CNN.config("OrderTypeForPrice3"));
                }
                catch { OrderTypeForPrice3 = -1; }
            }
            if (OrderTypeForPrice3 > -1)
            {
                txtPrice3.Visible = true;
                lbPrice3.Visible = true;
            }
            // With OrderSpecial3thStyle on, the special method picker and its text box are hidden.
            if (CNN.boolConfig("OrderSpecial3thStyle"))
            {
                btgetMethod.Visible = false;
                txtspMethod.Visible = false;
            }


            // The on-screen keyboard types into txtEnglish.
            keyboard21.InputControl = txtEnglish;
            
            lbQspID.Text = "";
        }

        /// <summary>
        /// Stacks the exit, language and column +/- buttons in a one-cell-wide column at the right
        /// edge, with rows counted back from the last grid row. With btRowNum 10, exit sits in row
        /// 9, BtLang in row 2, bnColAdd in row 3 and bnColmin in row 4. BtLang needs btRowNum of at
        /// least 8 to stay inside the form. The method ends by refreshing all labels through
        /// ButtonLangue.
        /// </summary>
        private void ButtonInitList()
        {
            btExit.Left = this.Width - btWidth - topLeftx;
            btExit.Top = topLefty + btHeight * (btRowNum - 1);
            btExit.Width = btWidth;
            btExit.Height = btHeight;

            BtLang.Left = this.Width - btWidth - topLeftx;
            BtLang.Top = topLefty + btHeight * (btRowNum - 8);
            BtLang.Width = btWidth;
            BtLang.Height = btHeight;

            bnColAdd.Left = this.Width - btWidth - topLeftx;
            bnColAdd.Top = topLefty + btHeight * (btRowNum - 7);
            bnColAdd.Width = btWidth;
            bnColAdd.Height = btHeight;
            bnColmin.Left = this.Width - btWidth - topLeftx;
            bnColmin.Top = topLefty + btHeight * (btRowNum - 6);
            bnColmin.Width = btWidth;
            bnColmin.Height = btHeight;
            // palQcash is anchored to the bottom-left corner, and palCataEdit is given the same
            // left edge and width.
            palQcash.Left = 0;
            palQcash.Top = this.Height - palQcash.Height - topLefty;

            palCataEdit.Left = palQcash.Left;
            palCataEdit.Width = palQcash.Width;

            ButtonLangue();

        }


        //选择大类别菜单的设定function
        private void SectionRD()
        {
            // In MenuShowStyle 1 the section strip takes its column count from the category
            // setting, so sections line up with the category grid below them.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows;
                CataCols = CNN.CataCols;
                sectionCols = CNN.CataCols;
            }
            // Only the first CNN.maxSection rooms can get a section button. sectionCols is a
            // divisor below, so it must be at least 1.
            int rows = CNN.roomdatatable.Rows.Count;
            if (rows > CNN.maxSection)
                rows = CNN.maxSection;
            // A count that does not fill a row is raised to the next full row. For example, 3
            // sections with 4 columns gives rows = 4.
            if (rows % sectionCols != 0)
            {
                rows += sectionCols - rows % sectionCols;
            }

            // With fewer than two sections the section strip gets no row at all. With more
            // sections than one row holds, the row count is rows / sectionCols. For example, 9
            // sections with 4 columns becomes 12 cells and 3 rows.
            this.sectionRows = rows < 2 ? 0 : 1;
            if (rows >= sectionCols + 1)
            {
                sectionRows = rows / sectionCols;
            }
            // This holds the padded cell count for now; ShowSection later overwrites it with the
            // real section count.
            sectionNum = rows;
            // One cell is a grid cell of palShow. In MenuShowStyle 1 the size is worked out
            // instead from the category rows and columns, so sections match the category cells.
            btCataHeight = Convert.ToInt32(palShow.Height / btRowNum);
            btCataWidth = Convert.ToInt32(palShow.Width / btColNum);
            // The section strip is right-aligned in palShow so that it sits over the category
            // columns.
            palSection.Left = palShow.Width - btCataWidth * sectionCols;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palSection.Left = 0;
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.CataRows);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.CataCols);
            }
            // rows has already been padded to a full row, so this branch is reached only when
            // there are no sections, or when there is one section and sectionCols is 1. The
            // category panel then moves up to the top and takes every grid row.
            if (rows <= 1)
            {
                palSection.Width = 0;
                MenuCols = CNN.btColNum;
                CataCols = CNN.btColNum;
                CataRows = CNN.btRowNum;
                if (CNN.intConfig("MenuShowStyle") == 1) CataRows = CNN.CataRows;
                palCata.Top = palSection.Top;
                palCata.Height = btHeight * CataRows;
                if (CNN.intConfig("MenuShowStyle") == 1) palCata.Height = palShow.Height;

            }
            palSection.Top = 0;
            palSection.Width = btCataWidth * sectionCols;
            // With sectionRows at 0 the strip gets zero height, even though its width is set.
            palSection.Height = btCataHeight * sectionRows;
            palSection.Controls.Clear();
            int i, j;
            // At least one full row of buttons is always built. Cells beyond the number of
            // sections are left blank until ShowSectionBt fills them.
            int loopTo = rows;
            if (loopTo < sectionCols)
                loopTo = sectionCols;
            for (int n = 0; n < loopTo; n++)
            {
                // Cells fill row by row. For example, with sectionCols 4 and 100×60 cells, n = 5
                // is placed at (100, 60).
                i = n % sectionCols * btCataWidth;
                j = Convert.ToInt32(System.Math.Floor((double)n / sectionCols) * btCataHeight);
                RadioButton rdb = new RadioButton();
                rdb.BackColor = sectionBgcolor;
                // ShowSection and ShowSectionBt find these buttons again by the name "rd" plus the
                // index.
                Common.Globals.SetMyRadioButton(rdb, "rd" + n.ToString(), "", i, j, btCataWidth, btCataHeight, n, FlatStyle.Standard, sectionFont);
                rdb.TextAlign = ContentAlignment.MiddleCenter;
                palSection.Controls.Add(rdb);


            }
        }

        #region premary original btn created
        //选择类别的BT,产生新的BT再次做初始化
        private void CataRD()
        {
            // In MenuShowStyle 1 the section strip's rows are taken off the category grid. For
            // example, CNN.CataRows 8 with 2 section rows leaves 6 category rows. This depends on
            // SectionRD having set sectionRows and sectionNum.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows;
                if (sectionRows > 0 && sectionNum > 1)
                    CataRows -= sectionRows;
            }
            // The category panel sits right under the section strip and is right-aligned in
            // palShow.
            palCata.Width = btCataWidth * CataCols;
            palCata.Height = btCataHeight * (CataRows);
            palCata.Top = palSection.Height;
            palCata.Left = palShow.Width - palCata.Width;


            // With one section or none, the category panel moves up to palSection's top and uses
            // every grid row. In MenuShowStyle 1 it fills palShow's height instead.
            if (sectionNum <= 1)
            {
                palSection.Width = 0;
                CataRows = CNN.btRowNum;
                palCata.Top = palSection.Top;
                palCata.Height = btCataHeight * (CataRows);
                if (CNN.intConfig("MenuShowStyle") == 1)
                {
                    CataRows = CNN.CataRows;
                    palCata.Height = palShow.Height;
                }
                // In the side-by-side style, a single-column section strip narrows the categories
                // to one column on the right edge.
                if (CNN.intConfig("MenuShowStyle") == 0 && sectionCols <= 1)
                {
                    palCata.Left = palShow.Width - btCataWidth;
                    CataCols = 1;
                }
            }
            palCata.Controls.Clear();
            int iField, iRecord;
            // One button is made per cell, row by row, named "Ca" plus the index, with tab index
            // 10 + n.
            for (int n = 0; n < CataRows * CataCols; n++)
            {
                iField = n % CataCols * btCataWidth;
                iRecord = Convert.ToInt32(System.Math.Floor((double)n / CataCols) * btCataHeight);
                RadioButton rdb = new RadioButton();
                rdb.BackColor = catbuncolor;
                Common.Globals.SetMyRadioButton(rdb, "Ca" + n.ToString(), "", iField, iRecord, btCataWidth, btCataHeight, 10 + n, FlatStyle.Standard, cataFont);
                rdb.TextAlign = ContentAlignment.MiddleCenter;
                palCata.Controls.Add(rdb);


            }

            // The category page buttons cover the last two cells of the bottom row, so those two
            // cells are hidden behind them whenever paging is shown.
            bnpvcat.Left = palCata.Left + (CataCols - 2) * btCataWidth;
            bnpvcat.Top = palCata.Top + palCata.Height - btCataHeight;
            bnpvcat.Width = btCataWidth;
            bnpvcat.Height = btCataHeight;
            bnnecat.Left = palCata.Left + (CataCols - 1) * btCataWidth;
            bnnecat.Top = palCata.Top + palCata.Height - btCataHeight;
            bnnecat.Width = btCataWidth;
            bnnecat.Height = btCataHeight;
            // bnpvcat.Height was just set to btCataHeight, so this works out to bnnecat.Top equal
            // to bnpvcat.Top. Both buttons sit on the single bottom cell.
            if (CataCols == 1)
            {
                bnpvcat.Left = palCata.Left;
                bnpvcat.Top = palCata.Top + palCata.Height - btCataHeight;
                bnnecat.Left = palCata.Left;
                bnnecat.Top = bnpvcat.Top + bnpvcat.Height - btCataHeight;
            }

            bnpvcat.Visible = false;
            bnnecat.Visible = false;
        }

        //保存一个现在类别的菜列表
        private void SubMenuBt()
        {
            // palMenu's size uses MenuCols as it is on entry; MenuCols is only worked out again
            // further down, so the panel width and the number of buttons can differ.
            palMenu.Left = 0;
            palMenu.Top = 0;
            palMenu.Width = btWidth * MenuCols;
            palMenu.Height = btHeight * subMenuRows;

            // In vertical style, a column holds the larger of MenuRows and subMenuRows.
            int iBtListRows = MenuRows;
            if (CNN.boolConfig("VerticalStyleMenu") && subMenuRows > MenuRows)
            {
                iBtListRows = subMenuRows;
            }
            palMenu.Controls.Clear();
            // The menu takes the grid columns not used by categories. In MenuShowStyle 1 it uses
            // the category column count and stretches palMenu to 15 pixels short of the form's
            // right edge.
            MenuCols = CNN.btColNum - CNN.CataCols;

            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                MenuCols = CNN.CataCols;
                palMenu.Width = this.Width - palMenu.Left - 15;
            }

            int iField, iRecord;
            // Horizontal style fills row by row, for example MenuCols 4 puts n = 10 in column 2,
            // row 2. Vertical style fills column by column, for example 8 rows per column puts n =
            // 10 in column 1, row 2.
            for (int n = 0; n < subMenuRows * MenuCols; n++)
            {
                if (!CNN.boolConfig("VerticalStyleMenu"))
                {
                    iField = n % MenuCols * btWidth;
                    iRecord = Convert.ToInt32(System.Math.Floor((double)n / MenuCols) * btHeight);
                }
                else
                {
                    iField = Convert.ToInt32(System.Math.Floor((double)n / iBtListRows) * btWidth);
                    iRecord = n % iBtListRows * btHeight;
                }
                Button studentBt = new Button();
                studentBt.BackColor = menuColor;
                // Buttons are named "bn" plus the index, with tab index 30 + n, which keeps them
                // clear of the section and category indexes.
                Common.Globals.SetMyButton(studentBt, "bn" + n.ToString(), "", iField, iRecord, btWidth, btHeight, 30 + n, FlatStyle.Standard, menuFont);
                palMenu.Controls.Add(studentBt);
            }

            bnpvmenu.Width = btWidth;
            bnpvmenu.Height = btHeight;
            bnnemenu.Width = btWidth;
            bnnemenu.Height = btHeight;
            bnpvmenu.Visible = false;
            bnnemenu.Visible = false;
        }
        //指定特殊变量
        private void QSpecialBt()
        {
            // Quick specials take the grid rows under palMenu. For example, btRowNum 10 and
            // subMenuRows 8 leave 2 rows of MenuCols buttons. If subMenuRows reaches btRowNum, no
            // buttons are created.
            palQuickSp.Left = 0;
            palQuickSp.Top = palMenu.Top + palMenu.Height;
            palQuickSp.Width = btWidth * MenuCols;

            int iRows = btRowNum - subMenuRows;
            palQuickSp.Height = btHeight * iRows;
            palQuickSp.Controls.Clear();
            int iField, iRecord;
            for (int n = 0; n < iRows * MenuCols; n++)
            {
                iField = n % MenuCols * btWidth;
                iRecord = Convert.ToInt32(System.Math.Floor((double)n / MenuCols) * btHeight);
                Button studentBt = new Button();
                studentBt.BackColor = quickSpColor;
                // Buttons are named "Sp" plus the index, with tab index 60 + n.
                Common.Globals.SetMyButton(studentBt, "Sp" + n.ToString(), "", iField, iRecord, btWidth, btHeight, 60 + n, FlatStyle.Standard, specialFont);
                palQuickSp.Controls.Add(studentBt);
            }
            btnSpPrevPage.Width = btWidth;
            btnSpPrevPage.Height = btHeight;
            btnSpNextPage.Width = btWidth;
            btnSpNextPage.Height = btHeight;
            btnSpPrevPage.Visible = false;
            btnSpNextPage.Visible = false;
        }

        #endregion

        /// <summary>
        /// Sets every fixed label from CNN.funcLang for the current language. Call it again after
        /// CNN.enLang or the three-language state changes.
        /// </summary>
        private void ButtonLangue()
        {
            try
            {
                BtLang.Text = CNN.funcLang("English/中文");
                btExit.Text = CNN.funcLang("Close");
                bnColmin.Text = CNN.funcLang("Col") + "-";
                bnColAdd.Text = CNN.funcLang("Col") + "+";
                btRowMin.Text = CNN.funcLang("Row") + "-";
                btRowAdd.Text = CNN.funcLang("Row") + "+";
                ChShowAll.Text = CNN.funcLang("Show Disable");
                btSecSave.Text = CNN.funcLang("Save Section");
                gBSecTionEdit.Text = CNN.funcLang("Section Edit");
                lblChinese.Text = CNN.funcLang("Chinese Name");
                lblEnglish.Text = CNN.funcLang("English Name");
                chkSectionEnable.Text = CNN.funcLang("Enable");
                btNewCata.Text = CNN.funcLang("New");
                btDeleCata.Text = CNN.funcLang("Dele");
                btSave.Text = CurrentCataID == -2 ? CNN.funcLang("Add") : CNN.funcLang("Save");
                gbCataEdit.Text = CNN.funcLang("Catagory Edit");
                lbCataCnName.Text = CNN.funcLang("Chinese Name");
                lbCataEnName.Text = CNN.funcLang("English Name");
                lbSubMenuRows.Text = CNN.funcLang("Sub Menu Rows");
                lbPrintSeq.Text = CNN.funcLang("Print Seq");
                lbTaxType.Text = CNN.funcLang("Tax Type");
                chDisable.Text = CNN.funcLang("Is Disable");
                btDisable.Text = CNN.funcLang("Is Disable");
                chSeperate.Text = CNN.funcLang("Seprate Print");
                btSeperate.Text = CNN.funcLang("Seprate Print");
                lbStartTime.Text = CNN.funcLang("Start Time");
                lbEndTime.Text = CNN.funcLang("End Time");
                lbNoWeekDays.Text = CNN.funcLang("Not Show Week Days");
                gbMenuEdit.Text = CNN.funcLang("Menu Edit");
                lbDishCN.Text = CNN.funcLang("Chinese Name");
                lbDIshEn.Text = CNN.funcLang("English Name");
                lbEatInPrice.Text = CNN.funcLang("Eat In Price");
                lbTakeOutPrice.Text = CNN.funcLang("Take Out Price");
                chTaxable.Text = CNN.funcLang("Tax Enable");
                btTaxable.Text = CNN.funcLang("Tax Enable");
                chMenuDisable.Text = CNN.funcLang("Is Disable");
                btMenuDisable.Text = CNN.funcLang("Is Disable");
                chNoPrintInPack.Text = CNN.funcLang("No Print In Package");
                btPrintSetting.Text = CNN.funcLang("Printer Setting");
                btnMarkHot.Text = CNN.funcLang("Mark As Hot Dish");
                btnUnHot.Text = CNN.funcLang("Remove the Hot");
                btNewMenu.Text = CNN.funcLang("New");
                btNewSubMenu.Text = CNN.funcLang("New Sub Menu");
                btMenuDele.Text = CNN.funcLang("Dele");
                gbSpecialEdit.Text = CNN.funcLang("Special Edit");
                btSpNew.Text = CNN.funcLang("New");
                btDelQSP.Text = CNN.funcLang("Dele");
                btQspSave.Text = CNN.funcLang("Save");
                btgetMethod.Text = CNN.funcLang("Select Method");
                btSeleSpCata.Text = CNN.funcLang("Select special  Catagory");
                btSeleSpecial.Text = CNN.funcLang("Select Special");
                btCataPrinter.Text = CNN.funcLang("Printer Setting");
                btSameQsp.Text = CNN.funcLang("Same Q Sp");
                btSequence.Text = CNN.funcLang("Sequence");
                btAutoSpCatID.Text = CNN.funcLang("Popup Sp");
                btColor.Text = CNN.funcLang("Color");
                btSetFont.Text = CNN.funcLang("Font");
                btPrtClose.Text = CNN.funcLang("Close");
                btPrtSave.Text = CNN.funcLang("Save");


                gbPrinterList.Text = CNN.funcLang("Printers List");
                gbPrintSet.Text = CNN.funcLang("Printer Setup for Dishs");
                btAllDishs.Text = CNN.funcLang("Select All Dishs");
                btUnSeleAllDishs.Text = CNN.funcLang("UnSelect All Dishs");

                btSpecial.Text = CNN.funcLang("Special Setting");
                btHide.Text = CNN.funcLang("Hide");
                btRowCol.Text = CNN.funcLang("Row  Col");

                

                btComboDish.Text = CNN.funcLang("Combo Dish");





                btAutoLinkSave.Text = CNN.funcLang("Save");
                btLinkClose.Text = CNN.funcLang("Close");
                btLinkClear.Text = CNN.funcLang("Clear All");
                btAutoDish.Text = CNN.funcLang("Auto Link Dish");
                gbAutoLinkDish.Text = CNN.funcLang("Auto Link Dish");


                chkNoShowInAnyCombo.Text = CNN.funcLang("No Show In Combo Section");
                chkAnyCombo.Text = CNN.funcLang("Any Combo");

                btKeyboard.Text = CNN.funcLang("Keyboard");

                btNextCat.Text = CNN.funcLang("Jump Next Catagory");

                btnDishJumpCat.Text = CNN.funcLang("Jump Next Catagory");


                btBatPrice.Text = CNN.funcLang("Batch Price");
                // The third-price label joins the order type name with "Price", with a space only
                // in English.
                if (OrderTypeForPrice3 > -1)
                    lbPrice3.Text = CNN.enLang ? CNN.OrdertypesEn[OrderTypeForPrice3] + " " + CNN.funcLang("Price") : CNN.OrdertypesCn[OrderTypeForPrice3] + CNN.funcLang("Price");

            }
            catch
            {
            }

        }

        private void PnlistBt()
        {
        }

        private void refreshPnlist()
        {

        }

        private int getSPNum(int dishindexid)
        {
            // Counts the special rows attached to one dish index; the "addid" sort order does not
            // change the count. The table must have a DishIDindex column for Select to parse the
            // filter.
            DataRow[] dtrow = SpecialDetailTable.Select("DishIDindex=" + dishindexid, "addid");
            return dtrow.Length;
        }





        //切换界面语言
        private void BtLang_Click(object sender, EventArgs e)
        {
            // The current category is saved before ShowSection rebuilds the section buttons. After
            // the rebuild, the radio button with the same name is found and checked again, but
            // only when a real category (ID > 0) was selected.
            int CataID = CurrentCataID;
            string CataControlName = CurrentCataRd.Name;



            // In three-language mode, CNN.turn3Lang moves to the next language; otherwise the
            // English flag is toggled.
            if (CNN.Lang3)
            {
                CNN.turn3Lang();
            }
            else
            {
                CNN.enLang = !CNN.enLang;
            }

            /////重新设置 tax, menu, cata ,section 的中英文菜单
            ButtonLangue();
            ShowSection();
            if (CataID > 0)
            {
                RadioButton rdb = (RadioButton)(getControl(CataControlName)[0]);
                rdb.Checked = true;
            }
            // While the auto-link dish box is showing, its click handler is run again after the
            // language has changed.
            if (gbAutoLinkDish.Visible)
                btAutoDish_Click(sender, e);

        }


        //保存一个 Section的菜单项目
        private void ShowSection()
        {
            // Builds the section buttons through SectionRD, labels them, and then selects the
            // starting section. It also resets isFirstTime to an empty string.
            isFirstTime = "";
            SectionRD();
            string langstr = CNN.enLang ? "enname" : "cnname";
            int rows = CNN.roomdatatable.Rows.Count;
            if (rows > CNN.maxSection)
                rows = CNN.maxSection;
            // This replaces SectionRD's padded count with the real count, so later code sees how
            // many sections exist, not how many cells.
            sectionNum = rows;
            string rdname;
            string sectionName;
            Control[] ctr;
            for (int n = 0; n < rows; n++)
            {
                rdname = "rd" + n.ToString();
                ctr = getControl(rdname);

                if (ctr.Length > 0)
                {
                    sectionName = CNN.roomdatatable.Rows[n][langstr].ToString();
                    // A blank name in the current language falls back to the English name. For
                    // example, with Chinese selected and cnname "  ", the enname is shown.
                    if (sectionName.Trim() == "")
                        sectionName = CNN.roomdatatable.Rows[n]["enname"].ToString();
                    ShowSectionBt(n, sectionName, CNN.roomdatatable.Rows[n]["roomid"].ToString());
                }
            }
            // Categories get the grid rows the section strip does not use. For example, 10 rows
            // with 1 section row leaves 9.
            CataRows = btRowNum - sectionRows;
            // Order types 1 and 4 start on the eat-in section and all others on carry-out. With
            // only one section, the first button is always used.
            int iRow = ((OrderType == 1) | (OrderType == 4)) ? GlobalConstants.intSectionIdforEatin : GlobalConstants.intSectionIdforCarryout;
            if (rows == 1) iRow = 1;
            // The check handler is called directly on rd0 to rd3, as if the button had been
            // checked. Any iRow outside 1 to 4 selects nothing. With no section strip,
            // SetSection(1) is called instead.
            if (sectionRows > 0)
            {
                switch (iRow)
                {
                    case 1: rdA_CheckedChanged_1(getControl("rd0")[0], null); break;
                    case 2: rdA_CheckedChanged_1(getControl("rd1")[0], null); break;
                    case 3: rdA_CheckedChanged_1(getControl("rd2")[0], null); break;
                    case 4: rdA_CheckedChanged_1(getControl("rd3")[0], null); break;
                }
            }
            else
            {
                SetSection(1);
            }

        }

        public void ShowSectionBt(int num, string buttontext, string roomid)
        {
            Control[] ctr;
            string rdname = "rd" + num.ToString();
            // The search covers all nested children of the form. If no button "rd" plus num
            // exists, nothing changes.
            ctr = this.Controls.Find(rdname, true);
            if (ctr.Length > 0)
            {
                ((RadioButton)(ctr[0])).Tag = roomid;
                SetSectionBT((RadioButton)(ctr[0]), buttontext);
            }
        }


    }
}
