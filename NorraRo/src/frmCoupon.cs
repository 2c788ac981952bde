/*
 * A numeric keypad dialog builds a coupon code in a text box and looks it up when OK is pressed.
 * The digit buttons share one click handler that appends the button's own caption. C clears the
 * text and the arrow button removes its last character. OK builds a Coupon from the text. If that
 * coupon exists, the form sets isValid and closes; otherwise it shows a message, clears the input
 * and stays open for another try. Callers read isValid and currentCoupon after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
	public class frmCoupon : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays false unless OK found an existing coupon, so a Cancel or a window close leaves it
		/// false.
		/// </summary>
		public bool isValid = false;
        public Coupon currentCoupon;
        public ClCoupon currentClCoupon;
        private System.Windows.Forms.Button bnCancel;
        private System.Windows.Forms.Button bn9;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Button bn6;
        private System.Windows.Forms.Button bnC;
        private System.Windows.Forms.Button bn0;
        private System.Windows.Forms.Button bn3;
        private System.Windows.Forms.Button bn2;
        private System.Windows.Forms.Button bn1;
        private System.Windows.Forms.Button bn5;
        private System.Windows.Forms.Button bn4;
        private System.Windows.Forms.Button bn8;
        private System.Windows.Forms.Button bn7;
        private System.Windows.Forms.Button bnback;
        private System.Windows.Forms.Button bnOK;
        private System.Windows.Forms.Label label1;

		private System.ComponentModel.Container components = null;

        public frmCoupon()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
        private void BtnNumber_Click(object sender, System.EventArgs e)
        {
            // Each digit button's Text must be a single digit, or Int32.Parse throws; for example,
            // "7" parses to 7 and is appended back as "7".
            Button aButton = (Button)sender;
            addinput( Int32.Parse(aButton.Text) );
        }

        private void bnC_Click(object sender, System.EventArgs e)
        {
            txtInput.Clear();
        }

        private void addinput(string num)
        {
            txtInput.Text = txtInput.Text + num;
        }

        private void addinput(int num)
        {
            txtInput.Text = txtInput.Text + num.ToString();
        }

        private void bnback_Click(object sender, System.EventArgs e)
        {
            int aL = txtInput.Text.Length;
            // The guard skips empty text, where Remove(-1, 1) would throw.
            if (aL > 0)
            {
                txtInput.Text = txtInput.Text.Remove(aL-1, 1);
            }
        }

        private void bnCancel_Click(object sender, System.EventArgs e)
        {
            isValid = false;
            this.Close();
        }

        private void bnOK_Click(object sender, System.EventArgs e)
        {
            // With nothing entered, OK does nothing and the form stays open without a lookup.
            if (txtInput.Text == string.Empty)
            {
                isValid = false;
                return;
            }
            currentCoupon = new Coupon(txtInput.Text);
            if (currentCoupon.isExist)
            {
                isValid = true;
                this.Close();
                return;
            }
            // ShowDialog blocks until the message closes, and the form is then disposed before the
            // input is cleared for a retry.
            frmShowMess aFrmShowMess = new frmShowMess(currentCoupon.MESSAGE_NO_EXISTED, 5);
            aFrmShowMess.ShowDialog();
            aFrmShowMess.Dispose();
            txtInput.Clear();
            isValid = false;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.bnCancel = new System.Windows.Forms.Button();
            this.bn9 = new System.Windows.Forms.Button();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.bn6 = new System.Windows.Forms.Button();
            this.bnC = new System.Windows.Forms.Button();
            this.bn0 = new System.Windows.Forms.Button();
            this.bn3 = new System.Windows.Forms.Button();
            this.bn2 = new System.Windows.Forms.Button();
            this.bn1 = new System.Windows.Forms.Button();
            this.bn5 = new System.Windows.Forms.Button();
            this.bn4 = new System.Windows.Forms.Button();
            this.bn8 = new System.Windows.Forms.Button();
            this.bn7 = new System.Windows.Forms.Button();
            this.bnback = new System.Windows.Forms.Button();
            this.bnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bnCancel
            // 
            this.bnCancel.BackColor = System.Drawing.Color.BurlyWood;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnCancel.Location = new System.Drawing.Point(320, 186);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(130, 63);
            this.bnCancel.TabIndex = 53;
            this.bnCancel.Text = "&Cancel";
            this.bnCancel.UseVisualStyleBackColor = false;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // bn9
            // 
            this.bn9.BackColor = System.Drawing.Color.BurlyWood;
            this.bn9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn9.Location = new System.Drawing.Point(217, 66);
            this.bn9.Name = "bn9";
            this.bn9.Size = new System.Drawing.Size(88, 66);
            this.bn9.TabIndex = 26;
            this.bn9.Tag = "";
            this.bn9.Text = "9";
            this.bn9.UseVisualStyleBackColor = false;
            this.bn9.Click += new System.EventHandler(this.BtnNumber_Click);
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("Arial", 15.75F);
            this.txtInput.Location = new System.Drawing.Point(89, 18);
            this.txtInput.Name = "txtInput";
            this.txtInput.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtInput.Size = new System.Drawing.Size(217, 32);
            this.txtInput.TabIndex = 38;
            // 
            // bn6
            // 
            this.bn6.BackColor = System.Drawing.Color.BurlyWood;
            this.bn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn6.Location = new System.Drawing.Point(217, 132);
            this.bn6.Name = "bn6";
            this.bn6.Size = new System.Drawing.Size(88, 66);
            this.bn6.TabIndex = 29;
            this.bn6.Text = "6";
            this.bn6.UseVisualStyleBackColor = false;
            this.bn6.Click += new System.EventHandler(this.BtnNumber_Click);
            // 
            // bnC
            // 
            this.bnC.BackColor = System.Drawing.Color.BurlyWood;
            this.bnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnC.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnC.Location = new System.Drawing.Point(129, 265);
            this.bnC.Name = "bnC";
            this.bnC.Size = new System.Drawing.Size(88, 66);
            this.bnC.TabIndex = 35;
            this.bnC.Text = "C";
            this.bnC.UseVisualStyleBackColor = false;
            this.bnC.Click += new System.EventHandler(this.bnC_Click);
            // 
            // bn0
            // 
            this.bn0.BackColor = System.Drawing.Color.BurlyWood;
            this.bn0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn0.Location = new System.Drawing.Point(41, 265);
            this.bn0.Name = "bn0";
            this.bn0.Size = new System.Drawing.Size(88, 66);
            this.bn0.TabIndex = 33;
            this.bn0.Text = "0";
            this.bn0.UseVisualStyleBackColor = false;
            this.bn0.Click += new System.EventHandler(this.BtnNumber_Click);
            // 
            // bn3
            // 
            this.bn3.BackColor = System.Drawing.Color.BurlyWood;
            this.bn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn3.Location = new System.Drawing.Point(217, 198);
            this.bn3.Name = "bn3";
            this.bn3.Size = new System.Drawing.Size(88, 66);
            this.bn3.TabIndex = 32;
            this.bn3.Text = "3";
            this.bn3.UseVisualStyleBackColor = false;
            this.bn3.Click += new System.EventHandler(this.BtnNumber_Click);
            // 
            // bn2
            // 
            this.bn2.BackColor = System.Drawing.Color.BurlyWood;
            this.bn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn2.Location = new System.Drawing.Point(129, 198);
            this.bn2.Name = "bn2";
            this.bn2.Size = new System.Drawing.Size(88, 66);
            this.bn2.TabIndex = 31;
            this.bn2.Text = "2";
            this.bn2.UseVisualStyleBackColor = false;
            this.bn2.Click += new System.EventHandler(this.BtnNumber_Click);
            // 
            // bn1
            // 
            this.bn1.BackColor = System.Drawing.Color.BurlyWood;
            this.bn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn1.Location = new System.Drawing.Point(41, 198);
            this.bn1.Name = "bn1";
            this.bn1.Size = new System.Drawing.Size(88, 66);
            this.bn1.TabIndex = 30;
            this.bn1.Text = "1";
            this.bn1.UseVisualStyleBackColor = false;
            this.bn1.Click += new System.EventHandler(this.BtnNumber_Click);
            // 
            // bn5
            // 
            this.bn5.BackColor = System.Drawing.Color.BurlyWood;
            this.bn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn5.Location = new System.Drawing.Point(129, 132);
            this.bn5.Name = "bn5";
            this.bn5.Size = new System.Drawing.Size(88, 66);
            this.bn5.TabIndex = 28;
            this.bn5.Text = "5";
            this.bn5.UseVisualStyleBackColor = false;
            this.bn5.Click += new System.EventHandler(this.BtnNumber_Click);
            // 
            // bn4
            // 
            this.bn4.BackColor = System.Drawing.Color.BurlyWood;
            this.bn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn4.Location = new System.Drawing.Point(41, 132);
            this.bn4.Name = "bn4";
            this.bn4.Size = new System.Drawing.Size(88, 66);
            this.bn4.TabIndex = 27;
            this.bn4.Text = "4";
            this.bn4.UseVisualStyleBackColor = false;
            this.bn4.Click += new System.EventHandler(this.BtnNumber_Click);
            // 
            // bn8
            // 
            this.bn8.BackColor = System.Drawing.Color.BurlyWood;
            this.bn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn8.Location = new System.Drawing.Point(129, 66);
            this.bn8.Name = "bn8";
            this.bn8.Size = new System.Drawing.Size(88, 66);
            this.bn8.TabIndex = 25;
            this.bn8.Tag = "";
            this.bn8.Text = "8";
            this.bn8.UseVisualStyleBackColor = false;
            this.bn8.Click += new System.EventHandler(this.BtnNumber_Click);
            // 
            // bn7
            // 
            this.bn7.BackColor = System.Drawing.Color.BurlyWood;
            this.bn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bn7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn7.Location = new System.Drawing.Point(41, 66);
            this.bn7.Name = "bn7";
            this.bn7.Size = new System.Drawing.Size(88, 66);
            this.bn7.TabIndex = 24;
            this.bn7.Tag = "";
            this.bn7.Text = "7";
            this.bn7.UseVisualStyleBackColor = false;
            this.bn7.Click += new System.EventHandler(this.BtnNumber_Click);
            // 
            // bnback
            // 
            this.bnback.BackColor = System.Drawing.Color.BurlyWood;
            this.bnback.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnback.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnback.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnback.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnback.Location = new System.Drawing.Point(217, 265);
            this.bnback.Name = "bnback";
            this.bnback.Size = new System.Drawing.Size(88, 66);
            this.bnback.TabIndex = 37;
            this.bnback.Text = "<-";
            this.bnback.UseVisualStyleBackColor = false;
            this.bnback.Click += new System.EventHandler(this.bnback_Click);
            // 
            // bnOK
            // 
            this.bnOK.BackColor = System.Drawing.Color.BurlyWood;
            this.bnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnOK.Location = new System.Drawing.Point(320, 66);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(130, 63);
            this.bnOK.TabIndex = 36;
            this.bnOK.Text = "O&K";
            this.bnOK.UseVisualStyleBackColor = false;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 23);
            this.label1.TabIndex = 54;
            this.label1.Text = "Input Coupon";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmCoupon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 356);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnC);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bn0);
            this.Controls.Add(this.bn3);
            this.Controls.Add(this.bn2);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bn1);
            this.Controls.Add(this.bnback);
            this.Controls.Add(this.bn5);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.bn4);
            this.Controls.Add(this.bn9);
            this.Controls.Add(this.bn8);
            this.Controls.Add(this.bn6);
            this.Controls.Add(this.bn7);
            this.Name = "frmCoupon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Input Coupon";
            this.ResumeLayout(false);
            this.PerformLayout();
		}	
		#endregion
	}

}
