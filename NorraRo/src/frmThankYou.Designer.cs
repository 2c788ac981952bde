namespace NorraRo
{
    partial class frmThankYou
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
            this.components = new System.ComponentModel.Container();
            this.lbMsg = new System.Windows.Forms.Label();
            this.tmClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbMsg
            // 
            this.lbMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
            this.lbMsg.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.TabIndex = 0;
            this.lbMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbMsg.Click += new System.EventHandler(this.frmThankYou_Close);
            // 
            // tmClose
            // 
            this.tmClose.Interval = 5000;
            this.tmClose.Tick += new System.EventHandler(this.frmThankYou_Close);
            // 
            // frmThankYou
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(700, 300);
            this.ControlBox = false;
            this.Controls.Add(this.lbMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmThankYou";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Thank You";
            this.Load += new System.EventHandler(this.frmThankYou_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbMsg;
        private System.Windows.Forms.Timer tmClose;
    }
}
