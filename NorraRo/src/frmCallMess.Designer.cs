namespace NorraRo
{
    partial class frmCallMess
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbLine = new System.Windows.Forms.Label();
            this.lbNumber = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbLine
            // 
            this.lbLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lbLine.Location = new System.Drawing.Point(10, 8);
            this.lbLine.Name = "lbLine";
            this.lbLine.Size = new System.Drawing.Size(280, 24);
            this.lbLine.TabIndex = 0;
            // 
            // lbNumber
            // 
            this.lbNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.lbNumber.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbNumber.Location = new System.Drawing.Point(10, 34);
            this.lbNumber.Name = "lbNumber";
            this.lbNumber.Size = new System.Drawing.Size(280, 32);
            this.lbNumber.TabIndex = 1;
            // 
            // lbName
            // 
            this.lbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lbName.Location = new System.Drawing.Point(10, 68);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(280, 28);
            this.lbName.TabIndex = 2;
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.BurlyWood;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btClose.Location = new System.Drawing.Point(95, 102);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(110, 40);
            this.btClose.TabIndex = 3;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmCallMess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbNumber);
            this.Controls.Add(this.lbLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCallMess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Incoming Call";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmCallMess_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbLine;
        private System.Windows.Forms.Label lbNumber;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Button btClose;
    }
}
