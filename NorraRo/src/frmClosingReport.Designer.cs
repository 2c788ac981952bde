namespace NorraRo {
	partial class frmClosingReport {
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.btClose = new System.Windows.Forms.Button();
			this.btPrint = new System.Windows.Forms.Button();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.ListBox1 = new System.Windows.Forms.ListBox();
			this.txtCashDrawAmount = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btConfirm = new System.Windows.Forms.Button();
			this.btPeriod = new System.Windows.Forms.Button();
			this.btToday = new System.Windows.Forms.Button();
			this.txtCashStartNextDay = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.palToday = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.txtCashStartToDay = new System.Windows.Forms.TextBox();
			this.numKey1 = new NorraRo.PosControl.NumKey();
			this.palOtherDay = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.obtime2 = new System.Windows.Forms.MonthCalendar();
			this.obtime1 = new System.Windows.Forms.MonthCalendar();
			this.button1 = new System.Windows.Forms.Button();
			this.chShowVoid = new System.Windows.Forms.CheckBox();
			this.chShowUnPaid = new System.Windows.Forms.CheckBox();
			this.btExport = new System.Windows.Forms.Button();
			this.btCashdrawer = new System.Windows.Forms.Button();
			this.chShowCashDrawerHost = new System.Windows.Forms.CheckBox();
			this.GroupBox1.SuspendLayout();
			this.palToday.SuspendLayout();
			this.palOtherDay.SuspendLayout();
			this.SuspendLayout();
			// 
			// btClose
			// 
			this.btClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.btClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btClose.Location = new System.Drawing.Point(823, 528);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(157, 86);
			this.btClose.TabIndex = 16;
			this.btClose.Text = "關閉";
			this.btClose.UseVisualStyleBackColor = false;
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// btPrint
			// 
			this.btPrint.BackColor = System.Drawing.Color.BurlyWood;
			this.btPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.btPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btPrint.Location = new System.Drawing.Point(472, 528);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(157, 86);
			this.btPrint.TabIndex = 15;
			this.btPrint.Text = "打印";
			this.btPrint.UseVisualStyleBackColor = false;
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.ListBox1);
			this.GroupBox1.Location = new System.Drawing.Point(472, 12);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(516, 412);
			this.GroupBox1.TabIndex = 14;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Report";
			// 
			// ListBox1
			// 
			this.ListBox1.Font = new System.Drawing.Font("GulimChe", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ListBox1.ItemHeight = 16;
			this.ListBox1.Location = new System.Drawing.Point(7, 20);
			this.ListBox1.Name = "ListBox1";
			this.ListBox1.ScrollAlwaysVisible = true;
			this.ListBox1.Size = new System.Drawing.Size(500, 372);
			this.ListBox1.TabIndex = 5;
			// 
			// txtCashDrawAmount
			// 
			this.txtCashDrawAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			this.txtCashDrawAmount.Location = new System.Drawing.Point(228, 12);
			this.txtCashDrawAmount.Name = "txtCashDrawAmount";
			this.txtCashDrawAmount.Size = new System.Drawing.Size(213, 38);
			this.txtCashDrawAmount.TabIndex = 17;
			this.txtCashDrawAmount.Enter += new System.EventHandler(this.txtCashDrawAmount_Enter);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(5, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(217, 20);
			this.label1.TabIndex = 18;
			this.label1.Text = "Enter Cash Draw Amount:";
			// 
			// btConfirm
			// 
			this.btConfirm.BackColor = System.Drawing.Color.BurlyWood;
			this.btConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.btConfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btConfirm.Location = new System.Drawing.Point(271, 318);
			this.btConfirm.Name = "btConfirm";
			this.btConfirm.Size = new System.Drawing.Size(157, 86);
			this.btConfirm.TabIndex = 87;
			this.btConfirm.Text = "确认";
			this.btConfirm.UseVisualStyleBackColor = false;
			this.btConfirm.Click += new System.EventHandler(this.btConfirm_Click);
			// 
			// btPeriod
			// 
			this.btPeriod.BackColor = System.Drawing.Color.BurlyWood;
			this.btPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.btPeriod.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btPeriod.Location = new System.Drawing.Point(79, 113);
			this.btPeriod.Name = "btPeriod";
			this.btPeriod.Size = new System.Drawing.Size(307, 86);
			this.btPeriod.TabIndex = 89;
			this.btPeriod.Text = "選擇區段";
			this.btPeriod.UseVisualStyleBackColor = false;
			this.btPeriod.Click += new System.EventHandler(this.btPeriod_Click);
			// 
			// btToday
			// 
			this.btToday.BackColor = System.Drawing.Color.BurlyWood;
			this.btToday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btToday.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.btToday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btToday.Location = new System.Drawing.Point(79, 12);
			this.btToday.Name = "btToday";
			this.btToday.Size = new System.Drawing.Size(307, 86);
			this.btToday.TabIndex = 88;
			this.btToday.Text = "今日報表";
			this.btToday.UseVisualStyleBackColor = false;
			this.btToday.Click += new System.EventHandler(this.btToday_Click);
			// 
			// txtCashStartNextDay
			// 
			this.txtCashStartNextDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			this.txtCashStartNextDay.Location = new System.Drawing.Point(228, 95);
			this.txtCashStartNextDay.Name = "txtCashStartNextDay";
			this.txtCashStartNextDay.Size = new System.Drawing.Size(213, 38);
			this.txtCashStartNextDay.TabIndex = 90;
			this.txtCashStartNextDay.Enter += new System.EventHandler(this.txtCashStartNextDay_Enter);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(5, 106);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(201, 20);
			this.label2.TabIndex = 91;
			this.label2.Text = "Cash start for  next day:";
			// 
			// palToday
			// 
			this.palToday.Controls.Add(this.label5);
			this.palToday.Controls.Add(this.txtCashStartToDay);
			this.palToday.Controls.Add(this.label2);
			this.palToday.Controls.Add(this.txtCashStartNextDay);
			this.palToday.Controls.Add(this.btConfirm);
			this.palToday.Controls.Add(this.numKey1);
			this.palToday.Controls.Add(this.label1);
			this.palToday.Controls.Add(this.txtCashDrawAmount);
			this.palToday.Location = new System.Drawing.Point(72, 166);
			this.palToday.Name = "palToday";
			this.palToday.Size = new System.Drawing.Size(445, 435);
			this.palToday.TabIndex = 92;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label5.Location = new System.Drawing.Point(9, 66);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(182, 20);
			this.label5.TabIndex = 93;
			this.label5.Text = "Cash start for  Today:";
			// 
			// txtCashStartToDay
			// 
			this.txtCashStartToDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			this.txtCashStartToDay.Location = new System.Drawing.Point(229, 53);
			this.txtCashStartToDay.Name = "txtCashStartToDay";
			this.txtCashStartToDay.Size = new System.Drawing.Size(213, 38);
			this.txtCashStartToDay.TabIndex = 92;
			this.txtCashStartToDay.Enter += new System.EventHandler(this.txtCashStartToDay_Enter);
			// 
			// numKey1
			// 
			this.numKey1.Location = new System.Drawing.Point(0, 134);
			this.numKey1.Name = "numKey1";
			this.numKey1.Size = new System.Drawing.Size(265, 290);
			this.numKey1.TabIndex = 86;
			// 
			// palOtherDay
			// 
			this.palOtherDay.Controls.Add(this.label4);
			this.palOtherDay.Controls.Add(this.Label3);
			this.palOtherDay.Controls.Add(this.obtime2);
			this.palOtherDay.Controls.Add(this.obtime1);
			this.palOtherDay.Controls.Add(this.button1);
			this.palOtherDay.Location = new System.Drawing.Point(30, 455);
			this.palOtherDay.Name = "palOtherDay";
			this.palOtherDay.Size = new System.Drawing.Size(445, 435);
			this.palOtherDay.TabIndex = 93;
			// 
			// label4
			// 
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(7, 3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 25);
			this.label4.TabIndex = 92;
			this.label4.Text = "From";
			// 
			// Label3
			// 
			this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label3.Location = new System.Drawing.Point(7, 225);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(120, 25);
			this.Label3.TabIndex = 91;
			this.Label3.Text = "To";
			// 
			// obtime2
			// 
			this.obtime2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.obtime2.Location = new System.Drawing.Point(9, 251);
			this.obtime2.Name = "obtime2";
			this.obtime2.TabIndex = 90;
			// 
			// obtime1
			// 
			this.obtime1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.obtime1.Location = new System.Drawing.Point(9, 28);
			this.obtime1.Name = "obtime1";
			this.obtime1.TabIndex = 89;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.BurlyWood;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button1.Location = new System.Drawing.Point(282, 195);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(140, 86);
			this.button1.TabIndex = 88;
			this.button1.Text = "确认";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// chShowVoid
			// 
			this.chShowVoid.Appearance = System.Windows.Forms.Appearance.Button;
			this.chShowVoid.BackColor = System.Drawing.Color.White;
			this.chShowVoid.Checked = false;
			this.chShowVoid.Visible = false;
			this.chShowVoid.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chShowVoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.chShowVoid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chShowVoid.Location = new System.Drawing.Point(480, 432);
			this.chShowVoid.Name = "chShowVoid";
			this.chShowVoid.Size = new System.Drawing.Size(135, 86);
			this.chShowVoid.TabIndex = 172;
			this.chShowVoid.Text = "Show Void";
			this.chShowVoid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chShowVoid.UseVisualStyleBackColor = false;
			this.chShowVoid.CheckedChanged += new System.EventHandler(this.chShowVoid_CheckedChanged);
			// 
			// chShowUnPaid
			// 
			this.chShowUnPaid.Appearance = System.Windows.Forms.Appearance.Button;
			this.chShowUnPaid.BackColor = System.Drawing.Color.White;
			this.chShowUnPaid.Checked = true;
			this.chShowUnPaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chShowUnPaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.chShowUnPaid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chShowUnPaid.Location = new System.Drawing.Point(656, 432);
			this.chShowUnPaid.Name = "chShowUnPaid";
			this.chShowUnPaid.Size = new System.Drawing.Size(135, 86);
			this.chShowUnPaid.TabIndex = 173;
			this.chShowUnPaid.Text = "Show UnPaid";
			this.chShowUnPaid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chShowUnPaid.UseVisualStyleBackColor = false;
			this.chShowUnPaid.CheckedChanged += new System.EventHandler(this.chShowUnPaid_CheckedChanged);
			// 
			// btExport
			// 
			this.btExport.BackColor = System.Drawing.Color.BurlyWood;
			this.btExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.btExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btExport.Location = new System.Drawing.Point(686, 550);
			this.btExport.Name = "btExport";
			this.btExport.Size = new System.Drawing.Size(80, 40);
			this.btExport.TabIndex = 174;
			this.btExport.Text = "Export";
			this.btExport.UseVisualStyleBackColor = false;
			this.btExport.Visible = false;
			this.btExport.Click += new System.EventHandler(this.btExport_Click);
			// 
			// btCashdrawer
			// 
			this.btCashdrawer.BackColor = System.Drawing.Color.BurlyWood;
			this.btCashdrawer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCashdrawer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
			this.btCashdrawer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btCashdrawer.Location = new System.Drawing.Point(823, 432);
			this.btCashdrawer.Name = "btCashdrawer";
			this.btCashdrawer.Size = new System.Drawing.Size(128, 86);
			this.btCashdrawer.TabIndex = 175;
			this.btCashdrawer.Text = "Ope&n Cashdrawer";
			this.btCashdrawer.UseVisualStyleBackColor = false;
			this.btCashdrawer.Click += new System.EventHandler(this.btCashdrawer_Click);
			// 
			// chShowCashDrawerHost
			// 
			this.chShowCashDrawerHost.Appearance = System.Windows.Forms.Appearance.Button;
			this.chShowCashDrawerHost.BackColor = System.Drawing.Color.Transparent;
			this.chShowCashDrawerHost.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.chShowCashDrawerHost.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chShowCashDrawerHost.Location = new System.Drawing.Point(895, 432);
			this.chShowCashDrawerHost.Name = "chShowCashDrawerHost";
			this.chShowCashDrawerHost.Size = new System.Drawing.Size(105, 86);
			this.chShowCashDrawerHost.TabIndex = 172;
			this.chShowCashDrawerHost.Text = "Show Cashier Machine";
			this.chShowCashDrawerHost.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chShowCashDrawerHost.UseVisualStyleBackColor = false;
			this.chShowCashDrawerHost.Visible = false;
			this.chShowCashDrawerHost.CheckedChanged += new System.EventHandler(this.chShowCashDrawerHost_CheckedChanged);
			// 
			// frmClosingReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.ControlBox = false;
			this.Controls.Add(this.btCashdrawer);
			this.Controls.Add(this.chShowCashDrawerHost);
			this.Controls.Add(this.btExport);
			this.Controls.Add(this.chShowUnPaid);
			this.Controls.Add(this.chShowVoid);
			this.Controls.Add(this.palOtherDay);
			this.Controls.Add(this.palToday);
			this.Controls.Add(this.btPeriod);
			this.Controls.Add(this.btToday);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.btPrint);
			this.Controls.Add(this.GroupBox1);
			this.Name = "frmClosingReport";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmClosingReport_Load);
			this.GroupBox1.ResumeLayout(false);
			this.palToday.ResumeLayout(false);
			this.palToday.PerformLayout();
			this.palOtherDay.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.Button btClose;
		internal System.Windows.Forms.Button btPrint;
		internal System.Windows.Forms.GroupBox GroupBox1;
		protected System.Windows.Forms.ListBox ListBox1;
		private System.Windows.Forms.TextBox txtCashDrawAmount;
		private System.Windows.Forms.Label label1;
		private NorraRo.PosControl.NumKey numKey1;
		internal System.Windows.Forms.Button btConfirm;
		protected System.Windows.Forms.Button btPeriod;
		protected System.Windows.Forms.Button btToday;
		private System.Windows.Forms.TextBox txtCashStartNextDay;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel palToday;
		private System.Windows.Forms.Panel palOtherDay;
		internal System.Windows.Forms.Button button1;
		private System.Windows.Forms.MonthCalendar obtime1;
		internal System.Windows.Forms.Label Label3;
		private System.Windows.Forms.MonthCalendar obtime2;
		internal System.Windows.Forms.Label label4;
		protected System.Windows.Forms.CheckBox chShowVoid;
		protected System.Windows.Forms.CheckBox chShowUnPaid;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtCashStartToDay;
		internal System.Windows.Forms.Button btExport;
		protected System.Windows.Forms.Button btCashdrawer;
		protected System.Windows.Forms.CheckBox chShowCashDrawerHost;
	}
}
