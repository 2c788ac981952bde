namespace NorraRo
{
    partial class frmSpItemSet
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.lstSpecial = new System.Windows.Forms.ListBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btNew = new System.Windows.Forms.Button();
            this.btEdit = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Location = new System.Drawing.Point(12, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(360, 24);
            // 
            // lstSpecial
            // 
            this.lstSpecial.ItemHeight = 24;
            this.lstSpecial.Location = new System.Drawing.Point(12, 36);
            this.lstSpecial.Name = "lstSpecial";
            this.lstSpecial.Size = new System.Drawing.Size(360, 412);
            this.lstSpecial.DoubleClick += new System.EventHandler(this.btOK_Click);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(384, 36);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(120, 60);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btNew
            // 
            this.btNew.Location = new System.Drawing.Point(384, 108);
            this.btNew.Name = "btNew";
            this.btNew.Size = new System.Drawing.Size(120, 60);
            this.btNew.Text = "New Special";
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // btEdit
            // 
            this.btEdit.Location = new System.Drawing.Point(384, 180);
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(120, 60);
            this.btEdit.Text = "Edit";
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(384, 388);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(120, 60);
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmSpItemSet
            // 
            this.ClientSize = new System.Drawing.Size(516, 460);
            this.ControlBox = false;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lstSpecial);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btNew);
            this.Controls.Add(this.btEdit);
            this.Controls.Add(this.btCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmSpItemSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Special";
            this.Load += new System.EventHandler(this.frmSpItemSet_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.ListBox lstSpecial;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btNew;
        private System.Windows.Forms.Button btEdit;
        private System.Windows.Forms.Button btCancel;
    }
}
