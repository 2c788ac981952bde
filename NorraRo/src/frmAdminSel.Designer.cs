namespace NorraRo
{
    partial class frmAdminSel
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
            this.btEmpCardMgmt = new System.Windows.Forms.Button();
            this.btAdminReport = new System.Windows.Forms.Button();
            this.btAdmin = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.palMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMenu
            // 
            this.palMenu.BackColor = System.Drawing.Color.OldLace;
            this.palMenu.Controls.Add(this.btEmpCardMgmt);
            this.palMenu.Controls.Add(this.btAdminReport);
            this.palMenu.Controls.Add(this.btAdmin);
            this.palMenu.Controls.Add(this.btClose);
            this.palMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palMenu.Name = "palMenu";
            this.palMenu.TabIndex = 0;
            // 
            // btEmpCardMgmt
            // 
            this.btEmpCardMgmt.BackColor = System.Drawing.Color.BurlyWood;
            this.btEmpCardMgmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btEmpCardMgmt.Name = "btEmpCardMgmt";
            this.btEmpCardMgmt.Size = new System.Drawing.Size(167, 75);
            this.btEmpCardMgmt.TabIndex = 0;
            this.btEmpCardMgmt.Text = "Employee Card";
            this.btEmpCardMgmt.UseVisualStyleBackColor = false;
            this.btEmpCardMgmt.Click += new System.EventHandler(this.btEmpCardMgmt_Click);
            // 
            // btAdminReport
            // 
            this.btAdminReport.BackColor = System.Drawing.Color.Salmon;
            this.btAdminReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btAdminReport.Name = "btAdminReport";
            this.btAdminReport.Size = new System.Drawing.Size(167, 75);
            this.btAdminReport.TabIndex = 1;
            this.btAdminReport.Text = "Time Card Report";
            this.btAdminReport.UseVisualStyleBackColor = false;
            this.btAdminReport.Click += new System.EventHandler(this.btAdminReport_Click);
            // 
            // btAdmin
            // 
            this.btAdmin.BackColor = System.Drawing.Color.BurlyWood;
            this.btAdmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btAdmin.Name = "btAdmin";
            this.btAdmin.Size = new System.Drawing.Size(167, 75);
            this.btAdmin.TabIndex = 2;
            this.btAdmin.Text = "Time Card Admin";
            this.btAdmin.UseVisualStyleBackColor = false;
            this.btAdmin.Click += new System.EventHandler(this.btAdmin_Click);
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.Red;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(167, 75);
            this.btClose.TabIndex = 3;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmAdminSel
            // 
            this.ClientSize = new System.Drawing.Size(360, 170);
            this.Controls.Add(this.palMenu);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Time Card Admin";
            this.Name = "frmAdminSel";
            this.palMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel palMenu;
        internal System.Windows.Forms.Button btEmpCardMgmt;
        internal System.Windows.Forms.Button btAdminReport;
        internal System.Windows.Forms.Button btAdmin;
        internal System.Windows.Forms.Button btClose;
    }
}
