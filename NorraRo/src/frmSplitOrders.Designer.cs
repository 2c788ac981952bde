namespace NorraRo
{
    partial class frmSplitOrders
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
            this.clbDishes = new System.Windows.Forms.CheckedListBox();
            this.listParts = new System.Windows.Forms.ListBox();
            this.btSplit = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(12, 12);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(480, 40);
            // 
            // clbDishes
            // 
            this.clbDishes.CheckOnClick = true;
            this.clbDishes.Font = new System.Drawing.Font("Arial", 16F);
            this.clbDishes.Location = new System.Drawing.Point(12, 64);
            this.clbDishes.Name = "clbDishes";
            this.clbDishes.Size = new System.Drawing.Size(480, 440);
            // 
            // listParts
            // 
            this.listParts.Font = new System.Drawing.Font("Arial", 16F);
            this.listParts.Location = new System.Drawing.Point(504, 136);
            this.listParts.Name = "listParts";
            this.listParts.Size = new System.Drawing.Size(300, 368);
            // 
            // btSplit
            // 
            this.btSplit.BackColor = System.Drawing.Color.LimeGreen;
            this.btSplit.Font = new System.Drawing.Font("Arial", 14F);
            this.btSplit.Location = new System.Drawing.Point(504, 64);
            this.btSplit.Name = "btSplit";
            this.btSplit.Size = new System.Drawing.Size(170, 60);
            this.btSplit.Text = "New Sub Order";
            this.btSplit.UseVisualStyleBackColor = false;
            this.btSplit.Click += new System.EventHandler(this.btSplit_Click);
            // 
            // btClose
            // 
            this.btClose.Font = new System.Drawing.Font("Arial", 14F);
            this.btClose.Location = new System.Drawing.Point(684, 64);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(120, 60);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmSplitOrders
            // 
            this.ClientSize = new System.Drawing.Size(816, 516);
            this.ControlBox = false;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.clbDishes);
            this.Controls.Add(this.listParts);
            this.Controls.Add(this.btSplit);
            this.Controls.Add(this.btClose);
            this.Name = "frmSplitOrders";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Split Order By Dish";
            this.Load += new System.EventHandler(this.frmSplitOrders_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.CheckedListBox clbDishes;
        private System.Windows.Forms.ListBox listParts;
        private System.Windows.Forms.Button btSplit;
        private System.Windows.Forms.Button btClose;
    }
}
