namespace NorraRo
{
    partial class frmCreateNewPayRange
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
            this.lbMinValue = new System.Windows.Forms.Label();
            this.txtMinValue = new System.Windows.Forms.TextBox();
            this.lbMaxValue = new System.Windows.Forms.Label();
            this.txtMaxValue = new System.Windows.Forms.TextBox();
            this.lbPoint = new System.Windows.Forms.Label();
            this.txtPoint = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbMinValue
            // 
            this.lbMinValue.Location = new System.Drawing.Point(12, 16);
            this.lbMinValue.Name = "lbMinValue";
            this.lbMinValue.Size = new System.Drawing.Size(130, 24);
            this.lbMinValue.Text = "Min Value";
            // 
            // txtMinValue
            // 
            this.txtMinValue.Location = new System.Drawing.Point(150, 12);
            this.txtMinValue.Name = "txtMinValue";
            this.txtMinValue.Size = new System.Drawing.Size(100, 26);
            // 
            // lbMaxValue
            // 
            this.lbMaxValue.Location = new System.Drawing.Point(12, 52);
            this.lbMaxValue.Name = "lbMaxValue";
            this.lbMaxValue.Size = new System.Drawing.Size(130, 24);
            this.lbMaxValue.Text = "Max Value";
            // 
            // txtMaxValue
            // 
            this.txtMaxValue.Location = new System.Drawing.Point(150, 48);
            this.txtMaxValue.Name = "txtMaxValue";
            this.txtMaxValue.Size = new System.Drawing.Size(100, 26);
            // 
            // lbPoint
            // 
            this.lbPoint.Location = new System.Drawing.Point(12, 88);
            this.lbPoint.Name = "lbPoint";
            this.lbPoint.Size = new System.Drawing.Size(130, 24);
            this.lbPoint.Text = "Point";
            // 
            // txtPoint
            // 
            this.txtPoint.Location = new System.Drawing.Point(150, 84);
            this.txtPoint.Name = "txtPoint";
            this.txtPoint.Size = new System.Drawing.Size(100, 26);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(100, 128);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(120, 56);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(230, 128);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(120, 56);
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmCreateNewPayRange
            // 
            this.ClientSize = new System.Drawing.Size(364, 196);
            this.ControlBox = false;
            this.Controls.Add(this.lbMinValue);
            this.Controls.Add(this.txtMinValue);
            this.Controls.Add(this.lbMaxValue);
            this.Controls.Add(this.txtMaxValue);
            this.Controls.Add(this.lbPoint);
            this.Controls.Add(this.txtPoint);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmCreateNewPayRange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Pay Range";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbMinValue;
        private System.Windows.Forms.TextBox txtMinValue;
        private System.Windows.Forms.Label lbMaxValue;
        private System.Windows.Forms.TextBox txtMaxValue;
        private System.Windows.Forms.Label lbPoint;
        private System.Windows.Forms.TextBox txtPoint;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
