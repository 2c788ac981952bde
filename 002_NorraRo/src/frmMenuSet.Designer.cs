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
