namespace NorraRo
{
    partial class frmChangePayType
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btClose = new System.Windows.Forms.Button();
            this.palList = new System.Windows.Forms.Panel();
            this.lbUnionPay = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdHouse = new System.Windows.Forms.RadioButton();
            this.rdCheck = new System.Windows.Forms.RadioButton();
            this.rdGift = new System.Windows.Forms.RadioButton();
            this.rdCash = new System.Windows.Forms.RadioButton();
            this.rdvisa = new System.Windows.Forms.RadioButton();
            this.rdDis = new System.Windows.Forms.RadioButton();
            this.rdMaster = new System.Windows.Forms.RadioButton();
            this.rdAm = new System.Windows.Forms.RadioButton();
            this.ExtPaygB = new System.Windows.Forms.GroupBox();
            this.rdCart = new System.Windows.Forms.RadioButton();
            this.rdbedit = new System.Windows.Forms.RadioButton();
            this.rdCompl = new System.Windows.Forms.RadioButton();
            this.rdClub = new System.Windows.Forms.RadioButton();
            this.btConfirm = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.palList.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.ExtPaygB.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btClose.Location = new System.Drawing.Point(765, 532);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(129, 78);
            this.btClose.TabIndex = 88;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // palList
            // 
            this.palList.Controls.Add(this.lbUnionPay);
            this.palList.Location = new System.Drawing.Point(12, 12);
            this.palList.Name = "palList";
            this.palList.Size = new System.Drawing.Size(309, 637);
            this.palList.TabIndex = 89;
            // 
            // lbUnionPay
            // 
            this.lbUnionPay.Font = new System.Drawing.Font("新宋体", 11.25F);
            this.lbUnionPay.FormattingEnabled = true;
            this.lbUnionPay.ItemHeight = 15;
            this.lbUnionPay.Location = new System.Drawing.Point(3, 7);
            this.lbUnionPay.Name = "lbUnionPay";
            this.lbUnionPay.Size = new System.Drawing.Size(303, 619);
            this.lbUnionPay.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdHouse);
            this.groupBox1.Controls.Add(this.rdCheck);
            this.groupBox1.Controls.Add(this.rdGift);
            this.groupBox1.Controls.Add(this.rdCash);
            this.groupBox1.Controls.Add(this.rdvisa);
            this.groupBox1.Controls.Add(this.rdDis);
            this.groupBox1.Controls.Add(this.rdMaster);
            this.groupBox1.Controls.Add(this.rdAm);
            this.groupBox1.Location = new System.Drawing.Point(20, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(567, 187);
            this.groupBox1.TabIndex = 90;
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
            // ExtPaygB
            // 
            this.ExtPaygB.Controls.Add(this.rdCart);
            this.ExtPaygB.Controls.Add(this.rdbedit);
            this.ExtPaygB.Controls.Add(this.rdCompl);
            this.ExtPaygB.Controls.Add(this.rdClub);
            this.ExtPaygB.Location = new System.Drawing.Point(16, 247);
            this.ExtPaygB.Name = "ExtPaygB";
            this.ExtPaygB.Size = new System.Drawing.Size(576, 102);
            this.ExtPaygB.TabIndex = 172;
            this.ExtPaygB.TabStop = false;
            this.ExtPaygB.Visible = false;
            // 
            // rdCart
            // 
            this.rdCart.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdCart.BackColor = System.Drawing.Color.PaleGreen;
            this.rdCart.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.rdCart.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdCart.Location = new System.Drawing.Point(430, 12);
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
            this.rdbedit.Location = new System.Drawing.Point(4, 12);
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
            this.rdCompl.Location = new System.Drawing.Point(288, 12);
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
            this.rdClub.Location = new System.Drawing.Point(146, 12);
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
            // btConfirm
            // 
            this.btConfirm.BackColor = System.Drawing.Color.Salmon;
            this.btConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btConfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btConfirm.Location = new System.Drawing.Point(456, 532);
            this.btConfirm.Name = "btConfirm";
            this.btConfirm.Size = new System.Drawing.Size(129, 80);
            this.btConfirm.TabIndex = 173;
            this.btConfirm.Text = "Confirm";
            this.btConfirm.UseVisualStyleBackColor = false;
            this.btConfirm.Click += new System.EventHandler(this.btConfirm_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(349, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(283, 24);
            this.label1.TabIndex = 174;
            this.label1.Text = "Current Payment Type:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(657, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 27);
            this.label2.TabIndex = 175;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(16, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(231, 24);
            this.label3.TabIndex = 176;
            this.label3.Text = "New Payment Type:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.ExtPaygB);
            this.panel1.Location = new System.Drawing.Point(337, 113);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(616, 371);
            this.panel1.TabIndex = 177;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(266, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 27);
            this.label4.TabIndex = 178;
            // 
            // frmChangePayType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(969, 655);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btConfirm);
            this.Controls.Add(this.palList);
            this.Controls.Add(this.btClose);
            this.Name = "frmChangePayType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Payment Type";
            this.Load += new System.EventHandler(this.frmChangePayType_Load);
            this.palList.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ExtPaygB.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Panel palList;
        private System.Windows.Forms.ListBox lbUnionPay;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdHouse;
        private System.Windows.Forms.RadioButton rdCheck;
        private System.Windows.Forms.RadioButton rdGift;
        private System.Windows.Forms.RadioButton rdCash;
        private System.Windows.Forms.RadioButton rdvisa;
        private System.Windows.Forms.RadioButton rdDis;
        private System.Windows.Forms.RadioButton rdMaster;
        private System.Windows.Forms.RadioButton rdAm;
        private System.Windows.Forms.GroupBox ExtPaygB;
        private System.Windows.Forms.RadioButton rdCart;
        private System.Windows.Forms.RadioButton rdbedit;
        private System.Windows.Forms.RadioButton rdCompl;
        private System.Windows.Forms.RadioButton rdClub;
        internal System.Windows.Forms.Button btConfirm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
    }
}
