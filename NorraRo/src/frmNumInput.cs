/*
 * Modal number-entry dialog with an on-screen keypad. The caller sets the public fields (value,
 * showTitle, showTitle2, IsShowDot, showDeleAll, isiSale, ShowPerButt) before showing it, because
 * the Load handler copies them onto the controls. Each closing button sets status and value;
 * afterwards the caller reads status, value and value2, where status false means Cancel. When
 * isiSale is set, a timer fills the first box from a scale.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorraRo
{
	public class frmNumInput : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label lbTitle;
        private PosControl.NumKey numKey1;
		internal System.Windows.Forms.Button btDeliFeeHide;
		internal System.Windows.Forms.Button btDeliFeeOk;
		internal System.Windows.Forms.TextBox txtValue;
        internal System.Windows.Forms.Button btDelAll;
        internal System.Windows.Forms.TextBox txtValue2;
        private System.Windows.Forms.Label lbTitle2;
        private System.Windows.Forms.Timer tmeiSale;
        internal System.Windows.Forms.Button btPer21;
        internal System.Windows.Forms.Button btPer31;
        internal System.Windows.Forms.Button btPer41;
        public string value = "";
        public string showTitle = "";
        public bool IsShowDot=true;
        public bool status = false;
        public bool showDeleAll = false;
        public string value2 = "";
        public string showTitle2 = "";
        public bool isiSale = false;
        public bool ShowPerButt = false;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Adds WS_EX_COMPOSITED when CNN.EnableDoubleBuffer is on, so Windows paints the form and
        /// its child controls double-buffered to reduce flicker.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (CNN.EnableDoubleBuffer) cp.ExStyle |= 33554432; // WS_EX_COMPOSITED
                return cp;
            }
        }

		public frmNumInput()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
        
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.lbTitle = new System.Windows.Forms.Label();
            this.btDeliFeeHide = new System.Windows.Forms.Button();
            this.btDeliFeeOk = new System.Windows.Forms.Button();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btDelAll = new System.Windows.Forms.Button();
            this.txtValue2 = new System.Windows.Forms.TextBox();
            this.lbTitle2 = new System.Windows.Forms.Label();
            this.tmeiSale = new System.Windows.Forms.Timer(this.components);
            this.numKey1 = new NorraRo.PosControl.NumKey();
            this.btPer21 = new System.Windows.Forms.Button();
            this.btPer31 = new System.Windows.Forms.Button();
            this.btPer41 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(29, 28);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(46, 20);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Title";
            // 
            // btDeliFeeHide
            // 
            this.btDeliFeeHide.BackColor = System.Drawing.SystemColors.Control;
            this.btDeliFeeHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btDeliFeeHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDeliFeeHide.Location = new System.Drawing.Point(305, 373);
            this.btDeliFeeHide.Name = "btDeliFeeHide";
            this.btDeliFeeHide.Size = new System.Drawing.Size(89, 56);
            this.btDeliFeeHide.TabIndex = 84;
            this.btDeliFeeHide.Text = "Cancel";
            this.btDeliFeeHide.UseVisualStyleBackColor = false;
            this.btDeliFeeHide.Click += new System.EventHandler(this.btDeliFeeHide_Click);
            // 
            // btDeliFeeOk
            // 
            this.btDeliFeeOk.BackColor = System.Drawing.SystemColors.Control;
            this.btDeliFeeOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btDeliFeeOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDeliFeeOk.Location = new System.Drawing.Point(305, 300);
            this.btDeliFeeOk.Name = "btDeliFeeOk";
            this.btDeliFeeOk.Size = new System.Drawing.Size(89, 56);
            this.btDeliFeeOk.TabIndex = 83;
            this.btDeliFeeOk.Text = "OK";
            this.btDeliFeeOk.UseVisualStyleBackColor = false;
            this.btDeliFeeOk.Click += new System.EventHandler(this.btDeliFeeOk_Click);
            // 
            // txtValue
            // 
            this.txtValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtValue.Location = new System.Drawing.Point(33, 64);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(249, 29);
            this.txtValue.TabIndex = 82;
            this.txtValue.Enter += new System.EventHandler(this.txtValue_Enter);
            // 
            // btDelAll
            // 
            this.btDelAll.BackColor = System.Drawing.SystemColors.Control;
            this.btDelAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btDelAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDelAll.Location = new System.Drawing.Point(305, 45);
            this.btDelAll.Name = "btDelAll";
            this.btDelAll.Size = new System.Drawing.Size(89, 56);
            this.btDelAll.TabIndex = 86;
            this.btDelAll.Text = "Delete All";
            this.btDelAll.UseVisualStyleBackColor = false;
            this.btDelAll.Visible = false;
            this.btDelAll.Click += new System.EventHandler(this.btDelAll_Click);
            // 
            // txtValue2
            // 
            this.txtValue2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txtValue2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValue2.Location = new System.Drawing.Point(291, 64);
            this.txtValue2.Name = "txtValue2";
            this.txtValue2.Size = new System.Drawing.Size(103, 29);
            this.txtValue2.TabIndex = 87;
            this.txtValue2.Visible = false;
            this.txtValue2.Enter += new System.EventHandler(this.txtValue2_Enter);
            // 
            // lbTitle2
            // 
            this.lbTitle2.AutoSize = true;
            this.lbTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.lbTitle2.Location = new System.Drawing.Point(287, 28);
            this.lbTitle2.Name = "lbTitle2";
            this.lbTitle2.Size = new System.Drawing.Size(56, 20);
            this.lbTitle2.TabIndex = 88;
            this.lbTitle2.Text = "Title2";
            this.lbTitle2.Visible = false;
            // 
            // tmeiSale
            // 
            this.tmeiSale.Interval = 800;
            this.tmeiSale.Tick += new System.EventHandler(this.tmeiSale_Tick);
            // 
            // numKey1
            // 
            this.numKey1.Location = new System.Drawing.Point(27, 134);
            this.numKey1.Name = "numKey1";
            this.numKey1.Size = new System.Drawing.Size(265, 290);
            this.numKey1.TabIndex = 85;
            // 
            // btPer21
            // 
            this.btPer21.BackColor = System.Drawing.Color.BurlyWood;
            this.btPer21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btPer21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btPer21.Location = new System.Drawing.Point(305, 118);
            this.btPer21.Name = "btPer21";
            this.btPer21.Size = new System.Drawing.Size(89, 41);
            this.btPer21.TabIndex = 89;
            this.btPer21.Text = "1/2";
            this.btPer21.UseVisualStyleBackColor = false;
            this.btPer21.Visible = false;
            this.btPer21.Click += new System.EventHandler(this.btPer21_Click);
            // 
            // btPer31
            // 
            this.btPer31.BackColor = System.Drawing.Color.BurlyWood;
            this.btPer31.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btPer31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btPer31.Location = new System.Drawing.Point(305, 177);
            this.btPer31.Name = "btPer31";
            this.btPer31.Size = new System.Drawing.Size(89, 41);
            this.btPer31.TabIndex = 90;
            this.btPer31.Text = "1/3";
            this.btPer31.UseVisualStyleBackColor = false;
            this.btPer31.Visible = false;
            this.btPer31.Click += new System.EventHandler(this.btPer31_Click);
            // 
            // btPer41
            // 
            this.btPer41.BackColor = System.Drawing.Color.BurlyWood;
            this.btPer41.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.btPer41.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btPer41.Location = new System.Drawing.Point(305, 233);
            this.btPer41.Name = "btPer41";
            this.btPer41.Size = new System.Drawing.Size(89, 41);
            this.btPer41.TabIndex = 91;
            this.btPer41.Text = "1/4";
            this.btPer41.UseVisualStyleBackColor = false;
            this.btPer41.Visible = false;
            this.btPer41.Click += new System.EventHandler(this.btPer41_Click);
            // 
            // frmNumInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 448);
            this.ControlBox = false;
            this.Controls.Add(this.btPer41);
            this.Controls.Add(this.btPer31);
            this.Controls.Add(this.btPer21);
            this.Controls.Add(this.lbTitle2);
            this.Controls.Add(this.txtValue2);
            this.Controls.Add(this.btDelAll);
            this.Controls.Add(this.numKey1);
            this.Controls.Add(this.btDeliFeeHide);
            this.Controls.Add(this.btDeliFeeOk);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmNumInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmNumInput_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void frmNumInput_Load(object sender, System.EventArgs e)
		{
            //设置可控件INPUT控件
            numKey1.InputControl = this.txtValue;
            
            //显示值
            this.txtValue.Text=this.value;
            
            //是否显小数点
            this.numKey1.IsShowDot = IsShowDot;
            //显示ALL
            this.btDelAll.Visible = this.showDeleAll;


            // Apostrophes in titles become ’ before the text is passed to CNN.funcLang; button
            // captions are looked up through funcLang as well.
            this.lbTitle.Text = CNN.funcLang(this.showTitle.Replace("'", "’"));
            this.btDeliFeeHide.Text =  CNN.funcLang("Cancel");
            this.btDeliFeeOk.Text = CNN.funcLang("OK");
            this.btDelAll.Text = CNN.funcLang("Delete All");


            //此时是否为输入两个值
            if (this.showTitle2 != "")
            {
                this.txtValue2.Visible = true;
                this.lbTitle2.Visible = true;
                this.lbTitle2.Text = CNN.funcLang(this.showTitle2.Replace("'", "’"));
                // Pulls the second label left when its text would run past the form's right edge.
                if (lbTitle2.Left + lbTitle2.Width > this.Width) lbTitle2.Left = this.Width - lbTitle2.Width;
            }

            if (this.isiSale) tmeiSale.Enabled = true;

            // The 1/2, 1/3 and 1/4 buttons stay hidden unless ShowPerButt is set.
            if (this.ShowPerButt)
            {
                btPer21.Visible = true;
                btPer31.Visible = true;
                btPer41.Visible = true;
            }

		}

		private void  btDeliFeeOk_Click(object sender, System.EventArgs e)
		{
            status = true;

            // Blank input becomes "0", and full-width digits and the ideographic full stop are
            // turned into ASCII; e.g. "１２。５" becomes "12.5".
            value = this.txtValue.Text.Trim();

            //如果为空的时候读保存为0
            value = value.Length == 0 ? "0" : value;

            value = value.Replace("０", "0").Replace("１", "1").Replace("２", "2").Replace("３", "3").Replace("４", "4").Replace("５", "5").Replace("６", "6")
                  .Replace("７", "7").Replace("８", "8").Replace("９", "9").Replace("。", ".");

            //如果不是数字将会显示错误
            try
            {
                // Parsing only validates under the current culture; value keeps the cleaned text,
                // value2 is captured only on success, and on failure an error box shows while the
                // dialog stays open.
                double.Parse(this.value);
                //直接退出
                value2 = this.txtValue2.Text.Trim();
                this.Close();
            }
            catch
            {
                frmShowMess myForm = new frmShowMess("Error Input Number.", 5);
                myForm.ShowDialog();
                myForm.Dispose();
            }
            
		}

        

		private void btDeliFeeHide_Click(object sender, System.EventArgs e)
		{
            // Cancel reports status false and leaves value as the caller set it.
            tmeiSale.Enabled = false;
			this.status = false;
			this.Close();
		}

        private void btDelAll_Click(object sender, System.EventArgs e)
        {
            // Delete All closes with status true and value "0".
            tmeiSale.Enabled = false;
            this.status = true;
            value = "0";
            this.Close();
        }

        private void txtValue_Enter(object sender, System.EventArgs e)
        {
            // The keypad types into whichever box last received focus.
            numKey1.InputControl = this.txtValue;
        }

        private void txtValue2_Enter(object sender, System.EventArgs e)
        {
            numKey1.InputControl = this.txtValue2;
        }

        private void tmeiSale_Tick(object sender, System.EventArgs e)
        {
            // Every 800 ms, when a scale is enabled on a positive COM port, reads the weight with
            // CNN.GetScaleWeight(50) and overwrites txtValue only with a positive reading.
            if (CNN.boolConfig("isScale") && CNN.intConfig("ScaleComPort") > 0)
            {
                CNN.GetScaleWeight(50);
                if (CNN.DScaleWeight > 0) txtValue.Text = CNN.DScaleWeight.ToString();
            }
        }

        private void btPer21_Click(object sender, System.EventArgs e)
        {
            // The fraction buttons close with status true and a fixed value of 0.5, 0.33 or 0.25
            // without reading the text box.
            tmeiSale.Enabled = false;
            this.status = true;
            value = "0.5";
            this.Close();
        }

        private void btPer31_Click(object sender, System.EventArgs e)
        {
            tmeiSale.Enabled = false;
            this.status = true;
            value = "0.33";
            this.Close();
        }

        private void btPer41_Click(object sender, System.EventArgs e)
        {
            tmeiSale.Enabled = false;
            this.status = true;
            value = "0.25";
            this.Close();
        }
}
}
