namespace NorraRo
{
    partial class GoogleMap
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
            this.lbRoute = new System.Windows.Forms.ListBox();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbRoute
            // 
            this.lbRoute.ItemHeight = 24;
            this.lbRoute.Location = new System.Drawing.Point(12, 12);
            this.lbRoute.Name = "lbRoute";
            this.lbRoute.Size = new System.Drawing.Size(640, 436);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(664, 388);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(120, 60);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // GoogleMap
            // 
            this.ClientSize = new System.Drawing.Size(796, 460);
            this.ControlBox = false;
            this.Controls.Add(this.lbRoute);
            this.Controls.Add(this.btClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "GoogleMap";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Map";
            this.Load += new System.EventHandler(this.GoogleMap_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lbRoute;
        private System.Windows.Forms.Button btClose;
    }
}
