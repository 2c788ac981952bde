namespace NorraRo
{
    partial class frmmanagedishprinter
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
            this.clbPrinters = new System.Windows.Forms.CheckedListBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.Goldenrod;
            this.lbTitle.Location = new System.Drawing.Point(8, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(344, 23);
            this.lbTitle.Text = "Printer List:";
            // 
            // clbPrinters
            // 
            this.clbPrinters.CheckOnClick = true;
            this.clbPrinters.Location = new System.Drawing.Point(8, 40);
            this.clbPrinters.Name = "clbPrinters";
            this.clbPrinters.Size = new System.Drawing.Size(232, 160);
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.Color.BurlyWood;
            this.btOK.Location = new System.Drawing.Point(248, 40);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(104, 56);
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.Color.BurlyWood;
            this.btCancel.Location = new System.Drawing.Point(248, 112);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(104, 56);
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmmanagedishprinter
            // 
            this.ClientSize = new System.Drawing.Size(360, 212);
            this.ControlBox = false;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.clbPrinters);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.Name = "frmmanagedishprinter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Printer Setting For Dish";
            this.Load += new System.EventHandler(this.frmmanagedishprinter_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.CheckedListBox clbPrinters;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
