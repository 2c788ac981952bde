namespace NorraRo
{
    partial class frmKeyinSpRequest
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
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.keyboard1 = new NorraRo.Keyboardmini();
            this.SuspendLayout();
            // 
            // lbEnName
            // 
            this.lbEnName.Font = new System.Drawing.Font("Arial", 14F);
            this.lbEnName.Location = new System.Drawing.Point(12, 16);
            this.lbEnName.Name = "lbEnName";
            this.lbEnName.Size = new System.Drawing.Size(120, 30);
            this.lbEnName.Text = "English";
            // 
            // txtEnName
            // 
            this.txtEnName.Font = new System.Drawing.Font("Arial", 16F);
            this.txtEnName.Location = new System.Drawing.Point(140, 12);
            this.txtEnName.Name = "txtEnName";
            this.txtEnName.Size = new System.Drawing.Size(500, 32);
            this.txtEnName.Enter += new System.EventHandler(this.txtEnName_Enter);
            // 
            // lbCnName
            // 
            this.lbCnName.Font = new System.Drawing.Font("Arial", 14F);
            this.lbCnName.Location = new System.Drawing.Point(12, 64);
            this.lbCnName.Name = "lbCnName";
            this.lbCnName.Size = new System.Drawing.Size(120, 30);
            this.lbCnName.Text = "Chinese";
            // 
            // txtCnName
            // 
            this.txtCnName.Font = new System.Drawing.Font("Arial", 16F);
            this.txtCnName.Location = new System.Drawing.Point(140, 60);
            this.txtCnName.Name = "txtCnName";
            this.txtCnName.Size = new System.Drawing.Size(500, 32);
            this.txtCnName.Enter += new System.EventHandler(this.txtCnName_Enter);
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Font = new System.Drawing.Font("Arial", 14F);
            this.btOK.Location = new System.Drawing.Point(660, 12);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(130, 56);
            this.btOK.Text = "OK";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Font = new System.Drawing.Font("Arial", 14F);
            this.btCancel.Location = new System.Drawing.Point(800, 12);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(130, 56);
            this.btCancel.Text = "Cancel";
            // 
            // keyboard1
            // 
            this.keyboard1.Location = new System.Drawing.Point(2, 110);
            this.keyboard1.Name = "keyboard1";
            this.keyboard1.Size = new System.Drawing.Size(951, 254);
            // 
            // frmKeyinSpRequest
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(956, 370);
            this.Controls.Add(this.lbEnName);
            this.Controls.Add(this.txtEnName);
            this.Controls.Add(this.lbCnName);
            this.Controls.Add(this.txtCnName);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.keyboard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmKeyinSpRequest";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Key in Special Request";
            this.Load += new System.EventHandler(this.frmKeyinSpRequest_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbEnName;
        private System.Windows.Forms.TextBox txtEnName;
        private System.Windows.Forms.Label lbCnName;
        private System.Windows.Forms.TextBox txtCnName;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private NorraRo.Keyboardmini keyboard1;
    }
}
