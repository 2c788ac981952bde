namespace NorraRo
{
    partial class frmMonitorTotal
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.listTotal = new System.Windows.Forms.ListBox();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(12, 12);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(600, 40);
            // 
            // listTotal
            // 
            this.listTotal.Font = new System.Drawing.Font("Arial", 20F);
            this.listTotal.Location = new System.Drawing.Point(12, 64);
            this.listTotal.MultiColumn = true;
            this.listTotal.ColumnWidth = 360;
            this.listTotal.Name = "listTotal";
            this.listTotal.Size = new System.Drawing.Size(760, 420);
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.GreenYellow;
            this.btClose.Font = new System.Drawing.Font("Arial", 14F);
            this.btClose.Location = new System.Drawing.Point(632, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(140, 48);
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmMonitorTotal
            // 
            this.ClientSize = new System.Drawing.Size(784, 496);
            this.ControlBox = false;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.listTotal);
            this.Controls.Add(this.btClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmMonitorTotal";
            this.Text = "Total Items";
            this.Load += new System.EventHandler(this.frmMonitorTotal_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.ListBox listTotal;
        private System.Windows.Forms.Button btClose;
    }
}
