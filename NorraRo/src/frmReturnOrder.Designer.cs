namespace NorraRo
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmReturnOrder : Form
    {
        /// <summary>
        /// Builds the layout; handlers are wired here, buttons stay invisible until enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.btExit = new System.Windows.Forms.Button();
            this.palSection = new System.Windows.Forms.Panel();
            this.rd11 = new System.Windows.Forms.RadioButton();
            this.rd10 = new System.Windows.Forms.RadioButton();
            this.rd9 = new System.Windows.Forms.RadioButton();
            this.rd8 = new System.Windows.Forms.RadioButton();
            this.rd7 = new System.Windows.Forms.RadioButton();
            this.rd6 = new System.Windows.Forms.RadioButton();
            this.rd5 = new System.Windows.Forms.RadioButton();
            this.rd4 = new System.Windows.Forms.RadioButton();
            this.rd3 = new System.Windows.Forms.RadioButton();
            this.rd2 = new System.Windows.Forms.RadioButton();
            this.rd1 = new System.Windows.Forms.RadioButton();
            this.rd0 = new System.Windows.Forms.RadioButton();
            this.bnnemenu = new System.Windows.Forms.Button();
            this.bnpvmenu = new System.Windows.Forms.Button();
            this.plSubMenu = new System.Windows.Forms.Panel();
            this.palCata = new System.Windows.Forms.Panel();
            this.Ca33 = new System.Windows.Forms.RadioButton();
            this.Ca32 = new System.Windows.Forms.RadioButton();
            this.Ca31 = new System.Windows.Forms.RadioButton();
            this.Ca30 = new System.Windows.Forms.RadioButton();
            this.Ca29 = new System.Windows.Forms.RadioButton();
            this.Ca28 = new System.Windows.Forms.RadioButton();
            this.Ca27 = new System.Windows.Forms.RadioButton();
            this.Ca26 = new System.Windows.Forms.RadioButton();
            this.Ca25 = new System.Windows.Forms.RadioButton();
            this.Ca24 = new System.Windows.Forms.RadioButton();
            this.Ca23 = new System.Windows.Forms.RadioButton();
            this.Ca22 = new System.Windows.Forms.RadioButton();
            this.Ca21 = new System.Windows.Forms.RadioButton();
            this.Ca20 = new System.Windows.Forms.RadioButton();
            this.Ca19 = new System.Windows.Forms.RadioButton();
            this.Ca18 = new System.Windows.Forms.RadioButton();
            this.Ca17 = new System.Windows.Forms.RadioButton();
            this.Ca16 = new System.Windows.Forms.RadioButton();
            this.Ca15 = new System.Windows.Forms.RadioButton();
            this.Ca14 = new System.Windows.Forms.RadioButton();
            this.Ca13 = new System.Windows.Forms.RadioButton();
            this.Ca12 = new System.Windows.Forms.RadioButton();
            this.Ca11 = new System.Windows.Forms.RadioButton();
            this.Ca10 = new System.Windows.Forms.RadioButton();
            this.Ca9 = new System.Windows.Forms.RadioButton();
            this.Ca8 = new System.Windows.Forms.RadioButton();
            this.Ca7 = new System.Windows.Forms.RadioButton();
            this.Ca6 = new System.Windows.Forms.RadioButton();
            this.Ca5 = new System.Windows.Forms.RadioButton();
            this.Ca4 = new System.Windows.Forms.RadioButton();
            this.Ca3 = new System.Windows.Forms.RadioButton();
            this.Ca2 = new System.Windows.Forms.RadioButton();
            this.Ca1 = new System.Windows.Forms.RadioButton();
            this.Ca0 = new System.Windows.Forms.RadioButton();
            this.bnpvcat = new System.Windows.Forms.Button();
            this.bnnecat = new System.Windows.Forms.Button();
            this.btnSpPrevPage = new System.Windows.Forms.Button();
            this.btnSpNextPage = new System.Windows.Forms.Button();
            this.Pnlist = new System.Windows.Forms.Panel();
            this.lbOrderType = new System.Windows.Forms.Label();
            this.BtLang = new System.Windows.Forms.Button();
            this.bndn = new System.Windows.Forms.Button();
            this.bnUp = new System.Windows.Forms.Button();
            this.lbItems = new System.Windows.Forms.Label();
            this.palShow = new System.Windows.Forms.Panel();
            this.palMenu = new System.Windows.Forms.Panel();
            this.bn0 = new System.Windows.Forms.Button();
            this.bn43 = new System.Windows.Forms.Button();
            this.bn42 = new System.Windows.Forms.Button();
            this.bn41 = new System.Windows.Forms.Button();
            this.bn40 = new System.Windows.Forms.Button();
            this.bn39 = new System.Windows.Forms.Button();
            this.bn38 = new System.Windows.Forms.Button();
            this.bn37 = new System.Windows.Forms.Button();
            this.bn36 = new System.Windows.Forms.Button();
            this.bn35 = new System.Windows.Forms.Button();
            this.bn34 = new System.Windows.Forms.Button();
            this.bn33 = new System.Windows.Forms.Button();
            this.bn32 = new System.Windows.Forms.Button();
            this.bn31 = new System.Windows.Forms.Button();
            this.bn30 = new System.Windows.Forms.Button();
            this.bn29 = new System.Windows.Forms.Button();
            this.bn28 = new System.Windows.Forms.Button();
            this.bn27 = new System.Windows.Forms.Button();
            this.bn26 = new System.Windows.Forms.Button();
            this.bn25 = new System.Windows.Forms.Button();
            this.bn24 = new System.Windows.Forms.Button();
            this.bn23 = new System.Windows.Forms.Button();
            this.bn22 = new System.Windows.Forms.Button();
            this.bn21 = new System.Windows.Forms.Button();
            this.bn20 = new System.Windows.Forms.Button();
            this.bn19 = new System.Windows.Forms.Button();
            this.bn18 = new System.Windows.Forms.Button();
            this.bn17 = new System.Windows.Forms.Button();
            this.bn16 = new System.Windows.Forms.Button();
            this.bn15 = new System.Windows.Forms.Button();
            this.bn14 = new System.Windows.Forms.Button();
            this.bn13 = new System.Windows.Forms.Button();
            this.bn12 = new System.Windows.Forms.Button();
            this.bn11 = new System.Windows.Forms.Button();
            this.bn10 = new System.Windows.Forms.Button();
            this.bn9 = new System.Windows.Forms.Button();
            this.bn8 = new System.Windows.Forms.Button();
            this.bn7 = new System.Windows.Forms.Button();
            this.bn6 = new System.Windows.Forms.Button();
            this.bn5 = new System.Windows.Forms.Button();
            this.bn4 = new System.Windows.Forms.Button();
            this.bn3 = new System.Windows.Forms.Button();
            this.bn2 = new System.Windows.Forms.Button();
            this.bn1 = new System.Windows.Forms.Button();
            this.palQuickSp = new System.Windows.Forms.Panel();
            this.rdPrev = new System.Windows.Forms.RadioButton();
            this.rdKeyed = new System.Windows.Forms.RadioButton();
            this.rdswiped = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.lbMini = new System.Windows.Forms.Label();
            this.PnListbk = new System.Windows.Forms.Panel();
            this.palQcash = new System.Windows.Forms.Panel();
            this.lblSubtotal = new System.Windows.Forms.Label();
            this.lblTax = new System.Windows.Forms.Label();
            this.ltTax = new System.Windows.Forms.Label();
            this.lbconclusion = new System.Windows.Forms.Label();
            this.ltSubtotal = new System.Windows.Forms.Label();
            this.ltTotal = new System.Windows.Forms.Label();
            this.BnAddOne = new System.Windows.Forms.Button();
            this.BnMinsOne = new System.Windows.Forms.Button();
            this.palSaleOp = new System.Windows.Forms.Panel();
            this.bnReturnOrder = new System.Windows.Forms.Button();
            this.palSection.SuspendLayout();
            this.palCata.SuspendLayout();
            this.palShow.SuspendLayout();
            this.palMenu.SuspendLayout();
            this.palQcash.SuspendLayout();
            this.palSaleOp.SuspendLayout();
            this.SuspendLayout();
            // 
            // btExit
            // 
            this.btExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.btExit.Location = new System.Drawing.Point(397, 0);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(120, 55);
            this.btExit.TabIndex = 8;
            this.btExit.Text = "Exit";
            this.btExit.UseVisualStyleBackColor = false;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // palSection
            // 
            this.palSection.Controls.Add(this.rd11);
            this.palSection.Controls.Add(this.rd10);
            this.palSection.Controls.Add(this.rd9);
            this.palSection.Controls.Add(this.rd8);
            this.palSection.Controls.Add(this.rd7);
            this.palSection.Controls.Add(this.rd6);
            this.palSection.Controls.Add(this.rd5);
            this.palSection.Controls.Add(this.rd4);
            this.palSection.Controls.Add(this.rd3);
            this.palSection.Controls.Add(this.rd2);
            this.palSection.Controls.Add(this.rd1);
            this.palSection.Controls.Add(this.rd0);
            this.palSection.Location = new System.Drawing.Point(438, 12);
            this.palSection.Name = "palSection";
            this.palSection.Size = new System.Drawing.Size(212, 349);
            this.palSection.TabIndex = 9;
            // 
            // rd11
            // 
            this.rd11.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd11.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd11.Location = new System.Drawing.Point(109, 282);
            this.rd11.Name = "Section11";
            this.rd11.Size = new System.Drawing.Size(100, 50);
            this.rd11.TabIndex = 14;
            this.rd11.Tag = "12";
            this.rd11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd11.UseVisualStyleBackColor = false;
            // 
            // rd10
            // 
            this.rd10.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd10.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd10.Location = new System.Drawing.Point(3, 282);
            this.rd10.Name = "Section10";
            this.rd10.Size = new System.Drawing.Size(100, 50);
            this.rd10.TabIndex = 13;
            this.rd10.Tag = "11";
            this.rd10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd10.UseVisualStyleBackColor = false;
            // 
            // rd9
            // 
            this.rd9.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd9.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd9.Location = new System.Drawing.Point(109, 224);
            this.rd9.Name = "Section9";
            this.rd9.Size = new System.Drawing.Size(100, 50);
            this.rd9.TabIndex = 12;
            this.rd9.Tag = "10";
            this.rd9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd9.UseVisualStyleBackColor = false;
            // 
            // rd8
            // 
            this.rd8.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd8.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd8.Location = new System.Drawing.Point(3, 224);
            this.rd8.Name = "Section8";
            this.rd8.Size = new System.Drawing.Size(100, 50);
            this.rd8.TabIndex = 11;
            this.rd8.Tag = "9";
            this.rd8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd8.UseVisualStyleBackColor = false;
            // 
            // rd7
            // 
            this.rd7.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd7.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd7.Location = new System.Drawing.Point(109, 171);
            this.rd7.Name = "Section7";
            this.rd7.Size = new System.Drawing.Size(100, 50);
            this.rd7.TabIndex = 10;
            this.rd7.Tag = "8";
            this.rd7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd7.UseVisualStyleBackColor = false;
            // 
            // rd6
            // 
            this.rd6.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd6.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd6.Location = new System.Drawing.Point(3, 171);
            this.rd6.Name = "Section6";
            this.rd6.Size = new System.Drawing.Size(100, 50);
            this.rd6.TabIndex = 9;
            this.rd6.Tag = "7";
            this.rd6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd6.UseVisualStyleBackColor = false;
            // 
            // rd5
            // 
            this.rd5.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd5.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd5.Location = new System.Drawing.Point(109, 115);
            this.rd5.Name = "Section5";
            this.rd5.Size = new System.Drawing.Size(100, 50);
            this.rd5.TabIndex = 8;
            this.rd5.Tag = "6";
            this.rd5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd5.UseVisualStyleBackColor = false;
            // 
            // rd4
            // 
            this.rd4.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd4.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd4.Location = new System.Drawing.Point(3, 115);
            this.rd4.Name = "Section4";
            this.rd4.Size = new System.Drawing.Size(100, 50);
            this.rd4.TabIndex = 7;
            this.rd4.Tag = "5";
            this.rd4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd4.UseVisualStyleBackColor = false;
            // 
            // rd3
            // 
            this.rd3.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd3.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd3.Location = new System.Drawing.Point(109, 59);
            this.rd3.Name = "Section3";
            this.rd3.Size = new System.Drawing.Size(100, 50);
            this.rd3.TabIndex = 6;
            this.rd3.Tag = "4";
            this.rd3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd3.UseVisualStyleBackColor = false;
            // 
            // rd2
            // 
            this.rd2.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd2.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd2.Location = new System.Drawing.Point(3, 59);
            this.rd2.Name = "Section2";
            this.rd2.Size = new System.Drawing.Size(100, 50);
            this.rd2.TabIndex = 5;
            this.rd2.Tag = "3";
            this.rd2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd2.UseVisualStyleBackColor = false;
            // 
            // rd1
            // 
            this.rd1.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd1.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd1.Location = new System.Drawing.Point(109, 3);
            this.rd1.Name = "Section1";
            this.rd1.Size = new System.Drawing.Size(100, 50);
            this.rd1.TabIndex = 4;
            this.rd1.Tag = "2";
            this.rd1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd1.UseVisualStyleBackColor = false;
            // 
            // rd0
            // 
            this.rd0.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd0.BackColor = System.Drawing.Color.DarkMagenta;
            this.rd0.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd0.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rd0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd0.Location = new System.Drawing.Point(3, 3);
            this.rd0.Name = "Section0";
            this.rd0.Size = new System.Drawing.Size(100, 50);
            this.rd0.TabIndex = 3;
            this.rd0.Tag = "1";
            this.rd0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd0.UseVisualStyleBackColor = false;
            // 
            // bnnemenu
            // 
            this.bnnemenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bnnemenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnnemenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnnemenu.Location = new System.Drawing.Point(524, 595);
            this.bnnemenu.Name = "bnnemenu";
            this.bnnemenu.Size = new System.Drawing.Size(112, 57);
            this.bnnemenu.TabIndex = 120;
            this.bnnemenu.Text = "=>";
            this.bnnemenu.UseVisualStyleBackColor = false;
            this.bnnemenu.Visible = false;
            this.bnnemenu.Click += new System.EventHandler(this.bnnemenu_Click);
            // 
            // bnpvmenu
            // 
            this.bnpvmenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bnpvmenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnpvmenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnpvmenu.Location = new System.Drawing.Point(406, 595);
            this.bnpvmenu.Name = "bnpvmenu";
            this.bnpvmenu.Size = new System.Drawing.Size(112, 57);
            this.bnpvmenu.TabIndex = 119;
            this.bnpvmenu.Text = "<=";
            this.bnpvmenu.UseVisualStyleBackColor = false;
            this.bnpvmenu.Visible = false;
            this.bnpvmenu.Click += new System.EventHandler(this.bnpvmenu_Click);
            // 
            // plSubMenu
            // 
            this.plSubMenu.BackColor = System.Drawing.Color.Aquamarine;
            this.plSubMenu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.plSubMenu.Location = new System.Drawing.Point(15, 593);
            this.plSubMenu.Name = "plSubMenu";
            this.plSubMenu.Size = new System.Drawing.Size(112, 52);
            this.plSubMenu.TabIndex = 119;
            this.plSubMenu.Visible = false;
            // 
            // palCata
            // 
            this.palCata.Controls.Add(this.Ca33);
            this.palCata.Controls.Add(this.Ca32);
            this.palCata.Controls.Add(this.Ca31);
            this.palCata.Controls.Add(this.Ca30);
            this.palCata.Controls.Add(this.Ca29);
            this.palCata.Controls.Add(this.Ca28);
            this.palCata.Controls.Add(this.Ca27);
            this.palCata.Controls.Add(this.Ca26);
            this.palCata.Controls.Add(this.Ca25);
            this.palCata.Controls.Add(this.Ca24);
            this.palCata.Controls.Add(this.Ca23);
            this.palCata.Controls.Add(this.Ca22);
            this.palCata.Controls.Add(this.Ca21);
            this.palCata.Controls.Add(this.Ca20);
            this.palCata.Controls.Add(this.Ca19);
            this.palCata.Controls.Add(this.Ca18);
            this.palCata.Controls.Add(this.Ca17);
            this.palCata.Controls.Add(this.Ca16);
            this.palCata.Controls.Add(this.Ca15);
            this.palCata.Controls.Add(this.Ca14);
            this.palCata.Controls.Add(this.Ca13);
            this.palCata.Controls.Add(this.Ca12);
            this.palCata.Controls.Add(this.Ca11);
            this.palCata.Controls.Add(this.Ca10);
            this.palCata.Controls.Add(this.Ca9);
            this.palCata.Controls.Add(this.Ca8);
            this.palCata.Controls.Add(this.Ca7);
            this.palCata.Controls.Add(this.Ca6);
            this.palCata.Controls.Add(this.Ca5);
            this.palCata.Controls.Add(this.Ca4);
            this.palCata.Controls.Add(this.Ca3);
            this.palCata.Controls.Add(this.Ca2);
            this.palCata.Controls.Add(this.Ca1);
            this.palCata.Controls.Add(this.Ca0);
            this.palCata.Location = new System.Drawing.Point(482, 7);
            this.palCata.Name = "palCata";
            this.palCata.Size = new System.Drawing.Size(228, 505);
            this.palCata.TabIndex = 11;
            // 
            // Ca33
            // 
            this.Ca33.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca33.BackColor = System.Drawing.Color.Khaki;
            this.Ca33.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca33.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca33.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca33.Location = new System.Drawing.Point(118, 444);
            this.Ca33.Name = "Ca33";
            this.Ca33.Size = new System.Drawing.Size(100, 50);
            this.Ca33.TabIndex = 38;
            this.Ca33.Tag = "2";
            this.Ca33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca33.UseVisualStyleBackColor = false;
            // 
            // Ca32
            // 
            this.Ca32.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca32.BackColor = System.Drawing.Color.Khaki;
            this.Ca32.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca32.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca32.Location = new System.Drawing.Point(12, 444);
            this.Ca32.Name = "Ca32";
            this.Ca32.Size = new System.Drawing.Size(100, 50);
            this.Ca32.TabIndex = 37;
            this.Ca32.Tag = "1";
            this.Ca32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca32.UseVisualStyleBackColor = false;
            // 
            // Ca31
            // 
            this.Ca31.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca31.BackColor = System.Drawing.Color.Khaki;
            this.Ca31.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca31.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca31.Location = new System.Drawing.Point(118, 401);
            this.Ca31.Name = "Ca31";
            this.Ca31.Size = new System.Drawing.Size(100, 50);
            this.Ca31.TabIndex = 36;
            this.Ca31.Tag = "2";
            this.Ca31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca31.UseVisualStyleBackColor = false;
            // 
            // Ca30
            // 
            this.Ca30.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca30.BackColor = System.Drawing.Color.Khaki;
            this.Ca30.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca30.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca30.Location = new System.Drawing.Point(12, 401);
            this.Ca30.Name = "Ca30";
            this.Ca30.Size = new System.Drawing.Size(100, 50);
            this.Ca30.TabIndex = 35;
            this.Ca30.Tag = "1";
            this.Ca30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca30.UseVisualStyleBackColor = false;
            // 
            // Ca29
            // 
            this.Ca29.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca29.BackColor = System.Drawing.Color.Khaki;
            this.Ca29.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca29.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca29.Location = new System.Drawing.Point(118, 378);
            this.Ca29.Name = "Ca29";
            this.Ca29.Size = new System.Drawing.Size(100, 50);
            this.Ca29.TabIndex = 34;
            this.Ca29.Tag = "2";
            this.Ca29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca29.UseVisualStyleBackColor = false;
            // 
            // Ca28
            // 
            this.Ca28.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca28.BackColor = System.Drawing.Color.Khaki;
            this.Ca28.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca28.Location = new System.Drawing.Point(12, 378);
            this.Ca28.Name = "Ca28";
            this.Ca28.Size = new System.Drawing.Size(100, 50);
            this.Ca28.TabIndex = 33;
            this.Ca28.Tag = "1";
            this.Ca28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca28.UseVisualStyleBackColor = false;
            // 
            // Ca27
            // 
            this.Ca27.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca27.BackColor = System.Drawing.Color.Khaki;
            this.Ca27.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca27.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca27.Location = new System.Drawing.Point(118, 351);
            this.Ca27.Name = "Ca27";
            this.Ca27.Size = new System.Drawing.Size(100, 50);
            this.Ca27.TabIndex = 32;
            this.Ca27.Tag = "2";
            this.Ca27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca27.UseVisualStyleBackColor = false;
            // 
            // Ca26
            // 
            this.Ca26.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca26.BackColor = System.Drawing.Color.Khaki;
            this.Ca26.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca26.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca26.Location = new System.Drawing.Point(12, 351);
            this.Ca26.Name = "Ca26";
            this.Ca26.Size = new System.Drawing.Size(100, 50);
            this.Ca26.TabIndex = 31;
            this.Ca26.Tag = "1";
            this.Ca26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca26.UseVisualStyleBackColor = false;
            // 
            // Ca25
            // 
            this.Ca25.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca25.BackColor = System.Drawing.Color.Khaki;
            this.Ca25.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca25.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca25.Location = new System.Drawing.Point(118, 323);
            this.Ca25.Name = "Ca25";
            this.Ca25.Size = new System.Drawing.Size(100, 50);
            this.Ca25.TabIndex = 30;
            this.Ca25.Tag = "2";
            this.Ca25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca25.UseVisualStyleBackColor = false;
            // 
            // Ca24
            // 
            this.Ca24.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca24.BackColor = System.Drawing.Color.Khaki;
            this.Ca24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca24.Location = new System.Drawing.Point(12, 323);
            this.Ca24.Name = "Ca24";
            this.Ca24.Size = new System.Drawing.Size(100, 50);
            this.Ca24.TabIndex = 29;
            this.Ca24.Tag = "1";
            this.Ca24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca24.UseVisualStyleBackColor = false;
            // 
            // Ca23
            // 
            this.Ca23.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca23.BackColor = System.Drawing.Color.Khaki;
            this.Ca23.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca23.Location = new System.Drawing.Point(118, 298);
            this.Ca23.Name = "Ca23";
            this.Ca23.Size = new System.Drawing.Size(100, 50);
            this.Ca23.TabIndex = 28;
            this.Ca23.Tag = "2";
            this.Ca23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca23.UseVisualStyleBackColor = false;
            // 
            // Ca22
            // 
            this.Ca22.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca22.BackColor = System.Drawing.Color.Khaki;
            this.Ca22.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca22.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca22.Location = new System.Drawing.Point(12, 298);
            this.Ca22.Name = "Ca22";
            this.Ca22.Size = new System.Drawing.Size(100, 50);
            this.Ca22.TabIndex = 27;
            this.Ca22.Tag = "1";
            this.Ca22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca22.UseVisualStyleBackColor = false;
            // 
            // Ca21
            // 
            this.Ca21.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca21.BackColor = System.Drawing.Color.Khaki;
            this.Ca21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca21.Location = new System.Drawing.Point(118, 266);
            this.Ca21.Name = "Ca21";
            this.Ca21.Size = new System.Drawing.Size(100, 50);
            this.Ca21.TabIndex = 26;
            this.Ca21.Tag = "2";
            this.Ca21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca21.UseVisualStyleBackColor = false;
            // 
            // Ca20
            // 
            this.Ca20.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca20.BackColor = System.Drawing.Color.Khaki;
            this.Ca20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca20.Location = new System.Drawing.Point(12, 266);
            this.Ca20.Name = "Ca20";
            this.Ca20.Size = new System.Drawing.Size(100, 50);
            this.Ca20.TabIndex = 25;
            this.Ca20.Tag = "1";
            this.Ca20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca20.UseVisualStyleBackColor = false;
            // 
            // Ca19
            // 
            this.Ca19.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca19.BackColor = System.Drawing.Color.Khaki;
            this.Ca19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca19.Location = new System.Drawing.Point(118, 241);
            this.Ca19.Name = "Ca19";
            this.Ca19.Size = new System.Drawing.Size(100, 50);
            this.Ca19.TabIndex = 24;
            this.Ca19.Tag = "2";
            this.Ca19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca19.UseVisualStyleBackColor = false;
            // 
            // Ca18
            // 
            this.Ca18.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca18.BackColor = System.Drawing.Color.Khaki;
            this.Ca18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca18.Location = new System.Drawing.Point(12, 241);
            this.Ca18.Name = "Ca18";
            this.Ca18.Size = new System.Drawing.Size(100, 50);
            this.Ca18.TabIndex = 23;
            this.Ca18.Tag = "1";
            this.Ca18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca18.UseVisualStyleBackColor = false;
            // 
            // Ca17
            // 
            this.Ca17.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca17.BackColor = System.Drawing.Color.Khaki;
            this.Ca17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca17.Location = new System.Drawing.Point(118, 219);
            this.Ca17.Name = "Ca17";
            this.Ca17.Size = new System.Drawing.Size(100, 50);
            this.Ca17.TabIndex = 22;
            this.Ca17.Tag = "2";
            this.Ca17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca17.UseVisualStyleBackColor = false;
            // 
            // Ca16
            // 
            this.Ca16.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca16.BackColor = System.Drawing.Color.Khaki;
            this.Ca16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca16.Location = new System.Drawing.Point(12, 219);
            this.Ca16.Name = "Ca16";
            this.Ca16.Size = new System.Drawing.Size(100, 50);
            this.Ca16.TabIndex = 21;
            this.Ca16.Tag = "1";
            this.Ca16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca16.UseVisualStyleBackColor = false;
            // 
            // Ca15
            // 
            this.Ca15.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca15.BackColor = System.Drawing.Color.Khaki;
            this.Ca15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca15.Location = new System.Drawing.Point(118, 195);
            this.Ca15.Name = "Ca15";
            this.Ca15.Size = new System.Drawing.Size(100, 50);
            this.Ca15.TabIndex = 20;
            this.Ca15.Tag = "2";
            this.Ca15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca15.UseVisualStyleBackColor = false;
            // 
            // Ca14
            // 
            this.Ca14.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca14.BackColor = System.Drawing.Color.Khaki;
            this.Ca14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca14.Location = new System.Drawing.Point(12, 195);
            this.Ca14.Name = "Ca14";
            this.Ca14.Size = new System.Drawing.Size(100, 50);
            this.Ca14.TabIndex = 19;
            this.Ca14.Tag = "1";
            this.Ca14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca14.UseVisualStyleBackColor = false;
            // 
            // Ca13
            // 
            this.Ca13.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca13.BackColor = System.Drawing.Color.Khaki;
            this.Ca13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca13.Location = new System.Drawing.Point(118, 167);
            this.Ca13.Name = "Ca13";
            this.Ca13.Size = new System.Drawing.Size(100, 50);
            this.Ca13.TabIndex = 18;
            this.Ca13.Tag = "2";
            this.Ca13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca13.UseVisualStyleBackColor = false;
            // 
            // Ca12
            // 
            this.Ca12.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca12.BackColor = System.Drawing.Color.Khaki;
            this.Ca12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca12.Location = new System.Drawing.Point(12, 167);
            this.Ca12.Name = "Ca12";
            this.Ca12.Size = new System.Drawing.Size(100, 50);
            this.Ca12.TabIndex = 17;
            this.Ca12.Tag = "1";
            this.Ca12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca12.UseVisualStyleBackColor = false;
            // 
            // Ca11
            // 
            this.Ca11.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca11.BackColor = System.Drawing.Color.Khaki;
            this.Ca11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca11.Location = new System.Drawing.Point(118, 139);
            this.Ca11.Name = "Ca11";
            this.Ca11.Size = new System.Drawing.Size(100, 50);
            this.Ca11.TabIndex = 16;
            this.Ca11.Tag = "2";
            this.Ca11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca11.UseVisualStyleBackColor = false;
            // 
            // Ca10
            // 
            this.Ca10.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca10.BackColor = System.Drawing.Color.Khaki;
            this.Ca10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca10.Location = new System.Drawing.Point(12, 139);
            this.Ca10.Name = "Ca10";
            this.Ca10.Size = new System.Drawing.Size(100, 50);
            this.Ca10.TabIndex = 15;
            this.Ca10.Tag = "1";
            this.Ca10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca10.UseVisualStyleBackColor = false;
            // 
            // Ca9
            // 
            this.Ca9.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca9.BackColor = System.Drawing.Color.Khaki;
            this.Ca9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca9.Location = new System.Drawing.Point(118, 114);
            this.Ca9.Name = "Ca9";
            this.Ca9.Size = new System.Drawing.Size(100, 50);
            this.Ca9.TabIndex = 14;
            this.Ca9.Tag = "2";
            this.Ca9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca9.UseVisualStyleBackColor = false;
            // 
            // Ca8
            // 
            this.Ca8.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca8.BackColor = System.Drawing.Color.Khaki;
            this.Ca8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca8.Location = new System.Drawing.Point(12, 114);
            this.Ca8.Name = "Ca8";
            this.Ca8.Size = new System.Drawing.Size(100, 50);
            this.Ca8.TabIndex = 13;
            this.Ca8.Tag = "1";
            this.Ca8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca8.UseVisualStyleBackColor = false;
            // 
            // Ca7
            // 
            this.Ca7.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca7.BackColor = System.Drawing.Color.Khaki;
            this.Ca7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca7.Location = new System.Drawing.Point(118, 90);
            this.Ca7.Name = "Ca7";
            this.Ca7.Size = new System.Drawing.Size(100, 50);
            this.Ca7.TabIndex = 12;
            this.Ca7.Tag = "2";
            this.Ca7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca7.UseVisualStyleBackColor = false;
            // 
            // Ca6
            // 
            this.Ca6.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca6.BackColor = System.Drawing.Color.Khaki;
            this.Ca6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca6.Location = new System.Drawing.Point(12, 90);
            this.Ca6.Name = "Ca6";
            this.Ca6.Size = new System.Drawing.Size(100, 50);
            this.Ca6.TabIndex = 11;
            this.Ca6.Tag = "1";
            this.Ca6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca6.UseVisualStyleBackColor = false;
            // 
            // Ca5
            // 
            this.Ca5.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca5.BackColor = System.Drawing.Color.Khaki;
            this.Ca5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca5.Location = new System.Drawing.Point(118, 63);
            this.Ca5.Name = "Ca5";
            this.Ca5.Size = new System.Drawing.Size(100, 50);
            this.Ca5.TabIndex = 10;
            this.Ca5.Tag = "2";
            this.Ca5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca5.UseVisualStyleBackColor = false;
            // 
            // Ca4
            // 
            this.Ca4.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca4.BackColor = System.Drawing.Color.Khaki;
            this.Ca4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca4.Location = new System.Drawing.Point(12, 63);
            this.Ca4.Name = "Ca4";
            this.Ca4.Size = new System.Drawing.Size(100, 50);
            this.Ca4.TabIndex = 9;
            this.Ca4.Tag = "1";
            this.Ca4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca4.UseVisualStyleBackColor = false;
            // 
            // Ca3
            // 
            this.Ca3.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca3.BackColor = System.Drawing.Color.Khaki;
            this.Ca3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca3.Location = new System.Drawing.Point(118, 37);
            this.Ca3.Name = "Ca3";
            this.Ca3.Size = new System.Drawing.Size(100, 50);
            this.Ca3.TabIndex = 8;
            this.Ca3.Tag = "2";
            this.Ca3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca3.UseVisualStyleBackColor = false;
            // 
            // Ca2
            // 
            this.Ca2.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca2.BackColor = System.Drawing.Color.Khaki;
            this.Ca2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca2.Location = new System.Drawing.Point(12, 37);
            this.Ca2.Name = "Ca2";
            this.Ca2.Size = new System.Drawing.Size(100, 50);
            this.Ca2.TabIndex = 7;
            this.Ca2.Tag = "1";
            this.Ca2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca2.UseVisualStyleBackColor = false;
            // 
            // Ca1
            // 
            this.Ca1.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca1.BackColor = System.Drawing.Color.Khaki;
            this.Ca1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca1.Location = new System.Drawing.Point(118, 10);
            this.Ca1.Name = "Ca1";
            this.Ca1.Size = new System.Drawing.Size(100, 50);
            this.Ca1.TabIndex = 6;
            this.Ca1.Tag = "2";
            this.Ca1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca1.UseVisualStyleBackColor = false;
            // 
            // Ca0
            // 
            this.Ca0.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ca0.BackColor = System.Drawing.Color.Khaki;
            this.Ca0.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Ca0.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Ca0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Ca0.Location = new System.Drawing.Point(12, 10);
            this.Ca0.Name = "Ca0";
            this.Ca0.Size = new System.Drawing.Size(100, 50);
            this.Ca0.TabIndex = 5;
            this.Ca0.Tag = "1";
            this.Ca0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ca0.UseVisualStyleBackColor = false;
            // 
            // bnpvcat
            // 
            this.bnpvcat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bnpvcat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnpvcat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnpvcat.Location = new System.Drawing.Point(438, 532);
            this.bnpvcat.Name = "bnpvcat";
            this.bnpvcat.Size = new System.Drawing.Size(112, 57);
            this.bnpvcat.TabIndex = 117;
            this.bnpvcat.Text = "<=";
            this.bnpvcat.UseVisualStyleBackColor = false;
            this.bnpvcat.Click += new System.EventHandler(this.bnpvcat_Click);
            // 
            // bnnecat
            // 
            this.bnnecat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bnnecat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnnecat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnnecat.Location = new System.Drawing.Point(556, 530);
            this.bnnecat.Name = "bnnecat";
            this.bnnecat.Size = new System.Drawing.Size(112, 57);
            this.bnnecat.TabIndex = 118;
            this.bnnecat.Text = "=>";
            this.bnnecat.UseVisualStyleBackColor = false;
            this.bnnecat.Click += new System.EventHandler(this.bnnecat_Click);
            // 
            // btnSpPrevPage
            // 
            this.btnSpPrevPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnSpPrevPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnSpPrevPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSpPrevPage.Location = new System.Drawing.Point(133, 595);
            this.btnSpPrevPage.Name = "btnSpPrevPage";
            this.btnSpPrevPage.Size = new System.Drawing.Size(112, 57);
            this.btnSpPrevPage.TabIndex = 121;
            this.btnSpPrevPage.Text = "<=";
            this.btnSpPrevPage.UseVisualStyleBackColor = false;
            this.btnSpPrevPage.Visible = false;
            this.btnSpPrevPage.Click += new System.EventHandler(this.btnSpPrevPage_Click);
            // 
            // btnSpNextPage
            // 
            this.btnSpNextPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnSpNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnSpNextPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSpNextPage.Location = new System.Drawing.Point(251, 595);
            this.btnSpNextPage.Name = "btnSpNextPage";
            this.btnSpNextPage.Size = new System.Drawing.Size(112, 57);
            this.btnSpNextPage.TabIndex = 122;
            this.btnSpNextPage.Text = "=>";
            this.btnSpNextPage.UseVisualStyleBackColor = false;
            this.btnSpNextPage.Visible = false;
            this.btnSpNextPage.Click += new System.EventHandler(this.btnSpNextPage_Click);
            // 
            // Pnlist
            // 
            this.Pnlist.Location = new System.Drawing.Point(18, 68);
            this.Pnlist.Name = "Pnlist";
            this.Pnlist.Size = new System.Drawing.Size(40, 417);
            this.Pnlist.TabIndex = 14;
            // 
            // lbOrderType
            // 
            this.lbOrderType.AutoSize = true;
            this.lbOrderType.BackColor = System.Drawing.SystemColors.Control;
            this.lbOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.lbOrderType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbOrderType.Location = new System.Drawing.Point(11, 8);
            this.lbOrderType.Name = "lbOrderType";
            this.lbOrderType.Size = new System.Drawing.Size(165, 29);
            this.lbOrderType.TabIndex = 63;
            this.lbOrderType.Text = "Return Order";
            this.lbOrderType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtLang
            // 
            this.BtLang.BackColor = System.Drawing.Color.BurlyWood;
            this.BtLang.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.BtLang.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtLang.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtLang.Location = new System.Drawing.Point(0, 0);
            this.BtLang.Name = "BtLang";
            this.BtLang.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.BtLang.Size = new System.Drawing.Size(120, 55);
            this.BtLang.TabIndex = 101;
            this.BtLang.Text = "Eng&lish/中文";
            this.BtLang.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtLang.UseVisualStyleBackColor = false;
            this.BtLang.Click += new System.EventHandler(this.BtLang_Click);
            // 
            // bndn
            // 
            this.bndn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bndn.Enabled = false;
            this.bndn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bndn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.bndn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bndn.Location = new System.Drawing.Point(65, 3);
            this.bndn.Name = "bndn";
            this.bndn.Size = new System.Drawing.Size(59, 66);
            this.bndn.TabIndex = 111;
            this.bndn.Text = "Next Page";
            this.bndn.UseVisualStyleBackColor = false;
            this.bndn.Click += new System.EventHandler(this.bndn_Click);
            // 
            // bnUp
            // 
            this.bnUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bnUp.Enabled = false;
            this.bnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.bnUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnUp.Location = new System.Drawing.Point(3, 3);
            this.bnUp.Name = "bnUp";
            this.bnUp.Size = new System.Drawing.Size(59, 66);
            this.bnUp.TabIndex = 112;
            this.bnUp.Text = "Prev Page";
            this.bnUp.UseVisualStyleBackColor = false;
            this.bnUp.Click += new System.EventHandler(this.bnUp_Click);
            // 
            // lbItems
            // 
            this.lbItems.AutoSize = true;
            this.lbItems.BackColor = System.Drawing.SystemColors.Control;
            this.lbItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbItems.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbItems.Location = new System.Drawing.Point(17, 36);
            this.lbItems.Name = "lbItems";
            this.lbItems.Size = new System.Drawing.Size(16, 16);
            this.lbItems.TabIndex = 124;
            this.lbItems.Text = "0";
            this.lbItems.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // palShow
            // 
            this.palShow.Controls.Add(this.btnSpPrevPage);
            this.palShow.Controls.Add(this.btnSpNextPage);
            this.palShow.Controls.Add(this.bnpvmenu);
            this.palShow.Controls.Add(this.plSubMenu);
            this.palShow.Controls.Add(this.bnnemenu);
            this.palShow.Controls.Add(this.bnnecat);
            this.palShow.Controls.Add(this.bnpvcat);
            this.palShow.Controls.Add(this.palCata);
            this.palShow.Controls.Add(this.palSection);
            this.palShow.Controls.Add(this.palMenu);
            this.palShow.Controls.Add(this.palQuickSp);
            this.palShow.Location = new System.Drawing.Point(1020, 12);
            this.palShow.Name = "palShow";
            this.palShow.Size = new System.Drawing.Size(700, 650);
            this.palShow.TabIndex = 127;
            // 
            // palMenu
            // 
            this.palMenu.Controls.Add(this.bn0);
            this.palMenu.Controls.Add(this.bn43);
            this.palMenu.Controls.Add(this.bn42);
            this.palMenu.Controls.Add(this.bn41);
            this.palMenu.Controls.Add(this.bn40);
            this.palMenu.Controls.Add(this.bn39);
            this.palMenu.Controls.Add(this.bn38);
            this.palMenu.Controls.Add(this.bn37);
            this.palMenu.Controls.Add(this.bn36);
            this.palMenu.Controls.Add(this.bn35);
            this.palMenu.Controls.Add(this.bn34);
            this.palMenu.Controls.Add(this.bn33);
            this.palMenu.Controls.Add(this.bn32);
            this.palMenu.Controls.Add(this.bn31);
            this.palMenu.Controls.Add(this.bn30);
            this.palMenu.Controls.Add(this.bn29);
            this.palMenu.Controls.Add(this.bn28);
            this.palMenu.Controls.Add(this.bn27);
            this.palMenu.Controls.Add(this.bn26);
            this.palMenu.Controls.Add(this.bn25);
            this.palMenu.Controls.Add(this.bn24);
            this.palMenu.Controls.Add(this.bn23);
            this.palMenu.Controls.Add(this.bn22);
            this.palMenu.Controls.Add(this.bn21);
            this.palMenu.Controls.Add(this.bn20);
            this.palMenu.Controls.Add(this.bn19);
            this.palMenu.Controls.Add(this.bn18);
            this.palMenu.Controls.Add(this.bn17);
            this.palMenu.Controls.Add(this.bn16);
            this.palMenu.Controls.Add(this.bn15);
            this.palMenu.Controls.Add(this.bn14);
            this.palMenu.Controls.Add(this.bn13);
            this.palMenu.Controls.Add(this.bn12);
            this.palMenu.Controls.Add(this.bn11);
            this.palMenu.Controls.Add(this.bn10);
            this.palMenu.Controls.Add(this.bn9);
            this.palMenu.Controls.Add(this.bn8);
            this.palMenu.Controls.Add(this.bn7);
            this.palMenu.Controls.Add(this.bn6);
            this.palMenu.Controls.Add(this.bn5);
            this.palMenu.Controls.Add(this.bn4);
            this.palMenu.Controls.Add(this.bn3);
            this.palMenu.Controls.Add(this.bn2);
            this.palMenu.Controls.Add(this.bn1);
            this.palMenu.Location = new System.Drawing.Point(11, 7);
            this.palMenu.Name = "palMenu";
            this.palMenu.Size = new System.Drawing.Size(419, 582);
            this.palMenu.TabIndex = 10;
            // 
            // bn0
            // 
            this.bn0.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn0.Location = new System.Drawing.Point(310, 524);
            this.bn0.Name = "bn0";
            this.bn0.Size = new System.Drawing.Size(100, 50);
            this.bn0.TabIndex = 161;
            this.bn0.UseVisualStyleBackColor = false;
            // 
            // bn43
            // 
            this.bn43.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn43.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn43.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn43.Location = new System.Drawing.Point(208, 524);
            this.bn43.Name = "bn43";
            this.bn43.Size = new System.Drawing.Size(100, 50);
            this.bn43.TabIndex = 160;
            this.bn43.UseVisualStyleBackColor = false;
            // 
            // bn42
            // 
            this.bn42.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn42.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn42.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn42.Location = new System.Drawing.Point(106, 524);
            this.bn42.Name = "bn42";
            this.bn42.Size = new System.Drawing.Size(100, 50);
            this.bn42.TabIndex = 159;
            this.bn42.UseVisualStyleBackColor = false;
            // 
            // bn41
            // 
            this.bn41.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn41.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn41.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn41.Location = new System.Drawing.Point(4, 524);
            this.bn41.Name = "bn41";
            this.bn41.Size = new System.Drawing.Size(100, 50);
            this.bn41.TabIndex = 158;
            this.bn41.UseVisualStyleBackColor = false;
            // 
            // bn40
            // 
            this.bn40.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn40.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn40.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn40.Location = new System.Drawing.Point(309, 470);
            this.bn40.Name = "bn40";
            this.bn40.Size = new System.Drawing.Size(100, 50);
            this.bn40.TabIndex = 157;
            this.bn40.UseVisualStyleBackColor = false;
            // 
            // bn39
            // 
            this.bn39.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn39.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn39.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn39.Location = new System.Drawing.Point(207, 470);
            this.bn39.Name = "bn39";
            this.bn39.Size = new System.Drawing.Size(100, 50);
            this.bn39.TabIndex = 156;
            this.bn39.UseVisualStyleBackColor = false;
            // 
            // bn38
            // 
            this.bn38.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn38.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn38.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn38.Location = new System.Drawing.Point(105, 470);
            this.bn38.Name = "bn38";
            this.bn38.Size = new System.Drawing.Size(100, 50);
            this.bn38.TabIndex = 155;
            this.bn38.UseVisualStyleBackColor = false;
            // 
            // bn37
            // 
            this.bn37.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn37.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn37.Location = new System.Drawing.Point(3, 470);
            this.bn37.Name = "bn37";
            this.bn37.Size = new System.Drawing.Size(100, 50);
            this.bn37.TabIndex = 154;
            this.bn37.UseVisualStyleBackColor = false;
            // 
            // bn36
            // 
            this.bn36.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn36.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn36.Location = new System.Drawing.Point(309, 418);
            this.bn36.Name = "bn36";
            this.bn36.Size = new System.Drawing.Size(100, 50);
            this.bn36.TabIndex = 153;
            this.bn36.UseVisualStyleBackColor = false;
            // 
            // bn35
            // 
            this.bn35.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn35.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn35.Location = new System.Drawing.Point(207, 418);
            this.bn35.Name = "bn35";
            this.bn35.Size = new System.Drawing.Size(100, 50);
            this.bn35.TabIndex = 152;
            this.bn35.UseVisualStyleBackColor = false;
            // 
            // bn34
            // 
            this.bn34.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn34.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn34.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn34.Location = new System.Drawing.Point(105, 418);
            this.bn34.Name = "bn34";
            this.bn34.Size = new System.Drawing.Size(100, 50);
            this.bn34.TabIndex = 151;
            this.bn34.UseVisualStyleBackColor = false;
            // 
            // bn33
            // 
            this.bn33.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn33.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn33.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn33.Location = new System.Drawing.Point(3, 418);
            this.bn33.Name = "bn33";
            this.bn33.Size = new System.Drawing.Size(100, 50);
            this.bn33.TabIndex = 150;
            this.bn33.UseVisualStyleBackColor = false;
            // 
            // bn32
            // 
            this.bn32.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn32.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn32.Location = new System.Drawing.Point(309, 366);
            this.bn32.Name = "bn32";
            this.bn32.Size = new System.Drawing.Size(100, 50);
            this.bn32.TabIndex = 149;
            this.bn32.UseVisualStyleBackColor = false;
            // 
            // bn31
            // 
            this.bn31.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn31.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn31.Location = new System.Drawing.Point(207, 366);
            this.bn31.Name = "bn31";
            this.bn31.Size = new System.Drawing.Size(100, 50);
            this.bn31.TabIndex = 148;
            this.bn31.UseVisualStyleBackColor = false;
            // 
            // bn30
            // 
            this.bn30.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn30.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn30.Location = new System.Drawing.Point(105, 366);
            this.bn30.Name = "bn30";
            this.bn30.Size = new System.Drawing.Size(100, 50);
            this.bn30.TabIndex = 147;
            this.bn30.UseVisualStyleBackColor = false;
            // 
            // bn29
            // 
            this.bn29.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn29.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn29.Location = new System.Drawing.Point(3, 366);
            this.bn29.Name = "bn29";
            this.bn29.Size = new System.Drawing.Size(100, 50);
            this.bn29.TabIndex = 146;
            this.bn29.UseVisualStyleBackColor = false;
            // 
            // bn28
            // 
            this.bn28.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn28.Location = new System.Drawing.Point(309, 314);
            this.bn28.Name = "bn28";
            this.bn28.Size = new System.Drawing.Size(100, 50);
            this.bn28.TabIndex = 145;
            this.bn28.UseVisualStyleBackColor = false;
            // 
            // bn27
            // 
            this.bn27.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn27.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn27.Location = new System.Drawing.Point(207, 314);
            this.bn27.Name = "bn27";
            this.bn27.Size = new System.Drawing.Size(100, 50);
            this.bn27.TabIndex = 144;
            this.bn27.UseVisualStyleBackColor = false;
            // 
            // bn26
            // 
            this.bn26.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn26.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn26.Location = new System.Drawing.Point(105, 314);
            this.bn26.Name = "bn26";
            this.bn26.Size = new System.Drawing.Size(100, 50);
            this.bn26.TabIndex = 143;
            this.bn26.UseVisualStyleBackColor = false;
            // 
            // bn25
            // 
            this.bn25.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn25.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn25.Location = new System.Drawing.Point(3, 314);
            this.bn25.Name = "bn25";
            this.bn25.Size = new System.Drawing.Size(100, 50);
            this.bn25.TabIndex = 142;
            this.bn25.UseVisualStyleBackColor = false;
            // 
            // bn24
            // 
            this.bn24.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn24.Location = new System.Drawing.Point(309, 261);
            this.bn24.Name = "bn24";
            this.bn24.Size = new System.Drawing.Size(100, 50);
            this.bn24.TabIndex = 141;
            this.bn24.UseVisualStyleBackColor = false;
            // 
            // bn23
            // 
            this.bn23.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn23.Location = new System.Drawing.Point(207, 261);
            this.bn23.Name = "bn23";
            this.bn23.Size = new System.Drawing.Size(100, 50);
            this.bn23.TabIndex = 140;
            this.bn23.UseVisualStyleBackColor = false;
            // 
            // bn22
            // 
            this.bn22.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn22.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn22.Location = new System.Drawing.Point(105, 261);
            this.bn22.Name = "bn22";
            this.bn22.Size = new System.Drawing.Size(100, 50);
            this.bn22.TabIndex = 139;
            this.bn22.UseVisualStyleBackColor = false;
            // 
            // bn21
            // 
            this.bn21.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn21.Location = new System.Drawing.Point(3, 261);
            this.bn21.Name = "bn21";
            this.bn21.Size = new System.Drawing.Size(100, 50);
            this.bn21.TabIndex = 138;
            this.bn21.UseVisualStyleBackColor = false;
            // 
            // bn20
            // 
            this.bn20.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn20.Location = new System.Drawing.Point(309, 210);
            this.bn20.Name = "bn20";
            this.bn20.Size = new System.Drawing.Size(100, 50);
            this.bn20.TabIndex = 137;
            this.bn20.UseVisualStyleBackColor = false;
            // 
            // bn19
            // 
            this.bn19.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn19.Location = new System.Drawing.Point(207, 210);
            this.bn19.Name = "bn19";
            this.bn19.Size = new System.Drawing.Size(100, 50);
            this.bn19.TabIndex = 136;
            this.bn19.UseVisualStyleBackColor = false;
            // 
            // bn18
            // 
            this.bn18.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn18.Location = new System.Drawing.Point(105, 210);
            this.bn18.Name = "bn18";
            this.bn18.Size = new System.Drawing.Size(100, 50);
            this.bn18.TabIndex = 135;
            this.bn18.UseVisualStyleBackColor = false;
            // 
            // bn17
            // 
            this.bn17.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn17.Location = new System.Drawing.Point(3, 210);
            this.bn17.Name = "bn17";
            this.bn17.Size = new System.Drawing.Size(100, 50);
            this.bn17.TabIndex = 134;
            this.bn17.UseVisualStyleBackColor = false;
            // 
            // bn16
            // 
            this.bn16.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn16.Location = new System.Drawing.Point(309, 160);
            this.bn16.Name = "bn16";
            this.bn16.Size = new System.Drawing.Size(100, 50);
            this.bn16.TabIndex = 133;
            this.bn16.UseVisualStyleBackColor = false;
            // 
            // bn15
            // 
            this.bn15.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn15.Location = new System.Drawing.Point(207, 160);
            this.bn15.Name = "bn15";
            this.bn15.Size = new System.Drawing.Size(100, 50);
            this.bn15.TabIndex = 132;
            this.bn15.UseVisualStyleBackColor = false;
            // 
            // bn14
            // 
            this.bn14.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn14.Location = new System.Drawing.Point(105, 160);
            this.bn14.Name = "bn14";
            this.bn14.Size = new System.Drawing.Size(100, 50);
            this.bn14.TabIndex = 131;
            this.bn14.UseVisualStyleBackColor = false;
            // 
            // bn13
            // 
            this.bn13.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn13.Location = new System.Drawing.Point(3, 160);
            this.bn13.Name = "bn13";
            this.bn13.Size = new System.Drawing.Size(100, 50);
            this.bn13.TabIndex = 130;
            this.bn13.UseVisualStyleBackColor = false;
            // 
            // bn12
            // 
            this.bn12.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn12.Location = new System.Drawing.Point(309, 108);
            this.bn12.Name = "bn12";
            this.bn12.Size = new System.Drawing.Size(100, 50);
            this.bn12.TabIndex = 129;
            this.bn12.UseVisualStyleBackColor = false;
            // 
            // bn11
            // 
            this.bn11.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn11.Location = new System.Drawing.Point(207, 108);
            this.bn11.Name = "bn11";
            this.bn11.Size = new System.Drawing.Size(100, 50);
            this.bn11.TabIndex = 128;
            this.bn11.UseVisualStyleBackColor = false;
            // 
            // bn10
            // 
            this.bn10.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn10.Location = new System.Drawing.Point(105, 108);
            this.bn10.Name = "bn10";
            this.bn10.Size = new System.Drawing.Size(100, 50);
            this.bn10.TabIndex = 127;
            this.bn10.UseVisualStyleBackColor = false;
            // 
            // bn9
            // 
            this.bn9.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn9.Location = new System.Drawing.Point(3, 108);
            this.bn9.Name = "bn9";
            this.bn9.Size = new System.Drawing.Size(100, 50);
            this.bn9.TabIndex = 126;
            this.bn9.UseVisualStyleBackColor = false;
            // 
            // bn8
            // 
            this.bn8.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn8.Location = new System.Drawing.Point(309, 57);
            this.bn8.Name = "bn8";
            this.bn8.Size = new System.Drawing.Size(100, 50);
            this.bn8.TabIndex = 125;
            this.bn8.UseVisualStyleBackColor = false;
            // 
            // bn7
            // 
            this.bn7.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn7.Location = new System.Drawing.Point(207, 57);
            this.bn7.Name = "bn7";
            this.bn7.Size = new System.Drawing.Size(100, 50);
            this.bn7.TabIndex = 124;
            this.bn7.UseVisualStyleBackColor = false;
            // 
            // bn6
            // 
            this.bn6.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn6.Location = new System.Drawing.Point(105, 57);
            this.bn6.Name = "bn6";
            this.bn6.Size = new System.Drawing.Size(100, 50);
            this.bn6.TabIndex = 123;
            this.bn6.UseVisualStyleBackColor = false;
            // 
            // bn5
            // 
            this.bn5.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn5.Location = new System.Drawing.Point(3, 57);
            this.bn5.Name = "bn5";
            this.bn5.Size = new System.Drawing.Size(100, 50);
            this.bn5.TabIndex = 122;
            this.bn5.UseVisualStyleBackColor = false;
            // 
            // bn4
            // 
            this.bn4.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn4.Location = new System.Drawing.Point(309, 5);
            this.bn4.Name = "bn4";
            this.bn4.Size = new System.Drawing.Size(100, 50);
            this.bn4.TabIndex = 121;
            this.bn4.UseVisualStyleBackColor = false;
            // 
            // bn3
            // 
            this.bn3.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn3.Location = new System.Drawing.Point(207, 5);
            this.bn3.Name = "bn3";
            this.bn3.Size = new System.Drawing.Size(100, 50);
            this.bn3.TabIndex = 120;
            this.bn3.UseVisualStyleBackColor = false;
            // 
            // bn2
            // 
            this.bn2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn2.Location = new System.Drawing.Point(105, 5);
            this.bn2.Name = "bn2";
            this.bn2.Size = new System.Drawing.Size(100, 50);
            this.bn2.TabIndex = 119;
            this.bn2.UseVisualStyleBackColor = false;
            // 
            // bn1
            // 
            this.bn1.BackColor = System.Drawing.Color.PaleTurquoise;
            this.bn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn1.Location = new System.Drawing.Point(3, 5);
            this.bn1.Name = "bn1";
            this.bn1.Size = new System.Drawing.Size(100, 50);
            this.bn1.TabIndex = 118;
            this.bn1.UseVisualStyleBackColor = false;
            // 
            // palQuickSp
            // 
            this.palQuickSp.Location = new System.Drawing.Point(438, 369);
            this.palQuickSp.Name = "palQuickSp";
            this.palQuickSp.Size = new System.Drawing.Size(108, 90);
            this.palQuickSp.TabIndex = 123;
            this.palQuickSp.Visible = false;
            // 
            // rdPrev
            // 
            this.rdPrev.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdPrev.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdPrev.Location = new System.Drawing.Point(171, 2);
            this.rdPrev.Name = "rdPrev";
            this.rdPrev.Size = new System.Drawing.Size(85, 70);
            this.rdPrev.TabIndex = 3;
            this.rdPrev.Text = "Prev Card";
            this.rdPrev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdPrev.UseVisualStyleBackColor = true;
            // 
            // rdKeyed
            // 
            this.rdKeyed.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdKeyed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdKeyed.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdKeyed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdKeyed.Location = new System.Drawing.Point(87, 2);
            this.rdKeyed.Name = "rdKeyed";
            this.rdKeyed.Size = new System.Drawing.Size(85, 70);
            this.rdKeyed.TabIndex = 2;
            this.rdKeyed.Text = "Keyed";
            this.rdKeyed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdKeyed.UseVisualStyleBackColor = true;
            // 
            // rdswiped
            // 
            this.rdswiped.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdswiped.Checked = true;
            this.rdswiped.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdswiped.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdswiped.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdswiped.Location = new System.Drawing.Point(4, 2);
            this.rdswiped.Name = "rdswiped";
            this.rdswiped.Size = new System.Drawing.Size(85, 70);
            this.rdswiped.TabIndex = 1;
            this.rdswiped.TabStop = true;
            this.rdswiped.Text = "Swiped";
            this.rdswiped.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdswiped.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.radioButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton1.Location = new System.Drawing.Point(171, 2);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(85, 70);
            this.radioButton1.TabIndex = 3;
            this.radioButton1.Text = "Prev Card";
            this.radioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.radioButton2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton2.Location = new System.Drawing.Point(87, 2);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(85, 70);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.Text = "Keyed";
            this.radioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton3.Checked = true;
            this.radioButton3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.radioButton3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton3.Location = new System.Drawing.Point(4, 2);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(85, 70);
            this.radioButton3.TabIndex = 1;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Swiped";
            this.radioButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // lbMini
            // 
            this.lbMini.Location = new System.Drawing.Point(0, 0);
            this.lbMini.Name = "lbMini";
            this.lbMini.Size = new System.Drawing.Size(100, 23);
            this.lbMini.TabIndex = 163;
            // 
            // PnListbk
            // 
            this.PnListbk.Location = new System.Drawing.Point(28, 51);
            this.PnListbk.Name = "PnListbk";
            this.PnListbk.Size = new System.Drawing.Size(40, 417);
            this.PnListbk.TabIndex = 162;
            // 
            // palQcash
            // 
            this.palQcash.Controls.Add(this.lblSubtotal);
            this.palQcash.Controls.Add(this.lblTax);
            this.palQcash.Controls.Add(this.ltTax);
            this.palQcash.Controls.Add(this.lbconclusion);
            this.palQcash.Controls.Add(this.ltSubtotal);
            this.palQcash.Controls.Add(this.ltTotal);
            this.palQcash.Controls.Add(this.BnAddOne);
            this.palQcash.Controls.Add(this.BnMinsOne);
            this.palQcash.Controls.Add(this.bnUp);
            this.palQcash.Controls.Add(this.bndn);
            this.palQcash.Location = new System.Drawing.Point(2, 491);
            this.palQcash.Name = "palQcash";
            this.palQcash.Size = new System.Drawing.Size(255, 229);
            this.palQcash.TabIndex = 126;
            // 
            // lblSubtotal
            // 
            this.lblSubtotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.lblSubtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.lblSubtotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblSubtotal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSubtotal.Location = new System.Drawing.Point(128, 23);
            this.lblSubtotal.Name = "lblSubtotal";
            this.lblSubtotal.Size = new System.Drawing.Size(120, 29);
            this.lblSubtotal.TabIndex = 166;
            this.lblSubtotal.Text = "0.00";
            this.lblSubtotal.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblTax
            // 
            this.lblTax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.lblTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.lblTax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblTax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTax.Location = new System.Drawing.Point(128, 72);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(120, 24);
            this.lblTax.TabIndex = 167;
            this.lblTax.Text = "0.00";
            this.lblTax.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // ltTax
            // 
            this.ltTax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.ltTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.ltTax.ForeColor = System.Drawing.Color.White;
            this.ltTax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ltTax.Location = new System.Drawing.Point(128, 54);
            this.ltTax.Name = "ltTax";
            this.ltTax.Size = new System.Drawing.Size(120, 24);
            this.ltTax.TabIndex = 170;
            this.ltTax.Text = "Tax";
            // 
            // lbconclusion
            // 
            this.lbconclusion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.lbconclusion.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.lbconclusion.ForeColor = System.Drawing.Color.Red;
            this.lbconclusion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbconclusion.Location = new System.Drawing.Point(128, 115);
            this.lbconclusion.Name = "lbconclusion";
            this.lbconclusion.Size = new System.Drawing.Size(120, 24);
            this.lbconclusion.TabIndex = 165;
            this.lbconclusion.Text = "0.00";
            this.lbconclusion.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // ltSubtotal
            // 
            this.ltSubtotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.ltSubtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.ltSubtotal.ForeColor = System.Drawing.Color.White;
            this.ltSubtotal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ltSubtotal.Location = new System.Drawing.Point(128, 8);
            this.ltSubtotal.Name = "ltSubtotal";
            this.ltSubtotal.Size = new System.Drawing.Size(120, 24);
            this.ltSubtotal.TabIndex = 169;
            this.ltSubtotal.Text = "Subtotal";
            // 
            // ltTotal
            // 
            this.ltTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.ltTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.ltTotal.ForeColor = System.Drawing.Color.White;
            this.ltTotal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ltTotal.Location = new System.Drawing.Point(128, 97);
            this.ltTotal.Name = "ltTotal";
            this.ltTotal.Size = new System.Drawing.Size(120, 24);
            this.ltTotal.TabIndex = 168;
            this.ltTotal.Text = "Total";
            // 
            // BnAddOne
            // 
            this.BnAddOne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.BnAddOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BnAddOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.BnAddOne.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BnAddOne.Location = new System.Drawing.Point(3, 85);
            this.BnAddOne.Name = "BnAddOne";
            this.BnAddOne.Size = new System.Drawing.Size(59, 55);
            this.BnAddOne.TabIndex = 164;
            this.BnAddOne.Text = "+";
            this.BnAddOne.UseVisualStyleBackColor = false;
            this.BnAddOne.Click += new System.EventHandler(this.BtAddOne_Click);
            // 
            // BnMinsOne
            // 
            this.BnMinsOne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.BnMinsOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BnMinsOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.BnMinsOne.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BnMinsOne.Location = new System.Drawing.Point(65, 85);
            this.BnMinsOne.Name = "BnMinsOne";
            this.BnMinsOne.Size = new System.Drawing.Size(59, 55);
            this.BnMinsOne.TabIndex = 163;
            this.BnMinsOne.Text = "-";
            this.BnMinsOne.UseVisualStyleBackColor = false;
            this.BnMinsOne.Click += new System.EventHandler(this.BtMinsOne_Click);
            // 
            // palSaleOp
            // 
            this.palSaleOp.Controls.Add(this.bnReturnOrder);
            this.palSaleOp.Controls.Add(this.BtLang);
            this.palSaleOp.Controls.Add(this.btExit);
            this.palSaleOp.Location = new System.Drawing.Point(286, 602);
            this.palSaleOp.Name = "palSaleOp";
            this.palSaleOp.Size = new System.Drawing.Size(547, 55);
            this.palSaleOp.TabIndex = 164;
            // 
            // bnReturnOrder
            // 
            this.bnReturnOrder.BackColor = System.Drawing.Color.Salmon;
            this.bnReturnOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnReturnOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.bnReturnOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnReturnOrder.Location = new System.Drawing.Point(200, 0);
            this.bnReturnOrder.Name = "bnReturnOrder";
            this.bnReturnOrder.Size = new System.Drawing.Size(120, 55);
            this.bnReturnOrder.TabIndex = 109;
            this.bnReturnOrder.Text = "Return Order";
            this.bnReturnOrder.UseVisualStyleBackColor = false;
            this.bnReturnOrder.Click += new System.EventHandler(this.bnReturnOrder_Click);
            // 
            // frmReturnOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1625, 760);
            this.ControlBox = false;
            this.Controls.Add(this.palSaleOp);
            this.Controls.Add(this.lbOrderType);
            this.Controls.Add(this.Pnlist);
            this.Controls.Add(this.PnListbk);
            this.Controls.Add(this.palShow);
            this.Controls.Add(this.lbMini);
            this.Controls.Add(this.palQcash);
            this.Controls.Add(this.lbItems);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReturnOrder";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmSetOrder_Load);
            this.Activated += new System.EventHandler(this.frmSetOrder_Activated);
            this.palSection.ResumeLayout(false);
            this.palCata.ResumeLayout(false);
            this.palShow.ResumeLayout(false);
            this.palMenu.ResumeLayout(false);
            this.palQcash.ResumeLayout(false);
            this.palSaleOp.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
