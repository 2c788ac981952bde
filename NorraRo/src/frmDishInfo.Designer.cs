namespace NorraRo
{
    partial class frmDishInfo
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
            this.picDish = new System.Windows.Forms.PictureBox();
            this.lbName = new System.Windows.Forms.Label();
            this.lbDesc = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // picDish
            // 
            this.picDish.Location = new System.Drawing.Point(12, 12);
            this.picDish.Name = "picDish";
            this.picDish.Size = new System.Drawing.Size(320, 240);
            this.picDish.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lbName
            // 
            this.lbName.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.lbName.Location = new System.Drawing.Point(344, 12);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(300, 60);
            // 
            // lbDesc
            // 
            this.lbDesc.Font = new System.Drawing.Font("Arial", 12F);
            this.lbDesc.Location = new System.Drawing.Point(344, 80);
            this.lbDesc.Name = "lbDesc";
            this.lbDesc.Size = new System.Drawing.Size(300, 172);
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.Color.LimeGreen;
            this.btOK.Font = new System.Drawing.Font("Arial", 14F);
            this.btOK.Location = new System.Drawing.Point(344, 264);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(140, 56);
            this.btOK.Text = "Add";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.Color.Tomato;
            this.btCancel.Font = new System.Drawing.Font("Arial", 14F);
            this.btCancel.Location = new System.Drawing.Point(504, 264);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(140, 56);
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmDishInfo
            // 
            this.ClientSize = new System.Drawing.Size(656, 332);
            this.Controls.Add(this.picDish);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbDesc);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDishInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dish";
            this.Load += new System.EventHandler(this.frmDishInfo_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picDish;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbDesc;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
