namespace NorraRo
{
    partial class frmDeliveryAssign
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
            this.gbEmployee = new System.Windows.Forms.GroupBox();
            this.lbWaiterName = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.PalOrderList = new System.Windows.Forms.GroupBox();
            this.lbOrderInfo = new System.Windows.Forms.Label();
            this.bnNextPage = new System.Windows.Forms.Button();
            this.btnPrevPage = new System.Windows.Forms.Button();
            this.btNextPage = new System.Windows.Forms.Button();
            this.btPrevPage = new System.Windows.Forms.Button();
            this.PalOrderList2 = new System.Windows.Forms.GroupBox();
            this.lbOrderInfo2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mc1 = new System.Windows.Forms.MonthCalendar();
            this.chMap = new System.Windows.Forms.CheckBox();
            this.PalOrderList.SuspendLayout();
            this.PalOrderList2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEmployee
            // 
            this.gbEmployee.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.gbEmployee.Location = new System.Drawing.Point(12, 156);
            this.gbEmployee.Name = "gbEmployee";
            this.gbEmployee.Size = new System.Drawing.Size(320, 571);
            this.gbEmployee.TabIndex = 1;
            this.gbEmployee.TabStop = false;
            this.gbEmployee.Text = "Employee List";
            // 
            // lbWaiterName
            // 
            this.lbWaiterName.AutoSize = true;
            this.lbWaiterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lbWaiterName.Location = new System.Drawing.Point(480, 361);
            this.lbWaiterName.Name = "lbWaiterName";
            this.lbWaiterName.Size = new System.Drawing.Size(130, 24);
            this.lbWaiterName.TabIndex = 89;
            this.lbWaiterName.Text = "Waiter Name";
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btClose.Location = new System.Drawing.Point(914, 342);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(100, 62);
            this.btClose.TabIndex = 90;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // PalOrderList
            // 
            this.PalOrderList.Controls.Add(this.lbOrderInfo);
            this.PalOrderList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.PalOrderList.Location = new System.Drawing.Point(342, 10);
            this.PalOrderList.Name = "PalOrderList";
            this.PalOrderList.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PalOrderList.Size = new System.Drawing.Size(560, 325);
            this.PalOrderList.TabIndex = 140;
            this.PalOrderList.TabStop = false;
            this.PalOrderList.Text = "Order List ( Click to Assign )";
            // 
            // lbOrderInfo
            // 
            this.lbOrderInfo.BackColor = System.Drawing.SystemColors.Info;
            this.lbOrderInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbOrderInfo.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.lbOrderInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbOrderInfo.Location = new System.Drawing.Point(200, 127);
            this.lbOrderInfo.Name = "lbOrderInfo";
            this.lbOrderInfo.Size = new System.Drawing.Size(232, 88);
            this.lbOrderInfo.TabIndex = 2;
            this.lbOrderInfo.Text = "OrderInfo";
            this.lbOrderInfo.Visible = false;
            // 
            // bnNextPage
            // 
            this.bnNextPage.BackColor = System.Drawing.SystemColors.Control;
            this.bnNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnNextPage.Enabled = false;
            this.bnNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnNextPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNextPage.Location = new System.Drawing.Point(934, 200);
            this.bnNextPage.Name = "bnNextPage";
            this.bnNextPage.Size = new System.Drawing.Size(80, 80);
            this.bnNextPage.TabIndex = 141;
            this.bnNextPage.Text = "Next";
            this.bnNextPage.UseVisualStyleBackColor = false;
            this.bnNextPage.Click += new System.EventHandler(this.bnNextPage_Click);
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrevPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevPage.Enabled = false;
            this.btnPrevPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnPrevPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnPrevPage.Location = new System.Drawing.Point(934, 47);
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size(80, 80);
            this.btnPrevPage.TabIndex = 142;
            this.btnPrevPage.Text = "Prev";
            this.btnPrevPage.UseVisualStyleBackColor = false;
            this.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
            // 
            // btNextPage
            // 
            this.btNextPage.BackColor = System.Drawing.SystemColors.Control;
            this.btNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btNextPage.Enabled = false;
            this.btNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btNextPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btNextPage.Location = new System.Drawing.Point(934, 610);
            this.btNextPage.Name = "btNextPage";
            this.btNextPage.Size = new System.Drawing.Size(80, 80);
            this.btNextPage.TabIndex = 144;
            this.btNextPage.Text = "Next";
            this.btNextPage.UseVisualStyleBackColor = false;
            this.btNextPage.Click += new System.EventHandler(this.btNextPage_Click);
            // 
            // btPrevPage
            // 
            this.btPrevPage.BackColor = System.Drawing.SystemColors.Control;
            this.btPrevPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btPrevPage.Enabled = false;
            this.btPrevPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btPrevPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btPrevPage.Location = new System.Drawing.Point(934, 479);
            this.btPrevPage.Name = "btPrevPage";
            this.btPrevPage.Size = new System.Drawing.Size(80, 80);
            this.btPrevPage.TabIndex = 145;
            this.btPrevPage.Text = "Prev";
            this.btPrevPage.UseVisualStyleBackColor = false;
            this.btPrevPage.Click += new System.EventHandler(this.btPrevPage_Click);
            // 
            // PalOrderList2
            // 
            this.PalOrderList2.Controls.Add(this.lbOrderInfo2);
            this.PalOrderList2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.PalOrderList2.Location = new System.Drawing.Point(342, 406);
            this.PalOrderList2.Name = "PalOrderList2";
            this.PalOrderList2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PalOrderList2.Size = new System.Drawing.Size(560, 302);
            this.PalOrderList2.TabIndex = 143;
            this.PalOrderList2.TabStop = false;
            this.PalOrderList2.Text = "Order List ( Click to Remove Assign )";
            // 
            // lbOrderInfo2
            // 
            this.lbOrderInfo2.BackColor = System.Drawing.SystemColors.Info;
            this.lbOrderInfo2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbOrderInfo2.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.lbOrderInfo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbOrderInfo2.Location = new System.Drawing.Point(164, 107);
            this.lbOrderInfo2.Name = "lbOrderInfo2";
            this.lbOrderInfo2.Size = new System.Drawing.Size(232, 88);
            this.lbOrderInfo2.TabIndex = 3;
            this.lbOrderInfo2.Text = "OrderInfo";
            this.lbOrderInfo2.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(338, 361);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 24);
            this.label1.TabIndex = 146;
            this.label1.Text = "Employee :";
            // 
            // mc1
            // 
            this.mc1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mc1.Location = new System.Drawing.Point(12, 10);
            this.mc1.Name = "mc1";
            this.mc1.TabIndex = 147;
            this.mc1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.mc1_DateChanged);
            // 
            // chMap
            // 
            this.chMap.AutoSize = true;
            this.chMap.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chMap.Location = new System.Drawing.Point(619, 358);
            this.chMap.Name = "chMap";
            this.chMap.Size = new System.Drawing.Size(289, 28);
            this.chMap.TabIndex = 150;
            this.chMap.Text = "Click for Map/Router";
            this.chMap.UseVisualStyleBackColor = true;
            // 
            // frmDeliveryAssign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1026, 744);
            this.ControlBox = false;
            this.Controls.Add(this.chMap);
            this.Controls.Add(this.mc1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btNextPage);
            this.Controls.Add(this.btPrevPage);
            this.Controls.Add(this.bnNextPage);
            this.Controls.Add(this.PalOrderList2);
            this.Controls.Add(this.btnPrevPage);
            this.Controls.Add(this.PalOrderList);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.lbWaiterName);
            this.Controls.Add(this.gbEmployee);
            this.Name = "frmDeliveryAssign";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmDeliveryAssign_Load);
            this.PalOrderList.ResumeLayout(false);
            this.PalOrderList2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbEmployee;
        private System.Windows.Forms.Label lbWaiterName;
        protected System.Windows.Forms.Button btClose;
        public System.Windows.Forms.GroupBox PalOrderList;
        protected System.Windows.Forms.Button bnNextPage;
        protected System.Windows.Forms.Button btnPrevPage;
        protected System.Windows.Forms.Button btNextPage;
        protected System.Windows.Forms.Button btPrevPage;
        public System.Windows.Forms.GroupBox PalOrderList2;
        internal System.Windows.Forms.Label lbOrderInfo;
        internal System.Windows.Forms.Label lbOrderInfo2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MonthCalendar mc1;
        private System.Windows.Forms.CheckBox chMap;
    }
}
