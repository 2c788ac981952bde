namespace NorraRo
{
    partial class frmSpecialMethod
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
            this.flMethods = new System.Windows.Forms.FlowLayoutPanel();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // flMethods
            // 
            this.flMethods.Location = new System.Drawing.Point(12, 12);
            this.flMethods.Name = "flMethods";
            this.flMethods.Size = new System.Drawing.Size(504, 136);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(396, 156);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(120, 60);
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmSpecialMethod
            // 
            this.ClientSize = new System.Drawing.Size(528, 228);
            this.ControlBox = false;
            this.Controls.Add(this.flMethods);
            this.Controls.Add(this.btCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmSpecialMethod";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Special Method";
            this.Load += new System.EventHandler(this.frmSpecialMethod_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flMethods;
        private System.Windows.Forms.Button btCancel;
    }
}
