namespace NorraRo
{
    partial class frmManOrder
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
            this.palButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btDelete = new System.Windows.Forms.Button();
            this.btOptimize = new System.Windows.Forms.Button();
            this.btCheckTodaysID = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.palTop = new System.Windows.Forms.FlowLayoutPanel();
            this.btSearch = new System.Windows.Forms.Button();
            this.dtStart = new System.Windows.Forms.DateTimePicker();
            this.dtEnd = new System.Windows.Forms.DateTimePicker();
            this.clbOrders = new System.Windows.Forms.CheckedListBox();
            this.palButtons.SuspendLayout();
            this.palTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // palButtons
            // 
            this.palButtons.BackColor = System.Drawing.Color.OldLace;
            this.palButtons.Controls.Add(this.btDelete);
            this.palButtons.Controls.Add(this.btOptimize);
            this.palButtons.Controls.Add(this.btCheckTodaysID);
            this.palButtons.Controls.Add(this.btClose);
            this.palButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.palButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.palButtons.Size = new System.Drawing.Size(180, 600);
            this.palButtons.Name = "palButtons";
            this.palButtons.TabIndex = 0;
            // 
            // btDelete
            // 
            this.btDelete.BackColor = System.Drawing.Color.Salmon;
            this.btDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(167, 75);
            this.btDelete.TabIndex = 0;
            this.btDelete.Text = "Delete Orders";
            this.btDelete.UseVisualStyleBackColor = false;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btOptimize
            // 
            this.btOptimize.BackColor = System.Drawing.Color.BurlyWood;
            this.btOptimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btOptimize.Name = "btOptimize";
            this.btOptimize.Size = new System.Drawing.Size(167, 75);
            this.btOptimize.TabIndex = 1;
            this.btOptimize.Text = "Optimize TodaysID";
            this.btOptimize.UseVisualStyleBackColor = false;
            this.btOptimize.Click += new System.EventHandler(this.btOptimize_Click);
            // 
            // btCheckTodaysID
            // 
            this.btCheckTodaysID.BackColor = System.Drawing.Color.BurlyWood;
            this.btCheckTodaysID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCheckTodaysID.Name = "btCheckTodaysID";
            this.btCheckTodaysID.Size = new System.Drawing.Size(167, 75);
            this.btCheckTodaysID.TabIndex = 2;
            this.btCheckTodaysID.Text = "Check TodaysID";
            this.btCheckTodaysID.UseVisualStyleBackColor = false;
            this.btCheckTodaysID.Click += new System.EventHandler(this.btCheckTodaysID_Click);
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
            // palTop
            // 
            this.palTop.BackColor = System.Drawing.Color.OldLace;
            this.palTop.Controls.Add(this.dtStart);
            this.palTop.Controls.Add(this.dtEnd);
            this.palTop.Controls.Add(this.btSearch);
            this.palTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.palTop.Size = new System.Drawing.Size(800, 85);
            this.palTop.Name = "palTop";
            this.palTop.TabIndex = 1;
            // 
            // btSearch
            // 
            this.btSearch.BackColor = System.Drawing.Color.GreenYellow;
            this.btSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(167, 75);
            this.btSearch.TabIndex = 0;
            this.btSearch.Text = "Search";
            this.btSearch.UseVisualStyleBackColor = false;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // dtStart
            // 
            this.dtStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.dtStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtStart.Name = "dtStart";
            this.dtStart.Size = new System.Drawing.Size(160, 29);
            this.dtStart.TabIndex = 1;
            // 
            // dtEnd
            // 
            this.dtEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size(160, 29);
            this.dtEnd.TabIndex = 2;
            // 
            // clbOrders
            // 
            this.clbOrders.CheckOnClick = true;
            this.clbOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbOrders.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.clbOrders.Name = "clbOrders";
            this.clbOrders.TabIndex = 2;
            // 
            // frmManOrder
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.clbOrders);
            this.Controls.Add(this.palButtons);
            this.Controls.Add(this.palTop);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Order Maintenance";
            this.Name = "frmManOrder";
            this.Load += new System.EventHandler(this.frmManOrder_Load);
            this.palButtons.ResumeLayout(false);
            this.palTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtStart;
        private System.Windows.Forms.DateTimePicker dtEnd;
        private System.Windows.Forms.CheckedListBox clbOrders;
        private System.Windows.Forms.FlowLayoutPanel palButtons;
        internal System.Windows.Forms.Button btDelete;
        internal System.Windows.Forms.Button btOptimize;
        internal System.Windows.Forms.Button btCheckTodaysID;
        internal System.Windows.Forms.Button btClose;
        private System.Windows.Forms.FlowLayoutPanel palTop;
        internal System.Windows.Forms.Button btSearch;
    }
}
