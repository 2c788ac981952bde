namespace NorraRo
{
    partial class frmManage
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.palMenu = new System.Windows.Forms.FlowLayoutPanel();
            this.btManageOrder = new System.Windows.Forms.Button();
            this.btDlrp = new System.Windows.Forms.Button();
            this.btMainMenuSetup = new System.Windows.Forms.Button();
            this.btCustMode = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.palMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMenu
            // 
            this.palMenu.BackColor = System.Drawing.Color.OldLace;
            this.palMenu.Controls.Add(this.btManageOrder);
            this.palMenu.Controls.Add(this.btDlrp);
            this.palMenu.Controls.Add(this.btMainMenuSetup);
            this.palMenu.Controls.Add(this.btCustMode);
            this.palMenu.Controls.Add(this.btClose);
            this.palMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palMenu.Name = "palMenu";
            this.palMenu.TabIndex = 0;
            // 
            // btManageOrder
            // 
            this.btManageOrder.BackColor = System.Drawing.Color.DarkOrange;
            this.btManageOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btManageOrder.Name = "btManageOrder";
            this.btManageOrder.Size = new System.Drawing.Size(167, 75);
            this.btManageOrder.TabIndex = 0;
            this.btManageOrder.Text = "Process Order";
            this.btManageOrder.UseVisualStyleBackColor = false;
            this.btManageOrder.Click += new System.EventHandler(this.btManageOrder_Click);
            // 
            // btDlrp
            // 
            this.btDlrp.BackColor = System.Drawing.Color.Salmon;
            this.btDlrp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDlrp.Name = "btDlrp";
            this.btDlrp.Size = new System.Drawing.Size(167, 75);
            this.btDlrp.TabIndex = 1;
            this.btDlrp.Text = "Delivery Report";
            this.btDlrp.UseVisualStyleBackColor = false;
            this.btDlrp.Click += new System.EventHandler(this.btDlrp_Click);
            // 
            // btMainMenuSetup
            // 
            this.btMainMenuSetup.BackColor = System.Drawing.Color.BurlyWood;
            this.btMainMenuSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btMainMenuSetup.Name = "btMainMenuSetup";
            this.btMainMenuSetup.Size = new System.Drawing.Size(167, 75);
            this.btMainMenuSetup.TabIndex = 2;
            this.btMainMenuSetup.Text = "Main Menu Setting";
            this.btMainMenuSetup.UseVisualStyleBackColor = false;
            this.btMainMenuSetup.Click += new System.EventHandler(this.btMainMenuSetup_Click);
            // 
            // btCustMode
            // 
            this.btCustMode.BackColor = System.Drawing.Color.BurlyWood;
            this.btCustMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCustMode.Name = "btCustMode";
            this.btCustMode.Size = new System.Drawing.Size(167, 75);
            this.btCustMode.TabIndex = 3;
            this.btCustMode.Text = "Customer Mode Setting";
            this.btCustMode.UseVisualStyleBackColor = false;
            this.btCustMode.Click += new System.EventHandler(this.btCustMode_Click);
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.Red;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(167, 75);
            this.btClose.TabIndex = 4;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmManage
            // 
            this.ClientSize = new System.Drawing.Size(540, 260);
            this.Controls.Add(this.palMenu);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "System Management";
            this.Name = "frmManage";
            this.palMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel palMenu;
        internal System.Windows.Forms.Button btManageOrder;
        internal System.Windows.Forms.Button btDlrp;
        internal System.Windows.Forms.Button btMainMenuSetup;
        internal System.Windows.Forms.Button btCustMode;
        internal System.Windows.Forms.Button btClose;
    }
}
