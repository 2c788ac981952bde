#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace NorraRo
{
    public partial class frmCreditCardPayment : Form
    {
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (frmCreditCardPayment));
            Label2 = new Label();
            rdSaving = new RadioButton();
            rdChecking = new RadioButton();
            rdFunding = new RadioButton();
            bn0 = new Button();
            bn3 = new Button();
            bn2 = new Button();
            bn1 = new Button();
            bn5 = new Button();
            bn4 = new Button();
            bn8 = new Button();
            bn7 = new Button();
            bn6 = new Button();
            bn9 = new Button();
            bnTAXchange = new Button();
            chktaxable = new CheckBox();
            bnDiscount = new Button();
            txtinput = new TextBox();
            pnDebit = new Panel();
            bnpr = new Button();
            bnsplit = new Button();
            Button25 = new Button();
            ListView1 = new ListView();
            ImageList1 = new ImageList(components);
            Button2 = new Button();
            Button1 = new Button();
            rdCarte = new RadioButton();
            rdComp = new RadioButton();
            rdDiners = new RadioButton();
            rdATM = new RadioButton();
            rdCheck = new RadioButton();
            rdDis = new RadioButton();
            rdAm = new RadioButton();
            rdMaster = new RadioButton();
            rdvisa = new RadioButton();
            rdGift = new RadioButton();
            rdHouse = new RadioButton();
            rdCash = new RadioButton();
            bnDot = new Button();
            rdPrev = new RadioButton();
            GiftBalance = new Label();
            lbCR = new Label();
            bnback = new Button();
            GBconfirm = new GroupBox();
            chkReceipt = new CheckBox();
            bnPrint = new Button();
            txtchange = new TextBox();
            lbchange = new Label();
            bnconfirm = new Button();
            Button22 = new Button();
            btnTip = new Button();
            TabPage1 = new TabPage();
            rdKeyed = new RadioButton();
            rdswiped = new RadioButton();
            txtnote2 = new TextBox();
            tabCredMethod = new TabControl();
            TabPage2 = new TabPage();
            rdSPrev = new RadioButton();
            rdSKeyed = new RadioButton();
            rdSSwiped = new RadioButton();
            GroupBox4 = new GroupBox();
            lbpayment = new ListBox();
            Label4 = new Label();
            Label1 = new Label();
            txttotal = new TextBox();
            GroupBox2 = new GroupBox();
            GroupBox3 = new GroupBox();
            bnOK = new Button();
            bnC = new Button();
            prDoc = new System.Drawing.Printing.PrintDocument();
            bnUseVIPCard = new System.Windows.Forms.Button();
            pnDebit.SuspendLayout();
            GBconfirm.SuspendLayout();
            TabPage1.SuspendLayout();
            tabCredMethod.SuspendLayout();
            TabPage2.SuspendLayout();
            GroupBox4.SuspendLayout();
            GroupBox2.SuspendLayout();
            GroupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            Label2.ImeMode = ImeMode.NoControl;
            Label2.Location = new Point(29, 8);
            Label2.Name = "Label2";
            Label2.Size = new Size(233, 20);
            Label2.TabIndex = 10;
            Label2.Text = "Please Select Account Type";
            // 
            // rdSaving
            // 
            rdSaving.Appearance = Appearance.Button;
            rdSaving.FlatStyle = FlatStyle.System;
            rdSaving.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            rdSaving.ImeMode = ImeMode.NoControl;
            rdSaving.Location = new Point(184, 40);
            rdSaving.Name = "rdSaving";
            rdSaving.Size = new Size(85, 70);
            rdSaving.TabIndex = 9;
            rdSaving.Text = "Saving";
            rdSaving.TextAlign = ContentAlignment.MiddleCenter;
            rdSaving.UseVisualStyleBackColor = true;
            rdSaving.CheckedChanged += rdSaving_CheckedChanged;
            // 
            // rdChecking
            // 
            rdChecking.Appearance = Appearance.Button;
            rdChecking.Checked = true;
            rdChecking.FlatStyle = FlatStyle.System;
            rdChecking.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdChecking.ImeMode = ImeMode.NoControl;
            rdChecking.Location = new Point(94, 40);
            rdChecking.Name = "rdChecking";
            rdChecking.Size = new Size(90, 70);
            rdChecking.TabIndex = 8;
            rdChecking.TabStop = true;
            rdChecking.Text = "Checking";
            rdChecking.TextAlign = ContentAlignment.MiddleCenter;
            rdChecking.UseVisualStyleBackColor = true;
            rdChecking.CheckedChanged += rdChecking_CheckedChanged;
            // 
            // rdFunding
            // 
            rdFunding.Appearance = Appearance.Button;
            rdFunding.FlatStyle = FlatStyle.System;
            rdFunding.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            rdFunding.ImeMode = ImeMode.NoControl;
            rdFunding.Location = new Point(11, 40);
            rdFunding.Name = "rdFunding";
            rdFunding.Size = new Size(85, 70);
            rdFunding.TabIndex = 7;
            rdFunding.Text = "Funding";
            rdFunding.TextAlign = ContentAlignment.MiddleCenter;
            rdFunding.UseVisualStyleBackColor = true;
            rdFunding.CheckedChanged += rdFunding_CheckedChanged;
            // 
            // bn0
            // 
            bn0.BackColor = Color.Ivory;
            bn0.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bn0.ForeColor = SystemColors.ControlText;
            bn0.ImeMode = ImeMode.NoControl;
            bn0.Location = new Point(8, 288);
            bn0.Name = "bn0";
            bn0.Size = new Size(88, 72);
            bn0.TabIndex = 9;
            bn0.Text = "0";
            bn0.UseVisualStyleBackColor = false;
            bn0.Click += bn0_Click;
            // 
            // bn3
            // 
            bn3.BackColor = Color.Beige;
            bn3.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bn3.ForeColor = SystemColors.ControlText;
            bn3.ImeMode = ImeMode.NoControl;
            bn3.Location = new Point(184, 216);
            bn3.Name = "bn3";
            bn3.Size = new Size(88, 72);
            bn3.TabIndex = 8;
            bn3.Text = "3";
            bn3.UseVisualStyleBackColor = false;
            bn3.Click += bn3_Click;
            // 
            // bn2
            // 
            bn2.BackColor = Color.LightSalmon;
            bn2.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bn2.ForeColor = SystemColors.ControlText;
            bn2.ImeMode = ImeMode.NoControl;
            bn2.Location = new Point(96, 216);
            bn2.Name = "bn2";
            bn2.Size = new Size(88, 72);
            bn2.TabIndex = 7;
            bn2.Text = "2";
            bn2.UseVisualStyleBackColor = false;
            bn2.Click += bn2_Click;
            // 
            // bn1
            // 
            bn1.BackColor = Color.Tomato;
            bn1.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bn1.ForeColor = SystemColors.ControlText;
            bn1.ImeMode = ImeMode.NoControl;
            bn1.Location = new Point(8, 216);
            bn1.Name = "bn1";
            bn1.Size = new Size(88, 72);
            bn1.TabIndex = 6;
            bn1.Text = "1";
            bn1.UseVisualStyleBackColor = false;
            bn1.Click += bn1_Click;
            // 
            // bn5
            // 
            bn5.BackColor = Color.ForestGreen;
            bn5.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bn5.ForeColor = SystemColors.ControlText;
            bn5.ImeMode = ImeMode.NoControl;
            bn5.Location = new Point(96, 144);
            bn5.Name = "bn5";
            bn5.Size = new Size(88, 72);
            bn5.TabIndex = 4;
            bn5.Text = "5";
            bn5.UseVisualStyleBackColor = false;
            bn5.Click += bn5_Click;
            // 
            // bn4
            // 
            bn4.BackColor = Color.PaleGreen;
            bn4.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bn4.ForeColor = SystemColors.ControlText;
            bn4.ImeMode = ImeMode.NoControl;
            bn4.Location = new Point(8, 144);
            bn4.Name = "bn4";
            bn4.Size = new Size(88, 72);
            bn4.TabIndex = 3;
            bn4.Text = "4";
            bn4.UseVisualStyleBackColor = false;
            bn4.Click += bn4_Click;
            // 
            // bn8
            // 
            bn8.BackColor = Color.Orange;
            bn8.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bn8.ForeColor = SystemColors.ControlText;
            bn8.ImeMode = ImeMode.NoControl;
            bn8.Location = new Point(96, 72);
            bn8.Name = "bn8";
            bn8.Size = new Size(88, 72);
            bn8.TabIndex = 1;
            bn8.Text = "8";
            bn8.UseVisualStyleBackColor = false;
            bn8.Click += bn8_Click;
            // 
            // bn7
            // 
            bn7.BackColor = Color.MediumPurple;
            bn7.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bn7.ForeColor = SystemColors.ControlText;
            bn7.ImeMode = ImeMode.NoControl;
            bn7.Location = new Point(8, 72);
            bn7.Name = "bn7";
            bn7.Size = new Size(88, 72);
            bn7.TabIndex = 0;
            bn7.Text = "7";
            bn7.UseVisualStyleBackColor = false;
            bn7.Click += bn7_Click;
            // 
            // bn6
            // 
            bn6.BackColor = Color.DodgerBlue;
            bn6.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bn6.ForeColor = SystemColors.ControlText;
            bn6.ImeMode = ImeMode.NoControl;
            bn6.Location = new Point(184, 144);
            bn6.Name = "bn6";
            bn6.Size = new Size(88, 72);
            bn6.TabIndex = 5;
            bn6.Text = "6";
            bn6.UseVisualStyleBackColor = false;
            bn6.Click += bn6_Click;
            // 
            // bn9
            // 
            bn9.BackColor = Color.Cornsilk;
            bn9.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bn9.ForeColor = SystemColors.ControlText;
            bn9.ImeMode = ImeMode.NoControl;
            bn9.Location = new Point(184, 72);
            bn9.Name = "bn9";
            bn9.Size = new Size(88, 72);
            bn9.TabIndex = 2;
            bn9.Text = "9";
            bn9.UseVisualStyleBackColor = false;
            bn9.Click += bn9_Click;
            // 
            // bnTAXchange
            // 
            bnTAXchange.BackColor = Color.Khaki;
            bnTAXchange.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnTAXchange.ImageAlign = ContentAlignment.MiddleRight;
            bnTAXchange.ImeMode = ImeMode.NoControl;
            bnTAXchange.Location = new Point(325, 378);
            bnTAXchange.Name = "bnTAXchange";
            bnTAXchange.Size = new Size(112, 38);
            bnTAXchange.TabIndex = 62;
            bnTAXchange.Text = "&No Tax";
            bnTAXchange.UseVisualStyleBackColor = false;
            bnTAXchange.Click += bnTAXchange_Click_1;
            // 
            // chktaxable
            // 
            chktaxable.BackColor = SystemColors.Control;
            chktaxable.ImeMode = ImeMode.NoControl;
            chktaxable.Location = new Point(325, 418);
            chktaxable.Name = "chktaxable";
            chktaxable.Size = new Size(65, 24);
            chktaxable.TabIndex = 61;
            chktaxable.Text = "No Tax";
            chktaxable.TextAlign = ContentAlignment.MiddleCenter;
            chktaxable.UseVisualStyleBackColor = false;
            chktaxable.CheckedChanged += chktaxable_CheckedChanged_1;
            // 
            // bnDiscount
            // 
            bnDiscount.BackColor = Color.Orange;
            bnDiscount.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnDiscount.ForeColor = SystemColors.ControlText;
            bnDiscount.Image = (Image) resources.GetObject("bnDiscount.Image");
            bnDiscount.ImageAlign = ContentAlignment.MiddleRight;
            bnDiscount.ImeMode = ImeMode.NoControl;
            bnDiscount.Location = new Point(443, 378);
            bnDiscount.Name = "bnDiscount";
            bnDiscount.Size = new Size(112, 38);
            bnDiscount.TabIndex = 19;
            bnDiscount.Text = "Discoun&t";
            bnDiscount.TextAlign = ContentAlignment.MiddleLeft;
            bnDiscount.UseVisualStyleBackColor = false;
            bnDiscount.Click += bnDiscount_Click_1;
            // 
            // txtinput
            // 
            txtinput.Font = new Font("Microsoft Sans Serif", 12F);
            txtinput.Location = new Point(112, 40);
            txtinput.Name = "txtinput";
            txtinput.Size = new Size(104, 26);
            txtinput.TabIndex = 15;
            // 
            // pnDebit
            // 
            pnDebit.Controls.Add(Label2);
            pnDebit.Controls.Add(rdSaving);
            pnDebit.Controls.Add(rdChecking);
            pnDebit.Controls.Add(rdFunding);
            pnDebit.Location = new Point(294, 9);
            pnDebit.Name = "pnDebit";
            pnDebit.Size = new Size(274, 115);
            pnDebit.TabIndex = 69;
            pnDebit.Visible = false;
            // 
            // bnpr
            // 
            bnpr.BackColor = Color.PaleTurquoise;
            bnpr.FlatStyle = FlatStyle.Flat;
            bnpr.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnpr.ForeColor = SystemColors.ControlText;
            bnpr.ImeMode = ImeMode.NoControl;
            bnpr.Location = new Point(72, 686);
            bnpr.Name = "bnpr";
            bnpr.Size = new Size(112, 56);
            bnpr.TabIndex = 19;
            bnpr.Text = "Ch&eck";
            bnpr.UseVisualStyleBackColor = false;
            bnpr.Click += bnpr_Click;
            // 
            // bnsplit
            // 
            bnsplit.BackColor = Color.BurlyWood;
            bnsplit.FlatStyle = FlatStyle.Flat;
            bnsplit.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnsplit.ForeColor = SystemColors.ControlText;
            bnsplit.ImeMode = ImeMode.NoControl;
            bnsplit.Location = new Point(120, 688);
            bnsplit.Name = "bnsplit";
            bnsplit.Size = new Size(20, 48);
            bnsplit.TabIndex = 20;
            bnsplit.Text = "Spl&it";
            bnsplit.UseVisualStyleBackColor = false;
            bnsplit.Visible = false;
            bnsplit.Click += bnsplit_Click;
            // 
            // Button25
            // 
            Button25.BackColor = Color.PaleTurquoise;
            Button25.DialogResult = DialogResult.Cancel;
            Button25.FlatStyle = FlatStyle.Flat;
            Button25.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            Button25.ForeColor = SystemColors.ControlText;
            Button25.ImeMode = ImeMode.NoControl;
            Button25.Location = new Point(232, 688);
            Button25.Name = "Button25";
            Button25.Size = new Size(112, 56);
            Button25.TabIndex = 2;
            Button25.Text = "Cl&ose";
            Button25.UseVisualStyleBackColor = false;
            Button25.Click += Button25_Click;
            // 
            // ListView1
            // 
            ListView1.BackColor = SystemColors.InactiveCaptionText;
            ListView1.BorderStyle = BorderStyle.None;
            ListView1.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            ListView1.LabelWrap = false;
            ListView1.LargeImageList = ImageList1;
            ListView1.Location = new Point(24, 456);
            ListView1.Name = "ListView1";
            ListView1.Size = new Size(384, 168);
            ListView1.TabIndex = 21;
            ListView1.UseCompatibleStateImageBehavior = false;
            ListView1.SelectedIndexChanged += ListView1_SelectedIndexChanged;
            ListView1.DoubleClick += ListView1_DoubleClick;
            // 
            // ImageList1
            // 
            ImageList1.ImageStream = (ImageListStreamer) resources.GetObject("ImageList1.ImageStream");
            ImageList1.TransparentColor = Color.Transparent;
            ImageList1.Images.SetKeyName(0, "");
            ImageList1.Images.SetKeyName(1, "");
            ImageList1.Images.SetKeyName(2, "");
            ImageList1.Images.SetKeyName(3, "");
            // 
            // Button2
            // 
            Button2.BackColor = Color.Yellow;
            Button2.FlatStyle = FlatStyle.Flat;
            Button2.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            Button2.ForeColor = SystemColors.ControlText;
            Button2.ImeMode = ImeMode.NoControl;
            Button2.Location = new Point(232, 632);
            Button2.Name = "Button2";
            Button2.Size = new Size(112, 40);
            Button2.TabIndex = 23;
            Button2.Text = "Next";
            Button2.UseVisualStyleBackColor = false;
            Button2.Click += Button2_Click;
            // 
            // Button1
            // 
            Button1.BackColor = Color.Yellow;
            Button1.FlatStyle = FlatStyle.Flat;
            Button1.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            Button1.ForeColor = SystemColors.ControlText;
            Button1.ImeMode = ImeMode.NoControl;
            Button1.Location = new Point(72, 632);
            Button1.Name = "Button1";
            Button1.Size = new Size(112, 40);
            Button1.TabIndex = 22;
            Button1.Text = "Prev";
            Button1.UseVisualStyleBackColor = false;
            Button1.Click += Button1_Click;
            // 
            // rdCarte
            // 
            rdCarte.Appearance = Appearance.Button;
            rdCarte.BackColor = Color.DeepSkyBlue;
            rdCarte.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdCarte.ForeColor = SystemColors.ControlText;
            rdCarte.Image = (Image) resources.GetObject("rdCarte.Image");
            rdCarte.ImageAlign = ContentAlignment.TopCenter;
            rdCarte.ImeMode = ImeMode.NoControl;
            rdCarte.Location = new Point(140, 168);
            rdCarte.Name = "rdCarte";
            rdCarte.Size = new Size(140, 80);
            rdCarte.TabIndex = 18;
            rdCarte.Text = "Carte &Blanche";
            rdCarte.TextAlign = ContentAlignment.BottomCenter;
            rdCarte.UseVisualStyleBackColor = false;
            rdCarte.Visible = false;
            rdCarte.CheckedChanged += rdCarte_CheckedChanged;
            // 
            // rdComp
            // 
            rdComp.Appearance = Appearance.Button;
            rdComp.BackColor = Color.Lime;
            rdComp.Font = new Font("Microsoft Sans Serif", 12.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdComp.ForeColor = SystemColors.ControlText;
            rdComp.Image = (Image) resources.GetObject("rdComp.Image");
            rdComp.ImageAlign = ContentAlignment.TopCenter;
            rdComp.ImeMode = ImeMode.NoControl;
            rdComp.Location = new Point(0, 168);
            rdComp.Name = "rdComp";
            rdComp.Size = new Size(140, 80);
            rdComp.TabIndex = 16;
            rdComp.Text = "C&omplimentary";
            rdComp.TextAlign = ContentAlignment.BottomCenter;
            rdComp.UseVisualStyleBackColor = false;
            rdComp.Visible = false;
            rdComp.CheckedChanged += rdComp_CheckedChanged;
            // 
            // rdDiners
            // 
            rdDiners.Appearance = Appearance.Button;
            rdDiners.BackColor = Color.SeaShell;
            rdDiners.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdDiners.ForeColor = SystemColors.ControlText;
            rdDiners.Image = (Image) resources.GetObject("rdDiners.Image");
            rdDiners.ImageAlign = ContentAlignment.TopCenter;
            rdDiners.ImeMode = ImeMode.NoControl;
            rdDiners.Location = new Point(280, 88);
            rdDiners.Name = "rdDiners";
            rdDiners.Size = new Size(140, 80);
            rdDiners.TabIndex = 14;
            rdDiners.Text = "Di&ners Club";
            rdDiners.TextAlign = ContentAlignment.BottomCenter;
            rdDiners.UseVisualStyleBackColor = false;
            rdDiners.Visible = false;
            rdDiners.CheckedChanged += rdDiners_CheckedChanged;
            // 
            // rdATM
            // 
            rdATM.Appearance = Appearance.Button;
            rdATM.BackColor = Color.NavajoWhite;
            rdATM.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdATM.ForeColor = SystemColors.ControlText;
            rdATM.Image = (Image) resources.GetObject("rdATM.Image");
            rdATM.ImageAlign = ContentAlignment.TopCenter;
            rdATM.ImeMode = ImeMode.NoControl;
            rdATM.Location = new Point(140, 88);
            rdATM.Name = "rdATM";
            rdATM.Size = new Size(140, 80);
            rdATM.TabIndex = 13;
            rdATM.Text = "A&TM/Debit";
            rdATM.TextAlign = ContentAlignment.BottomCenter;
            rdATM.UseVisualStyleBackColor = false;
            rdATM.Visible = false;
            rdATM.CheckedChanged += rdATM_CheckedChanged;
            // 
            // rdCheck
            // 
            rdCheck.Appearance = Appearance.Button;
            rdCheck.BackColor = Color.LightGoldenrodYellow;
            rdCheck.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdCheck.ForeColor = SystemColors.ControlText;
            rdCheck.Image = (Image) resources.GetObject("rdCheck.Image");
            rdCheck.ImageAlign = ContentAlignment.TopCenter;
            rdCheck.ImeMode = ImeMode.NoControl;
            rdCheck.Location = new Point(0, 88);
            rdCheck.Name = "rdCheck";
            rdCheck.Size = new Size(140, 80);
            rdCheck.TabIndex = 12;
            rdCheck.Text = "&Check";
            rdCheck.TextAlign = ContentAlignment.BottomCenter;
            rdCheck.UseVisualStyleBackColor = false;
            rdCheck.Visible = false;
            rdCheck.CheckedChanged += rdCheck_CheckedChanged;
            // 
            // rdDis
            // 
            rdDis.Appearance = Appearance.Button;
            rdDis.BackColor = Color.Azure;
            rdDis.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdDis.ForeColor = SystemColors.ControlText;
            rdDis.Image = (Image) resources.GetObject("rdDis.Image");
            rdDis.ImageAlign = ContentAlignment.TopCenter;
            rdDis.ImeMode = ImeMode.NoControl;
            rdDis.Location = new Point(420, 8);
            rdDis.Name = "rdDis";
            rdDis.Size = new Size(140, 80);
            rdDis.TabIndex = 9;
            rdDis.Text = "&Discover";
            rdDis.TextAlign = ContentAlignment.BottomCenter;
            rdDis.UseVisualStyleBackColor = false;
            rdDis.Visible = false;
            rdDis.CheckedChanged += rdDis_CheckedChanged;
            // 
            // rdAm
            // 
            rdAm.Appearance = Appearance.Button;
            rdAm.BackColor = Color.PowderBlue;
            rdAm.Font = new Font("Microsoft Sans Serif", 12.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdAm.ForeColor = SystemColors.ControlText;
            rdAm.Image = (Image) resources.GetObject("rdAm.Image");
            rdAm.ImageAlign = ContentAlignment.TopCenter;
            rdAm.ImeMode = ImeMode.NoControl;
            rdAm.Location = new Point(280, 8);
            rdAm.Name = "rdAm";
            rdAm.Size = new Size(140, 80);
            rdAm.TabIndex = 8;
            rdAm.Text = "&American Express";
            rdAm.TextAlign = ContentAlignment.BottomCenter;
            rdAm.UseVisualStyleBackColor = false;
            rdAm.Visible = false;
            rdAm.CheckedChanged += rdAm_CheckedChanged;
            // 
            // rdMaster
            // 
            rdMaster.Appearance = Appearance.Button;
            rdMaster.BackColor = Color.MediumTurquoise;
            rdMaster.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdMaster.ForeColor = SystemColors.ControlText;
            rdMaster.Image = (Image) resources.GetObject("rdMaster.Image");
            rdMaster.ImageAlign = ContentAlignment.TopCenter;
            rdMaster.ImeMode = ImeMode.NoControl;
            rdMaster.Location = new Point(140, 8);
            rdMaster.Name = "rdMaster";
            rdMaster.Size = new Size(140, 80);
            rdMaster.TabIndex = 7;
            rdMaster.Text = "&Master";
            rdMaster.TextAlign = ContentAlignment.BottomCenter;
            rdMaster.UseVisualStyleBackColor = false;
            rdMaster.Visible = false;
            rdMaster.CheckedChanged += rdMaster_CheckedChanged;
            // 
            // rdvisa
            // 
            rdvisa.Appearance = Appearance.Button;
            rdvisa.BackColor = SystemColors.ActiveCaption;
            rdvisa.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdvisa.ForeColor = SystemColors.ControlText;
            rdvisa.Image = (Image) resources.GetObject("rdvisa.Image");
            rdvisa.ImageAlign = ContentAlignment.TopCenter;
            rdvisa.ImeMode = ImeMode.NoControl;
            rdvisa.Location = new Point(0, 8);
            rdvisa.Name = "rdvisa";
            rdvisa.Size = new Size(140, 80);
            rdvisa.TabIndex = 6;
            rdvisa.Text = "&Visa";
            rdvisa.TextAlign = ContentAlignment.BottomCenter;
            rdvisa.UseVisualStyleBackColor = false;
            rdvisa.Visible = false;
            rdvisa.CheckedChanged += rdvisa_CheckedChanged;
            // 
            // rdGift
            // 
            rdGift.Appearance = Appearance.Button;
            rdGift.BackColor = Color.DarkOrange;
            rdGift.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdGift.ForeColor = SystemColors.ControlText;
            rdGift.Image = (Image) resources.GetObject("rdGift.Image");
            rdGift.ImageAlign = ContentAlignment.TopCenter;
            rdGift.ImeMode = ImeMode.NoControl;
            rdGift.Location = new Point(420, 88);
            rdGift.Name = "rdGift";
            rdGift.Size = new Size(140, 80);
            rdGift.TabIndex = 15;
            rdGift.Text = "GiftCard";
            rdGift.TextAlign = ContentAlignment.BottomCenter;
            rdGift.UseVisualStyleBackColor = false;
            rdGift.Visible = false;
            rdGift.CheckedChanged += rdGift_CheckedChanged;
            // 
            // rdHouse
            // 
            rdHouse.Appearance = Appearance.Button;
            rdHouse.BackColor = Color.Cornsilk;
            rdHouse.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdHouse.ForeColor = SystemColors.ControlText;
            rdHouse.Image = (Image) resources.GetObject("rdHouse.Image");
            rdHouse.ImageAlign = ContentAlignment.TopCenter;
            rdHouse.ImeMode = ImeMode.NoControl;
            rdHouse.Location = new Point(280, 168);
            rdHouse.Name = "rdHouse";
            rdHouse.Size = new Size(140, 80);
            rdHouse.TabIndex = 17;
            rdHouse.Text = "&House Acct";
            rdHouse.TextAlign = ContentAlignment.BottomCenter;
            rdHouse.UseVisualStyleBackColor = false;
            rdHouse.Visible = false;
            rdHouse.CheckedChanged += rdHouse_CheckedChanged;
            // 
            // rdCash
            // 
            rdCash.Appearance = Appearance.Button;
            rdCash.BackColor = Color.Yellow;
            rdCash.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdCash.ForeColor = SystemColors.ControlText;
            rdCash.Image = (Image) resources.GetObject("rdCash.Image");
            rdCash.ImageAlign = ContentAlignment.TopCenter;
            rdCash.ImeMode = ImeMode.NoControl;
            rdCash.Location = new Point(416, 168);
            rdCash.Name = "rdCash";
            rdCash.Size = new Size(140, 80);
            rdCash.TabIndex = 10;
            rdCash.Text = "&Cash";
            rdCash.TextAlign = ContentAlignment.BottomCenter;
            rdCash.UseVisualStyleBackColor = false;
            rdCash.CheckedChanged += rdCash_CheckedChanged;
            // 
            // bnDot
            // 
            bnDot.BackColor = Color.SkyBlue;
            bnDot.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnDot.ForeColor = SystemColors.ControlText;
            bnDot.ImeMode = ImeMode.NoControl;
            bnDot.Location = new Point(96, 288);
            bnDot.Name = "bnDot";
            bnDot.Size = new Size(88, 72);
            bnDot.TabIndex = 10;
            bnDot.Text = "00";
            bnDot.UseVisualStyleBackColor = false;
            bnDot.Click += bnDot_Click;
            // 
            // rdPrev
            // 
            rdPrev.Appearance = Appearance.Button;
            rdPrev.FlatStyle = FlatStyle.System;
            rdPrev.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            rdPrev.ImeMode = ImeMode.NoControl;
            rdPrev.Location = new Point(171, 2);
            rdPrev.Name = "rdPrev";
            rdPrev.Size = new Size(85, 70);
            rdPrev.TabIndex = 3;
            rdPrev.Text = "Prev Card";
            rdPrev.TextAlign = ContentAlignment.MiddleCenter;
            rdPrev.UseVisualStyleBackColor = true;
            rdPrev.CheckedChanged += rdPrev_CheckedChanged;
            // 
            // GiftBalance
            // 
            GiftBalance.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            GiftBalance.ImeMode = ImeMode.NoControl;
            GiftBalance.Location = new Point(298, 438);
            GiftBalance.Name = "GiftBalance";
            GiftBalance.Size = new Size(258, 36);
            GiftBalance.TabIndex = 68;
            // 
            // lbCR
            // 
            lbCR.Font = new Font("Times New Roman", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            lbCR.ImeMode = ImeMode.NoControl;
            lbCR.Location = new Point(232, 40);
            lbCR.Name = "lbCR";
            lbCR.Size = new Size(32, 24);
            lbCR.TabIndex = 24;
            // 
            // bnback
            // 
            bnback.BackColor = Color.Plum;
            bnback.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnback.ForeColor = SystemColors.ControlText;
            bnback.ImeMode = ImeMode.NoControl;
            bnback.Location = new Point(96, 360);
            bnback.Name = "bnback";
            bnback.Size = new Size(88, 72);
            bnback.TabIndex = 23;
            bnback.Text = "<-";
            bnback.UseVisualStyleBackColor = false;
            bnback.Click += bnback_Click_1;
            // 
            // GBconfirm
            // 
            GBconfirm.Controls.Add(chkReceipt);
            GBconfirm.Controls.Add(bnPrint);
            GBconfirm.Controls.Add(txtchange);
            GBconfirm.Controls.Add(lbchange);
            GBconfirm.Controls.Add(bnconfirm);
            GBconfirm.Controls.Add(Button22);
            GBconfirm.Location = new Point(328, 126);
            GBconfirm.Name = "GBconfirm";
            GBconfirm.Size = new Size(224, 187);
            GBconfirm.TabIndex = 22;
            GBconfirm.TabStop = false;
            GBconfirm.Visible = false;
            // 
            // chkReceipt
            // 
            chkReceipt.Font = new Font("Microsoft Sans Serif", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            chkReceipt.ImeMode = ImeMode.NoControl;
            chkReceipt.Location = new Point(8, 133);
            chkReceipt.Name = "chkReceipt";
            chkReceipt.Size = new Size(208, 49);
            chkReceipt.TabIndex = 66;
            chkReceipt.Text = "Print Receipt";
            chkReceipt.TextAlign = ContentAlignment.MiddleCenter;
            chkReceipt.CheckedChanged += chkReceipt_CheckedChanged;
            // 
            // bnPrint
            // 
            bnPrint.BackColor = Color.BurlyWood;
            bnPrint.FlatStyle = FlatStyle.Flat;
            bnPrint.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnPrint.ForeColor = SystemColors.ControlText;
            bnPrint.ImeMode = ImeMode.NoControl;
            bnPrint.Location = new Point(8, 133);
            bnPrint.Name = "bnPrint";
            bnPrint.Size = new Size(208, 40);
            bnPrint.TabIndex = 19;
            bnPrint.Text = "Print &Reciept";
            bnPrint.UseVisualStyleBackColor = false;
            bnPrint.Visible = false;
            // 
            // txtchange
            // 
            txtchange.Font = new Font("Microsoft Sans Serif", 12F);
            txtchange.Location = new Point(104, 8);
            txtchange.Name = "txtchange";
            txtchange.ReadOnly = true;
            txtchange.Size = new Size(104, 26);
            txtchange.TabIndex = 16;
            // 
            // lbchange
            // 
            lbchange.Font = new Font("Times New Roman", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            lbchange.ForeColor = SystemColors.ControlText;
            lbchange.ImeMode = ImeMode.NoControl;
            lbchange.Location = new Point(8, 8);
            lbchange.Name = "lbchange";
            lbchange.Size = new Size(104, 23);
            lbchange.TabIndex = 13;
            lbchange.Text = "Change";
            lbchange.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bnconfirm
            // 
            bnconfirm.BackColor = Color.Yellow;
            bnconfirm.FlatStyle = FlatStyle.Flat;
            bnconfirm.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnconfirm.ForeColor = SystemColors.ControlText;
            bnconfirm.ImeMode = ImeMode.NoControl;
            bnconfirm.Location = new Point(0, 40);
            bnconfirm.Name = "bnconfirm";
            bnconfirm.Size = new Size(112, 90);
            bnconfirm.TabIndex = 17;
            bnconfirm.Text = "Con&firm";
            bnconfirm.UseVisualStyleBackColor = false;
            bnconfirm.Click += bnconfirm_Click;
            // 
            // Button22
            // 
            Button22.BackColor = Color.Orange;
            Button22.FlatStyle = FlatStyle.Flat;
            Button22.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            Button22.ForeColor = SystemColors.ControlText;
            Button22.ImeMode = ImeMode.NoControl;
            Button22.Location = new Point(112, 40);
            Button22.Name = "Button22";
            Button22.Size = new Size(112, 90);
            Button22.TabIndex = 18;
            Button22.Text = "Cance&l";
            Button22.UseVisualStyleBackColor = false;
            Button22.Click += Button22_Click_1;
            // 
            // btnTip
            // 
            btnTip.BackColor = Color.Snow;
            btnTip.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            btnTip.ForeColor = SystemColors.ControlText;
            btnTip.Image = (Image) resources.GetObject("btnTip.Image");
            btnTip.ImageAlign = ContentAlignment.MiddleRight;
            btnTip.ImeMode = ImeMode.NoControl;
            btnTip.Location = new Point(443, 326);
            btnTip.Name = "btnTip";
            btnTip.Size = new Size(112, 38);
            btnTip.TabIndex = 63;
            btnTip.Text = "  Tip     ";
            btnTip.TextAlign = ContentAlignment.MiddleLeft;
            btnTip.UseVisualStyleBackColor = false;
            btnTip.Click += btnTip_Click_1;
            // 
            // TabPage1
            // 
            TabPage1.Controls.Add(rdPrev);
            TabPage1.Controls.Add(rdKeyed);
            TabPage1.Controls.Add(rdswiped);
            TabPage1.Font = new Font("Microsoft Sans Serif", 14.25F);
            TabPage1.ForeColor = SystemColors.ControlText;
            TabPage1.Location = new Point(4, 41);
            TabPage1.Name = "TabPage1";
            TabPage1.Padding = new Padding(3);
            TabPage1.Size = new Size(262, 70);
            TabPage1.TabIndex = 0;
            TabPage1.Text = "Prev Auth";
            TabPage1.UseVisualStyleBackColor = true;
            TabPage1.Enter += TabPage1_Enter;
            // 
            // rdKeyed
            // 
            rdKeyed.Appearance = Appearance.Button;
            rdKeyed.FlatStyle = FlatStyle.System;
            rdKeyed.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdKeyed.ImeMode = ImeMode.NoControl;
            rdKeyed.Location = new Point(87, 2);
            rdKeyed.Name = "rdKeyed";
            rdKeyed.Size = new Size(85, 70);
            rdKeyed.TabIndex = 2;
            rdKeyed.Text = "Keyed";
            rdKeyed.TextAlign = ContentAlignment.MiddleCenter;
            rdKeyed.UseVisualStyleBackColor = true;
            rdKeyed.CheckedChanged += rdKeyed_CheckedChanged;
            // 
            // rdswiped
            // 
            rdswiped.Appearance = Appearance.Button;
            rdswiped.Checked = true;
            rdswiped.FlatStyle = FlatStyle.System;
            rdswiped.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            rdswiped.ImeMode = ImeMode.NoControl;
            rdswiped.Location = new Point(4, 2);
            rdswiped.Name = "rdswiped";
            rdswiped.Size = new Size(85, 70);
            rdswiped.TabIndex = 1;
            rdswiped.TabStop = true;
            rdswiped.Text = "Swiped";
            rdswiped.TextAlign = ContentAlignment.MiddleCenter;
            rdswiped.UseVisualStyleBackColor = true;
            rdswiped.CheckedChanged += rdswiped_CheckedChanged;
            // 
            // txtnote2
            // 
            txtnote2.Location = new Point(8, 434);
            txtnote2.Multiline = true;
            txtnote2.Name = "txtnote2";
            txtnote2.Size = new Size(264, 40);
            txtnote2.TabIndex = 67;
            // 
            // tabCredMethod
            // 
            tabCredMethod.Appearance = TabAppearance.Buttons;
            tabCredMethod.Controls.Add(TabPage1);
            tabCredMethod.Controls.Add(TabPage2);
            tabCredMethod.Font = new Font("Microsoft Sans Serif", 18F);
            tabCredMethod.Location = new Point(298, 9);
            tabCredMethod.Name = "tabCredMethod";
            tabCredMethod.SelectedIndex = 0;
            tabCredMethod.Size = new Size(270, 115);
            tabCredMethod.TabIndex = 66;
            tabCredMethod.Visible = false;
            // 
            // TabPage2
            // 
            TabPage2.Controls.Add(rdSPrev);
            TabPage2.Controls.Add(rdSKeyed);
            TabPage2.Controls.Add(rdSSwiped);
            TabPage2.Location = new Point(4, 41);
            TabPage2.Name = "TabPage2";
            TabPage2.Padding = new Padding(3);
            TabPage2.Size = new Size(262, 70);
            TabPage2.TabIndex = 1;
            TabPage2.Text = "Sale Method";
            TabPage2.UseVisualStyleBackColor = true;
            TabPage2.Enter += TabPage2_Enter;
            // 
            // rdSPrev
            // 
            rdSPrev.Appearance = Appearance.Button;
            rdSPrev.FlatStyle = FlatStyle.System;
            rdSPrev.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            rdSPrev.ImeMode = ImeMode.NoControl;
            rdSPrev.Location = new Point(169, 1);
            rdSPrev.Name = "rdSPrev";
            rdSPrev.Size = new Size(85, 70);
            rdSPrev.TabIndex = 6;
            rdSPrev.Text = "Prev Card";
            rdSPrev.TextAlign = ContentAlignment.MiddleCenter;
            rdSPrev.UseVisualStyleBackColor = true;
            rdSPrev.CheckedChanged += rdSPrev_CheckedChanged;
            // 
            // rdSKeyed
            // 
            rdSKeyed.Appearance = Appearance.Button;
            rdSKeyed.FlatStyle = FlatStyle.System;
            rdSKeyed.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            rdSKeyed.ImeMode = ImeMode.NoControl;
            rdSKeyed.Location = new Point(85, 1);
            rdSKeyed.Name = "rdSKeyed";
            rdSKeyed.Size = new Size(85, 70);
            rdSKeyed.TabIndex = 5;
            rdSKeyed.Text = "Keyed";
            rdSKeyed.TextAlign = ContentAlignment.MiddleCenter;
            rdSKeyed.UseVisualStyleBackColor = true;
            rdSKeyed.CheckedChanged += rdSKeyed_CheckedChanged;
            // 
            // rdSSwiped
            // 
            rdSSwiped.Appearance = Appearance.Button;
            rdSSwiped.Checked = true;
            rdSSwiped.FlatStyle = FlatStyle.System;
            rdSSwiped.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            rdSSwiped.ImeMode = ImeMode.NoControl;
            rdSSwiped.Location = new Point(2, 1);
            rdSSwiped.Name = "rdSSwiped";
            rdSSwiped.Size = new Size(85, 70);
            rdSSwiped.TabIndex = 4;
            rdSSwiped.TabStop = true;
            rdSSwiped.Text = "Swiped";
            rdSSwiped.TextAlign = ContentAlignment.MiddleCenter;
            rdSSwiped.UseVisualStyleBackColor = true;
            rdSSwiped.CheckedChanged += rdSSwiped_CheckedChanged;
            // 
            // GroupBox4
            // 
            GroupBox4.Controls.Add(Button2);
            GroupBox4.Controls.Add(Button1);
            GroupBox4.Controls.Add(ListView1);
            GroupBox4.Controls.Add(bnpr);
            GroupBox4.Controls.Add(bnsplit);
            GroupBox4.Controls.Add(Button25);
            GroupBox4.Controls.Add(lbpayment);
            GroupBox4.ForeColor = SystemColors.ControlText;
            GroupBox4.Location = new Point(8, -1);
            GroupBox4.Name = "GroupBox4";
            GroupBox4.Size = new Size(416, 760);
            GroupBox4.TabIndex = 9;
            GroupBox4.TabStop = false;
            GroupBox4.Text = "Invoice Info";
            // 
            // lbpayment
            // 
            lbpayment.BackColor = Color.Silver;
            lbpayment.BorderStyle = BorderStyle.None;
            lbpayment.Font = new Font("NSimSun", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            lbpayment.ForeColor = Color.RoyalBlue;
            lbpayment.ItemHeight = 16;
            lbpayment.Location = new Point(8, 16);
            lbpayment.Name = "lbpayment";
            lbpayment.SelectionMode = SelectionMode.None;
            lbpayment.Size = new Size(400, 432);
            lbpayment.TabIndex = 8;
            lbpayment.SelectedIndexChanged += lbpayment_SelectedIndexChanged;
            // 
            // Label4
            // 
            Label4.Font = new Font("Times New Roman", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            Label4.ForeColor = SystemColors.ControlText;
            Label4.ImeMode = ImeMode.NoControl;
            Label4.Location = new Point(16, 16);
            Label4.Name = "Label4";
            Label4.Size = new Size(56, 23);
            Label4.TabIndex = 19;
            Label4.Text = "Total";
            // 
            // Label1
            // 
            Label1.Font = new Font("Times New Roman", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            Label1.ForeColor = SystemColors.ControlText;
            Label1.ImeMode = ImeMode.NoControl;
            Label1.Location = new Point(128, 16);
            Label1.Name = "Label1";
            Label1.Size = new Size(80, 23);
            Label1.TabIndex = 12;
            Label1.Text = "Amount";
            // 
            // txttotal
            // 
            txttotal.Cursor = Cursors.Default;
            txttotal.Font = new Font("Microsoft Sans Serif", 12F);
            txttotal.Location = new Point(8, 40);
            txttotal.Name = "txttotal";
            txttotal.ReadOnly = true;
            txttotal.Size = new Size(80, 26);
            txttotal.TabIndex = 20;
            // 
            // GroupBox2
            // 
            GroupBox2.Controls.Add(GroupBox3);
            GroupBox2.Controls.Add(rdCarte);
            GroupBox2.Controls.Add(rdComp);
            GroupBox2.Controls.Add(rdDiners);
            GroupBox2.Controls.Add(rdATM);
            GroupBox2.Controls.Add(rdCheck);
            GroupBox2.Controls.Add(rdDis);
            GroupBox2.Controls.Add(rdAm);
            GroupBox2.Controls.Add(rdMaster);
            GroupBox2.Controls.Add(rdvisa);
            GroupBox2.Controls.Add(rdGift);
            GroupBox2.Controls.Add(rdHouse);
            GroupBox2.Controls.Add(rdCash);
            GroupBox2.ForeColor = SystemColors.ControlLight;
            GroupBox2.Location = new Point(432, 15);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new Size(584, 752);
            GroupBox2.TabIndex = 8;
            GroupBox2.TabStop = false;
            // 
            // GroupBox3
            // 
            GroupBox3.Controls.Add(bnUseVIPCard);
            GroupBox3.Controls.Add(GiftBalance);
            GroupBox3.Controls.Add(txtnote2);
            GroupBox3.Controls.Add(tabCredMethod);
            GroupBox3.Controls.Add(btnTip);
            GroupBox3.Controls.Add(lbCR);
            GroupBox3.Controls.Add(bnback);
            GroupBox3.Controls.Add(GBconfirm);
            GroupBox3.Controls.Add(bnOK);
            GroupBox3.Controls.Add(txttotal);
            GroupBox3.Controls.Add(Label4);
            GroupBox3.Controls.Add(Label1);
            GroupBox3.Controls.Add(bnC);
            GroupBox3.Controls.Add(bnDot);
            GroupBox3.Controls.Add(bn0);
            GroupBox3.Controls.Add(bn3);
            GroupBox3.Controls.Add(bn2);
            GroupBox3.Controls.Add(bn1);
            GroupBox3.Controls.Add(bn5);
            GroupBox3.Controls.Add(bn4);
            GroupBox3.Controls.Add(bn8);
            GroupBox3.Controls.Add(bn7);
            GroupBox3.Controls.Add(bn6);
            GroupBox3.Controls.Add(bn9);
            GroupBox3.Controls.Add(bnTAXchange);
            GroupBox3.Controls.Add(chktaxable);
            GroupBox3.Controls.Add(bnDiscount);
            GroupBox3.Controls.Add(txtinput);
            GroupBox3.Controls.Add(pnDebit);
            GroupBox3.ForeColor = SystemColors.ControlText;
            GroupBox3.Location = new Point(0, 264);
            GroupBox3.Name = "GroupBox3";
            GroupBox3.Size = new Size(568, 480);
            GroupBox3.TabIndex = 19;
            GroupBox3.TabStop = false;
            GroupBox3.Text = "Caculate Invoice";
            // 
            // bnOK
            // 
            bnOK.BackColor = Color.Orange;
            bnOK.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnOK.ForeColor = SystemColors.ControlText;
            bnOK.ImeMode = ImeMode.NoControl;
            bnOK.Location = new Point(184, 288);
            bnOK.Name = "bnOK";
            bnOK.Size = new Size(88, 144);
            bnOK.TabIndex = 21;
            bnOK.Text = "O&K";
            bnOK.UseVisualStyleBackColor = false;
            bnOK.Click += bnOK_Click;
            // 
            // bnC
            // 
            bnC.BackColor = Color.Chartreuse;
            bnC.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnC.ForeColor = SystemColors.ControlText;
            bnC.ImeMode = ImeMode.NoControl;
            bnC.Location = new Point(8, 360);
            bnC.Name = "bnC";
            bnC.Size = new Size(88, 72);
            bnC.TabIndex = 11;
            bnC.Text = "C";
            bnC.UseVisualStyleBackColor = false;
            bnC.Click += bnC_Click;
            // 
            // prDoc
            // 
            prDoc.PrintPage += PrintDocument1_PrintPage_1;
            // 
            // bnUseVIPCard
            // 
            bnUseVIPCard.Anchor = ((AnchorStyles) ((AnchorStyles.Left | AnchorStyles.Right)));
            bnUseVIPCard.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bnUseVIPCard.BackColor = Color.Chartreuse;
            bnUseVIPCard.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            bnUseVIPCard.ImageAlign = ContentAlignment.MiddleRight;
            bnUseVIPCard.ImeMode = ImeMode.NoControl;
            bnUseVIPCard.Location = new Point(325, 326);
            bnUseVIPCard.Name = "bnUseVIPCard";
            bnUseVIPCard.Size = new Size(112, 38);
            bnUseVIPCard.TabIndex = 70;
            bnUseVIPCard.Text = "VipCard";
            bnUseVIPCard.UseVisualStyleBackColor = false;
            bnUseVIPCard.Click += bnUseVIPCard_Click;
            // 
            // frmCreditCardPayment
            // 
            BackColor = SystemColors.ControlLight;
            ClientSize = new Size(1024, 766);
            ControlBox = false;
            Controls.Add(GroupBox4);
            Controls.Add(GroupBox2);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmCreditCardPayment";
            ShowInTaskbar = false;
            WindowState = FormWindowState.Maximized;
            Load += frmPayment_Load;
            Closing += frmPayment_Closing;
            pnDebit.ResumeLayout(false);
            pnDebit.PerformLayout();
            GBconfirm.ResumeLayout(false);
            GBconfirm.PerformLayout();
            TabPage1.ResumeLayout(false);
            tabCredMethod.ResumeLayout(false);
            TabPage2.ResumeLayout(false);
            GroupBox4.ResumeLayout(false);
            GroupBox2.ResumeLayout(false);
            GroupBox3.ResumeLayout(false);
            GroupBox3.PerformLayout();
            ResumeLayout(false);
        }
    }
}
