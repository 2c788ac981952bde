/*
 * Numeric input dialog extending frmNumInputD with six extra buttons; InitializeComponent
 * repositions the inherited keypad, text box and OK, Clear and Cancel buttons from resources, then
 * builds the six buttons from resources too.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmItemDiscount.
	/// </summary>
	public class frmItemDiscount : NorraRo.frmNumInputD
	{
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Declared internal so other classes in this assembly can reach these buttons directly.
        /// </summary>
        internal System.Windows.Forms.Button btnDisc1;
        internal System.Windows.Forms.Button btnDisc2;
        internal System.Windows.Forms.Button btnDisc3;
        internal System.Windows.Forms.Button btnDisc4;
        internal System.Windows.Forms.Button btnDisc5;
        internal System.Windows.Forms.Button btnDisc6;

		public frmItemDiscount()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if (disposing)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmItemDiscount));
            this.btnDisc1 = new System.Windows.Forms.Button();
            this.btnDisc2 = new System.Windows.Forms.Button();
            this.btnDisc3 = new System.Windows.Forms.Button();
            this.btnDisc4 = new System.Windows.Forms.Button();
            this.btnDisc5 = new System.Windows.Forms.Button();
            this.btnDisc6 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn2
            // 
            this.btn2.Location = ((System.Drawing.Point)(resources.GetObject("btn2.Location")));
            this.btn2.Name = "btn2";
            // 
            // btn9
            // 
            this.btn9.Location = ((System.Drawing.Point)(resources.GetObject("btn9.Location")));
            this.btn9.Name = "btn9";
            // 
            // bnCancel
            // 
            this.bnCancel.Location = ((System.Drawing.Point)(resources.GetObject("bnCancel.Location")));
            this.bnCancel.Name = "bnCancel";
            // 
            // btn6
            // 
            this.btn6.Location = ((System.Drawing.Point)(resources.GetObject("btn6.Location")));
            this.btn6.Name = "btn6";
            // 
            // btn5
            // 
            this.btn5.Location = ((System.Drawing.Point)(resources.GetObject("btn5.Location")));
            this.btn5.Name = "btn5";
            // 
            // btn4
            // 
            this.btn4.Location = ((System.Drawing.Point)(resources.GetObject("btn4.Location")));
            this.btn4.Name = "btn4";
            // 
            // btn3
            // 
            this.btn3.Location = ((System.Drawing.Point)(resources.GetObject("btn3.Location")));
            this.btn3.Name = "btn3";
            // 
            // btnDot
            // 
            this.btnDot.Location = ((System.Drawing.Point)(resources.GetObject("btnDot.Location")));
            this.btnDot.Name = "btnDot";
            // 
            // txtpw
            // 
            this.txtpw.Location = ((System.Drawing.Point)(resources.GetObject("txtpw.Location")));
            this.txtpw.Name = "txtpw";
            // 
            // bnClear
            // 
            this.bnClear.Location = ((System.Drawing.Point)(resources.GetObject("bnClear.Location")));
            this.bnClear.Name = "bnClear";
            // 
            // btn7
            // 
            this.btn7.Location = ((System.Drawing.Point)(resources.GetObject("btn7.Location")));
            this.btn7.Name = "btn7";
            // 
            // btn8
            // 
            this.btn8.Location = ((System.Drawing.Point)(resources.GetObject("btn8.Location")));
            this.btn8.Name = "btn8";
            // 
            // bnOK
            // 
            this.bnOK.Location = ((System.Drawing.Point)(resources.GetObject("bnOK.Location")));
            this.bnOK.Name = "bnOK";
            // 
            // btn1
            // 
            this.btn1.Location = ((System.Drawing.Point)(resources.GetObject("btn1.Location")));
            this.btn1.Name = "btn1";
            // 
            // btn0
            // 
            this.btn0.Location = ((System.Drawing.Point)(resources.GetObject("btn0.Location")));
            this.btn0.Name = "btn0";
            // 
            // btnDisc1
            // 
            this.btnDisc1.AccessibleDescription = resources.GetString("btnDisc1.AccessibleDescription");
            this.btnDisc1.AccessibleName = resources.GetString("btnDisc1.AccessibleName");
            this.btnDisc1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDisc1.Anchor")));
            this.btnDisc1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDisc1.BackgroundImage")));
            this.btnDisc1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDisc1.Dock")));
            this.btnDisc1.Enabled = ((bool)(resources.GetObject("btnDisc1.Enabled")));
            this.btnDisc1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDisc1.FlatStyle")));
            this.btnDisc1.Font = ((System.Drawing.Font)(resources.GetObject("btnDisc1.Font")));
            this.btnDisc1.Image = ((System.Drawing.Image)(resources.GetObject("btnDisc1.Image")));
            this.btnDisc1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc1.ImageAlign")));
            this.btnDisc1.ImageIndex = ((int)(resources.GetObject("btnDisc1.ImageIndex")));
            this.btnDisc1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDisc1.ImeMode")));
            this.btnDisc1.Location = ((System.Drawing.Point)(resources.GetObject("btnDisc1.Location")));
            this.btnDisc1.Name = "btnDisc1";
            this.btnDisc1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDisc1.RightToLeft")));
            this.btnDisc1.Size = ((System.Drawing.Size)(resources.GetObject("btnDisc1.Size")));
            this.btnDisc1.TabIndex = ((int)(resources.GetObject("btnDisc1.TabIndex")));
            this.btnDisc1.Text = resources.GetString("btnDisc1.Text");
            this.btnDisc1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc1.TextAlign")));
            this.btnDisc1.Visible = ((bool)(resources.GetObject("btnDisc1.Visible")));
            this.btnDisc1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // btnDisc2
            // 
            this.btnDisc2.AccessibleDescription = resources.GetString("btnDisc2.AccessibleDescription");
            this.btnDisc2.AccessibleName = resources.GetString("btnDisc2.AccessibleName");
            this.btnDisc2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDisc2.Anchor")));
            this.btnDisc2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDisc2.BackgroundImage")));
            this.btnDisc2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDisc2.Dock")));
            this.btnDisc2.Enabled = ((bool)(resources.GetObject("btnDisc2.Enabled")));
            this.btnDisc2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDisc2.FlatStyle")));
            this.btnDisc2.Font = ((System.Drawing.Font)(resources.GetObject("btnDisc2.Font")));
            this.btnDisc2.Image = ((System.Drawing.Image)(resources.GetObject("btnDisc2.Image")));
            this.btnDisc2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc2.ImageAlign")));
            this.btnDisc2.ImageIndex = ((int)(resources.GetObject("btnDisc2.ImageIndex")));
            this.btnDisc2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDisc2.ImeMode")));
            this.btnDisc2.Location = ((System.Drawing.Point)(resources.GetObject("btnDisc2.Location")));
            this.btnDisc2.Name = "btnDisc2";
            this.btnDisc2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDisc2.RightToLeft")));
            this.btnDisc2.Size = ((System.Drawing.Size)(resources.GetObject("btnDisc2.Size")));
            this.btnDisc2.TabIndex = ((int)(resources.GetObject("btnDisc2.TabIndex")));
            this.btnDisc2.Text = resources.GetString("btnDisc2.Text");
            this.btnDisc2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc2.TextAlign")));
            this.btnDisc2.Visible = ((bool)(resources.GetObject("btnDisc2.Visible")));
            // 
            // btnDisc3
            // 
            this.btnDisc3.AccessibleDescription = resources.GetString("btnDisc3.AccessibleDescription");
            this.btnDisc3.AccessibleName = resources.GetString("btnDisc3.AccessibleName");
            this.btnDisc3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDisc3.Anchor")));
            this.btnDisc3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDisc3.BackgroundImage")));
            this.btnDisc3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDisc3.Dock")));
            this.btnDisc3.Enabled = ((bool)(resources.GetObject("btnDisc3.Enabled")));
            this.btnDisc3.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDisc3.FlatStyle")));
            this.btnDisc3.Font = ((System.Drawing.Font)(resources.GetObject("btnDisc3.Font")));
            this.btnDisc3.Image = ((System.Drawing.Image)(resources.GetObject("btnDisc3.Image")));
            this.btnDisc3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc3.ImageAlign")));
            this.btnDisc3.ImageIndex = ((int)(resources.GetObject("btnDisc3.ImageIndex")));
            this.btnDisc3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDisc3.ImeMode")));
            this.btnDisc3.Location = ((System.Drawing.Point)(resources.GetObject("btnDisc3.Location")));
            this.btnDisc3.Name = "btnDisc3";
            this.btnDisc3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDisc3.RightToLeft")));
            this.btnDisc3.Size = ((System.Drawing.Size)(resources.GetObject("btnDisc3.Size")));
            this.btnDisc3.TabIndex = ((int)(resources.GetObject("btnDisc3.TabIndex")));
            this.btnDisc3.Text = resources.GetString("btnDisc3.Text");
            this.btnDisc3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc3.TextAlign")));
            this.btnDisc3.Visible = ((bool)(resources.GetObject("btnDisc3.Visible")));
            // 
            // btnDisc4
            // 
            this.btnDisc4.AccessibleDescription = resources.GetString("btnDisc4.AccessibleDescription");
            this.btnDisc4.AccessibleName = resources.GetString("btnDisc4.AccessibleName");
            this.btnDisc4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDisc4.Anchor")));
            this.btnDisc4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDisc4.BackgroundImage")));
            this.btnDisc4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDisc4.Dock")));
            this.btnDisc4.Enabled = ((bool)(resources.GetObject("btnDisc4.Enabled")));
            this.btnDisc4.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDisc4.FlatStyle")));
            this.btnDisc4.Font = ((System.Drawing.Font)(resources.GetObject("btnDisc4.Font")));
            this.btnDisc4.Image = ((System.Drawing.Image)(resources.GetObject("btnDisc4.Image")));
            this.btnDisc4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc4.ImageAlign")));
            this.btnDisc4.ImageIndex = ((int)(resources.GetObject("btnDisc4.ImageIndex")));
            this.btnDisc4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDisc4.ImeMode")));
            this.btnDisc4.Location = ((System.Drawing.Point)(resources.GetObject("btnDisc4.Location")));
            this.btnDisc4.Name = "btnDisc4";
            this.btnDisc4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDisc4.RightToLeft")));
            this.btnDisc4.Size = ((System.Drawing.Size)(resources.GetObject("btnDisc4.Size")));
            this.btnDisc4.TabIndex = ((int)(resources.GetObject("btnDisc4.TabIndex")));
            this.btnDisc4.Text = resources.GetString("btnDisc4.Text");
            this.btnDisc4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc4.TextAlign")));
            this.btnDisc4.Visible = ((bool)(resources.GetObject("btnDisc4.Visible")));
            // 
            // btnDisc5
            // 
            this.btnDisc5.AccessibleDescription = resources.GetString("btnDisc5.AccessibleDescription");
            this.btnDisc5.AccessibleName = resources.GetString("btnDisc5.AccessibleName");
            this.btnDisc5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDisc5.Anchor")));
            this.btnDisc5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDisc5.BackgroundImage")));
            this.btnDisc5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDisc5.Dock")));
            this.btnDisc5.Enabled = ((bool)(resources.GetObject("btnDisc5.Enabled")));
            this.btnDisc5.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDisc5.FlatStyle")));
            this.btnDisc5.Font = ((System.Drawing.Font)(resources.GetObject("btnDisc5.Font")));
            this.btnDisc5.Image = ((System.Drawing.Image)(resources.GetObject("btnDisc5.Image")));
            this.btnDisc5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc5.ImageAlign")));
            this.btnDisc5.ImageIndex = ((int)(resources.GetObject("btnDisc5.ImageIndex")));
            this.btnDisc5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDisc5.ImeMode")));
            this.btnDisc5.Location = ((System.Drawing.Point)(resources.GetObject("btnDisc5.Location")));
            this.btnDisc5.Name = "btnDisc5";
            this.btnDisc5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDisc5.RightToLeft")));
            this.btnDisc5.Size = ((System.Drawing.Size)(resources.GetObject("btnDisc5.Size")));
            this.btnDisc5.TabIndex = ((int)(resources.GetObject("btnDisc5.TabIndex")));
            this.btnDisc5.Text = resources.GetString("btnDisc5.Text");
            this.btnDisc5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc5.TextAlign")));
            this.btnDisc5.Visible = ((bool)(resources.GetObject("btnDisc5.Visible")));
            // 
            // btnDisc6
            // 
            this.btnDisc6.AccessibleDescription = resources.GetString("btnDisc6.AccessibleDescription");
            this.btnDisc6.AccessibleName = resources.GetString("btnDisc6.AccessibleName");
            this.btnDisc6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDisc6.Anchor")));
            this.btnDisc6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDisc6.BackgroundImage")));
            this.btnDisc6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDisc6.Dock")));
            this.btnDisc6.Enabled = ((bool)(resources.GetObject("btnDisc6.Enabled")));
            this.btnDisc6.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDisc6.FlatStyle")));
            this.btnDisc6.Font = ((System.Drawing.Font)(resources.GetObject("btnDisc6.Font")));
            this.btnDisc6.Image = ((System.Drawing.Image)(resources.GetObject("btnDisc6.Image")));
            this.btnDisc6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc6.ImageAlign")));
            this.btnDisc6.ImageIndex = ((int)(resources.GetObject("btnDisc6.ImageIndex")));
            this.btnDisc6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDisc6.ImeMode")));
            this.btnDisc6.Location = ((System.Drawing.Point)(resources.GetObject("btnDisc6.Location")));
            this.btnDisc6.Name = "btnDisc6";
            this.btnDisc6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDisc6.RightToLeft")));
            this.btnDisc6.Size = ((System.Drawing.Size)(resources.GetObject("btnDisc6.Size")));
            this.btnDisc6.TabIndex = ((int)(resources.GetObject("btnDisc6.TabIndex")));
            this.btnDisc6.Text = resources.GetString("btnDisc6.Text");
            this.btnDisc6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDisc6.TextAlign")));
            this.btnDisc6.Visible = ((bool)(resources.GetObject("btnDisc6.Visible")));
            // 
            // frmItemDiscount
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.btnDisc6);
            this.Controls.Add(this.btnDisc5);
            this.Controls.Add(this.btnDisc4);
            this.Controls.Add(this.btnDisc3);
            this.Controls.Add(this.btnDisc2);
            this.Controls.Add(this.btnDisc1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "frmItemDiscount";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Controls.SetChildIndex(this.btnDisc1, 0);
            this.Controls.SetChildIndex(this.txtpw, 0);
            this.Controls.SetChildIndex(this.btn7, 0);
            this.Controls.SetChildIndex(this.btn8, 0);
            this.Controls.SetChildIndex(this.btn9, 0);
            this.Controls.SetChildIndex(this.btn4, 0);
            this.Controls.SetChildIndex(this.btn5, 0);
            this.Controls.SetChildIndex(this.btn6, 0);
            this.Controls.SetChildIndex(this.btn1, 0);
            this.Controls.SetChildIndex(this.btn2, 0);
            this.Controls.SetChildIndex(this.btn3, 0);
            this.Controls.SetChildIndex(this.btn0, 0);
            this.Controls.SetChildIndex(this.btnDot, 0);
            this.Controls.SetChildIndex(this.bnOK, 0);
            this.Controls.SetChildIndex(this.bnClear, 0);
            this.Controls.SetChildIndex(this.bnCancel, 0);
            this.Controls.SetChildIndex(this.btnDisc2, 0);
            this.Controls.SetChildIndex(this.btnDisc3, 0);
            this.Controls.SetChildIndex(this.btnDisc4, 0);
            this.Controls.SetChildIndex(this.btnDisc5, 0);
            this.Controls.SetChildIndex(this.btnDisc6, 0);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Only btnDisc1 is attached to this handler; the other five buttons get no Click handler
        /// here.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e) {
          
        }
	}
}
