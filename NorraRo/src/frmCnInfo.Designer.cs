namespace NorraRo
{
    partial class frmCnInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Gbox = new System.Windows.Forms.GroupBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.btnC = new System.Windows.Forms.Button();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.switchtochinese = new System.Windows.Forms.Button();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtStreet = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.txtZip = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.txnote = new System.Windows.Forms.TextBox();
            this.txtnote2 = new System.Windows.Forms.TextBox();
            this.btnNotes = new System.Windows.Forms.Button();
            this.btnLatestCCInfo = new System.Windows.Forms.Button();
            this.gbCallers = new System.Windows.Forms.GroupBox();
            this.listdetail = new System.Windows.Forms.ListBox();
            this.gbLeftPanel = new System.Windows.Forms.GroupBox();
            this.bnCallerDown = new System.Windows.Forms.Button();
            this.lbtotal = new System.Windows.Forms.Label();
            this.btPv = new System.Windows.Forms.Button();
            this.btNx = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btSameOrder = new System.Windows.Forms.Button();
            this.btnMap = new System.Windows.Forms.Button();
            this.bnClose = new System.Windows.Forms.Button();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.keyboard1 = new NorraRo.Keyboardmini();
            this.tmCallers = new System.Windows.Forms.Timer(this.components);
            this.Gbox.SuspendLayout();
            this.gbLeftPanel.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Gbox
            // 
            this.Gbox.Controls.Add(this.Panel1);
            this.Gbox.Controls.Add(this.bnClose);
            this.Gbox.Controls.Add(this.btnMap);
            this.Gbox.Controls.Add(this.btnSave);
            this.Gbox.Controls.Add(this.btSameOrder);
            this.Gbox.Controls.Add(this.btNx);
            this.Gbox.Controls.Add(this.btPv);
            this.Gbox.Controls.Add(this.lbtotal);
            this.Gbox.Controls.Add(this.listdetail);
            this.Gbox.Controls.Add(this.gbCallers);
            this.Gbox.Controls.Add(this.gbLeftPanel);
            this.Gbox.Controls.Add(this.btnLatestCCInfo);
            this.Gbox.Controls.Add(this.btnNotes);
            this.Gbox.Controls.Add(this.txtnote2);
            this.Gbox.Controls.Add(this.txnote);
            this.Gbox.Controls.Add(this.Label8);
            this.Gbox.Controls.Add(this.txtZip);
            this.Gbox.Controls.Add(this.Label7);
            this.Gbox.Controls.Add(this.txtCity);
            this.Gbox.Controls.Add(this.Label6);
            this.Gbox.Controls.Add(this.txtStreet);
            this.Gbox.Controls.Add(this.Label5);
            this.Gbox.Controls.Add(this.switchtochinese);
            this.Gbox.Controls.Add(this.txtName);
            this.Gbox.Controls.Add(this.Label2);
            this.Gbox.Controls.Add(this.btnC);
            this.Gbox.Controls.Add(this.txtPhone);
            this.Gbox.Controls.Add(this.Label1);
            this.Gbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Gbox.Location = new System.Drawing.Point(0, 0);
            this.Gbox.Name = "Gbox";
            this.Gbox.Size = new System.Drawing.Size(1016, 740);
            this.Gbox.TabIndex = 0;
            this.Gbox.TabStop = false;
            this.Gbox.Text = "Customer Information";
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label1.Location = new System.Drawing.Point(10, 32);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(85, 24);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "Phone";
            // 
            // txtPhone
            // 
            this.txtPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtPhone.Location = new System.Drawing.Point(100, 28);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(230, 31);
            this.txtPhone.TabIndex = 2;
            this.txtPhone.Enter += new System.EventHandler(this.txtBox_Enter);
            this.txtPhone.TextChanged += new System.EventHandler(this.txtPhone_TextChanged);
            this.txtPhone.ImeMode = System.Windows.Forms.ImeMode.Disable;
            // 
            // btnC
            // 
            this.btnC.BackColor = System.Drawing.Color.BurlyWood;
            this.btnC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnC.Location = new System.Drawing.Point(340, 28);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(110, 31);
            this.btnC.TabIndex = 3;
            this.btnC.Text = "Clear";
            this.btnC.UseVisualStyleBackColor = false;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // Label2
            // 
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label2.Location = new System.Drawing.Point(10, 72);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(85, 24);
            this.Label2.TabIndex = 4;
            this.Label2.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtName.Location = new System.Drawing.Point(100, 68);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(230, 31);
            this.txtName.TabIndex = 5;
            this.txtName.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // switchtochinese
            // 
            this.switchtochinese.BackColor = System.Drawing.Color.BurlyWood;
            this.switchtochinese.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.switchtochinese.Location = new System.Drawing.Point(340, 68);
            this.switchtochinese.Name = "switchtochinese";
            this.switchtochinese.Size = new System.Drawing.Size(110, 31);
            this.switchtochinese.TabIndex = 6;
            this.switchtochinese.Text = "En/中文";
            this.switchtochinese.UseVisualStyleBackColor = false;
            this.switchtochinese.Click += new System.EventHandler(this.switchtochinese_Click);
            // 
            // Label5
            // 
            this.Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label5.Location = new System.Drawing.Point(10, 112);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(85, 24);
            this.Label5.TabIndex = 7;
            this.Label5.Text = "Street";
            // 
            // txtStreet
            // 
            this.txtStreet.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtStreet.Location = new System.Drawing.Point(100, 108);
            this.txtStreet.Name = "txtStreet";
            this.txtStreet.Size = new System.Drawing.Size(350, 31);
            this.txtStreet.TabIndex = 8;
            this.txtStreet.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // Label6
            // 
            this.Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label6.Location = new System.Drawing.Point(10, 152);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(85, 24);
            this.Label6.TabIndex = 9;
            this.Label6.Text = "City";
            // 
            // txtCity
            // 
            this.txtCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtCity.Location = new System.Drawing.Point(100, 148);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(180, 31);
            this.txtCity.TabIndex = 10;
            this.txtCity.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // Label7
            // 
            this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label7.Location = new System.Drawing.Point(290, 152);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(50, 24);
            this.Label7.TabIndex = 11;
            this.Label7.Text = "Zip";
            // 
            // txtZip
            // 
            this.txtZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtZip.Location = new System.Drawing.Point(340, 148);
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(110, 31);
            this.txtZip.TabIndex = 12;
            this.txtZip.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // Label8
            // 
            this.Label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label8.Location = new System.Drawing.Point(10, 192);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(85, 24);
            this.Label8.TabIndex = 13;
            this.Label8.Text = "Notes";
            // 
            // txnote
            // 
            this.txnote.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txnote.Location = new System.Drawing.Point(100, 188);
            this.txnote.Name = "txnote";
            this.txnote.Size = new System.Drawing.Size(350, 31);
            this.txnote.TabIndex = 14;
            this.txnote.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // txtnote2
            // 
            this.txtnote2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtnote2.Location = new System.Drawing.Point(100, 226);
            this.txtnote2.Name = "txtnote2";
            this.txtnote2.Size = new System.Drawing.Size(350, 31);
            this.txtnote2.TabIndex = 15;
            this.txtnote2.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // btnNotes
            // 
            this.btnNotes.BackColor = System.Drawing.Color.BurlyWood;
            this.btnNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnNotes.Location = new System.Drawing.Point(100, 266);
            this.btnNotes.Name = "btnNotes";
            this.btnNotes.Size = new System.Drawing.Size(170, 40);
            this.btnNotes.TabIndex = 16;
            this.btnNotes.Text = "Notes";
            this.btnNotes.UseVisualStyleBackColor = false;
            this.btnNotes.Click += new System.EventHandler(this.btnNotes_Click);
            // 
            // btnLatestCCInfo
            // 
            this.btnLatestCCInfo.BackColor = System.Drawing.Color.BurlyWood;
            this.btnLatestCCInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnLatestCCInfo.Location = new System.Drawing.Point(280, 266);
            this.btnLatestCCInfo.Name = "btnLatestCCInfo";
            this.btnLatestCCInfo.Size = new System.Drawing.Size(170, 40);
            this.btnLatestCCInfo.TabIndex = 17;
            this.btnLatestCCInfo.Text = "Credit Card";
            this.btnLatestCCInfo.UseVisualStyleBackColor = false;
            this.btnLatestCCInfo.Click += new System.EventHandler(this.btnLatestCCInfo_Click);
            // 
            // gbCallers
            // 
            this.gbCallers.Location = new System.Drawing.Point(472, 22);
            this.gbCallers.Name = "gbCallers";
            this.gbCallers.Size = new System.Drawing.Size(250, 230);
            this.gbCallers.TabIndex = 18;
            this.gbCallers.TabStop = false;
            this.gbCallers.Text = "Callers";
            // 
            // listdetail
            // 
            this.listdetail.BackColor = System.Drawing.SystemColors.Info;
            this.listdetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.listdetail.Location = new System.Drawing.Point(724, 28);
            this.listdetail.Name = "listdetail";
            this.listdetail.Size = new System.Drawing.Size(280, 230);
            this.listdetail.TabIndex = 19;
            // 
            // gbLeftPanel
            // 
            this.gbLeftPanel.Controls.Add(this.bnCallerDown);
            this.gbLeftPanel.Location = new System.Drawing.Point(470, 10);
            this.gbLeftPanel.Name = "gbLeftPanel";
            this.gbLeftPanel.Size = new System.Drawing.Size(536, 290);
            this.gbLeftPanel.TabIndex = 20;
            this.gbLeftPanel.TabStop = false;
            this.gbLeftPanel.Text = "";
            // 
            // bnCallerDown
            // 
            this.bnCallerDown.BackColor = System.Drawing.Color.BurlyWood;
            this.bnCallerDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnCallerDown.Location = new System.Drawing.Point(1, 250);
            this.bnCallerDown.Name = "bnCallerDown";
            this.bnCallerDown.Size = new System.Drawing.Size(534, 38);
            this.bnCallerDown.TabIndex = 21;
            this.bnCallerDown.Text = "▼";
            this.bnCallerDown.UseVisualStyleBackColor = false;
            this.bnCallerDown.Click += new System.EventHandler(this.bnCallerDown_Click);
            // 
            // lbtotal
            // 
            this.lbtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lbtotal.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbtotal.Location = new System.Drawing.Point(10, 315);
            this.lbtotal.Name = "lbtotal";
            this.lbtotal.Size = new System.Drawing.Size(600, 24);
            this.lbtotal.TabIndex = 22;
            // 
            // btPv
            // 
            this.btPv.BackColor = System.Drawing.Color.BurlyWood;
            this.btPv.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btPv.Location = new System.Drawing.Point(387, 396);
            this.btPv.Name = "btPv";
            this.btPv.Size = new System.Drawing.Size(119, 64);
            this.btPv.TabIndex = 23;
            this.btPv.Text = "Prev Order";
            this.btPv.UseVisualStyleBackColor = false;
            this.btPv.Click += new System.EventHandler(this.btPv_Click);
            // 
            // btNx
            // 
            this.btNx.BackColor = System.Drawing.Color.BurlyWood;
            this.btNx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btNx.Location = new System.Drawing.Point(508, 396);
            this.btNx.Name = "btNx";
            this.btNx.Size = new System.Drawing.Size(119, 64);
            this.btNx.TabIndex = 24;
            this.btNx.Text = "Next Order";
            this.btNx.UseVisualStyleBackColor = false;
            this.btNx.Click += new System.EventHandler(this.btNx_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.BurlyWood;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnSave.Location = new System.Drawing.Point(637, 396);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(119, 64);
            this.btnSave.TabIndex = 25;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btSameOrder
            // 
            this.btSameOrder.BackColor = System.Drawing.Color.BurlyWood;
            this.btSameOrder.Enabled = false;
            this.btSameOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSameOrder.Location = new System.Drawing.Point(776, 396);
            this.btSameOrder.Name = "btSameOrder";
            this.btSameOrder.Size = new System.Drawing.Size(119, 64);
            this.btSameOrder.TabIndex = 30;
            this.btSameOrder.Text = "Same Order";
            this.btSameOrder.UseVisualStyleBackColor = false;
            this.btSameOrder.Click += new System.EventHandler(this.btSameOrder_Click);
            // 
            // btnMap
            // 
            this.btnMap.BackColor = System.Drawing.Color.BurlyWood;
            this.btnMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnMap.Location = new System.Drawing.Point(776, 320);
            this.btnMap.Name = "btnMap";
            this.btnMap.Size = new System.Drawing.Size(119, 64);
            this.btnMap.TabIndex = 26;
            this.btnMap.Text = "Map";
            this.btnMap.UseVisualStyleBackColor = false;
            this.btnMap.Click += new System.EventHandler(this.btnMap_Click);
            // 
            // bnClose
            // 
            this.bnClose.BackColor = System.Drawing.Color.BurlyWood;
            this.bnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnClose.Location = new System.Drawing.Point(895, 320);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(119, 64);
            this.bnClose.TabIndex = 27;
            this.bnClose.Text = "Close";
            this.bnClose.UseVisualStyleBackColor = false;
            this.bnClose.Click += new System.EventHandler(this.Button2_Click_1);
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.keyboard1);
            this.Panel1.Location = new System.Drawing.Point(4, 470);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(1008, 262);
            this.Panel1.TabIndex = 28;
            // 
            // keyboard1
            // 
            this.keyboard1.Location = new System.Drawing.Point(28, 6);
            this.keyboard1.Name = "keyboard1";
            this.keyboard1.Size = new System.Drawing.Size(951, 250);
            this.keyboard1.TabIndex = 29;
            // 
            // tmCallers
            // 
            this.tmCallers.Interval = 1000;
            this.tmCallers.Tick += new System.EventHandler(this.tmCallers_Tick);
            // 
            // frmCnInfo
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnClose;
            this.ClientSize = new System.Drawing.Size(1016, 740);
            this.ControlBox = false;
            this.Controls.Add(this.Gbox);
            this.Name = "frmCnInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Customer Information";
            this.Load += new System.EventHandler(this.frmCnInfo_Load);
            this.Gbox.ResumeLayout(false);
            this.Gbox.PerformLayout();
            this.gbLeftPanel.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.GroupBox Gbox;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox txtPhone;
        internal System.Windows.Forms.Button btnC;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.Button switchtochinese;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox txtStreet;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.TextBox txtCity;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.TextBox txtZip;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.TextBox txnote;
        internal System.Windows.Forms.TextBox txtnote2;
        internal System.Windows.Forms.Button btnNotes;
        internal System.Windows.Forms.Button btnLatestCCInfo;
        internal System.Windows.Forms.GroupBox gbCallers;
        internal System.Windows.Forms.ListBox listdetail;
        internal System.Windows.Forms.GroupBox gbLeftPanel;
        internal System.Windows.Forms.Button bnCallerDown;
        internal System.Windows.Forms.Label lbtotal;
        internal System.Windows.Forms.Button btPv;
        internal System.Windows.Forms.Button btNx;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btSameOrder;
        internal System.Windows.Forms.Button btnMap;
        internal System.Windows.Forms.Button bnClose;
        internal System.Windows.Forms.Panel Panel1;
        private NorraRo.Keyboardmini keyboard1;
        private System.Windows.Forms.Timer tmCallers;
    }
}
