using System.Windows.Forms;

namespace NorraRo
{
    partial class frmPayOrder:frmGetorder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rdPayOrder = new System.Windows.Forms.RadioButton();
            this.rdUnLock = new System.Windows.Forms.RadioButton();
            this.bnNS = new System.Windows.Forms.Button();
            this.btCashdrawer = new System.Windows.Forms.Button();
            this.lbOrderType = new System.Windows.Forms.Label();
            this.ChOnlyUnPay = new System.Windows.Forms.CheckBox();
            this.btShowAllOrder = new System.Windows.Forms.Button();
            this.btUnionPay = new System.Windows.Forms.Button();
            this.btRefresh = new System.Windows.Forms.Button();
            this.AutoClose = new System.Windows.Forms.Timer(this.components);
            this.AutoPhone = new System.Windows.Forms.Timer(this.components);
            this.btWaiter = new System.Windows.Forms.Button();
            this.InitTime = new System.Windows.Forms.Timer(this.components);
            this.AutoRefresh = new System.Windows.Forms.Timer(this.components);
            this.rdSplitOrder = new System.Windows.Forms.RadioButton();
            this.btNewOrder = new System.Windows.Forms.Button();
            this.rdChangePayType = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btExit
            // 
            this.btExit.Location = new System.Drawing.Point(640, 606);
            this.btExit.Size = new System.Drawing.Size(130, 60);
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Location = new System.Drawing.Point(640, 408);
            this.btnPrevPage.Size = new System.Drawing.Size(130, 60);
            // 
            // bnNextPage
            // 
            this.bnNextPage.Location = new System.Drawing.Point(640, 507);
            this.bnNextPage.Size = new System.Drawing.Size(130, 60);
            // 
            // lbDateTime
            // 
            this.lbDateTime.Size = new System.Drawing.Size(190, 21);
            this.lbDateTime.Text = "2014/1/23";
            // 
            // PalOrderList
            // 
            this.PalOrderList.Size = new System.Drawing.Size(620, 395);
            // 
            // rdPayOrder
            // 
            this.rdPayOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdPayOrder.BackColor = System.Drawing.Color.White;
            this.rdPayOrder.Checked = true;
            this.rdPayOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdPayOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdPayOrder.Location = new System.Drawing.Point(163, 190);
            this.rdPayOrder.Name = "rdPayOrder";
            this.rdPayOrder.Size = new System.Drawing.Size(127, 80);
            this.rdPayOrder.TabIndex = 164;
            this.rdPayOrder.TabStop = true;
            this.rdPayOrder.Text = "Pay Order";
            this.rdPayOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdPayOrder.UseVisualStyleBackColor = false;
            this.rdPayOrder.CheckedChanged += new System.EventHandler(this.rdPayOrder_CheckedChanged);
            // 
            // rdUnLock
            // 
            this.rdUnLock.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdUnLock.BackColor = System.Drawing.Color.BurlyWood;
            this.rdUnLock.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdUnLock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdUnLock.Location = new System.Drawing.Point(18, 188);
            this.rdUnLock.Name = "rdUnLock";
            this.rdUnLock.Size = new System.Drawing.Size(127, 80);
            this.rdUnLock.TabIndex = 159;
            this.rdUnLock.Text = "Unlock Order";
            this.rdUnLock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdUnLock.UseVisualStyleBackColor = false;
            this.rdUnLock.CheckedChanged += new System.EventHandler(this.rdUnLock_CheckedChanged);
            // 
            // bnNS
            // 
            this.bnNS.BackColor = System.Drawing.Color.Salmon;
            this.bnNS.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnNS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNS.Location = new System.Drawing.Point(160, 47);
            this.bnNS.Name = "bnNS";
            this.bnNS.Size = new System.Drawing.Size(130, 80);
            this.bnNS.TabIndex = 156;
            this.bnNS.Text = "Order Type Filter";
            this.bnNS.UseVisualStyleBackColor = false;
            this.bnNS.Click += new System.EventHandler(this.bnNS_Click);
            // 
            // btCashdrawer
            // 
            this.btCashdrawer.BackColor = System.Drawing.Color.BurlyWood;
            this.btCashdrawer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCashdrawer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btCashdrawer.Location = new System.Drawing.Point(15, 43);
            this.btCashdrawer.Name = "btCashdrawer";
            this.btCashdrawer.Size = new System.Drawing.Size(130, 81);
            this.btCashdrawer.TabIndex = 158;
            this.btCashdrawer.Text = "Ope&n Cashdrawer";
            this.btCashdrawer.UseVisualStyleBackColor = false;
            this.btCashdrawer.Click += new System.EventHandler(this.btCashdrawer_Click);
            // 
            // lbOrderType
            // 
            this.lbOrderType.BackColor = System.Drawing.SystemColors.Control;
            this.lbOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Bold);
            this.lbOrderType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbOrderType.Location = new System.Drawing.Point(16, 4);
            this.lbOrderType.Name = "lbOrderType";
            this.lbOrderType.Size = new System.Drawing.Size(266, 30);
            this.lbOrderType.TabIndex = 165;
            this.lbOrderType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChOnlyUnPay
            // 
            this.ChOnlyUnPay.Appearance = System.Windows.Forms.Appearance.Button;
            this.ChOnlyUnPay.BackColor = System.Drawing.Color.White;
            this.ChOnlyUnPay.Checked = true;
            this.ChOnlyUnPay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChOnlyUnPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.ChOnlyUnPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ChOnlyUnPay.Location = new System.Drawing.Point(979, 42);
            this.ChOnlyUnPay.Name = "ChOnlyUnPay";
            this.ChOnlyUnPay.Size = new System.Drawing.Size(47, 26);
            this.ChOnlyUnPay.TabIndex = 166;
            this.ChOnlyUnPay.Text = "Only UnPay";
            this.ChOnlyUnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ChOnlyUnPay.UseVisualStyleBackColor = false;
            this.ChOnlyUnPay.Visible = false;
            this.ChOnlyUnPay.CheckedChanged += new System.EventHandler(this.ChOnlyUnPay_CheckedChanged);
            // 
            // btShowAllOrder
            // 
            this.btShowAllOrder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btShowAllOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btShowAllOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btShowAllOrder.Location = new System.Drawing.Point(979, 3);
            this.btShowAllOrder.Name = "btShowAllOrder";
            this.btShowAllOrder.Size = new System.Drawing.Size(40, 37);
            this.btShowAllOrder.TabIndex = 169;
            this.btShowAllOrder.Text = "Show All Order";
            this.btShowAllOrder.UseVisualStyleBackColor = false;
            this.btShowAllOrder.Visible = false;
            this.btShowAllOrder.Click += new System.EventHandler(this.btShowAllOrder_Click);
            // 
            // btUnionPay
            // 
            this.btUnionPay.BackColor = System.Drawing.Color.BurlyWood;
            this.btUnionPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btUnionPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btUnionPay.Location = new System.Drawing.Point(452, 188);
            this.btUnionPay.Name = "btUnionPay";
            this.btUnionPay.Size = new System.Drawing.Size(126, 80);
            this.btUnionPay.TabIndex = 171;
            this.btUnionPay.Text = "Union Order Pay";
            this.btUnionPay.UseVisualStyleBackColor = false;
            this.btUnionPay.Click += new System.EventHandler(this.btUnionPay_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.BackColor = System.Drawing.Color.BurlyWood;
            this.btRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btRefresh.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btRefresh.Location = new System.Drawing.Point(451, 49);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(127, 79);
            this.btRefresh.TabIndex = 174;
            this.btRefresh.Text = "Refresh";
            this.btRefresh.UseVisualStyleBackColor = false;
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // AutoClose
            // 
            this.AutoClose.Enabled = true;
            this.AutoClose.Interval = 1000;
            this.AutoClose.Tick += new System.EventHandler(this.AutoClose_Tick);
            // 
            // AutoPhone
            // 
            this.AutoPhone.Interval = 1000;
            this.AutoPhone.Tick += new System.EventHandler(this.AutoPhone_Tick);
            // 
            // btWaiter
            // 
            this.btWaiter.BackColor = System.Drawing.Color.Salmon;
            this.btWaiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btWaiter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btWaiter.Location = new System.Drawing.Point(308, 47);
            this.btWaiter.Name = "btWaiter";
            this.btWaiter.Size = new System.Drawing.Size(127, 79);
            this.btWaiter.TabIndex = 178;
            this.btWaiter.Text = "Waiter Filter";
            this.btWaiter.UseVisualStyleBackColor = false;
            this.btWaiter.Click += new System.EventHandler(this.btWaiter_Click);
            // 
            // InitTime
            // 
            this.InitTime.Interval = 20;
            this.InitTime.Tick += new System.EventHandler(this.InitTime_Tick);
            // 
            // AutoRefresh
            // 
            this.AutoRefresh.Interval = 20000;
            this.AutoRefresh.Tick += new System.EventHandler(this.AutoRefresh_Tick);
            // 
            // rdSplitOrder
            // 
            this.rdSplitOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdSplitOrder.BackColor = System.Drawing.Color.BurlyWood;
            this.rdSplitOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdSplitOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdSplitOrder.Location = new System.Drawing.Point(308, 188);
            this.rdSplitOrder.Name = "rdSplitOrder";
            this.rdSplitOrder.Size = new System.Drawing.Size(127, 80);
            this.rdSplitOrder.TabIndex = 179;
            this.rdSplitOrder.Text = "Split Order";
            this.rdSplitOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdSplitOrder.UseVisualStyleBackColor = false;
            this.rdSplitOrder.CheckedChanged += new System.EventHandler(this.rdSplitOrder_CheckedChanged);
            // 
            // btNewOrder
            // 
            this.btNewOrder.BackColor = System.Drawing.Color.Salmon;
            this.btNewOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btNewOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btNewOrder.Location = new System.Drawing.Point(600, 188);
            this.btNewOrder.Name = "btNewOrder";
            this.btNewOrder.Size = new System.Drawing.Size(127, 80);
            this.btNewOrder.TabIndex = 168;
            this.btNewOrder.Text = "New Order";
            this.btNewOrder.UseVisualStyleBackColor = false;
            this.btNewOrder.Click += new System.EventHandler(this.btNewOrder_Click);
            // 
            // rdChangePayType
            // 
            this.rdChangePayType.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdChangePayType.BackColor = System.Drawing.Color.BurlyWood;
            this.rdChangePayType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdChangePayType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdChangePayType.Location = new System.Drawing.Point(600, 47);
            this.rdChangePayType.Name = "rdChangePayType";
            this.rdChangePayType.Size = new System.Drawing.Size(127, 80);
            this.rdChangePayType.TabIndex = 189;
            this.rdChangePayType.Text = "Change Pay Type";
            this.rdChangePayType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdChangePayType.UseVisualStyleBackColor = false;
            this.rdChangePayType.Visible = false;
            this.rdChangePayType.CheckedChanged += new System.EventHandler(this.rdChangePayType_CheckedChanged);
            // 
            // frmPayOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 760);
            this.Controls.Add(this.rdSplitOrder);
            this.Controls.Add(this.btWaiter);
            this.Controls.Add(this.btRefresh);
            this.Controls.Add(this.btUnionPay);
            this.Controls.Add(this.btShowAllOrder);
            this.Controls.Add(this.ChOnlyUnPay);
            this.Controls.Add(this.lbOrderType);
            this.Controls.Add(this.rdPayOrder);
            this.Controls.Add(this.rdUnLock);
            this.Controls.Add(this.bnNS);
            this.Controls.Add(this.btCashdrawer);
            this.Controls.Add(this.btNewOrder);
            this.Controls.Add(this.rdChangePayType);
            this.Name = "frmPayOrder";
            this.Activated += new System.EventHandler(this.frmPayOrder_Activated);
            this.Controls.SetChildIndex(this.btCashdrawer, 0);
            this.Controls.SetChildIndex(this.bnNS, 0);
            this.Controls.SetChildIndex(this.rdUnLock, 0);
            this.Controls.SetChildIndex(this.rdPayOrder, 0);
            this.Controls.SetChildIndex(this.lbOrderType, 0);
            this.Controls.SetChildIndex(this.ChOnlyUnPay, 0);
            this.Controls.SetChildIndex(this.btShowAllOrder, 0);
            this.Controls.SetChildIndex(this.btUnionPay, 0);
            this.Controls.SetChildIndex(this.lbDateTime, 0);
            this.PalOrderList.Parent.Controls.SetChildIndex(this.PalOrderList, 0);
            this.btnPrevPage.Parent.Controls.SetChildIndex(this.btnPrevPage, 0);
            this.bnNextPage.Parent.Controls.SetChildIndex(this.bnNextPage, 0);
            this.Controls.SetChildIndex(this.btExit, 0);
            this.Controls.SetChildIndex(this.btRefresh, 0);
            this.Controls.SetChildIndex(this.btWaiter, 0);
            this.Controls.SetChildIndex(this.rdSplitOrder, 0);
            this.Controls.SetChildIndex(this.rdChangePayType, 0);
            this.ResumeLayout(false);

        }

        #endregion
        internal System.Windows.Forms.RadioButton rdPayOrder;
        internal System.Windows.Forms.RadioButton rdUnLock;
        internal System.Windows.Forms.Button bnNS;
        internal Button btCashdrawer;
        Label lbOrderType;
        protected CheckBox ChOnlyUnPay;
        internal Button btShowAllOrder;
        internal Button btUnionPay;
        internal Button btRefresh;
        private System.Windows.Forms.Timer AutoClose;
        private System.Windows.Forms.Timer AutoPhone;
        internal Button btWaiter;
        private System.Windows.Forms.Timer InitTime;
        private System.Windows.Forms.Timer AutoRefresh;
        internal RadioButton rdSplitOrder;
        internal Button btNewOrder;
        internal RadioButton rdChangePayType;
    }
}
