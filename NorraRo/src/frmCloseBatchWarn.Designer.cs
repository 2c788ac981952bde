namespace NorraRo
{
    partial class frmCloseBatchWarn
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbWarn = new System.Windows.Forms.Label();
            this.btExit = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbWarn
            // 
            this.lbWarn.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lbWarn.ForeColor = System.Drawing.Color.Red;
            this.lbWarn.Location = new System.Drawing.Point(12, 12);
            this.lbWarn.Name = "lbWarn";
            this.lbWarn.Size = new System.Drawing.Size(476, 120);
            this.lbWarn.TabIndex = 0;
            this.lbWarn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btExit
            // 
            this.btExit.BackColor = System.Drawing.Color.Tomato;
            this.btExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btExit.Location = new System.Drawing.Point(70, 145);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(150, 56);
            this.btExit.TabIndex = 1;
            this.btExit.UseVisualStyleBackColor = false;
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.Color.BurlyWood;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btCancel.Location = new System.Drawing.Point(280, 145);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(150, 56);
            this.btCancel.TabIndex = 2;
            this.btCancel.UseVisualStyleBackColor = false;
            // 
            // frmCloseBatchWarn
            // 
            this.AcceptButton = this.btCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(500, 225);
            this.ControlBox = false;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btExit);
            this.Controls.Add(this.lbWarn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCloseBatchWarn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Close Batch";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbWarn;
        private System.Windows.Forms.Button btExit;
        private System.Windows.Forms.Button btCancel;
    }
}
