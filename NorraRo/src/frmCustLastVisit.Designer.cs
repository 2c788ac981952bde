namespace NorraRo
{
    partial class frmCustLastVisit
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bnclose = new System.Windows.Forms.Button();
            this.CustomerDataView = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdPastDays = new System.Windows.Forms.RadioButton();
            this.rdName = new System.Windows.Forms.RadioButton();
            this.rdLastOrder = new System.Windows.Forms.RadioButton();
            this.rdPhone = new System.Windows.Forms.RadioButton();
            this.rdAddress = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerDataView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnclose
            // 
            this.bnclose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.bnclose.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnclose.Location = new System.Drawing.Point(862, 605);
            this.bnclose.Name = "bnclose";
            this.bnclose.Size = new System.Drawing.Size(128, 82);
            this.bnclose.TabIndex = 0;
            this.bnclose.Text = "Close";
            this.bnclose.UseVisualStyleBackColor = false;
            this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
            // 
            // CustomerDataView
            // 
            this.CustomerDataView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CustomerDataView.Location = new System.Drawing.Point(29, 53);
            this.CustomerDataView.Name = "CustomerDataView";
            this.CustomerDataView.RowTemplate.Height = 23;
            this.CustomerDataView.Size = new System.Drawing.Size(814, 634);
            this.CustomerDataView.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdAddress);
            this.groupBox1.Controls.Add(this.rdPhone);
            this.groupBox1.Controls.Add(this.rdLastOrder);
            this.groupBox1.Controls.Add(this.rdName);
            this.groupBox1.Controls.Add(this.rdPastDays);
            this.groupBox1.Location = new System.Drawing.Point(862, 81);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(138, 297);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Order by";
            // 
            // rdPastDays
            // 
            this.rdPastDays.AutoSize = true;
            this.rdPastDays.Checked = true;
            this.rdPastDays.Location = new System.Drawing.Point(19, 49);
            this.rdPastDays.Name = "rdPastDays";
            this.rdPastDays.Size = new System.Drawing.Size(77, 16);
            this.rdPastDays.TabIndex = 0;
            this.rdPastDays.TabStop = true;
            this.rdPastDays.Text = "Past Days";
            this.rdPastDays.UseVisualStyleBackColor = true;
            this.rdPastDays.CheckedChanged += new System.EventHandler(this.rdPastDays_CheckedChanged);
            // 
            // rdName
            // 
            this.rdName.AutoSize = true;
            this.rdName.Location = new System.Drawing.Point(19, 94);
            this.rdName.Name = "rdName";
            this.rdName.Size = new System.Drawing.Size(47, 16);
            this.rdName.TabIndex = 1;
            this.rdName.Text = "Name";
            this.rdName.UseVisualStyleBackColor = true;
            this.rdName.CheckedChanged += new System.EventHandler(this.rdName_CheckedChanged);
            // 
            // rdLastOrder
            // 
            this.rdLastOrder.AutoSize = true;
            this.rdLastOrder.Location = new System.Drawing.Point(19, 137);
            this.rdLastOrder.Name = "rdLastOrder";
            this.rdLastOrder.Size = new System.Drawing.Size(83, 16);
            this.rdLastOrder.TabIndex = 2;
            this.rdLastOrder.TabStop = true;
            this.rdLastOrder.Text = "Last Order";
            this.rdLastOrder.UseVisualStyleBackColor = true;
            this.rdLastOrder.CheckedChanged += new System.EventHandler(this.rdLastOrder_CheckedChanged);
            // 
            // rdPhone
            // 
            this.rdPhone.AutoSize = true;
            this.rdPhone.Location = new System.Drawing.Point(19, 187);
            this.rdPhone.Name = "rdPhone";
            this.rdPhone.Size = new System.Drawing.Size(53, 16);
            this.rdPhone.TabIndex = 3;
            this.rdPhone.TabStop = true;
            this.rdPhone.Text = "Phone";
            this.rdPhone.UseVisualStyleBackColor = true;
            this.rdPhone.CheckedChanged += new System.EventHandler(this.rdPhone_CheckedChanged);
            // 
            // rdAddress
            // 
            this.rdAddress.AutoSize = true;
            this.rdAddress.Location = new System.Drawing.Point(19, 236);
            this.rdAddress.Name = "rdAddress";
            this.rdAddress.Size = new System.Drawing.Size(65, 16);
            this.rdAddress.TabIndex = 4;
            this.rdAddress.TabStop = true;
            this.rdAddress.Text = "Address";
            this.rdAddress.UseVisualStyleBackColor = true;
            this.rdAddress.CheckedChanged += new System.EventHandler(this.rdAddress_CheckedChanged);
            // 
            // frmCustLastVisit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CustomerDataView);
            this.Controls.Add(this.bnclose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmCustLastVisit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form2";
            this.Load += new System.EventHandler(this.frmCustLastVisit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CustomerDataView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Button bnclose;
        public int WaiterIDF;
        private System.Windows.Forms.DataGridView CustomerDataView;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdName;
        private System.Windows.Forms.RadioButton rdPastDays;
        private System.Windows.Forms.RadioButton rdAddress;
        private System.Windows.Forms.RadioButton rdPhone;
        private System.Windows.Forms.RadioButton rdLastOrder;
        private string orderby = "";
    }
}
