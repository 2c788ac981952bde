namespace NorraRo
{
    partial class frmCreateNewCardType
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
            this.lbEnName = new System.Windows.Forms.Label();
            this.txtEnName = new System.Windows.Forms.TextBox();
            this.lbCnName = new System.Windows.Forms.Label();
            this.txtCnName = new System.Windows.Forms.TextBox();
            this.lbPercentage = new System.Windows.Forms.Label();
            this.txtPercentage = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbEnName
            // 
            this.lbEnName.Location = new System.Drawing.Point(12, 16);
            this.lbEnName.Name = "lbEnName";
            this.lbEnName.Size = new System.Drawing.Size(130, 24);
            this.lbEnName.Text = "RateName";
            // 
            // txtEnName
            // 
            this.txtEnName.Location = new System.Drawing.Point(150, 12);
            this.txtEnName.Name = "txtEnName";
            this.txtEnName.Size = new System.Drawing.Size(200, 26);
            // 
            // lbCnName
            // 
            this.lbCnName.Location = new System.Drawing.Point(12, 56);
            this.lbCnName.Name = "lbCnName";
            this.lbCnName.Size = new System.Drawing.Size(130, 24);
            this.lbCnName.Text = "中文";
            // 
            // txtCnName
            // 
            this.txtCnName.Location = new System.Drawing.Point(150, 52);
            this.txtCnName.Name = "txtCnName";
            this.txtCnName.Size = new System.Drawing.Size(200, 26);
            // 
            // lbPercentage
            // 
            this.lbPercentage.Location = new System.Drawing.Point(12, 96);
            this.lbPercentage.Name = "lbPercentage";
            this.lbPercentage.Size = new System.Drawing.Size(130, 24);
            this.lbPercentage.Text = "Percentage";
            // 
            // txtPercentage
            // 
            this.txtPercentage.Location = new System.Drawing.Point(150, 92);
            this.txtPercentage.Name = "txtPercentage";
            this.txtPercentage.Size = new System.Drawing.Size(80, 26);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(100, 136);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(120, 56);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(230, 136);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(120, 56);
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmCreateNewCardType
            // 
            this.ClientSize = new System.Drawing.Size(364, 204);
            this.ControlBox = false;
            this.Controls.Add(this.lbEnName);
            this.Controls.Add(this.txtEnName);
            this.Controls.Add(this.lbCnName);
            this.Controls.Add(this.txtCnName);
            this.Controls.Add(this.lbPercentage);
            this.Controls.Add(this.txtPercentage);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmCreateNewCardType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CreateCardType";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbEnName;
        private System.Windows.Forms.TextBox txtEnName;
        private System.Windows.Forms.Label lbCnName;
        private System.Windows.Forms.TextBox txtCnName;
        private System.Windows.Forms.Label lbPercentage;
        private System.Windows.Forms.TextBox txtPercentage;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
