namespace NorraRo
{
    partial class frmDishDiscount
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
            this.bn30pc = new System.Windows.Forms.Button();
            this.bn20pc = new System.Windows.Forms.Button();
            this.bn15pc = new System.Windows.Forms.Button();
            this.bn10pc = new System.Windows.Forms.Button();
            this.bn5pc = new System.Windows.Forms.Button();
            this.TipBox = new System.Windows.Forms.GroupBox();
            this.rdNewAmount = new System.Windows.Forms.RadioButton();
            this.rbPercent = new System.Windows.Forms.RadioButton();
            this.rbAmount = new System.Windows.Forms.RadioButton();
            this.numKey1 = new NorraRo.PosControl.NumKey();
            this.btDeliFeeHide = new System.Windows.Forms.Button();
            this.btDeliFeeOk = new System.Windows.Forms.Button();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.btFreeDish = new System.Windows.Forms.Button();
            this.btUnFreeDish = new System.Windows.Forms.Button();
            this.btNoDisc = new System.Windows.Forms.Button();
            this.ChAddUp = new System.Windows.Forms.CheckBox();
            this.TipBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // bn30pc
            // 
            this.bn30pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn30pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn30pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn30pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn30pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn30pc.Location = new System.Drawing.Point(318, 135);
            this.bn30pc.Name = "bn30pc";
            this.bn30pc.Size = new System.Drawing.Size(124, 65);
            this.bn30pc.TabIndex = 113;
            this.bn30pc.Text = "50% OFF";
            this.bn30pc.UseVisualStyleBackColor = false;
            this.bn30pc.Click += new System.EventHandler(this.bn30pc_Click);
            // 
            // bn20pc
            // 
            this.bn20pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn20pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn20pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn20pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn20pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn20pc.Location = new System.Drawing.Point(318, 206);
            this.bn20pc.Name = "bn20pc";
            this.bn20pc.Size = new System.Drawing.Size(124, 65);
            this.bn20pc.TabIndex = 112;
            this.bn20pc.Text = "20% OFF";
            this.bn20pc.UseVisualStyleBackColor = false;
            this.bn20pc.Click += new System.EventHandler(this.bn20pc_Click);
            // 
            // bn15pc
            // 
            this.bn15pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn15pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn15pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn15pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn15pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn15pc.Location = new System.Drawing.Point(318, 277);
            this.bn15pc.Name = "bn15pc";
            this.bn15pc.Size = new System.Drawing.Size(124, 65);
            this.bn15pc.TabIndex = 111;
            this.bn15pc.Text = "15% OFF";
            this.bn15pc.UseVisualStyleBackColor = false;
            this.bn15pc.Click += new System.EventHandler(this.bn15pc_Click);
            // 
            // bn10pc
            // 
            this.bn10pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn10pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn10pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn10pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn10pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn10pc.Location = new System.Drawing.Point(318, 348);
            this.bn10pc.Name = "bn10pc";
            this.bn10pc.Size = new System.Drawing.Size(124, 65);
            this.bn10pc.TabIndex = 110;
            this.bn10pc.Text = "10% OFF";
            this.bn10pc.UseVisualStyleBackColor = false;
            this.bn10pc.Click += new System.EventHandler(this.bn10pc_Click);
            // 
            // bn5pc
            // 
            this.bn5pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn5pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn5pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn5pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn5pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn5pc.Location = new System.Drawing.Point(318, 419);
            this.bn5pc.Name = "bn5pc";
            this.bn5pc.Size = new System.Drawing.Size(124, 65);
            this.bn5pc.TabIndex = 109;
            this.bn5pc.Text = "5% OFF";
            this.bn5pc.UseVisualStyleBackColor = false;
            this.bn5pc.Click += new System.EventHandler(this.bn5pc_Click);
            // 
            // TipBox
            // 
            this.TipBox.Controls.Add(this.rdNewAmount);
            this.TipBox.Controls.Add(this.rbPercent);
            this.TipBox.Controls.Add(this.rbAmount);
            this.TipBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TipBox.Location = new System.Drawing.Point(25, 59);
            this.TipBox.Name = "TipBox";
            this.TipBox.Size = new System.Drawing.Size(497, 58);
            this.TipBox.TabIndex = 108;
            this.TipBox.TabStop = false;
            this.TipBox.Text = "Dish Discount Type";
            // 
            // rdNewAmount
            // 
            this.rdNewAmount.AutoSize = true;
            this.rdNewAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.rdNewAmount.Location = new System.Drawing.Point(350, 23);
            this.rdNewAmount.Name = "rdNewAmount";
            this.rdNewAmount.Size = new System.Drawing.Size(113, 24);
            this.rdNewAmount.TabIndex = 2;
            this.rdNewAmount.TabStop = true;
            this.rdNewAmount.Text = "New Amout";
            this.rdNewAmount.UseVisualStyleBackColor = true;
            this.rdNewAmount.CheckedChanged += new System.EventHandler(this.rdNewAmount_CheckedChanged);
            // 
            // rbPercent
            // 
            this.rbPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.rbPercent.Location = new System.Drawing.Point(171, 18);
            this.rbPercent.Name = "rbPercent";
            this.rbPercent.Size = new System.Drawing.Size(154, 34);
            this.rbPercent.TabIndex = 1;
            this.rbPercent.Text = "By Percentage";
            this.rbPercent.CheckedChanged += new System.EventHandler(this.rbPercent_CheckedChanged);
            // 
            // rbAmount
            // 
            this.rbAmount.Checked = true;
            this.rbAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.rbAmount.Location = new System.Drawing.Point(22, 18);
            this.rbAmount.Name = "rbAmount";
            this.rbAmount.Size = new System.Drawing.Size(131, 34);
            this.rbAmount.TabIndex = 0;
            this.rbAmount.TabStop = true;
            this.rbAmount.Text = "By Amount";
            this.rbAmount.CheckedChanged += new System.EventHandler(this.rbAmount_CheckedChanged);
            // 
            // numKey1
            // 
            this.numKey1.Location = new System.Drawing.Point(22, 194);
            this.numKey1.Name = "numKey1";
            this.numKey1.Size = new System.Drawing.Size(265, 290);
            this.numKey1.TabIndex = 107;
            // 
            // btDeliFeeHide
            // 
            this.btDeliFeeHide.BackColor = System.Drawing.SystemColors.Control;
            this.btDeliFeeHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btDeliFeeHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDeliFeeHide.Location = new System.Drawing.Point(505, 410);
            this.btDeliFeeHide.Name = "btDeliFeeHide";
            this.btDeliFeeHide.Size = new System.Drawing.Size(103, 74);
            this.btDeliFeeHide.TabIndex = 106;
            this.btDeliFeeHide.Text = "Cancel";
            this.btDeliFeeHide.UseVisualStyleBackColor = false;
            this.btDeliFeeHide.Click += new System.EventHandler(this.btDeliFeeHide_Click);
            // 
            // btDeliFeeOk
            // 
            this.btDeliFeeOk.BackColor = System.Drawing.SystemColors.Control;
            this.btDeliFeeOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btDeliFeeOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDeliFeeOk.Location = new System.Drawing.Point(505, 302);
            this.btDeliFeeOk.Name = "btDeliFeeOk";
            this.btDeliFeeOk.Size = new System.Drawing.Size(103, 70);
            this.btDeliFeeOk.TabIndex = 105;
            this.btDeliFeeOk.Text = "OK";
            this.btDeliFeeOk.UseVisualStyleBackColor = false;
            this.btDeliFeeOk.Click += new System.EventHandler(this.btDeliFeeOk_Click);
            // 
            // txtValue
            // 
            this.txtValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValue.Location = new System.Drawing.Point(25, 147);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(249, 29);
            this.txtValue.TabIndex = 104;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(21, 21);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(46, 20);
            this.lbTitle.TabIndex = 103;
            this.lbTitle.Text = "Title";
            // 
            // btFreeDish
            // 
            this.btFreeDish.BackColor = System.Drawing.Color.BurlyWood;
            this.btFreeDish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFreeDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btFreeDish.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btFreeDish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btFreeDish.Location = new System.Drawing.Point(496, 135);
            this.btFreeDish.Name = "btFreeDish";
            this.btFreeDish.Size = new System.Drawing.Size(136, 65);
            this.btFreeDish.TabIndex = 114;
            this.btFreeDish.Text = "Free Dish";
            this.btFreeDish.UseVisualStyleBackColor = false;
            this.btFreeDish.Click += new System.EventHandler(this.btFreeDish_Click);
            // 
            // btUnFreeDish
            // 
            this.btUnFreeDish.BackColor = System.Drawing.Color.BurlyWood;
            this.btUnFreeDish.Enabled = false;
            this.btUnFreeDish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUnFreeDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btUnFreeDish.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btUnFreeDish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btUnFreeDish.Location = new System.Drawing.Point(496, 206);
            this.btUnFreeDish.Name = "btUnFreeDish";
            this.btUnFreeDish.Size = new System.Drawing.Size(136, 65);
            this.btUnFreeDish.TabIndex = 115;
            this.btUnFreeDish.Text = "UnFree";
            this.btUnFreeDish.UseVisualStyleBackColor = false;
            this.btUnFreeDish.Click += new System.EventHandler(this.btUnFreeDish_Click);
            // 
            // btNoDisc
            // 
            this.btNoDisc.BackColor = System.Drawing.SystemColors.Control;
            this.btNoDisc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btNoDisc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btNoDisc.Location = new System.Drawing.Point(505, 314);
            this.btNoDisc.Name = "btNoDisc";
            this.btNoDisc.Size = new System.Drawing.Size(103, 70);
            this.btNoDisc.TabIndex = 116;
            this.btNoDisc.Text = "No Discount";
            this.btNoDisc.UseVisualStyleBackColor = false;
            this.btNoDisc.Visible = false;
            this.btNoDisc.Click += new System.EventHandler(this.btNoDisc_Click);
            // 
            // ChAddUp
            // 
            this.ChAddUp.Appearance = System.Windows.Forms.Appearance.Button;
            this.ChAddUp.BackColor = System.Drawing.Color.Transparent;
            this.ChAddUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.ChAddUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ChAddUp.Location = new System.Drawing.Point(530, 59);
            this.ChAddUp.Name = "ChAddUp";
            this.ChAddUp.Size = new System.Drawing.Size(124, 50);
            this.ChAddUp.TabIndex = 169;
            this.ChAddUp.Text = "Add Up";
            this.ChAddUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ChAddUp.UseVisualStyleBackColor = false;
            this.ChAddUp.CheckedChanged += new System.EventHandler(this.ChAddUp_CheckedChanged);
            // 
            // frmDishDiscount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 504);
            this.ControlBox = false;
            this.Controls.Add(this.ChAddUp);
            this.Controls.Add(this.btNoDisc);
            this.Controls.Add(this.btUnFreeDish);
            this.Controls.Add(this.btFreeDish);
            this.Controls.Add(this.bn30pc);
            this.Controls.Add(this.bn20pc);
            this.Controls.Add(this.bn15pc);
            this.Controls.Add(this.bn10pc);
            this.Controls.Add(this.bn5pc);
            this.Controls.Add(this.TipBox);
            this.Controls.Add(this.numKey1);
            this.Controls.Add(this.btDeliFeeHide);
            this.Controls.Add(this.btDeliFeeOk);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lbTitle);
            this.Name = "frmDishDiscount";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmDishDiscount_Load);
            this.TipBox.ResumeLayout(false);
            this.TipBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bn30pc;
        private System.Windows.Forms.Button bn20pc;
        private System.Windows.Forms.Button bn15pc;
        private System.Windows.Forms.Button bn10pc;
        private System.Windows.Forms.Button bn5pc;
        internal System.Windows.Forms.GroupBox TipBox;
        internal System.Windows.Forms.RadioButton rbPercent;
        internal System.Windows.Forms.RadioButton rbAmount;
        private NorraRo.PosControl.NumKey numKey1;
        internal System.Windows.Forms.Button btDeliFeeHide;
        internal System.Windows.Forms.Button btDeliFeeOk;
        internal System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Button btFreeDish;
        private System.Windows.Forms.Button btUnFreeDish;
        internal System.Windows.Forms.Button btNoDisc;
        private System.Windows.Forms.RadioButton rdNewAmount;
        protected System.Windows.Forms.CheckBox ChAddUp;
    }
}
