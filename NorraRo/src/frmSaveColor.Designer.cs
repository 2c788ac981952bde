namespace NorraRo
{
    partial class frmSaveColor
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
            this.flColors = new System.Windows.Forms.FlowLayoutPanel();
            this.btSave = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // flColors
            // 
            this.flColors.Location = new System.Drawing.Point(12, 12);
            this.flColors.Name = "flColors";
            this.flColors.Size = new System.Drawing.Size(392, 136);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(152, 156);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(120, 60);
            this.btSave.Text = "Save";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(284, 156);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(120, 60);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmSaveColor
            // 
            this.ClientSize = new System.Drawing.Size(416, 228);
            this.ControlBox = false;
            this.Controls.Add(this.flColors);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmSaveColor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Button Color";
            this.Load += new System.EventHandler(this.frmSaveColor_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flColors;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
