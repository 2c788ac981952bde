namespace NorraRo
{
    partial class frmCreateNewPointType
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
            this.lbPointCent = new System.Windows.Forms.Label();
            this.txtPointCent = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbPointCent
            // 
            this.lbPointCent.Location = new System.Drawing.Point(12, 16);
            this.lbPointCent.Name = "lbPointCent";
            this.lbPointCent.Size = new System.Drawing.Size(130, 24);
            this.lbPointCent.Text = "PointCent";
            // 
            // txtPointCent
            // 
            this.txtPointCent.Location = new System.Drawing.Point(150, 12);
            this.txtPointCent.Name = "txtPointCent";
            this.txtPointCent.Size = new System.Drawing.Size(80, 26);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(100, 56);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(120, 56);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(230, 56);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(120, 56);
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmCreateNewPointType
            // 
            this.ClientSize = new System.Drawing.Size(364, 124);
            this.ControlBox = false;
            this.Controls.Add(this.lbPointCent);
            this.Controls.Add(this.txtPointCent);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmCreateNewPointType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Point Type";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbPointCent;
        private System.Windows.Forms.TextBox txtPointCent;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
