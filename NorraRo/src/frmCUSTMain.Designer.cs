namespace NorraRo
{
    partial class frmCUSTMain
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
            this.btStart = new System.Windows.Forms.Button();
            this.btExit = new System.Windows.Forms.Button();
            this.palMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMenu
            // 
            this.palMenu.BackColor = System.Drawing.Color.OldLace;
            this.palMenu.Controls.Add(this.btStart);
            this.palMenu.Controls.Add(this.btExit);
            this.palMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palMenu.Name = "palMenu";
            this.palMenu.TabIndex = 0;
            // 
            // btStart
            // 
            this.btStart.BackColor = System.Drawing.Color.GreenYellow;
            this.btStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(600, 400);
            this.btStart.TabIndex = 0;
            this.btStart.Text = "Touch Here To Order";
            this.btStart.UseVisualStyleBackColor = false;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // btExit
            // 
            this.btExit.BackColor = System.Drawing.Color.Red;
            this.btExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(167, 75);
            this.btExit.TabIndex = 1;
            this.btExit.Text = "Exit";
            this.btExit.UseVisualStyleBackColor = false;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // frmCUSTMain
            // 
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.palMenu);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Text = "Welcome";
            this.Name = "frmCUSTMain";
            this.palMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel palMenu;
        internal System.Windows.Forms.Button btStart;
        internal System.Windows.Forms.Button btExit;
    }
}
