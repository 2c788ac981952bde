namespace NorraRo
{
    partial class frmOrderReady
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
            this.components = new System.ComponentModel.Container();
            this.lbTitle = new System.Windows.Forms.Label();
            this.listReady = new System.Windows.Forms.ListBox();
            this.btClose = new System.Windows.Forms.Button();
            this.tmRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(12, 12);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(560, 48);
            this.lbTitle.Text = "Order Ready";
            // 
            // listReady
            // 
            this.listReady.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold);
            this.listReady.Location = new System.Drawing.Point(12, 68);
            this.listReady.MultiColumn = true;
            this.listReady.ColumnWidth = 180;
            this.listReady.Name = "listReady";
            this.listReady.Size = new System.Drawing.Size(760, 420);
            // 
            // btClose
            // 
            this.btClose.Font = new System.Drawing.Font("Arial", 14F);
            this.btClose.Location = new System.Drawing.Point(632, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(140, 52);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // tmRefresh
            // 
            this.tmRefresh.Enabled = true;
            this.tmRefresh.Interval = 5000;
            this.tmRefresh.Tick += new System.EventHandler(this.tmRefresh_Tick);
            // 
            // frmOrderReady
            // 
            this.ClientSize = new System.Drawing.Size(784, 500);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.listReady);
            this.Controls.Add(this.btClose);
            this.Name = "frmOrderReady";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Order Ready";
            this.Load += new System.EventHandler(this.frmOrderReady_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.ListBox listReady;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Timer tmRefresh;
    }
}
