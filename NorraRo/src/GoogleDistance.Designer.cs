namespace NorraRo
{
    partial class GoogleDistance
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbAddress = new System.Windows.Forms.Label();
            this.lbDistance = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbAddress
            // 
            this.lbAddress.Location = new System.Drawing.Point(12, 12);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(480, 48);
            // 
            // lbDistance
            // 
            this.lbDistance.Location = new System.Drawing.Point(12, 68);
            this.lbDistance.Name = "lbDistance";
            this.lbDistance.Size = new System.Drawing.Size(340, 24);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(372, 68);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(120, 56);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // GoogleDistance
            // 
            this.ClientSize = new System.Drawing.Size(504, 136);
            this.ControlBox = false;
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.lbDistance);
            this.Controls.Add(this.btClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "GoogleDistance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Distance";
            this.Shown += new System.EventHandler(this.GoogleDistance_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.Label lbDistance;
        private System.Windows.Forms.Button btClose;
    }
}
