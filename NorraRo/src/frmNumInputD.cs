/*
 * Fixed-size keypad dialog that builds a two-decimal amount the way a cash register does: each
 * digit shifts the shown value one place left and adds the digit as the new hundredths. Digits
 * typed into the text box are sent to the same button handlers. OK or Enter closes through the
 * Closing handler, which copies the text into value and keeps the dialog open if check rejects it.
 * Cancel or Escape sets status to false and closes without validation. Callers read status and
 * value after the dialog has closed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorraRo
{
	public class frmNumInputD : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
        protected System.Windows.Forms.Button btn0;
        protected System.Windows.Forms.Button btn3;
        protected System.Windows.Forms.Button btn2;
        protected System.Windows.Forms.Button btn1;
        protected System.Windows.Forms.Button btn6;
        protected System.Windows.Forms.Button btn5;
        protected System.Windows.Forms.Button btn4;
        protected System.Windows.Forms.Button btn9;
        protected System.Windows.Forms.Button btn8;
        protected System.Windows.Forms.Button btn7;
        protected System.Windows.Forms.TextBox txtpw;
        protected System.Windows.Forms.Button btnDot;
        protected System.Windows.Forms.Button bnOK;
        protected System.Windows.Forms.Button bnClear;
        protected System.Windows.Forms.Button bnCancel;
		/// <summary>
		/// Stays true unless Cancel is pressed; when it is false, the Closing handler skips copying
		/// and validation.
		/// </summary>
		private bool exitstatus=true;
		private string _value;
		/// <summary>
		/// Scratch value shared by the digit handlers and overwritten by each TryParse.
		/// </summary>
		private double tmpamount=0;

        public frmNumInputD()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNumInputD));
            this.btnDot = new System.Windows.Forms.Button();
            this.btn0 = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btn1 = new System.Windows.Forms.Button();
            this.btn6 = new System.Windows.Forms.Button();
            this.btn5 = new System.Windows.Forms.Button();
            this.btn4 = new System.Windows.Forms.Button();
            this.btn9 = new System.Windows.Forms.Button();
            this.btn8 = new System.Windows.Forms.Button();
            this.btn7 = new System.Windows.Forms.Button();
            this.txtpw = new System.Windows.Forms.TextBox();
            this.bnOK = new System.Windows.Forms.Button();
            this.bnClear = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDot
            // 
            resources.ApplyResources(this.btnDot, "btnDot");
            this.btnDot.Name = "btnDot";
            this.btnDot.Click += new System.EventHandler(this.btnDot_Click);
            // 
            // btn0
            // 
            resources.ApplyResources(this.btn0, "btn0");
            this.btn0.Name = "btn0";
            this.btn0.Click += new System.EventHandler(this.btn0_Click);
            // 
            // btn3
            // 
            resources.ApplyResources(this.btn3, "btn3");
            this.btn3.Name = "btn3";
            this.btn3.Click += new System.EventHandler(this.btn3_Click);
            // 
            // btn2
            // 
            resources.ApplyResources(this.btn2, "btn2");
            this.btn2.Name = "btn2";
            this.btn2.Click += new System.EventHandler(this.btn2_Click);
            // 
            // btn1
            // 
            resources.ApplyResources(this.btn1, "btn1");
            this.btn1.Name = "btn1";
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn6
            // 
            resources.ApplyResources(this.btn6, "btn6");
            this.btn6.Name = "btn6";
            this.btn6.Click += new System.EventHandler(this.btn6_Click);
            // 
            // btn5
            // 
            resources.ApplyResources(this.btn5, "btn5");
            this.btn5.Name = "btn5";
            this.btn5.Click += new System.EventHandler(this.btn5_Click);
            // 
            // btn4
            // 
            resources.ApplyResources(this.btn4, "btn4");
            this.btn4.Name = "btn4";
            this.btn4.Click += new System.EventHandler(this.btn4_Click);
            // 
            // btn9
            // 
            resources.ApplyResources(this.btn9, "btn9");
            this.btn9.Name = "btn9";
            this.btn9.Click += new System.EventHandler(this.btn9_Click);
            // 
            // btn8
            // 
            resources.ApplyResources(this.btn8, "btn8");
            this.btn8.Name = "btn8";
            this.btn8.Click += new System.EventHandler(this.btn8_Click);
            // 
            // btn7
            // 
            resources.ApplyResources(this.btn7, "btn7");
            this.btn7.Name = "btn7";
            this.btn7.Click += new System.EventHandler(this.btn7_Click);
            // 
            // txtpw
            // 
            resources.ApplyResources(this.txtpw, "txtpw");
            this.txtpw.Name = "txtpw";
            this.txtpw.TextChanged += new System.EventHandler(this.txtpw_TextChanged);
            this.txtpw.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtpw_KeyUp);
            this.txtpw.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpw_KeyPress);
            // 
            // bnOK
            // 
            resources.ApplyResources(this.bnOK, "bnOK");
            this.bnOK.Name = "bnOK";
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnClear
            // 
            resources.ApplyResources(this.bnClear, "bnClear");
            this.bnClear.Name = "bnClear";
            this.bnClear.Click += new System.EventHandler(this.bnClear_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.bnCancel, "bnCancel");
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // frmNumInputD
            // 
            this.AcceptButton = this.bnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.bnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bnClear);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.btnDot);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.btn6);
            this.Controls.Add(this.btn5);
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btn9);
            this.Controls.Add(this.btn8);
            this.Controls.Add(this.btn7);
            this.Controls.Add(this.txtpw);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmNumInputD";
            this.Load += new System.EventHandler(this.frmNumInput_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmnuminput_Closing);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// True after an accepted OK close and false after Cancel.
		/// </summary>
		public bool status{get{return exitstatus;}}

		/// <summary>
		/// Set only when a close passes through validation, so after Cancel it keeps its earlier
		/// value, which is null if none was ever set.
		/// </summary>
		public string value{get{return _value;}}

		#region Buttons

		private void btn0_Click(object sender, System.EventArgs e)
		{
			// TryParse leaves 0 on failure, so empty or cleared text starts from zero.
			Double.TryParse(this.txtpw.Text, out tmpamount);
			tmpamount=tmpamount*10;
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}

		private void btn1_Click(object sender, System.EventArgs e)
		{
			Double.TryParse(this.txtpw.Text, out tmpamount);
			// Example: "1.23" then 1 gives 12.3 + 0.01 = 12.31, shown as "12.31"; rounding first
			// removes binary float noise before formatting.
			tmpamount=tmpamount*10+0.01;
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}

		private void btn2_Click(object sender, System.EventArgs e)
		{
			Double.TryParse(this.txtpw.Text, out tmpamount);
			tmpamount=tmpamount*10+0.02;
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}

		private void btn3_Click(object sender, System.EventArgs e)
		{
			Double.TryParse(this.txtpw.Text, out tmpamount);
			tmpamount=tmpamount*10+0.03;
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}

		private void btn4_Click(object sender, System.EventArgs e)
		{
			Double.TryParse(this.txtpw.Text, out tmpamount);
			tmpamount=tmpamount*10+0.04;
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}

		private void btn5_Click(object sender, System.EventArgs e)
		{
			Double.TryParse(this.txtpw.Text, out tmpamount);
			tmpamount=tmpamount*10+0.05;
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}

		private void btn6_Click(object sender, System.EventArgs e)
		{
			Double.TryParse(this.txtpw.Text, out tmpamount);
			tmpamount=tmpamount*10+0.06;
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}

		private void btn7_Click(object sender, System.EventArgs e)
		{
			Double.TryParse(this.txtpw.Text, out tmpamount);
			tmpamount=tmpamount*10+0.07;
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}

		private void btn8_Click(object sender, System.EventArgs e)
		{
			Double.TryParse(this.txtpw.Text, out tmpamount);
			tmpamount=tmpamount*10+0.08;
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}

		private void btn9_Click(object sender, System.EventArgs e)
		{
			Double.TryParse(this.txtpw.Text, out tmpamount);
			tmpamount=tmpamount*10+0.09;
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}

		/// <summary>
		/// The Load handler relabels this button "00"; multiplying by 100 appends two zero digits,
		/// so "1.23" becomes "123.00".
		/// </summary>
		private void btnDot_Click(object sender, System.EventArgs e)
		{
            double tmpamount;
            try
            {
                tmpamount = Double.Parse(this.txtpw.Text);
            }
            catch (Exception)
            {
                tmpamount = 0;
            }
            tmpamount = tmpamount * 100 + 0;
			
			txtpw.Text=String.Format("{0:0.00}",Math.Round(tmpamount,2));
		}
	
		/// <summary>
		/// Virtual, so a subclass can change what counts as acceptable. Only the exact string
		/// "0.00" is refused as zero; any other text passes if Double.Parse accepts it.
		/// </summary>
		protected virtual bool check(string str)
		{
			if (str=="0.00")
			{
				return false;
			} 

			try
			{
				Double.Parse(str);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		#endregion

		protected void bnOK_Click(object sender, System.EventArgs e) 
		{
			// Resets the flag so the Closing handler validates; if validation fails, the close is
			// cancelled and the dialog stays open.
			exitstatus=true;
            this.Close();
		}

		private void bnClear_Click(object sender, System.EventArgs e)
		{
			this.txtpw.Text = "0.00";
		}

		private void frmnuminput_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.exitstatus)
				return;
			// The text is copied before validation, so a rejected entry still leaves value set.
			this._value= this.txtpw.Text;
			if( !this.check(this._value) )
			{
				// Clearing the box makes the next digit start from zero, because TryParse fails on
				// empty text.
				this.txtpw.Clear();
				e.Cancel = true;
			}
		}

		private void bnCancel_Click(object sender, System.EventArgs e)
		{
			exitstatus=false;
            this.Close();
		}

		private void frmNumInput_Load(object sender, System.EventArgs e)
		{
			// Starts every entry at zero and overrides the resource text of the dot button.
			this.txtpw.Text="0.00";
			this.btnDot.Text="00";
		}

		private void txtpw_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//调用按钮相应方法（tips：由于btn事件未定义宏参数e，
			//故点击键盘1等于点击小键盘1,调用方法不再增加e宏参数）
			if (e.KeyChar == '1')
				this.btn1_Click(sender, e);
			else if (e.KeyChar == '2')
				this.btn2_Click(sender, e);
			else if (e.KeyChar == '3')
				this.btn3_Click(sender, e);
			else if (e.KeyChar == '4')
				this.btn4_Click(sender, e);
			else if (e.KeyChar == '5')
				this.btn5_Click(sender, e);
			else if (e.KeyChar == '6')
				this.btn6_Click(sender, e);
			else if (e.KeyChar == '7')
				this.btn7_Click(sender, e);
			else if (e.KeyChar == '8')
				this.btn8_Click(sender, e);
			else if (e.KeyChar == '9')
				this.btn9_Click(sender, e);
			else if (e.KeyChar == '0')
				this.btn0_Click(sender, e);
		}

		private void txtpw_TextChanged(object sender, System.EventArgs e)
		{	
			
		}

		/// <summary>
		/// Undo runs after every key release, including keys the KeyPress handler ignores.
		/// </summary>
		private void txtpw_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			txtpw.Undo();
		}
	}
}
