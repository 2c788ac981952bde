namespace NorraRo
{
    partial class frmMainMenu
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
            this.palFunction = new System.Windows.Forms.FlowLayoutPanel();
            this.btPhoneIn = new System.Windows.Forms.Button();
            this.btnPay = new System.Windows.Forms.Button();
            this.BnCashPayment = new System.Windows.Forms.Button();
            this.bnCreditCardPayment = new System.Windows.Forms.Button();
            this.btClosingReport = new System.Windows.Forms.Button();
            this.btCashPayOut = new System.Windows.Forms.Button();
            this.btEmpReport = new System.Windows.Forms.Button();
            this.btTimeCard = new System.Windows.Forms.Button();
            this.btWaiterLogin = new System.Windows.Forms.Button();
            this.btManageOrder = new System.Windows.Forms.Button();
            this.bnManage = new System.Windows.Forms.Button();
            this.BtLang = new System.Windows.Forms.Button();
            this.btExit = new System.Windows.Forms.Button();
            this.palOrderType = new System.Windows.Forms.FlowLayoutPanel();
            this.palFunction.SuspendLayout();
            this.palOrderType.SuspendLayout();
            this.SuspendLayout();
            // 
            // palFunction
            // 
            this.palFunction.BackColor = System.Drawing.Color.OldLace;
            this.palFunction.Controls.Add(this.btPhoneIn);
            this.palFunction.Controls.Add(this.btnPay);
            this.palFunction.Controls.Add(this.BnCashPayment);
            this.palFunction.Controls.Add(this.bnCreditCardPayment);
            this.palFunction.Controls.Add(this.btClosingReport);
            this.palFunction.Controls.Add(this.btCashPayOut);
            this.palFunction.Controls.Add(this.btEmpReport);
            this.palFunction.Controls.Add(this.btTimeCard);
            this.palFunction.Controls.Add(this.btWaiterLogin);
            this.palFunction.Controls.Add(this.btManageOrder);
            this.palFunction.Controls.Add(this.bnManage);
            this.palFunction.Controls.Add(this.BtLang);
            this.palFunction.Controls.Add(this.btExit);
            this.palFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palFunction.Name = "palFunction";
            this.palFunction.TabIndex = 0;
            // 
            // btPhoneIn
            // 
            this.btPhoneIn.BackColor = System.Drawing.Color.BurlyWood;
            this.btPhoneIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btPhoneIn.Name = "btPhoneIn";
            this.btPhoneIn.Size = new System.Drawing.Size(167, 75);
            this.btPhoneIn.TabIndex = 0;
            this.btPhoneIn.Text = "Phone In";
            this.btPhoneIn.UseVisualStyleBackColor = false;
            this.btPhoneIn.Click += new System.EventHandler(this.btPhoneIn_Click);
            // 
            // btnPay
            // 
            this.btnPay.BackColor = System.Drawing.Color.BurlyWood;
            this.btnPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(167, 75);
            this.btnPay.TabIndex = 1;
            this.btnPay.Text = "Pay";
            this.btnPay.UseVisualStyleBackColor = false;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // BnCashPayment
            // 
            this.BnCashPayment.BackColor = System.Drawing.Color.GreenYellow;
            this.BnCashPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.BnCashPayment.Name = "BnCashPayment";
            this.BnCashPayment.Size = new System.Drawing.Size(167, 75);
            this.BnCashPayment.TabIndex = 2;
            this.BnCashPayment.Text = "Quick Cash Pay";
            this.BnCashPayment.UseVisualStyleBackColor = false;
            this.BnCashPayment.Click += new System.EventHandler(this.BnCashPayment_Click);
            // 
            // bnCreditCardPayment
            // 
            this.bnCreditCardPayment.BackColor = System.Drawing.Color.GreenYellow;
            this.bnCreditCardPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnCreditCardPayment.Name = "bnCreditCardPayment";
            this.bnCreditCardPayment.Size = new System.Drawing.Size(167, 75);
            this.bnCreditCardPayment.TabIndex = 3;
            this.bnCreditCardPayment.Text = "Quick Credit Pay";
            this.bnCreditCardPayment.UseVisualStyleBackColor = false;
            this.bnCreditCardPayment.Click += new System.EventHandler(this.bnCreditCardPayment_Click);
            // 
            // btClosingReport
            // 
            this.btClosingReport.BackColor = System.Drawing.Color.Salmon;
            this.btClosingReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btClosingReport.Name = "btClosingReport";
            this.btClosingReport.Size = new System.Drawing.Size(167, 75);
            this.btClosingReport.TabIndex = 4;
            this.btClosingReport.Text = "Closing Report";
            this.btClosingReport.UseVisualStyleBackColor = false;
            this.btClosingReport.Click += new System.EventHandler(this.btClosingReport_Click);
            // 
            // btCashPayOut
            // 
            this.btCashPayOut.BackColor = System.Drawing.Color.Salmon;
            this.btCashPayOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCashPayOut.Name = "btCashPayOut";
            this.btCashPayOut.Size = new System.Drawing.Size(167, 75);
            this.btCashPayOut.TabIndex = 5;
            this.btCashPayOut.Text = "Cash Pay Out";
            this.btCashPayOut.UseVisualStyleBackColor = false;
            this.btCashPayOut.Click += new System.EventHandler(this.btCashPayOut_Click);
            // 
            // btEmpReport
            // 
            this.btEmpReport.BackColor = System.Drawing.Color.Salmon;
            this.btEmpReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btEmpReport.Name = "btEmpReport";
            this.btEmpReport.Size = new System.Drawing.Size(167, 75);
            this.btEmpReport.TabIndex = 6;
            this.btEmpReport.Text = "Employee Report";
            this.btEmpReport.UseVisualStyleBackColor = false;
            this.btEmpReport.Click += new System.EventHandler(this.btEmpReport_Click);
            // 
            // btTimeCard
            // 
            this.btTimeCard.BackColor = System.Drawing.Color.DarkOrange;
            this.btTimeCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btTimeCard.Name = "btTimeCard";
            this.btTimeCard.Size = new System.Drawing.Size(167, 75);
            this.btTimeCard.TabIndex = 7;
            this.btTimeCard.Text = "Time Card";
            this.btTimeCard.UseVisualStyleBackColor = false;
            this.btTimeCard.Click += new System.EventHandler(this.btTimeCard_Click);
            // 
            // btWaiterLogin
            // 
            this.btWaiterLogin.BackColor = System.Drawing.Color.DarkOrange;
            this.btWaiterLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btWaiterLogin.Name = "btWaiterLogin";
            this.btWaiterLogin.Size = new System.Drawing.Size(167, 75);
            this.btWaiterLogin.TabIndex = 8;
            this.btWaiterLogin.Text = "Waiter Login";
            this.btWaiterLogin.UseVisualStyleBackColor = false;
            this.btWaiterLogin.Click += new System.EventHandler(this.btWaiterLogin_Click);
            // 
            // btManageOrder
            // 
            this.btManageOrder.BackColor = System.Drawing.Color.DarkOrange;
            this.btManageOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btManageOrder.Name = "btManageOrder";
            this.btManageOrder.Size = new System.Drawing.Size(167, 75);
            this.btManageOrder.TabIndex = 9;
            this.btManageOrder.Text = "Manager Order";
            this.btManageOrder.UseVisualStyleBackColor = false;
            this.btManageOrder.Click += new System.EventHandler(this.btManageOrder_Click);
            // 
            // bnManage
            // 
            this.bnManage.BackColor = System.Drawing.Color.DarkOrange;
            this.bnManage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnManage.Name = "bnManage";
            this.bnManage.Size = new System.Drawing.Size(167, 75);
            this.bnManage.TabIndex = 10;
            this.bnManage.Text = "System Management";
            this.bnManage.UseVisualStyleBackColor = false;
            this.bnManage.Click += new System.EventHandler(this.bnManage_Click);
            // 
            // BtLang
            // 
            this.BtLang.BackColor = System.Drawing.Color.LightSteelBlue;
            this.BtLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.BtLang.Name = "BtLang";
            this.BtLang.Size = new System.Drawing.Size(167, 75);
            this.BtLang.TabIndex = 11;
            this.BtLang.Text = "English/中文";
            this.BtLang.UseVisualStyleBackColor = false;
            this.BtLang.Click += new System.EventHandler(this.BtLang_Click);
            // 
            // btExit
            // 
            this.btExit.BackColor = System.Drawing.Color.Red;
            this.btExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(167, 75);
            this.btExit.TabIndex = 12;
            this.btExit.Text = "Exit";
            this.btExit.UseVisualStyleBackColor = false;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // palOrderType
            // 
            this.palOrderType.BackColor = System.Drawing.Color.OldLace;
            this.palOrderType.Dock = System.Windows.Forms.DockStyle.Top;
            this.palOrderType.AutoScroll = true;
            this.palOrderType.Size = new System.Drawing.Size(1024, 170);
            this.palOrderType.Name = "palOrderType";
            this.palOrderType.TabIndex = 1;
            // 
            // frmMainMenu
            // 
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.palFunction);
            this.Controls.Add(this.palOrderType);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Text = "Home";
            this.Name = "frmMainMenu";
            this.Activated += new System.EventHandler(this.frmMainMenu_Activated);
            this.Load += new System.EventHandler(this.frmMainMenu_Load);
            this.palFunction.ResumeLayout(false);
            this.palOrderType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel palFunction;
        internal System.Windows.Forms.Button btPhoneIn;
        internal System.Windows.Forms.Button btnPay;
        internal System.Windows.Forms.Button BnCashPayment;
        internal System.Windows.Forms.Button bnCreditCardPayment;
        internal System.Windows.Forms.Button btClosingReport;
        internal System.Windows.Forms.Button btCashPayOut;
        internal System.Windows.Forms.Button btEmpReport;
        internal System.Windows.Forms.Button btTimeCard;
        internal System.Windows.Forms.Button btWaiterLogin;
        internal System.Windows.Forms.Button btManageOrder;
        internal System.Windows.Forms.Button bnManage;
        internal System.Windows.Forms.Button BtLang;
        internal System.Windows.Forms.Button btExit;
        private System.Windows.Forms.FlowLayoutPanel palOrderType;
    }
}
