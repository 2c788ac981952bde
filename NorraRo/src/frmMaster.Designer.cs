namespace NorraRo
{
    partial class frmMaster
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbMini = new System.Windows.Forms.Label();
            this.LoginPass = new System.Windows.Forms.Timer(this.components);
            this.tmrReadCommPort = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ExtMenu = new System.Windows.Forms.Label();
            this.palExtMenu = new System.Windows.Forms.Panel();
            this.btRefreah = new System.Windows.Forms.Button();
            this.btExthide = new System.Windows.Forms.Button();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label1 = new System.Windows.Forms.Label();
            this.timerHideExtMenu = new System.Windows.Forms.Timer(this.components);
            this.printerwatcher = new System.Windows.Forms.Timer(this.components);
            this.lbTime = new System.Windows.Forms.Label();
            this.ShowTime = new System.Windows.Forms.Timer(this.components);
            this.txtTest = new System.Windows.Forms.TextBox();
            this.wwwPOSPrt = new System.Windows.Forms.Timer(this.components);
            this.SyncCustomer = new System.Windows.Forms.Timer(this.components);
            this.PrintQuete = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tmrNetOrder = new System.Windows.Forms.Timer(this.components);
            this.txtBarcodeScan = new System.Windows.Forms.TextBox();
            this.palExtMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbMini
            // 
            this.lbMini.Location = new System.Drawing.Point(501, 363);
            this.lbMini.Name = "lbMini";
            this.lbMini.Size = new System.Drawing.Size(14, 14);
            this.lbMini.TabIndex = 140;
            this.lbMini.Text = "▼";
            this.lbMini.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbMini.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbMini_MouseMove);
            this.lbMini.Click += new System.EventHandler(this.lbMini_Click);
            this.lbMini.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbMini_MouseDown);
            this.lbMini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbMini_MouseUp);
            // 
            // LoginPass
            // 
            this.LoginPass.Tick += new System.EventHandler(this.LoginPass_Tick);
            // 
            // tmrReadCommPort
            // 
            this.tmrReadCommPort.Interval = 500;
            this.tmrReadCommPort.Tick += new System.EventHandler(this.tmrReadCommPort_Tick);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ExtMenu
            // 
            this.ExtMenu.AutoSize = true;
            this.ExtMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.ExtMenu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ExtMenu.Location = new System.Drawing.Point(136, 400);
            this.ExtMenu.Name = "ExtMenu";
            this.ExtMenu.Size = new System.Drawing.Size(91, 13);
            this.ExtMenu.TabIndex = 142;
            this.ExtMenu.Text = "Online Support";
            this.ExtMenu.Click += new System.EventHandler(this.ExtMenu_Click);
            // 
            // palExtMenu
            // 
            this.palExtMenu.Controls.Add(this.btRefreah);
            this.palExtMenu.Controls.Add(this.btExthide);
            this.palExtMenu.Controls.Add(this.webBrowser1);
            this.palExtMenu.Location = new System.Drawing.Point(249, 128);
            this.palExtMenu.Name = "palExtMenu";
            this.palExtMenu.Size = new System.Drawing.Size(185, 265);
            this.palExtMenu.TabIndex = 143;
            this.palExtMenu.Visible = false;
            // 
            // btRefreah
            // 
            this.btRefreah.BackColor = System.Drawing.SystemColors.Control;
            this.btRefreah.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btRefreah.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btRefreah.Location = new System.Drawing.Point(16, 6);
            this.btRefreah.Name = "btRefreah";
            this.btRefreah.Size = new System.Drawing.Size(85, 25);
            this.btRefreah.TabIndex = 121;
            this.btRefreah.Text = "刷新";
            this.btRefreah.UseVisualStyleBackColor = false;
            this.btRefreah.Visible = false;
            this.btRefreah.Click += new System.EventHandler(this.btRefreah_Click);
            // 
            // btExthide
            // 
            this.btExthide.BackColor = System.Drawing.SystemColors.Control;
            this.btExthide.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExthide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btExthide.Location = new System.Drawing.Point(134, 6);
            this.btExthide.Name = "btExthide";
            this.btExthide.Size = new System.Drawing.Size(35, 25);
            this.btExthide.TabIndex = 120;
            this.btExthide.Text = "X";
            this.btExthide.UseVisualStyleBackColor = false;
            this.btExthide.Visible = false;
            this.btExthide.Click += new System.EventHandler(this.btExthide_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(5, 3);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(175, 257);
            this.webBrowser1.TabIndex = 2;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(87, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 20);
            this.label1.TabIndex = 121;
            this.label1.Text = "Online Support";
            this.label1.Visible = false;
            // 
            // timerHideExtMenu
            // 
            this.timerHideExtMenu.Interval = 5000;
            this.timerHideExtMenu.Tick += new System.EventHandler(this.timerHideExtMenu_Tick);
            // 
            // printerwatcher
            // 
            this.printerwatcher.Interval = 60000;
            this.printerwatcher.Tick += new System.EventHandler(this.printerwatcher_Tick);
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.BackColor = System.Drawing.SystemColors.Control;
            this.lbTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.lbTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbTime.Location = new System.Drawing.Point(931, 745);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(65, 13);
            this.lbTime.TabIndex = 145;
            this.lbTime.Text = "Date Time";
            this.lbTime.Click += new System.EventHandler(this.lbTime_Click);
            // 
            // ShowTime
            // 
            this.ShowTime.Enabled = true;
            this.ShowTime.Interval = 1000;
            this.ShowTime.Tick += new System.EventHandler(this.ShowTime_Tick);
            // 
            // txtTest
            // 
            this.txtTest.Font = new System.Drawing.Font("宋体", 12F);
            this.txtTest.Location = new System.Drawing.Point(18, 0);
            this.txtTest.Name = "txtTest";
            this.txtTest.Size = new System.Drawing.Size(188, 26);
            this.txtTest.TabIndex = 147;
            this.txtTest.Visible = false;
            this.txtTest.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTest_KeyUp);
            // 
            // wwwPOSPrt
            // 
            this.wwwPOSPrt.Interval = 15000;
            this.wwwPOSPrt.Tick += new System.EventHandler(this.wwwPOSPrt_Tick);
            // 
            // SyncCustomer
            // 
            this.SyncCustomer.Interval = 1200000;
            this.SyncCustomer.Tick += new System.EventHandler(this.SyncCustomer_Tick);
            // 
            // PrintQuete
            // 
            this.PrintQuete.Interval = 17000;
            this.PrintQuete.Tick += new System.EventHandler(this.PrintQuete_Tick);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(717, 286);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 149;
            this.label2.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(626, 214);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(56, 187);
            this.panel1.TabIndex = 123;
            this.panel1.Visible = false;
            this.panel1.DragDrop += new System.Windows.Forms.DragEventHandler(this.panel1_DragDrop);
            this.panel1.DragEnter += new System.Windows.Forms.DragEventHandler(this.panel1_DragEnter);
            // 
            // tmrNetOrder
            // 
            this.tmrNetOrder.Interval = 30000;
            this.tmrNetOrder.Tick += new System.EventHandler(this.tmrNetOrder_Tick);
            // 
            // txtBarcodeScan
            // 
            this.txtBarcodeScan.Location = new System.Drawing.Point(1, -10);
            this.txtBarcodeScan.Name = "txtBarcodeScan";
            this.txtBarcodeScan.Size = new System.Drawing.Size(12, 21);
            this.txtBarcodeScan.TabIndex = 153;
            this.txtBarcodeScan.TextChanged += new System.EventHandler(this.txtBarcodeScan_TextChanged);
            this.txtBarcodeScan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcodeScan_KeyDown);
            // 
            // frmMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.txtBarcodeScan);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtTest);
            this.Controls.Add(this.lbTime);
            this.Controls.Add(this.palExtMenu);
            this.Controls.Add(this.ExtMenu);
            this.Controls.Add(this.lbMini);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "frmMaster";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "NorraRo";
            this.Load += new System.EventHandler(this.frmMaster_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMaster_KeyDown);
            this.Controls.SetChildIndex(this.lbMini, 0);
            this.Controls.SetChildIndex(this.ExtMenu, 0);
            this.Controls.SetChildIndex(this.palExtMenu, 0);
            this.Controls.SetChildIndex(this.lbTime, 0);
            this.Controls.SetChildIndex(this.txtTest, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.txtBarcodeScan, 0);
            this.palExtMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbMini;
        private System.Windows.Forms.Timer LoginPass;
        private System.Windows.Forms.Timer tmrReadCommPort;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label ExtMenu;
        private System.Windows.Forms.Panel palExtMenu;
        internal System.Windows.Forms.Button btExthide;
        private System.Windows.Forms.Timer timerHideExtMenu;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer printerwatcher;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.Timer ShowTime;
        private System.Windows.Forms.TextBox txtTest;
        private System.Windows.Forms.Timer wwwPOSPrt;
        private System.Windows.Forms.Timer SyncCustomer;
        private System.Windows.Forms.Timer PrintQuete;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Button btRefreah;
        private System.Windows.Forms.Timer tmrNetOrder;
        private System.Windows.Forms.TextBox txtBarcodeScan;
    }
}
