namespace NorraRo
{
    partial class frmZipSetting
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
            this.dgZip = new System.Windows.Forms.DataGridView();
            this.btSave = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgZip)).BeginInit();
            this.SuspendLayout();
            // 
            // dgZip
            // 
            this.dgZip.Location = new System.Drawing.Point(12, 12);
            this.dgZip.Name = "dgZip";
            this.dgZip.Size = new System.Drawing.Size(480, 440);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(504, 12);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(120, 60);
            this.btSave.Text = "Save";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(504, 392);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(120, 60);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmZipSetting
            // 
            this.ClientSize = new System.Drawing.Size(636, 464);
            this.ControlBox = false;
            this.Controls.Add(this.dgZip);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmZipSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zip Code Setting";
            this.Load += new System.EventHandler(this.frmZipSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgZip)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgZip;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Button btClose;
    }
}
