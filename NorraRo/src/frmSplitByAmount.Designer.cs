namespace NorraRo
{
    partial class frmSplitByAmount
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
            this.listParts = new System.Windows.Forms.ListBox();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(12, 12);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(460, 40);
            // 
            // listParts
            // 
            this.listParts.Font = new System.Drawing.Font("Arial", 18F);
            this.listParts.Location = new System.Drawing.Point(12, 64);
            this.listParts.Name = "listParts";
            this.listParts.Size = new System.Drawing.Size(600, 400);
            // 
            // btClose
            // 
            this.btClose.Font = new System.Drawing.Font("Arial", 14F);
            this.btClose.Location = new System.Drawing.Point(492, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(120, 48);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmSplitByAmount
            // 
            this.ClientSize = new System.Drawing.Size(624, 476);
            this.ControlBox = false;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.listParts);
            this.Controls.Add(this.btClose);
            this.Name = "frmSplitByAmount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Split Order By Amount";
            this.Load += new System.EventHandler(this.frmSplitByAmount_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.ListBox listParts;
        private System.Windows.Forms.Button btClose;
    }
}
