namespace NorraRo
{
    partial class frmtableSelect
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
            this.components = new System.ComponentModel.Container();
            this.palSection = new System.Windows.Forms.FlowLayoutPanel();
            this.palOperate = new System.Windows.Forms.FlowLayoutPanel();
            this.rdEditOrder = new System.Windows.Forms.RadioButton();
            this.rdPayOrder = new System.Windows.Forms.RadioButton();
            this.rdSplitOrder = new System.Windows.Forms.RadioButton();
            this.btManageOrder = new System.Windows.Forms.Button();
            this.btRefresh = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.palTable = new System.Windows.Forms.Panel();
            this.tmRefresh = new System.Windows.Forms.Timer(this.components);
            this.palOperate.SuspendLayout();
            this.SuspendLayout();
            // 
            // palSection
            // 
            this.palSection.BackColor = System.Drawing.Color.OldLace;
            this.palSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.palSection.Name = "palSection";
            this.palSection.Size = new System.Drawing.Size(1024, 62);
            this.palSection.TabIndex = 0;
            // 
            // palOperate
            // 
            this.palOperate.BackColor = System.Drawing.Color.OldLace;
            this.palOperate.Controls.Add(this.rdEditOrder);
            this.palOperate.Controls.Add(this.rdPayOrder);
            this.palOperate.Controls.Add(this.rdSplitOrder);
            this.palOperate.Controls.Add(this.btManageOrder);
            this.palOperate.Controls.Add(this.btRefresh);
            this.palOperate.Controls.Add(this.btClose);
            this.palOperate.Dock = System.Windows.Forms.DockStyle.Right;
            this.palOperate.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.palOperate.Name = "palOperate";
            this.palOperate.Size = new System.Drawing.Size(180, 706);
            this.palOperate.TabIndex = 1;
            // 
            // rdEditOrder
            // 
            this.rdEditOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdEditOrder.BackColor = System.Drawing.Color.BurlyWood;
            this.rdEditOrder.Checked = true;
            this.rdEditOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdEditOrder.Name = "rdEditOrder";
            this.rdEditOrder.Size = new System.Drawing.Size(167, 75);
            this.rdEditOrder.TabIndex = 0;
            this.rdEditOrder.TabStop = true;
            this.rdEditOrder.Text = "Edit Order";
            this.rdEditOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdEditOrder.UseVisualStyleBackColor = false;
            // 
            // rdPayOrder
            // 
            this.rdPayOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdPayOrder.BackColor = System.Drawing.Color.BurlyWood;
            this.rdPayOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdPayOrder.Name = "rdPayOrder";
            this.rdPayOrder.Size = new System.Drawing.Size(167, 75);
            this.rdPayOrder.TabIndex = 1;
            this.rdPayOrder.Text = "Pay Order";
            this.rdPayOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdPayOrder.UseVisualStyleBackColor = false;
            // 
            // rdSplitOrder
            // 
            this.rdSplitOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdSplitOrder.BackColor = System.Drawing.Color.BurlyWood;
            this.rdSplitOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.rdSplitOrder.Name = "rdSplitOrder";
            this.rdSplitOrder.Size = new System.Drawing.Size(167, 75);
            this.rdSplitOrder.TabIndex = 2;
            this.rdSplitOrder.Text = "Split Order";
            this.rdSplitOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdSplitOrder.UseVisualStyleBackColor = false;
            // 
            // btManageOrder
            // 
            this.btManageOrder.BackColor = System.Drawing.Color.GreenYellow;
            this.btManageOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btManageOrder.Name = "btManageOrder";
            this.btManageOrder.Size = new System.Drawing.Size(167, 75);
            this.btManageOrder.TabIndex = 3;
            this.btManageOrder.Text = "Manage Order";
            this.btManageOrder.UseVisualStyleBackColor = false;
            this.btManageOrder.Click += new System.EventHandler(this.btManageOrder_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.BackColor = System.Drawing.Color.GreenYellow;
            this.btRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(167, 75);
            this.btRefresh.TabIndex = 4;
            this.btRefresh.Text = "Refresh";
            this.btRefresh.UseVisualStyleBackColor = false;
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.Red;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(167, 75);
            this.btClose.TabIndex = 5;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // palTable
            // 
            this.palTable.AutoScroll = true;
            this.palTable.BackColor = System.Drawing.Color.White;
            this.palTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palTable.Name = "palTable";
            this.palTable.TabIndex = 2;
            // 
            // tmRefresh
            // 
            this.tmRefresh.Enabled = true;
            this.tmRefresh.Interval = 5000;
            this.tmRefresh.Tick += new System.EventHandler(this.tmRefresh_Tick);
            // 
            // frmtableSelect
            // 
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.palTable);
            this.Controls.Add(this.palOperate);
            this.Controls.Add(this.palSection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmtableSelect";
            this.Text = "Table";
            this.Activated += new System.EventHandler(this.frmtableSelect_Activated);
            this.Load += new System.EventHandler(this.frmtableSelect_Load);
            this.palOperate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel palSection;
        private System.Windows.Forms.FlowLayoutPanel palOperate;
        internal System.Windows.Forms.RadioButton rdEditOrder;
        internal System.Windows.Forms.RadioButton rdPayOrder;
        internal System.Windows.Forms.RadioButton rdSplitOrder;
        internal System.Windows.Forms.Button btManageOrder;
        internal System.Windows.Forms.Button btRefresh;
        internal System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Panel palTable;
        private System.Windows.Forms.Timer tmRefresh;
    }
}
