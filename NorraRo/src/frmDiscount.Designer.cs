using System;
using System.Drawing;
using System.Windows.Forms;
using NorraRo.PosControl;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmDiscount.
	/// </summary>
    public class frmDiscount : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.GroupBox TipBox;
		internal System.Windows.Forms.RadioButton rbPercent;
		internal System.Windows.Forms.RadioButton rbAmount;
		private NorraRo.PosControl.NumKey numKey1;
		internal System.Windows.Forms.Button btDeliFeeHide;
		internal System.Windows.Forms.Button btDeliFeeOk;
		internal System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Label lbTitle;
		private System.Windows.Forms.Button bn30pc;
		private System.Windows.Forms.Button bn20pc;
		private System.Windows.Forms.Button bn15pc;
		private System.Windows.Forms.Button bn10pc;
		private System.Windows.Forms.Button bn5pc;
		internal System.Windows.Forms.Button btNoDisc;
		protected System.Windows.Forms.CheckBox ChAddUp;
		private System.Windows.Forms.Button bn50pc;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            this.TipBox = new System.Windows.Forms.GroupBox();
            this.rbPercent = new System.Windows.Forms.RadioButton();
            this.rbAmount = new System.Windows.Forms.RadioButton();
            this.btDeliFeeHide = new System.Windows.Forms.Button();
            this.btDeliFeeOk = new System.Windows.Forms.Button();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.bn30pc = new System.Windows.Forms.Button();
            this.bn20pc = new System.Windows.Forms.Button();
            this.bn15pc = new System.Windows.Forms.Button();
            this.bn10pc = new System.Windows.Forms.Button();
            this.bn5pc = new System.Windows.Forms.Button();
            this.numKey1 = new NorraRo.PosControl.NumKey();
            this.btNoDisc = new System.Windows.Forms.Button();
            this.ChAddUp = new System.Windows.Forms.CheckBox();
            this.bn50pc = new System.Windows.Forms.Button();
            this.TipBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TipBox
            // 
            this.TipBox.Controls.Add(this.rbPercent);
            this.TipBox.Controls.Add(this.rbAmount);
            this.TipBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TipBox.Location = new System.Drawing.Point(28, 60);
            this.TipBox.Name = "TipBox";
            this.TipBox.Size = new System.Drawing.Size(328, 58);
            this.TipBox.TabIndex = 97;
            this.TipBox.TabStop = false;
            this.TipBox.Text = "Discount Type";
            // 
            // rbPercent
            // 
            this.rbPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.rbPercent.Location = new System.Drawing.Point(170, 21);
            this.rbPercent.Name = "rbPercent";
            this.rbPercent.Size = new System.Drawing.Size(149, 34);
            this.rbPercent.TabIndex = 1;
            this.rbPercent.Text = "By Percentage";
            this.rbPercent.CheckedChanged += new System.EventHandler(this.rbPercent_CheckedChanged);
            // 
            // rbAmount
            // 
            this.rbAmount.Checked = true;
            this.rbAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.rbAmount.Location = new System.Drawing.Point(22, 18);
            this.rbAmount.Name = "rbAmount";
            this.rbAmount.Size = new System.Drawing.Size(121, 34);
            this.rbAmount.TabIndex = 0;
            this.rbAmount.TabStop = true;
            this.rbAmount.Text = "By Amount";
            this.rbAmount.CheckedChanged += new System.EventHandler(this.rbAmount_CheckedChanged);
            // 
            // btDeliFeeHide
            // 
            this.btDeliFeeHide.BackColor = System.Drawing.SystemColors.Control;
            this.btDeliFeeHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btDeliFeeHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDeliFeeHide.Location = new System.Drawing.Point(488, 440);
            this.btDeliFeeHide.Name = "btDeliFeeHide";
            this.btDeliFeeHide.Size = new System.Drawing.Size(110, 56);
            this.btDeliFeeHide.TabIndex = 95;
            this.btDeliFeeHide.Text = "Cancel";
            this.btDeliFeeHide.UseVisualStyleBackColor = false;
            this.btDeliFeeHide.Click += new System.EventHandler(this.btDeliFeeHide_Click);
            // 
            // btDeliFeeOk
            // 
            this.btDeliFeeOk.BackColor = System.Drawing.SystemColors.Control;
            this.btDeliFeeOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btDeliFeeOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDeliFeeOk.Location = new System.Drawing.Point(321, 440);
            this.btDeliFeeOk.Name = "btDeliFeeOk";
            this.btDeliFeeOk.Size = new System.Drawing.Size(108, 56);
            this.btDeliFeeOk.TabIndex = 94;
            this.btDeliFeeOk.Text = "OK";
            this.btDeliFeeOk.UseVisualStyleBackColor = false;
            this.btDeliFeeOk.Click += new System.EventHandler(this.btDeliFeeOk_Click);
            // 
            // txtValue
            // 
            this.txtValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtValue.Location = new System.Drawing.Point(28, 149);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(249, 29);
            this.txtValue.TabIndex = 93;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(24, 22);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(46, 20);
            this.lbTitle.TabIndex = 92;
            this.lbTitle.Text = "Title";
            // 
            // bn30pc
            // 
            this.bn30pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn30pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn30pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn30pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn30pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn30pc.Location = new System.Drawing.Point(388, 80);
            this.bn30pc.Name = "bn30pc";
            this.bn30pc.Size = new System.Drawing.Size(211, 65);
            this.bn30pc.TabIndex = 102;
            this.bn30pc.Text = "30% OFF";
            this.bn30pc.UseVisualStyleBackColor = false;
            this.bn30pc.Click += new System.EventHandler(this.bn30pc_Click);
            // 
            // bn20pc
            // 
            this.bn20pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn20pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn20pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn20pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn20pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn20pc.Location = new System.Drawing.Point(388, 149);
            this.bn20pc.Name = "bn20pc";
            this.bn20pc.Size = new System.Drawing.Size(211, 65);
            this.bn20pc.TabIndex = 101;
            this.bn20pc.Text = "20% OFF";
            this.bn20pc.UseVisualStyleBackColor = false;
            this.bn20pc.Click += new System.EventHandler(this.bn20pc_Click);
            // 
            // bn15pc
            // 
            this.bn15pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn15pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn15pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn15pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn15pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn15pc.Location = new System.Drawing.Point(388, 218);
            this.bn15pc.Name = "bn15pc";
            this.bn15pc.Size = new System.Drawing.Size(211, 65);
            this.bn15pc.TabIndex = 100;
            this.bn15pc.Text = "15% OFF";
            this.bn15pc.UseVisualStyleBackColor = false;
            this.bn15pc.Click += new System.EventHandler(this.bn15pc_Click);
            // 
            // bn10pc
            // 
            this.bn10pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn10pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn10pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn10pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn10pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn10pc.Location = new System.Drawing.Point(388, 287);
            this.bn10pc.Name = "bn10pc";
            this.bn10pc.Size = new System.Drawing.Size(211, 65);
            this.bn10pc.TabIndex = 99;
            this.bn10pc.Text = "10% OFF";
            this.bn10pc.UseVisualStyleBackColor = false;
            this.bn10pc.Click += new System.EventHandler(this.bn10pc_Click);
            // 
            // bn5pc
            // 
            this.bn5pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn5pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn5pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn5pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn5pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn5pc.Location = new System.Drawing.Point(387, 356);
            this.bn5pc.Name = "bn5pc";
            this.bn5pc.Size = new System.Drawing.Size(211, 65);
            this.bn5pc.TabIndex = 98;
            this.bn5pc.Text = "5% OFF";
            this.bn5pc.UseVisualStyleBackColor = false;
            this.bn5pc.Click += new System.EventHandler(this.bn5pc_Click);
            // 
            // numKey1
            // 
            this.numKey1.Location = new System.Drawing.Point(22, 196);
            this.numKey1.Name = "numKey1";
            this.numKey1.Size = new System.Drawing.Size(265, 290);
            this.numKey1.TabIndex = 96;
            // 
            // btNoDisc
            // 
            this.btNoDisc.BackColor = System.Drawing.SystemColors.Control;
            this.btNoDisc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btNoDisc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btNoDisc.Location = new System.Drawing.Point(347, 440);
            this.btNoDisc.Name = "btNoDisc";
            this.btNoDisc.Size = new System.Drawing.Size(108, 56);
            this.btNoDisc.TabIndex = 103;
            this.btNoDisc.Text = "No Discount";
            this.btNoDisc.UseVisualStyleBackColor = false;
            this.btNoDisc.Visible = false;
            this.btNoDisc.Click += new System.EventHandler(this.btNoDisc_Click);
            // 
            // ChAddUp
            // 
            this.ChAddUp.Appearance = System.Windows.Forms.Appearance.Button;
            this.ChAddUp.BackColor = System.Drawing.Color.Transparent;
            this.ChAddUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.ChAddUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ChAddUp.Location = new System.Drawing.Point(283, 140);
            this.ChAddUp.Name = "ChAddUp";
            this.ChAddUp.Size = new System.Drawing.Size(91, 50);
            this.ChAddUp.TabIndex = 170;
            this.ChAddUp.Text = "More Discount";
            this.ChAddUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ChAddUp.UseVisualStyleBackColor = false;
            this.ChAddUp.CheckedChanged += new System.EventHandler(this.ChAddUp_CheckedChanged);
            // 
            // bn50pc
            // 
            this.bn50pc.BackColor = System.Drawing.Color.BurlyWood;
            this.bn50pc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn50pc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn50pc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn50pc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn50pc.Location = new System.Drawing.Point(388, 12);
            this.bn50pc.Name = "bn50pc";
            this.bn50pc.Size = new System.Drawing.Size(211, 65);
            this.bn50pc.TabIndex = 171;
            this.bn50pc.Text = "50% OFF";
            this.bn50pc.UseVisualStyleBackColor = false;
            this.bn50pc.Click += new System.EventHandler(this.bn50pc_Click);
            // 
            // frmDiscount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 507);
            this.ControlBox = false;
            this.Controls.Add(this.bn50pc);
            this.Controls.Add(this.ChAddUp);
            this.Controls.Add(this.btNoDisc);
            this.Controls.Add(this.bn30pc);
            this.Controls.Add(this.bn20pc);
            this.Controls.Add(this.bn15pc);
            this.Controls.Add(this.bn10pc);
            this.Controls.Add(this.bn5pc);
            this.Controls.Add(this.TipBox);
            this.Controls.Add(this.numKey1);
            this.Controls.Add(this.btDeliFeeHide);
            this.Controls.Add(this.btDeliFeeOk);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lbTitle);
            this.Name = "frmDiscount";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmDiscount_Load);
            this.TipBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public string value = "";
		public string showTitle = "Order Discount";
		public bool IsShowDot = true;
		public bool status = false;
		public bool ByAmount = true;
		public double totalAmount = 0;
		public bool IsAddUp = false; 
		public frmDiscount()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		// The older callers pass the total and read the result through these.
		public frmDiscount(double total) : this()
		{
			totalAmount = total;
		}

		public bool exitstatus => status;

		public bool isPercentage => !ByAmount;

		public bool MoreDiscount => IsAddUp;

		public double inputAmount => value.Trim() == "" ? 0 : Convert.ToDouble(value);

		public double getamount => isPercentage ? totalAmount * inputAmount / 100 : inputAmount;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (CNN.EnableDoubleBuffer) cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

		private void frmDiscount_Load(object sender, System.EventArgs e)
		{
			numKey1.InputControl = txtValue;
			txtValue.Text = value.Replace("-","");
			numKey1.IsShowDot = IsShowDot;
			lbTitle.Text = CNN.funcLang(showTitle)+","+CNN.funcLang("ToTal Amount")+":"+totalAmount.ToString();
			btDeliFeeHide.Text = CNN.funcLang("Cancel");
			btDeliFeeOk.Text = CNN.funcLang("OK");
			rbAmount.Text = CNN.funcLang("By Amount");
			rbPercent.Text = CNN.funcLang("By Percent");
			btNoDisc.Text = CNN.funcLang("No Discount");
			setDiscPercentButton();

			if (CNN.boolConfig("OnlyDiscountPercentButton"))
			{
				txtValue.Visible = false;
				numKey1.Enabled = false;
				TipBox.Enabled = false;
				btDeliFeeOk.Visible = false;
				btNoDisc.Visible = true;
			}
			ChAddUp.Visible = CNN.boolConfig("OrderDiscountAddUp");
			ChAddUp.Checked = IsAddUp;
			ChAddUp.BackColor = ChAddUp.Checked ? Color.White : Color.LightGray;

			if (totalAmount < 0.01)
			{
				rbPercent.Checked = true;
				rbAmount.Enabled = false;
				ChAddUp.Visible = false;
				ChAddUp.Checked = false;
			}
		}

		private void setDiscPercentButton()
		{
			string[] button = { "bn50pc", "bn30pc", "bn20pc", "bn15pc", "bn10pc", "bn5pc" };
			string[] txt;
			int i;
			if (CNN.config("DiscountPercentButtonTxt") != "")
			{
				txt = CNN.config("DiscountPercentButtonTxt").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				for (i = 0; i < button.Length; i++)
				{
					if (i < txt.Length)
					{
						Button bt = (Button)getControl(button[i])[0];
						bt.Text = txt[i]+"% OFF";
					}
				}
			}

			if (CNN.config("DiscountPercentButton") != "")
			{
				string[] availNum = CNN.config("DiscountPercentButton").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				for (i = 0; i < button.Length; i++)
				{
					Button bt = (Button)getControl(button[i])[0];
					bt.Visible = false;
					for (int k = 0; k < availNum.Length; k++)
					{
						if (bt.Text.Replace("% OFF", "") == availNum[k]) bt.Visible = true;
					}
				}
			}

		}

		private Control[] getControl(string controlname)
		{
			Control[] ctl = this.Controls.Find(controlname, true);
			return ctl;

		}




		private void btDeliFeeOk_Click(object sender, System.EventArgs e)
		{
			status = true;
			value = txtValue.Text.Trim();if (value.Length == 0) value = "0";
			Close();
		}

		private void btDeliFeeHide_Click(object sender, System.EventArgs e)
		{
			status = false;
			Close();
		}

		private void bn50pc_Click(object sender, System.EventArgs e)
		{
			rbPercent.Checked = true;
			txtValue.Text = bn50pc.Text.Replace("% OFF", "");
			ByAmount = false;
			btDeliFeeOk_Click(sender, e);
		}

		private void bn30pc_Click(object sender, System.EventArgs e)
		{
			rbPercent.Checked = true;
			txtValue.Text = bn30pc.Text.Replace("% OFF", "");
			ByAmount = false;
			btDeliFeeOk_Click(sender, e);
		}

		private void bn20pc_Click(object sender, System.EventArgs e)
		{
			rbPercent.Checked = true;
			txtValue.Text = bn20pc.Text.Replace("% OFF", "");
			ByAmount = false;
			btDeliFeeOk_Click(sender, e);
		}

		private void bn15pc_Click(object sender, System.EventArgs e)
		{
			rbPercent.Checked = true;
			txtValue.Text = bn15pc.Text.Replace("% OFF", "");
			ByAmount = false;
			btDeliFeeOk_Click(sender, e);
		}

		private void bn10pc_Click(object sender, System.EventArgs e)
		{
			rbPercent.Checked = true;
			txtValue.Text = bn10pc.Text.Replace("% OFF", "");
			ByAmount = false;
			btDeliFeeOk_Click(sender, e);
		}

		private void bn5pc_Click(object sender, System.EventArgs e)
		{
			rbPercent.Checked = true;
			txtValue.Text = bn5pc.Text.Replace("% OFF", "");
			ByAmount = false;
			btDeliFeeOk_Click(sender, e);
		}

		private void rbPercent_CheckedChanged(object sender, System.EventArgs e)
		{
			ByAmount = false;
		}

		private void rbAmount_CheckedChanged(object sender, System.EventArgs e)
		{
			ByAmount = true;
		}

		private void btNoDisc_Click(object sender, System.EventArgs e)
		{
			status = true;
			value = "0";
			Close();

		}

		private void ChAddUp_CheckedChanged(object sender, System.EventArgs e)
		{
			IsAddUp = ChAddUp.Checked;
			ChAddUp.BackColor = ChAddUp.Checked ? Color.White : Color.LightGray;

		}
	}
}
