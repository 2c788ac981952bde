namespace NorraRo
{
    partial class frmPackagePrintSet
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
            this.cbPage = new System.Windows.Forms.ComboBox();
            this.dgPrintpre = new System.Windows.Forms.DataGridView();
            this.btSave = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgPrintpre)).BeginInit();
            this.SuspendLayout();
            // 
            // cbPage
            // 
            this.cbPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPage.Location = new System.Drawing.Point(12, 12);
            this.cbPage.Name = "cbPage";
            this.cbPage.Size = new System.Drawing.Size(240, 28);
            this.cbPage.SelectedIndexChanged += new System.EventHandler(this.cbPage_SelectedIndexChanged);
            // 
            // dgPrintpre
            // 
            this.dgPrintpre.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPrintpre.Location = new System.Drawing.Point(12, 48);
            this.dgPrintpre.Name = "dgPrintpre";
            this.dgPrintpre.Size = new System.Drawing.Size(760, 500);
            // 
            // btSave
            // 
            this.btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSave.Location = new System.Drawing.Point(784, 48);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(120, 60);
            this.btSave.Text = "Save";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Location = new System.Drawing.Point(784, 120);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(120, 60);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmPackagePrintSet
            // 
            this.ClientSize = new System.Drawing.Size(916, 560);
            this.Controls.Add(this.cbPage);
            this.Controls.Add(this.dgPrintpre);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmPackagePrintSet";
            this.Text = "Print Preview";
            this.Load += new System.EventHandler(this.frmPackagePrintSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPrintpre)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cbPage;
        private System.Windows.Forms.DataGridView dgPrintpre;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Button btClose;
    }
}
