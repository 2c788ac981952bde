namespace NorraRo
{
    partial class frmIncomeReport
    {
        /// <summary>
        /// The report buttons of the income report, under the list and print buttons of frmReport.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnEatInRpt = new System.Windows.Forms.Button();
            this.btnTakeoutRpt = new System.Windows.Forms.Button();
            this.btnEatInRptSimple = new System.Windows.Forms.Button();
            this.btnTakeoutRptSimple = new System.Windows.Forms.Button();
            this.btnPrtEatInRpt = new System.Windows.Forms.Button();
            this.btnPrtTakeoutRpt = new System.Windows.Forms.Button();
            this.btnPrtEatInRptSimple = new System.Windows.Forms.Button();
            this.btnPrtTakeoutRptSimple = new System.Windows.Forms.Button();
            this.PrintSummary2 = new System.Windows.Forms.Button();
            this.Button5 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.Button8 = new System.Windows.Forms.Button();
            this.btnPrtVoided = new System.Windows.Forms.Button();
            this.Button7 = new System.Windows.Forms.Button();
            this.btPrev = new System.Windows.Forms.Button();
            this.ckPrev = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            //
            // btnEatInRpt
            //
            this.btnEatInRpt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnEatInRpt.Location = new System.Drawing.Point(478, 432);
            this.btnEatInRpt.Name = "btnEatInRpt";
            this.btnEatInRpt.Size = new System.Drawing.Size(125, 42);
            this.btnEatInRpt.TabIndex = 0;
            this.btnEatInRpt.Text = "Eat In Report 堂食報表";
            this.btnEatInRpt.UseVisualStyleBackColor = true;
            this.btnEatInRpt.Click += new System.EventHandler(this.btnEatInRpt_Click);
            //
            // btnTakeoutRpt
            //
            this.btnTakeoutRpt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnTakeoutRpt.Location = new System.Drawing.Point(608, 432);
            this.btnTakeoutRpt.Name = "btnTakeoutRpt";
            this.btnTakeoutRpt.Size = new System.Drawing.Size(125, 42);
            this.btnTakeoutRpt.TabIndex = 1;
            this.btnTakeoutRpt.Text = "Takeout Report 外等報表";
            this.btnTakeoutRpt.UseVisualStyleBackColor = true;
            this.btnTakeoutRpt.Click += new System.EventHandler(this.btnTakeoutRpt_Click);
            //
            // btnEatInRptSimple
            //
            this.btnEatInRptSimple.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnEatInRptSimple.Location = new System.Drawing.Point(738, 432);
            this.btnEatInRptSimple.Name = "btnEatInRptSimple";
            this.btnEatInRptSimple.Size = new System.Drawing.Size(125, 42);
            this.btnEatInRptSimple.TabIndex = 2;
            this.btnEatInRptSimple.Text = "Eat In Simple 堂食簡表";
            this.btnEatInRptSimple.UseVisualStyleBackColor = true;
            this.btnEatInRptSimple.Click += new System.EventHandler(this.btnEatInRptSimple_Click);
            //
            // btnTakeoutRptSimple
            //
            this.btnTakeoutRptSimple.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnTakeoutRptSimple.Location = new System.Drawing.Point(868, 432);
            this.btnTakeoutRptSimple.Name = "btnTakeoutRptSimple";
            this.btnTakeoutRptSimple.Size = new System.Drawing.Size(125, 42);
            this.btnTakeoutRptSimple.TabIndex = 3;
            this.btnTakeoutRptSimple.Text = "Takeout Simple 外等簡表";
            this.btnTakeoutRptSimple.UseVisualStyleBackColor = true;
            this.btnTakeoutRptSimple.Click += new System.EventHandler(this.button12_Click);
            //
            // btnPrtEatInRpt
            //
            this.btnPrtEatInRpt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnPrtEatInRpt.Location = new System.Drawing.Point(478, 478);
            this.btnPrtEatInRpt.Name = "btnPrtEatInRpt";
            this.btnPrtEatInRpt.Size = new System.Drawing.Size(125, 42);
            this.btnPrtEatInRpt.TabIndex = 4;
            this.btnPrtEatInRpt.Text = "Print Eat In 打印堂食";
            this.btnPrtEatInRpt.UseVisualStyleBackColor = true;
            //
            // btnPrtTakeoutRpt
            //
            this.btnPrtTakeoutRpt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnPrtTakeoutRpt.Location = new System.Drawing.Point(608, 478);
            this.btnPrtTakeoutRpt.Name = "btnPrtTakeoutRpt";
            this.btnPrtTakeoutRpt.Size = new System.Drawing.Size(125, 42);
            this.btnPrtTakeoutRpt.TabIndex = 5;
            this.btnPrtTakeoutRpt.Text = "Print Takeout 打印外等";
            this.btnPrtTakeoutRpt.UseVisualStyleBackColor = true;
            //
            // btnPrtEatInRptSimple
            //
            this.btnPrtEatInRptSimple.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnPrtEatInRptSimple.Location = new System.Drawing.Point(738, 478);
            this.btnPrtEatInRptSimple.Name = "btnPrtEatInRptSimple";
            this.btnPrtEatInRptSimple.Size = new System.Drawing.Size(125, 42);
            this.btnPrtEatInRptSimple.TabIndex = 6;
            this.btnPrtEatInRptSimple.Text = "Print Eat In Simple 堂食簡表";
            this.btnPrtEatInRptSimple.UseVisualStyleBackColor = true;
            //
            // btnPrtTakeoutRptSimple
            //
            this.btnPrtTakeoutRptSimple.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnPrtTakeoutRptSimple.Location = new System.Drawing.Point(868, 478);
            this.btnPrtTakeoutRptSimple.Name = "btnPrtTakeoutRptSimple";
            this.btnPrtTakeoutRptSimple.Size = new System.Drawing.Size(125, 42);
            this.btnPrtTakeoutRptSimple.TabIndex = 7;
            this.btnPrtTakeoutRptSimple.Text = "Print Takeout Simple 外等簡表";
            this.btnPrtTakeoutRptSimple.UseVisualStyleBackColor = true;
            //
            // PrintSummary2
            //
            this.PrintSummary2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.PrintSummary2.Location = new System.Drawing.Point(640, 528);
            this.PrintSummary2.Name = "PrintSummary2";
            this.PrintSummary2.Size = new System.Drawing.Size(192, 42);
            this.PrintSummary2.TabIndex = 8;
            this.PrintSummary2.Text = "PRINT Summary REPORT 打印簡表";
            this.PrintSummary2.UseVisualStyleBackColor = true;
            this.PrintSummary2.Click += new System.EventHandler(this.PrintSummary2_Click);
            //
            // Button5
            //
            this.Button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.Button5.Location = new System.Drawing.Point(640, 572);
            this.Button5.Name = "Button5";
            this.Button5.Size = new System.Drawing.Size(192, 42);
            this.Button5.TabIndex = 9;
            this.Button5.Text = "PRINT Income REPORT 打印報表";
            this.Button5.UseVisualStyleBackColor = true;
            //
            // button9
            //
            this.button9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.button9.Location = new System.Drawing.Point(478, 620);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(125, 42);
            this.button9.TabIndex = 10;
            this.button9.Text = "Wait 外等";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            //
            // button10
            //
            this.button10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.button10.Location = new System.Drawing.Point(608, 620);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(125, 42);
            this.button10.TabIndex = 11;
            this.button10.Text = "Pick Up 自取";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            //
            // button11
            //
            this.button11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.button11.Location = new System.Drawing.Point(738, 620);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(125, 42);
            this.button11.TabIndex = 12;
            this.button11.Text = "Delivery 外送";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            //
            // Button8
            //
            this.Button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.Button8.Location = new System.Drawing.Point(868, 620);
            this.Button8.Name = "Button8";
            this.Button8.Size = new System.Drawing.Size(125, 42);
            this.Button8.TabIndex = 13;
            this.Button8.Text = "PRINT Sample 打印樣表";
            this.Button8.UseVisualStyleBackColor = true;
            this.Button8.Click += new System.EventHandler(this.Button8_Click);
            //
            // btnPrtVoided
            //
            this.btnPrtVoided.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnPrtVoided.Location = new System.Drawing.Point(478, 666);
            this.btnPrtVoided.Name = "btnPrtVoided";
            this.btnPrtVoided.Size = new System.Drawing.Size(125, 42);
            this.btnPrtVoided.TabIndex = 14;
            this.btnPrtVoided.Text = "Print Voided 作廢報表";
            this.btnPrtVoided.UseVisualStyleBackColor = true;
            this.btnPrtVoided.Click += new System.EventHandler(this.btnPrtVoided_Click);
            //
            // Button7
            //
            this.Button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.Button7.Location = new System.Drawing.Point(608, 666);
            this.Button7.Name = "Button7";
            this.Button7.Size = new System.Drawing.Size(125, 42);
            this.Button7.TabIndex = 15;
            this.Button7.Text = "Voided Invoices 作廢單";
            this.Button7.UseVisualStyleBackColor = true;
            this.Button7.Click += new System.EventHandler(this.Button7_Click);
            //
            // btPrev
            //
            this.btPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btPrev.Location = new System.Drawing.Point(738, 666);
            this.btPrev.Name = "btPrev";
            this.btPrev.Size = new System.Drawing.Size(125, 42);
            this.btPrev.TabIndex = 16;
            this.btPrev.Text = "Preview 預覽";
            this.btPrev.UseVisualStyleBackColor = true;
            this.btPrev.Click += new System.EventHandler(this.btPrev_Click);
            //
            // ckPrev
            //
            this.ckPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.ckPrev.Location = new System.Drawing.Point(868, 666);
            this.ckPrev.Name = "ckPrev";
            this.ckPrev.Size = new System.Drawing.Size(30, 42);
            this.ckPrev.TabIndex = 17;
            this.ckPrev.Text = "";
            //
            // frmIncomeReport
            //
            this.Controls.Add(this.btnEatInRpt);
            this.Controls.Add(this.btnTakeoutRpt);
            this.Controls.Add(this.btnEatInRptSimple);
            this.Controls.Add(this.btnTakeoutRptSimple);
            this.Controls.Add(this.btnPrtEatInRpt);
            this.Controls.Add(this.btnPrtTakeoutRpt);
            this.Controls.Add(this.btnPrtEatInRptSimple);
            this.Controls.Add(this.btnPrtTakeoutRptSimple);
            this.Controls.Add(this.PrintSummary2);
            this.Controls.Add(this.Button5);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.Button8);
            this.Controls.Add(this.btnPrtVoided);
            this.Controls.Add(this.Button7);
            this.Controls.Add(this.btPrev);
            this.Controls.Add(this.ckPrev);
            this.ListBox1.DoubleClick += new System.EventHandler(this.ListBox1_DoubleClick);
            this.Name = "frmIncomeReport";
            this.Load += new System.EventHandler(this.frmincomereport_Load);
            this.Activated += new System.EventHandler(this.frmIncomeReport_Activated);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnEatInRpt;
        private System.Windows.Forms.Button btnTakeoutRpt;
        private System.Windows.Forms.Button btnEatInRptSimple;
        private System.Windows.Forms.Button btnTakeoutRptSimple;
        private System.Windows.Forms.Button btnPrtEatInRpt;
        private System.Windows.Forms.Button btnPrtTakeoutRpt;
        private System.Windows.Forms.Button btnPrtEatInRptSimple;
        private System.Windows.Forms.Button btnPrtTakeoutRptSimple;
        private System.Windows.Forms.Button PrintSummary2;
        private System.Windows.Forms.Button Button5;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button Button8;
        private System.Windows.Forms.Button btnPrtVoided;
        private System.Windows.Forms.Button Button7;
        private System.Windows.Forms.Button btPrev;
        private System.Windows.Forms.CheckBox ckPrev;
    }
}
