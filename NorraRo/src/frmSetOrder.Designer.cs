using System;
using NorraRo.PosControl;
using System.Drawing;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;
using NorraRo;

namespace NorraRo
{
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btExit = new System.Windows.Forms.Button();
            palSection = new System.Windows.Forms.Panel();
            Section11 = new System.Windows.Forms.RadioButton();
            Section10 = new System.Windows.Forms.RadioButton();
            Section9 = new System.Windows.Forms.RadioButton();
            Section8 = new System.Windows.Forms.RadioButton();
            Section7 = new System.Windows.Forms.RadioButton();
            Section6 = new System.Windows.Forms.RadioButton();
            Section5 = new System.Windows.Forms.RadioButton();
            Section4 = new System.Windows.Forms.RadioButton();
            Section3 = new System.Windows.Forms.RadioButton();
            Section2 = new System.Windows.Forms.RadioButton();
            Section1 = new System.Windows.Forms.RadioButton();
            Section0 = new System.Windows.Forms.RadioButton();
            bnnemenu = new System.Windows.Forms.Button();
            bnpvmenu = new System.Windows.Forms.Button();
            plSubMenu = new System.Windows.Forms.Panel();
            palCata = new System.Windows.Forms.Panel();
            Ca33 = new System.Windows.Forms.RadioButton();
            Ca32 = new System.Windows.Forms.RadioButton();
            Ca31 = new System.Windows.Forms.RadioButton();
            Ca30 = new System.Windows.Forms.RadioButton();
            Ca29 = new System.Windows.Forms.RadioButton();
            Ca28 = new System.Windows.Forms.RadioButton();
            Ca27 = new System.Windows.Forms.RadioButton();
            Ca26 = new System.Windows.Forms.RadioButton();
            Ca25 = new System.Windows.Forms.RadioButton();
            Ca24 = new System.Windows.Forms.RadioButton();
            Ca23 = new System.Windows.Forms.RadioButton();
            Ca22 = new System.Windows.Forms.RadioButton();
            Ca21 = new System.Windows.Forms.RadioButton();
            Ca20 = new System.Windows.Forms.RadioButton();
            Ca19 = new System.Windows.Forms.RadioButton();
            Ca18 = new System.Windows.Forms.RadioButton();
            Ca17 = new System.Windows.Forms.RadioButton();
            Ca16 = new System.Windows.Forms.RadioButton();
            Ca15 = new System.Windows.Forms.RadioButton();
            Ca14 = new System.Windows.Forms.RadioButton();
            Ca13 = new System.Windows.Forms.RadioButton();
            Ca12 = new System.Windows.Forms.RadioButton();
            Ca11 = new System.Windows.Forms.RadioButton();
            Ca10 = new System.Windows.Forms.RadioButton();
            Ca9 = new System.Windows.Forms.RadioButton();
            Ca8 = new System.Windows.Forms.RadioButton();
            Ca7 = new System.Windows.Forms.RadioButton();
            Ca6 = new System.Windows.Forms.RadioButton();
            Ca5 = new System.Windows.Forms.RadioButton();
            Ca4 = new System.Windows.Forms.RadioButton();
            Ca3 = new System.Windows.Forms.RadioButton();
            Ca2 = new System.Windows.Forms.RadioButton();
            Ca1 = new System.Windows.Forms.RadioButton();
            Ca0 = new System.Windows.Forms.RadioButton();
            bnpvcat = new System.Windows.Forms.Button();
            bnnecat = new System.Windows.Forms.Button();
            btnSpPrevPage = new System.Windows.Forms.Button();
            btnSpNextPage = new System.Windows.Forms.Button();
            Pnlist = new System.Windows.Forms.Panel();
            lbOrderType = new System.Windows.Forms.Label();
            lbinfo = new System.Windows.Forms.Label();
            BtLang = new System.Windows.Forms.Button();
            bnspecial = new System.Windows.Forms.Button();
            bnsendall = new System.Windows.Forms.Button();
            bnCustomer = new System.Windows.Forms.Button();
            BtMinsOne = new System.Windows.Forms.Button();
            BtAddOne = new System.Windows.Forms.Button();
            bndn = new System.Windows.Forms.Button();
            bnUp = new System.Windows.Forms.Button();
            palPrice = new System.Windows.Forms.Panel();
            lblDiscountNew = new System.Windows.Forms.Label();
            lblDelievery = new System.Windows.Forms.Label();
            ltdcharge = new System.Windows.Forms.Label();
            ltDisc = new System.Windows.Forms.Label();
            lblSubtotal = new System.Windows.Forms.Label();
            lblTax = new System.Windows.Forms.Label();
            lblTipDel = new System.Windows.Forms.Label();
            ltTax = new System.Windows.Forms.Label();
            lbconclusion = new System.Windows.Forms.Label();
            ltTip = new System.Windows.Forms.Label();
            ltSubtotal = new System.Windows.Forms.Label();
            ltTotal = new System.Windows.Forms.Label();
            btOphide = new System.Windows.Forms.Button();
            btnSubst = new System.Windows.Forms.Button();
            bnPrtCheck = new System.Windows.Forms.Button();
            bnChangeOrderType = new System.Windows.Forms.Button();
            btnPay = new System.Windows.Forms.Button();
            btnDelete = new System.Windows.Forms.Button();
            bnSpSpecial = new System.Windows.Forms.Button();
            bnAddSpDish = new System.Windows.Forms.Button();
            btnPrint = new System.Windows.Forms.Button();
            bnClear = new System.Windows.Forms.Button();
            Txtdishcode = new System.Windows.Forms.TextBox();
            btnQuick = new System.Windows.Forms.Button();
            bnSplitPackager = new System.Windows.Forms.Button();
            bnShowSp = new System.Windows.Forms.Button();
            bnReall = new System.Windows.Forms.Button();
            TextBoxQuickCasher = new System.Windows.Forms.TextBox();
            ButtonQuickCasherInput = new System.Windows.Forms.Button();
            plSpecialEdit = new System.Windows.Forms.Panel();
            plsp = new System.Windows.Forms.Panel();
            txtSearch = new System.Windows.Forms.TextBox();
            btnSpCat1 = new System.Windows.Forms.Button();
            btnSpcat3 = new System.Windows.Forms.Button();
            btnSpCat2 = new System.Windows.Forms.Button();
            btnSpCat4 = new System.Windows.Forms.Button();
            btnSpCatNext = new System.Windows.Forms.Button();
            btnSpCatPrev = new System.Windows.Forms.Button();
            btremove = new System.Windows.Forms.Button();
            btSpHide = new System.Windows.Forms.Button();
            bnShowall = new System.Windows.Forms.Button();
            btnSpPrice = new System.Windows.Forms.Button();
            bnKeyIn = new System.Windows.Forms.Button();
            btnSpQuan = new System.Windows.Forms.Button();
            rtbAdd = new System.Windows.Forms.RadioButton();
            rtbadd3 = new System.Windows.Forms.RadioButton();
            rtbw = new System.Windows.Forms.RadioButton();
            rtbsub2 = new System.Windows.Forms.RadioButton();
            rtbOnly = new System.Windows.Forms.RadioButton();
            rtbEmpty = new System.Windows.Forms.RadioButton();
            rdnormal = new System.Windows.Forms.RadioButton();
            rtbadd2 = new System.Windows.Forms.RadioButton();
            rtbsub = new System.Windows.Forms.RadioButton();
            btSpNextPage = new System.Windows.Forms.Button();
            btSpPrevPage = new System.Windows.Forms.Button();
            lbItems = new System.Windows.Forms.Label();
            palListEd = new System.Windows.Forms.Panel();
            btEmpDish = new System.Windows.Forms.Button();
            btSumDishQty = new System.Windows.Forms.Button();
            chAutoPopup = new NorraRo.PosControl.myCheckBox();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            btUnVoidAll = new System.Windows.Forms.Button();
            btUnVoid = new System.Windows.Forms.Button();
            btSetQty = new System.Windows.Forms.Button();
            btUnFreeDish = new System.Windows.Forms.Button();
            btFreeDish = new System.Windows.Forms.Button();
            btDishDisc = new System.Windows.Forms.Button();
            ckMultiSelect = new System.Windows.Forms.CheckBox();
            btSendSelect = new System.Windows.Forms.Button();
            btdishhide = new System.Windows.Forms.Button();
            btSubOrderTag = new System.Windows.Forms.Button();
            btAllSplitTag = new System.Windows.Forms.Button();
            button1 = new System.Windows.Forms.Button();
            gbQSpTxt = new System.Windows.Forms.GroupBox();
            btPreSPTxt = new System.Windows.Forms.Button();
            btKeyboard = new System.Windows.Forms.Button();
            btQSpTxt = new System.Windows.Forms.Button();
            txtQSpTxt = new System.Windows.Forms.TextBox();
            btEnCn = new System.Windows.Forms.Button();
            btSpFee = new System.Windows.Forms.Button();
            btDellAllDish = new System.Windows.Forms.Button();
            btdn = new System.Windows.Forms.Button();
            btup = new System.Windows.Forms.Button();
            btdishclear = new System.Windows.Forms.Button();
            palQcash = new System.Windows.Forms.Panel();
            gbOrderType = new System.Windows.Forms.GroupBox();
            chPopup = new NorraRo.PosControl.myCheckBox();
            panel1 = new System.Windows.Forms.Panel();
            btExtMenu = new System.Windows.Forms.Button();
            btQuickCashier = new System.Windows.Forms.Button();
            BnAddOne = new System.Windows.Forms.Button();
            BnMinsOne = new System.Windows.Forms.Button();
            lbcopy2 = new System.Windows.Forms.Label();
            lbcopy = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            BtSchedulePrint = new System.Windows.Forms.Button();
            btTimeCard = new System.Windows.Forms.Button();
            btCashdrawer = new System.Windows.Forms.Button();
            btQinput = new System.Windows.Forms.Button();
            chkPaytaxable = new System.Windows.Forms.CheckBox();
            lbQcash = new System.Windows.Forms.Label();
            palShow = new System.Windows.Forms.Panel();
            palMenu = new System.Windows.Forms.Panel();
            bn0 = new System.Windows.Forms.Button();
            bn43 = new System.Windows.Forms.Button();
            bn42 = new System.Windows.Forms.Button();
            bn41 = new System.Windows.Forms.Button();
            bn40 = new System.Windows.Forms.Button();
            bn39 = new System.Windows.Forms.Button();
            bn38 = new System.Windows.Forms.Button();
            bn37 = new System.Windows.Forms.Button();
            bn36 = new System.Windows.Forms.Button();
            bn35 = new System.Windows.Forms.Button();
            bn34 = new System.Windows.Forms.Button();
            bn33 = new System.Windows.Forms.Button();
            bn32 = new System.Windows.Forms.Button();
            bn31 = new System.Windows.Forms.Button();
            bn30 = new System.Windows.Forms.Button();
            bn29 = new System.Windows.Forms.Button();
            bn28 = new System.Windows.Forms.Button();
            bn27 = new System.Windows.Forms.Button();
            bn26 = new System.Windows.Forms.Button();
            bn25 = new System.Windows.Forms.Button();
            bn24 = new System.Windows.Forms.Button();
            bn23 = new System.Windows.Forms.Button();
            bn22 = new System.Windows.Forms.Button();
            bn21 = new System.Windows.Forms.Button();
            bn20 = new System.Windows.Forms.Button();
            bn19 = new System.Windows.Forms.Button();
            bn18 = new System.Windows.Forms.Button();
            bn17 = new System.Windows.Forms.Button();
            bn16 = new System.Windows.Forms.Button();
            bn15 = new System.Windows.Forms.Button();
            bn14 = new System.Windows.Forms.Button();
            bn13 = new System.Windows.Forms.Button();
            bn12 = new System.Windows.Forms.Button();
            bn11 = new System.Windows.Forms.Button();
            bn10 = new System.Windows.Forms.Button();
            bn9 = new System.Windows.Forms.Button();
            bn8 = new System.Windows.Forms.Button();
            bn7 = new System.Windows.Forms.Button();
            bn6 = new System.Windows.Forms.Button();
            bn5 = new System.Windows.Forms.Button();
            bn4 = new System.Windows.Forms.Button();
            bn3 = new System.Windows.Forms.Button();
            bn2 = new System.Windows.Forms.Button();
            bn1 = new System.Windows.Forms.Button();
            palQuickSp = new System.Windows.Forms.Panel();
            palQinput = new System.Windows.Forms.Panel();
            lbQinput = new System.Windows.Forms.Label();
            btQIHide = new System.Windows.Forms.Button();
            numKeyCode1 = new NorraRo.PosControl.NumKeyCode();
            btOp = new System.Windows.Forms.Button();
            palOp = new System.Windows.Forms.Panel();
            btNewOrder = new System.Windows.Forms.Button();
            btOpenOrder = new System.Windows.Forms.Button();
            palSaleOp = new System.Windows.Forms.Panel();
            btTable = new System.Windows.Forms.Button();
            bnManage = new System.Windows.Forms.Button();
            bnWaiter = new System.Windows.Forms.Button();
            btMap = new System.Windows.Forms.Button();
            btOrderType = new System.Windows.Forms.Button();
            palSystem = new System.Windows.Forms.Panel();
            palSubSplitTag = new System.Windows.Forms.Panel();
            btRemoveTag = new System.Windows.Forms.Button();
            numKey3 = new NorraRo.PosControl.NumKey();
            bnNextPage = new System.Windows.Forms.Button();
            btnPrevPage = new System.Windows.Forms.Button();
            palSplitList = new System.Windows.Forms.Panel();
            btChangID = new System.Windows.Forms.Button();
            txtSplitID = new System.Windows.Forms.TextBox();
            lbTagID = new System.Windows.Forms.Label();
            lbTagDish = new System.Windows.Forms.Label();
            lbDishName = new System.Windows.Forms.Label();
            lbTagTxt = new System.Windows.Forms.Label();
            lbTagNum = new System.Windows.Forms.Label();
            lbTagTotal = new System.Windows.Forms.Label();
            btSubSplitTagHide = new System.Windows.Forms.Button();
            btnCashierLogin = new System.Windows.Forms.Button();
            palPay = new System.Windows.Forms.Panel();
            ExtPaygB = new System.Windows.Forms.GroupBox();
            rdCart = new System.Windows.Forms.RadioButton();
            rdbedit = new System.Windows.Forms.RadioButton();
            rdCompl = new System.Windows.Forms.RadioButton();
            rdClub = new System.Windows.Forms.RadioButton();
            groupBox1 = new System.Windows.Forms.GroupBox();
            rdvisa = new System.Windows.Forms.RadioButton();
            rdMaster = new System.Windows.Forms.RadioButton();
            rdAm = new System.Windows.Forms.RadioButton();
            rdDis = new System.Windows.Forms.RadioButton();
            rdCash = new System.Windows.Forms.RadioButton();
            rdGift = new System.Windows.Forms.RadioButton();
            rdCheck = new System.Windows.Forms.RadioButton();
            rdHouse = new System.Windows.Forms.RadioButton();
            palPayConf = new System.Windows.Forms.Panel();
            chkCoupon = new System.Windows.Forms.CheckBox();
            palCash2 = new System.Windows.Forms.Panel();
            bnC100 = new System.Windows.Forms.Button();
            bnC50 = new System.Windows.Forms.Button();
            bnC20 = new System.Windows.Forms.Button();
            bnC10 = new System.Windows.Forms.Button();
            bnC5 = new System.Windows.Forms.Button();
            chOtherCharge = new System.Windows.Forms.CheckBox();
            palCash = new System.Windows.Forms.Panel();
            btC120 = new System.Windows.Forms.Button();
            btC110 = new System.Windows.Forms.Button();
            btC100 = new System.Windows.Forms.Button();
            btC90 = new System.Windows.Forms.Button();
            btC80 = new System.Windows.Forms.Button();
            btC70 = new System.Windows.Forms.Button();
            btC60 = new System.Windows.Forms.Button();
            btC50 = new System.Windows.Forms.Button();
            btC40 = new System.Windows.Forms.Button();
            btC30 = new System.Windows.Forms.Button();
            btC20 = new System.Windows.Forms.Button();
            btC10 = new System.Windows.Forms.Button();
            vipno = new System.Windows.Forms.Label();
            bnUseVIPCard = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            txtUnPaid = new System.Windows.Forms.TextBox();
            palCredMethod = new System.Windows.Forms.Panel();
            rdSPrev = new System.Windows.Forms.RadioButton();
            rdPPrev = new System.Windows.Forms.RadioButton();
            chkTerminalPay = new System.Windows.Forms.CheckBox();
            tabCredMethod = new System.Windows.Forms.TabControl();
            TabPage1 = new System.Windows.Forms.TabPage();
            rdPKeyed = new System.Windows.Forms.RadioButton();
            rdPswiped = new System.Windows.Forms.RadioButton();
            TabPage2 = new System.Windows.Forms.TabPage();
            rdSKeyed = new System.Windows.Forms.RadioButton();
            rdSSwiped = new System.Windows.Forms.RadioButton();
            label2 = new System.Windows.Forms.Label();
            txtinput = new System.Windows.Forms.TextBox();
            numKey2 = new NumKey();
            GBconfirm = new System.Windows.Forms.GroupBox();
            chkReceipt = new System.Windows.Forms.CheckBox();
            txtchange = new System.Windows.Forms.TextBox();
            lbchange = new System.Windows.Forms.Label();
            bnconfirm = new System.Windows.Forms.Button();
            Button22 = new System.Windows.Forms.Button();
            paNFCMethod = new System.Windows.Forms.Panel();
            rdDebit = new System.Windows.Forms.RadioButton();
            rdCredit = new System.Windows.Forms.RadioButton();
            palQuickCashier = new System.Windows.Forms.Panel();
            btQcHide = new System.Windows.Forms.Button();
            rdPrev = new System.Windows.Forms.RadioButton();
            rdKeyed = new System.Windows.Forms.RadioButton();
            rdswiped = new System.Windows.Forms.RadioButton();
            radioButton1 = new System.Windows.Forms.RadioButton();
            radioButton2 = new System.Windows.Forms.RadioButton();
            radioButton3 = new System.Windows.Forms.RadioButton();
            lbMini = new System.Windows.Forms.Label();
            AutoPhone = new System.Windows.Forms.Timer(components);
            TimerHidepal = new System.Windows.Forms.Timer(components);
            lbWaiter = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            palExtMenu = new System.Windows.Forms.Panel();
            btspecial = new System.Windows.Forms.Button();
            btodtype6 = new System.Windows.Forms.Button();
            btodtype5 = new System.Windows.Forms.Button();
            btodtype4 = new System.Windows.Forms.Button();
            btodtype3 = new System.Windows.Forms.Button();
            btodtype2 = new System.Windows.Forms.Button();
            btodtype1 = new System.Windows.Forms.Button();
            btodtype0 = new System.Windows.Forms.Button();
            btSplitOrder = new System.Windows.Forms.Button();
            btCashPayOut = new System.Windows.Forms.Button();
            btSaveOrder = new System.Windows.Forms.Button();
            label5 = new System.Windows.Forms.Label();
            btExthide = new System.Windows.Forms.Button();
            timerHideExtMenu = new System.Windows.Forms.Timer(components);
            pictCustomer = new System.Windows.Forms.PictureBox();
            PnListbk = new System.Windows.Forms.Panel();
            timertable = new System.Windows.Forms.Timer(components);
            AutoClose = new System.Windows.Forms.Timer(components);
            palSpFee = new System.Windows.Forms.Panel();
            gbSpFee = new System.Windows.Forms.GroupBox();
            numKey1 = new NorraRo.PosControl.NumKey();
            btSpFeeHide = new System.Windows.Forms.Button();
            AutoCreditSwpie = new System.Windows.Forms.Timer(components);
            palSpecialList = new System.Windows.Forms.Panel();
            btsplistnx = new System.Windows.Forms.Button();
            btsplistpv = new System.Windows.Forms.Button();
            spListDishName = new System.Windows.Forms.Label();
            spListHide = new System.Windows.Forms.Button();
            SpecialList = new System.Windows.Forms.GroupBox();
            txtPayInput = new System.Windows.Forms.TextBox();
            timerCata = new System.Windows.Forms.Timer(components);
            palChange = new System.Windows.Forms.Panel();
            txtMessage = new System.Windows.Forms.TextBox();
            btChangeOK = new System.Windows.Forms.Button();
            timerChange = new System.Windows.Forms.Timer(components);
            AutoCashPay = new System.Windows.Forms.Timer(components);
            timer200 = new System.Windows.Forms.Timer(components);
            palPopupSpEdit = new System.Windows.Forms.Panel();
            panel_map = new System.Windows.Forms.Panel();
            btmap_hide = new System.Windows.Forms.Button();
            pict_QRCode = new System.Windows.Forms.PictureBox();
            keyboard1 = new Keyboardmini();
            numKeyMin1 = new NorraRo.PosControl.NumKeyMin();
            palQuickSp2 = new System.Windows.Forms.Panel();
            palSection.SuspendLayout();
            palCata.SuspendLayout();
            palPrice.SuspendLayout();
            plSpecialEdit.SuspendLayout();
            palListEd.SuspendLayout();
            gbQSpTxt.SuspendLayout();
            palQcash.SuspendLayout();
            gbOrderType.SuspendLayout();
            panel1.SuspendLayout();
            palShow.SuspendLayout();
            palMenu.SuspendLayout();
            palQinput.SuspendLayout();
            palOp.SuspendLayout();
            palSaleOp.SuspendLayout();
            palSystem.SuspendLayout();
            palSubSplitTag.SuspendLayout();
            palPay.SuspendLayout();
            ExtPaygB.SuspendLayout();
            groupBox1.SuspendLayout();
            palPayConf.SuspendLayout();
            palCash2.SuspendLayout();
            palCash.SuspendLayout();
            palCredMethod.SuspendLayout();
            tabCredMethod.SuspendLayout();
            TabPage1.SuspendLayout();
            TabPage2.SuspendLayout();
            GBconfirm.SuspendLayout();
            paNFCMethod.SuspendLayout();
            palQuickCashier.SuspendLayout();
            palExtMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictCustomer)).BeginInit();
            palSpFee.SuspendLayout();
            palSpecialList.SuspendLayout();
            palChange.SuspendLayout();
            panel_map.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pict_QRCode)).BeginInit();
            SuspendLayout();
            //
            // btExit
            //
            btExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            btExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.0f, System.Drawing.FontStyle.Bold);
            btExit.Location = new System.Drawing.Point(625, 0);
            btExit.Name = "btExit";
            btExit.Size = new System.Drawing.Size(100, 55);
            btExit.TabIndex = 8;
            btExit.Text = "Exit";
            btExit.UseVisualStyleBackColor = false;
            btExit.Click += new System.EventHandler(btExit_Click);
            //
            // palSection
            //
            palSection.Controls.Add(Section11);
            palSection.Controls.Add(Section10);
            palSection.Controls.Add(Section9);
            palSection.Controls.Add(Section8);
            palSection.Controls.Add(Section7);
            palSection.Controls.Add(Section6);
            palSection.Controls.Add(Section5);
            palSection.Controls.Add(Section4);
            palSection.Controls.Add(Section3);
            palSection.Controls.Add(Section2);
            palSection.Controls.Add(Section1);
            palSection.Controls.Add(Section0);
            palSection.Location = new System.Drawing.Point(438, 12);
            palSection.Name = "palSection";
            palSection.Size = new System.Drawing.Size(212, 349);
            palSection.TabIndex = 9;
            //
            // Section11
            //
            Section11.Appearance = System.Windows.Forms.Appearance.Button;
            Section11.BackColor = System.Drawing.Color.DarkMagenta;
            Section11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section11.Location = new System.Drawing.Point(109, 282);
            Section11.Name = "Section11";
            Section11.Size = new System.Drawing.Size(100, 50);
            Section11.TabIndex = 14;
            Section11.Tag = "12";
            Section11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section11.UseVisualStyleBackColor = false;
            //
            // Section10
            //
            Section10.Appearance = System.Windows.Forms.Appearance.Button;
            Section10.BackColor = System.Drawing.Color.DarkMagenta;
            Section10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section10.Location = new System.Drawing.Point(3, 282);
            Section10.Name = "Section10";
            Section10.Size = new System.Drawing.Size(100, 50);
            Section10.TabIndex = 13;
            Section10.Tag = "11";
            Section10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section10.UseVisualStyleBackColor = false;
            //
            // Section9
            //
            Section9.Appearance = System.Windows.Forms.Appearance.Button;
            Section9.BackColor = System.Drawing.Color.DarkMagenta;
            Section9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section9.Location = new System.Drawing.Point(109, 224);
            Section9.Name = "Section9";
            Section9.Size = new System.Drawing.Size(100, 50);
            Section9.TabIndex = 12;
            Section9.Tag = "10";
            Section9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section9.UseVisualStyleBackColor = false;
            //
            // Section8
            //
            Section8.Appearance = System.Windows.Forms.Appearance.Button;
            Section8.BackColor = System.Drawing.Color.DarkMagenta;
            Section8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section8.Location = new System.Drawing.Point(3, 224);
            Section8.Name = "Section8";
            Section8.Size = new System.Drawing.Size(100, 50);
            Section8.TabIndex = 11;
            Section8.Tag = "9";
            Section8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section8.UseVisualStyleBackColor = false;
            //
            // Section7
            //
            Section7.Appearance = System.Windows.Forms.Appearance.Button;
            Section7.BackColor = System.Drawing.Color.DarkMagenta;
            Section7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section7.Location = new System.Drawing.Point(109, 171);
            Section7.Name = "Section7";
            Section7.Size = new System.Drawing.Size(100, 50);
            Section7.TabIndex = 10;
            Section7.Tag = "8";
            Section7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section7.UseVisualStyleBackColor = false;
            //
            // Section6
            //
            Section6.Appearance = System.Windows.Forms.Appearance.Button;
            Section6.BackColor = System.Drawing.Color.DarkMagenta;
            Section6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section6.Location = new System.Drawing.Point(3, 171);
            Section6.Name = "Section6";
            Section6.Size = new System.Drawing.Size(100, 50);
            Section6.TabIndex = 9;
            Section6.Tag = "7";
            Section6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section6.UseVisualStyleBackColor = false;
            //
            // Section5
            //
            Section5.Appearance = System.Windows.Forms.Appearance.Button;
            Section5.BackColor = System.Drawing.Color.DarkMagenta;
            Section5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section5.Location = new System.Drawing.Point(109, 115);
            Section5.Name = "Section5";
            Section5.Size = new System.Drawing.Size(100, 50);
            Section5.TabIndex = 8;
            Section5.Tag = "6";
            Section5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section5.UseVisualStyleBackColor = false;
            //
            // Section4
            //
            Section4.Appearance = System.Windows.Forms.Appearance.Button;
            Section4.BackColor = System.Drawing.Color.DarkMagenta;
            Section4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section4.Location = new System.Drawing.Point(3, 115);
            Section4.Name = "Section4";
            Section4.Size = new System.Drawing.Size(100, 50);
            Section4.TabIndex = 7;
            Section4.Tag = "5";
            Section4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section4.UseVisualStyleBackColor = false;
            //
            // Section3
            //
            Section3.Appearance = System.Windows.Forms.Appearance.Button;
            Section3.BackColor = System.Drawing.Color.DarkMagenta;
            Section3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section3.Location = new System.Drawing.Point(109, 59);
            Section3.Name = "Section3";
            Section3.Size = new System.Drawing.Size(100, 50);
            Section3.TabIndex = 6;
            Section3.Tag = "4";
            Section3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section3.UseVisualStyleBackColor = false;
            //
            // Section2
            //
            Section2.Appearance = System.Windows.Forms.Appearance.Button;
            Section2.BackColor = System.Drawing.Color.DarkMagenta;
            Section2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section2.Location = new System.Drawing.Point(3, 59);
            Section2.Name = "Section2";
            Section2.Size = new System.Drawing.Size(100, 50);
            Section2.TabIndex = 5;
            Section2.Tag = "3";
            Section2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section2.UseVisualStyleBackColor = false;
            //
            // Section1
            //
            Section1.Appearance = System.Windows.Forms.Appearance.Button;
            Section1.BackColor = System.Drawing.Color.DarkMagenta;
            Section1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section1.Location = new System.Drawing.Point(109, 3);
            Section1.Name = "Section1";
            Section1.Size = new System.Drawing.Size(100, 50);
            Section1.TabIndex = 4;
            Section1.Tag = "2";
            Section1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section1.UseVisualStyleBackColor = false;
            //
            // Section0
            //
            Section0.Appearance = System.Windows.Forms.Appearance.Button;
            Section0.BackColor = System.Drawing.Color.DarkMagenta;
            Section0.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Section0.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Section0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Section0.Location = new System.Drawing.Point(3, 3);
            Section0.Name = "Section0";
            Section0.Size = new System.Drawing.Size(100, 50);
            Section0.TabIndex = 3;
            Section0.Tag = "1";
            Section0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Section0.UseVisualStyleBackColor = false;
            //
            // bnnemenu
            //
            bnnemenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            bnnemenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
            bnnemenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnnemenu.Location = new System.Drawing.Point(524, 595);
            bnnemenu.Name = "bnnemenu";
            bnnemenu.Size = new System.Drawing.Size(112, 57);
            bnnemenu.TabIndex = 5;
            bnnemenu.Text = "=>";
            bnnemenu.UseVisualStyleBackColor = false;
            bnnemenu.Visible = false;
            bnnemenu.Click += new System.EventHandler(bnnemenu_Click);
            //
            // bnpvmenu
            //
            bnpvmenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            bnpvmenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
            bnpvmenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnpvmenu.Location = new System.Drawing.Point(406, 595);
            bnpvmenu.Name = "bnpvmenu";
            bnpvmenu.Size = new System.Drawing.Size(112, 57);
            bnpvmenu.TabIndex = 4;
            bnpvmenu.Text = "<=";
            bnpvmenu.UseVisualStyleBackColor = false;
            bnpvmenu.Visible = false;
            bnpvmenu.Click += new System.EventHandler(bnpvmenu_Click);
            //
            // plSubMenu
            //
            plSubMenu.BackColor = System.Drawing.Color.Aquamarine;
            plSubMenu.ForeColor = System.Drawing.SystemColors.ControlText;
            plSubMenu.Location = new System.Drawing.Point(15, 593);
            plSubMenu.Name = "plSubMenu";
            plSubMenu.Size = new System.Drawing.Size(112, 52);
            plSubMenu.TabIndex = 119;
            plSubMenu.Visible = false;
            //
            // palCata
            //
            palCata.Controls.Add(Ca33);
            palCata.Controls.Add(Ca32);
            palCata.Controls.Add(Ca31);
            palCata.Controls.Add(Ca30);
            palCata.Controls.Add(Ca29);
            palCata.Controls.Add(Ca28);
            palCata.Controls.Add(Ca27);
            palCata.Controls.Add(Ca26);
            palCata.Controls.Add(Ca25);
            palCata.Controls.Add(Ca24);
            palCata.Controls.Add(Ca23);
            palCata.Controls.Add(Ca22);
            palCata.Controls.Add(Ca21);
            palCata.Controls.Add(Ca20);
            palCata.Controls.Add(Ca19);
            palCata.Controls.Add(Ca18);
            palCata.Controls.Add(Ca17);
            palCata.Controls.Add(Ca16);
            palCata.Controls.Add(Ca15);
            palCata.Controls.Add(Ca14);
            palCata.Controls.Add(Ca13);
            palCata.Controls.Add(Ca12);
            palCata.Controls.Add(Ca11);
            palCata.Controls.Add(Ca10);
            palCata.Controls.Add(Ca9);
            palCata.Controls.Add(Ca8);
            palCata.Controls.Add(Ca7);
            palCata.Controls.Add(Ca6);
            palCata.Controls.Add(Ca5);
            palCata.Controls.Add(Ca4);
            palCata.Controls.Add(Ca3);
            palCata.Controls.Add(Ca2);
            palCata.Controls.Add(Ca1);
            palCata.Controls.Add(Ca0);
            palCata.Location = new System.Drawing.Point(571, 7);
            palCata.Name = "palCata";
            palCata.Size = new System.Drawing.Size(228, 505);
            palCata.TabIndex = 11;
            //
            // Ca33
            //
            Ca33.Appearance = System.Windows.Forms.Appearance.Button;
            Ca33.BackColor = System.Drawing.Color.Khaki;
            Ca33.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca33.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca33.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca33.Location = new System.Drawing.Point(118, 444);
            Ca33.Name = "Ca33";
            Ca33.Size = new System.Drawing.Size(100, 50);
            Ca33.TabIndex = 38;
            Ca33.Tag = "2";
            Ca33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca33.UseVisualStyleBackColor = false;
            //
            // Ca32
            //
            Ca32.Appearance = System.Windows.Forms.Appearance.Button;
            Ca32.BackColor = System.Drawing.Color.Khaki;
            Ca32.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca32.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca32.Location = new System.Drawing.Point(12, 444);
            Ca32.Name = "Ca32";
            Ca32.Size = new System.Drawing.Size(100, 50);
            Ca32.TabIndex = 37;
            Ca32.Tag = "1";
            Ca32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca32.UseVisualStyleBackColor = false;
            //
            // Ca31
            //
            Ca31.Appearance = System.Windows.Forms.Appearance.Button;
            Ca31.BackColor = System.Drawing.Color.Khaki;
            Ca31.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca31.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca31.Location = new System.Drawing.Point(118, 401);
            Ca31.Name = "Ca31";
            Ca31.Size = new System.Drawing.Size(100, 50);
            Ca31.TabIndex = 36;
            Ca31.Tag = "2";
            Ca31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca31.UseVisualStyleBackColor = false;
            //
            // Ca30
            //
            Ca30.Appearance = System.Windows.Forms.Appearance.Button;
            Ca30.BackColor = System.Drawing.Color.Khaki;
            Ca30.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca30.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca30.Location = new System.Drawing.Point(12, 401);
            Ca30.Name = "Ca30";
            Ca30.Size = new System.Drawing.Size(100, 50);
            Ca30.TabIndex = 35;
            Ca30.Tag = "1";
            Ca30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca30.UseVisualStyleBackColor = false;
            //
            // Ca29
            //
            Ca29.Appearance = System.Windows.Forms.Appearance.Button;
            Ca29.BackColor = System.Drawing.Color.Khaki;
            Ca29.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca29.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca29.Location = new System.Drawing.Point(118, 378);
            Ca29.Name = "Ca29";
            Ca29.Size = new System.Drawing.Size(100, 50);
            Ca29.TabIndex = 34;
            Ca29.Tag = "2";
            Ca29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca29.UseVisualStyleBackColor = false;
            //
            // Ca28
            //
            Ca28.Appearance = System.Windows.Forms.Appearance.Button;
            Ca28.BackColor = System.Drawing.Color.Khaki;
            Ca28.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca28.Location = new System.Drawing.Point(12, 378);
            Ca28.Name = "Ca28";
            Ca28.Size = new System.Drawing.Size(100, 50);
            Ca28.TabIndex = 33;
            Ca28.Tag = "1";
            Ca28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca28.UseVisualStyleBackColor = false;
            //
            // Ca27
            //
            Ca27.Appearance = System.Windows.Forms.Appearance.Button;
            Ca27.BackColor = System.Drawing.Color.Khaki;
            Ca27.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca27.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca27.Location = new System.Drawing.Point(118, 351);
            Ca27.Name = "Ca27";
            Ca27.Size = new System.Drawing.Size(100, 50);
            Ca27.TabIndex = 32;
            Ca27.Tag = "2";
            Ca27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca27.UseVisualStyleBackColor = false;
            //
            // Ca26
            //
            Ca26.Appearance = System.Windows.Forms.Appearance.Button;
            Ca26.BackColor = System.Drawing.Color.Khaki;
            Ca26.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca26.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca26.Location = new System.Drawing.Point(12, 351);
            Ca26.Name = "Ca26";
            Ca26.Size = new System.Drawing.Size(100, 50);
            Ca26.TabIndex = 31;
            Ca26.Tag = "1";
            Ca26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca26.UseVisualStyleBackColor = false;
            //
            // Ca25
            //
            Ca25.Appearance = System.Windows.Forms.Appearance.Button;
            Ca25.BackColor = System.Drawing.Color.Khaki;
            Ca25.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca25.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca25.Location = new System.Drawing.Point(118, 323);
            Ca25.Name = "Ca25";
            Ca25.Size = new System.Drawing.Size(100, 50);
            Ca25.TabIndex = 30;
            Ca25.Tag = "2";
            Ca25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca25.UseVisualStyleBackColor = false;
            //
            // Ca24
            //
            Ca24.Appearance = System.Windows.Forms.Appearance.Button;
            Ca24.BackColor = System.Drawing.Color.Khaki;
            Ca24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca24.Location = new System.Drawing.Point(12, 323);
            Ca24.Name = "Ca24";
            Ca24.Size = new System.Drawing.Size(100, 50);
            Ca24.TabIndex = 29;
            Ca24.Tag = "1";
            Ca24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca24.UseVisualStyleBackColor = false;
            //
            // Ca23
            //
            Ca23.Appearance = System.Windows.Forms.Appearance.Button;
            Ca23.BackColor = System.Drawing.Color.Khaki;
            Ca23.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca23.Location = new System.Drawing.Point(118, 298);
            Ca23.Name = "Ca23";
            Ca23.Size = new System.Drawing.Size(100, 50);
            Ca23.TabIndex = 28;
            Ca23.Tag = "2";
            Ca23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca23.UseVisualStyleBackColor = false;
            //
            // Ca22
            //
            Ca22.Appearance = System.Windows.Forms.Appearance.Button;
            Ca22.BackColor = System.Drawing.Color.Khaki;
            Ca22.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca22.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca22.Location = new System.Drawing.Point(12, 298);
            Ca22.Name = "Ca22";
            Ca22.Size = new System.Drawing.Size(100, 50);
            Ca22.TabIndex = 27;
            Ca22.Tag = "1";
            Ca22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca22.UseVisualStyleBackColor = false;
            //
            // Ca21
            //
            Ca21.Appearance = System.Windows.Forms.Appearance.Button;
            Ca21.BackColor = System.Drawing.Color.Khaki;
            Ca21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca21.Location = new System.Drawing.Point(118, 266);
            Ca21.Name = "Ca21";
            Ca21.Size = new System.Drawing.Size(100, 50);
            Ca21.TabIndex = 26;
            Ca21.Tag = "2";
            Ca21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca21.UseVisualStyleBackColor = false;
            //
            // Ca20
            //
            Ca20.Appearance = System.Windows.Forms.Appearance.Button;
            Ca20.BackColor = System.Drawing.Color.Khaki;
            Ca20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca20.Location = new System.Drawing.Point(12, 266);
            Ca20.Name = "Ca20";
            Ca20.Size = new System.Drawing.Size(100, 50);
            Ca20.TabIndex = 25;
            Ca20.Tag = "1";
            Ca20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca20.UseVisualStyleBackColor = false;
            //
            // Ca19
            //
            Ca19.Appearance = System.Windows.Forms.Appearance.Button;
            Ca19.BackColor = System.Drawing.Color.Khaki;
            Ca19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca19.Location = new System.Drawing.Point(118, 241);
            Ca19.Name = "Ca19";
            Ca19.Size = new System.Drawing.Size(100, 50);
            Ca19.TabIndex = 24;
            Ca19.Tag = "2";
            Ca19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca19.UseVisualStyleBackColor = false;
            //
            // Ca18
            //
            Ca18.Appearance = System.Windows.Forms.Appearance.Button;
            Ca18.BackColor = System.Drawing.Color.Khaki;
            Ca18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca18.Location = new System.Drawing.Point(12, 241);
            Ca18.Name = "Ca18";
            Ca18.Size = new System.Drawing.Size(100, 50);
            Ca18.TabIndex = 23;
            Ca18.Tag = "1";
            Ca18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca18.UseVisualStyleBackColor = false;
            //
            // Ca17
            //
            Ca17.Appearance = System.Windows.Forms.Appearance.Button;
            Ca17.BackColor = System.Drawing.Color.Khaki;
            Ca17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca17.Location = new System.Drawing.Point(118, 219);
            Ca17.Name = "Ca17";
            Ca17.Size = new System.Drawing.Size(100, 50);
            Ca17.TabIndex = 22;
            Ca17.Tag = "2";
            Ca17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca17.UseVisualStyleBackColor = false;
            //
            // Ca16
            //
            Ca16.Appearance = System.Windows.Forms.Appearance.Button;
            Ca16.BackColor = System.Drawing.Color.Khaki;
            Ca16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca16.Location = new System.Drawing.Point(12, 219);
            Ca16.Name = "Ca16";
            Ca16.Size = new System.Drawing.Size(100, 50);
            Ca16.TabIndex = 21;
            Ca16.Tag = "1";
            Ca16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca16.UseVisualStyleBackColor = false;
            //
            // Ca15
            //
            Ca15.Appearance = System.Windows.Forms.Appearance.Button;
            Ca15.BackColor = System.Drawing.Color.Khaki;
            Ca15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca15.Location = new System.Drawing.Point(118, 195);
            Ca15.Name = "Ca15";
            Ca15.Size = new System.Drawing.Size(100, 50);
            Ca15.TabIndex = 20;
            Ca15.Tag = "2";
            Ca15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca15.UseVisualStyleBackColor = false;
            //
            // Ca14
            //
            Ca14.Appearance = System.Windows.Forms.Appearance.Button;
            Ca14.BackColor = System.Drawing.Color.Khaki;
            Ca14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca14.Location = new System.Drawing.Point(12, 195);
            Ca14.Name = "Ca14";
            Ca14.Size = new System.Drawing.Size(100, 50);
            Ca14.TabIndex = 19;
            Ca14.Tag = "1";
            Ca14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca14.UseVisualStyleBackColor = false;
            //
            // Ca13
            //
            Ca13.Appearance = System.Windows.Forms.Appearance.Button;
            Ca13.BackColor = System.Drawing.Color.Khaki;
            Ca13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca13.Location = new System.Drawing.Point(118, 167);
            Ca13.Name = "Ca13";
            Ca13.Size = new System.Drawing.Size(100, 50);
            Ca13.TabIndex = 18;
            Ca13.Tag = "2";
            Ca13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca13.UseVisualStyleBackColor = false;
            //
            // Ca12
            //
            Ca12.Appearance = System.Windows.Forms.Appearance.Button;
            Ca12.BackColor = System.Drawing.Color.Khaki;
            Ca12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca12.Location = new System.Drawing.Point(12, 167);
            Ca12.Name = "Ca12";
            Ca12.Size = new System.Drawing.Size(100, 50);
            Ca12.TabIndex = 17;
            Ca12.Tag = "1";
            Ca12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca12.UseVisualStyleBackColor = false;
            //
            // Ca11
            //
            Ca11.Appearance = System.Windows.Forms.Appearance.Button;
            Ca11.BackColor = System.Drawing.Color.Khaki;
            Ca11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca11.Location = new System.Drawing.Point(118, 139);
            Ca11.Name = "Ca11";
            Ca11.Size = new System.Drawing.Size(100, 50);
            Ca11.TabIndex = 16;
            Ca11.Tag = "2";
            Ca11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca11.UseVisualStyleBackColor = false;
            //
            // Ca10
            //
            Ca10.Appearance = System.Windows.Forms.Appearance.Button;
            Ca10.BackColor = System.Drawing.Color.Khaki;
            Ca10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca10.Location = new System.Drawing.Point(12, 139);
            Ca10.Name = "Ca10";
            Ca10.Size = new System.Drawing.Size(100, 50);
            Ca10.TabIndex = 15;
            Ca10.Tag = "1";
            Ca10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca10.UseVisualStyleBackColor = false;
            //
            // Ca9
            //
            Ca9.Appearance = System.Windows.Forms.Appearance.Button;
            Ca9.BackColor = System.Drawing.Color.Khaki;
            Ca9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca9.Location = new System.Drawing.Point(118, 114);
            Ca9.Name = "Ca9";
            Ca9.Size = new System.Drawing.Size(100, 50);
            Ca9.TabIndex = 14;
            Ca9.Tag = "2";
            Ca9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca9.UseVisualStyleBackColor = false;
            //
            // Ca8
            //
            Ca8.Appearance = System.Windows.Forms.Appearance.Button;
            Ca8.BackColor = System.Drawing.Color.Khaki;
            Ca8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca8.Location = new System.Drawing.Point(12, 114);
            Ca8.Name = "Ca8";
            Ca8.Size = new System.Drawing.Size(100, 50);
            Ca8.TabIndex = 13;
            Ca8.Tag = "1";
            Ca8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca8.UseVisualStyleBackColor = false;
            //
            // Ca7
            //
            Ca7.Appearance = System.Windows.Forms.Appearance.Button;
            Ca7.BackColor = System.Drawing.Color.Khaki;
            Ca7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca7.Location = new System.Drawing.Point(118, 90);
            Ca7.Name = "Ca7";
            Ca7.Size = new System.Drawing.Size(100, 50);
            Ca7.TabIndex = 12;
            Ca7.Tag = "2";
            Ca7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca7.UseVisualStyleBackColor = false;
            //
            // Ca6
            //
            Ca6.Appearance = System.Windows.Forms.Appearance.Button;
            Ca6.BackColor = System.Drawing.Color.Khaki;
            Ca6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca6.Location = new System.Drawing.Point(12, 90);
            Ca6.Name = "Ca6";
            Ca6.Size = new System.Drawing.Size(100, 50);
            Ca6.TabIndex = 11;
            Ca6.Tag = "1";
            Ca6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca6.UseVisualStyleBackColor = false;
            //
            // Ca5
            //
            Ca5.Appearance = System.Windows.Forms.Appearance.Button;
            Ca5.BackColor = System.Drawing.Color.Khaki;
            Ca5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca5.Location = new System.Drawing.Point(118, 63);
            Ca5.Name = "Ca5";
            Ca5.Size = new System.Drawing.Size(100, 50);
            Ca5.TabIndex = 10;
            Ca5.Tag = "2";
            Ca5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca5.UseVisualStyleBackColor = false;
            //
            // Ca4
            //
            Ca4.Appearance = System.Windows.Forms.Appearance.Button;
            Ca4.BackColor = System.Drawing.Color.Khaki;
            Ca4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca4.Location = new System.Drawing.Point(12, 63);
            Ca4.Name = "Ca4";
            Ca4.Size = new System.Drawing.Size(100, 50);
            Ca4.TabIndex = 9;
            Ca4.Tag = "1";
            Ca4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca4.UseVisualStyleBackColor = false;
            //
            // Ca3
            //
            Ca3.Appearance = System.Windows.Forms.Appearance.Button;
            Ca3.BackColor = System.Drawing.Color.Khaki;
            Ca3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca3.Location = new System.Drawing.Point(118, 37);
            Ca3.Name = "Ca3";
            Ca3.Size = new System.Drawing.Size(100, 50);
            Ca3.TabIndex = 8;
            Ca3.Tag = "2";
            Ca3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca3.UseVisualStyleBackColor = false;
            //
            // Ca2
            //
            Ca2.Appearance = System.Windows.Forms.Appearance.Button;
            Ca2.BackColor = System.Drawing.Color.Khaki;
            Ca2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca2.Location = new System.Drawing.Point(12, 37);
            Ca2.Name = "Ca2";
            Ca2.Size = new System.Drawing.Size(100, 50);
            Ca2.TabIndex = 7;
            Ca2.Tag = "1";
            Ca2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca2.UseVisualStyleBackColor = false;
            //
            // Ca1
            //
            Ca1.Appearance = System.Windows.Forms.Appearance.Button;
            Ca1.BackColor = System.Drawing.Color.Khaki;
            Ca1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca1.Location = new System.Drawing.Point(118, 10);
            Ca1.Name = "Ca1";
            Ca1.Size = new System.Drawing.Size(100, 50);
            Ca1.TabIndex = 6;
            Ca1.Tag = "2";
            Ca1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca1.UseVisualStyleBackColor = false;
            //
            // Ca0
            //
            Ca0.Appearance = System.Windows.Forms.Appearance.Button;
            Ca0.BackColor = System.Drawing.Color.Khaki;
            Ca0.FlatStyle = System.Windows.Forms.FlatStyle.System;
            Ca0.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
            Ca0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Ca0.Location = new System.Drawing.Point(12, 10);
            Ca0.Name = "Ca0";
            Ca0.Size = new System.Drawing.Size(100, 50);
            Ca0.TabIndex = 5;
            Ca0.Tag = "1";
            Ca0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Ca0.UseVisualStyleBackColor = false;
            //
            // bnpvcat
            //
            bnpvcat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            bnpvcat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
            bnpvcat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnpvcat.Location = new System.Drawing.Point(438, 532);
            bnpvcat.Name = "bnpvcat";
            bnpvcat.Size = new System.Drawing.Size(112, 57);
            bnpvcat.TabIndex = 0;
            bnpvcat.Text = "<=";
            bnpvcat.UseVisualStyleBackColor = false;
            bnpvcat.Visible = false;
            bnpvcat.Click += new System.EventHandler(bnpvcat_Click);
            //
            // bnnecat
            //
            bnnecat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
InitializeComponentPart2();
InitializeComponentPart3();
InitializeComponentPart4();
InitializeComponentPart5();
        }
    }
}
