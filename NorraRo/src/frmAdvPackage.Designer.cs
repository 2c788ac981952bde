namespace NorraRo
{
    partial class frmAdvPackage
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
            this.dgPackage = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btSave = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgPackage)).BeginInit();
            this.SuspendLayout();
            // 
            // dgPackage
            // 
            this.dgPackage.AllowUserToAddRows = false;
            this.dgPackage.AllowUserToDeleteRows = false;
            this.dgPackage.Location = new System.Drawing.Point(12, 12);
            this.dgPackage.Name = "dgPackage";
            this.dgPackage.Size = new System.Drawing.Size(620, 300);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 320);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(620, 24);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 348);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(620, 24);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(644, 12);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(120, 60);
            this.btSave.Text = "Save";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(644, 312);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(120, 60);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmAdvPackage
            // 
            this.ClientSize = new System.Drawing.Size(776, 384);
            this.ControlBox = false;
            this.Controls.Add(this.dgPackage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmAdvPackage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Additional Package";
            this.Load += new System.EventHandler(this.frmAdvPackage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPackage)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgPackage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Button btClose;
    }
}
