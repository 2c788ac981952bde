namespace NorraRo
{
    partial class frmUseVIPCardX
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
            this.lbCardNo = new System.Windows.Forms.Label();
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.numKey1 = new NorraRo.PosControl.NumKey();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lbMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbCardNo
            // 
            this.lbCardNo.Font = new System.Drawing.Font("Arial", 14F);
            this.lbCardNo.Location = new System.Drawing.Point(24, 20);
            this.lbCardNo.Name = "lbCardNo";
            this.lbCardNo.Size = new System.Drawing.Size(265, 30);
            this.lbCardNo.Text = "VIP Card #";
            // 
            // txtCardNo
            // 
            this.txtCardNo.Font = new System.Drawing.Font("Arial", 18F);
            this.txtCardNo.Location = new System.Drawing.Point(24, 56);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(265, 35);
            // 
            // numKey1
            // 
            this.numKey1.Location = new System.Drawing.Point(24, 104);
            this.numKey1.Name = "numKey1";
            this.numKey1.Size = new System.Drawing.Size(265, 290);
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.Color.LimeGreen;
            this.btOK.Font = new System.Drawing.Font("Arial", 14F);
            this.btOK.Location = new System.Drawing.Point(305, 104);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(110, 60);
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Font = new System.Drawing.Font("Arial", 14F);
            this.btCancel.Location = new System.Drawing.Point(305, 334);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(110, 60);
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // lbMessage
            // 
            this.lbMessage.Font = new System.Drawing.Font("Arial", 12F);
            this.lbMessage.ForeColor = System.Drawing.Color.OrangeRed;
            this.lbMessage.Location = new System.Drawing.Point(24, 404);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(391, 28);
            // 
            // frmUseVIPCardX
            // 
            this.ClientSize = new System.Drawing.Size(440, 444);
            this.ControlBox = false;
            this.Controls.Add(this.lbCardNo);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.numKey1);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.lbMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmUseVIPCardX";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VIP Card";
            this.Load += new System.EventHandler(this.frmUseVIPCardX_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbCardNo;
        private System.Windows.Forms.TextBox txtCardNo;
        private NorraRo.PosControl.NumKey numKey1;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label lbMessage;
    }
}
