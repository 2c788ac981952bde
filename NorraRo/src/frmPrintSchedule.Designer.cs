namespace NorraRo
{
    partial class frmPrintSchedule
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
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.btSchedule = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpTime.Font = new System.Drawing.Font("Arial", 18F);
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(12, 12);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(420, 35);
            // 
            // btSchedule
            // 
            this.btSchedule.Font = new System.Drawing.Font("Arial", 14F);
            this.btSchedule.Location = new System.Drawing.Point(12, 64);
            this.btSchedule.Name = "btSchedule";
            this.btSchedule.Size = new System.Drawing.Size(136, 56);
            this.btSchedule.Text = "Schedule";
            this.btSchedule.Click += new System.EventHandler(this.btSchedule_Click);
            // 
            // btClear
            // 
            this.btClear.Font = new System.Drawing.Font("Arial", 14F);
            this.btClear.Location = new System.Drawing.Point(154, 64);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(136, 56);
            this.btClear.Text = "Clear Schedule";
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btClose
            // 
            this.btClose.Font = new System.Drawing.Font("Arial", 14F);
            this.btClose.Location = new System.Drawing.Point(296, 64);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(136, 56);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmPrintSchedule
            // 
            this.ClientSize = new System.Drawing.Size(444, 132);
            this.Controls.Add(this.dtpTime);
            this.Controls.Add(this.btSchedule);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrintSchedule";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print Schedule";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.Button btSchedule;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.Button btClose;
    }
}
