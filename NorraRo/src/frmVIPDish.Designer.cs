namespace NorraRo
{
    partial class frmVIPDish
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
            this.listDish = new System.Windows.Forms.ListBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listDish
            // 
            this.listDish.Font = new System.Drawing.Font("Arial", 16F);
            this.listDish.Location = new System.Drawing.Point(12, 12);
            this.listDish.Name = "listDish";
            this.listDish.Size = new System.Drawing.Size(420, 380);
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.Color.LimeGreen;
            this.btOK.Font = new System.Drawing.Font("Arial", 14F);
            this.btOK.Location = new System.Drawing.Point(444, 12);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(110, 60);
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Font = new System.Drawing.Font("Arial", 14F);
            this.btCancel.Location = new System.Drawing.Point(444, 332);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(110, 60);
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmVIPDish
            // 
            this.ClientSize = new System.Drawing.Size(566, 404);
            this.ControlBox = false;
            this.Controls.Add(this.listDish);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmVIPDish";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VIP Dish";
            this.Load += new System.EventHandler(this.frmVIPDish_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listDish;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
