namespace NorraRo
{
    partial class frmManage2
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
            this.btClosingReport = new System.Windows.Forms.Button();
            this.btIncomeReport = new System.Windows.Forms.Button();
            this.btCashierReport = new System.Windows.Forms.Button();
            this.btCashierInvoice = new System.Windows.Forms.Button();
            this.btEmpReport = new System.Windows.Forms.Button();
            this.btDishReport = new System.Windows.Forms.Button();
            this.btOrderTypeReport = new System.Windows.Forms.Button();
            this.btOrderReport = new System.Windows.Forms.Button();
            this.btCreditReport = new System.Windows.Forms.Button();
            this.btOpenOrder = new System.Windows.Forms.Button();
            this.btManageOrder = new System.Windows.Forms.Button();
            this.btMenuSet = new System.Windows.Forms.Button();
            this.btOrderTypeSet = new System.Windows.Forms.Button();
            this.btQuickSpSet = new System.Windows.Forms.Button();
            this.btSpecialMethod = new System.Windows.Forms.Button();
            this.btSpRequestInfo = new System.Windows.Forms.Button();
            this.btRateSet = new System.Windows.Forms.Button();
            this.btConfigTrans = new System.Windows.Forms.Button();
            this.btEmpSelect = new System.Windows.Forms.Button();
            this.btAdminSel = new System.Windows.Forms.Button();
            this.btIssueVIPCard = new System.Windows.Forms.Button();
            this.btAddValue = new System.Windows.Forms.Button();
            this.btDeActivate = new System.Windows.Forms.Button();
            this.btGiftCardBrowse = new System.Windows.Forms.Button();
            this.BtLang = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.components = new System.ComponentModel.Container();
            this.tmAutoClose = new System.Windows.Forms.Timer(this.components);
            this.palMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMenu
            // 
            this.palMenu.BackColor = System.Drawing.Color.OldLace;
            this.palMenu.Controls.Add(this.btClosingReport);
            this.palMenu.Controls.Add(this.btIncomeReport);
            this.palMenu.Controls.Add(this.btCashierReport);
            this.palMenu.Controls.Add(this.btCashierInvoice);
            this.palMenu.Controls.Add(this.btEmpReport);
            this.palMenu.Controls.Add(this.btDishReport);
            this.palMenu.Controls.Add(this.btOrderTypeReport);
            this.palMenu.Controls.Add(this.btOrderReport);
            this.palMenu.Controls.Add(this.btCreditReport);
            this.palMenu.Controls.Add(this.btOpenOrder);
            this.palMenu.Controls.Add(this.btManageOrder);
            this.palMenu.Controls.Add(this.btMenuSet);
            this.palMenu.Controls.Add(this.btOrderTypeSet);
            this.palMenu.Controls.Add(this.btQuickSpSet);
            this.palMenu.Controls.Add(this.btSpecialMethod);
            this.palMenu.Controls.Add(this.btSpRequestInfo);
            this.palMenu.Controls.Add(this.btRateSet);
            this.palMenu.Controls.Add(this.btConfigTrans);
            this.palMenu.Controls.Add(this.btEmpSelect);
            this.palMenu.Controls.Add(this.btAdminSel);
            this.palMenu.Controls.Add(this.btIssueVIPCard);
            this.palMenu.Controls.Add(this.btAddValue);
            this.palMenu.Controls.Add(this.btDeActivate);
            this.palMenu.Controls.Add(this.btGiftCardBrowse);
            this.palMenu.Controls.Add(this.BtLang);
            this.palMenu.Controls.Add(this.btClose);
            this.palMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palMenu.AutoScroll = true;
            this.palMenu.Name = "palMenu";
            this.palMenu.TabIndex = 0;
            // 
            // btClosingReport
            // 
            this.btClosingReport.BackColor = System.Drawing.Color.Salmon;
            this.btClosingReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btClosingReport.Name = "btClosingReport";
            this.btClosingReport.Size = new System.Drawing.Size(167, 75);
            this.btClosingReport.TabIndex = 0;
            this.btClosingReport.Text = "Closing Report";
            this.btClosingReport.UseVisualStyleBackColor = false;
            this.btClosingReport.Click += new System.EventHandler(this.btClosingReport_Click);
            // 
            // btIncomeReport
            // 
            this.btIncomeReport.BackColor = System.Drawing.Color.Salmon;
            this.btIncomeReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btIncomeReport.Name = "btIncomeReport";
            this.btIncomeReport.Size = new System.Drawing.Size(167, 75);
            this.btIncomeReport.TabIndex = 1;
            this.btIncomeReport.Text = "Income Report";
            this.btIncomeReport.UseVisualStyleBackColor = false;
            this.btIncomeReport.Click += new System.EventHandler(this.btIncomeReport_Click);
            // 
            // btCashierReport
            // 
            this.btCashierReport.BackColor = System.Drawing.Color.Salmon;
            this.btCashierReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCashierReport.Name = "btCashierReport";
            this.btCashierReport.Size = new System.Drawing.Size(167, 75);
            this.btCashierReport.TabIndex = 2;
            this.btCashierReport.Text = "Cashier Report";
            this.btCashierReport.UseVisualStyleBackColor = false;
            this.btCashierReport.Click += new System.EventHandler(this.btCashierReport_Click);
            // 
            // btCashierInvoice
            // 
            this.btCashierInvoice.BackColor = System.Drawing.Color.Salmon;
            this.btCashierInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCashierInvoice.Name = "btCashierInvoice";
            this.btCashierInvoice.Size = new System.Drawing.Size(167, 75);
            this.btCashierInvoice.TabIndex = 3;
            this.btCashierInvoice.Text = "Cashier Invoice Report";
            this.btCashierInvoice.UseVisualStyleBackColor = false;
            this.btCashierInvoice.Click += new System.EventHandler(this.btCashierInvoice_Click);
            // 
            // btEmpReport
            // 
            this.btEmpReport.BackColor = System.Drawing.Color.Salmon;
            this.btEmpReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btEmpReport.Name = "btEmpReport";
            this.btEmpReport.Size = new System.Drawing.Size(167, 75);
            this.btEmpReport.TabIndex = 4;
            this.btEmpReport.Text = "Employee Report";
            this.btEmpReport.UseVisualStyleBackColor = false;
            this.btEmpReport.Click += new System.EventHandler(this.btEmpReport_Click);
            // 
            // btDishReport
            // 
            this.btDishReport.BackColor = System.Drawing.Color.Salmon;
            this.btDishReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDishReport.Name = "btDishReport";
            this.btDishReport.Size = new System.Drawing.Size(167, 75);
            this.btDishReport.TabIndex = 5;
            this.btDishReport.Text = "Dish Report";
            this.btDishReport.UseVisualStyleBackColor = false;
            this.btDishReport.Click += new System.EventHandler(this.btDishReport_Click);
            // 
            // btOrderTypeReport
            // 
            this.btOrderTypeReport.BackColor = System.Drawing.Color.Salmon;
            this.btOrderTypeReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btOrderTypeReport.Name = "btOrderTypeReport";
            this.btOrderTypeReport.Size = new System.Drawing.Size(167, 75);
            this.btOrderTypeReport.TabIndex = 6;
            this.btOrderTypeReport.Text = "Order Type Report";
            this.btOrderTypeReport.UseVisualStyleBackColor = false;
            this.btOrderTypeReport.Click += new System.EventHandler(this.btOrderTypeReport_Click);
            // 
            // btOrderReport
            // 
            this.btOrderReport.BackColor = System.Drawing.Color.Salmon;
            this.btOrderReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btOrderReport.Name = "btOrderReport";
            this.btOrderReport.Size = new System.Drawing.Size(167, 75);
            this.btOrderReport.TabIndex = 7;
            this.btOrderReport.Text = "Order Report";
            this.btOrderReport.UseVisualStyleBackColor = false;
            this.btOrderReport.Click += new System.EventHandler(this.btOrderReport_Click);
            // 
            // btCreditReport
            // 
            this.btCreditReport.BackColor = System.Drawing.Color.Salmon;
            this.btCreditReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCreditReport.Name = "btCreditReport";
            this.btCreditReport.Size = new System.Drawing.Size(167, 75);
            this.btCreditReport.TabIndex = 8;
            this.btCreditReport.Text = "Credit Card Report";
            this.btCreditReport.UseVisualStyleBackColor = false;
            this.btCreditReport.Click += new System.EventHandler(this.btCreditReport_Click);
            // 
            // btOpenOrder
            // 
            this.btOpenOrder.BackColor = System.Drawing.Color.DarkOrange;
            this.btOpenOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btOpenOrder.Name = "btOpenOrder";
            this.btOpenOrder.Size = new System.Drawing.Size(167, 75);
            this.btOpenOrder.TabIndex = 9;
            this.btOpenOrder.Text = "Open Order";
            this.btOpenOrder.UseVisualStyleBackColor = false;
            this.btOpenOrder.Click += new System.EventHandler(this.btOpenOrder_Click);
            // 
            // btManageOrder
            // 
            this.btManageOrder.BackColor = System.Drawing.Color.DarkOrange;
            this.btManageOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btManageOrder.Name = "btManageOrder";
            this.btManageOrder.Size = new System.Drawing.Size(167, 75);
            this.btManageOrder.TabIndex = 10;
            this.btManageOrder.Text = "Process Order";
            this.btManageOrder.UseVisualStyleBackColor = false;
            this.btManageOrder.Click += new System.EventHandler(this.btManageOrder_Click);
            // 
            // btMenuSet
            // 
            this.btMenuSet.BackColor = System.Drawing.Color.BurlyWood;
            this.btMenuSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btMenuSet.Name = "btMenuSet";
            this.btMenuSet.Size = new System.Drawing.Size(167, 75);
            this.btMenuSet.TabIndex = 11;
            this.btMenuSet.Text = "Menu Setting";
            this.btMenuSet.UseVisualStyleBackColor = false;
            this.btMenuSet.Click += new System.EventHandler(this.btMenuSet_Click);
            // 
            // btOrderTypeSet
            // 
            this.btOrderTypeSet.BackColor = System.Drawing.Color.BurlyWood;
            this.btOrderTypeSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btOrderTypeSet.Name = "btOrderTypeSet";
            this.btOrderTypeSet.Size = new System.Drawing.Size(167, 75);
            this.btOrderTypeSet.TabIndex = 12;
            this.btOrderTypeSet.Text = "Order Type Setting";
            this.btOrderTypeSet.UseVisualStyleBackColor = false;
            this.btOrderTypeSet.Click += new System.EventHandler(this.btOrderTypeSet_Click);
            // 
            // btQuickSpSet
            // 
            this.btQuickSpSet.BackColor = System.Drawing.Color.BurlyWood;
            this.btQuickSpSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btQuickSpSet.Name = "btQuickSpSet";
            this.btQuickSpSet.Size = new System.Drawing.Size(167, 75);
            this.btQuickSpSet.TabIndex = 13;
            this.btQuickSpSet.Text = "Quick Special Setting";
            this.btQuickSpSet.UseVisualStyleBackColor = false;
            this.btQuickSpSet.Click += new System.EventHandler(this.btQuickSpSet_Click);
            // 
            // btSpecialMethod
            // 
            this.btSpecialMethod.BackColor = System.Drawing.Color.BurlyWood;
            this.btSpecialMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSpecialMethod.Name = "btSpecialMethod";
            this.btSpecialMethod.Size = new System.Drawing.Size(167, 75);
            this.btSpecialMethod.TabIndex = 14;
            this.btSpecialMethod.Text = "Special Method Setting";
            this.btSpecialMethod.UseVisualStyleBackColor = false;
            this.btSpecialMethod.Click += new System.EventHandler(this.btSpecialMethod_Click);
            // 
            // btSpRequestInfo
            // 
            this.btSpRequestInfo.BackColor = System.Drawing.Color.BurlyWood;
            this.btSpRequestInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSpRequestInfo.Name = "btSpRequestInfo";
            this.btSpRequestInfo.Size = new System.Drawing.Size(167, 75);
            this.btSpRequestInfo.TabIndex = 15;
            this.btSpRequestInfo.Text = "Special Request Info";
            this.btSpRequestInfo.UseVisualStyleBackColor = false;
            this.btSpRequestInfo.Click += new System.EventHandler(this.btSpRequestInfo_Click);
            // 
            // btRateSet
            // 
            this.btRateSet.BackColor = System.Drawing.Color.GreenYellow;
            this.btRateSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btRateSet.Name = "btRateSet";
            this.btRateSet.Size = new System.Drawing.Size(167, 75);
            this.btRateSet.TabIndex = 16;
            this.btRateSet.Text = "System Setting";
            this.btRateSet.UseVisualStyleBackColor = false;
            this.btRateSet.Click += new System.EventHandler(this.btRateSet_Click);
            // 
            // btConfigTrans
            // 
            this.btConfigTrans.BackColor = System.Drawing.Color.GreenYellow;
            this.btConfigTrans.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btConfigTrans.Name = "btConfigTrans";
            this.btConfigTrans.Size = new System.Drawing.Size(167, 75);
            this.btConfigTrans.TabIndex = 17;
            this.btConfigTrans.Text = "Config Transfer";
            this.btConfigTrans.UseVisualStyleBackColor = false;
            this.btConfigTrans.Click += new System.EventHandler(this.btConfigTrans_Click);
            // 
            // btEmpSelect
            // 
            this.btEmpSelect.BackColor = System.Drawing.Color.GreenYellow;
            this.btEmpSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btEmpSelect.Name = "btEmpSelect";
            this.btEmpSelect.Size = new System.Drawing.Size(167, 75);
            this.btEmpSelect.TabIndex = 18;
            this.btEmpSelect.Text = "Employee Setting";
            this.btEmpSelect.UseVisualStyleBackColor = false;
            this.btEmpSelect.Click += new System.EventHandler(this.btEmpSelect_Click);
            // 
            // btAdminSel
            // 
            this.btAdminSel.BackColor = System.Drawing.Color.GreenYellow;
            this.btAdminSel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btAdminSel.Name = "btAdminSel";
            this.btAdminSel.Size = new System.Drawing.Size(167, 75);
            this.btAdminSel.TabIndex = 19;
            this.btAdminSel.Text = "Time Card";
            this.btAdminSel.UseVisualStyleBackColor = false;
            this.btAdminSel.Click += new System.EventHandler(this.btAdminSel_Click);
            // 
            // btIssueVIPCard
            // 
            this.btIssueVIPCard.BackColor = System.Drawing.Color.BurlyWood;
            this.btIssueVIPCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btIssueVIPCard.Name = "btIssueVIPCard";
            this.btIssueVIPCard.Size = new System.Drawing.Size(167, 75);
            this.btIssueVIPCard.TabIndex = 20;
            this.btIssueVIPCard.Text = "VIP Card";
            this.btIssueVIPCard.UseVisualStyleBackColor = false;
            this.btIssueVIPCard.Click += new System.EventHandler(this.btIssueVIPCard_Click);
            // 
            // btAddValue
            // 
            this.btAddValue.BackColor = System.Drawing.Color.BurlyWood;
            this.btAddValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btAddValue.Name = "btAddValue";
            this.btAddValue.Size = new System.Drawing.Size(167, 75);
            this.btAddValue.TabIndex = 21;
            this.btAddValue.Text = "Gift Card Add Value";
            this.btAddValue.UseVisualStyleBackColor = false;
            this.btAddValue.Click += new System.EventHandler(this.btAddValue_Click);
            // 
            // btDeActivate
            // 
            this.btDeActivate.BackColor = System.Drawing.Color.BurlyWood;
            this.btDeActivate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDeActivate.Name = "btDeActivate";
            this.btDeActivate.Size = new System.Drawing.Size(167, 75);
            this.btDeActivate.TabIndex = 22;
            this.btDeActivate.Text = "Gift Card Deactivate";
            this.btDeActivate.UseVisualStyleBackColor = false;
            this.btDeActivate.Click += new System.EventHandler(this.btDeActivate_Click);
            // 
            // btGiftCardBrowse
            // 
            this.btGiftCardBrowse.BackColor = System.Drawing.Color.BurlyWood;
            this.btGiftCardBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btGiftCardBrowse.Name = "btGiftCardBrowse";
            this.btGiftCardBrowse.Size = new System.Drawing.Size(167, 75);
            this.btGiftCardBrowse.TabIndex = 23;
            this.btGiftCardBrowse.Text = "Gift Card List";
            this.btGiftCardBrowse.UseVisualStyleBackColor = false;
            this.btGiftCardBrowse.Click += new System.EventHandler(this.btGiftCardBrowse_Click);
            // 
            // BtLang
            // 
            this.BtLang.BackColor = System.Drawing.Color.LightSteelBlue;
            this.BtLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.BtLang.Name = "BtLang";
            this.BtLang.Size = new System.Drawing.Size(167, 75);
            this.BtLang.TabIndex = 24;
            this.BtLang.Text = "English/中文";
            this.BtLang.UseVisualStyleBackColor = false;
            this.BtLang.Click += new System.EventHandler(this.BtLang_Click);
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.Red;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(167, 75);
            this.btClose.TabIndex = 25;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // tmAutoClose
            // 
            this.tmAutoClose.Enabled = true;
            this.tmAutoClose.Interval = 500;
            this.tmAutoClose.Tick += new System.EventHandler(this.tmAutoClose_Tick);
            // 
            // frmManage2
            // 
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.palMenu);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Text = "System Management";
            this.Name = "frmManage2";
            this.Load += new System.EventHandler(this.frmManage2_Load);
            this.palMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel palMenu;
        internal System.Windows.Forms.Button btClosingReport;
        internal System.Windows.Forms.Button btIncomeReport;
        internal System.Windows.Forms.Button btCashierReport;
        internal System.Windows.Forms.Button btCashierInvoice;
        internal System.Windows.Forms.Button btEmpReport;
        internal System.Windows.Forms.Button btDishReport;
        internal System.Windows.Forms.Button btOrderTypeReport;
        internal System.Windows.Forms.Button btOrderReport;
        internal System.Windows.Forms.Button btCreditReport;
        internal System.Windows.Forms.Button btOpenOrder;
        internal System.Windows.Forms.Button btManageOrder;
        internal System.Windows.Forms.Button btMenuSet;
        internal System.Windows.Forms.Button btOrderTypeSet;
        internal System.Windows.Forms.Button btQuickSpSet;
        internal System.Windows.Forms.Button btSpecialMethod;
        internal System.Windows.Forms.Button btSpRequestInfo;
        internal System.Windows.Forms.Button btRateSet;
        internal System.Windows.Forms.Button btConfigTrans;
        internal System.Windows.Forms.Button btEmpSelect;
        internal System.Windows.Forms.Button btAdminSel;
        internal System.Windows.Forms.Button btIssueVIPCard;
        internal System.Windows.Forms.Button btAddValue;
        internal System.Windows.Forms.Button btDeActivate;
        internal System.Windows.Forms.Button btGiftCardBrowse;
        internal System.Windows.Forms.Button BtLang;
        internal System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Timer tmAutoClose;
    }
}
