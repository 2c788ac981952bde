namespace NorraRo
{
    partial class frmGiftSetting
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
            this.palMenu = new System.Windows.Forms.FlowLayoutPanel();
            this.btAddValue = new System.Windows.Forms.Button();
            this.btDeActivate = new System.Windows.Forms.Button();
            this.btGiftCardBrowse = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.palMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMenu
            // 
            this.palMenu.Controls.Add(this.btAddValue);
            this.palMenu.Controls.Add(this.btDeActivate);
            this.palMenu.Controls.Add(this.btGiftCardBrowse);
            this.palMenu.Controls.Add(this.btClose);
            this.palMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palMenu.Name = "palMenu";
            this.palMenu.Padding = new System.Windows.Forms.Padding(10);
            // 
            // btAddValue
            // 
            this.btAddValue.Name = "btAddValue";
            this.btAddValue.Size = new System.Drawing.Size(160, 80);
            this.btAddValue.Text = "Add Value";
            this.btAddValue.Click += new System.EventHandler(this.btAddValue_Click);
            // 
            // btDeActivate
            // 
            this.btDeActivate.Name = "btDeActivate";
            this.btDeActivate.Size = new System.Drawing.Size(160, 80);
            this.btDeActivate.Text = "Deactivate";
            this.btDeActivate.Click += new System.EventHandler(this.btDeActivate_Click);
            // 
            // btGiftCardBrowse
            // 
            this.btGiftCardBrowse.Name = "btGiftCardBrowse";
            this.btGiftCardBrowse.Size = new System.Drawing.Size(160, 80);
            this.btGiftCardBrowse.Text = "Gift Card List";
            this.btGiftCardBrowse.Click += new System.EventHandler(this.btGiftCardBrowse_Click);
            // 
            // btClose
            // 
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(160, 80);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmGiftSetting
            // 
            this.ClientSize = new System.Drawing.Size(368, 200);
            this.ControlBox = false;
            this.Controls.Add(this.palMenu);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmGiftSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gift Card";
            this.Load += new System.EventHandler(this.frmGiftSetting_Load);
            this.palMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel palMenu;
        private System.Windows.Forms.Button btAddValue;
        private System.Windows.Forms.Button btDeActivate;
        private System.Windows.Forms.Button btGiftCardBrowse;
        private System.Windows.Forms.Button btClose;
    }
}
