using NorraRo.PosControl;
namespace NorraRo
{
    partial class frmMenuSet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Menu setup: the menu grid on the right (sized at run time), the edit group of the
        /// selected section, category, dish or special on the left, and the action rows below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.palShow = new System.Windows.Forms.Panel();
            this.palCataEdit = new System.Windows.Forms.Panel();
            this.palQcash = new System.Windows.Forms.Panel();
            this.palSaleOp = new System.Windows.Forms.Panel();
            this.palSystem = new System.Windows.Forms.Panel();
            this.gBSecTionEdit = new System.Windows.Forms.GroupBox();
            this.plSpecialEdit = new System.Windows.Forms.Panel();
            this.palRowCol = new System.Windows.Forms.Panel();
            this.keyboard21 = new NorraRo.PosControl.Keyboard2();
            this.palSection = new System.Windows.Forms.Panel();
            this.palCata = new System.Windows.Forms.Panel();
            this.palMenu = new System.Windows.Forms.Panel();
            this.palQuickSp = new System.Windows.Forms.Panel();
            this.plSubMenu = new System.Windows.Forms.Panel();
            this.bnpvcat = new System.Windows.Forms.Button();
            this.bnnecat = new System.Windows.Forms.Button();
            this.bnpvmenu = new System.Windows.Forms.Button();
            this.bnnemenu = new System.Windows.Forms.Button();
            this.btnSpPrevPage = new System.Windows.Forms.Button();
            this.btnSpNextPage = new System.Windows.Forms.Button();
            this.btRowCol = new System.Windows.Forms.Button();
            this.btSpecial = new System.Windows.Forms.Button();
            this.btComboDish = new System.Windows.Forms.Button();
            this.btBatPrice = new System.Windows.Forms.Button();
            this.btSequence = new System.Windows.Forms.Button();
            this.btSetFont = new System.Windows.Forms.Button();
            this.ChShowAll = new System.Windows.Forms.CheckBox();
            this.BtLang = new System.Windows.Forms.Button();
            this.btExit = new System.Windows.Forms.Button();
            this.btKeyboard = new System.Windows.Forms.Button();
            this.btRowMin = new System.Windows.Forms.Button();
            this.btRowAdd = new System.Windows.Forms.Button();
            this.bnColmin = new System.Windows.Forms.Button();
            this.bnColAdd = new System.Windows.Forms.Button();
            this.btHide = new System.Windows.Forms.Button();
            this.gbCataEdit = new System.Windows.Forms.GroupBox();
            this.lbCataCnName = new System.Windows.Forms.Label();
            this.txtChinese = new System.Windows.Forms.TextBox();
            this.switchtochinese = new System.Windows.Forms.Button();
            this.lbCataEnName = new System.Windows.Forms.Label();
            this.txtEnglish = new System.Windows.Forms.TextBox();
            this.lbSubMenuRows = new System.Windows.Forms.Label();
            this.txtRows = new System.Windows.Forms.TextBox();
            this.lbPrintSeq = new System.Windows.Forms.Label();
            this.txtSeq = new System.Windows.Forms.TextBox();
            this.lbTaxType = new System.Windows.Forms.Label();
            this.txtTaxType = new System.Windows.Forms.TextBox();
            this.lbStartTime = new System.Windows.Forms.Label();
            this.txtStartTime = new System.Windows.Forms.TextBox();
            this.lbEndTime = new System.Windows.Forms.Label();
            this.txtEndTime = new System.Windows.Forms.TextBox();
            this.lbNoWeekDays = new System.Windows.Forms.Label();
            this.txtNoShowWDays = new System.Windows.Forms.TextBox();
            this.chDisable = new System.Windows.Forms.CheckBox();
            this.btDisable = new System.Windows.Forms.Button();
            this.chSeperate = new System.Windows.Forms.CheckBox();
            this.btSeperate = new System.Windows.Forms.Button();
            this.txtNextCat = new System.Windows.Forms.TextBox();
            this.btNextCat = new System.Windows.Forms.Button();
            this.btCataPrinter = new System.Windows.Forms.Button();
            this.btCataColor = new System.Windows.Forms.Button();
            this.btSameQsp = new System.Windows.Forms.Button();
            this.btNewCata = new System.Windows.Forms.Button();
            this.btDeleCata = new System.Windows.Forms.Button();
            this.btSave = new System.Windows.Forms.Button();
            this.gbMenuEdit = new System.Windows.Forms.GroupBox();
            this.lbDishCN = new System.Windows.Forms.Label();
            this.txtCnMenu = new System.Windows.Forms.TextBox();
            this.btCnEn = new System.Windows.Forms.Button();
            this.lbDIshEn = new System.Windows.Forms.Label();
            this.txtEnMenu = new System.Windows.Forms.TextBox();
            this.btColor = new System.Windows.Forms.Button();
            this.lbEatInPrice = new System.Windows.Forms.Label();
            this.txtEatInPrice = new System.Windows.Forms.TextBox();
            this.lbTakeOutPrice = new System.Windows.Forms.Label();
            this.txtTakeOutPrice = new System.Windows.Forms.TextBox();
            this.lbPrice3 = new System.Windows.Forms.Label();
            this.txtPrice3 = new System.Windows.Forms.TextBox();
            this.chTaxable = new System.Windows.Forms.CheckBox();
            this.btTaxable = new System.Windows.Forms.Button();
            this.chMenuDisable = new System.Windows.Forms.CheckBox();
            this.btMenuDisable = new System.Windows.Forms.Button();
            this.chNoPrintInPack = new System.Windows.Forms.CheckBox();
            this.chkAnyCombo = new System.Windows.Forms.CheckBox();
            this.chkNoShowInAnyCombo = new System.Windows.Forms.CheckBox();
            this.txtPrinter = new System.Windows.Forms.TextBox();
            this.btPrintSetting = new System.Windows.Forms.Button();
            this.txtAutoSpCataID = new System.Windows.Forms.TextBox();
            this.txtAutoSp = new System.Windows.Forms.TextBox();
            this.btAutoSpCatID = new System.Windows.Forms.Button();
            this.chbJump = new System.Windows.Forms.CheckBox();
            this.txtDishJumpCat = new System.Windows.Forms.TextBox();
            this.btnDishJumpCat = new System.Windows.Forms.Button();
            this.btnMarkHot = new System.Windows.Forms.Button();
            this.btnUnHot = new System.Windows.Forms.Button();
            this.btAutoDish = new System.Windows.Forms.Button();
            this.btNewSubMenu = new System.Windows.Forms.Button();
            this.btNewMenu = new System.Windows.Forms.Button();
            this.btMenuDele = new System.Windows.Forms.Button();
            this.beMenuSave = new System.Windows.Forms.Button();
            this.gbSpecialEdit = new System.Windows.Forms.GroupBox();
            this.lbQspID = new System.Windows.Forms.Label();
            this.txtSpcataName = new System.Windows.Forms.TextBox();
            this.btSeleSpCata = new System.Windows.Forms.Button();
            this.txtSpecialName = new System.Windows.Forms.TextBox();
            this.btSeleSpecial = new System.Windows.Forms.Button();
            this.txtspMethod = new System.Windows.Forms.TextBox();
            this.btgetMethod = new System.Windows.Forms.Button();
            this.btSpNew = new System.Windows.Forms.Button();
            this.btDelQSP = new System.Windows.Forms.Button();
            this.btQspSave = new System.Windows.Forms.Button();
            this.gbPrintSet = new System.Windows.Forms.GroupBox();
            this.gbPrinterList = new System.Windows.Forms.GroupBox();
            this.chAllDishs = new System.Windows.Forms.CheckBox();
            this.btAllDishs = new System.Windows.Forms.Button();
            this.btUnSeleAllDishs = new System.Windows.Forms.Button();
            this.btPrtSave = new System.Windows.Forms.Button();
            this.btPrtClose = new System.Windows.Forms.Button();
            this.gbAutoLinkDish = new System.Windows.Forms.GroupBox();
            this.listLinkDish = new System.Windows.Forms.ListBox();
            this.btAutoLinkSave = new System.Windows.Forms.Button();
            this.btLinkClear = new System.Windows.Forms.Button();
            this.btLinkClose = new System.Windows.Forms.Button();
            this.lblChinese = new System.Windows.Forms.Label();
            this.txtCNSection = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.lblEnglish = new System.Windows.Forms.Label();
            this.txtENSection = new System.Windows.Forms.TextBox();
            this.chkSectionEnable = new System.Windows.Forms.CheckBox();
            this.btSecSave = new System.Windows.Forms.Button();
            this.plsp = new System.Windows.Forms.Panel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSpCatPrev = new System.Windows.Forms.Button();
            this.btnSpCat1 = new System.Windows.Forms.Button();
            this.btnSpCat2 = new System.Windows.Forms.Button();
            this.btnSpcat3 = new System.Windows.Forms.Button();
            this.btnSpCat4 = new System.Windows.Forms.Button();
            this.btnSpCatNext = new System.Windows.Forms.Button();
            this.rdnormal = new System.Windows.Forms.RadioButton();
            this.rtbAdd = new System.Windows.Forms.RadioButton();
            this.rtbadd2 = new System.Windows.Forms.RadioButton();
            this.rtbadd3 = new System.Windows.Forms.RadioButton();
            this.rtbsub = new System.Windows.Forms.RadioButton();
            this.rtbsub2 = new System.Windows.Forms.RadioButton();
            this.rtbw = new System.Windows.Forms.RadioButton();
            this.rtbOnly = new System.Windows.Forms.RadioButton();
            this.rtbEmpty = new System.Windows.Forms.RadioButton();
            this.bnShowall = new System.Windows.Forms.Button();
            this.btnSpPrice = new System.Windows.Forms.Button();
            this.btnSpQuan = new System.Windows.Forms.Button();
            this.bnKeyIn = new System.Windows.Forms.Button();
            this.btremove = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.Button9 = new System.Windows.Forms.Button();
            this.rdPrev = new System.Windows.Forms.RadioButton();
            this.rdKeyed = new System.Windows.Forms.RadioButton();
            this.rdswiped = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.palShow.SuspendLayout();
            this.palSaleOp.SuspendLayout();
            this.palSystem.SuspendLayout();
            this.palQcash.SuspendLayout();
            this.palRowCol.SuspendLayout();
            this.palCataEdit.SuspendLayout();
            this.gbCataEdit.SuspendLayout();
            this.gbMenuEdit.SuspendLayout();
            this.gbSpecialEdit.SuspendLayout();
            this.gbPrintSet.SuspendLayout();
            this.gbAutoLinkDish.SuspendLayout();
            this.gBSecTionEdit.SuspendLayout();
            this.plSpecialEdit.SuspendLayout();
            this.SuspendLayout();
            //
            // palShow
            //
            this.palShow.Controls.Add(this.palSection);
            this.palShow.Controls.Add(this.palCata);
            this.palShow.Controls.Add(this.palMenu);
            this.palShow.Controls.Add(this.palQuickSp);
            this.palShow.Controls.Add(this.plSubMenu);
            this.palShow.Controls.Add(this.bnpvcat);
            this.palShow.Controls.Add(this.bnnecat);
            this.palShow.Controls.Add(this.bnpvmenu);
            this.palShow.Controls.Add(this.bnnemenu);
            this.palShow.Controls.Add(this.btnSpPrevPage);
            this.palShow.Controls.Add(this.btnSpNextPage);
            this.palShow.Location = new System.Drawing.Point(340, 12);
            this.palShow.Name = "palShow";
            this.palShow.Size = new System.Drawing.Size(660, 600);
            this.palShow.TabIndex = 0;
            //
            // palCataEdit
            //
            this.palCataEdit.Controls.Add(this.gbCataEdit);
            this.palCataEdit.Controls.Add(this.gbMenuEdit);
            this.palCataEdit.Controls.Add(this.gbSpecialEdit);
            this.palCataEdit.Controls.Add(this.gbPrintSet);
            this.palCataEdit.Controls.Add(this.gbAutoLinkDish);
            this.palCataEdit.Location = new System.Drawing.Point(0, 0);
            this.palCataEdit.Name = "palCataEdit";
            this.palCataEdit.Size = new System.Drawing.Size(330, 640);
            this.palCataEdit.TabIndex = 1;
            //
            // palQcash
            //
            this.palQcash.Controls.Add(this.btKeyboard);
            this.palQcash.Location = new System.Drawing.Point(0, 645);
            this.palQcash.Name = "palQcash";
            this.palQcash.Size = new System.Drawing.Size(330, 100);
            this.palQcash.TabIndex = 2;
            //
            // palSaleOp
            //
            this.palSaleOp.Controls.Add(this.btRowCol);
            this.palSaleOp.Controls.Add(this.btSpecial);
            this.palSaleOp.Controls.Add(this.btComboDish);
            this.palSaleOp.Controls.Add(this.btBatPrice);
            this.palSaleOp.Location = new System.Drawing.Point(340, 620);
            this.palSaleOp.Name = "palSaleOp";
            this.palSaleOp.Size = new System.Drawing.Size(660, 60);
            this.palSaleOp.TabIndex = 3;
            //
            // palSystem
            //
            this.palSystem.Controls.Add(this.btSequence);
            this.palSystem.Controls.Add(this.btSetFont);
            this.palSystem.Controls.Add(this.ChShowAll);
            this.palSystem.Controls.Add(this.BtLang);
            this.palSystem.Controls.Add(this.btExit);
            this.palSystem.Location = new System.Drawing.Point(340, 685);
            this.palSystem.Name = "palSystem";
            this.palSystem.Size = new System.Drawing.Size(660, 60);
            this.palSystem.TabIndex = 4;
            //
            // gBSecTionEdit
            //
            this.gBSecTionEdit.Controls.Add(this.lblChinese);
            this.gBSecTionEdit.Controls.Add(this.txtCNSection);
            this.gBSecTionEdit.Controls.Add(this.button3);
            this.gBSecTionEdit.Controls.Add(this.lblEnglish);
            this.gBSecTionEdit.Controls.Add(this.txtENSection);
            this.gBSecTionEdit.Controls.Add(this.chkSectionEnable);
            this.gBSecTionEdit.Controls.Add(this.btSecSave);
            this.gBSecTionEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.gBSecTionEdit.Location = new System.Drawing.Point(10, 560);
            this.gBSecTionEdit.Name = "gBSecTionEdit";
            this.gBSecTionEdit.Size = new System.Drawing.Size(320, 185);
            this.gBSecTionEdit.TabIndex = 5;
            this.gBSecTionEdit.Text = "Section Edit";
            this.gBSecTionEdit.Visible = false;
            //
            // plSpecialEdit
            //
            this.plSpecialEdit.Controls.Add(this.plsp);
            this.plSpecialEdit.Controls.Add(this.txtSearch);
            this.plSpecialEdit.Controls.Add(this.btnSpCatPrev);
            this.plSpecialEdit.Controls.Add(this.btnSpCat1);
            this.plSpecialEdit.Controls.Add(this.btnSpCat2);
            this.plSpecialEdit.Controls.Add(this.btnSpcat3);
            this.plSpecialEdit.Controls.Add(this.btnSpCat4);
            this.plSpecialEdit.Controls.Add(this.btnSpCatNext);
            this.plSpecialEdit.Controls.Add(this.rdnormal);
            this.plSpecialEdit.Controls.Add(this.rtbAdd);
            this.plSpecialEdit.Controls.Add(this.rtbadd2);
            this.plSpecialEdit.Controls.Add(this.rtbadd3);
            this.plSpecialEdit.Controls.Add(this.rtbsub);
            this.plSpecialEdit.Controls.Add(this.rtbsub2);
            this.plSpecialEdit.Controls.Add(this.rtbw);
            this.plSpecialEdit.Controls.Add(this.rtbOnly);
            this.plSpecialEdit.Controls.Add(this.rtbEmpty);
            this.plSpecialEdit.Controls.Add(this.bnShowall);
            this.plSpecialEdit.Controls.Add(this.btnSpPrice);
            this.plSpecialEdit.Controls.Add(this.btnSpQuan);
            this.plSpecialEdit.Controls.Add(this.bnKeyIn);
            this.plSpecialEdit.Controls.Add(this.btremove);
            this.plSpecialEdit.Controls.Add(this.button1);
            this.plSpecialEdit.Controls.Add(this.button2);
            this.plSpecialEdit.Controls.Add(this.Button9);
            this.plSpecialEdit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.plSpecialEdit.Location = new System.Drawing.Point(340, 200);
            this.plSpecialEdit.Name = "plSpecialEdit";
            this.plSpecialEdit.Size = new System.Drawing.Size(660, 415);
            this.plSpecialEdit.TabIndex = 6;
            this.plSpecialEdit.Visible = false;
            //
            // palRowCol
            //
            this.palRowCol.Controls.Add(this.btRowMin);
            this.palRowCol.Controls.Add(this.btRowAdd);
            this.palRowCol.Controls.Add(this.bnColmin);
            this.palRowCol.Controls.Add(this.bnColAdd);
            this.palRowCol.Controls.Add(this.btHide);
            this.palRowCol.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.palRowCol.Location = new System.Drawing.Point(440, 470);
            this.palRowCol.Name = "palRowCol";
            this.palRowCol.Size = new System.Drawing.Size(330, 130);
            this.palRowCol.TabIndex = 7;
            this.palRowCol.Visible = false;
            //
            // keyboard21
            //
            this.keyboard21.Location = new System.Drawing.Point(0, 490);
            this.keyboard21.Name = "keyboard21";
            this.keyboard21.Size = new System.Drawing.Size(951, 250);
            this.keyboard21.TabIndex = 8;
            this.keyboard21.Visible = false;
            //
            // palSection
            //
            this.palSection.Location = new System.Drawing.Point(0, 0);
            this.palSection.Name = "palSection";
            this.palSection.Size = new System.Drawing.Size(100, 100);
            this.palSection.TabIndex = 0;
            //
            // palCata
            //
            this.palCata.Location = new System.Drawing.Point(0, 0);
            this.palCata.Name = "palCata";
            this.palCata.Size = new System.Drawing.Size(100, 100);
            this.palCata.TabIndex = 1;
            //
            // palMenu
            //
            this.palMenu.Location = new System.Drawing.Point(0, 0);
            this.palMenu.Name = "palMenu";
            this.palMenu.Size = new System.Drawing.Size(100, 100);
            this.palMenu.TabIndex = 2;
            //
            // palQuickSp
            //
            this.palQuickSp.Location = new System.Drawing.Point(0, 0);
            this.palQuickSp.Name = "palQuickSp";
            this.palQuickSp.Size = new System.Drawing.Size(100, 100);
            this.palQuickSp.TabIndex = 3;
            //
            // plSubMenu
            //
            this.plSubMenu.Location = new System.Drawing.Point(0, 0);
            this.plSubMenu.Name = "plSubMenu";
            this.plSubMenu.Size = new System.Drawing.Size(252, 180);
            this.plSubMenu.TabIndex = 4;
            this.plSubMenu.Visible = false;
            //
            // bnpvcat
            //
            this.bnpvcat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnpvcat.Location = new System.Drawing.Point(0, 540);
            this.bnpvcat.Name = "bnpvcat";
            this.bnpvcat.Size = new System.Drawing.Size(106, 60);
            this.bnpvcat.TabIndex = 5;
            this.bnpvcat.Text = "<=";
            this.bnpvcat.UseVisualStyleBackColor = true;
            this.bnpvcat.Visible = false;
            this.bnpvcat.Click += new System.EventHandler(this.bnpvcat_Click);
            //
            // bnnecat
            //
            this.bnnecat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnnecat.Location = new System.Drawing.Point(110, 540);
            this.bnnecat.Name = "bnnecat";
            this.bnnecat.Size = new System.Drawing.Size(106, 60);
            this.bnnecat.TabIndex = 6;
            this.bnnecat.Text = "=>";
            this.bnnecat.UseVisualStyleBackColor = true;
            this.bnnecat.Visible = false;
            this.bnnecat.Click += new System.EventHandler(this.bnnecat_Click);
            //
            // bnpvmenu
            //
            this.bnpvmenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnpvmenu.Location = new System.Drawing.Point(220, 540);
            this.bnpvmenu.Name = "bnpvmenu";
            this.bnpvmenu.Size = new System.Drawing.Size(106, 60);
            this.bnpvmenu.TabIndex = 7;
            this.bnpvmenu.Text = "<=";
            this.bnpvmenu.UseVisualStyleBackColor = true;
            this.bnpvmenu.Visible = false;
            this.bnpvmenu.Click += new System.EventHandler(this.bnpvmenu_Click);
            //
            // bnnemenu
            //
            this.bnnemenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnnemenu.Location = new System.Drawing.Point(330, 540);
            this.bnnemenu.Name = "bnnemenu";
            this.bnnemenu.Size = new System.Drawing.Size(106, 60);
            this.bnnemenu.TabIndex = 8;
            this.bnnemenu.Text = "=>";
            this.bnnemenu.UseVisualStyleBackColor = true;
            this.bnnemenu.Visible = false;
            this.bnnemenu.Click += new System.EventHandler(this.bnnemenu_Click);
            //
            // btnSpPrevPage
            //
            this.btnSpPrevPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpPrevPage.Location = new System.Drawing.Point(440, 540);
            this.btnSpPrevPage.Name = "btnSpPrevPage";
            this.btnSpPrevPage.Size = new System.Drawing.Size(106, 60);
            this.btnSpPrevPage.TabIndex = 9;
            this.btnSpPrevPage.Text = "<=";
            this.btnSpPrevPage.UseVisualStyleBackColor = true;
            this.btnSpPrevPage.Visible = false;
            this.btnSpPrevPage.Click += new System.EventHandler(this.btnSpPrevPage_Click);
            //
            // btnSpNextPage
            //
            this.btnSpNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpNextPage.Location = new System.Drawing.Point(550, 540);
            this.btnSpNextPage.Name = "btnSpNextPage";
            this.btnSpNextPage.Size = new System.Drawing.Size(106, 60);
            this.btnSpNextPage.TabIndex = 10;
            this.btnSpNextPage.Text = "=>";
            this.btnSpNextPage.UseVisualStyleBackColor = true;
            this.btnSpNextPage.Visible = false;
            this.btnSpNextPage.Click += new System.EventHandler(this.btnSpNextPage_Click);
            //
            // btRowCol
            //
            this.btRowCol.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btRowCol.Location = new System.Drawing.Point(0, 2);
            this.btRowCol.Name = "btRowCol";
            this.btRowCol.Size = new System.Drawing.Size(100, 45);
            this.btRowCol.TabIndex = 0;
            this.btRowCol.Text = "Row  Col";
            this.btRowCol.UseVisualStyleBackColor = true;
            this.btRowCol.Click += new System.EventHandler(this.btRowCol_Click);
            //
            // btSpecial
            //
            this.btSpecial.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSpecial.Location = new System.Drawing.Point(105, 2);
            this.btSpecial.Name = "btSpecial";
            this.btSpecial.Size = new System.Drawing.Size(100, 45);
            this.btSpecial.TabIndex = 1;
            this.btSpecial.Text = "Special Setting";
            this.btSpecial.UseVisualStyleBackColor = true;
            this.btSpecial.Click += new System.EventHandler(this.btSpecial_Click);
            //
            // btComboDish
            //
            this.btComboDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btComboDish.Location = new System.Drawing.Point(210, 2);
            this.btComboDish.Name = "btComboDish";
            this.btComboDish.Size = new System.Drawing.Size(100, 45);
            this.btComboDish.TabIndex = 2;
            this.btComboDish.Text = "Combo Dish";
            this.btComboDish.UseVisualStyleBackColor = true;
            this.btComboDish.Click += new System.EventHandler(this.btComboDish_Click);
            //
            // btBatPrice
            //
            this.btBatPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btBatPrice.Location = new System.Drawing.Point(315, 2);
            this.btBatPrice.Name = "btBatPrice";
            this.btBatPrice.Size = new System.Drawing.Size(100, 45);
            this.btBatPrice.TabIndex = 3;
            this.btBatPrice.Text = "Batch Price";
            this.btBatPrice.UseVisualStyleBackColor = true;
            this.btBatPrice.Click += new System.EventHandler(this.btBatPrice_Click);
            //
            // btSequence
            //
            this.btSequence.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSequence.Location = new System.Drawing.Point(0, 2);
            this.btSequence.Name = "btSequence";
            this.btSequence.Size = new System.Drawing.Size(90, 45);
            this.btSequence.TabIndex = 0;
            this.btSequence.Text = "Sequence";
            this.btSequence.UseVisualStyleBackColor = true;
            this.btSequence.Click += new System.EventHandler(this.btSequence_Click);
            //
            // btSetFont
            //
            this.btSetFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSetFont.Location = new System.Drawing.Point(95, 2);
            this.btSetFont.Name = "btSetFont";
            this.btSetFont.Size = new System.Drawing.Size(90, 45);
            this.btSetFont.TabIndex = 1;
            this.btSetFont.Text = "Font";
            this.btSetFont.UseVisualStyleBackColor = true;
            this.btSetFont.Click += new System.EventHandler(this.btSetFont_Click);
            //
            // ChShowAll
            //
            this.ChShowAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.ChShowAll.Location = new System.Drawing.Point(190, 2);
            this.ChShowAll.Name = "ChShowAll";
            this.ChShowAll.Size = new System.Drawing.Size(90, 45);
            this.ChShowAll.TabIndex = 2;
            this.ChShowAll.Text = "Show Disable";
            this.ChShowAll.CheckedChanged += new System.EventHandler(this.ChShowAll_CheckedChanged);
            //
            // BtLang
            //
            this.BtLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.BtLang.Location = new System.Drawing.Point(285, 2);
            this.BtLang.Name = "BtLang";
            this.BtLang.Size = new System.Drawing.Size(90, 45);
            this.BtLang.TabIndex = 3;
            this.BtLang.Text = "English/中文";
            this.BtLang.UseVisualStyleBackColor = true;
            this.BtLang.Click += new System.EventHandler(this.BtLang_Click);
            //
            // btExit
            //
            this.btExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btExit.Location = new System.Drawing.Point(380, 2);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(90, 45);
            this.btExit.TabIndex = 4;
            this.btExit.Text = "Close";
            this.btExit.UseVisualStyleBackColor = true;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            //
            // btKeyboard
            //
            this.btKeyboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btKeyboard.Location = new System.Drawing.Point(10, 10);
            this.btKeyboard.Name = "btKeyboard";
            this.btKeyboard.Size = new System.Drawing.Size(150, 45);
            this.btKeyboard.TabIndex = 0;
            this.btKeyboard.Text = "Keyboard";
            this.btKeyboard.UseVisualStyleBackColor = true;
            this.btKeyboard.Click += new System.EventHandler(this.btKeyboard_Click);
            //
            // btRowMin
            //
            this.btRowMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btRowMin.Location = new System.Drawing.Point(5, 10);
            this.btRowMin.Name = "btRowMin";
            this.btRowMin.Size = new System.Drawing.Size(75, 45);
            this.btRowMin.TabIndex = 0;
            this.btRowMin.Text = "Row";
            this.btRowMin.UseVisualStyleBackColor = true;
            this.btRowMin.Click += new System.EventHandler(this.btRowMin_Click);
            //
            // btRowAdd
            //
            this.btRowAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btRowAdd.Location = new System.Drawing.Point(85, 10);
            this.btRowAdd.Name = "btRowAdd";
            this.btRowAdd.Size = new System.Drawing.Size(75, 45);
            this.btRowAdd.TabIndex = 1;
            this.btRowAdd.Text = "Row";
            this.btRowAdd.UseVisualStyleBackColor = true;
            this.btRowAdd.Click += new System.EventHandler(this.btRowAdd_Click);
            //
            // bnColmin
            //
            this.bnColmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnColmin.Location = new System.Drawing.Point(165, 10);
            this.bnColmin.Name = "bnColmin";
            this.bnColmin.Size = new System.Drawing.Size(75, 45);
            this.bnColmin.TabIndex = 2;
            this.bnColmin.Text = "Col";
            this.bnColmin.UseVisualStyleBackColor = true;
            this.bnColmin.Click += new System.EventHandler(this.bnColMin_Click);
            //
            // bnColAdd
            //
            this.bnColAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnColAdd.Location = new System.Drawing.Point(245, 10);
            this.bnColAdd.Name = "bnColAdd";
            this.bnColAdd.Size = new System.Drawing.Size(75, 45);
            this.bnColAdd.TabIndex = 3;
            this.bnColAdd.Text = "Col";
            this.bnColAdd.UseVisualStyleBackColor = true;
            this.bnColAdd.Click += new System.EventHandler(this.bnColAdd_Click);
            //
            // btHide
            //
            this.btHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btHide.Location = new System.Drawing.Point(5, 63);
            this.btHide.Name = "btHide";
            this.btHide.Size = new System.Drawing.Size(75, 45);
            this.btHide.TabIndex = 4;
            this.btHide.Text = "Hide";
            this.btHide.UseVisualStyleBackColor = true;
            this.btHide.Click += new System.EventHandler(this.btHide_Click);
            //
            // gbCataEdit
            //
            this.gbCataEdit.Controls.Add(this.lbCataCnName);
            this.gbCataEdit.Controls.Add(this.txtChinese);
            this.gbCataEdit.Controls.Add(this.switchtochinese);
            this.gbCataEdit.Controls.Add(this.lbCataEnName);
            this.gbCataEdit.Controls.Add(this.txtEnglish);
            this.gbCataEdit.Controls.Add(this.lbSubMenuRows);
            this.gbCataEdit.Controls.Add(this.txtRows);
            this.gbCataEdit.Controls.Add(this.lbPrintSeq);
            this.gbCataEdit.Controls.Add(this.txtSeq);
            this.gbCataEdit.Controls.Add(this.lbTaxType);
            this.gbCataEdit.Controls.Add(this.txtTaxType);
            this.gbCataEdit.Controls.Add(this.lbStartTime);
            this.gbCataEdit.Controls.Add(this.txtStartTime);
            this.gbCataEdit.Controls.Add(this.lbEndTime);
            this.gbCataEdit.Controls.Add(this.txtEndTime);
            this.gbCataEdit.Controls.Add(this.lbNoWeekDays);
            this.gbCataEdit.Controls.Add(this.txtNoShowWDays);
            this.gbCataEdit.Controls.Add(this.chDisable);
            this.gbCataEdit.Controls.Add(this.btDisable);
            this.gbCataEdit.Controls.Add(this.chSeperate);
            this.gbCataEdit.Controls.Add(this.btSeperate);
            this.gbCataEdit.Controls.Add(this.txtNextCat);
            this.gbCataEdit.Controls.Add(this.btNextCat);
            this.gbCataEdit.Controls.Add(this.btCataPrinter);
            this.gbCataEdit.Controls.Add(this.btCataColor);
            this.gbCataEdit.Controls.Add(this.btSameQsp);
            this.gbCataEdit.Controls.Add(this.btNewCata);
            this.gbCataEdit.Controls.Add(this.btDeleCata);
            this.gbCataEdit.Controls.Add(this.btSave);
            this.gbCataEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbCataEdit.Location = new System.Drawing.Point(10, 10);
            this.gbCataEdit.Name = "gbCataEdit";
            this.gbCataEdit.Size = new System.Drawing.Size(310, 620);
            this.gbCataEdit.TabIndex = 0;
            this.gbCataEdit.Text = "Catagory Edit";
            //
            // lbCataCnName
            //
            this.lbCataCnName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbCataCnName.Location = new System.Drawing.Point(8, 22);
            this.lbCataCnName.Name = "lbCataCnName";
            this.lbCataCnName.Size = new System.Drawing.Size(120, 26);
            this.lbCataCnName.TabIndex = 0;
            this.lbCataCnName.Text = "Chinese Name";
            this.lbCataCnName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtChinese
            //
            this.txtChinese.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtChinese.Location = new System.Drawing.Point(133, 22);
            this.txtChinese.Name = "txtChinese";
            this.txtChinese.Size = new System.Drawing.Size(120, 26);
            this.txtChinese.TabIndex = 1;
            this.txtChinese.Enter += new System.EventHandler(this.txtChinese_Enter);
            //
            // switchtochinese
            //
            this.switchtochinese.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.switchtochinese.Location = new System.Drawing.Point(258, 22);
            this.switchtochinese.Name = "switchtochinese";
            this.switchtochinese.Size = new System.Drawing.Size(40, 26);
            this.switchtochinese.TabIndex = 2;
            this.switchtochinese.Text = "CN";
            this.switchtochinese.UseVisualStyleBackColor = true;
            this.switchtochinese.Click += new System.EventHandler(this.switchtochinese_Click);
            //
            // lbCataEnName
            //
            this.lbCataEnName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbCataEnName.Location = new System.Drawing.Point(8, 54);
            this.lbCataEnName.Name = "lbCataEnName";
            this.lbCataEnName.Size = new System.Drawing.Size(120, 26);
            this.lbCataEnName.TabIndex = 3;
            this.lbCataEnName.Text = "English Name";
            this.lbCataEnName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtEnglish
            //
            this.txtEnglish.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtEnglish.Location = new System.Drawing.Point(133, 54);
            this.txtEnglish.Name = "txtEnglish";
            this.txtEnglish.Size = new System.Drawing.Size(165, 26);
            this.txtEnglish.TabIndex = 4;
            this.txtEnglish.Enter += new System.EventHandler(this.txtEnglish_Enter);
            //
            // lbSubMenuRows
            //
            this.lbSubMenuRows.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbSubMenuRows.Location = new System.Drawing.Point(8, 86);
            this.lbSubMenuRows.Name = "lbSubMenuRows";
            this.lbSubMenuRows.Size = new System.Drawing.Size(120, 26);
            this.lbSubMenuRows.TabIndex = 5;
            this.lbSubMenuRows.Text = "Sub Menu Rows";
            this.lbSubMenuRows.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtRows
            //
            this.txtRows.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtRows.Location = new System.Drawing.Point(133, 86);
            this.txtRows.Name = "txtRows";
            this.txtRows.Size = new System.Drawing.Size(60, 26);
            this.txtRows.TabIndex = 6;
            this.txtRows.Enter += new System.EventHandler(this.txtRows_Enter);
            //
            // lbPrintSeq
            //
            this.lbPrintSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbPrintSeq.Location = new System.Drawing.Point(198, 86);
            this.lbPrintSeq.Name = "lbPrintSeq";
            this.lbPrintSeq.Size = new System.Drawing.Size(50, 26);
            this.lbPrintSeq.TabIndex = 7;
            this.lbPrintSeq.Text = "Print Seq";
            this.lbPrintSeq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtSeq
            //
            this.txtSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtSeq.Location = new System.Drawing.Point(253, 86);
            this.txtSeq.Name = "txtSeq";
            this.txtSeq.Size = new System.Drawing.Size(50, 26);
            this.txtSeq.TabIndex = 8;
            this.txtSeq.Enter += new System.EventHandler(this.txtSeq_Enter);
            //
            // lbTaxType
            //
            this.lbTaxType.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbTaxType.Location = new System.Drawing.Point(8, 118);
            this.lbTaxType.Name = "lbTaxType";
            this.lbTaxType.Size = new System.Drawing.Size(120, 26);
            this.lbTaxType.TabIndex = 9;
            this.lbTaxType.Text = "Tax Type";
            this.lbTaxType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtTaxType
            //
            this.txtTaxType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtTaxType.Location = new System.Drawing.Point(133, 118);
            this.txtTaxType.Name = "txtTaxType";
            this.txtTaxType.Size = new System.Drawing.Size(60, 26);
            this.txtTaxType.TabIndex = 10;
            this.txtTaxType.Enter += new System.EventHandler(this.txtTaxType_Enter);
            //
            // lbStartTime
            //
            this.lbStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbStartTime.Location = new System.Drawing.Point(8, 150);
            this.lbStartTime.Name = "lbStartTime";
            this.lbStartTime.Size = new System.Drawing.Size(120, 26);
            this.lbStartTime.TabIndex = 11;
            this.lbStartTime.Text = "Start Time";
            this.lbStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtStartTime
            //
            this.txtStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtStartTime.Location = new System.Drawing.Point(133, 150);
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.Size = new System.Drawing.Size(165, 26);
            this.txtStartTime.TabIndex = 12;
            this.txtStartTime.Enter += new System.EventHandler(this.txtStartTime_Enter);
            //
            // lbEndTime
            //
            this.lbEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbEndTime.Location = new System.Drawing.Point(8, 182);
            this.lbEndTime.Name = "lbEndTime";
            this.lbEndTime.Size = new System.Drawing.Size(120, 26);
            this.lbEndTime.TabIndex = 13;
            this.lbEndTime.Text = "End Time";
            this.lbEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtEndTime
            //
            this.txtEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtEndTime.Location = new System.Drawing.Point(133, 182);
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.Size = new System.Drawing.Size(165, 26);
            this.txtEndTime.TabIndex = 14;
            this.txtEndTime.Enter += new System.EventHandler(this.txtEndTime_Enter);
            //
            // lbNoWeekDays
            //
            this.lbNoWeekDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbNoWeekDays.Location = new System.Drawing.Point(8, 214);
            this.lbNoWeekDays.Name = "lbNoWeekDays";
            this.lbNoWeekDays.Size = new System.Drawing.Size(120, 26);
            this.lbNoWeekDays.TabIndex = 15;
            this.lbNoWeekDays.Text = "Not Show Week Days";
            this.lbNoWeekDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtNoShowWDays
            //
            this.txtNoShowWDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtNoShowWDays.Location = new System.Drawing.Point(133, 214);
            this.txtNoShowWDays.Name = "txtNoShowWDays";
            this.txtNoShowWDays.Size = new System.Drawing.Size(165, 26);
            this.txtNoShowWDays.TabIndex = 16;
            this.txtNoShowWDays.Enter += new System.EventHandler(this.txtNoShowWDays_Enter);
            //
            // chDisable
            //
            this.chDisable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.chDisable.Location = new System.Drawing.Point(8, 246);
            this.chDisable.Name = "chDisable";
            this.chDisable.Size = new System.Drawing.Size(140, 26);
            this.chDisable.TabIndex = 17;
            this.chDisable.Text = "Is Disable";
            //
            // btDisable
            //
            this.btDisable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btDisable.Location = new System.Drawing.Point(153, 246);
            this.btDisable.Name = "btDisable";
            this.btDisable.Size = new System.Drawing.Size(140, 30);
            this.btDisable.TabIndex = 18;
            this.btDisable.Text = "Is Disable";
            this.btDisable.UseVisualStyleBackColor = true;
            this.btDisable.Click += new System.EventHandler(this.btDisable_Click);
            //
            // chSeperate
            //
            this.chSeperate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.chSeperate.Location = new System.Drawing.Point(8, 282);
            this.chSeperate.Name = "chSeperate";
            this.chSeperate.Size = new System.Drawing.Size(140, 26);
            this.chSeperate.TabIndex = 19;
            this.chSeperate.Text = "Seprate Print";
            //
            // btSeperate
            //
            this.btSeperate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btSeperate.Location = new System.Drawing.Point(153, 282);
            this.btSeperate.Name = "btSeperate";
            this.btSeperate.Size = new System.Drawing.Size(140, 30);
            this.btSeperate.TabIndex = 20;
            this.btSeperate.Text = "Seprate Print";
            this.btSeperate.UseVisualStyleBackColor = true;
            this.btSeperate.Click += new System.EventHandler(this.btSeperate_Click);
            //
            // txtNextCat
            //
            this.txtNextCat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtNextCat.Location = new System.Drawing.Point(8, 318);
            this.txtNextCat.Name = "txtNextCat";
            this.txtNextCat.Size = new System.Drawing.Size(60, 26);
            this.txtNextCat.TabIndex = 21;
            //
            // btNextCat
            //
            this.btNextCat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btNextCat.Location = new System.Drawing.Point(73, 318);
            this.btNextCat.Name = "btNextCat";
            this.btNextCat.Size = new System.Drawing.Size(220, 30);
            this.btNextCat.TabIndex = 22;
            this.btNextCat.Text = "Jump Next Catagory";
            this.btNextCat.UseVisualStyleBackColor = true;
            this.btNextCat.Click += new System.EventHandler(this.btNextCat_Click);
            //
            // btCataPrinter
            //
            this.btCataPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCataPrinter.Location = new System.Drawing.Point(8, 354);
            this.btCataPrinter.Name = "btCataPrinter";
            this.btCataPrinter.Size = new System.Drawing.Size(140, 40);
            this.btCataPrinter.TabIndex = 23;
            this.btCataPrinter.Text = "Printer Setting";
            this.btCataPrinter.UseVisualStyleBackColor = true;
            this.btCataPrinter.Click += new System.EventHandler(this.btCataPrinter_Click);
            //
            // btCataColor
            //
            this.btCataColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCataColor.Location = new System.Drawing.Point(153, 354);
            this.btCataColor.Name = "btCataColor";
            this.btCataColor.Size = new System.Drawing.Size(140, 40);
            this.btCataColor.TabIndex = 24;
            this.btCataColor.Text = "Color";
            this.btCataColor.UseVisualStyleBackColor = true;
            this.btCataColor.Click += new System.EventHandler(this.btCataColor_Click);
            //
            // btSameQsp
            //
            this.btSameQsp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSameQsp.Location = new System.Drawing.Point(8, 400);
            this.btSameQsp.Name = "btSameQsp";
            this.btSameQsp.Size = new System.Drawing.Size(140, 40);
            this.btSameQsp.TabIndex = 25;
            this.btSameQsp.Text = "Same Q Sp";
            this.btSameQsp.UseVisualStyleBackColor = true;
            this.btSameQsp.Click += new System.EventHandler(this.btSameQsp_Click);
            //
            // btNewCata
            //
            this.btNewCata.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btNewCata.Location = new System.Drawing.Point(8, 446);
            this.btNewCata.Name = "btNewCata";
            this.btNewCata.Size = new System.Drawing.Size(90, 45);
            this.btNewCata.TabIndex = 26;
            this.btNewCata.Text = "New";
            this.btNewCata.UseVisualStyleBackColor = true;
            this.btNewCata.Click += new System.EventHandler(this.btNewCata_Click);
            //
            // btDeleCata
            //
            this.btDeleCata.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDeleCata.Location = new System.Drawing.Point(103, 446);
            this.btDeleCata.Name = "btDeleCata";
            this.btDeleCata.Size = new System.Drawing.Size(90, 45);
            this.btDeleCata.TabIndex = 27;
            this.btDeleCata.Text = "Dele";
            this.btDeleCata.UseVisualStyleBackColor = true;
            this.btDeleCata.Click += new System.EventHandler(this.btDeleCata_Click);
            //
            // btSave
            //
            this.btSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSave.Location = new System.Drawing.Point(198, 446);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(90, 45);
            this.btSave.TabIndex = 28;
            this.btSave.Text = "Save";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            //
            // gbMenuEdit
            //
            this.gbMenuEdit.Controls.Add(this.lbDishCN);
            this.gbMenuEdit.Controls.Add(this.txtCnMenu);
            this.gbMenuEdit.Controls.Add(this.btCnEn);
            this.gbMenuEdit.Controls.Add(this.lbDIshEn);
            this.gbMenuEdit.Controls.Add(this.txtEnMenu);
            this.gbMenuEdit.Controls.Add(this.btColor);
            this.gbMenuEdit.Controls.Add(this.lbEatInPrice);
            this.gbMenuEdit.Controls.Add(this.txtEatInPrice);
            this.gbMenuEdit.Controls.Add(this.lbTakeOutPrice);
            this.gbMenuEdit.Controls.Add(this.txtTakeOutPrice);
            this.gbMenuEdit.Controls.Add(this.lbPrice3);
            this.gbMenuEdit.Controls.Add(this.txtPrice3);
            this.gbMenuEdit.Controls.Add(this.chTaxable);
            this.gbMenuEdit.Controls.Add(this.btTaxable);
            this.gbMenuEdit.Controls.Add(this.chMenuDisable);
            this.gbMenuEdit.Controls.Add(this.btMenuDisable);
            this.gbMenuEdit.Controls.Add(this.chNoPrintInPack);
            this.gbMenuEdit.Controls.Add(this.chkAnyCombo);
            this.gbMenuEdit.Controls.Add(this.chkNoShowInAnyCombo);
            this.gbMenuEdit.Controls.Add(this.txtPrinter);
            this.gbMenuEdit.Controls.Add(this.btPrintSetting);
            this.gbMenuEdit.Controls.Add(this.txtAutoSpCataID);
            this.gbMenuEdit.Controls.Add(this.txtAutoSp);
            this.gbMenuEdit.Controls.Add(this.btAutoSpCatID);
            this.gbMenuEdit.Controls.Add(this.chbJump);
            this.gbMenuEdit.Controls.Add(this.txtDishJumpCat);
            this.gbMenuEdit.Controls.Add(this.btnDishJumpCat);
            this.gbMenuEdit.Controls.Add(this.btnMarkHot);
            this.gbMenuEdit.Controls.Add(this.btnUnHot);
            this.gbMenuEdit.Controls.Add(this.btAutoDish);
            this.gbMenuEdit.Controls.Add(this.btNewSubMenu);
            this.gbMenuEdit.Controls.Add(this.btNewMenu);
            this.gbMenuEdit.Controls.Add(this.btMenuDele);
            this.gbMenuEdit.Controls.Add(this.beMenuSave);
            this.gbMenuEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbMenuEdit.Location = new System.Drawing.Point(10, 10);
            this.gbMenuEdit.Name = "gbMenuEdit";
            this.gbMenuEdit.Size = new System.Drawing.Size(310, 620);
            this.gbMenuEdit.TabIndex = 1;
            this.gbMenuEdit.Text = "Menu Edit";
            this.gbMenuEdit.Visible = false;
            //
            // lbDishCN
            //
            this.lbDishCN.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbDishCN.Location = new System.Drawing.Point(8, 22);
            this.lbDishCN.Name = "lbDishCN";
            this.lbDishCN.Size = new System.Drawing.Size(100, 26);
            this.lbDishCN.TabIndex = 0;
            this.lbDishCN.Text = "Chinese Name";
            this.lbDishCN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtCnMenu
            //
            this.txtCnMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtCnMenu.Location = new System.Drawing.Point(113, 22);
            this.txtCnMenu.Name = "txtCnMenu";
            this.txtCnMenu.Size = new System.Drawing.Size(140, 26);
            this.txtCnMenu.TabIndex = 1;
            this.txtCnMenu.Enter += new System.EventHandler(this.txtCnMenu_Enter);
            //
            // btCnEn
            //
            this.btCnEn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btCnEn.Location = new System.Drawing.Point(258, 22);
            this.btCnEn.Name = "btCnEn";
            this.btCnEn.Size = new System.Drawing.Size(45, 26);
            this.btCnEn.TabIndex = 2;
            this.btCnEn.Text = "CN";
            this.btCnEn.UseVisualStyleBackColor = true;
            this.btCnEn.Click += new System.EventHandler(this.btCnEn_Click);
            //
            // lbDIshEn
            //
            this.lbDIshEn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbDIshEn.Location = new System.Drawing.Point(8, 54);
            this.lbDIshEn.Name = "lbDIshEn";
            this.lbDIshEn.Size = new System.Drawing.Size(100, 26);
            this.lbDIshEn.TabIndex = 3;
            this.lbDIshEn.Text = "English Name";
            this.lbDIshEn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtEnMenu
            //
            this.txtEnMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtEnMenu.Location = new System.Drawing.Point(113, 54);
            this.txtEnMenu.Name = "txtEnMenu";
            this.txtEnMenu.Size = new System.Drawing.Size(140, 26);
            this.txtEnMenu.TabIndex = 4;
            this.txtEnMenu.Enter += new System.EventHandler(this.txtEnMenu_Enter);
            //
            // btColor
            //
            this.btColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btColor.Location = new System.Drawing.Point(258, 54);
            this.btColor.Name = "btColor";
            this.btColor.Size = new System.Drawing.Size(45, 26);
            this.btColor.TabIndex = 5;
            this.btColor.Text = "Color";
            this.btColor.UseVisualStyleBackColor = true;
            this.btColor.Click += new System.EventHandler(this.btColor_Click);
            //
            // lbEatInPrice
            //
            this.lbEatInPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbEatInPrice.Location = new System.Drawing.Point(8, 86);
            this.lbEatInPrice.Name = "lbEatInPrice";
            this.lbEatInPrice.Size = new System.Drawing.Size(100, 26);
            this.lbEatInPrice.TabIndex = 6;
            this.lbEatInPrice.Text = "Eat In Price";
            this.lbEatInPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtEatInPrice
            //
            this.txtEatInPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtEatInPrice.Location = new System.Drawing.Point(113, 86);
            this.txtEatInPrice.Name = "txtEatInPrice";
            this.txtEatInPrice.Size = new System.Drawing.Size(90, 26);
            this.txtEatInPrice.TabIndex = 7;
            this.txtEatInPrice.Enter += new System.EventHandler(this.txtEatInPrice_Enter);
            //
            // lbTakeOutPrice
            //
            this.lbTakeOutPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbTakeOutPrice.Location = new System.Drawing.Point(8, 118);
            this.lbTakeOutPrice.Name = "lbTakeOutPrice";
            this.lbTakeOutPrice.Size = new System.Drawing.Size(100, 26);
            this.lbTakeOutPrice.TabIndex = 8;
            this.lbTakeOutPrice.Text = "Take Out Price";
            this.lbTakeOutPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtTakeOutPrice
            //
            this.txtTakeOutPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtTakeOutPrice.Location = new System.Drawing.Point(113, 118);
            this.txtTakeOutPrice.Name = "txtTakeOutPrice";
            this.txtTakeOutPrice.Size = new System.Drawing.Size(90, 26);
            this.txtTakeOutPrice.TabIndex = 9;
            this.txtTakeOutPrice.Enter += new System.EventHandler(this.txtTakeOutPrice_Enter);
            //
            // lbPrice3
            //
            this.lbPrice3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbPrice3.Location = new System.Drawing.Point(8, 150);
            this.lbPrice3.Name = "lbPrice3";
            this.lbPrice3.Size = new System.Drawing.Size(100, 26);
            this.lbPrice3.TabIndex = 10;
            this.lbPrice3.Text = "Price3";
            this.lbPrice3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtPrice3
            //
            this.txtPrice3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtPrice3.Location = new System.Drawing.Point(113, 150);
            this.txtPrice3.Name = "txtPrice3";
            this.txtPrice3.Size = new System.Drawing.Size(90, 26);
            this.txtPrice3.TabIndex = 11;
            this.txtPrice3.Enter += new System.EventHandler(this.txtPrice3_Enter);
            //
            // chTaxable
            //
            this.chTaxable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.chTaxable.Location = new System.Drawing.Point(8, 182);
            this.chTaxable.Name = "chTaxable";
            this.chTaxable.Size = new System.Drawing.Size(140, 26);
            this.chTaxable.TabIndex = 12;
            this.chTaxable.Text = "Tax Enable";
            //
            // btTaxable
            //
            this.btTaxable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btTaxable.Location = new System.Drawing.Point(153, 182);
            this.btTaxable.Name = "btTaxable";
            this.btTaxable.Size = new System.Drawing.Size(140, 28);
            this.btTaxable.TabIndex = 13;
            this.btTaxable.Text = "Tax Enable";
            this.btTaxable.UseVisualStyleBackColor = true;
            this.btTaxable.Click += new System.EventHandler(this.btTaxable_Click);
            //
            // chMenuDisable
            //
            this.chMenuDisable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.chMenuDisable.Location = new System.Drawing.Point(8, 216);
            this.chMenuDisable.Name = "chMenuDisable";
            this.chMenuDisable.Size = new System.Drawing.Size(140, 26);
            this.chMenuDisable.TabIndex = 14;
            this.chMenuDisable.Text = "Is Disable";
            //
            // btMenuDisable
            //
            this.btMenuDisable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btMenuDisable.Location = new System.Drawing.Point(153, 216);
            this.btMenuDisable.Name = "btMenuDisable";
            this.btMenuDisable.Size = new System.Drawing.Size(140, 28);
            this.btMenuDisable.TabIndex = 15;
            this.btMenuDisable.Text = "Is Disable";
            this.btMenuDisable.UseVisualStyleBackColor = true;
            this.btMenuDisable.Click += new System.EventHandler(this.btMenuDisable_Click);
            //
            // chNoPrintInPack
            //
            this.chNoPrintInPack.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.chNoPrintInPack.Location = new System.Drawing.Point(8, 250);
            this.chNoPrintInPack.Name = "chNoPrintInPack";
            this.chNoPrintInPack.Size = new System.Drawing.Size(290, 26);
            this.chNoPrintInPack.TabIndex = 16;
            this.chNoPrintInPack.Text = "No Print In Package";
            //
            // chkAnyCombo
            //
            this.chkAnyCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.chkAnyCombo.Location = new System.Drawing.Point(8, 282);
            this.chkAnyCombo.Name = "chkAnyCombo";
            this.chkAnyCombo.Size = new System.Drawing.Size(140, 26);
            this.chkAnyCombo.TabIndex = 17;
            this.chkAnyCombo.Text = "Any Combo";
            //
            // chkNoShowInAnyCombo
            //
            this.chkNoShowInAnyCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.chkNoShowInAnyCombo.Location = new System.Drawing.Point(153, 282);
            this.chkNoShowInAnyCombo.Name = "chkNoShowInAnyCombo";
            this.chkNoShowInAnyCombo.Size = new System.Drawing.Size(140, 26);
            this.chkNoShowInAnyCombo.TabIndex = 18;
            this.chkNoShowInAnyCombo.Text = "No Show In Combo Section";
            //
            // txtPrinter
            //
            this.txtPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtPrinter.Location = new System.Drawing.Point(8, 314);
            this.txtPrinter.Name = "txtPrinter";
            this.txtPrinter.Size = new System.Drawing.Size(140, 26);
            this.txtPrinter.TabIndex = 19;
            //
            // btPrintSetting
            //
            this.btPrintSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btPrintSetting.Location = new System.Drawing.Point(153, 314);
            this.btPrintSetting.Name = "btPrintSetting";
            this.btPrintSetting.Size = new System.Drawing.Size(140, 28);
            this.btPrintSetting.TabIndex = 20;
            this.btPrintSetting.Text = "Printer Setting";
            this.btPrintSetting.UseVisualStyleBackColor = true;
            this.btPrintSetting.Click += new System.EventHandler(this.btPrintSetting_Click);
            //
            // txtAutoSpCataID
            //
            this.txtAutoSpCataID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtAutoSpCataID.Location = new System.Drawing.Point(8, 348);
            this.txtAutoSpCataID.Name = "txtAutoSpCataID";
            this.txtAutoSpCataID.Size = new System.Drawing.Size(40, 26);
            this.txtAutoSpCataID.TabIndex = 21;
            //
            // txtAutoSp
            //
            this.txtAutoSp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtAutoSp.Location = new System.Drawing.Point(53, 348);
            this.txtAutoSp.Name = "txtAutoSp";
            this.txtAutoSp.Size = new System.Drawing.Size(95, 26);
            this.txtAutoSp.TabIndex = 22;
            //
            // btAutoSpCatID
            //
            this.btAutoSpCatID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btAutoSpCatID.Location = new System.Drawing.Point(153, 348);
            this.btAutoSpCatID.Name = "btAutoSpCatID";
            this.btAutoSpCatID.Size = new System.Drawing.Size(140, 28);
            this.btAutoSpCatID.TabIndex = 23;
            this.btAutoSpCatID.Text = "Popup Sp";
            this.btAutoSpCatID.UseVisualStyleBackColor = true;
            this.btAutoSpCatID.Click += new System.EventHandler(this.btAutoSpCatID_Click);
            //
            // chbJump
            //
            this.chbJump.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.chbJump.Location = new System.Drawing.Point(8, 382);
            this.chbJump.Name = "chbJump";
            this.chbJump.Size = new System.Drawing.Size(25, 26);
            this.chbJump.TabIndex = 24;
            this.chbJump.Text = "";
            //
            // txtDishJumpCat
            //
            this.txtDishJumpCat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtDishJumpCat.Location = new System.Drawing.Point(38, 382);
            this.txtDishJumpCat.Name = "txtDishJumpCat";
            this.txtDishJumpCat.Size = new System.Drawing.Size(40, 26);
            this.txtDishJumpCat.TabIndex = 25;
            //
            // btnDishJumpCat
            //
            this.btnDishJumpCat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnDishJumpCat.Location = new System.Drawing.Point(83, 382);
            this.btnDishJumpCat.Name = "btnDishJumpCat";
            this.btnDishJumpCat.Size = new System.Drawing.Size(210, 28);
            this.btnDishJumpCat.TabIndex = 26;
            this.btnDishJumpCat.Text = "Jump Next Catagory";
            this.btnDishJumpCat.UseVisualStyleBackColor = true;
            this.btnDishJumpCat.Click += new System.EventHandler(this.btnDishJumpCat_Click);
            //
            // btnMarkHot
            //
            this.btnMarkHot.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnMarkHot.Location = new System.Drawing.Point(8, 416);
            this.btnMarkHot.Name = "btnMarkHot";
            this.btnMarkHot.Size = new System.Drawing.Size(140, 40);
            this.btnMarkHot.TabIndex = 27;
            this.btnMarkHot.Text = "Mark As Hot Dish";
            this.btnMarkHot.UseVisualStyleBackColor = true;
            this.btnMarkHot.Click += new System.EventHandler(this.btnMarkHot_Click);
            //
            // btnUnHot
            //
            this.btnUnHot.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnUnHot.Location = new System.Drawing.Point(153, 416);
            this.btnUnHot.Name = "btnUnHot";
            this.btnUnHot.Size = new System.Drawing.Size(140, 40);
            this.btnUnHot.TabIndex = 28;
            this.btnUnHot.Text = "Remove the Hot";
            this.btnUnHot.UseVisualStyleBackColor = true;
            this.btnUnHot.Click += new System.EventHandler(this.btnUnHot_Click);
            //
            // btAutoDish
            //
            this.btAutoDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btAutoDish.Location = new System.Drawing.Point(8, 462);
            this.btAutoDish.Name = "btAutoDish";
            this.btAutoDish.Size = new System.Drawing.Size(140, 40);
            this.btAutoDish.TabIndex = 29;
            this.btAutoDish.Text = "Auto Link Dish";
            this.btAutoDish.UseVisualStyleBackColor = true;
            this.btAutoDish.Click += new System.EventHandler(this.btAutoDish_Click);
            //
            // btNewSubMenu
            //
            this.btNewSubMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btNewSubMenu.Location = new System.Drawing.Point(153, 462);
            this.btNewSubMenu.Name = "btNewSubMenu";
            this.btNewSubMenu.Size = new System.Drawing.Size(140, 40);
            this.btNewSubMenu.TabIndex = 30;
            this.btNewSubMenu.Text = "New Sub Menu";
            this.btNewSubMenu.UseVisualStyleBackColor = true;
            this.btNewSubMenu.Click += new System.EventHandler(this.btNewSubMenu_Click);
            //
            // btNewMenu
            //
            this.btNewMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btNewMenu.Location = new System.Drawing.Point(8, 508);
            this.btNewMenu.Name = "btNewMenu";
            this.btNewMenu.Size = new System.Drawing.Size(90, 45);
            this.btNewMenu.TabIndex = 31;
            this.btNewMenu.Text = "New";
            this.btNewMenu.UseVisualStyleBackColor = true;
            this.btNewMenu.Click += new System.EventHandler(this.btNewMenu_Click);
            //
            // btMenuDele
            //
            this.btMenuDele.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btMenuDele.Location = new System.Drawing.Point(103, 508);
            this.btMenuDele.Name = "btMenuDele";
            this.btMenuDele.Size = new System.Drawing.Size(90, 45);
            this.btMenuDele.TabIndex = 32;
            this.btMenuDele.Text = "Dele";
            this.btMenuDele.UseVisualStyleBackColor = true;
            this.btMenuDele.Click += new System.EventHandler(this.btMenuDele_Click);
            //
            // beMenuSave
            //
            this.beMenuSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.beMenuSave.Location = new System.Drawing.Point(198, 508);
            this.beMenuSave.Name = "beMenuSave";
            this.beMenuSave.Size = new System.Drawing.Size(90, 45);
            this.beMenuSave.TabIndex = 33;
            this.beMenuSave.Text = "Save";
            this.beMenuSave.UseVisualStyleBackColor = true;
            this.beMenuSave.Click += new System.EventHandler(this.beMenuSave_Click);
            //
            // gbSpecialEdit
            //
            this.gbSpecialEdit.Controls.Add(this.lbQspID);
            this.gbSpecialEdit.Controls.Add(this.txtSpcataName);
            this.gbSpecialEdit.Controls.Add(this.btSeleSpCata);
            this.gbSpecialEdit.Controls.Add(this.txtSpecialName);
            this.gbSpecialEdit.Controls.Add(this.btSeleSpecial);
            this.gbSpecialEdit.Controls.Add(this.txtspMethod);
            this.gbSpecialEdit.Controls.Add(this.btgetMethod);
            this.gbSpecialEdit.Controls.Add(this.btSpNew);
            this.gbSpecialEdit.Controls.Add(this.btDelQSP);
            this.gbSpecialEdit.Controls.Add(this.btQspSave);
            this.gbSpecialEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbSpecialEdit.Location = new System.Drawing.Point(10, 10);
            this.gbSpecialEdit.Name = "gbSpecialEdit";
            this.gbSpecialEdit.Size = new System.Drawing.Size(310, 330);
            this.gbSpecialEdit.TabIndex = 2;
            this.gbSpecialEdit.Text = "Special Edit";
            this.gbSpecialEdit.Visible = false;
            //
            // lbQspID
            //
            this.lbQspID.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbQspID.Location = new System.Drawing.Point(8, 22);
            this.lbQspID.Name = "lbQspID";
            this.lbQspID.Size = new System.Drawing.Size(280, 26);
            this.lbQspID.TabIndex = 0;
            this.lbQspID.Text = "";
            this.lbQspID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtSpcataName
            //
            this.txtSpcataName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtSpcataName.Location = new System.Drawing.Point(8, 56);
            this.txtSpcataName.Name = "txtSpcataName";
            this.txtSpcataName.Size = new System.Drawing.Size(140, 26);
            this.txtSpcataName.TabIndex = 1;
            //
            // btSeleSpCata
            //
            this.btSeleSpCata.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btSeleSpCata.Location = new System.Drawing.Point(153, 56);
            this.btSeleSpCata.Name = "btSeleSpCata";
            this.btSeleSpCata.Size = new System.Drawing.Size(140, 30);
            this.btSeleSpCata.TabIndex = 2;
            this.btSeleSpCata.Text = "Select special  Catagory";
            this.btSeleSpCata.UseVisualStyleBackColor = true;
            this.btSeleSpCata.Click += new System.EventHandler(this.btSeleSpCata_Click);
            //
            // txtSpecialName
            //
            this.txtSpecialName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtSpecialName.Location = new System.Drawing.Point(8, 94);
            this.txtSpecialName.Name = "txtSpecialName";
            this.txtSpecialName.Size = new System.Drawing.Size(140, 26);
            this.txtSpecialName.TabIndex = 3;
            //
            // btSeleSpecial
            //
            this.btSeleSpecial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btSeleSpecial.Location = new System.Drawing.Point(153, 94);
            this.btSeleSpecial.Name = "btSeleSpecial";
            this.btSeleSpecial.Size = new System.Drawing.Size(140, 30);
            this.btSeleSpecial.TabIndex = 4;
            this.btSeleSpecial.Text = "Select Special";
            this.btSeleSpecial.UseVisualStyleBackColor = true;
            this.btSeleSpecial.Click += new System.EventHandler(this.btSeleSpecial_Click);
            //
            // txtspMethod
            //
            this.txtspMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtspMethod.Location = new System.Drawing.Point(8, 132);
            this.txtspMethod.Name = "txtspMethod";
            this.txtspMethod.Size = new System.Drawing.Size(140, 26);
            this.txtspMethod.TabIndex = 5;
            //
            // btgetMethod
            //
            this.btgetMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btgetMethod.Location = new System.Drawing.Point(153, 132);
            this.btgetMethod.Name = "btgetMethod";
            this.btgetMethod.Size = new System.Drawing.Size(140, 30);
            this.btgetMethod.TabIndex = 6;
            this.btgetMethod.Text = "Select Method";
            this.btgetMethod.UseVisualStyleBackColor = true;
            this.btgetMethod.Click += new System.EventHandler(this.btgetMethod_Click);
            //
            // btSpNew
            //
            this.btSpNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSpNew.Location = new System.Drawing.Point(8, 170);
            this.btSpNew.Name = "btSpNew";
            this.btSpNew.Size = new System.Drawing.Size(90, 45);
            this.btSpNew.TabIndex = 7;
            this.btSpNew.Text = "New";
            this.btSpNew.UseVisualStyleBackColor = true;
            this.btSpNew.Click += new System.EventHandler(this.btSpNew_Click);
            //
            // btDelQSP
            //
            this.btDelQSP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDelQSP.Location = new System.Drawing.Point(103, 170);
            this.btDelQSP.Name = "btDelQSP";
            this.btDelQSP.Size = new System.Drawing.Size(90, 45);
            this.btDelQSP.TabIndex = 8;
            this.btDelQSP.Text = "Dele";
            this.btDelQSP.UseVisualStyleBackColor = true;
            this.btDelQSP.Click += new System.EventHandler(this.btDelQSP_Click);
            //
            // btQspSave
            //
            this.btQspSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btQspSave.Location = new System.Drawing.Point(198, 170);
            this.btQspSave.Name = "btQspSave";
            this.btQspSave.Size = new System.Drawing.Size(90, 45);
            this.btQspSave.TabIndex = 9;
            this.btQspSave.Text = "Save";
            this.btQspSave.UseVisualStyleBackColor = true;
            this.btQspSave.Click += new System.EventHandler(this.btQspSave_Click);
            //
            // gbPrintSet
            //
            this.gbPrintSet.Controls.Add(this.gbPrinterList);
            this.gbPrintSet.Controls.Add(this.chAllDishs);
            this.gbPrintSet.Controls.Add(this.btAllDishs);
            this.gbPrintSet.Controls.Add(this.btUnSeleAllDishs);
            this.gbPrintSet.Controls.Add(this.btPrtSave);
            this.gbPrintSet.Controls.Add(this.btPrtClose);
            this.gbPrintSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbPrintSet.Location = new System.Drawing.Point(10, 10);
            this.gbPrintSet.Name = "gbPrintSet";
            this.gbPrintSet.Size = new System.Drawing.Size(310, 420);
            this.gbPrintSet.TabIndex = 3;
            this.gbPrintSet.Text = "Printer Setup for Dishs";
            this.gbPrintSet.Visible = false;
            //
            // gbPrinterList
            //
            this.gbPrinterList.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbPrinterList.Location = new System.Drawing.Point(8, 22);
            this.gbPrinterList.Name = "gbPrinterList";
            this.gbPrinterList.Size = new System.Drawing.Size(294, 200);
            this.gbPrinterList.TabIndex = 0;
            this.gbPrinterList.Text = "Printers List";
            //
            // chAllDishs
            //
            this.chAllDishs.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.chAllDishs.Location = new System.Drawing.Point(8, 230);
            this.chAllDishs.Name = "chAllDishs";
            this.chAllDishs.Size = new System.Drawing.Size(25, 30);
            this.chAllDishs.TabIndex = 1;
            this.chAllDishs.Text = "";
            //
            // btAllDishs
            //
            this.btAllDishs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btAllDishs.Location = new System.Drawing.Point(38, 230);
            this.btAllDishs.Name = "btAllDishs";
            this.btAllDishs.Size = new System.Drawing.Size(130, 30);
            this.btAllDishs.TabIndex = 2;
            this.btAllDishs.Text = "Select All Dishs";
            this.btAllDishs.UseVisualStyleBackColor = true;
            this.btAllDishs.Click += new System.EventHandler(this.btAllDishs_Click);
            //
            // btUnSeleAllDishs
            //
            this.btUnSeleAllDishs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btUnSeleAllDishs.Location = new System.Drawing.Point(173, 230);
            this.btUnSeleAllDishs.Name = "btUnSeleAllDishs";
            this.btUnSeleAllDishs.Size = new System.Drawing.Size(130, 30);
            this.btUnSeleAllDishs.TabIndex = 3;
            this.btUnSeleAllDishs.Text = "UnSelect All Dishs";
            this.btUnSeleAllDishs.UseVisualStyleBackColor = true;
            this.btUnSeleAllDishs.Click += new System.EventHandler(this.btUnSeleAllDishs_Click);
            //
            // btPrtSave
            //
            this.btPrtSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btPrtSave.Location = new System.Drawing.Point(8, 268);
            this.btPrtSave.Name = "btPrtSave";
            this.btPrtSave.Size = new System.Drawing.Size(130, 45);
            this.btPrtSave.TabIndex = 4;
            this.btPrtSave.Text = "Save";
            this.btPrtSave.UseVisualStyleBackColor = true;
            this.btPrtSave.Click += new System.EventHandler(this.btPrtSave_Click);
            //
            // btPrtClose
            //
            this.btPrtClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btPrtClose.Location = new System.Drawing.Point(143, 268);
            this.btPrtClose.Name = "btPrtClose";
            this.btPrtClose.Size = new System.Drawing.Size(130, 45);
            this.btPrtClose.TabIndex = 5;
            this.btPrtClose.Text = "Close";
            this.btPrtClose.UseVisualStyleBackColor = true;
            this.btPrtClose.Click += new System.EventHandler(this.btPrtClose_Click);
            //
            // gbAutoLinkDish
            //
            this.gbAutoLinkDish.Controls.Add(this.listLinkDish);
            this.gbAutoLinkDish.Controls.Add(this.btAutoLinkSave);
            this.gbAutoLinkDish.Controls.Add(this.btLinkClear);
            this.gbAutoLinkDish.Controls.Add(this.btLinkClose);
            this.gbAutoLinkDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbAutoLinkDish.Location = new System.Drawing.Point(10, 10);
            this.gbAutoLinkDish.Name = "gbAutoLinkDish";
            this.gbAutoLinkDish.Size = new System.Drawing.Size(310, 420);
            this.gbAutoLinkDish.TabIndex = 4;
            this.gbAutoLinkDish.Text = "Auto Link Dish";
            this.gbAutoLinkDish.Visible = false;
            //
            // listLinkDish
            //
            this.listLinkDish.Location = new System.Drawing.Point(8, 22);
            this.listLinkDish.Name = "listLinkDish";
            this.listLinkDish.Size = new System.Drawing.Size(290, 300);
            this.listLinkDish.TabIndex = 0;
            //
            // btAutoLinkSave
            //
            this.btAutoLinkSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btAutoLinkSave.Location = new System.Drawing.Point(8, 330);
            this.btAutoLinkSave.Name = "btAutoLinkSave";
            this.btAutoLinkSave.Size = new System.Drawing.Size(90, 45);
            this.btAutoLinkSave.TabIndex = 1;
            this.btAutoLinkSave.Text = "Save";
            this.btAutoLinkSave.UseVisualStyleBackColor = true;
            this.btAutoLinkSave.Click += new System.EventHandler(this.btAutoLinkSave_Click);
            //
            // btLinkClear
            //
            this.btLinkClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btLinkClear.Location = new System.Drawing.Point(103, 330);
            this.btLinkClear.Name = "btLinkClear";
            this.btLinkClear.Size = new System.Drawing.Size(90, 45);
            this.btLinkClear.TabIndex = 2;
            this.btLinkClear.Text = "Clear All";
            this.btLinkClear.UseVisualStyleBackColor = true;
            this.btLinkClear.Click += new System.EventHandler(this.btLinkClear_Click);
            //
            // btLinkClose
            //
            this.btLinkClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btLinkClose.Location = new System.Drawing.Point(198, 330);
            this.btLinkClose.Name = "btLinkClose";
            this.btLinkClose.Size = new System.Drawing.Size(90, 45);
            this.btLinkClose.TabIndex = 3;
            this.btLinkClose.Text = "Close";
            this.btLinkClose.UseVisualStyleBackColor = true;
            this.btLinkClose.Click += new System.EventHandler(this.btLinkClose_Click);
            //
            // lblChinese
            //
            this.lblChinese.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblChinese.Location = new System.Drawing.Point(8, 22);
            this.lblChinese.Name = "lblChinese";
            this.lblChinese.Size = new System.Drawing.Size(120, 26);
            this.lblChinese.TabIndex = 0;
            this.lblChinese.Text = "Chinese Name";
            this.lblChinese.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtCNSection
            //
            this.txtCNSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtCNSection.Location = new System.Drawing.Point(133, 22);
            this.txtCNSection.Name = "txtCNSection";
            this.txtCNSection.Size = new System.Drawing.Size(120, 26);
            this.txtCNSection.TabIndex = 1;
            this.txtCNSection.Enter += new System.EventHandler(this.txtCNSection_Enter);
            //
            // button3
            //
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.button3.Location = new System.Drawing.Point(258, 22);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(40, 26);
            this.button3.TabIndex = 2;
            this.button3.Text = "CN";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            //
            // lblEnglish
            //
            this.lblEnglish.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblEnglish.Location = new System.Drawing.Point(8, 56);
            this.lblEnglish.Name = "lblEnglish";
            this.lblEnglish.Size = new System.Drawing.Size(120, 26);
            this.lblEnglish.TabIndex = 3;
            this.lblEnglish.Text = "English Name";
            this.lblEnglish.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtENSection
            //
            this.txtENSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtENSection.Location = new System.Drawing.Point(133, 56);
            this.txtENSection.Name = "txtENSection";
            this.txtENSection.Size = new System.Drawing.Size(165, 26);
            this.txtENSection.TabIndex = 4;
            this.txtENSection.Enter += new System.EventHandler(this.txtENSection_Enter);
            //
            // chkSectionEnable
            //
            this.chkSectionEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.chkSectionEnable.Location = new System.Drawing.Point(8, 90);
            this.chkSectionEnable.Name = "chkSectionEnable";
            this.chkSectionEnable.Size = new System.Drawing.Size(140, 26);
            this.chkSectionEnable.TabIndex = 5;
            this.chkSectionEnable.Text = "Enable";
            //
            // btSecSave
            //
            this.btSecSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSecSave.Location = new System.Drawing.Point(153, 90);
            this.btSecSave.Name = "btSecSave";
            this.btSecSave.Size = new System.Drawing.Size(140, 45);
            this.btSecSave.TabIndex = 6;
            this.btSecSave.Text = "Save Section";
            this.btSecSave.UseVisualStyleBackColor = true;
            this.btSecSave.Click += new System.EventHandler(this.btSecSave_Click);
            //
            // plsp
            //
            this.plsp.Location = new System.Drawing.Point(5, 5);
            this.plsp.Name = "plsp";
            this.plsp.Size = new System.Drawing.Size(645, 250);
            this.plsp.TabIndex = 0;
            //
            // txtSearch
            //
            this.txtSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtSearch.Location = new System.Drawing.Point(5, 262);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(150, 26);
            this.txtSearch.TabIndex = 1;
            //
            // btnSpCatPrev
            //
            this.btnSpCatPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpCatPrev.Location = new System.Drawing.Point(159, 262);
            this.btnSpCatPrev.Name = "btnSpCatPrev";
            this.btnSpCatPrev.Size = new System.Drawing.Size(80, 40);
            this.btnSpCatPrev.TabIndex = 2;
            this.btnSpCatPrev.Text = "<=";
            this.btnSpCatPrev.UseVisualStyleBackColor = true;
            //
            // btnSpCat1
            //
            this.btnSpCat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpCat1.Location = new System.Drawing.Point(243, 262);
            this.btnSpCat1.Name = "btnSpCat1";
            this.btnSpCat1.Size = new System.Drawing.Size(80, 40);
            this.btnSpCat1.TabIndex = 3;
            this.btnSpCat1.Text = "";
            this.btnSpCat1.UseVisualStyleBackColor = true;
            //
            // btnSpCat2
            //
            this.btnSpCat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpCat2.Location = new System.Drawing.Point(327, 262);
            this.btnSpCat2.Name = "btnSpCat2";
            this.btnSpCat2.Size = new System.Drawing.Size(80, 40);
            this.btnSpCat2.TabIndex = 4;
            this.btnSpCat2.Text = "";
            this.btnSpCat2.UseVisualStyleBackColor = true;
            //
            // btnSpcat3
            //
            this.btnSpcat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpcat3.Location = new System.Drawing.Point(411, 262);
            this.btnSpcat3.Name = "btnSpcat3";
            this.btnSpcat3.Size = new System.Drawing.Size(80, 40);
            this.btnSpcat3.TabIndex = 5;
            this.btnSpcat3.Text = "";
            this.btnSpcat3.UseVisualStyleBackColor = true;
            //
            // btnSpCat4
            //
            this.btnSpCat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpCat4.Location = new System.Drawing.Point(495, 262);
            this.btnSpCat4.Name = "btnSpCat4";
            this.btnSpCat4.Size = new System.Drawing.Size(80, 40);
            this.btnSpCat4.TabIndex = 6;
            this.btnSpCat4.Text = "";
            this.btnSpCat4.UseVisualStyleBackColor = true;
            //
            // btnSpCatNext
            //
            this.btnSpCatNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpCatNext.Location = new System.Drawing.Point(579, 262);
            this.btnSpCatNext.Name = "btnSpCatNext";
            this.btnSpCatNext.Size = new System.Drawing.Size(80, 40);
            this.btnSpCatNext.TabIndex = 7;
            this.btnSpCatNext.Text = "=>";
            this.btnSpCatNext.UseVisualStyleBackColor = true;
            //
            // rdnormal
            //
            this.rdnormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.rdnormal.Location = new System.Drawing.Point(5, 306);
            this.rdnormal.Name = "rdnormal";
            this.rdnormal.Size = new System.Drawing.Size(70, 30);
            this.rdnormal.TabIndex = 8;
            this.rdnormal.Text = "Rdnormal";
            //
            // rtbAdd
            //
            this.rtbAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.rtbAdd.Location = new System.Drawing.Point(79, 306);
            this.rtbAdd.Name = "rtbAdd";
            this.rtbAdd.Size = new System.Drawing.Size(70, 30);
            this.rtbAdd.TabIndex = 9;
            this.rtbAdd.Text = "Add";
            //
            // rtbadd2
            //
            this.rtbadd2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.rtbadd2.Location = new System.Drawing.Point(153, 306);
            this.rtbadd2.Name = "rtbadd2";
            this.rtbadd2.Size = new System.Drawing.Size(70, 30);
            this.rtbadd2.TabIndex = 10;
            this.rtbadd2.Text = "Rtbadd2";
            //
            // rtbadd3
            //
            this.rtbadd3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.rtbadd3.Location = new System.Drawing.Point(227, 306);
            this.rtbadd3.Name = "rtbadd3";
            this.rtbadd3.Size = new System.Drawing.Size(70, 30);
            this.rtbadd3.TabIndex = 11;
            this.rtbadd3.Text = "Rtbadd3";
            //
            // rtbsub
            //
            this.rtbsub.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.rtbsub.Location = new System.Drawing.Point(301, 306);
            this.rtbsub.Name = "rtbsub";
            this.rtbsub.Size = new System.Drawing.Size(70, 30);
            this.rtbsub.TabIndex = 12;
            this.rtbsub.Text = "Rtbsub";
            //
            // rtbsub2
            //
            this.rtbsub2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.rtbsub2.Location = new System.Drawing.Point(375, 306);
            this.rtbsub2.Name = "rtbsub2";
            this.rtbsub2.Size = new System.Drawing.Size(70, 30);
            this.rtbsub2.TabIndex = 13;
            this.rtbsub2.Text = "Rtbsub2";
            //
            // rtbw
            //
            this.rtbw.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.rtbw.Location = new System.Drawing.Point(449, 306);
            this.rtbw.Name = "rtbw";
            this.rtbw.Size = new System.Drawing.Size(70, 30);
            this.rtbw.TabIndex = 14;
            this.rtbw.Text = "Rtbw";
            //
            // rtbOnly
            //
            this.rtbOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.rtbOnly.Location = new System.Drawing.Point(523, 306);
            this.rtbOnly.Name = "rtbOnly";
            this.rtbOnly.Size = new System.Drawing.Size(70, 30);
            this.rtbOnly.TabIndex = 15;
            this.rtbOnly.Text = "Only";
            //
            // rtbEmpty
            //
            this.rtbEmpty.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.rtbEmpty.Location = new System.Drawing.Point(597, 306);
            this.rtbEmpty.Name = "rtbEmpty";
            this.rtbEmpty.Size = new System.Drawing.Size(70, 30);
            this.rtbEmpty.TabIndex = 16;
            this.rtbEmpty.Text = "Empty";
            //
            // bnShowall
            //
            this.bnShowall.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnShowall.Location = new System.Drawing.Point(5, 340);
            this.bnShowall.Name = "bnShowall";
            this.bnShowall.Size = new System.Drawing.Size(85, 40);
            this.bnShowall.TabIndex = 17;
            this.bnShowall.Text = "Showall";
            this.bnShowall.UseVisualStyleBackColor = true;
            //
            // btnSpPrice
            //
            this.btnSpPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpPrice.Location = new System.Drawing.Point(94, 340);
            this.btnSpPrice.Name = "btnSpPrice";
            this.btnSpPrice.Size = new System.Drawing.Size(85, 40);
            this.btnSpPrice.TabIndex = 18;
            this.btnSpPrice.Text = "Sp Price";
            this.btnSpPrice.UseVisualStyleBackColor = true;
            //
            // btnSpQuan
            //
            this.btnSpQuan.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpQuan.Location = new System.Drawing.Point(183, 340);
            this.btnSpQuan.Name = "btnSpQuan";
            this.btnSpQuan.Size = new System.Drawing.Size(85, 40);
            this.btnSpQuan.TabIndex = 19;
            this.btnSpQuan.Text = "Sp Quan";
            this.btnSpQuan.UseVisualStyleBackColor = true;
            //
            // bnKeyIn
            //
            this.bnKeyIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnKeyIn.Location = new System.Drawing.Point(272, 340);
            this.bnKeyIn.Name = "bnKeyIn";
            this.bnKeyIn.Size = new System.Drawing.Size(85, 40);
            this.bnKeyIn.TabIndex = 20;
            this.bnKeyIn.Text = "Key In";
            this.bnKeyIn.UseVisualStyleBackColor = true;
            //
            // btremove
            //
            this.btremove.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btremove.Location = new System.Drawing.Point(361, 340);
            this.btremove.Name = "btremove";
            this.btremove.Size = new System.Drawing.Size(85, 40);
            this.btremove.TabIndex = 21;
            this.btremove.Text = "Btremove";
            this.btremove.UseVisualStyleBackColor = true;
            //
            // button1
            //
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(450, 340);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 40);
            this.button1.TabIndex = 22;
            this.button1.Text = "Button1";
            this.button1.UseVisualStyleBackColor = true;
            //
            // button2
            //
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.button2.Location = new System.Drawing.Point(524, 340);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(70, 40);
            this.button2.TabIndex = 23;
            this.button2.Text = "Button2";
            this.button2.UseVisualStyleBackColor = true;
            //
            // Button9
            //
            this.Button9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Button9.Location = new System.Drawing.Point(598, 340);
            this.Button9.Name = "Button9";
            this.Button9.Size = new System.Drawing.Size(70, 40);
            this.Button9.TabIndex = 24;
            this.Button9.Text = "Hide";
            this.Button9.UseVisualStyleBackColor = true;
            this.Button9.Click += new System.EventHandler(this.Button9_Click);
            //
            // rdPrev
            //
            this.rdPrev.Name = "rdPrev";
            //
            // rdKeyed
            //
            this.rdKeyed.Name = "rdKeyed";
            //
            // rdswiped
            //
            this.rdswiped.Name = "rdswiped";
            //
            // radioButton1
            //
            this.radioButton1.Name = "radioButton1";
            //
            // radioButton2
            //
            this.radioButton2.Name = "radioButton2";
            //
            // radioButton3
            //
            this.radioButton3.Name = "radioButton3";
            //
            // frmMenuSet
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1009, 753);
            this.Controls.Add(this.palShow);
            this.Controls.Add(this.palCataEdit);
            this.Controls.Add(this.palQcash);
            this.Controls.Add(this.palSaleOp);
            this.Controls.Add(this.palSystem);
            this.Controls.Add(this.gBSecTionEdit);
            this.Controls.Add(this.plSpecialEdit);
            this.Controls.Add(this.palRowCol);
            this.Controls.Add(this.keyboard21);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Name = "frmMenuSet";
            this.Load += new System.EventHandler(this.frmSetOrder_Load);
            this.Activated += new System.EventHandler(this.frmMenuSet_Activated);
            this.palShow.ResumeLayout(false);
            this.palSaleOp.ResumeLayout(false);
            this.palSystem.ResumeLayout(false);
            this.palSystem.PerformLayout();
            this.palQcash.ResumeLayout(false);
            this.palRowCol.ResumeLayout(false);
            this.palCataEdit.ResumeLayout(false);
            this.gbCataEdit.ResumeLayout(false);
            this.gbCataEdit.PerformLayout();
            this.gbMenuEdit.ResumeLayout(false);
            this.gbMenuEdit.PerformLayout();
            this.gbSpecialEdit.ResumeLayout(false);
            this.gbSpecialEdit.PerformLayout();
            this.gbPrintSet.ResumeLayout(false);
            this.gbPrintSet.PerformLayout();
            this.gbAutoLinkDish.ResumeLayout(false);
            this.gBSecTionEdit.ResumeLayout(false);
            this.gBSecTionEdit.PerformLayout();
            this.plSpecialEdit.ResumeLayout(false);
            this.plSpecialEdit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel palSection;
        private System.Windows.Forms.Panel palMenu;
        private System.Windows.Forms.Panel palCata;
        private System.Windows.Forms.Panel palQuickSp;
        private System.Windows.Forms.Panel palCataEdit;
        internal System.Windows.Forms.Button BtLang;
        internal System.Windows.Forms.Button bnColmin;
        internal System.Windows.Forms.Button bnColAdd;
        private System.Windows.Forms.Button bnnecat;
        private System.Windows.Forms.Button bnpvcat;
        internal System.Windows.Forms.Panel plSubMenu;
        internal System.Windows.Forms.Button bnnemenu;
        internal System.Windows.Forms.Button bnpvmenu;
        internal System.Windows.Forms.Button btnSpNextPage;
        internal System.Windows.Forms.Button btnSpPrevPage;
        internal System.Windows.Forms.Panel plSpecialEdit;
        internal System.Windows.Forms.Panel plsp;
        internal System.Windows.Forms.TextBox txtSearch;
        internal System.Windows.Forms.Button btnSpCat1;
        internal System.Windows.Forms.Button btnSpcat3;
        internal System.Windows.Forms.Button btnSpCat2;
        internal System.Windows.Forms.Button btnSpCat4;
        internal System.Windows.Forms.Button btnSpCatNext;
        internal System.Windows.Forms.Button btnSpCatPrev;
        internal System.Windows.Forms.Button btremove;
        internal System.Windows.Forms.Button Button9;
        internal System.Windows.Forms.Button bnShowall;
        internal System.Windows.Forms.Button btnSpPrice;
        internal System.Windows.Forms.Button button1;
        internal System.Windows.Forms.Button button2;
        internal System.Windows.Forms.Button bnKeyIn;
        internal System.Windows.Forms.Button btnSpQuan;
        internal System.Windows.Forms.RadioButton rtbAdd;
        internal System.Windows.Forms.RadioButton rtbadd3;
        internal System.Windows.Forms.RadioButton rtbw;
        internal System.Windows.Forms.RadioButton rtbsub2;
        internal System.Windows.Forms.RadioButton rtbOnly;
        internal System.Windows.Forms.RadioButton rtbEmpty;
        internal System.Windows.Forms.RadioButton rdnormal;
        internal System.Windows.Forms.RadioButton rtbadd2;
        internal System.Windows.Forms.RadioButton rtbsub;
        private System.Windows.Forms.Panel palShow;
        private System.Windows.Forms.Panel palSaleOp;
        private System.Windows.Forms.Panel palSystem;
        internal System.Windows.Forms.RadioButton rdPrev;
        internal System.Windows.Forms.RadioButton rdKeyed;
        internal System.Windows.Forms.RadioButton rdswiped;
        internal System.Windows.Forms.RadioButton radioButton1;
        internal System.Windows.Forms.RadioButton radioButton2;
        internal System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Button btExit;
        private System.Windows.Forms.Panel palQcash;
        internal System.Windows.Forms.Button btRowMin;
        internal System.Windows.Forms.Button btRowAdd;
        private System.Windows.Forms.GroupBox gbCataEdit;
        private System.Windows.Forms.Label lbCataCnName;
        private System.Windows.Forms.Label lbCataEnName;
        private System.Windows.Forms.Label lbPrintSeq;
        private System.Windows.Forms.Label lbSubMenuRows;
        private System.Windows.Forms.Label lbTaxType;
        private System.Windows.Forms.TextBox txtEndTime;
        private System.Windows.Forms.TextBox txtStartTime;
        private System.Windows.Forms.TextBox txtChinese;
        private System.Windows.Forms.TextBox txtEnglish;
        private System.Windows.Forms.Label lbNoWeekDays;
        private System.Windows.Forms.Label lbEndTime;
        private System.Windows.Forms.Label lbStartTime;
        private System.Windows.Forms.CheckBox chSeperate;
        private System.Windows.Forms.TextBox txtRows;
        private System.Windows.Forms.CheckBox chDisable;
        private System.Windows.Forms.TextBox txtSeq;
        protected System.Windows.Forms.Button switchtochinese;
        internal System.Windows.Forms.Button btSave;
        private System.Windows.Forms.TextBox txtNoShowWDays;
        private System.Windows.Forms.TextBox txtTaxType;
        private System.Windows.Forms.GroupBox gBSecTionEdit;
        internal System.Windows.Forms.Button btSecSave;
        internal System.Windows.Forms.Label lblEnglish;
        internal System.Windows.Forms.Label lblChinese;
        internal System.Windows.Forms.CheckBox chkSectionEnable;
        internal System.Windows.Forms.TextBox txtCNSection;
        internal System.Windows.Forms.TextBox txtENSection;
        protected System.Windows.Forms.CheckBox ChShowAll;
        protected System.Windows.Forms.Button button3;
        internal System.Windows.Forms.Button btDeleCata;
        internal System.Windows.Forms.Button btNewCata;
        private System.Windows.Forms.GroupBox gbMenuEdit;
        internal System.Windows.Forms.Button btMenuDele;
        internal System.Windows.Forms.Button btNewMenu;
        internal System.Windows.Forms.Button beMenuSave;
        protected System.Windows.Forms.Button btCnEn;
        private System.Windows.Forms.TextBox txtTakeOutPrice;
        private System.Windows.Forms.CheckBox chMenuDisable;
        private System.Windows.Forms.TextBox txtEatInPrice;
        private System.Windows.Forms.CheckBox chTaxable;
        private System.Windows.Forms.TextBox txtCnMenu;
        private System.Windows.Forms.TextBox txtEnMenu;
        private System.Windows.Forms.Label lbTakeOutPrice;
        private System.Windows.Forms.Label lbEatInPrice;
        private System.Windows.Forms.Label lbDishCN;
        private System.Windows.Forms.Label lbDIshEn;
        internal System.Windows.Forms.TextBox txtPrinter;
        internal System.Windows.Forms.Button btnUnHot;
        internal System.Windows.Forms.Button btnMarkHot;
        internal System.Windows.Forms.Button btPrintSetting;
        private System.Windows.Forms.CheckBox chNoPrintInPack;
        internal System.Windows.Forms.Button btNewSubMenu;
        private System.Windows.Forms.GroupBox gbSpecialEdit;
        internal System.Windows.Forms.Button btDelQSP;
        internal System.Windows.Forms.Button btSpNew;
        internal System.Windows.Forms.Button btQspSave;
        private System.Windows.Forms.TextBox txtspMethod;
        private System.Windows.Forms.TextBox txtSpecialName;
        private System.Windows.Forms.TextBox txtSpcataName;
        protected System.Windows.Forms.Button btgetMethod;
        protected System.Windows.Forms.Button btSeleSpecial;
        protected System.Windows.Forms.Button btSeleSpCata;
        protected System.Windows.Forms.Button btSeperate;
        protected System.Windows.Forms.Button btDisable;
        protected System.Windows.Forms.Button btMenuDisable;
        protected System.Windows.Forms.Button btTaxable;
        internal System.Windows.Forms.Button btCataPrinter;
        internal System.Windows.Forms.Button btSameQsp;
        private System.Windows.Forms.Button btSequence;
        private System.Windows.Forms.TextBox txtAutoSpCataID;
        protected System.Windows.Forms.Button btAutoSpCatID;
        private System.Windows.Forms.TextBox txtAutoSp;
        protected System.Windows.Forms.Button btColor;
        internal System.Windows.Forms.Button btSetFont;
        private System.Windows.Forms.GroupBox gbPrintSet;
        internal System.Windows.Forms.Button btPrtSave;
        internal System.Windows.Forms.Button btPrtClose;
        protected System.Windows.Forms.Button btAllDishs;
        private System.Windows.Forms.CheckBox chAllDishs;
        private System.Windows.Forms.GroupBox gbPrinterList;
        protected System.Windows.Forms.Button btUnSeleAllDishs;
        internal System.Windows.Forms.Button btSpecial;
        private System.Windows.Forms.Panel palRowCol;
        internal System.Windows.Forms.Button btHide;
        internal System.Windows.Forms.Button btRowCol;
        internal System.Windows.Forms.Button btComboDish;
        internal System.Windows.Forms.Button btAutoDish;
        private System.Windows.Forms.GroupBox gbAutoLinkDish;
        internal System.Windows.Forms.Button btAutoLinkSave;
        private System.Windows.Forms.ListBox listLinkDish;
        internal System.Windows.Forms.Button btLinkClear;
        internal System.Windows.Forms.Button btLinkClose;
        internal System.Windows.Forms.CheckBox chkAnyCombo;
        private System.Windows.Forms.CheckBox chkNoShowInAnyCombo;
        private System.Windows.Forms.Button btKeyboard;
        private Keyboard2 keyboard21;
        protected System.Windows.Forms.Button btCataColor;
        private System.Windows.Forms.TextBox txtNextCat;
        protected System.Windows.Forms.Button btNextCat;
        private System.Windows.Forms.CheckBox chbJump;
        private System.Windows.Forms.TextBox txtDishJumpCat;
        protected System.Windows.Forms.Button btnDishJumpCat;
        private System.Windows.Forms.Label lbPrice3;
        private System.Windows.Forms.TextBox txtPrice3;
        private System.Windows.Forms.Label lbQspID;
        internal System.Windows.Forms.Button btBatPrice;
    }
}
