namespace NorraRo
{
    partial class frmSpCatagory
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
            this.lstCata = new System.Windows.Forms.ListBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.gbNew = new System.Windows.Forms.GroupBox();
            this.txtEnName = new System.Windows.Forms.TextBox();
            this.txtCnName = new System.Windows.Forms.TextBox();
            this.btAdd = new System.Windows.Forms.Button();
            this.gbNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Location = new System.Drawing.Point(12, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(360, 24);
            this.lbTitle.Text = "Special Catagory";
            // 
            // lstCata
            // 
            this.lstCata.ItemHeight = 24;
            this.lstCata.Location = new System.Drawing.Point(12, 36);
            this.lstCata.Name = "lstCata";
            this.lstCata.Size = new System.Drawing.Size(360, 340);
            this.lstCata.DoubleClick += new System.EventHandler(this.btOK_Click);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(384, 36);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(120, 60);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(384, 108);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(120, 60);
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // gbNew
            // 
            this.gbNew.Controls.Add(this.txtEnName);
            this.gbNew.Controls.Add(this.txtCnName);
            this.gbNew.Controls.Add(this.btAdd);
            this.gbNew.Location = new System.Drawing.Point(12, 384);
            this.gbNew.Name = "gbNew";
            this.gbNew.Size = new System.Drawing.Size(492, 72);
            this.gbNew.Text = "English / 中文";
            // 
            // txtEnName
            // 
            this.txtEnName.Location = new System.Drawing.Point(8, 28);
            this.txtEnName.Name = "txtEnName";
            this.txtEnName.Size = new System.Drawing.Size(170, 26);
            // 
            // txtCnName
            // 
            this.txtCnName.Location = new System.Drawing.Point(186, 28);
            this.txtCnName.Name = "txtCnName";
            this.txtCnName.Size = new System.Drawing.Size(170, 26);
            // 
            // btAdd
            // 
            this.btAdd.Location = new System.Drawing.Point(372, 20);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(112, 44);
            this.btAdd.Text = "New";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // frmSpCatagory
            // 
            this.ClientSize = new System.Drawing.Size(516, 466);
            this.ControlBox = false;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lstCata);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.gbNew);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmSpCatagory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Special Catagory";
            this.Load += new System.EventHandler(this.frmSpCatagory_Load);
            this.gbNew.ResumeLayout(false);
            this.gbNew.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.ListBox lstCata;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.GroupBox gbNew;
        private System.Windows.Forms.TextBox txtEnName;
        private System.Windows.Forms.TextBox txtCnName;
        private System.Windows.Forms.Button btAdd;
    }
}
