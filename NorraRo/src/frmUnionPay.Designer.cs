namespace NorraRo
{
    partial class frmUnionPay
    {
        private void InitializeComponent()
        {
            this.palList = new System.Windows.Forms.Panel();
            this.lbUnionPay = new System.Windows.Forms.ListBox();
            this.lbOrderInfo = new System.Windows.Forms.Label();
            this.btNextPage = new System.Windows.Forms.Button();
            this.btPrevPage = new System.Windows.Forms.Button();
            this.lbOrderInfo2 = new System.Windows.Forms.Label();
            this.bnNextPage = new System.Windows.Forms.Button();
            this.PalOrderList2 = new System.Windows.Forms.GroupBox();
            this.btnPrevPage = new System.Windows.Forms.Button();
            this.PalOrderList = new System.Windows.Forms.GroupBox();
            this.btClose = new System.Windows.Forms.Button();
            this.bnNS = new System.Windows.Forms.Button();
            this.btUnionPay = new System.Windows.Forms.Button();
            this.lbUAmount = new System.Windows.Forms.Label();
            this.palPay = new System.Windows.Forms.Panel();
            this.ExtPaygB = new System.Windows.Forms.GroupBox();
            this.rdCart = new System.Windows.Forms.RadioButton();
            this.rdbedit = new System.Windows.Forms.RadioButton();
            this.rdCompl = new System.Windows.Forms.RadioButton();
            this.rdClub = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdHouse = new System.Windows.Forms.RadioButton();
            this.rdCheck = new System.Windows.Forms.RadioButton();
            this.rdGift = new System.Windows.Forms.RadioButton();
            this.rdCash = new System.Windows.Forms.RadioButton();
            this.rdvisa = new System.Windows.Forms.RadioButton();
            this.rdDis = new System.Windows.Forms.RadioButton();
            this.rdMaster = new System.Windows.Forms.RadioButton();
            this.rdAm = new System.Windows.Forms.RadioButton();
            this.palPayConf = new System.Windows.Forms.Panel();
            this.btnTip = new System.Windows.Forms.Button();
            this.bnDiscount = new System.Windows.Forms.Button();
            this.bnPrtCheck = new System.Windows.Forms.Button();
            this.chkCoupon = new System.Windows.Forms.CheckBox();
            this.chktaxable = new System.Windows.Forms.CheckBox();
            this.btNoTax = new System.Windows.Forms.Button();
            this.chOtherCharge = new System.Windows.Forms.CheckBox();
            this.palCash = new System.Windows.Forms.Panel();
            this.btC120 = new System.Windows.Forms.Button();
            this.btC110 = new System.Windows.Forms.Button();
            this.btC100 = new System.Windows.Forms.Button();
            this.btC90 = new System.Windows.Forms.Button();
            this.btC80 = new System.Windows.Forms.Button();
            this.btC70 = new System.Windows.Forms.Button();
            this.btC60 = new System.Windows.Forms.Button();
            this.btC50 = new System.Windows.Forms.Button();
            this.btC40 = new System.Windows.Forms.Button();
            this.btC30 = new System.Windows.Forms.Button();
            this.btC20 = new System.Windows.Forms.Button();
            this.btC10 = new System.Windows.Forms.Button();
            this.vipno = new System.Windows.Forms.Label();
            this.bnUseVIPCard = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUnPaid = new System.Windows.Forms.TextBox();
            this.palCredMethod = new System.Windows.Forms.Panel();
            this.rdSPrev = new System.Windows.Forms.RadioButton();
            this.rdPPrev = new System.Windows.Forms.RadioButton();
            this.chkTerminalPay = new System.Windows.Forms.CheckBox();
            this.tabCredMethod = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.rdPKeyed = new System.Windows.Forms.RadioButton();
            this.rdPswiped = new System.Windows.Forms.RadioButton();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.rdSKeyed = new System.Windows.Forms.RadioButton();
            this.rdSSwiped = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.txtinput = new System.Windows.Forms.TextBox();
            this.numKey2 = new NorraRo.PosControl.NumKey();
            this.GBconfirm = new System.Windows.Forms.GroupBox();
            this.chkReceipt = new System.Windows.Forms.CheckBox();
            this.txtchange = new System.Windows.Forms.TextBox();
            this.lbchange = new System.Windows.Forms.Label();
            this.bnconfirm = new System.Windows.Forms.Button();
            this.Button22 = new System.Windows.Forms.Button();
            this.txtPayInput = new System.Windows.Forms.TextBox();
            this.paNFCMethod = new System.Windows.Forms.Panel();
            this.rdDebit = new System.Windows.Forms.RadioButton();
            this.rdCredit = new System.Windows.Forms.RadioButton();
            this.palList.SuspendLayout();
            this.PalOrderList2.SuspendLayout();
            this.PalOrderList.SuspendLayout();
            this.palPay.SuspendLayout();
            this.ExtPaygB.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.palPayConf.SuspendLayout();
            this.palCash.SuspendLayout();
            this.palCredMethod.SuspendLayout();
            this.tabCredMethod.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.GBconfirm.SuspendLayout();
            this.paNFCMethod.SuspendLayout();
            this.SuspendLayout();
            //
            // palList
            //
            this.palList.Controls.Add(this.lbUnionPay);
            this.palList.Location = new System.Drawing.Point(12, 12);
            this.palList.Name = "palList";
            this.palList.Size = new System.Drawing.Size(309, 681);
            this.palList.TabIndex = 0;
            //
            // lbUnionPay
            //
            this.lbUnionPay.Font = new System.Drawing.Font("新宋体", 11.25F);
            this.lbUnionPay.FormattingEnabled = true;
            this.lbUnionPay.ItemHeight = 15;
            this.lbUnionPay.Location = new System.Drawing.Point(3, 7);
            this.lbUnionPay.Name = "lbUnionPay";
            this.lbUnionPay.Size = new System.Drawing.Size(303, 649);
            this.lbUnionPay.TabIndex = 0;
            //
            // lbOrderInfo
            //
            this.lbOrderInfo.BackColor = System.Drawing.SystemColors.Info;
            this.lbOrderInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbOrderInfo.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.lbOrderInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbOrderInfo.Location = new System.Drawing.Point(200, 127);
            this.lbOrderInfo.Name = "lbOrderInfo";
            this.lbOrderInfo.Size = new System.Drawing.Size(232, 88);
            this.lbOrderInfo.TabIndex = 2;
            this.lbOrderInfo.Text = "OrderInfo";
            this.lbOrderInfo.Visible = false;
            //
            // btNextPage
            //
            this.btNextPage.BackColor = System.Drawing.SystemColors.Control;
            this.btNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btNextPage.Enabled = false;
            this.btNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btNextPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btNextPage.Location = new System.Drawing.Point(906, 613);
            this.btNextPage.Name = "btNextPage";
            this.btNextPage.Size = new System.Drawing.Size(80, 80);
            this.btNextPage.TabIndex = 151;
            this.btNextPage.Text = "Next";
            this.btNextPage.UseVisualStyleBackColor = false;
            this.btNextPage.Click += new System.EventHandler(this.btNextPage_Click);
            //
            // btPrevPage
            //
            this.btPrevPage.BackColor = System.Drawing.SystemColors.Control;
            this.btPrevPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btPrevPage.Enabled = false;
            this.btPrevPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btPrevPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btPrevPage.Location = new System.Drawing.Point(906, 527);
            this.btPrevPage.Name = "btPrevPage";
            this.btPrevPage.Size = new System.Drawing.Size(80, 80);
            this.btPrevPage.TabIndex = 152;
            this.btPrevPage.Text = "Prev";
            this.btPrevPage.UseVisualStyleBackColor = false;
            this.btPrevPage.Click += new System.EventHandler(this.btPrevPage_Click);
            //
            // lbOrderInfo2
            //
            this.lbOrderInfo2.BackColor = System.Drawing.SystemColors.Info;
            this.lbOrderInfo2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbOrderInfo2.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.lbOrderInfo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbOrderInfo2.Location = new System.Drawing.Point(166, 50);
            this.lbOrderInfo2.Name = "lbOrderInfo2";
            this.lbOrderInfo2.Size = new System.Drawing.Size(232, 88);
            this.lbOrderInfo2.TabIndex = 3;
            this.lbOrderInfo2.Text = "OrderInfo";
            this.lbOrderInfo2.Visible = false;
            //
            // bnNextPage
            //
            this.bnNextPage.BackColor = System.Drawing.SystemColors.Control;
            this.bnNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnNextPage.Enabled = false;
            this.bnNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnNextPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNextPage.Location = new System.Drawing.Point(906, 191);
            this.bnNextPage.Name = "bnNextPage";
            this.bnNextPage.Size = new System.Drawing.Size(80, 80);
            this.bnNextPage.TabIndex = 148;
            this.bnNextPage.Text = "Next";
            this.bnNextPage.UseVisualStyleBackColor = false;
            this.bnNextPage.Click += new System.EventHandler(this.bnNextPage_Click);
            //
            // PalOrderList2
            //
            this.PalOrderList2.Controls.Add(this.lbOrderInfo2);
            this.PalOrderList2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.PalOrderList2.Location = new System.Drawing.Point(327, 468);
            this.PalOrderList2.Name = "PalOrderList2";
            this.PalOrderList2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PalOrderList2.Size = new System.Drawing.Size(573, 225);
            this.PalOrderList2.TabIndex = 150;
            this.PalOrderList2.TabStop = false;
            this.PalOrderList2.Text = "Order List ( Click to Remove Union Pay )";
            //
            // btnPrevPage
            //
            this.btnPrevPage.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrevPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevPage.Enabled = false;
            this.btnPrevPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnPrevPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnPrevPage.Location = new System.Drawing.Point(906, 105);
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size(80, 80);
            this.btnPrevPage.TabIndex = 149;
            this.btnPrevPage.Text = "Prev";
            this.btnPrevPage.UseVisualStyleBackColor = false;
            this.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
            //
            // PalOrderList
            //
            this.PalOrderList.Controls.Add(this.lbOrderInfo);
            this.PalOrderList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.PalOrderList.Location = new System.Drawing.Point(327, 12);
            this.PalOrderList.Name = "PalOrderList";
            this.PalOrderList.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PalOrderList.Size = new System.Drawing.Size(573, 415);
            this.PalOrderList.TabIndex = 147;
            this.PalOrderList.TabStop = false;
            this.PalOrderList.Text = "Order List ( Click to Union Pay )";
            //
            // btClose
            //
            this.btClose.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btClose.Location = new System.Drawing.Point(906, 317);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(80, 80);
            this.btClose.TabIndex = 146;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            //
            // bnNS
            //
            this.bnNS.BackColor = System.Drawing.Color.Salmon;
            this.bnNS.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnNS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNS.Location = new System.Drawing.Point(906, 19);
            this.bnNS.Name = "bnNS";
            this.bnNS.Size = new System.Drawing.Size(80, 80);
            this.bnNS.TabIndex = 157;
            this.bnNS.Text = "Order Type";
            this.bnNS.UseVisualStyleBackColor = false;
            this.bnNS.Click += new System.EventHandler(this.bnNS_Click);
            //
            // btUnionPay
            //
            this.btUnionPay.BackColor = System.Drawing.Color.Salmon;
            this.btUnionPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btUnionPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btUnionPay.Location = new System.Drawing.Point(906, 441);
            this.btUnionPay.Name = "btUnionPay";
            this.btUnionPay.Size = new System.Drawing.Size(80, 80);
            this.btUnionPay.TabIndex = 158;
            this.btUnionPay.Text = "Union Pay ";
            this.btUnionPay.UseVisualStyleBackColor = false;
            this.btUnionPay.Click += new System.EventHandler(this.btUnionPay_Click);
            //
            // lbUAmount
            //
            this.lbUAmount.AutoSize = true;
            this.lbUAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lbUAmount.Location = new System.Drawing.Point(563, 441);
            this.lbUAmount.Name = "lbUAmount";
            this.lbUAmount.Size = new System.Drawing.Size(209, 24);
            this.lbUAmount.TabIndex = 159;
            this.lbUAmount.Text = "Union Order Amount:";
            this.lbUAmount.Visible = false;
            //
            // palPay
            //
            this.palPay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.palPay.Controls.Add(this.ExtPaygB);
            this.palPay.Controls.Add(this.groupBox1);
            this.palPay.Controls.Add(this.palPayConf);
            this.palPay.Location = new System.Drawing.Point(327, 10);
            this.palPay.Name = "palPay";
            this.palPay.Size = new System.Drawing.Size(573, 683);
            this.palPay.TabIndex = 160;
            this.palPay.Visible = false;
            //
            // ExtPaygB
            //
            this.ExtPaygB.Controls.Add(this.rdCart);
            this.ExtPaygB.Controls.Add(this.rdbedit);
            this.ExtPaygB.Controls.Add(this.rdCompl);
            this.ExtPaygB.Controls.Add(this.rdClub);
            this.ExtPaygB.Location = new System.Drawing.Point(404, 3);
            this.ExtPaygB.Name = "ExtPaygB";
            this.ExtPaygB.Size = new System.Drawing.Size(150, 348);
            this.ExtPaygB.TabIndex = 171;
            this.ExtPaygB.TabStop = false;
            this.ExtPaygB.Visible = false;
            //
            // rdCart
            //
            this.rdCart.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdCart.BackColor = System.Drawing.Color.PaleGreen;
            this.rdCart.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdCart.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdCart.Location = new System.Drawing.Point(5, 263);
            this.rdCart.Name = "rdCart";
            this.rdCart.Size = new System.Drawing.Size(140, 80);
            this.rdCart.TabIndex = 113;
            this.rdCart.TabStop = true;
            this.rdCart.Text = "Carte Blanche";
            this.rdCart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdCart.UseVisualStyleBackColor = false;
            this.rdCart.Visible = false;
            this.rdCart.CheckedChanged += new System.EventHandler(this.rdCart_CheckedChanged);
            //
            // rdbedit
            //
            this.rdbedit.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbedit.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.rdbedit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdbedit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdbedit.Location = new System.Drawing.Point(6, 12);
            this.rdbedit.Name = "rdbedit";
            this.rdbedit.Size = new System.Drawing.Size(140, 80);
            this.rdbedit.TabIndex = 110;
            this.rdbedit.TabStop = true;
            this.rdbedit.Text = "ATM/Debit";
            this.rdbedit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdbedit.UseVisualStyleBackColor = false;
            this.rdbedit.Visible = false;
            this.rdbedit.CheckedChanged += new System.EventHandler(this.rdbedit_CheckedChanged);
            //
            // rdCompl
            //
            this.rdCompl.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdCompl.BackColor = System.Drawing.Color.YellowGreen;
            this.rdCompl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdCompl.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdCompl.Location = new System.Drawing.Point(6, 179);
            this.rdCompl.Name = "rdCompl";
            this.rdCompl.Size = new System.Drawing.Size(140, 80);
            this.rdCompl.TabIndex = 112;
            this.rdCompl.TabStop = true;
            this.rdCompl.Text = "Complimentary";
            this.rdCompl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdCompl.UseVisualStyleBackColor = false;
            this.rdCompl.Visible = false;
            this.rdCompl.CheckedChanged += new System.EventHandler(this.rdCompl_CheckedChanged);
            //
            // rdClub
            //
            this.rdClub.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdClub.BackColor = System.Drawing.Color.Gold;
            this.rdClub.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdClub.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdClub.Location = new System.Drawing.Point(6, 96);
            this.rdClub.Name = "rdClub";
            this.rdClub.Size = new System.Drawing.Size(140, 80);
            this.rdClub.TabIndex = 111;
            this.rdClub.TabStop = true;
            this.rdClub.Text = "Diners Club";
            this.rdClub.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdClub.UseVisualStyleBackColor = false;
            this.rdClub.Visible = false;
            this.rdClub.CheckedChanged += new System.EventHandler(this.rdClub_CheckedChanged);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.rdvisa);
            this.groupBox1.Controls.Add(this.rdMaster);
            this.groupBox1.Controls.Add(this.rdAm);
            this.groupBox1.Controls.Add(this.rdDis);
            this.groupBox1.Controls.Add(this.rdCash);
            this.groupBox1.Controls.Add(this.rdGift);
            this.groupBox1.Controls.Add(this.rdCheck);
            this.groupBox1.Controls.Add(this.rdHouse);
            this.groupBox1.Location = new System.Drawing.Point(4, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(567, 187);
            this.groupBox1.TabIndex = 70;
            this.groupBox1.TabStop = false;
            //
            // rdHouse
            //
            this.rdHouse.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdHouse.BackColor = System.Drawing.Color.DarkKhaki;
            this.rdHouse.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdHouse.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdHouse.Location = new System.Drawing.Point(425, 100);
            this.rdHouse.Name = "rdHouse";
            this.rdHouse.Size = new System.Drawing.Size(140, 80);
            this.rdHouse.TabIndex = 112;
            this.rdHouse.TabStop = true;
            this.rdHouse.Text = "House Acct";
            this.rdHouse.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdHouse.UseVisualStyleBackColor = false;
            this.rdHouse.Visible = false;
            this.rdHouse.CheckedChanged += new System.EventHandler(this.rdHouse_CheckedChanged);
            //
            // rdCheck
            //
            this.rdCheck.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdCheck.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.rdCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdCheck.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdCheck.Location = new System.Drawing.Point(284, 100);
            this.rdCheck.Name = "rdCheck";
            this.rdCheck.Size = new System.Drawing.Size(140, 80);
            this.rdCheck.TabIndex = 111;
            this.rdCheck.TabStop = true;
            this.rdCheck.Text = "Check";
            this.rdCheck.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdCheck.UseVisualStyleBackColor = false;
            this.rdCheck.Visible = false;
            this.rdCheck.CheckedChanged += new System.EventHandler(this.rdCheck_CheckedChanged);
            //
            // rdGift
            //
            this.rdGift.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdGift.BackColor = System.Drawing.Color.DarkOrange;
            this.rdGift.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdGift.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdGift.Location = new System.Drawing.Point(144, 100);
            this.rdGift.Name = "rdGift";
            this.rdGift.Size = new System.Drawing.Size(140, 80);
            this.rdGift.TabIndex = 109;
            this.rdGift.TabStop = true;
            this.rdGift.Text = "Gift";
            this.rdGift.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdGift.UseVisualStyleBackColor = false;
            this.rdGift.CheckedChanged += new System.EventHandler(this.rdGift_CheckedChanged);
            //
            // rdCash
            //
            this.rdCash.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdCash.BackColor = System.Drawing.Color.Yellow;
            this.rdCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdCash.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdCash.Location = new System.Drawing.Point(5, 100);
            this.rdCash.Name = "rdCash";
            this.rdCash.Size = new System.Drawing.Size(140, 80);
            this.rdCash.TabIndex = 107;
            this.rdCash.TabStop = true;
            this.rdCash.Text = "&Cash";
            this.rdCash.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdCash.UseVisualStyleBackColor = false;
            this.rdCash.CheckedChanged += new System.EventHandler(this.rdCash_CheckedChanged);
            //
            // rdvisa
            //
            this.rdvisa.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdvisa.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.rdvisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdvisa.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.rdvisa.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdvisa.Location = new System.Drawing.Point(4, 14);
            this.rdvisa.Name = "rdvisa";
            this.rdvisa.Size = new System.Drawing.Size(140, 80);
            this.rdvisa.TabIndex = 103;
            this.rdvisa.TabStop = true;
            this.rdvisa.Text = "&VISA";
            this.rdvisa.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdvisa.UseVisualStyleBackColor = false;
            this.rdvisa.CheckedChanged += new System.EventHandler(this.rdvisa_CheckedChanged);
            //
            // rdDis
            //
            this.rdDis.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdDis.BackColor = System.Drawing.Color.Azure;
            this.rdDis.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdDis.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdDis.Location = new System.Drawing.Point(424, 14);
            this.rdDis.Name = "rdDis";
            this.rdDis.Size = new System.Drawing.Size(140, 80);
            this.rdDis.TabIndex = 106;
            this.rdDis.TabStop = true;
            this.rdDis.Text = "&Discover";
            this.rdDis.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdDis.UseVisualStyleBackColor = false;
            this.rdDis.CheckedChanged += new System.EventHandler(this.rdDis_CheckedChanged);
            //
            // rdMaster
            //
            this.rdMaster.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdMaster.BackColor = System.Drawing.Color.MediumTurquoise;
            this.rdMaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdMaster.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdMaster.Location = new System.Drawing.Point(143, 14);
            this.rdMaster.Name = "rdMaster";
            this.rdMaster.Size = new System.Drawing.Size(140, 80);
            this.rdMaster.TabIndex = 104;
            this.rdMaster.TabStop = true;
            this.rdMaster.Text = "&Master";
            this.rdMaster.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdMaster.UseVisualStyleBackColor = false;
            this.rdMaster.CheckedChanged += new System.EventHandler(this.rdMaster_CheckedChanged);
            //
            // rdAm
            //
            this.rdAm.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdAm.BackColor = System.Drawing.Color.PowderBlue;
            this.rdAm.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F);
            this.rdAm.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdAm.Location = new System.Drawing.Point(283, 13);
            this.rdAm.Name = "rdAm";
            this.rdAm.Size = new System.Drawing.Size(140, 80);
            this.rdAm.TabIndex = 105;
            this.rdAm.TabStop = true;
            this.rdAm.Text = "&American Express";
            this.rdAm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdAm.UseVisualStyleBackColor = false;
            this.rdAm.CheckedChanged += new System.EventHandler(this.rdAm_CheckedChanged);
            //
            // palPayConf
            //
            this.palPayConf.Controls.Add(this.btnTip);
            this.palPayConf.Controls.Add(this.bnDiscount);
            this.palPayConf.Controls.Add(this.bnPrtCheck);
            this.palPayConf.Controls.Add(this.chkCoupon);
            this.palPayConf.Controls.Add(this.chktaxable);
            this.palPayConf.Controls.Add(this.btNoTax);
            this.palPayConf.Controls.Add(this.chOtherCharge);
            this.palPayConf.Controls.Add(this.palCash);
            this.palPayConf.Controls.Add(this.vipno);
            this.palPayConf.Controls.Add(this.bnUseVIPCard);
            this.palPayConf.Controls.Add(this.label3);
            this.palPayConf.Controls.Add(this.txtUnPaid);
            this.palPayConf.Controls.Add(this.palCredMethod);
            this.palPayConf.Controls.Add(this.label2);
            this.palPayConf.Controls.Add(this.txtinput);
            this.palPayConf.Controls.Add(this.numKey2);
            this.palPayConf.Controls.Add(this.GBconfirm);
            this.palPayConf.Controls.Add(this.txtPayInput);
            this.palPayConf.Controls.Add(this.paNFCMethod);
            this.palPayConf.Location = new System.Drawing.Point(4, 201);
            this.palPayConf.Name = "palPayConf";
            this.palPayConf.Size = new System.Drawing.Size(567, 474);
            this.palPayConf.TabIndex = 68;
            //
            // btnTip
            //
            this.btnTip.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.btnTip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btnTip.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTip.Location = new System.Drawing.Point(3, 413);
            this.btnTip.Name = "btnTip";
            this.btnTip.Size = new System.Drawing.Size(114, 53);
            this.btnTip.TabIndex = 161;
            this.btnTip.Text = "Tip";
            this.btnTip.UseVisualStyleBackColor = false;
            this.btnTip.Click += new System.EventHandler(this.btnTip_Click);
            //
            // bnDiscount
            //
            this.bnDiscount.BackColor = System.Drawing.Color.Goldenrod;
            this.bnDiscount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnDiscount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.bnDiscount.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bnDiscount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnDiscount.Location = new System.Drawing.Point(120, 413);
            this.bnDiscount.Name = "bnDiscount";
            this.bnDiscount.Size = new System.Drawing.Size(124, 53);
            this.bnDiscount.TabIndex = 162;
            this.bnDiscount.Text = "Discount";
            this.bnDiscount.UseVisualStyleBackColor = false;
            this.bnDiscount.Click += new System.EventHandler(this.bnDiscount_Click);
            //
            // bnPrtCheck
            //
            this.bnPrtCheck.BackColor = System.Drawing.Color.Orange;
            this.bnPrtCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnPrtCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.bnPrtCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bnPrtCheck.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnPrtCheck.Location = new System.Drawing.Point(250, 413);
            this.bnPrtCheck.Name = "bnPrtCheck";
            this.bnPrtCheck.Size = new System.Drawing.Size(114, 53);
            this.bnPrtCheck.TabIndex = 165;
            this.bnPrtCheck.Text = "Print Check";
            this.bnPrtCheck.UseVisualStyleBackColor = false;
            this.bnPrtCheck.Click += new System.EventHandler(this.bnPrtCheck_Click);
            //
            // chkCoupon
            //
            this.chkCoupon.AutoSize = true;
            this.chkCoupon.BackColor = System.Drawing.Color.GreenYellow;
            this.chkCoupon.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.chkCoupon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCoupon.Location = new System.Drawing.Point(291, 370);
            this.chkCoupon.Name = "chkCoupon";
            this.chkCoupon.Size = new System.Drawing.Size(117, 33);
            this.chkCoupon.TabIndex = 170;
            this.chkCoupon.Text = "Coupon";
            this.chkCoupon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkCoupon.UseVisualStyleBackColor = false;
            this.chkCoupon.Visible = false;
            this.chkCoupon.CheckedChanged += new System.EventHandler(this.chkCoupon_CheckedChanged);
            //
            // chktaxable
            //
            this.chktaxable.AutoSize = true;
            this.chktaxable.Location = new System.Drawing.Point(414, 419);
            this.chktaxable.Name = "chktaxable";
            this.chktaxable.Size = new System.Drawing.Size(15, 14);
            this.chktaxable.TabIndex = 164;
            this.chktaxable.UseVisualStyleBackColor = true;
            //
            // btNoTax
            //
            this.btNoTax.BackColor = System.Drawing.Color.Goldenrod;
            this.btNoTax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btNoTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btNoTax.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btNoTax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btNoTax.Location = new System.Drawing.Point(431, 413);
            this.btNoTax.Name = "btNoTax";
            this.btNoTax.Size = new System.Drawing.Size(130, 53);
            this.btNoTax.TabIndex = 163;
            this.btNoTax.Text = "No Tax";
            this.btNoTax.UseVisualStyleBackColor = false;
            this.btNoTax.Click += new System.EventHandler(this.btNoTax_Click);
            //
            // chOtherCharge
            //
            this.chOtherCharge.AutoSize = true;
            this.chOtherCharge.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chOtherCharge.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chOtherCharge.Location = new System.Drawing.Point(291, 341);
            this.chOtherCharge.Name = "chOtherCharge";
            this.chOtherCharge.Size = new System.Drawing.Size(138, 28);
            this.chOtherCharge.TabIndex = 137;
            this.chOtherCharge.Text = "OtherCharge";
            this.chOtherCharge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chOtherCharge.Visible = false;
            this.chOtherCharge.CheckedChanged += new System.EventHandler(this.chOtherCharge_CheckedChanged);
            //
            // palCash
            //
            this.palCash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.palCash.Controls.Add(this.btC120);
            this.palCash.Controls.Add(this.btC110);
            this.palCash.Controls.Add(this.btC100);
            this.palCash.Controls.Add(this.btC90);
            this.palCash.Controls.Add(this.btC80);
            this.palCash.Controls.Add(this.btC70);
            this.palCash.Controls.Add(this.btC60);
            this.palCash.Controls.Add(this.btC50);
            this.palCash.Controls.Add(this.btC40);
            this.palCash.Controls.Add(this.btC30);
            this.palCash.Controls.Add(this.btC20);
            this.palCash.Controls.Add(this.btC10);
            this.palCash.Location = new System.Drawing.Point(279, 0);
            this.palCash.Name = "palCash";
            this.palCash.Size = new System.Drawing.Size(284, 177);
            this.palCash.TabIndex = 136;
            //
            // btC120
            //
            this.btC120.BackColor = System.Drawing.Color.BurlyWood;
            this.btC120.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC120.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.btC120.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC120.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC120.Location = new System.Drawing.Point(212, 116);
            this.btC120.Name = "btC120";
            this.btC120.Size = new System.Drawing.Size(69, 56);
            this.btC120.TabIndex = 111;
            this.btC120.Text = "$120";
            this.btC120.UseVisualStyleBackColor = false;
            this.btC120.Click += new System.EventHandler(this.btC120_Click);
            //
            // btC110
            //
            this.btC110.BackColor = System.Drawing.Color.BurlyWood;
            this.btC110.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC110.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.btC110.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC110.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC110.Location = new System.Drawing.Point(142, 116);
            this.btC110.Name = "btC110";
            this.btC110.Size = new System.Drawing.Size(69, 56);
            this.btC110.TabIndex = 110;
            this.btC110.Text = "$110";
            this.btC110.UseVisualStyleBackColor = false;
            this.btC110.Click += new System.EventHandler(this.btC110_Click);
            //
            // btC100
            //
            this.btC100.BackColor = System.Drawing.Color.BurlyWood;
            this.btC100.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC100.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.btC100.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC100.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC100.Location = new System.Drawing.Point(72, 116);
            this.btC100.Name = "btC100";
            this.btC100.Size = new System.Drawing.Size(69, 56);
            this.btC100.TabIndex = 109;
            this.btC100.Text = "$100";
            this.btC100.UseVisualStyleBackColor = false;
            this.btC100.Click += new System.EventHandler(this.btC100_Click);
            //
            // btC90
            //
            this.btC90.BackColor = System.Drawing.Color.BurlyWood;
            this.btC90.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC90.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btC90.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC90.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC90.Location = new System.Drawing.Point(2, 116);
            this.btC90.Name = "btC90";
            this.btC90.Size = new System.Drawing.Size(69, 56);
            this.btC90.TabIndex = 108;
            this.btC90.Text = "$90";
            this.btC90.UseVisualStyleBackColor = false;
            this.btC90.Click += new System.EventHandler(this.btC90_Click);
            //
            // btC80
            //
            this.btC80.BackColor = System.Drawing.Color.BurlyWood;
            this.btC80.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC80.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btC80.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC80.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC80.Location = new System.Drawing.Point(212, 58);
            this.btC80.Name = "btC80";
            this.btC80.Size = new System.Drawing.Size(69, 56);
            this.btC80.TabIndex = 107;
            this.btC80.Text = "$80";
            this.btC80.UseVisualStyleBackColor = false;
            this.btC80.Click += new System.EventHandler(this.btC80_Click);
            //
            // btC70
            //
            this.btC70.BackColor = System.Drawing.Color.BurlyWood;
            this.btC70.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC70.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btC70.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC70.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC70.Location = new System.Drawing.Point(142, 58);
            this.btC70.Name = "btC70";
            this.btC70.Size = new System.Drawing.Size(69, 56);
            this.btC70.TabIndex = 106;
            this.btC70.Text = "$70";
            this.btC70.UseVisualStyleBackColor = false;
            this.btC70.Click += new System.EventHandler(this.btC70_Click);
            //
            // btC60
            //
            this.btC60.BackColor = System.Drawing.Color.BurlyWood;
            this.btC60.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC60.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btC60.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC60.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC60.Location = new System.Drawing.Point(72, 58);
            this.btC60.Name = "btC60";
            this.btC60.Size = new System.Drawing.Size(69, 56);
            this.btC60.TabIndex = 105;
            this.btC60.Text = "$60";
            this.btC60.UseVisualStyleBackColor = false;
            this.btC60.Click += new System.EventHandler(this.btC60_Click);
            //
            // btC50
            //
            this.btC50.BackColor = System.Drawing.Color.BurlyWood;
            this.btC50.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC50.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btC50.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC50.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC50.Location = new System.Drawing.Point(2, 58);
            this.btC50.Name = "btC50";
            this.btC50.Size = new System.Drawing.Size(69, 56);
            this.btC50.TabIndex = 104;
            this.btC50.Text = "$50";
            this.btC50.UseVisualStyleBackColor = false;
            this.btC50.Click += new System.EventHandler(this.btC50_Click);
            //
            // btC40
            //
            this.btC40.BackColor = System.Drawing.Color.BurlyWood;
            this.btC40.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC40.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btC40.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC40.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC40.Location = new System.Drawing.Point(212, 1);
            this.btC40.Name = "btC40";
            this.btC40.Size = new System.Drawing.Size(69, 56);
            this.btC40.TabIndex = 103;
            this.btC40.Text = "$40";
            this.btC40.UseVisualStyleBackColor = false;
            this.btC40.Click += new System.EventHandler(this.btC40_Click);
            //
            // btC30
            //
            this.btC30.BackColor = System.Drawing.Color.BurlyWood;
            this.btC30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC30.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btC30.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC30.Location = new System.Drawing.Point(142, 1);
            this.btC30.Name = "btC30";
            this.btC30.Size = new System.Drawing.Size(69, 56);
            this.btC30.TabIndex = 102;
            this.btC30.Text = "$30";
            this.btC30.UseVisualStyleBackColor = false;
            this.btC30.Click += new System.EventHandler(this.btC30_Click);
            //
            // btC20
            //
            this.btC20.BackColor = System.Drawing.Color.BurlyWood;
            this.btC20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC20.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btC20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC20.Location = new System.Drawing.Point(72, 1);
            this.btC20.Name = "btC20";
            this.btC20.Size = new System.Drawing.Size(69, 56);
            this.btC20.TabIndex = 101;
            this.btC20.Text = "$20";
            this.btC20.UseVisualStyleBackColor = false;
            this.btC20.Click += new System.EventHandler(this.btC20_Click);
            //
            // btC10
            //
            this.btC10.BackColor = System.Drawing.Color.BurlyWood;
            this.btC10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btC10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btC10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btC10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC10.Location = new System.Drawing.Point(2, 1);
            this.btC10.Name = "btC10";
            this.btC10.Size = new System.Drawing.Size(69, 56);
            this.btC10.TabIndex = 100;
            this.btC10.Text = "$10";
            this.btC10.UseVisualStyleBackColor = false;
            this.btC10.Click += new System.EventHandler(this.btC10_Click);
            //
            // vipno
            //
            this.vipno.AutoSize = true;
            this.vipno.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.vipno.ForeColor = System.Drawing.Color.Red;
            this.vipno.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.vipno.Location = new System.Drawing.Point(135, 382);
            this.vipno.Name = "vipno";
            this.vipno.Size = new System.Drawing.Size(53, 16);
            this.vipno.TabIndex = 135;
            this.vipno.Text = "vipno";
            this.vipno.Visible = false;
            //
            // bnUseVIPCard
            //
            this.bnUseVIPCard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bnUseVIPCard.BackColor = System.Drawing.Color.Chartreuse;
            this.bnUseVIPCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnUseVIPCard.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bnUseVIPCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnUseVIPCard.Location = new System.Drawing.Point(17, 370);
            this.bnUseVIPCard.Name = "bnUseVIPCard";
            this.bnUseVIPCard.Size = new System.Drawing.Size(112, 38);
            this.bnUseVIPCard.TabIndex = 134;
            this.bnUseVIPCard.Text = "VipCard";
            this.bnUseVIPCard.UseVisualStyleBackColor = false;
            this.bnUseVIPCard.Visible = false;
            this.bnUseVIPCard.Click += new System.EventHandler(this.bnUseVIPCard_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(15, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 25);
            this.label3.TabIndex = 72;
            this.label3.Text = "UnPaid";
            //
            // txtUnPaid
            //
            this.txtUnPaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.txtUnPaid.Location = new System.Drawing.Point(19, 39);
            this.txtUnPaid.Name = "txtUnPaid";
            this.txtUnPaid.ReadOnly = true;
            this.txtUnPaid.Size = new System.Drawing.Size(118, 30);
            this.txtUnPaid.TabIndex = 71;
            this.txtUnPaid.Text = "0.00";
            //
            // palCredMethod
            //
            this.palCredMethod.Controls.Add(this.rdSPrev);
            this.palCredMethod.Controls.Add(this.rdPPrev);
            this.palCredMethod.Controls.Add(this.chkTerminalPay);
            this.palCredMethod.Controls.Add(this.tabCredMethod);
            this.palCredMethod.Location = new System.Drawing.Point(284, 6);
            this.palCredMethod.Name = "palCredMethod";
            this.palCredMethod.Size = new System.Drawing.Size(281, 173);
            this.palCredMethod.TabIndex = 70;
            this.palCredMethod.Visible = false;
            //
            // rdSPrev
            //
            this.rdSPrev.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdSPrev.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdSPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdSPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdSPrev.Location = new System.Drawing.Point(181, 211);
            this.rdSPrev.Name = "rdSPrev";
            this.rdSPrev.Size = new System.Drawing.Size(85, 70);
            this.rdSPrev.TabIndex = 6;
            this.rdSPrev.Text = "Prev Card";
            this.rdSPrev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdSPrev.UseVisualStyleBackColor = true;
            //
            // rdPPrev
            //
            this.rdPPrev.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdPPrev.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdPPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdPPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdPPrev.Location = new System.Drawing.Point(22, 218);
            this.rdPPrev.Name = "rdPPrev";
            this.rdPPrev.Size = new System.Drawing.Size(85, 70);
            this.rdPPrev.TabIndex = 3;
            this.rdPPrev.Text = "Prev Card";
            this.rdPPrev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdPPrev.UseVisualStyleBackColor = true;
            //
            // chkTerminalPay
            //
            this.chkTerminalPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F);
            this.chkTerminalPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkTerminalPay.Location = new System.Drawing.Point(32, 125);
            this.chkTerminalPay.Name = "chkTerminalPay";
            this.chkTerminalPay.Size = new System.Drawing.Size(208, 42);
            this.chkTerminalPay.TabIndex = 73;
            this.chkTerminalPay.Text = "Terminal Pay";
            this.chkTerminalPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkTerminalPay.CheckedChanged += new System.EventHandler(this.chkTerminalPay_CheckedChanged);
            //
            // tabCredMethod
            //
            this.tabCredMethod.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabCredMethod.Controls.Add(this.TabPage1);
            this.tabCredMethod.Controls.Add(this.TabPage2);
            this.tabCredMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.tabCredMethod.Location = new System.Drawing.Point(3, 5);
            this.tabCredMethod.Name = "tabCredMethod";
            this.tabCredMethod.SelectedIndex = 0;
            this.tabCredMethod.Size = new System.Drawing.Size(270, 120);
            this.tabCredMethod.TabIndex = 67;
            //
            // TabPage1
            //
            this.TabPage1.Controls.Add(this.rdPKeyed);
            this.TabPage1.Controls.Add(this.rdPswiped);
            this.TabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.TabPage1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TabPage1.Location = new System.Drawing.Point(4, 41);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage1.Size = new System.Drawing.Size(262, 75);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Prev Auth";
            this.TabPage1.UseVisualStyleBackColor = true;
            //
            // rdPKeyed
            //
            this.rdPKeyed.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdPKeyed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdPKeyed.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdPKeyed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdPKeyed.Location = new System.Drawing.Point(134, 2);
            this.rdPKeyed.Name = "rdPKeyed";
            this.rdPKeyed.Size = new System.Drawing.Size(125, 70);
            this.rdPKeyed.TabIndex = 2;
            this.rdPKeyed.Text = "Keyed";
            this.rdPKeyed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdPKeyed.UseVisualStyleBackColor = true;
            this.rdPKeyed.CheckedChanged += new System.EventHandler(this.rdPKeyed_CheckedChanged);
            //
            // rdPswiped
            //
            this.rdPswiped.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdPswiped.Checked = true;
            this.rdPswiped.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdPswiped.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdPswiped.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdPswiped.Location = new System.Drawing.Point(3, 2);
            this.rdPswiped.Name = "rdPswiped";
            this.rdPswiped.Size = new System.Drawing.Size(125, 70);
            this.rdPswiped.TabIndex = 1;
            this.rdPswiped.TabStop = true;
            this.rdPswiped.Text = "Swiped";
            this.rdPswiped.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdPswiped.UseVisualStyleBackColor = true;
            this.rdPswiped.CheckedChanged += new System.EventHandler(this.rdPswiped_CheckedChanged);
            //
            // TabPage2
            //
            this.TabPage2.Controls.Add(this.rdSKeyed);
            this.TabPage2.Controls.Add(this.rdSSwiped);
            this.TabPage2.Location = new System.Drawing.Point(4, 41);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage2.Size = new System.Drawing.Size(262, 75);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Sale Method";
            this.TabPage2.UseVisualStyleBackColor = true;
            //
            // rdSKeyed
            //
            this.rdSKeyed.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdSKeyed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdSKeyed.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdSKeyed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdSKeyed.Location = new System.Drawing.Point(134, 2);
            this.rdSKeyed.Name = "rdSKeyed";
            this.rdSKeyed.Size = new System.Drawing.Size(125, 70);
            this.rdSKeyed.TabIndex = 5;
            this.rdSKeyed.Text = "Keyed";
            this.rdSKeyed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdSKeyed.UseVisualStyleBackColor = true;
            this.rdSKeyed.CheckedChanged += new System.EventHandler(this.rdSKeyed_CheckedChanged);
            //
            // rdSSwiped
            //
            this.rdSSwiped.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdSSwiped.Checked = true;
            this.rdSSwiped.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdSSwiped.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdSSwiped.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdSSwiped.Location = new System.Drawing.Point(3, 2);
            this.rdSSwiped.Name = "rdSSwiped";
            this.rdSSwiped.Size = new System.Drawing.Size(125, 70);
            this.rdSSwiped.TabIndex = 4;
            this.rdSSwiped.TabStop = true;
            this.rdSSwiped.Text = "Swiped";
            this.rdSSwiped.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdSSwiped.UseVisualStyleBackColor = true;
            this.rdSSwiped.CheckedChanged += new System.EventHandler(this.rdSSwiped_CheckedChanged);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(140, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 25);
            this.label2.TabIndex = 68;
            this.label2.Text = "Input Amount";
            //
            // txtinput
            //
            this.txtinput.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.txtinput.Location = new System.Drawing.Point(145, 39);
            this.txtinput.Name = "txtinput";
            this.txtinput.Size = new System.Drawing.Size(128, 30);
            this.txtinput.TabIndex = 69;
            this.txtinput.Text = "0.00";
            this.txtinput.TextChanged += new System.EventHandler(this.txtinput_TextChanged);
            this.txtinput.Leave += new System.EventHandler(this.txtinput_Leave);
            this.txtinput.Enter += new System.EventHandler(this.txtinput_Enter);
            //
            // numKey2
            //
            this.numKey2.Location = new System.Drawing.Point(14, 75);
            this.numKey2.Name = "numKey2";
            this.numKey2.Size = new System.Drawing.Size(265, 290);
            this.numKey2.TabIndex = 0;
            //
            // GBconfirm
            //
            this.GBconfirm.Controls.Add(this.chkReceipt);
            this.GBconfirm.Controls.Add(this.txtchange);
            this.GBconfirm.Controls.Add(this.lbchange);
            this.GBconfirm.Controls.Add(this.bnconfirm);
            this.GBconfirm.Controls.Add(this.Button22);
            this.GBconfirm.Location = new System.Drawing.Point(288, 177);
            this.GBconfirm.Name = "GBconfirm";
            this.GBconfirm.Size = new System.Drawing.Size(273, 163);
            this.GBconfirm.TabIndex = 23;
            this.GBconfirm.TabStop = false;
            //
            // chkReceipt
            //
            this.chkReceipt.AutoSize = true;
            this.chkReceipt.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F);
            this.chkReceipt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkReceipt.Location = new System.Drawing.Point(33, 121);
            this.chkReceipt.Name = "chkReceipt";
            this.chkReceipt.Size = new System.Drawing.Size(201, 37);
            this.chkReceipt.TabIndex = 66;
            this.chkReceipt.Text = "Print Receipt";
            this.chkReceipt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // txtchange
            //
            this.txtchange.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtchange.Location = new System.Drawing.Point(124, 16);
            this.txtchange.Name = "txtchange";
            this.txtchange.ReadOnly = true;
            this.txtchange.Size = new System.Drawing.Size(104, 26);
            this.txtchange.TabIndex = 16;
            this.txtchange.Text = "0.00";
            //
            // lbchange
            //
            this.lbchange.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.lbchange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbchange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbchange.Location = new System.Drawing.Point(20, 16);
            this.lbchange.Name = "lbchange";
            this.lbchange.Size = new System.Drawing.Size(104, 23);
            this.lbchange.TabIndex = 13;
            this.lbchange.Text = "Change";
            this.lbchange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // bnconfirm
            //
            this.bnconfirm.BackColor = System.Drawing.Color.Yellow;
            this.bnconfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnconfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnconfirm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnconfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnconfirm.Location = new System.Drawing.Point(14, 48);
            this.bnconfirm.Name = "bnconfirm";
            this.bnconfirm.Size = new System.Drawing.Size(112, 69);
            this.bnconfirm.TabIndex = 17;
            this.bnconfirm.Text = "Con&firm";
            this.bnconfirm.UseVisualStyleBackColor = false;
            this.bnconfirm.Click += new System.EventHandler(this.bnconfirm_Click);
            //
            // Button22
            //
            this.Button22.BackColor = System.Drawing.Color.Orange;
            this.Button22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button22.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Button22.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Button22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Button22.Location = new System.Drawing.Point(150, 48);
            this.Button22.Name = "Button22";
            this.Button22.Size = new System.Drawing.Size(112, 69);
            this.Button22.TabIndex = 18;
            this.Button22.Text = "Cance&l";
            this.Button22.UseVisualStyleBackColor = false;
            this.Button22.Click += new System.EventHandler(this.Button22_Click);
            //
            // txtPayInput
            //
            this.txtPayInput.Location = new System.Drawing.Point(97, 152);
            this.txtPayInput.Name = "txtPayInput";
            this.txtPayInput.Size = new System.Drawing.Size(100, 21);
            this.txtPayInput.TabIndex = 169;
            this.txtPayInput.Visible = false;
            this.txtPayInput.TextChanged += new System.EventHandler(this.txtPayInput_TextChanged);
            //
            // paNFCMethod
            //
            this.paNFCMethod.Controls.Add(this.rdDebit);
            this.paNFCMethod.Controls.Add(this.rdCredit);
            this.paNFCMethod.Location = new System.Drawing.Point(280, 185);
            this.paNFCMethod.Name = "paNFCMethod";
            this.paNFCMethod.Size = new System.Drawing.Size(281, 173);
            this.paNFCMethod.TabIndex = 138;
            this.paNFCMethod.Visible = false;
            //
            // rdDebit
            //
            this.rdDebit.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdDebit.BackColor = System.Drawing.Color.Khaki;
            this.rdDebit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F);
            this.rdDebit.Location = new System.Drawing.Point(150, 47);
            this.rdDebit.Name = "rdDebit";
            this.rdDebit.Size = new System.Drawing.Size(120, 90);
            this.rdDebit.TabIndex = 1;
            this.rdDebit.Text = "Debit";
            this.rdDebit.UseVisualStyleBackColor = false;
            this.rdDebit.CheckedChanged += new System.EventHandler(this.rdDebit_CheckedChanged);
            //
            // rdCredit
            //
            this.rdCredit.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdCredit.BackColor = System.Drawing.Color.White;
            this.rdCredit.Checked = true;
            this.rdCredit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F);
            this.rdCredit.Location = new System.Drawing.Point(9, 49);
            this.rdCredit.Name = "rdCredit";
            this.rdCredit.Size = new System.Drawing.Size(120, 90);
            this.rdCredit.TabIndex = 0;
            this.rdCredit.TabStop = true;
            this.rdCredit.Text = "Credit";
            this.rdCredit.UseVisualStyleBackColor = false;
            this.rdCredit.CheckedChanged += new System.EventHandler(this.rdCredit_CheckedChanged);
            //
            // frmUnionPay
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 745);
            this.ControlBox = false;
            this.Controls.Add(this.palPay);
            this.Controls.Add(this.lbUAmount);
            this.Controls.Add(this.btUnionPay);
            this.Controls.Add(this.bnNS);
            this.Controls.Add(this.btNextPage);
            this.Controls.Add(this.btPrevPage);
            this.Controls.Add(this.bnNextPage);
            this.Controls.Add(this.PalOrderList2);
            this.Controls.Add(this.btnPrevPage);
            this.Controls.Add(this.PalOrderList);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.palList);
            this.Name = "frmUnionPay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmUnionPay_Load);
            this.Activated += new System.EventHandler(this.frmUnionPay_Activated);
            this.palList.ResumeLayout(false);
            this.PalOrderList2.ResumeLayout(false);
            this.PalOrderList.ResumeLayout(false);
            this.palPay.ResumeLayout(false);
            this.ExtPaygB.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.palPayConf.ResumeLayout(false);
            this.palPayConf.PerformLayout();
            this.palCash.ResumeLayout(false);
            this.palCredMethod.ResumeLayout(false);
            this.tabCredMethod.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage2.ResumeLayout(false);
            this.GBconfirm.ResumeLayout(false);
            this.GBconfirm.PerformLayout();
            this.paNFCMethod.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel palList;
        private System.Windows.Forms.ListBox lbUnionPay;
        private System.Windows.Forms.Label lbOrderInfo;
        private System.Windows.Forms.Button btNextPage;
        private System.Windows.Forms.Button btPrevPage;
        private System.Windows.Forms.Label lbOrderInfo2;
        private System.Windows.Forms.Button bnNextPage;
        private System.Windows.Forms.GroupBox PalOrderList2;
        private System.Windows.Forms.Button btnPrevPage;
        private System.Windows.Forms.GroupBox PalOrderList;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button bnNS;
        private System.Windows.Forms.Button btUnionPay;
        private System.Windows.Forms.Label lbUAmount;
        private System.Windows.Forms.Panel palPay;
        private System.Windows.Forms.GroupBox ExtPaygB;
        private System.Windows.Forms.RadioButton rdCart;
        private System.Windows.Forms.RadioButton rdbedit;
        private System.Windows.Forms.RadioButton rdCompl;
        private System.Windows.Forms.RadioButton rdClub;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdHouse;
        private System.Windows.Forms.RadioButton rdCheck;
        private System.Windows.Forms.RadioButton rdGift;
        private System.Windows.Forms.RadioButton rdCash;
        private System.Windows.Forms.RadioButton rdvisa;
        private System.Windows.Forms.RadioButton rdDis;
        private System.Windows.Forms.RadioButton rdMaster;
        private System.Windows.Forms.RadioButton rdAm;
        private System.Windows.Forms.Panel palPayConf;
        private System.Windows.Forms.Button btnTip;
        private System.Windows.Forms.Button bnDiscount;
        private System.Windows.Forms.Button bnPrtCheck;
        private System.Windows.Forms.CheckBox chkCoupon;
        private System.Windows.Forms.CheckBox chktaxable;
        private System.Windows.Forms.Button btNoTax;
        private System.Windows.Forms.CheckBox chOtherCharge;
        private System.Windows.Forms.Panel palCash;
        private System.Windows.Forms.Button btC120;
        private System.Windows.Forms.Button btC110;
        private System.Windows.Forms.Button btC100;
        private System.Windows.Forms.Button btC90;
        private System.Windows.Forms.Button btC80;
        private System.Windows.Forms.Button btC70;
        private System.Windows.Forms.Button btC60;
        private System.Windows.Forms.Button btC50;
        private System.Windows.Forms.Button btC40;
        private System.Windows.Forms.Button btC30;
        private System.Windows.Forms.Button btC20;
        private System.Windows.Forms.Button btC10;
        private System.Windows.Forms.Label vipno;
        private System.Windows.Forms.Button bnUseVIPCard;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtUnPaid;
        private System.Windows.Forms.Panel palCredMethod;
        private System.Windows.Forms.RadioButton rdSPrev;
        private System.Windows.Forms.RadioButton rdPPrev;
        private System.Windows.Forms.CheckBox chkTerminalPay;
        private System.Windows.Forms.TabControl tabCredMethod;
        private System.Windows.Forms.TabPage TabPage1;
        private System.Windows.Forms.RadioButton rdPKeyed;
        private System.Windows.Forms.RadioButton rdPswiped;
        private System.Windows.Forms.TabPage TabPage2;
        private System.Windows.Forms.RadioButton rdSKeyed;
        private System.Windows.Forms.RadioButton rdSSwiped;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtinput;
        private NorraRo.PosControl.NumKey numKey2;
        private System.Windows.Forms.GroupBox GBconfirm;
        private System.Windows.Forms.CheckBox chkReceipt;
        private System.Windows.Forms.TextBox txtchange;
        private System.Windows.Forms.Label lbchange;
        private System.Windows.Forms.Button bnconfirm;
        private System.Windows.Forms.Button Button22;
        private System.Windows.Forms.TextBox txtPayInput;
        private System.Windows.Forms.Panel paNFCMethod;
        private System.Windows.Forms.RadioButton rdDebit;
        private System.Windows.Forms.RadioButton rdCredit;
    }
}
