namespace NorraRo
{
    partial class frmSequence
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Panel1 = new System.Windows.Forms.Panel();
            this.btSubMenuSeq = new System.Windows.Forms.Button();
            this.btQSpSeq = new System.Windows.Forms.Button();
            this.BtLang = new System.Windows.Forms.Button();
            this.bCataSeq = new System.Windows.Forms.Button();
            this.btMenuSeq = new System.Windows.Forms.Button();
            this.btSpecialSeq = new System.Windows.Forms.Button();
            this.btSpecialCateSeq = new System.Windows.Forms.Button();
            this.Button1 = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.btSectionSeq = new System.Windows.Forms.Button();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.Color.OldLace;
            this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel1.Controls.Add(this.btSectionSeq);
            this.Panel1.Controls.Add(this.btSubMenuSeq);
            this.Panel1.Controls.Add(this.btQSpSeq);
            this.Panel1.Controls.Add(this.BtLang);
            this.Panel1.Controls.Add(this.bCataSeq);
            this.Panel1.Controls.Add(this.btMenuSeq);
            this.Panel1.Controls.Add(this.btSpecialSeq);
            this.Panel1.Controls.Add(this.btSpecialCateSeq);
            this.Panel1.Controls.Add(this.Button1);
            this.Panel1.Controls.Add(this.Label1);
            this.Panel1.Location = new System.Drawing.Point(213, 44);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(582, 614);
            this.Panel1.TabIndex = 11;
            // 
            // btSubMenuSeq
            // 
            this.btSubMenuSeq.BackColor = System.Drawing.Color.BurlyWood;
            this.btSubMenuSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSubMenuSeq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSubMenuSeq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btSubMenuSeq.Location = new System.Drawing.Point(102, 387);
            this.btSubMenuSeq.Name = "btSubMenuSeq";
            this.btSubMenuSeq.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btSubMenuSeq.Size = new System.Drawing.Size(167, 75);
            this.btSubMenuSeq.TabIndex = 132;
            this.btSubMenuSeq.Text = "SubMenu Seq";
            this.btSubMenuSeq.UseVisualStyleBackColor = false;
            this.btSubMenuSeq.Click += new System.EventHandler(this.btSubMenuSeq_Click);
            // 
            // btQSpSeq
            // 
            this.btQSpSeq.BackColor = System.Drawing.Color.GreenYellow;
            this.btQSpSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btQSpSeq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btQSpSeq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btQSpSeq.Location = new System.Drawing.Point(102, 287);
            this.btQSpSeq.Name = "btQSpSeq";
            this.btQSpSeq.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btQSpSeq.Size = new System.Drawing.Size(167, 75);
            this.btQSpSeq.TabIndex = 131;
            this.btQSpSeq.Text = "Quick special  Seq";
            this.btQSpSeq.UseVisualStyleBackColor = false;
            this.btQSpSeq.Click += new System.EventHandler(this.btQSpSeq_Click);
            // 
            // BtLang
            // 
            this.BtLang.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.BtLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.BtLang.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtLang.Location = new System.Drawing.Point(102, 489);
            this.BtLang.Name = "BtLang";
            this.BtLang.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.BtLang.Size = new System.Drawing.Size(167, 75);
            this.BtLang.TabIndex = 130;
            this.BtLang.Text = "Eng&lish/中文";
            this.BtLang.UseVisualStyleBackColor = false;
            this.BtLang.Click += new System.EventHandler(this.BtLang_Click);
            // 
            // bCataSeq
            // 
            this.bCataSeq.BackColor = System.Drawing.Color.DarkOrange;
            this.bCataSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bCataSeq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bCataSeq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bCataSeq.Location = new System.Drawing.Point(102, 89);
            this.bCataSeq.Name = "bCataSeq";
            this.bCataSeq.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.bCataSeq.Size = new System.Drawing.Size(167, 75);
            this.bCataSeq.TabIndex = 129;
            this.bCataSeq.Text = "Menu Cate Seq";
            this.bCataSeq.UseVisualStyleBackColor = false;
            this.bCataSeq.Click += new System.EventHandler(this.bCataSeq_Click);
            // 
            // btMenuSeq
            // 
            this.btMenuSeq.BackColor = System.Drawing.Color.BurlyWood;
            this.btMenuSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btMenuSeq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btMenuSeq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btMenuSeq.Location = new System.Drawing.Point(322, 89);
            this.btMenuSeq.Name = "btMenuSeq";
            this.btMenuSeq.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btMenuSeq.Size = new System.Drawing.Size(167, 75);
            this.btMenuSeq.TabIndex = 128;
            this.btMenuSeq.Text = "Menu Seq";
            this.btMenuSeq.UseVisualStyleBackColor = false;
            this.btMenuSeq.Click += new System.EventHandler(this.btMenuSeq_Click);
            // 
            // btSpecialSeq
            // 
            this.btSpecialSeq.BackColor = System.Drawing.Color.GreenYellow;
            this.btSpecialSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSpecialSeq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSpecialSeq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btSpecialSeq.Location = new System.Drawing.Point(322, 184);
            this.btSpecialSeq.Name = "btSpecialSeq";
            this.btSpecialSeq.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btSpecialSeq.Size = new System.Drawing.Size(167, 75);
            this.btSpecialSeq.TabIndex = 127;
            this.btSpecialSeq.Text = "Special Seq";
            this.btSpecialSeq.UseVisualStyleBackColor = false;
            this.btSpecialSeq.Click += new System.EventHandler(this.btSpecialSeq_Click_2);
            // 
            // btSpecialCateSeq
            // 
            this.btSpecialCateSeq.BackColor = System.Drawing.Color.Salmon;
            this.btSpecialCateSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSpecialCateSeq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSpecialCateSeq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btSpecialCateSeq.Location = new System.Drawing.Point(102, 184);
            this.btSpecialCateSeq.Name = "btSpecialCateSeq";
            this.btSpecialCateSeq.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btSpecialCateSeq.Size = new System.Drawing.Size(167, 75);
            this.btSpecialCateSeq.TabIndex = 126;
            this.btSpecialCateSeq.Text = "Special Cate Seq";
            this.btSpecialCateSeq.UseVisualStyleBackColor = false;
            this.btSpecialCateSeq.Click += new System.EventHandler(this.btSpecialSeq_Click);
            // 
            // Button1
            // 
            this.Button1.BackColor = System.Drawing.Color.Red;
            this.Button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Button1.Location = new System.Drawing.Point(321, 489);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(167, 75);
            this.Button1.TabIndex = 9;
            this.Button1.Text = "Close";
            this.Button1.UseVisualStyleBackColor = false;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Times New Roman", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(77, 19);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(424, 42);
            this.Label1.TabIndex = 6;
            this.Label1.Text = "Menu Sequence Setting";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btSectionSeq
            // 
            this.btSectionSeq.BackColor = System.Drawing.Color.Salmon;
            this.btSectionSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSectionSeq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSectionSeq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btSectionSeq.Location = new System.Drawing.Point(321, 287);
            this.btSectionSeq.Name = "btSectionSeq";
            this.btSectionSeq.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btSectionSeq.Size = new System.Drawing.Size(167, 75);
            this.btSectionSeq.TabIndex = 133;
            this.btSectionSeq.Text = "Section Seq";
            this.btSectionSeq.UseVisualStyleBackColor = false;
            this.btSectionSeq.Click += new System.EventHandler(this.btSectionSeq_Click);
            // 
            // frmSequence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 702);
            this.ControlBox = false;
            this.Controls.Add(this.Panel1);
            this.Name = "frmSequence";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmSequence_Load);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Button Button1;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Button btSpecialSeq;
        internal System.Windows.Forms.Button btSpecialCateSeq;
        internal System.Windows.Forms.Button btMenuSeq;
        internal System.Windows.Forms.Button bCataSeq;
        internal System.Windows.Forms.Button BtLang;
        internal System.Windows.Forms.Button btQSpSeq;
        internal System.Windows.Forms.Button btSubMenuSeq;
        internal System.Windows.Forms.Button btSectionSeq;
    }
}
