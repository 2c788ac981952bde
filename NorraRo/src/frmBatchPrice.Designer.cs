namespace NorraRo
{
    partial class frmBatchPrice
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
            this.dgPrice = new System.Windows.Forms.DataGridView();
            this.btSave = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Location = new System.Drawing.Point(12, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(600, 24);
            // 
            // dgPrice
            // 
            this.dgPrice.AllowUserToAddRows = false;
            this.dgPrice.AllowUserToDeleteRows = false;
            this.dgPrice.Location = new System.Drawing.Point(12, 36);
            this.dgPrice.Name = "dgPrice";
            this.dgPrice.Size = new System.Drawing.Size(620, 440);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(644, 36);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(120, 60);
            this.btSave.Text = "Save";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(644, 416);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(120, 60);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmBatchPrice
            // 
            this.ClientSize = new System.Drawing.Size(776, 488);
            this.ControlBox = false;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.dgPrice);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmBatchPrice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Batch Price";
            this.Load += new System.EventHandler(this.frmBatchPrice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPrice)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.DataGridView dgPrice;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Button btClose;
    }
}
