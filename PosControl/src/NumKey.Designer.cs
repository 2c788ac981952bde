namespace NorraRo.PosControl
{
    partial class NumKey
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.bnback = new System.Windows.Forms.Button();
            this.bnDot = new System.Windows.Forms.Button();
            this.keybn0 = new System.Windows.Forms.Button();
            this.keybn3 = new System.Windows.Forms.Button();
            this.keybn2 = new System.Windows.Forms.Button();
            this.keybn1 = new System.Windows.Forms.Button();
            this.keybn5 = new System.Windows.Forms.Button();
            this.keybn4 = new System.Windows.Forms.Button();
            this.keybn8 = new System.Windows.Forms.Button();
            this.keybn7 = new System.Windows.Forms.Button();
            this.keybn6 = new System.Windows.Forms.Button();
            this.keybn9 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bnback);
            this.panel1.Controls.Add(this.bnDot);
            this.panel1.Controls.Add(this.keybn0);
            this.panel1.Controls.Add(this.keybn3);
            this.panel1.Controls.Add(this.keybn2);
            this.panel1.Controls.Add(this.keybn1);
            this.panel1.Controls.Add(this.keybn5);
            this.panel1.Controls.Add(this.keybn4);
            this.panel1.Controls.Add(this.keybn8);
            this.panel1.Controls.Add(this.keybn7);
            this.panel1.Controls.Add(this.keybn6);
            this.panel1.Controls.Add(this.keybn9);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 290);
            this.panel1.TabIndex = 1;
            // 
            // bnback
            // 
            this.bnback.BackColor = System.Drawing.Color.Plum;
            this.bnback.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnback.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnback.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnback.Location = new System.Drawing.Point(174, 216);
            this.bnback.Name = "bnback";
            this.bnback.Size = new System.Drawing.Size(86, 70);
            this.bnback.TabIndex = 49;
            this.bnback.Text = "<-";
            this.bnback.UseVisualStyleBackColor = false;
            this.bnback.Click += new System.EventHandler(this.bnback_Click);
            // 
            // bnDot
            // 
            this.bnDot.BackColor = System.Drawing.Color.SkyBlue;
            this.bnDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnDot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnDot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnDot.Location = new System.Drawing.Point(88, 216);
            this.bnDot.Name = "bnDot";
            this.bnDot.Size = new System.Drawing.Size(86, 70);
            this.bnDot.TabIndex = 48;
            this.bnDot.Text = ".";
            this.bnDot.UseVisualStyleBackColor = false;
            this.bnDot.Click += new System.EventHandler(this.bnDot_Click);
            // 
            // keybn0
            // 
            this.keybn0.BackColor = System.Drawing.Color.Chartreuse;
            this.keybn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn0.Location = new System.Drawing.Point(3, 216);
            this.keybn0.Name = "keybn0";
            this.keybn0.Size = new System.Drawing.Size(86, 70);
            this.keybn0.TabIndex = 47;
            this.keybn0.Text = "0";
            this.keybn0.UseVisualStyleBackColor = false;
            this.keybn0.Click += new System.EventHandler(this.bn0_Click);
            // 
            // keybn3
            // 
            this.keybn3.BackColor = System.Drawing.Color.Olive;
            this.keybn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn3.Location = new System.Drawing.Point(174, 145);
            this.keybn3.Name = "keybn3";
            this.keybn3.Size = new System.Drawing.Size(86, 70);
            this.keybn3.TabIndex = 46;
            this.keybn3.Text = "3";
            this.keybn3.UseVisualStyleBackColor = false;
            this.keybn3.Click += new System.EventHandler(this.bn3_Click);
            // 
            // keybn2
            // 
            this.keybn2.BackColor = System.Drawing.Color.LightSalmon;
            this.keybn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn2.Location = new System.Drawing.Point(88, 145);
            this.keybn2.Name = "keybn2";
            this.keybn2.Size = new System.Drawing.Size(86, 70);
            this.keybn2.TabIndex = 45;
            this.keybn2.Text = "2";
            this.keybn2.UseVisualStyleBackColor = false;
            this.keybn2.Click += new System.EventHandler(this.bn2_Click);
            // 
            // keybn1
            // 
            this.keybn1.BackColor = System.Drawing.Color.Tomato;
            this.keybn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn1.Location = new System.Drawing.Point(3, 145);
            this.keybn1.Name = "keybn1";
            this.keybn1.Size = new System.Drawing.Size(86, 70);
            this.keybn1.TabIndex = 44;
            this.keybn1.Text = "1";
            this.keybn1.UseVisualStyleBackColor = false;
            this.keybn1.Click += new System.EventHandler(this.bn1_Click);
            // 
            // keybn5
            // 
            this.keybn5.BackColor = System.Drawing.Color.ForestGreen;
            this.keybn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn5.Location = new System.Drawing.Point(88, 76);
            this.keybn5.Name = "keybn5";
            this.keybn5.Size = new System.Drawing.Size(86, 70);
            this.keybn5.TabIndex = 42;
            this.keybn5.Text = "5";
            this.keybn5.UseVisualStyleBackColor = false;
            this.keybn5.Click += new System.EventHandler(this.bn5_Click);
            // 
            // keybn4
            // 
            this.keybn4.BackColor = System.Drawing.Color.PaleGreen;
            this.keybn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn4.Location = new System.Drawing.Point(3, 76);
            this.keybn4.Name = "keybn4";
            this.keybn4.Size = new System.Drawing.Size(86, 70);
            this.keybn4.TabIndex = 41;
            this.keybn4.Text = "4";
            this.keybn4.UseVisualStyleBackColor = false;
            this.keybn4.Click += new System.EventHandler(this.bn4_Click);
            // 
            // keybn8
            // 
            this.keybn8.BackColor = System.Drawing.Color.Orange;
            this.keybn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn8.Location = new System.Drawing.Point(88, 5);
            this.keybn8.Name = "keybn8";
            this.keybn8.Size = new System.Drawing.Size(86, 70);
            this.keybn8.TabIndex = 39;
            this.keybn8.Text = "8";
            this.keybn8.UseVisualStyleBackColor = false;
            this.keybn8.Click += new System.EventHandler(this.bn8_Click);
            // 
            // keybn7
            // 
            this.keybn7.BackColor = System.Drawing.Color.MediumPurple;
            this.keybn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn7.Location = new System.Drawing.Point(3, 5);
            this.keybn7.Name = "keybn7";
            this.keybn7.Size = new System.Drawing.Size(86, 70);
            this.keybn7.TabIndex = 38;
            this.keybn7.Text = "7";
            this.keybn7.UseVisualStyleBackColor = false;
            this.keybn7.Click += new System.EventHandler(this.bn7_Click);
            // 
            // keybn6
            // 
            this.keybn6.BackColor = System.Drawing.Color.DodgerBlue;
            this.keybn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn6.Location = new System.Drawing.Point(174, 76);
            this.keybn6.Name = "keybn6";
            this.keybn6.Size = new System.Drawing.Size(86, 70);
            this.keybn6.TabIndex = 43;
            this.keybn6.Text = "6";
            this.keybn6.UseVisualStyleBackColor = false;
            this.keybn6.Click += new System.EventHandler(this.bn6_Click);
            // 
            // keybn9
            // 
            this.keybn9.BackColor = System.Drawing.Color.Cornsilk;
            this.keybn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.keybn9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.keybn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keybn9.Location = new System.Drawing.Point(174, 5);
            this.keybn9.Name = "keybn9";
            this.keybn9.Size = new System.Drawing.Size(86, 70);
            this.keybn9.TabIndex = 40;
            this.keybn9.Text = "9";
            this.keybn9.UseVisualStyleBackColor = false;
            this.keybn9.Click += new System.EventHandler(this.bn9_Click);
            // 
            // NumKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "NumKey";
            this.Size = new System.Drawing.Size(265, 290);
            this.Load += new System.EventHandler(this.NumKey_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Button bnback;
        internal System.Windows.Forms.Button bnDot;
        internal System.Windows.Forms.Button keybn0;
        internal System.Windows.Forms.Button keybn3;
        internal System.Windows.Forms.Button keybn2;
        internal System.Windows.Forms.Button keybn1;
        internal System.Windows.Forms.Button keybn5;
        internal System.Windows.Forms.Button keybn4;
        internal System.Windows.Forms.Button keybn8;
        internal System.Windows.Forms.Button keybn7;
        internal System.Windows.Forms.Button keybn6;
        internal System.Windows.Forms.Button keybn9;
    }
}
