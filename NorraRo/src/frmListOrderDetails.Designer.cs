namespace NorraRo
{
    partial class frmListOrderDetails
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
            this.listDetails = new System.Windows.Forms.ListBox();
            this.lbTotal = new System.Windows.Forms.Label();
            this.btVoid = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listDetails
            // 
            this.listDetails.Font = new System.Drawing.Font("Arial", 16F);
            this.listDetails.Location = new System.Drawing.Point(12, 12);
            this.listDetails.Name = "listDetails";
            this.listDetails.Size = new System.Drawing.Size(520, 420);
            // 
            // lbTotal
            // 
            this.lbTotal.Font = new System.Drawing.Font("Arial", 14F);
            this.lbTotal.Location = new System.Drawing.Point(12, 440);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.Size = new System.Drawing.Size(520, 30);
            // 
            // btVoid
            // 
            this.btVoid.BackColor = System.Drawing.Color.Tomato;
            this.btVoid.Font = new System.Drawing.Font("Arial", 14F);
            this.btVoid.Location = new System.Drawing.Point(544, 12);
            this.btVoid.Name = "btVoid";
            this.btVoid.Size = new System.Drawing.Size(120, 60);
            this.btVoid.Text = "Void";
            this.btVoid.UseVisualStyleBackColor = false;
            this.btVoid.Click += new System.EventHandler(this.btVoid_Click);
            // 
            // btClose
            // 
            this.btClose.Font = new System.Drawing.Font("Arial", 14F);
            this.btClose.Location = new System.Drawing.Point(544, 372);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(120, 60);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmListOrderDetails
            // 
            this.ClientSize = new System.Drawing.Size(676, 480);
            this.ControlBox = false;
            this.Controls.Add(this.listDetails);
            this.Controls.Add(this.lbTotal);
            this.Controls.Add(this.btVoid);
            this.Controls.Add(this.btClose);
            this.Name = "frmListOrderDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Order Details";
            this.Load += new System.EventHandler(this.frmListOrderDetails_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listDetails;
        private System.Windows.Forms.Label lbTotal;
        private System.Windows.Forms.Button btVoid;
        private System.Windows.Forms.Button btClose;
    }
}
